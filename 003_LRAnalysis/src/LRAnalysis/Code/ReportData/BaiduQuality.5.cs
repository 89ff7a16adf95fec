/*
 * Runs on a worker thread to build per-day Baidu quality rows from the history SQLite database for
 * a date range, then appends them to the shared m_listBaiduQualityeDay. One SQL statement groups
 * Baidu search-ad visits by day and source, and left-joins per-day spend figures and visit-source
 * totals onto them. The statement runs once per calendar day in the range. Each day's rows are
 * folded into one BaiduQualityDay per date. The caller passes a tuple and waits on its
 * EventWaitHandle, which is set on cancellation and after the merge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ThreadGetBaiduQualityDay(object obj)
        {
            // The thread argument must be this exact four-item tuple: start, end, the
            // BackgroundWorker used for cancellation, and the handle to signal. Any other object
            // makes the cast throw before the try block is reached.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> item = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime _starttime = item.Item1;

            DateTime _endtime = item.Item2;
            var backgroundWorker = item.Item3;
            var manualResetEvent = item.Item4;

            StringBuilder _sql = new StringBuilder();
            // Subquery A picks the distinct day, source, media and keyword combinations whose
            // source contains "baidu". B and C are left-joined to A on day and source, so A rows
            // without a match get NULL metrics, which later parse as 0.
            _sql.Append("select A.day, A.baidu_source, A.baidu_media, A.popularword, A.retrieveword");
            _sql.Append(", B.baidu_view, B.baidu_cost, B.newuserclick");
            _sql.Append(", C.baidu_click, C.search_count, C.search_visit, C.adclick, C.new_custom ");
            _sql.Append("from ( ");
            _sql.Append("select s.daytime as day,  s.Source as baidu_source  ");
            _sql.Append(", s.Media as baidu_media, s.PopularWord as popularword, s.RetrieveWord as retrieveword ");
            _sql.Append("from stat_visitsearchad s  ");
            _sql.Append("where s.daytime>=@daytime_s and s.daytime<=@daytime_e and  s.Source like '%baidu%' ");
            _sql.Append("group by s.daytime,  s.Source, s.Media , s.PopularWord , s.RetrieveWord  ");
            _sql.Append(") as A ");
            _sql.Append("left join ( ");
            _sql.Append("select d.daytime,  d.baidu_source, max(d.baidu_view)  as baidu_view, sum(ifnull(d.baidu_showcost,0)) as baidu_cost,sum(ifnull(d.newuserclick,0)) as newuserclick  ");
            _sql.Append("from stat_baidu_detail d  ");
            _sql.Append("where  d.daytime>=@daytime_s and  d.daytime<=@daytime_e  ");
            _sql.Append("group by d.daytime,  d.baidu_source  ");
            _sql.Append(") as B on A.day=B.daytime and A.baidu_source=B.baidu_source ");
            _sql.Append("left join ( ");
            _sql.Append("select daytime,  source,   sum(click) as baidu_click, max(search_count) as search_count  , max(search_visit) as search_visit ");
            _sql.Append(", sum(adclick) as adclick, sum(newuser) as new_custom ");
            _sql.Append("from v_visitsource_history  ");
            _sql.Append("where daytime>=@daytime_s and  daytime<=@daytime_e group by daytime, source ");
            _sql.Append(") as C on A.day=C.daytime and A.baidu_source=C.source ");

            List<BaiduQualityDay> list = new List<BaiduQualityDay>();
            // The connection string is PublicClass.historyfile formatted with the history file
            // password.
            using (SQLiteConnection DBSqlite = new SQLiteConnection(string.Format(PublicClass.historyfile, PublicClass.historyfilepwd)))
            {
                try
                {

                    // If the worker was cancelled before the query starts, the connection is
                    // closed and the handle is set. Nothing is added to the shared list.
                    DBSqlite.Open();
                    //防止线程已停止，直接退出，关闭数据库
                    if (backgroundWorker.CancellationPending)
                    {
                        DBSqlite.Close();
                        manualResetEvent.Set();
                        return;
                    }



                    SQLiteCommand sqlite_cmd = new SQLiteCommand(DBSqlite);
                    sqlite_cmd.CommandText = "PRAGMA synchronous = off;";
                    sqlite_cmd.ExecuteNonQuery();
                    sqlite_cmd.CommandType = CommandType.Text;
                    sqlite_cmd.CommandText = _sql.ToString();
                    // Each pass covers at most one calendar day. If the start is later than the
                    // end, the loop never runs and an empty list is merged.
                    while (_starttime <= _endtime)
                    {
                        Dictionary<DateTime, BaiduQualityDay> _dic = new Dictionary<DateTime, BaiduQualityDay>();

                        sqlite_cmd.Parameters.Clear();
                        //先生成第二天0点，大于等于第二天的不再查询
                        var _nextdate = _starttime.AddDays(1);
                        // The window ends one second before the next midnight. For example, a
                        // start of 09:30 gives a window ending at 23:59:59 that same day.
                        var _makedt = new DateTime(_nextdate.Year, _nextdate.Month, _nextdate.Day, 0, 0, 0).AddSeconds(-1);

                        // On the last day, the window is clamped so it never runs past the
                        // requested end.
                        if (_makedt > _endtime)
                            _makedt = _endtime;

                        // New parameter objects are created on each pass, because the previous
                        // ones were removed by Parameters.Clear.
                        SQLiteParameter[] _param ={
                                     new SQLiteParameter("@daytime_s", DbType.Date) 
                                     ,new SQLiteParameter("@daytime_e",DbType.Date)
                                                 };

                        _param[0].Value = _starttime;
                        _param[1].Value = _makedt;


                        foreach (SQLiteParameter param in _param)
                        {
                            sqlite_cmd.Parameters.Add(param);
                        }
                        //执行sql
                        using (SQLiteDataReader sReader = (SQLiteDataReader)sqlite_cmd.ExecuteReader())
                        {
                            while (sReader.Read())
                            {
                                // Cancellation is checked on every row read. On cancel, the rows
                                // already collected are discarded, and the handle is still set so
                                // the waiting side is released.
                                if (backgroundWorker.CancellationPending)
                                {
                                    sReader.Close();
                                    DBSqlite.Close();
                                    manualResetEvent.Set();
                                    return;
                                }
                                var _daytimedt = new DateTime();
                                var dt = Convert.ToString(sReader["day"]);
                                // Rows whose day value does not parse as a date are skipped. Keys
                                // are the date at midnight, so rows for the same day merge.
                                if (DateTime.TryParse(dt, out _daytimedt))
                                {
                                    var _daytime = new DateTime(_daytimedt.Year, _daytimedt.Month, _daytimedt.Day, 0, 0, 0);
                                    //此时间段按天保存数据
                                    if (_dic.ContainsKey(_daytime))
                                    {
                                        // A repeat row for a day adds 1 to View and adds its
                                        // adclick to Click. The three "+ 0" lines leave their
                                        // fields unchanged.
                                        _dic[_daytime].View = _dic[_daytime].View + 1;
                                        decimal _clicktmp = 0;

                                        // decimal.TryParse yields 0 when parsing fails. NULL
                                        // columns come through Convert.ToString as empty strings,
                                        // so they count as 0.
                                        decimal.TryParse(Convert.ToString(sReader["adclick"]), out _clicktmp);

                                        _dic[_daytime].Click = _dic[_daytime].Click + _clicktmp;
                                        _dic[_daytime].FollowSearchKeyword = _dic[_daytime].FollowSearchKeyword + 0;
                                        _dic[_daytime].IpS = _dic[_daytime].IpS + 0;
                                        _dic[_daytime].LeadsCost = _dic[_daytime].LeadsCost + 0;
                                    }
                                    else
                                    {
                                        // The first row for a day sets every metric from that
                                        // row's columns. For example, baidu_view fills View and
                                        // newuserclick fills StagingCost. Count is set to 1 here
                                        // and not raised for later rows.
                                        var _baiduday = new BaiduQualityDay();
                                        _baiduday.Daytime = new DateTime(_daytimedt.Year, _daytimedt.Month, _daytimedt.Day, 0, 0, 0);
                                        decimal _dectmp = 0;

                                        decimal.TryParse(Convert.ToString(sReader["baidu_click"]), out _dectmp);
                                        _baiduday.BaiduClick = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["baidu_cost"]), out _dectmp);
                                        _baiduday.BaiduCost = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["newuserclick"]), out _dectmp);
                                        _baiduday.StagingCost = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["baidu_view"]), out _dectmp);
                                        _baiduday.View = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["adclick"]), out _dectmp);
                                        _baiduday.Click = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["search_visit"]), out _dectmp);
                                        _baiduday.IpS = _dectmp;

                                        decimal.TryParse(Convert.ToString(sReader["new_custom"]), out _dectmp);
                                        _baiduday.LeadsCost = _dectmp;
                                        _baiduday.FollowSearchKeyword = 0;
                                        _baiduday.Count = 1;
                                        _dic.Add(_daytime, _baiduday);
                                    }

                                }
                            }
                        }

                        // The next window starts at the following midnight. This keeps the windows
                        // contiguous and ends the loop once the start passes the end.
                        _starttime = _makedt.AddSeconds(1);
                        list.AddRange(_dic.Values.ToList());
                        _dic.Clear();
                        _dic = null;
                    }

                    DBSqlite.Close();
                }
                catch (Exception ex)
                {
                    // Database errors are only logged. The rows gathered before the error are
                    // still merged, and the handle is still set below.
                    LogHelper.WriteCommonErrorLog("db错误:" + ex.ToString());
                }

                try
                {
                    // CommonClass.lockobj guards the static list that other threads also append
                    // to. Rows are appended, never replaced.
                    System.Threading.Monitor.Enter(CommonClass.lockobj);

                    m_listBaiduQualityeDay.AddRange(list);
                }
                finally
                {
                    System.Threading.Monitor.Exit(CommonClass.lockobj);
                }

                // The handle is set only after the merge, so a caller that waits on it sees this
                // range's rows in the list.
                manualResetEvent.Set();
            }
        }
    }
}
