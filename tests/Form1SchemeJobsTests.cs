/*
 * Drives the main window through a Form1Harness the way a user would: it clicks menu items by
 * control name and answers each dialog they open through Run, using a handler for each form. It
 * then checks both the grids and trees on screen and the dictionaries behind them. Run, C, Ok,
 * Node, ClickNode, RightClick, Edit and FastProject come from Form1JobsTests through the static
 * using. Each test builds its own harness and project. Two tests rewrite the gateway's saved JSON
 * while the project is closed, then reopen it so that the loading code reads their edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WindowsFormsApp2.Retransmission;
using Xunit;
using static WindowsFormsApp2.Tests.Form1JobsTests;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The main window's forwarding-scheme jobs (shared/notes/jobs.md F) as a user runs them.</summary>
    public class Form1SchemeJobsTests
    {
        /// <summary>
        /// Reads one column from top to bottom as strings and stops at the first cell that is null
        /// or not a string. This drops the grid's empty trailing row: a grid showing trans1 and
        /// then a blank add-row yields { "trans1" }.
        /// </summary>
        static string[] Column(DataGridView grid, int col) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value as string).TakeWhile(v => v != null).ToArray();

        /// <summary>
        /// Takes one gateway's forwarding schemes from start to finish. It exports a protocol
        /// template and reads it back, creates, edits and deletes a scheme, edits, removes and
        /// re-adds a scheme device, trims points, exports the point table and clears all devices.
        /// Each step is checked in the grid and in the tree.
        /// </summary>
        [Fact]
        public void Protocol_templates_and_schemes_created_edited_deleted_devices_and_points_chosen()
        {
            // The template is written under the application's own Config/ProtocolTemplate folder,
            // not under the harness root. A file left there would outlive the harness, so it is
            // deleted before the run and again in finally.
            string tpl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "ProtocolTemplate", "j7tpl.json");
            File.Delete(tpl);
            try
            {
                using (var h = new Form1Harness())
                {
                    // The asserts below rely on what this builds: gateway GW with scheme trans1,
                    // whose devices M1_1_1 and M2_1_2 each carry the points Ua_1 and Ia_1.
                    FastProject(h);
                    h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage2");
                    TreeView tree = h.Get<TreeView>("treeView2");
                    var schemes = h.Get<DataGridView>("dataGridViewX7");
                    // Clicking the gateway node fills dataGridViewX7 with that gateway's schemes,
                    // one name per row in column 0.
                    ClickNode(tree, Node(tree, "GW"));
                    Assert.Equal(new[] { "trans1" }, Column(schemes, 0));

                    // jobs 40, 41
                    Assert.Equal(new[] { new language.language_Forwarding_scheme_Basic().Export_completed }, Run(() => h.Click("toolStripMenuItem31"), ("Forwarding_scheme_Basic", f =>
                    {
                        // Fills the first parameter row with name, value and a third cell, and
                        // names the template j7tpl before confirming. The new scheme created below
                        // reuses that template name.
                        C<Button>(f, "buttonX3").PerformClick();
                        C<DataGridView>(f, "dataGridViewX1").Rows[0].SetValues("host", "1.2.3.4", "server");
                        C<ComboBox>(f, "comboBox1").Text = "j7tpl";
                        Ok(f);
                    })));
                    // Reopening the template dialog and selecting j7tpl must load back exactly the
                    // three values typed above. The form is closed, not confirmed, so nothing is
                    // saved a second time.
                    object[] shown = null;
                    Run(() => h.Click("toolStripMenuItem30"), ("Forwarding_scheme_Basic", f =>
                    {
                        C<ComboBox>(f, "comboBox1").SelectedItem = "j7tpl";
                        shown = C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                        f.Close();
                    }));
                    Assert.Equal(new object[] { "host", "1.2.3.4", "server" }, shown);

                    // job 42 create, 43 edit, 42 delete
                    Assert.Empty(Run(() => h.Click("toolStripMenuItem6"), ("Forwarding_scheme_Basic", f =>
                    {
                        // A new scheme on template j7tpl and port eth1 gets the next free name,
                        // trans2, after trans1, and must appear in both the grid and the tree.
                        C<ComboBox>(f, "comboBox1").SelectedItem = "j7tpl";
                        C<ComboBox>(f, "comboBox2").Text = "eth1";
                        Ok(f);
                    })));
                    Assert.Equal(new[] { "trans1", "trans2" }, Column(schemes, 0));
                    Assert.Equal(new[] { "trans1", "trans2" }, Names(Node(tree, "GW").Nodes));
                    // Row 1 is trans2, so the context menu items that follow act on it.
                    RightClick(schemes, 1);
                    Assert.Empty(Run(() => h.Click("修改转发方案基础参数ToolStripMenuItem"), ("Forwarding_scheme_Basic", f =>
                    {
                        C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = "5.6.7.8";
                        C<CheckBox>(f, "checkBox1").Checked = false;
                        Ok(f);
                    })));
                    Trans trans2 = h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["GW"]["trans2"];
                    Assert.Equal(new object[] { "j7tpl", "host:5.6.7.8;", false }, new object[] { trans2.proto, trans2.parlist, trans2.on_off });
                    Assert.Equal(L.Forwarding_statue_disable, schemes.Rows[1].Cells[3].Value);
                    RightClick(schemes, 1);
                    // Deletes the right-clicked scheme, so both the grid and the tree fall back to
                    // trans1 alone.
                    h.Click("toolStripMenuItem8");
                    Assert.Equal(new[] { "trans1" }, Column(schemes, 0));
                    Assert.Equal(new[] { "trans1" }, Names(Node(tree, "GW").Nodes));

                    // jobs 47, 45, 42 (add a device)
                    var devs = h.Get<DataGridView>("dataGridViewX8");
                    // Device names in column 1 are the device name, then the port id, then the
                    // device id. M2_1_2 is M2 on port 1 with id 2, as the last test's a_b_2_1
                    // (port 2, id 1) confirms.
                    ClickNode(tree, Node(tree, "GW", "trans1"));
                    Assert.Equal(new[] { "M1_1_1", "M2_1_2" }, Column(devs, 1));
                    // The custom name typed in column 2 of row 0 must land in the first varList
                    // entry of the stored scheme.
                    Edit(devs, 0, 2, "meter");
                    Assert.Equal("meter", h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["GW"]["trans1"].varList[0].custom);
                    RightClick(devs, 1);
                    h.Click("删除设备ToolStripMenuItem");
                    Assert.Equal(new[] { "M1_1_1" }, Column(devs, 1));
                    // The picker lists devices as "port / device" in column 0. Ticking only
                    // "rs485_1 / M2" re-adds the device just deleted, so the list returns to its
                    // two original entries in the same order.
                    Assert.Empty(Run(() => h.Click("新增设备ToolStripMenuItem"), ("SelectGateway", f =>
                    {
                        var grid = C<DataGridView>(f, "dataGridViewX1");
                        foreach (DataGridViewRow r in grid.Rows)
                            r.Cells[1].Value = (string)r.Cells[0].Value == "rs485_1 / M2";
                        Ok(f);
                    })));
                    Assert.Equal(new[] { "M1_1_1", "M2_1_2" }, Column(devs, 1));
                    Assert.Equal(new[] { "M1_1_1", "M2_1_2" }, Names(Node(tree, "GW", "trans1").Nodes));

                    // job 44, 42 (remove points)
                    var points = h.Get<DataGridView>("dataGridViewX6");
                    ClickNode(tree, Node(tree, "GW", "trans1", "M2_1_2"));
                    Assert.Equal(new[] { "Ua_1", "Ia_1" }, Column(points, 0));
                    // Unticking row 0 of the point selector, Ua_1, leaves Ia_1 as the only point
                    // of M2_1_2.
                    Assert.Empty(Run(() => h.Click("新增参数ToolStripMenuItem2"), ("Forwarding_scheme_ParaSel", f =>
                    {
                        C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = false;
                        Ok(f);
                    })));
                    Assert.Equal(new[] { "Ia_1" }, Column(points, 0));
                    // The remaining point must be selected, because the delete item removes the
                    // selected rows. That leaves the device with no points.
                    points.Rows[0].Selected = true;
                    h.Click("删除参数ToolStripMenuItem2");
                    Assert.Empty(Column(points, 0));

                    // job 48: the table of schemes and devices is offered
                    string[] offered = null;
                    // Only the devices two levels under the selector's first root node are
                    // captured. Ticking the root and confirming then ends the dialog.
                    Run(() => h.Click("toolStripMenuItem13"), ("Forwarding_scheme_ParaSel", f =>
                    {
                        offered = Names(C<TreeView>(f, "treeView1").Nodes[0].Nodes[0].Nodes);
                        C<TreeView>(f, "treeView1").Nodes[0].Checked = true;
                        Ok(f);
                    }));
                    Assert.Equal(new[] { "M1_1_1", "M2_1_2" }, offered);

                    // job 49: every point of the enabled ports' devices, two addresses apart
                    string table = Path.Combine(h.Root, "output.csv");
                    // The first line of the CSV is a header and is skipped. Addresses step by 2
                    // for each point across devices in order: M1's Ua and Ia at 0 and 2, M2's at 4
                    // and 6. M2's points still appear even though they were removed from trans1
                    // above.
                    Run(() => h.Click("数据转发点表ToolStripMenuItem"), FileDialog(table));
                    Assert.Equal(new[] { "0,M1,Ua,4,03,float,", "2,M1,Ia,4,03,float,", "4,M2,Ua,4,03,float,", "6,M2,Ia,4,03,float," }, File.ReadAllLines(table).Skip(1));

                    // job 46
                    ClickNode(tree, Node(tree, "GW", "trans1"));
                    // Clearing all devices of the selected scheme must empty both the device grid
                    // and the scheme's tree node.
                    h.Click("删除当前所有设备ToolStripMenuItem");
                    Assert.Empty(Column(devs, 1));
                    Assert.Empty(Node(tree, "GW", "trans1").Nodes);
                }
            }
            finally { File.Delete(tpl); }
        }
    
        /// <summary>The files of a gateway folder by name, their modification time blanked.</summary>
        static Dictionary<string, string> Files(string dir) => Directory.GetFiles(dir).ToDictionary(Path.GetFileName,
            f => Regex.Replace(File.ReadAllText(f), "\"confModify\":\"[^\"]*\"", "\"confModify\":\"\""));

        /// <summary>
        /// Saves a project, checks which files the gateway folder holds, then closes it, reopens it
        /// and saves again. Every file must come back with equal text, apart from the blanked
        /// confModify time, so a load followed by a save loses or changes nothing.
        /// </summary>
        [Fact]
        public void Saved_project_files_read_back_and_saved_again_are_equal()
        {
            using (var h = new Form1Harness())
            {
                // With true, the saved gateway is expected to include AUTOPROBE.json naming M3
                // alongside the other files.
                FastProject(h, true);
                h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage5");
                ClickNode(h.Get<TreeView>("treeView5"), Node(h.Get<TreeView>("treeView5"), "GW"));
                // The two menu clicks on GW add rules, so RULE.json has content to compare; below,
                // it is only probed for PID.
                h.Click("新增越限报警ToolStripMenuItem");
                h.Click("新增防逆流报警ToolStripMenuItem");
                Run(() => h.Click("tool_save"));
                string gw = Path.Combine(h.Root, "User", "Project_P", "Gateway_GW");
                var saved = Files(gw);
                // Ordinal ordering puts the upper-case JSON names before m.csv, which matches the
                // expected array.
                Assert.Equal(new[] { "AUTOPROBE.json", "CLT.json", "RULE.json", "SYS.json", "m.csv" }, saved.Keys.OrderBy(k => k, StringComparer.Ordinal));
                Assert.Contains("\"M3\"", saved["AUTOPROBE.json"]);
                Assert.Contains("\"basic\":{\"name\":\"GW\"", saved["SYS.json"]);
                Assert.Contains("\"M2\"", saved["CLT.json"]);
                Assert.Contains("PID", saved["RULE.json"]);

                // Keys are compared first, so a file missing or added on the second save fails
                // plainly before the text of each file is compared.
                h.Click("关闭项目ToolStripMenuItem");
                Open(h, "Project_P");
                Run(() => h.Click("tool_save"));
                var again = Files(gw);
                Assert.Equal(saved.Keys, again.Keys);
                foreach (string f in saved.Keys)
                    Assert.Equal(saved[f], again[f]);
            }
        }

        /// <summary>Jobs 6, 53: two rules on the same parameter, of other types, stay two when the project is opened.</summary>
        [Fact]
        public void Rules_on_one_parameter_with_other_parameters_are_not_merged_on_open()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                h.Click("关闭项目ToolStripMenuItem");
                // Three rules on parameter Ua: two NORMAL rules with device lists [1] and [2], and
                // one BIT rule with [1]. The two NORMAL rules agree in every setting and must
                // merge into one with devices 1,2. The BIT rule stays separate even though it
                // shares Ua and device 1.
                const string normal = "{\"en\":true,\"tid\":1,\"ch\":1,\"period\":100,\"type\":\"NORMAL\",\"mth\":\"alarm\",\"para\":\"\",\"codepro\":\"\"}";
                File.WriteAllText(Path.Combine(h.Root, "User", "Project_P", "Gateway_GW", "RULE.json"), "{\"rule\":[\"Ua\",\"Ua\",\"Ua\"],\"rule_para\":[" + normal + "," + normal + ","
                    + normal.Replace("NORMAL", "BIT") + "],\"rule_dev\":[[1],[2],[1]],\"rule_dev_new\":[[\"0_1\"],[\"0_2\"],[\"0_1\"]]}");
                Open(h, "Project_P");
                // dic_ruledata is keyed by gateway name. rule_para and rule_dev are read position
                // by position, as in the file's parallel arrays.
                var rules = h.Get<Dictory.Dic_ruledata>("dic_Ruledata").dic_ruledata["GW"];
                Assert.Equal(new[] { "NORMAL", "BIT" }, rules.rule_para.Select(p => p.type));
                Assert.Equal(new[] { "1,2", "1" }, rules.rule_dev.Select(d => string.Join(",", d)));
            }
        }

        /// <summary>Job 42: adding a scheme device on a gateway that has no devices offers an empty list.</summary>
        [Fact]
        public void Adding_a_scheme_device_on_a_gateway_without_devices_offers_an_empty_list()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P");
                // GW is created with no devices, so the scheme made next has nothing to offer in
                // its device picker.
                NewGateway(h, "GW", 1, 0);
                h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage2");
                TreeView tree = h.Get<TreeView>("treeView2");
                ClickNode(tree, Node(tree, "GW"));
                // Ok serves as the whole handler and confirms the scheme dialog with its defaults.
                // The scheme that results is trans1.
                Assert.Empty(Run(() => h.Click("toolStripMenuItem6"), ("Forwarding_scheme_Basic", Ok)));
                ClickNode(tree, Node(tree, "GW", "trans1"));
                int rows = -1;
                // The handler records the picker's row count, confirms, and then also presses
                // buttonX2. Run must report nothing for the empty list.
                Assert.Empty(Run(() => h.Click("新增设备ToolStripMenuItem"), ("SelectGateway", f => { rows = C<DataGridView>(f, "dataGridViewX1").Rows.Count; Ok(f); C<Button>(f, "buttonX2").PerformClick(); })));
                Assert.Equal(0, rows);
            }
        }

        /// <summary>
        /// Jobs 44, 45, 47 on a scheme whose first entry has no gateway device and whose devices share id 1 on two
        /// ports, one named with '_': each row's points, custom name and delete reach that row's entry only.
        /// </summary>
        [Fact]
        public void Scheme_rows_reach_their_own_entry_when_ids_repeat_on_ports_and_an_entry_has_no_device()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                h.Click("关闭项目ToolStripMenuItem");
                string clt = Path.Combine(h.Root, "User", "Project_P", "Gateway_GW", "CLT.json");
                string text = File.ReadAllText(clt);
                // Cuts out the rs485_1 port object by a lazy match up to the first ]}]}. It is
                // copied as rs485_2, whose devList becomes the single device a_b with devId 1, the
                // same id that M1 has on port 1.
                string port1 = Regex.Match(text, "\"rs485_1\":\\{.*?\\]\\}\\]\\}").Value;
                string port2 = Regex.Replace(port1.Replace("rs485_1", "rs485_2"), "\"devList\":.*", "\"devList\":[{\"devId\":1,\"devName\":\"a_b\",\"serial\":\"0\",\"addr\":1,\"dev_template\":\"m.csv\",\"loops\":1,\"dataListId\":[\"ParaAll\"]}]}");
                // The copy is inserted right after the original, so the file now holds both ports.
                text = text.Replace(port1, port1 + "," + port2);
                // The regex replaces everything from varList to the end of the text, so the
                // closing braces are written here as well. The four entries, in order, are: port 1
                // device 7 (no such device), port 2 device 1 (a_b), port 1 device 1 (M1) and port
                // 1 device 2 (M2).
                File.WriteAllText(clt, Regex.Replace(text, "\"varList\":.*", "\"varList\":[{\"portId\":1,\"devId\":7,\"custom\":null,\"dataId\":[\"Ua_1\"]},"
                    + "{\"portId\":2,\"devId\":1,\"custom\":null,\"dataId\":[\"Ia_1\"]},{\"portId\":1,\"devId\":1,\"custom\":null,\"dataId\":[\"Ua_1\"]},"
                    + "{\"portId\":1,\"devId\":2,\"custom\":null,\"dataId\":[\"Ua_1\",\"Ia_1\"]}]}}"));
                Open(h, "Project_P");
                h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage2");
                TreeView tree = h.Get<TreeView>("treeView2");
                List<VarListItem> entries = h.Get<DicTransTotal>("_DicTransTotal")._DicTransTotal["GW"]["trans1"].varList;

                // a_b_2_1 must show only Ia_1, from its own port 2 entry, and not Ua_1 from M1,
                // which shares id 1 on port 1.
                ClickNode(tree, Node(tree, "GW", "trans1", "a_b_2_1"));
                Assert.Equal(new[] { "Ia_1" }, Column(h.Get<DataGridView>("dataGridViewX6"), 0));

                var devs = h.Get<DataGridView>("dataGridViewX8");
                ClickNode(tree, Node(tree, "GW", "trans1"));
                // The device-7 entry gets no row, so the grid has three rows while varList still
                // has four. Grid row 1 (M1_1_1) therefore maps to varList index 2.
                Assert.Equal(new[] { "a_b_2_1", "M1_1_1", "M2_1_2" }, Column(devs, 1));
                Edit(devs, 1, 2, "meter");
                // Only index 2, port 1 device 1, takes the custom name; the deviceless entry
                // before it stays null.
                Assert.Equal(new[] { null, null, "meter", null }, entries.Select(v => v.custom));

                RightClick(devs, 1);
                h.Click("删除设备ToolStripMenuItem");
                // Deleting grid row 1 must remove exactly the 1_1 entry and leave the deviceless
                // 1_7 entry where it is.
                Assert.Equal(new[] { "1_7", "2_1", "1_2" }, entries.Select(v => v.portId + "_" + v.devId));
                Assert.Equal(new[] { "a_b_2_1", "M2_1_2" }, Column(devs, 1));
            }
        }
    }
}
