/*
 * Static helpers for the partial WeiXinHistoryMessageView form. Each one wraps a single framework
 * or project call behind object-typed parameters and casts them back to the concrete type before
 * acting: ToolStrip, DataGridView, DateTimePicker, DataTable, PagingParam, SyncWeiXinHistory and
 * others. They cover attaching and detaching control events, date picker setup, string joining and
 * formatting, DataTable column and row access, paging totals, and the history sync object's
 * properties and start call. The file declares no fields, so any shared state lives in the
 * controls, PagingParam and SyncWeiXinHistory instances passed in. An object-typed argument of the
 * wrong type throws InvalidCastException at the cast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using CRM.SQLiteDataHelper;
using DataHelpers;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using WeiXin.Common;
using WeiXin.Manager;
using WeiXin.Models;

namespace WeiXin
{
	public partial class WeiXinHistoryMessageView : Form
	{
		/// <summary>
		/// The handler object must really be a ToolStripItemClickedEventHandler, or the cast throws
		/// before anything is attached. Each call adds one more subscription, so attaching the same
		/// handler twice makes it run twice per click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachToolStripItemClicked(object toolStrip, object handler) => ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;

		/// <summary>
		/// When true, binding a DataSource makes the grid create one column per bound column or
		/// property. When false, only the columns already defined on the grid are shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoGenerateColumns(object grid, bool value) => ((DataGridView)grid).AutoGenerateColumns = value;

		/// <summary>
		/// Returns local wall-clock time. DateTime comparison looks only at ticks and ignores Kind,
		/// so values compared with this one should also be local.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// CustomFormat, set through SetCustomDateFormat, is only applied while Format is
		/// DateTimePickerFormat.Custom, so a custom pattern needs both calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerFormat(object picker, DateTimePickerFormat format) => ((DateTimePicker)picker).Format = format;

		/// <summary>
		/// Returns whatever LocalizedStrings.LocalizedString560278 returns, typed as object, and
		/// callers must cast it themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataContext()
		{
			return LocalizedStrings.LocalizedString560278();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCustomDateFormat(object picker, object format) => ((DateTimePicker)picker).CustomFormat = (string)format;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImeMode(object control, ImeMode mode) => ((Control)control).ImeMode = mode;

		/// <summary>
		/// A value below the picker's MinDate makes the setter throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaxDate(object picker, DateTime value) => ((DateTimePicker)picker).MaxDate = value;

		/// <summary>
		/// ValueChanged also fires when Value is assigned from code, not only on user edits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDateValueChanged(object picker, object handler) => ((DateTimePicker)picker).ValueChanged += (EventHandler)handler;

		/// <summary>
		/// CheckedChanged fires for assignments made through SetCheckedState as well, but only when
		/// the checked state actually changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachCheckedChanged(object checkBox, object handler) => ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachTabSelectionChanged(object tabControl, object handler) => ((TabControl)tabControl).SelectedIndexChanged += (EventHandler)handler;

		/// <summary>
		/// Paired with DetachKeyDown, which must be given the same delegate to remove it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachKeyDown(object control, object handler) => ((Control)control).KeyDown += (KeyEventHandler)handler;

		/// <summary>
		/// Collapsing Panel1 hides it and lets Panel2 fill the container, and false restores both
		/// panels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanel1Collapsed(object splitContainer, bool value) => ((SplitContainer)splitContainer).Panel1Collapsed = value;

		/// <summary>
		/// Paired with DetachSelectionChanged. Delegate equality compares target and method, so
		/// detaching needs an equal delegate, not necessarily the same instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachSelectionChanged(object grid, object handler) => ((DataGridView)grid).SelectionChanged += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachSorted(object grid, object handler) => ((DataGridView)grid).Sorted += (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDoubleClick(object control, object handler) => ((Control)control).DoubleClick += (EventHandler)handler;

		/// <summary>
		/// -1 clears the selection, and any other value outside 0..Count-1 throws
		/// ArgumentOutOfRangeException. For example, with three items the accepted values are -1,
		/// 0, 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboSelectedIndex(object comboBox, int index) => ((ToolStripComboBox)comboBox).SelectedIndex = index;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachFormClosing(object form, object handler) => ((Form)form).FormClosing += (FormClosingEventHandler)handler;

		/// <summary>
		/// Stores a back-reference to a WeiXinHistoryMessageView on the sync object, and view may
		/// be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHistoryView(object sync, object view) => ((SyncWeiXinHistory)sync).WeiXinHistoryView = (WeiXinHistoryMessageView)view;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageWorker(object sync) => ((SyncWeiXinHistory)sync).SyncWeiXinHistoryMessageWorker;

		/// <summary>
		/// IsBusy stays true from RunWorkerAsync until the worker completes. Starting the same
		/// worker again while it is busy throws InvalidOperationException, so this check has to
		/// come before any start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object worker) => ((BackgroundWorker)worker).IsBusy;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetPickerValue(object picker) => ((DateTimePicker)picker).Value;

		/// <summary>
		/// Valid indexes run from 0 to GetComboItemCount minus one, and anything outside that range
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItemAt(object items, int index) => ((ComboBox.ObjectCollection)items)[index];

		/// <summary>
		/// Reads by column position, so the result depends on the column order of the underlying
		/// table or view.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowViewValue(object rowView, int index) => ((DataRowView)rowView)[index];

		/// <summary>
		/// Uses instance Equals, so a null left operand throws NullReferenceException.
		/// IsStringEqualExact uses == instead, which treats two nulls as equal. Both compare
		/// ordinally and are case-sensitive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStringEqual(object left, object right) => ((string)left).Equals((string)right);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboItemCount(object items) => ((ComboBox.ObjectCollection)items).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckedState(object checkBox, bool value) => ((CheckBox)checkBox).Checked = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetWindowState(object form) => ((Form)form).WindowState;

		/// <summary>
		/// Moves the control to the top of the z-order among its siblings, so it draws over
		/// controls that overlap it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control) => ((Control)control).BringToFront();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetSyncTime(object sync) => ((SyncWeiXinHistory)sync).SyncTime;

		/// <summary>
		/// Strictly earlier: equal times return false, and Kind is ignored, as with every DateTime
		/// comparison.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBeforeTime(DateTime left, DateTime right)
		{
			return left < right;
		}

		/// <summary>
		/// This and the name, start-time and end-time setters only assign properties on the sync
		/// object. InvokeOpenSync is a separate call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWeiXinCode(object sync, object code) => ((SyncWeiXinHistory)sync).WeiXinCode = (string)code;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWeiXinName(object sync, object name) => ((SyncWeiXinHistory)sync).WeiXinName = (string)name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentStartTime(object sync, DateTime value) => ((SyncWeiXinHistory)sync).CurrentStartTime = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentEndTime(object sync, DateTime value) => ((SyncWeiXinHistory)sync).CurrentEndTime = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeOpenSync(object sync) => ((SyncWeiXinHistory)sync).OpenSync();

		/// <summary>
		/// string.Concat treats null as empty, so ("a", null, "b", "c") yields "abc".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		/// <summary>
		/// values must be a string[], and null elements count as empty. An object[] goes through
		/// ConcatObjectArray instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object values)
		{
			return string.Concat((string[])values);
		}

		/// <summary>
		/// Returns -1 when no item is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboSelectedIndex(object comboBox) => ((ToolStripComboBox)comboBox).SelectedIndex;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListSelectedValue(object listControl) => ((ListControl)listControl).SelectedValue;

		/// <summary>
		/// Convert.ToInt32(object) returns 0 for null and rounds halves to even, so 2.5 gives 2 and
		/// 3.5 gives 4. It throws FormatException for non-numeric strings and InvalidCastException
		/// for DBNull or other non-convertible values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32Value(object value)
		{
			return Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedItem(object comboBox) => ((ToolStripComboBox)comboBox).SelectedItem;

		/// <summary>
		/// Removes leading and trailing whitespace only. A null text throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object text) => ((string)text).Trim();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control) => ((Control)control).Text;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlTag(object control) => ((Control)control).Tag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCheckedState(object checkBox) => ((CheckBox)checkBox).Checked;

		/// <summary>
		/// Passes the operator kind to PublicData.CheckPurview and returns its long result
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind)
		{
			return PublicData.CheckPurview(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentUserId()
		{
			return Models.Global.UserID;
		}

		/// <summary>
		/// With RemoveEmptyEntries, "a,,b" split on ',' gives ["a","b"], while None gives
		/// ["a","","b"]. SplitByChars always keeps the empty entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByCharsWithOptions(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);

		/// <summary>
		/// Ordinal and case-sensitive. A null value throws ArgumentNullException, and a null text
		/// throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsText(object text, object value) => ((string)text).Contains((string)value);

		/// <summary>
		/// SelectedText is the highlighted part of the editable text box, not the text of the
		/// selected item, which GetComboSelectedItem returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedText(object comboBox) => ((ToolStripComboBox)comboBox).SelectedText;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionTypeParam(object typeSet) => ((WeiXinHistorySessionTypeSet)typeSet).SessionTypeParam;

		/// <summary>
		/// This and the five getters after it each read one of the A, B and C client and user
		/// counts from a SessionTypeParamSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAClientNum(object paramSet) => ((SessionTypeParamSet)paramSet).AClientNum;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAUserNum(object paramSet) => ((SessionTypeParamSet)paramSet).AUserNum;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBClientNum(object paramSet) => ((SessionTypeParamSet)paramSet).BClientNum;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBUserNum(object paramSet) => ((SessionTypeParamSet)paramSet).BUserNum;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCClientNum(object paramSet) => ((SessionTypeParamSet)paramSet).CClientNum;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCUserNum(object paramSet) => ((SessionTypeParamSet)paramSet).CUserNum;

		/// <summary>
		/// Placeholder indexes must stay below the array length. "{0}:{1}" with ["x","y"] gives
		/// "x:y", but "{2}" with two arguments throws FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatWithArray(object format, object args)
		{
			return string.Format((string)format, (object[])args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCacheDbContext()
		{
			return DataEntitysManage.CacheWeiXinDbContext;
		}

		/// <summary>
		/// ToArray copies the list into a new array, so later changes to the list do not reach
		/// parameters already built from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToSqliteParameterArray(object parameters) => ((List<SQLiteParameter>)parameters).ToArray();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table) => ((DataTable)table).Rows;

		/// <summary>
		/// Accepts any InternalDataCollectionBase, so it counts both the DataRowCollection from
		/// GetTableRows and the DataColumnCollection from GetTableColumns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection) => ((InternalDataCollectionBase)collection).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPagingRowTotal(object paging, int value) => ((PagingParam)paging).RowTotal = value;

		/// <summary>
		/// Removing a handler that is not attached is a no-op.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachSelectionChanged(object grid, object handler) => ((DataGridView)grid).SelectionChanged -= (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachKeyDown(object control, object handler) => ((Control)control).KeyDown -= (KeyEventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachSorted(object grid, object handler) => ((DataGridView)grid).Sorted -= (EventHandler)handler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDoubleClick(object control, object handler) => ((Control)control).DoubleClick -= (EventHandler)handler;

		/// <summary>
		/// Empties the item collection. Items added later through AddToolStripItem start again at
		/// index 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearToolStripItems(object items) => ((ToolStripItemCollection)items).Clear();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPageSize(object paging) => ((PagingParam)paging).PageSize;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPageIndex(object paging) => ((PagingParam)paging).PageIndex;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatOneArg(object format, object arg)
		{
			return string.Format((string)format, arg);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatTwoArgs(object format, object arg0, object arg1)
		{
			return string.Format((string)format, arg0, arg1);
		}

		/// <summary>
		/// The enumerator starts before the first element. AdvanceEnumerator must return true
		/// before GetEnumeratorCurrent is read, and reading Current before that or after it returns
		/// false is not valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator2(object collection) => ((InternalDataCollectionBase)collection).GetEnumerator();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator) => ((IEnumerator)enumerator).Current;

		/// <summary>
		/// An unknown column name throws ArgumentException. A missing value comes back as
		/// DBNull.Value, not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowField(object row, object columnName) => ((DataRow)row)[(string)columnName];

		/// <summary>
		/// Convert.ToInt32(string) returns 0 for null and throws FormatException for input like
		/// "12a". It throws OverflowException for values beyond the int range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseStringToInt(object text)
		{
			return Convert.ToInt32((string)text);
		}

		/// <summary>
		/// Looks up a WeiXinGlobal by code through SiteManager, and GetGlobalWeiXinName reads its
		/// name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadWeiXinGlobal(object code)
		{
			return SiteManager.GetWeiXinGlobalByCode((string)code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGlobalWeiXinName(object global) => ((WeiXinGlobal)global).WeiXinName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTag(object item, object tag) => ((ToolStripItem)item).Tag = tag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachToolStripItemClick(object item, object handler) => ((ToolStripItem)item).Click += (EventHandler)handler;

		/// <summary>
		/// Returns the index at which the item was added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToolStripItem(object items, object item) => ((ToolStripItemCollection)items).Add((ToolStripItem)item);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator) => ((IEnumerator)enumerator).MoveNext();

		/// <summary>
		/// Calls ToString on each element and treats nulls as empty, so [1, "x", null] gives "1x".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjectArray(object values)
		{
			return string.Concat((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPagingRowTotal(object paging) => ((PagingParam)paging).RowTotal;

		/// <summary>
		/// Passes page size first and row total second to the db context's GetPageTotal and returns
		/// its result, which SetPagingPageTotal can then store.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CalculatePageTotal(object dbContext, int PageSize, int RowTotal) => ((SQLiteDbContext)dbContext).GetPageTotal(PageSize, RowTotal);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPagingPageTotal(object paging, int value) => ((PagingParam)paging).PageTotal = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnName(object column, object name) => ((DataColumn)column).ColumnName = (string)name;

		/// <summary>
		/// A column's DataType cannot change once the table holds data, so it has to be set before
		/// rows are added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnDataType(object column, Type type) => ((DataColumn)column).DataType = type;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object table) => ((DataTable)table).Columns;

		/// <summary>
		/// Adding a column whose name already exists in the table throws DuplicateNameException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTableColumn(object columns, object column) => ((DataColumnCollection)columns).Add((DataColumn)column);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByChars(object text, object separators) => ((string)text).Split((char[])separators);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowField(object row, object columnName, object value) => ((DataRow)row)[(string)columnName] = value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ParseStringToDouble(object text)
		{
			return Convert.ToDouble((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatMinutesAsText(double Minute)
		{
			// Forwards the minute count to DateTimeExtend.MinuteToString and returns its text.
			return DateTimeExtend.MinuteToString(Minute);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(object grid, object dataSource) => ((DataGridView)grid).DataSource = dataSource;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPagingPageTotal(object paging) => ((PagingParam)paging).PageTotal;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMessageCount(object messages) => ((List<Models.Message>)messages).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetMessageCreateTime(object message) => ((Models.Message)message).CreateTime;

		/// <summary>
		/// Returns the result of LocalizedStrings.LocalizedString424868 as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMainDbContext()
		{
			return LocalizedStrings.LocalizedString424868();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime CheckDateTimeValue(object value)
		{
			// Forwards to CheckData.Check_DateTime, and ConvertToLocalDateTime and
			// FormatDateTimeString likewise forward to CheckData.
			return CheckData.Check_DateTime(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ConvertToLocalDateTime(DateTime time)
		{
			return CheckData.local_DateTime(time);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatDateTimeString(DateTime time, object format)
		{
			return CheckData.DateTime_ToString(time, (string)format);
		}

		/// <summary>
		/// Append returns the same builder, so the result can be chained, and a null text appends
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendToBuilder(object builder, object text) => ((StringBuilder)builder).Append((string)text);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		/// <summary>
		/// Returns the result of LocalizedStrings.LocalizedString424848 as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSiteDbContext()
		{
			return LocalizedStrings.LocalizedString424848();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object control) => ((Control)control).Font;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFontName(object font) => ((Font)font).Name;

		/// <summary>
		/// Loading happens asynchronously, so the browser's Document is not ready until
		/// DocumentCompleted fires.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBrowserDocumentText(object browser, object text) => ((WebBrowser)browser).DocumentText = (string)text;

		/// <summary>
		/// The == operator compares ordinally, gives true for two nulls and false when only one
		/// side is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsStringEqualExact(object left, object right)
		{
			return (string)left == (string)right;
		}

		/// <summary>
		/// Gives a negative TimeSpan when left is earlier, and Kind is ignored. For example, 10:30
		/// minus 10:00 gives 00:30:00, whose TotalMinutes is 30.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TimeSpan SubtractDateTimes(DateTime left, DateTime right)
		{
			return left - right;
		}

		/// <summary>
		/// Returns -1 when the character is absent. For example, "a.b.c" with '.' gives 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int LastIndexOfChar(object text, char value) => ((string)text).LastIndexOf(value);
	}
}
