namespace WindowsFormsApp2
{
    /// <summary>State of the gateway link: connected flag and the address last linked to.</summary>
    public class LinkState
    {
        public bool LinkStatue;
        public string IpAddress = "";
        public int PortNum = 60003;
    }
}
