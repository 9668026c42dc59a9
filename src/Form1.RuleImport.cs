/*
 * Imports gateway rule sets, auto-discovered port devices and CSV device templates into the shared
 * project dictionaries, and runs Form1's template editing page. ImportRuleInfo reads four rule
 * lists from a JSON string. It merges duplicate rules with AreStructPropertiesEqual and
 * CompareDevTemplate, then stores the result in dic_Ruledata.dic_ruledata under the resolved
 * gateway name. ImportAutoInfo and ImportCsvInfo fill _Project_Gateway with devices and template
 * parameters, and GetFromPath reads a JSON file into a string, or "" on failure.
 * toolStripButton1_Click opens the template page through ShowModepage and TempTree, buttonX2_Click
 * closes it, and ModeTemplate writes the rows of dataGridViewX5 back into
 * _Project_Gateway._dictionary_Device.
 */
using DevComponents.DotNetBar.Controls;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Compares every public instance field (rulepara has fields only). Boxed values differ by
        /// reference, so Equals decides. Two nulls count as equal; one null does not.
        /// </summary>
        private static bool AreStructPropertiesEqual(object obj1, object obj2)
        {
            // A null argument on either side, or on both, gives false before any field is read.
            if (obj1 == null || obj2 == null)
                return false;

            // Objects of different runtime types never compare equal, even when their fields hold
            // the same values.
            if (obj1.GetType() != obj2.GetType())
                return false;

            FieldInfo[] properties = obj1.GetType().GetFields();

            foreach (var property in properties)
            {
                var value1 = property.GetValue(obj1);
                var value2 = property.GetValue(obj2);

                // When both values are null, the reference test is false and the loop moves on.
                // When only value2 is null, Equals decides.
                if (value1 != value2 && (value1 == null || !value1.Equals(value2)))
                    return false;
            }

            // Reached only when no field differed, so two objects of a type with no public fields
            // count as equal.
            return true;
        }
        /// <summary>
        /// Rebuilds the rule entry of one gateway from a JSON object with the keys "rule",
        /// "rule_para", "rule_dev" and "rule_dev_new". Rules that share a rule string, equal
        /// parameters and the same device template are merged into one rule with several devices.
        /// </summary>
        private void ImportRuleInfo(string message,string gatename)
        {
            // An empty message, as GetFromPath returns on failure, leaves the rule data untouched.
            if (message == "")
                return;
            JavaScriptSerializer objjson = new JavaScriptSerializer();
            Dictionary<string, object> dict = objjson.DeserializeObject(message) as Dictionary<string, object>;
            string name = gatename;
            bool found = false;
            // An exact key match wins. If only one gateway exists, its key is used whatever
            // gatename says. For example, gatename "A" with the single gateway "B" imports into
            // "B", while two gateways and no match show the error and stop.
            foreach (string n in _Project_Gateway._dic_GatewayInfo.Keys)
            {
                if (n == name)
                {
                    found = true;
                    break;
                }
                else if (_Project_Gateway._dic_GatewayInfo.Count == 1)
                {
                    name = n;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                MessageBox.Show(L.rule_file_error);
                return;
            }
            List<string> set = new List<string>();
            List<rulepara> para = new List<rulepara>();
            List<List<int>> dev = new List<List<int>>();
            List<List<string>> dev_list=new List<List<string>>();
            // Keys other than these four are ignored. A key that is absent leaves its list empty,
            // which later cuts nums to zero.
            foreach (string key in dict.Keys)
            {
                if(key== "rule")
                {
                    // The object from JavaScriptSerializer is written back to JSON so Newtonsoft
                    // can read it as a typed list.
                    string json = JsonConvert.SerializeObject(dict[key]);
                    List<string> readrule = (List<string>)JsonConvert.DeserializeObject(json, typeof(List<string>));
                    // The "rule" key replaces any earlier RuleRoot for this gateway with an empty
                    // one, which is filled in at the end.
                    if (dic_Ruledata.dic_ruledata.ContainsKey(name))
                        dic_Ruledata.dic_ruledata.Remove(name);
                    RuleRoot root = new RuleRoot();
                    dic_Ruledata.dic_ruledata.Add(name, root);
                    set = readrule;
                }
                if (key == "rule_para")
                {
                    string json = JsonConvert.SerializeObject(dict[key]);
                    List<rulepara> readrule = (List<rulepara>)JsonConvert.DeserializeObject(json, typeof(List<rulepara>));
                    para = readrule;
                }
                if (key == "rule_dev")
                {
                    string json = JsonConvert.SerializeObject(dict[key]);
                    List<List<int>> readrule = (List<List<int>>)JsonConvert.DeserializeObject(json, typeof(List<List<int>>));
                    dev = readrule;
                }
                if (key == "rule_dev_new")
                {
                    string json = JsonConvert.SerializeObject(dict[key]);
                    List<List<string>> readrule = (List<List<string>>)JsonConvert.DeserializeObject(json, typeof(List<List<string>>));
                    dev_list = readrule;
                }
            }
            // When rule_dev_new is missing or its length differs from rule_dev, the device list is
            // rebuilt from the devices of the gateway named by Project_name.
            if (dev_list.Count != dev.Count)
            {
                List<List<string>> devlist = new List<List<string>>();
                foreach (string str in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                {
                    foreach (string str1 in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[str]._Gateway_port_list_device.Keys)
                    {
                        UInt16 Converted_Slave_ID = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[str]._Gateway_port_list_device[str1].devId);
                        // A device adds one single-item entry for each rule_dev row that holds its
                        // devId. The rebuilt list therefore follows port and device order, not the
                        // order of the rule_dev rows.
                        for (int j = 0; j < dev.Count; j++)
                        {
                            if (dev[j].Contains(Converted_Slave_ID))
                            {
                                int port = AnalysisPortName(str);
                                int addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[str]._Gateway_port_list_device[str1].addr);
                                List<string> list = new List<string>();
                                // Ports whose proto contains "_AUTO" name the device by its
                                // serial. Other ports use the port number and address, so port 2
                                // with addr 5 gives "2_5".
                                if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[str].proto.Contains("_AUTO"))
                                {
                                    list.Add(_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[str]._Gateway_port_list_device[str1].serial);
                                }
                                else
                                {
                                    list.Add(port.ToString() + "_" + addr.ToString());
                                }
                                devlist.Add(list);
                            }
                        }
                    }
                }
                dev_list = devlist;
            }            
            List<string> OPtionalSets = new List<string>();
            List<rulepara> OptionalPara = new List<rulepara>();
            List<List<int>> OptionalRelat = new List<List<int>>();
            //规则去重
            List<List<string>> dev_list_new = new List<List<string>>();
            int nums = 0;
            // nums is the smallest of the set, para, dev and dev_list counts, since every index
            // below nums is read from all four lists. For example, counts of 5, 4, 6 and 3 give 3.
            if (set.Count < para.Count)
                nums = set.Count;
            else
                nums = para.Count;
            if (nums >= dev.Count)
                nums = dev.Count;
            if (nums>dev_list.Count)
                nums = dev_list.Count;
            // Holds every index already placed in a group, as head or as merged duplicate, so no
            // later index that is listed here starts a group of its own.
            List<int> remindex = new List<int>();
            for (int i=0;i<nums;i++)
            {
                if (!remindex.Contains(i))
                {
                    remindex.Add(i);//原始序号
                    string str1 = set[i];
                    rulepara p1=para[i];
                    List<int> relatindex = new List<int>();
                    // The scan starts at zero, so index i always matches itself and its own first
                    // device is always included. Like i, it stays below nums.
                    for (int r=0;r< nums; r++)
                    {
                        if (str1 == set[r])
                            relatindex.Add(r);
                    }
                    List<int> addindx=new List<int>();//增加序号
                    if (relatindex.Count > 0)
                    {
                        for (int j = 0; j < relatindex.Count; j++)
                        {
                            // A rule joins the group only when all public fields of its rulepara
                            // equal those of the head.
                            if (AreStructPropertiesEqual(p1, para[relatindex[j]]))
                            {
                                // Only the first device id of each rule_dev row is compared. For
                                // example, rules "A","A","B" with equal parameters and templates
                                // for the two "A" rows give two rules: "A" with devices dev[0][0]
                                // and dev[1][0], and "B" alone.
                                if (CompareDevTemplate(name, dev[i][0], dev[relatindex[j]][0]))
                                {
                                    if (!addindx.Contains(relatindex[j]))
                                        addindx.Add(relatindex[j]);
                                    if (!remindex.Contains(relatindex[j]))
                                        remindex.Add(relatindex[j]);
                                }
                            }
                        }
                    }
                    //匹配项添加
                    OPtionalSets.Add(str1);
                    OptionalPara.Add(p1);
                    //提取设备id与设备列表
                    List<int> devtemp = new List<int>();
                    List<string> devlisttemp = new List<string>();
                    for (int j=0;j< addindx.Count;j++)
                    {
                        // A device is kept when either its id or its list entry is new. So ids 3
                        // and 3 with entries "1_5" and "1_6" keep both, and devtemp becomes [3,3].
                        if (!devtemp.Contains(dev[addindx[j]][0])|| !devlisttemp.Contains(dev_list[addindx[j]][0]))
                        {
                            devtemp.Add(dev[addindx[j]][0]);
                            devlisttemp.Add(dev_list[addindx[j]][0]);
                        }
                    }
                    // OptionalRelat and dev_list_new grow with OPtionalSets and OptionalPara, so
                    // all four stay index-aligned, one entry per merged rule.
                    OptionalRelat.Add(devtemp);
                    dev_list_new.Add(devlisttemp);
                }
            }
            // All four lists of the entry are replaced. Rows beyond nums in any input list are
            // dropped.
            dic_Ruledata.dic_ruledata[name].rule = OPtionalSets;
            dic_Ruledata.dic_ruledata[name].rule_para = OptionalPara;
            dic_Ruledata.dic_ruledata[name].rule_dev = OptionalRelat;
            dic_Ruledata.dic_ruledata[name].rule_dev_new = dev_list_new;
        }
        /// <summary>
        /// Looks up the dev_template of both ids across every port of ProjectName. If an id appears
        /// on several devices, the last one scanned wins.
        /// </summary>
        private bool CompareDevTemplate(string ProjectName, int ID1, int ID2)
        {
            string str1 = "";
            string str2 = "";
            foreach (string str in _Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list.Keys)
            {
                foreach (string str1ab in _Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list[str]._Gateway_port_list_device.Keys)
                {
                    // devId goes through Convert.ToUInt16, so a value outside 0 to 65535 throws
                    // here.
                    if (ID1 == Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list[str]._Gateway_port_list_device[str1ab].devId))
                    {
                        str1 = _Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list[str]._Gateway_port_list_device[str1ab].dev_template;
                    }
                    if (ID2 == Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list[str]._Gateway_port_list_device[str1ab].devId))
                    {
                        str2 = _Project_Gateway._dic_GatewayInfo[ProjectName]._Gateway_port_list[str]._Gateway_port_list_device[str1ab].dev_template;
                    }

                }
            }
            // An id that is not found leaves its string "", so two unknown ids count as the same
            // template, as does an unknown id next to a device with an empty template.
            if (str1 == str2)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Tries 24 fixed port keys: eth1:1 to eth1:8, eth2:1 to eth2:8 and rs485_1 to rs485_8.
        /// Each port that AnalysisD accepts gets its devList turned into SelfInfo devices, which
        /// are then added to the form.
        /// </summary>
        private void ImportAutoInfo(string message, string gatename)
        {
            if (message != "")
            {
                string data;
                
                for (int Port = 0; Port < 3; Port++)
                {
                    for (int num = 0; num < 8; num++)
                    {
                        string PortName = "";
                        switch (Port)
                        {
                            case 0:
                                PortName = "eth1:";
                                break;
                            case 1:
                                PortName = "eth2:";
                                break;
                            case 2:
                                PortName = "rs485_";
                                break;
                        }
                        string protname = PortName + (num + 1).ToString();
                        if (AnalysisD(message, protname, out data))
                        {
                            JavaScriptSerializer objjson = new JavaScriptSerializer();
                            // The whole message is parsed again for each accepted port. The port
                            // object and "headInfo" are read from the top level, so a missing key
                            // throws KeyNotFoundException.
                            Dictionary<string, object> dict = objjson.DeserializeObject(message) as Dictionary<string, object>;
                            string data1 = ObjectToJson(dict[protname]);
                            string data2 = ObjectToJson(dict["headInfo"]);
                            Dictionary<string, object> dict_2 = objjson.DeserializeObject(data2) as Dictionary<string, object>;
                            Dictionary<string, object> dic = objjson.DeserializeObject(data1) as Dictionary<string, object>;
                            string devNum = dic["devNum"].ToString();
                            object devlist = dic["devList"];
                            string devjson = ObjectToJson(devlist);
                            // A port with a null devList is skipped, but only after devNum has
                            // already been read.
                            if (devlist == null)
                                continue;
                            JsonData jsons = LitJson.JsonMapper.ToObject(devjson);
                            // The array length comes from devNum, not from how many entries
                            // devList holds.
                            SelfInfo[] devices = new SelfInfo[Convert.ToUInt16(devNum)];
                            int count = 0;
                            foreach (JsonData json in jsons)
                            {
                                SelfInfo temp = new SelfInfo();
                                temp.devName = (string)json["devName"];
                                temp.addr = (int)json["addr"];
                                temp.serial = (string)json["Serial"];
                                temp.devId = (int)json["devId"];
                                temp.loops = (int)json["loops"];
                                temp.template = (string)json["template"];
                                // A template that is only the extension ".csv" is stored as no
                                // template at all.
                                if (temp.template == ".csv")
                                {
                                    temp.template = "";
                                }                                
                                devices[count++] = temp;
                                // Each device id is recorded under the gateway and port name as it
                                // is read, before the devices are drawn.
                                InitDev.AddDevNum(gatename, protname, temp.devId);
                            }
                            // The level is drawn for the whole device count first, then each
                            // device is added to it in array order.
                            Draw_level_1(devices.Length);
                            for (int k = 0; k < devices.Length; k++)
                            {
                                AddSelfDevice(devices[k], protname);
                            }                           
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parses CSV text into register parameters of the template entry name under the key
        /// template. Nothing changes when that entry already exists, so an import never overwrites
        /// a template.
        /// </summary>
        private void ImportCsvInfo(string template, string name, string message)
        {
            if (!_Project_Gateway._dictionary_Device.ContainsKey(template))
            {
                Dictionary<string, Device_parameter_list> dic = new Dictionary<string, Device_parameter_list>();
                _Project_Gateway._dictionary_Device.Add(template, dic);
            }
            if (_Project_Gateway._dictionary_Device[template].ContainsKey(name))
            { }
            else
            {
                // Each "\r" becomes a comma, so a line ending in CRLF gains a trailing empty field
                // before the split on "\n".
                string[] lines = message.Replace("\r", ",").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i] != "")
                    {
                        // Quotes are stripped before splitting, so a comma inside a quoted field
                        // splits it into two fields.
                        string[] fields = lines[i].Replace("\"", "").Split(',');
                        // Rows with three or fewer fields are skipped, and they never create the
                        // device entry.
                        if (fields.Length > 3)
                        {
                            string reg = fields[0];
                            // Joins the third field and the second field. For example, the fields
                            // "40001","A","B" give reg "40001" and datatype "B_A".
                            string datatype = fields[2] + "_" + fields[1];
                            string devicePara;
                            if (reg == "id")
                            {
                                devicePara = fields[fields.Length - 1];
                            }
                            else
                            {
                                devicePara = string.Empty;
                            }                            
                            // The device entry is created on the first row with more than three
                            // fields. The devicePara passed comes from that row and is empty unless
                            // its first field is "id".
                            if (!_Project_Gateway._dictionary_Device[template].ContainsKey(name))
                            {
                                Dictionary<string, Device_message> diction = new Dictionary<string, Device_message>();
                                _Project_Gateway.Create_projct_Device(template, name, diction, devicePara);
                            }
                            // A parameter row needs at least 12 fields. row[0] holds the datatype
                            // and row[1] to row[9] copy fields[3] to fields[11], so later fields
                            // are ignored. The "id" row only sets the device parameter.
                            if (fields.Length >= 12 && reg != "id")
                            {
                                string[] row = new string[10];
                                row[0] = datatype;
                                for (int j = 0; j < 9; j++)
                                    row[j + 1] = fields[j + 3];                               
                                _Project_Gateway.Add_Gateway_device_para(template, name, reg, row);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any read or parse failure, or a root that is not a JSON object, yields "".
        /// ImportRuleInfo and ImportAutoInfo do nothing with an empty message.
        /// </summary>
        private string GetFromPath(string path)
        {
            try
            {
                JObject json;
                using (StreamReader sr = File.OpenText(path))
                {
                    using (JsonTextReader reader = new JsonTextReader(sr))
                    {
                        // A file whose root is an array or a plain value fails this cast and falls
                        // into the catch.
                        json = (JObject)JToken.ReadFrom(reader);
                    }
                }
                // JObject.ToString writes indented JSON, so the returned text is reformatted, not
                // the raw file contents.
                return json.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        private void dataGridViewX8_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on the column header has RowIndex -1 and changes nothing.
            if (e.RowIndex >= 0)
            {
                // The second context menu item is enabled only for rows whose first cell holds a
                // value. TranSelectRow keeps the clicked row for the menu actions.
                if (dataGridViewX8.Rows[e.RowIndex].Cells[0].Value == null)
                    StripForwarding_scheme_device.Items[1].Enabled = false;
                else
                    StripForwarding_scheme_device.Items[1].Enabled = true;
                TranSelectRow = e.RowIndex;
            }
        }
        private void 保存SToolStripButton_Click(object sender, EventArgs e)
        {
            // The success message appears only when ExportProject returns true.
            if (ExportProject())
                MessageBox.Show(L.Successfully_saved);
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The show_page_mode flag stops a second click from adding tabPage3 again while the
            // template page is open. buttonX2_Click clears the flag.
            if (!show_page_mode)
            {
                // As the menu's 查看设备模板: a template saved from the opened page goes to the library.
                sign.saveTempToGateway = "templates";
                ShowPage(7);
                ShowModepage();
                show_page_mode = true;
                treeView3.ExpandAll();
            }
        }
        private void ShowModepage()
        {
            // The template page is added and selected before the other pages go, so none of the
            // removed pages is the selected one when it is removed.
            tabControl3.TabPages.Add(tabPage3);
            tabControl3.SelectedTab = tabPage3;
            tabControl3.TabPages.Remove(tabPage1);
            tabControl3.TabPages.Remove(tabPage2);
            tabControl3.TabPages.Remove(tabPage4);
            tabControl3.TabPages.Remove(tabPage5);
            TempTree();
        }
        /// <summary>
        /// Rebuilds treeView3 with one node per key of _dictionary_Device and the template names as
        /// its children. The "templates" library is always added last, after the gateway entries.
        /// </summary>
        private void TempTree()
        {
            treeView3.Nodes.Clear();
            string key = "";
            try
            {
                foreach (string templates in _Project_Gateway._dictionary_Device.Keys)
                {
                    key = templates;//方便调试
                    if (templates != "templates")
                    {
                        TreeNode t = new TreeNode();
                        t.Text = templates;
                        foreach (string value in _Project_Gateway._dictionary_Device[templates].Keys)
                        {
                            TreeNode t1 = new TreeNode();
                            t1.Text = value;
                            t.Nodes.Add(t1);
                        }
                        treeView3.Nodes.Add(t);
                    }
                }
                TreeNode t2 = new TreeNode();
                t2.Text = "templates";
                key = "templates";
                // If no "templates" key exists, the exception is caught and the message names
                // "templates" as the missing key.
                foreach (string templates in _Project_Gateway._dictionary_Device["templates"].Keys)
                {
                    TreeNode t1 = new TreeNode();
                    t1.Text = templates;
                    t2.Nodes.Add(t1);
                }
                treeView3.Nodes.Add(t2);
            }
            catch (Exception ex)
            {
                //方便调试是哪个报错
                MessageBox.Show(ex.ToString() + "\r\nkeys:" + key + L.absent);
            }
            // Runs after a failure too, so a partly built tree is still shown expanded.
            treeView3.ExpandAll();
        }
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // The save prompt appears only while template_sign_save is set. Cancel discards the
            // edits, and the page still closes.
            if (template_sign_save)
            {
                if (MessageBox.Show(L.save_modifications, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    ModeTemplate();
                }
            }
            // Removes the mode page and restores the normal pages in a fixed order, undoing
            // ShowModepage. The mode page goes first, so 采集配置 becomes the shown page under Mono too,
            // with the page of its selected node.
            tabControl3.TabPages.Remove(tabPage3);
            tabControl3.TabPages.Add(tabPage1);
            tabControl3.TabPages.Add(tabPage2);
            tabControl3.TabPages.Add(tabPage4);
            tabControl3.TabPages.Add(tabPage5);
            show_page_mode = false;
            // The handler is called directly so the page shown after the change is filled as if
            // the user had selected it.
            tabControl3_SelectedIndexChanged(tabControl3, EventArgs.Empty);
        }
        /// <summary>
        /// Matches anywhere in the name, case-insensitive: an optional underscore, a v, digits, an
        /// optional dotted number, then a word boundary. "meter_v2.csv" and "dev2.csv" match. "v2x"
        /// does not, because 2 and x leave no boundary.
        /// </summary>
        private static bool ContainsPattern(string fileName)
        {
            string pattern = @"_?v\d+(\.\d+)?\b";
            return Regex.IsMatch(fileName, pattern, RegexOptions.IgnoreCase);
        }
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // template_sign_save is cleared and the tree rebuilt even when ModeTemplate returned
            // early.
            ModeTemplate();      
            template_sign_save = false;
            TempTree();
        }
        /// <summary>
        /// Converts the displayed type and endian of a grid row into stored codes. ModeTemplate
        /// copies the pair into session[3] and session[4]. The endian conversion receives the
        /// displayed type, not the converted one.
        /// </summary>
        private string[] AnalysisData(string type, string endian)
        {
            string[] session = new string[2];
            session[0] = _DeviceParaAnalysis.Write_reg_type(type);
            session[1] = _DeviceParaAnalysis.WriteEndian(type,endian);
            return session;
        }
        /// <summary>
        /// Turns stored type and endian codes back into display text for row row of dataGridViewX5,
        /// and fills column 5's choices for that type.
        /// </summary>
        private string[] ShowDataViewX5(string type, string endian, int row)
        {
            string[] session = new string[2];
            session[0] = _DeviceParaAnalysis.Read_reg_type(type);
            List<string> data1 = bitList.SelDate(session[0]);
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dataGridViewX5.Rows[row].Cells[5];
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            cell.FlatStyle = FlatStyle.Popup;
            // Column 5's choices depend on the row's register type.
            cell.DataSource = data1;
            // An empty endian defaults to "1" for Int16, Uint16, Int32, Uint32, Int64, Uint64 and
            // Float, and to "0" for all other types. For example, a stored type read as "Float"
            // with no endian becomes "1".
            if (endian == "")
            {
                endian = "0";
                if (session[0] == "Int16" || session[0] == "Uint16" ||
                    session[0] == "Int32" || session[0] == "Uint32" || session[0] == "Int64"
                    || session[0] == "Uint64")//ABCD
                {
                    endian = "1";//FLIP
                }
                if (session[0] == "Float")//FLIP
                {
                    endian = "1";
                }
            }
            session[1] = _DeviceParaAnalysis.ReadEndian(session[0], endian);
            return session;
        }
        /// <summary>
        /// Works like ShowDataViewX5 for dataGridViewX4, except that an empty endian is always "0"
        /// and the cell keeps its FlatStyle.
        /// </summary>
        private string[] ShowDataViewX4(string type, string endian, int row)
        {
            string[] session = new string[2];
            session[0] = _DeviceParaAnalysis.Read_reg_type(type);
            List<string> data1 = bitList.SelDate(session[0]);
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dataGridViewX4.Rows[row].Cells[5];
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            cell.DataSource = data1;
            if (endian == "")
                endian = "0";
            session[1] = _DeviceParaAnalysis.ReadEndian(session[0], endian);
            return session;
        }
        /// <summary>
        /// Saves the rows of dataGridViewX5 as a template. The template goes either to the gateway
        /// in sign.saveTempToGateway, renaming it if textBox1 changed, or to the "templates"
        /// library. For a gateway it then removes data names that are no longer in the grid from
        /// devices and forwarding lists.
        /// </summary>
        private void ModeTemplate()
        {
            int v = 0;
            // Only leading rows with a header value count. The first row with an empty header ends
            // the template, so any rows below it are not saved.
            for (int i = 0; i < dataGridViewX5.RowCount; i++)
            {
                if (dataGridViewX5.Rows[i].HeaderCell.Value == null)
                {
                    break;
                }
                v++;
            }
            string[] devlist = new string[v];
            v = 0;
            for (int i = 0; i < dataGridViewX5.RowCount; i++)
            {
                if (dataGridViewX5.Rows[i].HeaderCell.Value == null)
                {
                    break;
                }
                // Each key joins column 1 and column 0 with "_", the same form as session[0]
                // below. checkRepeat.Check returns a non-empty duplicate for the message, and then
                // nothing is saved.
                devlist[v++] = dataGridViewX5.Rows[i].Cells[1].Value?.ToString() + "_" + dataGridViewX5.Rows[i].Cells[0].Value?.ToString();
            }
            if (checkRepeat.Check(devlist) != "")
            {
                string str = checkRepeat.Check(devlist);
                MessageBox.Show(L.Device_Status_Parameter + ":" + str + L.duplicates);
                return;
            }
            string projectname;
            string temName;
            // A gateway template is edited in place only when template_name is set and the target
            // is not the library. Otherwise the grid is saved into "templates" under textBox1's
            // name.
            if (template_name != "" && sign.saveTempToGateway != "templates")
            {
                // Old registers are cleared so that rows deleted from the grid disappear.
                // Add_Gateway_device_para then re-adds every counted row.
                _Project_Gateway._dictionary_Device[sign.saveTempToGateway][template_name]._message.Clear();
                projectname = sign.saveTempToGateway;
                checkBox1.Visible = false;
                temName = template_name;
                _Project_Gateway._dictionary_Device[sign.saveTempToGateway][temName].DevicePara = textBox2.Text;
                if (sign.TemplateName != (textBox1.Text + ".csv"))//修改模板名称
                {
                    // The key is renamed to the new file name by rebuilding the dictionary, and
                    // ToDictionary throws if the new key already exists.
                    _Project_Gateway._dictionary_Device[sign.saveTempToGateway] =
                    _Project_Gateway._dictionary_Device[sign.saveTempToGateway]
                    .ToDictionary(k => k.Key == sign.TemplateName ? textBox1.Text + ".csv" : k.Key, k => k.Value);
                    // Ports and devices that use the old template name are pointed at the renamed file.
                    foreach (string port in _Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list.Keys)
                    {
                        foreach (string id in _Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list[port]._Gateway_port_list_device.Keys)
                        {
                            // The port-level template is checked inside the device loop, so a port
                            // with no devices keeps the old name.
                            if (_Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list[port].template == sign.TemplateName)
                                _Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list[port].template = textBox1.Text + ".csv";
                            if (_Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list[port]._Gateway_port_list_device[id].dev_template == sign.TemplateName)
                                _Project_Gateway._dic_GatewayInfo[sign.saveTempToGateway]._Gateway_port_list[port]._Gateway_port_list_device[id].dev_template = textBox1.Text + ".csv";
                        }
                    }
                    // This save and later ones write under the new name.
                    temName = template_name = sign.TemplateName = textBox1.Text + ".csv";
                }
            }
            else
            {
                checkBox1.Visible = true;
                projectname = "templates";
                string message;
                // A library save needs a name. ".csv" is appended unless the name already contains
                // it anywhere, so "a.csv.bak" stays as typed.
                if (textBox1.Text == "")
                {
                    MessageBox.Show(L.templatename);
                    return;
                }
                temName = textBox1.Text;
                message = textBox2.Text;
                if (!temName.Contains(".csv"))
                    temName += ".csv";
                // An existing library entry only has its registers cleared, and its device
                // parameter is left as it was. A new entry takes textBox2's text.
                if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(temName))
                {
                    _Project_Gateway._dictionary_Device[projectname][temName]._message.Clear();
                }
                else
                {
                    Dictionary<string, Device_message> diction = new Dictionary<string, Device_message>();
                    _Project_Gateway.Create_projct_Device("templates", temName, diction, message);
                }
            }
            List<string> devlist1 = new List<string>();
            for (int i = 0; i < v; i++)
            {
                // Null cells in columns 0 to 10 are set to "" so the ToString calls below cannot
                // hit null.
                for (int k = 0; k < 11; k++)
                {
                    if (dataGridViewX5.Rows[i].Cells[k].Value == null)
                    {
                        dataGridViewX5.Rows[i].Cells[k].Value = "";
                    }
                }
                string[] session = new string[10];
                // The header goes through UInt16 and back, so "0040" is stored as "40". A
                // non-numeric header or one above 65535 throws.
                string reg = (Convert.ToUInt16(dataGridViewX5.Rows[i].HeaderCell.Value.ToString())).ToString();
                session[0] = dataGridViewX5.Rows[i].Cells[1].Value.ToString() + "_" + dataGridViewX5.Rows[i].Cells[0].Value.ToString();
                session[1] = dataGridViewX5.Rows[i].Cells[2].Value.ToString();
                session[2] = dataGridViewX5.Rows[i].Cells[3].Value.ToString();
                Array.Copy(AnalysisData(dataGridViewX5.Rows[i].Cells[4].Value.ToString(), dataGridViewX5.Rows[i].Cells[5].Value.ToString()), 0
                    , session, 3, 2);
                session[5] = _DeviceParaAnalysis.Write_dcm(dataGridViewX5.Rows[i].Cells[6].Value.ToString(), L.sign);
                session[6] = _DeviceParaAnalysis.Write_dcm(dataGridViewX5.Rows[i].Cells[7].Value.ToString(), L.sign);
                session[7] = dataGridViewX5.Rows[i].Cells[8].Value.ToString();
                session[8] = dataGridViewX5.Rows[i].Cells[9].Value.ToString();
                session[9] = _DeviceParaAnalysis.Write_style(dataGridViewX5.Rows[i].Cells[10].Value.ToString(), L.sign);
                devlist1.Add(session[0]);
                //总的设备参数
                _Project_Gateway.Add_Gateway_device_para(projectname, temName, reg, session);
            }
            // Only gateway templates prune data names. TempCheckDataName is compared with the keys
            // just saved.
            if (projectname != "templates")
            {
                // An old name is kept when it contains any current key as a substring. So with the
                // current key "int_A", the old "int_AB" is kept and the old "int_B" is removed.
                List<string> keptNames = TempCheckDataName.Where<string>(a => devlist1.Exists(t => a.Contains(t))).ToList();
                List<string> removedNames = TempCheckDataName.Where<string>(a => !devlist1.Exists(t => a.Contains(t))).ToList();
                if (keptNames.Count != TempCheckDataName.Count)
                {
                    List<string> republish_portname = new List<string>();
                    var ports = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list;
                    foreach (string str in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.Keys)
                    {
                        foreach (string id_str in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[str]._Gateway_port_list_device.Keys)
                        {
                            // Each device on a port using this template adds the port name once,
                            // so the list can hold one port several times.
                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[str].template == temName)
                            {
                                republish_portname.Add(str);
                                for (int n = 0; n < removedNames.Count; n++)
                                {
                                    if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[str]._Gateway_port_list_device[id_str].dataListId.Contains(removedNames[n]))
                                    {
                                        ports[str]._Gateway_port_list_device[id_str].dataListId.Remove(removedNames[n]);
                                    }
                                }
                            }
                        }
                    }
                    //删除推送设备
                    Dictionary<string, Trans> _tran = new Dictionary<string, Trans>();//数据转发总的下发json数据
                    // _tran points to the same dictionary held in _DicTransTotal, so the removals
                    // below change the stored forwarding data.
                    _tran = _DicTransTotal._DicTransTotal[projectname];
                    //先获取到要删除数据id的端口号
                    List<int> RepublishPortName = new List<int>();
                    for (int i = 0; i < republish_portname.Count; i++)
                    {
                        int portId = _DeviceParaAnalysis.Port_StringToNum(republish_portname[i]);
                        RepublishPortName.Add(portId);
                    }
                    foreach (string str in _DicTransTotal._DicTransTotal[projectname].Keys)
                    {
                        for (int i = 0; i < _DicTransTotal._DicTransTotal[projectname][str].varList.Count; i++)
                        {
                            int id = _DicTransTotal._DicTransTotal[projectname][str].varList[i].portId;
                            // Only forwarding variables whose portId belongs to a port using this
                            // template lose the removed data ids.
                            if (RepublishPortName.Contains(id))
                            {
                                for (int j = 0; j < removedNames.Count; j++)
                                {
                                    if (_DicTransTotal._DicTransTotal[projectname][str].varList[i].dataId.Contains(removedNames[j]))
                                    {
                                        _tran[str].varList[i].dataId.Remove(removedNames[j]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs after both branches with temName, which after a rename is already the new
            // ".csv" name.
            SaveTemp(temName);
        }
    }
}
