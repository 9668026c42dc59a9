/*
 * Supplies the Chinese and English captions and messages for editing a forwarding scheme's
 * protocol template: table column headings, parameter add and delete actions, template creation
 * with an overwrite question, and export results. Each property reads the public sign field when
 * called and returns Chinese text while it is false, the default, or English text when it is true.
 * No text is cached, so after sign changes the properties must be read again for the new language.
 */
using System;

namespace WindowsFormsApp2.language
{
    public class language_Forwarding_scheme_Basic
    {
      
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for the protocol template.
        /// </summary>
        public string Protocol_Template
        {
            get
            {
                if (sign == false)
                {
                    return "协议模板";
                }
                else
                {
                    return "Protocol Template";
                }
            }
        }

        /// <summary>
        /// The Chinese text is the same as Protocol_Template, while the English text is the shorter
        /// Protocol, so the two only differ in English.
        /// </summary>
        public string Protocol
        {
            get
            {
                if (sign == false)
                {
                    return "协议模板";
                }
                else
                {
                    return "Protocol";
                }
            }
        }

        /// <summary>
        /// Label for the port; unlike language_Gateway_port_information.Port it has no trailing
        /// colon.
        /// </summary>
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
        /// Heading for the enable column or switch.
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
        /// Heading for the name column.
        /// </summary>
        public string Name
        {
            get
            {
                if (sign == false)
                {
                    return "名称";
                }
                else
                {
                    return "Name";
                }
            }
        }

        /// <summary>
        /// The Chinese text means numeric value, while the English text is Data.
        /// </summary>
        public string Data
        {
            get
            {
                if (sign == false)
                {
                    return "数值";
                }
                else
                {
                    return "Data";
                }
            }
        }

        /// <summary>
        /// Heading for the description column; the English text is the verb Describe.
        /// </summary>
        public string Describe
        {
            get
            {
                if (sign == false)
                {
                    return "描述";
                }
                else
                {
                    return "Describe";
                }
            }
        }

        /// <summary>
        /// Confirm caption; the Chinese text means confirm and the English text is OK.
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
        /// Cancel caption.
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


        /// <summary>
        /// Caption for adding a parameter; Delete_Parameter is its pair.
        /// </summary>
        public string Add_parameter
        {
            get
            {
                if (sign == false)
                {
                    return "新增参数";
                }
                else
                {
                    return "Add Parameter";
                }
            }
        }

        /// <summary>
        /// The English text ends with a space, so any code that compares against it has to include
        /// that space.
        /// </summary>
        public string Delete_Parameter
        {
            get
            {
                if (sign == false)
                {
                    return "删除参数";
                }
                else
                {
                    return "Delete Parameter ";
                }
            }
        }

        /// <summary>
        /// Caption for creating a new protocol template.
        /// </summary>
        public string Create_protocol_template
        {
            get
            {
                if (sign == false)
                {
                    return "新建协议模板";
                }
                else
                {
                    return "Create protocol template";
                }
            }
        }

        /// <summary>
        /// Question asked when a new template name is already taken; both texts expect a yes or no
        /// answer about overwriting.
        /// </summary>
        public string overwriteit
        {
            get
            {
                if (sign == false)
                {
                    return "当前新建模板名称已存在，是否覆盖？";
                }
                else
                {
                    return "The current newly created template name already exists. Do you want to overwrite it?";
                }
            }
        }

        /// <summary>
        /// Message for a finished export.
        /// </summary>
        public string Export_completed
        {
            get
            {
                if (sign == false)
                {
                    return "导出完成";
                }
                else
                {
                    return "Export completed";
                }
            }
        }

        /// <summary>
        /// Message for an export that threw or failed; no exception detail is part of the text.
        /// </summary>
        public string Export_Exception
        {
            get
            {
                if (sign == false)
                {
                    return "导出异常";
                }
                else
                {
                    return "Export Exception";
                }
            }
        }
    }
}
