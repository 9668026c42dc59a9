/*
 * Holds one debug message record: the time it was sent as a string, an integer priority level and
 * the message text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.Dictory;
using System.Windows.Forms;
using WindowsFormsApp2;
using System.IO.Ports;
namespace WindowsFormsApp2.DebugInfoTime
{
    public class DebugInfo
    {
        public string DataTime { get; set; }//发送时间
        public int level { get; set; }//优先级
        public string info { get; set; }//消息内容
    }
}
