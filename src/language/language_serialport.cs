/*
 * Gathers the texts of a configuration form covering serial line settings, network addresses,
 * protocol and template selection, timing and retry values, message saving and wireless radio
 * settings. Every property is read-only and returns Chinese while the sign field is false and
 * English while it is true, testing sign on each read. Some texts carry layout of their own, such
 * as embedded line breaks or trailing colons, and these differ between the two languages, so
 * switching languages can change how labels wrap or align.
 */
namespace WindowsFormsApp2.language
{
    public class language_serialport
    {

        /// <summary>
        /// A single validation message; it names no field, so it cannot tell which entry is
        /// incomplete.
        /// </summary>
        public string check_data_fill 
        { 
            get
            {
                if (sign == false)
                {
                    return "数据填充有误，请检查是否填写完整";
                }
                else
                {
                    return "Incorrect data filling, please check if it is complete";
                }
            }
        }

        public string Configuration
        {
            get
            {
                if (sign == false)
                {
                    return "串口配置";
                }
                else
                {
                    return "Serial Port Configuration";
                }
            }
        }

        /// <summary>
        /// Sure and Cancel return the same texts as in the selection dialog classes, but each class
        /// keeps its own copy and its own sign flag.
        /// </summary>
        public string Sure
        {
            get
            {
                if (sign == false)
                {
                    return "确认";
                }
                else
                {
                    return "OK";
                }
            }
        }

