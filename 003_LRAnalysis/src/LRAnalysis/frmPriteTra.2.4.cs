/*
 * Runs one report request on a BackgroundWorker thread and hands the outcome back through
 * e.Result. The request is a string array whose first entry picks one of three paths. "-1" builds
 * an Excel download buffer. A small report code with exactly four entries clears cached data for a
 * range or imports a sample file. Any other request first refreshes the day cache when needed,
 * then either fills a detail view or builds a pipe-joined quick-report payload. The form-level
 * dictionary already, the LRMinutes window and the FinishSqlite flag are shared with other
 * members, and they decide whether the cache is cleared before the data access objects run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.C1Zip;
using LRLINQ;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using ReportModel = LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Worker entry point. e.Argument must be a string array. When the work is not cancelled
        /// and no exception escapes, e.Result is set to a Tuple of the result strings, the path
        /// returned by a view method, and the Excel bytes. A failure anywhere is logged and leaves
        /// e.Result unset.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Outer guard for the result-packing step below; the inner try only covers the
            // dispatch, so a parse failure while packing is logged here instead.
            try
            {
                //如果是线程报表类型
                var bw = sender as BackgroundWorker;
                // Filled only by the SeniorKeyword branch as "code|keyword text", and split into
                // the result array at the end.
                var removejs = "";
                // Pipe-joined quick-report payload built by the *SS branches; later split on '|'
                // to form the first item of the result Tuple.
                var savejs = "";
                // Excel bytes for the download path; stays null for every other request or when
                // the download permission is off.
                byte[] excelbuffer = null;
                // String returned by a detail view method, passed on unchanged as the second item
                // of the result Tuple.
                string pathresult = "";
                // Any exception in dispatch is logged below, and the code still falls through to
                // the result packing, so a partial result can be returned.
                try
                {
                    // The cast throws if the argument is not a string array; that exception is
                    // caught by the outer handler.
                    var p = (string[])e.Argument;
                    if (p.Length > 0)
                    {
                        // int.Parse throws on a non-numeric first entry, which sends control to
                        // the inner catch; "-1" is the marker for an Excel download.
                        if (int.Parse(p[0]) == -1)
                        {
                            #region 下载报表
                            // A download needs at least the marker, the report type and a path;
                            // with fewer entries the worker ends without setting e.Result.
                            if (p.Length < 3)
                            {
                                return;
                            }
                            // Enum.Parse accepts either a member name or its numeric value in
                            // p[1]; an unknown name throws and is logged by the inner catch.
                            ReportModel.ReportType rt = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), p[1]);
                            var path = p[2];
                            if (path.Length == 0)
                            {
                                return;
                            }
                            // p[3] holds the id to exclude from the export; an empty value is
                            // passed through unchanged.
                            var removeid = p[3];
                            if (removeid != null && removeid.Length > 0)
                            {
                                // Drops two characters from each end, so an 8-character value such
                                // as "xx1234yy" becomes "1234"; a value shorter than four
                                // characters makes Substring throw.
                                removeid = removeid.Substring(2, removeid.Length - 4);
                            }
                            // Without this permission flag excelbuffer stays null, and the caller
                            // gets no bytes in the Tuple.
                            if (PublicClass.LRDownLoadExcelPurview)
                            {
                                // The parsed report type, the path and the trimmed id are passed
                                // on, and the returned bytes become the third Tuple item.
                                excelbuffer = GetExcelBuffer(rt, path, removeid);
                            }
                            #endregion
                        }
                        else
                        {
                            #region 生成报表
                            // Codes 0 to 6 with exactly four entries are removal or import
                            // requests; for example "2" with four entries lands here, while "2"
                            // with five entries, or "8", goes to the cache-and-view path.
                            if (int.Parse(p[0]) < 7 && p.Length == 4)
                            {
                                ReportModel.ReportType str = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), p[0]);
                                //报表明细中下拉框z值，可选择按天统计或者按小时统计
                                ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;

                                DateTime startTime1, endTime1;
                                // p[2] carries both ends of the range in one string; the branches
                                // below treat DateTime.MinValue at either end as no usable range.
                                PublicClass.SplitDateRange(p[2], out startTime1, out endTime1);
                                if (str == ReportModel.ReportType.Flux)
                                {
                                    // The Flux, Chat and Colligate removals are skipped when
                                    // either end is DateTime.MinValue, so an unparsed range leaves
                                    // their cached data as it is.
                                    if (startTime1 != DateTime.MinValue && endTime1 != DateTime.MinValue)
                                    {
                                        RemoveFluxDate(measureTimeType, startTime1, endTime1, bw);
                                    }
                                }
                                else if (str == ReportModel.ReportType.Chat)
                                {
                                    if (startTime1 != DateTime.MinValue && endTime1 != DateTime.MinValue)
                                    {
                                        RemoveChatDate(measureTimeType, startTime1, endTime1, bw);
                                    }
                                }
                                else if (str == ReportModel.ReportType.Colligate)
                                {
                                    if (startTime1 != DateTime.MinValue && endTime1 != DateTime.MinValue)
                                    {
                                        RemoveColligateDate(measureTimeType, startTime1, endTime1, bw);
                                    }
                                }
                                else if (str == ReportModel.ReportType.Keyword)
                                {
                                    // Unlike the three branches above, the keyword, first-reply
                                    // and all-operator removals receive the range without the
                                    // MinValue check.
                                    KeywordData kd = new KeywordData();
                                    kd.RemoveKeywordDate(startTime1, endTime1, bw);
                                }
                                else if (str == ReportModel.ReportType.OperatorFirst)
                                {
                                    OperatorFirstData operatorFirstData = new OperatorFirstData();
                                    operatorFirstData.RemoveOperatorFirstDate(startTime1, endTime1, bw);
                                }
                                else if (str == ReportModel.ReportType.AllOperator)
                                {
                                    AllOperatorData allOperatorData = new AllOperatorData();
                                    allOperatorData.RemoveAllOperatorDate(startTime1, endTime1, bw);
                                }
                                else if (str == ReportModel.ReportType.SeniorKeyword)
                                {
                                    // This branch requires p to have four entries, so the test
                                    // reduces to whether the form has a ProgressBar element; if it
                                    // does, the bar is hidden and the worker ends without a
                                    // result.
                                    if (p.Length != 3 && this.Parent.GetControlFromID(this, "ProgressBar") != null)
                                    {
                                        UIHelper.Instance.SetDisplay(this.Parent.GetControlFromID(this, "ProgressBar"), "none");
                                        return;
                                    }

                                    Action<string> LRShowTip = (str1) =>
                                    {
                                    };
                                    // For a sample import, p[1] is the sample count and p[2] is a
                                    // URL-encoded file path that is decoded before use.
                                    string str3 = p[1];
                                    string str2 = p[2].UrlDecode();
                                    int num0 = 0;
                                    // int.TryParse writes 0 when parsing fails, so both
                                    // non-numeric input and an explicit "0" are rejected by the
                                    // check below.
                                    int.TryParse(str3, out num0);
                                    if (num0 == 0)
                                    {
                                        LRShowTip("样本数输入有误，请重新输入");
                                        // Setting e.Cancel makes RunWorkerCompleted see a
                                        // cancelled run; the return skips the packing step, so
                                        // e.Result stays unset.
                                        e.Cancel = true;
                                        return;
                                    }

                                    // An empty decoded path is rejected before any file check.
                                    if (str2.Length == 0)
                                    {
                                        LRShowTip("样本文件为空，无法正常上传");
                                        e.Cancel = true;
                                        return;
                                    }
                                    //判断文件是否可用
                                    if (!File.Exists(str2))
                                    {
                                        LRShowTip("样本文件不存在，请重新上传");
                                        e.Cancel = true;
                                        return;
                                    }
                                    FileStream demoFile = null;
                                    try
                                    {
                                        // Opening with FileShare.None fails if another process
                                        // already has the file open, so this doubles as an in-use
                                        // test; any exception is swallowed and leaves demoFile
                                        // null.
                                        demoFile = new FileStream(str2, FileMode.Open, FileAccess.Read, FileShare.None);
                                    }
                                    catch
                                    {
                                    }
                                    finally
                                    {
                                        // The stream is closed right away, because it exists only
                                        // to prove the file could be opened exclusively.
                                        if (demoFile != null)
                                        {
                                            demoFile.Close();
                                        }
                                    }
                                    // A null stream here means the open in the try block threw,
                                    // which is reported as the file being occupied.
                                    if (demoFile == null)
                                    {
                                        LRShowTip("样本文件被占用，请重新上传");
                                        e.Cancel = true;
                                        return;
                                    }

                                    // The bar is shown by clearing its display style, and only
                                    // when the form actually has a ProgressBar element.
                                    if (this.Parent.GetControlFromID(this, "ProgressBar") != null)
                                    {
                                        UIHelper.Instance.SetDisplay(this.Parent.GetControlFromID(this, "ProgressBar"), "");
                                    }
                                    SeniorKeywordData seniorKeywordData = new SeniorKeywordData();
                                    // The sample file path, the count and the worker go to
                                    // SeniorKeywordData; the keyword text it returns is what the
                                    // caller receives.
                                    string newKeyword = seniorKeywordData.GetSeniorKeywordData(str2, num0, bw);
                                    // Stored as "code|keyword text"; the packing step splits it on
                                    // '|' into the result array.
                                    removejs = p[0] + "|" + newKeyword;
                                }
                            }
                            else
                            {
                                //报表明细中下拉框z值，可选择按天统计或者按小时统计
                                ReportModel.ReportType stratype = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), p[0]);
                                DateTime startTime, endTime;
                                // Any request that is not a short removal or import reaches this
                                // branch, including report codes of 7 and above.
                                LRAnalysis.Code.PublicClass.SplitDateRange(p[2], out startTime, out endTime);
                                // Builds one entry per calendar day, inclusive. Example: a range
                                // whose ends are three full days apart gives Days = 3 and four
                                // dates. If the end comes before the start by two or more days,
                                // the count is negative and Enumerable.Range throws, which the
                                // inner catch logs.
                                var dates = Enumerable.Range(0, 1 + endTime.Subtract(startTime).Days).Select(offset => startTime.AddDays(offset).Date).ToList();
                                // Becomes true when any day in the range has no recorded refresh
                                // or a refresh older than LRMinutes minutes.
                                var add = false;

                                //在重新更新数据前先删除之前的数据
                                foreach (var i in dates)
                                {
                                    // already maps a day to the time its cache was last rebuilt.
                                    // Example: with LRMinutes at 10, a day refreshed 12 minutes
                                    // ago counts as stale and forces a rebuild of the whole range.
                                    if (!already.ContainsKey(i) || already[i].AddMinutes(LRMinutes) < DateTime.Now)
                                    {
                                        add = true;
                                        break;
                                    }
                                }
                                // When even one day is stale, the whole range is cleared and then
                                // every day in it is stamped, not just the stale ones.
                                if (add)
                                {
                                    //进度条重置
                                    FinishSqlite = true;
                                    // FinishSqlite is set to true just above, before the removal
                                    // starts; the wait loop below holds this thread until that
                                    // flag turns false.
                                    pnRenderer.Instance.SetFormText(this, "清除原有缓存数据中...");
                                    // Removes cached rows for the whole range so the data access
                                    // calls below rebuild them from fresh data.
                                    RemoveDayDate(startTime, endTime);

                                    //为了前端取得最新的数据
                                    while (FinishSqlite == true)
                                    {
                                        // Polls every 100 ms. This method never sets FinishSqlite
                                        // back to false, so the loop ends only when other code
                                        // clears the flag after the removal completes.
                                        Thread.Sleep(100);
                                    }
                                    // Status text for the form while the data access objects
                                    // refetch the range.
                                    pnRenderer.Instance.SetFormText(this, "正在更新实时数据...");
                                    // Each day of the range is stamped with the current time, so
                                    // another request for the same days within LRMinutes skips the
                                    // clear step.
                                    foreach (var i in dates)
                                    {
                                        if (!already.ContainsKey(i))
                                        {
                                            already.Add(i, DateTime.Now);
                                        }
                                        else
                                        {
                                            already[i] = DateTime.Now;
                                        }
                                    }
                                }

                                // Every branch below follows one pattern: a *Dao call loads or
                                // prepares data for the range, then a view call on the same object
                                // returns the string kept in pathresult. The Dao call has to run
                                // first so the view has data to read.
                                if (stratype == ReportModel.ReportType.FluxSource)//流量来源
                                {
                                    FluxData LRDB = new FluxData();
                                    // Loads source data for the range before the source trend view
                                    // reads it.
                                    LRDB.FluxDataSourceDao(startTime, endTime, bw);
                                    pathresult = LRDB.FluxDomainTrendViewSource(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.FluxDomain)//访客域名
                                {
                                    FluxData LRDB = new FluxData();
                                    LRDB.FluxDataDomainDao(startTime, endTime, bw);
                                    pathresult = LRDB.FluxDataDomain(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.FluxArea)//访客区域
                                {

                                    FluxData LRDB = new FluxData();
                                    LRDB.FluxDomainAreaViewDao(startTime, endTime, bw);
                                    pathresult = LRDB.FluxDomainAreaView(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.ChatSource)//会话来源
                                {
                                    ChatData LRDB = new ChatData();
                                    LRDB.ChatDataSourceDao(startTime, endTime, bw);
                                    pathresult = LRDB.ChatDataSource(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.ChatTalkPage)//落地页面
                                {
                                    ChatData LRDB = new ChatData();
                                    LRDB.TalkTimeViewDao(startTime, endTime, bw);
                                    pathresult = LRDB.TalkTimeView(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.ChatArea)//会话区域
                                {
                                    ChatData LRDB = new ChatData();
                                    LRDB.ChatAreaViewDao(startTime, endTime, bw);
                                    pathresult = LRDB.ChatAreaView(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.ChatDepartment)//会话部门
                                {
                                    ChatData LRDB = new ChatData();
                                    LRDB.DepartmentViewDao(startTime, endTime, bw);
                                    pathresult = LRDB.DepartmentView(startTime, endTime, bw);
                                }
                                else
                                if (stratype == ReportModel.ReportType.OperatorQuality ||
                                    stratype == ReportModel.ReportType.OperatorTalkEvaluate ||
                                    stratype == ReportModel.ReportType.OperatorTalkMark)
                                {
                                    // The three operator detail reports share one
                                    // AllOperatorDataDao load and differ only in the view method
                                    // that is called afterwards.
                                    AllOperatorData LRDB = new AllOperatorData();
                                    LRDB.AllOperatorDataDao(startTime, endTime, bw);
                                    // OperatorQuality gets the detail view, OperatorTalkEvaluate
                                    // the evaluation view, and OperatorTalkMark the score view.
                                    if (stratype == ReportModel.ReportType.OperatorQuality)
                                    {
                                        pathresult = LRDB.OperatorDataDetailView(startTime, endTime, bw);
                                    }
                                    else if (stratype == ReportModel.ReportType.OperatorTalkEvaluate)
                                    {
                                        pathresult = LRDB.OperatorDetailView(startTime, endTime, bw);
                                    }
                                    else
                                    {
                                        pathresult = LRDB.OperatorScoreView(startTime, endTime, bw);
                                    }
                                }

                                else if (stratype == ReportModel.ReportType.OperatorFirstNew)//接待对比
                                {
                                    // The reception comparison report uses its own first-reply
                                    // score load rather than the shared operator load above.
                                    AllOperatorData LRDB = new AllOperatorData();
                                    LRDB.OperatorFirstScoreDao(startTime, endTime, bw);
                                    pathresult = LRDB.OperatorFirstScoreView(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.OperatorInNew)//会话概览
                                {
                                    // The session overview report loads the operator data table
                                    // and then builds its view from it.
                                    AllOperatorData LRDB = new AllOperatorData();
                                    LRDB.OperatorDataTableDao(startTime, endTime, bw);
                                    pathresult = LRDB.OperatorInpute(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.IntegratedSource)//综合来源
                                {
                                    // The Colligate branches use the same load-then-view pairing
                                    // as the flux and chat branches, one pair per dimension:
                                    // source, domain, department and area.
                                    ColligateData LRDB = new ColligateData();
                                    LRDB.ColligateDataSourceDao(startTime, endTime, bw);
                                    pathresult = LRDB.ColligateDataSourceTrendViewSource(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.IntegratedDomain)//综合域名
                                {
                                    ColligateData LRDB = new ColligateData();
                                    LRDB.ColligateDataDomainDao(startTime, endTime, bw);
                                    pathresult = LRDB.ColligateDataDomainTrendViewSource(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.IntegratedDepartment)//综合部门
                                {
                                    ColligateData LRDB = new ColligateData();
                                    LRDB.ColligateDataDepartmentDao(startTime, endTime, bw);
                                    pathresult = LRDB.ColligateDataDepartment(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.IntegratedArea)//综合区域
                                {


                                    ColligateData LRDB = new ColligateData();
                                    LRDB.ColligateDataAreaViewDao(startTime, endTime, bw);
                                    pathresult = LRDB.ColligateDataAreaViewSource(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.KeywordAnalysis)
                                {
                                    KeywordData kd = new KeywordData();
                                    // Keyword analysis needs five extra entries after the range:
                                    // p[3] to p[7], read below.
                                    kd.AnalysisDao(startTime, endTime, bw);
                                    var chianName = p[3];
                                    var defaultName = p[4];
                                    var keyWordType = p[5];
                                    // The initial 2 is overwritten, because TryParse writes 0 on
                                    // failure, so an unparsable p[6] gives a minimum keyword
                                    // length of 0, not 2.
                                    int keyWordMinLength = 2; int.TryParse(p[6], out keyWordMinLength);
                                    // The sort selector falls back to 0 if p[7] isn't numeric.
                                    int orderby = 0; int.TryParse(p[7], out orderby);
                                    // The report names, the keyword type, the minimum length and
                                    // the sort value are all passed to the analysis, whose string
                                    // becomes pathresult.
                                    pathresult = kd.GetAnalysis(startTime, endTime, chianName, defaultName, keyWordType, keyWordMinLength, orderby, bw);
                                }
                                else if (stratype == ReportModel.ReportType.FluxDay || stratype == ReportModel.ReportType.FluxTime)
                                {
                                    // The day and hour flux reports share one FluxDayDao load; the
                                    // report type then picks the daily or the hourly view.
                                    FluxData LRDB = new FluxData();
                                    LRDB.FluxDayDao(startTime, endTime, bw);
                                    if (stratype == ReportModel.ReportType.FluxDay)
                                    {
                                        pathresult = LRDB.FluxDayView(startTime, endTime, bw);
                                    }
                                    else
                                    {
                                        pathresult = LRDB.FluxHourView(startTime, endTime, bw);
                                    }
                                }
                                else if (stratype == ReportModel.ReportType.ChatDay || stratype == ReportModel.ReportType.ChatTime)
                                {
                                    // The chat day and hour reports follow the same shared-load
                                    // pattern as flux.
                                    ChatData LRDB = new ChatData();
                                    LRDB.ChatDayDao(startTime, endTime, bw);
                                    if (stratype == ReportModel.ReportType.ChatDay)
                                    {
                                        pathresult = LRDB.ChatDayView(startTime, endTime, bw);
                                    }
                                    else
                                    {
                                        pathresult = LRDB.ChatHourView(startTime, endTime, bw);
                                    }
                                }
                                else if (stratype == ReportModel.ReportType.IntegratedDay || stratype == ReportModel.ReportType.IntegratedTime)
                                {
                                    // The Colligate day and hour reports share
                                    // ColligateDataDayDao, and the type picks the view.
                                    ColligateData LRDB = new ColligateData();
                                    LRDB.ColligateDataDayDao(startTime, endTime, bw);
                                    if (stratype == ReportModel.ReportType.IntegratedDay)
                                    {
                                        pathresult = LRDB.ColligateDataDayView(startTime, endTime, bw);
                                    }
                                    else
                                    {
                                        pathresult = LRDB.ColligateDataHourView(startTime, endTime, bw);
                                    }
                                }
                                else if (stratype == ReportModel.ReportType.VoiceDay || stratype == ReportModel.ReportType.VoiceTime)
                                {
                                    // The voice day and hour reports share DayDao on one VoiceData
                                    // instance.
                                    VoiceData vd = new VoiceData();
                                    vd.DayDao(startTime, endTime, bw);
                                    if (stratype == ReportModel.ReportType.VoiceDay)
                                    {
                                        pathresult = vd.DayView(startTime, endTime, bw);
                                    }
                                    else
                                    {
                                        pathresult = vd.HourView(startTime, endTime, bw);
                                    }
                                }
                                else if (stratype == ReportModel.ReportType.VoiceSource)
                                {
                                    // Voice source: SourceDao load, then SourceView.
                                    VoiceData vd = new VoiceData();
                                    vd.SourceDao(startTime, endTime, bw);
                                    pathresult = vd.SourceView(startTime, endTime, bw);
                                }
                                else if (stratype == ReportModel.ReportType.VoiceDomain)
                                {
                                    // Voice domain: DomainDao load, then DomainView.
                                    VoiceData vd = new VoiceData();
                                    vd.DomainDao(startTime, endTime, bw);
                                    pathresult = vd.DomainView(startTime, endTime, bw);
                                }
                                else
                                {
                                    #region 快捷报表
                                    // Quick reports take six entries for a single range or seven
                                    // for a range plus a comparison range; any other count leaves
                                    // savejs empty.
                                    if (p.Length == 6)
                                    {
                                        // With six entries, p[3] to p[5] are the type filter and
                                        // the two names, passed unchanged to the data methods.
                                        var type = p[3];
                                        var chianName = p[4];
                                        var defaultName = p[5];
                                        if (stratype == ReportModel.ReportType.FluxSS)
                                        {
                                            // p[1] picks the granularity here as well: "0" means
                                            // daily, anything else hourly.
                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                // Builds the flux daily rows for the range; the call
                                                // also saves them, and the list is then serialized
                                                // to JSON.
                                                var hbdata = FluxData.GetAndSaveFluxDay_SS(startTime, endTime, type, chianName, defaultName, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxDate>>(hbdata);
                                                // Payload shape: code|granularity|JSON. The packing
                                                // step splits it on '|'.
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                var hbdata = FluxData.GetAndSaveFluxHour_SS(startTime, endTime, type, chianName, defaultName, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxHour>>(hbdata);
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.ChatSS)
                                        {
                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                var hbdata = ChatData.GetAndSaveChatDay_SS(startTime, endTime, type, chianName, defaultName, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatDate>>(hbdata);
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                var hbdata = ChatData.GetAndSaveChatHour_SS(startTime, endTime, type, chianName, defaultName, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatHour>>(hbdata);
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.ColligateSS)
                                        {

                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                // The Colligate quick reports also receive the
                                                // form's LRSite value, which the flux and chat quick
                                                // reports do not.
                                                var hbdata = ColligateData.ThreadGetColligateDay(startTime, endTime, type, chianName, defaultName, LRSite, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateDate>>(hbdata);
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                var hbdata = ColligateData.ThreadGetColligateHour(startTime, endTime, type, chianName, defaultName, LRSite, bw);
                                                var logdata = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateHour>>(hbdata);
                                                savejs = p[0] + "|" + p[1] + "|" + logdata;
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.KeywordSS)
                                        {
                                            // The keyword, first-reply and all-operator quick
                                            // reports return an object whose ToString text is
                                            // appended after a fixed label.
                                            KeywordData kd = new KeywordData();
                                            var result = kd.GetAndSaveKeywordAnalysisSS(startTime, endTime, type, chianName, defaultName, bw);
                                            // The label already ends in '|', so the payload is
                                            // code|label|result text.
                                            savejs = String.Format("{0}|{1}{2}", p[0], "关键词统计|", result.ToString());
                                        }
                                        else if (stratype == ReportModel.ReportType.OperatorFirstSS)
                                        {
                                            OperatorFirstData fd = new OperatorFirstData();
                                            var result = fd.OperatorFirstAndSaveSS(startTime, endTime, type, chianName, defaultName, bw);
                                            savejs = String.Format("{0}|{1}{2}", p[0], "接待分析|", result.ToString());
                                        }
                                        else if (stratype == ReportModel.ReportType.AllOperatorSS)
                                        {
                                            // Same code|label|result shape as the keyword and
                                            // first-reply quick reports, with its own label.
                                            AllOperatorData allOperatorData = new AllOperatorData();
                                            var result = allOperatorData.GetAndSaveAllOperatorSS(startTime, endTime, type, chianName, defaultName, bw);
                                            savejs = String.Format("{0}|{1}{2}", p[0], "客服质量|", result.ToString());
                                        }
                                        else if (stratype == ReportModel.ReportType.SeniorKeywordSS)
                                        {

                                        }
                                    }
                                    else if (p.Length == 7)
                                    {
                                        // With seven entries, p[3] is a second date range used as
                                        // the comparison period.
                                        DateTime compareStartTime, compareEndTime;
                                        PublicClass.SplitDateRange(p[3], out compareStartTime, out compareEndTime);
                                        // In the comparison layout the filter and names move one
                                        // slot later, to p[4], p[5] and p[6].
                                        var type = p[4];
                                        var chianName = p[5];
                                        var defaultName = p[6];
                                        if (stratype == ReportModel.ReportType.FluxSS)
                                        {
                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                List<FluxDate> hbdata = null; List<FluxDate> xbdata = null;
                                                // Fills two out lists: hbdata for the main range and
                                                // xbdata for the comparison range; both are
                                                // serialized separately.
                                                FluxData.GetAndSaveFluxDay_SS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxDate>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxDate>>(xbdata);
                                                // The daily comparison payload also carries both
                                                // start times, in DateTime's default text form:
                                                // code|granularity|main JSON|compare
                                                // JSON|start|compare start.
                                                savejs = String.Format("{0}|{1}|{2}|{3}|{4}|{5}", p[0], p[1], logdata1, logdata2, startTime, compareStartTime);
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                List<FluxHour> hbdata = null; List<FluxHour> xbdata = null;
                                                FluxData.GetAndSaveFluxHour_SS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxHour>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<FluxHour>>(xbdata);
                                                // The hourly comparison payload has four fields and
                                                // no start times.
                                                savejs = String.Format("{0}|{1}|{2}|{3}", p[0], p[1], logdata1, logdata2);
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.ChatSS)
                                        {
                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                List<ChatDate> hbdata = null; List<ChatDate> xbdata = null;
                                                ChatData.GetAndSaveChatDay_SS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatDate>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatDate>>(xbdata);
                                                savejs = String.Format("{0}|{1}|{2}|{3}|{4}|{5}", p[0], p[1], logdata1, logdata2, startTime, compareStartTime);
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                List<ChatHour> hbdata = null; List<ChatHour> xbdata = null;
                                                ChatData.GetAndSaveChatHour_SS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatHour>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ChatHour>>(xbdata);
                                                savejs = String.Format("{0}|{1}|{2}|{3}", p[0], p[1], logdata1, logdata2);
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.ColligateSS)
                                        {
                                            ReportModel.TimeType measureTimeType = p[1] == (0).ToString() ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                            if (measureTimeType == TimeType.Date)
                                            {
                                                List<ColligateDate> hbdata = null; List<ColligateDate> xbdata = null;
                                                // Colligate comparison uses the same two out lists
                                                // and LRSite, with the same daily six-field and
                                                // hourly four-field payloads.
                                                ColligateData.ThreadGetColligateCompareDay(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, LRSite, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateDate>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateDate>>(xbdata);
                                                savejs = String.Format("{0}|{1}|{2}|{3}|{4}|{5}", p[0], p[1], logdata1, logdata2, startTime, compareStartTime);
                                            }
                                            else if (measureTimeType == TimeType.Hour)
                                            {
                                                List<ColligateHour> hbdata = null; List<ColligateHour> xbdata = null;
                                                ColligateData.ThreadGetColligateCompareHour(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, out hbdata, out xbdata, LRSite, bw);
                                                var logdata1 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateHour>>(hbdata);
                                                var logdata2 = LRAnalysis.Code.PublicClass.JsonSerializer<List<ColligateHour>>(xbdata);
                                                savejs = String.Format("{0}|{1}|{2}|{3}", p[0], p[1], logdata1, logdata2);
                                            }
                                        }
                                        else if (stratype == ReportModel.ReportType.OperatorFirstSS)
                                        {
                                            // The comparison payload for operator reports carries
                                            // p[2] and p[3], the raw range strings, rather than
                                            // the granularity.
                                            OperatorFirstData fd = new OperatorFirstData();
                                            var result = fd.OperatorFirstCompareAndSaveSS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, bw);
                                            // Shape: code|main range|compare range|label|result
                                            // text.
                                            savejs = String.Format("{0}|{1}|{2}|{3}{4}", p[0], p[2], p[3], "接待分析|", result.ToString());
                                        }
                                        else if (stratype == ReportModel.ReportType.AllOperatorSS)
                                        {
                                            AllOperatorData allOperatorData = new AllOperatorData();
                                            var result = allOperatorData.AllOperatorCompareAndSaveSS(startTime, endTime, compareStartTime, compareEndTime, type, chianName, defaultName, bw);
                                            savejs = String.Format("{0}|{1}|{2}|{3}{4}", p[0], p[2], p[3], "客服质量|", result.ToString());
                                        }
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }
                }
                catch (Exception e1)
                {
                    // A dispatch failure is only logged; execution continues to the packing step
                    // with whatever was already filled in.
                    Logging("上传异常：" + e1.ToString());
                }
                // A cancellation requested by the caller, or the e.Cancel set by the sample
                // checks, takes priority, and no result is packed.
                if (bw != null && bw.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    // The result type is parsed again from the raw argument, because the dispatch
                    // variables are scoped inside the inner try.
                    string[] param = (string[])e.Argument;
                    // Enum.Parse accepts numeric text, so a download request's "-1" parses here
                    // and ends up in the final else branch. An empty array throws and is logged by
                    // the outer catch.
                    ReportModel.ReportType stratype = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), param[0]);
                    // This placeholder is replaced in every branch below.
                    var resultArray = new string[1];
                    // Sample import results come from removejs. If the import never ran, the empty
                    // string splits into one empty entry.
                    if (stratype == ReportModel.ReportType.SeniorKeyword)
                    {
                        // Split cuts at every '|', including any that appear inside the returned
                        // keyword text.
                        resultArray = removejs.Split('|');
                    }
                    else if (stratype == ReportModel.ReportType.AllOperatorSS || stratype == ReportModel.ReportType.ChatSS ||
                             stratype == ReportModel.ReportType.ColligateSS
                             || stratype == ReportModel.ReportType.FluxSS || stratype == ReportModel.ReportType.KeywordSS ||
                             stratype == ReportModel.ReportType.OperatorFirstSS
                             || stratype == ReportModel.ReportType.SeniorKeywordSS)
                    {
                        // The quick-report types unpack savejs. SeniorKeywordSS never fills it, so
                        // that type gets a single empty entry.
                        resultArray = savejs.Split('|');
                    }
                    else
                    {
                        // Every other request echoes its own arguments back, so the completion
                        // handler can tell which report the bytes or path belong to.
                        resultArray = param;
                    }
                    // Item order is fixed for the consumer: result strings first, then the view
                    // path, then the Excel bytes, which may be null.
                    Tuple<string[], string, byte[]> ss = new Tuple<string[], string, byte[]>(resultArray, pathresult, excelbuffer);
                    e.Result = ss;
                }
            }
            catch (Exception e1)
            {
                // Catches failures in the packing step, such as an unparsable report code;
                // e.Result stays unset in that case.
                Logging("上传异常：" + e1.ToString());
            }
        }
    }
}
