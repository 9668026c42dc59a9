/*
 * One dialog serves two renames. The gateway constructor lists the dictionary keys and keeps the
 * dictionary, while the project constructor lists the single project name and leaves the
 * dictionary null. OK checks that null to decide which event to raise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;

namespace WindowsFormsApp2.ProjectInfo
{
    /// <summary>
    /// Renames a gateway picked from the ones it is given (ReNameGateway) or the project
    /// (ReNameProjectInfo). An empty name, or a gateway name already in use, is refused.
    /// </summary>
    public partial class ReNameProject : Form
    {
        public event ReNameGateway ReNameGateway;
        public event ReNameProjectInfo ReNameProjectInfo;

        language.ChinsesEnglish L = new language.ChinsesEnglish();
        Dictionary<string, Project_Gateway_Info> gateways;

        public ReNameProject(Dictionary<string, Project_Gateway_Info> gateways, bool sign) : this(sign)
        {
            this.gateways = gateways;
            comboBox1.Items.AddRange(gateways.Keys.ToArray());
            // With an empty dictionary nothing is selected, so OK sees a null old name and
            // refuses.
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
            this.Text = label2.Text = L.Modify_gateway_name;
            label1.Text = L.Gateway_Engineering;
        }

        public ReNameProject(string project, bool sign) : this(sign)
        {
            comboBox1.Items.Add(project);
            comboBox1.SelectedIndex = 0;
            this.Text = label2.Text = L.Modify_project_name;
            label1.Text = L.Project_Name;
        }

        /// <summary>
        /// Both public constructors run this first, so the controls exist and L.sign is set before
        /// any text is read from L.
        /// </summary>
        ReNameProject(bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            buttonX1.Text = L.Protocol_Template_sure;
            buttonX2.Text = L.Protocol_Template_cancel;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string old = (string)comboBox1.SelectedItem, name = textBox1.Text.Trim();
            if (old == null || name == "")
            {
                MessageBox.Show(L.Incorrect_information_added);
                return;
            }
            if (gateways == null)
                ReNameProjectInfo?.Invoke(old, name);
            else if (gateways.ContainsKey(name))
            {
                MessageBox.Show(name + L.duplicates);
                return;
            }
            else
                ReNameGateway?.Invoke(old, name);
            // Closes only after an event was raised; the refusals above return and keep the dialog
            // open.
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
