/*
 * Gathers one-line static helpers for SetDistributeFrm. Each takes its operands as object, casts
 * them to the concrete type, and makes a single call or member access. They cover string handling,
 * DataSet XML load and save, DataTable row queries, list box and checked list box contents, and
 * BackgroundWorker start, cancel and completion arguments. They hold no state, and each is marked
 * NoInlining so it stays a distinct method at run time. A wrong-typed argument throws
 * InvalidCastException at the cast.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using Newtonsoft.Json.Linq;
namespace SolteTro.LR.Dialog
{
	public partial class SetDistributeFrm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			// Casting null to string is allowed and string.Concat treats a null part as empty, so
			// ConcatStrings(null, "x") yields "x".
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DebugLog(object message)
		{
			DebugLogger.debug((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAsyncCancelled(object args)
		{
			// True when the asynchronous operation ended through cancellation; test it before
			// reading a worker's Result.
			return ((AsyncCompletedEventArgs)args).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedState()
		{
			return MachineInfoProvider.MachineInfo.uykQH2a6sBB();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object args)
		{
			// Null when the operation finished without throwing.
			return ((AsyncCompletedEventArgs)args).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			// Blocks until the box is dismissed; with only text given the box has a single OK
			// button.
			return MessageBox.Show((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object args)
		{
			// Reading Result throws when the worker failed, wrapping the error in
			// TargetInvocationException, or when it was cancelled, so check GetAsyncError and
			// IsAsyncCancelled first.
			return ((RunWorkerCompletedEventArgs)args).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue()
		{
			return MachineInfoProvider.MachineInfo.rPbQLYR4HB7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object dataSet)
		{
			((DataSet)dataSet).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static XmlReadMode ReadDataSetXml(object dataSet, object stream)
		{
			// ReadXml adds rows to what the DataSet already holds, so call ClearDataSet first when
			// the content should be replaced; the returned mode is the one actually used.
			return ((DataSet)dataSet).ReadXml((Stream)stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		/// <summary>
		/// AcceptChanges marks every row Unchanged and drops rows marked Deleted, so a later
		/// SelectRowsByState no longer sees them as added, modified or deleted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).AcceptChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperators(object dataSet)
		{
			return ((OperatorsDS_Ext)dataSet).Operators;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRows(object table, object filter, object sort)
		{
			// Returns a DataRow array in sort order, empty rather than null when nothing matches;
			// a null or empty filter matches every current row.
			return ((DataTable)table).Select((string)filter, (string)sort);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListBoxItems(object listBox)
		{
			return ((ListBox)listBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearItems(object items)
		{
			((ListBox.ObjectCollection)items).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object row, object column)
		{
			// An unknown column name throws ArgumentException, and a stored database null comes
			// back as DBNull.Value, not null.
			return ((DataRow)row)[(string)column];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddItem(object items, object item)
		{
			// Add returns the index the item landed at, which in a sorted list box need not be the
			// last one.
			return ((ListBox.ObjectCollection)items).Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetItemCount(object items)
		{
			return ((ListBox.ObjectCollection)items).Count;
		}

		/// <summary>
		/// Setting -1 clears the selection; values below -1 or past the last item throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object listControl, int index)
		{
			((ListControl)listControl).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedListItems(object checkedListBox)
		{
			return ((CheckedListBox)checkedListBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object table, object key)
		{
			// A missing key gives null rather than throwing, but a null key throws
			// ArgumentNullException.
			return ((Hashtable)table)[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEmptyString(object text)
		{
			// True for both null and "", so callers need no separate null test.
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConfigValue()
		{
			return Messages2.StatusMessages.GetMessage01();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators)
		{
			// Empty entries are kept, so "a,,b" split on ',' gives three parts with an empty
			// middle one.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInteger(object value)
		{
			return CheckData.Check_Int(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindSubstringIndex(object text, object value)
		{
			// Returns -1 when value is absent and 0 when value is empty, comparing under the
			// current culture; a null value throws ArgumentNullException.
			return ((string)text).IndexOf((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddCheckedItem(object items, object item, bool isChecked)
		{
			// Returns the new item's index; isChecked true adds it in the checked state.
			return ((CheckedListBox.ObjectCollection)items).Add(item, isChecked);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotEqual(object first, object second)
		{
			// The string != operator compares contents ordinally and accepts null on either side,
			// unlike IsEqualText.
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSequenceValue()
		{
			return Localization.Strings2.LocalizedString19();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrimaryValue()
		{
			return Localization.Strings2.LocalizedString20();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind)
		{
			return PublicData.CheckPurview(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionValue()
		{
			return OperatorRepository.UserSessionProvider.GetMessageSecondary();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageEnabled(object tabPage, bool enabled)
		{
			((TabPage)tabPage).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object listControl)
		{
			// -1 means nothing is selected.
			return ((ListControl)listControl).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabSelectedIndex(object tabControl)
		{
			// -1 when no tab page is selected.
			return ((TabControl)tabControl).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJsonValue(object json, object key)
		{
			// A missing key gives null, while a key holding JSON null gives a JValue, so both
			// cases need handling before conversion.
			return ((JObject)json)[(string)key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object listBox)
		{
			// Null when nothing is selected.
			return ((ListBox)listBox).SelectedItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsText(object text, object value)
		{
			// Contains is ordinal and case-sensitive; a null value throws ArgumentNullException.
			return ((string)text).Contains((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLatestValue()
		{
			return Localization.Strings2.LocalizedString16();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object table, object name)
		{
			return ((OperatorsDS_Ext.OperatorsDataTable)table).FindByname((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedValue()
		{
			return OperatorRepository.UserSessionProvider.GetMessagePrimary();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object argument)
		{
			// The single argument fills {0}; a null format throws ArgumentNullException and a
			// placeholder such as {1} throws FormatException.
			return string.Format((string)format, argument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCheckBoxChecked(object checkBox)
		{
			return ((CheckBox)checkBox).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			// Removes leading and trailing white space; a null text throws NullReferenceException.
			return ((string)text).Trim();
		}

		/// <summary>
		/// A value the column's type cannot take throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object row, object column, object value)
		{
			((DataRow)row)[(string)column] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemAt(object items, int index)
		{
			// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
			return ((ListBox.ObjectCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemAt(object items, int index, object value)
		{
			((ListBox.ObjectCollection)items)[index] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckedItem(object checkedListBox, int index, bool isChecked)
		{
			((CheckedListBox)checkedListBox).SetItemChecked(index, isChecked);
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending, which the DoWork handler must poll; it throws
		/// InvalidOperationException when WorkerSupportsCancellation is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelWorker(object worker)
		{
			((BackgroundWorker)worker).CancelAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessEvents()
		{
			// Runs queued window messages on the calling thread, so this form's event handlers can
			// run again before it returns.
			Application.DoEvents();
		}

		/// <summary>
		/// Close raises FormClosing, whose handlers can cancel the close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsItemChecked(object checkedListBox, int index)
		{
			return ((CheckedListBox)checkedListBox).GetItemChecked(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlVisible(object control)
		{
			return ((Control)control).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentRecord()
		{
			return Localization.Strings2.LocalizedString05();
		}

		/// <summary>
		/// With XmlWriteMode.WriteSchema the schema is written too, letting ReadXml rebuild the
		/// tables from the stream alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDataSetXml(object dataSet, object stream, XmlWriteMode mode)
		{
			((DataSet)dataSet).WriteXml((Stream)stream, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompressStreams(object source, object target)
		{
			return ZipClass.CompressStream((Stream)source, (Stream)target);
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still busy; argument
		/// reaches DoWork as DoWorkEventArgs.Argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object worker, object argument)
		{
			((BackgroundWorker)worker).RunWorkerAsync(argument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetControlLocation(object control)
		{
			// Location is relative to the parent's client area.
			return ((Control)control).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEqualText(object text, object value)
		{
			// Unlike IsNotEqual this dereferences text, so a null text throws
			// NullReferenceException; the comparison is ordinal.
			return ((string)text).Equals((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			// DataRowCollection derives from InternalDataCollectionBase, so this counts what
			// GetTableRows returns.
			return ((InternalDataCollectionBase)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLikeSqlText(object text)
		{
			return CheckData.ToLikeSql((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRowsByState(object table, object filter, object sort, DataViewRowState state)
		{
			return ((DataTable)table).Select((string)filter, (string)sort, state);
		}
	}
}
