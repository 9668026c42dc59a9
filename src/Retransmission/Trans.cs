using System.Collections.Generic;

namespace WindowsFormsApp2.Retransmission
{
    /// <summary>
    /// One forwarding scheme as written into CLT.json: its switch, target port, protocol,
    /// protocol parameter file and the forwarded variables.
    /// </summary>
    public class Trans
    {
        public bool on_off { get; set; }
        public string port { get; set; }
        public string proto { get; set; }
        public string parlist { get; set; }
        public List<VarListItem> varList { get; set; }
    }

    /// <summary>The points of one device that a scheme forwards.</summary>
    public class VarListItem
    {
        public int portId { get; set; }
        public int devId { get; set; }
        public string custom { get; set; }
        public List<string> dataId { get; set; }
    }

    public class VarListItemrule
    {
        public int portId { get; set; }
        public int devId { get; set; }
        public Dictionary<string, int> dataId { get; set; }
    }

    public class Transrule
    {
        public List<VarListItemrule> varList { get; set; }
    }

    public class TransCount
    {
    }

    /// <summary>The forwarding schemes of every gateway: gateway name → scheme name → scheme.</summary>
    public class DicTransTotal
    {
        public Dictionary<string, Dictionary<string, Trans>> _DicTransTotal = new Dictionary<string, Dictionary<string, Trans>>();
        public Dictionary<string, TransCount> transCount = new Dictionary<string, TransCount>();

        public void ModifyTrans(string gateway, string scheme, Trans trans)
        {
            _DicTransTotal[gateway][scheme] = trans;
        }
    }
}
