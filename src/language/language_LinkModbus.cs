/*
 * Supplies the text for the serial connection labels and the connection-failure message in either
 * Chinese or English. Each read-only property checks the public sign field every time it is read,
 * so changing sign changes what later reads return. Text that was read earlier and stored
 * elsewhere keeps the old language.
 */
namespace WindowsFormsApp2.language
{
    class language_LinkModbus
    {
        /// <summary>
        /// This defaults to false, so a new instance returns Chinese text until a caller sets it to
        /// true.
        /// </summary>
        public bool sign = false;//false中文

        /// <summary>
        /// The Chinese message refers to the serial port, but the English message names modbus
        /// instead.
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
        /// This and the labels that follow use the same branch on sign as the message above.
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
        /// The English label is just "Open", but the Chinese label says to open the serial port.
        /// </summary>
        public string Open
        {
            get
            {
                if (sign == false)
                {
                    return "打开串口";
                }
                else
                {
                    return "Open";
                }
            }
        }

         
    }
}
