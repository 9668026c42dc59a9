using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.DALVEREX100;
using WindowsFormsApp2.DebugInfoTime;
using WindowsFormsApp2.Tcp;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class DeviceToolsTests
    {
        /// <summary>One-connection gateway on 127.0.0.1: records every AA BB 55 frame and answers it through answer.</summary>
        sealed class Gateway : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<byte[]> Got = new List<byte[]>();
            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            public Gateway(Func<byte[], byte[]> answer, string greet = null)
            {
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        using (TcpClient c = listener.AcceptTcpClient())
                        {
                            NetworkStream s = c.GetStream();
                            if (greet != null) s.Write(Encoding.UTF8.GetBytes(greet), 0, Encoding.UTF8.GetByteCount(greet));
                            while (true)
                            {
                                byte[] h = Read(s, 13);
                                byte[] f = h.Concat(Read(s, (h[11] << 8 | h[12]) + 1)).ToArray();
                                lock (Got) Got.Add(f);
                                byte[] r = answer(f);
                                if (r != null) s.Write(r, 0, r.Length);
                            }
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            static byte[] Read(NetworkStream s, int n)
            {
                byte[] b = new byte[n];
                for (int i = 0, k; i < n; i += k)
                    if ((k = s.Read(b, i, n - i)) == 0) throw new IOException();
                return b;
            }

            public TcpClientLink Link()
            {
                TcpClientLink link = new TcpClientLink();
                Assert.True(link.Link(IPAddress.Loopback, Port, 2));
                return link;
            }

            public void Dispose() => listener.Stop();
        }

        static byte[] Frame(int cmd, params byte[] p)
        {
            byte[] m = new byte[14 + p.Length];
            new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, (byte)(cmd >> 8), (byte)cmd, (byte)(p.Length >> 8), (byte)p.Length }.CopyTo(m, 0);
            p.CopyTo(m, 13);
            return m;
        }

        static int Cmd(byte[] f) => f[9] << 8 | f[10];
        static byte[] Payload(byte[] f) => f.Skip(13).Take(f.Length - 14).ToArray();
        static byte[] Text(string s, int n) { byte[] b = new byte[n]; Encoding.UTF8.GetBytes(s).CopyTo(b, 0); return b; }

        static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

        static void PumpUntil(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>0x70 reply: SN GW-001, time 24/03/05 14:07:09, version V1.2, switches ON/OFF, one analog value 4.5, module text.</summary>
        static byte[] BasicAnswer(byte[] f)
        {
            if (Cmd(f) != 0x70) return Frame(Cmd(f), Payload(f)[0], (byte)(Payload(f)[0] == 0 && Cmd(f) == 0x73 ? 0 : 1));
            return Frame(0x70, new byte[] { 0, 1 }.Concat(Text("GW-001", 20)).Concat(Text("IOT-GW", 20))
                .Concat(new byte[] { 24, 3, 5, 14, 7, 9 }).Concat(Text("S7", 20)).Concat(Text("V1.2", 20))
                .Concat(Text("A3", 20)).Concat(Text("B4", 20)).Concat(new byte[] { 2, 1, 0, 1 })
                .Concat(BitConverter.GetBytes(4.5f)).Concat(Encoding.UTF8.GetBytes("LTE ok")).ToArray());
        }

        // DevInfo, basic parameters: Read fills the page; without the secret the factory part is locked
        // and Save sends the serial number as read with the shown time (0x71).
        [Fact]
        public void DevInfo_BasicParameters_ReadAndSaveWithoutSecret()
        {
            using (Gateway gw = new Gateway(BasicAnswer))
            using (DevInfo form = new DevInfo(2, gw.Link(), "", true, new Dictionary<int, string>()))
            {
                form.Show();
                Click(form, "buttonRead");
                Assert.Equal("GW-001", Get<TextBox>(form, "textSN").Text);
                Assert.Equal("V1.2", Get<TextBox>(form, "textVer").Text);
                Assert.Equal("LTE ok", Get<TextBox>(form, "textModule").Text);
                DataGridView sw = Get<DataGridView>(form, "gridSwitch");
                Assert.Equal(new object[] { "ON", "OFF" }, sw.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Assert.Equal(4.5f, Get<DataGridView>(form, "gridAnalog").Rows[0].Cells[1].Value);
                Assert.True(Get<TextBox>(form, "textSN").ReadOnly);
                Assert.False(Get<GroupBox>(form, "groupSwitch").Enabled);

                List<string> boxes = UiHelpers.CaptureMessageBoxes(() => Click(form, "buttonSave"));
                Assert.Equal(new[] { "Successfully set" }, boxes);
                byte[] save = Payload(gw.Got.Last());
                Assert.Equal(0x71, Cmd(gw.Got.Last()));
                Assert.Equal(Text("GW-001", 20), save.Skip(1).Take(20));
                Assert.Equal(new byte[] { 24, 3, 5, 14, 7, 9 }, save.Skip(21));
            }
        }

        // DevInfo with the secret: the switch button sends the selected switch's other state (0x72) and shows
        // it; a zero calibration answered res != 1 (0x73) is reported as failed.
        [Fact]
        public void DevInfo_Factory_SwitchAndCalibration()
        {
            using (Gateway gw = new Gateway(BasicAnswer))
            using (DevInfo form = new DevInfo(2, gw.Link(), "torrenia", true, new Dictionary<int, string>()))
            {
                form.Show();
                Click(form, "buttonRead");
                DataGridView sw = Get<DataGridView>(form, "gridSwitch");
                sw.CurrentCell = sw.Rows[1].Cells[0];
                Click(form, "buttonSwitch");
                Assert.Equal(new byte[] { 1, 1 }, Payload(gw.Got.Last()));
                Assert.Equal("ON", sw.Rows[1].Cells[1].Value);

                List<string> boxes = UiHelpers.CaptureMessageBoxes(() => Click(form, "buttonZero"));
                Assert.Equal(new byte[] { 0, 0 }, Payload(gw.Got.Last()));
                Assert.Equal(new[] { "Received message res not equal to 1, zero calibration failed" }, boxes);
            }
        }

        // DevInfo, print label: "Print to file" in the print dialog writes the label as an image to PrintFileName.
        [Fact]
        public void DevInfo_PrintLabel_ToFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "devinfo_label_" + Guid.NewGuid() + ".png");
            using (Gateway gw = new Gateway(BasicAnswer))
            using (DevInfo form = new DevInfo(2, gw.Link(), "torrenia", true, new Dictionary<int, string>()))
            {
                form.Show();
                Click(form, "buttonRead");
                Get<System.Drawing.Printing.PrintDocument>(form, "printDocument1").PrinterSettings.PrintFileName = file;
                UiHelpers.WhileModal(() => Click(form, "buttonPrint"), dlg =>
                {
                    List<Control> all = new List<Control>();
                    for (Queue<Control> q = new Queue<Control>(new[] { (Control)dlg }); q.Count > 0;)
                    {
                        Control c = q.Dequeue();
                        all.Add(c);
                        foreach (Control k in c.Controls) q.Enqueue(k);
                    }
                    all.OfType<CheckBox>().First(c => c.Text.Contains("fil")).Checked = true;
                    all.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return true;
                });
                Assert.True(new FileInfo(file).Length > 0);
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(file)) Assert.True(img.Width > 0);
                File.Delete(file);
            }
        }

        // DevInfo, debug information: streamed text is shown with its time and kept in the dictionary
        // Form1 passes; closing raises _BreakDebugLink.
        [Fact]
        public void DevInfo_DebugInfo_ShowsStreamAndBreaksOnClose()
        {
            Dictionary<int, string> kept = new Dictionary<int, string>();
            bool broken = false;
            using (Gateway gw = new Gateway(f => null, "boot ok\n"))
            {
                DevInfo form = new DevInfo(1, gw.Link(), "", true, kept);
                form._BreakDebugLink += () => broken = true;
                form.Show();
                DataGridView grid = Get<DataGridView>(form, "dataGridViewX1");
                PumpUntil(() => grid.Rows.Count > 0);
                Assert.Equal("boot ok\r\n", grid.Rows[0].Cells[1].Value);
                Assert.NotEqual("", grid.Rows[0].Cells[0].Value);
                Assert.Equal("boot ok\r\n", kept[0]);
                form.Close();
                Assert.True(broken);
            }
        }

        // Aport: device actions need a link; after Connect, Read shows the block and Save hands back the
        // 136 bytes with the edited field and the rest as read.
        [Fact]
        public void Aport_ReadEditSave()
        {
            byte[] block = new byte[136];
            new byte[] { 192, 168, 1, 7, 255, 255, 255, 0, 192, 168, 1, 1, 1, 0, 30 }.CopyTo(block, 0);
            block[100] = 0x5A;
            byte[] written = null;
            using (Aport form = new Aport(false, true))
            {
                form._Aport_LinkIP += () => true;
                form._Aport_Read += () => new byte[] { 0xAA, 0xBB, 0x66, 0x02 }.Concat(block).Concat(new byte[1]).ToArray();
                form._Aport_Write += b => written = b.ToArray();
                form.Show();
                List<string> boxes = UiHelpers.CaptureMessageBoxes(() => Click(form, "buttonSave"));
                Assert.Equal(new[] { "Please establish a network port connection first" }, boxes);
                Assert.Null(written);

                Click(form, "buttonLink");
                Click(form, "buttonRead");
                Assert.Equal("192.168.1.7", Get<TextBox>(form, "textIP").Text);
                Assert.Equal("30", Get<TextBox>(form, "textBreakTime").Text);
                Get<TextBox>(form, "textIP").Text = "10.0.0.9";
                Click(form, "buttonSave");
                byte[] expect = block.ToArray();
                new byte[] { 10, 0, 0, 9 }.CopyTo(expect, 0);
                Assert.Equal(expect, written);
            }
        }

        // DALVEREX100: only the model's network section is shown; Write sends the section back with opt
        // set_<section>, the edits and the hidden parts as read; ed/dcm/rul are shown as their labels.
        [Fact]
        public void Dalverex100_ReadEditWrite()
        {
            Func<byte[], byte[]> answer = f =>
            {
                JObject q = JObject.Parse(Encoding.UTF8.GetString(Payload(f)));
                string opt = (string)q["opt"];
                JObject r = opt == "get_common" ? JObject.FromObject(new common { eth = { ip = "10.0.0.5" }, wifi = { ap = "home" } })
                    : opt == "get_alarm" ? JObject.FromObject(new dalverex100_alarmmessage { rul = { 2 } })
                    : new JObject { ["opt"] = opt, ["res"] = 1 };
                return Frame(0x75, Encoding.UTF8.GetBytes(r.ToString()));
            };
            using (Gateway gw = new Gateway(answer))
            using (DALVEREX100_form form = new DALVEREX100_form(0, 0))
            {
                form.Show();
                Get<TextBox>(form, "textIP").Text = "127.0.0.1";
                Get<TextBox>(form, "textPort").Text = gw.Port.ToString();
                Click(form, "buttonLink");
                Click(form, "buttonRead");
                DataGridView grid = Get<DataGridView>(form, "dataGridViewX1");
                List<string> names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
                Assert.Contains("eth.ip", names);
                Assert.DoesNotContain("wifi.ap", names);
                grid.Rows[names.IndexOf("eth.ip")].Cells[1].Value = "10.0.0.6";
                Assert.Equal(new[] { "OK" }, UiHelpers.CaptureMessageBoxes(() => Click(form, "buttonWrite")));
                JObject sent = JObject.Parse(Encoding.UTF8.GetString(Payload(gw.Got.Last())));
                Assert.Equal("set_common", (string)sent["opt"]);
                Assert.Equal("10.0.0.6", (string)sent["eth"]["ip"]);
                Assert.Equal("home", (string)sent["wifi"]["ap"]);

                Get<ComboBox>(form, "comboBox1").SelectedItem = "alarm";
                Click(form, "buttonRead");
                DataGridViewRow rul = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "rul");
                Assert.Equal("[\"≥\"]", rul.Cells[1].Value);
                rul.Cells[1].Value = "[\"<\"]";
                UiHelpers.CaptureMessageBoxes(() => Click(form, "buttonWrite"));
                Assert.Equal(new[] { 1 }, JObject.Parse(Encoding.UTF8.GetString(Payload(gw.Got.Last())))["rul"].ToObject<int[]>());
            }
        }
    }
}
