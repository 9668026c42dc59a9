/*
 * Imports a comma-separated register template into the selected device and shows it in
 * dataGridViewX4, expands a "ParaAll" request into data names, and exports a project as
 * per-gateway folders of JSON and CSV files. The methods share the _Project_Gateway dictionaries
 * and the form's selection fields Project_name, Project_Port_name and Project_Port_device_id. The
 * export entry points assign PathSaveUserProject and create the folders before calling
 * JsonSysInfo, which writes into that path, so that order must be kept. ConvertStringToJson and
 * WriteJsonFile are the common last steps: every JSON fragment is re-read and written compact,
 * then saved as UTF-8 without a byte order mark.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text; //这个文件添加了，加入对字符串的处理
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Spire.Xls;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the chosen CSV, registers it as a device template only if its name is not yet a
        /// key of _dictionary_Device[Project_name], rebuilds the current device's data list from
        /// its rows, then fills the grid from the template the device resolves to. Any exception in
        /// any step ends the import with the "Import failed3" box, leaving whatever was already
        /// changed in place.
        /// </summary>
        private void 导入模板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays true while no existing template has this file's key, and only then are the
                // template and its parameters created, so importing a known file again rebinds the
                // device without adding duplicate entries to the template.
                bool noFileFlage = true;
                string fileFulleName = string.Empty;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = @"Excel 文件(*.csv)|*.csv";
                string Listfilename = "1";
                Boolean First = false;
                // Cancelling the dialog returns before the device list is cleared, so nothing
                // changes.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The key is the file name up to its first dot plus ".csv":
                    // "D:\t\meter.v2.csv" gives Listfilename "meter" and key "meter.csv".
                    var pathParts = dialog.FileName.Split(Path.DirectorySeparatorChar);
                    Listfilename = pathParts[pathParts.Length - 1].Split('.')[0];
                    fileFulleName = Path.GetFullPath(dialog.FileName);
                }
                else { return; }
                foreach (string s in _Project_Gateway._dictionary_Device[Project_name].Keys)
                {
                    if (s == Listfilename + ".csv")
                    {
                        noFileFlage = false;
                    }
                }
                // The device list is emptied before the file is opened, so if opening or reading
                // fails the device is left with an empty list.
                _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId.Clear();
                First = false;
                using (StreamReader sr = new StreamReader(fileFulleName))
                {
                    String line;

                    // Rows are processed in file order, and the data list keeps that order, which
                    // later decides the grid row order.
                    while ((line = sr.ReadLine()) != null)
                    {
                        Dictionary<string, Dictory.Device_message> _dic = new Dictionary<string, Dictory.Device_message>();
                        // Quotes are removed and the row is split on every comma, with no quoting
                        // rules applied.
                        string[] str = line.Replace("\"", "").Split(',');
                        string Numbering = str[0];
                        // The stored name is data_name + "_" + group: the row "5,3,Voltage,..."
                        // gives "Voltage_3". A line with fewer than three fields has none and is
                        // skipped below.
                        string DataName = str.Length > 2 ? str[2] + "_" + str[1] : "";
                        string str_anal = string.Empty;
                        //parameter device and dev_para id
                        if (Numbering == "id") str_anal = str[str.Length - 1];
                        // The template is created on the first line read, whether or not it is the
                        // header; str_anal is only filled when that first line is the header,
                        // otherwise the template is created with an empty parameter text and an
                        // empty message dictionary.
                        if (noFileFlage && !First)
                        {
                            _Project_Gateway.Create_projct_Device(Project_name, Listfilename + ".csv", _dic, str_anal);
                            First = true;
                        }
                        // A data row needs at least 12 fields and must not be the header; extra
                        // fields past the twelfth are ignored and shorter rows are skipped
                        // silently.
                        if (str.Length >= 12 && Numbering != "id")
                        {
                            // Fields 3 to 11 are passed in header order: unit, reg_add, reg_type,
                            // endian, dcm, k, fun_num, calc, style, after the combined name; the
                            // row's first field is the entry's key in the template.
                            string[] _dataName = { DataName, str[3], str[4], str[5], str[6], str[7], str[8], str[9], str[10], str[11] };
                            if (noFileFlage)
                                _Project_Gateway.Add_Gateway_device_para(Project_name, Listfilename + ".csv", Numbering, _dataName);
                            // The device's own template and data list are updated on every row,
                            // even when the template was already known; the port keeps its own.
                            _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template = Listfilename + ".csv";
                            _Project_Gateway.Add_projct_Device_list(Project_name, Project_Port_name, Project_Port_device_id, DataName);
                        }
                    }
                }
                // The device's own template wins over the port's; since any data row sets
                // dev_template to this file, the port template is only used when the file had no
                // data rows and no earlier template was set.
                string template = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
                //优先选择
                string template_dev = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;
                if (template_dev != "") template = template_dev;
                List<string> PerSeconddataListID = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId;
                int j = 0;
                // Draw_level_2 is called with the list length before any cell is written, so the
                // rows it prepares line up with the count of names.
                Draw_level_2(PerSeconddataListID.Count);
                // Each data name is compared with every entry of the template; j only advances on
                // a match, so names with no matching entry leave no gap in the grid.
                for (int i = 0; i < PerSeconddataListID.Count; i++)
                {
                    foreach (string s in _Project_Gateway._dictionary_Device[Project_name][template]._message.Keys)
                    {
                        if (_Project_Gateway._dictionary_Device[Project_name][template]._message[s].data_name == PerSeconddataListID[i].ToString())
                        {
                            int numpu = 0;
                            dataGridViewX4.Rows[j].HeaderCell.Value = s;
                            // Splitting on "_" and taking the last part reverses the import's
                            // naming: "Voltage_3" shows group "3" and name "Voltage", while
                            // "Phase_A_3" shows group "3" and name "Phase_A".
                            string[] indexName = _DeviceParaAnalysis.Read_CleanEmpty(_Project_Gateway._dictionary_Device[Project_name][template]._message[s].data_name).Split('_');
                            string strdataname = string.Join("_", indexName.Take(indexName.Length - 1));
                            string strindex = indexName.Last();
                            // The cells are filled in column order: group, name, unit, register
                            // address, the two values ShowDataViewX4 returns for type and byte
                            // order, dcm, k, function number, calc and style.
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = strindex;
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = strdataname;
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _Project_Gateway._dictionary_Device[Project_name][template]._message[s].unit;
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _Project_Gateway._dictionary_Device[Project_name][template]._message[s].reg_add;
                            string[] endian = ShowDataViewX4(_Project_Gateway._dictionary_Device[Project_name][template]._message[s].reg_type, _Project_Gateway._dictionary_Device[Project_name][template]._message[s].endian, j);
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = endian[0];
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = endian[1];
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[Project_name][template]._message[s].dcm,L.sign);
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[Project_name][template]._message[s].k, L.sign);
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _Project_Gateway._dictionary_Device[Project_name][template]._message[s].fun_num;
                            dataGridViewX4.Rows[j].Cells[numpu++].Value = _Project_Gateway._dictionary_Device[Project_name][template]._message[s].calc;
                            // j is advanced on this last cell so the next match writes to the next
                            // grid row.
                            dataGridViewX4.Rows[j++].Cells[numpu++].Value = _DeviceParaAnalysis.Read_style(_Project_Gateway._dictionary_Device[Project_name][template]._message[s].style, L.sign);
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Import failed3");
            }
        }
        /// <summary>
        /// 处理导出设备寄存器信息，all数量
        /// </summary>
        /// <param name="buff">导出寄存器名称</param>
        /// <param name="projectname"></param>
        /// <param name="port"></param>
        /// <param name="devnid"></param>
        /// <returns></returns>
        private List<string> GetAllMessage(List<string> buff, string projectname, int port, int devnid)
        {
            // Returns a list of data names for a device on a port of the given project.
            List<string> PerSeconddataListID = new List<string>();
            // Only the single-entry list ["ParaAll"] is expanded; any other request, including an
            // empty one, is returned as the same list object.
            if (buff.Count == 1 && buff[0] == "ParaAll")
            {
                // The numeric port is turned into the port's key by Write_port before the lookup.
                var port_name = _DeviceParaAnalysis.Write_port(port);
                string dev_name = string.Empty;
                // Looks for the device whose devId text equals devnid; if several match, the last
                // one enumerated is used.
                foreach (string s in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name]._Gateway_port_list_device.Keys)
                {
                    if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name]._Gateway_port_list_device[s].devId == devnid.ToString())
                        dev_name = s;
                }
                // When no device matches, the caller gets the single marker entry "CLEARERROE"
                // instead of names.
                if (dev_name == "") { PerSeconddataListID.Add("CLEARERROE"); return PerSeconddataListID; }
                // This is the device's stored list itself, not a copy, so a caller that changes
                // the returned list changes the device's data list.
                PerSeconddataListID = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name]._Gateway_port_list_device[dev_name].dataListId;
                // A device whose own list is just ["ParaAll"] is expanded to every data name of
                // the port's template, in the order the template's keys enumerate.
                if (PerSeconddataListID.Count == 1 && PerSeconddataListID[0] == "ParaAll")
                {
                    List<string> PerSeconddataListID_name = new List<string>();
                    List<int> PerSeconddataID = new List<int>();
                    string template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name].template;
                    // If the port's template is not a known key, the ["ParaAll"] list is returned
                    // unchanged.
                    if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(template))
                    {
                        foreach (string s in _Project_Gateway._dictionary_Device[projectname][template]._message.Keys)
                        {
                            // Every template key must parse as a number from 0 to 65535, or
                            // Convert.ToUInt16 throws and the exception reaches the caller.
                            PerSeconddataID.Add(Convert.ToUInt16(s));
                            PerSeconddataListID_name.Add(_Project_Gateway._dictionary_Device[projectname][template]._message[s].data_name);
                        }
                        PerSeconddataListID = PerSeconddataListID_name;
                    }
                }
            }
            else
            {
                PerSeconddataListID = buff;
            }
            return PerSeconddataListID;
        }
        /// <summary>
        /// 写json文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="jsonConents"></param>
        private void WriteJsonFile(string path, string jsonConents)
        {
            // File.WriteAllText replaces any file already at path and creates it when missing.
            UTF8Encoding utf8 = new UTF8Encoding(false);
            File.WriteAllText(path, jsonConents, utf8);//特别注意文件写入编码为utf_8无BOM
        }
        /// <summary>
        /// 格式化字符串和过滤函数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ConvertStringToJson(String str)
        {
            //格式化json字符串
            JsonSerializer serializer = new JsonSerializer();
            // Json.NET reads the text into a token tree and writes it back with default settings,
            // which means no indentation: "{ \"a\" : 1 }" becomes "{\"a\":1}".
            TextReader tr = new StringReader(str);
            JsonTextReader jtr = new JsonTextReader(tr);
            // Text that is not valid JSON makes Deserialize throw, and the exception goes to the
            // caller.
            object obj = serializer.Deserialize(jtr);
            if (obj != null)
            {
                StringWriter textWriter = new StringWriter();
                JsonTextWriter jsonWriter = new JsonTextWriter(textWriter);
                serializer.Serialize(jsonWriter, obj);
                return textWriter.ToString();
            }
            else
            {
                // When nothing is read, as for empty text or the literal null, the input is
                // returned as it was.
                return str;
            }
        }
        private bool ExportProject()
        {
            // Sends a Tab keystroke to the focused window and waits for it to be processed before
            // any export work starts.
            SendKeys.SendWait("\t");
            // The folder is named from TotalProject, and the folder named from TotalProject_old is
            // removed too, so a renamed project does not leave its earlier export behind.
            PathSaveUserProject = Path.Combine(PathSaveUser, "Project_" + TotalProject);
            string PathSaveUserProject_old = Path.Combine(PathSaveUser, "Project_" + TotalProject_old);
            if (Directory.Exists(PathSaveUserProject_old))
            {
                try
                {
                    // A failed delete is only written to the console, and export goes on into
                    // whatever was left in the folder.
                    Directory.Delete(PathSaveUserProject_old, true);
                }
                catch (Exception exp)
                {

                    Console.WriteLine("发生异常：{0}", exp.Message);
                }
            }
            if (Directory.Exists(PathSaveUserProject))
            {
                try
                {
                    Directory.Delete(PathSaveUserProject, true);
                }
                catch (Exception exp)
                {
                    Console.WriteLine("发生异常：{0}", exp.Message);
                }

            }
            Directory.CreateDirectory(PathSaveUserProject);
            // The stamp uses "hh", a 12-hour clock without AM or PM, so 14:05 is written as
            // "02:05". If Project_name has no gateway entry the user is told and false is
            // returned, after the empty project folder was already made.
            try { _Project_Gateway._dic_GatewayInfo[Project_name]._headinfo.confModify = DateTime.Now.ToString("yyyy-MM-dd hh:mm"); } catch (Exception) { MessageBox.Show(L.Project_not_yet_created); return false; }
            // All gateway folders are created first, and JsonSysInfo also creates its own folder,
            // so each gateway has a folder before its files are written.
            foreach (string s in _Project_Gateway._dic_GatewayInfo.Keys)
            {
                string goalPath = Path.Combine(PathSaveUserProject, "Gateway_" + s);
                Directory.CreateDirectory(goalPath);
            }
            foreach (string s in _Project_Gateway._dic_GatewayInfo.Keys)
            {
                JsonSysInfo(s);
                string product = _Project_Gateway._dic_GatewayInfo[s]._basic.product;
                // A product containing "GSM500" anywhere in its text takes the GSM collection
                // export; every other product takes the general one.
                if (!product.Contains("GSM500"))
                {
                    JsonCltInfo(s);
                }
                else
                {
                    JsonCltInfo_GSM(s);
                }
                // No stage in this loop is guarded, so an exception from any gateway stops the
                // loop and reaches the caller, leaving earlier gateways' files written.
                JsonRuleInfo(s);
            }
            return true;
        }/// <summary>
         /// 按照数据名，匹配并导出寄存器信息
         /// </summary>
         /// <param name="ProjectName"></param>
         /// <param name="GateWayName"></param>
         /// <returns></returns>
        private bool ExportProject_Fast(string ProjectName, string GateWayName)
        {
            // Unlike ExportProject, the folder is named from the ProjectName argument and only the
            // one gateway's folder is rebuilt; other gateways' folders in the project stay as they
            // are.
            PathSaveUserProject = Path.Combine(PathSaveUser, "Project_" + ProjectName);
            string goalPath = Path.Combine(PathSaveUserProject, "Gateway_" + GateWayName);
            if (Directory.Exists(PathSaveUserProject))
            {
                if (Directory.Exists(goalPath))
                {
                    try
                    {
                        // A failed delete is only logged, and CreateDirectory then reuses the
                        // existing folder with its old files.
                        Directory.Delete(goalPath, true);
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine("发生异常：{0}", exp.Message);
                    }
                }
                Directory.CreateDirectory(goalPath);
            }
            else
            {
                Directory.CreateDirectory(PathSaveUserProject);
                Directory.CreateDirectory(goalPath);
            }

            // Scans for the key equal to GateWayName; if none is found false is returned after the
            // folders were already created.
            foreach (string s in _Project_Gateway._dic_GatewayInfo.Keys)
            {

                if (s == GateWayName)
                {
                    // Here the modification time is stamped on the GateWayName entry, in the same
                    // 12-hour format as ExportProject.
                    try { _Project_Gateway._dic_GatewayInfo[GateWayName]._headinfo.confModify = DateTime.Now.ToString("yyyy-MM-dd hh:mm"); } catch (Exception) { MessageBox.Show(L.Project_not_yet_created); return false; }
                    // Each stage is guarded on its own: a failure shows which stage broke and
                    // returns false, later stages do not run, and files from earlier stages
                    // remain.
                    try { JsonSysInfo(s); } catch (Exception exp) { MessageBox.Show(L.Export_Gateway+s+" sys exception" + exp.ToString()); return false; }
                    try
                    {
                        string product = _Project_Gateway._dic_GatewayInfo[s]._basic.product;
                        if (!product.Contains("GSM500"))
                        {
                            JsonCltInfo(s);
                        }
                        else
                        {
                            JsonCltInfo_GSM(s);
                        }
                    }
                    catch (Exception exp) { MessageBox.Show(L.Export_Gateway + s + "clt exception" + exp.ToString()); return false; }
                    try { JsonRuleInfo(s); } catch (Exception exp) { MessageBox.Show(L.Export_Gateway + s + "rule exception" + exp.ToString()); return false; }
                    // Returns true only after all three stages for the matching gateway have
                    // finished.
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes a template of the current project back to path in the same column layout the
        /// import reads, so the file can be imported again.
        /// </summary>
        private void CsvTemplateInfo(string name, string path)
        {
            // Names without ".csv" and templates not in the project are ignored without writing
            // anything.
            if (!name.Contains(".csv")) return;
            string templates = name;
            if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templates))
            {
                int test = _Project_Gateway._dictionary_Device[Project_name][templates]._message.Count;
                // One line for the header plus one for each template entry.
                string[] outString = new string[test + 1];
                // The device parameter text follows "style" as an extra header field; the import
                // takes the header's last field back as that text.
                outString[0] = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style," + _Project_Gateway._dictionary_Device[Project_name][templates].DevicePara;
                int ii = 1;
                try
                {
                    // Entries are looked up by the keys "1" to "N", N being the entry count, so
                    // keys must run from 1 without gaps; a missing key stops the loop with a
                    // message naming that number, and the lines not yet built are written as empty
                    // lines.
                    for (ii = 1; ii < test + 1; ii++)
                    {
                        // Each line starts as null, and string concatenation treats null as empty,
                        // so the first += gives just the number and a comma.
                        outString[ii] += ii.ToString() + ",";
                        // Reverses the import's naming: "Voltage_3" gives group "3" and name
                        // "Voltage"; a name with no underscore such as "Voltage" gives group
                        // "Voltage" and an empty name, because Take(0) yields nothing.
                        var indexName = _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].data_name.Split('_');
                        string strdataname = string.Join("_", indexName.Take(indexName.Length - 1));
                        string strindex = indexName.Last();
                        outString[ii] += strindex + ",";
                        outString[ii] += strdataname + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].unit + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].reg_add + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].reg_type + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].endian + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].dcm + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].k + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].fun_num + ",";
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].calc + ",";
                        // Every line ends with a comma, giving 12 fields plus an empty thirteenth,
                        // which still meets the import's 12-field minimum.
                        outString[ii] += _Project_Gateway._dictionary_Device[Project_name][templates]._message[ii.ToString()].style + ",";
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(templates + "csv import failed " + ii.ToString());
                }
                try
                {
                    // File.Delete does not throw when the file is missing; the old file is removed
                    // because the writer below opens in append mode and would otherwise add to it.
                    File.Delete(path);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.ToString());
                }
                UTF8Encoding utf8 = new UTF8Encoding(false);
                // UTF-8 without a byte order mark, the same encoding as the JSON files.
                StreamWriter sw = new StreamWriter(path, true, utf8);
                for (int i = 0; i < outString.Length; i++)
                {
                    sw.WriteLine(outString[i]);
                }
                // Flush and Close run only when no exception occurs while writing; the writer is
                // not in a using block.
                sw.Flush();
                sw.Close();
                return;
            }
        }
        /// <summary>
        /// 保存json系统信息
        /// </summary>
        /// <param name="projectname"></param>
        /// <returns></returns>
        private string JsonSysInfo(string projectname)
        {
            /*headinfo*/
            string headinfo = string.Empty;
            // Builds SYS.json as text from JSON fragments, headInfo, basic and one object for each
            // port, joins them, re-reads the result through ConvertStringToJson and writes it into
            // the gateway's folder under PathSaveUserProject. The parameter is used as the gateway
            // key in _dic_GatewayInfo, and only the headInfo fragment is returned.
            Dictory.HeadInfo head_json = new Dictory.HeadInfo();
            head_json.confName = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confName;
            head_json.confVer = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confVer;
            head_json.confCreate = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confCreate;
            head_json.confModify = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confModify;
            // The project name written is always TotalProject, not the key passed in.
            head_json.projectName = TotalProject;
            // Each section is serialized alone, compacted, then given its property name so it can
            // be spliced into the outer object text.
            headinfo = "\"headInfo\":" + ConvertStringToJson(JsonConvert.SerializeObject(head_json));

            /*basic*/
            string basic = string.Empty;
            Dictory.Basic basic_json = new Dictory.Basic();
            basic_json.name = _Project_Gateway._dic_GatewayInfo[projectname]._basic.name;
            basic_json.location = _Project_Gateway._dic_GatewayInfo[projectname]._basic.location;
            basic_json.product = _Project_Gateway._dic_GatewayInfo[projectname]._basic.product;
            basic_json.serial = _Project_Gateway._dic_GatewayInfo[projectname]._basic.serial;
            basic_json.country = _Project_Gateway._dic_GatewayInfo[projectname]._basic.country;
            basic_json.utc = _Project_Gateway._dic_GatewayInfo[projectname]._basic.utc;
            basic_json.verBootload = _Project_Gateway._dic_GatewayInfo[projectname]._basic.verBootload;
            basic_json.verAapp = _Project_Gateway._dic_GatewayInfo[projectname]._basic.verAapp;
            basic_json.orderSN = _Project_Gateway._dic_GatewayInfo[projectname]._basic.orderSN;
            basic = "\"basic\":" + ConvertStringToJson(JsonConvert.SerializeObject(basic_json));
            /*port list*/
            string port_list = string.Empty;
            // One object exists for each port kind and is reused if a kind appears twice; each is
            // serialized straight after it is filled, so each port's text keeps its own values.
            Dictory.Eth eth_json = new Dictory.Eth();
            Dictory.Rs485 rs485_json = new Dictory.Rs485();
            Dictory.GSM gsm_json = new Dictory.GSM();
            Dictory.WIFI wifi_json = new Dictory.WIFI();
            Dictory.Lora lora_json = new Dictory.Lora();
            Dictory.Hplc hplc_json = new Dictory.Hplc();
            SortedList<int, string> port_name_list = new SortedList<int, string>();
            SortedList<int, string> port_message_list = new SortedList<int, string>();
            int Project_message_index_port = 0;
            // Ports get positions 0, 1, 2 in the order the port dictionary enumerates its keys,
            // and that order is kept in the written file.
            foreach (string s in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.Keys)
            {
                port_name_list.Add(Project_message_index_port++, s);
            }
            for (int i = 0; i < port_name_list.Count; i++)
            {
                string port_name = port_name_list[i];
                char[] char_port_name = port_name.ToCharArray();
                // The port kind is picked by the first letter of its key: r for RS-485, e for
                // Ethernet, g for GSM, w for Wi-Fi and l for LoRa; a key starting with any other
                // letter adds no entry.
                switch (char_port_name[0].ToString())
                {
                    case "r":
                        rs485_json.on_off = true;
                        // The basic_ fields hold the settings as text; a value that does not
                        // convert makes Convert throw, and nothing here catches it, so the
                        // exception reaches the export method.
                        rs485_json.baud = Convert.ToInt32(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2);
                        rs485_json.dataBits = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3);
                        rs485_json.pority = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4);
                        rs485_json.stop = Convert.ToSingle(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_5);
                        string str_rs485 = ConvertStringToJson(JsonConvert.SerializeObject(rs485_json));
                        str_rs485 = "\"" + port_name_list[i].ToString() + "\":" + str_rs485;
                        port_message_list.Add(i, str_rs485);
                        break;
                    case "e":
                        // Only an Ethernet key whose last character is "1" is written, under the
                        // part of the key before the first ":".
                        if (char_port_name[char_port_name.Length - 1].ToString() == "1")
                        {
                            eth_json.on_off = true;
                            eth_json.gateway = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2;
                            eth_json.ip = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3;
                            eth_json.mac = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4;
                            eth_json.mask = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_5;
                            // DHCP is on only for "True" or "true"; "TRUE" or any other text turns
                            // it off.
                            eth_json.dhcp = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_6 == "True" || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_6 == "true" ? true : false;
                            string str_eth = ConvertStringToJson(JsonConvert.SerializeObject(eth_json));
                            str_eth = "\"" + port_name_list[i].Split(':')[0].ToString() + "\":" + str_eth;
                            port_message_list.Add(i, str_eth);
                        }
                        break;
                    case "g":
                        gsm_json.on_off = true;
                        gsm_json.gateway = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2;
                        gsm_json.ip = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3;
                        gsm_json.mac = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4;
                        gsm_json.mask = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_5;
                        gsm_json.apn = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_6;
                        // For GSM the APN user name comes from customize and the APN password from
                        // proto.
                        gsm_json.apn_name = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].customize;
                        gsm_json.apn_password = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].proto;
                        string str_gsm = ConvertStringToJson(JsonConvert.SerializeObject(gsm_json));
                        str_gsm = "\"" + port_name_list[i].ToString() + "\":" + str_gsm;
                        port_message_list.Add(i, str_gsm);
                        break;
                    case "w":
                        wifi_json.on_off = true;
                        wifi_json.mode = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2;
                        wifi_json.ssid = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3;
                        wifi_json.password = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4;
                        wifi_json.gateway = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_5;
                        wifi_json.ip = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_6;
                        wifi_json.mask = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].customize;
                        // For Wi-Fi the mask comes from customize and DHCP from proto, read with
                        // the same "True"/"true" rule as Ethernet.
                        wifi_json.dhcp = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].proto == "True" || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].proto == "true" ? true : false;
                        string str_wifi = ConvertStringToJson(JsonConvert.SerializeObject(wifi_json));
                        str_wifi = "\"" + port_name_list[i].ToString() + "\":" + str_wifi;
                        port_message_list.Add(i, str_wifi);
                        break;
                    case "l":
                        lora_json.on_off = true;
                        // Frequency is read as a float and the spreading factor and bandwidth as
                        // 16-bit unsigned numbers.
                        lora_json.freq = Convert.ToSingle(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2);
                        lora_json.sf = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3);
                        lora_json.bw = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4);
                        string str_lora = ConvertStringToJson(JsonConvert.SerializeObject(lora_json));
                        str_lora = "\"" + port_name_list[i].ToString() + "\":" + str_lora;
                        port_message_list.Add(i, str_lora);
                        break;
                    case "屏蔽HPLC":
                        hplc_json.on_off = true;
                        hplc_json.netPass = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_2;
                        hplc_json.tralevel = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_3);
                        hplc_json.carrier = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[port_name_list[i]].basic_4);
                        string str_hplc = ConvertStringToJson(JsonConvert.SerializeObject(hplc_json));
                        str_hplc = "\"" + port_name_list[i].ToString() + "\":" + str_hplc;
                        port_message_list.Add(i, str_hplc);
                        break;
                }
            }
            // The port entries are placed at the top level beside headInfo and basic, with commas
            // added only between entries.
            string str_port_list = "{" + headinfo + "," + basic + ",";
            // Values[i] reads by position, so the index a port without an entry (an Ethernet
            // port not ending in "1", or a first letter that matches no case) leaves unused is
            // skipped.
            for (int i = 0; i < port_message_list.Count; i++)
            {
                if (i == port_message_list.Count - 1)
                    str_port_list += port_message_list.Values[i];
                else
                    str_port_list += port_message_list.Values[i] + ",";
            }
            str_port_list += "}}";
            // The joined text is re-read and written compact, so the saved file holds no
            // whitespace between tokens.
            str_port_list = ConvertStringToJson(str_port_list);
            string PathSaveUserProject_json = Path.Combine(PathSaveUserProject, "Gateway_" + projectname);
            Directory.CreateDirectory(PathSaveUserProject_json);
            // The file name is joined with a backslash, a Windows path separator.
            string PathSaveUserProject_json_name = PathSaveUserProject_json + "\\SYS.json";
            // Any SYS.json already in the folder is replaced.
            WriteJsonFile(PathSaveUserProject_json_name, str_port_list);
            // Only the headInfo fragment is returned, and the export methods here do not use it.
            return headinfo;
        }
    }
}
