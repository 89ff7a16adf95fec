/*
 * Reads and updates fan rows in the local SQLite table Tb_Fans, and exchanges fan and
 * visitor-archive data with two remote HTTP services. The local queries build SQL text by hand,
 * passing each caller value through SqlText, and turn the resulting DataTable into a JArray with
 * ConvertTo helpers. UpdateVisitorArchives runs a chain of steps: an encrypted update to the
 * archives host, then, only if that returns resultcode "0", a plain JSON post to the fans service,
 * and only if that reports success, a local write through UpDocLoacl and UpdateByField. Every
 * public method catches its own exceptions and logs them through ErrorLog. It then returns
 * whatever its result holds at that point, usually the initial value (0, empty object or array,
 * null table, false or empty string).
 */
using System;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VellaRex.Codes.Common;
using System.Data.SQLite;
using VellaRex.Codes.Model;
using System.Collections.Generic;

namespace VellaRex.Codes.Dal
{
    /// <summary> 粉丝
    /// </summary>
    class DaoFans
    {
        /// <summary>
        /// 取得粉丝ticks最大值
        /// </summary>
        /// <returns></returns>
        public static long GetMaxTick()
        {
            // Stays 0 when the query or the conversion throws; what a NULL maximum from an empty
            // table converts to is decided by ConvertTo.ToLong.
            long result = 0;
            try
            {
                // MAX over Ticks gives the single highest value stored locally, so ExecuteScalar
                // is enough to read it.
                string sql = "SELECT max(Ticks) AS Ticks FROM Tb_Fans";

                result = ConvertTo.ToLong(SQLiteDataHelper.ExecuteScalar(SqlLiteUtil.GetDBPath(), sql));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoFans.GetMaxTicks");
            }

            return result;
        }

        /// <summary>
        /// 获取改版粉丝信息
        /// </summary>
        /// <param name="maxticks"></param>
        /// <returns></returns>
        public static JObject GetChangeFansInfo(long maxticks)
        {
            // result is replaced only when the service reports success, so on timeout, parse error
            // or a failed reply the caller gets an empty JObject, never the error response.
            JObject result = new JObject();
            JObject joResult = new JObject();
            try
            {
                JObject joSync = new JObject();

                //---------------------------  生成请求参数 -------------------------
                joSync.Add("siteid", AsApplication.Siteid);
                // The request body is a JSON object holding only siteid and maxticks, sent as its
                // indented string form.
                joSync.Add("maxticks", maxticks);
                string url = @"http://fans-api.example//Api/SettingApi.ashx?action=getChangeFansInfo";
                string sendstr = joSync.ToString();

                //---------------------------  调接口 -------------------------
                string jsonstr = VellaRex.Codes.Common.HttpUtil.SendHttpPost(url, sendstr);
                // An empty reply is turned into an exception so it lands in the catch and the
                // empty result is returned; a null reply also ends there, because reading Length
                // on null throws.
                if (jsonstr.Length == 0)
                {
                    throw new Exception("同步粉丝数据库超时");
                }

                joResult = (JObject)JObject.Parse(jsonstr);
                // A missing "success" key makes the indexer return null and ToString throw, which
                // also falls through to the catch; a JSON true prints as "True", which
                // Convert.ToBoolean accepts.
                bool flag1 = Convert.ToBoolean(joResult["success"].ToString());
                if (flag1)
                {
                    result = joResult;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHistory.GetChangeDbName");
            }

            return result;
        }

        //粉丝查询接口 筛选粉丝列表
        public static DataTable GetByWhere(object where)
        {
            // Stays null when the cast, the query or the table check fails.
            DataTable table = null;
            try
            {
                where = "where 1=1 " + (ConvertTo.IsEmpty((string)where) ? "" : " and " + where);

                // The filter is prefixed with "where 1=1" so an empty filter still yields valid
                // SQL, and a non-empty one follows " and ". For example, "Name='a'" becomes "where
                // 1=1  and Name='a'". The filter text goes in verbatim, so callers must pass
                // ready-formed SQLite condition syntax.
                string sql = string.Format("SELECT XiaoHSId,UserId,Name,Head,Remark,Oname from Tb_Fans {0}", where);

                DataSet ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);

                if (ds != null && ds.Tables.Count == 1 && ds.Tables.Count > 0)
                {
                    table = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoFans.GetMaxTicks");
            }
            return table;
        }

        //浏览客户轨迹
        public static JArray GetLocalfansdetail(object Openid, object xiaohsid)
        {
            // Starts empty so the caller gets an empty array when nothing matches or the query
            // fails.
            JArray result = new JArray();
            try
            {
                // Both ids go through SqlText, which doubles embedded quotes, e.g. O'Neil becomes
                // O''Neil. Rows come back newest first by CreateTime.
                string str = @"SELECT XiaoHSId,
                                        UserId,
                                        Name,
                                        Sex,
                                        City,
                                        Head,
                                        BigHead,
                                        Oname,
                                        Phone,
                                        WeChat,
                                        QQ,
                                        Email,
                                        Age,
                                        Adress,
                                        Label,
                                        VisitorTag,
                                        CreateTime,
                                        Remark
                                        FROM
	                                        Tb_Fans 
                                    WHERE UserId = '" + SqlText(Openid) + "' AND XiaoHSId = '" + SqlText(xiaohsid) + @"'
                                    order by CreateTime desc;";

                DataSet ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), str);
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = (DataTable)ds.Tables[0];
                    // The table is serialized to a JSON string and parsed back into a JArray using
                    // the ConvertTo helpers.
                    result = ConvertTo.ToJArray(ConvertTo.ToJsonStrWithDeraultWay(dt), false);
                }

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalHis");
                // Resets to an empty array on any failure.
                result = new JArray();
            }

