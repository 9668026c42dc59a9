/*
 * Lets the user read one section of a DALVEREX100's settings over TCP, edit it in a two-column
 * grid and write it back. A Read sends opt "get_<section>" and turns the reply into the section's
 * class, kept in current. Fill then flattens that object into path/value rows. A Write applies
 * each row to a copy of current by its path and checks the result against the class. Only then
 * does it send the copy with opt "set_<section>". The combo box selection, sections and types must
 * agree, and a Read must come before a Write.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.Tcp;

namespace WindowsFormsApp2.DALVEREX100
{
    /// <summary>
    /// Reads and writes the sections of a DALVEREX100 (model 0 = CE/eth, 1 = 4G/gsm, 2 = WIFI/wifi) over TCP.
    /// Each message is the JSON of its class in an AA BB 55 frame, command 0x75, both ways:
    /// {"opt":"get_&lt;section&gt;"} is answered with the section's class, which is sent back with opt "set_&lt;section&gt;"
    /// and answered {"opt":…,"res":1} on success. Fields are shown as name/value rows (lists as JSON arrays,
    /// ed/dcm/rul as the DALVEREX100_DataSwitch labels).
    /// </summary>
    public partial class DALVEREX100_form : Form
    {
        /// <summary>
        /// sections and types are parallel arrays: index i of the combo box picks both the opt
        /// suffix and the class the reply becomes, so they must keep the same order and length.
        /// </summary>
        static readonly string[] sections = { "common", "dev", "mb", "temp", "alarm", "alltime" };
        static readonly Type[] types = { typeof(common), typeof(dalverex100_devinfo), typeof(copydevinfo), typeof(temp), typeof(dalverex100_alarmmessage), typeof(alltime) };
        /// <summary>
        /// model indexes this array, so only the network sub-object of the open model is shown.
        /// </summary>
        static readonly string[] nets = { "eth", "gsm", "wifi" };
        int model;
        TcpClientLink link;
        /// <summary>
        /// The last section read, as an instance of types[i]. It is null until a Read succeeds and
        /// again after the section changes.
        /// </summary>
        object current;
        DALVEREX100_DataSwitch sw = new DALVEREX100_DataSwitch();

        public DALVEREX100_form(int model, int section)
        {
            InitializeComponent();
            this.model = model;
            // model must be 0 to 2, because it indexes both this array and nets.
            Text = "DALVEREX100 " + new[] { "CE", "4G", "WIFI" }[model];
            comboBox1.Items.AddRange(sections);
            comboBox1.SelectedIndex = section;
        }

        private void buttonLink_Click(object sender, EventArgs e)
        {
            // The old link is closed before it is replaced. On any failure link stays null, so
            // Exchange reports that no message came.
            link?.TcpClose();
            link = new TcpClientLink();
            if (!IPAddress.TryParse(textIP.Text, out IPAddress ip) || !int.TryParse(textPort.Text, out int port) || !link.Link(ip, port, 1))
            {
                link = null;
                MessageBox.Show("link failed");
            }
        }

        private JObject Exchange(object msg)
        {
            // The reply payload's length sits in bytes 11 and 12, high byte first, and the payload
            // starts at byte 13. For example, r[11] = 0x01 and r[12] = 0x2C reads 300 bytes from
            // 13. The minimum of 14 bytes keeps the length bytes in range.
            byte[] f = TcpClientLink.BuildMessage(0x75, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg)));
            byte[] r = link?.SendReceive(f, 0x75);
            if (r == null || r.Length < 14) { MessageBox.Show("No message received"); return null; }
            return JObject.Parse(Encoding.UTF8.GetString(r, 13, r[11] << 8 | r[12]));
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            int i = comboBox1.SelectedIndex;
            JObject o = Exchange(new dalverex100_common { opt = "get_" + sections[i] });
            if (o == null) return;
            // Passing the reply through the section class keeps only the fields that class maps.
            current = o.ToObject(types[i]);
            dataGridViewX1.Rows.Clear();
            Fill(JObject.FromObject(current));
            // alltime is read-only here, so Write stays disabled for it.
            buttonWrite.Enabled = sections[i] != "alltime";
        }

        /// <summary>
        /// Each leaf, and each whole array, becomes one row whose first cell is its JSON path, such
        /// as "eth.ip"; Write hands that path back to SelectToken. Strings are shown without quotes
        /// and other values as compact JSON.
        /// </summary>
        private void Fill(JToken t)
        {
            if (t is JObject o)
            {
                // opt is always skipped. Network objects other than nets[model] are skipped only
                // at the top level (o.Parent == null), and nested objects recurse.
                foreach (JProperty p in o.Properties())
                    if (p.Name != "opt" && !(nets.Contains(p.Name) && p.Name != nets[model] && o.Parent == null))
                        Fill(p.Value);
            }
            else
                dataGridViewX1.Rows.Add(t.Path, t is JArray a && Labeled(t) ? new JArray(a.Select(v => ToLabel(t, (int)v))).ToString(Formatting.None)
                    : t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None));
        }

        /// <summary>
        /// The name of the property that owns the token. It is null for array elements and the
        /// root, so those are never labeled.
        /// </summary>
        static string Key(JToken t) => (t.Parent as JProperty)?.Name;

        static bool Labeled(JToken t) => Key(t) == "ed" || Key(t) == "dcm" || Key(t) == "rul";

        /// <summary>
        /// Any key other than ed or dcm falls through to alarm_factor, so callers check Labeled
        /// first. ToCode is the reverse mapping, used by Write.
        /// </summary>
        string ToLabel(JToken t, int v) => Key(t) == "ed" ? sw.TempData_ED(v) : Key(t) == "dcm" ? sw.TempData_dcm(v) : sw.alarm_factor(v);

        int ToCode(JToken t, string s) => Key(t) == "ed" ? sw.TempData_ED(s) : Key(t) == "dcm" ? sw.TempData_dcm(s) : sw.alarm_factor(s);

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            if (current == null) return;
            int i = comboBox1.SelectedIndex;
            JObject root = JObject.FromObject(current);
            try
            {
                foreach (DataGridViewRow r in dataGridViewX1.Rows)
                {
                    // Paths are resolved in a fresh copy of current, so a failed Write leaves
                    // current as it was.
                    JToken old = root.SelectToken((string)r.Cells[0].Value);
                    string s = r.Cells[1].Value?.ToString() ?? "";
                    // Labeled arrays are turned from labels back into codes. String fields take
                    // the text as typed. Other values are parsed as JSON so that numbers, booleans
                    // and arrays keep their type, and text that does not parse is kept as a
                    // string.
                    JToken v;
                    if (old is JArray && Labeled(old)) v = new JArray(JArray.Parse(s).Select(x => ToCode(old, (string)x)));
                    else if (old.Type == JTokenType.String) v = s;
                    else try { v = JToken.Parse(s); } catch (JsonReaderException) { v = s; }
                    old.Replace(v);
                }
                // The round trip through the section class throws on values that do not fit, for
                // example "abc" in an int field. The catch then shows the message and nothing is
                // sent.
                root = JObject.FromObject(root.ToObject(current.GetType()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // opt is set after the round trip, because Fill hid it and the class still holds the
            // read value.
            root["opt"] = "set_" + sections[i];
            JObject o = Exchange(root);
            // Only res 1 counts as success; a missing res shows Failed.
            if (o != null) MessageBox.Show((int?)o["res"] == 1 ? "OK" : "Failed");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing current makes Write do nothing until the new section is read.
            current = null;
            dataGridViewX1.Rows.Clear();
        }

        private void DALVEREX100_form_FormClosing(object sender, FormClosingEventArgs e) => link?.TcpClose();
    }
}
