// Gap members of the main window, written from their callers (Startup/Program.cs, frmMain.2.3.cs, frmMain.3.cs):
// constructor and registration, tray, mode menu, hotkeys, notice flashing and closing.
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Pool;

namespace EllaTec
{
    public delegate void OpenFormTopHandler(IntPtr hWnd, bool fAltTab);

    public partial class frmMain : HtmlUIForm
    {
        private const int WM_HOTKEY = 0x0312;
        private FormWindowState lastWindowState = FormWindowState.Maximized;
        private bool IsHoldingMark;
        private Control dgmx_office1;
        private bool flashOn;
        private bool isExit;

        public frmMain() : base("zoosfrontend://view/index.html", false)
        {
            InitializeComponent();
            SizeChanged += frmMain_SizeChanged;
            ContextMenuHandler.OnContextMenuCommand += OnContextMenuCommand;
        }

        /// <summary>Runs the page's visitor search again (after a filter changed).</summary>
        private void PerformSearchVisitor() => ExecuteJavascript("javascript:SearchVisitor();");

        private void DisplayDebugForm() => ShowDevTools();

        /// <summary>Shows the window restored and in front (from any thread).</summary>
        public void ShowForm() => Invoke((Action)RestoreAndActivateWindow);

        /// <summary>Runs a page script; isAsync false waits on the window's thread until it has run.</summary>
        public void ExecuteJavascript(string code, bool isAsync)
        {
            if (isAsync || !InvokeRequired) ExecuteJavascript(code);
            else Invoke((Action)(() => ExecuteJavascript(code)));
        }

        /// <summary>Redraws the page's chat panels.</summary>
        private void ReSetPanelItem() => ExecuteJavascript("javascript:ReSetPanelItem();");

        /// <summary>Registers the page objects (the chat tree object: Gaps/CefAsyncTalkTree.cs).</summary>
        private void frmMain_Load(object sender, EventArgs e) => RegisterPageObjects();

        partial void RegisterPageObjects();

        public void StartTimers()
        {
            timer1.Start();
            timer2.Start();
        }

        public void RegisterScreenShotHotKey() => ImportFromDLL.RegisterHotKey(Handle, (int)EnumHotKeyType.ScreenShot, 0x1 | 0x2, (uint)Keys.A);
        public void RegisterForceChatHotKey() => ImportFromDLL.RegisterHotKey(Handle, (int)EnumHotKeyType.ForceChat, 0x1 | 0x2, (uint)Keys.Q);

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && (int)m.WParam == (int)EnumHotKeyType.ForceChat)
                RestoreAndActivateWindow();
            base.WndProc(ref m);
        }

        /// <summary>Marks the current mode in the tray menu and shows it in the tray text.</summary>
        public void SetTrayMenuCurrentState(int state)
        {
            AsApplication.UserInfo.LoginStatus = state;
            UpdateModeMenuChecks(state);
            UpdateTrayIconText();
        }

        public void ShowNiTray() => NotifyIconUser.Visible = true;
        public void SetTrayIcon() => UpdateTrayIconText();

        public void StopNoticeFlash()
        {
            flashOn = false;
            UpdateTrayIconText();
        }

        private void SetOtherFormTop(IntPtr hWnd, bool fAltTab) => ImportFromDLL.SetForegroundWindow(hWnd);

        /// <summary>Mode items switch the agent's mode; the fourth shows the window, the last exits.</summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (sender == parentMenu)
            {
                isExit = true;
                Close();
                return;
            }
            if (sender == visabledInterchatMen)
            {
                RestoreAndActivateWindow();
                return;
            }
            int state = sender == systemSettingMen ? 1 : sender == visableInterchatMen ? 2 : 3;
            SetTrayMenuCurrentState(state);
            ExecuteJavascript(Resources.StringResources.BU80j71M0D(17580) + state + Resources.StringResources.BU80j71M0D(3346));
        }

        private void NotifyIconUser_Click(object sender, EventArgs e) { }

        private void NotifyIconUser_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) RestoreAndActivateWindow();
        }

        private void NotifyIconUser_MouseDoubleClick(object sender, MouseEventArgs e) => RestoreAndActivateWindow();

        /// <summary>Flashes the tray icon while notices wait.</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (AsApplication.NoticeMsgList.Count == 0) return;
            flashOn = !flashOn;
            NotifyIconUser.Icon = flashOn ? Properties.Resources.logo2 : Properties.Resources.logo;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            if (AsApplication.NoticeMsgList.Count == 0) UpdateTrayIconText();
        }

        /// <summary>Closing the window hides it to the tray; only the tray's exit item ends the program.</summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isExit || e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Visible = false;
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            NotifyIconUser.Visible = false;
            AsApplication.Exit();
        }
    }
}
