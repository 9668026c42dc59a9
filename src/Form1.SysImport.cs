/*
 * Imports one gateway's configuration from a JSON text into the project's in-memory dictionaries
 * and the form's controls. The text is parsed twice. Newtonsoft reads it into Root for the header
 * and basic settings, and that step also resets the gateway's device, forwarding and
 * forwarding-count tables. JavaScriptSerializer then reads it into a key-to-object map whose
 * entries describe ports. Port entries are picked by substrings in their keys, turned into typed
 * objects, copied into the shared Gateway_port_basic_message array and registered through
 * _Project_Gateway.Add_Gateway_Serial_port. A failure in either parse shows a message and sets
 * sign.sign_stop_project_loading.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
            //设备导入函数
            private  void ImportSysInfo(int treenodecount, string message, string gatename)
            {
                //清理字典（重新导入新的网关设备）
                Root roo = new Root();
                // Counts the port nodes added under the gateway node and serves as the shared
                // index into both node.Nodes and dataGridViewX1.Rows, so each branch that adds a
                // child node must also fill that grid row and increment it.
                int port_number = 0;
                // This parse runs before the try block, so an exception thrown here reaches the
                // caller instead of the message box below; a null result fails later on
                // roo.headInfo inside the try and is handled there.
                roo = (Root)JsonConvert.DeserializeObject(message, typeof(Root));

                // Any earlier device dictionary for this gateway name is dropped, so a re-import
                // starts with an empty device list for it.
                if (_Project_Gateway._dictionary_Device.ContainsKey(gatename))
                {
                    _Project_Gateway._dictionary_Device.Remove(gatename);                 //字符串键值
                }
                Dictionary<string, Device_parameter_list> dictionary_ndevice = new Dictionary<string, Device_parameter_list>();
                _Project_Gateway._dictionary_Device.Add(gatename, dictionary_ndevice);

                // Stays empty when passed to Create_projct_Gateway_Info; ports are registered one
                // by one further down through Add_Gateway_Serial_port.
                Dictionary<string, Gateway_port_list> dic_portList = new Dictionary<string, Gateway_port_list>();
                try
                {
                    HeadInfo head = roo.headInfo;
                    Basic basic = roo.basic;
                    // ClearDic runs only when the caller passes a treenodecount of 0.
                    if (treenodecount == 0)
                    {
                        ClearDic();
                    }
                    Project_name = gatename;
                    // The file's own confName and projectName are overwritten with the gateway
                    // name and the current TotalProject before the header is stored.
                    head.confName = gatename;
                    head.projectName = TotalProject;
                    label1.Text = L.Project_Name + TotalProject;
                    label4.Text = L.Project_Name + TotalProject;
                    label5.Text = L.Project_Name + TotalProject;


                    //创建转发表，每一个网关配置文件写在对应的转发表里面
                    if (_DicTransTotal._DicTransTotal.ContainsKey(gatename))
                    {
                        // The forwarding table for this gateway is replaced by a new empty one, so
                        // forwarding entries from a previous import of the same name do not
                        // survive.
                        _DicTransTotal._DicTransTotal.Remove(gatename);
                    }
                    Dictionary<string, Trans> _Trans = new Dictionary<string, Trans>();
                    _DicTransTotal._DicTransTotal.Add(gatename, _Trans);
                    
                    //重置工程转发数字典
                    if (_DicTransTotal.transCount.ContainsKey(gatename))
                    {
                        // Same reset for the per-gateway forwarding counter.
                        _DicTransTotal.transCount.Remove(gatename);
                    }
                    TransCount _TransCount = new TransCount();
                    _DicTransTotal.transCount.Add(gatename, _TransCount);
                    // Runs last in the try, after every reset has succeeded, with the edited
                    // header.
                    _Project_Gateway.Create_projct_Gateway_Info(head, basic, dic_portList);
                }
                catch (Exception)
                {
                    // On failure the gateway info entry is removed and the method returns before
                    // any tree node or port is created.
                    _Project_Gateway._dic_GatewayInfo.Remove(gatename);
                    MessageBox.Show(L.Incorrect_file_information);
                    sign.sign_stop_project_loading = true;
                    return;
                }
                // Two separate nodes: node collects port children and is added to treeView1 only
                // after all ports parse, while treeNode carries only the name and is added to
                // treeView2 at once.
                TreeNode node = new TreeNode();
                TreeNode treeNode = new TreeNode();
                node.Text = gatename;
                node.ContextMenuStrip = contextMenuStrip1;
                treeNode.Text = gatename;
                treeView2.Nodes.Add(treeNode);
                var json = new JavaScriptSerializer();
                var buffers = System.Text.Encoding.UTF8.GetBytes(message);
                var no_chars = buffers.Length;
                // Inspects the final UTF-8 byte of the text.
                var last_chars = buffers[no_chars - 1];
                // A trailing NUL is one byte in UTF-8 and one char in the string, so removing one
                // char drops exactly it; for example "{...}\0" becomes "{...}" before the second
                // parse.
                if (last_chars==0)
                message = message.Substring(0, message.Length - 1);
               
                // The as-cast yields null when the top-level JSON is not an object; o.Keys then
                // throws inside the try and the "SYS" parse-failed message is shown.
                var o = json.DeserializeObject(message) as Dictionary<string, object>;
                Project_name = gatename;
                try
                {
                    // First pass handles only rs485 keys, so serial ports take the lowest child
                    // and row indexes.
                    foreach (var key in o.Keys)
                    {
                        if (key.Contains("rs485"))
                        {

                            Rs485 rs485;
                            // The untyped sub-object is re-serialized and read back with
                            // Newtonsoft to get a typed Rs485.
                            string message_port = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            rs485 = (Rs485)Newtonsoft.Json.JsonConvert.DeserializeObject(message_port, typeof(Rs485));
                            node.Nodes.Add(key);
                            // Because every Add is paired with a port_number increment,
                            // node.Nodes[port_number] is the child just added.
                            node.Nodes[port_number].ImageIndex = 1;
                            node.Nodes[port_number].SelectedImageIndex = 3;
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            //串口模式/～串口名字/～串口波特率/～串口数据位/～串口校验位/～串口停止位/~IP模式/~IP地址/~IP网关/~IP子网掩码/~DHCP是否启动/~设备列表
                            Initialization_basic_port(0);
                            Gateway_port_basic_message[0] = key;
                            Gateway_port_basic_message[1] = "false";
                            Gateway_port_basic_message[2] = rs485.baud.ToString();
                            Gateway_port_basic_message[3] = rs485.dataBits.ToString();
                            Gateway_port_basic_message[4] = rs485.pority.ToString();
                            Gateway_port_basic_message[5] = rs485.stop.ToString();
                            Gateway_port_basic_message[6] = "";
                            Gateway_port_basic_message[8] = "ModbusHost_RTU_Addr";//串口
                            // dataGridViewX1 must already have a row at this index, so the grid
                            // needs at least as many rows as visible ports.
                            dataGridViewX1.Rows[port_number].Cells[0].Value = key;
                            dataGridViewX1.Rows[port_number].Cells[2].Value = "ModbusHost_RTU_Addr";//串口
                            dataGridViewX1.Rows[port_number].Cells[3].Value = "";
                            // Slot 8 holds the protocol label that is also shown in grid column 2.
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, key, Gateway_port_basic_message, _dev_len);
                            port_number++;
                        }
                    }
                    // Second pass places Ethernet ports after all serial ports.
                    foreach (var key in o.Keys)
                    {
                        if (key.Contains("eth"))
                        {
                            Eth eth;
                            string message_port = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            // The registered port name is the key plus ":1", so a key "eth0"
                            // becomes "eth0:1" in the tree, the grid and the port list.
                            string port_index = key + ":1";
                            eth = (Eth)Newtonsoft.Json.JsonConvert.DeserializeObject(message_port, typeof(Eth));
                            node.Nodes.Add(port_index);
                            node.Nodes[port_number].ImageIndex = 2;
                            node.Nodes[port_number].SelectedImageIndex = 3;
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            //串口模式/～串口名字/～串口波特率/～串口数据位/～串口校验位/～串口停止位/~IP模式/~IP地址/~IP网关/~IP子网掩码/~DHCP是否启动/~设备列表
                            Initialization_basic_port(1);
                            Gateway_port_basic_message[0] = port_index;
                            Gateway_port_basic_message[1] = "false";
                            Gateway_port_basic_message[2] = eth.gateway;
                            Gateway_port_basic_message[3] = eth.ip;
                            // A missing MAC is stored as the fixed text "0.0.0.0.0.0" so slot 4 is
                            // never null.
                            if (eth.mac == null)
                                Gateway_port_basic_message[4] = "0.0.0.0.0.0";
                            else Gateway_port_basic_message[4] = eth.mac;
                            Gateway_port_basic_message[5] = eth.mask;
                            // Ethernet stores gateway, IP, MAC and mask in slots 2 to 5, not
                            // serial line settings.
                            Gateway_port_basic_message[6] = eth.dhcp.ToString();
                            Gateway_port_basic_message[8] = "ModbusHost_TCP";
                            dataGridViewX1.Rows[port_number].Cells[0].Value = port_index;
                            dataGridViewX1.Rows[port_number].Cells[2].Value = "ModbusHost_TCP";
                            dataGridViewX1.Rows[port_number].Cells[3].Value = "";
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, port_index, Gateway_port_basic_message, _dev_len);
                            port_number++;
                        }
                    }
                    // Third pass tests gsm, lora, hplc and wifi independently for each key, so a
                    // key containing more than one of these substrings enters more than one
                    // branch.
                    foreach (var key in o.Keys)
                    {
                        if (key.Contains("gsm"))
                        {
                            //添加网关GSM基本信息:网关器件：数据传输模式/使用模式/在线标记/设备状态/GSM网络注册状态/注册的网络和运营商/字符编码/信号强度/IP地址/网关/子网掩码/短信中心号码/当前日期/卡序列号/信息/时间异常标记/在线时间/离线时间

                            GSM gsm;
                            string gsmtreenode = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            gsm = (GSM)Newtonsoft.Json.JsonConvert.DeserializeObject(gsmtreenode, typeof(GSM));
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            Initialization_basic_port(0);

                            // GSM is registered under the fixed name "gsm" but gets no tree node,
                            // no grid row and no port_number increment.
                            Gateway_port_basic_message[0] = "gsm";
                            Gateway_port_basic_message[1] = gsm.on_off.ToString();
                            Gateway_port_basic_message[2] = gsm.gateway;
                            Gateway_port_basic_message[3] = gsm.ip;
                            Gateway_port_basic_message[4] = gsm.mac;
                            Gateway_port_basic_message[5] = gsm.mask;
                            Gateway_port_basic_message[6] = gsm.apn;
                            Gateway_port_basic_message[7] = gsm.apn_name;
                            Gateway_port_basic_message[8] = gsm.apn_password;


                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, "gsm", Gateway_port_basic_message, _dev_len);
                        }
                        if (key.Contains("lora"))
                        {
                            Lora lora;
                            string loratreenode = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            lora = (Lora)Newtonsoft.Json.JsonConvert.DeserializeObject(loratreenode, typeof(Lora));
                            node.Nodes.Add("lora");
                            node.Nodes[port_number].ImageIndex = 6;
                            node.Nodes[port_number].SelectedImageIndex = 3;
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            // Lora stores frequency, spreading factor and bandwidth in slots 2 to
                            // 4, with slots 5 and 6 set to empty text.
                            Initialization_basic_port(2);

                            Gateway_port_basic_message[0] = "lora";
                            Gateway_port_basic_message[1] = "false";
                            Gateway_port_basic_message[2] = lora.freq.ToString();
                            Gateway_port_basic_message[3] = lora.sf.ToString();
                            Gateway_port_basic_message[4] = lora.bw.ToString();
                            Gateway_port_basic_message[5] = "";
                            Gateway_port_basic_message[6] = "";
                            Gateway_port_basic_message[8] = "ModbusHost_RTU_Addr";
                            dataGridViewX1.Rows[port_number].Cells[0].Value = "lora";
                            dataGridViewX1.Rows[port_number].Cells[2].Value = "ModbusHost_RTU_Addr";
                            dataGridViewX1.Rows[port_number].Cells[3].Value = "";
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, "lora", Gateway_port_basic_message, _dev_len);
                            port_number++;
                        }
                        // Only keys containing this exact text enter the branch, so a key that is
                        // just "hplc" is skipped.
                        if (key.Contains("屏蔽hplc"))
                        {
                            Hplc hplc;
                            string hplctreenode = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            hplc = (Hplc)Newtonsoft.Json.JsonConvert.DeserializeObject(hplctreenode, typeof(Hplc));
                            node.Nodes.Add("hplc");
                            node.Nodes[port_number].ImageIndex = 6;
                            node.Nodes[port_number].SelectedImageIndex = 3;
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            Initialization_basic_port(5);

                            Gateway_port_basic_message[0] = "hplc";
                            Gateway_port_basic_message[1] = "false";
                            // hplc stores netPass, tralevel and carrier in slots 2 to 4.
                            Gateway_port_basic_message[2] = hplc.netPass.ToString();
                            Gateway_port_basic_message[3] = hplc.tralevel.ToString();
                            Gateway_port_basic_message[4] = hplc.carrier.ToString();

                            Gateway_port_basic_message[8] = "ModbusHost_RTU_Addr";
                            dataGridViewX1.Rows[port_number].Cells[0].Value = "hplc";
                            dataGridViewX1.Rows[port_number].Cells[2].Value = "ModbusHost_RTU_Addr";
                            dataGridViewX1.Rows[port_number].Cells[3].Value = "";
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, "hplc", Gateway_port_basic_message, _dev_len);
                            port_number++;
                        }
                        if (key.Contains("wifi"))
                        {
                            WIFI wifi;
                            string wifitreenode = Newtonsoft.Json.JsonConvert.SerializeObject(o[key]);
                            wifi = (WIFI)Newtonsoft.Json.JsonConvert.DeserializeObject(wifitreenode, typeof(WIFI));
                            // Like GSM, wifi is registered without a tree node or grid row and
                            // does not advance port_number.
                            Dictionary<string, Gateway_port_list_device> _dev_len = new Dictionary<string, Gateway_port_list_device>();
                            Initialization_basic_port(0);
                            Gateway_port_basic_message[0] = "wifi";
                            Gateway_port_basic_message[1] = wifi.on_off.ToString();
                            Gateway_port_basic_message[2] = wifi.mode;
                            Gateway_port_basic_message[3] = wifi.ssid;
                            Gateway_port_basic_message[4] = wifi.password;
                            Gateway_port_basic_message[5] = wifi.gateway;
                            Gateway_port_basic_message[6] = wifi.ip;
                            Gateway_port_basic_message[7] = wifi.mask;
                            // Slot 8 holds the DHCP flag here rather than a protocol label.
                            Gateway_port_basic_message[8] = wifi.dhcp.ToString();

                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, "wifi", Gateway_port_basic_message, _dev_len);
                            
                        }
                    }
                    // Every child of node is a port added above, so indexes 0 to port_number minus
                    // 1 cover them all; for keys rs485_1, rs485_2, eth0, lora and wifi the
                    // children are rs485_1, rs485_2, eth0:1 and lora, port_number is 4, and four
                    // menus are set.
                    for (int i = 0; i < port_number; i++)
                    {

                        node.Nodes[i].ContextMenuStrip = Create_new_model;
                    }
                    // Reached only when no port parse threw, so a failure leaves the gateway out
                    // of treeView1 while its treeView2 node and any ports already registered
                    // remain.
                    treeView1.Nodes.Add(node);
                }
                catch (Exception)
                {
                    // No return is needed because the method ends here; the flag tells the loading
                    // code to stop.
                    MessageBox.Show("SYS" + L.Parsing_failed);
                    sign.sign_stop_project_loading = true;
                }
            }
    }
}
