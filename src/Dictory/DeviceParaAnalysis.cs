using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// Converts template rows between stored codes and the text shown in grids and CSV files.
    /// </summary>
    public class DeviceParaAnalysis
    {
        private Dictionary<string, UInt16> RegType = new Dictionary<string, UInt16>()
        {
            {"R", 1 },
        };
        /// <summary>
        /// 大小端数据
        /// 需要解释数据的时候使用使用
        /// </summary>
        private Dictionary<string, UInt16> Endian = new Dictionary<string, UInt16>()
        {
            {"低字节",0 },
            {"大端",1 },
            {"高字节",2 },
            {"小端",3 }
            
        };

        /// <summary>
        /// Builds the 14 grid columns for one parameter. A reg_type, endian or style code with no
        /// matching case leaves that column null. Column 13 is always empty.
        /// </summary>
        public string[] Analysis_Modbus(Device_data_list _device_data)
        {
            string[] str = new string[14];
            str[0] = _device_data.id;
            str[1] = _device_data.data_name;
            str[2] = _device_data.use_flg;
            str[3] = _device_data.unit;
            str[4] = _device_data.reg_add ;
            switch(_device_data.reg_type)
            {
                case (ushort)Msg_RegType.Read_Value:
                    str[5] = "R";
                    break;
            }

            switch (_device_data.endian)
            {
                case (ushort)Msg_Endian.Low_Byte:
                    str[6] = "低字节";
                    break;
                case (ushort)Msg_Endian.Big_end:
                    str[6] = "大端";
                    break;
                case (ushort)Msg_Endian.High_Byte:
                    str[6] = "高字节";
                    break;
                case (ushort)Msg_Endian.Small_endian:
                    str[6] = "小端";
                    break;
            }

            str[7] = _device_data.dcm;
            str[8] = _device_data.k;
            str[9] = _device_data.fun_num;
            str[10] = _device_data.calc;

            switch (_device_data.style)
            {
                case (ushort)Msg_Style.UINt16:
                    str[11] = "无符号16位";
                    break;
                case (ushort)Msg_Style.INT16:
                    str[11] = "有符号16位";
                    break;
                case (ushort)Msg_Style.UINT32:
                    str[11] = "无符号32位";
                    break;
                case (ushort)Msg_Style.INT32:
                    str[11] = "有符号32位";
                    break;
                case (ushort)Msg_Style.FLOAT:
                    str[11] = "浮点数";
                    break;
            }
            str[12] = _device_data.info;
            str[13] = "";

            return str;
        }
        /// <summary>
        /// 数据库的设备 进行字典文件关系的重新链接
        /// </summary>
        /// <param name="_DeviceParaList"></param>
        /// <returns></returns>
        public Dictionary<string, Device_data_list> Build_Project_Model(Device_parameter_list _DeviceParaList)
        {
            // The result is a new dictionary, so adding or removing keys in it leaves the
            // template's deviceData unchanged.
            Dictionary<string, Device_data_list> dictionary = new Dictionary<string, Device_data_list>();
            foreach(string key in _DeviceParaList.deviceData.Keys)
            {
                dictionary.Add((key),_DeviceParaList.deviceData[(key)]);
            }
            return dictionary;
        }

        /// <summary>
        /// 通过字典型的参数保存进数据库
        /// </summary>
        /// <param name="_DeviceParaList">要保存的数据库信息</param>
        /// <param name="dic"></param>
        public void Save_device_Model(Db_Device_Info _db_device_info,Device_parameter_list _DeviceParaList, Dictionary<string, Device_data_list> dic)
        {
            Device_data_list _device_data_list;
            // Keys in dic overwrite or add entries, and keys found only in deviceData are kept.
            // The merged template is then saved.
            foreach (string key in dic.Keys)
            {
                _device_data_list = dic[key];
                _DeviceParaList.deviceData[key] = _device_data_list;
            }

            _db_device_info.Save_Device_Model(_DeviceParaList);
        }

        /// <summary>
        /// 将模板数据后转化为UI信息
        /// </summary>
        /// <param name="_DeviceParaList"></param>
        /// <returns>四层模块信息</returns>
        public List<string[]> Device_Modle_To_UI_Message(Device_parameter_list _DeviceParaList)
        {
            List<string[]> _DeviceParaUIMessage = new List<string[]>();
            foreach (string key in _DeviceParaList.deviceData.Keys)
            {
                _DeviceParaUIMessage.Add(Analysis_Modbus(_DeviceParaList.deviceData[key]));
            }

            return _DeviceParaUIMessage;
        }

        //按行处理
        public string[] Change_Device_Modle_To_UI_Message(Device_parameter_list _DeviceParaList,int id)
        {
            string[] _DeviceParaUIMessage;

            _DeviceParaUIMessage = new string[14];
            // The id, as text, must be a key of _message or the indexer throws.
            _DeviceParaUIMessage = Analysis_Modbus(_DeviceParaList._message[id.ToString()]);

            return _DeviceParaUIMessage;
        }



        /// <summary>
        /// This is the inverse of Port_NumToString: "3串口" gives 3. A name without 串口 makes
        /// Substring(0, -1) throw, and a non-numeric prefix makes Convert throw.
        /// </summary>
        public int  Port_StringToNum(string str)
        {
            int index = str.IndexOf("串口");

            string port_index = str.Substring(0,index);

            int num = Convert.ToInt32(port_index);
            return num;
        }

        public string Port_NumToString(int num)
        {
            return num.ToString() + "串口";
        }

        #region 编制参数解析


        
        /// <summary>
        /// 给文件参数形成csv文件进行参照
        /// </summary>
        /// <param name="arr">文件信息</param>
        /// <param name="_DeviceParaList">解析参数</param>
        /// <param name="len"></param>
        public void analysis_ModbusMessage(string[] arr, Device_parameter_list _DeviceParaList, int len,List<string> mod_erro)
        {
            // Fills deviceData from CSV lines. Data rows start at arr[2], and len - 4 rows are
            // read. Row i writes key (i + 1), which must already exist in deviceData. Example: len
            // 10 reads arr[2] to arr[7] into keys "1" to "6".
            int num = arr.Length;
            int index = 2;    //从第三行开始进行数据解析
            string[] str;

            for (int i = 0; i < len - 4; i++)
            {
                String _str = arr[index + i];
                str = _str.Split(',');
                for (int n = 1; n < 13; n++)
                {
                    // Columns 1, 9, 10, 11 and 12 are compared in lower case; the other columns
                    // keep their case.
                    if (n ==1 || n == 9 || n ==10 || n== 11 || n == 12)
                    {
                        _str = str[n].ToLower();
                    }
                    else
                        _str = str[n];

                    switch ((++n) -1)
                    {
                        case 1:
                            _DeviceParaList.deviceData[(i+ 1).ToString()].id = (i+ 1).ToString();
                            break;
                        case 2:
                            _DeviceParaList.deviceData[(i+ 1).ToString()].data_name = _str;
                            break;
                        case 3:
                            if (_str == "r") _str = "1";
                            _DeviceParaList.deviceData[(i + 1).ToString()].unit = _str;
                            break;
                        case 4:
                            _DeviceParaList.deviceData[(i + 1).ToString()].reg_add = _str;
                            break;
                        case 5:
                            if (_str == "r") _str = "1";
                            _DeviceParaList.deviceData[(i+ 1).ToString()].reg_type = Convert.ToUInt16(_str);
                            break;
                        case 6:
                            // Analysis_regtype throws KeyNotFoundException for text not in Endian.
                            _DeviceParaList.deviceData[(i+ 1).ToString()].endian = Analysis_regtype(_str);
                            break;
                        case 7:
                            string[] c_str;
                            // The cut fields are reset to "0", so any segment that is not given
                            // stays "0".
                            _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_1 = "0";
                            _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_2 = "0";
                            _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_3 = "0";
                            // Text in parentheses holds up to three segments split by '^', which
                            // are stored in dcm_cut_1 to dcm_cut_3. A segment "a=b" is stored as
                            // "a(b)". Example: "x(1=on^2^3)" gives "1(on)", "2" and "3". When '^'
                            // is present, fewer than three segments makes the indexing throw.
                            if (_str.Contains("(")) //含有字符串
                            {
                                string[] cx_str = _str.Split('(');
                                c_str = cx_str[1].Split(')');
                                string py_str = c_str[0];
                                string[] ab_str;
                                string[] other_str;
                                string[] default_str;
                                if (py_str.Contains("^"))//存在
                                {
                                    other_str = py_str.Split('^');
                                    //-------------------------
                                    if(other_str[0].Contains("=")) //存在，字符拼接
                                    {
                                        ab_str = new string[0];
                                        default_str = other_str[0].Split('=');
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_1 = default_str[0]+"("+ default_str[1]+")";
                                    }
                                    else
                                    {
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_1 = other_str[0];
                                        ab_str = other_str[0].Split(',');
                                    }
                                    //--------------------------
                                    if (other_str[1].Contains("=")) {
                                        ab_str = new string[0];
                                        default_str = other_str[1].Split('=');
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_2 = default_str[0] + "(" + default_str[1] + ")";
                                    }
                                    else
                                    {
                                        ab_str = other_str[1].Split(',');
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_2 = other_str[1];
                                    }
                                    //--------------------------
                                    if (other_str[2].Contains("=")) //存在
                                    {
                                        ab_str = new string[0];
                                        default_str = other_str[2].Split('=');
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_3 = default_str[0] + "(" + default_str[1] + ")";
                                    }
                                    else
                                    {
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_3 = other_str[2];
                                    }
                                    //----------------------------
                                    str[6] += c_str[1]+"123";
                                }
                                else
                                {
                                    if (_str.Contains("=")) //存在
                                    {
                                        ab_str = new string[0];
                                        default_str = _str.Split('=');
                                        _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_1 = default_str[0] + "(" + default_str[1] + ")";
                                    }
                                    else
                                    {
                                        ab_str = _str.Split(',');
                                    }
                                }
                                }
                            else        //不含有字符串
                            {
                                // Without parentheses, only the "a=b" form is kept, as dcm_cut_1 =
                                // "a(b)".
                                if (_str.Contains("=")) //存在
                                {
                                    string[] default_str = _str.Split('=');
                                    _DeviceParaList.deviceData[(i + 1).ToString()].dcm_cut_1 = default_str[0] + "(" + default_str[1] + ")";
                                }
                                else
                                {
                                    string[] ab_str = _str.Split(',');
                                }
                            }



                            // dcm always keeps the full cell text, whatever was split out of it.
                            _DeviceParaList.deviceData[(i + 1).ToString()].dcm =  _str;
                            break;
                        case 8:
                            ulong Data = 0;
                            // reg_add must parse as 0-65535 or Convert throws. An empty k forces
                            // data_l to 0, which skips the branch that parses k.
                            ushort data_l = Convert.ToUInt16(_DeviceParaList.deviceData[(i + 1).ToString()].reg_add);
                            if (_DeviceParaList.deviceData[(i + 1).ToString()].k == "") data_l = 0;

                            // For an odd register address, the address is lowered to the even one
                            // below and k is packed by style. Example: reg_add "5", k "10" and a
                            // 16-bit style give reg_add "4" and k "655360" (10 << 16).
                            if ((data_l >0) && (data_l %2 ==1 ))
                            {
                                data_l -= 1;
                                _DeviceParaList.deviceData[(i + 1).ToString()].style = Analysis_style(_str);
                                
                                Data = Convert.ToUInt64(_DeviceParaList.deviceData[(i + 1).ToString()].k,10);
                                switch (_DeviceParaList.deviceData[(i + 1).ToString()].style)
                                {
                                    case (ushort)Msg_Style.INT32:
                                    case (ushort)Msg_Style.UINT32:
                                    case (ushort)Msg_Style.FLOAT:
                                        // For 32-bit styles, a value whose low 32 bits are
                                        // non-zero and not all ones keeps those bits, e.g. 70000
                                        // stays 70000. A value of 0 reaches the shift and stays 0.
                                        // Other values add the parameter name to mod_erro.
                                        if (((Data & 0x0FFFFFFFF) >0) && ((Data & 0x0FFFFFFFF) < 4294967295L))
                                        {
                                            Data = (Data & 0x0FFFFFFFF);
                                        }
                                        else if (Data <= 65535)
                                        {
                                            Data = Data << 16;
                                        }
                                        else
                                        {
                                            _DeviceParaList.deviceData[(i + 1).ToString()].k = "0";
                                            mod_erro.Add(_DeviceParaList.deviceData[(i + 1).ToString()].data_name);
                                        }
                                        break;
                                    case (ushort)Msg_Style.INT16:
                                    case (ushort)Msg_Style.UINt16:
                                        // 16-bit values up to 65535 move to the upper half. Larger
                                        // values add the parameter name to mod_erro.
                                        if (Data <= 65535)
                                            Data = Data << 16;
                                        else
                                        {
                                            _DeviceParaList.deviceData[(i + 1).ToString()].k = "0";
                                            mod_erro.Add(_DeviceParaList.deviceData[(i + 1).ToString()].data_name);
                                        }
                                        break;

                                }
                                 _DeviceParaList.deviceData[(i + 1).ToString()].k = Convert.ToString((long)Data);
                                
                                _DeviceParaList.deviceData[(i + 1).ToString()].reg_add = Convert.ToString(data_l);
                            }
                            else if ((_str == "") || (_str=="none")||(_str== "0"))    //寄存器为空的时候
                            {
                                // "", "none" or "0" clears k; any other text is stored as k.
                                _DeviceParaList.deviceData[(i + 1).ToString()].k = "";
                                _DeviceParaList.deviceData[(i + 1).ToString()].style = Analysis_style(_str);
                            }
                            else
                            {
                                _DeviceParaList.deviceData[(i + 1).ToString()].k = _str;
                                _DeviceParaList.deviceData[(i + 1).ToString()].style = Analysis_style(_str);
                            }
                            break;
                        case 9:
                            _DeviceParaList.deviceData[(i+ 1).ToString()].fun_num = _str;
                            break;
                        case 10:
                            _DeviceParaList.deviceData[(i + 1).ToString()].calc = _str;
                            break;
                        case 11:
                            _DeviceParaList.deviceData[(i + 1).ToString()].style = Analysis_style(_str);
                            break;
                        case 12:
                            _DeviceParaList.deviceData[(i + 1).ToString()].info = str[(num -1)];
                            break;
                    }
                }
            }
        }

        ushort Analysis_regtype(string str)
        {
            // Throws KeyNotFoundException for text not in Endian.
            return Endian[str];
        }
        //
        ushort Analysis_style(string str)
        {
            // Unlisted text, including 无符号16位, yields 0. Empty text yields 5.
            if (str == "有符号16位") return 1;
            else if (str == "有符号32位") return 2;
            else if (str == "无符号32位") return 3;
            else if (str == "浮点数") return 4;
            else if (str == "") return 5;
            else
                return 0;
        }


        /// <summary>
        /// Hex and Binary get their own labels; every other code is shown as decimal.
        /// </summary>
        public string Write_dcm(int dcm,ChinsesEnglish C)
        {
            string str;
            switch(dcm)
            {
                case (int)DCM.Hex:
                    str = C.Hex;
                    break;
                case (int)DCM.Binary:
                    str = C.Binary;
                    break;
                default:
                    str = C.Decimals;
                    break;
            }
            return str;

        }
        #region  修改字符串补齐位数
        /// <summary>
        /// 补充空格
        /// </summary>
        /// <param name="array"></param>
        /// <param name="max"></param>
        public void StrComplement(string[] array,int max)
        {
            // Pads each entry in place with spaces up to max, and leaves longer entries as they
            // are. Example: "ab" with max 4 becomes "ab  ". A null entry throws.
            for(int i=0;i< array.Length;i++)
            {
                if(array[i].Length <max)
                {
                    string str = "";
                    int a = max - array[i].Length;
                    for(;a > 0;a--)
                    {
                        str += " ";
                    }
                    array[i] += str;
                }
            }
        }
        #endregion

        /// <summary>
        /// An unknown style code gives a single space, so this column is never empty.
        /// </summary>
        public string Write_style(ushort style, ChinsesEnglish C)
        {
            string str;
            switch (style)
            {
                case (ushort)Msg_Style.INT16:
                    str = C.INT16;
                    break;
                case (ushort)Msg_Style.INT32:
                    str = C.INT32;
                    break;
                case (ushort)Msg_Style.UINt16:
                    str = C.UINt16;
                    break;
                case (ushort)Msg_Style.UINT32:
                    str = C.UINt32;
                    break;
                case (ushort)Msg_Style.FLOAT:
                    str = C.FLOAT;
                    break;
                default:
                    str = " ";
                    break;
            }
            return str;

        }

        #endregion
    }
}
