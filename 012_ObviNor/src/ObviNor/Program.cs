/*
 * Starts the form system. It initialises Chromium, reads launch settings from the command line
 * into SystemPara, checks licence and admin rights, prepares the local database and then runs
 * frmMain. Nothing starts if Chromium fails to initialise. With no arguments, the user is told not
 * to open the program directly and it exits. Launch settings arrive in the second argument, which
 * is decoded by TorvoNo.DeString, URL-decoded and parsed as a JSON object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using ObviNor.Common;
using Net.HtmlUI;
using ObviNor.Model;

namespace ObviNor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool isSuccess = HtmlUILauncher.InitializeChromium();

            if (isSuccess)
            {
                PublicData.Instance.InitData = new FastAppInitData();

                try
                {
                    // With no arguments, fixed site and user values are set and an error box is
                    // shown; an OK result ends Main before any UI appears.
                    if (args == null || args.Length == 0)
                    {
                        SystemPara.Siteid = "SITE_ID_PLACEHOLDER";
                        SystemPara.SN = "SN_PLACEHOLDER";
                        SystemPara.UserName = "demo_user";
                        SystemPara.SwtArchivesServerurl = "";
                        DialogResult customizeDialogResult;
                        customizeDialogResult = MessageBox.Show("请不要直接打开此程序！", "商务通提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (customizeDialogResult == DialogResult.OK)
                        {
                            Application.Exit();
                            return;
                        }

                    }


                    if (args.Length != 0)
                    {
                        // Only args[1] is read. Fewer than two arguments, a bad encoding or
                        // invalid JSON throws into the outer catch, which shows the message and
                        // lets startup continue.
                        string para = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "ObviNor"));
                        JObject jsonpara = JObject.Parse(para);

                        // Each of these keys must be present: for a missing key the JObject
                        // indexer returns null, and ToString then throws.
                        SystemPara.Siteid = jsonpara["siteid"].ToString();
                        SystemPara.SN = jsonpara["sn"].ToString();
                        SystemPara.SendappId = jsonpara["sendappid"].ToString();
                        SystemPara.UserName = jsonpara["userid"].ToString();
                        SystemPara.ErrorPath = jsonpara["lrdata"].ToString().Trim();
                        // cdn is true only for the exact string 1.
                        SystemPara.CDNHTTP = (jsonpara["cdn"].ToString() == "1" ? true : false);
                        SystemPara.SWT_SERVER_HOST = jsonpara["host"].ToString();
                        SystemPara.CustomerTypeList = JsonConvert.DeserializeObject<List<CustomerColorType>>(jsonpara["customertypelist"].ToString());
                        SystemPara.SwtArchivesServerurl = jsonpara["swtarchivesserverurl"].ToString();
                        // Licence checks run only when swtfunctionauth is sent; without it,
                        // SystemPara.Error keeps whatever value it already held.
                        if (jsonpara["swtfunctionauth"] != null)
                        {
                            string adminError = "";
                            try
                            {
                                string swtfunctionauthtemp = jsonpara["swtfunctionauth"].ToString();
                                if (swtfunctionauthtemp.Length > 0)
                                {
                                    JObject swtfunctionauth = JObject.Parse(swtfunctionauthtemp);
                                    if (swtfunctionauth.Count > 0)
                                    {
                                        // isadmin is read from the outer launch object, while
                                        // isopen and authmaxtime come from the nested licence
                                        // object.
                                        int isadmin = Convert.ToInt32(jsonpara["isadmin"].ToString());

                                        int isopen = Convert.ToInt32(swtfunctionauth["isopen"].ToString());
                                        SystemPara.CompanyMsxTime = swtfunctionauth["authmaxtime"].ToString();
                                        if (isadmin == 0)
                                        {
                                            adminError = "请使用管理员账号打开此程序！";
                                            SystemPara.Error = adminError;
                                        }

                                        //超过授权时间
                                        if (DateTime.Now > Convert.ToDateTime(swtfunctionauth["authmaxtime"].ToString()))
                                        {
                                            SystemPara.Error = "该站点暂未开通表单系统，请联系管理员！";
                                        }
                                        //该功能未开通
                                        if (isopen == 0)
                                        {
                                            SystemPara.Error = "该站点暂未开通表单系统，请联系管理员！";
                                        }

                                        
                                    }
                                    else
                                    {
                                        SystemPara.Error = "该站点暂未开通表单系统，请联系管理员！";
                                    }

                                }
                                else
                                {
                                    SystemPara.Error = "该站点暂未开通表单系统，请联系管理员！";
                                }


                                // Every not-opened case (expired time, isopen 0, empty object or
                                // empty string) sets this same message. The message is then
                                // cleared and the decision is handed on through
                                // issuccessopenfunction. For example, isadmin 1 with isopen 0 ends
                                // with an empty Error and the flag copied from the launch data.
                                if (SystemPara.Error.StartsWith("该站点暂未开通表单系统"))
                                {
                                    SystemPara.BisSuccessOpenFunction = jsonpara["issuccessopenfunction"].ToString();
                                    SystemPara.Error = "";
                                }

                                // The admin message is applied last, so it overrides any licence
                                // result; isadmin 0 with isopen 0 ends with the admin message.
                                if (adminError.Length > 0)
                                {
                                    SystemPara.Error = adminError;
                                }
                            }
                            catch (Exception ex)
                            {
                                //异常时，检查是否开通
                                SystemPara.BisSuccessOpenFunction = "0";
                                //将错误清空，先判断本地是否已开通
                                SystemPara.Error = "";
                                // adminError is non-empty here only if the exception was raised
                                // after isadmin had been checked.
                                if (adminError.Length > 0)
                                {
                                    SystemPara.Error = adminError;
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Parsing errors are only displayed; startup continues with whatever
                    // SystemPara already holds.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

                // The database step is skipped whenever an error is pending, but frmMain still
                // runs in that case.
                if (SystemPara.Error.Length == 0)
                {
                    // Schema for tb_chat: guid is the primary key, and every other column,
                    // including the time and tick fields, is text.
                    string fastappbasedb = @"CREATE TABLE tb_chat(guid TEXT PRIMARY KEY,cid TEXT,sid TEXT,ip TEXT,area TEXT,keyword TEXT,trail TEXT,fname TEXT,fsex TEXT,fage TEXT,fwechat TEXT,fqq TEXT,femail TEXT,fmobile TEXT,ftel TEXT,fontent TEXT,fremark TEXT,tick TEXT,recontent TEXT,createtime TEXT,updatetick Text,gid Text,formid Text,cuspara Text,mark1 Text,mark2 Text,mark3 Text,mark4 Text,mark5 Text,mark6 Text,mark7 Text,mark8 Text,mark9 Text,mark10 Text);";


                    // A false result from CheckDbFile ends Main before the main window opens.
                    if (PublicClass.CheckDbFile(SystemPara.Siteid, "formsystem.config", fastappbasedb, "versonlog.txt") == false)
                    { return; }
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The scheme is registered before Application.Run, because Run blocks until the
                // main form closes.
                HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded", null);
                Application.Run(new frmMain());

            }
        }

    }
}
