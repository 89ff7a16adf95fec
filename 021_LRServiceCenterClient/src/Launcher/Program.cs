/*
 * Starts the client by initializing Chromium and then checking the launch arguments, which must be
 * "OpenServiceCenter" followed by an encoded JSON payload. The payload fills the AsApplication
 * fields. After that the embedded http scheme is registered and AsApplication.Init runs before
 * frmMain is shown. Invalid arguments or missing values show a prompt and exit.
 */
using LRServiceCenterClient;
using LRServiceCenterClient.Code;
using LRServiceCenterClient.Properties;
using Net.HtmlUI;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;

namespace Launcher
{
    internal static class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining), STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // If Chromium initialization returns false, Main ends with no message.
                if (HtmlUILauncher.InitializeChromium(null, null))
                {
                    // Requires at least two arguments, with the first equal to "OpenServiceCenter"
                    // under a case-sensitive comparison.
                    if (((args == null) || (args.Length <= 1)) || (string.Compare(args[0], "OpenServiceCenter") != 0))
                    {
                        MessageBox.Show("Please open this system from the DALDELIO app.", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Application.Exit();
                        return;
                    }
                    // The second argument goes through TorvoNo.DeString and is then URL-decoded
                    // twice, here and on the next line, before JSON parsing.
                    string str = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "00000000-0000-0000-0000-000000000000"));
                    Newtonsoft.Json.Linq.JObject obj2 = LrExtend.ToJObject(HttpUtility.UrlDecode(str), true);
                    // SiteID is upper-cased. SendAppid names the app that frmMain sends its
                    // messages to.
                    AsApplication.SiteID = LrExtend.ToObjectString(obj2["f"]).ToUpper();
                    AsApplication.UserID = LrExtend.ToObjectString(obj2["u"]);
                    AsApplication.SN = LrExtend.ToObjectString(obj2["SN"]);
                    AsApplication.IsAdmin = LrExtend.ToBool(obj2["IsAdmin"]);
                    AsApplication.LrDataPath = LrExtend.ToObjectString(obj2["LrData_Path"]);
                    AsApplication.SendAppid = LrExtend.ToObjectString(obj2["appid"]);
                    // Site, user and SN are required. IsAdmin, LrData_Path and appid may be empty.
                    if ((LrExtend.IsEmpty(AsApplication.SiteID) || LrExtend.IsEmpty(AsApplication.UserID)) || LrExtend.IsEmpty(AsApplication.SN))
                    {
                        MessageBox.Show("Please open this system from the DALDELIO app.", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Application.Exit();
                        return;
                    }
                    // Must run before frmMain is created, because the form's start address uses
                    // this scheme.
                    HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "http", null);
                    if (!AsApplication.Init())
                    {
                        MessageBox.Show("This system initialization failed.");
                        Application.Exit();
                    }
                    else
                    {
                        Application.Run(new frmMain());
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception during startup is shown as a message box, and then Main returns.
                MessageBox.Show(exception.Message);
            }
        }
    }
}
