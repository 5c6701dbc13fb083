using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace M7017MC16_Utility_20200814.Tests
{
    /// <summary>Runs stubs/module.py, the module stand-in, for the length of a test.</summary>
    sealed class ModuleStandIn : IDisposable
    {
        public const string Port = "/dev/ttyUSB0";
        private readonly Process process;

        public ModuleStandIn(string arguments)
        {
            string folder = app.Path;
            while (!File.Exists(Path.Combine(folder, "stubs", "module.py")))
                folder = Path.GetDirectoryName(folder);
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(folder, "stubs", "module.py") + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            Assert.Equal("ready", process.StandardOutput.ReadLine());
        }

        /// <summary>Stops the stand-in as a person would, so it removes its port link.</summary>
        public void Dispose()
        {
            if (!process.HasExited)
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
        }
    }
}
