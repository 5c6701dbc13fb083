namespace M7017MC16_Utility_20200814
{
    partial class FormMain
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btGetlog = new System.Windows.Forms.Button();
            this.labConnect = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsbmConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmSearchEthernet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.labGetlogs = new System.Windows.Forms.Label();
            this.lablogs = new System.Windows.Forms.Label();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.labSlvID = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labName = new System.Windows.Forms.Label();
            this.supportModules = new System.Windows.Forms.ToolStripMenuItem();
            this.openLogFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pbReadData = new System.Windows.Forms.ProgressBar();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btGetlog
            // 
            this.btGetlog.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btGetlog.Location = new System.Drawing.Point(267, 47);
            this.btGetlog.Name = "btGetlog";
            this.btGetlog.Size = new System.Drawing.Size(108, 38);
            this.btGetlog.TabIndex = 0;
            this.btGetlog.Text = "Get Log Data";
            this.btGetlog.UseVisualStyleBackColor = true;
            this.btGetlog.Click += new System.EventHandler(this.btGetlog_Click);
            // 
            // labConnect
            // 
            this.labConnect.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labConnect.Location = new System.Drawing.Point(251, 24);
            this.labConnect.Name = "labConnect";
            this.labConnect.Size = new System.Drawing.Size(136, 20);
            this.labConnect.TabIndex = 2;
            this.labConnect.Text = "Connection Status";
            this.labConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labConnect.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbmConnect,
            this.openLogFolderToolStripMenuItem,
            this.supportModules,
            this.tsbmAbout});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(398, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // tsbmConnect
            // 
            this.tsbmConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbmSearch,
            this.tsbmSearchEthernet,
            this.tsbmAdd,
            this.tsbmDisconnect});
            this.tsbmConnect.Name = "tsbmConnect";
            this.tsbmConnect.Size = new System.Drawing.Size(67, 20);
            this.tsbmConnect.Text = "Connect";
            this.tsbmConnect.Click += new System.EventHandler(this.tsbmConnect_Click);
            // 
            // tsbmSearch
            // 
            this.tsbmSearch.Name = "tsbmSearch";
            this.tsbmSearch.Size = new System.Drawing.Size(169, 22);
            this.tsbmSearch.Text = "Search(COM)";
            this.tsbmSearch.Click += new System.EventHandler(this.tsbmSearch_Click);
            // 
            // tsbmSearchEthernet
            // 
            this.tsbmSearchEthernet.Name = "tsbmSearchEthernet";
            this.tsbmSearchEthernet.Size = new System.Drawing.Size(169, 22);
            this.tsbmSearchEthernet.Text = "Search(Ethernet)";
            this.tsbmSearchEthernet.Click += new System.EventHandler(this.tsbmSearchEthernet_Click);
            // 
            // tsbmAdd
            // 
            this.tsbmAdd.Name = "tsbmAdd";
            this.tsbmAdd.Size = new System.Drawing.Size(169, 22);
            this.tsbmAdd.Text = "Add";
            this.tsbmAdd.Visible = false;
            this.tsbmAdd.Click += new System.EventHandler(this.tsbmAdd_Click);
            // 
            // tsbmDisconnect
            // 
            this.tsbmDisconnect.Name = "tsbmDisconnect";
            this.tsbmDisconnect.Size = new System.Drawing.Size(169, 22);
            this.tsbmDisconnect.Text = "Disconnect";
            this.tsbmDisconnect.Click += new System.EventHandler(this.tsbmDisconnect_Click);
            // 
            // tsbmAbout
            // 
            this.tsbmAbout.Name = "tsbmAbout";
            this.tsbmAbout.Size = new System.Drawing.Size(55, 20);
            this.tsbmAbout.Text = "About";
            this.tsbmAbout.Click += new System.EventHandler(this.tsbmAbout_Click);
            // 
            // labGetlogs
            // 
            this.labGetlogs.AutoSize = true;
            this.labGetlogs.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGetlogs.Location = new System.Drawing.Point(77, 8);
            this.labGetlogs.Name = "labGetlogs";
            this.labGetlogs.Size = new System.Drawing.Size(105, 19);
            this.labGetlogs.TabIndex = 4;
            this.labGetlogs.Text = "Reading Data:";
            // 
            // lablogs
            // 
            this.lablogs.AutoSize = true;
            this.lablogs.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lablogs.Location = new System.Drawing.Point(188, 8);
            this.lablogs.Name = "lablogs";
            this.lablogs.Size = new System.Drawing.Size(36, 19);
            this.lablogs.TabIndex = 5;
            this.lablogs.Text = "000";
            this.lablogs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labSlvID
            // 
            this.labSlvID.AutoSize = true;
            this.labSlvID.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSlvID.Location = new System.Drawing.Point(12, 70);
            this.labSlvID.Name = "labSlvID";
            this.labSlvID.Size = new System.Drawing.Size(95, 19);
            this.labSlvID.TabIndex = 6;
            this.labSlvID.Text = "Slave ID/IP :";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.panel1.Controls.Add(this.pbReadData);
            this.panel1.Controls.Add(this.labGetlogs);
            this.panel1.Controls.Add(this.lablogs);
            this.panel1.Location = new System.Drawing.Point(12, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 62);
            this.panel1.TabIndex = 7;
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labName.Location = new System.Drawing.Point(12, 40);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(113, 19);
            this.labName.TabIndex = 8;
            this.labName.Text = "Module Name :";
            // 
            // supportModules
            // 
            this.supportModules.Name = "supportModules";
            this.supportModules.Size = new System.Drawing.Size(119, 20);
            this.supportModules.Text = "Support Modules";
            this.supportModules.Click += new System.EventHandler(this.supportModules_Click);
            // 
            // openLogFolderToolStripMenuItem
            // 
            this.openLogFolderToolStripMenuItem.Name = "openLogFolderToolStripMenuItem";
            this.openLogFolderToolStripMenuItem.Size = new System.Drawing.Size(116, 20);
            this.openLogFolderToolStripMenuItem.Text = "Open Log Folder";
            this.openLogFolderToolStripMenuItem.Click += new System.EventHandler(this.openLogFolderToolStripMenuItem_Click);
            // 
            // pbReadData
            // 
            this.pbReadData.Location = new System.Drawing.Point(13, 30);
            this.pbReadData.Name = "pbReadData";
            this.pbReadData.Size = new System.Drawing.Size(350, 23);
            this.pbReadData.Step = 8;
            this.pbReadData.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbReadData.TabIndex = 6;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 180);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.btGetlog);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labSlvID);
            this.Controls.Add(this.labConnect);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log Reader";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btGetlog;
        private System.Windows.Forms.Label labConnect;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsbmConnect;
        private System.Windows.Forms.ToolStripMenuItem tsbmAbout;
        private System.Windows.Forms.ToolStripMenuItem tsbmSearch;
        private System.Windows.Forms.ToolStripMenuItem tsbmAdd;
        private System.Windows.Forms.Label labGetlogs;
        private System.Windows.Forms.Label lablogs;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.ToolStripMenuItem tsbmDisconnect;
        private System.Windows.Forms.Label labSlvID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem tsbmSearchEthernet;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.ToolStripMenuItem supportModules;
        private System.Windows.Forms.ToolStripMenuItem openLogFolderToolStripMenuItem;
        private System.Windows.Forms.ProgressBar pbReadData;
    }
}
