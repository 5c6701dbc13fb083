namespace M7017MC16_Utility_20200814
{
    partial class FormConnectEthernert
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
            this.labIPFrom = new System.Windows.Forms.Label();
            this.tbIPStart = new System.Windows.Forms.TextBox();
            this.labTo = new System.Windows.Forms.Label();
            this.tbIPEnd = new System.Windows.Forms.TextBox();
            this.labTimeout = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.labMs = new System.Windows.Forms.Label();
            this.cbEthDev = new System.Windows.Forms.CheckedListBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labIPFrom
            // 
            this.labIPFrom.AutoSize = true;
            this.labIPFrom.Location = new System.Drawing.Point(15, 15);
            this.labIPFrom.Name = "labIPFrom";
            this.labIPFrom.TabIndex = 0;
            this.labIPFrom.Text = "IP from";
            // 
            // tbIPStart
            // 
            this.tbIPStart.Location = new System.Drawing.Point(81, 12);
            this.tbIPStart.Name = "tbIPStart";
            this.tbIPStart.Size = new System.Drawing.Size(100, 22);
            this.tbIPStart.TabIndex = 1;
            // 
            // labTo
            // 
            this.labTo.AutoSize = true;
            this.labTo.Location = new System.Drawing.Point(187, 15);
            this.labTo.Name = "labTo";
            this.labTo.TabIndex = 2;
            this.labTo.Text = "to";
            // 
            // tbIPEnd
            // 
            this.tbIPEnd.Location = new System.Drawing.Point(207, 12);
            this.tbIPEnd.Name = "tbIPEnd";
            this.tbIPEnd.Size = new System.Drawing.Size(100, 22);
            this.tbIPEnd.TabIndex = 3;
            // 
            // labTimeout
            // 
            this.labTimeout.AutoSize = true;
            this.labTimeout.Location = new System.Drawing.Point(15, 48);
            this.labTimeout.Name = "labTimeout";
            this.labTimeout.TabIndex = 4;
            this.labTimeout.Text = "Timeout";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(81, 45);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(66, 22);
            this.txtTimeout.TabIndex = 5;
            this.txtTimeout.Text = "300";
            // 
            // labMs
            // 
            this.labMs.AutoSize = true;
            this.labMs.Location = new System.Drawing.Point(153, 48);
            this.labMs.Name = "labMs";
            this.labMs.TabIndex = 6;
            this.labMs.Text = "ms";
            // 
            // cbEthDev
            // 
            this.cbEthDev.FormattingEnabled = true;
            this.cbEthDev.Location = new System.Drawing.Point(15, 80);
            this.cbEthDev.Name = "cbEthDev";
            this.cbEthDev.Size = new System.Drawing.Size(292, 140);
            this.cbEthDev.TabIndex = 7;
            this.cbEthDev.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbEthDev_ItemCheck);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(315, 80);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 40);
            this.btSearch.TabIndex = 8;
            this.btSearch.Text = "Search";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btAdd
            // 
            this.btAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btAdd.Location = new System.Drawing.Point(315, 130);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 40);
            this.btAdd.TabIndex = 9;
            this.btAdd.Text = "Connect";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(315, 180);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 40);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // FormConnectEthernert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 236);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.cbEthDev);
            this.Controls.Add(this.labMs);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.labTimeout);
            this.Controls.Add(this.tbIPEnd);
            this.Controls.Add(this.labTo);
            this.Controls.Add(this.tbIPStart);
            this.Controls.Add(this.labIPFrom);
            this.Name = "FormConnectEthernert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search (Ethernet)";
            this.Load += new System.EventHandler(this.FormConnectEthernert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labIPFrom;
        private System.Windows.Forms.TextBox tbIPStart;
        private System.Windows.Forms.Label labTo;
        private System.Windows.Forms.TextBox tbIPEnd;
        private System.Windows.Forms.Label labTimeout;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label labMs;
        private System.Windows.Forms.CheckedListBox cbEthDev;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btCancel;
    }
}
