/*
 * Gives the RENTEVAN_RecordsSqlite form a set of static internal helpers, each of which makes
 * exactly one framework or application call and returns its result. The parameters are mostly
 * typed as object and cast inside the helper, so the concrete type is checked only at run time. A
 * wrong type throws InvalidCastException, and a null reference passes the cast but usually fails
 * at the member access. The helpers share no state, and any order they need comes from the APIs
 * they wrap. For example, a file dialog is set up first, then shown, then read, and the DOM
 * document is fetched before its selection or active element.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using SolteTro;
using SolteTro.LR.CustomMade;
using ICSharpCode.SharpZipLib.Zip;
using SolteTro.LR.Properties;


using System.Drawing;
using CRM.Manage.UC;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// MethodImplOptions.NoInlining keeps this helper and every one below as its own call
        /// frame, so the JIT never folds the body into the caller. This one returns
        /// AgentHost.ConfigStore.Fetch() boxed as object, and the caller casts it back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FetchConfigValue() => AgentHost.ConfigStore.Fetch();
        /// <summary>
        /// Returns whatever DataHelpers.AppInfo.LocalizedString423708 yields, unchanged. The same
        /// applies to every other LocalizedString helper below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FetchRecordSet() => DataHelpers.AppInfo.LocalizedString423708();
        /// <summary>
        /// Both objects must be strings at run time. A null prefix makes StartsWith throw
        /// ArgumentNullException. For example, ("Hello", "he", OrdinalIgnoreCase) gives true, while
        /// Ordinal gives false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object a, object b, global::System.StringComparison c) => ((string)a).StartsWith((string)b, c);
        /// <summary>
        /// Unlike most neighbours, this passes its four objects to CheckData.MakeChatHtml without
        /// casting them, so any conversion happens inside that method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildChatHtml(int kind, object a, object b, object c, object d) => CheckData.MakeChatHtml(kind, a, b, c, d);
        /// <summary>
        /// The argument must be a CultureInfo; anything else fails the cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCultureDisplayName(object a) => ((global::System.Globalization.CultureInfo)a).DisplayName;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadCachedRecords() => ApiFacade.SessionProvider.GetCachedRecords();
        /// <summary>
        /// The first argument must be a string[] array, not a List; timepm is passed through
        /// unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildSessionInfoHtml(object a, bool timepm, object b, object c, object d) => CheckData.MakeSessionInfoHtml((string[])a, timepm, (string)b, (string)c, (string)d);
        /// <summary>
        /// Returns -1 when the character is absent. For example, "a/b/c" with '/' gives 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindLastCharIndex(object a, char b) => ((string)a).LastIndexOf(b);
        /// <summary>
        /// Keeps only the characters before index b. Feeding it 3 from the example above turns
        /// "a/b/c" into "a/b". A -1 from a failed search makes Remove throw
        /// ArgumentOutOfRangeException, so the index has to be checked first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimFromIndex(object a, int b) => ((string)a).Remove(b);
        /// <summary>
        /// This overload casts the first argument to a single string. BuildTrackHtmlForList,
        /// further down, casts it to a string[] instead, and each cast picks a different
        /// MakeTrackHtml overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildTrackHtml(object a, System.DateTime thetime, System.DateTime thetime0, object b) => CheckData.MakeTrackHtml((string)a, thetime, thetime0, (string)b);
        /// <summary>
        /// Forwards the value uncast to CheckData.Check_DateTime, so any parsing rules are that
        /// method's own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ParseDateTimeValue(object a) => CheckData.Check_DateTime(a);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeJapText(object a) => JAP.JAPDecode((string)a);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildTrackHtmlForList(object a, System.DateTime thetime, System.DateTime thetime0, object b) => CheckData.MakeTrackHtml((string[])a, thetime, thetime0, (string)b);
        /// <summary>
        /// Returns null when no Tag was assigned to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a) => ((global::System.Windows.Forms.Control)a).Tag;
        /// <summary>
        /// The delegate must be an HtmlElementEventHandler. Calling this before
        /// AddElementClickHandler with the same element and delegate keeps one subscription instead
        /// of stacking duplicates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveElementClickHandler(object a, object b) => ((global::System.Windows.Forms.HtmlElement)a).Click -= (System.Windows.Forms.HtmlElementEventHandler)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddElementClickHandler(object a, object b) => ((global::System.Windows.Forms.HtmlElement)a).Click += (System.Windows.Forms.HtmlElementEventHandler)b;
        /// <summary>
        /// Uses HtmlElement's own equality operator rather than plain object reference equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreSameElement(object a, object b) => (global::System.Windows.Forms.HtmlElement)a == (global::System.Windows.Forms.HtmlElement)b;
        /// <summary>
        /// The result is the raw COM document. GetActiveElement and GetSelection cast their
        /// argument to mshtml.IHTMLDocument2, so they expect this value, not the HtmlDocument
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomDocument(object a) => ((global::System.Windows.Forms.HtmlDocument)a).DomDocument;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveElement(object a) => ((mshtml.IHTMLDocument2)a).activeElement;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOuterText(object a) => ((global::System.Windows.Forms.HtmlElement)a).OuterText;
        /// <summary>
        /// Starts the selected-text chain: the selection object goes to CreateTextRange, and that
        /// range goes to GetSelectedText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelection(object a) => ((mshtml.IHTMLDocument2)a).selection;
        /// <summary>
        /// createRange returns an untyped COM object. GetSelectedText converts it only when it is a
        /// text range; a control selection yields a different range type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateTextRange(object a) => ((mshtml.IHTMLSelectionObject)a).createRange();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedText(object a) => ((mshtml.IHTMLTxtRange)a).text;
        /// <summary>
        /// Expects the COM anchor interface, which is the element's underlying DOM object, not a
        /// System.Windows.Forms.HtmlElement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object a) => ((mshtml.IHTMLAnchorElement)a).href;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorName(object a) => ((mshtml.IHTMLAnchorElement)a).name;
        /// <summary>
        /// The parameterless ToLower uses the current culture. Under Turkish, "I" becomes a dotless
        /// ı rather than "i".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object a) => ((string)a).ToLower();
        /// <summary>
        /// Arguments are the command name, whether to show the command's own UI, and the command
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteDocumentCommand(object a, object b, bool c, object d) => ((global::System.Windows.Forms.HtmlDocument)a).ExecCommand((string)b, c, d);
        /// <summary>
        /// SendKeys.Send goes to the active window and needs a running message loop. The characters
        /// + ^ % ~ and brackets are key codes, so literal text must brace-escape them, as in "{+}".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendKeysText(object a) { global::System.Windows.Forms.SendKeys.Send((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadDefaultSetting() => DataHelpers.AppInfo.LocalizedString423868();
        /// <summary>
        /// Set the file name and filter before ShowCommonDialog, and read GetDialogFileName only
        /// after it returns OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object a, object b) => ((global::System.Windows.Forms.FileDialog)a).FileName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchExportFilter() => DataHelpers.AppInfo.LocalizedString423888();
        /// <summary>
        /// The filter uses alternating description|pattern pairs, as in "Text|*.txt|All|*.*". A
        /// malformed string makes the Filter setter throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object a, object b) => ((global::System.Windows.Forms.FileDialog)a).Filter = (string)b;
        /// <summary>
        /// Blocks until the user closes the dialog and returns the button that closed it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowCommonDialog(object a) => ((global::System.Windows.Forms.CommonDialog)a).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object a) => ((global::System.Windows.Forms.FileDialog)a).FileName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOuterHtml(object a) => ((global::System.Windows.Forms.HtmlElement)a).OuterHtml;
        /// <summary>
        /// Forwards the object uncast to Access.BrowserStartupHelper.CleanText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertForDisplay(object a) => Access.BrowserStartupHelper.CleanText(a);
        /// <summary>
        /// Returns the whole current document as one string, not just a selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentText(object a) => ((global::System.Windows.Forms.WebBrowser)a).DocumentText;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowBrowserPrintDialog(object a) => ((global::System.Windows.Forms.WebBrowser)a).ShowPrintDialog();
        /// <summary>
        /// SetDataObject without a copy flag leaves the data on the clipboard only while the
        /// application runs. The Clipboard class needs an STA thread and throws
        /// ThreadStateException otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClipboardData(object a) { global::System.Windows.Forms.Clipboard.SetDataObject(a); }
        /// <summary>
        /// The bool selects case-insensitive comparison, and the comparison is culture-sensitive.
        /// It returns a negative, zero or positive number; null sorts before every string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b, bool c) => string.Compare((string)a, (string)b, c);
        /// <summary>
        /// Returns null when no element has that id, so callers must check the result before using
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementById2(object a, object b) => ((global::System.Windows.Forms.HtmlDocument)a).GetElementById((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementInnerText(object a) => ((global::System.Windows.Forms.HtmlElement)a).InnerText;
        /// <summary>
        /// Runs the form modally and returns its DialogResult once it closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowFormDialog(object a) => ((global::System.Windows.Forms.Form)a).ShowDialog();
        /// <summary>
        /// Setting false cancels the browser's default action for the event, such as following a
        /// clicked link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventReturnValue(object a, bool b) => ((System.Windows.Forms.HtmlElementEventArgs)a).ReturnValue = b;
        /// <summary>
        /// Only raises CancellationPending; the worker must poll it itself. Throws
        /// InvalidOperationException if WorkerSupportsCancellation is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CancelWorkerAsync(object a) => ((global::System.ComponentModel.BackgroundWorker)a).CancelAsync();
        /// <summary>
        /// Pumps the queued window messages, which can re-enter event handlers of this form before
        /// the caller continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPendingEvents() { global::System.Windows.Forms.Application.DoEvents(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a) => ((System.Windows.Forms.Form)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadRecordFilter() => DataHelpers.AppInfo.LocalizedString423908();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCustomerVisitorName(object a, object b) => ((ChangeCname)a).VisitorName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCustomerVisitorNote(object a, object b) => ((ChangeCname)a).VisitorNote = (string)b;
        /// <summary>
        /// Chain: the Regex runs over the string, GetMatchCount sizes the loop, GetMatchAt takes
        /// indexes 0 through Count-1, and GetCaptureValue reads the text. For example, \d+ over
        /// "a12b345" gives a count of 2, and match 1 has the value "345".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MatchRegexes(object a, object b) => ((System.Text.RegularExpressions.Regex)a).Matches((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatchCount(object a) => ((System.Text.RegularExpressions.MatchCollection)a).Count;
        /// <summary>
        /// Returns -1 when the text is absent and 0 for an empty search string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object a, object b, global::System.StringComparison c) => ((string)a).IndexOf((string)b, (global::System.StringComparison)c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchAt(object a, int b) => ((System.Text.RegularExpressions.MatchCollection)a)[b];
        /// <summary>
        /// Accepts a Match or a Group, since both derive from Capture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object a) => ((System.Text.RegularExpressions.Capture)a).Value;
        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null, parses strings with the current
        /// culture, and throws FormatException on text it cannot read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.DateTime ConvertToDateTime(object a) => global::System.Convert.ToDateTime(a);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomerVisitorName(object a) => ((ChangeCname)a).VisitorName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomerVisitorNote(object a) => ((ChangeCname)a).VisitorNote;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadCustomerList() => DataHelpers.AppInfo.LocalizedString423928();
        /// <summary>
        /// Despite its name, this returns HistoryReports.ReportBuilder.GetRecordFields for the
        /// given number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedLabel(int a) => HistoryReports.ReportBuilder.GetRecordFields(a);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewVisitorName(object a, object b) => ((ViewNameNoteFrm)a).VisitorName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewVisitorNote(object a, object b) => ((ViewNameNoteFrm)a).VisitorNote = (string)b;
        /// <summary>
        /// Returns the bool from CustomMadeMethod.JudgeSiteId_RENTEVAN unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSiteIdValid() => SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_RENTEVAN();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatTypeId(object a) => ((ChatType)a).ChatTypeID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchRecordCount() => DataHelpers.AppInfo.LocalizedString422132();
        /// <summary>
        /// The argument must be a RENTEVAN_FrmScore; returns its Result_Mark as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResultMark(object a) => ((RENTEVAN_FrmScore)a).Result_Mark;
        /// <summary>
        /// Converting an int to decimal is exact, and the result is the form SetNumericValue takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(int a) => (decimal)a;
        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for values outside Minimum..Maximum.
        /// With Maximum 100, setting 150 throws instead of clamping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericValue(object a, decimal b) => ((global::System.Windows.Forms.NumericUpDown)a).Value = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetNumericValue(object a) => ((global::System.Windows.Forms.NumericUpDown)a).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadStartDate() => DataHelpers.AppInfo.LocalizedString423948();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadEndDate() => DataHelpers.AppInfo.LocalizedString423968();
        /// <summary>
        /// The first argument is the owner window, cast to IWin32Window; g chooses the default
        /// button. Returns the button the user pressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowMessageBox(object a, object b, object c, global::System.Windows.Forms.MessageBoxButtons d, global::System.Windows.Forms.MessageBoxIcon e, global::System.Windows.Forms.MessageBoxDefaultButton g) => global::System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)a, (string)b, (string)c, d, e, g);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadStatusFilter() => DataHelpers.AppInfo.LocalizedString423988();
        /// <summary>
        /// RowIndex is -1 when the column header is clicked, so callers must test it before
        /// indexing rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellRowIndex(object a) => ((System.Windows.Forms.DataGridViewCellEventArgs)a).RowIndex;
        /// <summary>
        /// ColumnIndex is -1 for the row header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellColumnIndex(object a) => ((System.Windows.Forms.DataGridViewCellEventArgs)a).ColumnIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadRecordTypes() => CacheServices.CacheHelper.GetRecordTypes();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSettingsStatName(object a, object b) => ((Settings)a).Statname = (string)b;
        /// <summary>
        /// Together with SetSplitterDistance, this can size panes. For example, half of a client
        /// width of 800 gives a distance of 400. A distance outside the allowed panel range throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Size GetClientSize(object a) => ((global::System.Windows.Forms.Form)a).ClientSize;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object a, int b) => ((global::System.Windows.Forms.SplitContainer)a).SplitterDistance = b;
        /// <summary>
        /// Raises the item's Click handlers as if the user had clicked it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformToolItemClick(object a) => ((global::System.Windows.Forms.ToolStripItem)a).PerformClick();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingRowIndex(object a) => ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)a).RowIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingColumnIndex(object a) => ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        /// <summary>
        /// Inside a Binding Format or Parse handler, Value holds the value being converted.
        /// Assigning it through SetConvertValue replaces the result the binding uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConvertValue(object a) => ((System.Windows.Forms.ConvertEventArgs)a).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetConvertValue(object a, object b) => ((System.Windows.Forms.ConvertEventArgs)a).Value = b;
        /// <summary>
        /// Looks a cell up by column name and throws ArgumentException when no column has that
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object a, object b) => ((global::System.Windows.Forms.DataGridViewCellCollection)a)[(string)b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.DateTime ToLocalDateTime(global::System.DateTime t) => CheckData.local_DateTime(t);
        /// <summary>
        /// Changes made to this style during CellFormatting apply only to the cell being formatted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattingCellStyle(object a) => ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)a).CellStyle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetBlueColor() => global::System.Drawing.Color.Blue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object a, global::System.Drawing.Color b) => ((global::System.Windows.Forms.DataGridViewCellStyle)a).ForeColor = b;
        /// <summary>
        /// Font objects are immutable, so a bold or other variant must be built as a new Font and
        /// assigned back through SetCellStyleFont.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellStyleFont(object a) => ((global::System.Windows.Forms.DataGridViewCellStyle)a).Font;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleFont(object a, object b) => ((global::System.Windows.Forms.DataGridViewCellStyle)a).Font = (global::System.Drawing.Font)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor() => Color.Black;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadRecordSource() => DataHelpers.AppInfo.LocalizedString422594();
        /// <summary>
        /// FormattedValue is the display form after formatting, not the raw cell value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattedCellValue(object a) => ((global::System.Windows.Forms.DataGridViewCell)a).FormattedValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHandCursor() => global::System.Windows.Forms.Cursors.Hand;
        /// <summary>
        /// Removes c characters starting at b. For example, "abcdef" with (1, 3) gives "aef". b
        /// plus c beyond the length throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveTextRange(object a, int b, int c) => ((string)a).Remove(b, c);
        /// <summary>
        /// This and the setters below require a UCClientInFoMainPage and a string or null value;
        /// any other value type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStayTime(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).StayTime = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSearchKey(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).SearchKey = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRefer(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).Refer = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUd(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).UD = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstUrl(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).FirstUrl = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstVtime(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).FirstVtime = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBdBuyKey(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).BdBuyKey = (string)b;
        /// <summary>
        /// Writes the control's property spelled BdSearcgKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBdSearchKey(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).BdSearcgKey = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentVtime(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).CurrentVtime = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIp(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).IP = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisitorLocation(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).VisitorLocation = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInitialOperator(object a, object b) => ((CRM.Manage.UC.UCClientInFoMainPage)a).InitialOperator = (string)b;
        /// <summary>
        /// Unlike the string setters above, this takes a plain bool, so no cast applies to the
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsMain(object a, bool value) => ((CRM.Manage.UC.UCClientInFoMainPage)a).IsMain = value;
    }
}
