/*
 * Builds a gateway's collection configuration as JSON text and writes it to CLT.json in that
 * gateway's project folder. When any port uses an "_AUTO" protocol, it also writes AUTOPROBE.json.
 * JsonCltInfo_GSM reads one gateway from _Project_Gateway by name and turns each enabled port into
 * a serialized fragment keyed by the port name. It then appends one fragment per forwarding
 * channel from _DicTransTotal, collects all fragments in SendList in the order produced, and joins
 * them behind the headInfo fragment into one object. The shared fields MessageSelf and Sign_Self
 * carry the "_AUTO" device blocks across the port loop until the final write, where the flag is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns only the "\"headInfo\":{...}" fragment; the full document reaches disk through
        /// WriteJsonFile. projectname must be a key of _Project_Gateway._dic_GatewayInfo and of
        /// _DicTransTotal._DicTransTotal, or the lookups throw KeyNotFoundException. Gateways with
        /// "l" or "h" ports also need an entry for it in _Project_Gateway._dictionary_Device.
        /// </summary>
        private string JsonCltInfo_GSM(string projectname)
        {
            // Both output files are written in this folder, and every port or device template is
            // resolved relative to it. For example, template "A.csv" for gateway "G1" becomes
            // PathSaveUserProject\Gateway_G1\A.csv.
            string new_pathSaveUserProject = Path.Combine(PathSaveUserProject, "Gateway_" + projectname);
            // str holds the header fragment for the rest of the method: it seeds MessageSelf,
            // opens the CLT text and is the return value.
            string str = string.Empty;
            HeadInfo headInfo = new HeadInfo();
            // The four conf fields are copied from the gateway's stored header, while projectName
            // is taken from TotalProject rather than from the projectname argument.
            headInfo.confName = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confName;
            headInfo.confVer = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confVer;
            headInfo.confCreate = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confCreate;
            headInfo.confModify = _Project_Gateway._dic_GatewayInfo[projectname]._headinfo.confModify;
            headInfo.projectName = TotalProject;

            // The fragment is a bare key/value pair without surrounding braces, so it can be
            // spliced directly after "{" both in CLT.json and in MessageSelf.
            str = "\"headInfo\":" + ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(headInfo));

            // MessageSelf is reset to the header on every call. The "_AUTO" branches append
            // ",\"port\":{...}" pieces to it, so wrapping it in braces before the AUTOPROBE.json
            // write yields one object with the header first. Messagerule receives the same header
            // and is not touched again in this method.
            MessageSelf = str;
            Messagerule= str;
            // One instance per port kind is reused for every port of that kind. The copied fields
            // are reassigned per port, and devList is emptied after each serialization, so one
            // port's devices do not reach the next port's fragment.
            CltEth_GSM CltEth1 = new CltEth_GSM();
            CltRs485_GSM CltRs = new CltRs485_GSM();
            CltLora CltLor = new CltLora();
            CltHplc CltHpl = new CltHplc();

            // iList is the next SendList key. Ports take the first keys and forwarding channels
            // the following ones, which fixes the order of entries in CLT.json.
            int iList = 0;
            
            // sl maps 0, 1, 2, … to port keys, so sl[i] (a key lookup on the SortedList) walks the
            // ports in the dictionary's enumeration order. SendList uses the same scheme for
            // output fragments.
            SortedList<int, string> sl = new SortedList<int, string>();
            SortedList<int, string> SendList = new SortedList<int, string>();

            int ii = 0;
            foreach (String port in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.Keys)//默认顺序
            {
                sl.Add(ii++, port);
            }

            for (int i = 0; i < sl.Count; i++)
            {
                // portKey is used only for the switch below; the case bodies keep indexing through
                // sl[i], which returns the same key.
                string portKey = sl[i];
                // The first character of the port key selects the port kind. Keys starting with
                // "r", "e", "l" or "h" are handled and anything else falls to default. An empty
                // key throws at portChars[0].
                char[] portChars = portKey.ToCharArray();
                switch (portChars[0].ToString())
                {
                    case "r":
                        // A disabled port is skipped before any field is copied, so it gets no
                        // entry in CLT.json and no AUTOPROBE.json block.
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off == false) break;
                        // on_off is always true at this point, since disabled ports have already
                        // left the case.
                        CltRs.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off;
                        CltRs.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].customize;
                        CltRs.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].proto;
                        CltRs.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].protoConfFile;
                        // Timer and retry values are narrowed to UInt16. Convert.ToUInt16 throws
                        // OverflowException for a value outside 0 to 65535, and nothing in this
                        // method catches it, so the whole export stops.
                        CltRs.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].gapTimer);
                        CltRs.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].waitTimer);
                        CltRs.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].reSend);
                        CltRs.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveMsg;
                        CltRs.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dirMsgLog;
                        CltRs.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dataAnalyse;
                        CltRs.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveData;
                        CltRs.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveGap);
                        CltRs.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                        CltRs.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].maxreg;
                        // Only the exact protocol "CMPMode" carries the configured data source.
                        // Every other protocol gets -1, so the field is set to a defined value
                        // either way.
                        if (CltRs.proto == "CMPMode") CltRs.CPMData_Source = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].CPMData_Source;//规约为cmp时
                        else CltRs.CPMData_Source = -1;
                        // The literal "NULL" stands for no template and becomes "". Path.Combine
                        // then returns the project folder itself, and devices without their own
                        // template inherit "" below.
                        if (CltRs.template == "NULL") CltRs.template = "";
                        string pathtemp = Path.Combine(new_pathSaveUserProject, CltRs.template);
                        // Project_name is set to this gateway just before each port's first
                        // CsvTemplateInfo call, in every port kind.
                        Project_name = projectname;
                        // The port template is passed to CsvTemplateInfo with its full path, even
                        // when it is "", before any device template is handled.
                        CsvTemplateInfo(CltRs.template, pathtemp);
                        string str3;

                        //规约模板，当规约为标准规约时，RS485表，默认会生成设备列表;
                        if (CltRs.proto.Contains("_AUTO") == false) //带有auto的表示
                        {
                            foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                            {
                                // Each device's devId, serial, addr, loops and template are copied
                                // into a DevListItem_GSM. The numeric values are narrowed to
                                // UInt16 and throw above 65535, like the port timers.
                                DevListItem_GSM devListItem = new DevListItem_GSM();
                                devListItem.d = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);//device id
                                devListItem.s = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                                devListItem.a = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                                devListItem.l = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                                devListItem.t = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;
                                // An empty device template falls back to the port template. A
                                // device with its own template has it loaded and, when the port
                                // has none, passes it to the port. Example: port template "",
                                // devices X (""), Y ("B.csv"), Z (""). X gets "", Y keeps "B.csv"
                                // and sets the port template to "B.csv", Z then gets "B.csv", and
                                // the port is serialized with "B.csv".
                                if (devListItem.t == null || devListItem.t == "")
                                {
                                    devListItem.t = CltRs.template;
                                }
                                else
                                {
                                    string _pathtemp = Path.Combine(new_pathSaveUserProject, devListItem.t);
                                    CsvTemplateInfo(devListItem.t, _pathtemp);
                                    if (CltRs.template == null || CltRs.template == "")
                                    {
                                        CltRs.template = devListItem.t;
                                    }
                                }
                                // devList is created only when the first device is added. A port
                                // with no devices is serialized with whatever devList already
                                // holds: null for the first port of this kind, an emptied list
                                // afterwards.
                                if (CltRs.devList == null) CltRs.devList = new List<DevListItem_GSM>();
                                CltRs.devList.Add(devListItem);
                            }
                        }
                        else //自研的
                        {
                            // Setting Sign_Self here is what makes the end of the method write
                            // AUTOPROBE.json. It stays set for the rest of this call even if later
                            // ports are not "_AUTO".
                            Sign_Self = true;
                            // Unlike CltRs, a fresh SelfModbus is created per port, so its device
                            // list never needs clearing.
                            SelfModbus selfModbus = new SelfModbus();
                            foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                            {
                                SelfModbusdev devListItem_GSM = new SelfModbusdev();
                                devListItem_GSM.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                                devListItem_GSM.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devName;
                                devListItem_GSM.Serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                                devListItem_GSM.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                                devListItem_GSM.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);
                                // An empty device template falls back to the port's template as
                                // stored in the gateway data, not to CltRs.template, so the "NULL"
                                // replacement above does not apply on this path.
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template == null || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template == "")
                                {
                                    devListItem_GSM.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                                }
                                else
                                {
                                    devListItem_GSM.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;
                                    string _pathtemp = Path.Combine(new_pathSaveUserProject, devListItem_GSM.template);
                                    // Only a device's own template is loaded here; the port
                                    // template was already loaded before the branch.
                                    CsvTemplateInfo(devListItem_GSM.template, _pathtemp);
                                }

                                if (selfModbus.devList == null) selfModbus.devList = new List<SelfModbusdev>();
                                selfModbus.devList.Add(devListItem_GSM);
                            }
                            // devNum mirrors the list length. It is 0 when the port has no devices
                            // and the list was never created; three devices give devNum 3.
                            if (selfModbus.devList == null) selfModbus.devNum = 0;
                            else selfModbus.devNum = selfModbus.devList.Count;
                            str3 = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(selfModbus));
                            // The leading comma joins this block to the text already in
                            // MessageSelf. Two such ports give header + ",\"r1\":{...}" +
                            // ",\"r2\":{...}".
                            str3 = ",\"" + sl[i].ToString() + "\":" + str3;
                            MessageSelf += str3;
                        }

                        // The port fragment is serialized only after the device list is complete,
                        // so it includes any template a device passed to the port. It is keyed by
                        // the port name.
                        str3 = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(CltRs));
                        str3 = "\"" + sl[i].ToString() + "\":" + str3;
                        // This entry is added whether or not the protocol is "_AUTO", so every
                        // enabled "r" port has exactly one CLT entry.
                        SendList.Add(iList++, str3);

                        // Clearing after serialization empties the shared list for the next "r"
                        // port without changing the text already stored in SendList. The null
                        // check lets Clear run when no device was added.
                        if (CltRs.devList == null) CltRs.devList = new List<DevListItem_GSM>();
                        CltRs.devList.Clear();
                        break;
                    // "e" ports follow the "r" rules, adding IP and Port and leaving out
                    // CPMData_Source.
                    case "e":
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off == false) break;
                        // As for "r", on_off is already known to be true here.
                        CltEth1.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off;
                        CltEth1.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].customize;
                        CltEth1.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].proto;
                        CltEth1.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].protoConfFile;
                        CltEth1.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].gapTimer);
                        CltEth1.waitTimer =Convert.ToUInt16( _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].waitTimer);
                        CltEth1.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].reSend);
                        CltEth1.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveMsg;
                        CltEth1.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dirMsgLog;
                        CltEth1.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dataAnalyse;
                        CltEth1.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveData;
                        CltEth1.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveGap);
                        CltEth1.IP = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].IP;
                        CltEth1.Port = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].Port;
                        CltEth1.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                        CltEth1.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].maxreg;
                        if (CltEth1.template == "NULL") CltEth1.template = "";
                        string pathtemp1 = Path.Combine(new_pathSaveUserProject, CltEth1.template);
                        Project_name = projectname;
                        CsvTemplateInfo(CltEth1.template, pathtemp1);

                        //规约模板，当规约为标准规约时，eth表，默认会生成设备列表
                        if (CltEth1.proto.Contains("_AUTO") == false) //带有auto的表示
                        {
                            foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                            {
                                DevListItem_GSM devListItem = new DevListItem_GSM();
                                devListItem.d = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);//device id
                                devListItem.s = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                                devListItem.a = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                                devListItem.l = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                                devListItem.t = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;

                                // Same fallback rule as for "r" devices: an empty device template
                                // takes the port's, and a device's own template fills an empty
                                // CltEth1.template for the devices after it.
                                if (devListItem.t == null || devListItem.t == "")
                                {
                                    devListItem.t = CltEth1.template;
                                }
                                else
                                {
                                    string _pathtemp = Path.Combine(new_pathSaveUserProject, devListItem.t);
                                    CsvTemplateInfo(devListItem.t, _pathtemp);
                                    if (CltEth1.template == null || CltEth1.template == "")
                                    {
                                        CltEth1.template = devListItem.t;
                                    }
                                }
                                if (CltEth1.devList == null) CltEth1.devList = new List<DevListItem_GSM>();
                                CltEth1.devList.Add(devListItem);

                            }
                        }
                        else//自研的
                        {
                            Sign_Self = true;
                            SelfModbus selfModbus = new SelfModbus();
                            foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                            {
                                SelfModbusdev devListItem_GSM = new SelfModbusdev();
                                devListItem_GSM.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                                devListItem_GSM.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devName;
                                devListItem_GSM.Serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                                devListItem_GSM.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                                devListItem_GSM.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template == null || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template == "")
                                {
                                    // As on the "r" path, the fallback reads the stored port
                                    // template rather than the normalized CltEth1.template.
                                    devListItem_GSM.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                                }
                                else
                                {
                                    devListItem_GSM.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;
                                }

                                if (selfModbus.devList == null) selfModbus.devList = new List<SelfModbusdev>();
                                selfModbus.devList.Add(devListItem_GSM);
                            }
                            if (selfModbus.devList == null) selfModbus.devNum = 0;
                            else selfModbus.devNum = selfModbus.devList.Count;
                            str3 = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(selfModbus));
                            // Appended to MessageSelf behind any earlier blocks, in port order,
                            // with the same leading comma.
                            str3 = ",\"" + sl[i].ToString() + "\":" + str3;
                            MessageSelf += str3;
                        }

                        // Keyed by the port name, like the "r" entries, and added to SendList once
                        // per enabled "e" port.
                        str3 = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(CltEth1));
                        str3 = "\"" + sl[i].ToString() + "\":" + str3;
                        SendList.Add(iList++, str3);

                        // Emptied so the next "e" port starts with no devices; the stored fragment
                        // is unaffected.
                        if (CltEth1.devList == null) CltEth1.devList = new List<DevListItem_GSM>();
                        CltEth1.devList.Clear();
                        break;
                    // "l" ports have no "_AUTO" branch. Every device goes into CltLor.devList as a
                    // DevListItem with its name. Its data id list becomes ["ParaAll"] when the
                    // selection count matches its template's message count.
                    case "l":
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off == false) break;
                        // on_off is true here for the same reason as in the other cases.
                        CltLor.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off;
                        CltLor.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].customize;
                        CltLor.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].proto;
                        CltLor.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].protoConfFile;
                        CltLor.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].gapTimer);
                        CltLor.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].waitTimer);
                        CltLor.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].reSend);
                        CltLor.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveMsg;
                        CltLor.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dirMsgLog;
                        CltLor.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dataAnalyse;
                        CltLor.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveData;
                        CltLor.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveGap);
                        CltLor.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                        CltLor.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].maxreg;
                        if (CltLor.template == "NULL") CltLor.template = "";
                        string pathtemp2 = Path.Combine(new_pathSaveUserProject, CltLor.template);
                        Project_name = projectname;
                        CsvTemplateInfo(CltLor.template, pathtemp2);
                        // Devices are visited in the order of the port's device dictionary, which
                        // becomes their order in the serialized list.
                        foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                        {
                            DevListItem devListItem = new DevListItem();
                            devListItem.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);
                            devListItem.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devName;
                            devListItem.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                            devListItem.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                            devListItem.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                            devListItem.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;
                            // The fallback uses CltLor.template after the "NULL" replacement. A
                            // device's own template is loaded but, unlike on the "r" and "e"
                            // paths, never copied back to the port.
                            if (devListItem.dev_template == null || devListItem.dev_template == "")
                            {
                                devListItem.dev_template = CltLor.template;
                            }
                            else
                            {
                                string _pathtemp = Path.Combine(new_pathSaveUserProject, devListItem.dev_template);
                                CsvTemplateInfo(devListItem.dev_template, _pathtemp);
                            }
                            // The templates listed in _dictionary_Device[projectname] decide how
                            // selections are written. The project entry must exist or the lookup
                            // throws. A template missing from it takes the else branch.
                            if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devListItem.dev_template))
                            {
                                // Only counts are compared, not the ids. Selecting as many ids as
                                // the template has messages is written as ["ParaAll"]. Example:
                                // template with 12 messages, device selects 12 → ["ParaAll"];
                                // device selects 5 → those 5 ids, with the device's own list
                                // object assigned rather than a copy.
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devListItem.dev_template]._message.Count)
                                {
                                    devListItem.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId;
                                }
                                else
                                {
                                    List<string> dataListStr = new List<string> { "ParaAll", };
                                    devListItem.dataListId = dataListStr;
                                }
                                if (CltLor.devList == null) CltLor.devList = new List<DevListItem>();
                                CltLor.devList.Add(devListItem);
                            }
                            else
                            {
                                // Without a known template there is no count to compare. A
                                // selection that is exactly one "ParaAll" is rewritten as a new
                                // ["ParaAll"] list; any other selection, including an empty one,
                                // is passed through as the device's own list object.
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId.Count == 1 &&
                                    _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId[0] == "ParaAll")
                                {
                                    List<string> dataListStr = new List<string>();
                                    dataListStr.Add("ParaAll");
                                    devListItem.dataListId = dataListStr;
                                }
                                else
                                {
                                    devListItem.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId;
                                }
                                if (CltLor.devList == null) CltLor.devList = new List<DevListItem>();
                                CltLor.devList.Add(devListItem);
                            }
                            

                        }
                        // Serialized after all devices are added and keyed by the port name, then
                        // stored as the next SendList entry.
                        string loraJson = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(CltLor));
                        loraJson = "\"" + sl[i].ToString() + "\":" + loraJson;
                        SendList.Add(iList++, loraJson);

                        // Emptied after serialization so the next "l" port's list holds only its
                        // own devices.
                        if (CltLor.devList == null) CltLor.devList = new List<DevListItem>();
                        CltLor.devList.Clear();
                        break;
                    // "h" ports repeat the "l" rules with CltHpl: the same template fallback, the
                    // same ParaAll reduction against _dictionary_Device, and the same clearing
                    // after serialization.
                    case "h":
                        if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off == false) break;
                        CltHpl.on_off = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].on_off;
                        CltHpl.customize = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].customize;
                        CltHpl.proto = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].proto;
                        CltHpl.protoConfFile = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].protoConfFile;
                        CltHpl.gapTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].gapTimer);
                        CltHpl.waitTimer = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].waitTimer);
                        CltHpl.reSend = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].reSend);
                        CltHpl.saveMsg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveMsg;
                        CltHpl.dirMsgLog = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dirMsgLog;
                        CltHpl.dataAnalyse = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].dataAnalyse;
                        CltHpl.saveData = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveData;
                        CltHpl.saveGap = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].saveGap);
                        CltHpl.template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].template;
                        CltHpl.maxreg = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]].maxreg;
                        if (CltHpl.template == "NULL") CltHpl.template = "";
                        string pathtemp3 = Path.Combine(new_pathSaveUserProject, CltHpl.template);
                        Project_name = projectname;
                        CsvTemplateInfo(CltHpl.template, pathtemp3);
                        // As for "l", devices are listed in dictionary order.
                        foreach (String devKey in _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device.Keys)
                        {
                            DevListItem devListItem = new DevListItem();
                            devListItem.devId = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devId);
                            devListItem.devName = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].devName;
                            devListItem.serial = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].serial;
                            devListItem.addr = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].addr);
                            devListItem.loops = Convert.ToUInt16(_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].loops);
                            devListItem.dev_template = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dev_template;
                            if (devListItem.dev_template == null || devListItem.dev_template == "")
                            {
                                devListItem.dev_template = CltHpl.template;
                            }
                            else
                            {
                                string _pathtemp = Path.Combine(new_pathSaveUserProject, devListItem.dev_template);
                                CsvTemplateInfo(devListItem.dev_template, _pathtemp);
                            }
                            // A device template absent from _dictionary_Device[projectname] falls
                            // to the pass-through rule below.
                            if (_Project_Gateway._dictionary_Device[projectname].ContainsKey(devListItem.dev_template))
                            {
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId.Count != _Project_Gateway._dictionary_Device[projectname][devListItem.dev_template]._message.Count)
                                {
                                    devListItem.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId;
                                }
                                else
                                {
                                    List<string> dataListStr = new List<string> { "ParaAll", };
                                    devListItem.dataListId = dataListStr;
                                }
                                if (CltHpl.devList == null) CltHpl.devList = new List<DevListItem>();
                                CltHpl.devList.Add(devListItem);
                            }
                            else
                            {
                                if (_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId.Count == 1 &&
                                    _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId[0] == "ParaAll")
                                {
                                    List<string> dataListStr = new List<string> { "ParaAll", };
                                    devListItem.dataListId = dataListStr;
                                }
                                else
                                {
                                    devListItem.dataListId = _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[sl[i]]._Gateway_port_list_device[devKey].dataListId;
                                }
                                if (CltHpl.devList == null) CltHpl.devList = new List<DevListItem>();
                                CltHpl.devList.Add(devListItem);
                            }

                        }
                        // One entry per enabled "h" port, keyed by its name.
                        string hplcJson = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(CltHpl));
                        hplcJson = "\"" + sl[i].ToString() + "\":" + hplcJson;
                        SendList.Add(iList++, hplcJson);

                        // Emptied for the next "h" port; the text already in SendList is
                        // unaffected.
                        if (CltHpl.devList == null) CltHpl.devList = new List<DevListItem>();
                        CltHpl.devList.Clear();
                        break;
                    // Ports of any other kind are ignored: they get no entry and leave iList
                    // unchanged.
                    default:
                        break;
                }
            }

            //转发部份
            Trans trans = new Trans();
            // transJson is rebuilt for each forwarding channel and only reaches the output through
            // SendList.
            string transJson = string.Empty;
            // One Trans instance is refilled for each forwarding channel of the gateway, in the
            // dictionary's enumeration order. Each channel yields one SendList entry after all the
            // ports.
            foreach (string str3 in _DicTransTotal._DicTransTotal[projectname].Keys)
            {
                trans.on_off = _DicTransTotal._DicTransTotal[projectname][str3].on_off;
                trans.port = _DicTransTotal._DicTransTotal[projectname][str3].port;
                trans.proto = _DicTransTotal._DicTransTotal[projectname][str3].proto;
                trans.parlist = _DicTransTotal._DicTransTotal[projectname][str3].parlist;
                // Each configured variable becomes a VarListItem carrying its portId, devId and
                // custom value; its data ids are decided below.
                for (int i = 0; i < _DicTransTotal._DicTransTotal[projectname][str3].varList.Count; i++)
                {
                    VarListItem varListItem = new VarListItem();
                    varListItem.portId = _DicTransTotal._DicTransTotal[projectname][str3].varList[i].portId;
                    varListItem.devId = _DicTransTotal._DicTransTotal[projectname][str3].varList[i].devId;
                    varListItem.custom = _DicTransTotal._DicTransTotal[projectname][str3].varList[i].custom;

                    // Write_port turns portId into the key used in _Gateway_port_list, and the
                    // device is then looked up by devId.ToString().
                    string portName = _DeviceParaAnalysis.Write_port(varListItem.portId);
                    

                    // The count is compared with the device's own selected list, not its template.
                    // A channel that forwards as many ids as the device selects is written as
                    // ["ParaAll"]; a device selecting the single marker "ParaAll", or a port or
                    // device no longer in the gateway, has no count to compare, so the channel's
                    // ids are written as chosen.
                    if (!_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list.ContainsKey(portName) || !_Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portName]._Gateway_port_list_device.ContainsKey(varListItem.devId.ToString())
                        || _DicTransTotal._DicTransTotal[projectname][str3].varList[i].dataId.Count != _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portName]._Gateway_port_list_device[varListItem.devId.ToString()].dataListId.Count || _Project_Gateway._dic_GatewayInfo[projectname]._Gateway_port_list[portName]._Gateway_port_list_device[varListItem.devId.ToString()].dataListId.Contains("ParaAll"))
                    {
                        // Example: the device selects 5 ids and the channel forwards 3 → the 3 ids
                        // are written as chosen.
                        varListItem.dataId = _DicTransTotal._DicTransTotal[projectname][str3].varList[i].dataId;
                    }
                    else
                    {
                        // Example: the device selects a, b, c and the channel forwards 3 ids →
                        // ["ParaAll"]. Only counts are compared, as with the port devices.
                        List<string> dataListStr1 = new List<string> { "ParaAll", };
                        varListItem.dataId = dataListStr1;
                    }
                    // varList is created on first use, so a first channel without variables is
                    // serialized with varList still null.
                    if (trans.varList == null) trans.varList = new List<VarListItem>();
                    trans.varList.Add(varListItem);
                }
                // product must be non-null or Contains throws. For any product name containing
                // "GSM500", every channel is written with an empty varList, replacing the items
                // built above.
                string product = _Project_Gateway._dic_GatewayInfo[projectname]._basic.product;
                if (product.Contains("GSM500")) { trans.varList = new List<VarListItem>(); }
                transJson = ConvertStringToJson(Newtonsoft.Json.JsonConvert.SerializeObject(trans));
                // The entry is keyed by the channel's dictionary key, not by its port field.
                transJson = "\"" + str3 + "\":" + transJson;
                SendList.Add(iList++, transJson);
                // Clearing only when the source channel had variables keeps the next channel from
                // inheriting these items. For "GSM500" the list cleared is the fresh empty one.
                if (_DicTransTotal._DicTransTotal[projectname][str3].varList.Count != 0) trans.varList.Clear();
            }

            // Example: header H and entries A, B give "{H,A,B}". The comma after H joins it to the
            // first entry, and the loop puts commas only between entries.
            string cltText = "{" + str + ",";
            for (int i = 0; i < SendList.Count; i++)
            {
                if (i == SendList.Count - 1)
                    cltText += SendList[i];
                else
                    cltText = cltText + SendList[i] + ",";
            }
            cltText += "}";
            // The joined text passes through ConvertStringToJson once more before being written.
            cltText = ConvertStringToJson(cltText);
            // The fixed file name is joined with a backslash rather than Path.Combine, so the path
            // format is Windows-specific.
            string pathSaveFile = new_pathSaveUserProject + "\\CLT.json";
            WriteJsonFile(pathSaveFile, cltText);
            // The "_AUTO" branches above set Sign_Self. When it is set, the header and the
            // collected SelfModbus blocks are wrapped in braces and written to AUTOPROBE.json. The
            // flag is then cleared, so a later export starts without it.
            if(Sign_Self)
            {
                string pathSaveFile1 = new_pathSaveUserProject + "\\AUTOPROBE.json";
                MessageSelf = "{" + MessageSelf + "}";
                WriteJsonFile(pathSaveFile1, MessageSelf);
                Sign_Self = false;
            }

            // Callers get only the header fragment; the port and forwarding fragments exist only
            // in the written file.
            return str;
        }
    }
}
