/*
 * Drives the main window's port and device jobs with the helpers imported from Form1JobsTests.
 * Each gateway is built through NewProject and NewGateway, or through DevicesOnOnePort. Ports are
 * changed in the Serial_port dialog, opened after a right-click on the port grid. Devices and
 * their points are then checked in the device and point grids and in the model. Template files go
 * both to the harness library and to a Config folder under the test binaries, and the copies in
 * the latter are deleted in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using static WindowsFormsApp2.Tests.Form1JobsTests;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The main window's port and device jobs (shared/notes/jobs.md C, D) as a user runs them.</summary>
    public class Form1PortJobsTests
    {
        /// <summary>
        /// The port dialog's row captions come from this instance, so Row finds rows by the same
        /// texts the dialog shows.
        /// </summary>
        static readonly language.language_serialport SP = new language.language_serialport();
        /// <summary>
        /// Three points, P, Q and S, all with register type 12; the header ends in an empty field.
        /// </summary>
        const string Csv2 = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,\n1,1,P,kW,0,12,1,1,0,3,,0,\n2,1,Q,kvar,2,12,1,1,0,3,,0,\n3,1,S,kVA,4,12,1,1,0,3,,0,\n";

        /// <summary>Sets the value of the port dialog's row captioned caption.</summary>
        static void Row(Form f, string caption, object value) =>
            C<DataGridView>(f, "dataGridViewX1").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == caption).Cells[1].Value = value;

        /// <summary>
        /// Collects a column's string values from the top and stops at the first null or non-string
        /// cell, so an empty row or the grid's new-row line ends the list.
        /// </summary>
        static string[] Column(DataGridView grid, int col) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value as string).TakeWhile(v => v != null).ToArray();

        [Fact]
        public void Ports_added_edited_switched_deleted_then_devices_templates_and_points()
        {
            // Serial_port lists the library of the program's folder, Form1 reads its own
            string shared = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "iot设备模板");
            // Only the folder is created here; the finally deletes the two files but leaves the
            // folder.
            Directory.CreateDirectory(shared);
            try
            {
                using (var h = new Form1Harness())
                {
                    // Both folders get the same two templates, so either folder that is read
                    // offers them.
                    foreach (string dir in new[] { Path.Combine(h.Root, "Templates"), shared })
                    {
                        File.WriteAllText(Path.Combine(dir, "j7m.csv"), Csv);
                        File.WriteAllText(Path.Combine(dir, "j7n.csv"), Csv2);
                    }
                    NewProject(h, "P");
                    NewGateway(h, "GW", 2, 1);
                    TreeView tree = h.Get<TreeView>("treeView1");
                    var ports = h.Get<DataGridView>("dataGridViewX1");
                    ClickNode(tree, Node(tree, "GW"));

                    // job 19
                    RightClick(ports, 2);
                    // Ok as the filler accepts the dialog's defaults; with port row 2 (eth1:1)
                    // right-clicked, the new port is eth1:2, shown in both tree and grid.
                    Assert.Empty(Run(() => h.Click("新增串口ToolStripMenuItem"), ("Serial_port", Ok)));
                    Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1", "eth1:2" }, Names(Node(tree, "GW").Nodes));
                    Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1", "eth1:2" }, Column(ports, 0));

                    // job 21: the template is copied into the gateway
                    RightClick(ports, 0);
                    Assert.Empty(Run(() => h.Click("修改参数ToolStripMenuItem1"), ("Serial_port", f =>
                    {
                        // Rows are located by caption, so the order of the dialog's rows does not
                        // matter.
                        Row(f, SP.Enable, true);
                        Row(f, SP.Template, "j7m.csv");
                        // radioButton1 is checked before OK. The port grid then shows the template
                        // in column 3 and the enabled text in column 4 of row 0.
                        C<RadioButton>(f, "radioButton1").Checked = true;
                        Ok(f);
                    })));
                    Assert.Equal(new object[] { "j7m.csv", L.Port_statue_enable }, new[] { 3, 4 }.Select(c => ports.Rows[0].Cells[c].Value));

                    // job 22: every port's switch in one table
                    Assert.Empty(Run(() => h.Click("portpara"), ("Serial_port", f =>
                    {
                        // The all-ports table lists rs485_1 to eth1:1. Ticking column 3 of row 1
                        // switches rs485_2 on.
                        var table = C<DataGridView>(f, "dataGridViewX2");
                        Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1" }, Column(table, 0));
                        table.Rows[1].Cells[3].Value = true;
                        Ok(f);
                    })));
                    // The port grid is refreshed by clicking the gateway again before its column 4
                    // is read.
                    ClickNode(tree, Node(tree, "GW"));
                    Assert.Equal(L.Port_statue_enable, ports.Rows[1].Cells[4].Value);

                    // job 20: the tree node removed is the port last picked in the tree
                    ClickNode(tree, Node(tree, "GW", "eth1:2"));
                    ClickNode(tree, Node(tree, "GW"));
                    RightClick(ports, 3);
                    h.Click("删除通道ToolStripMenuItem");
                    Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1" }, Names(Node(tree, "GW").Nodes));
                    ClickNode(tree, Node(tree, "GW"));
                    Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1" }, Column(ports, 0));

                    // jobs 23, 24: devices take the port's template
                    var devs = h.Get<DataGridView>("dataGridViewX2");
                    // One click of toolStripMenuItem2 and one of toolStripMenuItem12 give six
                    // devices, Dev1 to Dev6; column 5 shows the port's template, j7m.csv.
                    ClickNode(tree, Node(tree, "GW", "rs485_1"));
                    h.Click("toolStripMenuItem2");
                    h.Click("toolStripMenuItem12");
                    Assert.Equal(new[] { "Dev1", "Dev2", "Dev3", "Dev4", "Dev5", "Dev6" }, Names(Node(tree, "GW", "rs485_1").Nodes));
                    Assert.Equal("j7m.csv", devs.Rows[0].Cells[5].Value);
                    // Deleting grid row 1 removes Dev2 from tree and grid alike; the other devices
                    // keep their names.
                    RightClick(devs, 1);
                    h.Click("删除设备ToolStripMenuItem1");
                    Assert.Equal(new[] { "Dev1", "Dev3", "Dev4", "Dev5", "Dev6" }, Names(Node(tree, "GW", "rs485_1").Nodes));
                    Assert.Equal(new[] { "Dev1", "Dev3", "Dev4", "Dev5", "Dev6" }, Column(devs, 1));

                    // job 26
                    Assert.Empty(Run(() => Raise(devs, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 1, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0))),
                        ("Select_Model", f => { C<ListBox>(f, "listBox1").SelectedItem = "j7n.csv"; Ok(f); })));
                    // The raised double-click on column 0 of row 1, now Dev3, opened Select_Model,
                    // and only that device's template changes to j7n.csv.
                    Assert.Equal("j7n.csv", devs.Rows[1].Cells[5].Value);

                    // jobs 13, 28, 27: the device's points
                    var points = h.Get<DataGridView>("dataGridViewX4");
                    // Dev3's points come from j7n.csv (P, Q, S), with 11 cells per row.
                    ClickNode(tree, Node(tree, "GW", "rs485_1", "Dev3"));
                    Assert.Equal(new[] { "P", "Q", "S" }, Column(points, 1));
                    Assert.Equal(11, points.Rows[0].Cells.Count);
                    RightClick(points, 1);
                    // Deleting row 1 removes Q. AddModelPara then offers it again, and ticking its
                    // row puts it back between P and S.
                    h.Click("删除参数ToolStripMenuItem");
                    Assert.Equal(new[] { "P", "S" }, Column(points, 1));
                    Assert.Empty(Run(() => h.Click("新增参数ToolStripMenuItem"), ("AddModelPara", f =>
                    {
                        C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = true;
                        Ok(f);
                    })));
                    Assert.Equal(new[] { "P", "Q", "S" }, Column(points, 1));

                    // job 30: one line per point of the template
                    string export = Path.Combine(h.Root, "dev.csv");
                    // The export writes a header and one line per template point, 1 + 3 = 4, the
                    // point deleted and re-added included.
                    Assert.Equal(new[] { L.File_exported_successfully }, Run(() => h.Click("导出模板ToolStripMenuItem"), FileDialog(export)));
                    Assert.Equal(4, File.ReadAllLines(export).Length);

                    // job 25
                    ClickNode(tree, Node(tree, "GW", "rs485_1"));
                    // With the port picked, toolStripMenuItem14 removes all its devices from tree
                    // and grid.
                    h.Click("toolStripMenuItem14");
                    Assert.Empty(Node(tree, "GW", "rs485_1").Nodes);
                    Assert.Empty(Column(devs, 1));
                }
            }
            finally
            {
                // Runs even when an assert fails, so the shared folder does not carry j7m.csv or
                // j7n.csv into other tests.
                File.Delete(Path.Combine(shared, "j7m.csv"));
                File.Delete(Path.Combine(shared, "j7n.csv"));
            }
        }
    
        [Fact]
        public void Port_template_change_gives_each_device_its_own_points()
        {
            // The port dialog's folder gets j28.csv; the finally removes only that file.
            string lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "iot设备模板", "j28.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(lib));
            File.WriteAllText(lib, Csv2);
            try
            {
                using (var h = new Form1Harness())
                {
                    // The window's own library gets the same file before the devices are added.
                    File.WriteAllText(Path.Combine(h.Root, "Templates", "j28.csv"), Csv2);
                    // Two devices, Dev1 and Dev2, exist on rs485_1 before the port's template
                    // changes.
                    DevicesOnOnePort(h, 2);
                    TreeView tree = h.Get<TreeView>("treeView1");
                    ClickNode(tree, Node(tree, "GW"));
                    RightClick(h.Get<DataGridView>("dataGridViewX1"), 0);
                    Assert.Empty(Run(() => h.Click("修改参数ToolStripMenuItem1"), ("Serial_port", f =>
                    {
                        Row(f, SP.Template, "j28.csv");
                        C<RadioButton>(f, "radioButton1").Checked = true;
                        Ok(f);
                    })));
                    var points = h.Get<DataGridView>("dataGridViewX4");
                    ClickNode(tree, Node(tree, "GW", "rs485_1", "Dev1"));
                    // Deleting Q from Dev1 must leave Dev2 with P, Q and S, so after the template
                    // change each device holds its own copy of the points.
                    RightClick(points, 1);
                    h.Click("删除参数ToolStripMenuItem");
                    Assert.Equal(new[] { "P", "S" }, Column(points, 1));
                    ClickNode(tree, Node(tree, "GW", "rs485_1", "Dev2"));
                    Assert.Equal(new[] { "P", "Q", "S" }, Column(points, 1));
                }
            }
            finally { File.Delete(lib); }
        }

        [Fact]
        public void Port_add_on_a_gateway_with_one_eth2_port_adds_an_eth1_port()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P");
                NewGateway(h, "GW", 1, 2);
                TreeView tree = h.Get<TreeView>("treeView1");
                ClickNode(tree, Node(tree, "GW"));
                RightClick(h.Get<DataGridView>("dataGridViewX1"), 0);
                // The filler presses OK and then closes the dialog itself; the add must produce a
                // port named eth1:2.
                Assert.Empty(Run(() => h.Click("新增串口ToolStripMenuItem"), ("Serial_port", f => { Ok(f); f.Close(); })));
                Assert.Contains("eth1:2", Names(Node(tree, "GW").Nodes));
            }
        }

        [Fact]
        public void Device_names_and_addresses_typed_in_the_grid_are_saved_and_come_back()
        {
            using (var h = new Form1Harness())
            {
                DevicesOnOnePort(h, 2);
                TreeView tree = h.Get<TreeView>("treeView1");
                var devs = h.Get<DataGridView>("dataGridViewX2");
                // Column 1 is the device name and column 3 its address; each Edit commits at once,
                // and the tree nodes take the new names.
                Edit(devs, 0, 1, "Pump");
                Edit(devs, 0, 3, "1");
                Edit(devs, 1, 1, "Fan");
                Edit(devs, 1, 3, "2");
                Assert.Equal(new[] { "Pump", "Fan" }, Names(Node(tree, "GW", "rs485_1").Nodes));
                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("tool_save")));
                // CLT.json keys each port by name, with a devList whose entries carry devName and
                // addr.
                var saved = JObject.Parse(File.ReadAllText(Path.Combine(h.Root, "User", "Project_P", "Gateway_GW", "CLT.json")))["rs485_1"]["devList"];
                Assert.Equal(new[] { "Pump:1", "Fan:2" }, saved.Select(d => d["devName"] + ":" + d["addr"]));
                devs.BeginEdit(true); // the grid edits on enter: a cell's editor is open while the grid has focus
                // The close runs while that cell editor is open; its messages are not checked.
                Run(() => h.Click("关闭项目ToolStripMenuItem"));
                // the devices have no template: the offer to take one from the library is declined
                Run(() => h.Click("tool_open"), DialogResult.Cancel, ("SelectProject", f =>
                {
                    // Project_P is the only project under User here, so ticking row 0 opens it.
                    C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = true;
                    Ok(f);
                }));
                Assert.Equal(new[] { "Pump", "Fan" }, Names(Node(tree, "GW", "rs485_1").Nodes));
                // The reopened model holds the names and addresses that were typed before the
                // save.
                var devices = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["GW"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device.Values;
                Assert.Equal(new[] { "Pump:1", "Fan:2" }, devices.Select(d => d.devName + ":" + d.addr));
            }
        }

        [Fact]
        public void Device_template_imported_from_a_csv_gives_the_device_its_points_and_keeps_the_library()
        {
            using (var h = new Form1Harness())
            {
                // lib1.csv is put in the library so the end can check that a device import leaves
                // the library's entries in place.
                File.WriteAllText(Path.Combine(h.Root, "Templates", "lib1.csv"), Csv2);
                File.WriteAllText(Path.Combine(h.Root, "imp.csv"), Csv + "\n"); // ends with an empty line
                h.Click("toolStripMenuItem22");
                NewProject(h, "P");
                NewGateway(h, "GW", 1, 0);
                TreeView tree = h.Get<TreeView>("treeView1");
                ClickNode(tree, Node(tree, "GW", "rs485_1"));
                h.Click("toolStripMenuItem2");
                ClickNode(tree, Node(tree, "GW", "rs485_1", "Dev1"));
                // The import is for the device picked in the tree, Dev1, and raises no message.
                Assert.Empty(Run(() => h.Click("导入模板ToolStripMenuItem"), FileDialog(Path.Combine(h.Root, "imp.csv"))));
                // Only Ua and Ia become points; the trailing empty line adds none.
                Assert.Equal(new[] { "Ua", "Ia" }, Column(h.Get<DataGridView>("dataGridViewX4"), 1));
                // The templates entry still lists lib1.csv after the import.
                Assert.Contains("lib1.csv", h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dictionary_Device["templates"].Keys);
                // The gateway's copy is keyed by id, as the project export (CsvTemplateInfo) reads it.
                Assert.Equal(new[] { "1", "2" }, h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dictionary_Device["GW"]["imp.csv"]._message.Keys);
            }
        }

        /// <summary>Job 29: a template imported for a device with its own becomes that device's; the port and its other devices keep theirs.</summary>
        [Fact]
        public void Template_imported_for_a_device_with_its_own_template_becomes_that_devices()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                // flow.csv lies outside the library and holds P, Q and S.
                File.WriteAllText(Path.Combine(h.Root, "flow.csv"), Csv2);
                TreeView tree = h.Get<TreeView>("treeView1");
                ClickNode(tree, Node(tree, "GW", "rs485_1", "M1"));
                // The port's template is read before the import so the end can check that it did
                // not change.
                string portTemplate = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["GW"]._Gateway_port_list["rs485_1"].template;
                Assert.Empty(Run(() => h.Click("导入模板ToolStripMenuItem"), FileDialog(Path.Combine(h.Root, "flow.csv"))));
                // M1's point grid switches to flow.csv's points.
                Assert.Equal(new[] { "P", "Q", "S" }, Column(h.Get<DataGridView>("dataGridViewX4"), 1));
                var port = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["GW"]._Gateway_port_list["rs485_1"];
                // Only M1 takes flow.csv; M2 keeps m.csv.
                Assert.Equal(new[] { "flow.csv", "m.csv" }, port._Gateway_port_list_device.Values.Select(d => d.dev_template));
                Assert.Equal(portTemplate, port.template);
            }
        }
    }
}
