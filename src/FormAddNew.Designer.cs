namespace M7017MC16_Utility_20200814
{
    partial class FormAddNew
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
            this.labName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.labCOM = new System.Windows.Forms.Label();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.labSlave = new System.Windows.Forms.Label();
            this.tbSlave = new System.Windows.Forms.TextBox();
            this.labBaudrate = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.labParity = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Location = new System.Drawing.Point(15, 15);
            this.labName.Name = "labName";
            this.labName.TabIndex = 0;
            this.labName.Text = "Module Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(100, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(120, 22);
            this.tbName.TabIndex = 1;
            this.tbName.Text = "M-7017mC-16";
            // 
            // labCOM
            // 
            this.labCOM.AutoSize = true;
            this.labCOM.Location = new System.Drawing.Point(15, 45);
            this.labCOM.Name = "labCOM";
            this.labCOM.TabIndex = 2;
            this.labCOM.Text = "COM Port";
            // 
            // cmbPorts
            // 
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.Location = new System.Drawing.Point(100, 42);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(120, 20);
            this.cmbPorts.TabIndex = 3;
            // 
            // labSlave
            // 
            this.labSlave.AutoSize = true;
            this.labSlave.Location = new System.Drawing.Point(15, 75);
            this.labSlave.Name = "labSlave";
            this.labSlave.TabIndex = 4;
            this.labSlave.Text = "Slave";
            // 
            // tbSlave
            // 
            this.tbSlave.Location = new System.Drawing.Point(100, 72);
            this.tbSlave.Name = "tbSlave";
            this.tbSlave.Size = new System.Drawing.Size(60, 22);
            this.tbSlave.TabIndex = 5;
            this.tbSlave.Text = "1";
            // 
            // labBaudrate
            // 
            this.labBaudrate.AutoSize = true;
            this.labBaudrate.Location = new System.Drawing.Point(15, 105);
            this.labBaudrate.Name = "labBaudrate";
            this.labBaudrate.TabIndex = 6;
            this.labBaudrate.Text = "Baud Rate";
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600",
            "4800",
            "2400",
            "1200"});
            this.cmbBaud.Location = new System.Drawing.Point(100, 102);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(90, 20);
            this.cmbBaud.TabIndex = 7;
            // 
            // labParity
            // 
            this.labParity.AutoSize = true;
            this.labParity.Location = new System.Drawing.Point(15, 135);
            this.labParity.Name = "labParity";
            this.labParity.TabIndex = 8;
            this.labParity.Text = "Parity";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.Items.AddRange(new object[] {
            "N,8,1",
            "N,8,2",
            "O,8,1",
            "E,8,1"});
            this.cmbParity.Location = new System.Drawing.Point(100, 132);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(66, 20);
            this.cmbParity.TabIndex = 9;
            // 
            // btAdd
            // 
            this.btAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btAdd.Location = new System.Drawing.Point(240, 12);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 40);
            this.btAdd.TabIndex = 10;
            this.btAdd.Text = "OK";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(240, 62);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 40);
            this.btCancel.TabIndex = 11;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // FormAddNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 170);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.labParity);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.labBaudrate);
            this.Controls.Add(this.tbSlave);
            this.Controls.Add(this.labSlave);
            this.Controls.Add(this.cmbPorts);
            this.Controls.Add(this.labCOM);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labName);
            this.Name = "FormAddNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add";
            this.Load += new System.EventHandler(this.FormAddNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labCOM;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.Label labSlave;
        private System.Windows.Forms.TextBox tbSlave;
        private System.Windows.Forms.Label labBaudrate;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label labParity;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btCancel;
    }
}
