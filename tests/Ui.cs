using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace M7017MC16_Utility_20200814.Tests
{
    /// <summary>Drives the program's forms as a person would, from the test's own thread.</summary>
    static class Ui
    {
        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Calls an event handler or other private method of a form.</summary>
        public static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>Acts on the next dialog of type T once it shows, inside its modal loop.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Opens the main window and connects it through a search dialog and its Connect.</summary>
        public static FormMain ConnectedMain<T>(string menuHandler, Action<T> search) where T : Form
        {
            FormMain.Device = new string[7];
            FormMain form = new FormMain();
            form.Show();
            WhenShown<T>(dialog =>
            {
                search(dialog);
                Get<Button>(dialog, "btAdd").PerformClick();
            });
            Call(form, menuHandler);
            Assert.True(Pump(() => Get<Button>(form, "btGetlog").Enabled, 10000));
            return form;
        }

        /// <summary>Deletes earlier exports named prefix_*, so the next read gets the plain name.</summary>
        public static void ClearLog(string prefix)
        {
            foreach (string old in Directory.GetFiles(Path.Combine(app.Path, "log"), prefix + "_*"))
                File.Delete(old);
        }

        /// <summary>Clicks Get Log Data and waits for the read to end; returns the new CSV file.</summary>
        public static string ReadLog(FormMain form)
        {
            string[] before = Directory.GetFiles(Path.Combine(app.Path, "log"));
            Call(form, "btGetlog_Click");
            Assert.True(Pump(() => !Get<Thread>(form, "threadStratLog").IsAlive, 20000));
            return Directory.GetFiles(Path.Combine(app.Path, "log")).Except(before).Single();
        }

        /// <summary>Waits until the status poll shows Disconnected and Get log is disabled.</summary>
        public static bool TurnsDisconnected(FormMain form, int ms)
        {
            return Pump(() => Get<Label>(form, "labConnect").Text == "Disconnected" && !Get<Button>(form, "btGetlog").Enabled, ms);
        }

        /// <summary>Stops FormMain's poll and read threads, as closing the window does.</summary>
        public static void StopThreads(FormMain form)
        {
            foreach (string name in new[] { "threadConnectStatus", "threadStratLog" })
            {
                Thread thread = Get<Thread>(form, name);
                if (thread != null)
                {
                    thread.Abort();
                    thread.Join(5000);
                }
            }
        }
    }
}
