// The part of RENTEVAN_RecordsSqlite (the RENTEVAN sites' history records window, MainFrm.ShowRecordsDialog) that its
// pieces use and no piece holds, written from their calls: the window's state, the one-line wrappers its code calls
// (several under the obfuscated names its refresh code uses; what they do stands in RecordsSqliteFrm's same steps), the
// column views (Settings.StatCols, as RecordsColumnFrm saves them), the pager and the small steps the jobs call. Texts
// and the malice-rules value are hidden strings: markers. The record jobs hand their arguments to loadWorker, whose work
// no piece holds (its completion only takes their progress display down): the window shows and formats what it is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite
    {
        private delegate void PageLoadCallback(string value);

        private bool isLoading, isDirty, onlyShowXst, accountFeatureEnabled, IsExactMatch, deafultWELDELIA, loadingdata, suppressEvents,
            isExporting, canViewAll, IsFiltUIState;
        private string searchKeyword, currentName, defaultSortText, columnPrefix, selectedRecordId, exportPath, lastError, statusMessage;
        private string filterValue1, filterValue2, filterValue3, filterValue4, filterValue5, filterValue6, filterValue7, filterValue8,
            filterValue9, filterValue10, filterValue11;
        private int radiokind, maxRecords, pageIndex, recordCount, pageSize, totalCount, loadedCount;
        private double progressPercent;
        private Hashtable telTable, htTel1;
        private object pendingRequest;
        private List<ChatType> _chatTypeList;
        private string[] excludedColumns;
        private RecordsSearch currentSearch;
        private RecordsFilters filters;
        private ToolStripDateTimePicker dateTimePicker2, dateTimePicker3;
        private ToolStripLinkLabel firstPageLink, previousPageLink, nextPageLink, lastPageLink;
        private ToolStripLabel countLabel;
        // Columns only some sites show (none is named in the repository).
        public static string YKTCols;

        // Matches a chat type by the name a record stores.
        internal class ChatTypeMatcher
        {
            public string idName;
            public bool MatchesIdName(ChatType t) => t.ChatTypeName == idName;
            public bool MatchesChatType(ChatType t) => t.ChatTypeName == idName;
        }

        private static class LookupTables { internal static Dictionary<string, int> NameIdTable075; }

        // The window's icon and the product name (a hidden string: a marker).
        private static class ConfigHost2
        {
            internal static class OnlineState
            {
                internal static Icon online => Properties.Resources.online;
                internal static string GetProductName() => "[str:OnlineState.GetProductName]";
                internal static object GetDeviceList() => "[str:OnlineState.GetDeviceList]";
            }
        }

        // The record's transcript in the browser.
        private string Html
        {
            set
            {
                if (browser.Document == null || browser.Document.Body == null) browser.DocumentText = value;
                else browser.Document.Body.InnerHtml = value;
            }
        }

        internal static string LookupString(int id) => "[str:" + id + "]";
        internal static string zD2b1yVVRXhOQkbHIJ2V(int id) => "[str:" + id + "]";
        internal static string FdkuGPVwumDripKtWMPX() => "[str:FdkuGPVwumDripKtWMPX]";
        internal static object GetBillingDataSource() => "[str:GetBillingDataSource]";
        internal static void GfNM9BVwnyjXiud6JfOL(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        internal static int Puo2l1VwHcdPD7sVmU7S(double value) => Convert.ToInt32(value);
        internal static bool vpivxnVwirh5rika6dnq(object worker) => ((System.ComponentModel.BackgroundWorker)worker).IsBusy;
        internal static object GV3GiIVwmSGmsF0gfFNN() => Settings.Default;
        internal static object WQNUfPVw6buRfE3WGh7R(object settings) => ((Settings)settings).MaliceVisitRules;
        internal static int nWLOr5VwFP6flZxcQAhK(object rules) => ((StringCollection)rules).Count;
        internal static void cnSxR1VwK50Dy3ybhtlB(object rules, int index, object value) => ((StringCollection)rules)[index] = (string)value;
        internal static void gOIpNTVwdoLEN95hSPfB(object picker, DateTime value) => ((DateTimePicker)picker).Value = value;
        internal static DateTime q54ICoVwgGC4XqfYf0Xc(object picker) => ((ToolStripDateTimePicker)picker).Value;
        internal static void gfXbMsVwWgtBSuP1spuM(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static void YdSMjNVwAIDYWiBDVXmI(object item, bool value) => ((ToolStripItem)item).Visible = value;
        internal static void OvtyZ6Vw5bXUJRHXBG38(object control, bool value) => ((Control)control).UseWaitCursor = value;
        internal static void GdAywSVw2wLox9VBJr6O(object dataSet) => ((DataSet)dataSet).Clear();
        internal static void qPxi9mVwaEyIhi3jn5Jr(object mode, DateTime start, DateTime end) => HistoryDownloader.SyncController.SetDownloadRange(mode, start, end);
        internal static void rl7It6VwChHwNkUb5fPl() => MainFrm.ReStartHook();
        internal static bool SQWpcaVwhvgNj16ZR9Ho(object control) => ((Control)control).InvokeRequired;
        internal static object uaeW6bVwMKA8Dt7JIG9O(object control, object method, object args) => ((Control)control).Invoke((Delegate)method, (object[])args);

        internal static object GetPublicData() => PublicData.Instance;
        internal static object GetCurrentUserData() => PublicData.Instance;
        internal static bool GetPublicDataIsAdmin(object publicData) => ((PublicData)publicData).IsAdmin;
        internal static object GetAppSettings() => Settings.Default;
        internal static object GetCurrentSettings() => Settings.Default;
        internal static object GetSettings() => Settings.Default;
        internal static object GetSystemSettings() => Settings.Default;
        internal static object GetCurrentUser() => Settings.Default;
        internal static object GetCurrentOperator() => Settings.Default;
        internal static object GetUserName(object settings) => ((Settings)settings).loginname;
        internal static object GetOperatorName(object settings) => ((Settings)settings).loginname;
        internal static bool IsOpenHistoryBatchSetting(object settings) => ((Settings)settings).IsOpenHistoryBatchSettings;
        internal static StringCollection GetPermissionText(object settings) => ((Settings)settings).MaliceVisitRules;
        internal static bool IsValidRule(Access.BrowserStartupHelper.PageFlags flag) => Access.BrowserStartupHelper.HasSiteFlag(flag);
        internal static DialogResult ShowFormDialog(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);

        internal static object GetBrowserDocument(object browser) => ((WebBrowser)browser).Document;
        internal static object GetDocumentActiveElement(object document) => ((HtmlDocument)document).ActiveElement;
        internal static bool TextStartsWith(object a, object b) => ((string)a).StartsWith((string)b);
        internal static object GetRow(object view) => ((DataRowView)view).Row;
        internal static object GetViewRow(object view) => ((DataRowView)view).Row;
        internal static object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];
        internal static object GetRowItem(object row, object column) => ((DataRow)row)[(string)column];
        internal static object GetDataRowViewValue(object view, object column) => ((DataRowView)view)[(string)column];
        internal static object GetTableRows(object table) => ((DataTable)table).Rows;
        internal static object GetCurrentItem(object bindingSource) => ((BindingSource)bindingSource).Current;
        internal static object GetGridColumns(object grid) => ((DataGridView)grid).Columns;
        internal static object GetGridColumnAt(object columns, int index) => ((DataGridViewColumnCollection)columns)[index];
        internal static object GetGridRows(object grid) => ((DataGridView)grid).Rows;
        internal static object GetGridRowAt(object rows, int index) => ((DataGridViewRowCollection)rows)[index];
        internal static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;
        internal static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;
        internal static object GetControlText(object control) => ((Control)control).Text;
        internal static object GetHistoryTable(object cache) => ((HistoryCacheDS)cache).DataTable1;
        internal static object GetCacheRows(object cache) => ((HistoryCacheDS)cache).DataTable1.Rows;
        internal static object FindHistoryRow(object table, object key) => ((DataTable)table).Rows.Find(key);
        internal static object FindCachedRow(object rows, object key) => ((DataRowCollection)rows).Find(key);
        internal static void RemoveCachedRow(DataRow row) => row.Table.Rows.Remove(row);
        internal static DateTime GetPickerValue(object picker) => ((ToolStripDateTimePicker)picker).Value;
        internal static void SetPickerValue(object picker, DateTime value) => ((ToolStripDateTimePicker)picker).Value = value;
        internal static bool IsEarlier(DateTime a, DateTime b) => a < b;
        internal static void SetCancel(object e, bool value) => ((System.ComponentModel.CancelEventArgs)e).Cancel = value;
        internal static void SetProgressValue(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        internal static void SetItemVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        internal static void SetItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static void SetToolStripButtonChecked(object button, bool value) => ((ToolStripButton)button).Checked = value;
        internal static void SetWaitState(object control, bool value) => ((Control)control).UseWaitCursor = value;
        internal static void SetWaitCursor(object control, bool value) => ((Control)control).UseWaitCursor = value;
        internal static void SetHistoryBeginTime(object replay, DateTime value) => ((HistoryReplay)replay).BeginTime = value;
        internal static void SetHistoryEndTime(object replay, DateTime value) => ((HistoryReplay)replay).EndTime = value;
        internal static void SetReplayCid(object replay, object value) => ((HistoryReplay)replay).CID = (string)value;
        internal static void SetReplaySid(object replay, object value) => ((HistoryReplay)replay).SID = (string)value;
        internal static void SetReplayData(object replay, object value) => ((HistoryReplay)replay).YiAiTao = (string)value;

        internal static bool IsEmptyText(object text) => string.IsNullOrEmpty((string)text);
        internal static bool TextDiffers(object a, object b) => (string)a != (string)b;
        internal static string ConcatText(params object[] parts) => string.Concat(parts);
        internal static string JoinText(object a, object b) => string.Concat(a, b);
        internal static object SplitText(object text, char[] separators) => ((string)text).Split(separators);
        internal static object TrimTextEnd(object text, char[] chars) => ((string)text).TrimEnd(chars);
        internal static int ConvertToInt(object value) => Convert.ToInt32(value);
        internal static int ToInt32Value(object value) => Convert.ToInt32(value);
        internal static bool CheckBool(object value) => CheckData.Check_Bool(value);
        // Record texts and the colour-kind names are stored URL-encoded (as the filter dialog reads colorkinds1).
        internal static object ConvertDisplayText(object text) => HttpUtility.UrlDecode((string)text);
        internal static object GetColorKindText(object text) => HttpUtility.UrlDecode((string)text);
        internal static object EncodeValue(object text) => HttpUtility.UrlEncode((string)text);
        internal static object EncodeRequestData(object text) => HttpUtility.UrlEncode((string)text);
        internal static void WriteLog(object text) => DebugLogger.debug((string)text);
        internal static void WriteDebug(object text) => DebugLogger.debug((string)text);
        // Opens a link of a record or of its transcript.
        internal static void IsValidFormData(object url) => System.Diagnostics.Process.Start((string)url);

        internal static bool IsXSTVisitor(DataRowView view) => XstManager.IsXSTVisitor(view.Row);
        internal static bool IsSoGouTGVisitor(DataRowView view) =>
            SoGouTGManage.IsSoGouTGVisitorSoGouZNZX(view.Row) || SoGouTGManage.IsSoGouTGVisitorSwtChat(view.Row);
        internal static bool IsSoGouTGVisitorZNZX(DataRowView view) => SoGouTGManage.IsSoGouTGVisitorSoGouZNZX(view.Row);
        internal static bool IsUCTGVisitorZNZX(DataRowView view) => UCTGManager.IsUCTGVisitorZNZX(view.Row);

        // A visitor id's name in the local contacts (the row's next field goes to extra); empty when it is no contact.
        private static string LookupName(string cid, ref string extra)
        {
            string[] fields = (string[])GetContactInfoByCid(cid);
            if (fields == null || fields.Length < 2) return "";
            if (fields.Length > 2) extra = fields[2];
            return fields[1];
        }

        private void showerr(string text) => MessageBox.Show(this, text);

        // The grid's tick column (batch jobs) and the columns the data brings.
        private void InitializeColumns()
        {
            recordsGrid.AutoGenerateColumns = true;
            recordsGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = columnPrefix, HeaderText = "", Width = 24,
                Visible = Settings.Default.IsOpenHistoryBatchSettings });
        }

        private void LoadChatTypes()
        {
            if (_chatTypeList == null) _chatTypeList = new List<ChatType>();
        }

        // The account filter (the operators the list may be narrowed to): the site's operators (PublicData.ods.Operatortb).
        private void LoadAccountFilter()
        {
            accountButton.DropDownItems.Clear();
            foreach (DataRow row in PublicData.Instance.ods.Operatortb.Rows)
                accountButton.DropDownItems.Add(row["Operator"].ToString());
        }

        private void UpdateToolbarState(bool busy)
        {
            refreshButton.Enabled = !busy;
            recordsGrid.Enabled = !busy;
        }

        // The column views: Settings.StatCols holds "name,columns" entries (the defaults when none is saved), listed before
        // columnStore's last two items; the current one (Settings.Statname) picks the grid's columns.
        private void buildstatemenu()
        {
            if (GetStatCols(GetSettings()) == null)
            {
                SetStatCols(GetSettings(), new StringCollection());
                foreach (DataRow row in ((DataTable)GetDefaultRecordsColumns()).Rows)
                    AddStatCol(GetStatCols(GetSettings()), GetDataRowValue(row, 0) + "," + GetDataRowValue(row, 1));
                SaveSettings(GetSettings());
            }
            while (columnStore.Items.Count > 2) RemoveToolStripItemAt(GetToolStripItems(columnStore), 0);
            string current = null;
            int index = 0;
            foreach (string view in (StringCollection)GetStatCols(GetSettings()))
            {
                int cut = view == null ? -1 : view.IndexOf(',');
                if (cut < 1) continue;
                ToolStripMenuItem item = new ToolStripMenuItem(view.Substring(0, cut));
                SetToolStripItemTag(item, view.Substring(cut + 1));
                bool chosen = string.Compare(item.Text, (string)GetStatName(GetSettings()), true) == 0;
                SetToolStripMenuItemChecked(item, chosen);
                if (chosen) current = (string)item.Tag;
                AddToolStripItemClickHandler(item, new EventHandler(RebuildMenuDisplay));
                columnStore.Items.Insert(index++, item);
            }
            buildcoldisplay(current);
        }

        // Shows the grid columns a view names ('|' or ',' separated); all data columns when none is chosen.
        private void buildcoldisplay(string columns)
        {
            string[] names = (columns ?? "").Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (DataGridViewColumn column in recordsGrid.Columns)
            {
                if (column.Name == columnPrefix) continue;
                column.Visible = Array.IndexOf(excludedColumns ?? new string[0], column.DataPropertyName) == -1
                    && (names.Length == 0 || Array.IndexOf(names, column.DataPropertyName) != -1);
            }
        }

        private void RefreshRecords() => recordsGrid.Refresh();

        // Before a record job starts the commands and the grid wait until the worker reports back; after it the progress
        // display and wait state the jobs start are taken down again.
        private void PrepareLoading() => UpdateToolbarState(true);
        private void PrepareStatus() => UpdateToolbarState(true);
        private void ReconnectTimer() => UpdateToolbarState(true);
        private void UpdateStatusDisplay() => UpdateToolbarState(true);
        private void ResetRecordView() => UpdateToolbarState(true);
        private void ResetRecordsView() => UpdateToolbarState(true);

        private void OnLoadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            refreshTimer.Enabled = false;
            progressBar.Visible = false;
            UseWaitCursor = false;
            UpdateToolbarState(false);
        }

        // The filters the refresh clears are also the ones a new query starts from.
        private void zMC3VdaJhPT()
        {
            currentSearch = default(RecordsSearch);
            currentSearch.sidkind = -1;
        }

        private void LoadClientInfo()
        {
            object current = GetCurrentItem(recordsBindingSource);
            if (current != null) SetUseCurrentAccountForced(clientInfoPage, false);
        }

        // The malice-visit tab follows the record: its range and the visitor's address (kind 0) or id (kind 1).
        private void ReLoadMaliceVisit(DateTime begin, DateTime end, int kind, string key)
        {
            historyVisit.dateTimePicker2.Value = begin;
            historyVisit.dateTimePicker3.Value = end;
            SetIpChecked(historyVisit, kind == 0);
            SetCidChecked(historyVisit, kind == 1);
            SetHistoryCidOrIpText(historyVisit, key);
        }

        // The pager: pageIndex counts from 0 over totalCount records, pageSize a page.
        private int PageCount => Math.Max(1, (totalCount + pageSize - 1) / pageSize);
        private void OnFirstPageClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowPage(0);
        private void OnPreviousPageClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowPage(pageIndex - 1);
        private void OnNextPageClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowPage(pageIndex + 1);
        private void OnLastPageClicked(object sender, LinkLabelLinkClickedEventArgs e) => ShowPage(PageCount - 1);

        private void ShowPage(int page)
        {
            pageIndex = Math.Max(0, Math.Min(page, PageCount - 1));
            firstPageLink.Enabled = previousPageLink.Enabled = pageIndex > 0;
            nextPageLink.Enabled = lastPageLink.Enabled = pageIndex < PageCount - 1;
            countLabel.Text = string.Format(DataHelpers.AppInfo.LocalizedString422726(), totalCount);
            countLabel.Visible = totalCount > 0;
        }
    }
}
