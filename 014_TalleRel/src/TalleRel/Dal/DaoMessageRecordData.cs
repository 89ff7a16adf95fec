/*
 * Serves a message (留言) screen. It reads records from the local SQLite table tb_messages, pulls
 * new records from a remote HTTP API into that table one month at a time, and sends status and
 * remark changes back to that API. Every public method takes a JSON string, catches every
 * exception, logs it through MyDebug and returns a JSON string with at least success and error
 * keys. After a remote update, UpdateMessageRecord and BacthUpdateMessageRecord call
 * SynMessageRecordData, which chains GetMaxTick, the HTTP request and SaveMessgeDaTa for each
 * month. SystemPara supplies the site id and holds the shared flags IfFristJoinMessagePage and
 * BisLeaveMessageShowHongDian.
 */
using TalleRel.Common;
using IxreDor.Common;
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace TalleRel.Dal
{
    internal class DaoMessageRecordData
    {
        /// <summary>
        /// 获取留言数据
        /// </summary>
        /// <param name="para">
        /// starttime 查询开始时间 格式 yyyy-MM-dd hh:ii:ss
        /// endtime 查询结束时间 格式 yyyy-MM-dd hh:ii:ss
        /// curpage 当前页数 
        /// pagesize 每页行数
        /// messagestatus 留言状态
        /// messageinpmesexplain 留言搜索内容匹配
        /// messageRemark   留言备注
        /// </param>
        /// <returns>
        /// success 操作是否成功
        /// list 留言数据列表
        ///         id 留言id
        ///         name 访客姓名
        ///         title 访客来源 （百度推广即为推广关键词）
        ///         content 留言内容
        ///         phone 电话
        ///         addtime 留言添加时间
        ///         status  留言状态 IN_ERROR_STATUS_NO_USE,//0 传入无效状态 IN_ERROR_STATUS_WAITFOR_VISITOR,//1 等待访客回复 IN_ERROR_STATUS_NORMAL,//2 普通留言 IN_ERROR_STATUS_INTENTIONAL,//3 有意向 IN_ERROR_STATUS_EFFECTIVE,//4 有效留言 IN_ERROR_STATUS_INVALID//5 无效留言
        /// total  总条数
        /// totalpage  总页数
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessageRecordData(object para)
        {
            // These result values keep their defaults when anything throws, so a failed call still
            // returns a complete object with success false, an empty or partly filled list, and
            // zero totals.
            JArray list = new JArray();
            JObject json = new JObject();
            bool success = false;
            string perr = "";
            int total = 0;
            int totalPage = 0;
            try
            {
                LockHistoryClass.LockFlagEnter();
                // Each key is read with the indexer and then ToString. A missing key yields null,
                // the ToString call throws, and the catch turns the whole request into success
                // false.
                JObject jsonObj = (JObject)JObject.Parse((string)para);
                //开始时间 yyyy-MM-dd HH:mm:ss
                String startTime = jsonObj["starttime"].ToString();
                //结束时间 yyyy-MM-dd HH:mm:ss
                String endTime = jsonObj["endtime"].ToString();
                //当前页数
                String curPage = jsonObj["curpage"].ToString();
                //页面条数
                String pageSize = jsonObj["pagesize"].ToString();
                //留言状态
                String messageStatus = jsonObj["messagestatus"].ToString();
                //留言搜索内容匹　配
                String messageInpMesExPlain = jsonObj["messageinpmesexplain"].ToString();
                //留言备注

                String messageRemark = jsonObj["messageRemark"].ToString();


                //1、得到本地留言记录数据 
                String fileName = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
                // The database path comes from PublicClass.GetTordeLioDataPath for the current
                // site id and the file name PublicClass.clientsDbFileName.
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + fileName))
                {
                    conn.Open();
                    // The page query and the count query share this transaction, which is
                    // committed only after both readers have finished.
                    using (SQLiteTransaction sqlitTran = conn.BeginTransaction())
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        //查询留言记录数据
                        //得到查询条件
                        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                        strWhere.Append(" select *");
                        strWhere.Append(" from tb_messages ");
                        // Both comparisons are strict, so a record whose addtime equals starttime
                        // or endtime exactly is excluded from the page and from the count.
                        strWhere.Append(" where @starttime<addtime AND @endtime>addtime");

                        // Convert.ToDateTime throws FormatException on text it cannot parse, and
                        // that aborts the request before any query runs.
                        SQLiteParameter param1 = new SQLiteParameter("@starttime", Convert.ToDateTime(startTime));
                        SQLiteParameter param2 = new SQLiteParameter("@endtime", Convert.ToDateTime(endTime));
                        // Rows to skip is (curpage - 1) * pagesize. For example, curpage 3 with
                        // pagesize 20 skips 40 rows and returns rows 41 to 60 of the filtered,
                        // newest-first result.
                        SQLiteParameter param3 = new SQLiteParameter("@skipCount", (Int32.Parse(curPage) - 1) * Int32.Parse(pageSize));
                        SQLiteParameter param4 = new SQLiteParameter("@pageSize", Convert.ToInt32(pageSize));

                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);

                        // messagestatus maps to a stored status plus whether remarks exist: "0" is
                        // status 1 with remarks, "1" is status 1 without, "2" is status 0 with
                        // remarks, "3" is status 0 without. A remark is absent when the column is
                        // '' or '[]'. Any other value adds no status filter.
                        if (messageStatus.Length != 0)
                        {
                            if (messageStatus.Equals("0"))
                            {
                                strWhere.Append(" AND status=1");
                                strWhere.Append(" AND (remarks!='' and remarks!='[]')");
                            }
                            else if (messageStatus.Equals("1"))
                            {
                                strWhere.Append(" AND status=1");
                                strWhere.Append(" AND (remarks='' or remarks='[]')");
                            }
                            else if (messageStatus.Equals("2"))
                            {
                                strWhere.Append(" AND status=0");
                                strWhere.Append(" AND (remarks!='' and remarks!='[]')");
                            }
                            else if (messageStatus.Equals("3"))
                            {
                                strWhere.Append(" AND status=0");
                                strWhere.Append(" AND (remarks='' or remarks='[]')");
                            }
                        }
                        if (messageInpMesExPlain.Length != 0)
                        {
                            // The search text is wrapped in % for substring LIKE matching. The
                            // single named parameter is used three times, so one value matches
                            // against name, phone or content.
                            strWhere.Append(" AND (name like @messageinpmesexplain");
                            strWhere.Append(" or phone like @messageinpmesexplain");
                            strWhere.Append(" or content like @messageinpmesexplain)");
                            SQLiteParameter param5 = new SQLiteParameter("@messageinpmesexplain", "%" + messageInpMesExPlain + "%");
                            cmd.Parameters.Add(param5);
                        }
                        if (messageRemark.Length > 0)
                        {
                            // The remark filter matches anywhere in the raw remarks text, which
                            // holds a JSON array, not only in the last remark shown to the caller.
                            strWhere.Append(" AND remarks like @messageRemark");
                            SQLiteParameter param6 = new SQLiteParameter("@messageRemark", "%" + messageRemark + "%");
                            cmd.Parameters.Add(param6);
                        }
                        // The limit and offset parameters were added to the command before the
                        // filters were appended. Because they are bound by name, the order in
                        // which parameters were added does not matter.
                        strWhere.Append(" ORDER BY addtime desc limit @pageSize offset @skipCount ");

                        cmd.CommandText = strWhere.ToString();
                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                JObject tempJson = new JObject();
                                // Every column is converted to a string, so id, status and addtime
                                // reach the caller as text.
                                tempJson.Add("id", dr["id"].ToString());
                                tempJson.Add("title", dr["title"].ToString());
                                tempJson.Add("name", dr["name"].ToString());
                                tempJson.Add("content", dr["content"].ToString());
                                tempJson.Add("phone", dr["phone"].ToString());
                                tempJson.Add("addtime", dr["addtime"].ToString());
                                tempJson.Add("status", dr["status"].ToString());
                                // A length greater than 2 treats both '' and '[]' as "no remarks",
                                // the same rule the status filter uses. Any longer text must parse
                                // as a JSON array.
                                bool temp = dr["remarks"].ToString().Length > 2;
                                if (temp)
                                {
                                    //remarks不为空
                                    JArray remarksArray = (JArray)JArray.Parse(dr["remarks"].ToString());
                                    // Only the last element of the remarks array is shown. For
                                    // [{"remark":"a"},{"remark":"b"}] the row gets remarks "b" and
                                    // ifexitdata "1". A malformed entry throws and ends the whole
                                    // request.
                                    JObject lastJson = (JObject)JObject.Parse(remarksArray[remarksArray.Count - 1].ToString());
                                    tempJson.Add("remarks", lastJson["remark"].ToString());
                                    tempJson.Add("ifexitdata", "1");
                                }
                                // Rows without remarks still carry both keys, with remarks empty
                                // and ifexitdata "0", so every list item has the same shape.
                                if (!temp)
                                {
                                    tempJson.Add("remarks", "");
                                    tempJson.Add("ifexitdata", "0");
                                }

                                list.Add(tempJson);
                            }
                            dr.Close();
                        }

                        //查询总条数
                        //得到查询条件
                        String strWhereTotal = "select count(*) as count from tb_messages where @starttime<addtime AND @endtime>addtime";
                        SQLiteParameter paramTotal1 = new SQLiteParameter("@starttime", Convert.ToDateTime(startTime));
                        SQLiteParameter paramTotal2 = new SQLiteParameter("@endtime", Convert.ToDateTime(endTime));

                        cmd.Parameters.Add(paramTotal1);
                        cmd.Parameters.Add(paramTotal2);

                        if (messageStatus.Length != 0)
                        {
                            System.Text.StringBuilder strWhere1 = new System.Text.StringBuilder();
                            if (messageStatus.Equals("0"))
                            {
                                strWhere1.Append(" AND status=1");
                                strWhere1.Append(" AND (remarks!='' and remarks!='[]')");
                            }
                            else if (messageStatus.Equals("1"))
                            {
                                strWhere1.Append(" AND status=1");
                                strWhere1.Append(" AND (remarks='' or remarks='[]')");
                            }
                            else if (messageStatus.Equals("2"))
                            {
                                strWhere1.Append(" AND status=0");
                                strWhere1.Append(" AND (remarks!='' and remarks!='[]')");
                            }
                            else if (messageStatus.Equals("3"))
                            {
                                strWhere1.Append(" AND status=0");
                                strWhere1.Append(" AND (remarks='' or remarks='[]')");
                            }
                            strWhereTotal += strWhere1;
                        }
                        cmd.CommandText = strWhereTotal.ToString();
                        // The count query returns a single row, so the loop assigns total once.
                        using (SQLiteDataReader dr1 = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr1.Read())
                            {
                                total = Int32.Parse(dr1["count"].ToString());
                            }
                            dr1.Close();
                        }
                        // Total pages is total divided by pagesize, rounded up. For 45 rows with
                        // pagesize 20, 45 / 20 = 2 with remainder 5, so totalpage becomes 3. A
                        // pagesize of "0" throws DivideByZeroException here after the list is
                        // already filled, so the caller gets rows with success false.
                        totalPage = total / Int32.Parse(pageSize);
                        if (total % Int32.Parse(pageSize) > 0) totalPage++;
                        sqlitTran.Commit();
                        success = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                MyDebug.debug("获取本地留言数据失败", e);
            }
            // The response is built outside the try, so it is returned even after an exception.
            json["success"] = success;
            json["error"] = perr;
            json["list"] = list;
            json["total"] = total;
            json["totalpage"] = totalPage;
            return json.ToString();
        }

        /// <summary>
        /// 同步留言记录数据
        /// </summary>
        /// <param name="para">
        /// {
        ///    "time":
        ///  }
        ///  time 需要从该时间同步后面数据，传空格从最开始开始同步
        /// </param>
        /// <returns>
        /// {
        ///   "success":success
        ///   "error":perr
        /// }
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SynMessageRecordData(object para)
        {
            bool success = false;
            string perr = "";
            JObject json = new JObject();
            JObject returnJson = new JObject();
            long ticks = 0;
            bool issync = true;
            // The data file is resolved directly by the name "tb_clients.config" for the current
            // site.
            string fileName = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "tb_clients.config");
            try
            {
                // The code expects a comma-separated month list ending in one extra character. It
                // drops that last character and splits the rest, so "yyyy-MM,yyyy-MM," becomes two
                // months. An empty result skips syncing and sets perr.
                String starttime = DateTimeDispose.ComputationMonthTime(para);
                if (starttime.Length > 0)
                {
                    string[] timeArray = starttime.Substring(0, starttime.Length - 1).Split(',');
                    int j = 0;
                    string tablename = "tb_messages";
                    //通过月份进行迭代
                    while (j < timeArray.Length)
                    {
                        // An empty string, which GetMaxTick returns on error, becomes ticks 0 so
                        // the month is requested from its start. Any other non-numeric text makes
                        // long.Parse throw and stops the remaining months.
                        string tick = GetMaxTick(timeArray[j], tablename, fileName);
                        string httpUrlStr = "";
                        if (tick.Equals(""))
                        {
                            ticks = 0;
                        }
                        else
                        {
                            ticks = long.Parse(tick);
                        }
                        JObject sendJson = new JObject();
                        // The month goes out without the dash ("yyyy-MM" becomes "yyyyMM"),
                        // together with the highest local ticks and a limit of 200 records. One
                        // request is made per month.
                        sendJson.Add("yearmonth", timeArray[j].Replace("-", ""));
                        sendJson.Add("ticks", ticks);
                        sendJson.Add("limit", 200);
                        string urlHead = "http://leavingmsg.example/";
                        int type = 9;
                        httpUrlStr = urlHead + "api/postmsgapi.ashx?apptype=" + type + "&appid=" + SystemPara.Siteid + "&act=synchistory";
                        //生成token
                        string token1 = (type + "YOUR_TOKEN_SALT" + SystemPara.Siteid);
                        string result1 = HttpUtil.SendHttpPost(httpUrlStr, TorvoNo.EnString(sendJson.ToString(Formatting.None), token1, false), 30000);
                        returnJson = (JObject)JObject.Parse(result1);
                        // A non-"0" resultcode is only logged. That month is skipped and neither
                        // success nor issync changes.
                        if (!returnJson["resultcode"].ToString().Equals("0"))
                        {
                            MyDebug.debug("SynMessageRecordData 商务通返回错误" + returnJson["resultcode"].ToString());
                        }
                        else
                        {
                            // success is overwritten for each month that is saved, while issync
                            // remembers whether any save failed. After the loop, success becomes
                            // true only when issync held. Otherwise it keeps the value from the
                            // last saved month.
                            success = SaveMessgeDaTa(returnJson["data"].ToString());
                            if (!success)
                            {
                                issync = false;
                                // perr collects every failed month in "yyyyMM," form, so the
                                // caller sees all months that did not save.
                                perr = perr + "同步数据失败：月份为" + timeArray[j].Replace("-", "") + ",";
                                MyDebug.debug("SynMessageRecordData 同步数据失败：月份为" + timeArray[j].Replace("-", ""));
                            }
                        }
                        j++;
                    }
                    if (issync)
                    {
                        success = true;
                    }
                }
                else
                {
                    perr = "获取月份信息异常";
                }

                #region 同步历史数据
                // The flag is cleared whenever the try reaches this point, even when a month
                // failed or the month list was empty.
                SystemPara.BisLeaveMessageShowHongDian = false;//同步了历史数据
                #endregion
            }
            catch (Exception e)
            {
                MyDebug.debug("synmessagerecorddata error:" + e.Message);
            }
            json["success"] = success;
            json["error"] = perr;
            return json.ToString();
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="para">
        /// {
        ///   "id":id ,       留言记录id
        ///   "status":status，   留言状态
        ///   "user":user，    操作人
        ///   "remark":remark，   留言备注
        ///   "yearmonth":yearmonth  所属月份
        /// }
        /// </param>
        /// <returns>
        /// {
        ///   "success":success
        ///   "error":perr
        /// }
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UpdateMessageRecord(object para)
        {
            JObject returnJson = new JObject();
            JObject json = new JObject();
            bool success = false;
            string perr = "";
            try
            {
                JObject sendJson = new JObject();
                JObject jsonObj = (JObject)JObject.Parse((string)para);
                String siteId = SystemPara.Siteid;

                // The caller's remark is sent under the key remarks, and statuschangeuser is
                // always "000". The caller's user value is not forwarded.
                sendJson.Add("id", jsonObj["id"].ToString());
                sendJson.Add("status", jsonObj["status"].ToString());
                sendJson.Add("statuschangeuser", "000");
                sendJson.Add("remarks", jsonObj["remark"].ToString());
                sendJson.Add("yearmonth", jsonObj["yearmonth"].ToString());
                string urlHead = "http://leavingmsg.example/";
                int type = 9;
                string httpUrlStr = urlHead + "api/postmsgapi.ashx?apptype=" + type + "&appid=" + siteId + "&act=updatestatus";
                //生成token
                string token1 = (type + "YOUR_TOKEN_SALT" + siteId);
                string result = HttpUtil.SendHttpPost(httpUrlStr, TorvoNo.EnString(sendJson.ToString(Formatting.None), token1, false), 30000);
                // An empty response throws. returnJson then stays empty, so the error falls back
                // to perr.
                if (result.Length == 0)
                {
                    throw new Exception("操作超时，请检查网络后重试！");
                }
                returnJson = (JObject)JObject.Parse(result);
                if (returnJson["resultcode"].ToString().Equals("0"))
                {
                    try
                    {
                        JObject iniJson = new JObject();
                        // synstarttime and synendtime must be present for the resync. A missing
                        // key only reaches the inner catch, so the update still reports success.
                        // The resync's own result is ignored.
                        iniJson.Add("synstarttime", jsonObj["synstarttime"].ToString());
                        iniJson.Add("synendtime", jsonObj["synendtime"].ToString());
                        SynMessageRecordData(iniJson.ToString());
                    }
                    catch (Exception ex)
                    {
                        MyDebug.debug("留言部分(同步数据)异常：", ex);
                    }
                    success = true;
                }
                else
                {
                    perr = returnJson["data"].ToString();
                }

            }
            catch (Exception e)
            {
                MyDebug.debug("UpdateMessageRecord error:" + e.Message);
            }
            json["success"] = success;
            // For a successful call the error field carries the server's resultcode, normally "0",
            // not an empty string.
            json["error"] = returnJson["resultcode"] != null ? returnJson["resultcode"].ToString() : perr;
            return json.ToString();

        }

        /// <summary>
        /// 获取某一年月的最大tick
        /// </summary>
        /// <param name="time">年月 格式yyyy-MM </param>
        /// <returns></returns>
        static String GetMaxTick(Object time, Object tableName, object filepath)
        {
            // The lock is released in the finally block on both the success path and the error
            // path.
            LockHistoryClass.LockFlagEnter();
            try
            {
                SQLiteDataHelper dataHelper = SQLiteDataHelper.GetSqlServer("data source=" + filepath);
                // monthTime is the first day of the month. Adding one month and subtracting one
                // day gives the month's last day; for a February in a non-leap year the upper
                // bound becomes the 28th at 23:59:59.
                DateTime monthTime = Convert.ToDateTime(time + "-01 23:59:59");
                // The lower bound is strictly after 00:00:00 on the first day, so a record stamped
                // exactly at that moment does not count toward the month's maximum.
                string maxTick = dataHelper.GetQuery((string)tableName, "MAX(ticks)", "datetime(addtime) >datetime('" + time + "-01" + " 00:00:00".ToString() + "')and datetime(addtime) <= datetime('" + monthTime.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + " 23:59:59')").ToString();
                return maxTick;
            }
            catch (Exception e)
            {
                MyDebug.debug("按月份去最大tick异常", e);
                return "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }

        /// <summary>
        /// 保存留言数据(data和histroy合并)
        /// </summary>
        /// <param name="para">data数据</param>
        /// <returns></returns>
        public static bool SaveMessgeDaTa(Object para)
        {
            // success starts true, so an empty array counts as success. An exception is only
            // logged and leaves success true.
            bool success = true;
            try
            {
                // Each element must carry all 26 keys used below. A missing key throws on ToString
                // and no row of the batch is inserted.
                JArray array = (JArray)JArray.Parse((string)para);
                if (array.Count != 0)
                {
                    string fileName = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "tb_clients.config");

                    SQLiteDataHelper datahelper = SQLiteDataHelper.GetSqlServer("data source=" + fileName);

                    LockHistoryClass.LockFlagEnter();
                    JObject jsonObj = null;
                    StringBuilder sqlValuesSB = new StringBuilder();
                    StringBuilder sqlFiledSB = new StringBuilder();
                    sqlFiledSB.Append("(");
                    for (int i = 0; i < array.Count; i++)
                    {
                        jsonObj = (JObject)JObject.Parse(array[i].ToString());
                        // Builds one parenthesised tuple per record with 26 quoted values in a
                        // fixed column order, all escaped by EscapeSql. The tuples are joined by
                        // commas into a single multi-row VALUES list.
                        sqlValuesSB.Append("('" + EscapeSql(jsonObj["id"].ToString()) + "'"
                                                         + ",'" + EscapeSql(jsonObj["visitorid"].ToString()) + "'"
                                                         + ",'" + EscapeSql(jsonObj["oname"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["appid"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["apptype"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["name"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["phone"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["weixin"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["qq"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["email"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["title"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["content"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["device"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["useragent"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["ip"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["region"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["addtime"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["status"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["statuschangetime"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["statuschangeuser"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["ticks"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["remarks"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["p1"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["p2"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["p3"].ToString()) + "'"
                                                       + ",'" + EscapeSql(jsonObj["p4"].ToString()) + "'" + "),");
                        // Collects the quoted ids of the batch. Together with the key column name
                        // id, this list goes to datahelper.Insert.
                        sqlFiledSB.Append("'" + EscapeSql(jsonObj["id"].ToString()) + "',");
                    }

                    // TrimEnd removes the trailing commas, and the id list is closed with ")". For
                    // ids 7 and 9 the id list is "('7','9')".
                    int resultRows = datahelper.Insert("tb_messages", sqlValuesSB.ToString().TrimEnd(','), (sqlFiledSB.ToString().TrimEnd(',')) + ")", "id");

                    // The batch counts as failed only when the helper reports zero affected rows.
                    if (resultRows == 0)
                    {
                        success = false;
                    }
                }
            }
            catch (Exception e)
            {
                MyDebug.debug("SaveMessgeDaTa Error" + e.Message);
            }
            return success;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote, the SQL string-literal escape, so O'Neil becomes O''Neil
            // inside the quotes. null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 批量更新状态
        /// </summary>
        /// <param name="para">
        /// {
        ///    "messageinforlist":[
        ///                        {
        ///                          "id":id ,       留言记录id
        ///                          "status":status，   留言状态
        ///                          "user":user，    操作人
        ///                          "remark":remark，   留言备注
        ///                          "yearmonth":yearmonth  所属月份
        ///                         },.....
        ///                        ]            
        /// }
        /// </param>
        /// <returns>
        /// {
        ///   "success":success
        ///   "error":perr
        /// }
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BacthUpdateMessageRecord(object para)
        {
            JObject json = new JObject();
            bool success = false;
            string perr = "";
            JObject returnJson = new JObject();
            try
            {
                String siteId = SystemPara.Siteid;
                JObject jsonObj = (JObject)JObject.Parse((string)para);
                JArray messageinforlistArr = (JArray)JArray.Parse(jsonObj["messageinforlist"].ToString());
                // Each list item is posted as-is, with all its keys, as a separate updatestatus
                // request.
                for (int i = 0; i < messageinforlistArr.Count; i++)
                {
                    JObject tempJson = (JObject)JObject.Parse(messageinforlistArr[i].ToString());
                    string urlHead = "http://leavingmsg.example/";
                    int type = 9;
                    string httpUrlStr = urlHead + "api/postmsgapi.ashx?apptype=" + type + "&appid=" + siteId + "&act=updatestatus";
                    //生成token
                    string token1 = (type + "YOUR_TOKEN_SALT" + siteId);
                    string result = HttpUtil.SendHttpPost(httpUrlStr, TorvoNo.EnString(tempJson.ToString(Formatting.None), token1, false), 30000);
                    // An empty response throws out of the loop. Later items and the resync are
                    // skipped, and success stays false.
                    if (result.Length == 0)
                    {
                        throw new Exception("操作超时，请检查网络后重试！");
                    }
                    returnJson = (JObject)JObject.Parse(result);
                    // A non-"0" resultcode only logs that item's id and the loop continues, so
                    // partial failures still end in success true.
                    if (returnJson["resultcode"].ToString().Equals("0"))
                    {

                    }
                    else
                    {
                        MyDebug.debug("修改留言状态部分失败:id=" + tempJson["id"].ToString());
                    }
                }

                //调用同步留言记录
                try
                {
                    // The resync reads synstarttime and synendtime from the top-level request, not
                    // from the list items.
                    JObject tempJson = new JObject();
                    tempJson.Add("synstarttime", jsonObj["synstarttime"].ToString());
                    tempJson.Add("synendtime", jsonObj["synendtime"].ToString());
                    SynMessageRecordData(tempJson.ToString());
                }
                catch (Exception ex)
                {
                    MyDebug.debug("留言部分(同步数据)异常：", ex);
                }
                success = true;
            }
            catch (Exception e)
            {
                MyDebug.debug("BacthUpdateMessageRecord Error" + e.Message);
            }
            json["success"] = success;
            json["error"] = perr;
            return json.ToString();
        }

        /// <summary>
        /// 获取留言系统参数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSystemParaMessageInfor(object para)
        {
            bool success = false;
            string perr = "";
            JObject json = new JObject();
            String ifFristJoinMessagePage = "";
            try
            {
                // para is not read. The value comes straight from SystemPara and is returned under
                // messystem.
                ifFristJoinMessagePage = SystemPara.IfFristJoinMessagePage;
                success = true;


            }
            catch (Exception e)
            {
                MyDebug.debug("GetSystemParaMessageInfor Error:" + e.Message);
            }
            json["success"] = success;
            json["error"] = perr;
            //返回留言系统参数
            json["messystem"] = ifFristJoinMessagePage;
            return json.ToString();
        }


        /// <summary>
        /// 更新系统留言系统参数
        /// </summary>
        /// <param name="para">留言系统参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UpSystemParaMessageInfor(object para)
        {
            bool success = false;
            string perr = "";
            JObject json = new JObject();
            try
            {
                //修改留言系统参数
                JObject jsonObj = (JObject)JObject.Parse((string)para);
                // The new value is stored and the flag is cleared before the notification is sent.
                // If SendToLRAppPara throws, both changes remain but success is false.
                SystemPara.IfFristJoinMessagePage = jsonObj["messystem"].ToString();
                SystemPara.BisLeaveMessageShowHongDian=false;
                AppSendParaUtil.SendToLRAppPara("setleavemessageread");
                success = true;
            }
            catch (Exception e)
            {
                MyDebug.debug("UpSystemParaMessageInfor Error:" + e.Message);
            }
            json["success"] = success;
            json["error"] = perr;
            return json.ToString();
        }

        /// <summary>
        /// 获取留言备注
        /// </summary>
        /// <param name="para">
        /// {
        ///     id:1  留言记录id  
        /// }
        /// </param> 
        /// <returns>
        /// {
        /// success:success,
        /// error:perr
        /// list:
        /// 			{
        /// 				user:1
        /// 				date:2015-03-26
        /// 				remark:remark
        /// 			}
        /// }
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelMessageRemarks(object para)
        {
            JArray arryJson = new JArray();
            JObject json = new JObject();
            bool success = false;
            string perr = "";
            try
            {
                LockHistoryClass.LockFlagEnter();
                JObject jsonObj = (JObject)JObject.Parse((string)para);
                String id = jsonObj["id"].ToString();

                String fileName = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + fileName))
                {
                    conn.Open();
                    using (SQLiteTransaction sqlitTran = conn.BeginTransaction())
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                        // The id is bound as a parameter. A lookup with no matching row leaves the
                        // list empty and still reports success.
                        strWhere.Append(" select * from tb_messages where id = @id");

                        cmd.CommandText = strWhere.ToString();
                        SQLiteParameter param1 = new SQLiteParameter("@id", (object)id);
                        cmd.Parameters.Add(param1);
                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Unlike the list query, any non-empty text is parsed here, so
                                // '[]' returns an empty array. The whole remarks array is
                                // returned, not only its last entry.
                                bool temp = dr["remarks"].ToString().Length != 0;
                                if (temp)
                                {
                                    arryJson = (JArray)JArray.Parse(dr["remarks"].ToString());
                                }

                            }
                            dr.Close();
                            success = true;
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                MyDebug.debug("获取本地留言数据失败", e);
            }
            json["success"] = success;
            json["error"] = perr;
            json["list"] = arryJson;

            return json.ToString();


        }
    }
}
