/*
 * Wraps single Windows Forms, data-binding, BackgroundWorker, WebBrowser and HTML DOM,
 * file-dialog, file-writing and clipboard operations as static methods that take loosely typed
 * object arguments. Each method casts its arguments to one concrete type and then does one thing:
 * sets one property, subscribes one handler, or makes one call. A wrong argument type surfaces as
 * an InvalidCastException at run time, and a null target gives a NullReferenceException. The
 * methods keep no state between calls, so callers carry every object from one call to the next,
 * for example a browser's DOM document into the selection helpers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using C1.Win.C1FlexGrid;
namespace SolteTro.LR.Dialog
{
	public partial class SendNoteFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The grid argument must be a DataGridView or a subclass of it; any other object fails the
		/// cast before ReadOnly is touched.
		/// </summary>
		internal static void SetGridReadOnly(object grid, bool value)
		{
			((DataGridView)grid).ReadOnly = value;
		}

		internal static void SetGridRowHeadersVisible(object grid, bool value)
		{
			((DataGridView)grid).RowHeadersVisible = value;
		}

		internal static object GetGridRowTemplate(object grid)
		{
			// Returns the grid's row template, which new rows copy, so a height set on it through
			// SetRowHeight applies to rows added after that.
			return ((DataGridView)grid).RowTemplate;
		}

		/// <summary>
		/// Accepts any DataGridViewRow, including the template returned by GetGridRowTemplate.
		/// </summary>
		internal static void SetRowHeight(object row, int value)
		{
			((DataGridViewRow)row).Height = value;
		}

		internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode value)
		{
			((DataGridView)grid).SelectionMode = value;
		}

		/// <summary>
		/// The handler must be a DataGridViewCellMouseEventHandler instance; a delegate of another
		/// type with the same signature fails the cast. Each call adds another subscription, so
		/// calling this twice makes the handler run twice per event.
		/// </summary>
		internal static void AddGridCellMouseDown(object grid, object handler)
		{
			((DataGridView)grid).CellMouseDown += (DataGridViewCellMouseEventHandler)handler;
		}

		internal static void AddGridCellFormatting(object grid, object handler)
		{
			((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;
		}

		internal static void AddGridCellContentClick(object grid, object handler)
		{
			((DataGridView)grid).CellContentClick += (DataGridViewCellEventHandler)handler;
		}

		/// <summary>
		/// A null value casts to a null string without error, but a non-string value throws.
		/// </summary>
		internal static void SetColumnDataPropertyName(object column, object value)
		{
			((DataGridViewColumn)column).DataPropertyName = (string)value;
		}

		internal static void SetColumnName(object column, object value)
		{
			((DataGridViewColumn)column).Name = (string)value;
		}

		/// <summary>
		/// DataGridViewBand is the base of both rows and columns, so either can be passed here.
		/// </summary>
		internal static void SetBandReadOnly(object band, bool value)
		{
			((DataGridViewBand)band).ReadOnly = value;
		}

		internal static void SetBindingDataMember(object binding, object value)
		{
			((BindingSource)binding).DataMember = (string)value;
		}

		internal static void SetBindingDataSource(object binding, object value)
		{
			((BindingSource)binding).DataSource = value;
		}

		/// <summary>
		/// The value is a sort expression such as "Name ASC, Date DESC", which the BindingSource
		/// applies to its underlying list.
		/// </summary>
		internal static void SetBindingSort(object binding, object value)
		{
			((BindingSource)binding).Sort = (string)value;
		}

		/// <summary>
		/// CurrentChanged is raised when the binding source's current item changes, such as when
		/// the bound grid's selected row moves.
		/// </summary>
		internal static void AddBindingCurrentChanged(object binding, object handler)
		{
			((BindingSource)binding).CurrentChanged += (EventHandler)handler;
		}

		internal static void SetDataSetName(object dataSet, object value)
		{
			((DataSet)dataSet).DataSetName = (string)value;
		}

		internal static void SetDataSetSchemaSerializationMode(object dataSet, SchemaSerializationMode value)
		{
			((DataSet)dataSet).SchemaSerializationMode = value;
		}

		internal static void SetWebBrowserAllowNavigation(object browser, bool value)
		{
			((WebBrowser)browser).AllowNavigation = value;
		}

		internal static void SetControlContextMenuStrip(object control, object value)
		{
			((Control)control).ContextMenuStrip = (ContextMenuStrip)value;
		}

		/// <summary>
		/// This is an assignment, not a subscription, so it replaces any CheckBlockEnter delegate
		/// the browser already holds.
		/// </summary>
		internal static void SetBrowserCheckBlockEnter(object browser, object value)
		{
			((MyWebBrowser)browser).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)value;
		}

		internal static void SetBrowserContextMenuEnabled(object browser, bool value)
		{
			((WebBrowser)browser).IsWebBrowserContextMenuEnabled = value;
		}

		internal static void SetControlMinimumSize(object control, Size value)
		{
			((Control)control).MinimumSize = value;
		}

		internal static void AddBrowserDocumentCompleted(object browser, object handler)
		{
			((WebBrowser)browser).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)handler;
		}

		internal static object GetToolStripItems(object toolStrip)
		{
			// Returns the strip's live item collection, which is meant to be passed to
			// AddToolStripItemRange.
			return ((ToolStrip)toolStrip).Items;
		}

		/// <summary>
		/// Because arrays are covariant, a ToolStripMenuItem[] also passes the cast to
		/// ToolStripItem[].
		/// </summary>
		internal static void AddToolStripItemRange(object items, object range)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
		}

		/// <summary>
		/// The Opening handler can stop the drop-down from showing by setting Cancel through
		/// SetCancelEventArgsCancel.
		/// </summary>
		internal static void AddDropDownOpening(object dropDown, object handler)
		{
			((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
		}

		internal static void SetItemAccessibleDescription(object item, object value)
		{
			((ToolStripItem)item).AccessibleDescription = (string)value;
		}

		internal static void SetItemAccessibleName(object item, object value)
		{
			((ToolStripItem)item).AccessibleName = (string)value;
		}

		internal static void SetItemBackgroundImage(object item, object value)
		{
			((ToolStripItem)item).BackgroundImage = (System.Drawing.Image)value;
		}

		internal static void SetItemName(object item, object value)
		{
			((ToolStripItem)item).Name = (string)value;
		}

		/// <summary>
		/// This only sets the text shown beside the item; it does not assign a shortcut key.
		/// </summary>
		internal static void SetMenuItemShortcutKeyDisplayString(object item, object value)
		{
			((ToolStripMenuItem)item).ShortcutKeyDisplayString = (string)value;
		}

		internal static void AddItemClick(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		internal static void SetPickerCalendarFont(object picker, object value)
		{
			((DateTimePicker)picker).CalendarFont = (System.Drawing.Font)value;
		}

		internal static void SetPickerFormat(object picker, DateTimePickerFormat value)
		{
			((DateTimePicker)picker).Format = value;
		}

		/// <summary>
		/// Must be true before ReportProgress is called on the worker, otherwise that call throws
		/// InvalidOperationException.
		/// </summary>
		internal static void SetWorkerReportsProgress(object worker, bool value)
		{
			((BackgroundWorker)worker).WorkerReportsProgress = value;
		}

		/// <summary>
		/// Must be true before CancelAsync is called, otherwise that call throws
		/// InvalidOperationException.
		/// </summary>
		internal static void SetWorkerSupportsCancellation(object worker, bool value)
		{
			((BackgroundWorker)worker).WorkerSupportsCancellation = value;
		}

		/// <summary>
		/// DoWork runs on a thread-pool thread, so its handler must not touch controls directly;
		/// progress and completion events are the place for that.
		/// </summary>
		internal static void AddWorkerDoWork(object worker, object handler)
		{
			((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
		}

		internal static void AddWorkerRunWorkerCompleted(object worker, object handler)
		{
			((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
		}

		internal static void AddWorkerProgressChanged(object worker, object handler)
		{
			((BackgroundWorker)worker).ProgressChanged += (ProgressChangedEventHandler)handler;
		}

		internal static void SetStatusStripSizingGrip(object statusStrip, bool value)
		{
			((StatusStrip)statusStrip).SizingGrip = value;
		}

		internal static void SetStatusLabelSpring(object label, bool value)
		{
			((ToolStripStatusLabel)label).Spring = value;
		}

		internal static void SetButtonUseVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}

		internal static void AddControlClick(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		/// <summary>
		/// Timer here resolves to System.Windows.Forms.Timer; the interval is in milliseconds and
		/// values below 1 throw ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetTimerInterval(object timer, int value)
		{
			((Timer)timer).Interval = value;
		}

		internal static void AddTimerTick(object timer, object handler)
		{
			((Timer)timer).Tick += (EventHandler)handler;
		}

		internal static void SetControlAccessibleDescription(object control, object value)
		{
			((Control)control).AccessibleDescription = (string)value;
		}

		internal static void SetControlAccessibleName(object control, object value)
		{
			((Control)control).AccessibleName = (string)value;
		}

		internal static void SetContainerAutoScaleMode(object container, AutoScaleMode value)
		{
			((ContainerControl)container).AutoScaleMode = value;
		}

		internal static object GetControlControls(object control)
		{
			// Returns the live child collection, so adding to it changes the control itself.
			return ((Control)control).Controls;
		}

		internal static void SetFormIcon(object form, object value)
		{
			((Form)form).Icon = (System.Drawing.Icon)value;
		}

		internal static void SetFormMaximizeBox(object form, bool value)
		{
			((Form)form).MaximizeBox = value;
		}

		internal static void SetControlName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		internal static void SetFormShowIcon(object form, bool value)
		{
			((Form)form).ShowIcon = value;
		}

		internal static void AddFormLoad(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		internal static void AddFormClosing(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		/// <summary>
		/// Pairs with an earlier SuspendLayout; passing true makes any pending layout run
		/// immediately.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		/// <summary>
		/// Pairs with a BeginInit on the same component; the component applies its deferred
		/// initialization here.
		/// </summary>
		internal static void EndInitComponent(object component)
		{
			((System.ComponentModel.ISupportInitialize)component).EndInit();
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Makes the same call as ResumeControlLayout.
		/// </summary>
		internal static void ResumeControlLayoutDeferred(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlRelayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static void InvokeStartupHelper()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		internal static object GetHelperFacadeInstance()
		{
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		internal static object SplitString(object text, object separators)
		{
			// Empty entries are kept: "a,,b" split on ',' gives three parts, "a", "" and "b".
			return ((string)text).Split((char[])separators);
		}

		internal static object GetControlFont(object control)
		{
			return ((Control)control).Font;
		}

		internal static object GetFontName(object font)
		{
			return ((System.Drawing.Font)font).Name;
		}

		internal static object ConcatStringArray(object parts)
		{
			// Null elements count as empty strings, but a null array throws ArgumentNullException.
			return string.Concat((string[])parts);
		}

		/// <summary>
		/// The new text loads asynchronously; the browser's Document is usable only once
		/// DocumentCompleted fires.
		/// </summary>
		internal static void SetBrowserDocumentText(object browser, object value)
		{
			((WebBrowser)browser).DocumentText = (string)value;
		}

		internal static DateTime GetCurrentTime()
		{
			// Local time, not UTC.
			return DateTime.Now;
		}

		/// <summary>
		/// A value outside the picker's MinDate to MaxDate range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetPickerValue(object picker, DateTime value)
		{
			((DateTimePicker)picker).Value = value;
		}

		internal static object GetBrowserDocument(object browser)
		{
			return ((WebBrowser)browser).Document;
		}

		internal static object GetHtmlDocumentBody(object document)
		{
			return ((HtmlDocument)document).Body;
		}

		internal static bool AreHtmlElementsEqual(object left, object right)
		{
			// HtmlElement overloads ==, so two wrapper objects for the same DOM element compare
			// equal even when they are different instances.
			return (HtmlElement)left == (HtmlElement)right;
		}

		internal static void SetCancelEventArgsCancel(object args, bool value)
		{
			((System.ComponentModel.CancelEventArgs)args).Cancel = value;
		}

		internal static object GetHtmlDocumentDomDocument(object document)
		{
			// Returns the underlying COM document, the object that GetActiveElement and
			// GetDocumentSelection cast to mshtml.IHTMLDocument2.
			return ((HtmlDocument)document).DomDocument;
		}

		internal static object GetActiveElement(object document)
		{
			return ((mshtml.IHTMLDocument2)document).activeElement;
		}

		internal static object GetAnchorHref(object anchor)
		{
			// Throws InvalidCastException when the element is not an anchor, so the caller must
			// check the element type first.
			return ((mshtml.IHTMLAnchorElement)anchor).href;
		}

		internal static bool StringStartsWith(object text, object prefix)
		{
			// StartsWith(string) uses the current culture's comparison rules, not an ordinal one.
			return ((string)text).StartsWith((string)prefix);
		}

		internal static void SetItemEnabled(object item, bool value)
		{
			((ToolStripItem)item).Enabled = value;
		}

		internal static object GetHtmlElementOuterText(object element)
		{
			return ((HtmlElement)element).OuterText;
		}

		internal static bool IsStringNullOrEmpty(object text)
		{
			// True for both null and "", so callers need no separate null check.
			return string.IsNullOrEmpty((string)text);
		}

		internal static object GetDocumentSelection(object document)
		{
			return ((mshtml.IHTMLDocument2)document).selection;
		}

		internal static object CreateSelectionRange(object selection)
		{
			// Selection, then range, then text form a chain: GetDocumentSelection feeds this
			// method, and its result feeds GetTextRangeText.
			return ((mshtml.IHTMLSelectionObject)selection).createRange();
		}

		internal static object GetTextRangeText(object range)
		{
			return ((mshtml.IHTMLTxtRange)range).text;
		}

		internal static bool AreStringsDifferent(object left, object right)
		{
			// Compares by value, ordinally; null and "" count as different.
			return (string)left != (string)right;
		}

		internal static void ExecDocumentCommand(object document, object command, bool showUI, object value)
		{
			((HtmlDocument)document).ExecCommand((string)command, showUI, value);
		}

		internal static object GetSessionHelperResult()
		{
			return NavigationStore.ConfigProvider.GetSession();
		}

		internal static object GetBindingCurrent(object binding)
		{
			return ((BindingSource)binding).Current;
		}

		internal static object GetDataRowViewRow(object rowView)
		{
			return ((DataRowView)rowView).Row;
		}

		/// <summary>
		/// An unknown column name throws ArgumentException, and a database null comes back as
		/// DBNull.Value, not null.
		/// </summary>
		internal static object GetDataRowValue(object row, object columnName)
		{
			return ((DataRow)row)[(string)columnName];
		}

		internal static object FormatString(object format, object arg)
		{
			// The format may use only placeholder {0}: "Note {0}" with 5 gives "Note 5", while
			// "{1}" throws FormatException.
			return string.Format((string)format, arg);
		}

		internal static void SetFileDialogFileName(object dialog, object value)
		{
			((System.Windows.Forms.FileDialog)dialog).FileName = (string)value;
		}

		internal static object GetTextHelperResult()
		{
			return DataHelpers.AccountDataHelper.LocalizedString423888();
		}

		internal static object ConcatTwoStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		internal static void SetFileDialogFilter(object dialog, object value)
		{
			((System.Windows.Forms.FileDialog)dialog).Filter = (string)value;
		}

		internal static System.Windows.Forms.DialogResult ShowCommonDialog(object dialog)
		{
			// Shows the dialog modally; FileName is meant to be read only after the result is
			// DialogResult.OK.
			return ((CommonDialog)dialog).ShowDialog();
		}

		internal static object GetFileDialogFileName(object dialog)
		{
			return ((System.Windows.Forms.FileDialog)dialog).FileName;
		}

		internal static object CreateTextFile(object path)
		{
			// Creates the file or overwrites an existing one and returns a UTF-8 writer; nothing
			// is reliably on disk until CloseWriter runs.
			return System.IO.File.CreateText((string)path);
		}

		internal static object GetHtmlElementOuterHtml(object element)
		{
			return ((HtmlElement)element).OuterHtml;
		}

		internal static object GetBrowserDocumentText(object browser)
		{
			return ((WebBrowser)browser).DocumentText;
		}

		internal static void WriteText(object writer, object text)
		{
			((TextWriter)writer).Write((string)text);
		}

		/// <summary>
		/// Closing flushes the writer's buffered text and releases the file.
		/// </summary>
		internal static void CloseWriter(object writer)
		{
			((TextWriter)writer).Close();
		}

		internal static void ShowBrowserPrintDialog(object browser)
		{
			((WebBrowser)browser).ShowPrintDialog();
		}

		internal static bool IsHelperReady(object target)
		{
			return Access.BrowserStartupHelper.TryConfigureHandler(target);
		}

		internal static void SetClipboardData(object data)
		{
			// This overload does not keep the data on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(data);
		}

		internal static object GetControlTag(object control)
		{
			return ((Control)control).Tag;
		}

		/// <summary>
		/// Replacing the inner HTML discards the old child elements, and any handlers attached to
		/// them go too.
		/// </summary>
		internal static void SetHtmlElementInnerHtml(object element, object value)
		{
			((HtmlElement)element).InnerHtml = (string)value;
		}

		internal static void SetControlTag(object control, object value)
		{
			((Control)control).Tag = value;
		}

		/// <summary>
		/// Removing a handler before adding it through AddHtmlElementClick keeps exactly one
		/// subscription on the element.
		/// </summary>
		internal static void RemoveHtmlElementClick(object element, object handler)
		{
			((HtmlElement)element).Click -= (HtmlElementEventHandler)handler;
		}

		internal static void AddHtmlElementClick(object element, object handler)
		{
			((HtmlElement)element).Click += (HtmlElementEventHandler)handler;
		}

		/// <summary>
		/// False cancels the element's default action, such as following a clicked link.
		/// </summary>
		internal static void SetHtmlEventReturnValue(object args, bool value)
		{
			((HtmlElementEventArgs)args).ReturnValue = value;
		}
	}
}
