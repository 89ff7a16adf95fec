// MainFrm's members that its pieces 30-59 and the odd-named pieces (Lab, LiveTask, ____, node_type_robot_group_1,
// _CxStage, _LR_) call and no MainFrm file holds: wrappers joined from the other version (MainForm2) or from the same
// wrappers in the part's other classes, and the rest written from their callers. The texts the code hides (captions,
// messages, command names) are markers made from their names: nothing is decoded.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        // The find-guest dialog's last query and options (MainForm2.30 keeps them in fields), kept for the next search.
        private string SearchText = "";
        private bool IsFirstOptionChecked, IsSecondOptionChecked, IsThirdOptionChecked;

        // Hidden texts (messages, tray menu captions, grid node captions): markers.
        internal static object GetSystemInterruptedMessage() => "[str:MainFrm.SystemInterruptedMessage]";
        internal static object GetNoGuestFoundMessage() => "[str:MainFrm.NoGuestFoundMessage]";
        internal static object GetHideWindowText() => "[str:MainFrm.HideWindowText]";
        internal static object GetShowWindowText() => "[str:MainFrm.ShowWindowText]";
        internal static object GetChatProvider() => "[str:MainFrm.ChatProvider]";
        internal static object GetUserProvider() => "[str:MainFrm.UserProvider]";
        internal static object GetExtendedProvider() => "[str:MainFrm.ExtendedProvider]";
        internal static object GetSecondaryProvider() => "[str:MainFrm.SecondaryProvider]";
        internal static object GetMessageProvider() => "[str:MainFrm.MessageProvider]";
        internal static object GetContactProvider() => "[str:MainFrm.ContactProvider]";
        internal static object GetGroupProvider() => "[str:MainFrm.GroupProvider]";
        internal static object GetChatHtmlPrefix() => "[str:MainFrm.ChatHtmlPrefix]";

        // Wrappers (MainForm2.47/.48/.51 and the part's other classes hold the same).
        internal static object GetSnInfo(object publicData) => ((PublicData)publicData).GetSNInfo();
        internal static object GetUserAgentString(object text) => CheckData.GetUserAgent((string)text);
        internal static bool IsMobileAgent(object text) => CheckData.IsMobile((string)text);
        internal static void SetHtmlContent(object editor, object html) => ((HtmlEdit2)editor).Html = (string)html;
        internal static void FocusBrowser(object editor) => ((HtmlEdit2)editor).BrowserFoucs();
        internal static bool GetHttpError(object http) => ((Zoos_Http.HttpHandler)http).Error;
        internal static object GetHttpHeaders(object http) => ((Zoos_Http.HttpHandler)http).Headers;
        internal static object GetByteDanceCid(object info) => ((ModByteDanceTGInfo)info).ByteDanceCID;
        internal static DateTime GetAwakeExpiration(object info) => ((ModByteDanceTGInfo)info).AwakeExpiration;
        internal static bool IsXstAwake(object row) => XstManager.IsXSTAwakeVisitor((DataRow)row);
        internal static bool IsByteDanceAwake(object row) => ByteDanceTGManage.IsByteDanceTGAwakeVisitor((DataRow)row);
        // A visitor of the platform on either of its chat kinds (the ZNZX and SWT checks of MainFrm.51/.53).
        internal static bool IsSoGouVisitor(object row) => IsSoGouTgVisitorRow(row) || IsSoGouTgVisitorSwtChat(row);
        internal static bool IsUctgVisitor(object row) => IsUctgVisitorRow(row) || IsUctgVisitorSwtChat(row);
        internal static bool IsTxAdvertVisitor(object row) => IsTxAdvertVisitorRow(row) || IsTxAdvertVisitorSwtChat(row);
        internal static bool CheckBoolValue(object value) => CheckData.Check_Bool(value);
        internal static object ConcatObjects(object[] values) => string.Concat(values);
        internal static bool ContainsArray(object array, object value) => Array.IndexOf((Array)array, value) > -1;
        internal static object GetSessionIdOf(object item) => ((HttpRequestPM)item).sid;
        internal static object InvokeOnControl(object control, object method, object args) => ((Control)control).Invoke((Delegate)method, (object[])args);
        internal static bool IsLauncherAvailable(object path) => File.Exists((string)path);
        internal static DateTime ParseChatTime(object value) => CheckData.Check_DateTime(value);
        internal static object GetResultType(object frm) => ((Dialog.BaiduNMDataFrm)frm).ResultType;

        /// <summary>Shows chat HTML at the end of the conversation view and scrolls to it.</summary>
        private void AppendChatHtml(string html)
        {
            if (webBrowser1.Document == null || webBrowser1.Document.Body == null) return;
            HtmlElement block = webBrowser1.Document.CreateElement("div");
            block.InnerHtml = html;
            webBrowser1.Document.Body.AppendChild(block);
            block.ScrollIntoView(false);
        }

        // The customer-info window beside the chat (MainFrm.45 opens it for the current session).
        private MYV_PostCustomerInfoFrm customerInfoForm;

        /// <summary>Shows the open customer-info window again for the current session (closed windows stay closed).</summary>
        private void UpdateCustomerInfo(MainFrm frm)
        {
            if (customerInfoForm == null || customerInfoForm.IsDisposed) return;
            customerInfoForm.Close();
            customerInfoForm = null;
            ShowCustomerInfo(frm);
        }

        /// <summary>A handler's failure, shown in the tray balloon (MainFrm.33's handlers).</summary>
        private void tooltip_showmessage(string text)
        {
            notifyIcon1.ShowBalloonTip(GetShowBalloonTimeout(GetSettingsDefault()) * 1000, (string)GetProviderData(), text, ToolTipIcon.Error);
        }

        /// <summary>The quick-app button of the editor, which the selected visitor's channel turned on or off (MainFrm.19).</summary>
        private bool CanRunVisitorFastApp(DataRow row) => row != null && ((HtmlEdit2)htmlEditor).CanRunVisitorFastApp;

        /// <summary>
        /// Queues a message of the given kind to a Baidu (XST) visitor, like the platform's other senders in
        /// MainFrm.____: the row's session and chat ids go with the text; the command name is hidden (a marker).
        /// </summary>
        private void SendMessageByKind(DataRow dr, string content, BaiduCommonEnum.BaiduMsgKindEnum kind)
        {
            try
            {
                if (!IsXstVisitorRow2(dr) || IsEmptyText(content)) { return; }
                HttpRequestPM hr = new HttpRequestPM();
                hr.cmd = "[str:MainFrm.BaiduMessageCommand]";
                hr.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                hr.cid = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));
                hr.msgkind = ((int)kind).ToString();
                hr.otherdata = content;
                if (!ArrayListContains(TaskList, hr)) { AddToArrayList(TaskList, hr); }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1103262), GetExceptionMessage(ex)));
            }
        }

        /// <summary>Downloads a visitor's voice message to the local file; false when it cannot be had.</summary>
        private static bool DownloadAudio(string url, string directory, string localPath)
        {
            try
            {
                Directory.CreateDirectory(directory);
                using (WebClient client = new WebClient()) { client.DownloadFile(url, localPath); }
                return File.Exists(localPath);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1108402), ex.ToString()));
                return false;
            }
        }

        // STAND-IN: the voice message's audio conversion (a codec) and the speech-recognition service are not rebuilt
        // (DEVELOPERS.md: an outside service). No conversion is available, so a voice message is never recognized here.
        private static bool ConvertAudio(string sourcePath, string targetPath) => false;
        private static string RecognizeSpeech(string audioPath, string token) => "{}";

        /// <summary>
        /// Opens the chat selected in the visitor tree, which neither version of the window holds: a visitor row (level 2,
        /// keyed by its session id in column 0) becomes the current session and its record is shown (MainFrm.3
        /// RenderRecordDetails). With reload false an already open session is left as it is; true shows it again (the tree
        /// calls it so when the open session's row changes, MainFrm.11).
        /// </summary>
        private void StartSessionLoad(bool reload)
        {
            try
            {
                int index = GetGridRowIndex(flexGrid);
                if (index < GetFixedRowCount(GetGridRows(flexGrid)) || index >= GetRowColCount(GetGridRows(flexGrid))) return;
                Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), index));
                if (node == null || GetNodeLevel(node) != 2) return;
                string sid = (string)CheckStringValue(GetGridCellValue(flexGrid, index, 0));
                if (!reload && StringEquals(sid, blankText)) return;
                PublicData data = (PublicData)GetPublicData();
                data.currentsessionid = sid;
                blankText = sid;
                RenderRecordDetails((DataRow)FindChattbBySessionId(GetChattbTable(data.ods), sid));
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings("StartSessionLoad: ", ex.ToString()));
            }
        }


        // The agent's input watch (MainForm2.2/.3 hold it as global mouse and keyboard hooks): any key or click in the
        // client counts as the agent being present (the leave check of MainFrm.22 measures from it), and the
        // "focus chat" shortcut of the user settings (mousefchat) brings the chat to the front from anywhere.
        private static MainFrm hookOwner;
        private static ZoosHotKey.SystemHotkey chatHotkey;
        private static ActivityFilter activityFilter;

        /// <summary>Starts the input watch for this window (the window's load calls it).</summary>
        private void InitHook()
        {
            hookOwner = this;
            ReStartHook();
        }

        /// <summary>Applies the input settings again (the user settings call it after saving them).</summary>
        public static void ReStartHook()
        {
            MainFrm owner = hookOwner;
            if (owner == null) return;
            if (activityFilter == null)
            {
                activityFilter = new ActivityFilter();
                Application.AddMessageFilter(activityFilter);
            }
            if (chatHotkey != null)
            {
                chatHotkey.Dispose();
                chatHotkey = null;
            }
            Properties.Settings settings = Properties.Settings.Default;
            if (settings.mousefchat_k <= 0) return;
            chatHotkey = new ZoosHotKey.SystemHotkey();
            chatHotkey.Pressed += (s, e) => owner.FocusChat();
            chatHotkey.Modifiers = (ZoosHotKey.Modifiers)settings.mousefchat_m;
            chatHotkey.Keys = (Keys)settings.mousefchat_k;
        }

        /// <summary>Brings the window forward with the chat editor focused.</summary>
        private void FocusChat()
        {
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Show();
            Activate();
            FocusBrowser(htmlEditor);
        }

        /// <summary>Marks the agent present on every key press or click in the client (in the window that watches).</summary>
        private sealed class ActivityFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN, WM_SYSKEYDOWN and the left, right and middle button presses.
                MainFrm owner = hookOwner;
                if (owner != null && (m.Msg == 0x0100 || m.Msg == 0x0104 || m.Msg == 0x0201 || m.Msg == 0x0204 || m.Msg == 0x0207) && GetCheckLeave(GetSettingsDefault()))
                    owner.lastCheckTime = DateTime.Now;
                return false;
            }
        }

        /// <summary>The window's opacity in percent (the capture tool hides the window while it copies the screen).</summary>
        public int OpacityPercent
        {
            get => (int)(Opacity * 100);
            set => Opacity = value / 100d;
        }
    }
}

