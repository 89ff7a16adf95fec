// The rest of UserTaskInFo (an operator's own task list, reloaded in the background at an interval, with a reminder
// sound when it changes): its controls (the designer file is not in the repo: laid out here with the names and
// handlers its pieces use), the list state and the reload, open and helpers its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;

namespace CRM.Manage
{
    public partial class UserTaskInFo
    {
        private IContainer components;
        private ToolStrip MainToolStrip;
        private ToolStripButton ClearRangeButton, AllDayButton, NextHourButton, PreviousHourButton, StatusButton, ClearGroupButton,
            PanelItem, WorkflowButton, ReloadItem, StartButton;
        private ToolStripLabel IntervalLabel;
        private ToolStripTextBox IntervalBox;
        private StatusStrip BottomStatus;
        private ToolStripStatusLabel WorkflowStatusLabel, BottomStatusLabel;
        private SplitContainer MainSplitter;
        private DataGridView TaskGrid;
        private TextBox DescriptionBox, TitleBox, ContentBox, NotesBox;
        private ComboBox CategoryCombo;
        private CheckBox AllDayCheck;
        private DateTimePicker StartDatePicker, EndDatePicker;
        private Button ResetButton, RefreshButton, PanelButton;
        private ImageList StatusImages;
        private BackgroundWorker TaskWorker;

        /// <summary>The filter (a WHERE clause and the sort) the worker reads, the sort column and order, and the time
        /// window a toolbar range sets.</summary>
        private string CurrentUserId, header = string.Empty, summary = string.Empty;
        /// <summary>While set the worker reloads in a loop; ForceRefresh ends its wait at once.</summary>
        private bool StopRequested, ForceRefresh, TasksChanged;
        /// <summary>Seconds between two reloads.</summary>
        private int IntervalSeconds = 30;
        private List<TaskConfig> Tasks;
        private Dictionary<string, TaskConfig> TasksByKey = new Dictionary<string, TaskConfig>();

        /// <summary>Reloads the list now with the current filter (starting the reload loop if it is stopped).</summary>
        private void ReloadTasks()
        {
            if (!StopRequested)
            {
                InitializeControls();
                return;
            }
            BuildSummary();
            ForceRefresh = true;
        }

        /// <summary>Clears the text filters and the sort, then reloads.</summary>
        private void ClearGroupCondition()
        {
            DescriptionBox.Text = TitleBox.Text = ContentBox.Text = NotesBox.Text = "";
            header = string.Empty;
            ReloadTasks();
        }

        /// <summary>Shows how many tasks are listed and how many of them are done.</summary>
        private void RefreshBottomStatus()
        {
            BottomStatusLabel.Text = "任务 " + Tasks.Count + "，已完结 " + Tasks.Count(t => t.IsFinished);
        }

        /// <summary>Opens the task with this key in the task editor, then reloads.</summary>
        private void OpenTask(string key)
        {
            if (!TasksByKey.TryGetValue(key, out TaskConfig task)) return;
            using (var editor = new TaskConfigEdit(task))
                editor.ShowDialog(this);
            Tasks = null;
            ReloadTasks();
        }

        /// <summary>Opens the task of the selected row.</summary>
        private void CheckCell()
        {
            if (TaskGrid.CurrentRow == null || TaskGrid.CurrentRow.Cells[0].Value == null) return;
            OpenTask(TaskGrid.CurrentRow.Cells[0].Value.ToString());
        }

        internal static object H1usWyyWKn5w16uk1Wcm(object grid) => ((DataGridView)grid).SortedColumn;
        internal static object GetColumnDataPropertyName(object column) => ((DataGridViewColumn)column).DataPropertyName;
        internal static object yH9683yuDGdv2aOFMUn0(object a, object b) => string.Concat((string)a, (string)b);
        internal static bool StringsEqual(object a, object b) => (string)a == (string)b;
        internal static bool StringsDiffer(object a, object b) => (string)a != (string)b;
        internal static void dCAY6UyWOOTxa86bTy3W(object ex) => SolteTro.LR.DebugLogger.debug((Exception)ex);
        internal static Keys GetKeyCode(object e) => ((KeyEventArgs)e).KeyCode;
        internal static object GetControlName(object control) => ((Control)control).Name;

