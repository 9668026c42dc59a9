/*
 * Opens a TCP or serial link through events the owner handles, so the dialog only collects and
 * checks settings. Both public constructors run the private one first for defaults, then apply the
 * caller's saved values. On Link, the dialog closes the other kind of link when the type changes,
 * calls the matching handler, and on success raises _showForm and returns OK.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2
{
    /// <summary>Connects to the gateway over TCP (IP, port) or over a serial port.</summary>
    public partial class IpLink : Form
    {
        public event LinkIP _LinkIP;
        public event BreakLinkIP _BreakLinkIP;
        public event linkModbus _LinkModbus;
        public event BreakModbus _BreakModbus;
        public event showForm _showForm;
        private language_IpLink L = new language_IpLink();
        /// <summary>The link type in use when the dialog opened; switching type closes that link first.</summary>
        private bool serial;

        public IpLink(bool serial, string ip, int port, bool sign) : this(serial, sign)
        {
            textBox1.Text = ip;
            // A port of zero or less falls back to the same default the private constructor sets.
            textBox2.Text = (port > 0 ? port : 60003).ToString();
        }

        public IpLink(bool serial, string com, int baud, int parity, int databit, int stopbit, bool sign) : this(serial, sign)
        {
            comboBox2.Text = com;
            comboBox3.Text = baud > 0 ? baud.ToString() : "9600";
            // For example, stopbit 3 selects index 2, which shows "1.5". Parity values outside 0
            // to 3 fall back to the first entry.
            comboBox4.SelectedIndex = parity >= 0 && parity < 4 ? parity : 0;
            // Only 8 data bits and stop bits 1/2/1.5 (modbus.cs indices 1-3) open on every platform.
            comboBox6.SelectedIndex = stopbit >= 1 && stopbit <= 3 ? stopbit - 1 : 0;
        }

        private IpLink(bool serial, bool sign)
        {
            InitializeComponent();
            L.sign = sign;
            this.serial = serial;
            textBox2.Text = "60003";
            comboBox2.Items.AddRange(SerialPort.GetPortNames());
            comboBox3.Text = "9600";
            comboBox4.SelectedIndex = 0;
            comboBox5.SelectedIndex = 0;
            comboBox6.SelectedIndex = 0;
            // Set last, so the SelectedIndexChanged handler shows the panel for the chosen link
            // type.
            comboBox1.SelectedIndex = serial ? 1 : 0;
        }

        /// <summary>
        /// Captions are set on Load, after the constructor has set L.sign, so they use the chosen
        /// language.
        /// </summary>
        private void IpLink_Load(object sender, EventArgs e)
        {
            this.Text = L.Connect_Network;
            label1.Text = L.Connection_method;
            label3.Text = L.Port;
            label4.Text = L.Port;
            label5.Text = L.Baud;
            label6.Text = L.Parity;
            label7.Text = L.Databit;
            label8.Text = L.Stopbit;
            buttonX1.Text = L.Link;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            panel1.Visible = comboBox1.SelectedIndex == 0;
            panel2.Visible = comboBox1.SelectedIndex == 1;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            int port, baud;
            if (comboBox1.SelectedIndex == 0)
            {
                // A port outside 1 to 65535, such as "70000", is rejected before any open link is
                // closed.
                if (!int.TryParse(textBox2.Text.Trim(), out port) || port <= 0 || port > 65535)
                {
                    MessageBox.Show(L.Network_connection_failed);
                    return;
                }
                if (serial) _BreakModbus?.Invoke();
                // The flag changes before the attempt, so retrying after a failure does not close
                // the old link again.
                serial = false;
                // With no subscriber the attempt counts as failed.
                if (_LinkIP != null && _LinkIP(textBox1.Text.Trim(), port))
                    Linked();
                else
                    MessageBox.Show(L.Network_connection_failed);
            }
            else
            {
                if (comboBox2.Text.Trim() == "" || !int.TryParse(comboBox3.Text.Trim(), out baud) || baud <= 0)
                {
                    MessageBox.Show(L.Modbus_connection_failed);
                    return;
                }
                if (!serial) _BreakLinkIP?.Invoke();
                serial = true;
                // The stop-bit index gets back its +1 offset, so "2" at index 1 is sent as 2,
                // matching the constructor's 1 to 3 range.
                if (_LinkModbus != null && _LinkModbus(comboBox2.Text.Trim(), baud, comboBox4.SelectedIndex, 0, comboBox6.SelectedIndex + 1))
                    Linked();
                else
                    MessageBox.Show(L.Modbus_connection_failed);
            }
        }

        private void Linked()
        {
            _showForm?.Invoke();
            // Setting DialogResult lets a caller using ShowDialog see that the link opened.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
