/*
 * Runs the form's background work and applies each result to the grid, the history cache and the
 * detail view. The string field qg2ABqsHki selects the mode in both Worker_DoWork and
 * Worker_RunWorkerCompleted, so it must keep the same value from the start of a run until its
 * completion handler finishes. Mode "0" deserializes JSON into the dataset, "1" calls SearchTime
 * locally, and "2", "3" and "4" call GongJi6.aspx with kind Kinds_HTML, Kinds_BC_List and
 * Kinds_BC. The shapes of e.Argument and e.Result differ by mode, and each completion branch casts
 * to the shape its DoWork branch produces. ProgressTimer_Tick advances TCQAEECr0j through
 * StepProgress, and the completion handler's finally block re-enables the controls and hides that
 * bar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using Zoos_Tools;
using SolteTro.LR.DS;
using SolteTro.LR.DS.DataSetTableAdapters;

namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        /// <summary>
        /// Runs on a worker thread. Modes "0" and "1" return before any HTTP object exists, so the
        /// cancellation checks and the stream cleanup below apply only to the request modes.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Kept so CancelTest can be asked both before and after the request.
            System.ComponentModel.BackgroundWorker SenderWorker = sender as System.ComponentModel.BackgroundWorker;

            #region 加载当天的高频恶意访问记录
            if (qg2ABqsHki == "0")
            {
                // e.Argument must be JSON text whose shape matches ds_gongji. The typed dataset is
                // returned whole and merged on the UI thread.
                ds_gongji results = JsonConvert.DeserializeObject<ds_gongji>(e.Argument.ToString());
                e.Result = results;
                return;
            }
            #endregion

            if (qg2ABqsHki == "1")
            {
                // The argument must be object[] {key, start date, end date}. A different layout
                // throws InvalidCastException here, and BackgroundWorker reports it through
                // e.Error.
                string s = (string)((object[])e.Argument)[0];
                DateTime date = (DateTime)((object[])e.Argument)[1];
                DateTime date2 = (DateTime)((object[])e.Argument)[2];
                string[] Time = null;
                // The checkbox decides whether the key goes into SearchTime's first or second
                // parameter. The same checkbox picks column B or K elsewhere in this file.
                if (SWvAcsTBTT.Checked == true)
                {
                    Time = SearchTime(s, null, null, date, date2);
                }
                else
                {
                    Time = SearchTime(null, s, null, date, date2);
                }
                // The key travels with the result, so completion can file the cache row under it.
                e.Result = new object[] { s, Time };
                return;
            }

            StreamReader stream = null;
            try
            {
                Zoos_Http.wwHttp Http = new Zoos_Http.wwHttp();
                Http.bStrResult = true;

                // DoWork is not on the UI thread, so the cursor reset has to go through Invoke.
                if (CancelTest(SenderWorker))
                {
                    e.Cancel = true;
                    this.Invoke(new Action(() => { this.Cursor = Cursors.Default; }));
                    return;
                }

                if (qg2ABqsHki == "4")
                {
                    // T1 carries the current tick count, so each request URL differs from the
                    // previous one.
                    stream = Http.Resultxml((PublicData.Instance.serverurl + "/GongJi6.aspx" + "?id=" + PublicData.siteid + "&Type=Ajax&kind=Kinds_BC&T1=" + DateTime.Now.Ticks.ToString()));
                }
                else if (qg2ABqsHki == "2")
                {
                    // Mode "2" needs a string[] with at least eight entries. They are posted in
                    // fixed order as P, A, B, K, T, S, Z and v_xml, and entries 2 to 6 are reused
                    // for UpdateRecord.
                    string[] strAray = (string[])e.Argument;
                    Http.AddPostKey("P", strAray[0]);
                    Http.AddPostKey("A", strAray[1]);
                    Http.AddPostKey("B", strAray[2]);
                    Http.AddPostKey("K", strAray[3]);
                    Http.AddPostKey("T", strAray[4]);
                    Http.AddPostKey("S", strAray[5]);
                    Http.AddPostKey("Z", strAray[6]);
                    Http.AddPostKey("v_xml", strAray[7]);
                    stream = Http.Resultxml((PublicData.Instance.serverurl + "/GongJi6.aspx" + "?id=" + PublicData.siteid + "&Type=Ajax&kind=Kinds_HTML&T1=" + DateTime.Now.Ticks.ToString()));
                }
                else if (qg2ABqsHki == "3")
                {
                    // Only entry 1 of the argument is posted, as B or K depending on the checkbox.
                    // Entry 0 is used later, in completion, as the key of the row to delete.
                    Http.AddPostKey("P", PublicData.siteid);
                    Http.AddPostKey("A", tool.getCurrentAccount());
                    string[] strAray = (string[])e.Argument;
                    if (SWvAcsTBTT.Checked == true)
                    {
                        Http.AddPostKey("B", strAray[1]);
                    }
                    else
                    {
                        Http.AddPostKey("K", strAray[1]);
                    }

                    stream = Http.Resultxml((PublicData.Instance.serverurl + "/GongJi6.aspx" + "?id=" + PublicData.siteid + "&Type=Ajax&kind=Kinds_BC_List&T1=" + DateTime.Now.Ticks.ToString()));
                }

                // A second check after the reply arrives, so a cancel requested during the request
                // discards its response.
                if (CancelTest(SenderWorker))
                {
                    e.Cancel = true;
                    this.Invoke(new Action(() => { this.Cursor = Cursors.Default; }));
                    return;
                }

                // A transport error becomes the result as text. Completion in modes "2" and "3"
                // shows that text in a message box.
                if (Http.Error() == true)
                {
                    e.Result = Http.ErrorMsg();
                    this.Invoke(new Action(() => { this.Cursor = Cursors.Default; }));
                    return;
                }

                string rString = Http.GetPostText(stream);
                // Mode "4" wraps a non-empty reply in a MemoryStream. Completion acts only on that
                // type, so an empty reply, which becomes the string "0", leaves the view
                // unchanged.
                if (qg2ABqsHki == "4")
                {
                    if (rString.Length > 0)
                    {
                        e.Result = new MemoryStream(Encoding.UTF8.GetBytes(rString));
                    }
                    else
                    {
                        e.Result = "0";
                    }
                }
                else if (rString == "DeleteRow")
                {
                    // "DeleteRow" is the success reply. Any other reply text is passed through as
                    // the result and later shown as a message.
                    if (qg2ABqsHki == "2")
                    {
                        string[] strAray = (string[])e.Argument;
                        // An empty entry 2 means the record is keyed by K. For example, {…, "",
                        // "k1", …} calls UpdateRecord(null, "k1", …). Otherwise B is passed and
                        // the K slot is null.
                        if (strAray[2] == "")
                        {
                            UpdateRecord(null, strAray[3], strAray[4], strAray[5], strAray[6]);
                        }
                        else
                        {
                            UpdateRecord(strAray[2], null, strAray[4], strAray[5], strAray[6]);
                        }
                        e.Result = "Ok";
                    }
                    else if (qg2ABqsHki == "3")
                    {
                        // Mode "3" returns its own string[] argument. Completion recognises it by
                        // type and deletes the row keyed by its entry 0.
                        e.Result = e.Argument;
                    }
                    else
                    {
                        e.Result = rString;
                    }
                }
                else
                {
                    e.Result = rString;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported here instead of through e.Error. Completion then sees
                // e.Error as null and e.Result as never set.
                MessageBox.Show("数据加载出错\r\n" + ex.ToString());
            }
            finally
            {
                // Closes the reader on every exit, including the cancel and error returns.
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
        //刷新事件
        void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ObjectDisposedException is swallowed below, so a completion that reaches disposed
            // controls ends without a message.
            try
            {
                this.UseWaitCursor = true;
                // The early return still runs the finally block, which restores the controls.
                if (e.Cancelled == true)
                {
                    return;
                }

                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }

                if (qg2ABqsHki == "0")
                {
                    // Clear before Merge replaces the table contents instead of adding to the
                    // existing rows.
                    if (e.Result.GetType() == typeof(ds_gongji))
                    {
                        this.HGsAJ7111Q.Clear();
                        this.HGsAJ7111Q.Merge((ds_gongji)e.Result);
                    }
                }
                else if (qg2ABqsHki == "1")
                {
                    if (e.Result != null)
                    {
                        object[] arrayResult = (object[])e.Result;
                        string resultKey = arrayResult[0].ToString();
                        string[] HtmlArray = (string[])arrayResult[1];

                        // Slot 4 is overwritten with Gbg2wPc9UO(key) before caching. The tab index
                        // then picks a slot: 0→4, 1→3, 2→0, 3→1, 4→2. The same tabs read the
                        // Browser, Head, Url, Ref and Post columns in mode "2".
                        if (HtmlArray != null)
                        {
                            HtmlArray[4] = Gbg2wPc9UO(resultKey);
                            this.pB3AuGXoUy.HistoryCache.AddHistoryCacheRow(resultKey, HtmlArray[0], HtmlArray[1], HtmlArray[2], HtmlArray[3], HtmlArray[4]);
                            if (v2ZAkVTJbW.SelectedIndex == 2)
                            {
                                this.Html = HtmlArray[0];
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 3)
                            {
                                this.Html = HtmlArray[1];
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 4)
                            {
                                this.Html = HtmlArray[2];
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 1)
                            {
                                this.Html = HtmlArray[3];
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 0)
                            {
                                this.Html = HtmlArray[4];
                            }
                        }
                        else
                        {
                            // With no search result, a cache row is still added for the key. It
                            // holds empty strings except the last value, so only tab 0 shows any
                            // text.
                            this.pB3AuGXoUy.HistoryCache.AddHistoryCacheRow(resultKey, "", "", "", "", Gbg2wPc9UO(resultKey));
                            if (v2ZAkVTJbW.SelectedIndex == 2)
                            {
                                this.Html = "";
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 3)
                            {
                                this.Html = "";
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 4)
                            {
                                this.Html = "";
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 1)
                            {
                                this.Html = "";
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 0)
                            {
                                this.Html = Gbg2wPc9UO(resultKey);
                            }
                        }
                    }
                    G26Axl9UXX.Enabled = true;
                }
                else if (qg2ABqsHki == "4")
                {
                    // Only a stream result is handled. The "0" string produced for an empty reply
                    // falls through with no action.
                    if (e.Result.GetType() == typeof(MemoryStream))
                    {
                        MemoryStream resultStream = (MemoryStream)e.Result;
                        string Str = Encoding.UTF8.GetString(resultStream.ToArray());
                        if (Str == "DeleteRow")
                        {
                            //刷新列表
                            Tdm2D6fvqD();
                        }
                        else
                        {
                            MessageBox.Show(Str);
                        }
                    }
                }
                else if (qg2ABqsHki == "2")
                {
                    if (e.Result.ToString() == "Ok")
                    {
                        // The selected row of tCNAeMy4N5 supplies the cache key: column B when the
                        // checkbox is set, otherwise K. This mirrors how the request chose B or K.
                        object current = tCNAeMy4N5.Current;
                        if (current != null)
                        {
                            DataRowView Selected = (DataRowView)current;
                            string Agent = "";
                            if (SWvAcsTBTT.Checked == true)
                            {
                                Agent = Selected.Row["B"].ToString();
                            }
                            else
                            {
                                Agent = Selected.Row["K"].ToString();
                            }
                            DataRow GridR = pB3AuGXoUy.HistoryCache.FindByKey(Agent);
                            if (GridR != null)
                            {
                                // After a successful update, the Browser column is recomputed for
                                // that key before the tab text is refreshed.
                                GridR["Browser"] = Gbg2wPc9UO(Agent);
                            }
                            if (v2ZAkVTJbW.SelectedIndex == 2)
                            {
                                this.Html = GridR["Url"].ToString();
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 3)
                            {
                                this.Html = GridR["Ref"].ToString();
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 4)
                            {
                                this.Html = GridR["Post"].ToString();
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 1)
                            {
                                this.Html = GridR["Head"].ToString();
                            }
                            else if (v2ZAkVTJbW.SelectedIndex == 0)
                            {
                                this.Html = GridR["Browser"].ToString();
                            }
                        }

                        vZ8ASwWDaM.Text = "";
                        if (KrCAXsY7eF.Enabled) KrCAXsY7eF.Enabled = false;
                        TCQAEECr0j.Visible = false;
                        this.UseWaitCursor = false;
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        MessageBox.Show(e.Result.ToString());
                    }
                }
                else if (qg2ABqsHki == "3")
                {
                    if (e.Result.GetType() == typeof(string[]))
                    {
                        string[] array = (string[])e.Result;
                        // Rows.Find needs a primary key on Tables[0]. AcceptChanges then commits
                        // the deletion, so the row leaves the table instead of staying in the
                        // Deleted state.
                        DataRow row = this.HGsAJ7111Q.Tables[0].Rows.Find(array[0].ToString());
                        row.Delete();
                        this.HGsAJ7111Q.AcceptChanges();

                        if (SWvAcsTBTT.Checked == true)
                        {
                            // The posted value, entry 1, goes back into whichever search box
                            // matches the checkbox.
                            txtBrowser.Text = array[1];
                        }
                        else
                        {
                            txtClient.Text = array[1];
                        }
                        vZ8ASwWDaM.Text = "";
                        if (KrCAXsY7eF.Enabled) KrCAXsY7eF.Enabled = false;
                        TCQAEECr0j.Visible = false;
                    }
                    else
                    {
                        MessageBox.Show("数据加载出错" + e.Result.ToString());
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据加载出错\r\n" + ex.ToString());
            }
            finally
            {
                // Runs on every path, including cancellation and early returns. It re-enables the
                // controls, hides TCQAEECr0j and resets both cursors.
                vZ8ASwWDaM.Text = "";
                G26Axl9UXX.Enabled = true;
                HWWAPamNvx.Enabled = true;
                qLXATLnWnK.Enabled = true;
                iUAAjArqxG.Enabled = true;
                v2ZAkVTJbW.Enabled = true;
                X6YA5iGeZw.Enabled = true;
                if (KrCAXsY7eF.Enabled) KrCAXsY7eF.Enabled = false;
                TCQAEECr0j.Visible = false;
                this.UseWaitCursor = false;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Adds to the running total VdqALTj9uZ in steps that shrink as the bar fills. Below 65
        /// each step is 5.2, to 85 it is 1.6, to 95 it is 0.2, and below 100 it is 0.04. The step
        /// is chosen from the bar's rounded value, not from the total itself. From 0, twelve steps
        /// reach 62.4, and the thirteenth reaches 67.6, which shows as 68.
        /// </summary>
        private void StepProgress()
        {
            if (TCQAEECr0j.Value >= 65)
            {
                if (TCQAEECr0j.Value >= 85)
                {
                    if (TCQAEECr0j.Value >= 95)
                    {
                        // At 100 the total stops growing. Near the top, each 0.04 step needs about
                        // 25 ticks to move the bar by one unit.
                        if (TCQAEECr0j.Value >= 100)
                        {
                            return;
                        }
                        VdqALTj9uZ += 0.04;
                    }
                    else
                    {
                        VdqALTj9uZ += 0.2;
                    }
                }
                else
                {
                    VdqALTj9uZ += 1.6;
                }
            }
            else
            {
                VdqALTj9uZ += 5.2;
            }

            // The bar is written only while the total is at most 100. Convert.ToInt32 rounds to
            // the nearest integer.
            if (VdqALTj9uZ <= 100)
            {
                TCQAEECr0j.Value = Convert.ToInt32(VdqALTj9uZ);
            }
        }
        //刷新状态
        void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Each tick advances the bar by one step.
            StepProgress();
        }
        private void FormAutoClose(object sender, EventArgs e)
        {
            // Forwards the event to bS52Aj989h without its arguments.
            bS52Aj989h();
        }
    }
}
