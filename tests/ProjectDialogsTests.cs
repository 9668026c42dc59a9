/*
 * Drives the project and gateway dialogs without user input. Each test builds a form, shows it,
 * fills named controls and presses OK. It then checks the message texts shown, the values raised
 * through the form's events or left in its public fields, and, for the info view, the tree it
 * built. Controls are found by their designer names, so renaming a control in a dialog breaks the
 * lookup here.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.ProjectInfo;
using WindowsFormsApp2.Retransmission;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class ProjectDialogsTests
    {
        /// <summary>
        /// Shared text instance; assertions compare the captured messages against its strings, so
        /// they follow whatever wording it holds.
        /// </summary>
        static readonly language.ChinsesEnglish L = new language.ChinsesEnglish();

        /// <summary>
        /// Searches nested containers too and takes the first match; a missing name throws
        /// IndexOutOfRangeException, and a wrong type throws InvalidCastException.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        static void Type(Form f, string box, string text) => C<Control>(f, box).Text = text;
        /// <summary>
        /// Every dialog here uses buttonX1 as OK; the click runs inside the capture, so the texts
        /// of any message boxes it raises come back as a list.
        /// </summary>
        static List<string> Ok(Form f) => UiHelpers.CaptureMessageBoxes(() => C<Button>(f, "buttonX1").PerformClick());

        [Fact]
        public void CreateProject_RefusesEmptyName_RaisesCreateOrSaveAs()
        {
            string created = null, saved = null;
            var f = new CreateProject(false);
            f._createproject += n => created = n;
            f.Show();
            // With the name box still empty, OK must show only the incorrect-information message
            // and raise nothing.
            Assert.Equal(new[] { L.Incorrect_information_added }, Ok(f));
            Assert.Null(created);
            // The padding spaces are deliberate: the expected name P1 shows the input is trimmed,
            // and success also disposes the form.
            Type(f, "textBox1", " P1 ");
            Ok(f);
            Assert.Equal("P1", created);
            Assert.True(f.IsDisposed);

            created = null;
            // The second flag switches to save-as: the same OK raises _saveAgain and leaves
            // _createproject silent.
            var s = new CreateProject(false, true);
            s._createproject += n => created = n;
            s._saveAgain += n => saved = n;
            s.Show();
            Type(s, "textBox1", "P2");
            Ok(s);
            Assert.Equal("P2", saved);
            Assert.Null(created);
        }

        [Fact]
        public void Secret_RaisesTextAsTyped()
        {
            string got = null;
            var f = new Secret(true);
            f._SetSecret += t => got = t;
            f.Show();
            // Mixed case checks that the text is passed on exactly as typed.
            Type(f, "textBox1", "AbC");
            Ok(f);
            Assert.Equal("AbC", got);
        }

        [Fact]
        public void SelectProject_OneTick_GivesNameAndRow_EmptyWhenCancelled()
        {
            // The directories need not exist; DirectoryInfo.Name yields p_a and p_b from the paths
            // alone.
            var dirs = new[] { new DirectoryInfo("/tmp/p_a"), new DirectoryInfo("/tmp/p_b") };
            var f = new SelectProject(dirs, false);
            f.Show();
            var grid = C<DataGridView>(f, "dataGridViewX1");
            // Both rows are ticked so the click must settle on a single choice; OnCellClick is
            // protected, hence reflection, with column 1 and row 1 as the clicked cell.
            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[1].Cells[1].Value = true;
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 1) });
            Ok(f);
            Assert.Equal("p_b", f.name);
            Assert.Equal(1, f.row);

            var c = new SelectProject(dirs, false);
            c.Show();
            C<DataGridView>(c, "dataGridViewX1").Rows[0].Cells[1].Value = true;
            // buttonX2 cancels; even with a row ticked, name stays the empty string.
            C<Button>(c, "buttonX2").PerformClick();
            Assert.Equal("", c.name);
        }

        [Fact]
        public void NetworkPortConfiguration_RefusesEmptyName_RaisesModelFromPortOptions()
        {
            string[] head = null, basic = null;
            var f = new Network_port_configuration(true, false);
            f._CreateGatewayMessage += (h, b) => { head = h; basic = b; };
            f.Show();
            // Only textBox2 is filled, so the empty name in textBox1 must be refused.
            Type(f, "textBox2", "X");
            Assert.Equal(new[] { new language.language_Network_port_configuration().Incorrect_file_information }, Ok(f));
            Assert.Null(head);
            Type(f, "textBox1", "GW1");
            // With the spinners at 4 and 2, the expected product reads 2E4S: the numericUpDown2
            // value precedes E and the numericUpDown1 value precedes S.
            C<NumericUpDown>(f, "numericUpDown1").Value = 4;
            C<NumericUpDown>(f, "numericUpDown2").Value = 2;
            C<CheckBox>(f, "checkBox1").Checked = true;
            C<CheckBox>(f, "checkBox4").Checked = true;
            Ok(f);
            Assert.Equal(4, head.Length);
            Assert.Equal(9, basic.Length);
            Assert.Equal("GW1", head[0]);
            Assert.Equal("GW1", basic[0]);
            Assert.Equal("X-2E4S-LR-4G", basic[2]);
        }

        [Fact]
        public void NetworkPortConfiguration_ChangeKeepsHeaderBasicAndUnknownModelParts()
        {
            string[] head = null, basic = null;
            var info = new HeadInfo { confName = "GW1", confVer = "2", confCreate = "2020-01-01 10:00" };
            var b0 = new Basic { name = "GW1", product = "X-4S-WF-CE", serial = "SN1", utc = "8" };
            // Passing an existing header and basic record prefills the dialog, as the textBox1
            // check shows.
            var f = new Network_port_configuration(false, false, info, b0);
            f._CreateGatewayMessage += (h, b) => { head = h; basic = b; };
            f.Show();
            Assert.Equal("GW1", C<TextBox>(f, "textBox1").Text);
            Type(f, "textBox1", "GW2");
            // Only the numericUpDown2 count changes, so X-4S-WF-CE becomes X-1E4S-WF-CE with the
            // rest kept.
            C<NumericUpDown>(f, "numericUpDown2").Value = 1;
            Ok(f);
            // Version and creation stamp pass through while the name changes; the serial at index
            // 3 and the value at index 5 are carried over too.
            Assert.Equal(new[] { "GW2", "2", "2020-01-01 10:00" }, head.Take(3));
            Assert.Equal("X-1E4S-WF-CE", basic[2]);
            Assert.Equal("SN1", basic[3]);
            Assert.Equal("8", basic[5]);
        }

        [Fact]
        public void ReNameProject_RefusesGatewayNameInUse_RaisesGatewayOrProjectRename()
        {
            // Two existing gateways make B a name in use; their contents play no part in the
            // check, so empty records suffice.
            var gws = new Dictionary<string, Project_Gateway_Info>
            {
                ["A"] = new Project_Gateway_Info(new HeadInfo(), new Basic(), null),
                ["B"] = new Project_Gateway_Info(new HeadInfo(), new Basic(), null),
            };
            string[] got = null;
            var f = new ReNameProject(gws, false);
            f.ReNameGateway += (o, n) => got = new[] { o, n };
            f.Show();
            Type(f, "textBox1", "B");
            // The refusal text is the entered name followed by the duplicates text.
            Assert.Equal(new[] { "B" + L.duplicates }, Ok(f));
            Assert.Null(got);
            Type(f, "textBox1", "C");
            Ok(f);
            // The old name raised is A, the first key of the dictionary.
            Assert.Equal(new[] { "A", "C" }, got);

            var p = new ReNameProject("P", false);
            p.ReNameProjectInfo += (o, n) => got = new[] { o, n };
            p.Show();
            Type(p, "textBox1", "Q");
            Ok(p);
            Assert.Equal(new[] { "P", "Q" }, got);
        }

        [Fact]
        public void RenameGateway_RefusesUnchangedName_RaisesOldAndNew()
        {
            string[] got = null;
            var f = new RenameGateway("123", false);
            f._RenameGatewayMessage += (o, n) => got = new[] { o, n };
            f.Show();
            // Re-entering the current name 123 is refused as a duplicate.
            Type(f, "textBox2", "123");
            Assert.Equal(new[] { "123" + L.duplicates }, Ok(f));
            Assert.Null(got);
            Type(f, "textBox2", "G9");
            Ok(f);
            Assert.Equal(new[] { "123", "G9" }, got);
        }

        [Fact]
        public void Info_ShowsGatewaysPortsDevicesAndSchemes()
        {
            var pg = new Project_Gateway();
            pg.Create_projct_Gateway_Info(new HeadInfo { confName = "GW1" }, new Basic { product = "X-1S" }, new Dictionary<string, Gateway_port_list>());
            // A 23-slot port message; only slots 0, 8 and 22 are filled, and the rest stay empty.
            string[] msg = Enumerable.Repeat("", 23).ToArray();
            msg[0] = "rs485_1"; msg[8] = "modbus"; msg[22] = "-1";
            var devs = new Dictionary<string, Gateway_port_list_device> { ["1"] = new Gateway_port_list_device("1", "Dev1", "", "1", "1", "T1", new List<string>()) };
            pg.Add_Gateway_Serial_port("GW1", "rs485_1", msg, devs);
            var schemes = new Dictionary<string, Dictionary<string, Trans>>
            {
                ["GW1"] = new Dictionary<string, Trans>
                {
                    ["trans1"] = new Trans { port = "eth1", proto = "mqtt", varList = new List<VarListItem> { new VarListItem { portId = 1, devId = 1, dataId = new List<string> { "a", "b" } } } }
                }
            };
            var f = new Info(pg._dic_GatewayInfo, schemes);
            // The gateway node reads name and product joined by two spaces; child 0 holds ports
            // with their devices, and child 1 holds schemes.
            TreeNode gw = C<TreeView>(f, "treeView1").Nodes[0];
            Assert.Equal("GW1  X-1S", gw.Text);
            Assert.Equal("1  Dev1  T1", gw.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.StartsWith("rs485_1", gw.Nodes[0].Nodes[0].Text);
            Assert.StartsWith("trans1  eth1  mqtt", gw.Nodes[1].Nodes[0].Text);
            // A variable entry shows portId_devId, then the dataId count in brackets: two ids give
            // (2).
            Assert.Equal("1_1  (2)", gw.Nodes[1].Nodes[0].Nodes[0].Text);
        }
    }
}
