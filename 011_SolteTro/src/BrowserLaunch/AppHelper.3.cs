/*
 * Opens a target, usually a URL, by trying a fixed chain of launch methods until one of them
 * works. Each method in the chain has its own try/catch, so a failure just moves on to the next
 * method. TryOpenInBrowser checks registry entries and files under the base folder before using a
 * last-resort program. OpenInBrowser switches between a program launch, an Internet Explorer COM
 * instance and RunTarget, and it picks the order by whether the target contains a resolved marker.
 * The remaining helpers check that a registry key's default value is a string, and turn an input
 * into a culture name or CultureInfo with a fallback.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryOpenInBrowser(object a)
        {
            try
            {
                if (IsTextEmpty(a))
                {
                    return false;
                }

                // Removes every occurrence of a resolved substring from the base folder, and the
                // result is the root for all the relative file checks below.
                string path = (string)ReplaceText(GetBaseFolder(), ResolveString(354066), "");

                try
                {
                    string unityInstallPath = GetRegistryValue(ResolveString(354090), null, null) as string;

                    // When the registry value is missing, the step launches only if the file
                    // exists, and otherwise it falls through to the registry check below without
                    // returning.
                    if (unityInstallPath == null)
                    {
                        if (FileExists(ConcatTwo(path, ResolveString(354212))))
                        {
                            RunProgram(ResolveString(354188), a);
                            return true;
                        }
                    }
                    else
                    {
                        // Takes the text between the first pair of double quotes, so a value of
                        // "C:\a\b.exe" "%1" gives split[1] as C:\a\b.exe. A value with no quote
                        // gives null, which leads to a failed start that the catch swallows.
                        string[] split = (string[])SplitText(unityInstallPath, new char[] { '"' });

                        unityInstallPath = split.Length >= 2 ? split[1] : null;

                        ProcessStartInfo psi = new ProcessStartInfo();

                        ConfigureStartInfo(psi, ResolveString(354188));

                        SetStartArguments(psi, a);

                        SetStartFileName(psi, unityInstallPath);

                        // Success means only that Process.Start did not throw, because the
                        // returned process is never inspected.
                        Process process = Process.Start(psi);

                        return true;
                    }
                }
                catch
                {
                }

                try
                {
                    // Opens the key read-only. A null key skips the step, and the finally block
                    // disposes the key only when it was opened.
                    RegistryKey openKey = Registry.LocalMachine.OpenSubKey((string)ResolveString(340398), false);
                    try
                    {
                        if (openKey != null)
                        {
                            string name = string.Empty;
                            object value = openKey.GetValue(name);

                            // GetValueKind throws when the key has no default value, and the outer
                            // catch turns that into a move to the next step. Any kind other than
                            // String also falls through.
                            if (openKey.GetValueKind(name) == RegistryValueKind.String)
                            {
                                RunProgram(ResolveString(354318), a);
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        if (openKey != null)
                        {
                            DisposeObject(openKey);
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // In these first two file checks, the program that runs is a separately
                    // resolved string, not the file whose existence was checked.
                    if (FileExists(ConcatTwo(path, ResolveString(354344))))
                    {
                        RunProgram(ResolveString(354476), a);
                        return true;
                    }
                }
                catch
                {
                }

                try
                {
                    if (FileExists(ConcatTwo(path, ResolveString(354512))))
                    {
                        RunProgram(ResolveString(354630), a);
                        return true;
                    }
                }
                catch
                {
                }

                try
                {
                    if (FileExists(ConcatTwo(path, ResolveString(354660))))
                    {
                        // From here on, the same file path that passed the existence check is the
                        // program that runs.
                        RunProgram(ConcatTwo(path, ResolveString(354660)), a);
                        return true;
                    }
                }
                catch
                {
                }

                try
                {
                    if (FileExists(ConcatTwo(path, ResolveString(354754))))
                    {
                        RunProgram(ConcatTwo(path, ResolveString(354754)), a);
                        return true;
                    }
                }
                catch
                {
                }

                try
                {
                    if (FileExists(ConcatTwo(path, ResolveString(354850))))
                    {
                        RunProgram(ConcatTwo(path, ResolveString(354850)), a);
                        return true;
                    }
                }
                catch { }

                try
                {
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey((string)ResolveString(354918), false);
                    try
                    {
                        // The key only has to exist, and its values are never read. It gates two
                        // absolute file paths that are tried in order.
                        if (regKey != null)
                        {
                            if (FileExists(ResolveString(355052)))
                            {
                                RunProgram(ResolveString(355052), a);
                                return true;
                            }

                            if (FileExists(ResolveString(355164)))
                            {
                                RunProgram(ResolveString(355164), a);
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        if (regKey != null)
                        {
                            DisposeObject(regKey);
                        }
                    }
                }
                catch { }

                try
                {
                    // This last resort has no existence check. If it throws, the failure is
                    // recorded and a notice is shown before the method returns false.
                    RunProgram(ResolveString(355288), a);
                    return true;
                }
                catch
                {
                    NoteFailedUrl(a);
                    ShowNotice(GetFailureNotice());
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInBrowser(object a)
        {
            if (IsTextEmpty(a))
            {
                return;
            }

            bool notFound = IndexOfText(a, ResolveString(355316)) == -1;

            if (!notFound)
            {
                try
                {
                    RunProgram(ResolveString(355288), a);
                }
                catch
                {
                    try
                    {
                        // Makes the Internet Explorer instance visible before navigating, so the
                        // page appears in a window.
                        SHDocVw.InternetExplorerClass InternetCore = new SHDocVw.InternetExplorerClass();

                        SetBrowserVisible(InternetCore, true);

                        // Navigate2 takes every argument by ref as object, so each value needs its
                        // own local. The empty strings fill the flags, target frame, post data and
                        // headers parameters.
                        object iUrl = a;

                        object title = "";

                        object describe = "";

                        object _iUrl = "";
                        object _unathoirty = "";

                        InternetCore.Navigate2(ref iUrl, ref title, ref describe, ref _iUrl, ref _unathoirty);
                    }
                    catch
                    {
                        try
                        {
                            RunTarget(a);
                        }
                        catch
                        {
                            NoteFailedUrl(a);
                            ShowNotice(GetFailureNotice());
                        }
                    }
                }

                return;
            }

            try
            {
                RunTarget(a);
            }
            catch
            {
                try
                {
                    SHDocVw.InternetExplorerClass InternetCore = new SHDocVw.InternetExplorerClass();

                    SetBrowserVisible(InternetCore, true);

                    object iUrl1 = a;

                    object title1 = "";

                    object describe1 = "";

                    object _iUrl1 = "";
                    object _unathoirty1 = "";

                    InternetCore.Navigate2(ref iUrl1, ref title1, ref describe1, ref _iUrl1, ref _unathoirty1);
                }
                catch
                {
                    try
                    {
                        RunProgram(ResolveString(355288), a);
                    }
                    catch
                    {
                        NoteFailedUrl(a);
                        ShowNotice(GetFailureNotice());
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasRegistryFlag(object a)
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey((string)ConcatThree(ResolveString(355328), a.ToString(), ResolveString(355436)), false);

                try
                {
                    if (regKey != null)
                    {
                        string name = string.Empty;

                        object value = regKey.GetValue(name);

                        if (regKey.GetValueKind(name) == RegistryValueKind.String)
                        {
                            return true;
                        }
                    }
                }
                finally
                {
                    if (regKey != null)
                    {
                        DisposeObject(regKey);
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCultureName(object a)
        {
            string value = string.Empty;
            try
            {
                CultureInfo findCulture = (CultureInfo)FindCulture(a);

                if (findCulture != null)
                {
                    value = (string)DescribeCulture(findCulture);
                }
            }
            catch { }
            finally
            {
                try
                {
                    if (IsTextEmpty(value))
                    {
                        value = (string)FallbackCultureName(a);
                    }
                }
                catch { }
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CultureInfo ParseCulture(object a)
        {
            CultureInfo findCulture = null;
            try
            {
                findCulture = (new CultureInfo((string)GetCultureKey(a)));
            }
            catch
            {
                try
                {
                    if (findCulture == null) { findCulture = (new CultureInfo((string)GetFallbackCultureKey(a))); }
                }
                catch { }
            }
            finally
            {
                try
                {
                    if (findCulture == null) { findCulture = (new CultureInfo((string)GetFallbackCultureKey(a))); }
                }
                catch { }
            }

            return findCulture;
        }
    }
}
