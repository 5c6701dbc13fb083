namespace M7017MC16_Utility_20200814
{
    partial class FormConnect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.labCOM = new System.Windows.Forms.Label();
            this.labTimeout = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.labMs = new System.Windows.Forms.Label();
            this.labBaudrate = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.labParity = new System.Windows.Forms.Label();
            this.labSearchFrom = new System.Windows.Forms.Label();
            this.tbSearchStart = new System.Windows.Forms.TextBox();
            this.tbSearchEnd = new System.Windows.Forms.TextBox();
            this.labTo = new System.Windows.Forms.Label();
            this.cbCOMDev = new System.Windows.Forms.CheckedListBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.comPort = new System.IO.Ports.SerialPort(this.components);
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbPorts
            // 
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(81, 12);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(90, 20);
            this.cmbPorts.TabIndex = 0;
            // 
            // labCOM
            // 
            this.labCOM.AutoSize = true;
            this.labCOM.Location = new System.Drawing.Point(15, 14);
            this.labCOM.Name = "labCOM";
            this.labCOM.Size = new System.Drawing.Size(53, 12);
            this.labCOM.TabIndex = 1;
            this.labCOM.Text = "COM Port";
            // 
            // labTimeout
            // 
            this.labTimeout.AutoSize = true;
            this.labTimeout.Location = new System.Drawing.Point(177, 14);
            this.labTimeout.Name = "labTimeout";
            this.labTimeout.Size = new System.Drawing.Size(44, 12);
            this.labTimeout.TabIndex = 2;
            this.labTimeout.Text = "Timeout";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(223, 12);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(66, 22);
            this.txtTimeout.TabIndex = 3;
            this.txtTimeout.Text = "300";
            // 
            // labMs
            // 
            this.labMs.AutoSize = true;
            this.labMs.Location = new System.Drawing.Point(295, 15);
            this.labMs.Name = "labMs";
            this.labMs.Size = new System.Drawing.Size(18, 12);
            this.labMs.TabIndex = 4;
            this.labMs.Text = "ms";
            // 
            // labBaudrate
            // 
            this.labBaudrate.AutoSize = true;
            this.labBaudrate.Location = new System.Drawing.Point(15, 52);
            this.labBaudrate.Name = "labBaudrate";
            this.labBaudrate.Size = new System.Drawing.Size(54, 12);
            this.labBaudrate.TabIndex = 5;
            this.labBaudrate.Text = "Baud Rate";
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600",
            "4800",
            "2400",
            "1200"});
            this.cmbBaud.Location = new System.Drawing.Point(81, 46);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(90, 20);
            this.cmbBaud.TabIndex = 6;
            // 
            // labParity
            // 
            this.labParity.AutoSize = true;
            this.labParity.Location = new System.Drawing.Point(177, 49);
            this.labParity.Name = "labParity";
            this.labParity.Size = new System.Drawing.Size(32, 12);
            this.labParity.TabIndex = 7;
            this.labParity.Text = "Parity";
            // 
            // labSearchFrom
            // 
            this.labSearchFrom.AutoSize = true;
            this.labSearchFrom.Location = new System.Drawing.Point(15, 81);
            this.labSearchFrom.Name = "labSearchFrom";
            this.labSearchFrom.Size = new System.Drawing.Size(90, 12);
            this.labSearchFrom.TabIndex = 9;
            this.labSearchFrom.Text = "Search Slave from";
            // 
            // tbSearchStart
            // 
            this.tbSearchStart.Location = new System.Drawing.Point(111, 78);
            this.tbSearchStart.Name = "tbSearchStart";
            this.tbSearchStart.Size = new System.Drawing.Size(60, 22);
            this.tbSearchStart.TabIndex = 10;
            this.tbSearchStart.Text = "1";
            // 
            // tbSearchEnd
            // 
            this.tbSearchEnd.Location = new System.Drawing.Point(223, 78);
            this.tbSearchEnd.Name = "tbSearchEnd";
            this.tbSearchEnd.Size = new System.Drawing.Size(60, 22);
            this.tbSearchEnd.TabIndex = 11;
            this.tbSearchEnd.Text = "9";
            // 
            // labTo
            // 
            this.labTo.AutoSize = true;
            this.labTo.Location = new System.Drawing.Point(177, 81);
            this.labTo.Name = "labTo";
            this.labTo.Size = new System.Drawing.Size(14, 12);
            this.labTo.TabIndex = 12;
            this.labTo.Text = "to";
            // 
            // cbCOMDev
            // 
            this.cbCOMDev.FormattingEnabled = true;
            this.cbCOMDev.Location = new System.Drawing.Point(15, 106);
            this.cbCOMDev.Name = "cbCOMDev";
            this.cbCOMDev.Size = new System.Drawing.Size(268, 140);
            this.cbCOMDev.TabIndex = 13;
            this.cbCOMDev.SelectedIndexChanged += new System.EventHandler(this.cbCOMDevice_SelectedIndexChanged);
            this.cbCOMDev.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbCOMDevice_ItemCheck);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(291, 106);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 40);
            this.btSearch.TabIndex = 14;
            this.btSearch.Text = "Search";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btAdd
            // 
            this.btAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btAdd.Location = new System.Drawing.Point(291, 153);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 40);
            this.btAdd.TabIndex = 15;
            this.btAdd.Text = "Connect";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(291, 206);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 40);
            this.btCancel.TabIndex = 16;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "N,8,1",
            "N,8,2",
            "O,8,1",
            "E,8,1"});
            this.cmbParity.Location = new System.Drawing.Point(223, 49);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(66, 20);
            this.cmbParity.TabIndex = 17;
            // 
            // FormConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 262);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.cbCOMDev);
            this.Controls.Add(this.labTo);
            this.Controls.Add(this.tbSearchEnd);
            this.Controls.Add(this.tbSearchStart);
            this.Controls.Add(this.labSearchFrom);
            this.Controls.Add(this.labParity);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.labBaudrate);
            this.Controls.Add(this.labMs);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.labTimeout);
            this.Controls.Add(this.labCOM);
            this.Controls.Add(this.cmbPorts);
            this.Name = "FormConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormConnect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.Label labCOM;
        private System.Windows.Forms.Label labTimeout;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label labMs;
        private System.Windows.Forms.Label labBaudrate;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label labParity;
        private System.Windows.Forms.Label labSearchFrom;
        private System.Windows.Forms.TextBox tbSearchStart;
        private System.Windows.Forms.TextBox tbSearchEnd;
        private System.Windows.Forms.Label labTo;
        private System.Windows.Forms.CheckedListBox cbCOMDev;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btCancel;
        private System.IO.Ports.SerialPort comPort;
        private System.Windows.Forms.ComboBox cmbParity;
    }
}
