/*
 * Downloads chat history on a BackgroundWorker after first bringing the local database file in
 * line with the corrections reported by DBFileUpdate, building and swapping in a temporary copy
 * when needed. History is fetched one calendar month per worker run as a chain of HTTP requests,
 * where each response's status header picks the next request mode until a final mode is reached.
 * Public fields shared by the UI thread, the worker thread and the completion handler carry the
 * stage, queued stage, date range and page counters. The completion handler advances the month,
 * notifies open forms or another window, and restarts the worker. A lock file holding process id
 * and name lets only one live process download at a time, and the DEBUG define keeps the
 * Debug.WriteLine call compiled in.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Updater;
using C1.C1Zip;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.HistoryData;
using SolteTro.LR.PriteTra;
using SolteTro.LR.Properties;

namespace HistoryDownloader
{
    /// <summary>
    /// Used as one shared instance through GetInstance. The static BeginHistoryDownload is the
    /// entry point that sets the range and the queued stage before starting a run, and
    /// Worker_RunWorkerCompleted keeps the chain of runs going.
    /// </summary>
    internal class HistorySyncWorker
    {
        /// <summary>
        /// Win32 message id sent with SendMessage to pass a text message to another top-level
        /// window.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        //单例子
        private static object _instance;
        /// <summary>
        /// Created once in the constructor; its IsBusy flag is what keeps ProcessDownloadedFile
        /// from starting a second overlapping run on this instance.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// Set to 20 when the worker faults or a specific error detail comes back, incremented on
        /// each error result, and reset to 0 on a stop or success result.
        /// </summary>
        private int _failureCount;
        /// <summary>
        /// Raised by BeginHistoryDownload for any stage that does not begin with the polling-stage
        /// text; DownloadHistory polls it between requests and during the body read and then ends
        /// the month with the stop status.
        /// </summary>
        public bool StopRequested;
        /// <summary>
        /// Stage text of the active run, compared against form names to route progress and results,
        /// and against the polling-stage prefix to choose the wait loop and the request endpoint.
        /// </summary>
        public object DownloadStage;
        /// <summary>
        /// Stage queued by BeginHistoryDownload; it becomes DownloadStage at the start of
        /// ProcessDownloadedFile or when a stop interrupts the wait loop, and a non-empty value
        /// makes the completion handler restart immediately.
        /// </summary>
        public object PendingStage;
        /// <summary>
        /// Page counters for the current month, reset to 0 per month; CurrentPage comes from a
        /// response header in paged modes and is then raised by one in each of the three later
        /// modes.
        /// </summary>
        public int TotalPages = 0;
        public int CurrentPage = 0;
        /// <summary>
        /// Filled from entries 7 and 0 of the SerializeDate result; when ProcessedCount equals the
        /// page the server returns, SkippedCount is passed as the second argument of the import
        /// call instead of 0.
        /// </summary>
        public int ProcessedCount = 0;
        public int SkippedCount = 0;
        /// <summary>
        /// Month formatted with GetDateFormat, used as the last argument of every progress string.
        /// </summary>
        public object PeriodLabel = "";
        /// <summary>
        /// Rebuilt as a nested path in ProcessDownloadedFile and TryAcquireLock; the lock file path
        /// is this directory plus CurrentMonthKey plus a fixed suffix.
        /// </summary>
        public object DataDirectory = "";
        /// <summary>
        /// Holds a fresh GUID per run (not a month), used as the lock file name, and cleared to an
        /// empty string once the completion handler deletes that file.
        /// </summary>
        public object CurrentMonthKey = "";
        /// <summary>
        /// Seconds to sleep before certain requests, taken from the online operator count and
        /// capped at 10 when used.
        /// </summary>
        public int RetryDelaySeconds = 0;
        /// <summary>
        /// Both at DateTime.MinValue means there is nothing to download and the run cancels;
        /// RangeStart at MinValue with RangeEnd set means a single month taken from RangeEnd, after
        /// the wait loop.
        /// </summary>
        public DateTime RangeStart;
        public DateTime RangeEnd;

        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards; no lock
        /// guards the creation.
        /// </summary>
        public static HistorySyncWorker GetInstance()
        {
            if (_instance == null)
            {
                _instance = new HistorySyncWorker();
            }
            return (HistorySyncWorker)_instance;
        }

        public static void SetInstance(object value)
        {
            _instance = value;
        }

        /// <summary>
        /// DoWork runs on a thread-pool thread, while ProgressChanged and RunWorkerCompleted are
        /// raised through the synchronization context of the thread that called RunWorkerAsync,
        /// which is where the form calls below happen.
        /// </summary>
        public HistorySyncWorker()
        {
            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            _worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
        }

        /// <summary>
        /// Returns without doing anything while a run is active, so a request made during a run
        /// only takes effect through PendingStage and StopRequested being picked up later by the
        /// completion handler.
        /// </summary>
        public void ProcessDownloadedFile()
        {
            if (_worker.IsBusy)
            {
                return;
            }
            // Each level of the path is created before the next is appended, so the full per-site
            // data folder exists before the lock file is written into it.
            DataDirectory = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetLocalizedText(37628), GetCurrentUserFolder(), GetLocalizedText(47066));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            DataDirectory = string.Concat((string)DataDirectory, (string)Settings.Default.websiteid, GetLocalizedText(37628));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            DataDirectory = string.Concat((string)DataDirectory, GetLocalizedText(674618));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            // Promoting the queued stage here means a new request replaces the stage of the run
            // being started, and PendingStage is emptied so the completion handler does not start
            // it a second time.
            if (!string.IsNullOrEmpty((string)PendingStage))
            {
                DownloadStage = PendingStage;
                PendingStage = null;
            }
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only sets CancellationPending; DownloadHistory checks it in the wait loop and after each
        /// chunk read, so the database update step in Worker_DoWork runs to its end regardless.
        /// </summary>
        public void CancelDownload()
        {
            if (!_worker.IsBusy)
            {
                return;
            }
            _worker.CancelAsync();
        }

        /// <summary>
        /// Runs the database check and update first, then always reaches DownloadHistory on the
        /// normal paths; exceptions inside DownloadHistory are caught there, so the catch below
        /// only covers the update step.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(5, GetStatusText());
            // Compare returns corrections grouped under string keys; null or an empty dictionary
            // means the file needs nothing and the download starts at once.
            string dbPath = DBFileUpdate.GetCurrentDBFilePath();
            Dictionary<string, List<TableCorrect>> corrections = DBFileUpdate.Compare(dbPath);
            if (corrections == null || corrections.Keys.Count == 0)
            {
                worker.ReportProgress(0, GetCompleteStatusText());
                DownloadHistory(worker, e);
                return;
            }
            try
            {
                string tempDbPath = DBFileUpdate.GetTempDBFilePath();
                worker.ReportProgress(10, GetCheckingStatusText());
                // Carry runs only when no temporary copy exists, so a copy left over from an
                // earlier run is used as it is instead of being rebuilt.
                if (!File.Exists(tempDbPath))
                {
                    DBFileUpdate.Carry(dbPath, corrections);
                }
                // If Carry produced no temporary file, the original database stays in place and
                // the download still goes ahead.
                if (!File.Exists(tempDbPath))
                {
                    worker.ReportProgress(0);
                    DownloadHistory(worker, e);
                    return;
                }
                worker.ReportProgress(20, GetErrorText());
                // The visitor update only runs when the list under this key has Add corrections
                // for both named columns; fullCopy is true if the list is missing, empty, or lacks
                // either of the two.
                if (corrections.ContainsKey(GetLocalizedText(674640)))
                {
                    List<TableCorrect> contactColumns = corrections[GetLocalizedText(674640)];
                    bool fullCopy = contactColumns == null
                        || contactColumns.Count <= 0
                        || contactColumns.Find(a => a.Type == CorrectType.Add && a.Column.name == GetLocalizedText(675900)) == null
                        || contactColumns.Find(a => a.Type == CorrectType.Add && a.Column.name == GetLocalizedText(675926)) == null;
                    if (!fullCopy)
                    {
                        // Contacts and wrongly attributed chats are read from the temporary copy,
                        // then UpdateVisitors returns how many rows it changed, which the log
                        // checks against their sum: 3 contacts plus 2 chats with 5 updated logs
                        // True.
                        Dictionary<int, int> contacts = DBFileUpdate.GetContactList(tempDbPath, worker);
                        List<int> mistakeChats = DBFileUpdate.GetMistakeChatList(tempDbPath, worker);
                        int updatedCount = DBFileUpdate.UpdateVisitors(tempDbPath, contacts, mistakeChats, worker);
                        object[] summary = new object[9];
                        summary[0] = GetLocalizedText(674660);
                        summary[1] = contacts.Count;
                        summary[2] = GetLocalizedText(674736);
                        summary[3] = mistakeChats.Count;
                        summary[4] = GetLocalizedText(674784);
                        summary[5] = updatedCount;
                        summary[6] = GetLocalizedText(674816);
                        summary[7] = (contacts.Count + mistakeChats.Count == updatedCount).ToString();
                        summary[8] = GetLocalizedText(674848);
                        WriteDebugLog(string.Concat(summary));
                    }
                }
                worker.ReportProgress(95, GetUpdatedStatusText());
                worker.ReportProgress(97, GetFailedStatusText());
                // The original is deleted before the move because File.Move throws when the
                // destination file already exists.
                File.Delete(dbPath);
                File.Move(tempDbPath, dbPath);
                worker.ReportProgress(100, GetBackupStatusText());
                string[] moveLog = new string[5];
                moveLog[0] = GetLocalizedText(674856);
                // Logs True only when the temporary file is gone and the current database file
                // exists, which confirms the swap.
                moveLog[1] = (!File.Exists(DBFileUpdate.GetTempDBFilePath()) && File.Exists(DBFileUpdate.GetCurrentDBFilePath())).ToString();
                moveLog[2] = GetLocalizedText(674902);
                moveLog[3] = DBFileUpdate.GetTempDBFilePath();
                moveLog[4] = GetLocalizedText(3576);
                WriteDebugLog(string.Concat(moveLog));
                worker.ReportProgress(0);
                DownloadHistory(worker, e);
            }
            catch (Exception ex)
            {
                // On an exception during the update the run ends without downloading and e.Result
                // is left unset.
                WriteDebugLog(GetLocalizedText(674932) + ex.ToString());
            }
        }

        /// <summary>
        /// Downloads one month: each loop pass posts a zipped payload for the current mode, reads
        /// the status header to choose the next mode, and imports any body. Every exit stores
        /// e.Result as an array of status text, month and optionally a detail text, or sets
        /// e.Cancel.
        /// </summary>
        private void DownloadHistory(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Sets the worker thread's UI culture from the language setting so texts resolved on
            // this thread use the user's language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)AppHelpers.ResolveSettingKind(Settings.Default.lng));
            // Declared outside the try blocks so the finally can close a reader left open by an
            // early return or an exception.
            StreamReader reader = null;
            try
            {
                try
                {
                    DrameVik.HttpHandler handler = null;
                    // Cancelling here means the completion handler returns early and no further
                    // run is chained.
                    if (RangeStart == DateTime.MinValue && RangeEnd == DateTime.MinValue)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Only the polling stage with no start date waits, every 2 seconds, until
                    // RangeEnd plus 30 minutes has passed; with RangeEnd set to 10:00 by the
                    // completion handler the month download starts at about 10:30 unless a stop,
                    // cancel or CanAutoDownHistory returning false ends the wait first.
                    while (((string)DownloadStage).StartsWith(GetLocalizedText(29584)) && RangeStart == DateTime.MinValue && RangeEnd.AddMinutes(30d) > DateTime.Now)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (!PublicData.Instance.CanAutoDownHistory())
                        {
                            e.Cancel = true;
                            return;
                        }
                        // A stop during the wait hands over to the queued stage and leaves the
                        // loop, so the newly requested range is downloaded in this same run.
                        if (StopRequested)
                        {
                            if (!string.IsNullOrEmpty((string)PendingStage))
                            {
                                DownloadStage = PendingStage;
                                PendingStage = null;
                            }
                            break;
                        }
                        Thread.Sleep(2000);
                    }
                    // StopRequested is cleared here so the stop that switched stages does not also
                    // abort the new download; later checks react only to stops raised after this
                    // point.
                    if (StopRequested)
                    {
                        if (!string.IsNullOrEmpty((string)PendingStage))
                        {
                            DownloadStage = PendingStage;
                            PendingStage = null;
                        }
                        StopRequested = false;
                    }
                    // The month is the first day of RangeStart's month, or of RangeEnd's when no
                    // start is set; the 17th at 15:40 becomes the 1st at midnight.
                    DateTime month = RangeStart;
                    if (month == DateTime.MinValue)
                    {
                        month = RangeEnd;
                    }
                    month = new DateTime(month.Year, month.Month, 1);
                    CurrentMonthKey = Guid.NewGuid().ToString();
                    // When another live process holds the lock, the month is reported with the
                    // same status text as a finished month, so the completion handler resets the
                    // failure count and moves on to the next step.
                    if (!TryAcquireLock((string)CurrentMonthKey))
                    {
                        e.Result = new object[] { GetLocalizedText(21562), month };
                        return;
                    }
                    // The lock file holds the process id and name on two lines, exactly what
                    // TryAcquireLock reads back when a later run finds this file.
                    using (StreamWriter lockWriter = File.CreateText(string.Concat((string)DataDirectory, (string)CurrentMonthKey, GetLocalizedText(88640))))
                    {
                        string processId = Process.GetCurrentProcess().Id.ToString();
                        string processName = Process.GetCurrentProcess().ProcessName;
                        lockWriter.WriteLine(processId);
                        lockWriter.WriteLine(processName);
                        lockWriter.Flush();
                        lockWriter.Close();
                    }
                    // This flag ends the month before any request, and is checked again after the
                    // date data is read.
                    if (AppHelpers.IsEnabled)
                    {
                        e.Result = new object[] { GetLocalizedText(21562), month };
                        return;
                    }
                    TotalPages = 0;
                    CurrentPage = 0;
                    ProcessedCount = 0;
                    SkippedCount = 0;
                    PeriodLabel = month.ToString(GetDateFormat());
                    string statusHeader = null;
                    // The history URL is used first; when it is empty, the settings URL is used
                    // only if it starts with one of two prefixes compared case-insensitively, and
                    // otherwise the server URL is used.
                    string url = PublicData.Instance.historyurl;
                    // Modes run in a fixed order once the server answers with data: the paged
                    // modes, then three single-request modes, then the final mode that ends the
                    // loop; four exact header values can also jump straight to a later mode.
                    string mode = GetLocalizedText(674968);
                    while (mode != GetLocalizedText(675236))
                    {
                        if (StopRequested)
                        {
                            e.Result = new object[] { GetLocalizedText(34928), month };
                            return;
                        }
                        if (string.IsNullOrEmpty(url))
                        {
                            url = (string)SettingsManage.GetHistoryURL();
                            if (string.IsNullOrEmpty(url) || !(url.StartsWith(GetLocalizedText(42056), StringComparison.OrdinalIgnoreCase) || url.StartsWith(GetLocalizedText(42074), StringComparison.OrdinalIgnoreCase)))
                            {
                                url = PublicData.Instance.serverurl;
                            }
                        }
                        // One handler with a 180 timeout and keep-alive serves every request of
                        // the month; on each later pass a post key is added with an empty value
                        // before the next request.
                        if (handler == null)
                        {
                            handler = new DrameVik.HttpHandler();
                            handler.Timeout = 180;
                            handler.PostMode = 2;
                            handler.KeepAlive = true;
                        }
                        else
                        {
                            handler.AddPostKey(GetLocalizedText(27092), "");
                        }
                        // The payload has one value per line: encrypted site id, encrypted month
                        // ticks, mode, three mode-specific lines, a blank line and the serial
                        // number; it is then compressed and attached as a zip file.
                        using (MemoryStream postData = new MemoryStream())
                        {
                            using (StreamWriter postWriter = new StreamWriter(postData))
                            {
                                postWriter.WriteLine((string)CommonClass.LREncrypt.Encrypt((string)PublicData.siteid, (string)AppHelpers.ConnectionSuffix));
                                postWriter.WriteLine((string)CommonClass.LREncrypt.Encrypt(month.Ticks.ToString(), (string)AppHelpers.ConnectionSuffix));
                                postWriter.WriteLine(mode);
                                // SerializeDate must return an array with at least nine entries,
                                // since indices 0 to 8 are read below; null ends the month with
                                // the error status.
                                object[] dateInfo = (object[])SerializeDate(month);
                                if (dateInfo == null)
                                {
                                    e.Result = new object[] { GetLocalizedText(13874), month, GetLocalizedText(291180) };
                                    return;
                                }
                                if (AppHelpers.IsEnabled)
                                {
                                    e.Result = new object[] { GetLocalizedText(21562), month };
                                    return;
                                }
                                // Paged modes send entries 8, 0 and 7 and record entries 7 and 0
                                // for the resume check; each other mode sends its own pair of
                                // entries followed by an empty line.
                                if (mode.StartsWith(GetLocalizedText(44202)))
                                {
                                    ProcessedCount = CheckData.Check_Int(dateInfo[7]);
                                    SkippedCount = CheckData.Check_Int(dateInfo[0]);
                                    postWriter.WriteLine(dateInfo[8]);
                                    postWriter.WriteLine(dateInfo[0]);
                                    postWriter.WriteLine(dateInfo[7]);
                                }
                                else if (mode == GetLocalizedText(156680))
                                {
                                    postWriter.WriteLine(dateInfo[2]);
                                    postWriter.WriteLine(dateInfo[1]);
                                    postWriter.WriteLine("");
                                }
                                else if (mode == GetLocalizedText(548860))
                                {
                                    postWriter.WriteLine(dateInfo[6]);
                                    postWriter.WriteLine(dateInfo[5]);
                                    postWriter.WriteLine("");
                                }
                                else if (mode == GetLocalizedText(159692))
                                {
                                    postWriter.WriteLine(dateInfo[4]);
                                    postWriter.WriteLine(dateInfo[3]);
                                    postWriter.WriteLine("");
                                }
                                postWriter.WriteLine("");
                                postWriter.WriteLine(PublicData.Instance.sn);
                                postWriter.Flush();
                                MemoryStream zippedData = new MemoryStream();
                                ZipClass.CompressStream(postData, zippedData);
                                handler.AddPostZipFile(GetLocalizedText(185084), zippedData);
                            }
                        }
                        string stage = (string)DownloadStage;
                        // The endpoint suffix depends on whether the active stage is the polling
                        // stage.
                        string requestUrl = url + ((!string.IsNullOrEmpty(stage) && stage.StartsWith(GetLocalizedText(29584))) ? GetLocalizedText(675026) : GetLocalizedText(674982));
                        // For a URL containing a given text and any mode other than the starting
                        // one, the thread first sleeps one second per online operator, capped at
                        // 10: 4 operators give 4 seconds, 25 give 10.
                        if (requestUrl.IndexOf(GetLocalizedText(675078)) > -1 && string.Compare(GetLocalizedText(674968), mode) != 0)
                        {
                            RetryDelaySeconds = PublicData.Instance.GetOnlineOperatorCount();
                            Thread.Sleep(1000 * (RetryDelaySeconds > 10 ? 10 : RetryDelaySeconds));
                            if (StopRequested)
                            {
                                e.Result = new object[] { GetLocalizedText(34928), month };
                                return;
                            }
                        }
                        // The serial number is appended to the request URL; a transport failure is
                        // reported with the handler's own error message as the detail.
                        reader = (StreamReader)handler.GetUrlStream(string.Concat(requestUrl, (string)AppHelpers.LoadSerialNumber()));
                        if (handler.Error)
                        {
                            e.Result = new object[] { GetLocalizedText(13874), month, handler.ErrorMsg };
                            return;
                        }
                        // The whole state machine is driven by this header, so a response without
                        // it ends the month as an error.
                        statusHeader = handler.Headers[GetLocalizedText(34856)];
                        if (string.IsNullOrEmpty(statusHeader))
                        {
                            e.Result = new object[] { GetLocalizedText(13874), month, GetLocalizedText(79960) };
                            return;
                        }
                        // These four exact values only switch mode without reading a body; the
                        // loop then sends the next request in the new mode.
                        if (statusHeader == GetLocalizedText(675114))
                        {
                            mode = GetLocalizedText(156680);
                        }
                        else if (statusHeader == GetLocalizedText(675144))
                        {
                            mode = GetLocalizedText(548860);
                        }
                        else if (statusHeader == GetLocalizedText(675172))
                        {
                            mode = GetLocalizedText(159692);
                        }
                        else if (statusHeader == GetLocalizedText(675204))
                        {
                            mode = GetLocalizedText(675236);
                        }
                        else if (statusHeader.EndsWith(GetLocalizedText(291258)))
                        {
                            // In paged modes the page number comes from a header each time, but
                            // the total page count is read only in the starting mode.
                            if (mode.StartsWith(GetLocalizedText(44202)))
                            {
                                CurrentPage = CheckData.Check_Int(handler.Headers[GetLocalizedText(303320)]);
                                if (mode == GetLocalizedText(674968))
                                {
                                    TotalPages = CheckData.Check_Int(handler.Headers[GetLocalizedText(675248)]);
                                }
                            }
                            // Normally the HTTP Content-Length is trusted, but when IsReadOnly is
                            // set the length comes from a response header instead.
                            long length = handler.WebResponse.ContentLength;
                            if (AppHelpers.IsReadOnly)
                            {
                                length = CheckData.Check_Int(handler.Headers[GetLocalizedText(380362)]);
                            }
                            if (reader == null || length <= 0L)
                            {
                                e.Result = new object[] { GetLocalizedText(13874), month, GetLocalizedText(675364) };
                                break;
                            }
                            // Reads in chunks of at most 1024 bytes and never past the expected
                            // length, stopping early when the stream returns 0; a length of 2500
                            // reads 1024, 1024 and 452.
                            MemoryStream download = new MemoryStream();
                            byte[] chunk = new byte[1024];
                            long read = 1L;
                            long received = 0L;
                            while (read > 0L && received < length)
                            {
                                read = reader.BaseStream.Read(chunk, 0, (int)Math.Min(1024L, length - received));
                                if (read > 0L)
                                {
                                    download.Write(chunk, 0, (int)read);
                                    received += read;
                                    // Progress is reported only when the integer percentage is an
                                    // exact multiple of 20; with length 2500 the reads reach 40,
                                    // 81 and 100 percent, so only 40 and 100 are reported.
                                    int percent = Convert.ToInt32(received * 100L / length);
                                    if (StopRequested)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Result = new object[] { GetLocalizedText(34928), month };
                                        return;
                                    }
                                    if (Math.IEEERemainder(percent, 20d) == 0d)
                                    {
                                        // The total shown is TotalPages plus 3, matching the three
                                        // later modes that each add one to CurrentPage.
                                        worker.ReportProgress(percent, string.Format(GetProgressFormat(), TotalPages + 3, CurrentPage, percent, PeriodLabel));
                                    }
                                    // Cancellation closes the reader and clears the field so the
                                    // finally does not close it a second time.
                                    if (worker.CancellationPending)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                            byte[] buffer = download.ToArray();
                            download.Close();
                            worker.ReportProgress(100, string.Format(GetProgressFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                            reader.Close();
                            reader = null;
                            if (StopRequested)
                            {
                                e.Result = new object[] { GetLocalizedText(34928), month };
                                return;
                            }
                            MemoryStream data;
                            // Unless this header carries the given value the body is compressed
                            // and is expanded into a new stream rewound to its start; otherwise
                            // the raw bytes are used.
                            if (handler.Headers[GetLocalizedText(675256)] != GetLocalizedText(14438))
                            {
                                data = new MemoryStream();
                                ZipClass.ExpandBytes(buffer, data);
                                data.Position = 0L;
                            }
                            else
                            {
                                data = new MemoryStream(buffer);
                            }
                            buffer = null;
                            // Paged modes show progress, import the page, then decide whether to
                            // request another page or move to the first single-request mode.
                            if (mode.StartsWith(GetLocalizedText(44202)))
                            {
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 0, PeriodLabel));
                                worker.ReportProgress(0, GetLocalizedText(232068));
                                if (statusHeader == GetLocalizedText(675262))
                                {
                                    // For this status the import always starts at 0, and a count
                                    // that differs from the header's count only produces a debug
                                    // message.
                                    LogStartDate(month, new object[] { CheckData.Check_Int(handler.Headers[GetLocalizedText(291308)]), CheckData.Check_Long(handler.Headers[GetLocalizedText(185084)]) });
                                    int imported = 0;
                                    fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.MCq1F7FyBYw(data, 0, out imported);
                                    if (imported != CheckData.Check_Int(handler.Headers[GetLocalizedText(291308)]))
                                    {
                                        System.Diagnostics.Debug.WriteLine(GetLocalizedText(675288));
                                    }
                                    data.Close();
                                    worker.ReportProgress(0, GetLocalizedText(675306));
                                    worker.ReportProgress(100, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                                }
                                else if (statusHeader == GetLocalizedText(675318))
                                {
                                    int imported = 0;
                                    if (handler.Headers[GetLocalizedText(675256)] == GetLocalizedText(14438))
                                    {
                                        // The archive is written to a file named by a new GUID in
                                        // the per-site folder, only its first entry is imported,
                                        // and the file is deleted afterwards.
                                        string zipPath = string.Concat(new object[] { Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetLocalizedText(37628), GetCurrentUserFolder(), GetLocalizedText(47066), Settings.Default.websiteid, GetLocalizedText(37628), Guid.NewGuid() });
                                        using (FileStream zipFile = new FileStream(zipPath, FileMode.Create))
                                        {
                                            ZipClass.StreamCopy(zipFile, data);
                                        }
                                        data.Close();
                                        using (C1ZipFile zip = new C1ZipFile())
                                        {
                                            zip.Open(zipPath);
                                            if (zip.Entries.Count > 0)
                                            {
                                                using (Stream entry = zip.Entries[0].OpenReader())
                                                {
                                                    // The second argument is SkippedCount only on the
                                                    // page recorded as processed: with entry 7 at 3 and
                                                    // entry 0 at 120, page 3 gets 120 and page 4 gets 0.
                                                    fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.MCq1F7FyBYw(entry, ProcessedCount == CurrentPage ? SkippedCount : 0, out imported);
                                                    worker.ReportProgress(0, GetLocalizedText(675306));
                                                    worker.ReportProgress(100, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                                                }
                                            }
                                        }
                                        if (File.Exists(zipPath))
                                        {
                                            File.Delete(zipPath);
                                        }
                                    }
                                    else
                                    {
                                        fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.MCq1F7FyBYw(data, ProcessedCount == CurrentPage ? SkippedCount : 0, out imported);
                                        data.Close();
                                        worker.ReportProgress(0, GetLocalizedText(675306));
                                        worker.ReportProgress(100, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                                    }
                                    LogEndDate(month, new object[] { CurrentPage, CheckData.Check_Long(handler.Headers[GetLocalizedText(185084)]), imported });
                                }
                                worker.ReportProgress(100, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                                // Paging continues until CurrentPage equals TotalPages; with 5
                                // pages, page 2 stays paged while page 5 moves on, and a total of
                                // 0 moves on at once. The next paged mode differs from the
                                // starting mode, so TotalPages is not read again.
                                if (TotalPages != 0 && CurrentPage != TotalPages)
                                {
                                    mode = GetLocalizedText(44202);
                                }
                                else
                                {
                                    mode = GetLocalizedText(156680);
                                }
                            }
                            else if (mode == GetLocalizedText(156680))
                            {
                                CurrentPage++;
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 0, PeriodLabel));
                                worker.ReportProgress(0, GetLocalizedText(232068));
                                LogCloseDate(data);
                                if (statusHeader == GetLocalizedText(210718))
                                {
                                    LogSkipDate(month, new object[] { CheckData.Check_Int(handler.Headers[GetLocalizedText(291308)]), CheckData.Check_Long(handler.Headers[GetLocalizedText(185084)]) });
                                }
                                mode = GetLocalizedText(548860);
                                worker.ReportProgress(0, GetLocalizedText(675306));
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                            }
                            else if (mode == GetLocalizedText(548860))
                            {
                                CurrentPage++;
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 0, PeriodLabel));
                                worker.ReportProgress(0, GetLocalizedText(232068));
                                LogDeleteDate(data);
                                if (statusHeader == GetLocalizedText(548922))
                                {
                                    LogErrorDate(month, new object[] { CheckData.Check_Int(handler.Headers[GetLocalizedText(291308)]), CheckData.Check_Long(handler.Headers[GetLocalizedText(185084)]) });
                                }
                                mode = GetLocalizedText(159692);
                                worker.ReportProgress(0, GetLocalizedText(675306));
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                            }
                            else if (mode == GetLocalizedText(159692))
                            {
                                CurrentPage++;
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 0, PeriodLabel));
                                worker.ReportProgress(0, GetLocalizedText(232068));
                                LogStopDate(data);
                                if (statusHeader == GetLocalizedText(675344))
                                {
                                    LogMoveDate(month, new object[] { CheckData.Check_Int(handler.Headers[GetLocalizedText(291308)]), CheckData.Check_Long(handler.Headers[GetLocalizedText(185084)]) });
                                }
                                mode = GetLocalizedText(675236);
                                worker.ReportProgress(0, GetLocalizedText(675306));
                                worker.ReportProgress(0, string.Format(GetFinishFormat(), TotalPages + 3, CurrentPage, 100, PeriodLabel));
                            }
                        }
                        else
                        {
                            // Any other header value ends the loop, and the header is returned as
                            // the third result entry so the completion handler can compare it.
                            break;
                        }
                    }
                    worker.ReportProgress(100);
                    e.Result = new object[] { GetLocalizedText(21562), month, statusHeader };
                }
                catch (Exception ex)
                {
                    // On an exception the result carries the current time instead of the month,
                    // along with the exception message.
                    e.Result = new object[] { GetLocalizedText(13874), DateTime.Now, ex.Message };
                }
            }
            finally
            {
                // The marker text is always reported, even on cancel or error, and
                // Worker_ProgressChanged turns it into a call on the sync log object.
                worker.ReportProgress(0, GetLocalizedText(675306));
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        /// <summary>
        /// Deletes this run's lock file before looking at the outcome, so the lock is released
        /// however the run ended. It then updates the failure count, tells the matching open form
        /// about errors, and chains the next run.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!string.IsNullOrEmpty((string)CurrentMonthKey))
            {
                string lockFile = string.Concat((string)DataDirectory, (string)CurrentMonthKey, GetLocalizedText(88640));
                if (File.Exists(lockFile))
                {
                    File.Delete(lockFile);
                }
                CurrentMonthKey = "";
            }
            try
            {
                // A cancelled run ends the chain: no restart, and any queued stage waits for the
                // next BeginHistoryDownload.
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    _failureCount = 20;
                    WriteDebugLog(GetLocalizedText(675402) + e.Error.ToString());
                    return;
                }
                // The result array always has a status at index 0 and a month or time at index 1;
                // index 2 is present only on some paths, which is why the length is checked before
                // reading it.
                object[] result = (object[])e.Result;
                if (result.Length == 3 && string.Compare(GetLocalizedText(675494), result[2].ToString()) == 0)
                {
                    if ((string)DownloadStage == GetLocalizedText(680600))
                    {
                        // The stage text doubles as a form name, so only open forms whose Name
                        // equals the stage receive the call.
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == GetLocalizedText(680600))
                            {
                                RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[i] as RENTEVAN_RecordsSqlite;
                                recordsForm.downloadtimeerr();
                            }
                        }
                    }
                }
                if (result[0].ToString() == GetLocalizedText(13874))
                {
                    if (result[1].ToString() == GetLocalizedText(581464))
                    {
                        _failureCount = 20;
                    }
                    if ((string)DownloadStage == GetLocalizedText(680600))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == GetLocalizedText(680600))
                            {
                                RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[i] as RENTEVAN_RecordsSqlite;
                                recordsForm.afterdownerr(result[2].ToString());
                            }
                        }
                        WriteDebugLog(GetLocalizedText(675514) + result[2].ToString());
                    }
                    else if ((string)DownloadStage == GetLocalizedText(378960))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == GetLocalizedText(378960))
                            {
                                ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                reportForm.afterdownerr(result[2].ToString());
                            }
                        }
                        WriteDebugLog(GetLocalizedText(675596) + result[2].ToString());
                    }
                    _failureCount++;
                }
                else if (result[0].ToString() == GetLocalizedText(34928))
                {
                    // After a stop, a form that is still loading is closed when the queued stage
                    // belongs to the other form.
                    _failureCount = 0;
                    StopRequested = false;
                    if ((string)PendingStage == GetLocalizedText(680600))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == GetLocalizedText(378960))
                            {
                                ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                if (reportForm.loadingdata)
                                    reportForm.Close();
                            }
                        }
                    }
                    if ((string)PendingStage == GetLocalizedText(378960))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == GetLocalizedText(680600))
                            {
                                RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[i] as RENTEVAN_RecordsSqlite;
                                if (recordsForm.loadingdata)
                                    recordsForm.Close();
                            }
                        }
                    }
                    // A stop with nothing queued ends the chain.
                    if (string.IsNullOrEmpty((string)PendingStage))
                    {
                        return;
                    }
                }
                else if (result[0].ToString() == GetLocalizedText(21562))
                {
                    _failureCount = 0;
                }
                // A queued stage restarts at once with the range BeginHistoryDownload already set,
                // without advancing any month.
                if (!string.IsNullOrEmpty((string)PendingStage))
                {
                    ProcessDownloadedFile();
                    return;
                }
                // Stages other than the two form stages continue only while automatic download is
                // enabled and the friends list exists.
                if (!(string.Compare((string)DownloadStage, GetLocalizedText(680600)) == 0 || string.Compare((string)DownloadStage, GetLocalizedText(378960)) == 0))
                {
                    if (!(Settings.Default.autodownhistory && (object)PublicData.Instance.friends != null))
                    {
                        WriteDebugLog(GetLocalizedText(675672));
                        return;
                    }
                }
                // The polling stage sets RangeEnd to now, so the next run waits about 30 minutes
                // in DownloadHistory before fetching the current month again.
                if ((string)DownloadStage == GetLocalizedText(29584))
                {
                    RangeEnd = DateTime.Now;
                }
                else if (RangeStart != DateTime.MinValue && RangeEnd != DateTime.MinValue)
                {
                    RangeStart = RangeStart.AddMonths(1);
                    if (RangeStart.Year > RangeEnd.Year || (RangeStart.Year == RangeEnd.Year && RangeStart.Month > RangeEnd.Month))
                    {
                        NotifyDownloadFinished();
                        if (string.IsNullOrEmpty((string)PendingStage))
                        {
                            RangeStart = DateTime.MinValue;
                            RangeEnd = DateTime.Now;
                            DownloadStage = GetLocalizedText(29584);
                        }
                    }
                }
                ProcessDownloadedFile();
            }
            catch (Exception ex)
            {
                WriteDebugLog(GetLocalizedText(675402) + ex.ToString());
            }
        }

        /// <summary>
        /// Calls afterdowndata on the open form named like the stage. For two other stages it finds
        /// a window by title and sends it a text message, or calls CancelDownload when no such
        /// window exists.
        /// </summary>
        private void NotifyDownloadFinished()
        {
            if ((string)DownloadStage == GetLocalizedText(680600))
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == GetLocalizedText(680600))
                    {
                        RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[i] as RENTEVAN_RecordsSqlite;
                        recordsForm.afterdowndata();
                    }
                }
            }
            if ((string)DownloadStage == GetLocalizedText(378960))
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == GetLocalizedText(378960))
                    {
                        ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                        reportForm.afterdowndata();
                    }
                }
            }
            COPYDATASTRUCT copyData = default(COPYDATASTRUCT);
            string message;
            byte[] bytes;
            int mainWindow;
            if ((string)GetInstance().DownloadStage == GetLocalizedText(305302))
            {
                // The window title is the product name, site id and login name joined by the same
                // separator text; FindWindow returns 0 when no window has that exact title.
                mainWindow = MainFrm.FindWindow(null, string.Concat(new string[] { GetProductName(), GetLocalizedText(11128), (string)Settings.Default.websiteid, GetLocalizedText(11128), (string)Settings.Default.loginname }));
                if (mainWindow == 0)
                {
                    GetInstance().CancelDownload();
                }
                else
                {
                    message = GetLocalizedText(675822);
                    bytes = Encoding.Default.GetBytes(message);
                    // The message is tagged with 100 in dwData, and cbData counts the bytes of the
                    // text in the system default encoding plus one for a terminating zero.
                    copyData.dwData = (IntPtr)100;
                    copyData.lpData = message;
                    copyData.cbData = bytes.Length + 1;
                    MainFrm.SendMessage(mainWindow, WM_COPYDATA, 0, ref copyData);
                }
            }
            if ((string)GetInstance().DownloadStage != GetLocalizedText(305346))
            {
                return;
            }
            mainWindow = MainFrm.FindWindow(null, string.Concat(GetLocalizedText(675868), (string)Settings.Default.websiteid, GetLocalizedText(11128), (string)Settings.Default.loginname));
            if (mainWindow == 0)
            {
                GetInstance().CancelDownload();
                return;
            }
            message = GetLocalizedText(675822);
            bytes = Encoding.Default.GetBytes(message);
            copyData.dwData = (IntPtr)100;
            copyData.lpData = message;
            copyData.cbData = bytes.Length + 1;
            MainFrm.SendMessage(mainWindow, WM_COPYDATA, 0, ref copyData);
        }

        /// <summary>
        /// Reports without user state are ignored, so the plain percentage reports from the worker
        /// change nothing on screen.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState == null)
            {
                return;
            }
            // Two marker texts are turned into calls on the sync log object instead of being shown
            // on a form.
            if ((string)e.UserState == GetLocalizedText(232068))
            {
                ((Dfr5HmqntY3yduIF3Ao.tr4rAOq4xtDQRZRc5TP)GetSyncLog()).xpky4q0FUIZ();
                return;
            }
            if ((string)e.UserState == GetLocalizedText(675306))
            {
                ((Dfr5HmqntY3yduIF3Ao.tr4rAOq4xtDQRZRc5TP)GetSyncLog()).kXKy4LYdg1k();
                return;
            }
            // Other texts go with the percentage only to the open form whose name equals the
            // active stage.
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if ((string)DownloadStage == GetLocalizedText(680600) && Application.OpenForms[i].Name == GetLocalizedText(680600))
                {
                    RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[i] as RENTEVAN_RecordsSqlite;
                    recordsForm.downprogress(e.ProgressPercentage, (string)e.UserState);
                }
                if ((string)DownloadStage == GetLocalizedText(378960) && Application.OpenForms[i].Name == GetLocalizedText(378960))
                {
                    ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                    reportForm.downprogress(e.ProgressPercentage, (string)e.UserState);
                }
            }
        }

        /// <summary>
        /// Sets the range and queues the stage; any stage other than the polling stage also raises
        /// StopRequested so an active run stops. If a run is in its wait loop, the stop promotes
        /// the queued stage and the same run downloads the new range; if no run is active,
        /// ProcessDownloadedFile starts one at once.
        /// </summary>
        public static void BeginHistoryDownload(object stage, DateTime start, DateTime end)
        {
            GetInstance().RangeStart = start;
            GetInstance().RangeEnd = end;
            GetInstance().PendingStage = stage;
            if (!((string)stage).StartsWith(GetLocalizedText(29584)))
            {
                GetInstance().StopRequested = true;
            }
            GetInstance().ProcessDownloadedFile();
        }

        /// <summary>
        /// Returns true when this process may download: with no files present, when the first file
        /// is this run's own lock name, or when the first file names a process that is not running.
        /// Only the first file returned by Directory.GetFiles is inspected, and files found there
        /// are deleted when the lock is taken.
        /// </summary>
        private bool TryAcquireLock(string monthKey)
        {
            DataDirectory = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetLocalizedText(37628), GetCurrentUserFolder(), GetLocalizedText(47066));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            DataDirectory = string.Concat((string)DataDirectory, (string)Settings.Default.websiteid, GetLocalizedText(37628));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            DataDirectory = string.Concat((string)DataDirectory, GetLocalizedText(674618));
            if (!Directory.Exists((string)DataDirectory))
            {
                Directory.CreateDirectory((string)DataDirectory);
            }
            string[] files = Directory.GetFiles((string)DataDirectory);
            if (files.Length == 0)
            {
                return true;
            }
            string lockFile = files[0];
            // The path comparison ignores case.
            if (string.Compare(string.Concat((string)DataDirectory, monthKey, GetLocalizedText(88640)), lockFile, true) == 0)
            {
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                return true;
            }
            string processId = "";
            string processName = "";
            // An empty or one-line lock file leaves the id or name empty, so it is treated as left
            // over and deleted.
            using (StreamReader reader = File.OpenText(lockFile))
            {
                string line = reader.ReadLine();
                if (line != null)
                {
                    processId = line;
                    line = reader.ReadLine();
                    if (line != null)
                    {
                        processName = line;
                    }
                }
            }
            bool running = false;
            if (!string.IsNullOrEmpty(processId) && !string.IsNullOrEmpty(processName))
            {
                // A lock counts as held only when both the id and the process name match a running
                // process, so a reused id under a different program name does not block.
                Process[] processes = Process.GetProcesses();
                for (int i = 0; i < processes.Length; i++)
                {
                    if (processes[i].Id.ToString() == processId && processes[i].ProcessName == processName)
                    {
                        running = true;
                        break;
                    }
                }
            }
            if (running)
            {
                return false;
            }
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves a numeric id to its text through the shared string table; every literal text
        /// used in this class comes through here.
        /// </summary>
        internal static string GetLocalizedText(int id)
        {
            return (string)Localization3.StringTable.dia1puLMgYu(id);
        }

        /// <summary>
        /// Supplies the per-user folder segment used in both the data directory path and the
        /// temporary archive path.
        /// </summary>
        internal static string GetCurrentUserFolder()
        {
            return (string)SystemInfo.SystemInfoProvider.jsZv4BouJwL();
        }

        internal static string GetProductName()
        {
            return (string)lRMcmp52ggB750LgwK4.O1hC2t57uai7MiNn5gq.WA9b1PmHJ88();
        }

        /// <summary>
        /// Returns the object on which Worker_ProgressChanged invokes the two marker calls.
        /// </summary>
        internal static object GetSyncLog()
        {
            return Dfr5HmqntY3yduIF3Ao.tr4rAOq4xtDQRZRc5TP.UBHyoSFQiLj();
        }

        /// <summary>
        /// These accessors return the status texts and format strings used in progress reports;
        /// GetProgressFormat and GetFinishFormat take total pages, current page, percentage and
        /// period label in that order.
        /// </summary>
        internal static string GetStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText113();
        }

        internal static string GetCompleteStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText114();
        }

        internal static string GetCheckingStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText107();
        }

        internal static string GetErrorText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText117();
        }

        internal static string GetUpdatedStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText109();
        }

        internal static string GetFailedStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText110();
        }

        internal static string GetBackupStatusText()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText111();
        }

        internal static string GetDateFormat()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText042();
        }

        internal static string GetProgressFormat()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText041();
        }

        internal static string GetFinishFormat()
        {
            return (string)WoSbTwqkvrHSqHID4f4.b8jMpeqFmnQo71tBhkX.GetLocalizedText200();
        }

        /// <summary>
        /// Every log line in this class goes through MyDeBug.debug.
        /// </summary>
        internal static void WriteDebugLog(string message)
        {
            MyDeBug.debug(message);
        }

        /// <summary>
        /// Its result must be an array of at least nine entries for DownloadHistory to build the
        /// request payload.
        /// </summary>
        internal static object SerializeDate(DateTime month)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.wGh1FG1iKBH(month);
        }

        /// <summary>
        /// These forwarders pass the month with a two- or three-value details array, or just the
        /// data stream, to the import routines; DownloadHistory ignores their return values.
        /// </summary>
        internal static object LogStartDate(DateTime month, object details)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.CZ41Fy99Pnu(month, details);
        }

        internal static object LogEndDate(DateTime month, object details)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.igr1FvBjJGp(month, details);
        }

        internal static object LogCloseDate(object data)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.ml81FfpMmUZ(data);
        }

        internal static object LogSkipDate(DateTime month, object details)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.chC1F1jA94g(month, details);
        }

        internal static object LogDeleteDate(object data)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.dYh1Fnen0oJ(data);
        }

        internal static object LogErrorDate(DateTime month, object details)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.z7J1FVbD4aw(month, details);
        }

        internal static object LogStopDate(object data)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.dD31F9SATpW(data);
        }

        internal static object LogMoveDate(DateTime month, object details)
        {
            return fdR7BV1q8yKvT2oR24M.prleZR15onKxM8QHOCs.KpW1FBCgDHa(month, details);
        }
    }
}
