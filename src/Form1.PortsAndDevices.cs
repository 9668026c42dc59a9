/*
 * Manages a gateway project's ports, the devices on each port and each device's parameter list,
 * keeping the model in _Project_Gateway and the tree views and grids in step with it. Grid click
 * and mouse-down handlers run first and record the current selection in shared fields such as
 * sign.port_name, Project_Port_name, Project_Port_device_id and Project_Port_device_name. The menu
 * and double-click handlers that follow read those fields as their target. Port edits go through
 * the modal Serial_port dialog, whose static key and Message fields are read once it closes.
 * Templates are copied from the "templates" library in _dictionary_Device into the project's own
 * entry, and a device's parameters are kept as a list of data_name strings in dataListId.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LitJson;
using Newtonsoft.Json;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        #region 添加串口 串口右键功能
        /// <summary>
        /// 增添串口功能----增加相应TreeNode功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新增串口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gateway_port_basic_message prepared here is handed to the Serial_port dialog below
            // as its starting values.
            Initialization_basic_port(1);//返回Gateway_port_basic_message 此时只进行 bps校验 触发数位 停止位 更新信息
            bool _eth2 = false;
            // _eth1 counts existing ports whose name contains eth1, and _eth2_num counts those
            // whose name contains eth2.
            int _eth1 = 0,_eth2_num = 0;  //用来对网络通信口进行限定 组网网口8个 tcpServer 1个 
            // The limit is checked while counting, so the add is refused only once a ninth eth1
            // port is seen: with eight eth1 ports already present the counter reaches 8 and the
            // dialog still opens.
            foreach(string key in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                string port_name = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[key].name;
                // IndexOf > -1 is a substring test, so any port name that contains the text is
                // counted, not only one equal to it.
                if(port_name.IndexOf("eth1")> -1)
                {
                    _eth1++;
                    if(_eth1 > 8)
                    {
                        MessageBox.Show(L.network_ports_num);
                        return;
                    }

                }
                // The add stops only when more than the one eth2 port is counted; the dialog is
                // told that eth2 exists.
                if(port_name.IndexOf("eth2") > -1)
                {
                    _eth2 = true;
                    _eth2_num++;
                    if (_eth2_num > 1)
                    {
                        MessageBox.Show(L.network_ports_num);
                        return;
                    }
                }
            }
            // Opens the dialog in add mode with the eth counts and the protocol list. _dic_modify
            // must already hold an "eth" entry, because the dictionary indexer throws when the key
            // is absent.
            Form _frm = new Serial_port(Gateway_port_basic_message, _eth2, _eth1,_eth2_num, true,Project_name,_dic_modify["eth"],L.sign);
            _frm.StartPosition = FormStartPosition.CenterParent;
            _frm.ShowDialog();

            // Serial_port.key and Serial_port.Message are static and are read after the modal
            // dialog closes; when key is false the dialog was left without confirming and nothing
            // is added.
            if (!Serial_port.key) return;

            // Message[0] is both the node text and the key under which the port is stored below,
            // so tree and model can later be matched by that name.
            TreeNode childNode = new TreeNode();
            childNode.Text = Serial_port.Message[0].ToString();

            // Message[8] is the protocol, and here it only picks the tree icon.
            switch(Serial_port.Message[8])
            {
                case "ModbusHost_TCP":
                    childNode.ImageIndex = 1;
                    childNode.SelectedImageIndex = 2;
                    break;
                default:
                    childNode.ImageIndex = 1;
                    childNode.SelectedImageIndex = 3;
                    break;
            }
            // The node is added under each root whose text equals the project name.
            foreach(TreeNode _node in treeView1.Nodes)
            {
                if (_node.Text.ToString() == Project_name)
                    _node.Nodes.Add(childNode);
                }

            // A new port starts with an empty device dictionary.
            Dictionary<string, Gateway_port_list_device> dic1 = new Dictionary<string, Gateway_port_list_device>();

            _Project_Gateway.Add_Gateway_Serial_port(Project_name, Serial_port.Message[0], Serial_port.Message, dic1);
            Modeify_Show_Port();
        }
        /// <summary>
        /// 刪除串口功能 删除项目信息，树形结构信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除通道ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walks project root, then port node, then device nodes. Only the port whose node text
            // equals sign.port_name is cleared, and its node is removed after its devices.
            foreach (TreeNode _node in treeView1.Nodes) //删除串口添加节点
            {
                if (_node.Text == Project_name)
                {
                    foreach (TreeNode _node1 in treeView1.Nodes[_node.Index].Nodes)
                    {
                        if (_node1.Text == sign.port_name)
                        {
                            foreach (TreeNode _node2 in treeView1.Nodes[_node.Index].Nodes[_node1.Index].Nodes)
                            {
                                // Devices are matched by display name: each child node text is
                                // compared with the devName of every device on the port, and each
                                // match is removed from the project by its key.
                                // Project_Port_device_id is left holding the last matched key.
                                foreach (string key in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[sign.port_name]._Gateway_port_list_device.Keys)
                                {
                                    if (_node2.Text == _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[sign.port_name]._Gateway_port_list_device[key].devName)
                                    {
                                        Project_Port_device_id = key;
                                        _Project_Gateway.Remove_projct_Device(Project_name, Project_Port_device_id);
                                    }
                                }
                            }
                            treeView1.Nodes[_node.Index].Nodes[_node1.Index].Remove();
                            break; // the collection has changed; its enumerator may not go on
                        }
                    }
                }
            }
            // The port is removed from the model even when no tree node matched its name.
            _Project_Gateway.Remove_Gateway_Serial_port(Project_name, sign.port_name );
            Modeify_Show_Port();
        }
        /// <summary>
        /// 对串口信息进行修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改参数ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ModifyData(sign.PortStyle);
        }
        #endregion
        /// <summary>
        /// 进行串口通道修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row reports a RowIndex of -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                // A row whose first cell is empty names no port, so the selection is not changed.
                if (dataGridViewX1.Rows[e.RowIndex].Cells[0].Value == null)
                    return;
                string port_name = dataGridViewX1.Rows[e.RowIndex].Cells[0].Value.ToString();
                // The selected port name and the flag are read by the double-click handler and by
                // the context menu that edits the port.
                sign.port_name = port_name;
                sign.sign_modify_device_info = true;
            }
        }
        /// <summary>
        /// 双击打开串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_DoubleClick(object sender, EventArgs e)
        {
            // The double-click acts only after a click on a filled row set the flag. Clearing the
            // flag afterwards means the next double-click needs a fresh click first.
            if (sign.sign_modify_device_info)
                ModifyData(sign.PortStyle);
            sign.sign_modify_device_info = false;
        }
        /// <summary>
        /// 调用 双击事件 进行相应的操作，进行数据传输
        /// </summary>
        /// <param name="style"></param>
        private void ModifyData(int style)
        {
            // Runs before the protocol lists in _dic_modify are looked up.
            Read_xls_side();
            // The port's stored settings become the dialog's starting values.
            Gateway_port_basic_message = _Project_Gateway.Get_Gateway_Serial_port(Project_name, sign.port_name);
            List<string> protocols = new List<string>();
            // style selects the protocol list: 0 rs485, 1 eth, 2 lora, 3 hplc. Any other value
            // leaves the list empty and the dialog still opens; a missing key shows a message and
            // returns.
            switch(style)
            {
                case 0:
                    if (_dic_modify.ContainsKey("rs485"))
                    {
                        protocols = _dic_modify["rs485"];
                    }
                    else { MessageBox.Show("Port_Protocol 文件内容缺失"); return; }
                    break;
                case 1:
                    if (_dic_modify.ContainsKey("eth"))
                    {
                        protocols = _dic_modify["eth"];
                    }
                    else { MessageBox.Show("Port_Protocol 文件内容缺失"); return; }
                    break;
                case 2:
                    if (_dic_modify.ContainsKey("lora"))
                    {
                        protocols = _dic_modify["lora"];
                    }
                    else { MessageBox.Show("Port_Protocol 文件内容缺失"); return; }
                    break;
                case 3:
                    if (_dic_modify.ContainsKey("hplc"))
                    {
                        protocols = _dic_modify["hplc"];
                    }
                    else { MessageBox.Show("Port_Protocol 文件内容缺失"); return; }
                    break;

            }
            // Edit-mode constructor: it gets the port style and the chosen protocol list instead
            // of the eth counts used when adding.
            Form _frm = new Serial_port(Gateway_port_basic_message, true, style, Project_name,protocols,L.sign);
            _frm.StartPosition = FormStartPosition.CenterParent;
            _frm.ShowDialog();


            if (!Serial_port.key)
                return;
            // The edited values are saved under sign.port_name, the same key the settings were
            // read from.
            _Project_Gateway.Save_Gateway_Serial_port(Project_name, sign.port_name, Serial_port.Message);
            Modeify_Show_Port();

            // Message[20] names a device template, and the string NULL means none. When
            // sign_sel_templateOrProject is false, the templates entry is added only if the
            // project lacks it, so an existing project entry is kept. Otherwise the project's
            // entry is replaced by the templates entry. In both cases the name must exist under
            // templates, or the indexer throws.
            if(Serial_port.sign_sel_templateOrProject == false)
            {
                if(!_Project_Gateway._dictionary_Device[Project_name].ContainsKey(Serial_port.Message[20]) && (Serial_port.Message[20] != "NULL"))
                {
                    _Project_Gateway._dictionary_Device[Project_name]
                        .Add(Serial_port.Message[20], _Project_Gateway._dictionary_Device["templates"][Serial_port.Message[20]]);
                }
            }
            else
            {
                if(Serial_port.Message[20] != "NULL")
                {
                    if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(Serial_port.Message[20]))
                        _Project_Gateway._dictionary_Device[Project_name].Remove(Serial_port.Message[20]);

                    _Project_Gateway._dictionary_Device[Project_name]
                        .Add(Serial_port.Message[20], _Project_Gateway._dictionary_Device["templates"][Serial_port.Message[20]]);

                }
            }

            // Ports whose protocol contains _AUTO keep their devices' parameter lists unchanged.
            if (Serial_port.Message[8].Contains("_AUTO"))
                return;
            // The list holds every data_name of the chosen template, in the template's key order.
            List<string> list = new List<string>();
            if(Serial_port.Message[20] != "NULL")
            {
                foreach(string _s in _Project_Gateway._dictionary_Device[Project_name][Serial_port.Message[20]]._message.Keys)
                {
                    list.Add(_Project_Gateway._dictionary_Device[Project_name][Serial_port.Message[20]]._message[_s].data_name);
                }
                // _D1 is the port's own device dictionary, so the loop below updates the stored
                // devices in place.
                Dictionary<string, Gateway_port_list_device> _D1 =
                     _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[sign.port_name]._Gateway_port_list_device;

                // Every device on the port gets the template's full parameter list and its name,
                // and any parameters it had before are dropped.
                foreach (string key in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[sign.port_name]._Gateway_port_list_device.Keys)
                {
                    // Each device gets its own copy, so a parameter added to or removed from one
                    // device leaves the others as they are.
                    _D1[key].dataListId = new List<string>(list);
                    _D1[key].dev_template = Serial_port.Message[20];
                }
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[sign.port_name]._Gateway_port_list_device = _D1;
            }
        }

        #region 添加设备 右击实现
        /// <summary>
        /// A right-click on a data cell selects that row, makes it current and records it in
        /// row_device before the context menu shows.
        /// </summary>
        private void dataGridViewX2_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {

                    // Items 0 to 2 are enabled first, then adjusted below depending on whether the
                    // row holds a device.
                    Create_new_model.Items[0].Enabled = true;
                    Create_new_model.Items[1].Enabled = true;
                    Create_new_model.Items[2].Enabled = true;

                    row_device = e.RowIndex;
                    dataGridViewX2.ClearSelection();
                    dataGridViewX2.Rows[e.RowIndex].Selected = true;
                    dataGridViewX2.CurrentCell = dataGridViewX2.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // An empty name cell means no device is in this row, so items 2 and 3 are
                    // disabled and the stored device name and id keep their previous values.
                    if (dataGridViewX2.Rows[e.RowIndex].Cells[1].Value == null)
                    {
                        Create_new_model.Items[2].Enabled = false;
                        Create_new_model.Items[3].Enabled = false;
                    }
                    else
                    {
                        Create_new_model.Items[3].Enabled = true;
                        Project_Port_device_name = dataGridViewX2.Rows[e.RowIndex].Cells[1].Value.ToString();
                        // The id cell is passed through a UInt16 conversion so it has the same
                        // form as the device keys: "007" becomes "7". Text that is not a number in
                        // 0..65535 makes Convert throw.
                        Project_Port_device_id = Convert.ToUInt16(dataGridViewX2.Rows[e.RowIndex].Cells[0].Value.ToString()).ToString();
                    }


                }
            }
        }
        /// <summary>
        /// 进行设备添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX2_CellMouseDobuleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left-button double-click opens the template selection.
            if (e.Button != MouseButtons.Left)
                return;

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dataGridViewX2.Rows[e.RowIndex].Cells[0].Value == null)
                    return;
                // Columns 1 to 4 are skipped; column 0 and columns from 5 on open the selection,
                // and column 5 receives the chosen model name.
                if ((e.ColumnIndex >= 1) && (e.ColumnIndex <= 4))
                    return;

                // The dialog is given two groups of template names: one from the shared templates
                // library and one from this project.
                Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
                List<string> _project_list = new List<string>();

                foreach (string key in _Project_Gateway._dictionary_Device["templates"].Keys)
                {
                    _project_list.Add(key);
                }

                dic.Add("templates", _project_list);

                List<string> _project_list2 = new List<string>();
                foreach (string key in _Project_Gateway._dictionary_Device[Project_name].Keys)
                {
                    _project_list2.Add(key);
                }
                dic.Add(Project_name, _project_list2);

                Form _frm = new Select_Model(dic, L.sign);
                _frm.StartPosition = FormStartPosition.CenterParent;
                _frm.ShowDialog();

                // Select_Model.key, name_model and name_model_Library are static results read
                // after the dialog closes.
                if (!Select_Model.key)
                    return;
                dataGridViewX2.Rows[e.RowIndex].Cells[5].Value = Select_Model.name_model;

                string id = dataGridViewX2.Rows[e.RowIndex].Cells[0].Value.ToString();
                // The device is looked up by the id text in column 0 under Project_Port_name. Its
                // parameter list is reset to the single entry ParaAll.
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[id].dev_template = Select_Model.name_model;
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[id].dataListId.Clear();
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[id].dataListId.Add("ParaAll");


                string model_str = Select_Model.name_model;
                string model_Library_str = Select_Model.name_model_Library;


                // The model comes from whichever library was chosen, and any project entry with
                // the same name is replaced by it.
                Device_parameter_list _model;
                _model = _Project_Gateway._dictionary_Device[model_Library_str][model_str];

                if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(model_str))
                    _Project_Gateway._dictionary_Device[Project_name].Remove(model_str);
                _Project_Gateway._dictionary_Device[Project_name].Add(model_str, _model);
                // on_off is set to true after the template change.
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].on_off = true;
            }
        }

        #endregion
        /// <summary>
        /// 进行设备信息初始化
        /// </summary>
        /// <param name="num"></param>
        private void Initialization_device_basic(int num)
        {
            // Slot 0 is the device key and slot 1 its name, so num 3 gives "3" and "Dev3". Slots 2
            // to 5 get fixed starting values.
            Device_basic_message[0] = num.ToString();
            Device_basic_message[1] = "Dev"+num.ToString();
            Device_basic_message[2] = "0";
            Device_basic_message[3] = "1";
            Device_basic_message[4] = "1";
            Device_basic_message[5] = "";
        }
        #region 添加设备 相应功能
        /// <summary>
        /// 添加设备到工程当中
        /// </summary>
        private void AddDevice()
        {
            // The number from SelDevNum becomes the device key, its "Dev" name and its tree node
            // text. It is registered with AddDevNum before the device itself is added.
            int num = InitDev.SelDevNum(Project_name);


            TreeNode childNode = new TreeNode();
            childNode.Text = "Dev" + num.ToString();

            InitDev.AddDevNum(Project_name, Project_Port_name, num);

            // count_device is the device count after this add. With 4 devices and 4 grid rows it
            // becomes 5 and one row is added; if the grid already has more rows, none is added.
            count_device = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Count;
            count_device += 1;//多添加一个设备

            if (dataGridViewX2.Rows.Count < count_device)
                dataGridViewX2.Rows.Add(1);
            SetDevBasicIsReadonly(dataGridViewX2.Rows.Count,count_device);
            childNode.ImageIndex = 7;
            childNode.SelectedImageIndex = 3;
            childNode.ContextMenuStrip = Create_new_model;
            // The node goes under the tree's currently selected node, which must be the port node
            // when this runs.
            treeView1.SelectedNode.Nodes.Add(childNode);
            treeView1.ExpandAll();

            List<string> _list = new List<string>();
            Initialization_device_basic(num);
            // The device starts with an empty parameter list; the branches below may fill it.
            _Project_Gateway.Add_Gateway_device_basic(Project_name,Project_Port_name,Device_basic_message[0],Device_basic_message,_list);
            _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].on_off = true;
            // _AUTO ports only refresh the list. Otherwise, a port template whose name contains
            // .csv gives the new device that template's parameter names when the project holds the
            // template. If it does not, the device gets an empty list but still records the
            // template name.
            if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].proto.Contains("_AUTO"))
            {
                ShowDevList(Project_Port_name);
            }
            else
            {
                if(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template.Contains(".csv"))
                {
                    string Firstname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;

                    List<string> _MList = new List<string> ();
                    if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(Firstname))
                    {
                        foreach (string key in _Project_Gateway._dictionary_Device[Project_name][Firstname]._message.Keys)
                        {
                            _MList.Add(_Project_Gateway._dictionary_Device
                                [Project_name][Firstname]
                                ._message[key].data_name);
                        }
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                            ._Gateway_port_list_device[Device_basic_message[0]].dataListId = _MList;
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                            ._Gateway_port_list_device[Device_basic_message[0]].dev_template = Firstname;
                    }
                    else
                    {
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                            ._Gateway_port_list_device[Device_basic_message[0]].dataListId = _MList;
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                            ._Gateway_port_list_device[Device_basic_message[0]].dev_template = Firstname;
                    }

                    
                    
                }
                // The device list is redrawn in both non-AUTO cases, with or without a .csv
                // template.
                ShowDevList(Project_Port_name);
            }
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            AddDevice();
        }

        /// <summary>
        /// Adds five devices; each call asks SelDevNum for its own number.
        /// </summary>
        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            for(int i = 0;i < 5;i ++)
            {
                AddDevice();
            }
        }

        private void 删除设备ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            dataGridViewX2.EndEdit(); // an open cell is written to its own device before any goes
            //找到设备ID的对应字符串Project_Port_device_id==ID
            foreach(string key in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Keys)
            {
                if(key == Project_Port_device_id)
                {
                    Project_Port_device_name = 
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[key].devName;
                }
            }
            // Forwarding schemes of this project that refer to the device are cleaned first. Each
            // scheme is visited by position through a copied list of its keys.
            if (_DicTransTotal._DicTransTotal.ContainsKey(Project_name))
            {
                List<string> keystr = new List<string>();
                foreach(string key in _DicTransTotal._DicTransTotal[Project_name].Keys)
                {
                    keystr.Add(key);
                }
                for(int i = 0;i < keystr.Count;i ++)
                {
                    for(int j = 0;j < _DicTransTotal._DicTransTotal[Project_name][keystr[i]].varList.Count;j ++)
                    {
                        // An entry matches only when both its device id text and its port number
                        // equal the selected device's, since the same device id can occur on
                        // different ports.
                        if((_DicTransTotal._DicTransTotal[Project_name][keystr[i]].varList[j].devId.ToString() == Project_Port_device_id) 
                            && (_DicTransTotal._DicTransTotal[Project_name][keystr[i]].varList[j].portId == _DeviceParaAnalysis.Port_StringToNum(Project_Port_name)))
                        {
                            VarListItem _varlist =   _DicTransTotal._DicTransTotal[Project_name][keystr[i]].varList[j];
                            _DicTransTotal._DicTransTotal[Project_name][keystr[i]].varList.Remove(_varlist);
                            j--; // the next entry has moved into slot j
                            // removed stops all three tree loops after the first matching node, so
                            // one node is removed for each removed entry.
                            bool removed = false;
                            foreach (TreeNode node in treeView2.Nodes )   //调用通过试图选择节点
                            {
                                if (removed)
                                    break;
                                if (node.Text == Project_name)
                                {
                                    foreach (TreeNode node1 in treeView2.Nodes[node.Index].Nodes)
                                    {
                                        if (removed)
                                            break;
                                        if (node1.Text == keystr[i])
                                        {
                                            foreach (TreeNode node2 in treeView2.Nodes[node.Index].Nodes[node1.Index].Nodes)
                                            {
                                                string devname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].devName;
                                                // Scheme tree nodes are named device name, port id
                                                // and device id joined by underscores: Dev3 on port
                                                // 2 with id 3 gives "Dev3_2_3".
                                                string strname = devname + "_" + (_varlist.portId).ToString() + "_" + _varlist.devId.ToString();
                                                if (node2.Text == strname)
                                                {
                                                    treeView2.Nodes[node.Index].Nodes[node1.Index].Nodes[node2.Index].Remove();
                                                    removed = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // transname must name the scheme before show_Forwarding_scheme_device
                            // redraws it; this runs once for each removed entry.
                            transname = keystr[i];
                            show_Forwarding_scheme_device();
                        }
                    }
                }
            }


            // The device is removed from the port, then from the project, and its number is handed
            // back to InitDev, which again needs a numeric id.
            _Project_Gateway.Remove_Gateway_device_basic(Project_name,Project_Port_name,Project_Port_device_id);
            _Project_Gateway.Remove_projct_Device(Project_name, Project_Port_device_id);
            InitDev.DeleteDevNum(Project_name, Convert.ToUInt16(Project_Port_device_id));
            // The grid is redrawn from the new device count, with its read-only rows reset and the
            // list refreshed.
            count_device = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Count;
            Draw_level_1(count_device);
            SetDevBasicIsReadonly(dataGridViewX2.Rows.Count, count_device);
            ShowDevList(Project_Port_name);

            // The device node is found by the name saved earlier, and the method returns after
            // removing the first match.
            foreach (TreeNode _node in treeView1.Nodes)
            {
                if (_node.Text == Project_name)
                {
                    foreach (TreeNode _node1 in treeView1.Nodes[_node.Index].Nodes)
                    {
                        if (_node1.Text == Project_Port_name)
                        {
                            foreach (TreeNode _node2 in treeView1.Nodes[_node.Index].Nodes[_node1.Index].Nodes)
                            {
                                if (_node2.Text == Project_Port_device_name)
                                {
                                    treeView1.Nodes[_node.Index].Nodes[_node1.Index].Nodes[_node2.Index].Remove();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 工程信息修改

        #region 修改参数名test
        /// <summary>
        /// 修改参数信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX4_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Right-click in the parameter grid selects the row. When column 0 is filled, the
        /// parameter name in column 1 is recorded.
        /// </summary>
        private void dataGridViewX4_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {

                    dataGridViewX4.ClearSelection();
                    dataGridViewX4.Rows[e.RowIndex].Selected = true;
                    dataGridViewX4.CurrentCell = dataGridViewX4.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (dataGridViewX4.Rows[e.RowIndex].Cells[0].Value != null)
                    {
                        Project_Port_device_ParaName = dataGridViewX4.Rows[e.RowIndex].Cells[1].Value.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新增参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //  从之前的参数列表去插入数据，达到新增的目的
            //1. 读取所有的参数包括 工程文件，和设备信息
            //2. 找到设备是  从之前的模板，还是自定义的
            //3. 获取没有被用到的参数名
            //4. 打开查看是否增加参数的形式，选择参数
            //5. 增加到设备参数中
            //6. 保存并更新选中信息


            //1.
            string firstname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
            //2.
            string ConfirmWhetherAdd = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;
            // A device-level template overrides the port's: with port template A.csv and device
            // template B.csv, B.csv is used. The same choice is made wherever a device's
            // parameters are handled.
            if (ConfirmWhetherAdd != "")
                firstname = ConfirmWhetherAdd;
            int e_allpara_num = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId.Count;
            // With neither template set there is no parameter source, so the add stops.
            if (firstname == "")
            {
                MessageBox.Show(L.Template_not_imported);
                return;
            }
            //3.
            int p_allpara_num = _Project_Gateway._dictionary_Device[Project_name][firstname]._message.Count;

            // Only counts are compared: a template with 10 parameters and a device with 10 names
            // shows the message without comparing the names.
            if (e_allpara_num == p_allpara_num)
            {
                MessageBox.Show(L.all_parameters_present);
                return;
            }
            else
            {
                Dictionary<string, string> _dic = new Dictionary<string, string>();

                string[] _str_v = new string[p_allpara_num];
                string[] _str = new string[e_allpara_num];

                int index = 0;
                foreach (string _s in _Project_Gateway._dictionary_Device[Project_name][firstname]._message.Keys)
                {
                    _str_v[index++] = _Project_Gateway._dictionary_Device[Project_name][firstname]._message[_s].data_name;
                }
                for (int i = 0; i < e_allpara_num; i++)
                    _str[i] = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId[i].ToString();

                // Except keeps template names the device lacks, without duplicates and in template
                // order: template A, B, C, D and device A, C give B, D.
                string[] _pare = _str_v.Except(_str).ToArray();

                // The offered names are keyed "0", "1" and so on, in that order.
                for (int i = 0; i < _pare.Length; i++)
                {
                    _dic.Add(i.ToString(), _pare[i]);
                }


                //4.
                AddModelPara _frm = new AddModelPara(_dic,firstname,L.sign);
                _frm.StartPosition = FormStartPosition.CenterParent;
                // frm_AddPara runs when the dialog raises _AddTPara with the chosen names. The
                // selected device fields must still point at the same device at that moment.
                _frm._AddTPara += frm_AddPara;

                _frm.ShowDialog();
            }
        }

        /// <summary>
        /// Appends the chosen names to the device's list, redraws the parameter grid for the new
        /// count, then shows the rows by their template keys.
        /// </summary>
        private void frm_AddPara(List<string> _list)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId.Add(_list[i]);
            }

            List<string> _strListId = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId;


            //以防万一（重新更新设备列表）
            Draw_level_2(_strListId.Count);

            string firstname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
            string ConfirmWhetherAdd = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;
            if (ConfirmWhetherAdd != "")
                firstname = ConfirmWhetherAdd;
            List<int> numId = new List<int>();
            // Names are mapped back to template keys in list order: with Volt under key "1" and
            // Curr under "2", the list Volt, Curr gives ids 1, 2. A name absent from the template
            // gives no id, and the keys must be numbers in 0..65535.
            for (int i = 0; i < _strListId.Count; i++)
            {
                foreach (string _s in _Project_Gateway._dictionary_Device[Project_name][firstname]._message.Keys)
                {
                    if (_Project_Gateway._dictionary_Device
                        [Project_name][firstname]
                        ._message[_s].data_name == _strListId[i].ToString())  //比较数据库是否含有相关字符串，输出选择参数的序列
                    {
                        numId.Add(Convert.ToUInt16(_s));
                    }
                }
            }

            ShowParaList(numId, firstname);
        }

        /// <summary>
        /// 对于参数列表进行删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each selected row is removed by a name built from column 1, an underscore and column
            // 0: "Volt" and "5" give "Volt_5".
            int _i = dataGridViewX4.SelectedRows.Count;

            for (int i = 0; i < _i; i++)
            {
                int row = dataGridViewX4.SelectedRows[i].Index;
                string ParaName = dataGridViewX4.Rows[row].Cells[1].Value.ToString() + "_" + dataGridViewX4.Rows[row].Cells[0].Value.ToString();
                //对通道进行重新保存到 _project,config
                _Project_Gateway.Remove_Gateway_device_para(Project_name, Project_Port_name, Project_Port_device_id, ParaName);
            }
            //获取信息

            string firstname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
            string ConfirmWhetherAdd = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;
            if (ConfirmWhetherAdd != "")
                firstname = ConfirmWhetherAdd;
            List<string> _strListId = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId;


            List<int> numId = new List<int>();

            // The grid is resized to the remaining parameter count before the ids are collected
            // and the rows are shown.
            Draw_level_2(_strListId.Count);

            for (int i = 0; i < _strListId.Count; i++)
            {
                foreach (string _s in _Project_Gateway._dictionary_Device[Project_name][firstname]._message.Keys)
                {
                    if (_Project_Gateway._dictionary_Device
                        [Project_name][firstname]
                        ._message[_s].data_name == _strListId[i].ToString())  //比较数据库是否含有相关字符串，输出选择参数的序列
                    {
                        numId.Add(Convert.ToUInt16(_s));
                    }
                }
            }

            ShowParaList(numId, firstname);
        }

        #region 导出模板
        private void 导出模板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Workbook _Wb = new Workbook();

            string firstname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
            string ConfirmWhetherAdd = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;
            if (ConfirmWhetherAdd != "")
                firstname = ConfirmWhetherAdd;

            // Only .csv names are offered. If the dialog is cancelled, nothing is written and no
            // message appears.
            SaveFileDialog sdg = new SaveFileDialog();
            sdg.Filter = "Excel 文件(*.csv)|*.csv";
            sdg.RestoreDirectory = true;
            if (sdg.ShowDialog() == DialogResult.OK)
            {
                // The resolved template, device-level if set, is written to the chosen path.
                CsvTemplateInfo(firstname, sdg.FileName);
                MessageBox.Show(L.File_exported_successfully);
            }
        }
        #endregion
        #endregion
    }
}
