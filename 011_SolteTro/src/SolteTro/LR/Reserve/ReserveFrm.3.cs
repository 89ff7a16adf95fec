/*
 * Static one-line helpers for ReserveFrm. Each takes its arguments as object, casts them to a
 * Windows Forms, HTML DOM, mshtml, ADO.NET or string type, and performs exactly one property set,
 * event subscription, read or call. The helpers keep no state of their own; shared state lives in
 * the objects passed in and in the singletons some of them read, such as PublicData.Instance,
 * Settings.Default and ReserveEditFrm.Instance. Because every argument is cast explicitly, an
 * object of the wrong type throws InvalidCastException at the call, and a null target throws
 * NullReferenceException when its member is used. Several helpers are meant to be chained, for
 * example browser, then document, then DOM document, then active element, then anchor href.
 */
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using SolteTro.LR.Tool;
using mshtml;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    public partial class ReserveFrm : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// NoInlining stops the JIT from folding the body into the caller, so each helper stays a
        /// separate call and stack frame. Here the padding goes inside the control's bounds,
        /// between its edge and its content or child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object a, Padding b)
        {
            ((Control)a).Padding = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageTabIndex(object a, int b)
        {
            ((TabPage)a).TabIndex = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageUseVisualStyle(object a, bool b)
        {
            ((TabPage)a).UseVisualStyleBackColor = b;
        }

        /// <summary>
        /// The second argument must be a ContextMenuStrip or null. A null value removes any
        /// right-click menu from the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlContextMenu(object a, object b)
        {
            ((Control)a).ContextMenuStrip = (ContextMenuStrip)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserAllowNavigation(object a, bool b)
        {
            ((WebBrowser)a).AllowNavigation = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserAllowDrop(object a, bool b)
        {
            ((WebBrowser)a).AllowWebBrowserDrop = b;
        }

        /// <summary>
        /// The second argument must be a delegate of exactly the MyWebBrowser.CheckBlockEnter type,
        /// or null. A delegate of any other signature fails the cast even if it looks compatible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserBlockEnterCheck(object a, object b)
        {
            ((MyWebBrowser)a).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)b;
        }

        /// <summary>
        /// Setting this to false hides the browser's built-in right-click menu. A ContextMenuStrip
        /// assigned through SetControlContextMenu can then act in its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserContextMenuEnabled(object a, bool b)
        {
            ((WebBrowser)a).IsWebBrowserContextMenuEnabled = b;
        }

        /// <summary>
        /// Size.Empty means no minimum. On a form, this size also limits how far the user can
        /// shrink the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMinimumSize(object a, Size b)
        {
            ((Control)a).MinimumSize = b;
        }

        /// <summary>
        /// With true, script errors on the loaded page are not shown as dialogs to the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserScriptErrorsSuppressed(object a, bool b)
        {
            ((WebBrowser)a).ScriptErrorsSuppressed = b;
        }

        /// <summary>
        /// Handlers added here run after every completed load, including loads started by
        /// SetBrowserDocumentText. Adding the same delegate twice makes it run twice per load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBrowserDocumentCompleted(object a, object b)
        {
            ((WebBrowser)a).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleMode(object a, AutoScaleMode b)
        {
            ((ContainerControl)a).AutoScaleMode = b;
        }

        /// <summary>
        /// ClientSize covers only the area inside the borders and title bar. The outer form size is
        /// therefore larger than this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object a, Size b)
        {
            ((Form)a).ClientSize = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object a)
        {
            // Returns the live ControlCollection, so children added through it appear on the
            // control at once.
            return ((Control)a).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b)
        {
            ((Control)a).Name = (string)b;
        }

        /// <summary>
        /// StartPosition only matters when the form is first shown. It has to be set before Show or
        /// ShowDialog is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object a, FormStartPosition b)
        {
            ((Form)a).StartPosition = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormWindowState(object a, FormWindowState b)
        {
            ((Form)a).WindowState = b;
        }

        /// <summary>
        /// Load fires once, just before the form is first displayed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoad(object a, object b)
        {
            ((Form)a).Load += (EventHandler)b;
        }

        /// <summary>
        /// ResumeLayout(true) applies any layout changes that were held back since SuspendLayout.
        /// ResumeLayout(false) only lifts the suspension, which is why it is usually followed by
        /// ApplyControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyControlLayout(object a)
        {
            ((Control)a).PerformLayout();
        }

        /// <summary>
        /// Closes a BeginInit/EndInit bracket on a component that implements ISupportInitialize, so
        /// the property values set inside the bracket take effect together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object a)
        {
            ((ISupportInitialize)a).EndInit();
        }

        /// <summary>
        /// Runs the same ResumeLayout call as ResumeControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutDeferred(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayoutRefresh(object a)
        {
            ((Control)a).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeSharedData()
        {
            global::RuntimeSupport.Bootstrap.Preload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneTableSchema(object a)
        {
            // DataTable.Clone copies only the columns, constraints and other schema, not the rows.
            // The result starts empty, ready to receive rows, for example through MergeDataTable.
            return ((DataTable)a).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadHelperResult()
        {
            return global::Access.BrowserStartupHelper.CreateFallbackFont();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlineStatus()
        {
            return global::ConfigHost2.OnlineState.online;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object a, object b)
        {
            ((Form)a).Icon = (Icon)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime()
        {
            // Local wall-clock time, not UTC.
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerFormat(object a, DateTimePickerFormat value)
        {
            ((ToolStripDateTimePicker)a).Format = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchPrimaryList()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString560278();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerCustomFormat(object a, object b)
        {
            ((ToolStripDateTimePicker)a).CustomFormat = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerImeMode(object a, ImeMode value)
        {
            ((ToolStripDateTimePicker)a).imemode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerMaxDate(object a, DateTime value)
        {
            ((ToolStripDateTimePicker)a).MaxDate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPickerValueChanged(object a, object b)
        {
            ((ToolStripDateTimePicker)a).ValueChanged += (EventHandler)b;
        }

        /// <summary>
        /// Setting Value on this picker raises ValueChanged for any handler already added through
        /// AddPickerValueChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerValue(object a, DateTime value)
        {
            ((ToolStripDateTimePicker)a).Value = value;
        }

        /// <summary>
        /// The index may range from 0 to the current item count. An index equal to the count
        /// appends the item at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertToolStripItem(object a, int b, object c)
        {
            ((ToolStripItemCollection)a).Insert(b, (ToolStripItem)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchGcjList()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString560304();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ValidateInteger(object a)
        {
            return CheckData.Check_Int(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetToolStripItemHeight(object a)
        {
            return ((ToolStripItem)a).Height;
        }

        /// <summary>
        /// Returns the shared PublicData singleton. IsAdminUser then reads from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitByChars(object a, object b)
        {
            // Splits on any one of the given characters and keeps empty entries. For example,
            // "a,,b" split on ',' gives three parts: "a", "" and "b".
            return ((string)a).Split((char[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadWm0Records()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString424868();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadQeRecords()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString424848();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object a)
        {
            return ((Control)a).Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFontName(object a)
        {
            return ((Font)a).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object a)
        {
            // String.Concat treats null elements as empty. For example, {"a", null, "b"} joins to
            // "ab".
            return string.Concat((string[])a);
        }

        /// <summary>
        /// The page loads asynchronously. Document and Body can still be missing or stale right
        /// after this call, until DocumentCompleted fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserDocumentText(object a, object b)
        {
            ((WebBrowser)a).DocumentText = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a)
        {
            return ((Control)a).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBrowserDocument(object a)
        {
            // Returns null when no document has been loaded yet.
            return ((WebBrowser)a).Document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentBody(object a)
        {
            // Can be null if the document has no body element yet.
            return ((HtmlDocument)a).Body;
        }

        /// <summary>
        /// Replaces all of the element's child markup with the given HTML string, which the browser
        /// parses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetElementInnerHtml(object a, object b)
        {
            ((HtmlElement)a).InnerHtml = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object a, object b)
        {
            ((Control)a).Tag = b;
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing. Calling this before
        /// AddElementClickHandler ensures the handler is attached only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveElementClickHandler(object a, object b)
        {
            ((HtmlElement)a).Click -= (HtmlElementEventHandler)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddElementClickHandler(object a, object b)
        {
            ((HtmlElement)a).Click += (HtmlElementEventHandler)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreElementsEqual(object a, object b)
        {
            // Uses the equality operator that HtmlElement defines rather than plain reference
            // comparison of the wrapper objects.
            return (HtmlElement)a == (HtmlElement)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomDocument(object a)
        {
            // Returns the underlying COM document object. GetActiveElement casts it to the mshtml
            // IHTMLDocument2 interface.
            return ((HtmlDocument)a).DomDocument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveElement(object a)
        {
            // The element that currently has focus. The next step casts it to IHTMLAnchorElement,
            // and that COM cast fails with InvalidCastException if the element is not an anchor.
            return ((IHTMLDocument2)a).activeElement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object a)
        {
            return ((IHTMLAnchorElement)a).href;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object a, object b)
        {
            // String != compares by ordinal value. Two nulls count as equal, and null differs from
            // "".
            return (string)a != (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorName(object a)
        {
            return ((IHTMLAnchorElement)a).name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEmptyText(object a)
        {
            // True for null or "" only. A string of spaces, such as " ", counts as not empty.
            return string.IsNullOrEmpty((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object a)
        {
            // Lowercases using the current culture. A null argument throws.
            return ((string)a).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object a, object b)
        {
            // String.StartsWith(string) compares using the current culture. An empty prefix always
            // matches.
            return ((string)a).StartsWith((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdminUser(object a)
        {
            return ((PublicData)a).IsAdmin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckPermission(object a)
        {
            return global::Access.BrowserStartupHelper.TryConfigureHandler(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMxrRecords()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString422550();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a)
        {
            // Shows a plain message box with only an OK button and blocks until the user closes
            // it.
            return MessageBox.Show((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareTextOrdinal(object a, object b, bool c)
        {
            // With a bool argument, string.Compare compares using the current culture and ignores
            // case when c is true. It returns a negative number, zero or a positive number. Null
            // sorts before any string.
            return string.Compare((string)a, (string)b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            // The application's default settings instance. GetSettingsLanguage reads its lng
            // value.
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsLanguage(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).lng;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object a, object b)
        {
            return (string)a == (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementById3(object a, object b)
        {
            // Returns null when no element has that id.
            return ((HtmlDocument)a).GetElementById((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreElementsDifferent(object a, object b)
        {
            return (HtmlElement)a != (HtmlElement)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementInnerText(object a)
        {
            return ((HtmlElement)a).InnerText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object a)
        {
            // Modal: blocks until the form closes and returns the form's DialogResult.
            return ((Form)a).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c)
        {
            // Replaces every occurrence. A null or empty search string throws, and a null
            // replacement removes the matches. For example, "a-b-c" with "-" replaced by "/" gives
            // "a/b/c".
            return ((string)a).Replace((string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitTextByChars(object a, object b, StringSplitOptions c)
        {
            // With StringSplitOptions.RemoveEmptyEntries, "a,,b" split on ',' gives only "a" and
            // "b". With None, it behaves like SplitByChars.
            return ((string)a).Split((char[])b, c);
        }

        /// <summary>
        /// Setting ReturnValue to false cancels the element's default action for this event, such
        /// as following a clicked link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventReturnValue(object a, bool b)
        {
            ((HtmlElementEventArgs)a).ReturnValue = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy. Checking
            // this first avoids that before StartBackgroundWork is called.
            return ((BackgroundWorker)a).IsBusy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBindingCurrent(object a)
        {
            // Null when the binding source's list is empty.
            return ((BindingSource)a).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchRecordByIndex(int a)
        {
            return global::HistoryReports.ReportBuilder.GetTimestampTicks(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object a, object b)
        {
            // Reads a column by name from the row view. A database null comes back as
            // DBNull.Value, not as null.
            return ((DataRowView)a)[(string)b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadQlsRecords()
        {
            return global::DataHelpers.AccountDataHelper.LocalizedString423928();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlUseWaitCursor(object a, bool b)
        {
            ((Control)a).UseWaitCursor = b;
        }

        /// <summary>
        /// The argument reaches the worker's DoWork handler as DoWorkEventArgs.Argument. The work
        /// then runs on a thread-pool thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWork(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerAsync(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchRecordByKey(int a)
        {
            return global::HistoryReports.ReportBuilder.GetRecordFields(a);
        }

        /// <summary>
        /// VisitorName and VisitorNote are plain property sets on the dialog. Set them before
        /// showing it with ShowFormDialogOwned so they are in place when it opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewNameNoteVisitorName(object a, object b)
        {
            ((ViewNameNoteFrm)a).VisitorName = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewNameNoteVisitorNote(object a, object b)
        {
            ((ViewNameNoteFrm)a).VisitorNote = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialogOwned(object a, object b)
        {
            // Modal with an owner: the owner window stays disabled until this form closes.
            return ((Form)a).ShowDialog((IWin32Window)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementInnerHtml(object a)
        {
            return ((HtmlElement)a).InnerHtml;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceRegexText(object a, object b, object c)
        {
            // The second argument is a regular expression pattern and the third may use
            // substitutions such as $1. For example, "a1b22" with pattern "\d+" and replacement
            // "#" gives "a#b#".
            return Regex.Replace((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceRegexTextWithOptions(object a, object b, object c, RegexOptions d)
        {
            // Same as ReplaceRegexText, but with RegexOptions such as IgnoreCase or Singleline
            // applied to the pattern.
            return Regex.Replace((string)a, (string)b, (string)c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceHtmlOnerrorText(object a)
        {
            return CheckData.ReplaceHtmlOnerror((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEqualsWithComparison(object a, object b, StringComparison c)
        {
            // The StringComparison argument decides culture and case handling. For example, "ABC"
            // equals "abc" under OrdinalIgnoreCase but not under Ordinal.
            return ((string)a).Equals((string)b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetElementScrollRectangle(object a)
        {
            // The rectangle's Height is the full scrollable content height, which can exceed the
            // visible height.
            return ((HtmlElement)a).ScrollRectangle;
        }

        /// <summary>
        /// The browser clamps the value to the scrollable range. Passing the Height from
        /// GetElementScrollRectangle scrolls as far down as the content allows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetElementScrollTop(object a, int b)
        {
            ((HtmlElement)a).ScrollTop = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object a, object b)
        {
            // A null argument is treated as empty. For example, ("ab", null) gives "ab".
            return string.Concat((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebugMessage(object a)
        {
            DebugLogger.debug((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerValue(object a)
        {
            return ((ToolStripDateTimePicker)a).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateAfter(DateTime a, DateTime b)
        {
            // Strictly later only; equal times return false. The comparison uses ticks and ignores
            // DateTimeKind.
            return a > b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformToolStripClick(object a)
        {
            ((ToolStripItem)a).PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetToolStripProgressValue(object a)
        {
            return ((ToolStripProgressBar)a).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(double a)
        {
            // Rounds to the nearest integer, sending halves to the even neighbour: 2.5 becomes 2
            // and 3.5 becomes 4. Values outside the int range throw OverflowException.
            return Convert.ToInt32(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripProgressValue(object a, int b)
        {
            ((ToolStripProgressBar)a).Value = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a)
        {
            ((Form)a).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReserveEditInstance()
        {
            // Returns the shared edit-form instance, which ShowFormOwned can then display.
            return ReserveEditFrm.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFormOwned(object a, object b)
        {
            ((Form)a).Show((IWin32Window)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDsReserve(object a)
        {
            return ((DSReserve)a).Reserve;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MergeDataTable(object a, object b)
        {
            ((DataTable)a).Merge((DataTable)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMyToolStripRecordCount(object a)
        {
            // Reads RecordCount from the MyToolStrip instance passed in.
            return ((MyToolStrip)a).RecordCount;
        }
    }
}
