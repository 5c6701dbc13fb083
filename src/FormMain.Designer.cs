using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Modbus.Device;
using System.Runtime.InteropServices;

namespace M7017MC16_Utility_20200814
{
    public class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.openLogFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportModules = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.labGetlogs = new System.Windows.Forms.Label();
            this.lablogs = new System.Windows.Forms.Label();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.labSlvID = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbReadData = new System.Windows.Forms.ProgressBar();
            this.labName = new System.Windows.Forms.Label();
            this.tsbmAddEthernet = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tsbmAddEthernet,
            this.tsbmDisconnect});
            this.tsbmConnect.Name = "tsbmConnect";
            this.tsbmConnect.Size = new System.Drawing.Size(67, 20);
            this.tsbmConnect.Text = "Connect";
            this.tsbmConnect.Click += new System.EventHandler(this.tsbmConnect_Click);
            // 
            // tsbmSearch
            // 
            this.tsbmSearch.Name = "tsbmSearch";
            this.tsbmSearch.Size = new System.Drawing.Size(172, 22);
            this.tsbmSearch.Text = "Search (COM)";
            this.tsbmSearch.Click += new System.EventHandler(this.tsbmSearch_Click);
            // 
            // tsbmSearchEthernet
            // 
            this.tsbmSearchEthernet.Name = "tsbmSearchEthernet";
            this.tsbmSearchEthernet.Size = new System.Drawing.Size(172, 22);
            this.tsbmSearchEthernet.Text = "Search (Ethernet)";
            this.tsbmSearchEthernet.Click += new System.EventHandler(this.tsbmSearchEthernet_Click);
            // 
            // tsbmAdd
            // 
            this.tsbmAdd.Name = "tsbmAdd";
            this.tsbmAdd.Size = new System.Drawing.Size(172, 22);
            this.tsbmAdd.Text = "Add";
            this.tsbmAdd.Visible = false;
            this.tsbmAdd.Click += new System.EventHandler(this.tsbmAdd_Click);
            // 
            // tsbmDisconnect
            // 
            this.tsbmDisconnect.Name = "tsbmDisconnect";
            this.tsbmDisconnect.Size = new System.Drawing.Size(172, 22);
            this.tsbmDisconnect.Text = "Disconnect";
            this.tsbmDisconnect.Click += new System.EventHandler(this.tsbmDisconnect_Click);
            // 
            // openLogFolderToolStripMenuItem
            // 
            this.openLogFolderToolStripMenuItem.Name = "openLogFolderToolStripMenuItem";
            this.openLogFolderToolStripMenuItem.Size = new System.Drawing.Size(116, 20);
            this.openLogFolderToolStripMenuItem.Text = "Open Log Folder";
            this.openLogFolderToolStripMenuItem.Click += new System.EventHandler(this.openLogFolderToolStripMenuItem_Click);
            // 
            // supportModules
            // 
            this.supportModules.Name = "supportModules";
            this.supportModules.Size = new System.Drawing.Size(119, 20);
            this.supportModules.Text = "Support Modules";
            this.supportModules.Click += new System.EventHandler(this.supportModules_Click);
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
            // pbReadData
            // 
            this.pbReadData.Location = new System.Drawing.Point(13, 30);
            this.pbReadData.Name = "pbReadData";
            this.pbReadData.Size = new System.Drawing.Size(350, 23);
            this.pbReadData.Step = 8;
            this.pbReadData.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbReadData.TabIndex = 6;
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
            // tsbmAddEthernet
            // 
            this.tsbmAddEthernet.Name = "tsbmAddEthernet";
            this.tsbmAddEthernet.Size = new System.Drawing.Size(172, 22);
            this.tsbmAddEthernet.Text = "Add (Ethernet)";
            this.tsbmAddEthernet.Click += new System.EventHandler(this.tsbmAddEthernet_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 180);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.btGetlog);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labConnect);
            this.Controls.Add(this.labSlvID);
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

        #region -- ==============================  Define  ============================== --
        #endregion

        #region -- ==============================  Class  ============================== --
       
        project project = new project();
        List<DeviceProperty> listDevice = new List<DeviceProperty>();
        const ushort base_x = 0x0366;
        const ushort base_x2 = 0x0382;
        const ushort base_data = 0x03E8;


        #endregion

        #region -- ==============================  Properties   ============================== --
        public static string[] Device = new string[7];

        string _btGetlog = "";
        string _btStartAbort = "";
        string _lablogsText = "";
        string _labSlvIDText = "";
        string _labDeviceNameText = "";
        string _labConText = "";
        string _labConText_Connecting = "";
        string _labConText_Connect = "";
        string _labConText_DisConnect = "";
        string _LabGetlogsText = "";

        #endregion

        #region -- ==============================  Field   ============================== --
        private delegate void InvokeCallback(string msg);
        private IContainer components;
        private Button btGetlog;
        private Label labConnect;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsbmConnect;
        private ToolStripMenuItem tsbmAbout;
        private ToolStripMenuItem tsbmSearch;
        private ToolStripMenuItem tsbmAdd;
        private Label labGetlogs;
        private Label lablogs;
        private System.IO.Ports.SerialPort serialPort;
        private Thread threadStratLog;
        private Thread threadConnectStatus;
        private string path_csv;
        private string path_error;
        private ToolStripMenuItem tsbmDisconnect;
        private Label labSlvID;
        private Panel panel1;
        private ToolStripMenuItem tsbmSearchEthernet;
        private Label labName;
        private StreamWriter log_txt;
        private StreamWriter log_error;
        private ToolStripMenuItem supportModules;
        private ToolStripMenuItem openLogFolderToolStripMenuItem;
        private bool connect_status;
        private int connect_error_count;
        private ModbusMaster master;
        private Graphics pbg;
        private ProgressBar pbReadData;
        private ToolStripMenuItem tsbmAddEthernet;
        private bool blogging = false;
        #endregion

        #region -- ==============================  Interface   ============================== --
        public void SetConnectText(string s)
        {
            if (this.labConnect.InvokeRequired)
            {
                this.labConnect.Invoke(new Action<string>(SetConnectText), new object[] { s });
            }
            else
            {
                this.labConnect.Text = s;
            }
        }

        public void SetBtText(string s)
        {
            if (this.btGetlog.InvokeRequired)
            {
                this.btGetlog.Invoke(new Action<string>(SetBtText), new object[] { s });
            }
            else
            {
                this.btGetlog.Text = s;
            }
        }

        public void SetLabGetlogs(string s)
        {
            if (this.labGetlogs.InvokeRequired)
            {
                this.labGetlogs.Invoke(new Action<string>(SetLabGetlogs), new object[] { s });
            }
            else
            {
                this.labGetlogs.Text = s;
            }
        }

        public void SetLabReadlogs(string s)
        {
            if (this.lablogs.InvokeRequired)
            {
                this.lablogs.Invoke(new Action<string>(SetLabReadlogs), new object[] { s });
            }
            else
            {
                this.lablogs.Text = s;
            }
        }

        public void SetDataCount(long index, long count)
        {
            if (this.lablogs.InvokeRequired)
            {
                this.lablogs.Invoke(new Action<long, long>(SetDataCount), new object[] { index,count });
            }
            else
            {
                this.lablogs.Text = lablogsText + index.ToString() + "/" + count.ToString();
            }
        }

        public void SetDataCountM17(long index, long count)
        {
            if (this.lablogs.InvokeRequired)
            {
                this.lablogs.Invoke(new Action<long, long>(SetDataCountM17), new object[] { index, count });
            }
            else
            {
                this.lablogs.Text = lablogsText + index.ToString() + "/" + count.ToString();
            }
        }

        public void SetBar()
        {

            System.Windows.Forms.MethodInvoker mi = delegate { this.pbReadData.PerformStep(); };
            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(mi);
            }
            else
            {
                mi();
            }
        }

        public void ProgressBarRefresh()
        {
            System.Windows.Forms.MethodInvoker mi = delegate { this.pbReadData.Value = 0; };
            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(mi);
            }
            else
            {
                mi();
            }
        }

        public void ProgressBarSetMax(long lTotalRecorddCount)
        {
            System.Windows.Forms.MethodInvoker mi = delegate { this.pbReadData.Maximum = System.Convert.ToInt32(lTotalRecorddCount); };
            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(mi);
            }
            else
            {
                mi();
            }
        }

        public void SetSlvID_Text_String(string IP)
        {
            if (this.labSlvID.InvokeRequired)
            {
                this.labSlvID.Invoke(new Action<string>(SetSlvID_Text_String), new object[] { IP });
            }
            else
            {
                this.labSlvID.Text = labSlvIDText + IP;
            }
        }

        public void SetSlvID_Text(byte SlvID)
        {
            if (this.labSlvID.InvokeRequired)
            {
                this.labSlvID.Invoke(new Action<byte>(SetSlvID_Text), new object[] { SlvID });
            }
            else
            {
                this.labSlvID.Text = labSlvIDText + SlvID.ToString();
            }
        }

        public void SetDevName_Text(string Name)
        {
            if (this.labName.InvokeRequired)
            {
                this.labName.Invoke(new Action<string>(SetDevName_Text), new object[] { Name });
            }
            else
            {
                this.labName.Text = labDeviceNameText + Name;
            }
        }
        #endregion

        #region -- ==============================  Delegate   ============================== --
        #endregion

        #region -- ==============================  Class Property   ============================== --
        /// <summary>
        /// 取得及設定 Get log 按鈕 Text
        /// </summary>
        public string btGetlogText
        {
            get
            {
                if (_btGetlog == "")
                {
                    _btGetlog = "Get log";
                }
                return _btGetlog;
            }
            set { _btGetlog = value; }
        }

        public string btStartAbortText
        {
            get
            {
                if (_btStartAbort == "")
                {
                    _btStartAbort = "Stop";
                }
                return _btStartAbort;
            }
            set { _btStartAbort = value; }
        }        
        
        public string lablogsText
        {
            get
            {
                if (_lablogsText == "")
                {
                    _lablogsText = "";
                }
                return _lablogsText;
            }
            set { _lablogsText = value; }
        }

        /// <summary>
        /// 取得及設定 labSlvID Text
        /// </summary>
        public string labSlvIDText
        {
            get
            {
                if (_labSlvIDText == "")
                {
                    _labSlvIDText = "Slave ID/IP :";
                }
                return _labSlvIDText;
            }
            set { _labSlvIDText = value; }
        }

        /// <summary>
        /// 取得及設定 labName Text
        /// </summary>
        public string labDeviceNameText
        {
            get
            {
                if (_labDeviceNameText == "")
                {
                    _labDeviceNameText = "Module Name :";
                }
                return _labDeviceNameText;
            }
            set { _labDeviceNameText = value; }
        }

        /// <summary>
        /// 取得及設定 labCon Text
        /// </summary>
        public string labConText
        {
            get
            {
                if (_labConText == "")
                {
                    _labConText = "";
                }
                return _labConText;
            }
            set { _labConText = value; }
        }

        /// <summary>
        /// 取得及設定 labCon_Connecting Text
        /// </summary>
        public string labConText_Connecting
        {
            get
            {
                if (_labConText_Connecting == "")
                {
                    _labConText_Connecting = "Connecting...";
                }
                return _labConText_Connecting;
            }
            set { _labConText_Connecting = value; }
        }

        /// <summary>
        /// 取得及設定 labCon_Connect Text
        /// </summary>
        public string labConText_Connect
        {
            get
            {
                if (_labConText_Connect == "")
                {
                    _labConText_Connect = "Connected";
                }
                return _labConText_Connect;
            }
            set { _labConText_Connect = value; }
        }

        /// <summary>
        /// 取得及設定 labCon_DisConnect Text
        /// </summary>
        public string labConText_DisConnect
        {
            get
            {
                if (_labConText_DisConnect == "")
                {
                    _labConText_DisConnect = "Disconnected";
                }
                return _labConText_DisConnect;
            }
            set { _labConText_DisConnect = value; }
        }

        /// <summary>
        /// 取得及設定 LabGetlogs Text
        /// </summary>
        public string LabGetlogsText
        {
            get
            {
                if (_LabGetlogsText == "")
                {
                    _LabGetlogsText = "Reading Data: ";
                }
                return _LabGetlogsText;
            }
            set { _LabGetlogsText = value; }
        }
        #endregion

        #region -- ==============================  Event  ============================== --
        void Form1_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(app.Path + "\\log\\"))
            {
                Directory.CreateDirectory(app.Path + "\\log\\");
            }

            tsbmDisconnect.Enabled = false;
            btGetlog.Enabled = false;
            labGetlogs.Text = "";
            pbReadData.Value = 0;
            pbReadData.Refresh();
            lablogs.Text = "";
            Set_lbConnect(labConText);
            Connect_Status();
            
        }

        void tsbmSearch_Click(object sender, EventArgs e)
        {
            FormConnect fc1 = new FormConnect();
            fc1.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            fc1.ShowDialog();
            Cursor.Current = Cursors.Default;
            if (fc1.DialogResult == DialogResult.OK && Device[0] != null && Device[0]!= null)
            {
                tsbmSearch.Enabled = false;
                tsbmSearchEthernet.Enabled = false;
                tsbmAdd.Enabled = false;
                tsbmAddEthernet.Enabled = false;
                connect_status = true;
                labConnect.BackColor = Color.Orange;
                Set_lbConnect(this.labConText_Connecting);
                pbReadData.Value = 0;
                 this.SetLabGetlogs("");
                 this.SetLabReadlogs("");
            }

            fc1.Dispose();
        }
        void tsbmSearchEthernet_Click(object sender, EventArgs e)
        {
            FormConnectEthernert fc1 = new FormConnectEthernert();
            fc1.SetDeviceList(listDevice);
            fc1.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            fc1.ShowDialog();
            Cursor.Current = Cursors.Default;
            if (fc1.DialogResult == DialogResult.OK && Device[0] != null && Device[0] != null)
            {
                tsbmSearchEthernet.Enabled = false;
                tsbmSearch.Enabled = false;
                tsbmAdd.Enabled = false;
                tsbmAddEthernet.Enabled = false;
                connect_status = true;
                labConnect.BackColor = Color.Orange;
                Set_lbConnect(this.labConText_Connecting);
                pbReadData.Value = 0;
                this.SetLabGetlogs("");
                this.SetLabReadlogs("");
            }

            fc1.Dispose();
        }
        void tsbmAdd_Click(object sender, EventArgs e)
        {
            FormAddNew fc1 = new FormAddNew();
            fc1.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            fc1.ShowDialog();
            Cursor.Current = Cursors.Default;
            if (fc1.DialogResult == DialogResult.OK && Device[0] != null && Device[0] != null)
            {
                tsbmSearch.Enabled = false;
                tsbmSearchEthernet.Enabled = false;
                tsbmAdd.Enabled = false;
                tsbmAddEthernet.Enabled = false;
                connect_status = true;
                labConnect.BackColor = Color.Orange;
                Set_lbConnect(this.labConText_Connecting);
            }

            fc1.Dispose();
        }
        void tsbmAddEthernet_Click(object sender, EventArgs e)
        {
            FormAddEthernet fc1 = new FormAddEthernet();
            fc1.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            fc1.ShowDialog();
            Cursor.Current = Cursors.Default;
            if (fc1.DialogResult == DialogResult.OK && Device[0] != null && Device[0] != null)
            {
                tsbmSearchEthernet.Enabled = false;
                tsbmSearch.Enabled = false;
                tsbmAdd.Enabled = false;
                tsbmAddEthernet.Enabled = false;
                connect_status = true;
                labConnect.BackColor = Color.Orange;
                Set_lbConnect(this.labConText_Connecting);
                pbReadData.Value = 0;
                this.SetLabGetlogs("");
                this.SetLabReadlogs("");
            }

            fc1.Dispose();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// 按下取得 log 按鈕後
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btGetlog_Click(object sender, EventArgs e)
        {
            if (!blogging)
            {
                tsbmDisconnect.Enabled = false;
                blogging = true;
                threadConnectStatus.Abort();
                btGetlog.Text = this.btStartAbortText;
                this.StartLog();
            }
            else
            {
                tsbmDisconnect.Enabled = true;
                blogging = false;
                threadStratLog.Abort();
                if(serialPort != null)
                serialPort.Close();
                if(log_txt != null)
                log_txt.Close();
                if (log_error != null)
                    log_error.Close();
                btGetlog.Text = this.btGetlogText;
                Connect_Status();
            }
        }

        private void tsbmDisconnect_Click(object sender, EventArgs e)
        {
            if (Device != null && Device[0]!= null)
            {
                Device = new string[7];
            }

            tsbmDisconnect.Enabled = false;
            tsbmSearch.Enabled = true;
            tsbmSearchEthernet.Enabled = true;
            tsbmAdd.Enabled = true;
            tsbmAddEthernet.Enabled = true;
            connect_status = false;
            labName.Text = "Module Name :";
            labSlvID.Text = "Slave ID/IP :";
            pbReadData.Value = 0;
            this.SetLabGetlogs("");
            this.SetLabReadlogs("");
        }
        #endregion

        #region -- ==============================  Class Function  ============================== --
        /// <summary>
        /// 開始取得資料
        /// </summary>
        public void StartLog()
        {
            threadStratLog = new Thread(new ThreadStart(ReadDataToCSV));
            threadStratLog.Start();

        }

        public void Connect_Status()
        {
            threadConnectStatus = new Thread(new ThreadStart(ConnectStatusCheck));
            threadConnectStatus.Start();

        }

        private void ConnectStatusCheck()
        {
            while (true)
            {
                serialPort = null;
                serialPort = new SerialPort();
                if (master != null)
                {
                    master.Dispose();
                }
                if (Device[0] == null)
                {
                    SetBtConnEnable(false);
                    Set_lbConnect(this.labConText_DisConnect);
                    labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                    Thread.Sleep(5000);
                }
                else
                {
                    Thread.Sleep(1000);
                    master = null;
                    byte SlvAdd = 0x01;
                    string ModelName = Device[0];

                    if (Device[1] == "TCP")
                    {
                        TcpClient client = new TcpClient();
                        IAsyncResult result = client.BeginConnect(Device[2], 502, null, null);
                        result.AsyncWaitHandle.WaitOne(5000, true);
                        if (!result.IsCompleted || !client.Connected)
                        {
                            client.Close();
                            connect_error_count++;
                            if (connect_error_count == 5)
                            {
                                connect_error_count = 0;
                                connect_status = false;
                                Set_lbConnect(this.labConText_DisConnect);
                                labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                                SetBtConnEnable(false);
                            }

                            continue;
                        }
                        this.master = ModbusIpMaster.CreateIp(client);
                        master.Transport.Retries = 0;   //don't have to do retries
                        master.Transport.ReadTimeout = 5000;
                    }
                    else
                    {
                        try
                        {
                            if (serialPort.IsOpen)
                            {
                                serialPort.Close();
                            }
                            string HexSlvAdd = Device[2].Substring(3);
                            SlvAdd = Convert.ToByte(Convert.ToInt32(HexSlvAdd, 16));

                            serialPort = new SerialPort();
                            serialPort.PortName = Device[1];
                            serialPort.BaudRate = Convert.ToInt32(Device[3]);

                            string parity = Device[4];
                            if (parity == "None")
                            {
                                serialPort.Parity = Parity.None;
                            }
                            else if (parity == "Odd")
                            {
                                serialPort.Parity = Parity.Odd;
                            }
                            else
                            {
                                serialPort.Parity = Parity.Even;
                            }

                            serialPort.DataBits = Convert.ToInt32(Device[5]);


                            string stopbits = Device[6];
                            if (stopbits == "One")
                            {
                                serialPort.StopBits = StopBits.One;
                            }
                            else
                            {
                                serialPort.StopBits = StopBits.Two;
                            }

                            if (serialPort.IsOpen)
                            {
                                serialPort.Close();
                            }
                            while (!serialPort.IsOpen)
                            {
                                serialPort.Open();
                            }

                            master = ModbusSerialMaster.CreateRtu(serialPort);
                            master.Transport.Retries = 0;
                            master.Transport.ReadTimeout = 300;
                            master.ReadHoldingRegisters(SlvAdd, 480, 5);
                        }
                        catch (Exception)
                        {
                            if (master != null)
                            {
                                master.Dispose();
                            }
                            if (serialPort.IsOpen)
                            {
                                serialPort.Close();
                            }
                            connect_error_count++;
                            if (connect_error_count == 5)
                            {
                                connect_error_count = 0;
                                connect_status = false;
                                Set_lbConnect(this.labConText_DisConnect);
                                labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                                SetBtConnEnable(false);
                            }

                            continue;
                        }
                    }
                    this.SetDevName_Text(ModelName);
                    if (Device[1] == "TCP")
                    {
                        this.SetSlvID_Text_String(Device[2]);
                    }
                    else
                    {
                        this.SetSlvID_Text(SlvAdd);
                    }
                    connect_status = true;
                    Set_lbConnect(this.labConText_Connect);
                    labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Green));
                    SetBtConnEnable(true);
                }
            }
        }
        /// <summary>
        /// 開始取得資料
        /// </summary>
        private void ReadDataToCSV()
        {
            double[] result = new double[16];
            threadConnectStatus.Join();
            master = null;
            serialPort = null;
            byte SlvAdd = 0x01;
            string ModelName = Device[0];
            if (Device[1] == "TCP")
            {
                try
                {
                    TcpClient client = new TcpClient();
                    IAsyncResult result2 = client.BeginConnect(Device[2], 502, null, null);
                    result2.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5), true);
                    if (!result2.IsCompleted)
                    {
                        client.Close();
                    }
                    master = ModbusIpMaster.CreateIp(client);
                    master.Transport.Retries = 0;   //don't have to do retries
                    master.Transport.ReadTimeout = 5000;
                    ushort[] x1 = new ushort[2];
                    ushort[] x2 = new ushort[2];
                    long DataIndex = 0;
                    try
                    {
                        x1 = master.ReadHoldingRegisters(SlvAdd, base_x, 2);
                        x2 = master.ReadHoldingRegisters(SlvAdd, base_x2, 2);
                        DataIndex = (uint)((x1[1] << 16 | x1[0]) - (x2[1] << 16 | x2[0]) + 1);
                    }
                    catch (Exception)
                    {

                    }

                    if (DataIndex > 0)
                    {
                        this.SetLabGetlogs("Reading Data: ");
                        ushort[] WriteValue = new ushort[2];
                        WriteValue[0] = x2[0];
                        WriteValue[1] = x2[1];
                        master.WriteMultipleRegisters(SlvAdd, base_x + 2, WriteValue);
                        ushort[] value = master.ReadInputRegisters(SlvAdd, 0x1000, 11);
                        double datetime = 0;
                        double usec = 0;
                        // ET-2217CI records hold the time at 8 to 10, four-channel ones at 4 to 6.
                        int at = Device[0] == "ET-2217CI" ? 8 : 4;
                        datetime = value[at + 1] * 65536 + value[at];
                        usec = value[at + 2];
                        DateTime init = new DateTime(1970, 01, 01, 0, 0, 0);
                        DateTime st_time = init.AddSeconds(datetime);
                        string realpath = Device[0] + "_" + st_time.ToString("yyyyMMdd_HHmmss") + "_" + usec;
                        int repeat_count = 0;
                        if (File.Exists(app.Path + "\\log\\" + realpath + ".csv"))
                        {
                            do
                            {
                                repeat_count++;
                            } while (File.Exists(app.Path + "\\log\\" + realpath+ "_"+repeat_count.ToString()+".csv"));
                            path_csv = app.Path + "\\log\\" + realpath + "_" + repeat_count.ToString() + ".csv";
                            this.log_txt = new StreamWriter(path_csv);
                        }
                        else
                        {
                            path_csv = app.Path + "\\log\\" + realpath + ".csv";
                            this.log_txt = new StreamWriter(path_csv);
                        }
                        ushort[] chtype = new ushort[8];
                        if(Device[0] == "ET-2217CI")
                        {
                            chtype = master.ReadInputRegisters(SlvAdd, 0xD4, 8);
                        }
                        else
                        {
                            master.ReadInputRegisters(SlvAdd, 0xD4, 4).CopyTo(chtype, 0);
                        }
                        string[] CH = new string[8];
                        double Init_number = 0;
                        double x = 0;
                        bool mA = false;
                        for (int i = 0; i < 8; i++)
                        {
                            switch (chtype[i])
                            {
                                case 0x0B:
                                    {
                                        continue;
                                    }
                                case 0x0C:
                                    {
                                        continue;
                                    }
                                case 0x05:
                                    {
                                        CH[i] = "Channel" + i + "(V)";
                                        continue;
                                    }
                                case 0x06:
                                    {
                                        CH[i] = "Channel" + i + "(mA)";
                                        continue;
                                    }
                                case 0x07:
                                    {
                                        CH[i] = "Channel" + i + "(mA)";
                                        continue;
                                    }
                                case 0x08:
                                    {
                                        CH[i] = "Channel" + i + "(V)";
                                        continue;
                                    }
                                case 0x09:
                                    {
                                        CH[i] = "Channel" + i + "(V)";
                                        continue;
                                    }
                                case 0x0A:
                                    {
                                        CH[i] = "Channel" + i + "(V)";
                                        continue;
                                    }
                                case 0x0D:
                                    {
                                        CH[i] = "Channel" + i + "(mA)";
                                        continue;
                                    }
                                case 0x1A:
                                    {
                                        CH[i] = "Channel" + i + "(mA)";
                                        continue;
                                    }
                            }
                        }

                        if (Device[0] == "ET-2217CI")
                        {
                            log_txt.WriteLine("Date," + "Time," + CH[0] + "," + CH[1] + "," + CH[2] + "," + CH[3] + "," + CH[4] + "," + CH[5] + "," + CH[6] + "," + CH[7]);
                        }
                        else
                        {
                            log_txt.WriteLine("Date," + "Time," + CH[0] + "," + CH[1] + "," + CH[2] + "," + CH[3]);
                        }
                        master.WriteMultipleRegisters(SlvAdd, base_x + 2, WriteValue);

                        bool cjc = false;
                        cjc = master.ReadCoils(SlvAdd, 140, 1)[0];

                        if(Device[0] == "ET-2217CI")
                        {
                            this.ProgressBarSetMax(DataIndex);
                            this.ProgressBarRefresh();
                            for (long i = 0; i < DataIndex; i = i + 8)
                            {
                                ushort[] DataValue = master.ReadInputRegisters(SlvAdd, 0x1000, (ushort)(11 * Math.Min(8, DataIndex - i)));
                                for (int index = 0; index < DataValue.Length / 11; index++)
                                {
                                    for (int c = 0; c < 8; c++)
                                    {
                                        if (!cjc)
                                        {
                                            switch (chtype[c])
                                            {
                                                case 0x05:
                                                    {
                                                        Init_number = 0.00076296;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x06:
                                                    {
                                                        Init_number = 0.00061036;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x07:
                                                    {
                                                        Init_number = 0.00024414;
                                                        x = 4;
                                                        mA = false;
                                                        break;
                                                    }
                                                case 0x08:
                                                    {
                                                        Init_number = 0.00030518;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x09:
                                                    {
                                                        Init_number = 0.00015259;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x0A:
                                                    {
                                                        Init_number = 0.000030518;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x0D:
                                                    {
                                                        Init_number = 0.00061036;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x1A:
                                                    {
                                                        Init_number = 0.00030518;
                                                        x = 0;
                                                        mA = false;
                                                        break;
                                                    }
                                                case 0x0B:
                                                    {
                                                        break;
                                                    }
                                                case 0x0C:
                                                    {
                                                        break;
                                                    }
                                            }
                                            if (mA == true)
                                            {
                                                if (DataValue[index * 11 + c] >= 32768)
                                                {
                                                    result[c] = -Math.Round((((int)65536 - DataValue[index * 11 + c]) * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                                }
                                                else
                                                {
                                                    result[c] = Math.Round((DataValue[index * 11 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                                }
                                            }
                                            else
                                            {
                                                result[c] = Math.Round((DataValue[index * 11 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        else
                                        {
                                            if (DataValue[index * 11 + c] >= 32768)
                                            {
                                                result[c] = -((65536 - DataValue[index * 11 + c]) / (double)1000);
                                            }
                                            else
                                            {
                                                result[c] = DataValue[index * 11 + c] / (double)1000;
                                            }
                                        }
                                    }
                                    datetime = DataValue[index * 11 + 9] * 65536 + DataValue[index * 11 + 8];
                                    usec = DataValue[index * 11 + 10];
                                    init = new DateTime(1970, 01, 01, 0, 0, 0);
                                    st_time = init.AddSeconds(datetime);
                                    string a = "" + st_time.ToString("HH:mm:ss") + "." + usec;
                                    log_txt.WriteLine(st_time.ToString("yyyy/MM/dd") + "," + a + "," + result[0] + "," + result[1]
                                        + "," + result[2] + "," + result[3] + "," + result[4] + "," + result[5] + "," + result[6] + "," + result[7]);

                                }
                                this.SetBar();
                                this.SetDataCount(Math.Min(i + 8, DataIndex), DataIndex);
                            }
                            log_txt.Close();
                        }
                        else
                        {
                            this.ProgressBarSetMax(DataIndex);
                            this.ProgressBarRefresh();
                            for (long i = 0; i < DataIndex; i = i + 8)
                            {
                                ushort[] DataValue = master.ReadInputRegisters(SlvAdd, 0x1000, (ushort)(7 * Math.Min(8, DataIndex - i)));
                                for (int index = 0; index < DataValue.Length / 7; index++)
                                {
                                    for (int c = 0; c<4;c++)
                                    {
                                        if (!cjc)
                                        {
                                            switch (chtype[c])
                                            {
                                                case 0x05:
                                                    {
                                                        Init_number = 0.00076296;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x06:
                                                    {
                                                        Init_number = 0.00061036;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x07:
                                                    {
                                                        Init_number = 0.00024414;
                                                        x = 4;
                                                        mA = false;
                                                        break;
                                                    }
                                                case 0x08:
                                                    {
                                                        Init_number = 0.00030518;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x09:
                                                    {
                                                        Init_number = 0.00015259;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x0A:
                                                    {
                                                        Init_number = 0.000030518;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x0D:
                                                    {
                                                        Init_number = 0.00061036;
                                                        x = 0;
                                                        mA = true;
                                                        break;
                                                    }
                                                case 0x1A:
                                                    {
                                                        Init_number = 0.00030518;
                                                        x = 0;
                                                        mA = false;
                                                        break;
                                                    }
                                                case 0x0B:
                                                    {
                                                        break;
                                                    }
                                                case 0x0C:
                                                    {
                                                        break;
                                                    }
                                            }
                                            if (mA == true)
                                            {
                                                if (DataValue[index*7+c] >= 32768)
                                                {
                                                    result[c] = -Math.Round((((int)65536 - DataValue[index * 7 + c]) * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                                }
                                                else
                                                {
                                                    result[c] = Math.Round((DataValue[index * 7 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                                }
                                            }
                                            else
                                            {
                                                result[c] = Math.Round((DataValue[index * 7 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        else
                                        {
                                            if (DataValue[index*7+c] >= 32768)
                                            {
                                                result[c] = -((65536 - DataValue[index * 7 + c]) / (double)1000);
                                            }
                                            else
                                            {
                                                result[c] = DataValue[index * 7 + c] / (double)1000;
                                            }
                                        }
                                    }
                                    datetime = DataValue[index * 7 + 5] * 65536 + DataValue[index * 7 + 4];
                                    usec = DataValue[index * 7 + 6];
                                    init = new DateTime(1970, 01, 01, 0, 0, 0);
                                    st_time = init.AddSeconds(datetime);
                                    log_txt.WriteLine(st_time.ToString("yyyy/MM/dd") + "," + st_time.ToString("HH:mm:ss")+"."+usec + "," + result[0] + "," + result[1]
                                        + "," + result[2] + "," + result[3]);

                                }
                                this.SetBar();
                                this.SetDataCount(Math.Min(i + 8, DataIndex), DataIndex);
                            }
                            log_txt.Close();
                        }
                        MessageBox.Show("Please customize the cell format for the Time column to" + Environment.NewLine + "“hh:mm:ss.0”", "Notice !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        System.Diagnostics.Process.Start(path_csv);
                    }

                }
                catch (Exception ex)
                {
                    if (blogging)
                    {
                        path_error = app.Path + "\\log\\ErrorLog.txt";
                        this.log_error = new StreamWriter(path_error, true, new UTF8Encoding(true));
                        this.log_error.WriteLine(DateTime.Now.ToString("yyyy/MM/dd/HH:mm:ss") + ", " + ex.Message.ToString());
                        this.log_error.Close();
                        MessageBox.Show("Read logs error!", "Error !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    ex.ToString();
                }
            }
            else
            {
                try
                {
                    string HexSlvAdd = Device[2].Substring(3);
                    SlvAdd = Convert.ToByte(Convert.ToInt32(HexSlvAdd, 16));

                    serialPort = new SerialPort();
                    serialPort.PortName = Device[1];
                    serialPort.BaudRate = Convert.ToInt32(Device[3]);

                    string parity = Device[4];
                    if (parity == "None")
                    {
                        serialPort.Parity = Parity.None;
                    }
                    else if (parity == "Odd")
                    {
                        serialPort.Parity = Parity.Odd;
                    }
                    else
                    {
                        serialPort.Parity = Parity.Even;
                    }

                    serialPort.DataBits = Convert.ToInt32(Device[5]);


                    string stopbits = Device[6];
                    if (stopbits == "One")
                    {
                        serialPort.StopBits = StopBits.One;
                    }
                    else
                    {
                        serialPort.StopBits = StopBits.Two;
                    }

                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                    while (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                    }
                }
                catch (Exception)
                {
                }
                master = ModbusSerialMaster.CreateRtu(serialPort);
                master.Transport.Retries = 0;   //don't have to do retries
                master.Transport.ReadTimeout = 300;

                try
                {
                    ushort[] x1 = new ushort[2];
                    ushort[] x2 = new ushort[2];
                    long DataIndex = 0;
                    bool[] Big_endian = new bool[1];
                    // Read 0x011A, word order select.
                    Big_endian = master.ReadCoils(SlvAdd, 282, 1);
                    try
                    {
                        x1 = master.ReadHoldingRegisters(SlvAdd, base_x, 2);
                        x2 = master.ReadHoldingRegisters(SlvAdd, base_x2, 2);
                        if (Big_endian[0] == false)
                        {
                            DataIndex = (uint)((x1[1] << 16 | x1[0]) - (x2[1] << 16 | x2[0]) + 1);
                        }
                        else
                        {
                            DataIndex = (uint)((x1[0] << 16 | x1[1]) - (x2[0] << 16 | x2[1]) + 1);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    if (DataIndex > 0)
                    {
                        this.SetLabGetlogs("Reading Data: ");
                        ushort[] WriteValue = new ushort[2];
                        WriteValue[0] = x2[0];
                        WriteValue[1] = x2[1];
                        master.WriteMultipleRegisters(SlvAdd, base_x + 2, WriteValue);
                        ushort[] value = master.ReadInputRegisters(SlvAdd, base_data, 18);
                        double datetime = 0;
                        if (Big_endian[0] == false)
                        {
                            datetime = value[17] * 65536 + value[16];
                        }
                        else
                        {
                            datetime = value[17] + value[16] * 65536;
                        }
                        DateTime init = new DateTime(1970, 01, 01, 0, 0, 0);
                        DateTime st_time = init.AddSeconds(datetime);
                        string realpath = Device[0] + "_" + st_time.ToString("yyyyMMdd_HHmmss");
                        int repeat_count = 0;

                        if (File.Exists(app.Path + "\\log\\" + realpath + ".csv"))
                        {
                            do
                            {
                                repeat_count++;

                            } while (File.Exists(app.Path + "\\log\\" + realpath + "_" + repeat_count.ToString() + ".csv"));
                            path_csv = app.Path + "\\log\\" + realpath + "_" + repeat_count.ToString() + ".csv";
                            this.log_txt = new StreamWriter(path_csv);
                        }
                        else
                        {
                            path_csv = app.Path + "\\log\\" + realpath + ".csv";
                            this.log_txt = new StreamWriter(path_csv);
                        }
                        
                        log_txt.WriteLine("Date," + "Time,ch0,ch1,ch2,ch3,ch4,ch5,ch6,ch7,ch8,ch9,ch10,ch11,ch12,ch13,ch14,ch15");
                        ushort[] chtype = new ushort[16];
                        chtype = master.ReadInputRegisters(SlvAdd, 0x100, 16);


                        double Init_number = 0;
                        double x = 0;
                        bool mA = false;
                        ////////////////////////////////// 內涵讀資料的buffer功能 //////////////////////////////////
                        this.ProgressBarSetMax(DataIndex);
                        this.ProgressBarRefresh();
                        master.WriteMultipleRegisters(SlvAdd, base_x + 2, WriteValue);
                        bool cjc = false;
                        cjc = master.ReadCoils(SlvAdd, 268, 1)[0];
                        for (long i = 0; i < DataIndex; i=i+6)
                        {
                            ushort[] DataValue = master.ReadInputRegisters(SlvAdd, base_data, (ushort)(18 * Math.Min(6, DataIndex - i)));
                            for (int index = 0; index < DataValue.Length / 18; index++)
                            {
                                for (int c = 0; c < 16; c++)
                                {
                                    if (!cjc)
                                    {
                                        switch (chtype[c])
                                        {
                                            case 0x06:
                                                {
                                                    Init_number = 0.00061036;
                                                    x = 0;
                                                    mA = true;
                                                    break;
                                                }
                                            case 0x07:
                                                {
                                                    Init_number = 0.00024414;
                                                    x = 4;
                                                    mA = false;
                                                    break;
                                                }
                                            case 0x0D:
                                                {
                                                    Init_number = 0.00061036;
                                                    x = 0;
                                                    mA = true;
                                                    break;
                                                }
                                            case 0x1A:
                                                {
                                                    Init_number = 0.00030518;
                                                    x = 0;
                                                    mA = false;
                                                    break;
                                                }
                                        }
                                        if (mA == true)
                                        {
                                            if (DataValue[index * 18 + c] >= 32768)
                                            {
                                                result[c] = -Math.Round((((int)65536 - DataValue[index * 18 + c]) * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                result[c] = Math.Round((DataValue[index * 18 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        else
                                        {
                                            result[c] = Math.Round((DataValue[index * 18 + c] * Init_number + x), 3, MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else
                                    {
                                        if (DataValue[index * 18 + c] >= 32768)
                                        {
                                            result[c] = -((65536 - DataValue[index * 18 + c]) / (double)1000);
                                        }
                                        else
                                        {
                                            result[c] = DataValue[index * 18 + c] / (double)1000;
                                        }
                                    }
                                }
                                if (Big_endian[0] == false)
                                {
                                    datetime = DataValue[index * 18 + 17] * 65536 + DataValue[index * 18 + 16];
                                }
                                else
                                {
                                    datetime = DataValue[index * 18 + 16] * 65536 + DataValue[index * 18 + 17];
                                }
                                init = new DateTime(1970, 01, 01, 0, 0, 0);
                                st_time = init.AddSeconds(datetime);
                                log_txt.WriteLine(st_time.ToString("yyyy/MM/dd") + "," + st_time.ToString("HH:mm:ss") + "," + result[0] + "," + result[1] 
                                   + "," + result[2] + "," + result[3] + "," + result[4] + "," + result[5] + "," + result[6] + "," + result[7]
                                   + "," + result[8] + "," + result[9] + "," + result[10] + "," + result[11] + "," + result[12] + "," + result[13]
                                   + "," + result[14] + "," + result[15]);

                            }
                            this.SetBar();
                            this.SetDataCountM17(Math.Min(i + 6, DataIndex), DataIndex);
                        }
                        log_txt.Close();
                        System.Diagnostics.Process.Start(path_csv);

                    }
                }
                catch (Exception ex)
                {
                    if(blogging)
                    {
                        path_error = app.Path + "\\log\\ErrorLog.txt";
                        this.log_error = new StreamWriter(path_error, true, new UTF8Encoding(true));
                        this.log_error.WriteLine(DateTime.Now.ToString("yyyy/MM/dd/HH:mm:ss") + ", " + ex.Message.ToString());
                        this.log_error.Close();
                        MessageBox.Show("Read logs error!", "Error !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    
                    ex.ToString();
                }
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }

            }
            blogging = false;
            this.SetBtText(btGetlogText);
            this.Connect_Status();
        }

        public void Set_lbConnect(string s)
        {
            if (this.labConnect.InvokeRequired)
            {
                this.labConnect.Invoke(new Action<string>(Set_lbConnect), new object[] { s });
            }
            else
            {
                this.labConnect.Text = s;
            }
        }


        public void SetBtConnEnable(bool s)
        {
            if (this.btGetlog.InvokeRequired)
            {
                this.btGetlog.Invoke(new Action<bool>(SetBtConnEnable), new object[] { s });
            }
            else
            {
                if (s == true)
                {
                    this.btGetlog.Enabled = true;
                }
                else
                {
                    this.btGetlog.Enabled = false;
                }
            }
        }
        #endregion

        #region -- ==============================  Lib  ============================== --
        #endregion

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (threadStratLog != null)
            {
                threadStratLog.Abort();
            }
            if (threadConnectStatus != null)
            {
                threadConnectStatus.Abort();
            }
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout fa1 = new FormAbout();
            Cursor.Current = Cursors.WaitCursor;
            fa1.ShowDialog();
            Cursor.Current = Cursors.Default;
        }

        private void tsbmConnect_Click(object sender, EventArgs e)
        {
            if (this.blogging == true)
            {
                tsbmDisconnect.Enabled = false;
                return;
            }
            else
            {
                if(this.connect_status == false)
                {
                    tsbmDisconnect.Enabled = false;
                }
                else
                {
                    tsbmDisconnect.Enabled = true;
                }
            }

        }

        private void tsbmAbout_Click(object sender, EventArgs e)
        {
            FormAbout fa1 = new FormAbout();
            Cursor.Current = Cursors.WaitCursor;
            fa1.ShowDialog();
            Cursor.Current = Cursors.Default;
        }

        private void supportModules_Click(object sender, EventArgs e)
        {
            FormSuppurtModules fsm = new FormSuppurtModules();
            Cursor.Current = Cursors.WaitCursor;
            fsm.ShowDialog();
            Cursor.Current = Cursors.Default;
        }
        private void openLogFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string programToStart;
            programToStart = app.Path + "\\log";
            new System.Diagnostics.Process()
            { StartInfo = { FileName = programToStart, } }.Start();
        }


    }
}
