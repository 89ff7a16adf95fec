/*
 * Starts the application: initializes Chromium, accepts only an "lrnew" launch carrying an encoded
 * JSON argument, copies its fields into static PeldaRio and SystemPara settings, then creates the
 * database and runs frmMain. Authorization problems do not stop startup; they are left in
 * PeldaRio.SYSTEM_ERRORMSG.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using ObdaNor.BusinessLogic;
using ObdaNor.Model;
using System.Web;

namespace ObdaNor {
   static class Program {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args) {
            // Chromium must initialize first; otherwise Main returns without any message.
            bool bInitChromium = HtmlUILauncher.InitializeChromium();
            if (!bInitChromium)
                return;
            PublicData.Instance.InitData = new FastAppInitData();
            try {
                // The first argument must equal "lrnew" exactly, with a second argument present;
                // any other launch shows a warning and exits.
                if (args != null && args.Length > 1 && string.Compare(args[0], "lrnew") == 0) {
                    // The second argument goes through TorvoNo.DeString with the product name,
                    // then URL decoding, and must parse as a JSON object.
                    string strPara = TorvoNo.DeString(args[1], Application.ProductName, EnumTorvoNoKey.NewSwtKey);
                    strPara = HttpUtility.UrlDecode(strPara);
                    JObject jsonPara = JObject.Parse(strPara);
                    // A missing key makes ToString throw, and a non-numeric sendappid or
                    // leavingmessagecount makes int.Parse throw; both end startup in the outer
                    // catch.
                    PeldaRio.SITEID = jsonPara["siteid"].ToString().ToUpper();
                    PeldaRio.USERID = jsonPara["userid"].ToString();
                    PeldaRio.SN = jsonPara["sn"].ToString();
                    PeldaRio.SWT_APPID = int.Parse(jsonPara["sendappid"].ToString());
                    PeldaRio.LEAVINGMESSAGECOUNT = int.Parse(jsonPara["leavingmessagecount"].ToString());
                    string strSwtFunctionAuth = jsonPara["swtfunctionauth"].ToString();
                    try {
                        // An absent userpurviewnew gives "0"; otherwise the character at index 47
                        // decides, but only for strings of 49 or more characters, so shorter ones
                        // leave strLookHisAuth unchanged. Errors here are only logged.
                        if (jsonPara["userpurviewnew"] == null)
                            SystemPara.strLookHisAuth = "0";
                        else {
                            char[] nStr = jsonPara["userpurviewnew"].ToString().ToCharArray();
                            if (nStr.Length >= 49) {
                                if (nStr[47] == '1')
                                    SystemPara.strLookHisAuth = "1";
                                else
                                    SystemPara.strLookHisAuth = "0";
                            }
                        }
                    } catch (Exception ex) {
                        MyDebug.debug("权限参数获取异常：" + ex.Message);
                    }
                    // Later checks overwrite earlier messages, so the last failing one wins:
                    // isadmin 0 with isopen 0 ends with the not-opened text.
                    if (strSwtFunctionAuth.Length > 0) {
                        JObject jsonSwtAuth = JObject.Parse(strSwtFunctionAuth);
                        if (jsonSwtAuth.Count > 0) {
                            int nIsAdmin = Convert.ToInt32(jsonPara["isadmin"].ToString());
                            int nIsOpen = Convert.ToInt32(jsonSwtAuth["isopen"].ToString());
                            PeldaRio.AuthMaxTime = jsonSwtAuth["authmaxtime"].ToString();
                            if (nIsAdmin == 0) {
                                PeldaRio.SYSTEM_ERRORMSG = "请使用管理员账号打开此程序！";
                            }
                            if (DateTime.Now > Convert.ToDateTime(jsonSwtAuth["authmaxtime"].ToString())) {
                                PeldaRio.SYSTEM_ERRORMSG = "该站点授权百度小程序已到期，请联系管理员！";
                            }
                            if (nIsOpen == 0) {
                                PeldaRio.SYSTEM_ERRORMSG = "该站点暂未开通百度小程序，请联系管理员！";
                            }
                        } else {
                            PeldaRio.SYSTEM_ERRORMSG = "该站点暂未开通百度小程序，请联系管理员！";
                        }
                    } else {
                        PeldaRio.SYSTEM_ERRORMSG = "该站点暂未开通百度小程序，请联系管理员！";
                    }
                    // A not-opened result is cleared after storing issuccessopenfunction, so only
                    // the administrator and expiry messages survive.
                    if (((string)PeldaRio.SYSTEM_ERRORMSG).StartsWith("该站点暂未开通百度小程序")) {
                        PeldaRio.BisSuccessOpenFunction = jsonPara["issuccessopenfunction"].ToString();
                        PeldaRio.SYSTEM_ERRORMSG = "";
                    }
                } else {
                    MessageBox.Show("请不要直接打开此程序！", "商务通提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
            } catch (Exception) {
                MessageBox.Show("您的程序版本太低，请升级到最新版本");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Database creation must succeed before the embedded scheme is registered and frmMain
            // runs.
            if (DaoInitDB.CreateDB()) {
                HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded", null);
                Application.Run(new frmMain());
            } else {
                MessageBox.Show("初始化失败");
                return;
            }
        }

        /// <summary>
        /// 此处为添加功能的位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ExecOtherFunction() {
        }
    }
}
