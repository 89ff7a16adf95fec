// Stand-in for the launcher's runtime state (AppState.RuntimeHelper), which the first commit calls but does not hold.
// Written from its callers in StartupLauncher; what its obfuscated members did beyond that is not known, so they do
// the least the callers need: paths come from the exe folder, language names pass through unchanged.
using System;
using System.IO;
using System.Windows.Forms;

namespace AppState
{
    internal static class RuntimeHelper
    {
        /// <summary>Key handed to CommonClass.LREncrypt.Decrypt at start.</summary>
        internal static object lhYuIIsDbOE = "";
        /// <summary>Size value scaled by 96 / DPI at start.</summary>
        internal static decimal NSsuIkwK6hc = 9m;

        internal static string aNbufxG5og7() => Application.StartupPath;
        internal static string Kh9ufPcSjGc() => Path.Combine(Application.StartupPath, "");
        /// <summary>Refreshes the helper files under a path; nothing to refresh here.</summary>
        internal static void eNRufDkDs1D(string path) { }
        /// <summary>Refresh used when the updater and its copy are both missing.</summary>
        internal static void qWnuIJNWcvR() { }
        /// <summary>Language setting from a culture name.</summary>
        internal static string LtvuIaZJ9X9(string culture) => culture ?? "";
        /// <summary>Culture name from a language setting.</summary>
        internal static string obBuIjDZnZi(string lng) => lng ?? "";
    }
}

namespace Services
{
    internal static class StartupBootstrapper
    {
        /// <summary>Start-up hook run before the settings are read; nothing to prepare here.</summary>
        internal static void Tn3P2SMzfPSEn() { }
    }
}

namespace SystemHelpers
{
    internal static class EnvironmentInfo
    {
        /// <summary>The program's folder name under My Documents (LoginFrm_New uses Application.ProductName there).</summary>
        internal static string kBTu8REXZ8g() => Application.ProductName;
        /// <summary>Environment flavour compared with a hidden string; none is set here.</summary>
        internal static string raDuqllPkSg() => "";
        /// <summary>Language given by the environment; none here, so the saved or OS language is used.</summary>
        internal static string K87uqETDo51() => "";
    }
}

namespace SolteTro
{
    internal static class DPIClass
    {
        internal static float DpiX
        {
            get { using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) return g.DpiX; }
        }
    }
}
