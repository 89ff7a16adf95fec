/*
 * Does the malicious-visitor form's slow work on a BackgroundWorker and then applies the results
 * to the form on the UI thread. The work covers loading the attack data set, querying a visitor's
 * history, and sending export, save and delete requests to the server over HTTP.
 * RunBackgroundRequest picks a branch by comparing CurrentAction with resource strings and leaves
 * its outcome in e.Result. OnWorkerCompleted reads CurrentAction again to decide how to read that
 * result, so CurrentAction must stay unchanged from the worker's start until it completes. Both
 * handlers share AttackData, HistoryCache and the mode radio button. A timer calls AnimateProgress
 * to move the progress bar forward while a request runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Common;
using SolteTro.LR.DS;
using SolteTro.LR.Bll;
using Newtonsoft.Json;
using Zoos_Http;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliciousVisitorsFrm : Form
    {
        /// <summary>
        /// DoWork handler. Each branch stores its outcome in e.Result and returns, and
        /// OnWorkerCompleted reads that value. The branches are a local attack-data load, a history
        /// query, and a group of HTTP actions that share one request-and-response path.
        /// </summary>
        private void RunBackgroundRequest(object sender, DoWorkEventArgs e)
        {
            // Culture is set per thread, so the worker thread needs the configured language for
            // any resources it looks up, just as the UI thread has it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)ConvertToText(GetLanguageSetting(GetClientConfig())));
            BackgroundWorker worker = sender as BackgroundWorker;

            if (CurrentAction == (string)GetResourceString(63506))
            {
                object argument = e.Argument;
                // The argument is passed as text. The cast means LoadAttackData must return an
                // AttackDS; any other object throws, and BackgroundWorker reports that as e.Error
                // in the completion handler.
                AttackDS data = (AttackDS)LoadAttackData(argument.ToString());
                e.Result = data;
                return;
            }

            if (CurrentAction == (string)GetResourceString(100114))
            {
                // The argument must be an object[] holding the key, the start time and the end
                // time, in that order. The mode radio decides whether the key goes to QueryHistory
                // in its first or its second position.
                object[] args = (object[])e.Argument;
                string key = (string)args[0];
                DateTime start = (DateTime)args[1];
                DateTime end = (DateTime)args[2];
                string[] history = null;
                if (ModeRadio.Checked)
                {
                    history = (string[])QueryHistory(key, null, null, start, end);
                }
                else
                {
                    history = (string[])QueryHistory(null, key, null, start, end);
                }
                // The key goes back with the history so the completion handler can cache the pages
                // under it. The history may be null, and the completion handler handles that case
                // separately.
                e.Result = new object[] { key, history };
                return;
            }

            // Any action that matches none of these leaves e.Result null and does no HTTP work.
            if (CurrentAction != (string)GetResourceString(229836))
            {
                return;
            }

            // The reader is declared outside the try so the finally block can close it on every
            // exit path. Only the GET branch assigns it.
            StreamReader reader = null;
            try
            {
                try
                {
                    // A new handler is created on every run, so form fields added for one request
                    // never reach a later one.
                    HttpHandler http = new HttpHandler();
                    SetRequestMode(http, 2);
                    SetRequestFlag(http, true);
                    // Setting e.Cancel makes RunWorkerCompleted report Cancelled, and the
                    // completion handler then only restores the controls.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        Cursor = Cursors.Default;
                        return;
                    }

                    if (CurrentAction == (string)GetResourceString(229852))
                    {
                        // The URL joins the server address, a path segment, the session key, the
                        // site id and the current tick count. Because the ticks change on every
                        // call, no two requests send the same URL.
                        reader = (StreamReader)HttpGetReader(http, string.Concat(
                            ((PublicData)GetPublicData()).serverurl,
                            (string)GetResourceString(823706),
                            (string)GetSessionKey(),
                            (string)GetResourceString(58742),
                            PublicData.siteid,
                            (string)GetResourceString(102004),
                            DateTime.Now.Ticks.ToString()));
                    }
                    else if (CurrentAction == (string)GetResourceString(229910))
                    {
                        // The argument must be a string array with at least eight entries, posted
                        // in order as indexes 0 to 7. A shorter array throws inside the try; the
                        // exception is logged below and e.Result stays null.
                        string[] fields = (string[])e.Argument;
                        AddFormField(http, GetResourceString(14682), fields[0]);
                        AddFormField(http, GetResourceString(15234), fields[1]);
                        AddFormField(http, GetResourceString(16222), fields[2]);
                        AddFormField(http, GetResourceString(15248), fields[3]);
                        AddFormField(http, GetResourceString(101948), fields[4]);
                        AddFormField(http, GetResourceString(101960), fields[5]);
                        AddFormField(http, GetResourceString(34556), fields[6]);
                        AddFormField(http, GetResourceString(16132), fields[7]);
                        HttpPost(http, string.Concat(
                            ((PublicData)GetPublicData()).serverurl,
                            (string)GetResourceString(101974),
                            (string)GetSessionKey(),
                            (string)GetResourceString(58742),
                            PublicData.siteid,
                            (string)GetResourceString(102004),
                            DateTime.Now.Ticks.ToString()));
                    }
                    else if (CurrentAction == (string)GetResourceString(229930))
                    {
                        // The site id and account name come from local state, and only fields[1]
                        // comes from the argument. The mode radio picks the field name fields[1]
                        // is posted under, and the completion handler uses those same two names as
                        // column names.
                        AddFormField(http, GetResourceString(14682), PublicData.siteid);
                        AddFormField(http, GetResourceString(15234), GetAccountName(GetClientConfig()));
                        string[] fields = (string[])e.Argument;
                        if (ModeRadio.Checked)
                        {
                            AddFormField(http, GetResourceString(16222), fields[1]);
                        }
                        else
                        {
                            AddFormField(http, GetResourceString(15248), fields[1]);
                        }
                        HttpPost(http, string.Concat(
                            ((PublicData)GetPublicData()).serverurl,
                            (string)GetResourceString(102014),
                            (string)GetSessionKey(),
                            (string)GetResourceString(58742),
                            PublicData.siteid,
                            (string)GetResourceString(102004),
                            DateTime.Now.Ticks.ToString()));
                    }

                    // Cancellation is checked again after the request returns, so a stop pressed
                    // during the network call still discards the response.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        Cursor = Cursors.Default;
                        return;
                    }
                    // On a transport error the error value becomes the result, and the response
                    // headers are never read.
                    if (HasRequestError(http))
                    {
                        e.Result = GetRequestError(http);
                        Cursor = Cursors.Default;
                        return;
                    }

                    // The outcome is decided by comparing one response header value against known
                    // resource strings.
                    string status = (string)GetHeaderValue(GetResponseHeaders(http), GetResourceString(14742));
                    if (status == (string)GetResourceString(229982))
                    {
                        // The response body is buffered into memory, through the reader when the
                        // GET branch opened one. An empty body replaces the result with a resource
                        // text, which the completion handler treats as a non-stream result.
                        MemoryStream stream = (MemoryStream)ReadToMemoryStream(http, reader, false);
                        if (stream.Length > 0L)
                        {
                            e.Result = stream;
                            return;
                        }
                        e.Result = GetResourceString(180764);
                    }
                    else if (status == (string)GetResourceString(9148))
                    {
                        if (CurrentAction == (string)GetResourceString(229910))
                        {
                            string[] fields = (string[])e.Argument;
                            if (fields[2] == "")
                            {
                                SaveHistory(null, fields[3], fields[4], fields[5], fields[6]);
                            }
                            else
                            {
                                SaveHistory(fields[2], null, fields[4], fields[5], fields[6]);
                            }
                            // This marker is what the completion handler compares against before
                            // it refreshes the cached row and reports the save.
                            e.Result = GetResourceString(823744);
                        }
                        else if (CurrentAction == (string)GetResourceString(229930))
                        {
                            // The delete request's argument array is echoed back. The completion
                            // handler reads the record id from [0] and the key from [1], and that
                            // echo is how it recognises a successful delete.
                            e.Result = e.Argument;
                        }
                        else
                        {
                            // For the other actions, and for unknown status values below, the raw
                            // header value is returned as the result.
                            e.Result = status;
                        }
                    }
                    else
                    {
                        e.Result = status;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so e.Error stays null. e.Result
                    // keeps whatever was set before the failure, which is null when nothing had
                    // been set.
                    WriteLog(string.Concat(GetResourceString(230008), ex.ToString()));
                }
            }
            finally
            {
                if (reader != null)
                {
                    // This runs on every exit, including cancellation and exceptions, so the
                    // response reader is released whichever way the method leaves.
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// RunWorkerCompleted handler, run on the UI thread. It branches on the same CurrentAction
        /// the worker used, and its finally block re-enables the controls and stops the progress
        /// display on every exit, including cancellation and error.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                try
                {
                    UseWaitCursor = true;
                    if (e.Cancelled)
                    {
                        return;
                    }
                    // e.Error is only set for exceptions that escape DoWork. Exceptions logged
                    // inside RunBackgroundRequest never reach this point.
                    if (e.Error != null)
                    {
                        MessageBox.Show(e.Error.Message);
                        return;
                    }

                    if (CurrentAction == (string)GetResourceString(63506))
                    {
                        // GetType is compared for the exact type, so only a real AttackDS result
                        // is merged; anything else leaves AttackData as it was.
                        if (e.Result.GetType() == typeof(AttackDS))
                        {
                            // Clearing before the merge replaces the table contents instead of
                            // adding the new rows to the old ones.
                            AttackData.Clear();
                            AttackData.Merge((AttackDS)e.Result);
                        }
                    }
                    else if (CurrentAction == (string)GetResourceString(100114))
                    {
                        if (e.Result != null)
                        {
                            object[] result = (object[])e.Result;
                            string key = result[0].ToString();
                            string[] pages = (string[])result[1];
                            if (pages != null)
                            {
                                // Slot 4 is overwritten with the visitor HTML, so the history
                                // array needs at least five entries. All five pages are cached
                                // under the key, which lets later tab switches skip the query.
                                pages[4] = GetVisitorHtml(key);
                                AddCacheRow(GetCacheTable(HistoryCache), key, pages[0], pages[1], pages[2], pages[3], pages[4]);
                                // Tabs map to pages as follows: tab 0 shows pages[4], tab 1 shows
                                // [3], tab 2 shows [0], tab 3 shows [1] and tab 4 shows [2]. Any
                                // other index leaves Html unchanged.
                                if (ResultTabs.SelectedIndex == 2)
                                {
                                    Html = pages[0];
                                }
                                else if (ResultTabs.SelectedIndex == 3)
                                {
                                    Html = pages[1];
                                }
                                else if (ResultTabs.SelectedIndex == 4)
                                {
                                    Html = pages[2];
                                }
                                else if (ResultTabs.SelectedIndex == 1)
                                {
                                    Html = pages[3];
                                }
                                else if (ResultTabs.SelectedIndex == 0)
                                {
                                    Html = pages[4];
                                }
                            }
                            else
                            {
                                // With no history, a row is still cached for the key, holding
                                // empty pages and only the visitor HTML. After that, only tab 0
                                // shows content.
                                AddCacheRow(GetCacheTable(HistoryCache), key, string.Empty, string.Empty, string.Empty, string.Empty, GetVisitorHtml(key));
                                if (ResultTabs.SelectedIndex == 2)
                                {
                                    Html = string.Empty;
                                }
                                else if (ResultTabs.SelectedIndex == 3)
                                {
                                    Html = string.Empty;
                                }
                                else if (ResultTabs.SelectedIndex == 4)
                                {
                                    Html = string.Empty;
                                }
                                else if (ResultTabs.SelectedIndex == 1)
                                {
                                    Html = string.Empty;
                                }
                                else if (ResultTabs.SelectedIndex == 0)
                                {
                                    Html = GetVisitorHtml(key);
                                }
                            }
                        }
                        // The grid is re-enabled here for the history case; the finally block
                        // re-enables it again for every case.
                        ResultsGrid.Enabled = true;
                    }
                    else if (CurrentAction == (string)GetResourceString(230166))
                    {
                        if (e.Result.GetType() == typeof(MemoryStream))
                        {
                            MemoryStream stream = (MemoryStream)e.Result;
                            // SaveExportStream reports success with the same resource string the
                            // worker uses as the HTTP success status. The exported file is only
                            // opened when that value comes back.
                            if ((string)SaveExportStream(stream) == (string)GetResourceString(9148))
                            {
                                OpenExportedFile();
                            }
                            else
                            {
                                MessageBox.Show((string)GetExportFailedText());
                            }
                        }
                    }
                    else if (CurrentAction == (string)GetResourceString(230198))
                    {
                        // The saved marker set by the worker signals success. Any other result is
                        // shown to the user as it stands.
                        if (e.Result.ToString() == (string)GetResourceString(823744))
                        {
                            object current = RecordsBindingSource.Current;
                            if (current != null)
                            {
                                DataRowView view = (DataRowView)current;
                                string key = "";
                                if (ModeRadio.Checked)
                                {
                                    // The key is taken from the current grid row, from the column
                                    // that matches the mode, so it finds the same cache row the
                                    // history query created.
                                    key = view.Row[(string)GetResourceString(16222)].ToString();
                                }
                                else
                                {
                                    key = view.Row[(string)GetResourceString(15248)].ToString();
                                }
                                DataRow row = (DataRow)FindCacheRow(GetCacheTable(HistoryCache), key);
                                if (row != null)
                                {
                                    // Only the visitor-HTML column is refreshed, so the saved
                                    // details show up without querying the history again.
                                    row[(string)GetResourceString(16736)] = GetVisitorHtml(key);
                                }
                                // This uses the same tab-to-page mapping as the history branch,
                                // reading the cached columns in place of the array. The column
                                // used for tab 0 is the one just refreshed.
                                if (ResultTabs.SelectedIndex == 2)
                                {
                                    Html = row[(string)GetResourceString(104670)].ToString();
                                }
                                else if (ResultTabs.SelectedIndex == 3)
                                {
                                    Html = row[(string)GetResourceString(104682)].ToString();
                                }
                                else if (ResultTabs.SelectedIndex == 4)
                                {
                                    Html = row[(string)GetResourceString(104694)].ToString();
                                }
                                else if (ResultTabs.SelectedIndex == 1)
                                {
                                    Html = row[(string)GetResourceString(104708)].ToString();
                                }
                                else if (ResultTabs.SelectedIndex == 0)
                                {
                                    Html = row[(string)GetResourceString(16736)].ToString();
                                }
                            }
                            // The controls are reset before the modal message box, so the form
                            // looks idle while the box waits; the finally block repeats this.
                            StatusLabel.Text = (string)GetReadyText();
                            if (PollTimer.Enabled)
                            {
                                PollTimer.Enabled = false;
                            }
                            ProgressBar.Visible = false;
                            UseWaitCursor = false;
                            Cursor = Cursors.Default;
                            MessageBox.Show((string)GetSavedText(), (string)GetCaptionText());
                        }
                        else
                        {
                            MessageBox.Show(e.Result.ToString());
                        }
                    }
                    else if (CurrentAction == (string)GetResourceString(230230))
                    {
                        // A string[] result is the delete argument echoed back by the worker.
                        // Index 0 is parsed as a long record id, and index 1 is the key removed
                        // from the list that matches the mode.
                        if (e.Result.GetType() == typeof(string[]))
                        {
                            string[] deleted = (string[])e.Result;
                            DataRow row = (DataRow)FindGongjiById(GetAttackTable(AttackData), Convert.ToInt64(deleted[0]));
                            row.Delete();
                            // AcceptChanges removes the deleted row from the table entirely
                            // instead of keeping it in the Deleted state.
                            AttackData.AcceptChanges();
                            if (ModeRadio.Checked)
                            {
                                DeleteCidEntry(deleted[1]);
                            }
                            else
                            {
                                DeleteIpEntry(deleted[1]);
                            }
                            StatusLabel.Text = (string)GetReadyText();
                            if (PollTimer.Enabled)
                            {
                                PollTimer.Enabled = false;
                            }
                            ProgressBar.Visible = false;
                        }
                        else
                        {
                            MessageBox.Show((string)GetVisitorSourceList());
                        }
                    }
                    else if (CurrentAction == (string)GetResourceString(63386))
                    {
                        if (e.Result.ToString() == (string)GetResourceString(63428))
                        {
                            MessageBox.Show((string)GetVisitorCidList());
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                }
                catch (Exception ex)
                {
                    // Any other exception is logged. ObjectDisposedException, caught just above,
                    // is dropped without logging.
                    WriteLog(string.Concat(GetResourceString(230266), ex.ToString()));
                }
            }
            finally
            {
                // This runs on every path, including the early returns for cancellation and
                // errors, so the buttons, tabs and grid never stay disabled after a run.
                StatusLabel.Text = (string)GetReadyText();
                ResultsGrid.Enabled = true;
                StopButton.Enabled = ResultTabs.Enabled = ReloadButton.Enabled = ExportButton.Enabled = RunButton.Enabled = true;
                if (PollTimer.Enabled)
                {
                    PollTimer.Enabled = false;
                }
                ProgressBar.Visible = false;
                UseWaitCursor = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves the progress bar forward in steps that get smaller as it fills: 5.2 below 65, 1.6
        /// below 85, 0.2 below 95 and 0.04 below 100. Starting from 0, twelve steps give 62.4,
        /// shown as 62, and the thirteenth gives 67.6, shown as 68. From then on it advances by
        /// 1.6. The band is chosen from the rounded Value, not from Progress.
        /// </summary>
        private void AnimateProgress()
        {
            if (ProgressBar.Value < 65)
            {
                Progress += 5.2;
            }
            else if (ProgressBar.Value < 85)
            {
                Progress += 1.6;
            }
            else if (ProgressBar.Value < 95)
            {
                Progress += 0.2;
            }
            else if (ProgressBar.Value < 100)
            {
                Progress += 0.04;
            }
            else
            {
                // Once Value reaches 100 the method stops adding, so Progress stops growing too.
                return;
            }
            // The check keeps Value at or below 100. Convert.ToInt32 rounds to the nearest whole
            // number, so a Progress of 99.6 is shown as 100.
            if (Progress <= 100d)
            {
                ProgressBar.Value = Convert.ToInt32(Progress);
            }
        }

        private void OnProgressTick(object sender, EventArgs e)
        {
            // Each timer tick advances the bar by one step.
            AnimateProgress();
        }

        private void OnStopClicked(object sender, EventArgs e)
        {
            // The Stop button hands off to StopWork.
            StopWork();
        }
    }
}
