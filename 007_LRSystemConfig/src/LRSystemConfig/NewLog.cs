/*
 * Keeps a local SQLite copy of operation log records for the current site, fills it from a remote
 * log service one month at a time, and reads it back with filters. GetFilelog finds the database
 * file under the user's Documents folder; on first use it creates the folders, the file and the
 * operationlog table, and the database methods start from it. GetData asks GetDownTicks for the
 * largest stored tick in the month of the given time. It posts the site, that month's range and
 * that tick to the service, then hands the returned list to Add, which inserts every row in one
 * transaction. GetAllLog returns filtered rows newest first, and LockLogClass enter/exit calls
 * bracket most database work.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;

namespace LRSystemConfig
{
    /// <summary>
    /// All members are static, and no state is kept between calls apart from the database file on
    /// disk.
    /// </summary>
    class NewLog
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetFilelog()
        {
            // Personal maps to the user's Documents folder, and the trailing backslash lets the
            // site folder be appended directly.
            string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\LR_Data\";

            try
            {
                // This schema runs only when the database file does not exist yet; every column is
                // TEXT, including time and tick.
                var sql = @"CREATE TABLE operationlog(
                            id TEXT NOT NULL, 
                            modular TEXT, 
                            subsystem TEXT,
                            time TEXT, 
                            handlename TEXT, 
                            handlecontent TEXT,
                            handleabbreviationcontent TEXT,
                            handletype TEXT,
                            tick TEXT,
                            remark TEXT,
                            remark1 TEXT,
                            remark2 TEXT,
                            remark3 TEXT,
                            remark4 TEXT,
                            remark5 TEXT,
                            remark6 TEXT,
                            remark7 TEXT,
                            remark8 TEXT,
                            remark9 TEXT
                            );";

                //检查文件夹是否存在
                if (!Directory.Exists(dbPath))
                {
                    Directory.CreateDirectory(dbPath);
                }

                // Each site id gets its own subfolder, so each site has a separate database.
                dbPath = dbPath + PeldaRio.SITEID + @"\";

                if (!Directory.Exists(dbPath))
                {
                    Directory.CreateDirectory(dbPath);
                }

                // The file has a .config extension but holds a SQLite database.
                dbPath = dbPath + "LoginNewLog.config";

                //检查配置文件是否存在
                if (!File.Exists(dbPath))
                {
                    // Opening a SQLite connection to a missing path creates the file, so the file
                    // and the table come from this single call.
                    NewTable(dbPath, sql);
                }
                else
                {
                    // Any attribute set other than exactly Normal is reset, including Archive
                    // alone, so that read-only or hidden flags cannot block writes.
                    if (File.GetAttributes(dbPath) != FileAttributes.Normal)
                    {
                        File.SetAttributes(dbPath, FileAttributes.Normal);
                    }
                }
            }
            catch(Exception ex)
            {
                MyDeBug.debug("GetFilelog:"+ex.ToString());
                // Null marks failure; GetDownTicks and Add check for it and give up.
                return null;
            }

            // On success this is the full path to LoginNewLog.config inside the site folder.
            return dbPath;
        }

        /// <summary>
        /// Creates an empty SQLite file while holding the log lock; any failure is rethrown as a
        /// new Exception that names the path and the original message.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static bool CreateDbFile(object dbPath)
        {
            try
            {
                LockLogClass.LockFlagEnter();

                SQLiteConnection.CreateFile(dbPath.ToString());

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("新建数据库文件"+ dbPath + "失败："+ex.Message);
            }
            finally
            {
                // The lock is released even when creation throws.
                LockLogClass.LockFlagExit();
            }
        }

        /// <summary>
        /// Runs the given SQL once on a new connection; errors are logged and rethrown, so
        /// GetFilelog's catch turns them into a null path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void NewTable(object dbPath, object sql)
        {
            try
            {
                // A newly built connection is never open, so the branch below always opens it and
                // runs the command.
                var sqlConnection = new SQLiteConnection("data source=" + dbPath);
                if (sqlConnection.State != ConnectionState.Open)
                {
                    sqlConnection.Open();
                    var command = new SQLiteCommand();
                    command.Connection = sqlConnection;
                    command.CommandText = sql.ToString();
                    command.ExecuteNonQuery();
                }
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex);
                throw;
            }
        }

        /// <summary>
        /// （获取年月份相同的批次内得最大tick）
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static long GetDownTicks(DateTime time)
        {
            // -1 is returned when the database cannot be prepared, and GetData then skips the
            // sync.
            var filepath = GetFilelog();

            if (filepath == null) return -1;

            long num = 0;

            try
            {
                LockLogClass.LockFlagEnter();
                // Both bounds are exclusive and are compared through SQLite datetime(). A time in
                // month M gives start = day 1 of M and end = day 1 of M+1, so a record stamped
                // exactly at midnight on day 1 of M is not counted.
                var queryString = "SELECT MAX([tick]) FROM operationlog where datetime(time) >datetime(@starttime) and datetime(time) < datetime(@endtime)";

                SQLiteParameter[] paras = new SQLiteParameter[]
                {
                           new SQLiteParameter("@starttime", time.ToString("yyyy-MM-01")),
                           new SQLiteParameter("@endtime", time.AddMonths(1).ToString("yyyy-MM-01"))
                };

                // The scalar from MAX, which has no value when the month has no rows, is converted
                // by CheckData.Check_Long.
                num = CheckData.Check_Long(SqliteHelper.ExecuteScalar(filepath, queryString, CommandType.Text, paras));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetDownTicks:" + ex.ToString());
                // Any failure in the query also gives -1, the same signal as a missing database.
                return -1;
            }
            finally
            {
                // This runs on the success and error paths; the early return above happens before
                // the lock is taken.
                LockLogClass.LockFlagExit();
            }

            return num;
        }


        /// <summary>
        /// (从服务器获取条数据)
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>数据</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool GetData(DateTime time)
        {
            try
            {
                JObject parameters = new JObject();

                // The local maximum tick for the month is sent with the request.
                long tick = GetDownTicks(time);

                bool isfirst = tick == -1;

                // -1 means the local database or the query failed, so the server is not contacted.
                if (isfirst) return false;

                parameters.Add("siteid", (JToken)PeldaRio.SITEID);
                parameters.Add("starttime", (JToken)time.ToString("yyyy-MM-01"));
                parameters.Add("endtime", (JToken)time.AddMonths(1).ToString("yyyy-MM-01"));
                parameters.Add("tick", (JToken)(tick == -1 ? 0 : tick));

                // The request body is compact JSON with siteid, starttime, endtime and tick.
                var para = parameters.ToString(Formatting.None);
                var respStr = HttpUtil.SendHttpPost(PeldaRio.LogSystem_URL + "?action=Get",para, false);

                if (respStr != null && respStr.Length != 0)
                {
                    var result = false;

                    var respjson = JObject.Parse(respStr);

                    // A missing or non-boolean success field throws, and the outer catch turns
                    // that into false.
                    var isok = bool.Parse(respjson["success"].ToString());

                    if (isok)
                    {
                        var arr = JArray.Parse(respjson["list"].ToString());

                        // An empty list still counts as success because there is nothing to store.
                        if (arr.Count>0)
                        {
                            // Add returns the transaction result; if Add throws, the catch below
                            // returns false.
                            result = Add(arr);
                        }
                        else
                        {
                            result = true;
                        }

                    }
                    else
                    {
                        // The server's error text is logged, and the call reports failure.
                        MyDeBug.debug("错误："+ respjson["error"].ToString());

                        result = false;
                    }
                    return result;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex);

                return false;
            }

        }

        /// <summary>
        /// 获取时间相差的月份数
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int GetMonth(DateTime startTime, DateTime endTime)
        {
            try
            {
                //计算月份
                var startYear = startTime.Year;
                var startMonth = startTime.Month;
                var endYear = endTime.Year;
                var endMonth = endTime.Month;
                // Only year and month are used and days are ignored. For example, January of one
                // year to March of the next gives 12*1 + (3-1) = 14, and an end before the start
                // gives a negative count.
                var count = 12 * (endYear - startYear) + (endMonth - startMonth);

                //返回整数
                return count;
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex);

                return 0;
            }
        }

        /// <summary>
        /// 添加服务器获取的数据
        /// </summary>
        /// <param name="array">日志</param>
        /// <returns>结果</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool Add(object array)
        {
            string result="";

            try
            {
                // The lock is taken before GetFilelog, so preparing the file also happens under
                // it.
                LockLogClass.LockFlagEnter();

                var filepath = GetFilelog();

                // The finally block still releases the lock on this early return.
                if (filepath == null) return false;

                // A value that is not a JArray throws an InvalidCastException here, which reaches
                // the catch below.
                JArray logs = (JArray)array;

                // One insert command is built per record, and all of them are run together at the
                // end.
                SQLiteCommand[] sqlcommandarray = new SQLiteCommand[logs.Count];

                for (int i = 0; i < logs.Count; i++)
                {
                    result = @"INSERT INTO [operationlog]([id],[modular],[subsystem],[handlename],[time],[handlecontent],[handleabbreviationcontent],[handletype],[tick],[remark],[remark1],[remark2],[remark3],[remark4],[remark5],[remark6],[remark7],[remark8],[remark9]) 
                            VALUES(@id,@modular,@subsystem,@handlename,@time,@handlecontent,@handleabbreviationcontent,@handletype,@tick,@remark,@remark1,@remark2,@remark3,@remark4,@remark5,@remark6,@remark7,@remark8,@remark9)";

                    SQLiteParameter[] paras = new SQLiteParameter[]
                    {
                           new SQLiteParameter("@id", logs[i]["id"].ToString()),
                           new SQLiteParameter("@modular", logs[i]["modular"]),
                           new SQLiteParameter("@subsystem", logs[i]["subsystem"]),
                           new SQLiteParameter("@handlename", logs[i]["handlename"]),
                           new SQLiteParameter("@time", logs[i]["time"]),
                           new SQLiteParameter("@handlecontent", logs[i]["handlecontent"]),
                           new SQLiteParameter("@handleabbreviationcontent", logs[i]["handleabbreviationcontent"]),
                           new SQLiteParameter("@handletype", logs[i]["handletype"]),
                           new SQLiteParameter("@tick", logs[i]["tick"]),
                           new SQLiteParameter("@remark", logs[i]["remark"]),
                           new SQLiteParameter("@remark1", logs[i]["remark1"]),
                           new SQLiteParameter("@remark2", logs[i]["remark2"]),
                           new SQLiteParameter("@remark3", logs[i]["remark3"]),
                           new SQLiteParameter("@remark4", logs[i]["remark4"]),
                           new SQLiteParameter("@remark5", logs[i]["remark5"]),
                           new SQLiteParameter("@remark6", logs[i]["remark6"]),
                           new SQLiteParameter("@remark7", logs[i]["remark7"]),
                           new SQLiteParameter("@remark8", logs[i]["remark8"]),
                           new SQLiteParameter("@remark9", logs[i]["remark9"])
                    };

                    SQLiteCommand sqlcommand = (SQLiteCommand)SqliteHelper.GetCommand(result, CommandType.Text, paras);

                    sqlcommandarray[i] = sqlcommand;
                }

                // ExecuteTrans runs all the inserts against filepath in one transaction and
                // returns its result.
                return SqliteHelper.ExecuteTrans(filepath, sqlcommandarray);
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                LockLogClass.LockFlagExit();
            }
        }

        /// <summary>
        /// 获取所有操作日志
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="handletype"></param>
        /// <param name="operatorname"></param>
        /// <param name="modular"></param>
        /// <param name="subsystem"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static DataTable GetAllLog(DateTime startTime, DateTime endTime, object handletype, object operatorname, object modular, object subsystem)
        {
            var filepath = GetFilelog();

            StringBuilder sqlAll = new StringBuilder();
            List<SQLiteParameter> conditionParas = new List<SQLiteParameter>();

            // Each flag is true when its filter argument is not "". The casts throw for non-string
            // arguments, and null is not "", so a null filter is still added and matches an empty
            // value because Convert.ToString of a null object gives "".
            var nselectisnull = (string)modular != "";
            var nstartIsNull = (string)handletype != "";
            var nsubsystemIsNull = (string)subsystem != "";
            var nendIsNull = (string)operatorname != "";

            //条件查询
            if (nselectisnull)
            {
                // Each active filter adds an AND clause and a matching named parameter, in the
                // order modular, handletype, subsystem, handlename.
                sqlAll.Append(" and  [modular] =@modular");
                conditionParas.Add(new SQLiteParameter("@modular", Convert.ToString(modular)));
            }
            if (nstartIsNull)
            {
                sqlAll.Append(" and  [handletype] =@handletype");
                conditionParas.Add(new SQLiteParameter("@handletype", Convert.ToString(handletype)));
            }
            if (nsubsystemIsNull)
            {
                sqlAll.Append(" and  [subsystem] =@subsystem");
                conditionParas.Add(new SQLiteParameter("@subsystem", Convert.ToString(subsystem)));
            }
            if (nendIsNull)
            {
                sqlAll.Append(" and  [handlename] =@handlename");
                // The operatorname argument filters on the handlename column.
                conditionParas.Add(new SQLiteParameter("@handlename", Convert.ToString(operatorname)));
            }

            // The time range is inclusive on both ends and compares time as text against
            // yyyy-MM-dd HH:mm:ss strings. Correct ordering therefore depends on stored times
            // using a format that sorts the same way as text.
            string sqlString = string.Format("select * from operationlog where time>=@starttime and time<=@endtime {0} order by time desc;", sqlAll.ToString());

            SQLiteParameter[] paras = new SQLiteParameter[]
            {
                       new SQLiteParameter("@starttime", startTime.ToString("yyyy-MM-dd HH:mm:ss")),
                       new SQLiteParameter("@endtime", endTime.ToString("yyyy-MM-dd HH:mm:ss"))
            };

            // The two time parameters are placed ahead of the filter parameters in the array
            // passed to the helper.
            conditionParas.InsertRange(0, paras);

            // The helper's result is cast to DataTable and returned as it is.
            var dt = (System.Data.DataTable)SqliteHelper.GetDataTable(filepath, sqlString, CommandType.Text, conditionParas.ToArray());

            return dt;
        }
    }
}
