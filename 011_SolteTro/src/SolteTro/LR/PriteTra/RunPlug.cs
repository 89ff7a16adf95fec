// The starter of the helper programs that stand beside the exe (the report program the traffic analysis opens,
// the fast app), written from its callers. Their file names are hidden strings: each comes back as a marker, so
// no such file is found and nothing starts (the callers then show what they show when the program is missing).
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolteTro.LR
{
    public static class RunPlug
    {
        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string className, string windowName);

        static string ReportExe => "[str:report.exe]";
        static string FastAppExe => "[str:fastapp.exe]";

        /// <summary>Whether a top-level window with this title is open.</summary>
        public static bool CheckWindowIsOpen(string name) => FindWindow(null, name) != IntPtr.Zero;

        /// <summary>Whether the .NET Framework of this version (a key under NDP) is installed.</summary>
        public static bool CheckNetVerExisit(string version)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + version))
                return key != null;
        }

        static bool Start(string exe)
        {
            string path = Path.Combine(Application.StartupPath, exe);
            if (!File.Exists(path)) return false;
            Process.Start(path);
            return true;
        }

        public static bool RunReport() => Start(ReportExe);

        public static void RunFastApp() => Start(FastAppExe);
    }
}
