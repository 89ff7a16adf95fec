/*
 * Builds per-operator daily counts of first-service sessions from the SQLite history database.
 * ThreadGetOperatorFirstDataDay takes one object, cast to a tuple of range start, range end, a
 * BackgroundWorker for cancellation and a wait handle. It queries the range one calendar day at a
 * time and tallies each row into one OperatorFirstDay per operator per day. It then appends the
 * results to the shared static m_listOperatorFirstDay under a lock and signals the handle.
 * StartSyncOperatorFirstData walks a date range day by day and hands each day to
 * SyncOperatorFirstData until cancellation is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SQLite;


namespace CymeRia.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// Shared result list filled by each ThreadGetOperatorFirstDataDay call; it is also the
        /// lock object, so it must exist before any call and must not be replaced while calls run.
        /// </summary>
        private static List<OperatorFirstDay> m_listOperatorFirstDay;

        // 处理坐席首次服务数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetOperatorFirstDataDay(object obj)
        {
            // The cast throws InvalidCastException unless the caller passes exactly this four-item
            // tuple, and because it sits outside the try block the wait handle is then never set.
            var _object = (Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, EventWaitHandle>)obj;
            var _dtStart = _object.Item1;
            var _dtEnd = _object.Item2;
            var _worker = _object.Item3;
            var _wait = _object.Item4;

            Func<object, string> _getSessionID;
            {
                // ToString turns a DBNull operator id into an empty string, which the read loop
                // skips.
                _getSessionID = (_id) => _id.ToString();
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" select operatorid,");
            sb.AppendLine(" 	strftime('%H',sessionidtimefirstest), ");
            sb.AppendLine(" 	sessionid, ");
            sb.AppendLine(" 	operatortype, ");
            sb.AppendLine(" 	questiontype, ");
            sb.AppendLine(" 	isanswered, ");
            sb.AppendLine(" 	sessionidnumbertype, ");
            sb.AppendLine(" 	sessionidservicetype");

            sb.AppendLine(" from C_DATA_StatisticsSessionId2 ");
            // The two ? placeholders are bound by position, so the order of Parameters.Add below
            // (start, then end) matters; the parameter names play no part. Only rows with
            // sessionidtype 1 and a service type other than 9 are counted.
            sb.AppendLine(" where strftime('%Y-%m-%d %H:%M:%S',?) <= sessionidtimefirstest ");
            sb.AppendLine(" and sessionidtimefirstest <=  strftime('%Y-%m-%d %H:%M:%S',?)");
            sb.AppendLine(" and sessionidtype =1 ");
            sb.AppendLine(" and sessionidservicetype <>9 ");
            sb.AppendLine(" order by operatorid ");

            List<OperatorFirstDay> _tmpOperatorFirstDay = new List<OperatorFirstDay>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(DBSource.GetDBConnection((PublicClass.historyfile), (PublicClass.historyfilepwd))))
                {
                    conn.Open();

                    // Cancelling before any query exits without touching the shared list, but it
                    // still sets the wait handle so a waiting caller is released.
                    if (_worker.CancellationPending)
                    {
                        conn.Close();
                        _wait.Set();
                        return;
                    }

                    using (SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = (sb.ToString());
                        while (_dtStart <= _dtEnd)
                        {
                            // Created fresh for each window, so each operator gets one record per
                            // day.
                            Dictionary<string, OperatorFirstDay> list = new Dictionary<string, OperatorFirstDay>();

                            cmd.Parameters.Clear();
                            DateTime tempNextDay = _dtStart.AddDays(1);
                            // The window runs from the current start to the last second of that
                            // calendar day, clipped to the overall end. Example: a start at 08:30
                            // on day one and an end at 10:00 on day three give three windows:
                            // 08:30 to 23:59:59 on day one, 00:00:00 to 23:59:59 on day two, and
                            // 00:00:00 to 10:00 on day three.
                            DateTime tempEnd = new DateTime(tempNextDay.Year, tempNextDay.Month, tempNextDay.Day, 0, 0, 0).AddSeconds(-1);
                            if (tempEnd > _dtEnd)
                            {
                                tempEnd = _dtEnd;
                            }

                            SQLiteParameter[] parameter = 
                        { 
                            new SQLiteParameter("@_dtStart",DbType.Date),new SQLiteParameter("@_dtEnd",DbType.Date)
                        };
                            parameter[0].Value = _dtStart;
                            parameter[1].Value = tempEnd;


                            foreach (SQLiteParameter item in parameter)
                            {
                                cmd.Parameters.Add(item);
                            }

                            using (SQLiteDataReader sdr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                string _operatorID;
                                while (sdr.Read())
                                {
                                    // Cancelling mid-read discards this day's partial tallies and
                                    // all earlier days too, since nothing has been merged into the
                                    // shared list yet.
                                    if (_worker.CancellationPending)
                                    {
                                        sdr.Close();
                                        conn.Close();
                                        _wait.Set();
                                        return;
                                    }

                                    _operatorID = _getSessionID(sdr["operatorid"]);
                                    if (_operatorID.Length == 0)
                                    {
                                        continue;
                                    }

                                    string _id = sdr["sessionidservicetype"].ToString();
                                    string _type = sdr["sessionidnumbertype"].ToString();
                                    string _isanswer = sdr["isanswered"].ToString();

                                    // TryParse leaves 0 on blank or non-numeric values, so such
                                    // rows match no specific code; for example, a blank isanswered
                                    // adds to Total, not Answered.
                                    int _id_num; int.TryParse(_id, out _id_num);
                                    int _type_num; int.TryParse(_type, out _type_num);
                                    int _isanswer_num; int.TryParse(_isanswer, out _isanswer_num);

                                    int _id_01;
                                    int.TryParse(sdr["operatortype"].ToString(), out _id_01);

                                    int _id_02;
                                    int.TryParse(sdr["questiontype"].ToString(), out _id_02);

                                    // Service types 5, 6 and 7 are replaced by the value
                                    // GetSessionServiceType gives for the operator type and
                                    // question type, before the tallies below use it.
                                    if (_id_num > 4 && _id_num < 8)
                                    {
                                        _id_num = GetSessionServiceType(_id_01, _id_02);
                                    }

                                    if (list.ContainsKey(_operatorID) == false)
                                    {

                                        // The record is stamped with midnight of the window's day;
                                        // tempEnd always falls on the same date as the window
                                        // start.
                                        DateTime t = new DateTime(tempEnd.Year, tempEnd.Month, tempEnd.Day, 0, 0, 0);
                                        OperatorFirstDay tempObject = new OperatorFirstDay();
                                        tempObject.CreateDateTime = t;
                                        tempObject.OperatorID = _operatorID;
                                        // Each counter starts at this row's 0 or 1, and the else
                                        // branch adds the same tests, so both branches must change
                                        // together. Total and Answered split rows on isanswered
                                        // equal to 2; Valid and Thursday count number types 1 and
                                        // 2.
                                        tempObject.After12 = _id_num == 1 ? 0 : 1;
                                        tempObject.Mondy = _id_num == 5 ? 1 : 0;
                                        tempObject.Tuesday = _id_num == 6 ? 1 : 0;
                                        tempObject.Wednesday = _id_num == 7 ? 1 : 0;
                                        tempObject.Thursday = _type_num == 2 ? 1 : 0;
                                        tempObject.Total = _isanswer_num == 2 ? 0 : 1;
                                        tempObject.Answered = _isanswer_num == 2 ? 1 : 0;
                                        tempObject.Valid = _type_num == 1 ? 1 : 0;
                                        list.Add(_operatorID, tempObject);
                                    }
                                    else
                                    {
                                        OperatorFirstDay tempObject = list[_operatorID];

                                        tempObject.After12 = tempObject.After12 + (_id_num == 1 ? 0 : 1);
                                        tempObject.Mondy = tempObject.Mondy + (_id_num == 5 ? 1 : 0);
                                        tempObject.Tuesday = tempObject.Tuesday + (_id_num == 6 ? 1 : 0);
                                        tempObject.Wednesday = tempObject.Wednesday + (_id_num == 7 ? 1 : 0);
                                        tempObject.Thursday = tempObject.Thursday + (_type_num == 2 ? 1 : 0);
                                        tempObject.Total = tempObject.Total + (_isanswer_num == 2 ? 0 : 1);
                                        tempObject.Answered = tempObject.Answered + (_isanswer_num == 2 ? 1 : 0);
                                        tempObject.Valid = tempObject.Valid + (_type_num == 1 ? 1 : 0);
                                    }
                                }
                            }
                            // The next window begins at midnight of the following day; once
                            // tempEnd has reached _dtEnd this moves past it and ends the loop.
                            _dtStart = tempEnd.AddSeconds(1);
                            // Added only after the reader completes, so a day is merged whole or
                            // not at all.
                            _tmpOperatorFirstDay.AddRange(list.Values.ToList());
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and days completed before the failure are still
                // merged below.
                PublicMethod_D.WriteLogFile(string.Format("首次服务来电分析所有坐席报表: \r\n{0}", ex.ToString()));
            }

            try
            {
                // Locking the list itself serialises concurrent callers appending their days.
                Monitor.Enter(m_listOperatorFirstDay);
                m_listOperatorFirstDay.AddRange(_tmpOperatorFirstDay);
            }
            finally
            {
                Monitor.Exit(m_listOperatorFirstDay);
            }

            // Reached on both the normal and the error path, so callers waiting on the handle are
            // released.
            _wait.Set();
        }

        // 启动同步坐席首次服务数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncOperatorFirstData(DateTime dtStart, DateTime dtEnd, System.ComponentModel.BackgroundWorker worker)
        {

            Func<DateTime, DateTime, List<DateTime>> _dateRange;
            {
                _dateRange = (_start, _end) =>
                {
                    List<DateTime> _listDateTime = new List<DateTime>();

                    // Each step keeps dtStart's time of day when comparing with dtEnd, so the last
                    // date is left out when dtStart's time of day is later than dtEnd's. For
                    // example, 10:00 on day one to 09:00 on day three yields only days one and
                    // two. Stored values are truncated to midnight.
                    for (DateTime time = _start; time <= _end; time = time.AddDays(1))
                    {
                        _listDateTime.Add(new DateTime(time.Year, time.Month, time.Day));
                    }

                    return _listDateTime;
                };
            }

            List<DateTime> ListDateTime = _dateRange(dtStart, dtEnd);

            foreach (DateTime time in ListDateTime)
            {
                // Cancellation is checked here before each day; SyncOperatorFirstData also
                // receives the worker.
                if (worker.CancellationPending)
                {
                    break;
                }

                SyncOperatorFirstData(time, worker);
            }

        }

    }
}
