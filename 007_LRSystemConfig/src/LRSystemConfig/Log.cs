/*
 * Keeps a per-site SQLite file of operator login records, account-change logs and per-month
 * counters, and reads them back as JSON for display. Each of the six database methods first gets
 * the file path from GetFilelog(true), which copies a template into the user's documents folder on
 * first use. Each then takes the shared static lock through LockFlagEnter, opens its own
 * connection, and releases the lock in a finally block. The two import methods read
 * space-separated, URL-encoded lines from a stream and insert them inside one transaction.
 * SearchLocal and SearchLocal1 turn filtered rows into JObject results with display labels and
 * masked card numbers, and SearchLocal1 reads the '-changestate' marker that savelogins writes
 * into klknum to choose its status label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    partial class Log
    {
        /// <summary>
        /// Monitor target shared by every database method in this class. It is created once in the
        /// static constructor and held for the whole life of each connection, so calls within the
        /// process reach the file one at a time.
        /// </summary>
        static object log_o;
        /// <summary>
        /// Reads the nine tick columns of the LastWriteTick row whose datamonth equals ctime
        /// exactly, comparing the full DateTime value, so callers must pass the same month key they
        /// stored with. Returns the row's raw values, which may include DBNull.Value for columns
        /// stored as NULL. Returns nine boxed zeros when no row matches, and null when the file
        /// cannot be resolved or any query step throws.
        /// </summary>
        public static object[] GetDownTicks(DateTime ctime)
        {

            // Passing true creates the database from its template if it does not exist yet, so
            // null here means the path could not be built or the template could not be copied.
            string filepath = GetFilelog(true);
            if (filepath == null)
                return null;
             
            try
            {
                // Taken inside the try so that the finally block releases it on every path out,
                // including the early return of a found row below.
                LockFlagEnter();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // The parameter is added before its value is set. The command reads the
                        // value only when it executes, so this order has no effect.
                        SQLiteParameter parameter = new SQLiteParameter("@datamonth", DbType.DateTime);
                        command.Parameters.Add(parameter);
                        parameter.Value = ctime;
                        command.CommandText = @"SELECT tick01, tick02, tick03, tick04, tick05, tick06, tick07, tick08, tick09 FROM LastWriteTick WHERE (datamonth = @datamonth)";

                        using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            // Only the first matching row is used; any further rows with the same
                            // datamonth are ignored.
                            if (reader.Read())
                            {
                                object[] row = new object[]{
                                reader.GetValue(0),
                                reader.GetValue(1),
                                reader.GetValue(2),
                                reader.GetValue(3),
                                reader.GetValue(4),
                                reader.GetValue(5),
                                reader.GetValue(6),
                                reader.GetValue(7),
                                reader.GetValue(8)};
                                return row;
                            }
                        }
                    }
                }
                // Reached when no row matches. The caller gets nine zeros, the same length as a
                // real row, and null stays reserved for failures.
                return new object[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };


            }
            catch (Exception ex)
            {
                // Errors go to the debug log and become null, which callers cannot tell apart from
                // a missing file.
                MyDeBug.debug("GetDownTicks:" + ex.ToString());
                return null;
            }
            finally
            {

                LockFlagExit();
            }
        }


        /// <summary>
        /// 获取文件路径
        /// </summary>
        static string GetFile(bool createfile)
        {
            // Builds <Documents>\LR_Data\<SITEID>\LoadActListLogs.config, creating each directory
            // level on the way. The root comes from Environment.SpecialFolder.Personal and the
            // separators are hard-coded backslashes.
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                if (!System.IO.Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The per-site folder keeps each SITEID's data in its own file.
                path = path + PeldaRio.SITEID + "\\";
                if (!System.IO.Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path = path + "LoadActListLogs.config";

                // When the file is missing and createfile is true, it is seeded by copying the
                // historysql.config template from the install path and returned at once, skipping
                // the attribute check. With createfile false, a missing file yields null.
                if (!System.IO.File.Exists(path) & createfile)
                {
                    File.Copy(PeldaRio.LRPATH + "\\data\\LRSystemConfig\\historysql.config", path);
                    return path;
                }

                if (!System.IO.File.Exists(path))
                    return null;
                // Any attribute set other than exactly Normal, such as ReadOnly, Hidden or
                // Archive, is replaced by Normal. This also clears a read-only flag that would
                // stop SQLite from writing.
                if (File.GetAttributes(path) != System.IO.FileAttributes.Normal)
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                return path;
            }
            catch (Exception ex)
            {
                // Failures in directory creation, copying or attribute changes are logged and
                // reported as null instead of being thrown.
                MyDeBug.debug("GetFile:" + ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// 获取文件路径
        /// </summary>
        static string GetFilelog(bool createfile)
        {
            // Uses the same path building and seeding as GetFile, but for LoginLog4.config. Every
            // database method in this class opens this file, so the tables LastWriteTick,
            // LoadActListLogs and ActList that they query must come from the copied template.
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                if (!System.IO.Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path = path + PeldaRio.SITEID + "\\";
                if (!System.IO.Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path = path + "LoginLog4.config";

                // Example: the first call with createfile true copies the template and returns the
                // new path. Later calls find the file and fall through to the attribute check
                // below.
                if (!System.IO.File.Exists(path) & createfile)
                {
                    File.Copy(PeldaRio.LRPATH + "\\data\\LRSystemConfig\\historysql.config", path);
                    return path;
                }

                if (!System.IO.File.Exists(path))
                    return null;
                // Same attribute reset as in GetFile, run on each later call, so a file made
                // read-only after creation is made writable again before it is opened.
                if (File.GetAttributes(path) != System.IO.FileAttributes.Normal)
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                return path;
            }
            catch (Exception ex)
            {
                // Returns null on any failure, and every caller then returns early without taking
                // the lock.
                MyDeBug.debug("GetFilelog:" + ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// Adds an amount to tick06 and overwrites tick07 in the row for month ctime, creating the
        /// row if none exists. oo must be an object[] whose element 0 is the amount to add and
        /// element 1 is the new tick07 value. A different type or a shorter array throws inside the
        /// try and yields 'err'. Returns null when the file cannot be resolved.
        /// </summary>
        public static string updatelogintick(DateTime ctime, object oo)
        {
            string filepath = GetFilelog(true);
            if (filepath == null)
                return null;

            try
            {
                LockFlagEnter();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameter = new SQLiteParameter("@datamonth", DbType.DateTime);
                        // The parameter names tick01 and tick02 only label the two inputs; the SQL
                        // below maps them to columns tick06 and tick07. The first input is typed
                        // Int32 and the second Int64.
                        SQLiteParameter parameter1 = new SQLiteParameter("@tick01", DbType.Int32);
                        SQLiteParameter parameter2 = new SQLiteParameter("@tick02", DbType.Int64);
                        command.Parameters.Add(parameter);
                        command.Parameters.Add(parameter1);
                        command.Parameters.Add(parameter2);
                        parameter.Value = ctime;
                        parameter1.Value = ((object[])oo)[0];
                        parameter2.Value = ((object[])oo)[1];

                        // Example: a row with tick06 = 5 and oo = {3, 1000} ends with tick06 = 8
                        // and tick07 = 1000. If tick06 is NULL in that row, SQL addition with NULL
                        // leaves it NULL.
                        command.CommandText = "UPDATE  LastWriteTick SET tick06 = tick06 + @tick01, tick07 = @tick02 WHERE (LastWriteTick.datamonth = @datamonth)";
                        int i = command.ExecuteNonQuery();
                        // Zero affected rows means there is no row for this month yet. The same
                        // bound parameters are then reused for an insert that stores the amount as
                        // the starting tick06. The other tick columns get whatever the table
                        // defines for omitted columns.
                        if (i == 0)
                        {
                            command.CommandText = "INSERT INTO LastWriteTick (tick06, tick07,datamonth)  VALUES (@tick01, @tick02, @datamonth)";
                            i = command.ExecuteNonQuery();
                        }
                        // Only exactly one affected row counts as success. More than one row for
                        // the month, or an insert that affects no row, falls through to 'err'.
                        if (i == 1)
                        {
                            return "ok";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the method continues to the 'err' return after the
                // finally block releases the lock.
                MyDeBug.debug("updatelogintick:" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            return "err";
        }


        /// <summary>
        /// Lists LoadActListLogs entries of one type between begin and end inclusive, in dotime
        /// order. The list can be narrowed by an exact operator name and by an IP substring. The
        /// result holds 'oname' (distinct stored operator names in first-seen order), 'log' (one
        /// object per row) and 'success'. It is an empty object when the file cannot be resolved,
        /// and success = 'false' is added when a query step fails.
        /// </summary>
        public static JObject SearchLocal(DateTime begin, DateTime end, object strType, object operatorname, object loginip)
        {
            JObject resultfull = new JObject();

            string filepath = GetFilelog(true);
            if (filepath == null)
                return resultfull;

            try
            {
                LockFlagEnter();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // Parameters for the optional filters are created up front but attached
                        // only when their clause is appended, so the command carries no parameter
                        // that its text does not use.
                        SQLiteParameter parameterbeginTime = new SQLiteParameter("@starttime", DbType.DateTime);
                        SQLiteParameter parameterEndTime = new SQLiteParameter("@endtime", DbType.DateTime);
                        SQLiteParameter parameterticktype = new SQLiteParameter("@type", DbType.String);
                        SQLiteParameter parameteroname = new SQLiteParameter("@oname", DbType.String);
                        SQLiteParameter parameterloginip = new SQLiteParameter("@loginip", DbType.String);

                        string oname = "";
                        string ip = "";
                        // operatorname and loginip are cast to string, so a non-string argument
                        // throws and ends with success = 'false'. A null or empty value skips that
                        // filter.
                        if (!string.IsNullOrEmpty((string)operatorname))
                        {
                            oname = " AND (oname = @oname) ";
                            parameteroname.Value = (string)operatorname;
                            command.Parameters.Add(parameteroname);
                        }

                        if (!string.IsNullOrEmpty((string)loginip))
                        {
                            ip = " AND (ip like @loginip or ip3 like @loginip) ";
                            parameterloginip.Value = "%" + (string)loginip + "%";
                            command.Parameters.Add(parameterloginip);
                        }

                        command.Parameters.Add(parameterbeginTime);
                        command.Parameters.Add(parameterEndTime);
                        command.Parameters.Add(parameterticktype);
                        parameterbeginTime.Value = begin;
                        parameterEndTime.Value = end;
                        parameterticktype.Value = strType;
                        // Only the fixed clause texts are concatenated, and user values travel as
                        // parameters. ip3 joins ip1 and ip2 with a space; if either of them is
                        // NULL, the whole concatenation is NULL.
                        command.CommandText = "SELECT id,ip, ip1 || ' ' || ip2 as ip3, type , log1, log2,log3,log4,log5,log6,klknum,oname,dotime FROM LoadActListLogs WHERE (dotime >= @starttime) AND (dotime <= @endtime) AND (type = @type) " + oname + ip + " ORDER BY dotime";
                        using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            JArray ticknamelist1 = new JArray();


                            JArray ticks = new JArray();


                            // Each row becomes one object in 'log', and the ORDER BY keeps them in
                            // dotime order.
                            while (reader.Read())
                            {
                                string thetype = reader["type"].ToString();
                                JObject resultone = new JObject();

                                resultone.Add("id", reader["id"].ToString());
                                resultone.Add("ip", reader["ip"].ToString());
                                resultone.Add("ip3", reader["ip3"].ToString());
                                // The raw type code stays in thetype for the bindklk test, while
                                // the output shows the label from GetDespalayName, which is empty
                                // for unknown codes.
                                resultone.Add("type", GetDespalayName(thetype));
                                resultone.Add("log1", reader["log1"].ToString());
                                resultone.Add("log2", reader["log2"].ToString());
                                // For card-binding rows, each '|'-separated part of log1 and log2
                                // gets a '******' prefix. Example: 'ab|cd' becomes
                                // '******ab|******cd'. An empty value splits into one empty part
                                // and stays empty.
                                if (thetype == "bindklk")
                                {
                                    string[] log1 = reader["log1"].ToString().Split(new char[] { '|' });
                                    string[] log2 = reader["log2"].ToString().Split(new char[] { '|' });


                                    for (int i = 0; i < log1.Length; i++)
                                    {
                                        if (i == 0)
                                        {
                                            resultone["log1"] = string.IsNullOrEmpty(reader["log1"].ToString()) ? "" : "******" + log1[i];
                                        }
                                        else
                                            resultone["log1"] = resultone["log1"]?.ToString() + (string.IsNullOrEmpty(reader["log1"].ToString()) ? "" : "|******" + log1[i]);
                                    }
                                    for (int i = 0; i < log2.Length; i++)
                                    {
                                        if (i == 0)
                                        {
                                            resultone["log2"] = string.IsNullOrEmpty(reader["log2"].ToString()) ? "" : "******" + log2[i];
                                        }
                                        else
                                            resultone["log2"] = resultone["log2"]?.ToString() + (string.IsNullOrEmpty(reader["log2"].ToString()) ? "" : "|******" + log2[i]);
                                    }
                                }
                                resultone.Add("log3", reader["log3"].ToString());
                                resultone.Add("log4", reader["log4"].ToString());
                                resultone.Add("log5", reader["log5"].ToString());
                                resultone.Add("log6", reader["log6"].ToString());

                                // klknum is masked the same way for every row type, and an empty
                                // value stays empty.
                                resultone.Add("klknum", string.IsNullOrEmpty(reader["klknum"].ToString()) ? "" : "******" + reader["klknum"]?.ToString());

                                // Card-binding rows show PublicDataString.String2 instead of the
                                // stored operator name, but the distinct-name list below still
                                // collects the stored name.
                                resultone.Add("oname", reader["type"].ToString() == "bindklk" ? PublicDataString.String2 : reader["oname"].ToString());
                                resultone.Add("dotime", CheckData.DateTime_ToString(CheckData.Check_DateTime(reader["dotime"]), "yyyy-MM-dd HH:mm:ss"));
                                ticks.Add(resultone);
                                // Linear scan of the names already collected; iscontain stays true
                                // only when the name is new. Example: rows by A, B, A give
                                // ['A','B'].
                                bool iscontain = true;
                                foreach (JToken one in ticknamelist1)
                                {
                                    if (one.ToString() == reader["oname"].ToString())
                                    {
                                        iscontain = false;
                                        break;
                                    }
                                }
                                if (iscontain)
                                {
                                    ticknamelist1.Add(reader["oname"].ToString());

                                }
                            }
         
                            // The keys are added only after every row has been read, so a failure
                            // mid-read leaves no partial 'log' in the result.
                            resultfull.Add("oname", ticknamelist1);
                            resultfull.Add("log", ticks);
                            resultfull.Add("success", "true");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the result carries only success = 'false', because the data keys are
                // added last inside the try.
                resultfull.Add("success", "false");
                MyDeBug.debug("SearchLocal:" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            // The lock has already been released by the finally block when this returns.
            return resultfull;
        }


        /// <summary>
        /// 查询操作员的登录记录
        /// </summary>
        public static JObject SearchLocal1(DateTime begin, DateTime end, object oname, object ip)
        {
            // Makes two passes over ActList. The first pass gathers each distinct oname in the
            // time range in vtime order. The second reruns a per-operator query for each name, so
            // the output is grouped by operator in first-appearance order and sorted by vtime
            // within each group.
            List<string> oname1 = new List<string>();
            JObject resultreturn = new JObject();
            // If the file cannot be resolved, an empty object without a 'success' key is returned.
            string filepath = GetFilelog(true);
            if (filepath == null)
                return resultreturn;

            try
            {
                LockFlagEnter();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameterbeginTime = new SQLiteParameter("@starttime", DbType.DateTime);
                        SQLiteParameter parameterEndTime = new SQLiteParameter("@endtime", DbType.DateTime);

                        command.Parameters.Add(parameterbeginTime);
                        command.Parameters.Add(parameterEndTime);

                        parameterbeginTime.Value = begin;
                        parameterEndTime.Value = end;
                        // The ip column is selected but only oname is read in this pass.
                        command.CommandText = "SELECT oname,ip FROM ActList WHERE (vtime >= @starttime) AND (vtime <= @endtime) ORDER BY vtime";
                        using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            string toname = "";
                            while (reader.Read())
                            {
                                toname = reader["oname"].ToString();
                                // List.Contains keeps the first-seen order and drops repeats; an
                                // empty name counts as a name too.
                                if (!oname1.Contains(toname))
                                {
                                    oname1.Add(toname);
                                }
                            }
                        }

                        // When no rows fall in the range, nothing is added, so the result has no
                        // 'name', 'dal' or 'success' keys.
                        if (oname1.Count > 0)
                        {
                            using (SQLiteCommand command1 = new SQLiteCommand(connection))
                            {
                                SQLiteParameter parameterbeginTime1 = new SQLiteParameter("@starttime", DbType.DateTime);
                                SQLiteParameter parameterEndTime1 = new SQLiteParameter("@endtime", DbType.DateTime);
                                SQLiteParameter parameteroname1 = new SQLiteParameter("@Oname", DbType.String);
                                parameterbeginTime1.Value = begin;
                                parameterEndTime1.Value = end;
                                // One command and one set of parameters serve every operator. Only
                                // parameteroname1.Value changes in each loop before ExecuteReader.
                                parameteroname1.Value = "";
                                command1.Parameters.Add(parameterbeginTime1);
                                command1.Parameters.Add(parameterEndTime1);
                                command1.Parameters.Add(parameteroname1);
                                string sqlstr = "SELECT oname, actkind,vtime,ip,ipfrom,klknum, maclist,iplist,weixinname FROM ActList WHERE (vtime >= @starttime) AND (vtime <= @endtime) AND (oname = @Oname)  ORDER BY vtime";
                                command1.CommandText = sqlstr;
                                JArray panzhanhao = new JArray();
                                JArray ticks = new JArray();
                                for (int i = 0; i < oname1.Count; i++)
                                {
                                    // Names are added to 'name' before the operator filter runs,
                                    // so that list holds every operator in the range whatever
                                    // oname is.
                                    ticks.Add(oname1[i]);
                                    // The operator filter is a case-sensitive, culture-sensitive
                                    // substring match: oname 'li' keeps 'alice' but skips 'Li' and
                                    // any empty name. A null or empty oname keeps every operator.
                                    // A non-string oname throws and ends with success = 'false'.
                                    if (!(string.IsNullOrEmpty((string)oname))
                                    && (string.IsNullOrEmpty(oname1[i]) || oname1[i].IndexOf((string)oname) == -1))
                                        continue;
                                    parameteroname1.Value = oname1[i];

                                    // A new reader is opened for each operator and disposed before
                                    // the next ExecuteReader on the same command.
                                    using (SQLiteDataReader reader = (SQLiteDataReader)command1.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            string tip = reader["ip"].ToString();
                                            string ipfrom = reader["ipfrom"].ToString();
                                            // With an ip filter, a row is kept only when the
                                            // filter text occurs in ip or in ipfrom. Rows where
                                            // both are empty are skipped first.
                                            if (!string.IsNullOrEmpty((string)ip))
                                            {
                                                if (string.IsNullOrEmpty(tip) && string.IsNullOrEmpty(ipfrom))
                                                    continue;
                                                if (tip.IndexOf((string)ip) <= -1 && ipfrom.IndexOf((string)ip) <= -1)
                                                    continue;
                                            }

                                            // The converted actkind picks the label in the switch
                                            // below. klknum may hold the '-changestate' marker
                                            // written by savelogins, or the acting operator for
                                            // actkind 5.
                                            int lr1 = CheckData.Check_Int(reader["actkind"]);
                                            string klknum = reader["klknum"].ToString();

                                            JObject resultone = new JObject();
                                            resultone.Add("operatorname", reader["oname"].ToString());
                                            resultone.Add("acttime", CheckData.DateTime_ToString(CheckData.Check_DateTime(reader["vtime"]), "yyyy-MM-dd HH:mm:ss"));

                                            // Each known actkind gets a fixed Chinese label.
                                            // Values 1 to 3 pick the state-switch or the login
                                            // variant by the '-changestate' marker, and 5 appends
                                            // klknum as the acting operator when it is present.
                                            // Any value outside 0 to 6 is shown with the number
                                            // itself.
                                            switch (lr1)
                                            {
                                                case 0:
                                                    resultone.Add("actkind", "");
                                                    break;
                                                case 1:
                                                    if (klknum == "-changestate")
                                                        resultone.Add("actkind", "上线（切换状态）");
                                                    else
                                                        resultone.Add("actkind", "上线（登录）");
                                                    break;
                                                case 2:
                                                    if (klknum == "-changestate")
                                                        resultone.Add("actkind", "繁忙（切换状态）");
                                                    else
                                                        resultone.Add("actkind", "繁忙（登录）");
                                                    break;
                                                case 3:
                                                    if (klknum == "-changestate")
                                                        resultone.Add("actkind", "离开（切换状态）");
                                                    else
                                                        resultone.Add("actkind", "离开（登录）");
                                                    break;
                                                case 4:
                                                    resultone.Add("actkind", "注销");
                                                    break;
                                                case 5:
                                                    if (!string.IsNullOrEmpty(klknum))
                                                        resultone.Add("actkind", "强制下线（操作员：" + klknum + ")");
                                                    else
                                                        resultone.Add("actkind", "强制下线");
                                                    break;
                                                case 6:
                                                    resultone.Add("actkind", "被挤下线");
                                                    break;
                                                default:
                                                    resultone.Add("actkind", "未知：" + lr1.ToString());
                                                    break;
                                            }
                                            // The stored klknum is returned unchanged beside the
                                            // label, including any '-changestate' marker or
                                            // '******' mask added during import.
                                            resultone.Add("loginip", reader["ip"].ToString());
                                            resultone.Add("ipfrom", reader["ipfrom"].ToString());
                                            resultone.Add("klknum", reader["klknum"].ToString());
                                            resultone.Add("maclist", reader["maclist"].ToString());
                                            resultone.Add("iplist", reader["iplist"].ToString());
                                            resultone.Add("weixinname", reader["weixinname"].ToString());

                                            // Rows from all operators collect in one array, in the
                                            // grouped order described above.
                                            panzhanhao.Add(resultone);
                                        }
                                    }
                                }

                                // 'name' lists all operators in the range, while 'dal' holds only
                                // rows that passed both filters.
                                resultreturn.Add("name", ticks);

                                resultreturn.Add("dal", panzhanhao);
                                resultreturn.Add("success", "true");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // success = 'false' is added on any failure, with no 'name' or 'dal' keys, because
                // those are added only after all queries finish.
                resultreturn.Add("success", "false");
                MyDeBug.debug("SearchLocal:" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            return resultreturn;
        }


        /// <summary>
        /// Maps a LoadActListLogs type code to its Chinese display label. The cast throws for a
        /// non-string argument, while null or an unknown code falls to the default empty string.
        /// </summary>
        private static string GetDespalayName(object strType)
        {
            string thetype = (string)strType;
            string result;
            switch (thetype)
            {
                case "add":
                    result = "添加操作员";
                    break;
                case "del":
                    result = "删除操作员";
                    break;
                case "edit":
                    result = "管理员修改客服登录名";
                    break;
                case "edit1":
                    result = "客服自己修改登录名";
                    break;
                case "cancelmac":
                    result = "取消IP/MAC绑定";
                    break;
                case "bindklk":
                    result = "绑定口令卡";
                    break;
                case "editiplist":
                    result = "修改登录的IP地址";
                    break;
                case "editmaclist":
                    result = "修改登录的MAC地址";
                    break;
                default:
                    result = "";
                    break;

            }
            return result;
        }

        /// <summary>
        /// Imports LoadActListLogs rows from ms, which must be a Stream of UTF-8 lines. Each line
        /// holds space-separated, URL-encoded fields, so a value can contain a space only in
        /// encoded form. All rows go in one transaction: any exception skips Commit, disposing the
        /// transaction rolls the whole batch back, and 'err' is returned. Returns null when the
        /// file cannot be resolved.
        /// </summary>
        public static string savelogin(object ms)
        {
            string filepath = GetFilelog(true);
            if (filepath == null)
                return null;

            try
            {
                LockFlagEnter();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                {
                    connection.Open();
                    // The transaction makes the import all-or-nothing and groups the many inserts
                    // into one commit.
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter parameterip = new SQLiteParameter("@ip", DbType.String);
                            SQLiteParameter parameterip1 = new SQLiteParameter("@ip1", DbType.String);
                            SQLiteParameter parameterip2 = new SQLiteParameter("@ip2", DbType.String);
                            SQLiteParameter parametertype = new SQLiteParameter("@type", DbType.String);
                            SQLiteParameter parameterlog1 = new SQLiteParameter("@log1", DbType.String);
                            SQLiteParameter parameterlog2 = new SQLiteParameter("@log2", DbType.String);
                            SQLiteParameter parameterlog3 = new SQLiteParameter("@log3", DbType.String);
                            SQLiteParameter parameterlog4 = new SQLiteParameter("@log4", DbType.String);
                            SQLiteParameter parameterlog5 = new SQLiteParameter("@log5", DbType.String);
                            SQLiteParameter parameterlog6 = new SQLiteParameter("@log6", DbType.String);
                            SQLiteParameter parameteroname = new SQLiteParameter("@klknum", DbType.String);
                            SQLiteParameter parameteroname1 = new SQLiteParameter("@oname", DbType.String);
                            SQLiteParameter parameterDotime = new SQLiteParameter("@dotime", DbType.DateTime);
                            command.Parameters.Add(parameterip);
                            command.Parameters.Add(parameterip1);
                            command.Parameters.Add(parameterip2);
                            command.Parameters.Add(parametertype);
                            command.Parameters.Add(parameterlog1);
                            command.Parameters.Add(parameterlog2);
                            command.Parameters.Add(parameterlog3);
                            command.Parameters.Add(parameterlog4);
                            command.Parameters.Add(parameterlog5);
                            command.Parameters.Add(parameterlog6);
                            command.Parameters.Add(parameteroname);
                            command.Parameters.Add(parameteroname1);
                            command.Parameters.Add(parameterDotime);
                            command.CommandText = "INSERT INTO LoadActListLogs (ip, ip1, ip2, type , log1, log2,log3,log4,log5,log6,oname,dotime,klknum) VALUES (@ip, @ip1, @ip2, @type, @log1, @log2, @log3, @log4, @log5, @log6,@oname,@dotime, @klknum)";
                            // Disposing the StreamReader also closes the caller's stream.
                            using (StreamReader streamReader = new StreamReader((Stream)ms, Encoding.UTF8))
                            {
                                string aline = string.Empty;
                                string[] ret;
                                // Character code 32 is the space that separates fields.
                                char splitchar = (char)32;
                                while ((aline = streamReader.ReadLine()) != null)
                                {
                                    ret = aline.Split(splitchar);
                                    // Lines with fewer than nine fields, including blank lines,
                                    // are skipped silently. Fields after the ninth are ignored.
                                    if (ret.Length < 9)
                                    {
                                        continue;
                                    }
                                    // The parameters are shared by all rows, so every field is
                                    // reassigned on each line. log3 to log6 are always stored
                                    // empty.
                                    parameterlog3.Value = "";
                                    parameterlog4.Value = "";
                                    parameterlog5.Value = "";
                                    parameterlog6.Value = "";
                                    // Field layout: 0 oname, 1 type, 2 ip, 3 ip1, 4 ip2, 5 dotime
                                    // as DateTime ticks, 6 log1, 7 log2, 8 klknum.
                                    parametertype.Value = HttpUtility.UrlDecode(ret[1]);
                                    parameterlog1.Value = HttpUtility.UrlDecode(ret[6]);
                                    parameterlog2.Value = HttpUtility.UrlDecode(ret[7]);
                                    parameterip.Value = HttpUtility.UrlDecode(ret[2]);
                                    parameterip1.Value = HttpUtility.UrlDecode(ret[3]);
                                    parameterip2.Value = HttpUtility.UrlDecode(ret[4]);
                                    parameteroname1.Value = HttpUtility.UrlDecode(ret[0]);
                                    // The tick count goes to new DateTime, which throws for a
                                    // negative or too large value and so aborts the batch. A count
                                    // of 0 gives DateTime.MinValue.
                                    parameterDotime.Value = new DateTime(CheckData.Check_Long(ret[5]));
                                    parameteroname.Value = HttpUtility.UrlDecode(ret[8]);

                                    // One insert per accepted line; nothing is visible to other
                                    // connections until Commit.
                                    command.ExecuteNonQuery();
                                }
                            }
                        }
                        transaction.Commit();
                    }
                }
                // Returned only after Commit succeeds. The finally block still releases the lock.
                return "ok";
            }
            catch (Exception ex)
            {
                // Reached on any failure while reading or inserting; the uncommitted transaction
                // has already been rolled back by its disposal.
                MyDeBug.debug("savelogin:" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            return "err";
        }


        /// <summary>
        /// Imports ActList login-state rows from a UTF-8 line stream in one transaction. Returns
        /// 'ok', 'err' after a rolled-back failure, or null when the file cannot be resolved. Field
        /// layout: 0 oname, 1 ip, 2 and 3 joined by a space into ipfrom, 4 vtime as ticks, 5
        /// actkind, then optional 6 klknum, 7 maclist, 8 iplist, 9 weixinname and 10 login source.
        /// </summary>
        public static string savelogins(object ms)
        {
            string filepath = GetFilelog(true);
            if (filepath == null)
                return null;

            try
            {
                LockFlagEnter();
                try
                {
                    using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(filepath)))
                    {
                        connection.Open();
                        using (SQLiteTransaction transaction = connection.BeginTransaction())
                        {
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                SQLiteParameter parameteroname = new SQLiteParameter("@oname", DbType.String);
                                command.Parameters.Add(parameteroname);

                                SQLiteParameter parameterip = new SQLiteParameter("@ip", DbType.String);
                                command.Parameters.Add(parameterip);

                                SQLiteParameter parameteripfrom = new SQLiteParameter("@ipfrom", DbType.String);
                                command.Parameters.Add(parameteripfrom);

                                SQLiteParameter parametervtime = new SQLiteParameter("@vtime", DbType.DateTime);
                                command.Parameters.Add(parametervtime);

                                SQLiteParameter parameteractkind = new SQLiteParameter("@actkind", DbType.Int32);
                                command.Parameters.Add(parameteractkind);

                                SQLiteParameter parameterklknum = new SQLiteParameter("@klknum", DbType.String);
                                command.Parameters.Add(parameterklknum);

                                SQLiteParameter parametermaclist = new SQLiteParameter("@maclist", DbType.String);
                                command.Parameters.Add(parametermaclist);

                                SQLiteParameter parameteriplist = new SQLiteParameter("@iplist", DbType.String);
                                command.Parameters.Add(parameteriplist);

                                SQLiteParameter parameterweixinname = new SQLiteParameter("@weixinname", DbType.String);
                                command.Parameters.Add(parameterweixinname);

                                // The column order in the SQL differs from the field order in each
                                // line; values are bound by parameter name, so only the names must
                                // match.
                                command.CommandText = "INSERT INTO ActList (oname, ip, ipfrom, vtime, actkind , klknum, maclist,iplist,weixinname) VALUES (@oname, @ip, @ipfrom, @vtime, @actkind, @klknum, @maclist,@iplist,@weixinname)";

                                using (StreamReader streamReader = new StreamReader((Stream)ms, Encoding.UTF8))
                                {
                                    string aline = string.Empty;
                                    char splitchar = (char)32;

                                    string[] ret;
                                    string klknum;
                                    while ((aline = streamReader.ReadLine()) != null)
                                    {

                                        // There is no length check here. A line with fewer than
                                        // six fields, including a blank line, throws on indexing
                                        // and rolls the whole batch back.
                                        ret = aline.Split(splitchar);
                                        parameteroname.Value = HttpUtility.UrlDecode(ret[0]);
                                        parameterip.Value = HttpUtility.UrlDecode(ret[1]);
                                        // ipfrom joins decoded fields 2 and 3 with a space.
                                        // Example: 'a%20b' and 'c' give 'a b c'.
                                        parameteripfrom.Value = HttpUtility.UrlDecode(ret[2]) + " " + HttpUtility.UrlDecode(ret[3]);
                                        // As in savelogin, a tick count outside the DateTime range
                                        // throws and aborts the batch.
                                        parametervtime.Value = new DateTime(CheckData.Check_Long(ret[4]));
                                        parameteractkind.Value = CheckData.Check_Int(ret[5]);

                                        // The optional columns are reset for each line because the
                                        // parameters are reused, so missing trailing fields store
                                        // empty strings instead of the previous line's values.
                                        parameterklknum.Value = "";
                                        parametermaclist.Value = "";
                                        parameteriplist.Value = "";
                                        parameterweixinname.Value = "";

                                        string loginfrom = string.Empty;
                                        bool isnew = false;
                                        // actkind is converted again into a local for the branches
                                        // below, in addition to the copy bound to the parameter.
                                        int actkind = CheckData.Check_Int(ret[5]);
                                        // Only lines with an eleventh field count as the newer
                                        // format, whose login source decides the marker below.
                                        if (ret.Length > 10)
                                        {
                                            isnew = true;
                                            loginfrom = HttpUtility.UrlDecode(ret[10]);
                                        }

                                        if (ret.Length > 6)
                                        {
                                            klknum = HttpUtility.UrlDecode(ret[6]);
                                            // For actkind 1 to 3, a newer-format line with an
                                            // empty login source and an empty klknum stores
                                            // '-changestate', which SearchLocal1 turns into the
                                            // state-switch label. Otherwise klknum is stored as
                                            // given. Example: actkind 2 on an eleven-field line
                                            // whose fields 6 and 10 are empty stores
                                            // '-changestate'; the same line with ten fields stores
                                            // ''.
                                            if (actkind >= 1 && actkind <= 3)
                                            {
                                                if (isnew && string.IsNullOrEmpty(loginfrom) && string.IsNullOrEmpty(klknum))
                                                {
                                                    parameterklknum.Value = "-changestate";
                                                }
                                                else
                                                {
                                                    parameterklknum.Value = klknum;
                                                }
                                            }
                                            else if (actkind == 5)
                                            {
                                                // actkind 5 stores the decoded field unmasked, and
                                                // SearchLocal1 shows it as the operator who forced
                                                // the logout.
                                                parameterklknum.Value = HttpUtility.UrlDecode(ret[6]);
                                            }
                                            else
                                            {
                                                // Every other actkind masks a non-empty klknum.
                                                // Example: actkind 4 with '1234' stores
                                                // '******1234'.
                                                parameterklknum.Value = string.IsNullOrEmpty(klknum) ? "" : "******" + klknum;
                                            }

                                            // maclist, iplist and weixinname are read only when
                                            // klknum is present, and each only when its own field
                                            // exists.
                                            if (ret.Length > 7)
                                            {
                                                parametermaclist.Value = HttpUtility.UrlDecode(ret[7]);
                                            }
                                            if (ret.Length > 8)
                                            {
                                                parameteriplist.Value = HttpUtility.UrlDecode(ret[8]);
                                            }
                                            if (ret.Length > 9)
                                            {
                                                parameterweixinname.Value = HttpUtility.UrlDecode(ret[9]);
                                            }
                                        }

                                        // Runs for every line with at least six fields. Optional
                                        // columns absent from the line are stored as empty
                                        // strings.
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }
                            // Commit runs only after every line was inserted. Any earlier
                            // exception skips it, and disposing the transaction rolls back.
                            transaction.Commit();
                        }
                    }
                    // Reached only after Commit. The lock is still released by the outer finally.
                    return "ok";
                }
                catch (Exception ex)
                {
                    // The inner catch logs the failure and lets control fall past the try to the
                    // 'err' return.
                    MyDeBug.debug("savelogin:" + ex.ToString());
                }
            }
            finally
            {
                // Released in the outer finally, so the lock is freed both when the inner catch
                // handled an error and when the method returned 'ok'.
                LockFlagExit();
            }
            return "err";
        }



        /// <summary>
        /// Acquires the class-wide lock. Monitor is reentrant, so a thread already holding it can
        /// enter again. Each Enter must be matched by one LockFlagExit on the same thread, or
        /// Monitor.Exit throws SynchronizationLockException.
        /// </summary>
        public static void LockFlagEnter()
        {
            Monitor.Enter(log_o);
        }
        /// <summary>
        /// Releases one level of the lock taken by LockFlagEnter; every database method calls it
        /// from a finally block.
        /// </summary>
        public static void LockFlagExit()
        {
            Monitor.Exit(log_o);
        }
        /// <summary>
        /// Runs once before any static member is used, so log_o is not null when the lock is first
        /// taken.
        /// </summary>
        static Log()
        {
            log_o = new object();
        }
    }
}
