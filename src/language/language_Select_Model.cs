/*
 * Returns the captions of a template selection dialog in Chinese or English. The choice rests only
 * on the sign field, which each getter reads afresh and which starts as false, so Chinese is
 * selected.
 */
namespace WindowsFormsApp2.language
{
    public class language_Select_Model
    {

        public string Template_sel
        {
            get
            {
                if (sign == false)
                {
                    return "模板选择";
                }
                else
                {
                    return "Template Selection";
                }
            }
        }

        /// <summary>
        /// template returns the word for a single template, while Template_Library returns the word
        /// for the library, each with its own text per language.
        /// </summary>
        public string template
        {
            get
            {
                if (sign == false)
                {
                    return "模板";
                }
                else
                {
                    return "Template";
                }
            }
        }

        public string Template_Library
        {
            get
            {
                if (sign == false)
                {
                    return "模板库";
                }
                else
                {
                    return "Template Library";
                }
            }
        }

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
        /// Set this to true before reading any property to get English.
        /// </summary>
        public bool sign = false;
    }
}
