/*
 * Starts the configuration window only when launched with a first argument of "lr" and an encoded
 * second argument. Main initializes Chromium, decodes and URL-decodes that argument into JSON, and
 * copies its fields into the static PeldaRio values. It then decrypts SystemPara.EncryptKey,
 * registers the embedded scheme and runs frmMain. Any other launch shows an error box and quits,
 * and an exception along the way is passed to MyDeBug.debug rather than rethrown.
 */
using Net.HtmlUI;
using System;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LRSystemConfig
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            bool isInitializeChromum = HtmlUILauncher.InitializeChromium(null, null);
            // If Chromium initialization fails, Main returns before any argument is read, and no
            // message is shown.
            if (!isInitializeChromum)
            {
                return;
            }
            try
            {
                // The "lr" comparison is exact and case-sensitive, and a second argument is also
                // required, so args of just {"lr"} fall to the error branch.
                if (args != null && args.Length > 1 && string.Compare(args[0], "lr") == 0)
                {
                    // The decode call is given Application.ProductName and
                    // EnumTorvoNoKey.NewSwtKey, and its result is then URL-decoded before JSON
                    // parsing.
                    string myDecodeStr = MyFunction.TorvoNo.DeString(args[1], Application.ProductName, EnumTorvoNoKey.NewSwtKey);
                    myDecodeStr = HttpUtility.UrlDecode(myDecodeStr);
                    // Each field below is read as obj[key].ToString(), so a missing key or a
                    // non-numeric value for long.Parse or int.Parse throws into the catch block,
                    // and the form never opens.
                    JObject obj = JObject.Parse(myDecodeStr);
                    PeldaRio.SITEID = obj["siteid"].ToString().ToUpper();
                    PeldaRio.ISADMIN = obj["isadmin"].ToString();
                    PeldaRio.USERID = obj["userid"].ToString();
                    // An empty lng value falls back to "cn".
                    PeldaRio.LNG = (!string.IsNullOrEmpty(obj["lng"].ToString()) ? obj["lng"].ToString() : "cn");
                    PeldaRio.SITEPV = long.Parse(obj["sitepv"].ToString());
                    PeldaRio.LRPATH = obj["lrstartpath"].ToString();
                    PeldaRio.LRDATAPATH = obj["lrdata"].ToString();
                    PeldaRio.SN = obj["sn"].ToString();
                    PeldaRio.SWT_SERVER_HOST = obj["host"].ToString();
                    PeldaRio.SWT_INTERNAL_SERVER = obj["swt_internal_server"].ToString();
                    PeldaRio.SWT_WEBSHOWHOST = obj["webShowHost"].ToString();
                    PeldaRio.SWT_WXVERIFY_APPID = obj["wxverify_appid"].ToString();
                    PeldaRio.SWT_WXVERIFY_SERVER_HOST = obj["swt_wxverify_server_host"].ToString();
                    PeldaRio.SWT_ARCHIVES_SERVER_HOST = obj["swt_archives_server_host"].ToString();
                    // The cdn, isyiaitaouser and isforcewxbind flags are true only for the exact
                    // string "1". By contrast, ismoresite must read "True" or "False" in any case,
                    // or Convert.ToBoolean throws.
                    PeldaRio.CDNHTTP = (obj["cdn"].ToString() == "1") ? true : false;
                    PeldaRio.UserPurview = long.Parse(obj["userpurview"].ToString());
                    PeldaRio.UserPurview_new = obj["userpurviewnew"].ToString();
                    PeldaRio.OPERATOR_PURVIEW = long.Parse(obj["operatorpurview"].ToString());
                    PeldaRio.SWT_APPID = int.Parse(obj["sendappid"].ToString());
                    PeldaRio.ISYIAITAOUSER = (obj["isyiaitaouser"].ToString() == "1") ? true : false;
                    PeldaRio.ISMORESITE = Convert.ToBoolean(obj["ismoresite"].ToString());
                    PeldaRio.ISFORCEWXBIND = obj["isforcewxbind"].ToString() == "1" ? true : false;

                    PeldaRio.ACCOUNTSN = obj["accountsn"].ToString();
                    PeldaRio.ACCOUNTUSERID = obj["accountuserid"].ToString();

                    PeldaRio.KFVERISON = obj["kfverison"].ToString();
                    PeldaRio.PAGETYPE = obj["pagetype"].ToString();

                    // This runs before the form is created, replacing SystemPara.EncryptKey with
                    // its decrypted value.
                    SystemPara.EncryptKey = MyFunction.TorvoNo.Decrypt("YOUR_DEFAULT_KEY", SystemPara.EncryptKey);
                    HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded");
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Application.Run blocks until frmMain closes.
                    Application.Run(new frmMain());
                }
                else
                {
                    MessageBox.Show("请在智能云客中启动程序", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here, after which Main returns and the process ends.
                MyDeBug.debug(ex.ToString());
            }
        }
    }
}
