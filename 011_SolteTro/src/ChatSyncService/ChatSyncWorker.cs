/*
 * Polls a remote server for new chat rows on a BackgroundWorker and reports each outcome through
 * three handler lists. EnsureWorkerRunning starts a cycle once the shared friends list exists.
 * OnDoWork builds a request from shared counters and session state, sends it, reads two response
 * headers, and sets the result to a filled data set or a status string. OnRunWorkerCompleted sorts
 * that result, raises dataReceived or errorOccurred, and starts the next cycle unless it chose
 * text to report, so polling loops until cancelled or reported. The fields commandPath,
 * CurrentUrl, pollErrorCount and fallbackTime carry over between cycles and drive switching
 * between serverurl and serverurl1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.ComponentModel;
using System.Xml;

namespace ChatSyncService
{
    class ChatSyncWorker
    {
        /// <summary>
        /// Runs OnDoWork off the calling thread. It is created in the constructor with cancellation
        /// support so that StopWorker can call CancelAsync.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Created on the first OnDoWork call and then reused with keep-alive on. Once it exists,
        /// each later cycle first sleeps 2.5 seconds, which sets the polling interval.
        /// </summary>
        private Zoos_Http.HttpHandler httpHandler;
        /// <summary>
        /// Counts failed completions since the last good one. errorOccurred fires for these
        /// failures only when the count passes 100, and the count then resets to 0. For example,
        /// the 101st failure in a row raises one event.
        /// </summary>
        private int completedErrorCount;
        /// <summary>
        /// Base URL for the next request. It starts as serverurl, is replaced by pollurl whenever
        /// pollurl is set, and otherwise toggles between serverurl and serverurl1. It is typed
        /// object but is cast to string for comparisons.
        /// </summary>
        public object CurrentUrl;
        
        /// <summary>
        /// Counts poll attempts in a row that had an HTTP error. Any response that carries the
        /// status header resets it to 0. Once it exceeds 2, the next failure can switch CurrentUrl
        /// to serverurl1.
        /// </summary>
        private int pollErrorCount = 0;
        /// <summary>
        /// Holds the moment CurrentUrl was switched to serverurl1. DateTime.MinValue means no
        /// switch is in effect. Three minutes after this moment, OnDoWork moves back to serverurl.
        /// </summary>
        private DateTime fallbackTime;
        /// <summary>
        /// Static, so it is shared by every instance; the constructor sets it to true.
        /// </summary>
        public static bool IsActive = true;
        private ChatSyncWorker.ErrorEventHandler errorOccurred;
        private ChatSyncWorker.SnapshotEventHandler snapshotReady;
        private ChatSyncWorker.DataEventHandler dataReceived;
        /// <summary>
        /// Path appended to CurrentUrl for each request. Whether it contains LookupString(953970)
        /// decides between form keys and a compressed body. Certain failures in OnDoWork reset it
        /// to the constructor's value.
        /// </summary>
        private string commandPath = string.Empty;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChatSyncWorker()
        {
            // Set before the try block so the fallback state is defined even if the rest of the
            // setup throws.
            this.fallbackTime = DateTime.MinValue;
            try
            {
                this.completedErrorCount = 0;
                ChatSyncWorker.IsActive = true;
                // The same id is used in OnDoWork as the reset value after some failures, so this
                // value is the default request path.
                this.commandPath = LookupString(953494);
                // Polling starts against the primary server; OnDoWork may later move it to pollurl
                // or serverurl1.
                this.CurrentUrl = SolteTro.LR.PublicData.Instance.serverurl;
                this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
                // CancelAsync throws InvalidOperationException unless this is true, so StopWorker
                // depends on it.
                this.backgroundWorker.WorkerSupportsCancellation = true;
                this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWork);
                this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
            }
            catch (Exception ex)
            {
                // Setup failures are only logged. backgroundWorker can then stay null, and later
                // calls fail inside their own try blocks and are logged there.
                SolteTro.LR.DebugLogger.debug(LookupString(953528) + ex.ToString());
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EnsureWorkerRunning()
        {
            try
            {
                // Polling starts only after the shared friends list is loaded; OnDoWork also
                // cancels a cycle if the list is null by the time the response arrives.
                bool flag = SolteTro.LR.PublicData.Instance.friends != null;
                if (flag)
                {
                    // RunWorkerAsync throws while a cycle is running, so a call made during a
                    // cycle simply returns. This is what lets OnRunWorkerCompleted call this
                    // method to loop.
                    bool flag2 = this.backgroundWorker.IsBusy;
                    if (flag2)
                    {
                        return;
                    }
                    this.backgroundWorker.RunWorkerAsync();
                }
                else
                {
                    // When the friends list is missing, the call only logs and polling does not
                    // start.
                    SolteTro.LR.DebugLogger.debug(LookupString(953572));
                }
            }
            catch (Exception ex)
            {
                SolteTro.LR.DebugLogger.debug(LookupString(953658) + ex.ToString());
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StopWorker()
        {
            try
            {
                // Cancellation is cooperative: CancelAsync only sets CancellationPending, and a
                // cycle ends early only where OnDoWork checks that flag and sets Cancel.
                bool flag = this.backgroundWorker.IsBusy;
                if (flag)
                {
                    // A cycle that ends with Cancel set reaches OnRunWorkerCompleted as Cancelled,
                    // which raises nothing and does not restart.
                    this.backgroundWorker.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                SolteTro.LR.DebugLogger.debug(LookupString(953714) + ex.ToString());
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRunWorkerCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs b)
        {
            // A non-null text means this completion has something to report. It suppresses the
            // automatic restart, and the finally block logs it.
            string text = null;
            try
            {
                // A cancelled cycle raises no event and skips the restart, which is how StopWorker
                // ends the loop.
                bool cancelled = b.Cancelled;
                if (!cancelled)
                {
                    // An exception that escaped OnDoWork counts toward the threshold. Until more
                    // than 100 have accumulated, text stays null and polling restarts.
                    bool flag2 = b.Error != null;
                    if (flag2)
                    {
                        this.completedErrorCount++;
                        ChatSyncWorker.ErrorEventArgs errorEventArgs = new ChatSyncWorker.ErrorEventArgs();
                        // The event carries the exception message; text is also set only when the
                        // threshold is passed, so this branch reports at most once per 101
                        // failures.
                        errorEventArgs.Message = b.Error.Message;
                        bool flag3 = this.completedErrorCount > 100;
                        if (flag3)
                        {
                            this.completedErrorCount = 0;
                            text = b.Error.Message;
                            bool flag4 = this.errorOccurred != null && text != null;
                            if (flag4)
                            {
                                this.errorOccurred(this, errorEventArgs);
                            }
                        }
                    }
                    else
                    {
                        // An empty result (missing or empty status header) matches no branch,
                        // raises nothing and leaves the counter alone, so text stays null and the
                        // loop continues.
                        bool flag5 = b.Result.ToString() != "";
                        if (flag5)
                        {
                            ChatSyncWorker.DataEventArgs dataEventArgs = new ChatSyncWorker.DataEventArgs();
                            ChatSyncWorker.ErrorEventArgs errorEventArgs = new ChatSyncWorker.ErrorEventArgs();
                            // The type must match exactly. Any result of this type is good data:
                            // it resets the failure counter and goes to dataReceived.
                            bool flag7 = b.Result.GetType() == typeof(SolteTro.LR.DS.TMPODS);
                            if (flag7)
                            {
                                this.completedErrorCount = 0;
                                dataEventArgs.Data = (SolteTro.LR.DS.TMPODS)b.Result;
                                bool flag8 = this.dataReceived != null;
                                if (flag8)
                                {
                                    this.dataReceived(this, dataEventArgs);
                                }
                            }
                            else
                            {
                                // Any other result is a status string from OnDoWork. The event's
                                // Message is the full string, while text may be a shortened or
                                // fixed form used for the log and the restart decision.
                                errorEventArgs.Message = b.Result.ToString();
                                // LookupString(953768) is what OnDoWork returns when the payload
                                // was empty. It counts as success: the counter resets and nothing
                                // is reported.
                                bool flag10 = (string)errorEventArgs.Message == LookupString(953768);
                                if (flag10)
                                {
                                    this.completedErrorCount = 0;
                                }
                                else
                                {
                                    // A longer string that starts with the same value counts as a
                                    // failure. After more than 100 in a row it becomes reportable,
                                    // with every LookupString(953786) substring removed for the
                                    // log.
                                    bool flag12 = ((string)errorEventArgs.Message).StartsWith(LookupString(953768));
                                    if (flag12)
                                    {
                                        this.completedErrorCount++;
                                        bool flag13 = this.completedErrorCount > 100;
                                        if (flag13)
                                        {
                                            this.completedErrorCount = 0;
                                            text = ((string)errorEventArgs.Message).Replace(LookupString(953786), "");
                                        }
                                    }
                                    else
                                    {
                                        // A result starting with LookupString(953806) resets the
                                        // counter and is reported at once, with text set to the
                                        // bare prefix rather than the full result.
                                        bool flag15 = ((string)errorEventArgs.Message).StartsWith(LookupString(953806));
                                        if (flag15)
                                        {
                                            this.completedErrorCount = 0;
                                            text = LookupString(953806);
                                        }
                                        else
                                        {
                                            // An exact LookupString(953820) result, which OnDoWork
                                            // sets for the LookupString(454174) status, is also
                                            // reported at once.
                                            bool flag17 = (string)errorEventArgs.Message == LookupString(953820);
                                            if (flag17)
                                            {
                                                this.completedErrorCount = 0;
                                                text = LookupString(953820);
                                            }
                                        }
                                    }
                                }
                                // The event fires only when one of the branches above chose text.
                                // Results that match none of them are dropped silently and polling
                                // continues.
                                bool flag18 = this.errorOccurred != null && text != null;
                                if (flag18)
                                {
                                    this.errorOccurred(this, errorEventArgs);
                                }
                            }
                        }
                    }
                    // Any reported text halts polling, and something outside this handler must
                    // call EnsureWorkerRunning to resume. An exception thrown before this point
                    // also skips the restart.
                    bool flag19 = text == null;
                    if (flag19)
                    {
                        this.EnsureWorkerRunning();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from handlers of dataReceived or errorOccurred land here. If they
                // occur before the restart, polling stops.
                SolteTro.LR.DebugLogger.debug(LookupString(59008) + ex.ToString());
            }
            finally
            {
                try
                {
                    // Logs the reported text with the website id and the URL-encoded login name;
                    // failures while logging are ignored.
                    bool flag20 = !string.IsNullOrEmpty(text);
                    if (flag20)
                    {
                        SolteTro.LR.DebugLogger.debug(string.Format(LookupString(953834), SolteTro.LR.Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname), text));
                    }
                }
                catch
                {
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDoWork(object a, System.ComponentModel.DoWorkEventArgs b)
        {
            // Response reader from GetUrlStream. The finally block closes it on every exit path,
            // including early returns.
            StreamReader streamReader = null;
            // logEnabled, resultLoaded and rowCount only feed the diagnostic log written in the
            // finally block.
            bool logEnabled = false;
            bool resultLoaded = false;
            int rowCount = 0;
            try
            {
                bool flag3 = this.httpHandler == null;
                if (flag3)
                {
                    // PostMode and KeepAlive are set once, because the handler is reused for every
                    // later cycle.
                    this.httpHandler = new Zoos_Http.HttpHandler();
                    this.httpHandler.PostMode = 2;
                    this.httpHandler.KeepAlive = true;
                }
                else
                {
                    // Runs on every cycle after the first, so consecutive requests are at least
                    // 2.5 seconds apart plus request time.
                    System.Threading.Thread.Sleep(2500);
                }
                // The sender is the BackgroundWorker that raised DoWork. It is checked right after
                // the sleep so that a stop during the wait skips the request.
                BackgroundWorker worker = a as BackgroundWorker;
                bool flag4 = worker.CancellationPending;
                if (flag4)
                {
                    b.Cancel = true;
                    return;
                }
                // A non-empty pollurl overrides the URL on every cycle, and the fallback timer is
                // not consulted.
                bool flag5 = !string.IsNullOrEmpty(SolteTro.LR.PublicData.Instance.pollurl);
                if (flag5)
                {
                    this.CurrentUrl = SolteTro.LR.PublicData.Instance.pollurl;
                }
                else
                {
                    // This returns to the primary server. Example: serverurl1 differs from
                    // serverurl, CurrentUrl is serverurl1, and fallbackTime is 10:00. From 10:03
                    // on, the next cycle returns to serverurl and clears fallbackTime.
                    bool flag6 = string.Compare(SolteTro.LR.PublicData.Instance.serverurl1, SolteTro.LR.PublicData.Instance.serverurl) != 0 && string.Compare((string)this.CurrentUrl, SolteTro.LR.PublicData.Instance.serverurl1) == 0 && this.fallbackTime != DateTime.MinValue && this.fallbackTime.AddMinutes(3.0) < DateTime.Now;
                    if (flag6)
                    {
                        this.CurrentUrl = SolteTro.LR.PublicData.Instance.serverurl;
                        this.fallbackTime = DateTime.MinValue;
                    }
                }

                // This is true only when the current input id went into the request; only then is
                // snapshotReady raised after the request.
                bool inputSent = false;
                this.httpHandler.AddPostKey(LookupString(14614), "");
                // There are two request formats. If commandPath contains LookupString(953970),
                // each value goes as a named form key; otherwise the values are written as lines,
                // compressed and posted as a file part.
                bool flag7 = this.commandPath.IndexOf(LookupString(953970)) > -1;
                if (flag7)
                {
                    this.httpHandler.AddPostKey(LookupString(14698), SolteTro.LR.PublicData.siteid);
                    this.httpHandler.AddPostKey(LookupString(953998), SolteTro.LR.PublicData.Instance.maxwordid.ToString());
                    this.httpHandler.AddPostKey(LookupString(36844), SolteTro.LR.PublicData.Instance.maxotick.ToString());
                    this.httpHandler.AddPostKey(LookupString(379566), SolteTro.LR.PublicData.Instance.maxtmpid.ToString());
                    this.httpHandler.AddPostKey(LookupString(954008), SolteTro.LR.Properties.Settings.Default.loginname);
                    this.httpHandler.AddPostKey(LookupString(36762), SolteTro.LR.PublicData.Instance.GetSNInfo());
                    // The session id is sent only when it is set and currentstate is 3, 5, 7 or 8.
                    // The input id also needs see_inputting and a non-empty currentinputid.
                    bool flag8 = SolteTro.LR.PublicData.Instance.currentsessionid != null && (SolteTro.LR.PublicData.Instance.currentstate == 3 || SolteTro.LR.PublicData.Instance.currentstate == 5 || SolteTro.LR.PublicData.Instance.currentstate == 7 || SolteTro.LR.PublicData.Instance.currentstate == 8);
                    if (flag8)
                    {
                        this.httpHandler.AddPostKey(LookupString(668266), SolteTro.LR.PublicData.Instance.currentsessionid);
                        bool flag9 = SolteTro.LR.Properties.Settings.Default.see_inputting && !string.IsNullOrEmpty(SolteTro.LR.PublicData.Instance.currentinputid);
                        if (flag9)
                        {
                            this.httpHandler.AddPostKey(LookupString(954014), SolteTro.LR.PublicData.Instance.currentinputid);
                            inputSent = true;
                        }
                    }
                }
                else
                {
                    // Line order is fixed: siteid, session id, input id, maxwordid, maxotick,
                    // maxtmpid, login name. The blank lines keep each later value at the same line
                    // number whether or not a session is sent.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (StreamWriter streamWriter = new StreamWriter(memoryStream))
                        {
                            streamWriter.WriteLine(SolteTro.LR.PublicData.siteid);
                            bool flag10 = SolteTro.LR.PublicData.Instance.currentsessionid != null && (SolteTro.LR.PublicData.Instance.currentstate == 3 || SolteTro.LR.PublicData.Instance.currentstate == 5 || SolteTro.LR.PublicData.Instance.currentstate == 7 || SolteTro.LR.PublicData.Instance.currentstate == 8);
                            if (flag10)
                            {
                                streamWriter.WriteLine(SolteTro.LR.PublicData.Instance.currentsessionid);
                                bool flag11 = SolteTro.LR.Properties.Settings.Default.see_inputting && !string.IsNullOrEmpty(SolteTro.LR.PublicData.Instance.currentinputid);
                                if (flag11)
                                {
                                    streamWriter.WriteLine(SolteTro.LR.PublicData.Instance.currentinputid);
                                    inputSent = true;
                                }
                                else
                                {
                                    streamWriter.WriteLine("");
                                }
                            }
                            else
                            {
                                streamWriter.WriteLine("");
                                streamWriter.WriteLine("");
                            }
                            streamWriter.WriteLine(SolteTro.LR.PublicData.Instance.maxwordid.ToString());
                            streamWriter.WriteLine(SolteTro.LR.PublicData.Instance.maxotick.ToString());
                            streamWriter.WriteLine(SolteTro.LR.PublicData.Instance.maxtmpid.ToString());
                            streamWriter.WriteLine(SolteTro.LR.Properties.Settings.Default.loginname);
                            // The writer buffers text, so without Flush the memory stream could
                            // lack the last lines when it is compressed.
                            streamWriter.Flush();
                            MemoryStream memoryStream2 = new MemoryStream();
                            // The line buffer is compressed into a second stream, which is handed
                            // to the handler as the post body part.
                            SolteTro.ZipClass.CompressStream(memoryStream, memoryStream2);
                            this.httpHandler.AddPostZipFile(LookupString(63562), memoryStream2);
                        }
                    }
                }
                // The URL is CurrentUrl + commandPath + the value from ReadConfigValue +
                // LookupString(954020) + the URL-encoded login name. CurrentUrl is an object, so
                // concatenation uses its ToString.
                string text = this.CurrentUrl + this.commandPath + Access.BrowserStartupHelper.ReadConfigValue() + LookupString(954020) + HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname);
                // Sends the request. Success is judged afterwards from httpHandler.Error and the
                // response headers, not from this call alone.
                streamReader = this.httpHandler.GetUrlStream(text);
                try
                {
                    // These logs run inside their own try so that a logging failure cannot affect
                    // the poll.
                    bool flag16 = SolteTro.LR.PublicData.isRecordHeartBeatLog;
                    if (flag16)
                    {
                        SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954028), new object[]
                        {
                            SolteTro.LR.Properties.Settings.Default.websiteid,
                            HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname),
                            text,
                            this.httpHandler.HttpStatusCodeInfo
                        }));
                    }
                    // The same flag is reused for the header log and the final summary in the
                    // finally block.
                    logEnabled = SolteTro.LR.PublicData.CheckIsOpenSyncChatDataLogWhenMondayRoutineUpgrade();
                    if (logEnabled)
                    {
                        SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954204), new object[]
                        {
                            SolteTro.LR.Properties.Settings.Default.websiteid,
                            HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname),
                            text,
                            this.httpHandler.HttpStatusCodeInfo,
                            SolteTro.LR.PublicData.Instance.maxwordid.ToString(),
                            SolteTro.LR.PublicData.Instance.maxotick.ToString(),
                            SolteTro.LR.PublicData.Instance.maxtmpid.ToString()
                        }));
                    }
                }
                catch
                {
                }
                try
                {
                    // Handlers run on the worker thread, not the thread that started polling, and
                    // their exceptions are swallowed.
                    bool flag15 = inputSent && this.snapshotReady != null;
                    if (flag15)
                    {
                        ChatSyncWorker.SnapshotEventArgs snapshotEventArgs = new ChatSyncWorker.SnapshotEventArgs();
                        snapshotEventArgs.SessionId = SolteTro.LR.PublicData.Instance.currentsessionid;
                        snapshotEventArgs.InputMessage = SolteTro.LR.PublicData.Instance.currentinputmsg;
                        this.snapshotReady(this, snapshotEventArgs);
                    }
                }
                catch
                {
                }
                // This is a second cancellation check, after the request, so that a stop during
                // the request skips handling the response.
                bool cancelled = worker.CancellationPending;
                if (cancelled)
                {
                    b.Cancel = true;
                    return;
                }
                bool flag20 = this.httpHandler.Error;
                if (flag20)
                {
                    // An HTTP failure counts toward failover. If its message contains
                    // LookupString(102112), commandPath goes back to the default, so the next
                    // request uses the format that default selects.
                    this.pollErrorCount++;
                    bool flag21 = this.httpHandler.ErrorMsg.IndexOf(LookupString(102112)) != -1;
                    if (flag21)
                    {
                        this.commandPath = LookupString(953494);
                    }
                    // The result is the failure message with the LookupString(953786) prefix;
                    // OnRunWorkerCompleted sorts it by its prefixes.
                    b.Result = LookupString(953786) + this.httpHandler.ErrorMsg;
                    // Failover needs more than 2 failures in a row, a distinct serverurl1, and
                    // CurrentUrl equal to serverurl. Example: on the third failure against
                    // serverurl, the next cycle uses serverurl1 and fallbackTime records the
                    // moment.
                    bool flag22 = this.pollErrorCount > 2 && string.Compare(SolteTro.LR.PublicData.Instance.serverurl1, SolteTro.LR.PublicData.Instance.serverurl) != 0 && string.Compare((string)this.CurrentUrl, SolteTro.LR.PublicData.Instance.serverurl) == 0;
                    if (flag22)
                    {
                        this.fallbackTime = DateTime.Now;
                        this.CurrentUrl = SolteTro.LR.PublicData.Instance.serverurl1;
                    }
                    SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954498), new object[]
                    {
                        SolteTro.LR.Properties.Settings.Default.websiteid,
                        HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname),
                        this.httpHandler.HttpStatusCodeInfo,
                        this.httpHandler.ErrorMsg
                    }));
                    return;
                }
                // text2 is the status header that selects the branch below, and text3 is a detail
                // header used only for the LookupString(955070) status.
                string text2 = (string)this.httpHandler.Headers[LookupString(14742)];
                string text3 = (string)this.httpHandler.Headers[LookupString(45542)];
                try
                {
                    if (logEnabled)
                    {
                        SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954678), text2, text3));
                    }
                }
                catch
                {
                }
                // If the friends list disappeared during the request, the cycle is marked
                // cancelled, so the completed handler neither reports nor restarts.
                bool flag27 = SolteTro.LR.PublicData.Instance.friends == null;
                if (flag27)
                {
                    b.Cancel = true;
                    SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954798), SolteTro.LR.Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname)));
                    return;
                }
                // A response without the status header resets commandPath and yields an empty
                // result. It does not raise pollErrorCount, so failover here depends on HTTP
                // failures counted before.
                bool flag28 = text2 == null;
                if (flag28)
                {
                    this.commandPath = LookupString(953494);
                    b.Result = "";
                    bool flag29 = this.pollErrorCount > 2 && string.Compare(SolteTro.LR.PublicData.Instance.serverurl1, SolteTro.LR.PublicData.Instance.serverurl) != 0 && string.Compare((string)this.CurrentUrl, SolteTro.LR.PublicData.Instance.serverurl) == 0;
                    if (flag29)
                    {
                        this.fallbackTime = DateTime.Now;
                        this.CurrentUrl = SolteTro.LR.PublicData.Instance.serverurl1;
                    }
                    SolteTro.LR.DebugLogger.debug(string.Format(LookupString(954940), SolteTro.LR.Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname)));
                    return;
                }
                // Any response with the status header counts as contact with the server and clears
                // the failover counter.
                this.pollErrorCount = 0;
                if (text2 == LookupString(9148))
                {
                    // The body comes from jieya_Stream, passing whether the LookupString(152122)
                    // header equals LookupString(6962). Reading Length below requires the returned
                    // stream to support it.
                    Stream dataStream = this.httpHandler.jieya_Stream(streamReader, this.httpHandler.Headers[LookupString(152122)] == LookupString(6962));
                    // An empty body means nothing new. The LookupString(953768) result is treated
                    // as success by the completed handler.
                    if (dataStream.Length > 0L)
                    {
                        SolteTro.LR.DS.TMPODS tmpods = new SolteTro.LR.DS.TMPODS();
                        // The LookupString(955100) header picks the body format: space-separated
                        // lines when it equals LookupString(10860), and XML otherwise.
                        if (this.httpHandler.Headers[LookupString(955100)] == LookupString(10860))
                        {
                            StreamReader lineReader = new StreamReader(dataStream);
                            char separator = ' ';
                            string line;
                            while ((line = lineReader.ReadLine()) != null)
                            {
                                // Checked on every line, so a stop during a large body returns
                                // without a result.
                                if (worker.CancellationPending)
                                {
                                    b.Cancel = true;
                                    return;
                                }
                                // Fields are matched to Chatwords columns by position. Because
                                // spaces separate fields, a value may contain a space only in
                                // URL-encoded form, as each field is decoded below.
                                string[] parts = line.Split(new char[] { separator });
                                // A line with fewer fields than columns ends parsing and keeps the
                                // rows already added. For example, with 5 columns a 4-field line
                                // stops the loop; extra fields are ignored.
                                if (parts.Length < tmpods.Chatwords.Columns.Count)
                                {
                                    break;
                                }
                                DataRow dataRow = tmpods.Chatwords.NewRow();
                                for (int i = 0; i < tmpods.Chatwords.Columns.Count; i++)
                                {
                                    parts[i] = HttpUtility.UrlDecode(parts[i]);
                                    // The column named LookupString(454920) holds a tick count,
                                    // turned into a DateTime through Check_Long. Every other
                                    // column gets the decoded string.
                                    if (tmpods.Chatwords.Columns[i].ColumnName == LookupString(454920))
                                    {
                                        dataRow[i] = new DateTime(SolteTro.CheckData.Check_Long(parts[i]));
                                    }
                                    else
                                    {
                                        dataRow[i] = parts[i];
                                    }
                                }
                                tmpods.Chatwords.Rows.Add(dataRow);
                            }
                        }
                        else
                        {
                            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                            // DTDs are ignored and no resolver is set, so the reader fetches no
                            // external DTD or entity.
                            xmlReaderSettings.DtdProcessing = DtdProcessing.Ignore;
                            xmlReaderSettings.XmlResolver = null;
                            using (XmlReader xmlReader = XmlReader.Create(dataStream, xmlReaderSettings))
                            {
                                // InferSchema adds any tables or columns found in the XML that the
                                // data set does not already define.
                                tmpods.ReadXml(xmlReader, XmlReadMode.InferSchema);
                            }
                        }
                        // Closing the decompressed stream releases it; lineReader is not closed
                        // separately.
                        dataStream.Close();
                        // A stop requested during parsing discards the parsed data instead of
                        // delivering it.
                        if (worker.CancellationPending)
                        {
                            b.Cancel = true;
                            return;
                        }
                        b.Result = tmpods;
                        try
                        {
                            // These values are only for the final log; resultLoaded marks that
                            // b.Result now holds the data set.
                            resultLoaded = true;
                            if (logEnabled && tmpods != null && tmpods.Tables != null && tmpods.Chatwords != null && tmpods.Chatwords.Rows != null)
                            {
                                rowCount = tmpods.Chatwords.Rows.Count;
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        b.Result = LookupString(953768);
                    }
                }
                else if (text2 == LookupString(955070))
                {
                    // Default result for this status, replaced when text3 matches one of two known
                    // values. An empty or unknown text3 keeps the default.
                    string result = LookupString(953806);
                    if (!string.IsNullOrEmpty(text3))
                    {
                        if (string.Compare(text3, LookupString(955106)) == 0)
                        {
                            result = LookupString(955126);
                        }
                        else if (string.Compare(text3, LookupString(955142)) == 0)
                        {
                            result = LookupString(955162);
                        }
                    }
                    b.Result = result;
                }
                else if (text2 == LookupString(454174))
                {
                    // The completed handler reports this exact value at once and stops polling.
                    b.Result = LookupString(953820);
                }
                else
                {
                    // An unrecognised status becomes a string with the same prefix as HTTP
                    // failures; an empty status gives an empty result, which the completed handler
                    // ignores.
                    b.Result = string.IsNullOrEmpty(text2) ? "" : (LookupString(953786) + text2);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a prefixed result string, so the completed handler
                // receives a string and not an Error.
                SolteTro.LR.DebugLogger.debug(LookupString(955178) + ex.ToString());
                b.Result = LookupString(953786) + ex.Message;
            }
            finally
            {
                try
                {
                    // Runs on every path, including cancellation and early returns, so each
                    // cycle's response stream is closed before the next starts.
                    bool flag30 = streamReader != null;
                    if (flag30)
                    {
                        streamReader.Close();
                        streamReader = null;
                    }
                }
                catch
                {
                }
                try
                {
                    // The final log has three forms: a per-row listing when the detail flag is on
                    // and data loaded, a count-only line when it is off, and the result string
                    // when no data loaded.
                    if (logEnabled)
                    {
                        if (resultLoaded)
                        {
                            bool IsOpenSyncChatDataDetailsLogWhenMondayRoutineUpgrade = SolteTro.LR.PublicData.IsOpenSyncChatDataDetailsLogWhenMondayRoutineUpgrade;
                            if (IsOpenSyncChatDataDetailsLogWhenMondayRoutineUpgrade)
                            {
                                StringBuilder stringBuilder2 = new StringBuilder();
                                try
                                {
                                    // resultLoaded is set only after b.Result was given the data
                                    // set, so this cast matches on this path.
                                    SolteTro.LR.DS.TMPODS tmpods2 = (SolteTro.LR.DS.TMPODS)b.Result;
                                    bool flag33 = tmpods2 != null && tmpods2.Tables != null && tmpods2.Chatwords != null && tmpods2.Chatwords.Rows != null;
                                    if (flag33)
                                    {
                                        foreach (DataRow dataRow2 in tmpods2.Chatwords.Rows)
                                        {
                                            // Logs five fields from each row, each read through
                                            // Check_String.
                                            stringBuilder2.AppendFormat(LookupString(955226), new object[]
                                            {
                                                SolteTro.CheckData.Check_String(dataRow2[LookupString(16096)]),
                                                SolteTro.CheckData.Check_String(dataRow2[LookupString(101948)]),
                                                SolteTro.CheckData.Check_String(dataRow2[LookupString(102226)]),
                                                SolteTro.CheckData.Check_String(dataRow2[LookupString(14698)]),
                                                SolteTro.CheckData.Check_String(dataRow2[LookupString(454920)])
                                            });
                                            stringBuilder2.AppendLine();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                // Logged outside the inner try, so a partial listing is still
                                // written if formatting a row fails.
                                SolteTro.LR.DebugLogger.debug(string.Format(LookupString(955324), resultLoaded, rowCount, stringBuilder2.ToString()));
                            }
                            else
                            {
                                SolteTro.LR.DebugLogger.debug(string.Format(LookupString(955556), resultLoaded, rowCount));
                            }
                        }
                        else
                        {
                            SolteTro.LR.DebugLogger.debug(string.Format(LookupString(955752), resultLoaded, b.Result));
                        }
                    }
                }
                catch
                {
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddDataReceived(ChatSyncWorker.DataEventHandler a)
        {
            // Synchronized locks this instance, so concurrent adds and removes cannot lose a
            // handler. The raise sites read the field without that lock.
            this.dataReceived = (ChatSyncWorker.DataEventHandler)Delegate.Combine(this.dataReceived, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveDataReceived(ChatSyncWorker.DataEventHandler a)
        {
            // Delegate.Remove removes the last matching entry; removing a handler that was never
            // added leaves the list unchanged.
            this.dataReceived = (ChatSyncWorker.DataEventHandler)Delegate.Remove(this.dataReceived, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddErrorOccurred(ChatSyncWorker.ErrorEventHandler a)
        {
            this.errorOccurred = (ChatSyncWorker.ErrorEventHandler)Delegate.Combine(this.errorOccurred, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveErrorOccurred(ChatSyncWorker.ErrorEventHandler a)
        {
            this.errorOccurred = (ChatSyncWorker.ErrorEventHandler)Delegate.Remove(this.errorOccurred, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddSnapshotReady(ChatSyncWorker.SnapshotEventHandler a)
        {
            this.snapshotReady = (ChatSyncWorker.SnapshotEventHandler)Delegate.Combine(this.snapshotReady, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveSnapshotReady(ChatSyncWorker.SnapshotEventHandler a)
        {
            this.snapshotReady = (ChatSyncWorker.SnapshotEventHandler)Delegate.Remove(this.snapshotReady, a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string LookupString(int id)
        {
            // Resolves a numeric id to a string through ResourceHost.ResourceLookup. Every key,
            // header name, URL part and log format in this class comes through here.
            return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        /// <summary>
        /// Carries the data set from a successful poll to dataReceived handlers.
        /// </summary>
        public class DataEventArgs
        {
            public object Data;
        }

        public class ErrorEventArgs
        {
            /// <summary>
            /// Holds either an exception message or the full status string from OnDoWork.
            /// </summary>
            public object Message;
        }

        /// <summary>
        /// Filled from shared state right after the request, so it reflects the session and input
        /// message at that moment.
        /// </summary>
        public class SnapshotEventArgs
        {
            public object SessionId;
            public object InputMessage;
        }

        public delegate void ErrorEventHandler(object sender, ChatSyncWorker.ErrorEventArgs e);
        public delegate void SnapshotEventHandler(object sender, ChatSyncWorker.SnapshotEventArgs e);
        public delegate void DataEventHandler(object sender, ChatSyncWorker.DataEventArgs e);
    }
}
