using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CSkin;
using SolteTro.LR.Properties;
using Zoos_Http;
using syronixWS.LR.Local;
using SolteTro.LR.DS;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
	public partial class ConfigLogFrm : Form
	{
		/// <summary>
		/// Every helper here carries NoInlining, so the JIT keeps each one as its own call, and it
		/// shows as a separate frame in stack traces. The helpers take object and cast inside, so
		/// an argument of the wrong type fails with an InvalidCastException raised from the helper,
		/// not at the call site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTextAlign(object item, System.Drawing.ContentAlignment value) => ((System.Windows.Forms.ToolStripItem)item).TextAlign = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridAllowUserToAddRows(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AllowUserToAddRows = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridAllowUserToDeleteRows(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AllowUserToDeleteRows = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridAllowUserToResizeRows(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AllowUserToResizeRows = value;
		/// <summary>
		/// Set this to false before the grid's DataSource is set. While it is true, binding adds a
		/// generated column for every field of the source next to the columns added by hand.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridAutoGenerateColumns(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AutoGenerateColumns = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnHeadersHeightSizeMode(object grid, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode value) => ((System.Windows.Forms.DataGridView)grid).ColumnHeadersHeightSizeMode = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object grid) => ((System.Windows.Forms.DataGridView)grid).Columns;
		/// <summary>
		/// A column that already belongs to a grid makes AddRange throw InvalidOperationException,
		/// so every column in the array must be newly created.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddGridColumnRange(object columns, object range) => ((System.Windows.Forms.DataGridViewColumnCollection)columns).AddRange((System.Windows.Forms.DataGridViewColumn[])range);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(object grid, object value) => ((System.Windows.Forms.DataGridView)grid).DataSource = value;
		/// <summary>
		/// A grid that is ReadOnly blocks editing in every cell, whatever each column's own
		/// ReadOnly setting is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridReadOnly(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).ReadOnly = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridRowHeadersVisible(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).RowHeadersVisible = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridRowTemplate(object grid) => ((System.Windows.Forms.DataGridView)grid).RowTemplate;
		/// <summary>
		/// When this is applied to the grid's RowTemplate, the height affects only rows created
		/// afterwards. Rows that already exist keep their height.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridRowHeight(object row, int value) => ((System.Windows.Forms.DataGridViewRow)row).Height = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBindingSourceDataMember(object source, object value) => ((System.Windows.Forms.BindingSource)source).DataMember = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBindingSourceDataSource(object source, object value) => ((System.Windows.Forms.BindingSource)source).DataSource = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDataSetName(object dataSet, object value) => ((System.Data.DataSet)dataSet).DataSetName = (string)value;
		/// <summary>
		/// ExcludeSchema can be set only on a typed DataSet. An untyped one throws when this mode
		/// is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDataSetSchemaSerializationMode(object dataSet, System.Data.SchemaSerializationMode value) => ((System.Data.DataSet)dataSet).SchemaSerializationMode = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlAnchor(object control, System.Windows.Forms.AnchorStyles value) => ((System.Windows.Forms.Control)control).Anchor = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlControls(object control) => ((System.Windows.Forms.Control)control).Controls;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControlToCollection(object collection, object control) => ((System.Windows.Forms.Control.ControlCollection)collection).Add((System.Windows.Forms.Control)control);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object groupBox, bool value) => ((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetListControlFormattingEnabled(object listControl, bool value) => ((System.Windows.Forms.ListControl)listControl).FormattingEnabled = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComboBoxDropDownStyle(object comboBox, System.Windows.Forms.ComboBoxStyle value) => ((System.Windows.Forms.ComboBox)comboBox).DropDownStyle = value;
		/// <summary>
		/// The grid fills this column from the source field with exactly this name. A name that
		/// matches no field leaves the column empty and raises no error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnDataPropertyName(object column, object value) => ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnHeaderText(object column, object value) => ((System.Windows.Forms.DataGridViewColumn)column).HeaderText = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnName(object column, object value) => ((System.Windows.Forms.DataGridViewColumn)column).Name = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridBandReadOnly(object band, bool value) => ((System.Windows.Forms.DataGridViewBand)band).ReadOnly = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridBandVisible(object band, bool value) => ((System.Windows.Forms.DataGridViewBand)band).Visible = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnWidth(object column, int value) => ((System.Windows.Forms.DataGridViewColumn)column).Width = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetContainerAutoScaleMode(object container, System.Windows.Forms.AutoScaleMode value) => ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormClientSize(object form, System.Drawing.Size value) => ((System.Windows.Forms.Form)form).ClientSize = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlChildren(object control) => ((System.Windows.Forms.Control)control).Controls;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object value) => ((System.Windows.Forms.Control)control).Name = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormShowIcon(object form, bool value) => ((System.Windows.Forms.Form)form).ShowIcon = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormShowInTaskbar(object form, bool value) => ((System.Windows.Forms.Form)form).ShowInTaskbar = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormStartPosition(object form, System.Windows.Forms.FormStartPosition value) => ((System.Windows.Forms.Form)form).StartPosition = value;
		/// <summary>
		/// A handler added twice runs twice on every Load.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddFormLoadHandler(object form, object handler) => ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
		/// <summary>
		/// ResumeLayout(false) only lifts the suspension. The PerformLayout call that follows then
		/// runs the pending layout once, after all children are in place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout) => ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object control) => ((System.Windows.Forms.Control)control).PerformLayout();
		/// <summary>
		/// EndInit closes a BeginInit on the same component. The grid and the BindingSource hold
		/// back part of their setup until then, so call it after the property settings it is meant
		/// to cover.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FinishInitialization(object component) => ((System.ComponentModel.ISupportInitialize)component).EndInit();
		/// <summary>
		/// Passing true runs the pending layout at once. Passing false leaves it for a later
		/// PerformLayout call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ResumeLayoutOfControl(object control, bool performLayout) => ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PerformControlLayoutRefresh(object control) => ((System.Windows.Forms.Control)control).PerformLayout();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InvokeStaticInitializer() {
			RuntimeSupport.Bootstrap.Preload();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGlobalHandle() {
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object control, object font) => ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;
		/// <summary>
		/// DateTime.Now is local time with Kind Local. Two readings in one step can differ, so read
		/// it once where several values must agree.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime GetCurrentTime() {
			return System.DateTime.Now;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerFormat(object picker, System.Windows.Forms.DateTimePickerFormat value) => ((System.Windows.Forms.DateTimePicker)picker).Format = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedDataSource() {
			return DataHelpers.AppInfo.LocalizedString560278();
		}
		/// <summary>
		/// CustomFormat takes effect only while the picker's Format is DateTimePickerFormat.Custom,
		/// so set both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerCustomFormat(object picker, object value) => ((System.Windows.Forms.DateTimePicker)picker).CustomFormat = (string)value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlImeMode(object control, System.Windows.Forms.ImeMode value) => ((System.Windows.Forms.Control)control).ImeMode = value;
		/// <summary>
		/// DateTimePicker rejects a Value outside MinDate..MaxDate with
		/// ArgumentOutOfRangeException. When MaxDate has to change to admit a new value, set it
		/// before SetDateTimePickerValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerMaxDate(object picker, System.DateTime value) => ((System.Windows.Forms.DateTimePicker)picker).MaxDate = value;
		/// <summary>
		/// Each added handler runs once per change, so adding the same handler twice runs it twice.
		/// ValueChanged also fires when code sets Value to a different date, not only on user
		/// input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDateTimePickerValueChangedHandler(object picker, object handler) => ((System.Windows.Forms.DateTimePicker)picker).ValueChanged += (System.EventHandler)handler;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerValue(object picker, System.DateTime value) => ((System.Windows.Forms.DateTimePicker)picker).Value = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object worker) => ((System.ComponentModel.BackgroundWorker)worker).IsBusy;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control) => ((System.Windows.Forms.Control)control).Text;
		/// <summary>
		/// Trim on null text throws NullReferenceException. Only leading and trailing white space
		/// is removed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimString(object text) => ((string)text).Trim();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedConfigValue() {
			return ConfigLoader.ConfigProvider.GetValue();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime GetDateTimePickerValue(object picker) => ((System.Windows.Forms.DateTimePicker)picker).Value;
		/// <summary>
		/// BackgroundWorker throws InvalidOperationException when RunWorkerAsync is called while
		/// IsBusy is true, which is why IsWorkerBusy exists to be checked first. The argument
		/// reaches the DoWork handler as DoWorkEventArgs.Argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync9(object worker, object argument) => ((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync(argument);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread() {
			return System.Threading.Thread.CurrentThread;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAppSettings() {
			return SolteTro.LR.Properties.Settings.Default;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSettingsLanguage(object settings) => ((SolteTro.LR.Properties.Settings)settings).lng;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedLookup(object key) {
			return Access.BrowserStartupHelper.GetDefaultSettingValue(key);
		}
		/// <summary>
		/// On .NET Framework 4.5 a new worker thread does not take the UI culture of the thread
		/// that started it. Resource text read inside DoWork therefore follows the system default
		/// unless the culture is set here first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetThreadUICulture(object thread, object culture) => ((System.Threading.Thread)thread).CurrentUICulture = (System.Globalization.CultureInfo)culture;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkerArgument(object args) => ((System.ComponentModel.DoWorkEventArgs)args).Argument;
		/// <summary>
		/// String == is ordinal and case-sensitive. Two nulls are equal, while null and an empty
		/// string are not.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object left, object right) {
			return (string)left == (string)right;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime ConvertToCnDateTime(System.DateTime t) {
			return CheckData.CN_DateTime(t);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetNpoiHelperSaveFile(object helper, object path) => ((NPOIHelper)helper).SaveFile = (string)path;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLogTable(object dataSet) => ((SolteTro.LR.DS.DSLog)dataSet).tb_log;
		/// <summary>
		/// The DataTableReader starts before the first row. HasRows can be true while no row is
		/// current yet, so ReadRecord must succeed before any value is read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDataTableReader(object table) => ((System.Data.DataTable)table).CreateDataReader();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasReaderRows(object reader) => ((System.Data.Common.DbDataReader)reader).HasRows;
		/// <summary>
		/// The index is the position in the collection, not the display order set by DisplayIndex.
		/// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumnAt(object columns, int index) => ((System.Windows.Forms.DataGridViewColumnCollection)columns)[index];
		/// <summary>
		/// Hidden columns stay in Columns, so a loop over the collection reaches them too. This is
		/// the test for leaving them out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsGridBandVisible(object band) => ((System.Windows.Forms.DataGridViewBand)band).Visible;
		/// <summary>
		/// string.Concat treats a null part as empty, so the result is never null. For example,
		/// null and "x" give "x".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second) {
			return string.Concat((string)first, (string)second);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumnHeaderText(object column) => ((System.Windows.Forms.DataGridViewColumn)column).HeaderText;
		/// <summary>
		/// The cell value is cast to string. A DBNull or any other non-string field value throws
		/// InvalidCastException here, so convert it to text first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteNpoiCell(object helper, object sheet, int row, int col, object value) => ((NPOIHelper)helper).WriteToCell((string)sheet, row, col, (string)value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception) => ((System.Exception)exception).Message;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowMessage(object text) {
			return System.Windows.Forms.MessageBox.Show((string)text);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogException(object exception) {
			DebugLogger.debug((System.Exception)exception);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetBaseCollectionCount(object collection) => ((System.Windows.Forms.BaseCollection)collection).Count;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetNpoiDefaultColumnWidth(object helper, object sheet, int width) => ((NPOIHelper)helper).SetDefaultColumnWidth((string)sheet, width);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumnDataPropertyName(object column) => ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName;
		/// <summary>
		/// Throws before the first successful Read, after Read has returned false, and for a name
		/// that matches no column. A null field comes back as DBNull.Value, not null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object reader, object name) => ((System.Data.Common.DbDataReader)reader)[(string)name];
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CheckString(object value) {
			return CheckData.Check_String(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime CheckDateTime(object value) {
			return CheckData.Check_DateTime(value);
		}
		/// <summary>
		/// Returns false once the rows run out, and the reader then has no current row. On an empty
		/// table the first call already returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ReadRecord(object reader) => ((System.Data.Common.DbDataReader)reader).Read();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogMessage(object message) {
			DebugLogger.debug((string)message);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SaveNpoiAsFile(object helper) => ((NPOIHelper)helper).SaveAsFile();
		/// <summary>
		/// The value set here is read back from RunWorkerCompletedEventArgs.Result. If DoWork threw
		/// instead, reading that Result rethrows the error wrapped in a TargetInvocationException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkerResult(object args, object result) => ((System.ComponentModel.DoWorkEventArgs)args).Result = result;
		/// <summary>
		/// string.Compare(string, string) is culture-sensitive under the current thread culture, so
		/// the order can change with the culture set on the thread. Null sorts before any string,
		/// and two nulls give 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object left, object right) {
			return string.Compare((string)left, (string)right);
		}
		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind. A local and a UTC value holding
		/// the same ticks count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreDateTimesEqual(System.DateTime left, System.DateTime right) {
			return left == right;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelEventCancel(object args, bool value) => ((System.ComponentModel.CancelEventArgs)args).Cancel = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpTimeout(object handler, int value) => ((Zoos_Http.HttpHandler)handler).Timeout = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpPostMode(object handler, int value) => ((Zoos_Http.HttpHandler)handler).PostMode = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpKeepAlive(object handler, bool value) => ((Zoos_Http.HttpHandler)handler).KeepAlive = value;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object handler, object key, object value) => ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object EncryptText(object text, object key) {
			return CommonClass.LREncrypt.Encrypt((string)text, (string)key);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLineText(object writer, object text) => ((System.IO.TextWriter)writer).WriteLine((string)text);
		/// <summary>
		/// WriteLine(object) writes the value's ToString text. A null value writes only the line
		/// break.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLineObject(object writer, object value) => ((System.IO.TextWriter)writer).WriteLine(value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance() {
			return PublicData.Instance;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSnInfo(object publicData) => ((PublicData)publicData).GetSNInfo();
		/// <summary>
		/// TextWriter buffers its output. Flush before the underlying stream is handed to
		/// compression or upload, or the last lines written are missing from it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object writer) => ((System.IO.TextWriter)writer).Flush();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CompressStreams(object source, object target) {
			return ZipClass.CompressStream((System.IO.Stream)source, (System.IO.Stream)target);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AddHttpPostZipFile(object handler, object name, object stream) => ((Zoos_Http.HttpHandler)handler).AddPostZipFile((string)name, (System.IO.Stream)stream);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedConfig() {
			return Access.BrowserStartupHelper.ReadConfigValue();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpUrlStream(object handler, object url) => ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object handler) => ((Zoos_Http.HttpHandler)handler).Error;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object handler) => ((Zoos_Http.HttpHandler)handler).ErrorMsg;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object handler) => ((Zoos_Http.HttpHandler)handler).Headers;
		/// <summary>
		/// NameValueCollection returns null for a name that is absent. Several values stored under
		/// one name come back joined with commas in a single string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNameValue(object collection, object name) => ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];
		/// <summary>
		/// True for both null and the empty string. Text made only of spaces counts as present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyString(object text) {
			return string.IsNullOrEmpty((string)text);
		}
		/// <summary>
		/// EndsWith(string) compares under the current culture. A null suffix throws
		/// ArgumentNullException, and null text throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool EndsWithText(object text, object suffix) => ((string)text).EndsWith((string)suffix);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadHttpStream(object handler, object reader, bool noz) => ((Zoos_Http.HttpHandler)handler).jieya_Stream((System.IO.StreamReader)reader, noz);
	}
}
