/*
 * Static forwarding helpers for the permission dialog, each taking loosely typed object arguments,
 * casting them to one concrete type and making a single framework or application call, so a wrong
 * argument type fails with InvalidCastException at the cast. The helpers fall into groups: reading
 * and changing list, combo, check and tab controls; fetching localized texts from the resource
 * classes; configuring an HTTP handler and reading its reply; moving values through
 * BackgroundWorker event arguments; and checking, saving and querying DataSets. None of them keeps
 * state of its own; all state lives in the objects passed in. The NoInlining attribute keeps each
 * helper as a separate call rather than letting the JIT fold it into its caller.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;
using System.Web;
using Zoos_Http;
using System.IO;

namespace SolteTro.LR.Dialog
{
	public partial class PermissionFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Casts the table to the extended operators table and returns FindByname's result
		/// unchanged, so whatever that lookup returns for an unknown name reaches the caller as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object a, object b) => ((OperatorsDS_Ext.OperatorsDataTable) a).FindByname((string) b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object a) => ((System.Windows.Forms.Control) a).Text;

		/// <summary>
		/// Trim removes leading and trailing white space only; a null argument throws
		/// NullReferenceException after the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object a) => ((string) a).Trim();

		/// <summary>
		/// The == operator on two strings compares their contents and is null-tolerant: two nulls
		/// are equal, and null against "" is not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object a, object b) {
    return (string) a == (string) b;
}

		/// <summary>
		/// Despite its name, this only returns a text from the localization resources; nothing is
		/// read from a session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionSetting() {
    return App.Localization.StringResources.ResourceText12042();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a) {
    return System.Windows.Forms.MessageBox.Show((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCheckBoxChecked(object a) => ((System.Windows.Forms.CheckBox) a).Checked;

		/// <summary>
		/// Returns the live selected-items collection of the list box, so its contents follow later
		/// selection changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItems(object a) => ((System.Windows.Forms.ListBox) a).SelectedItems;

		/// <summary>
		/// Expects the collection returned by GetSelectedItems; zero means nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedItemCount(object a) => ((System.Windows.Forms.ListBox.SelectedObjectCollection) a).Count;

		/// <summary>
		/// This and the other Load... helpers below return a localized resource text; the names do
		/// not describe what is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredBundle() {
    return App.Localization.StringResources.ResourceText12196();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredPermissions() {
    return App.Localization.StringResources.ResourceText12060();
}

		/// <summary>
		/// For a multi-select list this is the first selected item; with no selection it is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedListItem(object a) => ((System.Windows.Forms.ListBox) a).SelectedItem;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredUserNames() {
    return App.Localization.StringResources.ResourceText12516();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredRoles() {
    return App.Localization.StringResources.ResourceText12534();
}

		/// <summary>
		/// Shows a message box owned by the given window, so it stays in front of that window; a
		/// null owner is accepted by MessageBox.Show.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageDialog(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g)
{
    return System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window) a, (string) b, (string) c, d, e, g);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredMenus() {
    return App.Localization.StringResources.ResourceText12096();
}

		/// <summary>
		/// Modal: returns only when the dialog closes, giving the DialogResult that closed it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object a, object b) => ((System.Windows.Forms.Form) a).ShowDialog((System.Windows.Forms.IWin32Window) b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredTabs() {
    return App.Localization.StringResources.ResourceText12116();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTabPages(object a) => ((System.Windows.Forms.TabControl) a).TabPages;

		/// <summary>
		/// Expects the collection returned by GetTabPages, not the TabControl itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabPageCount(object a) => ((System.Windows.Forms.TabControl.TabPageCollection) a).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredFlags() {
    return App.Localization.StringResources.ResourceText12296();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredCodes() {
    return App.Localization.StringResources.ResourceText12316();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredDates() {
    return App.Localization.StringResources.ResourceText12336();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredAmounts() {
    return App.Localization.StringResources.ResourceText12356();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredCounters() {
    return App.Localization.StringResources.ResourceText12376();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredLabels() {
    return App.Localization.StringResources.ResourceText12396();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredIds() {
    return App.Localization.StringResources.ResourceText12416();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredGroups() {
    return App.Localization.StringResources.ResourceText12436();
}

		/// <summary>
		/// Clears the text selection only; the text itself is unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeselectTextAll(object a) => ((System.Windows.Forms.TextBoxBase) a).DeselectAll();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredSites() {
    return App.Localization.StringResources.ResourceText12456();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredNotes() {
    return App.Localization.StringResources.ResourceText12476();
}

		/// <summary>
		/// Deselects every item; the items stay in the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListSelection(object a) => ((System.Windows.Forms.ListBox) a).ClearSelected();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckLongValue(object a)
{
    return CheckData.Check_Long(a);
}

		/// <summary>
		/// The index must be within 0 to Count - 1, or the collection throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemAt(object a, int b) => ((System.Windows.Forms.ListBox.ObjectCollection) a)[b];

		/// <summary>
		/// Unlike AreStringsEqual, this calls Equals on the first string, so a null first argument
		/// throws NullReferenceException, while a null second argument just yields false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStringEqual(object a, object b) => ((string) a).Equals((string) b);

		/// <summary>
		/// Convert.ToInt32 turns null into 0, throws FormatException for text such as "12a", and
		/// throws OverflowException outside the Int32 range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(object a)
{
    return System.Convert.ToInt32((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboSelectedItem(object a, object b) => ((System.Windows.Forms.ComboBox) a).SelectedItem = b;

		/// <summary>
		/// Removes all keys; the Hashtable instance itself is kept, so holders of the same
		/// reference see it empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearHashtable(object a) => ((System.Collections.Hashtable) a).Clear();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredStates() {
    return App.Localization.StringResources.ResourceText12176();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredTitles() {
    return App.Localization.StringResources.ResourceText12156();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredNames() {
    return App.Localization.StringResources.ResourceText11988();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredKeys() {
    return App.Localization.StringResources.ResourceText12006();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredPaths() {
    return App.Localization.StringResources.ResourceText12024();
}

		/// <summary>
		/// Removes the first matching item only; an item that is not present is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveListItem(object a, object b) => ((System.Windows.Forms.ListBox.ObjectCollection) a).Remove(b);

		/// <summary>
		/// Removing a missing key does nothing, but a null key throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveHashtableKey(object a, object b) => ((System.Collections.Hashtable) a).Remove(b);

		/// <summary>
		/// The indexer adds the key if absent and overwrites the value if present, so duplicates
		/// never build up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHashtableValue(object a, object b, object c) => ((System.Collections.Hashtable) a)[b] = c;

		/// <summary>
		/// Joins the array elements with no separator; null elements count as empty, but a null
		/// array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a)
{
    return string.Concat((string[]) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
{
    return System.Threading.Thread.CurrentThread;
}

		/// <summary>
		/// Passes the argument unchanged to the helper and returns what it yields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatValue(object a) {
    return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
}

		/// <summary>
		/// Changing the UI culture of the thread changes which language later resource lookups on
		/// that thread return.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadUICulture(object a, object b) => ((System.Threading.Thread) a).CurrentUICulture = (System.Globalization.CultureInfo) b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpPostMode(object a, int value) => ((Zoos_Http.HttpHandler) a).PostMode = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpKeepAlive(object a, bool value) => ((Zoos_Http.HttpHandler) a).KeepAlive = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance() {
    return PublicData.Instance;
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSnInfo(object a) => ((PublicData) a).GetSNInfo();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object a, object b, object c) => ((Zoos_Http.HttpHandler) a).AddPostKey((string) b, (string) c);

		/// <summary>
		/// HttpUtility.UrlEncode turns spaces into '+' and other reserved characters into %XX
		/// escapes; UrlDecodeText below reverses this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncodeText(object a)
{
    return System.Web.HttpUtility.UrlEncode((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormatterValue() {
    return Access.BrowserStartupHelper.ReadConfigValue();
}

		/// <summary>
		/// The handler's Error and ErrorMsg are read through the next two helpers after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpUrl(object a, object b) => ((Zoos_Http.HttpHandler) a).GetUrl((string) b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object a) => ((Zoos_Http.HttpHandler) a).Error;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object a) => ((Zoos_Http.HttpHandler) a).ErrorMsg;

		/// <summary>
		/// Setting Result inside DoWork is how a value travels to the RunWorkerCompleted handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerResult(object a, object b) => ((System.ComponentModel.DoWorkEventArgs) a).Result = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object a) => ((Zoos_Http.HttpHandler) a).Headers;

		/// <summary>
		/// For a missing key this returns null; a key stored several times returns its values
		/// joined by commas.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNameValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection) a)[(string) b];

		/// <summary>
		/// Returns a snapshot array of the keys; use it with GetNameValue to walk every header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAllKeys(object a) => ((System.Collections.Specialized.NameValueCollection) a).AllKeys;

		/// <summary>
		/// Decodes '+' to a space and %XX escapes to characters; a null input returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object a) {
    return System.Web.HttpUtility.UrlDecode((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredMessages() {
    return App.Localization.StringResources.ResourceText12552();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((System.Exception) a).Message;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebugLog(object a)
{
    DebugLogger.debug((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadRegistryValue() {
    return ApiFacade.SessionProvider.GetRegistryValue();
}

		/// <summary>
		/// Check Cancelled and then Error before reading the result, because the Result getter
		/// throws when either is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAsyncCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs) a).Cancelled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs) a).Error;

		/// <summary>
		/// Throws InvalidOperationException if the work was cancelled, and rethrows a wrapped
		/// exception if DoWork failed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a) => ((System.ComponentModel.RunWorkerCompletedEventArgs) a).Result;

		/// <summary>
		/// True while any row is added, changed or deleted since the last AcceptChanges call, so it
		/// must be checked before AcceptDataSetChanges clears that state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasDataSetChanges(object a) => ((System.Data.DataSet) a).HasChanges();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormDialogResult(object a, System.Windows.Forms.DialogResult b) => ((System.Windows.Forms.Form) a).DialogResult = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadStoredDataSet() {
    return App.Localization.StringResources.ResourceText11970();
}

		/// <summary>
		/// The XmlWriteMode decides whether the schema or the DiffGram of original and current
		/// values goes into the stream along with the data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDataSetXml(object a, object b, System.Data.XmlWriteMode c) => ((System.Data.DataSet) a).WriteXml((System.IO.Stream) b, c);

		/// <summary>
		/// Passes both streams to the zip helper and returns its success flag unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompressStreams(object a, object b)
{
    return ZipClass.CompressStream((System.IO.Stream) a, (System.IO.Stream) b);
}

		/// <summary>
		/// Throws InvalidOperationException if the worker is already busy; the argument shows up
		/// later as DoWorkEventArgs.Argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync11(object a, object b) => ((System.ComponentModel.BackgroundWorker) a).RunWorkerAsync(b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a) => ((System.Windows.Forms.ToolStripProgressBar) a).Value;

		/// <summary>
		/// Convert.ToInt32 rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4, and values
		/// outside the Int32 range throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int RoundToInt(double a)
{
    return System.Convert.ToInt32(a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetArrayListCount(object a) => ((System.Collections.ArrayList) a).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayListEnumerator(object a) => ((System.Collections.ArrayList) a).GetEnumerator();

		/// <summary>
		/// The index refers to the list's item order and must be in range, or it throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCheckedItem(object a, int b) => ((System.Windows.Forms.CheckedListBox) a).GetItemChecked(b);

		/// <summary>
		/// Returns the index at which the item was stored, which is the count before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddArrayListItem(object a, object b) => ((System.Collections.ArrayList) a).Add(b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLockedUserName(object a) {
    return SolteTro.LR.CustomMade.CustomMadeMethod.IsLockDalnevexYankeUserName((string) a);
}

		/// <summary>
		/// With a single object argument only {0} is valid: "User {0}" with "ann" gives "User ann",
		/// while a format containing {1} throws FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object a, object b)
{
    return string.Format((string) a, b);
}

		/// <summary>
		/// Setting a column by name throws ArgumentException if the row's table has no column of
		/// that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c) => ((System.Data.DataRow) a)[(string) b] = c;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadFirstQuery() {
    return Localization.Strings2.LocalizedString15();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadSecondQuery() {
    return Localization.Strings2.LocalizedString14();
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedItem(object a) => ((System.Windows.Forms.ComboBox) a).SelectedItem;

		/// <summary>
		/// Same rules as ParseInt but limited to -32768 through 32767, so "40000" throws
		/// OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static short ParseShort(object a)
{
    return System.Convert.ToInt16((string) a);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object a) => ((System.Windows.Forms.RadioButton) a).Checked;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadProfileSetting() {
    return AppInfo2.OnlineState.GetStringTwenty();
}

		/// <summary>
		/// Becomes true after CancelAsync; DoWork has to poll it and stop by itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a) => ((System.ComponentModel.BackgroundWorker) a).CancellationPending;

		/// <summary>
		/// Setting Cancel in DoWork makes the completed event report Cancelled, which makes
		/// GetWorkerResult throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelFlag(object a, bool b) => ((System.ComponentModel.CancelEventArgs) a).Cancel = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerArgument(object a) => ((System.ComponentModel.DoWorkEventArgs) a).Argument;

		/// <summary>
		/// Returns the handler's success flag for adding the named stream as a zipped post file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AddPostZipFile9(object a, object b, object c) => ((Zoos_Http.HttpHandler) a).AddPostZipFile((string) b, (System.IO.Stream) c);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseTextReader(object a) => ((System.IO.TextReader) a).Close();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadRegistryHandle() {
    return ApiFacade.SessionProvider.GetRegistryHandle();
}

		/// <summary>
		/// Commits every pending edit and drops deleted rows, so afterwards HasDataSetChanges
		/// returns false and the old values are gone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object a) => ((System.Data.DataSet) a).AcceptChanges();

		/// <summary>
		/// Passes the text to CheckData.ToLikeSql and returns its result, which is used as LIKE
		/// pattern text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLikeSqlPattern(object a)
{
    return CheckData.ToLikeSql((string) a);
}

		/// <summary>
		/// Returns the rows that match the filter expression, ordered by the sort text such as
		/// "name ASC"; no match gives an empty array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectDataRows(object a, object b, object c) => ((System.Data.DataTable) a).Select((string) b, (string) c);
	}
}
