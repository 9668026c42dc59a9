using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// Holds every open project. Both dictionaries are keyed by project name and are filled and
    /// emptied together. _dictionary_Device also holds the shared "templates" library that the form
    /// reads.
    /// </summary>
    public class Project_Gateway
    {
        /// <summary>
        /// 两层
        /// FileName  ，设备信息
        /// </summary>
        public Dictionary<string, Gateway_info> _dic_GatewayInfo = new Dictionary<string, Gateway_info>();
        /// <summary>
        /// DeviceParaList      MODEL文件   --->数据库 templates
        ///                     string  设备名称
        ///                     Device_parameter_list
        /// </summary>
        public Dictionary<string, Dictionary<string, Device_parameter_list>> _dictionary_Device = new Dictionary<string, Dictionary<string, Device_parameter_list>>();

        /// <summary>
        /// 增加工程文件名
        /// </summary>
        /// <param name="pro_name">工程文件中增加工程文件名</param>
        /// <returns> 0 为增加 1 不增加 </returns>
        public int Add_Project_Gateway(string pro_name)
        {
            // A fresh Project_Gateway_ supplies the empty port list and template map. On a
            // duplicate name it is discarded and nothing is replaced.
            Project_Gateway_ _Gateway_Info = new Project_Gateway_();
            if (_dic_GatewayInfo.ContainsKey(pro_name) == false)
            {
                _dic_GatewayInfo.Add(pro_name, _Gateway_Info._Gateway_info);
                _dictionary_Device.Add(pro_name, _Gateway_Info._Device_Para);
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// 删除工程文件名以及下面的所有信息
        /// </summary>
        /// <param name="pro_name">工程文件名</param>
        public void Remove_Project_Gateway(string pro_name)
        {
            // Either key may be absent, so removing an unknown project does nothing.
            if(_dic_GatewayInfo.ContainsKey(pro_name))
            {
                _dic_GatewayInfo.Remove(pro_name);
            }

            if (_dictionary_Device.ContainsKey(pro_name))
            {
                _dictionary_Device.Remove(pro_name);
            }
        }

        #region 对串口进行操作
        /// <summary>
        /// 增加串口模块
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        /// <param name="para">串口参数</param>
        public void Add_Gateway_Serial_port(string file_name,string port_name,string [] para,
            Dictionary<string, Gateway_port_list_device> _dic_device)
        {
            // Reads para[1]-para[5] and para[7]-para[11]. para[0] is the port name and para[6] is
            // not read. The project must exist, and a duplicate port_name makes Dictionary.Add
            // throw. Convert.ToInt32 throws on non-numeric port text.
            Gateway_port_list port_msg = new Gateway_port_list();
            port_msg.name = port_name;
            port_msg.bus = para[1];
            port_msg.baud = para[2];
            port_msg.datBit = para[3];
            port_msg.check = para[4];
            port_msg.stopBit = para[5];
            port_msg.proto = para[7];
            port_msg.ip = para[8];
            port_msg.port = Convert.ToInt32( para[9]);
            port_msg.mac = para[10];
            port_msg.template = para[11];
            // The port keeps the caller's device dictionary, not a copy.
            port_msg._Gateway_port_list_device = _dic_device;
            port_msg.on_off = false;

            _dic_GatewayInfo[file_name]._Gateway_port_list.Add(port_name, port_msg);
        }

        /// <summary>
        /// 删除串口模块
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        public void Remove_Gateway_Serial_port(string file_name,string port_name)
        {
            // An unknown port name does nothing; an unknown project throws.
            _dic_GatewayInfo[file_name]._Gateway_port_list.Remove(port_name);
        }

        /// <summary>
        /// Uses the same index layout as Add_Gateway_Serial_port. The name, the device list and
        /// on_off are left as they are.
        /// </summary>
        public void Save_Gateway_Serial_port(string file_name, string port_name, string[] para)
        {
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].bus = para[1];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].baud = para[2];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].datBit = para[3];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].check = para[4];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].stopBit = para[5];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].proto = para[7];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].ip = para[8];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].port = Convert.ToInt32(para[9]);
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].mac = para[10];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].template = para[11];
        }

        /// <summary>
        /// 修改通道开关，来记忆资源释放
        /// </summary>
        /// <param name="file_name">工程名</param>
        /// <param name="port_name">通道名</param>
        /// <param name="bl">True，强制打开，否则关闭</param>
        public void Mody_Gateway_Serial_port_On_OFF(string file_name,string port_name,bool bl)
        {
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].on_off = bl;
        }

        /// <summary>
        /// 获取通道资源
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        /// <returns></returns>
        public string [] Get_Gateway_Serial_port(string file_name, string port_name)
        {
            // Returns 11 entries in a different layout from the input array: proto is at 6, ip at
            // 7, port at 8, mac at 9 and template at 10. Add and Save read each of these one index
            // later.
            string[] para = new string[11];
            para[0] = port_name;
            para[1] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].bus;
            para[2] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].baud ;
            para[3] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].datBit ;
            para[4] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].check ;
            para[5] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].stopBit ;
            para[6] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].proto;
            para[7] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].ip ;
            para[8] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].port.ToString();
            para[9] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].mac;
            para[10] = _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].template;
            return para;
        }

        /// <summary>
        /// 增加模块设备
        /// </summary>
        /// <param name="file_name">工程文件</param>
        /// <param name="port_name">串口名</param>
        /// <param name="device_str">设备id唯一</param>
        /// <param name="para">
        ///     0   ID，
        ///     1   设备名称，
        ///     2   协议 ，
        ///     3   采集频率 秒
        ///     4   超时秒
        ///     5   检测工作是否异常 0正常，1异常
        /// </param>
        /// <param name="dataListId">参数名</param>
        public void Add_Gateway_device_basic(string file_name,string port_name,string device_str,string [] para,List<string> dataListId)
        {
            // device_str must be unique on the port or Add throws. dev_template starts empty, so
            // the port template applies until one is chosen for the device.
            Gateway_port_list_device device_msg = new Gateway_port_list_device();
            device_msg.id = para[0];
            device_msg.devName = para[1];
            device_msg.proto  = para[2];
            device_msg.gatherHz = para[3];
            device_msg.Timeout  = para[4];
            device_msg.work = para[5];
            device_msg.dataListId = dataListId;
            device_msg.dev_template = "";
            // Every device or parameter change in this class clears on_off. Callers that need it
            // set must set it afterwards.
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].on_off = false;
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device.Add(device_str, device_msg);
        }

        public void Save_Gateway_device_basic(string file_name, string port_name, string device_str, string[] para, List<string> dataListId)
        {
            // Replaces the dataListId reference with the caller's list and keeps dev_template.
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].id = para[0];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].devName = para[1];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].proto = para[2];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].gatherHz = para[3];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].Timeout = para[4];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].work = para[5];
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].dataListId = dataListId;
        }


        /// <summary>
        /// 删除设备信息
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        /// <param name="device_str">设备id</param>
        public void Remove_Gateway_device_basic(string file_name, string port_name, string device_str)
        {
            // Removing an unknown device id does nothing beyond clearing on_off.
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].on_off = false;
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device.Remove(device_str);
        }

        #endregion

        #region 参数修改

        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        /// <param name="device_str">设备id唯一</param>
        /// <param name="para_str">参数名str</param>
        public void Add_Gateway_device_para(string file_name,string port_name,string device_str,string para_str)
        {
            // Duplicates are not checked, so the same name can be added twice.
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].dataListId.Add(para_str);
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].on_off = false;
        }
        /// <summary>
        /// 删除参数
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="port_name">串口名</param>
        /// <param name="device_str">设备id</param>
        /// <param name="para_str">参数名</param>
        public void Remove_Gateway_device_para(string file_name, string port_name, string device_str, string para_str)
        {
            // List.Remove drops only the first matching name and ignores a name that is not
            // present.
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name]._Gateway_port_list_device[device_str].dataListId.Remove(para_str);
            _dic_GatewayInfo[file_name]._Gateway_port_list[port_name].on_off = false;
        }
        #endregion

        #region 模板操作
        /// <summary>
        /// 在工程中增加模板
        /// ***** 模板信息来源 数据库
        /// </summary>
        /// <param name="file_name">工程文件名</param>
        /// <param name="device_str">设备ID</param>
        /// <param name="DeviceParaList">模板信息</param>
        public void Add_Gateway_device(string file_name,string device_str,Device_parameter_list DeviceParaList)
        {
            // Throws if device_str is already present for the project.
            _dictionary_Device[file_name].Add(device_str, DeviceParaList);
        }
        /// <summary>
        /// 在工程中删除设备
        /// </summary>
        /// <param name="file_name">工程名</param>
        /// <param name="device_str">设备id</param>
        public void Remove_projct_Device(string file_name,string device_str)
        {
            
            // The entry is dropped only when no device of the project still reports this id.
            // Callers must therefore remove the device from its port first.
            List<string> dev = _dic_GatewayInfo[file_name].Get_all_devId();
            if (!dev.Contains(device_str))
            {
                if (_dictionary_Device[file_name].ContainsKey(device_str))
                {
                    _dictionary_Device[file_name].Remove(device_str);
                }
            }
            
        }
        #endregion

    }



}
