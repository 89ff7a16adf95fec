/*
 * Assigns a classification to history records. It gathers the checked rows of recordsGrid keyed by
 * their A2 id, then decides between a single-record and a batch update. It shows
 * CustomerClassificationFrm so the user can pick an entry, and hands the chosen id, text and
 * record data to dataLoadWorker as a string array. The single path sends nine strings for the
 * current binding row. The batch path sends three, the last being a URL-encoded JSON list of
 * ModelUpdateColorItem entries. Before the worker starts, the progress bar, busy timer, status
 * label, wait cursor and currentQuery are all set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// Event handler. Each stage sits in its own try with an empty catch, so a failure in one
        /// stage leaves its defaults (dic null, current null, isBatch false) for the later stages
        /// instead of ending the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportSelectedRecords(object a, EventArgs b)
        {
            // Maps an A2 id to its grid row view. It stays null until a checked row with a
            // non-negative id is found, and whether it has entries later decides isBatch.
            Dictionary<int, DataRowView> dic = null;
            try
            {
                try
                {
                    DataRowView current = null;
                    bool isBatch = false;
                    try
                    {
                        // Checked rows are collected only when the history batch setting is on;
                        // otherwise dic stays null and the single-record path is taken.
                        if (GetIsOpenHistoryBatch(GetSettingsDefault()))
                        {
                            // cds is the checkbox column looked up through columnFilter; it must
                            // exist and be visible, and the grid must have rows, before any cell
                            // is read.
                            var cds = (DataGridViewColumn)JoinValues(recordsGrid, columnFilter);
                            if (cds != null && IsGridBandVisible(cds) && GetGridRowCount(recordsGrid) > 0)
                            {
                                for (int i = 0; i < GetGridRowCount(recordsGrid); i++)
                                {
                                    // The checkbox cell is located by the column's display index
                                    // within the row's cells; unchecked rows are skipped.
                                    if (!IsCheckedBool(GetCellValue2(GetCellAt(GetRowCells(GetGridRowAt(GetGridRows(recordsGrid), i)), GetColumnDisplayIndex(cds)))))
                                        continue;
                                    DataRowView m = GetRowDataItem(GetGridRowAt(GetGridRows(recordsGrid), i)) as DataRowView;
                                    if (m == null)
                                        continue;
                                    // Rows without a data item, or whose A2 converts to a negative
                                    // number, are left out.
                                    int Cid = CheckIntValue(GetDataRowField(GetDataRowViewRow(m), "A2"));
                                    if (Cid < 0)
                                        continue;
                                    if (dic == null)
                                        dic = new Dictionary<int, DataRowView>();
                                    // A duplicate id keeps the first row seen, so each record is
                                    // sent at most once.
                                    if (!dic.ContainsKey(Cid))
                                        dic.Add(Cid, m);
                                }
                            }
                        }
                    }
                    catch { }

                    try
                    {
                        // The binding source's current item is the record acted on in single mode
                        // and is also used to test the batch choice below.
                        object m = GetBindingCurrent(recordsBindingSource);
                        if (m != null)
                            current = (DataRowView)m;
                    }
                    catch { }

                    try
                    {
                        if (dic != null && GetDictionaryCount(dic) > 0)
                        {
                            // Batch mode is chosen unless exactly one row is checked and it is the
                            // current row. Example: checked ids {5} with current A2 = 5 gives
                            // single mode; {5, 7}, or {5} with current A2 = 9, gives batch.
                            if (GetDictionaryCount(dic) != 1 || current == null
                                || !dic.ContainsKey(CheckIntValue(GetDataRowField(GetDataRowViewRow(current), "A2"))))
                                isBatch = true;
                            else
                                isBatch = false;
                        }
                    }
                    catch { }

                    // Single path: with no current row it returns before any dialog is shown.
                    if (!isBatch)
                    {
                        try
                        {
                            if (current == null)
                                return;
                            // A1 holds the record's existing classification id, used to preselect
                            // the matching combo item.
                            string cid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "A1"));
                            CustomerClassificationFrm dlg = new CustomerClassificationFrm();
                            if (!IsEmptyText(cid) && CheckIntValue(cid) > -1)
                            {
                                // Items that are not exactly ImageComboItem are skipped; the first
                                // one whose index, as text, equals cid becomes selected.
                                for (int g = 0; g < GetComboBoxItemCount(GetComboBoxItems(dlg.imageCombo1)); g++)
                                {
                                    if (GetComboBoxItemAt(GetComboBoxItems(dlg.imageCombo1), g).GetType() != typeof(ImageComboItem))
                                        continue;
                                    var con = (ImageComboItem)GetComboBoxItemAt(GetComboBoxItems(dlg.imageCombo1), g);
                                    if (IsSameText(cid, GetImageComboItemIndex(con).ToString()))
                                    {
                                        SetComboBoxSelectedItem(dlg.imageCombo1, con);
                                        break;
                                    }
                                }
                            }
                            // With no match, the first item is selected so the dialog opens with a
                            // selection.
                            if (GetListControlSelectedIndex(dlg.imageCombo1) < 0)
                                SetListSelectedIndex(dlg.imageCombo1, 0);
                            SetCustomerClassificationIsBatchSetData(dlg, false);
                            dlg.HistoryRow = current;
                            // The dialog gets the row itself and its Cid, and is told this is not
                            // a batch edit.
                            dlg.Cid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "Cid"));
                            // Cancelling the dialog ends the handler before any busy state is set.
                            if (ShowFormDialog(dlg, this) != DialogResult.OK)
                                return;

                            string lvStr = "";
                            cid = "";
                            // Index 0 leaves cid and lvStr empty; only a later item supplies its
                            // index and display text.
                            if (GetListControlSelectedIndex(dlg.imageCombo1) > 0)
                            {
                                var l = (ImageComboItem)GetComboBoxSelectedItem(dlg.imageCombo1);
                                int ln = GetImageComboItemIndex(l);
                                cid = ln.ToString();
                                lvStr = (string)GetImageComboItemText(l);
                            }
                            // An empty cid falls back to a fixed default id, so the worker always
                            // receives a value.
                            if (IsEmptyText(cid))
                                cid = "102434";

                            // Busy UI is shown before the worker starts, and currentQuery carries
                            // the single-update status text.
                            SetProgressBarValue(progressBar, 0);
                            SetToolStripItemVisible(progressBar, true);
                            SetTimerEnabled(busyTimer, true);
                            SetToolStripItemText(statusLabel, GetSessionValue());
                            BeginBusyState();
                            currentQuery = "(*)修改成功！";
                            SetUseWaitCursor(this, true);

                            // CreationTime is sent as its tick count in decimal. For example,
                            // 0001-01-01 00:00:01 gives 10000000.
                            DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(current), "CreationTime"));
                            long ticks = dt.Ticks;
                            string Code = ticks.ToString();
                            string kind = string.Empty;
                            string qudaoUid = string.Empty;
                            string qudaoSid = string.Empty;
                            // The visitor checks are tried in this order and the first match sets
                            // kind. Only the two group branches also fill qudaoUid and qudaoSid
                            // from UIC_A230 and UIC_A103. A row matching none keeps all three
                            // empty.
                            if (IsXSTVisitor(current))
                            {
                                kind = "6962";
                            }
                            else if (IsSoGouTGVisitor(current))
                            {
                                if (IsSoGouTGVisitorZNZX(current))
                                {
                                    kind = "搜狗推广组";
                                    qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A230"));
                                    qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A103"));
                                }
                                else
                                {
                                    kind = "10860";
                                }
                            }
                            else if (IsUCTGVisitorZNZX(current))
                            {
                                kind = "UC推广组";
                                qudaoUid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A230"));
                                qudaoSid = (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A103"));
                            }

                            // Argument order is cid, lvStr, Cid, ticks, kind, UIC_A2, UIC_A3,
                            // qudaoUid, qudaoSid, giving nine strings here against three in batch
                            // mode.
                            StartBackgroundWork(dataLoadWorker, new string[]
                            {
                                cid,
                                lvStr,
                                (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "Cid")),
                                Code,
                                kind,
                                (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A2")),
                                (string)CheckStringValue(GetDataRowField(GetDataRowViewRow(current), "UIC_A3")),
                                qudaoUid,
                                qudaoSid
                            });
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            // isBatch is set only when dic has entries, so this check ends the
                            // handler if the map or its values are empty.
                            if (!(dic != null && GetDictionaryCount(dic) != 0 && dic.Values != null && GetDictionaryValueCount(dic.Values) != 0))
                                return;

                            CustomerClassificationFrm dlg = new CustomerClassificationFrm();
                            // Batch mode always starts at the first item and marks the dialog as a
                            // batch edit, without setting HistoryRow or Cid.
                            SetListSelectedIndex(dlg.imageCombo1, 0);
                            SetCustomerClassificationIsBatchSetData(dlg, true);
                            if (ShowFormDialog(dlg, this) == DialogResult.OK)
                            {
                                string cid = "";
                                string lvStr = "";
                                // Same selection rule as the single path: index 0, or an empty
                                // result, falls back to the default id.
                                if (GetListControlSelectedIndex(dlg.imageCombo1) > 0)
                                {
                                    var l = (ImageComboItem)GetComboBoxSelectedItem(dlg.imageCombo1);
                                    int ln = GetImageComboItemIndex(l);
                                    cid = ln.ToString();
                                    lvStr = (string)GetImageComboItemText(l);
                                }
                                if (IsEmptyText(cid))
                                    cid = "102434";

                                SetProgressBarValue(progressBar, 0);
                                SetToolStripItemVisible(progressBar, true);
                                SetTimerEnabled(busyTimer, true);
                                SetToolStripItemText(statusLabel, GetSessionValue());
                                BeginBusyState();
                                // currentQuery carries the batch status text instead of the single
                                // one.
                                currentQuery = "(*)批量修改成功！";
                                SetUseWaitCursor(this, true);

                                ModelBatchUpdateColorItem mbuci = new ModelBatchUpdateColorItem();
                                // Builds one ModelUpdateColorItem per checked record, carrying A2
                                // as its id, Cid, UIC_A2, UIC_A3, the CreationTime ticks and the
                                // same kind and group fields as the single path.
                                foreach (var d in dic.Values)
                                {
                                    // A row that throws while being read is left out, and the
                                    // remaining rows are still added.
                                    try
                                    {
                                        ModelUpdateColorItem is_ = new ModelUpdateColorItem();
                                        SetModelColorItemId(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "A2")));
                                        SetModelColorItemCid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "Cid")));
                                        SetModelColorItemSid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A2")));
                                        SetModelColorItemChatKind(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A3")));
                                        DateTime dt = ConvertToDateTime(GetDataRowField(GetDataRowViewRow(d), "CreationTime"));
                                        long l_ = dt.Ticks;
                                        SetModelColorItemVtimeTick(is_, l_.ToString());
                                        if (IsXSTVisitor(d))
                                        {
                                            SetModelColorItemTgKindType(is_, "6962");
                                        }
                                        else if (IsSoGouTGVisitor(d))
                                        {
                                            if (IsSoGouTGVisitorZNZX(d))
                                            {
                                                SetModelColorItemTgKindType(is_, "搜狗推广组");
                                                SetModelColorItemQudaoUid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A230")));
                                                SetModelColorItemQudaoSid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A103")));
                                            }
                                            else
                                            {
                                                SetModelColorItemTgKindType(is_, "10860");
                                            }
                                        }
                                        else if (IsUCTGVisitorZNZX(d))
                                        {
                                            SetModelColorItemTgKindType(is_, "UC推广组");
                                            SetModelColorItemQudaoUid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A230")));
                                            SetModelColorItemQudaoSid(is_, CheckStringValue(GetDataRowField(GetDataRowViewRow(d), "UIC_A103")));
                                        }
                                        mbuci.datalist.Add(is_);
                                    }
                                    catch { }
                                }
                                // The worker is started only if at least one item was built.
                                if (mbuci != null && mbuci.datalist != null && GetColorItemCount(mbuci.datalist) != 0)
                                {
                                    // The whole batch is serialized as compact JSON and then
                                    // URL-encoded, giving one string passed as the worker's third
                                    // argument.
                                    string rows = (string)EncodeUrlText(SerializeToJson(mbuci, Formatting.None));
                                    StartBackgroundWork(dataLoadWorker, new string[] { cid, lvStr, rows });
                                }
                            }
                        }
                        catch { }
                    }
                }
                catch { }
            }
            finally
            {
                // Runs on every exit, including the early returns, and empties and releases the
                // collected map.
                try
                {
                    if (dic != null)
                    {
                        ClearDictionary(dic);
                        dic = null;
                    }
                }
                catch { }
            }
        }
    }
}
