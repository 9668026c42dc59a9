/*
 * Supplies the Chinese and English captions for choosing which parameters a forwarding
 * configuration sends: adding one or all, selecting or clearing all, table headings and a note on
 * what counts as a node. Each property reads the public sign field when called and returns Chinese
 * text while it is false, the default, or English text when it is true. Text already read keeps
 * its language after sign changes.
 */
namespace WindowsFormsApp2.language
{
    public class language_Forwarding_scheme_ParaSel
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for the forwarding configuration window.
        /// </summary>
        public string Forwarding_Configuration
        {
            get
            {
                if (sign == false)
                {
                    return "转发配置";
                }
                else
                {
                    return "Forwarding Configuration";
                }
            }
        }

        /// <summary>
        /// Caption for adding every parameter at once; Add adds only the chosen ones.
        /// </summary>
        public string Add_all
        {
            get
            {
                if (sign == false)
                {
                    return "全部添加";
                }
                else
                {
                    return "Add All";
                }
            }
        }

        /// <summary>
        /// Caption for adding the chosen parameters.
        /// </summary>
        public string Add
        {
            get
            {
                if (sign == false)
                {
                    return "添加";
                }
                else
                {
                    return "Add";
                }
            }
        }

        /// <summary>
        /// Caption for ticking every row; Deselect_All is its pair.
        /// </summary>
        public string Select_All
        {
            get
            {
                if (sign == false)
                {
                    return "全选";
                }
                else
                {
                    return "Select All";
                }
            }
        }

        /// <summary>
        /// Caption for clearing every tick.
        /// </summary>
        public string Deselect_All
        {
            get
            {
                if (sign == false)
                {
                    return "全不选";
                }
                else
                {
                    return "Deselect All";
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
        /// 是否添加
        /// </summary>
        public string Add_or_not
        {
            // Same text pair as language_AddModelPara.Add_or_not.
            get
            {
                if (sign == false)
                {
                    return "是否添加";
                }
                else
                {
                    return "Add or not";
                }
            }
        }

        /// <summary>
        /// Note that ports or single devices are currently used as nodes; it is only text and
        /// limits nothing.
        /// </summary>
        public string Currently_ports
        {
            get
            {
                if (sign == false)
                {
                    return "目前以端口或者单一设备为节点";
                }
                else
                {
                    return "Currently, ports or single devices are used as nodes";
                }
            }
        }
    }
}
