/*
 * Runs as a worker thread that reads per-area quality statistics from the SQLite history database
 * one calendar day at a time and appends them to a shared list. The caller passes a tuple of start
 * time, end time, a BackgroundWorker consulted only for its cancellation flag, and a wait handle
 * that this method sets when it finishes or is cancelled. For each day, one parameterized query
 * aggregates online-log rows per device, area and time, then per time and area, and the rows are
 * merged per area in a dictionary. Finished days collect in a local list, which is added to
 * m_listBaiduQualityArea in one step while m_waitS is held.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.ComponentModel;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// 按天获取各区域的质量统计数据，同一天同一区域的记录合并为一条
        /// </summary>
        private static void ThreadGetBaiduQualityArea(object obj)
        {
            // The cast throws InvalidCastException if the thread is started with anything other
            // than this exact four-item tuple; Item4, the completion handle, is used directly
            // below rather than copied to a local.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> e = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime starttime = e.Item1;
            DateTime endtime = e.Item2;
            BackgroundWorker worker = e.Item3;
            // The query text is built once and reused unchanged for every day; only the two bound
            // parameters differ between runs.
            StringBuilder sql = new StringBuilder();

            // The inner query reduces LogOnlineStatistics to one row per device, area and [time].
            // Online time and traffic are summed, and the black rate is weighted by online time,
            // so rows with blackSum 0.2 over 100 and 0.5 over 300 give (20+150)/400 = 0.425. A
            // zero online total yields 0, and the other metrics are plain averages. The outer
            // query groups by time and area, where each count(...) counts non-NULL per-device
            // values beside the matching sum or avg.
            sql.Append(@"
                                            select
                                                tt.time,
                                                tt.areaid,
                                                count(tt.mobileid) onlinecount,
                                                count(tt.onlinetime) onlinetimecount,
                                                sum(tt.onlinetime) onlinetime,
                                                count(tt.traffic) traffictimecount,
                                                sum(tt.traffic) traffic,
                                                count(tt.blackrate) blackratecount,
                                                sum(tt.blackrate) blackrate,
                                                count(tt.bitratedefinition) bitratedefinitioncount,
                                                sum(tt.bitratedefinition) bitratedefinition,
                                                count(tt.liveframneRate) liveframneRatecount,
                                                sum(tt.liveframneRate) liveframneRate,
                                                count(tt.avspercent) avspercentcount,
                                                sum(tt.avspercent) avspercent,
                                                count(tt.collect3g) collect3gcount,
                                                avg(tt.collect3g) collect3g,
                                                count(tt.start3g) start3gcount,
                                                avg(tt.start3g) start3g,
                                                count(tt.loadtime3g) loadtime3gcount,
                                                avg(tt.loadtime3g) loadtime3g
                                            from
                                            (
                                                select 
                                                    mobileid,
                                                    areaid,
                                                    [time],
                                                    Sum(OnlineSum) as onlinetime,
                                                    Sum(traffic) as traffic,
                                                    case when sum(onlinesum) > 0
                                                    then
                                                        sum(blackSum*onlinesum)/sum(onlinesum)
                                                    else
                                                        0
                                                    end as blackrate,
                                                    Avg(bitrateDefinition) as bitrateDefinition,
                                                    Avg(liveframneRate) as liveframneRate,
                                                    Avg(avspercent) as avspercent,
                                                    Avg(Collect33G) as collect3g,
                                                    Avg(Start33G) as start3g,
                                                    Avg(LoadTime33G) as loadtime3g
                                                from 
                                                    LogOnlineStatistics
                                                where 
                                                    [Time] >= ?
                                                    and [Time] <= ? ");
            // Keeps rows from customers whose parent customer's name matches the first LIKE
            // pattern or whose own name matches the second. It also requires fieldsign to have '1'
            // or '3' as its second character, since SQLite's substr is 1-based. The inner join to
            // m_deviceinfo drops device ids with no row there, so such devices add to no count or
            // sum.
            sql.Append(@"
                                                    and ( CustomerID in (
                                                        SELECT
                                                            ID
                                                        FROM
                                                            Customer
                                                        WHERE
                                                            PCustomerID in (
                                                                SELECT ID FROM Customer WHERE Name like '%宽带卫士%'
                                                            )
                                                    )
                                                    or CustomerID in (
                                                        SELECT ID FROM Customer WHERE Name like '%宽带卫视%'
                                                    ))
                                                    AND ( substr(fieldsign,2,1) = '1' or  substr(fieldsign,2,1) = '3' )
                                                group by mobileid, areaid, [time] 
                                             ) tt
                                             inner join
                                                m_deviceinfo md
                                             on tt.mobileid = md.id
                                             group by tt.time, tt.areaid;
                                        ");

            // Holds whole days only. It is still published after an exception stops the loop part
            // way, and then contains just the days completed before the failure.
            List<BaiduQualityArea> listData = new List<BaiduQualityArea>();
            try
            {
                // The using block disposes the connection even when an exception leaves it early.
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.CONNECT_HISTORY))
                {
                    TryOpenConnection(cn);
                    // Cancellation is checked here once after opening and then once per result
                    // row. On cancellation the method signals Item4 and returns without touching
                    // the shared list, so this thread publishes none of its partial results.
                    if (worker.CancellationPending)
                    {
                        CloseConnection(cn);
                        e.Item4.Set();
                        return;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        cmd.CommandText = "PRAGMA cache_size=8000";
                        cmd.ExecuteNonQuery();
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql.ToString();

                        //以天为单位进行分割
                        while (starttime <= endtime)
                        {
                            // A new map from area key to merged record is made for each day, so
                            // the same area on different days produces separate records.
                            Dictionary<string, BaiduQualityArea> listDataTemp = new Dictionary<string, BaiduQualityArea>();
                            // The previous day's parameters must be removed first; otherwise each
                            // pass would add two more parameters to the same command.
                            cmd.Parameters.Clear();

                            // This sets curendtime to the last second of starttime's day, which
                            // the inclusive <= in the query keeps. A start at 08:30 on day D gives
                            // D+1 08:30, which is truncated to D+1 00:00 and then reduced by one
                            // second to D 23:59:59.
                            DateTime curendtime = starttime.AddDays(1);
                            curendtime = new DateTime(curendtime.Year, curendtime.Month, curendtime.Day, 0, 0, 0).AddSeconds(-1);
                            // On the final day the window is cut at endtime. An end of D 12:00
                            // makes this window stop at 12:00, and the next start, D 12:00:01,
                            // ends the loop.
                            if (curendtime > endtime)
                            {
                                curendtime = endtime;
                            }

                            // The SQL uses unnamed ? placeholders, so System.Data.SQLite binds
                            // these by the order they are added: starttime to the lower bound,
                            // curendtime to the upper. The names given here never appear in the
                            // query.
                            SQLiteParameter[] parameters = new SQLiteParameter[] 
                            { 
                                new SQLiteParameter("@Time1", DbType.Date),
                                new SQLiteParameter("@Time2", DbType.Date)
                            };
                            parameters[0].Value = starttime;
                            parameters[1].Value = curendtime;
                            foreach (SQLiteParameter p in parameters)
                            {
                                cmd.Parameters.Add(p);
                            }

                            using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (dr.Read() == true)
                                {
                                    // The reader and the connection are closed before the handle
                                    // is signalled, so the waiting side resumes only after the
                                    // database is released.
                                    if (worker.CancellationPending)
                                    {
                                        dr.Close();
                                        CloseConnection(cn);
                                        e.Item4.Set();
                                        return;
                                    }

                                    decimal onlineusercount;
                                    decimal onlineusersum;
                                    decimal onlinetimecount;
                                    decimal onlinetime;
                                    decimal traffictimecount;
                                    decimal traffic;
                                    decimal blackratecount;
                                    decimal blackrate;
                                    decimal bitratedefinitioncount;
                                    decimal bitratedefinition;
                                    decimal liveframneRatecount;
                                    decimal liveframneRate;
                                    decimal avspercentcount;
                                    decimal avspercent;
                                    decimal collect3gcount;
                                    decimal collect3g;
                                    decimal start3gcount;
                                    decimal start3g;
                                    decimal loadtime3gcount;
                                    decimal loadtime3g;
                                    // Rows are merged by the text of this field, which serves as
                                    // the dictionary key and as the record's TagString.
                                    string areaid = dr[2].ToString();
                                    // One day can return several rows for the same area, one for
                                    // each distinct [time] value. Each later row is added field by
                                    // field into the record created from the first.
                                    if (listDataTemp.ContainsKey(areaid))
                                    {
                                        BaiduQualityArea bq = listDataTemp[areaid];
                                        // decimal.TryParse sets its out value to 0 when the field
                                        // is NULL or not numeric. Such a field therefore adds
                                        // nothing to the total instead of throwing.
                                        decimal.TryParse(dr[3].ToString(), out onlineusercount);
                                        bq.OnlineUserCount += onlineusercount;
                                        decimal.TryParse(dr[4].ToString(), out onlineusersum);
                                        bq.OnlineUserSum += onlineusersum;
                                        decimal.TryParse(dr[5].ToString(), out onlinetimecount);
                                        bq.OnlineTimeCount += onlinetimecount;
                                        decimal.TryParse(dr[6].ToString(), out onlinetime);
                                        bq.OnlineTime += onlinetime;
                                        decimal.TryParse(dr[7].ToString(), out traffictimecount);
                                        bq.TrafficCount += traffictimecount;
                                        decimal.TryParse(dr[8].ToString(), out traffic);
                                        bq.Traffic += traffic;
                                        decimal.TryParse(dr[9].ToString(), out blackratecount);
                                        bq.BlackRateCount += blackratecount;
                                        decimal.TryParse(dr[10].ToString(), out blackrate);
                                        bq.BlackRate += blackrate;
                                        decimal.TryParse(dr[11].ToString(), out bitratedefinitioncount);
                                        bq.BitrateDefinitionCount += bitratedefinitioncount;
                                        decimal.TryParse(dr[12].ToString(), out bitratedefinition);
                                        bq.BitrateDefinition += bitratedefinition;
                                        decimal.TryParse(dr[13].ToString(), out liveframneRatecount);
                                        bq.LiveFrameRateCount += liveframneRatecount;
                                        decimal.TryParse(dr[14].ToString(), out liveframneRate);
                                        bq.LiveFrameRate += liveframneRate;
                                        decimal.TryParse(dr[15].ToString(), out avspercentcount);
                                        bq.AVSPercentCount += avspercentcount;
                                        decimal.TryParse(dr[16].ToString(), out avspercent);
                                        bq.AVSPercent += avspercent;
                                        decimal.TryParse(dr[17].ToString(), out collect3gcount);
                                        bq.Collect33GCount += collect3gcount;
                                        decimal.TryParse(dr[18].ToString(), out collect3g);
                                        bq.Collect33G += collect3g;
                                        decimal.TryParse(dr[19].ToString(), out start3gcount);
                                        bq.Start33GCount += start3gcount;
                                        decimal.TryParse(dr[20].ToString(), out start3g);
                                        bq.Start33G += start3g;
                                        decimal.TryParse(dr[21].ToString(), out loadtime3gcount);
                                        bq.LoadTime33GCount += loadtime3gcount;
                                        decimal.TryParse(dr[22].ToString(), out loadtime3g);
                                        bq.LoadTime33G += loadtime3g;
                                        // Count records how many query rows were folded into this
                                        // area's record for the day. Averaged fields are summed
                                        // here as well, so after merging they hold a total of
                                        // per-row values rather than an average.
                                        bq.Count += 1;
                                    }
                                    else
                                    {
                                        BaiduQualityArea bq_tmp = new BaiduQualityArea();
                                        // The record is stamped with midnight of the day being
                                        // processed. curendtime is on starttime's day: it is
                                        // either 23:59:59 of that day or an endtime that is no
                                        // earlier than starttime and earlier than that second.
                                        bq_tmp.Time = new DateTime(curendtime.Year, curendtime.Month, curendtime.Day, 0, 0, 0);
                                        bq_tmp.TagString = areaid;
                                        decimal.TryParse(dr[3].ToString(), out onlineusercount);
                                        bq_tmp.OnlineUserCount = onlineusercount;
                                        decimal.TryParse(dr[4].ToString(), out onlineusersum);
                                        bq_tmp.OnlineUserSum = onlineusersum;
                                        decimal.TryParse(dr[5].ToString(), out onlinetimecount);
                                        bq_tmp.OnlineTimeCount = onlinetimecount;
                                        decimal.TryParse(dr[6].ToString(), out onlinetime);
                                        bq_tmp.OnlineTime = onlinetime;
                                        decimal.TryParse(dr[7].ToString(), out traffictimecount);
                                        bq_tmp.TrafficCount = traffictimecount;
                                        decimal.TryParse(dr[8].ToString(), out traffic);
                                        bq_tmp.Traffic = traffic;
                                        decimal.TryParse(dr[9].ToString(), out blackratecount);
                                        bq_tmp.BlackRateCount = blackratecount;
                                        decimal.TryParse(dr[10].ToString(), out blackrate);
                                        bq_tmp.BlackRate = blackrate;
                                        decimal.TryParse(dr[11].ToString(), out bitratedefinitioncount);
                                        bq_tmp.BitrateDefinitionCount = bitratedefinitioncount;
                                        decimal.TryParse(dr[12].ToString(), out bitratedefinition);
                                        bq_tmp.BitrateDefinition = bitratedefinition;
                                        decimal.TryParse(dr[13].ToString(), out liveframneRatecount);
                                        bq_tmp.LiveFrameRateCount = liveframneRatecount;
                                        decimal.TryParse(dr[14].ToString(), out liveframneRate);
                                        bq_tmp.LiveFrameRate = liveframneRate;
                                        decimal.TryParse(dr[15].ToString(), out avspercentcount);
                                        bq_tmp.AVSPercentCount = avspercentcount;
                                        decimal.TryParse(dr[16].ToString(), out avspercent);
                                        bq_tmp.AVSPercent = avspercent;
                                        decimal.TryParse(dr[17].ToString(), out collect3gcount);
                                        bq_tmp.Collect33GCount = collect3gcount;
                                        decimal.TryParse(dr[18].ToString(), out collect3g);
                                        bq_tmp.Collect33G = collect3g;
                                        decimal.TryParse(dr[19].ToString(), out start3gcount);
                                        bq_tmp.Start33GCount = start3gcount;
                                        decimal.TryParse(dr[20].ToString(), out start3g);
                                        bq_tmp.Start33G = start3g;
                                        decimal.TryParse(dr[21].ToString(), out loadtime3gcount);
                                        bq_tmp.LoadTime33GCount = loadtime3gcount;
                                        decimal.TryParse(dr[22].ToString(), out loadtime3g);
                                        bq_tmp.LoadTime33G = loadtime3g;
                                        // A new record starts with Count 1, so three rows for one
                                        // area on one day end with Count 3.
                                        bq_tmp.Count = 1;
                                        listDataTemp.Add(areaid, bq_tmp);
                                    }
                                }
                                dr.Close();
                            }
                            //一天完成后，从临时列表中的数据copy到正式的列表
                            starttime = curendtime.AddSeconds(1);
                            // A day's records reach listData only after all its rows have been
                            // read. A cancellation or exception part way through a day therefore
                            // leaves that whole day out. Records are appended in dictionary
                            // enumeration order, not sorted by area.
                            listData.AddRange(listDataTemp.Values.ToList());
                            // Forces a full garbage collection after each day, so that day's
                            // dictionary and reader objects are reclaimed before the next query.
                            // The thread blocks while the collection runs.
                            GC.Collect();
                        }
                    }
                    // The connection is closed explicitly on the normal path; on the cancellation
                    // paths it is closed before returning.
                    CloseConnection(cn);
                }
            }
            catch (Exception exception)
            {
                // Errors from opening, querying or reading are reported through ShowFatalError and
                // not rethrown. Execution therefore goes on to publish the whole days already read
                // and to set the wait handle.
                ShowFatalError(string.Format("执行Sql语句出错：{0}", exception.ToString()));
            }

            try
            {
                // WaitOne(-1) waits for m_waitS with no timeout. The finally block releases it
                // even if AddRange throws, so other threads adding to m_listBaiduQualityArea are
                // not left waiting on it.
                m_waitS.WaitOne(-1);
                m_listBaiduQualityArea.AddRange(listData);
            }
            finally
            {
                m_waitS.Release();
            }

            // Tells the thread that started this work that its results, possibly none, are in the
            // shared list. This line runs after success and after a reported error; the
            // cancellation paths set the handle themselves before returning.
            e.Item4.Set();
        }

    }
}
