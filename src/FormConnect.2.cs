/*
 * Scans one serial port for slave devices across a range of addresses, lists the ones that answer,
 * and copies the chosen device's serial settings into FormMain.Device. On load, each port name is
 * tried by opening and closing it, and only ports that open are listed. Search sends a five-byte
 * query to each address through sendByteCommandToCOM, parses the dashed-hex reply for model and
 * firmware, and stores a DeviceProperty in listSearchedDev. Connect rebuilds a key from the
 * checked list text and matches it against listSearchedDev. The list text format is therefore
 * shared between search and connect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace M7017MC16_Utility_20200814
{
    public class FormConnect : Form
    {
        private ComboBox cmbPorts;
        private Label labCOM;
        private Label labTimeout;
        private TextBox txtTimeout;
        private Label labMs;
        private Label labBaudrate;
        private ComboBox cmbBaud;
        private Label labParity;
        private Label labSearchFrom;
        private TextBox tbSearchStart;
        private TextBox tbSearchEnd;
        private Label labTo;
        private CheckedListBox cbCOMDev;
        private Button btSearch;
        private Button btAdd;
        private Button btCancel;
        /// <summary>
        /// Set up again by every Search, opened only for the scan and closed at its end.
        /// </summary>
        private System.IO.Ports.SerialPort comPort;
        private ComboBox cmbParity;
        public project project;
        /// <summary>
        /// One entry per responding address; MAC holds the key model + port + "Slv" + two-digit hex
        /// address, which btAdd_Click rebuilds from the list text to find the entry.
        /// </summary>
        private List<DeviceProperty> listSearchedDev = new List<DeviceProperty>();


        private List<DeviceProperty> listSearchedDevM = new List<DeviceProperty>();


        private int slaveStartSearch;
        private int slaveEndSearch;
        /// <summary>
        /// Millisecond tick counts taken around a command; the uint subtraction t2 - t1 still gives
        /// the elapsed time when GetTickCount wraps around.
        /// </summary>
        private uint t1;
        private uint t2;
        /// <summary>
        /// Milliseconds to keep collecting a reply after a write, read from txtTimeout on each
        /// Search.
        /// </summary>
        private int cmdTimeout;
        private List<DeviceProperty> listDevice;


        [DllImport("kernel32.dll", EntryPoint = "GetTickCount")]
        public static extern uint GetTickCount();

        public FormConnect()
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

        private void cbCOMDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps at most one item checked: when an item is about to become checked, every item
        /// already checked is unchecked first. The nested ItemCheck events carry Unchecked, so they
        /// do nothing further.
        /// </summary>
        private void cbCOMDevice_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                foreach (int indice in cbCOMDev.CheckedIndices)
                    cbCOMDev.SetItemCheckState(indice, CheckState.Unchecked);
            }
        }

        //========搜尋按鈕============
        private void btSearch_Click(object sender, EventArgs e)
        {
            // With no usable port listed there is nothing to search.
            if (cmbPorts.SelectedIndex < 0)
                return;
            // Clears the earlier results so the list and listSearchedDev describe only this scan.
            cbCOMDev.Items.Clear();
            cbCOMDev.SelectionMode = SelectionMode.One;
            listSearchedDev.Clear();
            // PortName cannot be changed on an open SerialPort, so the port is closed before it is
            // reconfigured.
            if (comPort.IsOpen)
                comPort.Close();
            // The item text is parsed as the rate, e.g. index 4 gives 9600.
            comPort.BaudRate = int.Parse(cmbBaud.Items[cmbBaud.SelectedIndex].ToString());

            // Indexes follow the cmbParity items "N,8,1", "N,8,2", "O,8,1" and "E,8,1"; any other
            // index falls through to Even.
            if (cmbParity.SelectedIndex == 0)
            {
                comPort.Parity = Parity.None;
                comPort.StopBits = StopBits.One;
                comPort.DataBits = 8;
            }
            else if (cmbParity.SelectedIndex == 1)
            {
                comPort.Parity = Parity.None;
                comPort.StopBits = StopBits.Two;
                comPort.DataBits = 8;
            }
            else if (cmbParity.SelectedIndex == 2)
            {
                comPort.Parity = Parity.Odd;
                comPort.StopBits = StopBits.One;
                comPort.DataBits = 8;
            }
            else
            {
                comPort.Parity = Parity.Even;
                comPort.StopBits = StopBits.One;
                comPort.DataBits = 8;
            }

            // int.Parse throws on non-numeric text, and nothing in this handler catches it; the
            // same value also becomes cmdTimeout.
            comPort.ReadTimeout = int.Parse(txtTimeout.Text);
            comPort.PortName = cmbPorts.Items[cmbPorts.SelectedIndex].ToString();

            slaveStartSearch = int.Parse(tbSearchStart.Text);
            slaveEndSearch = int.Parse(tbSearchEnd.Text);
            cmdTimeout = int.Parse(txtTimeout.Text);
            // Open throws if the port is busy or gone, and that exception is not caught here.
            comPort.Open();
            string Port = comPort.PortName;
            string ReadBack = "";
            //——搜尋範圍——
            for (int Slave = slaveStartSearch; Slave <= slaveEndSearch; Slave++) //搜尋開始~結束
            {
                var SlaveFind = false;
                // Query frame: address byte, 0x46, sub-code 0x00, then two CRC bytes over the
                // first three. Convert.ToByte throws for addresses outside 0–255.
                var command = new byte[5];
                command[0] = Convert.ToByte(Slave.ToString());
                command[1] = Convert.ToByte("46", 16);
                command[2] = Convert.ToByte("00", 16);
                var value = CalculateCRC(command, 3);
                // The CRC goes low byte first, then high byte, e.g. 0x1234 is sent as 0x34, 0x12.
                command[3] = Convert.ToByte(value % 256);
                command[4] = Convert.ToByte(value / 256);
                ReadBack = sendByteCommandToCOM(command);
                Console.WriteLine("slave=" + Slave.ToString() + ",read back=" + ReadBack);
                var Mac = "Slv" + Slave.ToString("X2");
                // Replies are dashed hex text, so the match is done on text and may hit at any
                // position in the reply.
                if (ReadBack.IndexOf("46-00-00") > -1)
                {
                    // Fourteen characters after the first "00-00-" are five dashed bytes, e.g.
                    // "70-17-40-0A-BD". Substring throws if the reply is shorter.
                    var DeviceName = ReadBack.Substring(ReadBack.IndexOf("00-00-") + 6, 14);
                    var model = "";
                    //—識別型號——
                    if (DeviceName.IndexOf("70-17-40-0A-BD") > -1)
                    {
                        DeviceName = "M-7017mC-16";
                        model = "7017mC-16";
                    }
                    // A second query with sub-code 0x20 asks the same address for its firmware
                    // version.
                    command = new byte[5];
                    command[0] = Convert.ToByte(Slave.ToString());
                    command[1] = Convert.ToByte("46", 16);
                    command[2] = Convert.ToByte("20", 16);
                    value = CalculateCRC(command, 3);
                    command[3] = Convert.ToByte(value % 256);
                    command[4] = Convert.ToByte(value / 256);
                    ReadBack = sendByteCommandToCOM(command);
                    var version = "";
                    //——韌體版本號——
                    if (ReadBack.IndexOf(Slave.ToString("X2") + "-46-20-A") > -1)
                    {
                        // Seven characters cover three dashed bytes that follow the "A" of the
                        // matched reply.
                        version = ReadBack.Substring(ReadBack.IndexOf(Slave.ToString("X2") + "-46-20-A") + 10, 7);
                        // For example, "01-02-03" becomes "010203", and the trim then leaves
                        // "10203".
                        version = version.Replace("-", "");
                        version = version.TrimStart('0');
                        // The first digit is kept, a dot is added, the second digit is dropped,
                        // and the rest is kept. For example, "10203" becomes "1.203" and "200"
                        // becomes "2.0". This throws if fewer than two digits remain after the trim.
                        version = version.Substring(0, 1) + "." + version.Substring(2);
                    }
                    //=============

                    var Res = model + Port + Mac;
                    if (!SlaveFind)
                    {
                        // btAdd_Click parses this exact "<name> (<port>, Slave=<n>, Firmware=<v>)"
                        // text back, so a change to it must be made in both places. Checking the
                        // new item raises ItemCheck, which unchecks the earlier ones, so the last
                        // device found ends up checked.
                        cbCOMDev.Items.Add(DeviceName + " (" + Port + ", Slave=" + Slave.ToString() + ", Firmware=" +
                                           version + ")");
                        cbCOMDev.SetItemChecked(cbCOMDev.Items.Count - 1, true);
                        var deviceProperty = new DeviceProperty();
                        deviceProperty.Name = DeviceName;
                        deviceProperty.MAC = Res;
                        deviceProperty.Mask = "-";
                        deviceProperty.IP = "-";
                        deviceProperty.Gateway = "DCON";
                        deviceProperty.Alias = DeviceName + "_Slave" + Slave.ToString();
                        deviceProperty.COMPort = Port;
                        deviceProperty.Baudrate = comPort.BaudRate;
                        deviceProperty.theParity = comPort.Parity;
                        deviceProperty.Databit = comPort.DataBits;
                        deviceProperty.StopBit = comPort.StopBits;
                        listSearchedDev.Add(deviceProperty);
                        // The scan runs on the UI thread; DoEvents lets the form repaint and show
                        // each new entry before the next address is queried.
                        System.Threading.Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
            } //——搜尋範圍——

            // A placeholder entry with selection turned off shows that nothing answered.
            if (cbCOMDev.Items.Count == 0)
            {
                var text = "No New Device";
                cbCOMDev.Items.Add(text);
                cbCOMDev.SelectionMode = SelectionMode.None;
            }

            comPort.Close();
        }

        /// <summary>
        /// Discards stale input, writes the frame, then busy-polls and appends bytes until
        /// cmdTimeout ms have passed since the write. It always waits the full timeout, even when
        /// the reply is already complete. Returns BitConverter text, e.g. {0x01, 0x46} gives
        /// "01-46", or an empty string if nothing arrived.
        /// </summary>
        private string sendByteCommandToCOM(byte[] buffer)
        {
            var endread = false;
            var readback = "";
            byte[] returnBytes = new byte[0];
            if (comPort.IsOpen)
            {
                if (comPort.BytesToRead > 0)
                {
                    comPort.ReadExisting();
                }

                endread = false;
                t1 = GetTickCount();
                comPort.Write(buffer, 0, buffer.Length);
                while (!endread)
                {
                    if (comPort.BytesToRead > 0)
                    {
                        var bytesToRead = comPort.BytesToRead;
                        // The buffer grows by exactly the waiting count, and the new bytes are
                        // read into its tail.
                        System.Array.Resize(ref returnBytes, returnBytes.Length + bytesToRead);
                        comPort.Read(returnBytes, returnBytes.Length - bytesToRead, bytesToRead);
                    }

                    t2 = GetTickCount();
                    if (t2 - t1 > cmdTimeout)
                    {
                        endread = true;
                    }
                }

                readback = BitConverter.ToString(returnBytes, 0, returnBytes.Length);
                return readback;
            }
            else
            {
                // This message contains none of the reply patterns Search looks for, so a closed
                // port produces no devices.
                return "COM port is not open.";
            }
        }


        /// <summary>
        /// CRC-16/MODBUS over the first len bytes: it starts at 0xFFFF and uses the reflected
        /// polynomial 0xA001 (40961), shifting one bit at a time.
        /// </summary>
        private ushort CalculateCRC(byte[] buffer, int len)
        {
            ushort wCrc = 65535;
            for (int i = 0; i < len; ++i)
            {
                wCrc ^= buffer[i];
                for (int j = 8; j != 0; --j)
                {
                    if ((wCrc & 1) != 0)
                    {
                        wCrc >>= 1;
                        wCrc ^= 40961;
                    }
                    else
                        wCrc >>= 1;
                }
            }

            return wCrc;
        }

        //=========控制面版「Init」
        private void FormConnect_Load(object sender, EventArgs e)
        {
            // Index 4 is "9600" and index 0 is "N,8,1".
            cmbBaud.SelectedIndex = 4;
            cmbParity.SelectedIndex = 0;

            cmbPorts.Items.Clear();
            cbCOMDev.Items.Clear();

            // A separate SerialPort used only to test whether each port name can be opened.
            var serialise = new SerialPort();
            serialise.BaudRate = 9600;
            serialise.Parity = Parity.None;
            serialise.DataBits = 8;
            serialise.StopBits = StopBits.One;
            serialise.ReadTimeout = 50; //配置串口
            serialise.WriteTimeout = 50;

            var portSet = SerialPort.GetPortNames(); //Get all com port


            //==========Search COM Port================
            for (var i = 0; i < portSet.Length; i++)
            {
                try //Open the com to detect if we can use
                {
                    serialise.PortName = portSet[i];
                    Console.WriteLine("i = " + i + ",Port= " + portSet[i]);
                    // Open throws for ports that are in use or missing; the catch logs the error
                    // and the finally closes the port so the next name can be tried.
                    serialise.Open();
                    if (serialise.IsOpen)
                    {
                        if (!(cmbPorts.Items.Contains(portSet[i])))
                        {
                            cmbPorts.Items.Add(portSet[i]);
                        }
                    }
                }
                catch (Exception E)
                {
                    Console.WriteLine(E.Message);
                }
                finally
                {
                    serialise.Close();
                }

                // Once any port has been listed, the first one stays selected.
                if (cmbPorts.Items.Count > 0)
                    cmbPorts.SelectedIndex = 0;
            }
        }

        //================================================
        private void btAdd_Click(object sender, EventArgs e)
        {
            // For each checked entry, this rebuilds the key and passes the matching record's
            // settings to AddDevice. Because btAdd has DialogResult OK, the dialog closes after
            // the click.
            if (cbCOMDev.CheckedItems.Count > 0)
            {
                for (var i = 0; i < cbCOMDev.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < listSearchedDev.Count; j++)
                    {
                        var DevName = cbCOMDev.CheckedItems[i].ToString();

                        // Characters 2–10 of "M-7017mC-16 (...)" are "7017mC-16", which is the
                        // model part of the stored key. A raw-hex name yields text that never
                        // matches, so only recognised devices connect.
                        var DeviceName = DevName.Substring(2, 9);
                        var Port = DevName.Substring(DevName.IndexOf("COM"),
                            DevName.IndexOf(", Slave") - DevName.IndexOf("COM"));
                        var Num = DevName.Substring(DevName.IndexOf("Slave=") + 6,
                            DevName.IndexOf(", Firmware") - DevName.IndexOf("Slave=") - 6);
                        // The decimal address is turned back into the key's hex form, e.g.
                        // "Slave=10" gives "Slv0A".
                        var Mac = "Slv" + int.Parse(Num).ToString("X2");
                        var Tag = DeviceName + Port + Mac;
                        if (listSearchedDev[j].MAC == Tag)
                        {
                            AddDevice(DeviceName, Port, Mac, listSearchedDev[j].Baudrate.ToString(),
                                listSearchedDev[j].theParity.ToString(), listSearchedDev[j].Databit.ToString(),
                                listSearchedDev[j].StopBit.ToString());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes seven strings into slots 0–6 of FormMain.Device. Parity and stop bits arrive as
        /// enum names such as "None" and "One".
        /// </summary>
        private void AddDevice(string DeviceName, string ComPort, string SlaveID, string Baud, string parity,
            string databit,
            string stopbit)
        {
            FormMain.Device[0] = DeviceName;
            FormMain.Device[1] = ComPort;
            FormMain.Device[2] = SlaveID;
            FormMain.Device[3] = Baud;
            FormMain.Device[4] = parity;
            FormMain.Device[5] = databit;
            FormMain.Device[6] = stopbit;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmbPorts = new System.Windows.Forms.ComboBox();
            labCOM = new System.Windows.Forms.Label();
            labTimeout = new System.Windows.Forms.Label();
            txtTimeout = new System.Windows.Forms.TextBox();
            labMs = new System.Windows.Forms.Label();
            labBaudrate = new System.Windows.Forms.Label();
            cmbBaud = new System.Windows.Forms.ComboBox();
            labParity = new System.Windows.Forms.Label();
            labSearchFrom = new System.Windows.Forms.Label();
            tbSearchStart = new System.Windows.Forms.TextBox();
            tbSearchEnd = new System.Windows.Forms.TextBox();
            labTo = new System.Windows.Forms.Label();
            cbCOMDev = new System.Windows.Forms.CheckedListBox();
            btSearch = new System.Windows.Forms.Button();
            btAdd = new System.Windows.Forms.Button();
            btCancel = new System.Windows.Forms.Button();
            comPort = new System.IO.Ports.SerialPort(components);
            cmbParity = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // cmbPorts
            // 
            cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPorts.FormattingEnabled = true;
            cmbPorts.Location = new System.Drawing.Point(81, 12);
            cmbPorts.Name = "cmbPorts";
            cmbPorts.Size = new System.Drawing.Size(90, 20);
            cmbPorts.TabIndex = 0;
            // 
            // labCOM
            // 
            labCOM.AutoSize = true;
            labCOM.Location = new System.Drawing.Point(15, 14);
            labCOM.Name = "labCOM";
            labCOM.Size = new System.Drawing.Size(53, 12);
            labCOM.TabIndex = 1;
            labCOM.Text = "COM Port";
            // 
            // labTimeout
            // 
            labTimeout.AutoSize = true;
            labTimeout.Location = new System.Drawing.Point(177, 14);
            labTimeout.Name = "labTimeout";
            labTimeout.Size = new System.Drawing.Size(44, 12);
            labTimeout.TabIndex = 2;
            labTimeout.Text = "Timeout";
            // 
            // txtTimeout
            // 
            txtTimeout.Location = new System.Drawing.Point(223, 12);
            txtTimeout.Name = "txtTimeout";
            txtTimeout.Size = new System.Drawing.Size(66, 22);
            txtTimeout.TabIndex = 3;
            txtTimeout.Text = "300";
            // 
            // labMs
            // 
            labMs.AutoSize = true;
            labMs.Location = new System.Drawing.Point(295, 15);
            labMs.Name = "labMs";
            labMs.Size = new System.Drawing.Size(18, 12);
            labMs.TabIndex = 4;
            labMs.Text = "ms";
            // 
            // labBaudrate
            // 
            labBaudrate.AutoSize = true;
            labBaudrate.Location = new System.Drawing.Point(15, 52);
            labBaudrate.Name = "labBaudrate";
            labBaudrate.Size = new System.Drawing.Size(54, 12);
            labBaudrate.TabIndex = 5;
            labBaudrate.Text = "Baud Rate";
            // 
            // cmbBaud
            // 
            cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBaud.FormattingEnabled = true;
            cmbBaud.Items.AddRange(new object[] { "115200", "57600", "38400", "19200", "9600", "4800", "2400", "1200" });
            cmbBaud.Location = new System.Drawing.Point(81, 46);
            cmbBaud.Name = "cmbBaud";
            cmbBaud.Size = new System.Drawing.Size(90, 20);
            cmbBaud.TabIndex = 6;
            // 
            // labParity
            // 
            labParity.AutoSize = true;
            labParity.Location = new System.Drawing.Point(177, 49);
            labParity.Name = "labParity";
            labParity.Size = new System.Drawing.Size(32, 12);
            labParity.TabIndex = 7;
            labParity.Text = "Parity";
            // 
            // labSearchFrom
            // 
            labSearchFrom.AutoSize = true;
            labSearchFrom.Location = new System.Drawing.Point(15, 81);
            labSearchFrom.Name = "labSearchFrom";
            labSearchFrom.Size = new System.Drawing.Size(90, 12);
            labSearchFrom.TabIndex = 9;
            labSearchFrom.Text = "Search Slave from";
            // 
            // tbSearchStart
            // 
            tbSearchStart.Location = new System.Drawing.Point(111, 78);
            tbSearchStart.Name = "tbSearchStart";
            tbSearchStart.Size = new System.Drawing.Size(60, 22);
            tbSearchStart.TabIndex = 10;
            tbSearchStart.Text = "1";
            // 
            // tbSearchEnd
            // 
            tbSearchEnd.Location = new System.Drawing.Point(223, 78);
            tbSearchEnd.Name = "tbSearchEnd";
            tbSearchEnd.Size = new System.Drawing.Size(60, 22);
            tbSearchEnd.TabIndex = 11;
            tbSearchEnd.Text = "9";
            // 
            // labTo
            // 
            labTo.AutoSize = true;
            labTo.Location = new System.Drawing.Point(177, 81);
            labTo.Name = "labTo";
            labTo.Size = new System.Drawing.Size(14, 12);
            labTo.TabIndex = 12;
            labTo.Text = "to";
            // 
            // cbCOMDev
            // 
            cbCOMDev.FormattingEnabled = true;
            cbCOMDev.Location = new System.Drawing.Point(15, 106);
            cbCOMDev.Name = "cbCOMDev";
            cbCOMDev.Size = new System.Drawing.Size(268, 140);
            cbCOMDev.TabIndex = 13;
            cbCOMDev.SelectedIndexChanged += cbCOMDevice_SelectedIndexChanged;
            cbCOMDev.ItemCheck += cbCOMDevice_ItemCheck;
            // 
            // btSearch
            // 
            btSearch.Location = new System.Drawing.Point(291, 106);
            btSearch.Name = "btSearch";
            btSearch.Size = new System.Drawing.Size(75, 40);
            btSearch.TabIndex = 14;
            btSearch.Text = "Search";
            btSearch.UseVisualStyleBackColor = true;
            btSearch.Click += btSearch_Click;
            // 
            // btAdd
            // 
            btAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            btAdd.Location = new System.Drawing.Point(291, 153);
            btAdd.Name = "btAdd";
            btAdd.Size = new System.Drawing.Size(75, 40);
            btAdd.TabIndex = 15;
            btAdd.Text = "Connect";
            btAdd.UseVisualStyleBackColor = true;
            btAdd.Click += btAdd_Click;
            // 
            // btCancel
            // 
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(291, 206);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(75, 40);
            btCancel.TabIndex = 16;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += btCancel_Click;
            // 
            // cmbParity
            // 
            cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbParity.FormattingEnabled = true;
            cmbParity.Items.AddRange(new object[] { "N,8,1", "N,8,2", "O,8,1", "E,8,1" });
            cmbParity.Location = new System.Drawing.Point(223, 49);
            cmbParity.Name = "cmbParity";
            cmbParity.Size = new System.Drawing.Size(66, 20);
            cmbParity.TabIndex = 17;
            // 
            // FormConnect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(380, 262);
            Controls.Add(cmbParity);
            Controls.Add(btCancel);
            Controls.Add(btAdd);
            Controls.Add(btSearch);
            Controls.Add(cbCOMDev);
            Controls.Add(labTo);
            Controls.Add(tbSearchEnd);
            Controls.Add(tbSearchStart);
            Controls.Add(labSearchFrom);
            Controls.Add(labParity);
            Controls.Add(cmbBaud);
            Controls.Add(labBaudrate);
            Controls.Add(labMs);
            Controls.Add(txtTimeout);
            Controls.Add(labTimeout);
            Controls.Add(labCOM);
            Controls.Add(cmbPorts);
            Name = "FormConnect";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormConnect_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// comPort is created with this container, so Dispose also disposes the serial port.
        /// </summary>
        private IContainer components = null;
    }
}
