/*
 * Sends one file over an open TcpClientLink as a file-info frame, then numbered packets of up to
 * 1024 bytes. It returns at the first short or wrong reply and does not report which step stopped.
 */
using System;
using System.IO;
using System.Text;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>
    /// Puts one file on the gateway with the 0x50 transfer of SetFileMessage: file-info (04, name,
    /// size) answered by 05, then 1024-byte data packets (02, total, number) each acked by 03 … 01.
    /// </summary>
    public class SendFileLink
    {
        readonly TcpClientLink link;
        readonly string path;

        public SendFileLink(TcpClientLink link, string path)
        {
            this.link = link;
            this.path = path;
        }

        public void SentFile()
        {
            byte[] data = File.ReadAllBytes(path);
            byte[] name = Encoding.UTF8.GetBytes(Path.GetFileName(path));
            byte[] info = new byte[name.Length + 8];
            info[0] = 0x04;
            info[1] = (byte)(name.Length >> 8);
            info[2] = (byte)name.Length;
            name.CopyTo(info, 3);
            // Writes the size big-endian after the name: 3000 bytes give 00 00 0B B8.
            for (int i = 0; i < 4; i++) info[name.Length + 3 + i] = (byte)(data.Length >> (24 - 8 * i));
            byte[] r = link.SendReceive(TcpClientLink.BuildMessage(0x50, info), 0x50);
            // The length test keeps r[13] in range.
            if (r.Length < 14 || r[13] != 0x05) return;
            int total = (data.Length + 1023) / 1024;
            for (int n = 1; n <= total; n++)
            {
                int len = Math.Min(1024, data.Length - 1024 * (n - 1));
                byte[] p = new byte[len + 5];
                p[0] = 0x02;
                p[1] = (byte)(total >> 8);
                p[2] = (byte)total;
                p[3] = (byte)(n >> 8);
                p[4] = (byte)n;
                Array.Copy(data, 1024 * (n - 1), p, 5, len);
                link.SendMess(TcpClientLink.BuildMessage(0x50, p));
                r = link.ReceiveMess();
                // Each ack needs at least 19 bytes, with 0x03 at index 13 and 0x01 at index 18;
                // otherwise the remaining packets are not sent.
                if (r.Length < 19 || r[13] != 0x03 || r[18] != 0x01) return;
            }
        }
    }
}
