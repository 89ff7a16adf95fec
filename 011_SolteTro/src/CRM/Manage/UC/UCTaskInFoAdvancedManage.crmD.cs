// The rest of UCTaskInFoAdvancedManage (the CRM window's advanced task list), written from its pieces: the designer's
// fields, the state the pieces share, the constructor that builds the controls and joins the handlers the pieces
// hold, the page load of the list (LoadData, which the pieces also call TaskShow, LoadTaskData and ReloadTasks),
// the calendar's handler, the filter buttons' condition (TaskDefaultWhere) and the helpers no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    /// <summary>A ready-made condition of the task list: its button's title and its SQL condition.</summary>
    public class TaskDefaultWhere
    {
        public string WhereTitle { get; set; }
        public string WhereSql { get; set; }
    }

    public partial class UCTaskInFoAdvancedManage
    {
        private IContainer components;
        private Button flowPanelButton, filterBottomButton, filterTopButton;
        private CheckBox DeadlineCheckBox, ExcludeOverdueCheck, CreatedDateCheckBox, selectAllCheckBox;
        private CheckedListBox TaskTypeCheckList, AssigneeCheckedList;
        private ComboBox StatusComboBox, StatusComboBox2;
        private ContextMenuStrip gridContextMenu;
        private DataGridView TaskDataGrid, taskGrid;
        private DataGridViewTextBoxColumn taskDataColumn1, taskDataColumn2, taskDataColumn3, taskDataColumn4, taskDataColumn5, SortColumn, taskDataColumn7, taskGridColumn1, taskGridColumn2, taskGridColumn3, taskGridColumn4, taskGridColumn5, taskGridColumn6, taskGridColumn7, taskGridColumn8, taskGridColumn9, taskGridColumn10, taskGridColumn11, taskGridColumn12, taskGridColumn13, taskGridColumn14, taskGridColumn15;
        private DateTimePicker DeadlineEndPicker, BeginDatePicker, EndDatePicker, FinishDatePicker, CreatedEndPicker, CreatedStartPicker;
        private GroupBox matchModeGroupBox, deadlineGroupBox, finishGroupBox, createdGroupBox, keywordGroupBox, taskInfoGroupBox, calendarGroupBox;
        private ImageList IconList;
        private Label deadlineToLabel, deadlineFromLabel, finishToLabel, finishFromLabel, createdToLabel, createdFromLabel, statusLabel, keywordLabel, codeLabel, nameLabel, taskTypeLabel, status2Label, assigneeLabel;
        private MonthCalendar dateCalendar;
        private RadioButton OtherRadio, MatchAllRadio, AllRadio;
        private SplitContainer outerSplitContainer, mainSplitter, MainSplitContainer;
        private TextBox KeywordTextBox, CodeTextBox, NameTextBox;
        private ToolStrip actionToolStrip, pagerToolStrip, topToolStrip;
        private ToolStripButton refreshButton2, toolButton1, toolButton2, addButton, removeButton, copyButton, toolButton3, toolButton4, toolButton5, firstButton, nextPageButton, nextButton, lastButton, ToolbarButton, topButton1, editButton, addButton2, queryButton, topButton2, refreshButton, exportButton, deleteButton;
        private ToolStripComboBox pageSizeComboBox;
        private ToolStripLabel pagerSpacerLabel, pageLabel1, pageLabel2, pageCountLabel, pageLabel3, totalLabel, elapsedLabel, pageSizeLabel;
        private ToolStripMenuItem contextMenuItem1, contextMenuItem2, deleteMenuItem, startMenuItem, stopMenuItem;
        private ToolStripSeparator toolSeparator1, toolSeparator2, toolSeparator3, toolSeparator4, toolSeparator5, toolSeparator6, toolSeparator7, toolSeparator8, contextMenuSeparator, pagerSeparator1, pagerSeparator2, pagerSeparator3, pagerSeparator4, topSeparator1, topSeparator2, topSeparator3, topSeparator4;
        private ToolStripTextBox pageInput;
        private UCScrollFlowLayoutPanel TaskFlowPanel;
        private UCScrollPanel filterPanel;
        /// <summary>The page-size box, as the query builder names it.</summary>
        private ToolStripItem PageSizeItem => pageSizeComboBox;

        private const int DefaultPageSize = 20;
        private readonly PagingParam pagingParam = new PagingParam { PageIndex = 1, PageSize = DefaultPageSize };
        /// <summary>The list's condition (ComposeTaskReport), the two toolbar groups' states and the sort text.</summary>
        private string taskCode, messageText, filterText, SearchKeyword, FilterCondition;
        /// <summary>The task the summary grid's row picked (empty for all).</summary>
        private string CurrentTaskId = string.Empty;
        /// <summary>False while the summary grid loads, so its selection changes pick no task.</summary>
        private bool IsLoading;
        /// <summary>The listed tasks by id, and the one the buttons act on.</summary>
        private Dictionary<string, TaskConfig> taskConfigs = new Dictionary<string, TaskConfig>();
        private TaskConfig selectedTask;
        /// <summary>The filter button that is on (it shows the marker image).</summary>
        private Button IconButton;
        /// <summary>The calendar's month and the task days found for each month shown.</summary>
        private string currentKey;
        private Dictionary<string, DateTime[]> datesByKey = new Dictionary<string, DateTime[]>();

        private static class LookupTables
        {
            internal static Dictionary<string, int> NameIdTable036, NameIdTable037;
        }

        public UCTaskInFoAdvancedManage()
        {
            InitializeLayout();
            Dock = DockStyle.Fill;
            actionToolStrip.ItemClicked += OnToolbarItemClicked2;
            topToolStrip.ItemClicked += OnToolbarItemClicked;
            pagerToolStrip.ItemClicked += OnTaskButtonClicked;
            gridContextMenu.ItemClicked += OnActionButtonClicked;
            pageSizeComboBox.SelectedIndexChanged += OnRefreshRequested;
            pageInput.KeyDown += OnSearchBoxKeyDown;
            filterTopButton.Click += OnPagerStateChanged;
            filterBottomButton.Click += OnPagerStateChanged;
            taskGrid.CellClick += OnGridCellContentClick;
            taskGrid.CellDoubleClick += OnGridCellDoubleClick;
            taskGrid.SelectionChanged += OnGridDataBindingComplete;
            taskGrid.Sorted += LoadTaskInfo;
            taskGrid.KeyDown += OnPagerKeyDown;
            TaskDataGrid.CellClick += (s, e) => { if (e.RowIndex >= 0) SetCurrentTask(Convert.ToString(TaskDataGrid.Rows[e.RowIndex].Cells[0].Value)); };
            dateCalendar.DateChanged += OnCalendarDateChanged;
            selectAllCheckBox.CheckedChanged += (s, e) => { datesByKey.Clear(); LoadSchedule(); BindTaskGrid(); };
            Load += (s, e) =>
            {
                ResetSearchFields();
                BuildWhereClauses();
                LoadTasks();
                IsLoading = true;
                LoadData();
            };
        }

        /// <summary>Lists the page of tasks the filters select (ComposeTaskReport's condition).</summary>
        public override void LoadData()
        {
            ComposeTaskReport();
            LoadPageData();
        }

        private void TaskShow() => LoadData();
        private void LoadTaskData() => LoadData();
        private void ReloadTasks() => LoadData();

        /// <summary>Reads the current page of the condition's tasks into the list and recounts the pages.</summary>
        private void LoadPageData()
        {
            try
            {
                List<TaskConfig> list;
                using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
                {
                    SetPagingRowTotal(pagingParam, GetTaskConfigCount(db.TaskConfigModel, taskCode));
                    SetPagingPageTotal(pagingParam, CalculatePageTotal(db, GetPagingPageSize(pagingParam), GetPagingRowTotal(pagingParam)));
                    list = db.TaskConfigModel.Get(taskCode, GetPagingPageIndex(pagingParam) - 1, GetPagingPageSize(pagingParam));
                }
                // Row numbers go on across pages: page 3 of 20 rows starts at 41.
                int row = GetPagingPageSize(pagingParam) * (GetPagingPageIndex(pagingParam) - 1);
                taskConfigs = new Dictionary<string, TaskConfig>();
                foreach (TaskConfig task in list)
                {
                    SetTaskConfigRowIndex(task, ++row);
                    if (!taskConfigs.ContainsKey((string)GetTaskConfigId(task))) taskConfigs.Add((string)GetTaskConfigId(task), task);
                }
                SetGridAutoGenerateColumns(taskGrid, false);
                SetGridDataSource(taskGrid, new BindingCollection<TaskConfig>(list));
                FormatGridRows();
                UpdatePagingButtons();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>Marks the task days of the shown month and lists the tasks of the picked days.</summary>
        private void OnCalendarDateChanged(object sender, DateRangeEventArgs e)
        {
            currentKey = e.Start.ToString("yyyy-MM");
            LoadSchedule();
            BindTaskGrid();
        }

        private static DateTime GetTaskPlanTime(object task) => ((TaskConfig)task).PlanTime;
        private static int ParseIntValue(object value) => Convert.ToInt32(value);
        private static SQLiteDbContext GetSqliteDatabase(object context) => (SQLiteDbContext)context;
        private static void MessageShowSimpleWarn(string text) => MessageBox.Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        private void LogException(Exception ex) => SolteTro.LR.DebugLogger.debug(ex);
        private static Color GetAlternatingRowColor() => Color.AliceBlue;
        private static Color GetGridLineColor() => GetActiveBorderColor();
        private static Image GetFirstButtonImage() => (Image)GetProjectResourceA();
        private static Image GetNextPageButtonImage() => (Image)GetProjectResourceB();
        private static Image GetNextButtonImage() => (Image)GetProjectResourceC();
        private static Image GetLastButtonImage() => (Image)GetProjectResourceD();

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            base.Dispose(disposing);
        }
    }
}
