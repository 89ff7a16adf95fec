/*
 * Builds keyword statistics for reports from the SQLite visit-history database. The sync entry
 * point turns a date range into a day list and calls SyncKeywordData once per day, honouring
 * BackgroundWorker cancellation between days. The advanced query runs one grouped SQL statement
 * over consecutive windows of up to five days and folds the rows into a per-keyword dictionary
 * before serialising them to JSON. The static helpers pack and unpack counter maps and id lists
 * stored as delimited strings, wrap Monitor locking on a shared object, and reduce area names to a
 * few report categories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using LRAnalysis.Code.ReportModel;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    public partial class KeywordData
    {
        /// <summary>
        /// 去掉[search_keyword]="指定关键词"条件查询关键词
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public string GetKeywordJSON(DateTime dtStart, DateTime dtEnd)
        {
            // The keywords are serialised in the order GetKeywordData returns them; for keywords a
            // and b the result is var keylist=["a","b"]; which is a JavaScript assignment
            // statement.
            List<Keyword> lst = GetKeywordData(dtStart, dtEnd);
            string strResult = "[]", strSet = "";
            //从搜索引擎对象中获取关键词
            strResult = Newtonsoft.Json.JsonConvert.SerializeObject(lst.Select(p => p.searchkeyword).ToArray());
            strSet = $"var keylist={strResult};";
            return strSet;
        }
        /// <summary>
        /// 更新缓存关键词
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        public void StartSyncKeywordData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Lists each day from dtStart on, one day apart, and always includes dtStart itself,
            // even when dtStart is after dtEnd.
            List<DateTime> lst = new Func<DateTime, DateTime, List<DateTime> >((d1,d2) => {
                List<DateTime> lstdt = new List<DateTime>();
                DateTime dt = d1;
                while(true)
                {
                    lstdt.Add(dt);
                    // Round-tripping through ToShortDateString drops the time of day, so the loop
                    // stops on the day whose date equals d2, or once dt reaches d2; for 1st 00:00
                    // to 3rd 00:00 the list is 1st, 2nd, 3rd.
                    if (Convert.ToDateTime(dt.ToShortDateString()) == d2 || dt>=d2) break;
                    dt=dt.AddDays(1);
                }
                return lstdt;
            })(dtStart,dtEnd);
            foreach(DateTime dt in lst)
            {
                // Cancellation is checked only between days, so a day that has already started
                // syncing runs to completion.
                if (worker.CancellationPending)
                {
                    break;
                }
                else SyncKeywordData(dt, worker);
            }
        }
        /// <summary>
        /// 查询高级检索信息
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public string GetAdvancedQueryData(DateTime dtStart, DateTime dtEnd, string strRefer, string strAddress, string strLandPage,BackgroundWorker worker)
        {
            string strResult = "";
            // Each optional filter is added to the SQL only when its argument is non-empty.
            bool bolWhereRefer = strRefer.Length > 0;
            bool bolWhereAddress = strAddress.Length > 0;
            bool bolWhereLandPage = strLandPage.Length > 0;
            string strKeyName = "";
            // Width of each query window in days; the range is read in slices of this size rather
            // than in one pass.
            int count = 5;

            // Values that pass CheckStringForAccess are URL-decoded before the emptiness test
            // below; other values are tested unchanged.
            Func<string, string> funcCheckValue = new Func<string, string>((strParameterValue) => { return PublicClass.CheckStringForAccess(strParameterValue) ? PublicClass.UrlDecode(strParameterValue) : strParameterValue; });
            // Keyed by keyword alone, so rows for the same keyword from different search engines
            // and different windows are summed into one entry.
            Dictionary<string, Keyword> Lst_Keyword = new Dictionary<string, Keyword>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select strftime('%Y-%m-%d',[visit_time]) as dt,[search_engine],[search_keyword],count(*) as count," +
                "sum(case when  instr([search_word],'追问')>0 then 1 else 0 end) as asktimes," +//统计追问次数
                "sum(case when instr([search_word],'追问')>0 and instr([customer_sid],'loc2172nname')>0 then 1 else 0 end) as ltimes," +//请求相关度
                "sum(case when instr([is_business],'是')>0 then 1 else 0 end) as bcount," +//企业访问数
                "count(distinct customer_sid) as c," +//统计继续追问的人数
                "sum(case when instr(search_word,'再问')>0 and instr(search_word,'内容')>0 then 1 else 0 end) as ccount," +//统计再问次数内容
                "sum(case when instr(search_word,'再问')>0 and instr(search_url,'reference.aspx')>0 then 1 else 0 end) as rcount," +//统计看回复全文数
                "sum(case when instr(search_word,'再问')>0 and instr(search_url,'reference.aspx')=0 then 1 else 0 end) as oqc," +//统计点击其他问题数
                $"sum(case when instr(search_word,'内容')>0 then 1 else 0 end) as sccount" +//统计追问次数内容
                " from t_visit_detail where " +
                "  [visit_time] >= date(@dt_begin) and [visit_time] < date(@dt_end) and  length(trim(ifnull([search_keyword],'')))>0 ");
            if (bolWhereRefer) sbSql.Append(" and [search_refer]=@search_refer");
            if (bolWhereAddress) sbSql.Append(" and [url_domain]=@url_domain and [url_source]=@url_source ");
            if (bolWhereLandPage) sbSql.Append(" and [search_url]=@search_url");
            sbSql.Append(" group by [search_engine],[search_keyword] order by [search_engine],[search_keyword] ");
            try
            {
                using (SQLiteConnection connhis = new SQLiteConnection(PublicClass.GetHistoryConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connhis.Open();
                    // The query runs inside a transaction that is committed after the last window,
                    // or straight away if cancellation is already pending.
                    SQLiteTransaction querytransactionhis = (SQLiteTransaction)(connhis.BeginTransaction());

                    if (worker.CancellationPending)
                    {
                        querytransactionhis.Commit();
                        connhis.Close();
                        return "";
                    }
                    using (SQLiteCommand cmdqueryhis = new SQLiteCommand(connhis))
                    {
                        cmdqueryhis.Transaction = querytransactionhis;
                        // The cache size is raised on this connection before the grouped query
                        // runs.
                        cmdqueryhis.CommandText = "PRAGMA cache_size=300000;";
                        cmdqueryhis.ExecuteNonQuery();
                        cmdqueryhis.CommandType = CommandType.Text;
                        cmdqueryhis.CommandText = sbSql.ToString();
                        // Windows are half-open, [dt, dt+5) clipped to dtEnd; for the 1st to the
                        // 12th they are 1st to 6th, 6th to 11th and 11th to 12th.
                        for (DateTime dt = dtStart; dt < dtEnd; dt = dt.AddDays(count))
                        {
                            // Parameters are cleared and rebuilt for each window because the same
                            // command object is reused.
                            cmdqueryhis.Parameters.Clear();
                            SQLiteParameter[] pms = new SQLiteParameter[5] { new SQLiteParameter("@dt_begin", DbType.Date),
                                new SQLiteParameter("@dt_end",DbType.Date) ,
                                new SQLiteParameter("@search_refer",DbType.String) ,
                                new SQLiteParameter("@url_domain",DbType.String) ,
                                new SQLiteParameter("@search_url",DbType.String) };
                            pms[0].Value = dt;
                            pms[1].Value = (dt.AddDays(count) < dtEnd) ? dt.AddDays(count) : dtEnd;
                            // The filter values are wrapped in '|' before binding, so the columns
                            // are matched against that wrapped form.
                            pms[2].Value = "|" + strRefer + "|";
                            pms[3].Value = "|" + strAddress + "|";
                            pms[4].Value = "|" + strLandPage + "|";

                            foreach (SQLiteParameter pm in pms) cmdqueryhis.Parameters.Add(pm);
                            using (SQLiteDataReader rdhis = (SQLiteDataReader)(cmdqueryhis.ExecuteReader()))
                            {
                                while (rdhis.Read())
                                {
                                    // Cancellation during reading closes the reader and connection
                                    // and returns an empty string, discarding any partial totals.
                                    if (worker.CancellationPending)
                                    {
                                        rdhis.Close();
                                        connhis.Close();
                                        return "";
                                    }
                                    strKeyName = rdhis["search_keyword"].ToString();
                                    // Rows whose keyword is empty after the check are skipped, but
                                    // the key stored below is the raw column text, not the decoded
                                    // one.
                                    if (funcCheckValue(strKeyName).Length == 0) continue;
                                    int hits = 0, hitsnotrepeat = 0, talks = 0, jcount = 0, ltime = 0;

                                    // TryParse leaves a counter at 0 when the column is null or
                                    // not an integer.
                                    int.TryParse(rdhis["count"].ToString(), out hits);
                                    int.TryParse(rdhis["ltimes"].ToString(), out ltime);
                                    int.TryParse(rdhis["asktimes"].ToString(), out talks);
                                    // This is a distinct-visitor count per engine and window, so
                                    // summing it across windows can count the same visitor more
                                    // than once.
                                    int.TryParse(rdhis["c"].ToString(), out hitsnotrepeat);//询问用户数
                                    int.TryParse(rdhis["sccount"].ToString(), out jcount);
                                    if (Lst_Keyword.ContainsKey(strKeyName))
                                    {
                                        Keyword keyword = Lst_Keyword[strKeyName];
                                        // The SQL column names and Keyword fields differ: ltimes
                                        // goes to talkcount, asktimes to hcount, c to pcount and
                                        // sccount to jcount.
                                        keyword.searchcount += hits;
                                        keyword.talkcount += ltime;
                                        keyword.hcount += talks;
                                        keyword.pcount += hitsnotrepeat;
                                        keyword.jcount += jcount;//再问次数
                                    }
                                    else
                                    {
                                        Keyword keyword = new Keyword();
                                        keyword.searchcount = hits;
                                        keyword.talkcount = ltime;//查询相关度次数，2017-*-*修改为以相关度的查询为准。
                                        keyword.hcount = talks;//追问次数
                                        keyword.pcount = hitsnotrepeat;//咨询人
                                        keyword.jcount = jcount;//再问次数
                                        Lst_Keyword.Add(strKeyName, keyword);
                                    }
                                }
                            }
                        }
                    }
                    querytransactionhis.Commit();
                    connhis.Close();
                }
            }
            catch (Exception ex)
            {
                // Any database failure is traced and turned into an empty string, the same value
                // returned on cancellation.
                System.Diagnostics.Trace.WriteLine("查询高级检索信息失败：" + ex.ToString());
                return "";
            }
            // Produces a JSON array of strings sorted by search count, highest first, each holding
            // the URL-encoded keyword followed by searchcount, talkcount, pcount, hcount and
            // jcount, separated by the literal text &quot;,&quot;.
            strResult = Newtonsoft.Json.JsonConvert.SerializeObject(Lst_Keyword.OrderByDescending(p => p.Value.searchcount).Select(p => string.Format("{0}&quot;,&quot;{1}&quot;,&quot;{2}&quot;,&quot;{3}&quot;,&quot;{4}&quot;,&quot;{5}",
                PublicClass.UrlEncode(p.Key), p.Value.searchcount, p.Value.talkcount, p.Value.pcount, p.Value.hcount, p.Value.jcount)).ToArray());
            return strResult;
        }

        /// <summary>
        /// 锁定访问量
        /// </summary>
        static void LockFlagEnter()
        {
            // Blocks until the calling thread holds the monitor on the shared object; each call
            // must be matched by LockFlagExit on the same thread.
            System.Threading.Monitor.Enter(o_SourceVisitors);
        }

        /// <summary>
        /// 解锁访问量
        /// </summary>
        static void LockFlagExit()
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the lock.
            System.Threading.Monitor.Exit(o_SourceVisitors);
        }

        /// <summary>
        /// 获取追问次数统计
        /// </summary>
        /// <param name="strResult"></param>
        /// <returns></returns>
        static Dictionary<int, int> GetTurnEffecatValue(object strResult)
        {
            // A null, empty or whitespace-only value gives an empty map; a non-null value that is
            // not a string throws InvalidCastException.
            if (strResult == null || ((string)strResult).Trim().Length == 0) return new Dictionary<int, int>();
            // Two single-character separators are built from one byte each: partLevel divides
            // entries and partMin divides a key from its value.
            byte[] byInvalid = new byte[] { 8 };
            string partMin = System.Text.Encoding.UTF8.GetString(byInvalid);
            byInvalid = new byte[] { 27 };
            string partLevel = System.Text.Encoding.UTF8.GetString(byInvalid);
            Dictionary<int, int> dicResult = new Dictionary<int, int>();
            string[] strValueLevels = ((string)strResult).Split(partLevel.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string strLevel in strValueLevels)
            {
                // Entries that do not split into exactly two parts are ignored; unparsable numbers
                // become 0.
                string[] strValueLevel = strLevel.Split(partMin.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (strValueLevel.Length != 2) continue;
                int key = 0;
                int value = 0;
                int.TryParse(strValueLevel[0], out key);
                int.TryParse(strValueLevel[1], out value);
                // Duplicate keys are summed; with L for partLevel and M for partMin, the text
                // 3M5L3M2L4M1 gives {3:7, 4:1}.
                if (dicResult.ContainsKey(key)) dicResult[key] += value;
                else dicResult.Add(key, value);
            }
            return dicResult;
        }

        /// <summary>
        /// 组织行为有效定义
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        static string GetTurnEffectResult(Dictionary<int, int> dic)
        {
            if (dic.Count == 0) return "";
            byte[] byInvalid = new byte[] { 8 };
            string partMin = System.Text.Encoding.UTF8.GetString(byInvalid);
            byInvalid = new byte[] { 27 };
            string partLevel = System.Text.Encoding.UTF8.GetString(byInvalid);
            // The inverse of GetTurnEffecatValue, using the same two separators, so {3:7, 4:1}
            // becomes 3M7L4M1; an empty map gives an empty string.
            string strResult = string.Join(partLevel, dic.Select(p => string.Format("{0}{1}{2}", p.Key, partMin, p.Value)));
            return strResult;

        }
        /// <summary>
        /// 统计栏目名称
        /// </summary>
        /// <param name="strSidKind"></param>
        /// <returns></returns>
        static List<int> GetSidKind(object strSidKind)
        {
            if (strSidKind == null || ((string)strSidKind).Trim().Length == 0) return new List<int>();
            // Ids are separated by '|', and empty segments from leading, trailing or doubled bars
            // are dropped.
            string[] strSids = ((string)strSidKind).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> lstSidKinds = new List<int>();

            //统计栏目
            foreach (string str in strSids)
            {
                int sidKindvalueG = -1;
                // TryParse sets the value to 0 on failure, so a token that is not a number is kept
                // as 0 and only negative numbers are skipped by the next line.
                int.TryParse(str, out sidKindvalueG);
                if (sidKindvalueG < 0) continue;
                // Duplicates are removed and first-seen order is kept; "|3|x|3|-2|" gives [3, 0].
                if (!lstSidKinds.Contains(sidKindvalueG)) lstSidKinds.Add(sidKindvalueG);
            }
            return lstSidKinds;
        }
        static string CheckAreaName(object strArea)
        {
            string strResult;
            #region 处理地区
            // IndexOf > 0 requires each marker to appear after the first character, so a string
            // that begins with a marker does not match it.
            bool isProviceC = ((string)strArea).IndexOf("(") > 0;
            bool isCity = ((string)strArea).IndexOf("市") > 0;
            bool isCounty = ((string)strArea).IndexOf("区县") > 0;
            bool isGlobal = ((string)strArea).IndexOf("(国外") > 0;
            bool isPService = ((string)strArea).IndexOf("(省直") > 0;
            bool isTown = ((string)strArea).IndexOf("(乡镇") > 0;
            // The checks are tried in order and the first hit wins; a '(' anywhere after the first
            // character returns "/" before any later test runs, and a name matching nothing is
            // returned unchanged.
            if (isProviceC) strResult = "/";
            else if (isCity) strResult = @"东莞市";
            else if (isCounty) strResult = "区县";
            else if (isGlobal) strResult = "国外";
            else if (isTown) strResult = "省直乡镇";
            else if (isPService) strResult = "省属";
            else strResult = (string)strArea;
            #endregion
            return strResult;
        }
    }

}
