/*
 * Builds an HTML table body that shows, for each day in a date range, how many talk-page posts
 * each area received, and it also drives a day-by-day sync and maps area text to a topic rule
 * type. GetTalkPageChatJSON runs one grouped SQLite query over LR_TalkChatLog and keeps each
 * result row twice: once per day for the table cells, and once summed per area to rank the areas
 * and pick the table columns. StartSyncTalkPageChatData walks the range one day at a time and
 * checks the worker for cancellation before each day. CheckAreaName turns area text into a
 * ChatTopicTypeRule value by substring matching.
 */
using LRAnalysis.Code.ReportData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Web;
using Newtonsoft.Json;
using System.Data.SQLite;
using System.Data;


namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {


        /// <summary>
        /// Returns an HTML fragment (tbody) rather than JSON: a header row of ranked areas, then
        /// one row per calendar day whose cells are the post counts of the top areas. The worker
        /// argument is accepted but not consulted here.
        /// </summary>
        public string GetTalkPageChatJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Builds every calendar day from start to end, with both ends included. Each bound is
            // cut to its date by a round trip through "yyyy-MM-dd", and the bounds are swapped if
            // given in reverse. For example, a start late on day 1 and an end early on day 3 give
            // three entries at midnight: days 1, 2 and 3.
            List<DateTime> alldays = new Func<DateTime, DateTime, List<DateTime>>((dtOne, dtTwo) =>
            {
                List<DateTime> days = new List<DateTime>();
                int increment = 0;
                DateTime dateOne = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dateTwo = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dateOne > dateTwo)
                {
                    DateTime temptime = dateOne;
                    dateOne = dateTwo;
                    dateTwo = temptime;
                }
                while (dateTwo >= dateOne)
                {
                    increment++;
                    if (!days.Contains(dateOne))
                        days.Add(dateOne);
                    dateOne = dateOne.AddDays(1);
                }
                return days;
            })(dtStart, dtEnd);
            StringBuilder sb = new StringBuilder();
            // Each result row covers one area, one exact PostTime value and one turnEffect value.
            // Rows with an empty or null replyTo count as first posts and all others as replies.
            // Each flag column counts only when it holds the text 'true'. DATE() on both sides
            // compares calendar dates, so posts at any time on the end day are included.
            sb.Append(@"select 
                            areaName,
                            count(*) as sumcount,
                            sum(case when replyTo = '' or replyTo is null then 1 else 0 end) as firstPost,
                            sum(case when replyTo != '' and replyTo is not null then 1 else 0 end) as replyPost,
                            sum(case when GangUp = 'true' then 1 else 0 end) as GangUpCount,
                            sum(case when Decision = 'true' then 1 else 0 end) as DecisionCount,
                            sum(case when Move = 'true' then 1 else 0 end) as MoveCount,
                            sum(case when Merge = 'true' then 1 else 0 end) as MergeCount,
                            sum(case when LegalAction = 'true' then 1 else 0 end) as LegalActionCount,
                            sum(case when RevertWar = 'true' then 1 else 0 end) as RevertWarCount,
                            sum(case when DeleteContent = 'true' then 1 else 0 end) as DeleteContentCount,
                            sum(case when PutTag = 'true' then 1 else 0 end) as PutTagCount,
                            sum(case when ReveiwExamination = 'true' then 1 else 0 end) as ReveiwExaminationCount,
                            sum(case when InvestTopicRank = 'true' then 1 else 0 end) as InvestTopicRankCount,
                            turnEffect as effectvalue, 
                            PostTime
                            from LR_TalkChatLog
                            where date(PostTime) >= DATE(@startTime) and date(PostTime) <= DATE(@endTime)
                            group by areaName,PostTime,turnEffect
                            order by postTime asc");

            // The bounds are bound as parameters rather than spliced into the SQL text; DATE() in
            // the query cuts any time part they carry.
            SQLiteParameter[] param = new SQLiteParameter[]{
                                new SQLiteParameter("@startTime",DbType.Date),
                                new SQLiteParameter("@endTime",DbType.Date)
                            };
            param[0].Value = dtStart;
            param[1].Value = dtEnd;

            List<TalkPageChat> listOrder;
            // info sums every row per area to rank the columns; listByDay keeps each row with a
            // usable PostTime so single cells can be looked up later.
            Dictionary<string, TalkPageChat> info = new Dictionary<string, TalkPageChat>();
            List<TalkPageChatDay> listByDay = new List<TalkPageChatDay>();

            try
            {
                string connection = SpecialPage.GetLRAnalysisDataBasePath();
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteHelper.GetDBConnection(connection)))
                {
                    SQLiteHelper.OpenOrCreateConnection(conn);
                    using (SQLiteCommand dbCommand = new SQLiteCommand(conn))
                    {
                        SQLiteHelper.SetSQL(dbCommand, sb.ToString());
                        SQLiteHelper.SetParameterType(dbCommand, CommandType.Text);
                        foreach (SQLiteParameter p in param)
                        {
                            dbCommand.Parameters.Add(p);
                        }
                        // The reader comes back as a general type from the helper and is cast to
                        // SQLiteDataReader; the using block disposes it even if reading throws.
                        SQLiteDataReader reader = (SQLiteDataReader)SQLiteHelper.ReturnSQLData(dbCommand);
                        using (reader)
                        {
                            while (reader.Read())
                            {
                                string areaName = reader["areaName"].ToString();
                                // Rows with a blank area name are all grouped under one fixed
                                // placeholder key, so they share a column and a total.
                                if (areaName == null || areaName.Trim().Length == 0)
                                {
                                    areaName = "taotiebianji";
                                }
                                int sumCount;
                                // When TryParse fails it leaves the out value at 0, so a missing
                                // or non-numeric count adds nothing instead of throwing.
                                int.TryParse(reader["sumcount"].ToString(), out sumCount);

                                int firstPost;
                                int.TryParse(reader["firstPost"].ToString(), out firstPost);

                                int replayPost;
                                int.TryParse(reader["replyPost"].ToString(), out replayPost);

                                int GangUpCount;
                                int.TryParse(reader["GangUpCount"].ToString(), out GangUpCount);

                                int DecisionCount;
                                int.TryParse(reader["DecisionCount"].ToString(), out DecisionCount);

                                int MoveCount;
                                int.TryParse(reader["MoveCount"].ToString(), out MoveCount);

                                int MergeCount;
                                int.TryParse(reader["MergeCount"].ToString(), out MergeCount);

                                int LegalActionCount;
                                int.TryParse(reader["LegalActionCount"].ToString(), out LegalActionCount);

                                int RevertWarCount;
                                int.TryParse(reader["RevertWarCount"].ToString(), out RevertWarCount);

                                int DeleteContentCount;
                                int.TryParse(reader["DeleteContentCount"].ToString(), out DeleteContentCount);

                                int PutTagCount;
                                int.TryParse(reader["PutTagCount"].ToString(), out PutTagCount);

                                int ReveiwExaminationCount;
                                int.TryParse(reader["ReveiwExaminationCount"].ToString(), out ReveiwExaminationCount);

                                int InvestTopicRankCount;
                                int.TryParse(reader["InvestTopicRankCount"].ToString(), out InvestTopicRankCount);

                                //效益
                                string turneffect = reader["effectvalue"].ToString();
                                // The turnEffect text is turned into an int-to-int map; it is kept
                                // per day and merged per area below.
                                Dictionary<int, int> effectvalue = GetTurnEffecatValue(turneffect);

                                String sDate = reader["PostTime"].ToString();
                                // MinValue marks a PostTime that is empty or does not parse; such
                                // a row is left out of the daily cells.
                                DateTime datevalue = DateTime.MinValue;
                                if (sDate.Length > 0)
                                    DateTime.TryParse(sDate, out datevalue);

                                // Only rows with a parsed PostTime get a daily record, but every
                                // row, dated or not, is added to the area totals below, so the
                                // ranking can include rows that never show up in a cell.
                                if (datevalue != DateTime.MinValue)
                                {
                                    TalkPageChatDay day = new TalkPageChatDay();
                                    day.dtdate = datevalue;
                                    day.area = areaName;
                                    day.sumcount = sumCount;
                                    day.firstPost = firstPost;
                                    day.replyPost = replayPost;
                                    day.GangUpCount = GangUpCount;
                                    day.DecisionCount = DecisionCount;
                                    day.MoveCount = MoveCount;
                                    day.MergeCount = MergeCount;
                                    day.LegalActionCount = LegalActionCount;
                                    day.RevertWarCount = RevertWarCount;
                                    day.DeleteContentCount = DeleteContentCount;
                                    day.PutTagCount = PutTagCount;
                                    day.ReveiwExaminationCount = ReveiwExaminationCount;
                                    day.InvestTopicRankCount = InvestTopicRankCount;
                                    day.turneffect = effectvalue;
                                    listByDay.Add(day);
                                }

                                // Later rows for an area already seen add their counts into its
                                // running total. For example, rows of 3 and 5 posts for the same
                                // area give a sumCount of 8.
                                if (info.ContainsKey(areaName))
                                {
                                    info[areaName].sumCount += sumCount;
                                    info[areaName].firstPost += firstPost;
                                    info[areaName].replyPost += replayPost;
                                    info[areaName].GangUpCount += GangUpCount;
                                    info[areaName].DecisionCount += DecisionCount;
                                    info[areaName].MoveCount += MoveCount;
                                    info[areaName].MergeCount += MergeCount;
                                    info[areaName].LegalActionCount += LegalActionCount;
                                    info[areaName].RevertWarCount += RevertWarCount;
                                    info[areaName].DeleteContentCount += DeleteContentCount;
                                    info[areaName].PutTagCount += PutTagCount;
                                    info[areaName].ReveiwExaminationCount += ReveiwExaminationCount;
                                    info[areaName].InvestTopicRankCount += InvestTopicRankCount;
                                    // Effect keys are merged by summing values under the same key;
                                    // a key the area has not seen yet is added with the row's
                                    // value.
                                    if (effectvalue.Count > 0)
                                    {
                                        int key;
                                        foreach (KeyValuePair<int, int> obj in effectvalue)
                                        {
                                            key = obj.Key;
                                            if (info[areaName].turneffect.ContainsKey(key))
                                                info[areaName].turneffect[key] += obj.Value;
                                            else
                                                info[areaName].turneffect.Add(key, obj.Value);
                                        }
                                    }

                                }
                                else
                                {
                                    // The first row for an area starts its total. The row's own
                                    // effect map object is stored as the area's turneffect, and
                                    // later rows merge into it.
                                    TalkPageChat talkpagechat = new TalkPageChat();
                                    talkpagechat.area = areaName;
                                    talkpagechat.sumCount = sumCount;
                                    talkpagechat.firstPost = firstPost;
                                    talkpagechat.replyPost = replayPost;
                                    talkpagechat.GangUpCount = GangUpCount;
                                    talkpagechat.DecisionCount = DecisionCount;
                                    talkpagechat.MoveCount = MoveCount;
                                    talkpagechat.MergeCount = MergeCount;
                                    talkpagechat.LegalActionCount = LegalActionCount;
                                    talkpagechat.RevertWarCount = RevertWarCount;
                                    talkpagechat.DeleteContentCount = DeleteContentCount;
                                    talkpagechat.PutTagCount = PutTagCount;
                                    talkpagechat.ReveiwExaminationCount = ReveiwExaminationCount;
                                    talkpagechat.InvestTopicRankCount = InvestTopicRankCount;
                                    talkpagechat.turneffect = effectvalue;
                                    info.Add(areaName, talkpagechat);
                                }
                            }
                            reader.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // The error is sent to Alert.AlertJavaScript and not rethrown. The table is still
                // built from whatever rows were read before the failure, so an empty database path
                // gives a table with a header and day labels but no area columns.
                Alert.AlertJavaScript(new ExceptionMsg("Error message for : ", e.ToString()));
            }

            // Areas are ranked by total posts, most first. OrderByDescending is stable, so areas
            // with equal totals keep the order in which the dictionary lists them.
            listOrder = info.Values.ToList().OrderByDescending(p => p.sumCount).ToList();
            // The header gets one th for each ranked area. The area text is HTML-encoded and
            // wrapped in literal quote characters.
            string areaOrders = String.Join("\n", listOrder.Select(p => "<th class=\"hcell rivers-user-id\">\"" + HttpUtility.HtmlEncode(p.area) + "\"</th>"));

            // The cell loop below covers at most the first ten ranked areas; with four areas it
            // covers four.
            int max = (listOrder.Count >= 10 ? 10 : listOrder.Count);
            StringBuilder builder = new StringBuilder();

            foreach (DateTime day in alldays)
            {
                // The day label is month and day only, so a range longer than a year repeats
                // labels.
                builder.Append("<tr><td class=\"hcell\">\"" + day.ToString("MM-dd") + "\"</td>");

                StringBuilder areaBuilder = new StringBuilder();
                for (int idKey = 0; idKey < max; idKey++)
                {
                    int countValue = 0;
                    // A cell matches a stored row only when the area is equal and the parsed
                    // PostTime equals the midnight day value exactly. Find then returns the first
                    // such row, and only that row's sumcount is shown. Cells with no match show 0.
                    bool isResult = listByDay.Any(v => v.area == listOrder[idKey].area && v.dtdate == day);

                    if (isResult)
                    {
                        countValue = listByDay.Find(v => v.area == listOrder[idKey].area && v.dtdate == day).sumcount;
                    }

                    // Each cell carries the encoded area as its title and shows the count inside a
                    // link with an empty href that opens in a new tab.
                    areaBuilder.Append("<td class=\"rivers-cell\" title=\"" + HttpUtility.HtmlEncode(listOrder[idKey].area) + "\"><a href=\"\" target=\"_blank\">" + countValue.ToString() + "</a></td>\n");
                }

                // Drops the newline after the last cell of the row before </tr> is added.
                if (areaBuilder.Length > 0)
                    areaBuilder.Remove(areaBuilder.Length - 1, 1);

                builder.Append(areaBuilder.ToString());
                builder.Append("</tr>\n");
            }

            // Drops the newline after the last </tr>, so the closing </tbody> follows it directly.
            if (builder.Length > 0)
                builder.Remove(builder.Length - 1, 1);

            // The first header cell is a fixed label for the day column, followed by the area
            // headers.
            string Html = "<tbody><tr><th class=\"hcell rivers-chart-day\">議題</th>"
                + areaOrders
                + "</tr>"
                + builder.ToString()
                + "</tbody>";
            return Html;
        }

        /// <summary>
        /// SpecialPage.ThroughTime supplies the days to sync, and SyncTalkPageChatData is called
        /// once for each day in that order.
        /// </summary>
        public void StartSyncTalkPageChatData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            var alldays = new Func<DateTime, DateTime, List<DateTime>>(SpecialPage.ThroughTime)(dtStart, dtEnd);

            foreach (DateTime day in alldays)
            {
                // Cancellation is checked before each day, not during one. A cancel request lets
                // the current day's sync finish, stops before the next day, and keeps the days
                // already synced.
                bool isStop = WorkerProgressIsCancelRequested(worker);
                if (isStop)
                    return;

                SyncTalkPageChatData(day, worker);
            }

        }

       

        /// <summary>
        /// Checks a fixed list of substrings in order and returns the rule type of the first one
        /// found in the area text. If an area contains more than one listed substring, the earlier
        /// check decides. Text with no match is returned unchanged, and null gives an empty string.
        /// The argument is cast to string, so a non-string object throws InvalidCastException.
        /// </summary>
        private static string CheckAreaName(object strArea)
        {
            string type = "";
            if (strArea == null)
                return type;
            // The first and highest-priority substring maps to InvestTopicRank.
            bool isTopic = ((string)strArea).Contains("魔薯話題探索");
            if (isTopic)
            {
                type = ChatTopicTypeRule.InvestTopicRank;
                return type;
            }
            // Checked only when the first substring is absent; it maps to ReveiwExamination.
            bool isAllocation = ((string)strArea).Contains("魔薯分級內容列表");
            if (isAllocation)
            {
                type = ChatTopicTypeRule.ReveiwExamination;
                return type;
            }
            // Maps to PutTag when none of the earlier substrings matched.
            bool isTaoTie = ((string)strArea).Contains("魔薯討論掛出");
            if (isTaoTie)
            {
                type = ChatTopicTypeRule.PutTag;
                return type;
            }
            // Maps to DeleteContent when none of the earlier substrings matched.
            bool isHuiTui = ((string)strArea).Contains("魔薯恢復細目");
            if (isHuiTui)
            {
                type = ChatTopicTypeRule.DeleteContent;
                return type;
            }
            // Maps to RevertWar when none of the earlier substrings matched.
            bool isHuanYuan = ((string)strArea).Contains("魔薯版本戰恢復");
            if (isHuanYuan)
            {
                type = ChatTopicTypeRule.RevertWar;
                return type;
            }
            // Maps to LegalAction when none of the earlier substrings matched.
            bool isBest = ((string)strArea).Contains("魔薯特色作品推薦");
            if (isBest)
            {
                type = ChatTopicTypeRule.LegalAction;
                return type;
            }
            // Maps to Merge when none of the earlier substrings matched.
            bool isFix = ((string)strArea).Contains("魔薯短作修措施");
            if (isFix)
            {
                type = ChatTopicTypeRule.Merge;
                return type;
            }
            // Maps to Move when none of the earlier substrings matched.
            bool isPraise = ((string)strArea).Contains("魔薯請求賞識相關");
            if (isPraise)
            {
                type = ChatTopicTypeRule.Move;
                return type;
            }
            // Maps to Decision when none of the earlier substrings matched.
            bool isRisk = ((string)strArea).Contains("魔薯風險偵測管野");
            if (isRisk)
            {
                type = ChatTopicTypeRule.Decision;
                return type;
            }
            // Maps to GangUp; this is the last substring checked.
            bool isPatrol = ((string)strArea).Contains("魔薯條目巡管專城");
            if (isPatrol)
            {
                type = ChatTopicTypeRule.GangUp;
                return type;
            }
            // No listed substring was found, so the original area text itself becomes the returned
            // type.
            type = (string)strArea;

            return type;
        }

    }

}
