/*
 * Supplies the Chinese and English captions, labels and result messages for a device information
 * and debugging page, covering identity and versions, switch states, analog calibration, test mode
 * and set or read results. Each property reads the public sign field when called: false, the
 * default, returns Chinese text and true returns English text. Nothing is cached, so after sign
 * changes the properties must be read again. Several result messages quote a response value such
 * as 0 or res not equal to 1; the class only returns that wording and checks no response itself.
 */
using System;

namespace WindowsFormsApp2.language
{
    public class language_DevInfo
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English, and there
        /// is no third choice.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Despite the property name, both texts name basic parameters, not a debugging interface.
        /// </summary>
        public string Debugging_interface
        {
            get
            {
                if (sign == false)
                {
                    return "基本参数";
                }
                else
                {
                    return "Basic parameters";
                }
            }
        }

        /// <summary>
        /// Caption for reading values back from the device.
        /// </summary>
        public string Read
        {
            get
            {
                if (sign == false)
                {
                    return "读取";
                }
                else
                {
                    return "Read";
                }
            }
        }

        /// <summary>
        /// The Chinese text means issue or send down, while the English text is Save.
        /// </summary>
        public string Save
        {
            get
            {
                if (sign == false)
                {
                    return "下发";
                }
                else
                {
                    return "Save";
                }
            }
        }

        /// <summary>
        /// The English text says Device Serial number, longer than the property name.
        /// </summary>
        public string Serial
        {
            get
            {
                if (sign == false)
                {
                    return "设备序列号";
                }
                else
                {
                    return "Device Serial number";
                }
            }
        }

        /// <summary>
        /// Caption for the debug information area.
        /// </summary>
        public string Debug_Info
        {
            get
            {
                if (sign == false)
                {
                    return "调试信息";
                }
                else
                {
                    return "Debug Information";
                }
            }
        }

        /// <summary>
        /// Label for the device type field.
        /// </summary>
        public string Device_Type
        {
            get
            {
                if (sign == false)
                {
                    return "设备类型";
                }
                else
                {
                    return "Device Type";
                }
            }
        }

        /// <summary>
        /// Label for the time kept by the gateway.
        /// </summary>
        public string Gateway_time
        {
            get
            {
                if (sign == false)
                {
                    return "网关时间";
                }
                else
                {
                    return "Gateway time";
                }
            }
        }

        /// <summary>
        /// Caption for printing a label.
        /// </summary>
        public string Print_label
        {
            get
            {
                if (sign == false)
                {
                    return "打印标签";
                }
                else
                {
                    return "Print label";
                }
            }
        }

        /// <summary>
        /// Same text pair as language_Aport.Software_number.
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
        /// The Chinese text is the short form of version; language_Aport.Version uses a longer
        /// Chinese word.
        /// </summary>
        public string Version
        {
            get
            {
                if (sign == false)
                {
                    return "版本";
                }
                else
                {
                    return "Version";
                }
            }
        }

        /// <summary>
        /// The Chinese text says APP internal version, while the English text drops the word
        /// internal.
        /// </summary>
        public string APP_internal_version
        {
            get
            {
                if (sign == false)
                {
                    return "APP内部版本";
                }
                else
                {
                    return "APP version";
                }
            }
        }

        /// <summary>
        /// Both texts hold a carriage return and line feed after BootLoader, so a control that
        /// shows line breaks draws this caption on two lines.
        /// </summary>
        public string BootLoader_version
        {
            get
            {
                if (sign == false)
                {
                    return "BootLoader\r\n内部版本";
                }
                else
                {
                    return "BootLoader\r\nversion";
                }
            }
        }
        /// <summary>
        /// The Chinese text means open or disconnected, the English text is OFF; it pairs with ON
        /// below.
        /// </summary>
        public string OFF
        {
            get
            {
                if (sign == false)
                {
                    return "断开";
                }
                else
                {
                    return "OFF";
                }
            }
        }
        /// <summary>
        /// The Chinese text means closed, the English text is ON; it pairs with OFF above.
        /// </summary>
        public string ON
        {
            get
            {
                if (sign == false)
                {
                    return "闭合";
                }
                else
                {
                    return "ON";
                }
            }
        }
        /// <summary>
        /// Caption for switching between the ON and OFF states.
        /// </summary>
        public string Switch
        {
            get
            {
                if (sign == false)
                {
                    return "切换";
                }
                else
                {
                    return "Switch";
                }
            }
        }
        /// <summary>
        /// Caption for an example value or entry.
        /// </summary>
        public string Example
        {
            get
            {
                if (sign == false)
                {
                    return "示例";
                }
                else
                {
                    return "Example";
                }
            }
        }

        /// <summary>
        /// The English text is shortened to Analog cal, unlike the full Chinese text.
        /// </summary>
        public string Analog_calibration
        {
            get
            {
                if (sign == false)
                {
                    return "模拟量校准";
                }
                else
                {
                    return "Analog cal";
                }
            }
        }

        /// <summary>
        /// Short English text Zero cal; Zero_cal further down is the success message for the same
        /// step.
        /// </summary>
        public string Zero_calibration
        {
            get
            {
                if (sign == false)
                {
                    return "零点校准";
                }
                else
                {
                    return "Zero cal";
                }
            }
        }

