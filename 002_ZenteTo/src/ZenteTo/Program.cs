/*
 * Starts the application. It checks the launch arguments, copies the values they carry into the
 * static PublicData settings, then initializes the Chromium-based HTML UI and runs frmMain.
 * PublicData.IsNewClient chooses the argument format: a "setjsondata" command whose second
 * argument is decoded into a JSON object, or a "weibo" command whose second argument is a
 * '#'-separated list of URL-encoded fields. If the first argument does not match the expected
 * command, or there is no second argument, nothing is assigned and the form starts with whatever
 * PublicData already held. All settings are written before frmMain is constructed.
 */
using ZenteTo.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Web;

namespace ZenteTo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region 判断客户端版本及请求参数有效性


            // Any exception here ends Main silently through the empty outer catch, with no message
            // and no window. This includes a failed parse or a failure while the form runs.
            try
            {
                // Missing arguments are rejected only outside a debugger. Under a debugger an
                // empty args array passes, neither branch below matches, and the UI starts with
                // PublicData defaults.
                if (!Debugger.IsAttached)
                {
                    if (args.Length == 0)
                    {
                        MessageBox.Show("参数请求类型有误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (PublicData.IsNewClient)
                {
                    // string.Compare is case-sensitive here, so only the exact lowercase
                    // "setjsondata" selects this path.
                    if (args != null && args.Length > 1 && string.Compare(args[0], "setjsondata") == 0)
                    {
                        // The second argument is URL-decoded after TorvoNo.DeString, and again
                        // before JSON parsing, so the payload goes through two rounds of URL
                        // decoding in total.
                        string argsStr = System.Web.HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "YOUR_AES_KEY", EnumTorvoNoKey.CurrentSystemKey));
                        JObject obj = JObject.Parse(System.Web.HttpUtility.UrlDecode(argsStr));
                        PublicData.LrID = ConvertTo.ToObjectString(obj["lrid"]).ToUpper();
                        PublicData.LoginName = ConvertTo.ToObjectString(obj["user"]);
                        // IsAdminPermission and Userpower are both filled from the same
                        // "userpower" key.
                        PublicData.IsAdminPermission = ConvertTo.ToObjectString(obj["userpower"]);
                        PublicData.LrDataPath = ConvertTo.ToObjectString(obj["datapath"]);
                        PublicData.Serverurl = ConvertTo.ToObjectString(obj["lrurl"]);
                        PublicData.SN = ConvertTo.ToObjectString(obj["sn"]);
                        PublicData.Userpower = ConvertTo.ToObjectString(obj["userpower"]);
                        PublicData.Sitepower = ConvertTo.ToObjectString(obj["sitepower"]);
                        PublicData.Lng = ConvertTo.ToObjectString(obj["lang"]);
                        // Cdnhttp is true only when "cdnhttp" converts to exactly 1.
                        PublicData.Cdnhttp = ConvertTo.ToInt(obj["cdnhttp"]) == 1;
                        PublicData.IsShowApplyInfo = true;
                        PublicData.ApplyInfoState = ConvertTo.ToObjectString(obj["showapplyinfo"]);
                        // kindText stays empty unless the whole chatkind array converts. The
                        // builder result is assigned only after the loop, so an element that is
                        // not a JSON object throws, and the empty catch leaves nothing partial
                        // behind.
                        string kindText = string.Empty;
                        try
                        {
                            string kindStr = ConvertTo.ToObjectString(obj["chatkind"]);
                            if (!string.IsNullOrEmpty(kindStr))
                            {
                                JArray kindArry = JArray.Parse(kindStr);
                                if (kindArry != null && kindArry.Count > 0)
                                {
                                    StringBuilder builder = new StringBuilder();
                                    foreach (JObject kindItem in kindArry)
                                    {
                                        // Each kind becomes "kindid,kindname,kinduin|". Two items
                                        // give "1,A,10|2,B,20|". The name is URL-encoded, so a
                                        // comma or '|' inside it cannot be mistaken for a
                                        // separator.
                                        builder.AppendFormat("{0},{1},{2}|", ConvertTo.ToObjectString(kindItem["kindid"]), System.Web.HttpUtility.UrlEncode(ConvertTo.ToObjectString(kindItem["kindname"])), ConvertTo.ToObjectString(kindItem["kinduin"]));
                                    }
                                    kindText = builder.ToString();
                                }
                            }
                        }
                        catch
                        {

                        }
                        PublicData.Chatkind = kindText;//接收客户端发送过来的QQ号码归类设置
                        PublicData.SendAppid = ConvertTo.ToObjectString(obj["sendappid"]);//获取客户端发送过来不屏蔽基本参数的客户端ID值
                        try
                        {
                            // With an "auth" property, permission comes from a nested JSON string.
                            // Without one, it comes from the top-level "build" and "lastaction"
                            // keys.
                            bool hasAuth = obj.Property("auth") != null;
                            if (hasAuth)
                            {
                                string authStr = ConvertTo.ToObjectString(obj["auth"]);
                                if (!string.IsNullOrEmpty(authStr))
                                {
                                    JObject authObj = JObject.Parse(authStr);
                                    if (authObj != null)
                                    {
                                        // lastaction is read before state because the state check
                                        // compares against AuthMaxtime. If lastaction is absent,
                                        // that check uses whatever AuthMaxtime already held.
                                        bool hasAuthTime = authObj.Property("lastaction") != null;
                                        if (hasAuthTime)
                                        {
                                            PublicData.AuthMaxtime = ConvertTo.ToDateTime(authObj["lastaction"]);
                                        }
                                        bool hasAuthState = authObj.Property("state") != null;
                                        if (hasAuthState)
                                        {
                                            int authState = ConvertTo.ToInt(authObj["state"]);
                                            // Permission is only ever set to true here, when state
                                            // is 1 and the expiry time is still in the future. In
                                            // every other case it keeps its prior value.
                                            if (authState == 1 && PublicData.AuthMaxtime > DateTime.Now)
                                            {
                                                PublicData.Permission = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                PublicData.Permission = ConvertTo.ToBoolByByte(obj["build"]);
                                PublicData.AuthMaxtime = ConvertTo.ToDateTime(obj["lastaction"]);
                            }
                        }
                        catch
                        {

                        }

                        // This runs outside the auth try block, so it is still set when auth
                        // parsing fails.
                        PublicData.NoPerviewViewHistory = ConvertTo.ToBoolByByte(obj["noperviewviewhistory"]);
                    }
                }
                else
                {
                    if (args != null && args.Length > 1 && string.Compare(args[0], "weibo") == 0)
                    {
                        // Fields are positional and each is guarded by a length check. A shorter
                        // string therefore fills only the leading fields, and the rest keep their
                        // prior values.
                        string[] paras = args[1].Split('#');
                        if (paras.Length > 0)
                        {
                            PublicData.LrID = System.Web.HttpUtility.UrlDecode(paras[0]).ToUpper();
                        }
                        if (paras.Length > 1)
                        {
                            PublicData.LoginName = System.Web.HttpUtility.UrlDecode(paras[1]);
                        }
                        if (paras.Length > 2)
                        {
                            PublicData.Serverurl = System.Web.HttpUtility.UrlDecode(paras[2]);
                        }
                        if (paras.Length > 3)
                        {
                            PublicData.SN = System.Web.HttpUtility.UrlDecode(paras[3]);
                        }
                        if (paras.Length > 4)
                        {
                            PublicData.IsAdminPermission = System.Web.HttpUtility.UrlDecode(paras[4]);
                            PublicData.Userpower = System.Web.HttpUtility.UrlDecode(paras[4]);
                        }
                        if (paras.Length > 5)
                        {
                            PublicData.Sitepower = System.Web.HttpUtility.UrlDecode(paras[5]);
                        }
                        if (paras.Length > 6)
                        {
                            PublicData.Lng = System.Web.HttpUtility.UrlDecode(paras[6]);
                        }
                        if (paras.Length > 7)
                        {
                            PublicData.Cdnhttp = (System.Web.HttpUtility.UrlDecode(paras[7]) == "1");
                        }

                        // Index 8 is never read; the next field used is index 9.
                        if (paras.Length > 9)
                        {
                            PublicData.LrDataPath = System.Web.HttpUtility.UrlDecode(paras[9]);
                        }
                        if (paras.Length > 10)
                        {
                            PublicData.Friends = System.Web.HttpUtility.UrlDecode(paras[10]);
                        }
                        if (paras.Length > 11)
                        {
                            PublicData.Chatkind = System.Web.HttpUtility.UrlDecode(paras[11]);
                        }
                        if (paras.Length > 12)
                        {
                            // bool.Parse accepts only "true" or "false", ignoring case. Any other
                            // text throws, and the outer catch then exits before the UI starts.
                            PublicData.NoPerviewViewHistory = bool.Parse(System.Web.HttpUtility.UrlDecode(paras[12]));
                        }
                        if (paras.Length > 13)
                        {
                            // Unlike the other fields, field 13 is passed to ConvertTo.ToDateTime
                            // without URL decoding.
                            PublicData.AuthMaxtime = ConvertTo.ToDateTime(paras[13]);
                        }
                        if (paras.Length > 14)
                        {
                            PublicData.Operators = System.Web.HttpUtility.UrlDecode(paras[14]);
                        }
                        // This path fixes these values regardless of the fields. Apply info is
                        // hidden, its state is "ok", and Permission is granted.
                        PublicData.IsShowApplyInfo = false;
                        PublicData.ApplyInfoState = "ok";
                        PublicData.Permission = true;
                    }
                }
                #endregion

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // If Chromium initialization returns false, Main returns without showing any
                // window or message.
                if (Net.HtmlUI.HtmlUILauncher.InitializeChromium())
                {

                    Net.HtmlUI.HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "http://core/");
                    Application.Run(new frmMain());//操作界面
                }
            }
            catch
            {

            }
        }
    }
}
