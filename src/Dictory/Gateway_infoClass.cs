/*
 * Plain data classes describing a gateway: per-device status, configuration header fields, and
 * basic identity and version fields, all as strings except the device counters and flag.
 */
namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// One device's name, an integer count of its data items and a status flag.
    /// </summary>
    public class devinfo
    {
        public string devname;
        public int datasum;
        public bool devstatue;
    }

    /// <summary>
    /// Configuration header with name, version, creation and modification fields, the same shape as
    /// CltHeadInfo.
    /// </summary>
    public class Gateway_info_headinfo
    {
        public string confName { get; set; }
        public string confVer { get; set; }
        public string confCreate { get; set; }
        public string confModify { get; set; }
    }
    /// <summary>
    /// Gateway identity, location, version and order fields, all kept as strings.
    /// </summary>
    public class Gateway_info_basicinfo
    {
        public string name { get; set; }
        public string location { get; set; }
        public string product { get; set; }
        public string serial { get; set; }
        public string country { get; set; }
        public string utc { get; set; }
        public string verBootload { get; set; }
        public string verAapp { get; set; }
        public string orderSN { get; set; }

    }
}
