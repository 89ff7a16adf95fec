/*
 * Handles the toolbar actions of the task settings control: picking a time window, switching
 * views, resetting filters, starting and stopping checks, and showing overdue tasks. Auto check is
 * a loop. StartAutoCheck sets the AutoCheck flag and starts the CheckTaskWork background worker,
 * and AutuDataBind runs when each pass completes. AutuDataBind rebinds TaskGrid, updates the
 * toolbar count and buttons, and plays a sound when tasks are loaded. While AutoCheck is still
 * set, it starts the worker again. StopAutoCheck, or a second call to StartAutoCheck, clears the
 * flag and requests cancellation, so the next completion ends the loop.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 任务设置
    /// </summary>
    public partial class UCTaskConfigManage : UCEditBase
    {
        /// <summary>
        /// 重新设置时间
        /// </summary>
        void SetReLoadTime(int toolbarIndex)
        {
            // The clock is read once, so start and end are measured from the same instant.
            DateTime now = DateTime.Now;
            // All three window buttons are cleared first, so after the switch at most one of them
            // is checked.
            PauseButton.Checked = false;
            PauseButton.ForeColor = Color.White;
            RunCheckButton.Checked = false;
            RunCheckButton.ForeColor = Color.White;
            ExportButton.Checked = false;
            ExportButton.ForeColor = Color.Black;
            DateTime start = now;
            DateTime end = now;
            StatusText = "";

            // Windows are measured from now. At 10:30, case 1 gives a start of 9:30, case 2 gives
            // 9:30 to 11:30, and case 3 gives an end of 11:30. Any other index clears the status
            // text, and no button stays checked.
            switch (toolbarIndex)
            {
                case 1:
                    start = start.AddHours(-1);
                    StatusText = (string)GetOptionByIndex(268422) + start.ToString((string)GetOptionByIndex(44612)) + (string)GetOptionByIndex(111182);
                    PauseButton.Checked = true;
                    PauseButton.ForeColor = Color.Black;
                    break;
                case 2:
                    start = start.AddHours(-1);
                    end = end.AddHours(1);
                    StatusText = string.Concat(new string[]
                    {
                        (string)GetOptionByIndex(268362),
                        start.ToString((string)GetOptionByIndex(44612)),
                        (string)GetOptionByIndex(185658),
                        end.ToString((string)GetOptionByIndex(44612)),
                        (string)GetOptionByIndex(268412)
                    });
                    RunCheckButton.Checked = true;
                    RunCheckButton.ForeColor = Color.Black;
                    break;
                case 3:
                    end = end.AddHours(1);
                    StatusText = (string)GetOptionByIndex(268362) + end.ToString((string)GetOptionByIndex(44612)) + (string)GetOptionByIndex(111182);
                    ExportButton.Checked = true;
                    ExportButton.ForeColor = Color.Black;
                    break;
                default: //全部
                    StatusText = "";
                    break;
            }
            // The view is refreshed for every index, including the default.
            RefreshEditView(this);
        }

        /// <summary>
        /// 开启或关闭自动检查任务
        /// </summary>
        private void StartAutoCheck()
        {
            try
            {
                // Each call flips the auto check state.
                if (!AutoCheck)
                {
                    // The summary is built before the flag is set and the worker is started.
                    BuildTaskSummary();
                    AutoCheck = true;
                    AutoCheckStarted = true;
                    StatusIconButton.Image = this.ToolbarImageList.Images[1];
                    // YLdFAMAlorK is disabled here and enabled again at the end of AutuDataBind.
                    YLdFAMAlorK.Enabled = false;
                    // RunWorkerAsync throws if the worker is still busy from an earlier pass, so
                    // it is only called when the worker is idle.
                    if (!CheckTaskWork.IsBusy)
                    {
                        this.CheckTaskWork.RunWorkerAsync();
                    }
                }
                else
                {
                    AutoCheck = false;
                    StatusIconButton.Image = this.ToolbarImageList.Images[0];
                    // CancelAsync only asks the worker to stop. The completion handler still runs,
                    // but it does not restart the worker because AutoCheck is already false.
                    CheckTaskWork.CancelAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 切换视图
        /// </summary>
        private void UpdateCheckControls()
        {
            // Switches between collapsing and showing the left panel. The button image is index 3
            // when the panel is collapsed and index 2 when it is shown.
            if (!MainSplitContainer.Panel1Collapsed)
            {
                kC9FAoudFCH.Text = (string)GetOptionByIndex(268688);
                kC9FAoudFCH.Image = ToolbarImageList.Images[3];
                MainSplitContainer.Panel1Collapsed = true;
            }
            else
            {
                kC9FAoudFCH.Text = (string)GetOptionByIndex(267644);
                kC9FAoudFCH.Image = ToolbarImageList.Images[2];
                MainSplitContainer.Panel1Collapsed = false;
            }
        }

        /// <summary>
        /// 重置筛选条件
        /// </summary>
        private void ResetFilters()
        {
            this.EnabledCheckBox.Checked = false;
            this.AmountTextBox.Text = "";
            this.KeywordTextBox.Text = "";
            // The filter covers the whole current day. On any date the start is 00:00:01 and the
            // end is 23:59:59.
            this.StartDatePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            this.EndDatePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            this.StatusComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 开启或停止后台检查任务
        /// </summary>
        private void UpdateTaskCheckButton()
        {
            // The shared checker's running state decides the direction. The setting is saved with
            // false before the checker is opened, and with true before it is stopped.
            if (!CRM.Common.API.AsynTaskCheck.IsRunCheckTask)
            {
                SetTaskCheckOff(GetAppSettings(), false);
                OpenTaskCheckAsync(CRM.Common.API.AsynTaskCheck);
                // Image 4 with its text marks a running checker, and image 5 marks a stopped one.
                // AutuDataBind uses the same pairs.
                this.WaYFAnmedo6.Image = this.ToolbarImageList.Images[4];
                this.WaYFAnmedo6.Text = (string)GetOptionByIndex(528068);
            }
            else
            {
                SetTaskCheckOff(GetAppSettings(), true);
                StopTaskCheckAsync(CRM.Common.API.AsynTaskCheck);
                this.WaYFAnmedo6.Image = this.ToolbarImageList.Images[5];
                this.WaYFAnmedo6.Text = (string)GetOptionByIndex(528080);
            }
        }

        /// <summary>
        /// 退出自动检查系统
        /// </summary>
        private void StopAutoCheck()
        {
            try
            {
                // Unlike StartAutoCheck, this only ever turns auto check off.
                AutoCheck = false;
                StatusIconButton.Image = this.ToolbarImageList.Images[0];
                CheckTaskWork.CancelAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 打开任务处理类型管理
        /// </summary>
        private void OpenTaskDoTypeManage()
        {
            TaskDoTypeManage f = new TaskDoTypeManage();
            // ShowDialog is modal, so this method returns only after the dialog is closed.
            f.ShowDialog();
        }

        /// <summary>
        /// 设置列表列
        /// </summary>
        private void ResetTaskGrid()
        {
            ShowColumnSettings(TaskGrid);
        }

        /// <summary>
        /// 显示超时任务通知
        /// </summary>
        private void MarkOverdueTasks()
        {
            try
            {
                UserTaskInFo overtask = null;
                // An open UserTaskInFo is reused, so repeated calls never stack duplicate
                // windows.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i] is UserTaskInFo)
                    {
                        overtask = Application.OpenForms[i] as UserTaskInFo;
                        break;
                    }
                }
                if (overtask == null)
                {
                    overtask = new UserTaskInFo();
                }
                overtask.Show();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// 后台检查进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// 后台查询完后触发这个方法将数据填充绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutuDataBind(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.AutoCheck)
                {
                    // The button is refreshed from the shared checker on every pass, so it follows
                    // changes made elsewhere.
                    if (CRM.Common.API.AsynTaskCheck.IsRunCheckTask)
                    {
                        this.WaYFAnmedo6.Image = this.ToolbarImageList.Images[4];
                        this.WaYFAnmedo6.Text = (string)GetOptionByIndex(528068);
                    }
                    else
                    {
                        this.WaYFAnmedo6.Image = this.ToolbarImageList.Images[5];
                        this.WaYFAnmedo6.Text = (string)GetOptionByIndex(528080);
                    }
                    // The page size is parsed from the combo box text each time a pass completes.
                    SelectedPageSize = ParseInt(PageSizeComboBox.Text.Trim());

                    if (IsDataLoaded && this.TaskConfigs != null)
                    {
                        this.TaskGrid.AutoGenerateColumns = false;
                        // A new binding collection is created on each pass from the current
                        // TaskConfigs.
                        this.TaskGrid.DataSource = new BindingCollection<TaskConfig>(this.TaskConfigs);
                        // The current row index is read after the rebind. If that row has a value
                        // in its first cell, the task with that name is selected again.
                        int position = -1;
                        if (this.TaskGrid.CurrentRow != null)
                        {
                            position = this.TaskGrid.CurrentRow.Index;
                        }
                        if (position >= 0 &&
                            this.TaskGrid.Rows[position].Cells[0].Value != null)
                        {
                            string name = (string)CheckStringData(this.TaskGrid.Rows[position].Cells[0].Value);
                            SelectTaskByName(name);
                        }
                    }
                    if (this.CurrentParent != null && GetMainCacheMenuTools(this.CurrentParent) != null)
                    {
                        // Only toolbar buttons whose Tag matches the option string are updated.
                        // Any other item, or a button without a Tag, is skipped.
                        foreach (object item in (IEnumerable)GetToolStripItems(GetMainCacheMenuTools(this.CurrentParent)))
                        {
                            ToolStripButton btn = item as ToolStripButton;
                            if (btn == null || btn.Tag == null || btn.Tag.ToString() != (string)GetOptionByIndex(5606))
                            {
                                continue;
                            }
                            // Administrators see PageNumber. Everyone else sees the paging row
                            // total.
                            btn.Text = (string)GetOptionByIndex(530148) + (IsAdministrator() ? PageNumber : GetPagingRowTotal(PagingTools.PagingParam)) + (string)GetOptionByIndex(530158);
                            // The colour always follows the paging row total, including for
                            // administrators: red when it is above zero and black when it is zero
                            // or less.
                            if (GetPagingRowTotal(PagingTools.PagingParam) <= 0)
                            {
                                btn.ForeColor = Color.Black;
                            }
                            else
                            {
                                btn.ForeColor = Color.Red;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
                // After an error the handler returns early. The worker is not restarted, and the
                // paging refresh and re-enabling below are skipped.
                return;
            }
            if (AutoCheck)
            {
                // The sound plays only when at least one task config is loaded.
                if (IsDataLoaded && this.TaskConfigs != null && this.TaskConfigs.Count > 0)
                {
                    // A sound file in the application startup folder is used if it exists.
                    // Otherwise the sound from the app settings is played.
                    string soundFile = Path.Combine(Application.StartupPath, (string)GetOptionByIndex(268700));
                    if (File.Exists(soundFile))
                    {
                        PlaySoundFile(soundFile);
                    }
                    else
                    {
                        PlaySoundFile(GetNewChatSound(GetAppSettings()));
                    }
                }
                // Restarting the worker here keeps the polling loop going until AutoCheck is
                // cleared.
                this.CheckTaskWork.RunWorkerAsync();
            }
            RefreshPagingButtons(PagingTools);
            YLdFAMAlorK.Enabled = true;
        }
    }
}
