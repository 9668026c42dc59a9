using System.Collections.Generic;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>Gateways that answered the UDP scan: reply number → IP. Lock on Gateways to read it.</summary>
    public class UdpScan_message
    {
        public Dictionary<int, string> Gateways = new Dictionary<int, string>();

        public void Save_Udp_Message(int index, string ip)
        {
            lock (Gateways) Gateways[index] = ip;
        }
    }
}
