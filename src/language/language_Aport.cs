/*
 * Supplies the Chinese and English captions and messages for a device port panel that covers
 * network settings, connecting, scanning, rebooting and firmware actions. Every property reads the
 * public sign field at the moment it is called and returns the Chinese text while sign is false,
 * which is the default, or the English text once it is true. No text is stored, so a caller that
 * switches sign must read the properties again to get the new language. Text read earlier keeps
 * the language it had.
 */
using System;

namespace WindowsFormsApp2.language
{
    public class language_Aport
    {
        /// <summary>
        /// Language switch for this instance only; each language class declares its own sign field,
        /// so each one has to be set separately when the language changes.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Message for a finished send; the Chinese text says the issuing is complete and the
        /// English text says Distribution completed.
        /// </summary>
        public string distribution
        {
            get
            {
                if (sign == false)
                {
                    return "下发完成";
                }
                else
                {
                    return "Distribution completed";
                }
            }
        }

        /// <summary>
        /// Prompt telling the user to open a network port connection before going on; the text is
        /// the same whatever action caused it.
        /// </summary>
        public string connect_network
        {
            get
            {
                if (sign == false)
                {
                    return "请先建立网口连接";
                }
                else
                {
                    return "Please establish a network port connection first";
                }
            }
        }

        /// <summary>
        /// Label for the broken wire detection time setting; neither language carries a unit, so
        /// any unit has to be shown elsewhere.
        /// </summary>
        public string Broken_wire_detection_time
        {
            get
            {
                if (sign == false)
                {
                    return "断线检测时间";
                }
                else
                {
                    return "Broken wire detection time";
                }
            }
        }

        /// <summary>
        /// Label for the local IP address field.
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

        /// <summary>
        /// Label for the subnet mask field; the Gateway_port_information class has a similar label
        /// that ends with a colon.
        /// </summary>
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

        /// <summary>
        /// The Chinese text names the default gateway, while the English text is only Gateway.
        /// </summary>
        public string Gateway
        {
            get
            {
                if (sign == false)
                {
                    return "默认网关";
                }
                else
                {
                    return "Gateway";
                }
            }
        }

        /// <summary>
        /// Label for the network mode choice.
        /// </summary>
        public string Network_mode
        {
            get
            {
                if (sign == false)
                {
                    return "网络模式";
                }
                else
                {
                    return "Network mode";
                }
            }
        }

        /// <summary>
        /// Same text pair as language_DevInfo.Software_number.
        /// </summary>
        public string Software_number
        {
            get
            {
                if (sign == false)
                {
                    return "软件编号";
                }
                else
                {
                    return "Software number";
                }
            }
        }

        /// <summary>
        /// The Chinese text here means version number, while language_DevInfo.Version uses a
        /// shorter Chinese word for the same English text.
        /// </summary>
        public string Version
        {
            get
            {
                if (sign == false)
                {
                    return "版本号";
                }
                else
                {
                    return "Version";
                }
            }
        }

        /// <summary>
        /// The Chinese text means parameter read, the English text is just Read;
        /// language_DevInfo.Read returns a shorter Chinese word for the same English text.
        /// </summary>
        public string Read
        {
            get
            {
                if (sign == false)
                {
                    return "参数读取";
                }
                else
                {
                    return "Read";
                }
            }
        }

        /// <summary>
        /// The Chinese text means parameter setting, while the English text is Save.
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
        /// The English text is Connect, not the property name.
        /// </summary>
        public string Link
        {
            get
            {
                if (sign == false)
                {
                    return "连接";
                }
                else
                {
                    return "Connect";
                }
            }
        }

        /// <summary>
        /// Caption for the action that connects a device.
        /// </summary>
        public string Connected_Device
        {
            get
            {
                if (sign == false)
                {
                    return "连接设备";
                }
                else
                {
                    return "Connected Device";
                }
            }
        }

        /// <summary>
        /// Caption for the action that disconnects a device.
        /// </summary>
        public string Disconnect_Device
        {
            get
            {
                if (sign == false)
                {
                    return "断开设备";
                }
                else
                {
                    return "Disconnect Device";
                }
            }
        }

        /// <summary>
        /// Caption for the action that scans for devices.
        /// </summary>
        public string Scan_Device
        {
            get
            {
                if (sign == false)
                {
                    return "扫描设备";
                }
                else
                {
                    return "Scan Device";
                }
            }
        }

        /// <summary>
        /// Caption for the device reboot group; Restart_Now and Delayed_restart below name its two
        /// choices.
        /// </summary>
        public string Reboot_Device
        {
            get
            {
                if (sign == false)
                {
                    return "重启设备";
                }
                else
                {
                    return "Reboot Device";
                }
            }
        }

        /// <summary>
        /// Caption for rebooting at once.
        /// </summary>
        public string Restart_Now
        {
            get
            {
                if (sign == false)
                {
                    return "立即重启";
                }
                else
                {
                    return "Restart Now";
                }
            }
        }

        /// <summary>
        /// Caption for rebooting after a delay; the delay itself is not part of this class.
        /// </summary>
        public string Delayed_restart
        {
            get
            {
                if (sign == false)
                {
                    return "延时重启";
                }
                else
                {
                    return "Delayed restart";
                }
            }
        }

        /// <summary>
        /// Same text pair as language_FirewareUpdate.Firmware_Upgrade.
        /// </summary>
        public string Firmware_Upgrade
        {
            get
            {
                if (sign == false)
                {
                    return "固件升级";
                }
                else
                {
                    return "Firmware Upgrade";
                }
            }
        }

        /// <summary>
        /// Caption for the action that sends firmware to the device.
        /// </summary>
        public string Issue_firmware
        {
            get
            {
                if (sign == false)
                {
                    return "下发固件";
                }
                else
                {
                    return "Issue firmware";
                }
            }
        }

        /// <summary>
        /// Caption for the action that gets firmware; the Chinese text means obtain firmware.
        /// </summary>
        public string Obtain_firmware
        {
            get
            {
                if (sign == false)
                {
                    return "获取固件";
                }
                else
                {
                    return "Obtain firmware";
                }
            }
        }
    }
}
