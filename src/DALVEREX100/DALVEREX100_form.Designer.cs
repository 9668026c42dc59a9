namespace WindowsFormsApp2.DALVEREX100
{
    partial class DALVEREX100_form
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
            this.labelIP = new System.Windows.Forms.Label();
            this.textIP = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.buttonLink = new DevComponents.DotNetBar.ButtonX();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.buttonRead = new DevComponents.DotNetBar.ButtonX();
            this.buttonWrite = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(5, 13);
            this.labelIP.Size = new System.Drawing.Size(25, 20);
            this.labelIP.Text = "IP";
            // 
            // textIP
            // 
            this.textIP.Location = new System.Drawing.Point(30, 10);
            this.textIP.Name = "textIP";
            this.textIP.Size = new System.Drawing.Size(120, 21);
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(158, 13);
            this.labelPort.Size = new System.Drawing.Size(35, 20);
            this.labelPort.Text = "Port";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(195, 10);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(60, 21);
            // 
            // buttonLink
            // 
            this.buttonLink.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonLink.Location = new System.Drawing.Point(262, 5);
            this.buttonLink.Name = "buttonLink";
            this.buttonLink.Size = new System.Drawing.Size(75, 30);
            this.buttonLink.Text = "Link";
            this.buttonLink.Click += new System.EventHandler(this.buttonLink_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(350, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(100, 21);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // buttonRead
            // 
            this.buttonRead.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRead.Location = new System.Drawing.Point(460, 5);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 30);
            this.buttonRead.Text = "Read";
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonWrite.Location = new System.Drawing.Point(540, 5);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(75, 30);
            this.buttonWrite.Text = "Write";
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewX1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridViewX1.Location = new System.Drawing.Point(5, 42);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.Size = new System.Drawing.Size(615, 370);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Value";
            this.Column2.Name = "Column2";
            // 
            // DALVEREX100_form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(625, 417);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.textIP);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.buttonLink);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.buttonWrite);
            this.Controls.Add(this.dataGridViewX1);
            this.Name = "DALVEREX100_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DALVEREX100_form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textIP;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textPort;
        private DevComponents.DotNetBar.ButtonX buttonLink;
        private System.Windows.Forms.ComboBox comboBox1;
        private DevComponents.DotNetBar.ButtonX buttonRead;
        private DevComponents.DotNetBar.ButtonX buttonWrite;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
