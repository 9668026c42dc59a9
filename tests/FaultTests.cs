/*
 * Checks Form1 jobs through a harness that calls the form's private methods, reads and sets its
 * fields and clicks its menu items, answering modal dialogs and message boxes along the way.
 * WithFile and Dialog answer the file picker or the named dialog for the action they wrap.
 * AddGateway and ProjectWithDevice build a shared starting state: project P, gateway G of model
 * X-2S, and one device on rs485_1 that uses template meter.csv. Each test then runs one job, such
 * as sending a file, exporting a template, synchronising scheme points, saving and reopening, or
 * deleting devices and ports. It then checks the project model, the scheme dictionary or the saved
 * JSON files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using Newtonsoft.Json.Linq;
using Xunit;
using static WindowsFormsApp2.Tests.Form1JobsTests;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The jobs that gave a wrong result in the first commit (issues 9 and 13).</summary>
    public class FaultTests
    {
        /// <summary>Runs action, answering its file dialog with path and its message boxes with OK.</summary>
        static void WithFile(Action action, string path) => UiHelpers.CaptureMessageBoxes(() => UiHelpers.WhileModal(action, f => UiHelpers.PickFile(f, path)));

        [Fact]
        public void SendProject_puts_the_chosen_file_on_the_gateway()
        {
            // The harness is disposed at the end of each test, so each test starts from its own
            // Root folder.
            using (Form1Harness h = new Form1Harness())
            {
                // The gateway writes the files it receives under h.Root/gw. It is stopped in the
                // finally block even when an assertion fails.
                GatewayStandIn.Gateway gw = new GatewayStandIn.Gateway(Path.Combine(h.Root, "gw"));
                try
                {
                    // frm_LinkIP connects to the loopback address on the port that StartTcp
                    // returns and must report true before the file is sent.
                    Assert.True((bool)h.Call("frm_LinkIP", "127.0.0.1", gw.StartTcp(0)));
                    string file = Path.Combine(h.Root, "CLT.json");
                    File.WriteAllText(file, "{\"x\":1}");
                    WithFile(() => h.Click("tool_tranfile"), file);
                    string put = Path.Combine(gw.Store, "CLT.json");
                    // The transfer finishes after the click returns, so the test pumps the message
                    // loop and waits up to 300 × 10 ms = 3 s for the file before reading it.
                    for (int i = 0; i < 300 && !File.Exists(put); i++) { Application.DoEvents(); Thread.Sleep(10); }
                    Assert.Equal("{\"x\":1}", File.ReadAllText(put));
                }
                finally { gw.Stop(); }
            }
        }

        /// <summary>Gateway G of model X-2S (ports rs485_1, rs485_2), as Network_port_configuration reports it.</summary>
        static void AddGateway(Form1Harness h) => h.Call("frm_CreateGatewayMessage", new[] { "G", "1", "", "" }, new[] { "G", "", "X-2S", "", "", "", "", "", "" });

        /// <summary>Project P with gateway G (model X-2S); rs485_1 uses template meter.csv and holds one device.</summary>
        static Project_Gateway ProjectWithDevice(Form1Harness h)
        {
            // Creates project P, gateway G, a two-point template and one device on rs485_1, then
            // leaves that device selected for later menu jobs.
            h.Call("frm_createproject", "P");
            AddGateway(h);
            string csv = Path.Combine(h.Root, "meter.csv");
            // A header row plus two points; the second point has k 0.1 and a calc of x*2, so the
            // round-trip test covers both scaling and expression fields.
            File.WriteAllLines(csv, new[] { "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,addr:1",
                "1,3,Volt,V,100,6,1,2,1,3,,0,", "2,3,Phase_A,A,102,12,1,1,0.1,3,x*2,4," });
            // The template is registered for gateway G under its file name, which is the key the
            // export test reads back.
            h.Call("ImportCsv", "G", new Dictionary<string, string> { { "meter.csv", csv } });
            Project_Gateway pg = h.Get<Project_Gateway>("_Project_Gateway");
            // Setting the template on rs485_1 makes the device added by toolStripMenuItem2 use
            // meter.csv.
            pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"].template = "meter.csv";
            TreeView tree = h.Get<TreeView>("treeView1");
            // The gateway node and the port name must be set before the click, because the
            // add-device item uses them to place the device.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            h.Set("Project_Port_name", "rs485_1");
            h.Click("toolStripMenuItem2");
            // Single throws unless exactly one device was added. Its ID becomes the current device
            // for the delete and export jobs.
            h.Set("Project_Port_device_id", pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device.Keys.Single());
            return pg;
        }

        [Fact]
        public void Exported_device_template_imports_back_equal()
        {
            using (Form1Harness h = new Form1Harness())
            {
                Project_Gateway pg = ProjectWithDevice(h);
                string file = Path.Combine(h.Root, "out.csv");
                // Exports the current device's template to out.csv and imports it back, so a
                // second template is registered under the key out.csv.
                WithFile(() => h.Click("导出模板ToolStripMenuItem"), file);
                WithFile(() => h.Click("导入模板ToolStripMenuItem"), file);
                // Flattens a template into DevicePara followed by every point key and the values
                // of all public Device_message fields, so any field lost in the round trip changes
                // the string.
                Func<Device_parameter_list, string> text = t => t.DevicePara + string.Join(";", t._message.Select(m => m.Key + ":" + string.Join(",", typeof(Device_message).GetFields().Select(x => x.GetValue(m.Value)))));
                Assert.Equal(text(pg._dictionary_Device["G"]["meter.csv"]), text(pg._dictionary_Device["G"]["out.csv"]));
            }
        }

        [Fact]
        public void Synchronise_gives_the_chosen_devices_the_points_of_the_shown_one()
        {
            using (Form1Harness h = new Form1Harness())
            {
                h.Call("frm_createproject", "P");
                AddGateway(h);
                // Builds a scheme entry for port 1 and the given device ID, listing those points.
                VarListItem Item(int dev, params string[] points) => new VarListItem { portId = 1, devId = dev, custom = "", dataId = points.ToList() };
                // Schemes are named in the order they are added, trans1 then trans2. trans2 holds
                // device 2 with Volt_3 and device 3 with no points.
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> { Item(1, "Volt_3", "Amp_3") } });
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> { Item(2, "Volt_3"), Item(3) } });
                // trans1 and Dev1_1_1 are set as the shown scheme and device, whose points Volt_3
                // and Amp_3 are the ones to copy.
                h.Set("transname", "trans1");
                h.Set("devicename", "Dev1_1_1");
                UiHelpers.WhileModal(() => h.Click("toolStripMenuItem13"), f =>
                {
                    if (!(f is Forwarding_scheme_ParaSel)) return false;
                    TreeView schemes = (TreeView)f.Controls.Find("treeView1", true)[0];
                    // Ticks the one node ending in _1_3 under the second scheme. Single throws if
                    // none or several match.
                    schemes.Nodes[1].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.EndsWith("_1_3")).Checked = true;
                    ((Button)f.Controls.Find("buttonX1", true)[0]).PerformClick();
                    return true;
                });
                List<VarListItem> target = h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["G"]["trans2"].varList;
                // The unticked entry keeps Volt_3, while the ticked one receives both points of
                // the shown device.
                Assert.Equal(new[] { "Volt_3" }, target[0].dataId);
                Assert.Equal(new[] { "Volt_3", "Amp_3" }, target[1].dataId);
            }
        }

        /// <summary>Answers the dialog of type T: types text into textBox1 (or ticks the row of that name) and presses OK.</summary>
        static void Dialog<T>(Action action, string text) where T : Form => UiHelpers.CaptureMessageBoxes(() => UiHelpers.WhileModal(action, f =>
        {
            // Returning false passes over any dialog that is not of type T.
            if (!(f is T)) return false;
            // SelectProject lists projects in a grid, so its row whose first cell equals text gets
            // its tick box set instead of a typed name.
            if (f is SelectProject)
            {
                DataGridView grid = (DataGridView)f.Controls.Find("dataGridViewX1", true)[0];
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == text).Cells[1].Value = true;
            }
            else f.Controls.Find("textBox1", true)[0].Text = text;
            ((Button)f.Controls.Find("buttonX1", true)[0]).PerformClick();
            return true;
        }));

        [Fact]
        public void New_and_renamed_project_is_saved_and_opened_under_one_folder()
        {
            using (Form1Harness h = new Form1Harness())
            {
                string user = Path.Combine(h.Root, "User");
                // Joins the names of all folders under User, so a folder left behind by a rename
                // shows up as an extra name.
                Func<string> folders = () => string.Join(",", Directory.GetDirectories(user).Select(Path.GetFileName));
                // Creating P through the dialog and saving with toolStripMenuItem18 gives exactly
                // one folder, Project_P.
                Dialog<CreateProject>(() => h.Click("toolStripMenuItem16"), "P");
                AddGateway(h);
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                Assert.Equal("Project_P", folders());
                // After renaming to Q and saving, only Project_Q exists, so the old folder is not
                // kept beside the new one.
                Dialog<ProjectInfo.ReNameProject>(() => h.Click("修改项目名称ToolStripMenuItem1"), "Q");
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                Assert.Equal("Project_Q", folders());
                // Opening Project_Q restores the name Q and gateway G, and another save still
                // leaves a single folder.
                Dialog<SelectProject>(() => h.Click("toolStripMenuItem17"), "Project_Q");
                Assert.Equal("Q", h.Get<string>("TotalProject"));
                Assert.Equal(new[] { "G" }, h.Get<Project_Gateway>("_Project_Gateway")._dic_GatewayInfo.Keys);
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                Assert.Equal("Project_Q", folders());
            }
        }
    

        [Fact]
        public void Device_pick_with_nothing_ticked_keeps_the_dialog_open()
        {
            using (Form1Harness h = new Form1Harness())
            {
                // buttonX1 is pressed with no device ticked. open records whether the dialog is
                // still visible right after, and buttonX2 is then pressed to leave it.
                ProjectWithDevice(h);
                bool open = false;
                UiHelpers.WhileModal(() => h.Click("新增设备ToolStripMenuItem"), f =>
                {
                    if (!(f is DebugInfoTime.SelectGateway)) return false;
                    ((Button)f.Controls.Find("buttonX1", true)[0]).PerformClick();
                    open = f.Visible;
                    ((Button)f.Controls.Find("buttonX2", true)[0]).PerformClick();
                    return true;
                });
                Assert.True(open);
            }
        }

        [Fact]
        public void Port_and_scheme_device_custom_names_come_back_after_save_and_open()
        {
            using (Form1Harness h = new Form1Harness())
            {
                Project_Gateway pg = ProjectWithDevice(h);
                var port = pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"];
                // Both the port's enabled flag and its custom name are set before saving, and the
                // scheme entry carries custom name C1.
                port.on_off = true;
                port.customize = "Inlet";
                var dev = port._Gateway_port_list_device.Values.Single();
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> {
                    new VarListItem { portId = 1, devId = int.Parse(dev.devId), custom = "C1", dataId = dev.dataListId.ToList() } } });
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                // Reopening replaces the project model and scheme dictionary, so the fresh
                // instances are read through h.Get rather than through pg.
                Dialog<SelectProject>(() => h.Click("toolStripMenuItem17"), "Project_P");
                Assert.Equal("Inlet", h.Get<Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"].customize);
                Assert.Equal("C1", h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["G"]["trans1"].varList.Single().custom);
            }
        }

        [Fact]
        public void Gsm_port_settings_stay_after_open_and_save()
        {
            using (Form1Harness h = new Form1Harness())
            {
                h.Call("frm_createproject", "P");
                h.Call("frm_CreateGatewayMessage", new[] { "G", "1", "", "" }, new[] { "G", "", "X-1S-4G", "", "", "", "", "", "" });
                // Path of gateway G's settings file written by each save.
                string sys = Path.Combine(h.Root, "User", "Project_P", "Gateway_G", "SYS.json");
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                // The gsm section is compared as text before and after an open and save, so any
                // lost or changed key fails the test.
                string before = JObject.Parse(File.ReadAllText(sys))["gsm"].ToString();
                Dialog<SelectProject>(() => h.Click("toolStripMenuItem17"), "Project_P");
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                Assert.Equal(before, JObject.Parse(File.ReadAllText(sys))["gsm"].ToString());
            }
        }

        [Fact]
        public void Scheme_forwarding_one_point_of_a_device_set_to_all_points_saves_that_point()
        {
            using (Form1Harness h = new Form1Harness())
            {
                Project_Gateway pg = ProjectWithDevice(h);
                var port = pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"];
                port.on_off = true;
                DataGridView devs = h.Get<DataGridView>("dataGridViewX2");
                // Double-clicking the first device cell opens Select_Model. Choosing entry 1 and
                // meter.csv there leaves the device's point list as the single value ParaAll.
                Run(() => Raise(devs, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0))),
                    ("Select_Model", f => { C<ComboBox>(f, "comboBox1").SelectedIndex = 1; C<ListBox>(f, "listBox1").SelectedItem = "meter.csv"; Ok(f); }));
                var dev = port._Gateway_port_list_device.Values.Single();
                Assert.Equal(new[] { "ParaAll" }, dev.dataListId);
                // The scheme forwards only Volt_3 of that device, and CLT.json must keep just that
                // point rather than the device's ParaAll.
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> {
                    new VarListItem { portId = 1, devId = int.Parse(dev.devId), custom = "", dataId = new List<string> { "Volt_3" } } } });
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                JObject clt = JObject.Parse(File.ReadAllText(Path.Combine(h.Root, "User", "Project_P", "Gateway_G", "CLT.json")));
                Assert.Equal(new[] { "Volt_3" }, clt["trans1"]["varList"][0]["dataId"].Select(t => (string)t));
            }
        }

        [Fact]
        public void Gateway_named_with_a_trailing_space_and_its_hplc_and_wifi_ports_are_shown_and_saved()
        {
            using (Form1Harness h = new Form1Harness())
            {
                h.Call("frm_createproject", "P");
                // The name "G " carries a trailing space, yet the tree shows "G" and the save
                // writes to folder Gateway_G.
                h.Call("frm_CreateGatewayMessage", new[] { "G ", "1", "", "" }, new[] { "G", "", "X-1S-HPLC-WF", "", "", "", "", "", "" });
                Assert.Equal(new[] { "G" }, Names(h.Get<TreeView>("treeView1").Nodes));
                Assert.Equal("rs485_1", h.Get<DataGridView>("dataGridViewX1").Rows[0].Cells[0].Value);
                UiHelpers.CaptureMessageBoxes(() => h.Click("toolStripMenuItem18"));
                JObject sys = JObject.Parse(File.ReadAllText(Path.Combine(h.Root, "User", "Project_P", "Gateway_G", "SYS.json")));
                Assert.NotNull(sys["wifi"]);
            }
        }

        [Fact]
        public void Deleting_a_device_removes_each_of_its_entries_in_a_scheme()
        {
            using (Form1Harness h = new Form1Harness())
            {
                Project_Gateway pg = ProjectWithDevice(h);
                // The scheme gets two identical entries for the one device, so deleting it must
                // remove both, not just the first.
                int id = int.Parse(pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device.Keys.Single());
                VarListItem Item() => new VarListItem { portId = 1, devId = id, custom = "", dataId = new List<string> { "Volt_3" } };
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> { Item(), Item() } });
                // Deletes the device that ProjectWithDevice left as the current one.
                h.Click("删除设备ToolStripMenuItem1");
                Assert.Empty(h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["G"]["trans1"].varList);
            }
        }

        [Fact]
        public void Deleting_a_port_removes_the_right_clicked_port_and_its_devices()
        {
            using (Form1Harness h = new Form1Harness())
            {
                NewProject(h, "P");
                NewGateway(h, "GW", 3, 0);
                TreeView tree = h.Get<TreeView>("treeView1");
                DataGridView ports = h.Get<DataGridView>("dataGridViewX1");
                // Adds one device to rs485_1 and one to rs485_2, selecting each port node before
                // clicking toolStripMenuItem2.
                ClickNode(tree, Node(tree, "GW", "rs485_1"));
                h.Click("toolStripMenuItem2");
                ClickNode(tree, Node(tree, "GW", "rs485_2"));
                h.Click("toolStripMenuItem2");
                string id = h.Get<Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["GW"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device.Keys.Single();
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> {
                    new VarListItem { portId = 1, devId = int.Parse(id), custom = "", dataId = new List<string> { "ParaAll" } } } });
                ClickNode(tree, Node(tree, "GW"));
                // Row 0 of the port grid is rs485_1 while GW is selected, so the delete removes
                // that port and its device.
                RightClick(ports, 0);
                h.Click("删除通道ToolStripMenuItem");
                Assert.Equal(new[] { "rs485_2", "rs485_3" }, Names(Node(tree, "GW").Nodes));
                // a scheme that forwarded a device of the deleted port is still saved
                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("tool_save")));
                // After rs485_2 and then GW are selected, row 0 is rs485_2. The second delete
                // removes it and leaves rs485_3 in both the tree and the grid.
                ClickNode(tree, Node(tree, "GW", "rs485_2"));
                ClickNode(tree, Node(tree, "GW"));
                RightClick(ports, 0);
                h.Click("删除通道ToolStripMenuItem");
                Assert.Equal(new[] { "rs485_3" }, Names(Node(tree, "GW").Nodes));
                Assert.Equal("rs485_3", ports.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void Clearing_the_port_devices_removes_each_of_their_entries_in_a_scheme()
        {
            using (Form1Harness h = new Form1Harness())
            {
                Project_Gateway pg = ProjectWithDevice(h);
                int id = int.Parse(pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device.Keys.Single());
                VarListItem Item() => new VarListItem { portId = 1, devId = id, custom = "", dataId = new List<string> { "Volt_3" } };
                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem> { Item(), Item() } });
                // toolStripMenuItem14 empties rs485_1's device list and must also drop both scheme
                // entries that named its device.
                h.Click("toolStripMenuItem14");
                Assert.Empty(pg._dic_GatewayInfo["G"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device);
                Assert.Empty(h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["G"]["trans1"].varList);
            }
        }
    }
}
