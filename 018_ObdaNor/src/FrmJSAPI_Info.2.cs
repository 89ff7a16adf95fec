/*
 * Handles requests about visitor messages, unread-message flags and visitor profiles. Each public
 * method takes a list of strings, parses its second element as a JSON request where one is needed,
 * and returns a JSON string made of an action name and a text field. The text field holds a
 * second, already serialized JSON object, so callers parse twice. Messages are read and updated
 * through DaoLocalDB and a remote HTTP endpoint, the unread flag comes from
 * PeldaRio.LEAVINGMESSAGECOUNT, and profiles and chat history are read from SQLite files under the
 * site's BDTiny data folder. UpSystemParaMessageInfor clears the counter that GetMessageRed and
 * GetSystemParaMessageInfor test, and most failures are logged and reported as success false
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;

namespace ObdaNor
{
    partial class FrmJSAPI_Info
    {
        /// <summary>
        /// 获取聊天留言列表
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetMessage(List<String> args)
        {
            // Builds a paged list of stored messages. It reads filter and paging values from
            // args[1], asks DaoLocalDB.GetMessAge for a DataSet, and maps each row to a JSON
            // object with the same column names. returnJson gets the data block only when success
            // is true; every other outcome reports just success false.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            JObject datajson = new JObject();
            String contentText = String.Empty;
            Boolean success = false;
            bool issyncdata = false;
            int count = 0;
            JArray listajry = new JArray();
            try
            {
                // Any key missing from the request makes the JValue cast yield null and ToString
                // throw; the outer catch logs it and the reply falls back to success false.
                JObject searchJson = JObject.Parse(args[1]);
                // The day bounds are widened to a whole day: startTime gets midnight and endTime
                // gets 23:59:59 appended after two spaces, and Convert.ToDateTime parses both
                // below.
                string starttime = ((JValue)searchJson["startTime"]).ToString() + "  00:00:00";
                string endtime = ((JValue)searchJson["endTime"]).ToString() + "  23:59:59";
                string id = ((JValue)searchJson["id"]).ToString();
                int pagesize = int.Parse(((JValue)searchJson["pagesize"]).ToString());
                int pageIndex = int.Parse(((JValue)searchJson["pageindex"]).ToString());
                string status = ((JValue)searchJson["status"]).ToString();
                string getcount = ((JValue)searchJson["count"]).ToString();
                string remark = ((JValue)searchJson["remark"]).ToString();
                // pageIndex is turned from a one-based page number into a row offset: page 3 with
                // pagesize 20 gives (3 - 1) * 20 = 40, and page 1 gives 0.
                pageIndex = (pageIndex - 1) * pagesize;
                try
                {
                    // This method and SetMessage both use tb_message.config under the site's
                    // BDTiny data folder, so they read and update the same store.
                    String configfile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_message.config");
                    DataSet messageset = DaoLocalDB.GetMessAge(configfile, id, Convert.ToDateTime(starttime), Convert.ToDateTime(endtime), pagesize, pageIndex, status, getcount, remark);
                    if (messageset != null)
                    {
                        // The DataSet is expected to hold the total count in table 0, first row
                        // and first column, and the page rows in table 1. With a null set or fewer
                        // than two tables nothing is added here, and success is filled in as false
                        // further down.
                        if (messageset.Tables.Count >= 2)
                        {
                            // An empty table 0 makes Rows[0] throw, which lands in the inner catch
                            // with an error text.
                            count = int.Parse(messageset.Tables[0].Rows[0][0].ToString());
                            for (int i = 0; i < messageset.Tables[1].Rows.Count; i++)
                            {
                                DataRow dr = messageset.Tables[1].Rows[i];
                                JObject arydata = new JObject();
                                // Every value is copied as a string via ToString, so DBNull
                                // becomes an empty string and numbers and times arrive as text.
                                arydata.Add("id", dr["id"].ToString());
                                arydata.Add("visitorid", dr["visitorid"].ToString());
                                arydata.Add("oname", dr["oname"].ToString());
                                arydata.Add("appid", dr["appid"].ToString());
                                arydata.Add("apptype", dr["apptype"].ToString());
                                arydata.Add("name", dr["name"].ToString());
                                arydata.Add("phone", dr["phone"].ToString());
                                arydata.Add("weixin", dr["weixin"].ToString());
                                arydata.Add("qq", dr["qq"].ToString());
                                arydata.Add("email", dr["email"].ToString());
                                arydata.Add("title", dr["title"].ToString());
                                arydata.Add("content", dr["content"].ToString());
                                arydata.Add("device", dr["device"].ToString());
                                arydata.Add("useragent", dr["useragent"].ToString());
                                arydata.Add("ip", dr["ip"].ToString());
                                arydata.Add("region", dr["region"].ToString());
                                arydata.Add("addtime", dr["addtime"].ToString());
                                arydata.Add("status", dr["status"].ToString());
                                arydata.Add("statuschangetime", dr["statuschangetime"].ToString());
                                arydata.Add("statuschangeuser", dr["statuschangeuser"].ToString());
                                arydata.Add("tick", dr["tick"].ToString());
                                arydata.Add("remarks", dr["remarks"].ToString());
                                arydata.Add("p1", dr["p1"].ToString());
                                arydata.Add("p2", dr["p2"].ToString());
                                arydata.Add("p3", dr["p3"].ToString());
                                arydata.Add("p4", dr["p4"].ToString());
                                listajry.Add(arydata);
                            }

                            // The total count, not the rows on this page, drives the sync flag. A
                            // later page with no rows but a positive total still leaves issyncdata
                            // false, while a total of zero or less sets it.
                            if (count <= 0)
                            {
                                issyncdata = true;
                            }
                            success = true;
                            datajson.Add("success", success);
                            datajson.Add("issyncdata", issyncdata);
                            datajson.Add("error", "");
                            datajson.Add("totalcount", count);
                            datajson.Add("list", listajry);
                        }
                    }
                }
                catch (Exception es)
                {
                    success = false;
                    datajson.Add("success", success);
                    datajson.Add("error", "获取数据失败：" + es.Message);
                }
            }
            catch (Exception err)
            {
                MyDebug.debug("FrmJSAPI_Info_GetMessage" + err.ToString());
            }
            // Covers paths that never set the flag: an outer parse failure, a null DataSet, or
            // fewer than two tables.
            if (datajson["success"] == null)
            {
                datajson.Add("success", false);
            }
            // The flag is read back from datajson as the string True or False and converted. The
            // data block, including any error text, is attached only when the flag is true.
            if (Convert.ToBoolean(((JValue)datajson["success"]).ToString()))
            {
                returnJson.Add("data", datajson);
            }
            returnJson.Add("success", Convert.ToBoolean(((JValue)datajson["success"]).ToString()));
            // The inner reply is serialized again into the text field, so callers parse the outer
            // object and then parse text.
            result.Add("action", "GetMessageCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 更新、备注
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String SetMessage(List<String> args)
        {
            //{"id":1,"status":"正在跟进","remarks":"111","addtime":"2015-09-25 08:46:19"}
            JObject returnJson = new JObject();
            // Updates a message's status and remark history. It sends the change to a remote
            // endpoint first and only writes to the local store if the server answers resultcode
            // 0. The local write uses the server-returned id and ticks together with the merged
            // remark history, and the reply carries only the success flag.
            JObject result = new JObject();
            JObject datajson = new JObject();
            String contentText = String.Empty;
            Boolean success = false;
            JArray listajry = new JArray();
            try
            {
                try
                {
                    JObject searchJson = JObject.Parse(args[1]);
                    JArray ary = new JArray();
                    string id = ((JValue)searchJson["id"]).ToString().Trim();
                    string status = ((JValue)searchJson["status"]).ToString().Trim();
                    string remarks = ((JValue)searchJson["remarks"]).ToString().Trim();
                    // addtime is used only to derive the yearmonth value sent to the server.
                    string addtime = ((JValue)searchJson["addtime"]).ToString().Trim();
                    string y_remarks = "";
                    DateTime date1 = Convert.ToDateTime(addtime);
                    // yearmonth is the year followed by a two-digit month, with single-digit
                    // months padded by a zero, so month 9 becomes 09 after the four-digit year.
                    addtime = date1.Year.ToString() + (date1.Month.ToString().Length == 1 ? "0" + date1.Month.ToString() : date1.Month.ToString());
                    // arryremark holds the existing remark history as a JSON array. A new entry
                    // with the current time, the current user and the remark text is appended only
                    // when remarks is non-empty, and y_remarks is the whole array serialized
                    // compactly.
                    try
                    {
                        // The empty and non-empty cases end the same way; only the non-empty case
                        // replaces ary with the parsed history.
                        if (JArray.Parse(searchJson["arryremark"].ToString()).Count != 0)
                        {
                            ary = JArray.Parse(searchJson["arryremark"].ToString());
                            if (remarks != "")
                            {
                                JObject jobj1 = new JObject();
                                jobj1.Add("time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                jobj1.Add("user", (string)PeldaRio.USERID);
                                jobj1.Add("remark", remarks);
                                ary.Add(jobj1);
                            }
                            y_remarks = ary.ToString(Newtonsoft.Json.Formatting.None);
                        }
                        else
                        {
                            if (remarks != "")
                            {
                                JObject jobj1 = new JObject();
                                jobj1.Add("time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                jobj1.Add("user", (string)PeldaRio.USERID);
                                jobj1.Add("remark", remarks);
                                ary.Add(jobj1);
                            }
                            y_remarks = ary.ToString(Newtonsoft.Json.Formatting.None);
                        }
                    }
                    catch (Exception es)
                    {
                        // A missing arryremark key, or text that is not a JSON array, lands here.
                        // The history is then rebuilt from ary as it stands, normally empty, so at
                        // most the new remark is kept.
                        if (remarks != "")
                        {
                            JObject jobj1 = new JObject();
                            jobj1.Add("time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            jobj1.Add("user", (string)PeldaRio.USERID);
                            jobj1.Add("remark", remarks);
                            ary.Add(jobj1);
                        }
                        y_remarks = ary.ToString(Newtonsoft.Json.Formatting.None);
                    }
                    // The server receives only the new remark text in remarks, not the history;
                    // the merged history in y_remarks is written only locally.
                    JObject saveobj = new JObject();
                    saveobj.Add("id", id);
                    saveobj.Add("status", status);
                    saveobj.Add("statuschangeuser", (string)PeldaRio.USERID);
                    saveobj.Add("remarks", remarks);
                    saveobj.Add("yearmonth", addtime);
                    string get_key = (string)PeldaRio.SITEID;

                    // apptype is fixed at 6 for this request, and the site id serves both as appid
                    // in the query string and as part of the key.
                    int appTypeWx = 6;
                    string url = String.Format("{0}api/postmsgapi.ashx?apptype={1}&appid={2}&act=updatestatus", "http://messages.example/", appTypeWx, get_key);
                    // content_key joins the apptype, a fixed middle string and the site id. It is
                    // passed with EnumTorvoNoKey.NewSwtKey to TorvoNo.EnString, whose output
                    // becomes the POST body.
                    string content_key = appTypeWx + "KEY_PART_PLACEHOLDER" + get_key;
                    string postUpdateResult = HttpUtil.SendHttpPost(url, TorvoNo.EnString(saveobj.ToString(Newtonsoft.Json.Formatting.None), content_key, EnumTorvoNoKey.NewSwtKey));
                    // The response must be a JSON object with resultcode. Any other code leaves
                    // success false with no error text, and unparsable text or a missing
                    // resultcode throws into the catch.
                    JObject postUpdateJson = JObject.Parse(postUpdateResult.ToString());
                    if (((JValue)postUpdateJson["resultcode"]).ToString() == "0")
                    {
                        // data is parsed as an object that must contain id and ticks. The local
                        // row is updated with the id returned by the server, not the one sent.
                        JObject postVdata = JObject.Parse(postUpdateJson["data"].ToString());
                        string configfile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_message.config");
                        success = DaoLocalDB.UpdateMessAge(configfile, ((JValue)postVdata["id"]).ToString(), (string)PeldaRio.USERID, y_remarks, ((JValue)postVdata["ticks"]).ToString(), status);

                    }
                }
                catch (Exception es)
                {
                    // The error text is stored in datajson, which is never added to this reply.
                    success = false;
                    datajson.Add("error", "更新数据失败：" + es.Message);
                }
            }
            catch (Exception err)
            {
                MyDebug.debug("FrmJSAPI_Info_GetMessage" + err.ToString());
            }

            // success is true only when the remote call returned resultcode 0 and
            // DaoLocalDB.UpdateMessAge then reported true.
            returnJson.Add("success", success);
            result.Add("action", "SetMessageCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取聊天留言提示信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetMessageRed(List<String> args)
        {
            // Reports whether PeldaRio.LEAVINGMESSAGECOUNT is above zero; args is not read, and a
            // zero or negative count gives success false.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean success = false;
            try
            {
                success = PeldaRio.LEAVINGMESSAGECOUNT > 0;
            }
            catch (Exception err)
            {
                MyDebug.debug("LevelMessageIfShowRedFDot Error：", err);
            }
            returnJson.Add("success", success);
            result.Add("action", "GetMessageRedCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取系统参数表留言个数
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetSystemParaMessageInfor(List<String> args)
        {
            // Runs the same check on PeldaRio.LEAVINGMESSAGECOUNT as GetMessageRed but answers
            // under its own action name, which has no CallBack suffix.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean _success = false;
            try
            {
                if (PeldaRio.LEAVINGMESSAGECOUNT>0)
                {
                    _success = true;
                }
                else
                {
                    _success = false;
                }
            }
            catch (Exception err)
            {
                MyDebug.debug("GetSystemParaMessageInfor Error：", err);
            }
            returnJson.Add("success", _success);
            result.Add("action", "GetSystemParaMessageInfor");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 代表留言已读
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String UpSystemParaMessageInfor(List<String> args)
        {
            // Marks messages as read by clearing the counter the two flag methods test and then
            // calling DealingwithMessages with setleavemessageread.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean _success = false;
            try
            {
                // The counter is cleared before the call, so if DealingwithMessages throws, later
                // flag checks already report no unread messages while this reply says success
                // false.
                PeldaRio.LEAVINGMESSAGECOUNT = 0;//留言个数置为0

                DealingwithMessages("setleavemessageread");
                _success = true;
            }
            catch (Exception err)
            {
                MyDebug.debug("GetSystemParaMessageInfor Error：", err);
            }
            returnJson.Add("success", _success);
            result.Add("action", "UpSystemParaMessageInfor");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取BD学员信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetInFoByCid(List<String> args)
        {
            // Gathers the visitor record for cid from tb_clients.config and the chat history for
            // sid from baiduapp.config. Each read has its own try block, so a failure in one still
            // lets the other fill its part. success never changes from true, so callers can only
            // tell a failure from what clientinfo and msglist contain.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean success = true;
            String contentText = String.Empty;
            JObject clientinfo = new JObject();
            JArray msglistarys = new JArray();
            try
            {
                JObject searchJson = JObject.Parse(args[1]);
                String cid = ((JValue)searchJson["cid"]).ToString();
                String sid = ((JValue)searchJson["sid"]).ToString();
                String configfile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                SQLiteConnection conn = new SQLiteConnection("data source=" + configfile);
                
                #region 获取访客信息和最后在线信息
                try
                {
                    // This block's catch is empty, so errors here leave clientinfo partly or
                    // wholly filled without any log entry.
                    conn.Open();//打开数据库
                    SQLiteCommand command = new SQLiteCommand(conn);
                    command.CommandText = "select * from tb_clients where cid=@cid";
                    SQLiteParameter param = new SQLiteParameter("@cid", cid);
                    command.Parameters.Add(param);
                    SQLiteDataReader dr = command.ExecuteReader();
                    // JObject.Add throws on a duplicate key, so if more than one row matched cid
                    // the second row would throw, and clientinfo keeps the complete first row.
                    while (dr.Read())
                    {
                        clientinfo.Add("remark", dr["remark"].ToString());
                        clientinfo.Add("mobile", dr["mobile"].ToString());
                        clientinfo.Add("wechatcode", dr["wechatcode"].ToString());
                        // Some columns are renamed in the reply: userheadurl becomes avatarurl,
                        // username becomes nickname, position becomes region and gender becomes
                        // sex.
                        clientinfo.Add("avatarurl", dr["userheadurl"].ToString());
                        clientinfo.Add("nickname", dr["username"].ToString());
                        clientinfo.Add("region", dr["position"].ToString());
                        clientinfo.Add("age", dr["age"].ToString());
                        clientinfo.Add("qq", dr["qq"].ToString());
                        clientinfo.Add("sex", dr["gender"].ToString());
                        // mark1 holds JSON array text; the length check skips empty text and a
                        // bare [] without parsing them.
                        string mark1 = Convert.ToString(dr["mark1"]);
                        bool isreturnvisit = false;
                        JArray arrys = new JArray();
                        if (mark1 != null && mark1.Length > 2)
                        {
                            arrys = JArray.Parse(mark1);
                            for (int k = 0; k < arrys.Count; k++)
                            {
                                JObject json_v = JObject.Parse(arrys[k].ToString());
                                // Convert.ToString turns a missing formidcreatetime into an empty
                                // string, so such entries are skipped. A present but unparsable
                                // time throws into the empty catch before isreturnvisit and mark1
                                // are added.
                                String formIdTime = Convert.ToString(json_v["formidcreatetime"]);
                                if (formIdTime.Length > 0)
                                {
                                    DateTime formIdDateTime = DateTime.Parse(formIdTime);
                                    DateTime nowTime = DateTime.Now;
                                    TimeSpan daltatime = nowTime - formIdDateTime;
                                    // TimeSpan.Days counts whole days, so an entry 5 days and 23
                                    // hours old gives 5 and counts, while one 6 days old does not.
                                    // A time in the future gives a negative value and also counts.
                                    int endformidhour = daltatime.Days;
                                    //---默认过期时间：6天---
                                    if (endformidhour < 6)
                                    {
                                        isreturnvisit = true;
                                        // Only the first recent entry is used: it is removed from
                                        // the returned list and the loop stops. Nothing is written
                                        // back to the table here.
                                        arrys.Remove(arrys[k]);
                                        break;
                                    }
                                }
                            }
                        }
                        clientinfo.Add("isreturnvisit", isreturnvisit);
                        // JArray.ToString without arguments produces indented text, so mark1 is
                        // returned as a multi-line string, or [] when nothing is left.
                        clientinfo.Add("mark1", arrys.Count != 0 ?arrys.ToString():"[]");
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    conn.Close();
                }
                #endregion 获取访客信息和最后在线信息

                #region 获取聊天记录列表

                String baiduappConfigfile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");
                SQLiteConnection baiduappconn = new SQLiteConnection("data source=" + baiduappConfigfile);
                try
                {
                    baiduappconn.Open();//打开数据库
                    SQLiteCommand command = new SQLiteCommand(baiduappconn);
                    // Messages are read in descending tick order, highest tick first.
                    command.CommandText = "SELECT createtime,content,source,msgtype,tick,username FROM tb_msg WHERE sid=@sid ORDER BY tick desc ";
                    SQLiteParameter param = new SQLiteParameter("@sid", sid);
                    command.Parameters.Add(param);
                    SQLiteDataReader dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        JObject msgobj = new JObject();
                        msgobj.Add("createtime", dr["createtime"].ToString());
                        string _content = dr["content"].ToString();
                        // Only content with msgtype 0 is passed through
                        // EmojiHelper.GetEmojiString; other types are returned as stored.
                        if (dr["msgtype"].ToString().Equals("0"))
                        {
                            _content =  EmojiHelper.GetEmojiString(_content);
                        }
                        msgobj.Add("content",_content);
                        msgobj.Add("source", dr["source"].ToString());
                        msgobj.Add("msgtype", dr["msgtype"].ToString());
                        msgobj.Add("username", dr["username"].ToString());
                        msgobj.Add("tick", dr["tick"].ToString());
                        msglistarys.Add(msgobj);
                    }
                }
                catch (Exception e)
                {
                    MyDebug.debug("FrmJSAPI_Info_GetReportList" + e.ToString());
                }
                finally
                {
                    baiduappconn.Close();
                }
                #endregion 获取聊天记录列表
            }
            catch (Exception err)
            {
                MyDebug.debug("FrmJSAPI_Info_GetReportList" + err.ToString());
            }
            // Both parts are always present in the reply, as an empty object and an empty array
            // when their block failed.
            returnJson.Add("clientinfo", clientinfo);
            returnJson.Add("msglist", msglistarys);
            returnJson.Add("success", success);
            result.Add("action", "GetInFoByCidCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 更新BD学习档案
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String SetInFoByCid(List<String> args)
        {
            // Saves edited profile fields for a cid. UpDoc is called first with the same values,
            // and the local tb_clients row is updated only if it returns true. success reflects
            // only whether the local update touched at least one row.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean _success = false;
            String contentText = String.Empty;
            try
            {
                JObject searchJson = JObject.Parse(args[1]);
                String cid = ((JValue)searchJson["cid"]).ToString();
                String mobile = ((JValue)searchJson["mobile"]).ToString();
                String wechat = ((JValue)searchJson["wechat"]).ToString();
                String remark = ((JValue)searchJson["remark"]).ToString();
                String age = ((JValue)searchJson["age"]).ToString();
                String qq = ((JValue)searchJson["qq"]).ToString();
                bool isopdoc = UpDoc(cid, mobile, wechat, remark, age, qq);
                if (isopdoc)
                {
                    #region 更新档案
                    String configfile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                    SQLiteConnection _conn = new SQLiteConnection("data source=" + configfile);
                    _conn.Open();
                    SQLiteCommand _command = new SQLiteCommand(_conn);
                    _command.CommandText = "select * from tb_clients where cid=@cid";
                    SQLiteParameter _param = new SQLiteParameter("@cid", cid);
                    _command.Parameters.Add(_param);
                    SQLiteDataReader dr = _command.ExecuteReader();
                    // The reader only checks that a row exists for cid; no values are read from
                    // it.
                    bool flag = false;
                    while (dr.Read())
                    {
                        flag = true;
                    }
                    if (!flag)
                    {
                        // A missing row is reported by throwing, which the outer catch logs,
                        // leaving success false.
                        throw new Exception("当前对话未生成档案!");
                    }
                    SQLiteCommand _updateCommand = new SQLiteCommand(_conn);
                    // Only mobile, wechatcode, remark, age and qq are updated, and parameters are
                    // bound by name, so the order they are added in does not matter.
                    _updateCommand.CommandText = "update tb_clients set mobile=@mobile,wechatcode=@wechatcode,remark=@remark,age=@age,qq=@qq where cid=@cid";
                    SQLiteParameter param3 = new SQLiteParameter("@mobile", mobile);
                    SQLiteParameter param4 = new SQLiteParameter("@wechatcode", wechat);
                    SQLiteParameter param5 = new SQLiteParameter("@remark", remark);
                    SQLiteParameter param6 = new SQLiteParameter("@cid", cid);
                    SQLiteParameter param7 = new SQLiteParameter("@age", age);
                    SQLiteParameter param8 = new SQLiteParameter("@qq", qq);
                    _updateCommand.Parameters.Add(param3);
                    _updateCommand.Parameters.Add(param4);
                    _updateCommand.Parameters.Add(param5);
                    _updateCommand.Parameters.Add(param6);
                    _updateCommand.Parameters.Add(param7);
                    _updateCommand.Parameters.Add(param8);
                    int rows = _updateCommand.ExecuteNonQuery();
                    if (rows > 0)
                    {
                        _success = true;
                    }
                    _conn.Close();
                    
                    #endregion 更新档案

                }

            }
            catch (Exception err)
            {
                MyDebug.debug("FrmJSAPI_Info_SetInFoByCid" + err.ToString());
            }

            returnJson.Add("success", _success);
            result.Add("action", "SetInFoByCidCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取绑定杀手锏
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetVisitorArchives(List<String> args)
        {
            // Returns the archive text for a cid from HttpGetVisitorArchives together with the
            // PeldaRio.OPERATORS list. type_name and color_rgb are always empty strings and
            // success is always true, so a failed lookup only leaves visitor empty.
            JObject returnJson = new JObject();
            JObject result = new JObject();
            Boolean _success = true;
            String contentText = String.Empty;
            JObject clientinfo = new JObject();
            JArray msglistarys = new JArray();
            string visitorArchives = "";
            string type_name = "";
            string color_rgb = "";
            try
            {
                JObject searchJson = JObject.Parse(args[1]);
                String cid = ((JValue)searchJson["cid"]).ToString();
                #region 获取档案信息
                visitorArchives = HttpGetVisitorArchives(cid);
                #endregion 获取档案信息
            }
            catch (Exception err)
            {
                MyDebug.debug("FrmJSAPI_Info_GetReportList" + err.ToString());
            }
            returnJson.Add("visitor", visitorArchives);
            returnJson.Add("type_name", type_name);
            returnJson.Add("color_rgb", color_rgb);
            // This line runs outside the try, so an OPERATORS value that is not a JSON array makes
            // the method throw instead of replying, and a null value gives an empty string. The
            // array is re-serialized with indenting and added as a string, not as a nested array.
            returnJson.Add("operators", PeldaRio.OPERATORS!=null? JArray.Parse((string)PeldaRio.OPERATORS).ToString() : "");
            returnJson.Add("success", _success);
            // The action name BindVisitorArchivesCallBack differs from the method name.
            result.Add("action", "BindVisitorArchivesCallBack");
            result.Add("text", returnJson.ToString(Newtonsoft.Json.Formatting.None));
            return result.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
