/*
 * Defines the in-memory model of gateway projects. Each project, keyed by its header's confName,
 * holds header and basic info plus a dictionary of named ports, and each port holds its settings
 * and a dictionary of devices with lists of data IDs. Project_Gateway owns the top-level
 * dictionaries and offers add, remove, read and write methods that walk this path by key. A
 * project must therefore be created with Create_projct_Gateway_Info before any port call, and a
 * port must exist before any device call. Port settings move in and out as flat string arrays
 * whose index order is fixed and shared by the save, get and add methods. A second dictionary,
 * _dictionary_Device, keys device parameter lists by gateway name and device name, separately from
 * the project tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WindowsFormsApp2.Dictory;
using System.Windows.Forms;
using WindowsFormsApp2;
namespace WindowsFormsApp2
{
    namespace Dictory
    {
        /// <summary>
        /// Stores seven network and retry settings exactly as the strings passed in, with no
        /// parsing or checks.
        /// </summary>
        public class Gateway_port_info_mess
        {
            public string IP;
            public string port;
            public string Subnet_mask;
            public string uptime;
            public string repeat_count;
            public string repeat_waittime;
            public string style;
            public Gateway_port_info_mess(string IP, string port, string Subnet_mask, string uptime, string repeat_count, string repeat_waittime, string style)
            {
                this.IP = IP;
                this.port = port;
                this.Subnet_mask = Subnet_mask;
                this.uptime = uptime;
                this.repeat_count = repeat_count;
                this.repeat_waittime = repeat_waittime;
                this.style = style;
            }
        }
        /// <summary>
        /// Settings for one port of a gateway, plus the devices on that port keyed by device ID;
        /// most values are kept as strings, and only on_off, saveMsg, dataAnalyse and saveData are
        /// booleans.
        /// </summary>
        public class Gateway_port_list
        {
            public string name;
            public bool on_off;
            public string basic_2;
            public string basic_3;
            public string basic_4;
            public string basic_5;
            public string basic_6;
            public string customize;
            public string proto;
            public string protoConfFile;
            public string gapTimer;
            public string waitTimer;
            public string reSend;
            public bool saveMsg;
            public string dirMsgLog;
            public bool dataAnalyse;
            public bool saveData;
            public string saveGap;
            public string IP;
            public string Port;
            public string template;//协议
            public string maxreg;
            /// <summary>
            /// Save_Gateway_Serial_port sets this to -1 whenever proto is not "CMPMode"; otherwise
            /// it is parsed from the 23rd message element.
            /// </summary>
            public int CPMData_Source;
            /// <summary>
            /// The constructor replaces this with the caller's dictionary, so the caller and this
            /// port share one instance and entries added through either are seen by both.
            /// </summary>
            public Dictionary<string, Gateway_port_list_device> _Gateway_port_list_device = new Dictionary<string, Gateway_port_list_device>();
            /// <summary>
            /// Parameters follow the same order as message indices 0 to 22 in
            /// Add_Gateway_Serial_port; on_off is the only one still parsed here, while the other
            /// three flags arrive already converted.
            /// </summary>
            public Gateway_port_list(string name,
            string on_off,
            string basic_2,
            string basic_3,
            string basic_4,
            string basic_5,
            string basic_6,
            string customize,
            string proto,
            string protoConfFile,
            string gapTimer,
            string waitTimer,
            string reSend,
            bool saveMsg,
            string dirMsgLog,
            bool dataAnalyse,
            bool saveData,
            string saveGap,
            string IP,
            string Port,
            string template,
            string maxreg, int CPMData_Source, Dictionary<string, Gateway_port_list_device> _Gateway_port_list_device)
            {
                this.name = name;
                // Only the exact strings "True" and "true" give true; "TRUE", "1", null or
                // anything else gives false.
                this.on_off = on_off == "True" ? true : on_off == "true" ? true : false;
                this.basic_2 = basic_2;
                this.basic_3 = basic_3;
                this.basic_4 = basic_4;
                this.basic_5 = basic_5;
                this.basic_6 = basic_6;
                this.customize = customize;
                this.proto = proto;
                this.protoConfFile = protoConfFile;
                this.gapTimer = gapTimer;
                this.waitTimer = waitTimer;
                this.reSend = reSend;
                this.saveMsg = saveMsg;
                this.dirMsgLog = dirMsgLog;
                this.dataAnalyse = dataAnalyse;
                this.saveData = saveData;
                this.saveGap = saveGap;
                this.IP = IP;
                this.Port = Port;
                this.template = template;
                this.maxreg = maxreg;
                this.CPMData_Source = CPMData_Source;
                this._Gateway_port_list_device = _Gateway_port_list_device;
            }
        }
        /// <summary>
        /// One device on a port; dataListId is stored by reference and grows or shrinks through
        /// Add_projct_Device_list and Remove_Gateway_device_para.
        /// </summary>
        public class Gateway_port_list_device
        {
            public string devId;
            public string devName;
            public string serial;
            public string addr;
            public string loops;
            public string dev_template;
            public List<string> dataListId;
            public Gateway_port_list_device(string devId,
               string devName,
               string serial,
               string addr,
               string loops,
               string dev_template, List<string> dataListId)
            {
                this.devId = devId;
                this.devName = devName;
                this.serial = serial;
                this.addr = addr;
                this.loops = loops;
                this.dev_template = dev_template;
                this.dataListId = dataListId;
            }
        }
        class JsonAnalysis
        {
            /// <summary>
            /// Opens the JSON file at a fixed path on every call, parses the whole file into a
            /// JObject and returns the value under key as text. A string value comes back without
            /// quotes, and an object or array comes back as its JSON text. The cast throws if the
            /// root is not an object, and a missing file throws from File.OpenText.
            /// </summary>
            public static string Readjson(string key)
            {
                // Path to our JSON file
                string file = "D://testJson.json";
                // Open the JSON file

                using (StreamReader sr = File.OpenText(file))
                {
                    using (JsonTextReader reader = new JsonTextReader(sr))
                    {
                        // And read its contents to a root JObject object
                        JObject root = (JObject)JToken.ReadFrom(reader);

                        // A missing key makes the indexer return null, so ToString then throws
                        // NullReferenceException instead of returning an empty value.
                        return root[key].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Dic_Project has no initializer, so it is null until something assigns it.
        /// </summary>
        public class ProjectTotal
        {
            public string ProjectName;//工程名称
            public Dictionary<string, Project_Gateway_Info> Dic_Project;
        }
        /// <summary>
        /// Root of the project tree: every port and device method here indexes _dic_GatewayInfo
        /// first, so an unknown project name throws KeyNotFoundException.
        /// </summary>
        public class Project_Gateway
        {//把每一个project都建一个对象，保存端口代笔
            public Dictionary<string, Project_Gateway_Info> _dic_GatewayInfo = new Dictionary<string, Project_Gateway_Info>();
            /// <summary>
            /// Keyed first by gateway name, then by device name. Create_projct_Device and
            /// Add_Gateway_device_para only add inside an existing outer entry, so the gateway key
            /// must be in this dictionary before either is called.
            /// </summary>
            public Dictionary<string, Dictionary<string, Device_parameter_list>> _dictionary_Device = new Dictionary<string, Dictionary<string, Device_parameter_list>>();
            /// <summary>
            /// Wraps the header, basic info and port dictionary in a Project_Gateway_Info and files
            /// it under _HeadInfo.confName. A confName already present throws ArgumentException,
            /// and a null one throws ArgumentNullException.
            /// </summary>
            public void Create_projct_Gateway_Info(HeadInfo _HeadInfo, Basic _Basic, Dictionary<string, Gateway_port_list> _Gateway_port_list)
            {
                Project_Gateway_Info _info = new Project_Gateway_Info(_HeadInfo,_Basic, _Gateway_port_list);
                _dic_GatewayInfo.Add(_HeadInfo.confName, _info);
            }
            /// <summary>
            /// Overwrites an existing port's fields in place from message, reading elements in the
            /// same order Get_Gateway_Serial_port writes them. It needs at least 22 elements, or 23
            /// when proto is "CMPMode". Nothing is created here, so the project and port must
            /// already exist.
            /// </summary>
            public void Save_Gateway_Serial_port(String Name_porject, String Name_Gateway_port_list, String[] message)
            {
                int i = 0;
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].name = message[i++];
                // i is advanced separately after the ternary because message[i] is read twice in
                // the comparison; the four boolean fields accept only "True" or "true" as true.
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].on_off = message[i] == "True" ? true : message[i] == "true" ? true : false; i++;
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_2 = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_3 = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_4 = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_5 = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_6 = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].customize = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].proto = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].protoConfFile = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].gapTimer = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].waitTimer = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].reSend = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveMsg = message[i] == "True" ? true : message[i] == "true" ? true : false; i++;
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].dirMsgLog = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].dataAnalyse = message[i] == "True" ? true : message[i] == "true" ? true : false; i++;
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveData = message[i] == "True" ? true : message[i] == "true" ? true : false; i++;
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveGap = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].IP = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].Port = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].template = message[i++];
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].maxreg = message[i++];
                // proto was just set from message[8], so this tests the new value. Example: proto
                // "CMPMode" with message[22] "3" gives CPMData_Source 3; any other proto gives -1,
                // and message[22] is never read. Convert.ToInt16 throws on non-numeric text or on
                // values outside -32768..32767, and null gives 0.
                if (_dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].proto == "CMPMode")
                    _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].CPMData_Source = Convert.ToInt16(message[i++]);
                else
                    _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].CPMData_Source = -1;
            }
            /// <summary>
            /// Flattens an existing port into 23 strings in the fixed order used by
            /// Save_Gateway_Serial_port and Add_Gateway_Serial_port. Booleans become "True" or
            /// "False" through bool.ToString, which the parsers read back as true and false.
            /// CPMData_Source -1 becomes "-1", so the array round-trips through Add. The device
            /// dictionary is not included.
            /// </summary>
            public string[] Get_Gateway_Serial_port(String Name_porject, String Name_Gateway_port_list)
            {
                int i = 0;
                string[] message = new string[23];
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].name;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].on_off.ToString();
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_2;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_3;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_4;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_5;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].basic_6;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].customize;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].proto;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].protoConfFile;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].gapTimer;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].waitTimer;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].reSend;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveMsg.ToString();
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].dirMsgLog;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].dataAnalyse.ToString();
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveData.ToString();
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].saveGap;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].IP;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].Port;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].template;
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].maxreg;
                // Always written as element 22, even when the port is not in CMPMode.
                message[i++] = _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list].CPMData_Source.ToString();
                return message;
            }
            /// <summary>
            /// Builds a new port from a 23-element message and adds it to an existing project under
            /// Name_Gateway_port_list. Unlike Save_Gateway_Serial_port, this always parses
            /// message[22] with Convert.ToInt16 whatever proto is, so that element must hold a
            /// number such as "-1". The passed device dictionary is stored by reference.
            /// </summary>
            public void Add_Gateway_Serial_port(String Name_porject, String Name_Gateway_port_list, string[] message, Dictionary<string, Gateway_port_list_device> _Gateway_port_list_device)
            {
                Gateway_port_list _Gateway_port_list = new Gateway_port_list(message[0],
                message[1],
                message[2],
                message[3],
                message[4],
                message[5],
                message[6],
                message[7],
                 message[8],
                  message[9],
                   message[10],
                    message[11],
                     message[12],
                      message[13] == "True" ? true : message[13] == "true" ? true : false,
                       message[14],
                        message[15] == "True" ? true : message[15] == "true" ? true : false,
                        message[16] == "True" ? true : message[16] == "true" ? true : false,
                         message[17],
                          message[18],
                           message[19],
                            message[20],
                            message[21],

                            Convert.ToInt16(message[22]),
                            _Gateway_port_list_device
                );
                // The dictionary key and the port's name field (message[0]) are set independently
                // and can differ; adding a key that already exists throws ArgumentException.
                _dic_GatewayInfo[Name_porject]._Gateway_port_list.Add(Name_Gateway_port_list, _Gateway_port_list);
            }
            /// <summary>
            /// Dictionary.Remove returns false for an unknown port name and the result is ignored,
            /// so removing a missing port does nothing; an unknown project still throws.
            /// </summary>
            public void Remove_Gateway_Serial_port(String Name_porject, String Name_Gateway_port_list)
            {
                _dic_GatewayInfo[Name_porject]._Gateway_port_list.Remove(Name_Gateway_port_list);
            }
            /// <summary>
            /// Creates a device from message[0] to message[5] and adds it under ID_deivce_basic in
            /// an existing port's device dictionary; a duplicate ID throws ArgumentException. The
            /// key is set separately from devId (message[0]).
            /// </summary>
            public void Add_Gateway_device_basic(String Name_porject, String Name_Gateway_port_list, String ID_deivce_basic, string[] message, List<string> dataListId)
            {
                Gateway_port_list_device _Gateway_port_list_device = new Gateway_port_list_device(message[0],
                               message[1],
                               message[2],
                               message[3],
                               message[4],
                               message[5], dataListId
                               );

                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list]._Gateway_port_list_device.Add(ID_deivce_basic, _Gateway_port_list_device);
            }
            /// <summary>
            /// Does nothing when the device ID is absent, but the project and port must exist.
            /// </summary>
            public void Remove_Gateway_device_basic(String Name_porject, String Name_Gateway_port_list, String ID_deivce_basic)
            {
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list]._Gateway_port_list_device.Remove(ID_deivce_basic);
            }
            /// <summary>
            /// Adds device parameters under gatewayname and Name_Device in _dictionary_Device. It
            /// throws KeyNotFoundException if the gateway entry is missing and ArgumentException if
            /// the device name is already there.
            /// </summary>
            public void Create_projct_Device(String gatewayname, String Name_Device, Dictionary<string, Device_message> _Device_message, String DevicePara)
            {
                Device_parameter_list _Device_parameter_list = new Device_parameter_list(_Device_message,DevicePara);
                _dictionary_Device[gatewayname].Add(Name_Device, _Device_parameter_list);
            }
            /// <summary>
            /// Removing an absent device does nothing, but an absent gateway name throws.
            /// </summary>
            public void Remove_projct_Device(String gatewayname, String Name_Device)
            {
                _dictionary_Device[gatewayname].Remove(Name_Device);
            }

            /// <summary>
            /// Created with each Project_Gateway; its Dic_Project still starts null.
            /// </summary>
            public ProjectTotal projectTotal = new ProjectTotal();
            /// <summary>
            /// Appends a data ID name to the device's dataListId; duplicates are allowed, and each
            /// call adds another entry.
            /// </summary>
            public void Add_projct_Device_list(String Name_porject, String Name_Gateway_port_list, String Name_deivce_basic, string name)
            {
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list]._Gateway_port_list_device[Name_deivce_basic].dataListId.Add(name);
            }
            /// <summary>
            /// Builds a Device_message from the first ten message elements and adds it under
            /// Name_Device_para in that device's _message inside _dictionary_Device; both the
            /// gateway and the device entries must already exist.
            /// </summary>
            public void Add_Gateway_device_para(String gatewayname, String Name_Device, String Name_Device_para, string[] message)
            {
                Device_message _Device_message = new Device_message(message[0],//序号
                message[1],//名称
                message[2],//小数点
                message[3],//单位
                message[4],//低网络读取
                message[5],//高网络读取
                message[6],//反向数据寄存器高度
                message[7],//寄存器地址
                message[8],//读取模式
                message[9]);
                _dictionary_Device[gatewayname][Name_Device]._message.Add(Name_Device_para, _Device_message);
            }
            /// <summary>
            /// Works on the project tree, not on _dictionary_Device: it removes one name from the
            /// device's dataListId. List.Remove drops only the first match and does nothing if the
            /// name is absent.
            /// </summary>
            public void Remove_Gateway_device_para(String Name_porject, String Name_Gateway_port_list, String Name_deivce_basic, string name)
            {
                _dic_GatewayInfo[Name_porject]._Gateway_port_list[Name_Gateway_port_list]._Gateway_port_list_device[Name_deivce_basic].dataListId.Remove(name);
            }
            /// <summary>
            /// Checks only the direct children of node, not deeper levels. It returns the first
            /// child whose Text matches name exactly, using a case-sensitive ordinal comparison, or
            /// null when none matches.
            /// </summary>
            public TreeNode FindNode(TreeNode node, string name)
            {
                foreach (TreeNode tnChild in node.Nodes)
                {
                    if (string.Equals(tnChild.Text, name))
                    {
                        return tnChild;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Holds one project's header, basic info and port dictionary. The initializers create
        /// defaults that the constructor at once replaces with the passed references, so changes
        /// made through the caller's objects show up here.
        /// </summary>
        public class Project_Gateway_Info
        {
            public Dictionary<string, Gateway_port_list> _Gateway_port_list = new Dictionary<string, Gateway_port_list>();
            public HeadInfo _headinfo = new HeadInfo();
            public Basic _basic = new Basic();
            public Project_Gateway_Info(HeadInfo _HeadInfo, Basic _Basic, Dictionary<string, Gateway_port_list> _Gateway_port_list)
            {
                _headinfo = _HeadInfo;
                _basic = _Basic;
                this._Gateway_port_list = _Gateway_port_list;
            }

        }

        /// <summary>
        /// Holds flags and small values in one object; a fresh instance starts with every bool
        /// false except sign_aport100, which starts true, every string empty, both ints zero and
        /// dic_pathgateway empty.
        /// </summary>
        public class signtotal
        {//标记位
            public bool ReadHeart = false;
            public bool ReadInfo = false;
            public int GetMessageFailed = 0;
            public bool sign_deletetran = false;
            public bool sign_modify_device_info = false;
            public string port_name = string.Empty;
            public string saveTempToGateway = string.Empty;
            public bool cleardictionary = false;
            public string TemplateName = string.Empty;
            public int PortStyle = 0;
            public bool sign_aport100 = true;
            public bool sign_stop_project_loading = false;
            public bool signCommStyle = false;
            public Dictionary<string, string> dic_pathgateway = new Dictionary<string, string>();
            public string path_gateway = string.Empty;
            public bool createProject = false;//新建工程或打开工程
        }
        /// <summary>
        /// Plain data holder whose fields keep their type defaults, null or 0, until assigned.
        /// </summary>
        public class SelfInfo
        {
            public string devName;
            public int addr;
            public string serial;
            public int loops;
            public int SoftVersion;
            public int Softcodde;
            public int State;
            public int devId;
            public string template;
        }

        /// <summary>
        /// confName is the key Create_projct_Gateway_Info uses for the project in _dic_GatewayInfo,
        /// so it must be non-null and unique per project.
        /// </summary>
        public class HeadInfo
        {
            // 项目名
            public string confName { get; set; }
            // 配置文件版本号
            public string confVer { get; set; }
            // 创建时间
            public string confCreate { get; set; }
            // 修改时间
            public string confModify { get; set; }
            public string projectName { get; set; }
        }

        /// <summary>
        /// Project-level descriptive values, all kept as strings with no parsing or checks,
        /// including the UTC offset.
        /// </summary>
        public class Basic
        {
            // 项目名称
            public string name { get; set; }
            // 项目位置
            public string location { get; set; }
            // 产品型号
            public string product { get; set; }
            // 主机序列号
            public string serial { get; set; }
            // 国家代码
            public string country { get; set; }
            // 时差，相对UTC
            public string utc { get; set; }
            // bootloader版本号
            public string verBootload { get; set; }
            // App版本号
            public string verAapp { get; set; }
            // 订单特性码
            public string orderSN { get; set; }
        }

        /// <summary>
        /// This and the interface settings classes below are plain property bags with no
        /// validation, and each has an on_off enable flag.
        /// </summary>
        public class Eth
        {
            // 使能
            public bool on_off { get; set; }
            // 路由
            public string gateway { get; set; }
            // MAC
            public string mac { get; set; }
            // IP
            public string ip { get; set; }
            // 子网掩码
            public string mask { get; set; }
            // DHCP使能
            public bool dhcp { get; set; }
        }

        /// <summary>
        /// baud, dataBits and pority are ints and stop is a float, so fractional stop-bit values
        /// can be held; no range is enforced.
        /// </summary>
        public class Rs485
        {
            // 使能
            public bool on_off { get; set; }
            // 波特率
            public int baud { get; set; }
            // 数据位
            public int dataBits { get; set; }
            // 校验
            public int pority { get; set; }
            // 停止位
            public float stop { get; set; }
        }

        public class Lora
        {
            // 使能
            public bool on_off { get; set; }
            // 频率，MHz
            public float freq { get; set; }
            // 扩频因子
            public int sf { get; set; }
            // 带宽
            public int bw { get; set; }
        }

        public class Hplc
        {
            // 使能
            public bool on_off { get; set; }
            // 台区识别秘钥
            public string netPass { get; set; }
            // 增益
            public int tralevel { get; set; }
            // 载波参数
            public int carrier { get; set; }
        }

        public class GSM
        {
            // 使能
            public bool on_off { get; set; }
            // 路由
            public string gateway { get; set; }
            // IP
            public string ip { get; set; }
            // MAC
            public string mac { get; set; }
            // 子网掩码
            public string mask { get; set; }
            // APN接入点
            public string apn { get; set; }
            // 接入点用户名
            public string apn_name { get; set; }
            // 接入点密码
            public string apn_password { get; set; }
        }

        public class WIFI
        {
            // 使能
            public bool on_off { get; set; }
            // 模式
            public string mode { get; set; }
            // 无线局域网标识
            public string ssid { get; set; }
            // 密码
            public string password { get; set; }
            // 路由
            public string gateway { get; set; }
            // IP
            public string ip { get; set; }
            // 子网掩码
            public string mask { get; set; }
            // DHCP使能
            public bool dhcp { get; set; }
        }

        /// <summary>
        /// Pairs a HeadInfo and a Basic, the same two parts, besides its ports, that a
        /// Project_Gateway_Info is built from.
        /// </summary>
        public class Root
        {
            // 工程信息
            public HeadInfo headInfo { get; set; }
            // 项目信息
            public Basic basic { get; set; }
        }

    }

}
