/*
 * Each public method sends one form post to an endpoint under SystemPara.XstSecuritySettings_URL
 * and hands back the response text as a string. Every method builds a fresh HttpHandler, adds the
 * site id, user id and version from PeldaRio plus any caller payload, and reads the handler's
 * Error flag after GetUrl to decide whether to stop or retry. Each request is tried at most twice,
 * and an exception from any step is logged through MyDeBug instead of being thrown. Callers always
 * get a string back, and an empty one can mean bad input, a failed request or an empty response
 * body.
 */
using System;
using System.Web;

namespace LRSystemConfig
{
    /// <summary>
    /// Has no fields or instance state, so its static methods can be called in any order and only
    /// share the static values read from PeldaRio and SystemPara.
    /// </summary>
    public class XstManager
    {
        /// <summary>
        /// 获取百度安全设置数据
        /// </summary>
        public static string BaiduXYLSecurityData_Get()
        {
            // The result starts empty, so the retry-exhausted path and the catch block both return
            // an empty string and never null.
            string webMess = string.Empty;
            try
            {
                // This flag caps the loop at two attempts: success on either attempt breaks with
                // the body, the first failure sets the flag and loops, and the second failure
                // clears the body and breaks.
                bool isRetry = false;
                while (true)
                {
                    // Each attempt builds its own handler and key set, so nothing from a failed
                    // attempt carries over into the retry.
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    // Only the three Baidu methods send this empty RESET key; the offline domain
                    // and site methods leave it out.
                    web.AddPostKey("RESET", "");
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // The base setting is joined directly to "api/", so it must end with a path
                    // separator or the two segments run together.
                    string url = string.Format("{0}api/BaiduXYLSecurityData.ashx?act=getdata", SystemPara.XstSecuritySettings_URL);
                    // The body is stored before the Error check, so a successful attempt returns
                    // it unchanged; a failed attempt's body is kept only until the second failure
                    // clears it.
                    webMess = web.GetUrl(url).ToString();
                    // Success is judged only by the handler's Error flag after the call, not by
                    // the content of the returned text.
                    if (!web.Error)
                    {
                        break;
                    }
                    // Reached only after a second failed attempt; discarding the body keeps
                    // partial or error text from reaching the caller.
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by ToString on the GetUrl result, ends up
                // here, so the method never throws to its caller.
                webMess = string.Empty;
                MyDeBug.debug("XstManager_BaiduXYLSecurityData_Get:" + ex.Message.ToString());
            }
            return webMess;
        }
        /// <summary>
        /// 更新百度安全设置数据
        /// </summary>
        public static string BaiduXYLSecurityData_Set(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // A null or empty payload returns the empty result without sending any request;
                // because this return is inside the try, no log entry is written.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("RESET", "");
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    // The caller's payload goes out as a single form value, in whatever format the
                    // server expects, with no local checking beyond the emptiness test above.
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // Uses the same handler as the getter above, and only the act query value
                    // switches it from reading to writing.
                    string url = string.Format("{0}api/BaiduXYLSecurityData.ashx?act=setdata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_BaiduXYLSecurityData_Set:" + ex.Message.ToString());
            }
            return webMess;
        }
        /// <summary>
        /// 更新百度通用配置数据
        /// </summary>
        public static string Para_BaiduXYLCommonConfigData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // Same emptiness guard as the security setter, so an empty config payload is a
                // silent no-op that returns an empty string.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("RESET", "");
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // This targets a different handler file than the security methods but sends
                    // the same key set, RESET included.
                    string url = string.Format("{0}api/BaiduXYLCommonConfigData.ashx?act=setdata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_BaiduXYLSecurityData_Set:" + ex.Message.ToString());
            }
            return webMess;
        }
        //---------------------------------------线下主页----------------------------
        /// <summary>
        /// 获取线下域名数据
        /// </summary>
        public static string Para_OffLineDomainDZData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // Unlike BaiduXYLSecurityData_Get, this read still needs a non-empty payload, so
                // an empty one returns an empty string without calling the server.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    // The offline methods send the same identity keys as the Baidu methods,
                    // without RESET, and put paramdata between oname and kfversion.
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // All four offline domain methods post to this same handler file and differ
                    // only in the act value: getdata, updatedata, setdata or deldata.
                    string url = string.Format("{0}CustomMade/CustomManage/CustomizeRobotMsgDomainData.ashx?act=getdata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_Para_OffLineDomainDZData:" + ex.Message.ToString());
            }
            return webMess;
        }
        /// <summary>
        /// 修改线下域名数据
        /// </summary>
        public static string Para_ChangeOffLineDomainDZData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // An empty payload skips the update entirely, so the caller cannot tell a rejected
                // input from a failed request by the return value alone.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // The act value updatedata selects the change operation on the shared domain
                    // handler.
                    string url = string.Format("{0}CustomMade/CustomManage/CustomizeRobotMsgDomainData.ashx?act=updatedata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_Para_ChangeOffLineDomainDZData:" + ex.Message.ToString());
            }
            return webMess;
        }
        /// <summary>
        /// 添加线下域名数据
        /// </summary>
        public static string Para_AddOffLineDomainDZData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // Adding follows the same guard, retry and error rules as changing; only the act
                // value differs.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // Adding uses act=setdata, the same act name the Baidu setters use on their
                    // own handlers.
                    string url = string.Format("{0}CustomMade/CustomManage/CustomizeRobotMsgDomainData.ashx?act=setdata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_Para_AddOffLineDomainDZData:" + ex.Message.ToString());
            }
            return webMess;
        }
        /// <summary>
        /// 删除线下域名数据
        /// </summary>
        public static string Para_DeleteOffLineDomainDZData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // Deleting also requires a non-empty payload, so it never sends a delete request
                // without one.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // The act value deldata selects removal on the same domain handler used by the
                    // get, add and change methods.
                    string url = string.Format("{0}CustomMade/CustomManage/CustomizeRobotMsgDomainData.ashx?act=deldata", SystemPara.XstSecuritySettings_URL);
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_Para_DeleteOffLineDomainDZData:" + ex.Message.ToString());
            }
            return webMess;
        }
        //---------------------------------------线下站点---------------------------
        /// <summary>
        /// 获取线下站点授权数据
        /// </summary>
        public static string Para_GetSiteDZData(string paramData)
        {
            string webMess = string.Empty;
            try
            {
                // The site authorization read needs a non-empty payload too, so an empty one
                // returns an empty string without a request.
                bool para_paramData_isNull = string.IsNullOrEmpty(paramData);
                if (para_paramData_isNull)
                {
                    return webMess;
                }
                bool isRetry = false;
                while (true)
                {
                    HttpHandler web = new HttpHandler();
                    web.KeepAlive = true;
                    web.PostMode = 2;
                    web.AddPostKey("siteid", PeldaRio.SITEID);
                    web.AddPostKey("oname", PeldaRio.USERID);
                    web.AddPostKey("paramdata", paramData);
                    web.AddPostKey("kfversion", PeldaRio.KFVERISON);
                    // Posts to a separate authorization-check handler file under the same
                    // CustomMade/CustomManage path, with the same identity keys as the domain
                    // methods.
                    string url = string.Format("{0}CustomMade/CustomManage/CheckCustomizeRobotMsgAuthData.ashx?act=getdata", SystemPara.XstSecuritySettings_URL);
                    // As in every method here, a response that arrives without the Error flag set
                    // is returned even if its text is empty.
                    webMess = web.GetUrl(url).ToString();
                    if (!web.Error)
                    {
                        break;
                    }
                    if (isRetry)
                    {
                        webMess = string.Empty;
                        break;
                    }
                    isRetry = true;
                }
            }
            catch (Exception ex)
            {
                webMess = string.Empty;
                MyDeBug.debug("XstManager_Para_AddOffLineDomainDZData:" + ex.Message.ToString());
            }
            return webMess;
        }
    }
}
