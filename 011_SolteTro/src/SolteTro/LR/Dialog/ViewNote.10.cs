/*
 * Static helpers on the ViewNote form that each take loosely typed object arguments, cast them to
 * a concrete WinForms, ADO.NET or MSHTML type, and then set one member, read one member, subscribe
 * one handler or forward one call. The helpers fall into groups: grid, binding and data-table
 * setup; tool strip, worker, timer and layout wiring; browser reads through the managed
 * HtmlDocument and the MSHTML interfaces; and a few that forward to static members of other
 * classes. None of them keeps state of its own, so the only state involved belongs to the objects
 * passed in or to those other classes' static members. Every helper is marked NoInlining, so the
 * JIT keeps each one as a separate call. A wrong argument type raises InvalidCastException at the
 * cast, and a null target raises NullReferenceException when its member is accessed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using mshtml;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        /// <summary>
        /// A null menu casts to null and clears the control's context menu, while an object that is
        /// not a ContextMenuStrip raises InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContextMenuStrip(object control, object menu)
        {
            ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
        }

        /// <summary>
        /// The source is passed through uncast, so any object reaches the grid and the grid itself
        /// decides whether it can bind to it, such as a BindingSource, DataTable or list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object grid, object source)
        {
            ((DataGridView)grid).DataSource = source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridMultiSelect(object grid, bool value)
        {
            ((DataGridView)grid).MultiSelect = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridReadOnly(object grid, bool value)
        {
            ((DataGridView)grid).ReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRowHeadersVisible(object grid, bool value)
        {
            ((DataGridView)grid).RowHeadersVisible = value;
        }

        /// <summary>
        /// The returned row is the template the grid clones for rows it creates afterwards, so a
        /// height set through SetRowHeight on it affects only rows added after that change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowTemplate(object grid)
        {
            return ((DataGridView)grid).RowTemplate;
        }

        /// <summary>
        /// The height is applied as given to whichever row is passed, whether it is the grid's
        /// template or a live row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object row, int height)
        {
            ((DataGridViewRow)row).Height = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode mode)
        {
            ((DataGridView)grid).SelectionMode = mode;
        }

        /// <summary>
        /// Every event helper in this file adds with +=, so calling one twice subscribes the
        /// handler twice and it then runs twice for each event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridCellMouseDown(object grid, object handler)
        {
            ((DataGridView)grid).CellMouseDown += (DataGridViewCellMouseEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridCellFormatting(object grid, object handler)
        {
            ((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridCellContentClick(object grid, object handler)
        {
            ((DataGridView)grid).CellContentClick += (DataGridViewCellEventHandler)handler;
        }

        /// <summary>
        /// The name must match a column or property name in the grid's data source for the column
        /// to show that field's values; a null name casts to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object column, object name)
        {
            ((DataGridViewColumn)column).DataPropertyName = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object column, object name)
        {
            ((DataGridViewColumn)column).Name = (string)name;
        }

        /// <summary>
        /// The parameter is typed as DataGridViewBand, so the same helper serves both columns and
        /// rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object band, bool value)
        {
            ((DataGridViewBand)band).ReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleFormat(object style, object format)
        {
            ((DataGridViewCellStyle)style).Format = (string)format;
        }

        /// <summary>
        /// The value stays uncast because a cell style's NullValue is an object shown in place of
        /// null or DBNull cell values, which may be text or an image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleNullValue(object style, object value)
        {
            ((DataGridViewCellStyle)style).NullValue = value;
        }

        /// <summary>
        /// Cast failure occurs if the style is not a DataGridViewCellStyle, and a null style casts
        /// to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandDefaultCellStyle(object band, object style)
        {
            ((DataGridViewBand)band).DefaultCellStyle = (DataGridViewCellStyle)style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandResizable(object band, DataGridViewTriState value)
        {
            ((DataGridViewBand)band).Resizable = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode mode)
        {
            ((DataGridViewColumn)column).SortMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnAutoSizeMode(object column, DataGridViewAutoSizeColumnMode mode)
        {
            ((DataGridViewColumn)column).AutoSizeMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleWrapMode(object style, DataGridViewTriState mode)
        {
            ((DataGridViewCellStyle)style).WrapMode = mode;
        }

        /// <summary>
        /// FillWeight only takes effect for columns in fill auto-size mode, and WinForms rejects
        /// weights of zero or below with ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnFillWeight(object column, float weight)
        {
            ((DataGridViewColumn)column).FillWeight = weight;
        }

        /// <summary>
        /// The returned ToolStripItemCollection is live, so items added to it through
        /// AddToolStripItemRange appear on the strip at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object strip)
        {
            return ((ToolStrip)strip).Items;
        }

        /// <summary>
        /// The range must be an array whose runtime type converts to ToolStripItem[]; array
        /// covariance lets a ToolStripMenuItem[] pass the cast as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemRange(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClicked(object strip, object handler)
        {
            ((ToolStrip)strip).ItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        /// <summary>
        /// The Opening handler receives CancelEventArgs, and setting Cancel on them through
        /// SetCancel keeps the drop-down closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDropDownOpening(object dropDown, object handler)
        {
            ((ToolStripDropDown)dropDown).Opening += (System.ComponentModel.CancelEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// The tag is stored uncast, so any object, including null, can be attached to the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        /// <summary>
        /// DataMember names a table or list within the DataSource, for example one table inside a
        /// DataSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataMember(object binding, object member)
        {
            ((BindingSource)binding).DataMember = (string)member;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataSource(object binding, object source)
        {
            ((BindingSource)binding).DataSource = source;
        }

        /// <summary>
        /// The sort string follows the BindingSource syntax, such as a column name followed by ASC
        /// or DESC, and it only works when the underlying list supports sorting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingSort(object binding, object sort)
        {
            ((BindingSource)binding).Sort = (string)sort;
        }

        /// <summary>
        /// CurrentChanged fires when the binding source's current item changes, which is the point
        /// where GetBindingCurrent would return a different row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBindingCurrentChanged(object binding, object handler)
        {
            ((BindingSource)binding).CurrentChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object dataSet, object name)
        {
            ((DataSet)dataSet).DataSetName = (string)name;
        }

        /// <summary>
        /// The mode is passed straight to the DataSet, which controls whether its schema is written
        /// when the set is serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSchemaSerializationMode(object dataSet, SchemaSerializationMode mode)
        {
            ((DataSet)dataSet).SchemaSerializationMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserAllowNavigation(object browser, bool value)
        {
            ((WebBrowser)browser).AllowNavigation = value;
        }

        /// <summary>
        /// This is an assignment rather than +=, so the browser holds one check callback at a time
        /// and each call replaces the previous one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBlockEnter(object browser, object check)
        {
            ((MyWebBrowser)browser).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)check;
        }

        /// <summary>
        /// The browser's own right-click menu is turned on or off without touching the
        /// ContextMenuStrip assigned through SetContextMenuStrip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserContextMenuEnabled(object browser, bool value)
        {
            ((WebBrowser)browser).IsWebBrowserContextMenuEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        /// <summary>
        /// DocumentCompleted is the point after which GetBrowserDocument and GetDocumentBody return
        /// a loaded document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBrowserDocumentCompleted(object browser, object handler)
        {
            ((WebBrowser)browser).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClick(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// The format is passed through as an enum value, so no cast can fail for this argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerFormat(object picker, DateTimePickerFormat format)
        {
            ((DateTimePicker)picker).Format = format;
        }

        /// <summary>
        /// Progress reports from the worker raise ProgressChanged only when this flag is true; with
        /// it false, reporting progress throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object worker, bool value)
        {
            ((System.ComponentModel.BackgroundWorker)worker).WorkerReportsProgress = value;
        }

        /// <summary>
        /// Requests to cancel the worker are only accepted when this flag is true; with it false, a
        /// cancel request throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object worker, bool value)
        {
            ((System.ComponentModel.BackgroundWorker)worker).WorkerSupportsCancellation = value;
        }

        /// <summary>
        /// The DoWork handler runs on a thread-pool thread, so it must not touch form controls
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerDoWork(object worker, object handler)
        {
            ((System.ComponentModel.BackgroundWorker)worker).DoWork += (System.ComponentModel.DoWorkEventHandler)handler;
        }

        /// <summary>
        /// RunWorkerCompleted and ProgressChanged are raised on the thread that started the worker,
        /// which lets their handlers update controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerRunWorkerCompleted(object worker, object handler)
        {
            ((System.ComponentModel.BackgroundWorker)worker).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerProgressChanged(object worker, object handler)
        {
            ((System.ComponentModel.BackgroundWorker)worker).ProgressChanged += (System.ComponentModel.ProgressChangedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatusStripSizingGrip(object strip, bool value)
        {
            ((StatusStrip)strip).SizingGrip = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelSpring(object label, bool value)
        {
            ((ToolStripStatusLabel)label).Spring = value;
        }

        /// <summary>
        /// The parameter is ButtonBase, so buttons, check boxes and radio buttons are all accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Timer here resolves to the WinForms timer; the interval is in milliseconds, and values
        /// below one throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object timer, int interval)
        {
            ((Timer)timer).Interval = interval;
        }

        /// <summary>
        /// Ticks are raised on the UI thread through the message loop, so a handler that runs long
        /// delays later ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTick(object timer, object handler)
        {
            ((Timer)timer).Tick += (EventHandler)handler;
        }

        /// <summary>
        /// The parameter is ContainerControl, so forms and user controls are accepted but plain
        /// controls fail the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        /// <summary>
        /// The returned collection is live, so adding a control to it parents that control to the
        /// given one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoad(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosing(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        /// <summary>
        /// Each call balances one earlier SuspendLayout on the same control, and layout resumes
        /// only when that count returns to zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// EndInit closes a BeginInit on the same component, such as a grid, binding source or data
        /// set, which applies the property values set in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitOf(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Layout is forced right away even if no change is pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// This does the same work as ResumeControlLayout and is kept as a separate entry point for
        /// the form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// This does the same work as PerformControlLayout and is kept as a separate entry point
        /// for the form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            // The call is forwarded unchanged and its effect depends entirely on the called
            // method.
            RuntimeGuard.Startup.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeInstance()
        {
            // The instance is returned as object, and callers cast it to whatever type they
            // expect.
            return RuntimeState.Holder.GetInstance();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlineIcon()
        {
            // SetFormIcon casts the value to Icon, so it only succeeds when this resource really
            // is an Icon.
            return AppImages.AppResources.online;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormIcon()
        {
            return AppImages.AppResources.GetIcon();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            // This returns the shared default settings instance, so every caller reads and writes
            // the same object.
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object settings)
        {
            // The settings object must be the application's Settings type, or the cast fails.
            return ((SolteTro.LR.Properties.Settings)settings).websiteid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object parts)
        {
            // string.Concat treats null elements as empty strings, so {"a", null, "b"} gives "ab",
            // while a null array throws ArgumentNullException.
            return string.Concat((string[])parts);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            // The returned collection is live, so a column added through AddTableColumn is part of
            // the table at once.
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTableColumn(object columns, object name, Type type)
        {
            // The new DataColumn is returned for use in a primary key, and a name already in the
            // table throws DuplicateNameException.
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        /// <summary>
        /// The key columns must belong to this table, and setting the key fails if existing rows
        /// already hold duplicate or null values in them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablePrimaryKey(object table, object key)
        {
            ((DataTable)table).PrimaryKey = (DataColumn[])key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstText()
        {
            // The text is returned as object, and callers cast it to string, as
            // SetColumnHeaderText does.
            return DialogTexts.TextSource.GetFirst();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderText(object column, object text)
        {
            ((DataGridViewColumn)column).HeaderText = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSecondText()
        {
            return DialogTexts.TextSource.GetSecond();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckPurview(SetOperatorFrm.operatorkind kind)
        {
            // The permission kind is passed through unchanged, and the long result from PublicData
            // is returned as is.
            return PublicData.CheckPurview(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicData()
        {
            // The shared PublicData instance is returned as object, so callers must cast it back
            // to use it.
            return PublicData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, object separators)
        {
            // Empty entries are kept: "a,,b" split on ',' gives {"a", "", "b"}; an empty or null
            // separator array splits on whitespace, and a null text throws NullReferenceException.
            return ((string)text).Split((char[])separators);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFontName(object font)
        {
            // This is the font family name, for example one read through GetControlFont, and not
            // the size or style.
            return ((Font)font).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrowserDocumentText(object browser, object text)
        {
            ((WebBrowser)browser).DocumentText = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            // The value is local time, not UTC.
            return DateTime.Now;
        }

        /// <summary>
        /// A value outside the picker's MinDate to MaxDate range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBrowserDocument(object browser)
        {
            return ((WebBrowser)browser).Document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentBody(object document)
        {
            // Body can be null while a document is still loading or has no body.
            return ((HtmlDocument)document).Body;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ElementsEqual(object left, object right)
        {
            // HtmlElement overloads ==, so this compares the underlying DOM elements rather than
            // the wrapper references; two nulls compare as equal.
            return (HtmlElement)left == (HtmlElement)right;
        }

        /// <summary>
        /// Setting Cancel to true on Opening event arguments keeps the drop-down closed, as
        /// described for AddDropDownOpening.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool cancel)
        {
            ((System.ComponentModel.CancelEventArgs)args).Cancel = cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomDocument(object document)
        {
            // The value returned is the unmanaged MSHTML document, which GetActiveElement,
            // GetSelection and similar helpers cast to IHTMLDocument2.
            return ((HtmlDocument)document).DomDocument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveElement(object document)
        {
            // The active element may be any element type, so it has to be cast further before
            // element-specific members can be read.
            return ((IHTMLDocument2)document).activeElement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object anchor)
        {
            // The cast throws InvalidCastException when the element passed in is not an anchor,
            // which happens whenever the active element is something other than a link.
            return ((IHTMLAnchorElement)anchor).href;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWith(object text, object prefix)
        {
            // This string overload compares using the current culture; a null text throws
            // NullReferenceException and a null prefix throws ArgumentNullException.
            return ((string)text).StartsWith((string)prefix);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object item, bool value)
        {
            ((ToolStripItem)item).Enabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOuterText(object element)
        {
            // OuterText is the element's rendered text with all markup removed.
            return ((HtmlElement)element).OuterText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object text)
        {
            // The cast means a non-string argument throws InvalidCastException instead of
            // returning true.
            return string.IsNullOrEmpty((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelection(object document)
        {
            return ((IHTMLDocument2)document).selection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRange(object selection)
        {
            // When the selection is a control selection, such as a selected image, the range
            // created is not a text range and GetRangeText's cast fails.
            return ((IHTMLSelectionObject)selection).createRange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRangeText(object range)
        {
            // This returns the plain text covered by the range, taken from the selection through
            // CreateRange.
            return ((IHTMLTxtRange)range).text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object left, object right)
        {
            // The != operator on strings compares values, so null and "" differ while two equal
            // strings built separately do not.
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecDocumentCommand(object document, object command, bool showUI, object value)
        {
            ((HtmlDocument)document).ExecCommand((string)command, showUI, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThirdText()
        {
            return DialogTexts.TextSource.GetThird();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBindingCurrent(object binding)
        {
            // Current is null when the bound list is empty, so GetRowViewRow then throws
            // NullReferenceException.
            return ((BindingSource)binding).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewRow(object rowView)
        {
            // Current holds DataRowView items only when the binding source is bound to a DataTable
            // or DataView.
            return ((DataRowView)rowView).Row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object column)
        {
            // A column name the table lacks throws ArgumentException, and database nulls come back
            // as DBNull.Value rather than null.
            return ((DataRow)row)[(string)column];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            // Only one argument is passed in: "Note {0}" with 5 gives "Note 5", while a
            // placeholder like {1} throws FormatException.
            return string.Format((string)format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object dialog, object fileName)
        {
            ((FileDialog)dialog).FileName = (string)fileName;
        }
    }
}
