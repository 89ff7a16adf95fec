/*
 * Reads chat records from the SQLite history file for a date range on a worker thread and turns
 * them into per-day SourceChatDay tallies. ThreadGetSourceDataDay gets its range, a
 * BackgroundWorker for cancellation and a wait handle in one Tuple. It walks the range one
 * calendar day at a time with a single reused command, and merges rows with equal begindate text
 * into one record that counts sessions, thorn styles and turn-effect kinds. Results are gathered
 * locally and appended to the static m_listSourceChatDay only at the end; then the wait handle is
 * set so the code that started the thread can go on.
 */
using LRAnalysis.Code.EventMark;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 出发日期每天聊天次数、次数最多的聊天时段
    /// </summary>
    public partial class ChatData
    {
        #region 生成数据

        //返回总的数据
        private static List<SourceChatDay> m_listSourceChatDay;

        /// <summary>
        /// Thread entry point: obj must be a Tuple of start, end, BackgroundWorker and
        /// EventWaitHandle, or the cast below throws before any work is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ThreadGetSourceDataDay(object obj)
        {
            Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, System.Threading.EventWaitHandle> tu = (Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, System.Threading.EventWaitHandle>)obj;
            DateTime dtStart = tu.Item1;
            DateTime dtEnd = tu.Item2;
            System.ComponentModel.BackgroundWorker threadwork = tu.Item3;

            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append("SELECT A.* FROM u_chat as A");
            sqlstr.Append(" Where A.begindate >= @startD AND A.begindate <= @endD");
            sqlstr.Append(" And eventname <> '%CHAT_START_MONITOR%' and eventname <> '%CHAT_STOP_MONITOR%' order by begindate ASC");
            // Holds every day's tallies locally, so a cancelled run never adds partial results to
            // m_listSourceChatDay.
            List<SourceChatDay> chatDayList = new List<SourceChatDay>();
            try
            {
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(GlobalVariable.GetConnstr(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is checked once after opening and then before each row is read;
                    // in both cases Item4 is set and the method returns without touching the
                    // shared list.
                    if (threadwork.CancellationPending)
                    {
                        conn.Close();
                        tu.Item4.Set();
                        return;
                    }
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                    {
                        cmd.CommandText = "";
                        cmd.ExecuteNonQuery();
                        cmd.CommandType = CommandType.Text;
                        // The same SQL text and command object serve every day of the loop; only
                        // the parameter values change from one day to the next.
                        cmd.CommandText = sqlstr.ToString();
                        // Each pass covers one calendar day, clipped to dtStart at the front and
                        // dtEnd at the back.
                        while (dtStart <= dtEnd)
                        {
                            Dictionary<string, SourceChatDay> dicChatDay = new Dictionary<string, SourceChatDay>();

                            // Clearing is needed because the command is reused; otherwise the
                            // previous day's @startD and @endD would stay in the collection next
                            // to the new ones.
                            cmd.Parameters.Clear();

                            DateTime dtCurrentDay = dtStart.AddDays(1);//当前天的下一天
                            // Midnight after dtStart minus one second is 23:59:59 of dtStart's
                            // day. With dtStart at D 10:30 and dtEnd at D+2 08:00 the windows are
                            // D 10:30–23:59:59, D+1 00:00–23:59:59 and D+2 00:00–08:00.
                            DateTime dtEndTime = new DateTime(dtCurrentDay.Year, dtCurrentDay.Month, dtCurrentDay.Day) - TimeSpan.FromSeconds(1);
                            if (dtEndTime > dtEnd)
                            {
                                dtEndTime = dtEnd;
                            }

                            var para = new System.Data.SQLite.SQLiteParameter[]
                            {
                                new System.Data.SQLite.SQLiteParameter("@startD", System.Data.DbType.Date),
                                new System.Data.SQLite.SQLiteParameter("@endD", System.Data.DbType.Date),
                            };
                            para[0].Value = dtStart;
                            para[1].Value = dtEndTime;
                            foreach (var p in para)
                            {
                                cmd.Parameters.Add(p);
                            }

                            using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    if (threadwork.CancellationPending)
                                    {
                                        reader.Close();
                                        conn.Close();
                                        tu.Item4.Set();
                                        return;
                                    }
                                    SourceChatDay chatday = new SourceChatDay();
                                    // The day being queried at midnight; every row of this window
                                    // gets the same StartTime.
                                    DateTime sDate = new DateTime(dtEndTime.Year, dtEndTime.Month, dtEndTime.Day);
                                    string begindate = NC.NE(reader["begindate"].ToString());
                                    chatday.StartTime = sDate;
                                    chatday.ChatDay = begindate;
                                    string Thorn_style = reader["Thorn_style"].ToString();
                                    string netgroupid = reader["netgroupid"].ToString();
                                    int thornstyle;
                                    // A value that does not parse leaves thornstyle at 0, which
                                    // counts only toward SessionCount and SendCount below.
                                    int.TryParse(Thorn_style, out thornstyle);
                                    int srcid, groupid;
                                    int.TryParse(reader["sourceid"].ToString(), out srcid);
                                    int.TryParse(reader["groupid"].ToString(), out groupid);
                                    // Styles 5 to 7 are replaced by the value EventMarkHelper
                                    // derives from the row's sourceid and groupid, so the counters
                                    // below see the mapped style.
                                    if (thornstyle >= 5 && thornstyle <= 7)
                                    {
                                        thornstyle = EventMarkHelper.GetThornStyle(srcid, groupid);
                                    }

                                    // Kinds derived from netgroupid; each one is tallied in the
                                    // day's turneffect dictionary.
                                    List<int> turneffect = GetSidKind(netgroupid);
                                    //会话数
                                    if (dicChatDay.ContainsKey(begindate))
                                    {
                                        // Rows whose NC.NE-converted begindate is already a key
                                        // are merged: each adds one session, SendCount grows for
                                        // any style other than 1, and each other counter grows
                                        // only for its own style number.
                                        dicChatDay[begindate].SessionCount++;
                                        //发送
                                        dicChatDay[begindate].SendCount += (thornstyle == 1 ? 0 : 1);
                                        dicChatDay[begindate].FinancePayCount += (thornstyle == 5 ? 1 : 0);//5
                                        dicChatDay[begindate].AssistCount += (thornstyle == 6 ? 1 : 0);//6
                                        dicChatDay[begindate].AccDoneCount += (thornstyle == 7 ? 1 : 0);//7
                                        dicChatDay[begindate].TLPDoneCount += (thornstyle == 4 ? 1 : 0);//4
                                        dicChatDay[begindate].TLPStartCount += (thornstyle == 3 ? 1 : 0);//3
                                        dicChatDay[begindate].PROts += (thornstyle == 2 ? 1 : 0);//2

                                        #region turn
                                        foreach (var k in turneffect)
                                        {
                                            if (!dicChatDay[begindate].turneffect.ContainsKey(k))
                                            {
                                                dicChatDay[begindate].turneffect.Add(k, 1);
                                            }
                                            else
                                            {
                                                // Each occurrence of a kind adds one to that kind's
                                                // count for this key.
                                                dicChatDay[begindate].turneffect[k] = dicChatDay[begindate].turneffect[k] + 1;
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // First row for this key: the record starts with one
                                        // session and its own turneffect dictionary, so later rows
                                        // can add to it.
                                        SourceChatDay pv = new SourceChatDay();
                                        pv.StartTime = sDate;
                                        pv.ChatDay = begindate;

                                        pv.SessionCount = 1;
                                        //发送
                                        pv.SendCount += (thornstyle == 1 ? 0 : 1);//1
                                        pv.FinancePayCount += (thornstyle == 5 ? 1 : 0);//5
                                        pv.AssistCount += (thornstyle == 6 ? 1 : 0);//6
                                        pv.AccDoneCount += (thornstyle == 7 ? 1 : 0);//7
                                        pv.TLPDoneCount += (thornstyle == 4 ? 1 : 0);//4
                                        pv.TLPStartCount += (thornstyle == 3 ? 1 : 0);//3
                                        pv.PROts += (thornstyle == 2 ? 1 : 0);//2

                                        #region turn
                                        pv.turneffect = new Dictionary<int, int>();
                                        foreach (var k in turneffect)
                                        {
                                            if (!pv.turneffect.ContainsKey(k))
                                            {
                                                pv.turneffect.Add(k, 1);
                                            }
                                        }
                                        #endregion
                                        dicChatDay.Add(begindate, pv);
                                    }
                                }
                                reader.Close();
                            }

                            // The next window starts one second after this one ends, which is
                            // 00:00:00 of the following day or just past dtEnd, and that ends the
                            // loop.
                            dtStart = dtEndTime.AddSeconds(1);

                            // Keys are only unique within one day's dictionary; the values are
                            // appended to the local list day by day.
                            chatDayList.AddRange(dicChatDay.Values.ToList());
                            // Forces a collection after each day, once that day's dictionary and
                            // reader are no longer referenced.
                            GC.Collect();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                // After a logged error the method does not return: days finished before the
                // failure are still appended and Item4 is still set.
                tmpLogger.Error("获取源数据对象出错！。" + exc.ToString());
            }

            try
            {
                // Marks the append as a critical region for the host; this takes no lock on
                // m_listSourceChatDay.
                Thread.BeginCriticalRegion();
                m_listSourceChatDay.AddRange(chatDayList);
            }
            finally
            {
                Thread.EndCriticalRegion();
            }

            // Releases whoever waits on the handle once the results are in the shared list.
            tu.Item4.Set();
        }

        #endregion
    }
}
