/*
 * Shows the caller's list of names as grid rows with a checkbox column and reports the confirmed
 * choice through the public fields name, row and sign_send. Load relabels the form from L and
 * resets sign_send to false. Confirm scans for a checked row and closes the form, and cancel
 * closes it with sign_send false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp2.DebugInfoTime
{
    public partial class SelectGateway : Form
    {
        public string name = "";
        public int row = 0;  


        language.language_SelectGateway L = new language.language_SelectGateway();
        public bool sign_send = false;
        public SelectGateway(List<string> dir,bool sign)
        {
            InitializeComponent(); 
            // One row per entry in dir, in the same order; an empty dir leaves the grid empty.
            if (dir.Count > 0) dataGridViewX1.Rows.Add(dir.Count);
            for (int i=0;i<dir.Count;i++)
                dataGridViewX1.Rows[i].Cells[0].Value = dir[i];
           
            L.sign = sign;
        }
 

        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
           
            if (e.ColumnIndex == 1)
            {
                // A click on any cell of the checkbox column first writes the string "false" into
                // that column on every row.
                for (int count = dataGridViewX1.Rows.Count, j = 0; j < count; j++)
                {
                    dataGridViewX1.Rows[j].Cells[1].Value = "false"; 
                }
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            for (int count = dataGridViewX1.Rows.Count, j = 0; j < count; j++)
            {
                // The value is compared as text, so a bool true and the strings "true" or "True"
                // all count as checked; a null value fails the test through ?. without throwing.
                if (dataGridViewX1.Rows[j].Cells[1].Value?.ToString() == "true" || dataGridViewX1.Rows[j].Cells[1].Value?.ToString() == "True")
                {
                    name = dataGridViewX1.Rows[j].Cells[0].Value.ToString();
                    row = j;
                    sign_send = true;
                    // Close does not exit the loop, so if several rows are checked, the last one
                    // sets name and row; with none checked, the form stays open.
                    this.Close();
                }
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            sign_send = false;
            this.Close();
        }

        private void SelectGateway_Load(object sender, EventArgs e)
        {
            this.Text = L.Gateway_dis;
            Column1.HeaderText = L.Gateway_name;
            Column2.HeaderText = L.sel;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            sign_send = false;
        }
    }
}
