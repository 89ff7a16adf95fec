/*
 * Answers calls from the embedded HTML page. Three getters return local fan-type, customer and
 * first-page customer data from GetLocalData. UpdateOfflineFlag sets a member flag in SQLite, and
 * SendDeleteComment posts a delete request for a private-letter comment to a remote endpoint, then
 * marks the local GroupInfo row when the server replies OK. Each JObject-returning method answers
 * with a "method" key naming the page callback and a "data" key holding JSON text; an empty result
 * or exception yields {suc:"0", des:message} in its place. Both SQL writers format values into the
 * statement through EscapeSqlText.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;



using Net.HtmlUI;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;




using ZenteTo.Common;
using ZenteTo.Weixin;

namespace ZenteTo
{
	internal partial class FrmJavaScriptAPI
	{
        /// <summary>
        /// 获取所有粉丝类型信息（本地）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetFensiTypeInfoNew(List<string> keys)
        {
            JObject jobject = new JObject();
            try
            {
                // Unlike the other getters, the response object itself is passed to GetLocalData;
                // the method and data keys set below replace any same-named keys it may hold.
                string text = GetLocalData.GetFensiTypeInfo(jobject);
                if (!string.IsNullOrEmpty(text))
                {
                    jobject["method"] = "GetFensiTypeInfoNew_CallBack";
                    jobject["data"] = text;
                }
                else
                {
                    JObject jobject2 = new JObject();
                    jobject2["suc"] = "0";
                    jobject2["des"] = "获取数据异常。";
                    jobject["method"] = "GetFensiTypeInfoNew_CallBack";
                    // The error object is serialized and every backslash removed, so data is a
                    // string of JSON, the same shape as the success branch, where data is the text
                    // GetLocalData returned.
                    jobject["data"] = jobject2.ToString().Replace("\\", "");
                }
            }
            catch (Exception ex)
            {
                JObject jobject3 = new JObject();
                jobject3["suc"] = "0";
                jobject3["des"] = ex.Message;
                jobject["method"] = "GetFensiTypeInfoNew_CallBack";
                jobject["data"] = jobject3.ToString().Replace("\\", "");
                // The page still gets a callback with the exception message, while the log gets a
                // fixed description plus that message.
                Loger.ErrLog("获取所有粉丝类型信息时异常。", ex.Message);
            }
            return jobject;
        }

        /// <summary>
        /// 获取所有客户信息（本地）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetAllCustomersInfo(List<string> keys)
        {
            JObject jobject = new JObject();
            // Setting the callback name before the try means the success, empty and exception
            // paths all carry it without repeating the assignment.
            jobject["method"] = "GetAllCustomersInfo_CallBack";
            try
            {
                string text = GetLocalData.GetAllCustomers();
                if (!string.IsNullOrEmpty(text))
                {
                    jobject["data"] = text;
                }
                else
                {
                    JObject jobject2 = new JObject();
                    jobject2["suc"] = "0";
                    jobject2["des"] = "获取数据异常。";
                    jobject["data"] = jobject2.ToString().Replace("\\", "");
                }
            }
            catch (Exception ex)
            {
                JObject jobject3 = new JObject();
                jobject3["suc"] = "0";
                jobject3["des"] = ex.Message;
                jobject["data"] = jobject3.ToString().Replace("\\", "");
                Loger.ErrLog("获取所有客户信息时异常。", ex.Message);
            }
            return jobject;
        }

        /// <summary>
        /// 获取首页客户信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetFirstCustomersInfo(List<string> keys)
        {
            JObject jobject = new JObject();
            try
            {
                // An empty or null string from GetLocalData is treated like a failure and turned
                // into the suc "0" reply below.
                string text = GetLocalData.GetFirstCustomersInfo();
                if (!string.IsNullOrEmpty(text))
                {
                    jobject["method"] = "GetFirstCustomersInfo_CallBack";
                    jobject["data"] = text;
                }
                else
                {
                    JObject jobject2 = new JObject();
                    jobject2["suc"] = "0";
                    jobject2["des"] = "获取数据异常。";
                    jobject["method"] = "GetFirstCustomersInfo_CallBack";
                    jobject["data"] = jobject2.ToString().Replace("\\", "");
                }
            }
            catch (Exception ex)
            {
                JObject jobject3 = new JObject();
                jobject3["suc"] = "0";
                jobject3["des"] = ex.Message;
                jobject["method"] = "GetFirstCustomersInfo_CallBack";
                jobject["data"] = jobject3.ToString().Replace("\\", "");
                Loger.ErrLog("获取首页客户信息时异常。", ex.Message);
            }
            return jobject;
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateOfflineFlag(List<string> args)
        {
            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            // args[1] must be JSON with WeiboID and Flag; there is no try/catch here, so a missing
            // key or bad JSON throws to the caller.
            JObject jobject = JObject.Parse(args[1]);
            string text = jobject["WeiboID"].ToString();
            string text2 = jobject["Flag"].ToString();
            long flag;
            // A numeric Flag is written unquoted, anything else as a quoted escaped literal: "3"
            // becomes 3, "on" becomes 'on', and "it's" becomes 'it''s'.
            string flagValue = long.TryParse(text2, out flag) ? flag.ToString() : "'" + EscapeSqlText(text2) + "'";
            // Placeholder {1} takes the flag and {0} the WeiboID, so the Format arguments are in
            // the reverse order of their use.
            dataAccessSqlite.ExecuteSql(string.Format("update MemberInfo set Flag = {1} where WeiboID  = '{0}'", EscapeSqlText(text), flagValue));
        }

        /// <summary>
        /// 删除留言（微博私信）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject SendDeleteComment(List<string> args)
        {
            JObject jobject = new JObject();
            try
            {
                // Until PublicData reports initialization complete, the call returns at once; all
                // exits of this method use the convertSendToReplyWb_CallBack name.
                if (!PublicData.Initcomplete)
                {
                    JObject jobject2 = new JObject();
                    jobject2["suc"] = "0";
                    jobject2["des"] = "数据正在初始化，请稍后再试。";
                    jobject["method"] = "convertSendToReplyWb_CallBack";
                    jobject["data"] = jobject2.ToString().Replace("\\", "");
                    return jobject;
                }
                JObject jobject3 = JObject.Parse(args[1]);
                string weiboID = jobject3["WeiboID"].ToString();
                JObject jobject4 = null;
                // The first PublicData.ConfigWeibo entry whose WeiboID equals the request's is
                // used; later duplicates are ignored.
                JObject[] array = (from w in PublicData.ConfigWeibo
                                   where (string)w["WeiboID"] == weiboID
                                   select w).ToArray<JObject>();
                if (array != null && array.Length != 0)
                {
                    jobject4 = array[0];
                }
                // The request is refused and logged when no account matches or the matched account
                // has an empty Token.
                if (jobject4 == null || string.IsNullOrEmpty(ConvertTo.ToObjectString(jobject4["Token"])))
                {
                    Loger.ErrLog("根据微博ID(UID)获取会话Token异常。", jobject3.ToString());
                    JObject jobject5 = new JObject();
                    jobject5["suc"] = "0";
                    jobject5["des"] = "根据微博ID(UID)获取会话Token异常。";
                    jobject["method"] = "convertSendToReplyWb_CallBack";
                    jobject["data"] = jobject5.ToString().Replace("\\", "");
                    return jobject;
                }
                // Inner request body: status_id comes from GroupID and is_batch_delete from
                // IsBatchDelete, both passed on as strings.
                JObject jobject6 = new JObject();
                jobject6["comment_ori_wb_id"] = "";
                jobject6["client_type"] = "h5";
                jobject6["status_id"] = jobject3["GroupID"].ToString();
                jobject6["is_batch_delete"] = jobject3["IsBatchDelete"].ToString();
                JObject jobject7 = new JObject();
                jobject7["logDataID"] = "";
                jobject7["data"] = jobject6;
                // Outer envelope naming the account, the customer and the conversation, with
                // media_type "3", the nested reqData, and operator and space fields from
                // PublicData.
                JObject jobject8 = new JObject();
                jobject8["account_id"] = jobject3["WeiboID"].ToString();
                jobject8["customer_account_id"] = jobject3["CustomerWeiboID"].ToString();
                jobject8["customer_conversation_id"] = jobject3["CustomerSenderUID"].ToString();
                jobject8["media_type"] = "3";
                jobject8["reqData"] = jobject7;
                jobject8["operator_id"] = PublicData.LrID.ToString();
                jobject8["operator_zh_name"] = PublicData.LoginName.ToString();
                jobject8["operator_en_name"] = PublicData.LoginName.ToString();
                jobject8["operate_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jobject8["lr_space_id"] = PublicData.LrID.ToString();
                // The envelope text has "\/" turned into "/" and any remaining backslashes
                // dropped, then is gzip-compressed and URL-encoded for posting.
                string data = System.Web.HttpUtility.UrlEncode(GzipHelper.GZipCompressString(jobject8.ToString().Replace("\\/", "/").Replace("\\", "")));
                // The shared http object is reconfigured on every call: PostMode 0, no keep-alive,
                // a 90 timeout, and the payload sent as the UTF-8 bytes of a "data" field.
                this.http.PostMode = 0;
                this.http.KeepAlive = false;
                this.http.Timeout = 90;
                this.http.AddPostKey("Content-Type", "");
                this.http.AddPostKey("data", System.Text.Encoding.UTF8.GetBytes(data));
                // The URL is PublicData.SendMessageURL with the nested
                // CustomerPrivateLetter.customer_conversation_id inserted; the reply is
                // URL-decoded and then gzip-decompressed, reversing the request encoding.
                string text = System.Web.HttpUtility.UrlDecode(this.http.GetUrl(string.Format(PublicData.SendMessageURL, jobject3["CustomerPrivateLetter"]["customer_conversation_id"].ToString())));
                text = GzipHelper.GZipDecompressString(text);
                if (!string.IsNullOrEmpty(text))
                {
                    JObject jobject9 = JsonConvert.DeserializeObject(text) as JObject;
                    // Only an "info" value of exactly "OK" updates the local row, but the server
                    // reply is forwarded to the page either way; a reply without "info" throws and
                    // is answered by the catch block.
                    if (jobject9["info"].ToString().Equals("OK"))
                    {
                        // Argument order matters: GroupID is matched as the row id, IsBatchDelete
                        // is the value written to is_delete, and MsgType restricts msg_type.
                        this.UpdateLocalCommentState(jobject3["GroupID"].ToString(), jobject3["IsBatchDelete"].ToString(), jobject3["MsgType"].ToString());
                    }
                    jobject["method"] = "convertSendToReplyWb_CallBack";
                    jobject["data"] = jobject9.ToString().Replace("\\", "");
                }
                else
                {
                    JObject jobject10 = new JObject();
                    jobject10["suc"] = "0";
                    jobject10["des"] = "获取数据异常。";
                    jobject["method"] = "convertSendToReplyWb_CallBack";
                    jobject["data"] = jobject10.ToString().Replace("\\", "");
                }
            }
            catch (Exception ex)
            {
                JObject jobject11 = new JObject();
                jobject11["suc"] = "0";
                jobject11["des"] = ex.Message;
                jobject["method"] = "convertSendToReplyWb_CallBack";
                jobject["data"] = jobject11.ToString().Replace("\\", "");
                // Failures here go to the debug log rather than ErrLog.
                Loger.Debug("删除微博私信异常。" + ex.Message, "");
            }
            return jobject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLocalCommentState(string commentID, string statusID, string msgType)
        {
            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            // {2} is the value written and {1} and {0} the filters. For example, GroupID "g1",
            // IsBatchDelete "1" and MsgType "2" give: update GroupInfo set is_delete = '1' where
            // id = 'g1' and msg_type = '2'.
            string text = string.Format("update GroupInfo set is_delete = '{2}' where id = '{1}' and msg_type = '{0}'", EscapeSqlText(msgType), EscapeSqlText(commentID), EscapeSqlText(statusID));
            dataAccessSqlite.ExecuteSql(text);
        }

        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps a value inside its SQL literal, so "O'Neil" becomes
            // "O''Neil"; null stays null, and string.Format renders it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
