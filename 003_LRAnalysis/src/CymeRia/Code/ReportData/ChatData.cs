/*
 * Reads chat records from the SQLite history file (opened with PublicClass.historyfile and
 * historyfilepwd) for a time range and turns each row into a per-day ChatDate or per-hour ChatHour
 * entity. The two month methods gather every row first, then pass the batch, the month and the
 * latest row time to AddChatDate or AddChatHour to be saved. The selection-comparison methods
 * return lists instead, optionally narrowed by LIKE filters on source, address and landing page. A
 * ten-argument overload sends two SELECT statements in one command and splits rows into two ref
 * lists by a joined compareValue. Every method checks the BackgroundWorker for cancellation before
 * each row and logs exceptions through MyDeBug.debug without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using CymeRia.Code.ReportModel;
using System.ComponentModel;

namespace CymeRia.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// 获取并保存某月的按天的有效聊天数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAndSaveChatDay(string month, DateTime fromTime, DateTime toTime, BackgroundWorker worker)
        {
            // Rows are buffered here so that AddChatDate runs only once, after the whole range has
            // been read.
            List<ChatDate> daylist = new List<ChatDate>();

            // Failures in opening, querying or saving are only logged. The caller gets no signal,
            // and rows already read are not saved if the read fails.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // Both bounds are bound as parameters whose values come from
                        // PublicClass.ToDateTime_Str, so the SQL text stays fixed for any range.
                        SQLiteParameter timefrom = new SQLiteParameter("@timefrom", DbType.DateTime);
                        cmd.Parameters.Add(timefrom);
                        timefrom.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter timeto = new SQLiteParameter("@timeto", DbType.DateTime);
                        cmd.Parameters.Add(timeto);
                        timeto.Value = PublicClass.ToDateTime_Str(toTime);

                        // Both bounds are inclusive, so a record stamped exactly at toTime is
                        // counted. A row qualifies if Historystat is 1 or biztype is
                        // 'TalkPageChat', and rows come back in ascending lyr_Time order.
                        string sqlmonth = "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,lyr_pidlist"
                            + " ,LandingPage "
                            + " from  chatmain where (lyr_Time>=@timefrom and lyr_Time<=@timeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') order by lyr_Time";
                        cmd.CommandText = sqlmonth;

                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Cancellation is checked before each row is handled. On cancel
                                // the method returns before AddChatDate, so this call saves
                                // nothing for the month.
                                if (true == worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return;
                                }

                                ChatDate dayData = new ChatDate();
                                // ctime is read from the lyr_Time alias before FillDayEntity fills
                                // the rest. A NULL time makes Convert.ToDateTime throw, and the
                                // outer catch then logs it.
                                dayData.ctime = Convert.ToDateTime(dr["ctime"]);
                                PublicClass.FillDayEntity(dr, ref dayData);
                                daylist.Add(dayData);
                            }

                        }
                        conn.Close();
                    }
                }
                // With no rows in range, AddChatDate is not called at all.
                if (daylist.Count > 0)
                {
                    // This is the latest record time in the batch. Because rows arrive sorted, it
                    // equals the last row's ctime: rows at 03-01 09:00 and 03-05 17:30 give 03-05
                    // 17:30.
                    DateTime maxTime = daylist.OrderByDescending(o => o.ctime).First().ctime;

                    AddChatDate(daylist, month, maxTime, worker);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetAndSaveChatDay:" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取并保存某月的按小时的有效聊天数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAndSaveChatHour(string month, DateTime fromTime, DateTime toTime, BackgroundWorker worker)
        {
            // Same flow as GetAndSaveChatDay, but each row becomes a ChatHour filled by
            // PublicClass.FillHourEntity, and the batch goes to AddChatHour.
            List<ChatHour> daylist = new List<ChatHour>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        SQLiteParameter timefrom = new SQLiteParameter("@timefrom", DbType.DateTime);
                        cmd.Parameters.Add(timefrom);
                        timefrom.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter timeto = new SQLiteParameter("@timeto", DbType.DateTime);
                        cmd.Parameters.Add(timeto);
                        timeto.Value = PublicClass.ToDateTime_Str(toTime);

                        // The query is the same as the daily one. The split into hours comes only
                        // from how rows are filled and saved, not from the SQL.
                        string sqlmonth = "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,lyr_pidlist"
                            + " ,LandingPage "
                            + " from  chatmain where (lyr_Time>=@timefrom and lyr_Time<=@timeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') order by lyr_Time";
                        cmd.CommandText = sqlmonth;


                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Cancelling mid-read returns before AddChatHour, so no hourly
                                // data is saved by this call.
                                if (true == worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return;
                                }

                                ChatHour dayData = new ChatHour();
                                // As in the daily method, ctime is set here from the alias, and a
                                // NULL time throws into the catch below.
                                dayData.ctime = Convert.ToDateTime(dr["ctime"]);
                                PublicClass.FillHourEntity(dr, ref dayData);
                                daylist.Add(dayData);
                            }

                        }
                        conn.Close();
                    }
                }
                if (daylist.Count > 0)
                {
                    // The latest ctime is passed on to AddChatHour with the month; an empty result
                    // skips saving entirely.
                    DateTime maxTime = daylist.OrderByDescending(o => o.ctime).First().ctime;

                    AddChatHour(daylist, month, maxTime, worker);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetAndSaveChatHour:" + ex.ToString());
            }
        }


       
        #region 选择比较
        /// <summary>
        /// 获取并保存选择的日期的按天的聊天数据--选择比较
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ChatDate> GetAndSaveChatDay_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // The returned list is never null. It is empty when no rows match, and it holds the
            // rows read so far when an exception is caught.
            List<ChatDate> daydataList = new List<ChatDate>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        SQLiteParameter timefrom = new SQLiteParameter("@timefrom", DbType.DateTime);
                        cmd.Parameters.Add(timefrom);
                        timefrom.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter timeto = new SQLiteParameter("@timeto", DbType.DateTime);
                        cmd.Parameters.Add(timeto);
                        timeto.Value = PublicClass.ToDateTime_Str(toTime);

                        string sqlchat = "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,lyr_pidlist"
                            + " ,LandingPage "
                            + " from  chatmain where (lyr_Time>=@timefrom and lyr_Time<=@timeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') ";
                        // Each filter is appended only when its argument is non-empty, and it is
                        // bound as given. No % wildcards are added, so a value such as "baidu"
                        // matches only that exact text (ASCII case ignored), while "%baidu%"
                        // matches it anywhere.
                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlchat += " And lyr_UserRefer like @source ";
                            cmd.Parameters.AddWithValue("@source", source);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlchat += " And lyr_AddressDetailFormat like @address ";
                            cmd.Parameters.AddWithValue("@address", address);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlchat += " And LandingPage like @landPage ";
                            cmd.Parameters.AddWithValue("@landPage", landPage);
                        }
                        // ORDER BY has to follow every optional WHERE fragment, so it is appended
                        // after them.
                        sqlchat += " order by lyr_Time";

                        cmd.CommandText = sqlchat;
                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // On cancel the rows gathered so far are returned, not an empty
                                // list.
                                if (true == worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return daydataList;
                                }
                                // ctime is not assigned in this method, unlike GetAndSaveChatDay;
                                // each entity gets only what FillDayEntity sets.
                                ChatDate dayData = new ChatDate();
                                PublicClass.FillDayEntity(dr, ref dayData);
                                daydataList.Add(dayData);
                            }

                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetAndSaveChatDay_SS:" + ex.ToString());
            }
            return daydataList;
        }

        /// <summary>
        /// 获取并保存选择的日期的按小时的聊天数据--选择比较
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ChatHour> GetAndSaveChatHour_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // Hourly twin of the list-returning GetAndSaveChatDay_SS. It never returns null and
            // keeps partial rows on error or cancel.
            List<ChatHour> daydataList = new List<ChatHour>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        SQLiteParameter timefrom = new SQLiteParameter("@timefrom", DbType.DateTime);
                        cmd.Parameters.Add(timefrom);
                        timefrom.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter timeto = new SQLiteParameter("@timeto", DbType.DateTime);
                        cmd.Parameters.Add(timeto);
                        timeto.Value = PublicClass.ToDateTime_Str(toTime);


                        string sqlchat = "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,lyr_pidlist"
                            + " ,LandingPage "
                            + " from  chatmain where (lyr_Time>=@timefrom and lyr_Time<=@timeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') ";
                        // The filters work as in the daily version: only non-empty values are
                        // added, and they are bound unchanged as LIKE patterns.
                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlchat += " And lyr_UserRefer like @source ";
                            cmd.Parameters.AddWithValue("@source", source);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlchat += " And lyr_AddressDetailFormat like @address ";
                            cmd.Parameters.AddWithValue("@address", address);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlchat += " And LandingPage like @landPage ";
                            cmd.Parameters.AddWithValue("@landPage", landPage);
                        }
                        sqlchat += " order by lyr_Time";
                        cmd.CommandText = sqlchat;


                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Returning here hands back the ChatHour rows read before
                                // cancellation.
                                if (true == worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return daydataList;
                                }
                                // ctime is not assigned directly here; only FillHourEntity fills
                                // the entity.
                                ChatHour dayData = new ChatHour();
                                PublicClass.FillHourEntity(dr, ref dayData);
                                daydataList.Add(dayData);
                            }

                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetAndSaveChatHour_SS:" + ex.ToString());
            }
            return daydataList;
        }

        /// <summary>
        /// 获取并保存选择的日期的按天的聊天数据--选择比较
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAndSaveChatDay_SS(DateTime fromTime, DateTime toTime, DateTime cfromTime, DateTime ctoTime, string source, string address, string landPage, ref  List<ChatDate> daylist, ref List<ChatDate> cdaylist, BackgroundWorker worker)
        {
            // The ref lists are replaced only once the reader opens. If connecting or querying
            // fails first, the caller's lists are left untouched.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        SQLiteParameter timefrom = new SQLiteParameter("@timefrom", DbType.DateTime);
                        cmd.Parameters.Add(timefrom);
                        timefrom.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter timeto = new SQLiteParameter("@timeto", DbType.DateTime);
                        cmd.Parameters.Add(timeto);
                        timeto.Value = PublicClass.ToDateTime_Str(toTime);

                        // The comparison range gets its own pair of parameters, used only by the
                        // second statement.
                        SQLiteParameter ctimefrom = new SQLiteParameter("@ctimefrom", DbType.DateTime);
                        cmd.Parameters.Add(ctimefrom);
                        ctimefrom.Value = PublicClass.ToDateTime_Str(cfromTime);

                        SQLiteParameter ctimeto = new SQLiteParameter("@ctimeto", DbType.DateTime);
                        cmd.Parameters.Add(ctimeto);
                        ctimeto.Value = PublicClass.ToDateTime_Str(ctoTime);

                        // The first statement covers the main range. It left-joins
                        // evaluateinfocard_new on lyr_evaluate with status 1, and compareuserinfo
                        // on both visitor id and uid to get compareValue. No column from B is
                        // selected.
                        string sqlchat = "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,a.lyr_pidlist"
                            + " ,LandingPage ,C.compareValue compareValue "
                            + " from  chatmain a LEFT JOIN evaluateinfocard_new B ON a.lyr_evaluate = B.id and B.status = 1 LEFT JOIN compareuserinfo C ON a.lyr_SourceVisitorID = C.lyr_SourceVisitorID and a.lyr_visituid=C.lyr_uid "
                            + "where (lyr_Time>=@timefrom and lyr_Time<=@timeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') ";
                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlchat += " And lyr_UserRefer like @source ";
                            cmd.Parameters.AddWithValue("@source", source);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlchat += " And lyr_AddressDetailFormat like @address ";
                            cmd.Parameters.AddWithValue("@address", address);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlchat += " And LandingPage like @landPage ";
                            cmd.Parameters.AddWithValue("@landPage", landPage);
                        }
                        sqlchat += " order by lyr_Time";
                        sqlchat += ";";
                        // The second statement, placed after the semicolon, uses the comparison
                        // bounds and joins only compareuserinfo. Its filter fragments reuse the
                        // @source, @address and @landPage parameters added for the first
                        // statement, so they are not added twice.
                        sqlchat += "Select lyr_Time AS ctime,lyr_SourceVisitorID,lyr_AddressDetailFormat,lyr_IPAddressRegion,lyr_IPAddressCity,lyr_UserRefer,lyr_VisitPages,a.lyr_pidlist"
                            + " ,LandingPage ,C.compareValue compareValue "
                            + " from  chatmain a LEFT JOIN compareuserinfo C ON a.lyr_SourceVisitorID = C.lyr_SourceVisitorID and a.lyr_visituid=C.lyr_uid "
                            + " where (lyr_Time>=@ctimefrom and lyr_Time<=@ctimeto) "
                            + " and (Historystat=1 or biztype='TalkPageChat') ";
                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlchat += " And lyr_UserRefer like @source ";
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlchat += " And lyr_AddressDetailFormat like @address ";
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlchat += " And LandingPage like @landPage ";
                        }
                        sqlchat += " order by lyr_Time";
                        cmd.CommandText = sqlchat;
                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            // New lists are created even when the caller passed lists in. Rows
                            // read by this call are therefore never appended to earlier contents.
                            daylist = new List<ChatDate>();
                            cdaylist = new List<ChatDate>();
                            while (dr.Read())
                            {
                                // On cancel both ref lists keep whatever rows were sorted into
                                // them before the check.
                                if (true == worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return;
                                }
                                ChatDate dayData = new ChatDate();
                                PublicClass.FillDayEntity(dr, ref dayData);
                                // Rows are routed by compareValue: 0 goes to daylist and any other
                                // value to cdaylist, so values 0, 2 and 0 give two rows and one
                                // row. When no compareuserinfo row matches, the LEFT JOIN yields
                                // NULL and Convert.ToInt32 throws. The catch then logs it, leaving
                                // the lists as filled so far.
                                int compareValue = Convert.ToInt32(dr["compareValue"]);
                                if (compareValue == 0)
                                {
                                    daylist.Add(dayData);
                                }
                                else
                                {
                                    cdaylist.Add(dayData);
                                }
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetAndSaveChatDay_SS:" + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Static readonly lock object: a single instance serves all callers of this partial class.
        /// </summary>
        private static readonly object o_SourceVisitors = new object();
        /// <summary>
        /// Static cached lists shared by every caller. They start as null until something assigns
        /// them.
        /// </summary>
        private static List<SourceChatDay> m_listSourceChatDay;
        private static List<TalkPageChatDay> m_listTalkPageChatDay;
        private static List<AreaChatDay> m_listAreaChatDay;
        private static List<DepartmentChatDay> m_listDepartmentChatDay;
        private static List<ChatDayTime> m_listChatDayTimeDay;
    }
}
