/*
 * Checks that a fresh FormMain recreates its log folder when shown, reports Disconnected, and
 * keeps log reading disabled.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace M7017MC16_Utility_20200814.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsLogFolderAndShowsDisconnected()
        {
            FormMain.Device = new string[7];
            // The folder is deleted first so the check after Show proves the form created it.
            string log = Path.Combine(app.Path, "log");
            if (Directory.Exists(log))
                Directory.Delete(log, true);
            FormMain form = new FormMain();
            try
            {
                Assert.Equal(16, form.Icon.Width);
                form.Show();
                Assert.True(Directory.Exists(log));
                Label labConnect = Ui.Get<Label>(form, "labConnect");
                // The status comes from the background poll, so the test waits for it rather than
                // reading it once.
                Assert.True(Ui.Pump(() => labConnect.Text == "Disconnected", 3000));
                Assert.False(Ui.Get<Button>(form, "btGetlog").Enabled);
            }
            finally
            {
                Ui.StopThreads(form);
                form.Dispose();
            }
        }
    }
}
