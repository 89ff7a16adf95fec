/*
 * Keeps a per-site SQLite file of IP range records (table tb_ips) plus one stored tick value
 * (table tb_ticks), and serves paged listings, single-record upserts, edits, state changes and
 * bulk imports from a text stream. Every public data method follows the same path: GetFile
 * resolves or creates the database file, then the static monitor around Sql_o is entered, a
 * connection and transaction are opened, the SQL runs, the transaction commits, and the finally
 * block releases the monitor. Exceptions are written through MyDeBug.debug and turned into an
 * empty, false or zero result instead of propagating. SaveData records the largest tick it
 * imported in tb_ticks, and GetMaxTicks reads that value back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace LRSystemConfig
{
    /// <summary>
    /// All members are static, so every caller in the process shares the one database file per site
    /// and the single lock object Sql_o.
    /// </summary>
    class Address
    {
        //获取指定条件的列表
        /// <summary>
        /// 获取指定条件的列表
        /// </summary>
        /// <param name="currPage">The curr page.</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="recordCount">The record count.</param>
        /// <param name="sql">The SQL condition.</param>
        /// <param name="order">The order.</param>
        /// <returns>JArray.</returns>
        public static JArray SearchData(int currPage, int pageSize, ref int recordCount, object sql, object order)
        {
            // Created before the file check so a missing database still yields an empty array, not
            // null; recordCount is then left as the caller passed it.
            JArray arr = new JArray();
            // GetFile(true) runs before the lock is taken and copies the empty template database
            // into place if the file does not exist yet.
            string conn_string = (string)(object)GetFile(true);
            if (conn_string != null)
            {
                try  //异常处理
                {
                    // Entering the monitor inside the try means the finally block always pairs it
                    // with LockFlagExit, even when opening or querying fails.
                    LockFlagEnter();  //锁定access资源,避免冲突
                    // SqliteHelper turns the file path into a connection string; each call opens
                    // its own connection and closes it on leaving the using block.
                    using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                    {
                        conn.Open();
                        // Both the page query and the count query run in this one transaction, so
                        // they see the same data.
                        using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                // The state=0 filter hides rows whose state DelRecord has set to
                                // any other value; the count query carries the same filter so
                                // recordCount matches the listing.
                                string sqlString = "SELECT * FROM tb_ips WHERE (1=1) AND (state=0) ";
                                string getcountString = "SELECT COUNT(id) FROM tb_ips WHERE (1=1)  AND (state=0) ";
                                if (!string.IsNullOrEmpty((string)sql))//如果有查询条件
                                {
                                    // The caller's condition is appended as raw SQL after AND and
                                    // applies equally to the list and the count.
                                    sqlString += " AND " + sql;//增加查询条件,列表显示
                                    getcountString += " AND " + sql;//增加查询条件,统计个数
                                }
                                if (!string.IsNullOrEmpty((string)order))//排序
                                {
                                    // The order text is appended with no separator, so it must
                                    // carry its own leading space and ORDER BY keyword.
                                    sqlString += order;//增加排序
                                }
                                if (currPage != 0 && pageSize != 0)//分页
                                {
                                    // The offset is (page - 1) * size; for currPage 3 and pageSize
                                    // 20 this appends " Limit 20 Offset 40". If either argument is
                                    // 0 no LIMIT is added and every matching row is returned.
                                    sqlString += string.Concat(new string[] { " Limit ", pageSize.ToString(), " Offset ", ((CheckData.Check_Int((object)currPage) - 1) * CheckData.Check_Int((object)pageSize)).ToString() });//增加分页
                                }
                                cmd.CommandText = sqlString;
                                // Columns are read by position, so the JSON keys below depend on
                                // tb_ips keeping this column order, with id first and oipfrom
                                // fourteenth.
                                using (SQLiteDataReader ds = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    while (ds.Read())
                                    {
                                        JObject o = new JObject();
                                        // A database NULL comes back as DBNull, whose ToString
                                        // gives an empty string, so every property ends up as a
                                        // string.
                                        o.Add("id", ds[0] == null ? "" : ds[0].ToString());
                                        o.Add("ip", ds[1] == null ? "" : ds[1].ToString());
                                        o.Add("ip2", ds[2] == null ? "" : ds[2].ToString());
                                        o.Add("ip3", ds[3] == null ? "" : ds[3].ToString());
                                        o.Add("ip4", ds[4] == null ? "" : ds[4].ToString());
                                        o.Add("ipfrom1", ds[5] == null ? "" : ds[5].ToString());
                                        o.Add("ipfrom2", ds[6] == null ? "" : ds[6].ToString());
                                        o.Add("tick", ds[7] == null ? "" : ds[7].ToString());
                                        o.Add("state", ds[8] == null ? "" : ds[8].ToString());
                                        o.Add("lng", ds[9] == null ? "" : ds[9].ToString());
                                        o.Add("oname", ds[10] == null ? "" : ds[10].ToString());
                                        o.Add("jtime", ds[11] == null ? "" : ds[11].ToString());
                                        o.Add("oip", ds[12] == null ? "" : ds[12].ToString());  //原来的 IP 记录
                                        o.Add("oipfrom", ds[13] == null ? "" : ds[13].ToString());  //原来的 IP 地区
                                        arr.Add(o);
                                    }
                                }
                                // The count query reuses the same command after the reader is
                                // disposed; it ignores paging and so gives the total number of
                                // matching rows.
                                cmd.CommandText = getcountString;
                                // recordCount is only assigned on success; after an exception the
                                // caller keeps its old value and gets any rows read before the
                                // failure.
                                recordCount = CheckData.Check_Int(cmd.ExecuteScalar());   //获取总列表条数
                            }
                            // Reaching Commit means both queries succeeded; an exception skips it
                            // and disposing the transaction rolls it back.
                            trans.Commit();
                        }
                    }
                }
                catch (Exception ex)      //异常处理
                {
                    // The exception is logged and swallowed, so callers cannot tell an error from
                    // an empty result except by the log.
                    MyDeBug.debug("SearchData:" + ex.ToString());
                }
                finally    //不管有没有出现异常,都要解除锁定
                {
                    LockFlagExit();
                }
            }
            // Returns the array in every case, possibly empty, never null.
            return arr;
        }
        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <param name="ms">The ms.</param>
        /// <returns>System.Boolean.</returns>
        public static bool SaveData(object ms)
        {
            // Returns false without touching the stream when the database file cannot be resolved
            // or created.
            string conn_string = (string)(object)GetFile(true);
            if (conn_string == null) return false;
            bool state = false;   //操作结果

            try  //异常处理
            {
                // The whole import runs under the lock and in one transaction, so a failure on any
                // line rolls back every row written from this stream.
                LockFlagEnter();  //锁定access资源,避免冲突
                using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                {
                    conn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // The fourteen parameters are created once and reused for every
                            // imported line; only their values change per row, and the UPDATE and
                            // INSERT texts below both bind all of them.
                            SQLiteParameter id1 = new SQLiteParameter("@id", System.Data.DbType.Int32);  //获取 id
                            cmd.Parameters.Add(id1);
                            SQLiteParameter ip1_1 = new SQLiteParameter("@ip1", System.Data.DbType.Int64);  //获取 ip1
                            cmd.Parameters.Add(ip1_1);
                            SQLiteParameter ip2_1 = new SQLiteParameter("@ip2", System.Data.DbType.Int64);  //获取 ip2
                            cmd.Parameters.Add(ip2_1);
                            SQLiteParameter ip3_1 = new SQLiteParameter("@ip3", System.Data.DbType.String);  //获取 ip3
                            cmd.Parameters.Add(ip3_1);
                            SQLiteParameter ip4_1 = new SQLiteParameter("@ip4", System.Data.DbType.String);  //获取 ip4
                            cmd.Parameters.Add(ip4_1);
                            SQLiteParameter ipfrom1_1 = new SQLiteParameter("@ipfrom1", System.Data.DbType.String);  //获取 ipfrom1
                            cmd.Parameters.Add(ipfrom1_1);
                            SQLiteParameter ipfrom2_1 = new SQLiteParameter("@ipfrom2", System.Data.DbType.String);  //获取 ipfrom2
                            cmd.Parameters.Add(ipfrom2_1);
                            SQLiteParameter tick1 = new SQLiteParameter("@tick", System.Data.DbType.Int64);  //获取 tick
                            cmd.Parameters.Add(tick1);
                            SQLiteParameter state1 = new SQLiteParameter("@state", System.Data.DbType.Int32);  //获取 state
                            cmd.Parameters.Add(state1);
                            SQLiteParameter lng1 = new SQLiteParameter("@lng", System.Data.DbType.String);  //获取 lng
                            cmd.Parameters.Add(lng1);
                            SQLiteParameter oname1 = new SQLiteParameter("@oname", System.Data.DbType.String);  //获取 oname
                            cmd.Parameters.Add(oname1);
                            SQLiteParameter jtime1 = new SQLiteParameter("@jtime", System.Data.DbType.DateTime);  //获取 jtime
                            cmd.Parameters.Add(jtime1);
                            SQLiteParameter oip1 = new SQLiteParameter("@oip", System.Data.DbType.String);  //获取 上一次的ip记录
                            cmd.Parameters.Add(oip1);
                            SQLiteParameter opifrom1 = new SQLiteParameter("@oipfrom", System.Data.DbType.String);  //获取 上一次的ip记录的归属地
                            cmd.Parameters.Add(opifrom1);

                            //查出已存在的ip记录 id 号, 并存入ArrayList
                            System.Collections.ArrayList ids = new System.Collections.ArrayList();
                            // Loads the id of every existing row, of any state, so each imported
                            // line can be sent to UPDATE or INSERT without a per-line lookup.
                            cmd.CommandText = "SELECT * FROM tb_ips";
                            using (SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    ids.Add(CheckData.Check_Int(reader["id"]));
                                }
                            }
                            //上传数据中最新的 tick 值
                            long rticks = 0;
                            string sqlstring = string.Empty;
                            // A second command on the same connection writes tb_ticks, so the
                            // per-line command text in cmd is not disturbed.
                            using (SQLiteCommand tcmd = new SQLiteCommand(conn))
                            {
                                SQLiteParameter rticks1 = new SQLiteParameter("@rticks", System.Data.DbType.Int64);  //获取 rticks
                                tcmd.Parameters.Add(rticks1);

                                //读取数据
                                using (System.IO.StreamReader sr = new System.IO.StreamReader((System.IO.Stream)ms,
                                            System.Text.Encoding.UTF8))
                                {
                                    // Each line is split on single space characters; the text
                                    // fields are URL-encoded, so they can contain no raw spaces.
                                    char[] separator = { (char)32 };
                                    bool isnext = true;
                                    while (isnext)
                                    {
                                        // ReadLine returns null at end of stream, which is the
                                        // only exit from this loop; blank or short lines are
                                        // skipped rather than ending it.
                                        object line = sr.ReadLine();
                                        string con = (string)line;
                                        if (con != null)
                                        {
                                            //清空上一行的参数值
                                            opifrom1.Value = oip1.Value = jtime1.Value = oname1.Value = lng1.Value = state1.Value = tick1.Value = null;
                                            ipfrom2_1.Value = ipfrom1_1.Value = ip4_1.Value = ip3_1.Value = ip2_1.Value = ip1_1.Value = id1.Value = null;
                                            // Expected field order: id, numeric start IP, numeric
                                            // end IP, URL-encoded start and end origin, tick,
                                            // state and lng, optionally followed by oname, jtime
                                            // as DateTime ticks, oip and oipfrom.
                                            string[] ss = con.Split(separator);
                                            // Lines with fewer than seven fields are ignored
                                            // without any error or log entry.
                                            if (ss.Length >= 7)
                                            {
                                                int id = CheckData.Check_Int(ss[0]);
                                                long ips1 = CheckData.Check_UInt((object)ss[1]);
                                                long ips2 = CheckData.Check_UInt((object)ss[2]);
                                                // The dotted text forms stored in ip3 and ip4 are
                                                // derived from the numeric fields, so the two column
                                                // pairs always come from the same values.
                                                string ip3 = CheckData.IntToIp(ips1);
                                                string ip4 = CheckData.IntToIp(ips2);
                                                // The text fields are URL-decoded before storage, so
                                                // the database holds plain text.
                                                string ipfrom1 = System.Web.HttpUtility.UrlDecode(ss[3]);
                                                string ipfrom2 = System.Web.HttpUtility.UrlDecode(ss[4]);
                                                // The tick field goes into the tick column unchanged
                                                // and also feeds the running maximum below.
                                                long ticks = CheckData.Check_Long((object)ss[5]);  //获取 ticks
                                                int jstate = CheckData.Check_Int((object)ss[6]);  //获取 状态
                                                string lng = System.Web.HttpUtility.UrlDecode(ss[7]);   //系统名称

                                                id1.Value = id;
                                                ip1_1.Value = ips1;
                                                ip2_1.Value = ips2;
                                                ip3_1.Value = ip3;
                                                ip4_1.Value = ip4;
                                                ipfrom1_1.Value = ipfrom1;
                                                ipfrom2_1.Value = ipfrom2;
                                                tick1.Value = ticks;
                                                state1.Value = jstate;
                                                lng1.Value = lng;
                                                // The old-record group is taken only when the line
                                                // has more than ten fields; otherwise oname, jtime,
                                                // oip and oipfrom stay NULL for this row.
                                                if (ss.Length > 10)  //带有上一次的记录
                                                {
                                                    string oname = System.Web.HttpUtility.UrlDecode(ss[8]);  //存放上一次系统名称
                                                    // jtime is rebuilt from a tick count with the
                                                    // DateTime(long) constructor, which counts
                                                    // 100-nanosecond intervals from 0001-01-01.
                                                    DateTime jt = new DateTime(CheckData.Check_Long((object)ss[9]));
                                                    string oip = System.Web.HttpUtility.UrlDecode(ss[10]);  //存放上一次的ip记录
                                                    string oipfrom = System.Web.HttpUtility.UrlDecode(ss[11]);  //存放上一次的ip记录的归属地
                                                    oname1.Value = oname;
                                                    jtime1.Value = jt;
                                                    oip1.Value = oip;
                                                    opifrom1.Value = oipfrom;
                                                }
                                                // Tracks the largest tick over all accepted lines;
                                                // for lines with ticks 100, 300 and 200 rticks ends
                                                // at 300.
                                                if (ticks > rticks)
                                                {
                                                    rticks = ticks;
                                                }

                                                // Ids inserted earlier in this same import are not
                                                // added to ids, so this check sees only rows that
                                                // existed before the import began.
                                                if (ids.IndexOf((object)id) > -1)  //如果ip已被收录
                                                {
                                                    sqlstring = "UPDATE tb_ips SET ip1=@ip1,ip2=@ip2,ip3=@ip3,ip4=@ip4,ipfrom1=@ipfrom1,ipfrom2=@ipfrom2,tick=@tick,state=@state,lng=@lng,oname=@oname,jtime=@jtime,oip=@oip,oipfrom=@oipfrom WHERE id=@id";
                                                }
                                                else  //不存在,新增记录
                                                {
                                                    sqlstring = "INSERT INTO tb_ips(id,ip1,ip2,ip3,ip4,ipfrom1,ipfrom2,tick,state,lng,oname,jtime,oip,oipfrom) VALUES(@id,@ip1,@ip2,@ip3,@ip4,@ipfrom1,@ipfrom2,@tick,@state,@lng,@oname,@jtime,@oip,@oipfrom)";
                                                }
                                                // Only the SQL text changes per line; the bound
                                                // parameters already hold this line's values.
                                                cmd.CommandText = sqlstring;
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                        else isnext = false;
                                    }
                                }
                                // When no accepted line had a positive tick, the stored value in
                                // tb_ticks is left as it was.
                                if (rticks > 0)  //有上传的 ticks
                                {
                                    // The table is emptied and given a single row, so it always
                                    // holds only the latest import's maximum, which GetMaxTicks
                                    // reads.
                                    tcmd.CommandText = "DELETE FROM tb_ticks ";
                                    tcmd.ExecuteNonQuery();
                                    tcmd.CommandText = "INSERT INTO tb_ticks(rticks) VALUES(@rticks)";
                                    rticks1.Value = rticks;
                                    tcmd.ExecuteNonQuery();  //更新 ticks 标记
                                }
                            }
                            // Set only after every line and the tick update succeeded; if Commit
                            // then throws, the catch block resets it to false.
                            state = true;
                        }
                        // Committing here makes the row upserts and the tb_ticks update visible
                        // together.
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)      //异常处理
            {
                // Any failure, including a bad stream or a SQL error, yields false with the
                // transaction rolled back by its dispose.
                state = false;
                MyDeBug.debug("SaveData:" + ex.ToString());
            }
            finally    //不管有没有出现异常,都要解除锁定
            {
                LockFlagExit();
            }
            // True means the whole stream was processed and committed, even if some short lines
            // were skipped.
            return state;
        }
        //添加记录
        /// <summary>
        /// Adds the record.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="ip3">The start ip.</param>
        /// <param name="ip4">The end ip.</param>
        /// <param name="ipfrom1">The ipfrom1.</param>
        /// <param name="ipfrom2">The ipfrom2.</param>
        /// <param name="tick">The tick.</param>
        /// <param name="lng">The lng.</param>
        /// <param name="oname">The oname.</param>
        /// <returns>System.Boolean.</returns>
        public static bool AddRecord(int id, object ip3, object ip4, object ipfrom1,
            object ipfrom2, long tick, object lng, object oname)
        {
            // Returns false without opening a connection when the database file cannot be resolved
            // or created.
            string conn_string = (string)(object)GetFile(true);  //获得数据库文件
            if (conn_string == null) return false;
            bool res = false;

            try  //异常处理
            {
                // Lock and transaction keep the existence check and the write below together, so
                // the choice between UPDATE and INSERT stays valid for this call.
                LockFlagEnter();  //锁定access资源,避免冲突
                using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                {
                    conn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            //根据参数构建参数
                            SQLiteParameter id1 = new SQLiteParameter("@id", System.Data.DbType.Int32);
                            cmd.Parameters.Add(id1);
                            SQLiteParameter ip1 = new SQLiteParameter("@ip1", System.Data.DbType.Int64);
                            cmd.Parameters.Add(ip1);
                            SQLiteParameter ip2 = new SQLiteParameter("@ip2", System.Data.DbType.Int64);
                            cmd.Parameters.Add(ip2);
                            SQLiteParameter ip3_1 = new SQLiteParameter("@ip3", System.Data.DbType.String);
                            cmd.Parameters.Add(ip3_1);
                            SQLiteParameter ip4_1 = new SQLiteParameter("@ip4", System.Data.DbType.String);
                            cmd.Parameters.Add(ip4_1);
                            SQLiteParameter ipfrom1_1 = new SQLiteParameter("@ipfrom1", System.Data.DbType.String);
                            cmd.Parameters.Add(ipfrom1_1);
                            SQLiteParameter ipfrom2_1 = new SQLiteParameter("@ipfrom2", System.Data.DbType.String);
                            cmd.Parameters.Add(ipfrom2_1);
                            SQLiteParameter tick1 = new SQLiteParameter("@tick", System.Data.DbType.Int64);
                            cmd.Parameters.Add(tick1);
                            SQLiteParameter state1 = new SQLiteParameter("@state", System.Data.DbType.Int32);
                            cmd.Parameters.Add(state1);
                            SQLiteParameter lng1 = new SQLiteParameter("@lng", System.Data.DbType.String);
                            cmd.Parameters.Add(lng1);
                            SQLiteParameter oname1 = new SQLiteParameter("@oname", System.Data.DbType.String);
                            cmd.Parameters.Add(oname1);
                            SQLiteParameter jtime1 = new SQLiteParameter("@jtime", System.Data.DbType.DateTime);
                            cmd.Parameters.Add(jtime1);
                            string sqlstring;

                            id1.Value = id;
                            // New or updated rows are always written as active, so they appear in
                            // SearchData again even if DelRecord had set another state.
                            state1.Value = 0;   //状态(0:未停用, 1:已停用)
                            // Only @id is bound at this point; the other parameters are filled
                            // after the statement is chosen and are ignored by this COUNT query.
                            cmd.CommandText = "SELECT COUNT(*) FROM tb_ips WHERE id=@id";
                            int re = CheckData.Check_Int(cmd.ExecuteScalar());
                            //检查记录是否存在
                            if (re > 0)
                            {
                                #region 修改记录
                                // oip and oipfrom are not in this statement, so an update keeps
                                // whatever old-record values the row already had.
                                sqlstring = "UPDATE tb_ips SET ip1=@ip1,ip2=@ip2,ip3=@ip3,ip4=@ip4,ipfrom1=@ipfrom1,ipfrom2=@ipfrom2,tick=@tick,state=@state,lng=@lng,oname=@oname,jtime=@jtime WHERE id=@id";
                                #endregion
                            }
                            else
                            {
                                #region 添加新记录
                                // The insert leaves oip and oipfrom out, so new rows get the
                                // table's default for those columns.
                                sqlstring = "INSERT INTO tb_ips(id,ip1,ip2,ip3,ip4,ipfrom1,ipfrom2,tick,state,lng,oname,jtime) VALUES(@id,@ip1,@ip2,@ip3,@ip4,@ipfrom1,@ipfrom2,@tick,@state,@lng,@oname,@jtime)";
                                #endregion
                            }
                            cmd.CommandText = sqlstring;
                            // The numeric columns are computed from the text addresses, so callers
                            // pass only the dotted form and both representations are stored.
                            ip1.Value = CheckData.IpToInt((object)ip3);
                            ip2.Value = CheckData.IpToInt((object)ip4);
                            ip3_1.Value = ip3;
                            ip4_1.Value = ip4;
                            ipfrom1_1.Value = ipfrom1;
                            ipfrom2_1.Value = ipfrom2;
                            tick1.Value = tick;
                            lng1.Value = lng;
                            oname1.Value = oname;
                            // jtime is derived from the same tick count as the tick column, read
                            // with the DateTime(long) constructor.
                            jtime1.Value = new DateTime(tick);
                            cmd.ExecuteNonQuery();
                            // Set before Commit; a commit failure is caught and turns this back to
                            // false.
                            res = true;
                        }
                        // Disposing without this commit, as happens when anything above throws,
                        // rolls back the write.
                        trans.Commit();  //提交事务
                    }
                }
            }
            catch (Exception ex)      //异常处理
            {
                res = false;
                MyDeBug.debug("AddRecord:" + ex.ToString());
            }
            finally    //不管有没有出现异常,都要解除锁定
            {
                LockFlagExit();
            }
            return res;
        }
        /// <summary>
        /// Edits the record.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="ip3">The start ip.</param>
        /// <param name="ip4">The end ip.</param>
        /// <param name="ipfrom1">The ipfrom1.</param>
        /// <param name="ipfrom2">The ipfrom2.</param>
        /// <param name="tick">The tick.</param>
        /// <param name="state">The state.</param>
        /// <param name="lng">The lng.</param>
        /// <param name="oname">The oname.</param>
        /// <returns>System.Boolean.</returns>
        public static bool EditRecord(int id, object ip3, object ip4, object ipfrom1,
            object ipfrom2, long tick, int state, object lng, object oname)
        {
            // Returns false when the database file cannot be resolved or created.
            string conn_string = (string)(object)GetFile(true);  //获得数据库文件
            if (conn_string == null) return false;
            bool res = false;
            try  //异常处理
            {
                LockFlagEnter();  //锁定access资源,避免冲突
                using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                {
                    conn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            //根据参数构建参数
                            SQLiteParameter id1 = new SQLiteParameter("@id", System.Data.DbType.Int32);
                            cmd.Parameters.Add(id1);
                            SQLiteParameter ip1 = new SQLiteParameter("@ip1", System.Data.DbType.Int64);
                            cmd.Parameters.Add(ip1);
                            SQLiteParameter ip2 = new SQLiteParameter("@ip2", System.Data.DbType.Int64);
                            cmd.Parameters.Add(ip2);
                            SQLiteParameter ip3_1 = new SQLiteParameter("@ip3", System.Data.DbType.String);
                            cmd.Parameters.Add(ip3_1);
                            SQLiteParameter ip4_1 = new SQLiteParameter("@ip4", System.Data.DbType.String);
                            cmd.Parameters.Add(ip4_1);
                            SQLiteParameter ipfrom1_1 = new SQLiteParameter("@ipfrom1", System.Data.DbType.String);
                            cmd.Parameters.Add(ipfrom1_1);
                            SQLiteParameter ipfrom2_1 = new SQLiteParameter("@ipfrom2", System.Data.DbType.String);
                            cmd.Parameters.Add(ipfrom2_1);
                            SQLiteParameter tick1 = new SQLiteParameter("@tick", System.Data.DbType.Int64);
                            cmd.Parameters.Add(tick1);
                            SQLiteParameter state1 = new SQLiteParameter("@state", System.Data.DbType.Int32);
                            cmd.Parameters.Add(state1);
                            SQLiteParameter lng1 = new SQLiteParameter("@lng", System.Data.DbType.String);
                            cmd.Parameters.Add(lng1);
                            SQLiteParameter oname1 = new SQLiteParameter("@oname", System.Data.DbType.String);
                            cmd.Parameters.Add(oname1);
                            SQLiteParameter jtime1 = new SQLiteParameter("@jtime", System.Data.DbType.DateTime);
                            cmd.Parameters.Add(jtime1);

                            //修改记录
                            string sqlstring = "UPDATE tb_ips SET ip1=@ip1,ip2=@ip2,ip3=@ip3,ip4=@ip4,ipfrom1=@ipfrom1,ipfrom2=@ipfrom2,tick=@tick,state=@state,lng=@lng,oname=@oname,jtime=@jtime WHERE id=@id";
                            // The UPDATE changes nothing when no row has this id, and the method
                            // still returns true.
                            id1.Value = id;
                            ip1.Value = CheckData.IpToInt((object)ip3);
                            ip2.Value = CheckData.IpToInt((object)ip4);
                            ip3_1.Value = ip3;
                            ip4_1.Value = ip4;
                            ipfrom1_1.Value = ipfrom1;
                            ipfrom2_1.Value = ipfrom2;
                            tick1.Value = tick;
                            state1.Value = 0;   //状态(0:未停用, 1:已停用)
                            lng1.Value = lng;
                            oname1.Value = oname;
                            // As in AddRecord, jtime is computed from tick with the DateTime(long)
                            // constructor.
                            jtime1.Value = new DateTime(tick);
                            cmd.CommandText = sqlstring;
                            cmd.ExecuteNonQuery();
                            // Reports that the statement ran, not that a row was matched.
                            res = true;
                        }
                        trans.Commit();  //提交事务
                    }
                }
            }
            catch (Exception ex)      //异常处理
            {
                res = false;
                MyDeBug.debug("EditRecord:" + ex.ToString());
            }
            finally    //不管有没有出现异常,都要解除锁定
            {
                LockFlagExit();
            }
            return res;
        }
        /// <summary>
        /// Dels the record.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="state">The state.</param>
        /// <param name="tick">The tick.</param>
        /// <returns>System.Boolean.</returns>
        public static bool DelRecord(int id, int state, long tick)
        {
            // Returns false when the database file cannot be resolved or created.
            string conn_string = (string)(object)GetFile(true);  //获得数据库文件
            if (conn_string == null) return false;
            bool res = false;
            try  //异常处理
            {
                LockFlagEnter();  //锁定access资源,避免冲突
                using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                {
                    conn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            //构建参数
                            SQLiteParameter id1 = new SQLiteParameter("@id", System.Data.DbType.Int32);
                            cmd.Parameters.Add(id1);
                            SQLiteParameter state1 = new SQLiteParameter("@state", System.Data.DbType.Int32);
                            cmd.Parameters.Add(state1);
                            SQLiteParameter tick1 = new SQLiteParameter("@tick", System.Data.DbType.Int64);
                            cmd.Parameters.Add(tick1);

                            //修改记录
                            string sqlstring = "UPDATE tb_ips SET tick=@tick,state=@state WHERE id=@id";
                            // The row is kept and only its tick and state change; any state other
                            // than 0 removes it from SearchData results and counts.
                            tick1.Value = tick;
                            state1.Value = state;
                            id1.Value = id;
                            cmd.CommandText = sqlstring;
                            cmd.ExecuteNonQuery();
                            // As in EditRecord, true is reported even when no row matches the id.
                            res = true;
                        }
                        trans.Commit();  //提交事务
                    }
                }
            }
            catch (Exception ex)      //异常处理
            {
                res = false;
                MyDeBug.debug("DelRecord:" + ex.ToString());
            }
            finally    //不管有没有出现异常,都要解除锁定
            {
                LockFlagExit();
            }
            return res;
        }

        #region 数据库处理方法

        /// <summary>
        /// 获取数据库文件
        /// </summary>
        /// <param name="createfile">如果不存在是否创建数据库文件</param>
        /// <returns>System.String.</returns>
        private static string GetFile(bool createfile)
        {
            // dexists, fexists and setfile only hold intermediate checks; the method's result is
            // the path string or null.
            bool fexists, dexists, setfile;
            try  //异常处理
            {
                // Base directory is LR_Data under the user's Personal folder; it is created on
                // first use.
                string filedir = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\LR_Data\\";  //数据库目录
                if (!System.IO.Directory.Exists(filedir))
                {
                    System.IO.Directory.CreateDirectory(filedir);
                }
                // Each site gets its own subfolder, so records of different SITEID values never
                // share a file.
                filedir += (PeldaRio.SITEID + "\\");
                dexists = System.IO.Directory.Exists(filedir);  //判断目录是否存在
                if (!dexists)  //目录不存在
                {
                    System.IO.Directory.CreateDirectory(filedir);
                }
                // filedir now holds the full path of the database file, which is what the method
                // returns.
                filedir += "ipdata3.config";
                fexists = System.IO.File.Exists(filedir);  //判断文件是否存在
                // Every method in this class passes true, so a missing file is always created by
                // copying the empty template database from the install path.
                if (!fexists && createfile)  //文件不存在,需要创建
                {
                    System.IO.File.Copy(PeldaRio.LRPATH + "\\data\\SyvoNo\\ipdata.config", filedir);  //复制一份过来,空数据库
                }
                else
                {
                    // Reached either when the file exists or when creation was not requested; with
                    // createfile false and no file, null is returned.
                    if (!System.IO.File.Exists(filedir))  //文件不存在
                    {
                        return null;
                    }
                    // Only an existing file has its attributes checked; if they are anything other
                    // than exactly Normal, they are reset so the file can be written.
                    setfile = File.GetAttributes(filedir) == FileAttributes.Normal;
                    if (!setfile)
                    {
                        File.SetAttributes(filedir, FileAttributes.Normal);  //设置文件属性,可读可写
                    }
                }
                // Returns the path even right after copying; the attribute reset is then skipped
                // for the new copy.
                return filedir;
            }
            catch (Exception ex)      //异常处理
            {
                MyDeBug.debug("GetFile:" + ex.ToString());
                // Any IO or permission error makes the callers return their empty, false or zero
                // result.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Locks the flag enter.
        /// </summary>
        public static void LockFlagEnter()
        {
            // Blocks until no other thread holds Sql_o; every call must be matched by LockFlagExit
            // on the same thread, which the callers ensure with finally blocks.
            System.Threading.Monitor.Enter(Sql_o);
        }
        /// <summary>
        /// Locks the flag exit.
        /// </summary>
        public static void LockFlagExit()
        {
            // Monitor.Exit requires the calling thread to own the lock, so this must only follow a
            // matching LockFlagEnter.
            System.Threading.Monitor.Exit(Sql_o);
        }
        /// <summary>
        /// One static lock for all operations, so database access through this class is serialised
        /// across threads in the process; Monitor allows the same thread to enter again.
        /// </summary>
        private static object Sql_o = new object();  //多线程锁定操作

        /// <summary>
        /// Gets the maximum ticks.
        /// </summary>
        /// <returns>System.Int64.</returns>
        public static long GetMaxTicks()
        {
            // Returns 0 both when the file cannot be resolved and on any query error, so callers
            // see the same value as for no stored tick.
            string conn_string = (string)(object)GetFile(true);
            if (conn_string == null)
            {
                return 0L;
            }
            try  //异常处理
            {
                LockFlagEnter();  //锁定access资源,避免冲突
                // A plain read with no transaction, still under the shared lock so it does not
                // overlap a SaveData import.
                using (SQLiteConnection conn = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString((string)conn_string)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // tb_ticks normally holds the single row written by SaveData, so MAX
                        // returns that stored maximum.
                        cmd.CommandText = "SELECT MAX(rticks) FROM tb_ticks";
                        // Returning from inside the using blocks still disposes the command and
                        // connection and then runs the finally block.
                        return CheckData.Check_Long(cmd.ExecuteScalar());  //返回取得的最新 ticks 值
                    }
                }
            }
            catch (Exception ex)      //异常处理
            {
                MyDeBug.debug("GetMaxTicks:" + ex.ToString());
                // Errors are logged and reported as 0, the same as an empty or missing database.
                return 0L;
            }
            finally    //不管有没有出现异常,都要解除锁定
            {
                // Runs after either return above, so the lock is released on every path once it
                // has been entered.
                LockFlagExit();
            }
        }
    }
}
