/*
 * Reads daily and hourly statistics rows within an inclusive time range from the SQLite cache
 * file, and provides helpers for locking and for parsing stored strings. Both query methods bind
 * @FromTime and @ToTime as formatted strings and read rows in Time order. Each row is handed to a
 * PublicClass fill method, and the BackgroundWorker is checked for cancellation before every row.
 * Exceptions are logged rather than thrown, so callers always receive a list, possibly partial or
 * empty. The remaining helpers lock on o_SourceVisitors, convert between an int-to-int dictionary
 * and a two-separator string, parse a '|' list of ids, and cut a referrer down to its host part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data.SQLite;
using LRAnalysis.Code.ReportModel;
using System.ComponentModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {

        #region 综合统计

        /// <summary>
        /// 获得每日统计结果
        /// </summary>
        public static List<ColligateDate> GetColligateDate(DateTime fromTime, DateTime toTime,BackgroundWorker worker)
        {
            // The list is created outside the try block, so cancellation or a failure still
            // returns a non-null list holding the rows read so far.
            List<ColligateDate> o_list = new List<ColligateDate>();
            try
            {
                string s_CacheFile = PublicClass.GetCacheFile();
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(s_CacheFile)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        //此处需要按照时间召回结果
                        //创建一个time符合条件的parameter
                        //第一个字符串@FromTime、@ToTime是在DateTime中使用的，不允许更改！！！
                        SQLiteParameter param = new SQLiteParameter("@FromTime", System.Data.DbType.DateTime);
                        command.Parameters.Add(param);
                        // The range test in the query compares Time against the string form from
                        // ToDateTime_Str rather than a DateTime value.
                        param.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter param1 = new SQLiteParameter("@ToTime", System.Data.DbType.DateTime);
                        command.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);

                        // Both bounds are inclusive, and rows come back in ascending Time order,
                        // so the list is chronological.
                        command.CommandText = @"SELECT Time,UV,UVIncrease,UVIncreaseRate,PV,PVIncrease,PVIncreaseRate,Effecat,EffecatIncrease,EffecatIncreaseRate,AvgVisitTime,IsNewVisitor,OldVisitor,TurnEffect FROM M_Day WHERE Time>=@FromTime And Time<=@ToTime Order By Time;";
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Cancellation is checked once per row before the entity is built,
                                // so rows already added are returned and the reader is abandoned.
                                if (worker.CancellationPending)
                                {
                                    conn.Close();
                                    return o_list;
                                }
                                ColligateDate entity = new ColligateDate();
                                PublicClass.FillDayEntity(reader, ref entity);
                                o_list.Add(entity);
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception info)
            {
                // The exception is only logged, so a caller cannot tell a failed query from an
                // empty range.
                MyDeBug.debug(@"GetColligateDate:" + info.ToString());
            }
            return o_list;
        }

        /// <summary>
        /// 获得分时统计结果
        /// </summary>
        public static List<ColligateHour> GetColligateHour(DateTime fromTime, DateTime toTime,BackgroundWorker worker)
        {
            List<ColligateHour> o_list = new List<ColligateHour>();
            try
            {
                string s_CacheFile = PublicClass.GetCacheFile();
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(s_CacheFile)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        //此处需要按照时间召回结果
                        //创建一个time符合条件的parameter
                        //第一个字符串@FromTime、@ToTime是在DateTime中使用的，不允许更改！！！
                        SQLiteParameter param = new SQLiteParameter("@FromTime", System.Data.DbType.DateTime);
                        command.Parameters.Add(param);
                        param.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter param1 = new SQLiteParameter("@ToTime", System.Data.DbType.DateTime);
                        command.Parameters.Add(param1);
                        param1.Value = PublicClass.ToDateTime_Str(toTime);

                        // Same columns and range as the daily query, read from M_Hour instead of
                        // M_Day.
                        command.CommandText = @"SELECT Time,UV,UVIncrease,UVIncreaseRate,PV,PVIncrease,PVIncreaseRate,Effecat,EffecatIncrease,EffecatIncreaseRate,AvgVisitTime,IsNewVisitor,OldVisitor,TurnEffect FROM M_Hour WHERE Time>=@FromTime And Time<=@ToTime Order By Time;";
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    conn.Close();
                                    return o_list;
                                }
                                ColligateHour entity = new ColligateHour();
                                PublicClass.FillHourEntity(reader, ref entity);
                                o_list.Add(entity);
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception info)
            {
                MyDeBug.debug(@"GetColligateHour:" + info.ToString());
            }

            return o_list;
        }

        /// <summary>
        /// Takes the monitor on o_SourceVisitors; every call must be matched by LockFlagExit on the
        /// same thread, and Monitor allows the same thread to re-enter.
        /// </summary>
        private static void LockFlagEnter()
        {
            Monitor.Enter(o_SourceVisitors);
        }
        private static void LockFlagExit()
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the lock.
            Monitor.Exit(o_SourceVisitors);
        }
        /// <summary>
        /// Parses pairs joined by an outer separator, with key and value joined by an inner
        /// separator, and sums the values of repeated keys; with A as the inner and B as the outer
        /// separator, "3A5B3A2B7A1" gives {3:7, 7:1}.
        /// </summary>
        private static Dictionary<int, int> GetTurnEffecatValue(object strResult)
        {
            if (strResult == null || strResult.ToString().Trim().Length == 0)
                return new Dictionary<int, int>();

            string strCompartMin = Encoding.UTF8.GetString(new byte[] { 8 }), strCompartHour = Encoding.UTF8.GetString(new byte[] { 27 });
            Dictionary<int, int> dicResult = new Dictionary<int, int>();

            // Each character of the separator string is a split point, and RemoveEmptyEntries
            // drops the empty pieces left by doubled separators.
            string[] arry = strResult.ToString().Split(strCompartHour.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string strkv in arry)
            {
                string[] arrykv = strkv.Split(strCompartMin.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Pieces without exactly one key and one value, such as "4" or "1A2A3", are
                // skipped.
                if (arrykv.Length != 2) continue;
                int kv_key = 0;
                int kv_value = 0;
                // TryParse writes 0 on failure, so a non-numeric key merges into key 0 and a
                // non-numeric value adds nothing.
                int.TryParse(arrykv[0], out kv_key);
                int.TryParse(arrykv[1], out kv_value);
                if (dicResult.ContainsKey(kv_key))
                    dicResult[kv_key] += kv_value;
                else
                    dicResult.Add(kv_key, kv_value);
            }
            return dicResult;

        }

        /// <summary>
        /// Builds the string form that GetTurnEffecatValue reads back, with pairs in dictionary
        /// enumeration order; an empty dictionary gives "".
        /// </summary>
        private static string GetTurnEffectResult(Dictionary<int, int> dic)
        {
            if (dic.Count == 0) return "";
            string strCompartMin = Encoding.UTF8.GetString(new byte[] { 8 });
            string strCompartHour = Encoding.UTF8.GetString(new byte[] { 27 });
            string strResult = string.Join(strCompartHour, dic.Select(kv => kv.Key + strCompartMin + kv.Value).ToArray());
            return strResult;
        }
        /// <summary>
        /// Splits on '|', skips negative numbers and drops duplicates while keeping first-seen
        /// order, so "3|1|3||-2" gives [3, 1].
        /// </summary>
        private static List<int> GetSidKind(object strSidKind)
        {
            if (strSidKind == null || strSidKind.ToString().Trim().Length == 0)
                return new List<int>();

            string[] arry = strSidKind.ToString().Split(new char[]{'|'},StringSplitOptions.RemoveEmptyEntries);
            List<int> o_SidKect = new List<int>();
            foreach (string str_kind in arry)
            {
                int n_kind = -1;
                // TryParse sets n_kind to 0 on failure, so a non-numeric token is kept as 0; only
                // a parsed negative value reaches the skip below.
                int.TryParse(str_kind, out n_kind);
                if (n_kind < 0) continue;
                if(!o_SidKect.Contains(n_kind))
                 o_SidKect.Add(n_kind);
            }
            return o_SidKect;

        }
        //来路URL
        private static string GetSourceURL(object strRefer)
        {
            string strURL = "";
            int n_IsIndex = strRefer.ToString().Length < 7 ? -1 : strRefer.ToString().IndexOf("/", 7);
            if (n_IsIndex == -1)
            {
                strURL = strRefer.ToString();
            }
            else
            {
                strURL = strRefer.ToString().Substring(0, n_IsIndex);
            }

            bool b_Http = false;
            bool b_HttpPro = false;
            b_Http = (strURL.IndexOf("://") != -1);
            if (b_Http)
            {
                b_HttpPro = (strURL.IndexOf("http://") != -1 || strURL.IndexOf("https://") != -1);
                if (!b_HttpPro)
                {
                    strURL = "";
                }
                else
                {
                    strURL = strURL.Replace(@"http://", "");
                    strURL = strURL.Replace(@"https://", "");
                }
            }
            return strURL;
        }

        #endregion
    }
}
