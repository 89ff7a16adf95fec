/*
 * Counts voice-call records per hour on a worker thread and extracts the host-and-path part of a
 * referrer string. ThreadGetVoiceDayTime gets its start time, end time, BackgroundWorker and wait
 * handle packed in one Tuple. It walks the range one calendar day at a time, runs the same union
 * query for each day, and folds each row into a VoiceDayTime keyed by the row's hour. Finished
 * days collect in a local list, which is appended to the shared m_listVoiceDayTime between
 * EnterCriticalRegion and LeaveCriticalRegion, and the wait handle is set before each return so a
 * waiting caller can go on. GetSourceURL is a separate string helper.
 */
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LRAnalysis.Code.AppData.ServerEdit;
using System.Threading;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class VoiceData
    {
        /// <summary>
        /// The obj argument must be a Tuple&lt;DateTime, DateTime, BackgroundWorker,
        /// EventWaitHandle&gt;, because the first line casts it directly and any other type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetVoiceDayTime(object obj)
        {
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> par = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            //日期开始值
            DateTime dateStart = par.Item1;
            //日期截至值
            DateTime dateEnd = par.Item2;
            //取消后台的线程工作
            BackgroundWorker bwForm = par.Item3;
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append("select P1.a,P1.b from ");
            // Both branches return the time as a and the payload as b. The constant s tags the
            // source (401 for records, 402 for path-analysis events), so ORDER BY s returns every
            // T_Rrecord row of the window before the event rows. Only records with CallType '00'
            // are included.
            sqlSelect.Append(@"(select  AddTime a, Content b,401 s from T_Rrecord where CallType = '00' and AddTime between @TimeStart and @TimeEnd
UNION ALL
select AddTime a,('{'+Params+'}') b,402 s from T_REVENT where ActionName = '路径分析' and AddTime between  @TimeStart and @TimeEnd) AS P1 ORDER BY P1.s ASC");

            // Holds finished days only. A day's buckets are added after its reader has been read
            // to the end, so an exception partway through a day loses that day but keeps the
            // earlier days for the merge below.
            List<VoiceDayTime> listVoiceDayTime = new List<VoiceDayTime>();

            try
            {
                using (SQLiteConnection dbConnection = new SQLiteConnection("Data Source= " + PublicClass.historyfile + ";PWD= " + PublicClass.historyfilepwd))
                {
                    dbConnection.Open();
                    // Cancellation is checked once here and again for every row. On cancel the
                    // method returns without merging any partial results into the shared list, but
                    // it still signals the handle.
                    if (bwForm.CancellationPending)
                    {
                        //释放事件
                        dbConnection.Close();
                        PublicClass.SetEvent(par.Item4);
                        return;
                    }
                    using (SQLiteCommand dbCommand = new SQLiteCommand(dbConnection))
                    {
                        dbCommand.CommandType = CommandType.Text;
                        // The same command text is reused for every day; only the two parameters
                        // are replaced on each pass.
                        dbCommand.CommandText = sqlSelect.ToString();
                        while (dateStart < dateEnd)
                        {
                            // A new dictionary is made for each day window. Rows in one window
                            // share a day, so hour keys from different days never meet here.
                            Dictionary<DateTime, VoiceDayTime> dicVoiceDayTime = new Dictionary<DateTime, VoiceDayTime>();
                            dbCommand.Parameters.Clear();
                            DateTime d = dateStart.AddDays(1);
                            // This gives one second before the next midnight. For example, a start
                            // at 14:30 gives d at 14:30 on the next day, so dtCompare becomes
                            // 23:59:59 on the start day.
                            DateTime dtCompare = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0).AddSeconds(-1);
                            // The last window is clipped to dateEnd so the query never reads past
                            // the requested range.
                            if (dtCompare >= dateEnd)
                            {
                                dtCompare = dateEnd;
                            }
                            SQLiteParameter param = new SQLiteParameter("@TimeStart", dbType: DbType.Date);
                            SQLiteParameter paramEnd = new SQLiteParameter("@TimeEnd", dbType: DbType.Date);
                            param.Value = dateStart;
                            paramEnd.Value = dtCompare;

                            dbCommand.Parameters.Add(param);
                            dbCommand.Parameters.Add(paramEnd);

                            using (SQLiteDataReader reader = (SQLiteDataReader)dbCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    if (bwForm.CancellationPending)
                                    {
                                        reader.Close();
                                        //释放事件
                                        dbConnection.Close();
                                        PublicClass.SetEvent(par.Item4);
                                        return;
                                    }
                                    // Rows whose a is empty or unparseable are skipped. TryParse
                                    // leaves MinValue when it fails, and the check below catches
                                    // that.
                                    string str = reader["a"].ToString();
                                    if (string.IsNullOrEmpty(str))
                                    {
                                        continue;
                                    }
                                    DateTime time = DateTime.MinValue;
                                    DateTime.TryParse(str, out time);
                                    if (time == DateTime.MinValue)
                                    {
                                        continue;
                                    }
                                    //按小时统计
                                    VoiceDayTime voiceDayTime = null;
                                    // Truncates to the hour, so 09:47:12 and 09:05:00 on the same
                                    // day both fall in the 09:00:00 bucket.
                                    DateTime timeStr = new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
                                    voiceDayTime = new VoiceDayTime(timeStr);
                                    string chrRelate = reader["b"].ToString();
                                    string sidStr = reader["SID"].ToString();
                                    string patternStr = reader["Pattern"].ToString();
                                    string NodeType = reader["NodeType"].ToString();
                                    string CallRequest = reader["CallRequest"].ToString();
                                    string CallResult = reader["CallResult"].ToString();
                                    string CallTime = reader["CallTime"].ToString();
                                    // A whitespace-only b is normalized to an empty string.
                                    if (chrRelate == null || string.IsNullOrEmpty(chrRelate.Trim()))
                                    {
                                        chrRelate = "";
                                    }
                                    // Each TryParse leaves 0 for missing or non-numeric text, so
                                    // such a column adds nothing to the sums and fails the "> 0"
                                    // tests.
                                    int chr = 0;
                                    int.TryParse(sidStr, out chr);
                                    int sid = 0;
                                    int.TryParse(NodeType, out sid);
                                    int requst = 0;
                                    int.TryParse(CallRequest, out requst);
                                    int result = 0;
                                    int.TryParse(CallResult, out result);
                                    int playCount = 0;
                                    int.TryParse(CallTime, out playCount);
                                    int resultcode = 0;
                                    int.TryParse(reader["ResultCode"].ToString(), out resultcode);
                                    int chrResult = 0;
                                    int.TryParse(reader["ChrResult"].ToString(), out chrResult);
                                    // Only chr values 5, 6 and 7 are replaced, by GetChrCode
                                    // applied to resultcode and chrResult, and the new value then
                                    // drives the chr counters below.
                                    if (chr > 4 && chr < 8)
                                    {
                                        chr = GetChrCode(resultcode, chrResult);
                                    }
                                    List<int> turneffect = GetSidKind(patternStr);
                                    // For an hour already seen, the counters are incremented.
                                    // turnchr counts rows whose chr is not 1, and turnchrother,
                                    // turnchrcant and turnchrunkown count chr 5, 6 and 7.
                                    // turncalltime sums sid+requst, turncalled counts rows where
                                    // that sum is positive, and turnhumanservice counts rows with
                                    // a positive playCount.
                                    if (dicVoiceDayTime.ContainsKey(timeStr))
                                    {
                                        dicVoiceDayTime[timeStr].turncount += 1;
                                        dicVoiceDayTime[timeStr].turnchr += (chr == 1 ? 0 : 1);
                                        dicVoiceDayTime[timeStr].turnchrother += (chr == 5 ? 1 : 0);
                                        dicVoiceDayTime[timeStr].turnchrcant += (chr == 6 ? 1 : 0);
                                        dicVoiceDayTime[timeStr].turnchrunkown += (chr == 7 ? 1 : 0);
                                        dicVoiceDayTime[timeStr].turncalltime += (sid + requst);
                                        dicVoiceDayTime[timeStr].turnplaycount += result;
                                        dicVoiceDayTime[timeStr].turnhumanservice += (playCount > 0 ? 1 : 0);
                                        dicVoiceDayTime[timeStr].turncalled += (sid + requst > 0 ? 1 : 0);
                                        // turneffect maps each id returned by GetSidKind to the
                                        // number of times it has appeared in this hour.
                                        foreach (int tId in turneffect)
                                        {
                                            if (dicVoiceDayTime[timeStr].turneffect.ContainsKey(tId))
                                            {
                                                dicVoiceDayTime[timeStr].turneffect[tId] += 1;
                                                continue;
                                            }
                                            dicVoiceDayTime[timeStr].turneffect.Add(tId, 1);
                                        }
                                    }
                                    else
                                    {
                                        #region 添加
                                        // This is the first row for the hour. Its fields use the
                                        // same formulas as the increments above, so an hour with
                                        // one row gets the same values either way.
                                        // turncallmagnitude starts at 0 and is not changed in this
                                        // method.
                                        voiceDayTime = new VoiceDayTime(timeStr);
                                        voiceDayTime.turncount = 1;
                                        voiceDayTime.turncallmagnitude = 0;
                                        voiceDayTime.turncalltime = sid + requst;
                                        voiceDayTime.turnplaycount = result;
                                        voiceDayTime.turnhumanservice = playCount > 0 ? 1 : 0;
                                        voiceDayTime.turnchr = chr == 1 ? 0 : 1;
                                        voiceDayTime.turnchrother = chr == 5 ? 1 : 0;
                                        voiceDayTime.turnchrcant = chr == 6 ? 1 : 0;
                                        voiceDayTime.turnchrunkown = chr == 7 ? 1 : 0;
                                        voiceDayTime.turncalled = sid + requst > 0 ? 1 : 0;
                                        voiceDayTime.turneffect = new Dictionary<int, int>();
                                        foreach (int tId in turneffect)
                                        {
                                            // An id that repeats within the first row's list is
                                            // recorded once, with a count of 1.
                                            if (voiceDayTime.turneffect.ContainsKey(tId))
                                            {
                                                continue;
                                            }
                                            voiceDayTime.turneffect.Add(tId, 1);
                                        }
                                        dicVoiceDayTime.Add(timeStr, voiceDayTime);
                                        #endregion
                                    }
                                }
                                reader.Close();
                            }
                            //日期递增1秒
                            dateStart = dtCompare.AddSeconds(1);
                            // dateStart has just moved to one second after dtCompare, which is
                            // midnight of the next day. Once it reaches dateEnd the loop ends.
                            listVoiceDayTime.AddRange(dicVoiceDayTime.Values.ToList());
                        }
                    }
                    dbConnection.Close();
                }
            }
            catch (Exception e)
            {
                // The exception is logged with its full text and swallowed. Execution then goes on
                // to merge whatever days were completed.
                LogHelper.WriteLog("读取通信行为数据：" + e.ToString());
            }
            //加入公共变量
            try
            {
                // This is the only place the shared list is touched. The local list was built
                // without locking, and the finally block makes sure LeaveCriticalRegion runs.
                EnterCriticalRegion();
                m_listVoiceDayTime.AddRange(listVoiceDayTime);
            }
            finally
            {
                LeaveCriticalRegion();
            }
            //释放事件
            PublicClass.SetEvent(par.Item4);
        }
        /// <summary>
        /// 提取来路的地址
        /// </summary>
        /// <param name="strRefer"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSourceURL(object strRefer)
        {
            string retUrl = "";
            // strRefer.Equals("") is true only for an empty string, so null or empty input returns
            // an empty string.
            bool hasData = strRefer != null && strRefer.Equals("") == false;
            if (!hasData)
            {
                return retUrl;
            }
            strRefer = strRefer.ToString().Trim();
            // The test runs after Trim and is case-sensitive, so a referrer whose scheme is
            // upper-case returns an empty string.
            bool hasHttp = strRefer.ToString().StartsWith("http");
            if (hasHttp == false)
            {
                retUrl = "";
                return retUrl;
            }
            // Replace removes every occurrence of the scheme prefixes, not only the one at the
            // start.
            strRefer = strRefer.ToString().Replace("https://", "").Replace("http://", "");
            // The string is cut before the first '?', which drops the query. With no '?', the
            // whole remainder after the scheme is returned, including any fragment.
            int i = strRefer.ToString().IndexOf("?");
            if (i == -1)
            {
                retUrl = strRefer.ToString();
            }
            else
            {
                retUrl = strRefer.ToString().Substring(0, i);
            }
            return retUrl;
        }
    }

}
