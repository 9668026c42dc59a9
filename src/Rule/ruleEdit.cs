using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;

namespace WindowsFormsApp2
{
    /// <summary>
    /// What the alarm-rule editors share: enable (en), upload id (tid), evaluation cycle (period),
    /// the "key:value;" para string, and OK, which raises the edited rule through _modfityrule_dev.
    /// </summary>
    public partial class ruleEdit : Form
    {
        public event Action<int, string, rulepara, List<int>> _modfityrule_dev;
        public event Func<int, Dictionary<int, string>> _dev_SameTemp;
        protected int index;
        protected Dictionary<int, string> devs;
        protected rulepara rule_para;
        /// <summary>What OK raises; Edit sets them from the controls.</summary>
        protected string rule;
        protected int ch;
        protected string codepro;
        protected List<int> rule_dev = new List<int>();
        /// <summary>rule_para.para as key → value, in the order of the string.</summary>
        protected Dictionary<string, string> para = new Dictionary<string, string>();

        public ruleEdit()
        {
            InitializeComponent();
        }

        protected void Init(int index, Dictionary<int, string> devs, rulepara rule_para, string rule)
        {
            this.index = index;
            this.devs = devs;
            this.rule_para = rule_para;
            this.rule = rule;
            ch = rule_para.ch;
            codepro = rule_para.codepro;
            foreach (string s in rule_para.para.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = s.Split(new[] { ':' }, 2);
                para[kv[0]] = kv.Length > 1 ? kv[1] : "";
            }
            checkBox1.Checked = rule_para.en;
            textBox1.Text = rule_para.tid.ToString();
            textBox2.Text = rule_para.period.ToString();
        }

        protected string Para(string key)
        {
            return para.ContainsKey(key) ? para[key] : "";
        }

        protected Dictionary<int, string> SameTemp(int devId)
        {
            return _dev_SameTemp(devId);
        }

        /// <summary>Checks the dialog's own fields and sets rule, ch, codepro, rule_dev and para; false stops OK.</summary>
        protected virtual bool Edit()
        {
            return true;
        }

        /// <summary>True when box holds a number (whole and not negative if whole); otherwise names the field.</summary>
        protected static bool IsNumber(TextBox box, Label label, bool whole)
        {
            if (whole ? int.TryParse(box.Text, out int i) && i >= 0 : double.TryParse(box.Text, out double d))
                return true;
            MessageBox.Show(label.Text);
            box.Focus();
            return false;
        }

        /// <summary>True when box has a choice; otherwise names the field.</summary>
        protected static bool Chosen(ComboBox box, Label label)
        {
            if (box.SelectedIndex >= 0)
                return true;
            MessageBox.Show(label.Text);
            return false;
        }

        /// <summary>Fills box with items and selects sel, or the first item when sel is not among them.</summary>
        protected static void Fill<T>(ComboBox box, IEnumerable<T> items, T sel)
        {
            box.Items.Clear();
            foreach (T t in items)
                box.Items.Add(t);
            box.SelectedIndex = box.Items.Count == 0 ? -1 : Math.Max(0, box.Items.IndexOf(sel));
        }

        /// <summary>Fills box with "id:name" of the devices and selects id.</summary>
        protected static void FillDevs(ComboBox box, Dictionary<int, string> list, int id)
        {
            Fill(box, list.Select(d => d.Key + ":" + d.Value), list.ContainsKey(id) ? id + ":" + list[id] : "");
        }

        /// <summary>Device id of an "id:name" entry.</summary>
        protected static int DevId(object item)
        {
            return int.Parse(item.ToString().Split(':')[0]);
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (!IsNumber(textBox1, label1, true) || !IsNumber(textBox2, label2, true) || !Edit())
                return;
            rulepara p = new rulepara
            {
                en = checkBox1.Checked,
                tid = int.Parse(textBox1.Text),
                ch = ch,
                period = int.Parse(textBox2.Text),
                type = rule_para.type,
                mth = rule_para.mth,
                para = string.Concat(para.Select(k => k.Key + ":" + k.Value + ";")),
                codepro = codepro
            };
            _modfityrule_dev(index, rule, p, rule_dev);
            Close();
        }
    }
}
