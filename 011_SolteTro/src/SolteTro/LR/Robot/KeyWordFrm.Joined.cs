// What KeyWordFrm's pieces use and no piece holds, written from their calls: job state, the paging links the Load
// handler adds to linkToolStrip, the controls its pieces name under other names (one worker, the fifth button), the
// designer's handlers under the names it wires, and the small wrappers. Its texts and the server's table/column names
// are hidden strings: markers made from their names or ids, so the list, import, export and upload jobs do not run.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        private static string currentAction = "";
        private bool layoutDone;
        private ArrayList lng_kind = new ArrayList();
        private ToolStripLabel pageInfoLabel;
        private ToolStripLinkLabel firstPageLink, prevPageLink, nextPageLink, lastPageLink, goPageLink;

        public KeyWordFrm()
        {
            InitializeComponent();
        }

        // The pieces name the one worker and the fifth button under several names.
        private BackgroundWorker DhacLSHTnvx => backgroundWorker;
        private BackgroundWorker bwKeyWordTask => backgroundWorker;
        private BackgroundWorker keywordWorker => backgroundWorker;
        private Button extraButton => removeButton;
        private Button importButton => removeButton;
        private Button exportButton => removeButton;
        private Button closeButton => removeButton;
        private Button X8wcLYNSHC9 => removeButton;
        private ToolStripLinkLabel btn_NextPage => goPageLink;

        private void InitializeLinkLabels(object sender, EventArgs e)
        {
            pageInfoLabel = new ToolStripLabel();
            firstPageLink = Link(GetString(1), (s, a) => GoToPage(1));
            prevPageLink = Link(GetString(2), (s, a) => GoToPage(expectedCount - 1));
            nextPageLink = Link(GetString(3), (s, a) => GoToPage(expectedCount + 1));
            lastPageLink = Link(GetString(4), (s, a) => GoToPage(maxCount));
            goPageLink = Link(GetString(5), (s, a) => GoToPage(int.Parse(minimumTextBox.Text)));
            linkToolStrip.Items.AddRange(new ToolStripItem[] { pageInfoLabel, firstPageLink, prevPageLink, nextPageLink, lastPageLink, goPageLink });
        }

        private ToolStripLinkLabel Link(string text, LinkLabelLinkClickedEventHandler handler)
        {
            ToolStripLinkLabel link = new ToolStripLinkLabel { Text = text, Enabled = false };
            AttachLinkClickedHandler(link, handler);
            return link;
        }

        private void GoToPage(int page)
        {
            expectedCount = page;
            minimumTextBox.Text = page.ToString();
            ReloadPage();
        }

        /// <summary>Loads the current page of the list (the worker's list job) with the filter and category chosen.</summary>
        private void ReloadPage()
        {
            if (backgroundWorker.IsBusy || categoryCombo.SelectedValue == null)
                return;
            currentAction = "Import";
            backgroundWorker.RunWorkerAsync(new object[] { PublicData.siteid, keyWordBindingSource.Filter ?? "", expectedCount, maximumTextBox.Text, "", "", categoryCombo.SelectedValue.ToString(), "", "" });
        }
        private void RefreshData() => ReloadPage();
        private void ReloadKeyWordData() => ReloadPage();
        private void wsNcjrDBQHV() => ReloadPage();
        private void ATXcjN6hoVF() => ReloadPage();

        /// <summary>Binds the category list to the kinds just loaded.</summary>
        private void PopulateKeyWords()
        {
            categoryCombo.DataSource = dsKeyWordKind.KeyWordKind;
        }

        // Designer handlers under the names it wires.
        private void HandleFormClosing(object sender, CancelEventArgs e)
        {
            int size;
            e.Cancel = !int.TryParse(maximumTextBox.Text, out size) || size <= 0;
        }
        private void UpdatePagingState(object sender, EventArgs e) => RefreshControlStates(sender, e);
        private void ValidatePageSize(object sender, CancelEventArgs e) => RefreshControlStates(sender, e);

        private static string Text(string name) => "[res:KeyWordFrm." + name + "]";
        private string LoadPrimaryData() => Text(nameof(LoadPrimaryData));
        private string LoadSecondaryData() => Text(nameof(LoadSecondaryData));
        private string LoadLrSiteList() => Text(nameof(LoadLrSiteList));
        private string LoadFcnSettings() => Text(nameof(LoadFcnSettings));
        private string LoadYPfRecords() => Text(nameof(LoadYPfRecords));
        private string LoadKjnRecords() => Text(nameof(LoadKjnRecords));
        private string LoadHaoRecords() => Text(nameof(LoadHaoRecords));
        private string LoadVrwRecords() => Text(nameof(LoadVrwRecords));
        private string LoadPzTQRecords() => Text(nameof(LoadPzTQRecords));
        private string LoadAaLRecords() => Text(nameof(LoadAaLRecords));
        private string LoadVcRecords() => Text(nameof(LoadVcRecords));
        private string LoadCmeRecords() => Text(nameof(LoadCmeRecords));
        private string LoadBdzRecords() => Text(nameof(LoadBdzRecords));
        private string LoadCLxRecords() => Text(nameof(LoadCLxRecords));
        private string LoadWRqRecords() => Text(nameof(LoadWRqRecords));
        private string LoadAkbRecords() => Text(nameof(LoadAkbRecords));
        private string LoadRsxRecords() => Text(nameof(LoadRsxRecords));
        private string LoadLdpRecords() => Text(nameof(LoadLdpRecords));
        private string LoadVjcRecords() => Text(nameof(LoadVjcRecords));
        private string LoadMirRecords() => Text(nameof(LoadMirRecords));
        private string LoadNojRecords() => Text(nameof(LoadNojRecords));
        private string LoadDHWRecords() => Text(nameof(LoadDHWRecords));
        private string LoadRTORecords() => Text(nameof(LoadRTORecords));
        private string LoadStatusText() => Text(nameof(LoadStatusText));
        private string MPngbQk4YJ22ckIZxMe3() => Text(nameof(MPngbQk4YJ22ckIZxMe3));
        private string GetLoadingText() => Text(nameof(GetLoadingText));
        private string GetErrorText() => Text(nameof(GetErrorText));
        private string GetNoDataText() => Text(nameof(GetNoDataText));
        private string GetSavingStatusText() => Text(nameof(GetSavingStatusText));
        private string GetKeywordHint() => Text(nameof(GetKeywordHint));
        private string GetSourceTableName() => Text(nameof(GetSourceTableName));
        private string GetKeywordTableName() => Text(nameof(GetKeywordTableName));
        private string qBMxlRkD5kLR5RP0fhVB(int id) => GetString(id);

        private void WriteLog(string text) => PublicData.WriteLog(text);
        private void pXiRPek4RdRbHXI8iDY3(string text) => PublicData.WriteLog(text);
        private void ffIiIXkB4REKTqfc9FLP(string text) => PublicData.WriteLog(text);
        private static class AppLog { internal static void Write(string text) => PublicData.WriteLog(text); }

        private void FlushMemory() => GC.Collect();
        private void ProcessPendingEvents() => Application.DoEvents();
        private void CancelWorker(BackgroundWorker worker) => worker.CancelAsync();
        private void CloseForm(Form form) => form.Close();
        private void DisposeComponent(Form form) => form.Dispose();
        private void GvXXPEk4DduspuCy88ad(Form form, bool wait) => form.UseWaitCursor = wait;
        private void SetWaitCursor(Form form, bool wait) => form.UseWaitCursor = wait;
        private DialogResult ShowMessageWithOptions(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        private DialogResult ShowDialogOwned(Form form, IWin32Window owner) => form.ShowDialog(owner);
        private DialogResult ShowDialogSelf(Form form) => form.ShowDialog(this);
        private void SetEditRow(KeyWordEditFrm form, DataRow row) => form.DR = row;
        private void SetKindEditRow(KeyWordKindFrm form, DataRow row) => form.DR = row;
        private DialogResult ShowMessage(string text, string caption) => MessageBox.Show(text, caption);
        private object SelectRows(object table, string filter, string sort, DataViewRowState state) => ((DataTable)table).Select(filter, sort, state);
        private static object CcUcjHDiVGm(object a, object b) => string.Concat(a, b);
        private void SetSortExpression(BindingSource source, string sort) => source.Sort = sort;

        private DataTable GetWordsTable(RobotDS ds) => ds.Results;
        private object NewDataRow(object table) => ((DataTable)table).NewRow();
        private DataRow FindWordById(object table, int id) => ((DataTable)table).Select("WSID = " + id) is DataRow[] rows && rows.Length > 0 ? rows[0] : null;
        private static object SelectTableRows(object table, string filter) => ((DataTable)table).Select(filter);
        private static object GetRows(object table) => ((DataTable)table).Rows;
        private static object GetRowEnumerator(object rows) => ((DataRowCollection)rows).GetEnumerator();
        private static object GetRowItem(DataRow row, string column) => row[column];
        private static void SetRowField(DataRow row, string column, object value) => row[column] = value;
        private static DataRowState GetRowState(DataRow row) => row.RowState;
        private static object GetItemArray(DataRow row) => row.ItemArray;
        private static void AcceptDataSetChanges(DataSet ds) => ds.AcceptChanges();
        private object GetCategoryData() => dsKeyWordKind;
        private static object GetCategoryTable(object ds) => ((dsKeyWordKind)ds).KeyWordKind;
        private static object GetKindTable(object ds) => ((dsKeyWordKind)ds).KeyWordKind;
        private object GetKindContext() => categoryCombo;
        private static object GetSelectedKind(object combo) => ((ComboBox)combo).Text;
        private static string AsString(object value) => value as string;
        private static bool StringEquals(object a, object b) => string.Equals(a as string, b as string);
        private static int GetStringLength(string text) => text.Length;
        private static int ToInteger(object value) => Convert.ToInt32(value);
        private static void SetDataSource(object control, object source) => ((ListControl)control).DataSource = source;
        private static int GetSelectedIndex(object combo) => ((ComboBox)combo).SelectedIndex;
        private static void ClearList(ArrayList list) => list.Clear();
        private static void AddToList(ArrayList list, object item) => list.Add(item);

        private static object GetColumns(DataGridView grid) => grid.Columns;
        private static int GetColumnIndex(DataGridViewCellFormattingEventArgs e) => e.ColumnIndex;
        private static string GetDataPropertyName(object column) => ((DataGridViewColumn)column).DataPropertyName;
        private static object GetConvertValue(DataGridViewCellFormattingEventArgs e) => e.Value;
        private static void SetConvertValue(DataGridViewCellFormattingEventArgs e, object value) => e.Value = value;
        private static object GetSelectedRows(DataGridView grid) => grid.SelectedRows;
        private static int GetBaseCount(object rows) => ((DataGridViewSelectedRowCollection)rows).Count;
        private static object GetSelectedRowAt(object rows, int index) => ((DataGridViewSelectedRowCollection)rows)[index];
        private static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;
        private static object GetCellByName(object cells, string name) => ((DataGridViewCellCollection)cells)[name];
        private static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;
        /// <summary>The reply text without its HTML tags, as the grid shows it.</summary>
        private static string CleanHtml(string html) => System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", "");
        private static string RemoveString(string text, string part) => text.Replace(part, "");

        /// <summary>Writes the source stream gzip-compressed into the target stream.</summary>
        private static void CompressStreams(Stream source, Stream target)
        {
            source.Position = 0;
            using (GZipOutputStream zip = new GZipOutputStream(target) { IsStreamOwner = false })
                source.CopyTo(zip);
            target.Position = 0;
        }

        // The keyword-head setting (the grid's columns) lives in the user sets, saved per site.
        private static Properties.Settings GetUserSets() => Properties.Settings.Default;
        private static string GetKeywordsHead(Properties.Settings sets) => sets.keywordshead;
        private static void SetKeywordsHead(Properties.Settings sets, string head) => sets.keywordshead = head;
        private static string GetWebsiteId(Properties.Settings sets) => sets.websiteid;
        private static void SaveSiteIdUserSets(string siteid) => PublicData.SaveSiteidUserSets(siteid);
    }

    /// <summary>A link label on a tool strip (the paging links), raising LinkClicked when clicked.</summary>
    public class ToolStripLinkLabel : ToolStripLabel
    {
        public event LinkLabelLinkClickedEventHandler LinkClicked;
        public ToolStripLinkLabel() { IsLink = true; }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            LinkClicked?.Invoke(this, new LinkLabelLinkClickedEventArgs(null));
        }
    }

    /// <summary>The keyword edit dialog under the name KeyWordFrm opens it by.</summary>
    public class KeyWordEditFrm : Frm_KeyWordsEdit
    {
        public KeyWordEditFrm(int status, ArrayList kinds) : base(status, kinds) { }
    }

    /// <summary>The keyword kinds dialog under the name KeyWordFrm opens it by.</summary>
    public class KeyWordKindFrm : Frm_KeywordsKind
    {
        public KeyWordKindFrm(ArrayList kinds) : base(kinds) { }
    }
}
