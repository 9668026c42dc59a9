/*
 * Drives a gateway-configuration window: a tree on the left holds projects, their ports and the
 * devices under each port, and the tab pages and grids on the right are switched and filled
 * according to which tree level is clicked. Creating a project parses the product model string
 * into counts of serial, Ethernet, LoRa, HPLC, Wi-Fi and GSM ports, adds tree nodes for them, and
 * seeds each port with default settings through Initialization_basic_port and Initialization_port.
 * It also replaces the project's transfer, rule and template stores with empty ones. Shared form
 * fields such as Project_name, Project_Port_name, Project_Port_device_id, tab_level and
 * Gateway_port_basic_message carry the current selection and the port being built between
 * handlers, so a handler sets them before the drawing and display methods read them. Templates are
 * read from a folder into the "templates" entry and re-ordered by their first character.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Resources;
using WindowsFormsApp2.Dictory;
using DevComponents.DotNetBar.Controls;
using System.Threading;
using System.Collections.Concurrent;
using System.Linq;
using WindowsFormsApp2.Retransmission;
using System.Runtime.Serialization.Json;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        #region 显示设置页面
        private void ShowPage(int num)
        {
            // Every tab header and panel is hidden first, so after the switch at most one
            // header/panel pair is visible; a number outside 1 to 9 leaves every page hidden.
            tabItem1.Visible = false;
            tab_port_list.Visible = false;
            tabControlPanel8.Visible = false;
            tab_device.Visible = false;
            tabControlPanel1.Visible = false;
            tab_turn.Visible = false;
            tabControlPanel5.Visible = false;
            tab_device_sel.Visible = false;
            tabControlPanel6.Visible = false;
            tabItem3.Visible = false;
            tabControlPanel10.Visible = false;
            tabItem2.Visible = false;
            tabControlPanel9.Visible = false;
            tabItem4.Visible = false;
            tabControlPanel11.Visible = false;
            tabItem5.Visible = false;
            tabControlPanel2.Visible = false;
            tabItem6.Visible = false;
            tabControlPanel3.Visible = false;
            tabItem7.Visible = false;
            tabControlPanel4.Visible = false;

            // The flag is cleared on every call, whichever page is chosen.
            signstartReadTestPoint = false;
            // treeView1_AfterSelect maps tree level 0 to page 1 (port list), level 1 to page 2
            // (device selection) and level 2 to page 3 (device parameters); the other numbers are
            // for pages reached by other callers.
            switch (num)
            {
                case 1:
                    {
                        tab_port_list.Visible = true;
                        tabControlPanel8.Visible = true;

                    }
                    break;
                case 2:
                    {
                        tab_device_sel.Visible = true;
                        tabControlPanel6.Visible = true;


                    }
                    break;
                case 3:
                    {
                        tab_device.Visible = true;
                        tabControlPanel1.Visible = true;

                    }
                    break;
                case 4:
                    {
                        tab_turn.Visible = true;
                        tabControlPanel5.Visible = true;

                    }
                    break;
                case 5:
                    {
                        tabItem4.Visible = true;
                        tabControlPanel11.Visible = true;

                    }
                    break;
                case 6:
                    {
                        tabItem3.Visible = true;
                        tabControlPanel10.Visible = true;

                    }
                    break;
                case 7:
                    {
                        tabItem2.Visible = true;
                        tabControlPanel9.Visible = true;

                    }
                    break;
                case 8:
                    {
                        tabItem5.Visible = true;
                        tabControlPanel2.Visible = true;
                        tabItem6.Visible = false;
                        tabControlPanel3.Visible = false;
                    }
                    break;
                case 9:
                    {
                        tabItem7.Visible = true;
                        tabControlPanel4.Visible = true;

                    }
                    break;
              
            }
        }
        #endregion

        #region 欲导入的控件文件
        private void Read_xls_side()
        {
            try
            {
                // If the folder does not exist nothing is imported and the template map is left as
                // it was.
                string dbpath = PathSaveIotTemplate;
                // 读取文件夹下面文件，并存放到字典里面
                if (Directory.Exists(dbpath))
                {
                    DirectoryInfo theFolder = new DirectoryInfo(dbpath);
                    // Maps each file name to its full path; file names within one folder are
                    // distinct, so Add does not meet a duplicate key here.
                    Dictionary<string, string> Dic_para = new Dictionary<string, string>();
                    //遍历文件
                    foreach (System.IO.FileInfo NextFile in theFolder.GetFiles())
                    {
                        Dic_para.Add(NextFile.Name, NextFile.FullName);
                    }
                    // Every file in the folder is passed on, whatever its extension; ImportCsv
                    // receives the map under the "templates" key.
                    ImportCsv("templates", Dic_para);
                    // SortTemplate indexes _dictionary_Device["templates"], so it relies on that
                    // entry existing once ImportCsv returns; a KeyNotFoundException, like any
                    // error above, ends in the message box below instead of leaving the method.
                    SortTemplate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Import local template failed \r\n\r\n " + ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the "templates" map with a copy whose entries were inserted in first-character
        /// order of their keys.
        /// </summary>
        private void SortTemplate()
        {
            Dictionary<string, Device_parameter_list> sortedDictionary = SortDictionaryByFirstCharacter(_Project_Gateway._dictionary_Device["templates"]);
            // 更新templates值
            _Project_Gateway._dictionary_Device["templates"] = sortedDictionary;
        }

        /// <summary>
        /// Only the first character of each key is compared. OrderBy is stable, so keys sharing a
        /// first character keep their earlier relative order, and an empty key yields '\0' and
        /// sorts first. Example: keys "b2", "a1", "b1" come out as "a1", "b2", "b1". The new
        /// dictionary is filled in that order, and a Dictionary that has had no removals enumerates
        /// in insertion order.
        /// </summary>
        private static Dictionary<string, Device_parameter_list> SortDictionaryByFirstCharacter(Dictionary<string, Device_parameter_list> dictionary)
        {
            // 使用OrderBy方法对字典的键进行排序
            var sortedKeys = dictionary.Keys.OrderBy(key => key.FirstOrDefault());

            //创建一个新的有序字典
            Dictionary<string, Device_parameter_list> sortedDictionary = new Dictionary<string, Device_parameter_list>();
            // 将键值对添加到有序字典中
            foreach (var key in sortedKeys)
            {
                sortedDictionary.Add(key, dictionary[key]);
            }

            return sortedDictionary;
        }

        /// <summary>
        /// 读取ResourceType类中的所有string类型的属性, 保存到资源文件名称的集合中返回
        /// </summary>
        /// <param name="p_ResourcesType">Resoucres类别</param>
        /// <returns>资源文件名称集合</returns>
        public SortedList<int, string> GetResourceNames(Type p_ResourcesType)
        {
            // sn numbers the kept names consecutively from 0, so the keys of the returned list
            // have no gaps even when properties are skipped.
            int sn = 0;
            SortedList<int, string> v_ResourceNames = new SortedList<int, string>();
            // Only static non-public properties are read, which is how generated resource classes
            // expose their entries.
            PropertyInfo[] v_PropertyInfos = p_ResourcesType.GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
            for (int i = 0; i < v_PropertyInfos.Length; i++)
            {
                // These two are the generated accessors rather than resource entries, so they are
                // skipped even when their type matches.
                if (v_PropertyInfos[i].Name == "Culture" || v_PropertyInfos[i].Name == "ResourceManager")
                {
                    continue;
                }
                // Only string-typed entries become names; images or other resource types are
                // skipped. Example: properties Culture, ResourceManager, MeterA (string) and Icon
                // (Bitmap) give {0: "MeterA.csv"}. GetProperties promises no order, so the
                // numbering follows whatever order reflection returns.
                if (v_PropertyInfos[i].PropertyType.FullName == "System.String")
                    v_ResourceNames.Add(sn++, (v_PropertyInfos[i].Name + ".csv"));
            }
            return v_ResourceNames;
        }
        #endregion

        #region 绘制表格
        private void Draw_level_0()
        {
            // Resets the port grid to 40 blank rows. Initialization_port and Modeify_Show_Port
            // write ports into rows by index, so these 40 rows bound how many ports they can show.
            dataGridViewX1.Rows.Clear();
            dataGridViewX1.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridViewX1.Rows.Add(40);

            // With sorting off, a header click cannot reorder rows, so row positions stay tied to
            // the order in which ports were written.
            for (int i = 0; i < dataGridViewX1.Columns.Count; i++)
            {
                dataGridViewX1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//禁止点击标题
            }

            for (int i = 0; i < dataGridViewX1.RowCount; ++i)
            {
                for (int j = 0; j < dataGridViewX1.ColumnCount; ++j)
                {
                    // Even rows (0, 2, 4, ...) are tinted and odd rows keep the default colour,
                    // giving alternating stripes.
                    if (i % 2 == 0)
                        dataGridViewX1.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;//基电荷色
                }
            }
        }
        private void Draw_level_1(int count)
        {
            dataGridViewX2.Rows.Clear();
            dataGridViewX2.EditMode = DataGridViewEditMode.EditOnEnter;
            // DataGridViewRowCollection.Add(int) throws for a count below 1, so a port with no
            // devices gets an empty grid instead of an exception.
            if (count != 0)
                dataGridViewX2.Rows.Add(count);
            for (int i = 0; i < dataGridViewX2.Columns.Count; i++)
            {
                dataGridViewX2.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//禁止点击标题
            }

            for (int i = 0; i < dataGridViewX2.RowCount; ++i)
            {
                for (int j = 0; j < dataGridViewX2.ColumnCount; ++j)
                {
                    if (i % 2 == 0)
                        dataGridViewX2.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;//基电荷色
                }
            }
        }

        private void Draw_level_2(int count)
        {
            dataGridViewX4.Rows.Clear();
            dataGridViewX4.EditMode = DataGridViewEditMode.EditOnEnter;
           
            // L.sign chooses between the _c and _e lists for the three combo-box columns; the data
            // sources are set before rows are added, so every new row's combo cells offer the
            // chosen list.
            if (!L.sign)
            {
                Column14.DataSource = bitList.ListData_decimal_c;
                Column22.DataSource = bitList.ListData_decimal_c;
                Column29.DataSource = bitList.ListData_yc_c;
            }
            else
            {
                Column14.DataSource = bitList.ListData_decimal_e;
                Column22.DataSource = bitList.ListData_decimal_e;
                Column29.DataSource = bitList.ListData_yc_e;
            }
           
            // The parameter grid never has fewer than 40 rows: a count of 12 gives 40 rows, a
            // count of 55 gives 55.
            if (count <= 40)
                dataGridViewX4.Rows.Add(40);
            else
                dataGridViewX4.Rows.Add(count);
            for (int i = 0; i < dataGridViewX4.Columns.Count; i++)
            {
                dataGridViewX4.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//禁止点击标题
            }

            for (int i = 0; i < dataGridViewX4.RowCount; ++i)
            {
                for (int j = 0; j < dataGridViewX4.ColumnCount; ++j)
                {
                    if (i % 2 == 0)
                        dataGridViewX4.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;//基电荷色
                }
            }
        }

        private void Draw_level_ReadAllInfo()
        {
            dataGridViewX11.Rows.Clear();
            dataGridViewX11.EditMode = DataGridViewEditMode.EditOnEnter;
            // The all-info grid is given a fixed 37 rows, striped the same way as the other grids.
            dataGridViewX11.Rows.Add(37);

            for (int i = 0; i < dataGridViewX11.Columns.Count; i++)
            {
                dataGridViewX11.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//禁止点击标题
            }

            for (int i = 0; i < dataGridViewX11.RowCount; ++i)
            {
                for (int j = 0; j < dataGridViewX11.ColumnCount; ++j)
                {
                    if (i % 2 == 0)
                        dataGridViewX11.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;//基电荷色
                }
            }
        }
        #endregion

        #region 左侧树形图表 点击事件
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // tab_level remembers the level of the last page switch, so selecting another node on
            // the same level does not call ShowPage again and does not clear
            // signstartReadTestPoint.
            int node_level = treeView1.SelectedNode.Level;
            if (tab_level == node_level) return;

            // tab_level is updated before the switch, so a node deeper than level 2 changes
            // tab_level without changing the page.
            tab_level = node_level;
            switch (node_level)
            {
                case 0:
                    ShowPage(1);
                    break;
                case 1:
                    {
                        ShowPage(2);
                    }
                    break;
                case 2:
                    {
                        ShowPage(3);
                    }
                    break;
            }
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            //数获取鼠标点击事件中的坐标.
            Point p = new Point(e.X, e.Y);
            // CurrentNode is a shared field; a click that hits no node sets it to null and nothing
            // else happens.
            CurrentNode = treeView1.GetNodeAt(p);
            if (CurrentNode != null)
            {
                // Setting SelectedNode raises AfterSelect, so the page switch in
                // treeView1_AfterSelect runs before the grids below are filled.
                treeView1.SelectedNode = CurrentNode;
                Thread.Sleep(10);
                int selectedNodeLevel = treeView1.SelectedNode.Level;
                switch (selectedNodeLevel)
                {
                    case 0:
                        // Level 0 is a project node: its text becomes the current project, and the
                        // port grid is redrawn blank and refilled from the model.
                        Project_name = treeView1.SelectedNode.Text;
                        Draw_level_0();
                        Modeify_Show_Port();
                        break;
                    case 1:
                        // Level 1 is a port node whose parent is the project; the node texts must
                        // match the keys of _dic_GatewayInfo and _Gateway_port_list, or the lookup
                        // below throws KeyNotFoundException.
                        Project_name = treeView1.SelectedNode.Parent.Text;
                        Project_Port_name = treeView1.SelectedNode.Text;

                        count_device = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Count;
                        // The device grid is sized to exactly the port's device count;
                        // SetDevBasicIsReadonly is given the grid's row count and that device
                        // count.
                        Draw_level_1(count_device);
                        SetDevBasicIsReadonly(dataGridViewX2.Rows.Count, count_device);
                        // On a port node the first two items of the device menu are enabled and
                        // the third disabled; a device node inverts this.
                        Create_new_model.Items[0].Enabled = true;
                        Create_new_model.Items[1].Enabled = true;
                        Create_new_model.Items[2].Enabled = false;

                        ShowDevList(Project_Port_name);
                        break;
                    case 2:
                        Create_new_model.Items[0].Enabled = false;
                        Create_new_model.Items[1].Enabled = false;
                        Create_new_model.Items[2].Enabled = true;

                        // Level 2 is a device node: the grandparent is the project and the parent
                        // is the port.
                        Project_name = treeView1.SelectedNode.Parent.Parent.Text;
                        Project_Port_name = treeView1.SelectedNode.Parent.Text;
                        Project_Port_device_name = treeView1.SelectedNode.Text;


                        Project_Port_device_name = CurrentNode.Text;
                        // Finds the device id by matching each device's devName with the node
                        // text. If several devices share the name the last match wins; if none
                        // matches, Project_Port_device_id keeps the value from an earlier click
                        // and the lookups below use it.
                        foreach (string temp in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Keys)
                        {
                            if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[temp].devName == Project_Port_device_name)
                                Project_Port_device_id = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[temp].devId;
                        }


                        string template = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
                        string devTemplate = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;

                        // A device template overrides the port template unless it is empty, null
                        // or the literal "NULL". Example: port "T1" with device "NULL" uses "T1";
                        // with device "T2" it uses "T2".
                        if ((devTemplate != "" && devTemplate != null) && (devTemplate != "NULL"))
                        {
                            template = devTemplate;
                        }
                        string proto = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].proto;


                        // The grid is cleared before the checks below, so a device without a
                        // template, or with one that is not found, ends with an empty parameter
                        // grid.
                        dataGridViewX4.Rows.Clear();
                        if ((template == "" || template == null) || (template == "NULL"))
                        {
                            return;
                        }
                        bool templateFound = false;
                        // Templates are looked up in the current project's own entry of
                        // _dictionary_Device, not in the "templates" entry filled by
                        // Read_xls_side.
                        foreach (string temp in _Project_Gateway._dictionary_Device[Project_name].Keys)
                        {
                            if (temp == template)
                            {
                                templateFound = true;
                                break;
                            }
                        }
                        if (!templateFound)
                        {
                            MessageBox.Show(L.Template_not_found + template + L.select_Import_template);
                            // break leaves the switch without building the point list; the grid
                            // stays cleared.
                            break;
                        }
                        /*自动创建点位*/
                        List<string> dataListName = new List<string>();
                        List<string> dataListId = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId;
                        List<int> dataListD = new List<int>();
                        /*****************/
                        /*优先加载可见项目*/
                        if ((dataListId.Count == 1 && dataListId[0] == "ParaAll") || proto.Contains("_AUTO"))
                        {
                            foreach (string temp in _Project_Gateway._dictionary_Device[Project_name][template]._message.Keys)
                            {
                                // Template message keys must be decimal numbers from 0 to 65535;
                                // any other key throws FormatException or OverflowException, which
                                // this handler does not catch.
                                dataListD.Add(Convert.ToUInt16(temp));
                                dataListName.Add(_Project_Gateway._dictionary_Device[Project_name][template]._message[temp].data_name);
                                // The same list object is assigned on each pass, so after the loop
                                // the device's id list holds every message name in template order.
                                // Example: keys "3" and "7" named "Ua" and "Ub" give points [3, 7]
                                // and an id list of ["Ua", "Ub"].
                                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId = dataListName;
                            }
                        }
                        else
                        {
                            // Points follow the order of the id list; a name matching several keys
                            // adds each of them, a name repeated in the list adds its points
                            // again, and a name with no match adds nothing.
                            for (int i = 0; i < dataListId.Count; i++)
                            {
                                foreach (string temp in _Project_Gateway._dictionary_Device[Project_name][template]._message.Keys)
                                {
                                    if (_Project_Gateway._dictionary_Device[Project_name][template]._message[temp].data_name == dataListId[i].ToString())
                                    {
                                        dataListD.Add(Convert.ToUInt16(temp));
                                    }
                                }
                            }
                        }
                        /*****************/
                        Draw_level_2(dataListD.Count);
                        // Draw_level_2 runs first with the point count, so the grid already has at
                        // least that many rows when ShowParaList writes one point per row.
                        ShowParaList(dataListD, template);
                        break;
                }
            }
        }
        #endregion

        #region 新建项目
        private void 新建项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first page of tabControl3 is brought forward before CreateGateway runs.
            tabControl3.SelectedTab = tabPage1;
            CreateGateway();
        }
        #endregion

        #region 工程创建 接收新建设备中所有信息
        private void frm_CreateGatewayMessage(string[] headInfo, string[] basic)
        {
            // All three grids are redrawn before the name is validated, so a rejected name still
            // leaves them blank.
            Draw_level_0();
            Draw_level_1(40);
            Draw_level_2(40);
            DrawNewModel();
            sign.createProject = false;
            // The project is registered with an empty port map; Initialization_port adds its ports
            // once the tree nodes exist.
            Dictionary<string, Gateway_port_list> Dictionary_Device = new Dictionary<string, Gateway_port_list>();

            try
            {
                // The name is used with trailing whitespace removed, here and in every key,
                // node and store below.
                headInfo[0] = headInfo[0].TrimEnd();
                // headInfo needs at least four entries and basic at least nine; shorter arrays
                // throw inside this try and end in the error message below.
                if (_Project_Gateway._dic_GatewayInfo.ContainsKey(headInfo[0].TrimEnd()))
                {
                    MessageBox.Show("已添加相同名称工程");
                    return;
                }

                HeadInfo _headInfo = new HeadInfo();
                _headInfo.confName = headInfo[0].TrimEnd();
                _headInfo.confVer = headInfo[1];
                _headInfo.confCreate = headInfo[2];
                _headInfo.confModify = headInfo[3];
                // projectName is taken from the shared TotalProject field, not from the arrays
                // passed in.
                _headInfo.projectName = TotalProject;

                Basic _basic_info = new Basic();
                _basic_info.name = basic[0];
                _basic_info.location = basic[1];
                _basic_info.product = basic[2];
                _basic_info.serial = basic[3];
                _basic_info.country = basic[4];
                _basic_info.utc = basic[5];
                _basic_info.verBootload = basic[6];
                _basic_info.verAapp = basic[7];
                _basic_info.orderSN = basic[8];
                _Project_Gateway.Create_projct_Gateway_Info(_headInfo, _basic_info, Dictionary_Device);
                Project_name = headInfo[0].TrimEnd();
                DeviceStyle = basic[2];
            }
            catch (Exception e)
            {
                // headInfo[0] has already been trimmed at that point, so this removes the entry
                // under the same key it was added with; Remove on an absent key just returns
                // false.
                _Project_Gateway._dic_GatewayInfo.Remove(headInfo[0]);
                MessageBox.Show(L.Incorrect_information_added);
                return;
            }

            //设置横向纵项数目
            string device_style = basic[2].Split('-')[1];
            // The second dash-separated part of the model encodes port counts. Example: "X-2E4S"
            // gives "2E4S", so num_eth is 2 and num_port is 4; "X-4S" gives num_port 4 and num_eth
            // 0. A model with no dash, or a count that is not a number from 0 to 255, throws here,
            // after the try above.
            int num_eth = 0, num_port = 0, num_lora = 0, num_wifi = 0, num_gsm = 0, num_HPLC = 0;
            if (device_style.Contains("E"))
            {
                // For "2E4S", Split('E') gives "2" and "4S", and Split('S') on "4S" gives "4".
                num_eth = Convert.ToByte(device_style.Split('E')[0]);
                num_port = Convert.ToByte(device_style.Split('E')[1].Split('S')[0]);
            }
            else
            {
                // If the part contains no 'S', Split('S')[0] is the whole part, which must then be
                // a plain number.
                num_port = Convert.ToByte(device_style.Split('S')[0]);
                // Without an "E" count, only a three-part model whose first part is "DALVEREX100" and
                // whose last part is "CE" gets one Ethernet port.
                if (basic[2].Split('-')[0] == "DALVEREX100" && basic[2].Split('-').Length == 3)
                {
                    if (basic[2].Split('-')[2] == "CE")
                        num_eth = 1;
                }
            }
            // These feature tests look anywhere in the whole model string, and each feature adds
            // at most one port.
            if (basic[2].Contains("LR"))
            {
                num_lora = 1;
            }
            if (basic[2].Contains("HPLC"))
            {
                num_HPLC = 1;
            }

            if (basic[2].Contains("WF"))
            {
                num_wifi = 1;
            }
            if (basic[2].Contains("4G"))
            {
                num_gsm = 1;
            }

            // Children are added in a fixed order: rs485_1..n, then eth1:1.., then lora, then
            // hplc; Wi-Fi and GSM get no node. Initialization_port reads names back by this index
            // order. Example: 4 serial, 1 Ethernet and LoRa give indices 0 to 3 for rs485_1 to
            // rs485_4, 4 for "eth1:1" and 5 for "lora".
            TreeNode node = new TreeNode();
            // headInfo[0] was trimmed inside the try, so the node text equals the key the project
            // was registered under.
            node.Text = headInfo[0];
            Project_name = headInfo[0];
            node.ContextMenuStrip = contextMenuStrip1;
            for (int i = 0; i < num_port; i++)
            {
                node.Nodes.Add("rs485_" + (i + 1).ToString());
                node.Nodes[i].ImageIndex = 1;
                node.Nodes[i].SelectedImageIndex = 3;
            }
            for (int i = 0; i < num_eth; i++)
            {
                node.Nodes.Add("eth" + (i + 1).ToString() + ":1");
                node.Nodes[i + num_port].ImageIndex = 2;
                node.Nodes[i + num_port].SelectedImageIndex = 3;
            }
            if (num_lora == 1)
            {
                node.Nodes.Add("lora");
                node.Nodes[num_port + num_eth].ImageIndex = 6;
                node.Nodes[num_port + num_eth].SelectedImageIndex = 3;
            }
            if (num_HPLC == 1)
            {
                node.Nodes.Add("hplc");
                node.Nodes[num_port + num_eth + num_lora].ImageIndex = 6;
                node.Nodes[num_port + num_eth + num_lora].SelectedImageIndex = 3;
            }
            // Every port node gets the device menu, while the project node uses contextMenuStrip1.
            for (int i = 0; i < num_port + num_eth + num_lora + num_HPLC; i++)
            {
                node.Nodes[i].ContextMenuStrip = Create_new_model;
            }

            treeView1.Nodes.Add(node);
            treeView1.ExpandAll();

            // treeView2 gets a root node with the same project name and no children here.
            TreeNode node_dev = new TreeNode();
            node_dev.Text = headInfo[0];
            treeView2.Nodes.Add(node_dev);

            ShowPage(1);
            tab_level = 0; // the page shown is the gateway level's, whichever node stays selected



            // Initialization_port reads port names from the new node's children and writes into
            // the rows of the grid drawn above, so it must run after the node is added to
            // treeView1 and after Draw_level_0.
            Initialization_port(headInfo[0], num_port, num_eth, num_lora, num_wifi, num_gsm, num_HPLC);

            //初始化中转信息
            if (_DicTransTotal._DicTransTotal.ContainsKey(headInfo[0]))
            {
                // Each per-project store is emptied the same way: an existing entry is removed
                // first, because Dictionary.Add throws on a duplicate key, and then a fresh empty
                // object is added under the project name.
                _DicTransTotal._DicTransTotal.Remove(headInfo[0]);
            }
            Dictionary<string, Trans> _DicTrans = new Dictionary<string, Trans>();
            _DicTransTotal._DicTransTotal.Add(headInfo[0], _DicTrans);

            if (_DicTransTotal.transCount.ContainsKey(headInfo[0]))
            {
                _DicTransTotal.transCount.Remove(headInfo[0]);
            }
            TransCount _transcount = new TransCount();
            _DicTransTotal.transCount.Add(headInfo[0], _transcount);

            //初始化规则引擎信息
            if (dic_Ruledata.dic_ruledata.ContainsKey(headInfo[0]))
            {
                dic_Ruledata.dic_ruledata.Remove(headInfo[0]);
            }
            RuleRoot _ruleroot = new RuleRoot();
            dic_Ruledata.dic_ruledata.Add(headInfo[0], _ruleroot);
            //初始化模板信息
            if (_Project_Gateway._dictionary_Device.ContainsKey(headInfo[0]))
            {
                _Project_Gateway._dictionary_Device.Remove(headInfo[0]);
            }
            // The project's template map starts empty, so the device view finds no template for
            // this project until one is added to this entry.
            Dictionary<string, Device_parameter_list> _device_list = new Dictionary<string, Device_parameter_list>();
            _Project_Gateway._dictionary_Device.Add(headInfo[0], _device_list);

            InitDev.Init(headInfo[0]);
            // Refills the port grid from the model for Project_name, overwriting the rows
            // Initialization_port wrote with the stored values.
            Modeify_Show_Port();
        }
        #endregion

        #region 鼠标右键绘制端口列表选择
        private void dataGridViewX1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // All three menu items are re-enabled on every press, so a disable left by an earlier
            // right-click on an empty row does not carry over.
            Add_Delete_port.Items[0].Enabled = true;
            Add_Delete_port.Items[1].Enabled = true;
            Add_Delete_port.Items[2].Enabled = true;
            // Header clicks have a negative row or column index and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dataGridViewX1.Rows[e.RowIndex].Cells[0].Value != null)
                {
                    string porttemp = dataGridViewX1.Rows[e.RowIndex].Cells[0].Value.ToString();

                    // The port kind comes from the name in column 0, checked in this order: rs485
                    // is 0, eth is 1, lora is 2, hplc is 3. A name matching none leaves
                    // sign.PortStyle unchanged, as does an empty row.
                    if (porttemp.Contains("rs485"))
                    {
                        sign.PortStyle = 0;
                    }
                    else if (porttemp.Contains("eth"))
                    {
                        sign.PortStyle = 1;
                    }
                    else if (porttemp.Contains("lora"))
                    {
                        sign.PortStyle = 2;
                    }
                    else if (porttemp.Contains("hplc"))
                    {
                        sign.PortStyle = 3;
                    }
                }
                if (e.Button == MouseButtons.Right)
                {
                    dataGridViewX1.ClearSelection();
                    dataGridViewX1.Rows[e.RowIndex].Selected = true;
                    // Setting the current cell makes the right-clicked row the target of the menu,
                    // as a left click would.
                    dataGridViewX1.CurrentCell = dataGridViewX1.Rows[e.RowIndex].Cells[e.ColumnIndex];//相当于左键选中单元格。   

                    if (dataGridViewX1.Rows[e.RowIndex].Cells[0].Value == null)
                    {
                        // On an empty row only the first menu item stays enabled.
                        Add_Delete_port.Items[1].Enabled = false;
                        Add_Delete_port.Items[2].Enabled = false;
                    }
                    else
                    {
                        // The clicked port's name is stored for the menu actions that follow.
                        sign.port_name = dataGridViewX1.Rows[e.RowIndex].Cells[0].Value.ToString();
                    }
                }
            }
        }
        #endregion

        #region 端口信息初始化
        /// <summary>
        /// 端口初始化
        /// </summary>
        /// <param name="style">端口类型</param>
        void Initialization_basic_port(int style)
        {
            // Fills Gateway_port_basic_message from slot 0 with defaults for one port kind. Styles
            // 0, 1, 2 and 5 write nine kind-specific slots plus fourteen shared ones (slots 0 to
            // 22), style 3 writes ten slots and style 4 writes nine; any other style writes
            // nothing. Slots past the last one written keep whatever an earlier call left there.
            int initnum = 0;
            switch (style)
            {
                case 0:
                case 1:
                case 2:
                case 5:
                    {
                        switch (style)
                        {
                            // For styles 0, 1, 2 and 5, slot 0 is the name and slot 8 the
                            // protocol; Initialization_port reads slot 8 for the grid's protocol
                            // column.
                            case 0:
                                Gateway_port_basic_message[initnum++] = "";                  //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "9600";                  //baud
                                Gateway_port_basic_message[initnum++] = "8";                 //bitp

                                Gateway_port_basic_message[initnum++] = "0";                 //bitj
                                Gateway_port_basic_message[initnum++] = "1";                 //bitt
                                Gateway_port_basic_message[initnum++] = "";                  //template    
                                Gateway_port_basic_message[initnum++] = "";              //dscrip
                                Gateway_port_basic_message[initnum++] = "ModbusHost_RTU_Addr";              //proto
                                break;
                            case 1:
                                Gateway_port_basic_message[initnum++] = "";                   //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "192.168.1.1";                   //ip_server
                                Gateway_port_basic_message[initnum++] = "192.168.1.136";                   //ip_local
                                Gateway_port_basic_message[initnum++] = "4c.4b.f9.11.00.01";                  //mac
                                Gateway_port_basic_message[initnum++] = "255.255.255.0";                  //mask
                                Gateway_port_basic_message[initnum++] = "true";                  //autodetect
                                Gateway_port_basic_message[initnum++] = "";                  //template
                                Gateway_port_basic_message[initnum++] = "ModbusHost_TCP";                  //proto
                                break;
                            case 2:
                                Gateway_port_basic_message[initnum++] = "";                   //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "470";                   //freq
                                Gateway_port_basic_message[initnum++] = "9";                  //datarate
                                Gateway_port_basic_message[initnum++] = "500";                  //txpower
                                Gateway_port_basic_message[initnum++] = "";                  //peer_id
                                Gateway_port_basic_message[initnum++] = "";                  //template
                                Gateway_port_basic_message[initnum++] = "";                  //dscrip
                                Gateway_port_basic_message[initnum++] = "ModbusHost_RTU_Addr";                  //proto
                                break;
                            case 5:
                                Gateway_port_basic_message[initnum++] = "";                   //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "acrelnet";         //ssid
                                Gateway_port_basic_message[initnum++] = "";                 //password
                                Gateway_port_basic_message[initnum++] = "15";                   //ssid
                                Gateway_port_basic_message[initnum++] = "411";                  //channel
                                Gateway_port_basic_message[initnum++] = "0";                 //power
                                Gateway_port_basic_message[initnum++] = "";           //template
                                Gateway_port_basic_message[initnum++] = "ModbusHost_RTU_Addr";                  //proto
                                break;
                            default:
                                Gateway_port_basic_message[initnum++] = "";                  //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "9600";                  //baud
                                Gateway_port_basic_message[initnum++] = "8";                 //bitp
                                Gateway_port_basic_message[initnum++] = "0";                 //bitj
                                Gateway_port_basic_message[initnum++] = "1";                 //bitt
                                Gateway_port_basic_message[initnum++] = "";                  //template    
                                Gateway_port_basic_message[initnum++] = "";              //dscrip
                                Gateway_port_basic_message[initnum++] = "ModbusHost_RTU_Addr";              //proto
                                break;
                        }

                        // These fourteen slots, 9 to 22, are shared by styles 0, 1, 2 and 5 and
                        // follow straight after their nine kind-specific slots.
                        Gateway_port_basic_message[initnum++] = "";             //models
                        Gateway_port_basic_message[initnum++] = "1000";               //timeout
                        Gateway_port_basic_message[initnum++] = "3000";               //rep_time
                        Gateway_port_basic_message[initnum++] = "2";                 //tries
                        Gateway_port_basic_message[initnum++] = "true";               //cache
                        Gateway_port_basic_message[initnum++] = "";             //priority
                        Gateway_port_basic_message[initnum++] = "true";               //auto_rep
                        Gateway_port_basic_message[initnum++] = "true";               //ent
                        Gateway_port_basic_message[initnum++] = "5";               //fwd_cache
                        Gateway_port_basic_message[initnum++] = "0.0.0.0";               //ip
                        Gateway_port_basic_message[initnum++] = "0";         //port
                        Gateway_port_basic_message[initnum++] = "";            //trans_name1
                        Gateway_port_basic_message[initnum++] = "80";         //port
                        Gateway_port_basic_message[initnum++] = "-1";         //port
                        break;
                    }
                case 3:
                case 4:
                    {
                        switch (style)
                        {
                            // Styles 3 and 4 are the Wi-Fi and GSM defaults used by
                            // Initialization_port; they have no shared tail, and slot 8 does not
                            // hold a protocol here.
                            case 3:
                                Gateway_port_basic_message[initnum++] = "";                   //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "station";                 //template
                                Gateway_port_basic_message[initnum++] = "";             //dscrip
                                Gateway_port_basic_message[initnum++] = "";                     //ssid
                                Gateway_port_basic_message[initnum++] = "192.168.6.1";               //gw
                                Gateway_port_basic_message[initnum++] = "192.168.6.100";             //ip
                                Gateway_port_basic_message[initnum++] = "255.255.255.0";             //mask
                                Gateway_port_basic_message[initnum++] = "false";             //dhc
                                Gateway_port_basic_message[initnum++] = "";                   //ssid_wf
                                break;
                            case 4:
                                Gateway_port_basic_message[initnum++] = "";                   //name
                                Gateway_port_basic_message[initnum++] = "false";                  //customize
                                Gateway_port_basic_message[initnum++] = "192.168.6.1";               //gw
                                Gateway_port_basic_message[initnum++] = "192.168.6.100";             //ip
                                Gateway_port_basic_message[initnum++] = "11.22.33.44.55.66";             //mac
                                Gateway_port_basic_message[initnum++] = "255.255.255.0";             //mask
                                Gateway_port_basic_message[initnum++] = "";                 //proto
                                Gateway_port_basic_message[initnum++] = "";               //timeout
                                Gateway_port_basic_message[initnum] = "";                 //dscrip
                                break;


                        }
                        break;
                    }
            }
        }

        void Initialization_port(string name, int port, int eth, int lora, int wifi, int gsm, int hplc)
        {
            // j is the grid row and runs on across the loops, so rows follow the tree order:
            // serial, Ethernet, LoRa, then HPLC.
            int j = 0;
            Dictionary<string, Gateway_port_list_device> Dictionary_Device;
            int projectIndex = 0;
            // Picks the last top-level node whose text equals name. If none matches, projectIndex stays
            // 0 and the first project's children are read.
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                if (treeView1.Nodes[i].Text == name)
                    projectIndex = i;
            }
            // Each port gets its own empty device map and freshly filled defaults; slot 0 is then
            // replaced by the tree node's text before the grid row is written and the port is
            // registered.
            for (int k = 0; k < port; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                Initialization_basic_port(0);
                // Child indices follow the order built in frm_CreateGatewayMessage. Example: with
                // port = 4 and eth = 1 the Ethernet loop reads Nodes[0 + 4], and LoRa reads
                // Nodes[0 + 4 + 1].
                Gateway_port_basic_message[0] = treeView1.Nodes[projectIndex].Nodes[k].Text;
                dataGridViewX1.Rows[j].Cells[0].Value = Gateway_port_basic_message[0];
                dataGridViewX1.Rows[j].Cells[2].Value = Gateway_port_basic_message[8];
                // Each new port is listed as disabled in the status column.
                dataGridViewX1.Rows[j].Cells[4].Value = L.Port_statue_disable;
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }
            for (int k = 0; k < eth; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                Initialization_basic_port(1);
                Gateway_port_basic_message[0] = treeView1.Nodes[projectIndex].Nodes[k + port].Text;
                dataGridViewX1.Rows[j].Cells[0].Value = Gateway_port_basic_message[0];
                dataGridViewX1.Rows[j].Cells[2].Value = Gateway_port_basic_message[8];
                dataGridViewX1.Rows[j].Cells[4].Value = L.Port_statue_disable;
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }

            for (int k = 0; k < lora; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                Initialization_basic_port(2);
                Gateway_port_basic_message[0] = treeView1.Nodes[projectIndex].Nodes[k + port + eth].Text;
                dataGridViewX1.Rows[j].Cells[0].Value = Gateway_port_basic_message[0];
                dataGridViewX1.Rows[j].Cells[2].Value = Gateway_port_basic_message[8];
                dataGridViewX1.Rows[j].Cells[4].Value = L.Port_statue_disable;
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }
            for (int k = 0; k < hplc; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                // HPLC ports are seeded with style 5 defaults.
                Initialization_basic_port(5);
                Gateway_port_basic_message[0] = treeView1.Nodes[projectIndex].Nodes[k + port + eth + lora].Text;
                dataGridViewX1.Rows[j].Cells[0].Value = Gateway_port_basic_message[0];
                dataGridViewX1.Rows[j].Cells[2].Value = Gateway_port_basic_message[8];
                dataGridViewX1.Rows[j].Cells[4].Value = L.Port_statue_disable;
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }
            for (int k = 0; k < wifi; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                Initialization_basic_port(3);
                // Wi-Fi and GSM have no tree nodes, so they are registered under the fixed names
                // "wifi" and "gsm" and get no grid row.
                Gateway_port_basic_message[0] = "wifi";
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }
            for (int k = 0; k < gsm; k++, j++)
            {
                Dictionary_Device = new Dictionary<string, Gateway_port_list_device>();
                Initialization_basic_port(4);
                Gateway_port_basic_message[0] = "gsm";
                _Project_Gateway.Add_Gateway_Serial_port(name, Gateway_port_basic_message[0], Gateway_port_basic_message, Dictionary_Device);
            }
        }
        #endregion

        #region 显示修改后页面数据
        void Modeify_Show_Port()
        {
            //显示列表
            int row = 0;
            // Nothing is written when the current project is not in the model. Rows are not
            // cleared here, so callers draw the grid first, and the grid's 40 rows bound how many
            // ports can be listed.
            if (_Project_Gateway._dic_GatewayInfo.ContainsKey(Project_name))
                foreach (string port in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                {
                    int column = 0;
                    // "gsm" and "wifi" are skipped and consume no row, so the listed ports stay
                    // contiguous from row 0.
                    if (port == "gsm" || port == "wifi") continue;
                    dataGridViewX1.Rows[row].Cells[column++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port].name;
                    dataGridViewX1.Rows[row].Cells[column++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port].customize;
                    dataGridViewX1.Rows[row].Cells[column++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port].proto;
                    string template = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port].template;
                    // The stored literal "NULL" marks a port without a template and is shown as an
                    // empty cell.
                    dataGridViewX1.Rows[row].Cells[column++].Value = template == "NULL" ? "" : template;
                    // row is advanced only after the last cell, so each remaining port fills the
                    // next row; the status column shows the enable or disable label from on_off.
                    dataGridViewX1.Rows[row++].Cells[column++].Value = !_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port].on_off ? L.Port_statue_disable : L.Port_statue_enable;
                }
        }
        #endregion
    }
}
