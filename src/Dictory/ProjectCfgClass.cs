/*
 * Defines the data shapes of a project configuration (header, per-bus collector settings and
 * device lists) and DeviceParaAnalysis, which converts device parameter codes stored as digit
 * strings into display labels and back. Each Read_ method maps a stored code to a label and the
 * matching Write_ method maps the label back; the two switches of a pair must be kept in step by
 * hand, and most unmatched inputs fall back to a default rather than failing. ReadEndian and
 * WriteEndian do the same through index positions in the lists of a BitList instance, and the port
 * helpers translate between port names and small integer numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;



namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// Project configuration header: name, version, creation and modification text.
    /// </summary>
    public class CltHeadInfo
    {
        public string confName { get; set; }
        public string confVer { get; set; }
        public string confCreate { get; set; }
        public string confModify { get; set; }
    }   
    /// <summary>
    /// One device entry of the SelfModbus list: name, ID, address, serial text, a loop count and a
    /// template name.
    /// </summary>
    public class SelfModbusdev
    {
        public string devName { get; set; }
        public int devId { get; set; }
        public int addr { get; set; }
        public string Serial { get; set; }
        public int loops { get; set; }
        public string template { get; set; }
    }
    /// <summary>
    /// devNum is stored separately from devList, and nothing in this class keeps it equal to
    /// devList.Count.
    /// </summary>
    public class SelfModbus
    {
        public int devNum { get; set; }
        public List<SelfModbusdev> devList { get; set; }
    }
    /// <summary>
    /// Device entry used by the collector classes; unlike DevListItem_GSM it also carries the list
    /// of its data IDs in dataListId.
    /// </summary>
    public class DevListItem
    {
        public int devId { get; set; }
        public string devName { get; set; }
        public string serial { get; set; }
        public int addr { get; set; }
        public string dev_template { get; set; }
        public int loops { get; set; }

        public List<string> dataListId { get; set; }
    }
    /// <summary>
    /// Compact device entry used by CltRs485_GSM and CltEth_GSM, with three int and two string
    /// properties and no data ID list.
    /// </summary>
    public class DevListItem_GSM
    {
        public int d { get; set; }
        public string s { get; set; }
        public int a { get; set; }
        public string t { get; set; }
        public int l { get; set; }
    }
    /// <summary>
    /// Settings of an RS485 collector: on/off, protocol and its configuration file, gap and wait
    /// timers, resend count, message and data logging switches, save interval, template, maxreg and
    /// CPMData_Source, plus the devices polled on that bus.
    /// </summary>
    public class CltRs485
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public int saveGap { get; set; }
        public string template { get; set; }
        public string maxreg { get; set; }
        public int CPMData_Source { get; set; }
        public List<DevListItem> devList { get; set; }
    }
    /// <summary>
    /// Same settings as CltRs485, differing only in that devList holds DevListItem_GSM entries.
    /// </summary>
    public class CltRs485_GSM
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public int saveGap { get; set; }
        public string template { get; set; }
        public string maxreg { get; set; }
        public int CPMData_Source { get; set; }
        public List<DevListItem_GSM> devList { get; set; }
    }
    /// <summary>
    /// Ethernet collector settings: besides the common fields it adds IP and Port, both strings,
    /// and its saveGap is UInt16, so it only holds 0 to 65535 where the RS485, LoRa and HPLC
    /// classes use int.
    /// </summary>
    public class CltEth
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public UInt16 saveGap { get; set; }
        public string template { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string maxreg { get; set; }
        public List<DevListItem> devList { get; set; }
    }
    /// <summary>
    /// Same settings as CltEth, differing only in that devList holds DevListItem_GSM entries.
    /// </summary>
    public class CltEth_GSM
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public UInt16 saveGap { get; set; }
        public string template { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string maxreg { get; set; }
        public List<DevListItem_GSM> devList { get; set; }
    }
    /// <summary>
    /// LoRa collector settings: the CltRs485 field set without CPMData_Source.
    /// </summary>
    public class CltLora
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public int saveGap { get; set; }
        public string template { get; set; }
        public string maxreg { get; set; }
        public List<DevListItem> devList { get; set; }
    }
    /// <summary>
    /// HPLC collector settings, with the same field set as CltLora.
    /// </summary>
    public class CltHplc
    {
        public bool on_off { get; set; }
        public string customize { get; set; }
        public string proto { get; set; }
        public string protoConfFile { get; set; }
        public int gapTimer { get; set; }
        public int waitTimer { get; set; }
        public int reSend { get; set; }
        public bool saveMsg { get; set; }
        public string dirMsgLog { get; set; }
        public bool dataAnalyse { get; set; }
        public bool saveData { get; set; }
        public int saveGap { get; set; }
        public string template { get; set; }
        public string maxreg { get; set; }
        public List<DevListItem> devList { get; set; }
    }
    /// <summary>
    /// Unlike the other collector classes, on_off is a string here, not a bool.
    /// </summary>
    public class CltGsm
    {
        public string on_off { get; set; }


    }
    /// <summary>
    /// on_off is a string here as well.
    /// </summary>
    public class CltVir
    {
        public string on_off { get; set; }

    }
    /// <summary>
    /// Configuration root holding only the header and the gsm and vir sections.
    /// </summary>
    public class CltRoot
    {
        public CltHeadInfo headInfo { get; set; }
        public CltGsm gsm { get; set; }
        public CltVir vir { get; set; }
    }
    /// <summary>
    /// Converts device parameter fields between stored codes and display text. Stored codes are
    /// digit strings; Read_ methods return the label for a code and Write_ methods the code for a
    /// label. Adding a register type means updating Read_reg_type, Write_reg_type, ReadEndian and
    /// WriteEndian together, or round trips stop matching.
    /// </summary>
    public class DeviceParaAnalysis
    {
        /// <summary>
        /// Supplies, for each register type, the list whose positions are the stored endian codes
        /// used by ReadEndian and WriteEndian.
        /// </summary>
        BitList bitList = new BitList();
        /// <summary>
        /// Maps codes "1" to "19" to register type labels; for example "8" gives "Uint32". Any
        /// other input, null included, falls to the default "Uint16".
        /// </summary>
        public string Read_reg_type(string num)
        {
            string str = string.Empty;
            switch(num)
            {
                case "1": str = "16_1Bit";
                    break;
                case "2": str = "16_2Bit";
                    break;
                case "3": str = "16_4Bit";
                    break;
                case "4": str = "Uint8";
                    break;
                case "5": str = "Int8";
                    break;
                case "6": str = "Uint16";
                    break;
                case "7": str = "Int16";
                    break;
                case "8": str = "Uint32";
                    break;
                case "9": str = "Int32";
                    break;
                case "10": str = "Uint64";
                    break;
                case "11": str = "Int64";
                    break;
                case "12": str = "Float";
                    break;
                case "13": str = "AscII";
                    break;
                case "14": str = "BCD8";
                    break;
                case "15": str = "BCD16";
                    break;
                case "16": str = "BCD32";
                    break;
                case "17": str = "32_1Bit";
                    break;
                case "18": str = "32_2Bit";
                    break;
                case "19": str = "32_4Bit";
                    break;
                // The default differs from Write_reg_type's, so an unknown code read here writes
                // back as "6", not as the original value.
                default: str = "Uint16";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Inverse of Read_reg_type; for example "Float" gives "12". An unknown label gives "1",
        /// the code of "16_1Bit".
        /// </summary>
        public string Write_reg_type(string type)
        {
            string num= string.Empty;
            switch (type)
            {
                case "16_1Bit": num = "1";
                    break;
                case "16_2Bit": num = "2";
                    break;
                case "16_4Bit": num = "3";
                    break;
                case "Uint8": num = "4";
                    break;
                case "Int8": num = "5";
                    break;
                case "Uint16": num = "6";
                    break;
                case "Int16": num = "7";
                    break;
                case "Uint32": num = "8";
                    break;
                case "Int32": num = "9";
                    break;
                case "Uint64": num = "10";
                    break;
                case "Int64": num = "11";
                    break;
                case "Float": num = "12";
                    break;
                case "AscII": num = "13";
                    break;
                case "BCD8": num = "14";
                    break;
                case "BCD16": num = "15";
                    break;
                case "BCD32": num = "16";
                    break;
                case "32_1Bit": num = "17";
                    break;
                case "32_2Bit": num = "18";
                    break;
                case "32_4Bit": num = "19";
                    break;
                default: num = "1";
                    break;
            }
            return num;
        }
        /// <summary>
        /// Maps "0" and "1" to the two-byte orders and "2" to "5" to the four-byte orders; anything
        /// else gives "H1H2".
        /// </summary>
        public string Read_endian(string num)
        {
            string str;
            switch (num)
            {
                case "0": str = "H1H2";
                    break;
                case "1": str = "H2H1";
                    break;
                case "2": str = "H1H2H3H4";
                    break;
                case "3": str = "H4H3H2H1";
                    break;
                case "4": str = "H3H4H1H2";
                    break;
                case "5": str = "H2H1H4H3";
                    break;
                default: str = "H1H2";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Despite its parameter name, this takes an order label and returns its code; for example
        /// "H3H4H1H2" gives "4", and an unknown label gives "0".
        /// </summary>
        public string Write_endian(string num)
        {
            string str = string.Empty;
            switch (num)
            {
                case "H1H2": str = "0";
                    break;
                case "H2H1": str = "1";
                    break;
                case "H1H2H3H4": str = "2";
                    break;
                case "H4H3H2H1": str = "3";
                    break;
                case "H3H4H1H2": str = "4";
                    break;
                case "H2H1H4H3": str = "5";
                    break;
                default: str = "0";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Looks up the label at position num in the BitList list chosen by style; for example
        /// style "Uint32" with num "2" returns bitList.list_Uint32[2].
        /// </summary>
        public string ReadEndian(string style,string num)
        {
            // This conversion is outside the try block: a non-numeric num throws FormatException
            // and a negative or over-65535 value throws OverflowException to the caller, while
            // null converts to 0.
            int index = Convert.ToUInt16(num);
            string label = string.Empty;
            try {
                switch (style)
                {
                    case "16_1Bit": label = bitList.list_1Bit[index];
                        break;
                    case "16_2Bit": label = bitList.list_2Bit[index];
                        break;
                    case "16_4Bit":label = bitList.list_4Bit[index];
                        break;
                    case "32_1Bit":label = bitList.list_1Bit_32[index];
                        break;
                    case "32_2Bit":label = bitList.list_2Bit_32[index];
                        break;
                    case "32_4Bit":label = bitList.list_4Bit_32[index];
                        break;
                    case "Uint8":label = bitList.list_Uint8[index];
                        break;
                    case "Int8":label = bitList.list_Int8[index];
                        break;
                    case "Uint16":label = bitList.list_Uint16[index];
                        break;
                    case "Int16":label = bitList.list_Int16[index];
                        break;
                    case "Uint32":label = bitList.list_Uint32[index];
                        break;
                    case "Int32":label = bitList.list_Int32[index];
                        break;
                    case "Uint64":label = bitList.list_Uint64[index];
                        break;
                    case "Int64":label = bitList.list_Int64[index];
                        break;
                    case "Float":label = bitList.list_Float[index];
                        break;
                    case "AscII":label = bitList.list_AscII[index];
                        break;
                    case "BCD8":label = bitList.list_BCD8[index];
                        break;
                    case "BCD16":label = bitList.list_BCD16[index];
                        break;
                    case "BCD32":label = bitList.list_BCD32[index];
                        break;
                }
            }
            catch (Exception)
            {
              
            }
            // Empty when style matches no case or when the list lookup failed inside the try
            // block, for example for an index past the end of the list.
            return label;
        }
        /// <summary>
        /// Inverse of ReadEndian: returns the position of mess in the list chosen by style, as a
        /// string. A label not in that list gives "-1", and an unknown style returns an empty
        /// string.
        /// </summary>
        public string WriteEndian(string style, string mess)
        {           
            string index = string.Empty;
            switch (style)
            {
                case "16_1Bit": index = bitList.list_1Bit.IndexOf(mess).ToString();
                    break;
                case "16_2Bit": index = bitList.list_2Bit.IndexOf(mess).ToString();
                    break;
                case "16_4Bit": index = bitList.list_4Bit.IndexOf(mess).ToString();
                    break;
                case "32_1Bit": index = bitList.list_1Bit_32.IndexOf(mess).ToString();
                    break;
                case "32_2Bit": index = bitList.list_2Bit_32.IndexOf(mess).ToString();
                    break;
                case "32_4Bit": index = bitList.list_4Bit_32.IndexOf(mess).ToString();
                    break;
                case "Uint8": index = bitList.list_Uint8.IndexOf(mess).ToString();
                    break;
                case "Int8": index = bitList.list_Int8.IndexOf(mess).ToString();
                    break;
                case "Uint16": index = bitList.list_Uint16.IndexOf(mess).ToString();
                    break;
                case "Int16": index = bitList.list_Int16.IndexOf(mess).ToString();
                    break;
                case "Uint32": index = bitList.list_Uint32.IndexOf(mess).ToString();
                    break;
                case "Int32": index = bitList.list_Int32.IndexOf(mess).ToString();
                    break;
                case "Uint64": index = bitList.list_Uint64.IndexOf(mess).ToString();
                    break;
                case "Int64": index = bitList.list_Int64.IndexOf(mess).ToString();
                    break;
                case "Float": index = bitList.list_Float.IndexOf(mess).ToString();
                    break;
                case "AscII": index = bitList.list_AscII.IndexOf(mess).ToString();
                    break;
                case "BCD8": index = bitList.list_BCD8.IndexOf(mess).ToString();
                    break;
                case "BCD16": index = bitList.list_BCD16.IndexOf(mess).ToString();
                    break;
                case "BCD32": index = bitList.list_BCD32.IndexOf(mess).ToString();
                    break;

            }
            return index;
        }
        /// <summary>
        /// Maps "0" to "5" to Chinese decimal-place labels; any other input gives the no-decimal
        /// label, the same as "0".
        /// </summary>
        public string Read_dcm(string num)
        {
            string str = string.Empty;
            switch (num)
            {
                case "0": str = "无小数位";
                    break;
                case "1": str = "1位小数";
                    break;
                case "2": str = "2位小数";
                    break;
                case "3": str = "3位小数";
                    break;
                case "4": str = "4位小数";
                    break;
                case "5": str = "5位小数";
                    break;
                default: str = "无小数位";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 读取小数位
        /// </summary>
        /// <param name="num">需要转换的数字</param>
        /// <param name="sign">标识，当数据库支持多语言时填写true，其余填写false;</param>
        public string Read_dcm(string num,bool sign)
        {
            // With sign false this returns the same Chinese labels as the one-argument overload;
            // with sign true it returns the English labels for the same codes.
            string str = string.Empty;
            if (!sign)
            {
                switch (num)
                {
                    case "0": str = "无小数位";
                        break;
                    case "1": str = "1位小数";
                        break;
                    case "2": str = "2位小数";
                        break;
                    case "3": str = "3位小数";
                        break;
                    case "4": str = "4位小数";
                        break;
                    case "5": str = "5位小数";
                        break;
                    default: str = "无小数位";
                        break;
                }
                return str;
            }
            else
            {
                switch (num)
                {
                    case "0": str = "No decimal";
                        break;
                    case "1": str = "1 decimal place";
                        break;
                    case "2": str = "2 decimal places";
                        break;
                    case "3": str = "3 decimal places";
                        break;
                    case "4": str = "4 decimal places";
                        break;
                    case "5": str = "5 decimal places";
                        break;
                    default: str = "No decimal";
                        break;
                }
                return str;
            }
        }
        /// <summary>
        /// Inverse of Read_dcm; an unknown label gives "0", so a code above 5 read and written back
        /// becomes "0", e.g. "7" → no-decimal label → "0".
        /// </summary>
        public string Write_dcm(string num)
        {
            string str = string.Empty;
            switch (num)
            {
                case "无小数位": str = "0";
                    break;
                case "1位小数": str = "1";
                    break;
                case "2位小数": str = "2";
                    break;
                case "3位小数": str = "3";
                    break;
                case "4位小数": str = "4";
                    break;
                case "5位小数": str = "5";
                    break;
                default: str = "0";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 将文字转为数字
        /// </summary>
        /// <param name="num">需要转换的文字</param>
        /// <param name="sign">标识，当数据库支持多语言时填写true，其余填写false;</param>
        public string Write_dcm(string num,bool sign)
        {
            // sign picks which label set is matched, so an English label passed with sign false
            // finds no case and gives "0".
            string str = string.Empty;
            if (!sign)
            {
                switch (num)
                {
                    case "无小数位": str = "0";
                        break;
                    case "1位小数": str = "1";
                        break;
                    case "2位小数": str = "2";
                        break;
                    case "3位小数": str = "3";
                        break;
                    case "4位小数": str = "4";
                        break;
                    case "5位小数": str = "5";
                        break;
                    default: str = "0";
                        break;
                }
                return str;
            }
            else
            {
                switch (num)
                {
                    case "No decimal": str = "0";
                        break;
                    case "1 decimal place": str = "1";
                        break;
                    case "2 decimal places": str = "2";
                        break;
                    case "3 decimal places": str = "3";
                        break;
                    case "4 decimal places": str = "4";
                        break;
                    case "5 decimal places": str = "5";
                        break;
                    default: str = "0";
                        break;
                }
                return str;
            }
        }
        /// <summary>
        /// Maps "0" to "7" to the eight Chinese data-type labels; any other code gives the label of
        /// "0".
        /// </summary>
        public string Read_style(string num)
        {
            string str = string.Empty;
            switch (num)
            {
                case "0": str = "遥测_数";
                    break;
                case "1": str = "遥测_参";
                    break;
                case "2": str = "遥测_状";
                    break;
                case "3": str = "遥测_附";
                    break;
                case "4": str = "遥信";
                    break;
                case "5": str = "遥控";
                    break;
                case "6": str = "遥调";
                    break;
                case "7": str = "遥脉";
                    break;
                default: str = "遥测_数";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 将值解析为文字
        /// </summary>
        /// <param name="num">需要解析的数字</param>
        /// <param name="sign">标识，当数据库支持多语言时填写true，其余填写false;</param>
        public string Read_style(string num,bool sign)
        {
            // With sign true the labels are Latin strings; note that code "5" gives "yc" while
            // code "0" gives "yc_data", two distinct strings that Write_style maps back to
            // different codes.
            string str = string.Empty;
            if (!sign)
            {
                switch (num)
                {
                    case "0": str = "遥测_数";
                        break;
                    case "1": str = "遥测_参";
                        break;
                    case "2": str = "遥测_状";
                        break;
                    case "3": str = "遥测_附";
                        break;
                    case "4": str = "遥信";
                        break;
                    case "5": str = "遥控";
                        break;
                    case "6": str = "遥调";
                        break;
                    case "7": str = "遥脉";
                        break;
                    default: str = "遥测_数";
                        break;
                }
                return str;
            }
            else
            {
                switch (num)
                {
                    case "0": str = "yc_data";
                        break;
                    case "1": str = "yc_para";
                        break;
                    case "2": str = "yc_state";
                        break;
                    case "3": str = "yc_and";
                        break;
                    case "4": str = "yx";
                        break;
                    case "5": str = "yc";
                        break;
                    case "6": str = "yt";
                        break;
                    case "7": str = "ym";
                        break;
                    default: str = "yc_data";
                        break;
                }
                return str;
            }
        }
        /// <summary>
        /// Inverse of the one-argument Read_style; an unknown label gives "0".
        /// </summary>
        public string Write_style(string num)
        {
            string str = string.Empty;
            switch (num)
            {
                case "遥测_数": str = "0";
                    break;
                case "遥测_参": str = "1";
                    break;
                case "遥测_状": str = "2";
                    break;
                case "遥测_附": str = "3";
                    break;
                case "遥信": str = "4";
                    break;
                case "遥控": str = "5";
                    break;
                case "遥调": str = "6";
                    break;
                case "遥脉": str = "7";
                    break;
                default: str = "0";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 将文字转为值
        /// </summary>
        /// <param name="num">需要转换的文字</param>
        /// <param name="sign">标识，当数据库支持多语言时填写true，其余填写false;</param>
        public string Write_style(string num,bool sign)
        {
            // sign must match the label set used when reading, otherwise every label falls to "0".
            string str = string.Empty;
            if (!sign)
            {
                switch (num)
                {
                    case "遥测_数": str = "0";
                        break;
                    case "遥测_参": str = "1";
                        break;
                    case "遥测_状": str = "2";
                        break;
                    case "遥测_附": str = "3";
                        break;
                    case "遥信": str = "4";
                        break;
                    case "遥控": str = "5";
                        break;
                    case "遥调": str = "6";
                        break;
                    case "遥脉": str = "7";
                        break;
                    default: str = "0";
                        break;
                }
                return str;
            }
            else
            {
                switch (num)
                {
                    case "yc_data": str = "0";
                        break;
                    case "yc_para": str = "1";
                        break;
                    case "yc_state": str = "2";
                        break;
                    case "yc_and": str = "3";
                        break;
                    case "yx": str = "4";
                        break;
                    case "yc": str = "5";
                        break;
                    case "yt": str = "6";
                        break;
                    case "ym": str = "7";
                        break;
                    default: str = "0";
                        break;
                }
                return str;
            }
        }
        /// <summary>
        /// Replaces an empty string with a single space; together with Read_CleanEmpty this lets
        /// empty values be stored as " " and restored as "". null is returned unchanged, because it
        /// does not equal String.Empty.
        /// </summary>
        public string Write_CleanEmpty(string num)
        {
            if (num == String.Empty)
            {
                num = " ";
                return num;
            }
            else
            {
                return num;
            }
        }
        /// <summary>
        /// Turns a single space back into an empty string; a value that really was one space also
        /// comes back empty.
        /// </summary>
        public string Read_CleanEmpty(string num)
        {
            if (num ==" ")
            {
                num = "";
                return num;
            }
            else
            {
                return num;
            }
        }
        /// <summary>
        /// Maps a port name to its number: "virtual" is 0, "rs485_1" to "rs485_8" are 1 to 8,
        /// "lora" is 9 and "eth1" is 10. An unknown name also gives 0, the same as "virtual".
        /// </summary>
        public int Port_StringToNum(string name)
        {
            int num = 0;
            // Only the text before the first ':' is compared, so "eth1:3" and a bare "eth1" both
            // give 10; a name without ':' is compared whole.
            string port = name.Split(':')[0];
            switch (port)
            {
                case "virtual":num = 0;
                    break;
                case "rs485_1":num = 1;
                    break;
                case "rs485_2":num = 2;
                    break;
                case "rs485_3":num = 3;
                    break;
                case "rs485_4":num = 4;
                    break;
                case "rs485_5":num = 5;
                    break;
                case "rs485_6":num = 6;
                    break;
                case "rs485_7":num = 7;
                    break;
                case "rs485_8":num = 8;
                    break;
                case "lora":num = 9;
                    break;
                case "eth1":num = 10;
                    break;

            }
            return num;
        }        
        /// <summary>
        /// Inverse of Port_StringToNum for 0 to 9; numbers 10 to 31 become Ethernet channel names,
        /// and any other number gives an empty string.
        /// </summary>
        public string Write_port(int num)
        {
            string name = string.Empty;
            switch (num)
            {
                case 0:name = "virtual";
                    break;
                case 1:name = "rs485_1";
                    break;
                case 2:name = "rs485_2";
                    break;
                case 3:name = "rs485_3";
                    break;
                case 4:name = "rs485_4";
                    break;
                case 5:name = "rs485_5";
                    break;
                case 6:name = "rs485_6";
                    break;
                case 7:name = "rs485_7";
                    break;
                case 8:name = "rs485_8";
                    break;
                case 9:name = "lora";
                    break;
            }
            // The channel is num minus 9, so 10 gives "eth1:1" and 31 gives "eth1:22";
            // Port_StringToNum maps every such name back to 10, so the channel number is lost on
            // the way back.
            if (num>9 && num<32)
            {
                int channel = num - 9;
                name = "eth1"+":"+channel.ToString();
            }
            return name;
        }
        /// <summary>
        /// Packs the four bytes in argument order and reads them with BitConverter.ToSingle, which
        /// uses the machine's byte order; on a little-endian machine data1 is the lowest byte, so
        /// 0x00, 0x00, 0x80, 0x3F gives 1.0f.
        /// </summary>
        public float Fun_ByteToFloat(byte data1, byte data2, byte data3, byte data4)
        {
            //转换为float
            byte[] bytes = new byte[4];
            bytes[0] = data1;
            bytes[1] = data2;
            bytes[2] = data3;
            bytes[3] = data4;
            return BitConverter.ToSingle(bytes, 0);
        }
        
    }
}
