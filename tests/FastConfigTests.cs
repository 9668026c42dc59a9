/*
 * Drives the fastConfig quick-setup form through its private controls: it fills text boxes and
 * grids, presses the save button and checks which message boxes appear and which events are
 * raised. Open builds a form whose rs485 ports offer two protocols and records the project,
 * gateway and import events into a list the test owns. Save clicks buttonX1 and returns the
 * captured message texts. One test walks the refusals in order, the next creates a project with
 * ports, devices and a scheme, and the last imports an existing gateway folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.FastConfig;
using WindowsFormsApp2.Retransmission;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class FastConfigTests
    {
        /// <summary>
        /// Reads a private instance field of the form by name through reflection and casts it to T.
        /// A misspelt name makes GetField return null, so the call throws NullReferenceException
        /// instead of returning null.
        /// </summary>
        static T C<T>(Form f, string name) => (T)f.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        static fastConfig Open(List<string> events)
        {
            // Maps the port kind rs485 to its protocol list. The create test shows that the first
            // entry, ModbusHost_RTU_Addr, becomes the agreement of rs485_1.
            var f = new fastConfig(true, new Dictionary<string, List<string>> { { "rs485", new List<string> { "ModbusHost_RTU_Addr", "DLT645" } } });
            f._createproject += p => events.Add("project " + p);
            // Records the gateway name from h[0] and the model from b[2], so one string shows both
            // the trimmed name and the model.
            f._CreateGatewayMessage += (h, b) => events.Add("gateway " + h[0] + " " + b[2]);
            f._ImportFile += p => events.Add("import " + p);
            // The form is shown before the tests fill its text boxes and grids.
            f.Show();
            return f;
        }

        static List<string> Save(fastConfig f) => UiHelpers.CaptureMessageBoxes(() => C<Button>(f, "buttonX1").PerformClick());

        [Fact]
        public void Refuses_missing_names_bad_model_incomplete_or_repeated_rows_and_a_folder_without_SYS()
        {
            var events = new List<string>();
            var f = Open(events);
            var dev = C<DataGridView>(f, "dataGridViewX2");
            // Each save yields a single message, so the checks run in a fixed order: project,
            // gateway, model, device rows, duplicate names, then the import folder. Each fix moves
            // the refusal on to the next check.
            Assert.Equal(new[] { "Project not yet created" }, Save(f));
            C<TextBox>(f, "textBox1").Text = "P";
            Assert.Equal(new[] { "Gateway not yet created" }, Save(f));
            C<TextBox>(f, "textBox2").Text = "G";
            // X-2EnS is refused as a model, while X-2S, set next, passes.
            C<TextBox>(f, "textBox3").Text = "X-2EnS";
            Assert.Equal(new[] { "Incorrect information added" }, Save(f));
            C<TextBox>(f, "textBox3").Text = "X-2S";
            // The address "x" gives the parameters message; once it is replaced by "1", that check
            // passes.
            dev.Rows.Add("rs485_1", "M", "x", "m.csv");
            Assert.Equal(new[] { " Device parameters not filled in" }, Save(f));
            dev.Rows[0].Cells[2].Value = "1";
            // Two rows named M are refused as duplicates even though they sit on different ports.
            dev.Rows.Add("rs485_2", "M", "2", "m.csv");
            Assert.Equal(new[] { "Device Name There are duplicates, please check" }, Save(f));
            // A folder in textBox4 that does not exist stops the save at the SYS.json check.
            C<TextBox>(f, "textBox4").Text = Path.GetTempPath() + "no_such_dir_fc";
            Assert.Equal(new[] { "SYS.json file does not exist" }, Save(f));
            // No refused save raised an event or set signSave.
            Assert.Empty(events);
            Assert.False(f.signSave);
            f.Close();
        }

        [Fact]
        public void Create_raises_project_gateway_ports_devices_and_schemes_in_order()
        {
            var events = new List<string>();
            var f = Open(events);
            Dictionary<string, Dictionary<string, string>> info = null;
            Dictionary<string, Dictionary<int, Gateway_port_list_device>> devs = null;
            Dictionary<string, Trans> trans = null;
            Dictionary<string, List<List<string>>> tranDev = null;
            // These three handlers fire after the project and gateway events, in the order gather,
            // trans, trandev.
            f._AddGatherInfo += (i, d) => { info = i; devs = d; events.Add("gather"); };
            f._AddTranInfo += t => { trans = t; events.Add("trans"); };
            f.TransfDelegate_AddDeviceEvent_All += d => { tranDev = d; events.Add("trandev"); };
            C<TextBox>(f, "textBox1").Text = "P";
            // The trailing space is trimmed, so both the gateway event and GatewayName read "G".
            C<TextBox>(f, "textBox2").Text = "G ";
            C<TextBox>(f, "textBox3").Text = "X-1E2S-LR-WF";
            var ports = C<DataGridView>(f, "dataGridViewX1");
            // Model X-1E2S-LR-WF yields five port rows: rs485_1, rs485_2, eth1, lora and wifi, in
            // that order, as the gathered keys show.
            Assert.Equal(5, ports.Rows.Count);
            ports.Rows[0].Cells[1].Value = true;
            // "baud=19200" overrides only the baud rate. dataBits 8, pority 0 and stop 1 keep the
            // values the assertions expect.
            ports.Rows[0].Cells[3].Value = "baud=19200";
            // Device rows hold port, name, address and template. This first device on eth1 gets
            // devId "1" and key 1.
            C<DataGridView>(f, "dataGridViewX2").Rows.Add("eth1", "M1", "3", "m.csv");
            // Scheme columns are name, enabled, port, protocol and parameter list.
            C<DataGridView>(f, "dataGridViewX3").Rows.Add("T1", true, "eth1:2", "mqtt", "p.json");
            Assert.Empty(Save(f));

            Assert.Equal(new[] { "project P", "gateway G X-1E2S-LR-WF", "gather", "trans", "trandev" }, events);
            Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1", "lora", "wifi" }, info.Keys);
            var rs = info["rs485_1"];
            Assert.Equal(new[] { "True", "ModbusHost_RTU_Addr", "19200", "8", "0", "1" }, new[] { rs["Enable"], rs["Agreement"], rs["baud"], rs["dataBits"], rs["pority"], rs["stop"] });
            Assert.Equal("False", info["eth1"]["Enable"]);
            Assert.True(info["eth1"].ContainsKey("mac") && info["lora"].ContainsKey("bw") && info["wifi"].ContainsKey("ssid"));
            var d1 = devs["eth1"][1];
            Assert.Equal(new[] { "1", "M1", "3", "m.csv" }, new[] { d1.devId, d1.devName, d1.addr, d1.dev_template });
            Assert.True(trans["T1"].on_off);
            Assert.Equal(new[] { "eth1:2", "mqtt", "p.json" }, new[] { trans["T1"].port, trans["T1"].proto, trans["T1"].parlist });
            // For each port, entry 0 of the transfer list holds the device names and entry 1 holds
            // their IDs.
            Assert.Equal(new[] { "M1" }, tranDev["eth1"][0]);
            Assert.Equal(new[] { "1" }, tranDev["eth1"][1]);
            Assert.True(f.signSave);
            Assert.Equal(new[] { "P", "G" }, new[] { f.ProjectName, f.GatewayName });
        }

        [Fact]
        public void Import_raises_project_and_folder_and_names_the_gateway_after_its_SYS_file()
        {
            // A GUID in the folder name keeps each run's folder apart; the folder is deleted at
            // the end.
            string dir = Path.Combine(Path.GetTempPath(), "fc_import_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Gateway_A"));
            File.WriteAllText(Path.Combine(dir, "Gateway_A", "SYS.json"), "{}");
            var events = new List<string>();
            var f = Open(events);
            C<TextBox>(f, "textBox1").Text = "P";
            C<TextBox>(f, "textBox4").Text = dir;
            Assert.Empty(Save(f));
            Assert.Equal(new[] { "project P", "import " + dir }, events);
            Assert.True(f.signSave);
            // GatewayName is the name of the SYS.json file, not of its folder Gateway_A.
            Assert.Equal("SYS.json", f.GatewayName);
            Directory.Delete(dir, true);
        }
    }
}
