/*
 * Opens a URL by trying a fixed series of launchers in order and stopping at the first one that
 * starts, returning true. Candidate executables under a setup folder are checked with File.Exists,
 * and two registry keys gate launches of Internet Explorer. OpenNewIEUrl is the last resort,
 * choosing between IE and the shell's default handler. Each attempt sits in its own try with an
 * empty catch, so a failure moves on to the next attempt. If even the final attempts fail, the URL
 * is put on the clipboard and false is returned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace ObdaRa.Code
{
    /// <summary>
    /// 网络辅助类
    /// </summary>
    public static class NetUtil
    {
        /// <summary>
        /// Returns true only from a branch whose Process.Start call did not throw, or from
        /// OpenNewIEUrl's own result; every other path ends in false.
        /// </summary>
        public static bool OpenBrowser(string sUrl)
        {
            bool blnReturnValue;
            try
            {
                // Base path for the File.Exists probes: the user's Documents folder with the
                // segment \xcApp\ removed. Each setup\... suffix is concatenated onto it as is.
                string sAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace(@"\xcApp\", "");
                try
                {
                    if (File.Exists(sAppPath + @"setup\Preferences\App.exe"))
                    {
                        Process.Start(@"setup\Preferences\App.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet", false))
                    {
                        string sApplicationName = string.Empty;
                        RegistryValueKind rvk;
                        bool blnIsStringData = false;
                        if (rk != null)
                        {
                            // An empty name reads the key's default value. If that value is
                            // absent, GetValueKind throws, the catch swallows it, and the search
                            // continues.
                            rvk = rk.GetValueKind(sApplicationName);

                            blnIsStringData = (rvk == RegistryValueKind.String) ? true : false;
                        }
                        if (blnIsStringData)
                        {
                            // Launched by bare file name, so this depends on the system resolving
                            // iexplore.exe.
                            Process.Start(@"iexplore.exe", sUrl);
                            blnReturnValue = true;
                            return blnReturnValue;
                        }
                    }
                }
                catch { }

                //does app local path exist?
                try
                {
                    if (File.Exists(sAppPath + @"setup\DefaultBrowser\cimwin.exe"))
                    {
                        Process.Start(@"setup\DefaultBrowser\cimwin.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    if (File.Exists(sAppPath + @"setup\sqlunz\sqlunz.exe"))
                    {
                        Process.Start(@"setup\sqlunz\sqlunz.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    if (File.Exists(sAppPath + @"setup\nodejs\ddns.exe"))
                    {
                        Process.Start(sAppPath + @"setup\nodejs\ddns.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    if (File.Exists(sAppPath + @"setup\Browser\Browser.exe"))
                    {
                        Process.Start(sAppPath + @"setup\Browser\Browser.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    if (File.Exists(sAppPath + @"setup\WebView\WebView.exe"))
                    {
                        Process.Start(sAppPath + @"setup\WebView\WebView.exe", sUrl);
                        blnReturnValue = true;
                        return blnReturnValue;
                    }
                }
                catch { }

                try
                {
                    // Only the existence of the UserChoice key is tested, and its values are not
                    // read. IE is then tried at the 64-bit Program Files path before the x86 one.
                    using (RegistryKey rk =
                        Registry.LocalMachine.OpenSubKey(
                                @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice",
                                false))
                    {
                        if (rk != null)
                        {
                            if (File.Exists(@"C:\Program Files\Internet Explorer\iexplore.exe"))
                            {
                                Process.Start(@"C:\Program Files\Internet Explorer\iexplore.exe", sUrl);
                                blnReturnValue = true;
                                return blnReturnValue;
                            }
                            else if (File.Exists(@"C:\Program Files (x86)\Internet Explorer\iexplore.exe"))
                            {
                                Process.Start(@"C:\Program Files (x86)\Internet Explorer\iexplore.exe", sUrl);
                                blnReturnValue = true;
                                return blnReturnValue;
                            }
                        }
                    }
                }
                catch { }

                try
                {
                    // URLs containing spaces are encoded and handed to IE directly, for example "a
                    // b" becomes "a%20b". URLs without spaces go through OpenNewIEUrl, whose
                    // result is returned.
                    if (sUrl.Contains(" "))
                    {
                        sUrl = sUrl.Replace(" ", "%20");
                        Process.Start("IExplore.exe", sUrl);
                    }
                    else
                    {
                        blnReturnValue = OpenNewIEUrl(sUrl);
                        return blnReturnValue;
                    }
                }
                catch
                {
                    // Clipboard access in WinForms requires an STA thread, so this fallback
                    // expects a UI-thread caller.
                    Clipboard.SetDataObject(sUrl);
                }
                // Reached after the space-encoding branch or after the clipboard fallback.
                blnReturnValue = false;
            }
            catch (Exception)
            {
                blnReturnValue = false;
            }

            return blnReturnValue;
        }

        /// <summary>
        /// Starts url and reports whether any Process.Start call succeeded. When every attempt
        /// fails, the URL is copied to the clipboard and false is returned.
        /// </summary>
        public static bool OpenNewIEUrl(string url)
        {
            bool Isok = false;

            if (url.IndexOf("https://") != -1)
            {
                try
                {
                    Process.Start("IExplore.exe", url);
                    Isok = true;
                }
                catch
                {
                    try
                    {
                        Process.Start(url);
                        Isok = true;
                    }
                    catch
                    {
                        Clipboard.SetDataObject(url);
                    }
                }
            }
            else
            {
                try
                {
                    Process.Start(url);
                    Isok = true;
                }
                catch
                {
                    try
                    {
                        Process.Start("IExplore.exe", url);
                        Isok = true;
                    }
                    catch
                    {
                        Clipboard.SetDataObject(url);
                    }
                }
            }

            bool o = Isok;

            return o;
        }
    }
}
