/*
 * Provides static adapters on the form class; each takes its arguments as object, casts them to
 * one concrete type and performs a single property access, event subscription or call. Because
 * every cast is explicit, a value of the wrong type throws InvalidCastException at the call rather
 * than failing later. The helpers keep no state of their own. Some only make sense in sequence,
 * such as walking a table's rows with an enumerator, or binding a ComboBox and then selecting a
 * value, so their order matters. Several simply forward to other classes and return whatever those
 * produce.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        internal static void RunStartupSequence()
        {
            RuntimeSupport.Bootstrap.Preload();
        }

        internal static object FetchItemByIndex(int index)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(index);
        }

        internal static object ReadCurrentValue()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        /// <summary>
        /// Casting a null font gives null, and assigning null to Control.Font makes the control use
        /// its parent's font again.
        /// </summary>
        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SubmitValue(object value)
        {
            Access.BrowserStartupHelper.ApplyInputMode(value);
        }

        internal static object GetSelectedTable()
        {
            return AccountServices.AccountLookup.xoqykW20lLE();
        }

        /// <summary>
        /// A null or empty text leaves the control with no visible tooltip.
        /// </summary>
        internal static void SetControlToolTip(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        /// <summary>
        /// Removal needs a delegate equal to the attached one, meaning the same method and target;
        /// removing one that was never attached does nothing. Each += adds another copy, so pairing
        /// this with AttachComboSelectionHandler keeps the handler from running twice per change.
        /// </summary>
        internal static void DetachComboSelectionHandler(object combo, object handler)
        {
            ((ComboBox)combo).SelectedIndexChanged -= (EventHandler)handler;
        }

        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        internal static object GetLanguageTable(object publicData)
        {
            return ((PublicData)publicData).LngTb;
        }

        /// <summary>
        /// While DataSource is non-null the Items collection cannot be changed directly, so
        /// AddComboItem and ClearComboItems throw ArgumentException until DataSource is set back to
        /// null.
        /// </summary>
        internal static void SetComboDataSource(object combo, object dataSource)
        {
            ((ComboBox)combo).DataSource = dataSource;
        }

        /// <summary>
        /// The name must match a column or property of the bound DataSource, or the list shows the
        /// item's default text.
        /// </summary>
        internal static void SetDisplayMember(object listControl, object member)
        {
            ((ListControl)listControl).DisplayMember = (string)member;
        }

        /// <summary>
        /// ValueMember must be non-empty before SetSelectedValue runs, because the SelectedValue
        /// setter throws InvalidOperationException when it is empty.
        /// </summary>
        internal static void SetValueMember(object listControl, object member)
        {
            ((ListControl)listControl).ValueMember = (string)member;
        }

        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// The enumerator starts before the first row. AdvanceEnumerator must return true before
        /// GetEnumeratorCurrent is read, and a false result means every element has been visited.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// A lookup by column name throws ArgumentException when the table has no such column. A
        /// database null comes back as DBNull.Value, not null.
        /// </summary>
        internal static object GetRowField(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        internal static object GetAppSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        internal static object GetLngSetting(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).lng;
        }

        internal static object ResolveValue(object value)
        {
            return Access.BrowserStartupHelper.MapLabel(value);
        }

        /// <summary>
        /// String equality is ordinal and case-sensitive and treats two nulls as equal, so "en" and
        /// "EN" differ while null and null match.
        /// </summary>
        internal static bool IsSameText(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// The argument must implement IDisposable, otherwise the cast throws InvalidCastException
        /// before anything is released.
        /// </summary>
        internal static void DisposeResource(object resource)
        {
            ((IDisposable)resource).Dispose();
        }

        /// <summary>
        /// An index of -1 clears the selection; any other value outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        internal static void AttachComboSelectionHandler(object combo, object handler)
        {
            ((ComboBox)combo).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetItemText(object item)
        {
            return ((ToolStripItem)item).Text;
        }

        internal static int ValidateInteger(object value)
        {
            return CheckData.Check_Int(value);
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException when the worker is already running, so
        /// this check belongs before StartWorkerAsync.
        /// </summary>
        internal static bool IsWorkerBusy(object worker)
        {
            return ((BackgroundWorker)worker).IsBusy;
        }

        internal static object GetBindingSort(object bindingSource)
        {
            return ((BindingSource)bindingSource).Sort;
        }

        /// <summary>
        /// Returns true for null and "" but false for "  ", since whitespace counts as content.
        /// </summary>
        internal static bool IsEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// string.Concat treats a null part as empty, so "a", null and "c" give "ac".
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// The value must lie between the bar's Minimum and Maximum, which default to 0 and 100;
        /// 150 with those defaults throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetProgressValue(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Value = value;
        }

        internal static void SetItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// True starts raising Tick at the timer's Interval; false stops it and keeps the Interval
        /// unchanged.
        /// </summary>
        internal static void SetTimerEnabled(object timer, bool enabled)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = enabled;
        }

        internal static object LoadCurrentData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString209112();
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        /// <summary>
        /// Returns null when nothing is selected.
        /// </summary>
        internal static object GetSelectedValue(object listControl)
        {
            return ((ListControl)listControl).SelectedValue;
        }

        internal static void SetUseWaitCursor(object control, bool useWaitCursor)
        {
            ((Control)control).UseWaitCursor = useWaitCursor;
        }

        /// <summary>
        /// The argument is handed to the DoWork handler, where GetWorkArgument reads it back from
        /// DoWorkEventArgs.
        /// </summary>
        internal static void StartWorkerAsync(object worker, object argument)
        {
            ((BackgroundWorker)worker).RunWorkerAsync(argument);
        }

        internal static object GetComboSelectedItem(object combo)
        {
            return ((ComboBox)combo).SelectedItem;
        }

        internal static object LoadTableCollection()
        {
            return AccountServices.AccountLookup.fQ2yicRsXtV();
        }

        internal static object LoadReportData()
        {
            return AccountServices.AccountLookup.MfgyiqgdbPw();
        }

        internal static object LoadConfigData()
        {
            return AccountServices.AccountLookup.pDtyiMvL7Z5();
        }

        internal static bool IsDifferentText(object left, object right)
        {
            return (string)left != (string)right;
        }

        internal static object GetKeywordDataTable(object dataSet)
        {
            return ((dsKeyWordKind)dataSet).DataTable1;
        }

        /// <summary>
        /// The argument must be a real string[], so an object[] that holds strings fails the cast.
        /// Null elements count as empty, so {"a", null, "b"} gives "ab".
        /// </summary>
        internal static object JoinStrings(object parts)
        {
            return string.Concat((string[])parts);
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax, for example "Name = 'abc'". No match
        /// returns an empty DataRow array rather than null, and a malformed expression throws.
        /// </summary>
        internal static object SelectRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// The values come back in the table's column order, so index 0 matches the first column.
        /// </summary>
        internal static object GetRowItems(object row)
        {
            return ((DataRow)row).ItemArray;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        /// <summary>
        /// A null input throws NullReferenceException because Trim is called on it directly; "  key
        /// " gives "key".
        /// </summary>
        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        internal static object GetComboItems(object combo)
        {
            return ((ComboBox)combo).Items;
        }

        internal static void ClearComboItems(object items)
        {
            ((ComboBox.ObjectCollection)items).Clear();
        }

        /// <summary>
        /// Returns the new item's position, for example 0 right after ClearComboItems.
        /// </summary>
        internal static int AddComboItem(object items, object item)
        {
            return ((ComboBox.ObjectCollection)items).Add(item);
        }

        internal static void SetSelectedValue(object listControl, object value)
        {
            ((ListControl)listControl).SelectedValue = value;
        }

        internal static object LoadKeywordTables()
        {
            return AccountServices.AccountLookup.OY0ykEg0r3C();
        }

        internal static object LoadRobotSettings()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422044();
        }

        internal static object LoadRobotList()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421890();
        }

        /// <summary>
        /// The handler is added with +=, so calling this twice makes it run twice per click.
        /// </summary>
        internal static void AttachLinkClickedHandler(object linkLabel, object handler)
        {
            ((ToolStripLinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// A transparent back colour lets the owning strip's background show behind the item.
        /// </summary>
        internal static void SetItemBackColor(object item, Color color)
        {
            ((ToolStripItem)item).BackColor = color;
        }

        /// <summary>
        /// Padding is the inner space between the item's edge and its content, while SetItemMargin
        /// sets the outer space to neighbouring items. Both are given as left, top, right, bottom.
        /// </summary>
        internal static void SetItemPadding(object item, Padding padding)
        {
            ((ToolStripItem)item).Padding = padding;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// Index 0 puts the item first. Indexes from 0 through Count are accepted and anything
        /// beyond throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void InsertToolStripItem(object items, int index, object item)
        {
            ((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
        }

        internal static object LoadToolStripData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421912();
        }

        internal static void SetItemMargin(object item, Padding margin)
        {
            ((ToolStripItem)item).Margin = margin;
        }

        internal static object LoadKeywordSettings()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421934();
        }

        internal static object LoadDisplayData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421956();
        }

        internal static object LoadPanelData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421978();
        }

        /// <summary>
        /// The item is appended, so the returned index equals the collection's Count before the
        /// call.
        /// </summary>
        internal static int AddToolStripItem(object items, object item)
        {
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static object LoadStatusData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.cCIFY28JPtn();
        }

        /// <summary>
        /// Blocks until the box is closed; with the single default button the result is
        /// DialogResult.OK.
        /// </summary>
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// Setting Cancel to true tells the code that raised the event to abandon the action, such
        /// as a form close during FormClosing.
        /// </summary>
        internal static void SetCancelRequested(object eventArgs, bool cancel)
        {
            ((CancelEventArgs)eventArgs).Cancel = cancel;
        }

        internal static object LoadTreeData()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423648();
        }

        /// <summary>
        /// Every occurrence is replaced using an ordinal match. An empty oldValue throws
        /// ArgumentException, and a null newValue deletes the matches, so "a-b-c" with "-" and null
        /// gives "abc".
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static void SetHttpPostMode(object handler, int value)
        {
            ((Zoos_Http.HttpHandler)handler).PostMode = value;
        }

        internal static void SetHttpKeepAlive(object handler, bool value)
        {
            ((Zoos_Http.HttpHandler)handler).KeepAlive = value;
        }

        internal static object GetSerialNumberInfo(object publicData)
        {
            return ((PublicData)publicData).GetSNInfo();
        }

        internal static void AddHttpPostKey(object handler, object key, object value)
        {
            ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);
        }

        /// <summary>
        /// Becomes true only after CancelAsync on a worker whose WorkerSupportsCancellation is set.
        /// DoWork code must poll it and stop by itself.
        /// </summary>
        internal static bool IsWorkerCancelPending(object worker)
        {
            return ((BackgroundWorker)worker).CancellationPending;
        }

        /// <summary>
        /// The one-argument StartsWith compares with the current culture rather than ordinally, and
        /// a null prefix throws ArgumentNullException.
        /// </summary>
        internal static bool StartsWithText(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }

        internal static object GetWorkArgument(object eventArgs)
        {
            return ((DoWorkEventArgs)eventArgs).Argument;
        }

        internal static object LoadServerList()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        internal static object GetHttpUrlStream(object handler, object url)
        {
            return ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);
        }

        internal static bool AddHttpPostZipFile(object handler, object name, object stream)
        {
            return ((Zoos_Http.HttpHandler)handler).AddPostZipFile((string)name, (Stream)stream);
        }

        internal static object GetHttpUrl(object handler, object url)
        {
            return ((Zoos_Http.HttpHandler)handler).GetUrl((string)url);
        }

        internal static void SetExcelSaveFile(object helper, object fileName)
        {
            ((NPOIHelper)helper).SaveFile = (string)fileName;
        }

        internal static object GetKeywordTables(object dataSet)
        {
            return ((dsKeyWordKind)dataSet).Tables;
        }

        /// <summary>
        /// Tables, column and row collections all derive from InternalDataCollectionBase, so this
        /// works for each. With two tables, the valid indexes for GetTableAt are 0 and 1.
        /// </summary>
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static object GetTableAt(object tables, int index)
        {
            return ((DataTableCollection)tables)[index];
        }

        internal static object LoadExcelData()
        {
            return AccountServices.AccountLookup.CaeykaTlFC1();
        }

        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        internal static object GetColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        internal static void WriteExcelCell(object helper, object sheetName, int row, int col, object value)
        {
            ((NPOIHelper)helper).WriteToCell((string)sheetName, row, col, (string)value);
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static void WriteDebugLog(object message)
        {
            DebugLogger.debug((string)message);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws IndexOutOfRangeException.
        /// </summary>
        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// The position follows the table's column order, as GetColumnAt and GetColumnName report
        /// it.
        /// </summary>
        internal static object GetRowValue(object row, int index)
        {
            return ((DataRow)row)[index];
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        internal static object GetGridColumnAt(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        /// <summary>
        /// A DataGridViewColumn is a DataGridViewBand, so results of GetGridColumnAt can be passed
        /// here directly.
        /// </summary>
        internal static bool IsGridBandVisible(object band)
        {
            return ((DataGridViewBand)band).Visible;
        }

        internal static object LoadGridData()
        {
            return AccountServices.AccountLookup.Py1ykrgE25D();
        }

        internal static object GetColumnHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        internal static int GetGridColumnCount(object grid)
        {
            // Hidden columns are included in this count, so a loop over it must test
            // IsGridBandVisible to skip them.
            return ((DataGridView)grid).ColumnCount;
        }
    }
}
