using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// 设备数据信息通道
    /// </summary>
   public class Device_parameter_list
    {
        /// <summary>
        /// 设备多通道的数据信息
        /// </summary>
        public Dictionary<string, Device_message> _message = new Dictionary<string, Device_message>();
        public string DevicePara = string.Empty;
        /// <summary>
        /// Keeps the caller's dictionary itself rather than a copy, so later changes made through
        /// either reference are seen by both.
        /// </summary>
        public Device_parameter_list(Dictionary<string, Device_message> _message, string DevicePara)
        {
            this._message = _message;
            this.DevicePara = DevicePara;

        }
    }
    /// <summary>
    /// 单个通道的数据信息
    /// </summary>
    public class Device_message
    {
        /// <summary>
        /// 通道名称
        /// </summary>
        public string data_name;
        /// <summary>
        /// 单位
        /// </summary>
        public string unit;
        /// <summary>
        /// 地址
        /// </summary>
        public string reg_add;
        /// <summary>
        /// 读取类型
        /// </summary>
        public string reg_type;
        /// <summary>
        /// 大小端
        /// </summary>
        public string endian;
        /// <summary>
        /// 小数位
        /// </summary>
        public string dcm;
        /// <summary>
        /// 系数
        /// </summary>
        public string k;
        /// <summary>
        /// 功能码
        /// </summary>
        public string fun_num;
        /// <summary>
        /// 计算方式
        /// </summary>
        public string calc;
        /// <summary>
        /// 类型（遥测数/参/状/附/遥信/遥控/遥调/遥脉）
        /// </summary>
        public string style;

        /// <summary>
        /// Ten positional strings of one type, so swapping two arguments still compiles. The order
        /// is data_name, unit, reg_add, reg_type, endian, dcm, k, fun_num, calc, style.
        /// </summary>
        public Device_message(string data_name, string unit, string reg_add, string reg_type, string endian, string dcm, string k, string fun_num, string calc, string style)
        {
            this.data_name = data_name;
            this.unit = unit;
            this.reg_add = reg_add;
            this.reg_type = reg_type;
            this.endian = endian;
            this.dcm = dcm;
            this.k = k;
            this.fun_num = fun_num;
            this.calc = calc;
            this.style = style;
        }
    }
}
