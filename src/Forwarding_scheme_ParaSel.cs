/*
 * Lets the user tick items and reports the ticked names back through one of two events. The sync
 * constructor sets sync and shows only the tree. The list constructor shows only the grid and
 * stores port and devId, which are handed back unchanged. Tick, the select buttons and the tree's
 * AfterCheck cascade change ticks, and Add reads them, raises the event that matches the mode, and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Either the forwarded points of one device (a ticked list; Add raises TransfEvent), or the
    /// synchronise table: scheme → port → "devName_portId_devId", where a ticked port ticks its
    /// devices; Add raises TransfDelegate_Sync once for each scheme with ticked devices.
    /// </summary>
    public partial class Forwarding_scheme_ParaSel : Form
    {
        public event Action<int, int, List<string>> TransfEvent;
        public event Action<string, List<string>> TransfDelegate_Sync;

        language.language_Forwarding_scheme_ParaSel L = new language.language_Forwarding_scheme_ParaSel();
        int port, devId;
        /// <summary>
        /// Chooses which event Add raises and which control it reads.
        /// </summary>
        bool sync;

        public Forwarding_scheme_ParaSel(Dictionary<string, Dictionary<string, List<string>>> schemes, bool sign)
        {
            Init(sign);
            sync = true;
            dataGridViewX1.Visible = false;
            foreach (var s in schemes)
            {
                TreeNode n = treeView1.Nodes.Add(s.Key);
                foreach (var p in s.Value)
                    n.Nodes.Add(p.Key).Nodes.AddRange(p.Value.Select(d => new TreeNode(d)).ToArray());
            }
            treeView1.ExpandAll();
        }

        public Forwarding_scheme_ParaSel(List<string> all, List<string> selected, bool dev, int port, int devId, bool sign)
        {
            Init(sign);
            this.port = port;
            this.devId = devId;
            treeView1.Visible = label1.Visible = false;
            foreach (string p in all)
                dataGridViewX1.Rows.Add(p, selected.Contains(p));
        }

        void Init(bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            Text = L.Forwarding_Configuration;
            label1.Text = L.Currently_ports;
            Column1.HeaderText = L.Name;
            Column2.HeaderText = L.Add_or_not;
            buttonX1.Text = L.Add;
            buttonX2.Text = L.Add_all;
            buttonX3.Text = L.Select_All;
            buttonX4.Text = L.Deselect_All;
        }

        /// <summary>
        /// Sets both controls, whichever one is hidden. Each tree assignment also raises
        /// treeView1_AfterCheck, which sets the children to the same value.
        /// </summary>
        void Tick(bool on)
        {
            foreach (DataGridViewRow r in dataGridViewX1.Rows)
                r.Cells[1].Value = on;
            foreach (TreeNode n in treeView1.Nodes)
            {
                n.Checked = on;
                foreach (TreeNode p in n.Nodes)
                {
                    p.Checked = on;
                    foreach (TreeNode d in p.Nodes)
                        d.Checked = on;
                }
            }
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Each child assignment raises AfterCheck again, so a ticked scheme reaches its
            // devices through its ports. The cascade only goes down: unticking a device leaves its
            // parent ticked.
            foreach (TreeNode c in e.Node.Nodes)
                c.Checked = e.Node.Checked;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            Add();
        }

        void Add()
        {
            // Commits a tick box the user has just clicked; otherwise the last click would not be
            // counted.
            dataGridViewX1.EndEdit();
            if (sync)
            {
                foreach (TreeNode n in treeView1.Nodes)
                {
                    // Only device-level ticks are collected. Scheme and port ticks count only
                    // through the devices they ticked.
                    List<string> list = n.Nodes.Cast<TreeNode>().SelectMany(p => p.Nodes.Cast<TreeNode>())
                        .Where(d => d.Checked).Select(d => d.Text).ToList();
                    if (list.Count > 0)
                        TransfDelegate_Sync?.Invoke(n.Text, list);
                }
            }
            else
                TransfEvent?.Invoke(port, devId, dataGridViewX1.Rows.Cast<DataGridViewRow>()
                    .Where(r => true.Equals(r.Cells[1].Value)).Select(r => r.Cells[0].Value.ToString()).ToList());
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            Tick(true);
            Add();
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            Tick(true);
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            Tick(false);
        }
    }
}
