using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1
    {
        /// <summary>Device rows past the port's devices are read-only.</summary>
        private void SetDevBasicIsReadonly(int rowCount, int deviceCount)
        {
            for (int i = 0; i < rowCount; i++)
                dataGridViewX2.Rows[i].ReadOnly = i >= deviceCount;
        }

        /// <summary>
        /// The name, serial, address or loops typed into a device row go into that device of the port shown;
        /// the tree's device node follows a new name.
        /// </summary>
        private void dataGridViewX2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 1 || e.ColumnIndex > 4 || dataGridViewX2.Rows[e.RowIndex].Cells[0].Value == null)
                return;
            Gateway_port_list_device dev = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]
                ._Gateway_port_list_device[Convert.ToUInt16(dataGridViewX2.Rows[e.RowIndex].Cells[0].Value.ToString()).ToString()];
            string value = dataGridViewX2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() ?? "";
            if (e.ColumnIndex == 1)
            {
                foreach (TreeNode gateway in treeView1.Nodes)
                    foreach (TreeNode port in gateway.Nodes)
                        foreach (TreeNode node in port.Nodes)
                            if (gateway.Text == Project_name && port.Text == Project_Port_name && node.Text == dev.devName)
                            {
                                node.Text = value;
                                break;
                            }
                dev.devName = value;
            }
            else if (e.ColumnIndex == 2) dev.serial = value;
            else if (e.ColumnIndex == 3) dev.addr = value;
            else dev.loops = value;
        }

        private void Draw_Forwarding_scheme(int count) { Draw_grid(dataGridViewX7, count); }
        private void Draw_Forwarding_scheme_device(int count) { Draw_grid(dataGridViewX8, count); }
        private void Draw_Forwarding_scheme_para(int count) { Draw_grid(dataGridViewX6, count); }

        /// <summary>Clears the grid and draws count striped rows, as Draw_level_1 does.</summary>
        private void Draw_grid(DataGridView grid, int count)
        {
            grid.Rows.Clear();
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            if (count != 0)
                grid.Rows.Add(count);
            for (int i = 0; i < grid.Columns.Count; i++)
                grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            for (int i = 0; i < grid.RowCount; i += 2)
                for (int j = 0; j < grid.ColumnCount; j++)
                    grid.Rows[i].Cells[j].Style.BackColor = Color.AliceBlue;
        }

        /// <summary>
        /// Writes Gateway_&lt;gateway&gt;\RULE.json: the headInfo that JsonCltInfo left in Messagerule and the gateway's
        /// rules, one entry per device, which ImportRuleInfo merges back into one rule.
        /// </summary>
        private void JsonRuleInfo(string gateway)
        {
            // A gateway with no rule entry (got without a RULE.json) gets an empty rule list.
            RuleRoot rule = dic_Ruledata.dic_ruledata.TryGetValue(gateway, out RuleRoot found) ? found : new RuleRoot(), root = new RuleRoot();
            for (int i = 0; i < rule.rule.Count; i++)
                for (int j = 0; j < rule.rule_dev[i].Count; j++)
                {
                    root.rule.Add(rule.rule[i]);
                    root.rule_para.Add(rule.rule_para[i]);
                    root.rule_dev.Add(new List<int> { rule.rule_dev[i][j] });
                    root.rule_dev_new.Add(new List<string> { rule.rule_dev_new[i].ElementAtOrDefault(j) });
                }
            string rules = JsonConvert.SerializeObject(new { root.rule, root.rule_para, root.rule_dev, root.rule_dev_new });
            WriteJsonFile(Path.Combine(PathSaveUserProject, "Gateway_" + gateway, "RULE.json"), ConvertStringToJson("{" + Messagerule + "," + rules.Substring(1)));
        }

        /// <summary>Adds a scheme to the current gateway under the first free name trans1, trans2, …</summary>
        private void frm_AddTrans(Trans trans)
        {
            int n = 1;
            while (_DicTransTotal._DicTransTotal[Project_name].ContainsKey("trans" + n))
                n++;
            _DicTransTotal._DicTransTotal[Project_name].Add("trans" + n, trans);
            foreach (TreeNode node in treeView2.Nodes)
                if (node.Text == Project_name)
                    node.Nodes.Add("trans" + n);
            gatewayname = Project_name;
            DrawShowTranNow();
        }

        /// <summary>Gateway node: its schemes; scheme node: its devices; device node: its forwarded points.</summary>
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            gatewayname = Project_name = node.Level == 0 ? node.Text : node.Level == 1 ? node.Parent.Text : node.Parent.Parent.Text;
            if (node.Level == 0)
            {
                ShowPage(4);
                DrawShowTranNow();
            }
            else if (node.Level == 1)
            {
                transname = node.Text;
                ShowPage(5);
                show_Forwarding_scheme_device();
            }
            else
            {
                transname = node.Parent.Text;
                devicename = node.Text;
                ShowPage(6);
                VarListItem item = SchemeDevice();
                Tran_Forwarding_scheme_Para(item.portId, item.devId, item.dataId);
            }
        }

        /// <summary>
        /// Mono opens the editor of a combo cell with a DataSource (byte order, decimals, data style) at the
        /// list's first choice; it starts at the cell's value, as on .NET.
        /// </summary>
        private void dataGridViewX5_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox box && box.DataSource != null)
                box.SelectedItem = dataGridViewX5.CurrentCell.Value;
        }

        /// <summary>The entry of the selected scheme for devicename ("name_port_devId").</summary>
        private VarListItem SchemeDevice()
        {
            return _DicTransTotal._DicTransTotal[Project_name][transname].varList.Find(v => devicename.EndsWith("_" + v.portId + "_" + v.devId));
        }

        private void dataGridViewX7_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
                modifytrans = dataGridViewX7.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";
        }

        /// <summary>New scheme: its basic parameters are entered in the same dialog that edits them.</summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            Trans trans = new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem>() };
            Forwarding_scheme_Basic form = new Forwarding_scheme_Basic(trans, L.sign, DeviceStyle);
            form.StartPosition = FormStartPosition.CenterParent;
            form._ModifyTrans += frm_AddTrans;
            form.ShowDialog();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            _DicTransTotal._DicTransTotal[Project_name].Remove(modifytrans);
            foreach (TreeNode node in treeView2.Nodes)
                if (node.Text == Project_name)
                    foreach (TreeNode scheme in node.Nodes)
                        if (scheme.Text == modifytrans)
                        {
                            scheme.Remove();
                            break;
                        }
            DrawShowTranNow();
        }

        /// <summary>Adds one device of the gateway, picked from a list, to the selected scheme.</summary>
        private void 新增设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string[]> devices = new List<string[]>();
            foreach (string port in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                foreach (Gateway_port_list_device dev in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device.Values)
                    devices.Add(new[] { port, dev.devName, dev.devId });
            DebugInfoTime.SelectGateway select = new DebugInfoTime.SelectGateway(devices.ConvertAll(d => d[0] + " / " + d[1]), L.sign);
            select.StartPosition = FormStartPosition.CenterParent;
            select.ShowDialog();
            if (!select.sign_send)
                return;
            string[] picked = devices[select.row];
            Tran_Forwarding_scheme_Dev_All(new Dictionary<string, List<List<string>>> { { picked[0], new List<List<string>> { new List<string> { picked[1] }, new List<string> { picked[2] } } } });
            show_Forwarding_scheme_device();
        }

        /// <summary>Removes the selected points from the scheme device shown.</summary>
        private void 删除参数ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            VarListItem item = SchemeDevice();
            foreach (DataGridViewRow row in dataGridViewX6.SelectedRows)
                item.dataId.Remove(row.Cells[0].Value?.ToString());
            Tran_Forwarding_scheme_Para(item.portId, item.devId, item.dataId);
        }

        /// <summary>The real-time and rule pages show their own panel; the rule tree lists the gateways.</summary>
        private void tabControl3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Another tab's page may stand: the next click on a 采集配置 node shows its page, and the node
            // selected in the tree of 采集配置 or 转发配置 shows its page again, as a click on it would.
            // A node no longer in its tree (removed, or below a removed node) is not shown: the tree's
            // first node is, selected as a click would; an empty tree shows the tab's first page empty.
            tab_level = -1;
            TreeView tree = tabControl3.SelectedTab == tabPage1 ? treeView1 : tabControl3.SelectedTab == tabPage2 ? treeView2 : null;
            TreeNode node = tree?.SelectedNode;
            if (tree != null && node?.TreeView != tree)
            {
                node = tree.Nodes.Count > 0 ? tree.Nodes[0] : null;
                if (node != null)
                    tree.SelectedNode = node;
                else if (tree == treeView1)
                {
                    Draw_level_0();
                    ShowPage(1);
                }
                else
                {
                    Draw_Forwarding_scheme(0);
                    ShowPage(4);
                }
            }
            else if (tree == treeView1 && node != null)
                treeView1_AfterSelect(treeView1, new TreeViewEventArgs(node));
            else if (node != null)
                treeView2_AfterSelect(treeView2, new TreeViewEventArgs(node));
            if (tree == treeView1 && node != null)
                treeView1_MouseDown(treeView1, new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 1, node.Bounds.Y + 1, 0));
            if (tabControl3.SelectedTab == tabPage4)
                ShowPage(8);
            if (tabControl3.SelectedTab != tabPage5)
                return;
            treeView5.Nodes.Clear();
            foreach (string gateway in _Project_Gateway._dic_GatewayInfo.Keys)
                treeView5.Nodes.Add(gateway);
            ShowPage(9);
        }
    }
}
