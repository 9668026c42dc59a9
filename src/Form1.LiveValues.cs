/*
 * Shows the gateway's live values in the main form. A topology reply is parsed into the
 * port/device tree treeView4 and into _dicfresh, whose keys match the node indexes. A status
 * request then fills each device's online flag and value count. When a device node is selected, a
 * background thread runs ReadDeviceLoop, which reads that device's values in chunks into
 * _freshdata (under its lock), and timer1 copies them into the grids. Threads are coordinated
 * through sign: ReadDeviceLoop runs while ReadInfo is false, readers are stopped by flipping it
 * and joining, ReadHeart marks a started reader, and GetMessageFailed counts failed reads for
 * timer2 to act on. The rest covers firmware update, disconnect, factory reset, Aport dialog
 * callbacks, project export and small menu handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using LitJson;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.DALVEREX100;
using WindowsFormsApp2.Tcp;
using WindowsFormsApp2.ReadAllTime;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        #region 网关拓扑分析
        /// <summary>
        /// Parses a topology reply: byte 15 is the port count P, then P 20-byte port names from
        /// byte 16, then 20 per-port device-count bytes, then one 20-byte name per device. Example
        /// with P=2 and counts 3 and 1: the counts sit at bytes 56–75, giving 4 devices, and Getmes
        /// is 2+40+20+80 = 142 bytes copied from byte 14, so Getmes[1] equals P. Each stage shows
        /// the raw message through showMess and returns on an index error.
        /// </summary>
        private void AnalysisTopology(byte[] GetMessage)  //网关拓扑分析封装
        {
            List<String> _list_ReadPortName = new List<String>();
            List<int> _Portdevcount = new List<int>();
            List<String> _list_ReadDevName = new List<String>();

            int port = 0;
            int tal_dev = 0;
            try
            {
                port = GetMessage[15];
            }
            catch (Exception)
            {
                MessageBox.Show("error portcount:"+showMess(GetMessage));
                return;
            }

            try
            {
                // Exactly 20 count bytes are read whatever P is. Their sum is the device count
                // that sizes the name area.
                for (int i = 0; i < 20; i++)
                {
                    _Portdevcount.Add(GetMessage[16 + 20 * port + i]);
                    tal_dev += GetMessage[16 + 20 * port + i];
                }
            }
            catch (Exception)
            {
                MessageBox.Show("error devcount:" + showMess(GetMessage));
                return;
            }
            byte[] Getmes;

            Getmes = new byte[2 + 20 * port + 20 + 20 * tal_dev];

            try
            {
                // Copying from byte 14 makes Getmes offsets 14 less than GetMessage offsets. A
                // reply shorter than the computed length throws here.
                Array.Copy(GetMessage, 14, Getmes, 0, Getmes.Length);
            }
            catch (Exception)
            {
                MessageBox.Show("error port:" + showMess(GetMessage));
                return;
            }
            try
            {
                // Port names start at Getmes offset 2, 20 bytes each. Each field is decoded whole,
                // so any zero padding stays in the text put on the tree.
                for (int j = 0; j < Getmes[1]; j++)
                {
                    byte[] _readPortName = new byte[20];
                    Array.Copy(Getmes, 2 + 20 * j, _readPortName, 0, 20);
                    _list_ReadPortName.Add(Encoding.UTF8.GetString(_readPortName));
                }

                for (int j = 0; j < tal_dev; j++)
                {
                    byte[] _readDevName = new byte[20];
                    // Device names follow the port names and the 20 count bytes, hence the extra
                    // 20 in the offset. They are stored in one run, port after port.
                    Array.Copy(Getmes, 2 + 20 * j + Getmes[1] * 20 + 20, _readDevName, 0, 20);
                    _list_ReadDevName.Add(Encoding.UTF8.GetString(_readDevName));
                }
                // The tree and _dicfresh are cleared only after every name has been parsed, so a
                // malformed reply leaves the previous tree in place.
                treeView4.Nodes.Clear();
                _dicfresh.Clear();
            }
            catch (Exception)
            {
                MessageBox.Show("error dev:" + showMess(GetMessage));
                return;
            }


            try
            {
                // devcountindex walks the flat device-name list. Each port takes as many names as
                // its count byte says.
                int devcountindex = 0;
                //AddNode& dicMethod新建树及字典
                for (int i = 0; i < _list_ReadPortName.Count; i++)
                {
                    TreeNode deviceNode = new TreeNode();
                    deviceNode.Text = _list_ReadPortName[i];
                    Dictionary<int, devinfo> treedic_dev = new Dictionary<int, devinfo>();  //子树字典

                    for (int j = 0; j < _Portdevcount[i]; j++)
                    {
                        TreeNode treeNode = new TreeNode();
                        treeNode.Text = _list_ReadDevName[devcountindex++];
                        deviceNode.Nodes.Add(treeNode);
                        devinfo devinfo = new devinfo();
                        devinfo.devname = treeNode.Text;
                        treedic_dev.Add(j, devinfo);
                    }
                    treeView4.Nodes.Add(deviceNode);
                    // Outer and inner keys equal the tree node indexes. freshtranimage and
                    // treeView4_AfterSelect index the tree and _dicfresh by the same numbers.
                    _dicfresh.Add(i, treedic_dev);
                }
                treeView4.ExpandAll();

                // With the indexes at -1, no device is selected against the rebuilt tree until a
                // node is chosen again.
                freshdevindex = -1;
                freshportindex = -1;
            }
            catch (Exception ee)
            {
                MessageBox.Show("error tree:"+ee.ToString());
            }

        }
        #endregion

        #region 刷新数据表数据
        /// <summary>
        /// Full refresh: it stops the background readers, blanks the live table, reads the
        /// topology, rebuilds the tree, reads per-device status and then calls ThreadTranStatue. A
        /// failed stage shows a message and returns, which leaves the readers stopped.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            if (!CheckLink()) return;

            // ReadHeart is cleared so freshtran can start a new reader later. ReadDeviceLoop loops
            // only while ReadInfo is false, so toggling it from false ends that loop. The joins
            // block the UI thread until those threads have returned.
            sign.ReadHeart = false;
            sign.ReadInfo = !sign.ReadInfo;
            if (GetTopoInfo != null) GetTopoInfo.Join();
            if (GetTopoDevInfo != null) GetTopoDevInfo.Join();
            if (getheartinfo != null) getheartinfo.Join();

            timer1.Enabled = false;

            // The table is redrawn with 37 blank rows, the same count used when a port node is
            // selected.
            _freshdata.Clear();
            Draw_freshtable(37);
            freshdevname = "";
            Thread.Sleep(300);

            // 刷新树状菜单
            byte[] Getmess = new byte[0];
            // ReadTopology fills Getmess through ref, and the reply is parsed only when it returns
            // true.
            if (ReadTopology(ref Getmess))
            {
                AnalysisTopology(Getmess);
            }
            else
            {
                MessageBox.Show(L.TOPONo_message_received);
                return;
            }

            // 刷新树状菜单状态
            try
            {
                // The status reply is mapped onto the _dicfresh entries that AnalysisTopology has
                // just rebuilt, so this step must follow it.
                if (fresh_alltimeread())
                {
                    freshtranimage();
                }
                else
                {
                    MessageBox.Show(L.TOPO_statueNo_message_received);
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(L.Data_parsing_error);
                return;
            }
            ThreadTranStatue();
        }
        #endregion

        #region 刷新设备数据
        /// <summary>
        /// Asks the gateway for every device's state and fills devstatue and datasum of each
        /// _dicfresh entry from the reply. It returns false on a reply under 10 bytes or on any
        /// exception, which is shown.
        /// </summary>
        private bool fresh_alltimeread()
        {
            try
            {
                byte[] Data = new byte[1];
                Data[0] = 0;
                // This is the five-argument BuildMessage overload, not the frame builder further
                // down. The reply comes over TCP or over the serial Modbus link, depending on
                // signCommStyle.
                byte[] send = BuildMessage(0, 0, 15, 1, Data);
                byte[] data = new byte[0];
                if (!sign.signCommStyle)
                {
                    data = tcpData.SendReceive_AllTimeRead(send, 15);
                }
                else
                {
                    _modbus.Read(send, 1000, ref data);
                }

                // The counter shown by timer1_Tick goes up for every request, before the length
                // check, so short replies are counted too.
                freshmessagecount += 1; //读报文计数
                if (data.Length < 10)
                {
                    return false;
                }
                // Device entries start at byte 16, two bytes each. They are taken in _dicfresh's
                // enumeration order, port by port as AnalysisTopology added them, so that order
                // must match the gateway's.
                int datacount = 16;
                foreach (int port in _dicfresh.Keys)
                {
                    foreach (int dev in _dicfresh[port].Keys)
                    {
                        // A nonzero low nibble in the first byte means online.
                        _dicfresh[port][dev].devstatue = (data[datacount] & 0x0f) == 0 ? false : true;
                        // The high nibble of the first byte and the whole second byte form a
                        // 12-bit value count, read left to right so that the first ++ moves to the
                        // second byte. Example: 0x31, 0x2C gives 3*256+44 = 812.
                        _dicfresh[port][dev].datasum = (data[datacount++] >> 4) * 256 + data[datacount++];
                    }
                }
                return true;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());
                return false;
            }
        }
        #endregion

        #region 选取拓扑设备
        /// <summary>
        /// A port node (level 0) stops device reading and hands over to ThreadTranStatue. A device
        /// node (level 1) records the selection and restarts ReadDeviceLoop for that device.
        /// </summary>
        private void treeView4_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView4.SelectedNode.Level == 0)
            {
                // Setting ReadInfo to true ends ReadDeviceLoop, and the join on GetTopoDevInfo
                // below waits for it. ReadInfo goes back to false only after that join.
                sign.ReadInfo = true;
                sign.ReadHeart = false;
                timer1.Enabled = false;
                lock (_freshdata) _freshdata.Clear(); // the reader is joined only below
                Draw_freshtable(37);
                timer1.Enabled = true;

                if (GetTopoDevInfo != null) GetTopoDevInfo.Join();
                sign.ReadInfo = false;
                if (GetTopoInfo != null) GetTopoInfo.Join();
                ThreadTranStatue();
            }
            else if (treeView4.SelectedNode.Level == 1)
            {
                // The names are copied into SyncReaddata's request frame, and the indexes pick
                // this device's entry in _dicfresh.
                freshdevname = treeView4.SelectedNode.Text;
                freshportname = treeView4.SelectedNode.Parent.Text;
                freshdevindex = treeView4.SelectedNode.Index;
                freshportindex = treeView4.SelectedNode.Parent.Index;

                // The table gets one row per value the gateway reported for this device (datasum).
                // It is drawn before the link is checked.
                Draw_freshtable(_dicfresh[freshportindex][freshdevindex].datasum);

                if (!CheckLink()) return;
                sign.ReadHeart = false;
                sign.ReadInfo = false;
                // Setting ReadInfo ends the running ReadDeviceLoop before the join. It is set back to
                // false afterwards so the new reader started by freshtran keeps looping.
                if (GetTopoInfo != null) sign.ReadInfo = true; //去暂停查询在线端口数据
                if (GetTopoDevInfo != null) GetTopoDevInfo.Join();

                // Entries from the previous device are dropped once its reader has been joined, so
                // only the new device's values appear.
                _freshdata.Clear();
                sign.ReadInfo = false;
                // The reader starts only for devices whose icon was set by freshtranimage (9
                // online, 10 offline). Both states are handled the same way.
                if (treeView4.SelectedNode.ImageIndex == 9)
                {
                    freshtran();
                    timer1.Enabled = true;
                }
                else if (treeView4.SelectedNode.ImageIndex == 10)
                {
                    freshtran();
                    timer1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Copies each device's online flag to its tree icon: image 9 when devstatue is true, 10
        /// otherwise, for both the normal and the selected state. Nodes are indexed by _dicfresh
        /// keys, so the tree and the dictionary must keep the shape AnalysisTopology gave them.
        /// </summary>
        private void freshtranimage()
        {
            foreach (int port in _dicfresh.Keys)
            {
                foreach (int dev in _dicfresh[port].Keys)
                {
                    treeView4.Nodes[port].Nodes[dev].ImageIndex = _dicfresh[port][dev].devstatue ? 9 : 10;
                    treeView4.Nodes[port].Nodes[dev].SelectedImageIndex = _dicfresh[port][dev].devstatue ? 9 : 10;
                }
            }
        }
        #endregion


        #region 刷新数据
        /// <summary>
        /// Reads all values of one device in chunks of up to 50 and stores each name with its float
        /// value and local read time in _freshdata. The number of requests is datasum/50 rounded
        /// up: 120 values give 2 + 1 = 3 requests, of 50, 50 and 20. With datasum 0 no request is
        /// sent and true is returned.
        /// </summary>
        private bool SyncReaddata(String port, String dev, int portindex, int devindex)
        {
            byte onetimefresh = 50;  //一次读多少条
            int tatalsumredvalue = _dicfresh[portindex][devindex].datasum; //总共多少条读取值
            int remainder = tatalsumredvalue / onetimefresh;
            int freshfinalremainder = tatalsumredvalue % onetimefresh == 0 ? 0 : 1;
            int freshtime = remainder + freshfinalremainder; //需要读取次数
            // Request body: byte 0 is 1, bytes 1–20 hold the port name and 21–40 the device name.
            // Byte 41 holds the low 8 bits of the start index. Byte 42 holds the chunk size in its
            // low 6 bits and bits 8–9 of the start index in its top 2 bits.
            byte[] data = new byte[43];
            data[0] = 0x01;
            char[] portname = port.ToCharArray();

            for (int i = 0; i < 20; i++)
            {

                // Each char is cast to byte, which keeps only its low 8 bits. Names longer than 20
                // are cut and shorter ones are zero-filled.
                if (i < portname.Length)
                    data[i + 1] = (byte)portname[i];
                else
                    data[i + 1] = 0x00;
            }

            char[] devname = dev.ToCharArray();
            for (int i = 0; i < 20; i++)
            {
                if (i < devname.Length)
                    data[i + 21] = (byte)devname[i];
                else
                    data[i + 21] = 0x00;
            }

            for (int i = 0; i < freshtime; i++)  //读多少次
            {
                int startredvalue = i * onetimefresh;
                data[41] = (byte)startredvalue;
                // Example: chunk 6 starts at 300, so byte 41 is 300 mod 256 = 44 and 300/256 = 1
                // shifts to 0x40. A full chunk of 50 (0x32) then makes byte 42 0x72. The last
                // chunk's size is the total minus the earlier chunks.
                byte hight = (byte)((i == freshtime - 1 ? tatalsumredvalue - (freshtime - 1) * onetimefresh : onetimefresh) | ((startredvalue / 256) << 6)); //需要取几次0-49

                data[42] = hight;
                byte[] send = BuildMessage(0, 0, 15, data.Length, data);
                byte[] temp = new byte[0];

                if (!sign.signCommStyle)
                {
                    temp = tcpData.SendReceive_AllTimeRead(send, 15);
                }
                else
                {
                    _modbus.Read(send, 2500, ref temp);
                }

                // A short reply counts as a failure and the loop moves on to the next chunk.
                // timer2_Tick disconnects once three failures in a row build up, and any good
                // reply resets the count.
                if (temp.Length < 10)
                {
                    sign.GetMessageFailed++;
                    continue;
                }
                try
                {
                    sign.GetMessageFailed = 0;
                    freshmessagecount += 1; //读报文计数

                    // Masking with 63 removes the start-index bits and leaves the record count
                    // requested for this chunk.
                    hight &= 63;
                    byte[] _data = new byte[22 * hight];
                    // Records start at reply byte 57, 22 bytes each: an 18-byte UTF-8 name, then 4
                    // bytes passed to Fun_ByteToFloat. A reply too short for the requested count
                    // throws and lands in the catch below.
                    Array.Copy(temp, 57, _data, 0, _data.Length);

                    for (int j = 0; j < hight; j++)
                    {
                        byte[] _buf = new byte[22];
                        byte[] nonename = new byte[18];
                        Array.Copy(_data, 22 * j, _buf, 0, _buf.Length);
                        Array.Copy(_buf, 0, nonename, 0, nonename.Length);
                        string message = Encoding.UTF8.GetString(nonename);
                        float _Btemp = _DeviceParaAnalysis.Fun_ByteToFloat(_buf[18], _buf[19], _buf[20], _buf[21]);
                        // Each entry holds a single value-to-timestamp pair, so a newer read
                        // replaces the whole inner dictionary.
                        Dictionary<float, string> _floatval = new Dictionary<float, string>() { { _Btemp, DateTime.Now.ToString() } };
                        // Names made only of zero bytes are skipped. Other names are keyed as
                        // decoded, padding included, so a repeated name overwrites its earlier
                        // entry.
                        if (message.Replace("\0", "") != "")
                        {
                            lock (_freshdata)
                            if (!_freshdata.ContainsKey(message))
                            {
                                _freshdata.Add(message, _floatval);
                            }
                            else
                            {
                                _freshdata[message] = _floatval;
                            }
                        }
                    }
                }
                catch (Exception)
                {

                    // Returning false leaves ReadDeviceLoop() on this step, so the whole read is retried on
                    // its next pass.
                    return false;
                }
            }
            return true;
        }


        #region 数据表操作
        /// <summary>
        /// Rebuilds dataGridViewX9 with that many blank rows. The row != 0 guard is needed because
        /// Rows.Add(int) rejects counts below 1. Sorting is turned off so rows stay where
        /// timer1_Tick writes them, and even rows are tinted AliceBlue.
        /// </summary>
        private void Draw_freshtable(int row)
        {
            dataGridViewX9.Rows.Clear();
            dataGridViewX9.EditMode = DataGridViewEditMode.EditOnEnter;
            if (row != 0) dataGridViewX9.Rows.Add(row);

            for (int i = 0; i < dataGridViewX9.Columns.Count; i++)
            {
                dataGridViewX9.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable; //按照某一列排序
            }

            for (int i = 0; i < dataGridViewX9.RowCount; i++)
            {
                for (int j = 0; j < dataGridViewX9.ColumnCount; j++)
                {
                    if (i % 2 == 0) dataGridViewX9.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;
                }
            }
        }


        #endregion


        /// <summary>
        /// Same layout routine as Draw_freshtable, applied to dataGridViewX10.
        /// </summary>
        private void Draw_testpoint(int row)
        { 
            dataGridViewX10.Rows.Clear();
            dataGridViewX10.EditMode = DataGridViewEditMode.EditOnEnter;
            if (row != 0) dataGridViewX10.Rows.Add(row);

            for (int i = 0; i < dataGridViewX10.Columns.Count; i++)
            {
                dataGridViewX10.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable; //按照某一列排序
            }

            for (int i = 0; i < dataGridViewX10.RowCount; i++)
            {
                for (int j = 0; j < dataGridViewX10.ColumnCount; j++)
                {
                    if (i % 2 == 0) dataGridViewX10.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;
                }
            }
        }


        #endregion


        #region 定时计数器获取数据
        /// <summary>
        /// Copies the live values, the capture counters and the forwarding status into the grids,
        /// but only while the real-time tab is selected. The timer stays off while the grids are
        /// filled and is switched back on at the end.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tabControl3.SelectedTab.Text == L.Real_time_data)
            {
                timer1.Enabled = false;
                label9.Text = L.Device_Status_successfulrequests + freshmessagecount.ToString();

                int _count = 0;
                // These are the same dictionaries, not copies. Keys are listed first so that rows
                // are filled from a fixed snapshot of names; the reader thread writes _fresh under
                // its lock, so each value is taken under it too.
                Dictionary<string, Dictionary<float, string>> _fresh = _freshdata;
                Dictionary<string, DataCapture> _testpoint = _dicDataCapture;
                Dictionary<string, ForwardingScheme> _fresh_tran = _dictranstatue;

                //记录_fresh中key数
                List<string> freshpointkey = new List<string>();
                lock (_fresh) foreach (string m in _fresh.Keys)
                {
                    freshpointkey.Add(m);
                }
                // The grid only grows here. Redrawing clears all rows, which are then refilled
                // below from row 0 in key order.
                if (dataGridViewX9.Rows.Count < _fresh.Count) //少于 则增加
                {
                    Draw_freshtable(_fresh.Count);
                }

                foreach (string m in freshpointkey)
                {
                    Dictionary<float, string> _m;
                    lock (_fresh) _m = _fresh[m];
                    // Each inner dictionary holds the single pair from SyncReaddata, so each name
                    // fills one row: name in column 0, value in column 1, time in column 3.
                    foreach (KeyValuePair<float, string> n in _m)  //刷新用实时值
                    {
                        dataGridViewX9.Rows[_count].Cells[0].Value = m;
                        dataGridViewX9.Rows[_count].Cells[1].Value = n.Key.ToString();
                        dataGridViewX9.Rows[_count++].Cells[3].Value = n.Value;
                    }
                }



                // dataGridViewX11 lists capture entries first and forwarding entries after them,
                // in one run of rows from 0. This method adds no rows, so they must already exist.
                _count = 0;
                foreach (string port in _testpoint.Keys)
                {
                    dataGridViewX11.Rows[_count].Cells[0].Value = port;
                    string messg = L.Packets_Sended + _testpoint[port].sendpackage.ToString() + L.Packets_Received + _testpoint[port].receivepackage.ToString();
                    dataGridViewX11.Rows[_count].Cells[1].Value = messg;
                    _count++;
                }

                foreach (string port in _fresh_tran.Keys)
                {
                    dataGridViewX11.Rows[_count].Cells[0].Value = port;
                    string messg = L.Connection_status + _fresh_tran[port].linkstatue + L.Packets_Sended + _fresh_tran[port].sendpackage.ToString() + L.Packets_Received + _fresh_tran[port].receivepackage.ToString() + L.Last_Connection_Time + _fresh_tran[port].lastlinktime;
                    dataGridViewX11.Rows[_count].Cells[1].Value = messg;
                    _count++;
                }
                timer1.Enabled = true;
            }
        }
        #endregion

        #region 刷新通讯状态数据
        /// <summary>
        /// Starts ReadDeviceLoop on GetTopoDevInfo and sets ReadHeart once the thread is running. A
        /// second call does nothing until some caller clears ReadHeart.
        /// </summary>
        private void freshtran()  //开启刷新信道数据
        {
            if (!sign.ReadHeart)
            {
                Thread.Sleep(200);
                GetTopoDevInfo = new Thread(new ThreadStart(() => ReadDeviceLoop()));

                GetTopoDevInfo.Start();
                sign.ReadHeart = true;
            }
        }

        /// <summary>
        /// Cycles through four reads, one every 100 ms: SyncReaddata for the selected device, then
        /// ReadGatherInfo, ReadTranInfo and GetHeartInfo. A step that returns false runs again on
        /// the next pass, so sel_readData moves forward only on success and wraps from 3 to 0.
        /// ReadInfo is checked only between steps, so a stop waits for the running step to finish.
        /// sel_readData is not reset, so a new loop resumes where the last one stopped.
        /// </summary>
        private void ReadDeviceLoop()
        {
            while (!sign.ReadInfo)
            {
                Thread.Sleep(100);

                switch (sel_readData)
                {
                    case 0:
                        if (SyncReaddata(freshportname, freshdevname, freshportindex, freshdevindex)) sel_readData = 1;
                        break;
                    case 1:
                        if (ReadGatherInfo()) sel_readData = 2;
                        break;
                    case 2:
                        if (ReadTranInfo()) sel_readData = 3;
                        break;
                    case 3:
                        if (GetHeartInfo()) sel_readData = 0;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion


        #region 刷新配置设备树状菜单
        private void treeView3_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Stores the gateway name used for saving: the node's own text at level 0, its
            // parent's text at level 1. Deeper levels leave the value unchanged.
            int level = treeView3.SelectedNode.Level;
            if (level == 0)
            {
                sign.saveTempToGateway = treeView3.SelectedNode.Text;
            }
            else if (level == 1)
            {
                sign.saveTempToGateway = treeView3.SelectedNode.Parent.Text;
            }
        }

        //检查设备名是否重复
        private bool CheckDevName(string dev)
        {
            // Returns false on the first device, in any port of the current project, whose devName
            // equals dev (ordinal, case-sensitive comparison). Returns true if none match or there
            // are no ports.
            foreach (string port in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                foreach (string devid in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device.Keys)
                {
                    if (dev == _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device[devid].devName) return false;
                }
            return true;
        }

        //修改设备 展示端口列表
        private void ShowDevList(string port_name)
        {
            int count = 0;
            // Device keys are ordered by devId parsed as an int, so 2 comes before 10. A
            // non-numeric devId throws here.
            var list = from key in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device.Keys
                       orderby Convert.ToInt32(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[key].devId) //order by devId asc
                       select key;

            foreach (string devid in list) //将端口下的设备导出
            {
                int _rowsel;
                _rowsel = 0;
                // Rows are written from row 0 without adding any, so dataGridViewX2 must already
                // have one row per device. The id is shown through Convert.ToUInt16, which throws
                // above 65535.
                dataGridViewX2.Rows[count].Cells[_rowsel++].Value = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].devId).ToString();
                dataGridViewX2.Rows[count].Cells[_rowsel++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].devName;
                dataGridViewX2.Rows[count].Cells[_rowsel++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].serial;
                dataGridViewX2.Rows[count].Cells[_rowsel++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].addr; //设备地址
                dataGridViewX2.Rows[count].Cells[_rowsel++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].loops; //环路
                dataGridViewX2.Rows[count++].Cells[_rowsel++].Value = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port_name]._Gateway_port_list_device[devid].dev_template; //模板
            }
        }


        //根据设备模板添加表格
        private void ShowParaList(List<int> ParaNum_list, string name_model)
        {
            //按照Key 升序排
            ParaNum_list.Sort();

            // ParaNum_list has been sorted in place, so the caller's list changes too. For each
            // number the template's keys are scanned for the same text, so rows come out in
            // ascending number order. Numbers missing from the template produce no row, and a
            // number listed twice fills two rows.
            int count = 0;
            for (int i = 0; i < ParaNum_list.Count; i++)
            {
                foreach (string _paranum in _Project_Gateway._dictionary_Device[Project_name][name_model]._message.Keys)
                {
                    if (_paranum == ParaNum_list[i].ToString()) //确保顺序
                    {
                        int order = 0;
                        dataGridViewX4.Rows[count].HeaderCell.Value = _paranum;
                        // data_name is split on '_': the last part is the data type and the rest
                        // is rejoined as the name. Example: "Temp_A_float" gives type "float" and
                        // name "Temp_A". With no underscore the name is empty and the whole text
                        // is the type.
                        string[] _data_name_list = _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].data_name.Split('_');  //汉字 下划线 名称 这样数据显示
                        string _data_name = String.Join("_", _data_name_list.Take(_data_name_list.Length - 1)); //除开最后的字段,数据类型合并为字符串
                        string _data_type = _data_name_list.Last(); //数据类型
                        dataGridViewX4.Rows[count].Cells[order++].Value = _data_type;
                        dataGridViewX4.Rows[count].Cells[order++].Value = _data_name;
                        dataGridViewX4.Rows[count].Cells[order++].Value = _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].unit;
                        //点表保存
                        dataGridViewX4.Rows[count].Cells[order++].Value = _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].reg_add;
                        // ShowDataViewX4 also receives the row index and returns two display
                        // values for the next two cells.
                        string[] datatype = ShowDataViewX4(_Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].reg_type, _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].endian, count);
                        dataGridViewX4.Rows[count].Cells[order++].Value = datatype[0];
                        dataGridViewX4.Rows[count].Cells[order++].Value = datatype[1];
                        dataGridViewX4.Rows[count].Cells[order++].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].dcm, L.sign);
                        dataGridViewX4.Rows[count].Cells[order++].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].k, L.sign);

                        dataGridViewX4.Rows[count].Cells[order++].Value = _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].fun_num;
                        dataGridViewX4.Rows[count].Cells[order++].Value = _Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].calc;
                        dataGridViewX4.Rows[count++].Cells[order++].Value = _DeviceParaAnalysis.Read_style(_Project_Gateway._dictionary_Device[Project_name][name_model]._message[_paranum].style, L.sign);
                    }
                }
            }
        }
        #endregion


        #region 升级固件

        /// <summary>
        /// Over TCP, the readers are stopped and the update dialog uses the existing connection. If
        /// the dialog reports updatefirewareFinish the status shows not connected; otherwise
        /// heartbeat checking restarts. Over serial, the port is closed so the dialog can open it
        /// with the same settings, and it is reopened on a new thread once the dialog closes.
        /// </summary>
        private void FirewareUpdate()
        {
            if (!sign.signCommStyle)
            {
                if (!CheckLink()) return;
                DisConnectStatue();
                Tcp.FirewareUpdate form_fireware = new Tcp.FirewareUpdate(tcpData, L.sign);
                form_fireware.ShowDialog();

                if (form_fireware.updatefirewareFinish)
                {
                    toolStripStatusLabel1.Text = L.Connection_status + L.connect_failed;
                }
                else
                {
                    ThreadCheckHeartInfo();
                }
            }
            else
            {
                _modbus.Close();
                Tcp.FirewareUpdate form_fireware = new Tcp.FirewareUpdate(protName, bauRate, Paritynum, databit, stopbit, L.sign);
                form_fireware.ShowDialog();
                Thread reopenPort = new Thread(() => _modbus.Open(protName, bauRate, Paritynum, databit, stopbit));
                reopenPort.Start();
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Three or more failed value reads in a row, as counted in SyncReaddata, stop all
            // readers. DisConnectStatue also resets the counter.
            if (sign.GetMessageFailed >= 3)
            {
                DisConnectStatue();
            }

            // The connection label follows HeartInfoTimer: when it is disabled, Link.LinkStatue is
            // cleared and the label shows not connected.
            if (!HeartInfoTimer.Enabled)
            {
                Link.LinkStatue = false;
                toolStripStatusLabel1.Text = L.Connection_status + L.connect_failed;
            }
            else
            {
                toolStripStatusLabel1.Text = L.Connection_status + L.Connected;
                // An empty DeviceTime or DeviceSN is shown as a run of spaces rather than nothing.
                toolStripStatusLabel2.Text = L.Time + (DeviceTime == "" ? "                            " : DeviceTime); //修改底部时间与设备保持一致
                toolStripStatusLabel5.Text = L.SN + (DeviceSN == "" ? "                         " : DeviceSN);
            }
        }


        //断开按键链接时 其他状态
        private void DisConnectStatue()
        {
            // Stops the timers and every reader thread. ReadHeart is cleared before the joins so
            // that freshtran can start a reader again later.
            timer1.Enabled = false;
            HeartInfoTimer.Enabled = false; //先去掉定时线程
            timer3.Enabled = false; //终端常开定时器--固件升级

            sign.GetMessageFailed = 0;
            sign.ReadHeart = false;
            if (getheartinfo != null) getheartinfo.Join();
            // ReadDeviceLoop() exits only when ReadInfo turns true, so flipping it from false ends that loop
            // before the join. Otherwise GetTopoInfo is joined.
            if (sign.ReadInfo)
            {
                sign.ReadInfo = !sign.ReadInfo;
                if (GetTopoInfo != null) GetTopoInfo.Join();
            }
            else
            {
                sign.ReadInfo = !sign.ReadInfo;
                if (GetTopoDevInfo != null) GetTopoDevInfo.Join();
            }
        }


        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            LinkIP();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Readers are stopped and joined first, so those threads have returned before the TCP
            // link or serial port closes.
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
        #endregion

        #region 添加监控列表
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Needs at least one gateway and one under Project_name. Builds a port-to-topology map
            // for the Serial_port dialog and, if the dialog's static key is set, saves each entry
            // of its static _dict back to the project.
            if (_Project_Gateway._dic_GatewayInfo.Count == 0)
            {
                MessageBox.Show(L.Gateway_not_created);
                return;
            }
            else if (!_Project_Gateway._dic_GatewayInfo.ContainsKey(Project_name))
            {
                MessageBox.Show(L.select_gateway);
                return;
            }

            Dictionary<string, string[]> _temp = new Dictionary<string, string[]>();
            foreach (string name_port in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                // A port whose name contains "eth" is included only if its second ':'-separated
                // part is 1: "eth:1" is included, "eth:2" is not, and a name with no ':' throws.
                // Other ports are always included.
                if (name_port.IndexOf("eth") > -1) //判断是否是Eth口 只有第一个Eth端口可以开关
                {
                    UInt16 _switch = Convert.ToUInt16(name_port.Split(':')[1]); //CL端口号
                    string[] name_topo = _Project_Gateway.Get_Gateway_Serial_port(Project_name, name_port);

                    if (_switch == 1) _temp.Add(name_port, name_topo);
                }
                else
                {
                    string[] name_topo = _Project_Gateway.Get_Gateway_Serial_port(Project_name, name_port);
                    _temp.Add(name_port, name_topo);
                }
            }
            Form _f;
            _f = new Serial_port(_temp, L.sign);
            _f.StartPosition = FormStartPosition.CenterParent;
            _f.ShowDialog();
            if (!Serial_port.key) return;
            foreach (string port_key in Serial_port._dict.Keys)
            {
                //调用项目网关下保存 串口状态
                _Project_Gateway.Save_Gateway_Serial_port(Project_name, port_key, Serial_port._dict[port_key]); //项目名称 端口名 虚拟键路
            }
        }
        #endregion

        #region 工程操作
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            GetProject();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // SendProject runs only when ExportProject reports success.
            if (ExportProject()) SendProject(); //项目下载到网关优化
        }

        #endregion


        #region 超级权限
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            Secret get_sc = new Secret(L.sign);
            get_sc._SetSecret += Setsecret;
            get_sc.ShowDialog();
        }

        private void Setsecret(string secret)
        {
            // The secret is stored in lower case.
            supersecret = secret.ToLower();
        }
        #endregion

        #region 协议解析-实时读取数据
        private byte[] BuildMessage(byte CMD, int DataLength, byte[] Data)
        {
            // The frame is AA BB 66, the command, DataLength data bytes and a trailing checksum
            // byte. With DataLength 0, Data is ignored. The checksum byte is still 0 when send is
            // passed to TX_CheckSum.
            byte[] send = new byte[5 + DataLength];

            send[0] = 0xaa;
            send[1] = 0xbb;
            send[2] = 0x66;
            send[3] = CMD;

            // Data must hold at least DataLength bytes. Aport_Write passes 136 of them.
            for (int i = 0; i < DataLength; i++)
            {
                send[4 + i] = Data[i];
            }
            send[send.Length - 1] = TX_CheckSum(send);

            return send;
        }
        #endregion

        #region 读取全时数据
        private void aportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the Aport dialog with the current link state and routes its read, write,
            // polling, connect, scan, restart and firmware requests to the handlers below.
            Aport form_read = new Aport(Link.LinkStatue, L.sign);

            form_read._Aport_Read += Aport_Read;
            form_read._Aport_Write += Aport_Write;
            form_read._Aport_AlltimeRead += Aport_AllTimeRead;

            form_read._Aport_LinkIP += Aport_LinkIP;
            form_read._Aport_BreakIP += Aport_BreakIP;
            form_read._Aport_ScanDev += Aport_ScanDev;

            form_read._Aport_Restart += Aport_Restart;
            form_read._Aport_RestartDelay += Aport_RestartDelay;
            form_read._Aport_FirewareUpdate += Aport_FirewareUpdate;

            form_read.ShowDialog();
        }

        private byte[] Aport_Read()
        {
            // sign_aport100 stays false while this request runs, which makes Aport_AllTimeRead
            // return its one-byte placeholder instead of sending.
            sign.sign_aport100 = false;

            Thread.Sleep(200);
            byte[] Data = new byte[1];
            Data[0] = 0;  //读取全部
            byte[] send = BuildMessage(0x01, 0, Data);
            byte[] data = new byte[0];

            if (!sign.signCommStyle)
            {
                data = tcpData.SendReceive_AllTimeRead(send, 2);
            }
            else
            {
                _modbus.Read(send, 1000, ref data);
            }

            // On a reply under 10 bytes, the one-byte request body {0} is returned in place of a
            // reply, so callers can tell failure by the length.
            if (data.Length < 10)
            {
                MessageBox.Show(L.No_message_received);
                sign.sign_aport100 = true;
                return Data;
            }
            else
            {
                sign.sign_aport100 = true;
                return data;
            }
        }

        private void Aport_Write(byte[] send)
        {
            sign.sign_aport100 = false;

            Thread.Sleep(200);
            // The 136-byte body becomes a 141-byte frame: 5 framing bytes plus the data. A reply
            // of 5 bytes or more counts as success.
            byte[] prj = BuildMessage(0x03, 136, send);
            byte[] data = new byte[0];
            if (!sign.signCommStyle)
            {
                data = tcpData.SendReceive_AllTimeRead(prj, 4);
            }
            else
            {
                _modbus.Read(prj, 1000, ref data);
            }

            if (data.Length < 5)
            {
                MessageBox.Show(L.No_message_received);
            }
            else
            {
                MessageBox.Show(L.Successfully_set);
            }

            sign.sign_aport100 = true;
        }

        private byte[] Aport_AllTimeRead()
        {
            byte[] timedata = new byte[1];
            timedata[0] = 0;

            // Polls only when no Aport read or write is running. Otherwise, and on a reply under 5
            // bytes, the one-byte {0} array is returned.
            if (sign.sign_aport100)
            {
                byte[] send_time = BuildMessage(0x05, 0, timedata);
                byte[] GetMessage_time = new byte[0];
                if (!sign.signCommStyle)
                {
                    GetMessage_time = tcpData.SendReceive_AllTimeRead(send_time, 6);
                }
                else
                {
                    _modbus.Read(send_time, 1000, ref GetMessage_time);
                }

                if (GetMessage_time.Length < 5)
                {
                    return timedata;
                }
                else
                {
                    byte[] _timedata = new byte[136];
                    Array.Copy(GetMessage_time, 4, _timedata, 0, Math.Min(136, GetMessage_time.Length - 4));
                    return GetMessage_time;
                }
            }
            else
            {
                return timedata;
            }
        }

        private bool Aport_LinkIP()
        {
            LinkIP();
            return Link.LinkStatue;
        }

        private void Aport_BreakIP()
        {
            BreakLink();
        }

        private void Aport_ScanDev()
        {
            ScanDev();
        }

        private bool Aport_Restart()
        {
            return RestartDev();
        }

        private void Aport_RestartDelay()
        {

        }

        private void Aport_FirewareUpdate()
        {
            FirewareUpdate();
        }
        #endregion

        #region 网关操作
        private void 恢复出厂设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After confirmation and a link check, the readers are stopped, the reset command is
            // sent, and byte 14 of the reply tells success (0x01) from failure. Both outcomes
            // close the link and mark it disconnected. Only a reply under 10 bytes leaves the link
            // open.
            if (MessageBox.Show(L.restore_factory_issue, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            if (!CheckLink()) return;
            DisConnectStatue();

            byte[] Data = new byte[1];
            Data[0] = 0;  //读取全部
            byte[] send = BuildMessage(0x00, 0, 0x15, 0x01, Data);
            byte[] data = new byte[0];

            if (!sign.signCommStyle)
            {
                data = tcpData.SendReceive_AllTimeRead(send, 0x15);
            }
            else
            {
                _modbus.Read(send, 1000, ref data);
            }

            if (data.Length < 10)
            {
                MessageBox.Show(L.No_message_received);
                return;
            }
            else
            {
                byte[] FG = new byte[1];                                                                        //验证是否还原成功
                Array.Copy(data, 14, FG, 0, 1);

                if (FG[0] == 0x01)
                {
                    frm_BreakLinkIP();
                    Link.LinkStatue = false;
                    toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                    MessageBox.Show(L.Restoring_factory);
                }
                else
                {
                    frm_BreakLinkIP();
                    Link.LinkStatue = false;
                    toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                    MessageBox.Show(L.restore_failed);
                }
            }
        }
        #endregion

        #region DALVEREX100扫描工具
        private void dalveRex100CEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three scan-tool items open the same dialog and differ only in the first
            // constructor argument: 0, 1 or 2.
            DALVEREX100_form dalveRex100_Form = new DALVEREX100_form(0, 0);
            dalveRex100_Form.ShowDialog();
        }

        private void dalveRex1004GToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DALVEREX100_form dalveRex100_Form = new DALVEREX100_form(1, 0);
            dalveRex100_Form.ShowDialog();
        }

        private void dalveRex100WIFIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DALVEREX100_form dalveRex100_Form = new DALVEREX100_form(2, 0);
            dalveRex100_Form.ShowDialog();
        }
        #endregion

        #region 网关并网联动
        private void frm_saveAgain(string projectname)
        {
            // ExportProject works on TotalProject, so it is switched to projectname for the export
            // and put back afterwards.
            string toptoproject = TotalProject;
            TotalProject = projectname;
            ExportProject();
            TotalProject = toptoproject;
        }
        #endregion
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            // The second constructor argument is passed as true. Project creation and the
            // save-again request come back through frm_createproject and frm_saveAgain.
            CreateProject _new = new CreateProject(L.sign, true);
            _new.StartPosition = FormStartPosition.CenterParent; //设置启动位置在主窗体的中间
            _new._createproject += frm_createproject;
            _new._saveAgain += frm_saveAgain;
            _new.ShowDialog();
        }
    }
}
