/*
 * Merges a gateway's exported CLT JSON text into the open project: the gateway's port list, the
 * device tree in treeView1, the forwarding-scheme tree in treeView2 and the _DicTransTotal store.
 * ImportCltInfo parses the text into a key-to-object dictionary and makes separate passes over its
 * keys: serial, Ethernet sub-port 1, higher Ethernet sub-ports, LoRa, one further port kind, and
 * then schemes. Each port value is turned back into JSON and read into a typed class. Its settings
 * overwrite the matching port entry before its devices are registered and given tree nodes. The
 * shared form fields Device_basic_message, Gateway_port_basic_message and count_device are written
 * along the way, and the sub-port 1 pass must run before the higher sub-port pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Timers;
using DevComponents.DotNetBar;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using DevComponents.DotNetBar.Controls;
using System.Runtime.InteropServices;
using Spire.Xls;
using System.Linq;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Applies an exported CLT JSON file to one gateway of the current project. It fills port
        /// settings, adds devices to the port tree, and offers to pull missing templates from the
        /// library. Finally it builds the forwarding-scheme tree and store from the "tran" entries.
        /// treenodecount is not read here.
        /// </summary>
        private void ImportCltInfo(int treenodecount, string message, string gatename)
        {
          
            //处理网关CLT文件的Json
            CltRoot clt = (CltRoot)JsonConvert.DeserializeObject(message, typeof(CltRoot));

            // The payload can end with a zero byte. It is stripped before JavaScriptSerializer
            // parses the text, so the port dictionary is built from the JSON text alone. The check
            // is on the last UTF-8 byte, so an empty message throws IndexOutOfRangeException here.
            JavaScriptSerializer serialer = new JavaScriptSerializer();
              // Only the final element of this array is examined. The Newtonsoft parse into clt
              // above ran on the text before any trimming, so only the dictionary parse below sees
              // the shortened string.
              byte[] byte_message = System.Text.Encoding.UTF8.GetBytes(message);
            int byte_message_length = byte_message.Length;
            // UTF-8 writes the character U+0000 as a single zero byte and puts no zero byte inside
            // any other character. A zero last byte therefore means the string itself ends in a
            // '\0' character, which the check below removes.
            byte cuo = byte_message[byte_message_length - 1];
            if (cuo == 0)
            {
                // The zero byte is one character too, so the cut drops just that last character.
                message = message.Substring(0, message.Length - 1);
            }
            // Top-level keys are port or scheme names such as "rs485…", "eth1:2", "lora…" or
            // "tran…". Each pass below selects its keys by substring.
            Dictionary<string, object> dic = serialer.DeserializeObject(message) as Dictionary<string, object>;
            // Starts from the caller's gateway name and may be replaced by the loop below.
            string gatenameTop = gatename;//赋默认值
            // Stays false when the project has no gateways, because the loop below then never runs
            // its body, and the import stops at the error box.
            bool gatewayFound = false;
            // Picks the gateway to import into. An exact name match wins. If the project holds
            // exactly one gateway, that gateway is used whatever its name, so a file exported
            // under another gateway name still imports.
            foreach (string gw in _Project_Gateway._dic_GatewayInfo.Keys)
            {
                // String == is an ordinal, case-sensitive comparison. "GW1" does not match "gw1",
                // so in a project with several gateways such a file is rejected below.
                if (gw == gatenameTop)
                {
                    // The first exact match ends the search, and gatenameTop keeps the name the
                    // caller passed in.
                    gatewayFound = true;
                    break;
                }
                else if (_Project_Gateway._dic_GatewayInfo.Count == 1)
                {
                    // Only reached when the project has a single gateway, so its key becomes the
                    // import target.
                    gatenameTop = gw;
                    // With a single gateway the loop has exactly one iteration, so either this
                    // branch or the exact-match branch decides. A file exported as "GW-A" and
                    // imported into a project holding only "GW-B" therefore goes into "GW-B".
                    gatewayFound = true;
                    break;
                }
            }
            // With several gateways and no name match, or with no gateways at all, nothing is
            // imported.
            if (!gatewayFound)
            {
                // The method returns before any port, device, tree node or scheme is touched, so a
                // rejected file leaves the project model and both trees as they were.
                MessageBox.Show(L.clt_file_error);
                return;
            }

            // Collects distinct template names that devices refer to but the project dictionary
            // lacks, in first-seen order.
            List<string> nodevice_template = new List<string>();
            // Serial pass. Only keys containing "rs485" are handled, and each key must already
            // exist in the gateway's port list.
            foreach (string clt_port in dic.Keys)
            {   if (clt_port.Contains("rs485"))
                {
                    // The product is read for each rs485 key. A product name containing "GSM500"
                    // switches to the compact GSM schema with one-letter device fields.
                    string gatenameTopProduct = _Project_Gateway._dic_GatewayInfo[gatenameTop]._basic.product; 
                    // Contains is ordinal and case-sensitive, so a product named "gsm500" takes
                    // the full branch. The product does not change during the import, so every
                    // rs485 key of one file takes the same branch.
                    if (!gatenameTopProduct.Contains("GSM500"))
                    {
                        // Every write in this branch indexes _Gateway_port_list[clt_port]
                        // directly. A key such as "rs485_9" that the gateway lacks throws
                        // KeyNotFoundException and ends the import, with the ports handled before
                        // it already changed.
                        CltRs485 clt_rs485;
                        // dic values come from JavaScriptSerializer as plain dictionaries and
                        // lists. Serializing them back to JSON text lets Newtonsoft map each entry
                        // onto the typed CltRs485 class.
                        string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                        // Under Newtonsoft's default settings, JSON members that CltRs485 does not
                        // declare are ignored. Declared members absent from the JSON keep their
                        // default values, so an entry without devList leaves that member null.
                        clt_rs485 = (CltRs485)JsonConvert.DeserializeObject(portJson, typeof(CltRs485));
                        // Comparing the text form accepts both a boolean and the strings "true"
                        // and "True". Any other value, such as 1 or "yes", becomes false.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_rs485.on_off.ToString() == "True" || clt_rs485.on_off.ToString() == "true") ? true : false;
                        // proto must be present in the file: the "_AUTO" test further down calls
                        // Contains on it, and a null proto there throws NullReferenceException
                        // after the settings above are already written.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_rs485.proto;
                        // protoConfFile, template and customize are assigned directly, without the
                        // ToString conversion used for the timer and count fields.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_rs485.protoConfFile;
                        // Numeric settings are kept as text on the port object, for example 500
                        // becomes "500".
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_rs485.gapTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_rs485.waitTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_rs485.reSend.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_rs485.saveMsg.ToString() == "True" || clt_rs485.saveMsg.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_rs485.dirMsgLog.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_rs485.dataAnalyse.ToString() == "True" || clt_rs485.dataAnalyse.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_rs485.saveData.ToString() == "True" || clt_rs485.saveData.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_rs485.saveGap.ToString();
                        // This port-level template is also the fallback name used in the ParaAll
                        // step below, for devices whose own dev_template is null or empty.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_rs485.template;
                        // maxreg is assigned without conversion, so its type on the CLT class and
                        // on the port object are the same.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_rs485.maxreg; ;
                        // A missing customize value is stored as an empty string.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_rs485.customize ?? "";
                        // Only the rs485 passes copy CPMData_Source. The Ethernet and LoRa passes
                        // leave it unchanged.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].CPMData_Source = clt_rs485.CPMData_Source;
                        

                        // Ports whose protocol contains "_AUTO" receive only the port settings
                        // above. Their device list is not imported.
                        if (!clt_rs485.proto.Contains("_AUTO"))///////////////////////////以上是port设备导入
                        {
                            // A missing devList imports no devices. The port settings above are
                            // still kept.
                            if (clt_rs485.devList == null) { }
                            else
                            {
                                // The count is read once, and the list is not changed inside the
                                // loop.
                                int new_v = clt_rs485.devList.Count;
                                // z walks devList in file order. Devices are therefore registered,
                                // and their tree nodes appended, in the order the file lists them.
                                for (int z = 0; z < new_v; z++)
                                {
                                    // Runs first for each device, with only the gateway name, the
                                    // port key and the raw devId. The shared message array is
                                    // filled only after this call.
                                    InitDev.AddDevNum(gatenameTop, clt_port, clt_rs485.devList[z].devId);
                                    // Device_basic_message is one shared array that is overwritten
                                    // for every device. Slots 0 to 5 are id, name, serial,
                                    // address, loops and template.
                                    Device_basic_message[0] = clt_rs485.devList[z].devId.ToString();
                                    // devName fills slot 1 and is read again further down for the
                                    // tree node text, so the model and the tree show the same
                                    // device name.
                                    Device_basic_message[1] = clt_rs485.devList[z].devName.ToString();
                                    Device_basic_message[2] = clt_rs485.devList[z].serial.ToString();
                                    Device_basic_message[3] = clt_rs485.devList[z].addr.ToString();
                                    Device_basic_message[4] = clt_rs485.devList[z].loops.ToString();
                                    // A device without its own template stores an empty string in
                                    // slot 5.
                                    if (clt_rs485.devList[z].dev_template == null)
                                        Device_basic_message[5] = "";
                                    else
                                        Device_basic_message[5] = (clt_rs485.devList[z].dev_template).ToString();

                                    // widgets points to the same list object as dataListId. The
                                    // "ParaAll" added below for an empty list is therefore seen
                                    // through widgets too, unless widgets is replaced by the
                                    // template expansion.
                                    List<string> widgets = clt_rs485.devList[z].dataListId = clt_rs485.devList[z].dataListId ?? new List<string>();
                                    // A missing or empty list is treated as "all data items" by
                                    // adding "ParaAll".
                                    if (clt_rs485.devList[z].dataListId != null && clt_rs485.devList[z].dataListId.Count == 0)
                                        clt_rs485.devList[z].dataListId.Add("ParaAll");
                                    // A single "ParaAll" entry stands for every data item of the
                                    // device's template. It is expanded into that template's
                                    // data_name list when the template is already in the project.
                                    if (clt_rs485.devList[z].dataListId.Count == 1 && clt_rs485.devList[z].dataListId[0] == "ParaAll")
                                    {
                                        // Receives the data_name of each entry of the chosen
                                        // template, in the order in which the template's _message
                                        // keys enumerate.
                                        List<string> PoorquestriconfigList = new List<string>();
                                        string templateName = "";
                                        // The device's own dev_template takes precedence. Null or
                                        // empty falls back to the port-level template.
                                        if (clt_rs485.devList[z].dev_template == null || clt_rs485.devList[z].dev_template == "")
                                        {
                                            // For a device with dev_template "" on a port whose
                                            // template is "T1", the expansion uses "T1", while
                                            // slot 5 of the message array keeps the empty string.
                                            templateName = clt_rs485.template;
                                        }
                                        else
                                        {
                                            templateName = clt_rs485.devList[z].dev_template;
                                        }
                                        // Templates are looked up in the dictionary keyed by the
                                        // project name, not the gateway name.
                                        if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
                                        {
                                            // The lookup uses the exact name. A template that
                                            // differs only in letter case counts as missing and is
                                            // collected for the library prompt.
                                            if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templateName))
                                            {
                                                // Only data_name values are collected. The _message
                                                // keys themselves are not passed to the device
                                                // model.
                                                foreach (string data_type in _Project_Gateway._dictionary_Device[Project_name][templateName]._message.Keys)
                                                {
                                                    // Two template entries that share a data_name put
                                                    // that name into the list twice, because nothing
                                                    // here removes repeats.
                                                    PoorquestriconfigList.Add(_Project_Gateway._dictionary_Device[Project_name][templateName]._message[data_type].data_name);
                                                }
                                                // For a template with entries named "Ua", "Ub" and
                                                // "Uc", widgets becomes that three-item list, while
                                                // the device's dataListId inside clt_rs485 still
                                                // holds just "ParaAll".
                                                widgets = PoorquestriconfigList;
                                            }
                                            else
                                            {
                                                // A template not yet in the project is recorded once
                                                // by name for the library prompt at the end. The
                                                // device is still added, with widgets left as
                                                // ["ParaAll"].
                                                if(nodevice_template.Contains(templateName)==false)
                                                {
                                                    // The collected names are read only after every port
                                                    // pass has finished, when the library prompt is
                                                    // built.
                                                    nodevice_template.Add(templateName);
                                                }
                                            }
                                        }
                                        else
                                        {
                                        
                                            // Shown once for every such device, so a port with ten
                                            // devices and no project dictionary raises ten boxes.
                                            // The device is still added below.
                                            MessageBox.Show(L.import_project_first + Project_name);
                                        }
                                    }

                                    // The device is registered in the gateway model before its
                                    // tree node is created. Any code that walks the model
                                    // therefore sees devices the tree may not show yet.
                                    _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, widgets);
                                    // Each device gets its own TreeNode instance, created only
                                    // after the model call above has returned.
                                    TreeNode dev_treenodeTop = new TreeNode();
                                    dev_treenodeTop.Text = clt_rs485.devList[z].devName.ToString();
                                    // count_device grows by one for every registered device, even
                                    // when no root in treeView1 carries the gateway name and no
                                    // node is placed.
                                    count_device++;
                                    dev_treenodeTop.ImageIndex = 7;
                                    dev_treenodeTop.SelectedImageIndex = 3;
                                    // The device node goes under the clt_port node of every root
                                    // whose text equals the gateway name.
                                    int resultTop = treeView1.Nodes.Count;
                                    // The root count is taken once before the loop. The loop adds
                                    // nodes only below roots, so the number of roots does not
                                    // change while it runs.
                                    for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                    {
                                        if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                        {
                                            TreeNode gatewayTop = treeView1.Nodes[tvtn];
                                            // The node is appended at the end of the port node's
                                            // children, which keeps the devList order in the tree.
                                            _Project_Gateway.FindNode(gatewayTop, clt_port).Nodes.Add(dev_treenodeTop);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The GSM layout stores devices with the short fields d, s, a, l and t,
                        // which map onto the same Device_basic_message slots as devId, serial,
                        // addr, loops and dev_template.
                        CltRs485_GSM clt_rs485_gsm;
                        // The same JSON round trip as in the full branch, here into the GSM port
                        // class whose device entries use the short fields.
                        string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                        clt_rs485_gsm = (CltRs485_GSM)JsonConvert.DeserializeObject(portJson, typeof(CltRs485_GSM));
                        // Port settings take the same path as in the full branch, field for field.
                        // Only the device fields differ between the two branches.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_rs485_gsm.on_off.ToString() == "True" || clt_rs485_gsm.on_off.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_rs485_gsm.proto;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_rs485_gsm.protoConfFile;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_rs485_gsm.gapTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_rs485_gsm.waitTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_rs485_gsm.reSend.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_rs485_gsm.saveMsg.ToString() == "True" || clt_rs485_gsm.saveMsg.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_rs485_gsm.dirMsgLog.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_rs485_gsm.dataAnalyse.ToString() == "True" || clt_rs485_gsm.dataAnalyse.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_rs485_gsm.saveData.ToString() == "True" || clt_rs485_gsm.saveData.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_rs485_gsm.saveGap.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_rs485_gsm.template;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_rs485_gsm.maxreg; ;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_rs485_gsm.customize ?? "";
                        // CPMData_Source is copied on GSM500 serial ports as well as on full
                        // serial ports.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].CPMData_Source = clt_rs485_gsm.CPMData_Source;
                        // The "_AUTO" test also applies to GSM ports, so a GSM port with such a
                        // protocol keeps only the settings written above.
                        if (!clt_rs485_gsm.proto.Contains("_AUTO"))///////////////////////////以上是port设备导入
                        {
                            if (clt_rs485_gsm.devList == null) { }
                            else
                            {
                                // new_v is the device count of this port only, while count_device
                                // keeps the running total across every port of the import.
                                int new_v = clt_rs485_gsm.devList.Count;
                                for (int z = 0; z < new_v; z++)
                                {
                                    // The compact id field d takes the place of devId in the
                                    // registration call and in slot 0.
                                    InitDev.AddDevNum(gatenameTop, clt_port, clt_rs485_gsm.devList[z].d);
                                    Device_basic_message[0] = clt_rs485_gsm.devList[z].d.ToString();
                                    // GSM entries carry no device name, so one is built from the
                                    // id. Id 12 gives "Dev12", and that text is also used for the
                                    // tree node.
                                    Device_basic_message[1] = "Dev" + clt_rs485_gsm.devList[z].d.ToString();
                                    Device_basic_message[2] = clt_rs485_gsm.devList[z].s.ToString();
                                    Device_basic_message[3] = clt_rs485_gsm.devList[z].a.ToString();
                                    Device_basic_message[4] = clt_rs485_gsm.devList[z].l.ToString();
                                    // template_new is the data list handed to the model for this
                                    // device. A new list is created for every device, so no two
                                    // devices share one.
                                    List<string> template_new;
                                    // A device without a template gets an empty data list.
                                    if (clt_rs485_gsm.devList[z].t == null)
                                    {
                                        Device_basic_message[5] = "";
                                        // Unlike the full branch, an empty list stays empty here
                                        // and is not turned into "ParaAll".
                                        template_new = new List<string>();
                                    }
                                    else
                                    {
                                        Device_basic_message[5] = clt_rs485_gsm.devList[z].t.ToString();
                                        // "ParaAll" is stored as is. Unlike the non-GSM path, it
                                        // is not expanded through the project templates, and the
                                        // template is not recorded as missing.
                                        template_new = new List<string>() { "ParaAll" };
                                    }
                                    // Slot 0, the id text, is passed on its own as the device key
                                    // argument and again inside the array.
                                    _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, template_new);
                                    TreeNode dev_treenode = new TreeNode();
                                    // For d = 12 the node reads "Dev12", the same text as slot 1
                                    // of the message array.
                                    dev_treenode.Text = Device_basic_message[1];
                                    count_device++;
                                    dev_treenode.ImageIndex = 7;
                                    dev_treenode.SelectedImageIndex = 3;
                                    int result = treeView1.Nodes.Count;
                                    for (int tvtn = 0; tvtn < result; tvtn++)
                                    {
                                        if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                        {
                                            TreeNode node = treeView1.Nodes[tvtn];
                                            _Project_Gateway.FindNode(node, clt_port).Nodes.Add(dev_treenode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Ethernet sub-ports eth1:1 and eth2:1 are filled in their own pass before the higher
            // sub-ports. The next pass copies on_off and the basic fields from them, so that pass
            // must come after this one.
            foreach (string clt_port in dic.Keys)
            {
                // This pass visits every key of the file, including serial and scheme keys, and
                // reads the product for each key before testing the key.
                string gatenameTopProduct = _Project_Gateway._dic_GatewayInfo[gatenameTop]._basic.product;
                // As in the serial pass, a GSM500 product sends Ethernet keys to the compact
                // branch further down instead of this one.
                if (!gatenameTopProduct.Contains("GSM500"))
                {
                    // Only sub-port 1 itself: "eth1:10" is a higher sub-port for the next pass.
                    if (clt_port == "eth1:1" || clt_port == "eth2:1")
                    {
                        // CltEth carries IP and Port in addition to the settings read for serial
                        // ports.
                        CltEth clt_eth;
                        string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                        clt_eth = (CltEth)JsonConvert.DeserializeObject(portJson, typeof(CltEth));
                        // As for serial ports, eth1:1 and eth2:1 must already exist in the
                        // gateway's port list, or the first write throws KeyNotFoundException.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_eth.on_off.ToString() == "True" || clt_eth.on_off.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_eth.proto;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_eth.protoConfFile;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_eth.gapTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_eth.waitTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_eth.reSend.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_eth.saveMsg.ToString() == "True" || clt_eth.saveMsg.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_eth.dirMsgLog.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_eth.dataAnalyse.ToString() == "True" || clt_eth.dataAnalyse.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_eth.saveData.ToString() == "True" || clt_eth.saveData.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_eth.saveGap.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_eth.template;
                        // customize falls back to the empty string here as well when the entry has
                        // no value.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_eth.customize ?? "";
                        // IP and Port are copied as the file gives them, with no format or range
                        // check on this path.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].IP = clt_eth.IP;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].Port = clt_eth.Port;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_eth.maxreg;


                        // Same device import as the serial pass. Ethernet ports additionally carry
                        // IP and Port, and they do not copy CPMData_Source.
                        if (!clt_eth.proto.Contains("_AUTO"))//以上是port设备导入
                        {
                            // The devList check and the device loop below follow the serial pass
                            // step for step, with clt_eth as the source.
                            if (clt_eth.devList == null) { }
                            else
                            {
                                int new_v = clt_eth.devList.Count;
                                for (int z = 0; z < new_v; z++)
                                {
                                    InitDev.AddDevNum(gatenameTop, clt_port, clt_eth.devList[z].devId);
                                    Device_basic_message[0] = clt_eth.devList[z].devId.ToString();
                                    Device_basic_message[1] = clt_eth.devList[z].devName.ToString();
                                    Device_basic_message[2] = clt_eth.devList[z].serial.ToString();
                                    Device_basic_message[3] = clt_eth.devList[z].addr.ToString();
                                    Device_basic_message[4] = clt_eth.devList[z].loops.ToString();
                                    if (clt_eth.devList[z].dev_template == null)
                                        Device_basic_message[5] = "";
                                    else
                                        Device_basic_message[5] = (clt_eth.devList[z].dev_template).ToString();
                                    // For a file entry with "dataListId": [] or with no dataListId
                                    // at all, the next two steps leave widgets as ["ParaAll"]
                                    // before the expansion test.
                                    List<string> widgets = clt_eth.devList[z].dataListId = clt_eth.devList[z].dataListId ?? new List<string>();
                                    if (clt_eth.devList[z].dataListId != null && clt_eth.devList[z].dataListId.Count == 0)
                                        clt_eth.devList[z].dataListId.Add("ParaAll");
                                    // A list such as ["ParaAll", "Ua"] has two items, so it fails
                                    // this test and is passed to the model unchanged, with no
                                    // expansion.
                                    if (clt_eth.devList[z].dataListId.Count == 1 && clt_eth.devList[z].dataListId[0] == "ParaAll")
                                    {
                                        List<string> PoorquestriconfigList = new List<string>();
                                        string templateName = "";
                                        // An Ethernet device falls back to clt_eth.template, the
                                        // template of its own sub-port entry.
                                        if (clt_eth.devList[z].dev_template == null || clt_eth.devList[z].dev_template == "")
                                        {
                                            templateName = clt_eth.template;
                                        }
                                        else
                                        {
                                            templateName = clt_eth.devList[z].dev_template;
                                        }
                                        // This project-dictionary check runs once per device. Its
                                        // outcome is the same for every device of the import, so
                                        // either every device can be expanded or every one raises
                                        // the box.
                                        if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
                                        {
                                            if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templateName))
                                            {
                                                foreach (string data_type in _Project_Gateway._dictionary_Device[Project_name][templateName]._message.Keys)
                                                {
                                                    PoorquestriconfigList.Add(_Project_Gateway._dictionary_Device[Project_name][templateName]._message[data_type].data_name);
                                                }
                                                widgets = PoorquestriconfigList;
                                            }
                                            else
                                            {
                                              
                                                // A name found missing in several passes is still
                                                // listed once, because every pass adds to the same
                                                // nodevice_template list.
                                                if (nodevice_template.Contains(templateName) == false)
                                                {
                                                    nodevice_template.Add(templateName);
                                                }
                                            }
                                        }
                                        else
                                        {
                                         
                                            MessageBox.Show(L.import_project_first + Project_name);
                                        }
                                    }

                                    // Registers the device under this Ethernet sub-port key.
                                    // widgets is the expanded name list, the file's own list, or
                                    // ["ParaAll"].
                                    _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message,widgets);
                                    TreeNode dev_treenodeTop = new TreeNode();
                                    dev_treenodeTop.Text = clt_eth.devList[z].devName.ToString();
                                    count_device++;
                                    dev_treenodeTop.ImageIndex = 7;
                                    dev_treenodeTop.SelectedImageIndex = 3;
                                    int resultTop = treeView1.Nodes.Count;
                                    for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                    {
                                        if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                        {
                                            TreeNode gatewayTop = treeView1.Nodes[tvtn];
                                            _Project_Gateway.FindNode(gatewayTop, clt_port).Nodes.Add(dev_treenodeTop);
                                        }
                                    }
                                }


                            }
                        }
                    }
                }
                else
                {
                    // GSM500 Ethernet entries use the compact device fields, as in the GSM serial
                    // branch.
                    if (clt_port.Contains("eth1:1") || clt_port.Contains("eth2:1"))
                    {
                        // Unlike the exact match in the full branch, Contains also lets keys such
                        // as "eth1:10" or "eth2:12" into this branch, and those keys also reach
                        // the higher sub-port pass.
                        CltEth_GSM clt_eth_gsm;
                        string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                        clt_eth_gsm = (CltEth_GSM)JsonConvert.DeserializeObject(portJson, typeof(CltEth_GSM));
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_eth_gsm.on_off.ToString() == "True" || clt_eth_gsm.on_off.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_eth_gsm.proto;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_eth_gsm.protoConfFile;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_eth_gsm.gapTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_eth_gsm.waitTimer.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_eth_gsm.reSend.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_eth_gsm.saveMsg.ToString() == "True" || clt_eth_gsm.saveMsg.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_eth_gsm.dirMsgLog.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_eth_gsm.dataAnalyse.ToString() == "True" || clt_eth_gsm.dataAnalyse.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_eth_gsm.saveData.ToString() == "True" || clt_eth_gsm.saveData.ToString() == "true") ? true : false;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_eth_gsm.saveGap.ToString();
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_eth_gsm.template;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_eth_gsm.customize ?? "";
                        // IP and Port are read from the GSM entry the same way as in the full
                        // Ethernet branch.
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].IP = clt_eth_gsm.IP;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].Port = clt_eth_gsm.Port;
                        _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_eth_gsm.maxreg;


                        if (!clt_eth_gsm.proto.Contains("_AUTO"))//以上是port设备导入
                        {
                            if (clt_eth_gsm.devList == null) { }
                            else
                            {
                                int new_v = clt_eth_gsm.devList.Count;
                                for (int z = 0; z < new_v; z++)
                                {
                                    // Registration uses the compact id d, as on GSM500 serial
                                    // ports.
                                    InitDev.AddDevNum(gatenameTop, clt_port, clt_eth_gsm.devList[z].d);
                                    Device_basic_message[0] = clt_eth_gsm.devList[z].d.ToString();
                                    // As on GSM serial ports, the name is "Dev" followed by the
                                    // id.
                                    Device_basic_message[1] = "Dev" + clt_eth_gsm.devList[z].d.ToString();
                                    Device_basic_message[2] = clt_eth_gsm.devList[z].s.ToString();
                                    Device_basic_message[3] = clt_eth_gsm.devList[z].a.ToString();
                                    Device_basic_message[4] = clt_eth_gsm.devList[z].l.ToString();
                                    List<string> template_new;
                                    if (clt_eth_gsm.devList[z].t == null)
                                    {
                                        Device_basic_message[5] = "";
                                        // An entry without t gets an empty slot 5 and an empty
                                        // data list, so the device starts with no data items.
                                        template_new = new List<string>();
                                    }
                                    else
                                    {
                                        Device_basic_message[5] = clt_eth_gsm.devList[z].t.ToString();

                                        // Any template name in t yields ["ParaAll"], whether or
                                        // not the project holds that template.
                                        template_new = new List<string>() { "ParaAll" };
                                    }
                                    _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, template_new);
                                    TreeNode dev_treenodeTop = new TreeNode();
                                    dev_treenodeTop.Text = Device_basic_message[1];
                                    count_device++;
                                    dev_treenodeTop.ImageIndex = 7;
                                    dev_treenodeTop.SelectedImageIndex = 3;
                                    int result = treeView1.Nodes.Count;
                                    for (int tvtn = 0; tvtn < result; tvtn++)
                                    {
                                        if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                        {
                                            TreeNode node = treeView1.Nodes[tvtn];
                                            _Project_Gateway.FindNode(node, clt_port).Nodes.Add(dev_treenodeTop);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Higher Ethernet sub-ports such as eth1:2 are created as new ports here. This relies
            // on eth1:1 or eth2:1 already existing in the gateway's port list, because their
            // settings are copied below.
            foreach (string clt_port in dic.Keys)
            {
                // The product is read again for every key. It does not change during the import,
                // so all keys of one file take the same branch.
                string gatenameTopProduct = _Project_Gateway._dic_GatewayInfo[gatenameTop]._basic.product;
                if (!gatenameTopProduct.Contains("GSM500"))
                {
                    // The test also admits "eth1:1" and "eth2:1". They parse to 1 below and fail
                    // the number check, so they are not created a second time.
                    if (clt_port.Contains("eth1:") || clt_port.Contains("eth2:"))
                    {
                        // The text after the colon must parse as a UInt16. For "eth2:3" it gives
                        // 3. A non-numeric suffix throws FormatException, and a second colon is
                        // ignored because only element 1 is read.
                        int new_v_1 = Convert.ToUInt16(clt_port.Split(':')[1]);
                        // Sub-port 1 was handled in the previous pass, and 0 is skipped as well.
                        if (new_v_1 > 1)
                        {
                            // new_eth1_1 names the existing port whose stored values seed the new
                            // one. That port must be in the gateway's port list, or the reads
                            // below throw KeyNotFoundException.
                            string new_eth1_1 = string.Empty;
                            // Chooses the sub-port 1 of the same interface as the template for the
                            // new port. "eth2:3" copies from "eth2:1".
                            if (clt_port.Contains("eth1:")) new_eth1_1 = "eth1:1"; else new_eth1_1 = "eth2:1";

                            // A fresh node for the new port's name. It is added only under roots
                            // whose text equals Project_name.
                            TreeNode new___treenode_1 = new TreeNode();
                            new___treenode_1.Text = clt_port;
                            new___treenode_1.ImageIndex = 2;
                            new___treenode_1.SelectedImageIndex = 3;

                            // The new port's tree node goes under the root named after the
                            // project, while its devices are attached below through the
                            // gateway-named root.
                            foreach (TreeNode sot in treeView1.Nodes)
                            {
                                if (sot.Text.ToString() == Project_name) sot.Nodes.Add(new___treenode_1);
                            }

                            Dictionary<string, Gateway_port_list_device> _Gateway_port_list_device1;

                            int result = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Count;
                            foreach (string gateway_port_key in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Keys)
                            {
                                if (gateway_port_key.Contains("gsm") || gateway_port_key.Contains("wifi"))
                                    result--;
                            }
                            // The new port is created with this empty device dictionary. Its
                            // devices are added one at a time further down through
                            // Add_Gateway_device_basic.
                            _Gateway_port_list_device1 = new Dictionary<string, Gateway_port_list_device>();

                            // Runs before the slots below are written, so those assignments take
                            // precedence over what it leaves in the shared array.
                            Initialization_basic_port(1);

                            // Slot 0 is the new port name. Slots 1 to 6 come from the matching
                            // sub-port 1, and slot 7 keeps whatever Initialization_basic_port left
                            // in it.
                            Gateway_port_basic_message[0] = clt_port;
                            // on_off is a bool, so slot 1 receives "True" or "False". If the file
                            // set eth1:1 off, a new "eth1:2" starts from "False" until its own
                            // entry is applied.
                            Gateway_port_basic_message[1] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].on_off.ToString();
                            // No CLT pass writes basic_2 to basic_6, so these slots receive the
                            // values the project already held for the chosen sub-port 1.
                            Gateway_port_basic_message[2] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_2.ToString();
                            Gateway_port_basic_message[3] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_3.ToString();
                            Gateway_port_basic_message[4] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_4.ToString();
                            Gateway_port_basic_message[5] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_5.ToString();
                            Gateway_port_basic_message[6] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_6.ToString();
                            // Every created Ethernet sub-port gets "modbus_tcp" in slot 8,
                            // whatever protocol sub-port 1 uses. The proto written from the CLT
                            // entry below is stored separately on the port.
                            Gateway_port_basic_message[8] = "modbus_tcp";
                            // The port starts with an empty device dictionary. The writes below
                            // index _Gateway_port_list[clt_port] and throw KeyNotFoundException if
                            // the port is not present after this call.
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, clt_port, Gateway_port_basic_message, _Gateway_port_list_device1);
                            
                            // The values copied from sub-port 1 are only a base. The port's own
                            // CLT entry then overwrites on_off and the remaining settings.
                            CltEth clt_eth;
                            // The port now exists in the list, so its own file entry can be
                            // written through the same indexer as in the other passes.
                            string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                            clt_eth = (CltEth)JsonConvert.DeserializeObject(portJson, typeof(CltEth));
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_eth.on_off.ToString() == "True" || clt_eth.on_off.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_eth.proto;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_eth.protoConfFile;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_eth.gapTimer.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_eth.waitTimer.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_eth.reSend.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_eth.saveMsg.ToString() == "True" || clt_eth.saveMsg.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_eth.dirMsgLog.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_eth.dataAnalyse.ToString() == "True" || clt_eth.dataAnalyse.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_eth.saveData.ToString() == "True" || clt_eth.saveData.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_eth.saveGap.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_eth.template;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_eth.customize ?? "";
                            // IP and Port of the new sub-port come only from its own file entry,
                            // not from sub-port 1.
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].IP = clt_eth.IP;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].Port = clt_eth.Port;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_eth.maxreg;


                            // From here the device import matches the sub-port 1 pass, with
                            // devices registered under the new key such as "eth1:2".
                            if (!clt_eth.proto.Contains("_AUTO"))//以上是port设备导入
                            {
                                if (clt_eth.devList == null) { }
                                else
                                {
                                    int new_v = clt_eth.devList.Count;
                                    for (int z = 0; z < new_v; z++)
                                    {
                                        InitDev.AddDevNum(gatenameTop, clt_port, clt_eth.devList[z].devId);
                                        Device_basic_message[0] = clt_eth.devList[z].devId.ToString();
                                        Device_basic_message[1] = clt_eth.devList[z].devName.ToString();
                                        Device_basic_message[2] = clt_eth.devList[z].serial.ToString();
                                        Device_basic_message[3] = clt_eth.devList[z].addr.ToString();
                                        Device_basic_message[4] = clt_eth.devList[z].loops.ToString();
                                        if (clt_eth.devList[z].dev_template == null)
                                            Device_basic_message[5] = "";
                                        else
                                            Device_basic_message[5] = (clt_eth.devList[z].dev_template).ToString();
                                        List<string> widgets = clt_eth.devList[z].dataListId = clt_eth.devList[z].dataListId ?? new List<string>();
                                        if (clt_eth.devList[z].dataListId != null && clt_eth.devList[z].dataListId.Count == 0)
                                            clt_eth.devList[z].dataListId.Add("ParaAll");
                                        if (clt_eth.devList[z].dataListId.Count == 1 && clt_eth.devList[z].dataListId[0] == "ParaAll")
                                        {
                                            List<string> PoorquestriconfigList = new List<string>();
                                            string templateName = "";
                                            if (clt_eth.devList[z].dev_template == null || clt_eth.devList[z].dev_template == "")
                                            {
                                                templateName = clt_eth.template;
                                            }
                                            else
                                            {
                                                templateName = clt_eth.devList[z].dev_template;
                                            }
                                            if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
                                            {
                                                if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templateName))
                                                {
                                                    foreach (string data_type in _Project_Gateway._dictionary_Device[Project_name][templateName]._message.Keys)
                                                    {
                                                        PoorquestriconfigList.Add(_Project_Gateway._dictionary_Device[Project_name][templateName]._message[data_type].data_name);
                                                    }
                                                    widgets = PoorquestriconfigList;
                                                }
                                                else
                                                {
                                                    if (nodevice_template.Contains(templateName) == false)
                                                    {
                                                        nodevice_template.Add(templateName);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show(L.import_project_first + Project_name);
                                            }
                                        }

                                        // Devices go into the empty dictionary created together
                                        // with the port.
                                        _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, widgets);
                                        TreeNode dev_treenodeTop = new TreeNode();
                                        dev_treenodeTop.Text = clt_eth.devList[z].devName.ToString();
                                        count_device++;
                                        dev_treenodeTop.ImageIndex = 7;
                                        dev_treenodeTop.SelectedImageIndex = 3;
                                        int resultTop = treeView1.Nodes.Count;
                                        for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                        {
                                            if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                            {
                                                TreeNode node = treeView1.Nodes[tvtn];
                                                _Project_Gateway.FindNode(node, clt_port).Nodes.Add(dev_treenodeTop);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (clt_port.Contains("eth1:") || clt_port.Contains("eth2:"))
                    {
                        // Same creation of higher sub-ports for GSM500 products, followed by the
                        // compact device layout.
                        int new_v_1 = Convert.ToUInt16(clt_port.Split(':')[1]);
                        // For "eth2:4" new_v_1 is 4 and the port is created. A suffix above 65535
                        // never gets here, because Convert.ToUInt16 throws OverflowException
                        // first.
                        if (new_v_1 > 1)
                        {
                            string new_eth1_1 = string.Empty;
                            // Any key containing "eth1:" takes eth1:1 as its source. Every other
                            // key that reaches here takes eth2:1.
                            if (clt_port.Contains("eth1:")) new_eth1_1 = "eth1:1"; else new_eth1_1 = "eth2:1";

                            TreeNode new___treenode_1 = new TreeNode();
                            new___treenode_1.Text = clt_port;
                            new___treenode_1.ImageIndex = 2;
                            new___treenode_1.SelectedImageIndex = 3;

                            foreach (TreeNode sot in treeView1.Nodes)
                            {
                                if (sot.Text.ToString() == Project_name) sot.Nodes.Add(new___treenode_1);
                            }

                            Dictionary<string, Gateway_port_list_device> _Gateway_port_list_device1;

                            int result = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Count;
                            foreach (string gateway_port_key in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Keys)
                            {
                                if (gateway_port_key.Contains("gsm") || gateway_port_key.Contains("wifi"))
                                    result--;
                            }
                            _Gateway_port_list_device1 = new Dictionary<string, Gateway_port_list_device>();

                            Initialization_basic_port(1);

                            // The same slot layout as in the full branch: the name, values copied
                            // from sub-port 1, and "modbus_tcp" in slot 8.
                            Gateway_port_basic_message[0] = clt_port;
                            Gateway_port_basic_message[1] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].on_off.ToString();
                            Gateway_port_basic_message[2] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_2.ToString();
                            Gateway_port_basic_message[3] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_3.ToString();
                            Gateway_port_basic_message[4] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_4.ToString();
                            Gateway_port_basic_message[5] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_5.ToString();
                            Gateway_port_basic_message[6] = _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[new_eth1_1].basic_6.ToString();
                            Gateway_port_basic_message[8] = "modbus_tcp";
                            // Created with Project_name as the first argument, the same call as in
                            // the full branch.
                            _Project_Gateway.Add_Gateway_Serial_port(Project_name, clt_port, Gateway_port_basic_message, _Gateway_port_list_device1);

                            // The new port's own entry is then read with the compact GSM class, so
                            // its devices use d, s, a, l and t.
                            CltEth_GSM clt_eth_gsm;
                            string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                            clt_eth_gsm = (CltEth_GSM)JsonConvert.DeserializeObject(portJson, typeof(CltEth_GSM));
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_eth_gsm.on_off.ToString() == "True" || clt_eth_gsm.on_off.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_eth_gsm.proto;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_eth_gsm.protoConfFile;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_eth_gsm.gapTimer.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_eth_gsm.waitTimer.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_eth_gsm.reSend.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_eth_gsm.saveMsg.ToString() == "True" || clt_eth_gsm.saveMsg.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_eth_gsm.dirMsgLog.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_eth_gsm.dataAnalyse.ToString() == "True" || clt_eth_gsm.dataAnalyse.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_eth_gsm.saveData.ToString() == "True" || clt_eth_gsm.saveData.ToString() == "true") ? true : false;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_eth_gsm.saveGap.ToString();
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_eth_gsm.template;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_eth_gsm.customize ?? "";
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].IP = clt_eth_gsm.IP;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].Port = clt_eth_gsm.Port;
                            _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_eth_gsm.maxreg;


                            if (!clt_eth_gsm.proto.Contains("_AUTO"))//以上是port设备导入
                            {
                                if (clt_eth_gsm.devList == null) { }
                                else
                                {
                                    int new_v = clt_eth_gsm.devList.Count;
                                    for (int z = 0; z < new_v; z++)
                                    {
                                        InitDev.AddDevNum(gatenameTop, clt_port, clt_eth_gsm.devList[z].d);
                                        Device_basic_message[0] = clt_eth_gsm.devList[z].d.ToString();
                                        // Names again follow "Dev" plus the id, for example "Dev7"
                                        // for d = 7.
                                        Device_basic_message[1] = "Dev" + clt_eth_gsm.devList[z].d.ToString();
                                        Device_basic_message[2] = clt_eth_gsm.devList[z].s.ToString();
                                        Device_basic_message[3] = clt_eth_gsm.devList[z].a.ToString();
                                        Device_basic_message[4] = clt_eth_gsm.devList[z].l.ToString();
                                        List<string> template_new ;
                                        if (clt_eth_gsm.devList[z].t == null)
                                        {
                                            Device_basic_message[5] = "";
                                            template_new = new List<string>();
                                        }
                                        else
                                        {
                                            Device_basic_message[5] = clt_eth_gsm.devList[z].t.ToString();

                                            template_new = new List<string>() { "ParaAll" };
                                        }
                                        _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, template_new);
                                        TreeNode dev_treenodeTop = new TreeNode();
                                        dev_treenodeTop.Text = Device_basic_message[1];
                                        count_device++;
                                        dev_treenodeTop.ImageIndex = 7;
                                        dev_treenodeTop.SelectedImageIndex = 3;
                                        int resultTop = treeView1.Nodes.Count;
                                        for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                        {
                                            if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                            {
                                                TreeNode node = treeView1.Nodes[tvtn];
                                                _Project_Gateway.FindNode(node, clt_port).Nodes.Add(dev_treenodeTop);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // LoRa pass. It uses the full device layout for every product, because there is no
            // GSM500 branch here.
            foreach (string clt_port in dic.Keys)
            {
                // Contains is case-sensitive, so only keys that hold lowercase "lora" enter. Each
                // such key must already exist in the gateway's port list.
                if (clt_port.Contains("lora"))
                {
                    CltLora clt_lora;
                    string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                    clt_lora = (CltLora)JsonConvert.DeserializeObject(portJson, typeof(CltLora));
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_lora.on_off.ToString() == "True" || clt_lora.on_off.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_lora.proto;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_lora.protoConfFile;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_lora.gapTimer.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_lora.waitTimer.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_lora.reSend.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_lora.saveMsg.ToString() == "True" || clt_lora.saveMsg.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_lora.dirMsgLog.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_lora.dataAnalyse.ToString() == "True" || clt_lora.dataAnalyse.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_lora.saveData.ToString() == "True" || clt_lora.saveData.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_lora.saveGap.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_lora.template;
                    // LoRa ports copy neither IP, Port nor CPMData_Source.
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_lora.maxreg; ;
                    // customize is written last here, after maxreg, with the same empty-string
                    // default as in the other passes.
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_lora.customize ?? "";
                    if (!clt_lora.proto.Contains("_AUTO"))///////////////////////////以上是port设备导入
                    {
                        if (clt_lora.devList == null) { }
                        else
                        {
                            int new_v = clt_lora.devList.Count;
                            for (int z = 0; z < new_v; z++)
                            {
                                InitDev.AddDevNum(gatenameTop, clt_port, clt_lora.devList[z].devId);
                                Device_basic_message[0] = clt_lora.devList[z].devId.ToString();
                                Device_basic_message[1] = clt_lora.devList[z].devName.ToString();
                                Device_basic_message[2] = clt_lora.devList[z].serial.ToString();
                                Device_basic_message[3] = clt_lora.devList[z].addr.ToString();
                                Device_basic_message[4] = clt_lora.devList[z].loops.ToString();
                                if (clt_lora.devList[z].dev_template == null)
                                    Device_basic_message[5] = "";
                                else
                                    Device_basic_message[5] = (clt_lora.devList[z].dev_template).ToString();
                                List<string> widgets = clt_lora.devList[z].dataListId = clt_lora.devList[z].dataListId ?? new List<string>();
                                if (clt_lora.devList[z].dataListId != null && clt_lora.devList[z].dataListId.Count == 0)
                                    clt_lora.devList[z].dataListId.Add("ParaAll");
                                // The expansion follows the serial pass rules, with
                                // clt_lora.template as the fallback template name.
                                if (clt_lora.devList[z].dataListId.Count == 1 && clt_lora.devList[z].dataListId[0] == "ParaAll")
                                {
                                    List<string> PoorquestriconfigList = new List<string>();
                                    string templateName = "";
                                    if (clt_lora.devList[z].dev_template == null || clt_lora.devList[z].dev_template == "")
                                    {
                                        templateName = clt_lora.template;
                                    }
                                    else
                                    {
                                        templateName = clt_lora.devList[z].dev_template;
                                    }
                                    if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
                                    {
                                        if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templateName))
                                        {
                                            foreach (string data_type in _Project_Gateway._dictionary_Device[Project_name][templateName]._message.Keys)
                                            {
                                                PoorquestriconfigList.Add(_Project_Gateway._dictionary_Device[Project_name][templateName]._message[data_type].data_name);
                                            }
                                            widgets = PoorquestriconfigList;
                                        }
                                        else
                                        {
                                         
                                            if (nodevice_template.Contains(templateName) == false)
                                            {
                                                nodevice_template.Add(templateName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        
                                        MessageBox.Show(L.import_project_first + Project_name);
                                    }
                                }

                                _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, widgets);
                                TreeNode dev_treenodeTop = new TreeNode();
                                // The tree text is the file's devName, as on full serial and
                                // Ethernet ports.
                                dev_treenodeTop.Text = clt_lora.devList[z].devName.ToString();
                                count_device++;
                                dev_treenodeTop.ImageIndex = 7;
                                dev_treenodeTop.SelectedImageIndex = 3;
                                int resultTop = treeView1.Nodes.Count;
                                for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                {
                                    if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                    {
                                        TreeNode gatewayTop = treeView1.Nodes[tvtn];
                                        _Project_Gateway.FindNode(gatewayTop, clt_port).Nodes.Add(dev_treenodeTop);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Only keys containing this exact text are handled by this pass, with the same rules
            // as the LoRa pass.
            foreach (string clt_port in dic.Keys)
            {
                // The whole literal text must appear in the key. A key that holds only "hplc" is
                // matched by none of the port passes and is not imported.
                if (clt_port.Contains("屏蔽hplc"))
                {
                    CltHplc clt_hplc;
                    string portJson = JsonConvert.SerializeObject(dic[clt_port]);
                    clt_hplc = (CltHplc)JsonConvert.DeserializeObject(portJson, typeof(CltHplc));
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].on_off = (clt_hplc.on_off.ToString() == "True" || clt_hplc.on_off.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].proto = clt_hplc.proto;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].protoConfFile = clt_hplc.protoConfFile;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].gapTimer = clt_hplc.gapTimer.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].waitTimer = clt_hplc.waitTimer.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].reSend = clt_hplc.reSend.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveMsg = (clt_hplc.saveMsg.ToString() == "True" || clt_hplc.saveMsg.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dirMsgLog = clt_hplc.dirMsgLog.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].dataAnalyse = (clt_hplc.dataAnalyse.ToString() == "True" || clt_hplc.dataAnalyse.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveData = (clt_hplc.saveData.ToString() == "True" || clt_hplc.saveData.ToString() == "true") ? true : false;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].saveGap = clt_hplc.saveGap.ToString();
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].template = clt_hplc.template;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].maxreg = clt_hplc.maxreg; ;
                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[clt_port].customize = clt_hplc.customize ?? "";
                    if (!clt_hplc.proto.Contains("_AUTO"))///////////////////////////以上是port设备导入
                    {
                        if (clt_hplc.devList == null) { }
                        else
                        {
                            int new_v = clt_hplc.devList.Count;
                            for (int z = 0; z < new_v; z++)
                            {
                                InitDev.AddDevNum(gatenameTop, clt_port, clt_hplc.devList[z].devId);
                                Device_basic_message[0] = clt_hplc.devList[z].devId.ToString();
                                Device_basic_message[1] = clt_hplc.devList[z].devName.ToString();
                                Device_basic_message[2] = clt_hplc.devList[z].serial.ToString();
                                Device_basic_message[3] = clt_hplc.devList[z].addr.ToString();
                                Device_basic_message[4] = clt_hplc.devList[z].loops.ToString();
                                if (clt_hplc.devList[z].dev_template == null)
                                    Device_basic_message[5] = "";
                                else
                                    Device_basic_message[5] = (clt_hplc.devList[z].dev_template).ToString();
                                List<string> widgets = clt_hplc.devList[z].dataListId = clt_hplc.devList[z].dataListId ?? new List<string>();
                                if (clt_hplc.devList[z].dataListId != null && clt_hplc.devList[z].dataListId.Count == 0)
                                    clt_hplc.devList[z].dataListId.Add("ParaAll");
                                if (clt_hplc.devList[z].dataListId.Count == 1 && clt_hplc.devList[z].dataListId[0] == "ParaAll")
                                {
                                    List<string> PoorquestriconfigList = new List<string>();
                                    string templateName = "";
                                    if (clt_hplc.devList[z].dev_template == null || clt_hplc.devList[z].dev_template == "")
                                    {
                                        templateName = clt_hplc.template;
                                    }
                                    else
                                    {
                                        templateName = clt_hplc.devList[z].dev_template;
                                    }
                                    if (_Project_Gateway._dictionary_Device.ContainsKey(Project_name))
                                    {
                                        if (_Project_Gateway._dictionary_Device[Project_name].ContainsKey(templateName))
                                        {
                                            foreach (string data_type in _Project_Gateway._dictionary_Device[Project_name][templateName]._message.Keys)
                                            {
                                                PoorquestriconfigList.Add(_Project_Gateway._dictionary_Device[Project_name][templateName]._message[data_type].data_name);
                                            }
                                            widgets = PoorquestriconfigList;
                                        }
                                        else
                                        {                                         
                                            if (nodevice_template.Contains(templateName) == false)
                                            {
                                                nodevice_template.Add(templateName);
                                            }
                                        }
                                    }
                                    else
                                    {                                      
                                        MessageBox.Show(L.import_project_first + Project_name);
                                    }
                                }

                                _Project_Gateway.Add_Gateway_device_basic(gatenameTop, clt_port, Device_basic_message[0], Device_basic_message, widgets);
                                TreeNode dev_treenodeTop = new TreeNode();
                                dev_treenodeTop.Text = clt_hplc.devList[z].devName.ToString();
                                count_device++;
                                dev_treenodeTop.ImageIndex = 7;
                                dev_treenodeTop.SelectedImageIndex = 3;
                                int resultTop = treeView1.Nodes.Count;
                                for (int tvtn = 0; tvtn < resultTop; tvtn++)
                                {
                                    if (treeView1.Nodes[tvtn].Text == gatenameTop)
                                    {
                                        TreeNode gatewayTop = treeView1.Nodes[tvtn];
                                        _Project_Gateway.FindNode(gatewayTop, clt_port).Nodes.Add(dev_treenodeTop);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The device nodes added above get the device menu, as devices added by hand do.
            foreach (TreeNode gateway in treeView1.Nodes)
                foreach (TreeNode port in gateway.Nodes)
                    foreach (TreeNode device in port.Nodes)
                        device.ContextMenuStrip = Create_new_model;

            // Offers to copy templates found missing during the port passes from the "templates"
            // library into this gateway's dictionary. Cancel leaves the affected devices with
            // their stored lists, such as ["ParaAll"].
            if (nodevice_template.Count!=0)
            {
                // With missing templates A and B the prompt starts with the not-found text, then
                // ":\nA\r\nB\r\n", followed by the library question.
                string str = L.Template_not_found+":\n";
                // Names appear in the order they were first found, across all port passes.
                foreach (string no in nodevice_template)
                {
                    // Each name ends in "\r\n", so the library question follows directly after the
                    // last name.
                    str =str+ no + "\r\n";
                }
               // Only OK copies templates. Cancel, or closing the box, which an OKCancel box
               // reports as Cancel, leaves the model and the device lists unchanged.
               DialogResult dr =  MessageBox.Show(str+L.template_library,"",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);//问询窗
                if(dr == DialogResult.OK)
                {
                    // Names are handled one at a time. Each copy and data-list update finishes
                    // before the next name starts.
                    for (int i = 0; i < nodevice_template.Count; i++)
                    {                                        
                        // A name absent from the library is reported and skipped. The remaining
                        // names are still processed.
                        if (!_Project_Gateway._dictionary_Device["templates"].ContainsKey(nodevice_template[i]))
                        {
                            // One box is shown for each name absent from the library, so three
                            // absent names raise three boxes.
                            MessageBox.Show(L.template_library_exist + nodevice_template[i]);
                            continue;
                        }
                        // The library is the dictionary entry keyed by the literal "templates".
                        Device_parameter_list _device_template = _Project_Gateway._dictionary_Device["templates"][nodevice_template[i]];
                        // A same-named template already in the gateway is removed first, because
                        // Dictionary.Add throws ArgumentException on a duplicate key.
                        if (_Project_Gateway._dictionary_Device[gatenameTop].ContainsKey(nodevice_template[i])) //是否存在模板 
                            _Project_Gateway._dictionary_Device[gatenameTop].Remove(nodevice_template[i]);
                        // The template goes into the dictionary keyed by the gateway name, while
                        // the ParaAll expansion earlier looked templates up under Project_name.
                        _Project_Gateway._dictionary_Device[gatenameTop].Add(nodevice_template[i], _device_template); //加入相应网关的模板
                        // Every port of the gateway is scanned, not only the ports named in the
                        // file, so devices already in the project with the same dev_template are
                        // updated too.
                        foreach (string portTop in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Keys)
                        {
                            foreach (string keyTop in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[portTop]._Gateway_port_list_device.Keys)
                            {
                                // Matching is on each device's own dev_template across every port
                                // of the gateway. Devices that took the port-level template
                                // because their own was empty are not matched here.
                                if (_Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[portTop]._Gateway_port_list_device[keyTop].dev_template == nodevice_template[i])
                                {
                                    // A separate list is built for each matching device, so
                                    // devices never share one list object.
                                    List<string> new_template_2 = new List<string>();
                                    // Names are read from the library entry, in the order its
                                    // _message keys enumerate.
                                    foreach (string key_new in _Project_Gateway._dictionary_Device["templates"][nodevice_template[i]]._message.Keys)
                                    {
                                        new_template_2.Add(_Project_Gateway._dictionary_Device["templates"][nodevice_template[i]]._message[key_new].data_name);
                                    }
                                    // Every matched device gets the full data_name list of the
                                    // library template. This replaces any narrower list it had.
                                    _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[portTop]._Gateway_port_list_device[keyTop].dataListId = new_template_2;
                                }
                            }
                        }

                    }
                }
            }
            

            //分析vir

            if (clt.vir != null)
            {
            }   //分析vir

            #region 添加转发方案树节点
            // Each key containing "tran" is a forwarding scheme. It gets a tree node under the
            // gateway in treeView2, child nodes for its devices, and an entry in _DicTransTotal.
            foreach (string key in dic.Keys)
            {
                // Contains matches "tran" anywhere in the key, for example "tran1" or "mqtt_tran".
                if (key.Contains("tran"))
                {
                    TreeNode tree_node = new TreeNode();
                    tree_node.Text = key;
                    tree_node.ImageIndex = 1;
                    tree_node.SelectedImageIndex = 3;
                    // If no root in treeView2 matches the gateway name, index 0 is kept, and the
                    // scheme goes under the first root.
                    int testNumber = 0;
                    // Scans every root. If several carry the gateway name, the last one wins.
                    foreach (TreeNode treenode_child in treeView2.Nodes)
                    {
                        if (string.Equals(treenode_child.Text, gatenameTop))
                        {
                            testNumber = treenode_child.Index;
                        }
                    }
                    // With no root in treeView2 at all, Nodes[0] throws
                    // ArgumentOutOfRangeException.
                    treeView2.Nodes[testNumber].Nodes.Add(tree_node);
                    //---------------------------------------------
                    //添加端口和设备的树节点
                    string portJson = JsonConvert.SerializeObject(dic[key]);
                    // Same text round trip as the port passes, here into the Trans model.
                    Trans trans_modle = (Trans)JsonConvert.DeserializeObject(portJson, typeof(Trans));
                    // varListCount is zero both for a missing varList and for an empty one, so
                    // such a scheme gets a node and an entry but no variables.
                    int varListCount = 0;
                    // A scheme without varList keeps no variables but is still stored.
                    if (trans_modle.varList == null) varListCount = 0;
                    else varListCount = trans_modle.varList.Count;
                    // Holds the variables kept after the "CLEARERROE" filter. Only this list goes
                    // into the stored scheme.
                    List<VarListItem> varListNew = new List<VarListItem>();
                    for (int i = 0; i < varListCount; i++)
                    {
                        // A new item is built instead of reusing the parsed one, with portId,
                        // devId, custom and dataId copied over.
                        VarListItem varListItemNew = new VarListItem();
                        varListItemNew.portId = trans_modle.varList[i].portId;
                        varListItemNew.devId = trans_modle.varList[i].devId;
                        varListItemNew.custom = trans_modle.varList[i].custom;
                        // This first dataId copy is the input GetAllMessage receives in the next
                        // step.
                        varListItemNew.dataId = trans_modle.varList[i].dataId;
                        // dataId is replaced by whatever GetAllMessage returns for this gateway,
                        // port and device. The tree and the stored scheme use the result.
                        varListItemNew.dataId = GetAllMessage(varListItemNew.dataId, gatenameTop, varListItemNew.portId, varListItemNew.devId);
                        // A result of exactly ["CLEARERROE"] drops the item from the stored scheme
                        // and adds no tree node for it.
                        if (varListItemNew.dataId.Count == 1 && varListItemNew.dataId[0] == "CLEARERROE")
                        {
                            // A dropped item adds neither a stored variable nor a tree node, and
                            // the loop moves on to the next variable.
                            continue;
                        }
                        // Kept items are stored in file order.
                        varListNew.Add(varListItemNew);
                        VarListItemrule tong = new VarListItemrule();
                        tong.portId = trans_modle.varList[i].portId;
                        tong.devId = trans_modle.varList[i].devId;
                        Dictionary<string, int> dic_new = new Dictionary<string, int>();
                        for (int i1 = 0; i1 < trans_modle.varList[i].dataId.Count; i1++)
                        {
                            dic_new.Add(trans_modle.varList[i].dataId[i1], 0);
                        }
                        tong.dataId = dic_new;
                        // keyleNew is built anew for every variable from the gateway's current
                        // port list.
                        List<string> keyleNew = new List<string>();
                        // Port names are copied to a list before the nested walk over each port's
                        // devices.
                        foreach (string key2 in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list.Keys)
                        {
                            keyleNew.Add(key2);
                        }
                        // Every port is visited, so one variable adds one node for each matching
                        // device. With no match it adds none but is still stored.
                        for (int a1 = 0; a1 < keyleNew.Count; a1++)
                        {
                            // The test below compares the device's stored devId text with
                            // varListItemNew.devId.ToString(), so a variable devId 3 matches "3"
                            // but not "03". It also compares Port_StringToNum of the port key with
                            // portId.
                            foreach ( string key3 in _Project_Gateway._dic_GatewayInfo[gatenameTop]._Gateway_port_list[keyleNew[a1]]._Gateway_port_list_device.Keys)
                            {
                                // The device must have the variable's id, on the variable's port.
                                if (_Project_Gateway._dic_GatewayInfo[gatenameTop] ._Gateway_port_list[keyleNew[a1]] ._Gateway_port_list_device[key3].devId == varListItemNew.devId.ToString() && _DeviceParaAnalysis.Port_StringToNum(keyleNew[a1]) == varListItemNew.portId)
                                {
                                    TreeNode treenodeport = new TreeNode();
                                    // The port number that made the match becomes the middle part
                                    // of the node text.
                                    string portnumber = _DeviceParaAnalysis.Port_StringToNum(keyleNew[a1]).ToString();
                                    string portdev = _Project_Gateway._dic_GatewayInfo[gatenameTop] ._Gateway_port_list[keyleNew[a1]] ._Gateway_port_list_device[key3].devId;
                                    string portdev_name = _Project_Gateway._dic_GatewayInfo[gatenameTop] ._Gateway_port_list[keyleNew[a1]] ._Gateway_port_list_device[key3].devName;
                                    // A device "Meter" with id "3", on a port that
                                    // Port_StringToNum turns into 2, is shown as "Meter_2_3".
                                    treenodeport.Text = portdev_name + "_" + portnumber + "_" + portdev ;
                                    treenodeport.ImageIndex = 1;
                                    treenodeport.SelectedImageIndex = 3;
                                    int testNumber_2 = 0;
                                    // Finds the scheme node just added by its text. The last match
                                    // wins, and 0 is used if none matches.
                                    foreach (TreeNode treenodephase11 in treeView2.Nodes[testNumber].Nodes)
                                    {
                                        // The scheme key is compared with the text of each child
                                        // under the chosen gateway root.
                                        if (string.Equals(treenodephase11.Text, key))
                                        {
                                            // The node just added is the last child, so when an
                                            // older child has the same text, the last match is
                                            // still that new node.
                                            testNumber_2 = treenodephase11.Index;
                                        }
                                    }
                                    treeView2.Nodes[testNumber].Nodes[testNumber_2].Nodes.Add(treenodeport);

                                }
                            }
                        }
                    }
                    // A fresh Trans is stored that holds on_off, parlist, port, proto and the
                    // filtered variable list.
                    Trans modle = new Trans();
                    // on_off, parlist, port and proto come from the parsed scheme as read. Only
                    // varList is rebuilt.
                    modle.on_off = trans_modle.on_off;
                    modle.parlist = trans_modle.parlist;
                    modle.port = trans_modle.port;
                    modle.proto = trans_modle.proto;
                    modle.varList = varListNew;
                    // The gateway must already have an entry in _DicTransTotal. Importing a scheme
                    // name that it already holds throws ArgumentException.
                    _DicTransTotal._DicTransTotal[gatenameTop].Add(key, modle);
                }
            }
            #endregion

            // Redraws the forwarding view with the number of schemes now stored for this gateway.
            this.Draw_Forwarding_scheme(_DicTransTotal._DicTransTotal[gatenameTop].Count);
        }
    }
}
