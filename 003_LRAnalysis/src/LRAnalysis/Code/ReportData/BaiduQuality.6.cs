/*
 * Reads per-keyword-plan Baidu account totals from the encrypted SQLite history file on a worker
 * thread, one calendar day at a time, and adds them to the class's shared account list. The thread
 * gets a start time, an end time, a BackgroundWorker and an EventWaitHandle packed in one tuple.
 * It polls the worker for cancellation and sets the wait handle when it finishes, fails with a
 * caught error, or is cancelled. Rows are gathered in a local list and appended to
 * m_listBaiduQualityeAccount only while the m_d64GetBaiduAccount gate is held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 百度质量度信息
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// Runs the day-by-day query loop and collects the rows into listTotal, then publishes
        /// them. Errors are shown to the user rather than rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetBaiduQualityAccount(object obj)
        {
            // The cast sits outside any try block, so an argument of another type throws here and
            // the wait handle is never set.
            var tuplePara = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var dtStart = tuplePara.Item1;
            var dtEnd = tuplePara.Item2;
            var work = tuplePara.Item3;
            StringBuilder sbSql;
            sbSql = new StringBuilder();
            // Sums each metric per keyword plan for one time window. The window is bound through
            // @BeginTime and @EndTime again for every day slice.
            sbSql.Append(@"SELECT keywordplan,SUM(cost) AS cost,SUM(impression) AS impression,SUM(click) AS click,
                                    SUM(price) AS price,SUM(pcquality) AS pcquality,SUM(mobilequality) AS mobilequality,SUM(convert) AS convert,
                                    SUM(preconvert) AS preconvert,SUM(searchmatch) AS searchmatch,SUM(opposite) AS opposite,
                                    SUM(semhit) AS semhit,SUM(dxthit) AS dxthit,SUM(miphit) AS miphit,SUM(landingpagehit) AS landingpagehit
                            FROM dt_original_account
                            WHERE opertiondate>=@BeginTime AND opertiondate<=@EndTime
                            GROUP BY keywordplan;");
            // Holds every day's entries so the shared list is touched only once, under the gate.
            List<BaiduQualityAccount> listTotal = new List<BaiduQualityAccount>();
            try
            {
                // The connection string is produced by decrypting the history file setting with
                // its password. The using block disposes the connection on every exit, including
                // the early returns.
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.historyfile.DecryptSqliteConnectionStringPwd(PublicClass.historyfilepwd)))
                {
                    con.OpenAndReturn();
                    // Cancelling before any query returns with nothing published, but the handle
                    // is still set so a waiting thread is released.
                    if (work.CancellationPending)
                    {
                        con.Close();
                        tuplePara.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        sqlCmd.SQLiteSynchronous(MiniDAL.SqliteSynchronousType.Normal);
                        sqlCmd.CommandType = CommandType.Text;
                        // The command text is set once; only the parameters change on each pass.
                        sqlCmd.CommandText = sbSql.ToString();
                        // Each pass covers one calendar-day slice of the requested range. The loop
                        // ends once dtStart moves past dtEnd.
                        while (dtStart <= dtEnd)
                        {
                            // Created fresh for each day, so rows from different days are never
                            // merged into one entry.
                            Dictionary<string, BaiduQualityAccount> dicData = new Dictionary<string, BaiduQualityAccount>();
                            // Clears the previous day's parameters; otherwise the Add below would
                            // attach a second @BeginTime and @EndTime.
                            sqlCmd.Parameters.Clear();
                            DateTime dtDateEnd = dtStart.AddDays(1);
                            // Takes midnight of the day after dtStart and subtracts one second,
                            // giving 23:59:59 of dtStart's own day. For example, a start of 10:30
                            // yields an end of 23:59:59 on that same day.
                            dtDateEnd = new DateTime(dtDateEnd.Year, dtDateEnd.Month, dtDateEnd.Day, 0, 0, 0).AddSeconds(-1);
                            // The last slice is clipped to dtEnd. With an end of 18:00, the final
                            // window runs from 00:00:00 to 18:00 of that day.
                            if (dtDateEnd > dtEnd)
                                dtDateEnd = dtEnd;
                            SQLiteParameter[] parameters =
                {
                    new SQLiteParameter("@BeginTime",DbType.Date),
                    new SQLiteParameter("@EndTime",DbType.Date),
                };
                            parameters[0].Value = dtStart;
                            parameters[1].Value = dtDateEnd;
                            foreach (SQLiteParameter p in parameters)
                                sqlCmd.Parameters.Add(p);
                            using (SQLiteDataReader dataReader = (SQLiteDataReader)sqlCmd.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    // Cancelling mid-read also drops the days already gathered in
                                    // listTotal, so nothing is published.
                                    if (work.CancellationPending)
                                    {
                                        dataReader.Close();
                                        con.Close();
                                        tuplePara.Item4.Set();
                                        return;
                                    }
                                    string strKeywordPlanName;
                                    BaiduQualityAccount account;
                                    decimal decValue;
                                    // decimal.TryParse leaves decValue at 0 when a column fails to
                                    // parse, so that metric counts as zero for the row.
                                    strKeywordPlanName = dataReader["keywordplan"].ToString();
                                    DateTime dtDate;
                                    // Every entry is stamped with midnight of the slice's day,
                                    // dropping the time part.
                                    dtDate = new DateTime(dtDateEnd.Year, dtDateEnd.Month, dtDateEnd.Day, 0, 0, 0);
                                    // If this plan name already has an entry for the day, the
                                    // row's values are combined into it through Preevaluation
                                    // instead of replacing it.
                                    if (dicData.ContainsKey(strKeywordPlanName))
                                    {
                                        decimal.TryParse(dataReader["cost"].ToString(), out decValue);
                                        account = dicData[strKeywordPlanName];
                                        account.Cost = account.Cost.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["click"].ToString(), out decValue);
                                        account.Click = account.Click.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["impression"].ToString(), out decValue);
                                        account.Impression = account.Impression.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["price"].ToString(), out decValue);
                                        account.Price = account.Price.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["pcquality"].ToString(), out decValue);
                                        account.PCQuality = account.PCQuality.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["mobilequality"].ToString(), out decValue);
                                        account.MobileQuality = account.MobileQuality.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["convert"].ToString(), out decValue);
                                        account.Convert = account.Convert.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["preconvert"].ToString(), out decValue);
                                        account.PreConvert = account.PreConvert.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["searchmatch"].ToString(), out decValue);
                                        account.SearchMatch = account.SearchMatch.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["opposite"].ToString(), out decValue);
                                        account.Opposite = account.Opposite.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["semhit"].ToString(), out decValue);
                                        account.SemHit = account.SemHit.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["dxthit"].ToString(), out decValue);
                                        account.DxtHit = account.DxtHit.Preevaluation(decValue);
                                        decimal.TryParse(dataReader["miphit"].ToString(), out decValue);
                                        account.MiPHit = account.MiPHit.Preevaluation(decValue);
                                        // CalCount records how many rows were folded into this
                                        // entry.
                                        account.CalCount += 1;
                                        continue;
                                    }
                                    else
                                    {
                                        account = new BaiduQualityAccount();
                                        account.Date = dtDate;
                                        account.KeywordPlan = strKeywordPlanName;
                                        decimal.TryParse(dataReader["cost"].ToString(), out decValue);
                                        account.Cost = decValue;
                                        decimal.TryParse(dataReader["click"].ToString(), out decValue);
                                        account.Click = decValue;
                                        decimal.TryParse(dataReader["impression"].ToString(), out decValue);
                                        account.Impression = decValue;
                                        decimal.TryParse(dataReader["price"].ToString(), out decValue);
                                        account.Price = decValue;
                                        decimal.TryParse(dataReader["pcquality"].ToString(), out decValue);
                                        account.PCQuality = decValue;
                                        decimal.TryParse(dataReader["mobilequality"].ToString(), out decValue);
                                        account.MobileQuality = decValue;
                                        decimal.TryParse(dataReader["convert"].ToString(), out decValue);
                                        account.Convert = decValue;
                                        decimal.TryParse(dataReader["preconvert"].ToString(), out decValue);
                                        account.PreConvert = decValue;
                                        decimal.TryParse(dataReader["searchmatch"].ToString(), out decValue);
                                        account.SearchMatch = decValue;
                                        decimal.TryParse(dataReader["opposite"].ToString(), out decValue);
                                        account.Opposite = decValue;
                                        decimal.TryParse(dataReader["semhit"].ToString(), out decValue);
                                        account.SemHit = decValue;
                                        decimal.TryParse(dataReader["dxthit"].ToString(), out decValue);
                                        account.DxtHit = decValue;
                                        decimal.TryParse(dataReader["miphit"].ToString(), out decValue);
                                        account.MiPHit = decValue;
                                        // A new entry starts with a count of one row, matching the
                                        // increment in the branch above.
                                        account.CalCount = 1;
                                        dicData.Add(strKeywordPlanName, account);
                                    }
                                }
                                dataReader.Close();
                            }
                            // The next slice starts one second after this one's end, which is
                            // midnight of the following day.
                            dtStart = dtDateEnd.AddSeconds(1);
                            // Copies the day's entries into the running total; a day with no rows
                            // adds nothing.
                            listTotal.AddRange(dicData.Values.ToList());
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, and execution falls through, so days finished
                // before the failure are still published.
                DisplayUtils.ShowError(string.Concat("获取百度数据出错:", ex.ToString()));
            }
            try
            {
                // Takes the gate before touching the shared list. Release(1) in the finally block
                // hands it back even if AddRange throws.
                m_d64GetBaiduAccount.Wait();
                m_listBaiduQualityeAccount.AddRange(listTotal);
            }
            finally
            {
                m_d64GetBaiduAccount.Release(1);
            }
            // Signals completion to whoever waits on the handle, after either a normal run or a
            // caught error.
            tuplePara.Item4.Set();
        }
    }
}
