/*
 * Starts the desktop app: it sets up WinForms styles and the embedded Chromium runtime, then
 * copies login settings from a command-line token into static PublicClass fields. Only after that
 * does it initialize the database and run frmPriteTra. The token is passed through
 * TorvoNo.DeString, URL-decoded and parsed as JSON.
 */
using System;
using System.Windows.Forms;
using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;

namespace LRAnalysis
{
    static partial class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // If Chromium setup reports failure, Main returns silently, before any arguments
                // are read.
                bool inited = HtmlUILauncher.InitializeChromium();
                if (!inited)
                    return;
                // Needs at least two arguments, and the first must match "/lrcache" exactly, case
                // included; the token is the second.
                if (args != null && args.Length > 1 && String.Compare(args[0], "/lrcache") == 0)
                {
                    var ss = args[1] ?? "";
                    string tmpemi = System.Web.HttpUtility.UrlDecode(TorvoNo.DeString(ss, "<encrypted-login-data>"));
                    var user = JObject.Parse(tmpemi);
                    // Each field goes through CheckString or CheckInt rather than being cast
                    // directly from the JToken.
                    PublicClass.loginname = PublicClass.CheckString(user["loginname"]);
                    PublicClass.websiteid = PublicClass.CheckString(user["websiteid"]);
                    PublicClass.lng = PublicClass.CheckString(user["lng"]);
                    PublicClass.LRAppID = PublicClass.CheckInt(user["lrappid"]);
                    PublicClass.serverurl = PublicClass.CheckString(user["serverurl"]);
                    PublicClass.sn = PublicClass.CheckString(user["sn"]);
                    // The flag is true only when the value is exactly "OK"; any other text,
                    // including empty, gives false.
                    PublicClass.cdn = PublicClass.CheckString(user["cdn"]) == "OK";
                    PublicClass.JHDHWordCount = PublicClass.CheckInt(user["jhdhwordcount"]);
                    PublicClass.JHDHOWordCount = PublicClass.CheckInt(user["jhdhowordcount"]);
                    PublicClass.JJDHWordCount = PublicClass.CheckInt(user["jjdhwordcount"]);
                    PublicClass.JJDHOWordCount = PublicClass.CheckInt(user["jjdhowordcount"]);
                    PublicClass.PTDHWordCount = PublicClass.CheckInt(user["ptdhwordcount"]);
                    PublicClass.PTDHOWordCount = PublicClass.CheckInt(user["ptdhowordcount"]);
                    // The same umkspwd value sets both the cache password and the history
                    // password.
                    PublicClass.cachefilepwd = PublicClass.CheckString(user["umkspwd"]);
                    PublicClass.historyfilepwd = PublicClass.CheckString(user["umkspwd"]);
                    var umksPath = PublicClass.CheckString(user["umkspath"]);
                    // The parts are joined with no separator added, so umkspath needs a trailing
                    // backslash: "D:\data\" + "12" + "\" + "h.db" gives "D:\data\12\h.db".
                    if (umksPath.Length > 0)
                        PublicClass.historyfile = umksPath + PublicClass.websiteid + "\\" + PublicClass.CheckString(user["umks"]);
                    else
                        PublicClass.historyfile = PublicClass.LRDataPathFormat + PublicClass.websiteid + "\\" + PublicClass.CheckString(user["umks"]);
                    PublicClass.LRDownLoadExcelPurview = PublicClass.CheckString(user["lrdownloadexcelpurview"]) == "OK";
                }
                else
                {
                    // When this dialog returns OK, the process exits before any database or window
                    // setup.
                    var se = MessageBox.Show("登录信息为空，请先确认是否通过浏览器登录。是否继续进入?", "登录验证", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bool btn = se == DialogResult.OK;
                    if (btn)
                    {
                        Application.Exit();
                        return;
                    }
                }
                // Runs after the login fields are filled, so both initializers can read them.
                PublicClass.InitDataBase();
                PublicClass.Init();
                // The scheme is registered before the form runs, so pages that use it can resolve
                // embedded resources.
                HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "app.example", null);
                Application.Run(new frmPriteTra());
            }
            catch (Exception exp)
            {
                // Any startup failure ends up here and is logged, and no form is shown.
                MyDeBug.debug("启动报错："+exp.ToString());
            }
        }
    }
}
