/*
 * Builds forwarding-scheme entries from the gateway device list, links to a terminal over TCP, and
 * reads named files from it through a framed request and an acknowledged packet exchange. Scheme
 * entries live in _DicTransTotal under a project or gateway key and a scheme name. treeView2,
 * dataGridViewX8 and dataGridViewX6 mirror them, using cell and node text of the form
 * devName_portId_devId. A file read sends a frame made by BuildMessage; AnalysisData or
 * AnalysisData_fixed then acknowledges each reply packet and appends its decoded text to
 * dic_GetFileMessage._dicFileInfo until the packet number reaches the total. In the file reads,
 * sign.signCommStyle picks tcpData when false and _modbus when true, and GetFileMessage reads
 * entries 0 to 3 through GetFile_SYS_CLT before the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;
using WindowsFormsApp2.Retransmission;
using WindowsFormsApp2.Tcp;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 存在一个转发方案
        /// </summary>
        /// <param name="dic"></param>
        private void Tran_Forwarding_scheme_Dev_All(Dictionary<string, List<List<string>>> dic)
        {
            //转发方案选中的设备
            foreach (var strdriName in dic.Keys)
            {
                // The outer key is a port name; it is turned into the numeric portId that each
                // stored entry and tree node carries.
                string port = strdriName;

                // dic[port][0] holds device names and dic[port][1] the device ids at the same
                // positions, so the id list must be at least as long as the name list.
                for (int i = 0; i < dic[strdriName][0].Count; i++)
                {
                    string devName = dic[strdriName][0][i];
                    string devId = dic[strdriName][1][i];

                    VarListItem varListItem = new VarListItem();

                    varListItem.portId = _DeviceParaAnalysis.Port_StringToNum(port);
                    // Convert.ToUInt16 throws on text that is not a number in 0..65535, which ends
                    // the whole method and leaves later devices unprocessed.
                    varListItem.devId = Convert.ToUInt16(devId);

                    //判读转发选中的参数是不是以前存在的  如果存在，不更新变量，如果不存在，更新变量
                    bool exists = false;
                    // A device already in the scheme, with the same portId and devId, is left as
                    // it is. It keeps its chosen parameters and custom text and gets no second
                    // tree node.
                    foreach (VarListItem varListItem1 in _DicTransTotal._DicTransTotal[Project_name][transname].varList)
                    {
                        if ((varListItem1.portId == _DeviceParaAnalysis.Port_StringToNum(port)) && (varListItem1.devId == Convert.ToUInt16(devId)))
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (exists) continue;

                    bool added = false;
                    // The gateway device is found by devName alone. The first device with that
                    // name, on any port, supplies the parameter ids, and both loops stop once it
                    // is added.
                    foreach (var port_ in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                    {
                        foreach (var devID in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                            ._Gateway_port_list_device.Keys)
                        {
                            // loops is read for every device visited, before the name test, and
                            // bounds which numbered parameters are taken.
                            int loop = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]
                                ._Gateway_port_list[port_]._Gateway_port_list_device[devID].loops);
                            if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                                ._Gateway_port_list_device[devID].devName == devName)
                            {
                                List<string> m = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                                    ._Gateway_port_list_device[devID].dataListId;

                                // A matching device with an empty parameter list is passed over.
                                // Unless a later device has the same name, nothing is added for
                                // this selection.
                                if (m.Count == 0 || m == null) continue;
                                List<string> _devparalist = new List<string>();
                                _devparalist.Clear();
                                m.ForEach(para =>
                                {
                                    // Only the number after the last '_' counts. With loops 4,
                                    // "Ua_3" is kept while "Ua_5" and "Ua_0" are dropped; "Ua" and
                                    // "Ua_" have no digits after a '_' and are skipped.
                                    int lastIndex = para.LastIndexOf('_');
                                    if (lastIndex != -1 && lastIndex + 1 < para.Length)
                                    {
                                        // 提取最后一个 '_' 后面的部分
                                        string str = para.Substring(lastIndex + 1);
                                        if (int.TryParse(str, out int index))
                                        {
                                            // The loop over a is a range test: the parameter is
                                            // kept when 1 <= index <= loop.
                                            for (int a = 0; a < loop; a++)
                                            {
                                                if (index == a + 1)
                                                {
                                                    // Contains keeps the list free of duplicates while
                                                    // preserving the order of dataListId.
                                                    if (!_devparalist.Contains(para)) _devparalist.Add(para);
                                                }
                                            }
                                        }
                                    }
                                });
                                varListItem.dataId = _devparalist;
                                // The new entry joins the scheme only here, so a selection with no
                                // matching gateway device leaves the scheme untouched.
                                _DicTransTotal._DicTransTotal[Project_name][transname].varList.Add(varListItem);
                                added = true;
                                break;
                            }
                        }

                        if (added) break;
                    }

                    // Without an added entry no tree node is made either, which keeps treeView2
                    // and varList in step.
                    if (!added) continue;

                    // Only this object's portId and devId are used, to build the node text below.
                    VarListItemrule varListItemrule = new VarListItemrule();
                    varListItemrule.portId = varListItem.portId;
                    varListItemrule.devId = varListItem.devId;
                    Dictionary<string, int> dic_ = new Dictionary<string, int>();
                    varListItemrule.dataId = dic_;

                    TreeNode devname = new TreeNode();
                    // For device "meter" on port 2 with id 5 the text is "meter_2_5". The delete
                    // and edit handlers split this text on '_' and read the last two fields, so
                    // the format must stay.
                    devname.Text = devName + "_" + varListItemrule.portId + "_" + varListItemrule.devId;
                    devname.ImageIndex = 1;
                    devname.SelectedImageIndex = 3;

                    // If gatewayname or transname has no matching node, the index stays 0 and the
                    // node is added under the first node at that level. An empty treeView2 makes
                    // the index access throw.
                    int gateway_index = 0, Project_index = 0;
                    foreach (TreeNode tn in treeView2.Nodes)
                    {
                        if (tn.Text == gatewayname)
                        {
                            gateway_index = tn.Index;

                            foreach (TreeNode tn_ in treeView2.Nodes[gateway_index].Nodes)
                            {
                                if (tn_.Text == transname) Project_index = tn_.Index;
                            }
                        }
                    }

                    treeView2.Nodes[gateway_index].Nodes[Project_index].Nodes.Add(devname);
                }
            }

            // Expanded once, after all devices are handled, so every new node is visible.
            treeView2.ExpandAll();
        }

        /// <summary>
        /// Fills dataGridViewX8 with one row per scheme entry whose port and device still exist in
        /// the gateway, in varList order. j counts filled rows, so entries with no such device
        /// leave blank rows at the end.
        /// </summary>
        private void show_Forwarding_scheme_device()
        {
            treeView2.ExpandAll();
            int j = 0;
            // Rows are sized to the full entry count before filling, which is why unmatched
            // entries leave spare rows rather than gaps.
            Draw_Forwarding_scheme_device(_DicTransTotal._DicTransTotal[Project_name][transname].varList.Count);
            for (int i = 0; i < _DicTransTotal._DicTransTotal[Project_name][transname].varList.Count; i++)
            {
                foreach (var port_ in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                {
                    // The gateway's port keys are strings, so the entry's numeric portId is turned
                    // back into port text with Write_port before comparing.
                    if (port_ ==
                        _DeviceParaAnalysis.Write_port(_DicTransTotal._DicTransTotal[Project_name][transname]
                            .varList[i].portId))
                    {
                        foreach (var devID in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                            ._Gateway_port_list_device.Keys)
                        {
                            // devId is held as text in the gateway and as a number in the entry,
                            // so the number is compared through ToString.
                            if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                                ._Gateway_port_list_device[devID].devId ==
                                _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].devId.ToString())
                            {

                                // add
                                dataGridViewX8.Rows[j].Cells[2].ReadOnly = false;

                                // Column 0 gets the port text and column 1 the
                                // devName_portId_devId text that the delete and edit handlers
                                // parse. Only filled rows get an editable custom column, which
                                // dataGridViewX8_CellEndEdit writes back.
                                dataGridViewX8.Rows[j].Cells[0].Value =
                                    _DeviceParaAnalysis.Write_port(
                                        _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].portId);
                                dataGridViewX8.Rows[j].Cells[1].Value = _Project_Gateway
                                        ._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                                        ._Gateway_port_list_device[devID].devName + "_" +
                                    _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].portId.ToString() +
                                    "_" +
                                    _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].devId.ToString();
                                // j++ moves to the next row only after a row has been filled.
                                dataGridViewX8.Rows[j++].Cells[2].Value =
                                    _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].custom;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the basic settings of the scheme named by this.modifytrans in a modal dialog, then
        /// redraws and clears transname.
        /// </summary>
        private void 修改转发方案基础参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Trans _Trans;
            try
            {
                // A scheme name or project key missing from the dictionary throws here, and the
                // user gets L.check_protocol_template instead of the dialog.
                _Trans = _DicTransTotal._DicTransTotal[Project_name][this.modifytrans];
            }
            catch (Exception)
            {
                MessageBox.Show(L.check_protocol_template);
                return;
            }

            Forwarding_scheme_Basic forwarding_Scheme_Basic = new Forwarding_scheme_Basic(_Trans, L.sign, DeviceStyle);
            forwarding_Scheme_Basic.StartPosition = FormStartPosition.CenterParent;
            // The dialog hands its edited Trans to frm_ModifyTrans, which stores it under the old
            // name modifytrans.
            forwarding_Scheme_Basic._ModifyTrans += frm_ModifyTrans;
            forwarding_Scheme_Basic.ShowDialog();
            // Runs after the dialog closes, whether or not it changed anything. transname is then
            // empty, so handlers that read it need a scheme selected again.
            DrawShowTranNow_part();
            transname = "";
        }

        private void frm_ModifyTrans(Trans _Trans)
        {
            _DicTransTotal.ModifyTrans(Project_name, this.modifytrans, _Trans);
        }

        private void 新增参数ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // 1_smartmeter110
            string[] arr = this.devicename.Split('_');
            // devicename is the devName_portId_devId text of a tree node. For "meter_2_5", arr[0]
            // gives "meter"; for "meter_a_2_5" (four fields), the "_2_5" ending is cut, giving
            // "meter_a".
            string devname = arr[0];
            if (arr.Length > 3) devname = devicename.Replace("_" + arr[arr.Length - 2] + "_" + arr[arr.Length - 1], "");

            // The last two fields are the device id and the port, 5 and 2 in the example. If
            // either fails to parse, the handler throws.
            int devId = Convert.ToUInt16(arr[arr.Length - 1]);
            int port = Convert.ToUInt16(arr[arr.Length - 2]);
            List<string> _devparalist = new List<string>();

            bool found = false;
            // As in Tran_Forwarding_scheme_Dev_All, the first gateway device with this name on any
            // port supplies the candidate parameters.
            foreach (var port_ in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                foreach (var devID in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                    ._Gateway_port_list_device.Keys)
                {
                    int loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]
                        ._Gateway_port_list[port_]._Gateway_port_list_device[devID].loops);
                    if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_]
                        ._Gateway_port_list_device[devID].devName == devname)
                    {
                        List<string> _paralist = _Project_Gateway._dic_GatewayInfo[Project_name]
                            ._Gateway_port_list[port_]._Gateway_port_list_device[devID].dataListId;
                        _devparalist.Clear();
                        // Here the filter needs the second '_' field to equal a loop number. With
                        // loops 3, "Ua_2" is kept and "Ua_4" is not; "A_B_2" is not kept because
                        // its second field is "B".
                        _paralist.ForEach(para =>
                        {
                            for (int i = 0; i < loops; i++)
                            {
                                if (para.IndexOf("_" + (i + 1).ToString()) > -1)
                                {
                                    if (para.Split('_')[1] == (i + 1).ToString())
                                        if (!_devparalist.Contains(para)) _devparalist.Add(para);
                                }
                            }
                        });
                        found = true;
                        break;
                    }
                }

                if (found) break;
            }

            // The current selection is the dataId list of the matching entry, the last one if
            // several match, or an empty list when the device is not in the scheme.
            List<string> _devparalist_is = new List<string>();
            for (int i = 0; i < _DicTransTotal._DicTransTotal[Project_name][transname].varList.Count; i++)
            {
                if ((_DicTransTotal._DicTransTotal[Project_name][transname].varList[i].portId == port) &&
                    (_DicTransTotal._DicTransTotal[Project_name][transname].varList[i].devId == devId))
                {
                    _devparalist_is = _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].dataId;
                }
            }

            // The dialog gets the candidates, the current selection, port and devId, and passes
            // port and devId back with the chosen list.
            Forwarding_scheme_ParaSel forwarding_Scheme_ParaSel = new Forwarding_scheme_ParaSel(_devparalist,
                _devparalist_is, true, port, devId, L.sign);
            forwarding_Scheme_ParaSel.StartPosition = FormStartPosition.CenterParent;
            // TransfEvent calls Tran_Forwarding_scheme_Para, which stores the choice and redraws
            // the parameter grid.
            forwarding_Scheme_ParaSel.TransfEvent += Tran_Forwarding_scheme_Para;
            forwarding_Scheme_ParaSel.ShowDialog();
        }

        /// <summary>
        /// Stores the chosen list in the entry found by port and devID under Project_name. It then
        /// redraws dataGridViewX6 from the entry found under gatewayname and devicename.
        /// </summary>
        private void Tran_Forwarding_scheme_Para(int port, int devID, List<string> _list)
        {
            for (int i = 0; i < _DicTransTotal._DicTransTotal[Project_name][transname].varList.Count; i++)
            {
                if ((_DicTransTotal._DicTransTotal[Project_name][transname].varList[i].portId == port) &&
                    (_DicTransTotal._DicTransTotal[Project_name][transname].varList[i].devId == devID))
                {
                    // The entry now refers to the list object passed in, so later changes to that
                    // list show in the entry.
                    _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].dataId = _list;
                    // The grid is resized to the new count here; its rows are filled only by the
                    // loop below.
                    Draw_Forwarding_scheme_para(_list.Count);
                }
            }


            // The redraw looks the scheme up under gatewayname, not Project_name, and finds it
            // only when that key exists and holds transname.
            foreach (var str in _DicTransTotal._DicTransTotal[gatewayname].Keys)
            {
                if (this.transname == str)
                {
                    for (int i = 0; i < _DicTransTotal._DicTransTotal[gatewayname][str].varList.Count; i++)
                    {
                        // The port and device id are the last two '_' fields of devicename, as the
                        // name part may contain '_'; both must match the entry.
                        string[] arr = this.devicename.Split('_');
                        int devid = Convert.ToUInt16(arr[arr.Length - 1]);
                        if (devid == _DicTransTotal._DicTransTotal[gatewayname][str].varList[i].devId
                            && Convert.ToUInt16(arr[arr.Length - 2]) == _DicTransTotal._DicTransTotal[gatewayname][str].varList[i].portId)
                        {
                            // return leaves the whole method, so a matched entry without a list
                            // ends the redraw.
                            if (_DicTransTotal._DicTransTotal[gatewayname][str].varList[i].dataId == null) return;
                            Draw_Forwarding_scheme_para(_DicTransTotal._DicTransTotal[gatewayname][str]
                                .varList[i].dataId.Count);
                            for (int j = 0;
                                j < _DicTransTotal._DicTransTotal[gatewayname][str].varList[i].dataId.Count;
                                j++)
                            {
                                // Row headers count from 1.
                                dataGridViewX6.Rows[j].HeaderCell.Value = (j + 1).ToString();
                                string para =
                                    _DicTransTotal._DicTransTotal[gatewayname][str].varList[i].dataId[j];
                                dataGridViewX6.Rows[j].Cells[0].Value = para;
                                // The second column is opened for editing on every listed
                                // parameter.
                                dataGridViewX6.Rows[j].Cells[1].ReadOnly = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 在STA线程中执行委托，返回等待其结果的委托
        /// </summary>
        /// <param name="func"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public Func<T> ThreadWithReturn<T>(Func<T> func)
        {
            // The worker writes t and the returned delegate reads it. Join in that delegate makes
            // the caller wait for the write, so every call of the delegate returns the same t.
            T t = default(T);
            Thread thread = new Thread(() => { t = func(); });
            // The apartment state must be set before Start. The thread starts at once, so func
            // runs while the caller carries on until it calls the returned delegate.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            return () =>
            {
                thread.Join();
                return t;
            };
        }

        /// <summary>
        /// 连接/断开 IP连接
        /// </summary>
        private bool frm_LinkIP(string ip, int port)
        {
            try
            {
                // signCommStyle false selects tcpData for the file reads in this form.
                sign.signCommStyle = false;
                // An open link is closed first, which also sets the status label to disconnected.
                if (Link.LinkStatue)
                {
                    frm_BreakLinkIP();
                }

                toolStripStatusLabel6.Text = L.connect_style + ":TCP";
                toolStripStatusLabel8.Visible = false;


                string[] ip16split = new string[4];
                // ip must be four dot-separated numbers 0..255. Fewer fields throw an index error,
                // and non-numeric or larger values throw in Convert.ToByte; both are caught below
                // as connect_failed.
                ip16split = ip.Split('.');
                byte[] ip16bytes = new byte[4];
                for (var i = 0; i < 4; i++)
                {
                    ip16bytes[i] = Convert.ToByte(ip16split[i]);
                }

                IPAddress iPAddress = new IPAddress(ip16bytes);
                Link.LinkStatue = false;

                // tcpData.Link runs on the STA thread started by ThreadWithReturn, and its result
                // sets the status label and Link.LinkStatue.
                var f = ThreadWithReturn(() =>
                {
                    bool result = tcpData.Link(iPAddress, port, 1);
                    if (!result)
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                        Link.LinkStatue = false;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.Connected;
                        Link.LinkStatue = true;
                    }

                    return result;
                });

                // The address and port are recorded before the outcome is known, so they hold the
                // last attempt even when it fails.
                Link.IpAddress = ip;
                Link.PortNum = port;


                // f() blocks until the link attempt ends. On failure the link is torn down, the
                // user is told, and false is returned.
                if (!f())
                {
                    DisConnectStatue();
                    Thread.Sleep(100);
                    Link.LinkStatue = false;
                    toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                    frm_BreakLinkIP();
                    MessageBox.Show(L.Connection_status + L.Disconnected);
                    return false;
                }
            }
            catch (Exception)
            {
                // Reached for parse errors and other exceptions raised on this thread; the label
                // then shows connect_failed rather than Disconnected.
                Link.LinkStatue = false;
                toolStripStatusLabel1.Text = L.Connection_status + L.connect_failed;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 连接/断开 IP连接  -Debug
        /// </summary>
        private bool frm_LinkIP2(string ip, int port)
        {
            // Parses ip the same way as frm_LinkIP, but touches no status label or Link field and
            // catches nothing, so a malformed address throws to the caller.
            string[] ip16split = new string[4];
            ip16split = ip.Split('.');
            byte[] ip16bytes = new byte[4];
            for (var i = 0; i < 4; i++)
            {
                ip16bytes[i] = Convert.ToByte(ip16split[i]);
            }

            IPAddress iPAddress = new IPAddress(ip16bytes);
            bool f = tcpData.LinkDebug(iPAddress, port, 1);
            return f;
        }

        /// <summary>
        /// 关闭IP连接
        /// </summary>
        private bool frm_BreakLinkIP()
        {
            // Closes the TCP link and reports disconnected whatever the link state was; it always
            // returns true.
            tcpData.TcpClose();
            toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
            return true;
        }

        /// <summary>
        /// 连接终端获取文件信息
        /// </summary>
        private void GetFileMessage()
        {
            // Entries 0 to 3 are read by GetFile_SYS_CLT, and this loop covers index 4 onward.
            // With four or fewer entries it does nothing more.
            int i = 4;


            GetFile_SYS_CLT();
            while (i < dic_GetFileMessage._dicFileInfo.Count)
            {
                try
                {
                    // A 500 ms pause comes before each request.
                    Thread.Sleep(500);
                    dic_GetFileMessage._dicFileInfo[i].getsuccess = false;
                    dic_GetFileMessage._dicFileInfo[i].geterror = false;
                    //根据ICD文件里面写的内容过滤
                    Regex reg = new Regex("\\([^()]*\\)");
                    // Removes each bracketed part that has no nested brackets, so "log(abc).txt"
                    // becomes "log.txt".
                    string str = reg.Replace(dic_GetFileMessage._dicFileInfo[i].name, "");
                    // The length field counts UTF-8 bytes, so a name with non-ASCII characters
                    // still gets a length that matches the bytes sent.
                    byte[] fileNameChar = Encoding.UTF8.GetBytes(str); //获取该文件名称
                    int strLength = fileNameChar.Length;

                    // Request payload: byte 0 is zero, bytes 1-2 are the name length high byte
                    // first, then the name. A 5-byte name gives 00 00 05 followed by the name, 8
                    // bytes in all.
                    byte[] message = new byte[strLength + 3];

                    message[0] = 0;
                    message[1] = (byte)(strLength >> 8);
                    message[2] = (byte)(strLength);

                    for (int a = 0; a < strLength; a++)
                        message[a + 3] = fileNameChar[a];

                    // Command 80 with frame count and flag 0. The payload length passed includes
                    // the three leading bytes.
                    byte[] senddata = BuildMessage(0, 0, 80, strLength + 3, message);
                    byte[] data = new byte[0];

                    if (!sign.signCommStyle)
                    {
                        data = tcpData.SendReceive(senddata, 80);
                    }
                    else
                    {
                        _modbus.Read(senddata, 200, ref data);
                    }

                    // AnalysisData keeps reading and acknowledging packets until the last one,
                    // appending text to entry i.
                    AnalysisData(i, data);
                }
                catch (Exception e)
                {
                    // A failed entry is flagged and the loop goes on with the next one.
                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                }

                i++;
            }

            // The finish flag is set once every entry from index 4 has been tried, whether or not
            // some failed.
            Tcp.TemplateGetForm.sign_getfile_finish = true;
        }

        /// <summary>
        /// 用于接收固定文件
        /// </summary>
        private void GetFile_SYS_CLT()
        {
            // Reads the first four entries. Unlike GetFileMessage, it sends the name one byte per
            // character.
            int i = 0;
            // Each file has its own try, so a failed file is flagged and the rest are still asked for.
            for (; i < 4; i++)
            {
                try
                {
                    dic_GetFileMessage._dicFileInfo[i].getsuccess = false;
                    dic_GetFileMessage._dicFileInfo[i].geterror = false;

                    Thread.Sleep(500);
                    //根据ICD文件里面写的内容过滤
                    Regex reg = new Regex("\\([^()]*\\)");
                    string str = reg.Replace(dic_GetFileMessage._dicFileInfo[i].name, "");
                    // strLength counts characters rather than UTF-8 bytes, and the same count goes
                    // into the length field.
                    int strLength = str.Length;

                    byte[] message = new byte[strLength + 3];
                    char[] s = str.ToCharArray();

                    message[0] = 0;
                    message[1] = (byte)(s.Length >> 8);
                    message[2] = (byte)(s.Length);

                    // (byte)s[a] keeps only the low 8 bits of each character.
                    for (int a = 0; a < s.Length; a++)
                        message[a + 3] = (byte)s[a];

                    byte[] senddata = BuildMessage(0, 0, 80, strLength + 3, message);
                    byte[] data = new byte[0];

                    if (!sign.signCommStyle)
                    {
                        data = tcpData.SendReceive(senddata, 80);
                    }
                    else
                    {
                        _modbus.Read(senddata, 200, ref data);
                    }

                    // The bracket-stripped name is passed on, not the raw entry name.
                    AnalysisData_fixed(i, str, data);
                    // A further 500 ms pause follows each file.
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                }
            }
        }

        /// <summary>
        /// 重新获取设备信息
        /// </summary>
        /// <param name="num"></param>
        /// <param name="filename"></param>
        private void GetMessageAgain(int num, string filename)
        {
            //根据ICD文件里面写的内容过滤
            dic_GetFileMessage._dicFileInfo[num].bag = 0x00;
            // message is emptied because AnalysisData_fixed appends to it. geterror is reset here,
            // but getsuccess is left as it was.
            dic_GetFileMessage._dicFileInfo[num].message = "";
            dic_GetFileMessage._dicFileInfo[num].geterror = false;

            // Same bracket stripping and request layout as GetFileMessage, with the name sent as
            // UTF-8 bytes.
            Regex reg = new Regex("\\([^()]*\\)");
            string str = reg.Replace(filename, "");

            byte[] fileNameChar = Encoding.UTF8.GetBytes(str); //获取该文件名称
            int strLength = fileNameChar.Length;

            byte[] message = new byte[fileNameChar.Length + 3];

            message[0] = 0;
            message[1] = (byte)(fileNameChar.Length >> 8);
            message[2] = (byte)(fileNameChar.Length);

            for (int a = 0; a < fileNameChar.Length; a++)
                message[a + 3] = fileNameChar[a];

            byte[] senddata = BuildMessage(0, 0, 80, strLength + 3, message);
            byte[] data2 = new byte[0];

            if (!sign.signCommStyle)
            {
                data2 = tcpData.SendReceive(senddata, 80);
            }
            else
            {
                // On the Modbus path the request waits an extra 100 ms.
                Thread.Sleep(100);
                _modbus.Read(senddata, 200, ref data2);
            }

            // There is no try here, so a send or parse exception goes to the caller and the finish
            // flag below is not set.
            AnalysisData_fixed(num, str, data2);

            Tcp.TemplateGetForm.sign_getfile_finish = true;
        }

        /// <summary>
        /// 解析数据--接收固定CMD读取文件信息
        /// </summary>
        /// <param name="num">下载文件数</param>
        /// <param name="name">文件名称</param>
        /// <param name="message">文件内容</param>
        private void AnalysisData_fixed(int num, string name, byte[] message)
        {
            Decoder utf8 = Encoding.UTF8.GetDecoder();
            // The loop ends without setting geterror when a receive returns an empty array. A
            // frame under 14 bytes sets geterror and returns.
            while (message.Length != 0)
            {
                Thread.Sleep(100);
                if (message.Length < 14)
                {
                    dic_GetFileMessage._dicFileInfo[num].geterror = true;
                    return;
                }

                // A frame whose byte 13 is 0x01 is dropped here without reading data, and the next
                // message is fetched.
                if (message[13] == 0x01)
                {
                    byte[] m;
                    if (!sign.signCommStyle)
                    {
                        m = tcpData.ReceiveMess();
                    }
                    else
                    {
                        // Modbus waits 2 s and then fetches the next message through GetMess(19).
                        Thread.Sleep(2000);
                        m = _modbus.GetMess(19);
                    }

                    message = m;
                }
                else
                {
                    int j = 0;
                    if (message[13] == 0x01) // 1号命令
                    {
                        j = 22 + name.Length;
                    }
                    else if (message[13] == 0x02) //2号命令
                    {
                        j = 0;
                    }

                    // A data frame needs at least 19 bytes: 14 header bytes up to the command
                    // byte, two for the total, two for the packet number, and one trailing byte.
                    if (message.Length - j < 19)
                    {
                        dic_GetFileMessage._dicFileInfo[num].geterror = true;
                        return;
                    }

                    byte[] data_len = new byte[message.Length - j];
                    Array.Copy(message, j, data_len, 0, message.Length - j); //这里是需要拷贝数组
                    // Bytes 14-15 hold the total packet count and bytes 16-17 this packet's
                    // number, both high byte first, so 00 03 00 01 means packet 1 of 3.
                    int T_num = data_len[14] << 8 | data_len[15];
                    int nu_num = data_len[16] << 8 | data_len[17];

                    // Data runs from byte 18 to the next-to-last byte, and the last byte is left
                    // out. A 25-byte frame gives six data bytes, 18 to 23.
                    byte[] data = new byte[data_len.Length - 19];
                    Array.Copy(data_len, 18, data, 0, data.Length);

                    dic_GetFileMessage._dicFileInfo[num].bag = nu_num;
                    dic_GetFileMessage._dicFileInfo[num].Tbag = T_num;
                    if (data.Length != 0)
                    {
                        // A leading UTF-8 byte order mark EF BB BF is removed only when the
                        // payload has more bytes than the mark. The check runs on every packet,
                        // not just the first.
                        if (data.Length > 3 && data[0] == 0xef && data[1] == 0xbb && data[2] == 0xbf)
                        {
                            byte[] data2 = new byte[data.Length - 3];
                            Array.Copy(data, 3, data2, 0, data2.Length);
                            data = data2;
                        }
                    }

                    // Each packet is decoded and appended. This is why callers must clear message
                    // before a new transfer. The decoder keeps the first bytes of a character cut by
                    // the packet end until the next packet brings the rest.
                    char[] chars = new char[utf8.GetCharCount(data, 0, data.Length)];
                    utf8.GetChars(data, 0, data.Length, chars, 0);
                    dic_GetFileMessage._dicFileInfo[num].message += new string(chars);

                    // The acknowledgement reuses bytes 0-12 of the received frame, sets byte 13 to
                    // 0x03, echoes the total and the number, and ends with 0x01.
                    byte[] send = new byte[19];
                    Array.Copy(message, j, send, 0, 13);
                    send[13] = 0x03;
                    send[14] = (byte)(T_num >> 8);
                    send[15] = (byte)T_num;
                    send[16] = (byte)(nu_num >> 8);
                    send[17] = (byte)nu_num;
                    send[18] = 0x01;
                    if (!sign.signCommStyle)
                    {
                        tcpData.SendMess(send);
                    }
                    else
                    {
                        _modbus.SendMess(send);
                    }

                    // Equal total and number mark the last packet. With a total of 3, packets 1
                    // and 2 are acknowledged and followed by another receive; packet 3 is
                    // acknowledged and the method returns.
                    if (T_num != nu_num)
                    {
                        byte[] m;
                        if (!sign.signCommStyle)
                        {
                            Thread.Sleep(10);
                            m = tcpData.ReceiveMess();
                        }
                        else
                        {
                            Thread.Sleep(2000);
                            m = _modbus.GetMess(19);
                        }

                        message = m;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="FileNum">文件个数</param>
        /// <param name="message">文件内容</param>
        private void AnalysisData(int FileNum, byte[] message)
        {
            // Same exchange as AnalysisData_fixed, with longer waits: 200 ms per packet and 3 s
            // before each Modbus read. The counts go straight into the file entry.
            Decoder utf8 = Encoding.UTF8.GetDecoder();
            while (message.Length != 0)
            {
                Thread.Sleep(200);

                if (message.Length < 14)
                {
                    dic_GetFileMessage._dicFileInfo[FileNum].geterror = true;
                    return;
                }

                if (message[13] == 0x01)
                {
                    byte[] m;
                    if (!sign.signCommStyle)
                    {
                        m = tcpData.ReceiveMess();
                    }
                    else
                    {
                        Thread.Sleep(3000);
                        m = _modbus.GetMess(19);
                    }

                    message = m;
                }
                else
                {
                    int j = 0;
                    if (message[13] == 0x01) // 1号命令
                    {
                        j = 22 + dic_GetFileMessage._dicFileInfo[FileNum].name.Length;
                    }
                    else if (message[13] == 0x02) //2号命令
                    {
                        j = 0;
                    }

                    if (message.Length - j < 19)
                    {
                        dic_GetFileMessage._dicFileInfo[FileNum].geterror = true;
                        return;
                    }

                    byte[] data_len = new byte[message.Length - j];
                    Array.Copy(message, j, data_len, 0, message.Length - j); //这里是需要拷贝数组
                    // Tbag is the total and bag this packet's number, and the exchange ends once
                    // they are equal.
                    dic_GetFileMessage._dicFileInfo[FileNum].Tbag = data_len[14] << 8 | data_len[15];
                    dic_GetFileMessage._dicFileInfo[FileNum].bag = data_len[16] << 8 | data_len[17];

                    byte[] data = new byte[data_len.Length - 19];
                    Array.Copy(data_len, 18, data, 0, data.Length);

                    if (data.Length != 0)
                    {
                        if (data.Length > 3 && data[0] == 0xef && data[1] == 0xbb && data[2] == 0xbf)
                        {
                            byte[] data2 = new byte[data.Length - 3];
                            Array.Copy(data, 3, data2, 0, data2.Length);
                            data = data2;
                        }
                    }

                    // GetFileMessage does not empty message before calling this, so text from an
                    // earlier read of the entry stays in front of the new text.
                    char[] chars = new char[utf8.GetCharCount(data, 0, data.Length)];
                    utf8.GetChars(data, 0, data.Length, chars, 0);
                    dic_GetFileMessage._dicFileInfo[FileNum].message += new string(chars);

                    // Acknowledgement as in AnalysisData_fixed, built from the stored counts.
                    byte[] send = new byte[19];
                    Array.Copy(message, j, send, 0, 13);
                    send[13] = 0x03;
                    send[14] = (byte)(dic_GetFileMessage._dicFileInfo[FileNum].Tbag >> 8);
                    send[15] = (byte)dic_GetFileMessage._dicFileInfo[FileNum].Tbag;
                    send[16] = (byte)(dic_GetFileMessage._dicFileInfo[FileNum].bag >> 8);
                    send[17] = (byte)dic_GetFileMessage._dicFileInfo[FileNum].bag;
                    send[18] = 0x01;
                    if (!sign.signCommStyle)
                    {
                        tcpData.SendMess(send);
                    }
                    else
                    {
                        _modbus.SendMess(send);
                    }

                    if (dic_GetFileMessage._dicFileInfo[FileNum].Tbag != dic_GetFileMessage._dicFileInfo[FileNum].bag)
                    {
                        byte[] m;
                        if (!sign.signCommStyle)
                        {
                            m = tcpData.ReceiveMess();
                        }
                        else
                        {
                            Thread.Sleep(3000);
                            m = _modbus.GetMess(19);
                        }

                        message = m;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 组包
        /// </summary>
        /// <param name="CountNum">数据包累加求和；数据包的序号；该字段取值0-65535，0xFFFF保留</param>
        /// <param name="SignBag">御申请标志位</param>
        /// <param name="CMD">cmd命令</param>
        /// <param name="DataLength">数据长度</param>
        /// <param name="Data">数据内容</param>
        /// <returns></returns>
        private byte[] BuildMessage(int CountNum, int SignBag, int CMD, int DataLength, byte[] Data)
        {
            // The frame is 14 bytes plus the payload: bytes 0-2 AA BB 55, byte 3 frame number 0,
            // byte 4 reserved 1, 5-6 CountNum, 7-8 SignBag, 9-10 CMD, 11-12 DataLength, the
            // payload from byte 13, and a checksum last. Data must hold at least DataLength bytes.
            byte[] _message = new byte[14 + DataLength]; //数据总长度
            _message[0] = 0xAA; //帧头
            _message[1] = 0xBB; //帧头
            _message[2] = 0x55; //帧头
            _message[3] = 0x00; //帧编号
            _message[4] = 0x01; //预留
            _message[5] = (byte)(CountNum >> 8); //累加求和
            _message[6] = (byte)(CountNum); //累加求和
            _message[7] = (byte)(SignBag >> 8); //御申请标志位
            _message[8] = (byte)(SignBag); //御申请标志位
            _message[9] = (byte)(CMD >> 8); //CMD命令
            _message[10] = (byte)(CMD);     //CMD命令
            _message[11] = (byte)(DataLength >> 8); //帧长度
            _message[12] = (byte)(DataLength); //帧长度
            //消息数组
            for (int i = 0; i < DataLength; i++)
            {
                // An 8-byte payload fills bytes 13 to 20, and the checksum goes in byte 21.
                _message[13 + i] = Data[i];
            }

            // The last byte is still zero when summed, so the checksum is the sum of all earlier
            // bytes modulo 256.
            _message[_message.Length - 1] = TX_CheckSum(_message); //求和算法
            return _message;
        }

        /// <summary>
        /// 求和校验 整个数据包所有字节的和
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private byte TX_CheckSum(byte[] buffer)
        {
            byte sum = 0;
            for (int i = 0; i < buffer.Length; i++)
            {
                // Byte addition wraps around at 256: 0xAA + 0xBB gives 0x65.
                sum += buffer[i];
            }

            return sum;
        }

        /// <summary>
        /// 转发表自定义列编辑结束
        /// </summary>
        private void dataGridViewX8_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header row edits, with index -1, are ignored.
            if (e.RowIndex < 0) return;

            int row = e.RowIndex;
            try
            {
                // The scheme is looked up under gatewayname, the same key the dataGridViewX6
                // redraw uses.
                foreach (var str in _DicTransTotal._DicTransTotal[gatewayname].Keys)
                {
                    if (this.transname == str)
                    {
                        // An emptied custom cell is not written back, so the entry keeps its old
                        // text. Column 2 is written whichever column was edited.
                        if (dataGridViewX8.Rows[row].Cells[2].Value == null) return;
                        // Rows skip entries without a gateway device, so the entry is found by the
                        // port and device id that end the row's devName_portId_devId text. Any
                        // exception is swallowed.
                        string[] ids = dataGridViewX8.Rows[row].Cells[1].Value.ToString().Split('_');
                        foreach (VarListItem item in _DicTransTotal._DicTransTotal[gatewayname][str].varList)
                            if (item.portId.ToString() == ids[ids.Length - 2] && item.devId.ToString() == ids[ids.Length - 1])
                                item.custom = dataGridViewX8.Rows[row].Cells[2].Value.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 判断json中是否包含指定键，包含时输出序列化后的json
        /// </summary>
        private bool AnalysisD(string json, string key, out string value)
        {
            // value stays empty unless the key is found.
            value = "";
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            try
            {
                // Input that is not a JSON object gives null here, and the ContainsKey call then
                // throws. That exception is caught and reported as false, the same as malformed
                // JSON.
                Dictionary<string, object> dic = serializer.DeserializeObject(json) as Dictionary<string, object>;
                if (dic.ContainsKey(key))
                {
                    // value is the whole object serialized again, not the value under key.
                    // {"a":1,"b":2} with key "a" gives the full object back.
                    value = serializer.Serialize(dic);
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 对象转json
        /// </summary>
        private string ObjectToJson(object obj)
        {
            // Exceptions from Serialize are not caught here and reach the caller.
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.Serialize(obj, sb);
            return sb.ToString();
        }

        /// <summary>
        /// 增加设备
        /// </summary>
        /// <param name="selfInfo"></param>
        /// <param name="port_name"></param>
        private void AddSelfDevice(SelfInfo selfInfo, string port_name)
        {
            TreeNode devname = new TreeNode();
            // The node shows only devName, unlike the scheme tree, which adds port and id.
            devname.Text = selfInfo.devName;
            //添加节点
            count_device = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device.Count;
            count_device++;
            SetDevBasicIsReadonly(dataGridViewX2.Rows.Count, count_device);
            devname.ImageIndex = 1;
            devname.SelectedImageIndex = 3;
            devname.ContextMenuStrip = Create_new_model;
            // First throws when treeView1 has no top node named Project_name.
            _Project_Gateway.FindNode(treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == Project_name), port_name).Nodes.Add(devname);
            List<string> Dic_devparam = new List<string> {"ParaAll"};
            // Field order is devId, devName, serial, addr, loops, template. m[0], the devId, is
            // also passed as its own argument.
            string[] m =
            {
                selfInfo.devId.ToString(), selfInfo.devName, selfInfo.serial, selfInfo.addr.ToString(),
                selfInfo.loops.ToString(), selfInfo.template
            };
            _Project_Gateway.Add_Gateway_device_basic(Project_name, port_name, m[0], m, Dic_devparam);
            // Adding a device switches its port on.
            _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name].on_off = true;
            ShowDevList(port_name);
        }

        /// <summary>
        /// 新建项目
        /// </summary>
        private void CreateProject()
        {
            // The device access page is shown first.
            tabControl3.SelectedTab = tabPage1; //首先显示设备接入页面
            // An open project must be confirmed as saved; Cancel stops here and keeps everything.
            if (TotalProject != "")
            {
                if (MessageBox.Show(L.confirm_saved, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                    DialogResult.Cancel)
                {
                    return;
                }

                // cleardictionary must be true before ClearDic runs, or ClearDic returns without
                // clearing.
                sign.cleardictionary = true; //确认已经保存项目
                ClearDic(); // 清空一些字典
                Draw_level_0(); // 重构 地址配置+ 数据接入参数配置
                Draw_level_1(40); // 项目数据接入  绘制第2层次界面设备部分
                Draw_level_2(40); // 清空表，添加基础报文参数 数据库文件

                DrawNewModel();
            }

            // The dialog raises _createproject with the new name, and frm_createproject handles
            // it.
            CreateProject createProject = new CreateProject(L.sign);
            createProject.StartPosition = FormStartPosition.CenterScreen;
            createProject._createproject += frm_createproject;
            createProject.ShowDialog();
            // The two menu items swap on sign.createProject, which frm_createproject sets. If the
            // dialog closes without raising the event, the flag keeps its earlier value.
            新建项目ToolStripMenuItem1.Visible = !sign.createProject;
            新建项目ToolStripMenuItem.Visible = sign.createProject;
        }

        /// <summary>
        /// 右键菜单/创建通讯端口
        /// </summary>
        private void CreateGateway()
        {
            // A port cannot be made before a project exists.
            if (TotalProject == "")
            {
                MessageBox.Show(L.Project_not_created);
                return;
            }

            // The dialog reports the new port through _CreateGatewayMessage to
            // frm_CreateGatewayMessage.
            Network_port_configuration m = new Network_port_configuration( true,L.sign);
            m.StartPosition = FormStartPosition.CenterParent;
            m._CreateGatewayMessage += this.frm_CreateGatewayMessage;
            m.ShowDialog();
        }

        private void 新建项目ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CreateProject(); //顶部右键菜单
        }

        /// <summary>
        /// 所有值的修改和展示
        /// </summary>
        /// <param name="projectname"></param>
        private void frm_createproject(string projectname)
        {
            // Setting cleardictionary makes ClearDic empty all project data and trees before the
            // new name takes effect.
            sign.cleardictionary = true;
            ClearDic();
            TotalProject = projectname;

            // The project folder path is PathSaveUser joined with the project name.
            PathSaveUserProject = Path.Combine(PathSaveUser, projectname);
            label1.Text = L.Project_Name + projectname;
            label4.Text = L.Project_Name + projectname;
            label5.Text = L.Project_Name + projectname;

            // CreateProject reads this to choose which menu item to show.
            sign.createProject = true;
        }

        /// <summary>
        /// 转发删除设备
        /// </summary>
        private void 删除设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridViewX8.EndEdit(); // an open custom name is written to its own entry before any goes
            // The row to delete is TranSelectRow, and its column 1 text names the device.
            string strFind = dataGridViewX8.Rows[this.TranSelectRow].Cells[1].Value.ToString();
            string[] ids = strFind.Split('_');
            for (int i = 0; i < _DicTransTotal._DicTransTotal[Project_name][transname].varList.Count; i++)
            {
                // Entries are matched by the port and device id, the last two '_' fields of
                // column 1's text (the name itself may contain '_').
                if (ids[ids.Length - 1] ==
                    _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].devId.ToString()
                    && ids[ids.Length - 2] == _DicTransTotal._DicTransTotal[Project_name][transname].varList[i].portId.ToString())
                {
                    _DicTransTotal._DicTransTotal[Project_name][transname].varList.Remove(
                        _DicTransTotal._DicTransTotal[Project_name][transname].varList[i]);
                    i--; // the next entry has moved into slot i
                }
            }

            // The tree node carries the same text as the grid cell, so it is found by exact text
            // under the project and scheme nodes. Only the first match is removed.
            bool removed = false;
            foreach (TreeNode tn in treeView2.Nodes)
            {
                // Here the top node is matched on Project_name.
                if (tn.Text == Project_name)
                {
                    foreach (TreeNode tn_ in treeView2.Nodes[tn.Index].Nodes)
                    {
                        if (tn_.Text == transname)
                        {
                            foreach (TreeNode tn__ in treeView2.Nodes[tn.Index].Nodes[tn_.Index].Nodes)
                            {
                                if (tn__.Text == strFind)
                                {
                                    treeView2.Nodes[tn.Index].Nodes[tn_.Index].Nodes[tn__.Index].Remove();
                                    removed = true;
                                    break;
                                }
                            }
                        }

                        if (removed) break;
                    }
                }

                if (removed) break;
            }

            // The grid is rebuilt from the entries that remain.
            show_Forwarding_scheme_device();
        }

        /// <summary>
        /// 清空一些字典
        /// </summary>
        private void ClearDic()
        {
            // Nothing is cleared unless the caller set cleardictionary.
            if (!sign.cleardictionary) return;

            if (_Project_Gateway._dic_GatewayInfo.Count != 0) _Project_Gateway._dic_GatewayInfo.Clear();
            if (_DicTransTotal._DicTransTotal.Count != 0) _DicTransTotal._DicTransTotal.Clear();
            if (dic_Ruledata.dic_ruledata.Count != 0) dic_Ruledata.dic_ruledata.Clear();
            // Device templates survive: the "templates" entry is saved, the dictionary is cleared,
            // and the entry is put back. A non-empty dictionary without that key throws on the
            // lookup below.
            if (_Project_Gateway._dictionary_Device.Count >= 1)
            {
                Dictionary<string, Device_parameter_list> tmpData = _Project_Gateway._dictionary_Device["templates"];
                _Project_Gateway._dictionary_Device.Clear();
                if (_Project_Gateway._dictionary_Device.ContainsKey("templates"))
                    _Project_Gateway._dictionary_Device.Remove("templates");
                _Project_Gateway._dictionary_Device.Add("templates", tmpData);
            }

            _DicTransTotal._DicTransTotal.Clear();


            //行列清空
            treeView1.Nodes.Clear();
            // The device tree, the scheme tree and treeView3 are all emptied along with the data.
            treeView2.Nodes.Clear();
            treeView3.Nodes.Clear();
        }
    }
}
