/*
 * Starts the desktop client: it initializes the embedded Chromium runtime, decodes a launch
 * argument into a JSON settings object, copies its fields into SystemPara and validates the site
 * record it carries. Each failed check writes a message into SystemPara.Error, and the local
 * database files are checked and their schemas updated only while that stays empty. Unless no
 * arguments were passed or a database check fails, startup then sends a process notice through
 * MessageSender, registers the embedded PageView scheme and runs frmMain, so the main form must
 * handle a non-empty SystemPara.Error itself.
 */
using System;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using TalleRel;
using TalleRel.Common;
using TalleRel.Model;
using App.Hashing;
using WindowMessaging;

namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Chromium must be initialized before any HtmlUI form is created; both callback hooks
            // are passed as null, and a false result ends the process before anything else runs.
            bool isinit = HtmlUILauncher.InitializeChromium(default(Action<Net.HtmlUI.ChromiumCore.Event.OnBeforeCfxInitializeEventArgs>), default(Action<Chromium.Event.CfxOnBeforeCommandLineProcessingEventArgs>));
            if (!isinit)
                return;

            // A fresh FastAppInitData with every member null is installed before argument parsing,
            // so later code finds an instance even when parsing fails.
            PublicData.Instance.InitData = new FastAppInitData();
            {
                // Any exception here is only shown in a message box, such as invalid JSON, a
                // missing key whose null result is then dereferenced, or an unparsable number or
                // date; execution then continues to the SystemPara.Error check with whatever
                // fields were set before the failure.
                try
                {
                    if (args != null && args.Length > 0)
                    {
                        // The second argument is decoded by TorvoNo.DeString with a key from
                        // CryptoHelper and then URL-decoded, and the result must be JSON object
                        // text.
                        var fastappinfojsonstr = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], CryptoHelper.DecryptString(10056)));

                        JObject newshopjobject = JObject.Parse(fastappinfojsonstr);
                        // These four fields are copied before any validation, so a missing key
                        // throws here and leaves the later fields unset.
                        SystemPara.Siteid = newshopjobject["siteid"].ToString();
                        SystemPara.SendappId = newshopjobject["fastappid"].ToString();
                        SystemPara.UserName = newshopjobject["username"].ToString();
                        SystemPara.ErrorPath = newshopjobject["errorpath"].ToString().Trim();//所有使用微信编程工具的路径

                        // sitelist holds a nested JSON object stored as a string, so it is parsed
                        // a second time below.
                        string sitelist = newshopjobject["sitelist"].ToString();
                        // An empty string and an object with no properties set the same error text
                        // and skip the index, expiry and flag checks.
                        if (sitelist.Length <= 0)
                        {
                            SystemPara.Error = CryptoHelper.DecryptString(37272);
                        }
                        else
                        {
                            JObject siteobject = JObject.Parse(sitelist);
                            if (siteobject.Count <= 0)
                            {
                                SystemPara.Error = CryptoHelper.DecryptString(37272);
                            }
                            else
                            {
                                // index, the site flag and curmessagecount must be integer
                                // strings, otherwise Convert.ToInt32 throws into the catch.
                                int index = Convert.ToInt32(newshopjobject["index"].ToString());
                                int siteflag = Convert.ToInt32(siteobject[CryptoHelper.DecryptString(33628)].ToString());
                                SystemPara.CompanyMsxTime = siteobject["msxtime"].ToString();
                                //状态改变下次运行时的执行状态
                                SystemPara.BisLeaveMessageShowHongDian = (Convert.ToInt32(newshopjobject["curmessagecount"].ToString()) > 0) ? true : false;

                                // The three checks run in order and a later failure overwrites the
                                // earlier message, so with index 0 and an expired msxtime the
                                // final text comes from key 37272, not 37240.
                                if (index == 0)
                                    SystemPara.Error = CryptoHelper.DecryptString(37240);
                                // msxtime is parsed with the current culture and compared with
                                // local time, so the site counts as expired from the first moment
                                // after that value.
                                if (DateTime.Now > Convert.ToDateTime(siteobject["msxtime"].ToString()))
                                    SystemPara.Error = CryptoHelper.DecryptString(37272);
                                if (siteflag == 0)
                                    SystemPara.Error = CryptoHelper.DecryptString(37272);
                            }
                        }

                        // When the accumulated message begins with the prefix from key 37316, the
                        // error is cleared and BisSuccessOpenFunction is copied from the payload,
                        // so startup proceeds as if no error occurred.
                        if (SystemPara.Error.StartsWith(CryptoHelper.DecryptString(37316)))
                        {
                            SystemPara.BisSuccessOpenFunction = newshopjobject["BisSuccessOpenFunction"].ToString();
                            SystemPara.Error = "";
                        }
                    }
                    else
                    {
                        // With no arguments the user sees an error dialog and the process ends
                        // here without starting the UI.
                        var result = MessageBox.Show("请检查该店铺的[error]软件配置项为空且微信编程工具安装目录存在【微信编程工具\\微信编程工具.exe】文件! \r\n是否毕小店配置功能界面？", "微信编程工具", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (result == DialogResult.OK)
                        {
                            System.Windows.Forms.Application.Exit();
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }

            // Database preparation runs only when no error is pending; a pending error leaves the
            // files untouched but still opens the main form.
            if (SystemPara.Error.Length == 0)
            {
                string dbpath = CryptoHelper.DecryptString(37390);
                String DbPathFile = CryptoHelper.DecryptString(38476);
                // Either database check failing ends startup before the main form is shown, and
                // the second check is skipped when the first fails.
                if (!PublicClass.CheckDbFile(SystemPara.Siteid, CryptoHelper.DecryptString(2232), DbPathFile) || !PublicClass.CheckDbFile(SystemPara.Siteid, CryptoHelper.DecryptString(2112), dbpath))
                    return;

                // Both databases live under the site's mp-weixin folder, and their schemas are
                // updated before the UI can open them.
                string path = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "\\mp-weixin", PublicClass.clientsDbFileName);
                UpdateLocalTempDBStructure.UpdateClientDB(path);

                path = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "\\mp-weixin", PublicClass.chatAndMsgDbFileName);
                UpdateLocalTempDBStructure.UpdateFastAppDB(path);
            }

            // The notice is sent on every path that reaches here, including those with a pending
            // error.
            MessageSender.SendProcessInfo(CryptoHelper.DecryptString(40122));
            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault has to run before any form is created, which is
            // why it comes before frmMain is constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            // PageView content is served from this executable's embedded resources and is
            // registered before frmMain can request it.
            HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "PageView", null);
            Application.Run(new frmMain());
        }
    }
}
