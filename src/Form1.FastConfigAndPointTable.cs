/*
 * Part of the main form that loads imported gateway settings into the in-memory project model,
 * edits and deletes that model from menu handlers, and exports a point table as CSV. All of it is
 * keyed by the shared Project_name field. Port settings and device lists live in
 * _Project_Gateway._dic_GatewayInfo, templates in _Project_Gateway._dictionary_Device, and
 * forwarding-scheme variables in _DicTransTotal, while treeView1 and treeView2 mirror projects and
 * schemes. frm_AddGatherInfo copies each device's template into the project, and Allpoint later
 * reads only those project copies through PointDevTemp, so templates must be loaded before the
 * export runs. The export walks enabled ports whose keys start with e, r or l and turns every
 * template message into one row with a running address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using DevComponents.DotNetBar.Controls;
using static System.Net.Mime.MediaTypeNames;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Adds every device in dic to each forwarding scheme of the current project. dic maps a
        /// port type string to two parallel lists: index 0 holds device names and index 1 their
        /// addresses, so list 1 must be at least as long as list 0.
        /// </summary>
        private void frm_addTranDev(Dictionary<string, List<List<string>>> dic)
        {
            foreach (var item1 in _DicTransTotal._DicTransTotal[Project_name].Keys)
            {
                // The shared transname field is overwritten on each pass, so afterwards it names
                // the last scheme enumerated.
                transname = item1;
                foreach (string item in dic.Keys)//设备type型号
                {
                    string type = item;
                    for (int i = 0; i < dic[item][0].Count; i++)//设备名称 设备地址
                    {
                        string Name = dic[item][0][i];
                        string address = dic[item][1][i];
                        VarListItem varitem = new VarListItem();
                        // portId comes from the type key, so it is the same for every device in
                        // this inner list.
                        varitem.portId = _DeviceParaAnalysis.Port_StringToNum(type);
                        // Convert.ToUInt16 throws for a non-numeric address or one outside 0 to
                        // 65535, stopping the import with earlier items already added.
                        varitem.devId = Convert.ToUInt16(address);
                        // Every port of the gateway is searched for a device with this name; the
                        // port is not compared, so a same-named device on any port matches.
                        foreach (var item2 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)//串口
                        {
                            foreach (var item3 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[item2]._Gateway_port_list_device.Keys)//设备
                            {
                                if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[item2]._Gateway_port_list_device[item3].devName == Name)
                                {
                                    List<string> listdata = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[item2]._Gateway_port_list_device[item3].dataListId;
                                    // dataId becomes the single group "ParaAll" only when the
                                    // matched device has a data list; otherwise it keeps the value
                                    // VarListItem starts with.
                                    if (listdata != null)
                                    {
                                        List<string> group = new List<string> { "ParaAll" };
                                        varitem.dataId = group;
                                    }
                                }

                            }
                        }
                        // A new item is made per scheme, so with two schemes and three devices
                        // each scheme's varList grows by three.
                        _DicTransTotal._DicTransTotal[Project_name][transname].varList.Add(varitem);
                    }

                }
            }
        }
        /// <summary>
        /// Writes imported port settings and devices into the current project's gateway entry.
        /// Every port named must already exist in _Gateway_port_list, and each branch reads fixed
        /// keys, so a missing port or key throws KeyNotFoundException after earlier ports are
        /// already written.
        /// </summary>
        private void frm_AddGatherInfo(Dictionary<string,Dictionary<string, string>> portInfo, Dictionary<string, Dictionary<int, Gateway_port_list_device>> portDev)
        {
            foreach (String name in portInfo.Keys)
            {
                string name1 = name;
                // A name containing eth is looked up with ":1" appended, so a port X is stored
                // under X:1; other names are used as they are.
                if (name1.Contains("eth"))
                    name1 += ":1";

                // The branch is chosen by substring of the original name in this order, so a name
                // matching two tests takes the first.
                if (name.Contains("rs"))
                {
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["Agreement"];
                    // Only the exact strings "false" and "False" disable the port; any other
                    // value, such as "0" or "FALSE", enables it.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].on_off = ((portInfo[name]["Enable"] == "false" || portInfo[name]["Enable"] == "False") ? false : true);
                    // Serial settings go into basic_2 to basic_5 as the imported strings,
                    // unparsed: baud, dataBits, pority and stop.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["baud"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["dataBits"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_4 = portInfo[name]["pority"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_5 = portInfo[name]["stop"];
                }
                else if (name.Contains("eth"))
                {
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["Agreement"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].on_off = ((portInfo[name]["Enable"] == "false" || portInfo[name]["Enable"] == "False") ? false : true);
                    // Ethernet fills basic_2 to basic_6 with gateway, ip, mac, mask and dhcp.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["gateway"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["ip"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_4 = portInfo[name]["mac"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_5 = portInfo[name]["mask"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_6 = portInfo[name]["dhcp"];
                }
                else if (name.Contains("gsm"))
                {
                    // gsm leaves on_off unchanged and stores apn_name in customize and
                    // apn_password in proto, so proto holds no protocol name for this port.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_6 = portInfo[name]["apn"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].customize = portInfo[name]["apn_name"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["apn_password"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["gateway"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["ip"];
                }
                else if (name.Contains("wifi"))
                {
                    // wifi likewise leaves on_off unchanged and stores mask in customize and dhcp
                    // in proto.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["ssid"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["password"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_4 = portInfo[name]["mode"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_5 = portInfo[name]["gateway"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_6 = portInfo[name]["ip"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].customize = portInfo[name]["mask"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["dhcp"];
                }
                else if (name.Contains("lora"))
                {
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["Agreement"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].on_off = ((portInfo[name]["Enable"] == "false" || portInfo[name]["Enable"] == "False") ? false : true);
                    // LoRa values freq, sf and bw go to basic_2 to basic_4 as strings.
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["freq"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["sf"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_4 = portInfo[name]["bw"];
                }
                else if (name.Contains("hplc"))
                {
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].proto = portInfo[name]["Agreement"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].on_off = ((portInfo[name]["Enable"] == "false" || portInfo[name]["Enable"] == "False") ? false : true);
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_2 = portInfo[name]["netPass"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_3 = portInfo[name]["addr"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_4 = portInfo[name]["tralevel"];
                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[name1].basic_5 = portInfo[name]["carrier"];
                }
            }

            // portDev maps a port name to devices keyed by an integer index; that index, as a
            // string, becomes the key in the port's device dictionary.
            foreach (var item in portDev.Keys)
            {
                foreach (var item1 in portDev[item].Keys)
                {
                    
                    string type = portDev[item][item1].dev_template;
                    // A template is copied from the shared "templates" entry into the project
                    // once; that lookup throws if the template is unknown there. "NULL" marks a
                    // device with no template and is never copied.
                    if (!_Project_Gateway._dictionary_Device[Project_name].ContainsKey(type) && type != "NULL")
                    {
                        _Project_Gateway._dictionary_Device[Project_name].Add(type, _Project_Gateway._dictionary_Device["templates"][type]);
                    }
                    List<string> list = new List<string> { "ParaAll" };
                    // Devices whose template is "NULL" are not added to the port at all.
                    if (type != "NULL")
                    {
                        string path = item;
                        
                        // The same ":1" suffix as the first loop, so the device lands on the port
                        // that loop wrote.
                        if (path.Contains("eth"))
                            path += ":1";
                        Dictionary<string, Gateway_port_list_device> listDev = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[path]._Gateway_port_list_device;
                        // Assigning by key replaces a device already at this index instead of
                        // throwing, so importing again overwrites.
                        listDev[item1.ToString()] = portDev[item][item1];
                        // Each device gets its own one-element "ParaAll" list.
                        listDev[item1.ToString()].dataListId = list;
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[path]._Gateway_port_list_device = listDev;
                    }
                }
            }

        }
        /// <summary>
        /// Hands each imported scheme to frm_AddTrans in the dictionary's enumeration order.
        /// </summary>
        private void frm_AddTranInfo(Dictionary<string, Trans> tranInfo)
        {
            foreach (var item in tranInfo.Keys)
            {
                frm_AddTrans(tranInfo[item]);
            }
        }
        /// <summary>
        /// Opens the port configuration dialog for the current project, passing its header and
        /// basic settings objects.
        /// </summary>
        private void 修改工程配置型号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty TotalProject means no project exists, and the dialog is not opened.
            if (TotalProject == "")
            {
                MessageBox.Show(L.Project_not_created);
            }
            else
            {
                HeadInfo info = _Project_Gateway._dic_GatewayInfo[Project_name]._headinfo;
                Basic basic = _Project_Gateway._dic_GatewayInfo[Project_name]._basic;
                Network_port_configuration network_Port_Configuration = new Network_port_configuration(false, L.sign, info, basic);
                network_Port_Configuration.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // The handler must be attached before ShowDialog, which blocks until the dialog
                // closes.
                network_Port_Configuration._CreateGatewayMessage += frm_CreateGatewayMessage;
                network_Port_Configuration.ShowDialog();
            }

        }
        /// <summary>
        /// Empties the current scheme's variable list and its device nodes in treeView2, then
        /// redraws the device view.
        /// </summary>
        private void 删除当前所有设备ToolStripMenuItem_Click(object sender, EventArgs e)//路有器删除
        {
            dataGridViewX8.EndEdit(); // an open custom name is written to its own entry before any goes
            // A new list is assigned rather than the old one cleared, so any other holder of the
            // old list keeps its items.
            _DicTransTotal._DicTransTotal[Project_name][transname].varList = new List<VarListItem>();

            // Only the child node whose text equals transname under the project root is emptied;
            // Clear acts on that node's own children, not on a collection being enumerated, so
            // both loops can go on.
            foreach (TreeNode treeview in treeView2.Nodes)
            {
                if (treeview.Text == Project_name)
                {
                    foreach (TreeNode project_name in treeView2.Nodes[treeview.Index].Nodes)
                    {
                        if (project_name.Text == transname)
                        {
                            treeView2.Nodes[treeview.Index].Nodes[project_name.Index].Nodes.Clear();
                        }
                    }
                }
            }
            show_Forwarding_scheme_device();

        }
        /// <summary>
        /// Deletes the current project from the four project dictionaries and both trees, then
        /// points Project_name at another project.
        /// </summary>
        private void toolStripMenuItem19_Click(object sender, EventArgs e)
        {
            // Each removal is guarded on its own, so a project missing from some dictionaries is
            // still removed from the rest.
            if (_DicTransTotal._DicTransTotal.ContainsKey(Project_name))
            {
                _DicTransTotal._DicTransTotal.Remove(Project_name);
            }
            if (_Project_Gateway._dic_GatewayInfo.ContainsKey(Project_name))
            {
                _Project_Gateway._dic_GatewayInfo.Remove(Project_name);
            }
            if (dic_Ruledata.dic_ruledata.ContainsKey(Project_name))
            {
                dic_Ruledata.dic_ruledata.Remove(Project_name);
            }
            if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
            {
                _Project_Gateway._dictionary_Device.Remove(Project_name);
            }
            foreach (TreeNode treeview in treeView1.Nodes)
            {
                if (treeview.Text == Project_name)
                {
                    treeView1.Nodes[treeview.Index].Remove();
                    break; // the collection has changed; its enumerator may not go on
                }
            }
            foreach (TreeNode treeview in treeView2.Nodes)
            {
                if (treeview.Text == Project_name)
                {
                    treeView2.Nodes[treeview.Index].Remove();
                    break; // the collection has changed; its enumerator may not go on
                }
            }
            // Project_name becomes the first key enumerated from _dic_GatewayInfo; when no project
            // is left it keeps the removed name.
            if (_Project_Gateway._dic_GatewayInfo.Count != 0)
            {
                foreach (var item in _Project_Gateway._dic_GatewayInfo.Keys)
                {
                    Project_name = item;
                    break;
                }
            }
        }



        //数据转发
        private void 数据转发点表ToolStripMenuItem_Click(object sender, EventArgs e)//脚本MODBUS
        {
            Allpoint();
        }
        /// <summary>
        /// Builds the point table rows for the current project and hands them to the save step.
        /// </summary>
        private void Allpoint()
        {
            // Project_name is read once here, but PointDevTemp reads the field itself, so both
            // must name the same project while this runs.
            string projectname = Project_name;

            // These instances serve only for their template value, the fallback for devices that
            // name no template.
            CltEth cltEth = new CltEth();
            CltRs485 cltRs485 = new CltRs485();
            CltLora cltLora = new CltLora();

            // Port keys are copied to an index-keyed list in the dictionary's enumeration order,
            // which fixes the row order of the export.
            SortedList<int, string> list = new SortedList<int, string>();
            int i = 0;
            List<string> listcsv = new List<string>();
            foreach (var item in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.Keys)
            {
                list.Add(i++, item);
            }
            for (int n4 = 0; n4 < list.Count; n4++)
            {
                var portKey = list[n4];
                // The first character picks the port kind: e, r and l are exported, and every
                // other port, such as gsm, wifi or hplc, falls to default and is skipped.
                char[] portChars = portKey.ToCharArray();

                switch (portChars[0].ToString())
                {
                    case "e":
                        // Disabled ports add no rows.
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]].on_off)//eth在线
                        {
                            foreach (var item in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device.Keys)//设备
                            {
                                DevListItem Dev = new DevListItem();
                                Dev.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].devName;//设备名称
                                Dev.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].dev_template;//设备模板
                                // A null or empty template falls back to the CltEth default, which
                                // must be in the project's template dictionary or PointDevTemp
                                // throws.
                                if (Dev.dev_template == null || Dev.dev_template == "")
                                    Dev.dev_template = cltEth.template;
                                string[] getInfo = PointDevTemp(Dev.devName, Dev.dev_template);
                                for (int n5 = 0; n5 < getInfo.Length; n5++)
                                {
                                    // The address is twice the number of rows so far, so addresses
                                    // run 0, 2, 4 across all ports and devices; if the first
                                    // device yields three rows, the next starts at 6.
                                    string id2 = (listcsv.Count * 2).ToString()+",";
                                    string id = id2 + getInfo[n5];
                                    listcsv.Add(id);
                                }
                            }
                        }
                        break;
                    case "r":
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]].on_off)//rs485_1在线
                        {
                            foreach (var item in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device.Keys)//设备
                            {
                                DevListItem Dev = new DevListItem();
                                Dev.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].devName;//设备名称
                                Dev.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].dev_template;//设备模板
                                // Same fallback, using the CltRs485 default.
                                if (Dev.dev_template == null || Dev.dev_template == "")
                                    Dev.dev_template = cltRs485.template;
                                string[] getInfo = PointDevTemp(Dev.devName, Dev.dev_template);
                                for (int n5 = 0; n5 < getInfo.Length; n5++)
                                {
                                    string id2 = (listcsv.Count*2).ToString() + ",";
                                    string id = id2 + getInfo[n5];
                                    listcsv.Add(id);
                                }
                            }
                        }
                        break;
                    case "l":
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]].on_off)//lora在线
                        {
                            foreach (var item in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device.Keys)//设备
                            {
                                DevListItem Dev = new DevListItem();
                                Dev.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].devName;//设备名称
                                Dev.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[list[n4]]._Gateway_port_list_device[item].dev_template;//设备模板
                                // Same fallback, using the CltLora default.
                                if (Dev.dev_template == null || Dev.dev_template == "")
                                    Dev.dev_template = cltLora.template;
                                string[] getInfo = PointDevTemp(Dev.devName, Dev.dev_template);
                                for (int n5 = 0; n5 < getInfo.Length; n5++)
                                {
                                    string id2 = (listcsv.Count * 2).ToString() + ",";
                                    string id = id2 + getInfo[n5];
                                    listcsv.Add(id);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

            }

            // The rows have no header yet; CsvPointDevTemp inserts it.
            CsvPointDevTemp(listcsv);

        }
        /// <summary>
        /// Returns one CSV fragment per message of the template, each ending in a comma so the
        /// caller only prefixes the address.
        /// </summary>
        private string[] PointDevTemp(string devName, string template)
        {
            // The template must exist in the current project's device dictionary, or this lookup
            // throws.
            int number = _Project_Gateway._dictionary_Device[Project_name][template]._message.Count;
            string[] getInfo = new string[number];
            // Messages are read by the keys "1" to Count, so they must form that unbroken run or
            // the lookup throws.
            for (int n6 = 0; n6 < number; n6++)
            {
                // The slot starts as null; concatenating onto null yields just the right-hand
                // text.
                getInfo[n6] += devName + ",";
                string[] parts = _Project_Gateway._dictionary_Device[Project_name][template]._message[(n6 + 1).ToString()].data_name.Split('_');
                // The last underscore-separated part is dropped: "Temp_A_1" becomes "Temp_A", and
                // a name without an underscore yields no text.
                string result = string.Join("_", parts.Take(parts.Length - 1));
                getInfo[n6] += result + ",";
                // Length, R/W and type are fixed for every point, giving rows such as
                // "Meter,Temp_A,4,03,float," before the address is prefixed.
                getInfo[n6] += "4" + ",";
                getInfo[n6] += "03" + ",";
                getInfo[n6] += "float" + ",";
            }
            return getInfo;
        }
        /// <summary>
        /// Asks for a target path and writes the rows there; on cancel nothing is written and the
        /// list is left unchanged.
        /// </summary>
        private void CsvPointDevTemp(List<string> info)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FileName = "output.csv"; // 默认文件名

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog1.FileName;

                // The header is inserted at index 0 of the caller's own list, shifting every row
                // down; its six columns and trailing comma match the rows built by Allpoint.
                info.Insert(0, "地址(Address),设备(Dev),名称(Variable),长度(Length),读/写(R/W),类型(Type),");

                WriteListToCsv(info, filePath);
                Console.WriteLine("CSV file created successfully.");
            }
            else
            {
                Console.WriteLine("Save operation was cancelled.");
            }
        }
        /// <summary>
        /// Writes each string as one line; append is false, so an existing file is overwritten, and
        /// Encoding.UTF8 makes StreamWriter emit a byte-order mark first. The using block flushes
        /// and closes the file even if a write throws.
        /// </summary>
        void WriteListToCsv(List<string> list, string filePath)
        {
            using (StreamWriter writer = new StreamWriter(filePath,false, System.Text.Encoding.UTF8))
            {
                foreach (string item in list)
                {
                    writer.WriteLine(item);
                }
            }
        }

        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Needs CheckLink to pass; calls DisConnectStatue before the certificate dialog and
        /// ThreadCheckHeartInfo only after it closes.
        /// </summary>
        void tLS证书导入ToolStripMenuItem_Click(object sender, EventArgs e)//证书导入
        {
            if (!CheckLink()) return;
            DisConnectStatue();
            if (sign.signCommStyle)
            {
                // The one-second wait runs on the UI thread, and only when sign.signCommStyle is
                // set.
                Thread.Sleep(1000);
            }
            TLS tLS = new TLS();
            // UpdateTemp is attached before the modal ShowDialog so the dialog can raise it while
            // open.
            tLS._UpdateTemp += UpdateTemp;
            tLS.ShowDialog();
            ThreadCheckHeartInfo();
        }
        void 修改参数ToolStripMenuItem_Click(object sender, EventArgs e)//修改参数
        {
        }

        /// <summary>
        /// The designer's component container is disposed only on an explicit dispose, not from a
        /// finalizer; the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