        private void InitializeComponent()
        {
            components = new Container();
            MainToolStrip = new ToolStrip();
            BottomStatus = new StatusStrip();
            MainSplitter = new SplitContainer();
            TaskGrid = new DataGridView();
            StatusImages = new ImageList(components);
            TaskWorker = new BackgroundWorker();
            ((ISupportInitialize)TaskGrid).BeginInit();
            MainSplitter.Panel1.SuspendLayout();
            MainSplitter.Panel2.SuspendLayout();
            MainSplitter.SuspendLayout();
            SuspendLayout();
            // StatusImages: stopped, running, panel shown, panel hidden, check running, check stopped. The images its
            // designer stream held are not in the repo; blank ones keep the indexes.
            for (int i = 0; i < 6; i++) StatusImages.Images.Add(new Bitmap(16, 16));
            // MainToolStrip: its items are told apart by their text (OnToolStripItemClicked).
            ToolStripButton Item(int id) => new ToolStripButton(GetStringById(id)) { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            StatusButton = Item(267656);
            StatusButton.Image = StatusImages.Images[0];
            ReloadItem = Item(11814);
            ClearRangeButton = Item(267280);
            AllDayButton = Item(267522);
            NextHourButton = Item(267438);
            PreviousHourButton = Item(267352);
            ClearGroupButton = Item(267806);
            PanelItem = Item(267610);
            WorkflowButton = Item(267712);
            StartButton = new ToolStripButton("开始处理") { Enabled = false };
            StartButton.Click += (s, e) => CheckCell();
            IntervalLabel = new ToolStripLabel("间隔(秒)");
            IntervalBox = new ToolStripTextBox { Text = IntervalSeconds.ToString(), Width = 40 };
            MainToolStrip.Items.AddRange(new ToolStripItem[] { StatusButton, ReloadItem, new ToolStripSeparator(), ClearRangeButton, AllDayButton,
                NextHourButton, PreviousHourButton, new ToolStripSeparator(), ClearGroupButton, PanelItem, WorkflowButton, StartButton,
                IntervalLabel, IntervalBox });
            MainToolStrip.ItemClicked += OnToolStripItemClicked;
            // BottomStatus: the workflow check's state and the list's counts.
            WorkflowStatusLabel = new ToolStripStatusLabel { Image = StatusImages.Images[5] };
            BottomStatusLabel = new ToolStripStatusLabel();
            BottomStatus.Items.AddRange(new ToolStripItem[] { WorkflowStatusLabel, BottomStatusLabel });
            // MainSplitter: the list above, the filter below (PanelButton shows or hides it).
            MainSplitter.Dock = DockStyle.Fill;
            MainSplitter.Orientation = Orientation.Horizontal;
            MainSplitter.FixedPanel = FixedPanel.Panel2;
            MainSplitter.Size = new Size(800, 480);
            MainSplitter.SplitterDistance = 330;
            MainSplitter.Panel1.Controls.Add(TaskGrid);
            // TaskGrid: column 0 the task's key, column 2 done, column 3 the plan time (the rows' colours follow them).
            TaskGrid.Dock = DockStyle.Fill;
            TaskGrid.AllowUserToAddRows = false;
            TaskGrid.AllowUserToDeleteRows = false;
            TaskGrid.ReadOnly = true;
            TaskGrid.RowHeadersVisible = false;
            TaskGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TaskGrid.AutoGenerateColumns = false;
            TaskGrid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "MD5EncryString", Name = "MD5EncryString", Visible = false },
                new DataGridViewTextBoxColumn { DataPropertyName = "RowNumber", HeaderText = "#", Width = 40 },
                new DataGridViewCheckBoxColumn { DataPropertyName = "IsFinished", HeaderText = "已完结", Width = 60 },
                new DataGridViewTextBoxColumn { DataPropertyName = "PlanTime", HeaderText = "计划时间", Width = 130 },
                new DataGridViewTextBoxColumn { DataPropertyName = "ClientName", HeaderText = "客户", Width = 120 },
                new DataGridViewTextBoxColumn { DataPropertyName = "TaskContent", HeaderText = "任务", Width = 300 },
                new DataGridViewTextBoxColumn { DataPropertyName = "TaskTime", HeaderText = "小时", Width = 60 });
            TaskGrid.CellContentClick += OnTaskGridCellContentClick;
            TaskGrid.CellDoubleClick += OnTaskGridCellDoubleClick;
            TaskGrid.CellFormatting += OnTaskGridCellFormatting;
            TaskGrid.Sorted += RefreshTaskGrid;
            // The filter: the task's description, title, content and notes, its state, and a date range when All Day
            // is checked.
            Label Caption(string text, int x, int y) => new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true };
            DescriptionBox = new TextBox { Location = new Point(70, 8), Width = 150 };
            TitleBox = new TextBox { Location = new Point(300, 8), Width = 150 };
            ContentBox = new TextBox { Location = new Point(530, 8), Width = 150 };
            NotesBox = new TextBox { Location = new Point(70, 40), Width = 150 };
            CategoryCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(300, 40), Width = 150 };
            CategoryCombo.Items.AddRange(new object[] { "未处理", "处理中", "待确认", "已完结" });
            CategoryCombo.SelectedIndex = 0;
            AllDayCheck = new CheckBox { Text = "日期", Location = new Point(10, 74), AutoSize = true };
            StartDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Location = new Point(70, 72), Width = 150 };
            EndDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Location = new Point(300, 72), Width = 150 };
            ResetButton = new Button { Name = GetStringById(188822), Text = "重置", Location = new Point(530, 70) };
            RefreshButton = new Button { Name = GetStringById(188892), Text = "查询", Location = new Point(610, 70) };
            PanelButton = new Button { Text = GetStringById(267644), Image = StatusImages.Images[2], Location = new Point(690, 70), Visible = false };
            MainSplitter.Panel2.Controls.AddRange(new Control[] { Caption("描述", 10, 8), DescriptionBox, Caption("标题", 240, 8), TitleBox,
                Caption("内容", 470, 8), ContentBox, Caption("备注", 10, 40), NotesBox, Caption("状态", 240, 40), CategoryCombo, AllDayCheck,
                StartDatePicker, EndDatePicker, ResetButton, RefreshButton, PanelButton });
            foreach (var box in new Control[] { DescriptionBox, TitleBox, ContentBox, NotesBox }) box.KeyDown += HandleEnterKey;
            ResetButton.Click += HandleButtonClick;
            RefreshButton.Click += HandleButtonClick;
            // TaskWorker: loads the list, then waits the interval and loads again while the loop runs.
            TaskWorker.WorkerSupportsCancellation = true;
            TaskWorker.WorkerReportsProgress = true;
            TaskWorker.DoWork += OnWorkerDoWork;
            TaskWorker.ProgressChanged += OnWorkerProgressChanged;
            TaskWorker.RunWorkerCompleted += OnWorkerCompleted;
            // UserTaskInFo
            ClientSize = new Size(800, 540);
            Controls.Add(MainSplitter);
            Controls.Add(BottomStatus);
            Controls.Add(MainToolStrip);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "我的任务";
            Load += (s, e) => { ResetForm(); InitializeControls(); };
            FormClosing += HandleFormClosing;
            ((ISupportInitialize)TaskGrid).EndInit();
            MainSplitter.Panel1.ResumeLayout(false);
            MainSplitter.Panel2.ResumeLayout(false);
            MainSplitter.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
