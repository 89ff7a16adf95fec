// ViewNoteFrm's parts that its pieces use and no piece holds, written from their callers: the constructor, the state
// of the filters and of the note kinds (notekindtb: name, kind, built-in), the handlers its layout wires (load, close,
// the preview browser and its menu), and the helper wrappers (the obfuscated names are read from their calls). The
// texts the wrappers return (status lines, messages, captions, the built-in kinds' names) are hidden strings in the
// code: they give markers. The other version of this dialog, ViewNote, shows how the kinds and the range are set up.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm
    {
        /// <summary>The note kinds: name, kind (the key the notes carry) and whether it is built in.</summary>
        private DataTable notekindtb;
        /// <summary>The key of the saved keyword filter among the settings the first request restores.</summary>
        private string filterKey = "[str:ViewNoteFrm.filterKey]";
        private int selectedFilterIndex;
        private string[] keywordList;
        private string localFilter1 = "", localFilter2 = "", localFilter3 = "", localFilter4 = "", localFilterText = "", localFilterKind = "";
        private string remoteFilter1 = "", remoteFilter2 = "", remoteFilter3 = "", remoteFilter4 = "", remoteFilterText = "", remoteFilterKind = "";
        private double progressValue;

        /// <summary>Deleting notes needs the full right (k2) or k11.</summary>
        private bool CanEdit { get; set; }

        public ViewNoteFrm()
        {
            InitializeComponent();
            Font font = (Font)GetSessionState();
            SetControlFont(this, font);
            NoteSource.Font = browserMenu.Font = font;
            notekindtb = new DataTable();
            AddDataColumn(GetDataTableColumns(notekindtb), LookupString(29158), typeof(string));
            SetDataTablePrimaryKey(notekindtb, new[] { (DataColumn)AddDataColumn(GetDataTableColumns(notekindtb), LookupString(456666), typeof(string)) });
            AddDataColumn(GetDataTableColumns(notekindtb), "builtin", typeof(int));
            // Without the full right, k34 hides the notes of the kinds the server lists (hasNoteFilter, see the download).
            bool fullRight = CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L;
            SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
            CanEdit = fullRight || (rights & SetOperatorFrm.operatorkind.k11) != 0;
            hasNoteFilter = !fullRight && (rights & SetOperatorFrm.operatorkind.k34) != 0;
            // The range defaults to the first day of the current month through now.
            DateTime now = GetCurrentDateTime();
            SetDateTimePickerValue(timepickerStart, new DateTime(now.Year, now.Month, 1));
            SetDateTimePickerValue(timepickerEnd, now);
        }

        /// <summary>The first request restores the saved keyword filter; its completion starts the notes' load.</summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            filterTable = new Hashtable();
            AddHashtableEntry(filterTable, filterKey, "");
            SetProgressValue(progressBar, 0);
            SetItemVisible(progressBar, true);
            progressValue = 0;
            SetTimerEnabled(refreshTimer, true);
            SetToolStripItemEnabled(addToolButton, false);
            statusText = LookupString(460006);
            RunWorkerWithArgument(loadWorker, null);
        }

        /// <summary>A running request is asked to stop; the form does not wait for it.</summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SetTimerEnabled(refreshTimer, false);
            foreach (BackgroundWorker worker in new[] { loadWorker, exportWorker })
                if (IsWorkerBusy(worker))
                {
                    CancelWorker(worker);
                    ProcessPendingEvents();
                }
        }

        /// <summary>The timer moves the bar on, slower as it nears the end, while a request runs.</summary>
        private void RefreshNotes()
        {
            int value = progressBar.Value;
            if (value >= 100) return;
            progressValue += value < 65 ? 5.2 : value < 85 ? 1.6 : value < 95 ? 0.2 : 0.04;
            if (progressValue <= 100d) SetProgressValue(progressBar, Convert.ToInt32(progressValue));
        }

        /// <summary>
        /// Rebuilds the kinds from the server's "name|kind,name|kind" list after the built-in ones (the empty kind 0 and
        /// 1 to 3, which the download gives notes without a kind); kinds under 4 and entries without a name are
        /// skipped, a repeated kind renames the row. Off the UI thread (isnewthread) only the table is rebuilt.
        /// </summary>
        public void buildnotekindtb(string input, bool isnewthread)
        {
            notekindtb.Clear();
            notekindtb.Rows.Add("", 0, 1);
            for (int kind = 1; kind <= 3; kind++)
                notekindtb.Rows.Add("[str:ViewNoteFrm.NoteKind" + kind + "]", kind, 1);
            foreach (string entry in (input ?? "").Split(','))
            {
                string[] pair = entry.Split('|');
                if (pair.Length != 2 || pair[0] == "" || CheckIntValue(pair[1]) < 4) continue;
                DataRow row = notekindtb.Rows.Find(pair[1]);
                if (row != null) row[0] = UrlDecodeText(pair[0]);
                else notekindtb.Rows.Add(UrlDecodeText(pair[0]), pair[1], 0);
            }
            if (isnewthread) return;
            while (GetArrangedElementCount(GetDropDownItems(NoteSource)) > 2)
                RemoveToolStripItemAt(GetDropDownItems(NoteSource), 0);
            int position = 0;
            foreach (DataRow kind in (DataRow[])SelectRows(notekindtb, LookupString(459958), LookupString(459984)))
            {
                ToolStripMenuItem item = new ToolStripMenuItem((string)CheckStringValue(GetRowItemAt(kind, 0)));
                SetToolStripItemTag(item, GetRowItemAt(kind, 1));
                InsertToolStripItem(GetDropDownItems(NoteSource), position++, item);
            }
        }

        /// <summary>The preview is kept in the browser's Tag and put into a fresh page (see BrowserDocumentCompleted).</summary>
        private void ShowHtml(string html)
        {
            SetControlTag(browser, html);
            SetWebBrowserDocumentText(browser, "<html><body></body></html>");
        }

        private void BrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlElement body = browser.Document?.Body;
            if (body == null) return;
            if (browser.Tag != null)
            {
                SetHtmlElementInnerHtml(body, browser.Tag.ToString());
                SetControlTag(browser, null);
            }
            body.Click -= OnPreviewClick;
            body.Click += OnPreviewClick;
        }

        /// <summary>A click on a link in the preview opens it outside.</summary>
        private void OnPreviewClick(object sender, HtmlElementEventArgs e)
        {
            if (ActiveLink() == null) return;
            OpenActiveLink();
            e.ReturnValue = false;
        }

        /// <summary>The address of the link that has the focus in the preview, or null.</summary>
        private string ActiveLink()
        {
            mshtml.IHTMLDocument2 document = browser.Document?.DomDocument as mshtml.IHTMLDocument2;
            return document == null ? null : (GetActiveElement(document) as mshtml.IHTMLAnchorElement)?.href;
        }

        /// <summary>The menu offers copy, select all, save and print on a page with text, and the link items on a link.</summary>
        private void BrowserMenuOpening(object sender, CancelEventArgs e)
        {
            HtmlElement body = browser.Document?.Body;
            if (body == null)
            {
                e.Cancel = true;
                return;
            }
            bool hasText = !string.IsNullOrEmpty(body.InnerText), isLink = ActiveLink() != null;
            navigateMenuItem.Enabled = browserMenuItem6.Enabled = browserMenuItem7.Enabled = isLink;
            browserMenuItem2.Enabled = browserMenuItem3.Enabled = browserMenuItem4.Enabled = browserMenuItem5.Enabled = hasText;
        }

        /// <summary>Copy.</summary>
        private void BrowserMenuItem2Click(object sender, EventArgs e) => browser.Document?.ExecCommand("Copy", false, null);

        /// <summary>Select all.</summary>
        private void BrowserMenuItem3Click(object sender, EventArgs e) => browser.Document?.ExecCommand("SelectAll", false, null);

        /// <summary>Save the preview as a web page.</summary>
        private void BrowserMenuItem4Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "html|*.html" })
            {
                if (ShowCommonDialog(dialog) != DialogResult.OK) return;
                object writer = CreateTextFile(GetFileName(dialog));
                WriteText(writer, browser.DocumentText);
                CloseWriter(writer);
            }
        }

        /// <summary>Print.</summary>
        private void BrowserMenuItem5Click(object sender, EventArgs e) => browser.ShowPrintDialog();

        /// <summary>Copy the link's address.</summary>
        private void BrowserMenuItem6Click(object sender, EventArgs e)
        {
            if (ActiveLink() != null) Clipboard.SetDataObject(ActiveLink());
        }

        /// <summary>Open the link in the preview.</summary>
        private void BrowserMenuItem7Click(object sender, EventArgs e)
        {
            if (ActiveLink() != null) browser.Navigate(ActiveLink());
        }

        private void OpenActiveLink() => StartProcess(ActiveLink());

        /// <summary>Opens the link field of the note current on the visible tab.</summary>
        private void OpenNoteLink()
        {
            object current = GetSelectedTab(mainTabs) == (object)notesTab ? GetBindingCurrent(NoteBindings) : GetBindingCurrent(DetailBindings);
            if (current == null) return;
            string link = CheckStringValue(GetRowValue(GetDataRowViewRow(current), LookupString(455076)));
            if (link != "") StartProcess(link);
        }

        private void OpenAttachment() => OpenNoteLink();

        // The texts: hidden strings in the code (markers).
        private string LoadSiteInfo() => "[str:ViewNoteFrm.LoadSiteInfo]";
        private string LoadUserInfo() => "[str:ViewNoteFrm.LoadUserInfo]";
        private string LoadConfigValue() => "[str:ViewNoteFrm.LoadConfigValue]";
        private string LoadDataSource() => "[str:ViewNoteFrm.LoadDataSource]";
        private string LoadSettingValue() => "[str:ViewNoteFrm.LoadSettingValue]";
        private string LoadReportTitle() => "[str:ViewNoteFrm.LoadReportTitle]";
        private string LoadLocalPath() => "[str:ViewNoteFrm.LoadLocalPath]";
        private string LoadCurrentUser() => "[str:ViewNoteFrm.LoadCurrentUser]";
        private string LoadDefaultSetting() => "[str:ViewNoteFrm.LoadDefaultSetting]";
        private string LoadUserSetting() => "[str:ViewNoteFrm.LoadUserSetting]";
        private string LoadGridSetting() => "[str:ViewNoteFrm.LoadGridSetting]";
        private string LoadPrintSetting() => "[str:ViewNoteFrm.LoadPrintSetting]";
        private string LoadAppKey() => "[str:ViewNoteFrm.LoadAppKey]";
        private string LoadServerAddress() => "[str:ViewNoteFrm.LoadServerAddress]";
        private string LoadLoginName() => "[str:ViewNoteFrm.LoadLoginName]";
        private string LoadSecretToken() => "[str:ViewNoteFrm.LoadSecretToken]";
        private string LoadDbConnection() => "[str:ViewNoteFrm.LoadDbConnection]";
        private string LoadFileRoot() => "[str:ViewNoteFrm.LoadFileRoot]";
        private string LoadExportPath() => "[str:ViewNoteFrm.LoadExportPath]";
        private string LoadTemplatePath() => "[str:ViewNoteFrm.LoadTemplatePath]";
        private string GetLastValue() => "[str:ViewNoteFrm.GetLastValue]";
        private string GetFetchValue() => "[str:ViewNoteFrm.GetFetchValue]";
        private string GetDefaultSetting() => "[str:ViewNoteFrm.GetDefaultSetting]";
        private string GetFirstValue() => "[str:ViewNoteFrm.GetFirstValue]";
        private string GetSecondValue() => "[str:ViewNoteFrm.GetSecondValue]";
        private string GetThirdValue() => "[str:ViewNoteFrm.GetThirdValue]";
        private string GetFourthValue() => "[str:ViewNoteFrm.GetFourthValue]";
        private string GetFifthValue() => "[str:ViewNoteFrm.GetFifthValue]";
        private string GetSixthValue() => "[str:ViewNoteFrm.GetSixthValue]";
        private string GetConfigValue() => "[str:ViewNoteFrm.GetConfigValue]";
        private string GetSettingsText() => "[str:ViewNoteFrm.GetSettingsText]";
        private string GetRootPath() => "[str:ViewNoteFrm.GetRootPath]";
        private string GetFolderSource() => "[str:ViewNoteFrm.GetFolderSource]";
        private string LoadAppState() => (string)DataServices.TextProvider.SiteName();

        // The request and its reply.
        private object GetSerialInfo(object publicData) => ((PublicData)publicData).GetSNInfo();
        private object GetSharedState() => PublicData.UrlParam;
        private object GetHttpHeaders(object http) => ((Zoos_Http.HttpHandler)http).ResponseHeaders;
        private object GetNameValue(object values, object name) => ((NameValueCollection)values)[(string)name];
        private object GetLoginName(object settings) => ((Settings)settings).loginname;
        private object GetCurrentAccount() => Settings.Default;
        private int GetHistoryDataMonth(object settings) => ((Settings)settings).historydatamonth;
        /// <summary>The start of the local history window that ends at the given time.</summary>
        private DateTime GetHistoryDataMonth(DateTime end) => end.AddMonths(-Settings.Default.historydatamonth);
        private long GetOperatorRight(SetOperatorFrm.operatorkind kind) => PublicData.CheckPurview(kind);
        private bool IsMrgSite() => CustomMadeMethod.JudgeSiteMRG();
        private bool IsValidSiteId() => CustomMadeMethod.JudgeSiteId_DCT();
        private object MaskOtherChatNum(object text) => CustomMadeMethod.HideOtherChatNum((string)text);
        private object MaskOtherChatNumDct(object text) => CustomMadeMethod.HideOtherChatNumForDCT((string)text);
        private long ToCheckedLong(object text) => CheckData.Check_Long(text);
        private DateTime ParseDateValue(object value) => Convert.ToDateTime(value);
        private DateTime ToLocalDateTime(DateTime value) => value.ToLocalTime();
        private object FormatDateTime(object value, object format) => CheckData.DateTime_ToString(value, (string)format);
        private DateTime GetNow() => DateTime.Now;
        private string FormatDateText(DateTime value) => value.ToString("yyyy-MM-dd");
        private object FormatFolderName(object name) => name;
        private object GetAppSetting() => PublicData.Instance;
        private object GetFormFont(object form) => ((Form)form).Font;
        private void ReleaseMemory() => Robot.MemoryManagement.FlushMemory();
        private Color GetPinkColor() => Color.Pink;
        private Color GetRedColor() => Color.Red;
        private Color GetWhiteColor() => Color.White;
        private Color GetBlueColor() => Color.Blue;

        // Worker, timer and reply.
        private bool IsWorkerBusy(object worker) => ((BackgroundWorker)worker).IsBusy;
        private void CancelWorker(object worker) => ((BackgroundWorker)worker).CancelAsync();
        private void RunWorkerWithArgument(object worker, object argument) => ((BackgroundWorker)worker).RunWorkerAsync(argument);
        private void ProcessPendingEvents() => Application.DoEvents();
        private bool IsCancelled(object e) => ((RunWorkerCompletedEventArgs)e).Cancelled;
        private object GetAsyncError(object e) => ((RunWorkerCompletedEventArgs)e).Error;
        private object GetWorkerResult(object e) => ((RunWorkerCompletedEventArgs)e).Result;
        private string GetExceptionMessage(object error) => ((Exception)error).Message;
        private bool IsTimerEnabled(object timer) => ((Timer)timer).Enabled;
        private void SetTimerEnabled(object timer, bool value) => ((Timer)timer).Enabled = value;
        private void ShowMessage(object text) => MessageBox.Show((string)text);
        private void LogDebugText(object text) => MyDeBug.debug((string)text);
        private void LogDebugValue(object value) => MyDeBug.debug(Convert.ToString(value));

        // Controls.
        private void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        private void SetToolStripItemEnabled(object item, bool value) => ((ToolStripItem)item).Enabled = value;
        private void SetControlVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        private void SetItemVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        private void SetProgressValue(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        private void SetToolStripText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        private void ClickToolItem(object item) => ((ToolStripItem)item).PerformClick();
        private object GetSelectedTab(object tabs) => ((TabControl)tabs).SelectedTab;
        private object GetBindingCurrent(object binding) => ((BindingSource)binding).Current;
        private object GetMenuItems(object strip) => ((ToolStrip)strip).Items;
        private object GetDropDownItems(object strip) => ((ToolStrip)strip).Items;
        private int GetArrangedElementCount(object items) => ((ToolStripItemCollection)items).Count;
        private object GetToolStripItemAt(object items, int index) => ((ToolStripItemCollection)items)[index];
        private void RemoveToolStripItemAt(object items, int index) => ((ToolStripItemCollection)items).RemoveAt(index);
        private object GetToolStripItemTag(object item) => ((ToolStripItem)item).Tag;
        private void SetMenuItemChecked(object item, bool value) => ((ToolStripMenuItem)item).Checked = value;
        private object GetGridColumnByName(object columns, object name) => ((DataGridViewColumnCollection)columns)[(string)name];
        private object GetColumnHeaderText(object column) => ((DataGridViewColumn)column).HeaderText;
        private object GetComboItems(object combo) => ((ComboBox)combo).Items;
        private void AddComboItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);
        private object ToKindValue(object kind) => CheckStringValue(kind);
        private bool IsEmptyNote(object form) => ((Form)form).IsDisposed;
        private void ShowOwnedForm(object form, object owner) => ((Form)form).Show((IWin32Window)owner);
        private void SetFileFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;
        private void SetFileName(object dialog, object name) => ((FileDialog)dialog).FileName = (string)name;
        private object GetFileName(object dialog) => ((FileDialog)dialog).FileName;
        private DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();
        private object GetBrowserDocument(object browser) => ((WebBrowser)browser).Document;
        private object GetDocumentBody(object document) => ((HtmlDocument)document).Body;
        private bool IsSameHtmlElement(object left, object right) => (HtmlElement)left == (HtmlElement)right;
        private object GetDomDocument(object document) => ((HtmlDocument)document).DomDocument;
        private object GetActiveElement(object document) => ((mshtml.IHTMLDocument2)document).activeElement;

        // Data.
        private object GetNoteFromDataSet(object notes) => ((NotesDS)notes).Note;
        private object GetTableRows(object table) => ((DataTable)table).Rows;
        private int GetCollectionCount(object collection) => ((ICollection)collection).Count;
        private object FindRow(object rows, object key) => ((DataRowCollection)rows).Find(key);
        private object GetDataRowViewRow(object view) => ((DataRowView)view).Row;
        private object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];
        private void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;
        private object GetRowItemAt(object row, int index) => ((DataRow)row)[index];
        private void DeleteDataRow(object row) => ((DataRow)row).Delete();
        private object SelectRows(object table, object filter, object sort) => ((DataTable)table).Select((string)filter, (string)sort);
        private object GetDefaultView(object table) => ((DataTable)table).DefaultView;
        private void SetRowFilter(object view, object filter) => ((DataView)view).RowFilter = (string)filter;
        private object ToDataTable(object view) => ((DataView)view).ToTable();
        private void MergeDataTable(object table, object other) => ((DataTable)table).Merge((DataTable)other);
        private void MergeDataSet(object data, object other) => ((DataSet)data).Merge((DataSet)other);
        private void ClearDataSet(object data) => ((DataSet)data).Clear();
        private void AcceptDataSetChanges(object data) => ((DataSet)data).AcceptChanges();
        private bool HasDataSetChanges(object data) => ((DataSet)data).HasChanges();
        private void DisposeComponent(object component) => ((IDisposable)component).Dispose();
        private bool MoveEnumeratorNext(object enumerator) => ((IEnumerator)enumerator).MoveNext();
        private object GetEnumeratorCurrent(object enumerator) => ((IEnumerator)enumerator).Current;
        private bool HasHashKey(object table, object key) => ((Hashtable)table).ContainsKey(key);
        private bool HasHashEntry(object table, object key) => ((Hashtable)table).Contains(key);
        private object GetHashValue(object table, object key) => ((Hashtable)table)[key];
        private void SetHashValue(object table, object key, object value) => ((Hashtable)table)[key] = value;

        // Text.
        private string CheckStringValue(object value) => CheckData.Check_String(value);
        private bool CheckValue(object text, object other) => (string)text == (string)other;
        private bool StringEquals(object left, object right) => (string)left == (string)right;
        private bool IsStringEqual(object left, object right) => (string)left == (string)right;
        private bool IsStringNotEqual(object left, object right) => (string)left != (string)right;
        private bool TextDiffers(object left, object right) => (string)left != (string)right;
        private int CompareText(object left, object right) => string.Compare((string)left, (string)right);
        private bool IsEmptyText(object text) => string.IsNullOrEmpty((string)text);
        private int IndexOfText(object text, object value) => ((string)text).IndexOf((string)value);
        private bool StartsWithText(object text, object value) => ((string)text).StartsWith((string)value);
        private bool EndsWithText(object text, object value) => ((string)text).EndsWith((string)value);
        private object TrimText(object text) => ((string)text).Trim();
        private object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        private string UrlDecodeText(object text) => HttpUtility.UrlDecode((string)text);
        private object ToLikePattern(object text) => CheckData.ToLikeSql((string)text);
        private int ParseInt(object text) => Convert.ToInt32(text);
        private object SplitByChars(object text, char[] separators) => ((string)text).Split(separators);
        internal static object SplitText(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);
        private object ConcatThreeStrings(object first, object second, object third) => string.Concat((string)first, (string)second, (string)third);
        private object ConcatFourStrings(object first, object second, object third, object fourth) => string.Concat((string)first, (string)second, (string)third, (string)fourth);
        private object ConcatObjects(object[] parts) => string.Concat(parts);
        private object FormatText(object format, object[] args) => string.Format((string)format, args);
        private object FormatWithArgument(object format, object arg) => string.Format((string)format, arg);
        private void AppendLineText(object builder, object text) => ((StringBuilder)builder).AppendLine((string)text);

        // Files.
        private object GetSpecialFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
        private object GetStartupPath() => Application.StartupPath;
        private bool DirectoryExists(object path) => Directory.Exists((string)path);
        private void CreateDirectoryPath(object path) => Directory.CreateDirectory((string)path);
        private void DeleteFile(object path) => File.Delete((string)path);
        private object CreateTextFile(object path) => File.CreateText((string)path);
        private object ReadTextLine(object reader) => ((TextReader)reader).ReadLine();
        private void WriteText(object writer, object text) => ((TextWriter)writer).Write((string)text);
        private void CloseWriter(object writer) => ((TextWriter)writer).Close();
        private bool IsDocumentReady(object path) => File.Exists((string)path);
        private void StartProcess(object path) => Process.Start((string)path);
        private void SetSaveFile(object helper, object fileName) => ((NPOIHelper)helper).SaveFile = (string)fileName;
        private void WriteCellValue(object helper, object sheet, int row, int col, object value) => ((NPOIHelper)helper).WriteToCell((string)sheet, row, col, (string)value);
        private void SetColumnWidth(object helper, object sheet, int width) => ((NPOIHelper)helper).SetDefaultColumnWidth((string)sheet, width);
        private void ExportToFile(object helper) => ((NPOIHelper)helper).SaveAsFile();
    }
}