        public string Cancel
        {
            get
            {
                if (sign == false)
                {
                    return "取消";
                }
                else
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Baud, Databits, checkbit and stopbit are the serial frame settings, each returning a
        /// bare term with no colon.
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
        /// The English text holds a CR LF pair, so it spreads over two lines wherever the control
        /// honours line breaks, while the Chinese text is one line.
        /// </summary>
        public string Databits_info
        {
            get
            {
                if (sign == false)
                {
                    return "奇偶校验位 数据位要改成9位";
                }
                else
                {
                    return "The parity data bits need\r\nto be changed to 9 bits";
                }
            }
        }

        public string Databits
        {
            get
            {
                if (sign == false)
                {
                    return "数据位";
                }
                else
                {
                    return "Data bits";
                }
            }
        }

        public string checkbit
        {
            get
            {
                if (sign == false)
                {
                    return "校验位";
                }
                else
                {
                    return "check bit";
                }
            }
        }

        public string stopbit
        {
            get
            {
                if (sign == false)
                {
                    return "停止位";
                }
                else
                {
                    return "stop bit";
                }
            }
        }

        /// <summary>
        /// Gateway and Subnet_Mask are network address labels; the Chinese text of Subnet_Mask
        /// matches Netmask in language_UDPScan.
        /// </summary>
        public string Gateway
        {
            get
            {
                if (sign == false)
                {
                    return "网关";
                }
                else
                {
                    return "Gateway";
                }
            }
        }

        public string Subnet_Mask
        {
            get
            {
                if (sign == false)
                {
                    return "子网掩码";
                    
                }
                else
                {
                    return "Subnet Mask";
                   
                }
            }
        }

        /// <summary>
        /// Returns only the label; whether anything is enabled is not tracked by this class.
        /// </summary>
        public string Enable
        {
            get
            {
                if (sign == false)
                {
                    return "启用";

                }
                else
                {
                    return "Enable";

                }
            }
        }

        /// <summary>
        /// The Chinese text reads protocol name while the English is just protocol, and Port
        /// likewise reads channel name in Chinese.
        /// </summary>
        public string protocol
        {
            get
            {
                if (sign == false)
                {
                    return "协议名称";

                }
                else
                {
                    return "protocol";

                }
            }
        }

        public string Port
        {
            get
            {
                if (sign == false)
                {
                    return "通道名称";

                }
                else
                {
                    return "Port";

                }
            }
        }

        public string Custom
        {
            get
            {
                if (sign == false)
                {
                    return "自定义名称";

                }
                else
                {
                    return "Custom";

                }
            }
        }

        /// <summary>
        /// protocol_Configuration_File and message_storage_path label a file and a storage path;
        /// the strings carry no path themselves.
        /// </summary>
        public string protocol_Configuration_File
        {
            get
            {
                if (sign == false)
                {
                    return "协议配置文件";

                }
                else
                {
                    return "Protocol Configuration File";

                }
            }
        }

        public string message_storage_path
        {
            get
            {
                if (sign == false)
                {
                    return "报文保存路径";

                }
                else
                {
                    return "Message storage path";

                }
            }
        }

        /// <summary>
        /// Running_interval, Waiting_for_reply_time and Save_every carry no unit in either
        /// language, so any unit has to be shown separately.
        /// </summary>
        public string Running_interval
        {
            get
            {
                if (sign == false)
                {
                    return "运行间隔";

                }
                else
                {
                    return "Running interval";

                }
            }
        }

        public string Waiting_for_reply_time
        {
            get
            {
                if (sign == false)
                {
                    return "等待回复时间";

                }
                else
                {
                    return "Waiting for reply time";

                }
            }
        }

        /// <summary>
        /// resend_times is a count label, not a message about resending.
        /// </summary>
        public string resend_times
        {
            get
            {
                if (sign == false)
                {
                    return "重发次数";

                }
                else
                {
                    return "resend times";

                }
            }
        }

        /// <summary>
        /// The Chinese text ends with a colon and a space on one line, while the English one has no
        /// colon and breaks into two lines with CR LF followed by a space.
        /// </summary>
        public string Maximum
        {
            get
            {
                if (sign == false)
                {
                    return "单包读取寄存器最大个数: ";

                }
                else
                {
                    return "Maximum number of single\r\n packet read registers";

                }
            }
        }

        public string Save_every
        {
            get
            {
                if (sign == false)
                {
                    return "保存间隔";

                }
                else
                {
                    return "Save every";

                }
            }
        }

        /// <summary>
        /// Returns template name in Chinese but only Template in English.
        /// </summary>
        public string Template
        {
            get
            {
                if (sign == false)
                {
                    return "模板名称";

                }
                else
                {
                    return "Template";

                }
            }
        }

        /// <summary>
        /// Same texts as Template_Library in language_Select_Model.
        /// </summary>
        public string Template_Library
        {
            get
            {
                if (sign == false)
                {
                    return "模板库";

                }
                else
                {
                    return "Template Library";

                }
            }
        }

        /// <summary>
        /// The Chinese text here means project library, while the English says Gateway Library, the
        /// same split seen between the two selection dialog classes.
        /// </summary>
        public string Gateway_Library
        {
            get
            {
                if (sign == false)
                {
                    return "工程库";

                }
                else
                {
                    return "Gateway Library";

                }
            }
        }

        /// <summary>
        /// Save_message, Message_parsing and Save_Historical are short option labels with no colon.
        /// </summary>
        public string Save_message
        {
            get
            {
                if (sign == false)
                {
                    return "保存报文";

                }
                else
                {
                    return "Save message";

                }
            }
        }

        public string Message_parsing
        {
            get
            {
                if (sign == false)
                {
                    return "报文解析";

                }
                else
                {
                    return "Message parsing";

                }
            }
        }
        public string Save_Historical
        {
            get
            {
                if (sign == false)
                {
                    return "保存历史数据";

                }
                else
                {
                    return "Save Historical Data";

                }
            }
        }


        /// <summary>
        /// WIFI_mode starts the radio group and keeps the Latin WIFI in the Chinese text too.
        /// </summary>
        public string WIFI_mode
        {
            get
            {
                if (sign == false)
                {
                    return "WIFI模式";

                }
                else
                {
                    return "WIFI mode";

                }
            }
        }

        /// <summary>
        /// Transmission_frequency, Expansion_factor and Signal_bandwidth end with a colon, full
        /// width in Chinese and ASCII in English, and give no unit.
        /// </summary>
        public string Transmission_frequency
        {
            get
            {
                if (sign == false)
                {
                    return "发射频率：";

                }
                else
                {
                    return "Transmission frequency:";

                }
            }
        }

        public string Expansion_factor
        {
            get
            {
                if (sign == false)
                {
                    return "扩展因数：";

                }
                else
                {
                    return "Expansion factor:";

                }
            }
        }

        public string Signal_bandwidth
        {
            get
            {
                if (sign == false)
                {
                    return "信号带宽：";

                }
                else
                {
                    return "Signal bandwidth:";

                }
            }
        }

        /// <summary>
        /// Public and false at start; it must be set to true on this instance, apart from any other
        /// language class, to switch these texts to English.
        /// </summary>
        public bool sign = false;
    }
}
