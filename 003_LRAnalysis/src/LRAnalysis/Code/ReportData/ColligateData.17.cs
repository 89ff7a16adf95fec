/*
 * Reads usage records from the SQLite history database and groups them by hour.
 * ThreadGetIntegratedDayTimeData runs as a thread body that takes its arguments as one tuple. It
 * walks the date range one calendar day at a time and groups each day's rows into
 * IntegratedDayTime buckets keyed by date and hour. It then appends them to the shared
 * m_listIntegratedDayTime and sets the wait handle it was given. StartSyncIntegratedDayTimeData
 * calls SyncIntegratedDayTimeData once per value from Consts.GetMonthafter until the worker
 * reports cancellation. GetIntegratedTimeJSON folds already aggregated rows into 24 hour-of-day
 * buckets and joins their ToJSON output into one string.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        // 线程方法：逐日读取记录，按小时分组汇总后加入综合分析列表
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ThreadGetIntegratedDayTimeData(object obj)
        {
            //解析参数
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> data = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime dtStart = data.Item1;
            DateTime dtEnd = data.Item2;
            // The fourth tuple item is the wait handle that the caller blocks on. It is set on the
            // cancellation returns and again after the results are merged, so a cancelled run
            // still releases the caller.
            BackgroundWorker worker = data.Item3;

            StringBuilder sqlBuilder = new StringBuilder();

            // The query text is put together from two fragments. It is run once per day in the
            // loop below, with only its parameters changing.
            sqlBuilder.Append(Consts.locDecryptString(90802));
            sqlBuilder.Append(Consts.locDecryptString(22968));

            // Buckets from all days collect in this local list. The shared m_listIntegratedDayTime
            // is touched only once, after the loop.
            List<IntegratedDayTime> list = new List<IntegratedDayTime>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.historyfile.OpenSqlDb(PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is checked once right after the connection opens and again for
                    // every row read. Each cancellation exit sets the handle before it returns.
                    if (worker.CancelUserAction(true))//撤销操作
                    {
                        conn.Close();
                        data.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        command.CommandText = Consts.locDecryptString(13018);
                        command.Prepare();

                        command.CommandType = CommandType.Text;
                        // This text stays on the command for every pass of the day loop.
                        command.CommandText = sqlBuilder.ToString();

                        // Each pass covers at most one calendar day. A start at 15:30 yields an
                        // end of 23:59:59 that day, and the next pass starts at 00:00:00 of the
                        // following day.
                        while (dtStart < dtEnd)
                        {
                            var dict = new Dictionary<DateTime, IntegratedDayTime>();

                            // Clearing the parameters keeps the previous day's start and end pair
                            // off the command before the new pair is added.
                            command.Parameters.Clear();

                            DateTime temp = dtStart.AddDays(1);
                            // Midnight of the next day minus one second gives 23:59:59 of the
                            // current day.
                            DateTime btimeend = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0).AddSeconds(-1);
                            // Capping the end at dtEnd makes the last, partial day stop exactly at
                            // the requested end.
                            if (btimeend > dtEnd)
                                btimeend = dtEnd;

                            SQLiteParameter[] parameters = new SQLiteParameter[] { 
                                new SQLiteParameter(Consts.locDecryptString(16560), System.Data.DbType.Date),  // 开始日期
                                new SQLiteParameter(Consts.locDecryptString(16584), System.Data.DbType.Date),  // 结束日期
                            };

                            parameters[0].Value = dtStart;
                            parameters[1].Value = btimeend;

                            foreach (SQLiteParameter parameter in parameters)
                                command.Parameters.Add(parameter);

                            using (SQLiteDataReader read = (SQLiteDataReader)command.ExecuteReader())
                            {
                                while (read.Read())
                                {
                                    // A cancellation in the middle of a read returns before the
                                    // final merge. Buckets already built for earlier days are
                                    // therefore dropped and never reach the shared list.
                                    if (worker.CancelUserAction(true))//撤销操作
                                    {
                                        read.Close();
                                        conn.Close();
                                        data.Item4.Set();
                                        return;
                                    }
                                    string time = read[Consts.locDecryptString(7142)].ToString();
                                    // Rows with an empty time value are skipped and contribute to
                                    // no bucket.
                                    if (time.Length == 0) continue;

                                    DateTime dateTime = DateTime.MinValue;

                                    // If the text does not parse, dateTime stays DateTime.MinValue
                                    // and the next check skips the row.
                                    DateTime.TryParse(time, out dateTime);

                                    if (dateTime == DateTime.MinValue)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        var item = new IntegratedDayTime();
                                        // The key truncates the time to the hour, so 14:37:12
                                        // becomes 14:00:00 of the same date. Because one pass
                                        // reads a single day, a pass's dictionary holds at most 24
                                        // keys.
                                        DateTime key = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0);
                                        item.BTime = key;

                                        string sid = read[Consts.locDecryptString(12428)].ToString();
                                        string sidkind = read[Consts.locDecryptString(12470)].ToString();
                                        string lgintraffic = read[Consts.locDecryptString(12448)].ToString();
                                        string losttcp = read[Consts.locDecryptString(12418)].ToString();

                                        string cid = read[Consts.locDecryptString(12408)].ToString();
                                        // A blank id is stored as an empty string, so listCid
                                        // still gets one entry per row.
                                        if (cid == null || cid.Trim().Length == 0)
                                            cid = "";

                                        // A field that fails to parse stays 0, and the rules below
                                        // treat it like any other 0.
                                        int in_flag = 0, sidtimelength = 0, lostflag = 0;

                                        int.TryParse(sid, out sidtimelength);
                                        int.TryParse(lgintraffic, out in_flag);
                                        int.TryParse(losttcp, out lostflag);

                                        // GetSidKind turns the raw kind text into integer keys.
                                        // Each key found in a row is tallied in the bucket's
                                        // turneffect map.
                                        var turnlist = GetSidKind(sidkind);

                                        if (dict.ContainsKey(key))
                                        {
                                            dict[key].LGCount += 1;
                                            // LGTimes counts the rows whose parsed sid value is
                                            // not 1. A value of 0, from a failed parse, is counted
                                            // too.
                                            dict[key].LGTimes += (sidtimelength == 1 ? 0 : 1);
                                            // LGTotalTime is a sum of the parsed value, not a
                                            // count of rows.
                                            dict[key].LGTotalTime += lostflag;
                                            // One flag field feeds two counters: a value of 1 adds
                                            // to LGTotalTraffic, a value of 2 adds to PostCount,
                                            // and any other value adds to neither.
                                            dict[key].LGTotalTraffic += (in_flag == 1 ? 1 : 0);
                                            dict[key].PostCount += (in_flag == 2 ? 1 : 0);
                                            // LGLessone counts sid values from 5 to 7 inclusive,
                                            // so 6 adds 1 while 4 and 8 add nothing.
                                            dict[key].LGLessone += ((sidtimelength >= 5 && sidtimelength <= 7) ? 1 : 0);

                                            // Ids are appended without removing duplicates, so
                                            // listCid can repeat an id or hold empty strings.
                                            dict[key].listCid.Add(cid);

                                            // Each key in turnlist raises that key's tally by 1,
                                            // and a key seen for the first time in this bucket
                                            // starts at 1.
                                            foreach (int k in turnlist)
                                            {
                                                if (dict[key].turneffect.ContainsKey(k))
                                                    dict[key].turneffect[k] += 1;
                                                else
                                                    dict[key].turneffect.Add(k, 1);
                                            }
                                        }
                                        else
                                        {
                                            // A new bucket uses the same counting rules as the
                                            // update branch above, starting from this single row,
                                            // so LGCount begins at 1.
                                            item = new IntegratedDayTime();
                                            item.BTime = key;
                                            item.LGCount = 1;
                                            item.LGTimes = (sidtimelength == 1 ? 0 : 1);
                                            item.LGTotalTime = lostflag;
                                            item.LGTotalTraffic = (in_flag == 1 ? 1 : 0);
                                            item.PostCount = (in_flag == 2 ? 1 : 0);
                                            item.LGLessone = ((sidtimelength >= 5 && sidtimelength <= 7) ? 1 : 0);
                                            item.listCid = new List<string>();

                                            item.listCid.Add(cid);

                                            item.turneffect = new Dictionary<int, int>();

                                            foreach (int k in turnlist)
                                            {
                                                if (!item.turneffect.ContainsKey(k))
                                                    item.turneffect.Add(k, 1);
                                            }
                                            dict.Add(key, item);
                                        }
                                    }
                                }
                                read.Close();
                            }

                            // The next pass starts one second after this pass's end. After the
                            // capped last day, dtStart moves past dtEnd and the loop stops.
                            dtStart = btimeend.AddSeconds(1);
                            // The keys include the date, so buckets from different days never
                            // merge. The list therefore grows by up to 24 entries per day.
                            list.AddRange(dict.Values.ToList());

                            GC.Collect();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // After an error the method still goes on to merge whatever buckets were collected
                // and to set the handle.
                MessageBox.Show(Consts.Merge(Consts.locDecryptString(90934), ex.ToString()));
            }

            try
            {
                // Thread.BeginCriticalSection only tells the runtime host that a failure here
                // could affect other tasks. It takes no lock on the list.
                Thread.BeginCriticalSection();
                m_listIntegratedDayTime.AddRange(list);
            }
            finally
            {
                Thread.EndCriticalSection();
            }
            // 通知对象释放
            data.Item4.Set();
        }

        // 按月同步综合分析使用的按天分组数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncIntegratedDayTimeData(DateTime dtStart, DateTime dtEnd,
            BackgroundWorker worker)
        {
            var thelist = Consts.GetMonthafter(dtStart, dtEnd);
            foreach (DateTime time in thelist)
            {
                // Cancellation is checked before each value. Once it is reported, the method
                // returns and the remaining values are not synchronised.
                if (!worker.CancelUserAction(true))
                {
                    SyncIntegratedDayTimeData(time, worker);
                }
                else
                {
                    return;
                }
            }
        }

        // 获取按时统计数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetIntegratedTimeJSON(DateTime dtStart, DateTime dtEnd,
            BackgroundWorker worker)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(Consts.locDecryptString(91000));

            Dictionary<int, IntegratedTime> dict = new Dictionary<int, IntegratedTime>();

            // All 24 hours are created up front, so every hour from 0 to 23 appears in the output
            // even when no row falls in it.
            for (int i = 0; i < 24; i++)
            {
                IntegratedTime neItem = new IntegratedTime();
                neItem.Hour = i;
                neItem.LGCount = 0;
                neItem.LGTimes = 0;
                neItem.LGTotalTime = 0;
                neItem.LGTotalTraffic = 0;
                neItem.PostCount = 0;
                neItem.LGLssone = 0;
                neItem.listCid = new List<string>();
                neItem.turneffect = new Dictionary<int, int>();
                dict.Add(i, neItem);
            }

            try
            {
                SQLiteParameter[] parameters = new SQLiteParameter[] { 
                    new SQLiteParameter(Consts.locDecryptString(18468), System.Data.DbType.Date),  // 开始日期
                    new SQLiteParameter(Consts.locDecryptString(16584), System.Data.DbType.Date),  // 结束日期
                };

                // Both bounds are bound once, since this method runs a single query over the whole
                // range.
                parameters[0].Value = dtStart;
                parameters[1].Value = dtEnd;

                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.historyfile.OpenSqlDb(PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        command.CommandText = sqlBuilder.ToString();
                        command.CommandType = CommandType.Text;

                        foreach (SQLiteParameter item in parameters)
                            command.Parameters.Add(item);

                        using (SQLiteDataReader read = (SQLiteDataReader)command.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                // Any count that fails to parse contributes 0 to its hour.
                                int lgcount = 0, lgtimes = 0, postcount = 0, lostnettime = 0, lglesonecount = 0, lgtotaltraffic = 0;
                                int.TryParse(read[Consts.locDecryptString(22448)].ToString(), out lgcount);
                                int.TryParse(read[Consts.locDecryptString(17638)].ToString(), out lgtimes);
                                int.TryParse(read[Consts.locDecryptString(12418)].ToString(), out lostnettime);
                                int.TryParse(read[Consts.locDecryptString(26162)].ToString(), out postcount);
                                int.TryParse(read[Consts.locDecryptString(26084)].ToString(), out lglesonecount);
                                int.TryParse(read[Consts.locDecryptString(84028)].ToString(), out lgtotaltraffic);

                                string cid = read[Consts.locDecryptString(12408)].ToString();
                                string turneffect = read[Consts.locDecryptString(22590)].ToString();
                                // GetTurnEffecatValue turns the stored text into a map from key to
                                // count, which is merged into the hour below.
                                var turninfo = GetTurnEffecatValue(turneffect);

                                string btimestr = read[Consts.locDecryptString(23428)].ToString();
                                DateTime btime = DateTime.MinValue;
                                // An empty or unparsable time leaves btime at DateTime.MinValue,
                                // and the row is skipped.
                                if (btimestr.Length > 0)
                                    DateTime.TryParse(btimestr, out btime);

                                if (btime == DateTime.MinValue)
                                    continue;

                                // Only the hour of day is kept, so rows from different days with
                                // the same hour add into one bucket.
                                int key = btime.Hour;

                                if (dict.ContainsKey(key))
                                {
                                    dict[key].LGCount += lgcount;
                                    dict[key].LGTimes += lgtimes;
                                    dict[key].LGTotalTime += lostnettime;
                                    dict[key].LGTotalTraffic += lgtotaltraffic;
                                    dict[key].PostCount += postcount;
                                    dict[key].LGLssone += lglesonecount;

                                    // The id field holds a '|'-separated list, and empty pieces
                                    // are dropped when it is split.
                                    if (cid != null && cid.Trim().Length > 0)
                                        dict[key].listCid.AddRange(cid.Split(new char[] { '|' },
                                            StringSplitOptions.RemoveEmptyEntries));

                                    // Duplicates are removed after each merge, so the ids "a|b|"
                                    // followed by "b|c" leave the list a, b, c.
                                    dict[key].listCid = dict[key].listCid.Distinct().ToList();

                                    if (turninfo.Count > 0)
                                    {
                                        // Counts for keys already in the hour are added together.
                                        // New keys are inserted with the row's count.
                                        foreach (var k in turninfo)
                                        {
                                            if (!dict[key].turneffect.ContainsKey(k.Key))
                                            {
                                                dict[key].turneffect.Add(k.Key, k.Value);
                                                continue;
                                            }

                                            int skey = k.Key;

                                            dict[key].turneffect[skey] = dict[key].turneffect[skey] + k.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    IntegratedTime item = new IntegratedTime();

                                    item.Hour = key;
                                    item.LGCount = lgcount;
                                    item.LGTimes = lgtimes;
                                    item.LGTotalTime = lostnettime;
                                    item.LGTotalTraffic = lgtotaltraffic;
                                    item.PostCount = postcount;
                                    item.LGLssone = lglesonecount;

                                    item.listCid = new List<string>();

                                    if (cid != null && cid.Trim().Length > 0)
                                        item.listCid.AddRange(cid.Split(new char[] { '|' },
                                            StringSplitOptions.RemoveEmptyEntries));

                                    item.listCid = item.listCid.Distinct().ToList();
                                    item.turneffect = turninfo;

                                    dict.Add(key, item);
                                }
                            }
                            read.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // After a failure the method still builds and returns JSON from whatever hours
                // were filled before the error.
                MessageBox.Show(Consts.Merge(Consts.locDecryptString(91166), ex.ToString()));
            }

            // Sorting by Hour puts the buckets in order from 0 to 23 in the output.
            var lst = dict.Values.ToList().OrderBy(p => p.Hour).ToList();

            // The lambda looks up the period whose No matches the given number and returns its
            // Name. It returns an empty string when no period matches, and it fetches the periods
            // list again on every call.
            Func<int, string> GetTimeName = (p) =>
                {
                    var plg = PublicClass.GetPeriodsList();
                    var temp = plg.FirstOrDefault(i => i.No == p);

                    if (temp == null)
                    {
                        return "";
                    }

                    return temp.Name;
                };

            // Each bucket is labelled with the name of the following hour, so hour 9 uses period
            // 10 and hour 23 wraps to period 0. The bucket JSON strings are joined with a
            // separator.
            string sjson = string.Join(Consts.locDecryptString(3692),
                lst.Select(p => p.ToJSON(p.Hour + 1 < 24 ? GetTimeName(p.Hour + 1) : GetTimeName(0))));

            // The joined bucket list is wrapped in a fixed prefix and suffix to form the returned
            // string.
            var json = (Consts.locDecryptString(6208) + sjson + Consts.locDecryptString(2604));

            return json;
        }
    }
}
