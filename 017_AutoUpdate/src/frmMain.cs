/*
 * Runs as a hidden updater in one of two modes chosen from Config.UpdateMode. In download mode it
 * fetches and verifies an update package named in release.xml. In upgrade mode it checks an
 * already downloaded package and then starts either that package or the main program. frmMain_Load
 * picks the mode, exits if another copy would clash, and starts the BackgroundWorker. bgw_DoWork
 * does the file and XML work and returns a string array whose first item is "ok", "run", "check"
 * or "err", and bgw_RunWorkerCompleted acts on that code on the UI thread before ending the
 * process.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace AutoUpdate
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// act selects the branch in both bgw_DoWork and bgw_RunWorkerCompleted; only "download"
        /// and "upgrade" lead anywhere, and any other value yields "ok" and an immediate exit.
        /// </summary>
        public string act = string.Empty;

        /// <summary>
        /// These are filled by the upgrade branch of bgw_DoWork on the worker thread and read later
        /// on the UI thread. The worker finishes writing before RunWorkerCompleted fires, so the
        /// completion handler and btnOK_Click see the values.
        /// </summary>
        string upgradefile = string.Empty;
        string upgradelog = string.Empty;
        string upgradeversion = string.Empty;
        public frmMain()
        {
            InitializeComponent();
            // Zero opacity keeps the window invisible; no method here raises it again.
            Opacity = 0;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            act = "download";
            // Disabling the button prevents a second RunWorkerAsync while the worker is busy,
            // which BackgroundWorker rejects with InvalidOperationException; the completion
            // handler re-enables it.
            btnDown.Enabled = false;
            bgw.RunWorkerAsync();
        }

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            //确保这段代码能执行，因为如果主程序端下载更新文件会关闭本子程序，会导致更新进程异常退出，
            //导致下载完成的文件没有机会放入相应目录，错失更新机会。
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                if (string.Compare(act, "download") == 0)
                {
                    string AppPath = System.Windows.Forms.Application.StartupPath; ;
                    string UpdateInfo = Path.Combine(AppPath, "release.xml");
                    // A missing release.xml means there is nothing to fetch, so it is logged and
                    // reported as "ok" rather than as an error.
                    if (!File.Exists(UpdateInfo))
                    {
                        LogHelper.Log("download:no release.xml");
                        e.Result = new[] { "ok" };
                        return;
                    }

                    string tmpFile = string.Empty;
                    string downFile = string.Empty;
                    bool down_ready = true;
                    bool down_file = true;
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.Load(UpdateInfo);
                    }
                    catch
                    {
                        // An unreadable release.xml is deleted so the next run does not fail on it
                        // again, and the run still counts as "ok".
                        File.Delete(UpdateInfo);
                        LogHelper.Log("download:release.xml error");
                        e.Result = new[] { "ok" };
                        return;
                    }
                    XmlNode root = doc.DocumentElement;
                    //下载升级
                    string _upUrl = CheckData.GetTagValue(doc.InnerXml, "Url");
                    string _MD5 = CheckData.GetTagValue(doc.InnerXml, "MD5");
                    // Only the last segment of the Url names the local file; for example, a Url
                    // ending in /pkg/setup.exe is saved as setup.exe beside the updater.
                    string strFile = Path.GetFileName(_upUrl);
                    downFile = Path.Combine(AppPath, strFile); ;
                    // A copy that is already present is kept only if its MD5 matches. Removing a
                    // mismatched copy here also clears the target for File.Move below, which fails
                    // when the target exists.
                    if (File.Exists(downFile))
                    {
                        if (string.Compare(_MD5, MD5Encode.FileToMD5(downFile)) != 0)
                        {
                            File.Delete(downFile);
                        }
                        else
                        {
                            down_file = false;
                        }
                    }
                    if (down_file)
                    {
                        // Downloading to a .tmp name means the final name appears only after its
                        // MD5 has matched, so an interrupted or corrupt download is never left
                        // under that name.
                        tmpFile = downFile + ".tmp";
                        down_ready = DownLoadFile.DeownloadFile(tmpFile, _upUrl);
                        if (down_ready)
                        {
                            if (string.Compare(_MD5, MD5Encode.FileToMD5(tmpFile)) == 0)
                            {
                                File.Move(tmpFile, downFile);
                            }
                            else
                            {
                                down_ready = false;
                                File.Delete(tmpFile);
                            }
                        }
                        else
                        {
                            down_ready = false;
                            File.Delete(tmpFile);
                        }
                    }
                    // Ready stores the outcome in release.xml. It is "1" when a verified package
                    // is in place, including when the download was skipped because the existing
                    // file matched, and "0" after a failed or mismatched download. The element is
                    // created under the root if absent.
                    XmlNode ox = root.SelectSingleNode("Ready");
                    if (ox == null)
                    {
                        XmlElement n = doc.CreateElement("Ready");
                        n.InnerText = down_ready ? "1" : "0";
                        root.AppendChild(n);
                    }
                    else
                    {
                        ox.InnerText = down_ready ? "1" : "0";
                    }
                    doc.Save(Path.Combine(AppPath, "release.xml"));
                    e.Result = new[] { "ok" };
                }
                else if (string.Compare(act, "upgrade") == 0)
                {
                    //检查升级文件的真伪，比较更新版本和已安装版本
                    //比较配置文件中记录的更新版本和文件的具体版本，再与当前已安装版本比较。
                    //出现问题不做升级操作
                    string cmdPath = System.Windows.Forms.Application.StartupPath;
                    string UpdateInfo = Path.Combine(cmdPath, "release.xml");
                    if (File.Exists(UpdateInfo))
                    {
                        XmlDocument doc2 = new XmlDocument();
                        // A parse error here is not caught locally. It reaches the outer catch and
                        // becomes "err", and the completion handler then falls through to starting
                        // the main program.
                        doc2.Load(UpdateInfo);
                        XmlNode root2 = doc2.DocumentElement;
                        string _upUrl2 = CheckData.GetTagValue(doc2.InnerXml, "Url");
                        string _MD52 = CheckData.GetTagValue(doc2.InnerXml, "MD5");
                        upgradelog = CheckData.GetTagValue(doc2.InnerXml, "Log");
                        upgradeversion = CheckData.GetTagValue(doc2.InnerXml, "Version");

                        // The main program is looked for one directory above the updater's own
                        // folder, under the name in Config.AppName.
                        string AppPath = Directory.GetParent(cmdPath).FullName;
                        string EXEApp = Path.Combine(AppPath, Config.AppName);
                        if (File.Exists(EXEApp))
                        {
                            FileVersionInfo viAppFile = FileVersionInfo.GetVersionInfo(EXEApp);
                            if (CheckData.Check_Long(viAppFile.FileVersion.Replace(".", "")) < CheckData.Check_Long(upgradeversion.Replace(".", "")))
                            {
                                //exist and will upgrade
                            }
                            else
                            {
                                //不升级
                                LogHelper.Log("upgrade: latest");
                                e.Result = new[] { "run" };
                                return;
                            }
                        }
                        // When the main program is missing, the version check is skipped and only
                        // the package's MD5 decides. A match returns "check", so the completion
                        // handler launches the package; a mismatch returns "run".
                        string strFile2 = Path.GetFileName(_upUrl2);
                        upgradefile = Path.Combine(cmdPath, strFile2);
                        if (string.Compare(_MD52, MD5Encode.FileToMD5(upgradefile)) == 0)
                        {
                            e.Result = new[] { "check" };
                        }
                        else
                        {
                            LogHelper.Log("upgrade:md5 error");
                            e.Result = new[] { "run" };
                        }
                    }
                    else
                    {
                        e.Result = new[] { "run" };
                    }
                }
                else
                {
                    e.Result = new[] { "ok" };
                }
            }
            catch (Exception err)
            {
                // Every path, including this one, sets e.Result to a string array, so the
                // completion handler can always cast it; here the second item carries the
                // exception text.
                e.Result = new[] { "err", err.ToString() };
            }
        }

        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                btnDown.Enabled = true;
                // Cancellation ends the process without reading e.Result.
                if (e.Cancelled)
                {
                    Environment.Exit(Environment.ExitCode);
                    return;
                }

                string[] result = (string[])e.Result;
                if (String.Compare(result[0], "err") == 0)
                {
                    LogHelper.Log(result[1]);
                }

                if (string.Compare(act, "download") == 0)
                {


                }
                else if (string.Compare(act, "upgrade") == 0)
                {
                    string AppPath = Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
                    string EXEApp = Path.Combine(AppPath, Config.AppName);
                    // "run" restarts the main program with the arguments "upgrade run"; if the
                    // program is missing, only a log line is written.
                    if (string.Compare("run", result[0]) == 0)
                    {
                        if (File.Exists(EXEApp))
                        {
                            Process.Start(EXEApp, "upgrade run");
                        }
                        else
                        {
                            LogHelper.Log("upgrade:exe not exist");
                        }
                    }
                    else if (string.Compare("check", result[0]) == 0)
                    {
                        // "check" hands control to the verified package by starting it directly.
                        if (File.Exists(upgradefile))
                        {
                            Process.Start(upgradefile);
                        }
                    }
                    else
                    {
                        // Any other code, such as "err" from a failed check, also restarts the
                        // main program with "upgrade run"; a failed start is logged by the catch
                        // below.
                        Process.Start(EXEApp, "upgrade run");
                    }
                }
            }
            catch (Exception err)
            {
                LogHelper.Log("frmMain-bgw_RunWorkerCompleted:" + err.ToString());
            }

            // Every completed run, including one started from btnDown, ends the process here after
            // any exception has been logged.
            Environment.Exit(Environment.ExitCode);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            tbLog.Text = Config.UpdateLog;
            btnOK.Enabled = false;

            // Config.UpdateMode 1 selects upgrade; every other value selects download.
            act = "download";
            if (Config.UpdateMode == 1)
                act = "upgrade";
            else
                Opacity = 0;

            if (string.Compare(act, "download") == 0)
            {
                ShowInTaskbar = false;
                string _processName = Process.GetCurrentProcess().ProcessName;
                Process[] d = Process.GetProcessesByName(_processName);
                // The current process is included in the list, so a count above one means another
                // copy of the updater is already running; this copy then exits quietly.
                if (d.Length > 1)
                {
                    Environment.Exit(Environment.ExitCode);
                    return;
                }
            }
            if (string.Compare(act, "upgrade") == 0)
            {
                // Replace strips ".exe" to get the process name, so App.exe gives App. Two or more
                // running main programs cancel the upgrade, but a single running copy does not.
                Process[] runApp = Process.GetProcessesByName(Config.AppName.Replace(".exe", ""));
                if (runApp.Length > 1)
                {
                    LogHelper.Log("upgrade:存在运行中的主程序，升级取消。");
                    Environment.Exit(Environment.ExitCode);
                    return;
                }
            }

            // The mode is fixed before the worker starts because bgw_DoWork reads act on the
            // worker thread.
            bgw.RunWorkerAsync();
        }

        private void linkOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenNewIEUrl(Config.GreenURL);
        }
        /// <summary>
        /// Reports whether HKLM App Paths has a key for softName.exe whose default, unnamed value
        /// is a string. A missing key leaves the result false, and any registry error is caught and
        /// also gives false.
        /// </summary>
        private bool CheckBrowserExist(string softName)
        {
            bool exist = false;
            try
            {
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + softName.ToString() + ".exe", false))
                {
                    if (registryKey != null)
                    {
                        //获取路径键名称   
                        string keyName = string.Empty;
                        //根据指定的名称获取该指定名称关联的数值   
                        object CommonAppDataKey = registryKey.GetValue(keyName);
                        //根据指定的名称获取该指定名称关联的数值的类型   
                        Microsoft.Win32.RegistryValueKind valueKind = registryKey.GetValueKind(keyName);
                        if (valueKind == Microsoft.Win32.RegistryValueKind.String)
                        {
                            exist = true;
                        }
                    }
                }
            }
            catch
            {
                exist = false;
            }
            return exist;
        }
        /// <summary>
        /// Tries Chrome, then Firefox, each only if registered under App Paths, and otherwise falls
        /// back to Internet Explorer. If starting a browser throws, Internet Explorer is tried once
        /// more, and a failure of that attempt is only logged.
        /// </summary>
        public void OpenNewIEUrl(string url)
        {
            try
            {
                try
                {
                    string softName = "chrome";
                    if (CheckBrowserExist(softName))
                    {
                        Process.Start(@"chrome.exe", url);
                        return;
                    }
                    softName = "firefox";
                    if (CheckBrowserExist(softName))
                    {
                        Process.Start(@"firefox.exe", url);
                        return;
                    }
                    Process.Start(@"IExplore.exe", url);
                }
                catch
                {
                    Process.Start(@"IExplore.exe", url);
                }
            }
            catch (Exception err)
            {
                LogHelper.Log("OpenNewIEUrl:" + err.ToString());
            }
        }

        /// <summary>
        /// Starts the main program when its FileVersion equals upgradeversion; otherwise it
        /// launches the package if present. The form closes either way. upgradeversion is set only
        /// by the upgrade branch of bgw_DoWork.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string AppPath = Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
            string EXEApp = Path.Combine(AppPath, Config.AppName);
            if (File.Exists(EXEApp))
            {
                FileVersionInfo viAppFile = FileVersionInfo.GetVersionInfo(EXEApp);
                // This is a plain string comparison, unlike the numeric one in bgw_DoWork, so the
                // two versions must match character for character.
                if (string.Compare(upgradeversion, viAppFile.FileVersion) == 0)
                {
                    Process.Start(EXEApp, "upgrade run");
                    Close();
                    return;
                }
            }
            if (File.Exists(upgradefile))
            {
                Process.Start(upgradefile);
            }
            Close();
        }
    }
}
