/*
 * Supplies the Chinese and English labels and status messages for a firmware upgrade window: file
 * details, packet counts, file checks and each step that can fail. Every property reads the public
 * sign field when called and returns Chinese text while it is false, the default, or English text
 * when it is true. The messages name a busy check, file information transfer, firmware sending, an
 * integrity check and the upgrade command, but nothing in the class enforces that order or holds
 * any upgrade state. Text already read keeps its language after sign changes.
 */
namespace WindowsFormsApp2.language
{
   public class language_FirewareUpdate
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Same text pair as language_Aport.Firmware_Upgrade.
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
        /// Label for the chosen file name.
        /// </summary>
        public string file_name
        {
            get
            {
                if (sign == false)
                {
                    return "文件名称";
                }
                else
                {
                    return "File Name";
                }
            }
        }


        /// <summary>
        /// Label for the chosen file size; no unit is part of the text.
        /// </summary>
        public string file_size
        {
            get
            {
                if (sign == false)
                {
                    return "文件大小";
                }
                else
                {
                    return "File Size";
                }
            }
        }

        /// <summary>
        /// The Chinese text means total packet count, while the English text is only Total.
        /// </summary>
        public string total
        {
            get
            {
                if (sign == false)
                {
                    return "总包数量";
                }
                else
                {
                    return "Total";
                }
            }
        }

        /// <summary>
        /// The Chinese text means packet sequence number, while the English text is the lower-case
        /// word serial.
        /// </summary>
        public string serial
        {
            get
            {
                if (sign == false)
                {
                    return "包序号";
                }
                else
                {
                    return "serial";
                }
            }
        }

        /// <summary>
        /// The Chinese text means select file, while the English text is only Select.
        /// </summary>
        public string Select
        {
            get
            {
                if (sign == false)
                {
                    return "选择文件";
                }
                else
                {
                    return "Select";
                }
            }
        }

        /// <summary>
        /// Caption for starting the upgrade.
        /// </summary>
        public string Upgrade
        {
            get
            {
                if (sign == false)
                {
                    return "升级";
                }
                else
                {
                    return "Upgrade";
                }
            }
        }

        


        /// <summary>
        /// Message for a wrong file type; both texts name .bin as the expected extension, but the
        /// extension check is not done here.
        /// </summary>
        public string file_type
        {
            get
            {
                if (sign == false)
                {
                    return "该文件类型不符，请选择.bin文件";
                }
                else
                {
                    return "The file type does not match. Please select .bin file";
                }
            }
        }


        /// <summary>
        /// Message for a file name that breaks the naming rules; neither text says what the rules
        /// are.
        /// </summary>
        public string naming_rules
        {
            get
            {
                if (sign == false)
                {
                    return "该文件名称不符，请选择符合命名规则的文件";
                }
                else
                {
                    return "The file name does not match. Please select a file that conforms to the naming rules";
                }
            }
        }


        /// <summary>
        /// Message for getting no reply while asking whether the device is busy.
        /// </summary>
        public string device_busy
        {
            get
            {
                if (sign == false)
                {
                    return "判断设备是否忙碌，未收到信息";
                }
                else
                {
                    return "Determine if the device is busy and has not received any information";
                }
            }
        }

        /// <summary>
        /// Message for a device that reports it is busy.
        /// </summary>
        public string device_busy_wait
        {
            get
            {
                if (sign == false)
                {
                    return "当前设备正忙，请稍后";
                }
                else
                {
                    return "The device is currently busy, please wait";
                }
            }
        }


        /// <summary>
        /// Message for getting no reply while sending the file information.
        /// </summary>
        public string Transferring_information
        {
            get
            {
                if (sign == false)
                {
                    return "传输文件信息，未收到信息";
                }
                else
                {
                    return "Transferring file information, no message received";
                }
            }
        }

        /// <summary>
        /// Message for a failed response to the firmware information.
        /// </summary>
        public string response_failed
        {
            get
            {
                if (sign == false)
                {
                    return "固件信息响应失败";
                }
                else
                {
                    return "Firmware information response failed";
                }
            }
        }

        /// <summary>
        /// Message for getting no reply while firmware packets are being sent.
        /// </summary>
        public string Firmware_send_no_rece
        {
            get
            {
                if (sign == false)
                {
                    return "固件发送中，未收到信息";
                }
                else
                {
                    return "Firmware sending, no message received";
                }
            }
        }

        /// <summary>
        /// Message that the upgrade stopped because no reply came.
        /// </summary>
        public string Firmware_terminated
        {
            get
            {
                if (sign == false)
                {
                    return "固件升级未接收到回复，已终止";
                }
                else
                {
                    return "Firmware upgrade did not receive a response and has been terminated";
                }
            }
        }

        /// <summary>
        /// Message for getting no reply during the firmware integrity check.
        /// </summary>
        public string Check_integrity
        {
            get
            {
                if (sign == false)
                {
                    return "检查固件完整性，未收到信息";
                }
                else
                {
                    return "Check firmware integrity, no message received";
                }
            }
        }

        /// <summary>
        /// Message that the device reported the firmware as incomplete.
        /// </summary>
        public string firmware_incomplete
        {
            get
            {
                if (sign == false)
                {
                    return "设备回馈固件不完整";
                }
                else
                {
                    return "Device feedback firmware is incomplete";
                }
            }
        }

        /// <summary>
        /// Message for getting no reply after the upgrade command was sent.
        /// </summary>
        public string Firmware_upgrade_no_message
        {
            get
            {
                if (sign == false)
                {
                    return "下发固件升级指令，未收到信息";
                }
                else
                {
                    return "Firmware upgrade command issued, no message received";
                }
            }
        }

        /// <summary>
        /// Message that sending the upgrade command failed.
        /// </summary>
        public string firmware_issue_failed
        {
            get
            {
                if (sign == false)
                {
                    return "固件升级指令下发失败";
                }
                else
                {
                    return "Failed to issue firmware upgrade command";
                }
            }
        }

        /// <summary>
        /// Both texts tell the user to wait about two minutes; the figure is only text, and no
        /// timer or wait is kept here.
        /// </summary>
        public string wait_2_min
        {
            get
            {
                if (sign == false)
                {
                    return "固件升级指令发送完成，请等待升级完成,大约需2分钟";
                }
                else
                {
                    return "The firmware upgrade command has been sent, please wait for the upgrade to complete, which will take approximately 2 minutes";
                }
            }
        }
    }
}
