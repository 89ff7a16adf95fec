/*
 * Lets the user change the chat kind of conversation records shown in a grid, either for the
 * current record or, when the batch setting is on, for every checked record. UpdateChatKind
 * collects checked rows keyed by EID and compares them with the binding source's current row to
 * choose single or batch mode. It then shows a SetChatKindFrm dialog and starts loadWorker with
 * the parameters packed into a string array. HandleLoad runs that flow from an event and swallows
 * any exception, and ApplyChatKindUpdate routes to StartRecordsLoad or EditViewNote depending on
 * whether its third argument matches one fixed literal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Event handler entry point; any exception from the chat-kind flow is discarded so it
        /// never reaches the event's caller.
        /// </summary>
        private void HandleLoad(object a, EventArgs b)
        {
            try
            {
                UpdateChatKind();
            }
            catch { }
        }

        private void UpdateChatKind()
        {
            DataGridViewColumn c_GridViewColumn = null;
            int i;
            // drv_dict is created lazily and stays null when nothing is checked; later code treats
            // null and empty alike as having no checked rows.
            Dictionary<int, DataRowView> drv_dict = null;
            try
            {
                DataRowView tmpDataRowView = null;
                bool isBatch = false;
                bool bisNUll = false;
                try
                {
                    // Checked rows are gathered only when IsOpenHistoryBatchSetting returns true
                    // for the current settings; otherwise drv_dict stays null and the flow falls
                    // through to single mode.
                    bisNUll = !IsOpenHistoryBatchSetting(GetSystemSettings());
                    if (bisNUll == false)
                    {
                        c_GridViewColumn = (DataGridViewColumn)recordsGrid.Columns[columnPrefix];
                        // The checkbox column is looked up by the name held in columnPrefix; if it
                        // is missing, hidden or the grid has no rows, nothing is gathered.
                        if (c_GridViewColumn != null && c_GridViewColumn.Visible && recordsGrid.Rows.Count > 0)
                        {
                            for (i = 0; i < recordsGrid.Rows.Count; i++)
                            {
                                if (CheckBool(recordsGrid.Rows[i].Cells[c_GridViewColumn.Index].Value) == false)
                                {
                                    continue;
                                }
                                // Rows not bound to a DataRowView keep the -1 sentinel and are
                                // skipped, as are rows whose EID is negative.
                                DataRowView rowView = recordsGrid.Rows[i].DataBoundItem as DataRowView;
                                int tmpEncnterId = -1;
                                if (rowView != null)
                                {
                                    // A conversion exception here is caught by the surrounding
                                    // block, which ends the whole scan; rows gathered before it
                                    // stay in drv_dict.
                                    tmpEncnterId = Convert.ToInt32(rowView["EID"]);
                                }
                                if (tmpEncnterId >= 0 && rowView != null)
                                {
                                    if (drv_dict == null)
                                    {
                                        drv_dict = new Dictionary<int, DataRowView>();
                                    }
                                    // Only the first checked row per EID is kept, so two checked
                                    // rows that both have EID 5 yield a single entry.
                                    bisNUll = !drv_dict.ContainsKey(tmpEncnterId);
                                    if (bisNUll == true)
                                    {
                                        drv_dict.Add(tmpEncnterId, rowView);
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }

                object current = null;
                try
                {
                    // The current row is read in its own try so a failure here leaves
                    // tmpDataRowView null without discarding the checked rows.
                    current = recordsBindingSource.Current;
                    if (current != null)
                    {
                        tmpDataRowView = current as DataRowView;
                    }

                }
                catch { }

                try
                {
                    if (drv_dict != null && drv_dict.Count > 0)
                    {
                        // Single mode is kept only when exactly one row is checked and it is the
                        // current row: checked {5} with current 5 stays single, while checked {5,
                        // 7}, or checked {5} with current 7, switches to batch. If the current EID
                        // cannot be converted, the exception leaves isBatch false.
                        if (drv_dict.Count != 1 || tmpDataRowView == null || !drv_dict.ContainsKey(Convert.ToInt32(tmpDataRowView["EID"])))
                        {
                            isBatch = true;
                        }
                        else
                        {
                            isBatch = false;
                        }
                    }
                }
                catch { }

                // With no checked rows isBatch also stays false, so the current row is edited on
                // its own.
                if (isBatch == false)
                {
                    try
                    {
                        if (tmpDataRowView == null)
                        {
                            // Returning here still runs the finally block that clears drv_dict.
                            return;
                        }
                        SetChatKindFrm setChatKindFrmObj = new SetChatKindFrm();
                        SetChatKindBatchMode(setChatKindFrmObj, false);
                        // The dialog is preloaded with the row's existing chat kind, which the
                        // comparison below uses to detect an unchanged value.
                        setChatKindFrmObj.chatkindStr = (string)CheckString(tmpDataRowView["ChatKind"]);
                        bisNUll = setChatKindFrmObj.ShowDialog() != System.Windows.Forms.DialogResult.OK;
                        if (bisNUll == false)
                        {
                            // Confirming the dialog with the same value as before starts no
                            // background work.
                            if (string.Compare(setChatKindFrmObj.chatkindStr, (string)CheckString(tmpDataRowView["ChatKind"])) == 0)
                            {
                                return;
                            }
                            // Progress display and timers are reset and started, and IsFiltUIState
                            // is set, before the worker is launched.
                            progressBar.Value = 0;
                            progressBar.Enabled = true;
                            refreshTimer.Enabled = true;
                            statusLabel.Text = Convert.ToString(FetchRecordCount());
                            ReconnectTimer();
                            statusMessage = "修改聊天类型.";
                            IsFiltUIState = true;

                            // The chat time is passed to the worker as its tick count in decimal
                            // text.
                            string tmpChatTime = ConvertToDateTime(tmpDataRowView["chattimeTicksLong"]).Ticks.ToString();
                            string tmpKindType = string.Empty;
                            string tmpQudaoUid = string.Empty;
                            string tmpQudaoSid = string.Empty;
                            // Checks run in the order XST, SoGou, UC, so a row matching more than
                            // one gets the first match; a row matching none is sent with empty
                            // kind type, uid and sid. Only the ZNZX variants fill uid and sid from
                            // Butler_Name and Custom_Host.
                            if (IsXSTVisitor(tmpDataRowView))
                            {
                                tmpKindType = "XST";
                            }
                            else if (IsSoGouTGVisitor(tmpDataRowView))
                            {
                                if (IsSoGouTGVisitorZNZX(tmpDataRowView))
                                {
                                    tmpKindType = "SoGouZNZX";
                                    tmpQudaoUid = (string)CheckString(tmpDataRowView["Butler_Name"]);
                                    tmpQudaoSid = (string)CheckString(tmpDataRowView["Custom_Host"]);
                                }
                                else
                                {
                                    tmpKindType = "SoGou";
                                }
                            }
                            else if (IsUCTGVisitorZNZX(tmpDataRowView))
                            {
                                tmpKindType = "UCTZNZX";
                                tmpQudaoUid = (string)CheckString(tmpDataRowView["Butler_Name"]);
                                tmpQudaoSid = (string)CheckString(tmpDataRowView["Custom_Host"]);
                            }

                            // The worker receives eight strings in this fixed order: new chat
                            // kind, Custom_RealName, chat ticks, USERNAME, kind type, xidStr, uid,
                            // sid. The batch path below passes only two.
                            loadWorker.RunWorkerAsync(new string[] { setChatKindFrmObj.chatkindStr, (string)CheckString(tmpDataRowView["Custom_RealName"]), tmpChatTime, (string)CheckString(tmpDataRowView["USERNAME"]), tmpKindType,
                            (string)CheckString(tmpDataRowView["xidStr"]), tmpQudaoUid, tmpQudaoSid });
                        }
                    }
                    catch { }
                    // Single mode ends here whether or not the dialog was confirmed, so the batch
                    // code never runs for it.
                    return;
                }

                try
                {
                    bisNUll = drv_dict != null && drv_dict.Count != 0 && drv_dict.Values != null && drv_dict.Values.Count != 0;
                    if (bisNUll == false)
                    {
                        return;
                    }
                    SetChatKindFrm setChatKindFrmObj2 = new SetChatKindFrm();
                    SetChatKindBatchMode(setChatKindFrmObj2, true);
                    // The batch dialog starts with an empty chat kind, since the checked rows may
                    // each hold different values.
                    setChatKindFrmObj2.chatkindStr = string.Empty;
                    bisNUll = setChatKindFrmObj2.ShowDialog() != System.Windows.Forms.DialogResult.OK;
                    if (bisNUll == false)
                    {
                        progressBar.Value = 0;
                        progressBar.Enabled = true;
                        refreshTimer.Enabled = true;
                        statusLabel.Text = Convert.ToString(FetchRecordCount());
                        ReconnectTimer();
                        statusMessage = "批量修改聊天类型.";
                        IsFiltUIState = true;

                        ModelBatchUpdateChatKindItem modelObj = new ModelBatchUpdateChatKindItem();
                        foreach (DataRowView it in drv_dict.Values)
                        {
                            try
                            {
                                // Each checked row becomes one ModelUpdateChatKindItem; a row
                                // whose fields throw is skipped by the inner catch while the
                                // remaining rows are still added.
                                ModelUpdateChatKindItem modelItem = new ModelUpdateChatKindItem();
                                SetChatKindItemId(modelItem, CheckString(it["EID"]));
                                SetChatKindItemCid(modelItem, CheckString(it["USERNAME"]));
                                SetChatKindItemSid(modelItem, CheckString(it["Custom_RealName"]));
                                // The item's chat kind field is filled from the row's xidStr,
                                // while the newly chosen chat kind travels separately as the
                                // worker's first argument.
                                SetChatKindItemChatKind(modelItem, CheckString(it["xidStr"]));
                                long tmpChatTimeLong = ConvertToDateTime(it["chattimeTicksLong"]).Ticks;
                                SetChatKindItemVTimeTick(modelItem, tmpChatTimeLong.ToString());

                                // The XST, SoGou, UC precedence matches single mode, except that
                                // here a row matching none gets no kind type set at all.
                                bool bisXSTVisitor = IsXSTVisitor(it);
                                if (bisXSTVisitor == true)
                                {
                                    SetChatKindItemTgKindType(modelItem, "XST");
                                }
                                else
                                {
                                    bool c_chkVisitor = IsSoGouTGVisitor(it);
                                    if (c_chkVisitor == true)
                                    {
                                        bool c_chkVisitor_ZX = IsSoGouTGVisitorZNZX(it);
                                        if (c_chkVisitor_ZX == true)
                                        {
                                            SetChatKindItemTgKindType(modelItem, "SoGouZNZX");
                                            SetChatKindItemQudaoUid(modelItem, CheckString(it["Butler_Name"]));
                                            SetChatKindItemQudaoSid(modelItem, CheckString(it["Custom_Host"]));
                                        }
                                        else
                                        {
                                            SetChatKindItemTgKindType(modelItem, "SoGou");
                                        }
                                    }
                                    else
                                    {
                                        bool c_chkVisitorZNZX = IsUCTGVisitorZNZX(it);
                                        if (c_chkVisitorZNZX == true)
                                        {
                                            SetChatKindItemTgKindType(modelItem, "UCTZNZX");
                                            SetChatKindItemQudaoUid(modelItem, CheckString(it["Butler_Name"]));
                                            SetChatKindItemQudaoSid(modelItem, CheckString(it["Custom_Host"]));
                                        }
                                    }
                                }

                                modelObj.datalist.Add(modelItem);
                            }
                            catch { }
                        }
                        // If every row failed to convert, no request is sent.
                        bisNUll = modelObj != null && modelObj.datalist != null && modelObj.datalist.Count != 0;
                        if (bisNUll == false)
                        {
                            return;
                        }
                        // The item list is serialized as unindented JSON and passed through
                        // EncodeRequestData; the worker then gets the new chat kind and this
                        // encoded text.
                        string tmpParm = (string)EncodeRequestData(modelObj.ToJson(Formatting.None));

                        loadWorker.RunWorkerAsync(new string[] { setChatKindFrmObj2.chatkindStr, tmpParm });
                    }
                }
                catch { }

            }
            catch { }
            finally
            {
                try
                {
                    // drv_dict is emptied on every exit path, including the early returns above.
                    if (drv_dict != null)
                    {
                        drv_dict.Clear();
                        drv_dict = null;
                    }
                }
                catch { }
            }
        }

        private void ApplyChatKindUpdate(int uwttNWOJVB, string GRM9O7TanA, string WU1M27xq57)
        {
            try
            {
                // StartRecordsLoad with mode 2 is the default, taken when the third argument is
                // null, empty or anything other than this exact literal under CompareTo's
                // culture-sensitive comparison; only an exact match goes to EditViewNote.
                if (string.IsNullOrEmpty(WU1M27xq57) || WU1M27xq57.CompareTo(" 文者·仙笠__【免费观看雪鹰领主】2022年庄伊阁最新科幻电影完整版_HD1080p+.mp4") != 0)
                {
                    this.StartRecordsLoad(uwttNWOJVB, GRM9O7TanA, 2);
                }
                else
                {
                    this.EditViewNote(uwttNWOJVB, GRM9O7TanA);
                }
            }
            catch
            {
            }
        }
    }
}
