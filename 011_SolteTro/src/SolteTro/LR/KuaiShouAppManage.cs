/*
 * Sends payloads to KuaiShou app endpoints over HTTP POST, checks whether a visitor is marked with
 * the "LRKWAI_" prefix, and fetches card data. Each sender serializes its payload to JSON, posts
 * it through HttpUtil.SendHttpPost using the PublicData.IsUseGlobalProxyValue setting, and parses
 * the reply into a JObject. IsKuaiShouVisitor reads two identity columns from a DataRow and passes
 * them to IsKuaiShouVisitorByPrefix. SendMessage lets exceptions reach its caller, while every
 * other method catches them and either logs or ignores them.
 */
using SolteTro.LR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;


namespace SolteTro.LR
{
    public class KuaiShouAppManage
    {
        /// <summary>
        /// Compared against the upper-cased id, so matching ignores case only while this constant
        /// stays upper case; for example "lrkwai_42" matches.
        /// </summary>
        public const string KuaiShouVisitorIdentityPrefix = "LRKWAI_";

        /// <summary>
        /// A failed POST or a reply that is not JSON throws straight to the caller, unlike the
        /// other send methods.
        /// </summary>
        public static JObject SendMessage(KuaiShouAppSendMsgRequest model)
        {
            // The string is passed unchanged to HttpUtil.SendHttpPost as its first argument.
            string jsonUrl = "URL_KuaiShouApp_SendMessage";

            string json = JsonConvert.SerializeObject(model);

            JObject jsonO = JObject.Parse(HttpUtil.SendHttpPost(jsonUrl, json, PublicData.IsUseGlobalProxyValue, true));
            return jsonO;
        }

        /// <summary>
        /// 发送一条消息,由系统代自动回复的
        /// objParam参数为KuaiShouAppSendMsgRequest类型
        /// </summary>
        /// <param name="objParam"></param>
        public static void SendSystemAutoReplyMsg(object objParam)
        {
            try
            {
                if (objParam == null) return;

                // The "as" cast yields null for any other type, so an argument of the wrong type
                // is ignored without a log entry.
                KuaiShouAppSendMsgRequest model = objParam as KuaiShouAppSendMsgRequest;
                if (model == null) return;

                //判断收发对象是否正确
                if (string.IsNullOrEmpty(model.openid)) return;
                // Both the sender and the recipient ids must be non-empty, otherwise nothing is
                // posted.
                if (string.IsNullOrEmpty(model.to_openid)) return;

                string jsonUrl = "URL_KuaiShouApp_SendMessage";
                string json = JsonConvert.SerializeObject(model);
                // The parsed reply is not used, but parsing still throws on a non-JSON reply, and
                // the catch below logs that.
                JObject jsonO = JObject.Parse(HttpUtil.SendHttpPost(jsonUrl, json, PublicData.IsUseGlobalProxyValue, true));
            }
            catch(Exception ex)
            {
                MyDeBug.debug("SendSystemAutoReplyMsg" + ex);
            }
        }

        /// <summary>
        /// 接收访客给的内容,然后转换给客服
        /// </summary>
        /// <param name="model"></param>
        public static JObject KuaiShouAppsendTransferVisitorToCSMessage(KuaiShouAppSendMsgRequest model)
        {
            // Starts empty, so a failed call returns an empty object rather than null, and callers
            // see only the missing keys.
            JObject jsonO = new JObject();

            try
            {
                string jsonUrl = "URL_KuaiShouApp_SendMessage";
                string json = JsonConvert.SerializeObject(model);
                 jsonO = JObject.Parse(HttpUtil.SendHttpPost(jsonUrl, json, PublicData.IsUseGlobalProxyValue, true));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("KuaiShouAppsendTransferVisitorToCSMessage:" + ex);
            }
            return jsonO;
        }

        /// <summary>
        /// Serializes whatever object it is given, with no type check, and does not return the
        /// reply.
        /// </summary>
        public static void UpdateFansInfoByKuaiShou(object objParam)
        {
            try
            {
                if (objParam == null) return;
                var jsonO = JObject.Parse(HttpUtil.SendHttpPost("URL_KuaiShouApp_GetOpenIdInfo", JsonConvert.SerializeObject(objParam), PublicData.IsUseGlobalProxyValue, true));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("SendSystemAutoReplyMsg" + ex);
            }
        }
        /// <summary>
        /// Checks cid first, then sid, and returns true if either starts with the prefix; for
        /// example an empty cid with sid "LRKWAI_9" gives true, and two empty values give false.
        /// </summary>
        public static bool IsKuaiShouVisitorByPrefix(string cid, string sid)
        {
            bool result = false;
            try
            {
                result = false;
                if (!string.IsNullOrEmpty(cid))
                {
                    if (cid.ToUpper().StartsWith(KuaiShouVisitorIdentityPrefix) == true)
                    {
                        result = true;
                        return result;
                    }
                }

                if (!string.IsNullOrEmpty(sid))
                {
                    if (sid.ToUpper().StartsWith(KuaiShouVisitorIdentityPrefix) == true)
                    {
                        result = true;
                        return result;
                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// 判断是否为快手访客
        /// 
        /// 数据库字段
        ///  IndentifyTypeID 视客身份
        ///  IndentifyValue  视客身份值
        /// </summary>
        public static bool IsKuaiShouVisitor(DataRow drData)
        {
            bool result = false;
            try
            {
                string keyid = "";
                string keyname = "";

                if (drData == null) return result;
                // Null and DBNull both become "", which never matches; a row without these columns
                // throws inside the try, so the method returns false.
                if (drData["IndentifyTypeID"] != null && (drData["IndentifyTypeID"] != DBNull.Value))
                {
                    keyid = CheckData.Check_String(drData["IndentifyTypeID"]);
                }
                else
                {
                    keyid = "";
                }

                if (drData["IndentifyValue"] != null && (drData["IndentifyValue"] != DBNull.Value))
                {
                    keyname = CheckData.Check_String(drData["IndentifyValue"]);
                }
                else
                {
                    keyname = "";
                }


                // IndentifyTypeID is passed as cid and IndentifyValue as sid, so a prefix in
                // either column marks the visitor.
                result = IsKuaiShouVisitorByPrefix(keyid, keyname);
            }
            catch
            {

            }
            return result;
        }


        /// <summary>
        /// Posts {"websiteid": &lt;configured value&gt;} in compact form and returns the parsed
        /// reply.
        /// </summary>
        public static JObject GetKuaiShouCardsData()
        {
            JObject jsonO = new JObject();
            string jsonStr = "";
            JObject jsonJinNang = new JObject();
            JObject jsonR = new JObject();
            try
            {
                string websiteid = SolteTro.LR.Properties.Settings.Default.websiteid;
                jsonJinNang.Add("websiteid", websiteid);

                jsonStr = "URL_KuaiShouApp_Cards";

                jsonStr = HttpUtil.SendHttpPost(jsonStr, jsonJinNang.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), PublicData.IsUseGlobalProxyValue, true);
                jsonO = JObject.Parse(jsonStr);

                bool jkRes = TypeOperation.ToBool(jsonO["result"]);
                // This path and the one below both return jsonO, so a reply whose "result" is
                // false still reaches the caller, who must check that flag.
                if (jkRes == false)
                {
                    return jsonO;
                }
            }
            catch
            {

            }
            // After any exception, including a reply that is not JSON, this returns the empty
            // object created at the start.
            jsonR = jsonO;
            return jsonR;
        }

    }
}
