/*
 * Static helpers wrap single operations on Windows Forms controls, paging parameters, task, filter
 * and media models, strings, and the global session and database context; most of them take their
 * arguments as object and cast them to the concrete type first. Other parts of this partial class
 * can hold those objects untyped and do each read, write, event subscription or call through one
 * of these members. Nothing is stored here, so call order matters only as far as the controls and
 * the context themselves require. An argument of the wrong type throws InvalidCastException at the
 * cast, and a null argument usually fails when the member is accessed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;
using WeiXin.Models;
using SolteTro.LR;
using CRM.Manage.DataManage;
using static WeiXin.Manager.DataEntitysManage;


namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        /// <summary>
        /// Returns whatever the startup helper builds, typed as object; SetControlFont casts its
        /// font argument to Font, so a value from here must be a Font to be passed on there.
        /// </summary>
        internal static object LoadCurrentValue()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        /// <summary>
        /// Both casts are explicit, so passing a non-Control or a non-Font throws
        /// InvalidCastException before the assignment happens.
        /// </summary>
        internal static void SetControlFont(object control, object font) => ((Control)control).Font = (Font)font;

        internal static void SetControlDock(object control, DockStyle dock) => ((Control)control).Dock = dock;

        /// <summary>
        /// The paging setters write one field each, and nothing here keeps PageIndex, PageSize and
        /// PageTotal consistent, so the caller must keep them in range.
        /// </summary>
        internal static void SetPagingPageIndex(object paging, int value) => ((PagingParam)paging).PageIndex = value;

        internal static void SetPagingPageSize(object paging, int value) => ((PagingParam)paging).PageSize = value;

        internal static void SetPagingPageTotal(object paging, int value) => ((PagingParam)paging).PageTotal = value;

        internal static object GetImageListImages(object imageList) => ((ImageList)imageList).Images;

        /// <summary>
        /// The index must fall inside the image collection, or the indexer throws instead of
        /// returning null.
        /// </summary>
        internal static object GetImageAt(object images, int index) => ((ImageList.ImageCollection)images)[index];

        internal static void SetToolStripItemImage(object item, object image) => ((ToolStripItem)item).Image = (Image)image;

        /// <summary>
        /// Returns local time, so differences taken with SubtractDateTimes can jump across a
        /// daylight-saving change.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("a", null) yields "a" rather than
        /// throwing.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for a null string and throws
        /// FormatException for text it cannot parse in the current culture.
        /// </summary>
        internal static DateTime ParseDateTime(object text)
        {
            return Convert.ToDateTime((string)text);
        }

        internal static void SetCalendarSelectionStart(object calendar, DateTime value) => ((MonthCalendar)calendar).SelectionStart = value;

        internal static void SetCalendarSelectionEnd(object calendar, DateTime value) => ((MonthCalendar)calendar).SelectionEnd = value;

        /// <summary>
        /// Setting -1 clears the selection, and an index past the last item throws; both raise
        /// SelectedIndexChanged if the value changes, which fires any handler added through
        /// AddComboSelectedIndexChangedHandler.
        /// </summary>
        internal static void SetComboSelectedIndex(object combo, int index) => ((ToolStripComboBox)combo).SelectedIndex = index;

        /// <summary>
        /// Each of the Add...Handler members appends a subscription, so calling one twice with the
        /// same delegate makes that handler run twice per event.
        /// </summary>
        internal static void AddToolStripItemClickedHandler(object toolStrip, object handler) => ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;

        internal static void AddControlClickHandler(object control, object handler) => ((Control)control).Click += (EventHandler)handler;

        internal static void AddGridCellClickHandler(object grid, object handler) => ((DataGridView)grid).CellClick += (DataGridViewCellEventHandler)handler;

        internal static void AddGridCellDoubleClickHandler(object grid, object handler) => ((DataGridView)grid).CellDoubleClick += (DataGridViewCellEventHandler)handler;

        internal static void AddGridSelectionChangedHandler(object grid, object handler) => ((DataGridView)grid).SelectionChanged += (EventHandler)handler;

        internal static void AddGridSortedHandler(object grid, object handler) => ((DataGridView)grid).Sorted += (EventHandler)handler;

        internal static void AddGridCellFormattingHandler(object grid, object handler) => ((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;

        internal static void AddControlKeyDownHandler(object control, object handler) => ((Control)control).KeyDown += (KeyEventHandler)handler;

        internal static void AddCalendarDateChangedHandler(object calendar, object handler) => ((MonthCalendar)calendar).DateChanged += (DateRangeEventHandler)handler;

        internal static void AddControlMouseCaptureHandler(object control, object handler) => ((Control)control).MouseCaptureChanged += (EventHandler)handler;

        internal static void AddCheckBoxCheckedChangedHandler(object checkBox, object handler) => ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;

        internal static void AddComboSelectedIndexChangedHandler(object combo, object handler) => ((ToolStripComboBox)combo).SelectedIndexChanged += (EventHandler)handler;

        internal static void AddControlHostKeyDownHandler(object host, object handler) => ((ToolStripControlHost)host).KeyDown += (KeyEventHandler)handler;

        internal static void SetToolStripItemEnabled(object item, bool enabled) => ((ToolStripItem)item).Enabled = enabled;

        internal static void SetGridReadOnly(object grid, bool readOnly) => ((DataGridView)grid).ReadOnly = readOnly;

        /// <summary>
        /// Reads the global flag at call time, so enabling or hiding controls based on it must be
        /// redone if the session changes.
        /// </summary>
        internal static bool IsAdminUser()
        {
            return Global.IsAdmin;
        }

        internal static void SetControlEnabled(object control, bool enabled) => ((Control)control).Enabled = enabled;

        internal static void SetToolStripItemVisible(object item, bool visible) => ((ToolStripItem)item).Visible = visible;

        internal static object GetGridDefaultCellStyle(object grid) => ((DataGridView)grid).DefaultCellStyle;

        internal static void SetCellStyleWrapMode(object style, DataGridViewTriState wrapMode) => ((DataGridViewCellStyle)style).WrapMode = wrapMode;

        internal static void SetControlUseWaitCursor(object control, bool useWaitCursor) => ((Control)control).UseWaitCursor = useWaitCursor;

        /// <summary>
        /// Assigning a new source rebinds the grid; with AutoGenerateColumns left on, columns are
        /// created from the bound items' properties.
        /// </summary>
        internal static void SetGridDataSource(object grid, object dataSource) => ((DataGridView)grid).DataSource = dataSource;

        /// <summary>
        /// Returns true for both null and the empty string, unlike AreStringsEqual, which treats
        /// null and empty as different.
        /// </summary>
        internal static bool IsNullOrEmptyString(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Returns the shared cached context, so counts, page totals and saves done through it all
        /// act on the same instance.
        /// </summary>
        internal static object GetCachedDbContext()
        {
            return DataEntitysManage.CacheCRMBaseDbContext;
        }

        /// <summary>
        /// The where text is handed straight to GetCount as the filter, so it must already be a
        /// complete condition for the task table.
        /// </summary>
        internal static int GetTaskConfigCount(object dbSet, object where) => ((CRM.SQLiteDataHelper.IDbSet<TaskConfig>)dbSet).GetCount((string)where);

        internal static void SetPagingRowTotal(object paging, int value) => ((PagingParam)paging).RowTotal = value;

        internal static int GetPagingPageSize(object paging) => ((PagingParam)paging).PageSize;

        internal static int GetPagingRowTotal(object paging) => ((PagingParam)paging).RowTotal;

        /// <summary>
        /// RowTotal must be set via SetPagingRowTotal before this is called, since the total pages
        /// come from PageSize and RowTotal as they stand then.
        /// </summary>
        internal static int CalculatePageTotal(object dbContext, int PageSize, int RowTotal) => ((CRM.SQLiteDataHelper.SQLiteDbContext)dbContext).GetPageTotal(PageSize, RowTotal);

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static int GetPagingPageIndex(object paging) => ((PagingParam)paging).PageIndex;

        /// <summary>
        /// After this the object must not be used again; a null argument throws
        /// NullReferenceException.
        /// </summary>
        internal static void DisposeObject(object disposable) => ((IDisposable)disposable).Dispose();

        internal static void SetTaskConfigRowIndex(object task, int value) => ((TaskConfig)task).RowIndex = value;

        internal static object GetTaskConfigId(object task) => ((TaskConfig)task).ID;

        internal static void SetGridAutoGenerateColumns(object grid, bool autoGenerate) => ((DataGridView)grid).AutoGenerateColumns = autoGenerate;

        internal static int GetPagingPageTotal(object paging) => ((PagingParam)paging).PageTotal;

        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;

        /// <summary>
        /// Uses string equality, which is safe for nulls: (null, null) is true and (null, "") is
        /// false.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// Positive when first is later: 10:05 minus 10:00 gives five minutes, and swapping the
        /// arguments gives minus five minutes.
        /// </summary>
        internal static TimeSpan SubtractDateTimes(DateTime first, DateTime second)
        {
            return first - second;
        }

        internal static void LogDebugMessage(object message)
        {
            DebugLogger.debug((string)message);
        }

        internal static object GetCurrentUserId()
        {
            return Global.UserID;
        }

        /// <summary>
        /// The argument must be a string array; null elements count as empty, so {"a", null, "b"}
        /// yields "ab".
        /// </summary>
        internal static object ConcatStringArray(object parts)
        {
            return string.Concat((string[])parts);
        }

        internal static object GetFriendUsers()
        {
            return Global.FriendUsers;
        }

        internal static object GetControlText(object control) => ((Control)control).Text;

        /// <summary>
        /// Trim on a null string throws NullReferenceException, so text read via GetControlText is
        /// only safe here when the control's Text is not null.
        /// </summary>
        internal static object TrimString(object text) => ((string)text).Trim();

        internal static bool IsRadioChecked(object radio) => ((RadioButton)radio).Checked;

        internal static object GetCheckedItems(object listBox) => ((CheckedListBox)listBox).CheckedItems;

        /// <summary>
        /// Counts only the checked items; with nothing checked this is 0 and GetCheckedItemAt has
        /// no valid index.
        /// </summary>
        internal static int GetCheckedItemCount(object items) => ((CheckedListBox.CheckedItemCollection)items).Count;

        internal static object GetCheckedItemAt(object items, int index) => ((CheckedListBox.CheckedItemCollection)items)[index];

        /// <summary>
        /// GetItemText formats the item through the control's DisplayMember and format settings, so
        /// the text can differ from the item's ToString.
        /// </summary>
        internal static object GetListItemText(object listControl, object item) => ((ListControl)listControl).GetItemText(item);

        internal static object GetTaskDoTypeId(object doType) => ((TaskDoTypeInFo)doType).ID;

        /// <summary>
        /// Unlike AreStringsEqual, a null first argument throws NullReferenceException, while a
        /// null second argument just gives false.
        /// </summary>
        internal static bool StringEquals(object first, object second) => ((string)first).Equals((string)second);

        internal static bool IsCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;

        internal static DateTime GetDateTimePickerValue(object picker) => ((DateTimePicker)picker).Value;

        internal static object GetControlTag(object control) => ((Control)control).Tag;

        internal static object GetWhereSql(object where) => ((TaskDefaultWhere)where).WhereSql;

        internal static object GetToolStripItemText(object item) => ((ToolStripItem)item).Text;

        /// <summary>
        /// Convert.ToInt32 returns 0 for null, parses "12" to 12, and throws FormatException for
        /// non-numeric text or OverflowException past the Int32 range.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return Convert.ToInt32((string)text);
        }

        /// <summary>
        /// ShowDialog blocks until the form closes and returns its DialogResult, so code after this
        /// call runs only once the user has finished with it.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        internal static object GetSelectedRows(object grid) => ((DataGridView)grid).SelectedRows;

        /// <summary>
        /// The index must be below the selected-row count; rows come back in selection order, not
        /// display order.
        /// </summary>
        internal static object GetSelectedRowAt(object rows, int index) => ((DataGridViewSelectedRowCollection)rows)[index];

        internal static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;

        internal static object GetCellAt(object cells, int index) => ((DataGridViewCellCollection)cells)[index];

        /// <summary>
        /// A cell value can be null or DBNull, so callers must check before casting or converting
        /// it.
        /// </summary>
        internal static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;

        internal static int GetTaskConfigStatus(object task) => ((TaskConfig)task).Status;

        internal static bool IsSuperAdminUser()
        {
            return Global.IsSuperAdmin;
        }

        /// <summary>
        /// TokenTime is a long on both task and media models; the getters and setters here copy it
        /// without any conversion.
        /// </summary>
        internal static long GetTaskConfigTokenTime(object task) => ((TaskConfig)task).TokenTime;

        internal static void SetTaskConfigTokenTime(object task, long value) => ((TaskConfig)task).TokenTime = value;

        /// <summary>
        /// Writes all pending changes on the context to the database and returns the context's
        /// integer result.
        /// </summary>
        internal static int SaveDbChanges(object dbContext) => ((CRM.SQLiteDataHelper.SQLiteDbContext)dbContext).SaveChanges();

        internal static long GetMediaFileTokenTime(object mediaFile) => ((MediaFileConfig)mediaFile).TokenTime;

        internal static void SetMediaFileTokenTime(object mediaFile, long value) => ((MediaFileConfig)mediaFile).TokenTime = value;

        internal static int GetBaseCollectionCount(object collection) => ((BaseCollection)collection).Count;

        internal static void ShowControl(object control) => ((Control)control).Show();

        internal static object GetTaskConfigCreateUserId(object task) => ((TaskConfig)task).CreateUserID;

        internal static object GetTaskConfigDoUserId(object task) => ((TaskConfig)task).DoUserID;

        /// <summary>
        /// Read together with SetSplitPanel1Collapsed to flip the panel's state, e.g. collapsed
        /// true becomes false.
        /// </summary>
        internal static bool IsSplitPanel1Collapsed(object splitContainer) => ((SplitContainer)splitContainer).Panel1Collapsed;

        internal static void SetSplitPanel1Collapsed(object splitContainer, bool collapsed) => ((SplitContainer)splitContainer).Panel1Collapsed = collapsed;

        internal static object GetControlControls(object control) => ((Control)control).Controls;

        /// <summary>
        /// Clear removes the child controls but does not dispose them, so their resources stay
        /// alive until disposed some other way.
        /// </summary>
        internal static void ClearControlCollection(object controls) => ((Control.ControlCollection)controls).Clear();

        internal static void SetWhereTitle(object where, object title) => ((TaskDefaultWhere)where).WhereTitle = (string)title;

        internal static void SetWhereSql(object where, object sql) => ((TaskDefaultWhere)where).WhereSql = (string)sql;

        internal static void SetControlMargin(object control, Padding margin) => ((Control)control).Margin = margin;

        internal static void SetButtonImageAlign(object button, ContentAlignment align) => ((ButtonBase)button).ImageAlign = align;

        internal static void SetButtonTextImageRelation(object button, TextImageRelation relation) => ((ButtonBase)button).TextImageRelation = relation;

        internal static void SetControlAutoSize(object control, bool autoSize) => ((Control)control).AutoSize = autoSize;

        internal static void SetControlTag(object control, object tag) => ((Control)control).Tag = tag;

        internal static object GetWhereTitle(object where) => ((TaskDefaultWhere)where).WhereTitle;

        internal static void SetControlText(object control, object text) => ((Control)control).Text = (string)text;

        /// <summary>
        /// A control can have only one parent, so adding it here removes it from any collection it
        /// was in before.
        /// </summary>
        internal static void AddControlToCollection(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);

        internal static void SetButtonImage(object button, object image) => ((ButtonBase)button).Image = (Image)image;

        internal static int GetStringListCount(object list) => ((List<string>)list).Count;

        /// <summary>
        /// ToArray copies the list, so later changes to the list do not reach the returned array.
        /// </summary>
        internal static object ConvertStringListToArray(object list) => ((List<string>)list).ToArray();

        /// <summary>
        /// The target must have room from index onward: a three-element source copied to index 2 of
        /// a five-element target fills slots 2 to 4, while a shorter target throws.
        /// </summary>
        internal static void CopyArrayTo(object source, object target, int index) => ((Array)source).CopyTo((Array)target, index);

        /// <summary>
        /// Binding a new source replaces the combo box's items and normally moves the selection to
        /// the first entry, raising the selection events.
        /// </summary>
        internal static void SetComboDataSource(object combo, object dataSource) => ((ComboBox)combo).DataSource = dataSource;
    }
}
