/*
 * Lets the user delete templates from the device and send ticked local templates to it.
 * dataGridViewX1 lists the device's names and dataGridViewX2 lists the local library with a
 * progress column; column 0 of each grid is the tick box that Ticked reads. Every device action
 * goes through the three events, which are raised without a null check, so the owner must
 * subscribe to all of them before any button is clicked. A send runs on a worker thread, while
 * timer1 on the UI thread polls Form1's static counters into the progress cells and reloads the
 * device list once the thread ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>The gateway's template store: list, delete, and send from the local library (at most 8 on the gateway).</summary>
    public partial class TempDelete : Form
    {
        public event DeleteTemp _DeleteTemp;
        public event UpdateTemp _UpdateTemp;
        public event FreshDevTempList _FreshDevTempList;
        private language_TempDelete L = new language_TempDelete();
        private Dictionary<string, string> localTemplates;
        private List<string> deviceTemplates;
        /// <summary>Local row being sent, -1 when no send runs.</summary>
        private int sendingRow = -1;
        private Thread sendThread;

        public TempDelete(Dictionary<string, string> localTemplates, List<string> deviceTemplates, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.localTemplates = localTemplates;
            foreach (string name in localTemplates.Keys)
                dataGridViewX2.Rows.Add(false, name, 0);
            DrawDev(deviceTemplates);
        }

        private void DrawDev(List<string> list)
        {
            // A null list from the refresh event becomes an empty one, so the 8-template check in
            // buttonX3_Click can always read Count.
            deviceTemplates = list ?? new List<string>();
            dataGridViewX1.Rows.Clear();
            foreach (string name in deviceTemplates)
                dataGridViewX1.Rows.Add(false, name);
        }

        private void TempDelete_Load(object sender, EventArgs e)
        {
            this.Text = L.title;
            Column2.HeaderText = L.Name_dev;
            Column4.HeaderText = L.Name_local;
            Column5.HeaderText = L.Progress;
            buttonX1.Text = L.Fresh;
            buttonX2.Text = L.Delete;
            buttonX3.Text = L.Send;
        }

        private static List<int> Ticked(DataGridView grid)
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in grid.Rows)
                if (Convert.ToBoolean(row.Cells[0].Value)) rows.Add(row.Index);
            return rows;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            DrawDev(_FreshDevTempList());
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            // The indexes are collected before any delete, and the grid is redrawn only after the
            // loop, so each index still points at its ticked name.
            foreach (int i in Ticked(dataGridViewX1))
                _DeleteTemp(dataGridViewX1.Rows[i].Cells[1].Value.ToString());
            DrawDev(_FreshDevTempList());
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            List<int> rows = Ticked(dataGridViewX2);
            if (rows.Count == 0) return;
            // Example: 6 templates on the device plus 3 ticked gives 9 > 8, so nothing is sent; 6
            // + 2 = 8 is allowed.
            if (deviceTemplates.Count + rows.Count > 8)
            {
                MessageBox.Show(L.templates_12);
                return;
            }
            // Names are read here on the UI thread so the worker never reads grid cells; each
            // chosen row's progress is reset to 0 first.
            List<string> names = new List<string>();
            foreach (int i in rows)
            {
                dataGridViewX2.Rows[i].Cells[2].Value = 0;
                names.Add(dataGridViewX2.Rows[i].Cells[1].Value.ToString());
            }
            sendThread = new Thread(() =>
            {
                for (int k = 0; k < rows.Count; k++)
                {
                    // The counters are zeroed before each template, so the total <= 0 guard in
                    // ShowProgress shows nothing until the new send sets a total.
                    Form1.tempTbag = 0;
                    Form1.tempbag = 0;
                    sendingRow = rows[k];
                    _UpdateTemp(localTemplates[names[k]], names[k]);
                    // A last update after each send records the row's final figure, because the
                    // timer may miss it once sendingRow moves on.
                    ShowProgress();
                }
                sendingRow = -1;
            });
            sendThread.Start();
            // The buttons stay disabled until timer1_Tick sees the thread end, and the disabled
            // Send button also blocks closing.
            buttonX1.Enabled = buttonX2.Enabled = buttonX3.Enabled = false;
            timer1.Enabled = true;
        }

        /// <summary>Shows the packets sent by Form1.UpdateTemp in the row being sent.</summary>
        private void ShowProgress()
        {
            // Both values are read once into locals because the worker changes them. Example: 30
            // of 120 packets gives 30 * 100 / 120 = 25.
            int row = sendingRow, total = Form1.tempTbag;
            if (row < 0 || total <= 0) return;
            int value = Form1.tempbag * 100 / total;
            // BeginInvoke moves the cell write to the UI thread, since the worker also calls this;
            // the captured row keeps a later sendingRow change from redirecting it.
            BeginInvoke((Action)(() => dataGridViewX2.Rows[row].Cells[2].Value = value));
        }

        private void TempDelete_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form cannot be closed while Send is disabled, that is, while a send thread may
            // still be running.
            e.Cancel = !buttonX3.Enabled;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowProgress();
            // The buttons and the device list are restored only after the worker has finished
            // every ticked template.
            if (sendThread.IsAlive) return;
            timer1.Enabled = false;
            buttonX1.Enabled = buttonX2.Enabled = buttonX3.Enabled = true;
            DrawDev(_FreshDevTempList());
        }
    }
}
