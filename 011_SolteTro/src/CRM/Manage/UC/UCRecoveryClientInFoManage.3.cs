/*
 * Handles the toolbar, context-menu, button, grid-click and sort events of a paged grid of
 * recovery-client records, and starts an Excel export on a background worker. Toolbar and menu
 * handlers pick an action by comparing the clicked item's name with resolved strings, and the menu
 * handler uses a shared name-to-index table that is built on first use. Row clicks and selection
 * changes read the key column of a row and pass it to LoadRecordDetail. Refresh actions set the
 * paging parameter to page 1 and then call RefreshEditView. The export path checks that the grid
 * has rows, asks for a file, detaches two grid handlers and disables the paging and toolbar
 * controls, and only then hands a new ExcelHelper to exportWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CRM.Common;
using LiveReception;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO.Compression;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 信息管理
    /// </summary>
    public partial class UCRecoveryClientInFoManage : UCEditBase
    {
        /// <summary>
        /// Export entry point: the grid must hold at least one row and the user must confirm a file
        /// before any control is changed.
        /// </summary>
        private void ExportToExcel()
        {
            // With an empty grid it shows a message and returns before a dialog is opened.
            if (GetGridRowCount(GetGridRows(recoveryClientGrid)) <= 0)
            {
                ShowMessageBox(ResolveObjectByIndex(197156), ResolveObjectByIndex(197174), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            SetFileDialogFilter(saveFileDialog1, GetSharedDefaultValue());
            // The default name joins a resolved prefix, the current time formatted with a resolved
            // format string, and a resolved suffix, so each export gets a time-stamped name.
            SetFileDialogFileName(saveFileDialog1, ConcatThreeStrings(ResolveObjectByIndex(6990), GetCurrentTime().ToString((string)ResolveObjectByIndex(197132)), ResolveObjectByIndex(63374)));
            SetOverwritePrompt(saveFileDialog1, true);
            // If the dialog is cancelled, the method returns and no control has been changed yet.
            if (ShowCommonDialog(saveFileDialog1) != DialogResult.OK)
            {
                return;
            }
            try
            {
                BuildRecoveryClientSummary();
                // Detaching HandleGridDataBound and FormatGridCell keeps selection changes and
                // cell formatting from running while the export works through the grid.
                RemoveGridSelectionChanged(recoveryClientGrid, new EventHandler(HandleGridDataBound));
                RemoveGridCellFormatting(recoveryClientGrid, new DataGridViewCellFormattingEventHandler(FormatGridCell));
                SetControlUseWaitCursor(this, true);
                SetControlEnabled(pagingTools, false);
                SetControlEnabled(toolStrip, false);
                SetToolStripImage(RemoveButton, GetImageCollectionItem(GetImageListImages(IconImageList), 15));
                SetToolStripItemText(RemoveButton, ResolveObjectByIndex(193836));
                SetPanel2Collapsed(MainSplitContainer, true);
                SetToolStripItemText(AddButton, ResolveObjectByIndex(193714));
                SetToolStripImage(AddButton, GetImageCollectionItem(GetImageListImages(IconImageList), 16));
                SetPanel1Collapsed(DetailSplitContainer, true);
                // Only one export runs at a time: if exportWorker is still busy, no new exporter
                // is created.
                if (IsWorkerBusy(exportWorker))
                {
                    return;
                }
                // The current page index is stored in savedPageIndex before the worker starts.
                savedPageIndex = GetPagingPageIndex(pagingTools.PagingParam);
                // The exporter is passed to the worker through the excelExporter field, bound to
                // the file name chosen in the dialog.
                excelExporter = new CRM.Common.ExcelHelper((string)GetFileDialogFileName(saveFileDialog1));
                RunWorkerAsync2(exportWorker);
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, and the control changes made before the
                // failure stay in place.
                LogException(ex);
            }
        }

        /// <summary>
        /// Acts only on ToolStripButton items, and only one item name leads to
        /// ExecuteToolButtonAction; other names are ignored.
        /// </summary>
        private void HandleToolStripButtonClick(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(GetClickedToolItem(e) is ToolStripButton))
            {
                return;
            }
            string itemName = GetToolStripItemName(GetClickedToolItem(e)).ToString();
            if (itemName == null)
            {
                return;
            }
            if (AreStringsEqual(itemName, ResolveObjectByIndex(197188)))
            {
                ExecuteToolButtonAction();
            }
        }

        /// <summary>
        /// Dispatches by item name to refresh, add, delete, export or toolbar-state update; names
        /// that match none of these do nothing.
        /// </summary>
        private void HandleToolStripCommand(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(GetClickedToolItem(e) is ToolStripButton))
            {
                return;
            }
            string itemName = GetToolStripItemName(GetClickedToolItem(e)).ToString();
            if (itemName == null)
            {
                return;
            }
            if (AreStringsEqual(itemName, ResolveObjectByIndex(11814)))
            {
                // Resetting to page 1 before RefreshEditView makes the reload start from the first
                // page.
                SetPageIndex(pagingTools.PagingParam, 1);
                RefreshEditView(this);
            }
            else if (AreStringsEqual(itemName, ResolveObjectByIndex(190456)))
            {
                AddRecord();
            }
            else if (AreStringsEqual(itemName, ResolveObjectByIndex(190402)))
            {
                DeleteRecord();
            }
            else if (AreStringsEqual(itemName, ResolveObjectByIndex(191872)))
            {
                ExportToExcel();
            }
            else if (AreStringsEqual(itemName, ResolveObjectByIndex(191788)))
            {
                UpdateToolbarState();
            }
        }

        /// <summary>
        /// Hides contextMenuItem while closing, and swallows any exception so the close goes ahead;
        /// e.Cancel is never set.
        /// </summary>
        private void HandleClosing(object sender, CancelEventArgs e)
        {
            try
            {
                SetToolStripVisible(contextMenuItem, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the toolbar handlers, this one does not check the item type before reading its
        /// name.
        /// </summary>
        private void HandleToolStripMenuClick(object sender, ToolStripItemClickedEventArgs e)
        {
            string itemName = GetToolStripItemName(GetClickedToolItem(e)).ToString();
            if (itemName == null)
            {
                return;
            }
            // The table is built once and kept in LookupTables.NameIdTable017, mapping six names
            // to 0 through 5. Indices 0 and 1 have no case below, so those items do nothing here.
            if (LookupTables.NameIdTable017 == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
                dictionary.Add((string)ResolveObjectByIndex(189192), 0);
                dictionary.Add((string)ResolveObjectByIndex(189262), 1);
                dictionary.Add((string)ResolveObjectByIndex(189334), 2);
                dictionary.Add((string)ResolveObjectByIndex(189406), 3);
                dictionary.Add((string)ResolveObjectByIndex(189076), 4);
                dictionary.Add((string)ResolveObjectByIndex(189104), 5);
                LookupTables.NameIdTable017 = dictionary;
            }
            int index;
            if (!LookupTables.NameIdTable017.TryGetValue(itemName, out index))
            {
                return;
            }
            switch (index)
            {
                case 2:
                    // Expands the detail panel only when it is collapsed, so a panel that is
                    // already open stays as it is.
                    if (IsSplitPanel2Collapsed(MainSplitContainer))
                    {
                        SetPanel2Collapsed(MainSplitContainer, false);
                    }
                    break;
                case 3:
                    ShowRecordDetail();
                    break;
                case 4:
                    SetPageIndex(pagingTools.PagingParam, 1);
                    RefreshEditView(this);
                    break;
                case 5:
                    // Copies selectedKey to the clipboard only when a key has been set.
                    if (selectedKey != null)
                    {
                        SetClipboardData(selectedKey);
                    }
                    break;
            }
        }

        private void HandleButtonClick(object sender, EventArgs e)
        {
            if (!(sender is Button))
            {
                return;
            }
            // The sender's control name chooses the action; a null name or an unmatched name does
            // nothing.
            string buttonName = (string)GetControlName(sender as Button);
            if (buttonName == null)
            {
                return;
            }
            if (AreStringsEqual(buttonName, ResolveObjectByIndex(7176)))
            {
                try
                {
                    // The query button is disabled while QueryData runs and is enabled again in
                    // finally, even if QueryData throws; that exception is swallowed.
                    SetControlEnabled(queryButton, false);
                    QueryData();
                }
                catch
                {
                }
                finally
                {
                    SetControlEnabled(queryButton, true);
                }
                return;
            }
            if (AreStringsEqual(buttonName, ResolveObjectByIndex(189630)))
            {
                // This button name is matched and ignored on purpose, ahead of the other branches.
                return;
            }
            if (AreStringsEqual(buttonName, ResolveObjectByIndex(197246)))
            {
                SetPanel2Collapsed(MainSplitContainer, true);
            }
            else if (AreStringsEqual(buttonName, ResolveObjectByIndex(188822)))
            {
                ResetForm();
            }
            else if (AreStringsEqual(buttonName, ResolveObjectByIndex(188892)))
            {
                SetPageIndex(pagingTools.PagingParam, 1);
                RefreshEditView(this);
            }
        }

        private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index, as on a header cell, is ignored.
            if (GetCellEventRowIndex(e) < 0)
            {
                return;
            }
            // A row whose key cell is null is skipped; otherwise the key is read again from the
            // same cell and its string form goes to LoadRecordDetail.
            if (GetCellValue(GetCellByColumnName(GetRowCells(GetGridRowAt(GetGridRows(recoveryClientGrid), GetCellEventRowIndex(e))), ResolveObjectByIndex(10360))) == null)
            {
                return;
            }
            string key = GetCellValue(GetCellByColumnName(GetRowCells(GetGridRowAt(GetGridRows(recoveryClientGrid), GetCellEventRowIndex(e))), ResolveObjectByIndex(10360))).ToString();
            LoadRecordDetail(key);
        }

        private void HandleCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click acts only while the detail panel is collapsed: it then gives
            // RemoveButton image 16 and new text, and opens the panel. If the panel is open,
            // nothing changes.
            if (!IsSplitPanel2Collapsed(MainSplitContainer))
            {
                return;
            }
            SetToolStripImage(RemoveButton, GetImageCollectionItem(GetImageListImages(IconImageList), 16));
            SetToolStripItemText(RemoveButton, ResolveObjectByIndex(197272));
            SetPanel2Collapsed(MainSplitContainer, false);
        }

        /// <summary>
        /// Attached to the grid's selection-changed event: it takes the first selected row's key
        /// and ignores a grid with no selection or an empty key.
        /// </summary>
        private void HandleGridDataBound(object sender, EventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }
            if (GetBaseCollectionCount(GetSelectedRows(recoveryClientGrid)) <= 0)
            {
                return;
            }
            string key = GetCellValue(GetCellByColumnName(GetRowCells(GetSelectedRowAt(GetSelectedRows(recoveryClientGrid), 0)), ResolveObjectByIndex(10360))).ToString();
            if (IsNullOrEmptyString(key))
            {
                return;
            }
            LoadRecordDetail(key);
        }

        private void LoadSettings(object sender, EventArgs e)
        {
            try
            {
                // Starts from the DataPropertyName of the sorted column; a null name skips the
                // table, so the filter is built from a null text.
                string text = (string)GetColumnDataPropertyName(GetSortedColumn(recoveryClientGrid));
                string key = text;
                if (key != null)
                {
                    // NameIdTable018 is built once and maps eight column names to 0 through 7.
                    if (LookupTables.NameIdTable018 == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                        dictionary.Add((string)ResolveObjectByIndex(192516), 0);
                        dictionary.Add((string)ResolveObjectByIndex(192430), 1);
                        dictionary.Add((string)ResolveObjectByIndex(192822), 2);
                        dictionary.Add((string)ResolveObjectByIndex(193278), 3);
                        dictionary.Add((string)ResolveObjectByIndex(192932), 4);
                        dictionary.Add((string)ResolveObjectByIndex(7024), 5);
                        dictionary.Add((string)ResolveObjectByIndex(187724), 6);
                        dictionary.Add((string)ResolveObjectByIndex(193200), 7);
                        LookupTables.NameIdTable018 = dictionary;
                    }
                    int index;
                    if (LookupTables.NameIdTable018.TryGetValue(key, out index))
                    {
                        switch (index)
                        {
                            // Columns 0 to 2 return at once, with no filter change and no reload.
                            case 0:
                            case 1:
                            case 2:
                                return;
                            case 3:
                                // Columns 3 to 7 are sorted by a different resolved name; a name
                                // not in the table is used unchanged.
                                text = (string)ResolveObjectByIndex(9262);
                                break;
                            case 4:
                                text = (string)ResolveObjectByIndex(7630);
                                break;
                            case 5:
                                text = (string)ResolveObjectByIndex(197284);
                                break;
                            case 6:
                                text = (string)ResolveObjectByIndex(197304);
                                break;
                            case 7:
                                text = (string)ResolveObjectByIndex(197328);
                                break;
                        }
                    }
                }
                // If fallbackFilter already equals text plus the first suffix, it is switched to
                // text plus the second; otherwise it becomes text plus the first. Sorting the same
                // column again therefore alternates between the two suffixes, and a newly sorted
                // column always starts with the first.
                if (!IsStringNotEqual(fallbackFilter, ConcatTwoStrings(text, ResolveObjectByIndex(197372))))
                {
                    fallbackFilter = (string)ConcatTwoStrings(text, ResolveObjectByIndex(197386));
                }
                else
                {
                    fallbackFilter = (string)ConcatTwoStrings(text, ResolveObjectByIndex(197372));
                }
                // After the filter changes, the grid reloads from page 1.
                SetPageIndex(pagingTools.PagingParam, 1);
                RefreshEditView(this);
            }
            catch (Exception ex)
            {
                // Errors during the re-sort are logged and not rethrown, and fallbackFilter keeps
                // whatever value it had reached.
                LogException(ex);
            }
        }
    }
}
