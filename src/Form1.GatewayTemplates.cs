/*
 * Form1 event handlers that manage a gateway configuration project and exchange frames with the
 * gateway over TCP or a serial Modbus link, chosen by sign.signCommStyle (false means TCP). Menu
 * handlers add rule presets, insert parameter rows, rename gateways and projects, and import a
 * folder of configuration files. A gateway rename re-keys the gateway, rule, transfer, device and
 * transfer-count dictionaries together under the new name. Template menus call CheckLink and
 * DisConnectStatue before any exchange and ThreadCheckHeartInfo once their dialog closes. Frames
 * come from BuildMessage, and each reply is read from its first 0x55 byte. UpdateTemp sends one
 * file as a header frame followed by 1024-byte packets, recording progress in tempbag and
 * tempTbag, while FreshDevTempList and DeleteTemp read and trim the gateway's template list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using dirProject = System.IO.Directory;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Menu entry for closing the project. The same CloseProject routine also runs at the start
        /// of 快速配置 before a new project is built.
        /// </summary>
        private void 关闭项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseProject();
        }
         
        /// <summary>
        /// Resets the form to the no-project state. Pending grid edits are committed first, then
        /// the project is recreated with an empty name, the two "new project" menu items swap
        /// visibility, the dictionaries are cleared and the tree levels and model view are redrawn.
        /// sign.createProject is cleared only at the very end.
        /// </summary>
        private void CloseProject()
        {
            dataGridViewX2.EndEdit(); // an open device cell is written while its project still exists
            frm_BreakLinkIP();
            frm_createproject("");
            // Of the two new-project menu items, only the second stays visible while no project is
            // open.
            新建项目ToolStripMenuItem.Visible = false;
            新建项目ToolStripMenuItem1.Visible = true;
            // The dictionaries are cleared before the redraws so that the trees are rebuilt from
            // empty data.
            ClearDic();
            Draw_level_0();
            Draw_level_1(40);
            Draw_level_2(40);
            DrawNewModel();
            sign.createProject = false;
        }
        /// <summary>
        /// Restarts the heartbeat thread. The template and repair handlers call it once their
        /// transfer is finished.
        /// </summary>
        private void StartHeartInfo()
        {
            ThreadCheckHeartInfo();
        }
        /// <summary>
        /// 如果断连则尝试连接
        /// </summary>
        /// <returns></returns>
        private bool CheckLink()
        {
            // With no link, the caller is stopped: sign.ReadInfo is cleared, the user is told to
            // connect and false comes back. Every menu handler below that talks to the gateway
            // returns at once on false.
            if (!Link.LinkStatue)
            {
                sign.ReadInfo = false;
                MessageBox.Show(L.connect_network);
                return false;
            }
            else
            {
                if (!sign.signCommStyle)//TCP网络心跳超时判断
                {
                    CheckAndRelink();
                }
                // True is returned whenever the link flag was set, whatever CheckAndRelink did on
                // TCP. Serial links skip that check.
                return true;
            }
        }

        #region 规则TreeView区域事件
        /// <summary>
        /// Adds a NORMAL alarm rule with fixed defaults to the current project, and only once at
        /// least one gateway exists. The rule is enabled, uses tid 1, channel 1 and a period of
        /// 100, has an empty sub-device string, and is bound to equipment id 1 and client "0_1".
        /// ShowRuleDev then redraws the rule view.
        /// </summary>
        private void 新增越限报警ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Project_Gateway._dic_GatewayInfo.Count == 0)
            {
                MessageBox.Show(L.Gateway_not_created);
            }
            else
            {
                string SubDev = "";
                Dictory.rulepara eachpara = new Dictory.rulepara();
                eachpara.en = true;
                eachpara.tid = 1;
                eachpara.type = "NORMAL";
                eachpara.mth = "alarm";
                eachpara.ch = 1;
                eachpara.period = 100;
                eachpara.codepro = "currentValue; settingValue;";
                List<int> EquipIds = new List<int> { 1 };
                List<string> Clients = new List<string> { "0_1" };
                dic_Ruledata.AddParaRule(Project_name, SubDev, eachpara, EquipIds, Clients);
                ShowRuleDev();
            }

        }
        /// <summary>
        /// Adds a PID rule of kind "notice" with period 1000 and an empty codepro. Its settings go
        /// in para as semicolon-terminated key:value pairs, and its sub-device string lists two
        /// names split by ';'. The guard, equipment id, client and refresh are the same as for the
        /// alarm preset above.
        /// </summary>
        private void 新增防逆流报警ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Project_Gateway._dic_GatewayInfo.Count == 0)
            {
                MessageBox.Show(L.Gateway_not_created);
            }
            else
            {
                string SubDev = "P;QUpower_per";
                Dictory.rulepara eachpara = new Dictory.rulepara();
                eachpara.en = true;
                eachpara.tid = 1;
                eachpara.type = "PID";
                eachpara.mth = "notice";
                eachpara.ch = 1;
                eachpara.period = 1000;
                eachpara.codepro = "";
                eachpara.para = "inDevId:1;outDevId:1;Alarm2Step:100;Alarm1Step:3;AllEN:1;UpStep:1;target:3;";
                List<int> EquipIds = new List<int> { 1 };
                List<string> Clients = new List<string> { "0_1" };
                dic_Ruledata.AddParaRule(Project_name, SubDev, eachpara, EquipIds, Clients);
                ShowRuleDev();
            }

        }
        /// <summary>
        /// Adds a BIT alarm rule with period 100. Its para holds a bit index of 0 and empty en and
        /// dis values. Everything else matches the other two presets.
        /// </summary>
        private void 新增变位报警ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Project_Gateway._dic_GatewayInfo.Count == 0)
            {
                MessageBox.Show(L.Gateway_not_created);
            }
            else
            {
                string SubDev = "";
                Dictory.rulepara eachpara = new Dictory.rulepara();
                eachpara.en = true;
                eachpara.tid = 1;
                eachpara.type = "BIT";
                eachpara.mth = "alarm";
                eachpara.ch = 1;
                eachpara.period = 100;
                eachpara.codepro = "";
                eachpara.para = "bit:0;en:;dis:;";
                List<int> EquipIds = new List<int> { 1 };
                List<string> Clients = new List<string> { "0_1" };
                dic_Ruledata.AddParaRule(Project_name, SubDev, eachpara, EquipIds, Clients);
                ShowRuleDev();
            }
        }
        /// <summary>
        /// A click on a row header disables the first five entries of contextMenuStrip3, so the
        /// strip must hold at least five items.
        /// </summary>
        private void dataGridViewX3_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            contextMenuStrip3.Items[0].Enabled = false;
            contextMenuStrip3.Items[1].Enabled = false;
            contextMenuStrip3.Items[2].Enabled = false;
            contextMenuStrip3.Items[3].Enabled = false;
            contextMenuStrip3.Items[4].Enabled = false;
        }

        #endregion
        /// <summary>
        /// Menu entry that starts the firmware update routine.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            FirewareUpdate();
        }

        #region 边输区域事件

        /// <summary>
        /// The node under the pointer is selected, and it decides which project is current. A level
        /// 0 node gives its own text and a level 1 node gives its parent's text. Deeper nodes leave
        /// Project_name as it was, yet the rule view is still redrawn. A click on empty space
        /// changes nothing.
        /// </summary>
        private void treeView5_MouseDown(object sender, MouseEventArgs e)
        {
            Point ClickPoint = new Point(e.X, e.Y);
            CurrentNode = treeView5.GetNodeAt(ClickPoint);
            if (CurrentNode != null)//节点不为空才弹出菜单
            {
                treeView5.SelectedNode = CurrentNode;//选中这个节点
                Thread.Sleep(10);
                int nodelevel = treeView5.SelectedNode.Level;
                if (nodelevel == 0)
                {
                    Project_name = treeView5.SelectedNode.Text;
                }
                if (nodelevel == 1)
                {
                    Project_name = treeView5.SelectedNode.Parent.Text;
                }
                ShowRuleDev();
            }
        }
        #endregion
        /// <summary>
        /// Opens the gateway rename dialog modally, centred on this form, with its rename event
        /// routed to frm_RenameGatewayMessage.
        /// </summary>
        private void 修改工程名称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameGateway rename = new RenameGateway("123", L.sign);
            rename.StartPosition = FormStartPosition.CenterParent;//窗体在父窗体中间显示
            rename._RenameGatewayMessage += new RenameGatewayMessage(frm_RenameGatewayMessage);
            rename.ShowDialog();
        }
        private void frm_RenameGatewayMessage(string oldName, string newName)
        {
        }

        /// <summary>
        /// 从excel中导入设备模型
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            //展开用户模版列表
            Read_xls_side();
            // After Read_xls_side, the template tree in treeView3 is rebuilt and fully expanded.
            TempTree();
            this.treeView3.ExpandAll();
        }
        /// <summary>
        /// 边输区面板的刷新菜单
        /// </summary>
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            //展开用户模版列表
            Read_xls_side();
            // The spreadsheet is always reread, but the template tree is rebuilt only while the
            // template-list tab is the selected one.
            if (tabControl3.SelectedTab.Text == L.Template_list)
            {
                TempTree();
                this.treeView3.ExpandAll();
            }
        }
        /// <summary>
        /// Inserts a default parameter row into dataGridViewX5 just after the selected row and
        /// shifts the rows below it down by one. ParaCount holds the number of filled rows. For
        /// example, with 5 filled rows and row 2 selected, rows 3 and 4 move to 4 and 5, and the
        /// new row lands at index 3.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // The limit is checked before ParaCount is raised, so the grid can hold at most 1000
            // filled rows.
            if (ParaCount >= 1000)
            {
                MessageBox.Show(L.maximum_200);
                return;
            }

            //增加来源被删除行的前一行的序号，为插入序号，并强制补0
            int rowselect = 0;
            // With several rows selected, the last one enumerated decides the position. With none
            // selected, the new row goes in at index 1. It goes no further than just after the
            // last filled row, so into an empty grid it goes at index 0.
            foreach (DataGridViewRow dgvRow in dataGridViewX5.SelectedRows)
            {
                rowselect = dgvRow.Index;
            }
            //生成新行数据
            string[] newrowdata = new string[11];
            // L.sign picks the language of the default cell texts, with false giving the Chinese
            // labels and true the English ones. Columns 4 and 5 hold the data type and byte order,
            // which the loop below converts before they are shown.
            if (L.sign == false)
            {
                newrowdata[0] = "1"; newrowdata[1] = "参数"; newrowdata[2] = ""; newrowdata[3] = "0"; newrowdata[4] = "Uint16";
                newrowdata[5] = "H2H1"; newrowdata[6] = "无小数位"; newrowdata[7] = "2位小数"; newrowdata[8] = "3";
                newrowdata[9] = ""; newrowdata[10] = "遥测_数";
            }
            else
            {
                newrowdata[0] = "1"; newrowdata[1] = "para"; newrowdata[2] = ""; newrowdata[3] = "0"; newrowdata[4] = "Uint16";
                newrowdata[5] = "H2H1"; newrowdata[6] = "No decimal"; newrowdata[7] = "2 decimal places"; newrowdata[8] = "3";
                newrowdata[9] = ""; newrowdata[10] = "yc_data";
            }
            // ParaCount is raised first so that ParaCount - 1 is the index of the new last filled
            // row.
            ParaCount++;
            // This clamp keeps the insert position at or before the new last row. In an empty grid
            // ParaCount becomes 1, rowselect becomes -1 and the row is written at index 0.
            if (rowselect > ParaCount - 2) rowselect = ParaCount - 2;
            // A grid row is added only when the grid has no row at index ParaCount - 1 yet.
            if (dataGridViewX5.Rows.Count <= ParaCount) dataGridViewX5.Rows.Add(1);
            dataGridViewX5.Rows[ParaCount - 1].ReadOnly = false;
            //移动数据
            for (int i = ParaCount - 1; i > rowselect + 1; i--)
            {
                // All 11 columns are copied from the row above. Columns 4 and 5 are not copied as
                // text; they are rebuilt together from the row above.
                for (int k = 0; k < 11; k++)
                {
                    // Any other column is copied as its raw cell value.
                    if (k != 4 && k != 5)
                    {
                        dataGridViewX5.Rows[i].Cells[k].Value = dataGridViewX5.Rows[i - 1].Cells[k].Value;
                    }
                    else
                    {
                        string[] datatype = new string[2];
                        // ToString needs a value in cells 4 and 5 of every row being shifted; an
                        // empty cell there throws.
                        string _datatype = dataGridViewX5.Rows[i - 1].Cells[4].Value.ToString();
                        string _datapoint = dataGridViewX5.Rows[i - 1].Cells[5].Value.ToString();
                        // AnalysisData turns the display text into two values, and only the first
                        // two entries are kept. ShowDataViewX5 then turns them back into the text
                        // used for the target row i.
                        Array.Copy(AnalysisData(_datatype, _datapoint), 0, datatype, 0, 2);
                        string[] newtype = ShowDataViewX5(datatype[0], datatype[1], i);
                        dataGridViewX5.Rows[i].Cells[4].Value = newtype[0];
                        dataGridViewX5.Rows[i].Cells[5].Value = newtype[1];
                    }
                }
            }
            //写入新行数据
            for (int i = 0; i < 11; i++)
            {
                // The new row is written the same way: plain columns directly, and type and byte
                // order through the same two-step conversion for row rowselect + 1.
                if (i != 4 && i != 5)
                {
                    dataGridViewX5.Rows[rowselect + 1].Cells[i].Value = newrowdata[i];
                }
                else
                {
                    string[] datatype = new string[2];
                    string _datatype = newrowdata[4];
                    string _datapoint = newrowdata[5];
                    Array.Copy(AnalysisData(_datatype, _datapoint), 0, datatype, 0, 2);
                    string[] newtype = ShowDataViewX5(datatype[0], datatype[1], rowselect + 1);
                    dataGridViewX5.Rows[rowselect + 1].Cells[4].Value = newtype[0];
                    dataGridViewX5.Rows[rowselect + 1].Cells[5].Value = newtype[1];

                }
            }
            // Row headers are renumbered from 1 to ParaCount after the shift.
            for (int i = 0; i < ParaCount; i++) dataGridViewX5.Rows[i].HeaderCell.Value = (i + 1).ToString();
        }
        /// <summary>
        /// Opens the transfer scheme editor for the scheme named in modifytrans within the current
        /// project. The clicked cell plays no part in the choice. When the project has no transfer
        /// entry the lookup throws and the handler returns quietly, and an unknown scheme name also
        /// returns. After the modal dialog the transfer view is redrawn and transname is cleared.
        /// </summary>
        private void dataGridViewX7_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Retransmission.Trans transobj;
            try
            {
                if (_DicTransTotal._DicTransTotal[Project_name].ContainsKey(modifytrans))
                {
                    transobj = _DicTransTotal._DicTransTotal[Project_name][modifytrans];
                }
                else
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            Forwarding_scheme_Basic transfer = new Forwarding_scheme_Basic(transobj, L.sign, DeviceStyle);
            transfer.StartPosition = FormStartPosition.CenterParent;
            transfer._ModifyTrans += new ModifyTrans(frm_ModifyTrans);
            transfer.ShowDialog();
            DrawShowTranNow_part();
            transname = "";
        }

        /// <summary>
        /// 修改工程概述
        /// </summary>
        private void 修改项目名称ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rename dialog is built from the gateway dictionary, and its ReNameGateway event
            // runs frm_ReNameGateway.
            ProjectInfo.ReNameProject reNameProject = new ProjectInfo.ReNameProject(_Project_Gateway._dic_GatewayInfo, L.sign);
            reNameProject.StartPosition = FormStartPosition.CenterParent;//窗体在父窗体中间显示
            reNameProject.ReNameGateway += new ProjectInfo.ReNameGateway(frm_ReNameGateway);
            reNameProject.ShowDialog();
        }
        /// <summary>
        /// Re-keys one gateway from oldName to newName in the gateway, rule, transfer, device and
        /// transfer-count dictionaries, in that order, then in InitDev and in the three trees. Each
        /// dictionary must hold oldName and not yet hold newName. Otherwise the exception stops the
        /// rename partway, and the dictionaries handled earlier already use the new key.
        /// </summary>
        private void frm_ReNameGateway(string oldName, string newName)
        {
            //修改网关信息
            _Project_Gateway._dic_GatewayInfo[oldName]._headinfo.confName = newName;
            // Names stored inside the gateway object are updated before it is moved, so the entry
            // under the new key already carries them.
            _Project_Gateway._dic_GatewayInfo[oldName]._basic.name = newName;
            // A Dictionary key cannot be renamed, so the entry is kept, removed under the old key
            // and added back under the new one. The same pattern repeats for each dictionary
            // below.
            Dictory.Project_Gateway_Info project_Gateway_Info = _Project_Gateway._dic_GatewayInfo[oldName];
            _Project_Gateway._dic_GatewayInfo.Remove(oldName);
            _Project_Gateway._dic_GatewayInfo.Add(newName, project_Gateway_Info);
            //修改规则信息
            dic_Ruledata.dic_ruledata[oldName].headInfo.confName = newName;
            // The rule root is moved the same way, after its header name has been set.
            Dictory.RuleRoot ruleroot = dic_Ruledata.dic_ruledata[oldName];
            dic_Ruledata.dic_ruledata.Remove(oldName);
            dic_Ruledata.dic_ruledata.Add(newName, ruleroot);
            //修改转发信息
            Dictionary<string, Retransmission.Trans> dic_TransBasic = _DicTransTotal._DicTransTotal[oldName];
            _DicTransTotal._DicTransTotal.Remove(oldName);
            _DicTransTotal._DicTransTotal.Add(newName, dic_TransBasic);
            //修改设备信息
            Dictionary<string, Dictory.Device_parameter_list> dic_Dev = _Project_Gateway._dictionary_Device[oldName];
            _Project_Gateway._dictionary_Device.Remove(oldName);
            _Project_Gateway._dictionary_Device.Add(newName, dic_Dev);
            //修改转发设备个数信息
            Retransmission.TransCount transCount = _DicTransTotal.transCount[oldName];
            _DicTransTotal.transCount.Remove(oldName);
            _DicTransTotal.transCount.Add(newName, transCount);
            //修改初始信息
            InitDev.ReName(oldName, newName);
            //修改树形菜单
            foreach (TreeNode treeNode in treeView1.Nodes)
            {
                // Only top-level nodes are compared, so a child node whose text equals oldName
                // keeps it.
                if (treeNode.Text == oldName)
                {
                    treeNode.Text = newName;
                }
            }
            foreach (TreeNode treeNode in treeView2.Nodes)
            {
                if (treeNode.Text == oldName)
                {
                    treeNode.Text = newName;
                }
            }
            foreach (TreeNode treeNode in treeView5.Nodes)
            {
                if (treeNode.Text == oldName)
                {
                    treeNode.Text = newName;
                }
            }
            // The current project selection follows the renamed gateway.
            Project_name = newName;
        }

        private void 显示工程概览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The overview dialog gets the gateway dictionary and the transfer dictionary.
            ProjectInfo.Info info = new ProjectInfo.Info(_Project_Gateway._dic_GatewayInfo, _DicTransTotal._DicTransTotal);
            info.ShowDialog();
        }
        /// <summary>
        /// 窗口表头修改
        /// </summary>
        private void 修改项目名称ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The same rename dialog class is built here from the project title string and reports
            // through ReNameProjectInfo.
            ProjectInfo.ReNameProject reNameProject = new ProjectInfo.ReNameProject(TotalProject, L.sign);
            reNameProject.StartPosition = FormStartPosition.CenterParent;//窗体在父窗体中间显示
            reNameProject.ReNameProjectInfo += new ProjectInfo.ReNameProjectInfo(frm_ReNameProjectInfo);
            reNameProject.ShowDialog();
        }
        private void frm_ReNameProjectInfo(string oldName, string newName)
        {
            // The previous title is kept in TotalProject_old.
            TotalProject_old = oldName;
            TotalProject = newName;
            // The user project folder path is recomputed under PathSaveUser for the new name. Only
            // the path string changes here, no folder is created or moved.
            PathSaveUserProject = Path.Combine(PathSaveUser, newName);
            // Each of the three labels shows the localized prefix followed by the new name.
            label1.Text = L.Project_Name + newName;
            label4.Text = L.Project_Name + newName;
            label5.Text = L.Project_Name + newName;
            // Every gateway of the project (there may be none yet) gets the new project name.
            foreach (Dictory.Project_Gateway_Info gateway in _Project_Gateway._dic_GatewayInfo.Values)
                gateway._headinfo.projectName = newName;
        }
        /// <summary>
        /// 获取本地模板文件列表
        /// </summary>
        private Dictionary<string, string> FreshLocalTempName()
        {
            // Maps each file name in the local template folder to its full path. Only the top
            // level of the folder is read, and a missing folder yields an empty map.
            Dictionary<string, string> dic_LocalTempMoudle = new Dictionary<string, string>();
            try
            {
                string aaa = PathSaveIotTemplate;
                // The DirectoryInfo is created before the existence check, and GetFiles runs only
                // when the folder exists.
                DirectoryInfo root = new DirectoryInfo(aaa);
                if (Directory.Exists(aaa))
                {
                    foreach (FileInfo file in root.GetFiles())
                    {
                        // Names inside one folder are unique, so Add meets no duplicate key.
                        dic_LocalTempMoudle.Add(file.Name, file.FullName);//添加本地文件夹中的模板信息
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error the entries added so far are still returned after the message.
                MessageBox.Show("Import local template failed \r\n\r\n " + ex.ToString());
            }
            return dic_LocalTempMoudle;
        }
        /// <summary>
        /// Sends one template file to the gateway: a header frame with its name and size, then the
        /// body in 1024-byte packets. Reading the file happens outside the try, so a read error
        /// reaches the caller. Lines are rejoined with CRLF, so every line, the last one included,
        /// ends in CRLF.
        /// </summary>
        private void UpdateTemp(string tempPath, string temp)
        {
            //读取文件成字符串
            string contentPromptBox = "";
            string tempname = temp;
            using (StreamReader reader = new StreamReader(tempPath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    contentPromptBox += line + "\r\n";
                }
            }
            // Packet count is the content's UTF-8 byte length divided by 1024, rounded up. For
            // example, 2500 bytes give 2 full packets plus 1 partial, so 3 packets.
            byte[] contentbyte = Encoding.UTF8.GetBytes(contentPromptBox);
            tempbag = contentbyte.Length / 1024;
            tempbag += contentbyte.Length % 1024 == 0 ? 0 : 1;//可整除没有多余包，不可整除多余一包
            // tempTbag holds the total number of packets, and tempbag is set to the number of the
            // last packet that finished.
            tempTbag = tempbag;
            try
            {
                #region 发送模板数据包
                //发送全采模板名到网关
                string templatename = tempname;
                int locationR = 0;
                byte[] nameByte = Encoding.UTF8.GetBytes(templatename);
                int nameLen = nameByte.Length;
                int messLen = contentbyte.Length;
                byte[] messbyte = new byte[nameLen + 8];
                // The header payload is one 0x04 byte, a 2-byte big-endian name length, the UTF-8
                // name, a 4-byte big-endian content length and a csv flag, nameLen + 8 bytes in
                // all. For a 5-byte name that makes 13 bytes.
                messbyte[locationR++] = 0x04;//总帧数
                messbyte[locationR++] = (byte)(nameByte.Length >> 8);
                messbyte[locationR++] = (byte)(nameByte.Length);
                for (int i = 0; i < nameByte.Length; i++) messbyte[locationR++] = nameByte[i];
                //最后四个字节为文件长度
                messbyte[locationR++] = (byte)(messLen >> 24);
                messbyte[locationR++] = (byte)(messLen >> 16);
                messbyte[locationR++] = (byte)(messLen >> 8);
                messbyte[locationR++] = (byte)(messLen);
                // The flag is 1 whenever "csv" appears anywhere in the name, not only as the
                // extension.
                messbyte[locationR++] = (byte)(templatename.Contains("csv") ? 1 : 0);//是否是csv, 0是表示文件包大小为1024
                // The header goes out as command 80, built into one frame by BuildMessage.
                byte[] sendmes = BuildMessage(0, 0, 80, nameLen + 8, messbyte);//'0'代表单帧
                byte[] mesrevg = new byte[0];
                // TCP sends and waits through SendReceive with the same command number. Serial
                // uses SendToRead with a 2000 wait value.
                if (!sign.signCommStyle)
                {
                    mesrevg = tcpData.SendReceive(sendmes, 80);
                }
                else
                {
                    byte[] _mesrevg = null;
                    _modbus.SendToRead(sendmes, 2000, ref _mesrevg);
                    mesrevg = _mesrevg;
                }
                //返回信息检验
                try
                {
                    // The reply frame starts at the first 0x55 byte, and byte 11 after it must be
                    // 0x05 to accept the header. A reply too short to reach that byte throws, and
                    // the catch reports its length instead. A header not accepted sends no body.
                    int i = Array.FindIndex<byte>(mesrevg, b => b == 0x55);
                    if (i == -1)
                    {
                        MessageBox.Show(L.Sending_file_failed);
                        return;
                    }
                    else
                    {
                        if (mesrevg[i + 11] != 0x05)
                        {
                            MessageBox.Show(L.Sending_file_failed);
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(L.information_length + mesrevg.Length.ToString());
                    return;
                }
                //发送文件正文
                int bodylenall = contentbyte.Length;//剩余解析长度
                // Packet numbers run from 1 to tempTbag, and each packet's body starts at offset
                // 1024 * (packet - 1). With an empty file tempTbag is 0 and only the header is
                // sent.
                for (int i2 = 1; i2 < tempTbag + 1; i2++)
                {
                    byte[] messbuild = new byte[19];//原始数据包头
                    Array.Copy(sendmes, 0, messbuild, 0, 11);//添加命令index:1b,len:2b,type:2b,Reserved[:2b]
                    // bodylenall falls by 1024 only after a full packet is acknowledged, so a
                    // value below 1024 marks the final short packet. For 2500 bytes it goes 2500,
                    // 1476, 452, and packet 3 carries 452 bytes.
                    if (bodylenall < 1024)
                    {
                        // The header bytes from BuildMessage are reused. Bytes 11-12 hold the body
                        // length plus 5, byte 13 is 0x02, bytes 14-15 the total packet count and
                        // bytes 16-17 this packet's number, all big-endian, so sendmes must be at
                        // least 18 bytes long.
                        sendmes[11] = (byte)((bodylenall + 5) >> 8);
                        sendmes[12] = (byte)((bodylenall + 5));
                        sendmes[13] = 0x02;
                        sendmes[14] = (byte)((tempTbag) >> 8);
                        sendmes[15] = (byte)(tempTbag);
                        sendmes[16] = (byte)(i2 >> 8);
                        sendmes[17] = (byte)(i2);
                        try
                        {
                            // The packet is the 18 header bytes, the body and one checksum byte.
                            byte[] lastbye = new byte[19 + bodylenall];
                            // The 18 header bytes are followed by the body, and the checksum from
                            // TX_CheckSum fills the last byte.
                            Array.Copy(sendmes, 0, lastbye, 0, 18);
                            Array.Copy(contentbyte, 1024 * (i2 - 1), lastbye, 18, bodylenall);
                            // TX_CheckSum gets the whole packet while its last byte is still zero.
                            lastbye[lastbye.Length - 1] = TX_CheckSum(lastbye);
                            if (!sign.signCommStyle)
                            {
                                tcpData.SendMess(lastbye);
                            }
                            else
                            {
                                _modbus.SendMess(lastbye);
                            }
                        }
                        catch (Exception)
                        {
                            // When a send fails, no reply is read for this packet and the loop
                            // goes on to the next one.
                            MessageBox.Show(L.Single_1024);
                            continue;
                        }
                        byte[] mes;
                        if (!sign.signCommStyle)
                        {
                            mes = tcpData.ReceiveMess();
                        }
                        else
                        {
                            // On serial, 19 bytes are requested as the reply.
                            mes = _modbus.GetMess(19);
                        }
                        if (mes.Length == 0)
                        {
                            MessageBox.Show(L.Return0 + "0" + L.Sending_file_failed);
                            continue;
                        }
                        try
                        {
                            // For the short packet the reply only has to contain a 0x55 byte; its
                            // status bytes are not checked.
                            int j = Array.FindIndex<byte>(mes, b => b == 0x55);
                            if (j == -1)
                            {
                                MessageBox.Show(L.Return0 + mes.Length.ToString());
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(L.Return0 + mes.Length.ToString());
                            continue;
                        }
                    }
                    else
                    {
                        try
                        {
                            // For a full packet the length field is fixed at 0x0405, which is
                            // 1029, that is 1024 body bytes plus 5.
                            sendmes[11] = 0x04;
                            sendmes[12] = 0x05;
                            sendmes[13] = 0x02;
                            sendmes[14] = (byte)((tempTbag) >> 8);
                            sendmes[15] = (byte)(tempTbag);
                            sendmes[16] = (byte)(i2 >> 8);
                            sendmes[17] = (byte)(i2);
                            byte[] lastbye = new byte[19 + 1024];
                            Array.Copy(sendmes, 0, lastbye, 0, 18);
                            Array.Copy(contentbyte, 1024 * (i2 - 1), lastbye, 18, 1024);
                            lastbye[lastbye.Length - 1] = TX_CheckSum(lastbye);
                            if (!sign.signCommStyle)
                            {
                                tcpData.SendMess(lastbye);
                            }
                            else
                            {
                                _modbus.SendMess(lastbye);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(L.Single_1024issue);
                            continue;
                        }
                        byte[] mes1;
                        if (!sign.signCommStyle)
                        {
                            mes1 = tcpData.ReceiveMess();
                        }
                        else
                        {
                            mes1 = _modbus.GetMess(19);
                        }
                        if (mes1.Length == 0)
                        {
                            MessageBox.Show(L.Return0issue + "0" + L.Sending_file_failed);
                            continue;
                        }
                        try
                        {
                            int k = Array.FindIndex<byte>(mes1, b => b == 0x55);
                            if (k == -1)
                            {
                                MessageBox.Show(L.Return0 + mes1.Length.ToString());
                                continue;
                            }
                            // A full packet counts as accepted when byte 11 after the 0x55 is 0x03
                            // and byte 16 is 0x01. A reply too short to reach those bytes throws
                            // into the catch below.
                            if (mes1[k + 11] == 0x03 && mes1[k + 16] == 0x01)
                            {
                                bodylenall -= 1024;
                            }
                            else//包量出现错误，需要终止
                            {
                                MessageBox.Show(L.Sending_file_failed);
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(L.Return0issue + mes1.Length.ToString());
                            continue;
                        }
                    }
                    // Every continue above skips this line, so tempbag moves only for packets that
                    // got through their checks.
                    tempbag = i2;//操作了一包数据
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any other error shows the exception with the file name, and the remaining
                // packets are not sent.
                MessageBox.Show(ex.ToString() + "\r\n file:" + tempname + " " + L.Sending_file_failed);
            }
        }
        /// <summary>
        /// Reads the template names stored on the gateway. It first clears the shared file-transfer
        /// table, then sends command 64 with a single 0x01 byte. TCP uses SendReceive and serial
        /// uses Read with 300. An empty reply shows a message and returns an empty list.
        /// </summary>
        private List<string> FreshDevTempList()
        {
            List<string> temp = new List<string>();
            dic_GetFileMessage._dicFileInfo.Clear();
            byte[] getmb = new byte[1];
            getmb[0] = 0x01;
            byte[] getmes = BuildMessage(0, 0, 64, 1, getmb);
            byte[] revmes = new byte[0];
            if (!sign.signCommStyle)
            {
                revmes = tcpData.SendReceive(getmes, 64);
            }
            else
            {
                byte[] _revmes = null;
                _modbus.Read(getmes, 300, ref _revmes);
                revmes = _revmes;
            }
            if (revmes.Length == 0)
            {
                MessageBox.Show(L.Acquisition_failed);
                return temp;
            }
            else
            {
                // Byte 14 of the reply gives the name count. From byte 15 on, each name is one
                // length byte followed by that many UTF-8 bytes. For example, 2, 3, "abc", 2, "xy"
                // gives "abc" and "xy". A length byte limits each name to 255 bytes.
                int tempnum = revmes[14];
                int loca = 15;
                for (int i = 0; i < tempnum; i++)
                {
                    int len = revmes[loca++];
                    byte[] tempname = new byte[len];
                    Array.Copy(revmes, loca, tempname, 0, len);
                    loca += len;
                    //转换字符串
                    string tempst = Encoding.UTF8.GetString(tempname);
                    temp.Add(tempst);
                }
                return temp;
            }
        }
        /// <summary>
        /// Asks the gateway to delete one template. The name is sent as 0x00, a single length byte
        /// and the UTF-8 name, under command 65. A reply longer than 14 bytes with byte 13 equal to
        /// 0x00 counts as success, and any other reply counts as failure.
        /// </summary>
        private void DeleteTemp(string Tempname)
        {
            // Every parenthesised group that contains no parentheses itself is removed from the
            // name before it is sent. For example, "pump(v2).csv" becomes "pump.csv".
            Regex rg = new Regex(@"\([^()]*\)");

            string path = rg.Replace(Tempname, "");
            byte[] nameByte = Encoding.UTF8.GetBytes(path);
            int nameLen = nameByte.Length;
            byte[] mesbyte = new byte[nameLen + 2];
            mesbyte[0] = 0x00;
            // The cast keeps only the low 8 bits of the length.
            mesbyte[1] = (byte)(nameByte.Length);
            for (int i = 0; i < nameByte.Length; i++) mesbyte[i + 2] = nameByte[i];
            byte[] sendmes = BuildMessage(0, 0, 65, nameLen + 2, mesbyte);
            byte[] mesrevg = new byte[0];
            if (!sign.signCommStyle)
            {
                mesrevg = tcpData.SendReceive(sendmes, 65);
            }
            else
            {
                // On serial there is a 100 ms pause before the request, then a Read with 200.
                Thread.Sleep(100);
                byte[] _mesrevg = null;
                _modbus.Read(sendmes, 200, ref _mesrevg);
                mesrevg = _mesrevg;
            }
            if (mesrevg.Length > 14)
            {
                if (mesrevg[13] == 0x00)
                {
                    MessageBox.Show(L.Deletion_successful);
                }
                else
                {
                    MessageBox.Show(L.Deletion_failed);
                }
            }
            else
            {
                MessageBox.Show(L.Deletion_failed);
            }

        }

        /// <summary>
        /// Opens the template manager. After the link check and DisConnectStatue, serial links wait
        /// one second, the packet counters are reset and the gateway's list is fetched. The dialog
        /// gets the local and device lists and calls back into DeleteTemp, UpdateTemp and
        /// FreshDevTempList. The heartbeat thread is restarted only once the dialog closes.
        /// </summary>
        private void 下发模版ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLink()) return;
            DisConnectStatue();
            if (sign.signCommStyle)//串口
            {
                Thread.Sleep(1000);
            }
            tempTbag = 0;
            tempbag = 0;
            List<string> list_deviceTemp = FreshDevTempList();
            Tcp.TempDelete tempDelete = new Tcp.TempDelete(FreshLocalTempName(), list_deviceTemp, L.sign);
            tempDelete._DeleteTemp += new Tcp.DeleteTemp(DeleteTemp);
            tempDelete._UpdateTemp += new Tcp.UpdateTemp(UpdateTemp);
            tempDelete._FreshDevTempList += new Tcp.FreshDevTempList(FreshDevTempList);
            tempDelete.ShowDialog();
            ThreadCheckHeartInfo();
        }

        /// <summary>
        /// Re-sends every template the gateway reports, using the copies in the local template
        /// folder. If any reported name has no local file, the missing names are listed and nothing
        /// is sent. Otherwise the files go through TemplateGetForm, and a finished transfer offers
        /// to restart the gateway.
        /// </summary>
        private void 一键修复ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLink()) return;
            DisConnectStatue();
            if (sign.signCommStyle)//串口
            {
                Thread.Sleep(1000);
            }
            List<string> list_deviceTemp = FreshDevTempList();
            FileInfo[] file;
            // GetFiles throws when the local template folder is missing, and nothing in this
            // handler catches it.
            DirectoryInfo root = new DirectoryInfo(PathSaveIotTemplate);//本应用程序下的记录项目文件的文件夹
            file = root.GetFiles();
            //比对设备端模板和授权端模板
            List<string> list_lackTemp = new List<string>();//授权库中缺失的文件
            foreach (string itemtemp in list_deviceTemp)
            {
                bool signhas = false;
                foreach (FileInfo fileuser in file)
                {
                    // Names must match exactly, case included.
                    if (fileuser.Name == itemtemp)
                    {
                        signhas = true;
                        break;
                    }
                }
                if (!signhas)
                {
                    list_lackTemp.Add(itemtemp);
                }
            }
            if (list_lackTemp.Count != 0)
            {
                string show = "";
                foreach (string item in list_lackTemp)
                {
                    show += (item + "\r\n");
                }
                MessageBox.Show(L.template_library_exist + show);
                ThreadCheckHeartInfo();
                return;
            }
            //发送模板
            string sendmdb = "";
            DicSendFile.Clear();
            // Each reported name becomes a key of DicSendFile, so a name reported twice makes Add
            // throw.
            for (int i = 0; i < list_deviceTemp.Count; i++)
            {
                sendmdb = PathSaveIotTemplate;//".\\Config; .\Config\iot设备模板"
                DicSendFile.Add(list_deviceTemp[i], string.Empty);
                // The path is joined with a backslash, and each line read is stored with CRLF
                // added.
                sendmdb = sendmdb + "\\" + list_deviceTemp[i];
                using (StreamReader reader = new StreamReader(sendmdb))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        DicSendFile[list_deviceTemp[i]] += (line + "\r\n");
                    }
                }
            }
            // HeartInfoTimer is switched off before the transfer dialog opens.
            HeartInfoTimer.Enabled = false;
            //初始化下载信息
            dic_GetFileMessage._dicFileInfo.Clear();
            // Entries are keyed 0, 1, 2… in the order of DicSendFile's keys. Each holds the text,
            // its UTF-8 size and its packet count, with bag at 0 and geterror false.
            int countfile = 0;
            foreach (string x in DicSendFile.Keys)
            {
                Dictory.FileInfo fileInfor = new Dictory.FileInfo();
                fileInfor.name = x;
                fileInfor.message = DicSendFile[x];
                fileInfor.size = Encoding.UTF8.GetBytes(fileInfor.message).Length;
                fileInfor.geterror = false;
                // Same rounding up as in UpdateTemp, so 2048 bytes give 2 packets and 2049 bytes
                // give 3.
                int allbag0 = fileInfor.size / 1024;
                allbag0 += (fileInfor.size % 1024 == 0) ? 0 : 1;
                fileInfor.Tbag = allbag0;
                fileInfor.bag = 0;
                dic_GetFileMessage._dicFileInfo.Add(countfile, fileInfor);
                countfile++;
            }
            // The dialog works on the shared file table and reports through SetFileMessage and
            // SetMessageAgain.
            Tcp.TemplateGetForm tempform = new Tcp.TemplateGetForm(dic_GetFileMessage._dicFileInfo, L.sign, false);
            tempform._TranSetFileMessage += new Tcp.TranSetFileMessage(SetFileMessage);
            tempform._TranSetFileMessageAgain += new Tcp.TranSetFileMessageAgain(SetMessageAgain);
            tempform.ShowDialog();

            // The dialog's static cancel flag is read after it closes. Only a transfer that was
            // not cancelled offers the restart.
            if (!Tcp.TemplateGetForm.sign_getfile_cancel)//发送文件结果
            {
                if (MessageBox.Show(L.SendFinishRestart, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // After RestartDev the link flag is cleared and the status bar shows the
                    // disconnected state, so the heartbeat is not restarted on this path.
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

        private void 清除历史纪录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Confirmation comes before the link check, so cancelling never touches the link.
            if (MessageBox.Show(L.clear_history, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            if (!CheckLink()) return;
            DisConnectStatue();
            #region 置查询报文
            //初始化变量列表位
            byte[] m0 = new byte[1];
            m0[0] = 0x01;//查询
            // The query is command 22 with a single 0x01 byte. TCP uses SendReceive_AllTimeRead
            // and serial uses Read with 1000.
            byte[] messtot = BuildMessage(0, 0, 22, 1, m0);
            #endregion
            #region 发送和接收
            byte[] mesrevg = new byte[0];
            if (!sign.signCommStyle)
            {
                mesrevg = tcpData.SendReceive_AllTimeRead(messtot, 22);
            }
            else
            {
                byte[] _mesrevg = null;
                _modbus.Read(messtot, 1000, ref _mesrevg);
                mesrevg = _mesrevg;
            }
            // The heartbeat starts again before the result is shown, so the link is not taken
            // as lost while the message box is open.
            ThreadCheckHeartInfo();
            #endregion
            #region 读取解析请求的信息
            // A reply too short to hold byte 14 counts as no answer. Otherwise byte 14 carries the
            // result, and 0x01 means the history was cleared.
            if (mesrevg.Length < 15)
            {
                MessageBox.Show(L.No_message_received);
            }
            else
            {
                byte[] readstate = new byte[1];
                // Only byte 14 is copied out and compared.
                Array.Copy(mesrevg, 14, readstate, 0, 1);
                if (readstate[0] == 0x01)
                {
                    MessageBox.Show(L.clear_history_success);
                }
                else
                {
                    MessageBox.Show(L.clear_history_failed);
                }
            }
            #endregion

        }
        #region 一键配置

        /// <summary>
        /// 快速配置
        /// </summary>
        private void 快速配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the open project, then runs the fast-configuration dialog with its events
            // wired to this form's create, import and add handlers. The three trees are then
            // emptied and redrawn whether or not anything was saved. When the dialog saved, the
            // project is exported, and on success the user may send it at once. An export failure
            // only shows a message.
            CloseProject();
            FastConfig.fastConfig fast = new FastConfig.fastConfig(L.sign, _dic_modify);
            fast._createproject += new createproject(frm_createproject);
            fast._CreateGatewayMessage += new CreateGatewayMessage(frm_CreateGatewayMessage);
            fast._AddGatherInfo += new FastConfig.AddGatherInfo(frm_AddGatherInfo);
            fast._AddTranInfo += new FastConfig.AddTranInfo(frm_AddTranInfo);
            fast._ImportFile += new FastConfig.ImportFile(frm_ImportFile);
            fast.TransfDelegate_AddDeviceEvent_All += new TransfDelegate_AddDevice_All(frm_addTranDev);
            fast.ShowDialog();
            //重绘跨页面信息
            treeView1.Nodes.Clear();
            treeView2.Nodes.Clear();
            treeView3.Nodes.Clear();
            Draw_level_0();
            Draw_level_1(40);
            Draw_level_2(40);
            if (fast.signSave)
            {
                // The project and gateway names come from the dialog's own fields.
                if (ExportProject_Fast(fast.ProjectName, fast.GatewayName))
                {
                    if (MessageBox.Show(L.proceed_project, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        FastSend(fast.ProjectName, fast.GatewayName);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(L.Failed_saved);
                }
            }


        }
        /// <summary>
        /// 加载路径下的文件
        /// </summary>
        /// <param name="path">需要加载文件的路径</param>
        private void frm_ImportFile(string path)
        {
            // Loads every file under path and its subfolders into one gateway. Files are keyed by
            // file name, so two files with the same name in different folders keep only the path
            // enumerated last. A scan error is only written to the console and leaves the map
            // empty.
            Dictionary<string, string> files = new Dictionary<string, string>();
            try
            {
                //递归扫描目录及其所有子目录的文件
                string[] scanfiles = dirProject.GetFiles(path, "*.*", SearchOption.AllDirectories);
                foreach (string filePath in scanfiles)
                {
                    string fileName = Path.GetFileName(filePath);
                    files[fileName] = filePath;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
            }
            // Every file goes into one gateway, named after its SYS.json, and SYS.json comes first
            // (it creates the gateway), then the templates, CLT, AUTOPROBE and RULE.
            string gateway = files.Keys.FirstOrDefault(k => k.Contains("SYS.json")) ?? "";
            // Sorting uses the first pattern each name contains. A name with none gets -1 and
            // sorts before SYS.json, and OrderBy keeps the enumeration order among equal ranks.
            // For example, "a.txt", "X_SYS.json" and "t.csv" are taken in that order.
            string[] order = { "SYS.json", "csv", "CLT.json", "AUTOPROBE.json", "RULE.json" };
            // The gateway entry is set up in InitDev and given a fresh rule root, which replaces
            // any rules already stored under that name.
            InitDev.Init(gateway);
            dic_Ruledata.dic_ruledata[gateway] = new Dictory.RuleRoot();
            foreach (string x in files.Keys.OrderBy(k => Array.FindIndex(order, o => k.Contains(o))).ToList())
            {
                #region 导入协议采集配置
                // Each section catches its own error, shows a message naming the part that failed
                // and goes on with the next file.
                if (x.Contains("SYS.json"))
                {
                    try
                    {
                        // The SYS file's content, read through GetFromPath, is passed with 0 and
                        // the gateway name.
                        ImportSysInfo(0, GetFromPath(files[x]), gateway);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.Gateway_Engineering + "SYS" + L.Parsing_failed);
                    }
                }
                if (x.Contains("csv"))
                {
                    try
                    {
                        // ImportCsv gets the whole file map, so it runs once for every file whose
                        // name contains "csv".
                        ImportCsv(gateway, files);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.Gateway_Engineering + "csv" + L.Parsing_failed);
                    }
                }
                if (x.Contains("CLT.json"))
                {
                    try
                    {
                        // The CLT file uses the same call shape as SYS.
                        ImportCltInfo(0, GetFromPath(files[x]), gateway);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.Gateway_Engineering + "CLT" + L.Parsing_failed);
                    }
                }
                if (x.Contains("AUTOPROBE.json"))
                {
                    try
                    {
                        // The AUTOPROBE content goes to ImportAutoInfo for the same gateway.
                        ImportAutoInfo(GetFromPath(files[x]), gateway);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.Gateway_Engineering + "AUTOPROBE" + L.Parsing_failed);
                    }
                }
                #endregion
                #region 导入规则
                if (x.Contains("RULE.json"))
                {
                    try
                    {
                        // Rules are imported last, into the rule root created above.
                        ImportRuleInfo(GetFromPath(files[x]), gateway);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.rule_parsing_failed);
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
