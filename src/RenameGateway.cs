/*
 * Shows the old name read-only and returns the old and new names through the event on OK. It holds
 * no gateway list, so it does not check other gateways' names.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Asks a new name for the gateway named oldName and raises _RenameGatewayMessage with both.
    /// An empty or unchanged name is refused.
    /// </summary>
    public partial class RenameGateway : Form
    {
        public event RenameGatewayMessage _RenameGatewayMessage;

        language.ChinsesEnglish L = new language.ChinsesEnglish();

        public RenameGateway(string oldName, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.Text = label2.Text = L.Modify_gateway_name;
            label1.Text = L.Gateway_Engineering;
            buttonX1.Text = L.Protocol_Template_sure;
            buttonX2.Text = L.Protocol_Template_cancel;
            textBox1.Text = oldName;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string name = textBox2.Text.Trim();
            if (name == "")
            {
                MessageBox.Show(L.Incorrect_information_added);
                return;
            }
            // Only an exact match with the old name counts as unchanged; the comparison is
            // case-sensitive.
            if (name == textBox1.Text)
            {
                MessageBox.Show(name + L.duplicates);
                return;
            }
            // The old name is taken from the read-only box, which holds oldName exactly as given.
            _RenameGatewayMessage?.Invoke(textBox1.Text, name);
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
