// The rest of the task run window that no piece holds, written from what its pieces and its openers call: the three
// constructors the task list uses (its own task list, a list of its own query, one task), the wiring its lost
// designer held (the tool buttons dispatch on their names in OnToolButtonClick), LoadData, which shows the current
// task, the state the pieces share and the accessors they call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using WeiXin.Models;

namespace CRM.Manage
{
    public partial class DoTaskManage
    {
        private static class LookupTables { internal static Dictionary<string, int> NameIdTable048; }

        /// <summary>The list's condition (no WHERE) in place of the signed-in user's open tasks.</summary>
        public string DefaultSql;
        /// <summary>A window on a given query or task closes after a save instead of moving to the next task.</summary>
        private readonly bool IsReadOnly;
        private TaskConfig CurrentTaskConfig;
        private List<TaskConfig> TaskConfigs = new List<TaskConfig>();
        private readonly PagingParam PagingInfo = new PagingParam { PageIndex = 1, PageSize = 20 };
        /// <summary>The current task's place (from 1) in TaskConfigs, and the number of tasks the query selects.</summary>
        private int PageIndex = 1;
        private int FirstRow;
        private bool HasNoRecords => FirstRow <= 0;
        private ClientInFo SelectedClient;
        private UC.UCClientInFoPanel ClientInfoPanel;
        private TaskDoTypeInFo SelectedDoType;
        /// <summary>The status a save gives the task: 1 handled, 2 closed.</summary>
        private int OperateState;
        /// <summary>Whether the task has media files.</summary>
        private bool HasChanges;

        public DoTaskManage()
        {
            InitializeComponent();
            foreach (Button button in new[] { AuxButton1, AuxButton2, ConfirmButton, ActionButton, UploadButton, SelectButton })
                AddClickHandler(button, new EventHandler(OnToolButtonClick));
            MediaPictureBox.Click += HandleFormLoad;
            KeyPreview = true;
            KeyDown += HandleKeyDown;
            CategoryComboBox.SelectedIndexChanged += ShowSelectedTaskComment;
            CategoryComboBox.SelectedIndexChanged += (s, e) => ShowVoucherInput();
            Load += (s, e) =>
            {
                Initializer();
                if (CurrentTaskConfig != null) LoadData(); else LoadTaskList();
            };
        }

        public DoTaskManage(string defaultSql, bool isReadOnly) : this()
        {
            DefaultSql = defaultSql;
            IsReadOnly = isReadOnly;
        }

        public DoTaskManage(TaskConfig task) : this()
        {
            CurrentTaskConfig = task;
            IsReadOnly = true;
            FirstRow = 1;
        }

        /// <summary>The handling types in use.</summary>
        public override void Initializer()
        {
            CategoryComboBox.SelectedIndexChanged -= ShowSelectedTaskComment;
            SetValueMember(CategoryComboBox, "ID");
            SetDisplayMember(CategoryComboBox, "Title");
            SetDataSource(CategoryComboBox, GetActiveItems(CacheDataMange.TaskDoTypeInFoManageModel));
            CategoryComboBox.SelectedIndexChanged += ShowSelectedTaskComment;
        }

        /// <summary>Shows the current task: its client, content, handling type, result, client card and media files.</summary>
        public void LoadData()
        {
            if (CurrentTaskConfig == null) return;
            HasChanges = false;
            SetText(HeaderValueLabel, CurrentTaskConfig.ClientName);
            SetText(NameTextBox, CurrentTaskConfig.TaskContent);
            SetText(InfoValueLabel, CurrentTaskConfig.PlanTime.ToString());
            SetText(SecondValueLabel, CurrentTaskConfig.CreateUserName);
            SetText(ValueTextBox, CurrentTaskConfig.TaskResult);
            object items = GetItems(CategoryComboBox);
            for (int i = 0; i < CategoryComboBox.Items.Count; i++)
                if (StringEquals(GetTaskTypeId(GetItemAt(items, i)), CurrentTaskConfig.TaskDoType ?? string.Empty))
                    SetSelectedIndex(CategoryComboBox, i);
            bool open = GetTaskStatus(CurrentTaskConfig) == 0;
            SetEnabled(AuxButton1, open);
            SetEnabled(AuxButton2, open);
            SetEnabled(ActionButton, PageIndex > 1);
            SetEnabled(ConfirmButton, PageIndex < FirstRow);
            RefreshClientPanel();
            LoadMediaPreview();
        }

