using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Lists the project folders it is given, in their order, with one tick. name stays "" when
    /// the dialog is cancelled or nothing is ticked; row is the ticked folder's index.
    /// </summary>
    public partial class SelectProject : Form
    {
        public string name = "";
        public int row = 0;

        language.language_SelectProject L = new language.language_SelectProject();

        public SelectProject(DirectoryInfo[] dir, bool sign)
        {
            InitializeComponent();
            dataGridViewX1.Rows.Add(dir.Length);
            for (int i = 0; i < dir.Length; i++)
                dataGridViewX1.Rows[i].Cells[0].Value = dir[i].Name;
            L.sign = sign;
            this.Text = L.Project_dis;
            Column1.HeaderText = L.Project_name;
            Column2.HeaderText = L.sel;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
        }

        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A tick in the select column clears the others.
            if (e.ColumnIndex == 1)
            {
                for (int j = 0; j < dataGridViewX1.Rows.Count; j++)
                    if (j != e.RowIndex) dataGridViewX1.Rows[j].Cells[1].Value = false;
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            dataGridViewX1.EndEdit();
            for (int j = 0; j < dataGridViewX1.Rows.Count; j++)
            {
                if (Convert.ToBoolean(dataGridViewX1.Rows[j].Cells[1].Value))
                {
                    name = dataGridViewX1.Rows[j].Cells[0].Value.ToString();
                    row = j;
                    this.Close();
                    return;
                }
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
