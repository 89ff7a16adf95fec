// SendNoteFrm's parts that its pieces use and no piece holds, written from their callers: the constructor, the
// request state, the report browser's menu and page handlers its designer part wires, and the helper wrappers
// (the obfuscated names are read from their calls). The note fields, the request names and the dialog's labels
// and messages are hidden strings in the code: the wrappers that return them give markers.
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SendNoteFrm
    {
        private IContainer components;
        /// <summary>The request the worker runs: the note list or the sending of a note.</summary>
        private string requestType = "";
        private double progressValue;

        public SendNoteFrm()
        {
            InitializeComponents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Puts the report waiting in the browser's Tag into its page, and lets a click on a link open it.</summary>
        private void OnReportDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            object body = GetHtmlDocumentBody(GetBrowserDocument(reportBrowser));
            if (body == null) return;
            if (GetControlTag(reportBrowser) != null)
            {
                SetHtmlElementInnerHtml(body, GetControlTag(reportBrowser).ToString());
                SetControlTag(reportBrowser, null);
            }
            RemoveHtmlElementClick(body, new HtmlElementEventHandler(OnReportBodyClick));
            AddHtmlElementClick(body, new HtmlElementEventHandler(OnReportBodyClick));
        }

        private void OnReportBodyClick(object sender, HtmlElementEventArgs e)
        {
            string href = ActiveLink();
            if (string.IsNullOrEmpty(href)) return;
            System.Diagnostics.Process.Start(href);
            SetHtmlEventReturnValue(e, false);
        }

        /// <summary>The address of the link that has the focus in the report, or null.</summary>
        private string ActiveLink()
        {
            object dom = GetHtmlDocumentDomDocument(GetBrowserDocument(reportBrowser));
            object anchor = dom is mshtml.IHTMLDocument2 ? GetActiveElement(dom) as mshtml.IHTMLAnchorElement : null;
            return anchor == null ? null : (string)GetAnchorHref(anchor);
        }

        private string SelectedText()
        {
            object dom = GetHtmlDocumentDomDocument(GetBrowserDocument(reportBrowser));
            return dom is mshtml.IHTMLDocument2 ? GetTextRangeText(CreateSelectionRange(GetDocumentSelection(dom))) as string : null;
        }

        /// <summary>The menu offers copy and select all on a page with text, and the link items on a link.</summary>
        private void OnBrowserMenuOpening(object sender, CancelEventArgs e)
        {
            object body = GetBrowserDocument(reportBrowser) == null ? null : GetHtmlDocumentBody(GetBrowserDocument(reportBrowser));
            if (body == null)
            {
                SetCancelEventArgsCancel(e, true);
                return;
            }
            string text = (string)GetHtmlElementOuterText(body);
            string selected = SelectedText();
            SetItemEnabled(menuItem1, !IsStringNullOrEmpty(selected));
            SetItemEnabled(menuItem2, !IsStringNullOrEmpty(text) && AreStringsDifferent(selected, text));
            SetItemEnabled(menuItem3, !IsStringNullOrEmpty(text));
            SetItemEnabled(menuItem4, !IsStringNullOrEmpty(text));
            bool isLink = !string.IsNullOrEmpty(ActiveLink());
            SetItemEnabled(menuItem5, isLink);
            SetItemEnabled(menuItem6, isLink);
        }

        /// <summary>Copy.</summary>
        private void OnMenuItem1Click(object sender, EventArgs e) => ExecDocumentCommand(GetBrowserDocument(reportBrowser), "Copy", false, null);

        /// <summary>Select all.</summary>
        private void OnMenuItem2Click(object sender, EventArgs e) => ExecDocumentCommand(GetBrowserDocument(reportBrowser), "SelectAll", false, null);

        /// <summary>Save the report as a web page.</summary>
        private void OnMenuItem3Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                SetFileDialogFilter(dialog, "html|*.html");
                if (ShowCommonDialog(dialog) != DialogResult.OK) return;
                object writer = CreateTextFile(GetFileDialogFileName(dialog));
                WriteText(writer, GetBrowserDocumentText(reportBrowser));
                CloseWriter(writer);
            }
        }

        /// <summary>Print.</summary>
        private void OnMenuItem4Click(object sender, EventArgs e) => ShowBrowserPrintDialog(reportBrowser);

        /// <summary>Copy the link's address.</summary>
        private void OnMenuItem5Click(object sender, EventArgs e)
        {
            string href = ActiveLink();
            if (!string.IsNullOrEmpty(href)) SetClipboardData(href);
        }

        /// <summary>Open the link.</summary>
        private void OnMenuItem6Click(object sender, EventArgs e)
        {
            string href = ActiveLink();
            if (!string.IsNullOrEmpty(href)) System.Diagnostics.Process.Start(href);
        }

        /// <summary>The report is kept in the browser's Tag and put into a fresh page (see OnReportDocumentCompleted).</summary>
        private void d7p3uZDw6Qi(string html)
        {
            SetControlTag(reportBrowser, html);
            SetBrowserDocumentText(reportBrowser, "<html><body></body></html>");
        }

        private void RefreshNoteView() => bindingSource.ResetBindings(false);

        private static void ReportServerResponse(object result) => WriteLog(ConcatTwoStrings(LookupString(797734), CheckString(result)));

        // Request wrappers.
        internal static void SetContentType(object http, int mode) => ((Zoos_Http.HttpHandler)http).PostMode = mode;
        internal static void SetEncryption(object http, bool value) => ((Zoos_Http.HttpHandler)http).KeepAlive = value;
        internal static void AddParameter(object http, object key, object value) => ((Zoos_Http.HttpHandler)http).AddPostKey((string)key, (string)value);
        internal static object SendRequest(object http, object url) => ((Zoos_Http.HttpHandler)http).GetUrlStream((string)url);
        internal static object BuildUrl(object server, object path, object language) => string.Concat(server, path, language);
        internal static object GetLanguage() => Properties.Settings.Default.lng;
        internal static bool HasError(object http) => ((Zoos_Http.HttpHandler)http).Error;
        internal static object GetErrorMessage(object http) => ((Zoos_Http.HttpHandler)http).ErrorMsg;
        internal static object GetResponseData(object http) => ((Zoos_Http.HttpHandler)http).ResponseXml;
        internal static object GetResponseField(object xml, object name) => Zoos_Http.HttpHandler.ReadElementVal((string)xml, (string)name);
        internal static object CopyToMemoryStream(object http, object reader, bool noZip) => ((Zoos_Http.HttpHandler)http).jieya_Stream((StreamReader)reader, noZip);
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;
        internal static object ReadNextLine(object reader) => ((TextReader)reader).ReadLine();
        internal static void CloseStream(object stream) => ((Stream)stream).Close();
        internal static void CloseReader(object reader) => ((TextReader)reader).Close();
        internal static object ToText(object text) => HttpUtility.UrlDecode((string)text);
        internal static long ToInt64Value(object text) => CheckData.Check_Long(text);

        // Note table wrappers.
        internal static object GetNoteTable(object ds) => ((OperatorNoteDS)ds).Tables["OperatorNote"];
        internal static object GetTableRows(object table) => ((DataTable)table).Rows;
        internal static object CreateRow(object table) => ((DataTable)table).NewRow();
        internal static void AddRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;
        internal static void AcceptNoteChanges(object ds) => ((DataSet)ds).AcceptChanges();
        internal static void ClearNotes(object ds) => ((DataSet)ds).Clear();
        internal static void MergeNotes(object target, object source) => ((DataSet)target).Merge((DataSet)source);
        internal static void ReleaseNotes(object ds) => ((IDisposable)ds).Dispose();
        internal static void iKdEOmVQBKODN2WYAYFc(object rowView) => ((DataRowView)rowView).Delete();

        // Worker wrappers.
        internal static object GetWorkerArgument(object args) => ((DoWorkEventArgs)args).Argument;
        internal static void SetWorkResult(object args, object result) => ((DoWorkEventArgs)args).Result = result;
        internal static object GetWorkResult(object args) => ((RunWorkerCompletedEventArgs)args).Result;
        internal static object GetWorkError(object args) => ((AsyncCompletedEventArgs)args).Error;
        internal static bool IsWorkCancelled(object args) => ((AsyncCompletedEventArgs)args).Cancelled;
        internal static bool IsCancellationPending(object worker) => ((BackgroundWorker)worker).CancellationPending;
        internal static int GetProgressPercentage(object args) => ((ProgressChangedEventArgs)args).ProgressPercentage;
        internal static void IeDjdlVQYtKOVYFdXNvC(object worker, object argument) => ((BackgroundWorker)worker).RunWorkerAsync(argument);
        internal static bool l61ZE0VQUiAhvw3fN64k(object worker) => ((BackgroundWorker)worker).IsBusy;
        internal static void V7tkIfVQOVnlWRN8UPDY(object worker) => ((BackgroundWorker)worker).CancelAsync();
        internal static void GOasSOVQrJXDVCkyaOWv() => Application.DoEvents();

        // Control wrappers.
        internal static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        internal static void NSy7gMVj5rVDCLZheToW(object control, bool value) => ((Control)control).Enabled = value;
        internal static void SetStatusText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static void OCBH7QVjucM3OR2yRjZn(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static int GetProgressValue(object bar) => ((ToolStripProgressBar)bar).Value;
        internal static void SetProgressValue(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        internal static void H7tFQRVjVscIDPTMjdHK(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        internal static void SetProgressVisible(object bar, bool value) => ((ToolStripItem)bar).Visible = value;
        internal static void iZMvPHVj2wnYtWM4dymy(object bar, bool value) => ((ToolStripItem)bar).Visible = value;
        internal static int ToProgressInt(double value) => (int)value;
        internal static bool IsTimerEnabled(object timer) => ((Timer)timer).Enabled;
        internal static void SetTimerEnabled(object timer, bool value) => ((Timer)timer).Enabled = value;
        internal static void YSWSksVjA8g7UyFiOEGh(object timer, bool value) => ((Timer)timer).Enabled = value;
        internal static DateTime gUGsagVQp76kbWqVrd5x(object picker) => ((DateTimePicker)picker).Value;
        internal static void hQX87IVQS8dmEmFfCokq(object button) => ((Button)button).PerformClick();
        internal static void wa1qvMVQ9IuSSJpGhsso(object form) => ((Form)form).Close();
        internal static DialogResult i4OIWXVQDY0JlvXcSHp9(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        internal static void ShowMessage(object text) => MessageBox.Show((string)text);
        internal static int NjM4EAVQZ0HT5tEKiLXJ(object args) => ((DataGridViewCellMouseEventArgs)args).RowIndex;
        internal static void zLet9BVQtgyX1EjHEnCi(object binding, int position) => ((BindingSource)binding).Position = position;
        internal static object GetColumnAt(object columns, int index) => ((DataGridViewColumnCollection)columns)[index];
        internal static object GetColumnName(object column) => ((DataGridViewColumn)column).Name;
        internal static int GetFormattingColumnIndex(object args) => ((DataGridViewCellFormattingEventArgs)args).ColumnIndex;
        internal static object GetFormattedValue(object args) => ((DataGridViewCellFormattingEventArgs)args).Value ?? "";
        internal static void SetFormattedValue(object args, object value) => ((DataGridViewCellFormattingEventArgs)args).Value = value;

        // Text wrappers.
        internal static void DDZiFuVQj7oCBsS6gIXT(object builder, object text) => ((StringBuilder)builder).Append(text);
        internal static object QFrZUuVjvqcM1MskuUpj(object first, object second, object third) => string.Concat(first, second, third);
        internal static object FyIoT5VQmGDVnGZiZKlT(object parts) => string.Concat((object[])parts);
        internal static bool nPE9jCVQkUVWoHt3tBOk(object left, object right) => (string)left == (string)right;
        internal static bool R2ur2ZVjpCHS7Wpi1D2r(object left, object right) => (string)left == (string)right;
        internal static bool StringEquals(object left, object right) => (string)left == (string)right;
        internal static string CheckString(object value) => value == null ? "" : value.ToString();
        /// <summary>The plain text of a note's HTML, for the grid.</summary>
        internal static object ConvertDisplayText(object html) => HttpUtility.HtmlDecode(Regex.Replace((string)html, "<[^>]*>", ""));
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
        internal static void WriteLog(object text) => DebugLogger.debug((string)text);

        // The dialog's labels and messages: hidden strings in the code, markers here.
        private static string Hidden(string name) => "[str:SendNoteFrm." + name + "]";
        internal static object lToKYhVQQhDvShQ1bC4r() => Hidden(nameof(lToKYhVQQhDvShQ1bC4r));
        internal static object O4PtEVVQeIRX8Hej0RrN() => Hidden(nameof(O4PtEVVQeIRX8Hej0RrN));
        internal static object wO4D5LVQfxFnuLJBlaOG() => Hidden(nameof(wO4D5LVQfxFnuLJBlaOG));
        internal static object yxHwgWVQVqIoufcI10A4() => Hidden(nameof(yxHwgWVQVqIoufcI10A4));
        internal static object EdbPOiVQw99ny6JNn6Fa() => Hidden(nameof(EdbPOiVQw99ny6JNn6Fa));
        internal static object agyr2oVQIyshqDqwhOqB() => Hidden(nameof(agyr2oVQIyshqDqwhOqB));
        internal static object z4IE8SVQTJdTjBuWvZP0() => Hidden(nameof(z4IE8SVQTJdTjBuWvZP0));
        internal static object DJPZGjVQlfKQ7UbsD1yo() => Hidden(nameof(DJPZGjVQlfKQ7UbsD1yo));
        internal static object KlgGgZVQP1HM6aIPqCWq() => Hidden(nameof(KlgGgZVQP1HM6aIPqCWq));
        internal static object tFcv8DVQ4J0N295KJnPP() => Hidden(nameof(tFcv8DVQ4J0N295KJnPP));
        internal static object rfRf2fVQvcuOQBgj8epw() => Hidden(nameof(rfRf2fVQvcuOQBgj8epw));
        internal static object eHnjgCVQ1yHTsOUR0gZN() => Hidden(nameof(eHnjgCVQ1yHTsOUR0gZN));
        internal static object GetCompletedStatusText() => Hidden(nameof(GetCompletedStatusText));
        internal static object GetRequestFailedText() => Hidden(nameof(GetRequestFailedText));
        internal static object GetSendOkText() => Hidden(nameof(GetSendOkText));
        internal static object GetSendFailedText() => Hidden(nameof(GetSendFailedText));
        internal static object GetNoDataText() => Hidden(nameof(GetNoDataText));
    }
}