        /// <summary>Shows the input the selected handling type records: an amount, a date or text.</summary>
        private void ShowVoucherInput()
        {
            VoucherType type = SelectedDoType == null ? VoucherType.Text : GetTaskDoTypeVoucherType(SelectedDoType);
            SetVisible(AmountUpDown, type == VoucherType.Number);
            SetVisible(StartDatePicker, type == VoucherType.DateTime);
            SetVisible(ValueTextBox, type == VoucherType.Text);
        }

        internal static object GetCurrentUserId() => Global.UserID;
        internal static object GetCurrentUserName() => Global.UserName;
        internal static bool IsCurrentUserAdmin() => Global.IsAdmin;
        internal static object GetCacheCRMToken() => Global.CRMToken;
        internal static object GetSiteCode() => Global.SiteId;
        internal static int GetPageTotal2(object db, int pageSize, int rowTotal) => ((SQLiteDbContext)db).GetPageTotal(pageSize, rowTotal);
        internal static int GetPagingPageTotal(object paging) => ((PagingParam)paging).PageTotal;
        internal static int SaveDbContextChanges(object db) => ((SQLiteDbContext)db).SaveChanges();
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();
        internal static object EncodeEntity(string text) => Uri.EscapeDataString(text);
        internal static object GetCaptureImage(object tool) => ((SolteTro.LR.CaptureTool.CaptureImageTool)tool).Image;
        internal static object GetMediaFileUrl(object media) => ((MediaFileConfig)media).FileName;
        internal static object GetComboBoxSelectedItem(object comboBox) => ((ComboBox)comboBox).SelectedItem;
        internal static bool IsKeyEventControlPressed(object e) => ((KeyEventArgs)e).Control;
        internal static Keys GetKeyEventKeyCode(object e) => ((KeyEventArgs)e).KeyCode;
        internal static VoucherType GetTaskDoTypeVoucherType(object doType) => (VoucherType)((TaskDoTypeInFo)doType).TaskTypeVoucherType;

        internal static object GetTaskClientId(object task) => ((TaskConfig)task).ClientID;
        internal static int GetTaskStatus(object task) => ((TaskConfig)task).Status;
        internal static object GetTaskCreateUserId(object task) => ((TaskConfig)task).CreateUserID;
        internal static void SetTaskResult(object task, object value) => ((TaskConfig)task).TaskResult = (string)value;
        internal static void SetTaskDoTypeId(object task, object value) => ((TaskConfig)task).TaskDoType = (string)value;
        internal static void SetTaskContent(object task, object value) => ((TaskConfig)task).TaskContent = (string)value;
        internal static void SetTaskActualTime(object task, DateTime value) => ((TaskConfig)task).ActualTime = value;
        internal static void SetTaskStatus(object task, int value) => ((TaskConfig)task).Status = value;
        internal static void SetTaskTime(object task, decimal value) => ((TaskConfig)task).TaskTime = value;

        internal static object GetClientInFoId(object client) => ((ClientInFo)client).ID;
        internal static object GetClientInFoName(object client) => ((ClientInFo)client).Name;
        internal static object GetClientInFoPersonInChargeId(object client) => ((ClientInFo)client).PersonInChargeID;

        internal static void SetClientInFoPanelDoTaskManage(object panel, object host) => ((UC.UCClientInFoPanel)panel).DoTaskManage = (DoTaskManage)host;
        internal static void SetCurrentClientInFo(object panel, object client) => ((UC.UCClientInFoPanel)panel).CurrentClientInFo = (ClientInFo)client;
        internal static void LoadClientInFoPanelData(object panel) => ((UC.UCClientInFoPanel)panel).LoadData();
    }
}
