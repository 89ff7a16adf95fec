/*
 * Backs the leave-message pages: every public method takes a JSON string, works against a local
 * SQLite file or a remote HTTP endpoint, and returns a JSON string with a "success" flag and an
 * "error" field, logging any exception instead of throwing. Queries read the client database file
 * (clientsDbFileName) with parameterized, paged SQL. Sync walks a list of months: GetMaxTick finds
 * the newest stored "ticks" for each month, an encrypted request is posted with that tick, and the
 * returned array goes to SaveMessgeDaTa, which writes it into the tb_clients.config database. The
 * single and batch status updates post to the server and then call SynMessageRecordData so local
 * rows pick up the change. Two small methods read and write SystemPara.IfFristJoinMessagePage.
 */
using TalleRel.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace TalleRel.Dal
{
    /// <summary>
    /// 留言记录数据接口
    /// </summary>
    class DaoMessageRecordData
    {
        /// <summary>
        /// 获取留言记录
        /// </summary>
        /// <returns></returns>
        public static string GetMessageRecordData(object para)
        {
            // One JObject per matching row is collected here; it stays empty on failure, so
            // callers still get a "list" key.
            JArray arry = new JArray();
            string datastr = "";
            // Despite its name, this holds the total number of matching rows and is returned as
            // "total". The page count is computed into page and returned as "totalpage".
            int totalpages = 0;
            int page = 0;
            // Set to true only after both queries and the commit have run; any exception leaves it
            // false.
            bool bl = false;
            JObject job = new JObject();
            try
            {
                totalpages = 0;

                ///填充参数信息
                LockHistoryClass.LockFlagEnter();
                //【2019.02.09版本新增代码开始】

                JObject m_para = JObject.Parse((string)para);                                                                       //预转换参数
                // All seven keys must be present. A missing key gives null, and the ToString call
                // then throws into the outer catch, so the result reports success false.
                string strstarttime = m_para["starttime"].ToString();                                                                       //开始时间
                string strendtime = m_para["endtime"].ToString();
                string strcurpage = m_para["curpage"].ToString();
                string strpagesize = m_para["pagesize"].ToString();
                // Holds "0" to "3" to choose one of four status/remark filters; an empty string or
                // any other value applies no status filter.
                string strmessagestatus = m_para["messagestatus"].ToString();
                // Holds a free-text keyword that is matched against name, phone or content.
                string strmessageinpmesexplain = m_para["messageinpmesexplain"].ToString();
                string strmessageremark = m_para["messageRemark"].ToString();

                // Receives only the optional filter clauses, repeated from m_strsql, so the count
                // query can reuse them without the ORDER BY/LIMIT tail.
                StringBuilder strsql = new StringBuilder();

                #region 本次查询数据来自于客户端同步时备份的文件

                //此处读取客户端备份文件
                string strFilePath = PublicClass.GetTordeLioDataPath(Common.SystemPara.Siteid + "\\TinyProgram", PublicClass.clientsDbFileName);

                MyDebug.debug("本次查询留言数据文件存放：" + strFilePath);

                //1、与数据库建立连接
                using (var mycon = new SQLiteConnection("data source=" + strFilePath))
                {
                    mycon.Open();                                           //打开数据库链接
                    // Only reads run inside this transaction; committing it later simply ends it.
                    using (var mytran = mycon.BeginTransaction())           //开始事务
                    {
                        using (var mycom = new SQLiteCommand(mycon))        //执行Command
                        {

                            StringBuilder m_strsql = new StringBuilder();

                            m_strsql.Append(" select *");
                            m_strsql.Append(" from tb_messages ");
                            // Both bounds are strict, so a row whose addtime equals starttime or
                            // endtime exactly is not returned.
                            m_strsql.Append(" where @starttime<addtime AND @endtime>addtime");

                            // DateTime.Parse uses the current culture; an unparseable time throws
                            // and ends up in the outer catch.
                            var parasStarttime = new SQLiteParameter("@starttime", System.DateTime.Parse(strstarttime));
                            var parasEndtime = new SQLiteParameter("@endtime", System.DateTime.Parse(strendtime));
                            // Converts the 1-based page number to a row offset. For example,
                            // curpage 3 with pagesize 20 gives (3-1)*20 = 40 rows skipped.
                            var parasSkipCount = new SQLiteParameter("@skipCount", (int.Parse(strcurpage) - 1) * int.Parse(strpagesize));
                            var parasPageSize = new SQLiteParameter("@pageSize", Convert.ToInt32(strpagesize));

                            mycom.Parameters.Add(parasStarttime);
                            mycom.Parameters.Add(parasEndtime);
                            mycom.Parameters.Add(parasSkipCount);
                            mycom.Parameters.Add(parasPageSize);

                            // Each status filter pairs a status value with whether a remark
                            // exists: "0" is status 1 with remarks, "1" is status 1 without, "2"
                            // is status 0 with remarks, and "3" is status 0 without.
                            if (strmessagestatus.Length != 0)
                            {
                                if (strmessagestatus == "0")//已阅留言
                                {
                                    m_strsql.Append(" AND status=1");
                                    // An empty string and the literal '[]' both count as "no
                                    // remark" here and in every branch below.
                                    m_strsql.Append(" AND (remarks!='' and remarks!='[]')");

                                    strsql.Append(" AND status=1");
                                    strsql.Append(" AND (remarks!='' and remarks!='[]')");
                                }
                                else if (strmessagestatus == "1")//未阅留言
                                {
                                    m_strsql.Append(" AND status=1");
                                    m_strsql.Append(" AND (remarks='' or remarks='[]')");

                                    strsql.Append(" AND status=1");
                                    strsql.Append(" AND (remarks='' or remarks='[]')");
                                }
                                else if (strmessagestatus == "2")//已回留言
                                {
                                    m_strsql.Append(" AND status=0");
                                    m_strsql.Append(" AND (remarks!='' and remarks!='[]')");

                                    strsql.Append(" AND status=0");
                                    strsql.Append(" AND (remarks!='' and remarks!='[]')");
                                }
                                else if (strmessagestatus == "3")//未回留言
                                {
                                    m_strsql.Append(" AND status=0");
                                    m_strsql.Append(" AND (remarks='' or remarks='[]')");

                                    strsql.Append(" AND status=0");
                                    strsql.Append(" AND (remarks='' or remarks='[]')");
                                }
                            }

                            // The keyword is wrapped in % so it matches anywhere in the field. For
                            // example, "138" becomes "%138%" and matches any phone number
                            // containing it.
                            if (strmessageinpmesexplain.Length != 0)
                            {
                                m_strsql.Append(" AND (name like @messageinpmesexplain");
                                m_strsql.Append(" or phone like @messageinpmesexplain");
                                m_strsql.Append(" or content like @messageinpmesexplain)");

                                strsql.Append(" AND (name like @messageinpmesexplain");
                                strsql.Append(" or phone like @messageinpmesexplain");
                                strsql.Append(" or content like @messageinpmesexplain)");
                                var parasmessageinpmesexplain = new SQLiteParameter("@messageinpmesexplain", "%" + strmessageinpmesexplain + "%");
                                mycom.Parameters.Add(parasmessageinpmesexplain);
                            }

                            // Matches the keyword anywhere inside the raw stored remarks text,
                            // including its JSON syntax.
                            if (strmessageremark.Length > 0)
                            {
                                m_strsql.Append(" AND remarks like @messageRemark");
                                strsql.Append(" AND remarks like @messageRemark");
                                var parasmessageremark = new SQLiteParameter("@messageRemark", "%" + strmessageremark + "%");
                                mycom.Parameters.Add(parasmessageremark);
                            }

                            // Sorts newest first before the page window is applied, so page 1
                            // always holds the latest messages in the time range.
                            m_strsql.Append(" ORDER BY addtime desc limit @pageSize offset @skipCount ");

                            mycom.CommandText = m_strsql.ToString();
                            MyDebug.debug("获取本地留言查询sql" + m_strsql.ToString());

                            using (SQLiteDataReader sr = mycom.ExecuteReader())
                            {
                                while (sr.Read())
                                {
                                    JObject job_ = new JObject();
                                    job_.Add("id", sr["id"].ToString());
                                    job_.Add("title", sr["title"].ToString());
                                    job_.Add("name", sr["name"].ToString());
                                    job_.Add("content", sr["content"].ToString());
                                    job_.Add("phone", sr["phone"].ToString());
                                    job_.Add("addtime", sr["addtime"].ToString());
                                    job_.Add("status", sr["status"].ToString());

                                    // Remarks are stored as a JSON array of objects that each have
                                    // a "remark" key. A length over 2 excludes both '' and '[]'.
                                    if (sr["remarks"].ToString().Length > 2)
                                    {
                                        try
                                        {
                                            if (sr["remarks"].ToString() != "")
                                            {
                                                JArray ja = JArray.Parse(sr["remarks"].ToString());
                                                // Only the last entry is exposed. For example,
                                                // [{"remark":"a"},{"remark":"b"}] yields remarks "b"
                                                // with ifexitdata "1".
                                                JObject jo = (JObject)JToken.Parse(ja[ja.Count - 1].ToString());
                                                job_.Add("remarks", jo["remark"].ToString());
                                                job_.Add("ifexitdata", "1");
                                            }

                                        }
                                        catch (Exception)
                                        {
                                            // Reached when the text is not a JSON array or its
                                            // last element has no "remark" key. The raw text is
                                            // returned as-is, with ifexitdata "0".
                                            job_.Add("remarks", sr["remarks"].ToString());
                                            job_.Add("ifexitdata", "0");
                                        }
                                    }
                                    else
                                    {
                                        // When there is no usable remark, the keys are still added
                                        // so every list item has the same shape.
                                        job_.Add("remarks", "");
                                        job_.Add("ifexitdata", "0");
                                    }

                                    arry.Add(job_);
                                }
                            }

                            //查询数量，重新生成查询语句，此处避免修改原始语句
                            mycom.CommandText = "select count(*) as count from tb_messages where @starttime<addtime AND @endtime>addtime" + strsql.ToString();
                            var parasStarttime1 = new SQLiteParameter("@starttime", System.DateTime.Parse(strstarttime));
                            var parasEndtime1 = new SQLiteParameter("@endtime", System.DateTime.Parse(strendtime));
                            var parasmessageinpmesexplain1 = new SQLiteParameter("@messageinpmesexplain", "%" + strmessageinpmesexplain + "%");
                            var parasmessageremark1 = new SQLiteParameter("@messageRemark", "%" + strmessageremark + "%");

                            MyDebug.debug("查询完成，准备查询数量sql" + mycom.CommandText);

                            mycom.Parameters.Add(parasStarttime1);
                            mycom.Parameters.Add(parasEndtime1);
                            mycom.Parameters.Add(parasmessageinpmesexplain1);
                            mycom.Parameters.Add(parasmessageremark1);
                            using (SQLiteDataReader sr = mycom.ExecuteReader())
                            {
                                while (sr.Read())
                                {
                                    // The query returns a single row whose count column is the
                                    // total number of matching rows.
                                    totalpages = int.Parse(sr["count"].ToString());
                                }
                            }


                            //获取分页总数
                            page = totalpages / int.Parse(strpagesize);
                            // Rounds the page count up. For example, 45 rows with pagesize 20 give
                            // 45/20 = 2, and the remainder 5 adds one page for 3. A pagesize of 0
                            // throws here and leaves success false.
                            if (totalpages % int.Parse(strpagesize) > 0)
                                page += 1;

                            // The commit happens after both readers are disposed, and only then is
                            // bl set.
                            mytran.Commit();//提交事务
                             bl = true;
                            MyDebug.debug("数量查询完成");
                        }
                    }
                    mycon.Close();//关闭链接

                }

                #endregion

                //【2019.02.09版本新增代码结束】
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取本地留言数据失败：" + ex.Message + " ex：" + ex.StackTrace);
            }


            // The reply keeps the same shape on failure. "error" stays empty in this method;
            // failures show only through success false and the log.
            job.Add("success", bl);
            job.Add("error", datastr);
            job.Add("list", arry);
            job.Add("total", totalpages);
            job.Add("totalpage", page);
            return job.ToString();
        }

        /// <summary>
        /// 同步留言记录
        ///                  备注: 按月份从服务器同步留言数据到本地数据库tb_messages
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string SynMessageRecordData(object para)
        {
            JObject job = new JObject();
            bool bl_success = false;
            string errstr = "";
            try
            {
                long newtick = 0;
                // The same file under the site's TinyProgram folder is what SaveMessgeDaTa writes
                // to, so GetMaxTick sees rows saved by earlier syncs.
                string path = PublicClass.GetTordeLioDataPath(Common.SystemPara.Siteid + "\\TinyProgram", "tb_clients.config");
                // Cleared only when a month's save fails; a non-zero server resultcode does not
                // clear it.
                bool blnext = true;

                //【2019.02.09版本新增代码开始】
                //同步请求参数
                string para_ = (string)DateTimeDispose.ComputationMonthTime(para);
                // ComputationMonthTime turns para into a comma-separated month list ending in one
                // extra character; an empty result means no months to sync.
                bool yearmonth = para_.Length > 0;

                //必须有同步按月份限制
                if (yearmonth)
                {
                    // Drops the trailing character, then splits the list into months, each in
                    // yyyy-MM form.
                    string[] str_yearmonth = para_.Substring(0, para_.Length - 1).Split(',');
                    for (int i = 0; i < str_yearmonth.Length; i++)
                    {
                        string tablename = "tb_messages";       //表名
                        // An empty result, from no stored rows or from an error, becomes tick 0,
                        // so the server is asked for the month from its start.
                        string maxtick = GetMaxTick(str_yearmonth[i], tablename, path);
                        newtick = maxtick == "" ? 0 : long.Parse(maxtick);

                        JObject jo = new JObject();
                        // The hyphen is removed for the server, so a yyyy-MM month is sent as
                        // yyyyMM.
                        jo.Add("yearmonth", str_yearmonth[i].Replace("-", ""));
                        jo.Add("ticks", newtick);
                        // Each request asks for at most 200 records, and only one request is made
                        // per month on each call.
                        jo.Add("limit", 200);

                        ///返回服务器地址
                        var ipstr = "http://leavingmsg.example/";
                        int apptype = 5;
                        string url = string.Format("{0}api/postmsgapi.ashx?apptype={1}&appid={2}&act=synchistory", ipstr, apptype, Common.SystemPara.Siteid);
                        // The key is apptype, a fixed string and the site id concatenated; both
                        // update methods below build it the same way.
                        string key = apptype + "" + "APP_KEY_PLACEHOLDER" + "" + Common.SystemPara.Siteid;
                        // Compact JSON is encrypted with TorvoNo.EnString and then posted with a
                        // 30-second timeout.
                        string jsonStr = Common.TorvoNo.EnString(jo.ToString(Formatting.None), key, false);
                        string strresult = Common.HttpUtil.SendHttpPost(url, jsonStr, 30000);
                        // A response that is not JSON throws here, which skips every remaining
                        // month and leaves success false.
                        JObject jobject = JObject.Parse(strresult);

                        if (jobject["resultcode"].ToString() == "0")
                        {
                            // "data" holds the array of message records. bl_success is overwritten
                            // on each month, and the final value is settled after the loop.
                            bl_success = SaveMessgeDaTa(jobject["data"].ToString());
                            if (!bl_success)
                            {
                                blnext = false;
                                errstr = errstr + "同步数据失败：月份为" + str_yearmonth[i].Replace("-", "") + ",";
                                MyDebug.debug("SynMessageRecordData 同步数据失败：月份为" + str_yearmonth[i].Replace("-", ""));
                            }
                        }
                        else
                        {
                            // The error code is only logged, so the overall result can still
                            // report success.
                            MyDebug.debug("SynMessageRecordData 商务通返回错误" + jobject["resultcode"].ToString());
                        }
                    }

                    // Success means no month's save failed, even if some months got a server
                    // error.
                    if (blnext)
                    {
                        bl_success = true;
                    }
                }
                else
                {
                    // This message is returned when ComputationMonthTime yields no months.
                    errstr = "获取月份信息异常";
                }

                // Clears the red-dot flag whenever the try block gets this far, whether or not
                // every month was saved.
                Common.SystemPara.BisIfShowHongDian = false;

                //【2019.02.09版本新增代码结束】
            }
            catch (Exception ex)
            {
                MyDebug.debug("synmessagerecorddata error:" + ex.Message);
            }


            job.Add("success", bl_success);
            job.Add("error", errstr);
            string result = job.ToString();
            return result;
        }


        /// <summary>
        /// 更新留言记录
        ///                 
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string UpdateMessageRecord(object para)
        {
            JObject job = new JObject();
            JObject jo = new JObject();
            bool bl = false;
            string info = "";
            string client = "";
            try
            {
                JObject job_ = new JObject();
                // para must carry id, status, remark and yearmonth; synstarttime and synendtime
                // are needed only for the resync after a successful update.
                JObject m_para = JObject.Parse((string)para);

                client = Common.SystemPara.Siteid;

                job_.Add("id", m_para["id"].ToString());
                job_.Add("status", m_para["status"].ToString());
                // The user who changed the status is always sent as the fixed value "000".
                job_.Add("statuschangeuser", "000");
                // The input key "remark" is sent under the server's key "remarks".
                job_.Add("remarks", m_para["remark"].ToString());
                job_.Add("yearmonth", m_para["yearmonth"].ToString());
                ////返回服务器地址
               var ipstr = "http://leavingmsg.example/";
                int apptype = 5;
                string strAppId = client;

                string url = string.Format("{0}api/postmsgapi.ashx?apptype={1}&appid={2}&act=updatestatus", ipstr, apptype, strAppId);

                string key = apptype + "" + "APP_KEY_PLACEHOLDER" + "" + strAppId;

                string jsonStr = Common.TorvoNo.EnString(job_.ToString(Formatting.None), key, false);

                string strresult = Common.HttpUtil.SendHttpPost(url, jsonStr, 30000);

                // An empty response is treated as a timeout. The thrown message only reaches the
                // log, not the returned JSON.
                if (strresult.Length == 0)
                {
                    throw new Exception("操作超时，请检查网络后重试！");
                }
                jo = JObject.Parse(strresult);
                // On success the local copy is refreshed for the given range; a failure there is
                // logged and does not change the returned result.
                if (jo["resultcode"].ToString() == "0")
                {

                    try
                    {
                        JObject jo1 = new JObject();
                        jo1.Add("synstarttime", m_para["synstarttime"].ToString());
                        jo1.Add("synendtime", m_para["synendtime"].ToString());

                        // The sync's returned JSON is ignored, and its argument goes through
                        // ComputationMonthTime inside SynMessageRecordData.
                        SynMessageRecordData(jo1.ToString());

                    }
                    catch (Exception ex)
                    {
                        MyDebug.debug("留言部分(同步数据)异常：", ex);
                    }

                    bl = true;
                }
                else
                {
                    info = jo["data"].ToString();
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("UpdateMessageRecord error:" + ex.Message);
            }


            job.Add("success", bl);
            // Reports the server's resultcode as "error". If no response was parsed, jo is still
            // empty and Convert.ToString(null) gives "".
            job.Add("error", Convert.ToString(jo["resultcode"]));
            return job.ToString();
        }


        /// <summary>
        /// 获取最大的taks
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private static string GetMaxTick(string time,string tableName, string filepath)
        {
            // The lock is released in the finally block, on both the return path and the exception
            // path.
            LockHistoryClass.LockFlagEnter(); //进入多线程锁
            try
            {
                var sqldata = SQLiteDataHelper.GetSqlServer(@"data source=" + filepath);
                //获取Ticks
                DateTime m_time = System.Convert.ToDateTime(time+"-01 23:59:59");
                // Selects MAX(ticks) in a window from day 1 at 00:00:00 (exclusive) to the month's
                // last day at 23:59:59. The last day comes from day 1 plus one month minus one
                // day; for a 30-day month that gives day 30.
                return sqldata.GetQuery(tableName, "MAX(ticks)", @"datetime(addtime) >datetime('" + time + @"-01" +
                 " 00:00:00".ToString() + @"')and datetime(addtime) <= datetime('" + m_time.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd")+ " 23:59:59')").ToString();
            }
            catch (Exception ex)
            {
                MyDebug.debug("按月份去最大tick异常", ex);
                // Any failure returns "", which SynMessageRecordData treats as tick 0.
                return "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();//退出多线程锁
            }
        }

        /// <summary>
        /// 保存留言信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static bool SaveMessgeDaTa(object para)
        {
            // Starts true, so an empty array or an exception also returns true; only an Insert
            // that reports 0 rows returns false.
            bool blQuerySuccess = true;
            try
            {
                JArray ja = JArray.Parse((string)para);
                // An empty array writes nothing.
                if (ja.Count != 0)
                {
                    string tablename = "tb_messages";       //表名
                    string path = PublicClass.GetTordeLioDataPath(Common.SystemPara.Siteid + "\\TinyProgram", "tb_clients.config");
                    var sqldata = SQLiteDataHelper.GetSqlServer(@"data source=" + path);
                    LockHistoryClass.LockFlagEnter(); //进入多线程锁
                    StringBuilder valueStr = new StringBuilder();
                    StringBuilder IDStr = new StringBuilder();
                    // Builds a parenthesized list of quoted ids, such as ('a','b'), which is
                    // passed to Insert together with the "id" column name.
                    IDStr.Append("(");
                    for (int i = 0; i < ja.Count; i++)
                    {
                        JObject jo = JObject.Parse(ja[i].ToString());
                        // Doubles single quotes in every string property so each value fits inside
                        // the quoted literals below. ToList takes a snapshot before the values are
                        // replaced.
                        foreach (JProperty prop in jo.Properties().ToList())
                        {
                            if (prop.Value.Type == JTokenType.String)
                                prop.Value = prop.Value.ToString().Replace("'", "''");
                        }
                        // Appends one quoted tuple of 26 fields in a fixed column order. Every
                        // listed key must exist, because a missing one throws and aborts the whole
                        // batch.
                        valueStr.Append("('" + jo["id"].ToString() + "','"
                        + jo["visitorid"].ToString() + "','"
                        + jo["oname"].ToString() + "','"
                        + jo["appid"].ToString() + "','"
                        + jo["apptype"].ToString() + "','"
                        + jo["name"].ToString() + "','"
                        + jo["phone"].ToString() + "','"
                        + jo["weixin"].ToString() + "','"
                        + jo["qq"].ToString() + "','"
                        + jo["email"].ToString() + "','"
                        + jo["title"].ToString() + "','"
                        + jo["content"].ToString() + "','"
                        + jo["device"].ToString() + "','"
                        + jo["useragent"].ToString() + "','"
                        + jo["ip"].ToString() + "','"
                        + jo["region"].ToString() + "','"
                        + jo["addtime"].ToString() + "','"
                        + jo["status"].ToString() + "','"
                        + jo["statuschangetime"].ToString() + "','"
                        + jo["statuschangeuser"].ToString() + "','"
                        + jo["ticks"].ToString() + "','"
                        + jo["remarks"].ToString() + "','"
                        + jo["p1"].ToString() + "','"
                        + jo["p2"].ToString() + "','"
                        + jo["p3"].ToString() + "','"
                        + jo["p4"].ToString() + "'),");

                        IDStr.Append("'" + jo["id"].ToString() + "',");
                    }
                    // TrimEnd drops the trailing comma from the tuple list, and the closing
                    // parenthesis is added to the id list.
                    int ldInserted = sqldata.Insert(tablename, valueStr.ToString().TrimEnd(','), IDStr.ToString().TrimEnd(',') + ")", "id");
                    if (ldInserted == 0)
                        blQuerySuccess = false;
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("SaveMessgeDaTa Error" + ex.Message);
            }

            return blQuerySuccess;

        }


        /// <summary>
        /// 批量修改留言记录
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string BacthUpdateMessageRecord(object para)
        {
            JObject job = new JObject();
            bool bl = false;
            string info = "";
            try
            {
                string client = Common.SystemPara.Siteid;
                // para carries "messageinforlist", an array of per-message update objects, plus
                // synstarttime and synendtime for the resync.
                JObject modata = JObject.Parse((string)para);
                JArray jarray = JArray.Parse(modata["messageinforlist"].ToString());

                JObject joReMessageResult = new JObject();
                for (int i = 0; i < jarray.Count; i++)
                {
                    // Each element is posted as-is as its own encrypted request, so its keys must
                    // already match what the server expects.
                    JObject job_ = (JObject)JToken.Parse(jarray[i].ToString());
                    /////返回服务器地址
                    var ipstr = "http://leavingmsg.example/";
                    int apptype = 5;
                    string strAppId = client;

                    string url = string.Format("{0}api/postmsgapi.ashx?apptype={1}&appid={2}&act=updatestatus", ipstr, apptype, strAppId);

                    string key = apptype + "" + "APP_KEY_PLACEHOLDER" + "" + strAppId;

                    string jsonStr = Common.TorvoNo.EnString(job_.ToString(Formatting.None), key, false);

                    string strresult = Common.HttpUtil.SendHttpPost(url, jsonStr, 30000);

                    // An empty response throws, which stops the remaining items, skips the resync
                    // and returns success false.
                    if (strresult.Length == 0)
                    {
                        throw new Exception("操作超时，请检查网络后重试！");
                    }
                    joReMessageResult = (JObject)JToken.Parse(strresult);
                    // A non-zero resultcode only logs the failing id; the loop continues and the
                    // overall result can still be success.
                    if (joReMessageResult["resultcode"].ToString() == "0")
                    {

                    }
                    else
                    {
                        MyDebug.debug("修改留言状态部分失败:id=" + job_["id"].ToString());
                    }
                }

                // One resync after all updates refreshes local rows for the given range; its
                // failure is logged only.
                try
                {
                    JObject jo1 = new JObject();
                    jo1.Add("synstarttime", modata["synstarttime"].ToString());
                    jo1.Add("synendtime", modata["synendtime"].ToString());

                    SynMessageRecordData(jo1.ToString());

                }
                catch (Exception ex)
                {
                    MyDebug.debug("留言部分(同步数据)异常：", ex);
                }
                

                // Set whenever the loop finished without throwing, regardless of individual
                // failures.
                bl = true;
            }
            catch (Exception ex)
            {
                MyDebug.debug("BacthUpdateMessageRecord Error" + ex.Message);
            }


            job.Add("success", bl);
            // info is never filled, so "error" is always empty in this method.
            job.Add("error", info);
            return job.ToString();
        }


        /// <summary>
        /// 获取本地系统参数（留言部分）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetSystemParaMessageInfor(object para)
        {
            JObject job = new JObject();
            bool bl = false;
            string js_info = "";
            string messystem = "";

            try
            {

                // para is not used; the stored IfFristJoinMessagePage value is returned as
                // "messystem".
                messystem = SystemPara.IfFristJoinMessagePage;

                bl = true;

            }
            catch (Exception ex)
            {
                MyDebug.debug("GetSystemParaMessageInfor Error:" + ex.Message);
            }

            job.Add("success", bl);
            job.Add("error", js_info);
            job.Add("messystem", messystem);
            return job.ToString();
        }


        /// <summary>
        /// 更新本地系统参数（留言部分）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string UpSystemParaMessageInfor(object para)
        {
            JObject job = new JObject();
            bool bl = false;
            string info = "";

            try
            {
                JObject m_para = JObject.Parse((string)para);
                // Stores the "messystem" value from para as IfFristJoinMessagePage;
                // GetSystemParaMessageInfor returns it.
                SystemPara.IfFristJoinMessagePage = m_para["messystem"].ToString();


                // Clears the leave-message red-dot flag, then sends "setleavemessageread" through
                // AppSendParaUtil.SendToLRAppPara.
                SystemPara.BisLeaveMessageShowHongDian = false;
                AppSendParaUtil.SendToLRAppPara("setleavemessageread");


                bl = true;
            }
            catch (Exception ex)
            {
                MyDebug.debug("UpSystemParaMessageInfor Error:" + ex.Message);
            }

            job.Add("success", bl);
            job.Add("error", info);
            return job.ToString();
        }


        /// <summary>
        /// 根据ID获取对应消息的备注信息
        /// </summary>  
        /// <param name="para"></param>
        /// <returns></returns>     
        public static string SelMessageRemarks(object para)
        {
            JArray arry = new JArray();

            string datastr = "";
            bool bl = false;

            JObject job = new JObject();
            try
            {

                LockHistoryClass.LockFlagEnter();
                JObject m_para = JObject.Parse((string)para);
                // The id is bound as a parameter below rather than concatenated into the SQL.
                string thestrID = m_para["id"].ToString();


                //获取客户端数据文件
                string strFilePath = PublicClass.GetTordeLioDataPath(Common.SystemPara.Siteid + "\\TinyProgram", PublicClass.clientsDbFileName);

                //1、与数据库建立连接
                using (var mycon = new SQLiteConnection("data source=" + strFilePath))
                {
                    mycon.Open();//打开数据库链接
                    using (var mytran = mycon.BeginTransaction())//开始事务
                    {
                        using (var mycom = new SQLiteCommand(mycon))//执行Command
                        {
                            StringBuilder strsql = new StringBuilder();
                            strsql.Append(" select * from tb_messages where id = @id");
                            mycom.CommandText = strsql.ToString();

                            var paras = new SQLiteParameter("@id", thestrID);

                            mycom.Parameters.Add(paras);
                            using (SQLiteDataReader sr = mycom.ExecuteReader())
                            {
                                while (sr.Read())
                                {
                                    // A remarks value that parses as a JSON array is returned
                                    // whole, unlike GetMessageRecordData, which shows only the
                                    // last entry. Any other non-empty text is wrapped as a single
                                    // {"remark": text} item.
                                    if (sr["remarks"].ToString().Length > 0)
                                    {
                                        try
                                        {
                                            // If several rows shared the id, a later parseable row
                                            // would replace the array, while unparseable ones
                                            // would be appended to it.
                                            arry = JArray.Parse(sr["remarks"].ToString());
                                        }
                                        catch (Exception)
                                        {
                                            JObject job_ = new JObject();
                                            job_.Add("remark", sr["remarks"].ToString());
                                            arry.Add(job_);
                                        }
                                    }

                                }
                            }
                            // Success is reported even when no row matches the id; "list" is then
                            // empty.
                            bl = true;
                        }
                    }
                    mycon.Close();//关闭链接
                }

            }
            catch (Exception ex)
            {
                MyDebug.debug("获取本地留言数据失败", ex);
            }

            // Same reply shape as GetMessageRecordData minus the counts; "error" always stays
            // empty.
            job.Add("success", bl);
            job.Add("error", datastr);
            job.Add("list", arry);
            string result = job.ToString();
            return result;
        }
    }
}
