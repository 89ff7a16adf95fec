/*
 * Data-access helpers for syncing push records ("liuzi") between a remote service and a local
 * SQLite database. The remote methods build a JSON body, POST it to AsApplication.OFFICIAL_URL
 * plus "/Api/SettingApi.ashx" with an action query value, and check the reply's "success" flag.
 * The local methods keep a sync tick in Tb_SyncPushLiuziTicks and query Tb_PushLiuZi with filters
 * built as SQL text, quoting values through EscapeSql. Every method except GetPushLiuZiTick
 * catches its own errors, logs them through ErrorLog and returns an empty value (empty string,
 * empty JObject or JArray, false); GetPushLiuZiTick rethrows instead.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json.Linq;
using VellaRex.Codes.Common;

namespace VellaRex.Codes.Dal
{
    class DaoPushliuzi
    {

        /// <summary>
        /// 获取推送资源列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetPushliuzi(object para)
        {
            // Stays "" unless the POST returns text; the raw reply is returned without being
            // parsed or checked for a success flag.
            string strResult = "";
            try
            {
                // para must be a JSON object string; a null, non-string or malformed value throws
                // and ends in the catch below.
                JObject jsondataPara = JObject.Parse((string)para);
                string postUrl = AsApplication.OFFICIAL_URL + "/Api/SettingApi.ashx?action=getpushliuziInfo";

                strResult = HttpUtil.SendHttpPost(postUrl, jsondataPara.ToString());

                // An empty reply is treated as a timeout and thrown so that it is logged like any
                // other error; a null reply also ends in the catch, through the Length access.
                bool isAccressDb = strResult.Length != 0;
                if (!isAccressDb)
                {
                    throw new Exception("同步留资数据库超时");
                }
            }
            catch (Exception ex)
            {
                // The error is logged, not rethrown, so on the empty-reply path the caller gets
                // "".
                ErrorLog.AddErrorLog(ex, "DaoPushliuzi.GetPushliuzi");
            }
            return strResult;
        }



        /// <summary>
        /// 获取本地留资同步当前时间始
        /// </summary>
        /// <returns></returns>
        public static DataSet GetPushLiuZiTick()
        {
            DataSet ds = null;
            try
            {
                // AddMaxTicks deletes every row before inserting, so after it runs this query
                // yields a single row holding the last stored tick.
                var querySql = "SELECT PushLiuZiTicks FROM Tb_SyncPushLiuziTicks";
                ds = SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), querySql);
            }
            catch (Exception)
            {
                // Unlike the other methods here, a database error reaches the caller instead of
                // being logged.
                throw;
            }

            return ds;
        }


        /// <summary>
        /// 推送信息同步-数据库名称
        /// </summary>
        public static string GetChangeDbName(object para)
        {
            string strResult = string.Empty;
            JObject jsondataShow = new JObject();
            try
            {
                jsondataShow = new JObject();
                jsondataShow.Add("siteid", AsApplication.Siteid);
                // The tick is sent as a string; a non-string para throws InvalidCastException,
                // which is caught and leaves the result empty.
                jsondataShow.Add("PushLiuZiTicks", (string)para);// 时间
                var postUrl = AsApplication.OFFICIAL_URL + "/Api/SettingApi.ashx?action=getChangeDbNameByPushLiuZi";

                string strResponse = HttpUtil.SendHttpPost(postUrl, jsondataShow.ToString());

                bool isAccressDb = strResponse.Length != 0;
                if (!isAccressDb)
                {
                    throw new Exception("同步数据库超时");
                }

                // The reply must be JSON with a "success" field; a missing field makes ToString
                // throw, which is caught and returns "".
                JObject joResult = JObject.Parse(strResponse);
                // For example {"success":true,"data":"abc"} returns abc; a false flag returns "".
                bool bResult = Convert.ToBoolean(joResult["success"].ToString());
                if (bResult)
                    strResult = joResult["data"].ToString();
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushliuzi.GetChangeDbName");

            }
            return strResult;
        }

        /// <summary>
        /// 推送信息同步-根据留资时间以及数据库名称获取留资信息
        /// </summary>
        public static JObject GetChangePushLiuZiInfo(object dbname, object pushliuziticks)
        {
            // The empty JObject returned here stands for both a failed call and a reply whose
            // success flag is false.
            JObject strResult = new JObject();
            JObject resultobj4 = new JObject();
            try
            {
                JObject jsondataShow = new JObject();
                jsondataShow.Add("siteid", AsApplication.Siteid);
                jsondataShow.Add("dbname", (string)dbname);
                jsondataShow.Add("PushLiuZiTicks", (string)pushliuziticks);

                var postUrl = AsApplication.OFFICIAL_URL + "/Api/SettingApi.ashx?action=GetChangePushLiuZiInfo";

                string strResponse = HttpUtil.SendHttpPost(postUrl, jsondataShow.ToString());

                bool isAccressDb = strResponse.Length != 0;
                if (!isAccressDb)
                {
                    throw new Exception("同步数据库超时");
                }

                // On success the whole parsed reply is returned, success flag included, so callers
                // read the payload from it.
                resultobj4 = JObject.Parse(strResponse);
                //判断服务器是否发生异常
                bool bResult = Convert.ToBoolean(resultobj4["success"].ToString());
                if (bResult)
                    return resultobj4;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushliuzi.GetChangePushLiuZiInfo");

            }
            return strResult;
        }


        /// <summary>
        /// Same request flow as GetChangePushLiuZiInfo, but with a different action, the tick sent
        /// under "liuziticks", and a compressed reply body.
        /// </summary>
        public static JObject GetChangePushLiuZiInfoZip(object dbname, object pushliuziticks)
        {
            JObject strResult = new JObject();
            JObject resultobj4 = new JObject();
            try
            {
                JObject jsondataShow = new JObject();
                jsondataShow.Add("siteid", AsApplication.Siteid);
                jsondataShow.Add("dbname", (string)dbname);
                jsondataShow.Add("liuziticks", (string)pushliuziticks);

                var postUrl = AsApplication.OFFICIAL_URL + "/Api/SettingApi.ashx?action=csyncliuzitzip";

                string challengezip = HttpUtil.SendHttpPost(postUrl, jsondataShow.ToString());

                bool isAccressDb = challengezip.Length != 0;
                if (!isAccressDb)
                {
                    throw new Exception("同步数据库超时");
                }

                // The reply text is decompressed by GZipHelper.GZipDecompressString before
                // parsing; a reply that does not decompress throws and returns an empty JObject.
                resultobj4 = JObject.Parse(GZipHelper.GZipDecompressString(challengezip));
                //判断服务器是否发生异常
                bool bResult = Convert.ToBoolean(resultobj4["success"].ToString());
                if (bResult)
                    return resultobj4;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushliuzi.GetChangePushLiuZiInfo");
            }
            return strResult;
        }

        #region 赋值最大同步时间
        /// <summary>
        /// 添加最大时间点
        /// </summary>
        /// <param name="pushliuziTicks"></param>
        public static bool AddMaxTicks(object pushliuziTicks)
        {
            try
            {
                // Both statements run in one command, so the table ends up holding only the newest
                // tick instead of accumulating rows.
                string sql = @"delete from Tb_SyncPushLiuziTicks;
                                 insert into Tb_SyncPushLiuziTicks (PushLiuZiTicks)values(@PushLiuZiTicks)";

                SQLiteParameter ParaInfo = new SQLiteParameter("@PushLiuZiTicks", pushliuziTicks);
                // Returns true only when the helper reports a count above zero.
                return SQLiteDataHelper.ExecuteSql(SqlLiteUtil.GetDBPath(), sql, ParaInfo) > 0 ? true : false;

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushliuzi.AddMaxTicks");
                // Any failure is logged and reported as false, so callers cannot tell an error
                // from a write that changed nothing.
                return false;
            }
        }
        #endregion 赋值最大同步时间

        #region 根据时间区间查询本地留资
        /// <summary>
        /// 查询留资表
        /// </summary>
        /// <returns></returns>
        public static JArray GetLocalPushLiuZi(object para, out int count)
        {
            // On any failure the caller gets an empty array and count 0.
            JArray joResult = new JArray();
            count = 0;
            try
            {
                JObject jsondataPara = ConvertTo.ToJObject((string)para, true);
                var psize = ConvertTo.ToInt(jsondataPara["psize"]);
                var pindex = ConvertTo.ToInt(jsondataPara["pindex"]);
                // times must hold a start and an end separated by " - ".
                var times = (string)ConvertTo.ToObjectString(jsondataPara["times"]);

                // For example "A - B" gives sdate "A" and edate "B"; without the separator, index
                // [1] on the next line throws and is caught.
                string sdate = ((string)times.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0]);//开始时间
                string edate = ((string)times.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[1]);//结束时间

                string xiaohsid = (string)ConvertTo.ToObjectString(jsondataPara["xiaohsid"]);
                string pushtype = (string)ConvertTo.ToObjectString(jsondataPara["pushtype"]);
                string ifCopyWechat = (string)ConvertTo.ToObjectString(jsondataPara["ifCopyWechat"]);
                string phone = (string)ConvertTo.ToObjectString(jsondataPara["Phone"]);
                string wechat = (string)ConvertTo.ToObjectString(jsondataPara["Wechat"]);
                string advertId = (string)ConvertTo.ToObjectString(jsondataPara["advertId"]);
                string advertName = (string)ConvertTo.ToObjectString(jsondataPara["advertName"]);
                string planId = (string)ConvertTo.ToObjectString(jsondataPara["planId"]);
                string planName = (string)ConvertTo.ToObjectString(jsondataPara["planName"]);
                string imageId = (string)ConvertTo.ToObjectString(jsondataPara["imageId"]);
                string imageName = (string)ConvertTo.ToObjectString(jsondataPara["imageName"]);
                string kosid = (string)ConvertTo.ToObjectString(jsondataPara["kosid"]);

                // The BrandUserId filter is always applied; each later fragment starts with "AND"
                // right after the closing ")", which SQLite still parses.
                string sqlWhere = "AND (BrandUserId='" + EscapeSql(xiaohsid) + "')";

                if (ConvertTo.IsNotEmpty(kosid))
                {
                    // A kosid of "admin" selects rows with no Rank2; any other non-empty kosid
                    // must match Rank2 exactly; an empty kosid adds no Rank2 filter.
                    bool isAdmin = kosid == "admin" ? true : false;
                    if (!isAdmin)
                    {
                        sqlWhere += "AND (Rank2='" + EscapeSql(kosid) + "')";
                    }
                    else
                    {
                        sqlWhere += "AND (Rank2 is null or  Rank2 = '')";
                    }
                }

                if (ConvertTo.IsNotEmpty(pushtype))
                    sqlWhere += "AND (PushType='" + EscapeSql(pushtype) + "')";

                if (ConvertTo.IsNotEmpty(ifCopyWechat))
                    sqlWhere += "AND (WechatCopy='" + EscapeSql(ifCopyWechat) + "')";

                // LIKE with % on both sides matches substrings; EscapeSql only doubles quotes, so
                // % or _ in the input act as wildcards.
                if (ConvertTo.IsNotEmpty(phone))
                    sqlWhere += "AND (PhoneNum LIKE '%" + EscapeSql(phone) + "%')";

                if (ConvertTo.IsNotEmpty(wechat))
                    sqlWhere += "AND (Wechat LIKE '%" + EscapeSql(wechat) + "%')";

                if (ConvertTo.IsNotEmpty(advertId))
                    sqlWhere += "AND (AdvertiserId='" + EscapeSql(advertId) + "')";

                if (ConvertTo.IsNotEmpty(advertName))
                    sqlWhere += "AND (AdvertiserName LIKE '%" + EscapeSql(advertName) + "%')";

                if (ConvertTo.IsNotEmpty(planId))
                    sqlWhere += "AND (CampaignId='" + EscapeSql(planId) + "')";

                if (ConvertTo.IsNotEmpty(planName))
                    sqlWhere += "AND (CampaignName LIKE '%" + EscapeSql(planName) + "%')";

                if (ConvertTo.IsNotEmpty(imageId))
                    sqlWhere += "AND (CreativityId='" + EscapeSql(imageId) + "')";

                if (ConvertTo.IsNotEmpty(imageName))
                    sqlWhere += "AND (CreativityName LIKE '%" + EscapeSql(imageName) + "%')";


                // The first statement returns one page ordered newest Rank1 first; the second
                // counts every row matching the same filters, ignoring paging, so the UI can show
                // a total.
                var postData = string.Format(@"SELECT *
                                        FROM
	                                        Tb_PushLiuZi 
                                    WHERE (Rank1 >= '{0}' AND Rank1 <= '{1}')  {2}
                                    order by Rank1 desc
                                    LIMIT {3},{4};
                                    select count(*)  FROM Tb_PushLiuZi 
                                    WHERE (Rank1 >= '{5}' AND Rank1 <= '{6}') {7}
                                    order by Rank1 desc"
                        , EscapeSql(sdate), EscapeSql(edate), sqlWhere, (pindex - 1) * psize, psize, EscapeSql(sdate), EscapeSql(edate), sqlWhere);

                // The two statements yield two tables: Tables[0] holds the page rows and Tables[1]
                // the count.
                DataSet countDs = (DataSet)SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), postData);
                if (countDs != null && countDs.Tables.Count > 0)
                {
                    DataTable dataTable = countDs.Tables[0];
                    joResult = ConvertTo.ToJArray(dataTable.ToJsonStrWithDeraultWay(), false);

                    // The total is read from the first cell of the count statement's table; if
                    // that table is absent, the index throws and is caught with count still 0.
                    count = ConvertTo.ToInt(((DataTable)countDs.Tables[1]).Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetLocalPushLiuZi");
            }
            return joResult;
        }
        #endregion 根据时间区间查询本地留资

        #region 留资详情 
        /// <summary>
        /// 团队对外留资
        /// </summary>
        /// <param name="Openid"></param>
        /// <param name="xiaohsid"></param>
        /// <param name="to_kosuserid"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public static JArray GetLocalliuzidetail(object Openid, object xiaohsid, object to_kosuserid, object StartTime, object EndTime)
        {
            JArray joResult = new JArray();
            try
            {

                // All three IDs must match exactly and Rank1 must fall inclusively between
                // StartTime and EndTime; no paging is applied, so every matching row is returned.
                var postData = @"SELECT *
                                        FROM
	                                        Tb_PushLiuZi 
                                    WHERE UserId = '" + EscapeSql((string)Openid) + "' AND BrandUserId = '" + EscapeSql((string)xiaohsid) + "' AND Rank2 = '" + EscapeSql((string)to_kosuserid) + "'  AND (Rank1 >= '" + EscapeSql((string)StartTime) + "' AND Rank1 <= '" + EscapeSql((string)EndTime) + @"')
                                    order by Rank1 desc;";

                DataSet countDs = (DataSet)SQLiteDataHelper.Query(SqlLiteUtil.GetDBPath(), postData);
                if (countDs != null && countDs.Tables.Count > 0)
                {
                    DataTable dataTable = countDs.Tables[0];
                    joResult = ConvertTo.ToJArray(dataTable.ToJsonStrWithDeraultWay(), false);

                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the label "GetLocalHis" and the caller receives an empty
                // array.
                ErrorLog.AddErrorLog(ex, "GetLocalHis");
            }
            return joResult;
        }
        #endregion 留资详情

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its quoted SQL literal, e.g. O'Neil
            // becomes O''Neil; null stays null, which C# concatenation turns into an empty literal
            // ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
