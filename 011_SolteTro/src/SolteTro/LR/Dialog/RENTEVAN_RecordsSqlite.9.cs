/*
 * Saves a customer classification (a colour index and its item text) chosen in a
 * CustomerClassificationFrm dialog, either for the grid's current record or for a set of records
 * checked in the grid. The method first collects checked rows keyed by Id, then reads the binding
 * source's current row, and picks single or batch mode from those two results. Single mode
 * pre-selects the row's stored colour and hands loadWorker a nine-string array. Batch mode builds
 * a ModelBatchUpdateColorItem, serializes it with Newtonsoft.Json and hands loadWorker a
 * three-string array. Both paths start the progress bar, refresh timer and wait cursor first, and
 * the collected dictionary is cleared on exit.
 */
#pragma warning disable CS0109

using C1.Win.C1FlexGrid;
using SolteTro.LR.Common;
using SolteTro.LR.Model;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Each step sits in its own try with an empty catch. A failure while collecting checked
        /// rows or reading the current row leaves drvs or oldRow null, and the method falls through
        /// to the later checks instead of stopping.
        /// </summary>
        private void SaveClassificationChanges()
        {
            // Stays null unless at least one checked, bound row with a non-negative Id is found;
            // the mode choice, the batch guard and the finally block all test for that null.
            Dictionary<int, DataRowView> drvs = null;
            try
            {
                DataRowView oldRow = null;
                bool isBatch = false;
                try
                {
                    // Checked rows are gathered only when all three hold: the current settings
                    // pass IsOpenHistoryBatchSetting, MergeJsonValues returns a visible
                    // DataGridViewColumn, and the grid has rows.
                    if (IsOpenHistoryBatchSetting(GetCurrentSettings()))
                    {
                        DataGridViewColumn hcc = MergeJsonValues(this.recordsGrid, this.columnPrefix) as DataGridViewColumn;
                        if (null != hcc && hcc.Visible && 0 < this.recordsGrid.Rows.Count)
                        {
                            for (int i = 0; i < this.recordsGrid.Rows.Count; i++)
                            {
                                DataGridViewRow dgr = this.recordsGrid.Rows[i];
                                // Rows whose cell value does not pass CheckBool are skipped.
                                if (!CheckBool(dgr.Cells[hcc.DisplayIndex].Value))
                                {
                                    continue;
                                }

                                DataRowView drv = dgr.DataBoundItem as DataRowView;
                                // index stays -1 when the row has no DataRowView, so the test
                                // below drops unbound rows and rows with a negative Id alike.
                                int index = -1;
                                if (null != drv)
                                {
                                    index = Convert.ToInt32(drv.Row["Id"]);
                                }
                                if (0 > index || null == drv)
                                {
                                    continue;
                                }

                                if (null == drvs)
                                {
                                    drvs = new Dictionary<int, DataRowView>();
                                }
                                // Keyed by Id, so a record that appears in two grid rows is added
                                // once, and the first row seen is the one kept.
                                if (!drvs.ContainsKey(index))
                                {
                                    drvs.Add(index, drv);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // The binding source's current item is the record the single path edits. A
                    // current item that is not a DataRowView throws on the cast; the exception is
                    // swallowed and oldRow stays null.
                    object current = this.recordsBindingSource.Current;
                    if (null != current)
                    {
                        oldRow = (DataRowView)current;
                    }
                }
                catch
                {
                }

                try
                {
                    if (null != drvs && 0 < drvs.Count)
                    {
                        // Batch mode is chosen unless exactly one row is checked and it is the
                        // current row. For example, checked Ids {5} with current Id 5 gives single
                        // mode, while {5} with current Id 7, or {5, 7}, gives batch mode. With no
                        // checked rows, isBatch stays false.
                        if (1 != drvs.Count || null == oldRow || !drvs.ContainsKey(Convert.ToInt32(oldRow.Row["Id"])))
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
                        // With no current row there is nothing to classify, so the dialog is not
                        // shown.
                        if (null == oldRow)
                        {
                            return;
                        }

                        string color = (string)CheckString(oldRow.Row["ColorName"]);
                        CustomerClassificationFrm ccForm = new CustomerClassificationFrm();
                        // The stored colour is used for pre-selection only when it is non-empty
                        // and converts to a non-negative integer. A non-numeric value throws out
                        // of this try, and the dialog is never shown.
                        if (!string.IsNullOrEmpty(color) && -1 < Convert.ToInt32(color))
                        {
                            for (int i = 0; i < ccForm.imageCombo1.Items.Count; i++)
                            {
                                if (ccForm.imageCombo1.Items[i].GetType() != typeof(ImageComboItem))
                                {
                                    continue;
                                }

                                ImageComboItem item = (ImageComboItem)ccForm.imageCombo1.Items[i];
                                // Compares the stored colour text with each item's ImageIndex as
                                // text, so a stored "3" selects the item whose ImageIndex is 3.
                                if (TextEquals(color, item.ImageIndex.ToString()))
                                {
                                    ccForm.imageCombo1.SelectedItem = item;
                                    break;
                                }
                            }
                        }

                        // If no item matched, the first item is selected, so the dialog always
                        // opens with a selection.
                        if (0 > ccForm.imageCombo1.SelectedIndex)
                        {
                            ccForm.imageCombo1.SelectedIndex = 0;
                        }

                        SetCustomerBatchMode(ccForm, false);
                        ccForm.HistoryRow = oldRow;
                        ccForm.Cid = (string)CheckString(oldRow.Row["KeHuCode"]);

                        if (DialogResult.OK != ccForm.ShowDialog(this))
                        {
                            return;
                        }

                        string itemTag = "";
                        color = "";
                        // Index 0 counts as no choice. Only a selection above index 0 supplies a
                        // colour and item text; otherwise colour falls back to "0" and itemTag
                        // stays empty.
                        if (0 < ccForm.imageCombo1.SelectedIndex)
                        {
                            ImageComboItem selected = (ImageComboItem)ccForm.imageCombo1.SelectedItem;
                            color = selected.ImageIndex.ToString();
                            itemTag = selected.Text;
                        }
                        if (string.IsNullOrEmpty(color))
                        {
                            color = "0";
                        }

                        // The progress UI and wait cursor are switched on before the worker
                        // starts, so they are visible while it runs.
                        this.progressBar.Value = 0;
                        this.progressBar.Visible = true;
                        this.refreshTimer.Enabled = true;
                        this.statusLabel.Text = (string)LoadCustomerList();
                        UpdateStatusDisplay();
                        this.statusMessage = "正在保存分类...";
                        this.UseWaitCursor = true;

                        // CreateDate is sent as its DateTime tick count written in decimal text.
                        DateTime time = ConvertToDateTime(oldRow.Row["CreateDate"]);
                        long tick = time.Ticks;
                        string timeTick = tick.ToString();

                        string name = string.Empty;
                        string qudaoUid = string.Empty;
                        string qudaoSid = string.Empty;
                        // The visitor checks run in this order, and the first match sets the
                        // channel name. QudaoUid and QudaoSid are read only in the two branches
                        // that set them; a row matching none of the checks sends empty strings for
                        // all three.
                        if (IsXSTVisitor(oldRow))
                        {
                            name = "小时通";
                        }
                        else if (IsSoGouTGVisitor(oldRow))
                        {
                            if (IsSoGouTGVisitorZNZX(oldRow))
                            {
                                name = "搜狗推广";
                                qudaoUid = (string)CheckString(oldRow.Row["QudaoUid"]);
                                qudaoSid = (string)CheckString(oldRow.Row["QudaoSid"]);
                            }
                            else
                            {
                                name = "电话营销";
                            }
                        }
                        else if (IsUCTGVisitorZNZX(oldRow))
                        {
                            name = "UC推广";
                            qudaoUid = (string)CheckString(oldRow.Row["QudaoUid"]);
                            qudaoSid = (string)CheckString(oldRow.Row["QudaoSid"]);
                        }

                        // The nine strings go in a fixed order: colour, item text, KeHuCode, tick
                        // text, channel name, SaleName, CustomerMode, QudaoUid, QudaoSid. The
                        // batch path sends a three-element array instead.
                        loadWorker.RunWorkerAsync(
                            new string[] { color, itemTag, (string)CheckString(oldRow.Row["KeHuCode"]), timeTick, name, (string)CheckString(oldRow.Row["SaleName"]), (string)CheckString(oldRow.Row["CustomerMode"]), qudaoUid, qudaoSid });
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // Stops here if batch mode is reached without any collected rows.
                        if (null == drvs || 0 == drvs.Count || null == drvs.Values || 0 == drvs.Values.Count)
                        {
                            return;
                        }

                        CustomerClassificationFrm ccForm = new CustomerClassificationFrm();
                        // The batch dialog always opens on the first item, since no single row's
                        // stored colour applies.
                        ccForm.imageCombo1.SelectedIndex = 0;
                        SetCustomerBatchMode(ccForm, true);

                        if (DialogResult.OK != ccForm.ShowDialog(this))
                        {
                            return;
                        }

                        string color = "";
                        string itemTag = "";
                        if (0 < ccForm.imageCombo1.SelectedIndex)
                        {
                            ImageComboItem selected = (ImageComboItem)ccForm.imageCombo1.SelectedItem;
                            color = selected.ImageIndex.ToString();
                            itemTag = selected.Text;
                        }
                        if (string.IsNullOrEmpty(color))
                        {
                            color = "0";
                        }

                        this.progressBar.Value = 0;
                        this.progressBar.Visible = true;
                        this.refreshTimer.Enabled = true;
                        this.statusLabel.Text = (string)LoadCustomerList();
                        UpdateStatusDisplay();
                        this.statusMessage = "正在批量保存分类...";
                        this.UseWaitCursor = true;

                        ModelBatchUpdateColorItem batch = new ModelBatchUpdateColorItem();
                        // Each checked record becomes one ModelUpdateColorItem carrying its Id,
                        // KeHuCode, SaleName, CustomerMode and CreateDate ticks. A row that throws
                        // while being read is left out, and the remaining rows are still
                        // processed.
                        foreach (DataRowView drv in drvs.Values)
                        {
                            try
                            {
                                ModelUpdateColorItem updateItem = new ModelUpdateColorItem();
                                SetColorItemId(updateItem, CheckString(drv.Row["Id"]));
                                SetColorItemCid(updateItem, CheckString(drv.Row["KeHuCode"]));
                                SetColorItemSid(updateItem, CheckString(drv.Row["SaleName"]));
                                SetColorItemChatKind(updateItem, CheckString(drv.Row["CustomerMode"]));
                                DateTime time = ConvertToDateTime(drv.Row["CreateDate"]);
                                long tick = time.Ticks;
                                SetColorItemVTimeTick(updateItem, tick.ToString());

                                // The same channel rules as the single path, applied to each row
                                // on its own.
                                if (IsXSTVisitor(drv))
                                {
                                    SetColorItemTgKindType(updateItem, "小时通");
                                }
                                else if (IsSoGouTGVisitor(drv))
                                {
                                    if (IsSoGouTGVisitorZNZX(drv))
                                    {
                                        SetColorItemTgKindType(updateItem, "搜狗推广");
                                        SetColorItemQudaoUid(updateItem, CheckString(drv.Row["QudaoUid"]));
                                        SetColorItemQudaoSid(updateItem, CheckString(drv.Row["QudaoSid"]));
                                    }
                                    else
                                    {
                                        SetColorItemTgKindType(updateItem, "电话营销");
                                    }
                                }
                                else if (IsUCTGVisitorZNZX(drv))
                                {
                                    SetColorItemTgKindType(updateItem, "UC推广");
                                    SetColorItemQudaoUid(updateItem, CheckString(drv.Row["QudaoUid"]));
                                    SetColorItemQudaoSid(updateItem, CheckString(drv.Row["QudaoSid"]));
                                }

                                batch.datalist.Add(updateItem);
                            }
                            catch
                            {
                            }
                        }

                        // If every row failed, the worker is not started.
                        if (null == batch || null == batch.datalist || 0 == batch.datalist.Count)
                        {
                            return;
                        }

                        // The whole batch goes to the worker as one compact JSON string, next to
                        // the colour and item text shared by all rows.
                        string json = JsonConvert.SerializeObject(batch, Formatting.None);
                        loadWorker.RunWorkerAsync(new string[] { color, itemTag, json });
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
                // Runs on every exit, including the early returns, so the Id dictionary is emptied
                // and released each time.
                try
                {
                    if (null != drvs)
                    {
                        drvs.Clear();
                        drvs = null;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
