/*
 * Opens a web address in a browser, trying an installed Chrome first, then Firefox, then a chain
 * of Internet Explorer and shell fallbacks. OpenURL asks CheckBrowserExist whether each browser
 * has an App Paths registry entry and launches the first one found. Any failure hands the address
 * to OpenNewIEUrl. OpenNewIEUrl tries up to three launch methods, in an order set by the address
 * text, and copies the address to the clipboard with a message only when all of them throw. No
 * state is kept between calls.
 */
namespace LRSystemConfig {
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    internal class OpenUrlUtil {

        /// <summary>
        /// 检查指定浏览器是否存在
        /// </summary>
        /// <param name="softName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckBrowserExist(object softName) {
            // Returns true only when HKLM App Paths has a key named softName plus ".exe" whose
            // default value is a string. A missing key gives false, and any registry error,
            // including a missing default value, is caught and gives false.
            bool functionReturnValue = false;
            bool bFind = false;
            string strPathName;
            RegistryValueKind vType;
            
            try {
                // 第一次分配RegistryKey(注册表)类型值
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" 
                                + (softName.ToString() + ".exe")), false)) {
                    
                    // 判定是否成功
                    if ((key != null)) {
                        strPathName = String.Empty;
                        // 得到浏览器的具体位置
                        key.GetValue(strPathName);
                        // The empty name selects the key's default value. The value read on the
                        // line above is discarded, so only its kind decides the result.
                        vType = key.GetValueKind(strPathName);
                        if ((vType == RegistryValueKind.String)) {
                            //程序真正存在
                            bFind = true;
                        }
                    }
                }
                functionReturnValue = bFind;
            }
            catch {
                //分析不了注册表支行就粗暴的让其返回false
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// 打开网址：优先使用谷歌浏览器，其次火狐浏览器，都不存在时改用IE或默认方式打开
        /// </summary>
        /// <param name="url"></param>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenURL(object url) {
            bool bcheckBrowserExist;
            string str;
            
            // CheckBrowserExist catches its own errors, so the catch below is reached when
            // Process.Start fails or url is not a string. Either way the address still goes to
            // OpenNewIEUrl.
            try {
                str = "chrome";
                bcheckBrowserExist = CheckBrowserExist(str);
                if ((bcheckBrowserExist == true)) {
                    // 如果是谷歌浏览器存在
                    Process.Start("chrome.exe", ((string)url));
                    return;
                }
                
                // 如果是火狐浏览器存在
                str = "firefox";
                bcheckBrowserExist = CheckBrowserExist(str);
                if ((bcheckBrowserExist == true)) {
                    Process.Start("firefox.exe", ((string)url));
                    return;
                }
            }
            catch {
                OpenNewIEUrl(url);
                return;
            }
            // Reached when neither Chrome nor Firefox is registered.
            OpenNewIEUrl(url);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenNewIEUrl(object url) {
            bool bnotzoosurl;
            
            // 判断是否是正品站点页面，决定优先采用的打开方式
            bnotzoosurl = (((string)url).IndexOf("zoos") != -1);
            
            if (bnotzoosurl) {
                try {
                    Process.Start("IExplore.exe", ((string)url));
                }
                catch {
                    try {
                        NavigateWithIE(url);
                    }
                    catch {
                        try {
                            Process.Start((string)url);
                        }
                        catch {
                            // Last resort, reached only after all three launch attempts have
                            // thrown.
                            CopyUrlAndShowTip(url);
                        }
                    }
                }
                return;
            }
            
            try {
                Process.Start((string)url);
            }
            catch {
                try {
                    NavigateWithIE(url);
                }
                catch {
                    try {
                        Process.Start("IExplore.exe", ((string)url));
                    }
                    catch {
                        CopyUrlAndShowTip(url);
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NavigateWithIE(object url) {
            // Creates an Internet Explorer automation object over COM and navigates it. Any
            // failure propagates to the caller's catch, which then moves on to the next fallback.
            SHDocVw.InternetExplorerClass explore = new SHDocVw.InternetExplorerClass();
            // 定义Visible属性值为true，让客户端打开下可见的IE
            explore.Visible = true;
            // ie打开网址
            object target = url;
            // Empty strings are passed for the flags, frame name, post data and headers arguments,
            // so only the target address carries meaning.
            object flags = "";
            object targetFrameName = "";
            object postData = "";
            object headers = "";
            explore.Navigate2(ref target, ref flags, ref targetFrameName, ref postData, ref headers);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CopyUrlAndShowTip(object url) {
            // Puts the address on the clipboard so the user can paste it, then shows a fixed
            // message.
            Clipboard.SetDataObject(url);
            MessageBox.Show("站点ID为11位字符,请重新输入！");
        }
    }
}
