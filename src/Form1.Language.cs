/*
 * Switches the form's user-interface language and holds several menu handlers for device
 * parameters, forwarding schemes, template browsing, restart and topology reads. ShowLanguage sets
 * the language flag L.sign and refills the device parameter grid or redraws the template editor,
 * depending on the selected tab. It then relabels every menu, tab, column and status label from L.
 * Device commands build a request with BuildMessage and send it over TCP (tcpData) or serial
 * (_modbus), chosen by sign.signCommStyle. The forwarding-scheme helpers read _DicTransTotal for
 * the current gateway, and the device lookups read _Project_Gateway for Project_name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.IO;
using Spire.Xls;
using WindowsFormsApp2.DebugInfoTime;
using Newtonsoft.Json;
using System.Net;
using System.Web.UI.WebControls;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// Sets L.sign, which the menu handlers set to true for English and false for the other
        /// language. The tab-specific steps run before any relabeling, so a return inside them
        /// leaves every label below in its previous language.
        /// </summary>
        private void ShowLanguage(bool language)
        {
            L.sign = language;
            if (tab_device.IsSelected)
            {
                Create_new_model.Items[0].Enabled = false;
                Create_new_model.Items[1].Enabled = false;
                Create_new_model.Items[2].Enabled = true;
                // The selected tree node sits three levels deep: project, then port, then device.
                // Its grandparent and parent give the keys used for _dic_GatewayInfo and
                // _Gateway_port_list.
                Project_name = treeView1.SelectedNode.Parent.Parent.Text;
                Project_Port_name = treeView1.SelectedNode.Parent.Text;
                Project_Port_device_name = treeView1.SelectedNode.Text;
                // The device name used for the lookup is CurrentNode's text, which replaces the
                // value read from the tree just above.
                Project_Port_device_name = CurrentNode.Text;
                // Finds the device id whose devName matches. If several match, the last one wins.
                // If none match, Project_Port_device_id keeps whatever value it already had.
                foreach (string ss in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device.Keys)
                {
                    if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[ss].devName == Project_Port_device_name)
                        Project_Port_device_id = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[ss].devId;
                }
                //查看该设备端口类型
                string port_template = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].template;
                //查看该设备的类型
                string dev_template = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dev_template;

                // A device-level template takes precedence over its port's template unless it is
                // the empty string.
                if (dev_template != "")
                    port_template = dev_template;


                string port_protol = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name].proto;
                // The grid is cleared before the early return below, so a port with no template or
                // with an _AUTO protocol is left with an empty table.
                dataGridViewX4.Rows.Clear();
                // Returning here also skips all the relabeling further down in this method.
                if (port_template == "" || port_template == null || port_template == "NULL" || port_protol.Contains("_AUTO"))
                    return;

                bool sign = false;//避免无限弹窗
                // Confirms the template name is a key among this project's device templates.
                // Without this check, the later _dictionary_Device lookups would throw.
                foreach (string name in _Project_Gateway._dictionary_Device[Project_name].Keys)
                {
                    if (name == port_template)
                    {
                        sign = true;
                        break;
                    }
                }





                if (!sign)//没有这个设备模板
                {

                    // Shows the missing template name between the two localized messages and
                    // stops, leaving labels unchanged.
                    MessageBox.Show(L.Template_not_found + port_template + L.select_Import_template);
                    return;
                }

                List<string> dataLists = new List<string>();
                List<string> dataListTmp = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId;
                List<int> dataList = new List<int>();
                // A single "ParaAll" entry stands for every parameter of the template. In that
                // case each message key is converted to a number (for example "3" becomes 3), and
                // a non-numeric key throws FormatException.
                if (dataListTmp.Count == 1 && dataListTmp[0] == "ParaAll")
                {
                    foreach (string ss in _Project_Gateway._dictionary_Device[Project_name][port_template]._message.Keys)
                    {
                        dataList.Add(Convert.ToUInt16(ss));
                        dataLists.Add(_Project_Gateway._dictionary_Device[Project_name][port_template]._message[ss].data_name);
                        // Replaces the stored "ParaAll" placeholder on the device with the
                        // explicit list of data names gathered so far.
                        _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[Project_Port_name]._Gateway_port_list_device[Project_Port_device_id].dataListId = dataLists;
                    }
                }
                else
                {
                    // Otherwise each stored data name is matched against every message in the
                    // template. The ids keep the device's stored order, and a name shared by two
                    // messages adds both keys.
                    for (int i = 0; i < dataListTmp.Count; i++)
                    {
                        foreach (string ss in _Project_Gateway._dictionary_Device[Project_name][port_template]._message.Keys)
                        {
                            if (_Project_Gateway._dictionary_Device[Project_name][port_template]._message[ss].data_name == dataListTmp[i].ToString())
                            {
                                dataList.Add(Convert.ToUInt16(ss));
                            }
                        }
                    }
                }


                Draw_level_2(dataList.Count);//先排序 排序完了再放入到表格中,否则表格会自动排序




                // Fills the rows just drawn with the parameters for the collected ids, read from
                // port_template.
                ShowParaList(dataList, port_template);


            }
            if (tabItem2.IsSelected)
            {
                // On the template editor tab the user must confirm before the editor is redrawn.
                // Cancel returns without relabeling anything.
                if (MessageBox.Show(L.design_template, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
                DrawNewModel();
            }

            menu_file.Text = L.File;
            toolStripMenuItem16.Text = L.New_Project;
            tool_create.ToolTipText = L.New_Project;
            tool_open.ToolTipText = L.Import_Project;
            tool_save.ToolTipText = L.Save_Project;
            toolStripButton1.ToolTipText = L.View_Device_Template;
            toolStripButton2.ToolTipText = L.Connect_device;
            toolStripButton3.ToolTipText = L.Disconnect;
            toolStripButton4.ToolTipText = L.Port_Parameters;
            toolStripButton5.ToolTipText = L.Get_project;
            toolStripButton6.ToolTipText = L.Send_project;
            toolStripMenuItem17.Text = L.Import_Project;
            toolStripMenuItem18.Text = L.Save_Project;
            项目信息ToolStripMenuItem.Text = L.Project_info;
            toolStripMenuItem20.Text = L.New_Gateway;
            toolStripMenuItem11.Text = L.Save_Gateway;
            toolStripMenuItem10.Text = L.SUPERVISOR;
            menu_link.Text = L.Link;
            toolStripMenuItem24.Text = L.Connect_device;
            toolStripMenuItem25.Text = L.Disconnect;
            toolStripMenuItem26.Text = L.Scan_deivce;
            menu_tool.Text = L.Parameter;
            basicpara.Text = L.Basic_parameters;
            portpara.Text = L.Port_Parameters;
            menu_template.Text = L.Template;
            toolStripMenuItem27.Text = L.View_Device_Template;
            toolStripMenuItem28.Text = L.New_Device_Template;
            toolStripMenuItem34.Text = L.Import_Device_Template;
            toolStripMenuItem30.Text = L.View_protocol_template;
            toolStripMenuItem31.Text = L.Create_protocol_template;
            menu_do.Text = L.Opeation;
            tool_restart.Text = L.Restart_device;
            延时重启ToolStripMenuItem.Text = L.Delayed_restart;
            立即重启ToolStripMenuItem.Text = L.Restart_Now;
            tool_debug.Text = L.Open_debugging_info;
            tool_getproject.Text = L.Get_project;
            tool_sendproject.Text = L.Transfer_Files;
            tool_tranfile.Text = L.Send_project;
            toolStripMenuItem9.Text = L.Firmware_Update;
            恢复出厂设置ToolStripMenuItem.Text = L.Restore_factory_settings;
            清除自动抄表拓扑ToolStripMenuItem.Text = L.clear_Automatic_success;
            menu_help.Text = L.Switch_Language;

            tab_turn.Text = L.Forwarding_scheme_list;
            dataGridViewTextBoxColumn15.HeaderText = L.Forwarding_scheme_name;
            Column30.HeaderText = L.Forwarding_port_name;
            dataGridViewTextBoxColumn36.HeaderText = L.Forwarding_port_name;
            dataGridViewTextBoxColumn39.HeaderText = L.Device_Status_updateinfo;
            Column31.HeaderText = L.Forwarding_Protocol_Template;
            Column32.HeaderText = L.Forwarding_statue;
            dataGridViewTextBoxColumn19.HeaderText = L.Forwarding_scheme_other;
            tab_device_sel.Text = L.Device_list;
            Column10.HeaderText = L.Device_Num;
            Column15.HeaderText = L.Device_Name;
            Column16.HeaderText = L.Device_Serial_Num;
            Column17.HeaderText = L.Device_Address;
            Column3.HeaderText = L.Device_Loop;
            tab_device.Text = L.Device_Configuration;
            Column2.HeaderText = L.Device_Group;
            dataGridViewTextBoxColumn1.HeaderText = L.Data_Name;
            dataGridViewTextBoxColumn2.HeaderText = L.Unit;
            dataGridViewTextBoxColumn3.HeaderText = L.Reg_add;
            Column12.HeaderText = L.Reg_type;
            Column13.HeaderText = L.Endian;
            Column14.HeaderText = L.Dcm;
            Column22.HeaderText = L.K;
            Column23.HeaderText = L.Fun_num;
            Column24.HeaderText = L.Calc;
            Column29.HeaderText = L.Style;
            tab_port_list.Text = L.Port_List;


            // The port list is only rebuilt when its tab is visible, so its cell text follows the
            // new language.
            if (tab_port_list.Visible)
            {
                Modeify_Show_Port();
            }

            Column8.HeaderText = L.Port_Name;
            Column1.HeaderText = L.Custom_name;
            Column9.HeaderText = L.Port_Style;
            Column7.HeaderText = L.Port_Template;
            Column11.HeaderText = L.Port_Enable;
            tabItem2.Text = L.Edit_template;
            Column4.HeaderText = L.Device_Group;
            dataGridViewTextBoxColumn4.HeaderText = L.Data_Name;
            dataGridViewTextBoxColumn5.HeaderText = L.Unit;
            dataGridViewTextBoxColumn6.HeaderText = L.Reg_add;
            dataGridViewComboBoxColumn1.HeaderText = L.Reg_type;
            dataGridViewComboBoxColumn2.HeaderText = L.Endian;
            dataGridViewComboBoxColumn3.HeaderText = L.Dcm;
            dataGridViewTextBoxColumn7.HeaderText = L.K;
            dataGridViewTextBoxColumn8.HeaderText = L.Fun_num;
            dataGridViewTextBoxColumn9.HeaderText = L.Calc;
            Column28.HeaderText = L.Style;
            label2.Text = L.Edit_template_name;
            checkBox1.Text = L.Edit_template_edit;
            buttonX1.Text = L.Edit_template_save;
            buttonX2.Text = L.Edit_template_exit;
            tabItem3.Text = L.Scheme_parameters;
            dataGridViewTextBoxColumn13.HeaderText = L.Scheme_equipment_dataname;
            Column6.HeaderText = L.Scheme_equipment_AlarmRules;
            tabItem4.Text = L.Scheme_equipment;
            dataGridViewTextBoxColumn16.HeaderText = L.Scheme_equipment_name;
            dataGridViewTextBoxColumn17.HeaderText = L.Scheme_equipment_devicename;
            Column27.HeaderText = L.Scheme_equipment_Customname;
            tabPage1.Text = L.Acquisition;
            tabPage2.Text = L.Retransmission;
            tabPage3.Text = L.Template_list;
            tabPage4.Text = L.Real_time_data;
            // If the status text currently holds either language's disconnected wording, it stays
            // disconnected. Any other text is relabeled as connected.
            if (toolStripStatusLabel1.Text.Contains("开") || toolStripStatusLabel1.Text.Contains("Dis"))
                toolStripStatusLabel1.Text = L.Device_connection_status + L.Disconnected;
            else
                toolStripStatusLabel1.Text = L.Device_connection_status + L.Connected;
            toolStripStatusLabel2.Text = L.Time;
            toolStripStatusLabel5.Text = L.SN;
            其他设备ToolStripMenuItem1.Text = L.Other_Device;
            tabItem6.Text = L.realtime_data;
            tabItem7.Text = L.Rule_data;
            label6.Text = L.Device_Status_Description;
            label8.Text = L.Device_Status_online;
            label7.Text = L.Device_Status_offline;
            label9.Text = L.Device_Status_successfulrequests;
            buttonX4.Text = L.Device_Status_Refresh_topology;
            dataGridViewTextBoxColumn11.HeaderText = L.Device_Status_Parameter;
            dataGridViewTextBoxColumn14.HeaderText = L.Device_Status_actualvalue;
            dataGridViewTextBoxColumn18.HeaderText = L.Device_Status_unit;
            dataGridViewTextBoxColumn20.HeaderText = L.Device_Status_updatetime;
            tabItem5.Text = L.Measurement_point_data;
            dataGridViewTextBoxColumn22.HeaderText = L.Protocol_Template_name;
            dataGridViewTextBoxColumn23.HeaderText = L.Protocol_Template_data;
            dataGridViewTextBoxColumn24.HeaderText = L.deviceid;
            Column33.HeaderText = L.Device_Group;
            Column34.HeaderText = L.testTime;
            Column35.HeaderText = L.Template;
            toolStripMenuItem2.Text = L.Add_Device;
            toolStripMenuItem12.Text = L.Add_Device_5;
            删除设备ToolStripMenuItem1.Text = L.Delete_Device;
            toolStripMenuItem14.Text = L.CleanAllDevice;
            新建项目ToolStripMenuItem1.Text = L.Create_Project;
            新建项目ToolStripMenuItem.Text = L.Create_Gateway;
            新增参数ToolStripMenuItem.Text = L.Add_parameters;
            删除参数ToolStripMenuItem.Text = L.Delete_parameters;
            导入模板ToolStripMenuItem.Text = L.Import_Template;
            导出模板ToolStripMenuItem.Text = L.Export_Template;
            新增串口ToolStripMenuItem.Text = L.Add_Port;
            删除通道ToolStripMenuItem.Text = L.Delete_Port;
            修改参数ToolStripMenuItem1.Text = L.modify_parameters;
            toolStripMenuItem3.Text = L.Add_Port;
            删除端口ToolStripMenuItem.Text = L.Delete_Port;
            修改参数ToolStripMenuItem.Text = L.modify_parameters;
            新增参数ToolStripMenuItem1.Text = L.Add_parameters;
            toolStripMenuItem1.Text = L.Add_5_new_lines;
            删除参数ToolStripMenuItem1.Text = L.Remove_parameters;
            导出CSV模板ToolStripMenuItem.Text = L.Export_CSV;
            toolStripMenuItem5.Text = L.Import_CSV;
            toolStripMenuItem4.Text = L.Clear_Table;
            toolStripMenuItem7.Text = L.Insert_Parameters;
            toolStripMenuItem6.Text = L.Create_forwarding_scheme;
            toolStripMenuItem8.Text = L.Delete_forwarding_scheme;
            修改转发方案基础参数ToolStripMenuItem.Text = L.Modify_basic_parameters;
            新增参数ToolStripMenuItem2.Text = L.Increase_or_decrease;
            删除参数ToolStripMenuItem2.Text = L.Remove_parameters;
            toolStripMenuItem13.Text = L.Synchronous_configuration;
            新增设备ToolStripMenuItem.Text = L.Add_Device;
            删除设备ToolStripMenuItem.Text = L.Delete_Device;
            删除当前所有设备ToolStripMenuItem.Text = L.Delete_all_current_devices;
            // All three project labels append TotalProject after the localized prefix.
            label1.Text = L.Project_Name + TotalProject;
            label4.Text = L.Project_Name + TotalProject;

            label5.Text = L.Project_Name + TotalProject;
            关闭项目ToolStripMenuItem.Text = L.Close_Project;
            tabPage5.Text = L.Rule_data;

            dataGridViewTextBoxColumn26.HeaderText = L.RULE;
            dataGridViewTextBoxColumn27.HeaderText = L.Enable;
            dataGridViewTextBoxColumn31.HeaderText = L.Judgment_Type;
            dataGridViewTextBoxColumn28.HeaderText = L.Tran_No;
            dataGridViewTextBoxColumn29.HeaderText = L.Loop_No;
            dataGridViewTextBoxColumn30.HeaderText = L.Evaluation_cycle;
            dataGridViewTextBoxColumn32.HeaderText = L.Reporting_Type;
            dataGridViewTextBoxColumn33.HeaderText = L.Para;
            dataGridViewTextBoxColumn35.HeaderText = L.Alarm_Point;

            编辑ToolStripMenuItem.Text = L.Edit;
            删除参数ToolStripMenuItem3.Text = L.Remove_Parameter;
            新增越限报警ToolStripMenuItem.Text = L.Add_Overlimit_Alarm;
            新增变位报警ToolStripMenuItem.Text = L.Add_Deviation_Alarm;
            新增防逆流报警ToolStripMenuItem.Text = L.Add_Anti_Backflow_Alarm;
            buttonX3.Text = L.Refresh_List;

            toolStripMenuItem22.Text = L.Refresh_Local_Template;
            // A true signCommStyle means serial (485) communication. Only in that mode is the
            // disconnect note in toolStripStatusLabel8 shown.
            if (sign.signCommStyle)
            {
                toolStripStatusLabel6.Text = L.connect_style + ":485";

                toolStripStatusLabel8.Visible = true;
            }
            else
            {
                toolStripStatusLabel6.Text = L.connect_style + ":TCP";
                toolStripStatusLabel8.Visible = false;
            }

            下发模版ToolStripMenuItem.Text = L.Send_Template;
            清除历史纪录ToolStripMenuItem.Text = L.Clear_History;
            一键修复ToolStripMenuItem.Text = L.One_click_repair;
            修改项目名称ToolStripMenuItem1.Text = L.Modify_project_name;
            修改项目名称ToolStripMenuItem.Text = L.Modify_gateway_name;
            显示工程概览ToolStripMenuItem.Text = L.Display_project_overview;
            快速配置ToolStripMenuItem.Text = L.Fast_Configuration;
            数据转发点表ToolStripMenuItem.Text = L.Data_forwarding_point_table;

            toolStripStatusLabel8.Text = L.Note_disconnecting;

            tLS证书导入ToolStripMenuItem.Text = L.Importing_TLS_Certificates;


            // Every language switch that reaches this point resets tabControl3 to its first page.
            tabControl3.SelectedTab = tabPage1;
            label3.Text = L.Edit_template_Parameter;

        }

        #region //菜单栏----切换语言
        /// <summary>
        /// Passes false, selecting the non-English language.
        /// </summary>
        private void 切换语言ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowLanguage(false);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes true, selecting English.
            ShowLanguage(true);
        }

        #endregion
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox unlocks both template text boxes together: checked means editable.
            textBox1.ReadOnly = !checkBox1.Checked;
            textBox2.ReadOnly = !checkBox1.Checked;
        }



        /// <summary>
        /// 新建网关_____目的是如果新建网关也能新建项目
        /// </summary>
        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
            // Creating a gateway from this menu goes through the same CreateGateway path as the
            // project tree.
            CreateGateway();
        }

        /// <summary>
        /// 菜单______参数______基础参数
        /// </summary>
        private void 基本参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The TCP path is taken when signCommStyle is false. The existing link is dropped so
            // the DevInfo dialog can use its own connection.
            if (!sign.signCommStyle)
            {
                if (!CheckLink())
                {
                    return;
                }
                DisConnectStatue();
                //传入ip 端口
                string[] arr = Link.IpAddress.Split('.');
                byte[] arr1 = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    arr1[i] = Convert.ToByte(arr[i]);
                }
                IPAddress ipAddress = new IPAddress(arr1);
                #region//本软件过检测使用
                // Only when supersecret equals this fixed value, the TCP link is reopened here
                // before the dialog. A failed link shows an error and aborts.
                if (supersecret == "torrenia")
                {
                    // ThreadWithReturn returns a delegate, and calling t() yields the link result.
                    // The status label and Link.LinkStatue are updated inside, according to that
                    // result.
                    Func<bool> t = ThreadWithReturn(() =>
                    {
                        bool link_flag = tcpData.Link(ipAddress, Link.PortNum, 2);
                        if (!link_flag)
                        {
                            this.toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                            Link.LinkStatue = false;
                        }
                        else
                        {
                            this.toolStripStatusLabel1.Text = L.Connection_status + L.Connected;
                            Link.LinkStatue = true;
                        }
                        return link_flag;
                    });
                    if (!t()) { MessageBox.Show(L.Failed_60003); return; }
                }
                #endregion
                // Mode 2 opens the dialog over the TCP connection. After the modal dialog closes,
                // the link is reopened to the same address and port, and the heartbeat check is
                // restarted.
                DebugInfoTime.DevInfo frm = new DebugInfoTime.DevInfo(2, this.tcpData, supersecret, L.sign, this.debugInfo.info);
                frm._BreakDebugLink += BreakDebugIP;
                frm.ShowDialog();
                frm_LinkIP(Link.IpAddress, Link.PortNum);
                ThreadCheckHeartInfo();

            }
            else
            {

                if (!CheckLink())
                {
                    return;
                }
                DisConnectStatue();
                // The serial port is closed before the dialog (mode 3) receives the port settings.
                // It is reopened with the same settings once the dialog closes.
                _modbus.Close();
                DebugInfoTime.DevInfo frm = new DebugInfoTime.DevInfo(3, protName, bauRate, Paritynum, databit, stopbit, supersecret);
                frm._BreakDebugLink += BreakDebugIP;
                frm.ShowDialog();
                frm_LinkModbus(protName, bauRate, Paritynum, databit, stopbit);
                ThreadCheckHeartInfo();
            }

        }



        private void toolStripMenuItem30_Click(object sender, EventArgs e)
        {
            // Opens the scheme dialog modally, then redraws the scheme grid so any change made in
            // the dialog is shown.
            Forwarding_scheme_Basic form1 = new Forwarding_scheme_Basic(false, L.sign);
            form1.StartPosition = FormStartPosition.CenterParent;
            form1.ShowDialog();
            DrawShowTranNow();
        }

        /// <summary>
        /// Redraws the forwarding-scheme grid with one row per scheme of the current gateway, in
        /// dictionary key order. The columns hold the scheme name, port, protocol and a localized
        /// enabled or disabled text.
        /// </summary>
        private void DrawShowTranNow()
        {
            try
            {
                Draw_Forwarding_scheme(_DicTransTotal._DicTransTotal[gatewayname].Count);
                int index = 0;
                foreach (string TranName in _DicTransTotal._DicTransTotal[gatewayname].Keys)
                {
                    // The name cell is made read-only while its value is set, then made editable
                    // again.
                    dataGridViewX7.Rows[index].Cells[0].ReadOnly = true;

                    dataGridViewX7.Rows[index].Cells[0].Value = TranName;
                    dataGridViewX7.Rows[index].Cells[0].ReadOnly = false;

                    dataGridViewX7.Rows[index].Cells[1].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].port;
                    dataGridViewX7.Rows[index].Cells[2].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].proto;
                    dataGridViewX7.Rows[index++].Cells[3].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].on_off ? L.Forwarding_statue_enable : L.Forwarding_statue_disable;
                }
                // Sends a Tab keystroke to the focused control after the grid is filled. transname
                // is cleared because the editing screen changes it once.
                SendKeys.Send("{TAB}");//敲回车
                transname = "";//在编辑转发方案界面的时候会有一次改变;
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Updates the port, protocol and status columns in place, without redrawing the rows or
        /// rewriting names. It relies on the grid already having one row per scheme in the same key
        /// order, and any index error is swallowed.
        /// </summary>
        private void DrawShowTranNow_part()
        {
            try
            {
                int index = 0;
                foreach (string TranName in _DicTransTotal._DicTransTotal[gatewayname].Keys)
                {
                    dataGridViewX7.Rows[index].Cells[0].ReadOnly = false;

                    dataGridViewX7.Rows[index].Cells[1].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].port;
                    dataGridViewX7.Rows[index].Cells[2].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].proto;
                    dataGridViewX7.Rows[index++].Cells[3].Value = _DicTransTotal._DicTransTotal[gatewayname][TranName].on_off ? L.Forwarding_statue_enable : L.Forwarding_statue_disable;

                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Loads port protocol options from IOT-Software/Agreement/Port_Protocol.json under the
        /// current directory into _dic_modify, a map from a key to a list of strings.
        /// </summary>
        private void ImportModify()
        {
            #region //读取设置的4字节数据

            string path_user2 = System.Environment.CurrentDirectory;
            path_user2 = Path.Combine(path_user2, @"IOT-Software");
            path_user2 = Path.Combine(path_user2, "Agreement");
            // When the folder does not exist, nothing is shown and _dic_modify keeps its earlier
            // value. The message below appears only when the folder exists but the file is absent.
            if (Directory.Exists(path_user2))
            {
                DirectoryInfo direction = new DirectoryInfo(path_user2);
                foreach (FileInfo file in direction.GetFiles())
                {
                    if (file.Name == "Port_Protocol.json")
                    {
                        string input_json = string.Empty;
                        using (StreamReader sr = new StreamReader(file.FullName))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Lines are joined without their line breaks. JSON treats line
                                // breaks between tokens as whitespace, so the text still parses.
                                input_json += line;
                            }
                        }
                        _dic_modify = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(input_json);
                        return;
                    }
                }

                MessageBox.Show(L.add_agreement_first);
            }
            #endregion
        }



        /// <summary>
        /// Clicking a .csv node loads that template, and the parent node's text names the gateway
        /// it is saved to. Any other node resets the editor to a blank model and clears
        /// template_name.
        /// </summary>
        private void treeView3_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text.Contains(".csv"))
            {
                sign.saveTempToGateway = e.Node.Parent.Text;
                template_name = e.Node.Text;
                // The edit box shows the template name without its .csv extension, while
                // template_name keeps the full file name.
                textBox1.Text = template_name.Replace(".csv", "");
                ModeTemplate(sign.saveTempToGateway, template_name);
                sign.TemplateName = template_name;
            }
            else
            {
                DrawNewModel();
                template_name = "";
            }
        }



        private void 立即重启ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            #region//立即重启
            // After RestartDev runs, the connection is marked closed whether or not the device
            // answered.
            if (!CheckLink()) return;
            RestartDev();
            DisConnectStatue();
            Link.LinkStatue = false;
            toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
            #endregion
        }


        /// <summary>
        /// Sends the restart request built by BuildMessage and treats a reply shorter than 10 bytes
        /// as no answer. Returns true only when a reply of at least 10 bytes arrives.
        /// </summary>
        private bool RestartDev()
        {
            byte[] da = new byte[1];
            da[0] = 0;
            byte[] mess = BuildMessage(0, 0, 12, 1, da);
            byte[] mess1 = new byte[0];
            if (!sign.signCommStyle)
            {
                mess1 = tcpData.SendReceive_AllTimeRead(mess, 12);
                if (mess1.Length < 10)
                {
                    MessageBox.Show(L.No_message_received);
                    return false;
                }
                else
                {
                    // On TCP success the link is broken through frm_BreakLinkIP before the restart
                    // notice is shown.
                    frm_BreakLinkIP();
                    MessageBox.Show(L.restart_info);
                    return true;
                }
            }
            else
            {
                // The serial path waits up to 1000 for a reply. On success it stops timer1 and
                // closes the port itself.
                _modbus.Read(mess, 1000, ref mess1);

                if (mess1.Length < 10)
                {
                    MessageBox.Show(L.No_message_received);
                    return false;
                }
                else
                {
                    timer1.Enabled = false;
                    _modbus.Close();
                    this.toolStripStatusLabel1.Text = L.Connection_status + L.Disconnected;
                    MessageBox.Show(L.restart_info);
                    return true;
                }
            }

        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            // The selection dialog gets the scheme, port and device tree from AnalysisSync. Its
            // sync event runs Tran_Forwarding_scheme_Sync for the schemes the user picks.
            Forwarding_scheme_ParaSel form_1 = new Forwarding_scheme_ParaSel(AnalysisSync(), L.sign);
            form_1.StartPosition = FormStartPosition.CenterParent;
            form_1.TransfDelegate_Sync += Tran_Forwarding_scheme_Sync;
            form_1.ShowDialog();
        }

        /// <summary>
        /// Builds a map from scheme name to port name to a list of device entries, one per variable
        /// in the scheme. Each entry has the form devName_portId_devId, for example "Meter_2_5".
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> AnalysisSync()
        {
            Dictionary<string, Dictionary<string, List<string>>> dict = new Dictionary<string, Dictionary<string, List<string>>>();//方案，端口下参数

            foreach (string transName in _DicTransTotal._DicTransTotal[gatewayname].Keys)//不同转发方案进行拉写数据点
            {
                Dictionary<string, List<string>> tmp = new Dictionary<string, List<string>>();
                for (int i = 0; i < _DicTransTotal._DicTransTotal[gatewayname][transName].varList.Count; i++)//方案中的参数
                {
                    int devId = _DicTransTotal._DicTransTotal[gatewayname][transName].varList[i].devId;
                    int portid = _DicTransTotal._DicTransTotal[gatewayname][transName].varList[i].portId;
                    string portname = _DeviceParaAnalysis.Write_port(portid);
                    string devicename = "";
                    // The device name is taken from the port whose name matches and the device
                    // whose devId text equals devId. The last match wins, and with no match the
                    // entry starts with "_", as in "_2_5".
                    foreach (string port in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list.Keys)
                    {
                        if (port == portname)
                        {
                            foreach (string device in _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device.Keys)
                            {
                                if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device[device].devId == devId.ToString())
                                {
                                    devicename = _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[port]._Gateway_port_list_device[device].devName;
                                }
                            }
                        }
                    }
                    devicename = devicename + "_" + portid.ToString() + "_" + devId.ToString();
                    // A device appears once per variable that references it, so the same entry can
                    // repeat within a port's list.
                    if (tmp.ContainsKey(portname))
                    {
                        tmp[portname].Add(devicename);
                    }
                    else
                    {
                        List<string> n = new List<string>();
                        tmp.Add(portname, n);
                        tmp[portname].Add(devicename);
                    }
                }
                dict.Add(transName, tmp);
            }

            return dict;
        }

        /// <summary>
        /// Copies the data-id list of the device being edited (SchemeDevice) to each device the
        /// user selected in scheme tran.
        /// </summary>
        private void Tran_Forwarding_scheme_Sync(string tran, List<string> _list)
        {
            // Entries end in _portId_devId, so ids are read from the end. "Meter_A_2_5" gives
            // devid 5 and portid 2 even though the name itself contains an underscore.
            string[] g = devicename.Split('_');
            int devid3 = Convert.ToUInt16(g[g.Length - 1]);
            int portid3 = Convert.ToUInt16(g[g.Length - 2]);

            Dictionary<string, int> dictionary = new Dictionary<string, int>();


            // Within the device's own scheme, the device is removed from the targets so it does
            // not copy onto itself. An empty target list then ends the sync.
            if (tran == transname)
            {
                //先把自己的排除掉
                if (_list.Exists(t => t == devicename))
                {
                    _list.Remove(devicename);
                }
            }

            if (_list.Count == 0) return;

            g = _list[0].Split('_');
            int devid1;
            int portid1 = Convert.ToUInt16(g[g.Length - 2]);



            //判断如果端口类型做出区分,如果端口类型不一致怎么处理
            if (portid1 != portid3)
            {
                if (_Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[_DeviceParaAnalysis.Write_port(portid3)].template != _Project_Gateway._dic_GatewayInfo[Project_name]._Gateway_port_list[_DeviceParaAnalysis.Write_port(portid1)].template)
                {
                    if (MessageBox.Show(L.continue_synchronizing, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }


            foreach (string n in _list)
            {
                g = n.Split('_');
                devid1 = Convert.ToUInt16(g[g.Length - 1]);
                portid1 = Convert.ToUInt16(g[g.Length - 2]);
                // Each target gets a new List built from the source ids, so later edits to one
                // device's list do not affect another's.
                _DicTransTotal._DicTransTotal[Project_name][tran].varList.Find(v => v.portId == portid1 && v.devId == devid1).dataId = new List<string>(SchemeDevice().dataId);
            }

            // Redraws the scheme's device view after all targets are updated.
            show_Forwarding_scheme_device();

        }





        /// <summary>
        /// Sends the topology request and returns the raw reply through GetMessage.
        /// freshmessagecount is incremented on every call, whether the reply is usable or not.
        /// </summary>
        private bool ReadTopology(ref byte[] GetMessage)
        {
            byte[] da = new byte[1];
            da[0] = 0;
            byte[] mess = BuildMessage(0, 0, 14, 1, da);

            if (!sign.signCommStyle)
            {
                GetMessage = tcpData.SendReceive_AllTimeRead(mess, 14);

            }
            else
            {
                _modbus.Read(mess, 1000, ref GetMessage);
            }
            freshmessagecount++;
            // A reply under 10 bytes counts as a failed read.
            if (GetMessage.Length < 10)
            {
                return false;
            }
            else
                return true;


        }

        /// <summary>
        /// Formats bytes as lowercase hex, each value preceded by a space and without zero padding:
        /// {0x0A, 0xFF} becomes " a ff", and an empty array gives "".
        /// </summary>
        private string showMess(byte[] GetMessage)
        {

            string s = "";
            for (int i = 0; i < GetMessage.Length; i++) s = s + ' ' + GetMessage[i].ToString("x");
            return s;
        }
    }


}
