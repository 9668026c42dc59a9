/*
 * Edits a gateway's name and model in a dialog. Given existing data, the constructor splits the
 * stored product string back into the model box, the two count boxes and the option ticks. OK
 * joins them again through Model and passes both arrays to the subscriber before closing. The
 * extra field carries unrecognised model parts from the constructor to Model, so they survive a
 * round trip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;

namespace WindowsFormsApp2
{
    /// <summary>
    /// New gateway, or a change of an existing gateway's name and model. The model string is
    /// "&lt;model&gt;-[nE]mS" with "-LR", "-HPLC", "-WF" and "-4G" for the ticked options; Form1 builds
    /// the ports from it. The header and basic arrays go to _CreateGatewayMessage.
    /// </summary>
    public partial class Network_port_configuration : Form
    {
        public event CreateGatewayMessage _CreateGatewayMessage;

        language.language_Network_port_configuration L = new language.language_Network_port_configuration();
        HeadInfo info;
        Basic basic;
        // Parts of the old model after the counts that are no option here; they are kept.
        string extra = "";

        public Network_port_configuration(bool isNew, bool sign) : this(isNew, sign, null, null) { }

        public Network_port_configuration(bool isNew, bool sign, HeadInfo info, Basic basic)
        {
            InitializeComponent();
            L.sign = sign;
            this.Text = isNew ? L.Create_Gateway : L.Gateway;
            label1.Text = L.Project;
            label2.Text = L.Gateway;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            this.info = info;
            this.basic = basic;
            // The two-argument constructor passes null for both, which leaves the fields empty for
            // a new gateway; info is only read past this check.
            if (basic == null) return;
            textBox1.Text = info.confName;
            string[] p = (basic.product ?? "").Split('-');
            textBox2.Text = p[0];
            string s = p.Length > 1 ? p[1] : "";
            int n;
            // For "2E8S" the part before E gives 2, capped at 2; a part with no E, such as "8S",
            // leaves 0.
            numericUpDown2.Value = s.Contains("E") && int.TryParse(s.Split('E')[0], out n) ? Math.Min(n, 2) : 0;
            // With no E, IndexOf gives -1, so the substring starts at 0; "2E8S" yields "8", capped
            // at 8, and an unparsable part leaves the box at its designer value.
            if (int.TryParse(s.Substring(s.IndexOf('E') + 1).Split('S')[0], out n)) numericUpDown1.Value = Math.Min(n, 8);
            for (int i = 2; i < p.Length; i++)
            {
                CheckBox c = Options().FirstOrDefault(x => (string)x.Tag == p[i]);
                if (c != null) c.Checked = true;
                else extra += "-" + p[i];
            }
        }

        CheckBox[] Options() => new[] { checkBox1, checkBox2, checkBox3, checkBox4 };

        string Model()
        {
            // With model "GW", counts 2 and 4 and nothing ticked, this gives "GW-2E4S"; ticked
            // tags follow in checkbox order, then extra.
            string m = textBox2.Text.Trim() + "-" + (numericUpDown2.Value > 0 ? numericUpDown2.Value + "E" : "") + numericUpDown1.Value + "S";
            foreach (CheckBox c in Options())
                if (c.Checked) m += "-" + c.Tag;
            return m + extra;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text.Trim(), model = textBox2.Text.Trim();
            // A dash in the model would split into extra parts when the constructor parses the
            // string again.
            if (name == "" || model == "" || model.Contains("-"))
            {
                MessageBox.Show(L.Incorrect_file_information);
                return;
            }
            string now = DateTime.Now.ToString("yyyy-MM-dd hh:mm");
            string[] head = { name, info?.confVer ?? "1.0", info?.confCreate ?? now, now };
            // When editing, location, serial, versions and the other fields pass through
            // unchanged; a new gateway gets empty strings and the local base UTC offset in hours,
            // for example "8".
            string[] b = { name, basic?.location ?? "", Model(), basic?.serial ?? "", basic?.country ?? "",
                basic?.utc ?? TimeZoneInfo.Local.BaseUtcOffset.TotalHours.ToString(), basic?.verBootload ?? "", basic?.verAapp ?? "", basic?.orderSN ?? "" };
            _CreateGatewayMessage?.Invoke(head, b);
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
