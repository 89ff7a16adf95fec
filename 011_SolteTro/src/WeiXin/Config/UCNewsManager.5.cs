/*
 * Event handlers of the news manager control keep its grids, category tree, date pickers and
 * refresh timer in step with the detail panes. Selection changes on the account grid, the detail
 * grid and the category tree each clear clientKey, set it again where they can, and then call
 * EditClientInfo. A click on a news grid cell copies that row's cell values into detailText,
 * selectedText and the labels. A click on the article grid writes the chosen key into the current
 * newsInfo and saves it. A timer counts countdown down from 30 and refreshes the config grid when
 * it reaches zero.
 */
using System;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        /// <summary>
        /// 单击图文表格单元格事件  显示所选图文的详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewsGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // All outputs are cleared first, so a header click or a row with empty cells shows
            // blanks instead of the previous item's values.
            detailText = string.Empty;
            selectedText = string.Empty;
            titleLabel2.Text = string.Empty;
            nQO3oNowTyL.Text = string.Empty;
            // A negative RowIndex means the header row was clicked, which leaves the cleared
            // values in place.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCellCollection cells = newsGrid.Rows[e.RowIndex].Cells;
            // Each column is checked for null on its own, so an empty cell skips only its own
            // field. The picture preview is not cleared above, so an empty picture cell keeps the
            // previous image.
            if (cells[LookupByIndex(839856)].Value != null)
            {
                detailText = cells[LookupByIndex(839856)].Value.ToString();
            }
            if (cells[LookupByIndex(839876)].Value != null)
            {
                LoadNews(cells[LookupByIndex(839876)].Value.ToString());
            }
            if (cells[LookupByIndex(839898)].Value != null)
            {
                picturePreview.ImageLocation = cells[LookupByIndex(839898)].Value.ToString();
            }
            if (cells[LookupByIndex(839922)].Value != null)
            {
                selectedText = cells[LookupByIndex(839922)].Value.ToString();
            }
            if (cells[LookupByIndex(839946)].Value != null)
            {
                titleLabel2.Text = cells[LookupByIndex(839946)].Value.ToString();
            }
            // Returning early on null here has the same effect as the guarded assignments above.
            if (cells[LookupByIndex(839974)].Value == null)
            {
                return;
            }
            nQO3oNowTyL.Text = cells[LookupByIndex(839974)].Value.ToString();
        }

        /// <summary>
        /// 公众号表格选择行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAccountGridSelectionChanged(object sender, EventArgs e)
        {
            clientKey = string.Empty;
            if (accountGrid.SelectedRows != null && accountGrid.SelectedRows.Count > 0)
            {
                // Only the first selected row supplies the key. With no selection, clientKey stays
                // empty when EditClientInfo runs.
                clientKey = accountGrid.SelectedRows[0].Cells[LookupByIndex(555326)].Value.ToString();
            }
            EditClientInfo();
        }

        /// <summary>
        /// 明细表格选择行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetailGridSelectionChanged(object sender, EventArgs e)
        {
            clientKey = string.Empty;
            if (detailGrid.SelectedRows != null && detailGrid.SelectedRows.Count > 0)
            {
                clientKey = detailGrid.SelectedRows[0].Cells[LookupByIndex(840000)].Value.ToString();
            }
            EditClientInfo();
        }

        /// <summary>
        /// 分类树选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCategoryTreeSelectionChanged(object sender, EventArgs e)
        {
            clientKey = string.Empty;
            // The node's Tag string is mapped to a client key through rowKeys. A tag with no entry
            // leaves clientKey empty, and EditClientInfo still runs.
            if (categoryTree.SelectedNode != null && !string.IsNullOrEmpty(categoryTree.SelectedNode.Tag.ToString()))
            {
                string key = categoryTree.SelectedNode.Tag.ToString();
                if (rowKeys.ContainsKey(key))
                {
                    clientKey = rowKeys[key];
                }
            }
            EditClientInfo();
        }

        /// <summary>
        /// 查询时间改变事件  结束时间不能早于开始时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDateRangeChanged(object sender, EventArgs e)
        {
            // Only the end date is moved. If the start is set after the end, the end is pulled up
            // to the start, so the range is never reversed.
            if (endDatePicker.Value < startDatePicker.Value)
            {
                endDatePicker.Value = startDatePicker.Value;
            }
        }

        /// <summary>
        /// 分类树选中节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCategoryTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            // Selecting a node also checks it, and BuildTreeNodes is called on that node with 0
            // before the node is expanded.
            e.Node.Checked = true;
            BuildTreeNodes(e.Node, 0);
            e.Node.Expand();
        }

        /// <summary>
        /// 切换公众号事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClientComboChanged(object sender, EventArgs e)
        {
            // The as cast gives null when the selected item is not a WeiXinClientInFo, and the
            // category tree is rebuilt either way.
            currentClient = clientComboBox.SelectedItem as WeiXinClientInFo;
            BuildCategoryTree();
        }

        /// <summary>
        /// 查询单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            StartSaveWork();
        }

        /// <summary>
        /// 切换选项卡事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainTabChanged(object sender, EventArgs e)
        {
            // Tab index 3, and any index other than those listed, has no case, so switching to it
            // loads nothing.
            switch (mainTabControl.SelectedIndex)
            {
                case 0:
                    fnI3haNF0xh();
                    BuildCategoryTree();
                    break;
                case 1:
                    RefreshPage();
                    break;
                case 2:
                    StartSaveWork();
                    break;
                case 4:
                    LoadRedPackets();
                    break;
            }
        }

        /// <summary>
        /// 自动刷新倒计时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCountdownTick(object sender, EventArgs e)
        {
            // Starting from 30, thirty ticks bring countdown to 0 and the next tick resets it and
            // refreshes, so one refresh runs every 31 ticks.
            if (countdown <= 0)
            {
                countdown = 30;
                RefreshConfigGrid(this);
            }
            else
            {
                countdown--;
            }
            // The button shows the remaining count followed by a looked-up suffix.
            refreshButton.Text = countdown.ToString() + LookupByIndex(836306);
        }

        /// <summary>
        /// 控制自动刷新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAutoRefreshToggled(object sender, EventArgs e)
        {
            // While auto refresh is on, the button is disabled and shows the countdown. Turning it
            // off stops the timer, sets a fixed looked-up text and enables the button again.
            if (autoRefreshCheckBox.Checked)
            {
                countdown = 30;
                refreshTimer.Start();
                refreshButton.Text = countdown.ToString() + LookupByIndex(836306);
                refreshButton.Enabled = false;
            }
            else
            {
                refreshTimer.Stop();
                refreshButton.Text = LookupByIndex(10106);
                refreshButton.Enabled = true;
            }
        }

        /// <summary>
        /// 重新加载单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReloadClick(object sender, EventArgs e)
        {
            RefreshPage();
        }

        /// <summary>
        /// 单击文章表格单元格事件  将选中的条目关联到当前图文并保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnArticleGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCellCollection cells = articleGrid.Rows[e.RowIndex].Cells;
            // Column 0 holds the row's key. It is stored in keyword even when the click is on
            // another column.
            if (cells[0].Value == null)
            {
                return;
            }
            keyword = cells[0].Value.ToString();
            // Only a click in column 1, with a current newsInfo and a non-null cell, goes on to
            // change the link.
            if (newsInfo == null || e.ColumnIndex != 1 || cells[1].Value == null)
            {
                return;
            }
            // Clicking the entry that is already linked does nothing, so no redundant save
            // happens.
            if (Equals(GetNewsRedPacketId(newsInfo), keyword))
            {
                return;
            }
            // Column 1 acts as a single choice: every row is unchecked before the clicked one is
            // checked. The key is then written to newsInfo and SaveNews is called.
            foreach (DataGridViewRow row in articleGrid.Rows)
            {
                row.Cells[1].Value = false;
            }
            cells[1].Value = true;
            SetNewsRedPacketId(newsInfo, keyword);
            SaveNews();
        }

        /// <summary>
        /// 当前图文改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewsSelectionUpdated(object sender, EventArgs e)
        {
            // Without a current newsInfo, the red packet view is left as it is.
            if (newsInfo == null)
            {
                return;
            }
            ShowRedPacketView();
        }
    }
}
