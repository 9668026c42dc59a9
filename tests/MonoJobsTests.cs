using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Retransmission;
using Xunit;
using static WindowsFormsApp2.Tests.Form1JobsTests;

namespace WindowsFormsApp2.Tests
{
    /// <summary>Jobs that failed when run under Mono (issues 12, 17).</summary>
    public class MonoJobsTests
    {
        /// <summary>
        /// Jobs 21, 24, 43: a grid the user had clicked is redrawn, then the user moves on. Its first
        /// cell keeps what the redraw wrote (no empty edit box is left on it to be committed).
        /// </summary>
        [Fact]
        public void First_cell_of_a_redrawn_grid_keeps_its_value_when_the_grid_had_focus()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P");
                NewGateway(h, "GW", 1, 0);
                TreeView tree = h.Get<TreeView>("treeView1");
                void Redraw(string grid, Action draw)
                {
                    h.Get<DataGridView>(grid).Focus();
                    draw();
                    tree.Focus();
                    Application.DoEvents();
                }
                ClickNode(tree, Node(tree, "GW"));
                Redraw("dataGridViewX1", () => ClickNode(tree, Node(tree, "GW")));
                Assert.Equal("rs485_1", h.Get<DataGridView>("dataGridViewX1").Rows[0].Cells[0].Value);

                ClickNode(tree, Node(tree, "GW", "rs485_1"));
                h.Click("toolStripMenuItem2");
                Redraw("dataGridViewX2", () => ClickNode(tree, Node(tree, "GW", "rs485_1")));
                Assert.Equal("1", h.Get<DataGridView>("dataGridViewX2").Rows[0].Cells[0].Value?.ToString());

                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem>() });
                Redraw("dataGridViewX7", () => h.Call("DrawShowTranNow"));
                Assert.Equal("trans1", h.Get<DataGridView>("dataGridViewX7").Rows[0].Cells[0].Value);
            }
        }

        /// <summary>
        /// Jobs 24, 25: a right click opens the device's name cell; a delete then takes the device and
        /// what was typed lands on no other device.
        /// </summary>
        [Fact]
        public void Devices_deleted_while_their_name_cell_is_open_go_and_the_others_keep_their_names()
        {
            using (var h = new Form1Harness())
            {
                DevicesOnOnePort(h, 3);
                TreeView tree = h.Get<TreeView>("treeView1");
                var devs = h.Get<DataGridView>("dataGridViewX2");
                RightClick(devs, 1, 1);
                devs.EditingControl.Text = "Pump";
                h.Click("删除设备ToolStripMenuItem1");
                Assert.Equal(new[] { "Dev1", "Dev3" }, Names(Node(tree, "GW", "rs485_1").Nodes));
                var devices = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo["GW"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device;
                Assert.Equal(new[] { "Dev1", "Dev3" }, devices.Values.Select(d => d.devName));
                RightClick(devs, 1, 1);
                h.Click("toolStripMenuItem14");
                Assert.Empty(Node(tree, "GW", "rs485_1").Nodes);
                Assert.Empty(devices);
            }
        }

        /// <summary>Job 45: the scheme device removed while its custom-name cell is open takes its name along.</summary>
        [Fact]
        public void Scheme_device_removed_while_its_custom_name_is_open_leaves_the_next_its_own_name()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage2");
                TreeView tree = h.Get<TreeView>("treeView2");
                var devs = h.Get<DataGridView>("dataGridViewX8");
                ClickNode(tree, Node(tree, "GW", "trans1"));
                Edit(devs, 0, 2, "MeterA");
                Edit(devs, 1, 2, "MeterB");
                RightClick(devs, 0, 2);
                h.Click("删除设备ToolStripMenuItem");
                var left = h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["GW"]["trans1"].varList.Single();
                Assert.Equal(new object[] { 2, "MeterB" }, new object[] { left.devId, left.custom });
                Assert.Equal("MeterB", devs.Rows[0].Cells[2].Value);
            }
        }

        /// <summary>
        /// Jobs 28, 54, 55: the first point of a device is removed from a right click on its first
        /// cell; the live-value and counter grids open no (empty) editor over their first cell.
        /// </summary>
        [Fact]
        public void First_point_is_removed_and_value_grids_open_no_editor_on_their_first_cell()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TreeView tree = h.Get<TreeView>("treeView1");
                var points = h.Get<DataGridView>("dataGridViewX4");
                points.Focus();
                ClickNode(tree, Node(tree, "GW", "rs485_1", "M1"));
                RightClick(points, 0);
                h.Click("删除参数ToolStripMenuItem");
                Assert.Equal("Ia", points.Rows[0].Cells[1].Value);
                foreach (string grid in new[] { "dataGridViewX9", "dataGridViewX11" })
                {
                    var values = h.Get<DataGridView>(grid);
                    values.Rows.Add(1);
                    RightClick(values, 0);
                    Assert.Null(values.EditingControl);
                }
            }
        }

        /// <summary>Job 34: the first type change after the start keeps the type chosen, and the saved row shows it.</summary>
        [Fact]
        public void First_type_change_in_the_template_editor_keeps_the_chosen_type()
        {
            using (var h = new Form1Harness())
            {
                File.WriteAllText(Path.Combine(h.Root, "Templates", "m.csv"), Csv);
                h.Click("toolStripMenuItem22");
                h.Click("toolStripButton1");
                TreeView tree = h.Get<TreeView>("treeView3");
                ClickNode(tree, Node(tree, "templates", "m.csv"));
                var grid = h.Get<DataGridView>("dataGridViewX5");
                grid.CurrentCell = grid.Rows[1].Cells[4];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedItem = "BCD16";
                grid.EndEdit();
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                Assert.Equal("2,1,Ia,A,2,15,0,2,0,3,,0,", File.ReadAllLines(Path.Combine(h.Root, "Templates", "m.csv"))[2]);
            }
        }

        /// <summary>Devices of an opened project: their tree nodes offer the device menu, not the gateway's.</summary>
        [Fact]
        public void Device_nodes_of_an_opened_project_offer_the_device_menu()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TreeView tree = h.Get<TreeView>("treeView1");
                TreeNode device = Node(tree, "GW", "rs485_1", "M1");
                Assert.Same(h.Get<ContextMenuStrip>("Create_new_model"), device.ContextMenuStrip ?? tree.ContextMenuStrip);
            }
        }
    }
}
