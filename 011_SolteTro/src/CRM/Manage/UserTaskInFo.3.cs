/*
 * Runs the form's periodic task refresh loop on a BackgroundWorker and styles the task grid.
 * OnWorkerDoWork waits out the interval, reloads the current user's tasks from SQLite and records
 * whether the list changed. OnWorkerCompleted then rebinds the grid, may play a sound and, while
 * StopRequested is true, starts the worker again. The shared fields ForceRefresh, TasksChanged,
 * Tasks and TasksByKey carry state between these two handlers. The toolbar handler dispatches by
 * localized item text, and the grid handlers open tasks and colour unfinished rows by due time.
 */
using CRM.Common;
using CRM.Common.UserMessage;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class UserTaskInFo : Form
    {
        /// <summary>
        /// 启动或停止工作流检测进程
        /// </summary>
        private void ToggleWorkflowCheck()
        {
            // Branches on the checker's own running flag rather than on the label, so the label is
            // rewritten to match whichever state results. IsStopCheck is set before the start or
            // stop call in both branches.
            if (!CRM.Common.API.AsynTaskCheck.IsRunCheckTask)
            {
                CRM.Common.API.TaskRemindSetting.IsStopCheck = false;
                CRM.Common.API.AsynTaskCheck.StartCheck();
                this.WorkflowStatusLabel.Image = StatusImages.Images[4];
                this.WorkflowStatusLabel.Text = "正在运行工作流检测进程";
            }
            else
            {
                CRM.Common.API.TaskRemindSetting.IsStopCheck = true;
                CRM.Common.API.AsynTaskCheck.StopCheck();
                this.WorkflowStatusLabel.Image = StatusImages.Images[5];
                this.WorkflowStatusLabel.Text = "工作流检测进程未启动或停止运行";
            }
        }

        private void StartTaskWorker()
        {
            try
            {
                // With StopRequested false, OnWorkerCompleted skips both its refresh block and the
                // RunWorkerAsync call, so the loop ends after the current pass.
                StopRequested = false;
                this.StatusButton.Image = StatusImages.Images[0];
                // Any exception from the cancellation request is swallowed by the empty catch.
                this.TaskWorker.CancelAsync();
            }
            catch
            {
                // ignored
            }
        }

        #region 后台加载数据

        private void OnWorkerProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void OnWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Grid and status updates happen only while the loop is meant to keep running.
                if (StopRequested)
                {
                    if (!CRM.Common.API.AsynTaskCheck.IsRunCheckTask)
                    {
                        this.WorkflowStatusLabel.Image = StatusImages.Images[5];
                        this.WorkflowStatusLabel.Text = "工作流检测进程未启动或停止运行";
                    }
                    else
                    {
                        this.WorkflowStatusLabel.Image = StatusImages.Images[4];
                        this.WorkflowStatusLabel.Text = "正在运行工作流检测进程";
                    }
                    // Text that is not a whole number throws here and goes to the alert, but the
                    // restart block below still runs with the previous IntervalSeconds.
                    IntervalSeconds = Convert.ToInt32(this.IntervalBox.Text.Trim());
                    // Rebinding happens only after a pass that replaced Tasks, so the grid is not
                    // reset when the task count stayed the same.
                    if (TasksChanged && Tasks != null)
                    {
                        this.TaskGrid.AutoGenerateColumns = false;
                        this.TaskGrid.DataSource = new BindingCollection<TaskConfig>(Tasks);
                        this.RefreshBottomStatus();
                    }
                    if (Tasks.Count > 0)
                    {
                        this.StartButton.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AlertMessageHelper.AlertInformationMessage(ex);
            }
            if (StopRequested)
            {
                // A sound plays only after a pass that loaded a changed, non-empty list.
                if (TasksChanged && Tasks != null && Tasks.Count > 0)
                {
                    // The configured path is used if that file exists. Otherwise the reminder
                    // settings' default sound file is played instead.
                    string soundFile = ConfigurationManager.AppSettings[GetStringById(268700)];
                    if (!File.Exists(soundFile))
                    {
                        CRM.Common.API.PlaySound(CRM.Common.API.TaskRemindSetting.SoundFile);
                    }
                    else
                    {
                        CRM.Common.API.PlaySound(soundFile);
                    }
                }
                // Restarting from the completion handler is what makes the worker repeat.
                this.TaskWorker.RunWorkerAsync();
            }
            // Re-enabled after every completion, whether or not the loop continues.
            this.RefreshButton.Enabled = true;
        }

        private void OnWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The wait is checked once per second so that setting ForceRefresh ends it early.
                // For example, with IntervalSeconds 30 the loop sleeps up to about 30 times before
                // loading.
                if (!ForceRefresh)
                {
                    DateTime st = DateTime.Now.AddSeconds(IntervalSeconds);
                    while (!ForceRefresh && st > DateTime.Now)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // Cleared so a forced refresh affects only this one pass.
                ForceRefresh = false;
                List<TaskConfig> taskConfigs1 = new List<TaskConfig>();
                using (SQLiteCRMDbContext CRMDbContext = new SQLiteCRMDbContext())
                {
                    // The context is disposed right after the query, and only the returned list is
                    // kept.
                    taskConfigs1 = CRMDbContext.TaskConfigModel.Get(CurrentUserId);
                }
                // Only counts are compared. A reload of the same size keeps the existing Tasks
                // objects and reports no change.
                if (Tasks != null && taskConfigs1.Count == Tasks.Count)
                {
                    TasksChanged = false;
                    return;
                }
                int i = 0;
                TasksChanged = true;
                Tasks = taskConfigs1;
                TasksByKey = new Dictionary<string, TaskConfig>();
                foreach (TaskConfig model in Tasks)
                {
                    i = i + 1;
                    // Row numbers start at 1 in load order.
                    model.RowNumber = i;
                    // If keys repeat, the first task with that key stays in the index.
                    if (!TasksByKey.ContainsKey(model.MD5EncryString))
                    {
                        TasksByKey.Add(model.MD5EncryString, model);
                    }
                }
            }
            catch (Exception ex)
            {
                AlertMessageHelper.AlertInformationMessage(ex);
            }
        }

        /// <summary>
        /// 工具栏菜单项单击事件
        /// </summary> 
        private void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string str = e.ClickedItem.Text.Trim();
            // Items are matched by their displayed text against localized strings, so a renamed
            // item matches no branch and does nothing.
            if (str == GetStringById(267280))
            {
                this.UpdateTimeRange(0);
            }
            else if (str == GetStringById(267522))
            {
                this.UpdateTimeRange(1);
            }
            else if (str == GetStringById(267438))
            {
                this.UpdateTimeRange(2);
            }
            else if (str == GetStringById(267352))
            {
                this.UpdateTimeRange(3);
            }
            else if (str == GetStringById(267656))
            {
                this.InitializeControls();
            }
            else if (str == GetStringById(267806))
            {
                this.ClearGroupCondition();
            }
            else if (str == GetStringById(267610))
            {
                this.UpdatePanelState();
            }
            else if (str == GetStringById(267712))
            {
                this.ToggleWorkflowCheck();
            }
            else if (str == GetStringById(11814))
            {
                // With Tasks null, the next OnWorkerDoWork cannot take the same-count early
                // return, so its load is marked as changed.
                Tasks = null;
                this.ReloadTasks();
            }
        }

        /// <summary>
        /// 单击任务单元格
        /// </summary>
        private void OnTaskGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index is a header row.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (TaskGrid.Rows[e.RowIndex].Cells[0].Value == null)
            {
                return;
            }
            // Column 0 holds the key that is passed to OpenTask.
            string key = TaskGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
            this.OpenTask(key);
        }

        private void OnTaskGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.CheckCell();
        }

        /// <summary>
        /// 定制行的外观
        /// </summary>
        private void OnTaskGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 2 triggers styling, but the colours are applied to the whole row through
            // DefaultCellStyle.
            if (e.ColumnIndex != 2 || TaskGrid.Rows[e.RowIndex].Cells[2].Value == null)
            {
                return;
            }
            if (Convert.ToBoolean(TaskGrid.Rows[e.RowIndex].Cells[2].Value.ToString())) // 已完结
            {
                return;
            }
            DataGridViewRow row = TaskGrid.Rows[e.RowIndex];
            if (Convert.ToBoolean(row.Cells[2].Value.ToString()))
            {
                return;
            }
            try
            {
                DateTime now = DateTime.Now;
                // Column 3 holds the end time. If it cannot be parsed, the empty catch leaves the
                // row's style unchanged.
                DateTime _endDate = Convert.ToDateTime(row.Cells[3].Value.ToString());
                // There is a one-hour band on each side of now. With now at 10:00, an end time of
                // 8:30 is orange, 11:30 is blue, and anything from 9:00 to 11:00 falls through to
                // cyan.
                if (_endDate < now.AddHours(-1)) // 已过期
                {
                    row.DefaultCellStyle.BackColor = Color.Orange;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
                else if (_endDate > now.AddHours(1)) // 未到期
                {
                    row.DefaultCellStyle.BackColor = Color.Blue;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
                else // 即将到期
                {
                    row.DefaultCellStyle.BackColor = Color.Cyan;
                    row.DefaultCellStyle.ForeColor = Color.Black;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
