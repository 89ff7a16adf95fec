/*
 * Builds per-operator customer-service statistics from local SQLite databases and returns them as
 * JSON arrays. StartSyncAllOperatorData walks a date range in segments and passes each segment to
 * SyncAllOperatorData, checking a BackgroundWorker for cancellation between segments.
 * GetAllOperatorJSON reads totals that SQL has already summed from the cache database, through
 * GetAllOperatorData. GetAdvancedQueryData reads raw rows from the history database in five-day
 * windows, applies optional glob filters, and sums the counts per operator in memory. Both JSON
 * paths format each operator with the same TextFormat template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using LRAnalysis.Code.ReportModel;
using System.Data.SQLite;
using System.ComponentModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /*
        * 同步日期段的到客户端库（客服登录客户端时调用）
        * dtStart：数据开始日期
        * dtEnd：数据结束日期
        * worker：后台进程对象
        */
        public void StartSyncAllOperatorData(DateTime dtStart,DateTime dtEnd, BackgroundWorker worker)
        {
            //循环查询同步
            List<DateTime> lstDate = Common.GetQueryDateSegment(dtStart, dtEnd);
            // Segments come from Common.GetQueryDateSegment. The worker is checked before each
            // segment, so a cancel stops the loop before the next segment, and segments already
            // synced stay synced.
            foreach (DateTime q in lstDate)
            {
                bool isCancel = !fCommon.CheckBgwRun(worker);
                if (isCancel) break;
                SyncAllOperatorData(q, worker);
            }
        }

        /*
        * 获取日期段报表数据
        * dtStart：数据开始日期
        * dtEnd：数据结束日期
        * 返回值：报表数据
        */
        private List<AllOperator> GetAllOperatorData(DateTime dtStart, DateTime dtEnd) 
        {
            // The list is created before the try, so a failed query still returns the rows read
            // before the error, or an empty list.
            List<AllOperator> lstReport = new List<AllOperator>();
            //查询sql语句
            StringBuilder sb=new StringBuilder();
            // Counts are summed per OPERATORNAME in SQL, so each operator appears once, sorted by
            // name. BETWEEN includes both the start and the end date.
            sb.Append("SELECT OPERATORNAME,SUM(ST.YXTALKCOUNT) YXTALKCOUNT,SUM(ST.TALKCOUNT) TALKCOUNT,SUM(ST.PCOUNT) PCOUNT,SUM(ST.HCOUNT) HCOUNT,SUM(ST.JCOUNT) JCOUNT  FROM CSSTATISTIC ST WHERE ST.CHATDATE BETWEEN @dtStart AND @dtEnd GROUP BY OPERATORNAME ORDER BY OPERATORNAME");

            SQLiteParameter[] pms ={
                new SQLiteParameter("@dtStart",System.Data.DbType.Date),
                  new SQLiteParameter("@dtEnd",System.Data.DbType.Date)
                                  };
            pms[0].Value = dtStart;
            pms[1].Value = dtEnd;
            try
            {
                // This reads the cache-file database, not the password-protected history database
                // that GetAdvancedQueryData uses.
                string cachefile = PublicClass.GetCacheFile();
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(cachefile)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sb.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in pms)
                        {
                            cmd.Parameters.Add(p);
                        }
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                AllOperator item = new AllOperator();
                                string operatorname = dr["OPERATORNAME"].ToString();
                                item.operatorname=operatorname;
                                int yxtalkcount,talkcount,pcount,hcount,jcount;
                                // TryParse leaves 0 when parsing fails. For example, a SUM that
                                // yields NULL reads back as "" and the count becomes 0.
                                int.TryParse(dr["YXTALKCOUNT"].ToString(),out yxtalkcount);
                                int.TryParse(dr["TALKCOUNT"].ToString(),out talkcount);
                                int.TryParse(dr["PCOUNT"].ToString(),out pcount);
                                int.TryParse(dr["HCOUNT"].ToString(),out hcount);
                                int.TryParse(dr["JCOUNT"].ToString(),out jcount);
                                item.yxtalkcount = yxtalkcount;
                                item.talkcount = talkcount;
                                item.pcount = pcount;
                                item.hcount = hcount;
                                item.jcount = jcount;

                                lstReport.Add(item);//加入报表实体对象
                            }
                            dr.Close();
                        }
                    }
                    conn.Close();
                }                
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and the caller still gets the list as far as
                // it was filled.
                MyDeBug.debug("队列查询客服统计表出错：" + ex.ToString());
            }
            return lstReport;//返回报表数据
        }
        /*
        * 获取日期段输出JSON格式报表数据
        * dtStart：数据开始日期
        * dtEnd：数据结束日期
        * 返回值：报表数据(JSON格式)
        */
        public string GetAllOperatorJSON(DateTime dtStart, DateTime dtEnd)
        {
            string strReturnList;
            List<AllOperator> objCSReport = GetAllOperatorData(dtStart, dtEnd);
            // Each item is formatted with a template that takes six arguments: the name, then the
            // five counts. An empty list gives "[]". The name goes in unchanged, whereas
            // GetAdvancedQueryData URL-encodes it.
            strReturnList = "[" + string.Join(",", objCSReport.Select(p => string.Format(fCommon.TextFormat("aol99uClmuqFnD5wHOG0Mccwf2A6cJ7yBpWFlVnO1khs="),
                   p.operatorname, p.yxtalkcount, p.talkcount, p.pcount, p.hcount, p.jcount
                   )).ToArray()) + "]";
            return strReturnList;
        }

        /*
        * 获取重复率高级查询日期段报表数据
        * dtStart：数据开始日期
        * dtEnd：数据结束日期
        * strRefer：查询来路条件
        * strAddress：查询地区条件
        * strLandPage：查询登陆页条件
        * worker：后台进程对象
        * 返回值：报表数据(JSON格式)
        */
        public string GetAdvancedQueryData(DateTime dtStart, DateTime dtEnd, string strRefer, string strAddress, string strLandPage, BackgroundWorker worker)
        {
            StringBuilder sbSql = new StringBuilder();//sql语句
            // Totals are keyed by each operator name split out of a row, so one key collects
            // counts from every matching row in every window.
            Dictionary<string, AllOperator> objTotal = new Dictionary<string, AllOperator>();//统计字典（key为客服工号）
            int i;//循环计数
            string strReturnList;//SQL查询的原始数据
            // An empty string turns a filter off. Length requires non-null arguments, and these
            // lines run before the try.
            bool isRefer = strRefer.Length > 0;//查询条件是否有来路
            bool isAddress = strAddress.Length > 0;//查询条件是否有地区
            bool isLandPage = strLandPage.Length > 0;//查询条件是否有登陆页
            sbSql.Append("SELECT OperatorName,POperatorName,YXTalkCount,TalkCount,PCount,HCount,JCount,OperatorCounts");
            sbSql.Append(",Pages,AddrProCit,Refer,RChatID " +
                " FROM ALLOPERATOR WHERE Date BETWEEN @dtStart AND @dtEnd");
            if (isRefer)
            {
                // Refer and Pages pass through escape_sqlite_str before the match. SQLite glob is
                // case-sensitive and uses * and ? as wildcards.
                sbSql.Append(" AND escape_sqlite_str(Refer) glob @refer");
            }
            if (isAddress)
            {
                sbSql.Append(" AND AddrProCit glob @address");
            }
            if (isLandPage)
            {
                sbSql.Append(" AND escape_sqlite_str(Pages) glob @landpage");
            }
            // The range is queried in windows of this many days rather than in one pass.
            int queryDayNum = 5;//每次查询的天数
            //分日期段循环查询
            try
            {
                System.Data.SQLite.SQLiteConnection conn;
                // The history database is opened with its password. It is a separate file from the
                // cache used by GetAllOperatorData.
                conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile,PublicClass.historyfilepwd));
                conn.Open();
                // The reads run inside a transaction that is rolled back at the end, so nothing
                // done on this connection is committed.
                System.Data.SQLite.SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction();
                bool isCancel = !fCommon.CheckBgwRun(worker);
                // A cancel before any work returns "", which callers can tell apart from "[]" (no
                // matching data).
                if (isCancel)//判断一下在调用该函数之前是不是已经停止了
                {
                    trans.Rollback();
                    conn.Close();
                    return "";
                }
                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.Transaction = trans;
                // A TextFormat-produced statement runs once inside the transaction before the
                // select. The same command object is then reused for every window.
                cmd.CommandText = fCommon.TextFormat("Y/7DvzdMp5hdz129nqLr4HLd4XKHpvgN7Yv6yekbzyQ=");
                cmd.ExecuteNonQuery();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sbSql.ToString();
                // Example: a start at day 0 and an end at day 12 gives windows [0,5], [5,10] and
                // [10,12]. When dtStart is not before dtEnd, no query runs and the result is "[]".
                for (DateTime dt = dtStart; dt < dtEnd; dt = dt.AddDays(queryDayNum))//循环日期
                {
                     // Parameters are cleared each window so that the previous window's parameters
                     // do not pile up on the reused command.
                     cmd.Parameters.Clear();
                    SQLiteParameter[] parameters = {
                                    new SQLiteParameter(fCommon.TextFormat("wBZ/+ugL+uv55q3ZYTKBAA=="), DbType.Date),
                                    new SQLiteParameter(fCommon.TextFormat("3wiBWAeCWau/VShsJo47JQ=="), DbType.Date),
                                    new SQLiteParameter(fCommon.TextFormat("FpkpHz2D6xOL8bVw0eDENg=="), DbType.String),                                
                                    new SQLiteParameter(fCommon.TextFormat("/RMsMcG+Bq27iMj9EUD+ww=="), DbType.String),
                                    new SQLiteParameter(fCommon.TextFormat("YORI8tUqlKxmhWNdpUQ23w=="), DbType.String)};
                    parameters[0].Value = dt;
                    // The upper bound is clamped so the last window never runs past dtEnd.
                    parameters[1].Value = (dt.AddDays(queryDayNum) < dtEnd) ? dt.AddDays(queryDayNum) : dtEnd;
                    // Each filter value is wrapped on both sides by the same TextFormat string
                    // before it is bound as the glob pattern.
                    parameters[2].Value = fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString() + strRefer+fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString();
                    parameters[3].Value = fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString() + strAddress + fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString();
                    parameters[4].Value = fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString() + strLandPage + fCommon.TextFormat("7uDJ4bo3FMCCvTOCJOQt").ToString();
                    foreach (SQLiteParameter p in parameters)
                    {
                        cmd.Parameters.Add(p);
                    }
                    SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader();
                    int cs;
                    int pcs;
                    int vs;
                    int yxtalkcount;
                    int jcount;
                    string[] strOperatorName;
                    while (reader.Read())//循环查询到的数据
                    {
                        // Cancellation is checked on every row, so a long window can be stopped
                        // partway through.
                        isCancel = !fCommon.CheckBgwRun(worker);

                        int.TryParse(reader[fCommon.TextFormat("teHR3pQo70HJR7WmaGihMQ==")].ToString(), out vs);
                        int.TryParse(reader[fCommon.TextFormat("fJwZph5VjrhrYM2KZ6V8iQ==")].ToString(), out cs);
                        int.TryParse(reader[fCommon.TextFormat("dveTpMRbZfFn2lLBC8LkWQ==")].ToString(), out pcs);
                        int.TryParse(reader[fCommon.TextFormat("UpCKIdi+OECqTyNUTDpnxw==")].ToString(), out yxtalkcount);
                        int.TryParse(reader["JCount"].ToString(), out jcount);
                        strReturnList = reader[fCommon.TextFormat("xyyp+6sRNgCIySHnXP4wow==")].ToString();
                        // The operator column holds '|'-separated names, and empty entries are
                        // dropped. For example, "A||B|" yields A and B.
                        strOperatorName = strReturnList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                        // The break comes after the row's values are read but before they are
                        // added, so that row contributes nothing.
                        if (isCancel) break;
                        // Every operator listed in a row receives that row's full counts. For
                        // example, a row "A|B" with a talk count of 3 adds 3 to both A and B, so
                        // the per-operator sums can exceed the row totals.
                        for (i = 0; i < strOperatorName.Length; i++)//循环当中的客服工号
                        {
                            string strOper = strOperatorName[i];
                            // The first sighting of an operator creates an entry holding the row's
                            // values. Later rows add to it.
                            if (!objTotal.ContainsKey(strOper))//如果统计字典中不包含
                            {
                                AllOperator objSrc = new AllOperator();
                                objSrc.yxtalkcount = yxtalkcount;
                                objSrc.talkcount = cs;
                                objSrc.pcount = pcs;
                                objSrc.hcount = vs;
                                objSrc.jcount = jcount;

                                objTotal.Add(strOper, objSrc);
                            }
                            else//如果统计字典中包含
                            {
                                AllOperator objSrc= objTotal[strOper];
                                objSrc.talkcount +=cs;
                                objSrc.pcount += pcs;
                                objSrc.hcount += vs;
                                objSrc.jcount += jcount;
                                objSrc.yxtalkcount += yxtalkcount;
                            }

                        }

                    }
                    // A cancel discards the partial totals, frees the reader and command, and
                    // returns "" instead of JSON.
                    if (isCancel)
                    {
                        try { reader.Close(); }
                        catch { }
                        try { cmd.Dispose(); }
                        catch { }
                        conn.Close();

                        strReturnList = ""; return strReturnList;
                    }
                    reader.Close();
                }
                cmd.Dispose();
                // The rollback ends the transaction that was opened only for reading.
                trans.Rollback();
                conn.Close();

            }
            catch (Exception ex)
            {
                // Any error is logged and returns "". The totals gathered so far are discarded.
                MyDeBug.debug(fCommon.TextFormat("xN10rzwHcuK8uhkmOHoZDJ730yAO1804eh/uGnwryaw=") + ex.ToString());
                strReturnList = ""; return strReturnList;
            }
            // Operators are sorted by key with the default string comparer. Keys are URL-encoded
            // and counts are passed as strings into the same template GetAllOperatorJSON uses.
            strReturnList = "[" + string.Join(",", objTotal.OrderBy((p) => p.Key).Select(p => string.Format(fCommon.TextFormat("aol99uClmuqFnD5wHOG0Mccwf2A6cJ7yBpWFlVnO1khs="),
                    PublicClass.UrlEncode(p.Key), p.Value.yxtalkcount.ToString(),
                    p.Value.talkcount.ToString(), p.Value.pcount.ToString(), p.Value.hcount.ToString(), p.Value.jcount.ToString()
                    )).ToArray()) + "]";
            return strReturnList;
        }
    }
}
