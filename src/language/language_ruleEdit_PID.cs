/*
 * Supplies the Chinese and English captions for an anti-backflow rule that adjusts inverter output
 * from a grid-side measurement: the measuring device and the inverter, input and output parameter
 * identifiers, three step sizes, whether to apply to all inverters, the target value, the
 * execution cycle and a multi-line tuning hint. Each property reads the public sign field when
 * called and returns Chinese text while it is false, the default, or English text when it is true.
 * Several property names refer to PID terms while the texts they return describe step sizes and
 * devices, so go by the text, not the name.
 */
namespace WindowsFormsApp2.language
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class language_ruleEdit_PID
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
        /// The Chinese text means device name, longer than the device text in the Bit and Normal
        /// classes.
        /// </summary>
        public string Device
        {
            get
            {
                if (sign == false)
                {
                    return "设备名称";
                }
                else
                {
                    return "Device Name";
                }
            }
        }
       
        /// <summary>
        /// Label for the loop number, the same text pair as language_ruleEdit_Bit.Loop_No.
        /// </summary>
        public string Loop_No
        {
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
        /// Heading for the parameters.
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
        /// Despite the property name, both texts name the grid-side monitoring device, not an
        /// address.
        /// </summary>
        public string Input_device_address
        {
            get
            {
                if (sign == false)
                {
                    return "电网测监测设备";
                }
                else
                {
                    return "Power grid monitoring equipment";
                }
            }
        }
        /// <summary>
        /// Despite the property name, both texts name the inverter, not an address.
        /// </summary>
        public string Output_device_address
        {
            get
            {
                if (sign == false)
                {
                    return "逆变器";
                }
                else
                {
                    return "Inverter";
                }
            }
        }



        /// <summary>
        /// Label for the identifier of the parameter read as input.
        /// </summary>
        public string Input_parameter_identifier
        {
            get
            {
                if (sign == false)
                {
                    return "输入参数标识";
                }
                else
                {
                    return "Input parameter identifier";
                }
            }
        }

        /// <summary>
        /// Label for the identifier of the parameter written as output.
        /// </summary>
        public string Output_parameter_identifier
        {
            get
            {
                if (sign == false)
                {
                    return "输出参数标识";
                }
                else
                {
                    return "Output parameter identifier";
                }
            }
        }


        /// <summary>
        /// Despite the property name, the Chinese text means the derating step size when reverse
        /// flow occurs, and the English text names a reverse flow interval step size.
        /// </summary>
        public string P_ratio
        {
            get
            {
                if (sign == false)
                {
                    return "逆流降额步长";
                }
                else
                {
                    return "Reverse flow interval step size";
                }
            }
        }
        /// <summary>
        /// The Chinese text means power derating step size; the English text describes the step
        /// used below the target value.
        /// </summary>
        public string Integral
        {
            get
            {
                if (sign == false)
                {
                    return "功率降额步长";
                }
                else
                {
                    return "Step size reduction below the target value";
                }
            }
        }
        /// <summary>
        /// The Chinese text means power increase step size; the English text is Step size increase.
        /// </summary>
        public string Differential
        {
            get
            {
                if (sign == false)
                {
                    return "功率升额步长";
                }
                else
                {
                    return "Step size increase";
                }
            }
        }
        /// <summary>
        /// Label for whether the rule acts on every inverter; yes and no below give its two
        /// choices.
        /// </summary>
        public string AllEN
        {
            get
            {
                if (sign == false)
                {
                    return "作用所有逆变器";
                }
                else
                {
                    return "Apply to all inverters";
                }
            }
        }
        /// <summary>
        /// Choice text for yes.
        /// </summary>
        public string yes
        {
            get
            {
                if (sign == false)
                {
                    return "是";
                }
                else
                {
                    return "Yes";
                }
            }
        }
        /// <summary>
        /// Choice text for no.
        /// </summary>
        public string no
        {
            get
            {
                if (sign == false)
                {
                    return "否";
                }
                else
                {
                    return "No";
                }
            }
        }

        /// <summary>
        /// The Chinese text names the mains input power, while the English text reads target value.
        /// </summary>
        public string grid_side_power
        {
            get
            {
                if (sign == false)
                {
                    return "市电输入功率";
                }
                else
                {
                    return "target value";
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
        /// Tuning hint made of four numbered lines, each followed by an empty line, so a multi-line
        /// control shows them as separated paragraphs.
        /// </summary>
        public string prompt
        {
            get
            {
                if (sign == false)
                {
                    // Each line ends with a carriage return and line feed, and the extra empty
                    // strings add the blank line between hints; the last hint ends with one break
                    // and no blank line.
                    return "1、有逆流，调大P或者调小D\r\n" 
                            +"\r\n"
                            + "2、持续小逆流，调大I或者调大P\r\n"
                            +"\r\n"
                            + "3、无逆流但发电功率过小，调小I或者调小P\r\n"
                            +"\r\n"
                            + "4、功率曲线不平滑，调大D\r\n"
                            ;
                }
                else
                {
                    // The English text keeps the same four hints, numbering marks and line breaks
                    // as the Chinese text, so both languages take the same number of lines.
                    return "1、If there is backflow, increase P or decrease D.\r\n"
                            + "\r\n"
                            + "2、If there is sustained minor backflow, increase I or increase P.\r\n"
                            + "\r\n"
                            + "3、If there is no backflow but the generated power is too small, decrease I or decrease P.\r\n"
                            + "\r\n"
                            + "4、If the power curve is not smooth, increase D.\r\n"
                            ;
                }
            }
        }

       

        /// <summary>
        /// The Chinese text names the anti-backflow execution cycle, while the English text is the
        /// generic Evaluation cycle used by the other rule classes.
        /// </summary>
        public string evaluation
        {
            get
            {
                if (sign == false)
                {
                    return "防逆流执行周期";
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
        /// Heading for the anti-backflow function settings.
        /// </summary>
        public string Anti
        {
            get
            {
                if (sign == false)
                {
                    return "防逆流功能配置";
                }
                else
                {
                    return "Anti-backflow function configuration";
                }
            }
        }
        /// <summary>
        /// Heading for the advanced parameter settings.
        /// </summary>
        public string Advanced_parameter_configuration
        {
            get
            {
                if (sign == false)
                {
                    return "高级参数配置";
                }
                else
                {
                    return "Advanced parameter configuration";
                }
            }
        }

        
    }
}
