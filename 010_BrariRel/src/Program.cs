/*
 * Starts the app by initializing Chromium, then requiring a marker argument and an encoded
 * payload. The payload is decoded into JSON and its fields are copied into AsApplication's static
 * state before the main form runs. A wrong marker, a decode or parse error, or an empty required
 * field shows an error box and exits without creating the form. If InitializeChromium returns
 * false, Main returns with no message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using BrariRel.Codes.Common;
namespace BrariRel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (HtmlUILauncher.InitializeChromium())
            {
                ErrorLog.AddLog("进入23324343553643gfhgfhgfh===");

                try
                {
                    // When IsDebug is set, the real command line is replaced by a fixed string
                    // split on spaces.
                    if (BrariRel.Codes.AsApplication.IsDebug)
                    {
                        args = "#xxx{'Siteid':'50012','SN':'508000002','Host':'realtest01.discuzqqny.com','SendAppid':'1018','Userid':'422|422','subuserid':'test小域子','OriginSiteid':'50011','OauthSDK':'http://discuzqqny.com/archiveauth/release/index.html#/auth','VisitorType':'KHRvdXI=','Nocert':'1','fingerprint':'89258922234','fingerprint_version':'1','device_id':'102','device_name':'AnyWhere'}".Split(' ');
                    }
                    // Needs at least two arguments, the first exactly "#xxx" with an ordinal,
                    // case-sensitive compare. For example, a single argument or "#XXX" fails here.
                    if (args == null || args.Length <= 1 || !( string.Compare(args[0], "#xxx") == 0))
                    {
                        MessageBox.Show("不是通过arfafiery调用，禁止启动", "启动失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                    // Decodes the payload with TorvoNo.DeString using key "jexy", then URL-decodes
                    // it and parses it as JSON. Any exception from these steps lands in the catch
                    // below.
                    string js = System.Web.HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "jexy"));
                    var objJson = js.ToJObject(true);
                    BrariRel.Codes.AsApplication.Siteid = objJson["Siteid"].ToObjectString();
                    BrariRel.Codes.AsApplication.SN = objJson["SN"].ToObjectString();
                    BrariRel.Codes.AsApplication.Host = objJson["Host"].ToObjectString();
                    BrariRel.Codes.AsApplication.SendAppid = objJson["SendAppid"].ToObjectString();
                    BrariRel.Codes.AsApplication.Userid = objJson["Userid"].ToObjectString();
                    // VisitorType and VisitorTypeName are comma lists paired by position: "a,b"
                    // with "x,y" gives a→x and b→y. If the counts differ, nothing is added.
                    var visitorTypeStr = objJson["VisitorType"].ToObjectString();
                    var visitorTypes = visitorTypeStr.Split(',').ToList();
                    var visitorTypeNames = objJson["VisitorTypeName"].ToObjectString().Split(',').ToList();
                    if (visitorTypes.Count > 0 && visitorTypeNames.Count > 0 && (visitorTypeNames.Count == visitorTypes.Count))
                    {
                        for (int i = 0; i < visitorTypes.Count; i++)
                        {
                            string visitorType = visitorTypes[i];
                            // Skips a code already present, so its first name wins.
                            if (!BrariRel.Codes.AsApplication.DicVisitorType.ContainsKey(visitorType))
                            {
                                BrariRel.Codes.AsApplication.DicVisitorType.Add(visitorType, System.Web.HttpUtility.UrlDecode(visitorTypeNames[i]));
                            }
                        }
                    }
                    // SendAppid, Siteid and Userid must be non-empty, while SN and Host are not
                    // checked. Throwing sends each failure to the same catch and message.
                    if (string.IsNullOrEmpty(BrariRel.Codes.AsApplication.SendAppid))
                    {
                        throw new Exception("不是通过正常的启动器启动，禁止启动应用");
                    }
                    if (string.IsNullOrEmpty(BrariRel.Codes.AsApplication.Siteid))
                    {
                        throw new Exception("不是通过正常的启动器启动，禁止启动应用");
                    }
                    if (string.IsNullOrEmpty(BrariRel.Codes.AsApplication.Userid))
                    {
                        throw new Exception("不是通过正常的启动器启动，禁止启动应用");
                    }
                }
                catch (Exception ex)
                {
                    // Every parse or validation failure is logged, then the user sees one generic
                    // message and the app exits before any form exists.
                    ErrorLog.AddErrorLog(ex, "启动参数：");
                    MessageBox.Show("请先安装阿丁方框微校园移动端应用，并且阿丁方框微校园移动端应用中有正常登录的账号，否则该应用无法启动", "启动失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }
                // Runs only after the arguments pass, so the scheme registration, Init and frmMain
                // all see the populated AsApplication state.
                HtmlUILauncher.RegisterEmbeddedScheme(global::System.Reflection.Assembly.GetExecutingAssembly(), "lrz");
                BrariRel.Codes.AsApplication.Init();
                Application.Run(new frmMain());
            }
        }
    }
}
