/*
 * Drives the task-processing form: it loads the client tied to the current task into a detail
 * panel, checks the user's result and writes it into the task, saves the task through a SQLite
 * context, then moves to the next task or closes. RefreshClientPanel and SetPanelState switch
 * between a collapsed 220-pixel form and an expanded 540-pixel one. AddTaskConfig and ConfirmSave
 * set OperateState before calling SaveTaskConfig, which copies that value into the task status.
 * MoveToNextTask and MoveToPreviousTask treat PageIndex as a 1-based position in the loaded
 * TaskConfigs list, and they load further pages through PagingInfo and LoadTaskList.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage
{
    public partial class DoTaskManage : CRMFormBase
    {
        #region//客户信息面板
        /// <summary>
        /// 绑定客户信息数据插入到该面板
        /// </summary>
        private void RefreshClientPanel()
        {
            // With no current task there is nothing to look up, so the detail half is hidden.
            if (CurrentTaskConfig == null)
            {
                SetPanelState(true);
                return;
            }
            // Cleared first so that every early return below leaves no client from a previous task
            // selected.
            SelectedClient = null;
            // The lookup key is the task's client id placed between two resource values.
            string id = string.Concat(CreateInstanceById(186086), GetTaskClientId(CurrentTaskConfig), CreateInstanceById(64904));
            List<ClientInFo> clientinfotemplist = new List<ClientInFo>();
            using (SQLiteCRMDbContext dbContext = new SQLiteCRMDbContext())
            {
                clientinfotemplist = dbContext.ClientInFoModel.Get(id);
            }
            // A null or empty result also collapses the panel; when there are several matches only
            // the first is used.
            if (clientinfotemplist == null || clientinfotemplist.Count <= 0)
            {
                SetPanelState(true);
                return;
            }
            // The panel is built once and then reused; clearing the scroll panel first makes it
            // the only child there.
            if (ClientInfoPanel == null)
            {
                DetailScrollPanel.Controls.Clear();
                ClientInfoPanel = new UC.UCClientInFoPanel();
                SetClientInFoPanelDoTaskManage(ClientInfoPanel, this);
                DetailScrollPanel.Controls.Add(ClientInfoPanel);
            }
            // Any status other than 0 opens the panel in browse mode, which matches SaveTaskConfig
            // refusing to save such tasks.
            if (GetTaskStatus(CurrentTaskConfig) != 0)
                ClientInfoPanel.IsBrowse = true;
            else
                ClientInfoPanel.IsBrowse = false;
            SelectedClient = clientinfotemplist[0];
            SetCurrentClientInFo(ClientInfoPanel, SelectedClient);
            ClientInfoPanel.CurrentTaskConfig = CurrentTaskConfig;
            LoadClientInFoPanelData(ClientInfoPanel);
            SetPanelState(false);
        }
        #endregion
        #region  //面板辅助方法
        /// <summary>
        /// 更改任务编辑界面显示状态
        /// </summary>
        private void SetPanelState(bool collapsed)
        {
            if (collapsed)
            {
                MainSplitContainer.Panel2Collapsed = true;
                this.Height = 220;
            }
            else
            {
                MainSplitContainer.Panel2Collapsed = false;
                this.Height = 540;
            }
        }
        /// <summary>
        ///  保存任务至数据库
        /// </summary>
        private void SaveTaskConfig()
        {
            // Only tasks still at status 0 can be saved; ConfirmSave repeats this check before it
            // asks for confirmation.
            if (GetTaskStatus(CurrentTaskConfig) != 0)
                return;

            // Without a selected processing type the free text is required. With a type, its
            // voucher type picks the control that supplies the result; for example, a Number type
            // stores AmountUpDown's value as text.
            if (SelectedDoType == null)
            {
                if (IsEmptyString(ValueTextBox.Text.Trim()))
                {
                    MessageBox.Show((string)CreateInstanceById(539168));
                    ValueTextBox.Focus();
                    return;
                }
                SetTaskResult(CurrentTaskConfig, ValueTextBox.Text.Trim());
            }
            else
            {
                switch (GetTaskDoTypeVoucherType(SelectedDoType))
                {
                    case VoucherType.Number:
                        try
                        {
                            SetTaskResult(CurrentTaskConfig, AmountUpDown.Value.ToString());
                        }
                        catch
                        {
                            MessageBox.Show((string)CreateInstanceById(539110));
                            AmountUpDown.Focus();
                        }
                        break;
                    case VoucherType.DateTime:
                        try
                        {
                            SetTaskResult(CurrentTaskConfig, StartDatePicker.Value.ToString((string)CreateInstanceById(44612)));
                        }
                        catch
                        {
                            MessageBox.Show((string)CreateInstanceById(539140));
                            ValueTextBox.Focus();
                        }
                        break;
                    default:
                        SetTaskResult(CurrentTaskConfig, ValueTextBox.Text.Trim());
                        break;
                }
            }

            // When the type needs a voucher, the operation is 1 and nothing has changed yet, the
            // media view is shown first; if it still leaves no changes, the save stops with a
            // message and nothing is written.
            if (SelectedDoType != null && GetVoucherFlag(SelectedDoType) && OperateState == 1 && !HasChanges)
            {
                ShowMediaFileView();
                if (!HasChanges)
                {
                    MessageBox.Show((string)CreateInstanceById(539190), (string)CreateInstanceById(539220), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // This assumes the category combo box has a selection. The task content is overwritten
            // only when the current user created the task or is an admin.
            SetTaskDoTypeId(CurrentTaskConfig, CategoryComboBox.SelectedValue.ToString());
            if (StringEquals(GetTaskCreateUserId(CurrentTaskConfig), GetCurrentUserId()) || IsCurrentUserAdmin())
                SetTaskContent(CurrentTaskConfig, NameTextBox.Text.Trim());
            SetTaskActualTime(CurrentTaskConfig, DateTime.Now);
            // OperateState is 1 when the call comes from AddTaskConfig and 2 when it comes from
            // ConfirmSave.
            SetTaskStatus(CurrentTaskConfig, OperateState);
            SetTaskTime(CurrentTaskConfig, 1m);

            using (SQLiteCRMDbContext dbContext = new SQLiteCRMDbContext())
            {
                // The task is removed, added and updated on the same context before saving. A
                // result of zero or less ends the method with no editor dialog and no navigation.
                dbContext.TaskConfigModel.Remove(CurrentTaskConfig);
                dbContext.TaskConfigModel.Add(CurrentTaskConfig);
                dbContext.TaskConfigModel.Update(CurrentTaskConfig);
                if (SaveDbContextChanges(dbContext) <= 0)
                    return;

                // When the check box is ticked, a new task editor opens, filled with the selected
                // client's id, name and person in charge, or with empty strings when no client is
                // selected.
                if (EnabledCheckBox.Checked)
                {
                    TaskConfigEdit taskconfigedit;
                    if (SelectedClient == null)
                        taskconfigedit = new TaskConfigEdit("", "", "");
                    else
                        taskconfigedit = new TaskConfigEdit((string)GetClientInFoId(SelectedClient), (string)GetClientInFoName(SelectedClient), (string)GetClientInFoPersonInChargeId(SelectedClient));
                    ShowFormDialog(taskconfigedit);
                }

                // In read-only mode the form closes after a successful save instead of moving on.
                if (!IsReadOnly)
                    MoveToNextTask();
                else
                    this.Close();
            }
        }

        private void AddTaskConfig()
        {
            OperateState = 1;
            SaveTaskConfig();
        }

        private void ConfirmSave()
        {
            if (GetTaskStatus(CurrentTaskConfig) != 0)
                return;
            if (MessageBox.Show((string)CreateInstanceById(539238), (string)CreateInstanceById(539266), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            OperateState = 2;
            SaveTaskConfig();
        }
        #endregion
        #region //任务切换查找任务
        /// <summary>
        /// 下一个任务
        /// </summary>
        private void MoveToNextTask()
        {
            // A PageIndex past FirstRow means the end has been reached. Answering yes restarts
            // from page 1; answering no closes the form, except when there were no records.
            if (PageIndex + 1 > FirstRow)
            {
                string message = (string)CreateInstanceById(539280);
                if (HasNoRecords)
                    message = (string)CreateInstanceById(539322);
                if (MessageBox.Show(message, (string)CreateInstanceById(539266), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    PagingInfo.PageIndex = 1;
                    LoadTaskList();
                }
                else if (!HasNoRecords)
                {
                    this.Close();
                }
                return;
            }

            PageIndex++;
            // If the new position lies beyond the loaded list, the next page is fetched, or page 1
            // is reloaded when the page total is 0. For example, with 10 loaded tasks and
            // PageIndex 11, PagingInfo moves from page 1 to page 2 if the total allows it.
            if (TaskConfigs.Count < PageIndex)
            {
                if (PagingInfo.PageIndex + 1 <= GetPagingPageTotal(PagingInfo))
                {
                    PagingInfo.PageIndex = PagingInfo.PageIndex + 1;
                    LoadTaskList();
                }
                else if (GetPagingPageTotal(PagingInfo) == 0 && PagingInfo.PageIndex == 1)
                {
                    LoadTaskList();
                }
                return;
            }
            // PageIndex is 1-based, so position 3 selects TaskConfigs[2].
            CurrentTaskConfig = TaskConfigs[PageIndex - 1];
            LoadData();
        }
        /// <summary>
        /// 上一个任务
        /// </summary>
        private void MoveToPreviousTask()
        {
            ActionButton.Enabled = false;
            // The position never goes below 1, so at the first task the same task is loaded again.
            if (PageIndex - 1 >= 1)
                PageIndex--;
            // A position beyond the list leaves the current task unchanged and returns with the
            // button still disabled.
            if (TaskConfigs.Count < PageIndex)
                return;
            CurrentTaskConfig = TaskConfigs[PageIndex - 1];
            LoadData();
        }
        #endregion
    }
}
