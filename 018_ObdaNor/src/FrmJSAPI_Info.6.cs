/*
 * The code serves requests from a script host. Most methods take a list of strings whose second
 * element is a JSON parameter object. They either query local SQLite files or POST JSON to a
 * remote API, then wrap the outcome in a JSON envelope. The envelope holds an "action" callback
 * name and a "text" payload that is itself serialized JSON. GetReturnVisitFriendsInfor can first
 * collect client ids from a chat table by scan source, then filters the clients table and counts
 * each client's recent visit-card entries. The static helpers update a client remotely, save a
 * URL's content to disk and turn strings into SQLite parameter values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using Net;

namespace ObdaNor
{
    partial class FrmJSAPI_Info
    {
        /// <summary>
        /// 更新用户信息
        /// </summary>
        private static bool UpDoc(object cid, object mobile, object Wechat, object Remark, object Age, object QQ)
        {
            // Rlest is never changed, so true is returned only when the POST completes and the
            // reply's "success" field parses as true.
            bool Rlest = true;
            string strURl = "https://miniapp.example/api/Client.ashx?action=updoc";
            JObject jiCPara = new JObject();
            try
            {
                // Each argument is cast to string, so an argument of any other type throws
                // InvalidCastException, which the catch below turns into false.
                jiCPara.Add("siteid", (string)PeldaRio.SITEID);
                jiCPara.Add("cid", (string)cid);
                jiCPara.Add("mobile", (string)mobile);
                jiCPara.Add("wechatcode", (string)Wechat);
                jiCPara.Add("remark", (string)Remark);
                jiCPara.Add("qq", (string)QQ);
                jiCPara.Add("age", (string)Age);
                // The body also carries the current local time as DateTime ticks.
                jiCPara.Add("tick", DateTime.Now.Ticks);
                string ostrRels = HttpUtil.SendHttpPost(strURl, jiCPara.ToString());
                JObject oResult = JObject.Parse(ostrRels);
                // A missing "success" key makes the indexer return null and ToString throw; any
                // text other than "true" or "false" makes Boolean.Parse throw. Both cases end in
                // the catch and return false.
                Boolean bReusccc = Boolean.Parse(oResult["success"].ToString());
                if (bReusccc == false)
                    return false;
            }
            catch (Exception ex)
            {
                // Network, parsing and cast exceptions all collapse into the same false result.
                return false;
            }
            return Rlest;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        public static void HttpDownloadFile(object url, object path)
        {
            try
            {
                // The response body is copied to the file in 1024-byte chunks until Read returns 0
                // at end of stream.
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create((string)url);
                HttpWebResponse result = (HttpWebResponse)myReq.GetResponse();
                Stream receviceStream = result.GetResponseStream();//读取图片流
                byte[] bytes = new byte[1024];
                int n = receviceStream.Read(bytes, 0, bytes.Length);
                // FileMode.Create overwrites an existing file at path or creates a new one.
                FileStream fs = new FileStream((string)path, FileMode.Create);//建立文件流向path写入内容
                while (n > 0)
                {
                    fs.Write(bytes, 0, n);
                    n = receviceStream.Read(bytes, 0, bytes.Length);
                }
                // Any exception from the request, the read or the write lands in the empty handler
                // below, so the method returns normally either way.
                fs.Dispose();
                receviceStream.Dispose();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns a long when the text parses as an integer, so SQLite compares the value
        /// numerically. For example, "30" becomes 30L and " -5" becomes -5L, because the default
        /// integer style allows surrounding spaces and a sign. Text like "3.5" or "abc" is returned
        /// unchanged as a string.
        /// </summary>
        private static object ToSqlValue(string value)
        {
            long number;
            if (long.TryParse(value, out number))
                return number;
            return value;
        }

        /// <summary>
        /// Turns one comma-separated list entry into a parameter value. The entry is trimmed; if it
        /// is wrapped in matching single or double quotes, those are stripped and doubled inner
        /// quotes are unescaped. For example, "'O''Neil'" becomes O'Neil. Unquoted entries go
        /// through ToSqlValue, so "42" becomes 42L.
        /// </summary>
        private static object ToSqlListItem(string item)
        {
            item = item.Trim();
            // The length check keeps a lone quote character from counting as both the opening and
            // the closing quote; such an entry, or one with mismatched quotes, falls through as
            // text.
            if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                return item.Substring(1, item.Length - 2).Replace("''", "'");
            if (item.Length >= 2 && item[0] == '"' && item[item.Length - 1] == '"')
                return item.Substring(1, item.Length - 2).Replace("\"\"", "\"");
            return ToSqlValue(item);
        }
   
        /// <summary>
		/// 获取回访朋友数据
		/// </summary>
		public string GetReturnVisitFriendsInfor(List<string> args)
        {
            string strError = "";
            Boolean strResult = false;
            JObject jResult = new JObject();


            StringBuilder strServiceResult = new StringBuilder();
            JObject strResultJson = new JObject();

            JArray jsReuslt = new JArray();
            try
            {
                // args[1] must be a JSON object with all seven keys. A missing key makes ToString
                // throw on null, which ends in the catch with success false and an empty list.
                JObject Para = JObject.Parse((string)args[1]);
                string strcid = Para["cid"].ToString();
                string strnickname = Para["nickname"].ToString();
                string strposition = Para["position"].ToString();
                string strstartage = Para["startage"].ToString();
                string strendage = Para["endage"].ToString();
                string strgender = Para["gender"].ToString();
                string qrguid = Para["qrguid"].ToString();

                string strcids = "";

                // Both files live in the site's BDTiny data folder. The clients table is read from
                // tb_clients.config, and the chat table from baiduapp.config.
                string path = CommonClass.GetDataPath((string)PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                string path2 = CommonClass.GetDataPath((string)PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");

                #region 所选扫码事件有关联的客户
                // The chat lookup runs only when qrguid is non-empty; it holds a comma-separated
                // list of scan sources.
                if (qrguid.Length != 0)
                {
                    using (var sqliteConn = new System.Data.SQLite.SQLiteConnection("data source=" + path2))
                    {
                        sqliteConn.Open();
                        using (SQLiteCommand sqliteCmd = new SQLiteCommand(sqliteConn))
                        {
                            StringBuilder strWhere2 = new StringBuilder();
                            strWhere2.Append("WHERE 1=1");
                            string[] qrItems = qrguid.Split(',');
                            List<string> qrNames = new List<string>();
                            // Each entry gets its own parameter name, so "a,b" produces "source
                            // in(@source0,@source1)".
                            for (int q = 0; q < qrItems.Length; q++)
                            {
                                string qrName = "@source" + q;
                                qrNames.Add(qrName);
                                sqliteCmd.Parameters.AddWithValue(qrName, ToSqlListItem(qrItems[q]));
                            }
                            strWhere2.Append(" AND  source  in(" + string.Join(",", qrNames.ToArray()) + ")");

                            string strSqlString2 = "select * from tb_chat " + strWhere2.ToString();
                            sqliteCmd.CommandText = strSqlString2.ToString();
                            using (var result = sqliteCmd.ExecuteReader())
                            {
                                while (result.Read())
                                {
                                    // The check looks for the cid text anywhere in the accumulated
                                    // string, ignoring case.
                                    if (strcids.IndexOf(result["cid"].ToString(), StringComparison.OrdinalIgnoreCase) < 0)
                                    {
                                        // Each cid is single-quoted with embedded quotes doubled
                                        // and a trailing comma appended. For example, ab then c'd
                                        // gives "'ab','c''d',".
                                        strcids += "'" + result["cid"].ToString().Replace("'", "''") + "',";
                                    }
                                }
                            }
                        }
                    }
                    // The trailing comma is dropped. With no matching chat rows, the literal null
                    // is used instead, so the later "cid in(null)" selects no rows rather than
                    // dropping the filter.
                    if (strcids != "")
                        strcids = strcids.Substring(0, strcids.Length - 1);
                    else
                        strcids = "null";
                }
                #endregion


                using (var sqliteConn = new System.Data.SQLite.SQLiteConnection("data source=" + path))

                {
                    sqliteConn.Open();
                    using (SQLiteCommand sqliteCmd = new SQLiteCommand(sqliteConn))
                    {
                        StringBuilder strWhere2 = new StringBuilder();
                        strWhere2.Append("WHERE 1=1");

                        // A cid substring filter takes precedence over the id list from the chat
                        // lookup. When qrguid was empty, strcids is "" and no id filter is added.
                        if (strcid.Length != 0)
                        {
                            strWhere2.Append(" AND cid like @cid");
                            sqliteCmd.Parameters.AddWithValue("@cid", "%" + strcid + "%");
                        }
                        else if (strcids.Length != 0)
                            strWhere2.Append(" AND  cid  in(" + strcids + ")");

                        if (strnickname.Length != 0)
                        {
                            strWhere2.Append(" AND  username like @nickname");
                            sqliteCmd.Parameters.AddWithValue("@nickname", "%" + strnickname + "%");
                        }
                        if (strposition.Length != 0)
                        {
                            // One @position parameter is bound once and reused by every OR term.
                            strWhere2.Append(" AND  (city like @position OR country like @position OR country like @position)");
                            sqliteCmd.Parameters.AddWithValue("@position", "%" + strposition + "%");
                        }
                        // Age bounds and gender are bound through ToSqlValue, so numeric input is
                        // compared as an integer rather than as text.
                        if (strstartage.Length != 0)
                        {
                            strWhere2.Append(" AND  age >=@startage");
                            sqliteCmd.Parameters.AddWithValue("@startage", ToSqlValue(strstartage));
                        }
                        if (strendage.Length != 0)
                        {
                            strWhere2.Append(" AND  age <=@endage");
                            sqliteCmd.Parameters.AddWithValue("@endage", ToSqlValue(strendage));
                        }
                        if (strgender.Length != 0)
                        {
                            strWhere2.Append(" AND  gender =@gender");
                            sqliteCmd.Parameters.AddWithValue("@gender", ToSqlValue(strgender));
                        }


                        string strSqlString2 = "select * from tb_clients " + strWhere2.ToString();
                        sqliteCmd.CommandText = strSqlString2.ToString();
                        using (var result = sqliteCmd.ExecuteReader())
                        {
                            while (result.Read())
                            {
                                int n = 0;
                                JObject obj = new JObject();
                                obj.Add("cid", (string)result["cid"].ToString());
                                obj.Add("nickname", (string)result["username"].ToString());
                                obj.Add("avatarurl", (string)result["userheadurl"].ToString());
                                // mark1 holds a JSON array of visit-card objects. Requiring more
                                // than two characters skips empty values and the bare "[]".
                                string strmarkvisitcards = result["mark1"].ToString();
                                if (strmarkvisitcards.Length > 2)
                                {
                                    JArray objmarkvisitcards = JArray.Parse(strmarkvisitcards);
                                    for (int v = 0; v < objmarkvisitcards.Count; v++)
                                    {
                                        JObject ntODVisitCard = JObject.Parse((string)objmarkvisitcards[v].ToString());
                                        // DateTime.Parse uses the current culture. A missing or
                                        // unparseable formidcreatetime throws and aborts the whole
                                        // query, so the caller gets success false and an empty
                                        // list.
                                        DateTime strformidcreatetime = System.DateTime.Parse(ntODVisitCard["formidcreatetime"].ToString());
                                        System.DateTime currentTime = new System.DateTime();
                                        currentTime = System.DateTime.Now;
                                        System.TimeSpan ts = currentTime - strformidcreatetime;
                                        int diffday = ts.Days;
                                        // ts.Days is truncated to whole days. A card created 5
                                        // days 23 hours ago gives 5 and is counted; one created 6
                                        // days ago is not. A future time gives a negative value
                                        // and is also counted.
                                        if (diffday < 6)
                                        {
                                            n = n + 1;
                                        }
                                    }
                                }
                                obj.Add("callbacktimes", n);
                                jsReuslt.Add(obj);
                            }
                        }
                    }

                    // success is set only after every row has been read and converted without
                    // error.
                    strResult = true;
                    sqliteConn.Close();
                }

            }
            catch (Exception ex)
            {
            }

            // The reply's "text" is a serialized string, so the receiver has to parse JSON twice:
            // once for the envelope and once for this payload.
            jResult.Add("success", strResult);
            jResult.Add("list", jsReuslt);
            jResult.Add("error", strError);
            strResultJson.Add("action", "GetReturnVisitFriendsInforCallBack");
            strResultJson.Add("text", jResult.ToString(Formatting.None));
            return strResultJson.ToString(Formatting.None);
        }
        /// <summary>
		/// 开始批量回访
		/// </summary>
		public string StartBacthReturnVisit(List<string> args)
        {

            Boolean result = false;
            string strError = "";
            JObject jResult = new JObject();
            JObject strResultJson = new JObject();
            try
            {
                // The caller's JSON is extended with siteid and username. If the caller already
                // supplied either key, JObject.Add throws on the duplicate name, and the result
                // stays false.
                JObject jiCPara = JObject.Parse((string)args[1]);
                jiCPara.Add("siteid", (string)PeldaRio.SITEID);
                jiCPara.Add("username", (string)PeldaRio.USERID);

                string strURl = "https://miniapp.example/api/ReturnVisit.ashx?action=batchpushservice";

                string strRels = HttpUtil.SendHttpPost(strURl, jiCPara.ToString());
                // An empty reply is treated as a timeout. The exception only routes control to the
                // catch; the caller sees nothing but success false.
                if (strRels.Length == 0)
                    throw new Exception("回访超时");
                JObject oResult = JObject.Parse(strRels);
                strError = oResult["error"].ToString();
                result = Boolean.Parse(oResult["success"].ToString());
            }
            catch (Exception ex)
            {
            }
            // The reply carries only "success".
            jResult.Add("success", result);
            strResultJson.Add("action", "StartBacthReturnVisitCallBack");
            strResultJson.Add("text", jResult.ToString(Formatting.None));
            return strResultJson.ToString(Formatting.None);
        }

        /// <summary>
		/// 下载sdk
		/// </summary>
		public string DownLoadSDK(string DownLoadFileUrl)
        {
            JObject ResultResponse = new JObject();
            int DownLoadFileTemp = 0;
            string ReResultScriptObject = null;
            // The loop body runs exactly once, because it ends with an unconditional break.
            while (true)
            {
                ResultResponse = new JObject();
                try
                {
                    // The archive is fetched from a fixed URL and saved as BDAppletsSDK.rar inside
                    // the given folder. Whatever integer HttpHelper.DownLoadFile returns is passed
                    // back as "text", and an exception is logged and reported as 0.
                    DownLoadFileTemp = HttpHelper.DownLoadFile("https://miniapp.example/BDAppletsSDK.rar", DownLoadFileUrl + "\\BDAppletsSDK.rar");
                }
                catch (Exception ex)
                {
                    MyDebug.debug("下载SDK失败：" + ex.ToString());
                    DownLoadFileTemp = 0;
                }
                ResultResponse.Add("action", "DownLoadSDKResult");
                ResultResponse.Add("text", DownLoadFileTemp);
                ReResultScriptObject = ResultResponse.ToString(Formatting.None);
                break;
            }
            return ReResultScriptObject;
        }

        /// <summary>
		/// 处理消息
		/// </summary>
		/// <param name="strAction"></param>
		public void DealingwithMessages(string strAction)
        {
            try
            {
                // Builds a ProcessMessage whose msgtext is an envelope with the given action. Its
                // "text" is a serialized object with the site id, app type "6", app name and user
                // id.
                JObject jstexts = new JObject();
                jstexts.Add("action", strAction);
                #region 处理消息

                JObject jsmsgs = new JObject();
                jsmsgs.Add("siteid", (string)PeldaRio.SITEID);
                jsmsgs.Add("apptype", "6");
                jsmsgs.Add("appname", "ObdaNor");
                jsmsgs.Add("userid", (string)PeldaRio.USERID);
                jstexts.Add("text", jsmsgs.ToString(Formatting.None));
                ProcessMessage oostrMessage = new ProcessMessage();
                while (true)
                {
                    // The sender id is the window handle converted to a 32-bit integer and written
                    // in decimal.
                    oostrMessage.sendid = (SocketClientHelp.GetWindowHandle().ToInt32()).ToString();
                    break;
                }
                oostrMessage.msgtype = "ObdaNor";
                oostrMessage.msgtext = jstexts.ToString();
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are written to the debug log with a fixed prefix; nothing is returned
                // or rethrown.
                MyDebug.debug("ObdaNor-frmMain:" + ex.ToString());
            }
        }


        /// <summary>
		/// 查询回访朋友
		/// </summary>
		public string QueryVisitFriendsInfor(List<string> args)
        {
            Boolean strResult = false;
            string strError = "";
            JArray total = new JArray();
            JObject jResult = new JObject();
            JObject strResultJson = new JObject();
            try
            {
                // The caller's JSON plus the site id is forwarded unchanged to the remote query
                // endpoint.
                JObject jiCPara = JObject.Parse((string)args[1]);
                jiCPara.Add("siteid", (string)PeldaRio.SITEID);
                string strURl = "https://miniapp.example/api/ReturnVisit.ashx?action=query";
                string strRels = HttpUtil.SendHttpPost(strURl, jiCPara.ToString());
                if (strRels.Length == 0)
                    throw new Exception("回访超时");
                JObject oResult = JObject.Parse(strRels);
                strError = oResult["error"].ToString();
                strResult = Boolean.Parse(oResult["success"].ToString());
                // The reply's "list" is re-parsed as a JArray; a value that is not an array throws
                // here before "list" or "total" are added.
                total = JArray.Parse(oResult["list"].ToString());
                jResult.Add("list", total);
                // "total" is passed on as a string, whatever its JSON type in the reply.
                jResult.Add("total", (string)oResult["total"].ToString());

            }
            catch (Exception ex)
            {
                strError = ex.ToString();
            }
            // "error" and "success" are added after the try, so they appear in every reply,
            // whether or not the call failed.
            jResult.Add("error", strError);
            jResult.Add("success", strResult);
            strResultJson.Add("action", "QueryVisitFriendsInforCallBack");
            strResultJson.Add("text", jResult.ToString(Formatting.None));
            return strResultJson.ToString(Formatting.None);
        }
    }
}
