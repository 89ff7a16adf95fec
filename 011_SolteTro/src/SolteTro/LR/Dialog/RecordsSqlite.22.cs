/*
 * Static helpers that take and return plain object, cast each argument to one concrete type and
 * forward to a single member of Windows Forms, the WebBrowser HTML document, the mshtml COM
 * interfaces, Regex, string, or an application singleton such as AppTools.Current,
 * TextTable.Current or CheckData. They keep no state, so each result is whatever the wrapped call
 * returns. Because the parameters are typed object, a caller passing the wrong type gets an
 * InvalidCastException only at run time. Casting null to a reference type succeeds, so null
 * reaches the wrapped member unchanged.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using mshtml;

#endregion

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : System.Windows.Forms.Form
    {
        /// <summary>
        /// The item must be a HistoryItem and the value a string or null; the cid, cname and
        /// adminnote setters all follow this pattern.
        /// </summary>
        internal static void SetItemCid(object item, object value) => ((HistoryItem)item).cid = (string)value;

        internal static void SetItemCname(object item, object value) => ((HistoryItem)item).cname = (string)value;

        internal static void SetItemAdminNote(object item, object value) => ((HistoryItem)item).adminnote = (string)value;

        internal static object GetItemCid(object item) => ((HistoryItem)item).cid;

        /// <summary>
        /// Forwards the time window and all three values to AppTools.Current.MatchesRange. The
        /// bySource, byId and byKey variants below differ only in how many values they pass and
        /// which matcher receives them.
        /// </summary>
        internal static bool CheckRange(DateTime beginTime, DateTime endTime, object first, object second, object third)
        {
            return AppTools.Current.MatchesRange(beginTime, endTime, first, second, third);
        }

        /// <summary>
        /// Convert.ToInt32 on a string returns 0 for null but throws FormatException for text such
        /// as "abc" and OverflowException for values past Int32 range.
        /// </summary>
        internal static int ToInt32Value(object value)
        {
            return Convert.ToInt32((string)value);
        }

        /// <summary>
        /// Each GetTextNN helper returns the matching TextTable.Current member as object and adds
        /// nothing to it.
        /// </summary>
        internal static object GetText01()
        {
            return TextTable.Current.Text01();
        }

        internal static bool CheckRangeBySource(DateTime beginTime, DateTime endTime, object first, object second)
        {
            return AppTools.Current.MatchesRangeBySource(beginTime, endTime, first, second);
        }

        internal static object GetText02()
        {
            return TextTable.Current.Text02();
        }

        internal static bool CheckRangeById(DateTime beginTime, DateTime endTime, object first, object second)
        {
            return AppTools.Current.MatchesRangeById(beginTime, endTime, first, second);
        }

        internal static object GetText03()
        {
            return TextTable.Current.Text03();
        }

        internal static void RunCommand(object value)
        {
            CommandRunner.Current.Run(value);
        }

        internal static bool CheckRangeByKey(DateTime beginTime, DateTime endTime, object key)
        {
            return AppTools.Current.MatchesRangeByKey(beginTime, endTime, key);
        }

        internal static object GetText04()
        {
            return TextTable.Current.Text04();
        }

        /// <summary>
        /// Returns the Process that Process.Start creates, boxed as object, so callers must cast it
        /// back to use it.
        /// </summary>
        internal static object StartProcess(object fileName)
        {
            return Process.Start((string)fileName);
        }

        internal static object GetText05()
        {
            return TextTable.Current.Text05();
        }

        internal static object GetText06()
        {
            return TextTable.Current.Text06();
        }

        /// <summary>
        /// Works only on a SolteTro.LR.feydj.Historyfeydj instance and calls its initComboBox1.
        /// </summary>
        internal static void InitHistoryComboBox(object form) => ((SolteTro.LR.feydj.Historyfeydj)form).initComboBox1();

        internal static bool FocusControl(object control) => ((Control)control).Focus();

        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        internal static void SetControlCursor(object control, object cursor) => ((Control)control).Cursor = (Cursor)cursor;

        internal static object GetText07()
        {
            return TextTable.Current.Text07();
        }

        internal static object GetToolStripItemText(object item) => ((ToolStripItem)item).Text;

        /// <summary>
        /// The sort string uses BindingSource syntax, for example "Name ASC" or "Name DESC".
        /// SetBindingSort below writes it back.
        /// </summary>
        internal static object GetBindingSort(object source) => ((BindingSource)source).Sort;

        internal static object GetText08()
        {
            return TextTable.Current.Text08();
        }

        internal static object GetText09()
        {
            return TextTable.Current.Text09();
        }

        internal static object GetText10()
        {
            return TextTable.Current.Text10();
        }

        /// <summary>
        /// DataGridView.SortedColumn is null while the grid has no sort, so callers should test for
        /// null before using the result.
        /// </summary>
        internal static object GetSortedColumn(object grid) => ((DataGridView)grid).SortedColumn;

        internal static void SetBindingSort(object source, object sort) => ((BindingSource)source).Sort = (string)sort;

        internal static object GetBrowserDocument(object browser) => ((WebBrowser)browser).Document;

        internal static object GetDocumentBody(object document) => ((HtmlDocument)document).Body;

        /// <summary>
        /// Both arguments are cast to HtmlElement, so this uses HtmlElement's own equality operator
        /// rather than object reference identity. ElementsEqual below works the same way.
        /// </summary>
        internal static bool ElementsDiffer(object left, object right)
        {
            return (HtmlElement)left != (HtmlElement)right;
        }

        internal static object GetInnerHtml(object element) => ((HtmlElement)element).InnerHtml;

        /// <summary>
        /// The options are passed straight to Regex.Replace. An invalid pattern throws
        /// ArgumentException.
        /// </summary>
        internal static object RegexReplace(object input, object pattern, object replacement, RegexOptions options)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        /// <summary>
        /// Hands the markup to CheckData.ReplaceHtmlOnerror and returns its string unchanged.
        /// </summary>
        internal static object StripOnerror(object html)
        {
            return CheckData.ReplaceHtmlOnerror((string)html);
        }

        internal static void SetInnerHtml(object element, object html) => ((HtmlElement)element).InnerHtml = (string)html;

        /// <summary>
        /// Returns the Rectangle by value, so changing it has no effect on the element; scrolling
        /// goes through SetScrollTop.
        /// </summary>
        internal static Rectangle GetScrollRectangle(object element) => ((HtmlElement)element).ScrollRectangle;

        internal static void SetScrollTop(object element, int value) => ((HtmlElement)element).ScrollTop = value;

        internal static void SetControlTag(object control, object tag) => ((Control)control).Tag = tag;

        internal static int GetCellRowIndex(object args) => ((DataGridViewCellMouseEventArgs)args).RowIndex;

        /// <summary>
        /// The HistoryReplay setters below each assign one property (BeginTime, EndTime, CID, SID,
        /// YiAiTao) and do no checking of their own.
        /// </summary>
        internal static void SetReplayBeginTime(object replay, DateTime value) => ((HistoryReplay)replay).BeginTime = value;

        internal static void SetReplayEndTime(object replay, DateTime value) => ((HistoryReplay)replay).EndTime = value;

        internal static void SetReplayCid(object replay, object value) => ((HistoryReplay)replay).CID = (string)value;

        internal static void SetReplaySid(object replay, object value) => ((HistoryReplay)replay).SID = (string)value;

        internal static void SetReplayYiAiTao(object replay, object value) => ((HistoryReplay)replay).YiAiTao = (string)value;

        internal static bool IsControlEnabled(object control) => ((Control)control).Enabled;

        internal static object GetSettingValue()
        {
            return AppSettings.Current.GetValue();
        }

        internal static object GetText11()
        {
            return TextTable.Current.Text11();
        }

        internal static bool TextStartsWith(object text, object prefix, StringComparison comparison) => ((string)text).StartsWith((string)prefix, comparison);

        internal static object DecodeUrl(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// Unlike most helpers here, this one does not cast: the kind and all four values go to
        /// CheckData.MakeChatHtml as they arrive.
        /// </summary>
        internal static object MakeChatHtml(int kind, object first, object second, object third, object fourth)
        {
            return CheckData.MakeChatHtml(kind, first, second, third, fourth);
        }

        internal static object GetCultureDisplayName(object culture) => ((CultureInfo)culture).DisplayName;

        internal static object GetCurrentCulture()
        {
            return LanguageSettings.Current.GetCulture();
        }

        /// <summary>
        /// The infos argument must have runtime type string[]. An object[] that holds strings still
        /// fails the cast.
        /// </summary>
        internal static object MakeSessionInfoHtml(object infos, bool timepm, object first, object second)
        {
            return CheckData.MakeSessionInfoHtml((string[])infos, timepm, (string)first, (string)second);
        }

        /// <summary>
        /// Returns -1 when the character is absent. Passing -1 on to RemoveFrom throws
        /// ArgumentOutOfRangeException. Example: "a.b.c" gives 3, and RemoveFrom("a.b.c", 3) gives
        /// "a.b".
        /// </summary>
        internal static int LastIndexOfChar(object text, char value) => ((string)text).LastIndexOf(value);

        internal static int GetTextLength(object text) => ((string)text).Length;

        internal static object RemoveFrom(object text, int startIndex) => ((string)text).Remove(startIndex);

        /// <summary>
        /// The cast to string picks the single-track overload of CheckData.MakeTrackHtml.
        /// MakeTrackHtmlFromLines casts to string[] and so calls the array overload.
        /// </summary>
        internal static object MakeTrackHtml(object track, DateTime thetime, DateTime thetime0)
        {
            return CheckData.MakeTrackHtml((string)track, thetime, thetime0);
        }

        /// <summary>
        /// Passes the raw object to CheckData.Check_DateTime without casting, so any input type is
        /// accepted here.
        /// </summary>
        internal static DateTime CheckDateTime(object value)
        {
            return CheckData.Check_DateTime(value);
        }

        /// <summary>
        /// Casts to string and returns whatever JAP.JAPDecode produces.
        /// </summary>
        internal static object DecodeJap(object text)
        {
            return JAP.JAPDecode((string)text);
        }

        internal static object MakeTrackHtmlFromLines(object tracks, DateTime thetime, DateTime thetime0)
        {
            return CheckData.MakeTrackHtml((string[])tracks, thetime, thetime0);
        }

        internal static object GetControlTag(object control) => ((Control)control).Tag;

        /// <summary>
        /// Adds a handler each time it is called, so calling it twice for one element runs the
        /// handler twice per click.
        /// </summary>
        internal static void AddElementClick(object element, object handler) => ((HtmlElement)element).Click += (HtmlElementEventHandler)handler;

        internal static bool ElementsEqual(object left, object right)
        {
            return (HtmlElement)left == (HtmlElement)right;
        }

        /// <summary>
        /// The DomDocument is a COM object. GetActiveElement and GetSelection cast it to
        /// IHTMLDocument2, and CreateSelectionRange and GetRangeText continue from there, so the
        /// types line up into a chain from document to selected text.
        /// </summary>
        internal static object GetDomDocument(object document) => ((HtmlDocument)document).DomDocument;

        internal static object GetActiveElement(object document) => ((IHTMLDocument2)document).activeElement;

        internal static object GetOuterText(object element) => ((HtmlElement)element).OuterText;

        internal static object GetSelection(object document) => ((IHTMLDocument2)document).selection;

        internal static object CreateSelectionRange(object selection) => ((IHTMLSelectionObject)selection).createRange();

        internal static object GetRangeText(object range) => ((IHTMLTxtRange)range).text;

        /// <summary>
        /// HtmlDocument.ExecCommand runs the named editing command on the page, for example "Copy"
        /// with showUI false and a null value.
        /// </summary>
        internal static void ExecDocumentCommand(object document, object command, bool showUI, object value) => ((HtmlDocument)document).ExecCommand((string)command, showUI, value);

        /// <summary>
        /// SendKeys.Send sends the keystrokes to the active application, and it needs a running
        /// message loop.
        /// </summary>
        internal static void SendKeysText(object keys)
        {
            SendKeys.Send((string)keys);
        }

        internal static object GetText12()
        {
            return TextTable.Current.Text12();
        }

        /// <summary>
        /// Together with SetDialogFilter, ShowCommonDialog and GetDialogFileName, this covers a
        /// file-dialog round trip. The file name is read back only after the dialog has been shown.
        /// </summary>
        internal static void SetDialogFileName(object dialog, object fileName) => ((FileDialog)dialog).FileName = (string)fileName;

        internal static object GetText13()
        {
            return TextTable.Current.Text13();
        }

        internal static void SetDialogFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;

        internal static DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();

        internal static object GetDialogFileName(object dialog) => ((FileDialog)dialog).FileName;

        internal static object GetOuterHtml(object element) => ((HtmlElement)element).OuterHtml;

        internal static object GetDocumentText(object browser) => ((WebBrowser)browser).DocumentText;

        internal static void ShowBrowserPrintDialog(object browser) => ((WebBrowser)browser).ShowPrintDialog();

        /// <summary>
        /// Casts to the mshtml IHTMLAnchorElement interface, so the argument must be the COM DOM
        /// node rather than a Windows Forms HtmlElement.
        /// </summary>
        internal static object GetAnchorHref(object anchor) => ((IHTMLAnchorElement)anchor).href;

        /// <summary>
        /// The clipboard requires a single-threaded apartment thread, and it throws
        /// ThreadStateException when that is not the case.
        /// </summary>
        internal static void CopyToClipboard(object data)
        {
            Clipboard.SetDataObject(data);
        }

        internal static object GetAnchorName(object anchor) => ((IHTMLAnchorElement)anchor).name;

        /// <summary>
        /// The comparison is culture-sensitive and returns a negative number, zero or a positive
        /// number. For example, "abc" against "ABC" with ignoreCase true gives 0.
        /// </summary>
        internal static int CompareText(object left, object right, bool ignoreCase)
        {
            return string.Compare((string)left, (string)right, ignoreCase);
        }

        /// <summary>
        /// HtmlDocument.GetElementById returns null when no element has that id.
        /// </summary>
        internal static object GetElementById(object document, object id) => ((HtmlDocument)document).GetElementById((string)id);

        internal static object GetInnerText(object element) => ((HtmlElement)element).InnerText;

        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        /// <summary>
        /// Setting ReturnValue to false cancels the default browser action for the event, such as
        /// following a link.
        /// </summary>
        internal static void SetEventReturnValue(object args, bool value) => ((HtmlElementEventArgs)args).ReturnValue = value;

        /// <summary>
        /// CancelAsync only raises CancellationPending. The worker must poll that flag, and it
        /// throws InvalidOperationException unless WorkerSupportsCancellation is true.
        /// </summary>
        internal static void CancelWorker(object worker) => ((BackgroundWorker)worker).CancelAsync();

        /// <summary>
        /// Processes queued window messages, so event handlers can run re-entrantly before this
        /// call returns.
        /// </summary>
        internal static void DoEvents()
        {
            Application.DoEvents();
        }

        internal static void CloseForm(object form) => ((Form)form).Close();

        internal static object GetText14()
        {
            return TextTable.Current.Text14();
        }

        /// <summary>
        /// Indexes the row by column name. A column that does not exist throws, and a database null
        /// comes back as DBNull.Value rather than null.
        /// </summary>
        internal static object GetRowViewValue(object row, object column) => ((DataRowView)row)[(string)column];

        internal static void SetChangeVisitorName(object change, object value) => ((ChangeCname)change).VisitorName = (string)value;

        internal static void SetChangeVisitorNote(object change, object value) => ((ChangeCname)change).VisitorNote = (string)value;

        internal static object RegexMatches(object regex, object input) => ((Regex)regex).Matches((string)input);

        internal static int GetMatchCount(object matches) => ((MatchCollection)matches).Count;

        /// <summary>
        /// Returns -1 when the value is not found, using the comparison mode the caller supplies.
        /// </summary>
        internal static int IndexOfText(object text, object value, StringComparison comparison) => ((string)text).IndexOf((string)value, comparison);

        /// <summary>
        /// A Match derives from Capture, so the result can go straight into GetCaptureValue to read
        /// the matched text.
        /// </summary>
        internal static object GetMatchAt(object matches, int index) => ((MatchCollection)matches)[index];

        internal static object GetCaptureValue(object capture) => ((Capture)capture).Value;

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and throws FormatException for an
        /// unparseable string.
        /// </summary>
        internal static DateTime ToDateTimeValue(object value)
        {
            return Convert.ToDateTime(value);
        }

        internal static object GetChangeVisitorName(object change) => ((ChangeCname)change).VisitorName;

        internal static object GetChangeVisitorNote(object change) => ((ChangeCname)change).VisitorNote;

        internal static object GetText15()
        {
            return TextTable.Current.Text15();
        }

        internal static object FormatNumber(int value)
        {
            return AppTools.Current.FormatNumber(value);
        }

        /// <summary>
        /// The frmViewNameNote setters here mirror the ChangeCname accessors above, with each one
        /// assigning a single string property.
        /// </summary>
        internal static void SetViewVisitorName(object view, object value) => ((frmViewNameNote)view).VisitorName = (string)value;

        internal static void SetViewVisitorNote(object view, object value) => ((frmViewNameNote)view).VisitorNote = (string)value;

        internal static decimal ToDecimal(int value)
        {
            return (decimal)value;
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. For
        /// example, 150 against a Maximum of 100 fails, so ToDecimal results should fall within the
        /// control's range.
        /// </summary>
        internal static void SetNumericValue(object control, decimal value) => ((NumericUpDown)control).Value = value;

        internal static object GetText16()
        {
            return TextTable.Current.Text16();
        }
    }
}
