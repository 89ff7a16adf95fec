/*
 * Event handlers for a form that shows the rows of cannTable as tree nodes in a C1FlexGrid
 * (resultGrid). Two handlers move the selected node one place up or down. After the move, data
 * read back from the grid is merged with the table in lR_CannDS1 and the grid is loaded again. The
 * import handlers open the shared importDialog only when there are no unsaved changes. Handlers
 * that take CancelEventArgs copy the chosen file name into filePath2 and start a BackgroundWorker.
 * A search box filters matching rows into the grid as read-only, and its text is swapped with the
 * text from GetSessionRoot whenever the box is empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetCannFrm : Form
    {
        /// <summary>
        /// Needs a selected data row whose key column (named by LookupText(14698)) matches at least
        /// one cannTable row. If no data row is selected, a message is shown. If nothing matches,
        /// the method returns without changing anything.
        /// </summary>
        private void LoadRowsAndMoveNode(object sender, EventArgs e)
        {
            try
            {
                // Rows below Rows.Fixed are header rows. For example, with one fixed row, a Row of
                // 0, or of -1 when nothing is selected, fails this check.
                if (resultGrid.Row < resultGrid.Rows.Fixed || resultGrid.Row >= resultGrid.Rows.Count)
                {
                    ShowMessage(ReadSettingsValue());
                    return;
                }
                // The filter is built from three parts: a prefix text, the cell value converted to
                // an int by CheckIntValue, and a suffix text.
                DataRow[] rows = cannTable.Select(string.Concat(LookupText(860246), CheckIntValue(resultGrid[resultGrid.Row, (string)LookupText(14698)]), LookupText(64904)));
                if (rows.Length == 0)
                {
                    return;
                }
                Node node = resultGrid.Rows[resultGrid.Row].Node;
                node.Move(NodeMoveEnum.Up);
                // The grid's new order is gathered by CollectGridData and merged with the
                // dataset's table before LoadGrid runs.
                MergeDataTable(GetCannTable(lR_CannDS1), GetCannTable(CollectGridData()));
                LoadGrid();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Works the same as LoadRowsAndMoveNode, except that the node moves Down.
        /// </summary>
        private void ReloadRowsAndMoveNode(object sender, EventArgs e)
        {
            try
            {
                if (resultGrid.Row < resultGrid.Rows.Fixed || resultGrid.Row >= resultGrid.Rows.Count)
                {
                    ShowMessage(ReadSettingsValue());
                    return;
                }
                DataRow[] rows = cannTable.Select(string.Concat(LookupText(860246), CheckIntValue(resultGrid[resultGrid.Row, (string)LookupText(14698)]), LookupText(64904)));
                if (rows.Length == 0)
                {
                    return;
                }
                Node node = resultGrid.Rows[resultGrid.Row].Node;
                node.Move(NodeMoveEnum.Down);
                MergeDataTable(GetCannTable(lR_CannDS1), GetCannTable(CollectGridData()));
                LoadGrid();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Import is allowed only when neither lR_CannDS1 nor cannTable has pending changes.
        /// GetChanges returns null when no rows have changed.
        /// </summary>
        private void ImportCannData(object sender, EventArgs e)
        {
            try
            {
                DataTable changes = cannTable.GetChanges();
                if (!lR_CannDS1.HasChanges() && changes == null)
                {
                    // A loadState of 0 records that this handler, and not one of the other two
                    // import handlers, opened the shared importDialog.
                    loadState = 0;
                    importDialog.ShowDialog();
                }
                else
                {
                    ShowMessage(GetUnsavedChangesText());
                }
            }
            catch
            {
            }
        }

        private void ShowSaveDialog(object sender, EventArgs e)
        {
            try
            {
                exportDialog.ShowDialog();
            }
            catch
            {
            }
        }

        private void ImportWhenNoRows(object sender, EventArgs e)
        {
            try
            {
                DataTable changes = cannTable.GetChanges();
                if (!lR_CannDS1.HasChanges() && changes == null)
                {
                    // A loadState of 1 marks that this handler opened the shared importDialog. The
                    // unsaved-changes check is the same as in ImportCannData.
                    loadState = 1;
                    importDialog.ShowDialog();
                }
                else
                {
                    ShowMessage(GetUnsavedChangesText());
                }
            }
            catch
            {
            }
        }

        private void ImportWhenPending(object sender, EventArgs e)
        {
            try
            {
                DataTable changes = cannTable.GetChanges();
                if (!lR_CannDS1.HasChanges() && changes == null)
                {
                    // A loadState of 2 marks that this handler opened the shared importDialog.
                    loadState = 2;
                    importDialog.ShowDialog();
                }
                else
                {
                    ShowMessage(GetUnsavedChangesText());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The dialog's file name is stored in filePath2 before the worker starts, so the work
        /// handler has the path without reading the dialog. The progress bar is reset to 0 and
        /// shown first.
        /// </summary>
        private void StartBackgroundLoad(object sender, CancelEventArgs e)
        {
            try
            {
                IsReadOnly = false;
                statusLabel.Text = GetOpeningText();
                progressBar.Visible = true;
                progressBar.Value = 0;
                filePath2 = importDialog.FileName;
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += LoadXmlInBackground;
                worker.ProgressChanged += OnProgressChanged;
                worker.RunWorkerCompleted += OnExportCompleted;
                // The worker was just created, so IsBusy is false and RunWorkerAsync is reached
                // every time.
                if (!worker.IsBusy)
                {
                    worker.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// BuildExportData runs on the calling thread, and its CannDS is passed to RunWorkerAsync.
        /// The work handler receives it as DoWorkEventArgs.Argument.
        /// </summary>
        private void StartBackgroundSave(object sender, CancelEventArgs e)
        {
            try
            {
                IsReadOnly = false;
                statusLabel.Text = GetSavingText();
                progressBar.Visible = true;
                progressBar.Value = 0;
                filePath2 = exportDialog.FileName;
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += ExportInBackground;
                worker.RunWorkerCompleted += OnLoadCompleted;
                CannDS myDS = BuildExportData();
                if (!worker.IsBusy)
                {
                    worker.RunWorkerAsync(myDS);
                }
            }
            catch { }
        }

        private void RefreshGridRows(object sender, EventArgs e)
        {
            try
            {
                // Search text that is empty or equal to the GetSessionRoot text means no filter.
                // In that case the full grid is loaded in editable mode, and UpdateButtons is
                // called both before and after LoadGrid.
                if (string.Compare(SearchTextBox.Text, (string)GetSessionRoot()) == 0 || string.IsNullOrEmpty(SearchTextBox.Text))
                {
                    IsReadOnly = false;
                    UpdateButtons();
                    LoadGrid();
                    UpdateButtons();
                    return;
                }
                // With a filter active, the grid is read-only and holds only matching rows. Redraw
                // stays off while rows are added.
                IsReadOnly = true;
                resultGrid.Redraw = false;
                // Setting Count to 1 drops every row after the first one.
                resultGrid.Rows.Count = 1;
                // The search text, passed through FormatFilterValue, is placed at two points in
                // the filter expression. The second argument to Select sets the sort order.
                DataRow[] rows = cannTable.Select(string.Concat(new string[]
                {
                    (string)LookupText(860290),
                    FormatFilterValue(SearchTextBox.Text),
                    (string)LookupText(860320),
                    FormatFilterValue(SearchTextBox.Text),
                    (string)LookupText(11612)
                }), (string)LookupText(520272));
                if (rows != null && rows.Length > 0)
                {
                    foreach (DataRow dataRow in rows)
                    {
                        try
                        {
                            // Rows whose column-1238 text is empty after CleanHtmlValue are not
                            // added to the grid.
                            if (IsNullOrEmptyText(CleanHtmlValue(CheckStringValue(dataRow[(string)LookupText(1238)]))))
                            {
                                continue;
                            }
                            // The index is read before Add, so it points at the row that Add
                            // creates.
                            int index = resultGrid.Rows.Count;
                            resultGrid.Rows.Add();
                            resultGrid.Rows[index].IsNode = true;
                            resultGrid[index, (string)LookupText(14698)] = dataRow[(string)LookupText(14698)];
                            resultGrid[index, (string)LookupText(29396)] = dataRow[(string)LookupText(29396)];
                            resultGrid[index, (string)LookupText(430454)] = dataRow[(string)LookupText(430454)];
                            resultGrid[index, (string)LookupText(1238)] = dataRow[(string)LookupText(1238)];
                            resultGrid[index, (string)LookupText(430474)] = dataRow[(string)LookupText(430474)];
                            resultGrid[index, (string)LookupText(430496)] = dataRow[(string)LookupText(430496)];
                            int firstValue = CheckIntValue(dataRow[(string)LookupText(430474)]);
                            int secondValue = CheckIntValue(dataRow[(string)LookupText(430496)]);
                            // The two int columns, together with the value selected in
                            // FilterComboBox, go through ConvertHotKey to fill another column.
                            resultGrid[index, (string)LookupText(860226)] = ConvertHotKey(firstValue, secondValue, CheckStringValue(FilterComboBox.ComboBox.SelectedValue));
                            resultGrid[index, (string)LookupText(102226)] = CleanHtmlValue(CheckStringValue(dataRow[(string)LookupText(1238)]));
                            resultGrid.Rows[index].Style = resultGrid.Styles[CellStyleEnum.Subtotal0];
                        }
                        catch
                        {
                        }
                    }
                }
                resultGrid.Redraw = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the box still shows the GetSessionRoot text, it is cleared so the user can type.
        /// ResetFilterText puts that text back when the box is left empty.
        /// </summary>
        private void ClearFilterText(object sender, EventArgs e)
        {
            try
            {
                if (string.Compare(SearchTextBox.Text, (string)GetSessionRoot()) == 0)
                {
                    SearchTextBox.Text = "";
                }
            }
            catch
            {
            }
        }

        private void ResetFilterText(object sender, EventArgs e)
        {
            try
            {
                // Only an empty box is refilled, so text the user typed stays. UpdateButtons then
                // refreshes the buttons for the unfiltered state.
                if (string.IsNullOrEmpty(SearchTextBox.Text))
                {
                    SearchTextBox.Text = (string)GetSessionRoot();
                    UpdateButtons();
                }
            }
            catch
            {
            }
        }
    }
}
