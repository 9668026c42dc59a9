/*
 * Supplies the Chinese and English labels for a gateway port information form: address, port,
 * netmask, reporting interval, retry count, retry wait time and type, plus confirm and cancel.
 * Each property reads the public sign field when called and returns Chinese text while it is
 * false, the default, or English text when it is true. Most field labels end with a colon in both
 * languages, and none of them carries a unit.
 */
namespace WindowsFormsApp2.language
{
    public class language_Gateway_port_information
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for the port information form; it has no colon.
        /// </summary>
        public string Port_Information
        {
            get
            {
                if (sign == false)
                {
                    return "端口信息";
                }
                else
                {
                    return "Port Information";
                }
            }
        }

        /// <summary>
        /// Label for a field that takes an IP address or a domain name.
        /// </summary>
        public string IP_Domain
        {
            get
            {
                if (sign == false)
                {
                    return "IP/域名:";
                }
                else
                {
                    return "IP/Domain Name:";
                }
            }
        }

        /// <summary>
        /// Label for the port number field.
        /// </summary>
        public string Port
        {
            get
            {
                if (sign == false)
                {
                    return "端口:";
                }
                else
                {
                    return "Port:";
                }
            }
        }

        /// <summary>
        /// Label for the subnet mask field.
        /// </summary>
        public string Netmask
        {
            get
            {
                if (sign == false)
                {
                    return "子网掩码:";
                }
                else
                {
                    return "Netmask:";
                }
            }
        }

        /// <summary>
        /// Label for the reporting interval; no time unit is part of the text.
        /// </summary>
        public string Reporting_interval
        {
            get
            {
                if (sign == false)
                {
                    return "上报间隔:";
                }
                else
                {
                    return "Reporting interval:";
                }
            }
        }

        /// <summary>
        /// Label for how many times to retry.
        /// </summary>
        public string Retry_count
        {
            get
            {
                if (sign == false)
                {
                    return "重试次数:";
                }
                else
                {
                    return "Retry count:";
                }
            }
        }

        /// <summary>
        /// The Chinese text ends with a colon, while the English text has none, unlike the other
        /// field labels in this class.
        /// </summary>
        public string Wait_time_for_retry
        {
            get
            {
                if (sign == false)
                {
                    return "重试等待时间:";
                }
                else
                {
                    return "Wait time for retry";
                }
            }
        }

        /// <summary>
        /// The Chinese text means type, while the English text is Style.
        /// </summary>
        public string Style
        {
            get
            {
                if (sign == false)
                {
                    return "类型:";
                }
                else
                {
                    return "Style:";
                }
            }
        }

        /// <summary>
        /// Confirm caption without a colon; the English text is OK.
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

        /// <summary>
        /// Cancel caption without a colon.
        /// </summary>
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
    }
}
