/*
 * These tests open real forms, set their controls and call their handlers by name through Ui,
 * against ModuleStandIn, whose argument string such as "--slave 1 10" or "--records 20" shapes
 * what the module answers. ConnectedMain is the shared setup that yields a FormMain already
 * connected through the COM search dialog. FormMain.Device is static, so every connect and every
 * test writes to the same array. Tests that keep a FormMain stop its threads and dispose it in
 * finally, because polling and log reading run on threads of their own.
 */
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace M7017MC16_Utility_20200814.Tests
{
    /// <summary>
    /// Search, connect, poll and log reading over a COM port, against the module stand-in on a
    /// pseudo-terminal.
    /// </summary>
    public class ComTests
    {
        /// <summary>Opens the main window and connects it through its Search (COM) item.</summary>
        internal static FormMain ConnectedMain()
        {
            return Ui.ConnectedMain<FormConnect>("tsbmSearch_Click", dialog =>
            {
                Ui.Get<ComboBox>(dialog, "cmbPorts").SelectedItem = ModuleStandIn.Port;
                Ui.Call(dialog, "btSearch_Click");
            });
        }

        [Fact]
        public void SearchListsTheModulesInAddressOrderConnectsTheCheckedOneAndAnEmptyRangeShowsNoNewDevice()
        {
            // With no usable port, Search finds nothing.
            using (FormConnect none = new FormConnect())
            {
                // With the port list cleared, Search has no port to probe, so the device list
                // stays empty. An empty address range, by contrast, shows "No New Device".
                none.Show();
                Ui.Get<ComboBox>(none, "cmbPorts").Items.Clear();
                Ui.Call(none, "btSearch_Click");
                Assert.Empty(Ui.Get<CheckedListBox>(none, "cbCOMDev").Items);
            }
            using (new ModuleStandIn("--slave 1 10"))
            using (FormConnect dialog = new FormConnect())
            {
                dialog.Show();
                ComboBox ports = Ui.Get<ComboBox>(dialog, "cmbPorts");
                Assert.Contains(ModuleStandIn.Port, ports.Items.Cast<string>());
                ports.SelectedItem = ModuleStandIn.Port;
                // Nobody answers at slaves 4 and 5.
                Ui.Get<TextBox>(dialog, "tbSearchStart").Text = "4";
                Ui.Get<TextBox>(dialog, "tbSearchEnd").Text = "5";
                Ui.Call(dialog, "btSearch_Click");
                CheckedListBox list = Ui.Get<CheckedListBox>(dialog, "cbCOMDev");
                Assert.Equal(new[] { "No New Device" }, list.Items.Cast<string>());

                // Slave 10 echoes its address as 0A; the firmware 2.0 keeps its trailing zero.
                Ui.Get<TextBox>(dialog, "tbSearchStart").Text = "1";
                Ui.Get<TextBox>(dialog, "tbSearchEnd").Text = "10";
                Ui.Call(dialog, "btSearch_Click");
                Assert.Equal(new[] { "M-7017mC-16 (/dev/ttyUSB0, Slave=1, Firmware=2.0)", "M-7017mC-16 (/dev/ttyUSB0, Slave=10, Firmware=2.0)" }, list.Items.Cast<string>());
                // Only the last module found stays checked, until a person picks and checks another.
                Assert.Equal(new[] { 1 }, list.CheckedIndices.Cast<int>());
                list.SelectedIndex = 0;
                list.SetItemChecked(0, true);
                Assert.Equal(new[] { 0 }, list.CheckedIndices.Cast<int>());
                // Device is reset to seven empty entries so that the assertion sees only what
                // btAdd_Click writes. Index 2 holds the slave as Slv plus two digits, so slave 1
                // becomes Slv01.
                FormMain.Device = new string[7];
                Ui.Call(dialog, "btAdd_Click");
                Assert.Equal("Slv01", FormMain.Device[2]);
            }
        }

        [Fact]
        public void ConnectPollsTheModuleAndTheFifthFailedPollShowsDisconnected()
        {
            FormMain form;
            using (new ModuleStandIn(""))
            {
                form = ConnectedMain();
                // Device holds, in order, the module name, port, slave tag, baud rate, parity,
                // data bits and stop bits of the connection.
                Assert.Equal(new[] { "7017mC-16", ModuleStandIn.Port, "Slv01", "9600", "None", "8", "One" }, FormMain.Device);
                Assert.Equal("Module Name :7017mC-16", Ui.Get<Label>(form, "labName").Text);
                Assert.Equal("Slave ID/IP :1", Ui.Get<Label>(form, "labSlvID").Text);
                Assert.Equal("Connected", Ui.Get<Label>(form, "labConnect").Text);
            }
            try
            {
                Assert.True(Ui.TurnsDisconnected(form, 20000));
            }
            finally
            {
                Ui.StopThreads(form);
                form.Dispose();
            }
        }

        [Fact]
        public void GetLogDataWritesEveryRecordInBlocksOfSixAndASecondReadAddsASuffix()
        {
            using (new ModuleStandIn("--records 20"))
            {
                FormMain form = ConnectedMain();
                try
                {
                    // Earlier logs for this module name are cleared first, so the first read gets
                    // the plain file name and the second gets the _1 suffix.
                    Ui.ClearLog("7017mC-16");
                    string first = Ui.ReadLog(form);
                    Assert.Equal("7017mC-16_20200913_202640.csv", Path.GetFileName(first));
                    string[] rows = File.ReadAllLines(first);
                    Assert.Equal("Date,Time,ch0,ch1,ch2,ch3,ch4,ch5,ch6,ch7,ch8,ch9,ch10,ch11,ch12,ch13,ch14,ch15", rows[0]);
                    // 20 records: blocks at 0, 6, 12 and 18 give all 20 rows.
                    Assert.Equal(21, rows.Length);
                    Assert.Equal("2020/09/13,12:26:40,-0.001,0.007,0.014,0.021,0.028,0.035,0.042,0.049,0.056,0.063,0.07,0.077,0.084,0.091,0.098,0.105", rows[1]);
                    Assert.StartsWith("2020/09/13,12:26:59,-0.02,1.907,1.914,", rows[20]);
                    // lablogs shows the records read over the records the module holds.
                    Assert.Equal("20/20", Ui.Get<Label>(form, "lablogs").Text);

                    Assert.Equal("7017mC-16_20200913_202640_1.csv", Path.GetFileName(Ui.ReadLog(form)));
                }
                finally
                {
                    Ui.StopThreads(form);
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void StopAbortsTheReadClosesPortAndFileAndRestartsThePoll()
        {
            // The larger record count and the pace setting keep the read in progress long enough
            // for Stop to be pressed partway through.
            using (new ModuleStandIn("--records 200 --pace 100"))
            {
                FormMain form = ConnectedMain();
                try
                {
                    Button getLog = Ui.Get<Button>(form, "btGetlog");
                    Ui.Call(form, "btGetlog_Click");
                    Assert.Equal("Stop", getLog.Text);
                    // Disconnect is not offered while reading.
                    Ui.Call(form, "tsbmConnect_Click");
                    Assert.False(Ui.Get<ToolStripMenuItem>(form, "tsbmDisconnect").Enabled);
                    // Waiting until lablogs starts with 12/ means two blocks of six records are
                    // written before Stop is pressed.
                    Assert.True(Ui.Pump(() => Ui.Get<Label>(form, "lablogs").Text.StartsWith("12/"), 10000));
                    // Port, file and thread are taken now, so the checks after Stop look at the
                    // objects that were in use during the read.
                    SerialPort port = Ui.Get<SerialPort>(form, "serialPort");
                    StreamWriter file = Ui.Get<StreamWriter>(form, "log_txt");
                    Thread read = Ui.Get<Thread>(form, "threadStratLog");

                    Ui.Call(form, "btGetlog_Click");
                    // Join returns true only if the reading thread ended within 5000 ms.
                    Assert.True(read.Join(5000));
                    Assert.False(port.IsOpen);
                    // A closed StreamWriter reports a null BaseStream, so this shows that the log
                    // file was closed.
                    Assert.Null(file.BaseStream);
                    Assert.Equal("Get log", getLog.Text);
                    Assert.True(Ui.Get<Thread>(form, "threadConnectStatus").IsAlive);
                }
                finally
                {
                    Ui.StopThreads(form);
                    form.Dispose();
                }
            }
        }
    }
}
