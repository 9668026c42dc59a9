/*
 * Supplies the Chinese and English captions for editing a state-change alarm rule: the device,
 * loop and parameter it watches, the evaluation cycle, alarm raise and reset conditions, linked
 * parameters to upload and the threshold shown beside the live value. Each property reads the
 * public sign field when called and returns Chinese text while it is false, the default, or
 * English text when it is true. Several captions match language_ruleEdit_Normal and
 * language_ruleEdit_PID, but each class keeps its own sign field, so each has to be switched on
 * its own.
 */
namespace WindowsFormsApp2.language
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and can only be used inside
    /// its own assembly.
    /// </summary>
    class language_ruleEdit_Bit
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for enabling the rule.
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
        /// The Chinese text is device, while language_ruleEdit_PID.Device says device name.
        /// </summary>
        public string Device
        {
            get
            {
                if (sign == false)
                {
                    return "设备";
                }
                else
                {
                    return "Device";
                }
            }
        }
        /// <summary>
        ///  回路号
        /// </summary>
        public string Loop_No
        {
            // The Chinese text means loop number; language_ruleEdit_Normal.Loop_No returns group
            // number instead.
            get
            {
                if (sign == false)
                {
                    return "回路号";
                }
                else
                {
                    return "Loop No.";
                }
            }
        }
        /// <summary>
        /// Heading for the watched parameters.
        /// </summary>
        public string Parameters
        {
            get
            {
                if (sign == false)
                {
                    return "参数";
                }
                else
                {
                    return "Parameters";
                }
            }
        }

      
        /// <summary>
        /// Label for how often the rule is evaluated; no time unit is part of the text.
        /// </summary>
        public string evaluation
        {
            get
            {
                if (sign == false)
                {
                    return "判断周期";
                }
                else
                {
                    return "Evaluation cycle";
                }
            }
        }

       
        /// <summary>
        /// The Chinese text means upload flag, while the English text is Upload Icon.
        /// </summary>
        public string Upload_Icon
        {
            get
            {
                if (sign == false)
                {
                    return "上传标识";
                }
                else
                {
                    return "Upload Icon";
                }
            }
        }

        /// <summary>
        /// The Chinese text here means OK, unlike the confirm word used by the dialog classes; the
        /// English text is OK.
        /// </summary>
        public string OK
        {
            get
            {
                if (sign == false)
                {
                    return "确定";
                }
                else
                {
                    return "OK";
                }
            }
        }




        /// <summary>
        /// The Chinese text means state-change alarm, while the English text is Deviation Alarm.
        /// </summary>
        public string deviation_alarm
        {
            get
            {
                if (sign == false)
                {
                    return "变位报警";
                }
                else
                {
                    return "Deviation Alarm";
                }
            }
        }

       
        /// <summary>
        /// Label for the condition checked by the rule.
        /// </summary>
        public string criteria
        {
            get
            {
                if (sign == false)
                {
                    return "判断条件";
                }
                else
                {
                    return "Criteria";
                }
            }
        }
       
        /// <summary>
        /// The Chinese text names the platform's linked alarm parameters; the English text holds
        /// two spaces after Associated.
        /// </summary>
        public string Associated_parameters
        {
            get
            {
                if (sign == false)
                {
                    return "EIOT平台关联报警参数";
                }
                else
                {
                    return "Associated  Parameters(EIOT)";
                }
            }
            
        }

       

        /// <summary>
        /// The Chinese text means an alarm occurs, while the English text is Alarm Triggered.
        /// </summary>
        public string Satisfy
        {
            get
            {
                if (sign == false)
                {
                    return "发生报警";
                }
                else
                {
                    return "Alarm Triggered";
                }
            }
        }
        
        /// <summary>
        /// The Chinese text means the alarm recovers, while the English text is Alarm Reset.
        /// </summary>
        public string Not_Satisfy
        {
            get
            {
                if (sign == false)
                {
                    return "报警恢复";
                }
                else
                {
                    return "Alarm Reset";
                }
            }
        }

      
        /// <summary>
        /// Label for choosing to upload the linked parameters.
        /// </summary>
        public string Upload_associated_parameters
        {
            get
            {
                if (sign == false)
                {
                    return "上传关联参数";
                }
                else
                {
                    return "Upload associated parameters";
                }
            }
        }
        /// <summary>
        /// Label for the live value.
        /// </summary>
        public string Real_time_value
        {
            get
            {
                if (sign == false)
                {
                    return "实时值";
                }
                else
                {
                    return "Real-time value";
                }
            }
        }
        /// <summary>
        /// Label for the alarm threshold.
        /// </summary>
        public string Alarm_threshold
        {
            get
            {
                if (sign == false)
                {
                    return "报警阈值";
                }
                else
                {
                    return "Alarm threshold";
                }
            }
        }

    }
}
