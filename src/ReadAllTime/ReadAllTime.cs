namespace WindowsFormsApp2.ReadAllTime
{
    /// <summary>Live packet counters of one collection port, as the gateway reports them.</summary>
    public class DataCapture
    {
        public string ID;
        public int sendpackage;
        public int receivepackage;
    }

    /// <summary>Live state and counters of one forwarding scheme.</summary>
    public class ForwardingScheme
    {
        public string linkstatue;
        public int sendpackage;
        public int receivepackage;
        public string lastlinktime;
    }
}
