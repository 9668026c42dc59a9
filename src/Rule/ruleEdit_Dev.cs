using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;

namespace WindowsFormsApp2
{
    /// <summary>
    /// The part of the NORMAL and BIT rule editors that picks the device, loop (ch) and parameter
    /// (the rule text), ticks the devices of the same template the rule applies to (rule_dev), and
    /// holds the alarm and reset texts (para en, dis).
    /// </summary>
    public partial class ruleEdit_Dev : ruleEdit
    {
        public event Func<int, List<int>> _loopList;
        public event Func<int, int, List<string>> _para_NormalList;
        private List<int> ruleDev;

        public ruleEdit_Dev()
        {
            InitializeComponent();
        }

        protected void Init(int index, List<int> ruleDev, Dictionary<int, string> devs, rulepara rule_para, string rule)
        {
            Init(index, devs, rule_para, rule);
            this.ruleDev = ruleDev;
            textBox3.Text = Para("en");
            textBox4.Text = Para("dis");
        }

        private void ruleEdit_Dev_Load(object sender, EventArgs e)
        {
            FillDevs(comboBox1, devs, ruleDev.Count > 0 ? ruleDev[0] : 0);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = DevId(comboBox1.SelectedItem);
            Fill(comboBox2, _loopList(id), ch);
            dataGridViewX1.Rows.Clear();
            foreach (var d in SameTemp(id))
                dataGridViewX1.Rows.Add(d.Key + ":" + d.Value, d.Key == id || ruleDev.Contains(d.Key));
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill(comboBox3, comboBox2.SelectedIndex < 0 ? new List<string>() : _para_NormalList(DevId(comboBox1.SelectedItem), (int)comboBox2.SelectedItem), rule);
        }

        /// <summary>A loop and a parameter must be chosen and at least one device ticked.</summary>
        protected override bool Edit()
        {
            List<int> ticked = dataGridViewX1.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells[1].Value)).Select(r => DevId(r.Cells[0].Value)).ToList();
            if (!Chosen(comboBox2, label4) || !Chosen(comboBox3, label5))
                return false;
            if (ticked.Count == 0)
            {
                MessageBox.Show(label3.Text);
                return false;
            }
            rule = comboBox3.SelectedItem.ToString();
            ch = (int)comboBox2.SelectedItem;
            rule_dev = ticked;
            para["en"] = textBox3.Text;
            para["dis"] = textBox4.Text;
            return true;
        }
    }
}
