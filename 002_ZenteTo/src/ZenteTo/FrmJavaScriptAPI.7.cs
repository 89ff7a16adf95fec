/*
 * Bridges calls from the JavaScript side into gzip-compressed HTTP posts; every public handler
 * reads its input as a JSON string in args[1]. The request handlers pick an entry from
 * PublicData.ConfigWeibo, either the first one with a given WeiboType or one with a matching
 * sysurl. They build a payload, post it, decompress the reply and return it under "returnJson" in
 * a result whose "type" names the operation. When no config entry matches, the reply is empty or
 * an exception is thrown, they return an NG state and message instead of throwing, and
 * ConfigErrLog dumps the whole config list. SetCustomerInfo and WeiboDetailInfoConfig reconfigure
 * the shared http object before each call, while ArticlesManage builds its own HttpHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenteTo.Common;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {


        /// <summary>
        /// 新增客户信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public object SetCustomerInfo(List<string> args)
        {
            JObject returnStr = new JObject();
            try
            {
                returnStr["type"] = "SetCustomerInfo";
                // A missing "id" key makes ToString throw on null, which lands in the catch; an
                // empty id sets flag, which skips the config lookup below.
                JObject argsData = JObject.Parse(args[1]);
                //新增客户 存在微博ID添加微博客户信息
                bool flag = string.IsNullOrEmpty(argsData["id"].ToString());
                // Set only when an id is supplied and a CustomerInfo entry exists; its "sysurl"
                // later builds the request URL.
                JObject weiboUserData = null;



                argsData["LROpenID"] = PublicData.LrID;
                // An empty serviceDomain is replaced with the fixed default, and a missing
                // yunYingUserMessage throws into the catch.
                if (string.IsNullOrEmpty(argsData["yunYingUserMessage"]["serviceDomain"].ToString()))
                {
                    argsData["yunYingUserMessage"]["serviceDomain"] = "ns.service.example"; //设置客户域名为默认域名
                }
                if (!flag)
                {
                    // Only the first entry whose WeiboType is "CustomerInfo" is used; later
                    // matches are ignored.
                    JObject[] arrDomain = (PublicData.ConfigWeibo.Where(f => f["WeiboType"].ToObjectString() == "CustomerInfo")).ToArray();
                    if (arrDomain != null && arrDomain.Length != 0)
                    {
                        weiboUserData = arrDomain[0];
                    }
                    // An entry counts as usable only when its filterApi is non-empty; its cookie
                    // is then copied into the payload.
                    if (weiboUserData != null && !string.IsNullOrEmpty(ConvertTo.ToObjectString(weiboUserData["filterApi"])))
                    {
                        argsData["cookie"] = weiboUserData["cookie"];
                    }
                    else
                    {
                        // With no usable entry, the arguments and the full config are logged and
                        // NG is returned without any HTTP call.
                        ConfigErrLog("SetCustomerInfo", argsData.ToString());
                        JObject configStrErr = new JObject();
                        configStrErr["state"] = "NG";
                        configStrErr["message"] = "未找到采集源,检查对应采集源在线状态";

                        returnStr["type"] = "SetCustomerInfo";
                        // Double quotes become single quotes, so {"state":"NG"} is returned as
                        // {'state':'NG'}, the same form every error path here uses.
                        returnStr["returnJson"] = configStrErr.ToString().Replace("\"", "\'");
                        return returnStr;
                    }
                }
                // Escaped quotes and then all backslashes are removed before compressing, so a
                // value written a\"b is sent as ab.
                string strResponse = GzipHelper.GZipCompressString(argsData.ToString().Replace("\\\"", "").Replace("\\", ""));

                // The shared http object keeps its settings between calls, so mode, keep-alive,
                // timeout and post keys are set again each time.
                HttpClass httpC = (HttpClass)http;
                httpC.PostMode = 0;
                httpC.KeepAlive = false;
                httpC.Timeout = 90;
                httpC.AddPostKey("callbackFunc", "");
                httpC.AddPostKey("data", System.Text.Encoding.UTF8.GetBytes(strResponse));
                // The configured API template is formatted with the entry's sysurl and URL-decoded
                // before the request; the reply is gzip-decompressed.
                string returnJson = httpC.GetUrl(System.Web.HttpUtility.UrlDecode(string.Format(PublicData.SetCustomerInfoAPI, weiboUserData["sysurl"].ToString())));
                returnJson = GzipHelper.GZipDecompressString(returnJson);

                // A non-empty reply is passed back raw; if it is not JSON, Parse throws and the
                // catch overwrites the returnJson already set.
                if (!string.IsNullOrEmpty(returnJson))
                {
                    returnStr["returnJson"] = returnJson;
                    JObject returnData = JObject.Parse(returnJson);
                    //修改上传字段表
                    if (returnData["state"].ToString().Equals("OK"))
                    {
                        // The local record is updated only when the server reports "OK", and
                        // visitor archives as well when IsNewClient is set.
                        GetLocalData.UpdateCustomerInfo(argsData);
                        if (PublicData.IsNewClient)
                            UpdateVisitorArchives(argsData);
                    }
                }
                else
                {
                    JObject configSourceErr = new JObject();
                    configSourceErr["state"] = "NG";
                    configSourceErr["message"] = "接口调用失败，请检查网络";

                    returnStr["returnJson"] = configSourceErr.ToString().Replace("\"", "\'");
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing key, bad JSON or a network error, gives this NG
                // reply and logs the full exception text.
                JObject errStr = new JObject();
                errStr["state"] = "NG";
                errStr["message"] = "客户信息新增失败，请检查配置文件";

                returnStr["type"] = "SetCustomerInfo";
                returnStr["returnJson"] = errStr.ToString().Replace("\"", "\'");

                Loger.ErrLog("SetCustomerInfo", ex.ToString());
            }
            return returnStr;
        }

        /// <summary>
        /// 文章管理
        /// </summary>
        /// <param name="args">cookie 文章信息 sinapro</param>
        /// <returns>请求结果</returns>
        public JObject ArticlesManage(List<string> args)
        {
            JObject returnStr = new JObject();
            // Set before the try, so every return path carries the type.
            returnStr["type"] = "ArticlesManage";
            try
            {
                HttpHandler httpHandler = new HttpHandler();

                JObject jsessionmsg = JObject.Parse(args[1]);

                string urlHead = PublicData.MainServiceDomin;

                JObject weiboArticlesData = null;


                JObject[] arrDomain = (PublicData.ConfigWeibo.Where(f => f["WeiboType"].ToObjectString() == "ArticlesManage")).ToArray();

                if (arrDomain != null && arrDomain.Length != 0)
                {
                    weiboArticlesData = arrDomain[0];
                }

                if (weiboArticlesData != null && !string.IsNullOrEmpty(ConvertTo.ToObjectString(weiboArticlesData["filterApi"])))
                {
                    // The request host comes from the usable entry's sysurl; without such an entry
                    // the method returns just below.
                    urlHead = weiboArticlesData["sysurl"].ToString();
                }
                else
                {
                    ConfigErrLog("ArticlesManage", jsessionmsg.ToString());
                    JObject configStrErr = new JObject();
                    configStrErr["state"] = "NG";
                    configStrErr["message"] = "未找到采集源,检查对应采集源在线状态";
                    returnStr["returnJson"] = configStrErr.ToString().Replace("\"", "\'");
                    return returnStr;
                }

                // A fresh handler per call, with post mode 2 and a timeout of 300 rather than the
                // 90 used by the other handlers.
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = false;
                httpHandler.Timeout = 300;
                httpHandler.AddPostKey("callbackFunc", "");

                string key_content = jsessionmsg["keyid"].ToString();
                // For the two image keys, the image data is first uploaded through PostImageFile
                // on the same handler; on success the value is swapped for imgKey, and on failure
                // the original data stays in the payload.
                if (key_content.Equals("ImageKeyA") || key_content.Equals("ImageKeyB"))
                {
                    string imgKey = jsessionmsg["yunYingUserMessage"]["imgKey"].ToString();
                    string imgData = jsessionmsg["yunYingUserMessage"]["argsValue"]["value"].ToString();
                    bool posted = PostImageFile(imgKey, imgData, httpHandler);
                    if (posted)
                    {
                        jsessionmsg["yunYingUserMessage"]["argsValue"]["value"] = imgKey;
                    }
                }

                string params_content = jsessionmsg.ToString().Replace("\\\"", "").Replace("\\", "");
                // Every keyid except "40008" has its content passed through
                // CommonClass.ReplaceHtmlTag with argument 0.
                if (key_content != "40008") params_content = CommonClass.ReplaceHtmlTag(params_content, 0);

                // Unlike SetCustomerInfo, the compressed text is URL-encoded and posted under
                // "params" rather than "data".
                string strResponse2 = System.Web.HttpUtility.UrlEncode(GzipHelper.GZipCompressString(params_content));
                httpHandler.AddPostKey("params", System.Text.Encoding.UTF8.GetBytes(strResponse2));

                string returnJson = httpHandler.GetUrl(System.Web.HttpUtility.UrlDecode(string.Format(PublicData.ArticlesManageAPI, urlHead)));

                returnJson = GzipHelper.GZipDecompressString(returnJson);

                // The reply is returned raw; its state is not inspected here.
                if (!string.IsNullOrEmpty(returnJson))
                {
                    returnStr["returnJson"] = returnJson;
                }
                else
                {
                    JObject configSourceErr = new JObject();
                    configSourceErr["state"] = "NG";
                    configSourceErr["message"] = "接口调用失败，请检查网络";
                    returnStr["returnJson"] = configSourceErr.ToString().Replace("\"", "\'");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing keyid or bad JSON, returns NG and logs the
                // full exception.
                JObject errStr = new JObject();
                errStr["state"] = "NG";
                errStr["message"] = "接口调用失败，请检查配置文件";

                returnStr["returnJson"] = errStr.ToString().Replace("\"", "\'");

                Loger.ErrLog("ArticlesManage", ex.ToString());
            }
            return returnStr;
        }


        /// <summary>
        /// 对配置文件异常数据进行本地日志记录
        /// </summary>
        /// <param name="method"></param>
        /// <param name="argsValue"></param>
        private void ConfigErrLog(string method, string argsValue)
        {
            // Logs a header, the arguments, one line per ConfigWeibo entry and a closing line, so
            // three entries give six log lines.
            Loger.ErrLog("函数" + method + "中参数配置异常", "");
            Loger.ErrLog("参数：" + argsValue, "");
            foreach (var item in PublicData.ConfigWeibo)
            {
                Loger.ErrLog("配置：" + item.ToString(), "");
            }
            Loger.ErrLog("函数" + method + "无对应数据接口!", "");
        }




        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public void WriteLog(List<string> args)
        {
            // There is no try block, so bad JSON or a missing type, tag or message throws to the
            // caller.
            JObject argsData = JObject.Parse(args[1]);
            string type = argsData["type"].ToString(); //类型
            string tag = argsData["tag"].ToString(); //标签
            string msg = argsData["message"].ToString(); //信息
            // Only the exact, case-sensitive "ERR" goes to the error log; any other type,
            // including "err", is written as debug.
            if (type.Equals("ERR"))
            {
                Loger.ErrLog(tag, msg);
            }
            else
            {
                Loger.Debug(tag, msg);
            }
        }

        /// <summary>
        /// 微博客户详细资料
        /// </summary>
        /// <returns></returns>
        internal JObject WeiboDetailInfoConfig(List<string> args)
        {
            JObject returnStr = new JObject();
            try
            {
                returnStr["type"] = "SetCustomerInfo";
                // Nothing is sent until PublicData.Initcomplete is set, and the config error is
                // returned before args is read.
                if (!PublicData.Initcomplete)
                {
                    JObject configStrErr1 = new JObject();
                    configStrErr1["state"] = "NG";
                    configStrErr1["message"] = "配置文件错误,请检查配置文件";
                    returnStr["returnJson"] = configStrErr1.ToString().Replace("\"", "\'");
                    return returnStr;
                }
                JObject argReceive = JObject.Parse(args[1]);
                // args[1] must hold an "Agrs" object whose sysurl equals the sysurl of some
                // ConfigWeibo entry; otherwise the request is refused.
                string sysurl = ((JObject)argReceive["Agrs"])["sysurl"].ToString();
                if (!PublicData.ConfigWeibo.Any(f => f["sysurl"].ToObjectString() == sysurl))
                {
                    ConfigErrLog("WeiboDetailInfoConfig", argReceive.ToString());
                    JObject configStrErr2 = new JObject();
                    configStrErr2["state"] = "NG";
                    configStrErr2["message"] = "未找到采集源,检查对应采集源在线状态";
                    returnStr["returnJson"] = configStrErr2.ToString().Replace("\"", "\'");
                    return returnStr;
                }
                JObject sendData = new JObject();
                JObject dataArgs = new JObject();
                sendData["LROpenID"] = PublicData.LrID;
                // The caller's filterApi is sent as "Params", alongside its wuid and cookie, so
                // here the request fields come from the arguments rather than from the config
                // entry.
                sendData["Params"] = argReceive["Agrs"]["filterApi"];
                sendData["wuid"] = argReceive["Agrs"]["wuid"];
                sendData["cookie"] = argReceive["Agrs"]["cookie"];
                sendData["yunYingUserMessage"] = argReceive["yunYingUserMessage"];
                HttpClass httpC = (HttpClass)http;
                httpC.PostMode = 0;
                httpC.KeepAlive = false;
                httpC.Timeout = 90;
                httpC.AddPostKey("callbackFunc", "");
                // Unlike the other handlers, the payload is compressed without stripping
                // backslashes or escaped quotes.
                httpC.AddPostKey("data", System.Text.Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(sendData.ToString())));
                // The URL is formatted from the caller's sysurl and, unlike the other handlers, is
                // not URL-decoded.
                string url = String.Format(PublicData.WeiboDetailInfoConfigURL, sysurl);
                string userJSON = httpC.GetUrl(url);
                userJSON = GzipHelper.GZipDecompressString(userJSON);
                if (!string.IsNullOrEmpty(userJSON))
                {
                    returnStr["returnJson"] = userJSON;
                }
                else
                {
                    JObject configStrErr = new JObject();
                    configStrErr["state"] = "NG";
                    configStrErr["message"] = "接口调用失败，请检查网络";

                    returnStr["returnJson"] = configStrErr.ToString().Replace("\"", "\'");
                }
            }
            catch (Exception ex)
            {
                JObject configStrErr1 = new JObject();
                configStrErr1["state"] = "NG";
                configStrErr1["message"] = "微博详细资料信息获取失败";
                returnStr["returnJson"] = configStrErr1.ToString().Replace("\"", "\'");
                // Only the exception message is logged here, not the full stack trace.
                Loger.ErrLog("WeiboDetailInfoConfig", ex.Message);
            }
            return returnStr;
        }
    }
}
