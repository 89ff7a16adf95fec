/*
 * Starts a WinForms client that first initializes an embedded Chromium UI, then reads its startup
 * settings from an encoded JSON command-line argument into the shared PublicData and PublicClass
 * statics. Those statics, such as the site ID, database file names and flags, drive every later
 * step. Those steps are locating three per-site local database files, checking and upgrading their
 * structure, running one-time clears keyed on flag files, a named-mutex single-instance check, and
 * two background sync threads. Main runs these in a fixed order and then shows frmMain. The
 * database, helper and run stages are each wrapped so that an exception is logged instead of
 * ending startup.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using IxreDor.Common;
using IxreDor.BusinessLogic;
using Newtonsoft.Json.Linq;
using IxreDor.Model;
using System.Reflection;


namespace IxreDor
{
    static class Program
    {
        /// <summary>
        /// Win32 calls used only by RaiseOtherProcess to restore and focus another instance's main
        /// window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        //单实例标记，需在程序运行期间一直保留
        private static Mutex instanceMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // If Chromium initialization returns false, Main exits before any settings are read or
            // any window is shown.
            var ci = Net.HtmlUI.HtmlUILauncher.InitializeChromium(null, null);
            if (!ci)
            {
                return;
            }
            // Registers the "res" scheme against the executing assembly, so the HTML UI can reach
            // resources embedded in this executable.
            Net.HtmlUI.HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "res", null);

            // These are defaults. A successful parse below overwrites the site ID, the history
            // password and the success-function flag, and reassigns the file names to the same
            // PublicString values.
            PublicData.Instance.InitData = new FastAppInitData();

            PublicData.Instance.InitData.WebSiteID = "10917";
            PublicClass.currentSiteId = PublicData.Instance.InitData.WebSiteID;//初始化当前机构号  
 
            PublicClass.chatAndMsgDbFileName = IxreDor.Common.PublicString.chatAndMsgDbFileName;//正式数据库文件名
            PublicClass.clientsDbFileName = IxreDor.Common.PublicString.clientsDbFileName;//通讯录数据库
            PublicClass.customsMassDbFileName = IxreDor.Common.PublicString.customsMassDbFileName;//Excel数据库 
            PublicClass.swtHistoryDBPw = IxreDor.Common.PublicString.swtHistoryDBPw;//SWT工具 历史消息数据库密码
            PublicClass.IsSuccessOpenFunction = "";

            try
            {
                // Needs at least two arguments, and the first must be exactly "1"; String.Compare
                // returns 0 only for equal strings. For example, {"1", payload} continues, while
                // {"1"} or {"0", payload} takes the error branch.
                if (args != null && args.Length > 1 && System.String.Compare(args[0], "1") == 0)
                {
                    // The payload goes through TorvoNo.DeString with PublicString.inputKey, is
                    // then URL-decoded and then parsed. A failure in any of these steps throws
                    // into the catch below, which shows the exception text and leaves Main without
                    // opening the form.
                    JObject JsonObj_Init = Newtonsoft.Json.Linq.JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(args[1], IxreDor.Common.PublicString.inputKey, 1)));

                    #region // 设 置 Swt服务地址
                    // 设 置 Swt服务地址
                    PublicData.Instance.InitData.Swt_ServerURL = ConvertTo.ToObjectString(JsonObj_Init["Swt_ServerURL"]);
                    #endregion
                    #region // 当前机构
                    // 当前机构
                    PublicData.Instance.InitData.WebSiteID = ConvertTo.ToObjectString(JsonObj_Init["WebSiteID"]);
                    #region // 当 前 机 构
                    // 当 前 机 构
                    PublicClass.currentSiteId = PublicData.Instance.InitData.WebSiteID;
                    #endregion
                    #endregion
                    PublicClass.chatAndMsgDbFileName = IxreDor.Common.PublicString.chatAndMsgDbFileName; //正 式 数 据 库 文 件 名
                    #region // 是否为调试模式
                    PublicData.Instance.InitData.IsDebug = false;
                    #endregion

                    #region // 登录名
                    // 登录名
                    PublicData.Instance.InitData.LoginName = ConvertTo.ToObjectString(JsonObj_Init["LoginName"]);
                    #endregion

                    #region // 成 功 调 用 的 功 能
                    PublicClass.IsSuccessOpenFunction = ConvertTo.ToObjectString(JsonObj_Init["IsSuccessOpenFunction"]);
                    #endregion

                    #region // 消 息 链 接 条 数
                    // 消 息 链 接 条 数
                    PublicData.Instance.InitData.leavingmessagecount = ConvertTo.ToInt(JsonObj_Init["leavingmessagecount"]);
                    #endregion

                    #region // 客户端序列号
                    PublicData.Instance.InitData.sn = ConvertTo.ToObjectString(JsonObj_Init["sn"]);
                    #endregion

                    #region // 发送方应用
                    PublicData.Instance.InitData.SendAppid = ConvertTo.ToObjectString(JsonObj_Init["SendAppid"]);
                    #endregion

                    #region // 管理员权限
                    // 管理员权限
                    PublicClass.isAdmin = ConvertTo.ToObjectString(JsonObj_Init["isAdmin"]);
                    #endregion

                    #region // 分 布 式 访 问 控 制 
                    // Only the value 1 turns cdnhttp on; 0, any other number, or whatever ToInt
                    // yields for a missing key leaves it false.
                    if (1 == ConvertTo.ToInt(JsonObj_Init["iscdn"]))
                    {
                        PublicClass.cdnhttp = true;
                    }
                    else
                    {
                        PublicClass.cdnhttp = false;
                    }
                    #endregion

                    PublicClass.swtHistoryDBPw = ConvertTo.ToObjectString(JsonObj_Init["swtHistoryDBPw"]);//swt工具 历史数据库密码

                    PublicClass.customsMassDbFileName = IxreDor.Common.PublicString.customsMassDbFileName;//Excel数据库                    
                }
                else
                {
                    MessageBox.Show("传入参数异常！", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Application.Exit();
                    // This return is what ends Main on bad arguments, so frmMain is never run.
                    return;
                }
                PublicClass.clientsDbFileName = IxreDor.Common.PublicString.clientsDbFileName;//通讯录数据库
            }
            catch (Exception e)
            {
                MessageBox.Show("START_FAST\r\n" + e.ToString());
                return;
            }


            try
            {
                // The empty catch keeps a logging failure from stopping startup.
                ErrorLog.AddDebug("当前模块启动开始:" + PublicClass.currentSiteId);
            }
            catch { }


            try
            {
                // Each path is the current site ID plus "/" and a database file name; an exception
                // from any of the three checks is logged, and startup goes on.
                UpdateLocalTempDBStructure.IsExitornot(PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.customsMassDbFileName));

                UpdateLocalTempDBStructure.IsExitornotBack(PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.clientsDbFileName));
                UpdateLocalTempDBStructure.IsExitornotBackCom(PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.chatAndMsgDbFileName));
            }
            catch (Exception ee)
            {
                ErrorLog.AddDebug("数据库升级出现异常", ee);
            }

            try
            {
                ExecOtherFunction();
              
            }
            catch (Exception ee)
            {
                ErrorLog.AddDebug("启动时其他方法出现异常", ee);
            }


            try
            {
                // Blocks until frmMain closes. An exception escaping the message loop is logged,
                // and Main then returns.
                Application.Run(new frmMain());//启动
            }
            catch (Exception ee)
            {
                ErrorLog.AddDebug("模块运行出现严重错误", ee);
            }
        }




        /// <summary>
        /// Builds the same three per-site database paths and stops early if any database check
        /// fails. Otherwise it upgrades table structures, runs the flag-file one-time clears,
        /// enforces a single running instance and starts the background sync threads, in that
        /// order.
        /// </summary>
        static void ExecOtherFunction()
        {           

            string dbf = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.clientsDbFileName);//通讯录数据库
            string dbfChatAndmsg = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.chatAndMsgDbFileName);//会话和消息数据库
            string dbfCusMass = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.customsMassDbFileName);//Excel数据库

            PublicClass.isfirst = true;

            string chatAndMsgCheck = "CHAT_AND_MSG_CHECK";
            string clientsCheck = "CLIENTS_CHECK";
            string cusMassCheck = "CUS_MASS_CHECK";

            //询问数据库是否已经创建
            if (!PublicClass.CheckDbFile(PublicClass.currentSiteId, IxreDor.Common.PublicString.clientsDbFileName, clientsCheck)
                || !PublicClass.CheckDbFile(PublicClass.currentSiteId, IxreDor.Common.PublicString.chatAndMsgDbFileName, chatAndMsgCheck)
                || !PublicClass.CheckDbFile(PublicClass.currentSiteId, IxreDor.Common.PublicString.customsMassDbFileName, cusMassCheck))
            {
                // Because || short-circuits, a failed check skips the remaining checks. This
                // return also skips the schema update, the one-time clears, the mutex check and
                // both sync threads.
                return;
            }

            UpdateLocalTempDBStructure.UpdateClientDB(dbf);//更新本地数据库表结构
            UpdateLocalTempDBStructure.UpdateFastAppDB(dbfChatAndmsg);//更新本地数据库表结构
            UpdateLocalTempDBStructure.UpdateCusMassDB(dbfCusMass);//更新本地数据库表结构

            string obsoleteFileName = "OBSOLETE_FILE";
            string clientsFlagFileName = "CLIENTS_FLAG";
            string chatFlagFileName = "CHAT_FLAG";

            // A per-site folder under the user's Personal (Documents) folder; the flag files and
            // the SWT_TRACK path are built from it.
            string companyPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\\AlriRoFast\\CompanyMessages\\{0}", PublicClass.currentSiteId + "\\");

            if (File.Exists(dbf))
            {
                string clientsFlagPath = companyPath + clientsFlagFileName;
                // The flag file records that the one-time clear has run for this site. While the
                // flag is missing, the obsolete file is deleted, the flag is created and all three
                // databases are cleared; later starts find the flag and skip this. The block is
                // reached only when the clients database file exists.
                if (!File.Exists(clientsFlagPath))
                {
                    if (obsoleteFileName.Length > 0)
                    {
                        File.Delete(companyPath + obsoleteFileName);
                    }
                    // File.Create returns an open FileStream; Close releases the handle so the
                    // empty flag file is not left locked.
                    File.Create(clientsFlagPath).Close();
                    UpdateLocalTempDBStructure.ClearClientsData(dbf);
                    UpdateLocalTempDBStructure.ClearFastAppData(dbfChatAndmsg);
                    UpdateLocalTempDBStructure.ClearCusMassData(dbfCusMass);
                }
            }

            // A separate one-time clear of message data in the chat database, tracked by its own
            // CHAT_FLAG file.
            if (File.Exists(dbfChatAndmsg))
            {
                string chatFlagPath = companyPath + chatFlagFileName;
                if (!File.Exists(chatFlagPath))
                {
                    File.Create(chatFlagPath).Close();
                    UpdateLocalTempDBStructure.ClearFastAppDataMess(dbfChatAndmsg);
                }
            }

            PublicClass.isReadSwtTrackPath = companyPath + "SWT_TRACK";

            bool rec;
            // The mutex is named by Application.ProductName and requested as initially owned. rec
            // comes back false when another process already created a mutex of that name.
            // Assigning it to the static field keeps it referenced for the life of the process.
            instanceMutex = new Mutex(true, Application.ProductName, out rec);//进程标记

            if (rec == false)
            {
                //程序已在运行，激活已有窗口
                RaiseOtherProcess();
                Application.Exit();
                return;
            }

            #region 历史数据的同步

            // Both sync threads are background threads, so they do not keep the process alive
            // after the main form closes and Main returns.
            ThreadStart historyStart = new ThreadStart(() => { new AsycDataBLL().AutoHistoryData(); });
            Thread workHistory = new Thread(historyStart);
            workHistory.IsBackground = true;
            workHistory.Start();

            #endregion

            #region SWT工具的自动同步功能

            ThreadStart ts = new ThreadStart(() =>
            {
                // The range runs from the current date to the last day of the current month.
                // DaysInMonth returns 28 to 31, so in a 30-day month monthEnd is day 30 at
                // midnight.
                string beginDate = DateTime.Now.ToString("BEGIN_DATE_FORMAT") + "BEGIN_DATE_SUFFIX";
                DateTime now = DateTime.Now;
                DateTime monthEnd = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
                string endDate = monthEnd.ToString("END_DATE_FORMAT") + "END_DATE_SUFFIX";

                // The three sync calls run one after another on this thread, so each starts only
                // after the previous one returns.
                ClientVisitBLL.AutoSycnAllVisitData(beginDate, endDate);
                ClientVisitBLL.AutoSycnAllVisitDataSub(beginDate, endDate, 0f, "SYNC_FLAG", 0, 0);
                ClientVisitBLLWeek.AutoSycnAllVisitData();
            });
            Thread workSycn = new Thread(ts);
            workSycn.IsBackground = true;
            workSycn.Start();                

            #endregion
        }

        /// <summary>
        /// 激活已运行实例的主窗口
        /// </summary>
        public static void RaiseOtherProcess()
        {
            // Matches processes by this process's name and skips its own Id. Only the first other
            // match is acted on, after which the method returns; with no other match it does
            // nothing.
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);//获取和当前应用名相关的程序
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                if (currentProcess.Id != process.Id)
                {
                    IntPtr hWnd = process.MainWindowHandle;
                    bool isIconic = IsIconic(hWnd);
                    if (isIconic)
                    {
                        // 9 is SW_RESTORE, which un-minimizes the window before
                        // SetForegroundWindow brings it to the front.
                        ShowWindowAsync(hWnd, 9);
                    }
                    SetForegroundWindow(hWnd);
                    return;
                }
            }
        }

    }
}
