/*
 * Loads an anti-backflow rule into the dialog and, when Edit accepts the input, writes the choices
 * back into the inherited para dictionary, rule text, loop number and device list. Choosing the
 * input device refills both the input parameter list and the output devices, and choosing an
 * output device refills the output parameters, so selections cascade from input to output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Edits an anti-backflow (PID) rule: the grid monitoring device and inverter with their
    /// parameters (rule "in;out", para inDevId, outDevId), the target and the three steps
    /// (target, Alarm2Step, Alarm1Step, UpStep) and whether it acts on all inverters (AllEN).
    /// </summary>
    public partial class ruleEdit_PID : ruleEdit
    {
        /// <summary>
        /// Gives the parameter identifiers for a device id; it is invoked on every device
        /// selection, so a handler must be attached before the form loads.
        /// </summary>
        public event Func<int, List<string>> _para_NormalListAll;
        private language_ruleEdit_PID lang = new language_ruleEdit_PID();
        /// <summary>Input and output parameter of the rule text.</summary>
        private string[] names;

        public ruleEdit_PID(bool sign, int index, Dictionary<int, string> devs, rulepara rule_para, string rule)
        {
            InitializeComponent();
            lang.sign = sign;
            Init(index, devs, rule_para, rule);
            // The appended separator guarantees at least two elements, so names[1] exists: "P"
            // gives ["P", ""] and "a;b" gives ["a", "b", ""].
            names = (rule + ";").Split(';');
            textBox3.Text = ch.ToString();
            textBox4.Text = Para("target");
            textBox5.Text = Para("Alarm2Step");
            textBox6.Text = Para("Alarm1Step");
            textBox7.Text = Para("UpStep");
        }

        private void ruleEdit_PID_Load(object sender, EventArgs e)
        {
            this.Text = lang.Anti;
            checkBox1.Text = lang.Enable;
            label1.Text = lang.Upload_Icon;
            label2.Text = lang.evaluation;
            buttonX1.Text = lang.OK;
            label3.Text = lang.Loop_No;
            label4.Text = lang.AllEN;
            groupBox1.Text = lang.Device;
            label5.Text = lang.Input_device_address;
            label6.Text = lang.Output_device_address;
            groupBox2.Text = lang.Parameters;
            label7.Text = lang.Input_parameter_identifier;
            label8.Text = lang.Output_parameter_identifier;
            label9.Text = lang.grid_side_power;
            groupBox3.Text = lang.Advanced_parameter_configuration;
            label10.Text = lang.P_ratio;
            label11.Text = lang.Integral;
            label12.Text = lang.Differential;
            label13.Text = lang.prompt;
            comboBox5.Items.AddRange(new object[] { lang.yes, lang.no });
            // Item 0 is yes and item 1 is no; only a stored "0" selects no, so a missing or other
            // value shows yes.
            comboBox5.SelectedIndex = Para("AllEN") == "0" ? 1 : 0;
            // A missing or non-numeric inDevId leaves id at 0.
            int.TryParse(Para("inDevId"), out int id);
            FillDevs(comboBox1, devs, id);
        }

        /// <summary>The inverters offered are those the caller gives for the monitoring device.</summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = DevId(comboBox1.SelectedItem);
            Fill(comboBox3, _para_NormalListAll(id), names[0]);
            int.TryParse(Para("outDevId"), out int outId);
            // Output devices are rebuilt from the chosen input device each time, so changing the
            // input replaces the output choices.
            FillDevs(comboBox2, SameTemp(id), outId);
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no output device selected, the output parameter list is filled from an empty
            // list.
            Fill(comboBox4, comboBox2.SelectedIndex < 0 ? new List<string>() : _para_NormalListAll(DevId(comboBox2.SelectedItem)), names[1]);
        }

        /// <summary>Loop, target and steps must be numbers and both parameters chosen.</summary>
        protected override bool Edit()
        {
            // The conditions are checked in order and stop at the first failure; only the loop
            // number is checked with the true flag.
            if (!IsNumber(textBox3, label3, true) || !IsNumber(textBox4, label9, false) || !IsNumber(textBox5, label10, false)
                || !IsNumber(textBox6, label11, false) || !IsNumber(textBox7, label12, false)
                || !Chosen(comboBox3, label7) || !Chosen(comboBox4, label8))
                return false;
            int inId = DevId(comboBox1.SelectedItem);
            int outId = DevId(comboBox2.SelectedItem);
            para["inDevId"] = inId.ToString();
            para["outDevId"] = outId.ToString();
            para["Alarm2Step"] = textBox5.Text;
            para["Alarm1Step"] = textBox6.Text;
            // This is the reverse of the mapping in Load: yes is stored as "1" and no as "0".
            para["AllEN"] = comboBox5.SelectedIndex == 0 ? "1" : "0";
            para["UpStep"] = textBox7.Text;
            para["target"] = textBox4.Text;
            rule = comboBox3.SelectedItem + ";" + comboBox4.SelectedItem;
            // int.Parse depends on IsNumber having accepted textBox3 above.
            ch = int.Parse(textBox3.Text);
            // Distinct leaves a single entry when both devices are the same, so 5 and 5 give [5].
            rule_dev = new List<int> { inId, outId }.Distinct().ToList();
            return true;
        }
    }
}
