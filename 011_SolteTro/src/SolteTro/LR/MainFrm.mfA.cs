// MainFrm's members that its pieces MainFrm.cs and 2-15 call and no MainFrm file holds: wrappers joined from the other
// version (MainForm2.46-.48: the browser, telephone-window, chat-kind and settings wrappers) or from the same wrappers in
// the part's other classes (RecordsSqliteFrm, ReserveFrm, IPManagerFrm, frmLogin), and the rest written from their
// callers. The texts the code hides (node captions, tips, dialog filters) are markers made from their names and the
// pictures are the blank resource images: nothing is decoded. InitializeJoined places the controls whose classes join
// with the pieces (the visitor grid, the history and malicious-visit panels) and hooks the handlers the pieces hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
    /// <summary>Commands of the asynchronous send queue (MainFrm.5 queues a message by this name).</summary>
    internal enum Scp
    {
        SendMessageAsync
    }

    public partial class MainFrm
    {
        private UserControl_History historyControl;
        /// <summary>The KYJ history last read for a session (MainFrm.3 shows its last page for the current one).</summary>
        private Current_KYJ_History_Info kyjResultHolder;
        /// <summary>Names of the chat-list groups whose nodes are being restyled (MainFrm.11 marks and clears them).</summary>
        private readonly List<string> nodeHelpers = new List<string>();
        /// <summary>Sessions whose state is refreshed after a send (MainForm2's connection-refresh list).</summary>
        private ArrayList refreshSessions;
        private static readonly Regex UrlRegex = new Regex(@"^(https?|ftp)://[^\s/$.?#].[^\s]*$", RegexOptions.IgnoreCase);

        private static class LogHelper
        {
            internal static void WriteMsg(string text) => DebugLogger.debug(text);
        }

        private static class LookupTables
        {
            internal static Dictionary<string, int> NameIdTable104;
        }

        partial void InitializeJoined()
        {
            flexGrid = new C1.Win.C1FlexGrid.C1FlexGrid { Dock = DockStyle.Fill };
            flexGrid.Cols.Count = 2;
            // Column 0 holds each row's key (operator, group, visitor code), column 1 the caption the nodes' Data are.
            SetTreeColumn(GetGridTree(flexGrid), 1);
            splitContainer.Panel1.Controls.Add(flexGrid);
            flexGrid.BringToFront();
            historyControl = new UserControl_History { Dock = DockStyle.Fill };
            historyTabPage.Controls.Add(historyControl);
            maliceVisitControl = maliceVisitAnalysis = new MaliceVisit.MaliceVisitAnalysis();
            ScriptTab.Controls.Add(maliceVisitAnalysis);
            Load += OnMainFormLoad;
            FormClosing += new FormClosingEventHandler(HandleFormClosing);
            // MainFrm.23's overload of the name is the chat list's menu (its entries by node level and rights).
            flexGrid.ContextMenuStrip = contextMenu2;
            contextMenu2.Opening += new System.ComponentModel.CancelEventHandler(HandleFormClosing);
            htmlEditor.OnSend += SendReplyMessage;
            htmlEditor.OnHtmEnter += OnInputEntered;
            htmlEditor.OnHtmLeave += OnInputCleared;
            htmlEditor.OnCaptureImg += OnCaptureClick;
            htmlEditor.OnSendFile += OnSendFileClick;
            webBrowser1.DocumentCompleted += OnDocumentCompleted2;
            contextMenu3.Opening += OnViewMenuOpening;
            contextMenu4.Opening += OnEditMenuOpening;
            saveMenuItem.Click += OnSaveFileClick;
            printMenuItem.Click += OnPrintClick;
            btnPrevious.Click += OnBackClick;
            // Start signs in while the list is empty and queues the sign-out otherwise (MainForm2.29's login item).
            StartButton.Click += HandleLogin;
            // The items whose names tell their job (the tools menu's dialog items: MainFrm.28's openers).
            aboutMenuItem.Click += ShowAboutDialog;
            historyMenuItem.Click += HistoryRecordsClick;
            historyButton.Click += HistoryRecordsClick;
            autoReplyMenuItem.Click += OnAutoAnswerClick;
            quickReplyMenuItem.Click += OpenSetCannDialog;
            filterMenuItem0.Click += SetChatFilterZero;
            filterMenuItem1.Click += SetChatFilterOne;
            filterMenuItem2.Click += SetChatFilterTwo;
            robotButton.Click += RobotManageClick;
            setFloatMenuItem.Click += OpenSetFloatDialog;
            setPageTitleMenuItem.Click += OpenSetPageTitleDialog;
            userSettingMenuItem.Click += OpenUserSettingDialog;
            editPasswordMenuItem.Click += OpenEditPasswordDialog;
            blockGuestMenuItem.Click += OpenBlockGuestDialog;
            interiorChatMenuItem.Click += OpenInteriorChatDialog;
            // The lists (through MainFrm.47-.48's wiring wrappers): leaving a chat keeps its editor text, entering one loads it;
            // the chat list's hover tip; the canned replies select on a right click and fill the editor on a double click.
            AddBeforeRowColChangeHandler(flexGrid, new C1.Win.C1FlexGrid.RangeEventHandler(HandleRangeChanged));
            AddAfterRowColChangeHandler(flexGrid, new C1.Win.C1FlexGrid.RangeEventHandler(HandleGridResize));
            // Another tab shows the open chat's record on it (MainForm2.6 TabControl_SelectedIndexChanged: the record anew).
            AddSelectedTabChangedHandler(MainTabs, new EventHandler((s, e) => RenderRecordDetails(null)));
            AddMouseMoveHandler(flexGrid, new MouseEventHandler(HandleGridMouseDown2));
            AddMouseDownHandler(c1FlexGrid2, new MouseEventHandler(OnGridMouseDown));
            AddDoubleClickHandler(c1FlexGrid2, new EventHandler(LoadReplyTips));
            // The tab pages' link items (MainFrm.6) open and copy the focused link.
            menuItemEnabled.Click += OnDocumentPoll;
            menuItemOperator.Click += OnSelectionRefresh;
            // The tab pages' browsers take their link clicks (MainFrm.7, MainFrm.8 HandleHtmlElementClick) once loaded.
            infoBrowser.DocumentCompleted += OnDocumentCompleted;
            trackBrowser.DocumentCompleted += OnDocumentCompleted;
            // The canned replies' menu (MainFrm.35): a reply goes to the editor or is sent; the groups fold and unfold.
            contextMenu5.Opening += OnContextMenuOpening;
            viewMenuItem.Click += UpdateDetailView;
            showAllMenuItem.Click += ShowSelectedRowText;
            deleteMenuItem.Click += ClearNodeChecks;
            exportMenuItem.Click += CheckAllNodes;
            // Buttons and items whose names or states tell their job (transfer, invitation, exclusive hosting on/off, search),
            // and the tools menu's record counts (MainFrm.22), refreshed as it opens. MainFrm.27's handler queues "invite" (its
            // "Tick" name and log texts aside, it shows the operator's refusals in boxes); the editor's invitation item mirrors
            // ActionButton (MainFrm.19) and its quick-visit item is MainFrm.44's (CanRunVisitorFastApp).
            transferButton.Click += OnTransferClicked;
            inviteButton.Click += OnSessionCheckTick;
            ActionButton.Click += OnSessionRequestClick;
            htmlEditor.OnInvitation += OnSessionRequestClick;
            htmlEditor.OnRunVisitorFastApp += OnNotifyTimerTick;
            hostButton.Click += RobotManageClick;
            unhostButton.Click += UpdateRecordClick;
            menuSearch.Click += OnFindGuestClick;
            toolsMenuItem.DropDownOpening += RefreshMenuCounts;
            // The main loop (MainFrm.21: grid refresh, sync requests, then the task queue's dispatch) is MainForm2's CheckNewComming,
            // whose timer is the refresh timer that MainForm2.16 starts after sign-in (statusTimer's handler is MainFrm.27's).
            refreshTimer.Tick += OnSyncTimerTick;
            // Items the lost designer had and no declared control stands for (captions hidden like the others'): the tools
            // menu's dialogs and commands, the help menu's pages, and the chat list's actions on the chosen visitor or tree.
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, CheckWeiboAccess));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnChatListClicked));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ApplyOperatorFilter));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnSetSoundClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnFileTransferMenuClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, HandleChatRequest));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, SendConfirmedCommand));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, SendRequestWithConfirm));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnMakeCodeClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnCustomerClassificationClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, CheckHistoryAndReport));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ShowMaliceVisitor));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ShowDistributeSettings));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ShowAdvertisementSettings));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OpenKeyWordFrm));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ShowSettingsInfo));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnSetFriendNameClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnConsumeKeyWordClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnMultipleSitesSettingClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OnContactsClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, BaiduRevisitClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, SetAreaHideClick));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OpenRecordsDialog));
            toolsMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OpenContactDialog));
            helpMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, OpenWebPage));
            helpMenuItem.DropDownItems.Add(new ToolStripMenuItem(null, null, ShowNotice));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, OnSetChatKindClicked));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, OnKeyWordEditClicked));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, OnQueueRequestClicked));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, LoadSelectedRow));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SendTaskRequest));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SubmitFansInfo));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SendTaskRequests));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, OnCrmUrlClick));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, OnNextGuestClick));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SubmitCustomerCard));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, mainSwitchToolStripMenuItem_Click));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, PostCustomerInfoClick));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SessionCheckClick));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, SelectAllNodes));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, DeselectAllNodes));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, ToggleCurrentNode1));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, ToggleCurrentNode2));
            contextMenu2.Items.Add(new ToolStripMenuItem(null, null, RefreshChatTree));
        }

        // ---- hidden texts (captions, tips, filters): markers ----
        private static object Marker(string name) => "[str:MainFrm." + name + "]";
        internal static object GetActiveProvider() => Marker("GetActiveProvider");
        internal static object GetPrimaryProvider() => Marker("GetPrimaryProvider");
        internal static object GetCacheProvider() => Marker("GetCacheProvider");
        internal static object GetLogProvider() => Marker("GetLogProvider");
        internal static object GetNetworkProvider() => Marker("GetNetworkProvider");
        internal static object GetStorageProvider() => Marker("GetStorageProvider");
        internal static object GetChatlistStatus() => Marker("GetChatlistStatus");
        internal static object GetProviderValueOne() => Marker("GetProviderValueOne");
        internal static object GetProviderValueTwo() => Marker("GetProviderValueTwo");
        internal static object GetProviderValueThree() => Marker("GetProviderValueThree");
        internal static object GetProviderValueFour() => Marker("GetProviderValueFour");
        internal static object GetProviderValueFive() => Marker("GetProviderValueFive");
        internal static object GetProviderValueSeven() => Marker("GetProviderValueSeven");
        internal static object GetVisitValue() => Marker("GetVisitValue");
        internal static object GetNoticeValue() => Marker("GetNoticeValue");
        internal static object GetAyValue() => Marker("GetAyValue");
        internal static object GetXIeValue() => Marker("GetXIeValue");
        internal static object GetRjValue() => Marker("GetRjValue");
        internal static object GetPkValue() => Marker("GetPkValue");
        internal static object GetCvValue() => Marker("GetCvValue");
        internal static object GetRopeItem() => Marker("GetRopeItem");
        internal static object GetPrimaryConfigValue() => Marker("GetPrimaryConfigValue");
        internal static object GetSecondaryConfigValue() => Marker("GetSecondaryConfigValue");
        internal static object GetTertiaryConfigValue() => Marker("GetTertiaryConfigValue");
        internal static object GetBalloonTitle() => Marker("GetBalloonTitle");
        internal static object GetSecondaryDataValue() => Marker("GetSecondaryDataValue");
        internal static object GetChatHtmlHeader() => Marker("GetChatHtmlHeader");
        internal static object GetSharedValueA() => Marker("GetSharedValueA");
        internal static object GetSharedValueB() => Marker("GetSharedValueB");
        internal static object GetPresenceInfo() => Marker("GetPresenceInfo");
        internal static object GetPresenceState() => Marker("GetPresenceState");
        internal static object GetRuntimeSetting() => Marker("GetRuntimeSetting");

        // ---- the program's pictures (blank images: the .resx is not in the repo) ----
        private static object ResourceImage(string name) => SolteTro.LR.Properties.Resources.ResourceManager.GetObject(name, SolteTro.LR.Properties.Resources.Culture);
        internal static object GetResourceItem02() => SolteTro.LR.Properties.Resources.ResourceManager;
        internal static object GetResourceImageA() => SolteTro.LR.Properties.Resources.srlQpCKJ8W;
        internal static object GetResourceImageB() => ResourceImage("XBdFzkD8sY");
        internal static Image GetResourceItem01() => (Image)ResourceImage("GetResourceItem01");
        internal static Image GetResourceItem03() => (Image)ResourceImage("GetResourceItem03");
        internal static Image GetResourceItem04() => (Image)ResourceImage("GetResourceItem04");
        internal static Image GetResourceItem05() => (Image)ResourceImage("GetResourceItem05");
        internal static Image GetResourceItem06() => (Image)ResourceImage("GetResourceItem06");
        internal static Image GetResourceItem07() => (Image)ResourceImage("GetResourceItem07");
        internal static Image GetResourceItem08() => (Image)ResourceImage("GetResourceItem08");
        internal static Image GetResourceItem09() => (Image)ResourceImage("GetResourceItem09");
        internal static Image GetResourceItem10() => (Image)ResourceImage("GetResourceItem10");
        internal static Image GetResourceItem11() => (Image)ResourceImage("GetResourceItem11");
        internal static Image GetResourceItem12() => (Image)ResourceImage("GetResourceItem12");
        internal static Image GetResourceItem13() => (Image)ResourceImage("GetResourceItem13");
        internal static Image GetResourceItem14() => (Image)ResourceImage("GetResourceItem14");
        internal static Image GetResourceItem15() => (Image)ResourceImage("GetResourceItem15");
        internal static Image GetResourceItem16() => (Image)ResourceImage("GetResourceItem16");
        internal static Image GetResourceItem17() => (Image)ResourceImage("GetResourceItem17");
        internal static Image GetResourceItem18() => (Image)ResourceImage("GetResourceItem18");
        internal static Image GetResourceItem19() => (Image)ResourceImage("GetResourceItem19");
        internal static Image GetResourceItem20() => (Image)ResourceImage("GetResourceItem20");
        internal static Image GetResourceItem21() => (Image)ResourceImage("GetResourceItem21");
        internal static Image GetResourceItem22() => (Image)ResourceImage("GetResourceItem22");
        internal static Image GetResourceItem23() => (Image)ResourceImage("GetResourceItem23");
        internal static Image GetResourceItem24() => (Image)ResourceImage("GetResourceItem24");
        internal static Image GetResourceItem25() => (Image)ResourceImage("GetResourceItem25");
        internal static Image GetResourceItem26() => (Image)ResourceImage("GetResourceItem26");
        internal static Image GetResourceItem27() => (Image)ResourceImage("GetResourceItem27");
        internal static Image GetResourceItem28() => (Image)ResourceImage("GetResourceItem28");
        internal static Image GetResourceItem29() => (Image)ResourceImage("GetResourceItem29");
        internal static Image GetResourceItem30() => (Image)ResourceImage("GetResourceItem30");
        internal static Image GetResourceItem31() => (Image)ResourceImage("GetResourceItem31");
        internal static Image GetResourceItem32() => (Image)ResourceImage("GetResourceItem32");
        /// <summary>The font of the window, its menus and panels (the program's default font).</summary>
        internal static object GetEditorState() => Control.DefaultFont;

        // ---- wrappers (MainForm2.46-.48 and the part's other classes) ----
        internal static object GetLngTable(object a) => ((PublicData)a).LngTb;
        internal static object GetChatKindImageName(object a, object b) => ((PublicData)a).ChatKindImageName((string)b);
        internal static object ValidateChatKindText(object a, object b) => ((PublicData)a).CheckChatKindText((string)b);
        internal static object GetSearchEngineName(object a) => CheckData.GetSearchEngine((string)a);
        internal static object CheckYoukuToDoutiaoSource(object a) => CheckData.CheckYoukuToDoutiaoSource((string)a);
        internal static object GetKeywordTable(object a) => ((DS.KeyWordDS)a).KeywordTB;
        internal static object DrawChatKind(object a) => PublicData.draw((string)a);
        internal static object DrawByName(object a) => PublicData.draw((string)a);
        internal static int GetChatlistFilterMinute(object a) => ((Settings)a).ChatlistFilterMinute;
        internal static int GetGuestFilterKind(object a) => ((Settings)a).GuestFilter_kind;
        internal static object SplitStringByChars(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);
        internal static bool StartsWithText(object text, object value, StringComparison comparison) => ((string)text).StartsWith((string)value, comparison);
        internal static bool IsEmptyValue(object a) => string.IsNullOrEmpty(a as string);
        internal static bool Is360Visitor(object row) => TG360Manager.Is360TGVisitor_SWTChat((DataRow)row);
        /// <summary>No video channel stands in the repo: no visitor takes video.</summary>
        internal static bool CanSendVideoTovisitor(object row) => false;
        internal static bool IsMrgSite() => CustomMade.CustomMadeMethod.JudgeSiteMRG();
        internal static bool IsDctSite() => CustomMade.CustomMadeMethod.JudgeSiteId_DCT();
        internal static object HideOtherChatNumForDct(object text) => CustomMade.CustomMadeMethod.HideOtherChatNumForDCT((string)text);
        internal static bool IsSiteIdMgfValid() => CustomMade.CustomMadeMethod.JudgeSiteId_MGF();
        internal static bool IsSiteIdBwtValid() => CustomMade.CustomMadeMethod.JudgeSiteId_BWT();
        internal static string BuildKyjResultHtml(KYJ_Result_Analysis_Entity result) => KYJManage.BuildResultHtml(result);
        internal static object ResolveBridgeValue(object a) => ComparisonUtils.ObjectMapper.QueryStringValue(a);
        internal static object CreateBaiduUrl(object url) => CheckData.CreateBaiduURL((string)url);
        internal static object GetCapturedImage(object tool) => ((CaptureTool.CaptureImageTool)tool).Image;
        internal static object ListDirectoryFiles(object directory) => ((DirectoryInfo)directory).GetFiles();
        internal static DateTime GetFileCreationTime(object file) => ((FileInfo)file).CreationTime;
        internal static object GetFileSystemFullName(object file) => ((FileSystemInfo)file).FullName;
        internal static void SaveImageAs(object image, object path, object format) => ((Image)image).Save((string)path, (ImageFormat)format);
        internal static void SetVerifyRid(object form, object rid) => ((Reserve.frmVerify)form).Rid = (string)rid;
        internal static object GetVerifyHtml(object form) => ((Reserve.frmVerify)form).Html;
        internal static bool AreSameHtmlElement(object a, object b) => (HtmlElement)a == (HtmlElement)b;
        internal static object GetDomDocument(object document) => ((HtmlDocument)document).DomDocument;
        internal static object GetActiveElement(object document) => ((mshtml.IHTMLDocument2)document).activeElement;
        internal static object GetAnchorHref(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).href;
        internal static object GetAnchorTarget(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).target;
        internal static void SetEventReturnValue(object args, bool value) => ((HtmlElementEventArgs)args).ReturnValue = value;
        internal static object GetYdlToken(object data) => ((PublicData)data).ydltoken;
        internal static void StartYdlCheck(object data) => ((PublicData)data).StartYDLCheck();
        internal static void SetCurrentTelPhone(object a, object b) => ((Dialog.TelphoneFrm)a).CurrentTelPhone = (string)b;
        internal static void SetTelSid(object a, object b) => ((Dialog.TelphoneFrm)a).SID = (string)b;
        internal static void SetTelCid(object a, object b) => ((Dialog.TelphoneFrm)a).CID = (string)b;
        internal static void SetTelChatHtml(object a, object b) => ((Dialog.TelphoneFrm)a).ChatHtml = (string)b;
        internal static void SetTelPageReferrer(object a, object b) => ((Dialog.TelphoneFrm)a).PageReferrer = (string)b;
        internal static void SetTelPageUrl(object a, object b) => ((Dialog.TelphoneFrm)a).PageURL = (string)b;
        internal static void ShowTelDetail(object a, object phone) => ((Dialog.TelphoneFrm)a).ShowDetail((string)phone);
        internal static void SetControlVisible2(object a, bool b) => ((Control)a).Visible = b;
        internal static bool CanControlFocus(object a) => ((Control)a).CanFocus;
        internal static void CloseFormWindow(object a) => ((Form)a).Close();
        internal static void SetWindowState(object a, FormWindowState b) => ((Form)a).WindowState = b;
        internal static void AddToolStripButton(object items, object text, object image, object handler) => ((ToolStripItemCollection)items).Add((string)text, (Image)image, (EventHandler)handler);
        internal static void SubscribeGongJjEvent(object a, feydj.Realtimefeydj.OnGongJjHandler h) => ((feydj.Realtimefeydj)a).OnGongJj += h;
        internal static void SubscribeEditGongJjEvent(object a, feydj.Realtimefeydj.OnEditGongjiHandler h) => ((feydj.Realtimefeydj)a).OnEditGongji += h;
        internal static void SubscribeQuxiaoEvent(object a, feydj.Realtimefeydj.OnQuxiaoHandler h) => ((feydj.Realtimefeydj)a).OnQuxiao += h;
        internal static void SubscribeViewTelEvent(object a, feydj.Realtimefeydj.OnViewTelHandler h) => ((feydj.Realtimefeydj)a).OnViewTel += h;

        // ---- the chat editor (MainForm2's load shows it; the IME is off in the header box and on in the editor) ----
        internal static void ShowHtmlEditor(object editor)
        {
            HtmlEdit2 edit = (HtmlEdit2)editor;
            edit.Visible = true;
            edit.Enabled = true;
            edit.BringToFront();
        }
        internal static void ProcessEditorCommand(object combo) => ((Control)combo).ImeMode = ImeMode.Disable;
        internal static void ChangeHtmlEditIme(object editor) => ((Control)editor).ImeMode = ImeMode.On;
        internal static void ConvertEditorToHtml(object editor) => ((HtmlEdit2)editor).ChangeToHtml();
        internal static void InsertPictureIntoEditor(object editor, object path) => ((HtmlEdit2)editor).InsertPic((string)path);

        // ---- the chat view of the first tab ----
        private string GetChatRecord() => webBrowser1.DocumentText;
        private void SetChatRecord(string html) => webBrowser1.DocumentText = html;
        /// <summary>Shows the selected tab's page (the first control of tabs 1 and 2 is their browser; tab 3 shows it in the history panel).</summary>
        private void ShowInfoHtml(string html)
        {
            Control page = MainTabs.SelectedIndex == 3 ? historyControl.groupBox3 : (Control)MainTabs.SelectedTab;
            if (page != null && MainTabs.SelectedIndex > 0 && page.Controls.Count > 0 && page.Controls[0] is MyWebBrowser browser)
                browser.Html = html;
        }

        private void ClearNodeHelper(object name)
        {
            if (!nodeHelpers.Contains((string)name)) nodeHelpers.Add((string)name);
        }
        private void RemoveNodeHelper(object name) => nodeHelpers.Remove((string)name);

        // ---- sending (MainForm2.9's send and mainForm2.27's session refresh) ----
        /// <summary>Only a message with text or a picture goes out.</summary>
        private bool CheckSendText(string msg) => !string.IsNullOrEmpty(msg);
        /// <summary>A visitor's chat can take a reply only while its session is on the list.</summary>
        private bool CheckSendSafe() => ((PublicData)GetPublicData()).currentsessionid != null;
        private bool CheckSendReady() => GetCanSend(htmlEditor);
        private void PrepareSend() => htmlEditor.Focus();
        /// <summary>The session the reply is for must still have its chat row.</summary>
        private bool TopCode(string sid) => FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), sid) != null;
        private void ResetSessionInfo(string sid)
        {
            if (refreshSessions == null) refreshSessions = new ArrayList();
            if (refreshSessions.IndexOf(sid) <= -1) refreshSessions.Add(sid);
        }
        private void RefreshSessionInfo(string sid)
        {
            HttpRequestPM request = new HttpRequestPM();
            request.sid = sid;
            request.cmd = (string)Marker("RefreshSessionInfo");
            if (!TaskList.Contains(request)) TaskList.Add(request);
        }
        // The channel senders work on the current session's row (MainFrm.4 finds it by the current session id).
        private void SendXstVisitorMessage(DataRow row, string msg, object extraData, object secondData) => QueueRequest(((PublicData)GetPublicData()).currentsessionid, (string)Marker("SendXstVisitorMessage"), msg);
        private void SendUctgVisitorMessage(DataRow row, string msg) => QueueRequest(((PublicData)GetPublicData()).currentsessionid, (string)Marker("SendUctgVisitorMessage"), msg);
        private void Send360TgVisitorMessage(DataRow row, string msg) => QueueRequest(((PublicData)GetPublicData()).currentsessionid, (string)Marker("Send360TgVisitorMessage"), msg);
        private void ClearSendCommentValue() => ((PublicData)GetPublicData()).currentinputmsg = "";

        // ---- WeChat sends (MainForm2.49's template and media senders) ----
        private static void SendTextMessage(string busid, string msgid, WeiXin.Models.MsgType type) => WeiXin.Common.ViewMessageShow.SendMessageTemplate(busid, msgid, type);
        private static void SendMediaTemplate(string busid, string msgid, WeiXin.Config.ConfigModel.MediaType type, string file) => WeiXin.Common.ViewMessageShow.SendMediaMessage(busid, msgid, type, file);
        /// <summary>Sends through the channel's own session: text for types 0, the media template otherwise.</summary>
        private void RunSyncWorkflow(object value, int types, string busid, string msgid)
        {
            if (types == 0) SendTextMessage(busid, msgid, (WeiXin.Models.MsgType)value);
            else SendMediaTemplate(busid, msgid, (WeiXin.Config.ConfigModel.MediaType)value, "");
        }
        private void OpenMediaFileView(string url, object sessionId) => WeiXin.Common.ViewMessageShow.OpenMediaFile((string)sessionId, url);

        // ---- module entries no file holds ----
        /// <summary>The Weibo module stands nowhere in the repo (and PublicData.WeiboPower is never granted).</summary>
        private void OpenWeiboModule() => LogDebug(Marker("OpenWeiboModule"));
        /// <summary>A Weibo visitor's history is read with the period the history panel shows.</summary>
        private void ReLoadWeiboHistory(DateTime start, DateTime end, bool more)
        {
            HttpRequestPM request = new HttpRequestPM();
            request.sid = ((PublicData)GetPublicData()).currentsessionid;
            request.cmd = (string)Marker("ReLoadWeiboHistory");
            request.otherdata = new object[] { start, end, more };
            if (!TaskList.Contains(request)) TaskList.Add(request);
        }
        /// <summary>The malicious-visit panel reads the current visitor's attacks when it is shown.</summary>
        private void LoadMaliceVisitInfo() => maliceVisitControl.Html = "";
        private void UpdateMaliceVisitLayout() => maliceVisitControl.Location = new Point(0, 0);
        private void AddActiveGroupInspection(int id, string name, int order) => QueueRequest(((PublicData)GetPublicData()).currentsessionid, (string)Marker("AddActiveGroupInspection"), string.Concat(id, "|", name, "|", order));
        private void CallActiveGroupInspection(int id, string name) => QueueRequest(((PublicData)GetPublicData()).currentsessionid, (string)Marker("CallActiveGroupInspection"), string.Concat(id, "|", name));

        // ---- the window's set-up at load (MainForm2.6's list style, .4's URL-weight menu, .8's capture hotkey, Member's quick reply) ----
        /// <summary>Colours the two lists from the saved list style (six html colours joined by '|'; the defaults when fewer).</summary>
        public void BuildListStyle()
        {
            Settings settings = (Settings)GetSettingsDefault();
            if (settings.ListStyle == null) settings.ListStyle = "";
            string[] colors = settings.ListStyle.Split('|');
            if (colors.Length < 6) colors = new[] { "#F7FFF7", "#FFF7F7", "#FFF0F7", "#C0D8FF", "#F7FAFF", "#F7F7FF" };
            // Part 1 colours two styles in both lists, parts 0 and 3 one style each in both, parts 2, 4 and 5 the first list only.
            Color color = ColorTranslator.FromHtml(colors[1]);
            ListStyle(flexGrid, 239548).BackColor = ListStyle(c1FlexGrid2, 239548).BackColor = color;
            ListStyle(flexGrid, 239526).BackColor = ListStyle(c1FlexGrid2, 239526).BackColor = color;
            ListStyle(flexGrid, 239562).BackColor = ListStyle(c1FlexGrid2, 239562).BackColor = ColorTranslator.FromHtml(colors[0]);
            ListStyle(flexGrid, 239584).BackColor = ColorTranslator.FromHtml(colors[2]);
            ListStyle(flexGrid, 239606).BackColor = ListStyle(c1FlexGrid2, 239606).BackColor = ColorTranslator.FromHtml(colors[3]);
            ListStyle(flexGrid, 239628).BackColor = ColorTranslator.FromHtml(colors[4]);
            ListStyle(flexGrid, 239650).BackColor = ColorTranslator.FromHtml(colors[5]);
            // The seventh style's colour is a hidden text: while its marker stands for it, that style keeps its colour.
            Color fixedColor;
            try { fixedColor = ColorTranslator.FromHtml((string)LookupById(239694)); } catch (Exception) { fixedColor = Color.Empty; }
            if (!fixedColor.IsEmpty) ListStyle(c1FlexGrid2, 239672).BackColor = ListStyle(flexGrid, 239672).BackColor = fixedColor;
            C1.Win.C1FlexGrid.CellStyle oddRow = flexGrid.Styles["OddRow"];
            // The odd-row text colour changes only when all four list colours are set, though only the last is used.
            if (oddRow == null || string.IsNullOrEmpty(settings.ListColorBackA) || string.IsNullOrEmpty(settings.ListColorBackB)
                || string.IsNullOrEmpty(settings.ListColorForeA) || string.IsNullOrEmpty(settings.ListColorForeB))
                return;
            oddRow.ForeColor = ColorTranslator.FromHtml(settings.ListColorForeB);
        }
        /// <summary>A list's style by its hidden name; the designer that held these styles is not in the repo, so it is made here.</summary>
        private static C1.Win.C1FlexGrid.CellStyle ListStyle(C1.Win.C1FlexGrid.C1FlexGrid grid, int id)
        {
            string name = (string)LookupById(id);
            return grid.Styles[name] ?? grid.Styles.Add(name);
        }

        /// <summary>Operators with the quick-reply right (k30) and no management right (k2) see the canned replies first.</summary>
        public void SetVisibleQuickReply()
        {
            Dialog.SetOperatorFrm.operatorkind kind = (Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
            if ((kind & Dialog.SetOperatorFrm.operatorkind.k2) == 0 && (kind & Dialog.SetOperatorFrm.operatorkind.k30) != 0)
                leftTabs.SelectedTab = repliesTabPage;
        }

        /// <summary>Adds the URL-weight item to the tools menu once (an item holding its text blocks a second one).</summary>
        public void AppendFunction_UrlWeight()
        {
            string text = (string)Marker("UrlWeightMenuItem");
            if (!toolsMenuItem.Enabled) return;
            foreach (ToolStripItem item in toolsMenuItem.DropDownItems)
                if (item.Text.Contains(text)) return;
            toolsMenuItem.DropDownItems.Insert(0, new ToolStripMenuItem(text, null, UrlWeightMenuItem_Click));
        }
        private void UrlWeightMenuItem_Click(object sender, EventArgs e)
        {
            Dialog.FrmSetWeight form = new Dialog.FrmSetWeight();
            // A cancelled dialog or an empty selection sends nothing to the server.
            if (form.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(form._submitList)) return;
            HttpRequestPM request = new HttpRequestPM();
            request.cmd = "update_Url_weight";
            request.otherdata = form._submitList;
            SecondaryWorker.RunWorkerAsync(request);
        }

        private ZoosHotKey.SystemHotkey mouseCaptureHotkey;
        /// <summary>Registers the screen-capture hotkey from the settings (none when its modifier is 0); with dispose only drops it.</summary>
        public void ReG_mouseCapture_Hotkey(bool dispose)
        {
            Settings settings = (Settings)GetSettingsDefault();
            if (GetMousecaptureM(settings) == 0) return;
            if (mouseCaptureHotkey != null && IsHotkeyRegistered(mouseCaptureHotkey))
            {
                DisposeHotkey(mouseCaptureHotkey);
                if (dispose) return;
            }
            mouseCaptureHotkey = new ZoosHotKey.SystemHotkey();
            AddHotkeyPressed(mouseCaptureHotkey, new EventHandler(OnCaptureClick));
            SetHotkeyModifiers(mouseCaptureHotkey, (ZoosHotKey.Modifiers)GetMousecaptureM(settings));
            SetHotkeyKeys(mouseCaptureHotkey, (Keys)GetMousecaptureK(settings));
            if (!IsHotkeyRegistered(mouseCaptureHotkey)) LogDebug(Marker("HotkeyRegisterFailed"));
        }

        /// <summary>The chat list stands on the right when the user chose so (Settings.ContainerRight, which nothing else reads).</summary>
        private void ApplyUserSettings()
        {
            if (!GetContainerRight(GetSettingsDefault())) return;
            Control[] left = new Control[splitContainer.Panel1.Controls.Count], right = new Control[splitContainer.Panel2.Controls.Count];
            splitContainer.Panel1.Controls.CopyTo(left, 0);
            splitContainer.Panel2.Controls.CopyTo(right, 0);
            splitContainer.Panel1.Controls.Clear();
            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel1.Controls.AddRange(right);
            splitContainer.Panel2.Controls.AddRange(left);
        }

        // ---- the malicious-visit panel's events (MainForm2.40: its attack button marks the visitor) ----
        private void HandleGongJj(object sender, feydj.Realtimefeydj.GongJiEventArgs e) => Gongjiguest();
        private void HandleEditGongji(object sender, feydj.Realtimefeydj.GongJiEventArgs e) => Gongjiguest();
        /// <summary>Lifts the attack mark of the visitor id or IP the panel names.</summary>
        private void HandleQuxiao(object sender, feydj.Realtimefeydj.GongJiEventArgs e)
        {
            HttpRequestPM request = new HttpRequestPM();
            request.cmd = (string)Marker("QuxiaoGongji");
            request.sid = ((PublicData)GetPublicData()).currentsessionid;
            request.otherdata = new string[] { e.strCID, e.strIP };
            if (!TaskList.Contains(request)) TaskList.Add(request);
        }
        /// <summary>A phone number the panel shows opens the telephone window for the current visitor.</summary>
        private void HandleViewTel(int id, string phone, string kind) => ShowTelephoneDialog(phone, ((PublicData)GetPublicData()).currentsessionid);

        private void OnLanguageItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            SetLanguage(GetSettingsDefault(), item.Tag);
            Settings.Default.Save();
            foreach (ToolStripItem other in item.Owner.Items)
                if (other is ToolStripMenuItem menu) menu.Checked = menu == item;
        }
    }
}