        /// <summary>
        /// Short English text Full scale cal; Full_scale further down is the success message for
        /// the same step.
        /// </summary>
        public string Full_scale_cal
        {
            get
            {
                if (sign == false)
                {
                    return "满度校准";
                }
                else
                {
                    return "Full scale cal";
                }
            }
        }

        /// <summary>
        /// Despite the property name, both texts name a signal value.
        /// </summary>
        public string Enum
        {
            get
            {
                if (sign == false)
                {
                    return "信号值";
                }
                else
                {
                    return "Signal value";
                }
            }
        }


        /// <summary>
        /// Label for the current state; the English text is all lower case.
        /// </summary>
        public string current_state
        {
            get
            {
                if (sign == false)
                {
                    return "当前状态";
                }
                else
                {
                    return "current state";
                }
            }
        }
        /// <summary>
        /// Despite the property name, both texts name module information, not an error.
        /// </summary>
        public string Last_Error
        {
            get
            {
                if (sign == false)
                {
                    return "模组信息";
                }
                else
                {
                    return "Module information";
                }
            }
        }
        /// <summary>
        /// Caption for entering test mode; Exit_Test_Mode is its pair.
        /// </summary>
        public string Enter_Test_Mode
        {
            get
            {
                if (sign == false)
                {
                    return "进入测试模式";
                }
                else
                {
                    return "Enter Test Mode";
                }
            }
        }
        /// <summary>
        /// Caption for leaving test mode.
        /// </summary>
        public string Exit_Test_Mode
        {
            get
            {
                if (sign == false)
                {
                    return "退出测试模式";
                }
                else
                {
                    return "Exit Test Mode";
                }
            }
        }
        /// <summary>
        /// Caption for clearing the shown information; the English text is shortened to Clear info.
        /// </summary>
        public string Clear_information
        {
            get
            {
                if (sign == false)
                {
                    return "清空信息";
                }
                else
                {
                    return "Clear info";
                }
            }
        }
        /// <summary>
        /// The Chinese text means timestamp, while the English text is Time.
        /// </summary>
        public string Time
        {
            get
            {
                if (sign == false)
                {
                    return "时间戳";
                }
                else
                {
                    return "Time";
                }
            }
        }
        /// <summary>
        /// The Chinese text starts with two spaces and the English text does not, so the two differ
        /// in length and alignment when joined to other text.
        /// </summary>
        public string No_message_received
        {
            get
            {
                if (sign == false)
                {
                    return "  未收到信息";
                }
                else
                {
                    return "No message received";
                }
            }
        }

        /// <summary>
        /// Success message for a setting; Setting_failed is its pair.
        /// </summary>
        public string Successfully_set
        {
            get
            {
                if (sign == false)
                {
                    return "设置成功";
                }
                else
                {
                    return "Successfully set";
                }
            }
        }

        /// <summary>
        /// Failure message for a setting.
        /// </summary>
        public string Setting_failed
        {
            get
            {
                if (sign == false)
                {
                    return "设置失败";
                }
                else
                {
                    return "Setting failed";
                }
            }
        }

        /// <summary>
        /// Both texts quote a response value of 0 and a failed read; the class itself compares no
        /// value.
        /// </summary>
        public string Response_failed
        {
            get
            {
                if (sign == false)
                {
                    return "响应信息0，读取失败";
                }
                else
                {
                    return "Response information 0, read failed";
                }
            }
        }

        /// <summary>
        /// Success message for full scale calibration; Received_failed is its failure pair.
        /// </summary>
        public string Full_scale
        {
            get
            {
                if (sign == false)
                {
                    return "满度校准成功";
                }
                else
                {
                    return "Full scale calibration successful";
                }
            }
        }

        /// <summary>
        /// Failure message for full scale calibration that quotes res not equal to 1; nothing here
        /// reads res.
        /// </summary>
        public string Received_failed
        {
            get
            {
                if (sign == false)
                {
                    return "收到信息res不等于1，满度校准失败";
                }
                else
                {
                    return "Received message res not equal to 1, full scale calibration failed";
                }
            }
        }

        /// <summary>
        /// Success message for zero calibration; Zero_cal_Received_failed is its failure pair.
        /// </summary>
        public string Zero_cal
        {
            get
            {
                if (sign == false)
                {
                    return "零点校准成功";
                }
                else
                {
                    return "Zero calibration successful";
                }
            }
        }

        /// <summary>
        /// Failure message for zero calibration, with the same res wording as Received_failed.
        /// </summary>
        public string Zero_cal_Received_failed
        {
            get
            {
                if (sign == false)
                {
                    return "收到信息res不等于1，零点校准失败";
                }
                else
                {
                    return "Received message res not equal to 1, zero calibration failed";
                }
            }
        }


        /// <summary>
        /// General message that res was not equal to 1, with no calibration step named.
        /// </summary>
        public string Received_not1
        {
            get
            {
                if (sign == false)
                {
                    return "收到信息res不等于1";
                }
                else
                {
                    return "Received message res not equal to 1";
                }
            }
        }
    }
}
