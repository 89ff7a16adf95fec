/*
 * Starts the desktop app: it initializes Chromium, requires a launch command plus an encoded JSON
 * parameter argument, and unpacks that argument into the shared AsApplication settings. It then
 * derives a string status code from the admin flag, the permission bits, the open flag and the
 * expiry date. Any exception while parsing is logged, shown in a message box and ends the program.
 * Only when the status stays "0" is the local database structure updated. After that, the callback
 * is sent, the embedded scheme is registered, AsApplication is initialized and the main form runs.
 */
using MivoLia.Codes;
using MivoLia.Codes.Common;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;
using System.Web;
using System.Windows.Forms;

namespace MivoLia
{
    /// <summary>
    /// 程序入口类，负责初始化应用程序并处理整个程序的启动流程
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        /// <param name="args">
        /// 命令行参数数组，第一个元素为指令（如 "lr"），
        /// 第二个元素为加密的 JSON 参数字符串
        /// </param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            //设置程序以启用新的版本布局
            Application.SetCompatibleTextRenderingDefault(false);

            //初始化chromium框架
            bool InitializeState = HtmlUILauncher.InitializeChromium();

            if (!InitializeState)
            {
                // If Chromium fails to initialize, the program exits without logging or showing a
                // message.
                return;
            }

            ErrorLog.AddLog("启动exe");

            try
            {
                #region 参数验证

                // These defaults stay in place when later branches leave them untouched: MaxCount
                // stays 20 without function auth data, and state stays "0" unless a check changes
                // it.
                AsApplication.SendAppid = "";
                AsApplication.Siteid = "LGN00000000";
                AsApplication.Userid = "";
                AsApplication.IsDebug = false;
                AsApplication.MaxCount = 20;
                AsApplication.state = "0";

                DateTime now = DateTime.Now;
                AsApplication.CompanyMsxTime = now.ToString("yyyy-MM-dd");
                AsApplication.Operators = JArray.Parse("['王小明王小明王小明王小明王小明王小明王小明王小明王小明王小明王小明王小明', '李小红']");

                //防止从浏览器打开程序
                if (args == null || !(args.Length > 1 && string.Compare(args[0], "lr") == 0))
                {
                    // Reached when there are fewer than two arguments or the first one is not
                    // exactly "lr" (the comparison is case-sensitive).
                    MessageBox.Show("请在商务通中启动程序！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }

                // The second argument goes through TorvoNo.DeString with the key "MivoLia" and is
                // then URL-decoded; text that is not valid JSON throws and lands in the catch
                // block.
                string paramJson = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "MivoLia"));
                JObject param = JObject.Parse(paramJson);

                AsApplication.SendAppid = ConvertTo.ToObjectString(param["sendappid"]);
                AsApplication.Siteid = ConvertTo.ToObjectString(param["siteid"]);
                AsApplication.Userid = ConvertTo.ToObjectString(param["userid"]);
                AsApplication.VisitorType = ConvertTo.ToObjectString(param["visitortypenew"]);

                // A missing swtfunctionauth key makes this line throw, and the catch block reports
                // it like any other startup error.
                string functionAuth = param["swtfunctionauth"].ToString();

                if (string.IsNullOrEmpty(AsApplication.SendAppid) || string.IsNullOrEmpty(AsApplication.Siteid) || string.IsNullOrEmpty(AsApplication.Userid))
                {
                    throw new Exception("参数为空错误");
                }

                // An empty function auth string skips every status check, so state remains "0" and
                // only IsSuccessOpenFunction is read.
                if (functionAuth.Length > 0)
                {
                    JObject authInfo = JObject.Parse(functionAuth);
                    AsApplication.MaxCount = ConvertTo.ToInt(authInfo["authcount"]);

                    int isAdmin = Convert.ToInt32(param["isadmin"].ToString());
                    string userPurview = param["userpurviewnew"].ToString();

                    //非管理员需校验权限位
                    if (isAdmin == 0)
                    {
                        if (!string.IsNullOrEmpty(userPurview))
                        {
                            char[] purviewChars = userPurview.ToCharArray();
                            // Non-admins need the 47th character (index 46) to be '1'; for
                            // example, a 40-character purview string or a '0' at that position
                            // sets state "3".
                            if (purviewChars.Length >= 47)
                            {
                                if (purviewChars[46] != '1')
                                {
                                    AsApplication.state = "3";
                                }
                            }
                            else
                            {
                                AsApplication.state = "3";
                            }
                        }
                        else
                        {
                            AsApplication.state = "3";
                        }
                    }

                    JObject funcAuth = JObject.Parse(param["swtfunctionauth"].ToString());
                    int isOpen = 0;
                    if (funcAuth != null && funcAuth["isopen"] != null && funcAuth["isopen"].ToString() != "")
                    {
                        isOpen = Convert.ToInt32(funcAuth["isopen"].ToString());
                    }

                    // These checks can overwrite "3": a non-admin who lacks the permission bit but
                    // has isopen 0 moves to "1", and then to "4" or "5".
                    if (isOpen == 0)
                    {
                        AsApplication.state = "1";
                        AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(param["issuccessopenfunction"]);
                    }
                    else
                    {
                        AsApplication.CompanyMsxTime = funcAuth["authmaxtime"].ToString();
                        // State becomes "2" only once authmaxtime has passed; before that, state
                        // keeps "0" or "3", while CompanyMsxTime now holds authmaxtime instead of
                        // today's date.
                        if (DateTime.Now > Convert.ToDateTime(funcAuth["authmaxtime"].ToString()))
                        {
                            AsApplication.state = "2";
                            AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(param["issuccessopenfunction"]);
                        }
                    }

                    if (AsApplication.state == "1")
                    {
                        AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(param["issuccessopenfunction"]);
                        // State "1" is refined here: issuccessopenfunction equal to "1" gives "4",
                        // and any other value gives "5".
                        if (AsApplication.IsSuccessOpenFunction.Equals("1"))
                        {
                            AsApplication.state = "4";
                        }
                        else
                        {
                            AsApplication.state = "5";
                        }
                    }
                }
                else
                {
                    AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(param["issuccessopenfunction"]);
                }

                #endregion
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "启动exe失败");
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }

            if (AsApplication.state == "0")
            {
                // Only the unrestricted state "0" looks up the site's local data path, and the
                // database structure is updated only when a path comes back.
                var isMSAppPath = MivoLia.Common.PublicClass.GetTordeLioDataPath(AsApplication.Siteid, MivoLia.Common.PublicClass.DouYinDBname);

                if (!string.IsNullOrEmpty(isMSAppPath))
                {
                    //加载Lr_FastApp.db3数据库表结构    调用即自动更新数据库表结构未创建的表和字段
                    MivoLia.Common.UpdateLocalTempDBStructure.UpdateFastAppDB(isMSAppPath);
                }
            }

            // This runs for every state that got through parsing, so restricted states also reach
            // the main form.
            AppSendParaUtil.SendToLRAppPara("openappcallback");

            //注册内嵌资源
            HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded", null);

            AsApplication.Init();

            Application.Run(new frmMain());
        }
    }
}
