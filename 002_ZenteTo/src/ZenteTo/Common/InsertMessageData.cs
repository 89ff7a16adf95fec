/*
 * Records incoming reply messages of five kinds (text, image path, image URL, pass-through comment
 * and article) as Weibo_MsgInfo rows in SQLite. Each method takes the request as a JObject and
 * rejects a null request or a null or empty MsgDBID. It then copies the time, sender, receiver and
 * customer-service fields from fixed keys, fills the message body for its kind, and stamps the
 * same fixed state markers. The row is written with DataAccessSqlite.Add, and a count above zero
 * means success. On failure the row is serialized with PublicData.JsonSetting1 into an error log
 * together with MsgDBID. The methods share no state and can be called in any order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Web;
using ZenteTo.Model;

namespace ZenteTo.Common
{
    /// <summary>
    /// Holds only static methods, and each call builds and inserts one new record. MsgDBID is used
    /// only in the guard and the error log and is never stored in the row.
    /// </summary>
    class InsertMessageData
    {
        #region InsertResponseMessageDataText(将回馈消息插入活动信息表,文本类型)
        /// <summary>
        /// 将回馈消息插入活动信息表,文本类型
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="MsgDBID"></param>
        /// <param name="msgText"></param>
        /// <returns></returns>
        public static bool InsertResponseMessageDataText(object reqObj, object MsgDBID, object msgText)
        {
            bool flage = false;
            // MsgDBID must be a string or null, because any other type makes the cast throw
            // InvalidCastException before the guard can return false. A null reqObj or a null or
            // empty id returns false with no insert and no log entry.
            if (reqObj == null || string.IsNullOrEmpty((string)MsgDBID))
            {
                return flage;
            }

            #region 数据插入

            Weibo_MsgInfo memberMsgInfo = new Weibo_MsgInfo();
            // reqObj is cast to JObject on every field read, so any other JToken type throws
            // InvalidCastException. Created_at comes from the request's createdTime, while
            // Create_Time below is the local time of the insert.
            memberMsgInfo.Created_at = ConvertTo.ToDateTime(ConvertTo.ToObjectString(((JObject)reqObj)["createdTime"]));
            memberMsgInfo.Company_UID = ConvertTo.ToObjectString(((JObject)reqObj)["nick"]);
            // Msg_Description carries the kind of message, while Msg_Type stays "Text" in all five
            // methods, including the image ones.
            memberMsgInfo.Msg_Description = "Message";
            memberMsgInfo.Msg_Type = "Text";
            memberMsgInfo.Msg_SubType = string.Empty;
            memberMsgInfo.Receiver_ID = ConvertTo.ToObjectString(((JObject)reqObj)["touser"]);
            memberMsgInfo.Sender_ID = ConvertTo.ToObjectString(((JObject)reqObj)["accNo"]);
            memberMsgInfo.SWT_CS_ID = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_ID"]);
            memberMsgInfo.SWT_CS_Name = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_Name"]);
            // The text is HTML-encoded first, and the URL-encoded copy is then made from the
            // encoded text, not the raw input. For example "a&b" becomes "a&amp;b", then
            // "a%26amp%3bb". A space becomes "+".
            memberMsgInfo.Msg_Text = System.Web.HttpUtility.HtmlEncode((string)msgText);
            // Msg_Data holds the same HTML-encoded text, so no stored field keeps msgText in its
            // raw form.
            memberMsgInfo.Msg_Data = memberMsgInfo.Msg_Text;
            memberMsgInfo.Msg_Data_UrlEncode = System.Web.HttpUtility.UrlEncode(memberMsgInfo.Msg_Text, System.Text.Encoding.UTF8);
            memberMsgInfo.Msg_Full = string.Empty;
            // Formatting a single literal with "{0}" yields that literal unchanged, so Send_State
            // and State get the same fixed values as in the other methods.
            memberMsgInfo.Send_State = string.Format("{0}", "已处理");
            memberMsgInfo.State = string.Format("{0}", "0");
            memberMsgInfo.Operate_Flag = "0";
            memberMsgInfo.Create_Time = DateTime.Now;
            // Ticks starts at zero. ID is a new GUID in "N" form, which is 32 hex digits with no
            // hyphens, for example 0f8fad5bd9cb469fa16570867728950e.
            memberMsgInfo.Ticks = 0;
            // SWT_MsgType and Msg_Follow are set to the same constants in all five methods.
            memberMsgInfo.SWT_MsgType = "EMC_SWT_MsgType_Rec";
            memberMsgInfo.ID = Guid.NewGuid().ToString("N");
            memberMsgInfo.Msg_Follow = "0";//属于回馈类型的设计为 "0"

            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            // The second argument is an empty string. Only a returned count above zero counts as
            // success, so zero or a negative count goes to the logging branch.
            int num = dataAccessSqlite.Add<Weibo_MsgInfo>(memberMsgInfo, string.Empty);
            if (num > 0)
            {
                flage = true;
            }
            else
            {
                flage = false;
                // The log entry holds MsgDBID and the whole record as JSON, so the values of the
                // failed row are kept. The method still returns false.
                Loger.ErrLog(string.Format("内部错误:接收文本消息回馈,将回馈消息写入发送消息表!\r\n{0}\r\n\r\n{1}", MsgDBID, JsonConvert.SerializeObject(memberMsgInfo, PublicData.JsonSetting1)), "");
            }

            #endregion

            return flage;
        }
        #endregion

        #region InsertResponseMessageDataImage(将回馈消息插入活动信息表,图片类型)
        /// <summary>
        /// 将回馈消息插入活动信息表,图片类型
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="MsgDBID"></param>
        /// <returns></returns>
        public static bool InsertResponseMessageDataImage(object reqObj, object MsgDBID)
        {
            bool flage = false;
            // This is the same guard as in the text method: a non-string MsgDBID throws, and a
            // null request or an empty id returns false.
            if (reqObj == null || string.IsNullOrEmpty((string)MsgDBID))
            {
                return flage;
            }

            #region 数据插入

            Weibo_MsgInfo memberMsgInfo = new Weibo_MsgInfo();
            memberMsgInfo.Created_at = ConvertTo.ToDateTime(ConvertTo.ToObjectString(((JObject)reqObj)["createdTime"]));
            memberMsgInfo.Company_UID = ConvertTo.ToObjectString(((JObject)reqObj)["nick"]);
            memberMsgInfo.Msg_Description = "Image";
            memberMsgInfo.Msg_Type = "Text";
            memberMsgInfo.Msg_SubType = string.Empty;
            memberMsgInfo.Receiver_ID = ConvertTo.ToObjectString(((JObject)reqObj)["touser"]);
            memberMsgInfo.Sender_ID = ConvertTo.ToObjectString(((JObject)reqObj)["accNo"]);
            memberMsgInfo.SWT_CS_ID = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_ID"]);
            memberMsgInfo.SWT_CS_Name = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_Name"]);
            // The image path is stored exactly as given, with no HTML or URL encoding, in
            // Msg_Text, Msg_Data and Msg_Data_UrlEncode alike.
            memberMsgInfo.Msg_Text = ConvertTo.ToObjectString(((JObject)reqObj)["imagePath"]);
            memberMsgInfo.Msg_Data = memberMsgInfo.Msg_Text;
            memberMsgInfo.Msg_Data_UrlEncode = memberMsgInfo.Msg_Text;
            memberMsgInfo.Msg_Full = string.Empty;
            memberMsgInfo.Send_State = string.Format("{0}", "已处理");
            memberMsgInfo.State = string.Format("{0}", "0");
            memberMsgInfo.Operate_Flag = "0";
            memberMsgInfo.Create_Time = DateTime.Now;
            // ID is set before Ticks here, the reverse of the text method. Each assignment is
            // independent, so the order has no effect.
            memberMsgInfo.ID = Guid.NewGuid().ToString("N");
            memberMsgInfo.Ticks = 0;
            memberMsgInfo.SWT_MsgType = "EMC_SWT_MsgType_Rec";
            memberMsgInfo.Msg_Follow = "0";//属于回馈类型的设计为 "0"

            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            int num = dataAccessSqlite.Add<Weibo_MsgInfo>(memberMsgInfo, string.Empty);
            if (num > 0)
            {
                flage = true;
            }
            else
            {
                flage = false;
                Loger.ErrLog(string.Format("内部错误:接收图片类型消息回馈,将回馈消息写入发送消息表!\r\n{0}\r\n\r\n{1}", MsgDBID, JsonConvert.SerializeObject(memberMsgInfo, PublicData.JsonSetting1)), "");
            }

            #endregion

            return flage;
        }
        #endregion

        #region InsertResponseMessageDataImageUrl(将回馈消息插入活动信息表,图片类型)
        /// <summary>
        /// 将回馈消息插入活动信息表,图片类型
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="MsgDBID"></param>
        /// <returns></returns>
        public static bool InsertResponseMessageDataImageUrl(object reqObj, object MsgDBID)
        {
            bool flage = false;
            if (reqObj == null || string.IsNullOrEmpty((string)MsgDBID))
            {
                return flage;
            }

            #region 数据插入

            Weibo_MsgInfo memberMsgInfo = new Weibo_MsgInfo();
            memberMsgInfo.Created_at = ConvertTo.ToDateTime(ConvertTo.ToObjectString(((JObject)reqObj)["createdTime"]));
            memberMsgInfo.Company_UID = ConvertTo.ToObjectString(((JObject)reqObj)["nick"]);
            memberMsgInfo.Msg_Description = "Image";
            memberMsgInfo.Msg_Type = "Text";
            memberMsgInfo.Msg_SubType = string.Empty;
            memberMsgInfo.Receiver_ID = ConvertTo.ToObjectString(((JObject)reqObj)["touser"]);
            memberMsgInfo.Sender_ID = ConvertTo.ToObjectString(((JObject)reqObj)["accNo"]);
            memberMsgInfo.SWT_CS_ID = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_ID"]);
            memberMsgInfo.SWT_CS_Name = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_Name"]);
            // This method differs from InsertResponseMessageDataImage only by reading imageUrl
            // instead of imagePath. Both write Msg_Description "Image" and log the same message,
            // so their rows and log entries cannot be told apart by those fields.
            memberMsgInfo.Msg_Text = ConvertTo.ToObjectString(((JObject)reqObj)["imageUrl"]);
            memberMsgInfo.Msg_Data = memberMsgInfo.Msg_Text;
            memberMsgInfo.Msg_Data_UrlEncode = memberMsgInfo.Msg_Text;
            memberMsgInfo.Msg_Full = string.Empty;
            memberMsgInfo.Send_State = string.Format("{0}", "已处理");
            memberMsgInfo.State = string.Format("{0}", "0");
            memberMsgInfo.Operate_Flag = "0";
            memberMsgInfo.Create_Time = DateTime.Now;
            memberMsgInfo.ID = Guid.NewGuid().ToString("N");
            memberMsgInfo.Ticks = 0;
            memberMsgInfo.SWT_MsgType = "EMC_SWT_MsgType_Rec";
            memberMsgInfo.Msg_Follow = "0";//属于回馈类型的设计为 "0"

            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            int num = dataAccessSqlite.Add<Weibo_MsgInfo>(memberMsgInfo, string.Empty);
            if (num > 0)
            {
                flage = true;
            }
            else
            {
                flage = false;
                Loger.ErrLog(string.Format("内部错误:接收图片类型消息回馈,将回馈消息写入发送消息表!\r\n{0}\r\n\r\n{1}", MsgDBID, JsonConvert.SerializeObject(memberMsgInfo, PublicData.JsonSetting1)), "");
            }

            #endregion

            return flage;
        }
        #endregion

        #region InsertResponseMessageDataComment(将回馈消息插入活动信息表,透传消息)
        /// <summary>
        /// 将回馈消息插入活动信息表,透传消息
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="MsgDBID"></param>
        /// <param name="replyType"></param>
        /// <returns></returns>
        public static bool InsertResponseMessageDataComment(object reqObj, object MsgDBID, object replyType)
        {
            bool flage = false;
            if (reqObj == null || string.IsNullOrEmpty((string)MsgDBID))
            {
                return flage;
            }

            #region 数据插入

            // A null or empty replyType becomes "0". replyType must be a string or null, or the
            // cast throws.
            if (string.IsNullOrEmpty((string)replyType))
            {
                replyType = "0";//属于回馈类型的设计为 "0"
            }

            Weibo_MsgInfo memberMsgInfo = new Weibo_MsgInfo();
            memberMsgInfo.Created_at = ConvertTo.ToDateTime(ConvertTo.ToObjectString(((JObject)reqObj)["createdTime"]));
            memberMsgInfo.Company_UID = ConvertTo.ToObjectString(((JObject)reqObj)["nick"]);
            memberMsgInfo.Msg_Description = "Comment";
            memberMsgInfo.Msg_Type = "Text";
            memberMsgInfo.Receiver_ID = ConvertTo.ToObjectString(((JObject)reqObj)["touser"]);
            memberMsgInfo.Sender_ID = ConvertTo.ToObjectString(((JObject)reqObj)["accNo"]);
            memberMsgInfo.SWT_CS_ID = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_ID"]);
            memberMsgInfo.SWT_CS_Name = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_Name"]);
            // The code indexes article and then Text, so a request without an article key throws
            // NullReferenceException. The text is HTML-encoded as in the text method, but no
            // URL-encoded copy is computed from it.
            memberMsgInfo.Msg_Text = System.Web.HttpUtility.HtmlEncode(ConvertTo.ToObjectString(((JObject)reqObj)["article"]["Text"]));
            memberMsgInfo.Msg_Data = ConvertTo.ToObjectString(((JObject)reqObj)["content"]);
            // Msg_Data and Msg_Data_UrlEncode are copied as-is from the request's content and
            // Msg_Data_UrlEncode keys, not derived from the text.
            memberMsgInfo.Msg_Data_UrlEncode = ConvertTo.ToObjectString(((JObject)reqObj)["Msg_Data_UrlEncode"]);
            // Both branches set Msg_SubType to "0", and only Msg_Full differs. For "0" (including
            // null or empty input) Msg_Full is empty, while any other value, such as "1", stores
            // the request's Msg_Full. The comparison is exact, so " 0" takes the second branch.
            if ((string)replyType == "0")
            {
                memberMsgInfo.Msg_SubType = "0";
                memberMsgInfo.Msg_Full = string.Empty;
            }
            else
            {
                memberMsgInfo.Msg_SubType = "0";
                memberMsgInfo.Msg_Full = ConvertTo.ToObjectString(((JObject)reqObj)["Msg_Full"]);
            }
            memberMsgInfo.Send_State = string.Format("{0}", "已处理");
            memberMsgInfo.State = string.Format("{0}", "0");
            memberMsgInfo.Operate_Flag = "0";
            memberMsgInfo.Create_Time = DateTime.Now;
            memberMsgInfo.ID = Guid.NewGuid().ToString("N");
            memberMsgInfo.Ticks = 0;

            memberMsgInfo.SWT_MsgType = "EMC_SWT_MsgType_Rec";
            memberMsgInfo.Msg_Follow = "0";//属于回馈类型的设计为 "0"

            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            int num = dataAccessSqlite.Add<Weibo_MsgInfo>(memberMsgInfo, string.Empty);
            if (num > 0)
            {
                flage = true;
            }
            else
            {
                flage = false;
                Loger.ErrLog(string.Format("内部错误:接收透传消息回馈,将回馈消息写入发送消息表!\r\n{0}\r\n\r\n{1}", MsgDBID, JsonConvert.SerializeObject(memberMsgInfo, PublicData.JsonSetting1)), "");
            }

            #endregion

            return flage;
        }
        #endregion

        #region InsertResponseMessageDataArticle(将回馈消息插入活动信息表,文章类型)
        /// <summary>
        /// 将回馈消息插入活动信息表,文章类型
        /// </summary>
        /// <param name="reqObj"></param>
        /// <param name="MsgDBID"></param>
        /// <returns></returns>
        internal static object InsertResponseMessageDataArticle(object reqObj, object MsgDBID)
        {
            // The result is the boolean boxed as object, so callers must unbox it. The same guard
            // failures as in the other methods return false.
            bool flage = false;
            if (reqObj == null || string.IsNullOrEmpty((string)MsgDBID))
            {
                return ((object)flage);
            }

            #region 数据插入

            // The article value is turned into a string and parsed again as a JObject. It must
            // therefore be JSON object text, or JObject.Parse throws before any row is built.
            JObject articleobj = JObject.Parse(ConvertTo.ToObjectString(((JObject)reqObj)["article"]));
            Weibo_MsgInfo memberMsgInfo = new Weibo_MsgInfo();
            memberMsgInfo.Created_at = ConvertTo.ToDateTime(ConvertTo.ToObjectString(((JObject)reqObj)["createdTime"]));
            memberMsgInfo.Company_UID = ConvertTo.ToObjectString(((JObject)reqObj)["nick"]);
            memberMsgInfo.Msg_Description = "Article";
            memberMsgInfo.Msg_Type = "Text";
            memberMsgInfo.Msg_SubType = string.Empty;
            memberMsgInfo.Receiver_ID = ConvertTo.ToObjectString(((JObject)reqObj)["touser"]);
            memberMsgInfo.Sender_ID = ConvertTo.ToObjectString(((JObject)reqObj)["accNo"]);
            memberMsgInfo.SWT_CS_ID = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_ID"]);
            memberMsgInfo.SWT_CS_Name = ConvertTo.ToObjectString(((JObject)reqObj)["SWT_CS_Name"]);
            // All four body fields come from the parsed article, not from the request root. The
            // keys content, commnetArticles, urlEncode and originalArticle must match exactly as
            // written, and none of the values is encoded here.
            memberMsgInfo.Msg_Text = ConvertTo.ToObjectString(articleobj["content"]);
            memberMsgInfo.Msg_Data = ConvertTo.ToObjectString(articleobj["commnetArticles"]);
            memberMsgInfo.Msg_Data_UrlEncode = ConvertTo.ToObjectString(articleobj["urlEncode"]);
            memberMsgInfo.Msg_Full = ConvertTo.ToObjectString(articleobj["originalArticle"]);
            memberMsgInfo.Send_State = string.Format("{0}", "已处理");
            memberMsgInfo.State = string.Format("{0}", "0");
            memberMsgInfo.Operate_Flag = "0";
            memberMsgInfo.Create_Time = DateTime.Now;
            memberMsgInfo.Ticks = 0;
            memberMsgInfo.ID = Guid.NewGuid().ToString("N");
            memberMsgInfo.SWT_MsgType = "EMC_SWT_MsgType_Rec";
            memberMsgInfo.Msg_Follow = "0";//属于回馈类型的设计为 "0"

            DataAccessSqlite dataAccessSqlite = new DataAccessSqlite();
            int num = dataAccessSqlite.Add<Weibo_MsgInfo>(memberMsgInfo, string.Empty);
            if (num > 0)
            {
                flage = true;
            }
            else
            {
                flage = false;
                Loger.ErrLog(string.Format("内部错误:接收文章消息回馈,将回馈消息写入发送消息表!\r\n{0}\r\n\r\n{1}", MsgDBID, JsonConvert.SerializeObject(memberMsgInfo, PublicData.JsonSetting1)), "");
            }

            #endregion

            // Boxes the flag, which is true only when Add reported a count above zero.
            return ((object)flage);
        }
        #endregion
    }
}
