/*
 * Edits an over-limit alarm rule on top of the shared device rule form. The constructor hands the
 * rule to Init and fills the threshold and associated-parameter boxes. Load localizes the texts
 * and fills the limit list, selecting the stored code. Edit checks the threshold and writes limit,
 * value and codepro before the base Edit runs.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Edits an over-limit (NORMAL) rule: the limit crossed and its threshold, para
    /// "limit:H;value:250;en:…;dis:…;", and the associated parameters uploaded (codepro).
    /// </summary>
    public partial class ruleEdit_Normal : ruleEdit_Dev
    {
        /// <summary>Para codes of low-low, low, high and high-high limit.</summary>
        private static readonly string[] limits = { "LL", "L", "H", "HH" };
        private language_ruleEdit_Normal lang = new language_ruleEdit_Normal();

        public ruleEdit_Normal(bool sign, int index, List<int> ruleDev, Dictionary<int, string> devs, rulepara rule_para, string rule)
        {
            InitializeComponent();
            lang.sign = sign;
            Init(index, ruleDev, devs, rule_para, rule);
            textBox5.Text = Para("value");
            textBox6.Text = codepro;
        }

        private void ruleEdit_Normal_Load(object sender, EventArgs e)
        {
            this.Text = lang.over_limit_alarm;
            checkBox1.Text = lang.Enable;
            label1.Text = lang.Upload_Icon;
            label2.Text = lang.evaluation;
            buttonX1.Text = lang.OK;
            label3.Text = lang.Device;
            Column1.HeaderText = lang.Device;
            label4.Text = lang.Loop_No;
            label5.Text = lang.Parameters;
            label6.Text = lang.Satisfy;
            label7.Text = lang.Not_Satisfy;
            label8.Text = lang.criteria;
            label9.Text = lang.threshold;
            label10.Text = lang.Associated_parameters;
            // Items are added in the same order as limits, so a list index is also an index into
            // limits, and they must exist before SelectedIndex is set.
            comboBox4.Items.AddRange(new object[] { lang.low_low_limit, lang.low_limit, lang.high_limit, lang.high_high_limit });
            // A missing or unknown code gives IndexOf -1, which Math.Max turns into 0 (low-low);
            // for example "H" selects index 2, high limit.
            comboBox4.SelectedIndex = Math.Max(0, Array.IndexOf(limits, Para("limit")));
        }

        /// <summary>The threshold must be a number.</summary>
        protected override bool Edit()
        {
            if (!IsNumber(textBox5, label9, false))
                return false;
            para["limit"] = limits[comboBox4.SelectedIndex];
            para["value"] = textBox5.Text;
            // The text is stored as typed, with no parsing or checking.
            codepro = textBox6.Text;
            return base.Edit();
        }
    }
}
