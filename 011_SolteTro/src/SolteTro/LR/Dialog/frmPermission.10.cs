/*
 * Gathers static helpers for the permission dialog. Each one takes its arguments as object, casts
 * them to a single WinForms, string, collection or data type, and forwards to one member of that
 * type or to a method on one of the Calls helper classes. None of them keeps state, so they can be
 * called in any order. A wrong argument type throws InvalidCastException, and a member call on a
 * null reference throws NullReferenceException. Every method is marked NoInlining, so the JIT
 * keeps each one as a real call instead of folding its body into the caller.
 */
#pragma warning disable CS1591, CS3021, IDE1006
using SolteTro.LR;
using SolteTro.LR.Properties;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class frmPermission : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndApplication()
		{
			AppLifetime.Calls.EndApp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateForm()
		{
			return FormSupport.Calls.CreatePermissionForm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object control)
		{
			return ((Control)control).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFontFamily(object font)
		{
			return ((Font)font).FontFamily;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings()
		{
			return SharedInstances.Calls.GetDefaultSettings();
		}

		/// <summary>
		/// A null text passes the cast, and Control.Text stores null as an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForText()
		{
			return SharedInstances.Calls.GetSettingsForText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandleTextBox(object textBox)
		{
			FormSupport.Calls.HandleTextBox(textBox);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForCells()
		{
			return SharedInstances.Calls.GetSettingsForCells();
		}

		/// <summary>
		/// Unlike its neighbours, this method takes a typed CellEntry, so no cast happens here and
		/// the result comes entirely from FormSupport.Calls.IsCellMissing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCellMissing(FormSupport.Calls.CellEntry cell)
		{
			return FormSupport.Calls.IsCellMissing(cell);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object IntToText(int value)
		{
			return ConversionSupport.Calls.IntToText(value);
		}

		/// <summary>
		/// This reads Settings.Default directly, while GetDefaultSettings above gets its object
		/// through SharedInstances.Calls instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsDefault()
		{
			return Settings.Default;
		}

		/// <summary>
		/// The argument must be a Settings instance, such as the one GetSettingsDefault returns;
		/// any other object fails the cast before lng is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguage(object settings)
		{
			return ((Settings)settings).lng;
		}

		/// <summary>
		/// string.Concat treats a null argument as empty, so ConcatTwo(null, "x") returns "x".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when the key is already present and
		/// ArgumentNullException when the key is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToHashtable(object table, object key, object value)
		{
			((Hashtable)table).Add(key, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForStatus()
		{
			return SharedInstances.Calls.GetSettingsForStatus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object item, bool visible)
		{
			((ToolStripItem)item).Visible = visible;
		}

		/// <summary>
		/// ToolStripProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum;
		/// with the default range of 0 to 100, a value of 150 throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object progressBar, int value)
		{
			((ToolStripProgressBar)progressBar).Value = value;
		}

		/// <summary>
		/// A WinForms timer raises Tick on the UI thread. Setting Enabled to true starts it and
		/// false stops it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object timer, bool enabled)
		{
			((System.Windows.Forms.Timer)timer).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
		/// second start before RunWorkerCompleted fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object worker)
		{
			((BackgroundWorker)worker).RunWorkerAsync();
		}

		/// <summary>
		/// A missing key yields null rather than an exception, so a null result can't tell a
		/// missing key from a key stored with a null value; HashtableContainsKey separates the two
		/// cases.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object table, object key)
		{
			return ((Hashtable)table)[key];
		}

		/// <summary>
		/// This method and ReturnFalse below each return a fixed value and touch nothing else.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		/// <summary>
		/// The enumerator yields boxed DictionaryEntry values in no defined order. MoveNext must
		/// return true before Current is read. Adding or removing entries during the walk makes the
		/// next MoveNext throw InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object table)
		{
			return ((Hashtable)table).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		/// <summary>
		/// The object overload calls ToString on each non-null argument and treats null as empty,
		/// so ConcatObjects("n", 5) gives "n5".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object first, object second)
		{
			return string.Concat(first, second);
		}

		/// <summary>
		/// The string overload of StartsWith compares using the current culture. A null text throws
		/// NullReferenceException, and a null prefix throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object text, object prefix)
		{
			return ((string)text).StartsWith((string)prefix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		/// <summary>
		/// Objects that don't implement IDisposable fail the cast with InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedListItems(object listBox)
		{
			return ((CheckedListBox)listBox).Items;
		}

		/// <summary>
		/// The argument is an item collection from GetCheckedListItems or GetListBoxItems, not the
		/// control itself; CheckedListBox.ObjectCollection derives from ListBox.ObjectCollection,
		/// so the cast accepts both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListItems(object items)
		{
			((ListBox.ObjectCollection)items).Clear();
		}

		/// <summary>
		/// Setting Sorted to true re-sorts the existing items, and later Add calls insert at the
		/// sorted position, so the index AddListItem returns is that position rather than the old
		/// count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListSorted(object listBox, bool sorted)
		{
			((ListBox)listBox).Sorted = sorted;
		}

		/// <summary>
		/// The int token is turned into a handle by TypeSupport.Calls alone; GetTypeFromHandle
		/// below turns such a handle into a Type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return TypeSupport.Calls.ResolveTypeHandle(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// The string operators compare ordinally and accept null, so two nulls are equal and null
		/// differs from "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextNotEqual(object first, object second)
		{
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddListItem(object items, object item)
		{
			return ((ListBox.ObjectCollection)items).Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHashtableCount(object table)
		{
			return ((Hashtable)table).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListItemCount(object items)
		{
			return ((ListBox.ObjectCollection)items).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return ResourceSupport.Calls.GetResourceManager();
		}

		/// <summary>
		/// The comparison is culture-sensitive and puts null before any string. The result is
		/// negative, zero or positive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareText(object first, object second)
		{
			return string.Compare((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		/// <summary>
		/// The Operators table returned here is what GetTableRows, SelectRows and
		/// FindOperatorByName expect as their table argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorsTable(object dataSet)
		{
			return ((OperatorsDS1)dataSet).Operators;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		/// <summary>
		/// InternalDataCollectionBase is the base of DataRowCollection, so this method can count
		/// the rows returned by GetTableRows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			return ((InternalDataCollectionBase)collection).Count;
		}

		/// <summary>
		/// The filter uses DataColumn expression syntax and the sort takes a form such as "name
		/// DESC". The result is a DataRow array that is empty, not null, when nothing matches. A
		/// malformed filter throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRows(object table, object filter, object sort, DataViewRowState rowState)
		{
			return ((DataTable)table).Select((string)filter, (string)sort, rowState);
		}

		/// <summary>
		/// An unknown column name throws ArgumentException, and a null cell comes back as
		/// DBNull.Value rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object row, object columnName)
		{
			return ((DataRow)row)[(string)columnName];
		}

		/// <summary>
		/// SelectedNode is null when nothing is selected, so passing the result straight to
		/// GetNodeText would then throw NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedNode(object treeView)
		{
			return ((TreeView)treeView).SelectedNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeText(object node)
		{
			return ((TreeNode)node).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ListContains(object items, object item)
		{
			return ((ListBox.ObjectCollection)items).Contains(item);
		}

		/// <summary>
		/// IndexOf returns -1 for an absent item, and SetItemChecked below throws
		/// ArgumentOutOfRangeException if given that -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ListIndexOf(object items, object item)
		{
			return ((ListBox.ObjectCollection)items).IndexOf(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemChecked(object listBox, int index, bool isChecked)
		{
			((CheckedListBox)listBox).SetItemChecked(index, isChecked);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListBoxItems(object listBox)
		{
			return ((ListBox)listBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContainsKey(object table, object key)
		{
			return ((Hashtable)table).ContainsKey(key);
		}

		/// <summary>
		/// A null or empty separator array splits on whitespace. Adjacent separators yield empty
		/// entries, so "a,,b" split on ',' gives "a", "", "b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyText(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// ListControl covers both ListBox and ComboBox. An index of -1 clears the selection, and
		/// other out-of-range values throw ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object listControl, int index)
		{
			((ListControl)listControl).SelectedIndex = index;
		}

		/// <summary>
		/// This method, GetTop, GetWidth and GetHeight read the control's bounds in pixels, with
		/// Left and Top measured from the parent's client area.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLeft(object control)
		{
			return ((Control)control).Left;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTop(object control)
		{
			return ((Control)control).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetWidth(object control)
		{
			return ((Control)control).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHeight(object control)
		{
			return ((Control)control).Height;
		}

		/// <summary>
		/// The control is clipped to the given region, and a null region restores the full
		/// rectangle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRegion(object control, object region)
		{
			((Control)control).Region = (Region)region;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedItems(object listBox)
		{
			return ((CheckedListBox)listBox).CheckedItems;
		}

		/// <summary>
		/// CheckedItems holds indeterminate items as well as checked ones, so both count toward
		/// this total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCheckedItemCount(object checkedItems)
		{
			return ((CheckedListBox.CheckedItemCollection)checkedItems).Count;
		}

		/// <summary>
		/// All conversion, including how null or non-numeric input is treated, is done by
		/// CheckData.Check_Int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object value)
		{
			return CheckData.Check_Int(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object comboBox)
		{
			return ((ComboBox)comboBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboItemCount(object items)
		{
			return ((ComboBox.ObjectCollection)items).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboItems(object items)
		{
			((ComboBox.ObjectCollection)items).Clear();
		}

		/// <summary>
		/// The returned value is the index at which the combo box placed the item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboItem(object items, object item)
		{
			return ((ComboBox.ObjectCollection)items).Add(item);
		}

		/// <summary>
		/// SelectedIndex is -1 when the tab control has no selected page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedTabIndex(object tabControl)
		{
			return ((TabControl)tabControl).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedTabIndex(object tabControl, int index)
		{
			((TabControl)tabControl).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedItemAt(object checkedItems, int index)
		{
			return ((CheckedListBox.CheckedItemCollection)checkedItems)[index];
		}

		/// <summary>
		/// The argument must be the OperatorsDataTable itself, such as the result of
		/// GetOperatorsTable, not the OperatorsDS1 data set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object table, object name)
		{
			return ((OperatorsDS1.OperatorsDataTable)table).FindByname((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		/// <summary>
		/// Trim removes leading and trailing whitespace, and a null text throws
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object first, object second)
		{
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckBoxChecked(object checkBox, bool isChecked)
		{
			((CheckBox)checkBox).Checked = isChecked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForCheck()
		{
			return SharedInstances.Calls.GetSettingsForCheck();
		}

		/// <summary>
		/// This shows a message box with no owner or caption and blocks until the user closes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCheckBoxChecked(object checkBox)
		{
			return ((CheckBox)checkBox).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItems(object listBox)
		{
			return ((ListBox)listBox).SelectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedItemCount(object selectedItems)
		{
			return ((ListBox.SelectedObjectCollection)selectedItems).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectionSource()
		{
			return SharedInstances.Calls.GetSelectionSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageSetting()
		{
			return SharedInstances.Calls.GetLanguageSetting();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object listBox)
		{
			return ((ListBox)listBox).SelectedItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForSelection()
		{
			return SharedInstances.Calls.GetSettingsForSelection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageResources()
		{
			return SharedInstances.Calls.GetMessageResources();
		}

		/// <summary>
		/// The owner is cast to IWin32Window, so any Form works, and the box stays modal to that
		/// window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		/// <summary>
		/// This method and the other Create helpers below return whatever SharedInstances.Calls
		/// supplies, typed as object, so callers must cast the result before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateItemSelectDialog()
		{
			return SharedInstances.Calls.CreateItemSelectDialog();
		}

		/// <summary>
		/// ShowDialog blocks until the form closes. A form shown this way is hidden but not
		/// disposed when closed, so whoever created it must dispose it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsForTabs()
		{
			return SharedInstances.Calls.GetSettingsForTabs();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTabPages(object tabControl)
		{
			return ((TabControl)tabControl).TabPages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabPageCount(object tabPages)
		{
			return ((TabControl.TabPageCollection)tabPages).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSecondItemSelectDialog()
		{
			return SharedInstances.Calls.CreateSecondItemSelectDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateGrid()
		{
			return SharedInstances.Calls.CreateGrid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDataSet()
		{
			return SharedInstances.Calls.CreateDataSet();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateReader()
		{
			return SharedInstances.Calls.CreateReader();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateMemoryStream()
		{
			return SharedInstances.Calls.CreateMemoryStream();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWorkbook()
		{
			return SharedInstances.Calls.CreateWorkbook();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSerializer()
		{
			return SharedInstances.Calls.CreateSerializer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateHashtable()
		{
			return SharedInstances.Calls.CreateHashtable();
		}

		/// <summary>
		/// TextBoxBase covers TextBox and RichTextBox. DeselectAll sets the selection length to
		/// zero and leaves the text unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeselectAllText(object textBox)
		{
			((TextBoxBase)textBox).DeselectAll();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreatePermissionInfo()
		{
			return SharedInstances.Calls.CreatePermissionInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateOperatorsData()
		{
			return SharedInstances.Calls.CreateOperatorsData();
		}

		/// <summary>
		/// ClearSelected only unselects items; on a CheckedListBox the check states stay as they
		/// are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListSelection(object listBox)
		{
			((ListBox)listBox).ClearSelected();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckLong(object value)
		{
			return CheckData.Check_Long(value);
		}

		/// <summary>
		/// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemAt(object items, int index)
		{
			return ((ListBox.ObjectCollection)items)[index];
		}

		/// <summary>
		/// The instance Equals compares ordinally but throws NullReferenceException when first is
		/// null, whereas TextEquals accepts null on either side.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object first, object second)
		{
			return ((string)first).Equals((string)second);
		}
	}
}