namespace SolteTro.LR
{
    /// <summary>Column names of the session table that MainFrm.33 reads (the other version, Member_MainForm2, names them).</summary>
    internal static class LRSession
    {
        internal const string wcclientinfo = "fromuid", fromurl = "fromurl", keyword = "keyword", productid = "productid";
    }

    /// <summary>Texts of the handlers' failure messages (hidden: a marker).</summary>
    internal static class WhoMSG
    {
        internal static class WhoMSGDes
        {
            internal const string HandlerException = "[str:WhoMSG.HandlerException]";
        }
    }

    /// <summary>Command names of the live-room and advert tasks MainFrm.LiveTask queues (hidden: markers).</summary>
    internal static class HttpRequestCmd
    {
        internal const string SetLiveRoomInfo = "[str:HttpRequestCmd.SetLiveRoomInfo]";
        internal const string SetAdvertInfo = "[str:HttpRequestCmd.SetAdvertInfo]";
        internal const string SetInputStateInfo = "[str:HttpRequestCmd.SetInputStateInfo]";
        internal const string SetTXAdvertInfo = "[str:HttpRequestCmd.SetTXAdvertInfo]";
    }
}

namespace SolteTro.LR.Res
{
    internal static partial class ParamsSetting
    {
        internal static string sMiniDialogNode => "[res:ParamsSetting.sMiniDialogNode]";
    }
}

