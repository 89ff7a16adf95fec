/*
 * Runs as a worker-thread body that reads per-day Baidu channel quality totals from the
 * password-protected SQLite history file and publishes them to the shared
 * m_listBaiduQualityAllOperator list. It walks the requested range one calendar day at a time,
 * runs the same grouped query for each day, and splits each row's station field so that one row
 * feeds several per-station totals. The caller passes its range, a BackgroundWorker for
 * cancellation and a wait handle in one tuple, and waits on that handle, which is set on every
 * exit path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Threading;
using System.ComponentModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// The object parameter must be a Tuple of start, end, BackgroundWorker and
        /// EventWaitHandle, as a thread start delegate supplies it; any other type fails the cast
        /// before the try block and the handle is never set.
        /// </summary>
        private static void ThreadGetBaiduQualityAllOperatorData(object obj)
        {
            var param = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var start = param.Item1;
            var end = param.Item2;
            var bgWorker = param.Item3;
            // The helper turns a reader cell into text so that an empty station value can be
            // detected before splitting.
            Func<object, string> f = x => x.ToString(); var strSql = new StringBuilder();
            // Only the date bounds are parameters; the same command text is reused for every day,
            // with the parameters replaced each time.
            strSql.AppendFormat(@"select f.ChannelId, f.CallDate, f.CallStation, sum(f.SendNum) as Schedule1,
            sum(f.SendNum) as SendSchedule,sum(f.RealNum) as SendSchedule,
            sum(f.ChgNum) as SchedulVolume,sum(f.7DayRealNum) as DeliverySchedule, sum(f.7DayChgNum) as DeliveryVolume,
            sum(f.7DayRealNum) as N,sum(f.RealNum) as SendNum,sum(f.ChgSchedule),Area 
            from Table1 f where f.ChannelType = 'baidu' and f.CallDate>=@date1 and f.CallDate<=@date2 group by f.ChannelId, f.CallStation");
            // Collects the per-station results of all days; it is copied to the shared list only
            // after the loop ends or an exception is logged.
            var temp = new List<BaiduQualityAllOperator>();
            try
            {
                // Connection string is built from the history file path and its password held in
                // PublicClass.
                using (var conn = new SQLiteConnection(SQLiteHelper.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    //取消，返回空
                    if (bgWorker.CancellationPending)
                    {
                        // Cancelling here sets the handle without touching the shared list, so its
                        // previous contents stay visible to the caller.
                        conn.Close();
                        param.Item4.Set();
                        return;
                    }
                    using (var sqldr = new SQLiteCommand(conn))
                    {
                        sqldr.CommandText = "";
                        sqldr.ExecuteNonQuery();
                        sqldr.CommandType = CommandType.Text;
                        sqldr.CommandText = strSql.ToString();
                        // Each pass covers one window from start to the last second of start's
                        // day, clipped to end, so a range spanning three dates runs three queries.
                        while (start <= end)
                        {
                            // Fresh per day, so a station gets one entry per day and totals never
                            // carry across days.
                            var temp1 = new Dictionary<string, BaiduQualityAllOperator>();
                            sqldr.Parameters.Clear();
                            var date1 = start.AddDays(1);
                            // Example: a start of 10:30 gives date1 at 10:30 the next day,
                            // truncated to midnight and minus one second, so date2 is 23:59:59 on
                            // start's own day.
                            var date2 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0).AddSeconds(-1);
                            // On the final day the window stops at the caller's end time rather
                            // than at midnight.
                            if (date2 > end)
                            {
                                date2 = end;
                            }
                            var pams = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@date1", DbType.Date),
                                new SQLiteParameter("@date2", DbType.Date)
                            };
                            pams[0].Value = start;
                            pams[1].Value = date2;
                            foreach (var item in pams)
                            {
                                sqldr.Parameters.Add(item);
                            }
                            using (var dr = sqldr.ExecuteReader() as SQLiteDataReader)
                            {
                                while (dr.Read())
                                {
                                    // Cancellation is checked once per row; returning here drops
                                    // all days collected so far and leaves the shared list
                                    // unchanged.
                                    if (bgWorker.CancellationPending)
                                    {
                                        dr.Close();
                                        conn.Close();
                                        //set释放
                                        param.Item4.Set();
                                        return;
                                    }
                                    else
                                    {
                                        // Every entry made for this window is stamped with
                                        // midnight of the window's day, whatever time start
                                        // carried.
                                        var calldatetime = new DateTime(date2.Year, date2.Month, date2.Day, 0, 0, 0);
                                        var station = f(dr["station"]);
                                        if (station.Length == 0)
                                        {
                                            continue;
                                        }
                                        // A value such as "A|B||C" yields A, B and C; empty pieces
                                        // are dropped, and a value made only of separators skips
                                        // the row.
                                        var stations = station.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (stations.Length == 0)
                                        {
                                            continue;
                                        }
                                        decimal sendCount1, chgSchedule1, sendSchedule1;
                                        decimal e1, p417, e_7day, p417_7day;
                                        decimal schedule1, schedulVolume1, deliverySchedule1, deliveryVolume1;
                                        decimal chgSchedule_7day, sendSchedule_7day;
                                        // TryParse sets its out value to zero when the text does
                                        // not parse, so a missing or non-numeric cell adds nothing
                                        // instead of aborting the row.
                                        decimal.TryParse(dr["SendNum"].ToString(), out sendCount1);
                                        decimal.TryParse(dr["ChgSchedule"].ToString(), out chgSchedule1);
                                        decimal.TryParse(dr["SendSchedule"].ToString(), out sendSchedule1);
                                        decimal.TryParse(dr["RealNum"].ToString(), out e1);
                                        decimal.TryParse(dr["ChgNum"].ToString(), out p417);
                                        decimal.TryParse(dr["Schedule1"].ToString(), out schedule1);
                                        decimal.TryParse(dr["SchedulVolume"].ToString(), out schedulVolume1);
                                        decimal.TryParse(dr["DeliverySchedule"].ToString(), out deliverySchedule1);
                                        decimal.TryParse(dr["DeliveryVolume"].ToString(), out deliveryVolume1);
                                        decimal.TryParse(dr["7dayChgSchedule"].ToString(), out chgSchedule_7day);
                                        decimal.TryParse(dr["7daySendSchedule"].ToString(), out sendSchedule_7day);
                                        decimal.TryParse(dr["7dayRealNum"].ToString(), out e_7day);
                                        decimal.TryParse(dr["7dayChgNum"].ToString(), out p417_7day);
                                        // Each listed station receives the whole row's values, so
                                        // a row naming two stations counts in full toward both.
                                        foreach (var callStation in stations)
                                        {
                                            if (temp1.ContainsKey(callStation))
                                            {
                                                var temp2 = temp1[callStation];
                                                temp2.SendCount = temp2.SendCount + sendCount1;
                                                temp2.ChgSchedule = temp2.ChgSchedule + chgSchedule1;
                                                temp2.SendSchedule = temp2.SendSchedule + sendSchedule1;
                                                temp2.E = temp2.E + e1;
                                                temp2.P417 = temp2.P417 + p417;
                                                temp2.Schedule1 = temp2.Schedule1 + schedule1;
                                                temp2.SchedulVolume = temp2.SchedulVolume + schedulVolume1;
                                                temp2.DeliverySchedule = temp2.DeliverySchedule + deliverySchedule1;
                                                temp2.DeliveryVolume = temp2.DeliveryVolume + deliveryVolume1;
                                                temp2.ChgSchedule_7day = temp2.ChgSchedule_7day + chgSchedule_7day;
                                                temp2.SendSchedule_7day = temp2.SendSchedule_7day + sendSchedule_7day;
                                                temp2.E_7day = temp2.E_7day + e_7day;
                                                temp2.P417_7day = temp2.P417_7day + p417_7day;
                                                // N counts the rows that contributed to this station
                                                // on this day, not a summed column.
                                                temp2.N = temp2.N + 1;
                                            }
                                            else
                                            {
                                                // The first row seen for a station that day creates
                                                // its entry with the row's values and N of one.
                                                var temp2 = new BaiduQualityAllOperator();
                                                temp2.CallDateTime = calldatetime;
                                                temp2.CallStation = callStation;
                                                temp2.SendCount = sendCount1;
                                                temp2.ChgSchedule = chgSchedule1;
                                                temp2.SendSchedule = sendSchedule1;
                                                temp2.E = e1;
                                                temp2.P417 = p417;
                                                temp2.Schedule1 = schedule1;
                                                temp2.SchedulVolume = schedulVolume1;
                                                temp2.DeliverySchedule = deliverySchedule1;
                                                temp2.DeliveryVolume = deliveryVolume1;
                                                temp2.ChgSchedule_7day = chgSchedule_7day;
                                                temp2.SendSchedule_7day = sendSchedule_7day;
                                                temp2.E_7day = e_7day;
                                                temp2.P417_7day = p417_7day;
                                                temp2.N = 1;
                                                temp1.Add(callStation, temp2);
                                            }
                                        }
                                    }
                                }
                                dr.Close();
                            }
                            // Next window starts one second after date2, that is, midnight of the
                            // following day, which ends the loop once it passes end.
                            start = date2.AddSeconds(1);
                            // The day's per-station entries are appended in dictionary order after
                            // its reader is closed.
                            temp.AddRange(temp1.Values.ToList());
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; execution then falls through, so the shared list
                // receives whatever days finished before the failure.
                FrmInfo.OutHistoryLog("渠道质量数据" + ex.ToString());
            }
            // The shared list is replaced as a whole only on this path; the caller should read it
            // after the handle below is set.
            m_listBaiduQualityAllOperator.Clear();
            m_listBaiduQualityAllOperator.AddRange(temp);
            //返回
            param.Item4.Set();
        }

    }
}
