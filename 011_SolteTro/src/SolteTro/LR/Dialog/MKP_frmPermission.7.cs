/*
 * Static helpers for the permission dialog that take and return plain object values, cast them to
 * the concrete WinForms, collection, data or string types, and forward to one member or call.
 * Callers pass the real instances: a mismatched type raises InvalidCastException at the cast, and
 * a null control, list or table raises NullReferenceException once its member is touched. Beyond
 * the casts, these helpers add no checks and keep no fields. Text lookups hand back whatever the
 * localization, resource and settings classes produce, unchanged and still typed as object, so
 * callers cast again before string use.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_frmPermission : Form
	{
		internal static void InitializeApplication()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		internal static object GetSessionData()
		{
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		/// <summary>
		/// Setting a null Font on a Control makes it fall back to its parent's or the default font
		/// rather than clearing it.
		/// </summary>
		internal static void SetControlFont(object control, object font) => ((Control)control).Font = (Font)font;

		internal static object GetControlFont(object control) => ((Control)control).Font;

		internal static object GetFontFamily(object font) => ((Font)font).FontFamily;

		internal static object GetPermissionData()
		{
			return App.Localization.StringResources.ResourceText12256();
		}

		/// <summary>
		/// A null text is accepted by Control.Text and reads back as an empty string; any
		/// non-string object fails at the cast.
		/// </summary>
		internal static void SetControlText(object control, object text) => ((Control)control).Text = (string)text;

		internal static object GetDisplayText()
		{
			return App.Localization.StringResources.ResourceText12276();
		}

		internal static void ReleaseHandle(object target)
		{
			Access.BrowserStartupHelper.ApplyInputMode(target);
		}

		internal static object GetPendingItems()
		{
			return App.Localization.StringResources.ResourceText12572();
		}

		internal static bool IsValidRecord(Access.BrowserStartupHelper.PageFlags flags)
		{
			return Access.BrowserStartupHelper.HasSiteFlag(flags);
		}

		internal static object LookupOperator(int id)
		{
			return ResourceHost.ResourceLookup.Lookup(id);
		}

		internal static object GetAppSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		/// <summary>
		/// The language setting comes back boxed as object, so callers cast it before comparing or
		/// concatenating.
		/// </summary>
		internal static object GetLanguage(object settings) => ((SolteTro.LR.Properties.Settings)settings).lng;

		/// <summary>
		/// string.Concat treats a null argument as empty, so "ab" joined with null gives "ab"
		/// rather than throwing.
		/// </summary>
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when the key is already present and
		/// ArgumentNullException on a null key, so filling a table twice with the same keys fails
		/// on the first repeat.
		/// </summary>
		internal static void AddToTable(object table, object key, object value) => ((Hashtable)table).Add(key, value);

		internal static object GetLoginInfo()
		{
			return App.Localization.StringResources.ResourceText12078();
		}

		internal static void SetToolItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;

		internal static void SetToolItemVisible(object item, bool visible) => ((ToolStripItem)item).Visible = visible;

		/// <summary>
		/// The value must lie between the bar's Minimum and Maximum; with the default range 0 to
		/// 100, passing 150 throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetProgressValue(object progressBar, int value) => ((ToolStripProgressBar)progressBar).Value = value;

		/// <summary>
		/// Enabling this WinForms Timer starts its Tick events on the UI thread; disabling stops
		/// them without resetting the interval.
		/// </summary>
		internal static void SetTimerEnabled(object timer, bool enabled) => ((Timer)timer).Enabled = enabled;

		internal static void SetControlEnabled(object control, bool enabled) => ((Control)control).Enabled = enabled;

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException if the worker is still busy from an
		/// earlier start.
		/// </summary>
		internal static void StartBackgroundWork(object worker) => ((BackgroundWorker)worker).RunWorkerAsync();

		/// <summary>
		/// A missing key yields null instead of an exception, so callers must handle null results.
		/// </summary>
		internal static object GetTableValue(object table, object key) => ((Hashtable)table)[key];

		internal static bool ConstantTrue() => true;

		internal static bool ConstantFalse() => false;

		/// <summary>
		/// The Hashtable enumerator yields boxed DictionaryEntry values in no guaranteed order.
		/// </summary>
		internal static object GetTableEnumerator(object table) => ((Hashtable)table).GetEnumerator();

		/// <summary>
		/// Current throws InvalidOperationException before the first MoveToNextItem call and after
		/// MoveToNextItem has returned false, so advance first and stop on false.
		/// </summary>
		internal static object GetEnumeratorCurrent(object enumerator) => ((IEnumerator)enumerator).Current;

		/// <summary>
		/// The object overload calls ToString on each argument and treats null as empty; 5 and "x"
		/// give "5x".
		/// </summary>
		internal static object ConcatObjects(object first, object second)
		{
			return string.Concat(first, second);
		}

		/// <summary>
		/// StartsWith(string) uses the current culture and throws ArgumentNullException when the
		/// prefix is null.
		/// </summary>
		internal static bool TextStartsWith(object text, object prefix) => ((string)text).StartsWith((string)prefix);

		internal static bool MoveToNextItem(object enumerator) => ((IEnumerator)enumerator).MoveNext();

		internal static void DisposeObject(object target) => ((IDisposable)target).Dispose();

		internal static object GetCheckedListItems(object list) => ((CheckedListBox)list).Items;

		internal static void ClearListItems(object items) => ((ListBox.ObjectCollection)items).Clear();

		/// <summary>
		/// Turning Sorted on reorders existing items and keeps later additions in order, so the
		/// index from AddListItem need not be the last position.
		/// </summary>
		internal static void SetListSorted(object list, bool sorted) => ((ListBox)list).Sorted = sorted;

		/// <summary>
		/// The integer token is resolved to a runtime type handle, which TypeFromHandle then turns
		/// into a Type.
		/// </summary>
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}

		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// String equality compares characters ordinally; two nulls count as equal and null differs
		/// from "".
		/// </summary>
		internal static bool IsNotEqualString(object first, object second)
		{
			return (string)first != (string)second;
		}

		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		internal static bool IsAdminUser(object publicData) => ((PublicData)publicData).IsAdmin;

		/// <summary>
		/// Returns the index where the item landed, which depends on the Sorted setting.
		/// </summary>
		internal static int AddListItem(object items, object item) => ((ListBox.ObjectCollection)items).Add(item);

		internal static int GetTableCount(object table) => ((Hashtable)table).Count;

		internal static int GetListItemCount(object items) => ((ListBox.ObjectCollection)items).Count;

		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static object GetCurrentDate()
		{
			return AppInfo2.OnlineState.GetStringFifteen();
		}

		/// <summary>
		/// string.Compare is culture-sensitive and orders null before any string; the result is
		/// negative, zero or positive, not strictly -1, 0 or 1.
		/// </summary>
		internal static int CompareStrings(object first, object second)
		{
			return string.Compare((string)first, (string)second);
		}

		internal static void SetControlVisible(object control, bool visible) => ((Control)control).Visible = visible;

		internal static object GetOperatorsTable(object dataSet) => ((OperatorsDS_Ext)dataSet).Operators;

		internal static object GetTableRows(object table) => ((DataTable)table).Rows;

		/// <summary>
		/// Counts entries of any data collection, such as the Rows collection from GetTableRows.
		/// </summary>
		internal static int GetDataCount(object collection) => ((InternalDataCollectionBase)collection).Count;

		internal static object GetLoginName(object settings) => ((SolteTro.LR.Properties.Settings)settings).loginname;

		internal static object FindOperatorByName(object table, object name) => ((OperatorsDS_Ext.OperatorsDataTable)table).FindByname((string)name);

		/// <summary>
		/// Returns the DataRow array matching the filter expression, ordered by the sort expression
		/// and limited to rows in the given DataViewRowState; a malformed expression throws.
		/// </summary>
		internal static object SelectDataRows(object table, object filter, object sort, DataViewRowState rowState) => ((DataTable)table).Select((string)filter, (string)sort, rowState);

		/// <summary>
		/// Looking up a column name the table lacks throws ArgumentException.
		/// </summary>
		internal static object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];

		internal static bool IsOperatorAddAllowed(object operatorRow, object targetRow)
		{
			return CustomMadeMethod.KMP_OperatorAdd_Judge((DataRow)operatorRow, (DataRow)targetRow);
		}

		internal static object GetSelectedTreeNode(object tree) => ((TreeView)tree).SelectedNode;

		internal static object GetTreeNodeText(object node) => ((TreeNode)node).Text;

		internal static bool ListContainsItem(object items, object item) => ((ListBox.ObjectCollection)items).Contains(item);

		/// <summary>
		/// IndexOf returns -1 when the item is absent, so callers check before passing the result
		/// to SetCheckedListItem.
		/// </summary>
		internal static int GetListItemIndex(object items, object item) => ((ListBox.ObjectCollection)items).IndexOf(item);

		/// <summary>
		/// The index must address an existing item or ArgumentOutOfRangeException is thrown.
		/// </summary>
		internal static void SetCheckedListItem(object list, int index, bool isChecked) => ((CheckedListBox)list).SetItemChecked(index, isChecked);

		internal static object GetListBoxItems(object list) => ((ListBox)list).Items;

		/// <summary>
		/// ContainsKey throws ArgumentNullException for a null key.
		/// </summary>
		internal static bool TableContainsKey(object table, object key) => ((Hashtable)table).ContainsKey(key);

		/// <summary>
		/// A null or empty separator array splits on whitespace; adjacent separators yield empty
		/// entries, so "a,,b" split on ',' gives "a", "", "b".
		/// </summary>
		internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);

		internal static bool IsNullOrEmptyString(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// Passing -1 clears the selection; any other value outside the item range throws.
		/// </summary>
		internal static void SetListSelectedIndex(object list, int index) => ((ListControl)list).SelectedIndex = index;

		internal static int GetControlLeft(object control) => ((Control)control).Left;

		internal static int GetControlTop(object control) => ((Control)control).Top;

		internal static int GetControlWidth(object control) => ((Control)control).Width;

		internal static int GetControlHeight(object control) => ((Control)control).Height;

		/// <summary>
		/// The Region clips both drawing and mouse hit-testing to its shape.
		/// </summary>
		internal static void SetControlRegion(object control, object region) => ((Control)control).Region = (Region)region;

		internal static object GetCheckedItems(object list) => ((CheckedListBox)list).CheckedItems;

		internal static int GetCheckedItemCount(object items) => ((CheckedListBox.CheckedItemCollection)items).Count;

		internal static int ValidateInteger(object value)
		{
			return CheckData.Check_Int(value);
		}

		internal static object GetComboItems(object comboBox) => ((ComboBox)comboBox).Items;

		internal static int GetComboItemCount(object items) => ((ComboBox.ObjectCollection)items).Count;

		internal static void ClearComboItems(object items) => ((ComboBox.ObjectCollection)items).Clear();

		internal static int AddComboItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);

		internal static int GetTabSelectedIndex(object tabControl) => ((TabControl)tabControl).SelectedIndex;

		internal static void SetTabSelectedIndex(object tabControl, int index) => ((TabControl)tabControl).SelectedIndex = index;

		/// <summary>
		/// The index counts checked items only: with items A, B, C and only C checked, index 0
		/// returns C.
		/// </summary>
		internal static object GetCheckedItemAt(object items, int index) => ((CheckedListBox.CheckedItemCollection)items)[index];

		internal static object GetControlText(object control) => ((Control)control).Text;

		/// <summary>
		/// Trim strips leading and trailing whitespace; a null text throws at the member call.
		/// </summary>
		internal static object TrimString(object text) => ((string)text).Trim();

		internal static bool IsEqualString(object first, object second)
		{
			return (string)first == (string)second;
		}

		internal static void SetCheckBoxChecked(object checkBox, bool isChecked) => ((CheckBox)checkBox).Checked = isChecked;

		internal static object GetPermissionFilter()
		{
			return App.Localization.StringResources.ResourceText12042();
		}

		/// <summary>
		/// Blocks until the user closes the box and returns the button pressed.
		/// </summary>
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		internal static bool IsCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;

		internal static object GetSelectedListItems(object list) => ((ListBox)list).SelectedItems;

		internal static int GetSelectedItemCount(object items) => ((ListBox.SelectedObjectCollection)items).Count;

		internal static object GetPermissionOptions()
		{
			return App.Localization.StringResources.ResourceText12196();
		}

		internal static object GetRoleList()
		{
			return App.Localization.StringResources.ResourceText12060();
		}

		internal static object GetSelectedListItem(object list) => ((ListBox)list).SelectedItem;

		internal static object GetMenuData()
		{
			return App.Localization.StringResources.ResourceText12516();
		}

		internal static object GetUserList()
		{
			return App.Localization.StringResources.ResourceText12534();
		}

		/// <summary>
		/// The owner keeps the box modal to that window; the default button decides which choice
		/// Enter selects.
		/// </summary>
		internal static DialogResult ShowMessageWithOptions(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		internal static object GetConfirmState()
		{
			return App.Localization.StringResources.ResourceText12096();
		}

		/// <summary>
		/// ShowDialog runs modally; a form closed this way is hidden, not disposed, so its fields
		/// remain readable after return.
		/// </summary>
		internal static DialogResult ShowFormDialog(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);

		internal static object GetPermissionTree()
		{
			return App.Localization.StringResources.ResourceText12116();
		}

		internal static object GetTabPages(object tabControl) => ((TabControl)tabControl).TabPages;

		internal static int GetTabPageCount(object pages) => ((TabControl.TabPageCollection)pages).Count;

		internal static object GetFormData()
		{
			return App.Localization.StringResources.ResourceText12296();
		}

		internal static object GetStatusData()
		{
			return App.Localization.StringResources.ResourceText12316();
		}

		internal static object GetTimerData()
		{
			return App.Localization.StringResources.ResourceText12336();
		}

		internal static object GetGridData()
		{
			return App.Localization.StringResources.ResourceText12356();
		}

		internal static object GetDetailData()
		{
			return App.Localization.StringResources.ResourceText12376();
		}

		internal static object GetListData()
		{
			return App.Localization.StringResources.ResourceText12396();
		}

		internal static object GetSearchData()
		{
			return App.Localization.StringResources.ResourceText12416();
		}

		internal static object GetFilterData()
		{
			return App.Localization.StringResources.ResourceText12436();
		}

		/// <summary>
		/// DeselectAll removes the highlight without changing the text.
		/// </summary>
		internal static void DeselectText(object textBox) => ((TextBoxBase)textBox).DeselectAll();

		internal static object GetResultData()
		{
			return App.Localization.StringResources.ResourceText12456();
		}
	}
}
