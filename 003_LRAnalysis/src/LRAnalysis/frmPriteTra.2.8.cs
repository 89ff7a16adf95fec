/*
 * Runs the form's background report job as a BackgroundWorker DoWork handler that takes a string
 * array and does one of three things: export an Excel report, load a report, or refresh cached
 * data and then fetch detail or comparison results. The first array entry picks the path. With no
 * comma it exports. With a comma and exactly four entries it loads. Anything else updates.
 * Per-month rebuild times in dicLastBuildTime decide whether a blocking rebuild runs first. Output
 * goes back through e.Result as a Tuple of a string array, an engine string and export bytes.
 * Exceptions are logged and not rethrown.
 */
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LRAnalysis.Code;
using ReportModel = LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 报表数据

        /// <summary>
        /// Worker-thread body. Every branch reads e.Argument as string[]. The export branch fills
        /// reportData. The SeniorKeyword load fills dataCCompare. The comparison types fill
        /// datassCompare. Most update types fill engine. After the work, a cancellation request
        /// turns into e.Cancel. Otherwise one Tuple carries the three values out. An early return
        /// anywhere leaves e.Result unset. An exception logged by the inner catch still reaches the
        /// result step, with whatever values were set before it.
        /// </summary>
        private void bgReportData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Lists the first day of every month touched by a date range, ends included. For
            // example, a range from 15 March to 3 May of the same year gives 1 March, 1 April and
            // 1 May. The update path uses these keys to look up and stamp dicLastBuildTime, one
            // entry per month.
            Func<DateTime, DateTime, List<DateTime>> getDateMonth = (dtOne, dtTwo) =>
            {
                List<DateTime> objList = new List<DateTime>();

                int i = 0;

                // Formats the date with the day forced to 01 and parses it back. This drops the
                // day and time of day, so any moment in a month maps to the same key. The round
                // trip relies on Convert.ToDateTime reading the yyyy-MM-dd text under the current
                // culture.
                DateTime dateOne = Convert.ToDateTime(dtOne.ToString("yyyy-MM-01"));
                DateTime dateTwo = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-01"));

                // Swaps the two bounds when they are reversed, so callers may pass the range in
                // either order and still get an ascending list.
                if (dateOne > dateTwo)
                {
                    DateTime objTemp = dateOne;

                    dateOne = dateTwo;
                    dateTwo = objTemp;
                }

                // Runs while the cursor is not past the last month, so the end month is included.
                // Equal bounds give a one-element list.
                while (dateTwo >= dateOne)
                {
                    i++;

                    // The cursor only moves forward a month at a time, so this check never finds a
                    // duplicate. The list stays in ascending order.
                    if (!objList.Contains(dateOne))
                    {
                        objList.Add(dateOne);
                    }

                    dateOne = dateOne.AddMonths(1);
                }

                return objList;
            };

            try
            {
                // The worker instance is needed to check CancellationPending at the end. It is
                // also passed into every data-loading call, so those calls can check it too.
                BackgroundWorker bgWorker = sender as BackgroundWorker;

                // dataCCompare holds the SeniorKeyword result. datassCompare holds the comparison
                // (SS) results. Both stay empty on the other paths and are split into the result
                // array only for their report types.
                string dataCCompare = "";
                string datassCompare = "";

                // Stays null unless the export branch runs with download permission. The third
                // Tuple item is therefore null for every load and update request.
                byte[] reportData = null;

                // Receives the string returned by the Thread* calls on the update path. For any
                // path or type that sets nothing, it reaches e.Result as an empty string.
                string engine = "";
                try
                {
                    // The argument must be a string array. Another type throws here and is logged
                    // by the inner catch. The same cast runs again when the result is built, and
                    // that second cast throws too, so the outer catch logs it and no result is
                    // set.
                    string[] arguments = ((string[])e.Argument);

                    if (arguments.Length > 0)
                    {
                        // A first entry with no comma selects the export path. Any comma sends the
                        // request to load or update.
                        if (arguments[0].IndexOf(",") == -1)
                        {
                            #region 所有导出报表按照默认日期导出

                            // This return, like the others inside the inner try, leaves the whole
                            // handler. It skips the cancellation check and leaves e.Result unset.
                            if (arguments.Length < 3) return;

                            // On the export path the report type is read from the second entry,
                            // not the first.
                            ReportModel.ReportType reportType = ToReportType(arguments[1]);

                            string openPath = arguments[2];

                            // An empty open path ends the request with no export and no result.
                            if (openPath.Length == 0) return;

                            string savePath = arguments[3];

                            if (savePath != null && savePath.Length > 0)
                            {
                                // Turns each encoded "%2F" back into a "/" before the path is
                                // used.
                                savePath = savePath.Replace("%2F", "/");
                            }

                            // Without this download permission flag nothing is exported, and
                            // reportData stays null in the result.
                            if (LRAnalysis.Code.PublicClass.LRDownLoadExcelPurview)
                            {
                                reportData = this.Excel_PriteTraDownLoad(reportType, openPath, savePath);
                            }

                            #endregion
                        }
                        else
                        {
                            // Holds the position of the first comma, which is the length of the
                            // text before it. For "3,abc" this is 1.
                            int type = arguments[0].IndexOf(",");

                            // Load path only when the prefix before the first comma is under 7
                            // characters and exactly four entries arrive. For example, "3,x" with
                            // four entries loads. The same prefix with six entries, or a prefix of
                            // 7 or more characters, goes to the update path.
                            if (type < 7 && arguments.Length == 4)
                            {
                                #region 报表加载

                                //报表类型
                                ReportModel.ReportType reportType = ToReportType(arguments[0]);

                                //时间类型
                                ReportModel.TimeType timeType = arguments[1] == 0.ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                //时间范围
                                DateTime dateTimeStart, dateTimeEnd;
                                // Fills the start and end from the range text in the third entry.
                                // The checks below treat DateTime.MinValue as a bound that was not
                                // set.
                                LRAnalysis.Code.PublicClass.SplitDateRange(arguments[2], out dateTimeStart, out dateTimeEnd);
                                // Flux, Chat and Colligate loads run only when both bounds were
                                // set. Otherwise they do nothing, and the unchanged arguments
                                // become the result.
                                if (reportType == ReportModel.ReportType.Flux)
                                {
                                    if (dateTimeStart != DateTime.MinValue && dateTimeEnd != DateTime.MinValue)
                                    {
                                        this.ReportDownLoad_Flux(timeType, dateTimeStart, dateTimeEnd, bgWorker);
                                    }
                                }
                                else if (reportType == ReportModel.ReportType.Chat)
                                {
                                    if (dateTimeStart != DateTime.MinValue && dateTimeEnd != DateTime.MinValue)
                                    {
                                        this.ReportDownLoad_Chat(timeType, dateTimeStart, dateTimeEnd, bgWorker);
                                    }
                                }
                                else if (reportType == ReportModel.ReportType.Colligate)
                                {
                                    if (dateTimeStart != DateTime.MinValue && dateTimeEnd != DateTime.MinValue)
                                    {
                                        this.ReportDownLoad_Colligate(timeType, dateTimeStart, dateTimeEnd, bgWorker);
                                    }
                                }
                                else if (reportType == ReportModel.ReportType.Keyword)
                                {
                                    // Keyword, OperatorFirst and AllOperator loads pass the bounds
                                    // through without the DateTime.MinValue guard used by the
                                    // three types above.
                                    KeywordData objKeywordData = new KeywordData();

                                    objKeywordData.ReportDownLoad(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.OperatorFirst)
                                {
                                    OperatorFirstData objOperatorFirstData = new OperatorFirstData();

                                    objOperatorFirstData.ReportDownLoad(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.AllOperator)
                                {
                                    AllOperatorData objAllOperatorData = new AllOperatorData();

                                    objAllOperatorData.ReportDownLoad(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.SeniorKeyword)
                                {
                                    // This branch is only reached with exactly four entries, so
                                    // this condition always holds here. Whenever the parent frmLR
                                    // has flcolud_alcloud set, the hide script runs and the method
                                    // returns without parsing anything or setting e.Result.
                                    if (!(arguments.Length == 3))
                                    {
                                        if (((frmLR)this.MdiParent).flcolud_alcloud != null)
                                        {
                                            ((frmLR)this.MdiParent).flcolud_alcloud.RunJavaScript("hide_AdvancedKeyword()");
                                            return;
                                        }
                                    }

                                    // Every validation failure below reports through ShowMessage,
                                    // then sets e.Cancel and returns. The completion side then
                                    // sees a cancelled run rather than a result.
                                    Action<string> action = this.ShowMessage;

                                    string threshold = arguments[1];
                                    string filePath = arguments[2].Trim();

                                    // int.TryParse leaves 0 when the text is not a number. "0" and
                                    // "abc" are both rejected as a bad threshold. Any other
                                    // integer passes, including negative ones.
                                    int able = 0;
                                    int.TryParse(threshold, out able);

                                    if (able == 0)
                                    {
                                        // The message says the threshold is incorrect.
                                        action.Invoke("阈值不正确");

                                        e.Cancel = true;

                                        return;
                                    }

                                    if (filePath.Length == 0)
                                    {
                                        // The message asks the user to select a file to parse.
                                        action.Invoke("请选择要解析的文件");

                                        e.Cancel = true;

                                        return;
                                    }

                                    if (!File.Exists(filePath))
                                    {
                                        // The message says the selected file does not exist.
                                        action.Invoke("选择的文件不存在");

                                        e.Cancel = true;

                                        return;
                                    }

                                    FileStream fileStream = null;

                                    try
                                    {
                                        // Opening with FileShare.None fails if any other process
                                        // has the file open. This acts as a probe for whether the
                                        // file is in use. Any exception is swallowed and leaves
                                        // fileStream null.
                                        fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                                    }
                                    catch
                                    {
                                    }
                                    finally
                                    {
                                        if (fileStream != null)
                                        {
                                            // The stream is closed straight away. The file is only
                                            // reopened later by GetSeniorKeywordData, so a lock
                                            // can still appear between the probe and the parse.
                                            fileStream.Close();
                                        }
                                    }

                                    // Null here means the probe open threw, and the user is told
                                    // the selected file is occupied.
                                    if (fileStream == null)
                                    {
                                        action.Invoke("选择的文件被占用");

                                        e.Cancel = true;

                                        return;
                                    }

                                    // Shows the advanced-keyword panel in the parent's view before
                                    // the possibly long parse starts. It is skipped when
                                    // flcolud_alcloud is not set.
                                    if (((frmLR)this.MdiParent).flcolud_alcloud != null) ((frmLR)this.MdiParent).flcolud_alcloud.RunJavaScript("show_AdvancedKeyword()");

                                    SeniorKeywordData objSeniorKeywordData = new SeniorKeywordData();

                                    // The parse gets the file, the threshold and the worker, and
                                    // returns a code string that becomes part of the result.
                                    string code = objSeniorKeywordData.GetSeniorKeywordData(filePath, able, bgWorker);

                                    // Builds the result text from the original first entry, a
                                    // literal 0, and the returned code, all joined with commas.
                                    // For example, "3,x" and code "K" give "3,x,0,K".
                                    dataCCompare = arguments[0] + "," + "0" + "," + code;
                                }

                                #endregion
                            }
                            else
                            {
                                #region 数据更新

                                // Update path. Besides the comparison types, it covers source,
                                // domain, area, department, operator, keyword-analysis and day or
                                // time reports.
                                ReportModel.ReportType reportType = ToReportType(arguments[0]);

                                //时间范围
                                DateTime dateTimeStart, dateTimeEnd;
                                LRAnalysis.Code.PublicClass.SplitDateRange(arguments[2], out dateTimeStart, out dateTimeEnd);

                                // Uses the month keys for the requested range to decide freshness
                                // and to record rebuild times.
                                List<DateTime> objList = getDateMonth(dateTimeStart, dateTimeEnd);

                                // Set to true when any month in the range has no rebuild time yet,
                                // or its last rebuild is older than updateMinutes. The scan stops
                                // at the first such month.
                                bool b = false;
                                foreach (DateTime item in objList)
                                {
                                    if (!dicLastBuildTime.ContainsKey(item))
                                    {
                                        b = true;
                                        break;
                                    }

                                    // Example: with updateMinutes at 10 and a month rebuilt at
                                    // 09:00, a request at 09:11 triggers a rebuild, while one at
                                    // 09:09 reuses the data.
                                    if (DateTime.Now > dicLastBuildTime[item].AddMinutes(updateMinutes))
                                    {
                                        b = true;
                                        break;
                                    }
                                }

                                if (b)
                                {
                                    // The flag is raised before the rebuild starts. The wait loop
                                    // below depends on it and runs until something outside this
                                    // method clears it.
                                    bgWorkerJsExcute = true;

                                    this.JsExecute("show_DataUpdate()");

                                    // Rebuilds the local report data for the whole requested
                                    // range, before any report-specific download reads it.
                                    this.BuildReportData(dateTimeStart, dateTimeEnd);

                                    // Blocks this worker thread in 100 ms steps until
                                    // bgWorkerJsExcute turns false. If it is never cleared, the
                                    // worker does not finish, and cancellation is not checked
                                    // here.
                                    while (bgWorkerJsExcute)
                                    {
                                        Thread.Sleep(100);
                                    }

                                    // Hides the update indicator only after the wait has ended.
                                    this.JsExecute("hide_DataUpdate()");

                                    // Every month in the range is stamped with the current time,
                                    // including months that were already fresh. All of them
                                    // restart their updateMinutes window together.
                                    foreach (DateTime key in objList)
                                    {
                                        if (!dicLastBuildTime.ContainsKey(key))
                                        {
                                            dicLastBuildTime.Add(key, DateTime.Now);
                                        }

                                        // After the Add above, this assignment overwrites the same
                                        // value. Existing keys are simply refreshed to now.
                                        dicLastBuildTime[key] = DateTime.Now;
                                    }
                                }

                                // Each detail report follows the same two steps. First a download
                                // or update call prepares the data. Then a Thread* call on the
                                // same object returns the string stored in engine.
                                if (reportType == ReportModel.ReportType.FluxSource)
                                {
                                    FluxData objFluxData = new FluxData();

                                    objFluxData.ReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objFluxData.ThreadReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.FluxDomain)
                                {
                                    FluxData objFluxData = new FluxData();

                                    objFluxData.ReportDataDownload_SVRDOMAIN(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objFluxData.ThreadReportDataDownload_SVRDOMAIN(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.FluxArea)
                                {
                                    FluxData objFluxData = new FluxData();

                                    objFluxData.ReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objFluxData.ThreadReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.ChatSource)
                                {
                                    ChatData objChatData = new ChatData();

                                    objChatData.ReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objChatData.ThreadReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.ChatTalkPage)
                                {
                                    ChatData objChatData = new ChatData();

                                    objChatData.ReportDataDownload_TALKSOURCE(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objChatData.ThreadReportDataDownload_TALKSOURCE(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.ChatArea)
                                {
                                    ChatData objChatData = new ChatData();

                                    objChatData.ReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objChatData.ThreadReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.ChatDepartment)
                                {
                                    ChatData objChatData = new ChatData();

                                    objChatData.ReportDataDownload_SVRDEPT(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objChatData.ThreadReportDataDownload_SVRDEPT(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.OperatorQuality ||
                                    reportType == ReportModel.ReportType.OperatorTalkEvaluate ||
                                    reportType == ReportModel.ReportType.OperatorTalkMark)
                                {
                                    // The three operator quality reports share one download. Only
                                    // the last call differs: AGENTSCORESOURCE for quality,
                                    // TALKRATE for talk evaluation, and TALKSCORE for talk mark.
                                    AllOperatorData objAllOperatorData = new AllOperatorData();

                                    objAllOperatorData.ThreadDownloadOperateQuality(dateTimeStart, dateTimeEnd, bgWorker);

                                    if (reportType == ReportModel.ReportType.OperatorQuality) engine = objAllOperatorData.ThreadReportDownLoad_AGENTSCORESOURCE(dateTimeStart, dateTimeEnd, bgWorker);
                                    else if (reportType == ReportModel.ReportType.OperatorTalkEvaluate) engine = objAllOperatorData.ThreadReportDownLoad_TALKRATE(dateTimeStart, dateTimeEnd, bgWorker);
                                    else engine = objAllOperatorData.ThreadReportDownLoad_TALKSCORE(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.OperatorFirstNew)
                                {
                                    AllOperatorData objAllOperatorData = new AllOperatorData();

                                    objAllOperatorData.ReportDownLoad_AGENTRESPONSE(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objAllOperatorData.ThreadReportDownLoad_AGENTRESPONSE(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.OperatorInNew)
                                {
                                    AllOperatorData objAllOperatorData = new AllOperatorData();

                                    objAllOperatorData.ReportDownLoad_GETINSOURCE(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objAllOperatorData.ThreadReportDownLoad_GETINSOURCE(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.IntegratedSource)
                                {
                                    ColligateData objColligateData = new ColligateData();

                                    objColligateData.ReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objColligateData.ThreadReportDataDownload_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.IntegratedDomain)
                                {
                                    ColligateData objColligateData = new ColligateData();

                                    objColligateData.ReportDataDownload_SVRDOMAIN(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objColligateData.ThreadReportDataDownload_SVRDOMAIN(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.IntegratedDepartment)
                                {
                                    ColligateData objColligateData = new ColligateData();

                                    objColligateData.ReportDataDownload_SVRDEPT(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objColligateData.ThreadReportDataDownload_SVRDEPT(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.IntegratedArea)
                                {
                                    ColligateData objColligateData = new ColligateData();

                                    objColligateData.ReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);

                                    engine = objColligateData.ThreadReportDataDownload_SVRAREA(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.KeywordAnalysis)
                                {
                                    // Keyword analysis reads its filters from entries 3 to 7, so
                                    // the request must carry at least eight entries.
                                    KeywordData objKeywordData = new KeywordData();

                                    objKeywordData.ReportDownLoad(dateTimeStart, dateTimeEnd, bgWorker);

                                    string keyWord = arguments[3];
                                    string keyArea = arguments[4];
                                    string excludeKeyWord = arguments[5];
                                    int consecutiveCode = 0;
                                    int consecutiveCount = 0;

                                    // A code or count that is not a number becomes 0, because
                                    // int.TryParse leaves its output at zero on failure.
                                    int.TryParse(arguments[6], out consecutiveCode);
                                    int.TryParse(arguments[7], out consecutiveCount);

                                    engine = objKeywordData.ThreadReportDataDownload_CHATMESSAGE(dateTimeStart, dateTimeEnd, keyWord, keyArea, excludeKeyWord, consecutiveCode, consecutiveCount, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.FluxDay || reportType == ReportModel.ReportType.FluxTime)
                                {
                                    FluxData objFluxData = new FluxData();

                                    // Day and time reports share one update call. The day report
                                    // then returns the SVRCITY result, and the time report returns
                                    // the time result.
                                    objFluxData.ReportUpdate(dateTimeStart, dateTimeEnd, bgWorker);

                                    if (reportType == ReportModel.ReportType.FluxDay) engine = objFluxData.Thread_ReportUpdate_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                    else engine = objFluxData.Thread_ReportUpdate_SVRTIME(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.ChatDay || reportType == ReportModel.ReportType.ChatTime)
                                {
                                    ChatData objChatData = new ChatData();

                                    objChatData.ReportUpdate(dateTimeStart, dateTimeEnd, bgWorker);

                                    if (reportType == ReportModel.ReportType.ChatDay) engine = objChatData.Thread_ReportUpdate_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                    else engine = objChatData.Thread_ReportUpdate_ACCEPTTIME(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else if (reportType == ReportModel.ReportType.IntegratedDay || reportType == ReportModel.ReportType.IntegratedTime)
                                {
                                    ColligateData objColligateData = new ColligateData();

                                    objColligateData.ReportUpdate(dateTimeStart, dateTimeEnd, bgWorker);

                                    if (reportType == ReportModel.ReportType.IntegratedDay) engine = objColligateData.Thread_ReportUpdate_SVRCITY(dateTimeStart, dateTimeEnd, bgWorker);
                                    else engine = objColligateData.Thread_ReportUpdate_ACCEPTTIME(dateTimeStart, dateTimeEnd, bgWorker);
                                }
                                else
                                {
                                    // Comparison types with six entries use one date range.
                                    // Entries 3 to 5 are the value and the two compare fields,
                                    // passed through unchanged.
                                    if (arguments.Length == 6)
                                    {
                                        string value = arguments[3];
                                        string compareOne = arguments[4];
                                        string compareTwo = arguments[5];

                                        if (reportType == ReportModel.ReportType.FluxSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                // Gets and saves the daily flux series for the
                                                // range, filtered by the three compare fields, then
                                                // serializes it to JSON.
                                                List<ReportModel.FluxDate> list = LRAnalysis.Code.ReportData.FluxData.GetAndSaveFluxDay_SS(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                // Result layout: first entry, 0, time type, 0, then
                                                // the JSON. For example, "8,a", "0" and "[...]" give
                                                // "8,a,0,0,0,[...]".
                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.FluxHour> list = LRAnalysis.Code.ReportData.FluxData.GetAndSaveFluxHour_SS(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.ChatSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                List<ReportModel.ChatDate> list = LRAnalysis.Code.ReportData.ChatData.GetAndSaveChatDay_SS(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.ChatHour> list = LRAnalysis.Code.ReportData.ChatData.GetAndSaveChatHour_SS(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.ColligateSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                // The Colligate comparison also passes the form's
                                                // colligateOption field, which the Flux and Chat
                                                // comparisons do not take.
                                                List<ReportModel.ColligateDate> list = LRAnalysis.Code.ReportData.ColligateData.ThreadGetColligateDay(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, colligateOption, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.ColligateHour> list = LRAnalysis.Code.ReportData.ColligateData.ThreadGetColligateHour(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, colligateOption, bgWorker);

                                                string dataResultA = LRAnalysis.Code.PublicClass.JsonSerializer(list);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultA;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.KeywordSS)
                                        {
                                            KeywordData objKeywordData = new KeywordData();

                                            string str = objKeywordData.ThreadReportDataDownload_CHATKEYWORDS(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                            // The keyword comparison returns a string that is
                                            // placed between two literal 0 fields. The time type
                                            // is not included.
                                            datassCompare = arguments[0] + "," + "0" + "," + str.ToString() + "," + "0";
                                        }
                                        else if (reportType == ReportModel.ReportType.OperatorFirstSS)
                                        {
                                            OperatorFirstData objOperatorFirstData = new OperatorFirstData();

                                            string str = objOperatorFirstData.ThreadReportDownLoad_AGENTRESPONSE(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                            datassCompare = arguments[0] + "," + "0" + "," + str.ToString() + "," + "0";
                                        }
                                        else if (reportType == ReportModel.ReportType.AllOperatorSS)
                                        {
                                            AllOperatorData objAllOperatorData = new AllOperatorData();

                                            string str = objAllOperatorData.ThreadReportDownLoad_AGENTLOGIN(dateTimeStart, dateTimeEnd, value, compareOne, compareTwo, bgWorker);

                                            datassCompare = arguments[0] + "," + "0" + "," + str.ToString() + "," + "0";
                                        }
                                        else if (reportType == ReportModel.ReportType.SeniorKeywordSS)
                                        {
                                        }
                                    }
                                    else if (arguments.Length == 7)
                                    {
                                        DateTime dateTimeSS_Start;
                                        DateTime dateTimeSS_End;
                                        // With seven entries, a second range is read from the
                                        // fourth entry. The value and compare fields then shift to
                                        // entries 4 to 6.
                                        LRAnalysis.Code.PublicClass.SplitDateRange(arguments[3], out dateTimeSS_Start, out dateTimeSS_End);

                                        string value = arguments[4];
                                        string compareOne = arguments[5];
                                        string compareTwo = arguments[6];

                                        if (reportType == ReportModel.ReportType.FluxSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                List<ReportModel.FluxDate> listA = null;
                                                List<ReportModel.FluxDate> listB = null;

                                                // Fills two lists through ref: listA for the primary
                                                // range and listB for the second range. Both are
                                                // serialized separately.
                                                LRAnalysis.Code.ReportData.FluxData.GetAndSaveFluxDay_SS(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                // The daily result adds both range starts after the
                                                // two JSON blocks. Concatenating a DateTime uses its
                                                // ToString, so the date text follows the current
                                                // culture.
                                                datassCompare = @arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB + "," + "0" + "," + dateTimeStart + "," + "0" + "," + dateTimeSS_Start;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.FluxHour> listA = null;
                                                List<ReportModel.FluxHour> listB = null;

                                                LRAnalysis.Code.ReportData.FluxData.GetAndSaveFluxHour_SS(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                // The hourly result ends after the second JSON block
                                                // and has no range starts, unlike the daily layout
                                                // above.
                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.ChatSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                List<ReportModel.ChatDate> listA = null;
                                                List<ReportModel.ChatDate> listB = null;

                                                LRAnalysis.Code.ReportData.ChatData.GetAndSaveChatDay_SS(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                datassCompare = @arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB + "," + "0" + "," + dateTimeStart + "," + "0" + "," + dateTimeSS_Start;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.ChatHour> listA = null;
                                                List<ReportModel.ChatHour> listB = null;

                                                LRAnalysis.Code.ReportData.ChatData.GetAndSaveChatHour_SS(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.ColligateSS)
                                        {
                                            //时间类型
                                            ReportModel.TimeType timeType = (arguments[1] == 0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                            if (timeType == ReportModel.TimeType.Date)
                                            {
                                                List<ReportModel.ColligateDate> listA = null;
                                                List<ReportModel.ColligateDate> listB = null;

                                                // Like the six-entry Colligate call, this one also
                                                // receives colligateOption and fills listA and listB
                                                // through ref.
                                                LRAnalysis.Code.ReportData.ColligateData.ThreadGetColligateCompareDay(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, colligateOption, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB + "," + "0" + "," + dateTimeStart + "," + "0" + "," + dateTimeSS_Start;
                                            }
                                            else if (timeType == ReportModel.TimeType.Hour)
                                            {
                                                List<ReportModel.ColligateHour> listA = null;
                                                List<ReportModel.ColligateHour> listB = null;

                                                LRAnalysis.Code.ReportData.ColligateData.ThreadGetColligateCompareHour(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, ref listA, ref listB, colligateOption, bgWorker);

                                                string dataResultAA = LRAnalysis.Code.PublicClass.JsonSerializer(listA);
                                                string dataResultBB = LRAnalysis.Code.PublicClass.JsonSerializer(listB);

                                                datassCompare = arguments[0] + "," + "0" + "," + arguments[1] + "," + "0" + "," + dataResultAA + "," + "0" + "," + dataResultBB;
                                            }
                                        }
                                        else if (reportType == ReportModel.ReportType.OperatorFirstSS)
                                        {
                                            OperatorFirstData objOperatorFirstData = new OperatorFirstData();

                                            string str = objOperatorFirstData.ThreadReportDownLoad_AGENTRESPONSE(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, bgWorker);

                                            // For the operator comparisons, the result keeps both
                                            // raw range strings from entries 2 and 3 instead of
                                            // the time type, and ends with a literal 0.
                                            datassCompare = arguments[0] + "," + "0" + "," + arguments[2] + "," + "0" + "," + arguments[3] + "," + "0" + "," + str.ToString() + "," + "0";
                                        }
                                        else if (reportType == ReportModel.ReportType.AllOperatorSS)
                                        {
                                            AllOperatorData objAllOperatorData = new AllOperatorData();

                                            string str = objAllOperatorData.ThreadReportDownLoad_AGENTLOGIN(dateTimeStart, dateTimeEnd, dateTimeSS_Start, dateTimeSS_End, value, compareOne, compareTwo, bgWorker);

                                            datassCompare = arguments[0] + "," + "0" + "," + arguments[2] + "," + "0" + "," + arguments[3] + "," + "0" + "," + str.ToString() + "," + "0";
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while loading is logged with a Chinese "report data load
                    // exception" prefix. Execution then continues to the result step with the
                    // partial values.
                    LRAnalysis.Code.PublicClass.WriteLog("报表数据加载异常：" + ex.ToString());
                }

                // A cancellation request seen after the work replaces the result: e.Cancel is set
                // and e.Result stays unset.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Reading the original arguments again means a bad argument throws here,
                    // outside the inner catch, so only the outer catch logs it.
                    string[] argumentsArray = (string[])e.Argument;
                    ReportModel.ReportType reportType = ToReportType(argumentsArray[0]);
                    string[] argumentsArrayNew;
                    // SeniorKeyword and every comparison type return their built string split on
                    // '|', not the arguments. The fields were joined with commas, so a string
                    // containing no '|' yields a one-element array holding the whole text.
                    if (reportType == ReportModel.ReportType.SeniorKeyword) argumentsArrayNew = dataCCompare.Split(new char[] { '|' });
                    else if (reportType == ReportModel.ReportType.AllOperatorSS || reportType == ReportModel.ReportType.ChatSS || reportType == ReportModel.ReportType.ColligateSS || reportType == ReportModel.ReportType.FluxSS || reportType == ReportModel.ReportType.KeywordSS || reportType == ReportModel.ReportType.OperatorFirstSS || reportType == ReportModel.ReportType.SeniorKeywordSS) argumentsArrayNew = datassCompare.Split(new char[] { '|' });
                    else argumentsArrayNew = argumentsArray;

                    // Item1 is the argument or result array, Item2 is engine, and Item3 is the
                    // exported bytes or null. Each path leaves the items it does not set at their
                    // starting values.
                    Tuple<string[], string, byte[]> objTuple = new Tuple<string[], string, byte[]>(argumentsArrayNew, engine, reportData);

                    e.Result = objTuple;
                }
            }
            catch (Exception ex)
            {
                // This catch logs a Chinese "report data processing exception" message. Any
                // exception that reaches it leaves e.Result unset and e.Cancel unchanged.
                LRAnalysis.Code.PublicClass.WriteLog("报表数据处理异常：" + ex.ToString());
            }
        }

        #endregion
    }
}
