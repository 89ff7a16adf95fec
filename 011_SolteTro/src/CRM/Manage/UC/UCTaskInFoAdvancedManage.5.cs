/*
 * Both methods below build the same task filter and query it through a cached database context,
 * with the result going to different places. LoadSchedule turns the matching tasks into bolded
 * calendar dates and caches them per key. BindTaskGrid lists the tasks for the calendar's current
 * selection range in the grid. In each method the filter starts from a base text. An assignee
 * clause is added for admin users, or a current-user clause for everyone else, and a further
 * clause is added when the select-all box is checked.
 */
namespace CRM.Manage.UC
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Linq;
    using CRM.Manage.DataManage;
    using CRM.SQLiteDataHelper;
    using NPOI.SS.UserModel;
    using C1.Win.C1FlexGrid;
    using NPOI.HSSF.Util;
    using CRM.Common;
    using NPOI.HSSF.UserModel;
    using CRM.Models;
    using System.Data.SQLite;

    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        /// <summary>
        /// Marks the days that hold tasks on the calendar, cached per key.
        /// </summary>
        private void LoadSchedule()
        {
            List<TaskConfig> taskConfigList = null;
            string selectText = null;
            // Clearing the dates before the key check means an empty key returns with no days
            // marked.
            dateCalendar.MonthlyBoldedDates = new DateTime[0]; // Mono's calendar refuses null
            if (string.IsNullOrEmpty(currentKey))
            {
                return;
            }
            // The cache is keyed only by currentKey, so once a key is stored, later changes to the
            // assignee checks or the select-all box do not change its dates. The check before Add
            // also keeps Add from throwing on a duplicate key.
            if (!datesByKey.ContainsKey(currentKey))
            {
                selectText = string.Format((string)FetchByIndex(406488), currentKey);
                if (IsAdminUser())
                {
                    if (AssigneeCheckedList.CheckedItems.Count > 0)
                    {
                        // The separator stays empty until the first name is appended. With checked
                        // names A and B the result is wrapper+A+wrapper, then separator, then
                        // wrapper+B+wrapper.
                        string assignees = "", separator = "";
                        for (int i = 0; i < AssigneeCheckedList.CheckedItems.Count; i++)
                        {
                            string name = AssigneeCheckedList.GetItemText(AssigneeCheckedList.CheckedItems[i]);
                            // Blank item texts are skipped. If every text is blank, assignees
                            // stays empty and no clause is added.
                            if (string.IsNullOrEmpty(name))
                            {
                                continue;
                            }
                            assignees = string.Concat(new string[] { assignees, separator, (string)FetchByIndex(405518), name, (string)FetchByIndex(64904) });
                            separator = (string)FetchByIndex(187182);
                        }
                        if (!string.IsNullOrEmpty(assignees))
                        {
                            selectText = string.Concat(selectText, (string)FetchByIndex(115994), assignees, (string)FetchByIndex(11560));
                        }
                    }
                }
                else
                {
                    // The current user id goes into two places in the filter.
                    selectText = string.Concat(new string[] { selectText, (string)FetchByIndex(406554), (string)GetCurrentUserId(), (string)FetchByIndex(193932), (string)GetCurrentUserId(), (string)FetchByIndex(179936) });
                }
                if (selectAllCheckBox.Checked)
                {
                    selectText += (string)FetchByIndex(406590);
                }
                // The context is disposed as soon as the list is read.
                using (var dbconn = (SQLiteCRMDbContext)GetCachedDbContext())
                {
                    taskConfigList = dbconn.TaskConfigModel.Get(selectText);
                }

                // Only non-empty results are cached, so a key with no tasks is queried again on
                // every call.
                if (taskConfigList != null && taskConfigList.Count > 0)
                {
                    DateTime[] dates = new DateTime[taskConfigList.Count];
                    for (int i = 0; i < taskConfigList.Count; i++)
                    {
                        // Each task gives one bolded date, so several tasks on the same day give
                        // repeated entries.
                        dates[i] = GetTaskPlanTime(taskConfigList[i]);
                    }
                    datesByKey.Add(currentKey, dates);
                }
            }
            if (datesByKey.ContainsKey(currentKey))
            {
                dateCalendar.MonthlyBoldedDates = datesByKey[currentKey];
            }
        }

        /// <summary>
        /// Lists the tasks of the selected date range in the grid.
        /// </summary>
        private void BindTaskGrid()
        {
            List<TaskConfig> taskConfigList = null;
            string selectText = null;
            // Clearing the source first leaves the grid empty when the query returns nothing.
            taskGrid.DataSource = null;
            // Start and end of the calendar selection use the same format string. A single
            // selected day gives equal bounds.
            selectText = string.Format((string)FetchByIndex(406620),
                dateCalendar.SelectionRange.Start.ToString((string)FetchByIndex(197132)),
                dateCalendar.SelectionRange.End.ToString((string)FetchByIndex(197132)));
            if (IsAdminUser())
            {
                if (AssigneeCheckedList.CheckedItems.Count > 0)
                {
                    string assignees = "", separator = "";
                    for (int i = 0; i < AssigneeCheckedList.CheckedItems.Count; i++)
                    {
                        string name = AssigneeCheckedList.GetItemText(AssigneeCheckedList.CheckedItems[i]);
                        if (string.IsNullOrEmpty(name))
                        {
                            continue;
                        }
                        assignees = string.Concat(new string[] { assignees, separator, (string)FetchByIndex(405518), name, (string)FetchByIndex(64904) });
                        separator = (string)FetchByIndex(187182);
                    }
                    if (!string.IsNullOrEmpty(assignees))
                    {
                        selectText = string.Concat(selectText, (string)FetchByIndex(115994), assignees, (string)FetchByIndex(11560));
                    }
                }
            }
            else
            {
                selectText = string.Concat(new string[] { selectText, (string)FetchByIndex(406554), (string)GetCurrentUserId(), (string)FetchByIndex(193932), (string)GetCurrentUserId(), (string)FetchByIndex(179936) });
            }
            if (selectAllCheckBox.Checked)
            {
                selectText += (string)FetchByIndex(406590);
            }
            // This closing fragment is appended only here and not in LoadSchedule, after every
            // filter clause.
            selectText += (string)FetchByIndex(406850);
            using (var dbContext = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                taskConfigList = dbContext.TaskConfigModel.Get(selectText);
            }

            if (taskConfigList == null || taskConfigList.Count <= 0)
            {
                return;
            }
            // Turning off auto-generation keeps the grid's own column layout, and FormatGridRows
            // runs only after the new source is bound.
            taskGrid.AutoGenerateColumns = false;
            taskGrid.DataSource = new BindingCollection<TaskConfig>(taskConfigList);
            FormatGridRows();
        }
    }
}