namespace SolteTro.LR
{
    /// <summary>
    /// Sends a chat message from a background thread (MainFrm.44 LoadHtmlAsync), which no file holds: the HTML, with the
    /// picture at strImgUrl when one is given, is queued as the current session's message on the owner window's task list
    /// (the same request MainFrm's own senders queue), on the owner's thread.
    /// </summary>
    internal class ChatSender
    {
        public MainFrm Owner;
        public string Html = "";
        public string strImgUrl = "";

        public void SendChatMessage()
        {
            string html = (Html ?? "") + (string.IsNullOrEmpty(strImgUrl) ? "" : "<img src=\"" + strImgUrl + "\">");
            string sid = PublicData.Instance.currentsessionid;
            if (Owner == null || string.IsNullOrEmpty(sid) || html == "") return;
            HttpRequestPM request = new HttpRequestPM { sid = sid, cmd = (string)MainFrm.LookupById(218008), otherdata = html };
            Owner.BeginInvoke(new Action(() => { if (!Owner.TaskList.Contains(request)) Owner.TaskList.Add(request); }));
        }
    }

    /// <summary>
    /// The picture the chat editor picked by address (MainFrm.44 StartNavigationThread), which no file holds: it is sent
    /// to the current visitor from a background thread as a picture message.
    /// </summary>
    internal class RequestContext2
    {
        public string url;
        public MainFrm Form;

        public void Execute() => new ChatSender { Owner = Form, strImgUrl = url }.SendChatMessage();
    }
}
