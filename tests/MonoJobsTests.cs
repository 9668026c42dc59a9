using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsFormsApp2.Retransmission;
using Xunit;
using static WindowsFormsApp2.Tests.Form1JobsTests;

namespace WindowsFormsApp2.Tests
{
    /// <summary>Jobs that failed when run under Mono (issue 12).</summary>
    public class MonoJobsTests
    {
        /// <summary>
        /// Jobs 21, 24, 43: a grid the user had clicked is redrawn, then the user moves on. Its first
        /// cell keeps what the redraw wrote (no empty edit box is left on it to be committed).
        /// </summary>
        [Fact]
        public void First_cell_of_a_redrawn_grid_keeps_its_value_when_the_grid_had_focus()
        {
            using (var h = new Form1Harness())
            {
                NewProject(h, "P");
                NewGateway(h, "GW", 1, 0);
                TreeView tree = h.Get<TreeView>("treeView1");
                void Redraw(string grid, Action draw)
                {
                    h.Get<DataGridView>(grid).Focus();
                    draw();
                    tree.Focus();
                    Application.DoEvents();
                }
                ClickNode(tree, Node(tree, "GW"));
                Redraw("dataGridViewX1", () => ClickNode(tree, Node(tree, "GW")));
                Assert.Equal("rs485_1", h.Get<DataGridView>("dataGridViewX1").Rows[0].Cells[0].Value);

                ClickNode(tree, Node(tree, "GW", "rs485_1"));
                h.Click("toolStripMenuItem2");
                Redraw("dataGridViewX2", () => ClickNode(tree, Node(tree, "GW", "rs485_1")));
                Assert.Equal("1", h.Get<DataGridView>("dataGridViewX2").Rows[0].Cells[0].Value?.ToString());

                h.Call("frm_AddTrans", new Trans { port = "", proto = "", parlist = "", varList = new List<VarListItem>() });
                Redraw("dataGridViewX7", () => h.Call("DrawShowTranNow"));
                Assert.Equal("trans1", h.Get<DataGridView>("dataGridViewX7").Rows[0].Cells[0].Value);
            }
        }
    }
}
