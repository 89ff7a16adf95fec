/*
 * Builds JSON requests from models or the configured site id, posts them through HttpUtil and
 * parses each reply into a JObject. It also decides whether a visitor belongs to this IM flow from
 * the prefix of its Cid or Sid. The three message senders share one endpoint and differ only in
 * how they handle failure. SendMessage lets errors reach the caller. SendSystemAutoReplyMsg logs
 * errors and drops the reply. The transfer sender logs errors and returns an empty JObject.
 * IsXiaoHSVisitor reads a DataRow and defers to the prefix check, while the three list fetchers
 * return an empty JObject on any failure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public class XiaoHSAppManage
    {
        /// <summary>
        /// Ids are upper-cased before they are compared with this prefix, so the prefix itself must
        /// stay upper-case or nothing will ever match.
        /// </summary>
        public const string XiaoHSVisitorIdentityPrefix = "VELLAREX_";

        /// <summary>
        /// Exceptions from the post or from parsing a reply that is not a JSON object reach the
        /// caller, unlike the other two senders.
        /// </summary>
        public static JObject SendMessage(XiaoHSAppSendMsgRequest model)
        {
            string url = PublicData.LiveProtocol + "://open-api.chanjetim.com/open/buildclient/app/sendMessage";
            string jsonData = JsonConvert.SerializeObject(model);
            JObject JS = (JObject)JObject.Parse(HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true));
            return JS;
        }

        /// <summary>
        /// Takes an untyped object and silently ignores anything that is not a
        /// XiaoHSAppSendMsgRequest. The reply is parsed but not returned, so callers get no result,
        /// and any error is only logged.
        /// </summary>
        public static void SendSystemAutoReplyMsg(Object objParam)
        {
            try
            {
                if (objParam == null) return;
                XiaoHSAppSendMsgRequest model = objParam as XiaoHSAppSendMsgRequest;
                // Both ids must be non-empty; for example, userid "a" with an empty to_userid
                // returns without posting anything.
                if (model == null || (model.userid == null || String.IsNullOrEmpty(model.userid)) || (model.to_userid == null || String.IsNullOrEmpty(model.to_userid))) return;
                string url = PublicData.LiveProtocol + "://open-api.chanjetim.com/open/buildclient/app/sendMessage";
                string jsonData = JsonConvert.SerializeObject(model);
                JObject JS = (JObject)JObject.Parse(HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true));
            }
            catch (Exception E)
            {
                MyDeBug.debug("发送系统默认欢迎语 XiaoHSAppSendMsgRequest 遇到错误 " + E);
            }
        }

        /// <summary>
        /// Callers never see an exception: on failure the error is logged and an empty JObject
        /// comes back, so check for missing keys instead.
        /// </summary>
        public static JObject XiaoHSAppsendTransferVisitorToCSMessage(XiaoHSAppSendMsgRequest model)
        {
            try
            {
                string url = PublicData.LiveProtocol + "://open-api.chanjetim.com/open/buildclient/app/sendMessage";
                string jsonData = JsonConvert.SerializeObject(model);
                JObject JS = (JObject)JObject.Parse(HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true));
                return JS;
            }
            catch (Exception E)
            {
                MyDeBug.debug("转移访客时遇到错误 " + E);
            }
            // Only reached when the try block threw.
            return new JObject { };
        }

        /// <summary>
        ///  只根据访客前缀判断IM流程
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        public static bool IsXiaoHSAppVisitorByPrefix(string cid, string sid)
        {
            bool isTrue = false;
            try
            {
                // Upper-casing first makes the match case-insensitive, e.g. "vellarex_42" matches.
                // A match on either cid or sid is enough, and null or empty values never match.
                if (isTrue == false && (!String.IsNullOrEmpty(cid)) && cid.ToUpper().StartsWith(XiaoHSVisitorIdentityPrefix)) { isTrue = true; }

                if (isTrue == false && (!String.IsNullOrEmpty(sid)) && sid.ToUpper().StartsWith(XiaoHSVisitorIdentityPrefix)) { isTrue = true; }
            }
            catch
            { }
            // An exception inside the checks leaves the result at false.
            return isTrue;
        }

        /// <summary>
        /// 根据 Cid / Sid 判断是否为会话访客
        /// </summary>
        /// <param name="drData"></param>
        /// <returns></returns>
        public static bool IsXiaoHSVisitor(DataRow drData)
        {
            bool isTrue = false;
            string cid = string.Empty;
            string sid = string.Empty;
            try
            {
                if ((drData == null))
                {
                    return isTrue;
                }

                // If the row lacks a Cid or Sid column, the indexer throws and the empty catch
                // turns that into false. DBNull or null values stay as empty strings, which never
                // match the prefix.
                if (drData["Cid"] != DBNull.Value &&
                   drData["Cid"] != null)
                {
                    cid = CheckData.Check_String(drData["Cid"]);
                }
                if (drData["Sid"] != DBNull.Value &&
                   drData["Sid"] != null)
                {
                    sid = CheckData.Check_String(drData["Sid"]);
                }

                if (isTrue == false)
                {
                    isTrue = IsXiaoHSAppVisitorByPrefix(cid, sid);
                }
            }
            catch
            { }
            return isTrue;
        }

        #region



        /// <summary>
        /// Sends the configured website id as SrcID and returns the parsed reply. Any network or
        /// parse error yields an empty JObject instead.
        /// </summary>
        public static JObject GetXHSCardsData()
        {
            JObject JS = new JObject();
            string strResult = "";
            try
            {
                string ID = Settings.Default.websiteid;
                JObject request = new JObject();
                request.Add("SrcID", ID);
                string url = "" + "" + "" + "company/cards/list";
                string jsonData = JsonConvert.SerializeObject(request);
                strResult = HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true);
                // A reply that is not a JSON object throws here, so JS keeps its initial empty
                // value.
                JS = (JObject)JObject.Parse(strResult);
            }
            catch
            { }
            return JS;
        }

        /// <summary>
        /// Uses the same request shape and failure behaviour as GetXHSCardsData; only the path
        /// differs.
        /// </summary>
        public static JObject GetXHSLiuZiData()
        {
            JObject JS = new JObject();
            string strResult = "";
            try
            {
                string ID = Settings.Default.websiteid;
                JObject request = new JObject();
                request.Add("SrcID", ID);
                string url = "" + "" + "" + "flows/list";
                string jsonData = JsonConvert.SerializeObject(request);
                strResult = HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true);
                JS = (JObject)JObject.Parse(strResult);
            }
            catch
            { }
            return JS;
        }

        /// <summary>
        /// Uses the same request shape and failure behaviour as the two fetchers above, with only
        /// the path changed; an empty JObject means the call failed.
        /// </summary>
        public static JObject GetJykData()
        {
            JObject JS = new JObject();
            string strResult = "";
            try
            {
                string ID = Settings.Default.websiteid;
                JObject request = new JObject();
                request.Add("SrcID", ID);
                string url = "" + "" + "" + "company/skills/list";
                string jsonData = JsonConvert.SerializeObject(request);
                strResult = HttpUtil.SendHttpPost(url, jsonData, PublicData.IsUseGlobalProxyValue, true);
                JS = (JObject)JObject.Parse(strResult);
            }
            catch
            { }
            return JS;
        }


        #endregion
    }

}
