/*
 * Static helpers that each take their operands as object, cast them to one concrete WinForms, data
 * or text type, and perform a single property write, event subscription or library call. Every
 * helper is marked NoInlining, so each one stays a separate method call rather than being merged
 * into its caller. They share no state: any ordering comes from the framework calls they wrap,
 * such as resuming layout after setup or attaching a completion handler before loading browser
 * text. A wrong runtime type makes the cast throw InvalidCastException, and a null target fails on
 * the member access that follows, while null passed where a string is expected gets through the
 * cast unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNoteFrm : Form
	{
		/// <summary>
		/// The value is cast with (string), so a null value is accepted and clears the binding
		/// name, but a non-string value throws InvalidCastException before the column is touched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnDataPropertyName(object target, object value)
		{
			((DataGridViewColumn)target).DataPropertyName = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnName(object target, object value)
		{
			((DataGridViewColumn)target).Name = (string)value;
		}

		/// <summary>
		/// Accepts any DataGridViewBand, so the same helper serves both columns and rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandReadOnly(object target, bool value)
		{
			((DataGridViewBand)target).ReadOnly = value;
		}

		/// <summary>
		/// The format string is applied to values as the cell is drawn; for example "N2" shows
		/// 3.14159 as 3.14 under a culture that uses a period as the decimal separator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFormat(object target, object value)
		{
			((DataGridViewCellStyle)target).Format = (string)value;
		}

		/// <summary>
		/// The value is stored as object with no cast, so any object, including a string
		/// placeholder or null, is accepted as what an empty cell shows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleNullValue(object target, object value)
		{
			((DataGridViewCellStyle)target).NullValue = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandDefaultCellStyle(object target, object value)
		{
			((DataGridViewBand)target).DefaultCellStyle = (DataGridViewCellStyle)value;
		}

		/// <summary>
		/// A TriState value, where NotSet defers to the grid-level setting instead of forcing True
		/// or False on this band.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandResizable(object target, DataGridViewTriState value)
		{
			((DataGridViewBand)target).Resizable = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnSortMode(object target, DataGridViewColumnSortMode value)
		{
			((DataGridViewColumn)target).SortMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object target)
		{
			// Returns the live item collection, not a copy, so AddToolStripItems and
			// InsertToolStripItem act on the strip that is shown.
			return ((ToolStrip)target).Items;
		}

		/// <summary>
		/// The value must really be a ToolStripItem[]; a List or an object[] holding items fails
		/// the cast, and the items are added in array order after any existing ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object target, object value)
		{
			((ToolStripItemCollection)target).AddRange((ToolStripItem[])value);
		}

		/// <summary>
		/// Uses +=, so calling this twice with the same handler subscribes it twice and it then
		/// runs twice per click; a null handler is a no-op.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItemClickedHandler(object target, object value)
		{
			((ToolStrip)target).ItemClicked += ((ToolStripItemClickedEventHandler)value);
		}

		/// <summary>
		/// The handler receives a CancelEventArgs, and setting Cancel to true keeps the drop-down
		/// from opening.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDropDownOpeningHandler(object target, object value)
		{
			((ToolStripDropDown)target).Opening += ((CancelEventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object target, object value)
		{
			((ToolStripItem)target).Name = (string)value;
		}

		/// <summary>
		/// Tag holds any object unchanged, with no cast, so the caller decides what it means.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTag(object target, object value)
		{
			((ToolStripItem)target).Tag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingDataMember(object target, object value)
		{
			((BindingSource)target).DataMember = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingDataSource(object target, object value)
		{
			((BindingSource)target).DataSource = value;
		}

		/// <summary>
		/// The sort string names columns and directions, such as "Name ASC"; it only takes effect
		/// when the bound list supports sorting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingSort(object target, object value)
		{
			((BindingSource)target).Sort = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddBindingCurrentChangedHandler(object target, object value)
		{
			((BindingSource)target).CurrentChanged += ((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSetName(object target, object value)
		{
			((DataSet)target).DataSetName = (string)value;
		}

		/// <summary>
		/// The value is the enum itself rather than object, so it arrives unboxed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSetSchemaSerializationMode(object target, SchemaSerializationMode value)
		{
			((DataSet)target).SchemaSerializationMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellMouseClickHandler(object target, object value)
		{
			((DataGridView)target).CellMouseClick += ((DataGridViewCellMouseEventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnAutoSizeMode(object target, DataGridViewAutoSizeColumnMode value)
		{
			((DataGridViewColumn)target).AutoSizeMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleWrapMode(object target, DataGridViewTriState value)
		{
			((DataGridViewCellStyle)target).WrapMode = value;
		}

		/// <summary>
		/// Weights are relative among Fill columns: two columns with 100 and 300 share the spare
		/// width 25% to 75%.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnFillWeight(object target, float value)
		{
			((DataGridViewColumn)target).FillWeight = value;
		}

		/// <summary>
		/// With false, the browser shows its first page but refuses to navigate away from it
		/// afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserAllowNavigation(object target, bool value)
		{
			((WebBrowser)target).AllowNavigation = value;
		}

		/// <summary>
		/// The value must be a MyWebBrowser.CheckBlockEnter delegate, and it replaces the previous
		/// one instead of adding to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBlockEnterCheck(object target, object value)
		{
			((MyWebBrowser)target).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserContextMenuEnabled(object target, bool value)
		{
			((WebBrowser)target).IsWebBrowserContextMenuEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlMinimumSize(object target, Size value)
		{
			((Control)target).MinimumSize = value;
		}

		/// <summary>
		/// Documents loaded through SetWebBrowserDocumentText finish asynchronously, so this
		/// handler has to be attached beforehand for their completion to be seen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddWebBrowserDocumentCompletedHandler(object target, object value)
		{
			((WebBrowser)target).DocumentCompleted += ((WebBrowserDocumentCompletedEventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItemClickHandler(object target, object value)
		{
			((ToolStripItem)target).Click += ((EventHandler)value);
		}

		/// <summary>
		/// ReportProgress throws InvalidOperationException unless this is true, so it must be set
		/// before the worker runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerReportsProgress(object target, bool value)
		{
			((BackgroundWorker)target).WorkerReportsProgress = value;
		}

		/// <summary>
		/// CancelAsync likewise throws InvalidOperationException unless this is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(object target, bool value)
		{
			((BackgroundWorker)target).WorkerSupportsCancellation = value;
		}

		/// <summary>
		/// DoWork handlers run on a thread-pool thread, so they must not touch controls directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddWorkerDoWorkHandler(object target, object value)
		{
			((BackgroundWorker)target).DoWork += ((DoWorkEventHandler)value);
		}

		/// <summary>
		/// Completion and progress events are raised back on the thread that started the worker
		/// when that thread has a synchronization context, such as the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddWorkerCompletedHandler(object target, object value)
		{
			((BackgroundWorker)target).RunWorkerCompleted += ((RunWorkerCompletedEventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddWorkerProgressChangedHandler(object target, object value)
		{
			((BackgroundWorker)target).ProgressChanged += ((ProgressChangedEventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStatusStripSizingGrip(object target, bool value)
		{
			((StatusStrip)target).SizingGrip = value;
		}

		/// <summary>
		/// Spring makes the label take whatever width the other status strip items leave free.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStatusLabelSpring(object target, bool value)
		{
			((ToolStripStatusLabel)target).Spring = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonUseVisualStyleBackColor(object target, bool value)
		{
			((ButtonBase)target).UseVisualStyleBackColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlClickHandler(object target, object value)
		{
			((Control)target).Click += ((EventHandler)value);
		}

		/// <summary>
		/// Interval is in milliseconds and must be above zero, or the timer throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(object target, int value)
		{
			((Timer)target).Interval = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTimerTickHandler(object target, object value)
		{
			((Timer)target).Tick += ((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripGripStyle(object target, ToolStripGripStyle value)
		{
			((ToolStrip)target).GripStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemDisplayStyle(object target, ToolStripItemDisplayStyle value)
		{
			((ToolStripItem)target).DisplayStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContainerAutoScaleMode(object target, AutoScaleMode value)
		{
			((ContainerControl)target).AutoScaleMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlControls(object target)
		{
			// Returns the live child collection of the control.
			return ((Control)target).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName2(object target, object value)
		{
			((Control)target).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormLoadHandler(object target, object value)
		{
			((Form)target).Load += ((EventHandler)value);
		}

		/// <summary>
		/// The handler can set e.Cancel to true to keep the form open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler(object target, object value)
		{
			((Form)target).FormClosing += ((FormClosingEventHandler)value);
		}

		/// <summary>
		/// ResumeControlLayout and ResumeControlLayoutChecked have identical bodies, as do
		/// ApplyControlLayout and ApplyControlLayoutChecked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object target, bool value)
		{
			((Control)target).ResumeLayout(value);
		}

		/// <summary>
		/// The target must implement ISupportInitialize, such as a BindingSource, DataGridView or
		/// DataSet, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndComponentInit(object target)
		{
			((ISupportInitialize)target).EndInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyControlLayout(object target)
		{
			((Control)target).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayoutChecked(object target, bool value)
		{
			((Control)target).ResumeLayout(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyControlLayoutChecked(object target)
		{
			((Control)target).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebBrowserDocument(object target)
		{
			return ((WebBrowser)target).Document;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDifferentHtmlDocument(object left, object right)
		{
			// Compares with HtmlDocument's own inequality operator, not object references.
			return (HtmlDocument)left != (HtmlDocument)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHtmlDocumentBody(object target)
		{
			return ((HtmlDocument)target).Body;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDifferentHtmlElement(object left, object right)
		{
			// Likewise uses HtmlElement's own inequality operator rather than comparing
			// references.
			return (HtmlElement)left != (HtmlElement)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHtmlElementInnerHtml(object target)
		{
			return ((HtmlElement)target).InnerHtml;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyText(object text)
		{
			// Both null and "" give true, while " " gives false because whitespace is not treated
			// as empty.
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceByPattern(object input, object pattern, object replacement)
		{
			// For example input "a1b22", pattern "\d+" and replacement "#" give "a#b#"; a null
			// input or pattern throws ArgumentNullException.
			return Regex.Replace((string)input, (string)pattern, (string)replacement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceByPatternWithOptions(object input, object pattern, object replacement, RegexOptions options)
		{
			// Same as ReplaceByPattern but with options such as RegexOptions.IgnoreCase, which
			// lets the pattern "<p>" also match "<P>".
			return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveHtmlOnerrorAttributes(object html)
		{
			// The string is passed to CheckData.ReplaceHtmlOnerror and its result is returned
			// unchanged.
			return CheckData.ReplaceHtmlOnerror((string)html);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHtmlElementInnerHtml(object target, object value)
		{
			((HtmlElement)target).InnerHtml = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object text)
		{
			// Lowers with the current culture; a null input throws NullReferenceException rather
			// than returning null.
			return ((string)text).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDifferentText(object left, object right)
		{
			// String inequality compares characters ordinally and is case-sensitive, so "A" and
			// "a" differ, while two nulls count as equal.
			return (string)left != (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTag(object target, object value)
		{
			((Control)target).Tag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupTasks()
		{
			// No value is returned; the helper exists only to make this call.
			RuntimeSupport.Bootstrap.Preload();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionState()
		{
			// Returns whatever Access.BrowserStartupHelper.CreateFallbackFont produces, as object.
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object target, object value)
		{
			((Control)target).Font = (Font)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOnlineStatus()
		{
			return AppInfo2.OnlineState.online;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormIcon(object target, object value)
		{
			((Form)target).Icon = (Icon)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentUser()
		{
			// The result of OnlineState.GetStringThree is returned as object without a cast.
			return AppInfo2.OnlineState.GetStringThree();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppSettings()
		{
			// Returns the shared Settings.Default instance, which GetWebsiteId and
			// GetLanguageSetting expect as their argument.
			return SolteTro.LR.Properties.Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).websiteid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object target)
		{
			return ((Control)target).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object parts)
		{
			// Null elements in the array count as empty, so { "a", null, "b" } gives "ab"; a null
			// array throws ArgumentNullException.
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object target, object value)
		{
			((Control)target).Text = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataTableColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataColumn(object columns, object name, Type type)
		{
			// Returns the new DataColumn; a name already used in the collection throws
			// DuplicateNameException.
			return ((DataColumnCollection)columns).Add((string)name, type);
		}

		/// <summary>
		/// The columns must belong to this table, and existing rows with duplicate key values make
		/// the assignment throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataTablePrimaryKey(object table, object value)
		{
			((DataTable)table).PrimaryKey = (DataColumn[])value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReportData2()
		{
			return NavigationStore.ConfigProvider.aL4czqxwTR4();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReportSummary()
		{
			return NavigationStore.ConfigProvider.X0Iczx5PWeF();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReportDetails()
		{
			return NavigationStore.ConfigProvider.j6VczK4AGjX();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnHeaderText(object target, object value)
		{
			((DataGridViewColumn)target).HeaderText = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandVisible(object target, bool value)
		{
			((DataGridViewBand)target).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			// Returns the PublicData.Instance object as it stands.
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind)
		{
			// Passes the operator kind to PublicData.CheckPurview and returns its long result
			// unchanged.
			return PublicData.CheckPurview(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object target, bool value)
		{
			((ToolStripItem)target).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			// Empty pieces are kept, so "a,,b" split on ',' gives "a", "" and "b"; null separators
			// split on whitespace instead.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object target)
		{
			return ((Control)target).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFontName(object font)
		{
			return ((Font)font).Name;
		}

		/// <summary>
		/// Setting DocumentText loads the page asynchronously, so the document is not ready when
		/// this returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserDocumentText(object target, object value)
		{
			((WebBrowser)target).DocumentText = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerFormat(object target, DateTimePickerFormat value)
		{
			((ToolStripDateTimePicker)target).Format = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLookupRecords()
		{
			return DataHelpers.AppInfo.LocalizedString560278();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerCustomFormat(object target, object value)
		{
			((ToolStripDateTimePicker)target).CustomFormat = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerImeMode(object target, ImeMode value)
		{
			((ToolStripDateTimePicker)target).imemode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentDateTime()
		{
			// Local time, not UTC.
			return DateTime.Now;
		}

		/// <summary>
		/// A Value later than MaxDate is rejected by the picker, so the order of these two writes
		/// matters when both change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerMaxDate(object target, DateTime value)
		{
			((ToolStripDateTimePicker)target).MaxDate = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerValue(object target, DateTime value)
		{
			((ToolStripDateTimePicker)target).Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageSetting(object settings)
		{
			// Reads the lng setting from the object that GetAppSettings returns.
			return ((SolteTro.LR.Properties.Settings)settings).lng;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTextEqual(object left, object right)
		{
			// Equality is ordinal and case-sensitive: "en" equals "en" but not "EN", and null
			// equals only null.
			return (string)left == (string)right;
		}

		/// <summary>
		/// The index must lie from 0 to Count; Count appends at the end, and anything outside that
		/// range throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertToolStripItem(object items, int index, object item)
		{
			((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLookupTable()
		{
			return DataHelpers.AppInfo.LocalizedString560304();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckIntValue(object value)
		{
			// Forwards the value to CheckData.Check_Int and returns its int result.
			return CheckData.Check_Int(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetToolStripItemHeight(object target)
		{
			return ((ToolStripItem)target).Height;
		}

		/// <summary>
		/// Height is read through GetToolStripItemHeight and written here as part of a Size, which
		/// carries width and height together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemSize(object target, Size value)
		{
			((ToolStripItem)target).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object first, object second)
		{
			// Null parts count as empty, so ("x", null) gives "x".
			return string.Concat((string)first, (string)second);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when the key already exists and
		/// ArgumentNullException on a null key; use the indexer instead to overwrite.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHashtableEntry(object table, object key, object value)
		{
			((Hashtable)table).Add(key, value);
		}
	}
}
