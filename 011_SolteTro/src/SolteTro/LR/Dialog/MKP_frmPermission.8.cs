/*
 * Groups one-step static helpers on MKP_frmPermission. Most take their operands as object, cast
 * them to a concrete WinForms, collection, data, threading or Zoos_Http.HttpHandler type, and make
 * a single call or property access. Together they cover building and wiring controls, editing list
 * boxes, combo boxes and hashtables, running a BackgroundWorker and reading its completion
 * arguments, configuring and sending HttpHandler requests, serializing and compressing a DataSet,
 * converting strings and numbers, and fetching text from static providers. Every method is marked
 * NoInlining, so the JIT keeps each as its own call frame instead of folding it into the caller.
 * No fields are declared alongside these helpers. A wrong argument type surfaces as
 * InvalidCastException at the cast.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_frmPermission : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns whatever StringResources.ResourceText12476 yields, typed as object so the caller
		/// casts it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredObject()
		{
			return App.Localization.StringResources.ResourceText12476();
		}
		/// <summary>
		/// Deselects every item in the ListBox but leaves its Items intact. Removing an item is the
		/// separate RemoveListItem step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearListSelection(object a)
		{
			((System.Windows.Forms.ListBox)a).ClearSelected();
		}
		/// <summary>
		/// Forwards to CheckData.Check_Long and returns its long unchanged. How null or non-numeric
		/// input is handled is decided there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long ConvertToLong(object a)
		{
			return CheckData.Check_Long(a);
		}
		/// <summary>
		/// Indexes a ListBox.ObjectCollection. An index outside 0..Count-1 throws
		/// ArgumentOutOfRangeException, so with 3 items only 0, 1 and 2 are valid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListItemAt(object a, int b)
		{
			return ((System.Windows.Forms.ListBox.ObjectCollection)a)[b];
		}
		/// <summary>
		/// Ordinal, case-sensitive string.Equals. A null first argument throws
		/// NullReferenceException, while a null second argument just yields false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			return ((string)a).Equals((string)b);
		}
		/// <summary>
		/// Convert.ToInt32 on a string returns 0 for null. It throws FormatException for text like
		/// "12a" and OverflowException past Int32 range, e.g. "3000000000".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ParseInt(object a)
		{
			return System.Convert.ToInt32((string)a);
		}
		/// <summary>
		/// Assigning SelectedItem looks the object up in the ComboBox's Items and selects it,
		/// raising SelectedIndexChanged when the index moves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComboSelectedItem(object a, object b)
		{
			((System.Windows.Forms.ComboBox)a).SelectedItem = b;
		}
		/// <summary>
		/// Empties the Hashtable in place, so every holder of a reference to the same table sees it
		/// empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearHashtable(object a)
		{
			((System.Collections.Hashtable)a).Clear();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredValue()
		{
			return App.Localization.StringResources.ResourceText12176();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredSetting()
		{
			return App.Localization.StringResources.ResourceText12156();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredEntry()
		{
			return App.Localization.StringResources.ResourceText11988();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredItem()
		{
			return App.Localization.StringResources.ResourceText12006();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredData()
		{
			return App.Localization.StringResources.ResourceText12024();
		}
		/// <summary>
		/// ObjectCollection.Remove drops the first item equal to b and does nothing if none
		/// matches, so removing an absent entry is not an error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveListItem(object a, object b)
		{
			((System.Windows.Forms.ListBox.ObjectCollection)a).Remove(b);
		}
		/// <summary>
		/// Hashtable.Remove ignores a missing key but throws ArgumentNullException for a null key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveHashKey(object a, object b)
		{
			((System.Collections.Hashtable)a).Remove(b);
		}
		/// <summary>
		/// The indexer adds an absent key and overwrites a present one, so repeated calls with one
		/// key keep only the last value. A null key throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHashValue(object a, object b, object c)
		{
			((System.Collections.Hashtable)a)[b] = c;
		}
		/// <summary>
		/// Expects a string[] and treats null elements as empty, so {"a", null, "b"} gives "ab". A
		/// null array throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a)
		{
			return string.Concat((string[])a);
		}
		/// <summary>
		/// Returns the calling thread, a value of the type SetThreadUiCulture expects as its first
		/// argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}
		/// <summary>
		/// Forwards its argument unchanged to BrowserStartupHelper.GetDefaultSettingValue and
		/// returns that result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ProcessTextValue(object a)
		{
			return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
		}
		/// <summary>
		/// CurrentUICulture decides which culture resource lookups on that thread use.
		/// ApplyResourceText therefore picks up a new culture only if this runs first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetThreadUiCulture(object a, object b)
		{
			((System.Threading.Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b;
		}
		/// <summary>
		/// Passes the int straight to HttpHandler.PostMode; what each value means is defined by
		/// that handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpPostMode(object a, int value)
		{
			((Zoos_Http.HttpHandler)a).PostMode = value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpKeepAlive(object a, bool value)
		{
			((Zoos_Http.HttpHandler)a).KeepAlive = value;
		}
		/// <summary>
		/// Returns PublicData.GetSNInfo's result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSnInfo(object a)
		{
			return ((PublicData)a).GetSNInfo();
		}
		/// <summary>
		/// Both key and value are cast to string before AddPostKey. A value needing URL encoding
		/// can be run through UrlEncodeText first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object a, object b, object c)
		{
			((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c);
		}
		/// <summary>
		/// HttpUtility.UrlEncode turns spaces into '+' and reserved characters into %XX escapes,
		/// e.g. "a b&amp;c" becomes "a+b%26c". Null input returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UrlEncodeText(object a)
		{
			return System.Web.HttpUtility.UrlEncode((string)a);
		}
		/// <summary>
		/// Returns BrowserStartupHelper.ReadConfigValue's result and takes no arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadCachedText()
		{
			return Access.BrowserStartupHelper.ReadConfigValue();
		}
		/// <summary>
		/// Returns GetUrl's result for the given string. The handler's Error and ErrorMsg are read
		/// through HttpHasError and GetHttpErrorMessage.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpUrl(object a, object b)
		{
			return ((Zoos_Http.HttpHandler)a).GetUrl((string)b);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HttpHasError(object a)
		{
			return ((Zoos_Http.HttpHandler)a).Error;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object a)
		{
			return ((Zoos_Http.HttpHandler)a).ErrorMsg;
		}
		/// <summary>
		/// A Result set inside a DoWork handler is what RunWorkerCompletedEventArgs.Result, read by
		/// GetWorkerResult, returns once the worker completes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b)
		{
			((System.ComponentModel.DoWorkEventArgs)a).Result = b;
		}
		/// <summary>
		/// Returns the handler's Headers. GetHeaderValue and GetHeaderKeys cast this to
		/// NameValueCollection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object a)
		{
			return ((Zoos_Http.HttpHandler)a).Headers;
		}
		/// <summary>
		/// NameValueCollection returns null for a missing name. Several values under one name come
		/// back comma-joined, e.g. "a,b".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object a, object b)
		{
			return ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
		}
		/// <summary>
		/// AllKeys gives one entry per distinct name, suited to looping over headers with
		/// GetHeaderValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHeaderKeys(object a)
		{
			return ((System.Collections.Specialized.NameValueCollection)a).AllKeys;
		}
		/// <summary>
		/// UrlDecode reverses UrlEncodeText, turning '+' into a space and %XX escapes back into
		/// characters, so "a+b%26c" becomes "a b&amp;c".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object a)
		{
			return System.Web.HttpUtility.UrlDecode((string)a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredName()
		{
			return App.Localization.StringResources.ResourceText12552();
		}
		/// <summary>
		/// Throws NullReferenceException on null, such as the null GetCompletedError returns after
		/// a run that threw nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((System.Exception)a).Message;
		}
		/// <summary>
		/// The cast to string means a non-string argument throws InvalidCastException here rather
		/// than being formatted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogDebugMessage(object a)
		{
			DebugLogger.debug((string)a);
		}
		/// <summary>
		/// Returns SessionProvider.GetContext's result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredFlag()
		{
			return ApiFacade.SessionProvider.GetContext();
		}
		/// <summary>
		/// Cancelled is true when the DoWork handler set Cancel through SetCancelFlag. Check this
		/// before GetWorkerResult.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
		}
		/// <summary>
		/// Holds the exception thrown inside DoWork, or null when the work finished without one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCompletedError(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
		}
		/// <summary>
		/// Reading Result throws TargetInvocationException when Error is non-null and
		/// InvalidOperationException when Cancelled is true. IsCancelled and GetCompletedError must
		/// therefore be checked first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a)
		{
			return ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;
		}
		/// <summary>
		/// HasChanges stays true while any row is added, modified or deleted, until
		/// AcceptDataSetChanges runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DataSetHasChanges(object a)
		{
			return ((System.Data.DataSet)a).HasChanges();
		}
		/// <summary>
		/// On a form shown with ShowDialog, any value other than None closes it and becomes
		/// ShowDialog's return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormDialogResult(object a, System.Windows.Forms.DialogResult b)
		{
			((System.Windows.Forms.Form)a).DialogResult = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredLabel()
		{
			return App.Localization.StringResources.ResourceText11970();
		}
		/// <summary>
		/// Writes the DataSet as XML in the given mode, e.g. WriteSchema to include the schema. The
		/// stream is left positioned after the written XML.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteDataSetXml(object a, object b, XmlWriteMode c)
		{
			((System.Data.DataSet)a).WriteXml((System.IO.Stream)b, c);
		}
		/// <summary>
		/// Passes both streams in the order given to ZipClass.CompressStream and returns its bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CompressStreams(object a, object b)
		{
			return ZipClass.CompressStream((System.IO.Stream)a, (System.IO.Stream)b);
		}
		/// <summary>
		/// RunWorkerAsync raises DoWork on a pool thread with b as the Argument read back by
		/// GetWorkArgument. Calling it while the worker is busy throws InvalidOperationException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync10(object a, object b)
		{
			((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);
		}
		/// <summary>
		/// Reads the progress bar's Value, which stays within its Minimum..Maximum range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((System.Windows.Forms.ToolStripProgressBar)a).Value;
		}
		/// <summary>
		/// Convert.ToInt32(double) rounds ties to even, so 2.5 gives 2 and 3.5 gives 4. Values
		/// outside Int32 range throw OverflowException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int RoundToInt(double a)
		{
			return System.Convert.ToInt32(a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetListCount(object a)
		{
			return ((System.Collections.ArrayList)a).Count;
		}
		/// <summary>
		/// The enumerator throws InvalidOperationException on its next MoveNext if the list is
		/// modified meanwhile, e.g. through AddListItem2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object a)
		{
			return ((System.Collections.ArrayList)a).GetEnumerator();
		}
		/// <summary>
		/// Takes an item index, not a value, and throws ArgumentOutOfRangeException outside
		/// 0..Items.Count-1. Indeterminate items also count as checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsItemChecked(object a, int b)
		{
			return ((System.Windows.Forms.CheckedListBox)a).GetItemChecked(b);
		}
		/// <summary>
		/// ArrayList.Add appends and returns the new index, e.g. 0 on an empty list. It accepts
		/// null and duplicates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddListItem2(object a, object b)
		{
			return ((System.Collections.ArrayList)a).Add(b);
		}
		/// <summary>
		/// Sets a column by name. An unknown name throws ArgumentException, and an Unchanged row in
		/// a table becomes Modified.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c)
		{
			((System.Data.DataRow)a)[(string)b] = c;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredSetting2()
		{
			return Localization.Strings2.LocalizedString15();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredOption()
		{
			return Localization.Strings2.LocalizedString14();
		}
		/// <summary>
		/// SelectedItem is null when nothing is selected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedItem(object a)
		{
			return ((System.Windows.Forms.ComboBox)a).SelectedItem;
		}
		/// <summary>
		/// Convert.ToInt16 accepts -32768..32767. "40000" throws OverflowException and null returns
		/// 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static short ParseShort(object a)
		{
			return System.Convert.ToInt16((string)a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object a)
		{
			return ((System.Windows.Forms.RadioButton)a).Checked;
		}
		/// <summary>
		/// Returns OnlineState.GetStringTwenty's result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredText()
		{
			return AppInfo2.OnlineState.GetStringTwenty();
		}
		/// <summary>
		/// Becomes true only after CancelAsync, which throws InvalidOperationException unless
		/// SetWorkerSupportsCancellation set true first. DoWork has to poll it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a)
		{
			return ((System.ComponentModel.BackgroundWorker)a).CancellationPending;
		}
		/// <summary>
		/// Works on any CancelEventArgs. In a Validating handler, true keeps focus on the control.
		/// In DoWork, true makes the completed event report Cancelled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelFlag(object a, bool b)
		{
			((System.ComponentModel.CancelEventArgs)a).Cancel = b;
		}
		/// <summary>
		/// Returns the object passed to RunWorkerAsync10.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a)
		{
			return ((System.ComponentModel.DoWorkEventArgs)a).Argument;
		}
		/// <summary>
		/// Returns AddPostZipFile's bool after casting the name to string and the data to Stream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AddHttpZipFile(object a, object b, object c)
		{
			return ((Zoos_Http.HttpHandler)a).AddPostZipFile((string)b, (System.IO.Stream)c);
		}
		/// <summary>
		/// Close releases the reader, and for a StreamReader its stream as well. Later reads throw
		/// ObjectDisposedException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((System.IO.TextReader)a).Close();
		}
		/// <summary>
		/// Returns SessionProvider.GetSessionData's result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadStoredPath()
		{
			return ApiFacade.SessionProvider.GetSessionData();
		}
		/// <summary>
		/// Marks every row Unchanged and drops deleted rows, so DataSetHasChanges returns false
		/// until the next edit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object a)
		{
			((System.Data.DataSet)a).AcceptChanges();
		}
		/// <summary>
		/// Calls the form's protected Dispose(bool). True takes the explicit-dispose path that also
		/// releases managed components.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object a, bool b)
		{
			((MKP_frmPermission)a).Dispose(b);
		}
		/// <summary>
		/// SuspendLayout defers layout until a matching ResumeLayout. Calls nest, so each suspend
		/// needs its own resume.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControl(object a)
		{
			((System.Windows.Forms.Control)a).SuspendLayout();
		}
		/// <summary>
		/// Makes the same SuspendLayout call as SuspendControl.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object a)
		{
			((System.Windows.Forms.Control)a).SuspendLayout();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(object a, bool b)
		{
			((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;
		}
		/// <summary>
		/// Adds a handler rather than replacing one. Subscribing the same delegate twice runs it
		/// twice per RunWorkerAsync.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddWorkerDoWorkHandler(object a, object b)
		{
			((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
		}
		/// <summary>
		/// RunWorkerCompleted is raised through the synchronization context captured by
		/// RunWorkerAsync, the UI thread for a form, so its handler may touch controls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddWorkerCompletedHandler(object a, object b)
		{
			((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;
		}
		/// <summary>
		/// ApplyResources sets properties of b from entries named c plus "." plus the property,
		/// using the thread's CurrentUICulture with fallback to neutral resources.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ApplyResourceText(object a, object b, object c)
		{
			((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)c);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTableLayoutControls(object a)
		{
			return ((System.Windows.Forms.TableLayoutPanel)a).Controls;
		}
		/// <summary>
		/// Places the control at column c, row d. Passing -1 for either lets the panel choose the
		/// next free cell.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTableLayoutControl(object a, object b, int c, int d)
		{
			((System.Windows.Forms.TableLayoutControlCollection)a).Add((System.Windows.Forms.Control)b, c, d);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlName(object a, object b)
		{
			((System.Windows.Forms.Control)a).Name = (string)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlBackColor(object a, Color b)
		{
			((System.Windows.Forms.Control)a).BackColor = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlChildren(object a)
		{
			return ((System.Windows.Forms.Control)a).Controls;
		}
		/// <summary>
		/// Adding a control that already has a parent moves it to this collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlChild(object a, object b)
		{
			((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object a, bool b)
		{
			((System.Windows.Forms.GroupBox)a).TabStop = b;
		}
		/// <summary>
		/// With Fixed, every tab gets the same width taken from ItemSize.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTabSizeMode(object a, TabSizeMode b)
		{
			((System.Windows.Forms.TabControl)a).SizeMode = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTabSelectedIndexChanged(object a, object b)
		{
			((System.Windows.Forms.TabControl)a).SelectedIndexChanged += (System.EventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color GetControlColor()
		{
			return SystemColors.Control;
		}
		/// <summary>
		/// True paints the page with the visual-style background, so BackColor is ignored while
		/// visual styles are on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTabPageVisualStyle(object a, bool b)
		{
			((System.Windows.Forms.TabPage)a).UseVisualStyleBackColor = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetListFormattingEnabled(object a, bool b)
		{
			((System.Windows.Forms.ListControl)a).FormattingEnabled = b;
		}
		/// <summary>
		/// The handler receives CancelEventArgs, and SetCancelFlag(e, true) there stops focus from
		/// leaving.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlValidating(object a, object b)
		{
			((System.Windows.Forms.Control)a).Validating += (System.ComponentModel.CancelEventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddListSelectedIndexChanged(object a, object b)
		{
			((System.Windows.Forms.ListBox)a).SelectedIndexChanged += (System.EventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlMouseDown(object a, object b)
		{
			((System.Windows.Forms.Control)a).MouseDown += (System.Windows.Forms.MouseEventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonVisualStyle(object a, bool b)
		{
			((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlClick(object a, object b)
		{
			((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
		}
		/// <summary>
		/// CheckedChanged fires only when Checked flips. Moving from Checked to Indeterminate
		/// raises CheckStateChanged alone.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddCheckBoxChanged(object a, object b)
		{
			((System.Windows.Forms.CheckBox)a).CheckedChanged += (System.EventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlDoubleClick(object a, object b)
		{
			((System.Windows.Forms.Control)a).MouseDoubleClick += (System.Windows.Forms.MouseEventHandler)b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddCheckedListMouseClick(object a, object b)
		{
			((System.Windows.Forms.CheckedListBox)a).MouseClick += (System.Windows.Forms.MouseEventHandler)b;
		}
		/// <summary>
		/// DropDownList forbids typed text, so only entries in Items can be chosen.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComboDropDownStyle(object a, ComboBoxStyle b)
		{
			((System.Windows.Forms.ComboBox)a).DropDownStyle = b;
		}
		/// <summary>
		/// With AutoCheck on, checking one radio button unchecks the others in the same container.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRadioChecked(object a, bool b)
		{
			((System.Windows.Forms.RadioButton)a).Checked = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRadioTabStop(object a, bool b)
		{
			((System.Windows.Forms.RadioButton)a).TabStop = b;
		}
		/// <summary>
		/// True draws text with GDI+; false uses the GDI-based TextRenderer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonCompatibleText(object a, bool b)
		{
			((System.Windows.Forms.ButtonBase)a).UseCompatibleTextRendering = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddCheckBoxStateChanged(object a, object b)
		{
			((System.Windows.Forms.CheckBox)a).CheckStateChanged += (System.EventHandler)b;
		}
		/// <summary>
		/// Indeterminate counts as Checked, so Unchecked to Indeterminate raises CheckedChanged as
		/// well as CheckStateChanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCheckBoxState(object a, CheckState b)
		{
			((System.Windows.Forms.CheckBox)a).CheckState = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlTabStop(object a, bool b)
		{
			((System.Windows.Forms.Control)a).TabStop = b;
		}
		/// <summary>
		/// Clicking the button on a modal form sets the form's DialogResult to b and closes it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonDialogResult(object a, DialogResult b)
		{
			((System.Windows.Forms.Button)a).DialogResult = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object a)
		{
			return ((System.Windows.Forms.ToolStrip)a).Items;
		}
		/// <summary>
		/// Appends the array's items in order after any existing ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object a, object b)
		{
			((System.Windows.Forms.ToolStripItemCollection)a).AddRange((System.Windows.Forms.ToolStripItem[])b);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetStatusSizingGrip(object a, bool b)
		{
			((System.Windows.Forms.StatusStrip)a).SizingGrip = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object a, object b)
		{
			((System.Windows.Forms.ToolStripItem)a).Name = (string)b;
		}
		/// <summary>
		/// Spring makes the label take whatever width the StatusStrip has left.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetStatusLabelSpring(object a, bool b)
		{
			((System.Windows.Forms.ToolStripStatusLabel)a).Spring = b;
		}
		/// <summary>
		/// Interval is in milliseconds and must be above 0, else ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(object a, int b)
		{
			((System.Windows.Forms.Timer)a).Interval = b;
		}
		/// <summary>
		/// Tick runs on the UI thread once per Interval while the timer is enabled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTimerTick(object a, object b)
		{
			((System.Windows.Forms.Timer)a).Tick += (System.EventHandler)b;
		}
	}
}
