/*
 * Handles project reset, deleting a port's gateway devices, clearing the gateway's automatic
 * meter-reading topology, polling test-point values, opening and closing the 485 Modbus link, and
 * editing automation rules. Most handlers work on the current Project_name and Project_Port_name
 * and walk _Project_Gateway._dic_GatewayInfo from project to port to device id. Requests go over
 * TCP or Modbus depending on sign.signCommStyle, which frm_LinkModbus sets. A background thread
 * fills testpoint while signstartReadTestPoint is set, and timer3 copies those values into the
 * grid. The rule editor dialogs call back into the frm_ methods for device, loop and parameter
 * lists, then write the result into the parallel lists rule, rule_para, rule_dev and rule_dev_new,
 * which share one index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using Spire.Xls;
using DevComponents.DotNetBar;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Timers;
using Newtonsoft.Json;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using System.Net.Http.Headers;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        #region  项目

        /// <summary>
        /// 初始化项目参数
        /// </summary>
        private void InitProject()
        {
            //网关信息
            _Project_Gateway._dic_GatewayInfo.Clear();
            //设备
            Dictionary<string, Device_parameter_list> templates_dictionary =
                _Project_Gateway._dictionary_Device["templates"];
            // The templates entry is read before Clear and added back afterwards, so device
            // templates survive a project reset while every other entry is dropped; the indexer
            // above throws if no templates key exists.
            _Project_Gateway._dictionary_Device.Clear();
            _Project_Gateway._dictionary_Device.Add("templates", templates_dictionary);
            //透传配置
            _DicTransTotal._DicTransTotal.Clear();
            //规则
            dic_Ruledata.dic_ruledata.Clear();
            //透传
            _dictranstatue.Clear();
            //数据抓取
            _dicDataCapture.Clear();
        }


        /// <summary>
        /// 删除网关设备
        /// </summary>
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            dataGridViewX2.EndEdit(); // an open cell is written to its own device before any goes
            //0.网关删除
            int rownum = 0;
            // rownum counts rows whose first cell holds a device id; the loop below then handles
            // the first rownum rows, so with three filled rows, rows 0, 1 and 2 are deleted. Every
            // listed device of the port is removed, not only a selected one.
            for (int i = 0; i < dataGridViewX2.Rows.Count; i++)
            {
                if (dataGridViewX2.Rows[i].Cells[0].Value == null || dataGridViewX2.Rows[i].Cells[0].Value.ToString() == "")
                { }
                else
                {
                    rownum++;
                }
            }

            for (int i = 0; i < rownum; i++)
            {
                //1.网关信息
                Project_Port_device_id = Convert.ToUInt16(dataGridViewX2.Rows[i].Cells[0].Value.ToString()).ToString();
                // The device name is needed later to find the node in treeView1; if no key
                // matches, the name from the previous row or an earlier call stays in the field.
                foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device
                    .Keys)
                {
                    if (k == Project_Port_device_id)
                    {
                        Project_Port_device_name = _Project_Gateway._dic_GatewayInfo[Project_name]
                            ._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[k].devName;
                    }
                }

                //2.透传上送
                if (_DicTransTotal._DicTransTotal.ContainsKey(Project_name))
                {
                    // The scheme names are copied into a list so that schemeNames[m] can be used
                    // both as a dictionary key and to match the scheme node text in treeView2.
                    List<string> schemeNames = new List<string>();
                    foreach (string k in _DicTransTotal._DicTransTotal[Project_name].Keys)
                    {
                        schemeNames.Add(k);
                    }

                    for (int m = 0; m < schemeNames.Count; m++)
                    {
                        for (int n = 0; n < _DicTransTotal._DicTransTotal[Project_name][schemeNames[m]].varList.Count; n++)
                        {
                            // An entry belongs to the deleted device only if both the device id
                            // and the numeric port match; Port_StringToNum turns the port name
                            // into the number stored in portId.
                            if (_DicTransTotal._DicTransTotal[Project_name][schemeNames[m]].varList[n].devId.ToString() ==
                                Project_Port_device_id
                                && _DicTransTotal._DicTransTotal[Project_name][schemeNames[m]].varList[n].portId ==
                                _DeviceParaAnalysis.Port_StringToNum(Project_Port_name))
                            {
                                //删除增加界面修改
                                VarListItem temp = _DicTransTotal._DicTransTotal[Project_name][schemeNames[m]].varList[n];
                                _DicTransTotal._DicTransTotal[Project_name][schemeNames[m]].varList.Remove(temp);
                                n--; // the next entry has moved into slot n

                                // Each removed entry also has a node under project, then scheme,
                                // in treeView2, named devName_portId_devId, e.g. a device named
                                // Meter on port 1 with id 5 gives "Meter_1_5".
                                foreach (TreeNode topnode in treeView2.Nodes)
                                {
                                    if (topnode.Text == Project_name)
                                    {
                                        foreach (TreeNode typenode in treeView2.Nodes[topnode.Index].Nodes)
                                        {
                                            if (typenode.Text == schemeNames[m])
                                            {
                                                foreach (TreeNode node in treeView2.Nodes[topnode.Index].Nodes[typenode.Index]
                                                    .Nodes)
                                                {
                                                    // This lookup needs the device to still be in
                                                    // _dic_GatewayInfo, which is why the project records
                                                    // are removed only after this loop.
                                                    string devName =
                                                        _Project_Gateway._dic_GatewayInfo[Project_name]
                                                            ._Gateway_port_list[Project_Port_name]
                                                            ._Gateway_port_list_device[Project_Port_device_id].devName;
                                                    string name = devName + "_" + temp.portId.ToString() + "_" +
                                                                  temp.devId.ToString();

                                                    if (node.Text == name)
                                                    {
                                                        treeView2.Nodes[topnode.Index].Nodes[typenode.Index].Nodes[node.Index]
                                                            .Remove();
                                                        // The loop is left right after removing the node, so
                                                        // enumeration does not carry on over the changed
                                                        // node collection.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The device is removed from the port's device list, from the project's device
                // records, and from InitDev's device numbers, in that order, once its pass-through
                // entries are gone.
                _Project_Gateway.Remove_Gateway_device_basic(Project_name, Project_Port_name, Project_Port_device_id);
                _Project_Gateway.Remove_projct_Device(Project_name, Project_Port_device_id);
                InitDev.DeleteDevNum(Project_name, Convert.ToUInt16(Project_Port_device_id));

                //3.界面的修改
                foreach (TreeNode topnode in treeView1.Nodes)
                {
                    // treeView1 nests project, then port, then device; the device node is found by
                    // the name read in step 1, not by its id.
                    if (topnode.Text == Project_name)
                    {
                        foreach (TreeNode gatewaynode in treeView1.Nodes[topnode.Index].Nodes)
                        {
                            if (gatewaynode.Text == Project_Port_name)
                            {
                                foreach (TreeNode portnode in treeView1.Nodes[topnode.Index].Nodes[gatewaynode.Index].Nodes)
                                {
                                    if (portnode.Text == Project_Port_device_name)
                                    {
                                        treeView1.Nodes[topnode.Index].Nodes[gatewaynode.Index].Nodes[portnode.Index].Remove();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // After all rows are handled, the grid is redrawn from the number of devices still on
            // the current port.
            count_device = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                ._Gateway_port_list_device.Count;
            Draw_level_1(count_device);
            SetDevBasicIsReadonly(dataGridViewX2.Rows.Count, count_device);
            ShowDevList(Project_Port_name);
        }

        #endregion


        #region 抄表由网关控制

        /// <summary>
        /// 清除自动抄表拓扑
        /// </summary>
        private void 清除自动抄表拓扑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel returns before the link is touched.
            if (MessageBox.Show(L.clear_Automatic, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            // Nothing is sent when CheckLink fails; DisConnectStatue is paired with
            // ThreadCheckHeartInfo below, which runs once the exchange is done.
            if (!CheckLink())
                return;
            DisConnectStatue();

            // Command 22 is sent with a single payload byte of 0.
            byte[] t_send_1 = new byte[1] { 0 };
            byte[] _send = BuildMessage(0, 0, 22, 1, t_send_1);
            byte[] receBytes = new byte[0];
            // signCommStyle is false for the TCP link and true for the 485 Modbus link opened by
            // frm_LinkModbus.
            if (!sign.signCommStyle)
            {
                receBytes = tcpData.SendReceive_AllTimeRead(_send, 22);
            }
            else
            {
                // On the Modbus link, the reply is written into receBytes through the ref
                // argument, with 1000 passed as the timeout.
                _modbus.Read(_send, 1000, ref receBytes);
            }
            // The heartbeat starts again before the result is shown, so the link is not taken
            // as lost while the message box is open.
            ThreadCheckHeartInfo();

            // A reply too short to hold byte 14 is treated as no reply at all.
            if (receBytes.Length < 15)
            {
                MessageBox.Show(L.No_message_received);
                return;
            }

            // Byte 14 of the reply holds the result: 1 means the topology was cleared, and any
            // other value is reported as a failure.
            byte[] type = new byte[1];
            Array.Copy(receBytes, 14, type, 0, 1);
            if (type[0] == 1)
            {
                MessageBox.Show(L.clear_Automatic_success);
            }
            else
            {
                MessageBox.Show(L.clear_Automatic_failed);
            }
        }


        /// <summary>
        /// 读取测试点数据
        /// </summary>
        private void ReadTestPoint()
        {
            try
            {
                // The first request waits 3 seconds after the tab is opened.
                Thread.Sleep(3000);
                byte[] t_send_1 = new byte[1] { 0 };
                // The click set the flag; a tab left during the pause has cleared it, and then
                // nothing is sent.
                if (!signstartReadTestPoint) return;
                // Command 23 is sent with payload byte 0 for the first request; the polling loop
                // below sends payload byte 1.
                byte[] _send = BuildMessage(0, 0, 23, 1, t_send_1);
                byte[] receBytes = new byte[0];
                if (!sign.signCommStyle)
                {
                    receBytes = tcpData.SendReceive_AllTimeRead(_send, 23);
                }
                else
                {
                    _modbus.Read(_send, 1000, ref receBytes);
                }

                // A short reply clears the flag, so polling stops and a later click on the test
                // tab can start a new thread.
                if (receBytes.Length < 10)
                {
                    signstartReadTestPoint = false;
                    MessageBox.Show(L.No_message_received);
                    return;
                }

                // freshmessagecount counts good replies; timer3 shows it in label9.
                freshmessagecount++;

                // Byte 15 holds the record count, and records start at byte 16, each 28 bytes:
                // 2-byte id, 18-byte name, 4-byte value, 2-byte device id, 2-byte group id. With a
                // count of 2, the records start at 16 and 44 and end at byte 71. A reply shorter
                // than the count needs makes the indexing throw, and the catch below handles it.
                int cyl = receBytes[15];
                int j = 16;
                for (int i = 0; i < cyl; i++)
                {
                    // C# evaluates operands left to right, so the first byte is the high byte:
                    // 0x01 then 0x2C gives 300.
                    int id = (receBytes[j++] << 8 | receBytes[j++]);
                    byte[] b_name = new byte[18];
                    Array.Copy(receBytes, j, b_name, 0, 18);
                    j += 18;
                    // All 18 bytes are decoded, so a shorter name keeps its padding bytes as
                    // characters in the string.
                    string name = Encoding.UTF8.GetString(b_name);
                    // The four value bytes are passed in received order; Fun_ByteToFloat decides
                    // how they form the float.
                    float value = _DeviceParaAnalysis.Fun_ByteToFloat(receBytes[j++], receBytes[j++], receBytes[j++],
                        receBytes[j++]);
                    int d_id = receBytes[j++] << 8 | receBytes[j++];
                    int g_id = receBytes[j++] << 8 | receBytes[j++];
                    DateTime time = DateTime.Now;
                    // Each value is stamped with the local time at which it was parsed, not with a
                    // time from the reply.
                    testpoint.changeValue(id, name, value, d_id, g_id, time, true);
                }

                // Requests are spaced 2 seconds apart.
                Thread.Sleep(2000);
                // The loop runs until tabItem5 clears the flag, a reply is too short, or parsing
                // throws; the flag is read only here, so a stop takes effect after the current
                // sleep.
                while (signstartReadTestPoint)
                {
                    // Requests after the first carry payload byte 1 instead of 0.
                    t_send_1[0] = 1;
                    _send = BuildMessage(0, 0, 23, 1, t_send_1);
                    receBytes = new byte[0];
                    if (!sign.signCommStyle)
                    {
                        receBytes = tcpData.SendReceive_AllTimeRead(_send, 23);
                    }
                    else
                    {
                        _modbus.Read(_send, 1000, ref receBytes);
                    }

                    if (receBytes.Length < 10)
                    {
                        signstartReadTestPoint = false;
                        MessageBox.Show(L.No_message_received);
                        return;
                    }

                    freshmessagecount++;


                    cyl = receBytes[15];
                    j = 16;
                    for (int i = 0; i < cyl; i++)
                    {
                        int id = (receBytes[j++] << 8 | receBytes[j++]);
                        byte[] b_name = new byte[18];
                        Array.Copy(receBytes, j, b_name, 0, 18);
                        j += 18;
                        string name = Encoding.UTF8.GetString(b_name);
                        float value = _DeviceParaAnalysis.Fun_ByteToFloat(receBytes[j++], receBytes[j++],
                            receBytes[j++], receBytes[j++]);
                        int d_id = receBytes[j++] << 8 | receBytes[j++];
                        int g_id = receBytes[j++] << 8 | receBytes[j++];
                        DateTime time = DateTime.Now;
                        testpoint.changeValue(id, name, value, d_id, g_id, time, true);
                    }

                    Thread.Sleep(2000);
                }
            }
            catch (Exception)
            {
                // Any exception during the exchange or parsing stops polling and shows a parse
                // error.
                signstartReadTestPoint = false;
                MessageBox.Show(L.Data_parsing_error);
            }
        }


        /// <summary>
        /// 启动测试点数据
        /// </summary>
        private void tabItem6_Click(object sender, EventArgs e)
        {
            // This returns while a reader is running (the flag is set below, before the reader
            // starts), so only one polling thread is started from here.
            if (signstartReadTestPoint)
            {
                return;
            }
            if (!CheckLink())
                return;
            DisConnectStatue();

            // signseltabTest marks the test tab as open; tabItem5 clears it.
            signseltabTest = true;
            testpoint.init(10000);
            // timer1 is switched off while the test points are polled, and timer3 is switched on
            // below to refresh the grid.
            timer1.Enabled = false;

            // The grid starts with 500 rows; ReadTestPointValue redraws it when testpoint reports
            // more.
            Draw_testpoint(500);

            signstartReadTestPoint = true;
            // Polling runs on its own thread so the sleeps and blocking reads do not hold up the
            // form.
            Thread start = new Thread(new ThreadStart(() => ReadTestPoint()));
            start.Start();

            timer3.Enabled = true;
        }

        private void ReadTestPointValue()
        {
            // If testpoint holds more slots than the grid has rows, the grid is redrawn and this
            // tick fills nothing; the next tick fills the rows.
            if (testpoint.maxTestpoint > dataGridViewX10.RowCount)
            {
                Draw_testpoint(testpoint.maxTestpoint);
                return;
            }

            for (int i = 0; i < testpoint.maxTestpoint; i++)
            {
                // Only slots whose sign is set are written; the other rows keep whatever they
                // showed before.
                if (testpoint._message[i].sign)
                {
                    dataGridViewX10.Rows[i].Cells[0].Value = testpoint._message[i].nodeID;
                    dataGridViewX10.Rows[i].Cells[1].Value = testpoint._message[i].nodeName;
                    dataGridViewX10.Rows[i].Cells[2].Value = testpoint._message[i].nodeVal;
                    dataGridViewX10.Rows[i].Cells[3].Value = testpoint._message[i].nodeDevID;
                    dataGridViewX10.Rows[i].Cells[4].Value = testpoint._message[i].nodeGroupID;
                    dataGridViewX10.Rows[i].Cells[5].Value = testpoint._message[i].time;
                }
            }
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            // The counter is shown first, then the rows are refreshed from testpoint on every
            // tick.
            label9.Text = L.Device_Status_successfulrequests + freshmessagecount.ToString();
            ReadTestPointValue();
        }

        /// <summary>
        /// 切换面板停止读取测试点
        /// </summary>
        private void tabItem5_Click(object sender, EventArgs e)
        {
            if (signseltabTest)
            {
                signseltabTest = false;
            }

            // Clearing the flag ends the polling loop in ReadTestPoint; timer3 is left running.
            signstartReadTestPoint = false;
        }


        /// <summary>
        /// 新建工程
        /// </summary>
        private void tool_create_Click(object sender, EventArgs e)
        {
            this.CreateProject();
        }

        #endregion



        #region 网口信息

        /// <summary>
        /// modbus通讯设备
        /// </summary>
        /// <param name="protName1">串口名</param>
        /// <param name="bauRate1">波特率</param>
        /// <param name="Paritynum1">校验位</param>
        /// <param name="databit1">数据位</param>
        /// <param name="stopbit1">停止位</param>
        /// <returns></returns>
        private bool frm_LinkModbus(string protName1, int bauRate1, int Paritynum1, int databit1,int stopbit1)
        {
            try
            {
                // Setting signCommStyle sends the later exchanges through _modbus instead of
                // tcpData.
                sign.signCommStyle = true;
                // An open link is closed first, so the port can be opened again with the new
                // settings.
                if (Link.LinkStatue)
                {
                    frm_BreakLinkModbus();
                }

                toolStripStatusLabel6.Text = L.connect_style + ":485";
                toolStripStatusLabel8.Visible = true;
                // The link counts as down until the open result sets LinkStatue inside the lambda.
                Link.LinkStatue = false;

                //在另一个线程内进行远程连接的操作属于用return带回返回值，具体见ThreadWithReturn函数
                var opened = ThreadWithReturn(() =>
                {
                    //方式2:485连接
                    bool b_linkstatue2 = _modbus.Open(protName1, bauRate1, Paritynum1, databit1, stopbit1);
                    // The status label and Link.LinkStatue are both set from the result of
                    // _modbus.Open.
                    if (!b_linkstatue2)
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.connect_failed;
                        Link.LinkStatue = false;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.Connected;
                        Link.LinkStatue = true;
                    }

                    return b_linkstatue2;
                });
                // The serial settings are stored whether or not the open succeeds.
                protName = protName1;
                bauRate = bauRate1;
                Paritynum = Paritynum1;
                databit = databit1;
                stopbit = stopbit1;
                sign.signCommStyle = true;
                // Invoking opened returns the open result produced inside the lambda.
                return opened();
            }
            catch (Exception)
            {
                // Any exception while connecting reports the link as failed and returns false.
                Link.LinkStatue = false;
                toolStripStatusLabel1.Text = L.Connection_status + L.connect_failed;
                return false;
            }
        }


        #region modbus断开连接

        /// <summary>
        /// 断开Modbus连接
        /// </summary>
        /// <returns></returns>
        private bool frm_BreakLinkModbus()
        {
            // Only the port and status label change here; Link.LinkStatue is set by the caller,
            // and the method returns true without checking the close.
            _modbus.Close();
            toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
            return true;
        }

        #endregion

        #endregion


        #region 规则添加

        
        /// <summary>
        /// 规则编辑
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no gateway loaded there is nothing to edit.
            if (_Project_Gateway._dic_GatewayInfo.Count ==0)
            {
                return;
            }
            //1所有设备ID
            Dictionary<int,string> dev_id_list = new Dictionary<int, string>();
            // Builds a map from device id to device name across every port of the project; two
            // devices with the same id on different ports make Add throw.
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    string devname = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].devName;
                    int devid = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].devId);
                    dev_id_list.Add(devid,devname);
                }
            }

            // rule_dev_id is the grid row chosen by right-click in dataGridViewX3_CellMouseDown,
            // and it is used as the index into the rule lists.
            int index = rule_dev_id;
            List<string> rule = dic_Ruledata.dic_ruledata[Project_name].rule;
            if (rule.Count == 0)
            {
                MessageBox.Show(L.Please_add_new_parameters_first);
            }
            else
            {
                // rule, rule_para and rule_dev are parallel lists read at the same index; an index
                // past their end throws.
                rulepara rule_para_temp = dic_Ruledata.dic_ruledata[Project_name].rule_para[index];
                List<int> rule_dev_temp = dic_Ruledata.dic_ruledata[Project_name].rule_dev[index];
                List<string> rule_dev_temp_str = new List<string>();
                // rule_dev_new can be shorter than the other lists, and a missing entry is treated
                // as an empty list.
                if (index < dic_Ruledata.dic_ruledata[Project_name].rule_dev_new.Count)
                {
                    rule_dev_temp_str = dic_Ruledata.dic_ruledata[Project_name].rule_dev_new[index];
                }
                string rule_temp = dic_Ruledata.dic_ruledata[Project_name].rule[index];
                
                //3规则编辑
                if (rule_para_temp.type == "PID" )
                {
                    ruleEdit_PID newForm = new ruleEdit_PID(L.sign, index, dev_id_list, rule_para_temp, rule_temp);
                    // The modal dialog reports its result through _modfityrule_dev, which calls
                    // frm_modfityrule_Dev with the same index.
                    newForm._modfityrule_dev += frm_modfityrule_Dev;
                    newForm._para_NormalListAll += frm_para_NormalListAll;
                    newForm._dev_SameTemp += frm_dev_SameTemp_PID;
                    newForm.ShowDialog();
                }
                else if (rule_para_temp.type == "NORMAL")
                {
                    ruleEdit_Normal newForm = new ruleEdit_Normal(L.sign, index, rule_dev_temp, dev_id_list, rule_para_temp, rule_temp);
                    newForm._loopList += frm_loopList;
                    newForm._para_NormalList += frm_para_NormalList;
                    newForm._modfityrule_dev += frm_modfityrule_Dev;
                    newForm._dev_SameTemp += frm_dev_SameTemp;
                    newForm.ShowDialog();
                }
                else if (rule_para_temp.type == "BIT")
                {
                    ruleEdit_BIT newForm = new ruleEdit_BIT(L.sign, index, rule_dev_temp, dev_id_list, rule_para_temp, rule_temp);
                    newForm._loopList += frm_loopList;
                    newForm._para_NormalList += frm_para_NormalList;
                    newForm._modfityrule_dev += frm_modfityrule_Dev;
                    newForm._dev_SameTemp += frm_dev_SameTemp;
                    newForm.ShowDialog();
                }
                else if(rule_para_temp.type == "BIT_NORMAL")
                {
                    // BIT_NORMAL rules open the same BIT editor as BIT rules.
                    ruleEdit_BIT newForm = new ruleEdit_BIT(L.sign, index, rule_dev_temp, dev_id_list, rule_para_temp, rule_temp);
                    newForm._loopList += frm_loopList;
                    newForm._para_NormalList += frm_para_NormalList;
                    newForm._modfityrule_dev += frm_modfityrule_Dev;
                    newForm._dev_SameTemp += frm_dev_SameTemp;
                    newForm.ShowDialog();
                }
            }

        }
        private Dictionary<int, string> frm_dev_SameTemp_PID(int devID)
        {
            Dictionary<int, string> dev_id_list = new Dictionary<int, string>();
            //查找所有设备ID
            string sametemp = "";
            // Finds the template of devID; if the id appears on more than one port, the last match
            // wins.
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    if (devID.ToString() == k1)
                    {
                        sametemp = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].dev_template;
                    }
                }
            }
            // If the device is not found or has no template, the map stays empty.
            if (sametemp != "")
            {
                foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                {
                    //2遍历所有端口
                    if (k.Contains("rs485"))
                    {
                        foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                        {
                            if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[
                                    k1].dev_template != "")
                            {
                                dev_id_list.Add(Convert.ToUInt16(k1),
                                    _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device
                                        [k1].devName);
                            }
                        }
                    }
                }
            }
            return dev_id_list;
        }
        private Dictionary<int, string> frm_dev_SameTemp(int devID)
        {
            Dictionary<int, string> dev_id_list = new Dictionary<int, string>();
            //查找所有设备ID
            string sametemp = "";
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    if (devID.ToString() == k1)
                    {
                        sametemp = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].dev_template;
                    }
                }
            }
            if (sametemp != "")
            {
                foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                {
                    //2遍历所有端口
                    foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                    {
                        // Only devices whose template equals that of devID are added, on any port,
                        // and devID itself is included.
                        if (sametemp == _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]
                                ._Gateway_port_list_device[k1].dev_template)
                        {
                            // If two ports hold the same device key, Add throws.
                            dev_id_list.Add(Convert.ToUInt16(k1),
                                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device
                                    [k1].devName);
                        }
                    }
                }
            }

            return dev_id_list;
        }
        private List<int> frm_loopList(int devID)
        {
            List<int> loopList = new List<int>();
            //查找所有设备ID
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    if (devID.ToString() == k1)
                    {
                        //3遍历支路索引
                        for (int i = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].loops) + 1, j = 1; j < i; j++)
                        {
                            loopList.Add(j);
                        }

                        return loopList;
                    }
                }
            }

            return loopList;
        }
        private List<string> frm_para_NormalListAll(int devID)
        {
            List<string> para_NormalList = new List<string>();
            //查找所有设备ID
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    if (devID.ToString() == k1)
                    {
                        //2遍历数据
                        string dev_temp = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]
                            ._Gateway_port_list_device[k1].dev_template;
                        string proto = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k].proto;
                        List<string> dataListId = _Project_Gateway._dic_GatewayInfo[Project_name]
                            ._Gateway_port_list[k]._Gateway_port_list_device[k1].dataListId;

                        
                        // && binds before ||, so template data is used when the device's only data
                        // id is "ParaAll" or when the port protocol contains "_AUTO"; otherwise
                        // the device's own data ids are used.
                        if (dataListId.Count == 1 && dataListId[0] == "ParaAll" || proto.Contains("_AUTO"))
                        {
                            // This if guards only the foreach; if the template is missing, the
                            // empty list is returned.
                            if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(dev_temp))
                            foreach (string k3 in _Project_Gateway._dictionary_Device[Project_name][dev_temp]._message
                                .Keys)
                            {
                                // The last underscore segment, the loop index, is dropped, e.g.
                                // "Voltage_A_2" becomes "Voltage_A"; a name with no underscore
                                // becomes an empty string, and each name is added once.
                                string[] temp = _Project_Gateway._dictionary_Device[Project_name][dev_temp]._message[k3].data_name.Split('_');
                                string temp1 = string.Join("_", temp.Take(temp.Length - 1));
                                if (!para_NormalList.Contains(temp1))
                                    para_NormalList.Add(temp1);
                            }

                            return para_NormalList;
                        }
                        else
                        {
                            //2遍历数据列表
                            for (int j = 0; j < dataListId.Count; j++)
                            {
                                string[] temp = dataListId[j].Split('_');
                                string temp1 = string.Join("_", temp.Take(temp.Length - 1));
                                if (!para_NormalList.Contains(temp1))
                                    para_NormalList.Add(temp1);
                            }

                            return para_NormalList;
                        }

                    }
                }
            }

            return para_NormalList;
        }
        private List<string> frm_para_NormalList(int devID, int loopIndex)
        {
            List<string> para_NormalList = new List<string>();
            //查找所有设备ID
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    if (devID.ToString() == k1)
                    {
                        para_NormalList = new List<string>();
                        
                        //2遍历数据
                        string dev_temp = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].dev_template;
                        string proto = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k].proto;
                        List<string> dataListId = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].dataListId;
                        
                        if (dataListId.Count == 1 && dataListId[0] == "ParaAll" || proto.Contains("_AUTO"))
                        {
                            if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(dev_temp))
                            {
                                foreach (string k3 in _Project_Gateway._dictionary_Device[Project_name][dev_temp]._message.Keys)
                                {
                                    string[] temp = _Project_Gateway._dictionary_Device[Project_name][dev_temp]
                                        ._message[k3].data_name.Split('_');
                                    // Names with no underscore are skipped, and only names whose
                                    // last segment equals loopIndex are kept, e.g. for loop 2,
                                    // "Voltage_A_2" gives "Voltage_A" and "Voltage_A_1" is
                                    // dropped; duplicates are not removed here.
                                    if (temp.Length<2)continue;
                                    string temp1 = string.Join("_", temp.Take(temp.Length - 1));
                                    string temp2 = temp.Last();
                                    if (temp2 == loopIndex.ToString())
                                        para_NormalList.Add(temp1);
                                }
                            }
                        }
                        else
                        {
                            //2遍历数据列表
                            for (int j = 0; j < dataListId.Count; j++)
                            {
                                string[] temp = dataListId[j].Split('_');
                                if (temp.Length < 2) continue;
                                string temp1 = string.Join("_", temp.Take(temp.Length - 1));
                                string temp2 = temp.Last();
                                if (temp2 == loopIndex.ToString())
                                    para_NormalList.Add(temp1);
                            }
                        }

                        return para_NormalList;
                    }
                }
            }

            return para_NormalList;
        }


        private void frm_modfityrule_Dev(int index, string rule, rulepara rule_para, List<int> rule_dev)
        {
            //查找devid号条索引
            List<string> rule_dev_temp_str = new List<string>();
            //查找所有设备ID
            foreach (string k in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (string k1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device.Keys)
                {
                    // Each project device whose id is in rule_dev is turned into a key, listed in
                    // dictionary enumeration order rather than in rule_dev order.
                    int k2 = (Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].devId));
                    if (rule_dev.Contains(k2))
                    {
                        //参数读取地址
                        int port = AnalysisPortName(k);
                        int readaddr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].addr);
                        string devIndex;
                        // Devices on "_AUTO" ports use their serial as the key; others use port
                        // number and address, e.g. port 2 and address 5 give "2_5".
                        if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k].proto.Contains("_AUTO"))
                        {
                            devIndex = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[k]._Gateway_port_list_device[k1].serial;
                        }
                        else
                        {
                            devIndex = port.ToString() + "_" + readaddr.ToString();
                        }


                        rule_dev_temp_str.Add(devIndex);
                    }
                }
            }

            // An index of -1 appends a new rule to all four lists; any other index overwrites that
            // slot, so the lists keep the same length.
            if (index == -1)
            {
                dic_Ruledata.dic_ruledata[Project_name].rule.Add(rule);
                dic_Ruledata.dic_ruledata[Project_name].rule_para.Add(rule_para);
                dic_Ruledata.dic_ruledata[Project_name].rule_dev.Add(rule_dev);
                dic_Ruledata.dic_ruledata[Project_name].rule_dev_new.Add(rule_dev_temp_str);
                ShowRuleDev();
            }
            else
            {
                dic_Ruledata.dic_ruledata[Project_name].rule[index] = rule;
                dic_Ruledata.dic_ruledata[Project_name].rule_para[index] = rule_para;
                dic_Ruledata.dic_ruledata[Project_name].rule_dev[index] = rule_dev;
                // Entries a shorter rule_dev_new lacks are read by the editor as empty lists, and
                // are added as such so the edited rule keeps its index.
                while (dic_Ruledata.dic_ruledata[Project_name].rule_dev_new.Count <= index)
                    dic_Ruledata.dic_ruledata[Project_name].rule_dev_new.Add(new List<string>());
                dic_Ruledata.dic_ruledata[Project_name].rule_dev_new[index] = rule_dev_temp_str;
                ShowRuleDev();
            }
        }

        #endregion

        #region 规则编写
        /// <summary>
        /// 规则编写
        /// </summary>
        private void ShowRuleDev()
        {
            // The grid is rebuilt on each call, with at least 40 rows, or one row per rule when
            // there are more.
            dataGridViewX3.Rows.Clear();
            dataGridViewX3.EditMode = DataGridViewEditMode.EditOnEnter;
            if (!(dic_Ruledata.dic_ruledata.Count != 0 && dic_Ruledata.dic_ruledata.ContainsKey(Project_name)) || dic_Ruledata.dic_ruledata[Project_name].rule.Count < 40)
                dataGridViewX3.Rows.Add(40);
            else
                dataGridViewX3.Rows.Add(dic_Ruledata.dic_ruledata[Project_name].rule.Count);
            //控件不被排序
            for (int i = 0; i < dataGridViewX3.Columns.Count; i++)
            {
                dataGridViewX3.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //更改数据网格中行的前景色和背景色
            for (int i = 0; i < dataGridViewX3.RowCount; i++)
            {
                for (int j = 0; j < dataGridViewX3.ColumnCount; j++)
                {
                    // Even-numbered rows are shaded to tell rows apart.
                    if (i % 2 == 0)
                        dataGridViewX3.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;
                }
            }

            // With no rules for the project, only the empty grid is shown.
            if ((dic_Ruledata.dic_ruledata.Count == 0) || (!dic_Ruledata.dic_ruledata.ContainsKey(Project_name))) return;
            if (dic_Ruledata.dic_ruledata[Project_name].rule.Count == 0) return;
            if (dataGridViewX3.Rows.Count < dic_Ruledata.dic_ruledata[Project_name].rule.Count)
                dataGridViewX3.Rows.Add(1);
            for (int i = 0; i < dic_Ruledata.dic_ruledata[Project_name].rule.Count; i++)
            {
                // Row i shows rule i, so a grid row index is also the index into the rule lists.
                dataGridViewX3.Rows[i].HeaderCell.Value = (i + 1).ToString();
                dataGridViewX3.Rows[i].Cells[0].Value = dic_Ruledata.dic_ruledata[Project_name].rule[i];
                dataGridViewX3.Rows[i].Cells[1].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].en;
                dataGridViewX3.Rows[i].Cells[2].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].type;
                dataGridViewX3.Rows[i].Cells[3].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].tid;
                dataGridViewX3.Rows[i].Cells[4].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].ch;
                // The stored period is shown multiplied by 10, e.g. a stored 5 shows as 50.
                dataGridViewX3.Rows[i].Cells[5].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].period*10;
                dataGridViewX3.Rows[i].Cells[6].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].mth;
                dataGridViewX3.Rows[i].Cells[7].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].para;
                dataGridViewX3.Rows[i].Cells[8].Value = dic_Ruledata.dic_ruledata[Project_name].rule_para[i].codepro;
                string valu = "";
                for (int j = 0; j < dic_Ruledata.dic_ruledata[Project_name].rule_dev[i].Count; j++)
                {
                    // Device ids are joined with a trailing semicolon, e.g. [3, 7] shows as
                    // "3;7;".
                    valu = valu + dic_Ruledata.dic_ruledata[Project_name].rule_dev[i][j] + ';';
                }

                dataGridViewX3.Rows[i].Cells[9].Value = valu;
            }
        }

        /// <summary>
        /// 右键确定选中的行
        /// </summary>
        private void dataGridViewX3_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on header cells, whose index is -1, change nothing.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Any cell click enables all five menu items; a right-click on an empty row then
                // disables the first two again.
                contextMenuStrip3.Items[0].Enabled = true;
                contextMenuStrip3.Items[1].Enabled = true;
                contextMenuStrip3.Items[2].Enabled = true;
                contextMenuStrip3.Items[3].Enabled = true;
                contextMenuStrip3.Items[4].Enabled = true;
                if (e.Button == MouseButtons.Right)
                {
                    dataGridViewX3.ClearSelection();
                    dataGridViewX3.Rows[e.RowIndex].Selected = true;
                    dataGridViewX3.CurrentCell = dataGridViewX3.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    // Column 1 holds rule_para.en, which is filled only on rows that show a rule,
                    // so an empty cell marks a row without a rule.
                    if (dataGridViewX3.Rows[e.RowIndex].Cells[1].Value == null)
                    {
                        //菜单栏上全部取消掉
                        rule_dev_id = 0;
                        contextMenuStrip3.Items[0].Enabled = false;
                        contextMenuStrip3.Items[1].Enabled = false;
                    }
                    else
                    {
                        // The row index is used directly as the rule index by the edit and delete
                        // handlers.
                        rule_dev_id = e.RowIndex;
                    }

                }
            }
        }

        /// <summary>
        /// 删除规则参数
        /// </summary>
        private void 删除参数ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Deletes the rule at the right-clicked index, then redraws the grid so later rules
            // move up.
            dic_Ruledata.DeleteParaRule(Project_name, rule_dev_id);
            ShowRuleDev();
        }
        #endregion
    }
}
