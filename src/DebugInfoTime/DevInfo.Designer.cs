namespace WindowsFormsApp2.DebugInfoTime
{
    partial class DevInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelDebug = new System.Windows.Forms.Panel();
            this.buttonClear = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBasic = new System.Windows.Forms.Panel();
            this.labelSN = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelSoft = new System.Windows.Forms.Label();
            this.labelVer = new System.Windows.Forms.Label();
            this.labelApp = new System.Windows.Forms.Label();
            this.labelBoot = new System.Windows.Forms.Label();
            this.labelModule = new System.Windows.Forms.Label();
            this.textSN = new System.Windows.Forms.TextBox();
            this.textType = new System.Windows.Forms.TextBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.textSoft = new System.Windows.Forms.TextBox();
            this.textVer = new System.Windows.Forms.TextBox();
            this.textApp = new System.Windows.Forms.TextBox();
            this.textBoot = new System.Windows.Forms.TextBox();
            this.textModule = new System.Windows.Forms.TextBox();
            this.buttonRead = new DevComponents.DotNetBar.ButtonX();
            this.buttonSave = new DevComponents.DotNetBar.ButtonX();
            this.buttonPrint = new DevComponents.DotNetBar.ButtonX();
            this.groupSwitch = new System.Windows.Forms.GroupBox();
            this.gridSwitch = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnSwitch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSwitch = new DevComponents.DotNetBar.ButtonX();
            this.buttonEnter = new DevComponents.DotNetBar.ButtonX();
            this.buttonExit = new DevComponents.DotNetBar.ButtonX();
            this.groupAnalog = new System.Windows.Forms.GroupBox();
            this.gridAnalog = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonZero = new DevComponents.DotNetBar.ButtonX();
            this.buttonFull = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).BeginInit();
            this.panelDebug.SuspendLayout();
            this.panelBasic.SuspendLayout();
            this.groupSwitch.SuspendLayout();
            this.groupAnalog.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDebug
            // 
            this.panelDebug.Controls.Add(this.buttonClear);
            this.panelDebug.Controls.Add(this.dataGridViewX1);
            this.panelDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDebug.Name = "panelDebug";
            // 
            // buttonClear
            // 
            this.buttonClear.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClear.Location = new System.Drawing.Point(3, 3);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(100, 30);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewX1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTime,
            this.ColumnInfo});
            this.dataGridViewX1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewX1.Location = new System.Drawing.Point(3, 38);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.Size = new System.Drawing.Size(634, 389);
            // 
            // ColumnTime
            // 
            this.ColumnTime.DataPropertyName = "DataTime";
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.Width = 140;
            // 
            // ColumnInfo
            // 
            this.ColumnInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnInfo.DataPropertyName = "info";
            this.ColumnInfo.Name = "ColumnInfo";
            // 
            // panelBasic
            // 
            this.panelBasic.Controls.Add(this.labelSN);
            this.panelBasic.Controls.Add(this.labelType);
            this.panelBasic.Controls.Add(this.labelTime);
            this.panelBasic.Controls.Add(this.labelSoft);
            this.panelBasic.Controls.Add(this.labelVer);
            this.panelBasic.Controls.Add(this.labelApp);
            this.panelBasic.Controls.Add(this.labelBoot);
            this.panelBasic.Controls.Add(this.labelModule);
            this.panelBasic.Controls.Add(this.textSN);
            this.panelBasic.Controls.Add(this.textType);
            this.panelBasic.Controls.Add(this.dateTimePicker1);
            this.panelBasic.Controls.Add(this.textSoft);
            this.panelBasic.Controls.Add(this.textVer);
            this.panelBasic.Controls.Add(this.textApp);
            this.panelBasic.Controls.Add(this.textBoot);
            this.panelBasic.Controls.Add(this.textModule);
            this.panelBasic.Controls.Add(this.buttonRead);
            this.panelBasic.Controls.Add(this.buttonSave);
            this.panelBasic.Controls.Add(this.buttonPrint);
            this.panelBasic.Controls.Add(this.groupSwitch);
            this.panelBasic.Controls.Add(this.groupAnalog);
            this.panelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasic.Name = "panelBasic";
            // 
            // labels
            // 
            this.labelSN.Location = new System.Drawing.Point(10, 13);
            this.labelSN.Size = new System.Drawing.Size(118, 30);
            this.labelType.Location = new System.Drawing.Point(10, 45);
            this.labelType.Size = new System.Drawing.Size(118, 30);
            this.labelTime.Location = new System.Drawing.Point(10, 77);
            this.labelTime.Size = new System.Drawing.Size(118, 30);
            this.labelSoft.Location = new System.Drawing.Point(10, 109);
            this.labelSoft.Size = new System.Drawing.Size(118, 30);
            this.labelVer.Location = new System.Drawing.Point(10, 141);
            this.labelVer.Size = new System.Drawing.Size(118, 30);
            this.labelApp.Location = new System.Drawing.Point(10, 173);
            this.labelApp.Size = new System.Drawing.Size(118, 30);
            this.labelBoot.Location = new System.Drawing.Point(10, 205);
            this.labelBoot.Size = new System.Drawing.Size(118, 30);
            this.labelModule.Location = new System.Drawing.Point(10, 237);
            this.labelModule.Size = new System.Drawing.Size(118, 30);
            // 
            // text boxes
            // 
            this.textSN.Location = new System.Drawing.Point(130, 10);
            this.textSN.Name = "textSN";
            this.textSN.Size = new System.Drawing.Size(185, 21);
            this.textType.Location = new System.Drawing.Point(130, 42);
            this.textType.Name = "textType";
            this.textType.ReadOnly = true;
            this.textType.Size = new System.Drawing.Size(185, 21);
            this.dateTimePicker1.CustomFormat = "yy/MM/dd HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(130, 74);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(185, 21);
            this.textSoft.Location = new System.Drawing.Point(130, 106);
            this.textSoft.Name = "textSoft";
            this.textSoft.ReadOnly = true;
            this.textSoft.Size = new System.Drawing.Size(185, 21);
            this.textVer.Location = new System.Drawing.Point(130, 138);
            this.textVer.Name = "textVer";
            this.textVer.ReadOnly = true;
            this.textVer.Size = new System.Drawing.Size(185, 21);
            this.textApp.Location = new System.Drawing.Point(130, 170);
            this.textApp.Name = "textApp";
            this.textApp.ReadOnly = true;
            this.textApp.Size = new System.Drawing.Size(185, 21);
            this.textBoot.Location = new System.Drawing.Point(130, 202);
            this.textBoot.Name = "textBoot";
            this.textBoot.ReadOnly = true;
            this.textBoot.Size = new System.Drawing.Size(185, 21);
            this.textModule.Location = new System.Drawing.Point(130, 234);
            this.textModule.Multiline = true;
            this.textModule.Name = "textModule";
            this.textModule.ReadOnly = true;
            this.textModule.Size = new System.Drawing.Size(185, 66);
            // 
            // buttonRead
            // 
            this.buttonRead.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRead.Location = new System.Drawing.Point(10, 315);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(95, 30);
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSave.Location = new System.Drawing.Point(115, 315);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(95, 30);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonPrint.Location = new System.Drawing.Point(220, 315);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(95, 30);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // groupSwitch
            // 
            this.groupSwitch.Controls.Add(this.gridSwitch);
            this.groupSwitch.Controls.Add(this.buttonSwitch);
            this.groupSwitch.Controls.Add(this.buttonEnter);
            this.groupSwitch.Controls.Add(this.buttonExit);
            this.groupSwitch.Location = new System.Drawing.Point(330, 5);
            this.groupSwitch.Name = "groupSwitch";
            this.groupSwitch.Size = new System.Drawing.Size(300, 205);
            // 
            // gridSwitch
            // 
            this.gridSwitch.AllowUserToAddRows = false;
            this.gridSwitch.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gridSwitch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSwitch,
            this.ColumnState});
            this.gridSwitch.Location = new System.Drawing.Point(8, 20);
            this.gridSwitch.Name = "gridSwitch";
            this.gridSwitch.ReadOnly = true;
            this.gridSwitch.RowHeadersVisible = false;
            this.gridSwitch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSwitch.Size = new System.Drawing.Size(284, 140);
            this.ColumnSwitch.Name = "ColumnSwitch";
            this.ColumnState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnState.Name = "ColumnState";
            // 
            // buttonSwitch
            // 
            this.buttonSwitch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSwitch.Location = new System.Drawing.Point(8, 166);
            this.buttonSwitch.Name = "buttonSwitch";
            this.buttonSwitch.Size = new System.Drawing.Size(80, 30);
            this.buttonSwitch.Click += new System.EventHandler(this.buttonSwitch_Click);
            // 
            // buttonEnter
            // 
            this.buttonEnter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonEnter.Location = new System.Drawing.Point(93, 166);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(97, 30);
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonExit.Location = new System.Drawing.Point(195, 166);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(97, 30);
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupAnalog
            // 
            this.groupAnalog.Controls.Add(this.gridAnalog);
            this.groupAnalog.Controls.Add(this.buttonZero);
            this.groupAnalog.Controls.Add(this.buttonFull);
            this.groupAnalog.Location = new System.Drawing.Point(330, 215);
            this.groupAnalog.Name = "groupAnalog";
            this.groupAnalog.Size = new System.Drawing.Size(300, 205);
            // 
            // gridAnalog
            // 
            this.gridAnalog.AllowUserToAddRows = false;
            this.gridAnalog.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gridAnalog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnChannel,
            this.ColumnValue});
            this.gridAnalog.Location = new System.Drawing.Point(8, 20);
            this.gridAnalog.Name = "gridAnalog";
            this.gridAnalog.ReadOnly = true;
            this.gridAnalog.RowHeadersVisible = false;
            this.gridAnalog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAnalog.Size = new System.Drawing.Size(284, 140);
            this.ColumnChannel.Name = "ColumnChannel";
            this.ColumnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnValue.Name = "ColumnValue";
            // 
            // buttonZero
            // 
            this.buttonZero.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonZero.Location = new System.Drawing.Point(8, 166);
            this.buttonZero.Name = "buttonZero";
            this.buttonZero.Size = new System.Drawing.Size(110, 30);
            this.buttonZero.Click += new System.EventHandler(this.buttonZero_Click);
            // 
            // buttonFull
            // 
            this.buttonFull.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFull.Location = new System.Drawing.Point(123, 166);
            this.buttonFull.Name = "buttonFull";
            this.buttonFull.Size = new System.Drawing.Size(110, 30);
            this.buttonFull.Click += new System.EventHandler(this.buttonFull_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // DevInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(640, 430);
            this.Controls.Add(this.panelDebug);
            this.Controls.Add(this.panelBasic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DevInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevInfo_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).EndInit();
            this.panelDebug.ResumeLayout(false);
            this.panelBasic.ResumeLayout(false);
            this.panelBasic.PerformLayout();
            this.groupSwitch.ResumeLayout(false);
            this.groupAnalog.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelDebug;
        private DevComponents.DotNetBar.ButtonX buttonClear;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInfo;
        private System.Windows.Forms.Panel panelBasic;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelSoft;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.Label labelApp;
        private System.Windows.Forms.Label labelBoot;
        private System.Windows.Forms.Label labelModule;
        private System.Windows.Forms.TextBox textSN;
        private System.Windows.Forms.TextBox textType;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.TextBox textSoft;
        private System.Windows.Forms.TextBox textVer;
        private System.Windows.Forms.TextBox textApp;
        private System.Windows.Forms.TextBox textBoot;
        private System.Windows.Forms.TextBox textModule;
        private DevComponents.DotNetBar.ButtonX buttonRead;
        private DevComponents.DotNetBar.ButtonX buttonSave;
        private DevComponents.DotNetBar.ButtonX buttonPrint;
        private System.Windows.Forms.GroupBox groupSwitch;
        private DevComponents.DotNetBar.Controls.DataGridViewX gridSwitch;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSwitch;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnState;
        private DevComponents.DotNetBar.ButtonX buttonSwitch;
        private DevComponents.DotNetBar.ButtonX buttonEnter;
        private DevComponents.DotNetBar.ButtonX buttonExit;
        private System.Windows.Forms.GroupBox groupAnalog;
        private DevComponents.DotNetBar.Controls.DataGridViewX gridAnalog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private DevComponents.DotNetBar.ButtonX buttonZero;
        private DevComponents.DotNetBar.ButtonX buttonFull;
        private System.Windows.Forms.Timer timer1;
        private System.Drawing.Printing.PrintDocument printDocument1;
    }
}
