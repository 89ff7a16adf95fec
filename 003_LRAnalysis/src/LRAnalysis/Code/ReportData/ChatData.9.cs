/*
 * Aggregates chat history from a SQLite file into per-department, per-day statistics on a worker
 * thread. The thread procedure walks the requested range one calendar day at a time, runs the same
 * command with that day's bounds as parameters, and folds each row into a DepartmentChatDay keyed
 * by department id. Finished days build up in a local list that is appended to the static
 * m_listDepartmentChatDay under SpecData2.objlock, after which the wait handle from the state
 * tuple is set so a caller waiting on it can continue.
 */
using LRAnalysis.Code.SpecialData;
using Net.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// Thread entry point. obj must be a Tuple of start, end, the BackgroundWorker polled for
        /// cancellation, and the EventWaitHandle to signal. Any other type throws
        /// InvalidCastException at the cast, before anything is signalled.
        /// </summary>
        private static void ThreadGetDepartmentDataDay(object obj)
        {
            var state = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime dtStart = state.Item1;
            DateTime dtEnd = state.Item2;
            BackgroundWorker bw = state.Item3;
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(@" WHERE 1=1 ");
            sbWhere.Append("");
            // Holds the results of every completed day. It is merged into the shared list only at
            // the end, so a cancelled run contributes nothing.
            List<DepartmentChatDay> ListDd = new List<DepartmentChatDay>();
            try
            {
                using (var cn = new SQLiteConnection(SQLSource.SQL(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    // Cancellation is checked once after opening and again for every row read.
                    // Each early return sets the wait handle so a waiter is not left blocked.
                    if (bw.CancellationPending)
                    {
                        cn.Close();
                        state.Item4.Set();
                        return;
                    }
                    using (var cmd = new SQLiteCommand(cn))
                    {
                        // temp_store = 2 makes SQLite keep temporary tables and indices in memory
                        // for this connection.
                        cmd.CommandText = "PRAGMA temp_store = 2";
                        cmd.ExecuteNonQuery();
                        cmd.CommandType = CommandType.Text;
                        // The command text is set once and reused; only its parameters change from
                        // day to day.
                        cmd.CommandText = sbWhere.ToString();
                        while (dtStart < dtEnd)
                        {
                            // A fresh dictionary per day gives each department at most one entry
                            // per day.
                            Dictionary<int, DepartmentChatDay> dictDd = new Dictionary<int, DepartmentChatDay>();
                            cmd.Parameters.Clear();

                            DateTime dtTemp = dtStart.AddDays(1);
                            // The slice ends at 23:59:59 of dtStart's day, clamped to dtEnd. For
                            // example, dtStart at 10:30 on the 5th gives an end of 23:59:59 on the
                            // 5th, and the next slice starts at 00:00:00 on the 6th.
                            DateTime dtTempEnd = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, 0, 0, 0).AddSeconds(-1);
                            if (dtTempEnd > dtEnd)
                            {
                                dtTempEnd = dtEnd;
                            }
                            // Parameters are recreated each day after the Clear above, and the
                            // slice bounds are bound as DbType.Date.
                            SQLiteParameter[] parameters = {
                            new SQLiteParameter("@date_start",DbType.Date),
                            new SQLiteParameter("@date_end",DbType.Date)
                        };
                            parameters[0].Value = dtStart;
                            parameters[1].Value = dtTempEnd;
                            foreach (SQLiteParameter p in parameters)
                            {
                                cmd.Parameters.Add(p);
                            }
                            using (SQLiteDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    if (bw.CancellationPending)
                                    {
                                        dr.Close();
                                        cn.Close();
                                        state.Item4.Set();
                                        return;
                                    }
                                    DepartmentChatDay dd = new DepartmentChatDay();
                                    // Every row of a slice is stamped with midnight of the slice's
                                    // day.
                                    DateTime datetimeday = new DateTime(dtTempEnd.Year, dtTempEnd.Month, dtTempEnd.Day, 0, 0, 0);
                                    string strdepartmentid = dr["department_id"].ToString();
                                    int departmentid;
                                    // A department id that does not parse becomes 0, so all such
                                    // rows are grouped together under key 0.
                                    int.TryParse(strdepartmentid, out departmentid);
                                    dd.setdatetime(datetimeday);
                                    dd.setdepartmentid(departmentid);
                                    string strkind = dr["kind"].ToString();
                                    string tag = dr["tag"].ToString();

                                    int kind;
                                    int.TryParse(strkind, out kind);
                                    int value;
                                    int.TryParse(dr["value"].ToString(), out value);
                                    int intspeak;
                                    int.TryParse(dr["speak"].ToString(), out intspeak);
                                    // For kinds 5 to 7, CaluturnScore recomputes the kind from
                                    // value and speak, and the counters below see that result
                                    // instead of the stored kind.
                                    if (kind > 4 && kind < 8)
                                        kind = CaluturnScore(value, intspeak);
                                    List<int> sidkind = GetSidKind(tag);
                                    // Every kind other than 1 counts as a turn. Kinds 2 to 7 each
                                    // also increment one dedicated counter, while any other kind
                                    // only affects count and turn.
                                    if (dictDd.ContainsKey(departmentid))
                                    {
                                        dictDd[departmentid].count++;
                                        dictDd[departmentid].turn += (kind == 1 ? 0 : 1);
                                        dictDd[departmentid].success += (kind == 5 ? 1 : 0);
                                        dictDd[departmentid].customcancel += (kind == 6 ? 1 : 0);
                                        dictDd[departmentid].agentcancel += (kind == 7 ? 1 : 0);
                                        dictDd[departmentid].proposaltime += (kind == 4 ? 1 : 0);
                                        dictDd[departmentid].proposalsuccess += (kind == 3 ? 1 : 0);
                                        dictDd[departmentid].proposalfaile += (kind == 2 ? 1 : 0);

                                        // For each sid that GetSidKind returns for the row's tag,
                                        // turneffect keeps a running count per sid.
                                        foreach (int sid in sidkind)
                                        {
                                            if (!dictDd[departmentid].turneffect.ContainsKey(sid))
                                            {
                                                dictDd[departmentid].turneffect.Add(sid, 1);
                                            }
                                            else
                                            {
                                                dictDd[departmentid].turneffect[sid] = dictDd[departmentid].turneffect[sid] + 1;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // The first row for a department creates its entry with
                                        // the same kind-to-counter mapping as the increment branch
                                        // above.
                                        DepartmentChatDay cdd = new DepartmentChatDay();
                                        cdd.setdatetime(datetimeday);
                                        cdd.setdepartmentid(departmentid);
                                        cdd.count = 1;
                                        cdd.turn = kind == 1 ? 0 : 1;
                                        cdd.success = kind == 5 ? 1 : 0;
                                        cdd.customcancel = kind == 6 ? 1 : 0;
                                        cdd.agentcancel = kind == 7 ? 1 : 0;
                                        cdd.proposaltime = kind == 4 ? 1 : 0;
                                        cdd.proposalsuccess = kind == 3 ? 1 : 0;
                                        cdd.proposalfaile = kind == 2 ? 1 : 0;
                                        cdd.turneffect = new Dictionary<int, int>();
                                        foreach (int sid in sidkind)
                                        {
                                            if (!cdd.turneffect.ContainsKey(sid))
                                            {
                                                cdd.turneffect.Add(sid, 1);
                                            }

                                        }
                                        dictDd.Add(departmentid, cdd);
                                    }

                                }
                                dr.Close();
                            }

                            // Stepping one second past the slice end lands on the next midnight.
                            // When the slice end equals dtEnd, this moves dtStart past dtEnd and
                            // ends the loop.
                            dtStart = dtTempEnd.AddSeconds(1);
                            ListDd.AddRange(dictDd.Values.ToList());
                            // Forces a garbage collection after each day, once that day's results
                            // have been copied into ListDd.
                            GC.Collect();
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as an HTML message box. Execution then still
                // merges the days completed before the error and signals the handle.
                TaskDialogHtml.ShowMessageBoxHtml("【错误】" + ex.ToString());
            }

            try
            {
                // Taking SpecData2.objlock serialises appends to the static list with any other
                // code that takes the same lock.
                System.Threading.Monitor.Enter(SpecData2.objlock);
                m_listDepartmentChatDay.AddRange(ListDd);
            }
            finally
            {
                System.Threading.Monitor.Exit(SpecData2.objlock);
            }
            // Signals completion on both the normal path and the error path.
            state.Item4.Set();
        }
    }
}
