using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Picks a device template from one library: "templates" (the local template library) or the
    /// gateway's own copies. Form1 reads the static results after ShowDialog.
    /// </summary>
    public partial class Select_Model : Form
    {
        /// <summary>true when OK closed the dialog with a template chosen.</summary>
        public static bool key;
        public static string name_model = "";
        /// <summary>Key of the library the template came from.</summary>
        public static string name_model_Library = "";

        language.language_Select_Model L = new language.language_Select_Model();
        Dictionary<string, List<string>> libs;

        public Select_Model(Dictionary<string, List<string>> libs, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            key = false;
            this.libs = libs;
            Text = L.Template_sel;
            label1.Text = L.template;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            foreach (string k in libs.Keys)
                comboBox1.Items.Add(k == "templates" ? L.Template_Library : k);
            if (comboBox1.Items.Count > 0)
                comboBox1.SelectedIndex = 0;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            listBox1.Items.AddRange(libs.Values.ElementAt(comboBox1.SelectedIndex).ToArray());
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null)
                return;
            name_model = listBox1.SelectedItem.ToString();
            name_model_Library = libs.Keys.ElementAt(comboBox1.SelectedIndex);
            key = true;
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
