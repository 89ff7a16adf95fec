/*
 * Turns a flat list of AllOperator session records into per-operator report rows, plus one text
 * export that writes each record as its own line. GetAllOperatorOne and GetAllOperatorQuality only
 * forward to the private GetOperatorInSummary and GetOperatorQuality. GetAllFirstRes and
 * GetAllOperatorMy do their own aggregation, and GetAllOperatorDetail writes the raw records
 * without grouping them. Records are grouped by operatorname: the quality report uses dictionaries
 * keyed by that name, and the other reports search their result list in a straight line. No state
 * survives between calls, because each method builds new collections from the list it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CymeRia.Code.ReportModel;
using CymeRia.Code.ReportFile;
using CymeRia.Code.ReportData.ExportDataModel;
using System.Timers;
using CymeRia.Code.ConfigFile;

namespace CymeRia.Code.ReportData
{
    /// <summary>
    ///全坐席数据统计
    /// </summary>
    public partial class AllOperatorData
    {
        /// <summary>
        /// 客服工作量
        /// </summary>
        public class OperatorIn
        {
            /// <summary>
            /// 客服姓名
            /// </summary>
            public string oname { set; get; }
            /// <summary>
            /// 客服会话数
            /// </summary>
            public int talkcount { set; get; }
            /// <summary>
            /// 对话中消息条数
            /// </summary>
            public int hcount { set; get; }
            /// <summary>
            /// 传输图片条数
            /// </summary>
            public int pcount { set; get; }
            /// <summary>
            /// 传输文件条数
            /// </summary>
            public int jcount { set; get; }
            /// <summary>
            /// 邀请数
            /// </summary>
            public int invitecount { set; get; }
            /// <summary>
            /// 接受
            /// </summary>
            public int acceptcount { set; get; }
            /// <summary>
            /// 拒绝
            /// </summary>
            public int refusecount { set; get; }
            /// <summary>
            /// 请求数量
            /// </summary>
            public int requestcount { set; get; }
        }
        /// <summary>
        /// 客服质检
        /// </summary>
        public class OperatorQuality
        {
            /// <summary>
            /// 客服姓名
            /// </summary>
            public string oname { set; get; }
            /// <summary>
            /// 会话数
            /// </summary>
            public int talkcount { set; get; }
            /// <summary>
            /// 交谈时长
            /// </summary>
            public int talktime { set; get; }
            /// <summary>
            /// 平均会话时长
            /// </summary>
            public int conversationtimeavg { set; get; }
            /// <summary>
            /// 平均响应时长
            /// </summary>
            public int responsetimeavg { set; get; }
            /// <summary>
            /// 首次平均时长
            /// </summary>
            public int FirstResponseTimeAVG { set; get; }
        }
        /// <summary>
        /// 全维服务统计
        /// </summary>
        public class OperatorTalkMark
        {
            /// <summary>
            /// 客服姓名
            /// </summary>
            public string oname { set; get; }
            /// <summary>
            /// 会话数
            /// </summary>
            public int talkcount { set; get; }
            /// <summary>
            /// 访客数
            /// </summary>
            public int visitorcount { set; get; }
            /// <summary>
            /// 图片数
            /// </summary>
            public int pcount { set; get; }
            /// <summary>
            /// 消息数
            /// </summary>
            public int hcount { set; get; }
            /// <summary>
            /// 文件数
            /// </summary>
            public int jcount { set; get; }
            /// <summary>
            /// 访客不满意数
            /// </summary>
            public int fknocount { set; get; }
            /// <summary>
            /// 客服不满意数
            /// </summary>
            public int kfnocount { set; get; }
            /// <summary>
            /// 客服未接受数
            /// </summary>
            public int kfnotaccepted { set; get; }
        }
        /// <summary>
        /// 初次响应
        /// </summary>
        public class OperatorFirst
        {
            /// <summary>
            /// 客服姓名
            /// </summary>
            public string oname { set; get; }
            /// <summary>
            /// 会话数
            /// </summary>
            public int talkcount { set; get; }
            /// <summary>
            /// 图片数
            /// </summary>
            public int pcount { set; get; }
            /// <summary>
            /// 消息数
            /// </summary>
            public int hcount { set; get; }
            /// <summary>
            /// 文件数
            /// </summary>
            public int jcount { set; get; }
            /// <summary>
            /// 邀请数
            /// </summary>
            public int invitecount { set; get; }
            /// <summary>
            /// 确定接待数
            /// </summary>
            public int acceptcount { set; get; }
            /// <summary>
            /// 拒绝接待数
            /// </summary>
            public int refusecount { set; get; }
            /// <summary>
            /// 请求数
            /// </summary>
            public int requestcount { set; get; }
        }
        /// <summary>
        /// 质检
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        private List<OperatorQuality> GetOperatorQuality(List<AllOperator> listAll)
        {
            // Each dictionary below is keyed by operatorname and holds a running total across all
            // records. Averages are taken only in the final loop, after every record has been
            // added.
            List<OperatorQuality> OperatorList = new List<OperatorQuality>();
            Dictionary<string, int> dicTalkCount = new Dictionary<string, int>();
            Dictionary<string, int> dicTalkTime = new Dictionary<string, int>();
            Dictionary<string, int> dicConverationTimeAVG = new Dictionary<string, int>();
            Dictionary<string, int> dicFirstTime = new Dictionary<string, int>();
            Dictionary<string, int> dicResponseTime = new Dictionary<string, int>();
            foreach (AllOperator allOperator in listAll)
            {
                string item = allOperator.operatorname;
                // first_time is added only when the record's type is 0 or 1 and its first message
                // has IsAgent above 0. Both branches do the same thing, so the type decides only
                // whether the record counts, not how. A name with no qualifying record gets no
                // entry here, and the final loop treats that as 0.
                if (dicFirstTime.ContainsKey(item))
                {
                    if (allOperator.type == 1 && 0 < allOperator.Messages.Count && 0 < allOperator.Messages[0].IsAgent)
                    {
                        dicFirstTime[item] = allOperator.first_time + dicFirstTime[item];
                    }
                    else if (allOperator.type == 0 && 0 < allOperator.Messages.Count && 0 < allOperator.Messages[0].IsAgent)
                    {
                        dicFirstTime[item] = allOperator.first_time + dicFirstTime[item];
                    }
                }
                else
                {
                    if (0 == allOperator.type && 0 < allOperator.Messages.Count && 0 < allOperator.Messages[0].IsAgent)
                    {
                        dicFirstTime.Add(item, allOperator.first_time);
                    }
                    else if (1 == allOperator.type && 0 < allOperator.Messages.Count && 0 < allOperator.Messages[0].IsAgent)
                    {
                        dicFirstTime.Add(item, allOperator.first_time);
                    }
                }
                // Only records of type 0 or 1 are counted, so a name seen only with other types
                // never reaches dicTalkCount and is left out of the result. The talk-time and
                // conversation totals use the same type filter, so every key here also has entries
                // in those two dictionaries when the final loop reads them.
                if (dicTalkCount.ContainsKey(item))
                {
                    if (0 == allOperator.type)
                    {
                        dicTalkCount[item] = dicTalkCount[item] + 1;
                    }
                    else if (1 == allOperator.type)
                    {
                        dicTalkCount[item] = dicTalkCount[item] + 1;
                    }
                }
                else
                {
                    if (0 == allOperator.type)
                    {
                        dicTalkCount.Add(item, 1);
                    }
                    else if (1 == allOperator.type)
                    {
                        dicTalkCount.Add(item, 1);
                    }
                }
                // Talk time in whole seconds is measured differently by type: endtime minus
                // begintime for type 0, and kdate minus initdate for type 1. A negative span
                // counts as 0. For example, begintime 10:00:00 and endtime 10:05:30 adds 330.
                if (dicTalkTime.ContainsKey(item))
                {
                    if (0 == allOperator.type)
                    {
                        dicTalkTime[item] += ((allOperator.endtime - allOperator.begintime).TotalSeconds < 0 ? 0 : (int)(allOperator.endtime - allOperator.begintime).TotalSeconds);
                    }
                    else if (1 == allOperator.type)
                    {
                        dicTalkTime[item] += ((allOperator.kdate - allOperator.initdate).TotalSeconds < 0 ? 0 : (int)(allOperator.kdate - allOperator.initdate).TotalSeconds);
                    }
                }
                else
                {
                    // The first record for a name sets the total directly, using the same clamped
                    // spans as the update branch above.
                    if (0 == allOperator.type)
                    {
                        dicTalkTime[item] = (int)(allOperator.endtime - allOperator.begintime).TotalSeconds < 0 ? 0 : (int)(allOperator.endtime - allOperator.begintime).TotalSeconds;
                    }
                    else if (1 == allOperator.type)
                    {
                        dicTalkTime[item] = (int)(allOperator.kdate - allOperator.initdate).TotalSeconds < 0 ? 0 : (int)(allOperator.kdate - allOperator.initdate).TotalSeconds;
                    }
                }
                // For type 0, the conversation span is starttime minus endtime, clamped at 0 and
                // summed per name. For example, starttime 10:10:00 and endtime 10:05:00 adds 300
                // seconds, while a reversed order adds nothing.
                if (0 == allOperator.type)
                {
                    TimeSpan timespanTwo = allOperator.starttime - allOperator.endtime;
                    if (dicConverationTimeAVG.ContainsKey(item))
                    {
                        dicConverationTimeAVG[item] += ((timespanTwo.TotalSeconds < 0 ? 0 : (int)timespanTwo.TotalSeconds));
                    }
                    else
                    {
                        dicConverationTimeAVG[item] = (timespanTwo.TotalSeconds < 0 ? 0 : (int)timespanTwo.TotalSeconds);
                    }
                    // This adds to the response total for a name that already has one. If the
                    // first two messages are agent then non-agent, only Messages[0].Second is
                    // added and the rest of the list is not scanned. Otherwise, with at least two
                    // messages, it adds the Second of every agent message that directly follows a
                    // non-agent message. For example, IsAgent values 0,1,0,1 with Seconds 4 and 7
                    // on the agent messages add 11. With fewer than two messages, the total is
                    // unchanged.
                    if (dicResponseTime.ContainsKey(item))
                    {
                        if (1 < allOperator.Messages.Count && 1 == allOperator.Messages[0].IsAgent && 0 == allOperator.Messages[1].IsAgent)
                        {
                            dicResponseTime[item] += allOperator.Messages[0].Second;
                        }

                        else if (1 < allOperator.Messages.Count)
                        {
                            for (int i = 1; i < allOperator.Messages.Count; i++)
                            {
                                if (1 == allOperator.Messages[i].IsAgent && 0 == allOperator.Messages[i - 1].IsAgent)
                                {
                                    dicResponseTime[item] += allOperator.Messages[i].Second;
                                }
                            }
                        }
                    }
                    else
                    {
                        // This is the first record for the name, so the entry has to be created.
                        // The loop creates the entry on its first matching pair through the
                        // ContainsKey check. If no pair matches, no entry is created, and the
                        // final loop maps the missing key to 0. A record with one or no messages
                        // stores 0 explicitly.
                        if (1 < allOperator.Messages.Count && 1 == allOperator.Messages[0].IsAgent && 0 == allOperator.Messages[1].IsAgent)
                        {
                            dicResponseTime.Add(item, allOperator.Messages[0].Second);
                        }
                        else if (1 < allOperator.Messages.Count)
                        {
                            for (int i = 1; i < allOperator.Messages.Count; i++)
                            {
                                if (1 == allOperator.Messages[i].IsAgent && 0 == allOperator.Messages[i - 1].IsAgent)
                                {
                                    dicResponseTime[item] = (dicResponseTime.ContainsKey(item) ? dicResponseTime[item] : 0) + allOperator.Messages[i].Second;
                                }
                            }
                        }
                        else
                        {
                            dicResponseTime.Add(item, 0);
                        }
                    }
                }
                else if (1 == allOperator.type)
                {
                    // Type 1 follows the same response-time rules as type 0. The only difference
                    // is the conversation span, which here is starttime minus kdate, again clamped
                    // at 0.
                    TimeSpan timespanTwo = allOperator.starttime - allOperator.kdate;
                    if (dicConverationTimeAVG.ContainsKey(item))
                    {
                        dicConverationTimeAVG[item] += ((timespanTwo.TotalSeconds < 0 ? 0 : (int)timespanTwo.TotalSeconds));
                    }
                    else
                    {
                        dicConverationTimeAVG[item] = (timespanTwo.TotalSeconds < 0 ? 0 : (int)timespanTwo.TotalSeconds);
                    }

                    if (dicResponseTime.ContainsKey(item))
                    {
                        if (1 < allOperator.Messages.Count && 1 == allOperator.Messages[0].IsAgent && 0 == allOperator.Messages[1].IsAgent)
                        {
                            dicResponseTime[item] += allOperator.Messages[0].Second;
                        }
                        else if (1 < allOperator.Messages.Count)
                        {
                            for (int i = 1; i < allOperator.Messages.Count; i++)
                            {
                                if (1 == allOperator.Messages[i].IsAgent && 0 == allOperator.Messages[i - 1].IsAgent)
                                {
                                    dicResponseTime[item] += allOperator.Messages[i].Second;
                                }
                            }
                        }
                    }
                    else
                    {
                        // As in the type 0 branch, the key may be created inside the loop or not
                        // at all, depending on whether any agent-after-visitor pair exists.
                        if (1 < allOperator.Messages.Count && 1 == allOperator.Messages[0].IsAgent && 0 == allOperator.Messages[1].IsAgent)
                        {
                            dicResponseTime.Add(item, allOperator.Messages[0].Second);
                        }
                        else if (1 < allOperator.Messages.Count)
                        {
                            for (int i = 1; i < allOperator.Messages.Count; i++)
                            {
                                if (1 == allOperator.Messages[i].IsAgent && 0 == allOperator.Messages[i - 1].IsAgent)
                                {
                                    dicResponseTime[item] = (dicResponseTime.ContainsKey(item) ? dicResponseTime[item] : 0) + allOperator.Messages[i].Second;
                                }
                            }
                        }
                        else
                        {
                            dicResponseTime.Add(item, 0);
                        }
                    }
                }
            }
            // Output rows come from dicTalkCount, so the result holds one row per name with at
            // least one type 0 or 1 record. Rows appear in the dictionary's enumeration order.
            // Names that are empty strings are dropped here.
            foreach (KeyValuePair<string, int> keyValue in dicTalkCount)
            {
                OperatorQuality OperatorOne = new OperatorQuality();
                if (!string.IsNullOrEmpty(keyValue.Key))
                {
                    OperatorOne.oname = keyValue.Key;
                    OperatorOne.talkcount = keyValue.Value;
                    // Totals are kept as int seconds, so a very large sum per name can overflow
                    // without being checked.
                    OperatorOne.talktime = dicTalkTime[keyValue.Key];
                    // The average is the total conversation span divided by the talk count, using
                    // integer division. For example, 700 seconds over 3 sessions gives 233, and a
                    // zero total gives 0 without dividing.
                    OperatorOne.conversationtimeavg = 0 == dicConverationTimeAVG[keyValue.Key] || 0 == keyValue.Value ? 0 : dicConverationTimeAVG[keyValue.Key] / keyValue.Value;
                    // A missing or negative response total is written back as 0, so that the next
                    // line can index the key safely and average over a non-negative value.
                    dicResponseTime[keyValue.Key] = !dicResponseTime.ContainsKey(keyValue.Key) || 0 > dicResponseTime[keyValue.Key] ? 0 : dicResponseTime[keyValue.Key];
                    // Integer average over all talks for the name, not only the talks that had a
                    // matching message pair. For example, a total of 11 over 2 talks gives 5.
                    OperatorOne.responsetimeavg = 0 == dicResponseTime[keyValue.Key] || 0 == keyValue.Value ? 0 : dicResponseTime[keyValue.Key] / keyValue.Value;
                    // A missing or negative first-time total is normalised to 0 in the same way
                    // before it is divided.
                    dicFirstTime[keyValue.Key] = !dicFirstTime.ContainsKey(keyValue.Key) || 0 > dicFirstTime[keyValue.Key] ? 0 : dicFirstTime[keyValue.Key];
                    // The divisor is the full talk count, including talks that added nothing to
                    // the first-time total. For example, first_time values of 20 and 40 plus one
                    // non-qualifying talk give 60 / 3 = 20.
                    OperatorOne.FirstResponseTimeAVG = 0 == dicFirstTime[keyValue.Key] ? 0 : dicFirstTime[keyValue.Key] / (int)dicTalkCount[keyValue.Key];
                    OperatorList.Add(OperatorOne);
                }
            }
            return OperatorList;
        }
        /// <summary>
        /// 客服数据汇总
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        private List<OperatorIn> GetOperatorInSummary(List<AllOperator> listAll)
        {
            // This builds one OperatorIn per distinct operatorname, in order of first appearance.
            // Each record is matched by a straight search over the rows built so far. The invite,
            // accept, refuse and request counts are never set here and stay 0.
            List<OperatorIn> OperatorList = new List<OperatorIn>();
            foreach (AllOperator allOne in listAll)
            {
                bool returnBool = false;
                foreach (OperatorIn oneOperator in OperatorList)
                {
                    // On a match, the session count goes up by one and the record's message,
                    // picture and file counts are added. The break stops the search, so each
                    // record updates at most one row.
                    if (oneOperator.oname.Equals(allOne.operatorname))
                    {
                        oneOperator.talkcount++;
                        oneOperator.hcount += allOne.hcount;
                        oneOperator.pcount += allOne.pcount;
                        oneOperator.jcount += allOne.jcount;
                        returnBool = true;
                        break;
                    }
                }
                // No row matched, so this record starts a new row with a talk count of 1 and its
                // own counts.
                if (!returnBool)
                {
                    OperatorIn OperatorOne = new OperatorIn();
                    OperatorOne.oname = allOne.operatorname;
                    OperatorOne.talkcount = 1;
                    OperatorOne.hcount = allOne.hcount;
                    OperatorOne.pcount = allOne.pcount;
                    OperatorOne.jcount = allOne.jcount;
                    OperatorList.Add(OperatorOne);
                }
            }
            return OperatorList;
        }
        /// <summary>
        /// 全坐席客服详情
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        public string GetAllOperatorDetail(List<AllOperator> listAll)
        {
            // Each record becomes one line of comma-separated fields ending in a newline, and an
            // empty list gives an empty string. The name, yxregion and ip are passed through
            // PublicClass.UrlEncode, and a null name becomes an empty field. visitoraddr,
            // pagetitle and pageurl are written as they are.
            string str = "";
            foreach (AllOperator oneOperator in listAll)
            {
                // The fields after the type flag are: encoded yxregion, inittime minus newtime in
                // seconds, encoded ip, updatetime minus acceptdate, acceptdate minus initdate,
                // then 1 when communicationid is 0 and 0 otherwise, and finally inittime in its
                // default string form. The type flag is "否" (no) for type 0, "是" (yes) for type 1,
                // and empty for any other value. The durations are not clamped, so they can be
                // negative.
                str += (oneOperator.operatorname == null ? "" : PublicClass.UrlEncode(oneOperator.operatorname)) + "," + oneOperator.hcount + "," + oneOperator.pcount + "," + oneOperator.jcount + "," + oneOperator.visitoraddr + "," + oneOperator.pagetitle + "," + oneOperator.pageurl + "," + (0 == oneOperator.type ? "否" : 1 == oneOperator.type ? "是" : "") + "," + (PublicClass.UrlEncode(oneOperator.yxregion)) + "," + (int)(oneOperator.inittime - oneOperator.newtime).TotalSeconds + "," + (PublicClass.UrlEncode(oneOperator.ip)) + "," + (int)(oneOperator.updatetime - oneOperator.acceptdate).TotalSeconds + "," + (int)(oneOperator.acceptdate - oneOperator.initdate).TotalSeconds + "," + (0 == oneOperator.communicationid ? 1 : 0) + "," + oneOperator.inittime + "\n";
            }
            return str;
        }
        #region 全坐席新数据
        /// <summary>
        /// 客服统计
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        public List<OperatorIn> GetAllOperatorOne(List<AllOperator> listAll)
        {
            // This gives the same per-operator message, picture and file totals as the private
            // summary, unchanged.
            return GetOperatorInSummary(listAll);
        }
        /// <summary>
        /// 客服数据统计
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        public List<OperatorQuality> GetAllOperatorQuality(List<AllOperator> listAll)
        {
            // Returns the per-operator averages computed by GetOperatorQuality, unchanged.
            return GetOperatorQuality(listAll);
        }
        /// <summary>
        /// 醉新客服统计
        /// </summary>
        /// <param name="listAll"></param>
        /// <returns></returns>
        public List<OperatorFirst> GetAllFirstRes(List<AllOperator> listAll)
        {
            // This works in two passes. The first counts records of type 1 across the whole list.
            // The second groups records by operatorname and counts status values. After grouping,
            // that overall type 1 count is copied into every row, so requestcount is the same for
            // all operators and is not a per-operator figure.
            List<OperatorFirst> OperatorList = new List<OperatorFirst>();
            int iRequest = 0;
            foreach (AllOperator allOne in listAll)
            {
                // The count covers all operators together, not only the operator of the current
                // record.
                if (1 == allOne.type)
                {
                    iRequest++;
                }
            }
            foreach (AllOperator allOne in listAll)
            {
                bool returnBool = false;
                foreach (OperatorFirst oneOperator in OperatorList)
                {
                    // On a match, the session and content counts are added as in
                    // GetOperatorInSummary. Status 5 adds to acceptcount, 2 to invitecount and 3
                    // to refusecount, and any other status affects only the session count.
                    if (oneOperator.oname.Equals(allOne.operatorname))
                    {
                        oneOperator.talkcount++;
                        oneOperator.hcount += allOne.hcount;
                        oneOperator.pcount += allOne.pcount;
                        oneOperator.jcount += allOne.jcount;
                        if (5 == allOne.status)
                        {
                            oneOperator.acceptcount++;
                        }
                        if (2 == allOne.status)
                        {
                            oneOperator.invitecount++;
                        }
                        if (3 == allOne.status)
                        {
                            oneOperator.refusecount++;
                        }
                        returnBool = true;
                        break;
                    }
                }
                if (!returnBool)
                {
                    // The new row starts from this record's counts, and at most one of the three
                    // status counters is set to 1.
                    OperatorFirst OperatorOne = new OperatorFirst();
                    OperatorOne.oname = allOne.operatorname;
                    OperatorOne.talkcount = 1;
                    OperatorOne.hcount = allOne.hcount;
                    OperatorOne.pcount = allOne.pcount;
                    OperatorOne.jcount = allOne.jcount;
                    if (5 == allOne.status)
                    {
                        OperatorOne.acceptcount = 1;
                    }
                    if (2 == allOne.status)
                    {
                        OperatorOne.invitecount = 1;
                    }
                    if (3 == allOne.status)
                    {
                        OperatorOne.refusecount = 1;
                    }
                    OperatorList.Add(OperatorOne);
                }
            }
            // This runs after grouping, so every row receives the same total. With no type 1
            // records, every row gets 0.
            foreach (OperatorFirst one in OperatorList)
            {
                one.requestcount = iRequest;
            }
            return OperatorList;
        }
        /// <summary>
        /// 全维服务评价统计报表
        /// </summary>
        /// <param name="listAll"></param>
        /// <param name="strUserName"></param>
        /// <returns></returns>
        public List<OperatorTalkMark> GetAllOperatorMy(List<AllOperator> listAll, string strUserName)
        {
            // Groups records by operatorname into OperatorTalkMark rows, in order of first
            // appearance. Message, picture, file and the three "no" counts are summed from each
            // record.
            List<OperatorTalkMark> OperatorList = new List<OperatorTalkMark>();
            foreach (AllOperator allOne in listAll)
            {
                bool returnBool = false;
                // This list is created again for every record, so the distinct-visitor check below
                // only ever sees the current record. Because of that, visitorcount goes up once
                // for each matched record whose visitorname is not "", plus once for the record
                // that created the row.
                List<int> listVisitorCount = new List<int>();
                foreach (OperatorTalkMark oneOperator in OperatorList)
                {
                    if (oneOperator.oname.Equals(allOne.operatorname))
                    {
                        oneOperator.talkcount++;
                        // A null visitorname also passes the "" comparison and is counted. For
                        // example, three records for one name with visitornames "", "A" and "A"
                        // give a visitorcount of 1 (the first record creates the row) plus 0 plus
                        // 1, which is 2.
                        if ("" != allOne.visitorname && -1 == listVisitorCount.IndexOf(allOne.visitorid))
                        {
                            oneOperator.visitorcount++;
                            listVisitorCount.Add(allOne.visitorid);
                        }
                        oneOperator.hcount += allOne.hcount;
                        oneOperator.pcount += allOne.pcount;
                        oneOperator.jcount += allOne.jcount;
                        oneOperator.fknocount += allOne.fknocount;
                        oneOperator.kfnotaccepted += allOne.kfnotaccepted;
                        oneOperator.kfnocount += allOne.kfnocount;
                        returnBool = true;
                        break;
                    }
                }
                if (!returnBool)
                {
                    OperatorTalkMark OperatorOne = new OperatorTalkMark();
                    OperatorOne.oname = allOne.operatorname;
                    OperatorOne.talkcount = 1;
                    // The row's first record always counts one visitor, whatever its visitorname,
                    // because the freshly created list is empty at this point.
                    if (-1 == listVisitorCount.IndexOf(allOne.visitorid))
                    {
                        OperatorOne.visitorcount = 1;
                        listVisitorCount.Add(allOne.visitorid);
                    }

                    OperatorOne.hcount = allOne.hcount;
                    OperatorOne.pcount = allOne.pcount;
                    OperatorOne.jcount = allOne.jcount;
                    OperatorOne.fknocount = allOne.fknocount;
                    OperatorOne.kfnotaccepted = allOne.kfnotaccepted;
                    OperatorOne.kfnocount = allOne.kfnocount;
                    OperatorList.Add(OperatorOne);
                }
            }
            return OperatorList;
        }
        #endregion
    }
}
