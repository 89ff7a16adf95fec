/*
 * Reads daily quality metrics from the SQLite history file on a worker thread and adds per-day,
 * per-budget-kind totals to the shared m_listBaiduQualityOperatorFirst. The thread argument is a
 * tuple of start time, end time, the BackgroundWorker polled for cancellation, and a wait handle
 * that is closed when the thread finishes or is cancelled. The span is cut into windows that each
 * end at a day's last second, and the same SQL text runs once per window. Rows are grouped by
 * whether their budget column is empty. Results build up in a local list and reach the shared
 * list, under a lock, once the loop ends or an exception is logged; a cancellation returns without
 * publishing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Data.SQLite;
using Net.HtmlUI;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// Kept out of line, so the method stays a distinct frame in stack traces such as the one
        /// written to the log on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ThreadGetBaiduQualityOperatorFirstData(object obj)
        {
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> o;
            DateTime bdt, edt; BackgroundWorker bgWorker;
            Func<object, string> fFunc;
            StringBuilder sbSql;
            List<BaiduQualityOperatorFirst> sqlitelistBaiduQualityOperatorFirst;
            // The cast is outside the try block, so an argument of another shape throws out of the
            // thread instead of being logged.
            o = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            bdt = o.Item1;
            edt = o.Item2;
            bgWorker = o.Item3;
            // Turns the budget column into a group key: null, DBNull (whose ToString is empty) or
            // empty text gives DayBudget, and any other value gives OtherBudget, so each window
            // yields at most two aggregated items.
            fFunc = (obj_val) =>
            {
                if (obj_val == null || string.IsNullOrEmpty(obj_val.ToString()))
                {
                    return "DayBudget";
                }
                return "OtherBudget";
            };
            sbSql = new StringBuilder();
            // Each fragment filters its table by datetime(g_date) between @d_date and @d_date2, so
            // both tables are cut to the same window on every pass.
            sbSql.Append(
                @" union all 
                    select  a.drg_budget, 
                    a.effective_requests,
                    a.matched_requests, 
                    a.displayed_requests, 
                    a.eligible_clicks,
	                a.imprs, 
                    a.clicks,
                    a.cost , 
                    a.cpm, 
                    a.ctr,  
                    a.conversions,  
                    a.cost_per_conversion, 
                    a.conversion_rate,  
                    a.g_date 
                    from re_baiduqavebudgets a
	                where datetime(a.g_date) between @d_date and @d_date2 ; "
                );
            sbSql.Append(
                @" union all  
	                select a.drg_group_budget,
                    a.effective_requests, 
                    a.matched_requests,
                    a.displayed_requests, 
                    a.eligible_clicks,
	                a.imprs,  
                    a.clicks, 
                    a.cost  ,
                    a.cpm, 
                    a.ctr,  
                    a.conversions, 
                    a.cost_per_conversion , 
                    a.conversion_rate,  
                    a.g_date 
                    from re_budgetquality a
                    where datetime(a.g_date) between @d_date and @d_date2 ; "
                );
            // Collects the items of all windows; it is merged into the shared list only after the
            // try block.
            sqlitelistBaiduQualityOperatorFirst = new List<BaiduQualityOperatorFirst>();
            try
            {
                // The using block disposes the connection on every exit, including the early
                // cancellation returns.
                using (SQLiteConnection sqliteCnn = new SQLiteConnection(Double2ExcelRead.CommonFuntions.UpDownConversion(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    sqliteCnn.Open();
                    // Checked once before any query runs, so a cancellation that is already
                    // pending costs nothing more than opening the file.
                    if (bgWorker.CancellationPending)
                    {
                        sqliteCnn.Close();
                        o.Item4.Close();
                        return;
                    }
                    using (
                        SQLiteCommand sqlitecmd = new SQLiteCommand(sqliteCnn))
                    {
                        // Runs a query that matches no rows against re_historyfile before the real
                        // text is set; if that table is missing it throws, and control goes to the
                        // catch with no rows read.
                        sqlitecmd.CommandText = "select * from re_historyfile where 1=2; ";
                        sqlitecmd.ExecuteNonQuery();
                        sqlitecmd.CommandType = System.Data.CommandType.Text;
                        // The command text is set once and reused by every window; only the
                        // parameters change between passes.
                        sqlitecmd.CommandText = sbSql.ToString();
                        while (bdt <= edt)
                        {
                            // A new dictionary for each window keeps one day's totals from flowing
                            // into the next.
                            Dictionary<string, BaiduQualityOperatorFirst> dicBaiduQualityOperatorFirst = new Dictionary<string, BaiduQualityOperatorFirst>();
                            // Parameters are added again on each pass, so without this clear the
                            // collection would grow with duplicate names.
                            sqlitecmd.Parameters.Clear();
                            DateTime dt = bdt.AddDays(1);
                            // The window ends at the last second of bdt's day: a start of 10:00
                            // gives an end of 23:59:59 on that same day.
                            DateTime tempet = new DateTime(dt.Year, dt.Month, dt.Day).AddSeconds(-1);
                            // Clamps the final window to the requested end, so an edt of 15:00
                            // ends the last window at 15:00 rather than 23:59:59.
                            if (tempet > edt)
                            {
                                tempet = edt;
                            }
                            SQLiteParameter[] sqliteParameter = { 
                                                 new SQLiteParameter("d_date",System.Data.DbType.Date),
                                                 new SQLiteParameter("d_date2",System.Data.DbType.Date)};

                            sqliteParameter[0].Value = bdt;
                            sqliteParameter[1].Value = tempet;

                            foreach (var spara in sqliteParameter)
                            {
                                sqlitecmd.Parameters.Add(spara);
                            }
                            using (SQLiteDataReader dataReader = (SQLiteDataReader)sqlitecmd.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    // A cancellation seen while reading returns at once and drops
                                    // the local list, including windows that are already finished.
                                    if (bgWorker.CancellationPending)
                                    {
                                        dataReader.Close();
                                        sqliteCnn.Close();
                                        o.Item4.Close();
                                        return;
                                    }
                                    // Every item of a window is stamped with midnight of that
                                    // window's day.
                                    DateTime td = new DateTime(tempet.Year, tempet.Month, tempet.Day, 0, 0, 0);
                                    string adgroupbudget = fFunc(dataReader["drg_budget"]);
                                    if (adgroupbudget.Length == 0)
                                    {
                                        continue;
                                    }
                                    decimal deffectivereqs = 0;
                                    // When TryParse fails, for example on a NULL column, it leaves
                                    // the out value at 0, so such columns add nothing to the
                                    // totals.
                                    decimal.TryParse(dataReader["effective_requests"].ToString(), out deffectivereqs);
                                    decimal dmatchedreqs = 0;
                                    decimal.TryParse(dataReader["matched_requests"].ToString(), out dmatchedreqs);
                                    decimal ddisplayreqs = 0;
                                    decimal.TryParse(dataReader["displayed_requests"].ToString(), out ddisplayreqs);
                                    decimal delecliks = 0;
                                    decimal.TryParse(dataReader["eligible_clicks"].ToString(), out delecliks);
                                    decimal dimprs = 0;
                                    decimal.TryParse(dataReader["imprs"].ToString(), out dimprs);
                                    decimal dclicks = 0;
                                    decimal.TryParse(dataReader["clicks"].ToString(), out dclicks);
                                    decimal dcost = 0;
                                    decimal.TryParse(dataReader["cost"].ToString(), out dcost);
                                    decimal dcpm = 0;
                                    decimal.TryParse(dataReader["cpm"].ToString(), out dcpm);
                                    decimal dctr = 0;
                                    decimal.TryParse(dataReader["ctr"].ToString(), out dctr);
                                    decimal dconversions = 0;
                                    decimal.TryParse(dataReader["conversions"].ToString(), out dconversions);
                                    decimal dcost_per_conversion = 0;
                                    decimal.TryParse(dataReader["cost_per_conversion"].ToString(), out dcost_per_conversion);
                                    decimal dconversion_rate = 0;
                                    decimal.TryParse(dataReader["conversion_rate"].ToString(), out dconversion_rate);
                                    decimal dcpc = 0;
                                    decimal.TryParse(dataReader["cpc"].ToString(), out dcpc);

                                    bool isallbudget = dicBaiduQualityOperatorFirst.ContainsKey(adgroupbudget);

                                    // Rows of the same kind are summed: two DayBudget rows with
                                    // clicks 3 and 5 give one item with clicks 8 and
                                    // HaveValueCount 2.
                                    if (isallbudget)
                                    {
                                        BaiduQualityOperatorFirst bqop = dicBaiduQualityOperatorFirst[adgroupbudget];
                                        bqop.effective_requests += deffectivereqs;
                                        bqop.matched_requests += dmatchedreqs;
                                        bqop.displayed_requests += ddisplayreqs;
                                        bqop.eligible_clicks += delecliks;
                                        bqop.imprs += dimprs;
                                        bqop.clicks += dclicks;
                                        bqop.cost += dcost;
                                        // The ratio columns are summed like the counts, so they
                                        // hold totals across rows rather than per-row values;
                                        // HaveValueCount gives the number of rows summed.
                                        bqop.cpm += dcpm;
                                        bqop.ctr += dctr;
                                        bqop.conversions += dconversions;
                                        bqop.cost_per_conversion += dcost_per_conversion;
                                        bqop.conversion_rate += dconversion_rate;
                                        bqop.cpc += dcpc;
                                        bqop.HaveValueCount += 1;
                                    }
                                    else
                                    {
                                        // The first row of a kind in a window creates the item
                                        // that later rows of that kind add into.
                                        BaiduQualityOperatorFirst item = new BaiduQualityOperatorFirst();
                                        item.g_date = td;
                                        item.datebudgetnot = adgroupbudget;
                                        item.effective_requests = deffectivereqs;
                                        item.matched_requests = dmatchedreqs;
                                        item.displayed_requests = ddisplayreqs;
                                        item.eligible_clicks = delecliks;
                                        item.imprs = dimprs;
                                        item.clicks = dclicks;
                                        item.cost = dcost;
                                        item.cpm = dcpm;
                                        item.ctr = dctr;
                                        item.conversions = dconversions;
                                        item.cost_per_conversion = dcost_per_conversion;
                                        item.conversion_rate = dconversion_rate;
                                        item.cpc = dcpc;
                                        item.HaveValueCount = 1;
                                        dicBaiduQualityOperatorFirst.Add(adgroupbudget, item);
                                    }
                                }
                                dataReader.Close();
                            }
                            // The next window starts one second after this end, which is midnight
                            // of the next day; once the window has been clamped to edt, bdt
                            // becomes edt plus one second and the loop ends.
                            bdt = tempet.AddSeconds(1);
                            // Adds one item for each budget kind seen in the window; a window with
                            // no rows adds nothing.
                            sqlitelistBaiduQualityOperatorFirst.AddRange(dicBaiduQualityOperatorFirst.Values.ToList());
                        }
                    }
                    sqliteCnn.Close();
                }
            }
            catch (Exception ex)
            {
                // After logging, execution falls through, so items from windows finished before
                // the failure are still published.
                PublicClass.addlog("(LRAnalysis.Code.ReportData.ThreadGetBaiduQualityOperatorFirstData)：" + ex.ToString());
            }
            // Appends under a lock on the shared list, so this thread's additions are serialised
            // with any other code that locks the same list.
            lock (m_listBaiduQualityOperatorFirst)
            {
                m_listBaiduQualityOperatorFirst.AddRange(sqlitelistBaiduQualityOperatorFirst);
            }
            // Closed on both the normal and the error path, just as the cancellation returns close
            // it before leaving.
            o.Item4.Close();
        }
    }
}
