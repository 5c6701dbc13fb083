/*
 * Drives the Ethernet connect dialog and the main window against ModuleStandIn processes started
 * with --tcp. It checks the search list, the Device array handed to FormMain, the connection
 * labels and the CSV log. Search fills the dialog's address range and clicks its search button.
 * ConnectedMain hands Search to Ui.ConnectedMain, so every test that needs a live module starts
 * from a searched and added one. FormMain.Device is static and shared across tests, so a test
 * either resets it first or lets the connect path fill it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace M7017MC16_Utility_20200814.Tests
{
    /// <summary>
    /// Search, connect, poll and log reading over Ethernet, against the module stand-in's Modbus
    /// TCP side on 127.0.0.1.
    /// </summary>
    public class EthernetTests
    {
        static void Search(FormConnectEthernert dialog, string last = "127.0.0.1")
        {
            Ui.Get<TextBox>(dialog, "tbIPStart").Text = "127.0.0.1";
            Ui.Get<TextBox>(dialog, "tbIPEnd").Text = last;
            Ui.Call(dialog, "btSearch_Click");
        }

        /// <summary>Opens the main window and connects it through its Search (Ethernet) item.</summary>
        static FormMain ConnectedMain()
        {
            return Ui.ConnectedMain<FormConnectEthernert>("tsbmSearchEthernet_Click", dialog => Search(dialog));
        }

        [Fact]
        public void SearchListsTheModulesInFormMainsListConnectsTheCheckedOneAndNobodyShowsNoNewDevice()
        {
            // Each item is the module name followed by its IP in brackets, in address order.
            string[] found = { "ET-2217CI (127.0.0.1)", "ET-7217C (127.0.0.2)" };
            List<DeviceProperty> list = new List<DeviceProperty>();
            using (FormConnectEthernert dialog = new FormConnectEthernert())
            {
                dialog.SetDeviceList(list);
                dialog.Show();
                CheckedListBox devices = Ui.Get<CheckedListBox>(dialog, "cbEthDev");
                // No ModuleStandIn is running yet, so this first search finds nothing and the list
                // holds only the placeholder entry.
                Search(dialog, "127.0.0.2");
                Assert.Equal(new[] { "No New Device" }, devices.Items.Cast<string>());
                // Both modules exist only for the length of the search; the using blocks dispose
                // them as soon as Search returns, so the assertions below read what the dialog
                // kept.
                using (new ModuleStandIn("--tcp --name ET-2217CI"))
                using (new ModuleStandIn("--serial= --tcp --ip 127.0.0.2 --name ET-7217C"))
                    Search(dialog, "127.0.0.2");
                Assert.Equal(found, devices.Items.Cast<string>());
                // Only the last module found stays checked, until a person checks another.
                Assert.Equal(new[] { 1 }, devices.CheckedIndices.Cast<int>());
                devices.SetItemChecked(0, true);
                Assert.Equal(new[] { 0 }, devices.CheckedIndices.Cast<int>());
                // Device is reset to seven empty slots so the next assertion sees only what
                // btAdd_Click wrote. The checked item, index 0, is the one added, not the last one
                // found.
                FormMain.Device = new string[7];
                Ui.Call(dialog, "btAdd_Click");
                Assert.Equal(new[] { "ET-2217CI", "TCP", "127.0.0.1" }, FormMain.Device.Take(3));
            }
            // The list passed through SetDeviceList still holds both modules after the dialog is
            // disposed, so a new dialog given the same list shows them without searching.
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, list.Select(devP => devP.IP));
            using (FormConnectEthernert again = new FormConnectEthernert())
            {
                again.SetDeviceList(list);
                again.Show();
                Assert.Equal(found, Ui.Get<CheckedListBox>(again, "cbEthDev").Items.Cast<string>());
            }
        }

        [Fact]
        public void ConnectPollsTheModuleAtItsIpAndTheFifthRefusedPollShowsDisconnected()
        {
            FormMain form;
            // The module runs only while connecting and checking the labels; leaving this block
            // stops it, so every later poll is refused.
            using (new ModuleStandIn("--tcp"))
            {
                form = ConnectedMain();
                Assert.Equal(new[] { "ET-2217CI", "TCP", "127.0.0.1" }, FormMain.Device.Take(3));
                Assert.Equal("Module Name :ET-2217CI", Ui.Get<Label>(form, "labName").Text);
                Assert.Equal("Slave ID/IP :127.0.0.1", Ui.Get<Label>(form, "labSlvID").Text);
            }
            try
            {
                // The 20-second limit leaves room for the repeated refused polls that must pass
                // before the status changes.
                Assert.True(Ui.TurnsDisconnected(form, 20000));
            }
            finally
            {
                // This is in finally so that StopThreads and Dispose run whether or not the
                // assertion passes.
                Ui.StopThreads(form);
                form.Dispose();
            }
        }

        /// <summary>
        /// The eight-channel and four-channel names check that the column count follows the module,
        /// with V and mA alternating by channel in both the header and the first row.
        /// </summary>
        [Theory]
        [InlineData("ET-2217CI", "Date,Time,Channel0(V),Channel1(mA),Channel2(V),Channel3(mA),Channel4(V),Channel5(mA),Channel6(V),Channel7(mA)",
            "2020/09/13,12:26:40_0,-0.001,4.002,0.004,0.013,0.004,0.021,0.001,0.015")]
        [InlineData("TEST-4AI", "Date,Time,Channel0(V),Channel1(mA),Channel2(V),Channel3(mA)",
            "2020/09/13,12:26:40_0,-0.001,4.002,0.004,0.013")]
        public void GetLogDataScalesEachChannelByItsTypeAndWritesEveryRecordInBlocksOfEight(string name, string header, string firstRow)
        {
            // Twenty records is not a multiple of eight, so the last block holds only four
            // records.
            using (new ModuleStandIn("--tcp --records 20 --name " + name))
            {
                FormMain form = ConnectedMain();
                try
                {
                    Ui.ClearLog(name);
                    string file = Ui.ReadLog(form);
                    // The first record's time plus 8 hours, then its milliseconds.
                    Assert.Equal(name + "_20200913_202640_0.csv", Path.GetFileName(file));
                    string[] rows = File.ReadAllLines(file);
                    Assert.Equal(header, rows[0]);
                    // 20 records: blocks at 0, 8 and 16 give all 20 rows.
                    Assert.Equal(21, rows.Length);
                    Assert.Equal(firstRow, rows[1]);
                    // rows[20] is the twentieth and last record, so its prefix shows that the
                    // short final block was written.
                    Assert.StartsWith("2020/09/13,12:26:59_190,-0.015,4.466,", rows[20]);
                    // The label reads records read over records total.
                    Assert.Equal("20/20", Ui.Get<Label>(form, "lablogs").Text);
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
