using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace WindowsFormsApp2
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ToolStripMenuItem M(EventHandler click = null, string text = null) => new ToolStripMenuItem(text, null, click);
            DataGridViewTextBoxColumn T(string header = null) => new DataGridViewTextBoxColumn { HeaderText = header };
            DataGridViewComboBoxColumn C() => new DataGridViewComboBoxColumn();
            DataGridViewX G(ContextMenuStrip menu, params DataGridViewColumn[] columns)
            {
                DataGridViewX grid = new DataGridViewX { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ContextMenuStrip = menu };
                grid.Columns.AddRange(columns);
                return grid;
            }
            ContextMenuStrip CM(params ToolStripItem[] items)
            {
                ContextMenuStrip menu = new ContextMenuStrip(components);
                menu.Items.AddRange(items);
                return menu;
            }
            TabControlPanel P(params Control[] controls)
            {
                TabControlPanel panel = new TabControlPanel();
                panel.Controls.AddRange(controls);
                return panel;
            }
            FlowLayoutPanel F(params Control[] controls)
            {
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
                bar.Controls.AddRange(controls);
                return bar;
            }
            Label Lb() => new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(3) };
            TabPage Page(params Control[] controls)
            {
                TabPage page = new TabPage();
                page.Controls.AddRange(controls);
                return page;
            }

            // menu bar
            menu_file = new ToolStripMenuItem(null, null,
                toolStripMenuItem16 = M(toolStripMenuItem16_Click),
                toolStripMenuItem17 = M(toolStripMenuItem17_Click),
                toolStripMenuItem18 = M(toolStripMenuItem18_Click),
                toolStripMenuItem11 = M(toolStripMenuItem11_Click),
                关闭项目ToolStripMenuItem = M(关闭项目ToolStripMenuItem_Click),
                toolStripMenuItem20 = M(toolStripMenuItem20_Click),
                项目信息ToolStripMenuItem = new ToolStripMenuItem(null, null,
                    修改项目名称ToolStripMenuItem1 = M(修改项目名称ToolStripMenuItem1_Click),
                    修改项目名称ToolStripMenuItem = M(修改项目名称ToolStripMenuItem_Click),
                    显示工程概览ToolStripMenuItem = M(显示工程概览ToolStripMenuItem_Click)),
                快速配置ToolStripMenuItem = M(快速配置ToolStripMenuItem_Click),
                数据转发点表ToolStripMenuItem = M(数据转发点表ToolStripMenuItem_Click),
                toolStripMenuItem10 = M(toolStripMenuItem10_Click));
            menu_link = new ToolStripMenuItem(null, null,
                toolStripMenuItem24 = M(toolStripMenuItem24_Click),
                toolStripMenuItem25 = M(toolStripMenuItem25_Click),
                toolStripMenuItem26 = M(toolStripMenuItem26_Click));
            menu_tool = new ToolStripMenuItem(null, null,
                basicpara = M(基本参数ToolStripMenuItem_Click),
                portpara = M(端口参数ToolStripMenuItem_Click));
            menu_template = new ToolStripMenuItem(null, null,
                toolStripMenuItem27 = M(toolStripMenuItem27_Click),
                toolStripMenuItem28 = M(toolStripMenuItem28_Click),
                toolStripMenuItem34 = M(toolStripMenuItem34_Click),
                toolStripMenuItem22 = M(toolStripMenuItem22_Click),
                toolStripMenuItem30 = M(toolStripMenuItem30_Click),
                toolStripMenuItem31 = M(toolStripMenuItem31_Click));
            menu_do = new ToolStripMenuItem(null, null,
                tool_restart = new ToolStripMenuItem(null, null,
                    延时重启ToolStripMenuItem = M(),
                    立即重启ToolStripMenuItem = M(立即重启ToolStripMenuItem_Click)),
                tool_debug = M(打开调试信息ToolStripMenuItem_Click),
                tool_getproject = M(获取工程ToolStripMenuItem_Click),
                tool_sendproject = M(传输文件ToolStripMenuItem_Click),
                tool_tranfile = M(下发工程ToolStripMenuItem_Click),
                toolStripMenuItem9 = M(toolStripMenuItem9_Click),
                恢复出厂设置ToolStripMenuItem = M(恢复出厂设置ToolStripMenuItem_Click),
                清除自动抄表拓扑ToolStripMenuItem = M(清除自动抄表拓扑ToolStripMenuItem_Click),
                清除历史纪录ToolStripMenuItem = M(清除历史纪录ToolStripMenuItem_Click),
                下发模版ToolStripMenuItem = M(下发模版ToolStripMenuItem_Click),
                一键修复ToolStripMenuItem = M(一键修复ToolStripMenuItem_Click),
                tLS证书导入ToolStripMenuItem = M(tLS证书导入ToolStripMenuItem_Click),
                其他设备ToolStripMenuItem1 = new ToolStripMenuItem(null, null,
                    aportToolStripMenuItem1 = M(aportToolStripMenuItem1_Click, "Aport"),
                    dalveRex100CEToolStripMenuItem = M(dalveRex100CEToolStripMenuItem_Click, "DALVEREX100-CE"),
                    dalveRex1004GToolStripMenuItem = M(dalveRex1004GToolStripMenuItem_Click, "DALVEREX100-4G"),
                    dalveRex100WIFIToolStripMenuItem = M(dalveRex100WIFIToolStripMenuItem_Click, "DALVEREX100-WIFI")));
            menu_help = new ToolStripMenuItem(null, null,
                切换语言ToolStripMenuItem = M(切换语言ToolStripMenuItem_Click, "中文"),
                englishToolStripMenuItem = M(englishToolStripMenuItem_Click, "English"));
            menuStrip1 = new MenuStrip();
            menuStrip1.Items.AddRange(new ToolStripItem[] { menu_file, menu_link, menu_tool, menu_template, menu_do, menu_help });

            // tool strip (text instead of icons)
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                tool_create = new ToolStripButton("新建项目", null, tool_create_Click),
                tool_open = new ToolStripButton("导入项目", null, toolStripMenuItem17_Click),
                tool_save = new ToolStripButton("保存项目", null, 保存SToolStripButton_Click),
                toolStripButton1 = new ToolStripButton("查看设备模板", null, toolStripButton1_Click),
                toolStripButton2 = new ToolStripButton("连接设备", null, toolStripButton2_Click),
                toolStripButton3 = new ToolStripButton("断开连接", null, toolStripButton3_Click),
                toolStripButton4 = new ToolStripButton("端口参数", null, toolStripButton4_Click),
                toolStripButton5 = new ToolStripButton("获取工程", null, toolStripButton5_Click),
                toolStripButton6 = new ToolStripButton("下发工程", null, toolStripButton6_Click) });

            statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripStatusLabel1 = new ToolStripStatusLabel("Disconnected"),
                toolStripStatusLabel2 = new ToolStripStatusLabel(),
                toolStripStatusLabel5 = new ToolStripStatusLabel(),
                toolStripStatusLabel6 = new ToolStripStatusLabel(),
                toolStripStatusLabel8 = new ToolStripStatusLabel() });

            // context menus
            contextMenuStrip1 = CM(
                新建项目ToolStripMenuItem1 = M(新建项目ToolStripMenuItem1_Click),
                新建项目ToolStripMenuItem = M(新建项目ToolStripMenuItem_Click),
                修改工程配置型号ToolStripMenuItem = M(修改工程配置型号ToolStripMenuItem_Click, "修改工程配置型号"),
                修改工程名称ToolStripMenuItem = M(修改工程名称ToolStripMenuItem_Click, "修改工程名称"),
                toolStripMenuItem19 = M(toolStripMenuItem19_Click, "删除工程"));
            Add_Delete_port = CM(
                新增串口ToolStripMenuItem = M(新增串口ToolStripMenuItem_Click),
                删除通道ToolStripMenuItem = M(删除通道ToolStripMenuItem_Click),
                修改参数ToolStripMenuItem1 = M(修改参数ToolStripMenuItem1_Click));
            // a second port menu whose items have no action in the code; kept for its captions
            toolStripMenuItem3 = M();
            删除端口ToolStripMenuItem = M();
            修改参数ToolStripMenuItem = M(修改参数ToolStripMenuItem_Click);
            toolStripMenuItem21 = M(toolStripMenuItem21_Click);
            Create_new_model = CM(
                toolStripMenuItem2 = M(toolStripMenuItem2_Click),
                toolStripMenuItem12 = M(toolStripMenuItem12_Click),
                删除设备ToolStripMenuItem1 = M(删除设备ToolStripMenuItem1_Click),
                toolStripMenuItem14 = M(toolStripMenuItem14_Click));
            contextMenuStrip2 = CM(
                新增参数ToolStripMenuItem = M(新增参数ToolStripMenuItem_Click),
                删除参数ToolStripMenuItem = M(删除参数ToolStripMenuItem_Click),
                导入模板ToolStripMenuItem = M(导入模板ToolStripMenuItem_Click),
                导出模板ToolStripMenuItem = M(导出模板ToolStripMenuItem_Click));
            NewModdelPara = CM(
                新增参数ToolStripMenuItem1 = M(新增参数ToolStripMenuItem1_Click),
                toolStripMenuItem1 = M(toolStripMenuItem1_Click),
                删除参数ToolStripMenuItem1 = M(删除参数ToolStripMenuItem1_Click),
                toolStripMenuItem7 = M(toolStripMenuItem7_Click),
                导出CSV模板ToolStripMenuItem = M(导出CSV模板ToolStripMenuItem_Click),
                toolStripMenuItem5 = M(toolStripMenuItem5_Click),
                toolStripMenuItem4 = M(toolStripMenuItem4_Click));
            contextMenuStrip4 = CM(
                toolStripMenuItem6 = M(toolStripMenuItem6_Click),
                toolStripMenuItem8 = M(toolStripMenuItem8_Click),
                修改转发方案基础参数ToolStripMenuItem = M(修改转发方案基础参数ToolStripMenuItem_Click));
            contextMenuStrip5 = CM(
                新增参数ToolStripMenuItem2 = M(新增参数ToolStripMenuItem2_Click),
                删除参数ToolStripMenuItem2 = M(删除参数ToolStripMenuItem2_Click),
                toolStripMenuItem13 = M(toolStripMenuItem13_Click));
            StripForwarding_scheme_device = CM(
                新增设备ToolStripMenuItem = M(新增设备ToolStripMenuItem_Click),
                删除设备ToolStripMenuItem = M(删除设备ToolStripMenuItem_Click),
                删除当前所有设备ToolStripMenuItem = M(删除当前所有设备ToolStripMenuItem_Click));
            contextMenuStrip3 = CM(
                编辑ToolStripMenuItem = M(编辑ToolStripMenuItem_Click),
                删除参数ToolStripMenuItem3 = M(删除参数ToolStripMenuItem3_Click),
                新增越限报警ToolStripMenuItem = M(新增越限报警ToolStripMenuItem_Click),
                新增变位报警ToolStripMenuItem = M(新增变位报警ToolStripMenuItem_Click),
                新增防逆流报警ToolStripMenuItem = M(新增防逆流报警ToolStripMenuItem_Click));

            // grids
            dataGridViewX1 = G(Add_Delete_port, Column8 = T(), Column1 = T(), Column9 = T(), Column7 = T(), Column11 = T());
            dataGridViewX1.ReadOnly = true;
            dataGridViewX1.CellClick += dataGridViewX1_CellClick;
            dataGridViewX1.DoubleClick += dataGridViewX1_DoubleClick;
            dataGridViewX1.CellMouseDown += dataGridViewX1_CellMouseDown;
            dataGridViewX2 = G(Create_new_model, Column10 = T(), Column15 = T(), Column16 = T(), Column17 = T(), Column3 = T(), Column5 = T("模板"));
            Column10.ReadOnly = Column5.ReadOnly = true;
            dataGridViewX2.CellMouseDown += dataGridViewX2_CellMouseDown;
            dataGridViewX2.CellEndEdit += dataGridViewX2_CellEndEdit;
            dataGridViewX2.CellMouseDoubleClick += dataGridViewX2_CellMouseDobuleClick;
            dataGridViewX4 = G(contextMenuStrip2, Column2 = T(), dataGridViewTextBoxColumn1 = T(), dataGridViewTextBoxColumn2 = T(), dataGridViewTextBoxColumn3 = T(),
                Column12 = T(), Column13 = C(), Column14 = C(), Column22 = C(), Column23 = T(), Column24 = T(), Column29 = C());
            dataGridViewX4.CellClick += dataGridViewX4_CellClick;
            dataGridViewX4.CellMouseDown += dataGridViewX4_CellMouseDown;
            dataGridViewX5 = G(NewModdelPara, Column4 = T(), dataGridViewTextBoxColumn4 = T(), dataGridViewTextBoxColumn5 = T(), dataGridViewTextBoxColumn6 = T(),
                dataGridViewComboBoxColumn1 = C(), dataGridViewComboBoxColumn2 = C(), dataGridViewComboBoxColumn3 = C(), dataGridViewTextBoxColumn7 = C(),
                dataGridViewTextBoxColumn8 = T(), dataGridViewTextBoxColumn9 = T(), Column28 = C());
            dataGridViewX5.CellEndEdit += dataGridViewX5_CellEndEdit;
            dataGridViewX5.EditingControlShowing += dataGridViewX5_EditingControlShowing;
            for (int i = 1; i < 20; i++)
                dataGridViewComboBoxColumn1.Items.Add(_DeviceParaAnalysis.Read_reg_type(i.ToString()));
            dataGridViewComboBoxColumn2.Items.AddRange(bitList.list_Uint16.ToArray());
            dataGridViewX5.CellMouseDown += dataGridViewX5_CellMouseDown;
            dataGridViewX7 = G(contextMenuStrip4, dataGridViewTextBoxColumn15 = T(), Column30 = T(), Column31 = T(), Column32 = T(), dataGridViewTextBoxColumn19 = T());
            dataGridViewX7.ReadOnly = true;
            dataGridViewX7.CellDoubleClick += dataGridViewX7_CellDoubleClick;
            dataGridViewX7.CellMouseDown += dataGridViewX7_CellMouseDown;
            dataGridViewX8 = G(StripForwarding_scheme_device, dataGridViewTextBoxColumn16 = T(), dataGridViewTextBoxColumn17 = T(), Column27 = T());
            dataGridViewX8.CellEndEdit += dataGridViewX8_CellEndEdit;
            dataGridViewX8.CellMouseDown += dataGridViewX8_CellMouseDown;
            dataGridViewTextBoxColumn16.ReadOnly = dataGridViewTextBoxColumn17.ReadOnly = true;
            dataGridViewX6 = G(contextMenuStrip5, dataGridViewTextBoxColumn13 = T(), Column6 = T());
            dataGridViewTextBoxColumn13.ReadOnly = Column6.ReadOnly = true;
            dataGridViewX4.SelectionMode = dataGridViewX5.SelectionMode = dataGridViewX6.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX9 = G(null, dataGridViewTextBoxColumn11 = T(), dataGridViewTextBoxColumn14 = T(), dataGridViewTextBoxColumn18 = T(), dataGridViewTextBoxColumn20 = T());
            dataGridViewX11 = G(null, dataGridViewTextBoxColumn36 = T(), dataGridViewTextBoxColumn39 = T());
            dataGridViewX4.ReadOnly = dataGridViewX9.ReadOnly = dataGridViewX11.ReadOnly = true;
            dataGridViewX11.Dock = DockStyle.Bottom;
            dataGridViewX11.Height = 200;
            dataGridViewX10 = G(null, dataGridViewTextBoxColumn22 = T(), dataGridViewTextBoxColumn23 = T(), dataGridViewTextBoxColumn24 = T(), Column33 = T(), Column34 = T(), Column35 = T());
            dataGridViewX3 = G(contextMenuStrip3, dataGridViewTextBoxColumn26 = T(), dataGridViewTextBoxColumn27 = T(), dataGridViewTextBoxColumn31 = T(), dataGridViewTextBoxColumn28 = T(),
                dataGridViewTextBoxColumn29 = T(), dataGridViewTextBoxColumn30 = T(), dataGridViewTextBoxColumn32 = T(), dataGridViewTextBoxColumn33 = T(),
                dataGridViewTextBoxColumn34 = T("codepro"), dataGridViewTextBoxColumn35 = T());
            dataGridViewX3.ReadOnly = true;
            dataGridViewX3.CellMouseDown += dataGridViewX3_CellMouseDown;
            dataGridViewX3.RowHeaderMouseClick += dataGridViewX3_RowHeaderMouseClick;

            // the rest of the controls
            label1 = Lb(); label4 = Lb(); label5 = Lb();
            label2 = new Label { AutoSize = true }; label3 = new Label { AutoSize = true };
            label6 = new Label { AutoSize = true }; label7 = new Label { AutoSize = true };
            label8 = new Label { AutoSize = true }; label9 = new Label { AutoSize = true };
            textBox1 = new TextBox { Width = 160, ReadOnly = true };
            textBox2 = new TextBox { Width = 300, ReadOnly = true };
            checkBox1 = new CheckBox { AutoSize = true };
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            buttonX1 = new ButtonX { AutoSize = true };
            buttonX1.Click += buttonX1_Click;
            buttonX2 = new ButtonX { AutoSize = true };
            buttonX2.Click += buttonX2_Click;
            buttonX3 = new ButtonX { AutoSize = true, Dock = DockStyle.Top };
            buttonX3.Click += buttonX3_Click;
            buttonX4 = new ButtonX { AutoSize = true };
            buttonX4.Click += buttonX4_Click;

            // left side: the trees
            treeView1 = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ContextMenuStrip = contextMenuStrip1 };
            treeView1.AfterSelect += treeView1_AfterSelect;
            treeView1.MouseDown += treeView1_MouseDown;
            treeView2 = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeView2.AfterSelect += treeView2_AfterSelect;
            treeView3 = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeView3.NodeMouseClick += treeView3_NodeMouseClick;
            treeView3.AfterSelect += treeView3_AfterSelect;
            treeView4 = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeView4.AfterSelect += treeView4_AfterSelect;
            treeView5 = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeView5.MouseDown += treeView5_MouseDown;
            tabPage1 = Page(treeView1);
            tabPage2 = Page(treeView2);
            tabPage3 = Page(treeView3, buttonX3);
            tabPage4 = Page(treeView4);
            tabPage5 = Page(treeView5);
            tabControl3 = new System.Windows.Forms.TabControl { Dock = DockStyle.Fill };
            tabControl3.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage4, tabPage5 });
            tabControl3.SelectedIndexChanged += tabControl3_SelectedIndexChanged;

            // right side: one page at a time (ShowPage)
            tabStrip1 = new TabStrip { Dock = DockStyle.Fill };
            tabStrip1.AddTab(tab_port_list = new TabItem(), tabControlPanel8 = P(dataGridViewX1, label1));
            tabStrip1.AddTab(tab_device_sel = new TabItem(), tabControlPanel6 = P(dataGridViewX2, label4));
            tabStrip1.AddTab(tab_device = new TabItem(), tabControlPanel1 = P(dataGridViewX4, label5));
            tabStrip1.AddTab(tab_turn = new TabItem(), tabControlPanel5 = P(dataGridViewX7));
            tabStrip1.AddTab(tabItem4 = new TabItem(), tabControlPanel11 = P(dataGridViewX8));
            tabStrip1.AddTab(tabItem3 = new TabItem(), tabControlPanel10 = P(dataGridViewX6));
            tabStrip1.AddTab(tabItem2 = new TabItem(), tabControlPanel9 = P(dataGridViewX5, F(label2, textBox1, checkBox1, label3, textBox2, buttonX1, buttonX2)));
            tabStrip1.AddTab(tabItem5 = new TabItem(), tabControlPanel2 = P(dataGridViewX9, dataGridViewX11, F(buttonX4, label6, label8, label7, label9)));
            tabStrip1.AddTab(tabItem6 = new TabItem(), tabControlPanel3 = P(dataGridViewX10));
            tabStrip1.AddTab(tabItem7 = new TabItem(), tabControlPanel4 = P(dataGridViewX3));
            tabStrip1.AddTab(tabItem1 = new TabItem(), new TabControlPanel { Visible = false });
            tabItem5.Click += tabItem5_Click;
            tabItem6.Click += tabItem6_Click;

            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            splitContainer1.Panel1.Controls.Add(tabControl3);
            splitContainer1.Panel2.Controls.Add(tabStrip1);

            timer1 = new System.Windows.Forms.Timer(components) { Interval = 1000 };
            timer1.Tick += timer1_Tick;
            timer2 = new System.Windows.Forms.Timer(components) { Interval = 1000, Enabled = true };
            timer2.Tick += timer2_Tick;
            timer3 = new System.Windows.Forms.Timer(components) { Interval = 1000 };
            timer3.Tick += timer3_Tick;
            HeartInfoTimer = new System.Windows.Forms.Timer(components);

            ClientSize = new System.Drawing.Size(1200, 760);
            Controls.Add(splitContainer1);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Text = "WindowsFormsApp2";
            splitContainer1.SplitterDistance = 260;
            Load += Form1_Load;
        }

        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer1;
        private TabStrip tabStrip1;
        private ToolStripMenuItem menu_file, menu_link, menu_tool, menu_template, menu_do, menu_help, basicpara, portpara,
            tool_restart, tool_debug, tool_getproject, tool_sendproject, tool_tranfile,
            toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem4, toolStripMenuItem5, toolStripMenuItem6, toolStripMenuItem7,
            toolStripMenuItem8, toolStripMenuItem9, toolStripMenuItem10, toolStripMenuItem11, toolStripMenuItem12, toolStripMenuItem13, toolStripMenuItem14,
            toolStripMenuItem16, toolStripMenuItem17, toolStripMenuItem18, toolStripMenuItem19, toolStripMenuItem20, toolStripMenuItem21, toolStripMenuItem22,
            toolStripMenuItem24, toolStripMenuItem25, toolStripMenuItem26, toolStripMenuItem27, toolStripMenuItem28, toolStripMenuItem30, toolStripMenuItem31,
            toolStripMenuItem34, 关闭项目ToolStripMenuItem, 项目信息ToolStripMenuItem, 修改项目名称ToolStripMenuItem, 修改项目名称ToolStripMenuItem1,
            显示工程概览ToolStripMenuItem, 快速配置ToolStripMenuItem, 数据转发点表ToolStripMenuItem, 延时重启ToolStripMenuItem, 立即重启ToolStripMenuItem,
            恢复出厂设置ToolStripMenuItem, 清除自动抄表拓扑ToolStripMenuItem, 清除历史纪录ToolStripMenuItem, 下发模版ToolStripMenuItem, 一键修复ToolStripMenuItem,
            tLS证书导入ToolStripMenuItem, 其他设备ToolStripMenuItem1, aportToolStripMenuItem1, dalveRex100CEToolStripMenuItem, dalveRex1004GToolStripMenuItem,
            dalveRex100WIFIToolStripMenuItem, 切换语言ToolStripMenuItem, englishToolStripMenuItem, 新建项目ToolStripMenuItem, 新建项目ToolStripMenuItem1,
            修改工程配置型号ToolStripMenuItem, 修改工程名称ToolStripMenuItem, 新增串口ToolStripMenuItem, 删除通道ToolStripMenuItem, 修改参数ToolStripMenuItem1,
            删除端口ToolStripMenuItem, 修改参数ToolStripMenuItem, 删除设备ToolStripMenuItem1, 新增参数ToolStripMenuItem, 删除参数ToolStripMenuItem,
            导入模板ToolStripMenuItem, 导出模板ToolStripMenuItem, 新增参数ToolStripMenuItem1, 删除参数ToolStripMenuItem1, 导出CSV模板ToolStripMenuItem,
            修改转发方案基础参数ToolStripMenuItem, 新增参数ToolStripMenuItem2, 删除参数ToolStripMenuItem2, 新增设备ToolStripMenuItem, 删除设备ToolStripMenuItem,
            删除当前所有设备ToolStripMenuItem, 编辑ToolStripMenuItem, 删除参数ToolStripMenuItem3, 新增越限报警ToolStripMenuItem, 新增变位报警ToolStripMenuItem,
            新增防逆流报警ToolStripMenuItem;
        private ToolStripButton tool_create, tool_open, tool_save, toolStripButton1, toolStripButton2, toolStripButton3, toolStripButton4, toolStripButton5, toolStripButton6;
        private ToolStripStatusLabel toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel5, toolStripStatusLabel6, toolStripStatusLabel8;
        private ContextMenuStrip contextMenuStrip1, contextMenuStrip2, contextMenuStrip3, contextMenuStrip4, contextMenuStrip5,
            Create_new_model, Add_Delete_port, NewModdelPara, StripForwarding_scheme_device;
        private TreeView treeView1, treeView2, treeView3, treeView4, treeView5;
        private System.Windows.Forms.TabControl tabControl3;
        private TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5;
        private TabItem tab_port_list, tab_device, tab_turn, tab_device_sel, tabItem1, tabItem2, tabItem3, tabItem4, tabItem5, tabItem6, tabItem7;
        private TabControlPanel tabControlPanel1, tabControlPanel2, tabControlPanel3, tabControlPanel4, tabControlPanel5, tabControlPanel6,
            tabControlPanel8, tabControlPanel9, tabControlPanel10, tabControlPanel11;
        private DataGridViewX dataGridViewX1, dataGridViewX2, dataGridViewX3, dataGridViewX4, dataGridViewX5, dataGridViewX6,
            dataGridViewX7, dataGridViewX8, dataGridViewX9, dataGridViewX10, dataGridViewX11;
        private DataGridViewTextBoxColumn Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8, Column9, Column10, Column11, Column12,
            Column15, Column16, Column17, Column23, Column24, Column27, Column30, Column31, Column32, Column33, Column34, Column35,
            dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5,
            dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn8, dataGridViewTextBoxColumn9, dataGridViewTextBoxColumn11, dataGridViewTextBoxColumn13,
            dataGridViewTextBoxColumn14, dataGridViewTextBoxColumn15, dataGridViewTextBoxColumn16, dataGridViewTextBoxColumn17, dataGridViewTextBoxColumn18,
            dataGridViewTextBoxColumn19, dataGridViewTextBoxColumn20, dataGridViewTextBoxColumn22, dataGridViewTextBoxColumn23, dataGridViewTextBoxColumn24,
            dataGridViewTextBoxColumn26, dataGridViewTextBoxColumn27, dataGridViewTextBoxColumn28, dataGridViewTextBoxColumn29, dataGridViewTextBoxColumn30,
            dataGridViewTextBoxColumn31, dataGridViewTextBoxColumn32, dataGridViewTextBoxColumn33, dataGridViewTextBoxColumn34, dataGridViewTextBoxColumn35,
            dataGridViewTextBoxColumn36, dataGridViewTextBoxColumn39;
        private DataGridViewComboBoxColumn Column13, Column14, Column22, Column28, Column29, dataGridViewComboBoxColumn1, dataGridViewComboBoxColumn2,
            dataGridViewComboBoxColumn3, dataGridViewTextBoxColumn7;
        private ButtonX buttonX1, buttonX2, buttonX3, buttonX4;
        private Label label1, label2, label3, label4, label5, label6, label7, label8, label9;
        private TextBox textBox1, textBox2;
        private CheckBox checkBox1;
        private System.Windows.Forms.Timer timer1, timer2, timer3, HeartInfoTimer;
    }
}
