/*
 * Lets the user change the chat-kind value of one record or of many records in recordsGrid, then
 * hands the change to dataLoadWorker. The handler first collects checked rows into a dictionary
 * keyed by an integer id, then reads the binding source's current row, and uses both to choose
 * single or batch mode. Single mode opens a dialog filled with the current row's value and, on OK
 * with a changed value, passes an eight-string array to the worker. Batch mode opens an empty
 * dialog, turns every collected row into a ModelUpdateChatKindItem, serializes the list to JSON,
 * URL-encodes it, and passes a two-string array. Each stage swallows its own exceptions, and the
 * finally block always empties the dictionary.
 */
using SolteTro.LR.Model;
using mshtml;
using Newtonsoft.Json;
using SHDocVw;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Windows;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// Fits the EventHandler signature, but the body never reads sender or e; everything it
        /// uses comes from recordsGrid, recordsBindingSource and the settings.
        /// </summary>
        private void ApplyChatKindUpdates(object sender, EventArgs e)
        {
            DataGridViewColumn column;
            int index;
            DataRowView drv = null;
            int serviceid;
            // Stays null until the first checked row with a usable id, so both null and empty mean
            // no batch selection. Later checks treat the two the same.
            Dictionary<int, DataRowView> serviceDic = null;
            DataRowView currentDrv = null;
            // Starts false, so if collecting rows or reading the current row throws, the handler
            // falls back to single mode.
            bool isBatch = false;
            try
            {
                try
                {
                    // Rows are collected only when this settings check passes; otherwise
                    // serviceDic stays null and only the current row can be edited.
                    if (GetIsOpenHistoryBatch(GetSettingsDefault()))
                    {
                        // The cast throws if JoinValues returns something other than a column, and
                        // the empty catch below then leaves serviceDic unset.
                        column = (DataGridViewColumn)JoinValues(recordsGrid, columnFilter);
                        // All three conditions must hold: a column was found, it is visible, and
                        // the grid has at least one row. Otherwise no rows are collected.
                        if (column != null && IsGridBandVisible(column) && GetGridRowCount(recordsGrid) > 0)
                        {
                            // The row count is read again on each pass, so the bound is the grid's
                            // size at that moment.
                            for (index = 0; index < GetGridRowCount(recordsGrid); index++)
                            {
                                // Reads the cell at the column's display index in this row; rows
                                // whose value is not checked are skipped.
                                if (!IsCheckedBool(GetCellValue2(GetCellAt(GetRowCells(GetGridRowAt(GetGridRows(recordsGrid), index)), GetColumnDisplayIndex(column)))))
                                {
                                    continue;
                                }
                                drv = GetRowDataItem(GetGridRowAt(GetGridRows(recordsGrid), index)) as DataRowView;
                                // Reset to -1 for every row, so a row without a DataRowView, or
                                // one whose field converts to a negative number, is left out.
                                serviceid = -1;
                                if (drv != null)
                                {
                                    // The id comes from the field named by DecryptString(14698),
                                    // converted with CheckIntValue.
                                    serviceid = CheckIntValue(GetDataRowField(GetDataRowViewRow(drv), DecryptString(14698)));
                                }
                                if (serviceid >= 0 && drv != null)
                                {
                                    if (serviceDic == null)
                                    {
                                        serviceDic = new Dictionary<int, DataRowView>();
                                    }
                                    // The first row with a given id wins. For example, if checked
                                    // rows 2 and 5 both have id 7, only row 2's DataRowView is
                                    // kept.
                                    if (!serviceDic.ContainsKey(serviceid))
                                    {
                                        serviceDic.Add(serviceid, drv);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                // Read in its own try block, so a failure here does not undo the rows already
                // collected.
                try
                {
                    object current = GetBindingCurrent(recordsBindingSource);
                    if (current != null)
                    {
                        // The cast throws if the current item is not a DataRowView; the exception
                        // is swallowed and currentDrv stays null.
                        currentDrv = (DataRowView)current;
                    }
                }
                catch
                {
                }
                try
                {
                    // With no collected rows, isBatch keeps its false default.
                    if (serviceDic != null && serviceDic.Count > 0)
                    {
                        // Single mode needs exactly one collected row that is also the current
                        // row. One checked row with id 7 and a current row with id 7 gives single
                        // mode. Two checked rows, a checked id 7 with a current id 9, or no
                        // current row all give batch mode.
                        if (serviceDic.Count != 1 || currentDrv == null || !serviceDic.ContainsKey(CheckIntValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(14698)))))
                        {
                            isBatch = true;
                        }
                        else
                        {
                            isBatch = false;
                        }
                    }
                }
                catch
                {
                }
                if (!isBatch)
                {
                    try
                    {
                        // In single mode there is nothing to edit without a current row. The
                        // finally block still runs after this return.
                        if (currentDrv == null)
                        {
                            return;
                        }
                        // Picks one of two dialog types; apart from the dialog class and its setup
                        // call, both branches do the same work.
                        if (JudgeSiteIdSearchChatTypeDctAwt())
                        {
                            DCT_AWT_SetChatKindFrm setChatKindFrm = new DCT_AWT_SetChatKindFrm();
                            // false puts the dialog in single-record mode, in contrast to the true
                            // passed in batch mode below.
                            SetDctAwtSetChatKindIsBatchSetData(setChatKindFrm, false);
                            // Fills the dialog with the row's current value from the field named
                            // by DecryptString(16938), which is the same field compared after OK.
                            setChatKindFrm.chatkindStr = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16938)));
                            if (setChatKindFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // Work starts only when the user chose a different value. If the
                                // value is unchanged, the dialog closes and nothing else happens,
                                // and the progress UI is never shown.
                                if (CompareStrings(setChatKindFrm.chatkindStr, CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16938)))) != 0)
                                {
                                    // Puts the form into its busy state before the worker starts:
                                    // progress bar reset and shown, busyTimer on, status text set,
                                    // loading begun, and the wait cursor shown.
                                    SetProgressBarValue(progressBar, 0);
                                    SetToolStripItemVisible(progressBar, true);
                                    SetTimerEnabled(busyTimer, true);
                                    SetToolStripItemText(statusLabel, GetDefaultDecimalSource());
                                    BeginLoading();
                                    // Single mode uses DecryptString(100224) here; batch mode uses
                                    // DecryptString(100240), so currentQuery tells the two kinds
                                    // of update apart.
                                    currentQuery = (string)DecryptString(100224);
                                    UseWaitCursor = true;
                                    // The visit time is sent as a Ticks string. For example, one
                                    // second past DateTime.MinValue gives "10000000".
                                    DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(15272)));
                                    long lbj = dt.Ticks;
                                    string visitTicks = lbj.ToString();
                                    // All three values stay empty unless one of the visitor checks
                                    // below matches.
                                    string tgKindType = string.Empty;
                                    string qudaoUid = string.Empty;
                                    string qudaoSid = string.Empty;
                                    // The checks run in order and the first match wins, so a row
                                    // that passes IsXSTVisitor never reaches the SoGou or UC
                                    // checks. The qudao values are filled only for the ZNZX
                                    // variants.
                                    if (IsXSTVisitor(currentDrv))
                                    {
                                        tgKindType = (string)DecryptString(6962);
                                    }
                                    else if (IsSoGouTGVisitor(currentDrv))
                                    {
                                        if (IsSoGouTGVisitorZNZX(currentDrv))
                                        {
                                            tgKindType = (string)DecryptString(49816);
                                            qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65300)));
                                            qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65330)));
                                        }
                                        else
                                        {
                                            tgKindType = (string)DecryptString(10860);
                                        }
                                    }
                                    else if (IsUCTGVisitorZNZX(currentDrv))
                                    {
                                        tgKindType = (string)DecryptString(49934);
                                        qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65300)));
                                        qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65330)));
                                    }
                                    // The worker gets its arguments by position: [0] the new chat
                                    // kind, [1] field 66418, [2] visit ticks, [3] field 16222, [4]
                                    // tgKindType, [5] field 45458, [6] qudaoUid and [7] qudaoSid.
                                    // Changing the order here means changing the worker too.
                                    StartBackgroundWork(dataLoadWorker, new string[] { setChatKindFrm.chatkindStr, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(66418))), visitTicks, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16222))), tgKindType, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(45458))), qudaoUid, qudaoSid });
                                }
                            }
                        }
                        else
                        {
                            // Same flow as the branch above, using SetChatKindFrm and
                            // SetSetChatKindIsBatchSetData.
                            SetChatKindFrm setChatKindFrm2 = new SetChatKindFrm();
                            SetSetChatKindIsBatchSetData(setChatKindFrm2, false);
                            setChatKindFrm2.chatkindStr = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16938)));
                            if (setChatKindFrm2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                if (CompareStrings(setChatKindFrm2.chatkindStr, CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16938)))) != 0)
                                {
                                    SetProgressBarValue(progressBar, 0);
                                    SetToolStripItemVisible(progressBar, true);
                                    SetTimerEnabled(busyTimer, true);
                                    SetToolStripItemText(statusLabel, GetDefaultDecimalSource());
                                    BeginLoading();
                                    currentQuery = (string)DecryptString(100224);
                                    UseWaitCursor = true;
                                    DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(15272)));
                                    long lbj = dt.Ticks;
                                    string visitTicks = lbj.ToString();
                                    string tgKindType = string.Empty;
                                    string qudaoUid = string.Empty;
                                    string qudaoSid = string.Empty;
                                    if (IsXSTVisitor(currentDrv))
                                    {
                                        tgKindType = (string)DecryptString(6962);
                                    }
                                    else if (IsSoGouTGVisitor(currentDrv))
                                    {
                                        if (IsSoGouTGVisitorZNZX(currentDrv))
                                        {
                                            tgKindType = (string)DecryptString(49816);
                                            qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65300)));
                                            qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65330)));
                                        }
                                        else
                                        {
                                            tgKindType = (string)DecryptString(10860);
                                        }
                                    }
                                    else if (IsUCTGVisitorZNZX(currentDrv))
                                    {
                                        tgKindType = (string)DecryptString(49934);
                                        qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65300)));
                                        qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(65330)));
                                    }
                                    // Must keep the same eight-element order as the array in the
                                    // other branch, since both go to the same worker.
                                    StartBackgroundWork(dataLoadWorker, new string[] { setChatKindFrm2.chatkindStr, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(66418))), visitTicks, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(16222))), tgKindType, (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(currentDrv), DecryptString(45458))), qudaoUid, qudaoSid });
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // Guards against running the batch branch with nothing collected; this
                        // return also goes through the finally block.
                        if (!(serviceDic != null && serviceDic.Count != 0 && serviceDic.Values != null && serviceDic.Values.Count != 0))
                        {
                            return;
                        }
                        if (JudgeSiteIdSearchChatTypeDctAwt())
                        {
                            DCT_AWT_SetChatKindFrm setChatKindFrm3 = new DCT_AWT_SetChatKindFrm();
                            SetDctAwtSetChatKindIsBatchSetData(setChatKindFrm3, true);
                            // Starts empty and is not compared with any row after OK, so any OK
                            // starts the batch update, whatever value is chosen.
                            setChatKindFrm3.chatkindStr = string.Empty;
                            if (setChatKindFrm3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SetProgressBarValue(progressBar, 0);
                                SetToolStripItemVisible(progressBar, true);
                                SetTimerEnabled(busyTimer, true);
                                SetToolStripItemText(statusLabel, GetDefaultDecimalSource());
                                BeginLoading();
                                // Marks this run as a batch update for whatever reads
                                // currentQuery.
                                currentQuery = (string)DecryptString(100240);
                                UseWaitCursor = true;
                                ModelBatchUpdateChatKindItem model = new ModelBatchUpdateChatKindItem();
                                // Goes through one DataRowView per distinct id, in the order the
                                // dictionary gives them.
                                foreach (DataRowView tdrv in serviceDic.Values)
                                {
                                    try
                                    {
                                        ModelUpdateChatKindItem m = new ModelUpdateChatKindItem();
                                        // Fills each item from the same fields the single-mode
                                        // array uses: id from 14698, Cid from 16222 (array slot
                                        // 3), Sid from 66418 (slot 1) and ChatKind from 45458
                                        // (slot 5). The new value chosen in the dialog is not
                                        // stored in the items; it goes separately as element 0.
                                        SetModelChatKindItemId(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(14698))));
                                        SetModelChatKindItemCid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(16222))));
                                        SetModelChatKindItemSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(66418))));
                                        SetModelChatKindItemChatKind(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(45458))));
                                        DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(15272)));
                                        long lbj = dt.Ticks;
                                        SetModelChatKindItemVtimeTick(m, lbj.ToString());
                                        // Same first-match order as in single mode; here the
                                        // result is written into the model item instead of local
                                        // strings.
                                        if (IsXSTVisitor(tdrv))
                                        {
                                            SetModelChatKindItemTgKindType(m, DecryptString(6962));
                                        }
                                        else if (IsSoGouTGVisitor(tdrv))
                                        {
                                            if (IsSoGouTGVisitorZNZX(tdrv))
                                            {
                                                SetModelChatKindItemTgKindType(m, DecryptString(49816));
                                                SetModelChatKindItemQudaoUid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65300))));
                                                SetModelChatKindItemQudaoSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65330))));
                                            }
                                            else
                                            {
                                                SetModelChatKindItemTgKindType(m, DecryptString(10860));
                                            }
                                        }
                                        else if (IsUCTGVisitorZNZX(tdrv))
                                        {
                                            SetModelChatKindItemTgKindType(m, DecryptString(49934));
                                            SetModelChatKindItemQudaoUid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65300))));
                                            SetModelChatKindItemQudaoSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65330))));
                                        }
                                        // An item is added only after all its fields are set. If a
                                        // row throws part way through, the whole row is skipped.
                                        // For example, three rows with one failing give a list of
                                        // two.
                                        model.datalist.Add(m);
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                                // The worker starts only when at least one item was built.
                                if (model != null && model.datalist != null && model.datalist.Count != 0)
                                {
                                    // Serializes compactly with Json.NET and URL-encodes the
                                    // result. The worker gets two strings: the chosen chat kind
                                    // and the encoded list.
                                    string para = (string)EncodeUrlText(JsonConvert.SerializeObject(model, Formatting.None));
                                    StartBackgroundWork(dataLoadWorker, new string[] { setChatKindFrm3.chatkindStr, para });
                                }
                            }
                        }
                        else
                        {
                            // Same batch flow as the branch above, using SetChatKindFrm and
                            // SetSetChatKindIsBatchSetData.
                            SetChatKindFrm setChatKindFrm4 = new SetChatKindFrm();
                            SetSetChatKindIsBatchSetData(setChatKindFrm4, true);
                            setChatKindFrm4.chatkindStr = string.Empty;
                            if (setChatKindFrm4.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SetProgressBarValue(progressBar, 0);
                                SetToolStripItemVisible(progressBar, true);
                                SetTimerEnabled(busyTimer, true);
                                SetToolStripItemText(statusLabel, GetDefaultDecimalSource());
                                BeginLoading();
                                currentQuery = (string)DecryptString(100240);
                                UseWaitCursor = true;
                                ModelBatchUpdateChatKindItem model = new ModelBatchUpdateChatKindItem();
                                foreach (DataRowView tdrv in serviceDic.Values)
                                {
                                    try
                                    {
                                        ModelUpdateChatKindItem m = new ModelUpdateChatKindItem();
                                        SetModelChatKindItemId(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(14698))));
                                        SetModelChatKindItemCid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(16222))));
                                        SetModelChatKindItemSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(66418))));
                                        SetModelChatKindItemChatKind(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(45458))));
                                        DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(15272)));
                                        long lbj = dt.Ticks;
                                        SetModelChatKindItemVtimeTick(m, lbj.ToString());
                                        if (IsXSTVisitor(tdrv))
                                        {
                                            SetModelChatKindItemTgKindType(m, DecryptString(6962));
                                        }
                                        else if (IsSoGouTGVisitor(tdrv))
                                        {
                                            if (IsSoGouTGVisitorZNZX(tdrv))
                                            {
                                                SetModelChatKindItemTgKindType(m, DecryptString(49816));
                                                SetModelChatKindItemQudaoUid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65300))));
                                                SetModelChatKindItemQudaoSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65330))));
                                            }
                                            else
                                            {
                                                SetModelChatKindItemTgKindType(m, DecryptString(10860));
                                            }
                                        }
                                        else if (IsUCTGVisitorZNZX(tdrv))
                                        {
                                            SetModelChatKindItemTgKindType(m, DecryptString(49934));
                                            SetModelChatKindItemQudaoUid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65300))));
                                            SetModelChatKindItemQudaoSid(m, CheckStringValue(GetDataRowField(GetDataRowViewRow(tdrv), DecryptString(65330))));
                                        }
                                        // Rows that throw are skipped just as in the other batch
                                        // branch, so the list can be shorter than the number of
                                        // collected rows.
                                        model.datalist.Add(m);
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                                if (model != null && model.datalist != null && model.datalist.Count != 0)
                                {
                                    string para = (string)EncodeUrlText(JsonConvert.SerializeObject(model, Formatting.None));
                                    // Uses the same two-element layout as the other batch branch:
                                    // the chosen value first, then the encoded JSON.
                                    StartBackgroundWork(dataLoadWorker, new string[] { setChatKindFrm4.chatkindStr, para });
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit path, including the early returns, and empties and drops the
                // dictionary of collected rows.
                try
                {
                    if (serviceDic != null)
                    {
                        serviceDic.Clear();
                        serviceDic = null;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
