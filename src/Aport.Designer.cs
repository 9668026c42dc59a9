namespace WindowsFormsApp2
{
    partial class Aport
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
            this.groupLink = new System.Windows.Forms.GroupBox();
            this.groupReboot = new System.Windows.Forms.GroupBox();
            this.groupFirmware = new System.Windows.Forms.GroupBox();
            this.buttonLink = new DevComponents.DotNetBar.ButtonX();
            this.buttonBreak = new DevComponents.DotNetBar.ButtonX();
            this.buttonScan = new DevComponents.DotNetBar.ButtonX();
            this.buttonRestart = new DevComponents.DotNetBar.ButtonX();
            this.buttonDelay = new DevComponents.DotNetBar.ButtonX();
            this.buttonFirmware = new DevComponents.DotNetBar.ButtonX();
            this.buttonRead = new DevComponents.DotNetBar.ButtonX();
            this.buttonSave = new DevComponents.DotNetBar.ButtonX();
            this.labelIP = new System.Windows.Forms.Label();
            this.textIP = new System.Windows.Forms.TextBox();
            this.labelMask = new System.Windows.Forms.Label();
            this.textMask = new System.Windows.Forms.TextBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.textGateway = new System.Windows.Forms.TextBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.textMode = new System.Windows.Forms.TextBox();
            this.labelBreakTime = new System.Windows.Forms.Label();
            this.textBreakTime = new System.Windows.Forms.TextBox();
            this.labelSoft = new System.Windows.Forms.Label();
            this.textSoft = new System.Windows.Forms.TextBox();
            this.labelVer = new System.Windows.Forms.Label();
            this.textVer = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupLink.SuspendLayout();
            this.groupReboot.SuspendLayout();
            this.groupFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupLink
            // 
            this.groupLink.Controls.Add(this.buttonLink);
            this.groupLink.Controls.Add(this.buttonBreak);
            this.groupLink.Controls.Add(this.buttonScan);
            this.groupLink.Location = new System.Drawing.Point(10, 5);
            this.groupLink.Name = "groupLink";
            this.groupLink.Size = new System.Drawing.Size(170, 130);
            // 
            // groupReboot
            // 
            this.groupReboot.Controls.Add(this.buttonRestart);
            this.groupReboot.Controls.Add(this.buttonDelay);
            this.groupReboot.Location = new System.Drawing.Point(10, 140);
            this.groupReboot.Name = "groupReboot";
            this.groupReboot.Size = new System.Drawing.Size(170, 95);
            // 
            // groupFirmware
            // 
            this.groupFirmware.Controls.Add(this.buttonFirmware);
            this.groupFirmware.Location = new System.Drawing.Point(10, 240);
            this.groupFirmware.Name = "groupFirmware";
            this.groupFirmware.Size = new System.Drawing.Size(170, 60);
            // 
            // buttonLink
            // 
            this.buttonLink.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonLink.Location = new System.Drawing.Point(8, 20);
            this.buttonLink.Name = "buttonLink";
            this.buttonLink.Size = new System.Drawing.Size(150, 30);
            this.buttonLink.Click += new System.EventHandler(this.buttonLink_Click);
            // 
            // buttonBreak
            // 
            this.buttonBreak.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonBreak.Location = new System.Drawing.Point(8, 55);
            this.buttonBreak.Name = "buttonBreak";
            this.buttonBreak.Size = new System.Drawing.Size(150, 30);
            this.buttonBreak.Click += new System.EventHandler(this.buttonBreak_Click);
            // 
            // buttonScan
            // 
            this.buttonScan.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonScan.Location = new System.Drawing.Point(8, 90);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(150, 30);
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRestart.Location = new System.Drawing.Point(8, 20);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(150, 30);
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonDelay
            // 
            this.buttonDelay.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonDelay.Location = new System.Drawing.Point(8, 55);
            this.buttonDelay.Name = "buttonDelay";
            this.buttonDelay.Size = new System.Drawing.Size(150, 30);
            this.buttonDelay.Click += new System.EventHandler(this.buttonDelay_Click);
            // 
            // buttonFirmware
            // 
            this.buttonFirmware.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFirmware.Location = new System.Drawing.Point(8, 20);
            this.buttonFirmware.Name = "buttonFirmware";
            this.buttonFirmware.Size = new System.Drawing.Size(150, 30);
            this.buttonFirmware.Click += new System.EventHandler(this.buttonFirmware_Click);
            // 
            // buttonRead
            // 
            this.buttonRead.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRead.Location = new System.Drawing.Point(195, 240);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(120, 30);
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSave.Location = new System.Drawing.Point(330, 240);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 30);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelIP, textIP
            // 
            this.labelIP.Location = new System.Drawing.Point(195, 13);
            this.labelIP.Size = new System.Drawing.Size(133, 30);
            this.textIP.Location = new System.Drawing.Point(330, 10);
            this.textIP.Name = "textIP";
            this.textIP.Size = new System.Drawing.Size(200, 21);
            // 
            // labelMask, textMask
            // 
            this.labelMask.Location = new System.Drawing.Point(195, 45);
            this.labelMask.Size = new System.Drawing.Size(133, 30);
            this.textMask.Location = new System.Drawing.Point(330, 42);
            this.textMask.Name = "textMask";
            this.textMask.Size = new System.Drawing.Size(200, 21);
            // 
            // labelGateway, textGateway
            // 
            this.labelGateway.Location = new System.Drawing.Point(195, 77);
            this.labelGateway.Size = new System.Drawing.Size(133, 30);
            this.textGateway.Location = new System.Drawing.Point(330, 74);
            this.textGateway.Name = "textGateway";
            this.textGateway.Size = new System.Drawing.Size(200, 21);
            // 
            // labelMode, textMode
            // 
            this.labelMode.Location = new System.Drawing.Point(195, 109);
            this.labelMode.Size = new System.Drawing.Size(133, 30);
            this.textMode.Location = new System.Drawing.Point(330, 106);
            this.textMode.Name = "textMode";
            this.textMode.Size = new System.Drawing.Size(200, 21);
            // 
            // labelBreakTime, textBreakTime
            // 
            this.labelBreakTime.Location = new System.Drawing.Point(195, 141);
            this.labelBreakTime.Size = new System.Drawing.Size(133, 30);
            this.textBreakTime.Location = new System.Drawing.Point(330, 138);
            this.textBreakTime.Name = "textBreakTime";
            this.textBreakTime.Size = new System.Drawing.Size(200, 21);
            // 
            // labelSoft, textSoft
            // 
            this.labelSoft.Location = new System.Drawing.Point(195, 173);
            this.labelSoft.Size = new System.Drawing.Size(133, 30);
            this.textSoft.Location = new System.Drawing.Point(330, 170);
            this.textSoft.Name = "textSoft";
            this.textSoft.ReadOnly = true;
            this.textSoft.Size = new System.Drawing.Size(200, 21);
            // 
            // labelVer, textVer
            // 
            this.labelVer.Location = new System.Drawing.Point(195, 205);
            this.labelVer.Size = new System.Drawing.Size(133, 30);
            this.textVer.Location = new System.Drawing.Point(330, 202);
            this.textVer.Name = "textVer";
            this.textVer.ReadOnly = true;
            this.textVer.Size = new System.Drawing.Size(200, 21);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Aport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(545, 310);
            this.Controls.Add(this.groupLink);
            this.Controls.Add(this.groupReboot);
            this.Controls.Add(this.groupFirmware);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.textIP);
            this.Controls.Add(this.labelMask);
            this.Controls.Add(this.textMask);
            this.Controls.Add(this.labelGateway);
            this.Controls.Add(this.textGateway);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.textMode);
            this.Controls.Add(this.labelBreakTime);
            this.Controls.Add(this.textBreakTime);
            this.Controls.Add(this.labelSoft);
            this.Controls.Add(this.textSoft);
            this.Controls.Add(this.labelVer);
            this.Controls.Add(this.textVer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Aport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aport";
            this.Load += new System.EventHandler(this.Aport_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Aport_FormClosing);
            this.groupLink.ResumeLayout(false);
            this.groupReboot.ResumeLayout(false);
            this.groupFirmware.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupLink;
        private System.Windows.Forms.GroupBox groupReboot;
        private System.Windows.Forms.GroupBox groupFirmware;
        private DevComponents.DotNetBar.ButtonX buttonLink;
        private DevComponents.DotNetBar.ButtonX buttonBreak;
        private DevComponents.DotNetBar.ButtonX buttonScan;
        private DevComponents.DotNetBar.ButtonX buttonRestart;
        private DevComponents.DotNetBar.ButtonX buttonDelay;
        private DevComponents.DotNetBar.ButtonX buttonFirmware;
        private DevComponents.DotNetBar.ButtonX buttonRead;
        private DevComponents.DotNetBar.ButtonX buttonSave;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textIP;
        private System.Windows.Forms.Label labelMask;
        private System.Windows.Forms.TextBox textMask;
        private System.Windows.Forms.Label labelGateway;
        private System.Windows.Forms.TextBox textGateway;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.TextBox textMode;
        private System.Windows.Forms.Label labelBreakTime;
        private System.Windows.Forms.TextBox textBreakTime;
        private System.Windows.Forms.Label labelSoft;
        private System.Windows.Forms.TextBox textSoft;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.TextBox textVer;
        private System.Windows.Forms.Timer timer1;
    }
}
