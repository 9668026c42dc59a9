/*
 * Edits a bit-change alarm rule on top of the shared device rule form. The constructor hands the
 * rule to Init, then fills the bit box and the two upload checkboxes. Load swaps in localized
 * texts. Edit checks and writes the bit and codepro before calling the base Edit.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Edits a bit-change rule (BIT or BIT_NORMAL, kept as given): the bit watched, para
    /// "bit:0;en:…;dis:…;", and whether the real-time value and alarm threshold are uploaded (codepro).
    /// </summary>
    public partial class ruleEdit_BIT : ruleEdit_Dev
    {
        private language_ruleEdit_Bit lang = new language_ruleEdit_Bit();

        public ruleEdit_BIT(bool sign, int index, List<int> ruleDev, Dictionary<int, string> devs, rulepara rule_para, string rule)
        {
            InitializeComponent();
            lang.sign = sign;
            Init(index, ruleDev, devs, rule_para, rule);
            textBox5.Text = Para("bit");
            // codepro is matched by substring, so both tokens written by Edit are found whatever
            // their spacing.
            checkBox2.Checked = codepro.Contains("currentValue");
            checkBox3.Checked = codepro.Contains("settingValue");
        }

        private void ruleEdit_BIT_Load(object sender, EventArgs e)
        {
            this.Text = lang.deviation_alarm;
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
            groupBox1.Text = lang.Associated_parameters;
            label9.Text = lang.Upload_associated_parameters;
            checkBox2.Text = lang.Real_time_value;
            checkBox3.Text = lang.Alarm_threshold;
        }

        /// <summary>The bit must be a whole number.</summary>
        protected override bool Edit()
        {
            // A failed check returns false before para or codepro change.
            if (!IsNumber(textBox5, label8, true))
                return false;
            para["bit"] = textBox5.Text;
            // Example: both boxes checked give "currentValue; settingValue;"; only the first gives
            // "currentValue;" because Trim drops the trailing space; neither gives an empty
            // string.
            codepro = ((checkBox2.Checked ? "currentValue; " : "") + (checkBox3.Checked ? "settingValue;" : "")).Trim();
            return base.Edit();
        }
    }
}
