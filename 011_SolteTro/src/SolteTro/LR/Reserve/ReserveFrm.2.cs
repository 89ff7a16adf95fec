/*
 * Handles the reservation form's background-worker round trips: the `act` field names the pending
 * operation, the worker is started with an argument array, and OnWorkerCompleted dispatches on
 * `act` and on the status string in slot 0 of the result. Depending on the branch, it refreshes
 * the cached dataset DSCache, rebuilds TBReserveStatus, sets the pager's record count, or shows
 * HTML. OnPageChanging and RefreshPage start the worker only when it is idle and set `act` before
 * RunWorkerAsync, so the completion handler reads the value that matches the run. OnCurrentChanged
 * ties row selection to RefreshPage and to the toolbar button state computed by UpdateToolButtons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Web;
using System.Windows.Forms;
using SolteTro.Net;
using SolteTro.Properties;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using SW.Rule;
using SW.DB;
using SW.Business;
using SolteTro.LR.Customer;
using SW.Control;
using System.ComponentModel;

namespace SolteTro.LR.Reserve
{
    public partial class ReserveFrm : Form
    {
        #region Event Process

        #region event - <Common>
        /// <summary>
        /// Runs after each worker run and picks a branch from the current `act` value together with
        /// the status in result slot 0. EndBusy comes first so the busy state ends on every path,
        /// including the early return on cancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                EndBusy();
                string errMsg = string.Empty;

                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                }
                else
                {
                    // The result is read as an array whose first slot is a status string. A status
                    // ending with the GetString(14732) text shows the shared message. The
                    // GetString(9148) status enters the per-action branches, GetString(14716) only
                    // clears Cancel, and any other status is shown to the user as message text.
                    object[] objRet = (object[])e.Result;

                    if (objRet[0].ToString().EndsWith(GetString(14732)))
                    {
                        ShowMessage(GetSharedValue26());
                    }
                    else if (Operators.CompareString(objRet[0].ToString(), GetString(9148), false) == 0)
                    {
                        // Full reload: slot 1 is the dataset, slot 2 the record count and slot 3 a
                        // URL-encoded status list.
                        if (Operators.CompareString(act, GetString(36770), false) == 0)
                        {
                            DSReserve dsReserveTmp = (DSReserve)objRet[1];
                            int status_count = (int)objRet[2];
                            // Clear runs before Merge because Merge alone would keep cached rows
                            // that are absent from the new result.
                            DSCache.Clear();
                            DSCache.Merge(dsReserveTmp);

                            string statusInfo = objRet[3].ToString();
                            if (!string.IsNullOrEmpty(statusInfo))
                            {
                                statusInfo = HttpUtility.UrlDecode(statusInfo);
                                // After decoding, entries are separated by '|' and each entry
                                // holds "id,name"; for example "3,Done|4,Void" becomes two rows
                                // (3, "Done") and (4, "Void"), and each name is URL-decoded again
                                // on its own. Entries with fewer than two comma parts are skipped.
                                // A non-numeric id throws and is caught by the outer handler,
                                // which can leave the table partly rebuilt. TBReserveStatus is
                                // cleared only when at least one non-empty entry exists, so an
                                // empty status string keeps the previous rows.
                                var statusArr = statusInfo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                if (statusArr.Length > 0)
                                {
                                    TBReserveStatus.Rows.Clear();
                                    int status_id = 0;
                                    string status_name = "";
                                    foreach (string value in statusArr)
                                    {
                                        var jArr = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (jArr.Length < 2) continue;
                                        status_id = Conversions.ToInteger(jArr[0]);
                                        status_name = HttpUtility.UrlDecode(jArr[1]);

                                        DataRow rrStatus = TBReserveStatus.NewRow();
                                        rrStatus[GetString(14698)] = status_id;
                                        rrStatus[GetString(29158)] = status_name;
                                        TBReserveStatus.Rows.Add(rrStatus);
                                    }
                                }
                            }
                            // The record count is applied even when no status list came back.
                            toolStrip.RecordCount = status_count;
                        }
                        else if (Operators.CompareString(act, GetString(460896), false) == 0)
                        {
                            // Page change: only the table returned by GetDsReserve is replaced, so
                            // the other tables in DSCache keep their contents.
                            DSReserve dsReserveTmp = (DSReserve)objRet[1];
                            GetDsReserve(DSCache).Clear();
                            GetDsReserve(DSCache).Merge(GetDsReserve(dsReserveTmp));
                            toolStrip.RecordCount = (int)objRet[2];
                        }
                        else if (Operators.CompareString(act, GetString(814800), false) == 0)
                        {   // 顯示Html
                            string errorMsg = objRet[1].ToString();
                            // The struct starts at its default. When slot 2 is null, ShowHtmlInfo
                            // receives all-default fields. Otherwise slot 2 must be a string array
                            // of at least four entries, read in the order chat, info, track,
                            // statistics.
                            ReserveFrm.HtmlInfo html = default(ReserveFrm.HtmlInfo);
                            if (objRet[2] != null)
                            {
                                string[] arr = (string[])objRet[2];
                                html.chat = arr[0];
                                html.info = arr[1];
                                html.track = arr[2];
                                html.statistics = arr[3];
                            }
                            ShowHtmlInfo(html);
                        }
                        else if (Operators.CompareString(act, GetString(814844), false) == 0)
                        {   // 新增
                            // Add: the slots hold id, type, phone, person and the date as ticks,
                            // which is turned back into a DateTime. When AddReservation returns
                            // false, a database error is shown and the cache is left untouched.
                            int reserve_id = Conversions.ToInteger(objRet[1]);
                            int reserve_type_id = Conversions.ToInteger(objRet[2]);
                            string mk_tel = objRet[3].ToString();
                            string mk_man = objRet[4].ToString();
                            long mk_date_ticks = Conversions.ToLong(objRet[5]);
                            var mk_date = new DateTime(mk_date_ticks);
                            if (!AddReservation(reserve_id, reserve_type_id, mk_tel, mk_man, mk_date))
                            {
                                ShowDbError(GetDbErrorTitle(), GetDbErrorText());
                            }
                            else
                            {
                                // Rows.Find needs a primary key on this table. A missing row is
                                // added with seven values that must follow the table's column
                                // order. Every column is then assigned by name, so an already
                                // cached row is overwritten the same way. AcceptChanges keeps the
                                // cache from showing these values as pending edits.
                                DataRow drrReserve = GetReservationTable(DSCache).Rows.Find(reserve_id);
                                if (drrReserve == null)
                                {
                                    drrReserve = GetReservationTable(DSCache).Rows.Add(new object[] { reserve_id, reserve_type_id, mk_tel, mk_man, mk_date, false, mk_date.Ticks });
                                }
                                drrReserve[GetString(14698)] = reserve_id;
                                drrReserve[GetString(14706)] = reserve_type_id;
                                drrReserve[GetString(61198)] = mk_tel;
                                drrReserve[GetString(278978)] = mk_man;
                                drrReserve[GetString(426924)] = mk_date;
                                drrReserve[GetString(36802)] = false;
                                drrReserve[GetString(426948)] = mk_date.Ticks;
                                drrReserve.AcceptChanges();
                            }
                        }
                        else if (Operators.CompareString(act, GetString(814884), false) == 0)
                        {   // 編輯
                            // Edit: only the phone, person and ticks columns change. The
                            // reservation type and the DateTime column assigned on add are left as
                            // they were.
                            int reserve_id = Conversions.ToInteger(objRet[1]);
                            string mk_tel = objRet[2].ToString();
                            string mk_man = objRet[3].ToString();
                            long mk_date_ticks = Conversions.ToLong(objRet[4]);
                            var mk_date = new DateTime(mk_date_ticks);
                            if (!EditReservation(reserve_id, mk_tel, mk_man, mk_date))
                            {
                                ShowDbError(GetDbErrorTitle(), GetDbErrorText());
                            }
                            else
                            {
                                DataRow drv = GetReservationTable(DSCache).Rows.Find(reserve_id);
                                if (drv != null)
                                {
                                    drv[GetString(61198)] = mk_tel;
                                    drv[GetString(278978)] = mk_man;
                                    drv[GetString(426948)] = mk_date.Ticks;
                                    drv.AcceptChanges();
                                }
                            }
                        }
                        else if (Operators.CompareString(act, GetString(814930), false) == 0)
                        {
                            // 刪除
                            int reserve_id = Conversions.ToInteger(objRet[1]);
                            // The date travels as ticks and is passed with the id to
                            // DeleteReservation.
                            long mk_date_ticks = Conversions.ToLong(objRet[2]);
                            var mk_date = new DateTime(mk_date_ticks);
                            if (!DeleteReservation(reserve_id, mk_date))
                            {
                                ShowDbError(GetDbErrorTitle(), GetDbErrorText());
                            }
                            else
                            {
                                DataRow deletedRow = GetReservationTable(DSCache).Rows.Find(reserve_id);
                                if (deletedRow != null)
                                {
                                    // Delete followed by AcceptChanges removes the row from the
                                    // cached table entirely instead of leaving it marked as
                                    // deleted.
                                    deletedRow.Delete();
                                    deletedRow.AcceptChanges();
                                }
                            }
                        }
                        else if (Operators.CompareString(act, GetString(814954), false) == 0)
                        {
                            // 取消訂位
                            int reserve_id = Conversions.ToInteger(objRet[1]);
                            var mk_date = new DateTime(Conversions.ToLong(objRet[2]));
                            if (!CancelReservation(reserve_id, mk_date))
                            {
                                ShowDbError(GetDbErrorTitle(), GetDbErrorText());
                            }
                            else
                            {
                                // Cancel looks the id up in the GetDsReserve table rather than the
                                // reservation table. AcceptChanges runs on that whole table, so
                                // any other pending changes in it are committed too.
                                DataRow cancelledRow = GetDsReserve(DSCache).Rows.Find(reserve_id);
                                if (cancelledRow != null)
                                {
                                    cancelledRow.Delete();
                                    GetDsReserve(DSCache).AcceptChanges();
                                }
                            }
                        }
                        else if (Operators.CompareString(act, GetString(213578), false) == 0)
                        {
                            // The failure message appears only when the result holds a single
                            // element. With more elements, the success message appears only when
                            // slot 2 equals the GetString(460916) text, and otherwise nothing is
                            // shown.
                            if (objRet.Length > 1)
                            {
                                if (Operators.CompareString(objRet[2].ToString(), GetString(460916), false) == 0)
                                {
                                    ShowMessage(GetSuccessMessage());
                                }
                            }
                            else
                            {
                                ShowMessage(GetFailureMessage());
                            }
                        }
                        else if (Operators.CompareString(act, GetString(780460), false) == 0)
                        {
                            // Status update: slot 1 is a Hashtable keyed by column-name strings,
                            // and slot 2 is the id passed to UpdateReservationStatus. The cached
                            // row is then found through the id stored in the Hashtable, not
                            // through slot 2.
                            var classHash = (Hashtable)objRet[1];
                            long reserve_id_tmp = Conversions.ToLong(objRet[2]);
                            if (!UpdateReservationStatus(classHash, reserve_id_tmp))
                            {
                                ShowMessage(GetSharedValue26());
                            }
                            else
                            {
                                DataRow drrReserve = GetDsReserve(DSCache).Rows.Find(Conversions.ToInteger(classHash[GetString(566748)]));
                                if (drrReserve != null)
                                {
                                    // This integer column is the one UpdateToolButtons reads to
                                    // enable the delete button, so updating it here changes the
                                    // button state on the next current-row change.
                                    drrReserve[GetString(29310)] = Conversions.ToInteger(classHash[GetString(29310)]);
                                    drrReserve[GetString(426962)] = classHash[GetString(426962)];
                                    GetDsReserve(DSCache).AcceptChanges();
                                }
                            }
                        }
                        else if (string.Equals(act, GetString(100652)))
                        {
                            // Array covariance lets the same result be read as object[] above and
                            // as string[] here, so for this action the worker has to return a
                            // string[]. The slots used are status, idKey, idValue, transKey,
                            // fileGUID and a numeric flag. A non-numeric flag throws into the
                            // outer handler.
                            bool bolEXec = true;
                            var targs = (string[])e.Result;
                            if (Operators.CompareString(targs[0], GetString(14732), false) == 0)
                            {
                                ShowMessage(GetSharedValue26());
                            }
                            else if (Operators.CompareString(targs[0], GetString(9148), false) == 0)
                            {
                                // An empty idKey skips the key handling and falls through to the
                                // debug log.
                                string idKey = targs[1];
                                string idValue = targs[2];
                                string transKey = targs[3];
                                string fileGUID = targs[4];
                                int actionflag = Conversions.ToInteger(targs[5]);
                                if (!string.IsNullOrEmpty(idKey))
                                {
                                    // Keys with this prefix suppress the log only when they match
                                    // GetString(102510) exactly. Any other prefixed key is logged
                                    // below.
                                    if (idKey.StartsWith(GetString(14732)))
                                    {
                                        if (Operators.CompareString(idKey, GetString(102510), false) == 0)
                                        {
                                            bolEXec = false;
                                            ShowMessage(GetMxrRecords());
                                        }
                                    }
                                    else
                                    {
                                        // A key without the prefix is stored under fileGUID, and a
                                        // repeated fileGUID overwrites the earlier key. The cached
                                        // HTML for transKey is then dropped, so if that is the
                                        // current row's key, RefreshPage misses the cache and asks
                                        // the worker again.
                                        bolEXec = false;
                                        if (!pendingValues.ContainsKey(fileGUID))
                                        {
                                            pendingValues.Add(fileGUID, idKey);
                                        }
                                        else
                                        {
                                            pendingValues[fileGUID] = idKey;
                                        }
                                        if (htmlInfos.ContainsKey(transKey))
                                        {
                                            htmlInfos.Remove(transKey);
                                        }
                                        RefreshPage();
                                    }
                                }
                            }
                            // Logging runs only when no branch above handled the result. The slots
                            // are joined with the GetString(102638) separator and passed through
                            // EncodeText, and any failure while logging is swallowed so it cannot
                            // reach the outer handler.
                            if (bolEXec)
                            {
                                try
                                {
                                    if (targs != null && targs.Length != 0)
                                    {
                                        LogDebugMessage(string.Format(GetString(814998), EncodeText(string.Join(GetString(102638), targs))));
                                    }
                                    else
                                    {
                                        LogDebugMessage(string.Format(GetString(814998), GetString(102618)));
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else if (Operators.CompareString(objRet[0].ToString(), GetString(14716), false) == 0)
                    {
                        // This status only resets the Cancel flag and shows nothing.
                        Cancel = false;
                    }
                    else
                    {
                        errMsg = objRet[0].ToString();
                        ShowMessage(errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any branch, including bad casts or conversions of result slots,
                // are logged and not rethrown, so a malformed result can leave the cache partly
                // updated.
                LogDebugMessage(GetString(370316) + ex.ToString());
            }
            finally
            {
                // Both cursors are reset on every path, including the early return on cancel.
                historyGrid.Cursor = Cursors.Default;
                lsn318Wcooc.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A page change that arrives while the worker is busy is dropped, not queued. The array
        /// order (page index, page size, start date, end date, SavedPath, pendingTitle) is what the
        /// worker receives, and the GetString(460896) branch of OnWorkerCompleted handles the
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPageChanging(object sender, PageChangingEventArgs e)
        {
            if (!Worker.IsBusy)
            {
                StatusLabel.Text = GetLoadingText();
                BeginBusy();
                // `act` must be set before RunWorkerAsync because the completion handler reads it
                // to choose the branch. The IsBusy check keeps a running job's `act` from being
                // overwritten.
                act = GetString(460896);
                object[] arr = new object[] {
                    toolStrip.CurrentPageIndex,
                    toolStrip.PageSize,
                    startDate,
                    endDate,
                    SavedPath,
                    pendingTitle
                };
                Worker.RunWorkerAsync(arr);
            }
        }

        #endregion

        #region event - <Customer.X>
        /// <summary>
        /// Each change of the current row refreshes the HTML or status view first and then the
        /// toolbar state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCurrentChanged(object sender, EventArgs e)
        {
            RefreshPage();
            UpdateToolButtons();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateToolButtons()
        {
            object current = ResultBindings.Current;
            // The chained assignment enables all four buttons only when a current row exists.
            // Delete is then narrowed: with a current row whose GetString(29310) column is 0,
            // edit, new and save stay enabled while delete is disabled.
            editButton.Enabled = newButton.Enabled = deleteButton.Enabled = saveButton.Enabled = current != null;
            if (current != null)
            {
                var _ds = (System.Data.DataRowView)current;
                deleteButton.Enabled = Conversions.ToInteger(_ds[GetString(29310)]) != 0;
            }
            else
            {
                deleteButton.Enabled = false;
            }
        }
        #endregion

        #region sub - <HTML>
        /// <summary>
        /// Reads the current row's id and HTML key, which stay 0 and empty when no row is current.
        /// On the reservation tab it filters the status list; on any other tab it shows HTML in the
        /// shared Browser control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshPage()
        {
            try
            {
                int reserve_id = 0;
                string info_html = string.Empty;
                object current = ResultBindings.Current;

                if (current != null)
                {
                    var _ds = (DataRowView)current;
                    reserve_id = Conversions.ToInteger(_ds[GetString(14698)]);
                    info_html = _ds[GetString(426748)].ToString();
                }

                if (mainTabs.SelectedTab == reservePage)
                {
                    // With no current row, the filter is built with id 0.
                    statusBinding.Filter = string.Format(GetString(815058), reserve_id);
                }
                else
                {
                    // The single Browser instance is moved from its current tab page to the
                    // selected tab, so all non-reservation tabs share it. The cast throws if
                    // Browser's parent is not a TabPage, and the catch below logs that.
                    TabPage page = (TabPage)Browser.Parent;
                    if (page.Controls.Contains(Browser))
                    {
                        page.Controls.Remove(Browser);
                    }
                    mainTabs.SelectedTab.Controls.Add(Browser);

                    // An empty key clears the view. A cached key is shown directly without a
                    // worker run.
                    if (string.IsNullOrEmpty(info_html))
                    {
                        HtmlContent = "";
                    }
                    else if (htmlInfos.ContainsKey(info_html))
                    {
                        ShowHtmlInfo((ReserveFrm.HtmlInfo)htmlInfos[info_html]);
                    }
                    else if (!Worker.IsBusy)
                    {
                        StatusLabel.Text = GetLoadingText();
                        BeginBusy();
                        act = GetString(814800);
                        // The worker receives the key and both date-picker values, and the
                        // GetString(814800) branch of OnWorkerCompleted displays the result
                        // through ShowHtmlInfo.
                        Worker.RunWorkerAsync(new object[] { info_html, dtp1.Value, dtp2.Value });
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged and not rethrown, so a selection change never raises an
                // exception out of this method.
                LogDebugMessage(GetString(815070) + ex.ToString());
            }
        }
        #endregion

        #endregion
    }
}
