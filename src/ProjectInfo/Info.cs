/*
 * Builds a fully expanded tree from the gateway and scheme dictionaries once, in the constructor;
 * nothing updates it afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2.ProjectInfo
{
    /// <summary>
    /// Read-only overview: each gateway with its ports and their devices, and its forwarding
    /// schemes with the devices they forward ("portId_devId (points)").
    /// </summary>
    public partial class Info : Form
    {
        language.ChinsesEnglish L = new language.ChinsesEnglish();

        public Info(Dictionary<string, Project_Gateway_Info> gateways, Dictionary<string, Dictionary<string, Trans>> schemes)
        {
            InitializeComponent();
            this.Text = L.Display_project_overview;
            foreach (var gw in gateways)
            {
                // Each gateway node shows its key and product string, and the nodes follow the
                // dictionaries' enumeration order.
                TreeNode g = treeView1.Nodes.Add(gw.Key + "  " + gw.Value._basic.product);
                TreeNode ports = g.Nodes.Add(L.Port_List);
                foreach (var port in gw.Value._Gateway_port_list)
                {
                    TreeNode p = ports.Nodes.Add(port.Key + "  " + (port.Value.on_off ? L.Port_statue_enable : L.Port_statue_disable) + "  " + port.Value.proto);
                    foreach (Gateway_port_list_device dev in port.Value._Gateway_port_list_device.Values)
                        p.Nodes.Add(dev.devId + "  " + dev.devName + "  " + dev.dev_template);
                }
                // Gateways with no entry in schemes get only the port list and no scheme node.
                if (!schemes.ContainsKey(gw.Key)) continue;
                TreeNode t = g.Nodes.Add(L.Forwarding_scheme_list);
                foreach (var s in schemes[gw.Key])
                {
                    TreeNode n = t.Nodes.Add(s.Key + "  " + s.Value.port + "  " + s.Value.proto + "  " + (s.Value.on_off ? L.Forwarding_statue_enable : L.Forwarding_statue_disable));
                    foreach (VarListItem v in s.Value.varList)
                        n.Nodes.Add(v.portId + "_" + v.devId + "  (" + v.dataId.Count + ")");
                }
            }
            // Expanding runs after all nodes exist, so every level is open when the form shows.
            treeView1.ExpandAll();
        }
    }
}
