/*
 * Colors the task grid and opens the task-handling form for this advanced-management control, and
 * switches its filter modes. FormatGridRows sets each row's colors from a status column and shades
 * two day-count columns by fixed thresholds. OpenTaskConfig and SaveTask both open DoTaskManage:
 * the first as a shared modeless window if the current user has matching configs, the second as a
 * modal dialog given a condition built from taskCode, CurrentTaskId and SearchKeyword. The two
 * mode methods clear both messageText and filterText, set one of them, reset paging to page 1 and
 * reload through LoadTaskData.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using WeiXin.Models;
using Newtonsoft.Json;
using CRM.Manage.DataManage;
using System.Runtime.CompilerServices;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 【高级管理】流程列表
    /// </summary>
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        #region 2、Web界面操作

        /// <summary>
        /// Walks every grid row, setting the whole row's colors from the status text in column 10,
        /// then overriding the colors of cells 2 and 3 by their numeric day values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
        /// 修改颜色
        /// </summary>
        private void FormatGridRows()
        {
            foreach (DataGridViewRow row in taskGrid.Rows)
            {
                // Convert.ToString turns a null cell into an empty string, so rows without a
                // status skip the switch and keep their current colors.
                string statusflag = Convert.ToString(row.Cells[10].Value);
                if (!string.IsNullOrEmpty(statusflag))
                {
                    // The match is on exact text, so "10" gives green but " 10" or "10.0" falls to
                    // the white default.
                    switch (statusflag)
                    {
                        case "10":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                            break;
                        case "3":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                            break;
                        case "5":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                            break;
                        default:
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                            break;
                    }

                }
                // Thresholds are strict: 12 gives cyan, 5 gives blue, 2 gives orange, and 0 or a
                // negative value leaves the cell style untouched, so the row colors show through.
                if (row.Cells[2].Value != null && !string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                {
                    try
                    {
                        double prealertDay = Convert.ToDouble(row.Cells[2].Value.ToString());
                        if (prealertDay > 10)
                        {
                            row.Cells[2].Style.BackColor = System.Drawing.Color.Cyan;
                            row.Cells[2].Style.ForeColor = System.Drawing.Color.Black;
                        }
                        else if (prealertDay > 3)
                        {
                            row.Cells[2].Style.BackColor = System.Drawing.Color.Blue;
                            row.Cells[2].Style.ForeColor = System.Drawing.Color.White;
                        }
                        else if (prealertDay > 0)
                        {
                            row.Cells[2].Style.BackColor = System.Drawing.Color.Orange;
                            row.Cells[2].Style.ForeColor = System.Drawing.Color.White;
                        }
                    }
                    catch
                    {
                    }
                }
                // Column 3 uses the same thresholds as column 2, e.g. 4 gives blue.
                if (row.Cells[3].Value != null && !string.IsNullOrEmpty(row.Cells[3].Value.ToString()))
                {
                    try
                    {
                        double vicinityDays = Convert.ToDouble(row.Cells[3].Value.ToString());
                        if (vicinityDays > 10)
                        {
                            row.Cells[3].Style.BackColor = System.Drawing.Color.Cyan;
                            row.Cells[3].Style.ForeColor = System.Drawing.Color.Black;
                        }
                        else if (vicinityDays > 3)
                        {
                            row.Cells[3].Style.BackColor = System.Drawing.Color.Blue;
                            row.Cells[3].Style.ForeColor = System.Drawing.Color.White;
                        }
                        else if (vicinityDays > 0)
                        {
                            row.Cells[3].Style.BackColor = System.Drawing.Color.Orange;
                            row.Cells[3].Style.ForeColor = System.Drawing.Color.White;
                        }
                    }
                    catch
                    {
                    }

                }
            }
        }

        /// <summary>
        /// Opens DoTaskManage only when the current user has at least one config with MasterState
        /// 0; any exception is swallowed, so a failure shows no message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenTaskConfig()
        {
            try
            {
                int totalCount = 0;
                string strWhere = " UserId='" + GetCurrentUserId() + "'";
                strWhere = strWhere + " and MasterState=0 ";
                using (SQLiteCRMDbContext db = new SQLiteCRMDbContext())
                {
                    // The count is taken inside the using block, so the database context is
                    // disposed before any form is shown.
                    totalCount = GetTaskConfigCount(db.TaskConfigModel, strWhere);
                }
                if (totalCount > 0)
                {
                    DoTaskManage doTask = null;
                    // Takes the first open DoTaskManage found, so repeated calls bring up the same
                    // window instead of stacking new ones.
                    for (var i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i] is DoTaskManage)
                        {
                            doTask = Application.OpenForms[i] as DoTaskManage;
                            break;
                        }
                    }
                    if (doTask == null) doTask = new DoTaskManage();
                    doTask.Show();
                }
                else
                {
                    // Zero matches gives only a warning and opens no form.
                    MessageShowSimpleWarn("未查询到匹配的数据！");
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// ComposeTaskReport runs first, then the condition starts from taskCode and is extended on
		/// both sides before the modal dialog opens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTask()
        {
            ComposeTaskReport();
            string strWhere = taskCode;
            if (!string.IsNullOrEmpty(CurrentTaskId))
                strWhere = " Id='" + CurrentTaskId.Replace("'", "''") + "' " + strWhere;
            if (!string.IsNullOrEmpty(SearchKeyword))
                strWhere = strWhere + " and Code='" + SearchKeyword.Replace("'", "''") + "'";

            DoTaskManage doTask = new DoTaskManage(strWhere, true);
            doTask.ShowDialog();
        }

        #endregion

        #region 3、其它事件

		/// <summary>
		/// Mode 0 sets messageText "0" and checks editButton, 3 sets "3" with addButton2, 10 sets
		/// "1" with queryButton, and any other value leaves no button checked and messageText
		/// empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
        /// 切换工具栏状态
        /// </summary>
        /// <param name="roll"></param>
        private void UpdateToolbarState(int roll)
        {
            editButton.Checked = false;
            addButton2.Checked = false;
            queryButton.Checked = false;
            // Both mode methods clear messageText and filterText, so after either call at most one
            // of the two holds a value.
            messageText = string.Empty;
            refreshButton.Checked = false;
            exportButton.Checked = false;
            deleteButton.Checked = false;
            filterText = string.Empty;
            if (roll == 0)
            {
                messageText = "0";
                editButton.Checked = true;
            }
            else if (roll == 3)
            {
                messageText = "3";
                addButton2.Checked = true;
            }
            else if (roll == 10)
            {
                messageText = "1";
                queryButton.Checked = true;
            }
            else
            {
                messageText = string.Empty;
            }
            // Paging goes back to page 1 before the reload, so a new mode always starts on the
            // first page.
            pagingParam.PageIndex = 1;
            LoadTaskData();
        }

		/// <summary>
		/// Mirrors UpdateToolbarState but writes filterText and checks the other three buttons: 0
		/// selects refreshButton, 3 exportButton, 10 deleteButton with the value "1".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
        /// 按模式切换按钮状态
        /// </summary>
        /// <param name="roll"></param>
        private void UpdateButtonsForMode(int roll)
        {
            editButton.Checked = false;
            addButton2.Checked = false;
            queryButton.Checked = false;
            messageText = string.Empty;
            refreshButton.Checked = false;
            exportButton.Checked = false;
            deleteButton.Checked = false;
            filterText = string.Empty;
            if (roll == 0)
            {
                filterText = "0";
                refreshButton.Checked = true;
            }
            else if (roll == 3)
            {
                filterText = "3";
                exportButton.Checked = true;
                LoadTaskData();
            }
            else if (roll == 10)
            {
                filterText = "1";
                deleteButton.Checked = true;
                LoadTaskData();
            }
            else
            {
                filterText = "";
            }
            // As in UpdateToolbarState, the page index is reset before the final reload.
            pagingParam.PageIndex = 1;
            LoadTaskData();
        }

        #endregion
    }
}
