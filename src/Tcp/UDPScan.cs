/*
 * Scans by opening a fresh UDP object on a free port, sending one discovery frame, and letting
 * timer1 copy the distinct addresses gathered in udp._UdpScan_message.Gateways into the grid. A
 * non-null udp field marks a running scan: Target refuses to connect or save while it is set, and
 * StopScan, called by the timer or by closing, closes the socket and clears it. Connecting hands
 * the chosen IP and the fixed port to the owner's _LinkIP handler and closes the dialog only when
 * that returns true. Saving sends one 0x61 datagram and waits up to 2 s for an answer.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>
    /// LAN scan: sends the discovery datagram (CMD 0x60) to the ScanAddress/ScanPort settings, lists the
    /// gateways that answer (UDP.cs), connects to one through _LinkIP, and sets a gateway's network
    /// parameters and serial number (CMD 0x61).
    /// </summary>
    public partial class UDPScan : Form
    {
        /// <summary>
        /// This event is raised without a null check, so it must be subscribed to before Connect IP
        /// is used.
        /// </summary>
        public event LinkIP _LinkIP;
        private language_UDPScan L = new language_UDPScan();
        private UDP udp;
        private int scanTicks;
        /// <summary>The gateways' TCP port (the one Form1 reports as "port 60003").</summary>
        private const int GatewayPort = 60003;

        public UDPScan(bool sign)
        {
            InitializeComponent();
            L.sign = sign;
        }

        private void UDPScan_Load(object sender, EventArgs e)
        {
            this.Text = L.LAN_scanning;
            label2.Text = L.Local_IP;
            label3.Text = L.Netmask;
            label4.Text = L.default_gateway;
            label5.Text = L.Serial_Number;
            buttonX1.Text = L.Read;
            buttonX2.Text = L.ConnectIP;
            buttonX3.Text = L.Save;
        }

        private static IPEndPoint ScanEndPoint(string address)
        {
            // The one ScanPort setting serves both the scan address and a single chosen gateway; a
            // missing or non-numeric setting throws here.
            return new IPEndPoint(IPAddress.Parse(address), int.Parse(ConfigurationManager.AppSettings["ScanPort"]));
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            dataGridViewX1.Rows.Clear();
            udp = new UDP();
            udp.sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Port 0 lets the system choose a free local port, and replies to the discovery frame
            // come back to it.
            udp.sock.Bind(new IPEndPoint(IPAddress.Any, 0));
            udp.sock.SendTo(TcpClientLink.BuildMessage(0x60, new byte[] { 0 }), ScanEndPoint(ConfigurationManager.AppSettings["ScanAddress"]));
            udp.threadstart_RunReceive();
            label6.Text = L.Sending_completed;
            buttonX1.Enabled = false;
            scanTicks = 0;
            timer1.Enabled = true;
        }

        /// <summary>Lists the gateways found so far; the scan ends after 3 s.</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string[] found;
            // The lock is taken on the dictionary itself, so anything that writes to it must lock
            // the same object.
            lock (udp._UdpScan_message.Gateways)
                found = udp._UdpScan_message.Gateways.Values.Distinct().ToArray();
            // Starting at the grid's current row count adds only the entries past those already
            // listed; column 0 gets a 1-based number.
            for (int i = dataGridViewX1.Rows.Count; i < found.Length; i++)
                dataGridViewX1.Rows.Add(i + 1, found[i]);
            // With the 200 ms interval set in the designer, 15 ticks make the 3 s scan window.
            if (++scanTicks < 15) return;
            StopScan();
            // When nothing answered, the "sent" status is replaced by the nothing-read message;
            // otherwise the found rows remain.
            if (found.Length == 0) label6.Text = L.read_0;
        }

        private void StopScan()
        {
            timer1.Enabled = false;
            udp.UDP_Read_Bind_Close();
            // Clearing udp lets Target accept Connect and Save again.
            udp = null;
            buttonX1.Enabled = true;
        }

        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1) are ignored; a data row copies its IP column
            // into the target box.
            if (e.RowIndex >= 0) textBox1.Text = dataGridViewX1.Rows[e.RowIndex].Cells[1].Value.ToString();
        }

        /// <summary>The target IP, or null after telling the user what is missing.</summary>
        private string Target()
        {
            // udp is non-null only while a scan runs.
            if (udp != null)
            {
                MessageBox.Show(L.ScannedFinish);
                return null;
            }
            if (!IsIPv4(textBox1.Text.Trim()))
            {
                MessageBox.Show(L.setIp);
                return null;
            }
            return textBox1.Text.Trim();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            string ip = Target();
            if (ip != null && _LinkIP(ip, GatewayPort)) Close();
        }

        private static bool IsIPv4(string s)
        {
            IPAddress a;
            // The four-part check is needed because IPAddress.TryParse also accepts short forms
            // such as "10.1", which it reads as 10.0.0.1.
            return s.Split('.').Length == 4 && IPAddress.TryParse(s, out a) && a.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>Sends local IP, netmask, default gateway and serial number (20 bytes) to the chosen gateway.</summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            string ip = Target();
            if (ip == null) return;
            byte[] sn = Encoding.UTF8.GetBytes(textBox5.Text.Trim());
            // The serial number must be 1 to 20 UTF-8 bytes. Example: 20 ASCII characters pass,
            // but 7 three-byte characters (21 bytes) are rejected.
            if (!IsIPv4(textBox2.Text.Trim()) || !IsIPv4(textBox3.Text.Trim()) || !IsIPv4(textBox4.Text.Trim()) || sn.Length == 0 || sn.Length > 20)
            {
                MessageBox.Show(L.Incorrect_para);
                return;
            }
            // data[0] stays 0 as the sub-code, followed by the IP at 1-4, the mask at 5-8, the
            // gateway at 9-12 and the serial number at 13-32, with unused bytes left zero; 1 + 12
            // + 20 = 33.
            byte[] data = new byte[33];
            IPAddress.Parse(textBox2.Text.Trim()).GetAddressBytes().CopyTo(data, 1);
            IPAddress.Parse(textBox3.Text.Trim()).GetAddressBytes().CopyTo(data, 5);
            IPAddress.Parse(textBox4.Text.Trim()).GetAddressBytes().CopyTo(data, 9);
            sn.CopyTo(data, 13);
            bool ok = false;
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                // After 2 s without a reply, Receive throws a SocketException; the catch below
                // leaves ok false, so the user is told the save failed.
                client.Client.ReceiveTimeout = 2000;
                client.Send(TcpClientLink.BuildMessage(0x61, data), 46, ScanEndPoint(ip));
                label6.Text = L.Modification;
                try
                {
                    IPEndPoint from = null;
                    byte[] r = client.Receive(ref from);
                    // Success needs a reply longer than 14 bytes, with byte 10 echoing command
                    // 0x61 and byte 14 equal to 1.
                    ok = r.Length > 14 && r[10] == 0x61 && r[14] == 0x01;
                }
                catch (SocketException)
                {
                }
            }
            MessageBox.Show(ok ? L.successful : L.failed);
        }

        private void UDPScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a scan stops the timer and closes the socket, so neither keeps
            // running after the form is gone.
            if (udp != null) StopScan();
        }
    }
}
