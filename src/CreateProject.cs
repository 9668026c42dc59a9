using System;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Asks for a project name. A new project is reported through _createproject; in save-as mode
    /// the name goes to _saveAgain only, so the open project is kept.
    /// </summary>
    public partial class CreateProject : Form
    {
        public event createproject _createproject;
        public event Action<string> _saveAgain;

        language.language_createproject L = new language.language_createproject();
        language.ChinsesEnglish LL = new language.ChinsesEnglish();
        bool saveAs;

        public CreateProject(bool sign) : this(sign, false) { }

        public CreateProject(bool sign, bool saveAs)
        {
            InitializeComponent();
            L.sign = LL.sign = sign;
            this.saveAs = saveAs;
            this.Text = saveAs ? L.themesave : L.theme;
            label1.Text = L.Project_Name;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text.Trim();
            if (name == "")
            {
                MessageBox.Show(LL.Incorrect_information_added);
                return;
            }
            if (saveAs) _saveAgain?.Invoke(name);
            else _createproject?.Invoke(name);
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
