/*
 * Gives the task-configuration control a set of static helpers. Most of them take their arguments
 * as object, cast them to the concrete Windows Forms, BackgroundWorker, paging or model type, and
 * do one property read or write, event subscription or call. Nothing here holds state of its own;
 * the only shared values are the Global user fields and the cached database context, and these are
 * read anew on each call. Any order between calls comes from the wrapped APIs, such as setting the
 * worker flags before cancelling or reporting progress. An argument of the wrong runtime type
 * throws InvalidCastException, and a null target throws NullReferenceException when its member is
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static WeiXin.Manager.DataEntitysManage;

namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage : UCEditBase
    {
        /// <summary>
        /// Returns the result of the fallback-font factory unchanged. A caller that passes it to
        /// SetControlFont needs it to be a Font, or that cast throws InvalidCastException.
        /// </summary>
        internal static object GetSessionState()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        internal static void InitializeGrid(object grid)
        {
            ((UCDataGridView)grid).Initializer();
        }

        /// <summary>
        /// Reads Global.UserName on each call rather than keeping a copy, so a later change to it
        /// shows up on the next call.
        /// </summary>
        internal static object GetUserName()
        {
            return Global.UserName;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("Task: ", null) gives "Task: "
        /// instead of throwing; a non-string argument still fails the cast.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// SelectedIndex accepts -1 to clear the selection. A value below -1, or at or above the
        /// item count, throws ArgumentOutOfRangeException; for example, index 3 on a three-item
        /// combo throws.
        /// </summary>
        internal static void SetComboSelectedIndex(object combo, int index)
        {
            ((ToolStripComboBox)combo).SelectedIndex = index;
        }

        /// <summary>
        /// The same range rule applies to ListControl targets, but the concrete control (ComboBox
        /// or ListBox) carries out the setter.
        /// </summary>
        internal static void SetListSelectedIndex(object list, int index)
        {
            ((ListControl)list).SelectedIndex = index;
        }

        /// <summary>
        /// GetImageListImages and GetImageAt split an image lookup in two: the first returns the
        /// collection, and the second indexes it within 0..Count-1.
        /// </summary>
        internal static object GetImageListImages(object imageList)
        {
            return ((ImageList)imageList).Images;
        }

        internal static object GetImageAt(object images, int index)
        {
            return ((ImageList.ImageCollection)images)[index];
        }

        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// Returns local time. DateTime comparisons ignore Kind, so comparing this value with cell
        /// dates through IsOnOrBefore or IsAfter is only meaningful when those dates are local too.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// DateTimePicker throws ArgumentOutOfRangeException when the value lies outside its
        /// MinDate..MaxDate range.
        /// </summary>
        internal static void SetPickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }

        /// <summary>
        /// CancelAsync throws InvalidOperationException unless this flag is true, so it must be set
        /// on a worker before CancelWorker is used on it.
        /// </summary>
        internal static void SetWorkerCancellable(object worker, bool value)
        {
            ((BackgroundWorker)worker).WorkerSupportsCancellation = value;
        }

        /// <summary>
        /// ReportProgress throws unless this flag is true, and handlers added through
        /// AddProgressChangedHandler only run when progress is reported.
        /// </summary>
        internal static void SetWorkerReportsProgress(object worker, bool value)
        {
            ((BackgroundWorker)worker).WorkerReportsProgress = value;
        }

        /// <summary>
        /// The subscription helpers add a handler and never remove one. Calling one twice with the
        /// same handler makes it run twice per event, and a null handler casts fine and is ignored
        /// by +=.
        /// </summary>
        internal static void AddDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }

        internal static void AddWorkerCompletedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        }

        internal static void AddProgressChangedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).ProgressChanged += (ProgressChangedEventHandler)handler;
        }

        internal static void AddKeyDownHandler(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void AddItemClickedHandler(object toolStrip, object handler)
        {
            ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        internal static void AddCellClickHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellClick += (DataGridViewCellEventHandler)handler;
        }

        internal static void AddCellDoubleClickHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellDoubleClick += (DataGridViewCellEventHandler)handler;
        }

        internal static void AddCellFormattingHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;
        }

        internal static void AddSortedHandler(object grid, object handler)
        {
            ((DataGridView)grid).Sorted += (EventHandler)handler;
        }

        internal static bool IsAdministrator()
        {
            return Global.IsAdmin;
        }

        internal static void SetItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        /// <summary>
        /// A column lookup goes through GetGridColumns, then GetColumnByName. The name indexer
        /// returns null when no column has that name, and SetBandVisible then throws on that null;
        /// a null name throws ArgumentNullException.
        /// </summary>
        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        internal static object GetColumnByName(object columns, object name)
        {
            return ((DataGridViewColumnCollection)columns)[(string)name];
        }

        /// <summary>
        /// DataGridViewBand is the base of both columns and rows, so this helper hides or shows
        /// either one.
        /// </summary>
        internal static void SetBandVisible(object band, bool visible)
        {
            ((DataGridViewBand)band).Visible = visible;
        }

        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// ToArray copies the items, so later changes to the list do not reach the array; an empty
        /// list gives an empty array.
        /// </summary>
        internal static object ToStringArray(object list)
        {
            return ((List<string>)list).ToArray();
        }

        /// <summary>
        /// The data source must implement IList or IListSource, as a string[] from ToStringArray
        /// does, or an ArgumentException is thrown; null clears the binding.
        /// </summary>
        internal static void SetComboDataSource(object combo, object dataSource)
        {
            ((ComboBox)combo).DataSource = dataSource;
        }

        /// <summary>
        /// The target array needs room for every item from the index onward. For example, 3 strings
        /// copied at index 2 need a length of at least 5, or an ArgumentException is thrown.
        /// </summary>
        internal static void CopyStringListTo(object list, object array, int index)
        {
            ((List<string>)list).CopyTo((string[])array, index);
        }

        /// <summary>
        /// Parent is null for a control that has not been added to a container.
        /// </summary>
        internal static object GetControlParent(object control)
        {
            return ((Control)control).Parent;
        }

        /// <summary>
        /// Reads the static CacheCRMBaseDbContext property on each call; CalculatePageTotal casts
        /// the result to SQLiteDbContext.
        /// </summary>
        internal static object GetCachedDbContext()
        {
            return CRM.Manage.DataManage.DataEntitysManage.CacheCRMBaseDbContext;
        }

        /// <summary>
        /// The SQL text passes unchanged to GetCount on the task-config set, which decides what it
        /// means.
        /// </summary>
        internal static int GetTaskConfigCount(object dbSet, object sql)
        {
            return ((CRM.SQLiteDataHelper.IDbSet<CRM.Models.TaskConfig>)dbSet).GetCount((string)sql);
        }

        /// <summary>
        /// A caller can store a row count here, read PageSize and RowTotal back, compute a total
        /// with CalculatePageTotal and write it with SetPagingPageTotal. Nothing here enforces that
        /// order, so PageTotal keeps its last value until it is written again.
        /// </summary>
        internal static void SetPagingRowTotal(object paging, int value)
        {
            ((WeiXin.Models.PagingParam)paging).RowTotal = value;
        }

        internal static int GetPagingPageSize(object paging)
        {
            return ((WeiXin.Models.PagingParam)paging).PageSize;
        }

        internal static int GetPagingRowTotal(object paging)
        {
            return ((WeiXin.Models.PagingParam)paging).RowTotal;
        }

        /// <summary>
        /// Both counts go straight to the context's GetPageTotal, which does the page arithmetic.
        /// </summary>
        internal static int CalculatePageTotal(object dbContext, int PageSize, int RowTotal)
        {
            return ((CRM.SQLiteDataHelper.SQLiteDbContext)dbContext).GetPageTotal(PageSize, RowTotal);
        }

        internal static void SetPagingPageTotal(object paging, int value)
        {
            ((WeiXin.Models.PagingParam)paging).PageTotal = value;
        }

        /// <summary>
        /// A string of spaces counts as not empty: " " gives false, while "" and null give true.
        /// </summary>
        internal static bool IsNullOrEmptyString(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Null parts become empty here as well, the same as in ConcatStrings.
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static int GetPagingPageIndex(object paging)
        {
            return ((WeiXin.Models.PagingParam)paging).PageIndex;
        }

        internal static int GetTaskConfigListCount(object list)
        {
            return ((List<CRM.Models.TaskConfig>)list).Count;
        }

        /// <summary>
        /// A null value throws NullReferenceException, and a value that is not IDisposable throws
        /// InvalidCastException before Dispose is reached.
        /// </summary>
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        internal static void RefreshPagingButtons(object pagingTools)
        {
            ((UCPagingTools)pagingTools).PagingButtonStatus();
        }

        internal static bool IsWorkerBusy(object worker)
        {
            return ((BackgroundWorker)worker).IsBusy;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so
        /// IsWorkerBusy should be checked first; a worker that has finished can be started again.
        /// </summary>
        internal static void StartWorker(object worker)
        {
            ((BackgroundWorker)worker).RunWorkerAsync();
        }

        /// <summary>
        /// A cell value is reached through GetGridRows, GetRowAt, GetRowCells, GetCellByName and
        /// GetCellValue. GetRowAt throws ArgumentOutOfRangeException outside 0..Count-1, and the
        /// cell-name indexer throws ArgumentException when no column has that name.
        /// </summary>
        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static object GetRowAt(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellByName(object cells, object name)
        {
            return ((DataGridViewCellCollection)cells)[(string)name];
        }

        /// <summary>
        /// An empty cell may hold null or DBNull rather than a typed value.
        /// </summary>
        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and parses strings using the
        /// current culture. It throws InvalidCastException for DBNull and FormatException for text
        /// it cannot parse.
        /// </summary>
        internal static DateTime ToDateValue(object value)
        {
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// IsOnOrBefore and IsAfter are exact complements. With two equal times, such as 10:00 and
        /// 10:00, the first returns true and the second returns false.
        /// </summary>
        internal static bool IsOnOrBefore(DateTime first, DateTime second)
        {
            return first <= second;
        }

        /// <summary>
        /// Style belongs to the single cell, so colours set on it through SetCellBackColor and
        /// SetCellForeColor change only that cell.
        /// </summary>
        internal static object GetCellStyle(object cell)
        {
            return ((DataGridViewCell)cell).Style;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetCellBackColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).BackColor = color;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetCellForeColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).ForeColor = color;
        }

        internal static bool IsAfter(DateTime first, DateTime second)
        {
            return first > second;
        }

        internal static Color GetCyanColor()
        {
            return Color.Cyan;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static Color GetGreenColor()
        {
            return Color.Green;
        }

        internal static int GetGridRowCount(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }

        /// <summary>
        /// ValueMember and DisplayMember name properties of the bound items. The TaskDoTypeInFo
        /// setters below show that those items carry ID and Name.
        /// </summary>
        internal static void SetListValueMember(object list, object member)
        {
            ((ListControl)list).ValueMember = (string)member;
        }

        internal static void SetListDisplayMember(object list, object member)
        {
            ((ListControl)list).DisplayMember = (string)member;
        }

        internal static object GetTaskDoTypeInfo(object cache)
        {
            // Cache returns the cached TaskDoTypeInFo data as the array the cache manager holds.
            return ((CRM.Manage.DataManage.ICacheDataManageBase<CRM.Models.TaskDoTypeInFo>)cache).Cache;
        }

        internal static void SetTaskDoTypeId(object doType, object id)
        {
            ((CRM.Models.TaskDoTypeInFo)doType).ID = (string)id;
        }

        internal static void SetTaskDoTypeName(object doType, object name)
        {
            ((CRM.Models.TaskDoTypeInFo)doType).Name = (string)name;
        }

        /// <summary>
        /// Array.CopyTo needs a one-dimensional source, compatible element types and enough room in
        /// the target from the index onward; otherwise it throws.
        /// </summary>
        internal static void CopyArrayTo(object source, object target, int index)
        {
            ((Array)source).CopyTo((Array)target, index);
        }

        /// <summary>
        /// Returns the manager object without a type; the ClientDoTaskManage helpers below cast it
        /// back.
        /// </summary>
        internal static object OpenTaskManage()
        {
            return CRM.Common.API.OpenDoTaskManage();
        }

        internal static bool IsClientClosed(object manage)
        {
            return ((ClientDoTaskManage)manage).IsClose;
        }

        /// <summary>
        /// Stores this control on the manager, so the manager keeps a reference to it after the
        /// call.
        /// </summary>
        internal static void SetCacheTaskConfigManage(object manage, object owner)
        {
            ((ClientDoTaskManage)manage).CacheUCTaskConfigManage = (UCTaskConfigManage)owner;
        }

        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        internal static object GetDefaultSql(object manage)
        {
            return ((ClientDoTaskManage)manage).DefaultSql;
        }

        /// <summary>
        /// string.Equals compares ordinally and is case-sensitive. A null first argument throws
        /// NullReferenceException, while a null second argument returns false.
        /// </summary>
        internal static bool StringEquals(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        internal static object GetDefaultOrderBy(object manage)
        {
            return ((ClientDoTaskManage)manage).DefaultOrderBy;
        }

        internal static void InitializeData(object manage)
        {
            ((ClientDoTaskManage)manage).InitData();
        }

        internal static void SetDefaultSql(object manage, object sql)
        {
            ((ClientDoTaskManage)manage).DefaultSql = (string)sql;
        }

        internal static void SetDefaultOrderBy(object manage, object orderBy)
        {
            ((ClientDoTaskManage)manage).DefaultOrderBy = (string)orderBy;
        }

        internal static int GetTaskConfigRowIndex(object config)
        {
            return ((CRM.Models.TaskConfig)config).RowIndex;
        }

        internal static void LoadTaskData(object manage)
        {
            ((ClientDoTaskManage)manage).LoadData();
        }

        internal static int GetTaskStatus(object config)
        {
            return ((CRM.Models.TaskConfig)config).Status;
        }

        /// <summary>
        /// ShowDialog blocks until the form closes and then returns its DialogResult, whereas
        /// ShowControl returns at once.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        internal static void RefreshEditView(object edit)
        {
            ((UCEditBase)edit).RefreshDataView();
        }

        /// <summary>
        /// The IDs come back as object; StringEquals and IsNotEqual can compare them once they are
        /// known to be strings.
        /// </summary>
        internal static object GetTaskConfigId(object config)
        {
            return ((CRM.Models.TaskConfig)config).ID;
        }

        internal static object GetUserId()
        {
            return Global.UserID;
        }

        internal static object GetTaskDoUserId(object config)
        {
            return ((CRM.Models.TaskConfig)config).DoUserID;
        }

        internal static object GetClientId(object client)
        {
            return ((CRM.Models.ClientInFo)client).ID;
        }

        internal static object GetTaskClientId(object config)
        {
            return ((CRM.Models.TaskConfig)config).ClientID;
        }

        internal static void SetClientId(object client, object id)
        {
            ((CRM.Models.ClientInFo)client).ID = (string)id;
        }

        internal static void LogDebug(object message)
        {
            SolteTro.LR.DebugLogger.debug((string)message);
        }

        /// <summary>
        /// Null elements become empty, and a null array throws ArgumentNullException.
        /// </summary>
        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// SelectedValue is null when nothing is selected.
        /// </summary>
        internal static object GetListSelectedValue(object list)
        {
            return ((ListControl)list).SelectedValue;
        }

        /// <summary>
        /// The != operator on strings is ordinal and handles null: (null, null) gives false, and
        /// (null, "") gives true.
        /// </summary>
        internal static bool IsNotEqual(object first, object second)
        {
            return (string)first != (string)second;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        /// <summary>
        /// Removes leading and trailing whitespace, so "  abc " gives "abc"; a null value throws
        /// NullReferenceException.
        /// </summary>
        internal static object TrimString(object value)
        {
            return ((string)value).Trim();
        }

        internal static bool IsChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static DateTime GetPickerValue(object picker)
        {
            return ((DateTimePicker)picker).Value;
        }

        /// <summary>
        /// SelectedItem is null when no item is selected.
        /// </summary>
        internal static object GetComboSelectedItem(object combo)
        {
            return ((ComboBox)combo).SelectedItem;
        }

        /// <summary>
        /// Non-string elements become text through ToString, and null elements become empty, so
        /// {"Page ", 3, null} gives "Page 3".
        /// </summary>
        internal static object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }

        internal static void SetButtonChecked(object button, bool value)
        {
            ((ToolStripButton)button).Checked = value;
        }

        internal static void SetItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending; the DoWork handler has to check that flag and
        /// stop on its own.
        /// </summary>
        internal static void CancelWorker(object worker)
        {
            ((BackgroundWorker)worker).CancelAsync();
        }
    }
}
