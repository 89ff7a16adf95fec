/*
 * Fills and resets the search panel of a task query control. BuildWhereClauses fills TaskFlowPanel
 * with buttons. Each button carries a TaskDefaultWhere in its Tag, and all of them share
 * OnPagerButtonClick. ResetSearchFields clears the text fields and refills the lists through
 * LoadStatusItems, SetCheckedDoTypes and LoadTaskTypeItems. It also sets every date picker to
 * today's bounds. ManageTaskTypes opens the task type dialog and then rebinds the type list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;
using System.Drawing.Drawing2D;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase 
    {
        /// <summary>
        /// 设置面板
        /// </summary>
        private void BuildWhereClauses()
        {
            // The panel is cleared first, so calling this again replaces the buttons instead of
            // adding a second set.
            this.TaskFlowPanel.Controls.Clear();
            List<TaskDefaultWhere> whereList = new List<TaskDefaultWhere>();

            TaskDefaultWhere billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(405830);
            billInfo.WhereSql = (string)FetchByIndex(405842);
            whereList.Add(billInfo);

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(406132);
            billInfo.WhereSql = (string)FetchByIndex(406144);
            whereList.Add(billInfo);

            // Both bounds use today's date with the same fetched format: the start is 00:00:01 and
            // the end is 23:59:59, so a call at 14:30 covers that whole day.
            DateTime CreateDate = DateTime.Now;
            CreateDate = new DateTime(CreateDate.Year, CreateDate.Month, CreateDate.Day, 0, 0, 1);
            string beginText = CreateDate.ToString((string)FetchByIndex(44612));
            CreateDate = DateTime.Now;
            CreateDate = new DateTime(CreateDate.Year, CreateDate.Month, CreateDate.Day, 23, 59, 59);
            string endText = CreateDate.ToString((string)FetchByIndex(44612));

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(184672);
            // Single quotes in the user id are doubled before it is joined between fetched
            // fragments, in this order: fragment, id, fragment, begin, fragment, end, fragment.
            billInfo.WhereSql = string.Concat(new string[] { (string)FetchByIndex(185572), Convert.ToString(GetCurrentUserId()).Replace("'", "''"), (string)FetchByIndex(185598), beginText, (string)FetchByIndex(185658), endText, (string)FetchByIndex(185720) });
            whereList.Add(billInfo);

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(406354);
            billInfo.WhereSql = (string)FetchByIndex(406370);
            whereList.Add(billInfo);

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(406394);
            billInfo.WhereSql = (string)FetchByIndex(406410);
            whereList.Add(billInfo);

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(406434);
            billInfo.WhereSql = (string)FetchByIndex(406452);
            whereList.Add(billInfo);

            billInfo = new TaskDefaultWhere();
            billInfo.WhereTitle = (string)FetchByIndex(406476);
            // This entry has an empty WhereSql and is never added to whereList, so it gets its own
            // button, which is placed first in the panel.
            billInfo.WhereSql = "";

            System.Windows.Forms.Button btn;
            btn = new System.Windows.Forms.Button();
            btn.Padding = new System.Windows.Forms.Padding(1);
            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            btn.AutoSize = true;
            btn.Tag = billInfo;
            btn.Text = billInfo.WhereTitle;
            btn.Click += new System.EventHandler(this.OnPagerButtonClick);
            this.TaskFlowPanel.Controls.Add(btn);
            // Only this first button is kept in IconButton and given an image here, using IconList
            // image 0.
            this.IconButton = btn;
            this.IconButton.Image = this.IconList.Images[0];

            // Every other entry gets a button with the same layout, in list order; only the Tag
            // and the text differ between buttons that share one click handler.
            foreach (TaskDefaultWhere item in whereList)
            {
                btn = new System.Windows.Forms.Button();
                btn.Padding = new System.Windows.Forms.Padding(1);
                btn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                btn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
                btn.AutoSize = true;
                btn.Tag = item;
                btn.Text = item.WhereTitle;
                btn.Click += new System.EventHandler(this.OnPagerButtonClick);
                this.TaskFlowPanel.Controls.Add(btn);
            }
        }
        /// <summary>
        /// 查询所有者
        /// </summary>
        private void SetCheckedDoTypes()
        {
            AssigneeCheckedList.Items.Clear();
            // A non-admin user sees only their own id, already checked, and the list is disabled.
            // An admin user gets every name in Global.FriendUserList, unchecked.
            if (!IsAdminUser())
            {
                AssigneeCheckedList.Items.Add(GetCurrentUserId(), true);
                AssigneeCheckedList.Enabled = false;
                return;
            }
            string[] userCaptionDataSource = new string[Global.FriendUserList.Count];
            // The user list is copied into an array of the same length before the items are added.
            Global.FriendUserList.ToArray().CopyTo(userCaptionDataSource, 0);
            foreach (string value in userCaptionDataSource)
            {
                AssigneeCheckedList.Items.Add(value.ToString());
            }
        }
        /// <summary>
        /// 查询完成人
        /// </summary>
        private void LoadStatusItems()
        {
            // The array is one slot longer than the user list: slot 0 holds the "不限" entry and the
            // users are copied from index 1, so 3 users give an array of length 4.
            string[] userCaptionDataSource = new string[Global.FriendUserList.Count + 1];

            userCaptionDataSource[0] = ("不限");

            Global.FriendUserList.ToArray().CopyTo(userCaptionDataSource, 1);

            //读入列表
            StatusComboBox.DataSource = userCaptionDataSource;
        }

        private void LoadTaskTypeItems()
        {
            // The old binding is detached before the new array is bound.
            TaskTypeCheckList.DataSource = null;
            // The cached task types go through Global.GenericCloneObj and are copied into a new
            // array, which becomes the data source. The member names are set after the binding.
            CRM.Models.TaskDoTypeInFo[] subtaskList = (CRM.Models.TaskDoTypeInFo[])Global.GenericCloneObj(CacheDataMange.TaskDoTypeInFoManageModel);
            CRM.Models.TaskDoTypeInFo[] taskDoTypeInFoList = new CRM.Models.TaskDoTypeInFo[subtaskList.Length];
            subtaskList.CopyTo(taskDoTypeInFoList, 0);
            TaskTypeCheckList.DataSource = taskDoTypeInFoList;
            TaskTypeCheckList.ValueMember = (string)FetchByIndex(8804);
            TaskTypeCheckList.DisplayMember = (string)FetchByIndex(8792);
        }

        private void ManageTaskTypes()
        {
            TaskDoTypeManage taskDoTypeManage = new TaskDoTypeManage();
            // ShowDialog blocks until the dialog closes, so the type list is reloaded only after
            // any edits made in the dialog.
            taskDoTypeManage.ShowDialog();
            LoadTaskTypeItems();
        }

        private void ResetSearchFields()
        {
            // Any exception ends the reset at that step and is swallowed, which leaves the later
            // fields as they were.
            try
            {
                NameTextBox.Text = "";

                // This needs StatusComboBox2 to hold at least one item; otherwise the assignment
                // throws and every later reset is skipped.
                StatusComboBox2.SelectedIndex = 0;

                LoadStatusItems();

                this.SetCheckedDoTypes();

                this.LoadTaskTypeItems();

                CodeTextBox.Text = "";
                KeywordTextBox.Text = "";

                CreatedDateCheckBox.Checked = true;

                // The pickers mix these two values with fresh DateTime.Now reads, so all of them
                // show the same day unless the call crosses midnight.
                DateTime endDate = DateTime.Now;
                DateTime beginDate = DateTime.Now;
                CreatedStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
                CreatedEndPicker.Value = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

                // Only the creation date range starts checked; the overdue and deadline ranges are
                // filled with today's bounds but stay unchecked.
                ExcludeOverdueCheck.Checked = false;

                FinishDatePicker.Value = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 1);
                EndDatePicker.Value = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

                DeadlineCheckBox.Checked = false;

                BeginDatePicker.Value = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 1);
                DeadlineEndPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

                AllRadio.Checked = true;
            }
            catch { }
        }


    }
}
