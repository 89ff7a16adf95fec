/*
 * Tries to open a URL in Microsoft Edge by working through a fixed series of launch attempts, each
 * in its own try block so that a failure falls through to the next one. Attempts are picked by
 * file checks under a folder derived from the user's Documents path and by App Paths registry
 * keys, and the first start that runs returns true. If none applies, a GitHub URL is rewritten to
 * a mirror host and launched, or the URL is copied to the clipboard, and the method returns false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

internal class OpenBrowser
{
    /// <summary>
    /// The URL is passed as an object and joined with an empty string at each launch, so its string
    /// form is what Edge receives.
    /// </summary>
    public static bool BrowserOpen(Object sUrl)
    {
        try
        {
            string sEdge = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("Documents", "");

            try
            {
                if (System.IO.File.Exists(sEdge + @"\MicrosoftEdge.exe"))
                {
                    // Launching by bare name leaves it to the system to find the executable.
                    System.Diagnostics.Process.Start("msedge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                // The App Paths key registers an executable for launching by name; a string
                // default value here counts as proof that starting by name will work.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\MicrosoftEdge.exe", false))
                {
                    if (key != null)
                    {
                        var sb = key.GetValue("");
                        RegistryValueKind valuekind = key.GetValueKind("");
                        if (valuekind == RegistryValueKind.String)
                        {
                            System.Diagnostics.Process.Start("MicrosoftEdge.exe", sUrl + "");
                            return true;
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (System.IO.File.Exists(sEdge + @"\msedge.exe"))
                {
                    System.Diagnostics.Process.Start(@"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                if (System.IO.File.Exists(sEdge + @"\MicrosoftEdge.exe"))
                {
                    System.Diagnostics.Process.Start("MicrosoftEdge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                if (System.IO.File.Exists(sEdge + @"\MicrosoftEdge.exe"))
                {
                    System.Diagnostics.Process.Start(sEdge + @"\MicrosoftEdge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                if (System.IO.File.Exists(sEdge + @"\msedge.exe"))
                {
                    System.Diagnostics.Process.Start(sEdge + @"\msedge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                // This relies on the trailing separator left by the Documents removal, so the path
                // resolves to the per-user Edge install under AppData\Local.
                if (System.IO.File.Exists(sEdge + @"AppData\Local\Microsoft\Edge\Application\msedge.exe"))
                {
                    System.Diagnostics.Process.Start(sEdge + @"AppData\Local\Microsoft\Edge\Application\msedge.exe", sUrl + "");
                    return true;
                }
            }
            catch { }

            try
            {
                // The registry key only gates the check; the 32-bit Program Files location is
                // tried before the 64-bit one.
                using (var r = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\msedge.exe", false))
                {
                    if (r != null)
                    {
                        string sBrowser = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
                        bool exists = System.IO.File.Exists(sBrowser);
                        if (exists == true)
                        {
                            System.Diagnostics.Process.Start(sBrowser, sUrl + "");
                            return true;
                        }
                        sBrowser = @"C:\Program Files\Microsoft\Edge\Application\msedge.exe";
                        bool exists2 = System.IO.File.Exists(sBrowser);
                        if (exists2 == true)
                        {
                            System.Diagnostics.Process.Start(sBrowser, sUrl + "");
                            return true;
                        }
                    }
                }
            }
            catch { }

            try
            {
                // A null argument throws at Contains, and a non-string argument throws at the
                // cast; both fall into the clipboard branch.
                bool iszh = ((string)sUrl).Contains("github.com");
                if (iszh == true)
                {
                    sUrl = ((string)sUrl).Replace("github.com", "hub.fastgit.org");
                    // Even when this launch succeeds, control still reaches the final return of
                    // false.
                    System.Diagnostics.Process.Start("msedge.exe", sUrl + "");
                }
            }
            catch
            {
                // If setting the clipboard itself throws, for example on a null URL, the outer
                // catch returns false.
                Clipboard.SetDataObject(sUrl);
            }

            return false;
        }
        catch (Exception ex)
        {
            return false;
        }
    }
}
