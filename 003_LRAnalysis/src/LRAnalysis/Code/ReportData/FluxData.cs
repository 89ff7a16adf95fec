/*
 * Reads aggregated traffic rows from the SQLite history database and turns each row into a day,
 * hour or source report entity. Each method opens its own connection to PublicClass.historyfile,
 * binds at least one from/to time pair as parameters, runs one command and maps every row through
 * a PublicClass.Fill*Entity helper. GetAndSaveFluxDay and GetAndSaveFluxHour collect the rows and
 * pass them, with the latest date found, to AddTrafficDate or AddTrafficHour for storing. The _SS
 * methods and GetFluxSource return the rows to the caller instead, and the _SS methods can narrow
 * them by source, address and landing-page text. Every method checks the BackgroundWorker between
 * rows and stops early on cancellation, and every exception is logged through MyDeBug.debug rather
 * than rethrown.
 */
namespace LRAnalysis.Code.ReportData
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public partial class FluxData
    {
        /// <summary>
        /// Static lock object, so any code that synchronizes on it shares one monitor across the
        /// whole process and every FluxData caller.
        /// </summary>
        private static readonly object o_SourceVisitors = new object();
        /// <summary>
        /// Static caches shared by all callers in the process; each starts as null, so any reader
        /// must handle null until something assigns the list.
        /// </summary>
        private static List<SourceVisitorsDay> m_listSourceVisitorsDay = null;
        private static List<DomainVisitorsDay> m_listDomainVisitorsDay = null;
        private static List<AreaVisitorsDay> m_listAreaVisitorsDay = null;
        private static List<FluxDayTime> m_listFluxDayTime = null;

        /// <summary>
        /// 获取并保存连续的时间段，存入临时库表；键值以天为微小时间单位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAndSaveFluxDay(string month, DateTime fromTime, DateTime toTime, BackgroundWorker worker)
        {
            // Declared once outside the loop, but a new FluxDate is created for every row, so each
            // list entry is a separate object.
            LRAnalysis.Code.ReportModel.FluxDate oInfo;

            List<LRAnalysis.Code.ReportModel.FluxDate> lsDate = new List<LRAnalysis.Code.ReportModel.FluxDate>();

            // Any failure, from opening the database through saving, is caught below and only
            // logged, so the caller gets no signal that nothing was stored.
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        // The from/to bounds are bound as parameters rather than spliced into the
                        // SQL, and PublicClass.ToDateTime_Str converts each DateTime before it is
                        // assigned.
                        SQLiteParameter para = new SQLiteParameter("@datefrom", DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter("@dateto", DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        // Rows are filtered on the stored stime, inclusive at both ends, but
                        // grouped by date(stime,'localtime'), so the result has one row per local
                        // calendar day. count(distinct host) gives distinct hosts per day,
                        // count(*) the number of HISVisitors rows, and the other columns are
                        // per-day sums.
                        string sqlstr = "select date(stime,'localtime') as date "
                                         + " ,count(distinct host) as visitors"
                                         + " ,sum(size) as traffic,count(*) as visitcount"
                                         + " ,sum(pv) as pv,sum(cs_bytes) as cs_bytes"
                                         + " ,sum(downfiles) as downfiles, sum(downsize) as downsize "
                                         + " ,sum(uniqueIPCount) as uniqueIPCount"
                                         + " ,sum(errorcount) as errorcount,sum(errorsize) as errorsize"
                                         + " from HISVisitors  where stime >= @datefrom and stime <= @dateto"
                                         + " group by date(stime,'localtime');";



                        cmd.CommandText = sqlstr;
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Cancellation is checked before each row is mapped. Returning
                                // here skips AddTrafficDate, so the rows read so far are discarded
                                // and nothing is saved. The using blocks dispose the reader and
                                // connection on return as well.
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    return;
                                }
                                oInfo = new LRAnalysis.Code.ReportModel.FluxDate();
                                // FillDayEntity copies the current reader row into oInfo; it is
                                // passed by ref, so the helper could also replace the instance.
                                PublicClass.FillDayEntity(dr, ref oInfo);
                                lsDate.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }

                // With no rows in the range, nothing is saved and AddTrafficDate is not called.
                if (lsDate.Count() > 0)
                {
                    // The latest day is found by sorting descending on Date and taking the first
                    // entry. For example, rows for the 1st, 2nd and 3rd give t as the 3rd, and t
                    // is passed on with month.
                    DateTime t = lsDate.OrderByDescending(o => o.Date).First().Date;
                    AddTrafficDate(lsDate, month, t, worker);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("历史统计报告保存间隔报表信息出现错误：" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取并保存连续的时间段，存入临时库表；键值以小时为微小时间单位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAndSaveFluxHour(string month, DateTime fromTime, DateTime toTime, BackgroundWorker worker)
        {
            // The hour variant follows the same steps as GetAndSaveFluxDay, but maps rows with
            // FillHourEntity and saves them through AddTrafficHour.
            LRAnalysis.Code.ReportModel.FluxHour oInfo;
            List<LRAnalysis.Code.ReportModel.FluxHour> lsDate = new List<LRAnalysis.Code.ReportModel.FluxHour>();
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        // The parameter names come from ol99ukmDA keys 47562 and 47586. The same
                        // key pair is used for the from/to bounds in every method below, so the
                        // command text must refer to those names.
                        SQLiteParameter para = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47562), DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47586), DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        // The whole command text comes from ol99ukmDA; unlike the _SS methods, no
                        // filter text is appended to it.
                        string sqlstr = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(108076);



                        cmd.CommandText = sqlstr;
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Cancellation returns before AddTrafficHour runs, so a cancelled
                                // run saves nothing. worker is read on every row, so a null worker
                                // fails only once a row exists, and that failure is logged by the
                                // catch.
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    return;
                                }
                                oInfo = new LRAnalysis.Code.ReportModel.FluxHour();
                                PublicClass.FillHourEntity(dr, ref oInfo);
                                lsDate.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }

                if (lsDate.Count() > 0)
                {
                    // The latest hour row's Date becomes the reference time handed to
                    // AddTrafficHour together with month.
                    DateTime t = lsDate.OrderByDescending(o => o.Date).First().Date;
                    AddTrafficHour(lsDate, month, t, worker);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("历史统计报告保存间隔报表信息出现错误：" + ex.ToString());
            }
        }



        #region 实时查询用

        /// <summary>
        /// 获取连续的时间段数据；键值以天为微小时间单位(实时查询用)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<LRAnalysis.Code.ReportModel.FluxDate> GetAndSaveFluxDay_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // The list is created up front, so callers always get a non-null list. It is empty on
            // no rows, partial on cancellation or on an error part-way through reading.
            List<LRAnalysis.Code.ReportModel.FluxDate> list = new List<LRAnalysis.Code.ReportModel.FluxDate>();
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47562), DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47586), DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        // The base command text is followed by optional filter fragments and then
                        // a closing fragment, key 51334. The order matters, because each filter is
                        // appended after the base text and before that closing part.
                        string sqlstr = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(108862);
                        // Each filter is added only when its argument is non-empty. Null and ""
                        // both mean no filtering on that field.
                        if (!string.IsNullOrEmpty(source))
                        {
                            // The value is placed between two text fragments with every single
                            // quote doubled, so a value like O'Brien becomes O''Brien inside the
                            // literal. Key 51236 closes the source, address and landPage fragments
                            // alike.
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51196) + source.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51246) + address.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51288) + landPage.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51334);



                        cmd.CommandText = sqlstr;
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    // On cancellation the rows mapped so far are returned; the
                                    // caller cannot tell a cancelled result from a complete one.
                                    return list;
                                }
                                LRAnalysis.Code.ReportModel.FluxDate oInfo = new LRAnalysis.Code.ReportModel.FluxDate();
                                PublicClass.FillDayEntity(dr, ref oInfo);
                                list.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the exception text and swallowed; the method still
                // reaches the return below with whatever rows were added before the failure.
                MyDeBug.debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(108036) + ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// 获取连续的时间段数据；键值以小时为微小时间单位(实时查询用)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<LRAnalysis.Code.ReportModel.FluxHour> GetAndSaveFluxHour_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // The hour version of the real-time query builds its filters the same way as the day
            // version. It uses its own base text, key 109516, and a different closing fragment,
            // key 52522.
            List<LRAnalysis.Code.ReportModel.FluxHour> list = new List<LRAnalysis.Code.ReportModel.FluxHour>();
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47562), DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47586), DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        string sqlstr = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(109516);
                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51196) + source.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51246) + address.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51288) + landPage.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        // The closing fragment is appended only after all optional filters, so the
                        // filter text always lands between the base text and this suffix.
                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(52522);


                        cmd.CommandText = sqlstr;
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    return list;
                                }
                                LRAnalysis.Code.ReportModel.FluxHour oInfo = new LRAnalysis.Code.ReportModel.FluxHour();
                                PublicClass.FillHourEntity(dr, ref oInfo);
                                list.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(108820) + ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// 获取来源数据统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<LRAnalysis.Code.ReportModel.FluxSource> GetFluxSource(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // source, address and landPage are accepted but not used when building this command;
            // only the time range is bound.
            List<LRAnalysis.Code.ReportModel.FluxSource> list = new List<LRAnalysis.Code.ReportModel.FluxSource>();
            try
            {
                // RegisterFunction is called on every invocation, before the connection is
                // created. No connection or command touches it before this point.
                SQLiteFunction.RegisterFunction(typeof(dx));
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47562), DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47586), DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        string sqlstr = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(110190);


                        cmd.CommandText = sqlstr;
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    return list;
                                }
                                LRAnalysis.Code.ReportModel.FluxSource oInfo = new LRAnalysis.Code.ReportModel.FluxSource();
                                // Each row is mapped into a new FluxSource by FillSourceEntity, in
                                // the order the reader returns rows.
                                PublicClass.FillSourceEntity(dr, ref oInfo);
                                list.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(110942) + ex.ToString());
            }
            return list;
        }






        /// <summary>
        /// Reads a main period and a comparison period with a single command and splits the rows
        /// into daylist and cdaylist. Both ref lists are replaced only after the command text is
        /// built. If opening the connection fails, the caller's lists keep their previous contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAndSaveFluxDay_SS(DateTime fromTime, DateTime toTime, DateTime cfromTime, DateTime ctoTime, string source, string address, string landPage, ref List<LRAnalysis.Code.ReportModel.FluxDate> daylist, ref List<LRAnalysis.Code.ReportModel.FluxDate> cdaylist, BackgroundWorker worker)
        {
            LRAnalysis.Code.ReportModel.FluxDate oInfo;
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47562), DbType.DateTime);
                        cmd.Parameters.Add(para);
                        para.Value = PublicClass.ToDateTime_Str(fromTime);
                        SQLiteParameter para1 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(47586), DbType.DateTime);
                        cmd.Parameters.Add(para1);
                        para1.Value = PublicClass.ToDateTime_Str(toTime);

                        // The second parameter pair carries the comparison range, cfromTime to
                        // ctoTime, alongside the main range bound above. Here the value is set
                        // before the parameter is added, which has the same effect as the order
                        // used above.
                        SQLiteParameter para2 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(52604), DbType.DateTime);
                        para2.Value = PublicClass.ToDateTime_Str(cfromTime);
                        cmd.Parameters.Add(para2);
                        SQLiteParameter para3 = new SQLiteParameter(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(52630), DbType.DateTime);
                        para3.Value = PublicClass.ToDateTime_Str(ctoTime);
                        cmd.Parameters.Add(para3);

                        // The command text has two parts joined by the fragment for key 20092.
                        // Each part gets the same source, address and landPage filters and the
                        // same closing fragment, key 51334, so both periods are filtered
                        // identically.
                        string sqlstr = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(110974);

                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51196) + source.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51246) + address.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51288) + landPage.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51334);

                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(20092);


                        // The second part starts from its own base text, key 111654, and the
                        // filter block below repeats the first one exactly. A change to one block
                        // must be made to the other to keep the periods comparable.
                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(111654);

                        if (!string.IsNullOrEmpty(source))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51196) + source.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51246) + address.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51288) + landPage.Replace("'", "''") + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51236);
                        }
                        sqlstr = sqlstr + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(51334);


                        cmd.CommandText = sqlstr;
                        // Fresh lists are assigned to the ref arguments here, so after this point
                        // the caller always sees new lists, even when reading is cancelled or
                        // fails.
                        daylist = new List<LRAnalysis.Code.ReportModel.FluxDate>();
                        cdaylist = new List<LRAnalysis.Code.ReportModel.FluxDate>();
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    cn.Close();
                                    return;
                                }
                                oInfo = new LRAnalysis.Code.ReportModel.FluxDate();
                                PublicClass.FillDayEntity(dr, ref oInfo);
                                // A column read from each row decides the target list: value 0
                                // goes to daylist, any other value to cdaylist. Convert.ToInt16
                                // throws on a DBNull or non-numeric value. That error ends the
                                // loop through the catch below, leaving both lists holding only
                                // the rows sorted so far.
                                if (Convert.ToInt16(dr[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(54960)]) == 0)
                                    daylist.Add(oInfo);
                                else
                                    cdaylist.Add(oInfo);
                            }
                        }
                        cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // As with the other methods, the error is only logged. Both ref lists keep
                // whatever rows were sorted before the failure.
                MyDeBug.debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(108036) + ex.ToString());
            }
        }
        #endregion
    }
}
