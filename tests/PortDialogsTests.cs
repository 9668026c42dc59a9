/*
 * Tests drive the port and forwarding-scheme dialogs as a user would. Each test shows a form,
 * fills grid cells and controls found by name, presses a button and collects any message boxes.
 * Results are read from the static fields and events a dialog sets on OK, so every check of key,
 * Message or _dict follows the click it depends on. Files the dialogs need or write under the
 * application's Config folder are deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Retransmission;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class PortDialogsTests
    {
        static readonly language.language_serialport SP = new language.language_serialport();
        static readonly List<string> Protos = new List<string> { "ModbusHost_RTU_Addr", "DLT645" };

        /// <summary>
        /// Searches all nested controls by name and takes the first match, so the name must exist
        /// on the form.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        /// <summary>
        /// Presses the button and answers every message box with the given result. The box texts it
        /// returns are what the asserts compare with language strings.
        /// </summary>
        static List<string> Click(Form f, string button = "buttonX1", DialogResult answer = DialogResult.OK) =>
            UiHelpers.CaptureMessageBoxes(() => C<Button>(f, button).PerformClick(), answer);
        /// <summary>
        /// The property grid has captions in column 0 and values in column 1; this picks the value
        /// cell by its caption.
        /// </summary>
        static DataGridViewCell Row(Form f, string caption) => C<DataGridView>(f, "dataGridViewX1").Rows.Cast<DataGridViewRow>()
            .First(r => (string)r.Cells[0].Value == caption).Cells[1];
        static string[] Port(string name, string proto) =>
            new[] { name, "false", "9600", "8", "0", "1", "", "", proto, "", "1000", "3000", "2", "true", "", "true", "true", "5", "0.0.0.0", "0", "", "80", "-1" };

        [Fact]
        public void SerialPort_Edit_ChecksNumbersAndParityBits_GivesMessageInPortLayout()
        {
            string lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "iot设备模板");
            Directory.CreateDirectory(lib);
            // An empty template file, so that "PortTest.csv" can be chosen as the port template.
            File.WriteAllText(Path.Combine(lib, "PortTest.csv"), "");
            try
            {
                string[] msg = Port("rs485_1", "ModbusHost_RTU_Addr");
                var f = new Serial_port(msg, true, 0, "G1", Protos, false);
                f.Show();
                // A baud rate that is not a number is refused with check_data_fill.
                Row(f, SP.Baud).Value = "96x";
                Assert.Equal(new[] { SP.check_data_fill }, Click(f));
                Row(f, SP.Baud).Value = "19200";
                // checkbit 2 together with 8 data bits is refused with Databits_info and gives no
                // result. Once data bits are set to 9, the same checkbit is accepted.
                Row(f, SP.checkbit).Value = "2";
                Assert.Equal(new[] { SP.Databits_info }, Click(f));
                Assert.False(Serial_port.key);

                Row(f, SP.Databits).Value = "9";
                Row(f, SP.Enable).Value = true;
                Row(f, SP.protocol).Value = "DLT645";
                Row(f, SP.Template).Value = "PortTest.csv";
                C<RadioButton>(f, "radioButton1").Checked = true;
                // After OK the result carries each edit at its position: enable "True", baud
                // 19200, data bits 9, checkbit 2, DLT645 and PortTest.csv. The boolean fields come
                // back spelled "True", and the passed array is left as it was.
                Click(f);
                Assert.True(Serial_port.key);
                Assert.True(Serial_port.sign_sel_templateOrProject);
                Assert.Equal(new[] { "rs485_1", "True", "19200", "9", "2", "1", "", "", "DLT645", "", "1000", "3000", "2", "True", "", "True", "True", "5", "0.0.0.0", "0", "PortTest.csv", "80", "-1" },
                    Serial_port.Message);
                Assert.Equal("9600", msg[2]);
            }
            finally { File.Delete(Path.Combine(lib, "PortTest.csv")); }
        }

        [Fact]
        public void SerialPort_Add_RefusedAtEightEth1_OtherwiseNamesNextEth1PortBesideEth2()
        {
            string[] msg = Port("", "ModbusHost_TCP");
            // With 8 passed where the second dialog passes 2, adding is refused with
            // network_ports_num. With 2, the new port is named "eth1:3".
            var full = new Serial_port(msg, false, 8, 0, true, "G1", Protos, true);
            full.Show();
            Assert.Equal(new[] { new language.ChinsesEnglish { sign = true }.network_ports_num }, Click(full));
            Assert.False(Serial_port.key);
            full.Close();
            var f = new Serial_port(msg, true, 2, 1, true, "G1", Protos, true);
            f.Show();
            Click(f);
            Assert.True(Serial_port.key);
            Assert.Equal("eth1:3", Serial_port.Message[0]);
            Assert.Equal("ModbusHost_TCP", Serial_port.Message[8]);
            // With no template chosen, the template field holds "NULL".
            Assert.Equal("NULL", Serial_port.Message[20]);
        }

        [Fact]
        public void SerialPort_Table_GivesEveryPortWithItsSwitch_CancelGivesNoKey()
        {
            var ports = new Dictionary<string, string[]> { { "rs485_1", Port("rs485_1", "DLT645") }, { "eth1:1", Port("eth1:1", "ModbusHost_TCP") } };
            ports["rs485_1"][1] = "True";
            // Table mode shows one row per port, with column 3 as its switch. OK writes the switch
            // back to field 1 as "True" or "False" and leaves the other fields unchanged.
            var f = new Serial_port(ports, false);
            f.Show();
            var grid = C<DataGridView>(f, "dataGridViewX2");
            grid.Rows[0].Cells[3].Value = false;
            grid.Rows[1].Cells[3].Value = true;
            Click(f);
            Assert.True(Serial_port.key);
            Assert.Equal("False", Serial_port._dict["rs485_1"][1]);
            Assert.Equal("True", Serial_port._dict["eth1:1"][1]);
            Assert.Equal("ModbusHost_TCP", Serial_port._dict["eth1:1"][8]);

            var c = new Serial_port(ports, false);
            c.Show();
            // buttonX2 cancels and leaves key false.
            Click(c, "buttonX2");
            Assert.False(Serial_port.key);
        }

        [Fact]
        public void SelectModel_NeedsAChoice_GivesTemplateAndItsLibrary()
        {
            var libs = new Dictionary<string, List<string>> { { "templates", new List<string> { "a.csv", "b.csv" } }, { "G1", new List<string> { "c.csv" } } };
            var f = new Select_Model(libs, false);
            f.Show();
            // OK with nothing chosen gives no result and keeps the form open.
            Click(f);
            Assert.False(Select_Model.key);
            Assert.False(f.IsDisposed);
            // Index 1 of the library box is "G1", the second key of libs. The result gives both
            // the template and its library.
            C<ComboBox>(f, "comboBox1").SelectedIndex = 1;
            C<ListBox>(f, "listBox1").SelectedItem = "c.csv";
            Click(f);
            Assert.True(Select_Model.key);
            Assert.Equal("c.csv", Select_Model.name_model);
            Assert.Equal("G1", Select_Model.name_model_Library);
        }

        [Fact]
        public void AddModelPara_RaisesOnlyTickedPoints_NothingWhenNoneTicked()
        {
            var paras = new Dictionary<string, string> { { "0", "Ua_1" }, { "1", "Ub_1" }, { "2", "Uc_1" } };
            List<string> got = null;
            var f = new AddModelPara(paras, "m.csv", false);
            f._AddTPara += l => got = l;
            f.Show();
            var grid = C<DataGridView>(f, "dataGridViewX1");
            // Only ticked rows are raised, in row order. With none ticked, the event is not raised
            // at all.
            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[2].Cells[1].Value = true;
            Click(f);
            Assert.Equal(new[] { "Ua_1", "Uc_1" }, got);

            got = null;
            var n = new AddModelPara(paras, "m.csv", false);
            n._AddTPara += l => got = l;
            n.Show();
            Click(n);
            Assert.Null(got);
        }

        [Fact]
        public void ParaSel_Device_RaisesTickedPoints_Sync_RaisesTickedDevicesPerScheme()
        {
            int[] ids = null;
            List<string> got = null;
            // The second list marks points already chosen, so Ub_1 starts ticked. The event
            // carries the two ids passed, 3 and 17, and its final list holds only Uc_1.
            var f = new Forwarding_scheme_ParaSel(new List<string> { "Ua_1", "Ub_1", "Uc_1" }, new List<string> { "Ub_1" }, true, 3, 17, false);
            f.TransfEvent += (p, d, l) => { ids = new[] { p, d }; got = l; };
            f.Show();
            var grid = C<DataGridView>(f, "dataGridViewX1");
            Assert.Equal(true, grid.Rows[1].Cells[1].Value);
            Click(f, "buttonX4");
            grid.Rows[2].Cells[1].Value = true;
            Click(f);
            Assert.Equal(new[] { 3, 17 }, ids);
            Assert.Equal(new[] { "Uc_1" }, got);

            var sync = new Dictionary<string, Dictionary<string, List<string>>>
            {
                { "trans1", new Dictionary<string, List<string>> { { "rs485_1", new List<string> { "M1_1_1", "M2_1_2" } }, { "rs485_2", new List<string> { "M3_2_3" } } } },
                { "trans2", new Dictionary<string, List<string>> { { "rs485_1", new List<string> { "M1_1_1" } } } },
            };
            var raised = new List<string>();
            var s = new Forwarding_scheme_ParaSel(sync, false);
            s.TransfDelegate_Sync += (t, l) => raised.Add(t + ":" + string.Join(",", l));
            s.Show();
            // The tree has one root per scheme and one child per port. Ticking the first port of
            // trans1 raises trans1 once with that port's devices; trans2, with nothing ticked, is
            // not raised.
            C<TreeView>(s, "treeView1").Nodes[0].Nodes[0].Checked = true;
            Click(s);
            Assert.Equal(new[] { "trans1:M1_1_1,M2_1_2" }, raised);
        }

        [Fact]
        public void SchemeBasic_CreateWritesTemplateViewReadsIt_EditRaisesSchemeWithParlist()
        {
            var LB = new language.language_Forwarding_scheme_Basic();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "ProtocolTemplate", "PortTestTpl.json");
            try
            {
                var c = new Forwarding_scheme_Basic(true, false);
                c.Show();
                Click(c, "buttonX3");
                var grid = C<DataGridView>(c, "dataGridViewX1");
                grid.Rows[0].SetValues("host", "10.0.0.1", "server");
                // Exporting without a template name gives Export_Exception. With a name, the grid
                // is written to Config/ProtocolTemplate as PortTestTpl.json.
                Assert.Equal(new[] { LB.Export_Exception }, Click(c));
                C<ComboBox>(c, "comboBox1").Text = "PortTestTpl";
                Assert.Equal(new[] { LB.Export_completed }, Click(c));

                var again = new Forwarding_scheme_Basic(true, false);
                again.Show();
                C<ComboBox>(again, "comboBox1").Text = "PortTestTpl";
                // A second export under the same name asks overwriteit first, and it is answered
                // No.
                Assert.Equal(new[] { LB.overwriteit }, Click(again, answer: DialogResult.No));
                again.Close();

                var v = new Forwarding_scheme_Basic(false, false);
                v.Show();
                C<ComboBox>(v, "comboBox1").SelectedItem = "PortTestTpl";
                // View mode loads the saved rows back into the grid when the template is picked.
                Assert.Equal(new object[] { "host", "10.0.0.1", "server" }, C<DataGridView>(v, "dataGridViewX1").Rows[0].Cells.Cast<DataGridViewCell>().Select(x => x.Value));
                v.Close();

                var vars = new List<VarListItem>();
                Trans got = null;
                // Edit mode takes the other columns from the template, so column 2 shows "server".
                // On OK the event gives on_off from checkBox1, port from comboBox2 and parlist
                // rebuilt as name:value; pairs, while the varList object passes through unchanged.
                var e = new Forwarding_scheme_Basic(new Trans { on_off = true, port = "eth1", proto = "PortTestTpl", parlist = "host:1.2.3.4;", varList = vars }, false, "X-2E4S-4G");
                e._ModifyTrans += t => got = t;
                e.Show();
                var eg = C<DataGridView>(e, "dataGridViewX1");
                Assert.Equal("server", eg.Rows[0].Cells[2].Value);
                eg.Rows[0].Cells[1].Value = "5.6.7.8";
                C<CheckBox>(e, "checkBox1").Checked = false;
                C<ComboBox>(e, "comboBox2").Text = "gsm";
                Click(e);
                Assert.Equal(new object[] { false, "gsm", "PortTestTpl", "host:5.6.7.8;" }, new object[] { got.on_off, got.port, got.proto, got.parlist });
                Assert.Same(vars, got.varList);
            }
            finally { File.Delete(file); }
        }
    }
}
