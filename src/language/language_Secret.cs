/*
 * Supplies the Chinese and English captions for an administrator mode password prompt. Each
 * property reads the public sign field when called and returns Chinese text while it is false, the
 * default, or English text when it is true. Only text is held here; no password is stored or
 * compared.
 */
namespace WindowsFormsApp2.language
{
    public class language_Secret
    {
        /// <summary>
        /// Language switch for this instance; false gives Chinese and true gives English.
        /// </summary>
        public bool sign = false;
        /// <summary>
        /// Heading for administrator mode.
        /// </summary>
        public string administrator
        {
            get
            {
                if (sign == false)
                {
                    return "管理员模式";
                }
                else
                {
                    return "Administrator Mode";
                }
            }
        }

        /// <summary>
        /// Prompt asking for the password.
        /// </summary>
        public string password
        {
            get
            {
                if (sign == false)
                {
                    return "请输入密码";
                }
                else
                {
                    return "Please enter the password";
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
        /// Message for a wrong password; the check itself is not made here.
        /// </summary>
        public string password_incorrect
        {
            get
            {
                if (sign == false)
                {
                    return "密码不正确";
                }
                else
                {
                    return "The password is incorrect";
                }
            }
        }
    }
}
