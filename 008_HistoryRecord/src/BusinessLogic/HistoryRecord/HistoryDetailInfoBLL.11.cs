/*
 * Builds the data model for a detail-information HTML page from a list of record ids. For each id
 * it queries the visitor view. For each visitor row it reloads that id's track entries, builds a
 * VisitorInfo, updates counters and min/max statistics shared across all ids, and appends
 * timestamped TrackData. It then loads the chat records matching the same condition into one
 * ChatRecordForHtml per id. When the loop ends, the counters are copied into a HtmlModelForSystem
 * and returned with the visitor, track and chat lists. An exception inside the loop is logged and
 * stops later ids, but the partly filled model is still returned.
 */
using NPOI.SS.Formula.PTG;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Web;
using Dapper;
using static HistoryRecord.Common.CommonEnum;
using HistoryRecord.Common;
using System.Threading.Tasks;
using HistoryRecord.Services.ServicesInterfaces;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons.PLocation;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Model.SqliteModel.Chart;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        /// <summary>
        /// Each id in idList is processed in order. cannView decides whether qualifying track
        /// entries raise accessTimes and are added to infoModel.AccessInfoList. An empty idList
        /// returns zero counters and empty lists.
        /// </summary>
        public async Task<DetailedInformationDataListForHtml> GetSessionInfoAndChatRecordForInfoHtml(List<int> idList, bool cannView)
        {
            DetailedInformationDataListForHtml detailedInformationDataListForHtml = new DetailedInformationDataListForHtml();
            List<TrackInfo> trackInfoList = new List<TrackInfo>();
            int startkind = 0;
            var infoModel = new HtmlModelForSystem();
            var visitorInfoList = new List<VisitorInfo>();
            var trackDataList = new List<TrackData>();
            var chartModel = new List<ChatRecordForHtml>();
            infoModel.AccessSourceList = new List<string>();
            // Divisor for averWord. It starts at 3 and only grows, by one per qualifying track
            // entry when cannView is true.
            int accessTimes = 3;
            // Each orderN counter is copied into a matching infoModel field at the end, for
            // example order1 to pointTimes and order17 to askTimes. They accumulate across every
            // id and every visitor row.
            int order1 = 0;
            int order2 = 0;
            int order3 = 0;
            int order4 = 0;
            int order5 = 0;
            int order6 = 0;
            int order7 = 0;
            int order8 = 0;
            int order9 = 0;
            int sessionWordsTotal = 0;
            int sessionWordsMax = 0;
            // For both minimums, 0 means not yet seeded, so the next value replaces it. For word
            // counts 4, 0, 2 the minimum goes 4, then min(4,0)=0, then 2, because the zero
            // reseeds.
            int sessionWordsMin = 0;
            int order13 = 0;
            int order14 = 0;
            int order15 = 0;
            int sessionCount = 0;
            int order17 = 0;
            int sessionCpvMax = 0;
            int sessionCpvMin = 0;
            try
            {
                foreach (int id in idList)
                {
                    ChatRecordForHtml chatRecordForHtml = new ChatRecordForHtml();
                    // The same condition feeds the visitor query here and the chat record query
                    // after the row loop.
                    var sqlForSearchVisitor = BuildSearchVisitorCondition(id);
                    var searchVisitorSql = "SELECT * from v_visitors where " + sqlForSearchVisitor;
                    var resultModel = await ((IDal)_iDal).GetList<V_visitors>(CommonEnum.SWTDBType.历史记录, searchVisitorSql, new DynamicParameters());
                    // Every visitor row reloads the same id's track list, so those entries are
                    // counted and appended to trackDataList once per row.
                    foreach (var row in resultModel)
                    {
                        // Ordering by stime matters: the track loop below treats the previous
                        // entry's time as the start of the next one.
                        var getTrackInfoSql = "SELECT * from trackinfo where trackid = '" + id.ToString() + "' order by stime";
                        trackInfoList = await ((IDal)_iDal).GetList<TrackInfo>(CommonEnum.SWTDBType.历史记录, getTrackInfoSql, new DynamicParameters());
                        try
                        {
                            var visitorInfo = new VisitorInfo();
                            // PresenceTime is the sort key for the final newest-first ordering of
                            // visitorInfoList.
                            visitorInfo.PresenceTime = Convert.ToDateTime(row.stime).ToString("yyyy-MM-dd HH:mm:ss");
                            visitorInfo.SeesonId = row.sessionid;
                            var chatkind = Convert.ToInt32(row.chatkind);
                            var time = row.stime.ToString();
                            try
                            {
                                CultureInfo culInfo = new CultureInfo("zh-CN");
                                time = culInfo.DateTimeFormat.ToString();
                                culInfo = null;
                            }
                            catch (Exception ex)
                            {
                                // A failure to create the culture is only logged, and the row
                                // keeps being processed.
                                LogService.Write(ex.ToString());
                            }

                            if (string.IsNullOrEmpty(row.firstvisit) == false)
                                visitorInfo.FirstAccessTime = row.firstvisit;
                            string firstUrl = "";
                            string firstReferrer = "";
                            // referrer holds JSON for PLocation_json_input. firstUrl joins
                            // firstsite, lasturl, lasturl_title, currsite, curr_title and the raw
                            // JSON with commas, and firstReferrer takes lasturl. Malformed JSON
                            // throws here, and the rethrow below hands the error to the outer
                            // catch, which ends the whole id loop.
                            if (string.IsNullOrEmpty(row.referrer) == false)
                            {
                                var serializer = new Newtonsoft.Json.JsonSerializer();
                                string stro = row.referrer.ToString();
                                PLocation_json_input root = (PLocation_json_input)serializer.Deserialize(new StringReader(row.referrer), typeof(PLocation_json_input));
                                if (root != null)
                                {
                                    firstUrl = root.firstsite + "," + root.lasturl + "," + root.lasturl_title + "," + root.currsite + "," + root.curr_title + "," + stro;
                                    firstReferrer = root.lasturl;
                                }
                                stro = null;
                                root = null;
                            }
                            // visitorInfo is passed by ref, so the call can fill more fields of it
                            // in place before the kinds below are applied.
                            GetSessionInfoForInfoHtml(row, firstUrl, firstReferrer, ref visitorInfo);

                            var ldkind = Convert.ToInt32(row.startkind);
                            var ldkind2 = Convert.ToInt32(row.endkind);
                            var cpv = row.cpv.ToString();
                            //添加其他访客信息
                            visitorInfo.SearchEngine = row.searchengines;
                            // Each kind is copied only when positive, so zero or negative values
                            // leave the VisitorInfo defaults in place.
                            if (chatkind > 0) visitorInfo.Language = Convert.ToInt32(chatkind);
                            if (ldkind > 0) visitorInfo.Intimacy = Convert.ToInt32(ldkind);
                            if (ldkind2 > 0) visitorInfo.AccessType = Convert.ToInt32(ldkind2);
                            if (string.IsNullOrEmpty(row.answertime) == false) visitorInfo.AnswerTime = row.answertime;
                            // VisitTime is derived from cpv, the cppage text and
                            // sessionpagecounted, and only when cpv's string is non-empty.
                            if (string.IsNullOrEmpty(cpv) == false) visitorInfo.VisitTime = DataForHtmlForInfoCommon.GetSearchData(cpv, row.cppage.ToString(), row.sessionpagecounted);
                            if (string.IsNullOrEmpty(row.Local150Time) == false) visitorInfo.Local150Time = row.Local150Time;
                            if (string.IsNullOrEmpty(row.Local151Time) == false) visitorInfo.Local150Time = row.Local151Time;
                            if (string.IsNullOrEmpty(row.Local100Time) == false)
                            {
                                var Local100Time = row.Local100Time;
                                if (string.IsNullOrEmpty(Local100Time) == false) Local100Time = DataForHtmlForInfoCommon.GetSearchData(Local100Time, row.cppage.ToString(), row.sessionpagecounted);
                                visitorInfo.Local100Time = Local100Time;
                            }
                            if (string.IsNullOrEmpty(row.Local102Time) == false) visitorInfo.Local102Time = row.Local102Time;
                            if (string.IsNullOrEmpty(row.Local107Time) == false) visitorInfo.Local107Time = row.Local107Time;
                            visitorInfoList.Add(visitorInfo);
                            visitorInfo = null;

                            time = null;
                            firstUrl = null;
                            cpv = null;
                            firstReferrer = null;
                        }
                        catch (Exception)
                        {
                            // Rethrown unchanged, so the outer catch logs it and no further ids
                            // are processed.
                            throw;
                        }

                        int count = 0;
                        try
                        {
                            string msg = string.Empty;
                            // Classifies each track entry. Msg "1" with RecordType "1" gives
                            // startkind 1, and the entry is added to AccessInfoList when cannView
                            // is true. A non-empty RecordType with any other Msg gives 2, and
                            // anything else gives 0. For example, Msg "1" with RecordType "2"
                            // fails both tests and counts as 0.
                            foreach (var trackinfo in trackInfoList)
                            {
                                // order17 counts every track entry regardless of kind. It becomes
                                // askTimes and the numerator of averChatRecordCount.
                                order17++;
                                // Whitespace-only or null messages are normalised to an empty
                                // string, so they can never match "1".
                                if (string.IsNullOrWhiteSpace(trackinfo.Msg))
                                    msg = "";
                                else
                                    msg = trackinfo.Msg;
                                var recordType = trackinfo.RecordType;
                                if (!string.IsNullOrEmpty(msg) && msg == "1" && !string.IsNullOrEmpty(recordType) && recordType == "1")
                                {
                                    if (!string.IsNullOrEmpty(recordType))
                                    {
                                        startkind = 1;
                                        if (cannView)
                                        {
                                            accessTimes++;
                                            infoModel.AccessInfoList.Add(trackinfo);
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(recordType) && msg != "1")
                                {
                                    startkind = 2;
                                    if (cannView)
                                    {
                                        accessTimes++;
                                    }
                                }
                                else
                                {
                                    startkind = 0;
                                }

                                if (startkind == 0)
                                {
                                    order1++;
                                }
                                else if (startkind == 1)
                                {
                                    order2++;
                                }
                                else if (startkind == 2)
                                {
                                    order3++;
                                }
                                recordType = null;
                            }

                            // These are nullable values read through .Value, so a null kind throws
                            // InvalidOperationException and the outer catch stops processing.
                            var sKind = row.startkind.Value;
                            var cKind = row.chatkind.Value;
                            var eKind = row.endkind.Value;

                            sessionCount++;
                            // cpv gives the per-row score that feeds maxScore and minScore, with
                            // the same zero-seeding rule as the word minimum.
                            count = Convert.ToInt32(row.cpv);
                            sessionCpvMax = Math.Max(sessionCpvMax, count);
                            if (sessionCpvMin == 0) sessionCpvMin = count;
                            else sessionCpvMin = Math.Min(sessionCpvMin, count);

                            // A start kind of 2 counts toward accRevisitAccess, an end kind of 1
                            // toward accFallAccess, and a start kind of 1 toward accSucTimes.
                            if (sKind == 2)
                            {
                                order14++;
                            }

                            if (eKind == 1)
                            {
                                order15++;
                            }

                            if (sKind == 1)
                            {
                                order9++;
                            }

                            // A chat kind of 1 counts in order5. Kinds 5 to 7 are reclassified by
                            // GetOperatorInfo using both word counts, and a result of 5, 6 or 7
                            // raises order6, order7 or order8, while any other result counts
                            // nowhere. Every other chat kind, including 0, 2 to 4 and above 7,
                            // counts in order4.
                            if (cKind == 1)
                            {
                                order5++;
                            }
                            else if (cKind >= 5 && cKind <= 7)
                            {
                                var chatWordsCount = Convert.ToInt32(row.wordscount);//文字数（聊天内容）
                                var chatOWordsCount = Convert.ToInt32(row.owordscount);//文字数（聊天内容）
                                int chatK = DataForHtmlForInfoCommon.GetOperatorInfo(cKind, chatWordsCount, chatOWordsCount);
                                if (chatK == 5)
                                {
                                    order6++;
                                }
                                else if (chatK == 6)
                                {
                                    order7++;
                                }
                                else if (chatK == 7)
                                {
                                    order8++;
                                }
                            }
                            else
                            {
                                order4++;
                            }
                            // count is reused here for the visitor word count, which drives the
                            // total, max and min words. order13 counts rows with at least one
                            // word.
                            count = Convert.ToInt32(row.wordscount);//文字数（聊天内容）
                            sessionWordsTotal += count;
                            sessionWordsMax = Math.Max(sessionWordsMax, count);
                            if (sessionWordsMin == 0) sessionWordsMin = count;
                            else sessionWordsMin = Math.Min(sessionWordsMin, count);
                            if (count > 0)
                            {
                                order13++;
                            }
                            msg = null;
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        try
                        {
                            TrackData trackData = new TrackData();
                            string trackLists = null;
                            StringBuilder stringBuilder = new StringBuilder();
                            var visitBeginTime = DateTime.MinValue;
                            // Each entry becomes a TrackData built from its own start time and the
                            // previous entry's time. The first entry gets DateTime.MinValue as the
                            // previous time.
                            foreach (var trackModel in trackInfoList)
                            {
                                if (!string.IsNullOrEmpty(trackModel.Msg))
                                {
                                    trackLists = trackModel.Msg;
                                }
                                var trackTime = Convert.ToDateTime(trackModel.startTime);
                                var content = trackModel.Msg == null ? "" : trackModel.Msg;
                                trackData = GetTrackDataForHtml(trackModel, trackTime, visitBeginTime);

                                trackDataList.Add(trackData);
                                visitBeginTime = trackTime;
                                content = null;
                            }

                            // Entries without StayTime fall back to machineTime. The whole
                            // accumulated list, including earlier ids, is then re-sorted
                            // ascending, with any still-null StayTime treated as DateTime.MinValue
                            // so it sorts first.
                            trackDataList = trackDataList.Select(l =>
                            {
                                if (l.StayTime == null)
                                {
                                    l.StayTime = l.machineTime;
                                }

                                return l;
                            }).ToList();
                            trackDataList = trackDataList.OrderBy(l => l.StayTime == null ? DateTime.MinValue : Convert.ToDateTime(l.StayTime)).ToList();
                            trackData = null;
                            trackLists = null;
                            stringBuilder = null;
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        getTrackInfoSql = null;
                    }

                    // Chat records are queried once per id even when the visitor query returned no
                    // rows. They are ordered by ctime, so the first record fixes startTime.
                    var getChatRecordSql = "SELECT * from chatrecord where " + sqlForSearchVisitor + " order by ctime";
                    var chatRecordList = await ((IDal)_iDal).GetList<ChatRecord>(CommonEnum.SWTDBType.历史记录, getChatRecordSql, new DynamicParameters());
                    var startTime = DateTime.MinValue;
                    string lastRid = string.Empty;
                    string visitorName = string.Empty;
                    int recordCount = 0;
                    string operatorList = ",";
                    bool hasAttachment = false;
                    string imageUrl = string.Empty;
                    string fileUrl = string.Empty;
                    try
                    {
                        foreach (var chatRecord in chatRecordList)
                        {
                            // startTime is taken before the empty-message check, so a record with
                            // no Msg can still set it.
                            if (startTime == DateTime.MinValue)
                            {
                                startTime = chatRecord.StartTime;
                            }
                            // Records with an empty Msg contribute nothing else: no operator, no
                            // count and no content entry.
                            if (string.IsNullOrEmpty(chatRecord.Msg))
                            {
                                continue;
                            }
                            imageUrl = chatRecord.ImageUrl == null ? "" : chatRecord.ImageUrl;
                            fileUrl = chatRecord.FileUrl == null ? "" : chatRecord.FileUrl;
                            hasAttachment = !string.IsNullOrEmpty(imageUrl) || !string.IsNullOrEmpty(fileUrl);
                            visitorName = chatRecord.VisitorName;
                            // VisitorName and ChatTime keep the values from the first record that
                            // has a message.
                            if (string.IsNullOrEmpty(chatRecordForHtml.VisitorName))
                            {
                                chatRecordForHtml.VisitorName = visitorName;
                            }
                            if (string.IsNullOrEmpty(chatRecordForHtml.ChatTime))
                            {
                                chatRecordForHtml.ChatTime = chatRecord.MsgTime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            lastRid = chatRecord.Rid.ToString();
                            // operatorList starts and ends with a comma, so searching for ",name,"
                            // matches whole names only. ",A,B," contains ",B," but not ",Bo,".
                            operatorList = operatorList + chatRecord.OperatorName.Trim() + ",";
                            recordCount++;

                            var msgType = chatRecord.MsgType.ToString();
                            var operatorName = HttpUtility.HtmlDecode(chatRecord.OperatorName.Trim());
                            var content = chatRecord.Msg.ToString();
                            // Content that contains an img tag keeps its HTML encoding. All other
                            // content is HTML-decoded for display.
                            if (!content.Contains("<img"))
                            {
                                content = HttpUtility.HtmlDecode(content);
                            }
                            var url = chatRecord.Url;
                            // A non-null Url is rewritten through GetSearchData with the message
                            // time and Rid.
                            if (chatRecord.Url != null)
                            {
                                url = chatRecord.Url.ToString();
                                url = DataForHtmlForInfoCommon.GetSearchData(url, chatRecord.MsgTime.ToString(), chatRecord.Rid);
                            }
                            var chatRecordContent = new ChatRecordContent();
                            chatRecordContent.Sender = chatRecord.Sender;
                            chatRecordContent.MsgType = Convert.ToInt32(msgType);
                            chatRecordContent.Content = content;
                            chatRecordContent.OperatorName = operatorName;
                            chatRecordContent.Url = url;
                            chatRecordContent.HasAttachment = hasAttachment;
                            chatRecordForHtml.ChatRecordList.Add(chatRecordContent);
                            msgType = null;
                            operatorName = null;
                            content = null;
                            url = null;
                            chatRecordContent = null;
                        }
                        // With no chat records, startTime stays DateTime.MinValue and is formatted
                        // as "0001-01-01 00:00".
                        chatRecordForHtml.startTime = startTime.ToString("yyyy-MM-dd HH:mm");
                        chartModel.Add(chatRecordForHtml);
                        // cbackground is set to 2 only when at least one message was kept,
                        // VisitorFrom is non-empty, and its location path is not among the
                        // operator names. The comparison ignores case.
                        if (recordCount > 0)
                        {
                            if (!string.IsNullOrEmpty(VisitorIndex.VisitorFrom) &&
                                operatorList.IndexOf("," + VisitorIndex.GetLocationPath(VisitorIndex.VisitorFrom) + ",", StringComparison.OrdinalIgnoreCase) == -1)
                                chatRecordForHtml.cbackground = 2;
                        }
                        // The shared chat list is re-sorted newest first after every id. A null
                        // startTime is treated as 1900-01-01.
                        chartModel = chartModel.OrderByDescending(l => Convert.ToDateTime(l.startTime == null ? "1900-01-01 00:00:00" : l.startTime)).ToList();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    chatRecordForHtml = null;
                    sqlForSearchVisitor = null;
                    searchVisitorSql = null;
                    resultModel = null;
                    getChatRecordSql = null;
                    chatRecordList = null;
                    lastRid = null;
                    visitorName = null;
                    operatorList = null;
                    imageUrl = null;
                    fileUrl = null;
                }
            }
            catch (Exception e)
            {
                // The error is logged with the method name as prefix, and execution falls through
                // to build the result from whatever was collected.
                LogService.Write("GetSessionInfoAndChatRecordForInfoHtml" + e.ToString());
            }

            //顾客信息
            visitorInfoList = visitorInfoList.OrderByDescending(l => Convert.ToDateTime(l.PresenceTime == null ? "1900-01-01 00:00:00" : l.PresenceTime)).ToList();

            infoModel.pointTimes = order1;
            infoModel.accPepTimes = order2;
            infoModel.accRobotPep = order3;
            infoModel.accRobotOther = order4;
            infoModel.accWaitPep = order5;
            infoModel.accWaitPepXz = order6;
            infoModel.accWaitPepMh = order7;
            infoModel.accWaitRobot = order8;
            infoModel.accSucTimes = order9;
            infoModel.totalWord = sessionWordsTotal;
            // The division is integer division done before the conversion to double, so 10 words
            // over accessTimes 4 gives 2. The result is then parsed back to int.
            infoModel.averWord = int.Parse(ChangeNaNOrInfinityToZero(Convert.ToDouble(accessTimes == 0 ? 0 : sessionWordsTotal / accessTimes)).ToString());
            infoModel.maxWord = sessionWordsMax;
            infoModel.minWord = sessionWordsMin;
            infoModel.OneWordTotla = order13;
            infoModel.accRevisitAccess = order14;
            infoModel.accFallAccess = order15;
            infoModel.sessionTalkTimes = sessionCount;
            infoModel.askTimes = order17;
            // This average is also integer division: 7 track entries over 2 sessions gives 3, and
            // zero sessions gives 0.
            infoModel.averChatRecordCount = int.Parse(ChangeNaNOrInfinityToZero(Convert.ToDouble(sessionCount == 0 ? 0 : order17 / sessionCount)).ToString());
            infoModel.maxScore = sessionCpvMax;
            infoModel.minScore = sessionCpvMin;

            // The four parts are attached here, including after an error, so callers get partial
            // data rather than an exception.
            detailedInformationDataListForHtml.InfoModel = infoModel;
            detailedInformationDataListForHtml.VisitorInfoList = visitorInfoList;
            detailedInformationDataListForHtml.trackDataList = trackDataList;
            detailedInformationDataListForHtml.ChartModel = chartModel;
            return detailedInformationDataListForHtml;
        }
    }
}
