// Gap classes of the start (written from Startup/Program.cs): update check, sign-in, login server,
// local send cache, background tasks, resources.
using System;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EllaTec.Codes.Common;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Common
{
    public static partial class VersionUpdateUtil
    {
        /// <summary>True when the update server offers a newer version than this one; false when it can't be asked.</summary>
        public static bool VerifyNeedUpdate()
        {
            try
            {
                using (var client = new WebClient())
                {
                    var latest = client.DownloadString(SystemPara.UPDATE_SERVER_HOST + "/version.txt").Trim();
                    return new Version(latest) > typeof(VersionUpdateUtil).Assembly.GetName().Version;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "VerifyNeedUpdate");
                return false;
            }
        }
    }

    public partial class CommonTask
    {
        public static bool IsStart;
        public static frmMain MainWindow;
    }
}

namespace EllaTec.Codes.Dal
{
    /// <summary>
    /// Stand-in for the sign-in service (not rebuilt): like a machine with no server, it refuses every
    /// sign-in; no licence, trial or expiry check passes through it.
    /// </summary>
    public static class DaoLoginServer
    {
        public const string RefusedMessage = "Sign-in service unavailable";

        public static bool Login(string account, string password, out string message)
        {
            message = RefusedMessage;
            return false;
        }

        /// <summary>Connects the agent socket to the chat server in the background.</summary>
        public static void AsyncLoginServer(frmMain form)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                if (!AsApplication.AgentSock.Connect())
                    ErrorLog.AddLog("AsyncLoginServer: chat server not reachable");
            });
        }
    }

    public static class DaoLocalSendMsg
    {
        public static System.Collections.Generic.List<string> Cache;
        public static void InitCache() => Cache = new System.Collections.Generic.List<string>();
    }
}

namespace EllaTec
{
    /// <summary>The sign-in dialog: account and password, checked by DaoLoginServer.</summary>
    public class frmLogin : Form
    {
        private readonly TextBox txtAccount = new TextBox { Left = 90, Top = 20, Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Left = 90, Top = 50, Width = 180, UseSystemPasswordChar = true };
        private readonly Label lblMessage = new Label { Left = 20, Top = 115, Width = 260, Name = "lblMessage" };
        private readonly Button btnLogin = new Button { Left = 90, Top = 80, Width = 100, Text = "Login" };

        public frmLogin(string account, string password)
        {
            Text = "EllaTec";
            ClientSize = new Size(300, 150);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            txtAccount.Text = account;
            txtPassword.Text = password;
            Controls.AddRange(new Control[] { new Label { Left = 20, Top = 23, Text = "Account", Width = 65 }, txtAccount,
                new Label { Left = 20, Top = 53, Text = "Password", Width = 65 }, txtPassword, btnLogin, lblMessage });
            AcceptButton = btnLogin;
            btnLogin.Click += (s, e) => DoLogin();
        }

        public string Message => lblMessage.Text;

        /// <summary>Signs in; on success stores the account and closes, else shows why.</summary>
        public void DoLogin()
        {
            if (string.IsNullOrEmpty(txtAccount.Text) || string.IsNullOrEmpty(txtPassword.Text))
            {
                lblMessage.Text = "Account and password are required";
                return;
            }
            if (Codes.Dal.DaoLoginServer.Login(txtAccount.Text, txtPassword.Text, out string message))
            {
                AsApplication.UserInfo.AccountUserID = txtAccount.Text;
                Close();
                return;
            }
            lblMessage.Text = message;
        }
    }
}

namespace EllaTec.Properties
{
    /// <summary>Tray menu images and icons (the original resource file is not in the repository): plain drawn ones.</summary>
    internal static class Resources
    {
        private static Bitmap Dot(Color c) { var b = new Bitmap(15, 15); using (var g = Graphics.FromImage(b)) g.FillEllipse(new SolidBrush(c), 2, 2, 11, 11); return b; }
        internal static Image C1 => Dot(Color.SeaGreen);
        internal static Image C2 => Dot(Color.Orange);
        internal static Image C3 => Dot(Color.SteelBlue);
        internal static Image C4 => Dot(Color.Gray);
        internal static Image C5 => Dot(Color.Firebrick);
        internal static Icon logo => SystemIcons.Application;
        internal static Icon logo1 => SystemIcons.Information;
        internal static Icon logo2 => SystemIcons.Shield;
    }
}
