/*
 * Partial class of a task configuration editor that colours task time cells by how close they are
 * to now, fills the status combo box with a leading "all" entry, and opens the right view for the
 * selected task. SelectTaskByName sets currentTaskConfig from the taskById lookup and loads
 * currentClientInfo from the database; both then decide which buttons are enabled. EditTaskConfig
 * and ApplyTaskChanges work on that selection, and reuse one cached task manage client whose
 * stored SQL and order are compared before reloading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 任务档案管理
    /// </summary>
    public partial class UCTaskConfigManage : UCEditBase
    {
        /// <summary>
        /// 按任务时间设置单元格颜色
        /// </summary>
        private void UpdateTaskTimeCells()
        {
            // Taken once so that every row is compared against the same instant.
            DateTime curTime = DateTime.Now;
            for (int i = 0; i < this.TaskGrid.Rows.Count; i++)
            {
                DataGridViewCell timeCell = this.TaskGrid.Rows[i].Cells[GetOptionByIndex(267126)];
                // Empty cells are skipped and keep their current style.
                if (string.IsNullOrEmpty(timeCell.Value.ToString()))
                {
                    continue;
                }
                try
                {
                    // A value that cannot be converted is swallowed by the empty catch, and the
                    // cell keeps its previous colours.
                    DateTime taskTime = ToDateValue(timeCell.Value);
                    // With now at 12:00, a task at 10:30 or exactly 11:00 turns blue, one at 11:30
                    // or exactly 13:00 turns green, and one at 14:00 turns cyan.
                    if (taskTime <= curTime.AddHours(-1))
                    {
                        timeCell.Style.BackColor = Color.Blue;
                        timeCell.Style.ForeColor = Color.White;
                    }
                    else if (taskTime <= curTime.AddHours(1))
                    {
                        timeCell.Style.BackColor = Color.Green;
                        timeCell.Style.ForeColor = Color.White;
                    }
                    else
                    {
                        timeCell.Style.BackColor = Color.Cyan;
                        timeCell.Style.ForeColor = Color.Black;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 加载任务类型下拉菜单
        /// </summary>
        private void LoadTaskTypes()
        {
            this.StatusComboBox.ValueMember = GetOptionByIndex(8804);
            this.StatusComboBox.DisplayMember = GetOptionByIndex(8792);
            CRM.Models.TaskDoTypeInFo[] allTask = (CRM.Models.TaskDoTypeInFo[])GetTaskDoTypeInfo(CacheDataMange.TaskDoTypeInFoManageModel);
            // The array is one slot longer so that index 0 holds the "all" entry; an empty type
            // list gives a one-item array.
            CRM.Models.TaskDoTypeInFo[] doTask = new CRM.Models.TaskDoTypeInFo[allTask.Length + 1];
            CRM.Models.TaskDoTypeInFo allItem = new CRM.Models.TaskDoTypeInFo();
            // The empty id marks the "all" choice.
            SetTaskDoTypeId(allItem, "");
            SetTaskDoTypeName(allItem, GetOptionByIndex(183040));
            doTask[0] = allItem;
            if (allTask.Length > 0)
            {
                // Real types follow the "all" item, starting at index 1.
                allTask.CopyTo(doTask, 1);
            }
            this.StatusComboBox.DataSource = doTask;
        }

        /// <summary>
        /// 应用任务变化并刷新任务列表
        /// </summary>
        private void ApplyTaskChanges()
        {
            BuildTaskSummary();
            // A new client is opened only when none is cached or the cached one is closed, so one
            // instance is reused.
            if (this.CacheClientDoTaskManage == null || IsClientClosed(this.CacheClientDoTaskManage))
            {
                this.CacheClientDoTaskManage = (ClientDoTaskManage)OpenTaskManage();
            }
            SetCacheTaskConfigManage(this.CacheClientDoTaskManage, this);
            ShowControl(this.CacheClientDoTaskManage);

            // Data is reinitialised only when the client's stored SQL or order differs from
            // ResultText or LastRemark. Storing the new values afterwards lets a repeat call with
            // the same values skip InitializeData.
            if (!(string.Equals(GetDefaultSql(this.CacheClientDoTaskManage), this.ResultText)
                && string.Equals(GetDefaultOrderBy(this.CacheClientDoTaskManage), this.LastRemark)))
            {
                InitializeData(this.CacheClientDoTaskManage);
                SetDefaultSql(this.CacheClientDoTaskManage, this.ResultText);
                SetDefaultOrderBy(this.CacheClientDoTaskManage, this.LastRemark);
            }

            if (this.currentTaskConfig != null)
            {
                // Only set when a task is selected; otherwise the client keeps its earlier index.
                this.CacheClientDoTaskManage.TaskIndex = GetTaskConfigRowIndex(this.currentTaskConfig);
            }
            // Runs on every call, whether or not the data was reinitialised.
            LoadTaskData(this.CacheClientDoTaskManage);
        }

        /// <summary>
        /// 按任务状态编辑当前任务
        /// </summary>
        private void EditTaskConfig()
        {
            if (this.currentTaskConfig == null)
            {
                return;
            }

            // Status 0 and 3 open the same edit dialog, 1 and 2 go to the task manage client, and
            // any other value does nothing.
            switch (GetTaskStatus(this.currentTaskConfig))
            {
                case 0:
                    {
                        ClientGTaskInFoEdit taskInFoEdit = new ClientGTaskInFoEdit(this.currentClientInfo, this.currentTaskConfig);
                        // A cancelled dialog returns without refreshing the view.
                        if (ShowFormDialog(taskInFoEdit) != DialogResult.OK)
                        {
                            return;
                        }
                        RefreshEditView(this);
                    }
                    break;
                case 1:
                case 2:
                    this.ApplyTaskChanges();
                    break;
                case 3:
                    {
                        ClientGTaskInFoEdit clientTaskInFoEdit = new ClientGTaskInFoEdit(this.currentClientInfo, this.currentTaskConfig);
                        if (ShowFormDialog(clientTaskInFoEdit) != DialogResult.OK)
                        {
                            return;
                        }
                        RefreshEditView(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// 选择任务并更新按钮状态
        /// </summary>
        /// <param name="taskId"></param>
        private void SelectTaskByName(string taskId)
        {
            // Both buttons start disabled, so every early return or caught exception leaves them
            // off unless a later step enables them.
            this.modifyButton.Enabled = false;
            this.detailButton.Enabled = false;
            try
            {
                if (string.IsNullOrEmpty(taskId))
                {
                    return;
                }

                // When the id is not in taskById, the previous selection stays in place.
                if (this.currentTaskConfig == null || !string.Equals(GetTaskConfigId(this.currentTaskConfig), taskId))
                {
                    if (this.taskById.ContainsKey(taskId))
                    {
                        this.currentTaskConfig = this.taskById[taskId];
                    }
                }

                if (this.currentTaskConfig == null)
                {
                    return;
                }

                // Modify is enabled only for the current user's own task with status 0.
                if (string.Equals(GetUserId(), GetTaskDoUserId(this.currentTaskConfig)) && GetTaskStatus(this.currentTaskConfig) == 0)
                {
                    this.modifyButton.Enabled = true;
                }

                // The client record is reloaded only when none is held, its id is null, or it
                // belongs to a different client than the task.
                if (this.currentClientInfo == null || GetClientId(this.currentClientInfo) == null
                    || !string.Equals(GetClientId(this.currentClientInfo), GetTaskClientId(this.currentTaskConfig)))
                {
                    this.currentClientInfo = new CRM.Models.ClientInFo();
                    SetClientId(this.currentClientInfo, GetTaskClientId(this.currentTaskConfig));
                    using (SQLiteCRMDbContext dbContext = (SQLiteCRMDbContext)GetCachedDbContext())
                    {
                        // A record holding only the client id is the lookup key; a null result
                        // leaves the detail button disabled.
                        this.currentClientInfo = dbContext.ClientInFoModel.Find(this.currentClientInfo);
                    }
                }

                if (this.currentClientInfo != null)
                {
                    this.detailButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the buttons keep whatever state was reached.
                LogDebug(ex.ToString());
            }
        }
    }
}
