/*
 * Holds the main form's shared state: one instance per form of each helper and link object, three
 * thread slots, name- and index-keyed caches, and string, int and bool fields that record the
 * current gateway, port, device and point selection. The constructor builds the designer controls,
 * sets a fresh binding context, and makes sure two folders exist under the application directory.
 * Form1_Load then calls the import, sheet-reading and drawing steps in a fixed order and applies
 * the language last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.ReadAllTime;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public partial class Form1
    {
        /// <summary>
        /// These helper objects are created with the form, so each Form1 instance owns its own set
        /// and shares none with other forms.
        /// </summary>
        private Project_Gateway _Project_Gateway = new Project_Gateway();
        private language.ChinsesEnglish L = new language.ChinsesEnglish();
        private signtotal sign = new signtotal();
        private DicTransTotal _DicTransTotal = new DicTransTotal();
        private Dic_ruledata dic_Ruledata = new Dic_ruledata();
        private DeviceParaAnalysis _DeviceParaAnalysis = new DeviceParaAnalysis();
        private DevListDictionary InitDev = new DevListDictionary();
        private BitList bitList = new BitList();
        private TestPoint_list testpoint = new TestPoint_list();
        private Dictory.DebugInfo debugInfo = new Dictory.DebugInfo();
        private CheckRepeat checkRepeat = new CheckRepeat();
        private LinkState Link = new LinkState();
        private Tcp.TcpClientLink tcpData = new Tcp.TcpClientLink();
        private Modbus485.modbus _modbus = new Modbus485.modbus();
        /// <summary>
        /// The three thread fields stay null until assigned elsewhere, so code that touches them
        /// must check for null first.
        /// </summary>
        private Thread GetTopoDevInfo, GetTopoInfo, getheartinfo;

        /// <summary>
        /// The array lengths are fixed here, so any index used on them must stay below 23 and 6.
        /// </summary>
        private string[] Gateway_port_basic_message = new string[23];
        private string[] Device_basic_message = new string[6];
        private Dictionary<string, string> DicSendFile = new Dictionary<string, string>();
        private Dictionary<string, List<string>> _dic_modify = new Dictionary<string, List<string>>();
        private Dictionary<int, Dictionary<int, devinfo>> _dicfresh = new Dictionary<int, Dictionary<int, devinfo>>();
        /// <summary>
        /// Float keys only match when the lookup uses exactly the float value that was stored,
        /// since equal-looking values from different arithmetic may differ.
        /// </summary>
        private Dictionary<string, Dictionary<float, string>> _freshdata = new Dictionary<string, Dictionary<float, string>>();
        private Dictionary<string, ForwardingScheme> _dictranstatue = new Dictionary<string, ForwardingScheme>();
        private Dictionary<string, DataCapture> _dicDataCapture = new Dictionary<string, DataCapture>();
        private List<string> TempCheckDataName = new List<string>();

        /// <summary>Project_name is the selected gateway; TotalProject the open project ("" = none).</summary>
        private string Project_name = "", Project_Port_name = "", Project_Port_device_id = "", Project_Port_device_name = "",
            Project_Port_device_ParaName = "", TotalProject = "", TotalProject_old = "", PathSaveUser, PathSaveIotTemplate,
            PathSaveUserProject = "", transname = "", gatewayname = "", devicename = "", modifytrans = "", template_name = "",
            MessageSelf = "", Messagerule = "", DeviceStyle = "", DeviceTime = "", DeviceSN = "", supersecret = "",
            freshdevname = "", freshportname = "", protName = "";
        /// <summary>
        /// Only tab_level has an initializer, -1; every other field on this line starts at the
        /// default 0.
        /// </summary>
        private int bauRate, Paritynum, databit, stopbit, ParaCount, count_device, row_device, freshmessagecount, sel_readData,
            rule_dev_id, freshportindex, freshdevindex, TranSelectRow, tab_level = -1;
        /// <summary>
        /// All of these flags start at false.
        /// </summary>
        private bool Sign_Self, show_page_mode, template_sign_save, signstartReadTestPoint, signseltabTest;
        private TreeNode CurrentNode;
        private DataGridViewRow SelRow;

        public Form1()
        {
            InitializeComponent();
            // Made now, while no cell is open: Mono makes it on the first combo cell edit and rebinds
            // every grid then, which ends that edit with an empty value.
            BindingContext = new BindingContext();
            // The paths are based on BaseDirectory rather than the working directory, so they hold
            // wherever the program is launched from.
            PathSaveUser = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "User");
            PathSaveIotTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "iot设备模板");
            // CreateDirectory also creates the missing Config parent and does nothing if the
            // folder already exists, so repeated starts are harmless.
            Directory.CreateDirectory(PathSaveUser);
            Directory.CreateDirectory(PathSaveIotTemplate);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            ImportModify();
            Read_xls_side();
            ShowPage(1);
            Draw_level_0();
            Draw_level_1(40);
            Draw_level_2(40);
            DrawNewModel();
            Draw_level_ReadAllInfo();
            ShowLanguage(L.sign);
        }
    }
}
