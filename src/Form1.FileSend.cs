/*
 * Handles the file and link menu actions of the main form: importing a CSV device template into
 * the in-memory project, connecting to or disconnecting from the gateway, polling a heartbeat that
 * reads its serial number and clock, and sending a gateway's saved files to it. sign.signCommStyle
 * picks the transport everywhere, false for tcpData and true for _modbus. A send clears
 * sign.ReadHeart, disables HeartInfoTimer, lists the files as numbered entries in
 * dic_GetFileMessage and opens TemplateGetForm, which runs SetFileMessage. Afterwards either the
 * device is restarted and the link marked down, or StartHeartInfo resumes polling.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Web;

using System.Windows.Forms;


using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Tcp;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 导入模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem34_Click(object sender, EventArgs e)
        {
            
            // Imports a CSV template into _Project_Gateway._dictionary_Device under the group
            // named by sign.saveTempToGateway. FileName and input_line are declared outside the
            // try so the catch can remove the half-built template and show the line it stopped on.
            string FileName = string.Empty;
            string groupName = sign.saveTempToGateway;
            
            
            string input_line = "";
            int input_line_no = 0;

            try
            {
                // An empty group name falls back to "templates", and the fallback is written back
                // to sign so that ModeTemplate below and later calls use the same group.
                if (sign.saveTempToGateway == "")
                {
                    groupName = "templates";
                    sign.saveTempToGateway = "templates";
                }

                string filePath = string.Empty;

                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Excel 文件(*.csv)|*.csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the text before the first dot is kept, so "meter.v2.csv" gives "meter";
                    // the ".csv" suffix is added back wherever the template key is built.
                    FileName = Path.GetFileName(dialog.FileName).Split('.')[0];
                    filePath = Path.GetFullPath(dialog.FileName);
                }
                else
                {
                    return;
                }
                // The name is filtered before the duplicate check, so the check and the stored key
                // both use the filtered name.
                FileName = FilterFileName(FileName);
                // An existing template with the same key asks for confirmation; Cancel leaves it
                // untouched, OK lets it be removed and replaced below.
                foreach (string s in _Project_Gateway._dictionary_Device[groupName].Keys)
                {
                    if (s == FileName + ".csv" )
                    {
                        if (MessageBox.Show(groupName+L.template_already_exists, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                if (_Project_Gateway._dictionary_Device[groupName].ContainsKey(FileName + ".csv"))
                {
                    _Project_Gateway._dictionary_Device[groupName].Remove(FileName + ".csv");
                }
                Dictionary<string, Device_message> _dictionary_Device_temp = new Dictionary<string, Device_message>();


                // The file is read with Encoding.Default, the system default encoding, not
                // detected from the file.
                using (StreamReader op = new StreamReader(filePath, Encoding.Default))
                {
                    while ((input_line = op.ReadLine()) != null)
                    {

                        if (input_line != "")
                        {
                            // Only non-empty lines are counted, so the line number in the error
                            // message skips blank lines.
                            input_line_no++;
                            // Every double quote is stripped and the line is split on every comma,
                            // so a quoted field that contains a comma becomes two fields. Any
                            // non-empty line with fewer than three fields throws on fields[2] and
                            // ends in the catch.
                            string[] fields = input_line.Replace("\"", "").Split(',');
                            string id = fields[0];

                            // For a row "3,ModelA,Meter,..." the key becomes "Meter_ModelA".
                            string dataName = fields[2] + "_" + fields[1];//这是modbus设备profile中的device name，用于区分同种设备不同型号的情况

                            string devicePara = string.Empty;
                            // The header row, whose first field is exactly "id", creates the
                            // template entry in the group, passing the scratch dictionary and the
                            // header's last field as the device parameter.
                            if (id == "id")
                            {
                                devicePara = fields[fields.Length - 1];
                                _Project_Gateway.Create_projct_Device(groupName, FileName + ".csv", _dictionary_Device_temp, devicePara);
                            }

                            // Data rows need at least 12 fields and only indexes 3 to 11 follow
                            // dataName, so a row with 3 to 11 fields is skipped without a message
                            // and fields past index 11 are ignored.
                            if (fields.Length >= 12 && id != "id")
                            {
                                // The first column must parse as an int; any other text, "ID" for
                                // example, aborts the whole import.
                                if(int.TryParse(id,out int b))
                                {
                                    _Project_Gateway.Add_Gateway_device_para(groupName, FileName + ".csv", id, new string[] { dataName, fields[3], fields[4], fields[5], fields[6], fields[7], fields[8], fields[9], fields[10], fields[11] });
                                }
                                else
                                {
                                    // A bad row removes everything imported so far under this
                                    // template key before the failing line is shown.
                                    if (_Project_Gateway._dictionary_Device[groupName].ContainsKey(FileName + ".csv"))
                                    {
                                        _Project_Gateway._dictionary_Device[groupName].Remove(FileName + ".csv");
                                    }
                                    MessageBox.Show("Import template failed \r\n\r\nTemplate Name:" + FileName + ".csv" + "\r\n\r\n error line:" + input_line_no + "\r\n\r\n error message:" + input_line);
                                    return;
                                }

                            }

                        }
                    }
                }

                // Only after every row is read is the template tree rebuilt, the new template
                // shown and made current, and the project saved through SaveTemp.
                TempTree();
                textBox1.Text = FileName;  //选择的模板名
                ModeTemplate(sign.saveTempToGateway, FileName + ".csv");  //切换查看的模板
                sign.TemplateName = FileName + ".csv";  //切换使用的模板
                SaveTemp(FileName); //保存项目——也是保存模板

            }
            catch (Exception ex)
            {
                // Any exception, from a short row or a read error for instance, removes the partly
                // built template before the message shows the last line read.
                if (_Project_Gateway._dictionary_Device[groupName].ContainsKey(FileName + ".csv"))
                {
                    _Project_Gateway._dictionary_Device[groupName].Remove(FileName + ".csv");
                }
                MessageBox.Show("Import failed\r\nerror:" + input_line + "\r\n" + ex.ToString());

            }
        }




        /// <summary>
        /// Saves the project through ExportProject and confirms only when it returns true.
        /// </summary>
        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            if(ExportProject())
                MessageBox.Show(L.Successfully_saved);
        }


        /// <summary>
        /// Opens the connection dialog, then turns HeartInfoTimer back on.
        /// </summary>
        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            LinkIP();

            HeartInfoTimer.Enabled = true;


        }

        private void toolStripMenuItem25_Click(object sender, EventArgs e)
        {

            // DisConnectStatue and a 100 ms pause come before the transport is closed, through
            // frm_BreakLinkIP for TCP or _modbus.Close otherwise; clearing Link.LinkStatue
            // afterwards makes GetHeartInfo and ThreadCheckHeartInfo treat the link as down.
            DisConnectStatue();
            Thread.Sleep(100);
            if (!sign.signCommStyle)
            {

                frm_BreakLinkIP();
            }
            else
            {
                _modbus.Close();
            }

            Link.LinkStatue = false;
            toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
        }

        private void toolStripMenuItem26_Click(object sender, EventArgs e)
        {
            ScanDev();
        }


        /// <summary>
        /// 与ip建立连接
        /// </summary>
        private void LinkIP()
        {
            // sign.signCommStyle false builds the dialog for an IP address and port, true for the
            // port name, baud rate, parity, data and stop bits. The dialog reports back through
            // the events wired below, and StartHeartInfo runs after it closes whether or not a
            // link was made.
            IpLink _LinkConfig;
            if (!sign.signCommStyle)
            {
                _LinkConfig = new IpLink(false, Link.IpAddress, Link.PortNum, L.sign);
            }
            else
            {
                _LinkConfig = new IpLink(true, protName, bauRate, Paritynum, databit, stopbit, L.sign);

            }
            _LinkConfig._LinkIP += new LinkIP(this.frm_LinkIP);
            _LinkConfig._BreakLinkIP += new BreakLinkIP(this.frm_BreakLinkIP);
            _LinkConfig._LinkModbus += new linkModbus(this.frm_LinkModbus);
            _LinkConfig._BreakModbus += new BreakModbus(this.frm_BreakLinkModbus);
            _LinkConfig._showForm += new showForm(this.showForm);
            _LinkConfig.ShowDialog();
            StartHeartInfo();
        }

        /// <summary>
        /// Called by the connection dialog through its _showForm event; the window passes through
        /// Normal and is then maximized again.
        /// </summary>
        private void showForm()
        {
            WindowState = FormWindowState.Normal;
            WindowState = FormWindowState.Maximized;
        }


        /// <summary>
        /// Restarts the heartbeat thread. CheckHeartInfo only leaves its loop once it sees
        /// sign.ReadHeart false, so the flag is cleared before getheartinfo is joined; joining
        /// first would wait forever. ReadInfo flips on every call, so calls alternate between
        /// waiting for GetTopoInfo and for GetTopoDevInfo.
        /// </summary>
        private void ThreadCheckHeartInfo()
        {
            // With no link the flag is only cleared, so a running heartbeat loop ends and no new
            // one is started.
            if (!Link.LinkStatue)
            {
                sign.ReadHeart = false;
            }
            else
            {

                if (sign.ReadHeart)
                {
                    sign.ReadHeart = false;
                    if (getheartinfo != null) getheartinfo.Join();
                }
                if (sign.ReadInfo)
                {
                    sign.ReadInfo = !sign.ReadInfo;

                    if (GetTopoInfo != null) GetTopoInfo.Join();//获取IOT拓扑信息线程
                }
                else
                {
                    sign.ReadInfo = !sign.ReadInfo;

                    if (GetTopoDevInfo != null) GetTopoDevInfo.Join();//获取IOT网关下挂设备信息线程
                }
                // The failure count is reset and the flag set again before the new thread starts,
                // since the thread's loop exits at once if the flag is false.
                sign.GetMessageFailed = 0;
                HeartInfoTimer.Enabled = true;
                sign.ReadHeart = true;
                getheartinfo = new Thread(new ThreadStart(CheckHeartInfo));
                getheartinfo.Start();
            }
        }
        /// <summary>
        /// min_count runs from 0 to 100 and GetHeartInfo fires on the 101st pass, so with the 10 ms
        /// sleep one cycle takes about 1.01 s plus the request time. The flag is checked once per
        /// pass, so clearing it ends the thread within about 10 ms unless a request is in progress.
        /// </summary>
        private void CheckHeartInfo()
        {
            int min_count = 0;
            while (sign.ReadHeart)
            {
                try
                {

                    if (min_count == 100)
                    {
                        GetHeartInfo();
                        min_count = 0;

                    }
                    else
                    {
                        min_count++;
                    }

                }
                finally
                {

                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Sends command 9 with a one-byte zero payload and parses the reply. Returns false when
        /// the link is down or parsing throws; a reply under 10 bytes only adds one to
        /// sign.GetMessageFailed and returns true.
        /// </summary>
        private bool GetHeartInfo()
        {
            if (Link.LinkStatue)
            {
                try
                {
                    byte[] IOTInfo = new byte[1];
                    IOTInfo[0] = 0;
                    byte[] buff = BuildMessage(0, 0, 9, IOTInfo.Length, IOTInfo);
                    byte[] receive = new byte[0];
                    if (!sign.signCommStyle)
                    {
                        receive = tcpData.SendReceive_AllTimeRead(buff, 9);
                    }
                    else
                    {
                        _modbus.Read(buff, 100, ref receive, 44);
                    }

                    if (receive.Length < 10)
                    {
                        sign.GetMessageFailed++;
                        return true;
                    }

                    sign.GetMessageFailed = 0;

                    // Bytes 14 to 39 of the reply are copied into b: b[0] to b[19] hold the serial
                    // number and b[20] to b[25] the six time fields, each printed as two digits,
                    // so 1, 2, 3, 4, 5, 6 becomes "01/02/03 04:05:06". A reply of 10 to 39 bytes
                    // throws in Array.Copy and the method returns false.
                    byte[] b = new byte[26];
                    Array.Copy(receive, 14, b, 0, b.Length);
                    byte[] sn = new byte[20];
                    Array.Copy(b, 0, sn, 0, sn.Length);
                    // All 20 bytes are decoded as they stand, so zero padding stays in DeviceSN as
                    // '\0' characters.
                    DeviceSN = Encoding.UTF8.GetString(sn);

                    //年月日时分秒
                    DeviceTime = b[20].ToString("00") + "/" + b[21].ToString("00") + "/" + b[22].ToString("00") + " " + b[23].ToString("00") + ":" + b[24].ToString("00") + ":" + b[25].ToString("00");
                }
                catch (Exception e)
                {
                    return false;

                }
                return true;
            }
            return false;
        }





        /// <summary>
        /// 断开ip连接
        /// </summary>
        private void BreakLink()
        {
            this.frm_BreakLinkIP();
        }

        /// <summary>
        /// 扫描设备
        /// </summary>
        private void ScanDev()
        {
            // The scan dialog connects through frm_LinkIP; the heartbeat starts only if
            // Link.LinkStatue is set once the dialog closes.
            UDPScan _CunForm = new UDPScan(L.sign);
            _CunForm._LinkIP += new LinkIP(frm_LinkIP);
            _CunForm.ShowDialog();
            if (Link.LinkStatue)
            {
                StartHeartInfo();
            }
        }





        /// <summary>
        /// 发现没有连接就重新连接
        /// </summary>
        private void CheckAndRelink()
        {
            // Only the TCP link is checked, and it reconnects to the stored Link.IpAddress and
            // Link.PortNum.
            if (!tcpData.CheckLink())
            {
                frm_LinkIP(Link.IpAddress, Link.PortNum);
            }

        }


        /// <summary>
        /// 传输到网关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 传输文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SendProject runs only when ExportProject returns true.
            if (ExportProject())
            {
                SendProject();

            }
        }
        /// <summary>
        /// 传输指定项目下指定网关的文件
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="gatewayName"></param>
        private void FastSend(string projectName, string gatewayName)
        {
            // Sends every file in Project_<projectName>\Gateway_<gatewayName> without asking which
            // gateway. With no link the connection dialog is tried once; DisConnectStatue runs
            // only when a link exists, and the _modbus link gets an extra second of pause.
            if (!Link.LinkStatue)
            {
                LinkIP();
            }
            if (!Link.LinkStatue)
            {
                MessageBox.Show(L.connect_network);
                return;
            }
            else
                DisConnectStatue();
            if (sign.signCommStyle)
            {
                Thread.Sleep(1000);
            }

            // Clearing ReadHeart and waiting 200 ms lets CheckHeartInfo, which checks the flag
            // every 10 ms, finish before file traffic uses the link.
            sign.ReadHeart = false;
            Thread.Sleep(200);

            // This overwrites the shared PathSaveUserProject, which SendProject later uses as its
            // project folder.
            PathSaveUserProject = Path.Combine(PathSaveUser, "Project_" + projectName);

            DicSendFile.Clear();
            System.IO.FileInfo[] file_gateway;
            //遍历网关下的文件
            string PathSaveUserGateway = Path.Combine(PathSaveUserProject, "Gateway_" + gatewayName);
            DirectoryInfo direction_file = new DirectoryInfo(PathSaveUserGateway);
            file_gateway = direction_file.GetFiles();

            for (int i = 0; i < file_gateway.Length; i++)
            {
                string path_save = PathSaveUserGateway;
                DicSendFile.Add(file_gateway[i].Name, string.Empty);
                path_save = path_save + "\\" + file_gateway[i].Name;
                // Each file is read line by line and rejoined with "\r\n", so line endings become
                // CRLF and a final CRLF is added: "a\nb" is sent as "a\r\nb\r\n". This rejoined
                // text, not the raw file, sets the byte count below.
                using (StreamReader sr = new StreamReader(path_save))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        DicSendFile[file_gateway[i].Name] += line + "\r\n";
                    }
                }
            }
            // SYS.json is moved to the front by rebuilding the dictionary with it inserted first,
            // so it is numbered 0 and sent first; since SetFileMessage stops the whole send when
            // SYS.json fails, no other file goes out after a failed SYS.json.
            if (DicSendFile.ContainsKey("SYS.json"))
            {
                string sign_check = "SYS.json";
                string message_tempName_temp = DicSendFile[sign_check];
                Dictionary<string, string> DicSendFile_temp = new Dictionary<string, string>() { { sign_check, message_tempName_temp } };
                foreach (KeyValuePair<string, string> kvp in DicSendFile)
                {
                    if (kvp.Key != sign_check)
                    {
                        DicSendFile_temp[kvp.Key] = kvp.Value;
                    }
                }
                DicSendFile = DicSendFile_temp;
            }


            HeartInfoTimer.Enabled = false;  //停止心跳数据读取
            dic_GetFileMessage._dicFileInfo.Clear();
            // Files are keyed 0, 1, 2 and so on in enumeration order, the order SetFileMessage
            // sends them.
            int key_count = 0;
            foreach (string s in DicSendFile.Keys)
            {

                Dictory.FileInfo fileTranMessage = new Dictory.FileInfo();
                fileTranMessage.name = s;
                fileTranMessage.message = DicSendFile[s];
                fileTranMessage.size = Encoding.UTF8.GetBytes(fileTranMessage.message).Length;
                fileTranMessage.geterror = false;
                // Tbag is the number of 1024-byte packets rounded up: 2500 bytes gives 2 full
                // packets plus 1 for the 452-byte rest, 3 in all; 2048 bytes gives exactly 2, and
                // an empty file 0, so no data packet is sent for it.
                int bag_len = fileTranMessage.size / 1024;
                bag_len = fileTranMessage.size % 1024 == 0 ? 0 + bag_len : 1 + bag_len;
                fileTranMessage.Tbag = bag_len;
                fileTranMessage.bag = 0;

                dic_GetFileMessage._dicFileInfo.Add(key_count, fileTranMessage);
                key_count++;
            }


            // The dialog gets the same dictionary and runs SetFileMessage and SetMessageAgain
            // through its events; sign_getfile_cancel is a static flag read after it closes.
            TemplateGetForm TemplateForm = new TemplateGetForm(dic_GetFileMessage._dicFileInfo, L.sign, false);
            TemplateForm._TranSetFileMessage += new TranSetFileMessage(SetFileMessage);
            TemplateForm._TranSetFileMessageAgain += new TranSetFileMessageAgain(SetMessageAgain);
            TemplateForm.ShowDialog();
            if (!TemplateGetForm.sign_getfile_cancel)
            {

                // After a finished transfer the user chooses between restarting the gateway, after
                // which the link is marked down, and keeping the link with the heartbeat
                // restarted; a cancelled transfer always restarts the heartbeat.
                if (MessageBox.Show(L.SendFinishRestart, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    RestartDev();
                    DisConnectStatue();
                    Link.LinkStatue = false;
                    toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                }
                else
                {
                    StartHeartInfo();
                }
            }
            else
            {
                StartHeartInfo();
            }

        }



        /// <summary>
        /// 传输项目
        /// </summary>
        private void SendProject()
        {
            // Works like FastSend but needs an existing link, asks for confirmation and lets the
            // user pick one gateway from _dic_GatewayInfo; files are read from PathSaveUserProject
            // as it is currently set.
            if (!CheckLink()) return;
            if (MessageBox.Show(L.proceed_project, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            DisConnectStatue();
            if (sign.signCommStyle)
            {
                Thread.Sleep(1000);
            }
            List<string> GatewayName = new List<string>();
            foreach (string s in _Project_Gateway._dic_GatewayInfo.Keys)
            {
                GatewayName.Add(s);
            }
            if (GatewayName.Count == 0)
            {
                MessageBox.Show(L.import_project_first);
                return;
            }

            DebugInfoTime.SelectGateway _SelectGateway = new DebugInfoTime.SelectGateway(GatewayName, L.sign);
            _SelectGateway.StartPosition = FormStartPosition.CenterParent;
            _SelectGateway.ShowDialog();
            if (!_SelectGateway.sign_send) return;

            // The heartbeat stop, file reading, SYS.json-first ordering and packet counting below
            // match FastSend.
            sign.ReadHeart = false;
            Thread.Sleep(200);

            DicSendFile.Clear();
            DirectoryInfo direction_file = null;
            System.IO.FileInfo[] file_gateway;
            //遍历网关下的文件
            string PathSaveUserGateway = Path.Combine(PathSaveUserProject, "Gateway_" + _SelectGateway.name);
            direction_file = new DirectoryInfo(PathSaveUserGateway);
            file_gateway = direction_file.GetFiles();

            for (int i = 0; i < file_gateway.Length; i++)
            {
                string path_save = PathSaveUserGateway;
                DicSendFile.Add(file_gateway[i].Name, string.Empty);
                path_save = path_save + "\\" + file_gateway[i].Name;
                using (StreamReader sr = new StreamReader(path_save))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        DicSendFile[file_gateway[i].Name] += line + "\r\n";
                    }
                }
            }
            if (DicSendFile.ContainsKey("SYS.json"))
            {
                string sign_check = "SYS.json";
                string message_tempName_temp = DicSendFile[sign_check];
                Dictionary<string, string> DicSendFile_temp = new Dictionary<string, string>() { { sign_check, message_tempName_temp } };
                foreach (KeyValuePair<string, string> kvp in DicSendFile)
                {
                    if (kvp.Key != sign_check)
                    {
                        DicSendFile_temp[kvp.Key] = kvp.Value;
                    }
                }
                DicSendFile = DicSendFile_temp;
            }


            HeartInfoTimer.Enabled = false;  //停止心跳数据读取
            dic_GetFileMessage._dicFileInfo.Clear();
            int key_count = 0;
            foreach (string s in DicSendFile.Keys)
            {

                Dictory.FileInfo fileTranMessage = new Dictory.FileInfo();
                fileTranMessage.name = s;
                fileTranMessage.message = DicSendFile[s];
                fileTranMessage.size = Encoding.UTF8.GetBytes(fileTranMessage.message).Length;
                fileTranMessage.geterror = false;
                int bag_len = fileTranMessage.size / 1024;
                bag_len = fileTranMessage.size % 1024 == 0 ? 0 + bag_len : 1 + bag_len;
                fileTranMessage.Tbag = bag_len;
                fileTranMessage.bag = 0;

                dic_GetFileMessage._dicFileInfo.Add(key_count, fileTranMessage);
                key_count++;
            }


            TemplateGetForm TemplateForm = new TemplateGetForm(dic_GetFileMessage._dicFileInfo, L.sign, false);

            TemplateForm._TranSetFileMessage += new TranSetFileMessage(SetFileMessage);
            TemplateForm._TranSetFileMessageAgain += new TranSetFileMessageAgain(SetMessageAgain);
            TemplateForm.ShowDialog();
            if (!TemplateGetForm.sign_getfile_cancel)
            {

                if (MessageBox.Show(L.SendFinishRestart, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    RestartDev();
                    DisConnectStatue();
                    Link.LinkStatue = false;
                    toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                }
                else
                {
                    StartHeartInfo();
                }
            }
            else
            {
                StartHeartInfo();
            }
          
        }


        #region SendProject_thread
        /// <summary>
        /// FD04 SET 传输文件
        /// </summary>


        private void SetFileMessage()
        {
            // Sends each file in key order as a start frame with its name and size, then Tbag data
            // packets, each waiting for a reply. Any failure marks geterror on that file and most
            // show a message; a SYS.json failure returns at once, without setting
            // sign_getfile_finish.
            string in_file_name = "";
            try
            {
                foreach (int i in dic_GetFileMessage._dicFileInfo.Keys)
                {
                    in_file_name = dic_GetFileMessage._dicFileInfo[i].name;

                    int key_no = 0;
                    // The start payload is 4, the name's UTF-8 length as two big-endian bytes, the
                    // name, the content size as four big-endian bytes and a final 0, so name
                    // length + 8 bytes. For "SYS.json" with 2500 bytes: 04 00 08, the 8 name
                    // bytes, 00 00 09 C4, 00, 16 bytes in all.
                    byte[] receiveName_temp = Encoding.UTF8.GetBytes(in_file_name);
                    int length1 = receiveName_temp.Length;
                    int length2 = dic_GetFileMessage._dicFileInfo[i].size;
                    byte[] message = new byte[length1 + 8];
                    message[key_no++] = 4;
                    message[key_no++] = (byte)(receiveName_temp.Length >> 8);
                    message[key_no++] = (byte)(receiveName_temp.Length);
                    for (int j = 0; j < receiveName_temp.Length; j++) message[key_no++] = receiveName_temp[j];
                    message[key_no++] = (byte)(length2 >> 24);
                    message[key_no++] = (byte)(length2 >> 16);
                    message[key_no++] = (byte)(length2 >> 8);
                    message[key_no++] = (byte)(length2);
                    message[key_no++] = 0;
                    // buff is built as command 80 and kept: its first 18 bytes are rewritten and
                    // reused as the header of every data packet of this file.
                    byte[] buff = BuildMessage(0, 0, 80, length1 + 8, message);
                    byte[] receive = new byte[0];
                    if (!sign.signCommStyle)
                    {
                        receive = tcpData.SendReceive(buff, 80);
                    }
                    else
                    {
                        _modbus.SendToRead(buff, 2000, ref receive);
                    }
                    int HeaderIndex;
                    try
                    {

                        // The reply frame is found by its first 0x55 byte, and the start is
                        // accepted only if the byte 11 places after it is 0x05. A reply too short
                        // for that index throws and is reported with its length.
                        HeaderIndex = Array.FindIndex(receive, b => b == 85);
                        if (HeaderIndex == -1)
                        {
                            dic_GetFileMessage._dicFileInfo[i].geterror = true;
                            if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                            {
                                return;
                            }
                            MessageBox.Show(L.Sending_file_failed);
                            continue;
                        }
                        if (receive[HeaderIndex + 11] != 0x05)
                        {
                            dic_GetFileMessage._dicFileInfo[i].geterror = true;
                            if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                            {
                                return;
                            }
                            MessageBox.Show(L.Sending_file_failed);
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        dic_GetFileMessage._dicFileInfo[i].geterror = true;
                        if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                        {
                            return;
                        }
                        MessageBox.Show(L.information_length + receive.Length.ToString());
                        continue;
                    }




                    // Length_message_FD04 starts at the full UTF-8 byte count and drops by 1024
                    // only for each acknowledged full packet; it decides whether the current
                    // packet is full or the final short one.
                    byte[] message_FD04 = Encoding.UTF8.GetBytes(dic_GetFileMessage._dicFileInfo[i].message);
                    int Length_message_FD04 = message_FD04.Length;
                    //bag：当前包编号ID
                    for (int bag = 1; bag < dic_GetFileMessage._dicFileInfo[i].Tbag + 1; bag++)
                    {
                        // Final short packet: bytes 11 and 12 hold data length + 5, the 5 being
                        // the type byte 0x02, two bytes of packet total and two of packet number,
                        // so 452 data bytes gives 457, 0x01C9. Packet numbers start at 1 and data
                        // comes from offset 1024 × (bag − 1), so for 2500 bytes the third packet
                        // copies 452 bytes from offset 2048.
                        if (Length_message_FD04 < 1024)
                        {
                            buff[11] = (byte)((Length_message_FD04 + 5) >> 8);
                            buff[12] = (byte)(Length_message_FD04 + 5);
                            buff[13] = 0x02;
                            buff[14] = (byte)(dic_GetFileMessage._dicFileInfo[i].Tbag >> 8);
                            buff[15] = (byte)dic_GetFileMessage._dicFileInfo[i].Tbag;
                            buff[16] = (byte)(bag >> 8);
                            buff[17] = (byte)(bag);
                            try
                            {
                                // The packet is 18 header bytes, the data and one checksum byte;
                                // TX_CheckSum is given the whole buffer while its last byte is
                                // still 0.
                                byte[] sendbuff = new byte[18 + 1 + Length_message_FD04];
                                Array.Copy(buff, 0, sendbuff, 0, 18);
                                Array.Copy(message_FD04, 1024 * (bag - 1), sendbuff, 18, Length_message_FD04);
                                sendbuff[sendbuff.Length - 1] = TX_CheckSum(sendbuff);
                                if (!sign.signCommStyle)
                                {
                                    tcpData.SendMess(sendbuff);
                                }
                                else
                                {
                                    _modbus.SendMess(sendbuff);
                                }
                            }
                            catch (Exception ex)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;

                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Single_1024);
                                continue;
                            }


                            if (!sign.signCommStyle)
                            {
                                receive = tcpData.ReceiveMess();
                            }
                            else
                            {
                                // The _modbus reply is read after a fixed 2-second wait, asking
                                // GetMess for 19 bytes; the TCP path reads with ReceiveMess
                                // directly.
                                Thread.Sleep(2000);
                                receive = _modbus.GetMess(19);
                            }
                            if (receive.Length == 0)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Return0 + "0" + L.Sending_file_failed);
                                continue;
                            }

                            try
                            {
                                // An acknowledgement is a frame whose 0x55 header is followed by
                                // 0x03 eleven bytes later and 0x01 sixteen bytes later; on this
                                // last packet the missing-header and wrong-reply paths still reach
                                // the bag update below, unlike the paths that continue.
                                HeaderIndex = Array.FindIndex(receive, b => b == 85);
                                if (HeaderIndex == -1)
                                {
                                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                    if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                    {
                                        return;
                                    }
                                    MessageBox.Show(L.Sending_file_failed);
                                }
                                else if (receive[HeaderIndex + 11] == 0x03 && receive[HeaderIndex + 16] == 0x01)
                                {
                                }
                                else
                                {
                                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                    if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                    {
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Return0 + receive.Length.ToString());
                                continue;
                            }
                        }
                        else
                        {
                            try
                            {
                                // 0x04 0x05 is 1029, the 1024 data bytes + 5.
                                buff[11] = 0x04;
                                buff[12] = 0x05;
                                buff[13] = 0x02;
                                buff[14] = (byte)(dic_GetFileMessage._dicFileInfo[i].Tbag >> 8);
                                buff[15] = (byte)dic_GetFileMessage._dicFileInfo[i].Tbag;
                                buff[16] = (byte)(bag >> 8);
                                buff[17] = (byte)(bag);
                                // 18 header bytes + 1024 data bytes + 1 checksum byte give 1043.
                                byte[] sendbuff = new byte[18 + 1024 + 1];
                                Array.Copy(buff, 0, sendbuff, 0, 18);
                                Array.Copy(message_FD04, 1024 * (bag - 1), sendbuff, 18, 1024);
                                sendbuff[sendbuff.Length - 1] = TX_CheckSum(sendbuff);
                                if (!sign.signCommStyle)
                                {
                                    tcpData.SendMess(sendbuff);
                                }
                                else
                                {
                                    _modbus.SendMess(sendbuff);
                                }
                            }
                            catch (Exception ex)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Single_1024issue);
                                continue;
                            }


                            if (!sign.signCommStyle)
                            {
                                receive = tcpData.ReceiveMess();
                            }
                            else
                            {
                                Thread.Sleep(2000);
                                receive = _modbus.GetMess(19);
                            }
                            if (receive.Length == 0)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Return0issue + "0" + L.Sending_file_failed);
                                continue;
                            }

                            try
                            {
                                HeaderIndex = Array.FindIndex(receive, b => b == 85);
                                if (HeaderIndex == -1)
                                {
                                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                    if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                    {
                                        return;
                                    }
                                    MessageBox.Show(L.Sending_file_failed);
                                    break;
                                }
                                else if (receive[HeaderIndex + 11] == 0x03 && receive[HeaderIndex + 16] == 0x01)
                                {
                                    // Only an acknowledged full packet lowers the remaining count,
                                    // which is what sizes the final short packet. So a packet not
                                    // acknowledged ends this file, as SYS.json ends the send.
                                    Length_message_FD04 -= 1024;
                                }
                                else
                                {
                                    dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                    if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                    {
                                        return;
                                    }
                                    MessageBox.Show(L.Sending_file_failed);
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                dic_GetFileMessage._dicFileInfo[i].geterror = true;
                                if (dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                                {
                                    return;
                                }
                                MessageBox.Show(L.Return0issue + receive.Length.ToString());
                                continue;
                            }
                        }
                        // Stores the packet number just handled in the entry that TemplateGetForm
                        // was also given.
                        dic_GetFileMessage._dicFileInfo[i].bag = bag;
                    }

                }
            }
            catch (Exception ex)
            {
                // An unexpected exception leaves the file loop, so later files are not tried; for
                // SYS.json it returns without a message, otherwise it reports the file and goes on
                // to set sign_getfile_finish.
                if (in_file_name == "SYS.json")
                {
                    return;
                }
                MessageBox.Show(ex.ToString() + "\r\n file:" + in_file_name + " " + L.Sending_file_failed);
            }
            // Reached once every file has been tried, or after an exception on a file other than
            // SYS.json.
            TemplateGetForm.sign_getfile_finish = true;
        }


        #endregion
    }
}
