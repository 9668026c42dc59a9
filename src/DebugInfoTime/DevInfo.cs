/*
 * Drives one window in two layouts, chosen by mode. In modes 1 and 4, debug text arriving from the
 * device, over TCP or serial, is shown with a time stamp. In modes 2 and 3, basic parameters are
 * read and set one request at a time. In debug mode a background thread or the modbus object fills
 * the shared dictionary source. A 200 ms timer copies new entries from it into the bound grid
 * rows, with shown marking how far it has got. Parameter requests all go through Send, and each
 * reply is decoded by byte offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.Modbus485;
using WindowsFormsApp2.Tcp;

namespace WindowsFormsApp2.DebugInfoTime
{
    /// <summary>
    /// Mode 1 (TCP) / 4 (serial): the debug text the gateway streams, with the time it came.
    /// Mode 2 (TCP) / 3 (serial): basic parameters over AA BB 55 commands 0x70-0x74
    /// (reply: byte 13 echoes the request's first byte, byte 14 = res, 1 = ok).
    /// The factory part (serial number, switches, calibration, test mode, label) needs the supervisor secret.
    /// </summary>
    public partial class DevInfo : Form
    {
        /// <summary>
        /// Raised when the form closes.
        /// </summary>
        public event Action _BreakDebugLink;

        language.language_DevInfo L = new language.language_DevInfo();
        int mode;
        TcpClientLink link;
        modbus serial;
        string com, secret;
        int baud, parity, databit, stopbit;
        /// <summary>
        /// Filled by a background thread and drained by the timer. Keys run 0..Count-1 in arrival
        /// order, and both sides lock on the dictionary.
        /// </summary>
        Dictionary<int, string> source;
        BindingList<DebugInfo> rows = new BindingList<DebugInfo>();
        /// <summary>
        /// The number of source entries already copied into rows, which is also the next key the
        /// timer reads.
        /// </summary>
        int shown;
        /// <summary>
        /// volatile so that ReceiveLoop sees the stop request made on the UI thread.
        /// </summary>
        volatile bool run = true;

        public DevInfo(int mode, TcpClientLink link, string secret, bool sign, Dictionary<int, string> debugInfo)
        {
            InitializeComponent();
            this.mode = mode;
            this.link = link;
            this.secret = secret;
            L.sign = sign;
            source = debugInfo;
            // Entries kept from an earlier opening have no time.
            foreach (string s in debugInfo.Values)
                rows.Add(new DebugInfo { DataTime = "", info = s });
            // Existing entries are shown with an empty time, and the counter starts past them so
            // the timer stamps only entries that arrive later.
            shown = debugInfo.Count;
        }

        /// <summary>
        /// In the serial form, source stays null until Load takes it from the modbus object.
        /// </summary>
        public DevInfo(int mode, string com, int baud, int parity, int databit, int stopbit, string secret)
        {
            InitializeComponent();
            this.mode = mode;
            this.com = com;
            this.baud = baud;
            this.parity = parity;
            this.databit = databit;
            this.stopbit = stopbit;
            this.secret = secret;
        }

        private void DevInfo_Load(object sender, EventArgs e)
        {
            bool debug = mode == 1 || mode == 4;
            Text = debug ? L.Debug_Info : L.Debugging_interface;
            panelDebug.Visible = debug;
            panelBasic.Visible = !debug;
            dataGridViewX1.AutoGenerateColumns = false;
            dataGridViewX1.DataSource = rows;
            ColumnTime.HeaderText = L.Time;
            ColumnInfo.HeaderText = L.Debug_Info;
            buttonClear.Text = L.Clear_information;
            labelSN.Text = L.Serial;
            labelType.Text = L.Device_Type;
            labelTime.Text = L.Gateway_time;
            labelSoft.Text = L.Software_number;
            labelVer.Text = L.Version;
            labelApp.Text = L.APP_internal_version;
            labelBoot.Text = L.BootLoader_version;
            labelModule.Text = L.Last_Error;
            buttonRead.Text = L.Read;
            buttonSave.Text = L.Save;
            buttonPrint.Text = L.Print_label;
            groupSwitch.Text = buttonSwitch.Text = ColumnSwitch.HeaderText = L.Switch;
            ColumnState.HeaderText = L.current_state;
            buttonEnter.Text = L.Enter_Test_Mode;
            buttonExit.Text = L.Exit_Test_Mode;
            groupAnalog.Text = ColumnChannel.HeaderText = L.Analog_calibration;
            ColumnValue.HeaderText = L.Enum;
            buttonZero.Text = L.Zero_calibration;
            buttonFull.Text = L.Full_scale_cal;
            // The factory controls are enabled only when the secret passed in equals a fixed
            // string. Otherwise the serial number is read-only.
            bool factory = secret == "torrenia";
            textSN.ReadOnly = !factory;
            groupSwitch.Enabled = groupAnalog.Enabled = buttonPrint.Enabled = factory;

            // No TCP link means serial. source is taken from serial._DicDebug even when opening
            // fails. Only mode 4 starts the receive threads; mode 3 talks through Send per
            // request.
            if (link == null)
            {
                serial = new modbus();
                if (!serial.Open(com, baud, parity, databit, stopbit))
                    MessageBox.Show(serial.SpStatus);
                else if (mode == 4)
                {
                    serial.StartReceiveDebugInfo = true;
                    new Thread(serial.RunReceive) { IsBackground = true }.Start();
                    new Thread(serial.AnalysisDebugInfo) { IsBackground = true }.Start();
                }
                source = serial._DicDebug;
            }
            else if (mode == 1)
                new Thread(ReceiveLoop) { IsBackground = true }.Start();
            // The timer runs only in the debug modes, since only they fill source.
            timer1.Enabled = debug;
        }

        private void ReceiveLoop()
        {
            // Any exception, for example from a closed link, ends the loop silently.
            try
            {
                while (run)
                {
                    // An empty or null receive sleeps 100 ms, so the loop does not spin while
                    // idle.
                    byte[] b = link.ReceiveMess();
                    if (b == null || b.Length == 0) { Thread.Sleep(100); continue; }
                    // Line endings are normalized to CRLF: "a\nb\r\n" becomes "a\nb\n" and then
                    // "a\r\nb\r\n". The first pass stops existing CRLF pairs from being doubled.
                    string s = Encoding.UTF8.GetString(b).Replace("\r\n", "\n").Replace("\n", "\r\n");
                    // Using Count as the key keeps the keys dense, which the timer's source[shown]
                    // lookup relies on.
                    lock (source) source.Add(source.Count, s);
                }
            }
            catch (Exception) { }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The stamp is the time of display, which can be up to one timer interval after
            // arrival.
            lock (source)
                while (shown < source.Count)
                    rows.Add(new DebugInfo { DataTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), info = source[shown++] });
            // Scrolls to the newest row after each tick.
            if (rows.Count > 0) dataGridViewX1.FirstDisplayedScrollingRowIndex = rows.Count - 1;
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // source and shown are reset together, so new keys start at 0 again and match the
            // counter.
            lock (source) source.Clear();
            shown = 0;
            rows.Clear();
        }

        private void DevInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ReceiveLoop checks run only between receives, so it stops after its current
            // ReceiveMess returns.
            run = false;
            timer1.Enabled = false;
            if (serial != null)
            {
                serial.StartReceiveDebugInfo = false;
                serial.Close();
            }
            _BreakDebugLink?.Invoke();
        }

        /// <summary>Sends cmd and returns the reply, or null (after telling the user) when none came.</summary>
        private byte[] Send(int cmd, params byte[] data)
        {
            // TCP waits for a reply with the same command. The serial path passes 500 to Read.
            // Replies shorter than 15 bytes are rejected, because the result byte is at index 14.
            byte[] f = TcpClientLink.BuildMessage(cmd, data), r = null;
            try
            {
                if (link != null) r = link.SendReceive(f, cmd);
                else serial.Read(f, 500, ref r);
            }
            catch (Exception) { r = null; }
            if (r == null || r.Length < 15)
            {
                MessageBox.Show(L.No_message_received);
                return null;
            }
            return r;
        }

        static string Str(byte[] b, ref int p, int n)
        {
            // p advances first and the n bytes before it are decoded, with trailing NULs trimmed.
            // For example, p = 15 and n = 20 reads bytes 15..34 and leaves p at 35.
            p += n;
            return Encoding.UTF8.GetString(b, p - n, n).TrimEnd('\0');
        }

        /// <summary>0x70 00 → 00 res, SN 20, type 20, YY MM DD hh mm ss, software number 20, version 20,
        /// APP version 20, BootLoader version 20, n + n switch states (1 = ON), m + m floats (LE), module text.</summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            byte[] r = Send(0x70, 0);
            if (r == null) return;
            if (r[14] == 0) { MessageBox.Show(L.Response_failed); return; }
            // end is 13 plus the payload length. The fields then sit at fixed offsets: SN at 15,
            // type at 35, time at 55..60, software at 61, version at 81, APP at 101, BootLoader at
            // 121, and the switch count at 141.
            int p = 15, end = 13 + (r[11] << 8 | r[12]);
            textSN.Text = Str(r, ref p, 20);
            textType.Text = Str(r, ref p, 20);
            // The year byte counts from 2000, matching the Year % 100 that Save sends.
            dateTimePicker1.Value = new DateTime(2000 + r[p], r[p + 1], r[p + 2], r[p + 3], r[p + 4], r[p + 5]);
            p += 6;
            textSoft.Text = Str(r, ref p, 20);
            textVer.Text = Str(r, ref p, 20);
            textApp.Text = Str(r, ref p, 20);
            textBoot.Text = Str(r, ref p, 20);
            gridSwitch.Rows.Clear();
            // With 2 switches, the states are read from 142 and 143, and the analog count then
            // comes from 144.
            for (int i = 0, n = r[p++]; i < n; i++)
                gridSwitch.Rows.Add(i + 1, r[p++] == 1 ? L.ON : L.OFF);
            gridAnalog.Rows.Clear();
            // Each channel takes 4 bytes. With one channel, the float is at 145..148 and the
            // module text starts at 149.
            for (int i = 0, n = r[p++]; i < n; i++, p += 4)
                gridAnalog.Rows.Add(i + 1, BitConverter.ToSingle(r, p));
            // Whatever remains up to end is the module text.
            textModule.Text = Str(r, ref p, end - p);
        }

        /// <summary>0x71 00, SN 20, YY MM DD hh mm ss → 00 res.</summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // d[0] stays 0, the serial number fills bytes 1..20, and the time goes in 21..26.
            byte[] d = new byte[27];
            byte[] sn = Encoding.UTF8.GetBytes(textSN.Text);
            // A longer serial number is cut to 20 bytes, and a shorter one leaves the rest as
            // zeros.
            Array.Copy(sn, 0, d, 1, Math.Min(20, sn.Length));
            DateTime t = dateTimePicker1.Value;
            new byte[] { (byte)(t.Year % 100), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second }.CopyTo(d, 21);
            byte[] r = Send(0x71, d);
            if (r != null) MessageBox.Show(r[14] == 1 ? L.Successfully_set : L.Setting_failed);
        }

        /// <summary>0x72 index state → index res: sets the selected switch to the other state.</summary>
        private void buttonSwitch_Click(object sender, EventArgs e)
        {
            if (gridSwitch.CurrentRow == null) return;
            DataGridViewCell c = gridSwitch.CurrentRow.Cells[1];
            // The new state is worked out from the displayed text. Any value other than the ON
            // label counts as off, so 1 is sent.
            bool on = (string)c.Value != L.ON;
            // The index sent is the 0-based row, while the grid shows i + 1.
            byte[] r = Send(0x72, (byte)gridSwitch.CurrentRow.Index, (byte)(on ? 1 : 0));
            if (r == null) return;
            // The cell changes only when the device confirms with res 1.
            if (r[14] == 1) c.Value = on ? L.ON : L.OFF;
            else MessageBox.Show(L.Received_not1);
        }

        /// <summary>0x73 kind channel → kind res; kind 0 = zero, 1 = full scale.</summary>
        private void Calibrate(byte kind)
        {
            if (gridAnalog.CurrentRow == null) return;
            // The channel sent is the 0-based row index.
            byte[] r = Send(0x73, kind, (byte)gridAnalog.CurrentRow.Index);
            if (r == null) return;
            bool ok = r[14] == 1;
            MessageBox.Show(kind == 0 ? (ok ? L.Zero_cal : L.Zero_cal_Received_failed) : (ok ? L.Full_scale : L.Received_failed));
        }

        private void buttonZero_Click(object sender, EventArgs e) => Calibrate(0);

        private void buttonFull_Click(object sender, EventArgs e) => Calibrate(1);

        /// <summary>0x74 01 enter / 00 exit → xx res.</summary>
        private void TestMode(byte on)
        {
            byte[] r = Send(0x74, on);
            if (r != null) MessageBox.Show(r[14] == 1 ? L.Successfully_set : L.Setting_failed);
        }

        private void buttonEnter_Click(object sender, EventArgs e) => TestMode(1);

        private void buttonExit_Click(object sender, EventArgs e) => TestMode(0);

        /// <summary>Ticking "Print to file" renders the label to the image file PrintFileName (asked for when empty).</summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog { Document = printDocument1, AllowPrintToFile = true };
            if (dlg.ShowDialog() != DialogResult.OK) return;
            PrinterSettings ps = printDocument1.PrinterSettings;
            try
            {
                if (!ps.PrintToFile)
                {
                    printDocument1.Print();
                    return;
                }
                if (string.IsNullOrEmpty(ps.PrintFileName))
                {
                    SaveFileDialog f = new SaveFileDialog { Filter = "PNG|*.png" };
                    if (f.ShowDialog() != DialogResult.OK) return;
                    ps.PrintFileName = f.FileName;
                }
                // A fixed 300 × 120 image is used, with margins equal to the page, so the text
                // lands at 5,5.
                Rectangle page = new Rectangle(0, 0, 300, 120);
                using (Bitmap b = new Bitmap(page.Width, page.Height))
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    // The page handler is called directly with the bitmap's Graphics, so the file
                    // and the paper copy share one layout.
                    printDocument1_PrintPage(this, new PrintPageEventArgs(g, page, page, null));
                    b.Save(ps.PrintFileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The label takes the text boxes as they are now, so a Read should come first. The
            // date is the day of printing.
            string s = L.Device_Type + ": " + textType.Text + "\r\n" + L.Serial + ": " + textSN.Text + "\r\n"
                + L.Version + ": " + textVer.Text + "\r\n" + DateTime.Now.ToString("yyyy-MM-dd");
            using (Font f = new Font(FontFamily.GenericSansSerif, 10))
                e.Graphics.DrawString(s, f, Brushes.Black, e.MarginBounds.Left + 5, e.MarginBounds.Top + 5);
        }
    }
}
