/*
 * Supplies every caption, label and message of the program in either Chinese or English from one
 * object. Each read-only property tests the public sign field at the moment it is read, returning
 * the Chinese literal while sign is false and the English literal otherwise. Nothing is cached, so
 * flipping sign changes the result of every later read, while text a caller already fetched stays
 * in the old language until it is read again. Callers pick a language by setting sign, then read
 * whichever properties they need. Several texts are fragments with leading spaces, trailing colons
 * or a leading comma, built to be joined with other text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp2.language
{
    /// <summary>
    /// The only state is the sign field, so an instance made with new starts in Chinese because
    /// sign is initialised to false. sign belongs to each instance rather than being static, so two
    /// instances can be in different languages; code that wants one language everywhere must share
    /// one instance or set sign on each.
    /// </summary>
    public class ChinsesEnglish
    {
        /// <summary>
        /// Every property has this shape: the test sign == false picks the first literal, and
        /// because sign is a bool the else branch is reached only when it is true. Example: with
        /// sign false, File returns the Chinese menu word; after sign = true the same property
        /// returns "File". A new entry must follow the same pattern with both literals, or one
        /// language shows nothing useful.
        /// </summary>
        public String File { get { if (sign == false) { return "文件"; } else return "File"; } }
        /// <summary>
        /// New_Project and Create_Project further down return the same Chinese literal but
        /// different English text ("New Project" and "Create Project"). Changing one does not
        /// change the other, so edit both if the two must stay aligned.
        /// </summary>
        public String New_Project { get { if (sign == false) { return "新建项目"; } else return "New Project"; } }
        public String Import_Project { get { if (sign == false) { return "导入项目"; } else return "Import Project"; } }
        public String Save_Project { get { if (sign == false) { return "保存项目"; } else return "Save Project"; } }
        public String Close_Project { get { if (sign == false) { return "关闭项目"; } else return "Close Project"; } }
        public String Project_info { get { if (sign == false) { return "项目信息"; } else return "Project info"; } }
        /// <summary>
        /// New_Gateway and Create_Gateway share their Chinese literal but differ in English, the
        /// same split as the project pair above. Each property is independent, so a text change has
        /// to be made in every property that shows it.
        /// </summary>
        public String New_Gateway { get { if (sign == false) { return "新建工程"; } else return "New Gateway"; } }
        public String Save_Gateway { get { if (sign == false) { return "工程另存为"; } else return "Save Gateway"; } }
        public String SUPERVISOR { get { if (sign == false) { return "管理模式"; } else return "SUPERVISOR"; } }
        /// <summary>
        /// The property is named Link but returns "Connect" in English. Call sites go by the
        /// property name, so renaming it means changing every caller, while editing the literal
        /// changes only what users see.
        /// </summary>
        public String Link { get { if (sign == false) { return "连接"; } else return "Connect"; } }
        public String Connect_device { get { if (sign == false) { return "连接设备"; } else return "Connect device"; } }
        public String Disconnect { get { if (sign == false) { return "断开连接"; } else return "Disconnect"; } }
        public String Scan_deivce { get { if (sign == false) { return "扫描设备"; } else return "Scan deivce"; } }
        public String Opeation { get { if (sign == false) { return "操作"; } else return "Operation"; } }
        public String Restart_device { get { if (sign == false) { return "重启设备"; } else return "Restart device"; } }
        public String Restart_Now { get { if (sign == false) { return "立即重启"; } else return "Restart Now"; } }
        /// <summary>
        /// This text is a yes/no question about restarting after a transfer. The English literal is
        /// much longer than the Chinese one, so any control that shows it has to fit the longer
        /// form when sign is true.
        /// </summary>
        public String SendFinishRestart { get { if (sign == false) { return "工程下发结束，是否重启设备？"; } else return "The project distribution has been completed. Do you want to restart the equipment?"; } }
        public String Delayed_restart { get { if (sign == false) { return "延时重启"; } else return "Delayed restart"; } }
        public String Open_debugging_info { get { if (sign == false) { return "打开调试信息"; } else return "Open debugging info"; } }
        public String Get_project { get { if (sign == false) { return "获取工程"; } else return "Get project"; } }
        public String Send_project { get { if (sign == false) { return "下发工程"; } else return "Send project"; } }
        public String Transfer_Files { get { if (sign == false) { return "传输文件"; } else return "Transfer Files"; } }
        public String Firmware_Update { get { if (sign == false) { return "固件升级"; } else return "Firmware Update"; } }
        public String Issuing_firmware { get { if (sign == false) { return "下发固件"; } else return "Issuing firmware"; } }
        public String Obtain_current_firmware { get { if (sign == false) { return "获取当前固件"; } else return "Obtain current firmware"; } }
        public String Restore_factory_settings { get { if (sign == false) { return "恢复出厂设置"; } else return "Restore factory settings"; } }
        public String Parameter { get { if (sign == false) { return "参数"; } else return "Parameter"; } }
        public String Basic_parameters { get { if (sign == false) { return "基础参数"; } else return "Basic Parameters"; } }
        public String Port_Parameters { get { if (sign == false) { return "端口参数"; } else return "Port Parameters"; } }
        public String Template { get { if (sign == false) { return "模板"; } else return "Template"; } }
        public String View_Device_Template { get { if (sign == false) { return "查看设备模板"; } else return "View Device Template"; } }
        /// <summary>
        /// The property name speaks of sending a template, but both literals speak of importing an
        /// adaptive template library. Callers see only the returned text, so the name has no effect
        /// on what users read.
        /// </summary>
        public String Send_Template { get { if (sign == false) { return "导入自适应模板库"; } else return "Import adaptive template library"; } }
        public String Clear_History { get { if (sign == false) { return "清除历史记录"; } else return "Clear History"; } }
        public String One_click_repair { get { if (sign == false) { return "一键修复"; } else return "One-click repair"; } }
        public String Modify_project_name { get { if (sign == false) { return "修改项目名称"; } else return "Modify project name"; } }
        public String Modify_gateway_name { get { if (sign == false) { return "修改工程名称"; } else return "Modify gateway name"; } }
        public String Display_project_overview { get { if (sign == false) { return "显示项目概览"; } else return "Display project overview"; } }
        public String Data_forwarding_point_table { get { if (sign == false) { return "数据转发点表"; } else return "Data forwarding point table"; } }

        public String Importing_TLS_Certificates { get { if (sign == false) { return "TLS证书导入"; } else return "Importing TLS Certificates"; } }
        public String New_Device_Template { get { if (sign == false) { return "新建设备模板"; } else return "New Device Template"; } }
        public String Import_Device_Template { get { if (sign == false) { return "导入设备模板"; } else return "Import Device Template"; } }
        public String View_protocol_template { get { if (sign == false) { return "查看规约模板"; } else return "View protocol template"; } }
        public String Deletion_successful { get { if (sign == false) { return "删除成功"; } else return "Deletion successful."; } }
        public String Deletion_failed { get { if (sign == false) { return "删除失败"; } else return "Deletion failed."; } }
        /// <summary>
        /// Both literals end in a question mark and are worded as a yes/no prompt. This is true of
        /// every property whose text asks whether to proceed, overwrite or save.
        /// </summary>
        public String template_library { get { if (sign == false) { return "是否从模板库导入？"; } else return "Would you like to import from the template library?"; } }
        public String template_library_exist { get { if (sign == false) { return "模板库没不存在"; } else return "the template library doesn't exist"; } }
        /// <summary>
        /// The port number 60003 is written into both literals. It is plain text here, so a port
        /// number used elsewhere in the program does not change this message; it must be edited by
        /// hand to match.
        /// </summary>
        public String Failed_60003 { get { if (sign == false) { return "60003端口连接失败"; } else return "Failed to connect to port 60003."; } }
        public String Create_protocol_template { get { if (sign == false) { return "新建规约模板"; } else return "Create protocol template"; } }
        public String Versionexists { get { if (sign == false) { return "当前名称存在版本号，请删除。"; } else return "Version number exists in the current name, please delete."; } }
        
        
        public String Other_Device { get { if (sign == false) { return "其他设备"; } else return "Other Device"; } }
        public String Help { get { if (sign == false) { return "帮助"; } else return "Help"; } }
        /// <summary>
        /// The Chinese literal also contains the English word in parentheses, so the entry reads
        /// "Language" in both modes. That lets a user find the switch without being able to read
        /// the current language.
        /// </summary>
        public String Switch_Language { get { if (sign == false) { return "语言(Language)"; } else return "Language"; } }
        public String Acquisition { get { if (sign == false) { return "采集配置"; } else return "Acquisition"; } }
        public String Retransmission { get { if (sign == false) { return "转发配置"; } else return "Retransmission"; } }
        /// <summary>
        /// Real_time_data and realtime_data (further down) return identical text in both languages.
        /// They are separate properties, so editing one leaves the other unchanged.
        /// </summary>
        public String Real_time_data { get { if (sign == false) { return "实时数据"; } else return "Real time"; } }
        public String Rule_data { get { if (sign == false) { return "报警数据"; } else return "Rule data"; } }
        public String Template_list { get { if (sign == false) { return "模板列表"; } else return "Template list"; } }
        public String Refresh_List { get { if (sign == false) { return "刷新列表"; } else return "Refresh List"; } }
        public String Refresh_Local_Template { get { if (sign == false) { return "刷新本地模版"; } else return "Refresh Local Template"; } }
        /// <summary>
        /// Labels ending in a colon, such as this one and Time below, are followed by a value at
        /// display time. Time keeps its colon, while testTime returns the bare word in both
        /// languages.
        /// </summary>
        public String Device_connection_status { get { if (sign == false) { return "设备连接状态:"; } else return "Device connection status:"; } }
        public String connect_style { get { if (sign == false) { return "连接方式"; } else return "Connection method"; } }
        public String Time { get { if (sign == false) { return "设备时间:"; } else return "Time:"; } }
        public String testTime { get { if (sign == false) { return "时间"; } else return "Time"; } }
        /// <summary>
        /// SN and Device_Serial_Num share their Chinese literal, but in English this one returns
        /// the short "SN" and the other returns "Device Serial Num".
        /// </summary>
        public String SN { get { if (sign == false) { return "设备序列号"; } else return "SN"; } }
        public String Port_List { get { if (sign == false) { return "通道列表"; } else return "Port List"; } }
        public String Port_Name { get { if (sign == false) { return "通道名称"; } else return "Port Name"; } }
        public String Custom_name { get { if (sign == false) { return "自定义名称"; } else return "Custom name"; } }
        public String Port_Style { get { if (sign == false) { return "通道类型"; } else return "Port Style"; } }
        /// <summary>
        /// Port_Template returns "Template" in English. The same word also comes from the Template
        /// property near the top; the two are independent, so changing one does not change the
        /// other.
        /// </summary>
        public String Port_Template { get { if (sign == false) { return "模板名称"; } else return "Template"; } }
        public String Port_Enable { get { if (sign == false) { return "通道启用"; } else return "Port Enable"; } }
        /// <summary>
        /// The enable and disable status texts differ only after the colon, so a caller can choose
        /// between them from a bool. Both languages keep the "Status:" style prefix in front of the
        /// state.
        /// </summary>
        public String Port_statue_enable { get { if (sign == false) { return "状态：启用"; } else return "Statue:Enable"; } }
        public String Port_statue_disable { get { if (sign == false) { return "状态：未启用"; } else return "Statue:Disable"; } }
        public String Device_list { get { if (sign == false) { return "设备列表"; } else return "Device list"; } }
        public String Device_Num { get { if (sign == false) { return "下行设备序号"; } else return "Device Num"; } }
        public String Device_Name { get { if (sign == false) { return "设备名称"; } else return "Device Name"; } }
        public String Device_Serial_Num { get { if (sign == false) { return "设备序列号"; } else return "Device Serial Num"; } }
        /// <summary>
        /// The Chinese label is longer than the English "Address", which is cut down to one word.
        /// The same is true of Device_Loop, Device_Configuration and several nearby labels.
        /// </summary>
        public String Device_Address { get { if (sign == false) { return "设备通讯地址"; } else return "Address"; } }
        public String Device_Loop { get { if (sign == false) { return "最大组号"; } else return "Max Loop"; } }
        public String Device_Configuration { get { if (sign == false) { return "设备配置"; } else return "Configuration"; } }
        public String Device_Group { get { if (sign == false) { return "组号"; } else return "Group"; } }
        public String Data_Name { get { if (sign == false) { return "数据名称"; } else return "Data Name"; } }
        public String Unit { get { if (sign == false) { return "单位"; } else return "Unit"; } }
        /// <summary>
        /// The label names the number base of the register address in both languages, decimal in
        /// this case. This tells users how to type values into the column it heads.
        /// </summary>
        public String Reg_add { get { if (sign == false) { return "寄存器地址(10进制)"; } else return "Reg_add(Decimal)"; } }
        public String Reg_type { get { if (sign == false) { return "寄存器数据类型"; } else return "Reg_type"; } }
        public String Endian { get { if (sign == false) { return "字节序"; } else return "Endian"; } }
        public String Dcm { get { if (sign == false) { return "小数位"; } else return "Dcm"; } }
        /// <summary>
        /// The property K is labelled in Chinese with a phrase about kept decimal places, but in
        /// English it returns just "K". Dcm above works the same way. English users therefore see
        /// the short field names while Chinese users see descriptions.
        /// </summary>
        public String K { get { if (sign == false) { return "保留小数位"; } else return "K"; } }
        public String Fun_num { get { if (sign == false) { return "功能码"; } else return "Fun_num"; } }
        public String Calc { get { if (sign == false) { return "二次计算公式"; } else return "Calc"; } }
        public String Style { get { if (sign == false) { return "类型"; } else return "Style"; } }
        public String Forwarding_scheme_list { get { if (sign == false) { return "转发方案列表"; } else return "Forwarding scheme list"; } }
        public String Forwarding_scheme_name { get { if (sign == false) { return "转发方案名称"; } else return "Forwarding scheme name"; } }
        /// <summary>
        /// Forwarding_port_name, Scheme_equipment_name and Port_Name near the top all return "Port
        /// Name" in English. Their Chinese literals are not all the same, so the three are not
        /// interchangeable.
        /// </summary>
        public String Forwarding_port_name { get { if (sign == false) { return "端口名称"; } else return "Port Name"; } }
        public String Forwarding_Protocol_Template { get { if (sign == false) { return "协议模板"; } else return "Protocol Template"; } }
        public String Forwarding_statue { get { if (sign == false) { return "是否启用"; } else return "Enable or not"; } }
        public String Forwarding_scheme_other { get { if (sign == false) { return "其他参数"; } else return "other parameters"; } }
        /// <summary>
        /// Forwarding_statue_enable and the later Enable property return the same pair of texts.
        /// Either can be used, but each must be edited on its own.
        /// </summary>
        public String Forwarding_statue_enable { get { if (sign == false) { return "启用"; } else return "Enable"; } }
        public String Forwarding_statue_disable { get { if (sign == false) { return "未启用"; } else return "Disable"; } }
        
        public String Scheme_equipment { get { if (sign == false) { return "方案设备"; } else return "Scheme equipment"; } }
        public String Scheme_equipment_name { get { if (sign == false) { return "端口名称"; } else return "Port Name"; } }
        public String Scheme_equipment_devicename { get { if (sign == false) { return "设备名称"; } else return "Device Name"; } }
        /// <summary>
        /// This scheme label has its own English literal, so it does not follow changes made to
        /// Custom_name above even though both share the same Chinese text.
        /// </summary>
        public String Scheme_equipment_Customname { get { if (sign == false) { return "自定义名称"; } else return "Customn Name"; } }

        public String Scheme_parameters { get { if (sign == false) { return "方案参数"; } else return "Scheme parameters"; } }
        public String Scheme_equipment_dataname { get { if (sign == false) { return "数据名称"; } else return "Data Name"; } }
        public String Scheme_equipment_AlarmRules { get { if (sign == false) { return "报警规则"; } else return "Alarm Rules"; } }
        /// <summary>
        /// The text also carries a usage hint, that double-clicking lets the rule be edited. That
        /// hint appears in both literals.
        /// </summary>
        public String Scheme_equipment_AlarmRulesmodify { get { if (sign == false) { return "报警规则(双击可修改)"; } else return "Alarm rules (double click to modify)"; } }
        public String Scheme_equipment_Ruleoutput { get { if (sign == false) { return "规则输出"; } else return "Rule output"; } }
        
        public String realtime_data { get { if (sign == false) { return "实时数据"; } else return "Real time"; } }
        public String Measurement_point_data { get { if (sign == false) { return "测点数据"; } else return "Measurement point data"; } }
        public String Device_Status_Description { get { if (sign == false) { return "设备状态说明"; } else return "Description"; } }
        /// <summary>
        /// Both status labels are padded with trailing spaces so that online and offline line up.
        /// In English "Online:" has 7 characters plus 4 spaces and "Offline:" has 8 plus 3, so both
        /// come to 11; in Chinese each is a 5-character label plus 3 spaces, so both come to 8.
        /// Changing one literal breaks the alignment unless the other is padded to match.
        /// </summary>
        public String Device_Status_online { get { if (sign == false) { return "设备在线:   "; } else return "Online:    "; } }
        public String Device_Status_offline { get { if (sign == false) { return "设备离线:   "; } else return "Offline:   "; } }
        public String Device_Status_successfulrequests { get { if (sign == false) { return "请求成功次数:"; } else return "successful requests"; } }
        public String Device_Status_Refresh_topology { get { if (sign == false) { return "刷新拓扑"; } else return "Refresh topology"; } }
        public String Device_Status_RefreshStatus { get { if (sign == false) { return "刷新状态"; } else return "Refresh Status"; } }
        public String Device_Status_Parameter { get { if (sign == false) { return "参数名称"; } else return "Parameter"; } }
        public String Device_Status_actualvalue { get { if (sign == false) { return "实际值"; } else return "actual value"; } }
        public String Device_Status_unit { get { if (sign == false) { return "单位"; } else return "unit"; } }
        public String Device_Status_updatetime { get { if (sign == false) { return "更新时间"; } else return "updated time"; } }
        public String Device_Status_updateinfo { get { if (sign == false) { return "更新信息"; } else return "updated info"; } }
        public String Edit_template { get { if (sign == false) { return "编辑模板"; } else return "Edit template"; } }
        public String Edit_template_name { get { if (sign == false) { return "模板名称"; } else return "Name"; } }
        public String Edit_template_Parameter { get { if (sign == false) { return "设备参数"; } else return "Parameter"; } }
        public String Edit_template_edit { get { if (sign == false) { return "编辑"; } else return "Edit"; } }
        public String Edit_template_save { get { if (sign == false) { return "保存修改"; } else return "Save"; } }
        public String Edit_template_exit { get { if (sign == false) { return "退出编辑"; } else return "Exit"; } }
        public String Protocol_Template { get { if (sign == false) { return "协议模板"; } else return "Protocol Template"; } }
        public String Protocol_Template_name { get { if (sign == false) { return "名称"; } else return "Name"; } }
        public String Protocol_Template_data { get { if (sign == false) { return "数值"; } else return "Data"; } }
        public String Protocol_Template_describe { get { if (sign == false) { return "描述"; } else return "Describe"; } }
        public String Protocol_Template_sure { get { if (sign == false) { return "确认"; } else return "OK"; } }
        public String Protocol_Template_cancel { get { if (sign == false) { return "取消"; } else return "Cancel"; } }
        
        /// <summary>
        /// This warning tells the user that switching languages clears the table. The message only
        /// informs; flipping sign itself here changes which text is returned and clears nothing.
        /// </summary>
        public String design_template { get { if (sign == false) { return "切换语言将清空表格，请确保修改是否已保存"; } else return "Switching languages will clear the table. Please ensure that the modifications have been saved"; } }
        /// <summary>
        /// The note puts a one-minute delay in plain text in both languages. As with the port
        /// number above, it is not tied to any value in the code.
        /// </summary>
        public String Note_disconnecting { get { if (sign == false) { return "注：断开上位机连接1分钟后网关开始自动抄表！"; } else return "Note: The gateway starts to read the meter automatically 1 minute after disconnecting the host computer!"; } }
        public String proceed_project { get { if (sign == false) { return "该项目将覆盖网关现有配置，是否下发？"; } else return "The project will override the existing gateway configuration. Do you want to proceed?"; } }
        public String Project_Name { get { if (sign == false) { return "项目名称:"; } else return "Project Name:"; } }
        /// <summary>
        /// The packet counters begin with two spaces so they can follow another label on the same
        /// line, for example Project_Name plus a value and then Packets_Sended plus a count.
        /// Packets_Received has no colon in English while its Chinese literal has one.
        /// </summary>
        public String Packets_Sended { get { if (sign == false) { return "  发送包数:"; } else return "  Packets Sended:"; } }
        public String Packets_Received { get { if (sign == false) { return "  接收包数:"; } else return "  Packets Received"; } }
        public String Connection_status { get { if (sign == false) { return "连接状态:"; } else return "Connection status:"; } }
        public String Connection_method { get { if (sign == false) { return "连接方式:"; } else return "Connection method:"; } }
        public String Last_Connection_Time { get { if (sign == false) { return "  上次连接时间:"; } else return "  Last Connection Time:"; } }
        /// <summary>
        /// In the Chinese literal this message and the next few start with two spaces, while in
        /// English they start with none. Layout that depends on that leading gap is therefore
        /// different between the two modes.
        /// </summary>
        public String No_message_received { get { if (sign == false) { return "  未收到信息"; } else return "No message received"; } }
        public String TOPONo_message_received { get { if (sign == false) { return "  拓扑未收到信息"; } else return "TOPO No message received"; } }
        
        public String TOPO_statueNo_message_received { get { if (sign == false) { return "  拓扑状态未收到信息"; } else return "TOPO statue No message received"; } }
        public String restart_info { get { if (sign == false) { return "  设备已重启，请等待"; } else return "The device has been restarted, please wait"; } }
        public String NoFile { get { if (sign == false) { return "文件夹中没有文件:"; } else return "There are no files in the folder"; } }
        public String Data_parsing_error { get { if (sign == false) { return "数据解析有误"; } else return "Data parsing error"; } }
        public String Incorrect_information_added { get { if (sign == false) { return "添加信息有误"; } else return "Incorrect information added"; } }
        /// <summary>
        /// The property name holds one number, and both returned texts hold the limit shown to the
        /// user. Users see only the returned text.
        /// </summary>
        public String maximum_200 { get { if (sign == false) { return "模板参数最多限制1000"; } else return "Template parameters are limited to a maximum of 1000"; } }
        public String Successfully_set { get { if (sign == false) { return "设置成功"; } else return "Successfully set"; } }
        public String Please_add_new_parameters_first { get { if (sign == false) { return "请先新增参数"; } else return "Please add new parameters first"; } }
        public String Disconnected { get { if (sign == false) { return "已断开"; } else return "Disconnected"; } }
        public String Connected { get { if (sign == false) { return "已连接"; } else return "Connected"; } }
        public String not_connected { get { if (sign == false) { return "未连接"; } else return "not connected"; } }
        public String connect_failed { get { if (sign == false) { return "连接失败"; } else return "connect failed"; } }
        public String connect_network { get { if (sign == false) { return "请先建立与设备连接"; } else return "Please establish connection with the device first"; } }
        /// <summary>
        /// The port limit of 8 is written into both literals. Any check that enforces the limit
        /// lives elsewhere and has to be changed together with this text.
        /// </summary>
        public String network_ports_num { get { if (sign == false) { return "当前最多添加8个网口"; } else return "Currently, up to 8 network ports can be added"; } }
        public String Gateway_not_created { get { if (sign == false) { return "暂未创建工程"; } else return "Gateway not yet created"; } }
        public String Project_not_created { get { if (sign == false) { return "暂未创建项目"; } else return "Project not yet created"; } }
        public String Gateway_Engineering { get { if (sign == false) { return "网关工程"; } else return "Gateway Engineering"; } }
        /// <summary>
        /// The English literal starts with a space and the Chinese one does not, so text built by
        /// joining it after another string gets a gap only in English.
        /// </summary>
        public String Parsing_failed { get { if (sign == false) { return "解析失败"; } else return " Parsing failed"; } }
        public String select_gateway { get { if (sign == false) { return "请选择所需查看的工程"; } else return "Please select the project you want to view"; } }
        public String distribution_file { get { if (sign == false) { return "文件下发完成"; } else return "File distribution completed"; } }
        public String Sending_file_failed { get { if (sign == false) { return "发送文件失败"; } else return "Sending file failed"; } }
        /// <summary>
        /// This is a stronger form of Sending_file_failed above: it adds a request to resend.
        /// Callers choose which of the two to show.
        /// </summary>
        public String Sending_file_failed_SYS { get { if (sign == false) { return "发送文件失败，请重新下发"; } else return "Sending file failed，Please resend"; } }
        public String retrieve_csv { get { if (sign == false) { return "获取仪表内csv文件列表失败"; } else return "Failed to retrieve CSV file list within the instrument."; } }

        public String File_exported_successfully { get { if (sign == false) { return "文件导出成功"; } else return "File exported successfully"; } }
        public String Template_not_imported { get { if (sign == false) { return "未导入模板"; } else return "Template not imported"; } }
        public String all_parameters_present { get { if (sign == false) { return "当前已是模板全部参数"; } else return "Currently all parameters of the template are already present"; } }
        public String check_protocol_template { get { if (sign == false) { return "未找到对应协议模板，请检查"; } else return "No corresponding protocol template found, please check"; } }
        public String template_already_exists { get { if (sign == false) { return "项目中已存在此模板，是否覆盖?"; } else return "This template already exists in the project,Whether to overwrite the file?"; } }
        /// <summary>
        /// Template_not_found ends with a colon and select_Import_template starts with a comma, so
        /// the two can wrap a template name. Example in English: "Template not found:" + "Meter1" +
        /// ",Please select Import corresponding template in the menu bar".
        /// </summary>
        public String Template_not_found { get { if (sign == false) { return "未找到模板:"; } else return "Template not found:"; } }
        public String select_Import_template { get { if (sign == false) { return ",请在菜单栏选择导入对应模板"; } else return ",Please select Import corresponding template in the menu bar"; } }
        public String import_project_first { get { if (sign == false) { return "请先导入工程"; } else return "Please import the project first"; } }
        public String Incorrect_file_information { get { if (sign == false) { return "文件信息有误"; } else return "Incorrect file information"; } }
        public String Select_the_folder { get { if (sign == false) { return "选择文件所在文件夹目录"; } else return "Select the folder directory where the file is located"; } }
        public String Abnormal_format { get { if (sign == false) { return "导入工程文件名称格式异常"; } else return "Abnormal format of imported project file name"; } }
        public String check_Gateway_obtained { get { if (sign == false) { return "网关工程解析失败，请检查是否全部获取成功"; } else return "Gateway project parsing failed, please check if all were successfully obtained"; } }
        public String confirm_saved { get { if (sign == false) { return "当前存在项目，新建将关闭当前项目，请确认是否已保存。"; } else return "There is currently a project, creating a new one will close the current project. Please confirm if it has been saved."; } }
        /// <summary>
        /// This message and the next name file kinds (sys, clt, rule) in both languages. Those
        /// names are literal text and are the same in both modes.
        /// </summary>
        public String clt_file_error { get { if (sign == false) { return "未找到对应工程，请检查是否已新建工程或导入配套sys文件"; } else return "No corresponding project found. Please check if a new project has been created or if the supporting sys file has been imported"; } }
        public String rule_file_error { get { if (sign == false) { return "rule文件未找到对应工程，请检查是否已新建工程或导入配套sys,clt文件"; } else return "No corresponding project was found in the rule file. Please check if a new project has been created or if the supporting sys and clt files have been imported"; } }
        /// <summary>
        /// The embedded \r\n splits the prompt into two lines wherever it is shown. The next two
        /// prompts use the same line break, and in them OK and Cancel lead to different actions
        /// that the text spells out.
        /// </summary>
        public String load_current_project { get { if (sign == false) { return "是否保存当前项目？\r\n 确认则保存"; } else return "Do you want to save the current project? \r\nConfirm to save"; } }
        public String create_project_copy { get { if (sign == false) { return "当前路径存在相同名称项目，是否保存在该项目中？\r\n确认则保存，取消则另建副本"; } else return "There is a project with the same name in the current path. Do you want to save it in this project?\r\n Confirm to save, cancel to create a new copy"; } }
        
        public String create_gateway_copy { get { if (sign == false) { return "当前路径存在相同名称工程，是否覆盖？\r\n确认则覆盖，取消则另建工程副本"; } else return "The current path has a project with the same name. Do you want to overwrite it? \r\nConfirm to overwrite, cancel to create a new copy of the project"; } }
        /// <summary>
        /// The suffix starts with a hyphen so it can be added to an existing name. Example with
        /// sign true: appending it to "Gateway1" gives "Gateway1-Copy"; with sign false the Chinese
        /// suffix is appended instead.
        /// </summary>
        public String Copy { get { if (sign == false) { return "-副本"; } else return "-Copy"; } }
        public String continue_synchronizing { get { if (sign == false) { return "当前模板不一致，可能存在参数差异，是否继续同步？"; } else return "The current template is inconsistent and there may be parameter differences. Do you want to continue synchronizing?"; } }
        /// <summary>
        /// The folder name Agreement is written in both literals and, in the English one, in lower
        /// case as "agreement". The missing-folder messages further down embed their folder names
        /// the same way.
        /// </summary>
        public String add_agreement_first { get { if (sign == false) { return "未找到端口协议文件，请在Agreement中添加后再重新打开软件"; } else return "The port protocol file was not found. Please add it to the agreement before reopening the software"; } }
        public String overwrite_project { get { if (sign == false) { return "该工程中的保存的项目名称及工程名称在当前项目中存在，是否覆盖？"; } else return "The saved project name and project name in this project exist in the current project. Do you want to overwrite them?"; } }
        public String overwrite_gateway { get { if (sign == false) { return "当前项目名称不同，且该工程中的保存的工程名称在当前项目中存在，是否覆盖？"; } else return "The current project name is different, and the saved project name in this project exists in the current project. Do you want to overwrite it?"; } }
        public String modify_project_name { get { if (sign == false) { return "当前网关中项目名称不同，是否修改项目名称并合并至当前项目中？"; } else return "The project name in the current gateway is different. Do you want to modify the project name and merge it into the current project?"; } }
        /// <summary>
        /// This is a two-way prompt: confirming overwrites the template in the project, while
        /// cancelling keeps and refers to the existing one. Callers must map the dialog result the
        /// same way for the text to be accurate.
        /// </summary>
        public String overwrite_template { get { if (sign == false) { return "当前网关中存在该名称模板，确认则覆盖工程内模板，取消则直接引用工程内模板？"; } else return "There is a template with this name in the current gateway. If you confirm, the template within the project will be overwritten. If you cancel, the template within the project will be directly referenced?"; } }
        public String Fast_Configuration { get { if (sign == false) { return "快速配置"; } else return "Fast Configuration"; } }
        /// <summary>
        /// These confirmation prompts begin with spaces in both languages: two in Chinese and one
        /// in English. Their results, Restoring_factory and restore_failed, carry no leading space.
        /// </summary>
        public String restore_factory_issue { get { if (sign == false) { return "  即将下发恢复出厂设置指令，是否确认下发？"; } else return " We are about to issue a command to restore factory settings. Are you sure you want to issue it?"; } }

        public String Restoring_factory { get { if (sign == false) { return "正在恢复出厂设置，设备重启中"; } else return "Restoring factory settings, device restarting"; } }
        public String restore_failed { get { if (sign == false) { return "恢复出厂设置指令返回信息不正确"; } else return "The command to restore factory settings returned incorrect information"; } }
        /// <summary>
        /// The two clear prompts, the two success texts and the two failure texts come in matching
        /// triples: one set for history and one for automatic meter-reading topology.
        /// </summary>
        public String clear_history { get { if (sign == false) { return "  即将清除历史记录信息，是否确认下发？"; } else return " We are About to clear history information. Are you sure you want to issue it?"; } }
        public String clear_Automatic { get { if (sign == false) { return "  即将清除自动抄表拓扑信息，是否确认下发？"; } else return " We are About to clear Automatic meter reading topology information. Are you sure you want to issue it?"; } }
        public String clear_Automatic_success { get { if (sign == false) { return "清除自动抄表拓扑信息"; } else return "Clear Automatic meter reading topology information"; } }
        public String clear_history_success { get { if (sign == false) { return "清除历史记录信息"; } else return "Clear history information"; } }
        public String clear_Automatic_failed { get { if (sign == false) { return "清除自动抄表拓扑信息指令返回信息不正确"; } else return "The return information of the command to clear Automatic meter reading topology information is incorrect"; } }
        public String clear_history_failed { get { if (sign == false) { return "清除历史记录信息指令返回信息不正确"; } else return "The return information of the command to clear history information is incorrect"; } }
        public String Add_Device { get { if (sign == false) { return "新增设备"; } else return "Add Device"; } }
        /// <summary>
        /// The count 5 is written into the label. It matches Add_5_new_lines below, but neither is
        /// linked to the number of rows or devices actually added.
        /// </summary>
        public String Add_Device_5 { get { if (sign == false) { return "新增5个设备"; } else return "Add 5 devices"; } }
        public String Delete_Device { get { if (sign == false) { return "删除设备"; } else return "Delete Device"; } }
       
        /// <summary>
        /// CleanAllDevice and Delete_all_current_devices further down both describe removing
        /// devices. They have separate texts, so they are not interchangeable.
        /// </summary>
        public String CleanAllDevice { get { if (sign == false) { return "清除当前端口所有设备"; } else return "Clear all devices on the current port"; } }
        public String Import_External_Template { get { if (sign == false) { return "导入外部模板"; } else return "Import External Template"; } }
        public String Import_Gateway_Template { get { if (sign == false) { return "导入网关模板"; } else return "Import Gateway Template"; } }
        public String Import_Initial_Template { get { if (sign == false) { return "导入初始模板"; } else return "Import Initial Template"; } }
        public String Create_Project { get { if (sign == false) { return "新建项目"; } else return "Create Project"; } }
        public String Create_Gateway { get { if (sign == false) { return "新建工程"; } else return "Create Gateway"; } }
        public String Add_parameters { get { if (sign == false) { return "新增参数"; } else return "Add parameters"; } }
        /// <summary>
        /// Delete_parameters, Remove_parameters and Remove_Parameter further down all return the
        /// same Chinese literal. In English the first says "Delete parameters" and the other two
        /// say "Remove Parameter".
        /// </summary>
        public String Delete_parameters { get { if (sign == false) { return "删除参数"; } else return "Delete parameters"; } }

        public String Import_Template { get { if (sign == false) { return "导入模板"; } else return "Import Template"; } }
        public String Export_Template { get { if (sign == false) { return "导出模板"; } else return "Export Template"; } }
        /// <summary>
        /// Add_Port has the same logic as the others, written without the usual spacing around the
        /// braces.
        /// </summary>
        public String Add_Port{ get { if (sign == false) {return "新增通道";} else return "Add Port"; } }
        public String Delete_Port { get { if (sign == false) { return "删除通道"; } else return "Delete Port"; } }
        public String modify_parameters { get { if (sign == false) { return "修改参数"; } else return "modify parameters"; } }
        public String Add_5_new_lines { get { if (sign == false) { return "新增5行"; } else return "Add 5 new lines"; } }
        public String Insert_Parameters { get { if (sign == false) { return "插入参数"; } else return "Insert Parameters"; } }
        public String Remove_parameters { get { if (sign == false) { return "删除参数"; } else return "Remove Parameter"; } }
        /// <summary>
        /// The CSV import and export labels mention the CSV format in both literals, unlike
        /// Import_Template and Export_Template just above, which do not name a format.
        /// </summary>
        public String Export_CSV { get { if (sign == false) { return "导出CSV模板"; } else return "Export CSV Template"; } }
        public String Import_CSV { get { if (sign == false) { return "导入CSV模板"; } else return "Import CSV Template"; } }
        public String Clear_Table { get { if (sign == false) { return "清空表格"; } else return "Clear Table"; } }

        public String Create_forwarding_scheme { get { if (sign == false) { return "新建转发方案"; } else return "Create forwarding scheme"; } }
        public String Delete_forwarding_scheme { get { if (sign == false) { return "删除转发方案"; } else return "Delete forwarding scheme"; } }
        
        /// <summary>
        /// The English literal ends with a trailing space and is shorter than the Chinese one,
        /// which also names the forwarding scheme.
        /// </summary>
        public String Modify_basic_parameters { get { if (sign == false) { return "修改转发方案基础参数"; } else return "Modify basic parameters "; } }
        public String Increase_or_decrease { get { if (sign == false) { return "增减参数"; } else return "Increase or decrease parameters"; } }
        public String Synchronous_configuration { get { if (sign == false) { return "同步配置"; } else return "Synchronous configuration"; } }
        public String Edit_Rule { get { if (sign == false) { return "编辑规则"; } else return "Edit Rule"; } }
        public String Add_Rules { get { if (sign == false) { return "新增规则"; } else return "Add Rules"; } }
        public String Delete_all_current_devices { get { if (sign == false) { return "删除当前所有设备"; } else return "Delete all current devicess"; } }

        /// <summary>
        /// Each of the three missing-folder messages names its folder (IOT-Software, Template,
        /// Agreement) as literal text. These names are not translated, so they read the same in
        /// both modes.
        /// </summary>
        public String IOTSoftware_miss { get { if (sign == false) { return "当前目录下缺少参数默认文件夹IOT-Software"; } else return "The default folder IOT-Software is missing in the current directory"; } }
        public String Template_miss { get { if (sign == false) { return "当前目录下缺少参数默认文件夹Template"; } else return "The default folder Template is missing in the current directory"; } }
        public String Agreement_miss { get { if (sign == false) { return "当前目录下缺少参数默认文件夹Agreement"; } else return "The default folder Agreement is missing in the current directory"; } }
        public String Project_not_yet_created { get { if (sign == false) { return "暂时未创建工程"; } else return "Project not yet created"; } }
        public String Export_Gateway { get { if (sign == false) { return "导出网关"; } else return "Export Gateway"; } }
        public String Successfully_saved { get { if (sign == false) { return "保存成功"; } else return "Successfully saved"; } }
        public String Failed_saved { get { if (sign == false) { return "保存失败"; } else return "Save failed"; } }
        /// <summary>
        /// This label ends with a colon so that a length value can follow it. In English, Return0
        /// and Return0issue end with a trailing space for the same reason, while their Chinese
        /// literals end right after the last word.
        /// </summary>
        public String information_length { get { if (sign == false) { return "发送文件名返回信息长度:"; } else return "Send file name return information length:"; } }
        /// <summary>
        /// The four packet messages are told apart by the 1024-byte size: packets below 1024 or
        /// exactly 1024, each paired with either a send problem or a returned length. The number is
        /// plain text in all of them.
        /// </summary>
        public String Single_1024 { get { if (sign == false) { return "单包字节低于1024，发送问题"; } else return "Single packet byte less than 1024, sending issue"; } }
        public String Return0 { get { if (sign == false) { return "单包字节低于1024，返回信息长度"; } else return "Bytes per packet less than 1024,Return information length "; } }
        public String Single_1024issue { get { if (sign == false) { return "单包字节1024，发送问题"; } else return "Single packet byte 1024,sending issue "; } }

        public String Return0issue { get { if (sign == false) { return "单包字节1024，返回信息长度"; } else return "Single packet byte 1024,Return information length "; } }
        public String absent { get { if (sign == false) { return "不存在"; } else return "absent"; } }
        public String save_modifications { get { if (sign == false) { return "是否保存当前修改?"; } else return "Do you want to save the current modifications?"; } }
        /// <summary>
        /// The text starts with a space so that it can follow a name, for example a column value
        /// plus " There are duplicates, please check" in English.
        /// </summary>
        public String duplicates { get { if (sign == false) { return " 有重复，请检查"; } else return " There are duplicates, please check"; } }
        /// <summary>
        /// From here on several English literals start with a space while their Chinese
        /// counterparts do not, so joined text has a gap only in English. These include
        /// templatename, parameters_filled, Save_completed, file_doesnot_exist,
        /// rule_parsing_failed, Acquisition_failed and deviceid.
        /// </summary>
        public String templatename { get { if (sign == false) { return "请输入模板名称"; } else return " Please enter a template name"; } }
        public String templatename_exists { get { if (sign == false) { return "当前模板中存在该名称模板，是否覆盖文件？"; } else return "The template with this name already exists in the current template. Do you want to overwrite the file?"; } }
        public String parameters_filled { get { if (sign == false) { return "设备参数未填写"; } else return " Device parameters not filled in"; } }
        public String Save_completed { get { if (sign == false) { return "保存完成"; } else return " Save completed"; } }
        public String file_doesnot_exist { get { if (sign == false) { return "文件不存在"; } else return " file does not exist"; } }
        public String rule_parsing_failed { get { if (sign == false) { return "网关工程rule解析失败"; } else return " Gateway project rule parsing failed"; } }
        public String Acquisition_failed { get { if (sign == false) { return "获取失败"; } else return " Acquisition failed"; } }
        public String deviceid { get { if (sign == false) { return "设备ID"; } else return " Device ID"; } }
        
        /// <summary>
        /// The rule-table headers from here to Remove_Parameter are short one- or two-word labels.
        /// Some English forms keep "No." abbreviations while the Chinese ones spell the meaning
        /// out.
        /// </summary>
        public String RULE { get { if (sign == false) { return "规则"; } else return "Rule"; } }
        public String Enable { get { if (sign == false) { return "启用"; } else return "Enable"; } }
        public String Judgment_Type { get { if (sign == false) { return "判断类型"; } else return "Judgment Type"; } }
        public String Tran_No { get { if (sign == false) { return "转发平台序号"; } else return "Tran No."; } }
        public String Loop_No { get { if (sign == false) { return "回路号"; } else return "Loop No."; } }
        public String Evaluation_cycle { get { if (sign == false) { return "判断周期"; } else return "evaluation cycle"; } }
        public String Reporting_Type { get { if (sign == false) { return "上报类型"; } else return "Reporting Type"; } }
        public String Para { get { if (sign == false) { return "参数"; } else return "Para"; } }
        public String Alarm_Point { get { if (sign == false) { return "报警点位"; } else return "Alarm Point"; } }
        public String Edit { get { if (sign == false) { return "编辑"; } else return "Edit"; } }
        public String Remove_Parameter { get { if (sign == false) { return "删除参数"; } else return "Remove Parameter"; } }


        /// <summary>
        /// The three alarm-adding labels differ only in the alarm kind: overlimit, deviation and
        /// anti-backflow. Each has its own literal pair.
        /// </summary>
        public String Add_Overlimit_Alarm { get { if (sign == false) { return "新增越限报警"; } else return "Add Overlimit Alarm"; } }
        public String Add_Deviation_Alarm { get { if (sign == false) { return "新增变位报警"; } else return "Add Deviation Alarm"; } }
        public String Add_Anti_Backflow_Alarm { get { if (sign == false) { return "新增防逆流报警"; } else return "Add Anti-Backflow Alarm"; } }

        



        /// <summary>
        /// This is a plain public field rather than a property, so setting it raises no
        /// notification. Text already placed in controls stays as it was until the properties are
        /// read again. Reads and writes of it are not locked, and any code holding this instance
        /// can switch the language.
        /// </summary>
        public Boolean sign = false;//为false表示中文，否则为英文
    }
}
