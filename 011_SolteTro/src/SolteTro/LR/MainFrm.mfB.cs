// MainFrm's members that its pieces 16-29 call and no MainFrm file holds: wrappers joined from the other version
// (MainForm2: SwitchVisible, the WM_COPYDATA imports, the status and session checks) or from the same wrappers in the
// part's other classes (SetOperatorFrm's site checks, ReserveFrm's admin check), and the rest written from their callers.
// The texts the code hides (captions, prompts, tray formats, task addresses) are markers made from their names: nothing
// is decoded, so the prompts and the task commands that need them show or send markers.
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.CustomMade;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hWnd, bool bInvert);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(int hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr GetActiveWindow();

        // Set where the chat-list nodes are built (MainFrm.9): visitor counts and alerts are read only while it holds.
        bool alertsEnabled;
        // The chat server's polling worker; stopped when the session is reset, the chat is ended or the window exits.
        ChatSyncService.ChatSyncWorker chatConnection = new ChatSyncService.ChatSyncWorker();
        // The page table of the signed-in session, dropped when the session is reset.
        object pageMap;

        // Column names of the session row that MainFrm.24 reads.
        const string USERKIND = "chatkind", KEYWORDS = "keywords", ASESSIONID = "asessionid", BSESSIONID = "bsessionid", CSESSIONID = "csessionid";

        // Hidden texts (prompts, captions, tray formats, task addresses, grid captions): markers.
        internal static string GetCachedAccount() => "[str:MainFrm.CachedAccount]";
        internal static string GetSessionToken() => "[str:MainFrm.SessionToken]";
        internal static string GetProviderValueSix() => "[str:MainFrm.ProviderValueSix]";
        internal static string GetConfigProvider() => "[str:MainFrm.ConfigProvider]";
        internal static string GetPresenceStatusTwo() => "[str:MainFrm.PresenceStatusTwo]";
        internal static string GetPendingMessages() => "[str:MainFrm.PendingMessages]";
        internal static string GetPendingRequests() => "[str:MainFrm.PendingRequests]";
        internal static string GetServerInfo() => "[str:MainFrm.ServerInfo]";
        internal static string GetCurrentOperator() => "[str:MainFrm.CurrentOperator]";
        internal static string GetInstallPathSetting() => "[str:MainFrm.InstallPathSetting]";
        internal static string GetHelperItemByIndex(int state) => "[str:MainFrm.HelperItem" + state + "]";
        internal static string GetChatListForbiddenText() => "[str:MainFrm.ChatListForbiddenText]";
        internal static string GetChatListTrimText1() => "[str:MainFrm.ChatListTrimText1]";
        internal static string GetChatListTrimText2() => "[str:MainFrm.ChatListTrimText2]";
        internal static string GetChatListTrimText3() => "[str:MainFrm.ChatListTrimText3]";
        internal static string GetChatListTrimText4() => "[str:MainFrm.ChatListTrimText4]";
        internal static string GetChatListTrimText5() => "[str:MainFrm.ChatListTrimText5]";
        internal static string GetRemoveSessionCaption() => "[str:MainFrm.RemoveSessionCaption]";
        internal static string GetRemoveSessionText() => "[str:MainFrm.RemoveSessionText]";
        internal static string GetTaskRequestCaption() => "[str:MainFrm.TaskRequestCaption]";
        internal static string GetTaskRequestText() => "[str:MainFrm.TaskRequestText]";
        internal static string GetSendTaskCaption() => "[str:MainFrm.SendTaskCaption]";
        internal static string GetSendTaskText() => "[str:MainFrm.SendTaskText]";
        internal static string GetDeleteCaption() => "[str:MainFrm.DeleteCaption]";
        internal static string GetDeleteMessage() => "[str:MainFrm.DeleteMessage]";
        internal static string GetChatRequestCaption() => "[str:MainFrm.ChatRequestCaption]";
        internal static string GetChatRequestPrompt() => "[str:MainFrm.ChatRequestPrompt]";
        internal static string GetCommandConfirmCaption() => "[str:MainFrm.CommandConfirmCaption]";
        internal static string GetCommandConfirmPrompt() => "[str:MainFrm.CommandConfirmPrompt]";
        internal static string GetRequestConfirmCaption() => "[str:MainFrm.RequestConfirmCaption]";
        internal static string GetRequestConfirmPrompt() => "[str:MainFrm.RequestConfirmPrompt]";
        internal static string GetPendingCaption() => "[str:MainFrm.PendingCaption]";
        internal static string GetPendingPrompt() => "[str:MainFrm.PendingPrompt]";
        internal static string GetExitCaption() => "[str:MainFrm.ExitCaption]";
        internal static string GetExitPromptFormat() => "[str:MainFrm.ExitPromptFormat]";
        internal static string GetFirstTaskUrl() => "[str:MainFrm.FirstTaskUrl]";
        internal static string GetSecondTaskUrl() => "[str:MainFrm.SecondTaskUrl]";
        internal static string GetThirdTaskUrl() => "[str:MainFrm.ThirdTaskUrl]";
        // The WeiXin session ids' prefix (hidden: a marker, so no session counts as a WeiXin one).
        const string WeiXinSidPrefix = "[str:MainFrm.WeiXinSidPrefix]";

        // The tray and window status icons (the program's resources; their images are not in the repo).
        internal static object GetOnlineStatus() => Properties.Resources.online;
        internal static object GetBusyStatus() => StatusIcon("busy");
        internal static object GetAwayStatus() => StatusIcon("away");
        internal static object GetPresenceStatusOne() => StatusIcon("presence");
        static Icon StatusIcon(string name) => Icon.FromHandle(((Bitmap)Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture)).GetHicon());

        // Wrappers (MainForm2.47/.48 and the part's other classes hold the same).
        internal static int GetOperatorState2(object publicData, object name) => ((PublicData)publicData).GetOperatorState((string)name);
        internal static bool IsAdminUser(object publicData) => ((PublicData)publicData).IsAdmin;
        internal static bool IsWeiXinSessionId(object sid) => sid != null && ((string)sid).StartsWith(WeiXinSidPrefix);
        internal static bool IsSessionIdEmpty(object sid) => string.IsNullOrEmpty((string)sid);
        internal static bool IsXstVisitorRow(object row) => XstManager.IsXSTVisitor_ZNZX((DataRow)row);
        internal static bool HasTuoGuanRobot(object robot) => ((TuoGuanRobot)robot).HasTuoGuanRobot;
        internal static bool IsTuoGuanRobotEnabled(object robot) => ((TuoGuanRobot)robot).IsEnabled;
        internal static object GetSystemMessage() => MsgNoticeFrm.SysMSG;
        internal static void HideNoticeMessage(object noticeForm) => ((MsgNoticeFrm)noticeForm).HideMsg();
        internal static void RunBackgroundWorker(object worker, object argument) => ((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync(argument);
        internal static void SelectGridRange(object grid, int row, int col) => ((C1FlexGridBase)grid).Select(row, col);
        internal static object FormatText(object format, object[] args) => string.Format((string)format, args);
        internal static void ExitApplication(int exitCode) => Environment.Exit(exitCode);
        internal static object ResolveEditorValue(object language) => (string)language ?? "";
        // The site checks (SetOperatorFrm.12 and CustomMadeMethod hold them).
        internal static bool IsSiteIdRentevanValid() => CustomMadeMethod.JudgeSiteId_RENTEVAN();
        internal static bool IsMogSite() => CustomMadeMethod.JudgeSiteId_MOG();
        internal static bool IsMolSite() => CustomMadeMethod.JudgeSiteId_MOL();
        internal static bool IsOnlyMolSite() => CustomMadeMethod.JudgeSiteId_Only_MOL();
        internal static bool IsMkpSite() => CustomMadeMethod.JudgeSiteId_MKP();
        internal static bool JudgeSiteIdLzt() => CustomMadeMethod.JudgeSiteId_LZT();
        internal static bool IsLztAccount(object loginName) => CustomMadeMethod.JudgeLZTOperator((string)loginName);
        internal static bool IsLoginAllowed(object loginName) => CustomMadeMethod.JudgeLZTOperator((string)loginName);
        internal static bool JudgeMrrCanInvite(object row) => CustomMadeMethod.JudgeMrrCanInvite((DataRow)row);
        internal static bool CanMolInvite(object row) => CustomMadeMethod.JudgeMolCanInvite((DataRow)row);
        internal static void SetDctAwtBatchSetData(object dialog, bool value) => SetChatKindBatchSetData(dialog, value);

        // Command names of the tasks these handlers queue (hidden: markers).
        const string GongjiCommand = "[str:MainFrm.GongjiCommand]", RebackWaitInviteCommand = "[str:MainFrm.RebackWaitInviteCommand]",
            SessionTaskCommand = "[str:MainFrm.SessionTaskCommand]", SessionTaskMilCommand = "[str:MainFrm.SessionTaskMilCommand]";

        /// <summary>Shows the window (true) or toggles it (false), then brings it forward (MainForm2.SwitchVisible).</summary>
        public void SwitchVisible(bool show)
        {
            if (show)
            {
                // Already shown, topmost and holding the focus in itself or an owned window: nothing to do.
                if (Visible && OwnsFocus(this) && TopMost) return;
                Visible = true;
            }
            else
                Visible = !Visible;
            // A capture window that is active keeps the focus.
            if (!Visible || IsCaptureFormActive()) return;
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Maximized;
            Activate();
            try
            {
                int handle = FindWindow(null, Text);
                if (handle != 0) SetForegroundWindow(handle);
            }
            catch { }
            if (!Focused)
            {
                Focus();
                htmlEditor.Focus();
            }
            BringToFront();
        }

        static bool OwnsFocus(Form form)
        {
            if (form.ContainsFocus) return true;
            foreach (Form owned in form.OwnedForms)
                if (OwnsFocus(owned)) return true;
            return false;
        }

        static bool IsCaptureFormActive()
        {
            foreach (Form form in Application.OpenForms)
                if (form.Name == "CaptureForm" || form.Name == "CaptureForm2") return GetActiveWindow() == form.Handle;
            return false;
        }

        /// <summary>The chat tree is rebuilt by MainFrm.9's RefreshPermissionGrid (MainForm2 names it RebuildChatNode).</summary>
        public void RebuildChatNode() => RefreshPermissionGrid();

        /// <summary>The timers' grid refresh: the signed-in operator's chat rows get their texts and wait alerts again.</summary>
        private void UpdateGridView(int status) => RefreshChatNode((string)GetLoginName(GetSettingsDefault()), status);
        private void RefreshGridRows(int status) => UpdateGridView(status);

        /// <summary>After each dispatch tick the progress bar goes once both general-lane workers are idle.</summary>
        private void FinishTimerTick()
        {
            if (!PrimaryWorker.IsBusy && !SecondaryWorker.IsBusy) SetToolStripItemVisible(StatusProgress, false);
        }

        /// <summary>The operator and language lists' choice rebuilds the chat tree.</summary>
        private void OnSubmitClick(object sender, EventArgs e) => RebuildChatNode();

        /// <summary>Fills the operator list with the signed-in operator and the friends, selecting the given name.</summary>
        private void InitComBoBox(string selected)
        {
            comboBox2.Items.Clear();
            string login = (string)GetLoginName(GetSettingsDefault());
            if (!string.IsNullOrEmpty(login)) comboBox2.Items.Add(login);
            PublicData pd = (PublicData)GetPublicData();
            foreach (string name in (pd == null || pd.friends == null ? "" : pd.friends).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                if (name != login) comboBox2.Items.Add(name);
            comboBox2.SelectedIndex = comboBox2.Items.IndexOf(selected);
        }

        // Session reset steps (MainFrm.16).
        private static void ResetSessionData() => ((PublicData)GetPublicData()).currentsessionid = null;
        private static void RefreshState(object text) => LogDebug(text);
        private static void CloseSession(object text) => LogDebug(text);
        private static void ResetClientCache() => VisitorInfoCacheManage.Dispose();
        private static void ReleaseSessionResources() => TecentOpenPlatformAuthConfigDataCache.ClearDataDictionary();

        /// <summary>Closes the windows the session opened without an owner (records, notes and the like).</summary>
        private void CloseModule()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                if (Application.OpenForms[i] != this && Application.OpenForms[i].Owner == null) Application.OpenForms[i].Close();
        }

        // The invite checks of MainFrm.27: a server to talk to, an operator signed in (the grid holds more than its header,
        // as HandleLogin tests), the session still listed.
        private static bool CheckConnectState() => !string.IsNullOrEmpty(((PublicData)GetPublicData()).serverurl);
        private bool CheckLoginState() => GetRowColCount(GetGridRows(flexGrid)) > 1;
        private static bool IsSessionOnline(string sid) => FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), sid) != null;

        /// <summary>An invitation now waits: the public-pool timeout of PollInviteTasks runs from here.</summary>
        private void PrepareInvite()
        {
            inviteWaiting = true;
            shutdownRequested = false;
            lastCheckTime = DateTime.Now;
        }

        private void CreateSessionTask(string sid) => QueueTask(new HttpRequestPM { cmd = SessionTaskCommand, sid = sid });
        private void CreateSessionTaskMil(string sid) => QueueTask(new HttpRequestPM { cmd = SessionTaskMilCommand, sid = sid });
        private void QueueTask(HttpRequestPM request)
        {
            if (!TaskList.Contains(request)) TaskList.Add(request);
        }

        /// <summary>Puts the invitations still waiting back to the public pool (MainForm2.RebackWaitInvite).</summary>
        public void RebackWaitInvite() => QueueTask(new HttpRequestPM { cmd = RebackWaitInviteCommand, sid = ((PublicData)GetPublicData()).currentsessionid, otherdata = new string[] { "redo" } });

        /// <summary>
        /// Marks the current visitor as an attacker (MainForm2.Gongjiguest): the rule (by IP or by visitor id, kind,
        /// redirect url and alert text) is set in AttackFrm and queued for the server with the chat's id.
        /// </summary>
        public void Gongjiguest()
        {
            PublicData pd = (PublicData)GetPublicData();
            DataRow row = pd.currentsessionid == null ? null : (DataRow)FindChattbBySessionId(GetChattbTable(pd.ods), pd.currentsessionid);
            if (row == null)
            {
                ShowSimpleMessage(GetNoGuestFoundMessage());
                return;
            }
            MaliceVisit.AttackFrm form = new MaliceVisit.AttackFrm();
            if (ShowDialogWithOwner(form, this) != DialogResult.OK) return;
            QueueTask(new HttpRequestPM
            {
                cmd = GongjiCommand,
                sid = pd.currentsessionid,
                otherdata = new string[] { GetAttackCidFlag(form) ? "1" : "0", (string)GetGongjiKind(form), (string)GetGongjiUrl(form), (string)GetGongjiAlert(form) }
            });
        }
    }
}

namespace SolteTro.LR
{
    /// <summary>The chat row a fan-info edit works on (MainFrm.26).</summary>
    internal class RowHolder
    {
        public DataRow dr;
    }

    /// <summary>
    /// A visitor's new name after the edit of MainFrm.26; mx runs on its own thread and tells the quick-app platform
    /// the name through its client-info page (QuickAppManage's address, a hidden string).
    /// </summary>
    internal class RequestContext
    {
        public RowHolder mw;
        public string cname;

        public void mx()
        {
            try
            {
                Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
                http.AddPostKey("cname", cname);
                http.GetUrl(string.Format(QuickAppManage.quickAppClientInfoUrl, Properties.Settings.Default.websiteid, mw.dr["sessionid"]));
            }
            catch (Exception ex)
            {
                DebugLogger.debug("RequestContext.mx " + ex);
            }
        }
    }

    /// <summary>Command names of the file and URL tasks MainFrm.27 queues (hidden: markers).</summary>
    internal static class CMDHostConstant
    {
        internal const string sendfile = "[str:CMDHostConstant.sendfile]", cancurl = "[str:CMDHostConstant.cancurl]";
    }
}
