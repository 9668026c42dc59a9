/*
 * Supplies the Chinese and English captions for sending templates to a gateway and deleting them
 * there: the window title, progress, refresh, the two template lists and a message about the
 * gateway being full. Each property reads the public sign field when called and returns Chinese
 * text while it is false, the default, or English text when it is true. Text already read keeps
 * its language after sign changes.
 */
using System;

namespace WindowsFormsApp2.language
{
    public class language_TempDelete
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Title for the template sending and deleting window.
        /// </summary>
        public string title
        {
            get
            {
                if (sign == false)
                {
                    return "模版下发与删除";
                }
                else
                {
                    return "Template distribution and deletion";
                }
            }
        }

        /// <summary>
        /// The Chinese text means sending progress, while the English text is only Progress.
        /// </summary>
        public string Progress
        {
            get
            {
                if (sign == false)
                {
                    return "下发进度";
                }
                else
                {
                    return "Progress";
                }
            }
        }

        /// <summary>
        /// The Chinese text means refresh, while the English text is Fresh.
        /// </summary>
        public string Fresh
        {
            get
            {
                if (sign == false)
                {
                    return "刷新";
                }
                else
                {
                    return "Fresh";
                }
            }
        }

        /// <summary>
        /// Heading for the template list held on the gateway.
        /// </summary>
        public string Name_dev
        {
            get
            {
                if (sign == false)
                {
                    return "名称(网关模板库)";
                }
                else
                {
                    return "Name(Gateway Template Library)";
                }
            }
        }

        /// <summary>
        /// Heading for the template list held locally.
        /// </summary>
        public string Name_local
        {
            get
            {
                if (sign == false)
                {
                    return "名称(本地模板库)";
                }
                else
                {
                    return "Name(Local Template Library)";
                }
            }
        }

        /// <summary>
        /// Both texts give a limit of eight templates, whatever the property name says; the number
        /// is only text and nothing here counts or enforces it.
        /// </summary>
        public string templates_12
        {
            get
            {
                if (sign == false)
                {
                    return "当前网关内已存在8个模板，请先删除后再下发新模版";
                }
                else
                {
                    return "The current gateway already contains 8 templates. Please delete them before issuing new templates.";
                }
            }
        }

        /// <summary>
        /// Caption for deleting a template.
        /// </summary>
        public string Delete
        {
            get
            {
                if (sign == false)
                {
                    return "删除";
                }
                else
                {
                    return "Delete";
                }
            }
        }

        /// <summary>
        /// The Chinese text means issue or send down and the English text is Send.
        /// </summary>
        public string Send
        {
            get
            {
                if (sign == false)
                {
                    return "下发";
                }
                else
                {
                    return "Send";
                }
            }
        }
    }
}
