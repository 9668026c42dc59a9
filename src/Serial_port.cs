using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// Port settings: add a network port "eth1:n", edit one port (one row per field of the 23-entry
    /// array in the order of Get_Gateway_Serial_port), or switch all ports on/off in a table.
    /// Form1 reads the static results after ShowDialog.
    /// </summary>
    public partial class Serial_port : Form
    {
        /// <summary>The edited port array; [20] is the template, "NULL" for none.</summary>
        public static string[] Message;
        /// <summary>Table mode: port key → its array with [1] (enabled) as ticked.</summary>
        public static Dictionary<string, string[]> _dict = new Dictionary<string, string[]>();
        /// <summary>true when OK closed the dialog.</summary>
        public static bool key;
        /// <summary>true: the template is taken anew from the library; false: the gateway's copy is kept.</summary>
        public static bool sign_sel_templateOrProject;

        language.language_serialport L = new language.language_serialport();
        string[] msg;
        int style;
        // Message index and kind of each row: r read-only, b tick, s text, u ushort, i int, f float, p protocol, t template.
        List<KeyValuePair<int, char>> rows = new List<KeyValuePair<int, char>>();
        Dictionary<string, string[]> ports;
        string limit;

        /// <summary>Adds a network port: at most 8 eth1 ports; the one eth2 port does not count.</summary>
        public Serial_port(string[] msg, bool eth2, int eth1, int eth2Num, bool add, string gateway, List<string> protocols, bool sign)
            : this(msg, add, 1, gateway, protocols, sign)
        {
            dataGridViewX1.Rows[0].Cells[1].Value = "eth1:" + (eth1 + 1);
            if (eth1 >= 8)
                limit = new language.ChinsesEnglish { sign = sign }.network_ports_num;
        }

        /// <summary>Edits one port; style 0 rs485, 1 eth, 2 lora, 3 hplc.</summary>
        public Serial_port(string[] msg, bool modify, int style, string gateway, List<string> protocols, bool sign)
        {
            Init(sign);
            this.msg = msg;
            this.style = style;
            Text = L.Configuration + " " + gateway + " " + msg[0];
            dataGridViewX2.Visible = false;
            Add(0, L.Port, 'r'); Add(1, L.Enable, 'b'); Add(7, L.Custom, 's'); Add(8, L.protocol, 'p', protocols.ToArray());
            switch (style)
            {
                case 0: Add(2, L.Baud, 'i'); Add(3, L.Databits, 'u'); Add(4, L.checkbit, 'u'); Add(5, L.stopbit, 'f'); break;
                case 1: Add(2, L.Gateway, 's'); Add(3, "IP", 's'); Add(4, "MAC", 's'); Add(5, L.Subnet_Mask, 's'); Add(6, "DHCP", 'b'); Add(18, "TCP IP", 's'); Add(19, "TCP Port", 'u'); break;
                case 2: Add(2, L.Transmission_frequency, 'f'); Add(3, L.Expansion_factor, 'u'); Add(4, L.Signal_bandwidth, 'u'); break;
                case 3: Add(2, "netPass", 's'); Add(3, "tralevel", 'u'); Add(4, "carrier", 'u'); break;
            }
            Add(9, L.protocol_Configuration_File, 's'); Add(10, L.Running_interval, 'u'); Add(11, L.Waiting_for_reply_time, 'u');
            Add(12, L.resend_times, 'u'); Add(13, L.Save_message, 'b'); Add(14, L.message_storage_path, 's');
            Add(15, L.Message_parsing, 'b'); Add(16, L.Save_Historical, 'b'); Add(17, L.Save_every, 'u');
            // The names Read_xls_side loads into "templates".
            string lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "iot设备模板");
            Add(20, L.Template, 't', new[] { "NULL" }.Concat(Directory.Exists(lib) ? Directory.GetFiles(lib).Select(Path.GetFileName) : new string[0]).ToArray());
            Add(21, L.Maximum, 's');
        }

        /// <summary>The table of all ports with their switch.</summary>
        public Serial_port(Dictionary<string, string[]> ports, bool sign)
        {
            Init(sign);
            this.ports = ports;
            Text = L.Configuration;
            dataGridViewX1.Visible = radioButton1.Visible = radioButton2.Visible = false;
            foreach (var p in ports)
                dataGridViewX2.Rows.Add(p.Key, p.Value[7], p.Value[8], On(p.Value[1]));
        }

        void Init(bool sign)
        {
            InitializeComponent();
            // Made now, while no cell is open: Mono makes it on the first combo cell edit and rebinds
            // the grid then, which ends that edit with an empty value.
            BindingContext = new BindingContext();
            L.sign = sign;
            key = false;
            buttonX1.Text = L.Sure;
            buttonX2.Text = L.Cancel;
            radioButton1.Text = L.Template_Library;
            radioButton2.Text = L.Gateway_Library;
            Column3.HeaderText = L.Port;
            Column4.HeaderText = L.Custom;
            Column5.HeaderText = L.protocol;
            Column6.HeaderText = L.Enable;
        }

        static bool On(object v) => bool.TryParse(Convert.ToString(v), out bool b) && b;

        void Add(int index, string caption, char kind, string[] items = null)
        {
            rows.Add(new KeyValuePair<int, char>(index, kind));
            string v = msg[index] ?? "";
            DataGridViewRow r = dataGridViewX1.Rows[dataGridViewX1.Rows.Add(caption.Replace("\r\n", ""), v)];
            if (kind == 'b')
            {
                r.Cells[1] = new DataGridViewCheckBoxCell();
                r.Cells[1].Value = On(v);
            }
            else if (items != null)
            {
                if (kind == 't' && v == "") v = "NULL";
                DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                c.Items.AddRange(items.Contains(v) ? items : items.Concat(new[] { v }).ToArray());
                r.Cells[1] = c;
                c.Value = v;
            }
            r.Cells[1].ReadOnly = kind == 'r';
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (limit != null)
            {
                MessageBox.Show(limit);
                return;
            }
            if (ports != null)
            {
                dataGridViewX2.EndEdit();
                _dict = new Dictionary<string, string[]>();
                foreach (DataGridViewRow r in dataGridViewX2.Rows)
                {
                    string[] m = (string[])ports[r.Cells[0].Value.ToString()].Clone();
                    m[1] = On(r.Cells[3].Value).ToString();
                    _dict.Add(r.Cells[0].Value.ToString(), m);
                }
                key = true;
                Close();
                return;
            }
            dataGridViewX1.EndEdit();
            string[] a = (string[])msg.Clone();
            for (int i = 0; i < rows.Count; i++)
            {
                object v = dataGridViewX1.Rows[i].Cells[1].Value;
                char k = rows[i].Value;
                string s = k == 'b' ? On(v).ToString() : Convert.ToString(v).Trim();
                if ((k == 'u' && !ushort.TryParse(s, out _)) || (k == 'i' && !int.TryParse(s, out _))
                    || (k == 'f' && !float.TryParse(s, out _)) || ((k == 'p' || k == 't' || k == 'r') && s == ""))
                {
                    MessageBox.Show(L.check_data_fill);
                    return;
                }
                a[rows[i].Key] = s;
            }
            // With parity on, the data bits count the parity bit.
            if (style == 0 && a[4] != "0" && a[3] != "9")
            {
                MessageBox.Show(L.Databits_info);
                return;
            }
            Message = a;
            sign_sel_templateOrProject = radioButton1.Checked;
            key = true;
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
