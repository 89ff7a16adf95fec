/*
 * Builds per-day keyword statistics from the history SQLite database on a worker thread and
 * appends them to m_listKeywordAnalysisDay. The thread argument carries the start and end time, a
 * BackgroundWorker polled for cancellation, and a wait handle. The handle is set on cancellation,
 * on normal completion and after a logged exception. The time range is walked one calendar day at
 * a time, and each day's rows are grouped by keyword, area code and frequency into
 * KeywordAnalysisDay counters. Finished days are collected locally and copied to the shared list
 * only once the loop ends or an error has been logged.
 */
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 智能分析-关键词分析数据
    /// </summary>
    public partial class KeywordData
    {
        /// <summary>通过历史查询数据获取关键词分析数据</summary>
        /// <param name="obj">主要包括起止时间等信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ThreadGetKeywordAnalysisDataDay(object obj)
        {
            // obj must be exactly this four-item tuple, and Item4 is the handle the caller waits
            // on.
            var _Parameter = (Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, EventWaitHandle>)obj;
            var _beginTime = _Parameter.Item1;
            var _endTime = _Parameter.Item2;
            var _backgroundworker = _Parameter.Item3;
            var _script = new StringBuilder();
            _script.Append("");
            _script.Append("");
            //【关键词，【日期，分析值】】
            var _listkeywordAnalysisDay = new List<KeywordAnalysisDay>();

            try
            {
                using (var _conn = new SQLiteConnection(PublicClass.historyfile.EncryptDES(PublicClass.historyfilepwd)))
                {
                    _conn.Open();
                    // Cancellation returns before anything reaches m_listKeywordAnalysisDay, but
                    // the handle is still set so the waiting caller is released.
                    if (_backgroundworker.CancellationPending)
                    {
                        _conn.Close();
                        _Parameter.Item4.Set();
                        return;
                    }
                    using (var _cmd = new SQLiteCommand(_conn))
                    {
                        _cmd.Parameters.Clear();
                        _cmd.CommandType = System.Data.CommandType.Text;
                        // One command is reused for every day, and only its two parameters are
                        // swapped on each pass.
                        _cmd.CommandText = _script.ToString();
                        // If the start is not before the end, no query runs and an empty result is
                        // appended.
                        while (_beginTime < _endTime)
                        {
                            // Grouping is reset for each day, so the same keyword, area and
                            // frequency yields one entry per day.
                            var _keywordAnalysisDayList = new Dictionary<string, KeywordAnalysisDay>();
                            _cmd.Parameters.Clear();
                            var _nextBegin = _beginTime.AddDays(1);
                            // The window ends one second before the following midnight, so a start
                            // of 08:30 gives 23:59:59 the same day, and the last window is clipped
                            // to _endTime.
                            var _nextEnd = new DateTime(_nextBegin.Year, _nextBegin.Month, _nextBegin.Day, 0, 0, 0).AddSeconds(-1);
                            if (_nextEnd > _endTime)
                                _nextEnd = _endTime;
                            var _para = new SQLiteParameter[] { new SQLiteParameter("@begintime", System.Data.DbType.Date), new SQLiteParameter("@endtime", System.Data.DbType.Date) };
                            _para[0].Value = _beginTime;
                            _para[1].Value = _nextEnd;
                            foreach (var p in _para)
                                _cmd.Parameters.Add(p);

                            using (var dr = _cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Cancellation is checked for every row, so a long day can be
                                    // abandoned mid-read and its partial groups are discarded.
                                    if (_backgroundworker.CancellationPending)
                                    {
                                        dr.Close();
                                        _conn.Close();
                                        _Parameter.Item4.Set();
                                        return;
                                    }
                                    // A DBNull keyword fails this cast and is handled by the outer
                                    // catch, while null or empty keywords are skipped.
                                    var keyword = (string)dr["Keyword"];
                                    if (string.IsNullOrEmpty(keyword)) continue;
                                    // The date is the window's day at midnight and is the same for
                                    // all rows of one window.
                                    var date = new DateTime(_nextEnd.Year, _nextEnd.Month, _nextEnd.Day, 0, 0, 0);
                                    var station = dr["AreaCode"].ToString();
                                    var freq = dr["Freq"].ToString();
                                    var kind = dr["InfoKind"].ToString();
                                    var sidkind = dr["SIDKind"].ToString();
                                    var where = dr["LocalAddr"].ToString();
                                    var bandwide = dr["BandWidth"].ToString();
                                    //基础属性
                                    int ikind = 0, iwhere = 0, ibandwide = 0;
                                    // Unparseable values stay 0, so an unparseable kind still
                                    // counts towards MLTUseTime, which counts every kind other
                                    // than 1.
                                    int.TryParse(kind, out ikind);
                                    int.TryParse(where, out iwhere);
                                    int.TryParse(bandwide, out ibandwide);
                                    int iendfreq = 0, ibeginfreq = 0;
                                    int.TryParse(dr["EndFreq"].ToString(), out iendfreq);
                                    int.TryParse(dr["BeginFreq"].ToString(), out ibeginfreq);
                                    //超短波段拆分数据
                                    if (ikind > 4 && ikind < 8)
                                    {
                                        ikind = ExRetrievalAccount.SplitFreqband(iendfreq, ibeginfreq);
                                    }
                                    var sidList = GetSidKind(sidkind);

                                    // Grouping key, with '%' separating keyword, area code and
                                    // frequency.
                                    var key = keyword + "%" + station + "%" + freq;
                                    if (_keywordAnalysisDayList.ContainsKey(key))
                                    {
                                        //累加一条数据
                                        _keywordAnalysisDayList[key].Count++;
                                        // Each counter adds 1 when its condition holds, while
                                        // TransmitUseTime sums bandwidth instead. For example, two
                                        // rows of kind 2 with bandwidth 25 and 30 give UseTimeHf 2
                                        // and TransmitUseTime 55.
                                        _keywordAnalysisDayList[key].MLTUseTime += (ikind == 1 ? 0 : 1);
                                        _keywordAnalysisDayList[key].TransmitUseTime += ibandwide;
                                        _keywordAnalysisDayList[key].SIDKindOrder += (iwhere == 1 ? 1 : 0);
                                        _keywordAnalysisDayList[key].SIDKindSporadicE += (iwhere == 2 ? 1 : 0);
                                        _keywordAnalysisDayList[key].SIDKindInstrument += ((ikind >= 5 && ikind <= 7) ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeShd += (ikind == 5 ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeUhd += (ikind == 6 ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeEhf += (ikind == 7 ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeVhf += (ikind == 4 ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeUhf += (ikind == 3 ? 1 : 0);
                                        _keywordAnalysisDayList[key].UseTimeHf += (ikind == 2 ? 1 : 0);

                                        //遍历带宽特征
                                        foreach (var t in sidList)
                                        {
                                            // turneffect counts how many rows of the group carried
                                            // each value returned by GetSidKind.
                                            if (!_keywordAnalysisDayList[key].turneffect.ContainsKey(t))
                                                _keywordAnalysisDayList[key].turneffect.Add(t, 1);
                                            else
                                                _keywordAnalysisDayList[key].turneffect[t]++;
                                        }
                                    }
                                    else
                                    {
                                        //一天一条数据
                                        var item = new KeywordAnalysisDay()
                                        {
                                            Date = date,
                                            FreqStationCode = station,
                                            KeyWord = keyword,
                                            MonitorSiteCode = freq,

                                            Count = 1,
                                            MLTUseTime = ikind == 1 ? 0 : 1,
                                            TransmitUseTime = ibandwide,
                                            SIDKindOrder = iwhere == 1 ? 1 : 0,
                                            SIDKindSporadicE = iwhere == 2 ? 1 : 0,
                                            SIDKindInstrument = (ikind >= 5 && ikind <= 7) ? 1 : 0,
                                            UseTimeShd = ikind == 5 ? 1 : 0,
                                            UseTimeUhd = ikind == 6 ? 1 : 0,
                                            UseTimeEhf = ikind == 7 ? 1 : 0,
                                            UseTimeVhf = ikind == 4 ? 1 : 0,
                                            UseTimeUhf = ikind == 3 ? 1 : 0,
                                            UseTimeHf = ikind == 2 ? 1 : 0,

                                        };
                                        // A new group starts each distinct value at 1, and the
                                        // ContainsKey check drops repeats within this first row.
                                        item.turneffect = new Dictionary<int, int>();
                                        foreach (var t in sidList)
                                        {
                                            if (!item.turneffect.ContainsKey(t))
                                                item.turneffect.Add(t, 1);
                                        }
                                        _keywordAnalysisDayList.Add(key, item);
                                    }
                                }
                                dr.Close();
                            }
                            // The next start is the following midnight, so after the first partial
                            // day the windows cover whole days. After the clipped last window this
                            // passes _endTime and the loop stops.
                            _beginTime = _nextEnd.AddSeconds(1);
                            // The day's groups are flushed here, once its rows are fully read.
                            _listkeywordAnalysisDay.AddRange(_keywordAnalysisDayList.Values.ToList());
                        }
                    }
                    _conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and days finished before the failure still fall through
                // to the append below.
                PublicClass.Log.WriteString("获取关键词分析总结数据(GetKeywordAnalysisDataDay)" + ex.ToString());
            }
            // The shared list is written only here, after the loop or a logged error, and the
            // cancellation returns never reach this line.
            m_listKeywordAnalysisDay.AddRange(_listkeywordAnalysisDay);
            // Signals completion so the caller waiting on Item4 can read m_listKeywordAnalysisDay.
            _Parameter.Item4.Set();

        }
    }
}
