/*
 * Runs as a worker-thread body that counts external O2O referral rows in the local SQLite history
 * database one calendar day at a time and builds per-source daily visitor records. The thread
 * argument is a tuple carrying the time range, a BackgroundWorker whose cancellation flag is
 * polled, and a wait handle the caller can block on. Each day's rows are folded into a dictionary
 * keyed by source and collected locally. Only after the connection closes are they appended, under
 * a lock, to the shared m_listSourceVisitorsDay list.
 */
using C1.C1Zip;
using Newtonsoft.Json;
using Net.HtmlUI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
namespace LRAnalysis.Code.ReportData
{
public partial class FluxData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
	    private static void ThreadGetSourceDataDay(object obj)
	    {
	        var m = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
	        var begintime = m.Item1;
	        var endtime = m.Item2;
	        var bcgw = m.Item3;
	        StringBuilder sql = new StringBuilder();
	        // The two ? placeholders are positional and are bound to each day's window inside the
	        // loop. SQLite's || yields NULL when either operand is NULL, and count skips NULLs, so
	        // such rows are not counted.
	        sql.Append(@"SELECT count(refererUrl||'@'||source) as va, source as key FROM COUNTBASS_CONVERSION where 经营单元='O2O' and createdTime >= ? and createdTime <= ? and refererType= 'EXTENAL' group by key ");
	        try
	        {
	            List<SourceVisitorsDay> lv = new List<SourceVisitorsDay>();
	            using (SQLiteConnection sqliteConnection = new SQLiteConnection(Util.CreateSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
	            {
	                //打开连接
	                ConnectionHelper.OpenConnection(sqliteConnection);
	                // Cancelling here returns before any query runs, so nothing is added to the
	                // shared list.
	                if (bcgw.CancellationPending)
	                {
	                    ConnectionHelper.CloseConnection(sqliteConnection);
	                    PublicClass.MreSetSignal(m.Item4);
	                    return;
	                }

	                using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
	                {
	                    sqliteCommand.Parameters.Clear();
	                    sqliteCommand.CommandType = CommandType.Text;
	                    sqliteCommand.CommandText = sql.ToString();
	                    // Each pass covers one calendar-day window and produces that day's
	                    // records.
	                    while (begintime < endtime)
	                    {
	                        Dictionary<string, SourceVisitorsDay> dictionary = new Dictionary<string, SourceVisitorsDay>();

	                        sqliteCommand.Parameters.Clear();
	                        var temptm = begintime.AddDays(1);
	                        // Computes the last second of begintime's day: a begintime of 10:30
	                        // gives a window ending at 23:59:59 the same day.
	                        DateTime tempendtime = new DateTime(temptm.Year, temptm.Month, temptm.Day, 0, 0, 0).AddSeconds(-1);
	                        // Caps the final window so a range ending mid-day stops at endtime.
	                        if (tempendtime > endtime)
	                            tempendtime = endtime;
	                        // Fresh parameters are built each day because the collection was
	                        // cleared just above.
	                        SQLiteParameter[] sqliteParameters = new SQLiteParameter[]
	                          {new SQLiteParameter("?",DbType.Date),
	                          new SQLiteParameter("?",DbType.Date)};
	                        sqliteParameters[0].Value = begintime;
	                        sqliteParameters[1].Value = tempendtime;
	                        foreach (var item in sqliteParameters)
	                            sqliteCommand.Parameters.Add(item);

	                        using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)ConnectionHelper.MarkExecuteReader(sqliteCommand))
	                        {
	                            while (sqliteDataReader.Read())
	                            {
	                                // Cancelling mid-read returns without merging, so records
	                                // already gathered for earlier days are discarded too.
	                                if (bcgw.CancellationPending)
	                                {
	                                    sqliteDataReader.Close();
	                                    ConnectionHelper.CloseConnection(sqliteConnection);
	                                    PublicClass.MreSetSignal(m.Item4);
	                                    return;
	                                }
	                                SourceVisitorsDay sourceVisitorsDay;
	                                // Records are stamped with midnight of the window's day, not
	                                // with the exact begin time.
	                                DateTime adddate = new DateTime(tempendtime.Year, tempendtime.Month, tempendtime.Day, 0, 0, 0);
	                                string key = sqliteDataReader.MarkReaderValue("key").ToString();
	                                string tempip = sqliteDataReader.MarkReaderValue("ip").ToString();
	                                string tempvastr = sqliteDataReader.MarkReaderValue("va").ToString();
	                                string tempcid = sqliteDataReader.MarkReaderValue("cid").ToString();
	                                string tempbuystr = sqliteDataReader.MarkReaderValue("isbuy").ToString();
	                                // Blank or whitespace values are normalised to empty strings
	                                // before they are stored in the lists.
	                                if (tempcid == null || tempcid.Trim().Length == 0)
	                                    tempcid = "";
	                                if (tempip == null || tempip.Trim().Length == 0)
	                                    tempip = "";
	                                int tempva = 0;
	                                int tempbuy = 0;
	                                // A value that fails to parse leaves the count at 0 instead of
	                                // throwing.
	                                int.TryParse(tempvastr, out tempva);
	                                int.TryParse(tempbuystr, out tempbuy);
	                                // A repeated key within the same day is merged: PV counts
	                                // rows, VA and IsBuy are summed, and cid and IP entries are
	                                // appended.
	                                if (dictionary.ContainsKey(key))
	                                {
	                                    sourceVisitorsDay = dictionary[key];
	                                    sourceVisitorsDay.PVValue = sourceVisitorsDay.PVValue + 1;
	                                    sourceVisitorsDay.listCid.Add(tempcid);
	                                    sourceVisitorsDay.listIP.Add(tempip);
	                                    sourceVisitorsDay.VAValue = sourceVisitorsDay.VAValue + tempva;
	                                    // Visitors only counts rows whose va is exactly 1, so a
	                                    // row with va of 3 adds 3 to VA but nothing to Visitors.
	                                    sourceVisitorsDay.VisitorsValue = sourceVisitorsDay.VisitorsValue + (tempva == 1 ? 1 : 0);
	                                    sourceVisitorsDay.IsBuyValue = sourceVisitorsDay.IsBuyValue + tempbuy;
	                                }
	                                else
	                                {
	                                    sourceVisitorsDay = new SourceVisitorsDay();
	                                    sourceVisitorsDay.AddDateTime = adddate;
	                                    sourceVisitorsDay.Key = key;
	                                    sourceVisitorsDay.PVValue = 1;
	                                    sourceVisitorsDay.listCid = new List<string>();
	                                    sourceVisitorsDay.listCid.Add(tempcid);
	                                    sourceVisitorsDay.listIP = new List<string>();
	                                    sourceVisitorsDay.listIP.Add(tempip);
	                                    sourceVisitorsDay.VAValue = tempva;
	                                    if (tempva == 1)
	                                        sourceVisitorsDay.VisitorsValue = 1;
	                                    else
	                                        sourceVisitorsDay.VisitorsValue = 0;
	                                    sourceVisitorsDay.IsBuyValue = tempbuy;
	                                    dictionary.Add(key, sourceVisitorsDay);
	                                }
	                            }
	                            sqliteDataReader.Close();
	                        }
	                        // The dictionary is rebuilt per day, so the same source yields one
	                        // record per day.
	                        lv.AddRange((dictionary.Values).ToList());
	                        // The next window starts at the following midnight. If the window was
	                        // capped at endtime, begintime now exceeds endtime and the loop ends.
	                        begintime = tempendtime.AddSeconds(1);
	                    }
	                }
	                ConnectionHelper.CloseConnection(sqliteConnection);
	            }


	            try
	            {
	                // The list is shared with other threads, so appends happen under its monitor.
	                // Taking the lock once per call keeps contention short.
	                Monitor.Enter(m_listSourceVisitorsDay);
	                m_listSourceVisitorsDay.AddRange(lv);
	            }
	            finally
	            {
	                Monitor.Exit(m_listSourceVisitorsDay);
	            }
	        }
	        catch (Exception er)
	        {
	            // Errors are logged and swallowed. Records gathered so far in lv are dropped, and
	            // control falls through to signal the handle.
	            LogHelper.Default.MarkError("Query  DataBase Err:" + er.ToString());
	        }
	        // Setting the handle here lets a waiting caller continue after either success or a
	        // logged failure.
	        PublicClass.MreSetSignal(m.Item4);

	    }
}
}