            return result;
        }

        //粉丝查询接口 粉丝列表
        public static JArray GetLocalfans(object para, out int count)
        {
            // count is an out parameter, set to 0 up front so it is assigned even if parsing para
            // throws.
            JArray result = new JArray();
            int pageSize = 0;
            int pageNum = 0;
            count = 0;

            try
            {
                // para must be a JSON string. The keys read are xiaohsid, FansId, selectoperator
                // (used as the Oname filter), page_num, page_size, kosid, Remark, TelePhone and
                // WeChat.
                JObject joPara = ConvertTo.ToJObject((string)para, true);
                string xiaohsid = ConvertTo.ToObjectString(joPara["xiaohsid"]);
                string FansId = ConvertTo.ToObjectString(joPara["FansId"]);
                string Oname = ConvertTo.ToObjectString(joPara["selectoperator"]);
                pageNum = ConvertTo.ToInt(joPara["page_num"]);
                pageSize = ConvertTo.ToInt(joPara["page_size"]);
                string kosid = ConvertTo.ToObjectString(joPara["kosid"]);
                string Remark = ConvertTo.ToObjectString(joPara["Remark"]);//备注名
                string TelePhone = ConvertTo.ToObjectString(joPara["TelePhone"]);//电话号码
                string WeChat = ConvertTo.ToObjectString(joPara["WeChat"]);//微信号

                // keywhere collects "AND (...)" fragments with no spaces between them; SQLite
                // still tokenizes them, because each fragment ends in ")" and the next begins with
                // AND.
                string keywhere = "";
                if (!string.IsNullOrEmpty(Oname))
                {
                    keywhere += "AND (Oname='" + SqlText(Oname) + "')";
                }
                if (ConvertTo.IsNotEmpty(kosid))
                {
                    // A kosid of "admin" selects fans whose Mark1 is null or empty. Any other
                    // non-empty kosid must equal Mark1 exactly.
                    if (kosid == "admin")
                    {
                        keywhere += "AND (Mark1 is null or  Mark1 = '')";
                    }
                    else
                    {
                        keywhere += "AND (Mark1='" + SqlText(kosid) + "')";
                    }
                }
                if (!string.IsNullOrEmpty(FansId))
                {
                    keywhere += "AND (UserId='" + SqlText(FansId) + "')";
                }
                if (!string.IsNullOrEmpty(TelePhone))
                {
                    // Phone, WeChat and Remark match as substrings through LIKE '%...%', whereas
                    // Oname, Mark1 and UserId need an exact match.
                    keywhere += "AND (Phone LIKE '%" + SqlText(TelePhone) + "%')";
                }
                if (!string.IsNullOrEmpty(WeChat))
                {
                    keywhere += "AND (WeChat LIKE '%" + SqlText(WeChat) + "%')";
                }
                if (!string.IsNullOrEmpty(Remark))
                {
                    keywhere += "AND (Remark LIKE '%" + SqlText(Remark) + "%')";
                }

                // One command holds two statements: the page query, and a count using the same
                // XiaoHSId and keywhere ({0}/{4}, {1}/{5}), so the total reflects the filter but
                // not the paging. Offset is (pageNum-1)*pageSize; for example, page 3 with size 20
                // gives LIMIT 40,20, and a size of 0 returns no rows.
                string sql = string.Format("SELECT XiaoHSId,\r\n                                        UserId,\r\n                                        Name,\r\n                                        Sex,\r\n                                        City,\r\n                                        Head,\r\n                                        BigHead,\r\n                                        Oname,\r\n                                        Phone,\r\n                                        WeChat,\r\n                                        QQ,\r\n                                        Email,\r\n                                        Age,\r\n                                        Adress,\r\n                                        Label,\r\n                                        VisitorTag,\r\n                                        CreateTime,\r\n                                        Mark1,\r\n                                        Mark2,\r\n                                        Remark\r\n                                        FROM\r\n\t                                        Tb_Fans \r\n                                    WHERE  XiaoHSId = '{0}' {1}\r\n                                    order by CreateTime desc LIMIT {2},{3};select count(*)  FROM Tb_Fans WHERE  XiaoHSId = '{4}' {5} ",
                    SqlText(xiaohsid), keywhere, (pageNum - 1) * pageSize, pageSize, SqlText(xiaohsid), keywhere);

                DataSet ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = (DataTable)ds.Tables[0];
                    result = ConvertTo.ToJArray(ConvertTo.ToJsonStrWithDeraultWay(dt), false);
                    // The second table holds the count. If the helper returned only one table,
                    // this index throws: result keeps the page rows, count stays 0, and the
                    // exception is logged.
                    count = ConvertTo.ToInt(ds.Tables[1].Rows[0][0]);
                }

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalHis");
            }

            return result;
        }

        //根据微信号获取OpenID
        public static JArray GetLocalfansforFollow(object xiaohsid,object oname,object label,object sex,object visitype)
        {
            JArray result = new JArray();
            try
            {
                // The full SELECT is built in keywhere, and each optional filter is appended only
                // when its value is non-empty. Each argument is cast to string, so callers must
                // pass strings or null; any other type throws and the method returns an empty
                // array.
                string keywhere = @"SELECT UserId
                                        FROM
	                                        Tb_Fans 
                                    WHERE XiaoHSId = '" + SqlText(xiaohsid) + "'";


                if (!string.IsNullOrEmpty((string)oname))
                {
                    keywhere += "AND Oname = '" + SqlText(oname) + "'";
                }
                if (!string.IsNullOrEmpty((string)label))
                {
                    keywhere += "AND Label = '" + SqlText(label) + "'";
                }
                if (!string.IsNullOrEmpty((string)sex))
                {
                    keywhere += "AND Sex = '" + SqlText(sex) + "'";
                }
                if (!string.IsNullOrEmpty((string)visitype))
                {
                    keywhere += "AND VisitorTag = '" + SqlText(visitype) + "'";
                }

                DataSet ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), keywhere);
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = (DataTable)ds.Tables[0];
                    // Produces a flat array of UserId strings, one per matching row, in the order
                    // the query returned them.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string head = dt.Rows[i]["UserId"].ToString();
                        result.Add(head);
                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalHis");
            }
            return result;
        }

        //修改访客档案
        public static bool UpdateVisitorArchives(object args, out string errormsg)
        {
            // Becomes true only when both remote updates succeed. If the fans service answers with
            // success false, the method returns false and leaves errormsg empty.
            bool result = false;
            errormsg = "";
            try
            {
                // args must be a JSON string. A JSON null literal deserializes to null and is
                // reported as 参数错误.
                ModVisitorItem modvisitorItem = JsonConvert.DeserializeObject<ModVisitorItem>((string)args);
                if (modvisitorItem == null)
                {
                    errormsg = "参数错误";
                    return false;
                }
                JObject joSend = new JObject() { { "act", "update" } };
                string signString = "";
                string sendstr = "";
                JObject joResult;
                string jsonstr;

                // The id sent to the archives server is userid unchanged if it already contains
                // '&'; otherwise xiaohsid is appended, e.g. "u1" with xiaohsid "x9" becomes
                // "u1&x9".
                if (modvisitorItem.userid.IndexOf('&') != -1)
                {
                    signString = modvisitorItem.userid;
                }
                else
                {
                    signString = modvisitorItem.userid + "&" + modvisitorItem.xiaohsid;
                }

                // An empty visitype is sent as "-1". The other profile fields are passed through
                // unchanged, and the current user id is recorded as updateoperator.
                sendstr = new JObject()
                {
                    { "userid", AsApplication.Userid },
                    { "sn", AsApplication.Token },
                    { "siteid", AsApplication.Siteid },
                    {"id",signString},
                    { "name", modvisitorItem.rename},
                    { "apptype", "21" },
                    { "mobile", modvisitorItem.phone },
                    { "wxcode", modvisitorItem.wechat },
                    { "guishuoperator", modvisitorItem.oname },
                    { "remark", modvisitorItem.Remark },
                    { "qq", modvisitorItem.QQ },
                    { "email", modvisitorItem.Email },
                    { "tags", modvisitorItem.Tags },
                    { "age", modvisitorItem.Age },
                    { "sex", modvisitorItem.Sex },
                    { "adress", modvisitorItem.Adress},
                    { "updateoperator",AsApplication.Userid},
                    {"visitortype",(modvisitorItem.visitype=="")?"-1":modvisitorItem.visitype}
                }.ToString(Formatting.None);

                // The compact JSON payload is encrypted by TorvoNo.EnString with "update" and the
                // ArchivesServer key, then sent under "info" next to act=update.
                joSend.Add("info", TorvoNo.EnString(sendstr, "update", EnumTorvoNoKey.ArchivesServer));

                jsonstr = VellaRex.Codes.Common.HttpUtil.SendHttpPost(@AsApplication.SwtArchivesHost + "api/swtapi.ashx", joSend.ToString(Formatting.None));
                // Unlike GetVisitorArchives, an empty reply here is not retried. The method fails
                // at once with a message the caller can show.
                if (string.IsNullOrEmpty(jsonstr))
                {
                    errormsg = "访客信息更新失败，请重新尝试";
                    return false;
                }

                joResult = JObject.Parse(jsonstr);
                // resultcode is compared as the string "0", so a missing code counts as failure.
                bool flag1 = ConvertTo.ToObjectString(joResult["resultcode"]) == "0";
                if (flag1)
                {
                    string url = @"http://fans-api.example//Api/SettingApi.ashx?action=updatevisitor";
                    // The second call sends the raw userid, not the combined signString, together
                    // with the edited fields and siteid.
                    string fansstr = VellaRex.Codes.Common.HttpUtil.SendHttpPost(url, new JObject() { { "xiaohsid", modvisitorItem.xiaohsid },
                    { "userid", modvisitorItem.userid },
                    { "remark", modvisitorItem.Remark},
                    { "rename", modvisitorItem.rename},
                    { "oname", modvisitorItem.oname},
                    { "phone", modvisitorItem.phone } ,
                    { "wechat", modvisitorItem.wechat },
                    { "qq", modvisitorItem.QQ },
                    { "email", modvisitorItem.Email },
                    { "age", modvisitorItem.Age},
                    { "adress", modvisitorItem.Adress},
                    { "visitype",modvisitorItem.visitype},
                    { "sex",modvisitorItem.Sex},
                    { "tags",modvisitorItem.Tags},
                    { "siteid",AsApplication.Siteid}

                    }.ToString());

                    // An empty reply throws, and the catch copies the exception message into
                    // errormsg.
                    if (fansstr.Length == 0)
                    {
                        throw new Exception("更新粉丝数据库超时");
                    }

                    JObject joFans = JObject.Parse(fansstr);
                    bool success = Convert.ToBoolean(joFans["success"].ToString());
                    if (success)
                    {
                        // The local row key is xiaohsid&userid, which is the reverse order of the
                        // archives id. UpDocLoacl's return value is not checked, so result is true
                        // even when no local row changed.
                        UpDocLoacl(modvisitorItem.xiaohsid + "&" + modvisitorItem.userid, modvisitorItem.xiaohsid, modvisitorItem.userid, modvisitorItem.Remark, modvisitorItem.rename, modvisitorItem.oname, modvisitorItem.phone, modvisitorItem.wechat, modvisitorItem.QQ, modvisitorItem.Email, modvisitorItem.Age, modvisitorItem.Adress, modvisitorItem.visitype, modvisitorItem.Sex, modvisitorItem.Tags, AsApplication.Siteid);
                        result = true;
                    }
                }
                else
                {
                    errormsg = "商务通更新访客档案失败";
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "UpdateVisitorArchives");
            }

            return result;
        }

        /// <summary>
        /// 本地数据库编辑访客档案
        /// </summary>
        /// <param name="JobId"></param>
        /// <param name="userid"></param>
        /// <param name="rename"></param> 
        /// <param name="Remark"></param>
        /// <param name="oname"></param>
        /// <param name="phone"></param>
        /// <param name="wechat"></param>
        /// <returns></returns>
        private static bool UpDocLoacl(object JobId, object xiaohsid, object userid,object Remark , object rename, object oname, object phone, object wechat, object QQ, object Email, object Age, object Adress, object visitype, object Sex, object Tags, object Siteid)
        {
            // Only two columns are written: Remark receives the rename value, and VisitorTag
            // receives visitype. The other parameters are accepted but not written.
            bool result = false;
            try
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("Remark", rename);
               
                dic.Add("VisitorTag", visitype);
                string path = PublicClass.GetTordeLioDataPath(AsApplication.Siteid, PublicClass.XHSDBname);
                bool isOK = false;
                isOK = UpdateByField(path, JobId, dic);
                if (isOK)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "修改本地数据库访客档案异常");
            }

            return result;
        }

        /// <summary>  根据主键更新表中字段
        /// 
        /// </summary>
        /// <param name="path">数据库文件路径</param>
        /// <param name="JobId">主键</param>
        /// <param name="dic">更新字段键值对</param>
        /// <returns></returns>
        public static bool UpdateByField(object path, object JobId, Dictionary<string, object> dic)
        {

            bool result = false;
            try
            {
                // Slot 0 binds @JobId, and the remaining slots follow the dictionary's enumeration
                // order. Each key is used as both column name and parameter name, so keys must be
                // valid column identifiers. Values are bound as parameters, never inlined. For
                // example, {Remark, VisitorTag} yields "Remark=@Remark,VisitorTag=@VisitorTag".
                SQLiteParameter[] paramsup = new SQLiteParameter[dic.Count + 1];
                paramsup[0] = new SQLiteParameter("@JobId", JobId);
                string arrayString = "";
                int num = 1;
                foreach (KeyValuePair<string, object> item in dic)
                {
                    arrayString = arrayString + item.Key + "=@" + item.Key + ",";
                    paramsup[num] = new SQLiteParameter("@" + item.Key, item.Value);
                    num++;
                }

                // Removes the trailing comma. An empty dictionary leaves "set" with no
                // assignments, which SQLite rejects, so the method logs the error and returns
                // false.
                if (arrayString.Length > 0)
                {
                    arrayString = arrayString.Remove(arrayString.Length - 1);
                }
                string sql_up = "UPDATE  Tb_Fans set " + arrayString + "  WHERE JobId = @JobId";

                // true only when at least one row with that JobId was updated.
                result = SQLiteDataHelper.ExecuteSql(SqlLiteUtil.GetDBPath(), sql_up, paramsup) > 0;

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoFans.UpdateByField");
            }
            return result;
        }

        //根据访客编号获取访客档案
        public static string GetVisitorArchives(object visitorid)
        {
            string result = "";
            try
            {
                string siteid = "";
                string jsonstr = "";
                int index = 0;
                // Retries only on an empty reply. The check runs after each call with index 0, 1,
                // 2, 3, so there are at most four attempts, and the fourth breaks out whatever it
                // returns.
                while (true)
                {
                    siteid = AsApplication.Siteid;
                    string str = AsApplication.Userid;

                    JObject joSend = new JObject() { { "act", "get" } };
                    JObject joinfo = new JObject() { { "userid", str }, { "sn", AsApplication.Token }, { "siteid", siteid }, { "id", (string)visitorid }, { "apptype", 21 } };
                    joSend.Add("info", TorvoNo.EnString(joinfo.ToString(Formatting.None), "get", EnumTorvoNoKey.ArchivesServer));

                    jsonstr = VellaRex.Codes.Common.HttpUtil.SendHttpPost(@AsApplication.SwtArchivesHost + "api/swtapi.ashx", joSend.ToString(Formatting.None));
                    if (!string.IsNullOrEmpty(jsonstr) || index > 2)
                    {
                        break;
                    }
                    index++;
                }

                // If every attempt came back empty, parsing throws and the method returns an empty
                // string.
                JObject joResult = JObject.Parse(jsonstr);
                // Here resultcode is read as an int; the update path compares it as a string.
                if (ConvertTo.ToInt(joResult["resultcode"]) == 0)
                {
                    // The info field is decrypted with siteid as the second argument and the
                    // ArchivesServer key. The plain text is returned as is.
                    result = TorvoNo.DeString(ConvertTo.ToObjectString(joResult["info"]), siteid, EnumTorvoNoKey.ArchivesServer);
                }
                else
                {
                    // Failures log the siteid, the visitor id and the raw reply, which helps trace
                    // server-side rejections.
                    ErrorLog.AddLog("get Archives fail1：" + siteid + "," + (string)visitorid + "," + jsonstr);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ServiceHelper_UpdateVisitorArchives");
            }
            return result;
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // value must be a string or null; null is returned unchanged, and concatenation then
            // turns it into an empty value between the quotes. Every single quote is doubled, e.g.
            // a'b becomes a''b.
            string text = (string)value;
            return text == null ? null : text.Replace("'", "''");
        }
    }
}
