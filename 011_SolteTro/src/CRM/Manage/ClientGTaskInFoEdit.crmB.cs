// The rest of the task editor that no piece holds, written from what its pieces and its opener call: the
// constructor UCTaskConfigManage uses (the client and the task, null for a new one), the state the pieces share and
// the accessors they call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ClientGTaskInFoEdit
    {
        private readonly ClientInFo client;
        private TaskConfig CurrentTaskConfig;
        private DataOperationType operationType;
        private ContactInFo selectedContact;
        /// <summary>The executor whose day BuildTaskReport sums, and that day.</summary>
        private string operatorName;
        private DateTime currentDate = DateTime.Now;
        private Dictionary<string, TaskConfig> taskConfigsByName = new Dictionary<string, TaskConfig>();
        /// <summary>Set once a save has got past the checks: the next save closes the editor.</summary>
        private bool hasChanges;
        private bool rememberChoice;
        private string actionKey;
        private readonly BackgroundWorker loadWorker = new BackgroundWorker();
        /// <summary>The banner showing the task's duration and whether it is overdue.</summary>
        private Label UEvQ5DASSA8 => headerLabel;

        public ClientGTaskInFoEdit(ClientInFo client, TaskConfig task)
        {
            InitializeLayout();
            this.client = client;
            operationType = task == null ? DataOperationType.Create : DataOperationType.Update;
            CurrentTaskConfig = task ?? new TaskConfig { ID = Guid.NewGuid().ToString() };
        }

        /// <summary>The action button's picture: the form has no resources of its own.</summary>
        private static object GetDefaultResource() => null;

        internal static object GetCachedDbContext() => DataEntitysManage.CacheCRMBaseDbContext;
        internal static object GetCurrentUserId() => Global.UserID;
        internal static object GetCurrentUserName() => Global.UserName;
        internal static DateTime GetCurrentTime() => DateTime.Now;
        internal static DialogResult ShowMessage(object text) => MessageBox.Show((string)text);
        internal static bool FocusControl(object control) => ((Control)control).Focus();
        internal static void CloseForm(object form) => ((Form)form).Close();
        internal static bool IsStringEqual(object left, object right) => string.Equals((string)left, (string)right);
        internal static void SetAppendixDataKey(object view, object key) => ((UC.Module.UCAppendixManageView)view).AppendixDataKey = (string)key;

        internal static object GetClientId(object client) => ((ClientInFo)client).ID;
        internal static object GetClientName(object client) => ((ClientInFo)client).Name;
        internal static object GetContactInFoId(object contact) => ((ContactInFo)contact).ID;
        internal static object GetContactName(object contact) => ((ContactInFo)contact).Name;

        internal static object GetTaskConfigId(object task) => ((TaskConfig)task).ID;
        internal static decimal GetTaskTime(object task) => ((TaskConfig)task).TaskTime;
        internal static DateTime GetTaskPlanTime(object task) => ((TaskConfig)task).PlanTime;
        internal static object GetTaskContent(object task) => ((TaskConfig)task).TaskContent;
        internal static object GetDoUserId(object task) => ((TaskConfig)task).DoUserID;
        internal static object GetCreateUserName(object task) => ((TaskConfig)task).CreateUserName;
        internal static DateTime GetCreateTime(object task) => ((TaskConfig)task).CreateTime;

        internal static void SetClientId(object task, object value) => ((TaskConfig)task).ClientID = (string)value;
        internal static void SetClientName(object task, object value) => ((TaskConfig)task).ClientName = (string)value;
        internal static void SetDoUserId(object task, object value) => ((TaskConfig)task).DoUserID = (string)value;
        internal static void SetDoUserName(object task, object value) => ((TaskConfig)task).DoUserName = (string)value;
        internal static void SetTaskDoTypeId(object task, object value) => ((TaskConfig)task).TaskDoType = (string)value;
        internal static void SetTaskContent(object task, object value) => ((TaskConfig)task).TaskContent = (string)value;
        internal static void SetPlanTime(object task, DateTime value) => ((TaskConfig)task).PlanTime = value;
        internal static void SetActualTime(object task, DateTime value) => ((TaskConfig)task).ActualTime = value;
        internal static void SetRecoveryState(object task, object value) => ((TaskConfig)task).RecoveryState = (string)value;
        internal static void SetContactId(object task, object value) => ((TaskConfig)task).ContactID = (string)value;
        internal static void SetContactName2(object task, object value) => ((TaskConfig)task).ContactName = (string)value;
        internal static void SetTaskTime(object task, decimal value) => ((TaskConfig)task).TaskTime = value;
        internal static void SetCreateUserId(object task, object value) => ((TaskConfig)task).CreateUserID = (string)value;
        internal static void SetCreateUserName(object task, object value) => ((TaskConfig)task).CreateUserName = (string)value;
        internal static void SetCreateTime(object task, DateTime value) => ((TaskConfig)task).CreateTime = value;
    }
}
