/*
 * Handles the task list's actions: editing, deleting, opening and running task configurations,
 * setting which buttons and menu items are enabled, and switching the splitter layout. Editing,
 * opening and running show dialogs and then call TaskShow to reload the grid. Deleting works on
 * the grid's selected rows through a cached database context and clears selectedTask before
 * reloading. The methods share selectedTask and the taskConfigs dictionary.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        #region event

        /// <summary>
        /// 编辑任务
        /// </summary>
        private void EditTask()
        {
            // The dialog is modal, so TaskShow runs only after it closes and the grid picks up any
            // saved change.
            TaskConfigEdit frm = new TaskConfigEdit("", "", "");
            frm.ShowDialog();
            TaskShow();
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        private void DeleteTask()
        {
            #region 数据库删除

            // The finally block disposes the context even if reading a row or saving throws.
            SQLiteCRMDbContext ctx = (SQLiteCRMDbContext)GetCachedDbContext();
            try
            {
                for (int i = 0; i < taskGrid.SelectedRows.Count; i++)
                {
                    // Reads the task code cell of each selected row; rows with a blank code are
                    // skipped.
                    string taskCode = taskGrid.Rows[taskGrid.SelectedRows[i].Index].Cells["任务编码"].Value.ToString();
                    if (string.IsNullOrWhiteSpace(taskCode))
                        continue;

                    TaskConfig task = null;
                    if (taskConfigs.ContainsKey(taskCode))
                    {
                        task = taskConfigs[taskCode];
                        // A task whose state is not zero is skipped unless the current user is a
                        // super admin.
                        if (task == null || (task.BaseConfig.State != 0 && !IsSuperAdminUser()))
                            continue;

                        //以下包含：兼容没有任务编码的默认任务（本系统）和任务编码不为空的（本系统）
                        if (task.BaseConfig.TaskCode == 0)
                            ctx.TaskConfigModel.Remove(task);
                        else
                        {
                            // A task with TaskCode zero is removed outright; any other task is
                            // kept and marked with State -1.
                            task.BaseConfig.State = -1;
                            ctx.TaskConfigModel.Update(task);
                        }
                        // If the save reports no affected rows, this task's media files are left
                        // alone and the loop moves on.
                        if (ctx.SaveChange() <= 0)
                            continue;

                        #region 视频流删除

                        // Media files are found with a filter built from the task code, so code 7
                        // gives "TaskCode=7 ". Each file then gets the same remove-or-mark rule as
                        // its task.
                        List<MediaFileConfig> listMediaFileConfig = ctx.MediaFileConfigModel.Get("TaskCode=" + task.BaseConfig.TaskCode + " ");
                        if (listMediaFileConfig != null)
                        {
                            foreach (MediaFileConfig model in listMediaFileConfig)
                            {
                                if (model.BaseConfig.TaskCode == 0)
                                    ctx.MediaFileConfigModel.Remove(model);
                                else
                                {
                                    model.BaseConfig.State = -1;
                                    ctx.MediaFileConfigModel.Update(model);
                                }
                            }
                            ctx.SaveChange();
                        }
                        #endregion
                    }
                }
            }
            finally
            {
                if (ctx != null) ctx.Dispose();
            }
            // Cleared because the selected task may have just been removed or marked.
            selectedTask = null;

            #endregion

            TaskShow();
        }

        /// <summary>
        /// 打开任务
        /// </summary>
        private void OpenTaskManage()
        {
            if (selectedTask == null)
                return;

            // A task whose state is not zero opens in the non-modal run window instead of the
            // editor, and the grid is not reloaded.
            if (selectedTask.BaseConfig.State != 0)
            {
                DoTaskManage doTask = new DoTaskManage(selectedTask);
                doTask.Show();
                return;
            }

            TaskConfigEdit frm = new TaskConfigEdit(selectedTask);
            frm.ShowDialog();
            TaskShow();
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        private void RunTaskManage()
        {
            if (selectedTask == null)
                return;

            // Unlike OpenTaskManage, this always opens the run window and does so modally, so the
            // grid reloads after it closes.
            DoTaskManage doTask = new DoTaskManage(selectedTask);
            doTask.ShowDialog();
            TaskShow();
        }

        /// <summary>
        /// 根据激活的任务设置界面内容
        /// </summary>
        private void UpdateButtons(string taskId)
        {
            // Everything is disabled and the texts are reset first, so an empty taskId leaves
            // every control disabled.
            removeButton.Enabled = false;
            copyButton.Enabled = false;
            addButton.Enabled = false;
            startMenuItem.Enabled = false;
            stopMenuItem.Enabled = false;
            deleteMenuItem.Enabled = false;
            deleteMenuItem.Text = FetchByIndex(405734);
            addButton.Text = FetchByIndex(405746);

            if (string.IsNullOrEmpty(taskId))
                return;

            // selectedTask is kept when its id already matches; otherwise it is looked up, and an
            // unknown id keeps the previous selection.
            if (!(selectedTask != null && GetTaskConfigId(selectedTask) == taskId) && taskConfigs.ContainsKey(taskId))
                selectedTask = taskConfigs[taskId];

            if (selectedTask != null)
            {
                if (selectedTask.BaseConfig.State != 0)
                {
                    deleteMenuItem.Text = FetchByIndex(405762);
                    addButton.Text = FetchByIndex(405774);
                }

                // Remove and start need an admin and a task in state zero.
                if (IsAdminUser() && selectedTask.BaseConfig.State == 0)
                {
                    removeButton.Enabled = true;
                    startMenuItem.Enabled = true;
                }

                // The task's creator can use add and delete without being an admin.
                if (IsAdminUser() || GetTaskConfigCreateUserId(selectedTask) == GetCurrentUserId())
                {
                    addButton.Enabled = true;
                    deleteMenuItem.Enabled = true;
                }

                // Copy and stop are only for the user recorded as the task's executor, while the
                // state is zero.
                if (GetCurrentUserId() == GetTaskConfigDoUserId(selectedTask) && selectedTask.BaseConfig.State == 0)
                {
                    copyButton.Enabled = true;
                    stopMenuItem.Enabled = true;
                }
            }

            // A super admin gets remove and start whatever the task's state, even with no task
            // selected.
            if (IsSuperAdminUser())
            {
                removeButton.Enabled = true;
                startMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// 切换面板显示
        /// </summary>
        private void UpdateLayout()
        {
            // Each call flips Panel1 and swaps the button's text and icon, image 12 when
            // collapsing and image 11 when expanding.
            if (!mainSplitter.Panel1Collapsed)
            {
                refreshButton2.Text = FetchByIndex(405810);
                refreshButton2.Image = IconList.Images[12];
                mainSplitter.Panel1Collapsed = true;
            }
            else
            {
                refreshButton2.Text = FetchByIndex(405790);
                refreshButton2.Image = IconList.Images[11];
                mainSplitter.Panel1Collapsed = false;
            }
        }
        #endregion
    }
}
