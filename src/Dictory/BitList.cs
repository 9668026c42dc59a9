using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// Choice lists of the template grid. list_* hold the byte orders (or bit groups) of each register
    /// type, indexed by the endian code stored in the template; ListData_* are the decimal and
    /// data-style columns in Chinese (_c) and English (_e), in the code order of DeviceParaAnalysis.
    /// </summary>
    public class BitList
    {
        public List<string> list_1Bit = Bits(16, 1), list_2Bit = Bits(16, 2), list_4Bit = Bits(16, 4);
        public List<string> list_1Bit_32 = Bits(32, 1), list_2Bit_32 = Bits(32, 2), list_4Bit_32 = Bits(32, 4);
        public List<string> list_Uint8 = new List<string> { "H1", "H2" }, list_Int8 = new List<string> { "H1", "H2" };
        public List<string> list_Uint16 = Order16(), list_Int16 = Order16();
        public List<string> list_Uint32 = Order32(), list_Int32 = Order32(), list_Float = Order32();
        public List<string> list_Uint64 = Order64(), list_Int64 = Order64();
        public List<string> list_AscII = Order16();
        public List<string> list_BCD8 = new List<string> { "H1", "H2" }, list_BCD16 = Order16(), list_BCD32 = Order32();

        public List<string> ListData_decimal_c = new List<string> { "无小数位", "1位小数", "2位小数", "3位小数", "4位小数", "5位小数" };
        public List<string> ListData_decimal_e = new List<string> { "No decimal", "1 decimal place", "2 decimal places", "3 decimal places", "4 decimal places", "5 decimal places" };
        public List<string> ListData_yc_c = new List<string> { "遥测_数", "遥测_参", "遥测_状", "遥测_附", "遥信", "遥控", "遥调", "遥脉" };
        public List<string> ListData_yc_e = new List<string> { "yc_data", "yc_para", "yc_state", "yc_and", "yx", "yc", "yt", "ym" };

        /// <summary>The choices for a register type named as DeviceParaAnalysis.Read_reg_type names it.</summary>
        public List<string> SelDate(string type)
        {
            switch (type)
            {
                case "16_1Bit": return list_1Bit;
                case "16_2Bit": return list_2Bit;
                case "16_4Bit": return list_4Bit;
                case "32_1Bit": return list_1Bit_32;
                case "32_2Bit": return list_2Bit_32;
                case "32_4Bit": return list_4Bit_32;
                case "Uint8": return list_Uint8;
                case "Int8": return list_Int8;
                case "Int16": return list_Int16;
                case "Uint32": return list_Uint32;
                case "Int32": return list_Int32;
                case "Uint64": return list_Uint64;
                case "Int64": return list_Int64;
                case "Float": return list_Float;
                case "AscII": return list_AscII;
                case "BCD8": return list_BCD8;
                case "BCD16": return list_BCD16;
                case "BCD32": return list_BCD32;
                default: return list_Uint16;
            }
        }

        // "Bit0".."Bit15" for one bit, "Bit0-1", "Bit2-3".. for groups.
        static List<string> Bits(int width, int size) =>
            Enumerable.Range(0, width / size).Select(i => size == 1 ? "Bit" + i : "Bit" + i * size + "-" + (i * size + size - 1)).ToList();
        static List<string> Order16() => new List<string> { "H1H2", "H2H1" };
        static List<string> Order32() => new List<string> { "H1H2H3H4", "H4H3H2H1", "H3H4H1H2", "H2H1H4H3" };
        static List<string> Order64() => new List<string> { "H1H2H3H4H5H6H7H8", "H8H7H6H5H4H3H2H1", "H7H8H5H6H3H4H1H2", "H2H1H4H3H6H5H8H7" };
    }
}
