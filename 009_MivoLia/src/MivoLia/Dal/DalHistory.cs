/*
 * Serves and syncs a local SQLite store of chat sessions (tb_chat), messages (tb_msg) and fan
 * profiles (tb_fans), returning results as JSON. The query methods parse a JSON parameter string,
 * build SQL filters from the non-empty fields, and wrap the output in an object with success and
 * error keys plus a payload. GetChatData and GetMsgData first read the highest local tick for a
 * month through GetMaxTick and post it to a remote action. They save the returned page through
 * SaveChatData or SaveMsgData and call themselves again until a page comes back empty. Every
 * method that opens the local database pairs LockHistoryClass.LockFlagEnter with LockFlagExit in a
 * finally block. GetHistoryByTime and GetMsgByTime only relay a remote response.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using System.Text;
using MivoLia.Codes.Common;
using MivoLia.Common;

namespace MivoLia.Dal
{
    /// <summary>
    /// 历史记录Dal
    /// </summary>
    public class DalHistory
    {
        /// <summary>
        /// 获取历史表格数据
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static string GetHistotyTable(string paras)
        {
            JObject resultJo = new JObject();
            JArray listJa = new JArray();
            string resultError = "";
            bool resultSuccess = false;

            // Stays "0" when anything throws before the count query runs, so a failed call still
            // reports a total.
            string conntotal = "0";
            try
            {
                //分析数据
                JObject paraJo = (JObject)JObject.Parse(paras);
                // Every key read here must be present: a missing key gives a null token, ToString
                // throws, and the outer catch returns success false with an empty list.
                string starttime = paraJo["starttime"].ToString();
                string endtime = paraJo["endtime"].ToString();
                string cid = paraJo["cid"].ToString();
                string dyid = paraJo["dyid"].ToString();
                string talktype = paraJo["talktype"].ToString();
                string wechat = paraJo["wechat"].ToString();
                string mobile = paraJo["mobile"].ToString();
                string remark = paraJo["remark"].ToString();
                // PageIndex is 1-based; it is turned into a row offset further down.
                int pagesize = int.Parse(paraJo["PageSize"].ToString());
                int pageindex = int.Parse(paraJo["PageIndex"].ToString());


                // The lock is taken only after the parameters parse, and the finally block
                // releases it on every exit path, including the early empty return below.
                LockHistoryClass.LockFlagEnter();

                #region 先根据电话/微信/客户昵称查询用户Id集合，拼接Cid条件
                // Collects the matching fan open_ids as a comma-separated list of quoted SQL
                // literals, later used as an IN list on cid.
                string condUserCid = "";
                // The profile lookup runs only when at least one of mobile, WeChat or remark is
                // given; otherwise chats are not restricted by fan fields.
                if (mobile.Length > 0 || wechat.Length > 0 || remark.Length > 0)
                {
                    string dbFileP = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                    SQLiteConnection conFans = new SQLiteConnection("data source=" + dbFileP);
                    conFans.Open();

                    SQLiteCommand cmdFans = new SQLiteCommand(conFans);
                    // Each filter appends a clause ending in " and"; the trailing "and" is cut off
                    // afterwards, so clauses can be added in any combination.
                    string condition = "";
                    if (mobile.Length > 0)
                    {
                        condition += " s_mobile like @mobile and";
                        // The % wildcards on both sides make this a substring match, so "138"
                        // matches any mobile containing 138.
                        SQLiteParameter param = new SQLiteParameter("@mobile", '%' + mobile + '%');
                        cmdFans.Parameters.Add(param);
                    }
                    if (wechat.Length > 0)
                    {
                        condition += " s_wechat like @wechat and";
                        SQLiteParameter param = new SQLiteParameter("@wechat", '%' + wechat + '%');
                        cmdFans.Parameters.Add(param);
                    }
                    if (remark.Length > 0)
                    {
                        condition += " s_remark like @remark and";
                        SQLiteParameter param = new SQLiteParameter("@remark", '%' + remark + '%');
                        cmdFans.Parameters.Add(param);
                    }
                    if (condition.Length > 0)
                    {
                        // Substring drops the last three characters, the final "and"; with only
                        // mobile set, " s_mobile like @mobile and" becomes " where  s_mobile like
                        // @mobile ".
                        condition = " where " + condition.Substring(0, condition.Length - 3);
                    }
                    // GROUP BY open_id keeps each fan once, so the IN list has no duplicates.
                    cmdFans.CommandText = string.Format("select open_id from tb_fans {0} GROUP BY open_id", condition);
                    SQLiteDataReader dataFans = cmdFans.ExecuteReader();
                    while (dataFans.Read())
                    {
                        // Single quotes inside an id are doubled so each value stays one SQL
                        // string literal; an id a'b becomes 'a''b'.
                        condUserCid += "'" + dataFans["open_id"]?.ToString().Replace("'", "''") + "',";
                    }
                    conFans.Close();

                    if (condUserCid.Length > 0)
                    {
                        // Removes the trailing comma left by the loop.
                        condUserCid = condUserCid.Substring(0, condUserCid.Length - 1);
                    }
                    else
                    {
                        //返回空查询
                        resultJo.Add("success", true);
                        // No fan matched the text filters, so no chat can match; an empty success
                        // is returned at once, with total as the number 0 rather than a string.
                        resultJo.Add("error", "");
                        resultJo.Add("list", new JArray());
                        resultJo.Add("total", 0);
                        return resultJo.ToString();
                    }
                }

                #endregion 先根据电话/微信/客户昵称查询用户Id集合，拼接Cid条件

                string dbFile = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                // A second connection to the same database file serves the chat query and the
                // count.
                SQLiteConnection con = new SQLiteConnection("data source=" + dbFile);
                con.Open();

                SQLiteCommand cmd = new SQLiteCommand(con);
                string cond = "";
                // The start date is bound as that day at 00:00:00 and compared with > on
                // starttime, so the bound is exclusive.
                if (starttime.Length > 0)
                {
                    cond += " starttime>@createtime and";
                    SQLiteParameter param = new SQLiteParameter("@createtime", starttime + " 00:00:00");
                    cmd.Parameters.Add(param);
                }
                if (endtime.Length > 0)
                {
                    cond += " starttime<@endtime and";
                    // The end date is widened to 23:59:59 of that day so chats during the whole
                    // end day are included.
                    SQLiteParameter param = new SQLiteParameter("@endtime", endtime + " 23:59:59");
                    cmd.Parameters.Add(param);
                }
                // The value "-1" means all accounts and adds no dyid filter.
                if (dyid != "-1")
                {
                    cond += " dyid=@dyid and";
                    SQLiteParameter param = new SQLiteParameter("@dyid", dyid);
                    cmd.Parameters.Add(param);
                }

                // The three tiers use the same thresholds as the label computed per row below; any
                // other non-empty value adds no filter. cmsgcount and vmsgcount are cast to int so
                // the comparisons are numeric.
                if (talktype.Length > 0)
                {
                    if (talktype.Equals("1"))
                    {
                        cond += " cast(cmsgcount as int) >= 10 and cast(vmsgcount as int) > 0 and";
                    }
                    else if (talktype.Equals("2"))
                    {
                        // Tier 2 worked case: cmsgcount 7 with vmsgcount 1 passes, since 7 is at
                        // least 5 and below 10 and vmsgcount is positive.
                        cond += " cast(cmsgcount as int) >= 5 and cast(cmsgcount as int) < 10 and cast(vmsgcount as int) > 0 and";
                    }
                    else if (talktype.Equals("3"))
                    {
                        cond += " cast(cmsgcount as int) >= 2 and cast(cmsgcount as int)< 5 and cast(vmsgcount as int) > 0 and";
                    }
                }

                if (cid.Length > 0)
                {
                    cond += " cid like @cid and";
                    // Partial match on the chat's cid, combined by AND with the fan-derived IN
                    // list when both are present.
                    SQLiteParameter param = new SQLiteParameter("@cid", '%' + cid + '%');
                    cmd.Parameters.Add(param);
                }
                if (condUserCid.Length > 0)
                {
                    // The quoted ids were escaped when the list was built, so they are spliced
                    // into the SQL text directly.
                    cond += " cid in(" + condUserCid + ") and";
                }

                if (cond.Length > 0)
                {
                    // Each clause starts with a space, so "where" followed by the trimmed clause
                    // list still reads as valid SQL.
                    cond = "where" + cond.Substring(0, cond.Length - 3);
                }
                // Newest chats come first; LIMIT takes the page size and OFFSET the number of rows
                // to skip.
                string cond1 = " ORDER BY starttime desc limit @pagesize OFFSET @pageindex";
                SQLiteParameter param1 = new SQLiteParameter("@pagesize", pagesize);
                // Offset is (PageIndex - 1) * PageSize; PageIndex 3 with PageSize 20 skips 40 rows
                // and returns rows 41 to 60.
                SQLiteParameter param2 = new SQLiteParameter("@pageindex", (pageindex - 1) * pagesize);
                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);

                // The inner join keeps only chats whose cid has a tb_fans row, so chats without a
                // profile are missing from both the page and the total.
                cmd.CommandText = "select a.*,b.open_id as open_id,b.nickname as nickname,b.s_wechat as s_wechat,b.s_mobile as s_mobile,b.s_remark as s_remark from tb_chat a join tb_fans b on a.cid = b.open_id " + cond + cond1;
                using (SQLiteDataReader data = cmd.ExecuteReader())
                {
                    while (data.Read())
                    {

                        JObject list = new JObject();

                        list.Add("sid", data["sid"]?.ToString());
                        list.Add("bisid", data["bisid"]?.ToString());
                        list.Add("cid", data["cid"]?.ToString());
                        list.Add("ots", data["ots"]?.ToString());
                        list.Add("starttime", data["starttime"]?.ToString());
                        list.Add("endtime", data["endtime"]?.ToString());
                        list.Add("tick", data["tick"]?.ToString());
                        list.Add("customername", data["customername"]?.ToString());
                        list.Add("trails", data["trails"]?.ToString());
                        list.Add("cmsgcount", data["cmsgcount"]?.ToString());
                        list.Add("vmsgcount", data["vmsgcount"]?.ToString());
                        list.Add("rmsgcount", data["rmsgcount"]?.ToString());
                        list.Add("smsgcount", data["smsgcount"]?.ToString());
                        list.Add("ismobile", data["ismobile"]?.ToString());
                        list.Add("mark1", data["mark1"]?.ToString());
                        list.Add("mark2", data["mark2"]?.ToString());
                        list.Add("mark3", data["mark3"]?.ToString());
                        list.Add("mark4", data["mark4"]?.ToString());
                        list.Add("mark5", data["mark5"]?.ToString());
                        list.Add("mark6", data["mark6"]?.ToString());
                        list.Add("mark7", data["mark7"]?.ToString());
                        list.Add("mark8", data["mark8"]?.ToString());
                        list.Add("mark9", data["mark9"]?.ToString());
                        list.Add("mark10", data["mark10"]?.ToString());
                        // The account display name is looked up in the in-memory account list by
                        // dyid rather than read from the database.
                        list.Add("dy_name", MivoLia.Codes.AsApplication.DouYinAccountList.GetName(data["dyid"]?.ToString()));
                        list.Add("open_id", data["open_id"]?.ToString());
                        list.Add("nickname", data["nickname"]?.ToString());
                        list.Add("s_wechat", data["s_wechat"]?.ToString());
                        list.Add("s_mobile", data["s_mobile"]?.ToString());
                        list.Add("s_remark", data["s_remark"]?.ToString());

                        // Default label when the counts fit none of the three tiers.
                        string talktypeName = "其它";

                        int tmpCmsgcount = MivoLia.Codes.Common.ConvertTo.ToInt(data["cmsgcount"]?.ToString());
                        int tmpVmsgcount = MivoLia.Codes.Common.ConvertTo.ToInt(data["vmsgcount"]?.ToString());

                        // Same tiers as the talktype filter: cmsgcount 10 or more with vmsgcount 0
                        // still gets the default label, because every tier needs vmsgcount above
                        // zero.
                        if (tmpCmsgcount >= 10 && tmpVmsgcount > 0)
                        {
                            talktypeName = "极佳";
                        }
                        else if (tmpCmsgcount < 10 && tmpCmsgcount >= 5 && tmpVmsgcount > 0)
                        {
                            talktypeName = "较好";
                        }
                        else if (tmpCmsgcount < 5 && tmpCmsgcount >= 2 && tmpVmsgcount > 0)
                        {
                            talktypeName = "一般";
                        }
                        list.Add("talktype", talktypeName);

                        listJa.Add(list);
                    }
                    data.Close();
                }

                //统计条数

                cmd.CommandText = "select count(*) as count from tb_chat a join tb_fans b on a.cid = b.open_id " + cond;
                // Reuses the same command, so the filter parameters bound earlier apply; the count
                // covers all matching rows, not just the current page.
                using (SQLiteDataReader data1 = cmd.ExecuteReader())
                {
                    while (data1.Read())
                    {
                        conntotal = data1["count"]?.ToString();
                    }
                    data1.Close();
                }

                con.Close();

                // Set only after both the page query and the count have finished.
                resultSuccess = true;
            }
            catch (Exception ex)
            {
                // The exception is only logged; error stays an empty string and success stays
                // false.
                ErrorLog.AddErrorLog(ex, "历史记录获取表格数据异常");
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }

            resultJo.Add("success", resultSuccess);
            resultJo.Add("error", resultError);
            resultJo.Add("list", listJa);
            resultJo.Add("total", conntotal);

            return resultJo.ToString();
        }



        /// <summary>
        /// 根据cid或sid获取消息记录
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static string GetInForByCidOrSid(string paras)
        {
            // Returns the fan's profile, the session's messages and the operator list in one JSON
            // object.
            JObject resultJo = new JObject();
            string resultError = "";
            bool resultSuccess = false;
            JArray msgJa = new JArray();
            // Remains an empty object when no tb_fans row matches cid or the profile query fails.
            JObject userDoc = new JObject();

            try
            {
                //分析数据
                JObject paraJo = (JObject)JObject.Parse(paras);
                string sid = paraJo["sid"].ToString();
                string cid = paraJo["cid"].ToString();

                LockHistoryClass.LockFlagEnter();

                #region 根据cid，获取用户档案

                string dbFile = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                SQLiteConnection con = new SQLiteConnection("data source=" + dbFile);
                // An inner try lets a profile failure be logged while the message query still
                // runs.
                try
                {
                    con.Open();
                    SQLiteCommand cmd = new SQLiteCommand(con);

                    cmd.CommandText = "select * from tb_fans where open_id=@cid";
                    SQLiteParameter param = new SQLiteParameter("@cid", cid);
                    cmd.Parameters.Add(param);
                    SQLiteDataReader data = cmd.ExecuteReader();
                    while (data.Read())
                    {
                        userDoc.Add("open_id", data["open_id"]?.ToString());
                        userDoc.Add("dy_open_id", data["dy_open_id"]?.ToString());
                        userDoc.Add("nickname", data["nickname"]?.ToString());
                        userDoc.Add("avatar", data["avatar"]?.ToString());
                        userDoc.Add("gender", data["gender"]?.ToString());
                        userDoc.Add("age", data["age"]?.ToString());
                        userDoc.Add("telephone", data["telephone"]?.ToString());
                        userDoc.Add("wechat", data["wechat"]?.ToString());
                        userDoc.Add("city", data["city"]?.ToString());
                        userDoc.Add("leads_level", data["leads_level"]?.ToString());
                        userDoc.Add("tag_list", data["tag_list"]?.ToString());
                        userDoc.Add("is_follow", data["is_follow"]?.ToString());
                        userDoc.Add("s_remarkname", data["s_remarkname"]?.ToString());
                        userDoc.Add("s_mobile", data["s_mobile"]?.ToString());
                        userDoc.Add("s_wechat", data["s_wechat"]?.ToString());
                        userDoc.Add("s_customer", data["s_customer"]?.ToString());
                        userDoc.Add("s_tags", data["s_tags"]?.ToString());
                        userDoc.Add("s_remark", data["s_remark"]?.ToString());
                        userDoc.Add("ticks", data["ticks"]?.ToString());

                        // Only the first matching row is copied; adding the same keys again would
                        // make JObject.Add throw.
                        break;
                    }
                    data.Close();

                }
                catch (Exception ex)
                {
                    // A profile failure does not touch resultSuccess; only the message part
                    // decides it.
                    ErrorLog.AddLog("根据cid获取粉丝档案：" + ex.Message);
                }
                finally
                {
                    con.Close();
                }



                #endregion 根据cid，获取用户档案


                #region 根据sid，获取对话消息

                string dbFile1 = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                // A separate connection is opened for messages after the profile connection has
                // been closed.
                SQLiteConnection con1 = new SQLiteConnection("data source=" + dbFile1);
                try
                {
                    con1.Open();
                    SQLiteCommand cmd = new SQLiteCommand(con1);

                    // Messages come newest first, ordered by tick.
                    cmd.CommandText = "SELECT * FROM tb_msg WHERE sid=@sid ORDER BY tick desc ";
                    SQLiteParameter param = new SQLiteParameter("@sid", sid);
                    cmd.Parameters.Add(param);

                    SQLiteDataReader data = cmd.ExecuteReader();
                    while (data.Read())
                    {
                        JObject msg = new JObject();
                        msg.Add("msgid", data["msgid"]?.ToString());
                        msg.Add("msgtype", data["msgtype"]?.ToString());
                        msg.Add("msgsource", data["msgsource"]?.ToString());
                        msg.Add("cid", data["cid"]?.ToString());
                        msg.Add("sid", data["sid"]?.ToString());
                        msg.Add("createtime", data["createtime"]?.ToString());
                        msg.Add("tick", data["tick"]?.ToString());
                        // Only messages whose msgtype is "0" have their content passed through
                        // ReplaceFaceToHtml; other types are returned as stored.
                        msg.Add("content", data["msgtype"].ToString().Equals("0") ? MivoLia.Codes.Common.DouYinKFHelper.ReplaceFaceToHtml(data["content"]?.ToString()) : data["content"]?.ToString());
                        msgJa.Add(msg);
                    }

                    data.Close();


                    // Success here means the messages loaded, even if the profile part failed.
                    resultSuccess = true;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddLog("GetInForBySid 获取消息部分异常:" + ex.Message);

                    // Unlike the profile part, a message failure is reported back in error.
                    resultError = ex.Message;
                    resultSuccess = false;
                }
                finally
                {
                    con1.Close();
                }

                #endregion 根据sid，获取对话消息
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the two inner blocks, such as an unparsable
                // paras string or a missing sid or cid key.
                ErrorLog.AddErrorLog(ex, "根据sid获取对话详细异常");
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }

            resultJo.Add("success", resultSuccess);
            resultJo.Add("error", resultError);
            resultJo.Add("userdoc", userDoc);
            // The operator list is added whatever the outcome of the queries.
            resultJo.Add("cusdata", MivoLia.Codes.AsApplication.Operators);
            resultJo.Add("msg", msgJa);

            return resultJo.ToString();
        }


        #region 菜单-对话历史记录


        /// <summary>
        /// 保存对话记录到历史数据库
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static bool GetChatData(DateTime time)
        {
            //先保存到本地数据库文件
            string filepath = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);

            // The highest tick already stored for this month is sent as the cursor; each saved
            // page raises it, which moves the next request forward.
            string maxtick = GetMaxTick(time, "tb_chat", filepath);

            try
            {
                JObject obj = new JObject();
                // The site id goes under the key bis here, whereas GetMsgData sends it as bisid.
                obj.Add("bis", MivoLia.Codes.AsApplication.Siteid);
                obj.Add("year", time.Year.ToString());
                obj.Add("month", time.Month.ToString());
                // An empty result, from no rows in the month or from a GetMaxTick failure, is sent
                // as "0".
                obj.Add("maxtick", string.IsNullOrEmpty(maxtick) ? "0" : maxtick);
                // Each request asks for at most 200 rows.
                obj.Add("pagesize", "200");

                string content = obj.ToString(Formatting.None);

                string url = @"http://douyin.vendor.example/api/Client.ashx?action=csynchischat";

                string result = MivoLia.Codes.Common.HttpUtil.SendHttpPost(url, content);

                JObject fjo = (JObject)JObject.Parse(result);
                bool success = Convert.ToBoolean(fjo["success"].ToString());
                // A "no file" error from the service counts as nothing to fetch and returns true.
                if (success == false && fjo["error"].ToString().Equals("no file"))
                {
                    return true;
                }

                JArray list1 = JArray.Parse(fjo["list"].ToString());
                int receive = list1.Count;

                // An empty, error-free page means the month has been fetched completely, ending
                // the loop with true.
                if (success && fjo["error"].ToString().Equals("") && receive == 0)//单位时间内已经获取完
                {
                    return true;//true，目的是切换到历史消息
                }

                // A save result of 0 stops the loop with false so the caller can tell the sync did
                // not finish.
                int ret = SaveChatData(list1);
                if (ret == 0)
                {
                    return false;
                }

                // Repeats with a fresh cursor until an empty page arrives; with pages of 200, 200
                // and 50 rows, the fourth call receives an empty page and returns true.
                return GetChatData(time);
            }
            catch (Exception ex)
            {
                // Any failure, including an unparsable response or a missing success or list key,
                // returns false.
                ErrorLog.AddErrorLog(ex, "获取对话记录");
                return false;
            }
        }

        /// <summary>
        /// 保存对话数据到本地
        /// </summary>
        /// <param name="ja">数据</param>
        /// <returns></returns>
        private static int SaveChatData(object ja)
        {
            // Stays 0 on empty input or on any exception; GetChatData treats 0 as failure.
            int resultcount = 0;
            // Null or empty input returns 0 without opening the database or taking the lock.
            if (ja != null && ((JContainer)ja).Count > 0)
            {
                string filepath = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                SQLiteDataHelper db = SQLiteDataHelper.GetSqlServer("data source=" + filepath);
                // Logs the whole incoming payload before the insert.
                ErrorLog.AddLog("SaveChatData 同步数据为：" + ja.ToString());
                LockHistoryClass.LockFlagEnter();
                try
                {
                    JArray chatJa = (JArray)ja;
                    string strSQLValue = "";
                    string strSQLKey = "";

                    // Builds a parenthesised list of every sid in the batch, for example
                    // ('s1','s2') for two rows.
                    strSQLKey += "(";
                    for (int i = 0; i < chatJa.Count; i++)
                    {
                        // Each element is re-parsed into a JObject; a missing field gives a null
                        // token, SqlText throws, and the batch saves nothing.
                        JObject fjo = (JObject)JObject.Parse(chatJa[i].ToString());

                        // Builds one value tuple per chat with 25 values in a fixed order; that
                        // order must stay aligned with what Insert expects for tb_chat. Every
                        // value is quote-escaped through SqlText.
                        strSQLValue += "('" + SqlText(fjo["sid"]) + "','" + SqlText(fjo["bisid"]) + "','" + SqlText(fjo["cid"]) + "','" + SqlText(fjo["dyid"]) + "','" + SqlText(fjo["ots"]) + "','" + SqlText(fjo["starttime"]) + "','" + SqlText(fjo["endtime"]) + "','" + SqlText(fjo["tick"]) + "','" + SqlText(fjo["customername"]) + "','" + SqlText(fjo["trails"]) + "','" + SqlText(fjo["cmsgcount"]) + "','" + SqlText(fjo["vmsgcount"]) + "','" + SqlText(fjo["rmsgcount"]) + "','" + SqlText(fjo["smsgcount"]) + "','" + SqlText(fjo["ismobile"]) + "','" + SqlText(fjo["mark1"]) + "','" + SqlText(fjo["mark2"]) + "','" + SqlText(fjo["mark3"]) + "','" + SqlText(fjo["mark4"]) + "','" + SqlText(fjo["mark5"]) + "','" + SqlText(fjo["mark6"]) + "','" + SqlText(fjo["mark7"]) + "','" + SqlText(fjo["mark8"]) + "','" + SqlText(fjo["mark9"]) + "','" + SqlText(fjo["mark10"]) + "'),";
                        strSQLKey += "'" + SqlText(fjo["sid"]) + "',";
                    }
                    // TrimEnd removes the last comma before the closing parenthesis is added.
                    strSQLKey = strSQLKey.TrimEnd(',') + ")";

                    // The value tuples, the sid list and the key column name sid go to Insert in
                    // one call; its result becomes the return value.
                    resultcount = db.Insert("tb_chat", strSQLValue.TrimEnd(','), strSQLKey, "sid");
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "保存对话记录数据异常");
                    // A failed batch returns 0, which makes GetChatData stop with false.
                    resultcount = 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            return resultcount;
        }

        /// <summary>
        /// 保存消息记录到历史数据库
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static bool GetMsgData(DateTime time)
        {
            //先保存到本地数据库文件
            string filepath = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
            string maxtick = GetMaxTick(time, "tb_msg", filepath);

            try
            {
                JObject obj = new JObject();
                obj.Add("bisid", MivoLia.Codes.AsApplication.Siteid);
                obj.Add("year", time.Year.ToString());
                obj.Add("month", time.Month.ToString());
                obj.Add("maxtick", string.IsNullOrEmpty(maxtick) ? "0" : maxtick);
                obj.Add("pagesize", "200");

                string content = obj.ToString(Formatting.None);

                string url = @"http://douyin.vendor.example/api/Client.ashx?action=csynchismsg";

                string result = MivoLia.Codes.Common.HttpUtil.SendHttpPost(url, content);

                JObject fjo = (JObject)JObject.Parse(result);
                bool success = Convert.ToBoolean(fjo["success"].ToString());
                if (success == false && fjo["error"].ToString().Equals("no file"))
                {
                    return true;
                }

                JArray list1 = JArray.Parse(fjo["list"].ToString());
                int receive = list1.Count;

                if (success && fjo["error"].ToString().Equals("") && receive == 0)
                {
                    return true;
                }

                int ret = SaveMsgData(list1);
                if (ret == 0)
                {
                    return false;
                }

                return GetMsgData(time);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取消息数据异常");
                return false;
            }
        }

        /// <summary>
        /// 保存消息数据到本地
        /// </summary>
        /// <param name="ja">数据</param>
        /// <returns></returns>
        private static int SaveMsgData(object ja)
        {
            // Same contract as SaveChatData: 0 for empty input or failure, otherwise Insert's
            // result.
            int resultcount = 0;
            if (ja != null && ((JContainer)ja).Count > 0)
            {
                string filepath = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                SQLiteDataHelper db = SQLiteDataHelper.GetSqlServer("data source=" + filepath);
                LockHistoryClass.LockFlagEnter();

                try
                {
                    JArray msgJa = (JArray)ja;
                    string strSQLValue = "";
                    for (int i = 0; i < msgJa.Count; i++)
                    {
                        // Each element is re-parsed into a JObject before its fields are read.
                        JObject fjo = (JObject)JObject.Parse(msgJa[i].ToString());

                        // Builds 18 values per message; content has its single quotes removed
                        // rather than doubled, so "it's" is stored as "its", while the other
                        // fields go through SqlText.
                        strSQLValue += "('" + SqlText(fjo["msgid"]) + "','" + SqlText(fjo["msgtype"]) + "','" + SqlText(fjo["msgsource"]) + "','" + SqlText(fjo["cid"]) + "','" + SqlText(fjo["sid"]) + "','" + SqlText(fjo["createtime"]) + "','" + SqlText(fjo["tick"]) + "','" + fjo["content"].ToString().Replace("'", "") + "','" + SqlText(fjo["mark1"]) + "','" + SqlText(fjo["mark2"]) + "','" + SqlText(fjo["mark3"]) + "','" + SqlText(fjo["mark4"]) + "','" + SqlText(fjo["mark5"]) + "','" + SqlText(fjo["mark6"]) + "','" + SqlText(fjo["mark7"]) + "','" + SqlText(fjo["mark8"]) + "','" + SqlText(fjo["mark9"]) + "','" + SqlText(fjo["mark10"]) + "'),";
                    }
                    // Unlike the chat save, no key list is passed, so Insert gets only the table
                    // name and the value tuples.
                    resultcount = db.Insert("tb_msg", strSQLValue.TrimEnd(','));
                }
                catch (Exception ex)
                {

                    ErrorLog.AddErrorLog(ex, "保存信息数据异常");
                    resultcount = 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            return resultcount;
        }

        /// <summary>
        /// 获取本地该月最大tick
        /// </summary>
        /// <param name="time"></param>
        /// <param name="tableName"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private static string GetMaxTick(DateTime time, object tableName, object filepath)
        {
            // The lock covers the read; GetChatData and GetMsgData take it again separately when
            // they save, so the two steps do not hold it together.
            LockHistoryClass.LockFlagEnter();
            try
            {

                SQLiteDataHelper db = SQLiteDataHelper.GetSqlServer("data source=" + filepath);

                string where = "";
                // tableName is compared as a boxed string, so only the exact text tb_chat filters
                // on starttime; any other name filters on createtime. The window runs from day 01
                // of the month of time to day 01 of the next month, both exclusive; AddMonths
                // moves December to January of the next year.
                if (tableName.Equals("tb_chat"))
                {
                    where = string.Concat("datetime(starttime) >datetime('", time.ToString("yyyy-MM-01").ToString(), "')and datetime(starttime) < datetime('", time.AddMonths(1).ToString("yyyy-MM-01"), "')");
                }
                else
                {
                    where = string.Concat("datetime(createtime) >datetime('", time.ToString("yyyy-MM-01").ToString(), "')and datetime(createtime) < datetime('", time.AddMonths(1).ToString("yyyy-MM-01"), "')");
                }

                // Takes MAX(tick) over the rows in that month window and returns it as text.
                string result = db.GetQuery((string)tableName, "MAX(tick)", where).ToString();

                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "按月份去最大tick异常");
                // An empty string on failure makes the caller start from cursor "0".
                return "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }

        #endregion 菜单-对话历史记录

        /// <summary>
        /// 首页——拉取历史记录分析（数量）
        /// </summary>
        /// <returns></returns>
        public static JArray GetHisDataAnalysis()
        {
            // Returns one object per day with talktime as MM-dd and talkcount as text, or an empty
            // array on failure.
            JArray resultJa = new JArray();

            try
            {
                LockHistoryClass.LockFlagEnter();
                string dbFile1 = PublicClass.GetTordeLioDataPath(MivoLia.Codes.AsApplication.Siteid, PublicClass.DouYinDBname);
                SQLiteConnection con1 = new SQLiteConnection("data source=" + dbFile1);
                con1.Open();

                SQLiteCommand cmd1 = new SQLiteCommand(con1);

                StringBuilder sbCmd = new StringBuilder();
                sbCmd.Append("SELECT aa.*, ifnull(bb.talkcount, 0) AS talkcount ");
                sbCmd.Append("FROM ( ");
                string end = "";
                // Loops d from 3 down to 0, producing four one-row selects from three days ago to
                // today joined by UNION ALL; end is empty only before the first one.
                for (int d = 3; d >= 0; d--)
                {
                    sbCmd.Append(end + " SELECT '" + DateTime.Now.AddDays(d * -1).ToString("MM-dd") + "' as talktime ");
                    end = " UNION ALL ";
                }
                sbCmd.Append(") AS aa ");
                
                // The left join with ifnull gives days without chats a count of 0, so all four
                // days appear.
                sbCmd.Append("LEFT JOIN ( ");
                sbCmd.Append("SELECT strftime('%m-%d', starttime) AS talktime, count(*) AS talkcount FROM tb_chat ");
                // Counts chats that started after midnight three days ago and ended before the end
                // of today; the date parts come from the local clock.
                sbCmd.Append("WHERE starttime > '" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd") + " 00:00:00'AND endtime < '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59' ");
                // Grouping uses the full date while the label is only MM-dd; within four days the
                // labels stay distinct, so the join matches each day once.
                sbCmd.Append("GROUP BY strftime('%Y-%m-%d', starttime) ");
                sbCmd.Append(") bb ON aa.talktime = bb.talktime ");

                cmd1.CommandText = sbCmd.ToString();

                using (SQLiteDataReader data1 = cmd1.ExecuteReader())
                {
                    while (data1.Read())
                    {
                        JObject jo = new JObject();
                        jo.Add("talktime", data1["talktime"]?.ToString());
                        jo.Add("talkcount", data1["talkcount"]?.ToString());

                        resultJa.Add(jo);
                    }
                    data1.Close();
                }
                con1.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "首页拉取历史记录分析异常");
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }

            return resultJa;
        }

        #region 根据时间去接口拉取对话/消息

        /// <summary>
        /// 根据时间去接口拉取对话/消息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetHistoryByTime(string para)
        {
            // Relays the remote response for a time-based chat query, wrapped with success and
            // error.
            JObject resultJo = new JObject();
            string resultError = "";
            bool resultSuccess = false;
            JObject dataJo = new JObject();

            try
            {
                JObject paraJo = (JObject)JObject.Parse(para);
                // JObject.Add throws if para already contains bisid, which ends in the catch with
                // success false.
                paraJo.Add("bisid", MivoLia.Codes.AsApplication.Siteid);

                string url = @"http://douyin.vendor.example/api/Client.ashx?action=gethistorychat";

                // The third argument, 15000, is the value HttpUtil.SendHttpPost receives for this
                // call.
                string result = HttpUtil.SendHttpPost(url, paraJo.ToString(), 15000);

                // An empty reply is treated as a timeout and thrown so that the catch logs it.
                if (string.IsNullOrEmpty(result))
                {
                    throw new Exception("获取对话历史记录超时");
                }

                dataJo = (JObject)JObject.Parse(result);

                // dataJo is already set when success is read, so data carries the parsed response
                // even if reading success then fails.
                resultSuccess = Convert.ToBoolean(dataJo["success"].ToString());

                if (!resultSuccess)
                {
                    // The remote error is copied only when the remote reports failure.
                    resultError = Convert.ToString(dataJo["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取对话历史记录");
            }

            // data is the whole remote response, or an empty object when the call or the parse
            // failed.
            resultJo.Add("error", resultError);
            resultJo.Add("success", resultSuccess);
            resultJo.Add("data", dataJo);

            return resultJo.ToString();
        }


        #region  根据cid获取档案 根据sid 获取对话详细

        /// <summary>
        /// 根据cid获取档案 根据sid 获取对话详细
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetMsgByTime(string para)
        {
            // Same flow as GetHistoryByTime against the message action.
            JObject resultJo = new JObject();
            string resultError = "";
            bool resultSuccess = false;
            JObject dataJo = new JObject();

            try
            {
                JObject paraJo = (JObject)JObject.Parse(para);
                // As in GetHistoryByTime, a bisid key already present in para makes Add throw and
                // the call report failure.
                paraJo.Add("bisid", MivoLia.Codes.AsApplication.Siteid);

                string url = @"http://douyin.vendor.example/api/Client.ashx?action=gethistorymsg";

                string result = HttpUtil.SendHttpPost(url, paraJo.ToString(), 15000);

                if (string.IsNullOrEmpty(result))
                {
                    // An empty reply is treated as a timeout.
                    throw new Exception("根据cid获取档案 根据sid 获取对话详细超时");
                }

                // The parsed response is kept in dataJo and returned as data whatever success
                // says.
                dataJo = (JObject)JObject.Parse(result);

                resultSuccess = Convert.ToBoolean(dataJo["success"].ToString());

                if (!resultSuccess)//结果为否: false
                {
                    // The remote error text is passed through only when success is false.
                    resultError = Convert.ToString(dataJo["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "根据cid获取档案 根据sid 获取对话详细");
            }

            resultJo.Add("error", resultError);
            resultJo.Add("success", resultSuccess);
            resultJo.Add("data", dataJo);

            return resultJo.ToString();

        }

        #endregion 根据sid 获取对话详细

        #endregion 根据时间去接口拉取对话/消息

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private static string SqlText(JToken token)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; O'Neil
            // becomes O''Neil. A null token throws here.
            return token.ToString().Replace("'", "''");
        }
    }
}
