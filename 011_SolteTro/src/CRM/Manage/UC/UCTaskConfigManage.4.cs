/*
 * Loads the task-configuration page on a background worker and handles the page's UI events. The
 * worker waits for a start flag or a timeout. It then counts matching rows, sets the paging
 * totals, fetches one page and rebuilds the row numbers and an id lookup. The toolbar, grid,
 * search-box and button handlers mostly change the filter, sort order or page index and then call
 * RefreshEditView. The worker reads ResultText, LastRemark and the paging parameters, so callers
 * set these before it runs.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
	public partial class UCTaskConfigManage : UCEditBase
	{
		/// <summary>
		/// Runs as a BackgroundWorker DoWork handler. It only assigns fields and touches no
		/// controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DoDeferredInitWorker(object s, DoWorkEventArgs evt)
		{
			try
			{
				// Polls once per second for up to SelectedPageSize seconds. For example, a value
				// of 5 gives at most about five one-second sleeps before loading goes ahead
				// anyway.
				if (!AutoCheckStarted)
				{
					DateTime t = DateTime.Now.AddSeconds(SelectedPageSize);
					while (!AutoCheckStarted && t >= DateTime.Now)
					{
						System.Threading.Thread.Sleep(1000);
					}
				}
				// Clears the flag so the next run waits again.
				AutoCheckStarted = false;
				List<TaskConfig> list = new List<TaskConfig>();
				string text = ResultText;
				using (SQLiteCRMDbContext sQLiteCRMDbContext = new SQLiteCRMDbContext())
				{
					// The row count uses the filter text before any sort clause is appended. The
					// page total is then derived from that count and the page size.
					SetPagingRowTotal(PagingTools.PagingParam, GetTaskConfigCount(sQLiteCRMDbContext.TaskConfigModel, text));
					SetPagingPageTotal(PagingTools.PagingParam, CalculatePageTotal(sQLiteCRMDbContext, GetPagingPageSize(PagingTools.PagingParam), GetPagingRowTotal(PagingTools.PagingParam)));
					// With no LastRemark a default fragment is appended. Otherwise the sort clause
					// built by OnPageLoad is used.
					if (string.IsNullOrEmpty(LastRemark))
					{
						text += GetOptionByIndex(528118);
					}
					else
					{
						text = text + GetOptionByIndex(11734) + LastRemark;
					}
					// Page indexes are 1-based in the paging parameters, so one is subtracted
					// before querying.
					list = sQLiteCRMDbContext.TaskConfigModel.Get(text, GetPagingPageIndex(PagingTools.PagingParam) - 1, GetPagingPageSize(PagingTools.PagingParam));
					if (IsAdministrator())
					{
						// For administrators, every row matching BuiltText is loaded, with the row
						// total used as the limit.
						allTasks = sQLiteCRMDbContext.TaskConfigModel.Get(BuiltText, 0, GetPagingRowTotal(PagingTools.PagingParam));
						PageNumber = allTasks.Count;
					}
				}
				// The list is only replaced when its count differs. A same-sized result leaves
				// TaskConfigs untouched and sets IsDataLoaded to false. Numbering continues across
				// pages: with page size 20 on page 3, rowOffset starts at 40 and the first row
				// gets 41.
				if (TaskConfigs == null || list.Count != TaskConfigs.Count)
				{
					rowOffset = GetPagingPageSize(PagingTools.PagingParam) * (GetPagingPageIndex(PagingTools.PagingParam) - 1);
					IsDataLoaded = true;
					TaskConfigs = list;
					taskById = new Dictionary<string, TaskConfig>();
					foreach (TaskConfig current in TaskConfigs)
					{
						rowOffset++;
						SetTaskConfigRowIndex(current, rowOffset);
						// When ids are duplicated, the first row keeps the lookup entry.
						if (!taskById.ContainsKey((string)GetTaskConfigId(current)))
						{
							taskById.Add((string)GetTaskConfigId(current), current);
						}
					}
				}
				else
				{
					IsDataLoaded = false;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so fields set before the failure keep their
				// new values.
				LogException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnToolbarItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Item names are trimmed before matching, and unknown names do nothing.
			switch (e.ClickedItem.Name.Trim())
			{
				case "Query_Menu1":
					MarkOverdueTasks();
					return;
				case "Query_Menu2":
					ApplyQueryFilter(0);
					return;
				case "Query_Menu3":
					ApplyQueryFilter(1);
					return;
				case "Query_Menu4":
					ApplyQueryFilter(2);
					return;
				case "Query_Menu5":
					ApplyQueryFilter(3);
					return;
				case "Query_Menu6":
					StartAutoCheck();
					return;
				case "Query_Menu7":
					ApplyTaskChanges();
					return;
				case "Query_toPrint":
					EditTaskConfig();
					return;
				case "Query_dabaohao":
					UpdateCheckControls();
					return;
				case "Query_menu8":
					UpdateTaskCheckButton();
					return;
				case "Query_menu6_1":
					// Nulling TaskConfigs makes the worker's count comparison accept the next list
					// even if its size is unchanged.
					TaskConfigs = null;
					RefreshEditView(this);
					return;
				case "add":
					OpenTaskDoTypeManage();
					return;
				case "androidprint":
					ResetTaskGrid();
					return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// Rows whose first cell is empty are ignored.
				if (TaskGrid.Rows[e.RowIndex].Cells[0].Value == null)
				{
					return;
				}
				string txt = TaskGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
				SelectTaskByName(txt);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			string text = TaskGrid.Rows[e.RowIndex].Cells[GetOptionByIndex(528092)].Value.ToString();
			// ApplyTaskChanges runs unless IsNotEqual reports a difference between the cell text
			// and GetUserId.
			if (text == null || !IsNotEqual(text, GetUserId()))
			{
				ApplyTaskChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridViewRow dataGridViewRow = TaskGrid.Rows[e.RowIndex];
			string text = TaskGrid.Columns[e.ColumnIndex].Name;
			// Only one named column is recoloured.
			if (text != GetOptionByIndex(267126))
			{
				return;
			}
			DataGridViewCell dataGridViewCell = dataGridViewRow.Cells[GetOptionByIndex(267126)];
			if (string.IsNullOrEmpty(Convert.ToString(dataGridViewCell.Value)))
			{
				return;
			}
			try
			{
				DateTime now = DateTime.Now;
				DateTime time = ToDateValue(dataGridViewCell.Value);
				// Times more than an hour in the past are blue, times up to an hour ahead are
				// green, and later times are cyan. With now at 10:00, 08:30 is blue, 10:45 is
				// green and 12:00 is cyan.
				if (time <= now.AddHours(-1.0))
				{
					dataGridViewCell.Style.BackColor = Color.Blue;
					dataGridViewCell.Style.ForeColor = Color.White;
				}
				else if (time <= now.AddHours(1.0))
				{
					dataGridViewCell.Style.BackColor = Color.Green;
					dataGridViewCell.Style.ForeColor = Color.White;
				}
				else
				{
					dataGridViewCell.Style.BackColor = Color.Cyan;
					dataGridViewCell.Style.ForeColor = Color.Black;
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPageLoad(object sender, EventArgs e)
		{
			try
			{
				// Some column names are mapped to other sort fields, and one column returns
				// without sorting.
				string text = TaskGrid.SortedColumn.DataPropertyName;
				if (text == GetOptionByIndex(192516))
				{
					return;
				}
				if (text == GetOptionByIndex(193278))
				{
					text = GetOptionByIndex(9262);
				}
				else if (text == GetOptionByIndex(268726))
				{
					text = GetOptionByIndex(268778);
				}
				else if (text == GetOptionByIndex(268752))
				{
					text = GetOptionByIndex(268884);
				}
				else if (text == GetOptionByIndex(530204))
				{
					text = GetOptionByIndex(530234);
				}
				else if (text == GetOptionByIndex(185054))
				{
					text = GetOptionByIndex(269022);
				}
				// Choosing the same field again switches between the two suffixes, so each repeat
				// toggles the direction.
				if (LastRemark == text + GetOptionByIndex(197372))
				{
					LastRemark = text + GetOptionByIndex(197386);
				}
				else
				{
					LastRemark = text + GetOptionByIndex(197372);
				}
				RefreshEditView(this);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSearchKeyDown(object sender, KeyEventArgs e)
		{
			// Only Enter triggers a reload.
			if (e.KeyCode == Keys.Return)
			{
				RefreshEditView(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnToolButtonClick(object sender, EventArgs e)
		{
			bool flag = sender is Button;
			if (!flag)
			{
				return;
			}
			string text = ((Button)sender).Name;
			// One button resets the filters, and the other returns to page 1 and refreshes. Other
			// buttons are ignored.
			if (!(text == GetOptionByIndex(188822)))
			{
				if (text == GetOptionByIndex(188892))
				{
					SetPagingPageIndex(PagingTools.PagingParam, 1);
					RefreshEditView(this);
				}
			}
			else
			{
				ResetFilters();
			}
		}
	}
}
