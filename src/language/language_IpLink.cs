/*
 * Supplies the Chinese and English captions for a connection window that opens either a network
 * link or a serial link, with labels for port and the serial settings and failure messages for
 * each link type. Each property reads the public sign field when called and returns Chinese text
 * while it is false, the default, or English text when it is true. Link and Open return the same
 * text in both languages.
 */
namespace WindowsFormsApp2.language
{
    public class language_IpLink
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for connecting to a network.
        /// </summary>
        public string Connect_Network
        {
            get
            {
                if (sign == false)
                {
                    return "连接网络";
                }
                else
                {
                    return "Connect Network";
                }
            }
        }

        /// <summary>
        /// Label for the port.
        /// </summary>
        public string Port
        {
            get
            {
                if (sign == false)
                {
                    return "端口";
                }
                else
                {
                    return "Port";
                }
            }
        }

        /// <summary>
        /// The Chinese text means port connection and the English text is Connect; Open returns the
        /// same pair.
        /// </summary>
        public string Link
        {
            get
            {
                if (sign == false)
                {
                    return "端口连接";
                }
                else
                {
                    return "Connect";
                }
            }
        }

        /// <summary>
        /// Message for a failed network connection.
        /// </summary>
        public string Network_connection_failed
        {
            get
            {
                if (sign == false)
                {
                    return "网络连接失败";
                }
                else
                {
                    return "Network connection failed";
                }
            }
        }

        /// <summary>
        /// The Chinese text says the serial port connection failed, while the English text says
        /// modbus connection failed.
        /// </summary>
        public string Modbus_connection_failed
        {
            get
            {
                if (sign == false)
                {
                    return "串口连接失败";
                }
                else
                {
                    return "modbus connection failed";
                }
            }
        }

        /// <summary>
        /// Label for the serial baud rate.
        /// </summary>
        public string Baud
        {
            get
            {
                if (sign == false)
                {
                    return "波特率";
                }
                else
                {
                    return "Baud";
                }
            }
        }

        /// <summary>
        /// Label for the serial parity setting.
        /// </summary>
        public string Parity
        {
            get
            {
                if (sign == false)
                {
                    return "校验位";
                }
                else
                {
                    return "Parity";
                }
            }
        }

        /// <summary>
        /// Label for the serial data bits setting.
        /// </summary>
        public string Databit
        {
            get
            {
                if (sign == false)
                {
                    return "数据位";
                }
                else
                {
                    return "Data bit";
                }
            }
        }

        /// <summary>
        /// Label for the serial stop bits setting.
        /// </summary>
        public string Stopbit
        {
            get
            {
                if (sign == false)
                {
                    return "停止位";
                }
                else
                {
                    return "Stop bit";
                }
            }
        }

        /// <summary>
        /// Returns the same text pair as Link.
        /// </summary>
        public string Open
        {
            get
            {
                if (sign == false)
                {
                    return "端口连接";
                }
                else
                {
                    return "Connect";
                }
            }
        }

        /// <summary>
        /// Label for choosing how to connect.
        /// </summary>
        public string Connection_method
        {
            get
            {
                if (sign == false)
                {
                    return "连接方式";
                }
                else
                {
                    return "Connection method";
                }
            }
        }
    }
}
