/*
 * Handles the end of the form's single background job by switching on CurrentCommand and reading
 * b.Result in the shape that command returns: a dataset, a string array, an object array or a
 * stream. Results are merged into AttackData and HistoryCacheData, pending rule states go into
 * PendingValues, and the HTML for the selected result tab is pushed into Html. RefreshView is one
 * path that starts a job: it disables toolbar controls, resets and shows the progress bar, starts
 * PollTimer, sets the command and launches the worker. While the job runs, timer ticks drive
 * RunProgressAnimation, and the completion handler's finally block restores the controls, stops
 * the timer and hides the bar whatever the command or outcome.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm : Form
    {
        /// <summary>
        /// Depends on CurrentCommand still holding the value it had when the job started; a command
        /// that matches no branch gets only the cleanup in the finally block.
        /// </summary>
        private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
        {
            try
            {
                // Any exception from the branches below, including an invalid cast when Result is
                // not the type a command expects, is logged here so that it does not leave the
                // event handler and the finally cleanup still runs.
                try
                {
                    this.UseWaitCursor = true;
                    // Returning here still runs the finally block, so a cancelled or failed job
                    // leaves the form usable again.
                    if (b.Cancelled) return;
                    // Reading b.Result when Error is set would rethrow the worker's exception, so
                    // the error case must return before any branch touches Result.
                    if (b.Error != null)
                    {
                        ShowMessage(b.Error.Message);
                        return;
                    }
                    // Clearing before merging drops rows that the new dataset no longer holds;
                    // Merge alone would keep them. The check matches the exact type, and a null
                    // Result makes GetType throw into the catch below.
                    if (this.CurrentCommand == "ReflashRecord")
                    {
                        if (b.Result.GetType() == typeof(AttackDS))
                        {
                            AttackDS ds = (AttackDS)b.Result;
                            AttackData.Clear();
                            this.AttackData.Merge(ds);
                        } 
                    }
                    else if (this.CurrentCommand == "GetRecordDataAndCalStatus")
                    {
                        // isShow decides whether the raw result array is logged at the end; it is
                        // cleared only on the "11" and "00" rule paths.
                        bool isShow = true;
                        string[] r = (string[])b.Result;
                        // The "01" path reads r[1] to r[4], so it needs at least five entries. A
                        // shorter array throws into the outer catch. Any other r[0] value only
                        // reaches the logging step.
                        if (r[0].CompareTo("00") == 0)
                        {
                            ShowMessage(GetLocalSetting());
                        }
                        else if (r[0].CompareTo("01") == 0)
                        {
                            string rule = r[1];
                            string cs = r[2];
                            string hcs = r[3];
                            string bh = r[4];
                            // A rule of "11" shows a message and "00" records a pending state. Any
                            // other non-empty rule, like an empty one, falls through to logging.
                            if (!string.IsNullOrEmpty(rule))
                            {
                                if (rule.CompareTo("00") != 0)
                                {
                                    if (rule.CompareTo("11") == 0)
                                    {
                                        isShow = false;
                                        ShowMessage(GetCurrentSession());
                                    }
                                }
                                else
                                {
                                    isShow = false;
                                    // Adds the entry, or overwrites it, keyed by bh, so a repeated
                                    // bh keeps only the latest rule.
                                    if (!this.PendingValues.ContainsKey(bh))
                                    {
                                        this.PendingValues.Add(bh, rule);
                                    }
                                    else
                                    {
                                        this.PendingValues[bh] = rule;
                                    }
                                    // Find searches on the history table's primary key, so hcs
                                    // must match that key. Either branch refreshes the record
                                    // list; the only difference is whether the cached row is
                                    // deleted first.
                                    DataRow dr = this.HistoryCacheData.HistoryCache.Rows.Find(hcs);
                                    this.ResultGrid.Enabled = (true);
                                    if (dr != null)
                                    {
                                        dr.Delete();
                                        RefreshRecordList();
                                    }
                                    else
                                    {
                                        RefreshRecordList();
                                    }
                                }
                            }
                        }
                        if (isShow)
                        {
                            // The empty catch keeps a logging failure from reaching the outer
                            // handler.
                            try
                            {
                                if (r != null && r.Length > 0)
                                {
                                    LogDebug(string.Format("GetRecordDataAndCalStatus:{0}", string.Join(",", r)));
                                }
                                else
                                {
                                    LogDebug(string.Format("GetRecordDataAndCalStatus:{0}", "null"));
                                }
                            }
                            catch { }
                        }
                    }
                    else if (this.CurrentCommand == "DownloadRule")
                    {
                        // Result here is an object array holding a key and a string array of
                        // pages. The page array is indexed up to [4], so it needs at least five
                        // entries.
                        if (b.Result != null)
                        {
                            object[] m = (object[])b.Result;
                            string key = m[0].ToString();
                            string[] pages = (string[])m[1];
                            if (pages != null)
                            {
                                // The downloaded fifth page is replaced with HTML built locally
                                // from the key before it is cached, so the cache row and tab 0
                                // both use the built version.
                                pages[4] = BuildHtml(key);
                                AddHistoryRow(this.HistoryCacheData.HistoryCache, key, pages[0], pages[1], pages[2], pages[3], pages[4]);
                                // Tab index to page index mapping: tab 0 shows pages[4], tab 1
                                // shows pages[3], tab 2 shows pages[0], tab 3 shows pages[1], and
                                // tab 4 shows pages[2]. For example, with tab 3 selected, Html
                                // becomes pages[1]. Any other index leaves Html unchanged.
                                if (this.ResultTabs.SelectedIndex == 2)
                                {
                                    this.Html = pages[0];
                                }
                                else if (this.ResultTabs.SelectedIndex == 3)
                                {
                                    this.Html = pages[1];
                                }
                                else if (this.ResultTabs.SelectedIndex == 4)
                                {
                                    this.Html = pages[2];
                                }
                                else if (this.ResultTabs.SelectedIndex == 1)
                                {
                                    this.Html = pages[3];
                                }
                                else if (this.ResultTabs.SelectedIndex == 0)
                                {
                                    this.Html = pages[4];
                                }
                            }
                            else
                            {
                                // With no pages returned, each of the four page columns is filled
                                // by a separate LoadAttackData call. Its result is cast to string
                                // below, so it must hold a string for those tabs.
                                AddHistoryRow(this.HistoryCacheData.HistoryCache, key, LoadAttackData(), LoadAttackData(), LoadAttackData(), LoadAttackData(), BuildHtml(key));
                                if (this.ResultTabs.SelectedIndex == 2)
                                {
                                    this.Html = (string)LoadAttackData();
                                }
                                else if (this.ResultTabs.SelectedIndex == 3)
                                {
                                    this.Html = (string)LoadAttackData();
                                }
                                else if (this.ResultTabs.SelectedIndex == 4)
                                {
                                    this.Html = (string)LoadAttackData();
                                }
                                else if (this.ResultTabs.SelectedIndex == 1)
                                {
                                    this.Html = (string)LoadAttackData();
                                }
                                else if (this.ResultTabs.SelectedIndex == 0)
                                {
                                    this.Html = BuildHtml(key);
                                }
                            }
                        }
                        // Re-enabled here as well as in finally, so the grid is usable as soon as
                        // the download branch finishes.
                        this.ResultGrid.Enabled = true;
                    }
                    else if (this.CurrentCommand == "GetSingleFileName")
                    {
                        // The stream is handed to SaveDatesFromStream. Only a return value of "01"
                        // leads to opening the source file; anything else shows a message.
                        if (b.Result.GetType() == typeof(MemoryStream))
                        {
                            MemoryStream s = (MemoryStream)b.Result;
                            if ("01".Equals(SaveDatesFromStream(s)))
                            {
                                OpenSourceFile();
                            }
                            else
                            {
                                ShowMessage(GetDefaultHistory());
                            }
                        }
                    }
                    else if (this.CurrentCommand == "QueryAttackInfo")
                    {
                        // r needs at least nine entries. r[2] or r[3] is the history key depending
                        // on the filter mode, r[4] to r[6] are new column values, and r[8] is the
                        // attack row's key, converted to Int64 for Find.
                        if (b.Result.GetType() == typeof(string[]))
                        {
                            string[] r = (string[])b.Result;
                            // Nothing is updated when the binding source has no current item, but
                            // the status, timer and closing message below still run.
                            if (this.ResultBindingSource.Current != null)
                            {
                                string key = "";
                                if (this.FilterComboBox.SelectedIndex == 0)
                                {
                                    key = r[2];
                                }
                                else
                                {
                                    key = r[3];
                                }
                                DataRow drX = this.AttackData.AttackRecord.Rows.Find(Convert.ToInt64(r[8]));
                                drX["SPLITSTART"] = r[4];
                                drX["SPLITEND"] = r[5];
                                drX["MotionDetected"] = r[6];
                                // AcceptChanges commits the three edits so they are not left as
                                // pending row changes in the dataset.
                                this.AttackData.AttackRecord.AcceptChanges();
                                // The cached Html column is regenerated after the attack row has
                                // been updated and committed.
                                DataRow dr = this.HistoryCacheData.HistoryCache.Rows.Find(key);
                                if (dr != null)
                                {
                                    dr["Html"] = BuildHtml(key); 
                                }
                                // Same tab mapping as the download branch, read from the cached
                                // row's columns: tab 2 shows PAGE_1, tab 3 shows PAGE_2, tab 4
                                // shows PAGE_3, tab 1 shows PAGE_4, and tab 0 shows Html.
                                if (this.ResultTabs.SelectedIndex == 2)
                                {
                                    this.Html = dr["PAGE_1"].ToString();
                                }
                                else if (this.ResultTabs.SelectedIndex == 3)
                                {
                                    this.Html = dr["PAGE_2"].ToString();
                                }
                                else if (this.ResultTabs.SelectedIndex == 4)
                                {
                                    this.Html = dr["PAGE_3"].ToString();
                                }
                                else if (this.ResultTabs.SelectedIndex == 1)
                                {
                                    this.Html = dr["PAGE_4"].ToString();
                                }
                                else if (this.ResultTabs.SelectedIndex == 0)
                                {
                                    this.Html = dr["Html"].ToString();
                                }
                            } 
                            // Puts the form into its idle state before the modal message box, so
                            // the wait cursor and progress bar are not shown behind it. The
                            // finally block repeats these steps afterwards.
                            SetToolStripText(this.StatusLabel, LoadLocalSettings());
                            if (this.PollTimer.Enabled) this.PollTimer.Enabled = false;
                            this.ProgressBar.Visible = (false);
                            this.UseWaitCursor = false;
                            this.Cursor = Cursors.Default;
                            ShowMessageWithCaption(LoadPendingList(), LoadRecentItems());
                        }
                        else
                        {
                            ShowMessage(b.Result.ToString());
                        }
                    }
                    else if (this.CurrentCommand == "PublishOneRuleWS")
                    {
                        if (b.Result.GetType() == typeof(string[]))
                        {
                            string[] r = (string[])b.Result;
                            // r[0] is the attack row key and r[1] the value passed to the local
                            // delete for the current filter mode. AcceptChanges on the whole
                            // dataset commits the deletion so the row is removed, not left marked
                            // as Deleted.
                            DataRow dr = this.AttackData.AttackRecord.Rows.Find(Convert.ToInt32(r[0]));
                            dr.Delete();
                            this.AttackData.AcceptChanges();
                            if (this.FilterComboBox.SelectedIndex == 0)
                            {
                                DeleteCidRecord(r[1]);
                            }
                            else
                            {
                                DeleteIpRecord(r[1]);
                            }
                            SetToolStripText(this.StatusLabel, LoadLocalSettings());
                            if (this.PollTimer.Enabled) this.PollTimer.Enabled = false;
                            this.ProgressBar.Visible = false;
                        }
                        else
                        {
                            ShowMessage(LoadSavedItems());
                        }
                    }
                    else if (this.CurrentCommand == "PublishMessageWS")
                    {
                        if (b.Result.GetType() == typeof(string[]))
                        {
                            string[] r = (string[])b.Result;
                            // An empty r[2] takes the IP path and a non-empty r[2] takes the CID
                            // path. Each applies only when the filter combo shows the matching
                            // mode (index 1 for IP, index 0 for CID); otherwise no row is added,
                            // but the message is still shown.
                            if (r[2] == "")
                            {
                                if (this.FilterComboBox.SelectedIndex == 1)
                                {
                                    DataRow dr = (DataRow)GetRowByIp(r[3]);
                                    if (dr != null)
                                    {
                                        // Adding the looked-up row's ItemArray creates a new row
                                        // in AttackRecord from a copy of its values, so the source
                                        // row is not moved out of its own table.
                                        this.AttackData.AttackRecord.Rows.Add(dr.ItemArray);
                                        this.AttackData.AcceptChanges();
                                    }
                                }
                            }
                            else
                            {
                                if (this.FilterComboBox.SelectedIndex == 0)
                                {
                                    DataRow dr = (DataRow)GetRowByCid(r[2]);
                                    if (dr != null)
                                    {
                                        this.AttackData.AttackRecord.Rows.Add(dr.ItemArray);
                                        this.AttackData.AcceptChanges();
                                    }
                                }
                            }
                            ShowMessageWithCaption(LoadPendingItems(), LoadRecentItems());
                        }
                        else
                        {
                            ShowMessageWithCaption(LoadBlockedItems(), LoadRecentItems());
                        }
                    }
                    else if (this.CurrentCommand == "ChangeGroup")
                    {
                        // A result of "01" shows a fixed message; any other result is shown as
                        // text.
                        if (b.Result.ToString() == "01")
                        {
                            ShowMessage(LoadFilterItems());
                        }
                        else
                        {
                            ShowMessage(b.Result.ToString());
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogDebug("RunWorkerComplete错误："+ex.ToString());
                }
            } 
            finally
            {
                // Runs after every command, including the early returns for cancel and error. It
                // re-enables all eight toolbar controls, while RefreshView disables only five of
                // them.
                SetToolStripText(this.StatusLabel, LoadLocalSettings());
                this.ResultGrid.Enabled = true;
                this.StartButton.Enabled = this.ClearButton.Enabled = this.ExportButton.Enabled = this.FirstToolButton.Enabled = this.ResultTabs.Enabled = this.ReloadButton.Enabled = this.PrintButton.Enabled = this.FourthToolButton.Enabled = true;
                if (this.PollTimer.Enabled) this.PollTimer.Enabled = false;
                this.ProgressBar.Visible = (false);
                this.UseWaitCursor = false;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Advances the fake progress in shrinking steps so the bar slows down near the end instead
        /// of filling before the job completes. The step size depends on the bar's integer Value,
        /// while the running total is kept in the fractional Progress field. For example, from 0 at
        /// 5.2 per tick, the twelfth tick gives 62.4 and the thirteenth gives 67.6, shown as 68.
        /// Further ticks add 1.6 each until 85, then 0.2 until 95, then 0.04.
        /// </summary>
        private void RunProgressAnimation()
        {
            if (this.ProgressBar.Value < 65)
            {
                this.Progress += 5.2;
            }
            else if (this.ProgressBar.Value < 85)
            {
                this.Progress += 1.6;
            }
            else if (this.ProgressBar.Value < 95)
            {
                this.Progress += 0.2;
            }
            else if (this.ProgressBar.Value < 100)
            {
                this.Progress += 0.04;
            }
            else
            {
                return;
            }
            // Stops before Value would go over 100, since assigning a value above the bar's
            // Maximum throws. Once Progress passes 100, later ticks change nothing.
            if (this.Progress > 100) { return; }
            this.ProgressBar.Value = Convert.ToInt32(this.Progress);
        }

        /// <summary>
        /// Each tick moves the animation forward one step.
        /// </summary>
        private void OnAnimationTick(object a, System.EventArgs b)
        {
            RunProgressAnimation();
        }

        private void OnRefreshClicked(object a, System.EventArgs b)
        {
            RefreshView();
        }

        /// <summary>
        /// The column swap happens even while the worker is busy; only the job start below is
        /// skipped.
        /// </summary>
        private void RefreshView()
        {
            if (this.FilterComboBox.SelectedIndex == 0)
            {
                this.ResultGrid.Columns[1].Visible = false;
                this.ResultGrid.Columns[2].Visible = true;
            }
            else
            {
                this.ResultGrid.Columns[1].Visible = true;
                this.ResultGrid.Columns[2].Visible = false;
            }
            // RunWorkerAsync throws if the worker is already running, so a click during a job only
            // updates the column visibility.
            if (this.Worker.IsBusy) return;
            this.FirstToolButton.Enabled = this.ResultTabs.Enabled = this.ReloadButton.Enabled = this.PrintButton.Enabled = this.FourthToolButton.Enabled = (false);
            // Both the fractional total and the bar are reset, so the next animation starts from
            // zero and not from the last job's value.
            this.Progress = 0;
            this.ProgressBar.Value = 0;
            this.ProgressBar.Visible = true;
            this.PollTimer.Enabled = true;
            SetToolStripText(this.StatusLabel, LoadWorkerItems());
            // Set before RunWorkerAsync so the completion handler reads the stream result through
            // the GetSingleFileName branch.
            this.CurrentCommand = "GetSingleFileName";
            this.UseWaitCursor = true;
            this.Worker.RunWorkerAsync();
        }
    }
}
