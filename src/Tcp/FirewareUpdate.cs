/*
 * Upgrades gateway firmware over a borrowed TCP link or over a serial port opened for the run,
 * depending on which constructor built the form. The button handler checks the file, fills the
 * labels and hands the bytes to Upgrade on a new thread. Upgrade runs a fixed order: busy check,
 * file info, every data packet, integrity check, then the upgrade command. Any stage without a
 * usable reply ends the run with its own message. Results reach the UI through BeginInvoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.language;
using WindowsFormsApp2.Modbus485;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>
    /// Sends a .bin firmware to the gateway with the 0x50 file transfer and starts the upgrade.
    /// Busy check, integrity check and upgrade command: CMD 0x62, sub-code 00/01/02.
    /// </summary>
    public partial class FirewareUpdate : Form
    {
        /// <summary>True once the gateway accepted the upgrade command (it restarts then).</summary>
        public bool updatefirewareFinish = false;
        /// <summary>
        /// sign is set in each constructor before Load reads any caption from it.
        /// </summary>
        private language_FirewareUpdate L = new language_FirewareUpdate();
        /// <summary>
        /// Non-null only when built by the TCP constructor; Upgrade and Exchange test it to choose
        /// the network or the serial path.
        /// </summary>
        private TcpClientLink tcpData;
        private modbus _modbus;
        private string com;
        private int baud, parity, databit, stopbit;

        public FirewareUpdate(TcpClientLink tcpClient, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            tcpData = tcpClient;
        }

        public FirewareUpdate(string com, int baud, int parity, int databit, int stopbit, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.com = com;
            this.baud = baud;
            this.parity = parity;
            this.databit = databit;
            this.stopbit = stopbit;
        }

        private void FirewareUpdate_Load(object sender, EventArgs e)
        {
            this.Text = L.Firmware_Upgrade;
            label1.Text = L.file_name;
            label2.Text = L.file_size;
            label3.Text = L.total;
            label4.Text = L.serial;
            buttonX1.Text = L.Select;
            buttonX2.Text = L.Upgrade;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "bin|*.bin";
            if (dialog.ShowDialog() == DialogResult.OK) textBox1.Text = dialog.FileName;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            string path = textBox1.Text.Trim();
            string name = Path.GetFileName(path);
            if (!name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) || !File.Exists(path))
            {
                MessageBox.Show(L.file_type);
                return;
            }
            // The gateway stores the firmware under its name: ASCII letters, digits, '_', '-' and '.' only.
            if (!Regex.IsMatch(name, @"^[A-Za-z0-9_.\-]+$"))
            {
                MessageBox.Show(L.naming_rules);
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            // Rounds up to whole 1024-byte packets: 2500 bytes give (2500 + 1023) / 1024 = 3, and
            // the last packet carries 452 bytes.
            int total = (data.Length + 1023) / 1024;
            label5.Text = name;
            label6.Text = data.Length.ToString();
            label7.Text = total.ToString();
            label8.Text = "0";
            progressBar1.Value = 0;
            // With both buttons disabled, FirewareUpdate_FormClosing treats the form as busy.
            buttonX1.Enabled = buttonX2.Enabled = false;
            new Thread(() =>
            {
                string end = Upgrade(name, data, total);
                BeginInvoke((Action)(() =>
                {
                    // The buttons are re-enabled before Close, otherwise the closing handler would
                    // cancel it.
                    buttonX1.Enabled = buttonX2.Enabled = true;
                    MessageBox.Show(end);
                    if (updatefirewareFinish) Close();
                }));
            }).Start();
        }

        private void FirewareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The transfer cannot be interrupted half way.
            e.Cancel = !buttonX2.Enabled;
        }

        /// <summary>Runs the stages on a worker thread; returns the text of the end state.</summary>
        private string Upgrade(string name, byte[] data, int total)
        {
            try
            {
                // The serial port is opened for each run and closed in finally, while the TCP link
                // is left open.
                if (tcpData == null)
                {
                    _modbus = new modbus();
                    _modbus.Open(com, baud, parity, databit, stopbit);
                }
                byte[] r = Exchange(TcpClientLink.BuildMessage(0x62, new byte[] { 0 }), 0x62, false);
                // Head makes r[i + 12] valid. A missing or short reply counts as busy, and any
                // non-zero status stops the run before anything is sent.
                int i = Head(r, 12);
                if (i < 0) return L.device_busy;
                if (r[i + 12] != 0) return L.device_busy_wait;

                byte[] nameByte = Encoding.UTF8.GetBytes(name);
                // The block holds 0x04, a two-byte big-endian name length, the name and a
                // four-byte big-endian size, and its last byte stays 0. A 10-byte name gives 18
                // bytes, with the size at 13..16.
                byte[] info = new byte[nameByte.Length + 8];
                info[0] = 0x04;
                info[1] = (byte)(nameByte.Length >> 8);
                info[2] = (byte)nameByte.Length;
                nameByte.CopyTo(info, 3);
                Int32Bytes(data.Length).CopyTo(info, 3 + nameByte.Length);
                r = Exchange(TcpClientLink.BuildMessage(0x50, info), 0x50, false);
                i = Head(r, 11);
                if (i < 0) return L.Transferring_information;
                if (r[i + 11] != 0x05) return L.response_failed;

                for (int bag = 1; bag <= total; bag++)
                {
                    // Each packet is 0x02, then the total and its 1-based number as two big-endian
                    // bytes each, then up to 1024 file bytes.
                    int len = Math.Min(1024, data.Length - 1024 * (bag - 1));
                    byte[] packet = new byte[len + 5];
                    packet[0] = 0x02;
                    packet[1] = (byte)(total >> 8);
                    packet[2] = (byte)total;
                    packet[3] = (byte)(bag >> 8);
                    packet[4] = (byte)bag;
                    Array.Copy(data, 1024 * (bag - 1), packet, 5, len);
                    r = Exchange(TcpClientLink.BuildMessage(0x50, packet), 0x50, true);
                    // The ack must reach i + 16, with 0x03 at i + 11 and 0x01 at i + 16, or the
                    // run stops at this packet.
                    i = Head(r, 16);
                    if (i < 0) return L.Firmware_send_no_rece;
                    if (r[i + 11] != 0x03 || r[i + 16] != 0x01) return L.Firmware_terminated;
                    // The for variable is shared across iterations, so a copy is captured;
                    // otherwise the delayed UI update could show a later number.
                    int n = bag;
                    BeginInvoke((Action)(() =>
                    {
                        label8.Text = n.ToString();
                        // Whole percents: packet 2 of 3 gives 200 / 3 = 66, and the last packet
                        // always gives 100.
                        progressBar1.Value = n * 100 / total;
                    }));
                }

                // Integrity: the gateway compares the size and the byte sum with what it received.
                byte[] check = new byte[9];
                check[0] = 0x01;
                Int32Bytes(data.Length).CopyTo(check, 1);
                // The byte sum wraps modulo 2^32 in a uint, and the cast to int keeps the same 32
                // bits.
                Int32Bytes((int)data.Aggregate(0u, (s, b) => s + b)).CopyTo(check, 5);
                r = Exchange(TcpClientLink.BuildMessage(0x62, check), 0x62, false);
                i = Head(r, 12);
                if (i < 0) return L.Check_integrity;
                if (r[i + 12] != 1) return L.firmware_incomplete;

                r = Exchange(TcpClientLink.BuildMessage(0x62, new byte[] { 0x02 }), 0x62, false);
                i = Head(r, 12);
                if (i < 0) return L.Firmware_upgrade_no_message;
                if (r[i + 12] != 1) return L.firmware_issue_failed;
                // Set before returning, so the UI callback sees it and closes the form.
                updatefirewareFinish = true;
                return L.wait_2_min;
            }
            catch (Exception)
            {
                // A failed port open also lands here.
                return L.Firmware_terminated;
            }
            finally
            {
                if (_modbus != null) _modbus.Close();
            }
        }

        /// <summary>Sends a frame over the link given and returns the reply (null or empty when none).</summary>
        private byte[] Exchange(byte[] frame, int cmd, bool packet)
        {
            byte[] r = null;
            if (tcpData != null)
            {
                if (!packet) return tcpData.SendReceive(frame, cmd);
                tcpData.SendMess(frame);
                return tcpData.ReceiveMess();
            }
            if (packet) _modbus.ReadFireware(frame, 3000, ref r, 19);
            else _modbus.Readota(frame, 0, ref r, 15);
            return r;
        }

        /// <summary>Index of the 0x55 that starts the reply, or -1 when the reply is shorter than need bytes after it.</summary>
        private static int Head(byte[] r, int need)
        {
            // The first 0x55 is taken as the reply start, so any bytes before it are skipped.
            int i = r == null ? -1 : Array.IndexOf(r, (byte)0x55);
            // need is the highest offset the caller reads, so Length > i + need makes r[i + need]
            // valid.
            return i >= 0 && r.Length > i + need ? i : -1;
        }

        private static byte[] Int32Bytes(int v)
        {
            // Big-endian: 0x01020304 becomes 01 02 03 04.
            return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }
    }
}
