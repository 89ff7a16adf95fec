// The rest of UCTaskConfigManage (the task list page of the CRM window), written from its pieces: the designer's
// fields, the state the pieces share, the constructor that builds the controls and joins the handlers the pieces
// hold, the list load (RefreshDataView), the export handlers the designer names, and the helpers no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage
    {
        private IContainer components;
        private BackgroundWorker bgWork;
        private Button button1, button2;
        private CheckBox EnabledCheckBox;
        private ComboBox OwnerComboBox, TypeComboBox, CategoryComboBox, StatusComboBox;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn7, dataGridViewTextBoxColumn8, dataGridViewTextBoxColumn9, dataGridViewTextBoxColumn10, dataGridViewTextBoxColumn11;
        private DateTimePicker StartDatePicker, EndDatePicker;
        private GroupBox groupBox1, groupBox2, groupBox3, groupBox4;
        private ImageList ToolbarImageList;
        private Label nameLabel, codeLabel, ownerLabel, typeLabel, categoryLabel, keywordLabel, amountLabel, statusLabel, startDateLabel, endDateLabel;
        private SplitContainer MainSplitContainer;
        private TextBox NameTextBox, CodeTextBox, KeywordTextBox, AmountTextBox;
        private ToolStrip toolStrip1;
        private ToolStripButton modifyButton, toolStripButton1, toolStripButton2, StatusIconButton, toolStripButton3, PauseButton, RunCheckButton, toolStripButton4, ExportButton, detailButton, toolStripButton5, toolStripButton6, toolStripButton7, toolStripButton8;
        private ToolStripComboBox PageSizeComboBox;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private UCDataGridView TaskGrid;
        private UCPagingTools PagingTools;
        /// <summary>The check-task switch, the view toggle and the refresh button, as the pieces name them.</summary>
        private ToolStripButton WaYFAnmedo6 => toolStripButton1;
        private ToolStripButton kC9FAoudFCH => toolStripButton3;
        private ToolStripButton YLdFAMAlorK => toolStripButton2;

        /// <summary>Loads the list again and again while the automatic check is on.</summary>
        private readonly BackgroundWorker CheckTaskWork = new BackgroundWorker();
        private bool AutoCheck;
        /// <summary>Set to end the worker's wait before its next load.</summary>
        private volatile bool AutoCheckStarted;
        /// <summary>Seconds the worker waits between two loads (the page-size box's value).</summary>
        private int SelectedPageSize;
        /// <summary>The query of the list (BuildTaskSummary), its order, the time window of the toolbar, and the all-tasks query.</summary>
        private string ResultText, LastRemark, StatusText, BuiltText;
        private List<TaskConfig> TaskConfigs, allTasks;
        private Dictionary<string, TaskConfig> taskById = new Dictionary<string, TaskConfig>();
        private bool IsDataLoaded;
        private int rowOffset, PageNumber;
        private TaskConfig currentTaskConfig;
        private ClientInFo currentClientInfo;
        private ClientDoTaskManage CacheClientDoTaskManage;
        /// <summary>The CRM window showing the page (its toolbar shows the task count).</summary>
        public Form CurrentParent { get; set; }

        public UCTaskConfigManage()
        {
            InitializeTaskConfigControls();
            Dock = DockStyle.Fill;
            // Its images are not in the repo (empty .resx): blank ones stand in for those the buttons show.
            while (ToolbarImageList.Images.Count < 6) ToolbarImageList.Images.Add(new Bitmap(16, 16));
            InitializeGrid(TaskGrid);
            CheckTaskWork.WorkerSupportsCancellation = true;
            CheckTaskWork.WorkerReportsProgress = true;
            CheckTaskWork.DoWork += DoDeferredInitWorker;
            CheckTaskWork.RunWorkerCompleted += AutuDataBind;
            CheckTaskWork.ProgressChanged += OnCheckProgressChanged;
            toolStrip1.ItemClicked += OnToolbarItemClicked;
            TaskGrid.CellClick += OnGridCellClick;
            TaskGrid.CellDoubleClick += OnGridCellContentClick;
            TaskGrid.CellFormatting += OnGridCellFormatting;
            TaskGrid.Sorted += OnPageLoad;
            button1.Click += OnToolButtonClick;
            button2.Click += OnToolButtonClick;
            foreach (TextBox box in new[] { NameTextBox, CodeTextBox, KeywordTextBox, AmountTextBox }) box.KeyDown += OnSearchKeyDown;
            PagingTools.PageChanged += (s, e) => RefreshEditView(this);
            OwnerComboBox.SelectedIndex = 0;
            if (PageSizeComboBox.Items.Count > 0) PageSizeComboBox.SelectedIndex = 0;
            Load += (s, e) =>
            {
                CurrentParent = FindForm();
                LoadTaskTypes();
                LoadUserLists();
                ResetFilters();
                RefreshEditView(this);
            };
        }

        /// <summary>An administrator filters by colleague: both lists hold "all" and the colleagues' names.</summary>
        private void LoadUserLists()
        {
            foreach (ComboBox box in new[] { CategoryComboBox, TypeComboBox })
            {
                var names = new string[Global.FriendUserList.Count + 1];
                names[0] = GetOptionByIndex(183040);
                Global.FriendUserList.CopyTo(names, 1);
                box.DataSource = names;
            }
        }

        /// <summary>Loads the page of tasks the filters select into the list (the worker's load, run here at once).</summary>
        public override void LoadData()
        {
            BuildTaskSummary();
            AutoCheckStarted = true;
            DoDeferredInitWorker(this, new DoWorkEventArgs(null));
            if (IsDataLoaded && TaskConfigs != null)
            {
                TaskGrid.AutoGenerateColumns = false;
                TaskGrid.DataSource = new BindingCollection<TaskConfig>(TaskConfigs);
                UpdateTaskTimeCells();
            }
            PagingTools.FillData();
        }

        /// <summary>The toolbar's time windows: 0 all, 1 the last hour, 2 an hour either side, 3 the next hour.</summary>
        private void ApplyQueryFilter(int index) => SetReLoadTime(index);

        /// <summary>Exports the listed tasks to the Excel file the user picks.</summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                SetFileDialogFilter(dialog, "Excel (*.xls)|*.xls");
                if (ShowCommonDialog(dialog) != DialogResult.OK || bgWork.IsBusy) return;
                SetUseWaitCursor(this, true);
                RunWorkerAsync3(bgWork, GetFileDialogFileName(dialog));
            }
        }

        /// <summary>Writes the visible columns' titles and a row per listed task to the file; its name is the result shown.</summary>
        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            var excel = new NPOIHelper();
            SetNpoiSaveFile(excel, GetDoWorkArgument(e));
            const string sheet = "Sheet1";
            int col = 0;
            foreach (DataGridViewColumn column in TaskGrid.Columns)
                if (IsBandVisible(column)) WriteCellToNpoi(excel, sheet, 0, col++, GetColumnHeaderText(column));
            SetDefaultColumnWidth2(excel, sheet, 20);
            int row = 1;
            foreach (TaskConfig task in TaskConfigs ?? new List<TaskConfig>())
            {
                string[] values = { (string)GetTaskTimeValue(task), GetTaskPlanTime(task).ToString(GetOptionByIndex(44612)),
                    (string)CleanHtmlFormat(GetTaskContent(task)), (string)GetTaskDoType(task), (string)GetClientName(task),
                    GetTaskCreateTime(task).ToString(GetOptionByIndex(44612)), (string)GetCreateUserName(task) };
                for (int i = 0; i < values.Length; i++) WriteCellToNpoi(excel, sheet, row, i, values[i]);
                row++;
            }
            SaveAsNpoiFile(excel);
            SetDoWorkResult(e, GetDoWorkArgument(e));
        }

        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetUseWaitCursor(this, false);
            if (IsAsyncCancelled(e)) return;
            if (GetAsyncError(e) != null) ShowMessageBox(GetExceptionMessage(GetAsyncError(e)));
            else ShowMessageBox(GetRunWorkerResult(e));
        }

        private static Color GetAlternatingRowColor() => Color.AliceBlue;
        private static Color GetGridLineColor() => SystemColors.ActiveBorder;
        private static void SetGridTextSetting1(object grid, object text) => ((UCDataGridView)grid).KeyText = (string)text;
        private static void SetGridTextSetting2(object grid, object text) => ((UCDataGridView)grid).CaptionText = (string)text;
        private static Image GetToolbarButtonImage() => SolteTro.LR.Properties.Resources.Q5Ezi4diAv();

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            base.Dispose(disposing);
        }
    }
}
