// The rest of TaskConfigEdit (the task editor the client editor, the task run window and the task list open): its
// controls (the designer file is not in the repo: laid out here with the names and handlers its pieces use), the
// constructors its openers call, the task it edits and the loader, save and helpers its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage
{
    public partial class TaskConfigEdit
    {
        private System.ComponentModel.IContainer components;
        private SplitContainer DetailSplitContainer;
        private ComboBox taskTypeCombo, TypeComboBox;
        private DateTimePicker PlanTimePicker;
        private NumericUpDown HoursUpDown;
        private TextBox ContentTextBox, detailTextBox;
        private Label DurationLabel, statusLabel, TotalLabel;
        private Button button1, button6, button7, ActionButton;
        private ImageList StatusImageList;
        private Panel ListPanel, ContentScrollPanel;
        private DataGridView TaskGrid;
        private UCClientInFoPanel ClientInfoPanel;

        /// <summary>The task edited, and whether it is new (Create) or stored (Update).</summary>
        private TaskConfig CurrentTaskConfig;
        private DataOperationType OperationType;
        /// <summary>Set once the task is stored (attachments need a stored task).</summary>
        private bool HasUnsavedChanges;
        /// <summary>The client of the task (its id), and the client found for it.</summary>
        private string ClientKeyword;
        private ClientInFo SelectedClient;
        /// <summary>The listed day's tasks by id, and the id of the row picked.</summary>
        private Dictionary<string, TaskConfig> TaskConfigsByKey = new Dictionary<string, TaskConfig>();
        private string selectedKey = string.Empty;

        /// <summary>A new task for the client (id, name) and the operator in charge of it.</summary>
        public TaskConfigEdit(string clientId, string clientName, string personInChargeId)
        {
            InitializeComponent();
            ClientKeyword = clientId;
            CurrentTaskConfig = NewTask(clientId, clientName, personInChargeId);
            OperationType = DataOperationType.Create;
        }

        /// <summary>A stored task.</summary>
        public TaskConfigEdit(TaskConfig task)
        {
            InitializeComponent();
            ClientKeyword = task.ClientID;
            CurrentTaskConfig = task;
            OperationType = DataOperationType.Update;
            HasUnsavedChanges = true;
        }

        private static TaskConfig NewTask(string clientId, string clientName, string doUserId) => new TaskConfig
        {
            ID = Guid.NewGuid().ToString("N"), ClientID = clientId, ClientName = clientName, DoUserID = doUserId,
            PlanTime = DateTime.Now, CreateUserID = Global.UserID, CreateUserName = Global.UserName, CreateTime = DateTime.Now
        };

        /// <summary>Fills the task types, shows the task, its client and the day's tasks.</summary>
        private void InitializeData()
        {
            var types = CacheDataMange.TaskDoTypeInFoManageModel.Get();
            taskTypeCombo.Items.Clear();
            taskTypeCombo.Items.AddRange(types.ToArray());
            TypeComboBox.DisplayMember = "Title";
            TypeComboBox.ValueMember = "ID";
            TypeComboBox.DataSource = types.ToList();
            LoadData();
            try
            {
                LoadClientInfo();
                LoadTaskConfigs();
            }
            catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex); }
        }

        /// <summary>Shows the task in the editor.</summary>
        internal void LoadData()
        {
            ContentTextBox.Text = CurrentTaskConfig.TaskContent;
            taskTypeCombo.SelectedItem = taskTypeCombo.Items.Cast<TaskDoTypeInFo>().FirstOrDefault(t => t.ID == CurrentTaskConfig.TaskDoType);
            detailTextBox.Text = CurrentTaskConfig.TaskDoType;
            if (CurrentTaskConfig.PlanTime >= PlanTimePicker.MinDate) PlanTimePicker.Value = CurrentTaskConfig.PlanTime;
            HoursUpDown.Value = Math.Max(HoursUpDown.Minimum, Math.Min(HoursUpDown.Maximum, CurrentTaskConfig.TaskTime));
            UpdateDurationSummary();
        }

        /// <summary>Stores the task as edited (a new one is added, a stored one rewritten) for the sync to send.</summary>
        private void SaveNote()
        {
            if (string.IsNullOrWhiteSpace(ContentTextBox.Text))
            {
                MessageBox.Show("请输入任务内容", "保存数据", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ContentTextBox.Focus();
                return;
            }
            CurrentTaskConfig.TaskContent = ContentTextBox.Text.Trim();
            CurrentTaskConfig.TaskDoType = detailTextBox.Text;
            CurrentTaskConfig.PlanTime = PlanTimePicker.Value;
            CurrentTaskConfig.TaskTime = HoursUpDown.Value;
            CurrentTaskConfig.TokenTime = 0;
            using (var db = new SQLiteCRMDbContext())
            {
                db.TaskConfigModel.Update(CurrentTaskConfig);
                if (db.SaveChanges() <= 0) return;
            }
            Common.API.SyncCRMDataBaseManage.DataBaseChange();
            OperationType = DataOperationType.Update;
            HasUnsavedChanges = true;
            UpdateDurationSummary();
        }

        /// <summary>Starts a new task for the same client and operator.</summary>
        private void BuildData()
        {
            CurrentTaskConfig = NewTask(CurrentTaskConfig.ClientID, CurrentTaskConfig.ClientName, CurrentTaskConfig.DoUserID);
            OperationType = DataOperationType.Create;
            HasUnsavedChanges = false;
            LoadData();
        }

        internal static decimal GetTaskTime(object task) => ((TaskConfig)task).TaskTime;
        internal static DateTime GetActualTime(object task) => ((TaskConfig)task).ActualTime;
        internal static int GetMediaFileCount(object files, object where) => ((DbSetModel<MediaFileConfig>)files).Count((string)where);
        internal static object GetCacheDbContext() => DataEntitysManage.CacheCRMBaseDbContext;
        internal static void SetPanelTaskConfigEdit(object panel, object form) => ((UCClientInFoPanel)panel).CurrentTaskConfigEdit = (TaskConfigEdit)form;
        internal static void SetPanelClientInFo(object panel, object client) => ((UCClientInFoPanel)panel).CurrentClientInFo = (ClientInFo)client;
        internal static void LoadPanelData(object panel) => ((UCClientInFoPanel)panel).LoadData();

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DetailSplitContainer = new SplitContainer();
            taskTypeCombo = new ComboBox();
            TypeComboBox = new ComboBox();
            PlanTimePicker = new DateTimePicker();
            HoursUpDown = new NumericUpDown();
            ContentTextBox = new TextBox();
            detailTextBox = new TextBox();
            DurationLabel = new Label();
            statusLabel = new Label();
            TotalLabel = new Label();
            button1 = new Button();
            button6 = new Button();
            button7 = new Button();
            ActionButton = new Button();
            StatusImageList = new ImageList(components);
            ListPanel = new Panel();
            ContentScrollPanel = new Panel();
            TaskGrid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)HoursUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TaskGrid).BeginInit();
            DetailSplitContainer.Panel1.SuspendLayout();
            DetailSplitContainer.Panel2.SuspendLayout();
            DetailSplitContainer.SuspendLayout();
            SuspendLayout();
            // StatusImageList: the images its designer stream held are not in the repo; blank ones keep the indexes.
            StatusImageList.Images.Add(new Bitmap(16, 16));
            StatusImageList.Images.Add(new Bitmap(16, 16));
            // DetailSplitContainer: the editor above, the day's tasks and the client's card below.
            DetailSplitContainer.Dock = DockStyle.Fill;
            DetailSplitContainer.Orientation = Orientation.Horizontal;
            DetailSplitContainer.FixedPanel = FixedPanel.Panel1;
            DetailSplitContainer.Size = new Size(640, 480);
            DetailSplitContainer.SplitterDistance = 150;
            DetailSplitContainer.Panel1.Controls.AddRange(new Control[] { taskTypeCombo, PlanTimePicker, HoursUpDown, ContentTextBox,
                detailTextBox, DurationLabel, statusLabel, button1, button6, ActionButton });
            DetailSplitContainer.Panel2.Controls.Add(ContentScrollPanel);
            DetailSplitContainer.Panel2.Controls.Add(TaskGrid);
            DetailSplitContainer.Panel2.Controls.Add(ListPanel);
            taskTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            taskTypeCombo.DisplayMember = "Title";
            taskTypeCombo.Location = new Point(10, 10);
            taskTypeCombo.Size = new Size(180, 22);
            taskTypeCombo.SelectedIndexChanged += RefreshDetails;
            PlanTimePicker.Format = DateTimePickerFormat.Custom;
            PlanTimePicker.CustomFormat = "yyyy-MM-dd HH:mm";
            PlanTimePicker.Location = new Point(200, 10);
            PlanTimePicker.Size = new Size(160, 22);
            PlanTimePicker.ValueChanged += OnCloseClick;
            HoursUpDown.DecimalPlaces = 1;
            HoursUpDown.Maximum = 1000;
            HoursUpDown.Location = new Point(370, 10);
            HoursUpDown.Size = new Size(80, 22);
            HoursUpDown.ValueChanged += OnCloseClick;
            ContentTextBox.Multiline = true;
            ContentTextBox.Location = new Point(10, 40);
            ContentTextBox.Size = new Size(610, 56);
            ContentTextBox.KeyDown += OnGridKeyDown;
            detailTextBox.Visible = false;
            DurationLabel.AutoSize = true;
            DurationLabel.Location = new Point(10, 104);
            statusLabel.AutoSize = true;
            statusLabel.Location = new Point(460, 14);
            button1.Name = "button1";
            button1.Text = "保存";
            button1.Location = new Point(360, 116);
            button6.Name = "button6";
            button6.Text = "新建";
            button6.Location = new Point(440, 116);
            ActionButton.Name = (string)GetLocalizedText(184600);
            ActionButton.Text = "附件";
            ActionButton.ImageAlign = ContentAlignment.MiddleLeft;
            ActionButton.Location = new Point(520, 116);
            ActionButton.Size = new Size(100, 24);
            foreach (var button in new[] { button1, button6, ActionButton, button7 }) button.Click += OnActionButtonClick;
            // ListPanel: the listed tasks' type, the refresh button and the count and hours of the day's tasks.
            ListPanel.Dock = DockStyle.Top;
            ListPanel.Height = 30;
            ListPanel.Controls.AddRange(new Control[] { TypeComboBox, button7, TotalLabel });
            TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeComboBox.Location = new Point(10, 4);
            TypeComboBox.Size = new Size(180, 22);
            TypeComboBox.SelectionChangeCommitted += OnRefreshClick;
            button7.Name = "button7";
            button7.Text = "刷新";
            button7.Location = new Point(200, 3);
            TotalLabel.AutoSize = true;
            TotalLabel.Location = new Point(290, 8);
            // TaskGrid: column 0 holds the task's id.
            TaskGrid.Dock = DockStyle.Top;
            TaskGrid.Height = 140;
            TaskGrid.AllowUserToAddRows = false;
            TaskGrid.AllowUserToDeleteRows = false;
            TaskGrid.ReadOnly = true;
            TaskGrid.RowHeadersVisible = false;
            TaskGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TaskGrid.MultiSelect = false;
            TaskGrid.AutoGenerateColumns = false;
            TaskGrid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "TaskConfigID", Name = "TaskConfigID", Visible = false },
                new DataGridViewTextBoxColumn { DataPropertyName = "ClientName", HeaderText = "客户", Width = 120 },
                new DataGridViewTextBoxColumn { DataPropertyName = "TaskContent", HeaderText = "任务", Width = 260 },
                new DataGridViewTextBoxColumn { DataPropertyName = "PlanTime", HeaderText = "计划时间", Width = 130 },
                new DataGridViewTextBoxColumn { DataPropertyName = "TaskTime", HeaderText = "小时", Width = 60 });
            TaskGrid.CellClick += OnGridCellClick;
            TaskGrid.CellDoubleClick += SelectTaskConfig;
            TaskGrid.SelectionChanged += OnSelectionChanged;
            TaskGrid.CellFormatting += OnGridCellFormatting;
            TaskGrid.KeyDown += OnGridKeyDown;
            ContentScrollPanel.Dock = DockStyle.Fill;
            ContentScrollPanel.AutoScroll = true;
            // TaskConfigEdit
            ClientSize = new Size(640, 480);
            Controls.Add(DetailSplitContainer);
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "任务";
            Load += HandleFormLoad;
            ((System.ComponentModel.ISupportInitialize)HoursUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)TaskGrid).EndInit();
            DetailSplitContainer.Panel1.ResumeLayout(false);
            DetailSplitContainer.Panel1.PerformLayout();
            DetailSplitContainer.Panel2.ResumeLayout(false);
            DetailSplitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
