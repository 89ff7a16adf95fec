using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// Runs on the UI thread once the worker ends. The finally block always re-enables the
        /// controls and hides the progress bar, even when a branch returns early or an exception is
        /// caught.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                UseWaitCursor = true;
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                // The string field names the operation that was started, so each branch below
                // expects a different e.Result shape. The field has to be set before
                // RunWorkerAsync is called, or the result is read as the wrong type.
                if ((dl5ScuVCVHU == "Execute_ReadAnswer"))
                {
                    if ((e.Result.GetType() == typeof(ds_gongji)))
                    {
                        I6iScNsiPm3.Clear();
                        I6iScNsiPm3.Merge(((ds_gongji)(e.Result)));
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "Save_ReadCustomer"))
                {
                    var result = ((string[])(e.Result));
                    // A first element of "SaveFriend" means the save failed. Only "00" goes on to
                    // read elements 1 to 4, so the array must hold at least five entries in that
                    // case.
                    if ((string.Compare(result[0], "SaveFriend") == 0))
                    {
                        MessageBox.Show(Resources.SaveFailed);
                        return;
                    }
                    if ((string.Compare(result[0], "00") == 0))
                    {
                        var isbg = result[1];
                        var id = result[2];
                        var idstr = result[3];
                        var xtstr = result[4];
                        if ((!string.IsNullOrEmpty(isbg)))
                        {
                            if ((isbg == "SaveFriend"))
                            {
                                if ((string.Compare(isbg, "SaveFriend") == 0))
                                {
                                    MessageBox.Show(Resources.SaveWarning);
                                }
                                Console.WriteLine("Save result: " + isbg);
                            }
                            else
                            {
                                // Keyed by xtstr. A repeated key overwrites the stored value
                                // instead of throwing, as Add would.
                                if ((!qReSc5OTdYZ.ContainsKey(xtstr)))
                                {
                                    qReSc5OTdYZ.Add(xtstr, isbg);
                                }
                                else
                                {
                                    qReSc5OTdYZ[xtstr] = isbg;
                                }
                                // Any cached history row for this id is removed, so the next
                                // lookup rebuilds it from fresh data and does not serve stale
                                // text.
                                DataRow drCha = JO0Sc7m0IeW.HistoryCache.Rows.Find(idstr);
                                HClSMpVIBWI.Enabled = true;
                                if ((drCha != null))
                                {
                                    drCha.Delete();
                                    dNMSMunEFIQ();
                                }
                                else
                                {
                                    dNMSMunEFIQ();
                                }
                            }
                        }
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "Execute_Get_ChannelPrice"))
                {
                    if ((e.Result != null))
                    {
                        object[] __result = ((object[])(e.Result));
                        var id = __result[0].ToString();
                        string[] details = ((string[])(__result[1]));
                        if (details != null)
                        {
                            // Element 4 is overwritten with the locally built remark before the
                            // row is cached. The cached row and the Html shown for tab 0 therefore
                            // always carry the same remark.
                            details[4] = l3pSM1ZN8ar(id);
                            // AddHistoryCacheRow throws if a row with this key is already cached.
                            // The catch below only logs it, and Html is then left unchanged.
                            JO0Sc7m0IeW.HistoryCache.AddHistoryCacheRow(id, details[0], details[1], details[2], details[3], details[4]);
                            // Tab index to column mapping: 0 = remark, 1 = note, 2 = chat, 3 =
                            // phone order, 4 = order history. The same mapping is used in the
                            // ChangeContactIsFriend branch.
                            if ((a4uSMzfIH1v.SelectedIndex == 2))
                            {
                                Html = details[0];
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 3))
                            {
                                Html = details[1];
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 4))
                            {
                                Html = details[2];
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 1))
                            {
                                Html = details[3];
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 0))
                            {
                                Html = details[4];
                            }
                        }
                        else
                        {
                            JO0Sc7m0IeW.HistoryCache.AddHistoryCacheRow(id, null, null, null, null, l3pSM1ZN8ar(id));
                            if ((a4uSMzfIH1v.SelectedIndex == 2))
                            {
                                Html = null;
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 3))
                            {
                                Html = null;
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 4))
                            {
                                Html = null;
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 1))
                            {
                                Html = null;
                            }
                            else if ((a4uSMzfIH1v.SelectedIndex == 0))
                            {
                                Html = l3pSM1ZN8ar(id);
                            }
                        }
                    }
                    HClSMpVIBWI.Enabled = true;
                    return;
                }
                if ((dl5ScuVCVHU == "Ssx_Domain"))
                {
                    if ((e.Result.GetType() == typeof(System.IO.MemoryStream)))
                    {
                        System.IO.MemoryStream sourceStream = ((System.IO.MemoryStream)(e.Result));
                        // The domain check passes only when the whole response body decodes to
                        // exactly "00". Any other text, including an empty body, shows the failure
                        // message.
                        if ((Encoding.UTF8.GetString(sourceStream.ToArray()) == "00"))
                        {
                            SX9SMtdWO7T();
                        }
                        else
                        {
                            MessageBox.Show(Resources.DomainCheckFailed);
                        }
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "ChangeContactIsFriend"))
                {
                    if ((e.Result.GetType() == typeof(string[])))
                    {
                        var _Result = ((string[])(e.Result));
                        // If no row is selected, the data updates are skipped, but the status
                        // reset and the success message below still run.
                        object current = caqSc84gO59.Current;
                        if ((current != null))
                        {
                            var friendValue = "";
                            // Which element is the cache key depends on the list mode: index 2 in
                            // mode 0 and index 3 otherwise. The array must hold at least nine
                            // elements, because index 8 is the row key.
                            if ((qhwScy7GXyX.SelectedIndex == 0))
                            {
                                friendValue = _Result[2];
                            }
                            else
                            {
                                friendValue = _Result[3];
                            }
                            // Find returns null when the id is not in the table. Indexing that
                            // null row throws, and the catch only logs it, so no success message
                            // is shown.
                            DataRow keyRecord = I6iScNsiPm3.gongji.Rows.Find(Convert.ToInt32(_Result[8]));
                            keyRecord["IsFriend"] = _Result[4];
                            keyRecord["talkflag"] = _Result[5];
                            keyRecord["classIDstr"] = _Result[6];
                            // AcceptChanges marks the edited values as unchanged, so these
                            // server-confirmed values are not reported later as pending edits.
                            I6iScNsiPm3.gongji.AcceptChanges();
                            DataRow drCha = JO0Sc7m0IeW.HistoryCache.Rows.Find(friendValue);
                            if ((drCha != null))
                            {
                                drCha["Remark"] = l3pSM1ZN8ar(friendValue);
                            }
                            if ((drCha != null))
                            {
                                if ((a4uSMzfIH1v.SelectedIndex == 2))
                                {
                                    Html = drCha["ChatCache"].ToString();
                                }
                                else if ((a4uSMzfIH1v.SelectedIndex == 3))
                                {
                                    Html = drCha["PhoneOrder"].ToString();
                                }
                                else if ((a4uSMzfIH1v.SelectedIndex == 4))
                                {
                                    Html = drCha["PhoneOrderHistory"].ToString();
                                }
                                else if ((a4uSMzfIH1v.SelectedIndex == 1))
                                {
                                    Html = drCha["Note"].ToString();
                                }
                                else if ((a4uSMzfIH1v.SelectedIndex == 0))
                                {
                                    Html = drCha["Remark"].ToString();
                                }
                            }
                        }
                        UpFSMfy6wVY.Text = Resources.Ready;
                        if ((gvPScgleAUx.Enabled)) gvPScgleAUx.Enabled = false;
                        MSfSMvqm8Mb.Visible = false;
                        UseWaitCursor = false;
                        Cursor = Cursors.Default;
                        MessageBox.Show(Resources.ChangeSucceeded, Resources.Tip);
                    }
                    else
                    {
                        MessageBox.Show(e.Result.ToString());
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "GetNoteData"))
                {
                    if ((e.Result.GetType() == typeof(string[])))
                    {
                        var keyID = ((string[])(e.Result));
                        // The row is deleted and committed at once, so it disappears from the
                        // list. If the id is absent, Find returns null and Delete throws into the
                        // catch.
                        DataRow dr = I6iScNsiPm3.gongji.Rows.Find(int.Parse(keyID[0]));
                        dr.Delete();
                        I6iScNsiPm3.AcceptChanges();
                        if ((qhwScy7GXyX.SelectedIndex == 0))
                        {
                            ShowVisitorNote(keyID[1]);
                        }
                        else
                        {
                            ShowAddressNote(keyID[1]);
                        }
                        UpFSMfy6wVY.Text = Resources.Ready;
                        if ((gvPScgleAUx.Enabled)) gvPScgleAUx.Enabled = false;
                        MSfSMvqm8Mb.Visible = false;
                    }
                    else
                    {
                        MessageBox.Show(Resources.GetNoteFailed);
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "AddVisitor"))
                {
                    if ((e.Result.GetType() == typeof(string[])))
                    {
                        var addResult = ((string[])(e.Result));
                        // An empty element 2 means an address entry was added and element 3 holds
                        // its key. Otherwise element 2 is a visitor key. A row is copied into the
                        // list only when the current mode matches the kind of entry added.
                        if ((addResult[2] == ""))
                        {
                            if ((qhwScy7GXyX.SelectedIndex == 1))
                            {
                                DataRow row = GetAddressRow(addResult[3]);
                                if ((row != null))
                                {
                                    // Rows.Add(ItemArray) copies the values, because a DataRow
                                    // that already belongs to another table cannot be added
                                    // directly.
                                    I6iScNsiPm3.gongji.Rows.Add(row.ItemArray);
                                    I6iScNsiPm3.AcceptChanges();
                                }
                            }
                        }
                        else
                        {
                            if ((qhwScy7GXyX.SelectedIndex == 0))
                            {
                                DataRow row = GetVisitorRow(addResult[2]);
                                if ((row != null))
                                {
                                    I6iScNsiPm3.gongji.Rows.Add(row.ItemArray);
                                    I6iScNsiPm3.AcceptChanges();
                                }
                            }
                        }
                        MessageBox.Show(Resources.AddSucceeded, Resources.Tip);
                    }
                    else
                    {
                        MessageBox.Show(Resources.AddFailed, Resources.Tip);
                    }
                    return;
                }
                if ((dl5ScuVCVHU == "ClearVisitor"))
                {
                    // Only the exact text "00" counts as success. Any other result is shown to the
                    // user as it is.
                    if ((e.Result.ToString() == "00")) MessageBox.Show(Resources.DeleteSucceeded);
                    else
                    {
                        MessageBox.Show(e.Result.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("RunWorkerCompleted error: " + ex.ToString());
            }
            finally
            {
                UpFSMfy6wVY.Text = Resources.Ready;
                HClSMpVIBWI.Enabled = true;
                TZ5ScJSyFN1.Enabled = true;
                fXsScXpyX2l.Enabled = true;
                Hf6Sced9vd9.Enabled = true;
                CgsScmYuMCq.Enabled = true;
                edWSckLrFJq.Enabled = true;
                bxJSc0S6lcW.Enabled = true;
                a4uSMzfIH1v.Enabled = true;
                mP5ScYbn5ul.Enabled = true;
                if ((gvPScgleAUx.Enabled)) gvPScgleAUx.Enabled = false;
                MSfSMvqm8Mb.Visible = false;
                UseWaitCursor = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each timer tick advances the bar by a step that shrinks as it fills: 5.2 below 65, 1.6
        /// below 85, 0.2 below 95 and 0.04 below 100. This makes the bar slow down toward the end
        /// without reaching 100 before the work is done. For example, 13 ticks take it from 0 to
        /// 67.6, which displays as 68.
        /// </summary>
        private void UpdateProgress()
        {
            if ((MSfSMvqm8Mb.Value < 65))
            {
                xE6ScBQMQK9 += 5.2;
            }
            else if ((MSfSMvqm8Mb.Value < 85))
            {
                xE6ScBQMQK9 += 1.6;
            }
            else if ((MSfSMvqm8Mb.Value < 95))
            {
                xE6ScBQMQK9 += 0.2;
            }
            else if ((MSfSMvqm8Mb.Value < 100))
            {
                xE6ScBQMQK9 += 0.04;
            }
            else
            {
                return;
            }
            // A step that would push the value past 100 is dropped. This keeps Value inside the
            // ProgressBar's default 0 to 100 range, and setting Value outside its range throws.
            if (!(xE6ScBQMQK9 <= 100d))
            {
                return;
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves rounded to even. The bar
            // therefore shows the rounded running total, while the running total itself keeps the
            // fractional steps.
            MSfSMvqm8Mb.Value = Convert.ToInt32(xE6ScBQMQK9);
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        private void BtnCheck_Click(object sender, EventArgs e)
        {
            StartCheck();
        }

        private void StartCheck()
        {
            // Column visibility is switched before the busy check, so it follows the selected mode
            // even when no new check can be started.
            if ((qhwScy7GXyX.SelectedIndex != 0))
            {
                HClSMpVIBWI.Columns[1].Visible = true;
                HClSMpVIBWI.Columns[2].Visible = false;
            }
            else
            {
                HClSMpVIBWI.Columns[1].Visible = false;
                HClSMpVIBWI.Columns[2].Visible = true;
            }
            // Only one background operation runs at a time. A click while the worker is busy does
            // nothing, because calling RunWorkerAsync on a busy worker throws.
            if ((NCYSccpugSs.IsBusy))
            {
                return;
            }
            CgsScmYuMCq.Enabled = false;
            edWSckLrFJq.Enabled = false;
            bxJSc0S6lcW.Enabled = false;
            a4uSMzfIH1v.Enabled = false;
            mP5ScYbn5ul.Enabled = false;
            // The running total and the bar are reset together. Otherwise the next tick would
            // continue from the previous run's value.
            xE6ScBQMQK9 = 0d;
            MSfSMvqm8Mb.Value = 0;
            MSfSMvqm8Mb.Visible = true;
            gvPScgleAUx.Enabled = true;
            UpFSMfy6wVY.Text = Resources.Checking;
            // Set before RunWorkerAsync so the completion handler treats the result as the
            // domain-check MemoryStream.
            dl5ScuVCVHU = "Ssx_Domain";
            UseWaitCursor = true;
            NCYSccpugSs.RunWorkerAsync();
        }
    }
}
