/*
 * Decides after login whether to start the reception program, and performs a code-based login
 * request. CheckStartReceptionFormApp prepares a per-item folder under the user's Personal folder
 * and moves an older file into it. It then either signals an already-open reception window and
 * exits, or passes nine arguments to the background worker wnM6hOXmkeU. GetToken posts the login
 * fields through the supplied wwHttp and returns retCode as the token on success. On failure it
 * chooses a reason text. Both methods write shared state: PublicData's singleton fields,
 * uEm6hGGVksG and the ycW6nJEEmHB message area.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.BLL;
using Zoos_Http;
using SolteTro.LR.Common;
using SolteTro.LR.Common.Reception;
using Newtonsoft.Json.Linq;
using System.IO;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        #region 是否启动接待程序
        /// <summary>
        /// 检测是否启动接待程序
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void CheckStartReceptionFormApp(string a, string b, string c)
        {
            int siteNum;
            // c needs at least three characters or Substring throws; a non-numeric prefix leaves
            // siteNum at 0. For example, c "012x" gives siteNum 12, dropping the leading zero.
            int.TryParse(c.Substring(0, 3), out siteNum);
            // Next excludes its upper bound, so this gives six digits from 100000 to 999998.
            // Appending siteNum turns "483920" and 12 into "48392012".
            string timestamp = new Random().Next(100000, 999999).ToString();
            timestamp = timestamp + siteNum.ToString();
            // Only serverurl1 is trimmed; serverurl keeps the raw value.
            PublicData.GetInstance().serverurl1 = DsZ6hCDfF4E.Trim();
            PublicData.GetInstance().serverurl = DsZ6hCDfF4E;
            Util.CreateItemFolder(PublicData.GetInstance().ItemCode);

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
               LiveHelper.GetFormCaption());
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // uEm6hGGVksG holds the item folder here and is reassigned below to the full file path
            // inside it.
            uEm6hGGVksG = Path.Combine(path, PublicData.GetInstance().ItemCode);
            if (!Directory.Exists(uEm6hGGVksG))
                Directory.CreateDirectory(uEm6hGGVksG);

            // For example, c "001", text "abc" and version 5 give "001_abc_5.txt".
            string fileName = c + "_" + FLA6ntdao8F.Text + "_" + PublicData.GetInstance().Version.ToString() + ".txt";
            uEm6hGGVksG = Path.Combine(uEm6hGGVksG, fileName);
            // A file of the same name directly in the base folder is moved into the item folder,
            // overwriting any copy there. Errors are swallowed so login continues; if only the
            // delete fails, both copies stay.
            string oldFile = Path.Combine(path, fileName);
            if (File.Exists(oldFile))
            {
                try
                {
                    File.Copy(oldFile, uEm6hGGVksG, true);
                    File.Delete(oldFile);
                }
                catch
                {

                }
            }

            // Stays 0 when the file does not exist, and goes to the worker as copyArgs[3].
            long l = 0;
            if (File.Exists(uEm6hGGVksG))
                l = File.GetLastWriteTime(uEm6hGGVksG).Ticks;
            // Lets pending window messages run before the window lookup.
            Application.DoEvents();

            // FindWindow returns 0 when no window has exactly this title.
            int receptionHwnd = MainForm2.FindWindow(null, LiveHelper.GetFormCaption() + "接待" + PublicData.GetInstance().ItemCode + "-" + a);
            if (receptionHwnd != 0)
            {
                //检测程序是否启动
                System.Diagnostics.Process ProcessMe = System.Diagnostics.Process.GetCurrentProcess();
                System.Diagnostics.Process[] thisProcessname = System.Diagnostics.Process.GetProcessesByName(ProcessMe.ProcessName);
                // Only signals and exits when another process of the same name is running. A
                // matching window with just this one process falls through to a normal launch.
                if (thisProcessname.Length != 1)
                {
                    COPYDATASTRUCT cds;
                    // cbData is the byte length in the system default encoding plus one for the
                    // terminator. dwData 100 tags the message, and 0x004A is WM_COPYDATA.
                    byte[] sarr = System.Text.Encoding.Default.GetBytes("发送打开窗口激活");
                    int len = sarr.Length;
                    cds.cbData = len + 1;
                    cds.dwData = (IntPtr)100;
                    cds.lpData = "发送打开窗口激活";
                    MainForm2.SendMessage(receptionHwnd, 0x004A, 0, ref cds);    // 发送过去

                    //根据窗口查找实例
                    MainForm2 frm = this.Owner as MainForm2;

                    // The tray icon is hidden before Application.Exit so it does not linger after
                    // the process ends.
                    if (frm.notifyIcon1 != null)
                        frm.notifyIcon1.Visible = false;
                    Application.Exit();
                    return; //如果程序已经启动，则转为激活程序
                }
            }

            // The worker reads arguments by position, so this order must match its reader.
            string[] copyArgs = new string[9];
            copyArgs[0] = a;
            copyArgs[1] = b;
            copyArgs[2] = c;
            copyArgs[3] = l.ToString();
            copyArgs[4] = LiveHelper.GetAppVersionNumAll();
            copyArgs[5] = LiveHelper.GetMachineCode();
            copyArgs[6] = timestamp;
            copyArgs[7] = UI56hIJlCXy;
            copyArgs[8] = "2";
            // RunWorkerAsync throws if the worker is already busy.
            wnM6hOXmkeU.RunWorkerAsync(copyArgs);
        }
        #endregion

        /// <summary>
        /// 登录操作（验证码方式）
        /// </summary>
        /// <param name="loHttp"></param>
        /// <param name="url"></param>
        /// <param name="siteId"></param>
        /// <param name="loginName"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetToken(wwHttp loHttp, string url,string siteId, string loginName,
            string code,out string nickname)
        {
            // postData is reused as the failure text, not as a request body.
            string postData= "";
            string token = null;
            nickname = null;
            try
            {
                loHttp.HttpVerb = httpVerb.POST;
                loHttp.HandleCookies = true;
                loHttp.AddPostKey("action", "login");
                loHttp.AddPostKey("clientid", siteId);
                loHttp.AddPostKey("loginname", loginName);
                loHttp.AddPostKey("pwd", code);
                string result = loHttp.Execute(url);
                // An HTTP error is only logged, and parsing still proceeds on whatever result
                // holds.
                if (loHttp.Error)
                {
                    ExceptionLogger.GetInstance().WriteLog("登录请求接口信息：FatherLogin_CodeAnsy." + loHttp.ErrorMessage, EnumRecords.UserError);
                }
                // If the reply is not a JObject, job is null, and indexing it throws into the
                // catch, returning null.
                JObject job = JsonHelper.GetJsonReplyMsg(result) as JObject;
                if (!(bool)job["error"])
                {
                    //登录成功
                    token = job["retCode"].ToString();
                    // If nickname is missing this throws after token is set, so a non-null token
                    // is returned with a null nickname.
                    nickname = job["nickname"].ToString();
                }
                else
                {
                    ShowMessage(ycW6nJEEmHB, "登陆失败");
                    postData = string.Empty;
                    // Checks run in order and the first match wins; any unmatched retCode falls
                    // back to the verification-code message.
                    if (JsonHelper.GetUserNangByFrozen(job["retCode"].ToString()))
                    {
                        //账号被冻结
                        postData = "账号被冻结";
                    }
                    else if (JsonHelper.GetIntfeTime(job["retCode"].ToString()))
                    {
                        //密码错误
                        postData = "密码错误";
                    }
                    else if (JsonHelper.GetUserNangByTimesFoutr(job["retCode"].ToString()))
                    {
                        //四次错误密码下线操作
                        postData = "四次错误密码下线";
                    }
                    else if (JsonHelper.GetUserNangByUserUnitBeiJin(job["retCode"].ToString()))
                    {
                        //用户单位没有报备下线
                        postData = "用户单位没有报备";
                    }
                    else if (JsonHelper.GetUserNangByTwoBlinding(job["retCode"].ToString()))
                    {
                        postData = "绑定错误";
                    }
                    else
                    {
                        postData = "验证码错误";
                    }
                    SetMessageText(ycW6nJEEmHB, postData);
                }
            }
            catch (Exception ex)
            {
                // Every exception is only logged, and the caller sees whatever token held.
                ExceptionLogger.GetInstance().WriteLog("FatherLoginAnsy:" + ex.ToString(), EnumRecords.UserError);
            }

            return token;
        }
    }
}
