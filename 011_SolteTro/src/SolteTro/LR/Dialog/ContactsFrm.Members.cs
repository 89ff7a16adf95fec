// ContactsFrm's members that its pieces use and no piece holds, written from their uses. The completion handler (.3)
// names the worker's statuses and result codes: they are the GetResourceString ids the worker (.2) compares, matched
// by the order both pieces test them in (13 statuses each; the add/update/delete triples share their codes as in .2).
// Its texts, the export's RTF parts and the captions are hidden strings with no id in the repo: markers. The paging
// state (.2/.3/.5), the link labels and paging buttons .3/.4 enable, the constructor and the designer-wired handlers
// no piece holds, and the small wrappers .6 calls that no other piece holds under another name.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm
    {
        private static readonly string ACTION_EXPORT = GetResourceString(242306), ACTION_REFRESH = GetResourceString(242332), ACTION_QUERY = GetResourceString(63506);
        private static readonly string ACTION_CHECK = GetResourceString(242356), ACTION_SAVE = GetResourceString(242382), ACTION_ADD_CONTACT = GetResourceString(242412);
        private static readonly string ACTION_UPDATE_CONTACT = GetResourceString(242494), ACTION_DELETE_CONTACT = GetResourceString(242580), ACTION_ADD_SAMPLE = GetResourceString(145206);
        private static readonly string ACTION_UPDATE_SAMPLE = GetResourceString(145238), ACTION_DELETE_SAMPLE = GetResourceString(145272), ACTION_SEND = GetResourceString(242844);
        private static readonly string ACTION_CLEAR = GetResourceString(242992), RES_REFRESH_SUCC = GetResourceString(101868), RES_SAVE_SUCC = GetResourceString(100956);
        private static readonly string RES_CONTACT_ADD_SUCC = GetResourceString(243064), RES_CONTACT_UPDATE_SUCC = GetResourceString(243084), RES_CONTACT_DELETE_SUCC = GetResourceString(243106);
        private static readonly string RES_SEND_SUCC = GetResourceString(63428), RES_SEND_ERROR = GetResourceString(242886);
        private static readonly string EXPORT_FILE_NAME = Hidden("EXPORT_FILE_NAME"), EXPORT_FOLDER = Hidden("EXPORT_FOLDER"), LOG_WORKER_COMPLETED_ERROR = Hidden("LOG_WORKER_COMPLETED_ERROR"), Message_CheckError = Hidden("Message_CheckError");
        private static readonly string Message_CheckFailed = Hidden("Message_CheckFailed"), Message_ClearFailure = Hidden("Message_ClearFailure"), Message_ClearSucc = Hidden("Message_ClearSucc"), Message_ContactRelated = Hidden("Message_ContactRelated");
        private static readonly string Message_ContactTemplate = Hidden("Message_ContactTemplate"), Message_ContactText1 = Hidden("Message_ContactText1"), Message_ContactText2 = Hidden("Message_ContactText2"), Message_ContactText3 = Hidden("Message_ContactText3");
        private static readonly string Message_ContactText4 = Hidden("Message_ContactText4"), Message_DELETEContactOperateFailure = Hidden("Message_DELETEContactOperateFailure"), Message_DELETEContactSUCC = Hidden("Message_DELETEContactSUCC"), Message_DELETESampleOperateFailure = Hidden("Message_DELETESampleOperateFailure");
        private static readonly string Message_DELETESampleSUCC = Hidden("Message_DELETESampleSUCC"), Message_ExportError = Hidden("Message_ExportError"), Message_HistoryMonthFormat = Hidden("Message_HistoryMonthFormat"), Message_NetError = Hidden("Message_NetError");
        private static readonly string Message_NewContactOperateFailure = Hidden("Message_NewContactOperateFailure"), Message_NewContactOperateSucc = Hidden("Message_NewContactOperateSucc"), Message_NewSampleOperateFailure = Hidden("Message_NewSampleOperateFailure"), Message_NewSampleOperateSucc = Hidden("Message_NewSampleOperateSucc");
        private static readonly string Message_Ready = Hidden("Message_Ready"), Message_RefreshFailure = Hidden("Message_RefreshFailure"), Message_RefreshSucc = Hidden("Message_RefreshSucc"), Message_SampleRelated = Hidden("Message_SampleRelated");
        private static readonly string Message_SaveFailure = Hidden("Message_SaveFailure"), Message_SaveSucc = Hidden("Message_SaveSucc"), Message_SendFailure = Hidden("Message_SendFailure"), Message_SendSucc = Hidden("Message_SendSucc");
        private static readonly string Message_TotalCount = Hidden("Message_TotalCount"), Message_UPDATEContactSUCC = Hidden("Message_UPDATEContactSUCC"), Message_UPDATESampleSUCC = Hidden("Message_UPDATESampleSUCC"), Message_UpdateContactOperateFailure = Hidden("Message_UpdateContactOperateFailure");
        private static readonly string Message_UpdateSampleOperateFailure = Hidden("Message_UpdateSampleOperateFailure"), RES_CHECK_FAILED = Hidden("RES_CHECK_FAILED"), RES_CLEAR_SUCC = Hidden("RES_CLEAR_SUCC"), RES_CONTACT_RELATED = Hidden("RES_CONTACT_RELATED");
        private static readonly string RTF_CONTENT_BEGIN = Hidden("RTF_CONTENT_BEGIN"), RTF_END = Hidden("RTF_END"), RTF_FONT_ENTRY_1 = Hidden("RTF_FONT_ENTRY_1"), RTF_FONT_ENTRY_2 = Hidden("RTF_FONT_ENTRY_2");
        private static readonly string RTF_FONT_ENTRY_3 = Hidden("RTF_FONT_ENTRY_3"), RTF_FONT_SIZE = Hidden("RTF_FONT_SIZE"), RTF_FONT_TABLE = Hidden("RTF_FONT_TABLE"), RTF_HEADER = Hidden("RTF_HEADER");
        private static readonly string RTF_LINE_1 = Hidden("RTF_LINE_1"), RTF_LINE_2 = Hidden("RTF_LINE_2"), RTF_LINE_3 = Hidden("RTF_LINE_3"), RTF_LINE_4 = Hidden("RTF_LINE_4");
        private static readonly string RTF_LINE_5 = Hidden("RTF_LINE_5"), RTF_LINE_6 = Hidden("RTF_LINE_6"), RTF_LINE_7 = Hidden("RTF_LINE_7"), RTF_PARAGRAPH_FONT_SIZE = Hidden("RTF_PARAGRAPH_FONT_SIZE");
        private static readonly string RTF_PICTURE_BEGIN = Hidden("RTF_PICTURE_BEGIN"), RTF_PICTURE_END = Hidden("RTF_PICTURE_END"), RTF_PICTURE_NEXT = Hidden("RTF_PICTURE_NEXT"), RtfColorTable = Hidden("RtfColorTable");
        private static readonly string RtfDefaultFont = Hidden("RtfDefaultFont"), TEXT_PAGE_UNIT = Hidden("TEXT_PAGE_UNIT"), TEXT_RECORD_UNIT = Hidden("TEXT_RECORD_UNIT");
        private static string Hidden(string name) => "[str:ContactsFrm." + name + "]";
        private static string GetEditWaitText() => Hidden("GetEditWaitText");
        private static string GetDeleteConfirmText() => Hidden("GetDeleteConfirmText");
        private static string GetNoSelectionText() => Hidden("GetNoSelectionText");
        private static string GetDeleteWaitText() => Hidden("GetDeleteWaitText");
        private static string GetPageRequiredMessage() => Hidden("GetPageRequiredMessage");
        private static string GetCountRangeMessage() => Hidden("GetCountRangeMessage");
        private static string GetLoadingText() => Hidden("GetLoadingText");
        private static string GetSearchCaption() => Hidden("GetSearchCaption");
        private static string GetNameCaption() => Hidden("GetNameCaption");
        private static string GetCidCaption() => Hidden("GetCidCaption");
        private static string GetIdCaption() => Hidden("GetIdCaption");
        private static string GetCategoryCaption() => Hidden("GetCategoryCaption");
        private static string GetServiceTypeCaption() => Hidden("GetServiceTypeCaption");
        private static string GetOperatorCaption() => Hidden("GetOperatorCaption");
        private static string GetCompanyCaption() => Hidden("GetCompanyCaption");
        private static string GetUrlCaption() => Hidden("GetUrlCaption");
        private static string GetNoConditionCaption() => Hidden("GetNoConditionCaption");
        private static string twHJpjyBVCmHUKFjltXh() => Hidden("twHJpjyBVCmHUKFjltXh");

        private int pageIndex = 1, limit, expectedLength, totalCount;
        // .3 reads the row count as totalNum; .2's LoadDS writes it into totalCount.
        private int totalNum => totalCount;
        private double progressBarNow;
        private string currentStatus, currentUser, filterText;
        // The paging buttons and total-count label .3 updates after each job, the go button .5 enables, the five link
        // labels .4 enables during an edit (.6 enables the same five under its names).
        private readonly ToolStripButton firstPageICTbar1 = new ToolStripButton(), prevPageICTbar1 = new ToolStripButton(), nextPageICTbar1 = new ToolStripButton(),
            exportAllICTbar1 = new ToolStripButton(), stopICTbar1 = new ToolStripButton(), goPageButton = new ToolStripButton();
        private readonly ToolStripLabel pageCountText = new ToolStripLabel();
        private readonly ToolStripLinkLabel llbAdd = new ToolStripLinkLabel(), llbEdit = new ToolStripLinkLabel(), llbDel = new ToolStripLinkLabel(),
            llbRef = new ToolStripLinkLabel(), llbExpert = new ToolStripLinkLabel();
        private ToolStripItem PU5QVZI34wL => llbAdd;
        private ToolStripItem SP8QVOlQ5YD => llbEdit;
        private ToolStripItem oTHQV0Cs0bP => llbDel;
        private ToolStripItem hnoQVhLNtFj => llbRef;
        private ToolStripItem NRUQVoWrg2e => llbExpert;

        public ContactsFrm()
        {
            InitializeComponent();
            pagingStrip.Items.Add(pageCountText);
        }

        // The first page of the list (pageTextBox: rows a page, countTextBox: the page), with the server's changes.
        private void OnFormLoad(object sender, EventArgs e)
        {
            currentUser = GetCurrentUser();
            filterText = BuildFilterText("");
            LoadContacts(true);
        }

        // Loads the page countTextBox names, as RunSearch does with its filter.
        private void LoadContacts(bool refresh)
        {
            if (loadWorker.IsBusy) { return; }
            pageIndex = ParseIntValue(countTextBox.Text);
            expectedLength = ParseIntValue(pageTextBox.Text);
            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            statusLabel.Text = GetLoadingText();
            contactsGrid.Enabled = false; toolStrip.Enabled = false;
            currentStatus = ACTION_QUERY;
            SetFormBusy(this, true);
            loadWorker.RunWorkerAsync(new object[] { currentUser, filterText, refresh });
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            if (pageIndex >= limit) { return; }
            countTextBox.Text = (pageIndex + 1).ToString();
            LoadContacts(false);
        }

        private void OnExitClick(object sender, EventArgs e) => Close();

        // Designer-wired; their bodies stand in no piece: they do nothing.
        private void OnCalculateClick(object sender, EventArgs e) { }
        private void OnUndoClick(object sender, EventArgs e) { }
        private void OnForwardClick(object sender, EventArgs e) { }
        private void OnHelpClick(object sender, EventArgs e) { }
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) { }
        private void OnContactsCurrentChanged(object sender, EventArgs e) { }

        // The worker stopped by the poll button: the dialog closes.
        private static void OnLoadWorkerDone(object form) => ((Form)form).Close();
        private void EnableControls(bool value)
        {
            contactsGrid.Enabled = value;
            toolStrip.Enabled = value;
            progressBar.Visible = !value;
            refreshTimer.Enabled = !value;
            SetFormBusy(this, !value);
        }
        private static void SetFormBusy(object form, bool value) => ((Form)form).UseWaitCursor = value;
        private static string GetUserName(object settings) => (string)GetLoginName(settings);
        private static object PostHttpRequest(object http, object url) => ((Zoos_Http.HttpHandler)http).GetUrl((string)url);
        private static Color GetInfoLabelForeColor() => Color.Blue;

        private static bool BSqgKOy1sfQouroXGpDG(object worker) => ((BackgroundWorker)worker).IsBusy;
        private static void PnpC6Fy1Em0bTOC9mr0F(object worker, object argument) => ((BackgroundWorker)worker).RunWorkerAsync(argument);
        private static void s3jgTayvXP1epct0Nxim(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        private static void PM8kvJyv8uZxgggurBC8(object timer, bool value) => ((Timer)timer).Enabled = value;
        private static void aYlYM3yvxX87gVVWTfsc(object control, bool value) => ((Control)control).Enabled = value;
        private static object xdB51ByD1NRiTO3ocgH9(string path) => path;
        private static bool k1lATPyBPUh78isqBLaI(object path) => System.IO.File.Exists((string)path);
        private static object Y1m8Cfy1jvZooMIyUcvY(string text, char[] separators) => text.Split(separators);
        private static object srPwTCy1YH59g1LIXB0Z(object control) => ((Control)control).Font;
        private static object FfMIdDy1v06uxyHs56yS(object font) => ((Font)font).Name;
        private static object qcPWDfy11EDdL95gT47k(string[] parts) => string.Concat(parts);
        private static void avcnCyyBv7xh2f6qCTPX(object form, object text) => ((Form)form).Text = (string)text;
        private static void DisposeComponent(object component) => ((IDisposable)component).Dispose();
        private static void CommitGridEdit(object grid, DataGridViewDataErrorContexts context) => ((DataGridView)grid).CommitEdit(context);

        // The count and page queries LoadDS runs, as the other version builds them (Frm_MyContacts.15's BuildScopeFilter and
        // BuildScopedQuery): an operator with neither k2 nor k26 rights sees only the contacts of the signed-in operator.
        // The SQL is hidden (no id in this class's lookup): markers, so the list does not load.
        private static string GetCurrentUser() => IsScoped() ? Hidden("ScopedCountQuery") + PublicData.loginuser + Hidden("ScopeEnd") : Hidden("CountQuery");
        private static string BuildFilterText(string condition) => IsScoped() ? Hidden("ScopedPageQuery") + PublicData.loginuser + Hidden("ScopeEnd") + condition : Hidden("PageQuery") + condition;
        private static bool IsScoped() => PublicData.CheckPurview(SetOperatorFrm.operatorkind.k2) == 0L
            && ((SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint & SetOperatorFrm.operatorkind.k26) == 0;

        // One page of the list, read as the other version's LoadDS (Frm_MyContacts.6) reads its page from the contacts
        // database: the page query with LIMIT/OFFSET into DataTable1 (columns in order), the categories and service types
        // into DataTable2/DataTable3, and unless countAll the row count and the number of pages.
        private static ContactsDS LoadDS(string countSql, string pageSql, bool countAll, int page, int perPage, ref int pages, ref int count)
        {
            ContactsDS ds = new ContactsDS();
            CopyKinds(CategoryTb, ds.DataTable2);
            CopyKinds(ServiceTypeTb, ds.DataTable3);
            try
            {
                BeginLocalDBWork();
                using (SQLiteConnection conn = new SQLiteConnection(Get_cnnStr(false)))
                using (SQLiteCommand cmd = new SQLiteCommand(pageSql + " LIMIT @limit OFFSET @offset", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@limit", perPage);
                    cmd.Parameters.AddWithValue("@offset", (page - 1) * perPage);
                    ReadRows(cmd, ds.DataTable1);
                    if (!countAll)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = countSql;
                        count = Convert.ToInt32(cmd.ExecuteScalar());
                        pages = count / perPage + (count % perPage != 0 ? 1 : 0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                EndLocalDBWork();
            }
            return ds;
        }

        // The rows of the export's query (the other version's ExportExcelDS), into DataTable1.
        private static ContactsDS ExportExcelDS(string sql)
        {
            ContactsDS ds = new ContactsDS();
            try
            {
                BeginLocalDBWork();
                using (SQLiteConnection conn = new SQLiteConnection(Get_cnnStr(false)))
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    conn.Open();
                    ReadRows(cmd, ds.DataTable1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                EndLocalDBWork();
            }
            return ds;
        }

        private static void ReadRows(SQLiteCommand cmd, DataTable table)
        {
            using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < Math.Min(table.Columns.Count, reader.FieldCount); i++)
                        row[i] = reader.GetValue(i);
                    table.Rows.Add(row);
                }
        }

        private static void CopyKinds(DataTable source, DataTable target)
        {
            foreach (DataRow row in source.Rows)
                target.Rows.Add(row[0], row[1]);
        }

        // The category and service-type edits ContactsEditFrm asks its owner for: worker jobs (.2 posts each and, on the
        // server's success code, changes the local table); a row is named by its categoryname in DataTable2 (categories)
        // or DataTable3 (service types), and goes by its categoryid.
        public void AddCategory(string name) => StartJob(GetResourceString(242412), new string[] { name, "" });
        public void EditCategory(string oldName, string newName) => StartJob(GetResourceString(242494), new string[] { FindKindId(contactsData.DataTable2, oldName), newName, "" });
        public void DeleteCategory(string name) => StartJob(GetResourceString(242580), FindKindId(contactsData.DataTable2, name));
        public void AddServiceType(string name) => StartJob(GetResourceString(145206), new string[] { name, "" });
        public void EditServiceType(string oldName, string newName) => StartJob(GetResourceString(145238), new string[] { FindKindId(contactsData.DataTable3, oldName), newName, "" });
        public void DeleteServiceType(string name) => StartJob(GetResourceString(145272), FindKindId(contactsData.DataTable3, name));
        private void StartJob(string status, object argument)
        {
            if (loadWorker.IsBusy) { return; }
            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            currentStatus = status;
            loadWorker.RunWorkerAsync(argument);
        }
        private static string FindKindId(DataTable table, string name)
        {
            foreach (DataRow row in table.Rows)
                if (row[1].ToString() == name) { return row[0].ToString(); }
            return "";
        }

        private static class ToolFun { internal static void ShowErrorMsg(string text) => MessageBox.Show(text); }
        private static class PublicMiscCls { internal static void SetWaitDialogVisable(Form form, bool value) => SetFormBusy(form, value); }
        private static class LogHelper { internal static void Debug(string text) => DebugLogger.debug(text); }
    }
}
