/*
 * Drives the main window through whole user jobs as xUnit facts. Each fact builds a Form1Harness,
 * clicks menu items by name and answers each dialog with a filler lambda. Message boxes get a
 * fixed result. The fact then checks trees, grids, the harness's named fields and the files
 * written under its Root folder. The shared helpers are internal static so the port tests can
 * import them with using static. The setup helpers must run in order: a project exists before
 * NewGateway adds to it, and FastProject ends by reopening the saved project, so later steps see
 * state read back from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The main window's jobs (shared/notes/jobs.md A, E, G, K) as a user runs them from its menus.</summary>
    public class Form1JobsTests
    {
        /// <summary>
        /// Expected message and caption texts come from this default instance, so assertions follow
        /// the language class instead of hard-coded strings; the language test builds a second
        /// instance with sign set for the English texts.
        /// </summary>
        internal static readonly language.ChinsesEnglish L = new language.ChinsesEnglish();
        /// <summary>
        /// Searches every nested control (searchAllChildren true) and takes the first match. A
        /// missing name throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException, so a renamed or retyped designer control fails the test right
        /// here.
        /// </summary>
        internal static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs action; each dialog that opens is handed to the filler named after its type, message
        /// boxes are answered with answer. Returns the message texts.
        /// </summary>
        internal static List<string> Run(Action action, DialogResult answer, params (string type, Action<Form> fill)[] fillers)
        {
            // The modal watcher runs inside the message-box capture, so boxes raised by the action
            // and by the fillers' own OK clicks are both collected; the refused model change below
            // relies on that.
            return UiHelpers.CaptureMessageBoxes(() => UiHelpers.WhileModal(action, f =>
            {
                // Dialogs are matched on the short runtime type name, so of two fillers for one
                // type only the first is ever used; with no match FirstOrDefault gives the default
                // tuple, whose fill is null.
                var filler = fillers.FirstOrDefault(x => x.type == f.GetType().Name);
                // False tells the watcher that this dialog had no filler.
                if (filler.fill == null) return false;
                filler.fill(f);
                return true;
            }), answer);
        }

        /// <summary>
        /// Answers every message box with OK; callers that must decline a question, such as
        /// proceed_project or confirm_saved, use the overload with an explicit answer.
        /// </summary>
        internal static List<string> Run(Action action, params (string type, Action<Form> fill)[] fillers) => Run(action, DialogResult.OK, fillers);

        /// <summary>
        /// Every dialog these helpers fill confirms through a button named buttonX1; PerformClick
        /// raises its Click as if the user pressed it.
        /// </summary>
        internal static void Ok(Form f) => C<Button>(f, "buttonX1").PerformClick();

        /// <summary>Job 1: a new project named name.</summary>
        internal static List<string> NewProject(Form1Harness h, string name) =>
            Run(() => h.Click("tool_create"), ("CreateProject", f => { C<TextBox>(f, "textBox1").Text = name; Ok(f); }));

        /// <summary>Job 2: a gateway with serial RS485 ports and eth Ethernet ports.</summary>
        internal static List<string> NewGateway(Form1Harness h, string name, int serial, int eth, bool lora = false) =>
            Run(() => h.Click("新建项目ToolStripMenuItem"), ("Network_port_configuration", f =>
            {
                // This name becomes the top tree node and, on save, the Gateway_<name> folder, as
                // the first fact checks for GW1.
                C<TextBox>(f, "textBox1").Text = name;
                // A gateway built with X and one serial port shows as "GW1  X-1S" in the job 11
                // overview, so this field feeds the model text shown there.
                C<TextBox>(f, "textBox2").Text = "X";
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's
                // range. For example, NewGateway(h, "GW1", 2, 1, true) yields rs485_1, rs485_2,
                // eth1:1 and then lora.
                C<NumericUpDown>(f, "numericUpDown1").Value = serial;
                C<NumericUpDown>(f, "numericUpDown2").Value = eth;
                // A ticked box adds a lora node after the wired ports.
                C<CheckBox>(f, "checkBox1").Checked = lora;
                Ok(f);
            }));

        /// <summary>Jobs 1, 2, 23: project P, gateway GW with one RS485 port showing count devices added on it.</summary>
        internal static void DevicesOnOnePort(Form1Harness h, int count)
        {
            // The project must exist before a gateway can be added to it.
            NewProject(h, "P");
            NewGateway(h, "GW", 1, 0);
            // The port is picked in the tree first so that each click of the add-device item adds
            // a device under rs485_1; in the port tests one such click gives Dev1.
            TreeView tree = h.Get<TreeView>("treeView1");
            ClickNode(tree, Node(tree, "GW", "rs485_1"));
            for (int i = 0; i < count; i++)
                h.Click("toolStripMenuItem2");
        }

        /// <summary>
        /// Instance | NonPublic reaches the protected On... methods that Control and its subclasses
        /// declare, inherited ones included, such as OnMouseDown.
        /// </summary>
        static readonly System.Reflection.BindingFlags NonPublic = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        /// <summary>Raises a protected On... event method of a control, as the user's mouse would.</summary>
        internal static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethods(NonPublic).First(m => m.Name == method && m.GetParameters()[0].ParameterType == e.GetType()).Invoke(c, new object[] { e });

        /// <summary>A right mouse press on a shown grid cell (the one that opens the grid's context menu).</summary>
        internal static void RightClick(DataGridView grid, int row, int col = 0)
        {
            // With cutOverflow false this is the cell's full rectangle. It is empty when the row
            // or column is scrolled out or absent, and the assert turns that into a clear failure
            // instead of a click at the grid's origin.
            var r = grid.GetCellDisplayRectangle(col, row, false);
            Assert.False(r.IsEmpty);
            // The point lies two pixels inside the cell's top-left corner, so the grid's hit test
            // lands on that cell with a right button and one click.
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, r.X + 2, r.Y + 2, 0));
        }

        /// <summary>Types text into a grid cell and leaves it, as the user does.</summary>
        internal static void Edit(DataGridView grid, int row, int col, string text)
        {
            // Setting CurrentCell first makes BeginEdit open the editor on the intended cell; a
            // row or column out of range throws ArgumentOutOfRangeException.
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            // EditingControl is null when the cell cannot enter edit mode, for example a read-only
            // cell, and this line then throws NullReferenceException.
            grid.EditingControl.Text = text;
            // EndEdit commits the typed text into the cell value and ends edit mode; the
            // device-name test shows the tree node following such an edit.
            grid.EndEdit();
        }

        /// <summary>Clicks a tree node with the mouse.</summary>
        internal static void ClickNode(TreeView tree, TreeNode node)
        {
            // The click point is two pixels in from the node's left edge at half its height,
            // inside Bounds; a node that is not shown has empty bounds and would be clicked
            // outside itself.
            var r = node.Bounds;
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0);
            Raise(tree, "OnMouseDown", e);
            // Selection is set between the two raised events, so handlers of the node click find
            // the node selected, as after a real click.
            tree.SelectedNode = node;
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, e.X, e.Y));
            // Processes the window messages queued by the handlers before the caller asserts.
            Application.DoEvents();
        }

        internal static TreeNode Node(TreeView tree, params string[] path)
        {
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode n = null;
            // Walks path one level at a time, matching each name against Text on the current level
            // only. Node(tree, "GW", "rs485_1") finds the top-level GW and then its child rs485_1.
            // A missing name makes First throw InvalidOperationException; an empty path returns
            // null.
            foreach (string p in path)
                nodes = (n = nodes.Cast<TreeNode>().First(x => x.Text == p)).Nodes;
            return n;
        }

        /// <summary>Answers the open or save file dialog with path.</summary>
        internal static (string, Action<Form>) FileDialog(string path) => ("DialogForm", f => UiHelpers.PickFile(f, path));

        /// <summary>
        /// Job 12: the quick-setup wizard builds project P, gateway GW (two RS485 ports, the first on)
        /// with devices M1, M2 of library template m.csv and one forwarding scheme (with autoProbe also the
        /// second port, self-probing, with M3); it saves and is not sent. Then job 6 opens it.
        /// </summary>
        internal static void FastProject(Form1Harness h, bool autoProbe = false)
        {
            // The wizard's device rows name m.csv, so that template is written into the library
            // folder before the wizard opens.
            File.WriteAllText(Path.Combine(h.Root, "Templates", "m.csv"), Csv);
            h.Click("toolStripMenuItem22");
            // Cancel answers the proceed_project question, and the assert checks that this was the
            // only message the wizard raised.
            Assert.Equal(new[] { L.proceed_project }, Run(() => h.Click("快速配置ToolStripMenuItem"), DialogResult.Cancel, ("fastConfig", f =>
            {
                C<TextBox>(f, "textBox1").Text = "P";
                C<TextBox>(f, "textBox2").Text = "GW";
                C<TextBox>(f, "textBox3").Text = "X-2S";
                // Ticks column 1 of the first port row, switching rs485_1 on; the second row stays
                // off unless autoProbe sets it.
                C<DataGridView>(f, "dataGridViewX1").Rows[0].Cells[1].Value = true;
                // Device rows hold port, device name, address and template file. The address later
                // keys the device: the auto-probe test finds M4 under key "3".
                C<DataGridView>(f, "dataGridViewX2").Rows.Add("rs485_1", "M1", "1", "m.csv");
                C<DataGridView>(f, "dataGridViewX2").Rows.Add("rs485_1", "M2", "2", "m.csv");
                // One forwarding scheme, T1, ticked, over eth1 with mqtt and p.json.
                C<DataGridView>(f, "dataGridViewX3").Rows.Add("T1", true, "eth1", "mqtt", "p.json");
                if (autoProbe)
                {
                    // SetValues fills the second port row's name, on tick and protocol text,
                    // making rs485_2 the self-probing port whose device the auto-probe tests find
                    // again in AUTOPROBE.json.
                    C<DataGridView>(f, "dataGridViewX1").Rows[1].SetValues("rs485_2", true, "ModbusHost_RTU_AUTO");
                    C<DataGridView>(f, "dataGridViewX2").Rows.Add("rs485_2", "M3", "3", "m.csv");
                }
                Ok(f);
            })));
            // Reopening means every later step works on the project as read back from the saved
            // Project_P folder.
            Open(h, "Project_P");
        }

        /// <summary>Job 6: opens the project folder name.</summary>
        internal static void Open(Form1Harness h, string name) =>
            Assert.Empty(Run(() => h.Click("tool_open"), ("SelectProject", f =>
            {
                // Ticks only the row whose first cell equals name and clears all the others, so
                // exactly one project is picked.
                foreach (DataGridViewRow r in C<DataGridView>(f, "dataGridViewX1").Rows)
                    r.Cells[1].Value = (string)r.Cells[0].Value == name;
                Ok(f);
            })));

        /// <summary>
        /// Lists one level only; deeper nodes are reached through Node.
        /// </summary>
        internal static string[] Names(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        [Fact]
        public void Project_new_gateway_save_and_open_again()
        {
            using (var h = new Form1Harness())
            {
                // An empty list means no message box appeared. TotalProject holds the name as
                // typed, without the Project_ prefix that the folder gets.
                Assert.Empty(NewProject(h, "P1"));
                Assert.Equal("P1", h.Get<string>("TotalProject"));
                Assert.Empty(NewGateway(h, "GW1", 2, 1, true));
                TreeView tree = h.Get<TreeView>("treeView1");
                Assert.Equal(new[] { "GW1" }, Names(tree.Nodes));
                // Two serial ports, one Ethernet port and lora give these four port nodes, in this
                // order.
                Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1", "lora" }, Names(tree.Nodes[0].Nodes));
                // The second tree lists the same gateways.
                Assert.Equal(new[] { "GW1" }, Names(h.Get<TreeView>("treeView2").Nodes));
                // toolStripMenuItem16 asks confirm_saved. Answering Cancel must leave the tree and
                // the port grid as they were, which the next two asserts check.
                Assert.Equal(new[] { L.confirm_saved }, Run(() => h.Click("toolStripMenuItem16"), DialogResult.Cancel));
                Assert.Equal(new[] { "GW1" }, Names(tree.Nodes));
                Assert.Equal("rs485_1", h.Get<DataGridView>("dataGridViewX1").Rows[0].Cells[0].Value);

                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("tool_save")));
                // Saving writes one folder per gateway, Gateway_<gateway> under
                // User/Project_<project>, holding the three JSON files checked below.
                string gw = Path.Combine(h.Root, "User", "Project_P1", "Gateway_GW1");
                Assert.True(File.Exists(Path.Combine(gw, "SYS.json")));
                Assert.True(File.Exists(Path.Combine(gw, "CLT.json")));
                Assert.True(File.Exists(Path.Combine(gw, "RULE.json")));

                // Closing raises no message and empties the tree, so whatever the open brings back
                // comes from the saved files alone.
                Assert.Empty(Run(() => h.Click("关闭项目ToolStripMenuItem")));
                Assert.Empty(tree.Nodes);
                Assert.Empty(Run(() => h.Click("tool_open"), ("SelectProject", f =>
                {
                    var grid = C<DataGridView>(f, "dataGridViewX1");
                    foreach (DataGridViewRow r in grid.Rows)
                        r.Cells[1].Value = (string)r.Cells[0].Value == "Project_P1";
                    Ok(f);
                })));
                Assert.Equal("P1", h.Get<string>("TotalProject"));
                Assert.Equal(new[] { "GW1" }, Names(tree.Nodes));
                // The reopened gateway keeps all four ports, lora included, so the port list
                // survives the trip through the saved files.
                Assert.Equal(new[] { "rs485_1", "rs485_2", "eth1:1", "lora" }, Names(tree.Nodes[0].Nodes));
            }
        }
    
        [Fact]
        public void Template_editor_new_rows_save_load_and_exit()
        {
            using (var h = new Form1Harness())
            {
                // Opening the editor leaves tabPage3 as the only page; the last asserts check that
                // leaving the editor brings tabPage1 back and removes tabPage3.
                h.Click("toolStripButton1");
                TabControl tabs = h.Get<TabControl>("tabControl3");
                Assert.Equal(new[] { h.Get<TabPage>("tabPage3") }, tabs.TabPages.Cast<TabPage>());
                TreeView tree = h.Get<TreeView>("treeView3");
                Assert.Equal(new[] { "templates" }, Names(tree.Nodes));

                // These three clicks together leave six parameter rows (ParaCount 6).
                h.Click("toolStripMenuItem28");
                h.Click("新增参数ToolStripMenuItem1");
                h.Click("toolStripMenuItem1");
                Assert.Equal(6, h.Get<int>("ParaCount"));
                var grid = h.Get<DataGridView>("dataGridViewX5");
                // Right-clicking row 1 picks it as the row the delete item acts on.
                RightClick(grid, 1);
                h.Click("删除参数ToolStripMenuItem1");
                Assert.Equal(5, h.Get<int>("ParaCount"));
                // After the delete the row headers are renumbered, so the five rows read 1 to 5
                // with no gap.
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Enumerable.Range(0, 5).Select(i => grid.Rows[i].HeaderCell.Value));
                // Inserting at the right-clicked row 0 brings the count back to six.
                RightClick(grid, 0);
                h.Click("toolStripMenuItem7");
                Assert.Equal(6, h.Get<int>("ParaCount"));

                h.Get<CheckBox>("checkBox1").Checked = true;
                h.Get<TextBox>("textBox1").Text = "meter";
                h.Get<TextBox>("textBox2").Text = "addr=1";
                // The default rows share one data name, so the save reports the duplicate and
                // writes no meter.csv.
                Assert.Equal(new[] { L.Device_Status_Parameter + ":参数_1" + L.duplicates }, Run(() => h.Click("buttonX1")));
                Assert.False(File.Exists(Path.Combine(h.Root, "Templates", "meter.csv")));
                // Grid column 0 lands in the CSV's group field: the row edited to P1 is saved as
                // "2,P1,参数,...". Distinct groups make the duplicate report go away.
                for (int i = 0; i < 6; i++)
                    Edit(grid, i, 0, "P" + i);
                // An empty name is refused with templatename before anything is written, and the
                // library folder stays empty.
                h.Get<TextBox>("textBox1").Text = "";
                Assert.Equal(new[] { L.templatename }, Run(() => h.Click("buttonX1")));
                Assert.Empty(Directory.GetFiles(Path.Combine(h.Root, "Templates")));
                h.Get<TextBox>("textBox1").Text = "meter";
                Edit(grid, 1, 3, "40");
                // a new register type gives the byte-order cell new choices, in place
                grid.Rows[1].Cells[4].Value = new Dictory.DeviceParaAnalysis().Read_reg_type("12");
                // Raising OnCellEndEdit runs the grid's handler for the value just put in column
                // 4; the cell count afterwards confirms that no cells were added to the row.
                Raise(grid, "OnCellEndEdit", new DataGridViewCellEventArgs(4, 1));
                Assert.Equal(11, grid.Rows[1].Cells.Count);
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                string[] csv = File.ReadAllLines(Path.Combine(h.Root, "Templates", "meter.csv"));
                // The header is the fixed column names followed by the textBox2 text, addr=1.
                Assert.Equal("id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,addr=1", csv[0]);
                // The header plus one line per parameter: 1 + 6 = 7.
                Assert.Equal(7, csv.Length);
                Assert.Equal("2,P1,参数,,40,12,1,0,2,3,,0,", csv[2]);
                Assert.Equal(new[] { "meter.csv" }, Names(Node(tree, "templates").Nodes));

                // Reloading through the tree node fills the editor from meter.csv: the name, the
                // six rows and the edited address all come back.
                h.Click("toolStripMenuItem28");
                ClickNode(tree, Node(tree, "templates", "meter.csv"));
                Assert.Equal("meter", h.Get<TextBox>("textBox1").Text);
                Assert.Equal(6, h.Get<int>("ParaCount"));
                Assert.Equal("40", grid.Rows[1].Cells[3].Value);

                Edit(grid, 5, 0, "Q5");
                // Save-and-leave first asks save_modifications, answered OK, and then reports
                // Save_completed.
                Assert.Equal(new[] { L.save_modifications, L.Save_completed }, Run(() => h.Click("buttonX2")));
                Assert.EndsWith(",Q5,参数,,0,6,1,0,2,3,,0,", File.ReadAllLines(Path.Combine(h.Root, "Templates", "meter.csv"))[6]);
                Assert.Contains(h.Get<TabPage>("tabPage1"), tabs.TabPages.Cast<TabPage>());
                Assert.DoesNotContain(h.Get<TabPage>("tabPage3"), tabs.TabPages.Cast<TabPage>());
            }
        }
    
        /// <summary>
        /// Library fixture: a header whose last field is dev=1, then points Ua (register type 12)
        /// and Ia (register type 6); each data line ends in an empty field after style.
        /// </summary>
        internal const string Csv = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,dev=1\n1,1,Ua,V,0,12,1,1,0,3,,0,\n2,1,Ia,A,2,6,0,2,0,3,,0,\n";

        [Fact]
        public void Template_library_import_refresh_and_grid_csv_in_and_out()
        {
            using (var h = new Form1Harness())
            {
                // lib is the library folder that the window lists under the templates node; input
                // is a folder outside it, so the import has to copy.
                string lib = Path.Combine(h.Root, "Templates"), input = Directory.CreateDirectory(Path.Combine(h.Root, "in")).FullName;
                File.WriteAllText(Path.Combine(input, "pump_V1.2.csv"), Csv);
                h.Click("toolStripMenuItem27");
                TreeView tree = h.Get<TreeView>("treeView3");
                var grid = h.Get<DataGridView>("dataGridViewX5");

                // job 37: the version suffix is dropped from the name, the copy lands in the library
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("toolStripMenuItem34"), FileDialog(Path.Combine(input, "pump_V1.2.csv"))));
                // Only the first two lines are compared, header and first point, while
                // pump_V1.2.csv arrives under the name pump.csv.
                Assert.Equal(File.ReadAllLines(Path.Combine(input, "pump_V1.2.csv")).Take(2), File.ReadAllLines(Path.Combine(lib, "pump.csv")).Take(2));
                Assert.Equal(new[] { "pump.csv" }, Names(Node(tree, "templates").Nodes));
                // The imported template is loaded into the editor at once; column 1 is the data
                // name, Ia for the second point.
                Assert.Equal("Ia", grid.Rows[1].Cells[1].Value);

                // job 39: a file put in the library folder shows after a refresh
                File.WriteAllText(Path.Combine(lib, "fan.csv"), Csv);
                // buttonX3 rereads the library folder, and the list then shows fan.csv before
                // pump.csv.
                h.Click("buttonX3");
                Assert.Equal(new[] { "fan.csv", "pump.csv" }, Names(Node(tree, "templates").Nodes));

                // job 38: the grid goes out to a CSV and comes back from it
                string exported = Path.Combine(input, "out.csv");
                Assert.Equal(new[] { L.File_exported_successfully }, Run(() => h.Click("导出CSV模板ToolStripMenuItem"), FileDialog(exported)));
                // The header is skipped. The exported rows stop at style and drop the trailing
                // empty field that Csv's rows carry.
                Assert.Equal(new[] { "1,1,Ua,V,0,12,1,1,0,3,,0", "2,1,Ia,A,2,6,0,2,0,3,,0" }, File.ReadAllLines(exported).Skip(1));
                // toolStripMenuItem4 empties the grid, so the import below is seen to refill it.
                h.Click("toolStripMenuItem4");
                Assert.Null(grid.Rows[0].Cells[1].Value);
                // old=1 shows that the import replaces textBox2 with the last header field of the
                // file.
                h.Get<TextBox>("textBox2").Text = "old=1";
                // This grid import raises no message, unlike the library import above, which
                // reports Save_completed.
                Assert.Empty(Run(() => h.Click("toolStripMenuItem5"), FileDialog(exported)));
                Assert.Equal("dev=1", h.Get<TextBox>("textBox2").Text);
                Assert.Equal(2, h.Get<int>("ParaCount"));
                // Columns 1 to 4 hold data name, unit, address and register type; the type is
                // shown as text, Uint16 for the 6 in Ia's row.
                Assert.Equal(new object[] { "Ia", "A", "2", "Uint16" }, new[] { 1, 2, 3, 4 }.Select(c => grid.Rows[1].Cells[c].Value));
            }
        }
    
        /// <summary>Job 34: a parameter inserted into an emptied grid fills its first row.</summary>
        [Fact]
        public void Template_editor_insert_into_an_empty_grid_fills_the_first_row()
        {
            using (var h = new Form1Harness())
            {
                h.Click("toolStripButton1");
                // Inserting right after the editor opens, with no row right-clicked, leaves
                // exactly one parameter.
                h.Click("toolStripMenuItem7");
                var grid = h.Get<DataGridView>("dataGridViewX5");
                Assert.Equal(1, h.Get<int>("ParaCount"));
                // The single row is numbered 1 and holds the default data name; the row after it
                // holds none.
                Assert.Equal(new object[] { "1", "参数", null }, new[] { grid.Rows[0].HeaderCell.Value, grid.Rows[0].Cells[1].Value, grid.Rows[1].Cells[1].Value });
            }
        }

        /// <summary>Job 35: a gateway template renamed in the editor is saved, twice, under the new name, and its devices follow it.</summary>
        [Fact]
        public void Gateway_template_renamed_in_the_editor_keeps_its_devices()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                // In the library tree the gateway's templates are listed under the GW node, here
                // m.csv from the wizard.
                h.Click("toolStripMenuItem27");
                TreeView tree = h.Get<TreeView>("treeView3");
                ClickNode(tree, Node(tree, "GW", "m.csv"));
                h.Get<CheckBox>("checkBox1").Checked = true;
                h.Get<TextBox>("textBox1").Text = "m2";
                // The first save renames the template to m2. The second, after an edit in row 0,
                // must land under m2 again, not m.
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                Edit(h.Get<DataGridView>("dataGridViewX5"), 0, 0, "Ub");
                Assert.Equal(new[] { L.Save_completed }, Run(() => h.Click("buttonX1")));
                // Only m2.csv is left under GW, so the rename replaced the old entry instead of
                // adding one.
                Assert.Equal(new[] { "m2.csv" }, Names(Node(tree, "GW").Nodes));
                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("tool_save")));
                string gw = Path.Combine(h.Root, "User", "Project_P", "Gateway_GW");
                // After a project save the gateway folder holds m2.csv with the edit, and CLT.json
                // no longer names "m.csv", so the devices moved to the new template name.
                Assert.Contains(",Ub,", File.ReadAllText(Path.Combine(gw, "m2.csv")));
                Assert.DoesNotContain("\"m.csv\"", File.ReadAllText(Path.Combine(gw, "CLT.json")));
            }
        }

        /// <summary>Job 6: a RULE.json whose device lists are longer than its rule and parameter lists is read up to the shortest.</summary>
        [Fact]
        public void Rules_with_more_device_entries_than_rules_are_read()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                // Two rules and two device entries face a single parameter entry; the read keeps
                // one of each, the shortest length.
                File.WriteAllText(Path.Combine(h.Root, "User", "Project_P", "Gateway_GW", "RULE.json"), "{\"rule\":[\"A\",\"A\"],\"rule_para\":[{\"type\":\"NORMAL\",\"para\":\"limit:1;\"}],"
                    + "\"rule_dev\":[[1],[2]],\"rule_dev_new\":[[\"1_1\"],[\"1_2\"]]}");
                // Closing and reopening makes the window parse the rewritten RULE.json.
                h.Click("关闭项目ToolStripMenuItem");
                Open(h, "Project_P");
                var rules = h.Get<Dictory.Dic_ruledata>("dic_Ruledata").dic_ruledata["GW"];
                Assert.Equal(new[] { "A" }, rules.rule);
                // Single also fails if more than one device list survived the read.
                Assert.Equal(new[] { 1 }, rules.rule_dev.Single());
            }
        }

        /// <summary>Job 6: each gateway's auto-probe devices, on a port the other gateway lacks, go under its own port and are saved back there.</summary>
        [Fact]
        public void Auto_probe_devices_of_two_gateways_stay_under_their_own_gateway()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h, true);
                string project = Path.Combine(h.Root, "User", "Project_P");
                // Builds a second gateway, GA, by copying GW's files with its port, port id,
                // gateway name and device renamed, so the two gateways self-probe on different
                // ports.
                string ga = Directory.CreateDirectory(Path.Combine(project, "Gateway_GA")).FullName;
                // Each file is rewritten in full with all four replacements; "rs485_2" becomes
                // "rs485_3" and device M3 becomes M4.
                foreach (string f in Directory.GetFiles(Path.Combine(project, "Gateway_GW")))
                    File.WriteAllText(Path.Combine(ga, Path.GetFileName(f)), File.ReadAllText(f).Replace("rs485_2", "rs485_3").Replace("\"portId\":2", "\"portId\":3").Replace("\"GW\"", "\"GA\"").Replace("M3", "M4"));
                h.Click("关闭项目ToolStripMenuItem");
                Open(h, "Project_P");
                TreeView tree = h.Get<TreeView>("treeView1");
                // Each device sits under its own gateway's port; GW has only rs485_1 and rs485_2,
                // so M4 cannot share its port.
                Assert.Equal(new[] { "M3" }, Names(Node(tree, "GW", "rs485_2").Nodes));
                Assert.Equal(new[] { "M4" }, Names(Node(tree, "GA", "rs485_3").Nodes));
                var gateways = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo;
                // The in-memory model agrees: GA's rs485_3 keys M4 by its address, 3.
                Assert.Equal("M4", gateways["GA"]._Gateway_port_list["rs485_3"]._Gateway_port_list_device["3"].devName);
                // The save's messages are not checked; only each gateway's AUTOPROBE.json is.
                Run(() => h.Click("tool_save"));
                Assert.Contains("\"M3\"", File.ReadAllText(Path.Combine(project, "Gateway_GW", "AUTOPROBE.json")));
                Assert.Contains("\"M4\"", File.ReadAllText(Path.Combine(ga, "AUTOPROBE.json")));
            }
        }

        [Fact]
        public void Fast_setup_then_rules_added_edited_deleted_saved_and_read_back()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                string gw = Path.Combine(h.Root, "User", "Project_P", "Gateway_GW");
                // The wizard copied the library template into the gateway folder.
                Assert.True(File.Exists(Path.Combine(gw, "m.csv")));
                Assert.Equal(new[] { "M1", "M2" }, Names(Node(h.Get<TreeView>("treeView1"), "GW", "rs485_1").Nodes));

                TabControl tabs = h.Get<TabControl>("tabControl3");
                // Rules are edited with tabPage5 selected and the gateway picked in treeView5.
                tabs.SelectedTab = h.Get<TabPage>("tabPage5");
                TreeView tree = h.Get<TreeView>("treeView5");
                ClickNode(tree, Node(tree, "GW"));
                // Each item appends one rule; column 2 holds its type, NORMAL, BIT and PID in the
                // order added.
                h.Click("新增越限报警ToolStripMenuItem");
                h.Click("新增变位报警ToolStripMenuItem");
                h.Click("新增防逆流报警ToolStripMenuItem");
                var grid = h.Get<DataGridView>("dataGridViewX3");
                Assert.Equal(new object[] { "NORMAL", "BIT", "PID" }, Enumerable.Range(0, 3).Select(i => grid.Rows[i].Cells[2].Value));

                RightClick(grid, 0);
                // The normal-rule editor picks point Ia, ticks device row 1 and sets 250.
                // Afterwards column 0 shows Ia, column 9 the device list "1;2;" and column 7 the
                // limit text.
                Assert.Empty(Run(() => h.Click("编辑ToolStripMenuItem"), ("ruleEdit_Normal", f =>
                {
                    C<ComboBox>(f, "comboBox3").SelectedItem = "Ia";
                    C<DataGridView>(f, "dataGridViewX1").Rows[1].Cells[1].Value = true;
                    C<TextBox>(f, "textBox5").Text = "250";
                    Ok(f);
                })));
                Assert.Equal(new object[] { "Ia", "1;2;" }, new[] { 0, 9 }.Select(c => grid.Rows[0].Cells[c].Value));
                Assert.StartsWith("limit:", (string)grid.Rows[0].Cells[7].Value);
                // Deleting row 1 removes the BIT rule; PID moves up and the third row is empty.
                RightClick(grid, 1);
                h.Click("删除参数ToolStripMenuItem3");
                Assert.Equal(new object[] { "NORMAL", "PID", null }, Enumerable.Range(0, 3).Select(i => grid.Rows[i].Cells[2].Value));

                // toolStripMenuItem18 saves the rules, and the reopen below shows that they come
                // back from disk.
                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("toolStripMenuItem18")));
                h.Click("关闭项目ToolStripMenuItem");
                Open(h, "Project_P");
                tabs.SelectedTab = h.Get<TabPage>("tabPage5");
                ClickNode(tree, Node(tree, "GW"));
                // Row 0 is checked by its point in column 0 and rows 1 and 2 by type in column 2,
                // so the edited rule, the PID rule and the empty row all survive.
                Assert.Equal(new object[] { "Ia", "PID", null }, new[] { 0, 1, 2 }.Select(i => grid.Rows[i].Cells[i == 0 ? 0 : 2].Value));
                Assert.Equal("1;2;", grid.Rows[0].Cells[9].Value);
            }
        }
    
        [Fact]
        public void Fast_setup_imports_a_saved_gateway_folder_into_one_gateway()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h);
                string folder = Path.Combine(h.Root, "User", "Project_P", "Gateway_GW");
                // Pointing textBox4 at a saved gateway folder imports that folder as the only
                // gateway of the new project Q.
                Assert.Equal(new[] { L.proceed_project }, Run(() => h.Click("快速配置ToolStripMenuItem"), DialogResult.Cancel, ("fastConfig", f =>
                {
                    C<TextBox>(f, "textBox1").Text = "Q";
                    C<TextBox>(f, "textBox4").Text = folder;
                    Ok(f);
                })));
                Open(h, "Project_Q");
                // The imported gateway's node is named SYS.json, and its devices M1 and M2 come
                // with it on rs485_1.
                Assert.Equal(new[] { "SYS.json" }, Names(h.Get<TreeView>("treeView1").Nodes));
                Assert.Equal(new[] { "M1", "M2" }, Names(Node(h.Get<TreeView>("treeView1"), "SYS.json", "rs485_1").Nodes));
            }
        }

        [Fact]
        public void Gateways_renamed_refused_a_model_change_deleted_overview_project_renamed_and_saved_as()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P1");
                NewGateway(h, "GW1", 1, 0);
                NewGateway(h, "GW2", 1, 0);
                // This save creates the project folder that the later rename moves.
                Run(() => h.Click("tool_save"));
                TreeView tree = h.Get<TreeView>("treeView1");

                // job 9
                Assert.Empty(Run(() => h.Click("修改项目名称ToolStripMenuItem"), ("ReNameProject", f =>
                {
                    // comboBox1 picks the gateway and textBox1 takes its new name; both trees
                    // follow the rename.
                    C<ComboBox>(f, "comboBox1").SelectedItem = "GW2";
                    C<TextBox>(f, "textBox1").Text = "GW3";
                    Ok(f);
                })));
                Assert.Equal(new[] { "GW1", "GW3" }, Names(tree.Nodes));
                Assert.Equal(new[] { "GW1", "GW3" }, Names(h.Get<TreeView>("treeView2").Nodes));

                // job 3: the same gateway name is refused, so the model stays
                Assert.Equal(new[] { "已添加相同名称工程" }, Run(() => h.Click("修改工程配置型号ToolStripMenuItem"), ("Network_port_configuration", f =>
                {
                    // The model dialog opens on the current gateway, GW3.
                    Assert.Equal("GW3", C<TextBox>(f, "textBox1").Text);
                    // Asking for three serial ports is refused with the fixed duplicate-name
                    // message, answered OK, and GW3 keeps its single rs485_1.
                    C<NumericUpDown>(f, "numericUpDown1").Value = 3;
                    Ok(f);
                })));
                Assert.Equal(new[] { "rs485_1" }, Names(Node(tree, "GW3").Nodes));

                // job 10
                ClickNode(tree, Node(tree, "GW3"));
                // With GW3 picked in the tree, toolStripMenuItem19 deletes that gateway and leaves
                // GW1.
                h.Click("toolStripMenuItem19");
                Assert.Equal(new[] { "GW1" }, Names(tree.Nodes));

                // job 11
                string[] overview = null;
                // The filler copies the overview tree's texts and closes Info itself instead of
                // pressing OK.
                Run(() => h.Click("显示工程概览ToolStripMenuItem"), ("Info", f => { overview = Names(C<TreeView>(f, "treeView1").Nodes); f.Close(); }));
                // Each overview node joins the gateway name and its model with two spaces.
                Assert.Equal(new[] { "GW1  X-1S" }, overview);

                // job 8: the next save moves the project folder
                Assert.Empty(Run(() => h.Click("修改项目名称ToolStripMenuItem1"), ("ReNameProject", f => { C<TextBox>(f, "textBox1").Text = "P2"; Ok(f); })));
                // The new name applies in memory at once. The folder moves on the next save,
                // leaving only Project_P2, which holds GW1's folder.
                Assert.Equal("P2", h.Get<string>("TotalProject"));
                Assert.Equal(new[] { L.Successfully_saved }, Run(() => h.Click("tool_save")));
                string user = Path.Combine(h.Root, "User");
                Assert.Equal(new[] { "Project_P2" }, Directory.GetDirectories(user).Select(Path.GetFileName));
                Assert.Equal(new[] { "Gateway_GW1" }, Directory.GetDirectories(Path.Combine(user, "Project_P2")).Select(Path.GetFileName));

                // job 5: a copy under another name, the open project keeps its own
                Assert.Empty(Run(() => h.Click("toolStripMenuItem11"), ("CreateProject", f => { C<TextBox>(f, "textBox1").Text = "P3"; Ok(f); })));
                // Save-as writes the copy as Project_P3, with its gateway files, while the open
                // project keeps TotalProject P2.
                Assert.True(File.Exists(Path.Combine(user, "Project_P3", "Gateway_GW1", "SYS.json")));
                Assert.Equal("P2", h.Get<string>("TotalProject"));
            }
        }

        /// <summary>Job 8: the project is renamed before it has a gateway, and then every gateway takes the new name.</summary>
        [Fact]
        public void Project_renamed_without_gateways_and_then_in_every_gateway()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P1");
                // Runs the project-rename dialog and expects no message box.
                Action<string> rename = name => Assert.Empty(Run(() => h.Click("修改项目名称ToolStripMenuItem1"), ("ReNameProject", f => { C<TextBox>(f, "textBox1").Text = name; Ok(f); })));
                // Renaming before any gateway exists must not fail.
                rename("P2");
                NewGateway(h, "GW1", 1, 0);
                NewGateway(h, "GW2", 1, 0);
                rename("P3");
                // Both gateways' header projectName must read P3 after the second rename.
                Assert.Equal(new[] { "P3", "P3" }, h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dic_GatewayInfo.Values.Select(g => g._headinfo.projectName));
            }
        }

        [Fact]
        public void Language_switch_recaptions_and_clears_the_template_editor_after_asking()
        {
            using (var h = new Form1Harness())
            {
                // sign set to true selects the English texts of the language class for the
                // expected values.
                var en = new language.ChinsesEnglish { sign = true };
                var menu = h.Get<ToolStripMenuItem>("menu_file");
                Assert.Equal(L.File, menu.Text);
                h.Click("toolStripMenuItem28");
                h.Click("新增参数ToolStripMenuItem1");
                var grid = h.Get<DataGridView>("dataGridViewX5");
                // Column 6 of a new parameter row shows its decimal choice in the current
                // language; after the switch the same cell reads "No decimal".
                Assert.Equal("无小数位", grid.Rows[0].Cells[6].Value);

                // The switch first asks design_template. Cancel keeps the editor's row, so
                // ParaCount stays 1.
                Assert.Equal(new[] { L.design_template }, Run(() => h.Click("切换语言ToolStripMenuItem"), DialogResult.Cancel));
                Assert.Equal(1, h.Get<int>("ParaCount"));
                // Choosing English asks again, now in English. With OK the menus get English
                // captions and the editor is emptied to zero rows.
                Assert.Equal(new[] { en.design_template }, Run(() => h.Click("englishToolStripMenuItem")));
                Assert.Equal(en.File, menu.Text);
                Assert.Equal(0, h.Get<int>("ParaCount"));
                h.Click("新增参数ToolStripMenuItem1");
                Assert.Equal("No decimal", grid.Rows[0].Cells[6].Value);

                // Switching back asks in the default texts and restores the File caption.
                Assert.Equal(new[] { L.design_template }, Run(() => h.Click("切换语言ToolStripMenuItem")));
                Assert.Equal(L.File, menu.Text);
            }
        }

        /// <summary>
        /// Job 6: the rule editor's callbacks save a rule whose index lies beyond a shorter rule_dev_new,
        /// and offer the PID editor no parameters (rather than fail) for a device whose template is missing.
        /// </summary>
        [Fact]
        public void Rule_editor_saves_a_rule_beyond_a_shorter_device_list_and_lists_nothing_for_a_missing_template()
        {
            using (var h = new Form1Harness())
            {
                FastProject(h, true);
                h.Get<TabControl>("tabControl3").SelectedTab = h.Get<TabPage>("tabPage5");
                TreeView tree = h.Get<TreeView>("treeView5");
                ClickNode(tree, Node(tree, "GW"));
                h.Click("新增越限报警ToolStripMenuItem");
                h.Click("新增防逆流报警ToolStripMenuItem");
                var rules = h.Get<Dictory.Dic_ruledata>("dic_Ruledata").dic_ruledata["GW"];
                // With rule_dev_new cut to one entry, the PID rule at index 1 lies beyond its end.
                rules.rule_dev_new.RemoveAt(1);
                // The callback gets rule index 1, the text P;Pset, that rule's parameter entry and
                // device 1. Afterwards rule 1 holds the text and rule_dev_new has an entry at
                // index 1, ["1_1"].
                h.Call("frm_modfityrule_Dev", 1, "P;Pset", rules.rule_para[1], new List<int> { 1 });
                Assert.Equal("P;Pset", rules.rule[1]);
                Assert.Equal(new[] { "1_1" }, rules.rule_dev_new[1]);

                // M3 sits on the self-probing port, which offers every parameter of its template.
                var templates = h.Get<Dictory.Project_Gateway>("_Project_Gateway")._dictionary_Device["GW"];
                // M3, address 3, is offered parameters while the gateway still holds m.csv.
                Assert.NotEmpty((List<string>)h.Call("frm_para_NormalListAll", 3));
                // Removing m.csv from GW's templates leaves M3 without one, and the list comes
                // back empty instead of failing.
                templates.Remove("m.csv");
                Assert.Empty((List<string>)h.Call("frm_para_NormalListAll", 3));
            }
        }
    

        [Fact]
        public void Template_library_import_of_a_file_without_an_id_row_is_reported_failed()
        {
            using (var h = new Form1Harness())
            {
                string file = Path.Combine(h.Root, "empty.csv");
                // An empty file has no id row.
                File.WriteAllText(file, "");
                h.Click("toolStripMenuItem27");
                List<string> boxes = Run(() => h.Click("toolStripMenuItem34"), FileDialog(file));
                // The single message starts with the failure text and the CRLF-separated error
                // label; the rest of the text is not checked.
                Assert.StartsWith("Import failed\r\nerror:\r\n", boxes.Single());
                // Nothing is copied into the library.
                Assert.False(File.Exists(Path.Combine(h.Root, "Templates", "empty.csv")));
            }
        }
    }
}
