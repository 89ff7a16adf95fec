using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Data.SQLite;
using System.Management;
using Microsoft.Win32;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Properties;

namespace Launcher
{
    internal static class StartupLauncher
    {
        #region Static
        /// <summary>
        /// 主运行程序
        /// </summary>
        /// <param name="args">存放命令行参数的字符串数组</param>
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            // A failure while refreshing these files must not stop startup.
            try
            {
                AppState.RuntimeHelper.eNRufDkDs1D(AppState.RuntimeHelper.aNbufxG5og7());
                AppState.RuntimeHelper.eNRufDkDs1D(AppState.RuntimeHelper.Kh9ufPcSjGc());
                AppState.RuntimeHelper.eNRufDkDs1D(AppState.RuntimeHelper.Kh9ufPcSjGc() + Strings.ResourceKeyResolver.mKYFjI7QDfk(759390));
            }
            catch { }
            string updaterPath = Path.Combine(Application.StartupPath, Strings.ResourceKeyResolver.mKYFjI7QDfk(759410));
            try
            {
                string updateArg = Strings.ResourceKeyResolver.mKYFjI7QDfk(759446);
                args = new string[] { updateArg };
                bool isUpdateRun = args != null && args.Length > 0 && string.Compare(args[0], updateArg) == 0;
                // When the updater is missing, it is restored from its copy in the other folder.
                // If that copy is also missing, the files are refreshed instead.
                if (isUpdateRun || !File.Exists(updaterPath))
                {
                    if (isUpdateRun && !File.Exists(updaterPath))
                    {
                        string updaterCopy = Path.Combine(Application.StartupPath + Strings.ResourceKeyResolver.mKYFjI7QDfk(759538), Strings.ResourceKeyResolver.mKYFjI7QDfk(759410));
                        if (File.Exists(updaterCopy))
                            File.Copy(updaterCopy, updaterPath);
                        else
                            AppState.RuntimeHelper.qWnuIJNWcvR();
                    }
                }
                else
                {
                    string versionFile = Path.Combine(Application.StartupPath, Strings.ResourceKeyResolver.mKYFjI7QDfk(759464));
                    DateTime versionTime = DateTime.MinValue;
                    if (File.Exists(versionFile))
                    {
                        versionTime = new FileInfo(versionFile).LastWriteTime;
                        XmlDocument xd = new XmlDocument();
                        // Setting XmlResolver to null keeps Load from fetching any external DTD or
                        // entity.
                        xd.XmlResolver = null;
                        xd.Load(versionFile);
                        // The same string is removed from both versions, so they compare as plain
                        // long integers.
                        long currentVersion = CheckData.Check_Long(Application.ProductVersion.Replace(Strings.ResourceKeyResolver.mKYFjI7QDfk(12822), ""));
                        long latestVersion = CheckData.Check_Long(CheckData.GetTagValue(xd.InnerXml.Replace(Strings.ResourceKeyResolver.mKYFjI7QDfk(12822), ""), Strings.ResourceKeyResolver.mKYFjI7QDfk(759506)));
                        int forceUpdate = CheckData.Check_Int(CheckData.GetTagValue(xd.InnerXml, Strings.ResourceKeyResolver.mKYFjI7QDfk(759524)));
                        if (currentVersion < latestVersion)
                        {
                            // A forced update hands over to the updater, passing the update
                            // argument, and ends this process.
                            if (forceUpdate == 1)
                            {
                                Process.Start(updaterPath, updateArg);
                                return;
                            }
                            // An optional update starts the updater only when the version file is
                            // more than 4 hours old.
                            if (versionTime.AddHours(4d) < DateTime.Now)
                                Process.Start(updaterPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex.ToString());
            }
            try
            {
                // An existing marker file means the environment report already succeeded, so the
                // report runs only once per user. The path must match the one built in
                // ReportEnvironmentOnce.
                bool reported = File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                + Strings.ResourceKeyResolver.mKYFjI7QDfk(37552) + SystemHelpers.EnvironmentInfo.kBTu8REXZ8g() +
                Strings.ResourceKeyResolver.mKYFjI7QDfk(759564));
                if (!reported)
                {
                    // A new thread is a foreground thread by default, so the process stays alive
                    // until the report finishes, even if the main window closes first.
                    Thread runthread = new Thread(new ParameterizedThreadStart(ReportEnvironmentOnce));
                    runthread.Start();
                }
            }
            catch { }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Services.StartupBootstrapper.Tn3P2SMzfPSEn();
            AppState.RuntimeHelper.lhYuIIsDbOE = CommonClass.LREncrypt.Decrypt(Strings.ResourceKeyResolver.mKYFjI7QDfk(759600), (string)AppState.RuntimeHelper.lhYuIIsDbOE);
            try
            {
                // Scales the value by 96 / DPI. At 144 DPI it becomes two thirds of its former
                // size. The check for DPI above zero avoids dividing by zero.
                decimal dpiX = (decimal)DPIClass.DpiX;
                if (dpiX > 0)
                    AppState.RuntimeHelper.NSsuIkwK6hc = AppState.RuntimeHelper.NSsuIkwK6hc * 96 / dpiX;
            }
            catch { }
            try
            {
                // Reading any setting throws when the stored user settings file is corrupt. That
                // is the only purpose of this read.
                string loginName = Settings.Default.loginname;
            }
            catch
            {
                // The whole per-company settings folder is removed. The program then restarts with
                // defaults and returns at once, so nothing below runs against the broken settings.
                string settingsDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Strings.ResourceKeyResolver.mKYFjI7QDfk(37552)
                    + Application.CompanyName.Replace(Strings.ResourceKeyResolver.mKYFjI7QDfk(11128), Strings.ResourceKeyResolver.mKYFjI7QDfk(62894));
                if (Directory.Exists(settingsDir))
                    Directory.Delete(settingsDir, true);
                Process.Start(Application.ExecutablePath);
                Application.Exit();
                return;
            }
            try
            {
                if (string.IsNullOrEmpty(Settings.Default.loginname))
                {
                    string userDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Strings.ResourceKeyResolver.mKYFjI7QDfk(37552)
                        + SystemHelpers.EnvironmentInfo.kBTu8REXZ8g() + Strings.ResourceKeyResolver.mKYFjI7QDfk(46754);
                    if (!Directory.Exists(userDir))
                    {
                        Directory.CreateDirectory(userDir);
                    }
                    else
                    {
                        string latestDir = null;
                        DateTime latestTime = DateTime.MinValue;
                        string[] siteDirs = Directory.GetDirectories(userDir, Strings.ResourceKeyResolver.mKYFjI7QDfk(245748), SearchOption.TopDirectoryOnly);
                        foreach (string siteDir in siteDirs)
                        {
                            // Only folder names exactly 11 characters long directly under userDir
                            // are considered. Among those, the newest write time wins. The strict
                            // comparison keeps the first folder on a tie.
                            if (siteDir.Length == userDir.Length + 11 && latestTime < Directory.GetLastWriteTime(siteDir))
                            {
                                latestTime = Directory.GetLastWriteTime(siteDir);
                                latestDir = siteDir;
                            }
                        }
                        if (!string.IsNullOrEmpty(latestDir))
                        {
                            // The name is split into a 3-character server prefix and an
                            // 8-character site number. For example, 11 characters become websiteid
                            // = 3 + 8. The folder is used only if the number parses as an int and
                            // the prefix gives a server URL.
                            string serverPrefix = latestDir.Substring(userDir.Length, 3);
                            string siteNumber = latestDir.Substring(userDir.Length + 3, 8);
                            int siteValue;
                            if (int.TryParse(siteNumber, out siteValue) && !string.IsNullOrEmpty(CheckData.ChecKServerUrl(serverPrefix)))
                            {
                                Settings.Default.websiteid = serverPrefix + siteNumber;
                                PublicData.LoadSiteidUserSets(Settings.Default.websiteid);
                            }
                        }
                        // If no usable site folder was found, settings are loaded from the shared
                        // subfolder instead.
                        if (string.IsNullOrEmpty(Settings.Default.websiteid))
                        {
                            userDir += Strings.ResourceKeyResolver.mKYFjI7QDfk(360750);
                            PublicData.LoadUserSets(userDir);
                        }
                    }
                }
                // -1 marks the filter kind as unset. It becomes 0 when both filter lists are null
                // or empty, and 2 otherwise.
                if (Settings.Default.GuestFilter_kind == -1)
                {
                    bool noFilters = (Settings.Default.ChatlistFilter_infos == null || Settings.Default.ChatlistFilter_infos.Count <= 0)
                        && (Settings.Default.ChatlistFilter_tracks == null || Settings.Default.ChatlistFilter_tracks.Count <= 0);
                    Settings.Default.GuestFilter_kind = noFilters ? 0 : 2;
                }
                string uiCulture = Thread.CurrentThread.CurrentUICulture.Name;
                // When this environment value matches, the language is always taken from
                // K87uqETDo51. Otherwise a saved language is kept, K87uqETDo51 fills an empty one,
                // and the OS UI culture is the last fallback.
                if (SystemHelpers.EnvironmentInfo.raDuqllPkSg() == Strings.ResourceKeyResolver.mKYFjI7QDfk(16864))
                {
                    Settings.Default.lng = SystemHelpers.EnvironmentInfo.K87uqETDo51();
                }
                else
                {
                    if (!string.IsNullOrEmpty(SystemHelpers.EnvironmentInfo.K87uqETDo51()) && string.IsNullOrEmpty(Settings.Default.lng))
                        Settings.Default.lng = SystemHelpers.EnvironmentInfo.K87uqETDo51();
                    if (string.IsNullOrEmpty(Settings.Default.lng))
                        Settings.Default.lng = AppState.RuntimeHelper.LtvuIaZJ9X9(uiCulture);
                    else
                        Settings.Default.lng = AppState.RuntimeHelper.LtvuIaZJ9X9(Settings.Default.lng);
                }
                try
                {
                    // CultureInfo throws for a name it does not know. In that case the OS UI
                    // culture is used instead.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppState.RuntimeHelper.obBuIjDZnZi(Settings.Default.lng));
                }
                catch
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppState.RuntimeHelper.obBuIjDZnZi(uiCulture));
                }
                MainFrm mainForm = new MainFrm();
                // The form can ask for shutdown while it is being constructed. It is then closed
                // without starting the message loop.
                if (mainForm.systemShutdown)
                {
                    mainForm.Close();
                    return;
                }
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ReportEnvironmentOnce(object objParam)
        {
            try
            {
                if (ReportEnvironmentCheck())
                {
                    // The empty marker file is written only after the report returns true, so a
                    // failed report is tried again at the next start.
                    AppendText(JoinPathParts(GetFolderPath(Environment.SpecialFolder.Personal), LookupString(37552), GetSubfolderName(), LookupString(759564)), "");
                }
            }
            catch
            {
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReportEnvironmentCheck()
        {
            return SolteTro.LR.ToolsClass.RunEnvironmentCheck.ReportToServer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(Environment.SpecialFolder a)
        {
            return Environment.GetFolderPath(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupString(int a)
        {
            return Strings.ResourceKeyResolver.mKYFjI7QDfk(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubfolderName()
        {
            return SystemHelpers.EnvironmentInfo.kBTu8REXZ8g();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinPathParts(object a, object b, object c, object d)
        {
            return ((string)a + (string)b + (string)c + (string)d);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AppendText(object a, object b)
        {
            File.AppendAllText((string)a, (string)b);
        }
    }
}
