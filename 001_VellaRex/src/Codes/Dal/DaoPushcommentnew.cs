/*
 * Bridges a remote HTTP settings API and a local SQLite store for comment and message data. The
 * remote methods build a JSON body, mostly with the site id from AsApplication, post it through
 * HttpUtil and parse or return the reply. The local methods build SQL text, run it through
 * SQLiteDataHelper against SqlLiteUtil.GetDBPath(), and turn the rows into JSON arrays. A tick
 * value is kept in the local table Tb_SyncPushCommentTicks, written by AddMaxTicks and read by
 * GetPushCommentTick, and the remote change queries carry a ticks string. Most methods catch and
 * log their own exceptions and return an empty or default result instead of throwing.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using EllaTec.Codes.Common;
using VellaRex.Codes.Common;

namespace VellaRex.Codes.Dal
{
    /// <summary>
    /// 用户评论(to_kos)
    /// </summary>
    class DaoPushcommentnew
    {
        #region 获取同步评论

        /// <summary>
        /// 获取同步评论
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetPushcomment(object para)
        {
            // Stays empty whenever parsing, posting or an empty reply raises an exception, because
            // the catch below logs it and the method falls through to return this value.
            string result = string.Empty;
            try
            {
                // Para must be a JSON object string; a non-string argument fails the cast and
                // malformed JSON fails the parse, and both end in the logged empty result.
                JObject jo = (JObject)JObject.Parse((string)para);//将json字符串转为json对象
                string url = "http://api.example//Api/SettingApi.ashx?action=getpushcommentInfo";
                // An empty reply throws inside the loop, so control leaves through the catch
                // rather than posting again; a non-empty reply ends the loop and is returned as
                // raw text without being parsed.
                while (result.Length == 0)    //获取内容失败则一直获取  
                {
                    result = (string)HttpUtil.SendHttpPost(url, ((JObject)jo).ToString());
                    if (result.Length == 0)
                        throw new Exception("同步评论数据库超时");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcommentnew.GetPushcomment");
            }

            return result;
        }

        #endregion

        #region 获取同步最后ticks

        /// <summary>
        /// 获取同步最后ticks
        /// </summary>
        /// <returns></returns>
        public static DataSet GetPushCommentTick()
        {
            // Returns every row of the ticks table; AddMaxTicks clears the table before each
            // insert, so after it has run the first table normally holds one row.
            DataSet dt = new DataSet();
            try
            {
                string sql = "SELECT PushCommentTicks FROM Tb_SyncPushCommentTicks";
                dt = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);
            }
            catch (Exception)
            {
                // Unlike the other methods here, errors are passed on to the caller instead of
                // being logged.
                throw;
            }
            return dt;
        }

        #endregion

        #region 获取要同步的数据库名称

        /// <summary>
        /// 获取要同步的数据库名称  
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetChangeDbName(object para)
        {
            var result = string.Empty;

            var resultJson = new JObject();

            try
            {
                // The body always carries the site id, and the ticks string is added next under
                // the key PushCommentTicks.
                var para2 = new JObject { { "siteid", (JToken)AsApplication.Siteid } };

                var url = "http://api.example//Api/SettingApi.ashx?action=getChangeDbNameByPushComment";

                // Para is cast to string, so a caller passing a non-string value fails here and
                // gets the logged empty result.
                para2.Add("PushCommentTicks", (JToken)(string)para);

                var reslutJson = string.Empty;

                while (reslutJson.Length == 0)    //获取内容失败则一直获取  
                {
                    reslutJson = (string)HttpUtil.SendHttpPost(url, para2.ToString());

                    if (reslutJson.Length == 0)
                        throw new Exception("同步数据库超时");
                }

                // The reply is expected to be a JSON object with a success flag and a data member.
                resultJson = (JObject)JObject.Parse(reslutJson);//将json字符串转为json对象

                // Convert.ToBoolean on the token text accepts "True" or "False" in any letter
                // case; a missing success member gives a null reference that is caught and logged.
                if (Convert.ToBoolean(resultJson["success"].ToString()))
                {
                    // Only the data member is returned, as its JSON text; for a string token that
                    // is the bare string value.
                    result = resultJson["data"].ToString();
                }
                else
                {
                    // When success is false, nothing is thrown here, so result stays empty.
                    new Exception("Convert.ToString(joResult[\"error\"]);");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcomment.GetChangeDbName");
            }

            return result;
        }

        #endregion

        #region 获取变化的数据评论

        /// <summary>
        /// 获取变化的数据评论
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pushcommentticks"></param>
        /// <returns></returns>
        public static JObject GetChangePushCommentInfo(object dbname, object pushcommentticks)
        {
            JObject result = new JObject();

            JObject resultJson = new JObject();

            try
            {
                // The request body holds three members: siteid, dbname and PushCommentTicks, with
                // dbname and ticks cast to string.
                var para = new JObject { { "siteid", (JToken)AsApplication.Siteid } };

                string url = "http://api.example//Api/SettingApi.ashx?action=GetChangePushCommentInfo";

                para.Add("dbname", (JToken)(string)dbname);
                para.Add("PushCommentTicks", (JToken)(string)pushcommentticks);

                string reslutJson = string.Empty;

                while (reslutJson.Length == 0)    //获取内容失败则一直获取  
                {
                    reslutJson = (string)HttpUtil.SendHttpPost(url, para.ToString());

                    if (reslutJson.Length == 0)
                        throw new Exception("同步数据库超时");
                }

                resultJson = (JObject)JObject.Parse(reslutJson);//将json字符串转为json对象

                // On success the whole parsed reply is returned, success flag included, so callers
                // read what they need from it; otherwise an empty JObject is returned.
                if (Convert.ToBoolean(resultJson["success"].ToString()))
                {
                    result = resultJson;
                }
                else
                {
                    new Exception("Convert.ToString(joResult[\"error\"]);");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcommentnew.GetChangePushCommentInfo");
            }
            return result;
        }

        #endregion

        #region 获取变化的数据评论zip

        /// <summary>
        /// 获取变化的数据评论zip
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pushcommentticks"></param>
        /// <returns></returns>
        public static JObject GetChangePushcommentInfoZip(object dbname, object pushcommentticks)
        {
            var result = new JObject();

            var resultJson = new JObject();

            try
            {
                var para = new JObject { { "siteid", (JToken)AsApplication.Siteid } };

                // Uses the same request shape as GetChangePushCommentInfo, but sends the ticks
                // under the lowercase key pushcommentticks and expects a compressed reply.
                var url = "http://api.example//Api/SettingApi.ashx?action=csyncpushcommentzip";

                para.Add("dbname", (JToken)(string)dbname);
                para.Add("pushcommentticks", (JToken)(string)pushcommentticks);

                var reslutJson = string.Empty;

                while (reslutJson.Length == 0)    //获取内容失败则一直获取  
                {
                    reslutJson = (string)HttpUtil.SendHttpPost(url, para.ToString());

                    if (reslutJson.Length == 0)
                        throw new Exception("同步数据库超时");
                }

                // The reply text is passed through GZipHelper.GZipDecompressString before parsing,
                // so it must be in the form that helper accepts; a decompression or parse failure
                // is logged and the empty JObject is returned.
                resultJson = (JObject)JObject.Parse(GZipHelper.GZipDecompressString(reslutJson));//将json字符串转为json对象

                if (Convert.ToBoolean(resultJson["success"].ToString()))
                {
                    result = resultJson;
                }
                else
                {
                    new Exception("Convert.ToString(joResult[\"error\"]);");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcommentnew.GetChangePushcommentInfoZip");
            }
            return result;
        }

        #endregion

        #region 添加maxticks

        /// <summary>
        /// 添加maxticks
        /// </summary>
        /// <param name="pushcommentTicks"></param>
        /// <returns></returns>
        public static bool AddMaxTicks(object pushcommentTicks)
        {
            try
            {
                // Both statements run in one call: deleting first keeps at most one ticks row in
                // the table, so GetPushCommentTick sees only the latest value.
                var cmdText = @"delete from Tb_SyncPushCommentTicks;
                                 insert into Tb_SyncPushCommentTicks (PushCommentTicks)values(@PushCommentTicks)";

                var param = new SQLiteParameter[]
                {
                    new SQLiteParameter("@PushCommentTicks",pushcommentTicks)
                };

                var returnValue = SQLiteDataHelper.ExecuteSql(SqlLiteUtil.GetDBPath(), cmdText, param);

                // True only when the helper reports a positive count; a failed delete or insert is
                // logged and reported as false.
                return returnValue > 0;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcommentnew.AddMaxTicks");
                return false;
            }
        }

        #endregion

        #region 本地获取评论数据

        /// <summary>
        /// 本地获取评论数据
        /// </summary>
        /// <param name="para"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static JArray GetLocalPushComment(object para, out int count)
        {
            JArray result = new JArray();
            // Set before the try so the out value is zero when parsing or the query fails.
            count = 0;
            try
            {
                // Para must be a JSON string holding times, xiaohsid, replay, pindex and psize.
                JObject jo = ConvertTo.ToJObject((string)para, true);
                //开始时间
                string nowTime = (string)ConvertTo.ToObjectString(jo["times"]);
                // Times holds a range written as "A - B": splitting on " - " gives A as the start
                // and B as the end; a value without the separator has no second element, and the
                // resulting index exception is caught and logged.
                string StartTime = (string)nowTime.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0];
                string uid = (string)ConvertTo.ToObjectString(jo["xiaohsid"]);

                string replay = (string)ConvertTo.ToObjectString(jo["replay"]);

                //结束时间
                nowTime = (string)nowTime.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[1];
                int num = ConvertTo.ToInt(jo["pindex"]);
                int size = ConvertTo.ToInt(jo["psize"]);

                DataSet ds = new DataSet();
                string reply_state_sql = "";
                // The Reply_state filter is added only when replay is not empty, so an empty
                // replay returns comments in every reply state.
                if (ConvertTo.IsNotEmpty(replay))
                {
                    // The value is escaped so that any quote in it stays inside the SQL string
                    // literal.
                    reply_state_sql += "AND (Reply_state='" + EscapeSqlValue(replay) + "')";
                }
                // Two statements go in one batch: the first returns one page of rows, newest Tick
                // first, and the second counts every matching row with the same filter, ignoring
                // LIMIT. Comment_time is compared as text, so the range only works when times are
                // stored in a format that sorts as text. The offset is (pindex - 1) * psize:
                // pindex 3 and psize 20 give LIMIT 40,20, rows 41 to 60.
                string sql = string.Format(@"SELECT *
                                        FROM
	                                        Tb_PushComment 
                                    WHERE (Comment_time >= '{0}' AND Comment_time <= '{1}' AND Note_author_user_id == '{2}') {3}
                                    order by Tick desc
                                    LIMIT {4},{5};
                                    select count(*)  FROM Tb_PushComment 
                                    WHERE (Comment_time >= '{6}' AND Comment_time <= '{7}' AND Note_author_user_id == '{8}') {9}
                                    order by Tick desc", EscapeSqlValue(StartTime), EscapeSqlValue(nowTime), EscapeSqlValue(uid), reply_state_sql, (num - 1) * size, size, EscapeSqlValue(StartTime), EscapeSqlValue(nowTime), EscapeSqlValue(uid), reply_state_sql);
                ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The first table holds the page rows and is serialized to JSON and parsed
                    // back into a JArray.
                    result = ConvertTo.ToJArray(ConvertTo.ToJsonStrWithDeraultWay<DataTable>(ds.Tables[0]), false);
                    // The second table holds the single count(*) value, which gives the total used
                    // for paging.
                    count = ConvertTo.ToInt(ds.Tables[1].Rows[0][0]);
                }
                else
                {
                    count = 0;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalPushComment");
            }
            return result;
        }
        #endregion

        #region 本地获取客户对话

        public static JArray GetLocalcommentdetail(object Openid, object xiaohsid, object to_kosuserid, object StartTime, object EndTime)
        {
            JArray result = new JArray();
            try
            {
                // Selects the rows whose UserId, BrandUserId and Rank2 match the three ids and
                // whose Rank1 lies within the given range compared as text, newest Rank1 first.
                // Each argument is cast to string, so a non-string value throws and is logged,
                // while a null escapes to null and is joined into the SQL as an empty string.
                string sql = @"SELECT *
                                        FROM
	                                        Tb_PushComment 
                                    WHERE UserId = '" + EscapeSqlValue((string)Openid) + "' AND BrandUserId = '" + EscapeSqlValue((string)xiaohsid) + "' AND Rank2 = '" + EscapeSqlValue((string)to_kosuserid) + "'  AND (Rank1 >= '" + EscapeSqlValue((string)StartTime) + "' AND Rank1 <= '" + EscapeSqlValue((string)EndTime) + @"')
                                    order by Rank1 desc;";
                DataSet ds = new DataSet();
                ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // All matching rows are returned with no paging; if the query fails, the array
                    // is empty.
                    result = ConvertTo.ToJArray(ConvertTo.ToJsonStrWithDeraultWay<DataTable>(ds.Tables[0]), false);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalcommentnew");
            }
            return result;
        }
        #endregion

        #region 发送消息给用户

        /// <summary>
        /// 发送消息给用户
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string SendMsgByComment(object para)
        {
            string result = string.Empty;
            try
            {
                JObject jo = (JObject)JObject.Parse((string)para);//将json字符串转为json对象
                // JObject.Add throws when the key already exists, so a para that already has
                // siteid or oname ends in the logged empty result.
                jo.Add("siteid", (JToken)AsApplication.Siteid);
                jo.Add("oname", (JToken)AsApplication.Userid);//小红书登录账号
                string url = "http://api.example//Api/XiaoHSApi.ashx?action=talksendmsg";
                // As in GetPushcomment, an empty reply throws and is logged rather than retried,
                // and the raw reply text is returned.
                while (result.Length == 0)    //获取内容失败则一直获取  
                {
                    result = (string)HttpUtil.SendHttpPost(url, ((JObject)jo).ToString());
                    if (result.Length == 0)
                        throw new Exception("发送小红书消息超时");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "发送小红书消息");
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 本地通过id获取聊天记录
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public static JArray GetLocalHisdetailByCid(object sid)
        {
            JArray result = new JArray();
            try
            {
                // The union returns two conversations. The first part finds the latest CreateTime
                // for the given sid, then the earliest message created after it, and takes every
                // row sharing that message's sid, which is the next conversation in time. The
                // second part takes every row of the given sid. The whole result is ordered by
                // CreateTime. If no later message exists, the subquery yields NULL, the first part
                // matches nothing and only the given conversation is returned. SQLite column names
                // ignore letter case, so sid and Sid name the same column.
                string sql = @"SELECT
	                                    *
                                    FROM
	                                    Tb_Msg
                                    WHERE
	                                    sid = (
		                                    SELECT
			                                    sid
		                                    FROM
			                                    Tb_Msg
		                                    WHERE
			                                    CreateTime > (
				                                    SELECT
					                                    CreateTime
				                                    FROM
					                                    Tb_Msg
				                                    WHERE
					                                    Sid = '" + EscapeSqlValue((string)sid) + @"'
				                                    ORDER BY
					                                    CreateTime DESC
				                                    LIMIT 1
			                                    )
		                                    ORDER BY
			                                    CreateTime
		                                    LIMIT 1
	                                    )


                                    UNION ALL

                                    SELECT t1.*
                                    FROM Tb_Msg t1
                                    WHERE t1.Sid =  '" + EscapeSqlValue((string)sid) + @"'

                                    ORDER BY
	                                    CreateTime";
                DataSet ds = new DataSet();
                ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    JObject jo;
                    // Each row becomes a JObject of eight named columns, all converted to strings;
                    // these columns must exist in Tb_Msg or the indexer throws and the partial
                    // array built so far is returned.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        jo = new JObject();
                        jo.Add("CreateTime", (JToken)ds.Tables[0].Rows[i]["CreateTime"].ToString());
                        // Content is passed through XiaoHSHelper.ReplaceFaceToHtml before being
                        // returned; the other fields are copied as they are.
                        jo.Add("Content", (JToken)EllaTec.Codes.Common.XiaoHSHelper.ReplaceFaceToHtml(ds.Tables[0].Rows[i]["Content"].ToString()));
                        jo.Add("MsgID", (JToken)ds.Tables[0].Rows[i]["MsgID"].ToString());
                        jo.Add("Oname", (JToken)ds.Tables[0].Rows[i]["Oname"].ToString());
                        jo.Add("MsgType", (JToken)ds.Tables[0].Rows[i]["MsgType"].ToString());
                        jo.Add("Source", (JToken)ds.Tables[0].Rows[i]["Source"].ToString());
                        jo.Add("Cid", (JToken)ds.Tables[0].Rows[i]["Cid"].ToString());
                        jo.Add("Sid", (JToken)ds.Tables[0].Rows[i]["Sid"].ToString());
                        result.Add(jo);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalHisdetailByCid");
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Brien
            // becomes O''Brien. A null input is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
