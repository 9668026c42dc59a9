using System;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Administrator password prompt. The typed text goes to _SetSecret as it is; the caller
    /// decides what it unlocks.
    /// </summary>
    public partial class Secret : Form
    {
        public event Action<string> _SetSecret;

        language.language_Secret L = new language.language_Secret();

        public Secret(bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.Text = L.administrator;
            label1.Text = L.password;
            buttonX1.Text = L.Sure;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            _SetSecret?.Invoke(textBox1.Text);
            this.Close();
        }
    }
}
