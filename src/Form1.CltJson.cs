/*
 * Turns one gateway project's configuration into the CLT.json text, and for auto-probe ports the
 * AUTOPROBE.json text, by building each JSON member as a separate string and joining them at the
 * end. Port keys are first copied into a numbered list. Each enabled port is then copied field by
 * field into a per-type message object, serialised, wrapped as "key":{...} and stored under a
 * running index in sort_link_list. The retransmission entries are appended after the ports in the
 * same way. Template names met along the way go to CsvTemplateInfo with the Project_name field set
 * to the current project, and the point counts held in _dictionary_Device decide when a selection
 * is written as "ParaAll". The form fields MessageSelf and Sign_Self collect auto-probe members
 * during the port pass and are used only after CLT.json has been written.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Media;
using SpireExcel = Spire.Xls;
using System.Runtime.Serialization.Json;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;
using LitJson;
using System.Runtime;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {


            /// <summary>
            /// Builds CLT.json under PathSaveUserProject\Gateway_&lt;projectname&gt; from the
            /// headInfo, one member per enabled RS485, Ethernet or LoRa port, and one member per
            /// retransmission entry. When an enabled RS485 or Ethernet port's proto contains
            /// "_AUTO", it also builds AUTOPROBE.json. Both files are written only at the end, so
            /// any exception on the way (missing dictionary key, failed ToUInt16) leaves both
            /// untouched. Returns only the headInfo fragment, not the file text.
            /// </summary>
            private string JsonCltInfo(string projectname)
            {


                //计算每个规约对应的CLT表
                string path = Path.Combine(PathSaveUserProject, "Gateway_" + projectname);
                // title is set once from the head info and then serves as the seed of MessageSelf,
                // the first member of the CLT.json object and the return value, so all three carry
                // the same headInfo text.
                string title = string.Empty;
                // A new HeadInfo is filled field by field instead of serialising the stored head
                // info object, so any HeadInfo field not assigned here is written with its default
                // value.
                HeadInfo tmpheadinfo = new HeadInfo();
                tmpheadinfo.confName = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confName;
                tmpheadinfo.confVer = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confVer;
                tmpheadinfo.confCreate = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confCreate;
                tmpheadinfo.confModify = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confModify;
                // projectName comes from TotalProject, not from the projectname argument.
                tmpheadinfo.projectName = TotalProject;

                // This is a bare "headInfo":{...} member with no surrounding braces, so it can
                // open both CLT.json and AUTOPROBE.json.
                title = "\"" + "headInfo" + "\"" + ":" + ConvertStringToJson(JsonConvert.SerializeObject(tmpheadinfo));


                // MessageSelf restarts from the headInfo on every call, so auto-probe entries from
                // an earlier project do not carry over into this one.
                MessageSelf = title;
                Messagerule = title;


                //读取CLT数据
                CltEth Net_msg = new CltEth();
                CltRs485 rs485_msg = new CltRs485();
                CltLora lora_msg = new CltLora();
                CltHplc hplc_msg = new CltHplc();
                // tmpindex is shared by ports and retransmission entries and rises only when a
                // member is actually emitted. That keeps the sort_link_list keys contiguous even
                // though disabled ports are skipped.
                int tmpindex = 0;
                //以编号方式进行数据处理

                SortedList<int, string> sort_port_list = new SortedList<int, string>();
                // Entries are keyed 0,1,2… in emission order, ports first and then retransmission.
                // The final join reads them by key, so the keys must stay contiguous from 0.
                SortedList<int, string> sort_link_list = new SortedList<int, string>();
                // tmp_prott numbers every port key from 0 upward, including disabled ports and
                // keys whose first letter matches no case.
                int tmp_prott = 0;
                // Only the keys are collected here. Each field below is read again through
                // _Gateway_port_list[sort_port_list[i]] at the point of use.
                foreach (string RR in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.Keys)
                {

                    // Keys are a running counter, so the order is the dictionary's enumeration
                    // order, not alphabetical by port name.
                    sort_port_list.Add(tmp_prott++, RR);

                }
                // sort_port_list[i] looks up by key, not position. This works only because the
                // keys run contiguously from 0 to Count-1.
                for (int i = 0; i < sort_port_list.Count; i++)
                {
                    // The port key string has three roles below: the lookup key into
                    // _Gateway_port_list, the JSON member name, and the source of the type letter.
                    string tmpindex_port = sort_port_list[i];
                    // Only the first element of this array is read, to pick the port type.
                    char[] tmpindex_port_list = tmpindex_port.ToCharArray();
                    // Dispatches on the first character of the port key, case-sensitive: "r" is
                    // RS485, "e" is Ethernet, "l" is LoRa. Any other key writes nothing, and an
                    // empty key throws IndexOutOfRangeException.
                    switch (tmpindex_port_list[0].ToString())
                    {
                        // Each case acts only when the port's on_off is true and then adds exactly
                        // one member to sort_link_list. The number of CLT.json port members
                        // therefore equals the number of enabled r, e and l ports.
                        case ("r"):  //485   //r:rs485  e:ethnet   l :lora  gsm屏蔽

                            // A disabled port is left out of CLT.json entirely, together with all
                            // its devices.
                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off == true)
                            {

                                // rs485_msg is one object shared by every RS485 port. Each scalar
                                // field is overwritten here for the current port, so nothing from
                                // a previous port survives except through devList, which is
                                // cleared after serialising.
                                rs485_msg.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off;
                                // proto is copied here and then read twice for RS485: it is
                                // compared with "CMPMode" for CPMData_Source and searched for
                                // "_AUTO" to choose where the devices go.
                                rs485_msg.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].customize;
                                rs485_msg.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].proto;
                                rs485_msg.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].protoConfFile;
                                // Convert.ToUInt16 throws OverflowException outside 0..65535, for
                                // example 70000 or -1. That stops the build before either file is
                                // written.
                                rs485_msg.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].gapTimer);
                                rs485_msg.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].waitTimer);
                                rs485_msg.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].reSend);
                                // saveMsg, dirMsgLog, dataAnalyse and saveData are copied
                                // unchanged, while gapTimer, waitTimer, reSend and saveGap go
                                // through Convert.ToUInt16.
                                rs485_msg.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveMsg;
                                rs485_msg.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dirMsgLog;
                                rs485_msg.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dataAnalyse;
                                rs485_msg.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveData;
                                rs485_msg.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveGap);
                                // Only this copy of the template is rewritten below, by the "NULL"
                                // substitution and by device template adoption. The stored port
                                // template keeps its original value.
                                rs485_msg.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                rs485_msg.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].maxreg;
                                // CPMData_Source is carried only for "CMPMode". Every other proto
                                // gets -1, which also replaces a value left by an earlier RS485
                                // port.
                                if (rs485_msg.proto == "CMPMode")
                                    rs485_msg.CPMData_Source = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].CPMData_Source;
                                else
                                    rs485_msg.CPMData_Source = -1;
                                // The literal "NULL" means no template. It becomes "", so
                                // Path.Combine(path, "") yields the project folder itself.
                                if (rs485_msg.template == "NULL")
                                {
                                    rs485_msg.template = "";
                                }

                                // Example: with path ending in Gateway_A and template "m.csv",
                                // rs485path ends in Gateway_A\m.csv. Path.Combine returns the
                                // second argument alone when it is rooted, so an absolute template
                                // path bypasses the project folder.
                                string rs485path = Path.Combine(path, rs485_msg.template);
                                // Project_name is a field. It is set right before the
                                // CsvTemplateInfo calls of a port case and is not restored
                                // afterwards.
                                Project_name = projectname;
                                // The port template is passed to CsvTemplateInfo once per enabled
                                // port, before the device loop, whether or not the port has
                                // devices and including the empty-template case.
                                CsvTemplateInfo(rs485_msg.template, rs485path);

                                // A proto containing "_AUTO" (substring, case-sensitive) sends the
                                // devices to AUTOPROBE.json instead. The port itself is still
                                // written to CLT.json, but without those devices.
                                if (!rs485_msg.proto.Contains("_AUTO"))
                                {
                                    // Devices are visited in the device dictionary's enumeration
                                    // order, which becomes the order of devList in CLT.json.
                                    foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                    {
                                        // Each device gets its own DevListItem, so items added to
                                        // devList are never shared between devices.
                                        DevListItem devlist_info = new DevListItem();
                                        // devId, addr and loops all go through Convert.ToUInt16.
                                        // One device with an out-of-range value stops the whole
                                        // build before any file is written.
                                        devlist_info.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);
                                        // devName and serial are written exactly as stored.
                                        devlist_info.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                        devlist_info.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                        devlist_info.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                        devlist_info.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                        // At this point dev_template holds the device's own
                                        // template. The next test may replace it with the port
                                        // template.
                                        devlist_info.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;

                                        // An empty or null device template falls back to the port
                                        // template, which was already passed to CsvTemplateInfo
                                        // above, so it is not passed again here.
                                        if (devlist_info.dev_template == null || devlist_info.dev_template == "")
                                        {
                                            // When the port template is also "", the device ends
                                            // with "". The dictionary test below is then done with
                                            // the empty key, which decides whether the count rule
                                            // or the explicit ParaAll rule applies.
                                            devlist_info.dev_template = rs485_msg.template; //设备为空则默认为规约模型文件
                                        }
                                        else
                                        {
                                            // A device template is resolved against the same
                                            // project folder as the port template.
                                            string devpath = Path.Combine(path, devlist_info.dev_template);
                                            // CsvTemplateInfo runs once for each device that has
                                            // its own template, so two devices naming the same
                                            // file cause two calls. It runs before the
                                            // _dictionary_Device test below.
                                            CsvTemplateInfo(devlist_info.dev_template, devpath);

                                            // Only the RS485 branch does this. When the port has
                                            // no template, the first device with its own template
                                            // becomes the port template, and later template-less
                                            // devices in the same port inherit it. Example:
                                            // devices A (none), B ("x.csv"), C (none) give A "", B
                                            // "x.csv", C "x.csv". The result depends on device key
                                            // enumeration order.
                                            if (rs485_msg.template == null || rs485_msg.template == "")
                                            {
                                                // rs485_msg is serialised after the device loop, so
                                                // the adopted template also appears as the port's
                                                // template in CLT.json.
                                                rs485_msg.template = devlist_info.dev_template;
                                            }
                                        }



                                        // With a known template, selecting every point collapses
                                        // to "ParaAll". Example: the template has 12 points, so 12
                                        // selected ids become ["ParaAll"] and 5 selected ids are
                                        // passed as those 5. Only counts are compared, not the ids
                                        // themselves. A null dataListId throws
                                        // NullReferenceException.
                                        if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devlist_info.dev_template) == true)
                                        {
                                            // Worked case: a template with 0 points and a device
                                            // with an empty selection also compare equal, so the
                                            // device is written with ["ParaAll"].
                                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devlist_info.dev_template]._message.Count)
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                            else
                                            {
                                                // A new list is built for every device, so the
                                                // ParaAll entries are separate objects.
                                                List<string> dis = new List<string> { "ParaAll" };
                                                devlist_info.dataListId = dis;
                                            }
                                            // devList is null only before the first RS485 device
                                            // of the call. After the Clear at the end of a port it
                                            // stays an empty list, and this check then passes
                                            // through.
                                            if (rs485_msg.devList == null)
                                                rs485_msg.devList = new List<DevListItem>();
                                            // Devices under a known template are appended here, in
                                            // the order of the device loop.
                                            rs485_msg.devList.Add(devlist_info);
                                        }
                                        else
                                        {
                                            

                                            // For a template missing from _dictionary_Device there
                                            // is no point count to compare against. Only an
                                            // explicit single "ParaAll" keeps the meaning of all
                                            // points, and any other list, including an empty one,
                                            // passes through unchanged.
                                            if(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count==1)
                                            {
                                                // The comparison is exact and case-sensitive, so a
                                                // single id such as "paraall" is passed through as
                                                // an ordinary id.
                                                if(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId[0]=="ParaAll")
                                                {
                                                    // The new list holds the same single "ParaAll" as
                                                    // the stored one, so the emitted text matches the
                                                    // stored selection; only the list instance differs.
                                                    List<string> dis = new List<string> { "ParaAll" };
                                                    devlist_info.dataListId = dis;
                                                }
                                                else
                                                {
                                                    // A single id other than "ParaAll" is passed on as a
                                                    // reference to the stored list.
                                                    devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                                }

                                            }
                                            else
                                            {
                                                // Selections of zero ids, or of two or more, are
                                                // emitted exactly as stored; for example ["a","b"]
                                                // stays ["a","b"].
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                            }

                                            // Both branches of the template test append the
                                            // device, so every device of a non-auto RS485 port
                                            // appears in devList; only the form of dataListId
                                            // differs.
                                            if (rs485_msg.devList == null)
                                                rs485_msg.devList = new List<DevListItem>();
                                            rs485_msg.devList.Add(devlist_info);
                                        }

                                    }
                                }
                                else
                                {
                                    
                                    // Sign_Self is a field. It stays true until AUTOPROBE.json is
                                    // written at the end of this method.
                                    Sign_Self = true;
                                    // selflist is created fresh for each auto-probe port, so
                                    // unlike rs485_msg it needs no clearing between ports.
                                    SelfModbus selflist = new SelfModbus();
                                    // Every device of the auto-probe port is listed, and no
                                    // selection is copied for it.
                                    foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                    {
                                        SelfModbusdev tmpdevlist = new SelfModbusdev();
                                        // addr, loops and devId are converted with
                                        // Convert.ToUInt16 as in the non-auto path, so the same
                                        // range limit applies.
                                        tmpdevlist.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                        tmpdevlist.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                        // The stored serial value goes into the Serial member of
                                        // the probe entry.
                                        tmpdevlist.Serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                        tmpdevlist.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                        tmpdevlist.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);

                                        // This reads the stored port template directly, so it may
                                        // still be the literal "NULL". The "" substitution above
                                        // applies only to rs485_msg.template.
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template == null || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template == "")
                                            tmpdevlist.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                        else
                                        {
                                            // Here the device template never becomes the port
                                            // template, and rs485_msg.template keeps the value set
                                            // before the branch.
                                            tmpdevlist.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;

                                            // In this branch only explicit device templates are
                                            // resolved and passed to CsvTemplateInfo.
                                            string selfpath = Path.Combine(path, tmpdevlist.template);
                                            CsvTemplateInfo(tmpdevlist.template, selfpath);
                                        }
                                        


                                            // devList stays null until the first device is added,
                                            // which lets the devNum test below recognise an empty
                                            // port.
                                            if (selflist.devList == null)
                                            selflist.devList = new List<SelfModbusdev>();
                                        selflist.devList.Add(tmpdevlist);
                                        
                                    }
                                    // A port with no devices gets devNum 0 and a null devList.
                                    if (selflist.devList == null)
                                        selflist.devNum = 0;
                                    else
                                        selflist.devNum = selflist.devList.Count;
                                    // selflist is serialised at once, and the fragment is appended
                                    // to MessageSelf as this port's member in AUTOPROBE.json.
                                    string tmptitle = ConvertStringToJson(JsonConvert.SerializeObject(selflist));
                                    // The leading comma relies on MessageSelf already starting
                                    // with the headInfo member. The port key is inserted without
                                    // escaping, so it must not contain a quote or a backslash.
                                    tmptitle = "," + "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmptitle;

                                    // Members are appended in port order, so AUTOPROBE.json lists
                                    // the auto-probe ports in the same order in which CLT.json
                                    // lists the ports.
                                    MessageSelf = MessageSelf + tmptitle;






                                }

                                // The port is serialised to a string before devList is cleared, so
                                // the Clear does not alter the emitted text. The Clear is needed
                                // because the next RS485 port reuses rs485_msg and would otherwise
                                // append to this port's devices.
                                string tmprs485 = ConvertStringToJson(JsonConvert.SerializeObject(rs485_msg));
                                // The port key becomes the JSON member name without escaping.
                                tmprs485 = "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmprs485;
                                // tmpindex++ keeps every key unique. SortedList.Add throws
                                // ArgumentException on a duplicate key.
                                sort_link_list.Add(tmpindex++, tmprs485);
                                // The null check is needed when the port added no devices, for
                                // example an _AUTO port or an empty port that is the first RS485
                                // port of the call.
                                if (rs485_msg.devList == null)
                                    rs485_msg.devList = new List<DevListItem>();
                                rs485_msg.devList.Clear();

                            }

                            // A disabled RS485 port reaches this break having emitted nothing and
                            // without changing tmpindex.
                            break;

                        // Ethernet follows the RS485 rules, except that a device template never
                        // becomes the port template.
                        case ("e"):    //以太网                            
                            // As for RS485, only an enabled Ethernet port produces a member and
                            // may add to AUTOPROBE.json.
                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off == true)
                            {
                                // Net_msg is reused across Ethernet ports in the same way as
                                // rs485_msg, so every field is reassigned here.
                                Net_msg.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off;
                                Net_msg.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].customize;
                                Net_msg.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].proto;
                                Net_msg.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].protoConfFile;
                                // The timer fields and saveGap use the same Convert.ToUInt16
                                // conversion and range limit as the RS485 case.
                                Net_msg.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].gapTimer);
                                Net_msg.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].waitTimer);
                                Net_msg.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].reSend);
                                Net_msg.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveMsg;
                                Net_msg.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dirMsgLog;
                                Net_msg.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dataAnalyse;
                                Net_msg.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveData;
                                Net_msg.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveGap);
                                // IP and Port are the only fields copied here that the RS485 case
                                // lacks. Both are written as stored, with no conversion.
                                Net_msg.IP = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].IP;
                                Net_msg.Port = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].Port;
                                Net_msg.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                Net_msg.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].maxreg;
                                // An Ethernet template of "NULL" becomes "" and so resolves to the
                                // project folder, the same as for RS485.
                                if (Net_msg.template == "NULL")
                                {
                                    Net_msg.template = "";
                                }

                                string ethpath = Path.Combine(path, Net_msg.template);
                                Project_name = projectname;
                                // The port template is handed to CsvTemplateInfo before any
                                // device, as in the RS485 case.
                                CsvTemplateInfo(Net_msg.template, ethpath);

                                // Ethernet has no CPMData_Source handling, so the _AUTO test alone
                                // chooses between devList and AUTOPROBE.json.
                                if (!Net_msg.proto.Contains("_AUTO"))
                                {
                                    // Device order follows the device dictionary's enumeration
                                    // order, as for RS485.
                                    foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                    {
                                        DevListItem devlist_info = new DevListItem();
                                        devlist_info.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);
                                        devlist_info.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                        devlist_info.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                        devlist_info.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                        devlist_info.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                        devlist_info.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;

                                        if (devlist_info.dev_template == null || devlist_info.dev_template == "")
                                        {
                                            // Net_msg.template is never replaced by a device
                                            // template, so every template-less device in an
                                            // Ethernet port gets the port template, which may be
                                            // "".
                                            devlist_info.dev_template = Net_msg.template;	//没有设备模型的话默认为规约模型文件
                                        }
                                        else
                                        {
                                            string devpath = Path.Combine(path, devlist_info.dev_template);
                                            // Explicit device templates are passed to
                                            // CsvTemplateInfo before the _dictionary_Device test,
                                            // as in the RS485 case.
                                            CsvTemplateInfo(devlist_info.dev_template, devpath);
                                        }
                                        // The same count rule as for RS485 applies. Example: a
                                        // template with 20 points and 20 selected ids gives
                                        // ["ParaAll"], while 19 selected ids are emitted as those
                                        // 19.
                                        if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devlist_info.dev_template) == true)
                                        {
                                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devlist_info.dev_template]._message.Count)
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                            else
                                            {
                                                List<string> dis = new List<string> { "ParaAll" };
                                                devlist_info.dataListId = dis;
                                            }
                                            // devList is created only when the first Ethernet
                                            // device is added. Later Ethernet ports find the list
                                            // emptied, not null.
                                            if (Net_msg.devList == null)
                                                Net_msg.devList = new List<DevListItem>();
                                            Net_msg.devList.Add(devlist_info);
                                        }
                                        else
                                        {
                                            // For a template unknown to _dictionary_Device, only a
                                            // single explicit "ParaAll" is normalised, and lists
                                            // of any other length are passed through.
                                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count == 1)
                                            {
                                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId[0] == "ParaAll")
                                                {
                                                    List<string> dis = new List<string> { "ParaAll" };
                                                    devlist_info.dataListId = dis;
                                                }
                                                else
                                                {
                                                    devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                                }
                                            }
                                            else
                                            {
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                            }

                                            if (Net_msg.devList == null)
                                                Net_msg.devList = new List<DevListItem>();
                                            // Every device of a non-auto Ethernet port is
                                            // appended, whichever branch chose its dataListId.
                                            Net_msg.devList.Add(devlist_info);
                                        }

                                    }
                                }
                                else
                                {
                                    // Ethernet auto-probe ports set the same Sign_Self field as
                                    // RS485, so a mix of both types writes one AUTOPROBE.json with
                                    // members for each.
                                    Sign_Self = true;
                                    // A fresh SelfModbus per port keeps each port's probe devices
                                    // separate.
                                    SelfModbus selflist = new SelfModbus();
                                    foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                    {
                                        SelfModbusdev tmpdevlist = new SelfModbusdev();
                                        // Probe device values get the same Convert.ToUInt16 range
                                        // limit as the other paths.
                                        tmpdevlist.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                        tmpdevlist.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                        tmpdevlist.Serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                        tmpdevlist.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                        tmpdevlist.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);

                                        // Unlike the RS485 auto-probe branch, device templates
                                        // here are not passed to CsvTemplateInfo.
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template == null || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template == "")
                                            tmpdevlist.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                        else
                                        {
                                            tmpdevlist.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;
                                        }
                                        if (selflist.devList == null)
                                            selflist.devList = new List<SelfModbusdev>();
                                        selflist.devList.Add(tmpdevlist);

                                    }
                                    // An Ethernet auto-probe port with no devices is written with
                                    // devNum 0, matching the RS485 case.
                                    if(selflist.devList==null)
                                        selflist.devNum = 0;
                                    else
                                        selflist.devNum = selflist.devList.Count;
                                    string tmptitle = ConvertStringToJson(JsonConvert.SerializeObject(selflist));
                                    // The leading comma separates this member from the headInfo or
                                    // from a previous probe port already in MessageSelf.
                                    tmptitle = "," + "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmptitle;

                                    MessageSelf = MessageSelf + tmptitle;
                                }
                                // Net_msg is serialised after the branch, so an auto-probe
                                // Ethernet port still appears in CLT.json. Its devList is null or
                                // empty, because the previous port's list was cleared.
                                string tmpeth = ConvertStringToJson(JsonConvert.SerializeObject(Net_msg));
                                tmpeth = "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmpeth;
                                // tmpindex rises only when a member is added, which keeps the keys
                                // contiguous for the join at the end.
                                sort_link_list.Add(tmpindex++, tmpeth);

                                if (Net_msg.devList == null)
                                    Net_msg.devList = new List<DevListItem>();
                                // Clearing after serialisation keeps this port's devices out of
                                // the next Ethernet port's member.
                                Net_msg.devList.Clear();
                            }
                            break;
                        // LoRa has no "_AUTO" path. Every device goes into devList whatever the
                        // proto says, and Sign_Self is never set from here.
                        case ("l"):
                            // A disabled LoRa port emits nothing and leaves tmpindex unchanged.
                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off == true)
                            {
                                // lora_msg is reused across LoRa ports like the other message
                                // objects, so all scalar fields are reassigned.
                                lora_msg.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off;
                                lora_msg.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].customize;
                                lora_msg.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].proto;
                                lora_msg.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].protoConfFile;
                                // The timer and saveGap conversions match the other cases, range
                                // limit included.
                                lora_msg.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].gapTimer);
                                lora_msg.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].waitTimer);
                                lora_msg.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].reSend);
                                lora_msg.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveMsg;
                                lora_msg.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dirMsgLog;
                                lora_msg.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dataAnalyse;
                                lora_msg.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveData;
                                lora_msg.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveGap);
                                lora_msg.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                lora_msg.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].maxreg;
                                // The "NULL" template rule is the same as for RS485 and Ethernet.
                                if (lora_msg.template == "NULL")
                                {
                                    lora_msg.template = "";
                                }


                                string lorapath = Path.Combine(path, lora_msg.template);
                                Project_name = projectname;
                                // The port template is processed before the port's devices, as in
                                // the other cases.
                                CsvTemplateInfo(lora_msg.template, lorapath);
                                // The device loop runs for every enabled LoRa port, whatever its
                                // proto.
                                foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                {
                                    DevListItem devlist_info = new DevListItem();
                                    devlist_info.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);
                                    devlist_info.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                    devlist_info.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                    devlist_info.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                    devlist_info.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                    devlist_info.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;

                                    if (devlist_info.dev_template == null || devlist_info.dev_template == "")
                                    {
                                        // lora_msg.template is never replaced by a device
                                        // template, so template-less devices all take the port's
                                        // own value.
                                        devlist_info.dev_template = lora_msg.template;	//没有设备模型的话默认为规约模型文件
                                    }
                                    else
                                    {

                                        string devpath = Path.Combine(path, devlist_info.dev_template);
                                        // Explicit LoRa device templates are passed to
                                        // CsvTemplateInfo before the _dictionary_Device test.
                                        CsvTemplateInfo(devlist_info.dev_template, devpath);
                                    }
                                    if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devlist_info.dev_template) == true)
                                    {
                                        // Example of the count rule for LoRa: a template with 6
                                        // points and a device selecting 6 ids gives ["ParaAll"],
                                        // and 4 selected ids stay those 4.
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devlist_info.dev_template]._message.Count)
                                            devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                        else
                                        {
                                            List<string> idt = new List<string> { "ParaAll" };
                                            devlist_info.dataListId = idt;
                                        }
                                        if (lora_msg.devList == null)
                                            lora_msg.devList = new List<DevListItem>();
                                        lora_msg.devList.Add(devlist_info);
                                    }
                                    else
                                    {
                                        // Unknown template: a single "ParaAll" stays "ParaAll",
                                        // and any other selection passes through unchanged.
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count == 1)
                                        {
                                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId[0] == "ParaAll")
                                            {
                                                // This list is built with Add rather than an
                                                // initialiser, but it holds the same single
                                                // "ParaAll" as in the other cases.
                                                List<string> dis = new List<string>();
                                                dis.Add("ParaAll");
                                                devlist_info.dataListId = dis;

                                            }
                                            else
                                            {
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                            }
                                        }
                                        else
                                        {
                                            devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                        }
                                        // Every LoRa device is appended, whichever branch chose
                                        // its dataListId.
                                        if (lora_msg.devList == null)
                                            lora_msg.devList = new List<DevListItem>();
                                        lora_msg.devList.Add(devlist_info);
                                    }

                                }
                                // lora_msg is serialised after all devices are added, so the
                                // member carries the full devList of this port.
                                string tmplora = ConvertStringToJson(JsonConvert.SerializeObject(lora_msg));
                                tmplora = "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmplora;
                                // The LoRa member takes the next key in sort_link_list, after any
                                // port emitted before it.
                                sort_link_list.Add(tmpindex++, tmplora);
                                if (lora_msg.devList == null)
                                    lora_msg.devList = new List<DevListItem>();
                                // Clearing after serialisation keeps this port's devices out of
                                // the next LoRa port's member.
                                lora_msg.devList.Clear();
                            }

                            break;
                        case ("屏蔽"):
                            //gsm
                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off == true)
                            {

                                hplc_msg.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].on_off;
                                hplc_msg.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].customize;
                                hplc_msg.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].proto;
                                hplc_msg.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].protoConfFile;
                                hplc_msg.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].gapTimer);
                                hplc_msg.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].waitTimer);
                                hplc_msg.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].reSend);
                                hplc_msg.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveMsg;
                                hplc_msg.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dirMsgLog;
                                hplc_msg.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].dataAnalyse;
                                hplc_msg.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveData;
                                hplc_msg.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].saveGap);
                                hplc_msg.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].template;
                                hplc_msg.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]].maxreg;
                                if (hplc_msg.template == "NULL")
                                {
                                    hplc_msg.template = "";
                                }
                                string hplcpath = Path.Combine(path, hplc_msg.template);
                                Project_name = projectname;
                                CsvTemplateInfo(hplc_msg.template, hplcpath);

                                foreach (string devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device.Keys)
                                {
                                    DevListItem devlist_info = new DevListItem();
                                    devlist_info.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devId);
                                    devlist_info.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].devName;
                                    devlist_info.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].serial;
                                    devlist_info.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].addr);
                                    devlist_info.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].loops);
                                    devlist_info.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dev_template;

                                    if (devlist_info.dev_template == null || devlist_info.dev_template == "")
                                    {
                                        devlist_info.dev_template = hplc_msg.template;	//没有设备模型的话默认为规约模型文件
                                    }
                                    else
                                    {
                                        string devpath = Path.Combine(path, devlist_info.dev_template);
                                        CsvTemplateInfo(devlist_info.dev_template, devpath);
                                    }
                                    if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devlist_info.dev_template) == true)
                                    {
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devlist_info.dev_template]._message.Count)
                                            devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;
                                        else
                                        {
                                            List<string> dis = new List<string> { "ParaAll" };
                                            devlist_info.dataListId = dis;
                                        }
                                        if (hplc_msg.devList == null)
                                            hplc_msg.devList = new List<DevListItem>();
                                        hplc_msg.devList.Add(devlist_info);
                                    }
                                    else
                                    {
                                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId.Count == 1)
                                        {
                                            if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId[0] == "ParaAll")
                                            {
                                                List<string> dis = new List<string> { "ParaAll" };
                                                devlist_info.dataListId = dis;
                                            }
                                            else
                                            {
                                                devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                            }
                                        }
                                        else
                                        {
                                            devlist_info.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sort_port_list[i]]._Gateway_port_list_device[devKey].dataListId;

                                        }
                                        if (hplc_msg.devList == null)
                                            hplc_msg.devList = new List<DevListItem>();
                                        hplc_msg.devList.Add(devlist_info);
                                    }

                                }
                                string tmphplc = ConvertStringToJson(JsonConvert.SerializeObject(hplc_msg));
                                tmphplc = "\"" + sort_port_list[i].ToString() + "\"" + ":" + tmphplc;
                                sort_link_list.Add(tmpindex++, tmphplc);
                                if (hplc_msg.devList == null)
                                    hplc_msg.devList = new List<DevListItem>();
                                hplc_msg.devList.Clear();
                            }
                            break;
                    }
                }
                //Retransmission 文件

                Trans ReTrans = new Trans();
                // retrans_str holds one member at a time and is replaced for every retransmission
                // entry.
                string retrans_str = string.Empty;
                // There is one member per retransmission key, placed after all port members. The
                // key name is used unescaped as the member name.
                foreach (string tmp in _DicTransTotal._DicTransTotal[projectname].Keys)
                {
                    // ReTrans is shared across entries. Its scalar fields are overwritten on each
                    // pass, and varList is emptied by the guarded Clear below.
                    ReTrans.on_off = _DicTransTotal._DicTransTotal[projectname][tmp].on_off;
                    // port and proto are copied as stored. port is not checked against the
                    // gateway's port list here.
                    ReTrans.port = _DicTransTotal._DicTransTotal[projectname][tmp].port;
                    ReTrans.proto = _DicTransTotal._DicTransTotal[projectname][tmp].proto;
                    // parlist is assigned by reference from the stored entry, so the serialised
                    // value is whatever the stored entry holds.
                    ReTrans.parlist = _DicTransTotal._DicTransTotal[projectname][tmp].parlist;
                    // Each stored var becomes a new VarListItem. The stored varList is read, but
                    // its items are not reused.
                    for (int i = 0; i < _DicTransTotal._DicTransTotal[projectname][tmp].varList.Count; i++)
                    {
                        VarListItem retrans_single_var = new VarListItem();
                        retrans_single_var.portId = _DicTransTotal._DicTransTotal[projectname][tmp].varList[i].portId;
                        // devId.ToString() must equal the device's key in
                        // _Gateway_port_list_device for the ParaAll comparison below to take
                        // place.
                        retrans_single_var.devId = _DicTransTotal._DicTransTotal[projectname][tmp].varList[i].devId;
                        retrans_single_var.custom = _DicTransTotal._DicTransTotal[projectname][tmp].varList[i].custom;

                        // The result of Write_port is used as a key into _Gateway_port_list, and
                        // devId.ToString() as a device key. The referenced port does not have to
                        // be enabled.
                        string portid = _DeviceParaAnalysis.Write_port(retrans_single_var.portId);
                        // Chooses "ParaAll" when the retransmission selects as many ids as the
                        // device exposes. Example: the device lists 8 ids, so 8 selected gives
                        // ["ParaAll"] and 3 selected gives those 3. A device listing the single
                        // marker "ParaAll", or a port or device no longer in the gateway, has no
                        // count to compare, so its ids are written as chosen.
                        if (!_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.ContainsKey(portid) || !_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portid]._Gateway_port_list_device.ContainsKey(retrans_single_var.devId.ToString())
                            || _DicTransTotal._DicTransTotal[projectname][tmp].varList[i].dataId.Count != _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portid]._Gateway_port_list_device[retrans_single_var.devId.ToString()].dataListId.Count || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portid]._Gateway_port_list_device[retrans_single_var.devId.ToString()].dataListId.Contains("ParaAll"))
                        {
                            // The || chain short-circuits from left to right. The port and device
                            // existence tests therefore run before the indexers that read
                            // dataListId, and a retransmission pointing at a removed port reaches
                            // this branch without a lookup failure.
                            retrans_single_var.dataId = _DicTransTotal._DicTransTotal[projectname][tmp].varList[i].dataId;
                        }
                        else
                        {
                            // Example: the device selects 4 ids and the retransmission also lists
                            // 4, so the var is written as ["ParaAll"]. Only the counts are
                            // compared, not which ids they are.
                            List<string> ptl = new List<string>() { "ParaAll" };
                            retrans_single_var.dataId = ptl;

                        }
                        // An entry with no vars never reaches this line, so ReTrans.varList stays
                        // null or empty from the previous entry.
                        if (ReTrans.varList == null)
                            ReTrans.varList = new List<VarListItem>();
                        ReTrans.varList.Add(retrans_single_var);
                    }
                    // product is read once per retransmission entry from the gateway's _basic
                    // settings.
                    string tmpproduct = _Project_Gateway._dic_GatewayInfo[projectname]._basic.product;
                    // GSM500 products always emit an empty varList, whatever was selected above. A
                    // null product string throws here.
                    if (tmpproduct.Contains("GSM500"))
                    { 
                        // Replacing the list drops the vars collected above for this entry. The
                        // later Clear then empties this new list, not the old one.
                        ReTrans.varList = new List<VarListItem>();
                    }

                    // ReTrans is serialised only after varList is final, including the GSM500
                    // replacement.
                    retrans_str = ConvertStringToJson(JsonConvert.SerializeObject(ReTrans));
                    retrans_str = "\"" + tmp + "\"" + ":" + retrans_str;
                    // Retransmission members take keys after every port member, so they follow the
                    // ports in CLT.json.
                    sort_link_list.Add(tmpindex++, retrans_str);
                    // This is guarded because varList is still null when the source entry has no
                    // vars and nothing was added. Clearing afterwards stops the next
                    // retransmission entry from inheriting these vars.
                    if (_DicTransTotal._DicTransTotal[projectname][tmp].varList.Count != 0)
                        ReTrans.varList.Clear();
                }




                // Members are joined with commas, and the last one gets no trailing comma so the
                // object stays valid.
                string link = "{" + title + ",";
                // Example: with title T and members A, B and C under keys 0, 1 and 2, the loop
                // builds {T,A,B,C}.
                for (int i = 0; i < sort_link_list.Count; i++)
                {
                    // Only the member with the highest key skips the trailing comma.
                    if (i == sort_link_list.Count - 1)
                        link += sort_link_list[i];
                    else
                        link = link + sort_link_list[i] + ",";
                }
                link += "}";
                // ConvertStringToJson is applied to the whole object after each fragment has
                // already passed through it.
                link = ConvertStringToJson(link);
                // CLT.json is written even when no port is enabled, in which case it holds only
                // the headInfo and any retransmission members.
                string pathjson = path + "\\" + "CLT.json";
                // CLT.json is written first, to path\CLT.json inside the Gateway_<projectname>
                // folder, with the path joined by a literal backslash rather than Path.Combine.
                WriteJsonFile(pathjson, link);
                // AUTOPROBE.json is written only when some enabled port went through an "_AUTO"
                // branch. Resetting Sign_Self means the next call starts without that flag.
                if (Sign_Self)
                {
                    // AUTOPROBE.json is written next to CLT.json in the same project folder.
                    string pathSelf = path + "\\" + "AUTOPROBE.json";
                    // Example: a MessageSelf of "headInfo":{...},"r1":{...} becomes
                    // {"headInfo":{...},"r1":{...}}. The field keeps this wrapped text after the
                    // call.
                    MessageSelf = "{" + MessageSelf + "}";
                    WriteJsonFile(pathSelf, MessageSelf);
                    Sign_Self = false;
                }

                // Returns the headInfo fragment only, not the assembled CLT.json text.
                return title;
            }
    }
}
