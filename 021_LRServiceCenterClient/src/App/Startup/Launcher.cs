/*
 * Starts the desktop client: after enabling visual styles and initializing Chromium through
 * HtmlUILauncher, it requires a first argument of "lrwifi" and a second, encoded argument that
 * carries JSON start parameters. The JSON fields fill static AsApplication settings, then the
 * embedded resource scheme is registered and AsApplication.Init runs, and only after that is
 * frmMain shown. Each failed check shows a message box and returns before the main form, and any
 * exception is caught and its message shown.
 */
using System;
using System.Windows.Forms;
using LRServiceCenterClient;
using LRServiceCenterClient.Code;
using System.Web;
using System.Reflection;
using Net.HtmlUI;

namespace App.Startup
{
    internal static class Launcher
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            bool useAsd = false;
            string params1 = null;
            Newtonsoft.Json.Linq.JObject json1 = null;
            bool wpsState = false;
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // If Chromium initialization reports false, the process returns without showing
                // any message.
                useAsd = HtmlUILauncher.InitializeChromium(null, null);
                if (!useAsd)
                    return;
                // At least two arguments are needed, and the comparison is case-sensitive, so
                // "LRWIFI" is rejected.
                if (args == null || args.Length <= 1 || string.Compare(args[0], "lrwifi") != 0)
                {
                    MessageBox.Show("启动错误，程序终止！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
                // args[1] is passed to TorvoNo.DeString with the key string and then URL-decoded;
                // the next step URL-decodes that result a second time before parsing it as JSON.
                params1 = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "PARAM_DECRYPT_KEY"));
                json1 = LrExtend.ToJObject(HttpUtility.UrlDecode(params1), true);
                // SiteID is upper-cased, while the other fields are stored as given.
                AsApplication.SiteID = LrExtend.ToObjectString(json1["siteid"]).ToUpper();
                AsApplication.UserID = LrExtend.ToObjectString(json1["userid"]);
                AsApplication.SN = LrExtend.ToObjectString(json1["sn"]);
                AsApplication.IsAdmin = LrExtend.ToBool(json1["isadmin"]);
                AsApplication.LrDataPath = LrExtend.ToObjectString(json1["dataPath"]);
                AsApplication.SendAppid = LrExtend.ToObjectString(json1["sendAppid"]);
                // Only site, user and serial are required; isadmin, dataPath and sendAppid may be
                // empty.
                if (LrExtend.IsEmpty(AsApplication.SiteID) || LrExtend.IsEmpty(AsApplication.UserID) || LrExtend.IsEmpty(AsApplication.SN))
                {
                    MessageBox.Show("启动错误，程序终止！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                HtmlUILauncher.RegisterEmbeddedScheme(executingAssembly, "lrservicecenterclient", null);
                // wpsState holds the inverse of Init's result, so true means initialization
                // failed.
                wpsState = !AsApplication.Init();
                if (wpsState)
                {
                    MessageBox.Show("参数错误！");
                    Application.Exit();
                    return;
                }
                // Blocks until the main form closes.
                Application.Run(new frmMain());
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsChromiumReady() => true;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsOfflineMode() => false;
    }
}
