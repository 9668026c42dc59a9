/*
 * Supplies the button and status texts for retrieving, reissuing, sending and downloading files,
 * in Chinese while the sign field is false and in English while it is true. The texts come in
 * pairs for the two directions: download and send each have an in-progress and a complete message,
 * and retrieval and sending each have a failed and a completed message. The getters hold no state
 * of their own; only sign, read on every access, selects the language.
 */
namespace WindowsFormsApp2.language
{
    public class language_TemplateGetForm
    {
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
        /// Retrieve and Reissue are the two action words: fetching again and sending again.
        /// </summary>
        public string Retrieve
        {
            get
            {
                if (sign == false)
                {
                    return "重新获取";
                }
                else
                {
                    return "Retrieve";
                }
            }
        }

        public string Reissue
        {
            get
            {
                if (sign == false)
                {
                    return "重新下发";
                }
                else
                {
                    return "Reissue";
                }
            }
        }

        /// <summary>
        /// File_Send and File_Download return bare action labels, while the status texts repeat
        /// them followed by a colon and a state.
        /// </summary>
        public string File_Send
        {
            get
            {
                if (sign == false)
                {
                    return "文件下发";
                }
                else
                {
                    return "File Send";
                }
            }
        }

        public string File_Download
        {
            get
            {
                if (sign == false)
                {
                    return "文件下载";
                }
                else
                {
                    return "File Download";
                }
            }
        }

        /// <summary>
        /// In_progress_send and complete_send are the sending counterparts of In_progress and
        /// complete.
        /// </summary>
        public string In_progress_send
        {
            get
            {
                if (sign == false)
                {
                    return "文件下发：进行中";
                }
                else
                {
                    return "File send: In progress";
                }
            }
        }

        public string complete_send
        {
            get
            {
                if (sign == false)
                {
                    return "文件下发：完成";
                }
                else
                {
                    return "File send: complete";
                }
            }
        }

        /// <summary>
        /// This is the only message that names a specific file, SYS.json, and the only one that
        /// asks the user to act by resending.
        /// </summary>
        public string Sending_file_failed_SYS
        {
            get
            {
                if (sign == false)
                {
                    return "发送SYS.json文件失败，请重新下发";
                }
                else
                {
                    return "Sending SYS.json file failed，Please resend";
                }
            }
        }

        /// <summary>
        /// Acquisition_failed_send and Acquisition_completed_send are the sending counterparts of
        /// Acquisition_failed and Acquisition_completed.
        /// </summary>
        public string Acquisition_failed_send
        {
            get
            {
                if (sign == false)
                {
                    return "下发失败";
                }
                else
                {
                    return "Send failed";
                }
            }
        }

        public string Acquisition_completed_send
        {
            get
            {
                if (sign == false)
                {
                    return "下发完成";
                }
                else
                {
                    return "Send completed";
                }
            }
        }

        /// <summary>
        /// Download status texts carry the "File download:" prefix, while Acquisition_failed and
        /// Acquisition_completed below are bare results without it.
        /// </summary>
        public string In_progress
        {
            get
            {
                if (sign == false)
                {
                    return "文件下载：进行中";
                }
                else
                {
                    return "File download: In progress";
                }
            }
        }

        public string complete
        {
            get
            {
                if (sign == false)
                {
                    return "文件下载：完成";
                }
                else
                {
                    return "File download: complete";
                }
            }
        }

        public string Acquisition_failed
        {
            get
            {
                if (sign == false)
                {
                    return "获取失败";
                }
                else
                {
                    return "Acquisition failed";
                }
            }
        }

        public string Acquisition_completed
        {
            get
            {
                if (sign == false)
                {
                    return "获取完成";
                }
                else
                {
                    return "Acquisition completed";
                }
            }
        }

        /// <summary>
        /// Message for a missing file; it does not name the file, so a caller that needs the name
        /// must add it.
        /// </summary>
        public string file_not_exit
        {
            get
            {
                if (sign == false)
                {
                    return "文件不存在";
                }
                else
                {
                    return "file does not exist";
                }
            }
        }

        /// <summary>
        /// Defaults to false, so Chinese is returned until a caller sets it to true; the flag
        /// belongs to each instance and is not shared across the language classes.
        /// </summary>
        public bool sign = false;
    }
}
