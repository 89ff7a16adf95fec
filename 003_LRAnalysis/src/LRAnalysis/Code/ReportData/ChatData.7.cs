/*
 * Builds per-day, per-region tallies of records from the history SQLite table over a date range,
 * and runs as a thread body given a tuple of start time, end time, a BackgroundWorker and a wait
 * handle. The range is cut into calendar-day slices, each queried separately, and its rows are
 * grouped by region code into AreaChatDay counters for kind values and turn-effect codes. Finished
 * days collect in a local list that is appended to the shared m_listAreaChatDay under a lock. The
 * wait handle is set on each exit path, so a caller blocked on it resumes after cancellation, an
 * error or normal completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        #region 感言数据统计

        /// <summary>
        /// Thread entry point, so the argument arrives as object and is cast back to the four-item
        /// tuple; a cast failure happens before the try block and the wait handle is then never
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ThreadGetAreaDataDay(object obj)
        {
            Tuple<DateTime, DateTime, BackgroundWorker, System.Threading.EventWaitHandle> para =
                (Tuple<DateTime, DateTime, BackgroundWorker, System.Threading.EventWaitHandle>) obj;
            DateTime d1 = para.Item1;
            DateTime d2 = para.Item2;
            BackgroundWorker backgroundWorker = para.Item3;

            StringBuilder sb = new StringBuilder();
            // One statement serves every day slice; only the @d1 and @d2 parameter values change
            // per iteration.
            sb.Append(@"select BelongReginCode,OperationRecord,kind,StartTime, Sid from conditioninfo Where StartTime>=@d1 and StartTime<=@d2");
            List<AreaChatDay> listAreaChatDay = new List<AreaChatDay>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.historyfile + PublicClass.historyfilepwd))
                {
                    conn.Open();
                    // Cancellation returns before anything reaches m_listAreaChatDay, so a
                    // cancelled run contributes no partial days, but the handle is still set.
                    if (backgroundWorker.CancellationPending)
                    {
                        conn.Close();
                        para.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        command.CommandText = "Set Names 'gbk';";
                        command.ExecuteNonQuery();
                        command.CommandType = CommandType.Text;
                        command.CommandText = sb.ToString();
                        // Day slicing: if d1 is 08:30 on one day, dtemp2 becomes 23:59:59 that
                        // same day; the next slice starts at 00:00:00 the following day, and the
                        // last slice's end is clamped to d2. The loop stops once d1 passes d2.
                        while (d1 <= d2)
                        {
                            // A fresh dictionary per slice keeps regions from different days
                            // apart, giving one AreaChatDay per region per day; regions with no
                            // rows that day get no entry.
                            Dictionary<string, AreaChatDay> dicAreaDay = new Dictionary<string, AreaChatDay>();
                            // Parameters are cleared each pass because the same command object is
                            // reused for every slice.
                            command.Parameters.Clear();
                            DateTime d3 = d1.AddDays(1);
                            DateTime dtemp2 = new DateTime(d3.Year, d3.Month, d3.Day, 0, 0, 0).AddSeconds(-1);
                            if (dtemp2 > d2) dtemp2 = d2;
                            SQLiteParameter[] pas =
                            {
                                new SQLiteParameter("@d1", DbType.Date), new SQLiteParameter("@d2", DbType.Date),
                            };
                            pas[0].Value = d1;
                            pas[1].Value = dtemp2;
                            foreach (SQLiteParameter p in pas)
                            {
                                command.Parameters.Add(p);
                            }
                            using (SQLiteDataReader dr = (SQLiteDataReader) command.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Cancellation is checked for every row, so a long day can be
                                    // abandoned mid-read.
                                    if (backgroundWorker.CancellationPending)
                                    {
                                        dr.Close();
                                        conn.Close();
                                        para.Item4.Set();
                                        return;
                                    }
                                    AreaChatDay areaday = new AreaChatDay();
                                    // Every record of the slice is stamped with midnight of that
                                    // day, not its own StartTime.
                                    DateTime dtemp = new DateTime(dtemp2.Year, dtemp2.Month, dtemp2.Day, 0, 0, 0);
                                    string regioid = dr["BelongReginCode"].ToString().ToStrNumberBase();
                                    areaday.DateTime = dtemp;
                                    areaday.AreaID = regioid;
                                    string kind1 = dr["kind"].ToString();
                                    string sid = dr["Sid"].ToString();
                                    int nKind;
                                    // A failed parse leaves 0; kind 0 counts toward CaseCount and
                                    // FliterCount but toward no Line counter.
                                    int.TryParse(kind1, out nKind);
                                    int nStandardMinute;
                                    int.TryParse(dr["StandardMinute"].ToString(), out nStandardMinute);
                                    int nRealityMinute;
                                    int.TryParse(dr["RealityMinute"].ToString(), out nRealityMinute);
                                    // Kinds 5 to 7 are replaced by the result of
                                    // GetTreatmentDecisionKind from the standard and actual
                                    // minutes, so the Line counters below use the derived kind.
                                    if (nKind > 4 && nKind < 8)
                                        nKind = GetTreatmentDecisionKind(nStandardMinute, nRealityMinute);
                                    List<int> listTurnEffect = GetSidKind(sid);
                                    // The first row of a region creates its counters at 0 or 1;
                                    // later rows add to them. Example: raw kinds 1, 3, 3 for one
                                    // region give CaseCount 3, FliterCount 2 (every kind except 1)
                                    // and LineTFCount 2.
                                    if (!dicAreaDay.ContainsKey(regioid))
                                    {
                                        AreaChatDay areaday2 = new AreaChatDay();
                                        areaday2.DateTime = dtemp;
                                        areaday2.AreaID = regioid;
                                        areaday2.CaseCount = 1;
                                        areaday2.FliterCount = nKind == 1 ? 0 : 1;
                                        areaday2.LineOpenCount = nKind == 5 ? 1 : 0;
                                        areaday2.LineSlowCount = nKind == 6 ? 1 : 0;
                                        areaday2.LineCloseCount = nKind == 7 ? 1 : 0;
                                        areaday2.LineSelfCount = nKind == 4 ? 1 : 0;
                                        areaday2.LineTFCount = nKind == 3 ? 1 : 0;
                                        areaday2.LineOthersCount = nKind == 2 ? 1 : 0;
                                        areaday2.turneffect = new Dictionary<int, int>();
                                        // On the first row a code repeated in listTurnEffect is
                                        // stored once with count 1.
                                        foreach (int i1 in listTurnEffect)
                                        {
                                            if (!areaday2.turneffect.ContainsKey(i1))
                                            {
                                                areaday2.turneffect.Add(i1, 1);
                                            }
                                        }
                                        dicAreaDay.Add(regioid, areaday2);
                                    }
                                    else
                                    {
                                        dicAreaDay[regioid].CaseCount = dicAreaDay[regioid].CaseCount + 1;
                                        dicAreaDay[regioid].FliterCount =
                                            dicAreaDay[regioid].FliterCount + (nKind == 1 ? 0 : 1);
                                        dicAreaDay[regioid].LineOpenCount =
                                            dicAreaDay[regioid].LineOpenCount + (nKind == 5 ? 1 : 0);
                                        dicAreaDay[regioid].LineSlowCount =
                                            dicAreaDay[regioid].LineSlowCount + (nKind == 6 ? 1 : 0);
                                        dicAreaDay[regioid].LineCloseCount =
                                            dicAreaDay[regioid].LineCloseCount + (nKind == 7 ? 1 : 0);
                                        dicAreaDay[regioid].LineSelfCount =
                                            dicAreaDay[regioid].LineSelfCount + (nKind == 4 ? 1 : 0);
                                        dicAreaDay[regioid].LineTFCount =
                                            dicAreaDay[regioid].LineTFCount + (nKind == 3 ? 1 : 0);
                                        dicAreaDay[regioid].LineOthersCount =
                                            dicAreaDay[regioid].LineOthersCount + (nKind == 2 ? 1 : 0);
                                        // On later rows each occurrence adds one: codes [2,5] on
                                        // the first row then [2] on the next give {2:2, 5:1}.
                                        foreach (int i1 in listTurnEffect)
                                        {
                                            if (!dicAreaDay[regioid].turneffect.ContainsKey(i1))
                                            {
                                                dicAreaDay[regioid].turneffect.Add(i1, 1);
                                                continue;
                                            }
                                            Dictionary<int, int> diacrta1 = dicAreaDay[regioid].turneffect;
                                            int key1 = i1;
                                            diacrta1[key1] = diacrta1[key1] + 1;
                                        }
                                    }
                                }
                                dr.Close();
                            }
                            // The next slice begins one second after this slice's end, at midnight
                            // of the following day.
                            d1 = dtemp2.AddSeconds(1);
                            // Each day's results are appended as soon as the slice is read, so
                            // days finished before an exception are kept.
                            listAreaChatDay.AddRange(dicAreaDay.Values.ToList());
                            Application.DoEvents();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed; execution falls through to publish what was
                // collected and set the handle.
                MessageUtil.ShowError("统计数据【AreaChatDay】失败" + ex.ToString());
            }
            // The shared static list is locked while appending so concurrent writers don't
            // interleave their AddRange calls.
            lock (m_listAreaChatDay)
            {
                m_listAreaChatDay.AddRange(listAreaChatDay);
            }
            // Final signal for the normal and error paths; the early returns above set it
            // themselves.
            para.Item4.Set();
        }

        #endregion 感言数据统计
    }
}
