using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace WindowsFormsApp2.Tcp
{
    /// <summary>
    /// TCP link to the gateway. Replies are cut out of the stream by their AA BB 55 / AA BB 66 header
    /// and length, and matched on their command. A read that times out gives an empty array.
    /// </summary>
    public class TcpClientLink
    {
        TcpClient client;
        readonly List<byte> buf = new List<byte>();
        readonly object sync = new object();

        public bool Link(IPAddress ip, int port, int mode)
        {
            TcpClose();
            TcpClient c = new TcpClient();
            try
            {
                if (!c.ConnectAsync(ip, port).Wait(3000) || !c.Connected) { c.Close(); return false; }
                c.NoDelay = true;
                client = c;
                return true;
            }
            catch (Exception) { c.Close(); return false; }
        }

        public bool LinkDebug(IPAddress ip, int port, int mode) => Link(ip, port, mode);

        public bool CheckLink()
        {
            try
            {
                Socket s = client?.Client;
                return s != null && s.Connected && !(s.Poll(0, SelectMode.SelectRead) && s.Available == 0);
            }
            catch (Exception) { return false; }
        }

        public void SendMess(byte[] frame) => client.GetStream().Write(frame, 0, frame.Length);

        /// <summary>The next frame, or the bytes that arrived when they are not a frame (debug text).</summary>
        public byte[] ReceiveMess()
        {
            lock (sync)
            {
                DateTime end = DateTime.Now.AddMilliseconds(3000);
                if (buf.Count == 0 && !Fill(end)) return new byte[0];
                if (buf[0] != 0xAA) return Take(buf.Count);
                byte[] f;
                while ((f = Frame()) == null && Fill(end)) { }
                return f ?? new byte[0];
            }
        }

        public byte[] SendReceive(byte[] frame, int cmd) => Exchange(frame, cmd, 5000);

        public byte[] SendReceive_AllTimeRead(byte[] frame, int cmd) => Exchange(frame, cmd, 2000);

        public void TcpClose()
        {
            client?.Close();
            client = null;
            lock (sync) buf.Clear();
        }

        byte[] Exchange(byte[] frame, int cmd, int timeout)
        {
            lock (sync)
            {
                try
                {
                    SendMess(frame);
                    DateTime end = DateTime.Now.AddMilliseconds(timeout);
                    do
                    {
                        byte[] f;
                        while ((f = Frame()) != null)
                            if (f[2] == 0x55 ? (f[9] << 8 | f[10]) == cmd : f[3] == cmd) return f;
                    } while (Fill(end));
                }
                catch (Exception) { }
                return new byte[0];
            }
        }

        // Drops bytes before an AA BB 55/66 header and takes the first whole frame, or null.
        byte[] Frame()
        {
            while (buf.Count >= 3 && !(buf[0] == 0xAA && buf[1] == 0xBB && (buf[2] == 0x55 || buf[2] == 0x66))) buf.RemoveAt(0);
            int len;
            if (buf.Count < 4) return null;
            if (buf[2] == 0x66) len = buf[3] == 1 || buf[3] == 5 ? 5 : 141;
            else if (buf.Count < 14) return null;
            else len = buf[10] == 0x50 && buf[13] == 0x03 ? 19 : 14 + (buf[11] << 8 | buf[12]);
            return buf.Count < len ? null : Take(len);
        }

        byte[] Take(int n)
        {
            byte[] r = buf.GetRange(0, n).ToArray();
            buf.RemoveRange(0, n);
            return r;
        }

        // Reads what arrives before end into buf; false when nothing came or the link is gone.
        bool Fill(DateTime end)
        {
            try
            {
                int wait = (int)(end - DateTime.Now).TotalMilliseconds;
                Socket s = client.Client;
                if (wait <= 0 || !s.Poll(wait * 1000, SelectMode.SelectRead)) return false;
                byte[] b = new byte[4096];
                int n = s.Receive(b);
                buf.AddRange(new ArraySegment<byte>(b, 0, n));
                return n > 0;
            }
            catch (Exception) { return false; }
        }

        /// <summary>AA BB 55 frame as Form1.BuildMessage builds it: header, CMD, length, payload, sum.</summary>
        public static byte[] BuildMessage(int CMD, byte[] Data)
        {
            byte[] _message = new byte[14 + Data.Length];
            _message[0] = 0xAA;
            _message[1] = 0xBB;
            _message[2] = 0x55;
            _message[4] = 0x01;
            _message[9] = (byte)(CMD >> 8);
            _message[10] = (byte)CMD;
            _message[11] = (byte)(Data.Length >> 8);
            _message[12] = (byte)Data.Length;
            Data.CopyTo(_message, 13);
            byte sum = 0;
            foreach (byte b in _message) sum += b;
            _message[_message.Length - 1] = sum;
            return _message;
        }
    }
}
