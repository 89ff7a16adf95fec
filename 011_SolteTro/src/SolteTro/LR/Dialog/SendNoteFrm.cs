/*
 * Runs one HTTP request on a BackgroundWorker for this form, either to fetch operator notes or to
 * send one, and then updates the grid, progress bar, status label and buttons.
 * FetchNotesInBackground picks the request from the requestType field and returns its outcome
 * through the work result: a filled OperatorNoteDS, a status or error string, or nothing if an
 * exception was logged. OnWorkerCompleted branches on the same requestType to read that result on
 * the UI thread. AnimateProgress and ReportProgressChanged both drive the progress bar, and
 * FormatNoteCell rewrites display text for two grid columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class SendNoteFrm : Form
    {
        /// <summary>
        /// Advances the shared progressValue field in smaller steps the fuller the bar already
        /// reads. If the bar reads 60, the value grows by 5.2, and once it reads 95 or more each
        /// call adds only 0.04, so the bar creeps toward 100 without reaching it quickly. The
        /// thresholds test the bar's current value, not progressValue itself.
        /// </summary>
        private void AnimateProgress()
        {
            if (GetProgressValue(progressBar) < 65)
            {
                progressValue += 5.2;
            }
            else if (GetProgressValue(progressBar) < 85)
            {
                progressValue += 1.6;
            }
            else if (GetProgressValue(progressBar) < 95)
            {
                progressValue += 0.2;
            }
            else if (GetProgressValue(progressBar) < 100)
            {
                progressValue += 0.04;
            }
            else
            {
                return;
            }
            // A value above 100 is never written to the bar, so the bar stays at its last value.
            if (progressValue <= 100.0)
            {
                SetProgressValue(progressBar, ToProgressInt(progressValue));
            }
        }

        /// <summary>
        /// DoWork handler. The worker argument must be a string array: the first request type reads
        /// two elements and the second reads one. Cancellation is checked before the request, after
        /// it, and before each parsed line, and each of these checks sets Cancel and stops without
        /// a result.
        /// </summary>
        private void FetchNotesInBackground(object sender, DoWorkEventArgs e)
        {
            // Declared outside the try block so the finally block can close it on every path,
            // including a thrown exception.
            StreamReader streamReader = null;
            try
            {
                Zoos_Http.HttpHandler httpHandler = new Zoos_Http.HttpHandler();
                SetContentType(httpHandler, 2);
                SetEncryption(httpHandler, true);
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if (IsCancellationPending(backgroundWorker))
                {
                    SetCancelEventArgsCancel(e, true);
                    return;
                }
                // The site id parameter is added for both request types.
                AddParameter(httpHandler, LookupString(14682), PublicData.siteid);
                string[] arguments = (string[])GetWorkerArgument(e);
                // If requestType matches neither value, no request is sent and streamReader stays
                // null, but the handler error and response checks below still run.
                if (StringEquals(this.requestType, LookupString(36770)))
                {
                    AddParameter(httpHandler, LookupString(452840), arguments[0]);
                    AddParameter(httpHandler, LookupString(460046), arguments[1]);
                    streamReader = (StreamReader)SendRequest(httpHandler, BuildUrl(((PublicData)GetPublicDataInstance()).serverurl, LookupString(797570), GetLanguage()));
                }
                else if (StringEquals(this.requestType, LookupString(460102)))
                {
                    AddParameter(httpHandler, LookupString(14698), arguments[0]);
                    streamReader = (StreamReader)SendRequest(httpHandler, BuildUrl(((PublicData)GetPublicDataInstance()).serverurl, LookupString(797620), GetLanguage()));
                }
                if (IsCancellationPending(backgroundWorker))
                {
                    SetCancelEventArgsCancel(e, true);
                    return;
                }
                // The error message becomes the work result, so the completion handler receives a
                // string instead of a dataset.
                if (HasError(httpHandler))
                {
                    SetWorkResult(e, GetErrorMessage(httpHandler));
                    return;
                }
                string responseStatus = (string)GetResponseField(GetResponseData(httpHandler), LookupString(14742));
                if (responseStatus != null && StringEquals(responseStatus, LookupString(460286)))
                {
                    SetWorkResult(e, responseStatus);
                }
                else if (responseStatus != null && StringEquals(responseStatus, LookupString(58774)))
                {
                    // The response body is copied into memory and then read line by line. Each
                    // line is split on one separator character into fields.
                    MemoryStream memoryStream = (MemoryStream)CopyToMemoryStream(httpHandler, streamReader, false);
                    if (GetStreamLength(memoryStream) > 0L)
                    {
                        OperatorNoteDS operatorNoteDS = new OperatorNoteDS();
                        StreamReader lineReader = new StreamReader(memoryStream);
                        char separator = ' ';
                        string line = "";
                        while ((line = (string)ReadNextLine(lineReader)) != null)
                        {
                            if (IsCancellationPending(backgroundWorker))
                            {
                                SetCancelEventArgsCancel(e, true);
                                return;
                            }
                            string[] fields = (string[])SplitString(line, new char[]
                            {
                                separator
                            });
                            // The first line with fewer than seven fields ends parsing. Rows added
                            // before it are kept and still returned.
                            if (fields.Length < 7)
                            {
                                break;
                            }
                            DataRow dataRow = (DataRow)CreateRow(GetNoteTable(operatorNoteDS));
                            SetRowValue(dataRow, LookupString(14698), ToText(fields[0]));
                            SetRowValue(dataRow, LookupString(170602), ToText(fields[1]));
                            SetRowValue(dataRow, LookupString(16222), ToText(fields[2]));
                            SetRowValue(dataRow, LookupString(239860), ToText(fields[3]));
                            SetRowValue(dataRow, LookupString(272038), ToText(fields[4]));
                            // DateTime(long) treats the sixth field as a tick count, so "0" gives
                            // DateTime.MinValue. A non-numeric field throws, and the catch block
                            // below only logs it.
                            SetRowValue(dataRow, LookupString(209084), new DateTime(ToInt64Value(ToText(fields[5]))));
                            SetRowValue(dataRow, LookupString(101948), ToText(fields[6]));
                            AddRow(GetTableRows(GetNoteTable(operatorNoteDS)), dataRow);
                        }
                        CloseStream(memoryStream);
                        AcceptNoteChanges(operatorNoteDS);
                        SetWorkResult(e, operatorNoteDS);
                    }
                    else
                    {
                        // An empty body returns this fixed string. OnWorkerCompleted compares the
                        // result against the same lookup to decide whether to show its no-data
                        // message.
                        SetWorkResult(e, LookupString(180764));
                    }
                }
                else
                {
                    SetWorkResult(e, responseStatus);
                }
            }
            catch (Exception ex)
            {
                // The result is left unset here, so OnWorkerCompleted sees a null result and shows
                // its request-failed text.
                WriteLog(ConcatTwoStrings(LookupString(797668), ex.ToString()));
            }
            finally
            {
                if (streamReader != null)
                {
                    CloseReader(streamReader);
                }
            }
        }

        /// <summary>
        /// Exceptions from setting the bar are swallowed, so an out-of-range percentage cannot
        /// reach the worker's reporting path.
        /// </summary>
        private void ReportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                SetProgressValue(this.progressBar, GetProgressPercentage(e));
            }
            catch
            {
            }
        }

        /// <summary>
        /// If the work was cancelled, this handler returns at once, before the status, timer,
        /// cancel button and progress bar are reset, and they keep their current state.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OperatorNoteDS operatorNoteDS = null;
            object current = null;
            if (IsWorkCancelled(e))
            {
                return;
            }
            try
            {
                SetStatusText(this.statusLabel, GetCompletedStatusText());
                if (IsTimerEnabled(this.delayTimer))
                {
                    SetTimerEnabled(this.delayTimer, false);
                }
                SetControlEnabled(this.cancelButton, true);
                SetProgressVisible(this.progressBar, false);
                if (IsWorkCancelled(e))
                {
                    return;
                }
                // An exception that escaped DoWork is shown here. Exceptions caught inside DoWork
                // arrive as a null result instead.
                if (GetWorkError(e) != null)
                {
                    ShowMessage(GetExceptionMessage(GetWorkError(e)));
                    return;
                }
                if (GetWorkResult(e) == null)
                {
                    ShowMessage(GetRequestFailedText());
                    return;
                }
                if (StringEquals(this.requestType, LookupString(36770)))
                {
                    // The grid data is replaced only when the result has the type resolved from
                    // this token. A string result under this request type shows no message and
                    // only re-enables the grid below.
                    if (GetWorkResult(e).GetType() == ResolveType(GetTypeHandleByToken(33555018)))
                    {
                        // Clearing comes first so the merged rows replace the old notes instead of
                        // being added to them. The changes are then accepted and the view
                        // refreshed.
                        ClearNotes(this.noteDataSet);
                        operatorNoteDS = (OperatorNoteDS)GetWorkResult(e);
                        MergeNotes(this.noteDataSet, operatorNoteDS);
                        ReleaseNotes(operatorNoteDS);
                        AcceptNoteChanges(this.noteDataSet);
                        RefreshNoteView();
                    }
                }
                else if (StringEquals(this.requestType, LookupString(460102)))
                {
                    // The result's text is compared with one lookup string to choose between the
                    // success and failure messages. The send button is then enabled only while the
                    // binding source has a current item.
                    if (StringEquals(GetWorkResult(e).ToString(), LookupString(100956)))
                    {
                        ShowMessage(GetSendOkText());
                    }
                    else
                    {
                        ShowMessage(GetSendFailedText());
                    }
                    current = GetBindingCurrent(this.bindingSource);
                    SetControlEnabled(this.sendButton, current != null);
                }
                else if (StringEquals(GetWorkResult(e).ToString(), LookupString(180764)))
                {
                    ShowMessage(GetNoDataText());
                }
                else
                {
                    ReportServerResponse(GetWorkResult(e));
                    ShowMessage(GetRequestFailedText());
                }
                // The grid is re-enabled on every path that reaches this line. The early returns
                // above leave it in its current state.
                SetControlEnabled(this.notesGrid, true);
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(LookupString(797734), ex.ToString()));
            }
        }

        /// <summary>
        /// Both column checks run for every cell, and each converts the formatted value with
        /// ToString before rewriting it.
        /// </summary>
        private void FormatNoteCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (StringEquals(GetColumnName(GetColumnAt(GetColumns(this.notesGrid), GetFormattingColumnIndex(e))), LookupString(101948)))
            {
                SetFormattedValue(e, NormalizeField(GetFormattedValue(e).ToString()));
            }
            if (StringEquals(GetColumnName(GetColumnAt(GetColumns(this.notesGrid), GetFormattingColumnIndex(e))), LookupString(272038)))
            {
                SetFormattedValue(e, ConvertDisplayText(GetFormattedValue(e).ToString()));
            }
        }

        private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
