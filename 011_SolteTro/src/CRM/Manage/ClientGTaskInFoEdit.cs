/*
 * Saves a client plan task from the form controls into a SQLite-backed store, after checking that
 * a name is entered, that the end time is not before the start time, and querying existing tasks
 * for the same executor near the chosen time. The save path fills the shared CurrentTaskConfig
 * through setter helpers, builds a SQL string with escaped values, reads matches, then adds or
 * updates the record depending on operationType and its token time, and notifies sync when rows
 * change. Two reporting methods query the same table for one day by client number to build summary
 * labels, and BuildTaskReport also refills taskConfigsByName keyed by task id. Each query or write
 * opens its own context from GetCachedDbContext and disposes it when its using block ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CRM.Models;
using CRM.Manage.DataManage;
using CRM.Common;


namespace CRM.Manage
{
    /// <summary>
    /// 客户管理计划任务编辑
    /// </summary>
    public partial class ClientGTaskInFoEdit : CRMFormBase
    {
        #region 公共方法

        /// <summary>
        /// 确定添加
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveTaskConfig2()
        {
            // Any exception during validation, querying or saving is caught by the empty catch at
            // the end, so the method returns with no message and never reaches the hasChanges
            // assignment.
            try
            {
                // reminderOccurTime collects the heading and details for the conflict message;
                // taskRemind holds the conflict query built below.
                string reminderOccurTime = string.Empty;
                string taskRemind = string.Empty;

                #region 验证当前数据有效性

                // Because the text is trimmed, a name of only spaces counts as empty, and the
                // method stops before CurrentTaskConfig is changed.
                if (string.IsNullOrEmpty(this.NameBox.Text.Trim()))
                {
                    ShowMessage("计划名称不能为空，请输入！");
                    FocusControl(this.NameBox);
                    return;
                }

                #endregion

                // Client id and name are copied here and then copied again inside the null check
                // below.
                SetClientId(this.CurrentTaskConfig, GetClientId(this.client));
                SetClientName(this.CurrentTaskConfig, GetClientName(this.client));

                #region 组织提醒时间

                if (this.client != null)
                {
                    SetClientId(this.CurrentTaskConfig, GetClientId(this.client));
                    SetClientName(this.CurrentTaskConfig, GetClientName(this.client));
                }

                // The selected value of ProjectBox is written as both executor id and executor
                // name; if nothing is selected, ToString throws and control lands in the catch.
                SetDoUserId(this.CurrentTaskConfig, this.ProjectBox.SelectedValue.ToString());
                SetDoUserName(this.CurrentTaskConfig, this.ProjectBox.SelectedValue.ToString());
                SetTaskDoTypeId(this.CurrentTaskConfig, this.StatusBox.SelectedValue.ToString());
                SetTaskContent(this.CurrentTaskConfig, this.NameBox.Text.Trim());

                // Planned time comes from StartPicker, while actual time and recovery state are
                // reset on every save, including edits.
                SetPlanTime(this.CurrentTaskConfig, this.StartPicker.Value);
                SetActualTime(this.CurrentTaskConfig, DateTime.MinValue);

                SetRecoveryState(this.CurrentTaskConfig, string.Empty);

                // 某些计划不存在联系人

                if (this.ContactBox.SelectedItem != null && this.ContactBox.SelectedItem is ContactInFo)
                {
                    // Contact fields change only when the selected item is a ContactInFo;
                    // otherwise whatever contact CurrentTaskConfig already holds is kept.
                    this.selectedContact = (this.ContactBox.SelectedItem as ContactInFo);
                    SetContactId(this.CurrentTaskConfig, GetContactInFoId(this.selectedContact));
                    SetContactName2(this.CurrentTaskConfig, GetContactName(this.selectedContact));
                }

                // Duration defaults to zero hours and is replaced only when Panel1 of DetailSplit
                // is shown.
                SetTaskTime(this.CurrentTaskConfig, 0.0M);
            
                // With the panel shown, the duration is end minus start in hours, so 09:00 to
                // 10:30 gives 1.5; equal times give 0, which sends the task down the point-in-time
                // branch below.
                if (this.DetailSplit.Panel1Collapsed == false)
                {
                    if (this.EndPicker.Value < this.StartPicker.Value)
                    {
                        ShowMessage("你选择的截至时间小于提醒时间，请重新选择！");
                        FocusControl(this.EndPicker);

                        return;
                    }

                    SetTaskTime(this.CurrentTaskConfig, Convert.ToDecimal((this.EndPicker.Value - this.StartPicker.Value).TotalHours));
                }

                // Creator id, name and time are overwritten with the current user and time on
                // every save, not only on create.
                SetCreateUserId(this.CurrentTaskConfig, GetCurrentUserId());
                SetCreateUserName(this.CurrentTaskConfig, GetCurrentUserName());
                SetCreateTime(this.CurrentTaskConfig, GetCurrentTime());

                string startTime = string.Empty;
                string endTime = string.Empty;

                if (GetTaskTime(this.CurrentTaskConfig) > 0.0M)
                {
                    DateTime whenEnd = (this.StartPicker.Value).AddHours(Convert.ToDouble(GetTaskTime(this.CurrentTaskConfig)));
                    DateTime whenStart = new DateTime(this.StartPicker.Value.Year, this.StartPicker.Value.Month, this.StartPicker.Value.Day, this.StartPicker.Value.Hour, this.StartPicker.Value.Minute, 0);

                    startTime = whenStart.ToString("yyyy-MM-dd HH:mm:ss");
                    // End minute is the start minute plus one unless that minute is 59; for
                    // example a 09:15:30 start with 1.5 hours gives whenEnd 10:45:30 and a window
                    // of 09:15:00 to 10:16:00.
                    endTime = (new DateTime(whenEnd.Year, whenEnd.Month, whenEnd.Day, whenEnd.Hour, this.StartPicker.Value.Minute != 59 ? this.StartPicker.Value.Minute + 1 : whenEnd.Minute, 0)).ToString("yyyy-MM-dd HH:mm:ss");

                    // Matches tasks of the same executor that are not removed and whose JSON path
                    // CurrentCountArrString does not match the literal; IFNULL turns a missing
                    // path into an empty string so those rows still match. Bounds in this branch
                    // are strict.
                    taskRemind = "select * from TaskConfigTable TaBaleTask where DoUserId = '" + EscapeSql((string)GetDoUserId(this.CurrentTaskConfig)) + "' And IsRemove != 1 And IFNULL(json_extract(TaBaleTask.TaskExtendInfo ,'$.CurrentCountArrString'),'') NOT LIKE '460'";
                    taskRemind += "                                        And";
                    taskRemind += "                                        datetime(TaskTime)>datetime('" + startTime + "')";
                    taskRemind += "                                        And";
                    taskRemind += "                                        datetime(TaskTime)<datetime('" + endTime + "')";

                    reminderOccurTime = "以下时间段已有计划：";
                }
                else
                {
                    // Zero-duration window spans one minute either side of the start minute:
                    // 09:15:40 gives 09:14:00 to 09:16:00, minute 0 keeps the lower bound at
                    // hh:00, and minute 59 keeps the upper bound at hh:59.
                    startTime = (new DateTime(this.StartPicker.Value.Year, this.StartPicker.Value.Month, this.StartPicker.Value.Day, this.StartPicker.Value.Hour, this.StartPicker.Value.Minute != 0 ? this.StartPicker.Value.Minute - 1 : 0, 0)).ToString("yyyy-MM-dd HH:mm:ss");
                    endTime = (new DateTime(this.StartPicker.Value.Year, this.StartPicker.Value.Month, this.StartPicker.Value.Day, this.StartPicker.Value.Hour, this.StartPicker.Value.Minute != 59 ? this.StartPicker.Value.Minute + 1 : this.StartPicker.Value.Minute, 0)).ToString("yyyy-MM-dd HH:mm:ss");

                    taskRemind = "select * from TaskConfigTable TaBaleTask where DoUserId = '" + EscapeSql((string)GetDoUserId(this.CurrentTaskConfig)) + "' And IsRemove != 1 And IFNULL(json_extract(TaBaleTask.TaskExtendInfo ,'$.CurrentCountArrString'),'') NOT LIKE '460'";
                    taskRemind += "                                        And";
                    // Unlike the timed branch, both bounds here are inclusive.
                    taskRemind += "                                        datetime(TaskTime)>=datetime('" + startTime + "')";
                    taskRemind += "                                        And";
                    taskRemind += "                                        datetime(TaskTime)<=datetime('" + endTime + "')";

                    reminderOccurTime = "以下时间已有计划：";
                }

                #endregion

                #region 验证提醒内容唯一性

                List<TaskConfig> hasTaskConfig = new List<TaskConfig>();

                // The raw SQL string is passed to Get, and the context is disposed right after the
                // read.
                using (SQLiteCRMDbContext db = (SQLiteCRMDbContext)GetCachedDbContext())
                {
                    hasTaskConfig = db.TaskConfigModel.Get(taskRemind);
                }

                // Only the first returned row is examined, and the message is shown only when its
                // id equals the current task's id; the method then returns without saving.
                if (hasTaskConfig != null && hasTaskConfig.Count > 0)
                {
                    if (IsStringEqual(GetTaskConfigId(hasTaskConfig[0]), GetTaskConfigId(this.CurrentTaskConfig)))
                    {
                        reminderOccurTime = reminderOccurTime + "\r\n计划时间：" + GetTaskPlanTime(hasTaskConfig[0]).ToString();
                        reminderOccurTime = reminderOccurTime + "\r\n计划时长：" + GetTaskTime(hasTaskConfig[0]).ToString();
                        reminderOccurTime = reminderOccurTime + "\r\n提醒内容：" + GetTaskContent(hasTaskConfig[0]).ToString();
                        reminderOccurTime = reminderOccurTime + "\r\n创建人：" + GetCreateUserName(hasTaskConfig[0]).ToString();
                        reminderOccurTime = reminderOccurTime + "\r\n创建时间：" + GetCreateTime(hasTaskConfig[0]).ToString();
                        reminderOccurTime = reminderOccurTime + "\r\n请修改你提醒时间重新设置并保存。";
                        MessageBox.Show(reminderOccurTime, "提醒时间重复！", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }
                }

                #endregion

                using (SQLiteCRMDbContext db = (SQLiteCRMDbContext)GetCachedDbContext())
                {
                    // A new task gets token time 0 before being added.
                    if (this.operationType == DataOperationType.Create)
                    {
                        SetTokenTime(this.CurrentTaskConfig, 0L);

                        db.TaskConfigModel.Add(this.CurrentTaskConfig);
                    }
                    else if (GetTokenTime(this.CurrentTaskConfig) == 0L)
                    {
                        // For an existing task with token time 0, remove, add and update run in
                        // that order on the same context before one save.
                        db.TaskConfigModel.Remove(this.CurrentTaskConfig);
                        db.TaskConfigModel.Add(this.CurrentTaskConfig);
                        db.TaskConfigModel.Update(this.CurrentTaskConfig);
                    }
                    else
                    {
                        // Any other existing task is marked with token time 1 and updated.
                        SetTokenTime(this.CurrentTaskConfig, 1L);

                        db.TaskConfigModel.Update(this.CurrentTaskConfig);
                    }

                    // Only when at least one row is reported saved does the form notify sync and
                    // switch to Update, so a later save of the same form takes the update
                    // branches.
                    if (SaveDbChanges(db) > 0)
                    {
                        NotifyDataBaseChange(API.SyncCRMDataBaseManage);

                        this.operationType = DataOperationType.Update;

                        // Closing with OK needs hasChanges to be true already on entry, so if it
                        // was false the form stays open after a successful save and a later save
                        // closes it.
                        if (this.hasChanges)
                        {
                            this.DialogResult = DialogResult.OK;
                            CloseForm(this);
                        }
                    }
                }

                // hasChanges becomes true whenever the method gets this far, even when no rows
                // were saved.
                this.hasChanges = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 取消添加
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseForm()
        {
            // Delegates to the overload with this form and sets no DialogResult.
            CloseForm(this);
        }

        #endregion
        /// <summary>
        /// 组织信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildScheduleLabel(string clientNo)
        {
            string scheduleLabel;
            string taskConfigInformation = string.Empty;

            // Window covers the StartPicker date from 00:00:00 to 23:59:59 with strict bounds, so
            // tasks exactly at those two times are not counted.
            string startTime = (new DateTime(this.StartPicker.Value.Year, this.StartPicker.Value.Month, this.StartPicker.Value.Day, 0, 0, 0)).ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = (new DateTime(this.StartPicker.Value.Year, this.StartPicker.Value.Month, this.StartPicker.Value.Day, 23, 59, 59)).ToString("yyyy-MM-dd HH:mm:ss");

            // Filters by the given client number plus the same removal and JSON conditions used in
            // the save query.
            taskConfigInformation = "select * from TaskConfigTable TaBaleTask where ClientNo = '" + EscapeSql(clientNo) + "' And IsRemove != 1 And IFNULL(json_extract(TaBaleTask.TaskExtendInfo ,'$.CurrentCountArrString'),'') NOT LIKE '460'";
            taskConfigInformation += "                                        And";
            taskConfigInformation += "                                        datetime(TaskTime)>datetime('" + startTime + "')";
            taskConfigInformation += "                                        And";
            taskConfigInformation += "                                        datetime(TaskTime)<datetime('" + endTime + "')";

            int taskCount = 0;

            using (SQLiteCRMDbContext db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                // CountTasksByName receives the task model and the query text, and its result
                // becomes the count.
                taskCount = CountTasksByName(db.TaskConfigModel, taskConfigInformation);
            }

            if (taskCount > 0)
            {
                scheduleLabel = "当日已有" + taskCount.ToString() + "个计划";
            }
            else
            {
                scheduleLabel = "当日暂无计划";
            }

            return scheduleLabel;
        }
   
        /// <summary>
        /// 获得计划提醒总时间
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildTaskReport()
        {
            // Returned unchanged when operatorName is null or empty, without querying.
            string localAllTaskConfigTimeLong = "未指定执行人";

            if (string.IsNullOrEmpty(this.operatorName))
            {
                return localAllTaskConfigTimeLong;
            }

            // Replaced on every call past the empty check, so it holds only tasks from this query.
            this.taskConfigsByName = new Dictionary<string, TaskConfig>();

            // The day comes from currentDate, not from StartPicker.
            string startTime = (new DateTime(this.currentDate.Year, this.currentDate.Month, this.currentDate.Day, 0, 0, 0)).ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = (new DateTime(this.currentDate.Year, this.currentDate.Month, this.currentDate.Day, 23, 59, 59)).ToString("yyyy-MM-dd HH:mm:ss");

            // operatorName is compared with the ClientNo column.
            string taskConfigInformation = "select * from TaskConfigTable TaBaleTask where ClientNo = '" + EscapeSql(this.operatorName) + "' And IsRemove != 1 And IFNULL(json_extract(TaBaleTask.TaskExtendInfo ,'$.CurrentCountArrString'),'') NOT LIKE '460'";
            taskConfigInformation += "                                        And";
            taskConfigInformation += "                                        datetime(TaskTime)>datetime('" + startTime + "')";
            taskConfigInformation += "                                        And";
            taskConfigInformation += "                                        datetime(TaskTime)<datetime('" + endTime + "')";

            int taskCount = 0;

            decimal countDecimal = 0.0M;

            List<TaskConfig> taskListConfig = null;

            using (SQLiteCRMDbContext db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                taskListConfig = db.TaskConfigModel.Get(taskConfigInformation);
            }

            if (taskListConfig != null)
            {
                taskCount = taskListConfig.Count;

                // Every row adds its duration even when its id is already a key, since only the
                // dictionary insert is skipped; rows of 1.5, 2 and 0.5 hours give count 3 and
                // total 4.
                foreach (TaskConfig newTaskConfig in taskListConfig)
                {
                    countDecimal = countDecimal + GetTaskTime(newTaskConfig);

                    if (this.taskConfigsByName.ContainsKey((string)GetTaskConfigId(newTaskConfig)) == false)
                    {
                        this.taskConfigsByName.Add((string)GetTaskConfigId(newTaskConfig), newTaskConfig);
                    }
                }
            }

            if (taskCount > 0)
            {
                localAllTaskConfigTimeLong = "当日共有" + taskCount.ToString() + "个计划";
            }
            else
            {
                localAllTaskConfigTimeLong = "当日暂无计划";
            }

            // The hour suffix is added only for a positive total, formatted by FormatHourText.
            if (countDecimal > 0.0M)
            {
                localAllTaskConfigTimeLong = localAllTaskConfigTimeLong + "，共计" + FormatHourText(Convert.ToDouble(countDecimal)) + "小时";
            }

            return localAllTaskConfigTimeLong;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal, so a'b
            // becomes a''b; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
