/*
 * Runs a one-at-a-time cleanup of the local history database file on a BackgroundWorker and
 * reports its progress and outcome to the form that started it. StartCleanLocalHistoryDBData
 * checks shared PublicData flags and its arguments, stores the run settings on the singleton and
 * starts the worker. CleanWorker_DoWork either works on the source file directly or on a fresh
 * copy that replaces the source only after every stage passes, and it leaves a three-element
 * result array. CleanWorker_ProgressChanged and CleanWorker_RunWorkerCompleted find the calling
 * form by name among the open forms and forward progress, the final message and the completion
 * call to it. The isStarting field and PublicData.IsLocalHistoryDataCleanState are set when a run
 * starts and cleared either by the failed start or by the end of DoWork, so a second start is
 * refused while a run is active.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using App.Import;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.HistoryData
{
    /// <summary>
    /// All run settings live on instance fields, but the public entry points are static and always
    /// act on DBFileCleanInstance, so callers see one shared cleanup state for the whole process.
    /// </summary>
    public class DBFileClean
    {
        /// <summary>
        /// Backing field for the lazily created singleton; it stays null until the first
        /// DBFileCleanInstance read or an explicit set.
        /// </summary>
        private static DBFileClean instance = null;
        public static DBFileClean DBFileCleanInstance //单例对象
        {
            // The first read constructs the instance, and that wires up the worker events; every
            // later read returns the same object until the setter replaces it.
            get
            { if (instance == null) { instance = new DBFileClean(); } return instance; }   //如果实例不存在则创建
            // Assigning a new instance discards the old one's settings and worker reference, so a
            // run already started on the old worker still reports through the old object's
            // handlers.
            set { instance = value; }
        }

        /// <summary>
        /// The single worker that runs CleanWorker_DoWork; IsBusy on it is what StartCleanWorker
        /// and CancelCleanWorker test.
        /// </summary>
        private BackgroundWorker cleanWorker = null;
        /// <summary>
        /// Name of the form that asked for the cleanup; ProgressChanged and RunWorkerCompleted
        /// compare it with two resource names to decide which open form gets notified, and an empty
        /// value means no form is notified.
        /// </summary>
        private string callSourceFormName = string.Empty;
        /// <summary>
        /// True means DoWork works on the source database file itself; false means it works on a
        /// copy at dealCopyFilePath and moves that copy over the source at the end.
        /// </summary>
        private bool isDealSourceFile = false;
        /// <summary>
        /// Destination of the working copy in copy mode; DoWork deletes any existing file here
        /// before copying, and removes it again when the run does not finish.
        /// </summary>
        private string dealCopyFilePath = string.Empty;
        /// <summary>
        /// Clean date passed to every date-based DataAccessHelper call in DoWork;
        /// StartCleanLocalHistoryDBData refuses DateTime.MinValue, so a run never starts with the
        /// default.
        /// </summary>
        private DateTime cleanHistoryDataTime = DateTime.MinValue;

        /// <summary>
        /// Guards writes to PublicData.IsLocalHistoryDataCleanState; it is static, so it is shared
        /// by every instance.
        /// </summary>
        private static object cleanStateLock = new object();
        /// <summary>
        /// Guards the check-and-set of isStarting in StartCleanLocalHistoryDBData and its resets,
        /// making two concurrent start calls unable to both pass.
        /// </summary>
        private static object startLock = new object();
        /// <summary>
        /// Always true as initialised here, so every guarded MyDebug.debug call in the file writes
        /// unless the value is changed.
        /// </summary>
        private bool isDebugLog = true;
        /// <summary>
        /// Resource string read once per instance and passed as the first argument to most
        /// DataAccessHelper calls in DoWork.
        /// </summary>
        private string historyDataKey = GetResourceString(1117690);
        /// <summary>
        /// Set under startLock when a start is accepted and cleared either when the start fails or
        /// at the end of DoWork, so it stays true for the whole life of a run.
        /// </summary>
        private bool isStarting = false;

        /// <summary>
        /// Any exception while building the worker is swallowed, which would leave cleanWorker null
        /// and make the later IsBusy reads in StartCleanWorker and CancelCleanWorker fail inside
        /// their own try blocks.
        /// </summary>
        public DBFileClean()
        {
            try
            {
                cleanWorker = new BackgroundWorker();
                // Cancellation support is required because StopCleanLocalHistoryDBData calls
                // CancelAsync; without it that call throws an InvalidOperationException.
                cleanWorker.WorkerSupportsCancellation = true;
                // Progress reporting must be enabled, since DoWork calls ReportProgress many times
                // and BackgroundWorker throws when it is disabled.
                cleanWorker.WorkerReportsProgress = true;
                // The three handlers are attached once per instance here; because a
                // BackgroundWorker can be rerun after it completes, later runs reuse the same
                // handlers.
                cleanWorker.DoWork += new DoWorkEventHandler(CleanWorker_DoWork);
                cleanWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CleanWorker_RunWorkerCompleted);
                cleanWorker.ProgressChanged += new ProgressChangedEventHandler(CleanWorker_ProgressChanged);
            }
            catch { }
        }

        internal static string GetResourceString(int id)
        {
            // Looks up the id in Resources2.StringTable and casts the result to string; every
            // message, stage name and form name in this file that is given by number goes through
            // here.
            return (string)Resources2.StringTable.GetString(id);
        }

        //功能：写入是否正在清理历史数据状态值
        private void SetCleanState(bool a)
        {
            try
            {
                // The lock only serialises writers that go through SetCleanState; readers of
                // PublicData.IsLocalHistoryDataCleanState elsewhere in this file read it without
                // taking cleanStateLock.
                lock (cleanStateLock)
                {
                    // This shared flag is what StartCleanLocalHistoryDBData tests to refuse a
                    // second run, so it must be cleared on every exit path, which the two finally
                    // blocks take care of.
                    PublicData.IsLocalHistoryDataCleanState = a;
                }
            }
            catch
            { PublicData.IsLocalHistoryDataCleanState = a; }
        }

        //功能：判断是否已有线程启动并执行
        private bool StartCleanWorker()
        {
            bool state = false;
            try
            {
                // IsBusy is true from RunWorkerAsync until the RunWorkerCompleted handler has run,
                // so a worker still finishing a previous run is not restarted.
                bool info = cleanWorker.IsBusy;
                if (!info)
                {
                    // RunWorkerAsync returns at once; DoWork runs on a thread-pool thread and the
                    // progress and completed events are raised through the context captured at
                    // this call.
                    cleanWorker.RunWorkerAsync();
                }
                // The result is true both when the worker was started here and when it was already
                // busy; it is false only when an exception is thrown before this line.
                state = true;
            }
            catch { }

            // StartCleanLocalHistoryDBData treats a false result as a failed start and resets the
            // cleaning flags; a true result leaves the reset to DoWork.
            return state;
        }

        //功能：判断是否已有线程启动并执行，如果已执行则取消任务
        private bool CancelCleanWorker()
        {
            bool state = false;
            try
            {
                // Cancelling an idle worker is skipped, so calling stop when nothing runs is
                // harmless and still returns true.
                bool info = cleanWorker.IsBusy;
                if (info)
                {
                    // CancelAsync only sets CancellationPending; DoWork notices it at its next
                    // stage check, so the current DataAccessHelper call always runs to its end
                    // first.
                    cleanWorker.CancelAsync();
                }
                state = true;
            }
            catch { }

            // True unless reading IsBusy or calling CancelAsync threw; it says nothing about
            // whether a run was actually cancelled.
            return state;
        }

        //功能：判断文件路径是否为空与文件是否存在
        private bool CheckFileExists(string info)
        {
            bool state = false;
            try
            {
                // A null or empty path returns false without touching the file system, and
                // exceptions from File.Exists are swallowed into false as well.
                if (!string.IsNullOrEmpty(info))
                {
                    // DoWork calls this before every stage, so a working file that disappears
                    // mid-run makes the following stages skip their database calls rather than
                    // fail.
                    if (File.Exists(info))
                    {
                        state = true;
                    }
                }
            }
            catch { }

            return state;
        }

        //功能：获取已等待清理的历史数据库文件
        public static string GetWaitCleanHistoryDBFile()
        {
            try
            {
                // When BrowserLaunch.AppHelper.FlagOne is true no file is offered at all and the
                // method returns null.
                if (BrowserLaunch.AppHelper.FlagOne)
                {
                    return null;
                }

                string info = string.Empty;
                // In copy mode the pending file is the working copy; in source mode the path comes
                // from DataAccessHelper.ResolveOperatorName instead.
                if (DBFileCleanInstance.isDealSourceFile == false)
                {
                    info = DBFileCleanInstance.dealCopyFilePath;
                }
                else
                {
                    info = (string)DataAccessHelper.ResolveOperatorName();
                }

                // File.Exists returns false for a null or empty path, so an unset dealCopyFilePath
                // also ends in a null result here.
                if (!File.Exists(info))
                {
                    return null;
                }

                // The test is exact equality, so any file whose attributes are not exactly Normal,
                // for example ReadOnly plus Archive, has all its attributes reset to Normal before
                // the path is returned.
                if (File.GetAttributes(info) != FileAttributes.Normal)
                {
                    File.SetAttributes(info, FileAttributes.Normal);
                }
                return info;
            }
            catch (Exception ex)
            {
                // Any failure, including a denied SetAttributes, is only logged and turns into a
                // null result, the same value used for "no file".
                MyDebug.debug(string.Format("获取已等待清理的历史数据库文件异常，原因：{0}", ex.Message));
                return null;
            }
        }

        //功能：启动历史数据清理线程
        //配置：isDealSourceFileData为是否处理源文件、dealUseCopyFileUsePathData为处理复制文件的引擎路径、cleanHistoryDataTimeData为清理历史记录引擎时间、callSourceFormData为调用清理时的窗口，通过nameData传递
        //注意事项：isDealSourceFileData为真则dealUseCopyFileUsePathData设置为================""；isDealSourceFileData为假则dealUseCopyFileUsePathData路径复制一份处理===。
        public static bool StartCleanLocalHistoryDBData(bool isDealSourceFileData, string dealUseCopyFileUsePathData, DateTime cleanHistoryDataTimeData, string callSourceFormData)
        {
            // The check and the set of isStarting happen under one lock, so of two threads calling
            // at once only one can get past this block.
            lock (startLock)
            {
                // A run that is starting or already cleaning makes the call return false at once,
                // without touching any flag.
                if ((DBFileCleanInstance.isStarting == true) || PublicData.IsLocalHistoryDataCleanState)
                {
                    return false;
                }
                else
                {
                    DBFileCleanInstance.isStarting = true;
                }
            }

            // Stays false on every early return below; the outer finally uses that to undo the
            // flags set for this attempt.
            bool state = false;
            try
            {
                try
                {
                    // The cleaning flag is raised before the remaining checks, so every refusal
                    // from here on has to go through the finally block that lowers it again.
                    DBFileCleanInstance.SetCleanState(true);
                    if (DBFileCleanInstance.isDebugLog)
                    {
                        MyDebug.debug(string.Format("isDealSourceFileData====={0}，dealUseCopyFileUsePathData======{1}，cleanHistoryDataTimeData===={2}，callSourceFormData====={3}。", isDealSourceFileData, dealUseCopyFileUsePathData, cleanHistoryDataTimeData.ToString(), callSourceFormData));
                    }

                    // Cleanup is refused while PublicData reports an upgrade or a download of the
                    // history database file, so the three operations never run on the file
                    // together.
                    if (PublicData.IsLocalHistoryDBFileUpgradeState)
                    {
                        MyDebug.debug("清理引擎===============================================本地历史数据库文件正在执行升级操作，无法启动历史数据库文件清理！");
                        return false;
                    }
                    else if (PublicData.IsLocalHistoryDataDownloadState)
                    {
                        MyDebug.debug("清理引擎===============================================本地历史数据库文件正在执行下载操作，无法启动历史数据库文件清理！");
                        return false;
                    }
                    else if (cleanHistoryDataTimeData == DateTime.MinValue)
                    {
                        MyDebug.debug("清理引擎===============================================需要清理的本地历史数据库文件时间为最小值，无法启动历史数据库文件清理！");
                        return false;
                    }
                    else if ((isDealSourceFileData == false) && (string.IsNullOrEmpty(dealUseCopyFileUsePathData)))
                    { isDealSourceFileData = true; }

                    if (isDealSourceFileData == false)
                    //方法功能：处理副本文件（因为防止数据库文件中的记录如之前清理过数据相同有继续清理的需求，需要临时替换到处理临时数据表中在清理）
                    {
                        //记录数据清理前的文件大小，之前的值覆盖的一般不用处理
                        long currFileSize = 0;

                        // In copy mode the copy path is first checked by
                        // DBFileUpdate.CheckTempDBFilePathForCleanLocalHistoryData; a false answer
                        // also falls back to source mode.
                        bool info = DBFileUpdate.CheckTempDBFilePathForCleanLocalHistoryData(dealUseCopyFileUsePathData, ref currFileSize);
                        if (info == false)
                        { isDealSourceFileData = true; }
                    }

                    // The settings are stored only after every check has passed, so a refused
                    // start leaves the previous run's settings in place.
                    DBFileCleanInstance.isDealSourceFile = isDealSourceFileData;
                    DBFileCleanInstance.dealCopyFilePath = dealUseCopyFileUsePathData;
                    DBFileCleanInstance.cleanHistoryDataTime = cleanHistoryDataTimeData;
                    DBFileCleanInstance.callSourceFormName = callSourceFormData;

                    if (DBFileCleanInstance.isDebugLog)
                    {
                        MyDebug.debug(string.Format("清理文件数据库实例为======{0}，清理使用文件副本无法替换实例为======{1}，清理本地历史数据日期为={2}，调用清理方法位置：{3}。", DBFileCleanInstance.isDealSourceFile, DBFileCleanInstance.dealCopyFilePath, DBFileCleanInstance.cleanHistoryDataTime.ToString(), DBFileCleanInstance.callSourceFormName));
                    }
                    // Only this call can make state true; from then on the flags are cleared by
                    // the finally in CleanWorker_DoWork instead of the one below.
                    state = DBFileCleanInstance.StartCleanWorker();
                }
                catch (Exception ex)
                {
                    // An exception here is only logged; state stays false, so the finally below
                    // still releases both flags.
                    MyDebug.debug(string.Format("本地历史数据清理异常，异常原因======{0}", ex.ToString()));
                }
            }
            finally
            {
                // When the start failed, both flags are released here, because no DoWork run
                // exists to release them.
                if (!state)
                {
                    DBFileCleanInstance.SetCleanState(false);
                    try
                    {
                        lock (startLock)
                        {
                            DBFileCleanInstance.isStarting = false;
                        }
                    }
                    catch { }
                }
            }

            // True means the worker was started or was already busy, not that the cleanup
            // succeeded; the outcome arrives later through the form callbacks.
            return state;
        }

        //功能：停止历史数据清理线程
        public static void StopCleanLocalHistoryDBData()
        {
            try
            {
                // The returned value is not used; a stopped run still ends through DoWork's
                // cancellation checks and the completed handler.
                bool info = DBFileCleanInstance.CancelCleanWorker();
            }
            catch (Exception ex)
            {
                MyDebug.debug(string.Format("本地历史数据清理异常，异常原因======{0}", ex.ToString()));
            }
        }

        //功能：执行线程工作
        private void CleanWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Becomes true only when all stages have passed; the outer finally deletes the working
            // copy whenever it is still false.
            bool closeState = false;
            bool deleteState = false;

            // The file the stages check on: the copy in copy mode, the source in source mode; it
            // stays empty until one of those is chosen.
            string useDBFilePathData = string.Empty;
            try
            {
                try
                {
                    BackgroundWorker worker = sender as BackgroundWorker;

                    // Each cancellation check sets e.Cancel and returns; the completed handler
                    // then shows no message, and the outer finally still removes the copy and
                    // clears the flags.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Progress goes 0, 3, 9, 10, 20, 25, 30, 35, 40, 45, 55, 65, 75, 76, 80, 95
                    // and 100; each stage reports once at the old value with a start text and once
                    // at the new value with an end text.
                    int tempProgressPercentage = 0;
                    try
                    {
                        try
                        {
                            if (isDebugLog)
                            {
                                MyDebug.debug("--===============================================================开始进行本地历史数据清理，请稍等……");
                            }

                            tempProgressPercentage = 0;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetStartLabel(), LocalizedText.DialogMessages.GetLocalizedSuffix()));

                            // The source database path comes from
                            // DataAccessHelper.LoadConfigFile(false); an empty value ends the run
                            // with a "D" result before any file is touched.
                            string sourceDBFilePath = (string)DataAccessHelper.LoadConfigFile(false);
                            if (string.IsNullOrEmpty(sourceDBFilePath))
                            {
                                // Every result is an object array of three items: a code, where
                                // "N" is success and "D" is failure, a message, and a detail
                                // string, which RunWorkerCompleted reads back.
                                e.Result = new object[] { "D", GetResourceString(1119004), LocalizedText.DialogMessages.GetLocalizedDetail() };
                                MyDebug.debug(string.Format("清理数据选取文件窗口已退出！没有需要清理的ICRecord.db本地历史记录DB文件！"));
                                return;
                            }
                            if (File.Exists(sourceDBFilePath) == false)
                            {
                                e.Result = new object[] { "D", GetResourceString(1119122), LocalizedText.DialogMessages.GetLocalizedDetail() };
                                MyDebug.debug(string.Format("选取文件途中文件窗口被关闭！"));
                                return;
                            }

                            // In copy mode the source is copied and all stages work on the copy,
                            // so the source is changed only by the final move after every stage
                            // has passed.
                            if (DBFileCleanInstance.isDealSourceFile == false)
                            {
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                tempProgressPercentage = 3;
                                worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedStep(), LocalizedText.DialogMessages.GetLocalizedSuffix()));

                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format("--更新数据备份第一阶段，更新执行WriteLocalHistoryDataSaveFileCopyUsePath。"));
                                }

                                // An existing file at the copy path is deleted first because
                                // File.Copy without the overwrite flag throws when the destination
                                // already exists.
                                if (File.Exists(DBFileCleanInstance.dealCopyFilePath))
                                {
                                    File.Delete(DBFileCleanInstance.dealCopyFilePath);
                                }
                                // A failure here, such as a missing folder, throws into the outer
                                // catch, which ends the run with a "D" result and the error text
                                // as detail.
                                File.Copy(sourceDBFilePath, DBFileCleanInstance.dealCopyFilePath);
                                useDBFilePathData = DBFileCleanInstance.dealCopyFilePath;

                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format("--复制到新文件夹文件成功！"));
                                }

                                tempProgressPercentage = 9;
                                worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedStep(), LocalizedText.DialogMessages.GetLocalizedTime()));
                            }
                            else
                            {
                                // Source mode works on the original file directly, so a stage that
                                // fails or is cancelled leaves whatever changes earlier stages
                                // made.
                                useDBFilePathData = sourceDBFilePath;
                            }

                            // The working path is checked again before any database call so that a
                            // run never continues without a file to work on.
                            if (string.IsNullOrEmpty(useDBFilePathData))
                            {
                                e.Result = new object[] { "D", GetResourceString(1119324), LocalizedText.DialogMessages.GetLocalizedDetail() };
                                MyDebug.debug(string.Format("备份副本数据库文件失败！将终止清理操作，避免文件源文件丢失？？！！！"));
                                return;
                            }
                            if (File.Exists(useDBFilePathData) == false)
                            {
                                e.Result = new object[] { "D", GetResourceString(1119434), LocalizedText.DialogMessages.GetLocalizedDetail() };
                                MyDebug.debug(string.Format("备份副本数据库文件失败！将终止清理操作，避免文件源文件丢失？？！！！"));
                                return;
                            }

                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            tempProgressPercentage = 10;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedMessage(), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119532)));
                            }

                            // Holds the count from GetRowCount; if the file check below fails it
                            // stays 0, which later makes the run end as a success without running
                            // stages four to ten.
                            long recordCount = 0;
                            if (CheckFileExists(useDBFilePathData))
                            {
                                // TryRunQuery is called only when TryExecuteWithRetry returns
                                // true; TryRunNonQuery is called in either case.
                                if (DataAccessHelper.TryExecuteWithRetry(historyDataKey, 180))
                                {
                                    DataAccessHelper.TryRunQuery(historyDataKey, 1800);
                                }
                                DataAccessHelper.TryRunNonQuery(historyDataKey, 180);
                                // A negative count is read as a failure and ends the run with a
                                // "D" result.
                                recordCount = DataAccessHelper.GetRowCount(historyDataKey, 1800);
                                if (recordCount < 0)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1119578), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119616)));
                                    return;
                                }
                                // TryWriteWithTimestamp gets the clean date; a false result stops
                                // the run before any of the numbered stages.
                                if (DataAccessHelper.TryWriteWithTimestamp(historyDataKey, cleanHistoryDataTime, 1800) == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1119674), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119720)));
                                    return;
                                }
                                // The count is read a second time after the timestamp write, and
                                // this second value is the one tested at the zero check after
                                // stage three.
                                recordCount = DataAccessHelper.GetRowCount(historyDataKey, 1800);
                                if (recordCount < 0)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1119578), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119616)));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119766)));
                            }

                            tempProgressPercentage = 20;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedMessage(), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第一阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stage one, like stages two to eight, first calls
                            // SaveRecordWithTimeout with a stage name and a value; when that
                            // returns false, RunQueryWithTimeout is tried once and any exception
                            // from it is ignored.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118694), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1119812)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(118694), GetResourceString(1119852), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1119888), 1800);
                                    }
                                    catch { }
                                }

                                // TryPurgeBefore gets the clean date; a false result ends the run
                                // with a "D" result, and in copy mode the source file is left
                                // unchanged.
                                bool purgeState = DataAccessHelper.TryPurgeBefore(cleanHistoryDataTime, 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1120002), GetResourceString(1120122), purgeState));
                                }
                                if (purgeState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1120154), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1120002), GetResourceString(1120122), purgeState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1120192)));
                            }
                            tempProgressPercentage = 25;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118694), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第二阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stage two follows the same pattern as stage one, and its check is
                            // HasRecordSince with the clean date; a false result ends the run.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118724), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1120232)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(118724), GetResourceString(1120272), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1120308), 1800);
                                    }
                                    catch { }
                                }

                                bool sinceState = DataAccessHelper.HasRecordSince(cleanHistoryDataTime, 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1120422), GetResourceString(1120542), sinceState));
                                }
                                if (sinceState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1120574), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1120422), GetResourceString(1120542), sinceState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1120612)));
                            }
                            tempProgressPercentage = 30;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118724), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第三阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stage three follows the same pattern, and its check is
                            // HasRecordSinceChecked with the clean date.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481000), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1120652)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(481000), GetResourceString(1120708), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1120762), 1800);
                                    }
                                    catch { }
                                }

                                bool checkedState = DataAccessHelper.HasRecordSinceChecked(cleanHistoryDataTime, 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1120912), GetResourceString(1121048), checkedState));
                                }
                                if (checkedState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1121096), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1120912), GetResourceString(1121048), checkedState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1121150)));
                            }
                            tempProgressPercentage = 35;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481000), LocalizedText.DialogMessages.GetLocalizedTime()));

                            // A second count of 0 ends the run here with an "N" result at 100
                            // percent, but closeState stays false, so in copy mode the copy is
                            // deleted and the source is never replaced.
                            if (recordCount == 0)
                            {
                                e.Result = new object[] { "N", GetResourceString(1121206), string.Empty };
                                tempProgressPercentage = 100;
                                worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetStartLabel(), LocalizedText.DialogMessages.GetLocalizedTime()));
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1121224)));
                                return;
                            }

                            //第四阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stages four to eight each check with HasMatchingRecord, passing the
                            // stage name, historyDataKey and a resource string, and any false
                            // result ends the run.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481034), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1121290)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(481034), GetResourceString(1121324), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1121350), 1800);
                                    }
                                    catch { }
                                }

                                bool matchState = DataAccessHelper.HasMatchingRecord(GetResourceString(481034), historyDataKey, GetResourceString(118840), 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1121444), GetResourceString(1121558), matchState));
                                }
                                if (matchState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1121584), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1121444), GetResourceString(1121558), matchState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1121616)));
                            }
                            tempProgressPercentage = 40;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481034), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第五阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481046), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1121650)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(481046), GetResourceString(1121694), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1121722), 1800);
                                    }
                                    catch { }
                                }

                                bool matchState = DataAccessHelper.HasMatchingRecord(GetResourceString(481046), historyDataKey, GetResourceString(118840), 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1121828), GetResourceString(1121952), matchState));
                                }
                                if (matchState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1121988), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1121828), GetResourceString(1121952), matchState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122030)));
                            }
                            tempProgressPercentage = 45;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(481046), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第六阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // From stage six on, the fallback query and the check get the value
                            // 7200 instead of 1800.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118650), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122074)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(118650), GetResourceString(1122110), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1122138), 7200);
                                    }
                                    catch { }
                                }

                                bool matchState = DataAccessHelper.HasMatchingRecord(GetResourceString(118650), historyDataKey, GetResourceString(118840), 7200);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1122236), GetResourceString(1122352), matchState));
                                }
                                if (matchState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1122380), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1122236), GetResourceString(1122352), matchState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122414)));
                            }
                            tempProgressPercentage = 55;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118650), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第七阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(95696), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122450)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(95696), GetResourceString(1122494), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1122530), 7200);
                                    }
                                    catch { }
                                }

                                bool matchState = DataAccessHelper.HasMatchingRecord(GetResourceString(95696), historyDataKey, GetResourceString(118840), 7200);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1122644), GetResourceString(1122768), matchState));
                                }
                                if (matchState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1122804), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1122644), GetResourceString(1122768), matchState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122846)));
                            }
                            tempProgressPercentage = 65;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(95696), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第八阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(99710), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1122890)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                // Here SaveRecordWithTimeout gets resource 118650, the same name
                                // as in stage six, while the check below uses 99710 and passes
                                // resource 14698 as its third argument instead of 118840.
                                if (DataAccessHelper.SaveRecordWithTimeout(GetResourceString(118650), GetResourceString(1122932), 180) == false)
                                {
                                    try
                                    {
                                        DataAccessHelper.RunQueryWithTimeout(GetResourceString(1122974), 7200);
                                    }
                                    catch { }
                                }

                                bool matchState = DataAccessHelper.HasMatchingRecord(GetResourceString(99710), historyDataKey, GetResourceString(14698), 7200);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1123100), GetResourceString(1123222), matchState));
                                }
                                if (matchState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1123256), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1123100), GetResourceString(1123222), matchState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123296)));
                            }
                            tempProgressPercentage = 75;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(99710), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第九阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stage nine has no SaveRecordWithTimeout step; it checks only with
                            // HasRecentEntry and the clean date.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118664), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123338)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                bool recentState = DataAccessHelper.HasRecentEntry(cleanHistoryDataTime, 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1123390), GetResourceString(1123522), recentState));
                                }
                                if (recentState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1123566), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1123390), GetResourceString(1123522), recentState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123616)));
                            }
                            tempProgressPercentage = 76;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(118664), LocalizedText.DialogMessages.GetLocalizedTime()));

                            //第十阶段
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Stage ten checks only with TryRunQuery on historyDataKey, and a
                            // false result ends the run.
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(1123668), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123690)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                bool queryState = DataAccessHelper.TryRunQuery(historyDataKey, 1800);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1123726), GetResourceString(1123850), queryState));
                                }
                                if (queryState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1123878), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1123726), GetResourceString(1123850), queryState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123920)));
                            }
                            tempProgressPercentage = 80;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedTitle(), GetResourceString(1123668), LocalizedText.DialogMessages.GetLocalizedTime()));

                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedStatus(), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1123956)));
                            }
                            if (CheckFileExists(useDBFilePathData))
                            {
                                // The last check passes 18000 to ApplyTimeoutSetting, and a false
                                // result ends the run before the copy could replace the source.
                                bool timeoutState = DataAccessHelper.ApplyTimeoutSetting(18000);
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1123994), GetResourceString(1124122), timeoutState));
                                }
                                if (timeoutState == false)
                                {
                                    e.Result = new object[] { "D", GetResourceString(1124152), string.Empty };
                                    MyDebug.debug(string.Format(GetResourceString(1123994), GetResourceString(1124122), timeoutState));
                                    return;
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1124198)));
                            }
                            tempProgressPercentage = 95;
                            worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedStatus(), LocalizedText.DialogMessages.GetLocalizedTime()));

                            // The source is replaced only in copy mode, and only when every check
                            // above either passed or was skipped.
                            if (DBFileCleanInstance.isDealSourceFile == false)
                            {
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedComplete(), LocalizedText.DialogMessages.GetLocalizedSuffix()));
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1124236)));
                                }

                                //移动动作，清理的历史数据的临时数据库替换原始数据库
                                File.Delete(sourceDBFilePath);
                                // The source is deleted first because File.Move throws when the
                                // destination exists; between the two calls no file exists at the
                                // source path.
                                File.Move(useDBFilePathData, sourceDBFilePath);

                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1124282)));
                                }

                                tempProgressPercentage = 100;
                                worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetLocalizedComplete(), LocalizedText.DialogMessages.GetLocalizedTime()));
                            }

                            // Reached only after every stage, so the outer finally leaves the
                            // result file in place; in copy mode the copy has already been moved
                            // onto the source.
                            closeState = true;
                            e.Result = new object[] { "N", GetResourceString(1121206), string.Empty };
                        }
                        catch (Exception ex)
                        { throw ex; }
                    }
                    finally
                    {
                        if (isDebugLog)
                        {
                            MyDebug.debug(string.Format(GetResourceString(1118908), GetResourceString(1124328)));
                        }
                    }

                    // Reached only after a full run, because every early return above leaves the
                    // method through the finally blocks without coming here.
                    tempProgressPercentage = 100;
                    worker.ReportProgress(tempProgressPercentage, string.Format((string)LocalizedText.DialogMessages.GetStartLabel(), LocalizedText.DialogMessages.GetLocalizedTime()));
                }
                catch (Exception info)
                {
                    // Any exception in the stages, the copy or the move ends here: the code is "D"
                    // and the exception message becomes the detail string.
                    e.Result = new object[] { "D", GetResourceString(1124352), info.Message };
                    MyDebug.debug(string.Format(GetResourceString(1124374), info.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Cleanup runs for every run that did not finish: failure, exception,
                    // cancellation, or the zero-count exit.
                    if (!closeState)
                    {
                        if (!DBFileCleanInstance.isDealSourceFile)
                        {
                            //清理未完成时删除临时副本文件
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1124452), GetResourceString(1124680)));
                            }
                            // The copy is deleted only if it exists; in source mode this block is
                            // skipped so the original file is never deleted here.
                            if (CheckFileExists(useDBFilePathData))
                            {
                                File.Delete(useDBFilePathData);
                                deleteState = true;
                                if (isDebugLog)
                                {
                                    MyDebug.debug(string.Format(GetResourceString(1124720), GetResourceString(1124858), deleteState));
                                }
                            }
                            if (isDebugLog)
                            {
                                MyDebug.debug(string.Format(GetResourceString(1124452), GetResourceString(1124890)));
                            }
                        }
                    }
                }
                catch { }

                try
                {
                    // This is where a run that actually started releases the cleaning flag and
                    // isStarting, so a new StartCleanLocalHistoryDBData call can succeed after
                    // this point.
                    DBFileCleanInstance.SetCleanState(false);
                    try
                    {
                        lock (startLock)
                        {
                            DBFileCleanInstance.isStarting = false;
                        }
                    }
                    catch { }
                }
                catch
                { }
            }
        }

        //功能：处理工作完成
        private void CleanWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                try
                {
                    // A cancelled run shows no message, and e.Result must not be read when
                    // e.Cancelled is true because BackgroundWorker throws on that access; the
                    // finally still calls CleanDataOver.
                    if (e.Cancelled)
                        return;

                    // Handles an exception that escaped DoWork; it is logged in full and its
                    // message is shown in an error box.
                    if (e.Error != null)
                    {
                        MyDebug.debug(string.Format(GetResourceString(1124930), e.Error.ToString()));
                        MessageBox.Show(string.Format((string)LocalizedText.DialogMessages.GetErrorCaption(), e.Error.Message), (string)LocalizedText.DialogMessages.GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (e.Result == null)
                    {
                        MyDebug.debug(string.Format("--没有已下载要清理的本地历史数据文件信息！"));
                        MessageBox.Show((string)AppLabels.ClientInfoProvider.GetErrorLabel(), (string)LocalizedText.DialogMessages.GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    object[] info = (object[])e.Result;
                    // Fewer than three items are only logged, with no message shown, because the
                    // switch below needs all three strings.
                    if ((info == null) || (info.Length < 3))
                    {
                        MyDebug.debug(string.Format("--没有已下载要清理的本地历史数据文件信息！数据为空！"));
                        return;
                    }

                    // Each item goes through CheckData.Check_String before the cast, so the code,
                    // message and detail are read as strings.
                    string extInfo = (string)CheckData.Check_String(info[0]);
                    string indexInfo = (string)CheckData.Check_String(info[1]);
                    string valueInfo = (string)CheckData.Check_String(info[2]);
                    if (isDebugLog)
                    {
                        MyDebug.debug(string.Format("--清理数据完成处理：indexInfo====={0}，valueInfo====={1}，extInfo======{2}。", extInfo, indexInfo, valueInfo));
                    }

                    // Only "N" shows the information box; "D" and any other code share the error
                    // box, so a new code falls back to the error path.
                    switch (extInfo)
                    {
                        case "N":
                            MessageBox.Show(string.Format((string)LocalizedText.DialogMessages.GetWarningTitle(), LocalizedText.DialogMessages.GetInfoTitle()), (string)LocalizedText.DialogMessages.GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case "D":
                        default:
                            MessageBox.Show(string.Format(GetResourceString(92934), string.Format((string)LocalizedText.DialogMessages.GetWarningTitle(), LocalizedText.DialogMessages.GetCloseLabel()), AppLabels.ClientInfoProvider.GetErrorLabel()), (string)LocalizedText.DialogMessages.GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception while showing the result is logged and replaced by the same
                    // error box as the "D" case.
                    MyDebug.debug(string.Format("清理本地历史数据完成处理异常，原因======{0}。", ex.ToString()));
                    MessageBox.Show(string.Format(GetResourceString(92934), string.Format((string)LocalizedText.DialogMessages.GetWarningTitle(), LocalizedText.DialogMessages.GetCloseLabel()), AppLabels.ClientInfoProvider.GetErrorLabel()), (string)LocalizedText.DialogMessages.GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                try
                {
                    // The calling form is notified even after a cancel, an error or a missing
                    // result, because this runs in the finally.
                    if (!string.IsNullOrEmpty(callSourceFormName))
                    {
                        int currFormIndex = 0;

                        // Application.OpenForms is walked by index, so every open form whose Name
                        // matches the stored caller name gets CleanDataOver.
                        while (currFormIndex < Application.OpenForms.Count)
                        {
                            Form currForm = Application.OpenForms[currFormIndex];
                            // The stored caller name must equal one of two resource names, and the
                            // open form's Name must equal the same one; any other caller name
                            // notifies no form.
                            if ((callSourceFormName == GetResourceString(56094)) && (currForm.Name == GetResourceString(56094)))
                            {
                                // The form is cast with as and the call follows at once; any
                                // exception in this loop is swallowed by the empty catch below.
                                RecordsSqliteFrm cleanRecordForm = currForm as RecordsSqliteFrm;
                                cleanRecordForm.CleanDataOver();
                            }
                            else if ((callSourceFormName == GetResourceString(99636)) && (currForm.Name == GetResourceString(99636)))
                            {
                                RENTEVAN_RecordsSqlite cleanRecordRENTEVANForm = currForm as RENTEVAN_RecordsSqlite;
                                cleanRecordRENTEVANForm.CleanDataOver();
                            }
                            currFormIndex++;
                        }
                    }
                }
                catch
                { }
            }
        }

        //功能：数据发生改变
        private void CleanWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // With no stored caller name, progress is dropped and no form is updated.
                if (!string.IsNullOrEmpty(callSourceFormName))
                {
                    int currFormIndex = 0;

                    while (currFormIndex < Application.OpenForms.Count)
                    {
                        Form currForm = Application.OpenForms[currFormIndex];
                        if ((callSourceFormName == GetResourceString(56094)) && (currForm.Name == GetResourceString(56094)))
                        {
                            RecordsSqliteFrm cleanRecordForm = currForm as RecordsSqliteFrm;
                            // Forwards the percentage and the UserState text, passed through
                            // CheckData.Check_String, to the matching form.
                            cleanRecordForm.CleanDataProgress(e.ProgressPercentage, (string)CheckData.Check_String(e.UserState));
                        }
                        else if ((callSourceFormName == GetResourceString(99636)) && (currForm.Name == GetResourceString(99636)))
                        {
                            RENTEVAN_RecordsSqlite cleanRecordRENTEVANForm = currForm as RENTEVAN_RecordsSqlite;
                            cleanRecordRENTEVANForm.CleanDataProgress(e.ProgressPercentage, (string)CheckData.Check_String(e.UserState));
                        }
                        currFormIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while updating a form is only logged; it does not stop the worker,
                // which keeps reporting later stages.
                MyDebug.debug(string.Format("清理本地历史数据异常，原因======{0}。", ex.ToString()));
                return;
            }
        }
    }
}
