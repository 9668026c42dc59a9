/*
 * Tests cover the scheme store and its JSON shape, the register-type choice lists, duplicate-key
 * checking, a failing serial open and the TCP link to a gateway. In the link tests, a loopback
 * listener plays the gateway on one accepted connection while TcpClientLink talks to it. Frame
 * builds the packets both sides exchange, and Read pulls exact byte counts from the stream. Each
 * gateway script reads a request before answering, so its steps mirror the order in which the link
 * sends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using WindowsFormsApp2.Tcp;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class SchemeStoreTests
    {
        [Fact]
        public void Schemes_are_added_modified_removed_and_counted_per_gateway()
        {
            DicTransTotal store = new DicTransTotal();
            store._DicTransTotal["gw"] = new Dictionary<string, Trans> { ["trans1"] = new Trans { proto = "a" }, ["trans2"] = new Trans { proto = "b" } };
            Trans t = new Trans { on_off = true, port = "eth1:1", proto = "c", parlist = "p.json", varList = new List<VarListItem> { new VarListItem { portId = 3, devId = 7, dataId = new List<string> { "U_1" } } } };
            // ModifyTrans stores the passed object itself and leaves the gateway's other schemes
            // untouched. An unknown gateway throws KeyNotFoundException.
            store.ModifyTrans("gw", "trans1", t);
            Assert.Same(t, store._DicTransTotal["gw"]["trans1"]);
            Assert.Equal("b", store._DicTransTotal["gw"]["trans2"].proto);
            store._DicTransTotal["gw"].Remove("trans2");
            Assert.Single(store._DicTransTotal["gw"]);
            Assert.Throws<KeyNotFoundException>(() => store.ModifyTrans("other", "trans1", t));
            // The scheme is written into CLT.json under these keys.
            JObject o = JObject.FromObject(t);
            // Json.NET writes properties in declaration order, so this pins both the key names and
            // their order. Nested items keep their own keys, such as devId.
            Assert.Equal(new[] { "on_off", "port", "proto", "parlist", "varList" }, o.Properties().Select(p => p.Name));
            Assert.Equal(7, (int)o["varList"][0]["devId"]);
        }
    }

    public class BitListTests
    {
        [Fact]
        public void Every_choice_of_every_register_type_round_trips_through_its_code()
        {
            DeviceParaAnalysis a = new DeviceParaAnalysis();
            BitList b = new BitList();
            for (int code = 1; code <= 19; code++)
            {
                // For each register type, SelDate lists the endian choices by code. The choice at
                // position i writes as code i, and code i reads back as that choice.
                string type = a.Read_reg_type(code.ToString());
                List<string> choices = b.SelDate(type);
                Assert.NotEmpty(choices);
                for (int i = 0; i < choices.Count; i++)
                {
                    Assert.Equal(i.ToString(), a.WriteEndian(type, choices[i]));
                    Assert.Equal(choices[i], a.ReadEndian(type, i.ToString()));
                }
            }
            // The defaults the template grid writes: a new Uint16 point is "H2H1" = code 1.
            Assert.Equal("1", a.WriteEndian("Uint16", "H2H1"));
            // 16_1Bit and 32_1Bit offer 16 and 32 choices. Code 9 is past the Uint16 list and
            // reads as "".
            Assert.Equal(16, b.SelDate("16_1Bit").Count);
            Assert.Equal(32, b.SelDate("32_1Bit").Count);
            Assert.Equal("", a.ReadEndian("Uint16", "9"));
        }

        [Fact]
        public void Grid_lists_hold_the_labels_the_code_writes_in_code_order()
        {
            DeviceParaAnalysis a = new DeviceParaAnalysis();
            BitList b = new BitList();
            foreach (bool en in new[] { false, true })
            {
                // Each grid list, Chinese and English, must hold its labels at the position of
                // their code: six decimal labels and eight style labels.
                List<string> dcm = en ? b.ListData_decimal_e : b.ListData_decimal_c, yc = en ? b.ListData_yc_e : b.ListData_yc_c;
                for (int i = 0; i < dcm.Count; i++) { Assert.Equal(dcm[i], a.Read_dcm(i.ToString(), en)); Assert.Equal(i.ToString(), a.Write_dcm(dcm[i], en)); }
                for (int i = 0; i < yc.Count; i++) { Assert.Equal(yc[i], a.Read_style(i.ToString(), en)); Assert.Equal(i.ToString(), a.Write_style(yc[i], en)); }
                Assert.Equal(6, dcm.Count);
                Assert.Equal(8, yc.Count);
            }
        }
    }

    public class CheckRepeatTests
    {
        [Fact]
        public void Check_gives_the_first_repeated_key_or_empty()
        {
            CheckRepeat c = new CheckRepeat();
            // Check returns the key that first shows up a second time, and "" when all keys
            // differ.
            Assert.Equal("b_1", c.Check(new[] { "a_1", "b_1", "c_1", "b_1" }));
            Assert.Equal("", c.Check(new[] { "a_1", "a_2" }));
        }
    }

    public class ModbusTests
    {
        [Fact]
        public void Open_with_data_or_stop_bits_the_port_rejects_fails_instead_of_throwing()
        {
            Modbus485.modbus m = new Modbus485.modbus();
            // Both calls name a device that does not exist and use different argument values. Open
            // has to report false without throwing and leave SignSuccess false.
            Assert.False(m.Open("/dev/ttyGW-none", 9600, 0, 0, 0));
            Assert.False(m.Open("/dev/ttyGW-none", 9600, 0, 1, 1));
            Assert.False(m.SignSuccess);
        }
    }

    public class TcpClientLinkTests
    {
        /// <summary>Runs gateway on the accepted connection of a 127.0.0.1 listener while test uses a linked client.</summary>
        static void WithGateway(Action<NetworkStream> gateway, Action<TcpClientLink> test)
        {
            // Port 0 lets the system pick a free port. The finally block closes the link and stops
            // the listener, and the last assertion then checks that the gateway script ended
            // within five seconds.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Task server = Task.Run(() => { using (TcpClient c = l.AcceptTcpClient()) gateway(c.GetStream()); });
            TcpClientLink link = new TcpClientLink();
            try
            {
                Assert.True(link.Link(IPAddress.Loopback, ((IPEndPoint)l.LocalEndpoint).Port, 1));
                test(link);
            }
            finally { link.TcpClose(); l.Stop(); }
            Assert.True(server.Wait(5000));
        }

        static byte[] Frame(int cmd, params byte[] payload)
        {
            // Layout: AA BB 55, six fixed bytes, the command in two bytes high first, the payload
            // length in two bytes high first, the payload, then a checksum byte. The checksum is
            // the low byte of the sum of all earlier bytes. Example: Frame(9, 0) is 15 bytes, and
            // its checksum is (0xAA + 0xBB + 0x55 + 1 + 9 + 1) & 0xFF = 453 & 0xFF = 0xC5.
            byte[] f = new byte[14 + payload.Length];
            new byte[] { 0xAA, 0xBB, 0x55, 0, 1, 0, 0, 0, 0, (byte)(cmd >> 8), (byte)cmd, (byte)(payload.Length >> 8), (byte)payload.Length }.CopyTo(f, 0);
            payload.CopyTo(f, 13);
            f[f.Length - 1] = (byte)f.Take(f.Length - 1).Sum(x => x);
            return f;
        }

        // The 19-byte ack of a 0x50 data packet: header with length 5, then 03 T T n n 01, no checksum.
        static byte[] Ack(int total, int n) { byte[] a = Frame(0x50, 3, 0, (byte)total, 0, (byte)n); a[18] = 1; return a; }

        static byte[] Read(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            // A stream read may return fewer bytes than asked for, so this loops until n have
            // arrived.
            for (int got = 0; got < n;) got += s.Read(b, got, n - got);
            return b;
        }

        [Fact]
        public void SendReceive_returns_the_reply_with_the_asked_command_and_skips_the_rest()
        {
            byte[] reply = Frame(9, Enumerable.Range(0, 30).Select(i => (byte)i).ToArray());
            WithGateway(s =>
            {
                // The 15-byte request is consumed first. Two stray bytes, a whole frame with
                // command 0x13 and the first 20 reply bytes then arrive together, and the rest of
                // the reply only after a pause. The link must therefore skip other commands and
                // join the split reply.
                Read(s, 15);
                byte[] noise = new byte[] { 1, 2 }.Concat(Frame(0x13, 0)).Concat(reply.Take(20)).ToArray();
                s.Write(noise, 0, noise.Length);
                System.Threading.Thread.Sleep(100);
                s.Write(reply, 20, reply.Length - 20);
                Read(s, 15);
                // The answer to command 1 has 0x66 as its third byte and 137 zero bytes after
                // 0x02, 141 bytes in all, and it must come back whole.
                byte[] b = new byte[] { 0xAA, 0xBB, 0x66, 0x02 }.Concat(new byte[137]).ToArray();
                s.Write(b, 0, b.Length);
                Read(s, 15);
                // Nothing answers the third request, but the connection stays open for four
                // seconds. The empty result must therefore come from the link's own wait, which
                // has to end between 1.5 and 3.5 seconds.
                System.Threading.Thread.Sleep(4000);
            }, link =>
            {
                Assert.Equal(reply, link.SendReceive_AllTimeRead(Frame(9, 0), 9));
                Assert.Equal(141, link.SendReceive_AllTimeRead(Frame(1, 0), 2).Length);
                DateTime t = DateTime.Now;
                Assert.Empty(link.SendReceive_AllTimeRead(Frame(0x12, 0), 0x12));
                Assert.InRange((DateTime.Now - t).TotalMilliseconds, 1500, 3500);
            });
        }

        [Fact]
        public void ReceiveMess_gives_whole_frames_then_plain_text_and_CheckLink_sees_the_close()
        {
            byte[] ack = Ack(1, 1);
            WithGateway(s =>
            {
                // The ack arrives in two pieces 100 ms apart, yet ReceiveMess must return it as
                // one 19-byte frame.
                s.Write(ack, 0, 10);
                System.Threading.Thread.Sleep(100);
                s.Write(ack, 10, ack.Length - 10);
                System.Threading.Thread.Sleep(200);
                byte[] text = System.Text.Encoding.UTF8.GetBytes("boot ok\n");
                s.Write(text, 0, text.Length);
                // The script waits for one byte from the link and then closes the connection.
                // After that, CheckLink must report false and ReceiveMess must return no bytes.
                Read(s, 1);
            }, link =>
            {
                Assert.Equal(ack, link.ReceiveMess());
                Assert.Equal("boot ok\n", System.Text.Encoding.UTF8.GetString(link.ReceiveMess()));
                Assert.True(link.CheckLink());
                link.SendMess(new byte[] { 0 });
                System.Threading.Thread.Sleep(300);
                Assert.False(link.CheckLink());
                Assert.Empty(link.ReceiveMess());
            });
        }

        [Fact]
        public void Link_to_a_port_nobody_listens_on_fails()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            TcpClientLink link = new TcpClientLink();
            Assert.False(link.Link(IPAddress.Loopback, port, 1));
            Assert.False(link.CheckLink());
            Assert.Empty(link.SendReceive(new byte[] { 0xAA }, 9));
        }

        [Fact]
        public void SendFileLink_puts_the_file_in_acked_1024_byte_packets()
        {
            string path = Path.Combine(Path.GetTempPath(), "own_put_CLT.json");
            byte[] content = Enumerable.Range(0, 2500).Select(i => (byte)('a' + i % 26)).ToArray();
            File.WriteAllBytes(path, content);
            List<byte> got = new List<byte>();
            List<byte[]> infos = new List<byte[]>();
            WithGateway(s =>
            {
                // Each packet is read as its 13-byte header, then its payload length plus one byte
                // for the checksum.
                byte[] head = Read(s, 13);
                byte[] info = Read(s, (head[11] << 8 | head[12]) + 1);
                infos.Add(info);
                s.Write(Frame(0x50, 5), 0, 15);
                // 2500 bytes go out as packets of 1024, 1024 and 452. Each payload starts 2, 0,
                // total 3, 0, packet number, and the file bytes lie between those five bytes and
                // the checksum. The gateway acks each packet with its number.
                for (int n = 1; n <= 3; n++)
                {
                    head = Read(s, 13);
                    byte[] p = Read(s, (head[11] << 8 | head[12]) + 1);
                    Assert.Equal(new byte[] { 2, 0, 3, 0, (byte)n }, p.Take(5));
                    got.AddRange(p.Skip(5).Take(p.Length - 6));
                    byte[] ack = Ack(3, n);
                    s.Write(ack, 0, ack.Length);
                }
            }, link => new SendFileLink(link, path).SentFile());
            Assert.Equal("own_put_CLT.json", System.Text.Encoding.UTF8.GetString(infos[0], 3, 16));
            // The info payload holds 4, 0, the name length 16, the 16 name bytes, then the size
            // 0x000009C4 = 2500 in four bytes high first, and a 0.
            Assert.Equal(new byte[] { 4, 0, 16 }, infos[0].Take(3));
            Assert.Equal(new byte[] { 0, 0, 0x09, 0xC4, 0 }, infos[0].Skip(19).Take(5));
            Assert.Equal(content, got.ToArray());
        }
    }
}
