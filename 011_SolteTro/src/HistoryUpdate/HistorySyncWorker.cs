/*
 * Downloads history from a server on a BackgroundWorker and imports it into a local database.
 * Worker_DoWork first applies any pending schema corrections to the local history database file
 * through a temp copy. It then calls DownloadHistory, which fetches one month through a chain of
 * request phases. All methods share one instance's state: the current and queued update marks, the
 * month range, page counters, the data directory and the lock file name. Worker_RunWorkerCompleted
 * reads the object array left in e.Result, deletes the lock file and restarts the worker, so runs
 * chain month by month.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.C1Zip;
using CommonClass;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.HistoryData;
using SolteTro.LR.PriteTra;
using Zoos_Http;
using BrowserLaunch;
using App.Import;
using Resources2;
using LocalizedText;
using DownloadStatus;
using AppInfo;

namespace HistoryUpdate
{
    internal class HistorySyncWorker
    {
        /// <summary>
        /// Each Id constant is a key for LookupString. The resolved text is compared with update
        /// marks, form names, response headers and phase names, so these keys must match what the
        /// server and the forms use.
        /// </summary>
        private const int AutoModePrefixId = 99618;
        private const int RecordsFormNameId = 56094;
        private const int ReportFormNameId = 99674;
        private const int ResultFinishedId = 9148;
        private const int ResultErrorId = 14732;
        private const int ResultStoppedId = 14716;
        private const int ResultRefusedId = 1135764;
        private const int LockFileExtensionId = 100466;
        private const int DownloadBeginTagId = 100862;
        private const int DownloadEndTagId = 100908;
        private const int PhaseInitialId = 100484;
        private const int PhasePagedPrefixId = 65344;
        private const int PhaseFirstStepId = 24172;
        private const int PhaseSecondStepId = 100532;
        private const int PhaseThirdStepId = 100546;
        private const int PhaseCompletedId = 100814;
        private const int ZipDataKeyId = 61082;
        private const int RecordCountHeaderId = 100902;
        private const int EncodingHeaderId = 100856;
        private const int PlainEncodingId = 10860;
        /// <summary>
        /// The Windows WM_COPYDATA message number (0x4A), sent by NotifyDownloadFinished.
        /// </summary>
        private const int WmCopyData = 74;

        /// <summary>
        /// Shared instance returned by GetInstance; SetUpdateRange and NotifyDownloadFinished
        /// always go through it.
        /// </summary>
        private static HistorySyncWorker instance;
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Set to 0 on finished or stopped results and raised by one on each error result. It is
        /// forced to 20 when the worker reports an exception or when the server message equals one
        /// specific text.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// Set by SetUpdateRange for marks without the auto prefix. DownloadHistory checks it
        /// between phases and between read chunks and ends with a Stopped result. It is cleared
        /// before each month's download and again when the Stopped result is handled.
        /// </summary>
        public bool stopRequested;
        /// <summary>
        /// Mark of the run in progress. It selects which form receives progress, errors and
        /// notices, and whether the run counts as automatic (starts with the auto prefix).
        /// </summary>
        public string lastUpdateMark;
        /// <summary>
        /// Mark queued by SetUpdateRange. It becomes lastUpdateMark in BeginUpdate or in the wait
        /// loop, and a non-empty value makes the completion handler start another run.
        /// </summary>
        public string pendingUpdateMark;
        /// <summary>
        /// Total pages for the month, read from a response header during the initial phase. The
        /// progress text shows pageCount + 3 as its total: the pages plus the three step phases,
        /// each of which adds one to currentPage.
        /// </summary>
        public int pageCount = 0;
        public int currentPage = 0;
        /// <summary>
        /// resumePage and lastPageSize come from the local daily summary on each paged request.
        /// When resumePage equals currentPage, lastPageSize is passed to ImportHistoryData as its
        /// second argument; otherwise 0 is passed.
        /// </summary>
        public int resumePage = 0;
        public int lastPageSize = 0;
        /// <summary>
        /// The current month formatted with the dialog date format, used only in progress text.
        /// </summary>
        public string monthKey = "";
        /// <summary>
        /// Built by plain string concatenation from the local data path, the site id and two
        /// looked-up segments. Any path separators must therefore come from those strings.
        /// </summary>
        public string dataDirectory = "";
        /// <summary>
        /// A fresh GUID per download. The lock file is dataDirectory + this name + the lock
        /// extension, and Worker_RunWorkerCompleted deletes it.
        /// </summary>
        public string lockFileName = "";
        public int onlineOperatorCount = 0;
        /// <summary>
        /// Month range to download. Both at MinValue means no range is set and the run is
        /// cancelled. A MinValue start with a set end means periodEnd's month is downloaded, and
        /// automatic runs first wait for periodEnd plus 30 minutes.
        /// </summary>
        public DateTime periodStart;
        public DateTime periodEnd;

        /// <summary>
        /// Creates the instance on first call and returns the same object afterwards until
        /// SetInstance replaces it.
        /// </summary>
        public static HistorySyncWorker GetInstance()
        {
            if (instance == null)
            {
                instance = new HistorySyncWorker();
            }
            return instance;
        }

        public static void SetInstance(HistorySyncWorker value)
        {
            instance = value;
        }

        /// <summary>
        /// Cancellation and progress reporting must both be enabled: StopWorkerSafely calls
        /// CancelAsync, and the worker calls ReportProgress, which throws InvalidOperationException
        /// when WorkerReportsProgress is false.
        /// </summary>
        public HistorySyncWorker()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
        }

        /// <summary>
        /// All text in this class comes from the string table by numeric id.
        /// </summary>
        private static string LookupString(int id)
        {
            return StringTable.GetString(id);
        }

        /// <summary>
        /// 启动后台同步：准备本地缓存目录，接收待处理的同步标记后开始执行
        /// </summary>
        public void BeginUpdate()
        {
            // RunWorkerAsync throws when the worker is busy, so a call during a run does nothing.
            // The queued mark stays in pendingUpdateMark, and the completion handler picks it up
            // and calls BeginUpdate again.
            if (backgroundWorker.IsBusy)
            {
                return;
            }
            // The directory is created one level at a time: the local data path, then the site
            // folder, then the cache folder. AcquireLock rebuilds the same path the same way.
            dataDirectory = AppHelper.GetLocalDataFilePath();
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            dataDirectory = dataDirectory + SolteTro.LR.Properties.Settings.Default.websiteid + LookupString(25310);
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            dataDirectory = dataDirectory + LookupString(99404);
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            // Promotes the queued mark so the new run uses it. Clearing it stops the completion
            // handler from starting the same mark a second time.
            if (!string.IsNullOrEmpty(pendingUpdateMark))
            {
                lastUpdateMark = pendingUpdateMark;
                pendingUpdateMark = null;
            }
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Only asks for cancellation. DownloadHistory notices it through CancellationPending in
        /// the wait loop and between read chunks, and any exception from the request is ignored.
        /// </summary>
        public void StopWorkerSafely()
        {
            try
            {
                if (backgroundWorker.IsBusy)
                {
                    backgroundWorker.CancelAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 先检测本地历史记录数据库是否需要升级，升级完成后再下载历史数据
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // While the local history data is in its clean state, nothing is upgraded or
                // downloaded and the run ends as cancelled, so no further run is chained. The
                // alert box is skipped for marks with the auto prefix, so automatic runs fail
                // silently.
                if (PublicData.IsLocalHistoryDataCleanState)
                {
                    e.Cancel = true;
                    MyDeBug.debug(LookupString(1134484));
                    if (string.IsNullOrEmpty(lastUpdateMark) || !lastUpdateMark.StartsWith(LookupString(AutoModePrefixId)))
                    {
                        MessageBox.Show(DialogMessages.GetAppTitle(), DialogMessages.GetAlertMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                BackgroundWorker worker = sender as BackgroundWorker;
                worker.ReportProgress(5, DialogMessages.GetUpdateStartState());
                string currentDbPath = DBFileUpdate.GetCurrentDBFilePath();
                // Compare yields correction lists keyed by table. Null or an empty dictionary
                // means the file schema is current, and the download starts at once.
                Dictionary<string, List<TableCorrect>> corrections = DBFileUpdate.Compare(currentDbPath);
                if (corrections == null || corrections.Keys.Count == 0)
                {
                    worker.ReportProgress(0, DialogMessages.GetNoUpdateState());
                    DownloadHistory(worker, e);
                }
                else
                {
                    try
                    {
                        try
                        {
                            // Sets the upgrade flag and tells each open records or report form,
                            // with all-false arguments, before the database file is touched. Any
                            // failure while notifying is ignored so it cannot block the upgrade.
                            PublicData.IsLocalHistoryDBFileUpgradeState = true;
                            if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                            {
                                for (int i = 0; i < Application.OpenForms.Count; i++)
                                {
                                    // Forms are matched by Name and then cast with as. A form with
                                    // that name but another type yields null, and the call then
                                    // throws into the empty catch.
                                    if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                                    {
                                        RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                                        recordsForm.LocalHistoryDBFileUpgradeStateNotice(false, false, false);
                                    }
                                    else if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                                    {
                                        ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                        reportForm.LocalHistoryDBFileUpgradeStateNotice(false, false, false);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Start time for the elapsed-seconds line logged after the swap.
                        DateTime startedAt = DateTime.Now;
                        string tempDbPath = DBFileUpdate.GetTempDBFilePath();
                        worker.ReportProgress(10, DialogMessages.GetUpdateTag());
                        // Carry runs only when no temp file exists yet. A temp file already
                        // present is used as it is and is not rebuilt from the current file.
                        if (!File.Exists(tempDbPath))
                        {
                            DBFileUpdate.Carry(currentDbPath, corrections);
                        }
                        // If no temp file exists after Carry, the swap is skipped and the current
                        // file stays in place, yet the download below still runs.
                        if (File.Exists(tempDbPath))
                        {
                            worker.ReportProgress(20, DialogMessages.GetDbCheckState());
                            // The visitor repair pass runs only when one table's corrections add
                            // both of two specific columns. It reads the contact and mistaken-chat
                            // lists from the temp file and rewrites visitors there. The log
                            // records whether the updated count equals the two list sizes added
                            // together.
                            if (corrections != null && corrections.ContainsKey(LookupString(99710)))
                            {
                                List<TableCorrect> tableCorrects = corrections[LookupString(99710)];
                                if (tableCorrects != null && tableCorrects.Count > 0
                                    && tableCorrects.Find(t => t.Type == CorrectType.AddColumn && t.Column.name == LookupString(101644)) != null
                                    && tableCorrects.Find(t => t.Type == CorrectType.AddColumn && t.Column.name == LookupString(101670)) != null)
                                {
                                    Dictionary<int, int> contactList = DBFileUpdate.GetContactList(tempDbPath, worker);
                                    List<int> mistakeChatList = DBFileUpdate.GetMistakeChatList(tempDbPath, worker);
                                    int updatedCount = DBFileUpdate.UpdateVisitors(tempDbPath, contactList, mistakeChatList, worker);
                                    MyDeBug.debug(LookupString(99730) + contactList.Count + LookupString(99806) + mistakeChatList.Count + LookupString(99854) + updatedCount + LookupString(99886) +
                                        (contactList.Count + mistakeChatList.Count == updatedCount).ToString() + LookupString(99918));
                                }
                            }
                            worker.ReportProgress(95, DialogMessages.GetUpdateDoneState());
                            worker.ReportProgress(97, DialogMessages.GetUpdateErrorState());
                            // File.Move throws when the target exists, so the current file is
                            // deleted first. Between the two calls no file exists at the current
                            // path. If Move fails, the exception goes to the upgrade catch and no
                            // download is attempted.
                            File.Delete(currentDbPath);
                            File.Move(tempDbPath, currentDbPath);
                            worker.ReportProgress(100, DialogMessages.GetCompleteState());
                            MyDeBug.debug(LookupString(99926) +
                                (!File.Exists(DBFileUpdate.GetTempDBFilePath()) && File.Exists(DBFileUpdate.GetCurrentDBFilePath())).ToString() +
                                LookupString(99972) + DBFileUpdate.GetTempDBFilePath() + LookupString(35076));
                        }
                        try
                        {
                            DateTime finishedAt = DateTime.Now;
                            TimeSpan elapsed = finishedAt.Subtract(startedAt);
                            double seconds = elapsed.TotalSeconds;
                            MyDeBug.debug(LookupString(1134668) + seconds.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Clears the upgrade flag and tells forms the upgrade is over. A form
                            // whose Name equals lastUpdateMark gets all false. At most one form
                            // gets a true third argument: the first records form if any records
                            // form is open, else the first report form. For example, with one
                            // records form, one report form and an automatic mark, the records
                            // form gets (true, true, true) and the report form gets (true, true,
                            // false).
                            PublicData.IsLocalHistoryDBFileUpgradeState = false;
                            if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                            {
                                bool hasRecordsForm = false;
                                bool syncAssigned = false;
                                for (int i = 0; i < Application.OpenForms.Count; i++)
                                {
                                    if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                                    {
                                        hasRecordsForm = true;
                                    }
                                }
                                for (int i = 0; i < Application.OpenForms.Count; i++)
                                {
                                    if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                                    {
                                        RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                                        if (lastUpdateMark == LookupString(RecordsFormNameId))
                                        {
                                            recordsForm.LocalHistoryDBFileUpgradeStateNotice(false, false, false);
                                        }
                                        else if (syncAssigned || !hasRecordsForm)
                                        {
                                            recordsForm.LocalHistoryDBFileUpgradeStateNotice(true, true, false);
                                        }
                                        else
                                        {
                                            syncAssigned = true;
                                            recordsForm.LocalHistoryDBFileUpgradeStateNotice(true, true, true);
                                        }
                                    }
                                    else if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                                    {
                                        ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                        if (lastUpdateMark == LookupString(ReportFormNameId))
                                        {
                                            reportForm.LocalHistoryDBFileUpgradeStateNotice(false, false, false);
                                        }
                                        else if (syncAssigned || hasRecordsForm)
                                        {
                                            reportForm.LocalHistoryDBFileUpgradeStateNotice(true, true, false);
                                        }
                                        else
                                        {
                                            syncAssigned = true;
                                            reportForm.LocalHistoryDBFileUpgradeStateNotice(true, true, true);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // With a null user state, Worker_ProgressChanged returns at once, so this
                        // call changes nothing shown by this class.
                        worker.ReportProgress(0);
                        // The download follows the upgrade only when no step of the upgrade threw
                        // an exception.
                        DownloadHistory(worker, e);
                    }
                    catch (Exception upgradeError)
                    {
                        try
                        {
                            // On upgrade failure the flag is cleared and forms get true, then true
                            // unless the form is the one named by lastUpdateMark, then false. No
                            // download is attempted and no result is set for this run.
                            PublicData.IsLocalHistoryDBFileUpgradeState = false;
                            if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                            {
                                for (int i = 0; i < Application.OpenForms.Count; i++)
                                {
                                    if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                                    {
                                        RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                                        recordsForm.LocalHistoryDBFileUpgradeStateNotice(true, lastUpdateMark != LookupString(RecordsFormNameId), false);
                                    }
                                    else if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                                    {
                                        ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                        reportForm.LocalHistoryDBFileUpgradeStateNotice(true, lastUpdateMark != LookupString(ReportFormNameId), false);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        MyDeBug.debug(LookupString(100152) + upgradeError.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Error results carry three items: the error code, a time and a message. The
                // completion handler reads the message as result[2].
                e.Result = new object[] { LookupString(ResultErrorId), DateTime.Now, ex.Message };
                MyDeBug.debug(LookupString(1134810) + ex.ToString());
            }
        }

        /// <summary>
        /// 按月分页下载服务器上的历史记录并导入本地数据库
        /// </summary>
        private void DownloadHistory(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Sets this worker thread's UI culture from the language setting, so culture-dependent
            // text produced during the download follows that setting.
            Thread.CurrentThread.CurrentUICulture = AppHelper.ParseCulture(SolteTro.LR.Properties.Settings.Default.lng);
            // Declared outside the try so the finally block can close a stream left open by an
            // early return.
            StreamReader reader = null;
            try
            {
                try
                {
                    // The clean-state check is repeated here because the download can start after
                    // a long upgrade.
                    if (PublicData.IsLocalHistoryDataCleanState)
                    {
                        e.Cancel = true;
                        MyDeBug.debug(LookupString(1134922));
                        if (string.IsNullOrEmpty(lastUpdateMark) || !lastUpdateMark.StartsWith(LookupString(AutoModePrefixId)))
                        {
                            MessageBox.Show(DialogMessages.GetAppTitle(), DialogMessages.GetAlertMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }
                    HttpHandler http = null;
                    // With no range set there is nothing to fetch. A cancelled run makes the
                    // completion handler return before it chains another run.
                    if (periodStart == DateTime.MinValue && periodEnd == DateTime.MinValue)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Automatic runs with no start month poll every 2 seconds until 30 minutes
                    // have passed since periodEnd. For example, when the completion handler has
                    // just set periodEnd to now, the loop waits about half an hour. It ends early
                    // on cancellation, when auto download is not allowed, or on a stop request.
                    while (lastUpdateMark.StartsWith(LookupString(AutoModePrefixId)) && periodStart == DateTime.MinValue && periodEnd.AddMinutes(30) > DateTime.Now)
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
                        // A stop request during the wait takes over any queued mark and starts the
                        // download at once, instead of ending the run.
                        if (stopRequested)
                        {
                            if (!string.IsNullOrEmpty(pendingUpdateMark))
                            {
                                lastUpdateMark = pendingUpdateMark;
                                pendingUpdateMark = null;
                            }
                            break;
                        }
                        Thread.Sleep(2000);
                    }
                    // SetUpdateRange sets stopRequested even when the worker is idle. Clearing it
                    // here keeps that flag from stopping the run it just started, so only a later
                    // request stops this download.
                    if (stopRequested)
                    {
                        if (!string.IsNullOrEmpty(pendingUpdateMark))
                        {
                            lastUpdateMark = pendingUpdateMark;
                            pendingUpdateMark = null;
                        }
                        stopRequested = false;
                    }

                    // Normalizes to midnight on the first of the month. If periodStart is
                    // MinValue, periodEnd is used: a periodEnd on the 15th at 14:20 gives the 1st
                    // of that month at 00:00.
                    DateTime month = periodStart;
                    if (month == DateTime.MinValue)
                    {
                        month = periodEnd;
                    }
                    month = new DateTime(month.Year, month.Month, 1);
                    // When AcquireLock finds a lock held by a running process, the run reports
                    // Finished for this month with two items. The completion handler then treats
                    // the month as done and chains on.
                    lockFileName = Guid.NewGuid().ToString();
                    if (!AcquireLock(lockFileName))
                    {
                        e.Result = new object[] { LookupString(ResultFinishedId), month };
                        return;
                    }
                    // The lock file holds the process id on its first line and the process name on
                    // its second. AcquireLock reads both back to decide whether the lock is still
                    // held.
                    using (StreamWriter lockWriter = File.CreateText(dataDirectory + lockFileName + LookupString(LockFileExtensionId)))
                    {
                        string processIdText = Process.GetCurrentProcess().Id.ToString();
                        string processName = Process.GetCurrentProcess().ProcessName;
                        lockWriter.WriteLine(processIdText);
                        lockWriter.WriteLine(processName);
                        lockWriter.Flush();
                        lockWriter.Close();
                    }
                    // When FlagOne is set, the month is reported as Finished without any request
                    // being sent.
                    if (AppHelper.FlagOne)
                    {
                        e.Result = new object[] { LookupString(ResultFinishedId), month };
                        return;
                    }
                    // Page counters start again for every month, since each run downloads exactly
                    // one month.
                    pageCount = 0;
                    currentPage = 0;
                    resumePage = 0;
                    lastPageSize = 0;
                    monthKey = month.ToString(DialogMessages.GetDateFormat());
                    string responseState = null;
                    string url = PublicData.Instance.historyurl;
                    // The phase is sent with every request. The server's state header and the
                    // local progression decide the next phase, and the loop ends only when the
                    // phase becomes PhaseCompletedId or a state without a body arrives.
                    string phase = LookupString(PhaseInitialId);

                    while (phase != LookupString(PhaseCompletedId))
                    {
                        // The download flag is set again on each pass. It is cleared after the
                        // loop and also in the finally block, so early returns clear it too.
                        PublicData.IsLocalHistoryDataDownloadState = true;
                        if (stopRequested)
                        {
                            e.Result = new object[] { LookupString(ResultStoppedId), month };
                            return;
                        }
                        // URL order: the history URL, then the configured history URL if it starts
                        // with either accepted prefix (compared without case), then the server
                        // URL.
                        if (string.IsNullOrEmpty(url))
                        {
                            url = SettingsManage.GetHistoryURL();
                            if (string.IsNullOrEmpty(url)
                                || !(url.StartsWith(LookupString(2054), StringComparison.OrdinalIgnoreCase) || url.StartsWith(LookupString(2072), StringComparison.OrdinalIgnoreCase)))
                            {
                                url = PublicData.Instance.serverurl;
                            }
                        }
                        // One handler is reused for every phase of the month with keep-alive. On
                        // later passes a post key is added with an empty value before the new
                        // zipped payload is attached.
                        if (http == null)
                        {
                            http = new HttpHandler();
                            http.Timeout = 180;
                            http.PostMode = 2;
                            http.KeepAlive = true;
                        }
                        else
                        {
                            http.AddPostKey(LookupString(14614), "");
                        }

                        //生成提交给服务器的请求数据
                        using (MemoryStream requestStream = new MemoryStream())
                        {
                            using (StreamWriter requestWriter = new StreamWriter(requestStream))
                            {
                                requestWriter.WriteLine(LREncrypt.Encrypt(PublicData.siteid, AppHelper.DefaultSuffix));
                                requestWriter.WriteLine(LREncrypt.Encrypt(month.Ticks.ToString(), AppHelper.DefaultSuffix));
                                requestWriter.WriteLine(phase);
                                // Request body lines: the encrypted site id, the encrypted month
                                // ticks, the phase, three phase-specific lines, a blank line and
                                // the serial info. The whole body is compressed and posted under
                                // the zip data key.
                                object[] summary = DataAccessHelper.QueryDailySummary(month);
                                if (summary == null)
                                {
                                    // Without a local summary for the month no request can be
                                    // built, so the month ends with an error result.
                                    e.Result = new object[] { LookupString(ResultErrorId), month, LookupString(100498) };
                                    return;
                                }
                                if (AppHelper.FlagOne)
                                {
                                    e.Result = new object[] { LookupString(ResultFinishedId), month };
                                    return;
                                }
                                // Paged requests send summary items 8, 0 and 7 and keep items 7
                                // and 0 as resumePage and lastPageSize. Each step phase sends its
                                // own pair of summary items and an empty line. A phase that
                                // matches none of these adds no extra lines.
                                if (phase.StartsWith(LookupString(PhasePagedPrefixId)))
                                {
                                    resumePage = CheckData.Check_Int(summary[7]);
                                    lastPageSize = CheckData.Check_Int(summary[0]);
                                    requestWriter.WriteLine(summary[8]);
                                    requestWriter.WriteLine(summary[0]);
                                    requestWriter.WriteLine(summary[7]);
                                }
                                else if (phase == LookupString(PhaseFirstStepId))
                                {
                                    requestWriter.WriteLine(summary[2]);
                                    requestWriter.WriteLine(summary[1]);
                                    requestWriter.WriteLine("");
                                }
                                else if (phase == LookupString(PhaseSecondStepId))
                                {
                                    requestWriter.WriteLine(summary[6]);
                                    requestWriter.WriteLine(summary[5]);
                                    requestWriter.WriteLine("");
                                }
                                else if (phase == LookupString(PhaseThirdStepId))
                                {
                                    requestWriter.WriteLine(summary[4]);
                                    requestWriter.WriteLine(summary[3]);
                                    requestWriter.WriteLine("");
                                }
                                requestWriter.WriteLine("");
                                requestWriter.WriteLine(PublicData.Instance.GetSNInfo());
                                requestWriter.Flush();
                                MemoryStream compressedStream = new MemoryStream();
                                ZipClass.CompressStream(requestStream, compressedStream);
                                http.AddPostZipFile(LookupString(ZipDataKeyId), compressedStream);
                            }
                        }

                        // The path appended to the URL depends only on whether the mark has the
                        // auto prefix.
                        string requestUrl = url + ((string.IsNullOrEmpty(lastUpdateMark) || !lastUpdateMark.StartsWith(LookupString(AutoModePrefixId))) ? LookupString(100560) : LookupString(100604));
                        if (requestUrl.IndexOf(LookupString(100656)) > -1 && string.Compare(LookupString(PhaseInitialId), phase) != 0)
                        {
                            //按在线客服人数错开请求时间
                            onlineOperatorCount = PublicData.Instance.GetOnlineOperatorCount();
                            // Waits one second per online operator, capped at ten. For example, 4
                            // operators give a 4 s wait and 25 operators give 10 s. The initial
                            // phase is never delayed.
                            Thread.Sleep(1000 * (onlineOperatorCount > 10 ? 10 : onlineOperatorCount));
                            if (stopRequested)
                            {
                                e.Result = new object[] { LookupString(ResultStoppedId), month };
                                return;
                            }
                        }
                        reader = http.GetUrlStream(requestUrl + AppHelper.ResolveUserDataPath());
                        if (http.Error)
                        {
                            e.Result = new object[] { LookupString(ResultErrorId), month, http.ErrorMsg };
                            return;
                        }
                        // The state header drives everything that follows. An empty state is an
                        // error, and the refused state ends the month with a three-item Refused
                        // result.
                        responseState = http.Headers[LookupString(14742)];
                        if (string.IsNullOrEmpty(responseState))
                        {
                            e.Result = new object[] { LookupString(ResultErrorId), month, LookupString(14748) };
                            return;
                        }
                        if (responseState == LookupString(ResultRefusedId))
                        {
                            e.Result = new object[] { LookupString(ResultRefusedId), month, LookupString(ResultRefusedId) };
                            return;
                        }
                        // These four states carry no body. Three jump straight to a step phase and
                        // one marks the month completed; the loop then sends the next request or
                        // ends.
                        if (responseState == LookupString(100692))
                        {
                            phase = LookupString(PhaseFirstStepId);
                        }
                        else if (responseState == LookupString(100722))
                        {
                            phase = LookupString(PhaseSecondStepId);
                        }
                        else if (responseState == LookupString(100750))
                        {
                            phase = LookupString(PhaseThirdStepId);
                        }
                        else if (responseState == LookupString(100782))
                        {
                            phase = LookupString(PhaseCompletedId);
                        }
                        else if (responseState.EndsWith(LookupString(100826)))
                        {
                            if (phase.StartsWith(LookupString(PhasePagedPrefixId)))
                            {
                                currentPage = CheckData.Check_Int(http.Headers[LookupString(100836)]);
                                if (phase == LookupString(PhaseInitialId))
                                {
                                    pageCount = CheckData.Check_Int(http.Headers[LookupString(100842)]);
                                }
                            }
                            // The whole body is buffered in one byte array, so its length must be
                            // positive and fit an int-sized array. When FlagFour is set, the
                            // length comes from a header instead of the response.
                            long contentLength = http.WebResponse.ContentLength;
                            if (AppHelper.FlagFour)
                            {
                                contentLength = CheckData.Check_Int(http.Headers[LookupString(100850)]);
                            }
                            if (reader == null || contentLength <= 0 || contentLength > int.MaxValue)
                            {
                                e.Result = new object[] { LookupString(ResultErrorId), month, LookupString(100986) };
                                break;
                            }

                            //分块读取下载的数据
                            byte[] content = new byte[contentLength];
                            // Reads 1 KB at a time into the full-size buffer. A chunk that would
                            // run past the expected length ends the month with an error. The
                            // percent uses integer division: 51200 of 102400 bytes gives 50.
                            int chunkSize = 1024;
                            byte[] chunk = new byte[chunkSize];
                            long read = 1;
                            long received = 0;
                            while (read > 0)
                            {
                                read = reader.BaseStream.Read(chunk, 0, chunkSize);
                                if (read > 0)
                                {
                                    if (read > contentLength - received)
                                    {
                                        e.Result = new object[] { LookupString(ResultErrorId), month, LookupString(100986) };
                                        return;
                                    }
                                    Array.Copy(chunk, 0L, content, received, read);
                                    received += read;
                                    int percent = Convert.ToInt32(received * 100 / contentLength);
                                    if (stopRequested)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Result = new object[] { LookupString(ResultStoppedId), month };
                                        return;
                                    }
                                    // Reports only when the percent is a multiple of 20 (0, 20,
                                    // 40, 60, 80, 100). Several chunks can land on the same
                                    // percent, so the same value may be reported more than once.
                                    if (Math.IEEERemainder(percent, 20) == 0)
                                    {
                                        worker.ReportProgress(percent, string.Format(DialogMessages.GetBusyState(), pageCount + 3, currentPage, percent, monthKey));
                                    }
                                    if (worker.CancellationPending)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                            worker.ReportProgress(100, string.Format(DialogMessages.GetBusyState(), pageCount + 3, currentPage, 100, monthKey));
                            reader.Close();
                            reader = null;
                            if (stopRequested)
                            {
                                e.Result = new object[] { LookupString(ResultStoppedId), month };
                                return;
                            }

                            MemoryStream data = null;
                            // The body is expanded unless the encoding header equals the plain
                            // value. The buffer is then dropped so only the expanded stream stays
                            // in memory.
                            if (http.Headers[LookupString(EncodingHeaderId)] != LookupString(PlainEncodingId))
                            {
                                data = new MemoryStream();
                                ZipClass.ExpandBytes(content, data);
                                data.Position = 0;
                            }
                            else
                            {
                                data = new MemoryStream(content);
                            }
                            content = null;

                            if (phase.StartsWith(LookupString(PhasePagedPrefixId)))
                            {
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 0, monthKey));
                                worker.ReportProgress(0, LookupString(DownloadBeginTagId));
                                // For a single-response state, the date key is stored from the
                                // record-count and key headers, and the whole stream is imported
                                // with 0 as the second argument.
                                if (responseState == LookupString(100876))
                                {
                                    DataAccessHelper.FormatDateKey(month, new object[]
                                    {
                                        CheckData.Check_Int(http.Headers[LookupString(RecordCountHeaderId)]),
                                        CheckData.Check_Long(http.Headers[LookupString(ZipDataKeyId)])
                                    });
                                    int importedCount;
                                    DataAccessHelper.ImportHistoryData(data, 0, out importedCount);
                                    data.Close();
                                    worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                    worker.ReportProgress(100, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                                }
                                else if (responseState == LookupString(100920))
                                {
                                    int importedCount = 0;
                                    if (http.Headers[LookupString(EncodingHeaderId)] == LookupString(PlainEncodingId))
                                    {
                                        //压缩包先写入临时文件再解压导入
                                        string zipPath = Path.Combine(AppHelper.ResolveServerAddress(), Guid.NewGuid().ToString());
                                        // Only the first archive entry is imported. With no
                                        // entries, importedCount stays 0, and the temp file is
                                        // deleted either way.
                                        using (FileStream zipFileStream = new FileStream(zipPath, FileMode.Create))
                                        {
                                            ZipClass.StreamCopy(zipFileStream, data);
                                        }
                                        data.Close();
                                        using (C1ZipFile zipFile = new C1ZipFile())
                                        {
                                            zipFile.Open(zipPath);
                                            if (zipFile.Entries.Count > 0)
                                            {
                                                using (Stream entryStream = zipFile.Entries[0].OpenReader())
                                                {
                                                    DataAccessHelper.ImportHistoryData(entryStream, resumePage == currentPage ? lastPageSize : 0, out importedCount);
                                                    worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                                    worker.ReportProgress(100, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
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
                                        DataAccessHelper.ImportHistoryData(data, resumePage == currentPage ? lastPageSize : 0, out importedCount);
                                        data.Close();
                                        worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                        worker.ReportProgress(100, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                                    }
                                    // Records the page number, the key header and the imported
                                    // count for this month.
                                    DataAccessHelper.QuerySecondaryText(month, new object[]
                                    {
                                        currentPage,
                                        CheckData.Check_Long(http.Headers[LookupString(ZipDataKeyId)]),
                                        importedCount
                                    });
                                }
                                worker.ReportProgress(100, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                                // Moves to the first step after the last page, or at once when
                                // there are no pages. With pageCount 3, pages 1 and 2 request
                                // another page and page 3 moves on.
                                if (pageCount == 0 || currentPage == pageCount)
                                {
                                    phase = LookupString(PhaseFirstStepId);
                                }
                                else
                                {
                                    phase = LookupString(PhasePagedPrefixId);
                                }
                            }
                            else if (phase == LookupString(PhaseFirstStepId))
                            {
                                // Each step phase adds one to currentPage, so after three steps it
                                // reaches pageCount + 3, the total shown in progress text.
                                currentPage++;
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 0, monthKey));
                                worker.ReportProgress(0, LookupString(DownloadBeginTagId));
                                DataAccessHelper.ImportRecords(data);
                                // Step metadata is stored only when the state equals this phase's
                                // own value. The phase advances either way.
                                if (responseState == LookupString(58780))
                                {
                                    DataAccessHelper.QueryTertiaryText(month, new object[]
                                    {
                                        CheckData.Check_Int(http.Headers[LookupString(RecordCountHeaderId)]),
                                        CheckData.Check_Long(http.Headers[LookupString(ZipDataKeyId)])
                                    });
                                }
                                phase = LookupString(PhaseSecondStepId);
                                worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                            }
                            else if (phase == LookupString(PhaseSecondStepId))
                            {
                                currentPage++;
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 0, monthKey));
                                worker.ReportProgress(0, LookupString(DownloadBeginTagId));
                                DataAccessHelper.ImportEntriesFromStream(data);
                                if (responseState == LookupString(100946))
                                {
                                    DataAccessHelper.QueryQuaternaryText(month, new object[]
                                    {
                                        CheckData.Check_Int(http.Headers[LookupString(RecordCountHeaderId)]),
                                        CheckData.Check_Long(http.Headers[LookupString(ZipDataKeyId)])
                                    });
                                }
                                phase = LookupString(PhaseThirdStepId);
                                worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                            }
                            else if (phase == LookupString(PhaseThirdStepId))
                            {
                                currentPage++;
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 0, monthKey));
                                worker.ReportProgress(0, LookupString(DownloadBeginTagId));
                                DataAccessHelper.ImportRecordsFromStream(data);
                                if (responseState == LookupString(100966))
                                {
                                    DataAccessHelper.FindNameByDate(month, new object[]
                                    {
                                        CheckData.Check_Int(http.Headers[LookupString(RecordCountHeaderId)]),
                                        CheckData.Check_Long(http.Headers[LookupString(ZipDataKeyId)])
                                    });
                                }
                                // The third step ends the month, which stops the loop.
                                phase = LookupString(PhaseCompletedId);
                                worker.ReportProgress(0, LookupString(DownloadEndTagId));
                                worker.ReportProgress(0, string.Format(DialogMessages.GetProgressState(), pageCount + 3, currentPage, 100, monthKey));
                            }
                        }
                        else
                        {
                            // Any other state ends the loop. The month is then reported as
                            // Finished, with that state as the third item.
                            break;
                        }
                    }
                    PublicData.IsLocalHistoryDataDownloadState = false;
                    worker.ReportProgress(100);
                    // A Finished result carries the month and the last state. The completion
                    // handler uses it to step to the next month.
                    e.Result = new object[] { LookupString(ResultFinishedId), month, responseState };
                }
                catch (Exception ex)
                {
                    // Unlike most results from this method, this error carries the current time
                    // rather than the month.
                    e.Result = new object[] { LookupString(ResultErrorId), DateTime.Now, ex.Message };
                }
            }
            finally
            {
                // Runs on every exit, returns included, so the download flag is cleared and the
                // indicator gets its end signal even when a begin signal had no matching end.
                PublicData.IsLocalHistoryDataDownloadState = false;
                worker.ReportProgress(0, LookupString(DownloadEndTagId));
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The lock file is deleted first, whatever the outcome, so a later AcquireLock does
            // not find this run's own lock.
            if (!string.IsNullOrEmpty(lockFileName))
            {
                if (File.Exists(dataDirectory + lockFileName + LookupString(LockFileExtensionId)))
                {
                    File.Delete(dataDirectory + lockFileName + LookupString(LockFileExtensionId));
                }
                lockFileName = "";
            }
            try
            {
                // Cancelled runs never chain, so a cancel or a clean-state abort ends the sequence
                // until something calls BeginUpdate again.
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    errorCount = 20;
                    MyDeBug.debug(LookupString(1136122) + e.Error.ToString());
                    return;
                }
                object[] result = (object[])e.Result;
                // A three-item result whose message equals this text shows a database path notice,
                // but only when the records form started the run.
                if (result.Length == 3 && string.Compare(LookupString(101124), result[2].ToString()) == 0)
                {
                    if (lastUpdateMark == LookupString(RecordsFormNameId))
                    {
                        MessageBox.Show(DialogMessages.GetDbPathForCarry());
                    }
                }
                // After an error the form named by the mark is told through afterdownerr. This
                // branch does not return, so the restart logic below still runs and moves on to
                // the next month.
                if (result[0].ToString() == LookupString(ResultErrorId))
                {
                    if (result[2].ToString() == LookupString(63208))
                    {
                        errorCount = 20;
                    }
                    if (lastUpdateMark == LookupString(RecordsFormNameId))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                            {
                                RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                                recordsForm.afterdownerr(result[2].ToString());
                            }
                        }
                        MyDeBug.debug(LookupString(1136214) + result[2].ToString());
                    }
                    else if (lastUpdateMark == LookupString(ReportFormNameId))
                    {
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                            {
                                ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                reportForm.afterdownerr(result[2].ToString());
                            }
                        }
                        MyDeBug.debug(LookupString(1136296) + result[2].ToString());
                    }
                    errorCount++;
                }
                else if (result[0].ToString() == LookupString(ResultRefusedId))
                {
                    MessageBox.Show(SolteTro.LR.Properties.Settings.Default.websiteid + LookupString(1136372));
                }
                else if (result[0].ToString() == LookupString(ResultStoppedId))
                {
                    errorCount = 0;
                    stopRequested = false;
                    if (pendingUpdateMark == LookupString(RecordsFormNameId))
                    {
                        if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                        {
                            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            {
                                if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                                {
                                    ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                                    if (reportForm.loadingdata)
                                    {
                                        reportForm.Close();
                                    }
                                }
                            }
                        }
                    }
                    if (pendingUpdateMark == LookupString(ReportFormNameId))
                    {
                        if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                        {
                            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            {
                                if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                                {
                                    RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                                    if (recordsForm.loadingdata)
                                    {
                                        recordsForm.Close();
                                    }
                                }
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(pendingUpdateMark))
                    {
                        return;
                    }
                }
                else if (result[0].ToString() == LookupString(ResultFinishedId))
                {
                    errorCount = 0;
                }

                // A queued mark always takes priority over continuing the current range.
                if (!string.IsNullOrEmpty(pendingUpdateMark))
                {
                    BeginUpdate();
                    return;
                }
                // Runs not started by a records or report form continue only when auto download is
                // enabled and the friends list exists.
                if (!(string.Compare(lastUpdateMark, LookupString(RecordsFormNameId)) == 0 || string.Compare(lastUpdateMark, LookupString(ReportFormNameId)) == 0))
                {
                    if (!(SolteTro.LR.Properties.Settings.Default.autodownhistory && PublicData.Instance.friends != null))
                    {
                        MyDeBug.debug(LookupString(101318));
                        return;
                    }
                }
                // After an automatic run, periodEnd is set to now so the next run's wait loop
                // holds off for about 30 minutes.
                if (lastUpdateMark == LookupString(AutoModePrefixId))
                {
                    periodEnd = DateTime.Now;
                }
                else if (periodStart != DateTime.MinValue && periodEnd != DateTime.MinValue)
                {
                    //转到下一个月份继续下载
                    periodStart = periodStart.AddMonths(1);
                    // Stops once periodStart passes periodEnd's month. For a range from month 3 to
                    // month 5 of the same year, months 3, 4 and 5 are fetched; at 6 the forms are
                    // notified and, with no queued mark, the worker switches to automatic mode.
                    if (periodStart.Year > periodEnd.Year || (periodStart.Year == periodEnd.Year && periodStart.Month > periodEnd.Month))
                    {
                        NotifyDownloadFinished();
                        if (string.IsNullOrEmpty(pendingUpdateMark))
                        {
                            periodStart = DateTime.MinValue;
                            periodEnd = DateTime.Now;
                            lastUpdateMark = LookupString(AutoModePrefixId);
                        }
                    }
                }
                BeginUpdate();
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupString(1136122) + ex.ToString());
            }
        }

        /// <summary>
        /// 下载完成后通知各窗体及关联的客户端窗口
        /// </summary>
        private void NotifyDownloadFinished()
        {
            // Tells the form whose name matches the mark that its download is done.
            if (lastUpdateMark == LookupString(RecordsFormNameId))
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                    {
                        RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                        recordsForm.afterdowndata();
                    }
                }
            }
            if (lastUpdateMark == LookupString(ReportFormNameId))
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                    {
                        ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                        reportForm.afterdowndata();
                    }
                }
            }
            // For this mark, the target window is found by an exact title made from the product
            // name, site id and login name. If no such window exists, the worker is asked to stop;
            // otherwise a copy-data message is sent.
            if (GetInstance().lastUpdateMark == LookupString(101468))
            {
                int windowHandle = MainFrm.FindWindow(null, ProductInfo.GetProductName() + LookupString(57532) + SolteTro.LR.Properties.Settings.Default.websiteid + LookupString(57532) + SolteTro.LR.Properties.Settings.Default.loginname);
                if (windowHandle == 0)
                {
                    GetInstance().StopWorkerSafely();
                }
                else
                {
                    string message = LookupString(101512);
                    // cbData is the byte length of the text in the default encoding plus one byte
                    // for a terminating null. SendMessage blocks until the receiving window has
                    // handled the message.
                    byte[] messageBytes = Encoding.Default.GetBytes(message);
                    int messageLength = messageBytes.Length;
                    COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                    copyData.dwData = new IntPtr(100);
                    copyData.lpData = message;
                    copyData.cbData = messageLength + 1;
                    MainFrm.SendMessage(windowHandle, WmCopyData, 0, ref copyData);
                }
            }
            // The second window title uses a looked-up prefix instead of the product name. Every
            // other part of the message is built the same way.
            if (GetInstance().lastUpdateMark != LookupString(101558))
            {
                return;
            }
            int targetHandle = MainFrm.FindWindow(null, LookupString(101612) + SolteTro.LR.Properties.Settings.Default.websiteid + LookupString(57532) + SolteTro.LR.Properties.Settings.Default.loginname);
            if (targetHandle == 0)
            {
                GetInstance().StopWorkerSafely();
            }
            else
            {
                string message = LookupString(101512);
                byte[] messageBytes = Encoding.Default.GetBytes(message);
                int messageLength = messageBytes.Length;
                COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                copyData.dwData = new IntPtr(100);
                copyData.lpData = message;
                copyData.cbData = messageLength + 1;
                MainFrm.SendMessage(targetHandle, WmCopyData, 0, ref copyData);
            }
        }

        /// <summary>
        /// BackgroundWorker raises this event through the synchronization context captured at
        /// RunWorkerAsync, so form calls here run on the thread that started the worker. The begin
        /// and end tags switch the download indicator. Any other text is forwarded to the form
        /// whose name equals lastUpdateMark.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState == null)
            {
                return;
            }
            if ((string)e.UserState == LookupString(DownloadBeginTagId))
            {
                DownloadIndicator.GetInstance().BeginDownload();
                return;
            }
            if ((string)e.UserState == LookupString(DownloadEndTagId))
            {
                DownloadIndicator.GetInstance().EndDownload();
                return;
            }
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (lastUpdateMark == LookupString(RecordsFormNameId) && Application.OpenForms[i].Name == LookupString(RecordsFormNameId))
                {
                    RecordsSqliteFrm recordsForm = Application.OpenForms[i] as RecordsSqliteFrm;
                    recordsForm.downprogress(e.ProgressPercentage, (string)e.UserState);
                }
                if (lastUpdateMark == LookupString(ReportFormNameId) && Application.OpenForms[i].Name == LookupString(ReportFormNameId))
                {
                    ReportFormSqlite reportForm = Application.OpenForms[i] as ReportFormSqlite;
                    reportForm.downprogress(e.ProgressPercentage, (string)e.UserState);
                }
            }
        }

        /// <summary>
        /// Queues the mark and sets the range. Marks without the auto prefix also set
        /// stopRequested, so a running download ends as Stopped and the completion handler restarts
        /// with the queued mark; automatic marks never interrupt. If the worker is idle,
        /// BeginUpdate starts the new run at once.
        /// </summary>
        public static void SetUpdateRange(string mark, DateTime start, DateTime end)
        {
            GetInstance().periodStart = start;
            GetInstance().periodEnd = end;
            GetInstance().pendingUpdateMark = mark;
            if (!mark.StartsWith(LookupString(AutoModePrefixId)))
            {
                GetInstance().stopRequested = true;
            }
            GetInstance().BeginUpdate();
        }

        /// <summary>
        /// 检测缓存目录中的锁文件，如其它进程正在下载则返回false
        /// </summary>
        private bool AcquireLock(string lockName)
        {
            // Rebuilds dataDirectory the same way BeginUpdate does, so the lock path matches the
            // one written after this returns true.
            dataDirectory = AppHelper.GetLocalDataFilePath();
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            dataDirectory = dataDirectory + SolteTro.LR.Properties.Settings.Default.websiteid + LookupString(25310);
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            dataDirectory = dataDirectory + LookupString(99404);
            if (!Directory.Exists(dataDirectory))
            {
                Directory.CreateDirectory(dataDirectory);
            }
            // An empty directory means no lock, so the caller may proceed.
            string[] files = Directory.GetFiles(dataDirectory);
            if (files.Length == 0)
            {
                return true;
            }
            string firstFile = files[0];
            // If the first file is this run's own lock (compared without case), every file in the
            // directory is deleted and the lock counts as taken.
            if (string.Compare(dataDirectory + lockName + LookupString(LockFileExtensionId), firstFile, true) == 0)
            {
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                return true;
            }
            // Only the first file found is examined. A missing id or name line leaves the text
            // empty, and the lock is then treated as stale.
            string processIdText = "";
            string processName = "";
            using (StreamReader lockReader = File.OpenText(firstFile))
            {
                string line = lockReader.ReadLine();
                if (line != null)
                {
                    processIdText = line;
                }
                line = lockReader.ReadLine();
                if (line != null)
                {
                    processName = line;
                }
            }
            bool isRunning = false;
            if (!(string.IsNullOrEmpty(processIdText) || string.IsNullOrEmpty(processName)))
            {
                Process[] processes = Process.GetProcesses();
                for (int i = 0; i < processes.Length; i++)
                {
                    // A lock counts as held only when a live process matches both the id and the
                    // name. A lock written by this same process under another GUID therefore also
                    // blocks.
                    if (processes[i].Id.ToString() == processIdText && processes[i].ProcessName == processName)
                    {
                        isRunning = true;
                        break;
                    }
                }
            }
            if (isRunning)
            {
                return false;
            }
            // No matching process means the lock is stale. Every file in the directory is deleted,
            // not only lock files, and the caller may proceed.
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            return true;
        }
    }
}
