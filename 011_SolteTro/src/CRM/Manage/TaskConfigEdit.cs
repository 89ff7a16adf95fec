/*
 * Part of the task-editing form: it lists the tasks planned for the picked day and type in a grid,
 * finds the client matching a keyword and shows their details, builds a timing summary for the
 * current task, and opens its media attachments. Each query opens a cache database context in a
 * using block and passes a text condition built from localized fragments and control values. The
 * context is disposed before the results reach the controls. Whether the detail panel is shown
 * decides the form height, which switches between a compact and an expanded layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CRM.Models;
using CRM.Manage.DataManage;
using CRM.SQLiteDataHelper;
using CRM.Manage.UC;

namespace CRM.Manage
{
    /// <summary>
    /// 编辑任务界面
    /// </summary>
    public partial class TaskConfigEdit : CRMFormBase
    {
        #region 数据绑定

        /// <summary>
        /// 加载所选日期及类型的任务列表
        /// </summary>
        private void LoadTaskConfigs()
        {
            // The lookup and the grid binding are reset on each call, so no entries from an
            // earlier date or type remain.
            this.TaskConfigsByKey = new Dictionary<string, TaskConfig>();
            this.TaskGrid.DataSource = null;

            string condition = string.Empty;

            // The window runs from 00:00:00 to 23:59:59 of the picked date, and both ends use the
            // same localized format. Picking 14:30 on a day therefore still covers that whole day.
            DateTime d2 = this.PlanTimePicker.Value;
            d2 = new DateTime(d2.Year, d2.Month, d2.Day, 0, 0, 0);
            string beginText = d2.ToString((string)GetLocalizedText(44612));

            DateTime d1 = this.PlanTimePicker.Value;
            d1 = new DateTime(d1.Year, d1.Month, d1.Day, 23, 59, 59);
            string endText = d1.ToString((string)GetLocalizedText(44612));

            // Fixed localized fragments alternate with the selected type value and the two bounds,
            // and they are joined in this order into the query condition.
            string[] parts = new string[7];
            parts[0] = (string)GetLocalizedText(185572);
            parts[1] = this.TypeComboBox.SelectedValue.ToString();
            parts[2] = (string)GetLocalizedText(185598);
            parts[3] = beginText;
            parts[4] = (string)GetLocalizedText(185658);
            parts[5] = endText;
            parts[6] = (string)GetLocalizedText(185720);
            condition = string.Concat(parts);

            int count = 0;
            decimal totalTime = 0;
            List<TaskConfig> list = null;

            using (SQLiteCRMDbContext dbContext = (SQLiteCRMDbContext)GetCacheDbContext())
            {
                list = dbContext.TaskConfigModel.Get(condition);
            }

            // A null result leaves the count and the total at zero, and the grid is still bound to
            // a collection built from that null list.
            if (list != null)
            {
                count = list.Count;
                // Every returned row adds to the total time, but only the first row for each
                // TaskConfigID enters the lookup. A duplicate ID is counted in the total without
                // replacing the stored entry.
                foreach (TaskConfig item in list)
                {
                    totalTime += GetTaskTime(item);
                    if (!this.TaskConfigsByKey.ContainsKey(item.TaskConfigID))
                        this.TaskConfigsByKey.Add(item.TaskConfigID, item);
                }
            }

            // With auto-generation off, only the columns already defined on the grid are shown.
            this.TaskGrid.AutoGenerateColumns = false;
            this.TaskGrid.DataSource = new BindingCollection<TaskConfig>(list);

            this.TotalLabel.Text = (string)GetLocalizedText(186048) + count.ToString()
                + (string)GetLocalizedText(186062) + totalTime.ToString()
                + (string)GetLocalizedText(186074);
        }

        /// <summary>
        /// 加载相关用户信息
        /// </summary>
        private void LoadClientInfo()
        {
            // The client is cleared first, so a blank keyword or a search with no match leaves no
            // old client selected. Both cases collapse the detail area.
            this.SelectedClient = null;

            if (string.IsNullOrWhiteSpace(this.ClientKeyword))
            {
                this.SetDetailPanelVisible(true);
                return;
            }

            // Single quotes in the keyword are doubled so the value stays inside the quoted
            // literal that the trailing quote closes.
            string condition = (string)GetLocalizedText(186086) + this.ClientKeyword.Replace("'", "''") + "'";
            List<ClientInFo> list = new List<ClientInFo>();

            using (SQLiteCRMDbContext dbContext = (SQLiteCRMDbContext)GetCacheDbContext())
            {
                list = dbContext.ClientInFoModel.Get(condition);
            }

            if (list == null || list.Count <= 0)
            {
                this.SetDetailPanelVisible(true);
                return;
            }

            // When several clients match, only the first one is used.
            this.SelectedClient = list[0];

            // The panel is built once and then reused. On first creation the scroll panel is
            // emptied and the new panel is linked to this form before it is added.
            if (this.ClientInfoPanel == null)
            {
                this.ContentScrollPanel.Controls.Clear();
                this.ClientInfoPanel = new UCClientInFoPanel();
                SetPanelTaskConfigEdit(this.ClientInfoPanel, this);
                this.ContentScrollPanel.Controls.Add(this.ClientInfoPanel);
            }

            // The client, the current task and the panel data are pushed in on every call, and
            // then the detail area is expanded.
            SetPanelClientInFo(this.ClientInfoPanel, this.SelectedClient);
            this.ClientInfoPanel.CurrentTaskConfig = CurrentTaskConfig;
            LoadPanelData(this.ClientInfoPanel);
            this.SetDetailPanelVisible(false);
        }

        /// <summary>
        /// 显示或者隐藏详情
        /// </summary>
        /// <param name="isVisible"></param>
        private void SetDetailPanelVisible(bool isVisible)
        {
            // Passing true collapses the second panel and shrinks the form to 200 pixels. Passing
            // false shows the panel and sets the height to 520.
            if (isVisible)
            {
                this.DetailSplitContainer.Panel2Collapsed = true;
                this.Height = 200;
                return;
            }

            this.DetailSplitContainer.Panel2Collapsed = false;
            this.Height = 520;
        }

        /// <summary>
        /// 显示统计文本
        /// </summary>
        private void UpdateDurationSummary()
        {
            try
            {
                // The span is positive when the planned time has passed and negative when it lies
                // ahead, and its size picks the unit. For example, 90 minutes past gives 1.50
                // hours, and 30 minutes ahead gives 30.00 minutes.
                TimeSpan ts = DateTime.Now - this.PlanTimePicker.Value;
                string text = (string)GetLocalizedText(186100);

                // The planned-hours text replaces the default text only when the hours value is
                // above zero.
                if (this.HoursUpDown.Value > 0)
                    text = (string)GetLocalizedText(186116) + this.HoursUpDown.Value.ToString() + "小时";

                if (ts.TotalHours > 0d)
                {
                    if (ts.TotalHours < 1d)
                        text += (string)GetLocalizedText(186142) + ts.TotalMinutes.ToString("f2") + "分钟";
                    else if (ts.TotalHours < 24d)
                        text += (string)GetLocalizedText(186142) + ts.TotalHours.ToString("f2") + "小时";
                    else
                        text += (string)GetLocalizedText(186142) + ts.TotalDays.ToString("f2") + "天";
                }
                else
                {
                    if (Math.Abs(ts.TotalHours) < 1d)
                        text += (string)GetLocalizedText(186194) + Math.Abs(ts.TotalMinutes).ToString("f2") + "分钟";
                    else if (Math.Abs(ts.TotalHours) < 24d)
                        text += (string)GetLocalizedText(186194) + Math.Abs(ts.TotalHours).ToString("f2") + "小时";
                    else
                        text += (string)GetLocalizedText(186194) + Math.Abs(ts.TotalDays).ToString("f2") + "天";
                }

                // A task is overdue when its start plus the planned hours is already past. For
                // example, a 09:00 start with 2 hours is overdue after 11:00. Without planned
                // hours, a past start gets a different prefix.
                bool isOverdue = this.HoursUpDown.Value > 0
                    && this.PlanTimePicker.Value.AddHours(Convert.ToDouble(this.HoursUpDown.Value)) < DateTime.Now;

                if (isOverdue)
                {
                    text = (string)GetLocalizedText(186216) + text;
                    this.DurationLabel.BackColor = Color.Goldenrod;
                }
                else if (this.PlanTimePicker.Value < DateTime.Now)
                {
                    text = (string)GetLocalizedText(186226) + text;
                    this.DurationLabel.BackColor = Color.Goldenrod;
                }
                else
                {
                    text = (string)GetLocalizedText(186234) + text;
                    this.DurationLabel.ForeColor = Color.Black;
                }

                // A DateTime.MinValue result selects the suffix without a time. Any other value is
                // written out between two localized fragments.
                DateTime actualTime = GetActualTime(this.CurrentTaskConfig);
                if (actualTime == DateTime.MinValue)
                    text += (string)GetLocalizedText(186264);
                else
                    text += (string)GetLocalizedText(186242) + actualTime.ToString() + (string)GetLocalizedText(186252);

                // An exception anywhere in building the text is caught silently, and the label
                // keeps its previous text.
                this.DurationLabel.Text = text;
            }
            catch
            {
            }
        }

        #endregion

        #region 媒体附件

        /// <summary>
        /// 打开任务附件，新建任务需先保存
        /// </summary>
        private void ConfirmAndOpenMedia()
        {
            // For a new task the user must first agree to save it. Answering No returns without
            // opening the viewer.
            if (this.OperationType == DataOperationType.Create)
            {
                DialogResult dr = MessageBox.Show("请在保存数据后，再录制附件，是否保存当前数据后，录入附件？", "保存数据",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr != DialogResult.Yes)
                    return;

                this.HasUnsavedChanges = false;
                this.SaveNote();
            }

            // The viewer opens only while HasUnsavedChanges is true. On the create path the flag
            // was set false just before SaveNote, so opening depends on what SaveNote leaves it
            // as.
            if (!this.HasUnsavedChanges) return;

            // The dialog is modal, so the count below is taken after the viewer closes.
            MediaFileView view = new MediaFileView(this.CurrentTaskConfig.TaskConfigID, MediaFileConfigType.TaskConfig);
            view.ShowDialog();

            using (SQLiteCRMDbContext dbContext = (SQLiteCRMDbContext)GetCacheDbContext())
            {
                // A null ID is treated as empty and its quotes are doubled. When the count is
                // zero, the button is left as it was.
                int num = GetMediaFileCount(dbContext.MediaFileConfigModel,
                    "MR_DataInfoID='" + (this.CurrentTaskConfig.TaskConfigID ?? string.Empty).Replace("'", "''") + "'");
                if (num <= 0) return;

                // When attachments exist, the button is enabled, takes the second status image and
                // shows the attachment count.
                this.ActionButton.Enabled = true;
                this.ActionButton.Image = this.StatusImageList.Images[1];
                this.ActionButton.Text = "附件 " + num.ToString() + (string)GetLocalizedText(185538);
            }
        }

        #endregion 媒体附件
    }
}
