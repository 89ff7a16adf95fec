/*
 * Handles the edit, delete, reload and save/close actions of a form that shows cannTable rows in
 * resultGrid, a tree-style C1 FlexGrid. Edit and delete first reject a current row outside the
 * data rows. They then find the backing DataRow by filtering cannTable on the integer ID read from
 * the current grid row, so grid and table must share that key column. Edits go through a modal
 * dialog; on OK they are written to the DataRow and then copied back into the grid cells. Delete
 * removes rows from the table and the grid, and save stops the export worker, offers to save
 * pending changes and always closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetCannFrm : Form
    {
        /// <summary>
        /// Opens one of two edit dialogs for the selected grid row and, on OK, writes the results
        /// to both the DataRow and the grid row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditClick(object sender, EventArgs e)
        {
            try
            {
                // Valid rows lie from the fixed-row count up to one less than the row count. For
                // example, with one fixed row, row 0 is the header and is rejected with a message.
                if (GetGridRow(resultGrid) < GetFixedRowCount(GetGridRows(resultGrid)) || GetGridRow(resultGrid) >= GetRowColCount(GetGridRows(resultGrid)))
                {
                    ShowMessage(ReadSettingsValue());
                    return;
                }
                // The filter is built from a leading text, the row's ID converted by
                // CheckIntValue, and a closing text. Only the first match is used; no match means
                // nothing happens.
                DataRow[] rows = (DataRow[])SelectRowsByFilter(cannTable, ConcatObjects(LookupText(860246), CheckIntValue(GetGridCellValue(resultGrid, GetGridRow(resultGrid), LookupText(14698))), LookupText(64904)));
                if (rows.Length == 0)
                {
                    return;
                }
                DataRow dataRow = rows[0];
                // The dialog is chosen by whether this grid cell holds a value. Non-null opens the
                // full editor with text, hotkey and HTML; null opens a text-only dialog.
                if (GetGridCellValue(resultGrid, GetGridRow(resultGrid), LookupText(1238)) != null)
                {
                    CannEditFrm cannEditFrm = new CannEditFrm((string)CheckStringValue(GetListSelectedValue(GetComboBoxInner(FilterComboBox))));
                    SetControlText(cannEditFrm.textBox1, CheckStringValue(GetDataRowValue(dataRow, LookupText(29396))));
                    // m and k are held on the dialog so the values it edits can be read back from
                    // the same fields after OK.
                    cannEditFrm.m = CheckIntValue(GetDataRowValue(dataRow, LookupText(430474)));
                    cannEditFrm.k = CheckIntValue(GetDataRowValue(dataRow, LookupText(430496)));
                    SetControlText(cannEditFrm.textBox2, ConvertHotKey(cannEditFrm.m, cannEditFrm.k, CheckStringValue(GetListSelectedValue(GetComboBoxInner(FilterComboBox)))));
                    SetEditorHtml(cannEditFrm.htmlEdit21, CheckStringValue(GetDataRowValue(dataRow, LookupText(1238))));
                    if (ShowFormDialogWithOwner(cannEditFrm, this) == DialogResult.OK)
                    {
                        // The DataRow is updated first, and the grid cells are then filled from
                        // the DataRow, so the grid shows what the table stored.
                        SetRowValue(dataRow, LookupText(29396), GetControlText(cannEditFrm.textBox1));
                        SetRowValue(dataRow, LookupText(430474), cannEditFrm.m);
                        SetRowValue(dataRow, LookupText(430496), cannEditFrm.k);
                        SetRowValue(dataRow, LookupText(1238), GetEditorHtml(cannEditFrm.htmlEdit21));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(29396), GetDataRowValue(dataRow, LookupText(29396)));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(1238), GetDataRowValue(dataRow, LookupText(1238)));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(430474), GetDataRowValue(dataRow, LookupText(430474)));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(430496), GetDataRowValue(dataRow, LookupText(430496)));
                        int num = CheckIntValue(GetDataRowValue(dataRow, LookupText(430474)));
                        int num2 = CheckIntValue(GetDataRowValue(dataRow, LookupText(430496)));
                        // The hotkey display cell is rebuilt by ConvertHotKey from the stored m
                        // and k values and the current combo selection.
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(860226), ConvertHotKey(num, num2, CheckStringValue(GetListSelectedValue(GetComboBoxInner(FilterComboBox)))));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(102226), CleanHtmlValue(CheckStringValue(GetDataRowValue(dataRow, LookupText(1238)))));
                    }
                }
                else
                {
                    // Only the text is editable here: the text-only dialog gets its caption and
                    // current text, and both radio buttons are hidden.
                    CannEditFrm_Ext cannEditFrm_Ext = new CannEditFrm_Ext();
                    SetControlText(cannEditFrm_Ext, ReadLocalValue());
                    SetControlText(cannEditFrm_Ext.textBox1, CheckStringValue(GetDataRowValue(dataRow, LookupText(29396))));
                    RadioButton radioButton = cannEditFrm_Ext.radioButton1;
                    SetControlVisible(cannEditFrm_Ext.radioButton2, false);
                    SetControlVisible(radioButton, false);
                    if (ShowFormDialogWithOwner(cannEditFrm_Ext, this) == DialogResult.OK)
                    {
                        SetRowValue(dataRow, LookupText(29396), GetControlText(cannEditFrm_Ext.textBox1));
                        SetGridCell(resultGrid, GetGridRow(resultGrid), LookupText(29396), GetDataRowValue(dataRow, LookupText(29396)));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, so any values already written to the DataRow or
                // grid before it stay in place.
                LogException(ex);
            }
        }

        /// <summary>
        /// Deletes the selected row. A row with child nodes is deleted only after confirmation, and
        /// then the rows matched by a second filter go with it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                if (GetGridRow(resultGrid) < GetFixedRowCount(GetGridRows(resultGrid)) || GetGridRow(resultGrid) >= GetRowColCount(GetGridRows(resultGrid)))
                {
                    ShowMessage(ReadSettingsValue());
                    return;
                }
                DataRow[] array = (DataRow[])SelectRowsByFilter(cannTable, ConcatObjects(LookupText(860246), CheckIntValue(GetGridCellValue(resultGrid, GetGridRow(resultGrid), LookupText(14698))), LookupText(64904)));
                if (array == null || array.Length == 0)
                {
                    return;
                }
                DataRow dataRow = array[0];
                // The grid row's tree node decides the path: a row without a node is left alone.
                Node node = (Node)GetRowNode(GetRowAt(GetGridRows(resultGrid), GetGridRow(resultGrid)));
                if (node == null)
                {
                    return;
                }
                // A leaf node is deleted at once without asking. This path returns before the
                // merge at the end of the method.
                if (FindNodeByType(node, NodeTypeEnum.FirstChild) == null)
                {
                    DeleteDataRow(dataRow);
                    RemoveGridNode(node);
                    if (!IsReadOnly)
                    {
                        RefreshView();
                    }
                    return;
                }
                string string_2 = (string)ReadCachedValue();
                string string_ = (string)ReadCachedItems();
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
                DialogResult dialogResult;
                // Button2 is the default, so pressing Enter answers No and keeps the rows.
                dialogResult = ShowMessageWithOwner(this, string_, string_2, messageBoxButtons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.Yes)
                {
                    // The rows matched by a filter built from this row's ID value are deleted
                    // before the row itself.
                    DataRow[] array3 = (DataRow[])SelectRowsByFilter(cannTable, ConcatObjectPair(LookupText(520250), GetDataRowValue(dataRow, LookupText(14698))));
                    for (int i = 0; i < array3.Length; i++)
                    {
                        DeleteDataRow(array3[i]);
                    }
                    DeleteDataRow(dataRow);
                    RemoveGridNode(node);
                }
                // The view is refreshed whether the user answered Yes or No.
                if (!IsReadOnly)
                {
                    RefreshView();
                }
                // The form's cann table is merged into the shared data set's table, so other users
                // of that data set see the deletion.
                MergeDataTable(GetCannTable(lR_CannDS1), GetCannTable(GetSharedCannDS()));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnReloadRequested(object sender, EventArgs e)
        {
            try
            {
                // Clears the read-only flag before loading again. Any exception from loading is
                // discarded without a message.
                IsReadOnly = false;
                LoadData();
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // Only cancellation is requested here. The loop then keeps processing UI messages
                // until the worker stops being busy, so its completion can be delivered on this
                // thread.
                if (IsWorkerBusy(ExportWorker))
                {
                    CancelWorkerAsync(ExportWorker);
                }
                while (IsWorkerBusy(ExportWorker))
                {
                    ProcessPendingEvents();
                }
                DataSet dataSetChanges = (DataSet)GetDataSetChanges(lR_CannDS1);
                DataTable tableChanges = (DataTable)GetTableChanges(cannTable);
                // Changes in either the data set or cannTable lead to the save prompt; with none,
                // the form just closes.
                if (dataSetChanges != null || tableChanges != null)
                {
                    // The closing handler is removed so SetCann_FormClosing does not run when this
                    // method closes the form. It stays attached when there are no changes.
                    RemoveFormClosingHandler(this, new FormClosingEventHandler(SetCann_FormClosing));
                    if (ShowMessageWithOwner(this, ReadNavigationState(), ReadPendingItems(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Yes clicks actionButton2 in code, so its Click handlers run before the
                        // form closes.
                        ClickButton(actionButton2);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                // The form closes on every path, including No and a logged exception.
                CloseForm(this);
            }
        }
    }
}
