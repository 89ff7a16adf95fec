/*
 * Computes visitor-traffic aggregates from the password-protected history SQLite database, stores
 * hourly and daily aggregates in the cache database, and reads them back by date range.
 * GetAndSaveFluxHour_SS builds one filtered UNION query and splits its rows into two
 * caller-supplied lists. The AddTraffic methods turn each list into one batch of INSERT statements
 * and then record a flag through FlagData.UpdateFlags. Writers to the cache file hold
 * PublicClass's lock for the whole open-insert-close sequence. The two GetTraffic readers return
 * rows in datetime order. A small helper reduces a referrer string to a bare host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LRAnalysis.Code.ReportModel;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using LRAnalysis.Code.Common;
using System.Data.OleDb;

namespace LRAnalysis.Code.ReportData {
    public partial class FluxData {
        /// <summary>
        /// The inner query groups by uid and counts each visitor's distinct pages as c. The outer
        /// query derives vc (distinct cities), uv (distinct uids), ip (distinct IPs), pv (visitor
        /// rows), br (visitors with exactly one distinct page) and stay (average of c). Rows come
        /// from viewlog in [fromTime, toTime] and from diffentlog, which must also have d in
        /// [cfromTime, ctoTime]. Empty or null source, address or landPage strings drop that
        /// filter. Any exception is logged and swallowed. If it happens before the lists are
        /// reassigned, the caller's lists stay as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAndSaveFluxHour_SS(DateTime fromTime,DateTime toTime,DateTime cfromTime,DateTime ctoTime,string source,string address,string landPage,ref List<FluxHour> hourlist,ref List<FluxHour> chourlist,BackgroundWorker worker) {
            try{
                using(SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile,PublicClass.historyfilepwd))) {
                    conn.Open();
                    using(SQLiteCommand comm = new SQLiteCommand(conn)) {
                        // Dates are sent as strings from PublicClass.ToDateTime_Str, so the
                        // comparisons work on whatever text form that produces. BETWEEN includes
                        // both ends.
                        SQLiteParameter parm = new SQLiteParameter("@fromTime",DbType.DateTime);
                        parm.Value = PublicClass.ToDateTime_Str(fromTime);
                        comm.Parameters.Add(parm);
                        SQLiteParameter parm2 = new SQLiteParameter("@toTime",DbType.DateTime);
                        parm2.Value = PublicClass.ToDateTime_Str(toTime);
                        comm.Parameters.Add(parm2);
                        SQLiteParameter parm3 = new SQLiteParameter("@cfromTime",DbType.DateTime);
                        parm3.Value = PublicClass.ToDateTime_Str(cfromTime);
                        comm.Parameters.Add(parm3);
                        SQLiteParameter parm4 = new SQLiteParameter("@ctoTime",DbType.DateTime);
                        parm4.Value = PublicClass.ToDateTime_Str(ctoTime);
                        comm.Parameters.Add(parm4);
                        // This text is only the first SELECT of the UNION ALL. The filters and
                        // GROUP BY below are appended before the second SELECT is added.
                        string sqlstr = "select count(distinct city) as vc,count(distinct uid) as uv,count(distinct ip) as ip,count(uid) as pv,count(case when c= 1 then uid end) as br,AVG(c) as stay from (select a.uid,a.ip,a.city,count(DISTINCT pageurl) as c from viewlog a where a.date between @fromTime and @toTime ";
                        if(!string.IsNullOrEmpty(source)) {
                            sqlstr = sqlstr + " and a.source=@source";
                            comm.Parameters.AddWithValue("@source",source);
                        }
                        if(!string.IsNullOrEmpty(address)) {
                            sqlstr = sqlstr + " and a.ip=@address";
                            comm.Parameters.AddWithValue("@address",address);
                        }
                        if(!string.IsNullOrEmpty(landPage)) {
                            sqlstr = sqlstr + " and a.refer=@landPage";
                            comm.Parameters.AddWithValue("@landPage",landPage);
                        }
                        sqlstr = sqlstr + " GROUP BY a.uid";
                        sqlstr = sqlstr + " union all";
                        sqlstr = sqlstr + " select a.uid,a.ip,a.city,count(DISTINCT pageurl) as c FROM diffentlog a WHERE a.date>= @fromTime and a.date<=@toTime and a.d>=@cfromTime and a.d<=@ctoTime";
                        // The parameters were added once above. SQLite binds every occurrence of a
                        // named parameter, so the second SELECT reuses @source, @address and
                        // @landPage without adding them again.
                        if(!string.IsNullOrEmpty(source)) {
                            sqlstr = sqlstr + " and a.source=@source";
                        }
                        if(!string.IsNullOrEmpty(address)) {
                            sqlstr = sqlstr + " and a.ip=@address";
                        }
                        if(!string.IsNullOrEmpty(landPage)) {
                            sqlstr = sqlstr + " and a.refer=@landPage";
                        }
                        sqlstr = sqlstr + " GROUP BY a.uid";
                        comm.CommandText = sqlstr;
                        using(SQLiteDataReader dr = comm.ExecuteReader()) {
                            // New list objects are assigned through ref, so the caller's previous
                            // list contents are dropped as soon as the reader opens.
                            hourlist = new List<FluxHour>();
                            chourlist = new List<FluxHour>();
                            while (dr.Read()) {
                                // Cancellation is checked once per row. Returning here leaves both
                                // lists holding only the rows read so far.
                                if(worker.CancellationPending) {
                                    dr.Close();
                                    conn.Close();
                                    return;
                                }
                                FluxHour by = new FluxHour();
                                PublicClass.FillHourEntity(dr,ref by);
                                // Routing depends on the "c" column of each result row. A value of
                                // 0 sends the entity to hourlist, and any other value sends it to
                                // chourlist.
                                int cc = Convert.ToInt32(dr["c"]);
                                if(cc == 0) {
                                    hourlist.Add(by);
                                } else {
                                    chourlist.Add(by);
                                }
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch(Exception ex) {
                MyDeBug.debug("Calc History:" + Convert.ToString(ex));
            }
        }


        /// <summary>
        /// Uses a command supplied by the caller, so the caller owns the connection and any
        /// transaction around it. On cancellation the command is disposed before returning, and the
        /// caller must not reuse it. The result is always the initial false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrafficHour(SQLiteCommand mycommand,List<FluxHour> hourList,string datamonth,DateTime flag,BackgroundWorker worker) {
            bool b = false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (FluxHour fh in hourList) {
                if(worker.CancellationPending) {
                    mycommand.Dispose();
                    return false;
                }
                // VALUES is positional, so the uv_hour columns must be, in order, time, vc, uv,
                // ip, pv, br and stay. All rows are joined into one string of semicolon-separated
                // statements that a single ExecuteNonQuery runs.
                sb.Append("insert into uv_hour values(" + PublicClass.ToDateTime_Str(fh.hourtime) + "," + fh.vc.ToString() + "," + fh.uv.ToString() + "," + fh.ip.ToString() + "," + fh.pv.ToString() + "," + fh.br.ToString() + "," + fh.stay.ToString() + ");");
            }
            mycommand.CommandText = sb.ToString();
            int i = mycommand.ExecuteNonQuery();
            return b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrafficHour(List<FluxHour> hourList,string datamonth,DateTime flag,BackgroundWorker worker) {
            bool b = false;
            try{
                // The lock covers the whole open, insert and close sequence, so other writers that
                // take the same lock cannot interleave with this batch.
                PublicClass.LockFlagEnter();
                string datafile = PublicClass.GetCacheFile();
                using(SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(datafile))) {
                    conn.Open();
                    using(SQLiteCommand mycommand = new SQLiteCommand(conn)) {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (FluxHour fh in hourList) {
                            // Returning from inside the try still runs the finally, so the lock is
                            // released. It skips UpdateFlags, so a cancelled batch leaves
                            // hour_flag untouched.
                            if(worker.CancellationPending) {
                                conn.Close();
                                return false;
                            }
                            sb.Append("insert into uv_hour values(" + PublicClass.ToDateTime_Str(fh.hourtime) + "," + fh.vc.ToString() + "," + fh.uv.ToString() + "," + fh.ip.ToString() + "," + fh.pv.ToString() + "," + fh.br.ToString() + "," + fh.stay.ToString() + ");");
                        }
                        mycommand.CommandText = sb.ToString();
                        int i = mycommand.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch(Exception ex) {
                MyDeBug.debug("AddTrafficHour:" + ex.ToString());
            }
            finally
            {PublicClass.LockFlagExit();}
            // This runs after the catch as well, so hour_flag is updated even when the insert
            // threw and was only logged. DateTime.Parse is outside the try, so a datamonth that
            // cannot be parsed throws to the caller after the lock is released.
            FlagData.UpdateFlags(DateTime.Parse(datamonth),"hour_flag",flag);
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrafficDate(List<FluxDate> dayList,string datamonth,DateTime flag,BackgroundWorker worker) {
            bool b = false;
            try{
                PublicClass.LockFlagEnter();
                string datafile = PublicClass.GetCacheFile();
                using(SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(datafile))) {
                    conn.Open();
                    using(SQLiteCommand mycommand = new SQLiteCommand(conn)) {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (FluxDate fh in dayList) {
                            if(worker.CancellationPending) {
                                conn.Close();
                                return false;
                            }
                            // Column order must match uv_day just as it must match uv_hour above.
                            // An empty dayList yields an empty command text that is still
                            // executed.
                            sb.Append("Insert into uv_day values(" + PublicClass.ToDateTime_Str(fh.daytime) + "," + fh.vc.ToString() + "," + fh.uv.ToString() + "," + fh.ip.ToString() + "," + fh.pv.ToString() + "," + fh.br.ToString() + "," + fh.stay.ToString() + ");");
                        }
                        mycommand.CommandText = sb.ToString();
                        int i = mycommand.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch(Exception ex) {
                MyDeBug.debug("AddTrafficDate:" + ex.ToString());
            }
            finally
            {PublicClass.LockFlagExit();}
            // As with hour_flag, this runs after a caught exception but not after cancellation.
            FlagData.UpdateFlags(DateTime.Parse(datamonth),"day_flag",flag);
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FluxDate> GetTrafficDate(DateTime fromTime,DateTime toTime) {
            List<FluxDate> lt = new List<FluxDate>();
            try{
                string datafile = PublicClass.GetCacheFile();
                using(SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(datafile))) {
                    conn.Open();
                    using(SQLiteCommand comm = new SQLiteCommand(conn)) {
                        SQLiteParameter parm = new SQLiteParameter("@fromTime",DbType.DateTime);
                        // The parameter is added before its value is set. Only the value at
                        // execution time matters, so the order of these two lines is free.
                        comm.Parameters.Add(parm);
                        parm.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter parm2 = new SQLiteParameter("@toTime",DbType.DateTime);
                        comm.Parameters.Add(parm2);
                        parm2.Value = PublicClass.ToDateTime_Str(toTime);
                        comm.CommandText = "select * from uv_day where datetime between @fromTime and @toTime order by datetime";
                        using(SQLiteDataReader dr = comm.ExecuteReader()) {
                            while (dr.Read()) {
                                FluxDate fh = new FluxDate();
                                PublicClass.FillDayEntity(dr,ref fh);
                                lt.Add(fh);
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch(Exception ex) {
                MyDeBug.debug("GetTrafficHour" + ex.ToString());
            }
            return lt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FluxHour> GetTrafficHour(DateTime fromTime,DateTime toTime) {
            List<FluxHour> lt = new List<FluxHour>();
            try{
                string datafile = PublicClass.GetCacheFile();
                using(SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(datafile))) {
                    conn.Open();
                    using(SQLiteCommand comm = new SQLiteCommand(conn)) {
                        SQLiteParameter parm = new SQLiteParameter("@fromTime",DbType.DateTime);
                        comm.Parameters.Add(parm);
                        parm.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter parm2 = new SQLiteParameter("@toTime",DbType.DateTime);
                        comm.Parameters.Add(parm2);
                        parm2.Value = PublicClass.ToDateTime_Str(toTime);
                        comm.CommandText = @"select * from uv_hour where datetime between @fromTime and @toTime order by datetime";
                        using(SQLiteDataReader dr = comm.ExecuteReader()) {
                            while (dr.Read()) {
                                FluxHour fh = new FluxHour();
                                PublicClass.FillHourEntity(dr,ref fh);
                                lt.Add(fh);
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch(Exception ex) {
                MyDeBug.debug("GetTrafficHour" + ex.ToString());
            }
            return lt;
        }

        /// <summary>
        /// Monitor.Enter and Monitor.Exit on o_SourceVisitors must be paired on the same thread.
        /// Calling LockFlagExit without a matching enter throws SynchronizationLockException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagEnter() {
            System.Threading.Monitor.Enter(o_SourceVisitors);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagExit() {
            System.Threading.Monitor.Exit(o_SourceVisitors);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSourceURL(object strRefer) {
            // Convert.ToString turns a null object into an empty string, so both null and "" take
            // this early return.
            if(string.IsNullOrEmpty(Convert.ToString(strRefer))) {
                return "";
            }
            string strNew = strRefer.ToString().ToLower();
            if(!strNew.Contains("www.")) {
                return "";
            }
            // Replace removes every occurrence, not just a leading one. A host such as
            // "site.com.cn" loses its suffix and becomes "site." before the slash cut.
            strNew = strNew.Replace("www.","").Replace("com.cn","");
            int n = strNew.IndexOf("/",0);
            if(n == -1) {
                return strNew;
            }
            return strNew.Substring(0,n);
        }
    }
}
