/*
 * Supplies the captions for an add-parameters dialog in Chinese or English. Each property checks
 * the public sign field every time it is read: false, the default, gives the Chinese text and true
 * gives the English text. Nothing is cached, so after sign changes, any text already copied from a
 * property keeps its old language until the property is read again.
 */
namespace WindowsFormsApp2.language
{
   public  class language_AddModelPara
    {
        /// <summary>
        /// Language switch for every property in this class; it starts false, so a new instance
        /// returns Chinese text.
        /// </summary>
        public bool sign = false;
        public string Add_parameters
        {
            get
            {
                if (sign == false)
                {
                    return "添加参数";
                }
                else
                {
                    return "Add parameters";
                }
            }
        }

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


        public string Add_or_not
        {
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
    }
}
