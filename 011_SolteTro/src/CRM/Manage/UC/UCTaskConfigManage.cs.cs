/*
 * Static helpers on the control class that each take loosely typed object arguments, cast them to
 * a concrete WinForms, settings or model type, and then do one property read, property write or
 * call. The helpers cover several areas: split-panel layout and control setup, grid binding and
 * cell formatting, starting and stopping the task check, walking open forms and tool strip items,
 * playing a sound file, and Excel export through NPOIHelper on a BackgroundWorker. They share no
 * state. Each one relies on its caller to pass the right type: a wrong type throws
 * InvalidCastException, and a null target throws NullReferenceException when the member is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using CRM.Models;
using CacheServices;
using CRM.Common;
using SolteTro.LR;
using SolteTro.LR.Properties;
using SolteTro;
using Newtonsoft.Json;
using CRM.Manage.UC;
using WeiXin.Models;
using MetadataHandles;

namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage : UCEditBase
    {
        /// <summary>
        /// Reads whether the first panel of the SplitContainer is collapsed. Combined with
        /// SetSplitPanel1Collapsed, passing the negated result toggles the panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetSplitPanel1Collapsed(object a)
        {
            return ((SplitContainer)a).Panel1Collapsed;
        }


        /// <summary>
        /// Setting true hides the first panel and gives the second panel the whole container area.
        /// Setting false restores both panels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitPanel1Collapsed(object a, bool b)
        {
            ((SplitContainer)a).Panel1Collapsed = b;
        }


        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, so assigning
        /// the current value does nothing visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object a, bool b)
        {
            ((CheckBox)a).Checked = b;
        }


        /// <summary>
        /// Returns the Settings.Default singleton typed as object. SetTaskCheckOff and
        /// GetNewChatSound cast it back to Settings, so the value must come from here or be another
        /// Settings instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }


        /// <summary>
        /// Writes TaskCheckOff on the in-memory settings object. Nothing in this method persists
        /// the change to disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskCheckOff(object a, bool value)
        {
            ((SolteTro.LR.Properties.Settings)a).TaskCheckOff = value;
        }


        /// <summary>
        /// Forwards to StopAsyn on the TaskCheck instance passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTaskCheckAsync(object a)
        {
            ((TaskCheck)a).StopAsyn();
        }


        /// <summary>
        /// Forwards to OpenAsyn on the TaskCheck instance passed in. It is the counterpart of
        /// StopTaskCheckAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenTaskCheckAsync(object a)
        {
            ((TaskCheck)a).OpenAsyn();
        }


        /// <summary>
        /// Forwards to OpenShowColumnSet on the UCDataGridView passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowColumnSettings(object a)
        {
            ((UCDataGridView)a).OpenShowColumnSet();
        }


        /// <summary>
        /// Returns the live Application.OpenForms collection. It can be walked by index from 0 to
        /// GetReadOnlyCount minus 1 with GetFormAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenForms()
        {
            return Application.OpenForms;
        }


        /// <summary>
        /// Indexes the FormCollection. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormAt(object a, int b)
        {
            return ((FormCollection)a)[b];
        }


        /// <summary>
        /// Works on any ReadOnlyCollectionBase, and FormCollection is one, so it gives the count
        /// for GetFormAt loops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetReadOnlyCount(object a)
        {
            return ((System.Collections.ReadOnlyCollectionBase)a).Count;
        }


        /// <summary>
        /// Accepts any Exception subtype and hands it to DebugLogger.debug.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object a)
        {
            DebugLogger.debug((Exception)a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object a)
        {
            return ((ToolStripItem)a).Text;
        }


        /// <summary>
        /// Uses Convert.ToInt32(string): "15" gives 15 and null gives 0. Non-numeric text throws
        /// FormatException, and values beyond the Int32 range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object a)
        {
            return Convert.ToInt32((string)a);
        }


        /// <summary>
        /// Set this to false before assigning DataSource so the grid keeps its designer columns
        /// instead of creating one for every bound property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoGenerateColumns(object a, bool b)
        {
            ((DataGridView)a).AutoGenerateColumns = b;
        }


        /// <summary>
        /// Assigning DataSource rebinds the grid and rebuilds its rows from the new source. Null
        /// clears the rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object a, object b)
        {
            ((DataGridView)a).DataSource = b;
        }


        /// <summary>
        /// CurrentRow is null when the grid has no current cell, for example when it is empty, so
        /// callers must check before using the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCurrentRow(object a)
        {
            return ((DataGridView)a).CurrentRow;
        }


        /// <summary>
        /// Works for both rows and columns. It gives -1 when the band does not belong to a grid
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBandIndex(object a)
        {
            return ((DataGridViewBand)a).Index;
        }


        /// <summary>
        /// Indexes a row's cell collection by column position. An index outside the column range
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellAt(object a, int b)
        {
            return ((DataGridViewCellCollection)a)[b];
        }


        /// <summary>
        /// Passes the value through CheckData.Check_String and returns that result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckStringData(object a)
        {
            return CheckData.Check_String(a);
        }


        /// <summary>
        /// Reads CacheMenuTools from the CRMMain form. Its items can be walked with
        /// GetToolStripItems and the enumerator helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMainCacheMenuTools(object a)
        {
            return ((CRMMain)a).CacheMenuTools;
        }


        /// <summary>
        /// ToolStrip.Items is a ToolStripItemCollection, which derives from
        /// ArrangedElementCollection, so it can be passed straight to
        /// GetArrangedElementsEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            return ((ToolStrip)a).Items;
        }


        /// <summary>
        /// Returns a plain IEnumerator over the items. Call MoveEnumeratorNext first, and read
        /// GetEnumeratorCurrent only while it returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrangedElementsEnumerator(object a)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)a).GetEnumerator();
        }


        /// <summary>
        /// Reading Current before the first MoveNext, or after MoveNext has returned false, is
        /// invalid. Each element comes back as object and must be cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a)
        {
            return ((System.Collections.IEnumerator)a).Current;
        }


        /// <summary>
        /// Tag holds whatever object was stored on the item, or null if none was set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemTag(object a)
        {
            return ((ToolStripItem)a).Tag;
        }


        /// <summary>
        /// Uses the object overload of string.Concat, which treats null as empty and formats each
        /// value with ToString: Concat("a", null, 3) gives "a3".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c)
        {
            return string.Concat(a, b, c);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }


        /// <summary>
        /// Advances the enumerator and returns false once it passes the last item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object a)
        {
            return ((System.Collections.IEnumerator)a).MoveNext();
        }


        /// <summary>
        /// StartupPath is the folder of the running executable. CombinePaths can join a file name
        /// onto it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }


        /// <summary>
        /// Path.Combine returns the second path unchanged when it is rooted and throws
        /// ArgumentNullException for null. For example, "C:\App" and "ding.wav" give
        /// "C:\App\ding.wav".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object a, object b)
        {
            return Path.Combine((string)a, (string)b);
        }


        /// <summary>
        /// File.Exists never throws. It returns false for null, empty or invalid paths and for
        /// files the process cannot see, so it works as a guard before PlaySoundFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a)
        {
            return File.Exists((string)a);
        }


        /// <summary>
        /// Forwards the path to PInvoke.PlaySoundFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PlaySoundFile(object a)
        {
            PInvoke.PlaySoundFile((string)a);
        }


        /// <summary>
        /// Reads the newchat_Sound value from the Settings object, typically the one returned by
        /// GetAppSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewChatSound(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).newchat_Sound;
        }


        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds. On the UI thread this
        /// freezes the form. Zero yields the rest of the time slice, and negative values other than
        /// -1 throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepThread(int a)
        {
            Thread.Sleep(a);
        }


        /// <summary>
        /// DateTime comparison looks only at ticks and ignores Kind, so a UTC value and a local
        /// value are compared as raw numbers. For example, 10:00 &gt;= 09:59 on the same day is
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAfterOrEqual(DateTime a, DateTime b)
        {
            return a >= b;
        }


        /// <summary>
        /// Stores a grid row index on the TaskConfig model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskConfigRowIndex(object a, int value)
        {
            ((TaskConfig)a).RowIndex = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClickedItem(object a)
        {
            return ((ToolStripItemClickedEventArgs)a).ClickedItem;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemName(object a)
        {
            return ((ToolStripItem)a).Name;
        }


        /// <summary>
        /// RowIndex is -1 when the event comes from the column header row, so callers must check it
        /// before indexing rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventRowIndex(object a)
        {
            return ((DataGridViewCellEventArgs)a).RowIndex;
        }


        /// <summary>
        /// In CellFormatting the row index can be -1 for header cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingRowIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).RowIndex;
        }


        /// <summary>
        /// Pairs with GetFormattingRowIndex to locate the cell being formatted, for example by
        /// looking up the column name through GetColumnAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingColumnIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        }


        /// <summary>
        /// Indexes the grid's column collection by position. GetGridColumnName or
        /// GetColumnDataPropertyName can then identify the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object a, int b)
        {
            return ((DataGridViewColumnCollection)a)[b];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumnName(object a)
        {
            return ((DataGridViewColumn)a).Name;
        }


        /// <summary>
        /// SortedColumn is null until the grid has been sorted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSortedColumn(object a)
        {
            return ((DataGridView)a).SortedColumn;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object a)
        {
            return ((DataGridViewColumn)a).DataPropertyName;
        }


        /// <summary>
        /// KeyCode carries only the key itself, without the Shift, Ctrl or Alt modifier flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyCode(object a)
        {
            return ((KeyEventArgs)a).KeyCode;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a)
        {
            return ((Control)a).Name;
        }


        /// <summary>
        /// Sets the page number on a PagingParam before a paged query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPagingPageIndex(object a, int value)
        {
            ((PagingParam)a).PageIndex = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRemoteDataSource()
        {
            return CacheHelper.RTOyy6g44sD();
        }


        /// <summary>
        /// The filter must be in "description|pattern" pairs separated by "|", such as
        /// "Excel|*.xls". A badly formed string throws ArgumentException when it is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object a, object b)
        {
            ((FileDialog)a).Filter = (string)b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object a, object b)
        {
            ((FileDialog)a).FileName = (string)b;
        }


        /// <summary>
        /// Shows the dialog modally. FileName holds the chosen path only when the result is
        /// DialogResult.OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object a)
        {
            return ((CommonDialog)a).ShowDialog();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDialogFileName(object a)
        {
            return ((FileDialog)a).FileName;
        }


        /// <summary>
        /// UseWaitCursor also applies to all child controls until it is set back to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseWaitCursor(object a, bool b)
        {
            ((Control)a).UseWaitCursor = b;
        }


        /// <summary>
        /// The argument passed here appears as DoWorkEventArgs.Argument in the DoWork handler.
        /// Calling this while the worker IsBusy throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunWorkerAsync3(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerAsync(b);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDoWorkArgument(object a)
        {
            return ((DoWorkEventArgs)a).Argument;
        }


        /// <summary>
        /// Sets the target path on the NPOIHelper. It should be set before SaveAsNpoiFile writes
        /// the workbook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNpoiSaveFile(object a, object b)
        {
            ((NPOIHelper)a).SaveFile = (string)b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandVisible(object a)
        {
            return ((DataGridViewBand)a).Visible;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnHeaderText(object a)
        {
            return ((DataGridViewColumn)a).HeaderText;
        }


        /// <summary>
        /// Writes one cell through NPOIHelper.WriteToCell with the string b, the row and column
        /// numbers, and the text c. Both b and c must be strings or null, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteCellToNpoi(object a, object b, int row, int col, object c)
        {
            ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a)
        {
            return ((Exception)a).Message;
        }


        /// <summary>
        /// Shows a modal message box with the given text and an OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object a)
        {
            return MessageBox.Show((string)a);
        }


        /// <summary>
        /// BaseCollection.Count gives the element count of a data collection such as a DataTable's
        /// rows or columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object a)
        {
            return ((BaseCollection)a).Count;
        }


        /// <summary>
        /// Passes the string and width to NPOIHelper.SetDefaultColumnWidth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultColumnWidth2(object a, object b, int width)
        {
            ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
        }


        /// <summary>
        /// The TaskConfig accessors from here on expose the task fields that can be read one by
        /// one, for example when writing a task row into a sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTaskTimeValue(object a)
        {
            return ((TaskConfig)a).TaskTimeValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetTaskPlanTime(object a)
        {
            return ((TaskConfig)a).PlanTime;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTaskContent(object a)
        {
            return ((TaskConfig)a).TaskContent;
        }


        /// <summary>
        /// Passes the text through CheckData.CleanHtmlFormat and returns the result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanHtmlFormat(object a)
        {
            return CheckData.CleanHtmlFormat((string)a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTaskDoType(object a)
        {
            return ((TaskConfig)a).TaskDoType;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientName(object a)
        {
            return ((TaskConfig)a).ClientName;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetTaskCreateTime(object a)
        {
            return ((TaskConfig)a).CreateTime;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateUserName(object a)
        {
            return ((TaskConfig)a).CreateUserName;
        }


        /// <summary>
        /// Writes the built workbook to the path previously set through SetNpoiSaveFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveAsNpoiFile(object a)
        {
            ((NPOIHelper)a).SaveAsFile();
        }


        /// <summary>
        /// The value set here becomes RunWorkerCompletedEventArgs.Result in the completion handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoWorkResult(object a, object b)
        {
            ((DoWorkEventArgs)a).Result = b;
        }


        /// <summary>
        /// Check this, then GetAsyncError, before reading the result: Result throws when the work
        /// was cancelled or failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAsyncCancelled(object a)
        {
            return ((AsyncCompletedEventArgs)a).Cancelled;
        }


        /// <summary>
        /// Non-null when DoWork threw. In that case reading Result throws
        /// TargetInvocationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsyncError(object a)
        {
            return ((AsyncCompletedEventArgs)a).Error;
        }


        /// <summary>
        /// Read this only after confirming that the work was not cancelled and has no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRunWorkerResult(object a)
        {
            return ((RunWorkerCompletedEventArgs)a).Result;
        }


        /// <summary>
        /// Disabling a control also disables its child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control)a).Enabled = b;
        }


        /// <summary>
        /// Resolves an integer metadata token to a runtime type handle through MetadataResolver.
        /// GetTypeFromHandle turns that handle into a Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return MetadataResolver.GetTypeHandle(token);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitPanel1(object a)
        {
            return ((SplitContainer)a).Panel1;
        }


        /// <summary>
        /// Each SuspendLayout call must be balanced by a ResumeLayout call, or layout stays
        /// deferred.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a)
        {
            ((Control)a).SuspendLayout();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitPanel2(object a)
        {
            return ((SplitContainer)a).Panel2;
        }


        /// <summary>
        /// Must be matched by EndInit, because the component defers its initialization work until
        /// then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitComponent(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).BeginInit();
        }


        /// <summary>
        /// Works the same way as SuspendControlLayout and needs the same matching ResumeLayout
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayoutBatch(object a)
        {
            ((Control)a).SuspendLayout();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object a, Point b)
        {
            ((Control)a).Location = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b)
        {
            ((Control)a).Name = (string)b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object a, Size b)
        {
            ((Control)a).Size = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object a, int b)
        {
            ((Control)a).TabIndex = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object a, bool b)
        {
            ((Control)a).AutoSize = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetESoResource()
        {
            return SolteTro.LR.Properties.Resources.e_so;
        }


        /// <summary>
        /// The image must be an Image or null, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object a, object b)
        {
            ((ButtonBase)a).Image = (Image)b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageAlign(object a, ContentAlignment b)
        {
            ((ButtonBase)a).ImageAlign = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonUseVisualStyleBackColor(object a, bool b)
        {
            ((ButtonBase)a).UseVisualStyleBackColor = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitContainerBorderStyle(object a, BorderStyle b)
        {
            ((SplitContainer)a).BorderStyle = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitContainerDock(object a, DockStyle b)
        {
            ((SplitContainer)a).Dock = b;
        }


        /// <summary>
        /// The fixed panel keeps its size when the container is resized, and the other panel
        /// absorbs the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitContainerFixedPanel(object a, FixedPanel b)
        {
            ((SplitContainer)a).FixedPanel = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollableAutoScroll(object a, bool b)
        {
            ((ScrollableControl)a).AutoScroll = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object a)
        {
            return ((Control)a).Controls;
        }


        /// <summary>
        /// Adding a control that already has a parent moves it out of its old parent's collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object a, object b)
        {
            ((Control.ControlCollection)a).Add((Control)b);
        }


        /// <summary>
        /// Values outside the range allowed by the container size and the panels' minimum sizes
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object a, int b)
        {
            ((SplitContainer)a).SplitterDistance = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterWidth(object a, int b)
        {
            ((SplitContainer)a).SplitterWidth = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object a, bool b)
        {
            ((GroupBox)a).TabStop = b;
        }


        /// <summary>
        /// DropDownList stops typed input, so only listed items can be selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxDropDownStyle(object a, ComboBoxStyle b)
        {
            ((ComboBox)a).DropDownStyle = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListControlFormattingEnabled(object a, bool b)
        {
            ((ListControl)a).FormattingEnabled = b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object a)
        {
            return ((ComboBox)a).Items;
        }


        /// <summary>
        /// The cast accepts any reference-type array through array covariance, so a string[] works,
        /// but a value-type array such as int[] throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRangeToComboItems(object a, object b)
        {
            ((ComboBox.ObjectCollection)a).AddRange((object[])b);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMinimumSize(object a, Size b)
        {
            ((Control)a).MinimumSize = b;
        }


        /// <summary>
        /// Unlike Checked, this setter can also set the Indeterminate state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxCheckState(object a, CheckState b)
        {
            ((CheckBox)a).CheckState = b;
        }


        /// <summary>
        /// CustomFormat takes effect only when Format is DateTimePickerFormat.Custom, so both
        /// setters are needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerCustomFormat(object a, object b)
        {
            ((DateTimePicker)a).CustomFormat = (string)b;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerFormat(object a, DateTimePickerFormat b)
        {
            ((DateTimePicker)a).Format = b;
        }


        /// <summary>
        /// GetObject returns null when the resource name is not found, so callers must check before
        /// casting the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b)
        {
            return ((ResourceManager)a).GetObject((string)b);
        }


        /// <summary>
        /// Setting false removes the blank new-row placeholder, so Rows.Count equals the number of
        /// bound data rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToAddRows(object a, bool b)
        {
            ((DataGridView)a).AllowUserToAddRows = b;
        }
    }
}
