/*
 * Provides the captions of a project selection dialog. Every property branches on the public sign
 * field at the moment it is read, giving Chinese when sign is false and English when it is true.
 * Flipping sign therefore changes later reads, but not text already placed on controls.
 */
namespace WindowsFormsApp2.language
{
    public class language_SelectProject
    {
        public string Project_dis
        {
            get
            {
                if (sign == false)
                {
                    return "工程下发";
                }
                else
                {
                    return "Project distribution";   
                }
            }
        }

        public string Project_name
        {
            get
            {
                if (sign == false)
                {
                    return "工程名称";
                }
                else
                {
                    return "Project Name";   
                }
            }
        }

        public string sel
        {
            get
            {
                if (sign == false)
                {
                    return "选择";
                }
                else
                {
                    return "Selection";
                }
            }
        }

        /// <summary>
        /// Sure maps to OK in English, and Sure and Cancel give the same texts as in the other
        /// selection dialog classes.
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
        /// Each instance carries its own flag, starting false.
        /// </summary>
        public bool sign = false;
    }
}
