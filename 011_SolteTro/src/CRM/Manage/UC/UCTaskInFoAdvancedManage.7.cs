/*
 * Builds and runs the filtered task query behind the task grid, and routes toolbar and menu clicks
 * to task actions. LoadTasks assembles SQL text from fragments fetched by index through GetText.
 * It adds a where-clause from the user scope and each enabled filter control, stores that clause
 * in FilterCondition, runs the query against a cached SQLite context and binds the result, plus a
 * totals row, to TaskDataGrid. The click handlers compare item names with fetched fragments and
 * call edit, delete, manage, save or reload methods, and reloads reset paging to page 1 before
 * ReloadTasks. SetCurrentTask acts only while IsLoading is true, a flag LoadTasks clears.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        /// <summary>
        /// Casts whatever FetchByIndex returns for the index to string. Every fragment in this file
        /// comes through here, including SQL pieces, column names and button names. A null passes
        /// through, but a stored non-string object makes the cast throw InvalidCastException.
        /// </summary>
        private string GetText(int index)
        {
            return (string)FetchByIndex(index);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s. A null input is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private void LoadTasks()
        {
            try
            {
                // Clears the loading flag and the current task before rebuilding, so
                // SetCurrentTask ignores calls until IsLoading is set true again.
                IsLoading = false;
                CurrentTaskId = string.Empty;
                string filter = string.Empty;
                // The query text is seven concatenated fragments, while orderBy is held back and
                // appended after the filter.
                string text = GetText(408582);
                string joiner = string.Empty;
                string orderBy = GetText(408648);
                text += GetText(408722);
                text += GetText(408784);
                text += GetText(408908);
                text += GetText(409032);
                text += GetText(409156);
                text += GetText(409318);
                filter = GetText(409488);
                // joiner goes in front of each added clause and is reassigned to the same fragment
                // after every clause.
                joiner = GetText(193876);

                // Scope clause: when IsAdminUser holds and GetFriendUsers returns non-empty text,
                // that value is spliced in twice; otherwise the current user id is spliced in
                // twice.
                if (IsAdminUser() && !string.IsNullOrEmpty((string)GetFriendUsers()))
                {
                    filter = filter + joiner + GetText(409598) + GetFriendUsers() + GetText(409634) + GetFriendUsers() + GetText(115314);
                }
                else
                {
                    filter = filter + joiner + GetText(409522) + GetCurrentUserId() + GetText(409552) + GetCurrentUserId() + GetText(179936);
                }
                joiner = GetText(193876);

                string name = NameTextBox.Text.Trim();
                // A non-empty trimmed name takes precedence, and the radio choice is used only
                // when the name box is blank. AllRadio adds no clause at all.
                if (!string.IsNullOrEmpty(name))
                {
                    filter = filter + joiner + GetText(409686) + EscapeSql(name) + GetText(11612);
                    joiner = GetText(193876);
                }
                else if (!AllRadio.Checked)
                {
                    if (MatchAllRadio.Checked)
                    {
                        filter = filter + joiner + GetText(409730);
                    }
                    else
                    {
                        filter = filter + joiner + GetText(409820);
                    }
                    joiner = GetText(193876);
                }

                if (AssigneeCheckedList.CheckedItems.Count > 0)
                {
                    string values = string.Empty;
                    string separator = string.Empty;
                    // Builds one grouped clause from the checked assignees and skips items with
                    // empty text. separator becomes non-empty only after the first kept item, so
                    // the list never starts with a separator, and if every item is skipped no
                    // clause is added.
                    for (int i = 0; i < AssigneeCheckedList.CheckedItems.Count; i++)
                    {
                        string itemText = AssigneeCheckedList.GetItemText(AssigneeCheckedList.CheckedItems[i]);
                        if (!string.IsNullOrEmpty(itemText))
                        {
                            values = values + separator + GetText(409898) + EscapeSql(itemText) + GetText(64904);
                            separator = GetText(187182);
                        }
                    }
                    if (!string.IsNullOrEmpty(values))
                    {
                        filter = filter + joiner + GetText(54676) + values + GetText(11560);
                        joiner = GetText(193876);
                    }
                }

                if (TaskTypeCheckList.CheckedItems.Count > 0)
                {
                    string values = string.Empty;
                    string separator = string.Empty;
                    // Same pattern for task types, keeping only TaskDoTypeInFo instances and
                    // taking each value from GetTaskDoTypeId.
                    for (int i = 0; i < TaskTypeCheckList.CheckedItems.Count; i++)
                    {
                        TaskDoTypeInFo taskType = TaskTypeCheckList.CheckedItems[i] as TaskDoTypeInFo;
                        if (taskType != null)
                        {
                            values = values + separator + GetText(409926) + GetTaskDoTypeId(taskType) + GetText(64904);
                            separator = GetText(187182);
                        }
                    }
                    if (!string.IsNullOrEmpty(values))
                    {
                        filter = filter + joiner + GetText(54676) + values + GetText(11560);
                        joiner = GetText(193876);
                    }
                }

                // Each enabled date range adds one bracketed clause, and both picker values are
                // formatted with the same format fragment before being spliced in.
                if (CreatedDateCheckBox.Checked)
                {
                    string start = CreatedStartPicker.Value.ToString(GetText(44612));
                    string end = CreatedEndPicker.Value.ToString(GetText(44612));
                    filter = filter + joiner + GetText(54676);
                    filter = filter + GetText(409962) + start + GetText(410014) + end + GetText(179936);
                    filter += GetText(11560);
                    joiner = GetText(193876);
                }
                if (ExcludeOverdueCheck.Checked)
                {
                    string start = FinishDatePicker.Value.ToString(GetText(44612));
                    string end = EndDatePicker.Value.ToString(GetText(44612));
                    filter = filter + joiner + GetText(54676);
                    filter = filter + GetText(410080) + start + GetText(410136) + end + GetText(179936);
                    filter += GetText(11560);
                    joiner = GetText(193876);
                }
                if (DeadlineCheckBox.Checked)
                {
                    string start = BeginDatePicker.Value.ToString(GetText(44612));
                    string end = DeadlineEndPicker.Value.ToString(GetText(44612));
                    filter = filter + joiner + GetText(54676);
                    filter = filter + GetText(410206) + start + GetText(410262) + end + GetText(179936);
                    filter += GetText(11560);
                    joiner = GetText(193876);
                }

                // FilterCondition keeps only the where-clause, without the select text, the
                // ordering or the status and keyword suffixes.
                FilterCondition = filter;
                text = text + GetText(186524) + filter + orderBy;

                // Status indexes 1 to 3 each append one fixed fragment after the ordering, and
                // index 0 or any higher index appends nothing.
                if (StatusComboBox2.SelectedIndex > 0)
                {
                    switch (StatusComboBox2.SelectedIndex)
                    {
                        case 1:
                            text += GetText(410332);
                            break;
                        case 2:
                            text += GetText(410444);
                            break;
                        case 3:
                            text += GetText(410556);
                            break;
                    }
                }
                // SearchKeyword is appended as is, after any status fragment.
                if (!string.IsNullOrEmpty(SearchKeyword))
                {
                    text = text + GetText(410668) + SearchKeyword;
                }

                DataTable dt = new DataTable();
                SQLiteCRMDbContext CRMDbContext = (SQLiteCRMDbContext)GetCachedDbContext();
                // The finally disposes the context even if the query throws. The exception then
                // reaches the outer catch before DataSource is assigned, so the grid keeps its
                // previous data.
                try
                {
                    dt = GetSqliteDatabase(CRMDbContext).ExecuteReader(text, GetText(410696), (object[])null);
                }
                finally
                {
                    if (CRMDbContext != null)
                    {
                        CRMDbContext.Dispose();
                    }
                }
                // With two or more result rows a summary row is appended: its first column is
                // blank, its label embeds the row count, and five columns hold aggregates computed
                // over the existing rows. For example, 3 rows give a label built from 3 and a grid
                // of 4 rows, while a single row gets no summary.
                if (dt != null && dt.Rows.Count > 1)
                {
                    DataRow dataRow = dt.NewRow();
                    dataRow[GetText(410728)] = string.Empty;
                    dataRow[GetText(267164)] = GetText(410748) + dt.Rows.Count.ToString() + GetText(410760);
                    dataRow[GetText(410766)] = ParseIntValue(dt.Compute(GetText(410788), ""));
                    dataRow[GetText(410820)] = ParseIntValue(dt.Compute(GetText(410844), ""));
                    dataRow[GetText(410878)] = ParseIntValue(dt.Compute(GetText(410902), ""));
                    dataRow[GetText(410936)] = ParseIntValue(dt.Compute(GetText(410960), ""));
                    dataRow[GetText(410994)] = ParseIntValue(dt.Compute(GetText(411026), ""));
                    dt.Rows.Add(dataRow);
                }
                TaskDataGrid.AutoGenerateColumns = false;
                TaskDataGrid.DataSource = dt;
                // The default ascending sort on SortColumn is applied only when no column is
                // already sorted.
                if (TaskDataGrid.SortedColumn == null)
                {
                    TaskDataGrid.Sort(SortColumn, ListSortDirection.Ascending);
                }
            }
            catch (Exception exception)
            {
                // Any failure while building, querying or binding is logged and not rethrown.
                LogException(exception);
            }
        }

        /// <summary>
        /// Toggles the left panel. Collapsing it sets the other label and image 12 and clears
        /// CurrentTaskId, and expanding it uses image 11.
        /// </summary>
        private void UpdateToolbarState()
        {
            if (!MainSplitContainer.Panel1Collapsed)
            {
                ToolbarButton.Text = GetText(411080);
                ToolbarButton.Image = IconList.Images[12];
                MainSplitContainer.Panel1Collapsed = true;
                CurrentTaskId = string.Empty;
            }
            else
            {
                ToolbarButton.Text = GetText(411068);
                ToolbarButton.Image = IconList.Images[11];
                MainSplitContainer.Panel1Collapsed = false;
            }
        }

        /// <summary>
        /// Has effect only while IsLoading is true, and then stores the id, returns paging to page
        /// 1 and reloads.
        /// </summary>
        private void SetCurrentTask(string taskId)
        {
            if (!IsLoading)
            {
                return;
            }
            CurrentTaskId = taskId;
            SetPagingPageIndex(pagingParam, 1);
            ReloadTasks();
        }

        private void OnToolbarItemClicked2(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only ToolStripButton clicks are dispatched, and other item kinds are ignored.
            if (!(e.ClickedItem is ToolStripButton))
            {
                return;
            }
            string name = e.ClickedItem.Name;
            if (name == GetText(411092))
            {
                UpdateLayout();
            }
            else if (name == GetText(9638))
            {
                EditTask();
            }
            else if (name == GetText(9658))
            {
                DeleteTask();
            }
            else if (name == GetText(269542))
            {
                OpenTaskManage();
            }
            else if (name == GetText(267806))
            {
                RunTaskManage();
            }
            else if (name == GetText(411118))
            {
                OpenTaskConfig();
            }
            else if (name == GetText(411156))
            {
                SaveTask();
            }
            else if (name == GetText(11814))
            {
                // The refresh branch rebuilds the query through LoadTasks first, then resets
                // paging and reloads, unlike the other reload paths.
                LoadTasks();
                SetPagingPageIndex(pagingParam, 1);
                ReloadTasks();
            }
            else if (name == GetText(411186))
            {
                ManageTaskTypes();
            }
        }

        private void OnTaskButtonClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripButton))
            {
                return;
            }
            // The clicked button's Name is passed straight to NavigateTo.
            NavigateTo(e.ClickedItem.Name);
        }

        private void OnActionButtonClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Name;
            // Unlike the toolbar handler, any item type is accepted here, and only a null name is
            // rejected.
            if (name == null)
            {
                return;
            }
            if (name == GetText(189192))
            {
                EditTask();
            }
            else if (name == GetText(189262))
            {
                DeleteTask();
            }
            else if (name == GetText(189334))
            {
                OpenTaskManage();
            }
            else if (name == GetText(411220))
            {
                RunTaskManage();
            }
            else if (name == GetText(189076))
            {
                // Reloads from page 1 without rebuilding the query through LoadTasks.
                SetPagingPageIndex(pagingParam, 1);
                ReloadTasks();
            }
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // Resets to page 1 so ReloadTasks starts from the first page.
            SetPagingPageIndex(pagingParam, 1);
            ReloadTasks();
        }
    }
}
