/*
 * Brings the current site's local database up to date with the server. It reads the highest tick
 * stored in the local update_timestamps table and sends it in an encrypted POST. For each table
 * the server reports as changed, it then inserts or updates that table's row in update_timestamps.
 * Finally it hands off to SynMessageRecordData, whose result becomes the method's result.
 */
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// Returns true when the server reports nothing changed; otherwise returns
        /// SynMessageRecordData's result. Returns false if anything in the request or bookkeeping
        /// throws.
        /// </summary>
        public async Task<bool> AsycMsgdatarecord(DateTime time)
        {
            JObject RetData = new JObject();
            // Starts at 0, so if reading the local tick fails, the request still goes out and asks
            // from tick 0.
            long tick = 0;
            try
            {
                string dbLocalPath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "_data", "Lr_Base.db");
                string serverTick = await GetMaxTick2(time, "update_timestamps", dbLocalPath);
                // An empty string maps to 0. A non-numeric value makes long.Parse throw; the catch
                // below logs it and the tick stays 0.
                tick = serverTick == "" ? 0 : long.Parse(serverTick);
            }
            catch (Exception e)
            {
                ErrorLog.debug("获取本地数据最大ticket值异常：" + e.Message);
            }

            try
            {
                //接口从服务器更新数据
                JObject GetData = new JObject();
                GetData.Add("maxticket", tick);
                GetData.Add("fast_up_tabletype", 200);
                // Takes only the seconds field of the given time, 0 to 59. For example, 14:05:37
                // sends 37.
                int seconds = Convert.ToInt32(time.ToString("ss"));
                GetData.Add("getled_no_datagroup_tabletype", seconds);
                string ApiName = "GettUpdateDatafSecounds";
                int GetDataNum = 4;
                string BaseUrl = string.Format("http://server.example/web/index.asmx/{0}?getnum={1}&siteid={2}", ApiName, GetDataNum, PublicClass.currentSiteId);
                // Built from the same getnum and site id as the query string. With getnum 4 and
                // site id "12" the key is "4|12".
                string EnKey = GetDataNum.ToString() + "|" + PublicClass.currentSiteId;
                string msg = HttpUtil.SendHttpPost(BaseUrl, TorvoNo.EnString(GetData.ToString(Formatting.None), EnKey, 1));
                RetData = JObject.Parse(msg);
                JArray Result = JArray.Parse(RetData["fast_data_update"].ToString());
                // Blocks the calling thread for 500 ms before any result is examined.
                Thread.Sleep(500);
                // An empty change list ends the method early, so SynMessageRecordData is not
                // called.
                if (Result.Count == 0)
                {
                    return true;
                }

                // The timestamp bookkeeping runs only when Retsult_cnt is "200". Any other value
                // skips it, but SynMessageRecordData still runs.
                if (RetData["Retsult_cnt"].ToString() == "200")
                {
                    JArray JarrayTableName = JArray.Parse(RetData["fast_data_update"].ToString());
                    if (JarrayTableName.Count != 0)
                    {
                        //数据更新完成后记录到最后更改时间表
                        string dbPath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "_data", "Lr_Base.db");
                        SQLiteDataHelper DB = SQLiteDataHelper.GetSqlServer(DbOperationDefault.IxreDorSqlStr + dbPath);
                        StringBuilder sqlStr = new StringBuilder();
                        for (int i = 0; i < JarrayTableName.Count; i++)
                        {
                            JObject model = JObject.Parse(JarrayTableName[i].ToString());
                            //查询更新时间表是否有表数据
                            string getTimeVal = Convert.ToString(DB.GetQuery("update_timestamps", "UpApiRetSpTime", "table_name='" + model["table_name"].ToString().Replace("'", "''") + "'", DbOperationDefault.IxreDorSqlStr + dbPath));
                            // An empty lookup means update_timestamps has no row for this table
                            // name yet.
                            if (getTimeVal == "") //表数据为空执行插入操作
                            {
                                // Text for every new table accumulates in one builder. It is
                                // inserted once after the loop, split on commas.
                                sqlStr.Append(string.Concat(new string[] { "REPLACE INTO update_timestamps (UpApiRetSpTime,SiteId,ServerTableTime,table_name,ApiToolSideType, UpApiFrontTime, UpApiErroTimeRec,table_primary_key_arr,isgetled_botton_update) VALUES(", model["table_name"].ToString(), ",", model["SiteId"].ToString(), ",", model["ServerTableTime"].ToString(), ",", model["ApiBackTime"].ToString(), ",", model["table_primary_key_arr"].ToString(), ",", model["maxticket"].ToString(), ",", model["ApiRetSpTime"].ToString(), ",", model["UpApiErroTimeRec"].ToString(), ",", model["ApiToolSideType"].ToString(), ",", model["UpApiFrontTime"].ToString(), ",0" }));
                            }
                            else
                            {
                                StringBuilder updateStr = new StringBuilder();
                                updateStr.Append(string.Concat(new string[] { "UpApiRetSpTime=", model["ApiRetSpTime"].ToString(), ",UpApiErroTimeRec=", model["UpApiErroTimeRec"].ToString(), ",ApiToolSideType='", model["ApiToolSideType"].ToString(), "',UpApiFrontTime='", model["UpApiFrontTime"].ToString(), "',maxticket=", model["maxticket"].ToString(), ",isgetled_botton_update=0" }));
                                // The assignment text is split on commas into the separate
                                // column=value pieces. The table name has single quotes doubled
                                // inside the filter.
                                DB.Update("update_timestamps", updateStr.ToString().Split(','), "table_name = '" + model["table_name"].ToString().Replace("'", "''") + "'", DbOperationDefault.IxreDorSqlStr + dbPath);
                            }
                        }
                        // Runs once after the loop, with the pieces gathered for all tables that
                        // had no row.
                        DB.Insert("update_timestamps", sqlStr.ToString().Split(','), DbOperationDefault.IxreDorSqlStr + dbPath);
                    }
                }

                //异步更新表数据
                return await SynMessageRecordData(time);
            }
            catch (Exception)
            {
                // Any failure, such as a missing JSON key, a bad response or a database error, is
                // reported as false with no logging.
                return false;
            }
        }
    }
}
