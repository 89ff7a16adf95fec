/*
 * Counts chat messages from the SQLite history database into hourly ChatDayTime buckets and
 * supplies a date-by-date sync loop. ThreadGetChatDayTime takes all of its inputs in one object
 * argument, which must be a Tuple of start time, end time, worker and wait handle. It runs one
 * parameterised query per calendar day and groups the rows it reads by hour. It then appends the
 * buckets to the shared m_listChatDayTimeDay under a lock and sets the wait handle.
 * StartSyncChatDayTimeData walks the dates of a range and passes each one, with the same worker,
 * to SyncChatDayTimeData.
 */
using C1.C1Zip;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// The cast of obj happens outside the try, so an argument of any other type throws before
        /// the wait handle can be set. On cancellation the method returns without touching
        /// m_listChatDayTimeDay. Item4 is set on cancellation, after a caught error and on
        /// completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetChatDayTime(object obj)
        {
            var param = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var dtStart = param.Item1;
            var dtEnd = param.Item2;
            var worker = param.Item3;
            // Truncates each message time to the whole hour by integer-dividing its epoch seconds
            // by 3600 and multiplying back; for example 10:47:12 becomes 10:00:00.
            var groupby = new StringBuilder();
            groupby.Append(" group by ");
            groupby.Append(" datetime((strftime('%s', i.\"date\")/3600)*3600, 'unixepoch') ");

            var listDay = new List<ChatDayTime>();
            try
            {
                using (var con = new SQLiteConnection(MD5Code.DecryptDataForSQLite(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    con.Open();
                    // Cancellation is checked before any query runs, so nothing is added to the
                    // shared list.
                    if (worker.IsAbortOrCancel())
                    {
                        con.Close();
                        param.Item4.Set();
                        return;
                    }
                    using (var con1 = new SQLiteCommand(con))
                    {
                        // The command object is created once and reused for every day's query;
                        // only its two parameters are replaced on each pass.
                        con1.CommandText = "PRAGMA synchronous = OFF";
                        con1.ExecuteNonQuery();
                        con1.CommandType = CommandType.Text;
                        con1.CommandText = groupby.ToString();

                        // Walks the range one calendar day at a time, clipping the last pass to
                        // dtEnd.
                        while (dtStart <= dtEnd)
                        {
                            // The buckets are recreated on each day pass and keyed by the
                            // hour-truncated message time.
                            var dic = new Dictionary<DateTime, ChatDayTime>();
                            con1.Parameters.Clear();
                            // Example: a dtStart of 15:30 gives an edate of 23:59:59 on the same
                            // day, and the next pass starts at 00:00:00 on the following day.
                            var date = dtStart.AddDays(1);
                            var edate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0).AddSeconds(-1);
                            if (edate > dtEnd)
                                edate = dtEnd;
                            var parameters = new[]
                            {
                                new SQLiteParameter("date1", DbType.Date),
                                new SQLiteParameter("date2", DbType.Date),
                            };
                            parameters[0].Value = dtStart;
                            parameters[1].Value = edate;
                            foreach (var parameter in parameters)
                                con1.Parameters.Add(parameter);

                            using (var row = (SQLiteDataReader)con1.ExecuteReader())
                            {
                                while (row.Read())
                                {
                                    // A cancel here also discards the days already collected in
                                    // listDay.
                                    if (worker.IsAbortOrCancel())
                                    {
                                        row.Close();
                                        con.Close();
                                        param.Item4.Set();
                                        return;
                                    }
                                    var day = row["thedate"].ToString();
                                    // Rows with an empty or unparseable date are skipped, because
                                    // a failed TryParse leaves MinValue.
                                    if (day.Length == 0)
                                        continue;
                                    DateTime date1 = DateTime.MinValue;
                                    System.DateTime.TryParse(day, out date1);
                                    if (date1 == DateTime.MinValue)
                                        continue;
                                    var date2 = new DateTime(date1.Year, date1.Month, date1.Day, date1.Hour, 0, 0);
                                    // A value that fails to parse leaves 0, so such a row counts
                                    // as a message and as an out message but lands in no
                                    // per-status counter.
                                    int.TryParse(row["cchId"].ToString(), out int status);
                                    int.TryParse(row["cchData3"].ToString(), out int data3);
                                    int.TryParse(row["imType"].ToString(), out int fsImType);
                                    // Statuses 5 to 7 are replaced by the result of
                                    // GetOnlineStatus for cchData3 and imType, so every counter
                                    // below sees the mapped value.
                                    if (status > 4 && status < 8)//加入在线规则
                                        status = GetOnlineStatus(data3, fsImType);
                                    if (dic.ContainsKey(date2))
                                    {
                                        var chat2 = dic[date2];
                                        chat2.MessageTimes++;
                                        // MessageOutTimes counts every status except 1, while only
                                        // statuses 2 to 7 have their own counter.
                                        chat2.MessageOutTimes += status == 1 ? 0 : 1;
                                        if (status == 5)
                                            chat2.MessageStatus5++;
                                        if (status == 6)
                                            chat2.MessageStatus6++;
                                        if (status == 7)
                                            chat2.MessageStatus7++;
                                        if (status == 4)
                                            chat2.MessageStatus4++;
                                        if (status == 3)
                                            chat2.MessageStatus3++;
                                        if (status == 2)
                                            chat2.MessageStatus2++;
                                    }
                                    else
                                    {
                                        // The first row for an hour seeds its bucket using the
                                        // same counting rules.
                                        var chat = new ChatDayTime();
                                        chat.ChatDay = date2;
                                        chat.MessageTimes = 1;
                                        chat.MessageOutTimes = status == 1 ? 0 : 1;
                                        chat.MessageStatus5 = status == 5 ? 1 : 0;
                                        chat.MessageStatus6 = status == 6 ? 1 : 0;
                                        chat.MessageStatus7 = status == 7 ? 1 : 0;
                                        chat.MessageStatus4 = status == 4 ? 1 : 0;
                                        chat.MessageStatus3 = status == 3 ? 1 : 0;
                                        chat.MessageStatus2 = status == 2 ? 1 : 0;
                                        dic.Add(date2, chat);
                                    }
                                }
                                row.Close();
                            }
                            dtStart = edate.AddSeconds(1);
                            // The day's buckets are added once its reader is finished, and
                            // GcHelper.CollectOnce runs after each day.
                            listDay.AddRange(dic.Values.ToList());
                            GcHelper.CollectOnce();
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, and days completed before it still reach the
                // shared list below.
                MsgHelper.Show("读取数据库时出现异常\r\n" + ex.ToString());
            }
            try
            {
                // Locks the shared list so the AddRange does not interleave with other code that
                // locks the same list.
                Monitor.Enter(m_listChatDayTimeDay);
                m_listChatDayTimeDay.AddRange(listDay);
            }
            finally
            {
                Monitor.Exit(m_listChatDayTimeDay);
            }
            // Signals the waiter even when no rows were collected.
            param.Item4.Set();
        }

        /// <summary>
        /// Stops before the next date as soon as the worker reports abort or cancel, so later dates
        /// are left unsynced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncChatDayTimeData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            foreach (var date in dtStart.AllDatesTo(dtEnd))
            {
                if (worker.IsAbortOrCancel())
                    return;

                SyncChatDayTimeData(date, worker);
            }
        }
    }
}
