/*
 * Static helpers for a customer-service channel: each sender serializes its request to JSON, posts
 * it to the single configured URL with the global proxy setting, and parses the reply as a
 * JObject. SendMessage returns the reply and lets failures reach the caller. The two system
 * senders and the fan-info update take an untyped object, catch every exception and only log it.
 * The transfer sender also catches failures but still returns a JObject. IsDouYinVisitorByPrefix
 * recognises these visitors by the identity prefix on their name or nickname.
 */
using System;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace SolteTro.LR
{
    /// <summary>
    /// 抖音应用管理(抖音客服)
    /// </summary>
    public class DouYinAppManage
    {
        /// <summary>
        /// 抖音客服访客身份标识前缀
        /// </summary>
        public const string DouYinVisitorIdentityPrefix = "LRDYKF_";

        #region 发送消息
        #region 发送消息
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="model">消息模型</param>
        /// <returns>结果</returns>
        public static JObject SendMessage(DouYinAppSendMsgRequest model)
        {
            // There is no try/catch here, so a failed post, or a reply that is not a JSON object,
            // throws out of JObject.Parse to the caller.
            string url = ParamsUtilPartSeven.DouYinUrl; //外网url
            string parJson = JsonConvert.SerializeObject(model); //转json格式
            //发送请求
            JObject jObject = JObject.Parse(HttpUtil.SendHttpPost(url, parJson, PublicData.IsUseGlobalProxyValue, true));
            return jObject;
        }
        #endregion

        #region 发送系统自动回复消息
        /// <summary>
        /// 发送系统自动回复消息
        /// </summary>
        /// <param name="objParam">请求参数</param>
        public static void SendSystemAutoReplyMsg(object objParam)
        {
            try
            {
                if (objParam != null)
                {
                    // The parameter is typed object; 'as' turns any other type into null, which is
                    // then ignored without a log entry.
                    DouYinAppSendMsgRequest model = objParam as DouYinAppSendMsgRequest;
                    // Both openid and dyid must be non-empty; if either is missing nothing is
                    // posted and the method returns quietly.
                    if (model != null
                        && !string.IsNullOrEmpty(model.openid)
                        && !string.IsNullOrEmpty(model.dyid))
                    {
                        string url = ParamsUtilPartSeven.DouYinUrl; //外网url
                        string parJson = JsonConvert.SerializeObject(model); //转json格式
                        //发送系统自动回复消息请求
                        JObject jObject = JObject.Parse(HttpUtil.SendHttpPost(url, parJson, PublicData.IsUseGlobalProxyValue, true));
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions from serialization, the HTTP post or parsing are swallowed after
                // logging, so the caller gets no signal that the reply was not sent.
                MyDeBug.debug("发送系统自动回复消息出现异常:" + ex.ToString());
            }
        }
        #endregion

        #region 发送系统消息
        /// <summary>
        /// 发送系统消息
        /// </summary>
        /// <param name="objParam">请求参数</param>
        public static void SendSystemMsg(object objParam)
        {
            try
            {
                if (objParam != null)
                {
                    DouYinAppSendMsgRequest model = objParam as DouYinAppSendMsgRequest;
                    // Same guard as the auto-reply sender: the model must be of this type and
                    // carry a non-empty openid and dyid before anything is posted.
                    if (model != null
                        && !string.IsNullOrEmpty(model.openid)
                        && !string.IsNullOrEmpty(model.dyid))
                    {
                        string url = ParamsUtilPartSeven.DouYinUrl; //外网url
                        string parJson = JsonConvert.SerializeObject(model); //转json格式
                        //发送系统消息请求
                        JObject jObject = JObject.Parse(HttpUtil.SendHttpPost(url, parJson, PublicData.IsUseGlobalProxyValue, true));
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("发送系统消息出现异常:" + ex.ToString());
            }
        }
        #endregion

        #region 发送转接访客消息
        /// <summary>
        /// 发送转接访客消息
        /// </summary>
        /// <param name="model">消息模型</param>
        /// <returns>结果</returns>
        public static JObject DouYinAppsendTransferVisitorToCSMessage(DouYinAppSendMsgRequest model)
        {
            // Starting from an empty JObject means a caller gets {} instead of null when the post
            // or the parse throws.
            JObject jObject = new JObject();
            try
            {
                string url = ParamsUtilPartSeven.DouYinUrl; //外网url
                string parJson = JsonConvert.SerializeObject(model); //转json格式
                //发送请求
                jObject = JObject.Parse(HttpUtil.SendHttpPost(url, parJson, PublicData.IsUseGlobalProxyValue, true));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("发送转接访客消息出现异常:" + ex.ToString());
            }
            return jObject;
        }
        #endregion
        #endregion

        #region 更新抖音用户的粉丝信息
        /// <summary>
        /// 更新抖音用户的粉丝信息
        /// </summary>
        /// <param name="objParam">请求参数</param>
        public static void UpdateFansInfoByDouYin(object objParam)
        {
            try
            {
                // Unlike the two system senders, any non-null object is serialized as it is, with
                // no type or field check.
                if (objParam != null)
                {
                    string url = ParamsUtilPartSeven.DouYinUrl; //外网url
                    string parJson = JsonConvert.SerializeObject(objParam); //转json格式
                    //发送请求
                    JObject jObject = JObject.Parse(HttpUtil.SendHttpPost(url, parJson, PublicData.IsUseGlobalProxyValue, true));
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("抖音用户的粉丝信息更新失败:" + ex.ToString());
            }
        }
        #endregion

        #region 通过访客名称或昵称前缀判断是否是抖音访客
        /// <summary>
        /// 通过访客名称或昵称前缀判断是否是抖音访客
        /// </summary>
        /// <param name="cid">访客名称</param>
        /// <param name="sid">访客昵称</param>
        /// <returns>true是，false否</returns>
        public static bool IsDouYinVisitorByPrefix(string cid, string sid)
        {
            // The prefix constant is upper case and inputs are upper-cased before comparing, so
            // the match ignores case: "lrdykf_1001" becomes "LRDYKF_1001" and counts as a visitor.
            var flag = false;
            try
            {
                #region 判断访客名称或昵称是否是抖音访客，判断规则是否满足"前缀_"
                if (flag == false)
                {
                    // cid is checked first; sid is consulted only when cid is null, empty or lacks
                    // the prefix. If both are null or empty the result stays false.
                    if (!string.IsNullOrEmpty(cid)
                        && cid.ToUpper().StartsWith(DouYinVisitorIdentityPrefix))
                    {
                        flag = true;
                    }
                    else if (!string.IsNullOrEmpty(sid)
                        && sid.ToUpper().StartsWith(DouYinVisitorIdentityPrefix))
                    {
                        flag = true;
                    }
                }
                #endregion
            }
            catch
            {
            }
            // Any exception inside the check is ignored, so false is also returned in that case.
            return flag;
        }
        #endregion
    }
}
