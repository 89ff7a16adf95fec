/*
 * Aggregates per-domain traffic from an SQLite history database one calendar day at a time, for
 * use as a thread entry point that a caller waits on through an EventWaitHandle.
 * ThreadGetDomainDataDay walks the requested range in day slices, reruns one parameterized query
 * per slice, and folds each day's rows into one DomainVisitorsDay per lowercased domain. Finished
 * days are gathered in a local list and appended to the shared static m_listDomainVisitorsDay
 * under a Monitor lock. The handle is set on every exit path so the waiter is released, whether
 * the run completes, is cancelled or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data.SQLite;
using PerlRegex = System.Text.RegularExpressions.Regex;
using System.ComponentModel;
using System.Security.Cryptography;
using LRAnalysis.Code.Equipment;
using C1.C1Zip;
using NPOI.HSSF.UserModel;
using System.Data;
using System.Diagnostics;
using NPOI.SS.UserModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ThreadGetDomainDataDay(object obj)
        {
            // The argument must be this exact tuple of range start, range end, worker and wait
            // handle; the cast is outside the try, so any other object throws here before the
            // handle can be set.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> args = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime dtSearchBegin = args.Item1;
            DateTime dtSearchEnd = args.Item2;
            BackgroundWorker backgroundWorker = args.Item3;
            // The query text is built once from two fragments and reused for every day; only its
            // parameters change between iterations.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetString(116900));
            stringBuilder.Append(GetString(22968));
            List<DomainVisitorsDay> list = new List<DomainVisitorsDay>();
            try
            {
                using (SQLiteConnection sqliteConnection = new SQLiteConnection(PublicClass.historyfile.DecodeBase64(PublicClass.historyfilepwd)))
                {
                    sqliteConnection.Open();
                    // Cancellation signals the handle before returning so the waiting thread is
                    // not left blocked; nothing gathered is merged into the shared list on this
                    // path.
                    if (backgroundWorker.CancellationPending)
                    {
                        sqliteConnection.Close();
                        args.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                    {
                        // A separate statement runs once on the connection before the command is
                        // switched to the aggregation query.
                        sqliteCommand.CommandText = GetString(13018);
                        sqliteCommand.ExecuteNonQuery();
                        sqliteCommand.CommandType = CommandType.Text;
                        sqliteCommand.CommandText = stringBuilder.ToString();
                        while (dtSearchBegin < dtSearchEnd)
                        {
                            Dictionary<string, DomainVisitorsDay> dictionary = new Dictionary<string, DomainVisitorsDay>();
                            // Parameters are cleared each iteration because the same command
                            // object carries each day's pair of bounds.
                            sqliteCommand.Parameters.Clear();
                            DateTime d = dtSearchBegin.AddDays(1.0);
                            // The slice ends one second before the next midnight, so a start of
                            // 10:30 on a day gives an end of 23:59:59 that same day, clamped below
                            // to the overall range end.
                            DateTime dtDayEnd = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0).AddSeconds(-1.0);
                            if (dtDayEnd > dtSearchEnd)
                            {
                                dtDayEnd = dtSearchEnd;
                            }
                            SQLiteParameter[] array = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@dtSearchBegin", DbType.Date),
                                new SQLiteParameter("@dtSearchEnd", DbType.Date)
                            };
                            array[0].Value = dtSearchBegin;
                            array[1].Value = dtDayEnd;
                            foreach (SQLiteParameter parameter in array)
                            {
                                sqliteCommand.Parameters.Add(parameter);
                            }
                            using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                            {
                                while (sqliteDataReader.Read())
                                {
                                    // Cancellation is checked per row, so a long day can still be
                                    // abandoned; rows already read for this and earlier days are
                                    // dropped.
                                    if (backgroundWorker.CancellationPending)
                                    {
                                        sqliteDataReader.Close();
                                        sqliteConnection.Close();
                                        args.Item4.Set();
                                        return;
                                    }
                                    // Every record is stamped with midnight of the slice's day,
                                    // which is also the day of dtSearchBegin for that slice.
                                    DateTime dateTime = new DateTime(dtDayEnd.Year, dtDayEnd.Month, dtDayEnd.Day, 0, 0, 0);
                                    // Domains are lowercased, so differently cased spellings are
                                    // counted under one key.
                                    string strDomain = sqliteDataReader[GetString(61538)].ToString().ToLower();
                                    string strIP = sqliteDataReader[GetString(12640)].ToString();
                                    string strCacheState = sqliteDataReader[GetString(12418)].ToString();
                                    string strCid = sqliteDataReader[GetString(12408)].ToString();
                                    string strFlux = sqliteDataReader[GetString(115406)].ToString();
                                    // Whitespace-only CID and IP values are normalized to empty
                                    // strings before they are stored.
                                    if (strCid == null || strCid.Trim().Length == 0)
                                    {
                                        strCid = "";
                                    }
                                    if (strIP == null || strIP.Trim().Length == 0)
                                    {
                                        strIP = "";
                                    }
                                    int nCacheState = 0;
                                    int nFlux = 0;
                                    // A cache state or flux that does not parse as an int counts
                                    // as 0 through TryParse.
                                    int.TryParse(strCacheState, out nCacheState);
                                    int.TryParse(strFlux, out nFlux);
                                    // Lists keep duplicates, so listCid and listIP hold one entry
                                    // per request; nCacheState sums raw values while nCacheCount
                                    // counts only rows whose state is exactly 1, so states 1, 2
                                    // and 0 give a sum of 3 and a count of 1.
                                    if (dictionary.ContainsKey(strDomain))
                                    {
                                        DomainVisitorsDay domainVisitorsDay = dictionary[strDomain];
                                        domainVisitorsDay.nRequestCount = domainVisitorsDay.nRequestCount + 1;
                                        domainVisitorsDay.listCid.Add(strCid);
                                        domainVisitorsDay.listIP.Add(strIP);
                                        domainVisitorsDay.nCacheState = domainVisitorsDay.nCacheState + nCacheState;
                                        domainVisitorsDay.nCacheCount = domainVisitorsDay.nCacheCount + ((nCacheState == 1) ? 1 : 0);
                                        domainVisitorsDay.nTotalFlux = domainVisitorsDay.nTotalFlux + nFlux;
                                    }
                                    else
                                    {
                                        DomainVisitorsDay domainVisitorsDay2 = new DomainVisitorsDay();
                                        domainVisitorsDay2.StartTime = dateTime;
                                        domainVisitorsDay2.strDomain = strDomain;
                                        domainVisitorsDay2.nRequestCount = 1;
                                        domainVisitorsDay2.listCid = new List<string>();
                                        domainVisitorsDay2.listCid.Add(strCid);
                                        domainVisitorsDay2.listIP = new List<string>();
                                        domainVisitorsDay2.listIP.Add(strIP);
                                        domainVisitorsDay2.nCacheState = nCacheState;
                                        domainVisitorsDay2.nCacheCount = (nCacheState == 1) ? 1 : 0;
                                        domainVisitorsDay2.nTotalFlux = nFlux;
                                        dictionary.Add(strDomain, domainVisitorsDay2);
                                    }
                                }
                                sqliteDataReader.Close();
                            }
                            // The next slice starts at the following midnight, one second after
                            // this slice's end, which keeps slices contiguous and non-overlapping.
                            dtSearchBegin = dtDayEnd.AddSeconds(1.0);
                            // The dictionary is per day, so a domain seen on three days yields
                            // three separate entries in the result.
                            list.AddRange(dictionary.Values.ToList<DomainVisitorsDay>());
                            GC.Collect();
                        }
                    }
                    sqliteConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced and not rethrown; days finished before the failure are
                // still merged below.
                Trace.WriteLine(string.Format("截取站点流量数据错误信息： {0}", ex.ToString()));
            }
            try
            {
                // The shared static list is locked because several of these threads can append to
                // it concurrently.
                Monitor.Enter(FluxData.m_listDomainVisitorsDay);
                FluxData.m_listDomainVisitorsDay.AddRange(list);
            }
            finally
            {
                Monitor.Exit(FluxData.m_listDomainVisitorsDay);
            }
            // Setting the handle last lets the waiter read the merged list once this thread has
            // added its results.
            args.Item4.Set();
        }
    }
}
