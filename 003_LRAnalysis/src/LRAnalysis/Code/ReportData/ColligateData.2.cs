/*
 * Reads per-day and per-hour aggregates from the password-protected history SQLite database and
 * writes report-cache entries into a separate cache file. Each reader binds a time range, adds
 * optional substring filters on source, ip and landPage, runs one command through a
 * SQLiteDataReader and maps each row with PublicClass.FillDayEntity or FillHourEntity. The
 * four-range variants join a second grouping over the cacheday table for a comparison range and
 * split the rows into two lists by its count column. Every method polls the BackgroundWorker's
 * CancellationPending and logs exceptions through MyDeBug.debug instead of rethrowing them, while
 * the two Add methods hold PublicClass's flag lock around their cache-file work and then record a
 * flag through FlagData.UpdateFlags.
 */
using LRAnalysis.Code.ReportModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ColligateDate> GetAndSaveColligateDay_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // The list is created before the try, so the caller always gets a list back: it is
            // empty if opening or querying fails, or holds the rows read before a failure or
            // cancellation.
            List<ColligateDate> dayList = new List<ColligateDate>();
            try
            {
                // Reads go to PublicClass.historyfile, opened with its password through
                // GetSQLiteConnectionString, not to the cache file that the Add methods write.
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        // The parameter is declared as DbType.DateTime but its value is the text
                        // that PublicClass.ToDateTime_Str returns; setting Value after Add works
                        // because the collection holds this same parameter object.
                        System.Data.SQLite.SQLiteParameter param0 = new System.Data.SQLite.SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param0);
                        param0.Value = PublicClass.ToDateTime_Str(fromTime);
                        System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);
                        string filter = "";
                        // Each optional filter is added only for a non-null, non-empty argument,
                        // so passing null or "" removes that condition entirely. Example: source
                        // "abc" is bound as "%abc%" and matches any source containing abc;
                        // SQLite's LIKE ignores ASCII case, and a % or _ inside the argument acts
                        // as a wildcard.
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@source", "%" + source + "%"));
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            // The address argument is matched against the ip column, not a column
                            // named address.
                            filter = filter + " and ip like @address";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@address", "%" + address + "%"));
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@landPage", "%" + landPage + "%"));
                        }
                        // Grouping by d gives one row per d value, in ascending order of d.
                        filter = filter + " ) as tt group by d order by tt.d ";
                        // The finished text follows "select tt.d,", so the order of the appends
                        // above decides the statement that SQLite receives.
                        cmd.CommandText = $"select tt.d,{filter}";
                        using (System.Data.SQLite.SQLiteDataReader myReader = cmd.ExecuteReader())
                        {
                            while (myReader.Read())
                            {
                                // Cancellation is checked after each Read and before mapping, so
                                // the row just read is dropped and the method returns the rows
                                // collected so far.
                                if (worker.CancellationPending == true)
                                {
                                    myReader.Close();
                                    connection.Close();
                                    return dayList;
                                }
                                ColligateDate entity = new ColligateDate();
                                // FillDayEntity fills the new entity from the reader's current
                                // row; it is passed by ref, but a fresh entity is created for
                                // every row.
                                PublicClass.FillDayEntity(myReader, ref entity);
                                dayList.Add(entity);
                            }
                        }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged with the method name as a prefix; the caller cannot tell
                // a failure from an empty result, except through the log.
                MyDeBug.debug("[GetAndSaveColligateDay_SS]" + ex.ToString());
            }
            return dayList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ColligateHour> GetAndSaveColligateHour_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, BackgroundWorker worker)
        {
            // Despite its name, this list holds hour entities; as in the day method, it is
            // returned on every path.
            List<ColligateHour> dayList = new List<ColligateHour>();
            try
            {
                // Uses the same history database and connection handling as the day query above.
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        System.Data.SQLite.SQLiteParameter param0 = new System.Data.SQLite.SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param0);
                        param0.Value = PublicClass.ToDateTime_Str(fromTime);
                        System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);
                        // The filter text is built exactly as in the day query, with the same LIKE
                        // wrapping and the same empty-argument rule.
                        string filter = "";
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@source", "%" + source + "%"));
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            filter = filter + " and ip like @address";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@address", "%" + address + "%"));
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@landPage", "%" + landPage + "%"));
                        }
                        // Rows are grouped by the pair d,h, but ORDER BY names only d, so the
                        // order of hours within one day is whatever SQLite yields.
                        filter = filter + " ) as tt group by d,h order by tt.d ";
                        // The select list puts d and h first, ahead of the appended filter text.
                        cmd.CommandText = $"select tt.d,tt.h,{filter}";
                        using (System.Data.SQLite.SQLiteDataReader myReader = cmd.ExecuteReader())
                        {
                            while (myReader.Read())
                            {
                                // Cancellation drops the current row and returns the hour rows
                                // read so far.
                                if (worker.CancellationPending == true)
                                {
                                    myReader.Close();
                                    connection.Close();
                                    return dayList;
                                }
                                ColligateHour entity = new ColligateHour();
                                // FillHourEntity maps the current row into the new ColligateHour.
                                PublicClass.FillHourEntity(myReader, ref entity);
                                dayList.Add(entity);
                            }
                        }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log prefix is the method name, which tells these entries apart from the day
                // query's.
                MyDeBug.debug("[GetAndSaveColligateHour_SS]" + ex.ToString());
            }
            return dayList;
        }

        /// <summary>
        /// Overload of the day query that also reads a comparison range (cfromTime..ctoTime) and
        /// returns its result through two ref lists rather than a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAndSaveColligateDay_SS(DateTime fromTime, DateTime toTime, DateTime cfromTime, DateTime ctoTime, string source, string address, string landPage, ref List<ColligateDate> daylist, ref List<ColligateDate> cdaylist, BackgroundWorker worker)
        {
            try
            {
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    // If the connection or query fails here, daylist and cdaylist keep the values
                    // the caller passed in, because they are replaced only after ExecuteReader
                    // succeeds.
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        System.Data.SQLite.SQLiteParameter param0 = new System.Data.SQLite.SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param0);
                        param0.Value = PublicClass.ToDateTime_Str(fromTime);
                        System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);
                        // The comparison bounds are bound the same way as the main range; here
                        // Value is set before Add, and either order works.
                        System.Data.SQLite.SQLiteParameter param2 = new System.Data.SQLite.SQLiteParameter("@cfromTime", System.Data.DbType.DateTime);
                        param2.Value = PublicClass.ToDateTime_Str(cfromTime);
                        cmd.Parameters.Add(param2);
                        System.Data.SQLite.SQLiteParameter param3 = new System.Data.SQLite.SQLiteParameter("@ctoTime", System.Data.DbType.DateTime);
                        param3.Value = PublicClass.ToDateTime_Str(ctoTime);
                        cmd.Parameters.Add(param3);
                        // These filter parameters are added to the command once, and the same
                        // names are reused in both subqueries below, where SQLite binds each named
                        // parameter at every place it appears.
                        string filter = "";
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@source", "%" + source + "%"));
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            filter = filter + " and ip like @address";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@address", "%" + address + "%"));
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@landPage", "%" + landPage + "%"));
                        }
                        // These appends close the main grouping as derived table a, which the
                        // comparison grouping is then left-joined to.
                        filter = filter + " ) as tt";
                        filter = filter + " group by d order by tt.d ";
                        filter = filter + " )as a";
                        filter = filter + " left join ";
                        filter = filter + " (select tt.d, ";
                        // TOTAL(1) counts the comparison rows in each d group; TOTAL, unlike SUM,
                        // returns a floating value and gives 0.0 rather than NULL over no rows.
                        filter = filter + " TOTAL(1) as c, ";
                        filter = filter + " TOTAL(accountmoney) as m, ";
                        filter = filter + " TOTAL(rejectcount) as j, ";
                        filter = filter + " TOTAL(rejectprice) as jm ";
                        filter = filter + " from( ";
                        // The comparison side reads cacheday within the inclusive range
                        // @cfromTime..@ctoTime.
                        filter = filter + " select * from cacheday where  logtime>=@cfromTime and logtime <= @ctoTime ";
                        // The same optional conditions are repeated here only as text; their
                        // parameters were already added above, so the two halves filter
                        // identically.
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            filter = filter + " and ip like @address";
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                        }
                        filter = filter + " ) as tt group by d order by tt.d ";
                        // The first selected column comes from a, so each row of the main grouping
                        // yields one result row through the left join.
                        cmd.CommandText = $"select a.d,{filter}";
                        using (System.Data.SQLite.SQLiteDataReader myReader = cmd.ExecuteReader())
                        {
                            // Both ref lists are replaced with new empty lists here, so a
                            // cancellation or error after this point leaves them holding only what
                            // was read so far.
                            daylist = new List<ColligateDate>();
                            cdaylist = new List<ColligateDate>();
                            while (myReader.Read())
                            {
                                if (worker.CancellationPending == true)
                                {
                                    myReader.Close();
                                    connection.Close();
                                    return;
                                }
                                ColligateDate entity = new ColligateDate();
                                PublicClass.FillDayEntity(myReader, ref entity);
                                // Column c is the comparison count for the row's d. Example: a day
                                // whose comparison group held three rows gives c = 3 and goes to
                                // cdaylist, while c = 0 sends the entity to daylist.
                                int cc = MyConverter.ToInt16(myReader["c"]);
                                if (cc == 0)
                                {
                                    daylist.Add(entity);
                                }
                                else
                                {
                                    cdaylist.Add(entity);
                                }
                            }
                        }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the same prefix as the first day method, so the log
                // does not say which overload failed.
                MyDeBug.debug("[GetAndSaveColligateDay_SS]" + ex.ToString());
            }
        }

        /// <summary>
        /// Hour form of the comparison query above: it groups both sides by d and h and splits rows
        /// by the same count column c into hourlist and chourlist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAndSaveColligateHour_SS(DateTime fromTime, DateTime toTime, DateTime cfromTime, DateTime ctoTime, string source, string address, string landPage, ref List<ColligateHour> hourlist, ref List<ColligateHour> chourlist, BackgroundWorker worker)
        {
            try
            {
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    // As in the day overload, the ref lists stay unchanged until the query has
                    // executed.
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        System.Data.SQLite.SQLiteParameter param0 = new System.Data.SQLite.SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param0);
                        param0.Value = PublicClass.ToDateTime_Str(fromTime);
                        System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);
                        // The comparison range parameters feed only the cacheday subquery.
                        System.Data.SQLite.SQLiteParameter param2 = new System.Data.SQLite.SQLiteParameter("@cfromTime", System.Data.DbType.DateTime);
                        param2.Value = PublicClass.ToDateTime_Str(cfromTime);
                        cmd.Parameters.Add(param2);
                        System.Data.SQLite.SQLiteParameter param3 = new System.Data.SQLite.SQLiteParameter("@ctoTime", System.Data.DbType.DateTime);
                        param3.Value = PublicClass.ToDateTime_Str(ctoTime);
                        cmd.Parameters.Add(param3);
                        string filter = "";
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@source", "%" + source + "%"));
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            filter = filter + " and ip like @address";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@address", "%" + address + "%"));
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@landPage", "%" + landPage + "%"));
                        }
                        filter = filter + " ) as tt";
                        // The main side groups by d,h and is ordered only by d before it becomes
                        // derived table a.
                        filter = filter + " group by d,h order by tt.d ";
                        filter = filter + " )as a";
                        filter = filter + " left join ";
                        // The comparison side selects d and h and totals row count, accountmoney,
                        // rejectcount and rejectprice per pair.
                        filter = filter + " (select tt.d,tt.h, ";
                        filter = filter + " TOTAL(1) as c, ";
                        filter = filter + " TOTAL(accountmoney) as m, ";
                        filter = filter + " TOTAL(rejectcount) as j, ";
                        filter = filter + " TOTAL(rejectprice) as jm ";
                        filter = filter + " from( ";
                        filter = filter + " select * from cacheday where  logtime>=@cfromTime and logtime <= @ctoTime ";
                        // The filter conditions are repeated as text only, reusing the parameters
                        // added earlier.
                        if (!string.IsNullOrEmpty(source))
                        {
                            filter = filter + " and source like @source";
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            filter = filter + " and ip like @address";
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            filter = filter + " and landPage like @landPage";
                        }
                        filter = filter + " ) as tt group by d,h order by tt.d ";
                        // a.d and a.h lead the select list, so every hour group of the main range
                        // produces a row.
                        cmd.CommandText = $"select a.d,a.h,{filter}";
                        using (System.Data.SQLite.SQLiteDataReader myReader = cmd.ExecuteReader())
                        {
                            // Fresh lists replace the caller's lists as soon as the reader is
                            // open.
                            hourlist = new List<ColligateHour>();
                            chourlist = new List<ColligateHour>();
                            while (myReader.Read())
                            {
                                if (worker.CancellationPending == true)
                                {
                                    myReader.Close();
                                    connection.Close();
                                    return;
                                }
                                ColligateHour entity = new ColligateHour();
                                PublicClass.FillHourEntity(myReader, ref entity);
                                // MyConverter.ToInt16 turns the c column into a number; zero
                                // routes the entity to hourlist, and any other value routes it to
                                // chourlist.
                                int cc = MyConverter.ToInt16(myReader["c"]);
                                if (cc == 0)
                                {
                                    hourlist.Add(entity);
                                }
                                else
                                {
                                    chourlist.Add(entity);
                                }
                            }
                        }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("[GetAndSaveColligateHour_SS]" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes hour entities to the cache file under the flag lock, then records the flag for
        /// t_reportcacheday_hour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddColligateHour(List<ColligateHour> hourList, string datamonth, DateTime flag, BackgroundWorker worker)
        {
            // rt is the value returned on the normal path, and the cancellation return inside the
            // loop gives false directly.
            bool rt = false;
            try
            {
                // LockFlagEnter sits inside the try, so the finally calls LockFlagExit on every
                // way out: normal completion, a logged exception, or the cancellation return.
                PublicClass.LockFlagEnter();
                // The cache file comes from PublicClass.GetCacheFile and is opened with the
                // overload of GetSQLiteConnectionString that takes no password.
                string file = PublicClass.GetCacheFile();
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(file)))
                {
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        StringBuilder sqlsb = new StringBuilder();
                        // The loop polls cancellation once per entity; a cancel closes the
                        // connection and returns before FlagData.UpdateFlags runs, so no flag is
                        // recorded.
                        foreach (ColligateHour entity in hourList)
                        {
                            if (worker.CancellationPending == true)
                            {
                                connection.Close();
                                return false;
                            }
                        }
                        // The command executes whatever text sqlsb holds when the loop completes.
                        cmd.CommandText = sqlsb.ToString();
                        int res = cmd.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed; execution continues past the finally to
                // the flag update.
                MyDeBug.debug("[AddColligateHour]" + ex.ToString());
            }
            finally
            {
                PublicClass.LockFlagExit();
            }
            // The flag update runs after the lock is released and even when an exception was
            // logged. datamonth is parsed with DateTime.Parse outside the try, so an unparsable
            // string throws to the caller.
            FlagData.UpdateFlags(DateTime.Parse(datamonth), "t_reportcacheday_hour", flag);
            return rt;
        }

        /// <summary>
        /// Day counterpart of AddColligateHour, with the same lock, cancellation and flag steps,
        /// recording under t_reportcacheday_date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddColligateDate(List<ColligateDate> dayList, string datamonth, DateTime flag, BackgroundWorker worker)
        {
            bool rt = false;
            try
            {
                // The flag lock is paired with LockFlagExit in the finally below, as in the hour
                // method.
                PublicClass.LockFlagEnter();
                string file = PublicClass.GetCacheFile();
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(PublicClass.GetSQLiteConnectionString(file)))
                {
                    connection.Open();
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connection))
                    {
                        StringBuilder sqlsb = new StringBuilder();
                        // Cancellation is checked once per entity and returns false without
                        // updating the flag.
                        foreach (ColligateDate entity in dayList)
                        {
                            if (worker.CancellationPending == true)
                            {
                                connection.Close();
                                return false;
                            }
                        }
                        cmd.CommandText = sqlsb.ToString();
                        // The statement runs against the cache file, not the history database the
                        // readers use.
                        int res = cmd.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and otherwise ignored.
                MyDeBug.debug("[AddColligateDate]" + ex.ToString());
            }
            finally
            {
                PublicClass.LockFlagExit();
            }
            // Recorded outside the lock and outside the try, so a parse failure of datamonth
            // reaches the caller.
            FlagData.UpdateFlags(DateTime.Parse(datamonth), "t_reportcacheday_date", flag);
            return rt;
        }
    }
}
