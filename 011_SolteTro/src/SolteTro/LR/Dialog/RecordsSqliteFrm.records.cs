// The part of RecordsSqliteFrm (the local history records window MainFrm opens: MainFrm.29/.33/.36) that its pieces use
// and no piece holds, written from their calls: the constructor (RecordsSqliteFrm.13's picker and toolbar wrappers show
// its steps), the window's state, the designer handlers whose work the pieces show (the page load the worker's first
// branch serves, its completion, paging, the busy timer) and the one-line wrappers its code calls. Wrappers that
// RENTEVAN_RecordsSqlite (this window's RENTEVAN version) or ViewNoteFrm already hold are shared from there. Texts, the
// SQL the page query is built from and the worker's command names are hidden strings: markers (see README).
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.Properties;
using R = SolteTro.LR.Dialog.RENTEVAN_RecordsSqlite;
using V = SolteTro.LR.Dialog.ViewNoteFrm;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        private delegate void StatusTextHandler(string text);

        private RecordsSearch search;
        private RecordsFilters filters;
        private string currentQuery, columnFilter = "";
        private string[] tableNames = new string[0], excludedColumns = new string[0];
        private int currentSearchLength = 1, maxSearchLength = 1, totalRecordCount, pageRecordCount, pageSize = 50, externalQueryMode;
        // Set while a download or load runs (the history download, SyncController, closes a window still loading at sign-out).
        public bool loadingdata;
        private bool isBusy, filtersChanged, IsExactMatch, previousOnlyShowXst;
        private double progressPercent;
        private ToolStripDateTimePicker dateTimePicker2, dateTimePicker3;

        // The query bar's controls under the names the code reads (the designer's first combo and its three labels).
        private ToolStripComboBox cmbRecordsKind => comboBox1;
        private ToolStripLabel lblExtSearch => label1;
        private ToolStripLabel lblLeft => label2;
        private ToolStripLabel TbTip => label3;

        public RecordsSqliteFrm()
        {
            search.sidkind = -1;
            InitializeComponents();
            // The range pickers go first in the query bar: today from midnight to now (ShowAroundData widens it on load).
            dateTimePicker2 = new ToolStripDateTimePicker();
            dateTimePicker3 = new ToolStripDateTimePicker();
            foreach (ToolStripDateTimePicker picker in new[] { dateTimePicker3, dateTimePicker2 })
            {
                SetPickerFormat(picker, DateTimePickerFormat.Custom);
                SetPickerCustomFormat(picker, "yyyy-MM-dd HH:mm");
                InsertToolStripItem(queryToolStrip.Items, 0, picker);
            }
            SetPickerValue(dateTimePicker2, DateTime.Today);
            SetPickerValue(dateTimePicker3, GetCurrentTime());
            AddPickerValueChanged(dateTimePicker2, new EventHandler(dateTimePicker_ValueChanged));
            AddPickerValueChanged(dateTimePicker3, new EventHandler(dateTimePicker_ValueChanged));
            // The layout and captions live in the form's resources, which are not in the repository: the panes fill the
            // window and every tool item shows a marker of its name.
            gridSplitContainer.Dock = recordsGrid.Dock = tabPanel.Dock = mainTabControl.Dock = splitContainer.Dock = DockStyle.Fill;
            browser.Dock = replayView.Dock = maliceVisit.Dock = DockStyle.Fill;
            gridSplitContainer.Orientation = Orientation.Horizontal;
            messagePanel.Dock = DockStyle.Top;
            messagePanel.Visible = false;
            foreach (ToolStrip strip in new ToolStrip[] { actionToolStrip, queryToolStrip, pagingToolStrip })
                foreach (ToolStripItem item in strip.Items)
                    if (string.IsNullOrEmpty(item.Text) && !(item is ToolStripControlHost)) item.Text = "[res:" + item.Name + "]";
            Text = "[res:$this]";
            // The malicious-visit rules the query reads get their defaults when they are missing, as in the records' other version.
            RunExternalActionOne();
            RunExternalActionTwo();
        }

        private void RecordsSqliteFrmLoad(object sender, EventArgs e)
        {
            if (showAround) SetPickerValue(dateTimePicker2, GetCurrentTime().AddDays(-1));
            RefreshRecordsGrid();
        }

        private void RecordsSqliteFrmFormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataLoadWorker.IsBusy) dataLoadWorker.CancelAsync();
        }

        // F5 reloads the list, as the records' other version does.
        private void RecordsSqliteFrmKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5) RefreshRecordsGrid();
        }

        // Loads the current page (currentSearchLength) of the records in the chosen range: the worker's first branch.
        private void RefreshRecordsGrid()
        {
            if (dataLoadWorker.IsBusy) return;
            BeginBusyState();
            currentQuery = GetString(100064);
            dataLoadWorker.RunWorkerAsync(new object[] { dateTimePicker2.Value, dateTimePicker3.Value, BuildQueryString(false),
                BuildQueryString(true), true });
        }

        private void DataLoadWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            busyTimer.Enabled = progressBar.Visible = UseWaitCursor = loadingdata = false;
            actionToolStrip.Enabled = recordsGrid.Enabled = true;
            if (e.Cancelled || e.Error != null) return;
            RENTEVAN_ViewDSSqlite view = e.Result as RENTEVAN_ViewDSSqlite;
            if (view != null)
            {
                recordsBindingSource.DataSource = view;
                recordsBindingSource.DataMember = view.Chat_ALL.TableName;
                searchTextBox.Text = currentSearchLength.ToString();
                label6.Text = currentSearchLength + "/" + maxSearchLength;
                statusLabel.Text = totalRecordCount.ToString();
                refreshButton.Enabled = false;
            }
            else if (e.Result is string) statusLabel.Text = (string)e.Result;
            // A visitor's visits (worker branch 100114: the key and the pages found for it) go to the malice-visit tab.
            else if (e.Result is object[] && ((object[])e.Result).Length == 2 && ((object[])e.Result)[1] is string[])
            {
                string[] pages = (string[])((object[])e.Result)[1];
                if (pages.Length > 0) maliceVisit.Html = pages[0];
            }
        }

        // The history download's reports (SyncController) after the query button asked it for the chosen range: its
        // progress, its failure, and the new records, which the list then shows from its first page.
        public void downprogress(int percent, string text)
        {
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
            statusLabel.Text = text;
        }

        public void afterdownerr(string error)
        {
            busyTimer.Enabled = progressBar.Visible = UseWaitCursor = loadingdata = false;
            statusLabel.Text = error;
        }

        public void afterdowndata()
        {
            loadingdata = false;
            currentSearchLength = 1;
            RefreshRecordsGrid();
        }

        private void BusyTimerTick(object sender, EventArgs e) => StepProgressBar();

        // The page box: a page number within 1..maxSearchLength (ValidateSearchText) loaded by the refresh link.
        private void SearchTextBoxTextChanged(object sender, EventArgs e) => refreshButton.Enabled = true;

        private void RefreshButtonClick(object sender, EventArgs e)
        {
            currentSearchLength = Math.Max(1, Math.Min(CheckIntValue(searchTextBox.Text), maxSearchLength));
            RefreshRecordsGrid();
        }

        // The page size box: a positive count, taken when valid.
        private void PageLinkBoxValidating(object sender, System.ComponentModel.CancelEventArgs e) => e.Cancel = CheckIntValue(pageLinkBox.Text) < 1;

        private void PageLinkBoxValidated(object sender, EventArgs e)
        {
            pageSize = CheckIntValue(pageLinkBox.Text);
            currentSearchLength = 1;
            RefreshRecordsGrid();
        }

        // A new filter from the filter dialogs lists its first page.
        private void UIFlushBlocking()
        {
            currentSearchLength = 1;
            RefreshRecordsGrid();
        }

        private void ResetQueryState()
        {
            search = default(RecordsSearch);
            search.sidkind = -1;
            currentSearchLength = 1;
        }

        // The tabs show the current record's page: switching tabs loads it as a record change does.
        private void MainTabControlSelectedIndexChanged(object sender, EventArgs e) => RefreshVisitView(sender, e);

        // Clicks in the transcript go to its link handler (RecordsSqliteFrm.5).
        private void BrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (browser.Document != null) browser.Document.Click += OnBrowserNavigated;
        }

        private void RecordsGridDataError(object sender, DataGridViewDataErrorEventArgs e) => e.ThrowException = false;

        // A link cell opens its address.
        private void RecordsGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(recordsGrid.Columns[e.ColumnIndex] is DataGridViewLinkColumn)) return;
            string link = "";
            object value = recordsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            ParseLinkText(value == null ? "" : value.ToString(), ref link);
            if (!IsEmptyText(link)) IsValidValue(link);
        }

        // A link stored as an anchor: its text, with its address in link; empty when the value holds no anchor.
        private static string ParseLinkText(string value, ref string link)
        {
            Match m = Regex.Match(value ?? "", "<a[^>]*href=[\"']?([^\"' >]+)[^>]*>(.*?)</a>", RegexOptions.IgnoreCase);
            if (!m.Success) return "";
            link = m.Groups[1].Value;
            return m.Groups[2].Value;
        }

        // The malice-visit tab follows the record: its range and the visitor's address (kind 0) or id (kind 1).
        private void ReLoadMaliceVisit(DateTime begin, DateTime end, int kind, string key)
        {
            maliceVisit.dateTimePicker2.Value = begin;
            maliceVisit.dateTimePicker3.Value = end;
            maliceVisit.rbIPChecked = kind == 0;
            maliceVisit.rbCIDChecked = kind == 1;
            SetCidOrIpText(maliceVisit, key);
        }

        // Designer handlers that no piece holds and whose work nothing in the repository shows (the buttons' captions
        // and the original bodies are not in it): they do nothing (README names these commands as not working).
        private void Button1Click(object sender, EventArgs e) { }
        private void Button5Click(object sender, EventArgs e) { }
        private void Button6Click(object sender, EventArgs e) { }
        private void Button7Click(object sender, EventArgs e) { }
        private void Button9Click(object sender, EventArgs e) { }
        private void Button10Click(object sender, EventArgs e) { }
        private void Button11Click(object sender, EventArgs e) { }
        private void Button12Click(object sender, EventArgs e) { }
        private void Button14Click(object sender, EventArgs e) { }
        private void Button15Click(object sender, EventArgs e) { }
        private void Button16Click(object sender, EventArgs e) { }
        private void DropDownMenuItem1Click(object sender, EventArgs e) { }
        private void DropDownMenuItem2Click(object sender, EventArgs e) { }
        private void DropDownMenuItem3Click(object sender, EventArgs e) { }
        private void GridMenuItem1Click(object sender, EventArgs e) { }
        private void GridContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e) { }
        private void RecordsGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) { }
        private void RecordsGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e) { }
        private void RecordsGridCellDoubleClick(object sender, DataGridViewCellEventArgs e) { }
        private void RecordsGridCellEnter(object sender, DataGridViewCellEventArgs e) { }
        private void RecordsGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e) { }
        private void RecordsGridDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) { }
        private void RecordsGridSelectionChanged(object sender, EventArgs e) { }
        private void RecordsGridRowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e) { }
        private void MaliceVisitEditGongji(object sender, feydj.Realtimefeydj.GongJiEventArgs e) { }
        private void MaliceVisitGongji(object sender, feydj.Realtimefeydj.GongJiEventArgs e) { }
        private void MaliceVisitSetRules(object sender, feydj.Realtimefeydj.GongJiEventArgs e) { }
        private void MaliceVisitQuxiao(object sender, feydj.Realtimefeydj.GongJiEventArgs e) { }

        // Before a background job: the tool bar and grid wait for the worker's completion.
        private void BeginBusyState()
        {
            progressBar.Value = 0;
            progressPercent = 0;
            progressBar.Visible = busyTimer.Enabled = UseWaitCursor = loadingdata = true;
            actionToolStrip.Enabled = recordsGrid.Enabled = false;
        }
        private void BeginLoading() => BeginBusyState();
        private void PrepareBackgroundWork() => BeginBusyState();
        private void PrepareHistoryLoad() => BeginBusyState();
        private void PrepareQuery() => BeginBusyState();
        private void PrepareRecordsLoad() => BeginBusyState();

        // Status text from the worker thread goes through the UI thread.
        private void UpdateStatusText(string text)
        {
            if (InvokeRequired) BeginInvoke(new StatusTextHandler(UpdateStatusText), text);
            else statusLabel.Text = text;
        }

        // The record's transcript in the browser.
        private string Html { set => browser.Html = value; }

        // The client card of the current record's visitor: it reads the window's record cache, as MainFrm hands it its own.
        private void LoadClientInfo()
        {
            clientInfoPage.historyCacheDS = historyCacheData;
            LoadClientInfoData(clientInfoPage);
        }

        // Hidden strings and texts: markers made from their argument, nothing decoded.
        internal static string DecryptString(int id) => "[str:" + id + "]";
        internal static string GetResourceString(int id) => "[str:" + id + "]";
        internal static object TbgSGWzcCt52ERmvG3o(int id) => "[str:" + id + "]";
        private static string HiddenText(string name) => "[str:" + name + "]";
        internal static string GetFallbackValue() => HiddenText("GetFallbackValue");
        internal static string GetDefaultGroupName() => HiddenText("GetDefaultGroupName");
        internal static string GetPrimaryState() => HiddenText("GetPrimaryState");
        internal static string GetQuinaryOptions() => HiddenText("GetQuinaryOptions");
        internal static string GetSearchState() => HiddenText("GetSearchState");
        internal static string GetSyncStatus() => HiddenText("GetSyncStatus");
        internal static string GetVisitorCount() => HiddenText("GetVisitorCount");
        internal static string GetHelperValue26() => HiddenText("GetHelperValue26");
        internal static string GetHelperValue27() => HiddenText("GetHelperValue27");
        internal static string GetHelperValue28() => HiddenText("GetHelperValue28");
        internal static string GetHelperValue29() => HiddenText("GetHelperValue29");
        internal static string GetHelperValue30() => HiddenText("GetHelperValue30");
        internal static string GetHelperValue31() => HiddenText("GetHelperValue31");
        internal static string GetHelperValue32() => HiddenText("GetHelperValue32");
        internal static string GetHelperValue33() => HiddenText("GetHelperValue33");
        internal static string GetHelperValue34() => HiddenText("GetHelperValue34");
        internal static string GetHelperValue35() => HiddenText("GetHelperValue35");
        internal static string GetHelperValue36() => HiddenText("GetHelperValue36");
        internal static string GetHelperValue37() => HiddenText("GetHelperValue37");
        internal static string GetHelperValue38() => HiddenText("GetHelperValue38");
        internal static string GetHelperValue39() => HiddenText("GetHelperValue39");
        internal static string GetHelperValue40() => HiddenText("GetHelperValue40");
        internal static string GetHelperValue41() => HiddenText("GetHelperValue41");
        internal static string GetHelperValue42() => HiddenText("GetHelperValue42");
        internal static string GetHelperValue43() => HiddenText("GetHelperValue43");
        internal static string GetHelperValue44() => HiddenText("GetHelperValue44");
        internal static string GetHelperValue45() => HiddenText("GetHelperValue45");
        internal static string GetHelperValue46() => HiddenText("GetHelperValue46");
        internal static string GetHelperValue47() => HiddenText("GetHelperValue47");
        internal static string GetHelperValue48() => HiddenText("GetHelperValue48");
        internal static string GetHelperValue49() => HiddenText("GetHelperValue49");
        internal static string GetHelperValue50() => HiddenText("GetHelperValue50");
        internal static string GetHelperValue51() => HiddenText("GetHelperValue51");
        internal static string GetHelperValue52() => HiddenText("GetHelperValue52");
        internal static string GetHelperValue53() => HiddenText("GetHelperValue53");

        // Marking a visitor at the ad platforms is a request to their servers: a stand-in that sends nothing.
        internal static void MarkBaiduVisitor(params object[] args) { }
        internal static void MarkSoGouVisitor(params object[] args) { }
        internal static void MarkSoGouChannelVisitor(params object[] args) { }
        internal static void MarkUctgVisitor(params object[] args) { }

        // Shared with RENTEVAN_RecordsSqlite and ViewNoteFrm, which hold the same helpers.
        internal static object CheckGuestExistsByIp(object ip) => R.CheckGuestExistsByIp(ip);
        internal static object CheckGuestExistsByCid(object cid) => R.CheckGuestExistsByCid(cid);
        internal static object GetGridRows(object grid) => R.GetGridRows(grid);
        internal static object GetGridRowAt(object rows, int index) => R.GetGridRowAt(rows, index);
        internal static object GetRowCells(object row) => R.GetRowCells(row);
        internal static object GetWebsiteId(object settings) => V.GetWebsiteId(settings);
        internal static bool IsXSTVisitor(DataRowView view) => R.IsXSTVisitor(view);
        internal static bool IsSoGouTGVisitor(DataRowView view) => R.IsSoGouTGVisitor(view);
        internal static bool IsSoGouTGVisitorZNZX(DataRowView view) => R.IsSoGouTGVisitorZNZX(view);
        internal static bool IsUCTGVisitorZNZX(DataRowView view) => R.IsUCTGVisitorZNZX(view);
        internal static DateTime ParseDateTime(object text) => R.ParseDateTime(text);
        internal static DateTime ParseDateTimeValue(object value) => R.ParseDateTimeValue(value);
        internal static object ReplaceByPattern(object text, object pattern, object replacement) => V.ReplaceByPattern(text, pattern, replacement);
        internal static void SetChatCreateTime(object chat, DateTime value) => R.SetChatCreateTime(chat, value);
        internal static void SetChatSource(object chat, int value) => R.SetChatSource(chat, value);
        internal static void SetExportCid(object export, object cid) => R.SetExportCid(export, cid);
        internal static void SetExportSid(object export, object sid) => R.SetExportSid(export, sid);
        internal static void SetHistoryGuestState(object visit, bool known) => R.SetHistoryGuestState(visit, known);
        internal static void SetHistoryIp(object visit, object ip) => R.SetHistoryIp(visit, ip);
        internal static void SetListSelectedIndex(object list, int index) => R.SetListSelectedIndex(list, index);
        internal static void SetReplayCid(object replay, object cid) => R.SetReplayCid(replay, cid);
        internal static void SetReplaySid(object replay, object sid) => R.SetReplaySid(replay, sid);
        internal static void SetTimerEnabled(object timer, bool value) => R.SetTimerEnabled(timer, value);
        internal static void SetToolStripItemVisible(object item, bool value) => V.SetToolStripItemVisible(item, value);
        internal static void StartBackgroundWork(object worker, object args) => R.StartBackgroundWork(worker, args);

        internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;
        internal static bool AreStringsNotEqual(object a, object b) => (string)a != (string)b;
        internal static bool StringContains(object text, object part) => ((string)text).Contains((string)part);
        internal static object ConcatStrings(object a, object b) => string.Concat(a, b);
        internal static object ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        internal static object ConcatStringArray(string[] parts) => string.Concat(parts);
        internal static object ConcatFourStrings(object a, object b, object c, object d) => string.Concat(a, b, c, d);
        internal static object GetSortedColumn(object grid) => ((DataGridView)grid).SortedColumn;
        internal static int GetStringLength(object text) => ((string)text).Length;
        internal static object GetSubstring(object text, int start, int length) => ((string)text).Substring(start, length);
        internal static bool IsCheckedBool(object value) => CheckData.Check_Bool(value);
        internal static void WriteDebugMessage(object text) => DebugLogger.debug((string)text);
        internal static void SendKeystrokes(object keys) => SendKeys.Send((string)keys);
        // Opens a link of a record or of its transcript.
        internal static void IsValidValue(object url) => System.Diagnostics.Process.Start((string)url);
        internal static object GetPublicDataInstance() => PublicData.Instance;
        internal static bool IsPublicDataAdmin(object publicData) => ((PublicData)publicData).IsAdmin;
        internal static long GetOperatorPurview(SetOperatorFrm.operatorkind kind) => PublicData.CheckPurview(kind);
        internal static bool IsPermittedOperation(Access.BrowserStartupHelper.PageFlags flag) => Access.BrowserStartupHelper.HasSiteFlag(flag);
        internal static bool JudgeSiteIdSearchChatTypeDctAwt() => CustomMadeMethod.JudgeSiteId_SearchChatType_DCT_AWT();
        internal static object GetSettingsDefault() => Settings.Default;
        internal static string GetLanguage(object settings) => ((Settings)settings).lng;
        internal static object GetLoginName(object settings) => ((Settings)settings).loginname;
        internal static bool GetIsOpenHistoryBatch(object settings) => ((Settings)settings).IsOpenHistoryBatchSettings;
        internal static object SelectDataRows(object table, object filter, object sort) => ((DataTable)table).Select((string)filter, (string)sort);
        internal static object SerializeToJson(object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value);
        internal static DialogResult ShowFormDialog(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);
        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static int GetGridRowCount(object grid) => ((DataGridView)grid).RowCount;
        internal static bool IsGridBandVisible(object band) => ((DataGridViewBand)band).Visible;
        internal static int GetColumnDisplayIndex(object column) => ((DataGridViewColumn)column).DisplayIndex;
        internal static object GetCellAt(object cells, int index) => ((DataGridViewCellCollection)cells)[index];
        internal static object GetCellValue2(object cell) => ((DataGridViewCell)cell).Value;
        internal static object GetRowDataItem(object row) => ((DataGridViewRow)row).DataBoundItem;
        internal static object GetComboBoxItems(object combo) => ((ComboBox)combo).Items;
        internal static object GetColorItemVTimeTick(object item) => ((ModelUpdateColorItem)item).vtimetick;
        internal static void SetDctAwtSetChatKindIsBatchSetData(object form, bool value) => ((DCT_AWT_SetChatKindFrm)form).IsBatchSetData = value;
        internal static void SetChatMsgContent(object chat, object text) => ((ChatForLearn)chat).MsgContent = (string)text;
        internal static void SetReplayStartTime(object replay, DateTime value) => ((HistoryReplay)replay).BeginTime = value;
        internal static void SetReplayEndTime(object replay, DateTime value) => ((HistoryReplay)replay).EndTime = value;
        internal static void SetReplayYiAiTao(object replay, object value) => ((HistoryReplay)replay).YiAiTao = (string)value;
        internal static void SetHistoryCid(object visit, object cid) => ((HistoryMaliceVisit)visit).CID = (string)cid;
        internal static bool IsRbIpChecked(object visit) => ((HistoryMaliceVisit)visit).rbIPChecked;
        internal static void SetCidOrIpText(object visit, object text) => ((HistoryMaliceVisit)visit).txbCIDOrIPText = (string)text;
        internal static RecordsSearch GetFilterRecordsSearch(object form) => ((RecordsFilterFrm_Ext)form).recordsSearch;
        internal static void SetFilterRecordsSearch(object form, RecordsSearch value) => ((RecordsFilterFrm_Ext)form).recordsSearch = value;
        internal static RecordsSearch GetRecordsFilterRecordsSearch(object form) => ((RecordsFilterFrm)form).recordsSearch;
        internal static void SetRecordsFilterRecordsSearch(object form, RecordsSearch value) => ((RecordsFilterFrm)form).recordsSearch = value;
        internal static bool GetRecordsFilterExactMatch(object form) => ((RecordsFilterFrm)form).ExactMatch;
        internal static void SetRecordsFilterExactMatch(object form, bool value) => ((RecordsFilterFrm)form).ExactMatch = value;
        internal static RecordsSearch GetClassificationRecordsSearch(object form) => ((ClassificationQueryFrm)form).search;
        internal static void SetClassificationRecordsSearch(object form, RecordsSearch value) => ((ClassificationQueryFrm)form).search = value;
        internal static bool GetClassificationExactMatch(object form) => ((ClassificationQueryFrm)form).IsExactMatch;
        internal static void SetClassificationExactMatch(object form, bool value) => ((ClassificationQueryFrm)form).IsExactMatch = value;
        internal static void SetClassificationBdtgReport(object form, bool value) => ((ClassificationQueryFrm)form).IsBdtgReport = value;
    }
}
