/*
 * Wraps one SerialPort for request/reply exchanges and for collecting debug text in the
 * background. The exchange methods mostly follow the same path: check that the port is open,
 * discard both buffers, clear the shared Isreceived flag, write the request, and spin until
 * DataReceived sets the flag or a per-method deadline passes. After that they may sleep, then read
 * whatever bytes are buffered. The flag is the only link between the event handler and the waiting
 * methods, and the ReceivedBytesThreshold set before each exchange decides how many bytes must
 * arrive before the event fires. Most failures are caught, stored as text in SpStatus and reported
 * as false, an empty string or an empty array. For debug capture, StartReceiveDebugInfo is set and
 * RunReceive and AnalysisDebugInfo each run in their own loop: the first queues timestamped
 * bursts, and the second merges bursts that arrive close together and appends them as text to
 * _DicDebug.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace WindowsFormsApp2.Modbus485
{
    public class modbus
    {
        /// <summary>
        /// The single port that every method reads and writes. The constructor attaches its
        /// DataReceived handler once.
        /// </summary>
        public SerialPort sp = new SerialPort();
        /// <summary>
        /// Holds the message of the last failure or caught exception. Success paths do not clear
        /// it, so it can still hold text from an earlier call.
        /// </summary>
        public string SpStatus;
        /// <summary>
        /// Open sets this to whether the port opened, and a successful Close also sets it to true.
        /// </summary>
        public bool SignSuccess = false;
        /// <summary>
        /// Shared signal between sp_DataReceived, which only ever sets it, and the waiting loops,
        /// which clear it before writing and again after their wait ends.
        /// </summary>
        private Boolean Isreceived = false;

        #region  Dic 用于紧密接口

        /// <summary>
        /// 需要使用队列 uart1->uart2->uart0
        /// </summary>
        public Dictionary<Int32, String> _DicDebug = new Dictionary<Int32, string>();
        /// <summary>
        /// Queue of debuginfo485 bursts, each holding a timestamp and raw bytes. RunReceive fills
        /// it, and AnalysisDebugInfo and CheckTime drain it. The Synchronized wrapper makes each
        /// single Enqueue, Dequeue, Peek or Count call thread-safe.
        /// </summary>
        private System.Collections.Queue debuginfo = System.Collections.Queue.Synchronized(new System.Collections.Queue());
        /// <summary>
        /// RunReceive and AnalysisDebugInfo loop only while this is true, so setting it to false
        /// ends both loops after their current pass.
        /// </summary>
        public bool StartReceiveDebugInfo = false;
        #endregion

        public bool heartSend = true;

        public modbus()
        {
            sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
        }

        #region 串口接收函数
        /// <summary>
        /// SerialPort raises DataReceived on its own thread, so the handler only raises the flag
        /// and leaves the reading to whichever method is waiting.
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Isreceived = true;
        }
        #endregion
        #region 打开串口函数
        /// <summary>
        /// Parity, data bits and stop bits are passed as indices, not raw values. Unknown indices
        /// fall back to None, 8 and One. Data-bit index 1 (9) and stop-bit index 0 (None), which
        /// SerialPort rejects, make Open return false like a port that cannot be opened.
        /// </summary>
        public Boolean Open(string protName, int bauRate, int Paritynum, int databit, int stopbit)
        {
            // The port is closed first because SerialPort rejects a PortName change while the port
            // is open.
            if (sp.IsOpen)
                sp.Close();
            sp.PortName = protName;
            sp.BaudRate = bauRate;
            // Parity index mapping: 0 None, 1 Odd, 2 Even, 3 Mark. Space cannot be selected.
            switch (Paritynum)
            {
                case 0: sp.Parity = Parity.None;
                    break;
                case 1: sp.Parity = Parity.Odd;
                    break;
                case 2: sp.Parity = Parity.Even;
                    break;
                case 3: sp.Parity = Parity.Mark;
                    break;
                default: sp.Parity = Parity.None;
                    break;
            }
            try
            {
                switch (databit)
                {
                    case 0: sp.DataBits = 8;
                        break;
                    case 1: sp.DataBits = 9;
                        break;
                    default: sp.DataBits = 8;
                        break;
                }
                switch (stopbit)
                {
                    case 0: sp.StopBits = StopBits.None;
                        break;
                    case 1: sp.StopBits = StopBits.One;
                        break;
                    case 2: sp.StopBits = StopBits.Two;
                        break;
                    case 3: sp.StopBits = StopBits.OnePointFive;
                        break;
                    default: sp.StopBits = StopBits.One;
                        break;
                }
                // This 1000 ms limit applies to every sp.ReadByte call in this class. A byte that
                // fails to arrive in time raises TimeoutException, which the callers catch and
                // report as failure.
                sp.ReadTimeout = 1000;
                sp.Open();
                SignSuccess = true;
                return true;
            }
            catch (Exception ex)
            {
                SignSuccess = false;
                SpStatus = ex.Message;
                return false;
            }
        }
        #endregion

        #region 关闭串口函数
        /// <summary>
        /// A port that is already closed returns true without changing SignSuccess or SpStatus.
        /// </summary>
        public Boolean Close()
        {
            if (sp.IsOpen)
            {
                try
                {
                    sp.Close();
                    SignSuccess = true;
                }
                catch (Exception ex)
                {
                    SpStatus = ex.Message;
                    return false;
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Computes the CRC-16 with initial value 0xFFFF and reflected polynomial 0xA001, which is
        /// the Modbus RTU CRC. It covers every byte of sendDate except the last two, which are left
        /// for the CRC itself. CRC must hold at least two bytes. For a frame whose only covered
        /// byte is 0x01, the result is 0x807E, so CRC[0] = 0x7E and CRC[1] = 0x80.
        /// </summary>
        private void GetCRC(ref byte[] CRC, byte[] sendDate)
        {
            byte lowBit;
            UInt16 wCrc = 0xFFFF;

            for (int i = 0; i < sendDate.Length - 2; i++)
            {
                wCrc ^= sendDate[i];
                for (int j = 0; j < 8; j++)
                {
                    // The low bit is shifted out first, and the polynomial is XORed in only when
                    // that bit was 1, as in the bitwise reflected algorithm.
                    lowBit = (byte)(wCrc & 0x01);
                    wCrc >>= 1;
                    if (lowBit == 1)
                        wCrc ^= 0xA001;

                }
            }
            // 因为CRC产生的是16位数据，所以要分两次产生  
            // 低位字节在前，高位字节在后  
            CRC[0] = (byte)(wCrc);
            CRC[1] = (byte)(wCrc >> 8);
        }
         /// <summary>
         /// Makes one byte per char by keeping only the low 8 bits of each char, so 'A' (0x41)
         /// becomes 0x41 and chars above 0xFF lose their high byte.
         /// </summary>
         private Byte[] BuildSendDate(String message)
        {
            Char[] c = message.ToCharArray();
            Byte[] bytes = new Byte[message.Length];
            for (int i = 0; i < message.Length; i++)
            {
                bytes[i] = (byte)(c[i]);
            }
            return bytes;
        }
         /// <summary>
         /// Reads exactly count bytes, one ReadByte at a time, and decodes them as ASCII. Bytes
         /// above 0x7F decode as '?'.
         /// </summary>
         private String GetReceivedDate(Int32 count)
         {
             Byte[] t = new Byte[count];
             for(int i=0;i<t.Length;i++)
                 t[i] =(Byte)sp.ReadByte();
             return Encoding.ASCII.GetString(t);
         }
         /// <summary>
         /// Returns the raw bytes. A count of 0 returns an empty array without reading anything.
         /// </summary>
         private Byte[] GetReceivedDatebyte(Int32 count)
         {
             Byte[] t = new Byte[count];
             for (int i = 0; i < t.Length; i++)
                 t[i] = (Byte)sp.ReadByte();
             return t;
         }
         /// <summary>
         /// Sends the request and waits up to 5000 ms for DataReceived. It then sleeps sleeptime ms
         /// and returns every buffered byte; the number of bytes is not checked against
         /// receivelength. The threshold is set one below receivelength, so for receivelength 8 the
         /// event fires at 7 bytes and the sleep gives the last byte time to arrive. receivelength
         /// must be at least 2, because a threshold below 1 makes the setter throw, and this line
         /// runs before the try.
         /// </summary>
         public Boolean Read(byte[] message, int sleeptime, ref byte[] getmessage, int receivelength)
         {
             sp.ReceivedBytesThreshold = receivelength - 1;
             if (sp.IsOpen)
             {
                 // Old bytes are dropped so the reply is not mixed with earlier traffic, and the
                 // flag is cleared before sending so an earlier signal does not end the wait.
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 try
                 {
                     Isreceived = false;
                     sp.Write(message, 0, message.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(5000);
                     // Spins without sleeping, re-reading the flag until the handler sets it or
                     // the deadline passes.
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return false;
                         }
                     }
                     // Cleared again so that the event from this reply cannot end the wait of the
                     // next exchange.
                     Isreceived = false;

                     Thread.Sleep(sleeptime);
                     getmessage = GetReceivedDatebyte(sp.BytesToRead);
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }

         /// <summary>
         /// Waits in two phases: up to 2000 ms for DataReceived at the full receivelength
         /// threshold, then up to sleeptime ms polling until at least receivelength bytes are
         /// buffered. It returns everything buffered, which can be more than receivelength.
         /// </summary>
         public Boolean ReadFireware(byte[] message, int sleeptime, ref byte[] getmessage, int receivelength)
         {
             sp.ReceivedBytesThreshold = receivelength;
             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 try
                 {
                     Isreceived = false;
                     sp.Write(message, 0, message.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(2000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return false;
                         }
                     }
                     Isreceived = false;

                     Boolean check = false;
                     WriteTime = DateTime.Now.AddMilliseconds(sleeptime);
                     while (!check)
                     {
                         if (sp.BytesToRead >= receivelength)
                         {
                             check = true;
                         }
                         else if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return false;
                         }
                     }

                     getmessage = GetReceivedDatebyte(sp.BytesToRead);
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }

         /// <summary>
         /// Follows the same steps as Read with receivelength, except that it waits up to 4000 ms
         /// for the event and pauses a fixed 200 ms before reading.
         /// </summary>
         public Boolean Readota(byte[] message, int sleeptime, ref byte[] getmessage, int receivelength)
         {
             sp.ReceivedBytesThreshold = receivelength - 1;
             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 try
                 {
                     Isreceived = false;
                     sp.Write(message, 0, message.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(4000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return false;
                         }
                     }
                     Isreceived = false;

                     Thread.Sleep(200);
                     getmessage = GetReceivedDatebyte(sp.BytesToRead);
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }
         /// <summary>
         /// Sets the threshold to the request length, so the event needs a reply at least as long
         /// as the request, and message must not be empty. If 3000 ms pass with only part of the
         /// reply buffered, the call goes ahead with those bytes instead of failing.
         /// </summary>
         public Boolean Read(byte[] message, int sleeptime, ref byte[] getmessage)
         {
             sp.ReceivedBytesThreshold = message.Length;

             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 try
                 {
                     Isreceived = false;
                     sp.Write(message, 0, message.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(3000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             if (sp.BytesToRead > 0)
                             {
                                 Isreceived = true;
                             }
                             else
                             {
                                 return false;
                             }
                         }
                     }
                     Isreceived = false;

                     Thread.Sleep(sleeptime);
                     getmessage = GetReceivedDatebyte(sp.BytesToRead);
                     // Discarding after the read keeps late bytes of this reply out of the next
                     // exchange.
                     sp.DiscardInBuffer();
                     sp.DiscardOutBuffer();
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }

         /// <summary>
         /// Does not wait for the event. It reads single bytes with ReadByte, dropping every byte
         /// whose value is below 11. The first byte of 11 or more ends the wait and is consumed as
         /// well, so it is not part of getmessage. For a reply 0x00 0x0A 0x41 0x42, the first two
         /// bytes are dropped, 0x41 ends the wait and getmessage starts at 0x42. The 3000 ms
         /// deadline is checked only after a dropped byte, and each ReadByte can block for up to
         /// ReadTimeout.
         /// </summary>
         public Boolean SendToRead(byte[] message, int sleeptime, ref byte[] getmessage)
         {
             sp.ReceivedBytesThreshold = message.Length;

             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 Thread.Sleep(10);
                 try
                 {
                     Isreceived = false;
                     sp.Write(message, 0, message.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(3000);
                     while (!Isreceived)
                     {
                         int h = sp.ReadByte();
                         if (h < 11)
                         {
                             if (DateTime.Now > WriteTime)
                             {
                                 SpStatus = "数据读取超时";
                                 return false;
                             }
                         }
                         else
                         {
                             Isreceived = true;
                         }
                     }
                     Isreceived = false;
                     Thread.Sleep(sleeptime);
                     getmessage = GetReceivedDatebyte(sp.BytesToRead);
                     sp.DiscardInBuffer();
                     sp.DiscardOutBuffer();
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }

         /// <summary>
         /// Only writes; nothing is read here. Any reply is left in the input buffer for GetMess or
         /// GetMess1 to collect. The flag is cleared after the write.
         /// </summary>
         public Boolean SendMess(byte[] message)
         {
             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 Thread.Sleep(10);
                 try
                 {
                     sp.Write(message, 0, message.Length);
                     Isreceived = false;
                     return true;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return false;
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return false;
             }
         }
         /// <summary>
         /// Does not send or discard. It waits until numGet bytes are buffered or DataReceived
         /// fires, and once 5000 ms pass any buffered bytes end the wait. It returns all buffered
         /// bytes, possibly more than numGet. On timeout with nothing buffered, on error or on a
         /// closed port it returns an empty array, never null.
         /// </summary>
         public Byte[] GetMess(Int32 numGet)
         {
             // Every path returns this array or a filled one, which is how the method never
             // returns null.
             Byte[] byteread = new byte[0];
             Int32 Bytecnt;
             if (sp.IsOpen)
             {
                 try
                 {
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(5000);
                     // The wait ends either when the handler sets the flag or when the buffered
                     // byte count reaches numGet, whichever happens first.
                     while (!Isreceived)
                     {
                         Bytecnt = sp.BytesToRead;
                         if (Bytecnt < numGet)
                         {
                             if (DateTime.Now > WriteTime)
                             {
                                 SpStatus = "数据读取超时";
                                 if (sp.BytesToRead > 0)
                                 {
                                     Isreceived = true;
                                 }
                                 else
                                 {
                                     return byteread;
                                 }
                             }
                         }
                         else
                         {
                             Isreceived = true;
                         }
                     }
                     Byte[] received = new byte[sp.BytesToRead];

                     for (int i = 0; i < received.Length; i++)
                     {
                         received[i] = (Byte)sp.ReadByte();
                     }
                     byteread = received;
                     // Cleared after the read so that the next wait starts unsignalled.
                     Isreceived = false;
                     return byteread;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return byteread;
                 }
             }
             else
             {
                 SpStatus = "端口未打开";
                 return byteread;
             }
         }
         /// <summary>
         /// Clears the flag on entry, so only a DataReceived raised after the call begins ends the
         /// 3000 ms wait. The threshold is whatever the previous exchange left set. All buffered
         /// bytes are returned, and the buffers are discarded afterwards.
         /// </summary>
         public Byte[] GetMess1()
         {
             Isreceived = false;
             Byte[] byteread = new byte[0];
             if (sp.IsOpen)
             {
                 try
                 {
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(3000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return byteread;
                         }
                     }
                     Byte[] received = new byte[sp.BytesToRead];

                     for (int i = 0; i < received.Length; i++)
                     {
                         received[i] = (Byte)sp.ReadByte();
                     }
                     byteread = received;
                     Isreceived = false;
                     sp.DiscardInBuffer();
                     sp.DiscardOutBuffer();
                     return byteread;
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return byteread;
                 }
             }
             else
             {
                 SpStatus = "端口未打开";
                 return byteread;
             }
         }
        #region 读取函数
         /// <summary>
         /// Sends the string as one byte per char and returns the reply decoded as ASCII, or "" on
         /// a timeout, an error or a closed port. The array created here only supplies the
         /// threshold, which equals the message length, so message must not be empty. BuildSendDate
         /// then replaces the array.
         /// </summary>
         public String Read(String message, int sleeptime)
         {
             Byte[] SendDate = new Byte[message.Length];
             sp.ReceivedBytesThreshold = SendDate.Length;

             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 SendDate = BuildSendDate(message);

                 try
                 {
                     Isreceived = false;
                     sp.Write(SendDate, 0, SendDate.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(2000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据读取超时";
                             return "";
                         }
                     }
                     Isreceived = false;

                     Thread.Sleep(sleeptime);
                     return GetReceivedDate(sp.BytesToRead);
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return "";
                 }

             }
             else
             {
                 SpStatus = "端口未打开";
                 return "";
             }
         }
        #endregion
        #region 写入函数
         /// <summary>
         /// Follows the same steps as the string Read, but the threshold is fixed at 8 bytes
         /// whatever the message length, because the 8-byte array exists only to supply that value.
         /// Unlike Read, the threshold is set only once the port is known to be open.
         /// </summary>
         public String Write(String message, int sleeptime)
         {
             if (sp.IsOpen)
             {
                 sp.DiscardInBuffer();
                 sp.DiscardOutBuffer();
                 Byte[] SendDate;
                 Byte[] data = new Byte[8];
                 sp.ReceivedBytesThreshold = data.Length;

                 SendDate = BuildSendDate(message);

                 try
                 {
                     Isreceived = false;
                     sp.Write(SendDate, 0, SendDate.Length);
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(2000);
                     while (!Isreceived)
                     {
                         if (DateTime.Now > WriteTime)
                         {
                             SpStatus = "数据写入超时";
                             return "";
                         }
                     }
                     Isreceived = false;

                     Thread.Sleep(sleeptime);
                     return GetReceivedDate(sp.BytesToRead);
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                     return "";
                 }
             }
             else
             {
                 SpStatus = "串口未打开";
                 return "";
             }
         }


        #region  Dic 用于紧密接口

        //                                            PC->Uart1接收

         public void RunReceive()
         {
             // Each pass waits up to 500 ms for the flag. On a signal it sleeps 200 ms so that the
             // rest of the burst can arrive, then queues the buffered bytes with the time of the
             // read, which is the end of the burst. Exceptions are stored in SpStatus and the loop
             // continues, and Sleep(0) gives up the rest of the time slice between passes.
             while (StartReceiveDebugInfo)
             {
                 try
                 {
                     DateTime WriteTime = DateTime.Now.AddMilliseconds(500);
                     Boolean IsTimeOut = true;
                     Boolean receivesuccess = false;
                     while (IsTimeOut)
                     {
                         if (!Isreceived)
                         {
                             if (DateTime.Now > WriteTime)
                             {
                                 IsTimeOut = false;
                             }
                         }
                         else
                         {
                             IsTimeOut = false;
                             receivesuccess = true;
                         }
                     }
                     // Cleared before the 200 ms pause, so a DataReceived raised during the pause
                     // starts the next pass at once.
                     Isreceived = false;
                     if (receivesuccess)
                     {
                         debuginfo485 burst = new debuginfo485();
                         Thread.Sleep(200);
                         byte[] getmessage = GetReceivedDatebyte(sp.BytesToRead);
                         burst.DataTime = DateTime.Now;
                         burst.info = getmessage;
                         debuginfo.Enqueue(burst);
                     }
                 }
                 catch (Exception ex)
                 {
                     SpStatus = ex.Message;
                 }
                 finally
                 {
                     Thread.Sleep(0);
                 }
             }
         }

         /// <summary>
         /// Every 100 ms it takes one group from the queue. If several bursts are queued, the head
         /// is dequeued and CheckTime appends the bursts that follow it closely; a lone burst is
         /// taken as it is. Bytes are decoded as UTF-8 and line endings are made uniform:
         /// "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc". Exceptions are ignored, and the
         /// loop goes on.
         /// </summary>
         public void AnalysisDebugInfo()
         {
             while (StartReceiveDebugInfo)
             {
                 try
                 {
                     if (debuginfo.Count != 0)
                     {
                         //拷贝一个time出来，然后拷贝第二个进来，如果两个时间靠近，则合并。
                         if (debuginfo.Count > 1)
                         {
                             debuginfo485 burst = (debuginfo485)debuginfo.Dequeue();

                             Byte[] receive = CheckTime(burst.DataTime, burst.info);
                             String str = receive == null ? "" : Encoding.UTF8.GetString(receive);
                             str = str.Replace("\r\n", "\n").Replace("\n", "\r\n");
                             // Keys come from Count, so entries are numbered 0, 1, 2 in arrival
                             // order as long as none are removed. Other code reading _DicDebug
                             // should lock the same object.
                             lock (_DicDebug) _DicDebug.Add(_DicDebug.Count, str);
                         }
                         else if (debuginfo.Count == 1)
                         {
                             debuginfo485 burst = (debuginfo485)debuginfo.Dequeue();

                             Byte[] receive = burst.info;
                             String str = receive == null ? "" : Encoding.UTF8.GetString(receive);
                             str = str.Replace("\r\n", "\n").Replace("\n", "\r\n");
                             lock (_DicDebug) _DicDebug.Add(_DicDebug.Count, str);
                         }

                     }
                 }
                 catch (Exception)
                 {
                 }
                 finally
                 {
                     Thread.Sleep(100);
                 }
             }
         }

         /// <summary>
         /// Merges bursts recursively. While more than one burst is queued and the next one is
         /// stamped less than 1000 ms after the last merged one, it is dequeued and its bytes are
         /// appended. Each comparison is between neighbours, so bursts at 0, 800 and 1600 ms all
         /// join although the first and last are 1600 ms apart. Because of the Count &gt; 1 test,
         /// the last burst in the queue is never merged here and is left for a later pass.
         /// Recursion depth grows with each merged burst.
         /// </summary>
         Byte[] CheckTime(DateTime time, Byte[] info)
         {
             if (debuginfo.Count > 1)
             {
                 debuginfo485 burst = (debuginfo485)debuginfo.Peek();
                 if ((burst.DataTime - time).TotalMilliseconds < 1000)
                 {
                     debuginfo.Dequeue();
                     Byte[] CombinedArray = new byte[info.Length + burst.info.Length];
                     Array.Copy(info, 0, CombinedArray, 0, info.Length);
                     Array.Copy(burst.info, 0, CombinedArray, info.Length, burst.info.Length);
                     return CheckTime(burst.DataTime, CombinedArray);
                 }
                 else
                 {
                     return info;
                 }
             }
             else
             {
                 return info;
             }
         }

        #endregion
        #endregion
    }
}
