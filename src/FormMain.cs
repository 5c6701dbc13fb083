/*
 * Runs the main window of a Modbus log reader. A background poll thread keeps checking that the
 * chosen module answers, over TCP port 502 or a serial RTU port, and shows the result. A second
 * thread reads every stored record and writes it to a timestamped CSV file under the log folder.
 * Both threads read the settings in the static Device array, which is checked after each connect
 * dialog closes, and they share the master, serialPort, connect_status and blogging fields, so
 * they run one at a time: starting a read aborts the poll, the reader joins it, and the poll is
 * restarted when the read ends or is stopped. Worker threads change controls only through the Set*
 * helpers, which marshal to the UI thread.
 */
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace M7017MC16_Utility_20200814
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// Handed to each connect dialog's project field before the dialog is shown.
        /// </summary>
        project project = new project();
        /// <summary>
        /// Start of a two-word holding-register value. In the TCP branch of ReadDataToCSV it is the
        /// record count itself; in the serial branch it is the end value from which the base_x2
        /// value is subtracted.
        /// </summary>
        private const ushort base_x = 870;
        /// <summary>
        /// Start of the two-word value subtracted from the base_x value to give the serial record
        /// count; the same words are written back to register 872 before the records are read.
        /// </summary>
        private const ushort base_x2 = 898;
        /// <summary>
        /// First input register of the serial record window; each record there takes 18 registers,
        /// 16 channel values then two time words, read in blocks of up to six records.
        /// </summary>
        private const ushort base_data = 1000;

        /// <summary>
        /// Passed to the Ethernet search dialog through SetDeviceList.
        /// </summary>
        private List<DeviceProperty> listDevice = new List<DeviceProperty>();

        /// <summary>
        /// True once a dialog returns a module or a poll pass succeeds; false after Disconnect or
        /// when the poll's failure count reaches five. tsbmConnect_Click reads it to decide whether
        /// Disconnect is enabled.
        /// </summary>
        bool connect_status = false;
        /// <summary>
        /// Failure counter shared by the TCP and serial paths of ConnectStatusCheck; each time it
        /// reaches five, it is reset to zero.
        /// </summary>
        int connect_error_count = 0;
        /// <summary>
        /// True from the Get Log click until ReadDataToCSV finishes or the user stops the read;
        /// btGetlog_Click uses it to choose between starting and stopping.
        /// </summary>
        bool blogging = false;

        /// <summary>
        /// CSV writer opened by ReadDataToCSV; closed there at the end of a run, or by
        /// btGetlog_Click when a run is stopped.
        /// </summary>
        StreamWriter log_txt;
        /// <summary>
        /// Connection settings as both threads read them: [0] module name (null means none), [1]
        /// "TCP" or a serial port name, [2] the IP address or the slave ID text, then for serial
        /// [3] baud rate, [4] parity, [5] data bits and [6] stop bits as text. Disconnect replaces
        /// it with a new all-null array.
        /// </summary>
        public static string[] Device = new string[7];
        /// <summary>
        /// Modbus master of whichever thread is running; the poll builds a new one on each
        /// successful pass and disposes the previous one at the top of the next pass.
        /// </summary>
        ModbusMaster master;
        /// <summary>
        /// Latest reader thread, kept so a Stop click or the form closing can abort it.
        /// </summary>
        Thread threadStratLog;
        /// <summary>
        /// Latest poll thread, kept so a Get Log click or the form closing can abort it.
        /// </summary>
        Thread threadConnectStatus;
        Graphics pbg;
        /// <summary>
        /// Path of the CSV file being written, handed to Process.Start once the file is closed.
        /// </summary>
        string path_csv;

        private delegate void InvokeCallback(string msg);

        #region ProperityText
        #region set labConnect Text
        /// <summary>
        /// Each text property below returns a fallback when its field is empty, so assigning an
        /// empty string restores the fallback; for example, setting btGetlogText to "" makes it
        /// read "Get log" again.
        /// </summary>
        string _btGetlog = "";
        public string btGetlogText
        {
            get
            {
                if (_btGetlog == "")
                    _btGetlog = "Get log";
                return _btGetlog;
            }
            set
            {
                _btGetlog = value;
            }
        }

        /// <summary>
        /// Text shown on btGetlog while a read runs; clicking the button then stops the read.
        /// </summary>
        string _btStartAbort = "";
        public string btStartAbortText
        {
            get
            {
                if (_btStartAbort == "")
                    _btStartAbort = "Stop";
                return _btStartAbort;
            }
            set
            {
                _btStartAbort = value;
            }
        }

        /// <summary>
        /// Prefix for the progress label. Its fallback is empty, so SetDataCount shows only the
        /// numbers.
        /// </summary>
        string _lablogsText = "";
        public string lablogsText
        {
            get
            {
                if (_lablogsText == "")
                    _lablogsText = "";
                return _lablogsText;
            }
            set
            {
                _lablogsText = value;
            }
        }

        /// <summary>
        /// Prefix to which SetSlvID_Text and SetSlvID_Text_String append the ID or the IP.
        /// </summary>
        string _labSlvIDText = "";
        public string labSlvIDText
        {
            get
            {
                if (_labSlvIDText == "")
                    _labSlvIDText = "Slave ID/IP :";
                return _labSlvIDText;
            }
            set
            {
                _labSlvIDText = value;
            }
        }

        /// <summary>
        /// Prefix to which SetDevName_Text appends the module name.
        /// </summary>
        string _labDeviceNameText = "";
        public string labDeviceNameText
        {
            get
            {
                if (_labDeviceNameText == "")
                    _labDeviceNameText = "Module Name :";
                return _labDeviceNameText;
            }
            set
            {
                _labDeviceNameText = value;
            }
        }

        /// <summary>
        /// Initial connection text set in Form1_Load; its fallback is empty.
        /// </summary>
        string _labConText = "";
        public string labConText
        {
            get
            {
                if (_labConText == "")
                    _labConText = "";
                return _labConText;
            }
            set
            {
                _labConText = value;
            }
        }
        /// <summary>
        /// Shown on orange by the connect-dialog handlers until the next successful poll pass
        /// replaces it with labConText_Connect on green.
        /// </summary>
        string _labConText_Connecting = "";
        public string labConText_Connecting
        {
            get
            {
                if (_labConText_Connecting == "")
                    _labConText_Connecting = "Connecting...";
                return _labConText_Connecting;
            }
            set
            {
                _labConText_Connecting = value;
            }
        }

        string _labConText_Connect = "";
        public string labConText_Connect
        {
            get
            {
                if (_labConText_Connect == "")
                    _labConText_Connect = "Connected";
                return _labConText_Connect;
            }
            set
            {
                _labConText_Connect = value;
            }
        }

        /// <summary>
        /// Shown on red when no module is chosen, or when the poll has failed five times.
        /// </summary>
        string _labConText_DisConnect = "";
        public string labConText_DisConnect
        {
            get
            {
                if (_labConText_DisConnect == "")
                    _labConText_DisConnect = "Disconnected";
                return _labConText_DisConnect;
            }
            set
            {
                _labConText_DisConnect = value;
            }
        }

        /// <summary>
        /// Fallback label text; ReadDataToCSV passes its own literal to SetLabGetlogs instead.
        /// </summary>
        string _LabGetlogsText = "";
        public string LabGetlogsText
        {
            get
            {
                if (_LabGetlogsText == "")
                    _LabGetlogsText = "Reading Data: ";
                return _LabGetlogsText;
            }
            set
            {
                _LabGetlogsText = value;
            }
        }
        #endregion set labConnect Text
        #region set Text

        /// <summary>
        /// Each Set* helper can be called from any thread. When InvokeRequired is true, it calls
        /// itself again through Control.Invoke, which runs the call on the UI thread and blocks the
        /// worker until it is done; otherwise it sets the control directly.
        /// </summary>
        public void SetConnectText(String s)
        {
            if (this.labConnect.InvokeRequired)
            {
                this.labConnect.Invoke(new Action<String>(SetConnectText), new object[] { s });
            }
            else
                this.labConnect.Text = s;
        }
        /// <summary>
        /// Used by ReadDataToCSV to put the button text back to btGetlogText after a run.
        /// </summary>
        public void SetBtText(String s)
        {
            if (this.btGetlog.InvokeRequired)
            {
                this.btGetlog.Invoke(new Action<String>(SetBtText), new object[] { s });
            }
            else
                this.btGetlog.Text = s;
        }
        public void SetLabGetlogs(String s)
        {
            if (this.labGetlogs.InvokeRequired)
            {
                this.labGetlogs.Invoke(new Action<String>(SetLabGetlogs), new object[] { s });
            }
            else
                this.labGetlogs.Text = s;
        }
        public void SetLabReadlogs(String s)
        {
            if (this.lablogs.InvokeRequired)
            {
                this.lablogs.Invoke(new Action<String>(SetLabReadlogs), new object[] { s });
            }
            else
                this.lablogs.Text = s;
        }
        /// <summary>
        /// Shows progress as "read/total", the records read so far of all stored records; for
        /// example "16/20" after two blocks of eight, or "18/20" after three blocks of six.
        /// </summary>
        public void SetDataCount(long index, long count)
        {
            if (this.lablogs.InvokeRequired)
            {
                this.lablogs.Invoke(new Action<long, long>(SetDataCount), new object[] { index, count });
            }
            else
            {
                this.lablogs.Text = lablogsText + index + "/" + count;
            }
        }
        /// <summary>
        /// Advances the bar by one Step from any thread; ReadDataToCSV calls it once per block of
        /// records, whether or not the block was read.
        /// </summary>
        public void SetBar()
        {
            MethodInvoker methodInvoker = new MethodInvoker(() =>
               {
                   this.pbReadData.PerformStep();
               }
            );

            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }
        /// <summary>
        /// Sets the bar back to zero before a new run; ReadDataToCSV calls it right after
        /// ProgressBarSetMax.
        /// </summary>
        public void ProgressBarRefresh()
        {
            MethodInvoker methodInvoker = new MethodInvoker(() =>
            {
                this.pbReadData.Value = 0;
            }
            );
            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }
        /// <summary>
        /// Sets the maximum to the record count. Each SetBar adds the bar's Step of 8, and the
        /// value is capped at the maximum.
        /// </summary>
        public void ProgressBarSetMax(long lTotalRecorddCount)
        {
            // Convert.ToInt32 throws OverflowException for counts above int.MaxValue; when the
            // call is made from a worker thread, Control.Invoke passes that exception back to the
            // caller.
            MethodInvoker methodInvoker = (() => { this.pbReadData.Maximum = Convert.ToInt32(lTotalRecorddCount); });

            if (this.pbReadData.InvokeRequired)
            {
                this.pbReadData.Invoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }
        /// <summary>
        /// Appends the IP text from Device[2] as it is given.
        /// </summary>
        public void SetSlvID_Text_String(String IP)
        {
            if (this.labSlvID.InvokeRequired)
            {
                this.labSlvID.Invoke(new Action<String>(SetSlvID_Text_String), new object[] { IP });
            }
            else
                this.labSlvID.Text = labSlvIDText + IP;
        }
        /// <summary>
        /// The byte is appended in decimal, so a slave ID parsed from the hex text "1F" shows as
        /// 31.
        /// </summary>
        public void SetSlvID_Text(byte SlvID)
        {
            if (this.labSlvID.InvokeRequired)
            {
                this.labSlvID.Invoke(new Action<byte>(SetSlvID_Text), new object[] { SlvID });
            }
            else
                this.labSlvID.Text = labSlvIDText + SlvID;
        }
        public void SetDevName_Text(String Name)
        {
            if (this.labName.InvokeRequired)
            {
                this.labName.Invoke(new Action<String>(SetDevName_Text), new object[] { Name });
            }
            else
                this.labName.Text = labDeviceNameText + Name;
        }
        /// <summary>
        /// Same effect as SetConnectText; the poll thread and the handlers use this one.
        /// </summary>
        public void Set_lbConnect(String s)
        {
            if (this.labConnect.InvokeRequired)
            {
                this.labConnect.Invoke(new Action<String>(Set_lbConnect), new object[] { s });
            }
            else
                this.labConnect.Text = s;
        }
        /// <summary>
        /// The poll enables Get Log after each successful pass and disables it when it shows
        /// Disconnected.
        /// </summary>
        public void SetBtConnEnable(bool s)
        {
            if (this.btGetlog.InvokeRequired)
            {
                this.btGetlog.Invoke(new Action<bool>(SetBtConnEnable), new object[] { s });
            }
            else
            {
                if (s)
                    this.btGetlog.Enabled = true;
                else
                    this.btGetlog.Enabled = false;
            }
        }
        #endregion
        #endregion ProperityText
        #region private function
        /// <summary>
        /// Both worker threads are foreground threads, and the poll loop never ends by itself, so
        /// they are aborted here; otherwise the process would stay alive after the window closes.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (threadStratLog != null)
                threadStratLog.Abort();

            if (threadConnectStatus != null)
                threadConnectStatus.Abort();

            // Application.Exit closes this form again; under Mono that re-raises this event.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }
        /// <summary>
        /// Shows the About box modally, the same way as tsbmAbout_Click; the wait cursor is set
        /// before ShowDialog and restored once the dialog closes.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout form = new FormAbout();
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Runs when the Connect menu is clicked. Disconnect is disabled during a read; otherwise
        /// it is enabled only while connect_status is true.
        /// </summary>
        private void tsbmConnect_Click(object sender, EventArgs e)
        {

            if (blogging)
                tsbmDisconnect.Enabled = false;
            else
            {
                if (connect_status == false)
                    tsbmDisconnect.Enabled = false;
                else
                    tsbmDisconnect.Enabled = true;
            }
        }
        private void tsbmAbout_Click(object sender, EventArgs e)
        {
            FormAbout form = new FormAbout();
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;
        }
        private void supportModules_Click(object sender, EventArgs e)
        {
            FormSuppurtModules form = new FormSuppurtModules();
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the log folder under app.Path through Process.Start.
        /// </summary>
        private void openLogFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process pr = new Process() {StartInfo = { FileName = (app.Path + "\\log") }};
            pr.Start();
        }
        #endregion
        #region FormMain
        public FormMain()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Makes sure the log folder exists before any run writes to it, clears the progress area,
        /// and then starts the poll thread last, so the poll begins with the controls already
        /// reset.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(app.Path + "\\log\\"))
                System.IO.Directory.CreateDirectory(app.Path + "\\log\\");

            tsbmDisconnect.Enabled = false;
            btGetlog.Enabled = false;
            labGetlogs.Text = "";
            pbReadData.Value = 0;
            pbReadData.Refresh();
            lablogs.Text = "";
            // labConText falls back to empty, so the status label starts blank until the first
            // poll pass sets it.
            Set_lbConnect(labConText);
            Connect_Status();
        }
        /// <summary>
        /// Shows the serial search dialog. The choice takes effect only when the dialog returns OK
        /// and Device[0] is set; the search entries are then locked until Disconnect, and the label
        /// shows Connecting on orange until the poll thread's next pass succeeds.
        /// </summary>
        private void tsbmSearch_Click(object sender, EventArgs e)
        {
            FormConnect form = new FormConnect();
            form.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;

            if (form.DialogResult == DialogResult.OK)
            {
                if (Device[0] != null)
                {
                    tsbmSearch.Enabled = false;
                    tsbmSearchEthernet.Enabled = false;
                    tsbmAdd.Enabled = false;
                    connect_status = true;
                    labConnect.BackColor = Color.Orange;
                    Set_lbConnect(labConText_Connecting);
                    pbReadData.Value = 0;
                    SetLabGetlogs(@"");
                    SetLabReadlogs(@"");
                }
            }
            // ShowDialog does not dispose the form, so it is disposed here once its result has
            // been read.
            form.Dispose();
        }
        /// <summary>
        /// Same flow as tsbmSearch_Click for the Ethernet dialog, which also receives listDevice.
        /// </summary>
        private void tsbmSearchEthernet_Click(object sender, EventArgs e)
        {
            FormConnectEthernert form = new FormConnectEthernert();
            form.SetDeviceList(listDevice);
            form.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;

            if (form.DialogResult == DialogResult.OK)
            {
                if (Device[0] != null)
                {
                    tsbmSearchEthernet.Enabled = false;
                    tsbmSearch.Enabled = false;
                    tsbmAdd.Enabled = false;
                    connect_status = true;
                    labConnect.BackColor = Color.Orange;
                    Set_lbConnect(labConText_Connecting);
                    pbReadData.Value = 0;
                    SetLabGetlogs(@"");
                    SetLabReadlogs(@"");
                }
            }
            form.Dispose();
        }
        /// <summary>
        /// Same flow for the Add dialog, but it leaves the progress bar and read labels as they
        /// were.
        /// </summary>
        private void tsbmAdd_Click(object sender, EventArgs e)
        {
            FormAddNew form = new FormAddNew();

            form.project = this.project;
            Cursor.Current = Cursors.WaitCursor;
            form.ShowDialog();
            Cursor.Current = Cursors.Default;

            if (form.DialogResult == DialogResult.OK)
            {
                if (Device[0] != null)
                {
                    tsbmSearch.Enabled = false;
                    tsbmSearchEthernet.Enabled = false;
                    tsbmAdd.Enabled = false;
                    connect_status = true;
                    labConnect.BackColor = Color.Orange;
                    Set_lbConnect(labConText_Connecting);
                }
            }
            form.Dispose();
        }
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


        /// <summary>
        /// Toggles a read. Starting aborts the poll first, because both threads use master and
        /// serialPort and ReadDataToCSV waits for the poll to end. Stopping aborts the reader, then
        /// closes the port and the CSV writer before the poll restarts, so the restarted poll can
        /// open the port again and the partly written file is flushed.
        /// </summary>
        private void btGetlog_Click(object sender, EventArgs e)
        {
            if (blogging == false)
            {
                tsbmDisconnect.Enabled = false;
                blogging = true;
                threadConnectStatus.Abort();
                btGetlog.Text = btStartAbortText;
                StartLog();
            }
            else
            {
                tsbmDisconnect.Enabled = true;
                blogging = false;
                threadStratLog.Abort();
                if (serialPort != null)
                    serialPort.Close();
                if (log_txt != null)
                    log_txt.Close();
                btGetlog.Text = btGetlogText;
                Connect_Status();
            }
        }
        /// <summary>
        /// Replacing Device with a fresh array of seven nulls is what disconnects: the poll's next
        /// pass sees Device[0] as null, shows Disconnected on red and disables Get Log. The labels
        /// are reset directly here because this runs on the UI thread.
        /// </summary>
        private void tsbmDisconnect_Click(object sender, EventArgs e)
        {
            if (Device != null && Device[0] != null)
                Device = new string[7];
            tsbmDisconnect.Enabled = false;
            tsbmSearch.Enabled = true;
            tsbmSearchEthernet.Enabled = true;
            tsbmAdd.Enabled = true;
            connect_status = false;
            labName.Text = "Module Name :";
            labSlvID.Text = "Slave ID/IP :";
            pbReadData.Value = 0;
            SetLabGetlogs(@"");
            SetLabReadlogs(@"");
        }
        #endregion
        /// <summary>
        /// Starts a new reader thread on each call; threadStratLog is overwritten with the newest
        /// one.
        /// </summary>
        public void StartLog()
        {
            threadStratLog = new Thread(this.ReadDataToCSV);
            threadStratLog.Start();
        }
        /// <summary>
        /// Starts a new poll thread on each call; it is called at load, after a stopped read and at
        /// the end of ReadDataToCSV.
        /// </summary>
        public void Connect_Status()
        {
            threadConnectStatus = new Thread(this.ConnectStatusCheck);
            threadConnectStatus.Start();
        }
        #region private function
        
        /// <summary>
        /// Loops until it is aborted. Each pass replaces serialPort with a new port object and
        /// disposes the last master. With no module chosen, it shows Disconnected and waits 5 s.
        /// Otherwise it waits 1 s and opens a fresh connection. On success, it shows the module
        /// name, the ID or IP, and Connected on green, and enables Get Log. A failure adds to
        /// connect_error_count and restarts the loop at once.
        /// </summary>
        private void ConnectStatusCheck()
        {
            while (true)
            {
                serialPort = new SerialPort();

                if (master != null)
                    master.Dispose();

                if (Device[0] == null)
                {
                    SetBtConnEnable(false);
                    Set_lbConnect(labConText_DisConnect);
                    labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                    Thread.Sleep(5000);
                }
                else
                {
                    // This pause sets the rate of checks while a module is chosen: about one per
                    // second plus the connect time.
                    Thread.Sleep(1000);
                    master = null;
                    // TCP checks keep this unit ID of 1; serial checks replace it with the parsed
                    // ID.
                    byte SlvID = 1;
                    string DeviceName = Device[0];

                    if (Device[1] == @"TCP")
                    {
                        // A new TcpClient on each pass; the TCP check only needs a connection to
                        // open on port 502 and reads no register.
                        var client = new TcpClient();

                        IAsyncResult result = client.BeginConnect(Device[2], 502, null,null);
                        // Waits at most 5 s; a connect still pending after that is treated as a
                        // failure by the test below.
                        result.AsyncWaitHandle.WaitOne(5000, true);

                        // A failed attempt, timed out or refused, does not change the status at
                        // once. Only the fifth failure in a row turns it to Disconnected, then the
                        // count restarts from zero, so single dropped polls do not make the label
                        // flicker.
                        if (!result.IsCompleted || !client.Connected)
                        {
                            client.Close();
                            connect_error_count++;
                            if (connect_error_count == 5)
                            {
                                connect_error_count = 0;
                                connect_status = false;
                                Set_lbConnect(labConText_DisConnect);
                                labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                                SetBtConnEnable(false);
                            }
                            continue;
                        }

                        // The master wraps the connected client; on TCP, a read would time out
                        // after 5 s with no retry. The next pass disposes it at the top of the
                        // loop.
                        master = ModbusIpMaster.CreateIp(client);
                        master.Transport.Retries = 0;
                        master.Transport.ReadTimeout = 5000;
                    }
                    else
                    {
                        try
                        {
                            if (serialPort.IsOpen) serialPort.Close();
                            // Device[2] is parsed as hex from its fourth character on; for
                            // example, a remainder of "1F" gives slave ID 31. A string that does
                            // not parse throws into the catch and counts as a failure.
                            string str = Device[2].Substring(3);
                            SlvID = Convert.ToByte(Convert.ToInt32(str, 16));
                            serialPort = new SerialPort();
                            serialPort.PortName = Device[1];
                            // Baud rate and data bits are converted from text. Any parity text
                            // other than None or Odd means Even, and any stop-bit text other than
                            // One means Two.
                            serialPort.BaudRate = Convert.ToInt32(Device[3]);
                            string str_p = Device[4];
                            if (str_p == @"None") serialPort.Parity = System.IO.Ports.Parity.None;
                            else if (str_p == @"Odd") serialPort.Parity = System.IO.Ports.Parity.Odd;
                            else serialPort.Parity = System.IO.Ports.Parity.Even;
                            serialPort.DataBits = Convert.ToInt32(Device[5]);
                            string str_sb = Device[6];
                            if (str_sb == @"One") serialPort.StopBits = System.IO.Ports.StopBits.One;
                            else serialPort.StopBits = System.IO.Ports.StopBits.Two;
                            if (serialPort.IsOpen) serialPort.Close();
                            while (!serialPort.IsOpen) serialPort.Open();
                            master = ModbusSerialMaster.CreateRtu(serialPort);
                            master.Transport.Retries = 0;
                            // Serial reads wait 300 ms with no retry.
                            master.Transport.ReadTimeout = 300;
                            // Probe read of five holding registers from 480; the values are
                            // dropped, and only whether the read throws matters.
                            master.ReadHoldingRegisters(SlvID, 480, 5);
                        }
                        catch (Exception)
                        {
                            // Any exception above lands here: a bad setting, a missing or busy
                            // port, or no answer. The port is closed so the next pass can reopen
                            // it.
                            if (master != null)
                                master.Dispose();
                            if (serialPort.IsOpen)
                                serialPort.Close();
                            connect_error_count++;
                            if (connect_error_count == 5)
                            {
                                connect_error_count = 0;
                                connect_status = false;
                                Set_lbConnect(labConText_DisConnect);
                                labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Red));
                                SetBtConnEnable(false);
                            }
                            continue;
                        }
                    }
                    // Reached only after a working connection; the ID label shows the IP for TCP
                    // and the decimal slave ID for serial.
                    SetDevName_Text(DeviceName);
                    if (Device[1] == @"TCP")
                        SetSlvID_Text_String(Device[2]);
                    else
                        SetSlvID_Text(SlvID);
                    connect_status = true;
                    Set_lbConnect(labConText_Connect);
                    labConnect.Invoke(new Action(() => labConnect.BackColor = Color.Green));
                    SetBtConnEnable(true);
                }
            }
        }
        /// <summary>
        /// Reads every stored record once, writes the records to a new CSV file under the log
        /// folder, and then opens the file. The TCP branch reads records with 8 or 4 channels,
        /// taking 11 or 7 registers each from 0x1000, and scales them by channel type. The serial
        /// branch reads 16-channel records of 18 registers from base_data and divides the values by
        /// 1000. Progress goes to the bar and the label after each block, and failures are
        /// swallowed. When it returns, it clears blogging and restarts the poll.
        /// </summary>
        private void ReadDataToCSV()
        {
            // Sixteen slots, enough for the serial branch's 16 channels; the TCP branch fills only
            // the first eight or four.
            double[] data = new double[16];

            // Shows "0/0" until the count is known.
            SetDataCount(0, 0);
            // The status poll is aborted before this thread starts; once it has ended, master and
            // serialPort are rebuilt here and not shared with it.
            threadConnectStatus.Join();
            master = null;
            serialPort = null;

            // SlvID stays 1 on TCP; the serial branch parses it from Device[2].
            byte SlvID = 1;
            string DeviceName = Device[0];

            if (Device[1] == @"TCP")
            {
                // Fresh connection for the read, on port 502 with a 5 s wait, as in the poll.
                var client = new TcpClient();
                IAsyncResult result = client.BeginConnect(Device[2], 502, null, null);
                result.AsyncWaitHandle.WaitOne(5000, true);

                // A connect still pending after 5 s is closed; a failed connect makes the reads
                // below fail into the catches, so no file is written.
                if (!result.IsCompleted)
                {
                    client.Close();
                }

                try
                {
                    master = ModbusIpMaster.CreateIp(client);
                    master.Transport.Retries = 0;
                    master.Transport.ReadTimeout = 5000;

                    ushort[] wValue = new ushort[2];
                    ushort[] regRead= new ushort[2];

                    // Stays 0 if the count read fails, which skips the whole read.
                    long dataCount =0;

                    try 
                    {
                        wValue= master.ReadHoldingRegisters(SlvID, base_x, 2);
                        // Low word first; the uint cast keeps a count with the top bit set
                        // positive. For example, words {20, 0} give 20 records.
                        dataCount = (uint)((wValue[1] << 16) | wValue[0]);
                    }
                    catch (Exception)
                    {
                    }

                    if (dataCount > 0)
                    {
                        SetLabGetlogs("Reading Data: ");

                        ushort[] wValue_2 = new ushort[2];
                        wValue_2[0] = regRead[0];
                        wValue_2[1] = regRead[1];
                        // Writes regRead, still two zeros, to holding registers 872 and 873 before
                        // the first record read; the same write is repeated after the header.
                        master.WriteMultipleRegisters(SlvID, 872, wValue_2);

                        // ==========通道訊號值===========
                        ushort[] wData = master.ReadInputRegisters(SlvID, 0x1000, 11);
                        // wData holds the first record, read here only for its timestamp, which
                        // names the file.
                        double time_sec = 0;
                        double ms = 0;
                        // Seconds are a 32-bit value, low word then high word, followed by the
                        // millisecond part: registers 8 to 10 of an ET-2217CI record, 4 to 6 of
                        // a four-channel one. For example, low 0x5F00 and high 0x0001 give
                        // 65536 + 24320 = 89856 seconds.
                        int at = DeviceName == "ET-2217CI" ? 8 : 4;
                        time_sec = wData[at + 1] * 65536 + wData[at];
                        ms = wData[at + 2];
                        DateTime start = new DateTime(1970, 1, 1);
                        // The epoch is moved 8 hours only for the file name; the rows below
                        // convert record times from the unshifted epoch. For example, 89856 s
                        // names the file with 19700102_085736, while a row with the same time
                        // shows 1970/01/02 00:57:36.
                        start = start.AddHours(8);
                        DateTime dt = start.AddSeconds(time_sec);
                        // The name is the module name, then the first record's time, then its
                        // milliseconds; for example, ms 250 adds "_250" to the end.
                        string filename = Device[0] + @"_" + dt.ToString("yyyyMMdd_HHmmss") + @"_" + ms;
                        int cout = 0;
                        // If the name is taken, the first free suffix is used: with name.csv and
                        // name_1.csv present, the file becomes name_2.csv.
                        if (System.IO.File.Exists(app.Path + "\\log\\" + filename + ".csv"))
                        {
                            do
                            {
                                cout++;
                            } while (System.IO.File.Exists(app.Path + "\\log\\" + filename + "_" + cout.ToString() + ".csv"));
                            path_csv = app.Path + "\\log\\" + filename + "_" + cout.ToString() + ".csv";
                            log_txt = new StreamWriter(path_csv);
                        }
                        else
                        {
                            path_csv = app.Path + "\\log\\" + filename + ".csv";
                            log_txt = new StreamWriter(path_csv);
                        }

                        // ==========輸出檔頭===========
                        ushort[] utType = new ushort[8];
                        // ET-2217CI has eight type registers. Other modules read four into the
                        // first four slots and leave the rest at 0, which gets no header text.
                        if (DeviceName == "ET-2217CI")
                            utType = master.ReadInputRegisters(SlvID, 0x00D4, 8);
                        else
                            master.ReadInputRegisters(SlvID, 0x00D4, 4).CopyTo(utType, 0);

                        // Entries stay null for types 11, 12 and any unlisted type, and a null
                        // concatenates as empty, so that header column is blank.
                        string[] strUnitType = new string[8];
                        // gainValue, ofsetValue and bOutResultForChange are declared outside the
                        // record loops. Types 11, 12 and any unlisted type leave them as the
                        // previous channel set them, which is 0.0 and false before any channel has
                        // set them.
                        double gainValue = 0.0;
                        double ofsetValue = 0.0;

                        bool bOutResultForChange = false;
                        for (int i = 0; i < 8; i++)
                        {
                            // Types 5, 8, 9 and 10 are headed as volts; types 6, 7, 13 and 26 are
                            // headed as milliamps.
                            switch (utType[i])
                            {
                                case 5:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(V)"; break;
                                case 6:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(mA)"; break;
                                case 7:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(mA)"; break;
                                case 8:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(V)"; break;
                                case 9:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(V)"; break;
                                case 10:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(V)"; break;
                                case 13:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(mA)"; break;
                                case 26:
                                    strUnitType[i] = @"Channel" + i.ToString() + @"(mA)"; break;
                                case 11:
                                    break;
                                case 12:
                                    break;
                                default:
                                    break;
                            }
                        }

                        if (DeviceName == "ET-2217CI")
                        {
                            log_txt.WriteLine(@"Date,Time," + strUnitType[0] + "," + strUnitType[1] + "," + strUnitType[2] + "," + strUnitType[3] + "," + strUnitType[4] + "," + strUnitType[5] + "," + strUnitType[6] + "," + strUnitType[7]);
                        }
                        else
                        {
                            log_txt.WriteLine(@"Date,Time," + strUnitType[0] + "," + strUnitType[1] + "," + strUnitType[2] + "," + strUnitType[3]);
                        }

                        master.WriteMultipleRegisters(SlvID, 872, wValue_2);

                        #region mode

                        // Coil 0x008C chooses the scaling: when it is false, each channel uses the
                        // gain and offset of its type; when it is true, raw values are divided by
                        // 1000.
                        bool[] bValue = master.ReadCoils(SlvID, 0x008C, 1);

                        if (DeviceName == "ET-2217CI")
                        {
                            // The progress maximum is the record count.
                            ProgressBarSetMax(dataCount);
                            // Sets the bar back to zero; each block below then adds one Step.
                            ProgressBarRefresh();
                            
                            // Each pass reads one block of eight records, the last block only the
                            // records left. For 20 records, t takes the values 0, 8 and 16, so all
                            // 20 records are written.
                            for (long t = 0; t < dataCount; t += 8)
                            {
                                // A block that fails is skipped without rows, but the bar and the
                                // count below still advance.
                                try
                                {
                                    // 11 registers per record, so 88 for a full block of eight;
                                    // the last block asks only for what is left, for example 44
                                    // registers for four records.
                                    ushort[] wRecords = master.ReadInputRegisters(SlvID, 0x1000, (ushort)(11 * Math.Min(8, dataCount - t)));
                                    // Number of records actually returned, at 11 registers each.
                                    for (int j = 0; j < wRecords.Length / 11; j++)
                                    {
                                        for (int i = 0; i < 8; i++)
                                        {
                                            if (bValue[0] == false)
                                            {
                                                // Type 7 is the only type with an offset: raw 16384
                                                // gives 16384 × 0.00024414 + 4 = 7.99998976, rounded
                                                // to 8. Types 7 and 26 skip the sign test and read
                                                // raw values as unsigned.
                                                switch (utType[i])
                                                {
                                                    case 5: // 0.00076296
                                                        gainValue = 0.00076296; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 6: // 0.00061036
                                                        gainValue = 0.00061036; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 7: // 0.00024414
                                                        gainValue = 0.00024414; ofsetValue = 4; bOutResultForChange = false; break;
                                                    case 8: // 0.00030518
                                                        gainValue = 0.00030518; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 9: // 0.00015259
                                                        gainValue = 0.00015259; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 10: // 0.000030518
                                                        gainValue = 0.000030518; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 13: // 0.00061036
                                                        gainValue = 0.00061036; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 26: // 0.00030518
                                                        gainValue = 0.00030518; ofsetValue = 0; bOutResultForChange = false; break;
                                                    case 11:
                                                        break;
                                                    case 12:
                                                        break;
                                                }
                                                if (bOutResultForChange)
                                                {
                                                    // Raw values up to 0x7FFF are read as positive;
                                                    // others as two's complement negatives, distance
                                                    // from 0x10000. For example, 0xFFF0 with gain
                                                    // 0.00076296 gives -(16 × 0.00076296) = -0.012.
                                                    if (wRecords[j*11+i] < 0x8000)
                                                        data[i] = Math.Round((double)(wRecords[j * 11 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                    else
                                                        data[i] = -Math.Round((double)(0x10000 - wRecords[j * 11 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                }
                                                else
                                                {
                                                    data[i] = Math.Round((double)(wRecords[j * 11 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                }
                                            }
                                            else
                                            {
                                                // No gain in this mode: 1500 becomes 1.5, and 0xFC18
                                                // becomes -1.
                                                if (wRecords[j * 11 + i] < 0x8000)
                                                    data[i] = (double)(wRecords[j * 11 + i]) / 1000;
                                                else
                                                    data[i] = -(double)(0x10000 - wRecords[j * 11 + i]) / 1000;
                                            }
                                        }

                                        time_sec = wRecords[9 + j * 11] * 65536 + wRecords[8 + j * 11];
                                        ms = wRecords[10 + j * 11];
                                        start = new DateTime(1970, 1, 1);
                                        dt = start.AddSeconds(time_sec);

                                        // Each row holds the date, then the time joined by "_" to
                                        // the milliseconds, for example "1970/01/02,00:57:36_250",
                                        // then the eight values.
                                        log_txt.WriteLine(dt.ToString("yyyy/MM/dd") + "," + dt.ToString("HH:mm:ss") + @"_" + ms + @"," + data[0] + "," + data[1] + "," + data[2] + "," + data[3] + "," + data[4] + "," + data[5] + "," + data[6] + "," + data[7]);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                SetBar();
                                // t + 8, or the count after the last block, is the number of
                                // records read so far; SetDataCount turns it into the "n/total" label.
                                SetDataCount(Math.Min(t + 8, dataCount), dataCount);
                            }
                        }
                        else
                        {
                            // Same steps as the ET-2217CI path, with 7 registers per record and
                            // four channels; for 20 records, the requests are 56, 56 and 28
                            // registers.
                            ProgressBarSetMax(dataCount);
                            ProgressBarRefresh();

                            for (long t = 0; t < dataCount; t += 8)
                            {
                                try
                                {
                                    ushort[] wValue_ = master.ReadInputRegisters(SlvID, 0x1000, (ushort)(7 * Math.Min(8, dataCount - t)));
                                    for (int j = 0; j < wValue_.Length / 7; j++)
                                    {
                                        for (int i = 0; i < 4; i++)
                                        {
                                            if (bValue[0] == false)
                                            {
                                                switch (utType[i])
                                                {
                                                    case 5: // 0.00076296
                                                        gainValue = 0.00076296; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 6: // 0.00061036
                                                        gainValue = 0.00061036; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 7: // 0.00024414
                                                        gainValue = 0.00024414; ofsetValue = 4; bOutResultForChange = false; break;
                                                    case 8: // 0.00030518
                                                        gainValue = 0.00030518; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 9: // 0.00015259
                                                        gainValue = 0.00015259; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 10: // 0.000030518
                                                        gainValue = 0.000030518; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 13: // 0.00061036
                                                        gainValue = 0.00061036; ofsetValue = 0; bOutResultForChange = true; break;
                                                    case 26: // 0.00030518
                                                        gainValue = 0.00030518; ofsetValue = 0; bOutResultForChange = false; break;
                                                    case 11:
                                                        break;
                                                    case 12:
                                                        break;
                                                }
                                                if (bOutResultForChange)
                                                {
                                                    if (wValue_[j * 7 + i] < 0x8000)
                                                        data[i] = Math.Round((double)(wValue_[j * 7 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                    else
                                                        data[i] = -Math.Round((double)(0x10000 - wValue_[j * 7 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                }
                                                else
                                                {
                                                    data[i] = Math.Round((double)(wValue_[j * 7 + i]) * gainValue + ofsetValue, 3, MidpointRounding.AwayFromZero);
                                                }
                                            }
                                            else
                                            {
                                                if (wValue_[j * 7 + i] < 0x8000)
                                                    data[i] = (double)(wValue_[j * 7 + i]) / 1000;
                                                else
                                                    data[i] = -(double)(0x10000 - wValue_[j * 7 + i]) / 1000;
                                            }
                                        }
                                        time_sec = wValue_[5 + j * 7] * 65536 + wValue_[4 + j * 7];
                                        ms = wValue_[6 + j * 7];
                                        start = new DateTime(1970, 1, 1);
                                        dt = start.AddSeconds(time_sec);
                                        // Rows carry the four channel values.
                                        log_txt.WriteLine(dt.ToString("yyyy/MM/dd") + "," + dt.ToString("HH:mm:ss") + @"_" + ms + @"," + data[0] + "," + data[1] + "," + data[2] + "," + data[3]);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                SetBar();
                                SetDataCount(Math.Min(t + 8, dataCount), dataCount);
                            }
                        }
                        #endregion
                        // Closing flushes the file before Process.Start opens it with the program
                        // that the system associates with .csv files.
                        log_txt.Close();
                        Process.Start(path_csv);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // Same settings parsing as in the poll thread, with errors swallowed.
                    string str = Device[2].Substring(3);
                    SlvID = Convert.ToByte(Convert.ToInt32(str, 16));
                    serialPort = new SerialPort();
                    serialPort.PortName = Device[1];
                    serialPort.BaudRate = Convert.ToInt32(Device[3]);
                    string str_p = Device[4];
                    if (str_p == "None")
                        serialPort.Parity = System.IO.Ports.Parity.None;
                    else if (str_p == "Odd")
                        serialPort.Parity = System.IO.Ports.Parity.Odd;
                    else
                        serialPort.Parity = System.IO.Ports.Parity.Even;

                    serialPort.DataBits = Convert.ToInt32(Device[5]);
                    string str_sb = Device[6];
                    if (str_sb == "One")
                        serialPort.StopBits = System.IO.Ports.StopBits.One;
                    else
                        serialPort.StopBits = System.IO.Ports.StopBits.Two;

                    if (serialPort.IsOpen) serialPort.Close();

                    while (!serialPort.IsOpen)
                        serialPort.Open();
                }
                catch (Exception)
                {
                }

                // Serial reads wait 300 ms with no retry, as in the poll.
                master = ModbusSerialMaster.CreateRtu(serialPort);
                master.Transport.Retries = 0;
                master.Transport.ReadTimeout = 300;

                #region get log

                try
                {
                    /////////////////////////////////
                    /// get log count
                    /////////////////////////////////
                    ushort[] wValue = new ushort[2];
                    ushort[] wValueStart = new ushort[2];
                    Int64 dataCount = 0;

                    bool[] bValue = new bool[1];
                    // Coil 282 sets the word order of two-word values: false means low word first,
                    // true means high word first. Words {1, 0} read as 1 when it is false and as
                    // 65536 when it is true.
                    bValue = master.ReadCoils(SlvID, 282, 1);
                    try
                    {
                        wValue = master.ReadHoldingRegisters(SlvID, base_x, 2);
                        wValueStart = master.ReadHoldingRegisters(SlvID, base_x2, 2);

                        // The count is the end value minus the start value. For example, with the
                        // coil false, end words {50, 0} and start words {30, 0} give 20 records.
                        if (bValue[0] == false)
                            dataCount = (uint)(((wValue[1] << 16) | wValue[0]) - ((wValueStart[1] << 16) | wValueStart[0]));
                        else
                            dataCount = (uint)(((wValue[0] << 16) | wValue[1]) - ((wValueStart[0] << 16) | wValueStart[1]));
                    }
                    catch (Exception) { }


                    /////////////////////////////////
                    /// get log
                    /////////////////////////////////
                    if (dataCount > 0)
                    {

                        SetLabGetlogs("Reading Data: ");
                        ushort[] wValue_ = new ushort[2];
                        // The start value is written back to holding registers 872 and 873 before
                        // the first read, and again after the header.
                        wValue_[0] = wValueStart[0];
                        wValue_[1] = wValueStart[1];
                        master.WriteMultipleRegisters(SlvID, 872, wValue_);

                        // ==========Get the first time of logdata===========
                        ushort[] wData = master.ReadInputRegisters(SlvID, base_data, 18);
                        //read the time of first logdata
                        double time_sec = 0;
                        // The time words are registers 16 and 17 of the 18-register record,
                        // ordered by coil 282; for example, words {0x5F00, 0x0001} at 16 and 17
                        // give 89856 s when the coil is false.
                        if (bValue[0] == false)
                            time_sec = wData[17] * 65536 + wData[16];
                        else
                            time_sec = wData[17] + wData[16] * 65536;
                        DateTime start = new DateTime(1970, 1, 1);
                        // 8-hour shift for the file name only, as in the TCP branch; this name has
                        // no milliseconds part.
                        start = start.AddHours(8);
                        DateTime dt = start.AddSeconds(time_sec);
                        string filename = Device[0] + @"_" + dt.ToString("yyyyMMdd_HHmmss");
                        int cout = 0;
                        // Same free-suffix search as in the TCP branch.
                        if (System.IO.File.Exists(app.Path + "\\log\\" + filename + ".csv"))
                        {
                            do
                            {
                                cout++;
                            } while (System.IO.File.Exists(app.Path + "\\log\\" + filename + "_" + cout.ToString() + ".csv"));
                            path_csv = app.Path + "\\log\\" + filename + "_" + cout.ToString() + ".csv";
                            log_txt = new StreamWriter(path_csv);
                        }
                        else
                        {
                            path_csv = app.Path + "\\log\\" + filename + ".csv";
                            log_txt = new StreamWriter(path_csv);
                        }

                        // ==========write the table===========
                        log_txt.WriteLine("Date,Time,ch0,ch1,ch2,ch3,ch4,ch5,ch6,ch7,ch8,ch9,ch10,ch11,ch12,ch13,ch14,ch15");

                        // The progress maximum is the record count.
                        ProgressBarSetMax(dataCount);
                        ProgressBarRefresh();

                        master.WriteMultipleRegisters(SlvID, 872, wValue_);

                        // Each pass reads six records (108 registers), the last pass only the
                        // records left. For 20 records, t takes the values 0, 6, 12 and 18, so all
                        // 20 records are written.
                        for (Int64 t = 0; t < dataCount; t += 6)
                        {
                            try
                            {
                                // 18 registers per record; for 20 records, the requests are 108,
                                // 108, 108 and 36 registers.
                                wData = master.ReadInputRegisters(SlvID, base_data, (ushort)(18 * Math.Min(6, dataCount - t)));

                                // Number of records actually returned: 18 registers each, 16
                                // values then two time words.
                                for (int j = 0; j < wData.Length / 18; j++)
                                {
                                    for (int i = 0; i < 16; i++)
                                    {
                                        // Same sign rule as the TCP branch, scaled by 1/1000 with
                                        // no rounding. For example, 1234 gives 1.234 and 0xFFFF
                                        // gives -0.001.
                                        if (wData[j * 18 + i] < 0x8000)
                                            data[i] = (double)(wData[j * 18 + i]) / 1000;
                                        else
                                            data[i] = -((double)(0x10000 - wData[j * 18 + i]) / 1000);
                                    }
                                    if (bValue[0] == false)
                                        time_sec = wData[17 + j * 18] * 65536 + wData[16 + j * 18];
                                    else
                                        time_sec = wData[16 + j * 18] * 65536 + wData[17 + j * 18];
                                    start = new DateTime(1970, 1, 1);
                                    dt = start.AddSeconds(time_sec);

                                    // These rows have 16 values and, unlike the TCP branch, no
                                    // milliseconds.
                                    log_txt.WriteLine(dt.ToString("yyyy/MM/dd") + "," + dt.ToString("HH:mm:ss") + @"," + data[0] + "," + data[1] + "," + data[2] + "," + data[3] + "," + data[4] + "," + data[5] + "," + data[6] + "," + data[7] + "," + data[8] + "," + data[9] + "," + data[10] + "," + data[11] + "," + data[12] + "," + data[13] + "," + data[14] + "," + data[15]);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Advances the bar by one Step of 8 per block of six records; the bar
                            // stops at its maximum.
                            SetBar();
                            SetDataCount(Math.Min(t + 6, dataCount), dataCount); //進度條
                        }
                        // Closed and opened the same way as in the TCP branch.
                        log_txt.Close();
                        Process.Start(path_csv);
                    }
                }
                catch (Exception)
                {
                }
                #endregion
                // Releases the port before the poll restarts, so the poll can open it again.
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
            }

            // Reached after either branch. tsbmDisconnect is left as the start click set it, and
            // tsbmConnect_Click recomputes it the next time the Connect menu is clicked.
            blogging = false;
            SetBtText(btGetlogText);
            // Restarts the poll, which was aborted when the read began.
            Connect_Status();
        }
        #endregion
    }
}
