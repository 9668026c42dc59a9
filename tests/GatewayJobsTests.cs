using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GatewayStandIn;
using WindowsFormsApp2.Tcp;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The gateway jobs, run through Form1 against the stand-in gateway on a free loopback port.</summary>
    public sealed class GatewayJobsTests : IDisposable
    {
        const string Sn = "GWTEST0001";
        /// <summary>
        /// Common opening of every JSON file seeded below; confName becomes the gateway node text
        /// and projectName becomes the project name and the saved folder name
        /// (Project_Demo/Gateway_GW1).
        /// </summary>
        const string Head = "{\"headInfo\":{\"confName\":\"GW1\",\"confVer\":\"1.0\",\"confCreate\":\"2026-01-01 00:00\",\"confModify\":\"2026-01-01 00:00\",\"projectName\":\"Demo\"},";
        /// <summary>
        /// System file the basic-parameter read is checked against: product, orderSN, verAapp and
        /// verBootload reappear in the read fields at the end of the basic-parameters test.
        /// </summary>
        const string Sys = Head + "\"basic\":{\"name\":\"Demo\",\"location\":\"\",\"product\":\"X-1E2S\",\"serial\":\"\",\"country\":\"\",\"utc\":\"\",\"verBootload\":\"B1\",\"verAapp\":\"A1\",\"orderSN\":\"S1\"},"
            + "\"rs485_1\":{\"on_off\":true,\"baud\":9600,\"dataBits\":8,\"pority\":0,\"stop\":1},\"eth1\":{\"on_off\":true,\"gateway\":\"192.168.1.1\",\"mac\":\"4c.4b.f9.11.00.01\",\"ip\":\"192.168.1.136\",\"mask\":\"255.255.255.0\",\"dhcp\":true}}";
        /// <summary>
        /// Tail shared by both device objects; it closes the device object with its own brace, so
        /// the text after "addr":1, and "addr":2, forms a whole object.
        /// </summary>
        const string Dev = "\"serial\":\"0\",\"dev_template\":\"meter.csv\",\"loops\":1,\"dataListId\":[\"ParaAll\"]}";
        /// <summary>
        /// Collection file with two devices, M1 and M2, on rs485_1, and a trans1 scheme that
        /// forwards the ParaAll data of device 1; the tree, live-data and test-point tests rely on
        /// these names.
        /// </summary>
        const string Clt = Head + "\"rs485_1\":{\"on_off\":true,\"customize\":null,\"proto\":\"ModbusHost_RTU_Addr\",\"protoConfFile\":\"\",\"gapTimer\":1000,\"waitTimer\":3000,\"reSend\":2,"
            + "\"saveMsg\":true,\"dirMsgLog\":\"\",\"dataAnalyse\":true,\"saveData\":true,\"saveGap\":5,\"template\":\"meter.csv\",\"maxreg\":\"80\",\"CPMData_Source\":-1,"
            + "\"devList\":[{\"devId\":1,\"devName\":\"M1\",\"addr\":1," + Dev + ",{\"devId\":2,\"devName\":\"M2\",\"addr\":2," + Dev + "]},"
            + "\"trans1\":{\"on_off\":true,\"port\":\"eth1:2\",\"proto\":\"mqtt\",\"parlist\":\"p.json\",\"varList\":[{\"portId\":1,\"devId\":1,\"custom\":null,\"dataId\":[\"ParaAll\"]}]}}";
        /// <summary>
        /// Point template with a header and two float points, Ua at register 100 and Ia at register
        /// 102; each line ends with a comma, and the point names shown later are data_name, an
        /// underscore and group, such as Meter_Ua.
        /// </summary>
        const string Meter = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,\r\n1,Ua,Meter,V,100,float,ABCD,1,1,3,0,0,\r\n2,Ia,Meter,A,102,float,ABCD,2,1,3,0,0,\r\n";

        /// <summary>A template of 1,450 UTF-8 bytes in 970 characters (two packets).</summary>
        static readonly string Chinese = "id,group\r\n" + string.Concat(Enumerable.Range(100, 120).Select(i => i + ",温度\r\n"));

        /// <summary>
        /// A new harness and gateway are made for every test, since xUnit builds a fresh instance
        /// per test and calls Dispose after it.
        /// </summary>
        readonly Form1Harness h = new Form1Harness();
        readonly Gateway gw;
        readonly int port;

        public GatewayJobsTests()
        {
            gw = new Gateway(Path.Combine(h.Root, "Gateway"), Sn);
            // Port 0 lets the operating system pick a free port; the bound port is returned and
            // later typed into the connect dialog.
            port = gw.StartTcp(0);
            // Switches the UI to English before anything else, so the status texts and message-box
            // texts asserted below are the English ones.
            h.Click("englishToolStripMenuItem");
        }

        public void Dispose()
        {
            // Twice: one call ends the live-counter reader, the other the device reader.
            h.Call("DisConnectStatue");
            h.Call("DisConnectStatue");
            h.Get<TcpClientLink>("tcpData").TcpClose();
            gw.Stop();
            h.Dispose();
        }

        /// <summary>
        /// Reads a non-public instance field by name; a wrong name makes GetField return null, so
        /// the call then fails with a NullReferenceException instead of returning a default.
        /// </summary>
        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Press(object form, string button) => F<Button>(form, button).PerformClick();

        /// <summary>
        /// Polls done while processing window messages, so handlers invoked from reader threads can
        /// run on the UI thread. The result is the last check, so false means it timed out. Passed
        /// a condition that is always false, it just waits for the given seconds while the UI stays
        /// live.
        /// </summary>
        static bool Pump(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
            return done();
        }

        /// <summary>
        /// Runs action; answers each message box it opens with answer(text) and hands each other new
        /// window to drive (true = dealt with; it is then closed). Returns the message box texts.
        /// </summary>
        static List<string> Drive(Action action, Func<string, DialogResult> answer = null, Func<Form, bool> drive = null)
        {
            List<string> texts = new List<string>();
            // The callback gets each window that opens while action runs and returns true once it
            // has handled it.
            UiHelpers.WhileModal(action, f =>
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // The message text is taken from the first private string field of the box
                    // whose name contains "text"; it is null if there is no such field.
                    string text = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(x => x.FieldType == typeof(string) && x.Name.Contains("text")).Select(x => (string)x.GetValue(f)).FirstOrDefault();
                    texts.Add(text);
                    // Without an answer function every box is accepted with OK.
                    f.DialogResult = answer?.Invoke(text) ?? DialogResult.OK;
                    f.Close();
                    return true;
                }
                // A window is left alone when no drive was given or drive turns it down; drive may
                // already have closed it with one of its own buttons, hence the IsDisposed check.
                if (drive == null || !drive(f)) return false;
                if (!f.IsDisposed) f.Close();
                return true;
            });
            return texts;
        }

        /// <summary>
        /// Text of a status-bar label, looked up by its control name.
        /// </summary>
        string Status(string label) => h.Get<ToolStripStatusLabel>(label).Text;

        void Store(string name, string text) => File.WriteAllText(Path.Combine(gw.Store, name), text);

        string Stored(string name) => File.ReadAllText(Path.Combine(gw.Store, name));

        /// <summary>Connect: 127.0.0.1 and the port typed in the connect dialog.</summary>
        void Connect()
        {
            Drive(() => h.Click("toolStripMenuItem24"), drive: f =>
            {
                F<TextBox>(f, "textBox1").Text = "127.0.0.1";
                F<TextBox>(f, "textBox2").Text = port.ToString();
                Press(f, "buttonX1");
                return true;
            });
            // Connect itself fails the test at once if the dialog did not bring the link up.
            Assert.True(h.Get<LinkState>("Link").LinkStatue);
        }

        /// <summary>Get project: the download dialog is closed once it shows complete.</summary>
        void GetProject()
        {
            Connect();
            // Only the TemplateGetForm dialog is handled; it is closed after its title reads
            // complete, or after the 15 s timeout of Pump if it never does.
            Drive(() => h.Click("tool_getproject"), drive: f => f is TemplateGetForm && Pump(() => f.Text == "File download: complete"));
        }

        void SeedProject()
        {
            // The rule file is an empty rule set, so the four seeded files form a whole project
            // the download turns into a tree.
            Store("RULE.json", Head + "\"rule\":[],\"rule_para\":[],\"rule_dev\":[],\"rule_dev_new\":[]}");
            Store("SYS.json", Sys);
            Store("CLT.json", Clt);
            Store("meter.csv", Meter);
        }

        [Fact]
        public void Connect_HeartbeatShowsTheGatewaySerialAndClock_ThreeMissesShowTheLinkLost()
        {
            Connect();
            // The serial arrives with the heartbeat, so it is polled rather than read at once.
            Assert.True(Pump(() => Status("toolStripStatusLabel5").Contains(Sn)));
            Assert.Equal("Connection status:Connected", Status("toolStripStatusLabel1"));
            // Only the date part of the clock label is compared, formatted with the invariant
            // culture so it matches regardless of the machine's settings.
            Assert.Contains(DateTime.Now.ToString("yy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), Status("toolStripStatusLabel2"));
            Assert.Contains(0x09, gw.Received);

            gw.Stop();
            Assert.True(Pump(() => Status("toolStripStatusLabel1") == "Connection status:connect failed"));
        }

        [Fact]
        public void Scan_ListsTheGatewayAndSetsItsNetworkParametersAndSerial()
        {
            int udp = gw.StartUdp(0);
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            KeyValueConfigurationCollection settings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            // Each key is removed before it is added, so the setting holds only the test's value.
            settings.Remove("ScanAddress");
            settings.Remove("ScanPort");
            settings.Add("ScanAddress", "127.0.0.1");
            settings.Add("ScanPort", udp.ToString());
            string found = null;
            List<string> boxes = null;
            Drive(() => h.Click("toolStripMenuItem26"), drive: f =>
            {
                Press(f, "buttonX1");
                // The scan button is disabled while the scan runs; waiting until it is enabled
                // again means the result grid is filled.
                Pump(() => F<Button>(f, "buttonX1").Enabled);
                found = (string)F<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value;
                F<TextBox>(f, "textBox1").Text = found;
                F<TextBox>(f, "textBox2").Text = "192.168.1.50";
                F<TextBox>(f, "textBox3").Text = "255.255.0.0";
                F<TextBox>(f, "textBox4").Text = "192.168.1.1";
                F<TextBox>(f, "textBox5").Text = "SNSCAN01";
                // The set button opens its own message box, so it is driven by a nested Drive call
                // that collects that text.
                boxes = Drive(() => Press(f, "buttonX3"));
                return true;
            });
            Assert.Equal("127.0.0.1", found);
            Assert.Equal(new[] { "Parameter setting successful" }, boxes);
            Assert.Equal(new byte[] { 192, 168, 1, 50, 255, 255, 0, 0, 192, 168, 1, 1 }, gw.Network);
            Assert.Equal("SNSCAN01", gw.Serial);
        }

        [Fact]
        public void GetProject_ImportsTheGatewaysProjectIntoTheTree()
        {
            SeedProject();
            GetProject();
            TreeNode gateway = h.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("GW1", gateway.Text);
            // The devices of rs485_1 appear in the order of devList.
            Assert.Equal(new[] { "M1", "M2" }, gateway.Nodes.Cast<TreeNode>().Single(n => n.Text == "rs485_1").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Demo", h.Get<string>("TotalProject"));
        }

        [Fact]
        public void GetProject_ReadsAZeroEndedCltWithChineseNamesNoPointListAndEthernetSubPort10()
        {
            SeedProject();
            const string Eth = "{\"on_off\":true,\"customize\":null,\"proto\":\"ModbusHost_TCP\",\"protoConfFile\":\"\",\"gapTimer\":1000,\"waitTimer\":3000,\"reSend\":2,\"saveMsg\":true,"
                + "\"dirMsgLog\":\"\",\"dataAnalyse\":true,\"saveData\":true,\"saveGap\":5,\"template\":\"\",\"IP\":\"\",\"Port\":\"\",\"maxreg\":\"80\",\"devList\":[]}";
            // Renames M1 to Chinese text, drops dataListId from both devices, inserts two Ethernet
            // sub-ports in the order 10 then 1, and appends a NUL terminator. The tree check below
            // expects eth1:1 before eth1:10, so the ports do not simply follow file order.
            Store("CLT.json", Clt.Replace("M1", "电表").Replace(",\"dataListId\":[\"ParaAll\"]", "").Replace("\"trans1\"", "\"eth1:10\":" + Eth + ",\"eth1:1\":" + Eth + ",\"trans1\"") + "\0");
            GetProject();
            TreeNode gateway = h.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Single();
            Assert.Equal(new[] { "rs485_1", "eth1:1", "eth1:10" }, gateway.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "电表", "M2" }, gateway.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void GetProject_WithoutRuleJson_IsSavedWithAnEmptyRuleList()
        {
            SeedProject();
            File.Delete(Path.Combine(gw.Store, "RULE.json"));
            GetProject();
            Assert.Equal(new[] { "Successfully saved" }, Drive(() => h.Click("tool_save")));
            // The saved project lives under PathSaveUser in Project_ plus projectName and then
            // Gateway_ plus confName.
            string rule = File.ReadAllText(Path.Combine(h.Get<string>("PathSaveUser"), "Project_Demo", "Gateway_GW1", "RULE.json"));
            // A missing rule file must still produce a RULE.json whose rule array is present and
            // empty.
            Assert.Empty(Newtonsoft.Json.Linq.JObject.Parse(rule)["rule"]);
        }

        [Fact]
        public void SendProject_StoresTheSavedFilesOnTheGateway_AndGetProjectReadsTheSameBack()
        {
            SeedProject();
            GetProject();
            // Emptying the store means every file checked afterwards must have come from the send.
            foreach (string file in Directory.GetFiles(gw.Store)) File.Delete(file);
            Connect();
            List<string> boxes = SendProject();
            Assert.Contains("File send: complete", boxes);
            string saved = Path.Combine(h.Get<string>("PathSaveUser"), "Project_Demo", "Gateway_GW1");
            string[] names = Directory.GetFiles(saved).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] { "CLT.json", "RULE.json", "SYS.json", "meter.csv" }, names);
            foreach (string name in names)
                Assert.Equal(File.ReadAllText(Path.Combine(saved, name)).TrimEnd('\n'), Stored(name).Replace("\r", "").TrimEnd('\n'));

            GetProject();
            // The download keeps one FileInfo per file in the static dic_GetFileMessage; each
            // received text must match the stored file exactly.
            Dictionary<int, Dictory.FileInfo> got = Form1.dic_GetFileMessage._dicFileInfo;
            foreach (string name in names)
                Assert.Equal(Stored(name), got.Values.Single(x => x.name == name).message);
        }

        [Fact]
        public void RestartNow_RestartsTheGatewayAndDropsTheLink()
        {
            Connect();
            List<string> boxes = Drive(() => h.Click("立即重启ToolStripMenuItem"));
            // Restarting drops the link, so both the link flag and the status label are checked
            // after the single message box.
            Assert.Equal(new[] { "The device has been restarted, please wait" }, boxes);
            Assert.Contains(0x0C, gw.Received);
            Assert.False(h.Get<LinkState>("Link").LinkStatue);
            Assert.Equal("Connection status:Disconnected", Status("toolStripStatusLabel1"));
        }

        [Fact]
        public void FactoryReset_AfterConfirmationWipesTheGatewayStore()
        {
            SeedProject();
            Connect();
            List<string> boxes = Drive(() => h.Click("恢复出厂设置ToolStripMenuItem"));
            // The first box is the confirmation, which Drive accepts with OK, and the second
            // reports the reset.
            Assert.Equal(2, boxes.Count);
            Assert.Equal("Restoring factory settings, device restarting", boxes[1]);
            Assert.Empty(Directory.GetFiles(gw.Store));
            Assert.False(h.Get<LinkState>("Link").LinkStatue);
        }

        [Fact]
        public void Clears_AutoProbeTopologyIsDeletedAndHistoryCleared()
        {
            Store("AUTOPROBE.json", "{}");
            Connect();
            List<string> boxes = Drive(() => h.Click("清除自动抄表拓扑ToolStripMenuItem"));
            Assert.Equal("Clear Automatic meter reading topology information", boxes.Last());
            Assert.False(File.Exists(Path.Combine(gw.Store, "AUTOPROBE.json")));

            Connect();
            boxes = Drive(() => h.Click("清除历史纪录ToolStripMenuItem"));
            Assert.Equal("Clear history information", boxes.Last());
            Assert.Equal(2, gw.Received.Count(c => c == 0x16));
        }

        [Fact]
        public void TemplateStore_SendsALibraryTemplateAndDeletesOneOnTheGateway()
        {
            Store("meter.csv", Meter);
            // The library template has Chinese text and is 1,450 bytes long, so the send needs
            // more than one packet.
            File.WriteAllText(Path.Combine(h.Get<string>("PathSaveIotTemplate"), "sensor.csv"), Chinese);
            Connect();
            List<string> listed = null, boxes = null;
            Drive(() => h.Click("下发模版ToolStripMenuItem"), drive: f =>
            {
                DataGridView local = F<DataGridView>(f, "dataGridViewX2"), dev = F<DataGridView>(f, "dataGridViewX1");
                // Column 0 is the tick box and column 1 the file name in both grids.
                local.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "sensor.csv").Cells[0].Value = true;
                Press(f, "buttonX3");
                // buttonX3 is disabled while the send runs, so its enabled state marks the end of
                // the send and of the refreshed gateway list.
                Pump(() => F<Button>(f, "buttonX3").Enabled);
                listed = dev.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToList();
                dev.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "meter.csv").Cells[0].Value = true;
                boxes = Drive(() => Press(f, "buttonX2"));
                return true;
            });
            Assert.Equal(new[] { "meter.csv", "sensor.csv" }, listed);
            Assert.Equal(new[] { "Deletion successful." }, boxes);
            // After sending sensor.csv and deleting meter.csv, sensor.csv is the only file left,
            // and the equality check below shows its multi-packet text arrived unchanged.
            Assert.Equal(new[] { "sensor.csv" }, Directory.GetFiles(gw.Store).Select(Path.GetFileName));
            Assert.Equal(Chinese, Stored("sensor.csv"));
        }

        [Fact]
        public void OneClickRepair_ResendsEveryGatewayTemplateFromTheLibrary()
        {
            // The gateway's outdated copy is replaced by the library copy of the same name.
            Store("meter.csv", "old");
            File.WriteAllText(Path.Combine(h.Get<string>("PathSaveIotTemplate"), "meter.csv"), Chinese);
            Connect();
            // Every box mentioning a restart is refused with Cancel, and all others are accepted.
            List<string> boxes = Drive(() => h.Click("一键修复ToolStripMenuItem"), t => t.Contains("restart") ? DialogResult.Cancel : DialogResult.OK);
            Assert.Equal(2, boxes.Count);
            Assert.Equal(Chinese, Stored("meter.csv"));
        }

        [Fact]
        public void TlsCertificate_IsUploadedToTheGateway()
        {
            string cert = Path.Combine(h.Root, "ca.pem");
            // A tiny PEM-shaped text is enough: the test checks only that the same text is stored
            // under the file's name.
            File.WriteAllText(cert, "-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----\r\n");
            Connect();
            Drive(() => h.Click("tLS证书导入ToolStripMenuItem"), drive: f =>
            {
                F<TextBox>(f, "textBox1").Text = cert;
                Press(f, "buttonX2");
                return true;
            });
            Assert.Equal(File.ReadAllText(cert), Stored("ca.pem"));
        }

        [Fact]
        public void FirmwareUpgrade_SendsTheBinPassesTheIntegrityCheckAndUpgrades()
        {
            string bin = Path.Combine(h.Root, "GW_V2.0.bin");
            // 2,500 bytes of a repeating pattern, each byte i * 7 cut to its low 8 bits; for
            // example i = 37 gives 259, stored as 3.
            File.WriteAllBytes(bin, Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray());
            Connect();
            List<string> boxes = null;
            Drive(() => h.Click("toolStripMenuItem9"), drive: f =>
            {
                F<TextBox>(f, "textBox1").Text = bin;
                // The send runs until the dialog hides itself, all inside a nested Drive so the
                // result box is caught.
                boxes = Drive(() => { Press(f, "buttonX2"); Pump(() => !f.Visible); });
                return true;
            });
            Assert.StartsWith("The firmware upgrade command has been sent", boxes.Single());
            Assert.Equal("GW_V2.0", gw.Firmware);
            Assert.Empty(Directory.GetFiles(gw.Store));
            Assert.Equal("Connection status:connect failed", Status("toolStripStatusLabel1"));
        }

        [Fact]
        public void LiveData_TopologyFromTheGatewayAndTheValuesOfTheChosenDevice()
        {
            SeedProject();
            Connect();
            // The live-data page is selected before buttonX4 is pressed.
            h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage4");
            h.Click("buttonX4");
            TreeView tree = h.Get<TreeView>("treeView4");
            Assert.Equal(new[] { "M1", "M2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Port names come back NUL-padded, so trailing '\0' characters are trimmed before
            // comparing.
            Assert.Equal("rs485_1", tree.Nodes[0].Text.TrimEnd('\0'));
            DataGridView counters = h.Get<DataGridView>("dataGridViewX11");
            // The counter grid is filled by a background reader, so its trans1 row is polled for.
            Assert.True(Pump(() => counters.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == "trans1")));

            // Selecting device M1 starts reading its values; row 1 should be the second point of
            // meter.csv, Meter_Ia.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            DataGridView values = h.Get<DataGridView>("dataGridViewX9");
            Assert.True(Pump(() => (values.Rows[1].Cells[0].Value as string)?.TrimEnd('\0') == "Meter_Ia"));
            float ia = float.Parse((string)values.Rows[1].Cells[1].Value);
            Assert.InRange(ia, 102, 112);
        }

        [Fact]
        public void TestPoints_ShowTheForwardedPointsOfTheSchemes()
        {
            SeedProject();
            Connect();
            // ShowPage(8) hides the test-point tab, so its Click handler is called directly.
            h.Call("tabItem6_Click", null, EventArgs.Empty);
            DataGridView grid = h.Get<DataGridView>("dataGridViewX10");
            // The click sets the flag; once the reader's second request has come it sleeps 2 s and then
            // ends if the flag is clear (so no request fails on the closed link later).
            Assert.True(Pump(() => { lock (gw.Received) return gw.Received.Count(c => c == 0x17) >= 2; }));
            h.Call("tabItem5_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => grid.Rows[0].Cells[1].Value != null));
            // Row 0 is the first point of the trans1 scheme, Meter_Ua, with its index in column 0
            // and 1 in column 3; its value sits in column 2 as a float.
            Assert.Equal(new object[] { 0, "Meter_Ua", 1 }, new[] { grid.Rows[0].Cells[0].Value, ((string)grid.Rows[0].Cells[1].Value).TrimEnd('\0'), grid.Rows[0].Cells[3].Value });
            Assert.InRange((float)grid.Rows[0].Cells[2].Value, 100, 110);
        }

        [Fact]
        public void Aport_WritesTheParameterBlockAndReadsItBack()
        {
            Connect();
            System.Text.Encoding.ASCII.GetBytes("V9").CopyTo(gw.ParameterBlock, 35);
            List<string> boxes = null;
            string version = null;
            Drive(() => h.Click("aportToolStripMenuItem1"), drive: f =>
            {
                Drive(() => Press(f, "buttonRead"));
                F<TextBox>(f, "textIP").Text = "10.1.2.3";
                // A break time of 300 is stored as two bytes, high byte first: 300 = 1 * 256 + 44,
                // which gives the pair 1, 44 at offsets 13 and 14 checked below.
                F<TextBox>(f, "textBreakTime").Text = "300";
                boxes = Drive(() => Press(f, "buttonSave"));
                version = F<TextBox>(f, "textVer").Text;
                return true;
            });
            Assert.Equal(new[] { "Successfully set" }, boxes);
            // The four typed address octets land at the start of the block.
            Assert.Equal(new byte[] { 10, 1, 2, 3 }, gw.ParameterBlock.Take(4));
            Assert.Equal(new byte[] { 1, 44 }, gw.ParameterBlock.Skip(13).Take(2));
            Assert.Equal("V9", version);
        }

        [Fact]
        public void DebugInformation_ShowsTheTextTheGatewayStreams()
        {
            Connect();
            string first = null;
            Drive(() => h.Click("tool_debug"), drive: f =>
            {
                DataGridView grid = F<DataGridView>(f, "dataGridViewX1");
                if (Pump(() => grid.Rows.Count > 0)) first = grid.Rows[0].Cells[1].Value as string;
                return true;
            });
            Assert.Contains("SN " + Sn + ":", first);
            Assert.NotEmpty(h.Get<Dictory.DebugInfo>("debugInfo").info);
        }

        [Fact]
        public void BasicParameters_SupervisorReadsTheGatewayTogglesASwitchAndSavesTheSerial()
        {
            Store("SYS.json", Sys);
            Connect();
            Drive(() => h.Click("toolStripMenuItem10"), drive: f =>
            {
                // The first dialog takes an entry in textBox1 that unlocks the supervisor view
                // before the basic-parameter dialog is opened.
                F<TextBox>(f, "textBox1").Text = "Torrenia";
                Press(f, "buttonX1");
                return true;
            });
            string[] read = null;
            List<string> boxes = null, switched = null;
            Drive(() => h.Click("basicpara"), drive: f =>
            {
                Drive(() => Press(f, "buttonRead"));
                // The version field is read from the confVer of the stored SYS.json, the module
                // field shows eth1, and the others come from the basic section.
                read = new[] { "textSN", "textType", "textSoft", "textVer", "textApp", "textBoot", "textModule" }.Select(n => F<TextBox>(f, n).Text).ToArray();
                DataGridView switches = F<DataGridView>(f, "gridSwitch");
                switches.CurrentCell = switches.Rows[3].Cells[0];
                switched = Drive(() => Press(f, "buttonSwitch"));
                F<TextBox>(f, "textSN").Text = "SN-NEW";
                boxes = Drive(() => Press(f, "buttonSave"));
                return true;
            });
            Assert.Equal(new[] { Sn, "X-1E2S", "S1", "1.0", "A1", "B1", "eth1" }, read);
            Assert.Empty(switched);
            Assert.Equal(new byte[] { 0, 0, 0, 1 }, gw.Switches);
            Assert.Equal(new[] { "Successfully set" }, boxes);
            Assert.Equal("SN-NEW", gw.Serial);
        }

        /// <summary>A fixed file (SYS.json) and a listed template whose Chinese text is cut by a packet end arrive whole.</summary>
        [Fact]
        public void GetProject_KeepsChineseTextCutByAPacketEnd()
        {
            SeedProject();
            // 200 repeats of two CJK characters are 400 characters, or 1,200 UTF-8 bytes, so
            // multi-byte characters are likely to straddle a packet end.
            Store("SYS.json", Sys.Replace("\"location\":\"\"", "\"location\":\"" + string.Concat(Enumerable.Repeat("温度", 200)) + "\""));
            Store("sensor.csv", Chinese);
            GetProject();
            foreach (string name in new[] { "SYS.json", "sensor.csv" })
                Assert.Equal(Stored(name), Form1.dic_GetFileMessage._dicFileInfo.Values.Single(x => x.name == name).message);
        }

        /// <summary>
        /// Counts the 0x17 test-point requests under the lock on gw.Received, because the reader
        /// thread may be adding to it while it is counted.
        /// </summary>
        int TestPointRequests() { lock (gw.Received) return gw.Received.Count(c => c == 0x17); }

        /// <summary>Ends a running test-point reader: it stops at the end of its 2 s pause.</summary>
        void LeaveTestPoints()
        {
            h.Call("tabItem5_Click", null, EventArgs.Empty);
            // Waits 3 s with messages still processed, which covers the reader's 2 s pause after
            // the flag is cleared.
            Pump(() => false, 3);
        }

        [Fact]
        public void TestPoints_ASecondClickWithinTheFirstThreeSecondsStartsNoSecondReader()
        {
            SeedProject();
            Connect();
            h.Call("tabItem6_Click", null, EventArgs.Empty);
            h.Call("tabItem6_Click", null, EventArgs.Empty);
            // A second reader would send its first request a moment after the first one; one reader's
            // next request comes 2 s later.
            Assert.True(Pump(() => TestPointRequests() >= 1));
            // One more second is waited; a second reader would have added a request by then, while
            // one reader's next request is still about a second away.
            Pump(() => false, 1);
            int requests = TestPointRequests();
            LeaveTestPoints();
            Assert.Equal(1, requests);
        }

        [Fact]
        public void TestPoints_LeftWithinTheFirstThreeSecondsSendNothing()
        {
            SeedProject();
            Connect();
            h.Call("tabItem6_Click", null, EventArgs.Empty);
            // Leaving at once clears the flag before the first request, so nothing is sent during
            // the 4 s wait.
            h.Call("tabItem5_Click", null, EventArgs.Empty);
            Pump(() => false, 4);
            int requests = TestPointRequests();
            LeaveTestPoints();
            Assert.Equal(0, requests);
        }

        /// <summary>
        /// Sends the project; drive handles the send dialog once SYS.json, CLT.json, RULE.json and meter.csv have each an outcome.
        /// Without drive the dialog is left to end the send itself.
        /// </summary>
        List<string> SendProject(Func<Form, DataGridViewRow, bool> drive = null) =>
            Drive(() => h.Click("tool_sendproject"), t => t.Contains("restart") ? DialogResult.Cancel : DialogResult.OK, f =>
            {
                // Any gateway picker that opens is answered by ticking its first row and
                // confirming.
                if (f is DebugInfoTime.SelectGateway)
                {
                    F<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = true;
                    Press(f, "buttonX1");
                    return true;
                }
                if (!(f is TemplateGetForm) || drive == null) return false;
                DataGridView grid = F<DataGridView>(f, "dataGridViewX1");
                // Waits until all four files have a row and each row has an outcome text in column
                // 2, then hands drive the meter.csv row, found because its name cell starts with
                // meter.csv.
                Pump(() => grid.Rows.Count == 4 && grid.Rows.Cast<DataGridViewRow>().All(r => !string.IsNullOrEmpty(r.Cells[2].Value as string)));
                return drive(f, grid.Rows.Cast<DataGridViewRow>().Single(r => ((string)r.Cells[0].Value).StartsWith("meter.csv")));
            });

        [Fact]
        public void SendProject_AFileTheGatewayRefusesAtItsShortLastPacketIsReportedFailed_AlsoWhenSentAgain()
        {
            SeedProject();
            // Adds 40 more points, rows 3 to 42, which makes meter.csv larger than the 1,500-byte
            // FileLimit set below; the smaller files are still stored, as the CLT.json check
            // shows.
            Store("meter.csv", Meter + string.Concat(Enumerable.Range(3, 40).Select(i => i + ",U" + i + ",Meter,V,100,float,ABCD,1,1,3,0,0,\r\n")));
            GetProject();
            foreach (string file in Directory.GetFiles(gw.Store)) File.Delete(file);
            gw.FileLimit = 1500;
            Connect();
            string first = null, again = null;
            List<string> boxes = SendProject((f, row) =>
            {
                first = (string)row.Cells[2].Value;
                // The row's resend is started by calling the grid's private CellClick handler for
                // column 3 of the meter.csv row, as a click on that cell would.
                MethodInfo click = f.GetType().GetMethod("dataGridViewX1_CellClick", BindingFlags.Instance | BindingFlags.NonPublic);
                Drive(() =>
                {
                    click.Invoke(f, new object[] { row.DataGridView, new DataGridViewCellEventArgs(3, row.Index) });
                    // Keeps pumping until the resend's message box has been answered, which
                    // records its text in again.
                    Pump(() => again != null);
                }, t => { again = t; return DialogResult.OK; });
                return true;
            });
            Assert.Equal("Send failed", first);
            Assert.Equal("Sending file failed", again);
            Assert.DoesNotContain("File send: complete", boxes);
            // The failed file is marked with geterror in the shared file list and is absent from
            // the store.
            Assert.True(Form1.dic_GetFileMessage._dicFileInfo.Values.Single(x => x.name == "meter.csv").geterror);
            Assert.False(File.Exists(Path.Combine(gw.Store, "meter.csv")));
            Assert.True(File.Exists(Path.Combine(gw.Store, "CLT.json")));

            // The closed dialog answers no later send: the next one ends with a single message.
            gw.FileLimit = int.MaxValue;
            Connect();
            // Assert.Single with a predicate checks that exactly one box says complete.
            Assert.Single(SendProject(), "File send: complete");
        }
    

        [Fact]
        public void GetProject_ABareCsvNameInTheGatewaysFileListDoesNotStopTheFilesListedAfterIt()
        {
            SeedProject();
            // A file named only .csv is placed in the gateway's list, and meter.csv and its
            // two-point template must still be read.
            Store(".csv", "");
            GetProject();
            Assert.True(Form1.dic_GetFileMessage._dicFileInfo.Values.Single(x => x.name == "meter.csv").getsuccess);
            TreeNode gateway = h.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Single();
            Assert.Equal(new[] { "M1", "M2" }, gateway.Nodes.Cast<TreeNode>().Single(n => n.Text == "rs485_1").Nodes.Cast<TreeNode>().Select(n => n.Text));
            // meter.csv's entry in the project dictionary holds its two points, Ua and Ia.
            Assert.Equal(2, h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dictionary_Device["GW1"]["meter.csv"]._message.Count);
        }
    

        [Fact]
        public void GetProject_WithoutCltJson_SavesWhatArrivedIntoTheExistingProjectFolder()
        {
            SeedProject();
            File.Delete(Path.Combine(gw.Store, "CLT.json"));
            // The project folder is created before the download, so what arrives is saved into
            // this existing folder.
            string project = Directory.CreateDirectory(Path.Combine(h.Get<string>("PathSaveUser"), "Project_Demo")).FullName;
            GetProject();
            Assert.Equal(Sys, File.ReadAllText(Path.Combine(project, "Gateway_GW1", "SYS.json")));
            // The saved template begins with Meter with every CR replaced by a comma, so each line
            // ending "style,\r\n" is saved as "style,,\n".
            Assert.StartsWith(Meter.Replace("\r", ","), File.ReadAllText(Path.Combine(project, "Gateway_GW1", "meter.csv")));
        }
    }
}
