/*
 * Static one-line forwarders on the frmPermission form class, each taking loosely typed object
 * arguments, casting them to a concrete WinForms, data, threading or HTTP type, and doing a single
 * property set, event subscription or call. Their callers can wire up the dialog's controls, run a
 * BackgroundWorker, build and send wwHttp requests, and serialize or compress a DataSet, one
 * member access at a time. Apart from DisposeBase, every member here is static and marked
 * NoInlining, so each remains a separate method at run time. None of them keep state; each acts
 * only on the objects passed in. A wrong runtime type makes the cast throw InvalidCastException,
 * and a null target throws NullReferenceException at the member access.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Briretro_Http;

namespace SolteTro.LR.Dialog
{
	public partial class frmPermission : Form
	{
		/// <summary>
		/// Convert.ToInt32(string) returns 0 for a null string, parses "42" to 42, throws
		/// FormatException for text such as "4x", and throws OverflowException past the int range;
		/// a boxed int passed as value fails the string cast first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int StringToInt32(object value)
		{
			return Convert.ToInt32((string)value);
		}

		/// <summary>
		/// The item is matched against the combo's existing Items, so a caller should pass an
		/// object already added there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboSelectedItem(object combo, object item) => ((ComboBox)combo).SelectedItem = item;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearHashtable(object table) => ((Hashtable)table).Clear();

		/// <summary>
		/// GetHelperValue1 through 5, 7 and 9 each forward a parameterless call to
		/// LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE and hand its result back as object without
		/// inspecting it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue1()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.EV2qz748pig();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue2()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.EpHqzg1oqHV();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue3()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.oGZqzbqp0Rd();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue4()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.GooqzDk6yUa();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue5()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.r7wqzOJGDLx();
		}

		/// <summary>
		/// ObjectCollection.Remove drops only the first matching entry and does nothing when the
		/// item is not in the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveListItem(object items, object item) => ((ListBox.ObjectCollection)items).Remove(item);

		/// <summary>
		/// Removing a key that is absent leaves the table unchanged, while a null key throws
		/// ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveHashtableKey(object table, object key) => ((Hashtable)table).Remove(key);

		/// <summary>
		/// The indexer adds the key when it is new and overwrites the stored value when it already
		/// exists, so duplicates never arise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHashtableValue(object table, object key, object value) => ((Hashtable)table)[key] = value;

		/// <summary>
		/// string.Concat treats null elements as empty, so { "a", null, "b" } yields "ab"; a null
		/// array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object parts)
		{
			return string.Concat((string[])parts);
		}

		/// <summary>
		/// Returns the thread making this call; SetThreadUICulture can then change that thread's UI
		/// culture, which later resource lookups such as ApplyResources read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		/// <summary>
		/// Passes value straight to hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX and returns
		/// its result unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperResult(object value)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadUICulture(object thread, object culture) => ((Thread)thread).CurrentUICulture = (CultureInfo)culture;

		/// <summary>
		/// The integer is handed to wwHttp.PostMode as is, with no range check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpPostMode(object http, int value) => ((wwHttp)http).PostMode = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpKeepAlive(object http, bool value) => ((wwHttp)http).KeepAlive = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		/// <summary>
		/// Both key and value must be strings, or the casts throw before the pair is added to the
		/// pending post.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object http, object key, object value) => ((wwHttp)http).AddPostKey((string)key, (string)value);

		/// <summary>
		/// HttpUtility.UrlEncode turns "a b&amp;c" into "a+b%26c" and returns null for null input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncode(object text)
		{
			return HttpUtility.UrlEncode((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue6()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();
		}

		/// <summary>
		/// GetUrl's return value comes back as object; the request's Error flag and ErrorMsg text
		/// are read through the next two helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HttpGetUrl(object http, object url) => ((wwHttp)http).GetUrl((string)url);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HttpHasError(object http) => ((wwHttp)http).Error;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HttpErrorMessage(object http) => ((wwHttp)http).ErrorMsg;

		/// <summary>
		/// A Result set inside a DoWork handler is what RunWorkerCompletedEventArgs.Result later
		/// carries to the completion handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object args, object result) => ((DoWorkEventArgs)args).Result = result;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object http) => ((wwHttp)http).Headers;

		/// <summary>
		/// The NameValueCollection indexer returns null for a missing header and joins repeated
		/// values with commas, so two "a" and "b" entries read as "a,b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object headers, object name) => ((NameValueCollection)headers)[(string)name];

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderKeys(object headers) => ((NameValueCollection)headers).AllKeys;

		/// <summary>
		/// HttpUtility.UrlDecode reverses UrlEncode: "a+b%26c" becomes "a b&amp;c".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecode(object text)
		{
			return HttpUtility.UrlDecode((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue7()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.QIbqzp7fjlT();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

		/// <summary>
		/// The message is cast to string and forwarded to MyDeBug.debug.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebug(object message)
		{
			MyDeBug.debug((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue8()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
		}

		/// <summary>
		/// Check IsCancelled and GetAsyncError before GetWorkResult, because reading
		/// RunWorkerCompletedEventArgs.Result throws when the work was cancelled or ended in an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object args) => ((AsyncCompletedEventArgs)args).Cancelled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object args) => ((AsyncCompletedEventArgs)args).Error;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkResult(object args) => ((RunWorkerCompletedEventArgs)args).Result;

		/// <summary>
		/// HasChanges is true while any row is added, modified or deleted; AcceptDataSetChanges
		/// resets it to false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DataSetHasChanges(object dataSet) => ((DataSet)dataSet).HasChanges();

		/// <summary>
		/// On a form shown with ShowDialog, setting any DialogResult other than None hides the form
		/// and ends the modal loop with that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormDialogResult(object form, DialogResult result) => ((Form)form).DialogResult = result;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue9()
		{
			return LbTpwqQ9fNn2NBnBCqd.LFVfuFQGfLbL436bLYE.xaMqzYTyepo();
		}

		/// <summary>
		/// The XmlWriteMode decides what is written; DiffGram, for example, keeps both original and
		/// current row values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDataSetXml(object dataSet, object stream, XmlWriteMode mode) => ((DataSet)dataSet).WriteXml((Stream)stream, mode);

		/// <summary>
		/// Returns the bool reported by ZipClass.CompressStream for copying source into target.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompressStream(object source, object target)
		{
			return ZipClass.CompressStream((Stream)source, (Stream)target);
		}

		/// <summary>
		/// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is
		/// already busy, so a second start must wait for the completed event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync(object worker, object argument) => ((BackgroundWorker)worker).RunWorkerAsync(argument);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object progressBar) => ((ToolStripProgressBar)progressBar).Value;

		/// <summary>
		/// Convert.ToInt32(double) rounds to the nearest even integer, so 2.5 gives 2 and 3.5 gives
		/// 4; NaN or values beyond the int range throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int DoubleToInt32(double value)
		{
			return Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetArrayListCount(object list) => ((ArrayList)list).Count;

		/// <summary>
		/// The returned enumerator becomes invalid if the ArrayList is changed while it is being
		/// walked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayListEnumerator(object list) => ((ArrayList)list).GetEnumerator();

		/// <summary>
		/// The index must lie within the CheckedListBox items, or ArgumentOutOfRangeException is
		/// thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetItemChecked(object listBox, int index) => ((CheckedListBox)listBox).GetItemChecked(index);

		/// <summary>
		/// ArrayList.Add returns the zero-based index at which the item was placed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToArrayList(object list, object item) => ((ArrayList)list).Add(item);

		/// <summary>
		/// The column is looked up by name, so an unknown name throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;

		/// <summary>
		/// GetHelperValue10 and 11 forward parameterless calls to
		/// eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3 and return the results unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue10()
		{
			return eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.PKDExoKcAcO();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue11()
		{
			return eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.zXpExvObXdn();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedItem(object combo) => ((ComboBox)combo).SelectedItem;

		/// <summary>
		/// Convert.ToInt16 accepts -32768 to 32767, so "40000" throws OverflowException, while a
		/// null string gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static short StringToInt16(object value)
		{
			return Convert.ToInt16((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object radio) => ((RadioButton)radio).Checked;

		/// <summary>
		/// Forwards a parameterless call to cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.PLyEVc7inQo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue12()
		{
			return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.PLyEVc7inQo();
		}

		/// <summary>
		/// CancellationPending turns true after CancelAsync; DoWork code has to poll it and set
		/// Cancel through SetCancel so that the completed event reports Cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object worker) => ((BackgroundWorker)worker).CancellationPending;

		/// <summary>
		/// Takes any CancelEventArgs, so it serves both DoWorkEventArgs and the Validating handlers
		/// added by AddValidatingHandler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object args, bool cancel) => ((CancelEventArgs)args).Cancel = cancel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object args) => ((DoWorkEventArgs)args).Argument;

		/// <summary>
		/// Returns the bool from wwHttp.AddPostZipFile for attaching the stream under the given
		/// name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AddHttpPostZipFile(object http, object name, object stream) => ((wwHttp)http).AddPostZipFile((string)name, (Stream)stream);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader) => ((TextReader)reader).Close();

		/// <summary>
		/// GetHelperValue8 and 13 forward parameterless calls to
		/// VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue13()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object dataSet) => ((DataSet)dataSet).AcceptChanges();

		/// <summary>
		/// The form argument must be a frmPermission, since only that type exposes DisposeBase.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object form, bool disposing) => ((frmPermission)form).DisposeBase(disposing);

		/// <summary>
		/// Calling base.Dispose reaches Form's implementation directly, skipping virtual dispatch
		/// to any Dispose override on frmPermission.
		/// </summary>
		private void DisposeBase(bool disposing)
		{
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOf(object control) => ((Control)control).SuspendLayout();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOfControl(object control) => ((Control)control).SuspendLayout();

		/// <summary>
		/// Must be set to true before CancelAsync is used, or the worker throws
		/// InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(object worker, bool value) => ((BackgroundWorker)worker).WorkerSupportsCancellation = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDoWorkHandler(object worker, object handler) => ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRunWorkerCompletedHandler(object worker, object handler) => ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAccessibleDescription(object control, object text) => ((Control)control).AccessibleDescription = (string)text;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAccessibleName(object control, object text) => ((Control)control).AccessibleName = (string)text;

		/// <summary>
		/// ApplyResources copies entries keyed "name.Property" onto target for the current UI
		/// culture, so a culture change has to happen before this runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResources(object resources, object target, object name) => ((ComponentResourceManager)resources).ApplyResources(target, (string)name);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackgroundImage(object control, object image) => ((Control)control).BackgroundImage = (Image)image;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableLayoutControls(object panel) => ((TableLayoutPanel)panel).Controls;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTableLayoutControl(object controls, object control, int column, int row) => ((TableLayoutControlCollection)controls).Add((Control)control, column, row);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhite()
		{
			return Color.White;
		}

		/// <summary>
		/// Paired with GetWhite and GetControlColor, which supply the only two colors produced
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object control, Color color) => ((Control)control).BackColor = color;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object control) => ((Control)control).Controls;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControl(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object groupBox, bool value) => ((GroupBox)groupBox).TabStop = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabSizeMode(object tabControl, TabSizeMode mode) => ((TabControl)tabControl).SizeMode = mode;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTabSelectedIndexChangedHandler(object tabControl, object handler) => ((TabControl)tabControl).SelectedIndexChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetControlColor()
		{
			return SystemColors.Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageUseVisualStyleBackColor(object tabPage, bool value) => ((TabPage)tabPage).UseVisualStyleBackColor = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormattingEnabled(object listControl, bool value) => ((ListControl)listControl).FormattingEnabled = value;

		/// <summary>
		/// A Validating handler that sets Cancel to true keeps focus on the control until its input
		/// passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValidatingHandler(object control, object handler) => ((Control)control).Validating += (CancelEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddListBoxSelectedIndexChangedHandler(object listBox, object handler) => ((ListBox)listBox).SelectedIndexChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDownHandler(object control, object handler) => ((Control)control).MouseDown += (MouseEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object control, object handler) => ((Control)control).Click += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedChangedHandler(object checkBox, object handler) => ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDoubleClickHandler(object control, object handler) => ((Control)control).MouseDoubleClick += (MouseEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedListBoxMouseClickHandler(object listBox, object handler) => ((CheckedListBox)listBox).MouseClick += (MouseEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDropDownStyle(object combo, ComboBoxStyle style) => ((ComboBox)combo).DropDownStyle = style;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioChecked(object radio, bool value) => ((RadioButton)radio).Checked = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioTabStop(object radio, bool value) => ((RadioButton)radio).TabStop = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseCompatibleTextRendering(object button, bool value) => ((ButtonBase)button).UseCompatibleTextRendering = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckStateChangedHandler(object checkBox, object handler) => ((CheckBox)checkBox).CheckStateChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckState(object checkBox, CheckState state) => ((CheckBox)checkBox).CheckState = state;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTabStop(object control, bool value) => ((Control)control).TabStop = value;

		/// <summary>
		/// Clicking a button that has a DialogResult on a modal form sets the form's DialogResult
		/// and closes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonDialogResult(object button, DialogResult result) => ((Button)button).DialogResult = result;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object toolStrip) => ((ToolStrip)toolStrip).Items;

		/// <summary>
		/// AddRange casts the array to ToolStripItem[], so the caller must build it with that
		/// element type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object newItems) => ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSizingGrip(object statusStrip, bool value) => ((StatusStrip)statusStrip).SizingGrip = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemAccessibleDescription(object item, object text) => ((ToolStripItem)item).AccessibleDescription = (string)text;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemAccessibleName(object item, object text) => ((ToolStripItem)item).AccessibleName = (string)text;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemBackgroundImage(object item, object image) => ((ToolStripItem)item).BackgroundImage = (Image)image;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemName(object item, object name) => ((ToolStripItem)item).Name = (string)name;

		/// <summary>
		/// A Spring label stretches to fill whatever width the other StatusStrip items leave.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSpring(object label, bool value) => ((ToolStripStatusLabel)label).Spring = value;

		/// <summary>
		/// Interval is in milliseconds and must be at least 1, or the WinForms Timer throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(object timer, int interval) => ((System.Windows.Forms.Timer)timer).Interval = interval;
	}
}
