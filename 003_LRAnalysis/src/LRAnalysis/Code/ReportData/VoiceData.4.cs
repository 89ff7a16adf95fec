/*
 * Builds a text report of voice counts per domain for a date range from daily rows in a SQLite
 * table of domain counts. One pass over the query results fills two collections: a list of per-day
 * records and a dictionary of running totals keyed by domain name. After the read, the domains are
 * ranked by total voice count. The method then lists every calendar day in the range and writes,
 * for up to ten top-ranked domains, that domain's voice count on that day. A database error is
 * only logged, so the result is built from whatever rows were read before it, which may be none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 语音报表数据
    /// </summary>
    public partial class VoiceData
    {
        /// <summary>
        /// 按时间终端查询
        /// </summary>
        public string GetVoiceDomainJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            List<VoiceDomain> listOrder;

            //每日的终端总访问量
            StringBuilder sqlDomainDay = new StringBuilder();

            // Reads only rows of the daily kind in the range; grouping by the domain and every
            // count column merges rows that are identical in all of them, and the output is
            // ordered by the latest date in each group.
            sqlDomainDay.Append(@"SELECT DomainFlagName,TotalCount, SearchCount,InviteCount,ChatCount,VoiceCount,LostListedCount,GetToCount,VirtualCount,       
PhoneOrderCount,InvitealCount,LeaveMessageCount, TurnCount,  date(max(datetime(OnTimeDate)))   FROM [ReportTelvaNex].[dbo].[DomainCount] 
where OnTimeDate>='{0}' and OnTimeDate<='{1}' and OnTimeType='day'
GROUP by DomainFlagName,TotalCount, SearchCount,InviteCount,ChatCount,VoiceCount,LostListedCount,GetToCount,VirtualCount,       
PhoneOrderCount,InvitealCount,LeaveMessageCount, TurnCount
 ORDER BY date(max(datetime(OnTimeDate)))
");
            // Both range bounds are given as Date-typed parameters that are attached to the
            // command before it runs.
            SQLiteParameter[] sqlParams = new SQLiteParameter[]
				{
					new SQLiteParameter("@dtStart", System.Data.DbType.Date),
					new SQLiteParameter("@dtEnd", System.Data.DbType.Date)
				};
            sqlParams[0].Value = dtStart;
            sqlParams[1].Value = dtEnd;

            // Keyed by domain name, this holds one accumulating total per domain across the whole
            // range; dayValue keeps one entry per row that has a usable date.
            Dictionary<string, VoiceDomain> translateRery = new Dictionary<string, VoiceDomain>();
            List<VoiceDomainDay> dayValue = new List<VoiceDomainDay>();

            try
            {
                #region 查询日数据
                using (SQLiteConnection cn = new SQLiteConnection(SQLiteHelper.SQLiteConnectionString))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        cmd.CommandText = sqlDomainDay.ToString();
                        cmd.CommandType = System.Data.CommandType.Text;
                        foreach (SQLiteParameter p in sqlParams)
                        {
                            cmd.Parameters.Add(p);
                        }

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Rows with a blank or whitespace domain name are all pooled under
                                // one fixed label, so they share a single total and a single day
                                // series.
                                string domainTemp = reader["DomainFlagName"].ToString();
               

                                if (domainTemp == null || domainTemp.Trim().Length == 0)
                                {
                                    domainTemp = "直接访问";
                                }
                                int totalCount = 0;
                                // int.TryParse leaves the out value at 0 when the text is empty or
                                // not a number, so a null or bad cell counts as zero rather than
                                // throwing.
                                int.TryParse(reader["TotalCount"].ToString(), out totalCount);
                                int searchCount = 0;
                                int.TryParse(reader["SearchCount"].ToString(), out searchCount);
                                int inviteCount = 0;
                                 int.TryParse(reader["InviteCount"].ToString(), out inviteCount);
                                int chatCount = 0;
                                 int.TryParse(reader["ChatCount"].ToString(), out chatCount);
                                int voiceCount = 0;
                                int.TryParse(reader["VoiceCount"].ToString(), out voiceCount);
                                int lostListedCount = 0;
                                 int.TryParse(reader["LostListedCount"].ToString(), out lostListedCount);
                                int getToCount = 0;
                                int.TryParse(reader["GetToCount"].ToString(), out getToCount);
                                int phoneOrderCount = 0;
                                int.TryParse(reader["PhoneOrderCount"].ToString(), out phoneOrderCount);
                                int invitealCount = 0;
                                int.TryParse(reader["InvitealCount"].ToString(), out invitealCount);
                                int leaveMessageCount = 0;
                                int.TryParse(reader["LeaveMessageCount"].ToString(), out leaveMessageCount);
                                string turnEffectStr = reader["TurnCount"].ToString();
                                // The returned dictionary maps int keys to int counts and is
                                // merged per domain below.
                                var turnDictionary = GetTurnEffecatValue(turnEffectStr);

                                string onTimeDate = reader["OnTimeDate"].ToString();
                                // A row whose date is empty or unparsable stays at MinValue, so it
                                // gets no day record but still adds to the domain totals below.
                                DateTime dtOnTimeDate = DateTime.MinValue;
                                if (onTimeDate.Length > 0)
                                {
                                    DateTime.TryParse(onTimeDate, out dtOnTimeDate);
                                }

                                if (dtOnTimeDate != DateTime.MinValue)
                                {

                                    // Because newDay is freshly created, each += below starts from
                                    // zero and just stores this row's count.
                                    VoiceDomainDay newDay = new VoiceDomainDay();
                                    newDay.OnTimeDate = dtOnTimeDate;
                                    newDay.DomainFlagName = domainTemp;
                                    newDay.SearchCountTotal = searchCount;
                                    newDay.TotalCountTotal = totalCount;
                                    VoiceDomainDay voiceDomainDay = newDay;
                                    voiceDomainDay.LostListedCountTotal += lostListedCount;
                                    voiceDomainDay.VoiceCountTotal += voiceCount;
                                    voiceDomainDay.InviteCountTotal += inviteCount;
                                    voiceDomainDay.ChatCountTotal += chatCount;
                                    voiceDomainDay.PhoneOrderCountTotal += phoneOrderCount;
                                    voiceDomainDay.GetToCountTotal += getToCount;
                                    voiceDomainDay.InvitealCountTotal += invitealCount;
                                    voiceDomainDay.LeaveMessageCountTotal += leaveMessageCount;
                                    newDay.turneffect = turnDictionary;
                                    dayValue.Add(voiceDomainDay);
                                }
                                //获取全局终端分析表【软转化】累加对象
                                if (translateRery.ContainsKey(domainTemp))
                                {
                                    translateRery[domainTemp].TotalCountTotal = translateRery[domainTemp].TotalCountTotal + totalCount;
                                    translateRery[domainTemp].SearchCountTotal = translateRery[domainTemp].SearchCountTotal + searchCount;
                                    translateRery[domainTemp].ChatCountTotal = translateRery[domainTemp].ChatCountTotal + chatCount;
                                    translateRery[domainTemp].VoiceCountTotal = translateRery[domainTemp].VoiceCountTotal + voiceCount;
                                    translateRery[domainTemp].InviteCountTotal = translateRery[domainTemp].InviteCountTotal + inviteCount;
                                    translateRery[domainTemp].LostListedCountTotal = translateRery[domainTemp].LostListedCountTotal + lostListedCount;
                                    translateRery[domainTemp].GetToCountTotal = translateRery[domainTemp].GetToCountTotal + getToCount;
                                    translateRery[domainTemp].PhoneOrderCountTotal = translateRery[domainTemp].PhoneOrderCountTotal + phoneOrderCount;
                                    translateRery[domainTemp].LeaveMessageCountTotal = translateRery[domainTemp].LeaveMessageCountTotal + leaveMessageCount;
                                    translateRery[domainTemp].InvitealCountTotal = translateRery[domainTemp].InvitealCountTotal + invitealCount;
                                    if (turnDictionary.Count > 0)
                                    {
                                        // Turn counts are summed key by key, and unseen keys are
                                        // added; merging {1:3, 2:1} into {1:2} gives {1:5, 2:1}.
                                        foreach (KeyValuePair<int, int> turnItem in turnDictionary)
                                        {
                                            if (translateRery[domainTemp].turneffect.ContainsKey(turnItem.Key))
                                            {
                                                translateRery[domainTemp].turneffect[turnItem.Key] += turnItem.Value;
                                            }
                                            else
                                            {
                                                translateRery[domainTemp].turneffect.Add(turnItem.Key, turnItem.Value);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    VoiceDomain newDomainTemp = new VoiceDomain();
                                    newDomainTemp.TotalCountTotal = totalCount;
                                    newDomainTemp.SearchCountTotal = searchCount;
                                    newDomainTemp.InviteCountTotal = inviteCount;
                                    newDomainTemp.DomainFlagName = domainTemp;
                                    newDomainTemp.ChatCountTotal = chatCount;
                                    newDomainTemp.VoiceCountTotal = voiceCount;
                                    newDomainTemp.LostListedCountTotal = lostListedCount;
                                    newDomainTemp.GetToCountTotal = getToCount;
                                    newDomainTemp.PhoneOrderCountTotal = phoneOrderCount;
                                    newDomainTemp.LeaveMessageCountTotal = leaveMessageCount;
                                    newDomainTemp.InvitealCountTotal = invitealCount;
                             
                                    // No copy is made here, so this row's dictionary object itself
                                    // becomes the domain's accumulator and later rows for the
                                    // domain add into it.
                                    newDomainTemp.turneffect = turnDictionary;     

                                    translateRery.Add(domainTemp, newDomainTemp);

                                }
                            }
                            reader.Close();
                        }

                    }
                    cn.Close();
                }
                #endregion
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so execution continues to the ranking and
                // formatting with the data gathered so far.
                IOHelper.WriteLog("时段转化抛异常：" + e.ToString());
            }
            // Sorting by total voice count is stable, so domains with equal totals keep the order
            // in which the dictionary yields them.
            listOrder = translateRery.Values.ToList().OrderByDescending(p => p.VoiceCountTotal).ToList();
            // The header lists every ranked domain, while the per-day section below is capped at
            // ten.
            string domainStr = string.Join("", listOrder.Select(p => p.DomainFlagName));

            // Produces each calendar day from the earlier to the later bound, inclusive, at
            // midnight; reversed bounds are swapped first, and the format-and-convert round trip
            // drops the time of day. For example, day 1 at 15:00 to day 3 at 09:00 yields three
            // dates, day 1 to day 3 at 00:00.
            Func<DateTime, DateTime, List<DateTime>> getAllDates = (dtOne, dtTwo) =>
            {
                List<DateTime> listAll = new List<DateTime>();
                int x = 0;
                DateTime dtBegin = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtCurrent = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dtBegin > dtCurrent)
                {
                    DateTime dtTemp = dtBegin;
                    dtBegin = dtCurrent;
                    dtCurrent = dtTemp;
                }
                while (dtCurrent >= dtBegin)
                {
                    x++;
                    if (!listAll.Contains(dtBegin)) listAll.Add(dtBegin);
                    dtBegin = dtBegin.AddDays(1);
                }
                return listAll;
            };
            List<DateTime> dtAll = getAllDates(dtStart, dtEnd);

            StringBuilder sbRet = new StringBuilder();
            // Only the first ten domains by voice total get a per-day series; fewer are used when
            // fewer exist.
            int domainCount = listOrder.Count >= 10 ? 10 : listOrder.Count;
            // Every day of the range produces an entry, including days with no rows in the table.
            foreach (DateTime item in dtAll)
            {
                sbRet.Append(string.Concat("", item.ToString("yyyy-MM-dd HH:mm:ss"), ""));
                StringBuilder sbDay = new StringBuilder();
                for (int i = 0; i < domainCount; i++)
                {
                    int dayCount = 0;
                    // The day record must match both the domain and the exact DateTime, so a
                    // stored date that still carries a time of day never matches the midnight
                    // value and reports 0. Find returns only the first match, so if the grouping
                    // leaves several rows for one domain on one day, only the first count is used.
                    if (dayValue.Any(p => p.DomainFlagName == listOrder[i].DomainFlagName && p.OnTimeDate == item))
                    {
                        dayCount = dayValue.Find(p => p.DomainFlagName == listOrder[i].DomainFlagName && p.OnTimeDate == item).VoiceCountTotal;
                    }
                    // A domain with no record for this day is written with a count of 0, so each
                    // day entry names the same domains in the same ranked order.
                    sbDay.Append(string.Concat(new string[] { "", listOrder[i].DomainFlagName, "", dayCount.ToString(), "" }));
                }
                if (sbDay.Length > 0) sbDay.Remove(sbDay.Length - 1, 1);
                sbRet.Append(sbDay.ToString());
                sbRet.Append("");
            }
            if (sbRet.Length > 0) sbRet.Remove(sbRet.Length - 1, 1);
            // The result is the domain header followed by the per-day section; when no rows were
            // read, both parts are empty.
            return string.Concat(new string[] { "", domainStr, "", sbRet.ToString(), "" });
        }

    }
}
