/*
 * Event handlers for a client grid on an editing control. They open the edit panel, pass the
 * chosen row's key to SelectClient, record the clicked cell for a context menu, change the sort
 * and paging, color one column, and restore the toolbars when a background worker finishes.
 * Sorting and pressing Enter both reset the pager to page 1 and then call RefreshEditDataView. The
 * activePageName field holds the current sort expression between calls. The isSelectionActive and
 * SelectedKey fields are rewritten on every mouse-down and decide whether ClientMenuItem is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoManage : UCEditBase
    {
        /// <summary>
        /// Acts only while Panel2 is collapsed: the first cell click expands it and switches
        /// SaveButton's image and text. Later clicks while the panel is open change nothing.
        /// </summary>
        private void OnCellClick(object a, DataGridViewCellEventArgs b)
        {
            bool flag = this.MainSplitContainer.Panel2Collapsed;
            if (!flag)
            {
                return;
            }
            this.SaveButton.Image = this.ToolImageList.Images[16];
            this.SaveButton.Text = (string)this.LookupByIndex(197272);
            this.MainSplitContainer.Panel2Collapsed = false;
        }
        /// <summary>
        /// The sender must be a DataGridView, but the row is read from this.dataGrid. SelectClient
        /// gets the key cell of the first selected row, and only when that value's text is
        /// non-empty.
        /// </summary>
        private void OnSelectionChanged(object a, EventArgs b)
        {
            if (a == null)
            {
                return;
            }
            bool flag = a is DataGridView;
            if (!flag)
            {
                return;
            }
            bool flag2 = this.dataGrid.SelectedRows.Count <= 0;
            if (flag2)
            {
                return;
            }
            string text = this.dataGrid.SelectedRows[0].Cells[(string)this.LookupByIndex(10360)].Value.ToString();
            bool flag3 = string.IsNullOrEmpty(text);
            if (!flag3)
            {
                this.SelectClient(text);
            }
        }
        /// <summary>
        /// Builds a sort expression from the sorted column's DataPropertyName. A null SortedColumn
        /// throws, and the catch below logs it.
        /// </summary>
        private void OnLoad(object a, EventArgs b)
        {
            try
            {
                string text = this.dataGrid.SortedColumn.DataPropertyName;
                string key = text;
                if (key != null)
                {
                    // The name-to-case table is built once and cached in the static
                    // LookupTables.NameIdTable060, so later calls reuse it.
                    if (LookupTables.NameIdTable060 == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                        dictionary.Add((string)this.LookupByIndex(192516), 0);
                        dictionary.Add((string)this.LookupByIndex(192430), 1);
                        dictionary.Add((string)this.LookupByIndex(192822), 2);
                        dictionary.Add((string)this.LookupByIndex(193278), 3);
                        dictionary.Add((string)this.LookupByIndex(192932), 4);
                        dictionary.Add((string)this.LookupByIndex(7024), 5);
                        dictionary.Add((string)this.LookupByIndex(187724), 6);
                        dictionary.Add((string)this.LookupByIndex(193200), 7);
                        LookupTables.NameIdTable060 = dictionary;
                    }
                    int num;
                    bool flag = LookupTables.NameIdTable060.TryGetValue(key, out num);
                    if (flag)
                    {
                        // Cases 0–2 leave the handler without re-sorting or refreshing. Cases 3–7
                        // replace the column name with another looked-up name. Names missing from
                        // the table keep their own DataPropertyName.
                        switch (num)
                        {
                            case 0:
                            case 1:
                            case 2:
                                return;
                            case 3:
                                text = (string)this.LookupByIndex(9262);
                                break;
                            case 4:
                                text = (string)this.LookupByIndex(7630);
                                break;
                            case 5:
                                text = (string)this.LookupByIndex(197284);
                                break;
                            case 6:
                                text = (string)this.LookupByIndex(197304);
                                break;
                            case 7:
                                text = (string)this.LookupByIndex(197328);
                                break;
                        }
                    }
                }
                // Toggles between two suffixes for the same name. The first sort on a column gets
                // the first suffix, the next sort on that column gets the second, and a third sort
                // gets the first again. Switching to a different column always starts with the
                // first suffix, because the stored value no longer matches.
                bool flag2 = this.activePageName == text + (string)this.LookupByIndex(197372);
                if (flag2)
                {
                    this.activePageName = text + (string)this.LookupByIndex(197386);
                }
                else
                {
                    this.activePageName = text + (string)this.LookupByIndex(197372);
                }
                // The page resets to 1 before refreshing, so the new ordering is shown from its
                // first page.
                SetPageIndex(this.PagingTools.PagingParam, 1);
                RefreshEditDataView(this);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
        /// <summary>
        /// Left and Right pass two different looked-up arguments to ApplyPagingQuery. All other
        /// keys are ignored, and any exception is swallowed.
        /// </summary>
        private void OnPagingKeyDown(object a, KeyEventArgs b)
        {
            try
            {
                bool flag = b.KeyCode == Keys.Left;
                if (flag)
                {
                    this.ApplyPagingQuery(this.PagingTools, this.LookupByIndex(10752));
                }
                else
                {
                    bool flag2 = b.KeyCode == Keys.Right;
                    if (flag2)
                    {
                        this.ApplyPagingQuery(this.PagingTools, this.LookupByIndex(10982));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs for every cell painted, so it returns early unless the column is the single target
        /// column.
        /// </summary>
        private void OnCellFormatting(object a, DataGridViewCellFormattingEventArgs b)
        {
            DataGridViewRow dataGridViewRow = this.dataGrid.Rows[b.RowIndex];
            DataGridViewColumn dataGridViewColumn = this.dataGrid.Columns[b.ColumnIndex];
            string name = dataGridViewColumn.Name;
            if (name == null)
            {
                return;
            }
            string targetColumn = (string)this.LookupByIndex(192796);
            if (name != targetColumn)
            {
                return;
            }
            object colorValue = dataGridViewRow.Cells[(string)this.LookupByIndex(192470)].Value;
            // A null or empty color value gives a white background with black text. Any other
            // value is parsed as an HTML color through ColorTranslator.FromHtml and gets white
            // text.
            bool flag = colorValue == null || string.IsNullOrEmpty(colorValue.ToString());
            if (flag)
            {
                dataGridViewRow.Cells[targetColumn].Style.BackColor = Color.White;
                dataGridViewRow.Cells[targetColumn].Style.ForeColor = Color.Black;
            }
            else
            {
                dataGridViewRow.Cells[targetColumn].Style.BackColor = ColorTranslator.FromHtml(colorValue.ToString());
                dataGridViewRow.Cells[targetColumn].Style.ForeColor = Color.White;
            }
        }
        private void OnCellMouseDown(object a, DataGridViewCellMouseEventArgs b)
        {
            try
            {
                // Clears the selection state and hides the menu item first. A click on a header,
                // where an index is -1, therefore leaves the item hidden and SelectedKey empty.
                this.isSelectionActive = false;
                this.SelectedKey = string.Empty;
                this.ClientMenuItem.Visible = false;
                // A right-click on a row that is not selected moves the selection and the current
                // cell to that row before the key is read. This way SelectClient and the menu act
                // on the row under the pointer.
                if (b.Button == MouseButtons.Right && b.RowIndex >= 0)
                {
                    bool flag = this.dataGrid.Rows[b.RowIndex].Selected;
                    if (!flag)
                    {
                        int index = this.dataGrid.CurrentRow.Index;
                        if (index >= 0)
                        {
                            this.dataGrid.Rows[index].Selected = false;
                        }
                        this.dataGrid.ClearSelection();
                        this.dataGrid.Rows[b.RowIndex].Selected = true;
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[b.RowIndex].Cells[b.ColumnIndex];
                        bool flag2 = this.dataGrid.SelectedRows.Count <= 0;
                        if (!flag2)
                        {
                            string text = (string)this.CheckStringData(this.dataGrid.SelectedRows[0].Cells[(string)this.LookupByIndex(10360)].Value);
                            bool flag3 = string.IsNullOrEmpty(text);
                            if (!flag3)
                            {
                                this.SelectClient(text);
                            }
                        }
                    }
                }
                // Any mouse button on a real cell records that cell's value in SelectedKey and
                // sets isSelectionActive. That flag then controls the menu item's visibility
                // below.
                bool flag4 = b.RowIndex < 0 || b.ColumnIndex < 0;
                if (!flag4)
                {
                    DataGridViewColumn dataGridViewColumn = this.dataGrid.Columns[b.ColumnIndex];
                    if (dataGridViewColumn != null)
                    {
                        this.isSelectionActive = true;
                        this.SelectedKey = (string)this.CheckStringData(this.dataGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value);
                    }
                }
                this.ClientMenuItem.Visible = this.isSelectionActive;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reacts only to content clicks in the column whose DataPropertyName matches the looked-up
        /// name. A non-empty value from that cell is passed to IsValidInput. Errors in both the
        /// inner and outer blocks are swallowed.
        /// </summary>
        private void OnCellContentClick(object a, DataGridViewCellEventArgs b)
        {
            try
            {
                bool flag = b.ColumnIndex < 0 || b.RowIndex < 0;
                if (!flag)
                {
                    DataGridViewColumn dataGridViewColumn = this.dataGrid.Columns[b.ColumnIndex];
                    bool flag2 = dataGridViewColumn == null;
                    if (!flag2)
                    {
                        string text = dataGridViewColumn.DataPropertyName;
                        bool flag3 = text != null && text == (string)this.LookupByIndex(193082);
                        if (flag3)
                        {
                            try
                            {
                                string text2 = (string)this.CheckStringData(this.dataGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value);
                                bool flag4 = string.IsNullOrEmpty(text2);
                                if (!flag4)
                                {
                                    this.IsValidInput(text2);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Delegates the refresh button to ReloadData.
        /// </summary>
        private void OnRefreshClicked(object a, EventArgs b)
        {
            this.ReloadData();
        }
        /// <summary>
        /// Enter restarts paging at page 1 and then refreshes, using the same two calls as the sort
        /// handler.
        /// </summary>
        private void OnEditKeyDown(object a, KeyEventArgs b)
        {
            bool flag = b.KeyCode == Keys.Enter;
            if (flag)
            {
                SetPageIndex(this.PagingTools.PagingParam, 1);
                RefreshEditDataView(this);
            }
        }
        /// <summary>
        /// Delegates the new button to AddNewRecord.
        /// </summary>
        private void OnNewClicked(object a, EventArgs b)
        {
            this.AddNewRecord();
        }
        /// <summary>
        /// Delegates the save button to SaveRecord.
        /// </summary>
        private void OnSaveClicked(object a, EventArgs b)
        {
            this.SaveRecord();
        }
        /// <summary>
        /// Handles the background worker's completion.
        /// </summary>
        private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
        {
            try
            {
                try
                {
                    // On cancellation or error, the method returns before the toolbars are
                    // re-enabled and the wait cursor is cleared. Only the finally block still
                    // runs.
                    bool flag = b.Cancelled;
                    if (flag)
                    {
                        return;
                    }
                    bool flag2 = b.Error != null;
                    if (flag2)
                    {
                        this.LogDebugMessage((string)this.LookupByIndex(642182) + b.Error.ToString());
                        return;
                    }
                    // Compares the worker's result as text with a looked-up value and shows one of
                    // two messages depending on the match.
                    bool flag3 = b.Result.ToString() == (string)this.LookupByIndex(9148);
                    if (flag3)
                    {
                        ShowMessage(this.LookupByIndex(102644));
                    }
                    else
                    {
                        ShowMessage(this.LookupByIndex(642270));
                    }
                    // Clears the wait cursor and turns the main, paging and secondary toolbars
                    // back on after a completed run.
                    this.UseWaitCursor = false;
                    this.MainToolStrip.Enabled = true;
                    this.PagingTools.Enabled = true;
                    this.SecondaryToolStrip.Enabled = true;
                }
                catch { }
            }
            finally
            {
                try
                {
                    // Each handler is removed before it is added again. This way every completion
                    // does not stack another copy of SelectionChanged or CellFormatting on the
                    // grid. Any failure here is swallowed.
                    this.dataGrid.SelectionChanged -= new EventHandler(this.OnSelectionChanged);
                    this.dataGrid.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
                    this.dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
                    this.dataGrid.SelectionChanged += new EventHandler(this.OnSelectionChanged);
                }
                catch { }
            }
        }
    }
}
