/*
 * Holds static state of Form1 that is created once when the type initializes and is shared by
 * every instance of the form.
 */
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using DevComponents.DotNetBar;
using Spire.Xls;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Security.Cryptography;
using WindowsFormsApp2.Dictory;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        public static Dic_GetFileMessage dic_GetFileMessage = new Dic_GetFileMessage();
        /// <summary>
        /// Both counters start at zero and keep their values across form instances.
        /// </summary>
        public static int tempTbag = 0;
        public static int tempbag = 0;
    }
}
