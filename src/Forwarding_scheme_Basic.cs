/*
 * Edits forwarding protocol templates and one forwarding scheme's basic settings in a single grid
 * of name, value and description rows. Each constructor calls Init first, so the controls exist
 * and the template list is loaded before either mode changes them. Templates are read with Read,
 * shown through Fill and, on OK, either saved back to a JSON file or folded into a new Trans. The
 * Trans path keeps only names and values and looks descriptions up again from the chosen template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Forwarding protocol templates and a scheme's basics. A template is a list of parameters
    /// (name, value, description) kept as "&lt;name&gt;.json" in Config\ProtocolTemplate of the program
    /// folder: (true, sign) creates one, (false, sign) shows them. With a Trans it edits the scheme's
    /// switch, port and protocol template, whose values become parlist "name:value;"; OK raises
    /// _ModifyTrans.
    /// </summary>
    public partial class Forwarding_scheme_Basic : Form
    {
        public event ModifyTrans _ModifyTrans;

        /// <summary>
        /// Init, Read and the save path all build file names from this one folder, so a template's
        /// name is its file name without ".json".
        /// </summary>
        static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "ProtocolTemplate");
        language.language_Forwarding_scheme_Basic L = new language.language_Forwarding_scheme_Basic();
        Trans trans;
        /// <summary>
        /// Only matters when there is no Trans: it decides whether OK saves a file or just closes.
        /// </summary>
        bool create;

        public Forwarding_scheme_Basic(bool create, bool sign)
        {
            Init(sign);
            this.create = create;
            Text = create ? L.Create_protocol_template : L.Protocol_Template;
            label2.Visible = comboBox2.Visible = checkBox1.Visible = false;
            if (create)
                return;
            // In view mode the list becomes pick-only and the grid read-only, and selecting index
            // 0 raises comboBox1_SelectedIndexChanged, which fills the grid from the first file.
            // With no files the grid stays empty.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            dataGridViewX1.ReadOnly = true;
            buttonX3.Visible = buttonX4.Visible = false;
            if (comboBox1.Items.Count > 0)
                comboBox1.SelectedIndex = 0;
        }

        public Forwarding_scheme_Basic(Trans t, bool sign, string deviceStyle)
        {
            Init(sign);
            trans = t;
            Text = L.Protocol_Template;
            label1.Text = L.Protocol;
            buttonX3.Visible = buttonX4.Visible = false;
            // Only the value column stays editable, because names and descriptions come from the
            // scheme and its template.
            Column1.ReadOnly = Column3.ReadOnly = true;
            checkBox1.Checked = t.on_off;
            // The network ports of the gateway model, as Form1 reads it ("X-2E4S-4G").
            deviceStyle = deviceStyle ?? "";
            string[] m = deviceStyle.Split('-');
            int eth = 0;
            // For example, the middle part "2E4S" splits at 'E' to "2", so eth1 and eth2 are
            // listed. If the text before 'E' is not a number, TryParse leaves eth at 0 and no eth
            // entries are added.
            if (m.Length > 1 && m[1].Contains("E"))
                int.TryParse(m[1].Split('E')[0], out eth);
            comboBox2.Items.AddRange(Enumerable.Range(1, eth).Select(i => "eth" + i).ToArray());
            if (deviceStyle.Contains("4G")) comboBox2.Items.Add("gsm");
            if (deviceStyle.Contains("WF")) comboBox2.Items.Add("wifi");
            comboBox2.Text = t.port;
            // Fill runs after the protocol text is set, so the scheme's own values replace any
            // template rows that selecting the protocol loads.
            comboBox1.Text = t.proto;
            List<string[]> tpl = Read(t.proto);
            Fill((t.parlist ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split(new[] { ':' }, 2))
                .Select(kv => new[] { kv[0], kv.Length > 1 ? kv[1] : "", tpl.FirstOrDefault(r => r[0] == kv[0])?[2] }));
        }

        void Init(bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            label1.Text = L.Protocol_Template;
            label2.Text = L.Port;
            checkBox1.Text = L.Enable;
            Column1.HeaderText = L.Name;
            Column2.HeaderText = L.Data;
            Column3.HeaderText = L.Describe;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            buttonX3.Text = L.Add_parameter;
            buttonX4.Text = L.Delete_Parameter;
            // If the folder does not exist yet, the list stays empty rather than failing.
            if (Directory.Exists(Dir))
                comboBox1.Items.AddRange(Directory.GetFiles(Dir, "*.json").Select(Path.GetFileNameWithoutExtension).ToArray());
        }

        /// <summary>
        /// Returns an empty list when the file is missing, so callers can look up rows without
        /// checking. Each array follows the grid's column order: name, value, description.
        /// </summary>
        static List<string[]> Read(string name)
        {
            string f = Path.Combine(Dir, name + ".json");
            return File.Exists(f) ? JsonConvert.DeserializeObject<List<string[]>>(File.ReadAllText(f)) : new List<string[]>();
        }

        void Fill(IEnumerable<string[]> rows)
        {
            // Clearing first keeps a second template selection from adding to the first one's
            // rows.
            dataGridViewX1.Rows.Clear();
            foreach (string[] r in rows)
                dataGridViewX1.Rows.Add(r);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill(Read(comboBox1.SelectedItem.ToString()));
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so its typed value is included in the rows read
            // below.
            dataGridViewX1.EndEdit();
            List<string[]> rows = dataGridViewX1.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value).Trim()).ToArray()).ToList();
            string name = comboBox1.Text.Trim();
            if (trans != null)
                _ModifyTrans?.Invoke(new Trans { on_off = checkBox1.Checked, port = comboBox2.Text.Trim(), proto = name,
                    parlist = string.Concat(rows.Select(r => r[0] + ":" + r[1] + ";")), varList = trans.varList });
            else if (create)
            {
                try
                {
                    // A blank template name or an unnamed parameter goes through the same catch as
                    // file errors: it shows the export-failure message and leaves the form open.
                    if (name == "" || rows.Any(r => r[0] == ""))
                        throw new ArgumentException();
                    string f = Path.Combine(Dir, name + ".json");
                    if (File.Exists(f) && MessageBox.Show(L.overwriteit, "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                    Directory.CreateDirectory(Dir);
                    File.WriteAllText(f, JsonConvert.SerializeObject(rows));
                    MessageBox.Show(L.Export_completed);
                }
                catch (Exception)
                {
                    MessageBox.Show(L.Export_Exception);
                    return;
                }
            }
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            dataGridViewX1.Rows.Add();
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dataGridViewX1.CurrentRow != null)
                dataGridViewX1.Rows.Remove(dataGridViewX1.CurrentRow);
        }
    }
}
