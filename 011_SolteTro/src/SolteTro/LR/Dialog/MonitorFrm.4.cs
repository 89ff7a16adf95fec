/*
 * Static helpers that let other parts of MonitorFrm reach WinForms controls, the embedded web
 * browser's HTML document, ADO.NET tables, Hashtables, string utilities and the application's
 * Settings object through a single call each. Nearly every parameter is typed object and cast back
 * inside the helper, so a value of the wrong type surfaces only at run time as an
 * InvalidCastException from the cast, not at compile time. Each helper is marked NoInlining, so
 * the JIT keeps it as a separate call frame. The helpers hold no state of their own; any state
 * lives in the objects passed in, in Settings.Default or behind SessionHost.UiStrings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.CustomMade;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace SolteTro.LR.Dialog
{
	public partial class MonitorFrm : Form
	{
		/// <summary>
		/// Returns the StringBuilder itself, because AppendLine returns its receiver, so calls can
		/// be chained; a null line appends only the line terminator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object AppendBuilderLine(object builder, object line) => ((System.Text.StringBuilder)builder).AppendLine((string)line);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReadSharedContext() => SessionHost.UiStrings.pdTwv3Airbo();
		/// <summary>
		/// string.Concat treats a null argument as an empty string, so Concat(null, "x") yields "x"
		/// rather than throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ConcatStrings(object first, object second) => string.Concat((string)first, (string)second);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void LogException(object exception) => DebugLogger.debug((System.Exception)exception);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReadSharedHandle() => SessionHost.UiStrings.NPxwvFYJhLF();
		/// <summary>
		/// Hands back the shared Settings.Default instance as object; it is meant to be passed into
		/// the Read/Set helpers below, which cast it back to Settings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetSettingsDefault() => SolteTro.LR.Properties.Settings.Default;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ReadMonitorShowSetting(object settings) => ((SolteTro.LR.Properties.Settings)settings).MonitorShow;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReadMonitorFilterSetting(object settings) => ((SolteTro.LR.Properties.Settings)settings).MonitorFilter;
		/// <summary>
		/// Splits on any of the given characters; with RemoveEmptyEntries, "a,,b" split on ','
		/// gives ["a","b"] instead of ["a","","b"]. A null separator array splits on white space.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SplitByOptions(object text, object separators, System.StringSplitOptions options) => ((string)text).Split((char[])separators, options);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsSiteIdValid() => SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CYBEDOR();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsCybedorOperateAllowed(object row) => SolteTro.LR.CustomMade.CustomMadeMethod.JudgeCYBEDOROperateRight((System.Data.DataRow)row);
		/// <summary>
		/// Despite counting three arguments, this takes a format plus two values: "{0}-{1}" with 3
		/// and 4 gives "3-4", and a placeholder such as {2} throws FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object FormatThreeArgs(object format, object arg0, object arg1) => string.Format((string)format, arg0, arg1);
		/// <summary>
		/// A null string casts to null and then throws NullReferenceException on Length; callers
		/// must check with IsStringEmpty first where null is possible.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetStringLength(object text) => ((string)text).Length;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetPrimaryDataSource() => SessionHost.UiStrings.ggvwvdPYqf7();
		/// <summary>
		/// Single-value format; any placeholder above {0} throws FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object FormatTwoArgs(object format, object arg0) => string.Format((string)format, arg0);
		/// <summary>
		/// Same as ReplaceRegexPattern but with RegexOptions, for example IgnoreCase so that "abc"
		/// matches "ABC"; an invalid pattern throws ArgumentException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReplaceRegexWithOptions(object input, object pattern, object replacement, System.Text.RegularExpressions.RegexOptions options) => Regex.Replace((string)input, (string)pattern, (string)replacement, options);
		/// <summary>
		/// True for both null and "", but false for a string of spaces such as " ".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsStringEmpty(object text) => string.IsNullOrEmpty((string)text);
		/// <summary>
		/// Culture-sensitive and case-sensitive comparison; only the sign of the result is
		/// meaningful, and null sorts before every non-null string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CompareStrings(object first, object second) => string.Compare((string)first, (string)second);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetLocalDataTable() => SessionHost.UiStrings.BKfwvRoOmI4();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetRemoteDataTable() => SessionHost.UiStrings.p9xwv5vLKrv();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetUserProfileRecords() => SessionHost.UiStrings.SggwvBWGrCh();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetActiveSessionInfo() => SessionHost.UiStrings.FjgwvUxVZky();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetOperatorDataSet() => SessionHost.UiStrings.Q6RwvspYG2e();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetGroupDataView() => SessionHost.UiStrings.XwkwvVl37Ki();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetSiteDataSource() => SessionHost.UiStrings.ky8wvNkowgG();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetMonitorDataSource() => SessionHost.UiStrings.Inpwv4BUo4e();
		/// <summary>
		/// Returns the ListView's group collection so FindListViewGroup and AddListViewGroup can
		/// work on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetListViewGroups(object listView) => ((System.Windows.Forms.ListView)listView).Groups;
		/// <summary>
		/// Looking a group up by key returns null when no group has that key, which lets a caller
		/// decide whether AddListViewGroup is needed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object FindListViewGroup(object groups, object key) => ((System.Windows.Forms.ListViewGroupCollection)groups)[(string)key];
		/// <summary>
		/// Creates a new group with the given key and header text and returns it; it does not check
		/// for an existing key, so calling it without FindListViewGroup first can produce two
		/// groups with one key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object AddListViewGroup(object groups, object key, object headerText) => ((System.Windows.Forms.ListViewGroupCollection)groups).Add((string)key, (string)headerText);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetTableRows(object table) => ((System.Data.DataTable)table).Rows;
		/// <summary>
		/// InternalDataCollectionBase is the shared base of DataRowCollection and similar ADO.NET
		/// collections, so this counts rows from GetTableRows as well as other such collections.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CountDataCollection(object collection) => ((System.Data.InternalDataCollectionBase)collection).Count;
		/// <summary>
		/// Returns the Operatortb table of an OperatorDS dataset; the argument must be an
		/// OperatorDS, not a plain DataSet.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetOperatorTable(object dataSet) => ((SolteTro.LR.DS.OperatorDS)dataSet).Operatortb;
		/// <summary>
		/// Returns a DataRow array that is empty, not null, when no row matches; a malformed filter
		/// expression throws when it is parsed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SelectTableRows(object table, object filter) => ((System.Data.DataTable)table).Select((string)filter);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CheckStringData(object value) => SolteTro.CheckData.Check_String(value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CountStringList(object list) => ((System.Collections.Generic.List<string>)list).Count;
		/// <summary>
		/// Sorts in place with the default string comparer, which is culture-sensitive, so the
		/// order can differ from an ordinal sort.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SortStringList(object list) => ((System.Collections.Generic.List<string>)list).Sort();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CountDictionaryEntries(object dictionary) => ((System.Collections.Generic.Dictionary<string, int>)dictionary).Count;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCachedDataItems() => SessionHost.UiStrings.ul4wvfuF625();
		/// <summary>
		/// Hashtable.Contains tests keys, not values, and behaves like ContainsKey; a null key
		/// throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool HashtableHasItem(object table, object key) => ((System.Collections.Hashtable)table).Contains(key);
		/// <summary>
		/// Add throws ArgumentException when the key is already present, which is why a
		/// HashtableHasItem or HashtableHasKey check belongs before it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddHashtableEntry(object table, object key, object value) => ((System.Collections.Hashtable)table).Add(key, value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetListViewItems(object listView) => ((System.Windows.Forms.ListView)listView).Items;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object AddListViewItem(object items, object item) => ((System.Windows.Forms.ListView.ListViewItemCollection)items).Add((System.Windows.Forms.ListViewItem)item);
		/// <summary>
		/// Returns null for a missing key instead of throwing, so a null result can mean either no
		/// entry or an entry stored as null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetHashtableValue(object table, object key) => ((System.Collections.Hashtable)table)[key];
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void RemoveListViewItem(object items, object item) => ((System.Windows.Forms.ListView.ListViewItemCollection)items).Remove((System.Windows.Forms.ListViewItem)item);
		/// <summary>
		/// Empties the table in place, so every holder of this Hashtable sees it empty afterwards.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void ClearHashtable(object table) => ((System.Collections.Hashtable)table).Clear();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsDepartmentRightAllowed(object department) => SolteTro.LR.CustomMade.CustomMadeMethod.JudgeCYBEDORDepartmentRight((string)department);
		/// <summary>
		/// Identical in effect to HashtableHasItem, since both test the key set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool HashtableHasKey(object table, object key) => ((System.Collections.Hashtable)table).ContainsKey(key);
		/// <summary>
		/// Suspends repainting until EndListViewUpdate; the two must be paired, or the list stays
		/// frozen and later changes never redraw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void BeginListViewUpdate(object listView) => ((System.Windows.Forms.ListView)listView).BeginUpdate();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetRowItemArray(object row) => ((System.Data.DataRow)row).ItemArray;
		/// <summary>
		/// The Tag can hold any object, such as a DataRow or key, which GetListViewItemTag later
		/// reads back for the clicked item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetListViewItemTag(object item, object tag) => ((System.Windows.Forms.ListViewItem)item).Tag = tag;
		/// <summary>
		/// Ends the BeginListViewUpdate bracket and repaints once, so a bulk add of many items
		/// causes one redraw instead of one per item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void EndListViewUpdate(object listView) => ((System.Windows.Forms.ListView)listView).EndUpdate();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CountHashtableEntries(object table) => ((System.Collections.Hashtable)table).Count;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetHashtableKeys(object table) => ((System.Collections.Hashtable)table).Keys;
		/// <summary>
		/// Copies the collection into the array starting at index; the array needs room for every
		/// element, so three keys need an object[3] when index is 0. Copying keys out first allows
		/// entries to be removed afterwards, because changing a Hashtable while enumerating its
		/// Keys throws InvalidOperationException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void CopyCollectionTo(object collection, object array, int index) => ((System.Collections.ICollection)collection).CopyTo((System.Array)array, index);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ContainsListViewItem(object items, object item) => ((System.Windows.Forms.ListView.ListViewItemCollection)items).Contains((System.Windows.Forms.ListViewItem)item);
		/// <summary>
		/// Removing a key that is not present leaves the table unchanged and does not throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void RemoveHashtableEntry(object table, object key) => ((System.Collections.Hashtable)table).Remove(key);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetControlTag(object control) => ((System.Windows.Forms.Control)control).Tag;
		/// <summary>
		/// The browser's Document can be null before its first page has loaded, and Body can
		/// likewise be null, so callers chaining GetDocumentBody need a null check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetBrowserDocument(object browser) => ((System.Windows.Forms.WebBrowser)browser).Document;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetDocumentBody(object document) => ((System.Windows.Forms.HtmlDocument)document).Body;
		/// <summary>
		/// Replaces the whole content of the element with the given markup, discarding any element
		/// objects and handlers under it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetElementInnerHtml(object element, object html) => ((System.Windows.Forms.HtmlElement)element).InnerHtml = (string)html;
		/// <summary>
		/// When the same delegate is removed before it is added, repeated wiring leaves one
		/// subscription rather than one handler call per wiring.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void RemoveElementClickHandler(object element, object handler) => ((System.Windows.Forms.HtmlElement)element).Click -= (System.Windows.Forms.HtmlElementEventHandler)handler;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddElementClickHandler(object element, object handler) => ((System.Windows.Forms.HtmlElement)element).Click += (System.Windows.Forms.HtmlElementEventHandler)handler;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddElementDoubleClickHandler(object element, object handler) => ((System.Windows.Forms.HtmlElement)element).DoubleClick += (System.Windows.Forms.HtmlElementEventHandler)handler;
		/// <summary>
		/// HtmlElement overloads == to compare the underlying DOM nodes, so two wrapper objects for
		/// the same node count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool AreElementsEqual(object first, object second) => (System.Windows.Forms.HtmlElement)first == (System.Windows.Forms.HtmlElement)second;
		/// <summary>
		/// Screen coordinates of the cursor, not client coordinates; ConvertToClientPoint must
		/// translate them before GetElementAtPoint uses them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Point GetMouseScreenPosition() => Control.MousePosition;
		/// <summary>
		/// Maps a screen point into the control's client area: if the client origin is at screen
		/// (100,200) and the cursor at (150,260), the result is (50,60).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Point ConvertToClientPoint(object control, System.Drawing.Point screenPoint) => ((System.Windows.Forms.Control)control).PointToClient(screenPoint);
		/// <summary>
		/// Expects client coordinates of the browser, which is why the point from
		/// GetMouseScreenPosition is converted first; it returns the element under that point.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElementAtPoint(object document, System.Drawing.Point point) => ((System.Windows.Forms.HtmlDocument)document).GetElementFromPoint(point);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElementTagName(object element) => ((System.Windows.Forms.HtmlElement)element).TagName;
		/// <summary>
		/// With ignoreCase true, "A" and "a" compare as 0; with false they differ.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int CompareStringsIgnoreCase(object first, object second, bool ignoreCase) => string.Compare((string)first, (string)second, ignoreCase);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElementId(object element) => ((System.Windows.Forms.HtmlElement)element).Id;
		/// <summary>
		/// Parent is null at the top of the tree, which is where a loop climbing from a clicked
		/// element must stop.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElementParent(object element) => ((System.Windows.Forms.HtmlElement)element).Parent;
		/// <summary>
		/// Uses the same DOM-node comparison as AreElementsEqual, negated.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool AreElementsDifferent(object first, object second) => (System.Windows.Forms.HtmlElement)first != (System.Windows.Forms.HtmlElement)second;
		/// <summary>
		/// Setting ReturnValue to false cancels the browser's default action for the event, such as
		/// following a clicked link.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetEventReturnValue(object eventArgs, bool value) => ((System.Windows.Forms.HtmlElementEventArgs)eventArgs).ReturnValue = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void LogMessage(object message) => DebugLogger.debug((string)message);
		/// <summary>
		/// DomDocument is the underlying COM document object, which GetActiveElement casts to
		/// mshtml.IHTMLDocument2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetDomDocument(object document) => ((System.Windows.Forms.HtmlDocument)document).DomDocument;
		/// <summary>
		/// activeElement is the element that currently has focus in the document.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetActiveElement(object document) => ((mshtml.IHTMLDocument2)document).activeElement;
		/// <summary>
		/// Casting to IHTMLAnchorElement throws InvalidCastException when the object is not an
		/// anchor, so the tag name should be checked first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetAnchorHref(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).href;
		/// <summary>
		/// The string != operator compares contents ordinally and case-sensitively, not references.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool AreStringsDifferent(object first, object second) => (string)first != (string)second;
		/// <summary>
		/// Returns whatever TryConfigureHandler reports for the value; nothing else is done here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsCustomFlagSet(object value) => Access.BrowserStartupHelper.TryConfigureHandler(value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetAnchorName(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).name;
		/// <summary>
		/// Raises the item's Click event as if the user had clicked it, so its handlers run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void PerformToolStripClick(object item) => ((System.Windows.Forms.ToolStripItem)item).PerformClick();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElementInnerHtml(object element) => ((System.Windows.Forms.HtmlElement)element).InnerHtml;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReplaceRegexPattern(object input, object pattern, object replacement) => Regex.Replace((string)input, (string)pattern, (string)replacement);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReplaceHtmlOnerrorText(object html) => CheckData.ReplaceHtmlOnerror((string)html);
		/// <summary>
		/// Throws NullReferenceException when first is null; a null second simply returns false.
		/// With OrdinalIgnoreCase, "abc" equals "ABC".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool EqualsWithComparison(object first, object second, StringComparison comparison) => ((string)first).Equals((string)second, comparison);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetControlTag(object control, object tag) => ((System.Windows.Forms.Control)control).Tag = tag;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ReadMonitorScrollSetting(object settings) => ((SolteTro.LR.Properties.Settings)settings).MonitorScroll;
		/// <summary>
		/// ScrollRectangle covers the element's full scrollable content, not just the visible part,
		/// so its Height exceeds the visible height once content overflows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Rectangle GetElementScrollRectangle(object element) => ((System.Windows.Forms.HtmlElement)element).ScrollRectangle;
		/// <summary>
		/// Assigning a value taken from GetElementScrollRectangle's height moves the view toward
		/// the end of the content.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetElementScrollTop(object element, int scrollTop) => ((System.Windows.Forms.HtmlElement)element).ScrollTop = scrollTop;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsToolStripButtonChecked(object button) => ((System.Windows.Forms.ToolStripButton)button).Checked;
		/// <summary>
		/// X and Y are relative to the control that raised the event, which matches what
		/// ListView.GetItemAt expects.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetMouseEventX(object eventArgs) => ((System.Windows.Forms.MouseEventArgs)eventArgs).X;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetMouseEventY(object eventArgs) => ((System.Windows.Forms.MouseEventArgs)eventArgs).Y;
		/// <summary>
		/// Returns null when no item lies under the point, for example a click on empty space below
		/// the last row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetListViewItemAt(object listView, int x, int y) => ((System.Windows.Forms.ListView)listView).GetItemAt(x, y);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.MouseButtons GetMouseEventButton(object eventArgs) => ((System.Windows.Forms.MouseEventArgs)eventArgs).Button;
		/// <summary>
		/// Reads back the object stored by SetListViewItemTag; null if none was set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetListViewItemTag(object item) => ((System.Windows.Forms.ListViewItem)item).Tag;
		/// <summary>
		/// Stops the Windows Forms timer so its Tick stops firing; Start can resume it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void StopTimer(object timer) => ((System.Windows.Forms.Timer)timer).Stop();
		/// <summary>
		/// Blocks until the dialog closes and returns how it was closed; a form shown this way is
		/// not disposed on close, so the caller must dispose it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Windows.Forms.DialogResult ShowFormDialog(object form) => ((System.Windows.Forms.Form)form).ShowDialog();
		/// <summary>
		/// Only changes the in-memory setting value; it reaches storage when the settings are
		/// saved.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetMonitorFilterSetting(object settings, object filter) => ((SolteTro.LR.Properties.Settings)settings).MonitorFilter = (string)filter;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCheckedListItems(object listBox) => ((System.Windows.Forms.CheckedListBox)listBox).CheckedItems;
		/// <summary>
		/// The enumerator reflects the checked items at each step, so checking or unchecking items
		/// while enumerating can throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetCheckedItemsEnumerator(object checkedItems) => ((System.Windows.Forms.CheckedListBox.CheckedItemCollection)checkedItems).GetEnumerator();
		/// <summary>
		/// Valid only after AdvanceEnumerator has returned true; read before the first MoveNext or
		/// after the end, Current throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool AdvanceEnumerator(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();
		/// <summary>
		/// Throws InvalidCastException if the object does not implement IDisposable.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DisposeResource(object resource) => ((IDisposable)resource).Dispose();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetWebsiteIdSetting(object settings) => ((SolteTro.LR.Properties.Settings)settings).websiteid;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SaveSiteIdUserSettings(object siteId) => SolteTro.LR.PublicData.SaveSiteidUserSets((string)siteId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsCheckBoxChecked(object checkBox) => ((System.Windows.Forms.CheckBox)checkBox).Checked;
		/// <summary>
		/// Like the other setters, this changes the in-memory value only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetMonitorScrollSetting(object settings, bool value) => ((SolteTro.LR.Properties.Settings)settings).MonitorScroll = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetMonitorShowSetting(object settings, bool value) => ((SolteTro.LR.Properties.Settings)settings).MonitorShow = value;
		/// <summary>
		/// Dispose(true) releases managed components as well as unmanaged resources; false releases
		/// only unmanaged ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DisposeForm(object form, bool disposing) => ((MonitorFrm)form).Dispose(disposing);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token) => MetadataHandles.MetadataResolver.GetTypeHandle(token);
		/// <summary>
		/// Turns the handle from GetTypeHandleFromToken into a Type object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Type GetTypeFromHandleValue(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);
		/// <summary>
		/// Pauses layout until a matching ResumeLayout; suspend calls nest, so each one needs its
		/// own resume before layout runs again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SuspendControlLayout(object control) => ((System.Windows.Forms.Control)control).SuspendLayout();
	}
}
