/*
 * Each value of paras becomes one grid row with an unticked box; the keys are not used. Confirm
 * collects the ticked rows and raises the event only when at least one is ticked, and both buttons
 * close the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Lists the template points a device does not collect yet; OK raises _AddTPara with the ticked
    /// names.
    /// </summary>
    public partial class AddModelPara : Form
    {
        public event Action<List<string>> _AddTPara;

        language.language_AddModelPara L = new language.language_AddModelPara();

        public AddModelPara(Dictionary<string, string> paras, string template, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            Text = L.Add_parameters + " " + template;
            Column1.HeaderText = L.Name;
            Column2.HeaderText = L.Add_or_not;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            foreach (string p in paras.Values)
                dataGridViewX1.Rows.Add(p, false);
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Commits a box still in edit mode, so the last click is already in the cell value
            // before rows are read.
            dataGridViewX1.EndEdit();
            // true.Equals also treats an unset (null) cell as unticked; rows keep grid order.
            List<string> list = dataGridViewX1.Rows.Cast<DataGridViewRow>()
                .Where(r => true.Equals(r.Cells[1].Value)).Select(r => r.Cells[0].Value.ToString()).ToList();
            if (list.Count > 0)
                _AddTPara?.Invoke(list);
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
