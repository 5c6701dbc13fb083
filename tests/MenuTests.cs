/*
 * Exercises FormMain's other menu items one at a time. For About and Support Modules, a callback
 * is registered with Ui.WhenShown before the handler is called, and it clicks OK so the handler
 * can return. Add reads FormAddNew into FormMain.Device. The Disconnect and closing tests check
 * that the connection and the form's threads wind down. Tests that need a connected window start a
 * serial ModuleStandIn and reuse ComTests.ConnectedMain. The last test runs the form on its own
 * STA thread under Application.Run, so closing it ends a real message loop.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace M7017MC16_Utility_20200814.Tests
{
    /// <summary>The other menu items: About, Support Modules, Add, Disconnect, and closing.</summary>
    public class MenuTests
    {
        [Fact]
        public void AboutAndSupportModulesOpenFromTheMenu()
        {
            using (FormMain form = new FormMain())
            {
                // This is filled inside the callback and stays null if the dialog never appeared,
                // which the Assert then catches.
                string about = null;
                Ui.WhenShown<FormAbout>(dialog =>
                {
                    about = Ui.Get<Label>(dialog, "labProduct").Text + ", " + Ui.Get<Label>(dialog, "labVersion").Text;
                    Ui.Get<Button>(dialog, "btOK").PerformClick();
                });
                Ui.Call(form, "tsbmAbout_Click");
                Assert.Equal("Log Reader, Version 1.0.0.0", about);

                string modules = null;
                Ui.WhenShown<FormSuppurtModules>(dialog =>
                {
                    modules = Ui.Get<Label>(dialog, "labModules").Text;
                    Ui.Get<Button>(dialog, "btOK").PerformClick();
                });
                Ui.Call(form, "supportModules_Click");
                // The label lists one supported module per line, each with its connection kind.
                Assert.Equal("M-7017mC-16 (COM port)\r\nET-2217CI (Ethernet)", modules);
            }
        }

        [Fact]
        public void AddFillsDeviceAndShowsConnectingWhileCancelHandsNothing()
        {
            using (new ModuleStandIn(""))
            using (FormMain form = new FormMain())
            {
                // Device is reset so the cancel case can be checked: Device[0] stays null when the
                // dialog is cancelled.
                FormMain.Device = new string[7];
                Ui.WhenShown<FormAddNew>(dialog => Ui.Get<Button>(dialog, "btCancel").PerformClick());
                Ui.Call(form, "tsbmAdd_Click");
                Assert.Null(FormMain.Device[0]);

                Ui.WhenShown<FormAddNew>(dialog =>
                {
                    Ui.Get<ComboBox>(dialog, "cmbPorts").SelectedItem = ModuleStandIn.Port;
                    // Slave 10 is stored in Device as "Slv0A", its two-digit hex form, 0x0A.
                    Ui.Get<TextBox>(dialog, "tbSlave").Text = "10";
                    Ui.Get<ComboBox>(dialog, "cmbBaud").SelectedItem = "19200";
                    Ui.Get<Button>(dialog, "btAdd").PerformClick();
                });
                Ui.Call(form, "tsbmAdd_Click");
                // Device holds name, port, slave, baud, then parity, data bits and stop bits.
                Assert.Equal(new[] { "M-7017mC-16", ModuleStandIn.Port, "Slv0A", "19200", "None", "8", "One" }, FormMain.Device);
                Label labConnect = Ui.Get<Label>(form, "labConnect");
                // Adding only starts the connection, so the label shows the in-progress state in
                // orange.
                Assert.Equal("Connecting...", labConnect.Text);
                Assert.Equal(Color.Orange, labConnect.BackColor);
            }
        }

        [Fact]
        public void DisconnectClearsTheModuleAndThePollTurnsToDisconnected()
        {
            using (new ModuleStandIn(""))
            {
                FormMain form = ComTests.ConnectedMain();
                try
                {
                    ToolStripMenuItem disconnect = Ui.Get<ToolStripMenuItem>(form, "tsbmDisconnect");
                    // Connect's handler is called before and after the disconnect to read the
                    // Disconnect item's state: enabled while connected, disabled afterwards.
                    Ui.Call(form, "tsbmConnect_Click");
                    Assert.True(disconnect.Enabled);
                    Ui.Call(form, "tsbmDisconnect_Click");
                    Assert.Null(FormMain.Device[0]);
                    Assert.Equal("Module Name :", Ui.Get<Label>(form, "labName").Text);
                    Assert.Equal("Slave ID/IP :", Ui.Get<Label>(form, "labSlvID").Text);
                    Assert.True(Ui.Get<ToolStripMenuItem>(form, "tsbmSearch").Enabled);
                    Assert.True(Ui.Get<ToolStripMenuItem>(form, "tsbmSearchEthernet").Enabled);
                    // Device and the labels clear at once, but the status label changes only
                    // through the poll, hence the 10-second wait.
                    Assert.True(Ui.TurnsDisconnected(form, 10000));
                    Ui.Call(form, "tsbmConnect_Click");
                    Assert.False(disconnect.Enabled);
                }
                finally
                {
                    Ui.StopThreads(form);
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void ClosingTheWindowWhileReadingEndsItsThreadsAndItsMessageLoop()
        {
            // These are captured inside the program thread and joined after it ends, to check that
            // closing also stops the form's threads.
            Thread poll = null, read = null;
            // 200 records with --pace 100 keep reading in progress when the close timer fires.
            using (new ModuleStandIn("--records 200 --pace 100"))
            {
                Thread program = new Thread(() =>
                {
                    FormMain form = ComTests.ConnectedMain();
                    Ui.Call(form, "btGetlog_Click");
                    // Waiting until six records are reported makes sure the reading thread is
                    // running before the window closes.
                    Assert.True(Ui.Pump(() => Ui.Get<Label>(form, "lablogs").Text.StartsWith("6/"), 10000));
                    poll = Ui.Get<Thread>(form, "threadConnectStatus");
                    read = Ui.Get<Thread>(form, "threadStratLog");
                    // A Windows Forms timer ticks on the message loop that Application.Run starts,
                    // so the close happens inside that loop after 200 ms. The timer stops itself
                    // first so it closes only once.
                    System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 };
                    close.Tick += (s, e) => { close.Stop(); form.Close(); };
                    close.Start();
                    Application.Run(form);
                });
                // Windows Forms needs a single-threaded apartment for its controls and message
                // loop.
                program.SetApartmentState(ApartmentState.STA);
                program.Start();
                // Join returns false if Application.Run has not returned within 30 seconds.
                Assert.True(program.Join(30000));
            }
            Assert.True(read.Join(5000));
            Assert.True(poll.Join(5000));
        }
    }
}
