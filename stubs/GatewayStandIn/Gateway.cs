// Stand-in for the IoT gateway, a device this machine lacks. It listens on 127.0.0.1 only (TCP for
// the AA BB 55 / AA BB 66 frames, UDP for the scan) and computes every answer from its own folder of
// files (the gateway's store: SYS.json, CLT.json, AUTOPROBE.json, RULE.json, template CSVs) and its
// own counters. Start: mono GatewayStandIn.exe --store DIR [--tcp 60003[,PORT...]] [--udp 30010] [--sn TEXT]
// A TCP connection that has asked nothing yet gets a line of debug text every second (the debug view).
// Commands of the gateway dialogs (AA BB 55; reply payload[0] echoes the request's sub-code):
//   CMD   payload                                            reply payload
//   0x60  00 (UDP)                                           64-byte datagram: MAC 13-18, SN 19-28, 127.0.0.1 29-32, mask prefix 33
//   0x61  00 IP4 mask4 gateway4 SN20 (UDP)                   00 01; the SN becomes the heartbeat SN
//   0x62  00 busy check                                      00 s (1 while a file is being received)
//   0x62  01 size u32 sum u32 (BE)                           01 r (1 = equals the last file put over 0x50)
//   0x62  02 upgrade                                         02 r (1 = a file was put); the file becomes the version, then reboot as 0x0C
//   0x70  00 read basic parameters                           00 1 SN20 type20 YY MM DD hh mm ss softNo20 ver20 app20 boot20
//                                                            n switches(1=ON) m float32 LE, module text UTF-8 to the end
//   0x71  00 SN20 YY MM DD hh mm ss                          00 1 (sets SN and clock)
//   0x72  index state                                        index r
//   0x73  kind(0 zero, 1 full) channel                       kind r
//   0x74  01 enter / 00 exit test mode                       xx 1
//   0x75  UTF-8 JSON {"opt":"get_<s>"} / {"opt":"set_<s>",…}  the section stored in dalverex100/<s>.json / {"opt":…,"res":1}
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public class Gateway
    {
        static readonly string[] FixedFiles = { "SYS.json", "CLT.json", "RULE.json", "AUTOPROBE.json" };
        readonly string store;
        readonly DateTime started = DateTime.Now;
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<TcpClient> clients = new List<TcpClient>();
        UdpClient udp;
        DateTime rebootUntil = DateTime.MinValue;
        uint counter;
        int receiving;
        TimeSpan clock;
        byte[] lastPut;
        string lastPutName;
        bool testMode;
        readonly float?[] calibrated = new float?[2];
        public byte[] ParameterBlock = new byte[136];
        /// <summary>The serial number the heartbeat, the scan and 0x70 report (set by 0x61 and 0x71).</summary>
        public string Serial;
        /// <summary>IP, netmask and default gateway set by 0x61 (the stand-in stays on 127.0.0.1).</summary>
        public byte[] Network = { 127, 0, 0, 1, 255, 255, 255, 0, 127, 0, 0, 1 };
        /// <summary>Switch outputs (1 = ON) set by 0x72, and the firmware version an 0x62 upgrade sets.</summary>
        public byte[] Switches = new byte[4];
        public string Firmware = "1.0";
        /// <summary>Largest file the store takes: a data packet that would make a file larger is refused (03 … 00) and the file dropped.</summary>
        public int FileLimit = int.MaxValue;
        /// <summary>Commands received, in order (AA BB 55 command numbers; AA BB 66 ones as 0x6600 + cmd).</summary>
        public readonly List<int> Received = new List<int>();

        public Gateway(string storeDir, string sn = "GW0000000001")
        {
            store = storeDir;
            Serial = sn;
            Directory.CreateDirectory(store);
        }

        public string Store => store;

        /// <summary>Listens on 127.0.0.1:port (0 = a free port) and returns the port.</summary>
        public int StartTcp(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            lock (listeners) listeners.Add(listener);
            new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public int StartUdp(int port)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            new Thread(UdpLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        public void Stop()
        {
            lock (listeners) foreach (TcpListener l in listeners) l.Stop();
            DropClients();
            udp?.Close();
        }

        void DropClients()
        {
            lock (clients)
            {
                foreach (TcpClient c in clients) c.Close();
                clients.Clear();
            }
        }

        void AcceptLoop(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    // Nothing restarts here: Serial, Switches, the clock offset, counter and the
                    // store all keep their values. A "reboot" only closes the open TCP links and
                    // then, until rebootUntil, closes each new connection as it is accepted. The
                    // UDP scan keeps answering the whole time.
                    if (DateTime.Now < rebootUntil) { client.Close(); continue; }
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        void UdpLoop()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref from);
                    lock (Received) Received.Add(request.Length > 10 ? request[9] << 8 | request[10] : -1);
                    if (request.Length >= 46 && request[10] == 0x61)
                    {
                        Array.Copy(request, 14, Network, 0, 12);
                        Serial = Encoding.UTF8.GetString(request, 26, 20).TrimEnd('\0');
                        byte[] ok = Frame(0x61, new byte[] { 0, 1 });
                        udp.Send(ok, ok.Length, from);
                        continue;
                    }
                    // 64 bytes: a frame start with a MAC and the serial number, then the IPv4 address
                    // at bytes 29-32 and the netmask prefix at byte 33.
                    byte[] reply = new byte[64];
                    new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, 0, 0, 0, 26 }.CopyTo(reply, 0);
                    if (request.Length > 10) Array.Copy(request, 9, reply, 9, 2);
                    new byte[] { 0x4C, 0x4B, 0xF9, 0x11, 0x00, 0x01 }.CopyTo(reply, 13);
                    Pad(Serial, 10).CopyTo(reply, 19);
                    IPAddress.Loopback.GetAddressBytes().CopyTo(reply, 29);
                    reply[33] = (byte)Network.Skip(4).Take(4).Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));
                    udp.Send(reply, reply.Length, from);
                }
            }
            catch (Exception) { }
        }

        void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[4096];
            bool asked = false;
            try
            {
                while (true)
                {
                    byte[] frame;
                    while ((frame = NextFrame(buffer)) == null)
                    {
                        if (!asked && !client.Client.Poll(1000000, SelectMode.SelectRead))
                        {
                            int links;
                            lock (clients) links = clients.Count;
                            Send(stream, Encoding.UTF8.GetBytes($"{Now:yyyy-MM-dd HH:mm:ss} SN {Serial}: up {(int)(DateTime.Now - started).TotalSeconds} s, {counter} frames, {links} links\n"));
                            continue;
                        }
                        stream.ReadTimeout = Timeout.Infinite;
                        int n = stream.Read(chunk, 0, chunk.Length);
                        if (n <= 0) return;
                        buffer.AddRange(chunk.Take(n));
                    }
                    asked = true;
                    Handle(frame, stream, buffer, client);
                }
            }
            catch (Exception) { }
            finally
            {
                lock (clients) clients.Remove(client);
                client.Close();
            }
        }

        /// <summary>Takes one whole frame off the front of buffer, skipping bytes until AA BB.</summary>
        static byte[] NextFrame(List<byte> buffer)
        {
            while (buffer.Count >= 2 && !(buffer[0] == 0xAA && buffer[1] == 0xBB)) buffer.RemoveAt(0);
            if (buffer.Count < 4) return null;
            int length;
            if (buffer[2] == 0x66)
                length = buffer[3] == 0x03 ? 141 : 5;
            else
            {
                if (buffer.Count < 14) return null;
                // The PC's file-transfer (0x50) acknowledgement is 19 bytes whatever its length field says.
                length = buffer[10] == 0x50 && buffer[13] == 0x03 ? 19 : 14 + (buffer[11] << 8 | buffer[12]);
            }
            if (buffer.Count < length) return null;
            byte[] frame = buffer.Take(length).ToArray();
            buffer.RemoveRange(0, length);
            return frame;
        }

        static byte[] Frame(int cmd, byte[] payload)
        {
            byte[] f = new byte[14 + payload.Length];
            new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, (byte)(cmd >> 8), (byte)cmd, (byte)(payload.Length >> 8), (byte)payload.Length }.CopyTo(f, 0);
            payload.CopyTo(f, 13);
            f[f.Length - 1] = Sum(f, f.Length - 1);
            return f;
        }

        static byte Sum(byte[] b, int count)
        {
            int s = 0;
            for (int i = 0; i < count; i++) s += b[i];
            return (byte)s;
        }

        static byte[] Pad(string text, int size)
        {
            byte[] b = new byte[size];
            byte[] t = Encoding.UTF8.GetBytes(text ?? "");
            Array.Copy(t, b, Math.Min(size, t.Length));
            return b;
        }

        static void Send(NetworkStream stream, byte[] frame) => stream.Write(frame, 0, frame.Length);

        void Handle(byte[] f, NetworkStream stream, List<byte> buffer, TcpClient client)
        {
            if (f[2] == 0x66)
            {
                lock (Received) Received.Add(0x6600 + f[3]);
                if (f[3] == 0x03) Array.Copy(f, 4, ParameterBlock, 0, 136);
                byte[] reply = new byte[141];
                new byte[] { 0xAA, 0xBB, 0x66, (byte)(f[3] + 1) }.CopyTo(reply, 0);
                ParameterBlock.CopyTo(reply, 4);
                reply[140] = Sum(reply, 140);
                Send(stream, reply);
                return;
            }
            int cmd = f[9] << 8 | f[10];
            byte[] p = f.Skip(13).Take(f.Length - 14).ToArray();
            byte sub = p.Length > 0 ? p[0] : (byte)0;
            lock (Received) Received.Add(cmd);
            counter++;
            switch (cmd)
            {
                case 0x09:
                    {
                        byte[] r = new byte[30];
                        Pad(Serial, 20).CopyTo(r, 1);
                        Clock().CopyTo(r, 21);
                        Send(stream, Frame(cmd, r));
                        break;
                    }
                case 0x0C:
                    Send(stream, Frame(cmd, new byte[] { 1 }));
                    Reboot();
                    break;
                case 0x15:
                    Send(stream, Frame(cmd, new byte[] { 0, 1 }));
                    Directory.Delete(store, true);
                    Directory.CreateDirectory(store);
                    Reboot();
                    break;
                case 0x16:
                    if (sub == 0) File.Delete(Path.Combine(store, "AUTOPROBE.json"));
                    else counter = 0;
                    Send(stream, Frame(cmd, new byte[] { sub, 1 }));
                    break;
                case 0x40:
                    Send(stream, Frame(cmd, FileList(sub == 1)));
                    break;
                case 0x41:
                    {
                        string name = Path.GetFileName(Encoding.UTF8.GetString(p, 2, p[1]));
                        string path = Path.Combine(store, name);
                        bool found = File.Exists(path);
                        if (found) File.Delete(path);
                        Send(stream, Frame(cmd, new byte[] { (byte)(found ? 0 : 1), 0 }));
                        break;
                    }
                case 0x50:
                    if (sub == 0x00) SendFile(Encoding.UTF8.GetString(p, 3, p[1] << 8 | p[2]), stream, buffer);
                    else if (sub == 0x04) ReceiveFile(p, stream, buffer);
                    break;
                case 0x0E:
                    Send(stream, Frame(cmd, Topology()));
                    break;
                case 0x0F:
                    Send(stream, Frame(cmd, p.Length >= 43 ? Values(p) : Status()));
                    break;
                case 0x12:
                    Send(stream, Frame(cmd, SchemeCounters()));
                    break;
                case 0x13:
                    Send(stream, Frame(cmd, PortCounters()));
                    break;
                case 0x17:
                    Send(stream, Frame(cmd, TestPoints()));
                    break;
                case 0x62:
                    {
                        int r = receiving > 0 ? 1 : 0;
                        if (sub == 1)
                            r = lastPut != null && p.Skip(1).Take(8).SequenceEqual(BigEndian((uint)lastPut.Length).Concat(BigEndian((uint)lastPut.Sum(b => b)))) ? 1 : 0;
                        else if (sub == 2) r = lastPut != null ? 1 : 0;
                        Send(stream, Frame(cmd, new byte[] { sub, (byte)r }));
                        if (sub == 2 && r == 1)
                        {
                            // No firmware is installed. Firmware becomes the uploaded file's name
                            // without its extension, and the file is deleted from the store. For
                            // example, a file put as "2.3.bin" is reported as "2.3" by 0x70.
                            Firmware = Path.GetFileNameWithoutExtension(lastPutName);
                            File.Delete(Path.Combine(store, lastPutName));
                            lastPut = null;
                            Reboot();
                        }
                        break;
                    }
                case 0x70:
                    Send(stream, Frame(cmd, BasicParameters()));
                    break;
                case 0x71:
                    Serial = Encoding.UTF8.GetString(p, 1, 20).TrimEnd('\0');
                    clock = new DateTime(2000 + p[21], p[22], p[23], p[24], p[25], p[26]) - DateTime.Now;
                    Send(stream, Frame(cmd, new byte[] { 0, 1 }));
                    break;
                case 0x72:
                    {
                        bool ok = sub < Switches.Length;
                        if (ok) Switches[sub] = p[1];
                        Send(stream, Frame(cmd, new byte[] { sub, (byte)(ok ? 1 : 0) }));
                        break;
                    }
                case 0x73:
                    {
                        bool ok = p[1] < calibrated.Length;
                        // No input is measured. Zero calibration fixes the channel's reported
                        // value at 0 and full calibration at 20, and that value replaces the
                        // synthetic ramp in BasicParameters.
                        if (ok) calibrated[p[1]] = sub == 0 ? 0 : 20;
                        Send(stream, Frame(cmd, new byte[] { sub, (byte)(ok ? 1 : 0) }));
                        break;
                    }
                case 0x74:
                    testMode = sub == 1;
                    Send(stream, Frame(cmd, new byte[] { sub, 1 }));
                    break;
                case 0x75:
                    Send(stream, Frame(cmd, Encoding.UTF8.GetBytes(Section(JObject.Parse(Encoding.UTF8.GetString(p))).ToString(Newtonsoft.Json.Formatting.None))));
                    break;
                default:
                    Send(stream, Frame(cmd, new byte[] { sub }));
                    break;
            }
        }

        void Reboot()
        {
            rebootUntil = DateTime.Now.AddSeconds(2);
            Thread.Sleep(100);
            DropClients();
        }

        byte[] FileList(bool templates)
        {
            List<string> names = Directory.GetFiles(store).Select(Path.GetFileName)
                .Where(n => templates ? n.EndsWith(".csv") : !FixedFiles.Contains(n)).OrderBy(n => n).ToList();
            List<byte> r = new List<byte> { templates ? (byte)1 : (byte)0, (byte)names.Count };
            foreach (string n in names)
            {
                byte[] b = Encoding.UTF8.GetBytes(n);
                r.Add((byte)b.Length);
                r.AddRange(b);
            }
            return r.ToArray();
        }

        /// <summary>Sends a stored file in 1024-byte packets, each after the PC's acknowledgement.</summary>
        void SendFile(string name, NetworkStream stream, List<byte> buffer)
        {
            string path = Path.Combine(store, Path.GetFileName(name));
            byte[] data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            int total = Math.Max(1, (data.Length + 1023) / 1024);
            for (int n = 1; n <= total; n++)
            {
                byte[] part = data.Skip((n - 1) * 1024).Take(1024).ToArray();
                byte[] payload = new byte[5 + part.Length];
                payload[0] = 0x02;
                payload[1] = (byte)(total >> 8); payload[2] = (byte)total;
                payload[3] = (byte)(n >> 8); payload[4] = (byte)n;
                part.CopyTo(payload, 5);
                Send(stream, Frame(0x50, payload));
                byte[] ack = WaitFrame(stream, buffer);
                if (ack == null || ack[13] != 0x03) return;
            }
        }

        /// <summary>Takes a file from the PC: header (04), then packets (02), each acknowledged (03).</summary>
        void ReceiveFile(byte[] p, NetworkStream stream, List<byte> buffer)
        {
            int nameLength = p[1] << 8 | p[2];
            string name = Path.GetFileName(Encoding.UTF8.GetString(p, 3, nameLength));
            int size = p[3 + nameLength] << 24 | p[4 + nameLength] << 16 | p[5 + nameLength] << 8 | p[6 + nameLength];
            Send(stream, Frame(0x50, new byte[] { 0x05 }));
            List<byte> content = new List<byte>();
            int declaredTotal = -1;
            Interlocked.Increment(ref receiving);
            try
            {
                while (true)
                {
                    byte[] f = WaitFrame(stream, buffer);
                    if (f == null || f[13] != 0x02) break;
                    int total = f[14] << 8 | f[15], n = f[16] << 8 | f[17];
                    if (declaredTotal < 0) declaredTotal = total;
                    byte[] part = f.Skip(18).Take(f.Length - 19).ToArray();
                    bool refused = content.Count + part.Length > FileLimit;
                    content.AddRange(part);
                    byte[] ack = new byte[19];
                    new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, 0, 0x50, 0, 5, 0x03, (byte)(total >> 8), (byte)total, (byte)(n >> 8), (byte)n, (byte)(refused ? 0 : 1) }.CopyTo(ack, 0);
                    Send(stream, ack);
                    if (refused) return;
                    if (n >= declaredTotal || part.Length < 1024 || content.Count >= size) break;
                }
            }
            finally { Interlocked.Decrement(ref receiving); }
            lastPut = content.ToArray();
            lastPutName = name;
            File.WriteAllBytes(Path.Combine(store, name), lastPut);
        }

        static byte[] WaitFrame(NetworkStream stream, List<byte> buffer)
        {
            byte[] chunk = new byte[4096];
            byte[] frame;
            stream.ReadTimeout = 5000;
            while ((frame = NextFrame(buffer)) == null)
            {
                int n = stream.Read(chunk, 0, chunk.Length);
                if (n <= 0) return null;
                buffer.AddRange(chunk.Take(n));
            }
            return frame;
        }

        JObject ReadJson(string name)
        {
            string path = Path.Combine(store, name);
            if (!File.Exists(path)) return new JObject();
            using (var reader = new Newtonsoft.Json.JsonTextReader(new StringReader(File.ReadAllText(path))))
                return (JObject)JToken.ReadFrom(reader);
        }

        /// <summary>The enabled collection ports of CLT.json with their device names and templates.</summary>
        List<KeyValuePair<string, List<JObject>>> Ports()
        {
            JObject clt = ReadJson("CLT.json");
            JObject auto = ReadJson("AUTOPROBE.json");
            var ports = new List<KeyValuePair<string, List<JObject>>>();
            foreach (JProperty port in clt.Properties())
            {
                if (!(port.Value is JObject o) || o["devList"] == null || !(bool)o["on_off"]) continue;
                JToken devices = ((string)o["proto"] ?? "").Contains("_AUTO") ? auto[port.Name]?["devList"] : o["devList"];
                ports.Add(new KeyValuePair<string, List<JObject>>(port.Name, devices?.OfType<JObject>().ToList() ?? new List<JObject>()));
            }
            return ports;
        }

        static string DeviceName(JObject d) => (string)(d["devName"] ?? d["d"]) ?? "";

        byte[] Topology()
        {
            var ports = Ports();
            List<byte> r = new List<byte> { 0, 0, (byte)ports.Count };
            foreach (var port in ports) r.AddRange(Pad(port.Key, 20));
            byte[] counts = new byte[20];
            for (int i = 0; i < ports.Count && i < 20; i++) counts[i] = (byte)ports[i].Value.Count;
            r.AddRange(counts);
            foreach (var port in ports)
                foreach (JObject d in port.Value) r.AddRange(Pad(DeviceName(d), 20));
            return r.ToArray();
        }

        /// <summary>Point names and template rows of a device: its dataListId, or every row of its template.</summary>
        List<string[]> Points(JObject device)
        {
            string template = (string)(device["dev_template"] ?? device["template"] ?? device["t"]) ?? "";
            string path = Path.Combine(store, template.EndsWith(".csv") ? template : template + ".csv");
            List<string[]> rows = File.Exists(path)
                ? File.ReadAllLines(path).Skip(1).Select(l => l.Replace("\"", "").Split(',')).Where(c => c.Length >= 12).ToList()
                : new List<string[]>();
            List<string> chosen = device["dataListId"]?.Select(t => (string)t).ToList();
            if (chosen == null || chosen.Contains("ParaAll")) return rows;
            return rows.Where(c => chosen.Contains(c[2] + "_" + c[1])).ToList();
        }

        byte[] Status()
        {
            List<byte> r = new List<byte> { 0, 0, 0 };
            int count = 0;
            foreach (var port in Ports())
                foreach (JObject d in port.Value)
                {
                    int n = Math.Min(4095, Points(d).Count);
                    r.Add((byte)(0x01 | ((n >> 8) << 4)));
                    r.Add((byte)n);
                    count++;
                }
            r[2] = (byte)count;
            return r.ToArray();
        }

        /// <summary>Live values: the request echoed, then 18-byte name + float (little-endian) per point.</summary>
        byte[] Values(byte[] p)
        {
            string portName = Encoding.UTF8.GetString(p, 1, 20).TrimEnd('\0');
            string devName = Encoding.UTF8.GetString(p, 21, 20).TrimEnd('\0');
            int start = p[41] | (p[42] >> 6) << 8, count = p[42] & 63;
            List<byte> r = new List<byte> { 1 };
            r.AddRange(p.Take(43));
            JObject device = Ports().Where(x => x.Key == portName).SelectMany(x => x.Value).FirstOrDefault(d => DeviceName(d) == devName);
            List<string[]> points = device == null ? new List<string[]>() : Points(device);
            for (int i = start; i < start + count; i++)
            {
                if (i >= points.Count) { r.AddRange(new byte[22]); continue; }
                r.AddRange(Pad(points[i][2] + "_" + points[i][1], 18));
                r.AddRange(BitConverter.GetBytes(Value(points[i])));
            }
            return r.ToArray();
        }

        /// <summary>A point's value: its register address plus the seconds since start modulo 10.</summary>
        float Value(string[] row)
        {
            double.TryParse(row[4], out double address);
            int.TryParse(row[7], out int decimals);
            return (float)Math.Round(address + (DateTime.Now - started).TotalSeconds % 10, Math.Max(0, Math.Min(decimals, 6)));
        }

        List<JProperty> Schemes() => ReadJson("CLT.json").Properties().Where(x => x.Value is JObject o && o["varList"] != null).ToList();

        byte[] SchemeCounters()
        {
            List<JProperty> schemes = Schemes();
            DateTime now = DateTime.Now;
            List<byte> r = new List<byte> { 0, 0, (byte)schemes.Count };
            for (int i = 0; i < schemes.Count; i++)
            {
                r.Add((byte)i);
                r.Add((byte)((bool)schemes[i].Value["on_off"] ? 1 : 0));
                r.AddRange(BigEndian(counter));
                r.AddRange(BigEndian(counter / 2));
                r.AddRange(new[] { (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second });
            }
            return r.ToArray();
        }

        static readonly Dictionary<string, int> PortIndex = Enumerable.Range(1, 8).Select(i => new KeyValuePair<string, int>("rs485_" + i, i - 1))
            .Concat(new[] { new KeyValuePair<string, int>("lora", 8) })
            .Concat(Enumerable.Range(1, 8).Select(i => new KeyValuePair<string, int>("eth1:" + i, 8 + i)))
            .Concat(Enumerable.Range(1, 8).Select(i => new KeyValuePair<string, int>("eth2:" + i, 16 + i)))
            .ToDictionary(x => x.Key, x => x.Value);

        byte[] PortCounters()
        {
            var ports = Ports().Where(x => PortIndex.ContainsKey(x.Key)).ToList();
            List<byte> r = new List<byte> { 0, 0, (byte)ports.Count };
            foreach (var port in ports)
            {
                r.Add((byte)PortIndex[port.Key]);
                r.AddRange(BigEndian(counter));
                r.AddRange(BigEndian(counter - counter / 10));
            }
            return r.ToArray();
        }

        /// <summary>The forwarded points of every scheme: id, 18-byte name, float, device id, group id.</summary>
        byte[] TestPoints()
        {
            var ports = Ports();
            List<byte> records = new List<byte>();
            int id = 0;
            foreach (JProperty scheme in Schemes())
                foreach (JObject item in scheme.Value["varList"].OfType<JObject>())
                {
                    int devId = (int)item["devId"];
                    JObject device = ports.SelectMany(x => x.Value).FirstOrDefault(d => (string)(d["devId"] ?? d["i"]) == devId.ToString());
                    if (device == null) continue;
                    List<string> wanted = item["dataId"]?.Select(t => (string)t).ToList() ?? new List<string>();
                    foreach (string[] row in Points(device).Where(c => wanted.Contains("ParaAll") || wanted.Contains(c[2] + "_" + c[1])))
                    {
                        if (id == 255) break;
                        records.AddRange(new[] { (byte)(id >> 8), (byte)id });
                        records.AddRange(Pad(row[2] + "_" + row[1], 18));
                        records.AddRange(BitConverter.GetBytes(Value(row)));
                        int.TryParse(row[1], out int group);
                        records.AddRange(new[] { (byte)(devId >> 8), (byte)devId, (byte)(group >> 8), (byte)group });
                        id++;
                    }
                }
            List<byte> r = new List<byte> { 0, 0, (byte)id };
            r.AddRange(records);
            return r.ToArray();
        }

        DateTime Now => DateTime.Now + clock;

        byte[] Clock()
        {
            DateTime now = Now;
            return new[] { (byte)(now.Year % 100), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
        }

        /// <summary>0x70: SN, type and versions from SYS.json basic, the clock, switches, analog inputs, modules.</summary>
        byte[] BasicParameters()
        {
            JObject sys = ReadJson("SYS.json");
            JToken basic = sys["basic"] ?? new JObject();
            List<byte> r = new List<byte> { 0, 1 };
            r.AddRange(Pad(Serial, 20));
            r.AddRange(Pad((string)basic["product"], 20));
            r.AddRange(Clock());
            r.AddRange(Pad((string)basic["orderSN"], 20));
            r.AddRange(Pad(Firmware, 20));
            r.AddRange(Pad((string)basic["verAapp"], 20));
            r.AddRange(Pad((string)basic["verBootload"], 20));
            r.Add((byte)Switches.Length);
            r.AddRange(Switches);
            r.Add((byte)calibrated.Length);
            // No analog input is measured. An uncalibrated channel reports 4 plus the uptime
            // seconds modulo 16, rounded to 2 places, so after 37 s it reads 9 and it never
            // reaches 20.
            foreach (float? c in calibrated) r.AddRange(BitConverter.GetBytes(c ?? (float)Math.Round(4 + (DateTime.Now - started).TotalSeconds % 16, 2)));
            IEnumerable<string> modules = sys.Properties().Where(x => x.Value is JObject o && o["on_off"] != null && (bool)o["on_off"] && !x.Name.StartsWith("rs485")).Select(x => x.Name);
            r.AddRange(Encoding.UTF8.GetBytes(string.Join(" ", testMode ? modules.Concat(new[] { "test mode" }) : modules)));
            return r.ToArray();
        }

        /// <summary>0x75: get_/set_ a DALVEREX100 section kept as dalverex100/&lt;section&gt;.json; alltime is computed.</summary>
        JObject Section(JObject request)
        {
            string opt = (string)request["opt"] ?? "";
            string section = opt.Substring(opt.IndexOf('_') + 1);
            string path = Path.Combine(store, "dalverex100", Path.GetFileName(section) + ".json");
            if (opt.StartsWith("set_"))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, request.ToString());
                return new JObject { ["opt"] = opt, ["res"] = 1 };
            }
            JObject o = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
            if (section == "alltime")
            {
                o["ns"] = (string)ReadJson("SYS.json")["headInfo"]?["projectName"] ?? "";
                o["time"] = ((long)(Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                foreach (string t in new[] { "ts1", "ts2", "ts3" })
                    o[t] = new JObject { ["sta"] = 1, ["tx"] = counter, ["rx"] = counter / 2 };
                o["devstate"] = new JArray(Ports().SelectMany(x => x.Value).Select(d => 1));
            }
            o["opt"] = opt;
            return o;
        }

        static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }
}
