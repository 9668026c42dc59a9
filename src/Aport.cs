/*
 * The form talks to the device only through the events its owner subscribes. Read copies the
 * device block into block, Save parses the text boxes back into that same array and sends the
 * whole thing, so Read must come first or the untouched bytes go out as zeros. The linked flag
 * gates device actions and drives the polling timer.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApp2
{
    /// <summary>
    /// The 136-byte parameter block (AA BB 66 frames, through Form1's callbacks). Layout:
    /// 0-3 local IP, 4-7 netmask, 8-11 gateway, 12 network mode, 13-14 broken wire detection time (s, big-endian),
    /// 15-34 software number, 35-54 version (UTF-8, NUL-padded, read-only), 55-135 reserved (written back as read).
    /// Polling refreshes the read-only fields. Device actions need a link.
    /// </summary>
    public partial class Aport : Form
    {
        public event Func<byte[]> _Aport_Read;
        public event Action<byte[]> _Aport_Write;
        public event Func<byte[]> _Aport_AlltimeRead;
        public event Func<bool> _Aport_LinkIP;
        public event Action _Aport_BreakIP;
        public event Action _Aport_ScanDev;
        public event Func<bool> _Aport_Restart;
        public event Action _Aport_RestartDelay;
        public event Action _Aport_FirewareUpdate;

        language.language_Aport L = new language.language_Aport();
        bool linked;
        /// <summary>
        /// Filled only by buttonRead_Click and patched in place by buttonSave_Click, which never
        /// touches bytes 15-135.
        /// </summary>
        byte[] block = new byte[136];

        public Aport(bool linked, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.linked = linked;
        }

        private void Aport_Load(object sender, EventArgs e)
        {
            groupLink.Text = L.Link;
            buttonLink.Text = L.Connected_Device;
            buttonBreak.Text = L.Disconnect_Device;
            buttonScan.Text = L.Scan_Device;
            groupReboot.Text = L.Reboot_Device;
            buttonRestart.Text = L.Restart_Now;
            buttonDelay.Text = L.Delayed_restart;
            groupFirmware.Text = L.Firmware_Upgrade;
            buttonFirmware.Text = L.Issue_firmware;
            labelIP.Text = L.Local_IP;
            labelMask.Text = L.Netmask;
            labelGateway.Text = L.Gateway;
            labelMode.Text = L.Network_mode;
            labelBreakTime.Text = L.Broken_wire_detection_time;
            labelSoft.Text = L.Software_number;
            labelVer.Text = L.Version;
            buttonRead.Text = L.Read;
            buttonSave.Text = L.Save;
            // Polling starts only if the form opened already linked; later changes go through
            // SetLinked.
            timer1.Enabled = linked;
        }

        /// <summary>
        /// Shows the prompt when unlinked; callers return without contacting the device.
        /// </summary>
        private bool Linked()
        {
            if (!linked) MessageBox.Show(L.connect_network);
            return linked;
        }

        private void SetLinked(bool on)
        {
            linked = on;
            timer1.Enabled = on;
        }

        /// <summary>
        /// Always reads exactly 20 bytes from offset o and strips trailing NULs: "V12" followed by
        /// 17 zero bytes gives "V12".
        /// </summary>
        static string Str(byte[] b, int o) => Encoding.UTF8.GetString(b, o, 20).TrimEnd('\0');

        static string Ip(byte[] b, int o) => string.Join(".", b.Skip(o).Take(4));

        private void buttonRead_Click(object sender, EventArgs e)
        {
            if (!Linked()) return;
            byte[] r = _Aport_Read?.Invoke();
            // The block starts 4 bytes into the reply, so 4 + 136 = 140 is the minimum. A null or
            // shorter reply leaves every field as it was.
            if (r == null || r.Length < 140) return;
            Array.Copy(r, 4, block, 0, 136);
            textIP.Text = Ip(block, 0);
            textMask.Text = Ip(block, 4);
            textGateway.Text = Ip(block, 8);
            textMode.Text = block[12].ToString();
            // Big-endian: bytes 0x01 0x2C give 256 + 44 = 300.
            textBreakTime.Text = (block[13] << 8 | block[14]).ToString();
            textSoft.Text = Str(block, 15);
            textVer.Text = Str(block, 35);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!Linked()) return;
            try
            {
                // Parses run in order and write into block as they go, so a failure keeps the
                // earlier fields' new bytes in block but skips sending.
                Array.Copy(IPAddress.Parse(textIP.Text).GetAddressBytes(), 0, block, 0, 4);
                Array.Copy(IPAddress.Parse(textMask.Text).GetAddressBytes(), 0, block, 4, 4);
                Array.Copy(IPAddress.Parse(textGateway.Text).GetAddressBytes(), 0, block, 8, 4);
                block[12] = byte.Parse(textMode.Text);
                // Values outside 0-65535 (or 0-255 for the mode) throw and land in the catch.
                ushort t = ushort.Parse(textBreakTime.Text);
                // 300 splits into 0x01 and 0x2C.
                block[13] = (byte)(t >> 8);
                block[14] = (byte)t;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            _Aport_Write?.Invoke(block);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Updates only the read-only boxes; block is not changed, so Save still sends software
            // number and version as last read.
            byte[] r = _Aport_AlltimeRead?.Invoke();
            if (r == null || r.Length < 140) return;
            textSoft.Text = Str(r, 4 + 15);
            textVer.Text = Str(r, 4 + 35);
        }

        /// <summary>
        /// A missing handler counts as failure and stops polling.
        /// </summary>
        private void buttonLink_Click(object sender, EventArgs e) => SetLinked(_Aport_LinkIP?.Invoke() == true);

        private void buttonBreak_Click(object sender, EventArgs e)
        {
            _Aport_BreakIP?.Invoke();
            // The form goes unlinked whatever the handler did.
            SetLinked(false);
        }

        private void buttonScan_Click(object sender, EventArgs e) => _Aport_ScanDev?.Invoke();

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            // Only an immediate restart that reports success drops the link; the delayed restart
            // below leaves it set.
            if (Linked() && _Aport_Restart?.Invoke() == true) SetLinked(false);
        }

        private void buttonDelay_Click(object sender, EventArgs e)
        {
            if (Linked()) _Aport_RestartDelay?.Invoke();
        }

        private void buttonFirmware_Click(object sender, EventArgs e)
        {
            if (Linked()) _Aport_FirewareUpdate?.Invoke();
        }

        /// <summary>
        /// Stops polling so no tick calls the handlers after closing.
        /// </summary>
        private void Aport_FormClosing(object sender, FormClosingEventArgs e) => timer1.Enabled = false;
    }
}
