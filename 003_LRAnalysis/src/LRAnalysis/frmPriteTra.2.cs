/*
 * Runs on a BackgroundWorker thread and turns one report request into report output for the form's
 * HTML viewer. The request arrives as a string array in DoWorkEventArgs.Argument, and its first
 * item, resolved through GetReportType, chooses the path. An "export_excel" request builds an
 * Excel byte buffer. Short names with exactly four items fill the Flux, Chat, Colligate, keyword,
 * operator and senior keyword report data. Every other request first brings the synced data for
 * the months it covers up to date, then builds report HTML or serialises "SS" statistics to JSON
 * joined by '|'. Most paths end in ReportProcess, but a few early returns skip that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using Net.HtmlUI;
using xmlhelpandlib;
using Common;
using HtmlHelperSQLite;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Reports its outcome only through ReportProcess and the page scripts, never through a
        /// return value. The fields m_dicSyncLRDataTime and m_bIsSyncLRData persist between
        /// requests: the first holds the last sync time per month, and the second holds the wait
        /// for a running sync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void bgw_fluxAnalysis_DoWork(object sender, DoWorkEventArgs e) {
            // Lists the first day of every month from the earlier date's month through the later
            // date's month, inclusive. For example, 15 Mar 2023 and 2 Jan 2023 give 1 Jan, 1 Feb
            // and 1 Mar 2023. The results serve as keys into m_dicSyncLRDataTime.
            Func<DateTime, DateTime, List<DateTime>> sliceTime = (dtOne, dtTwo) =>
    {
        List<DateTime> dtResult = new List<DateTime>();
    
        int i = 0;
        // Formatting as "yyyy-M" and parsing the text back drops the day and time, so 2023-03-15
        // 14:20 becomes 2023-03-01 00:00. That lets dates within the same month match the same
        // dictionary key.
        DateTime startTime = Convert.ToDateTime(dtOne.ToString("yyyy-M"));
        DateTime endTime = Convert.ToDateTime(dtTwo.ToString("yyyy-M"));
        // Callers may pass the range in either order, so the bounds are swapped to keep the loop
        // below moving forward in time.
        if (startTime > endTime)
        {
            DateTime tempTime = startTime;
            startTime = endTime;
            endTime = tempTime;
        }
    
        // The loop runs while startTime is not past endTime, so the end month is included. When
        // both dates fall in the same month, exactly one entry is returned.
        while (!(endTime < startTime))
        {
            i++;
            if (!dtResult.Contains(startTime))
            {
                dtResult.Add(startTime);
            }
            startTime = startTime.AddMonths(1);
        }
        return dtResult;
    };
    
        // The outer try catches anything thrown after the inner handler, such as failures while
        // building the reply or inside ReportProcess, and only logs it.
        try
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string sParams = "";
            string returnParams = "";
            // Stays null unless an Excel export runs with download permission. The Tuple passed to
            // ReportProcess carries it either way.
            byte[] buffer = null;
            string strReportHtml = "";
            // Exceptions in this block are logged and swallowed, so processing goes on to the
            // cancellation check and ReportProcess. The request then finishes with whatever HTML,
            // buffer and reply strings were set before the failure, which may be their empty
            // starting values.
            try
            {
                //获取当前传入的参数 startdate 日期 reporttype 报表类型
                string[] args = (string[])e.Argument;
                //参数不完整的话，不做任何操作
                if (args.Length > 0)
                {
                    //根据不同的报表类型，调用相应的函数
                    if (args[0].IndexOf("export_excel") >= 0)
                    {
                        // Export needs the report type in args[1], the page path in args[2] and
                        // the save path in args[3]. Returning here skips ReportProcess entirely.
                        if (args.Length < 3) return;
                        ReportType reportType = GetReportType(args[1]);
                        string pagePath = args[2];
                        // An empty page path also ends the request without calling ReportProcess.
                        if (pagePath.Length == 0) return;
                        string saveFilePath = args[3];
                        if (saveFilePath != null && saveFilePath.Length > 0)
                        {
                            //避免文件名中有非法字符
                            saveFilePath = saveFilePath.Replace("\\", ",");
                        }
    
                        // Without the download permission the buffer stays null, yet the reply is
                        // still sent with the original args.
                        if(PublicClass.LRDownLoadExcelPurview)
                            buffer = GetExcelByte(reportType, pagePath, saveFilePath);
                    }
                    else
                    {
                        ReportType reportType;
                        TimeType timeType;
                        DateTime startTime, endTime;
                        // Short report names that come with exactly four items (name, time type,
                        // date range, one more) take the older per-report path. Any other length
                        // or name length falls to the month-synced path below.
                        if (args[0].Length < 7 && args.Length == 4)
                        {
                            reportType = GetReportType(args[0]);
                            // Any text other than TimeType.Date's name, including an empty string,
                            // selects hourly grouping.
                            timeType = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                            // A range string that SplitDateRange cannot fill leaves
                            // default(DateTime) in the outputs. The Flux, Chat and Colligate
                            // branches test for that value and then do nothing.
                            PublicClass.SplitDateRange(args[2], out startTime, out endTime);
                            //根据不同的报表，进行相应的函数调用
                            if (reportType == ReportType.Flux)
                            {
                                // With either bound unset, no analysis runs and the request still
                                // falls through to ReportProcess with the original args.
                                if (startTime != default(DateTime) && endTime != default(DateTime))
                                {
                                    //数据来源模块中的 流量统计
                                    FluxAnalysis(timeType, startTime, endTime, worker);
                                }
                            }
                            else if (reportType == ReportType.Chat)
                            {
                                if (startTime != default(DateTime) && endTime != default(DateTime))
                                {
                                    ChatAnalysis(timeType, startTime, endTime, worker);
                                }
                            }
                            else if (reportType == ReportType.Colligate)
                            {
                                if (startTime != default(DateTime) && endTime != default(DateTime))
                                {
                                    ColligateAnalysis(timeType, startTime, endTime, worker);
                                }
                            }
                            else if (reportType == ReportType.Keyword)
                            {
                                // Unlike the three branches above, the keyword and operator
                                // branches pass the dates through without checking for default
                                // values.
                                KeywordData keyInfo = new KeywordData();
                                keyInfo.KeywordToDB(startTime, endTime, worker);
                            }
                            else if (reportType == ReportType.OperatorFirst)
                            {
                                // OperatorFirstToDB fills the fresh OperatorFirstData for the
                                // range. Nothing here reads the object afterwards.
                                OperatorFirstData operatorFirstData = new OperatorFirstData();
                                OperatorFirstToDB(operatorFirstData, startTime, endTime, worker);
                            }
                            else if (reportType == ReportType.AllOperator)
                            {
                                // AllOperatorToDB fills the fresh AllOperatorData for the range.
                                // Nothing here reads the object afterwards.
                                AllOperatorData allOperatorDataData = new AllOperatorData();
                                AllOperatorToDB(allOperatorDataData, startTime, endTime, worker);
                            }
                            else if (reportType == ReportType.SeniorKeyword)
                            {
                                //从高级关键词中提取shareagent.js 
                                if (args.Length != 3 && wbViewer.CallHtmlScript("gethidcontrol") != null)
                                {
                                    //      更新控件线路
                                    wbViewer.CallHtmlScript("updatectrllr", "2");
                                    // On this path args always has four items, so the test above
                                    // depends only on the page answering gethidcontrol. When it
                                    // does, the control line is set to "2" and the request ends
                                    // without calling ReportProcess.
                                    return;
                                }
                                // Sends "2|message" to the page's updatectrllr script. It does so
                                // only when the page answers gethidcontrol, so the error text is
                                // silently dropped otherwise.
                                Action<string> invokeGetJsErrorMsg = (strErrorMsg) =>
                                {
                                    if (args.Length == 4)
                                    {
                                        if (wbViewer.CallHtmlScript("gethidcontrol") != null)
                                        {
                                            wbViewer.CallHtmlScript("updatectrllr", string.Format("{0}|{1}", "2", strErrorMsg));
                                        }
                                    }
                                };
    
                                //高级关键词页面所传过来的参数，第一个是版本号，第二个是保存shareagent.js的文件路径
                                string version = args[1];
                                // The path arrives HTML-escaped from the page and is unescaped
                                // before any file checks.
                                string filePath = (string)HtmlHelperCommon.UnescapeHtml(args[2]);
                                int _version;
                                // A version that is missing, non-numeric or literally "0" leaves
                                // _version at 0 and is reported as a failure to fetch the latest
                                // version.
                                int.TryParse(version, out _version);
                                if (_version == 0)
                                {
                                    invokeGetJsErrorMsg("获取最新版本失败");
                                    ReportProcess(e, true);
                                    return;
                                }
                                // An empty path and a path that does not exist both give the same
                                // "file does not exist" message and end through ReportProcess with
                                // true.
                                if (filePath.Length == 0)
                                {
                                    invokeGetJsErrorMsg("shareagent.js本地文件不存在，请检查");
                                    ReportProcess(e, true);
                                    return;
                                }
                                if (!File.Exists(filePath))
                                {
                                    invokeGetJsErrorMsg("shareagent.js本地文件不存在，请检查");
                                    ReportProcess(e, true);
                                    return;
                                }
                                //判断文件是否被打开
                                FileStream fs = null;
                                // Opening with FileShare.None fails whenever another handle on the
                                // file is open. In that case the exception is swallowed and fs
                                // stays null, which serves as the "in use" signal.
                                try
                                {
                                    // The stream is only a probe. Nothing is read, and it is
                                    // closed again in the finally block.
                                    fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    // Disposing does not reset the variable, so after a successful
                                    // probe fs stays non-null and the test below still tells
                                    // success apart from failure.
                                    if (fs != null)
                                        fs.Dispose();
                                }
                                if (fs == null)
                                {
                                    invokeGetJsErrorMsg("shareagent.js本地文件正在被使用，请检查");
                                    ReportProcess(e, true);
                                    return;
                                }
                                // Before the senior keyword work starts, "4" is sent to the page's
                                // control line, but only when the page answers gethidcontrol.
                                if (wbViewer.CallHtmlScript("gethidcontrol") != null)
                                {
                                    wbViewer.CallHtmlScript("updatectrllr", "4");
                                }
                                SeniorKeywordData seniorKeywordData = new SeniorKeywordData();
                                // The returned HTML is joined to the report name with '|' into
                                // sParams, which is later split on '|' to form the reply. Any '|'
                                // inside the HTML therefore adds extra reply items.
                                string strSeniorHtml = (string)SeniorKeywordToDBnExcel(seniorKeywordData, filePath, _version, worker);
                                //特殊处理
                                sParams = string.Concat(args[0], "|", strSeniorHtml);
                            }
                        }
                        else
                        {
                            // On this path args[1] is not read for the type, and args[2] always
                            // holds the "start|end"-style range that SplitDateRange parses.
                            reportType = GetReportType(args[0]);
                            DateTime startTime1, endTime1;
                            PublicClass.SplitDateRange(args[2], out startTime1, out endTime1);
                            // Each month touched by the range is listed so its last sync time can
                            // be checked separately.
                            List<DateTime> lstTime = sliceTime(startTime1, endTime1);
                            bool isSync = false;    //是否需要同步
                            foreach (DateTime dt in lstTime)
                            {
                                // A sync is needed when any month has never been synced or its
                                // last sync is at least m_nSyncLRDataIntervalMinute minutes old.
                                // For example, with an interval of 30, a month synced at 10:00 is
                                // synced again for a request at 10:30 or later. One stale month is
                                // enough to stop the scan.
                                if (!m_dicSyncLRDataTime.ContainsKey(dt) || DateTime.Now >= m_dicSyncLRDataTime[dt].AddMinutes(m_nSyncLRDataIntervalMinute))
                                {
                                    isSync = true;
                                    break;
                                }
                            }
    
                            if (isSync)
                            {
                                // The flag is raised before SyncLRData starts, so a clear made
                                // while that call runs, or right after it, is not overwritten. The
                                // loop below waits on that flag.
                                m_bIsSyncLRData = true;
                                invokeWbReportBrowser(@"数据同步中，请稍等...");
                                SyncLRData(startTime1, endTime1);
                                // Blocks this worker thread in 100 ms steps with no timeout or
                                // cancellation check. It ends only when m_bIsSyncLRData becomes
                                // false.
                                while (m_bIsSyncLRData)
                                {
                                    Thread.Sleep(100);
                                }
    
                                invokeWbReportBrowser(@"数据统计中...");
                                // After a sync, every month in the range is stamped with the
                                // current time. That includes months that were still fresh, so
                                // they all wait a full interval before the next sync.
                                foreach (DateTime dt in lstTime)
                                {
                                    if(m_dicSyncLRDataTime.ContainsKey(dt))
                                        m_dicSyncLRDataTime[dt] = DateTime.Now;
                                    else
                                        m_dicSyncLRDataTime.Add(dt, DateTime.Now);
                                }
                            }
    
                            // Each report below follows one pattern: a new data object is filled
                            // by its ToDB call for the range, then its Excel call reads that same
                            // object and returns the report HTML. The two calls must stay in that
                            // order on the same instance.
                            if (reportType == ReportType.FluxSource)
                            {
                                FluxData fluxData = new FluxData();
                                FluxBySourceToDB(fluxData, startTime1, endTime1, worker);
                                strReportHtml = (string)FluxBySourceExcel(fluxData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.FluxDomain)
                            {
                                FluxData fluxData = new FluxData();
                                FluxByDomainToDB(fluxData, startTime1, endTime1, worker);
                                strReportHtml = (string)FluxByDomainExcel(fluxData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.FluxArea)
                            {
                                FluxData fluxData = new FluxData();
                                FluxByAreaToDB(fluxData, startTime1, endTime1, worker);
                                strReportHtml = (string)FluxByAreaExcel(fluxData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.ChatSource)
                            {
                                ChatData chatData = new ChatData();
                                ChatBySourceToDB(chatData, startTime1, endTime1, worker);
                                strReportHtml = (string)ChatBySourceExcel(chatData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.ChatTalkPage)
                            {
                                ChatData chatData = new ChatData();
                                ChatByTalkInPageToDB(chatData, startTime1, endTime1, worker);
                                strReportHtml = (string)ChatByTalkInPageExcel(chatData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.ChatArea)
                            {
                                ChatData chatData = new ChatData();
                                ChatByAreaToDB(chatData, startTime1, endTime1, worker);
                                strReportHtml = (string)ChatByAreaExcel(chatData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.ChatDepartment)
                            {
                                ChatData chatData = new ChatData();
                                ChatByDepartmentToDB(chatData, startTime1, endTime1, worker);
                                strReportHtml = (string)ChatByDepartmentExcel(chatData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.OperatorQuality || reportType == ReportType.OperatorTalkEvaluate || reportType == ReportType.OperatorTalkMark)
                            {
                                // The three operator reports share one AllOperatorToDB fill and
                                // differ only in which Excel builder renders the result.
                                AllOperatorData allOperatorData = new AllOperatorData();
                                AllOperatorToDB(allOperatorData, startTime1, endTime1, worker);
                                if (reportType == ReportType.OperatorQuality)
                                {
                                    strReportHtml = (string)OperatorQualityExcel(allOperatorData, startTime1, endTime1, worker);
                                }
                                else if (reportType == ReportType.OperatorTalkEvaluate)
                                {
                                    strReportHtml = (string)OperatorTalkEvaluateExcel(allOperatorData, startTime1, endTime1, worker);
                                }
                                else
                                {
                                    strReportHtml = (string)OperatorTalkMarkExcel(allOperatorData, startTime1, endTime1, worker);
                                }
                            }
                            else if (reportType == ReportType.OperatorFirstNew)
                            {
                                // OperatorFirstNew and OperatorInNew also use AllOperatorData, but
                                // each is filled by its own ToDB call rather than AllOperatorToDB.
                                AllOperatorData allOperatorData = new AllOperatorData();
                                OperatorFirstNewToDB(allOperatorData, startTime1, endTime1, worker);
                                strReportHtml = (string)OperatorFirstNewExcel(allOperatorData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.OperatorInNew)
                            {
                                AllOperatorData allOperatorData = new AllOperatorData();
                                OperatorInRatioNewToDB(allOperatorData, startTime1, endTime1, worker);
                                strReportHtml = (string)OperatorInNewExcel(allOperatorData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.IntegratedSource)
                            {
                                ColligateData colligateData = new ColligateData();
                                ColligateBySourceToDB(colligateData, startTime1, endTime1, worker);
                                strReportHtml = (string)ColligateBySourceExcel(colligateData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.IntegratedDomain)
                            {
                                ColligateData colligateData = new ColligateData();
                                ColligateByDomainToDB(colligateData, startTime1, endTime1, worker);
                                strReportHtml = (string)ColligateByDomainExcel(colligateData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.IntegratedDepartment)
                            {
                                ColligateData colligateData = new ColligateData();
                                ColligateByDepartmentToDB(colligateData, startTime1, endTime1, worker);
                                strReportHtml = (string)ColligateByDepartmentExcel(colligateData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.IntegratedArea)
                            {
                                ColligateData colligateData = new ColligateData();
                                ColligateByAreaToDB(colligateData, startTime1, endTime1, worker);
                                strReportHtml = (string)ColligateByAreaExcel(colligateData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.KeywordAnalysis)
                            {
                                // The keyword analysis expects eight items. args[3] to args[5] are
                                // the visit, operator and search-engine filters, and args[6] and
                                // args[7] are the two minimum counts.
                                KeywordData keywordData = new KeywordData();
                                KeywordToDB(keywordData, startTime1, endTime1, worker);
    
                                //访问对话的筛选条件  
                                string visitFilter = args[3];
                                string operatorFilter = args[4];
                                string searchEngineFilter = args[5];
                                int leastNum, leastWord;
                                // A count that does not parse becomes 0 and is passed on as 0
                                // rather than rejected.
                                int.TryParse(args[6], out leastNum);
                                int.TryParse(args[7], out leastWord);
                                strReportHtml = (string)KeywordExcel(keywordData, startTime1, endTime1, visitFilter, operatorFilter, searchEngineFilter, leastNum, leastWord, worker);
                            }
                            else if (reportType == ReportType.FluxDay || reportType == ReportType.FluxTime)
                            {
                                // Day and time reports share one FluxToDB fill. The same pattern
                                // repeats for Chat, Colligate and Voice below.
                                FluxData fluxData = new FluxData();
                                FluxToDB(fluxData, startTime1, endTime1, worker);
                                if (reportType == ReportType.FluxDay)
                                {
                                    strReportHtml = (string)FluxDayExcel(fluxData, startTime1, endTime1, worker);
                                }
                                else
                                {
                                    strReportHtml = (string)FluxTimeExcel(fluxData, startTime1, endTime1, worker);
                                }
                            }
                            else if (reportType == ReportType.ChatDay || reportType == ReportType.ChatTime)
                            {
                                ChatData chatData = new ChatData();
                                ChatToDB(chatData, startTime1, endTime1, worker);
                                if (reportType == ReportType.ChatDay)
                                {
                                    strReportHtml = (string)ChatDayExcel(chatData, startTime1, endTime1, worker);
                                }
                                else
                                {
                                    strReportHtml = (string)ChatTimeExcel(chatData, startTime1, endTime1, worker);
                                }
                            }
                            else if (reportType == ReportType.IntegratedDay || reportType == ReportType.IntegratedTime)
                            {
                                ColligateData colligateData = new ColligateData();
                                ColligateToDB(colligateData, startTime1, endTime1, worker);
                                if (reportType == ReportType.IntegratedDay)
                                {
                                    strReportHtml = (string)ColligateDayExcel(colligateData, startTime1, endTime1, worker);
                                }
                                else
                                {
                                    strReportHtml = (string)ColligateTimeExcel(colligateData, startTime1, endTime1, worker);
                                }
                            }
                            else if (reportType == ReportType.VoiceDay || reportType == ReportType.VoiceTime)
                            {
                                VoiceData voiceData = new VoiceData();
                                VoiceToDB(voiceData, startTime1, endTime1, worker);
                                if (reportType == ReportType.VoiceDay)
                                {
                                    strReportHtml = (string)VoiceDayExcel(voiceData, startTime1, endTime1, worker);
                                }
                                else
                                {
                                    strReportHtml = (string)VoiceTimeExcel(voiceData, startTime1, endTime1, worker);
                                }
                            }
                            else if (reportType == ReportType.VoiceSource)
                            {
                                VoiceData voiceData = new VoiceData();
                                VoiceBySourceToDB(voiceData, startTime1, endTime1, worker);
                                strReportHtml = (string)VoiceBySourceExcel(voiceData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.VoiceDomain)
                            {
                                VoiceData voiceData = new VoiceData();
                                VoiceByDomainToDB(voiceData, startTime1, endTime1, worker);
                                strReportHtml = (string)VoiceByDomainExcel(voiceData, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityDetail)
                            {
                                // The detail report expects twelve items. args[3] to args[11]
                                // carry the detail time strings, platform, plan and group ids and
                                // names, keyword and search engine. There is no ToDB step; the
                                // data object goes straight to the Excel builder.
                                BaiduQuality baiduQuality = new BaiduQuality();
                                //url编码，避免json转换不对
                                Func<string, string> urlDecode = PublicClass.GetJsonUrlDecode;
                                // Each text filter is URL-decoded with
                                // PublicClass.GetJsonUrlDecode because the page sends it encoded.
                                string s_startTime = urlDecode(args[3]);
                                string s_endTime = urlDecode(args[4]);
                                string platform = urlDecode(args[5]);
                                int planid, groupid;
                                // Plan and group ids that fail to parse become 0.
                                int.TryParse(args[6], out planid);
                                int.TryParse(args[7], out groupid);
                                string sPlanName = urlDecode(args[8]);
                                string sGroupName = urlDecode(args[9]);
                                string keyword = urlDecode(args[10]);
                                string searchearch = urlDecode(args[11]);
    
                                strReportHtml = (string)BaiduQualityBetweenTimeExcel(baiduQuality, startTime1, endTime1, s_startTime, s_endTime, platform, groupid, planid, sPlanName, sGroupName, keyword, searchearch, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityDay)
                            {
                                BaiduQuality baiduQuality = new BaiduQuality();
                                // The Baidu quality day, account, area and operator reports follow
                                // the same fill-then-render pattern, each with its own ToDB and
                                // Excel pair.
                                BaiduQualityToDB(baiduQuality, startTime1, endTime1, worker);
                                strReportHtml = (string)BaiduQualityDayExcel(baiduQuality, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityAccount)
                            {
                                BaiduQuality baiduQuality = new BaiduQuality();
                                BaiduQualityPlanGroupToDB(baiduQuality, startTime1, endTime1, worker);
                                strReportHtml = (string)BaiduQualityPlanExcel(baiduQuality, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityArea)
                            {
                                BaiduQuality baiduQuality = new BaiduQuality();
                                BaiduQualityAreaToDB(baiduQuality, startTime1, endTime1, worker);
                                strReportHtml = (string)BaiduQualityAreaExcel(baiduQuality, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityOperatorFirst)
                            {
                                BaiduQuality baiduQuality = new BaiduQuality();
                                BaiduQualityOperatorFirstToDB(baiduQuality, startTime1, endTime1, worker);
                                strReportHtml = (string)BaiduQualityOperatorFirstExcel(baiduQuality, startTime1, endTime1, worker);
                            }
                            else if (reportType == ReportType.BaiduQualityAllOperator)
                            {
                                BaiduQuality baiduQuality = new BaiduQuality();
                                BaiduQualityAllOperatorToDB(baiduQuality, startTime1, endTime1, worker);
                                strReportHtml = (string)BaiduQualityAllOperatorExcel(baiduQuality, startTime1, endTime1, worker);
                            }
                            else if (args.Length == 6)
                            {
                                // Six items mean a single-period "SS" request: name, time type,
                                // range, then service, kind option and valid option filters. The
                                // results go into returnParams rather than strReportHtml.
                                string s_service = args[3];
                                string s_kindoption = args[4];
                                string s_validoption = args[5];
    
                                if (reportType == ReportType.FluxSS)
                                {
                                    // The time type is read again from args[1] with the same rule:
                                    // only TimeType.Date's name selects daily rows.
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        List<FluxDate> fluxDataList = FluxData.GetAndSaveFluxDay_SS(startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                        // The reply takes the form "name|timetype|json". It is
                                        // later split on '|', so the JSON arrives as the third
                                        // item.
                                        string jsonResult = PublicClass.JsonSerializer<List<FluxDate>>(fluxDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<FluxHour> fluxDataList = FluxData.GetAndSaveFluxHour_SS(startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                        string jsonResult = PublicClass.JsonSerializer<List<FluxHour>>(fluxDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                }
                                else if (reportType == ReportType.ChatSS)
                                {
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        List<ChatDate> chatDataList = ChatData.GetAndSaveChatDay_SS(startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                        string jsonResult = PublicClass.JsonSerializer<List<ChatDate>>(chatDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<ChatHour> chatDataList = ChatData.GetAndSaveChatHour_SS(startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                        string jsonResult = PublicClass.JsonSerializer<List<ChatHour>>(chatDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                }
                                else if (reportType == ReportType.ColligateSS)
                                {
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        // The Colligate statistics also take the form's _sidkind
                                        // value, which the Flux and Chat statistics do not.
                                        List<ColligateDate> colligateDataList = ColligateData.ThreadGetColligateDay(startTime1, endTime1, s_service, s_kindoption, s_validoption, _sidkind, worker);
                                        string jsonResult = PublicClass.JsonSerializer<List<ColligateDate>>(colligateDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<ColligateHour> colligateDataList = ColligateData.ThreadGetColligateHour(startTime1, endTime1, s_service, s_kindoption, s_validoption, _sidkind, worker);
                                        string jsonResult = PublicClass.JsonSerializer<List<ColligateHour>>(colligateDataList);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", jsonResult);
                                    }
                                }
                                else if (reportType == ReportType.KeywordSS)
                                {
                                    KeywordData keywordData = new KeywordData();
                                    // KeywordResultSS returns a string. The reply takes the form
                                    // "name|keywordresult|result|", whose trailing separator adds
                                    // an empty final item after the split.
                                    string result = KeywordResultSS(keywordData, startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                    returnParams = string.Concat(args[0], "|", "keywordresult", "|", result.ToString(), "|", "");
                                }
                                else if (reportType == ReportType.OperatorFirstSS)
                                {
                                    OperatorFirstData operatorFirstData = new OperatorFirstData();
                                    // The operator SS results use the same "keywordresult" reply
                                    // layout as the keyword result.
                                    string result = OperatorFirstResultSS(operatorFirstData, startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                    returnParams = string.Concat(args[0], "|", "keywordresult", "|", result.ToString(), "|", "");
                                }
                                else if (reportType == ReportType.AllOperatorSS)
                                {
                                    AllOperatorData allOperatorData = new AllOperatorData();
                                    string result = AllOperatorResultSS(allOperatorData, startTime1, endTime1, s_service, s_kindoption, s_validoption, worker);
                                    returnParams = string.Concat(args[0], "|", "keywordresult", "|", result.ToString(), "|", "");
                                }
                                else if (reportType == ReportType.SeniorKeywordSS)
                                {
    
                                }
                            }
                            else if (args.Length == 7)
                            {
                                // Seven items add a comparison range in args[3], which shifts the
                                // service and option filters to args[4] through args[6].
                                DateTime s_contraststart, s_contrastend;
                                // The comparison range is parsed the same way as the main range in
                                // args[2].
                                PublicClass.SplitDateRange(args[3], out s_contraststart, out s_contrastend);
                                string s_service = args[4];
                                string s_kindoption = args[5];
                                string s_validoption = args[6];
                                if (reportType == ReportType.FluxSS)
                                {
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        List<FluxDate> fluxDataList1 = null;            //当前周期的数据统计结果
                                        List<FluxDate> fluxDataList2 = null;            //对比周期的数据统计结果
                                        // Both periods come back through ref parameters: list 1
                                        // holds the current period and list 2 the comparison
                                        // period.
                                        FluxData.GetAndSaveFluxDay_SS(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                            , ref fluxDataList1, ref fluxDataList2, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<FluxDate>>(fluxDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<FluxDate>>(fluxDataList2);
                                        // Daily comparisons append both period start times as two
                                        // more items after the two JSON lists, giving six reply
                                        // items.
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult,
                                                                     "|", startTime1.ToString(), "|", s_contraststart.ToString());
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<FluxHour> fluxDataList1 = null;
                                        List<FluxHour> fluxDataList2 = null;
                                        FluxData.GetAndSaveFluxHour_SS(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                            , ref fluxDataList1, ref fluxDataList2, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<FluxHour>>(fluxDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<FluxHour>>(fluxDataList2);
                                        // Hourly comparisons send only the two JSON lists after
                                        // the name and time type, giving four reply items and no
                                        // start times.
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult);
                                    }
                                }
                                else if (reportType == ReportType.ChatSS)
                                {
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        List<ChatDate> chatDataList1 = null;
                                        List<ChatDate> chatDataList2 = null;
                                        ChatData.GetAndSaveChatDay_SS(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                        , ref chatDataList1, ref chatDataList2, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<ChatDate>>(chatDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<ChatDate>>(chatDataList2);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult,
                                                                     "|", startTime1.ToString(), "|", s_contraststart.ToString());
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<ChatHour> chatDataList1 = null;
                                        List<ChatHour> chatDataList2 = null;
                                        ChatData.GetAndSaveChatHour_SS(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                            , ref chatDataList1, ref chatDataList2, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<ChatHour>>(chatDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<ChatHour>>(chatDataList2);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult);
                                    }
                                }
                                else if (reportType == ReportType.ColligateSS)
                                {
                                    TimeType timeType1 = (args[1] == TimeType.Date.ToString() ? TimeType.Date : TimeType.Hour);
                                    if (timeType1 == TimeType.Date)
                                    {
                                        List<ColligateDate> colligateDataList1 = null;
                                        List<ColligateDate> colligateDataList2 = null;
                                        // The Colligate comparison uses its own Compare methods
                                        // and passes _sidkind, as the single-period Colligate
                                        // calls do.
                                        ColligateData.ThreadGetColligateCompareDay(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                                    , ref colligateDataList1, ref colligateDataList2, _sidkind, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<ColligateDate>>(colligateDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<ColligateDate>>(colligateDataList2);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult,
                                                                     "|", startTime1.ToString(), "|", s_contraststart.ToString());
                                    }
                                    else if (timeType1 == TimeType.Hour)
                                    {
                                        List<ColligateHour> colligateDataList1 = null;
                                        List<ColligateHour> colligateDataList2 = null;
                                        ColligateData.ThreadGetColligateCompareHour(startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption
                                                                                        , ref colligateDataList1, ref colligateDataList2, _sidkind, worker);
                                        string currentJsonResult = PublicClass.JsonSerializer<List<ColligateHour>>(colligateDataList1);
                                        string contractJsonResult = PublicClass.JsonSerializer<List<ColligateHour>>(colligateDataList2);
                                        returnParams = string.Concat(args[0], "|", args[1], "|", currentJsonResult, "|", contractJsonResult);
                                    }
                                }
                                else if (reportType == ReportType.OperatorFirstSS)
                                {
                                    OperatorFirstData operatorFirstData = new OperatorFirstData();
                                    string responseRate = OperatorFirstResultCompareSS(operatorFirstData, startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption, worker);
                                    // Compare replies carry both raw range strings, then
                                    // "keywordresult" and the rate:
                                    // "name|range|contrast|keywordresult|rate|".
                                    returnParams = string.Concat(args[0], "|", args[2], "|", args[3], "|keywordresult|", responseRate.ToString(), "|");
                                }
                                else if (reportType == ReportType.AllOperatorSS)
                                {
                                    AllOperatorData allOperatorData = new AllOperatorData();
                                    string responseRate = AllOperatorResultCompareSS(allOperatorData, startTime1, endTime1, s_contraststart, s_contrastend, s_service, s_kindoption, s_validoption, worker);
                                    returnParams = string.Concat(args[0], "|", args[2], "|", args[3], "|keywordresult|", responseRate.ToString(), "|");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure in report building ends up here and is only logged. Execution then
                // continues to the cancellation check and the normal reply.
                MsgHelper.OutDebugString(string.Concat("frmPriteTra.wbReportBrowser_DocumentCompleted 报表下载时遇到错误：", exp.ToString()));
            }
            //判断整个excel导出过程是否被cancel掉了，若被cancel掉了则直接return,不再执行后续代码
            if (worker.CancellationPending)
            {
                // A cancelled worker reports with the flag true and returns, so the HTML, buffer
                // and reply built above are dropped.
                ReportProcess(e, true);
                return;
            }
    
            // The arguments are read again from e here because the args variable belongs to the
            // inner try block's scope.
            string[] reportArgs = (string[])e.Argument;
            ReportType reportingType = GetReportType(reportArgs[0]);
    
            string[] returnParamArr;
            if (reportingType == ReportType.SeniorKeyword)
            {
                // For senior keyword, the reply is "name|html" split on the '|' character.
                returnParamArr = sParams.Split("|"[0]);
            }
            else
            {
                if (reportingType == ReportType.SeniorKeywordSS || reportingType == ReportType.KeywordSS || reportingType == ReportType.OperatorFirstSS
                    || reportingType == ReportType.AllOperatorSS || reportingType == ReportType.ChatSS || reportingType == ReportType.ColligateSS || reportingType == ReportType.FluxSS)
                {
                    // The SS types reply with returnParams split on '|'. SeniorKeywordSS never
                    // sets returnParams, so it yields a single empty item.
                    returnParamArr = returnParams.Split("|"[0]);
                }
                else
                {
                    // Every other report replies with the request arguments unchanged, and its
                    // output travels in the Tuple's HTML string or byte buffer.
                    returnParamArr = reportArgs;
                }
            }
    
            //带上仅导出excel的标志
            Tuple<string[], string, byte[]> reportResult = new Tuple<string[], string, byte[]>(returnParamArr, strReportHtml, buffer);
            // The Tuple holds the reply items, the report HTML (empty when none was built) and the
            // Excel buffer (null unless exported).
            ReportProcess(e, reportResult);
        }
        catch (Exception exp)
        {
            // This catch also covers a failed cast of e.Argument, a null worker and exceptions
            // from ReportProcess. It only logs them, so no reply is sent in those cases.
            MsgHelper.OutDebugString(string.Concat("frmPriteTra.wbReportBrowser_DocumentCompleted 报表下载时遇到错误：", exp.ToString()));
        }
        }
    }
}
