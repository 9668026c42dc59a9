/*
 * Tests the gateway connection and maintenance dialogs one at a time, shown on their own: IP or
 * serial link setup, firmware upload over TCP, template send and delete, certificate pick, and UDP
 * discovery with parameter setting. Each dialog's events are hooked with lambdas that record what
 * they receive, buttons are pressed with PerformClick, and message boxes are captured as text. The
 * firmware and scan tests run a small gateway on a background thread over a loopback socket,
 * answering with frames built by Frame. Pump keeps the UI message loop turning while a dialog
 * works.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WindowsFormsApp2.Tcp;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class GatewayDialogsTests
    {
        /// <summary>
        /// Searches the whole control tree for the name. If nothing matches, indexing the empty
        /// array throws IndexOutOfRangeException, which fails the test at that lookup.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        static void Click(Form f, string button) => Ctl<ButtonX>(f, button).PerformClick();

        /// <summary>
        /// Turns the message loop in 10 ms steps until done returns true or 15 seconds pass. On
        /// timeout it returns quietly, so the asserts that follow report the failure.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>A gateway reply: AA BB 55 frame with the request's CMD.</summary>
        static byte[] Frame(int cmd, params byte[] data)
        {
            // Layout: 13 header bytes, with CMD in bytes 9 and 10 (high, low) and the data length
            // in bytes 11 and 12, then the data, then one checksum byte. Frame(0x50, 5), for
            // example, is 15 bytes with length bytes 0 and 1.
            byte[] m = new byte[14 + data.Length];
            new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, (byte)(cmd >> 8), (byte)cmd, (byte)(data.Length >> 8), (byte)data.Length }.CopyTo(m, 0);
            data.CopyTo(m, 13);
            // The checksum is the low byte of the sum of every byte before it.
            m[m.Length - 1] = (byte)m.Take(m.Length - 1).Sum(b => b);
            return m;
        }

        // ---- IpLink ----

        [Fact]
        public void IpLink_RefusesABadPortAndLinksOverTcp()
        {
            IpLink f = new IpLink(false, "", 0, true);
            List<string> calls = new List<string>();
            f._LinkIP += (ip, port) => { calls.Add(ip + ":" + port); return true; };
            f._BreakModbus += () => { calls.Add("break485"); return true; };
            f._showForm += () => calls.Add("show");
            f.Show();
            // With port 0 passed in, the port box is prefilled with 60003.
            Assert.Equal("60003", Ctl<TextBox>(f, "textBox2").Text);
            Ctl<TextBox>(f, "textBox1").Text = "127.0.0.1";
            // A non-numeric port is refused with the failure message before any event is raised,
            // so calls stays empty.
            Ctl<TextBox>(f, "textBox2").Text = "6000x";
            Assert.Equal(new[] { "Network connection failed" }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX1")));
            Assert.Empty(calls);
            Ctl<TextBox>(f, "textBox2").Text = "6000";
            Click(f, "buttonX1");
            // A valid port links over TCP and then raises _showForm. _BreakModbus is not raised on
            // this path.
            Assert.Equal(new[] { "127.0.0.1:6000", "show" }, calls);
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void IpLink_SwitchingToSerialClosesTcpAndPassesModbusIndices()
        {
            // The dialog opens with a TCP address already set, so switching comboBox1 to index 1
            // (serial) first raises _BreakLinkIP.
            IpLink f = new IpLink(false, "127.0.0.1", 60003, true);
            List<string> calls = new List<string>();
            f._BreakLinkIP += () => { calls.Add("breakip"); return true; };
            f._LinkModbus += (com, baud, parity, databit, stopbit) => { calls.Add($"{com} {baud} {parity} {databit} {stopbit}"); return true; };
            f.Show();
            Ctl<ComboBox>(f, "comboBox1").SelectedIndex = 1;
            Ctl<ComboBox>(f, "comboBox2").Text = "/dev/ttyGW";
            Ctl<ComboBox>(f, "comboBox3").Text = "19200";
            Ctl<ComboBox>(f, "comboBox4").SelectedIndex = 2;   // Even
            Ctl<ComboBox>(f, "comboBox6").SelectedIndex = 1;   // 2 stop bits
            Click(f, "buttonX1");
            // _LinkModbus receives the typed port and baud, parity as its combo index 2, the
            // untouched data-bit value as 0, and stop-bit index 1 as 2.
            Assert.Equal(new[] { "breakip", "/dev/ttyGW 19200 2 0 2" }, calls);
        }

        // ---- Tcp.FirewareUpdate ----

        /// <summary>Answers busy check, file transfer, integrity check and upgrade command; collects the file.</summary>
        static void FirmwareGateway(TcpListener listener, MemoryStream file, List<string> cmds)
        {
            using (TcpClient c = listener.AcceptTcpClient())
            {
                NetworkStream s = c.GetStream();
                // Reads in a loop until exactly n bytes have arrived, since a single Read may
                // return fewer.
                Func<int, byte[]> read = n => { byte[] b = new byte[n]; for (int o = 0; o < n;) o += s.Read(b, o, n - o); return b; };
                while (true)
                {
                    byte[] h = read(13);
                    // The body is the big-endian data length from header bytes 11 and 12, plus the
                    // trailing checksum byte. p[0] is the first data byte, used here as a
                    // subcommand.
                    byte[] p = read(h[11] * 256 + h[12] + 1);
                    int cmd = h[10];
                    // Each request is logged as CMD:subcommand in two-digit hex, for example
                    // 62:00, and the test compares the whole log in order.
                    cmds.Add(cmd.ToString("X2") + ":" + p[0].ToString("X2"));
                    byte[] r;
                    // 0x50 with subcommand 4 gets data 5. Any other 0x50 carries file bytes from
                    // body offset 5 up to the checksum (p.Length - 6 bytes) and is answered by
                    // echoing body bytes 1 to 4, with Take(19) dropping the 20-byte frame's
                    // checksum.
                    if (cmd == 0x50 && p[0] == 4) r = Frame(0x50, 5);
                    else if (cmd == 0x50) { file.Write(p, 5, p.Length - 6); r = Frame(0x50, 3, p[1], p[2], p[3], p[4], 1).Take(19).ToArray(); } // the 19-byte ack, like the PC's own
                    else if (p[0] == 1)
                    {
                        byte[] d = file.ToArray();
                        // The sum is built as a long and truncated to 32 bits, so large files wrap
                        // in the same way on both sides.
                        uint sum = (uint)d.Sum(b => (long)b);
                        bool ok = p.Skip(1).Take(8).SequenceEqual(new[] { d.Length >> 24, d.Length >> 16, d.Length >> 8, d.Length, (int)(sum >> 24), (int)(sum >> 16), (int)(sum >> 8), (int)sum }.Select(v => (byte)v));
                        r = Frame(0x62, 1, (byte)(ok ? 1 : 0));
                    }
                    else r = Frame(0x62, p[0], (byte)(p[0] == 2 ? 1 : 0));
                    s.Write(r, 0, r.Length);
                    // Subcommand 2 of 0x62 ends the session once its reply is written, which lets
                    // Join below return.
                    if (cmd == 0x62 && p[0] == 2) return;
                }
            }
        }

        [Fact]
        public void FirewareUpdate_TakesOnlyWellNamedBinFilesAndSendsThemThenTheUpgradeCommand()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fw" + Guid.NewGuid().ToString("N"))).FullName;
            // 2500 bytes that vary from byte to byte. The three 50:02 entries in the expected log
            // show they go out in three chunks.
            byte[] fw = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            // The same content under three names: a wrong extension, a name containing a space,
            // and a name the dialog accepts.
            foreach (string n in new[] { "fw.txt", "fw 1.bin", "GW_V1.2.bin" }) File.WriteAllBytes(Path.Combine(dir, n), fw);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MemoryStream file = new MemoryStream();
            List<string> cmds = new List<string>();
            // IsBackground stops a stuck gateway thread from keeping the test process alive.
            Thread gateway = new Thread(() => FirmwareGateway(listener, file, cmds)) { IsBackground = true };
            gateway.Start();
            TcpClientLink link = new TcpClientLink();
            Assert.True(link.Link(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, 1));

            FirewareUpdate f = new FirewareUpdate(link, true);
            f.Show();
            TextBox path = Ctl<TextBox>(f, "textBox1");
            path.Text = Path.Combine(dir, "fw.txt");
            Assert.Equal(new[] { "The file type does not match. Please select .bin file" }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX2")));
            path.Text = Path.Combine(dir, "fw 1.bin");
            Assert.Equal(new[] { "The file name does not match. Please select a file that conforms to the naming rules" }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX2")));
            // Both rejections happen before anything is sent, so the gateway has logged no
            // command.
            Assert.Empty(cmds);

            path.Text = Path.Combine(dir, "GW_V1.2.bin");
            // The upload runs while Pump keeps messages flowing. The wait ends once the dialog is
            // disposed.
            List<string> boxes = UiHelpers.CaptureMessageBoxes(() => { Click(f, "buttonX2"); Pump(() => f.IsDisposed); });
            Assert.StartsWith("The firmware upgrade command has been sent", boxes.Single());
            Assert.True(f.updatefirewareFinish);
            Assert.Equal(new[] { "62:00", "50:04", "50:02", "50:02", "50:02", "62:01", "62:02" }, cmds);
            // The bytes collected from the 50:02 chunks must rebuild the original file exactly.
            Assert.Equal(fw, file.ToArray());
            // Join waits for the gateway thread to return after 62:02 before the listener stops.
            gateway.Join();
            listener.Stop();
        }

        // ---- Tcp.TempDelete ----

        [Fact]
        public void TempDelete_KeepsAtMostEightOnTheGatewaySendsAndDeletesTheTickedTemplates()
        {
            // Two local templates, and seven already on the gateway. Ticking both would make nine,
            // above the limit of eight, while ticking one makes exactly eight.
            Dictionary<string, string> local = new Dictionary<string, string> { { "a.csv", "/lib/a.csv" }, { "b.csv", "/lib/b.csv" } };
            List<string> dev = Enumerable.Range(1, 7).Select(i => i + ".csv").ToList();
            List<string> sent = new List<string>(), deleted = new List<string>();
            int fresh = 0;
            TempDelete f = new TempDelete(local, dev, true);
            // Besides recording the send, the handler sets Form1.tempTbag and Form1.tempbag to the
            // same value, 3.
            f._UpdateTemp += (p, n) => { Form1.tempTbag = 3; Form1.tempbag = 3; sent.Add(p + "|" + n); };
            f._DeleteTemp += n => deleted.Add(n);
            // Counts each refresh of the gateway's list and returns the same seven names each
            // time.
            f._FreshDevTempList += () => { fresh++; return dev; };
            f.Show();
            DataGridView localGrid = Ctl<DataGridView>(f, "dataGridViewX2"), devGrid = Ctl<DataGridView>(f, "dataGridViewX1");
            localGrid.Rows[0].Cells[0].Value = true;
            localGrid.Rows[1].Cells[0].Value = true;
            Assert.Equal(new[] { "The current gateway already contains 8 templates. Please delete them before issuing new templates." },
                UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX3")));
            Assert.Empty(sent);

            localGrid.Rows[0].Cells[0].Value = false;
            Click(f, "buttonX3");
            // Waits for the first refresh after the send, then runs one more DoEvents so that
            // pending UI updates land before the row is read.
            Pump(() => fresh == 1);
            Application.DoEvents();
            Assert.Equal(new[] { "/lib/b.csv|b.csv" }, sent);
            // After the send, column 2 of the sent template's row reads 100.
            Assert.Equal(100, localGrid.Rows[1].Cells[2].Value);

            // Ticking the gateway's third row, 3.csv, and pressing buttonX2 must delete only that
            // template and refresh the list a second time.
            devGrid.Rows[2].Cells[0].Value = true;
            Click(f, "buttonX2");
            Assert.Equal(new[] { "3.csv" }, deleted);
            Assert.Equal(2, fresh);
            f.Close();
        }

        // ---- TLS ----

        [Fact]
        public void TLS_HandsOnlyAnExistingFileToUpdateTemp()
        {
            // GetTempFileName creates the file, so cert exists and cert + ".missing" does not.
            string cert = Path.GetTempFileName();
            TLS f = new TLS();
            List<string> got = new List<string>();
            f._UpdateTemp += (p, n) => got.Add(p + "|" + n);
            f.Show();
            Ctl<TextBox>(f, "textBox1").Text = cert + ".missing";
            // A path to a missing file raises no _UpdateTemp.
            Click(f, "buttonX2");
            Assert.Empty(got);
            Ctl<TextBox>(f, "textBox1").Text = cert;
            Click(f, "buttonX2");
            // The handler gets the full path and the bare file name, and the dialog closes with
            // OK.
            Assert.Equal(new[] { cert + "|" + Path.GetFileName(cert) }, got);
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }

        // ---- Tcp.UDPScan ----

        /// <summary>
        /// Points the ScanAddress/ScanPort settings at the test's listener, in the configuration that
        /// ConfigurationManager.AppSettings is built from (Mono's config system; the tests run under Mono).
        /// </summary>
        static void SetScanSettings(int port)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration cfg = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            KeyValueConfigurationCollection settings = cfg.AppSettings.Settings;
            // Removing before adding leaves one value per key, even when an earlier test has
            // already set these settings.
            settings.Remove("ScanAddress");
            settings.Remove("ScanPort");
            settings.Add("ScanAddress", "127.0.0.1");
            settings.Add("ScanPort", port.ToString());
        }

        [Fact]
        public void UDPScan_ListsTheAnsweringGatewayChecksParametersSetsThemAndConnects()
        {
            // Bound to loopback port 0. The port it gets becomes ScanPort, so the dialog's scan
            // reaches this socket.
            UdpClient gateway = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            SetScanSettings(((IPEndPoint)gateway.Client.LocalEndPoint).Port);
            List<byte[]> got = new List<byte[]>();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] d = gateway.Receive(ref from);
                        lock (got) got.Add(d);
                        byte[] r = new byte[64];
                        // A request with byte 10 equal to 0x60 gets a 64-byte reply with 127, 0,
                        // 0, 1, 24 from offset 29. Any other request gets a 0x61 frame with data
                        // 0, 1.
                        if (d[10] == 0x60) new byte[] { 127, 0, 0, 1, 24 }.CopyTo(r, 29);
                        else r = Frame(0x61, 0, 1);
                        gateway.Send(r, r.Length, from);
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();

            UDPScan f = new UDPScan(true);
            string linked = null;
            f._LinkIP += (ip, port) => { linked = ip + ":" + port; return true; };
            f.Show();
            // Pressing connect before any scan and with no IP entered is refused with a prompt.
            Assert.Equal(new[] { "Please click on the row where the IP is located or manually enter the IP." }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX2")));
            Click(f, "buttonX1");
            DataGridView grid = Ctl<DataGridView>(f, "dataGridViewX1");
            // Waiting for buttonX1 to be enabled again is how the test waits for the scan to
            // finish.
            Pump(() => Ctl<ButtonX>(f, "buttonX1").Enabled);
            // Exactly one gateway row is listed, and its IP comes from reply bytes 29 to 32.
            Assert.Equal("127.0.0.1", grid.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
            Assert.Equal(0x60, got[0][10]);

            Ctl<TextBox>(f, "textBox1").Text = "127.0.0.1";
            Ctl<TextBox>(f, "textBox2").Text = "10.0.0.5";
            Ctl<TextBox>(f, "textBox3").Text = "255.255.0";
            Ctl<TextBox>(f, "textBox4").Text = "10.0.0.1";
            Ctl<TextBox>(f, "textBox5").Text = "SN0001";
            // A mask with only three parts fails the format check.
            Assert.Equal(new[] { " Incorrect parameter filling in the distribution, please check the format!" }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX3")));
            Ctl<TextBox>(f, "textBox3").Text = "255.255.255.0";
            Assert.Equal(new[] { "Parameter setting successful" }, UiHelpers.CaptureMessageBoxes(() => Click(f, "buttonX3")));
            byte[] set = got.Last();
            Assert.Equal(0x61, set[10]);
            // From byte 14, the set request holds the IP, mask and gateway address as four bytes
            // each, then the serial as ASCII and a 0 byte: 19 bytes in all.
            Assert.Equal(new byte[] { 10, 0, 0, 5, 255, 255, 255, 0, 10, 0, 0, 1, (byte)'S', (byte)'N', (byte)'0', (byte)'0', (byte)'0', (byte)'1', 0 }, set.Skip(14).Take(19));

            // With the IP typed into textBox1, connect raises _LinkIP with that address and port
            // 60003.
            Click(f, "buttonX2");
            Assert.Equal("127.0.0.1:60003", linked);
            gateway.Close();
        }
    }
}
