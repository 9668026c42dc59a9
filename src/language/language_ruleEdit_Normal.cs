/*
 * Supplies the Chinese and English captions for editing an over-limit alarm rule: the device,
 * group and parameter it watches, four limit labels from low-low to high-high, a threshold, alarm
 * raise and reset conditions, upload choices and the evaluation cycle. Each property reads the
 * public sign field when called and returns Chinese text while it is false, the default, or
 * English text when it is true. The class holds no limit values and checks no order between them.
 * Many captions repeat those of language_ruleEdit_Bit, but this class has its own sign field.
 */
namespace WindowsFormsApp2.language
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class language_ruleEdit_Normal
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
        /// Heading for the watched device; same text pair as language_ruleEdit_Bit.Device.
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
        /// Despite the property name, both texts name a group number, unlike the Bit and PID
        /// classes whose Loop_No returns loop number.
        /// </summary>
        public string Loop_No
        {
            get
            {
                if (sign == false)
                {
                    return "组号";
                }
                else
                {
                    return "Group No.";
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
        /// Label for the lowest of the four limits; the English text is lower case with a hyphen.
        /// </summary>
        public string low_low_limit
        {
            get
            {
                if (sign == false)
                {
                    return "低低限";
                }
                else
                {
                    return "low-low limit";
                }
            }
        }

       
        /// <summary>
        /// Label for the low limit.
        /// </summary>
        public string low_limit
        {
            get
            {
                if (sign == false)
                {
                    return "低限";
                }
                else
                {
                    return "low limit";
                }
            }
        }

      
        /// <summary>
        /// Label for the high limit.
        /// </summary>
        public string high_limit
        {
            get
            {
                if (sign == false)
                {
                    return "高限";
                }
                else
                {
                    return "high limit";
                }
            }
        }


       
        /// <summary>
        /// Label for the highest of the four limits.
        /// </summary>
        public string high_high_limit
        {
            get
            {
                if (sign == false)
                {
                    return "高高限";
                }
                else
                {
                    return "high-high limit";
                }
            }
        }

       
        /// <summary>
        /// Label for a single threshold, apart from the four named limits.
        /// </summary>
        public string threshold
        {
            get
            {
                if (sign == false)
                {
                    return "阈值";
                }
                else
                {
                    return "Threshold";
                }
            }
        }

       
        /// <summary>
        /// Same text pair as language_ruleEdit_Bit.Satisfy, for the condition that raises the
        /// alarm.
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
        /// Same text pair as language_ruleEdit_Bit.Not_Satisfy, for the condition that clears the
        /// alarm.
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
        /// Same text pair as language_ruleEdit_Bit.Associated_parameters, including the two spaces
        /// in the English text.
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
        /// The Chinese text here means OK; the English text is OK.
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
        /// Heading for the over-limit alarm; the English text is all lower case.
        /// </summary>
        public string over_limit_alarm
        {
            get
            {
                if (sign == false)
                {
                    return "越限报警";
                }
                else
                {
                    return "over-limit alarm";
                }
            }
        }




    }
}
