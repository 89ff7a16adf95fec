/*
 * Produces the hour- and day-level chat statistics used in reports and persists them to a local
 * SQLite cache. GetAndSaveChatHour_SS runs one UNION ALL query over the strip and history tables
 * of the history database and splits the resulting per-visitor hour rows into two lists by their
 * vc column. AddChatHour and AddChatDate write such rows into the cache file's chathour and
 * chatday tables while holding a shared lock, then update a flag for the given data month.
 * GetChatHour and GetChatDate read them back, summed per hour or day. The private helpers parse
 * and rebuild delimited key/value and id strings, and cut a source URL out of a referrer value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.ComponentModel;
using CymeRia.Code.ReportModel;

namespace CymeRia.Code.ReportData
{
    /// <summary>
    /// 会话数据报表相关方法类
    /// </summary>
    public partial class ChatData
    {
        #region >>> 原始数据 <<<

        #region >>> hour <<<

        #region >>> 获取 <<<
        /// <summary>
        /// 分时在特定目的查找的访客数
        /// </summary>
        /// <param name="fromTime">开始日期时间</param>
        /// <param name="toTime">结束日期时间</param>
        /// <param name="cfromTime">会话开始日期时间</param>
        /// <param name="ctoTime">会话结束日期时间</param>
        /// <param name="source">搜索来源</param>
        /// <param name="address">搜索地域</param>
        /// <param name="landPage">目标页面</param>
        /// <param name="hourlist">访客list</param>
        /// <param name="chourlist">访客会话list</param>
        /// <param name="worker">BackgroundWorker</param>
        public static void GetAndSaveChatHour_SS(DateTime fromTime, DateTime toTime, DateTime cfromTime, DateTime ctoTime,
                string source, string address, string landPage, ref List<ChatHour> hourlist, ref List<ChatHour> chourlist, BackgroundWorker worker)
        {
            ChatHour ch;
            bool flag = false;

            try
            {
                // Opens the history database using its file and password from PublicClass, unlike
                // the other methods, which open the cache file without a password.
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    PublicClass.DB_Open(con);

                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        // @d1/@d2 bound the visitor-session createtime and @dd1/@dd2 bound the
                        // message createtime; all four comparisons are inclusive, and both halves
                        // of the union read the same parameter objects.
                        SQLiteParameter sqlpar = new SQLiteParameter("@d1", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar);
                        sqlpar.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter sqlpar2 = new SQLiteParameter("@d2", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar2);
                        sqlpar2.Value = PublicClass.ToDateTime_Str(toTime);

                        SQLiteParameter sqlpar3 = new SQLiteParameter("@dd1", System.Data.DbType.DateTime);
                        sqlpar3.Value = PublicClass.ToDateTime_Str(cfromTime);
                        SQLiteParameter cfromtime = sqlpar3;
                        cmd.Parameters.Add(cfromtime);

                        SQLiteParameter sqlpar4 = new SQLiteParameter("@dd2", System.Data.DbType.DateTime);
                        sqlpar4.Value = PublicClass.ToDateTime_Str(ctoTime);
                        SQLiteParameter ctotime = sqlpar4;
                        cmd.Parameters.Add(ctotime);

                        // First half, over the _strip tables. In SQLite a comparison evaluates to
                        // 1 or 0, so sum((a) and (b)) counts the message rows meeting every
                        // condition; vnm and sna also require a message that is non-empty after
                        // trimming, with NULL treated as empty.
                        string sql = @"select min(vsinfo.createtime) as hourtime, vsinfo.firstvid as vc, sum(case when vsinfo.issidround10 = 1 then 1 else 0 end) as cc, sum(case when vsmsg.kind=0 then 1 else 0 end) as gcc, sum(case when vsmsg.kind=1 then 1 else 0 end) as bcc, sum(case when vsmsg.kind=2 then 1 else 0 end) as ecc, sum((vsmsg.issidround10 <> 1) and (vsmsg.kind=1) and (trim(ifnull(vsmsg.message,'')) <> '')) as vnm, sum(vsmsg.issidround10 = 1) as snm, sum((vsmsg.issidround10 = 1) and (vsmsg.kind=1) and (trim(ifnull(vsmsg.message,'')) <> '')) as sna from viewersessioninfo_strip as vsinfo,viewer_strip as v,session_strip as s,viewersessionmessage_strip as vsmsg where vsinfo.viewerid=v.id and vsinfo.sessionid=s.id and vsmsg.viewersessionid=vsinfo.id and vsinfo.pageviewcount > 0 and ((vsinfo.createtime>=@d1) and (vsinfo.createtime<=@d2)) and (vsmsg.createtime>=@dd1) and (vsmsg.createtime<=@dd2)";

                        // Each optional filter is a prefix LIKE: a source of "abc" becomes "abc%"
                        // and matches "abcd". The parameter is added once here and is reused by
                        // the second half of the query.
                        if (!PublicClass.IsNull(source))
                        {
                            sql += " and v.searchsource like @source";
                            cmd.Parameters.AddWithValue("@source", source + "%");
                        }
                        if (!PublicClass.IsNull(address))
                        {
                            sql += " and v.kind like @address";
                            cmd.Parameters.AddWithValue("@address", address + "%");
                        }
                        if (!PublicClass.IsNull(landPage))
                        {
                            sql += " and vsinfo.landpage like @landpage";
                            cmd.Parameters.AddWithValue("@landpage", landPage + "%");
                        }
                        // Rows are bucketed by hour after shifting createtime by eight hours, so a
                        // createtime of 17:30 lands in the 01:00 bucket of the following day; each
                        // group also separates operator, version, kind, ip, site and visitor.
                        sql += " group by operid,version,kind,ip,strftime('%Y.%m.%d %H:00:00',datetime(vsinfo.createtime, '+8 hours')),s.siteid,v.id";
                        // UNION ALL keeps rows that appear in both halves instead of merging them,
                        // so a visitor-hour present in both table sets yields two rows.
                        sql += " union all ";
                        // Second half, identical except that it reads the _history tables; the
                        // column order must match the first half for the union to be valid.
                        sql += @"select min(vsinfo.createtime) as hourtime, vsinfo.firstvid as vc, sum(case when vsinfo.issidround10 = 1 then 1 else 0 end) as cc, sum(case when vsmsg.kind=0 then 1 else 0 end) as gcc, sum(case when vsmsg.kind=1 then 1 else 0 end) as bcc, sum(case when vsmsg.kind=2 then 1 else 0 end) as ecc, sum((vsmsg.issidround10 <> 1) and (vsmsg.kind=1) and (trim(ifnull(vsmsg.message,'')) <> '')) as vnm, sum(vsmsg.issidround10 = 1) as snm, sum((vsmsg.issidround10 = 1) and (vsmsg.kind=1) and (trim(ifnull(vsmsg.message,'')) <> '')) as sna from viewersessioninfo_history as vsinfo,viewer_history as v,session_history as s,viewersessionmessage_history as vsmsg where vsinfo.viewerid=v.id and vsinfo.sessionid=s.id and vsmsg.viewersessionid=vsinfo.id and vsinfo.pageviewcount > 0 and ((vsinfo.createtime>=@d1) and (vsinfo.createtime<=@d2)) and (vsmsg.createtime>=@dd1) and (vsmsg.createtime<=@dd2)";
                        // These filter clauses must mirror the first half; the parameters are not
                        // added again because they already exist on the command.
                        if (!PublicClass.IsNull(source))
                        {
                            sql += " and v.searchsource like @source";
                        }
                        if (!PublicClass.IsNull(address))
                        {
                            sql += " and v.kind like @address";
                        }
                        if (!PublicClass.IsNull(landPage))
                        {
                            sql += " and vsinfo.landpage like @landpage";
                        }
                        sql += " group by operid,version,kind,ip,strftime('%Y.%m.%d %H:00:00',datetime(vsinfo.createtime, '+8 hours')),s.siteid,v.id";

                        cmd.CommandText = sql;
                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            // The caller's lists are replaced only once the reader has opened; if
                            // connecting or querying throws first, the caller keeps whatever lists
                            // it passed in.
                            hourlist = new List<ChatHour>();
                            chourlist = new List<ChatHour>();
                            while (dr.Read())
                            {
                                // Checked before each row; on cancel the method returns with the
                                // lists holding only the rows read so far.
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    con.Close();
                                    return;
                                }

                                ch = new ChatHour();
                                PublicClass.FillHourEntity(dr, ref ch);
                                // vc is vsinfo.firstvid. A value of 0 sends the row to hourlist
                                // and any other value sends it to chourlist, so a row with vc 5
                                // goes to chourlist. A NULL firstvid would make Convert.ToInt32
                                // throw, and that exception is handled by the catch below.
                                int viergt_vsessionId = Convert.ToInt32(dr["vc"]);
                                flag = (viergt_vsessionId == 0);
                                if (flag)
                                {
                                    hourlist.Add(ch);
                                }
                                else
                                {
                                    chourlist.Add(ch);
                                }
                            }
                        }
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so the caller cannot tell a failure
                // from an empty result except by the lists' contents.
                MyDeBug.debug("【SQLite：GetAndSaveChatHour_SS异常】" + ex.ToString());
            }
        }

        /// <summary>
        /// 分时访客数
        /// </summary>
        /// <param name="fromTime">开始日期时间</param>
        /// <param name="toTime">结束日期时间</param>
        public static List<ChatHour> GetChatHour(DateTime fromTime, DateTime toTime)
        {
            // Created before the try, so the method never returns null; on an error it returns the
            // rows collected before the failure.
            List<ChatHour> hourList = new List<ChatHour>();

            try
            {
                //构造SQLite连接字符串
                string dbFileName = PublicClass.GetCacheFile();
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(dbFileName)))
                {
                    con.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        SQLiteParameter sqlpar = new SQLiteParameter("@d1", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar);
                        sqlpar.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter sqlpar2 = new SQLiteParameter("@d2", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar2);
                        sqlpar2.Value = PublicClass.ToDateTime_Str(toTime);

                        // Sums every counter per distinct hourtime within the inclusive range, so
                        // several stored rows for the same hour come back as one entry, in
                        // ascending hour order.
                        cmd.CommandText = @"select ch.hourtime,sum(ch.vc) as vc,sum(ch.cc) as cc,sum(ch.gcc) as gcc, sum(ch.bcc) as bcc, sum(ch.ecc) as ecc, sum(ch.vnm) as vnm, sum(ch.snm) as snm,sum(ch.sna) as sna from chathour ch where hourtime >= @d1 and hourtime <= @d2 group by hourtime order by hourtime";

                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ChatHour ch = new ChatHour();
                                PublicClass.FillHourEntity(dr, ref ch);
                                hourList.Add(ch);
                            }
                        }

                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("【SQLite：GetChatHour异常】" + ex.ToString());
            }
            return hourList;
        }
        #endregion

        #region >>> 添加 <<<
        /// <summary>
        /// 添加chathour
        /// </summary>
        /// <param name="hourList">chathour记录集</param>
        /// <param name="datamonth">标志</param>
        /// <returns></returns>
        public static bool AddChatHour(List<ChatHour> hourList, string datamonth, DateTime flag, BackgroundWorker worker)
        {
            // Not assigned anywhere below.
            bool bState = false;

            //上锁掐进集合
            try
            {
                // The shared lock is taken inside the try so that the finally releases it on every
                // path, including a cancel return and an exception.
                PublicClass.LockFlagEnter();

                //构造SQLite连接字符串
                string dbFileName = PublicClass.GetCacheFile();
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(dbFileName)))
                {
                    con.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        StringBuilder sb = new StringBuilder();

                        // All rows are gathered into one multi-statement batch, and nothing is
                        // written until the loop ends. A cancel during the loop therefore returns
                        // false with no rows inserted and no flag update.
                        foreach (ChatHour ch in hourList)
                        {
                            if (worker.CancellationPending)
                            {
                                con.Close();
                                return false;
                            }

                            // Every value, numbers included, is written as a quoted literal, and
                            // the hour goes through ToDateTime_Str, the same conversion used for
                            // the query parameters in GetChatHour.
                            sb.Append(@"insert into chathour(hourtime,vc,cc,gcc,bcc,ecc,vnm,snm,sna)
                                            values('" + PublicClass.ToDateTime_Str(ch.hourtime) +
                                            "','" + ch.vc +
                                            "','" + ch.cc +
                                            "','" + ch.gcc +
                                            "','" + ch.bcc +
                                            "','" + ch.ecc +
                                            "','" + ch.vnm +
                                            "','" + ch.snm +
                                            "','" + ch.sna +
                                            "');");
                        }
                        cmd.CommandText = sb.ToString();

                        // ExecuteNonQuery runs every statement in the batch; the count it returns
                        // is stored but not used.
                        int i = cmd.ExecuteNonQuery();

                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("【SQLite：AddChatHour异常】" + ex.ToString());
            }

            finally
            {
                // After the lock is released, FlagData.UpdateFlags runs for "chathour" even if the
                // insert threw and was logged. Because DateTime.Parse sits outside the try, a
                // datamonth that does not parse throws out of this method.
                PublicClass.LockFlagExit();
            }

            //更新标志位
            FlagData.UpdateFlags(DateTime.Parse(datamonth), "chathour", flag);

            return bState;
        }
        #endregion
        #endregion

        #region >>> day <<<
        #region >>> 获取 <<<
        /// <summary>
        /// 分日访客数
        /// </summary>
        /// <param name="fromTime">开始日期时间</param>
        /// <param name="toTime">结束日期时间</param>
        public static List<ChatDate> GetChatDate(DateTime fromTime, DateTime toTime)
        {
            // As in GetChatHour, the list always exists, and on an error it holds the rows read
            // before the failure.
            List<ChatDate> dayList = new List<ChatDate>();

            try
            {
                //构造SQLite连接字符串
                string dbFileName = PublicClass.GetCacheFile();
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(dbFileName)))
                {
                    con.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        SQLiteParameter sqlpar = new SQLiteParameter("@d1", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar);
                        sqlpar.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter sqlpar2 = new SQLiteParameter("@d2", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(sqlpar2);
                        sqlpar2.Value = PublicClass.ToDateTime_Str(toTime);

                        // Groups chatday rows by daytime within the inclusive range and sums each
                        // counter, returning one entry per day in ascending order.
                        cmd.CommandText = @"select cc.daytime,sum(cc.vc) as vc,sum(cc.cc) as cc,sum(cc.gcc) as gcc, sum(cc.bcc) as bcc, sum(cc.ecc) as ecc, sum(cc.vnm) as vnm, sum(cc.snm) as snm,sum(cc.sna) as sna from chatday cc where daytime >= @d1 and daytime <= @d2 group by daytime order by daytime";

                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ChatDate cd = new ChatDate();
                                PublicClass.FillDayEntity(dr, ref cd);
                                dayList.Add(cd);
                            }
                        }

                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("【SQLite：GetChatDate异常】" + ex.ToString());
            }
            return dayList;
        }
        #endregion

        #region >>> 添加 <<<
        /// <summary>
        /// 添加chatday
        /// </summary>
        /// <param name="dayList">chatday记录集</param>
        /// <param name="datamonth">标志</param>
        /// <returns></returns>
        public static bool AddChatDate(List<ChatDate> dayList, string datamonth, DateTime flag, BackgroundWorker worker)
        {
            bool bState = false;

            //上锁掐进集合
            try
            {
                // Same lock as AddChatHour, so hour and day inserts that use it run one after
                // another.
                PublicClass.LockFlagEnter();

                //构造SQLite连接字符串
                string dbFileName = PublicClass.GetCacheFile();
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(dbFileName)))
                {
                    con.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        StringBuilder sb = new StringBuilder();

                        // Cancellation is checked per item before anything is executed, so a
                        // cancel inserts nothing and also skips the flag update for "chatday".
                        foreach (ChatDate ch in dayList)
                        {
                            if (worker.CancellationPending)
                            {
                                con.Close();
                                return false;
                            }

                            // Builds one insert per day row with every value quoted; daytime is
                            // formatted by ToDateTime_Str.
                            sb.Append(@"insert into chatday(daytime,vc,cc,gcc,bcc,ecc,vnm,snm,sna)
                                            values('" + PublicClass.ToDateTime_Str(ch.daytime) +
                                                "','" + ch.vc +
                                                "','" + ch.cc +
                                                "','" + ch.gcc +
                                                "','" + ch.bcc +
                                                "','" + ch.ecc +
                                                "','" + ch.vnm +
                                                "','" + ch.snm +
                                                "','" + ch.sna +
                                                "');");
                        }
                        sb.Append("");
                        cmd.CommandText = sb.ToString();

                        // Runs the whole batch in one call; if one statement fails, the exception
                        // is logged, and the flag update below still runs.
                        int i = cmd.ExecuteNonQuery();

                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("【SQLite：AddChatDate异常】" + ex.ToString());
            }
            finally
            {
                // Releases the lock on every exit path, including the cancel return inside the
                // loop.
                PublicClass.LockFlagExit();
            }

            //更新标志位
            FlagData.UpdateFlags(DateTime.Parse(datamonth), "chatday", flag);

            return bState;
        }
        #endregion
        #endregion

        #region >>> 公共区 <<<
        /// <summary>
        /// 上锁掐进
        /// </summary>
        private static void LockFlagEnter()
        {
            // Blocks until no other thread holds the monitor on o_SourceVisitors; each call must
            // be paired with LockFlagExit on the same thread.
            System.Threading.Monitor.Enter(o_SourceVisitors);
        }

        /// <summary>
        /// 解锁掐出
        /// </summary>
        private static void LockFlagExit()
        {
            // Monitor.Exit throws SynchronizationLockException if the current thread does not hold
            // the lock, so it must follow a matching LockFlagEnter.
            System.Threading.Monitor.Exit(o_SourceVisitors);
        }

        #region >>> 存储访问地理位置的key值 <<<
        /// <summary>
        /// 获取访问地有效值
        /// </summary>
        /// <param name="strResult">访问地</param>
        /// <returns>返回访问地有效值</returns>
        private static Dictionary<int, int> GetTurnEffecatValue(object strResult)
        {
            // Null or whitespace gives an empty dictionary. A non-string argument makes the cast
            // throw InvalidCastException.
            if (strResult == null || ((string)strResult).Trim().Length == 0)
            {
                return new Dictionary<int, int>();
            }

            // The two separators are single characters decoded from the bytes 8 and 27.
            // GetTurnEffectResult builds the same pair, so the two methods must stay in step.
            byte[] yte = { 8 };
            string strCompartMin = System.Text.Encoding.UTF8.GetString(yte);
            byte[] yte2 = { 27 };
            string strComparMax = System.Text.Encoding.UTF8.GetString(yte2);

            Dictionary<int, int> dic = new Dictionary<int, int>();
            // The byte-27 character separates entries, and the byte-8 character separates key from
            // value within an entry; empty pieces are dropped.
            string[] aurrTurn = ((string)strResult).Split(strComparMax.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string st in aurrTurn)
            {
                // Entries that do not split into exactly two parts are skipped.
                string[] yep = st.Split(strCompartMin.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (yep.Length != 2)
                {
                    continue;
                }
                int nKey = 0;
                int nValues = 0;

                // TryParse leaves 0 in its output when the text is not an integer.
                int.TryParse(yep[0], out nKey);
                int.TryParse(yep[1], out nValues);

                // Duplicate keys are summed: entries with key 1 and value 2, and key 1 and value
                // 3, give {1: 5}.
                if (dic.ContainsKey(nKey))
                {
                    dic[nKey] = dic[nKey] + nValues;
                }
                else
                {
                    dic.Add(nKey, nValues);
                }
            }
            return dic;
        }

        /// <summary>
        /// 转换译字典为string值
        /// </summary>
        /// <param name="dic">转字典</param>
        /// <returns>返回译文</returns>
        private static string GetTurnEffectResult(Dictionary<int, int> dic)
        {
            // An empty dictionary becomes an empty string, the same input that GetTurnEffecatValue
            // turns back into an empty dictionary.
            if (dic.Count == 0)
            {
                return "";
            }

            byte[] yte = { 8 };
            string strCompartMin = System.Text.Encoding.UTF8.GetString(yte);
            byte[] yte2 = { 27 };
            string strComparMax = System.Text.Encoding.UTF8.GetString(yte2);
            // Reverses GetTurnEffecatValue: each pair becomes key, byte-8 character, value, and
            // pairs are joined with the byte-27 character. Output order follows the dictionary's
            // enumeration order.
            string strXvseedMax = string.Join(strComparMax,
                dic.Select(t => t.Key.ToString() + strCompartMin + t.Value.ToString()).ToArray());
            return strXvseedMax;
        }
        #endregion
        #region >>> 获取搜索来源KEY值 <<<
        /// <summary>
        /// 获取来源ID 
        /// </summary>
        /// <param name="strSidKind">来源ID</param>
        /// <returns>返回来源ID</returns>
        private static List<int> GetSidKind(object strSidKind)
        {
            // Null or whitespace gives an empty list, and a non-string argument makes the cast
            // throw.
            if (strSidKind == null || ((string)strSidKind).Trim().Length == 0)
            {
                return new List<int>();
            }
            // Ids are separated by '|', and empty segments such as in "3||5" are dropped.
            string[] aurrSId = ((string)strSidKind).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> result = new List<int>();
            foreach (string sid in aurrSId)
            {
                int nSid = -1;
                int.TryParse(sid, out nSid);
                // Negative numbers are skipped.
                if (nSid < 0)
                {
                    continue;
                }
                // Duplicates are dropped while first-seen order is kept, so "3|5|3" gives [3, 5].
                if (!result.Contains(nSid))
                {
                    result.Add(nSid);
                }
            }
            return result;
        }
        #endregion
        #region >>> 获取跳转URL <<<
        /// <summary>
        /// 从url里面获取点击的源地址
        /// </summary>
        /// <param name="strRefer">url地址</param>
        /// <returns>返回点击地址</returns>
        private static string GetSourceURL(object strRefer)
        {
            int nIndex = 0;
            // An empty result stands for both a missing referrer and one that does not qualify.
            if (PublicClass.IsNull(strRefer))
            {
                return "";
            }
            // The value is HTML-decoded first, so entity-encoded characters are compared in
            // decoded form.
            string strURL = System.Web.HttpUtility.HtmlDecode(strRefer.ToString());
            // Only values starting with "data" (case-sensitive) are used; anything else returns an
            // empty string.
            bool isURL_Data = strURL.StartsWith("data");
            if (!isURL_Data)
            {
                return "";
            }
            //替换
            strURL = strURL.Replace("%26quot;", "").Replace("&quot;", "");
            // Quote markers in both forms were removed just above; the result is then cut before
            // the first "&next=", so "data=x&next=y" gives "data=x", and a value without that
            // marker is returned whole.
            nIndex = strURL.IndexOf("&next=");
            string sltr = "";
            if (nIndex != -1)
            {
                sltr = strURL.Substring(0, nIndex);
            }
            else
            {
                sltr = strURL;
            }
            return sltr;
        }
        #endregion
        #endregion

        #endregion        
    }
}
