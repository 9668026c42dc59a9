/*
 * Holds field-only data classes and one converter class. Most small classes carry an opt string
 * beside their payload, and the larger ones nest others: common allocates one each of sys, uart,
 * cmb, gsm, eth and wifi plus two string dictionaries, alltime allocates three tran, and
 * copydevinfo allocates one mb. Fields with an initializer exist from construction, and the rest
 * start null or zero. DALVEREX100_DataSwitch turns integer codes into display labels and back
 * through paired overloads, and each overload falls back to a default for input it does not list.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApp2.DALVEREX100
{
    /// <summary>
    /// Both fields start at neutral values, an empty string and zero, so a new instance can be read
    /// without null checks.
    /// </summary>
    public class DALVEREX100_alarm
    {
        public string dev_sn = "";
        public int template = 0;
    }

    public class dalverex100_common
    {
        public string opt;//下行

    }

    public class dalverex100_copy
    {
        public string opt;
        public int num;//所需要拷贝的数目
    }
    /// <summary>
    /// Same opt and num shape as dalverex100_copy with one more int, package; the ints start at
    /// zero and opt stays null until set.
    /// </summary>
    public class dalverex100_temp
    {
        public string opt;
        public int num;
        public int package;
    }
    /// <summary>
    /// No field here has an initializer, so sty and sn are null and the three ints are zero until
    /// assigned; common allocates one instance so these can be set in place.
    /// </summary>
    public class sys
    {
        public String sty;
        public String sn;
        public int utc;
        public int code;
        public int ver;
    }

    public class uart
    {
        public int baud;//波特率
        public int par;//奇偶校验
        public int db;//数据位
        public int sbs;//停止位 
    }


    public class cmb//功能拨码开关
    {
        public int resc;
        public int wt;
        public int st;
        public int cs;
        public int ck;
        public int dk;
    }

    /// <summary>
    /// None of the four lists is created here, so a new dev has all of them null and code filling
    /// one must allocate it first, unlike mb and temp, whose lists start empty.
    /// </summary>
    public class dev
    {
        public List<string> sn; //网关底下的设备码
        public List<int> loop;// 设备读取的回路
        public List<int> fun;// 设备的功能码
        public List<int> mod; // 默认为0 
    }

    public class gsm
    {
        public String apn;//登入gprs的APN，使用空格表示没有APN 
        public String user;//登入GPRS的用户名
        public String pass;//登入GPRS的密码

    }
    public class eth
    {
        public String ip;//IP地址，字符串表现，xxx.xxx.xxx.xxx就是“xxx.xxx.xxx.xxx”
        public String gw;//网关
        public String sub;//子网掩码
        public String mac;//mac地址，例如:"01:02:01:02:01:02"
        public int dhcp;//1:DHCP模式，0:固定IP模式 
    }
    public class wifi
    {
        public String ap;//wifi名字
        public String pass;//wifi密码
        public String ip;//IP地址，字符串表现，xxx.xxx.xxx.xxx就是“xxx.xxx.xxx.xxx”
        public String gw;//网关
        public String sub;//子网掩码
        public String mac;//mac地址，例如:"01:02:01:02:01:02"
        public int dhcp;//1:DHCP模式，0:固定IP模式 
    }

    /// <summary>
    /// ala has no initializer and is null until assigned, while reg starts as an empty list and the
    /// four int counters start at zero.
    /// </summary>
    public class mb
    {
        public int[] ala;
        public int num = 0;//产生寄存器的总数目
        public int dn = 0;//数据区，也就是00区起始
        public int cn = 0;//参数区起始
        public int an = 0;//报警区起始
        public List<int[]> reg = new List<int[]> { };//报警需要的寄存器 一个报警需要四个寄存器
    }
    /// <summary>
    /// Every list starts empty and the strings start null; nothing here keeps the lists the same
    /// length, so any index pairing between them depends on the code that fills them.
    /// </summary>
    public class temp
    {
        public String opt;//温度协议名字
        public List<string> nn = new List<string> { };//生成的所有寄存器的列表
        public List<int> ad = new List<int> { };//数组
        public List<int> ty = new List<int> { };
        public List<int> ed = new List<int> { };
        public List<int> dcm = new List<int> { };
        public List<int> fun = new List<int> { };//数组
        public List<string> sec = new List<string> { };//数目为设备的数目   传感器名字
        public int num;//传感器协议寄存器总数目
        public int total;

        public String par;//参数，用于写入模板名字
        public String dn;//用于返回模板名字  
    }

    /// <summary>
    /// Every string starts non-null: empty, except time, which holds the text "0" rather than a
    /// number. ts1 to ts3 are allocated up front so their counters can be written directly, and
    /// devstate starts as an empty array rather than null.
    /// </summary>
    public class alltime
    {
        public string opt = "";
        public string ns = "";   // 工程名字
        public string ut = "";
        public string ur = "";
        public string rssi = "";
        public string imei = "";
        public string scn = "";
        public string time = "0";
        public tran ts1 = new tran();
        public tran ts2 = new tran();
        public tran ts3 = new tran();
        public int[] devstate = { };
    }
    public class tran
    {
        public int sta = 0;
        public int tx = 0;
        public int rx = 0;
    }
    /// <summary>
    /// time is a long, so it can hold values beyond the int range used for utc in sys.
    /// </summary>
    public class checktime
    {
        public String opt;
        public long time;
    }
    /// <summary>
    /// Each nested section is allocated at construction, so a path such as uart.baud can be
    /// assigned without creating the parent first; ts1 and ts2 start as empty dictionaries, and
    /// adding an existing key with Add throws.
    /// </summary>
    public class common
    {
        public String opt = "";
        public sys sys = new sys();
        public uart uart = new uart();
        public cmb cmb = new cmb();
        public gsm gsm = new gsm();
        public eth eth = new eth();
        public wifi wifi = new wifi();
        public Dictionary<string, string> ts1 = new Dictionary<string, string>();
        public Dictionary<string, string> ts2 = new Dictionary<string, string>();
    }

    public class copydevinfo
    {
        public string opt;
        public mb mb = new mb();
    }

    /// <summary>
    /// dev has no initializer, so it is null until a dev instance is assigned.
    /// </summary>
    public class dalverex100_devinfo
    {
        public string opt;//下行
        public dev dev;

    }

    /// <summary>
    /// All five lists start empty and are separate, with nothing here tying their lengths together;
    /// the operators in the rul comment come in the same order as codes 0 to 5 of
    /// DataSwitch.alarm_factor.
    /// </summary>
    public class dalverex100_alarmmessage
    {
        public string opt;//下行
        public List<int> dev = new List<int>() { };//网关下面设备的个数
        public List<int> loop = new List<int> { };//总的回路
        public List<int> nn = new List<int> { };//该报警所需寄存器的个数，默认为4
        public List<int> rul = new List<int> { };//报警规则,>,<,>=,<=,=,!= 
        public List<float> val = new List<float> { };//阈值，2位小数
    }

    /// <summary>
    /// Holds no state, so one instance can serve every conversion. Each method is a switch over
    /// exact, case-sensitive matches, and anything unlisted, including a null string, lands in
    /// default.
    /// </summary>
    public class DALVEREX100_DataSwitch
    {
        /// <summary>
        /// Codes 0 and 1 name the two areas, while 2 and every other code give the same unselected
        /// label, so CopyDevStyle(CopyDevStyle(7)) returns 2.
        /// </summary>
        public String CopyDevStyle(int i ) {
            String a="";
            switch (i)
            {
                case 0:
                    a = "数据区";
                    break;
                case 1:
                    a = "参数区";
                    break;

                case 2:
                    a = "未选择";
                    break;
                default:
                    a = "未选择";
                    break;
            }
            return a;
        }
        /// <summary>
        /// Reverse of the int overload: unknown text, such as an empty string, maps to 2, the same
        /// code as the unselected label.
        /// </summary>
        public int CopyDevStyle(String label)
        {
            int a=2;
            switch (label)
            {
                case "数据区":
                    a = 0;
                    break;
                case "参数区":
                    a = 1;
                    break;

                case "未选择":
                    a = 2;
                    break;
                default:
                    a = 2;
                    break;
            }
            return a;
        }
        /// <summary>
        /// Maps the sixteen type labels to 0 through 15 in list order. An unknown label, or one
        /// with different casing such as "uint8", gives 0, the same code as "1Bit", so a bad label
        /// cannot be told apart from a real 1Bit choice.
        /// </summary>
        public int TempDataStyle(String label)
        {
            int a;
            switch (label)
            {
                case "1Bit":
                    a = 0;
                    break;
                case "2Bit":
                    a = 1;
                    break;

                case "4Bit":
                    a = 2;
                    break;
                case "Uint8":
                    a = 3;
                    break;
                case "Int8":
                    a = 4;
                    break;
                case "Uint16":
                    a = 5;
                    break;
                case "Int16":
                    a = 6;
                    break;
                case "Uint32":
                    a = 7;
                    break;
                case "Int32":
                    a = 8;
                    break;
                case "Uint64":
                    a = 9;
                    break;
                case "Int64":
                    a = 10;
                    break;
                case "Float":
                    a = 11;
                    break;
                case "AscII":
                    a = 12;
                    break;
                case "BCD8":
                    a = 13;
                    break;

                case "BCD16":
                    a = 14;
                    break;
                case "BCD32":
                    a = 15;
                    break;
                default:
                    a = 0;
                    break;
            }
            return a;
        }
        /// <summary>
        /// Codes outside 0..15 give "1Bit".
        /// </summary>
        public String TempDataStyle (int i)
        {
            String a;
            // For codes 0 to 15 this and the string overload are exact inverses; for example 11
            // gives "Float" and "Float" gives 11.
            switch (i)
            {
                case 0:
                    a = "1Bit";
                    break;
                case 1:
                    a = "2Bit";
                    break;

                case 2:
                    a = "4Bit";
                    break;
                case 3:
                    a = "Uint8";
                    break;
                case 4:
                    a = "Int8";
                    break;
                case 5:
                    a = "Uint16";
                    break;
                case 6:
                    a = "Int16";
                    break;
                case 7:
                    a = "Uint32";
                    break;
                case 8:
                    a = "Int32";
                    break;
                case 9:
                    a = "Uint64";
                    break;
                case 10:
                    a = "Int64";
                    break;
                case 11:
                    a = "Float";
                    break;
                case 12:
                    a = "AscII";
                    break;

                case 13:
                    a = "BCD8";
                    break;
                case 14:
                    a = "BCD16";
                    break;
                case 15:
                    a = "BCD32";
                    break;
                default:
                    a = "1Bit";
                    break;
            }
            return a;
        }
        /// <summary>
        /// Only two byte orders are listed; anything else maps to 0, the same as "H1H2".
        /// </summary>
        public int TempData_ED(String label) {
            int a=0;
            switch (label)
            {
                case "H1H2":
                    a = 0;
                    break;
                case "H2H1":
                    a = 1;
                    break;
                default:
                    a = 0;
                    break;
            }
            return a;
        }
        /// <summary>
        /// The fallback here is "H2H1", not the first entry, so an unknown code 5 gives "H2H1", and
        /// converting that back yields 1 rather than the 0 the string overload uses for unknown
        /// input.
        /// </summary>
        public String TempData_ED (int i)
        {
            String a;
            switch (i)
            {
                case 0:
                    a = "H1H2";
                    break;
                case 1:
                    a = "H2H1";
                    break;
                default:
                    a = "H2H1";
                    break;
            }
            return a;
        }

        public int TempData_dcm(String label)
        {
            int a= 0;
            switch (label)
            {
                case "无小数位":
                    a = 0;
                    break;
                case "1位小数":
                    a = 1;
                    break;
                case "2位小数":
                    a = 2;
                    break;
                case "3位小数":
                    a = 3;
                    break;
                case "4位小数":
                    a = 4;
                    break;
                case "5位小数":
                    a = 5;
                    break;
                default:
                    a = 0;
                    break;
            }
            return a;
        }
        /// <summary>
        /// Codes outside 0 to 5, such as -1 or 6, fall back to the no-decimals label, which the
        /// string overload maps back to 0.
        /// </summary>
        public String TempData_dcm(int i)
        {
            String a;
            switch (i)
            {
                case 0:
                    a = "无小数位";
                    break;
                case 1:
                    a = "1位小数";
                    break;
                case 2:
                    a = "2位小数";
                    break;
                case 3:
                    a = "3位小数";
                    break;
                case 4:
                    a = "4位小数";
                    break;
                case 5:
                    a = "5位小数";
                    break;
                default:
                    a = "无小数位";
                    break;
            }
            return a;
        }

        /// <summary>
        /// Codes 2 and 3 yield the single characters ≥ and ≤, not two-character forms; any code
        /// outside 0 to 5 yields "&gt;" like code 0.
        /// </summary>
        public String alarm_factor (int i) {
            String a;
            switch (i)
            {
                case 0:
                    a = ">";
                    break;
                case 1:
                    a = "<";
                    break;
                case 2:
                    a = "≥";
                    break;
                case 3:
                    a = "≤";
                    break;
                case 4:
                    a = "=";
                    break;
                case 5:
                    a = "!=";
                    break;
                default:
                    a = ">";
                    break;
            }
            return a;
        }
        /// <summary>
        /// Matches only the exact symbols that alarm_factor(int) produces, so typed text such as
        /// "&gt;=" finds no case and returns 0, the code for "&gt;".
        /// </summary>
        public int alarm_factor(String label)
        {
            int a = 0;
            switch (label)
            {
                case ">":
                    a = 0;
                    break;
                case "<":
                    a = 1;
                    break;
                case "≥":
                    a = 2;
                    break;
                case "≤":
                    a = 3;
                    break;
                case "=":
                    a = 4;
                    break;
                case "!=":
                    a = 5;
                    break;
                default:
                    a = 0;
                    break;
            }
            return a;
        }
    }
}
