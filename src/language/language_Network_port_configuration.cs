/*
 * Supplies the Chinese and English captions for creating a gateway within a project: project name,
 * gateway model, confirm and cancel, and a message for bad file information. Each property reads
 * the public sign field when called and returns Chinese text while it is false, the default, or
 * English text when it is true.
 */
namespace WindowsFormsApp2.language
{
   public class language_Network_port_configuration
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Message for file information that is wrong; no detail of what is wrong is part of the
        /// text.
        /// </summary>
        public string Incorrect_file_information
        {
            get
            {
                if (sign == false)
                {
                    return "文件信息有误";
                }
                else
                {
                    return "Incorrect file information";
                }
            }
        }

        /// <summary>
        /// Heading for creating a new gateway.
        /// </summary>
        public string Create_Gateway
        {
            get
            {
                if (sign == false)
                {
                    return "新建网关";
                }
                else
                {
                    return "Create Gateway";
                }
            }
        }

        /// <summary>
        /// The Chinese text means project name, while the English text is only Project.
        /// </summary>
        public string Project
        {
            get
            {
                if (sign == false)
                {
                    return "工程名称";
                }
                else
                {
                    return "Project";
                }
            }
        }
        /// <summary>
        /// The Chinese text means gateway model, while the English text is Gateway Style.
        /// </summary>
        public string Gateway
        {
            get
            {
                if (sign == false)
                {
                    return "网关型号";
                }
                else
                {
                    return "Gateway Style";
                }
            }
        }

        /// <summary>
        /// Confirm caption; the English text is OK.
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
    }
}
