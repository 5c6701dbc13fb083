using System;
using System.Windows.Forms;

namespace M7017MC16_Utility_20200814
{
    static class Program
    {
        /// <summary>
        /// The program's entry point: opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
