/*
 * Event handlers for a client list control: toolbar, pager, sort buttons, keyboard and grid
 * clicks. Toolbar and pager handlers act only on ToolStripButton items and pick an action by
 * comparing the item's Name with strings from GetResourceString. Actions that change the query
 * (search, page jump, a new keyword) set paging.PageIndex first and then call ResetState, so the
 * reload reads the new page. RebuildPanels disposes and clears the shared f2NF8WARowr list of
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Models;
using NPOI.HSSF.Record;
using System.Web;
namespace CRM.Manage.UC
{
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {
        private void RebuildPanels()
        {
            // Returns at once when the list is null or empty, so ClientPanel keeps its controls in
            // that case.
            if (f2NF8WARowr == null || f2NF8WARowr.Count <= 0) return;

            // The panels are removed from ClientPanel before they are disposed, so the container
            // never holds disposed controls.
            ClientPanel.Controls.Clear();

            foreach (var ucPanel in f2NF8WARowr)
            {
                ucPanel.Dispose();
            }

            f2NF8WARowr.Clear();

            // A new empty list replaces the cleared one, so later code adds panels to a fresh
            // collection.
            f2NF8WARowr = new List<UCClientInFoPanel>();
        }

        private void SearchByKeyword(string keyword)
        {
            if (!IsBusy) return;

            // SearchText and a reset to page 1 must both be set before ResetState, so the reload
            // starts at the first page of the new keyword's results.
            this.UseWaitCursor = false;
            SearchText = keyword;
            paging.PageIndex = 1;

            ResetState();
        }

        private void OnPagerItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Other kinds of ToolStrip item, such as separators or labels, are ignored here. The
            // button's Name goes straight to HandleNavigation.
            if (!(e.ClickedItem is ToolStripButton)) return;

            HandleNavigation((string)e.ClickedItem.Name);
        }

        private void OnToolbarMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripButton)) return;

            string name = e.ClickedItem.Name.ToString();
            if (name == null) return;

            // Each branch compares the clicked button's Name with a resource string. Only the
            // first match runs, and a name that matches none does nothing.
            if (name == (string)GetResourceString(411092))
            {
                Si3FXv2xeel();
            }
            else if (name == (string)GetResourceString(9638))
            {
                OpenClientEditor();
            }
            else if (name == (string)GetResourceString(11814))
            {
                // The grid is refreshed, and the page index goes back to 1 before ResetState
                // reloads.
                RefreshClientGrid();
                paging.PageIndex = 1;
                ResetState();
            }
            else if (name == (string)GetResourceString(532430))
            {
                LoadClientInFoPage();
            }
            else if (name == (string)GetResourceString(532722))
            {
                FindQuickSelectItem();
            }
            else if (name == (string)GetResourceString(532624))
            {
                LoadCategories();
            }
            else if (name == (string)GetResourceString(532536))
            {
                LoadSources();
            }
        }

        private void OnToolbarTagClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripButton)) return;

            string name = e.ClickedItem.Name.ToString();
            if (name == null) return;

            // Works the same way as OnToolbarMenuClicked, but for a second set of buttons. Here
            // the matched actions update panel visibility and toolbar state, or rebuild the
            // panels.
            if (name == (string)GetResourceString(533242))
            {
                RefreshPanelVisibility();
            }
            else if (name == (string)GetResourceString(419182))
            {
                ApplyHideState();
            }
            else if (name == (string)GetResourceString(533328))
            {
                UpdateToolbarState();
            }
            else if (name == (string)GetResourceString(533430))
            {
                RebuildPanels();
            }
            else if (name == (string)GetResourceString(411366))
            {
                UpdateToolbarState2();
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Only Button senders are forwarded to SelectButton.
            if (!(sender is Button)) return;

            var btn = sender as Button;
            SelectButton(btn);
        }

        /// <summary>
        /// 排序
        /// </summary>
        private void OnSortButtonClick(object sender, EventArgs e)
        {
            if (!(sender is Button)) return;

            var btn = sender as Button;

            // The button's Tag must be a FieldOrderBy. Buttons without one are ignored, so only
            // sort buttons react.
            if (btn.Tag == null || !(btn.Tag is FieldOrderBy))
                return;

            var orderBy = btn.Tag as FieldOrderBy;

            // Each click moves the sort state one step through the cycle Default, ASC, DESC and
            // back to Default. The value is stored in the Tag object, so it lasts between clicks.
            switch (orderBy.OrderByType)
            {
                case OrderByType.Default:
                    orderBy.OrderByType = OrderByType.ASC;
                    break;
                case OrderByType.ASC:
                    orderBy.OrderByType = OrderByType.DESC;
                    break;
                case OrderByType.DESC:
                    orderBy.OrderByType = OrderByType.Default;
                    break;
            }

            // The image index is the enum's integer value plus 8, so each sort state shows its own
            // image. This depends on the image list holding those images at that offset.
            btn.ImageIndex = (int)orderBy.OrderByType + 8;
        }

        private void OnPageNumberKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;

            // Blank input is ignored, and nothing happens until Enter is pressed.
            if (string.IsNullOrEmpty(PageNumberBox.Text.Trim())) return;

            try
            {
                // If the text is not a valid int, int.Parse throws and the catch swallows it, so
                // the current page stays.
                int index = int.Parse(PageNumberBox.Text.Trim());

                // A number above PageTotal is rejected. Numbers at or below zero are not checked
                // here.
                if (index > paging.PageTotal) return;

                paging.PageIndex = index;
                ResetState();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 根据条件搜索
        /// </summary>
        private void OnSearchClick(object sender, EventArgs e)
        {
            paging.PageIndex = 1;
            ResetState();
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            RefreshClientGrid();
        }

        private void OnScrollKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (!PrevButton.Enabled) return;

                // Left and Right send HandleNavigation the same names the pager buttons use. They
                // do this only while PrevButton or NextButton is enabled, so keys cannot go past
                // the first or last page.
                HandleNavigation((string)GetResourceString(10752));
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!NextButton.Enabled) return;

                HandleNavigation((string)GetResourceString(10982));
            }
            else if (e.KeyCode == Keys.Up)
            {
                var scroll = ClientPanel.VerticalScroll;

                if (scroll.Maximum <= scroll.Value + ClientPanel.VerticalScrollValue)
                    scroll.Value = scroll.Maximum;
                else
                    scroll.Value = scroll.Value + ClientPanel.VerticalScrollValue;
            }
            else if (e.KeyCode == Keys.Down)
            {
                var scroll = ClientPanel.VerticalScroll;

                if (scroll.Value <= ClientPanel.VerticalScrollValue)
                    scroll.Value = 0;
                else
                    scroll.Value = scroll.Value - ClientPanel.VerticalScrollValue;
            }
        }

        private void OnNavigationKeyDown(object sender, KeyEventArgs e)
        {
            // Handles only Left and Right, like OnScrollKeyDown, but with no vertical scrolling.
            if (e.KeyCode == Keys.Left)
            {
                if (!PrevButton.Enabled) return;

                HandleNavigation((string)GetResourceString(10752));
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!NextButton.Enabled) return;

                HandleNavigation((string)GetResourceString(10982));
            }
        }

        private void OnClientGridClick(object sender, EventArgs e)
        {
            if (sender == null || !(sender is DataGridView)) return;

            if (clientGrid.SelectedRows.Count <= 0) return;

            // The first cell of the first selected row becomes the keyword that SearchByKeyword
            // searches for.
            string keyword = clientGrid.SelectedRows[0].Cells[0].Value.ToString();

            SearchByKeyword(keyword);
        }
    }
}
