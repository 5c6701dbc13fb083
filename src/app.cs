using System;

namespace M7017MC16_Utility_20200814
{
    public static class app
    {
        /// <summary>
        /// The program's own folder; the log folder is made under it.
        /// </summary>
        public static string Path
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar); }
        }
    }
}
