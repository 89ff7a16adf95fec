/*
 * Static methods build JSON text for a home page: a red-dot flag for new one-to-one talk, a
 * red-dot flag for leave messages, a red-dot flag plus token from an HTTP post, and a list of
 * online customers read from two SQLite database files. InItGetData appends rows from both
 * databases into one JArray while holding the LockHistoryClass lock, which it releases in its
 * finally block. IfShowRedFDot stores the posted flag in SystemPara.BisIfShowHongDian and returns
 * that stored value when it skips the post. Most methods log errors through MyDebug and return
 * default values, while GetCommpanyCusATalkMsg lets exceptions reach the caller.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using TalleRel.Common;
using TalleRel.BusinessLogic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalleRel.Dal
{
    public class DaoHomeData
    {

        /// <summary>
        /// Returns a JSON object whose only key, HomeDataType.ifshowRedFDot, holds the boolean from
        /// AsycDataBLL.AutoHistoryData, which gets para unchanged.
        /// </summary>
        public static String GetCommpanyCusATalkMsg(string para)
        {
            JObject json = new JObject();
            bool ifnewTalk = false;

            try
            {

                AsycDataBLL bl = new AsycDataBLL();
                if (true)
                {
                    //一对一最近的消息会话 

                    ifnewTalk = bl.AutoHistoryData(para);
                }


            }
            catch (Exception ex)
            {
                // Rethrowing keeps the stack trace, and the caller gets the exception instead of
                // any JSON.
                throw;
            }

            json.Add(HomeDataType.ifshowRedFDot, ifnewTalk);

            string result = json.ToString();

            return result;
        }


        /// <summary>
        /// para must be a JSON object with clientId and siteCode. On any error the rows collected
        /// so far are still returned, down to "[]".
        /// </summary>
        public static String InItGetData(string para)   //初始化拉取在线客户列表
        {

            var array = new JArray();

            try
            {
                    // The finally block pairs this with LockFlagExit, so the lock is released even
                    // when parsing or a query throws.
                    LockHistoryClass.LockFlagEnter();

                    JObject jsonObj = (JObject)JObject.Parse(para);
                    // If the key is missing, the indexer yields null and ToString throws; the
                    // catch below handles it.
                    string clientId = jsonObj["clientId"].ToString();
                    string siteid = jsonObj["siteCode"].ToString();

                    // The file path comes from SystemPara.Siteid, not from the siteCode in para.
                    string dbpath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "", PublicClass.clientsDbFileName);
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbpath))
                    {
                        conn.Open();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            using (SQLiteCommand sqlpoint = new SQLiteCommand(conn))
                            {
                                StringBuilder sql = new StringBuilder();

                                sql.Append(" select * ");
                                sql.Append("        from (select c.*, t.ifMobile, t.ifip6, t.cusDomain, t.newmsg, t.cusUrl, t.cusarea, t.fh");
                                // The inner query takes the ten newest atalkinfo rows for the
                                // client and then groups them by cusFlow. For example, if those
                                // ten rows hold three cusFlow values, three rows remain. The left
                                // join keeps customers that have no tmp_client_list row and fills
                                // their t columns with NULL.
                                sql.Append("        from ( select * from (select * from atalkinfo where clientId_site = @clientId  order by id desc limit 10) group by  atalkinfo.cusFlow) c left join tmp_client_list t on c.cusFlow = t.flow) a ");
                                // The ord_match join is also a left join, so a customer with no
                                // match is still listed.
                                sql.Append("        left join ord_match b on a.cusFlow = b.flow order by id desc");
                                sql.Append(" ");

                                sqlpoint.CommandText = sql.ToString();

                                SQLiteParameter sqliteParameter1 = new SQLiteParameter("@clientId", Convert.ToDateTime(clientId));

                                sqlpoint.Parameters.Add(sqliteParameter1);

                                using (SQLiteDataReader rs = (SQLiteDataReader)sqlpoint.ExecuteReader())
                                {
                                    while (rs.Read())
                                    {
                                        JObject obj = new JObject();
                                        // Only two fields are kept. A NULL column reads as DBNull,
                                        // whose ToString gives an empty string.
                                        obj.Add("cusFlow", rs["cusFlow"].ToString());
                                        obj.Add("cusName", rs["cusName"].ToString());
                                        array.Add(obj);

                                    }

                                }
                            }
                            tran.Commit();
                        }
                        conn.Close();
                    }



                    // The second query reads another database file, found through the same
                    // site-based path helper.
                    dbpath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + "", PublicClass.chatAndMsgDbFileName);

                    //查询出对话表 最新的clientId列表 以及每个clientId对应的最后一条会话cusAndAgent
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbpath))
                    {
                        conn.Open();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            using (SQLiteCommand sqlpoint = new SQLiteCommand(conn))
                            {
                                StringBuilder sql = new StringBuilder();

                                sql.Append(" select * ");
                                sql.Append("   from ( ");
                                sql.Append("  select c.*, d.cusDomain, d.cusArea, d.ip6, d.mappingLink, d.mobile, d.isconn  from (  ");
                                // The first branch takes the latest tmp_cus_chat row per cusFlow.
                                // It adds the newest atalkHistory addtime per cusFlow for this
                                // client as lasttime, then joins the tmp_client_list details for
                                // the same clientIdAndFlow.
                                sql.Append(" select t.*, lasttime  from (select * from (select * from tmp_cus_chat where clientIdAndFlow = @clientIdAndFlow  order by id desc) group by cusFlow) t left join ");
                                sql.Append(" (select max(id) id, cusFlow,clientId,  max(addtime) as lasttime  from atalkHistory   where clientId = @clientId group by  cusFlow, clientid) a   ");
                                sql.Append(" on (t.cusFlow = a.cusFlow) order by lasttime desc ) c  left join (select * from tmp_client_list where clientIdAndFlow = @clientIdAndFlow) d on c.cusFlow = d.cusFlow ");
                                // UNION drops only rows that are identical in every column. A
                                // customer can therefore appear once from each branch when their
                                // values differ, for example when lasttime is NULL in one branch.
                                sql.Append("        union   ");
                                // The second branch regroups its own inner union by cusFlow and
                                // takes max(addtime), so within that branch each cusFlow gives one
                                // row.
                                sql.Append("        select distinct clientIdAndFlow, clientId, cusFlow, first, second, women, third, agentName, groupNameId, linkId, cusName, ifleave, max(addtime) as lasttime, cusDomain, cusArea, ip6, mappingLink, mobile, isconn  from   ");
                                sql.Append("        ((select *  from (select * from tmp_cus_chat where clientIdAndFlow = @clientIdAndFlow  order by id desc) group by cusFlow)  ");
                                sql.Append("        union   ");
                                sql.Append("        (select b.*, lasttime  from (select * from (select * from tmp_cus_chat where clientIdAndFlow = @clientIdAndFlow  order by id desc) group by cusFlow) b left join  ");
                                sql.Append("        ( select max(id) id, cusFlow,clientId,  max(addtime) as lasttime  from atalkHistory  where clientId = @clientId group by cusFlow, clientId )  e  ");
                                sql.Append("        on (b.cusFlow = e.cusFlow) order by e.lasttime desc) )   group by cusFlow order by lasttime desc   ");
                                sql.Append("        ) st    ");
                                sql.Append(" ");

                                sqlpoint.CommandText = sql.ToString();

                                SQLiteParameter sqliteParameter1 = new SQLiteParameter("@clientId", Convert.ToDateTime(clientId));
                                // Each named parameter is bound once and serves every place it
                                // occurs in the query text.
                                SQLiteParameter sqliteParameter2 = new SQLiteParameter("@clientIdAndFlow", Convert.ToDateTime(siteid));

                                sqlpoint.Parameters.Add(sqliteParameter1);
                                sqlpoint.Parameters.Add(sqliteParameter2);

                                using (SQLiteDataReader rs = (SQLiteDataReader)sqlpoint.ExecuteReader())
                                {


                                    while (rs.Read())
                                    {
                                        JObject obj = new JObject();

                                        // A clientId that is empty or not numeric makes int.Parse
                                        // throw. That ends the loop, but rows already added stay
                                        // in the array that is returned.
                                        int clientIdValue = int.Parse(rs["clientId"].ToString());
                                        obj.Add("clientId", clientIdValue.ToString());
                                        obj.Add("agentName", rs["agentName"].ToString());
                                        obj.Add("linkId", rs["linkId"].ToString());
                                        obj.Add("groupNameId", rs["groupNameId"].ToString());
                                        obj.Add("isconn", rs["isconn"].ToString());
                                        obj.Add("ifleave", rs["ifleave"].ToString());



                                        // These objects go into the same array after the first
                                        // query's {cusFlow, cusName} objects, so the result mixes
                                        // two object shapes.
                                        array.Add(obj);

                                    }

                                }
                            }

                            tran.Commit();

                        }

                        conn.Close();
                    }

            }

            catch (Exception ex1)
            {
                // The exception is logged and swallowed, so callers cannot tell an error from a
                // short list.
                MyDebug.debug("DaoHomeData.InItGetData sql执行报错！", ex1);

            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }



            // JArray.ToString produces indented JSON text.
            var   result = ((JArray)array).ToString();


            return result;

        }


        /// <summary>
        /// para is not used. The result always holds cocookToken and the red-dot flag.
        /// </summary>
        public static string IfShowRedFDot(string para)
        {

            JObject json = new JObject();
            string cocookToken = "";
            bool ifshowRedFDot = false;

            try
            {


                // If IfFristJoinHomePage is null, the comparison is false and the cached flag is
                // used.
                if (("False").Equals( SystemPara.IfFristJoinHomePage))
                {
                    JObject requestJson = new JObject();
                    requestJson.Add(LocalCommon.JsonCommonType.siteid, SystemPara.Siteid);
                    string url = "";
                    // The response must parse as a JSON object with an ifshowRedFDot key. A parse
                    // error or a missing key lands in the catch, which leaves the defaults of an
                    // empty token and false.
                    string json1 = HttpUtil.SendHttpPost(url, requestJson.ToString());



                    JObject jsonObj = (JObject)JObject.Parse(json1);
                    if (Convert.ToBoolean(jsonObj[HomeDataType.ifshowRedFDot].ToString()))
                    {
                        // The chained assignment sets both the returned flag and the cached one.
                        // When the flag is false, the cache is left as it was and only the token
                        // is read.
                        SystemPara.BisIfShowHongDian = ifshowRedFDot = true;
                    }
                    else
                    {
                        cocookToken = Convert.ToString(jsonObj["cocookToken"]);
                    }

                    // This line is reached only after the post and parse succeed.
                    SystemPara.IfFristJoinHomePage = "False";
                }
                else
                {
                    ifshowRedFDot = SystemPara.BisIfShowHongDian;
                }

            }
            catch (Exception ex)
            {
                MyDebug.debug("DaoHomeData.IfShowRedFDot 出错！", ex);

            }
            // A fresh object is built, so the output has both keys whether or not the try block
            // completed.
            json = new JObject();
            json.Add("cocookToken", cocookToken);
            json.Add(HomeDataType.ifshowRedFDot, ifshowRedFDot);
            string result = json.ToString();
            return result;

        }



        /// <summary>
        /// para is not used. The flag copies SystemPara.BisLeaveMessageShowHongDian. The token is
        /// always an empty string, which keeps the same two-key shape as IfShowRedFDot.
        /// </summary>
        public static string LevelMessageIfShowRedFDot(string para)
        {
            JObject json = new JObject();
            bool ifshowRedFDot = false;

            try
            {


                if (SystemPara.BisLeaveMessageShowHongDian)
                {
                    ifshowRedFDot = true;
                }
                else
                {
                    ifshowRedFDot = false;
                }




            }
            catch (Exception ex)
            {
                 MyDebug.debug("DaoHomeData.LevelMessageIfShowRedFDot 出错！", ex);

            }
            json = new JObject();

            json.Add("cocookToken", "");
            json.Add(HomeDataType.ifshowRedFDot, ifshowRedFDot);
            string result = json.ToString();
            return result;

        }





    }


}
