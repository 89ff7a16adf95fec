/*
 * Starts the desktop client. It initializes the embedded Chromium UI and checks for an update,
 * then runs startup checks and shows a modal login, exiting early if any of these fail. After a
 * successful login it prepares the main form and pushes the initial state to its page through
 * script calls. It then starts background tasks and the login-server connection and runs the
 * form's message loop.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Chromium.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore.Event;
using Resources;
using EllaTec;
using EllaTec.Codes.Common;
using EllaTec.Codes.Dal;
using EllaTec.Codes.Pool;
namespace Startup
{
	internal static class StartupProgram
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			bool flag;
			string account;
			string password;
			frmMain frmMain;
			frmLogin frmLogin;
			bool needUpdate;
			bool flag2;
			bool flag3;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// If Chromium cannot be initialized, the process returns without any message.
			flag = HtmlUILauncher.InitializeChromium((Action<OnBeforeCfxInitializeEventArgs>)null, (Action<CfxOnBeforeCommandLineProcessingEventArgs>)null);

			if (!flag)
			{
				return;
			}
			HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "zoosfrontend", (string)null);
			needUpdate = VersionUpdateUtil.VerifyNeedUpdate();

			if (needUpdate)
			{
				AsApplication.Exit();
				return;
			}

			// Exactly two arguments prefill the login form's account and password. Any other count
			// leaves both empty.
			if (args != null && args.Length == 2)
			{
				account = args[0];
				password = args[1];
			}
			else
			{
				account = string.Empty;
				password = string.Empty;
			}
			flag = !AsApplication.Init();

			if (flag)
			{
				MessageBox.Show(StringResources.BU80j71M0D(17562));
				AsApplication.Exit();
				return;
			}
			// The main form is created before the login dialog is shown, but it is displayed only
			// after a successful login.
			frmMain = new frmMain();
			frmLogin = new frmLogin(account, password);
			frmLogin.ShowDialog();
			// The login dialog is modal, and an empty AccountUserID after it closes means no user
			// is signed in, so the application exits.
			flag2 = string.IsNullOrEmpty(AsApplication.UserInfo.AccountUserID);

			if (flag2)
			{
				AsApplication.Exit();
				return;
			}
			flag3 = !string.IsNullOrEmpty(AsApplication.UserInfo.AccountUserID);

			if (!flag3)
			{
				AsApplication.Exit();
				return;
			}
			DateTime now = DateTime.Now;
			// Random.Next(5, 15) returns 5 to 14. For example, a value of 7 sets the action time
			// to seven minutes after now.
			SystemPara.Account_InsertActionTime = now.AddMinutes(new Random().Next(5, 15));
			frmMain.RegisterScreenShotHotKey();
			frmMain.RegisterForceChatHotKey();
			frmMain.SetTrayMenuCurrentState(AsApplication.UserInfo.LoginStatus);
			frmMain.ShowNiTray();
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17580) + AsApplication.UserInfo.LoginStatus + StringResources.BU80j71M0D(3346));
			CommonTask.InitTask(frmMain);
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17616));
			// The visitor-info setting is passed to the script as 1 or 0.
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17686) + (AsApplication.SystemSettingInfo.Others_Chat_VisitorInfo_IsOpend ? 1 : 0) + StringResources.BU80j71M0D(3346), StringResources.BU80j71M0D(936));
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17742), StringResources.BU80j71M0D(800));
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17780));
			frmMain.ExecuteJavascript(StringResources.BU80j71M0D(17818));
			// Background tasks and the login-server connection start only after the initial script
			// calls have been issued.
			AsApplication.StartTask(frmMain);
			DaoLoginServer.AsyncLoginServer(frmMain);
			DaoLocalSendMsg.InitCache();
			frmMain.WindowState = FormWindowState.Maximized;
			frmMain.SetTrayIcon();
			// Blocks on the main form's message loop until that form closes.
			Application.Run(frmMain);
		}
	}
}
