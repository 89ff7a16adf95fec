/*
 * Wraps the return-visit server calls. Each public method parses the caller's JSON string, adds
 * the configured site id, posts it to a fixed path through HttpUtil.SendHttpPost, and rebuilds the
 * reply as a new JSON string with bSuccess and jMessage, plus jContent and TableName where needed.
 * Query and QuerySubscribe also match each returned item by BIdStr against the local SQLite
 * ReturnVisit table while holding LockHistoryClass's flag. Exceptions are caught and logged
 * through MyDebug, so callers always get a JSON string back. GetAboutToExpireFormIdClient also
 * clears the shared SystemPara.BisIfShowHongDian flag.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using TalleRel.Common;
using Newtonsoft.Json.Linq;
namespace TalleRel.Dal
{
    /// <summary>
    /// Holds no state of its own. Every method takes and returns JSON text, so callers pass strings
    /// rather than typed objects.
    /// </summary>
    public class DaoReturnVisit : Object
    {

        /// <summary>
        /// Posts the caller's query and copies the server's jMessage, bSuccess and jContent. On
        /// success it looks up every item's BIdStr in the local ReturnVisit table and adds
        /// PatientName, AddTime and TelNum to the matching items. For example, if the server
        /// returns three items and two are found locally, those two gain the three fields and the
        /// third is returned as sent.
        /// </summary>
        public static string Query(string para)
        {
            // These defaults are returned when the request fails before they are overwritten:
            // bSuccess false, an empty jContent, and empty jMessage and TableName.
            string str = "";
            bool bol = false;
            JArray jarr = new JArray();
            JObject jobj = new JObject();

            string retSTr = "";

            try
            {
                //如果有回访，首先看看服务器中有新的回访没有

                JObject jsonOjb = (JObject)JObject.Parse(para);




                // JObject.Add throws if the caller's JSON already has a siteId property. The catch
                // below then returns that exception message as jMessage.
                jsonOjb.Add("siteId", TalleRel.Common.SystemPara.Siteid);

                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/QueryReturnVisit";
                string serverReturnVisit = HttpUtil.SendHttpPost(urlCache, jsonOjb.ToString());

                // An empty reply counts as a failure, and the thrown text becomes jMessage in the
                // catch.
                if (serverReturnVisit.Length == 0)
                {
                    throw new Exception("未检测到新的回访信息");
                }
                JObject serObj = (JObject)JObject.Parse(serverReturnVisit);

                // The reply must contain jMessage, bSuccess and jContent. A missing key gives a
                // null token, so ToString throws and the catch takes over. jContent is replaced
                // even when bSuccess is false, so the caller gets the server's array either way.
                str = serObj["jMessage"].ToString();
                bol = bool.Parse(serObj["bSuccess"].ToString());
                jarr = (JArray)JArray.Parse(serObj["jContent"].ToString());
                if (bol)
                {
                    // Builds one SQL placeholder per item, e.g. "@BIdStr0,@BIdStr1,@BIdStr2," for
                    // three items. The trailing comma is cut off when the SQL is built.
                    StringBuilder listBIdtr = new StringBuilder();
                    for (int i = 0; i < jarr.Count; i++)
                    {

                        listBIdtr.Append("@BIdStr" + i + ",");
                    }

                    JArray serverJarr = new JArray();



                    // With no items the builder is empty, and Substring(0, Length - 1) would
                    // throw, so the database is not opened at all.
                    if (listBIdtr.Length > 0)
                    {
                        SQLiteConnection conn = null;
                        try
                        {
                            // The flag is entered before the database is opened and released in
                            // the finally block. Other code using LockHistoryClass is held off
                            // until the lookup ends or fails.
                            LockHistoryClass.LockFlagEnter();
                            // The database file is located under a folder named by the site id.
                            string sqlite_db_path = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + @"\\", PublicClass.clientsDbFileName);
                            conn = new SQLiteConnection(@"Data Source=" + sqlite_db_path);
                            conn.Open();
                            SQLiteCommand cmd = new SQLiteCommand(conn);
                            // Only the placeholders are built into the SQL text. The BIdStr values
                            // are bound as parameters below.
                            cmd.CommandText = "select BIdStr,PatientName,AddTime,TelNum from ReturnVisit where BIdStr in( " + listBIdtr.ToString().Substring(0, listBIdtr.Length - 1) + " )";
                            for (int i = 0; i < jarr.Count; i++)
                            {
                                // Parameter names use the same index i as the placeholders, so
                                // item i's BIdStr fills @BIdStr{i}.
                                cmd.Parameters.AddWithValue("@BIdStr" + i, jarr[i]["BIdStr"].ToString());
                            }

                            // Each local row is copied into serverJarr as four string fields, to
                            // be merged after the connection is closed.
                            SQLiteDataReader reader = cmd.ExecuteReader();
                            while (reader.Read())
                            {
                                JObject tt = new JObject();
                                tt.Add("BIdStr", reader["BIdStr"].ToString());
                                tt.Add("PatientName", reader["PatientName"].ToString());
                                tt.Add("AddTime", reader["AddTime"].ToString());
                                tt.Add("TelNum", reader["TelNum"].ToString());
                                serverJarr.Add(tt);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // The empty catch above discards lookup errors. serverJarr keeps any
                            // rows read before the error, and unmatched items stay as the server
                            // sent them.
                            if (conn != null)
                            {
                                conn.Close();
                            }
                            LockHistoryClass.LockFlagExit();
                        }

                    }
                    // Compares every server item with every local row, so the cost grows with
                    // items times rows.
                    for (int i = 0; i < jarr.Count; i++)
                    {
                        for (int j = 0; j < serverJarr.Count; j++)
                        {
                            if (jarr[i]["BIdStr"].ToString().Equals(serverJarr[j]["BIdStr"].ToString()))
                            {
                                // The item is re-parsed into a fresh JObject before the fields are
                                // added. If it already has one of these keys, or two local rows
                                // share a BIdStr, Add throws and the outer catch ends the merge.
                                JObject jsonObj = (JObject)JObject.Parse(jarr[i].ToString());
                                jsonObj.Add("PatientName", serverJarr[j]["PatientName"].ToString());
                                jsonObj.Add("AddTime", serverJarr[j]["AddTime"].ToString());
                                jsonObj.Add("TelNum", serverJarr[j]["TelNum"].ToString());
                                jarr[i] = jsonObj;
                            }
                        }
                    }
                }
                // TableName is copied only after the merge, so any earlier exception leaves it
                // empty.
                retSTr = serObj["TableName"].ToString();

            }
            catch (Exception err)
            {
                // Only the message is replaced. bol and jarr keep whatever had already been
                // assigned, so a failure after bSuccess was read can still report the server's
                // value.
                str = err.Message;
                MyDebug.debug(err);

            }



            jobj.Add("bSuccess", bol);
            jobj.Add("jContent", jarr);
            jobj.Add("jMessage", str);
            jobj.Add("TableName", retSTr);

            return jobj.ToString();
        }



        /// <summary>
        /// Follows the same steps as Query against the QuerySubscribe path, including the local
        /// ReturnVisit enrichment and the four-key response.
        /// </summary>
        public static string QuerySubscribe(string para)
        {
            string str = "";
            bool bol = false;
            JArray jarr = new JArray();
            JObject jobj = new JObject();

            string retSTr = "";

            try
            {
                //如果有回访，首先看看服务器中有新的回访没有

                JObject jsonOjb = (JObject)JObject.Parse(para);




                // As in Query, a siteId already present in the caller's JSON makes Add throw.
                jsonOjb.Add("siteId", TalleRel.Common.SystemPara.Siteid);

                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/QuerySubscribe";
                string serverReturnVisit = HttpUtil.SendHttpPost(urlCache, jsonOjb.ToString());

                if (serverReturnVisit.Length == 0)
                {
                    throw new Exception("未检测到新的回访信息");
                }
                JObject serObj = (JObject)JObject.Parse(serverReturnVisit);

                str = serObj["jMessage"].ToString();
                bol = bool.Parse(serObj["bSuccess"].ToString());
                jarr = (JArray)JArray.Parse(serObj["jContent"].ToString());
                if (bol)
                {
                    StringBuilder listBIdtr = new StringBuilder();
                    for (int i = 0; i < jarr.Count; i++)
                    {

                        listBIdtr.Append("@BIdStr" + i + ",");
                    }

                    JArray serverJarr = new JArray();



                    // Skips the database when the server returned no items, because trimming an
                    // empty placeholder list would throw.
                    if (listBIdtr.Length > 0)
                    {
                        SQLiteConnection conn = null;
                        try
                        {
                            LockHistoryClass.LockFlagEnter();
                            string sqlite_db_path = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + @"\\", PublicClass.clientsDbFileName);
                            conn = new SQLiteConnection(@"Data Source=" + sqlite_db_path);
                            conn.Open();
                            SQLiteCommand cmd = new SQLiteCommand(conn);
                            cmd.CommandText = "select BIdStr,PatientName,AddTime,TelNum from ReturnVisit where BIdStr in( " + listBIdtr.ToString().Substring(0, listBIdtr.Length - 1) + " )";
                            for (int i = 0; i < jarr.Count; i++)
                            {
                                cmd.Parameters.AddWithValue("@BIdStr" + i, jarr[i]["BIdStr"].ToString());
                            }

                            SQLiteDataReader reader = cmd.ExecuteReader();
                            while (reader.Read())
                            {
                                JObject tt = new JObject();
                                tt.Add("BIdStr", reader["BIdStr"].ToString());
                                tt.Add("PatientName", reader["PatientName"].ToString());
                                tt.Add("AddTime", reader["AddTime"].ToString());
                                tt.Add("TelNum", reader["TelNum"].ToString());
                                serverJarr.Add(tt);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (conn != null)
                            {
                                conn.Close();
                            }
                            // Releases the flag even when opening or reading the database failed.
                            LockHistoryClass.LockFlagExit();
                        }

                    }
                    for (int i = 0; i < jarr.Count; i++)
                    {
                        for (int j = 0; j < serverJarr.Count; j++)
                        {
                            // Matches by BIdStr. A matched item is replaced by an enriched copy,
                            // and unmatched items are left as they are.
                            if (jarr[i]["BIdStr"].ToString().Equals(serverJarr[j]["BIdStr"].ToString()))
                            {
                                JObject jsonObj = (JObject)JObject.Parse(jarr[i].ToString());
                                jsonObj.Add("PatientName", serverJarr[j]["PatientName"].ToString());
                                jsonObj.Add("AddTime", serverJarr[j]["AddTime"].ToString());
                                jsonObj.Add("TelNum", serverJarr[j]["TelNum"].ToString());
                                jarr[i] = jsonObj;
                            }
                        }
                    }
                }
                retSTr = serObj["TableName"].ToString();

            }
            catch (Exception err)
            {
                str = err.Message;
                MyDebug.debug(err);

            }



            jobj.Add("bSuccess", bol);
            jobj.Add("jContent", jarr);
            jobj.Add("jMessage", str);
            jobj.Add("TableName", retSTr);

            return jobj.ToString();
        }


        /// <summary>
        /// Returns the server's jContent array only when the server reports success. Otherwise it
        /// passes on the server's jMessage.
        /// </summary>
        public static string GetReturnVisitFriendsInfor(string para)
        {
            JArray retJarr = new JArray();

            JObject jobjReturn = new JObject();
            string strInfor = "";
            bool bsuccess = false;

            try
            {
                // A malformed para throws here, and the response keeps its defaults, including an
                // empty jMessage.
                JObject jsonObj = (JObject)JObject.Parse(para);




                jsonObj.Add("siteId", TalleRel.Common.SystemPara.Siteid);

                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/GetFriendHfInfor";


                string serverTemp = HttpUtil.SendHttpPost(urlCache, jsonObj.ToString());

                if (serverTemp.Length == 0)
                {
                    throw new Exception("同步服务器发生错误！");
                }

                JObject finalJson = (JObject)JObject.Parse(serverTemp);

                // Convert.ToBoolean accepts "True" or "False" in any case. Any other text throws
                // into the catch.
                if (Convert.ToBoolean(finalJson["bSuccess"].ToString()))
                {
                    retJarr = (JArray)JArray.Parse(finalJson["jContent"].ToString());
                    bsuccess = true;
                }
                else
                {
                    // Convert.ToString gives an empty string when the reply has no jMessage.
                    strInfor = Convert.ToString(finalJson["jMessage"]);
                }
            }
            catch (Exception err)
            {
                // Unlike Query, the exception text is only logged and does not reach jMessage.
                MyDebug.debug("GetReturnVisitFriendsInfor 访异常:", err);
            }

            jobjReturn.Add("jMessage", strInfor);
            jobjReturn.Add("bSuccess", bsuccess);
            jobjReturn.Add("jContent", retJarr);

            return jobjReturn.ToString();
        }



        /// <summary>
        /// Posts to the same AteStartReturnVisit path as AteStartReturnVisit. It returns the
        /// server's jMessage whether or not the call succeeded, and has no jContent.
        /// </summary>
        public static string StartBacthReturnVisit(string para)
        {


            string strInfor = "";


            bool bsuccess = false;


            JObject jsonflushNum = new JObject();
            try
            {
                JObject jobj = (JObject)JObject.Parse(para);



                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/AteStartReturnVisit";

                // siteId is added to the caller's object, so a caller-supplied siteId makes Add
                // throw.
                jobj.Add("siteId", TalleRel.Common.SystemPara.Siteid);
                string serverOut = HttpUtil.SendHttpPost(urlCache, ((JObject)jobj).ToString());


                if (serverOut.Length == 0)
                {
                    throw new Exception("后台访问发生异常！");
                }

                JObject jsonTemp = (JObject)JObject.Parse(serverOut);



                // The message is read before the success flag. If bSuccess cannot be parsed, the
                // server's message is still returned with bSuccess false.
                strInfor = jsonTemp["jMessage"].ToString();
                bsuccess = Convert.ToBoolean(jsonTemp["bSuccess"].ToString());

            }
            catch (Exception err)
            {
                MyDebug.debug("访问异常" + err.Message);
            }





            jsonflushNum.Add("bSuccess", bsuccess);

            jsonflushNum.Add("jMessage", strInfor);
            return jsonflushNum.ToString();

        }

        ///  <summary>
        /// 本函数通过网络查询服务器，得到哪些需要回访
        /// 哪些需要提醒了！
        /// </summary>
        public static string GetAboutToExpireFormIdClient(string para)
        {
            // Returns the server's jContent and a numeric TableName on success. The response's
            // TableName is an integer, not the string used by Query.
            JObject jobjReturn = new JObject();
            string strInfor = "";
            bool bsuccess = false;
            JArray backJarr = new JArray();
            int flushnum = 0;

            try
            {
                JObject jsonObj = (JObject)JObject.Parse(para);




                jsonObj.Add("siteId", TalleRel.Common.SystemPara.Siteid);

                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/GetAboutToExpireFormIdClient";


                string serverTemp = HttpUtil.SendHttpPost(urlCache, jsonObj.ToString());

                if (serverTemp.Length == 0)
                {
                    throw new Exception("同步服务器发生错误！");
                }

                JObject finalJson = (JObject)JObject.Parse(serverTemp);

                // A false bSuccess skips the shared flag update and returns only the server's
                // message.
                if (Convert.ToBoolean(finalJson["bSuccess"].ToString()))
                {
                    backJarr = (JArray)JArray.Parse(finalJson["jContent"].ToString());
                    // TableName must hold integer text. If int.Parse throws, backJarr is already
                    // filled, so the caller gets content with bSuccess false.
                    flushnum = int.Parse(finalJson["TableName"].ToString());

                    // This static flag is shared across the program and is cleared only after both
                    // parses succeed. Other code reading it sees the change at once.
                    TalleRel.Common.SystemPara.BisIfShowHongDian = false;
                    bsuccess = true;
                }
                else
                {
                    strInfor = Convert.ToString(finalJson["jMessage"]);
                }
            }
            catch (Exception err)
            {
                // The log label is the same text used by GetReturnVisitFriendsInfor.
                MyDebug.debug("GetReturnVisitFriendsInfor 访异常:", err);
            }

            jobjReturn.Add("jMessage", strInfor);
            jobjReturn.Add("bSuccess", bsuccess);
            jobjReturn.Add("jContent", backJarr);
            jobjReturn.Add("TableName", flushnum);

            return jobjReturn.ToString();
        }



        /// <summary>
        /// Starts a return visit on the server. On success the message stays empty. On failure the
        /// server's message is returned, unless it matches a CryptoHelper text.
        /// </summary>
        public static string AteStartReturnVisit(string para)
        {


            string strInfor = "";


            bool bsuccess = false;


            JObject jsonflushNum = new JObject();

            try
            {
                JObject jobj = (JObject)JObject.Parse(para);



                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/AteStartReturnVisit";

                jobj.Add("siteId", TalleRel.Common.SystemPara.Siteid);
                string serverOut = HttpUtil.SendHttpPost(urlCache, ((JObject)jobj).ToString());


                if (serverOut.Length == 0)
                {
                    throw new Exception("后台访问发生异常！");
                }

                JObject jsonTemp = (JObject)JObject.Parse(serverOut);



                // Success is reported with an empty jMessage, so callers read the message only on
                // failure.
                if (Convert.ToBoolean(jsonTemp["bSuccess"].ToString()))
                {
                    bsuccess = true;
                }
                else if (Convert.ToString(jsonTemp["jMessage"]).Contains((string)App.Hashing.CryptoHelper.DecryptString(33158)))
                {
                    // When the server message contains the text that CryptoHelper.DecryptString
                    // gives for one identifier, it is replaced by the text DecryptString gives for
                    // another. Any other failure message passes through unchanged.
                    strInfor = (string)App.Hashing.CryptoHelper.DecryptString(33202);
                }
                else
                {
                    strInfor = Convert.ToString(jsonTemp["jMessage"]);
                }

            }
            catch (Exception err)
            {
                MyDebug.debug("GetReturnVisitFriendsInfor 访异常:", err);
            }





            // The response has only jMessage and bSuccess, without jContent or TableName.
            jsonflushNum.Add("jMessage", strInfor);

            jsonflushNum.Add("bSuccess", bsuccess);
            return jsonflushNum.ToString();
        }









        /// <summary>
        /// Asks the server to delete a cache item identified by the caller's JSON. It returns
        /// bSuccess, plus the server's jMessage only when the server reports failure.
        /// </summary>
        public static string DeleteCacheItem(string para)
        {
            string strInfor = "";

            bool bsuccess = false;

            JObject jobjReturn = new JObject();
            try
            {
                JObject jsonOjb = (JObject)JObject.Parse(para);
                jsonOjb.Add("siteId", TalleRel.Common.SystemPara.Siteid);
                string urlCache = "/DcmsYZProject/ReturnVisitWEChat/DeleteCacheItem";


                string serverOut = HttpUtil.SendHttpPost(urlCache, jsonOjb.ToString());

                // An empty reply throws, and the response keeps its defaults: bSuccess false with
                // an empty jMessage.
                if (serverOut.Length == 0)
                {
                    throw new Exception("同步服务器发生错误！");
                }

                JObject jsonTemp = (JObject)JObject.Parse(serverOut);



                // Convert.ToBoolean throws on text other than "true" or "false", and the catch
                // leaves bSuccess false.
                if (Convert.ToBoolean(jsonTemp["bSuccess"].ToString()))
                {
                    bsuccess = true;
                }
                else
                {
                    strInfor = Convert.ToString(jsonTemp["jMessage"]);

                }

            }
            catch (Exception err)
            {
                // Exceptions are only logged, so the caller sees bSuccess false with no message.
                MyDebug.debug("发生异常", err);
            }

            jobjReturn.Add("jMessage", strInfor);

            jobjReturn.Add("bSuccess", bsuccess);
            return jobjReturn.ToString();
        }
    }

}
