/*
 * Pulls a project from the connected gateway, sends single files back to it, polls its runtime
 * counters on a worker thread, and edits gateway port settings. GetProject asks for the file list
 * with a 0x40 frame, seeds four fixed JSON entries at keys 0–3, appends the listed names, and
 * hands the dictionary to a TemplateGetForm dialog whose events call GetFileMessage and
 * GetMessageAgain to fill the entries. After the dialog, the header in key 0 gives the project and
 * gateway names. If SYS.json and CLT.json both arrived, the data is imported into the tree views;
 * otherwise the raw files are saved under PathSaveUser. SetMessageAgain sends one entry as a 0x50
 * header and then 0x02 data chunks. ReadInfoStatue cycles through 0x13, 0x12 and heartbeat reads,
 * replacing _dicDataCapture and _dictranstatue whole, and each request/reply exchange goes over
 * tcpData when sign.signCommStyle is false and over _modbus otherwise.
 */
using DevComponents.DotNetBar;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Resends one downloaded file to the gateway as a 0x50 header packet followed by the body
        /// in numbered chunks. Each failure sets geterror on the entry and shows a message box,
        /// then the loop moves on to the next chunk; a full chunk the gateway does not acknowledge
        /// ends the file.
        /// </summary>
        private void SetMessageAgain(int index)
        {
            // SYS.json is never chunked here: the else branch resets every entry's bag, getsuccess
            // and geterror and calls SetFileMessage instead.
            if (dic_GetFileMessage._dicFileInfo[index].name != "SYS.json")
            {
                // geterror and bag are cleared first so they describe only this attempt; bag then
                // rises to the number of the last chunk that passed.
                dic_GetFileMessage._dicFileInfo[index].geterror = false;
                dic_GetFileMessage._dicFileInfo[index].bag = 0;
                string MessageName = "";
                try
                {
                    MessageName = dic_GetFileMessage._dicFileInfo[index].name;
                    int sendLen = 0;
                    // The header payload is 0x04, the name length as two big-endian bytes, the
                    // UTF-8 name, the four-byte big-endian size, then 1 if the name contains "csv"
                    // and 0 otherwise. For "A.csv" (5 bytes) that gives 5 + 8 = 13 bytes, matching
                    // the array size.
                    byte[] bytename = Encoding.UTF8.GetBytes(MessageName);
                    int firstpacklength = bytename.Length;
                    // The size sent is the entry's stored size field, not the length of the
                    // encoded message computed further down.
                    int Total = dic_GetFileMessage._dicFileInfo[index].size;

                    byte[] sendMess = new byte[firstpacklength + 8];
                    sendMess[sendLen++] = 0x04;
                    sendMess[sendLen++] = (byte)(bytename.Length >> 8);
                    sendMess[sendLen++] = (byte)bytename.Length;
                    for (int i = 0; i < bytename.Length; i++) sendMess[sendLen++] = bytename[i];
                    sendMess[sendLen++] = (byte)(Total >> 24);
                    sendMess[sendLen++] = (byte)(Total >> 16);
                    sendMess[sendLen++] = (byte)(Total >> 8);
                    sendMess[sendLen++] = (byte)Total;
                    sendMess[sendLen++] = (byte)(MessageName.Contains("csv") ? 1 : 0);

                    // The chunk loop below reuses the first 18 bytes of this built frame as its
                    // header template and overwrites bytes 11 to 17, so it relies on this frame
                    // being at least 18 bytes long.
                    byte[] sendmess = BuildMessage(0, 0, 0x50, firstpacklength + 8, sendMess);
                    byte[] receiveMess1 = new byte[0];
                    // On TCP, SendReceive is given the expected command 0x50. On the serial link,
                    // SendToRead is passed 1000 as its wait argument and fills receiveMess1 by
                    // ref.
                    if (!sign.signCommStyle)
                    {
                        receiveMess1 = tcpData.SendReceive(sendmess, 0x50);
                    }
                    else
                    {
                        _modbus.SendToRead(sendmess, 1000, ref receiveMess1);
                    }
                    try
                    {
                        // The reply is found by its first 0x55 byte, and acceptance is 0x05 eleven
                        // bytes after it. A reply too short for that offset throws, and the catch
                        // reports the length. A rejected header only flags the entry: the chunks
                        // below are still sent.
                        int index0 = Array.FindIndex(receiveMess1, b => b == 0x55);
                        if (index0 == -1)
                        {
                            MessageBox.Show(L.Sending_file_failed);
                            dic_GetFileMessage._dicFileInfo[index].geterror = true;
                        }
                        else
                        {
                            if (receiveMess1[index0 + 11] != 0x05)
                            {
                                MessageBox.Show(L.Sending_file_failed);
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(L.information_length + receiveMess1.Length.ToString());
                        dic_GetFileMessage._dicFileInfo[index].geterror = true;
                    }


                    // Length holds the bytes still unsent, and it drops by 1024 only when a full
                    // chunk is confirmed. Tbag, the entry's chunk count, bounds the loop, and
                    // chunks are numbered from 1.
                    byte[] bytes = Encoding.UTF8.GetBytes(dic_GetFileMessage._dicFileInfo[index].message);
                    int Length = bytes.Length;
                    // Example: a 2500-byte body with Tbag 3 sends chunk 1 from offset 0 and chunk
                    // 2 from offset 1024 (Length 2500 → 1476 → 452), then chunk 3 as a 452-byte
                    // short chunk from offset 2048.
                    for (int bag = 1; bag < dic_GetFileMessage._dicFileInfo[index].Tbag + 1; bag++)
                    {
                        // Fewer than 1024 remaining bytes means this is the final, short chunk.
                        if (Length < 1024)
                        {
                            // Bytes 11–12 carry the payload length big-endian: the data plus 5 for
                            // the type byte, the two-byte total and the two-byte index. For 452
                            // data bytes that is 457, so 0x01 and 0xC9. Byte 13 set to 0x02 marks
                            // a data chunk, bytes 14–15 hold Tbag, and bytes 16–17 hold this
                            // chunk's number.
                            sendmess[11] = (byte)((Length + 5) >> 8);
                            sendmess[12] = (byte)(Length + 5);
                            sendmess[13] = 0x02;
                            sendmess[14] = (byte)(dic_GetFileMessage._dicFileInfo[index].Tbag >> 8);
                            sendmess[15] = (byte)(dic_GetFileMessage._dicFileInfo[index].Tbag);
                            sendmess[16] = (byte)(bag >> 8);
                            sendmess[17] = (byte)(bag);

                            byte[] receiveMess = new byte[0];
                            try
                            {
                                // The frame is 18 header bytes, the data, and one trailing
                                // checksum byte. TX_CheckSum is handed the whole array while that
                                // last byte is still zero, and its result fills it.
                                byte[] sendmess2 = new byte[19 + Length];
                                Array.Copy(sendmess, 0, sendmess2, 0, 18);
                                // The source offset 1024*(bag-1) assumes every earlier chunk was
                                // exactly 1024 bytes. If the body holds fewer bytes than that
                                // offset plus Length, Array.Copy throws and the catch flags the
                                // entry.
                                Array.Copy(bytes, 1024 * (bag - 1), sendmess2, 18, Length);
                                sendmess2[sendmess2.Length - 1] = TX_CheckSum(sendmess2);
                                if (!sign.signCommStyle)
                                {
                                    tcpData.SendMess(sendmess2);
                                }
                                else
                                {
                                    _modbus.SendMess(sendmess2);
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(L.Single_1024);
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                // continue skips the bag update at the loop's end, so bag keeps
                                // the number of the last chunk that passed.
                                continue;
                            }
                            if (!sign.signCommStyle)
                            {
                                receiveMess = tcpData.ReceiveMess();
                            }
                            else
                            {
                                // The serial path waits 2000 ms before GetMess(19) collects the
                                // reply, while the TCP path reads right away.
                                Thread.Sleep(2000);
                                receiveMess = _modbus.GetMess(19);
                            }

                            if (receiveMess.Length == 0)
                            {
                                MessageBox.Show(L.Return0 + "0" + L.Sending_file_failed);
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                continue;
                            }
                            try
                            {
                                int index2 = Array.FindIndex(receiveMess, b => b == 0x55);
                                if (index2 == -1)
                                {
                                    MessageBox.Show(L.Return0 + receiveMess.Length.ToString());
                                    dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                    continue;
                                }
                                // A short chunk passes only with 0x03 at offset 11 and 0x01 at
                                // offset 16 from the 0x55. On failure the loop continues to the
                                // next number with Length unchanged.
                                if (receiveMess[index2 + 11] != 0x03 || receiveMess[index2 + 16] != 0x01)
                                {
                                    MessageBox.Show(L.Sending_file_failed);
                                    dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(L.Return0 + receiveMess.Length.ToString());
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                continue;
                            }
                        }
                        else
                        {
                            try
                            {
                                // 0x0405 is 1029, which is 1024 data bytes plus the 5 chunk-header
                                // bytes counted the same way as in the short branch.
                                sendmess[11] = 0x04;
                                sendmess[12] = 0x05;
                                sendmess[13] = 0x02;
                                sendmess[14] = (byte)(dic_GetFileMessage._dicFileInfo[index].Tbag >> 8);
                                sendmess[15] = (byte)(dic_GetFileMessage._dicFileInfo[index].Tbag);
                                sendmess[16] = (byte)(bag >> 8);
                                sendmess[17] = (byte)(bag);

                                // 18 header bytes, 1024 data bytes and 1 checksum byte.
                                byte[] sendmess2 = new byte[1024 + 19];
                                Array.Copy(sendmess, 0, sendmess2, 0, 18);
                                Array.Copy(bytes, 1024 * (bag - 1), sendmess2, 18, 1024);
                                sendmess2[sendmess2.Length - 1] = TX_CheckSum(sendmess2);
                                if (!sign.signCommStyle)
                                {
                                    tcpData.SendMess(sendmess2);
                                }
                                else
                                {
                                    _modbus.SendMess(sendmess2);
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(L.Single_1024issue);
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                continue;
                            }

                            byte[] receiveMess;
                            if (!sign.signCommStyle)
                            {
                                receiveMess = tcpData.ReceiveMess();
                            }
                            else
                            {
                                Thread.Sleep(2000);
                                receiveMess = _modbus.GetMess(19);
                            }
                            if (receiveMess.Length == 0)
                            {
                                MessageBox.Show(L.Return0issue + "0" + L.Sending_file_failed);
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                continue;
                            }

                            try
                            {
                                // Here a reply without 0x55 ends the file with break. A reply too
                                // short to index offsets 11 and 16 throws instead, and the catch
                                // only moves on to the next number.
                                int index2 = Array.FindIndex(receiveMess, b => b == 0x55);
                                if (index2 == -1)
                                {
                                    MessageBox.Show(L.Return0 + receiveMess.Length.ToString());
                                    dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                    break;
                                }
                                // A full chunk counts as delivered only when the reply has 0x03
                                // eleven bytes after its 0x55 and 0x01 sixteen bytes after it.
                                // Only then does Length drop by 1024, so a rejected chunk, which
                                // would leave the later chunks sized wrongly, ends the file.
                                if (receiveMess[index2 + 11] == 0x03 && receiveMess[index2 + 16] == 0x01)
                                {
                                    Length = Length - 1024;
                                }
                                else
                                {
                                    MessageBox.Show(L.Sending_file_failed);
                                    dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(L.Return0issue + receiveMess.Length.ToString());
                                dic_GetFileMessage._dicFileInfo[index].geterror = true;
                                continue;
                            }
                        }

                        // This is reached only by a chunk that passed, so bag records progress for
                        // the entry.
                        dic_GetFileMessage._dicFileInfo[index].bag = bag;
                    }
                }
                catch (Exception ex)
                {
                    // Anything else thrown in the transfer, for example by BuildMessage or the
                    // transport calls, is reported here with the file name when it was already
                    // read.
                    MessageBox.Show(ex.ToString() + "\r\n file:" + MessageName + " " + L.Sending_file_failed);
                }
            }
            else
            {
                // The SYS.json case resets progress and flags on all entries before SetFileMessage
                // runs.
                foreach (int key in dic_GetFileMessage._dicFileInfo.Keys)
                {
                    dic_GetFileMessage._dicFileInfo[key].bag = 0;
                    dic_GetFileMessage._dicFileInfo[key].getsuccess = false;
                    dic_GetFileMessage._dicFileInfo[key].geterror = false;
                }
                SetFileMessage();
            }
            // The flag is set after either branch, including after failures caught inside, so
            // waiting code is released whatever the outcome.
            Tcp.TemplateGetForm.sign_getfile_finish = true;
        }
        private void GetProject()
        {
            // After DisConnectStatue runs, the later exits (empty reply, bad name list, dialog
            // closed) call ThreadCheckHeartInfo.
            if (!CheckLink())
                return;
            DisConnectStatue();
            // Clearing first makes the keys restart at 0, which the fixed keys 0–3 and the
            // Count-based keys below depend on.
            dic_GetFileMessage._dicFileInfo.Clear();
            byte[] a = new byte[1];
            a[0] = 0;
            // The list request is command 0x40 with a single zero byte as its payload.
            byte[] sendMess = BuildMessage(0, 0, 0x40, 1, a);
            byte[] receiveMess = new byte[0];
            if (!sign.signCommStyle)
            {
                receiveMess = tcpData.SendReceive(sendMess, 0x40);
            }
            else
            {
                _modbus.Read(sendMess, 300, ref receiveMess);
            }
            if (receiveMess.Length == 0)
            {
                MessageBox.Show(L.Acquisition_failed);
                ThreadCheckHeartInfo();
                return;
            }


            // Byte 14 holds the number of names. From byte 15 each name is one length byte
            // followed by that many UTF-8 bytes, so 2, 5,"A.csv", 5,"B.csv" yields two names.
            int Num = receiveMess[14];
            int index = 15;
            // Keys 0–3 are always SYS, CLT, RULE and AUTOPROBE whatever the reply lists.
            // ExportJson_ProjectName reads key 0 and the save loop treats keys 0–3 as the JSON
            // files.
            Dictory.FileInfo fileInfo = new Dictory.FileInfo();
            fileInfo.name = "SYS.json";
            fileInfo.message = "";
            fileInfo.geterror = false;
            dic_GetFileMessage._dicFileInfo.Add(0, fileInfo);

            Dictory.FileInfo fileInfo1 = new Dictory.FileInfo();
            fileInfo1.name = "CLT.json";
            fileInfo1.message = "";
            fileInfo1.geterror = false;
            dic_GetFileMessage._dicFileInfo.Add(1, fileInfo1);

            Dictory.FileInfo fileInfo2 = new Dictory.FileInfo();
            fileInfo2.name = "RULE.json";
            fileInfo2.message = "";
            fileInfo2.geterror = false;
            dic_GetFileMessage._dicFileInfo.Add(2, fileInfo2);

            Dictory.FileInfo fileInfo3 = new Dictory.FileInfo();
            fileInfo3.name = "AUTOPROBE.json";
            fileInfo3.message = "";
            fileInfo3.geterror = false;
            dic_GetFileMessage._dicFileInfo.Add(3, fileInfo3);
            try
            {
                // Reading past the reply's end throws, and the catch shows retrieve_csv and
                // returns. Names added before the failure stay in the dictionary. A listed name
                // equal to a fixed name still gets its own new key.
                for (int i = 0; i < Num; i++)
                {
                    Dictory.FileInfo fileInfo4 = new Dictory.FileInfo();
                    int Length = receiveMess[index++];
                    byte[] name = new byte[Length];
                    Array.Copy(receiveMess, index, name, 0, Length);
                    index = index + Length;
                    fileInfo4.name = Encoding.UTF8.GetString(name);
                    fileInfo4.geterror = false;
                    fileInfo4.message = "";
                    // A name that is just ".csv" is not added, and the next name takes the next
                    // free key, so the keys stay 0 to Count - 1.
                    if (fileInfo4.name == ".csv") continue;
                    dic_GetFileMessage._dicFileInfo.Add(dic_GetFileMessage._dicFileInfo.Count, fileInfo4);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(L.retrieve_csv);
                ThreadCheckHeartInfo();
                return;
            }

            // The dialog gets this same dictionary and fills it through the two event handlers.
            // ShowDialog blocks until it closes, so the code after it sees the filled entries.
            Tcp.TemplateGetForm frm = new Tcp.TemplateGetForm(dic_GetFileMessage._dicFileInfo, L.sign, true);
            frm._TranGetFileMessage += new Tcp.TranGetFileMessage(GetFileMessage);
            frm._TranGetFileMessageAgain += new Tcp.TranGetFileMessageAgain(GetMessageAgain);
            frm.ShowDialog();
            ThreadCheckHeartInfo();
            // rel[0] is the project name and rel[1] the gateway name from the SYS.json header.
            // Both are null if parsing failed.
            string[] rel = ExportJson_ProjectName(dic_GetFileMessage._dicFileInfo[0].message);
            // Without both names there is no project or gateway to import into or save under.
            if (rel[0] == null || rel[1] == null) return;
            // The target folders are PathSaveUser/Project_<project>/Gateway_<gateway>, and they
            // are only used by the save branch.
            string newLocation = Path.Combine(PathSaveUser, "Project_" + rel[0]);
            TotalProject = rel[0];
            string newLocation1 = Path.Combine(newLocation, "Gateway_" + rel[1]);
            // This stays true only if every entry named SYS.json or CLT.json has getsuccess set.
            bool hasSysAndClt = true;
            foreach (int key in dic_GetFileMessage._dicFileInfo.Keys)
            {
                if (dic_GetFileMessage._dicFileInfo[key].name == "SYS.json" || dic_GetFileMessage._dicFileInfo[key].name == "CLT.json")
                {
                    if (dic_GetFileMessage._dicFileInfo[key].getsuccess == false)
                    {
                        hasSysAndClt = false;
                    }
                }
            }
            if (hasSysAndClt)
            {
                // Import branch: the four JSON texts are picked by name. If a name appears twice,
                // the later key's text wins.
                InitProject();
                string SYSjsonMessage = string.Empty;
                string CLTjsonginMessage = string.Empty;
                string RULEjsonMessage = string.Empty;
                string AUTOPROBEJSONMESSAGE = string.Empty;
                for (int i = 0; i < dic_GetFileMessage._dicFileInfo.Count; i++)
                {
                    string fileName = dic_GetFileMessage._dicFileInfo[i].name;
                    switch (fileName)
                    {
                        case "SYS.json":
                            SYSjsonMessage = dic_GetFileMessage._dicFileInfo[i].message;
                            break;
                        case "CLT.json":
                            CLTjsonginMessage = dic_GetFileMessage._dicFileInfo[i].message;
                            break;
                        case "RULE.json":
                            RULEjsonMessage = dic_GetFileMessage._dicFileInfo[i].message;
                            break;
                        case "AUTOPROBE.json":
                            AUTOPROBEJSONMESSAGE = dic_GetFileMessage._dicFileInfo[i].message;
                            break;
                    }
                }
                // After InitDev.Init, an existing top-level node with the gateway's name is
                // removed from treeView1, and the node at the same index is removed from
                // treeView2. This assumes both trees list gateways in the same order. Only the
                // first match is removed.
                InitDev.Init(rel[1]);
                int count1 = treeView1.Nodes.Count;
                for (int i = 0; i < count1; i++)
                {
                    if (treeView1.Nodes[i].Text == rel[1])
                    {
                        TreeNode node = treeView1.Nodes[i];
                        treeView1.Nodes.Remove(node);
                        TreeNode node2 = treeView2.Nodes[i];
                        treeView2.Nodes.Remove(node2);
                        break;
                    }
                }
                try
                {
                    // Each import has its own try so one failure does not stop the rest. The order
                    // is SYS, then the CSV files, then CLT, RULE and AUTOPROBE. AUTOPROBE errors
                    // are swallowed without a message.
                    ImportSysInfo(0, SYSjsonMessage, rel[1]);
                }
                catch (Exception)
                {
                    MessageBox.Show(L.Gateway_Engineering + "SYS" + L.Parsing_failed);
                }
                string message = string.Empty;
                try
                {
                    // One catch covers the whole loop, so the first CSV that fails to import stops
                    // the remaining ones, and message then names it. ImportCsvInfo is given the
                    // Project_name field, not rel[1].
                    for (int i = 0; i < dic_GetFileMessage._dicFileInfo.Count; i++)
                    {
                        message = dic_GetFileMessage._dicFileInfo[i].name;

                        if (message == "SYS.json" || message == "CLT.json" || message == "RULE.json" || message == "AUTOPROBE.json" || message == ".csv") continue;
                        ImportCsvInfo(Project_name, dic_GetFileMessage._dicFileInfo[i].name,
                            dic_GetFileMessage._dicFileInfo[i].message);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(L.Gateway_Engineering + message + L.Parsing_failed);
                }

                try
                {
                    ImportCltInfo(0, CLTjsonginMessage, rel[1]);
                }
                catch (Exception)
                {
                    MessageBox.Show(L.Gateway_Engineering + " CLT" + L.Parsing_failed);
                }

                try
                {
                    ImportRuleInfo(RULEjsonMessage, rel[1]);
                }
                catch (Exception)
                {
                    MessageBox.Show("网关工程rule解析失败");
                }

                try
                {
                    ImportAutoInfo(AUTOPROBEJSONMESSAGE, rel[1]);
                }
                catch (Exception)
                {

                }



                treeView1.ExpandAll();
                treeView2.ExpandAll();
                treeView3.ExpandAll();
            }
            else
            {
                // Save branch, used when SYS.json or CLT.json did not arrive. Both folder names
                // come from the downloaded header, so each combined path is checked to still lie
                // inside its parent before anything is created.
                DialogResult rr = MessageBox.Show(L.load_current_project, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (rr == DialogResult.OK)
                {
                    if (!IsInsideFolder(PathSaveUser, newLocation) || !IsInsideFolder(newLocation, newLocation1))
                    {
                        MessageBox.Show(L.Incorrect_file_information);
                        return;
                    }
                    // A new project creates both folders. If the project folder exists, Cancel on
                    // the first prompt saves under a new copy name. OK reuses the project folder,
                    // and if the gateway folder exists, a second prompt either makes a copy name
                    // (Cancel) or deletes that gateway folder with its contents (OK).
                    if (!Directory.Exists(newLocation))
                    {
                        Directory.CreateDirectory(newLocation);
                        Directory.CreateDirectory(newLocation1);
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(L.create_project_copy, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                            DirectoryInfo TheFolder = new DirectoryInfo(PathSaveUser);
                            DirectoryInfo[] dirs = TheFolder.GetDirectories();

                            string newName = "Project_" + rel[0];
                            List<string> dirslist = new List<string>();
                            for (int i = 0; i < dirs.Length; i++) dirslist.Add(dirs[i].Name);
                            // The loop appends L.Copy at least once and again while the name is
                            // taken, so "Project_X" becomes "Project_X" plus one or more copies of
                            // L.Copy. List.Contains compares case-sensitively.
                            do
                            {
                                newName += L.Copy;
                            } while (dirslist.Contains(newName));
                            newLocation = Path.Combine(PathSaveUser, newName);
                            newLocation1 = Path.Combine(newLocation, "Gateway_" + rel[1]);
                            Directory.CreateDirectory(newLocation);
                            Directory.CreateDirectory(newLocation1);
                        }
                        else
                        {
                            if (Directory.Exists(newLocation1))
                            {
                                DialogResult result1 = MessageBox.Show(L.create_gateway_copy, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                if (result1 == DialogResult.Cancel)
                                {
                                    DirectoryInfo TheFolder = new DirectoryInfo(PathSaveUser);
                                    DirectoryInfo[] dirs = TheFolder.GetDirectories();

                                    string newName = "Project_" + rel[0];
                                    List<string> dirslist = new List<string>();
                                    for (int i = 0; i < dirs.Length; i++) dirslist.Add(dirs[i].Name);
                                    do
                                    {
                                        newName += L.Copy;
                                    } while (dirslist.Contains(newName));

                                    newLocation = Path.Combine(PathSaveUser, newName);
                                    newLocation1 = Path.Combine(newLocation, "Gateway_" + rel[1]);
                                    // Only the project folder is made here; the gateway folder is
                                    // created just below, on every path that reaches it.
                                    Directory.CreateDirectory(newLocation);
                                }
                                else
                                {
                                    Directory.Delete(newLocation1, true);
                                }
                            }
                            Directory.CreateDirectory(newLocation1);
                        }
                    }
                    // Keys 0–3 are the fixed JSON files. Each is written only if its text is
                    // non-empty, except RULE.json, which is written even when empty. A file path
                    // that would leave the gateway folder is skipped.
                    for (int i = 0; i < 4; i++)
                    {
                        if (dic_GetFileMessage._dicFileInfo[i].message.Length != 0 || dic_GetFileMessage._dicFileInfo[i].name == "RULE.json")
                        {
                            string filename = Path.Combine(newLocation1, dic_GetFileMessage._dicFileInfo[i].name);
                            if (!IsInsideFolder(newLocation1, filename)) continue;
                            WriteJsonFile(filename, dic_GetFileMessage._dicFileInfo[i].message);
                        }
                    }

                    // writtenCsv keeps a name that appears more than once from being written
                    // twice; only its first entry is saved.
                    List<string> writtenCsv = new List<string>();
                    for (int i = 4; i < dic_GetFileMessage._dicFileInfo.Count; i++)
                    {
                        if (!writtenCsv.Contains(dic_GetFileMessage._dicFileInfo[i].name))
                        {
                            writtenCsv.Add(dic_GetFileMessage._dicFileInfo[i].name);
                            Dictionary<string, Dictory.Device_message> DevNames = new Dictionary<string, Dictory.Device_message>();

                            // Each "\r" becomes "," before splitting on "\n", so "a,b\r\nc" gives
                            // the lines "a,b," and "c". Each line is written with WriteLine, which
                            // adds its own line end.
                            string[] b = dic_GetFileMessage._dicFileInfo[i].message.Replace("\r", ",").Split('\n');


                            string path = Path.Combine(newLocation1, dic_GetFileMessage._dicFileInfo[i].name);
                            if (!IsInsideFolder(newLocation1, path)) continue;

                            // UTF-8 without a byte-order mark; the writer is opened with append
                            // set to true.
                            UTF8Encoding utf8WithoutBom = new UTF8Encoding(false);
                            StreamWriter writerCsvFile = new StreamWriter(path, true, utf8WithoutBom);

                            for (int k = 0; k < b.Length; k++)
                            {
                                writerCsvFile.WriteLine(b[k]);
                            }
                            writerCsvFile.Flush();
                            writerCsvFile.Close();
                        }
                    }
                }
            }
        }

        private void 获取工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetProject();
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator. That way
        /// base "C:\a" does not match "C:\ab\x", and a path equal to the base itself returns false.
        /// The prefix test ignores case, and an empty argument means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns a two-element array with the project name and the gateway name. An empty or
        /// unparsable message, or one without headInfo, shows Incorrect_file_information and
        /// returns both as null, which GetProject checks.
        /// </summary>
        private string[] ExportJson_ProjectName(string message)
        {
            string[] ss = new string[2];
            try
            {
                Object ExportJsonRoot = JsonConvert.DeserializeObject(message, typeof(Dictory.Root));
                Dictory.HeadInfo headInfo = new Dictory.HeadInfo();//头信息
                headInfo = ((Dictory.Root)ExportJsonRoot).headInfo;
                ss[0] = headInfo.projectName;
                ss[1] = headInfo.confName;
                return ss;
            }
            catch (Exception)
            {
                MessageBox.Show(L.Incorrect_file_information);
                return ss;
            }
        }
        /// <summary>
        /// The chosen file is handed to a SendFileLink built on tcpData, and its SentFile runs on a
        /// new thread. This path uses tcpData whatever sign.signCommStyle says.
        /// </summary>
        private void 下发工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLink())
                return;
            OpenFileDialog df = new OpenFileDialog();
            if (df.ShowDialog() == DialogResult.OK)
            {
                Tcp.SendFileLink sendFile = new Tcp.SendFileLink(tcpData, df.FileName);
                Thread sendFile1 = null;
                Thread.Sleep(100);
                sendFile1 = new Thread(sendFile.SentFile);
                sendFile1.Start();

            }
        }

        /// <summary>
        /// The argument is 0-based: 0–7 give rs485_1 to rs485_8, 8 gives lora, 9–16 give eth1:1 to
        /// eth1:8, and 17–24 give eth2:1 to eth2:8. Anything else gives "ID:" and the number.
        /// </summary>
        private string AnalysisPortName(int ID)
        {
            string Portname = "";
            switch (ID + 1)
            {
                case 1: Portname = "rs485_1"; break;
                case 2: Portname = "rs485_2"; break;
                case 3: Portname = "rs485_3"; break;
                case 4: Portname = "rs485_4"; break;
                case 5: Portname = "rs485_5"; break;
                case 6: Portname = "rs485_6"; break;
                case 7: Portname = "rs485_7"; break;
                case 8: Portname = "rs485_8"; break;
                case 9: Portname = "lora"; break;
                case 10: Portname = "eth1:1"; break;
                case 11: Portname = "eth1:2"; break;
                case 12: Portname = "eth1:3"; break;
                case 13: Portname = "eth1:4"; break;
                case 14: Portname = "eth1:5"; break;
                case 15: Portname = "eth1:6"; break;
                case 16: Portname = "eth1:7"; break;
                case 17: Portname = "eth1:8"; break;
                case 18: Portname = "eth2:1"; break;
                case 19: Portname = "eth2:2"; break;
                case 20: Portname = "eth2:3"; break;
                case 21: Portname = "eth2:4"; break;
                case 22: Portname = "eth2:5"; break;
                case 23: Portname = "eth2:6"; break;
                case 24: Portname = "eth2:7"; break;
                case 25: Portname = "eth2:8"; break;
                default: Portname = "ID:" + ID.ToString(); break;
            }
            return Portname;
        }
        /// <summary>
        /// This reverse lookup is 1-based, so AnalysisPortName(AnalysisPortName(0)) returns 1, not
        /// 0. Unknown names give 0.
        /// </summary>
        private int AnalysisPortName(string Name)
        {
            int ID = 0;
            switch (Name)
            {
                case "rs485_1": ID = 1; break;
                case "rs485_2": ID = 2; break;
                case "rs485_3": ID = 3; break;
                case "rs485_4": ID = 4; break;
                case "rs485_5": ID = 5; break;
                case "rs485_6": ID = 6; break;
                case "rs485_7": ID = 7; break;
                case "rs485_8": ID = 8; break;
                case "lora": ID = 9; break;
                case "eth1:1": ID = 10; break;
                case "eth1:2": ID = 11; break;
                case "eth1:3": ID = 12; break;
                case "eth1:4": ID = 13; break;
                case "eth1:5": ID = 14; break;
                case "eth1:6": ID = 15; break;
                case "eth1:7": ID = 16; break;
                case "eth1:8": ID = 17; break;
                case "eth2:1": ID = 18; break;
                case "eth2:2": ID = 19; break;
                case "eth2:3": ID = 20; break;
                case "eth2:4": ID = 21; break;
                case "eth2:5": ID = 22; break;
                case "eth2:6": ID = 23; break;
                case "eth2:7": ID = 24; break;
                case "eth2:8": ID = 25; break;
            }
            return ID;
        }
        /// <summary>
        /// ReadInfo must be true before the thread starts, because ReadInfoStatue loops only while
        /// it stays true. timer1 is enabled here too.
        /// </summary>
        private void ThreadTranStatue()
        {
            sign.ReadInfo = true;
            timer1.Enabled = true;
            GetTopoInfo = new Thread(() => ReadInfoStatue());
            GetTopoInfo.Start();
        }
        /// <summary>
        /// Step 0 reads port counters, step 1 reads forwarding status, and step 2 sends the
        /// heartbeat before wrapping back to 0. A step returning false is simply retried on the
        /// next pass, with no pause in the loop.
        /// </summary>
        private void ReadInfoStatue()
        {
            int index = 0;

            while (sign.ReadInfo)
            {
                switch (index)
                {
                    case 0:
                        if (ReadGatherInfo()) index = 1; else break;
                        break;
                    case 1:
                        if (ReadTranInfo()) index = 2; else break;
                        break;
                    case 2:
                        if (GetHeartInfo()) index = 0;
                        break;
                }
            }
        }
        /// <summary>
        /// Returns false only when something throws. A reply under 10 bytes still returns true, so
        /// the cycle advances, but it raises GetMessageFailed; a usable reply sets it back to 0.
        /// freshmessagecount counts only TCP requests.
        /// </summary>
        private bool ReadGatherInfo()
        {
            try
            {
                byte[] a = new byte[1];
                a[0] = 0;
                byte[] sendMess = BuildMessage(0, 0, 0x13, 1, a);
                byte[] receiveMess = new byte[0];
                if (!sign.signCommStyle)
                {
                    receiveMess = tcpData.SendReceive_AllTimeRead(sendMess, 0x13);
                    freshmessagecount++;
                }
                else
                {
                    _modbus.Read(sendMess, 1000, ref receiveMess);
                }
                if (receiveMess.Length < 10)
                {
                    sign.GetMessageFailed = sign.GetMessageFailed + 1;
                }
                else
                {
                    sign.GetMessageFailed = 0;
                    // Byte 15 is the record count, and records start at byte 16 with 9 bytes each.
                    // A port index is followed by big-endian send and receive counts, so 02 00 00
                    // 01 00 00 00 00 0A gives rs485_3 with 256 sent and 10 received.
                    int Num1 = receiveMess[15];
                    byte[] b1 = new byte[Num1 * 9 + 1];
                    Array.Copy(receiveMess, 16, b1, 0, Num1 * 9);
                    // A new dictionary replaces the old one whole: timer1_Tick enumerates it on the UI thread.
                    Dictionary<string, ReadAllTime.DataCapture> capture = new Dictionary<string, ReadAllTime.DataCapture>();
                    for(int i = 0; i < Num1; i++)
                    {
                        byte[] c1 = new byte[9];
                        Array.Copy(b1, i * 9, c1, 0, 9);
                        ReadAllTime.DataCapture dataCapture = new ReadAllTime.DataCapture();
                        string str1 = AnalysisPortName(c1[0]);
                        dataCapture.ID = str1;
                        dataCapture.sendpackage = (c1[1]) << 24 | (c1[2]) << 16 | (c1[3]) << 8 | c1[4];
                        dataCapture.receivepackage = (c1[5]) << 24 | (c1[6]) << 16 | (c1[7]) << 8 | c1[8];
                        // A repeated port index makes Add throw, so the method returns false and
                        // the previous dictionary stays in place.
                        capture.Add(str1, dataCapture);
                    }
                    _dicDataCapture = capture;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same request pattern as ReadGatherInfo, but with command 0x12 and 15-byte records.
        /// </summary>
        private bool ReadTranInfo()
        {
            try
            {
                byte[] a = new byte[1];
                a[0] = 0;
                byte[] sendMess = BuildMessage(0, 0, 0x12, 1, a);
                byte[] receiveMess = new byte[0];
                if (!sign.signCommStyle)
                {
                    receiveMess = tcpData.SendReceive_AllTimeRead(sendMess, 0x12);
                    freshmessagecount++;
                }
                else
                {
                    _modbus.Read(sendMess, 1000, ref receiveMess);
                }
                if (receiveMess.Length < 10)
                {
                    sign.GetMessageFailed = sign.GetMessageFailed + 1;
                }
                else
                {
                    sign.GetMessageFailed = 0;
                    int Num1 = receiveMess[15];
                    byte[] b1 = new byte[Num1 * 15 + 1];
                    Array.Copy(receiveMess, 16, b1, 0, Num1 * 15);
                    Dictionary<string, ReadAllTime.ForwardingScheme> trans = new Dictionary<string, ReadAllTime.ForwardingScheme>();
                    for(int i = 0; i < Num1; i++)
                    {
                        byte[] c1 = new byte[15];
                        Array.Copy(b1, 15 * i, c1, 0, 15);
                        ReadAllTime.ForwardingScheme forwardingScheme = new ReadAllTime.ForwardingScheme();
                        // Records are keyed "trans" plus the 0-based index plus 1. A link byte of
                        // 0 means not connected. The last five bytes are joined as unpadded
                        // decimals, so 3,7,9,5,0 gives "3/7 9:5:0".
                        string strname = "trans" + (c1[0] + 1).ToString();
                        forwardingScheme.linkstatue = c1[1] == 0 ? L.not_connected : L.Connected;
                        forwardingScheme.sendpackage = (c1[2]) << 24 | (c1[3]) << 16 | (c1[4]) << 8 | c1[5];
                        forwardingScheme.receivepackage = (c1[6]) << 24 | (c1[7]) << 16 | (c1[8]) << 8 | c1[9];
                        forwardingScheme.lastlinktime = c1[10] + "/" + c1[11] + " " + c1[12] + ":" + c1[13] + ":" + c1[14];
                        trans.Add(strname, forwardingScheme);
                    }
                    _dictranstatue = trans;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Used as the debug dialog's _BreakDebugLink handler; it closes the tcpData connection.
        /// </summary>
        private void BreakDebugIP()
        {
            tcpData.TcpClose();
        }
        private void 打开调试信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLink())
                return;
            DisConnectStatue();
            if (!sign.signCommStyle)
            {
                // Each dotted part must convert to a byte from 0 to 255, or Convert.ToByte throws.
                string[] tempip = Link.IpAddress.Split('.');
                byte[] tempip1 = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    tempip1[i] = Convert.ToByte(tempip[i]);
                }
                IPAddress address = new IPAddress(tempip1);
                // The lambda passed to ThreadWithReturn connects with 3 as the attempt argument
                // and updates the status label and Link.LinkStatue. Calling f() yields its bool
                // result.
                var f = this.ThreadWithReturn(() =>
                {
                    var rel = tcpData.Link(address, Link.PortNum, 3);
                    if (!rel)
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                        Link.LinkStatue = false;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = L.Connection_status + L.Connected;
                        Link.LinkStatue = true;
                    }
                    return rel;
                });
                if (f())
                {
                    try
                    {
                        DebugInfoTime.DevInfo dev = new DebugInfoTime.DevInfo(1, tcpData, "", L.sign, debugInfo.info);
                        dev._BreakDebugLink += BreakDebugIP;
                        dev.ShowDialog();
                    }
                    catch (Exception)
                    {

                    }
                }

                // The normal link is reopened through frm_LinkIP2 whether or not the debug
                // connection succeeded.
                if (!frm_LinkIP2(Link.IpAddress, Link.PortNum))
                {
                    MessageBox.Show("link failed");
                }
            }
            else
            {
                // The serial path closes _modbus so the debug dialog can use the port settings
                // passed to it. After the dialog it reopens the link with frm_LinkModbus. Both
                // paths end by restarting the heartbeat.
                if (!CheckLink())
                    return;
                DisConnectStatue();
                _modbus.Close();
                DebugInfoTime.DevInfo dev = new DebugInfoTime.DevInfo(4, protName, bauRate, Paritynum, databit, stopbit, supersecret);
                dev._BreakDebugLink += BreakDebugIP;
                dev.ShowDialog();
                frm_LinkModbus(protName, bauRate, Paritynum, databit, stopbit);
            }
            ThreadCheckHeartInfo();
        }

        private void 端口参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Port editing needs at least one gateway and an entry for the currently selected
            // Project_name.
            if (_Project_Gateway._dic_GatewayInfo.Count == 0)
            {
                MessageBox.Show(L.Gateway_not_created);
                return;
            }
            if (!_Project_Gateway._dic_GatewayInfo.ContainsKey(Project_name))
            {
                MessageBox.Show(L.select_gateway);
                return;
            }
            Dictionary<string, string[]> _dic = new Dictionary<string, string[]>();
            foreach(string skey in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
            {
                // From the eth keys only the ":1" port is offered, such as eth1:1 and eth2:1,
                // while eth1:2 to eth1:8 are left out. Every non-eth key, such as rs485_1 or lora,
                // is included.
                if(skey.IndexOf("eth")>-1)
                {
                    UInt16 port = Convert.ToUInt16((skey.Split(':'))[1]);
                    string[] str1 = _Project_Gateway.Get_Gateway_Serial_port(Project_name, skey);
                    if (port == 1) _dic.Add(skey, str1);
                }
                else
                {
                    string[] str1 = _Project_Gateway.Get_Gateway_Serial_port(Project_name, skey);
                    _dic.Add(skey,str1);
                }
            }
                       
            Form frm = new Serial_port(_dic,L.sign);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            // The dialog reports through its static key flag and _dict, and every edited port is
            // saved back only when key is set.
            if (!Serial_port.key)
                return;
            foreach(string str in Serial_port._dict.Keys)
            {
                _Project_Gateway.Save_Gateway_Serial_port(Project_name, str, Serial_port._dict[str]);
            }
        }
    }
}
