





/*
 * Handles the toolbar, pager, page box and task grid events of this control, turning each click or
 * key into a state update or a data reload. Toolbar buttons and sorted grid columns are looked up
 * by name in shared tables that are built on first use. Every LoadData call here comes right after
 * pagingParam.PageIndex is set, so each reload starts from a chosen page. Grid clicks and bindings
 * instead pass the first cell of a row to UpdateButtons.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using WeiXin.Models;
namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
		private void OnToolbarItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripButton toolStripButton = e.ClickedItem as ToolStripButton;
            if (toolStripButton == null)
            {
                return;
            }
            string text = toolStripButton.Name.ToString();
            // The name-to-index table is built once, on the first click, and kept in a shared
            // static field for later clicks. Names not in the table fall through and do nothing.
            if (LookupTables.NameIdTable036 == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
                dictionary.Add("cssl-id1", 0);
                dictionary.Add("cssl-id2", 1);
                dictionary.Add("cssl-id3", 2);
                dictionary.Add("cssl-id4", 3);
                dictionary.Add("btn_select_today", 4);
                dictionary.Add("btn_select_yester_day", 5);
                dictionary.Add("btn_select_week", 6);
                dictionary.Add("btn_select_last_week", 7);
                dictionary.Add("btn_month", 8);
                LookupTables.NameIdTable036 = dictionary;
            }
            int num;
            if (LookupTables.NameIdTable036.TryGetValue(text, out num))
            {
                switch (num)
                {
                    // The four cssl-id buttons and the four date buttons pass the same values, -1,
                    // 0, 3 and 10, in the same order, but to different methods.
                    case 0:
                        {
                            this.UpdateToolbarState(-1);
                            return;
                        }
                    case 1:
                        {
                            this.UpdateToolbarState(0);
                            return;
                        }
                    case 2:
                        {
                            this.UpdateToolbarState(3);
                            return;
                        }
                    case 3:
                        {
                            this.UpdateToolbarState(10);
                            return;
                        }
                    case 4:
                        {
                            this.UpdateButtonsForMode(-1);
                            return;
                        }
                    case 5:
                        {
                            this.UpdateButtonsForMode(0);
                            return;
                        }
                    case 6:
                        {
                            this.UpdateButtonsForMode(3);
                            return;
                        }
                    case 7:
                        {
                            this.UpdateButtonsForMode(10);
                            return;
                        }
                    // btn_month is the only entry that uses the parameterless UpdateToolbarState
                    // overload.
                    case 8:
                        {
                            this.UpdateToolbarState();
                            return;
                        }
                }
            }
        }

		private void OnPagerButtonClick(object sender, EventArgs e)
		{
			if (!(sender is Button))
			{
				return;
			}
			Button button = sender as Button;
			// Clicking the button that already carries the marker icon is ignored, so no reload
			// happens.
			if (button.Equals(this.IconButton))
			{
				return;
			}
			// The marker image moves from the previous button to this one, and IconButton
			// remembers it for the next click. IconButton is null before the first click, which is
			// why it is checked.
			button.Image = this.IconList.Images[0];
			if (this.IconButton != null)
			{
				this.IconButton.Image = null;
			}
			this.IconButton = button;
			// A new selection always starts again from the first page.
			this.pagingParam.PageIndex = 1;
			this.LoadData();
		}

		private void OnPagerStateChanged(object sender, EventArgs e)
		{
			if (!(sender is Button))
			{
				return;
			}
			string text = (sender as Button).Name.ToString();
			if (text == null)
			{
				return;
			}
			// Only btn_reset and btn_query act; any other button name is ignored.
			if (text == "btn_reset")
			{
				this.ResetSearchFields();
			}
			else if (text == "btn_query")
			{
				this.pagingParam.PageIndex = 1;
				this.LoadData();
			}
		}

		private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				if (string.IsNullOrEmpty(this.pageInput.Text.Trim()))
				{
					return;
				}
				// Text that is not an integer makes int.Parse throw, and the empty catch drops the
				// error, so the keystroke does nothing. For example, with PageTotal 5, typing 7 is
				// ignored, while typing 3 sets PageIndex to 3 and reloads.
				try
				{
					int num = int.Parse(this.pageInput.Text.Trim());
					bool flag2 = num > this.pagingParam.PageTotal;
					if (!flag2)
					{
						this.pagingParam.PageIndex = num;
						this.LoadData();
					}
				}
				catch
				{
				}
			}
		}

		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
            string isText;
            // Header clicks have RowIndex -1 and are skipped. Rows whose first cell is empty are
            // skipped as well.
            bool flag = e.RowIndex < 0;
            if (!flag)
            {
                if (taskGrid.Rows[e.RowIndex].Cells[0].Value == null)
                {
                    return;
                }
                
                isText = taskGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
                this.UpdateButtons(isText);
            }
		}

		private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The row index is not checked, so any cell double-click goes straight to
			// OpenTaskManage.
			this.OpenTaskManage();
		}

		private void OnGridDataBindingComplete(object sender, EventArgs e)
		{
            string text;
            bool flag = sender == null || !(sender is DataGridView);
            if (flag)
            {
                return;
            }
            // If no row is selected after binding, the buttons keep their current state. Otherwise
            // the first selected row's first cell drives UpdateButtons, just as a cell click does.
            if (taskGrid.SelectedRows.Count <= 0)
            {
                return;
            }
            text = taskGrid.SelectedRows[0].Cells[0].Value.ToString();
            this.UpdateButtons(text);
		}

		private void LoadTaskInfo(object sender, EventArgs e)
        {
            try
            {
                string text = this.taskGrid.SortedColumn.DataPropertyName;
                if (text != null)
                {
                    // This column-name table is built once and shared, like the toolbar table. The
                    // dataSource_ALL column returns early without a reload, and dataSource_qrzx2
                    // and dataSource_khhf map to the same label.
                    if (LookupTables.NameIdTable037 == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
                        dictionary.Add("dataSource_ALL", 0);
                        dictionary.Add("dataSource_zx", 1);
                        dictionary.Add("dataSource_qrzx", 2);
                        dictionary.Add("dataSource_qrzx2", 3);
                        dictionary.Add("dataSource_khhf", 4);
                        dictionary.Add("dataSource_khhf2", 5);
                        LookupTables.NameIdTable037 = dictionary;
                    }
                    int num;
                    if (LookupTables.NameIdTable037.TryGetValue(text, out num))
                    {
                        switch (num)
                        {
                            case 0:
                                {
                                    return;
                                }
                            case 1:
                                {
                                    text = "未分配";
                                    break;
                                }
                            case 2:
                                {
                                    text = "未确认去重";
                                    break;
                                }
                            case 3:
                            case 4:
                                {
                                    text = "未确认未去重";
                                    break;
                                }
                            case 5:
                                {
                                    text = "回访超时";
                                    break;
                                }
                        }
                    }
                }
                // Columns that are not in the table keep their DataPropertyName as the keyword.
                // Repeating the same keyword switches the suffix between an empty urlParam and
                // urlParam=1. For example, sorting dataSource_zx three times gives its label
                // followed by &urlParam=, then &urlParam=1, then &urlParam= again.
                if (this.SearchKeyword != text + "&urlParam=")
                {
                    this.SearchKeyword = text + "&urlParam=";
                }
                else
                {
                    this.SearchKeyword = text + "&urlParam=1";
                }
                this.pagingParam.PageIndex = 1;
                this.LoadData();
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

		private void OnPagerKeyDown(object sender, KeyEventArgs e)
		{
			// Left goes to the previous page only when nextPageButton is enabled. Right goes to
			// the next page only when nextButton is enabled. Any other key is ignored.
			bool flag = e.KeyCode == Keys.Left;
			if (!flag)
			{
				bool flag2 = e.KeyCode == Keys.Right;
				if (flag2 && this.nextButton.Enabled)
				{
					this.NavigateTo("next");
				}
			}
			else if (this.nextPageButton.Enabled)
			{
				this.NavigateTo("previous");
			}
		}}
}
