/*
 * Gets scan and usage statistics in two ways. One forwards a JSON request to a cloud service and
 * wraps the reply in a success/message/data envelope. The other reads per-user talk counts from
 * two local SQLite databases for the current site and merges the rows into one JSON array. The
 * database reads run while LockHistoryClass's flag is held, and it is released in a finally block.
 * A helper turns comma-separated search values into named parameters for an IN filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;


using TalleRel.Common;
using System.Runtime.CompilerServices;

namespace TalleRel.Dal
{
    /// <summary>
    /// 二维码扫描记录相关数据s库操作类
    /// </summary>
    public class DaoAnalysisData
    {
        #region 获取累计扫码次数
        /// <summary>
        /// 获取累计扫码次数
        /// </summary>
        /// <param name="para">json字符串</param>
        ///<returns>返回json格式数据</returns>
        public static string GetQrImgData(string para)
        {
            // The envelope is always returned, even on failure. Its data holds the whole parsed
            // reply, or an empty object if the reply was empty or did not parse.
            JObject joRes = new JObject();
            string aflag = "";
            bool bflag = false;
            JObject joEr = new JObject();

            try
            {

                #region 调用云服务接口返回数据
                // The site id is appended directly to the path with no separator.
                string url = @"/serverDataRelay/DataServe/AnalysisData/GetQrImgData" + SystemPara.Siteid;

                string res = HttpUtil.SendHttpPost(url, para);

                // An empty reply is turned into an exception so the catch block records its
                // message and success stays false.
                if (res.Length == 0)
                {
                    throw new Exception("云服务接口无数据！");
                }

                joEr = JObject.Parse(res);
                // When the reply parses but has no success field, ToString on the null token
                // throws, and data still carries the parsed reply.
                bflag = Convert.ToBoolean(joEr["success"].ToString());
                if (!bflag)
                {
                    aflag = Convert.ToString(joEr["message"]);
                }
                #endregion

            }
            catch (System.Exception error)
            {
                aflag = error.Message;
                MyDebug.debug("GetQrImgData 执行错误", error);
            }

            joRes.Add("success", (JToken)bflag);
            joRes.Add("message", (JToken)aflag);
            joRes.Add("data", joEr);

            return joRes.ToString();
        }
        #endregion

        #region 获取登录用户的数据统计

        /// <summary>
        /// 获取登录用户的数据统计信息
        /// </summary>
        /// <param name="para">json字符串</param>
        ///<returns>返回json格式数据</returns>
        public static string GetAysData(string para)
        {
            // Both queries add rows to this one array. Rows from the first database have name and
            // count, while rows from the second have id, username, roomid, count, starttime and
            // endtime.
            JArray jaRes = new JArray();

            try
            {
                // Entered inside the try so that the finally block always pairs it with
                // LockFlagExit.
                LockHistoryClass.LockFlagEnter();
                JObject joo = JObject.Parse(para);
                // date is the start of the range, and timeType is read as its end date in the
                // second query; a missing key throws and yields an empty array.
                string time_date = joo["date"].ToString();
                string time_type = joo["timeType"].ToString();
                string userid = joo["userid"].ToString();
                string userSearch = joo["userSearch"].ToString();
                string roomid = "";

                string dbname = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "/db", PublicClass.clientsDbFileName);
                SQLiteConnection sqlitecon = new SQLiteConnection("data source=" + dbname);
                // Both reads run inside a transaction that is committed once the rows are read.
                using (sqlitecon)
                {
                    sqlitecon.Open();
                    SQLiteTransaction myTrans = sqlitecon.BeginTransaction();
                    using (myTrans)
                    {
                        SQLiteCommand sc = new SQLiteCommand(sqlitecon);
                        using (sc)
                        {
                            // An empty userSearch adds no room filter. A non-empty one is turned
                            // into parameters such as "@search0,@search1" rather than pasted into
                            // the SQL text.
                            if (userSearch != "")
                            {
                                roomid = " and roomid in (" + BuildInParameters(sc, userSearch) + ")";

                            }

                            StringBuilder stb = new StringBuilder();
                            stb.Append("select  id,username,");
                            stb.Append("count(talk.createtime) count ");
                            stb.Append("from talk,visitor where talk.createuserid = visitor.uuid ");
                            // Compares only the first ten characters of each side, which is the
                            // yyyy-MM-dd part when both are stored as ISO text. So any time on the
                            // requested day matches.
                            stb.Append("and SUBSTR(talk.createtime,1,10) = SUBSTR(@time_date,1,10) ");
                            // The room filter is appended to the WHERE clause of this ungrouped
                            // count.
                            stb.Append(" " + roomid);
                            sc.CommandText = stb.ToString();
                            SQLiteParameter param = new SQLiteParameter("@time_date", Convert.ToDateTime(time_date));

                            sc.Parameters.Add(param);

                            using (SQLiteDataReader objDataReader = sc.ExecuteReader())
                            {
                                while (objDataReader.Read())
                                {
                                    JObject jo = new JObject();
                                    jo.Add("name", (JToken)objDataReader["username"].ToString());
                                    jo.Add("count", (JToken)objDataReader["count"].ToString());
                                    jaRes.Add(jo);
                                }
                            }
                        }
                        myTrans.Commit();
                    }
                    sqlitecon.Close();
                }

                // Reuses the same variables against the chat-and-message database. An error here
                // leaves the first database's rows in the result.
                dbname = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "/db", PublicClass.chatAndMsgDbFileName);
                sqlitecon = new SQLiteConnection("data source=" + dbname);
                using (sqlitecon)
                {
                    sqlitecon.Open();
                    SQLiteTransaction myTrans = sqlitecon.BeginTransaction();
                    using (myTrans)
                    {
                        SQLiteCommand sc = new SQLiteCommand(sqlitecon);
                        using (sc)
                        {
                            // The filter is reset and rebuilt because its parameters belong to the
                            // previous command, which is now disposed.
                            roomid = "";
                            if (userSearch != "")
                            {
                                roomid = roomid + " and roomid in (" + BuildInParameters(sc, userSearch) + ")";

                            }
                            StringBuilder stb = new StringBuilder();
                            stb.Append("select  id,username,");
                            stb.Append("roomid,count(talk.createtime) count,");
                            stb.Append("min(talk.createtime) starttime,max(talk.createtime) endtime ");
                            stb.Append("from talk,myuser where talk.createuserid = myuser.id ");
                            // For example, date 2020-03-01 and timeType 2020-03-07 keep talks from
                            // both days and every day between them.
                            stb.Append("and SUBSTR(talk.createtime,1,10) >= SUBSTR(@time_date,1,10) ");
                            stb.Append("and SUBSTR(talk.createtime,1,10) <= SUBSTR(@time_type,1,10) ");
                            stb.Append("group by id,username,roomid ");
                            stb.Append("having count(talk.createtime) > 0 ");
                            // This text comes after HAVING, so the room filter joins the HAVING
                            // condition, which works because roomid is a grouping column.
                            stb.Append(" " + roomid);
                            sc.CommandText = stb.ToString();
                            SQLiteParameter param = new SQLiteParameter("@time_date", Convert.ToDateTime(time_date));
                            SQLiteParameter param1 = new SQLiteParameter("@time_type", Convert.ToDateTime(time_type));
                            sc.Parameters.Add(param);
                            sc.Parameters.Add(param1);
                            using (SQLiteDataReader objDataReader = sc.ExecuteReader())
                            {
                                while (objDataReader.Read())
                                {
                                    JObject jo = new JObject();
                                    // Parsed to int and written back as a string, so a non-numeric
                                    // id throws and stops reading further rows.
                                    int id = int.Parse(objDataReader["id"].ToString());
                                    jo.Add("id", (JToken)id.ToString());
                                    jo.Add("username", (JToken)objDataReader["username"].ToString());
                                    jo.Add("roomid", (JToken)objDataReader["roomid"].ToString());
                                    jo.Add("count", (JToken)objDataReader["count"].ToString());
                                    jo.Add("starttime", (JToken)objDataReader["starttime"].ToString());
                                    jo.Add("endtime", (JToken)objDataReader["endtime"].ToString());
                                    jaRes.Add(jo);
                                }
                            }
                        }
                        myTrans.Commit();
                    }
                    sqlitecon.Close();
                }

            }
            catch (System.Exception error)
            {
                // Errors are only logged, and the caller gets whatever rows were collected before
                // the failure.
                MyDebug.debug("登录用户数据统计执行错误", error);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            // Returned after the lock is released.
            return jaRes.ToString();
        }
        #endregion

        /// <summary>
        /// 为逗号分隔的筛选值创建参数，返回参数名列表
        /// </summary>
        private static string BuildInParameters(SQLiteCommand sc, string values)
        {
            // Names are numbered from the list count, so each call must use a fresh command to
            // avoid duplicate names.
            List<string> names = new List<string>();
            foreach (string item in values.Split(','))
            {
                string name = "@search" + names.Count;
                // Surrounding spaces and quotes are stripped, so " 'a', b" binds "a" and "b". An
                // empty item such as in "a,,b" binds an empty string.
                sc.Parameters.Add(new SQLiteParameter(name, item.Trim().Trim('\'', '"')));
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

    }
}
