/*
 * Launches a URL in an installed web browser and prepares a per-site copy of a template data file.
 * Both launch methods try a fixed list of browsers in order, each in its own try block, and return
 * true at the first successful launch; a failure at any step only moves on to the next candidate.
 * When no candidate launches, the methods fall back to a last step keyed on ".ogg" in the URL, and
 * copy the URL to the clipboard if that step throws. GetTordeLioDataPath builds a file path under
 * AsApplication.LocalDataPath and AsApplication.Siteid and copies the template file there the
 * first time the path is requested.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VellaRex.Codes.Common
{
    /// <summary>
    /// Holds only static members, so callers use it without creating an instance.
    /// </summary>
    internal class PublicClass {
        /// <summary>
        /// A file name held as an object; the class's own methods never read it.
        /// </summary>
        public static Object XHSDBname = "xiaohongshudbnewbyne.config";

        /// <summary>
        /// Returns true only from a branch that has just started a browser process; every other
        /// path, including the ".ogg" fallback that does start a process, ends at the final return
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static  bool OpenBrowser(Object sUrl)
        {
            try
            {
                // The URL is HTML-encoded before any launch, so every browser below receives the
                // encoded text (for example "&" arrives as "&amp;"). A non-string argument fails
                // this cast here and the method returns false.
                sUrl =  WebUtility.HtmlEncode((System.String)sUrl);
                string Userpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("\\Documents", "");
                try
                {
                    //谷歌浏览器快捷命令获得无效，直接使用命令进行打开。
                    string result = Registry.GetValue(@"HKEY_CLASSES_ROOT\ChromeHTML\shell\open\command", null, null) as System.String;
                    // The registry lookup gives null when the key or value is absent, which sends
                    // control to the per-user file check in the else branch.
                    if (result != null)
                    {
                        // Splitting on double quotes puts the first quoted part at index 1, for
                        // example a command "\"C:\App\run.exe\" -- \"%1\"" gives "C:\App\run.exe";
                        // with no quotes the array has one element and the result becomes null.
                        string[] strArr = result.Split(new char[] { '"' });
                        if (strArr.Length >= 2)
                        {
                            result = strArr[1];
                        }
                        else
                        {
                            result = null;
                        }
                        // The launch names the executable without a path, and the quoted path
                        // found in the registry command is passed only as WorkingDirectory, which
                        // is null when no quoted part was found.
                        ProcessStartInfo myProcessStartInfo = new ProcessStartInfo();
                        myProcessStartInfo.FileName = "chrome.exe";
                        myProcessStartInfo.Arguments = (System.String)sUrl;
                        myProcessStartInfo.WorkingDirectory = result;
                        Process myProcess = Process.Start(myProcessStartInfo);
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // Reached only when the registry command is missing; the executable must
                        // exist at the fixed per-user install path before the same bare name is
                        // launched.
                        bool chromexists = File.Exists(Userpath + @"\AppData\Local\Google\Chrome\Application\chrome.exe");
                        if (chromexists)
                        { 
                            Process.Start("chrome.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }


                // Any exception from a previous candidate has already been swallowed by its empty
                // catch, so each block here runs independently and the order of the blocks sets
                // the order of preference.
                try
                {
                    using (RegistryKey key3 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\firefox.exe"))
                    {
                        // OpenSubKey returns null when the App Paths entry is absent, so the value
                        // is read only when the key exists, and the launch happens only when the
                        // key's default value is stored as a string.
                        bool haveFV = key3 != null;
                        if (haveFV)
                        {
                            string name = string.Empty;
                            Microsoft.Win32.RegistryValueKind valueKind = key3.GetValueKind(name);
                            bool stringType = valueKind == Microsoft.Win32.RegistryValueKind.String;
                            Object value = key3.GetValue(name);
                            if (stringType)
                            {
                                Process.Start("firefox.exe", (System.String)sUrl);
                                return true;
                            }
                        }
                    }
                }
                catch { }


                //百度浏览器
                try
                {
                    // Each of the next per-user candidates checks a fixed path under the profile
                    // folder; some then launch by bare executable name and others by that full
                    // path.
                    bool baiduChromexists = File.Exists(Userpath + @"\AppData\Local\Baidu\BaiduBrowser\8.7.5000.4980\baidubrowser.exe");
                    if (baiduChromexists)
                    {
                        
                        {
                            Process.Start("baidubrowser.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                    
                }
                catch { }

                //360急速浏览器

                try
                {
                    // Same pattern as the previous block: the file must exist at the fixed profile
                    // path, and the launch uses only the bare executable name.
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\360Chrome\Chrome\Application\360chrome.exe");
                    if (browserexists)
                    {
                       
                        {
                            Process.Start("360chrome.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }

                // 360安全浏览器

                try
                {
                    // Unlike the two blocks above, this launch passes the full path that was just
                    // checked, so it does not depend on how a bare name would be resolved.
                    bool browserexists = File.Exists(Userpath + @"\AppData\Roaming\360se6\Application\360se.exe");
                    if (browserexists)
                    { 
                        {
                            Process.Start(Userpath + @"\AppData\Roaming\360se6\Application\360se.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }


                //搜狗浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\SogouExplorer\SogouExplorer.exe");
                    if (browserexists)
                    { 
                        {
                            Process.Start(Userpath + @"\AppData\Local\SogouExplorer\SogouExplorer.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }

                
                //猎豹浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\liebao\liebao.exe");
                    if (browserexists)
                    { 
                       
                        {
                            Process.Start(Userpath + @"\AppData\Local\liebao\liebao.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }
                
                //腾讯QQ浏览器
                try
                {
                    // This candidate needs both the App Paths registry entry and an executable at
                    // one of two fixed folders on drive C, the 32-bit Program Files folder being
                    // tried first.
                    using (RegistryKey key4 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\qqbrowser.exe"))
                    {
                        bool qqbrowserexists = key4 != null;
                        if (qqbrowserexists)
                        {

                            bool qqx86exists = File.Exists("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe");
                            if (qqx86exists)
                            {
                                
                                {
                                    Process.Start("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe", (System.String)sUrl);
                                    return true;
                                }
                            }

                            // Reached when the executable is not in the 32-bit Program Files
                            // folder; if neither file exists the block ends without launching and
                            // control passes to the last step.
                            bool qqexists = File.Exists("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe");
                            if (qqexists)
                            {
                                
                                {
                                    Process.Start("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe", (System.String)sUrl);
                                    
                                    return true;
                                }

                            
                            }
                        }
                    }
                }
                catch { }


                // Last step, reached only when no candidate above launched: a URL without ".ogg"
                // does nothing here, and the method returns false.
                try
                {
                    bool browserexists =(sUrl as System.String).Contains(".ogg");
                    if (browserexists)
                    {
                        // Every ".ogg" in the URL is replaced, for example "a.ogg?b.ogg" becomes
                        // "a.mp4?b.mp4", before the launch; this branch does not return true.
                        sUrl = ((System.String)sUrl).Replace(".ogg", ".mp4");

                        Process.Start("IExplore.exe", (System.String)sUrl);
                    }
                }
                catch
                {

                    // Runs when the last step throws, for example when that launch fails; an
                    // exception thrown by the clipboard call itself reaches the outer catch, which
                    // returns false.
                    Clipboard.SetDataObject(sUrl);
                }
            }
            catch (Exception)
            {

                // Catches what no inner block handles: a failed cast or encoding of the argument,
                // the folder lookup, or the clipboard call above.
                return false;
            }
            return false;
                
        }

        /// <summary>
        /// Follows the same candidate order and return rules as OpenBrowser but passes the URL
        /// unencoded, so "&amp;" and quotes reach the browser as written; a non-string argument
        /// fails its cast inside each inner try and falls through to the end instead of returning
        /// early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OpenBrowser2(Object sUrl)
        {
            try
            {
                // Computed the same way as in OpenBrowser: "\Documents" is removed from the
                // Personal folder path to get the profile folder.
                string Userpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("\\Documents", "");
                try
                {
                    //谷歌浏览器快捷命令获得无效，直接使用命令进行打开。
                    string result = Registry.GetValue(@"HKEY_CLASSES_ROOT\ChromeHTML\shell\open\command", null, null) as System.String;
                    if (result != null)
                    {
                        string[] strArr = result.Split(new char[] { '"' });
                        if (strArr.Length >= 2)
                        {
                            result = strArr[1];
                        }
                        else
                        {
                            result = null;
                        }
                        ProcessStartInfo myProcessStartInfo = new ProcessStartInfo();
                        myProcessStartInfo.FileName = "chrome.exe";
                        myProcessStartInfo.Arguments = (System.String)sUrl;
                        myProcessStartInfo.WorkingDirectory = result;
                        Process myProcess = Process.Start(myProcessStartInfo);
                        {
                            return true;
                        }
                    }
                    else
                    {
                        bool chromexists = File.Exists(Userpath + @"\AppData\Local\Google\Chrome\Application\chrome.exe");
                        if (chromexists)
                        {
                            {
                                System.Diagnostics.Process.Start("chrome.exe", (System.String)sUrl);
                                return true;
                            }
                        }
                    }
                }
                catch { }

                try
                {
                    using (RegistryKey key3 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\firefox.exe"))
                    {
                        bool haveFV = key3 != null;
                        if (haveFV) {
                            string name = string.Empty;
                            Microsoft.Win32.RegistryValueKind valueKind = key3.GetValueKind(name);
                            bool stringType = valueKind == Microsoft.Win32.RegistryValueKind.String;
                            Object value = key3.GetValue(name);
                            if (stringType)
                            {
                                System.Diagnostics.Process.Start("firefox.exe", (System.String)sUrl);
                                return true;
                            }
                        }
                    }
                }
                catch { }

                
                //百度浏览器 
                try
                {
                    bool baiduChromexists = File.Exists(Userpath + @"\AppData\Local\Baidu\BaiduBrowser\8.7.5000.4980\baidubrowser.exe");
                    if (baiduChromexists)
                    {
                        
                        {
                            Process.Start("baidubrowser.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                    
                }
                catch { }

                //360急速浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\360Chrome\Chrome\Application\360chrome.exe");
                    if (browserexists)
                    {
                      
                        {
                            Process.Start("360chrome.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }

                // 360安全浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Roaming\360se6\Application\360se.exe");
                    if (browserexists)
                    { 
                        {
                            Process.Start(Userpath + @"\AppData\Roaming\360se6\Application\360se.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }


                //搜狗浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\SogouExplorer\SogouExplorer.exe");
                    if (browserexists)
                    { 
                        {
                            Process.Start(Userpath + @"\AppData\Local\SogouExplorer\SogouExplorer.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }

                
                //猎豹浏览器

                try
                {
                    bool browserexists = File.Exists(Userpath + @"\AppData\Local\liebao\liebao.exe");
                    if (browserexists)
                    { 
                       
                        {
                            Process.Start(Userpath + @"\AppData\Local\liebao\liebao.exe", (System.String)sUrl);
                            return true;
                        }
                    }
                }
                catch { }


                
                //腾讯QQ浏览器
                try
                {
                    using (RegistryKey key4 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\qqbrowser.exe"))
                    {
                        bool qqbrowserexists = key4 != null;
                        if (qqbrowserexists)

                        {

                          

                            bool qqx86exists = System.IO.File.Exists("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe");
                            if (qqx86exists)
                            {

                                {
                                    Process.Start("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe", (System.String)sUrl);
                                    return true;
                                }
                            }

                            bool qqexists = System.IO.File.Exists("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe");
                            if (qqexists)
                            {

                                {
                                    Process.Start("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe", (System.String)sUrl);

                                    return true;
                                }

                            }
                        }
                    }
                }
                catch { }


                // A non-string argument throws on this cast, which sends the object itself to the
                // clipboard call below.
                try
                {
                    bool browserexists = ((System.String)sUrl).Contains(".ogg");

                    if (browserexists)
                    {
                        sUrl = ((System.String)sUrl).Replace(".ogg", ".mp4");

                        Process.Start("IExplore.exe", (System.String)sUrl);
                    }
                }
                catch
                {

                    // The argument is placed on the clipboard as given, after any ".ogg"
                    // replacement made above.
                    Clipboard.SetDataObject(sUrl);
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Also reached after the ".ogg" launch, so a false result does not mean that no
            // process was started.
            return false;
        }



        #region GlobalParameters   全局参数
        /// <summary>
        /// Returns the full path of the target file, after making sure the file exists by copying
        /// the template into place when it is absent; the caller supplies only the file name in
        /// dbFileFullName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTordeLioDataPath(object webSiteId, object dbFileFullName)
        { 

            System.String strTargetDBPath;
            // The folder is LocalDataPath and Siteid joined with no separator between them, for
            // example "D:\data\" and "7" give "D:\data\7"; the file name is then added after a
            // backslash.
            strTargetDBPath = (System.String)AsApplication.LocalDataPath + AsApplication.Siteid;

            System.String strTargetDBFile = (System.String)AsApplication.LocalDataPath + AsApplication.Siteid + "\\" + dbFileFullName;



            System.Boolean result;
            try
            {

                // Copying happens only when the target file is absent, so an existing file is
                // never replaced and later calls only rebuild the path.
                result = !File.Exists(strTargetDBFile);

                if (result)
                {
                    // The template is always read from the "data" folder under the application's
                    // startup folder, whatever file name was requested.
                    System.String strModalDBFile = System.Windows.Forms.Application.StartupPath + "\\data\\xiaohongshudb.config";

                    // A missing template shows a message box and logs both paths, and this is the
                    // only case that returns an empty string; callers must treat "" as failure.
                    if (!File.Exists(strModalDBFile))
                    {
                        MessageBox.Show("未找到模板数据库文件：请联系客服！");
                        ErrorLog.AddLog("小红书模块：未找到模板数据库文件：请联系客服！strTargetDBPath" + strTargetDBPath +  "strTargetDBFile" + strTargetDBFile);
                        return "";
                    }

                    // The variable is true when the folder does not exist yet; CreateDirectory
                    // also creates any missing parent folders.
                    System.Boolean existsDirectory = !System.IO.Directory.Exists(strTargetDBPath);

                    if (existsDirectory)
                    {
                        System.IO.Directory.CreateDirectory(strTargetDBPath);
                    }

                    // File.Copy is called without overwrite; because the target was checked as
                    // absent just above, it throws only if the file appears in between or the copy
                    // itself fails, and that exception is logged below.
                    System.IO.File.Copy(strModalDBFile, strTargetDBFile);
                }
            }
            catch (Exception ex)
            {
                // After a failed check, folder creation or copy the error is logged twice, once
                // with the exception message and once as a fixed module message, and execution
                // continues to the return below.
                ErrorLog.AddLog("CopyModalDatabase Error:" + ex.Message);
                ErrorLog.AddLog("小红书模块：模板数据库创建本地数据库失败：请联系客服！");
            }
            // Reached both on success and after a logged failure, so the returned path can name a
            // file that was never created.
            return strTargetDBFile;
           
        }
       
        #endregion

      

    }
}
