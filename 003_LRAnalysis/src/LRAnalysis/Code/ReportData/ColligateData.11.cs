/*
 * Counts rows of the cadretransfer table in the history SQLite file per calendar day and per harea
 * on a worker thread, then appends the counts to the shared m_listIntegratedDepartmentDay list.
 * The thread routine gets its date range, BackgroundWorker and wait handle as one tuple. It walks
 * the range one day window at a time and groups each window's rows into IntegratedDepartmentDay
 * objects, which it buffers locally. The buffer is merged into the shared list only after the loop
 * ends or fails, under the flag lock. Every exit path inside the routine signals the wait handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LRAnalysis.Code.CadreData;
using LRAnalysis.Code.CorrectData;
using LRAnalysis.Code.DataAttribute;
using LRAnalysis.Code.LRJW;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// obj must be a Tuple&lt;DateTime, DateTime, BackgroundWorker, EventWaitHandle&gt;;
        /// otherwise the cast throws before any try block runs and the wait handle is never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetIntegratedDepartmentDataDay(object obj)
        {
            var param = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var startdate = param.Item1;
            var enddate = param.Item2;
            var backgroundWorker = param.Item3;
            var waithandle = param.Item4;
            StringBuilder strWhere = new StringBuilder();
            // buyhouse counts rows where any one of the three house-property flags equals 1.
            strWhere.Append(",sum(case when housepropertyisbidding=1 or housepropertyisneedbuy=1 or housepropertyisplanbuy=1 then 1 else 0 end) as buyhouse");
            strWhere.Append(" from cadretransfer");
            // Rows from every day collect here and reach the shared list in a single merge at the
            // end, so the shared list is touched once per run.
            List<IntegratedDepartmentDay> listday = new List<IntegratedDepartmentDay>();
            try
            {
                using (var connection = new SQLiteConnection(PublicClass.historyfile.Sqliter(PublicClass.historyfilepwd)))
                {
                    connection.Open();

                    // Cancelling before the first query returns without merging anything, but the
                    // handle is still set so a waiter is not left blocked.
                    if (backgroundWorker.CancellationPending)
                    {
                        SQLiteConnection.ClearPool(connection);
                        waithandle.Set();
                        return;
                    }
                    using (var cmd = new SQLiteCommand(connection))
                    {
                        cmd.CommandText = "select count(1) as rs,firstday,harea," +
                                          "sum(case origin WHEN 1 then 1 else 0 end) as datasourcecount," +
                                          "sum(case origin=0 WHEN 1 then 1 else 0 end) as otherorigin," +
                                          "sum(case isrecomm WHEN 1 then 1 else 0 end) as recomm," +
                                          "sum(case state WHEN 1 then 1 else 0 end) as passnum," +
                                          "sum(case state WHEN 2 then 1 else 0 end) as nopassnum," +
                                          "sum(case when worknature='事业编制' then 1 else 0 end) as cadrenum,sid";
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = strWhere.ToString();
                        while (startdate < enddate)
                        {
                            Dictionary<Int32, IntegratedDepartmentDay> hisdatehandle = new Dictionary<int, IntegratedDepartmentDay>();
                            // Parameters are cleared on each pass so the command carries only the
                            // current window's @startfirstday/@endfirstday pair.
                            cmd.Parameters.Clear();
                            DateTime d = startdate.AddDays(1);
                            // A start of 14:30 gives d at 14:30 the next day; midnight of that day
                            // minus one second gives 23:59:59 on the start's own day. The clamp
                            // below shortens the last window to enddate.
                            DateTime dateend = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0).AddSeconds(-1);
                            if (dateend >= enddate) dateend = enddate;

                            var pars = new SQLiteParameter[]
                                                {
                                                    new SQLiteParameter("@startfirstday",DbType.Date),
                                                    new SQLiteParameter("@endfirstday",DbType.Date)
                                                };
                            SQLiteParameter parstartfirstday = pars[0];
                            parstartfirstday.Value = startdate;
                            SQLiteParameter pwherelasttime = pars[1];
                            pwherelasttime.Value = dateend;

                            foreach (SQLiteParameter par in pars)
                                cmd.Parameters.Add(par);
                            using (var reader = (SQLiteDataReader) cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Cancelling mid-read throws away the current day's dictionary
                                    // and every earlier day held in listday.
                                    if (backgroundWorker.CancellationPending)
                                    {
                                        reader.Close();
                                        SQLiteConnection.ClearPool(connection);
                                        waithandle.Set();
                                        return;
                                    }
                                    // Each row gets the window's calendar day rather than a date
                                    // read from the row; since a window never crosses midnight,
                                    // this is the start day.
                                    DateTime firstday = new DateTime(dateend.Year, dateend.Month, dateend.Day);
                                    int harea = 0;
                                    // A harea that fails to parse becomes 0, so such rows are
                                    // pooled under area 0. The count columns below fall back to 0
                                    // the same way.
                                    int.TryParse(reader["harea"].ToString(), out harea);

                                    var datasourcecount = reader["datasourcecount"].ToString();
                                    var sid = reader["sid"].ToString();
                                    var passcount = reader["passnum"].ToString();
                                    var recommcount = reader["recomm"].ToString();
                                    int icount = 0;
                                    int npasscount = 0;
                                    int passcount1 = 0;
                                    int.TryParse(datasourcecount, out passcount1);
                                    int.TryParse(passcount, out npasscount);
                                    int.TryParse(recommcount, out icount);
                                    var sids = GetSidKind(sid);
                                    // TalkCount counts rows whose datasourcecount is not 1.
                                    // SuccessCount counts rows whose datasourcecount is between 5
                                    // and 7 inclusive, so 6 counts and 8 does not. RequestCount
                                    // and InviteCount count passnum values of 1 and 2.
                                    if (hisdatehandle.ContainsKey(harea))
                                    {
                                        hisdatehandle[harea].VisitorCount += 1;
                                        hisdatehandle[harea].TalkCount += passcount1 == 1 ? 0 : 1;
                                        hisdatehandle[harea].Cpv += icount;
                                        hisdatehandle[harea].RequestCount += npasscount == 1 ? 1 : 0;
                                        hisdatehandle[harea].InviteCount += (npasscount == 2 ? 1 : 0);
                                        hisdatehandle[harea].SuccessCount += (passcount1 < 5 || passcount1 > 7) ? 0 : 1;
                                        // For an area already seen this day, each value from
                                        // GetSidKind adds one to its turneffect entry, and a
                                        // repeated value adds once per occurrence.
                                        foreach (var sidvalue in sids)
                                        {
                                            if (hisdatehandle[harea].turneffect.ContainsKey(sidvalue))
                                            {
                                                hisdatehandle[harea].turneffect[sidvalue] = hisdatehandle[harea].turneffect[sidvalue] + 1;
                                            }
                                            else
                                            {
                                                hisdatehandle[harea].turneffect.Add(sidvalue, 1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        IntegratedDepartmentDay ci = new IntegratedDepartmentDay();
                                        ci.Day = firstday;
                                        ci.AreaNum = harea;
                                        ci.VisitorCount = 1;
                                        ci.TalkCount = passcount1 == 1 ? 0 : 1;
                                        ci.Cpv = icount;
                                        ci.RequestCount = npasscount == 1 ? 1 : 0;
                                        ci.InviteCount = npasscount == 2 ? 1 : 0;
                                        ci.SuccessCount = (passcount1 < 5 || passcount1 > 7) ? 0 : 1;
                                        ci.turneffect = new Dictionary<int, int>();
                                        foreach (var sidvalue in sids)
                                        {
                                            // For a newly seen area, a repeated value is recorded
                                            // only once, with a count of 1.
                                            if (!ci.turneffect.ContainsKey(sidvalue))
                                            {
                                                ci.turneffect.Add(sidvalue, 1);
                                            }
                                        }
                                        hisdatehandle.Add(harea, ci);
                                    }
                                }
                                reader.Close();
                            }
                            // The next window starts one second after this one ends, which is
                            // midnight. After a window clamped to enddate, this moves past enddate
                            // and ends the loop.
                            startdate = dateend.AddSeconds(1);
                            // The dictionary is rebuilt for each window, so each area appears at
                            // most once per day in listday.
                            listday.AddRange(hisdatehandle.Values.ToList());
                            RunGarbageCollection();
                        }
                    }
                    SQLiteConnection.ClearPool(connection);
                }
            }
            catch (Exception ex)
            {
                // A failure is only reported to the user. Execution goes on, so rows gathered
                // before the failure are still merged and the handle is still set.
                MessageBox.Show("获取综合管理得统计数据操作异常" + ex);
            }
            try
            {
                // The merge runs between AcquireFlagLock and ReleaseFlagLock. The release sits in
                // finally so an exception during AddRange does not leave the lock held.
                AcquireFlagLock();
                m_listIntegratedDepartmentDay.AddRange(listday);
            }
            finally
            {
                ReleaseFlagLock();
            }
            // The handle is set after the merge, so a thread waiting on it finds this run's rows
            // already in the shared list.
            waithandle.Set();
        }
    }
}
