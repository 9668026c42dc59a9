/*
 * A background thread reads datagrams from a socket that other code creates and assigns to sock.
 * Each datagram longer than 33 bytes is reduced to a dotted address taken from bytes 29–32 and the
 * value of byte 33. These are passed to _UdpScan_message with a running counter.
 * threadstart_RunReceive starts the loop and UDP_Read_Bind_Close ends it, so sock must be bound
 * before the loop starts.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WindowsFormsApp2.Tcp
{
    public class UDP
    {
        
        public Socket sock;
        Thread receiveThread;                  //接受命令线程
        public UdpScan_message _UdpScan_message;//回调搜索仪器界面

        /// <summary>
        /// Reset before each read; ReceiveFrom then replaces it with the sender's endpoint.
        /// </summary>
        private EndPoint epoint;

        /// <summary>
        /// 接收发送
        /// </summary>
        protected Boolean _isUsing = false;
        /// <summary>
        /// Never read or written by the code here.
        /// </summary>
        private List<string> _idList = new List<string>();
        public bool Aport_UDP_link_error = false;//udp断开连接，通知界面提示

        ///<summary>
        ///UDP发送过来的数据
        ///</summary>
        public byte[] rece_buffer = new byte[1024];
        /// <summary>
        /// 主机端口和IP
        /// </summary>
        public string point_str = string.Empty;

        /// <summary>
        /// UDP是否通过false切换到true键值监听
        /// </summary>
        public bool Switch_Keyinfo = false;

        /// <summary>
        /// UDP是否通过false切换到读取数据true
        /// </summary>
        public bool Switch_Readinfo = false;
        /// <summary>
        /// Never read or written by the code here.
        /// </summary>
        public string Debug_info = string.Empty;

        /// <summary>
        /// 线程连接未断开
        /// </summary>
        private bool Read_Finish = true;

        /// <summary>
        /// 累计接收UDP包的数量
        /// </summary>
        public byte udp_count = 0;
        //构造函数
        public UDP()
        {
            _UdpScan_message = new UdpScan_message();//实例化搜索放回消息函数
        }

        /// <summary>
        /// 切换完毕UDP线程销毁
        /// </summary>
        public void UDP_Read_Bind_Close()
        {
            // The flag is cleared before the socket is closed, so the exception that the closed
            // socket raises in RunReceive is swallowed and the loop then exits.
            Read_Finish = false;
            sock.Close();
        }
        /// <summary>
        /// 开始线程，进行搜索操作
        /// </summary>
        public void threadstart_RunReceive()
        {
            Read_Finish = true;//读取线程
            receiveThread = new Thread(new ThreadStart(this.RunReceive));//启动一个线程来侦听
            receiveThread.Start();
        }
        /// <summary>
        /// 接收字节数组数据
        /// </summary>
        /// <param name="rece_buffer"></param>
        /// <returns></returns>
        private string[] Analysis_buffer(byte[] rece_buffer)
        {
            string[] value = new string[2];
            value[0] = Convert.ToString(rece_buffer[29]) + "." + Convert.ToString(rece_buffer[30]) + "." + Convert.ToString(rece_buffer[31]) + "." + Convert.ToString(rece_buffer[32]);
            value[1] = Convert.ToString(rece_buffer[33]);
            return value;
        }
        /// <summary>
        /// 线程中读取
        /// </summary>
        private void RunReceive()
        {
            while (Read_Finish)
            {                     
                try
                {
                    // The finally block runs even on continue, so an idle poll waits about 101 ms
                    // in total, not 1 ms.
                    if (sock.Available == 0)
                    {
                        Thread.Sleep(1);
                        continue;
                    }
                    byte[] buffer = new byte[1024];
                    epoint = new IPEndPoint(IPAddress.Any, 30010);
                    int length = sock.ReceiveFrom(buffer, ref epoint);
                    // Holds the whole 1024-byte buffer of the latest datagram, including bytes
                    // past its length.
                    rece_buffer = buffer;
                    // Index 33 is read, so at least 34 bytes are required; shorter datagrams are
                    // dropped.
                    if (length > 33)
                    {
                        string[] reply = Analysis_buffer(buffer);
                        // udp_count is a byte, so after 255 it wraps to 0.
                        _UdpScan_message.Save_Udp_Message(udp_count++, reply[0]);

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
    }
}
