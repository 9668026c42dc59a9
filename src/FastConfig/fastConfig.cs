/*
 * Quick setup collects a project name and then either an existing folder to import or a new
 * gateway with its model, ports, devices and forwarding schemes. Typing a model rebuilds the port
 * grid from Ports and PortType, filling each row with the defaults in Param and the first protocol
 * template for that port type. On save, buttonX1_Click either raises _createproject and then
 * _ImportFile, or calls Create, which validates the grids and raises its events in a fixed order.
 * signSave is set true only just before a successful save closes the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2.FastConfig
{
    /// <summary>
    /// Quick setup: project, gateway and model, collection ports and devices, forwarding schemes,
    /// or the import of an existing folder, handed to Form1 through the events when saved.
    /// </summary>
    public partial class fastConfig : Form
    {
        public event createproject _createproject;
        public event CreateGatewayMessage _CreateGatewayMessage;
        public event AddGatherInfo _AddGatherInfo;
        public event AddTranInfo _AddTranInfo;
        public event ImportFile _ImportFile;
        public event TransfDelegate_AddDevice_All TransfDelegate_AddDeviceEvent_All;
        public bool signSave = false;
        public string ProjectName = "";
        public string GatewayName = "";
        private ChinsesEnglish L = new ChinsesEnglish();
        private language_Network_port_configuration Ln = new language_Network_port_configuration();
        /// <summary>
        /// Maps a port type such as "rs485" to its protocol template names; it may be null, which
        /// textBox3_TextChanged checks for.
        /// </summary>
        private Dictionary<string, List<string>> protocols;
        // Port settings by port type, with the keys frm_AddGatherInfo reads and Form1's defaults.
        private static readonly Dictionary<string, string> Param = new Dictionary<string, string>
        {
            { "rs485", "baud=9600,dataBits=8,pority=0,stop=1" },
            { "eth", "gateway=192.168.1.1,ip=192.168.1.136,mac=4c.4b.f9.11.00.01,mask=255.255.255.0,dhcp=true" },
            { "lora", "freq=470,sf=9,bw=500" },
            { "hplc", "netPass=,addr=,tralevel=15,carrier=411" },
            { "wifi", "ssid=,password=,mode=station,gateway=192.168.6.1,ip=192.168.6.100,mask=255.255.255.0,dhcp=false" },
            { "gsm", "apn=,apn_name=,apn_password=,gateway=192.168.6.1,ip=192.168.6.100" },
        };

        public fastConfig(bool sign, Dictionary<string, List<string>> protocols)
        {
            InitializeComponent();
            // Both language objects get the same flag before any caption is read, so every caption
            // below comes out in one language.
            L.sign = Ln.sign = sign;
            this.protocols = protocols;
            Text = L.Fast_Configuration;
            tabPage1.Text = L.Basic_parameters;
            tabPage2.Text = L.Acquisition;
            tabPage3.Text = L.Retransmission;
            label1.Text = L.Project_Name;
            label2.Text = L.New_Gateway;
            label3.Text = Ln.Gateway;
            label4.Text = L.Import_Project;
            Column1.HeaderText = Column5.HeaderText = L.Port_Name;
            Column2.HeaderText = L.Enable;
            Column3.HeaderText = L.Protocol_Template;
            Column4.HeaderText = L.Port_Parameters;
            Column6.HeaderText = L.Device_Name;
            Column7.HeaderText = L.Device_Address;
            Column8.HeaderText = L.Port_Template;
            Column9.HeaderText = L.Forwarding_scheme_name;
            Column10.HeaderText = L.Forwarding_statue;
            Column11.HeaderText = L.Forwarding_port_name;
            Column12.HeaderText = L.Forwarding_Protocol_Template;
            Column13.HeaderText = L.Forwarding_scheme_other;
            buttonX1.Text = L.Save_Project;
        }

        /// <summary>The ports frm_CreateGatewayMessage makes from a model ("X-2E4S-LR"), or null when it cannot parse it.</summary>
        private static List<string> Ports(string model)
        {
            try
            {
                // Example "X-2E4S-LR": s[1] is "2E4S", so eth = 2 and rs = 4, giving
                // rs485_1..rs485_4, eth1, eth2, then lora. A missing segment, non-numeric text or
                // a count above 255 throws in Convert.ToByte or the indexing, and the catch turns
                // that into null.
                string[] s = model.Split('-');
                int eth, rs;
                if (s[1].Contains("E"))
                {
                    eth = Convert.ToByte(s[1].Split('E')[0]);
                    rs = Convert.ToByte(s[1].Split('E')[1].Split('S')[0]);
                }
                else
                {
                    rs = Convert.ToByte(s[1].Split('S')[0]);
                    // With no "E" segment, one eth port exists only for the model DALVEREX100 with
                    // exactly three segments and "CE" as the third, e.g. "DALVEREX100-4S-CE".
                    eth = s[0] == "DALVEREX100" && s.Length == 3 && s[2] == "CE" ? 1 : 0;
                }
                List<string> ports = Enumerable.Range(1, rs).Select(i => "rs485_" + i).Concat(Enumerable.Range(1, eth).Select(i => "eth" + i)).ToList();
                // These suffixes are matched anywhere in the whole model string, not only in the
                // last segment.
                foreach (string[] x in new[] { new[] { "LR", "lora" }, new[] { "HPLC", "hplc" }, new[] { "WF", "wifi" }, new[] { "4G", "gsm" } })
                    if (model.Contains(x[0])) ports.Add(x[1]);
                return ports;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// "rs485_3" gives "rs485" and "eth1" gives "eth". Other names pass through unchanged and
        /// must be a Param key for the lookups that follow.
        /// </summary>
        private static string PortType(string port) => port.StartsWith("rs") ? "rs485" : port.StartsWith("eth") ? "eth" : port;

        /// <summary>
        /// The new-row placeholder is skipped, and null cells become "" through Convert.ToString,
        /// so the callers' empty checks compare against "".
        /// </summary>
        private static List<string[]> Rows(DataGridView g) => g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value).Trim()).ToArray()).ToList();

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            // The device grid is cleared too, because its port choices in Column5 depend on the
            // model.
            dataGridViewX1.Rows.Clear();
            dataGridViewX2.Rows.Clear();
            Column5.Items.Clear();
            foreach (string p in Ports(textBox3.Text.Trim()) ?? new List<string>())
            {
                string t = PortType(p);
                // Rows.Add returns the new row's index, and cell 2 is the protocol template combo.
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dataGridViewX1.Rows[dataGridViewX1.Rows.Add(p, false, null, Param[t])].Cells[2];
                List<string> list = null;
                // A port type with no key or an empty list leaves the template cell empty.
                if (protocols != null && protocols.TryGetValue(t, out list) && list.Count > 0)
                {
                    cell.Items.AddRange(list.ToArray());
                    cell.Value = list[0];
                }
                // wifi and gsm ports are never offered as ports for devices.
                if (t != "wifi" && t != "gsm") Column5.Items.Add(p);
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog f = new FolderBrowserDialog { Description = L.Select_the_folder })
                if (f.ShowDialog() == DialogResult.OK) textBox4.Text = f.SelectedPath;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            ProjectName = textBox1.Text.Trim();
            string path = textBox4.Text.Trim();
            if (ProjectName == "")
            {
                MessageBox.Show(L.Project_not_created);
                return;
            }
            if (path != "")
            {
                // frm_ImportFile names the gateway after the SYS.json file it finds.
                string[] sys = Directory.Exists(path) ? Directory.GetFiles(path, "*SYS.json*", SearchOption.AllDirectories) : new string[0];
                if (sys.Length == 0)
                {
                    MessageBox.Show("SYS.json" + L.file_doesnot_exist);
                    return;
                }
                GatewayName = Path.GetFileName(sys[0]);
                // The project is announced before the import so that the import has a project to
                // land in.
                _createproject?.Invoke(ProjectName);
                _ImportFile?.Invoke(path);
            }
            else if (!Create()) return;
            signSave = true;
            Close();
        }

        private bool Create()
        {
            GatewayName = textBox2.Text.Trim();
            string model = textBox3.Text.Trim();
            List<string[]> dev = Rows(dataGridViewX2), tr = Rows(dataGridViewX3);
            // The checks run in order and the first that fails gives the message. Device rows hold
            // port, name, address and template; the address must parse as an int. Duplicate scheme
            // names must be caught here, because ToDictionary further down throws on a duplicate
            // key.
            string msg = GatewayName == "" ? L.Gateway_not_created
                : Ports(model) == null ? L.Incorrect_information_added
                : dev.Any(r => r[0] == "" || r[1] == "" || r[3] == "" || !int.TryParse(r[2], out _)) || tr.Any(r => r[0] == "") ? L.parameters_filled
                : dev.GroupBy(r => r[1]).Any(g => g.Count() > 1) ? L.Device_Name + L.duplicates
                : tr.GroupBy(r => r[0]).Any(g => g.Count() > 1) ? L.Forwarding_scheme_name + L.duplicates : null;
            if (msg != null)
            {
                MessageBox.Show(msg);
                return false;
            }
            // The same timestamp fills two fields of the gateway message.
            string now = DateTime.Now.ToString("yyyy-MM-dd hh:mm");
            _createproject?.Invoke(ProjectName);
            _CreateGatewayMessage?.Invoke(new[] { GatewayName, "1.0", now, now }, new[] { GatewayName, "", model, "", "", "", "", "", "" });

            Dictionary<string, Dictionary<string, string>> info = new Dictionary<string, Dictionary<string, string>>();
            foreach (string[] r in Rows(dataGridViewX1))
            {
                Dictionary<string, string> d = new Dictionary<string, string> { { "Enable", r[1] }, { "Agreement", r[2] } };
                // Defaults come first, then the row's text, so a key the user typed wins. For
                // example "baud=9600,..." followed by ",baud=115200" leaves baud at 115200. Parts
                // with no "=" are dropped, while "netPass=" is kept with an empty value.
                foreach (string[] kv in (Param[PortType(r[0])] + "," + r[3]).Split(',').Select(x => x.Split('=')).Where(x => x.Length == 2))
                    d[kv[0].Trim()] = kv[1].Trim();
                info[r[0]] = d;
            }
            // Devices are numbered 1.. across the gateway; frm_addTranDev takes that number as devId.
            Dictionary<string, Dictionary<int, Gateway_port_list_device>> portDev = new Dictionary<string, Dictionary<int, Gateway_port_list_device>>();
            Dictionary<string, List<List<string>>> tranDev = new Dictionary<string, List<List<string>>>();
            // Ids run across the whole grid, not per port. For devices on ports A, B, A the ids
            // are 1, 2, 3, and port A holds 1 and 3.
            for (int i = 0; i < dev.Count; i++)
            {
                string[] r = dev[i];
                if (!portDev.ContainsKey(r[0]))
                {
                    portDev[r[0]] = new Dictionary<int, Gateway_port_list_device>();
                    // For each port, list 0 holds device names and list 1 holds their ids, kept in
                    // the same order.
                    tranDev[r[0]] = new List<List<string>> { new List<string>(), new List<string>() };
                }
                portDev[r[0]][i + 1] = new Gateway_port_list_device((i + 1).ToString(), r[1], "0", r[2], "1", r[3], null);
                tranDev[r[0]][0].Add(r[1]);
                tranDev[r[0]][1].Add((i + 1).ToString());
            }
            _AddGatherInfo?.Invoke(info, portDev);
            // Scheme columns are name, enabled ("True" when checked), port, protocol and other
            // parameters. Each scheme starts with an empty variable list.
            _AddTranInfo?.Invoke(tr.ToDictionary(r => r[0], r => new Trans { on_off = r[1] == "True", port = r[2], proto = r[3], parlist = r[4], varList = new List<VarListItem>() }));
            TransfDelegate_AddDeviceEvent_All?.Invoke(tranDev);
            return true;
        }
    }
}
