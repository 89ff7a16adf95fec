/*
 * Builds one report string for a date range by merging three passes over two SQLite databases into
 * a shared dictionary keyed by operator. The first pass reads per-operator chat, response-count
 * and response-time rows from the current database, adds them into that dictionary and records
 * per-day chat counts. The second pass walks (operator, state, time) rows from the history
 * database and credits the seconds spent in states 1 to 3 to each operator, matching names without
 * regard to case through FindOperatorKey. The third pass runs only for certain site ids and turns
 * message rows into first-reply and reply intervals. Operators sorted by behavior count then
 * produce per-operator items and a per-day block for at most ten of them.
 */
using btFy13pd5uf4WC4h18;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 主页面报表 - 坐席报表精确统计数据，不缓存
    /// </summary>
    public partial class AllOperatorData
    {
        /// <summary>
        /// 坐席首次应答时长、用户响应时长
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        public string GetOperatorQualityJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // The first query's text comes from ol99ukmDA and is run against the current database
            // file.
            StringBuilder sqlChat = new StringBuilder();
            sqlChat.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(23258));
            // Both Date parameters take the range as given, so this pass sees exactly dtStart to
            // dtEnd.
            SQLiteParameter[] parameterArray = new SQLiteParameter[] { new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(18468), DbType.Date), new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(16584), DbType.Date) };
            parameterArray[0].Value = dtStart;
            parameterArray[1].Value = dtEnd;
            // dicAllOperatorData collects results from all three passes; its key is the operator
            // string as first seen, and listChatDay keeps one entry per row that has a usable day.
            Dictionary<string, OperatorQuality> dicAllOperatorData = new Dictionary<string, OperatorQuality>();
            List<OperatorChatDay> listChatDay = new List<OperatorChatDay>();
            try
            {
                string dbFile = PublicClass.GetCurrentDbFile();
                using (SQLiteConnection connection = new SQLiteConnection(PublicClass.GetConnString(dbFile)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        command.CommandText = sqlChat.ToString();
                        command.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in parameterArray)
                        {
                            command.Parameters.Add(parameter);
                        }
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A row with a blank operator is skipped before anything is
                                // counted, so it adds to neither the totals nor the per-day list.
                                string strOperator = reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(23414)].ToString();
                                if (strOperator == null || strOperator.Trim().Length == 0)
                                {
                                    continue;
                                }
                                // TryParse leaves 0 when the column is null or not numeric, so
                                // such a row adds nothing to that counter but is still counted for
                                // the others.
                                int chatCount;
                                int.TryParse(reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(17638)].ToString(), out chatCount);
                                int responseCount;
                                int.TryParse(reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(22476)].ToString(), out responseCount);
                                int responseTime;
                                int.TryParse(reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(22496)].ToString(), out responseTime);
                                string strDay = reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(23428)].ToString();
                                // The per-day entry is added only when the day parses; a row
                                // without a valid day still adds to the operator totals below.
                                DateTime day = DateTime.MinValue;
                                if (strDay.Length > 0)
                                {
                                    DateTime.TryParse(strDay, out day);
                                }
                                if (day != DateTime.MinValue)
                                {
                                    OperatorChatDay chatDay = new OperatorChatDay();
                                    chatDay.setDtDay(day);
                                    chatDay.setStrOperator(strOperator);
                                    chatDay.setiChatCount(chatCount);
                                    listChatDay.Add(chatDay);
                                }
                                // This lookup is case-sensitive, unlike FindOperatorKey later, so
                                // names differing only in case become separate entries. For
                                // example, rows (A, 3 chats) and (A, 2 chats) leave A with a
                                // behavior count of 5.
                                if (!dicAllOperatorData.ContainsKey(strOperator))
                                {
                                    dicAllOperatorData.Add(strOperator, NewOperatorQuality(strOperator, chatCount, responseCount, responseTime));
                                }
                                else
                                {
                                    OperatorQuality quality = dicAllOperatorData[strOperator];
                                    quality.setiBehaviorCount(quality.getiBehaviorCount() + chatCount);
                                    quality.setiResponseCount(quality.getiResponseCount() + responseCount);
                                    quality.setiResponseTime(quality.getiResponseTime() + responseTime);
                                }
                            }
                            reader.Close();
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception exception)
            {
                // A failure here is only logged; the method goes on with whatever rows were read
                // before it.
                LogHelper.WriteLog(kgbOBx7BanbFa22Hp9.ol99ukmDA(23442) + exception.ToString());
            }

            string behavioierData = kgbOBx7BanbFa22Hp9.ol99ukmDA(23476);
            // The start moves back one day so that the row setting the state in force at dtStart
            // is read; the walk below clamps such earlier times to dtStart.
            SQLiteParameter[] parameterArray2 = new SQLiteParameter[] { new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(16560), DbType.Date), new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(16584), DbType.Date) };
            parameterArray2[0].Value = dtStart.AddDays(-1.0);
            parameterArray2[1].Value = dtEnd;
            List<Tuple<string, int, DateTime>> list = new List<Tuple<string, int, DateTime>>();
            try
            {
                // The history database is opened with its own file and password; the third pass
                // opens it the same way.
                using (SQLiteConnection connection = new SQLiteConnection(PublicClass.GetConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // A separate statement from ol99ukmDA runs on this connection before the
                        // main query; the third pass does the same.
                        command.CommandText = kgbOBx7BanbFa22Hp9.ol99ukmDA(13018);
                        command.ExecuteNonQuery();
                        command.CommandText = behavioierData;
                        command.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in parameterArray2)
                        {
                            command.Parameters.Add(parameter);
                        }
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            string key = null;
                            int state = 0;
                            DateTime minValue = DateTime.MinValue;
                            while (reader.Read())
                            {
                                // Each row has its own try, so a row whose time column is not a
                                // DateTime fails at the cast, is logged and skipped, and reading
                                // goes on.
                                try
                                {
                                    state = ToInt(reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(23694)]);
                                    key = reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(23414)].ToString();
                                    minValue = (DateTime) reader[kgbOBx7BanbFa22Hp9.ol99ukmDA(7142)];
                                    list.Add(new Tuple<string, int, DateTime>(key, state, minValue));
                                }
                                catch (Exception exception)
                                {
                                    LogHelper.WriteLog(kgbOBx7BanbFa22Hp9.ol99ukmDA(20682) + exception.ToString());
                                }
                            }
                            reader.Close();
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception exception2)
            {
                LogHelper.WriteLog(kgbOBx7BanbFa22Hp9.ol99ukmDA(20682) + exception2.ToString());
            }

            // The walk compares each row with the one before it, so it relies on the query
            // returning each operator's rows together and in time order. A state is credited with
            // the time until the next row of the same operator.
            int prevState = 0;
            DateTime prevTime = DateTime.MinValue;
            string prevOperator = "";
            foreach (Tuple<string, int, DateTime> tuple in list)
            {
                string strOperator;
                // On the first row there is no earlier state to credit, so the operator is only
                // resolved or added.
                if (prevOperator.Length == 0)
                {
                    strOperator = FindOperatorKey(dicAllOperatorData, tuple.Item1);
                    if (strOperator.Length == 0)
                    {
                        // An operator found only in the history gets an entry with zero counts, so
                        // it still shows up in the report.
                        dicAllOperatorData.Add(tuple.Item1, NewOperatorQuality(tuple.Item1, 0, 0, 0));
                        strOperator = tuple.Item1;
                    }
                }
                else if (prevOperator.ToUpper() == tuple.Item1.ToUpper())
                {
                    strOperator = FindOperatorKey(dicAllOperatorData, tuple.Item1);
                    if (strOperator.Length == 0)
                    {
                        dicAllOperatorData.Add(tuple.Item1, NewOperatorQuality(tuple.Item1, 0, 0, 0));
                        strOperator = tuple.Item1;
                    }
                    // Rows at or before dtStart add nothing; the interval starts at the later of
                    // the previous row's time and dtStart. Example: state 1 at 23:00 the day
                    // before, then a row one hour after dtStart, credits 3600 seconds to state 1.
                    if (tuple.Item3 > dtStart)
                    {
                        TimeSpan span = tuple.Item3 - ((prevTime > dtStart) ? prevTime : dtStart);
                        AddStateSeconds(dicAllOperatorData, strOperator, prevState, span.TotalSeconds);
                    }
                }
                else
                {
                    // When the operator changes, the previous operator's last state runs to dtEnd,
                    // but only if dtEnd is already past. For a range that reaches the present,
                    // that open state is not counted.
                    if (dtEnd < DateTime.Now)
                    {
                        TimeSpan span2 = dtEnd - ((prevTime > dtStart) ? prevTime : dtStart);
                        AddStateSeconds(dicAllOperatorData, prevOperator, prevState, span2.TotalSeconds);
                    }
                    strOperator = FindOperatorKey(dicAllOperatorData, tuple.Item1);
                    if (strOperator.Length == 0)
                    {
                        dicAllOperatorData.Add(tuple.Item1, NewOperatorQuality(tuple.Item1, 0, 0, 0));
                        strOperator = tuple.Item1;
                    }
                }
                // These three values carry the last row's operator key, state and time into the
                // next step.
                prevOperator = strOperator;
                prevState = tuple.Item2;
                prevTime = tuple.Item3;
            }

            Dictionary<string, List<int>> dicFirst = new Dictionary<string, List<int>>();
            Dictionary<string, List<int>> dicResponse = new Dictionary<string, List<int>>();
            int firstAvg = 0;
            int responseAvg = 0;
            string siteId = PublicClass.websiteid.ToUpper();
            // The third pass runs only when the upper-cased site id equals one of six ol99ukmDA
            // values. Otherwise both averages stay 0 and both dictionaries stay empty, so every
            // per-operator average is 0 as well.
            if (siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23712) || siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23738) || siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23764) || siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23790) || siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23816) || siteId == kgbOBx7BanbFa22Hp9.ol99ukmDA(23842))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(23868));
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(23962));
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(24000));
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(24130));
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(24232));
                sql.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(24308));
                SQLiteParameter[] parameterArray3 = new SQLiteParameter[] { new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(16560), DbType.Date), new SQLiteParameter(kgbOBx7BanbFa22Hp9.ol99ukmDA(16584), DbType.Date) };
                parameterArray3[0].Value = dtStart;
                parameterArray3[1].Value = dtEnd;
                try
                {
                    using (SQLiteConnection connection2 = new SQLiteConnection(PublicClass.GetConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                    {
                        connection2.Open();
                        using (SQLiteCommand command2 = new SQLiteCommand(connection2))
                        {
                            command2.CommandText = kgbOBx7BanbFa22Hp9.ol99ukmDA(13018);
                            command2.ExecuteNonQuery();
                            command2.CommandText = sql.ToString();
                            command2.CommandType = CommandType.Text;
                            foreach (SQLiteParameter parameter2 in parameterArray3)
                            {
                                command2.Parameters.Add(parameter2);
                            }
                            // minValue is the time the current wait began, lastSession is the
                            // session being tracked, lastType is the last type that changed the
                            // state, and flag marks that the next reply would be the session's
                            // first reply.
                            DateTime minValue = DateTime.MinValue;
                            string lastSession = "";
                            int lastType = 0;
                            bool flag = false;
                            using (SQLiteDataReader reader2 = command2.ExecuteReader())
                            {
                                while (reader2.Read())
                                {
                                    int msgType;
                                    int.TryParse(reader2[kgbOBx7BanbFa22Hp9.ol99ukmDA(24380)].ToString(), out msgType);
                                    string session = reader2[kgbOBx7BanbFa22Hp9.ol99ukmDA(24392)].ToString();
                                    string strTime = reader2[kgbOBx7BanbFa22Hp9.ol99ukmDA(24402)].ToString();
                                    DateTime time = DateTime.MinValue;
                                    if (strTime.Length > 0)
                                    {
                                        DateTime.TryParse(strTime, out time);
                                    }
                                    string strOperator = reader2[kgbOBx7BanbFa22Hp9.ol99ukmDA(24424)].ToString();
                                    // Before anything is tracked, the first row of a type other
                                    // than 3 starts tracking, and lastType is set to 2 whatever
                                    // that row's type was.
                                    if (lastType == 0)
                                    {
                                        if (msgType != 3)
                                        {
                                            flag = true;
                                            minValue = time;
                                            lastType = 2;
                                            lastSession = session;
                                        }
                                    }
                                    else if (session != lastSession)
                                    {
                                        if (msgType == 2)
                                        {
                                            minValue = time;
                                            lastType = msgType;
                                            lastSession = session;
                                            flag = true;
                                        }
                                    }
                                    else if (lastType == msgType)
                                    {
                                    }
                                    else if (msgType == 2)
                                    {
                                        minValue = time;
                                        lastType = msgType;
                                        flag = false;
                                    }
                                    else if (strOperator.Length > 0)
                                    {
                                        TimeSpan span4 = time - minValue;
                                        int custTime = (int) span4.TotalSeconds;
                                        if (flag)
                                        {
                                            if (!dicFirst.ContainsKey(strOperator))
                                            {
                                                dicFirst.Add(strOperator, new List<int> { custTime });
                                            }
                                            else
                                            {
                                                dicFirst[strOperator].Add(custTime);
                                            }
                                        }
                                        if (!dicResponse.ContainsKey(strOperator))
                                        {
                                            dicResponse.Add(strOperator, new List<int> { custTime });
                                        }
                                        else
                                        {
                                            dicResponse[strOperator].Add(custTime);
                                        }
                                        minValue = time;
                                        lastType = msgType;
                                        flag = false;
                                    }
                                }
                                reader2.Close();
                            }
                        }
                        connection2.Close();
                    }
                }
                catch (Exception exception3)
                {
                    LogHelper.WriteLog(kgbOBx7BanbFa22Hp9.ol99ukmDA(23442) + exception3.ToString());
                }
                try
                {
                    // Both averages pool every sample from every operator, so they are means over
                    // all intervals, not means of per-operator means.
                    if (dicFirst.Count > 0)
                    {
                        firstAvg = GetAverageSecond(dicFirst, firstAvg);
                    }
                    if (dicResponse.Count > 0)
                    {
                        responseAvg = GetAverageSecond(dicResponse, responseAvg);
                    }
                }
                catch (Exception exception4)
                {
                    LogHelper.WriteLog(kgbOBx7BanbFa22Hp9.ol99ukmDA(23442) + exception4.ToString());
                }
            }

            // Operators are sorted by behavior count, highest first; LINQ's ordering is stable, so
            // ties keep dictionary order.
            List<OperatorQuality> listOrder = dicAllOperatorData.Values.ToList<OperatorQuality>().OrderByDescending<OperatorQuality, int>(p => p.getiBehaviorCount()).ToList<OperatorQuality>();
            // GetSecondAVG returns 0 for a blank name, an absent key or an empty list. Otherwise
            // it returns the integer quotient of the sum over the count, so [10, 15] gives 25 / 2
            // = 12.
            Func<Dictionary<string, List<int>>, string, int> GetSecondAVG = (dicData, strChooseName) =>
            {
                if (strChooseName == null || strChooseName.Trim().Length == 0 || dicData == null || dicData.Count == 0)
                {
                    return 0;
                }
                if (!dicData.ContainsKey(strChooseName))
                {
                    return 0;
                }
                if (dicData[strChooseName] == null || dicData[strChooseName].Count == 0)
                {
                    return 0;
                }
                double secondAvg = dicData[strChooseName].Sum() / dicData[strChooseName].Count;
                return (int) secondAvg;
            };
            // GetOperatorItem builds one item per sorted operator from the two interval
            // dictionaries and GetSecondAVG; the items are joined with the ol99ukmDA(3692)
            // separator.
            string operDescr = string.Join(kgbOBx7BanbFa22Hp9.ol99ukmDA(3692), listOrder.Select(p => GetOperatorItem(p, dicFirst, dicResponse, GetSecondAVG)));

            List<DateTime> listDay = GetDayList(dtStart, dtEnd);
            StringBuilder sbDays = new StringBuilder();
            // Only the first ten operators of the sorted list appear in each day's block, or all
            // of them if there are fewer.
            int topCount = (listOrder.Count >= 10) ? 10 : listOrder.Count;
            foreach (DateTime day in listDay)
            {
                sbDays.Append(string.Concat(kgbOBx7BanbFa22Hp9.ol99ukmDA(24444), day.ToString(kgbOBx7BanbFa22Hp9.ol99ukmDA(24466)), kgbOBx7BanbFa22Hp9.ol99ukmDA(24480)));
                StringBuilder sbOperators = new StringBuilder();
                for (int index = 0; index < topCount; index++)
                {
                    string strOperator = listOrder[index].getStrOperator();
                    int chatCount = 0;
                    // The day and the operator must match exactly, with case. Find returns the
                    // first match, so if two rows share an operator and day, only the first one's
                    // count is used.
                    if (listChatDay.Any(c => c.getDtDay() == day && c.getStrOperator() == strOperator))
                    {
                        chatCount = listChatDay.Find(c => c.getDtDay() == day && c.getStrOperator() == strOperator).getiChatCount();
                    }
                    sbOperators.Append(string.Concat(new string[] { kgbOBx7BanbFa22Hp9.ol99ukmDA(24506), strOperator, kgbOBx7BanbFa22Hp9.ol99ukmDA(6172), chatCount.ToString(), kgbOBx7BanbFa22Hp9.ol99ukmDA(6198) }));
                }
                // The last character of the operator list is removed, which is the final character
                // of the last appended piece.
                if (sbOperators.Length > 0)
                {
                    sbOperators.Remove(sbOperators.Length - 1, 1);
                }
                sbDays.Append(sbOperators.ToString());
                sbDays.Append(kgbOBx7BanbFa22Hp9.ol99ukmDA(24528));
            }
            // The last character of the whole day list is removed in the same way.
            if (sbDays.Length > 0)
            {
                sbDays.Remove(sbDays.Length - 1, 1);
            }
            // The result joins the upper-cased site id, both overall averages, the operator items
            // and the day blocks, with ol99ukmDA pieces between them.
            return string.Concat(new string[] { kgbOBx7BanbFa22Hp9.ol99ukmDA(8762), PublicClass.websiteid.ToUpper(), kgbOBx7BanbFa22Hp9.ol99ukmDA(24538), firstAvg.ToString(), kgbOBx7BanbFa22Hp9.ol99ukmDA(24576), responseAvg.ToString(), kgbOBx7BanbFa22Hp9.ol99ukmDA(24620), operDescr, kgbOBx7BanbFa22Hp9.ol99ukmDA(24644), sbDays.ToString(), kgbOBx7BanbFa22Hp9.ol99ukmDA(2604) });
        }

        /// <summary>
        /// All three seconds totals start at 0.0 so that AddStateSeconds can add to them directly.
        /// </summary>
        private static OperatorQuality NewOperatorQuality(string strOperator, int behaviorCount, int responseCount, int responseTime)
        {
            OperatorQuality quality = new OperatorQuality();
            quality.setStrOperator(strOperator);
            quality.setiBehaviorCount(behaviorCount);
            quality.setiResponseCount(responseCount);
            quality.setiResponseTime(responseTime);
            quality.setAvgFirstTime(0.0);
            quality.setP50(0.0);
            quality.setAvgContinueTime(0.0);
            return quality;
        }

        /// <summary>
        /// States 1, 2 and 3 each add to their own total, and any other state adds nothing. The
        /// indexer throws for an absent key, so callers pass a key that FindOperatorKey resolved or
        /// that was just added.
        /// </summary>
        private static void AddStateSeconds(Dictionary<string, OperatorQuality> dicAllOperatorData, string strOperator, int state, double seconds)
        {
            if (state == 1)
            {
                OperatorQuality quality = dicAllOperatorData[strOperator];
                quality.setAvgFirstTime(quality.getAvgFirstTime() + seconds);
            }
            else if (state == 2)
            {
                OperatorQuality quality2 = dicAllOperatorData[strOperator];
                quality2.setP50(quality2.getP50() + seconds);
            }
            else if (state == 3)
            {
                OperatorQuality quality3 = dicAllOperatorData[strOperator];
                quality3.setAvgContinueTime(quality3.getAvgContinueTime() + seconds);
            }
        }

        /// <summary>
        /// Lists that are null or empty are skipped. With no samples at all, defaultValue is
        /// returned; otherwise the pooled mean is cut toward zero. Example: A [10, 20] and B [60]
        /// give 90 / 3 = 30.
        /// </summary>
        private static int GetAverageSecond(Dictionary<string, List<int>> dicData, int defaultValue)
        {
            double total = 0.0;
            int count = 0;
            foreach (KeyValuePair<string, List<int>> pair in dicData)
            {
                if ((pair.Value != null) && (pair.Value.Count != 0))
                {
                    total += pair.Value.Sum();
                    count += pair.Value.Count;
                }
            }
            if (count > 0)
            {
                return (int) (total / ((double) count));
            }
            return defaultValue;
        }

        /// <summary>
        /// A boxed int is returned as it is; any other value goes through ToString and TryParse.
        /// Null, empty text (a DBNull gives empty text) and text that does not parse all yield 0.
        /// </summary>
        private static int ToInt(object value)
        {
            if (value == null)
            {
                return 0;
            }
            if (value.GetType() == typeof(int))
            {
                return (int) value;
            }
            string str = value.ToString();
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int result;
            if (int.TryParse(str, out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Both ends are written out with the ol99ukmDA(7156) format and parsed back, then swapped
        /// if they are reversed, so the order of the arguments does not matter.
        /// </summary>
        private static List<DateTime> GetDayList(DateTime dtOne, DateTime dtTwo)
        {
            List<DateTime> list = new List<DateTime>();
            DateTime time = Convert.ToDateTime(dtOne.ToString(kgbOBx7BanbFa22Hp9.ol99ukmDA(7156)));
            DateTime time2 = Convert.ToDateTime(dtTwo.ToString(kgbOBx7BanbFa22Hp9.ol99ukmDA(7156)));
            if (time > time2)
            {
                DateTime time3 = time;
                time = time2;
                time2 = time3;
            }
            // The list steps one day at a time and includes both ends, so ends on the 1st and the
            // 3rd at the same time of day give three entries.
            while (time2 >= time)
            {
                if (!list.Contains(time))
                {
                    list.Add(time);
                }
                time = time.AddDays(1.0);
            }
            return list;
        }

        /// <summary>
        /// An exact key match wins. Otherwise the first key equal to the name in upper case is
        /// returned. An empty string means the name is absent, and callers then add a new entry.
        /// Example: with "Ann" stored, "ANN" returns "Ann".
        /// </summary>
        private static string FindOperatorKey(Dictionary<string, OperatorQuality> dicCheck, string strOName)
        {
            if (dicCheck.ContainsKey(strOName))
            {
                return strOName;
            }
            string str = "";
            foreach (KeyValuePair<string, OperatorQuality> pair in dicCheck)
            {
                if (pair.Key.ToUpper() == strOName.ToUpper())
                {
                    str = pair.Key;
                    break;
                }
            }
            return str;
        }
    }
}
