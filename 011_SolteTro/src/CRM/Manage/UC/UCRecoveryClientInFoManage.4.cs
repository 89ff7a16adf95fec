/*
 * Handles keyboard paging, cell colouring, right-click selection, link clicks and a page-by-page
 * background load for the recovery client list bound to Xack1WeHHe. The load is a chain: the
 * DoWork handler fetches one page of RecoveryClientInFo for the current pagingTools.PagingParam,
 * and OnLoadCompleted binds that page, adds it to excelExporter, increments PageIndex and restarts
 * YO4CZboud7. The chain stops when a completed result is null or not a List<ClientInFo>. PageIndex
 * is then reset to savedPageIndex and the user is offered an export. The mouse handlers share
 * showContextMenu and selectedKey, which decide whether contextMenuItem is shown and which cell
 * text it works on.
 */
namespace CRM.Manage.UC
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CRM.Manage.DataManage;
    using CRM.Models;
    using CRM.SQLiteDataHelper;
    using Newtonsoft.Json;
    using WeiXin.Models;
    using CRM.Common;

    public partial class UCRecoveryClientInFoManage : UCEditBase
    {
        /// <summary>
        /// Calls pagingTools' previous and next button handlers with a null sender, so arrow-key
        /// paging follows the same path as clicking the buttons.
        /// </summary>
        private void OnPagingKeyDown(object sender, KeyEventArgs e)
        {
            //左移
            if (e.KeyCode == Keys.Left)
            {
                pagingTools.btnPrevious_Click(null, new EventArgs());
            }
            //右移
            else if (e.KeyCode == Keys.Right)
            {
                pagingTools.btnNext_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Runs for every formatted cell but changes only the Remark000 column, using the same
        /// row's WechatCode text as its background colour.
        /// </summary>
        private void FormatGridCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dt = Xack1WeHHe.Rows[e.RowIndex];
            DataGridViewColumn dataGridViewColumn = this.Xack1WeHHe.Columns[e.ColumnIndex];
            string columnName = dataGridViewColumn.Name;

            if (!string.IsNullOrEmpty(columnName))
            {
                if (columnName.Equals("Remark000"))
                {
                    // A non-empty WechatCode such as "#336699" goes through
                    // ColorTranslator.FromHtml and gives that background with white text, so the
                    // text must be a colour FromHtml can parse.
                    if (dt.Cells["WechatCode"].Value != null && !string.IsNullOrEmpty(dt.Cells["WechatCode"].Value.ToString()))
                    {
                        dt.Cells["Remark000"].Style.BackColor = System.Drawing.ColorTranslator.FromHtml(dt.Cells["WechatCode"].Value.ToString());
                        dt.Cells["Remark000"].Style.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        // A null or empty WechatCode gives the default white background with black
                        // text, which also covers codes the loader cleared from "null" or "0".
                        dt.Cells["Remark000"].Style.BackColor = System.Drawing.Color.White;
                        dt.Cells["Remark000"].Style.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        private void dataGridViewClientInFo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Resets the menu state first, so a click on a header (row or column index -1)
                // leaves the menu hidden and selectedKey empty.
                showContextMenu = false;
                selectedKey = string.Empty;
                this.contextMenuItem.Visible = false;

                // Acts only on a right-click over a row that is not already selected, so
                // right-clicking inside an existing multi-row selection keeps that selection.
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !this.Xack1WeHHe.Rows[e.RowIndex].Selected)
                {
                    int rowIndex = this.Xack1WeHHe.CurrentRow.Index;
                    if (rowIndex >= 0)
                    {
                        this.Xack1WeHHe.Rows[rowIndex].Selected = false;
                    }

                    // Clears the old selection, selects the clicked row and moves CurrentCell onto
                    // the clicked cell, so the current row and the selected row stay the same.
                    this.Xack1WeHHe.ClearSelection();
                    this.Xack1WeHHe.Rows[e.RowIndex].Selected = true;
                    this.Xack1WeHHe.CurrentCell = this.Xack1WeHHe.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    if (this.Xack1WeHHe.SelectedRows.Count > 0)
                    {
                        // Convert.ToString turns a null cell value into an empty string, so
                        // SelectRecord is called only for rows with a WechatCode.
                        string content = Convert.ToString(this.Xack1WeHHe.SelectedRows[0].Cells["WechatCode"].Value);
                        if (!string.IsNullOrEmpty(content))
                        {
                            this.SelectRecord(content);
                        }
                    }
                }

                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    DataGridViewColumn dataGridViewColumn = this.Xack1WeHHe.Columns[e.ColumnIndex];
                    if (dataGridViewColumn != null)
                    {
                        showContextMenu = true;
                        // Stores the raw text of the clicked cell for the context menu, for any
                        // data cell and any mouse button.
                        selectedKey = Convert.ToString(this.Xack1WeHHe.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    }
                }

                this.contextMenuItem.Visible = showContextMenu;
            }
            catch
            { }
        }

        /// <summary>
        /// Only cells whose column is bound to OutLinkURL react. Their non-empty text goes to
        /// ActionHelper.ExecuteAction, and any error from that call is swallowed.
        /// </summary>
        private void HandleGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewColumn dataGridViewColumn;
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    dataGridViewColumn = this.Xack1WeHHe.Columns[e.ColumnIndex];
                    if (dataGridViewColumn == null)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                // Matches on DataPropertyName rather than the column Name, so the bound property
                // decides which column is treated as a link.
                string columnName = dataGridViewColumn.DataPropertyName;
                if (columnName != null && columnName == "OutLinkURL")
                {
                    try
                    {
                        string cellValue = Convert.ToString(this.Xack1WeHHe.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            ActionHelper.ExecuteAction(cellValue);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.LoadPageData();
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter restarts at page 1, so a new search never opens on a page number
                // that is past the end of the filtered results.
                this.pagingTools.PagingParam.PageIndex = 1;
                this.FillData();
            }
        }

        private void OnGridRefresh(object sender, EventArgs e)
        {
            this.DataPaging();
        }

        private void OnBindingReset(object sender, EventArgs e)
        {
            this.ResetDataBinding();
        }

        /// <summary>
        /// Loads one page of records. e.Result stays null when PageIndex is greater than PageCount,
        /// when the page is empty or when an exception occurs, and OnLoadCompleted treats a null
        /// result as the end of the run.
        /// </summary>
        private void LoadRecordsInBackground(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                e.Result = null;

                // The count uses filterText unchanged. Only the page query below gets the extra
                // WechatCode or fallbackFilter condition.
                string key = filterText;
                if (this.pagingTools.PagingParam.PageIndex <= this.pagingTools.PagingParam.PageCount)
                {
                    List<RecoveryClientInFo> recoveryClientInfos = new List<RecoveryClientInFo>();
                    using (var db = new SQLiteCRMDbContext())
                    {
                        // QueryCount is set before PageCount is recomputed from it, so the page
                        // range follows the current filter on each pass.
                        this.pagingTools.PagingParam.QueryCount = db.RecoveryClientInFoModel.Count(key);

                        this.pagingTools.PagingParam.PageCount = db
                                                              .GetQueryPageCount(this.pagingTools.PagingParam.PageSize, this.pagingTools.PagingParam.QueryCount);

                        // With no fallbackFilter, the WechatCode-empty test is appended to key.
                        // Otherwise fallbackFilter is joined to key with " AND ".
                        if (string.IsNullOrEmpty(fallbackFilter))
                        {
                            key = key + "WechatCode == null||WechatCode==''";
                        }
                        else
                        {
                            key = key + " AND " + fallbackFilter;
                        }

                        // 查询数据
                        recoveryClientInfos = db.RecoveryClientInFoModel.Get(key, this.pagingTools.PagingParam.PageIndex - 1, this.pagingTools.PagingParam.PageSize);
                    }

                    if (recoveryClientInfos != null && recoveryClientInfos.Count > 0)
                    {
                        // Sets the running row number: with PageSize 20 and PageIndex 3, rowOffset
                        // starts at 40 and the items on that page get the numbers 41 to 60.
                        rowOffset = this.pagingTools.PagingParam.PageSize * (this.pagingTools.PagingParam.PageIndex - 1);

                        foreach (RecoveryClientInFo item in recoveryClientInfos)
                        {
                            rowOffset++;

                            // Turns the literal texts "null" and "0" into an empty string, so
                            // FormatGridCell paints those rows white instead of parsing them as
                            // colours.
                            if (!string.IsNullOrEmpty(item.WechatCode) && (item.WechatCode == "null" || item.WechatCode == "0"))
                            {
                                item.WechatCode = string.Empty;
                            }

                            item.PageIndex = rowOffset;
                        }

                        e.Result = recoveryClientInfos;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error shows a dialog and leaves e.Result null, which also ends the chain.
                ucDialog.ExceptionBox(ex);
            }

        }

        private void OnLoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Acts only when the progress UserState is a List<ClientInFo>. Any other state is
                // ignored.
                if (!(e.UserState is List<ClientInFo>))
                {
                    return;
                }
                List<ClientInFo> clientInfos = e.UserState as List<ClientInFo>;

                // With AutoGenerateColumns off, the grid keeps its predefined columns when the new
                // list is bound.
                this.Xack1WeHHe.AutoGenerateColumns = false;
                this.Xack1WeHHe.DataSource = new BindingCollection<ClientInFo>(clientInfos);
                this.pagingTools.FillData();
            }
            catch (Exception ex)
            {
                ucDialog.ExceptionBox(ex);
            }
        }

        private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Each accepted page is shown, added to excelExporter under a label with its page
                // number, and then the next page is requested.
                if (e.Result != null && e.Result is List<ClientInFo>)
                {
                    List<ClientInFo> newsClient = e.Result as List<ClientInFo>;
                    this.Xack1WeHHe.AutoGenerateColumns = false;
                    this.Xack1WeHHe.DataSource = new BindingCollection<ClientInFo>(newsClient);
                    this.pagingTools.FillData();

                    string logInfo = "查询页面：{0}".FormatWith(this.pagingTools.PagingParam.PageIndex.ToString());
                    this.excelExporter.Add(logInfo, this.Xack1WeHHe);

                    // 当前页面将要保存的页面序号
                    this.pagingTools.PagingParam.PageIndex += 1;
                    this.YO4CZboud7.RunWorkerAsync();
                }
                else
                {
                    // Ends the run: removes the wait cursor, disposes excelExporter, restores
                    // savedPageIndex and redisplays that page through FillData before asking about
                    // the export.
                    this.UseWaitCursor = false;
                    this.excelExporter.Dispose();
                    this.pagingTools.PagingParam.PageIndex = this.savedPageIndex;

                    this.FillData();

                    var result = ucDialog.ShowMessageBox("线索查询已经全部结束\r\n是否需要导出数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        StartProcess(GetSaveFilePath(this.excelExporter));
                    }

                    // 查询按钮可用
                    this.pagingTools.Enabled = true;
                    this.toolStrip.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ucDialog.ExceptionBox(ex);
            }
            finally
            {
                try
                {
                    // Removes each handler before adding it again, so no handler is attached twice
                    // however often this runs. Removing a handler that is not attached does
                    // nothing.
                    this.Xack1WeHHe.SelectionChanged -= new EventHandler(this.HandleGridDataBound);
                    this.Xack1WeHHe.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.FormatGridCell);

                    this.Xack1WeHHe.CellFormatting += new DataGridViewCellFormattingEventHandler(this.FormatGridCell);
                    this.Xack1WeHHe.SelectionChanged += new EventHandler(this.HandleGridDataBound);
                }
                catch
                {
                }
            }
        }
    }
}
