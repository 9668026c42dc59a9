/*
 * Lets the user pick a file and passes its full path and bare file name to the _UpdateTemp
 * subscriber. It then closes with DialogResult.OK, so the opener can tell a send from a cancel.
 * The constructor replaces the designer captions with localized texts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    /// <summary>Picks a TLS certificate file and hands it to the template sender (_UpdateTemp).</summary>
    public partial class TLS : Form
    {
        public event Tcp.UpdateTemp _UpdateTemp;

        public TLS()
        {
            InitializeComponent();
            language_FirewareUpdate lf = new language_FirewareUpdate();
            this.Text = new ChinsesEnglish().Importing_TLS_Certificates;
            label1.Text = lf.file_name;
            buttonX1.Text = lf.Select;
            buttonX2.Text = new language_TempDelete().Send;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK) textBox1.Text = dialog.FileName;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            string path = textBox1.Text.Trim();
            // A blank or missing path does nothing and keeps the dialog open.
            if (!File.Exists(path)) return;
            _UpdateTemp(path, Path.GetFileName(path));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
