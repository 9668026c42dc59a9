/*
 * Holds the captions of a gateway selection dialog in two languages. Each read-only property tests
 * the instance's sign field on every read and returns Chinese text while it is false and English
 * text while it is true.
 */
namespace WindowsFormsApp2.language
{
    public class language_SelectGateway
    {
        public string Gateway_dis
        {
            get
            {
                if (sign == false)
                {
                    // This Chinese text, like that of Gateway_name, is the same as in
                    // language_SelectProject; only the English wording names a gateway.
                    return "工程下发";
                }
                else
                {
                    return "Gateway distribution";
                }
            }
        }

        public string Gateway_name
        {
            get
            {
                if (sign == false)
                {
                    return "工程名称";
                }
                else
                {
                    return "Gateway Name";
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
        /// False by default, so a new instance gives Chinese until the caller sets it to true.
        /// </summary>
        public bool sign = false;
    }
}
