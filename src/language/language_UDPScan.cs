/*
 * Provides the labels, prompts and status messages of a LAN scanning form, whose texts cover
 * scanning, device network fields and parameter setting results. Each property is a getter that
 * looks at the sign field when read and returns Chinese for false and English for true. Nothing is
 * cached, so a caller that changes sign must read the properties again to refresh displayed text.
 */
namespace WindowsFormsApp2.language
{
    public class language_UDPScan
    {

        public string LAN_scanning
        {
            get
            {
                if (sign == false)
                {
                    return "局域网扫描";
                }
                else
                {
                    return "LAN scanning";
                }
            }
        }

        /// <summary>
        /// Local_IP, Netmask, default_gateway and Serial_Number are plain field terms with no
        /// trailing colon in either language.
        /// </summary>
        public string Local_IP
        {
            get
            {
                if (sign == false)
                {
                    return "本地IP";
                }
                else
                {
                    return "Local IP";
                }
            }
        }

        public string Netmask
        {
            get
            {
                if (sign == false)
                {
                    return "子网掩码";

                }
                else
                {
                    return "Netmask";
                }
            }
        }

        public string default_gateway
        {
            get
            {
                if (sign == false)
                {
                    return "默认网关";

                }
                else
                {
                    return "default gateway";
                }
            }
        }

        public string Serial_Number
        {
            get
            {
                if (sign == false)
                {
                    return "序列号";

                }
                else
                {
                    return "Serial Number";
                }
            }
        }

        /// <summary>
        /// The property is called Read, but its text in both languages is the scan action.
        /// </summary>
        public string Read
        {
            get
            {
                if (sign == false)
                {
                    return "扫描";
                }
                else
                {
                    return "Scan";
                }
            }
        }

        /// <summary>
        /// In English this gives Save, while the Chinese text names parameter setting, matching the
        /// Chinese wording of successful and failed below.
        /// </summary>
        public string Save
        {
            get
            {
                if (sign == false)
                {
                    return "参数设置";
                }
                else
                {
                    return "Save";
                }
            }
        }

        /// <summary>
        /// Both texts start with a space, as do read_0, Incorrect_para, Scanned and ScannedFinish,
        /// so they read cleanly when appended after other text.
        /// </summary>
        public string Sending_completed
        {
            get
            {
                if (sign == false)
                {
                    return " 发送完成";
                }
                else
                {
                    return " Sending completed";
                }
            }
        }

        /// <summary>
        /// The count 0 is fixed in the text, so this fits only the empty result and is not a
        /// general count message.
        /// </summary>
        public string read_0
        {
            get
            {
                if (sign == false)
                {
                    return " 当前读取到个数为 0";
                }
                else
                {
                    return " The current number of reads is 0";
                }
            }
        }

        public string Incorrect_para
        {
            get
            {
                if (sign == false)
                {
                    return " 下发参数填充有误，请核对格式!";
                }
                else
                {
                    return " Incorrect parameter filling in the distribution, please check the format!"; ;
                }
            }
        }

        /// <summary>
        /// Ends with a colon and no number in both languages; the count has to be appended by the
        /// caller.
        /// </summary>
        public string Scanned
        {
            get
            {
                if (sign == false)
                {
                    return " 当前等待扫描IP地址总数：";
                }
                else
                {
                    return " Total Number of IP Addresses Currently Waiting to Be Scanned:";
                }
            }
        }

        /// <summary>
        /// ConnectIP has no leading space and no colon, unlike the status messages around it.
        /// </summary>
        public string ConnectIP
        {
            get
            {
                if (sign == false)
                {
                    return "连接 IP";
                }
                else
                {
                    return "Connect IP";
                }
            }
        }

        /// <summary>
        /// Tells the user to wait rather than reporting a result.
        /// </summary>
        public string ScannedFinish
        {
            get
            {
                if (sign == false)
                {
                    return " 请等待全部扫描结束";
                }
                else
                {
                    return " Please Wait for the Full Scan to Finish"; ;
                }
            }
        }


        /// <summary>
        /// Only the Chinese text starts with a space here; the English one does not, and it ends
        /// with a full stop.
        /// </summary>
        public string setIp
        {
            get
            {
                if (sign == false)
                {
                    return " 请点击IP所在行或手动填入IP";
                }
                else
                {
                    return "Please click on the row where the IP is located or manually enter the IP.";
                }
            }
        }

        /// <summary>
        /// Modification, successful and failed are three separate results: sending finished,
        /// setting succeeded and setting failed.
        /// </summary>
        public string Modification
        {
            get
            {
                if (sign == false)
                {
                    return "修改发送完成";
                }
                else
                {
                    return "Modification sending completed";
                }
            }
        }

        public string successful
        {
            get
            {
                if (sign == false)
                {
                    return "参数设置成功";
                }
                else
                {
                    return "Parameter setting successful";
                }
            }
        }

        public string failed
        {
            get
            {
                if (sign == false)
                {
                    return "参数设置失败";
                }
                else
                {
                    return "Parameter setting failed";
                }
            }
        }


        /// <summary>
        /// Starts false, so Chinese is the default for every new instance.
        /// </summary>
        public bool sign = false;
    }
}
