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
    /// <summary>Jobs that failed when run under Mono (issues 12, 17, 20).</summary>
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

        /// <summary>Jobs 31, 35: a template made in the editor opened from the tool bar is saved to the library.</summary>
        [Fact]
        public void Template_made_after_the_tool_bar_button_is_saved_to_the_library()
        {
            using (var h = new Form1Harness())
            {
                h.Click("toolStripButton1");
                h.Click("新增参数ToolStripMenuItem1");
                h.Get<TextBox>("textBox1").Text = "pump";
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                Assert.True(File.Exists(Path.Combine(h.Root, "Templates", "pump.csv")));
                h.Click("buttonX3");
                TreeView tree = h.Get<TreeView>("treeView3");
                Assert.Equal(new[] { "pump.csv" }, Names(Node(tree, "templates").Nodes));
            }
        }

        /// <summary>Job 34: a drop-down of the byte order or decimals opened and left keeps its value; a choice is stored.</summary>
        [Fact]
        public void Template_drop_downs_opened_and_left_keep_their_value()
        {
            using (var h = new Form1Harness())
            {
                File.WriteAllText(Path.Combine(h.Root, "Templates", "m.csv"), Csv.Replace("2,6,0,2", "2,12,2,2"));
                h.Click("toolStripMenuItem22");
                h.Click("toolStripButton1");
                TreeView tree = h.Get<TreeView>("treeView3");
                ClickNode(tree, Node(tree, "templates", "m.csv"));
                var grid = h.Get<DataGridView>("dataGridViewX5");
                foreach (int col in new[] { 5, 6 })
                {
                    grid.CurrentCell = grid.Rows[1].Cells[col];
                    grid.BeginEdit(true);
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                }
                Assert.Equal(new object[] { "H3H4H1H2", "2位小数" }, new[] { 5, 6 }.Select(c => grid.Rows[1].Cells[c].Value));
                grid.CurrentCell = grid.Rows[0].Cells[5];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedItem = "H2H1H4H3";
                grid.EndEdit();
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                Assert.Equal(new[] { "1,1,Ua,V,0,12,3,1,0,3,,0,", "2,1,Ia,A,2,12,2,2,0,3,,0," }, File.ReadAllLines(Path.Combine(h.Root, "Templates", "m.csv")).Skip(1));
            }
        }

        /// <summary>Jobs 19, 21: in the port dialog a name is typed, then the protocol drop-down is opened and left.</summary>
        [Fact]
        public void Port_dialog_first_drop_down_edit_keeps_the_protocol()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P");
                NewGateway(h, "GW", 2, 0);
                TreeView tree = h.Get<TreeView>("treeView1");
                ClickNode(tree, Node(tree, "GW"));
                RightClick(h.Get<DataGridView>("dataGridViewX1"), 1);
                Assert.Empty(Run(() => h.Click("修改参数ToolStripMenuItem1"), ("Serial_port", f =>
                {
                    var grid = C<DataGridView>(f, "dataGridViewX1");
                    grid.CurrentCell = grid.Rows[2].Cells[1];
                    grid.EditingControl.Text = "Line2";
                    grid.CurrentCell = grid.Rows[3].Cells[1];
                    grid.CurrentCell = grid.Rows[4].Cells[1];
                    Ok(f);
                    f.Close();
                })));
                string[] port = h.Get<Dictory.Project_Gateway>("_Project_Gateway").Get_Gateway_Serial_port("GW", "rs485_2");
                Assert.Equal("Line2", port[7]);
                Assert.NotEqual("", port[8]);
            }
        }

        /// <summary>Jobs 19-30, 42: back on 采集配置 or 转发配置 the selected node's page shows, and other nodes show theirs.</summary>
        [Fact]
        public void Tab_change_shows_the_page_of_the_node_selected_in_that_tab()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TabControl tabs = h.Get<TabControl>("tabControl3");
                TreeView collect = h.Get<TreeView>("treeView1"), forward = h.Get<TreeView>("treeView2");
                bool Shows(string tab) => h.Get<DevComponents.DotNetBar.TabItem>(tab).Visible;
                ClickNode(collect, Node(collect, "GW", "rs485_1"));
                tabs.SelectedTab = h.Get<TabPage>("tabPage2");
                ClickNode(forward, Node(forward, "GW"));
                Assert.True(Shows("tab_turn"));
                tabs.SelectedTab = h.Get<TabPage>("tabPage1");
                Assert.True(Shows("tab_device_sel"));
                ClickNode(collect, Node(collect, "GW", "rs485_2"));
                Assert.True(Shows("tab_device_sel"));
                tabs.SelectedTab = h.Get<TabPage>("tabPage2");
                Assert.True(Shows("tab_turn"));
            }
        }

        /// <summary>Jobs 3, 13, 45: a tab change after 关闭项目 replays no node of the closed project; 转发配置 shows its first page empty.</summary>
        [Fact]
        public void Tab_change_after_the_project_is_closed_replays_no_removed_node()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TabControl tabs = h.Get<TabControl>("tabControl3");
                TreeView forward = h.Get<TreeView>("treeView2");
                tabs.SelectedTab = h.Get<TabPage>("tabPage2");
                ClickNode(forward, forward.Nodes[0].Nodes[0].Nodes[0]);
                tabs.SelectedTab = h.Get<TabPage>("tabPage1");
                h.Click("关闭项目ToolStripMenuItem");
                tabs.SelectedTab = h.Get<TabPage>("tabPage2");
                Assert.True(h.Get<DevComponents.DotNetBar.TabItem>("tab_turn").Visible);
                Assert.Equal(0, h.Get<DataGridView>("dataGridViewX7").Rows.Count);
            }
        }

        /// <summary>Jobs 6, 54: back on 采集配置 with no node clicked, the gateway's page shows, not the live-data page.</summary>
        [Fact]
        public void Tab_change_with_no_node_selected_shows_the_gateway_page()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TabControl tabs = h.Get<TabControl>("tabControl3");
                tabs.SelectedTab = h.Get<TabPage>("tabPage4");
                tabs.SelectedTab = h.Get<TabPage>("tabPage1");
                Assert.True(h.Get<DevComponents.DotNetBar.TabItem>("tab_port_list").Visible);
                Assert.Equal("rs485_1", h.Get<DataGridView>("dataGridViewX1").Rows[0].Cells[0].Value);
            }
        }

        /// <summary>Job 36: after 退出编辑 the 采集配置 page is shown with the page of its selected node.</summary>
        [Fact]
        public void Leaving_the_template_editor_shows_the_collect_page()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                TreeView collect = h.Get<TreeView>("treeView1");
                ClickNode(collect, Node(collect, "GW", "rs485_1", "M1"));
                h.Click("toolStripButton1");
                h.Click("buttonX2");
                Assert.True(h.Get<TabPage>("tabPage1").Visible);
                Assert.True(h.Get<DevComponents.DotNetBar.TabItem>("tab_device").Visible);
            }
        }
    }
}
