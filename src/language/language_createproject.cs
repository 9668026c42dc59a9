/*
 * Supplies the Chinese and English captions for a project name window used both to create a
 * project and to save one under a new name. Each property reads the public sign field when called
 * and returns Chinese text while it is false, the default, or English text when it is true; theme
 * and themesave give the two titles, and the remaining captions are shared by both uses.
 */
namespace WindowsFormsApp2.language
{
   public class language_createproject
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Title for creating a project; the English text is spelled Creat Project.
        /// </summary>
        public string theme
        {
            get
            {
                if (sign == false)
                {
                    return "新建项目";
                }
                else
                {
                    return "Creat Project";
                }
            }
        }

        /// <summary>
        /// Title for saving the project under a new name.
        /// </summary>
        public string themesave
        {
            get
            {
                if (sign == false)
                {
                    return "项目另存为";
                }
                else
                {
                    return "Save Project As";
                }
            }
        }

        /// <summary>
        /// Label for the project name field.
        /// </summary>
        public string Project_Name
        {
            get
            {
                if (sign == false)
                {
                    return "项目名称";
                }
                else
                {
                    return "Project Name";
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
