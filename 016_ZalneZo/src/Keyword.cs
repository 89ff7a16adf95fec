/*
 * Two background workers fetch data from the server for the embedded page. Each parses a JSON
 * parameter string, builds a request that includes the Base64 of the UTF-8 bytes of
 * GlobalObject.Password, and posts it to an endpoint under SystemPara.WTBotUrl. Each then folds
 * the reply into one result object and passes it to a named JavaScript callback in the "lsv_Log"
 * frame. GetPubkeywordSiteid is a V8 handler that checks its first argument and queues
 * AsynGetPubkeyword on the thread pool, so the HTTP call runs off the calling thread. Exceptions
 * are logged and reported through showError instead of the callback.
 */
using System;
using System.Text;
using Chromium;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;
using Net.HtmlUI;
using System.Windows.Forms;


namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        /// <summary>
        /// 异步获取关键词
        /// </summary>
        /// <param name="param"></param>
        private void AsynGetKeyword(Object param)
        {
            // These defaults are what the callback receives on any non-exception failure: Return
            // false, empty Data, Sid "0" and PageId "1".
            JObject robj = new JObject();
            bool bStatus = false;
            string sbText = "";
            JArray registerArray = new JArray();
            try
            {
                // The parameter must be a JSON object; a missing key makes the indexer return null
                // and ToString throw, which ends in the catch block.
                JObject par = (JObject)JsonConvert.DeserializeObject(param.ToString());

                string userName = par["UserName"].ToString();
                // StartNum and ReleNum go through their string form, so non-numeric values throw
                // FormatException and are caught below.
                int startNum = Convert.ToInt32(par["StartNum"].ToString());
                int pageSize = Convert.ToInt32(par["ReleNum"].ToString());
                string wyNo = par["wyNo"].ToString();
                string siteId = par["SiteId"].ToString();
                string sid = "0";
                string pageId = "1";

                JObject ojson = new JObject();
                ojson.Add("Password", Convert.ToBase64String(Encoding.UTF8.GetBytes(GlobalObject.Password)));
                ojson.Add("UserName", userName);
                // The server receives StartNum minus one, e.g. a page value of 1 is sent as 0.
                ojson.Add("StartNum", startNum - 1);
                ojson.Add("ReleNum", pageSize);
                ojson.Add("WyNo", wyNo);
                ojson.Add("SiteId", siteId);

                string url = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/Keyword/SetKeyword", ojson.ToString(Formatting.None), 30);
                // An empty reply string counts as no response; a warning is shown and bStatus
                // stays false.
                if (url.Length == 0)
                {
                    Messages.WarnTip("服务器无响应，请稍后再试");
                    sbText = "服务器无响应";
                }
                else
                {
                    JObject robotJson = (JObject)JsonConvert.DeserializeObject(url);
                    // Return is read through its string form, so it must be a Boolean text such as
                    // "True" or "False".
                    if (!Convert.ToBoolean(robotJson["Return"].ToString()))
                    {
                        Messages.WarnTip("获取失败：" + robotJson["Message"].ToString());
                        // Only this exact expiry message maps to the renewal text; every other
                        // failure message becomes the generic one.
                        if (robotJson["Message"].ToString() == "该功能已到期！")
                        {
                            sbText = "该功能已到期，请联系管理员续费";
                        }
                        else
                        {
                            sbText = "获取关键词失败";
                        }
                    }
                    else
                    {
                        // Data is serialized and parsed again, and the cast throws if it is not a
                        // JSON array.
                        registerArray = (JArray)JsonConvert.DeserializeObject(robotJson["Data"].ToString());
                        sid = robotJson["Sid"].ToString();
                        pageId = robotJson["PageId"].ToString();
                        bStatus = true;
                    }
                }
                // The result is built on every path that did not throw, so the page callback runs
                // for both success and failure.
                robj.Add("Return", bStatus);
                robj.Add("Message", sbText);
                robj.Add("Data", registerArray);
                robj.Add("Sid", sid);
                robj.Add("PageId", pageId);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("lsv_Log").ExecuteJavascript("getKeywordCallback(" + robj?.ToString() + ")");
            }
            catch (Exception ex)
            {
                #region 异常数据操作
                // showError gets its text through SerializeObject, so it reaches the script as a
                // quoted string literal.
                LogHelper.WriteLog(ex);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("lsv_Log").ExecuteJavascript("showError(" + JsonConvert.SerializeObject("发生意外异常") + ")");
                #endregion
            }
        }
        /// <summary>
        /// 获取查单数据
        /// </summary>
        private void GetPubkeywordSiteid(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // With no arguments nothing is queued and the page gets no callback.
            if (e.Arguments.Length == 0)
            {
                return;
            }
            string param = string.Empty;
            // A null or whitespace first argument also returns silently.
            if (e.Arguments[0] != null && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                param = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }
            // 另开线程采集查单数据
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsynGetPubkeyword), param);
        }
        /// <summary>
        /// Follows the same flow as AsynGetKeyword but sends Keys instead of WyNo and SiteId, and
        /// its result carries no PageId.
        /// </summary>
        private void AsynGetPubkeyword(object param)
        {
            JObject robj = new JObject();
            bool bStatus = false;
            string sbText = "";
            JArray registerArray = new JArray();
            try
            {
                JObject par = (JObject)JsonConvert.DeserializeObject(param.ToString());

                string userName = par["UserName"].ToString();
                int startNum = Convert.ToInt32(par["StartNum"].ToString());
                int pageSize = Convert.ToInt32(par["ReleNum"].ToString());
                string keys = par["Keys"].ToString();
                string sid = "0";

                JObject ojson = new JObject();
                ojson.Add("Password", Convert.ToBase64String(Encoding.UTF8.GetBytes(GlobalObject.Password)));
                ojson.Add("UserName", userName);
                ojson.Add("StartNum", startNum - 1);
                ojson.Add("ReleNum", pageSize);
                ojson.Add("Keys", keys);

                // The reply is read with the same Return, Message, Data and Sid layout as the
                // keyword request.
                string url = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/SiteThirdApi/CollectDataBySiteAndKeys", ojson.ToString(Formatting.None), 30);
                if (url.Length == 0)
                {
                    Messages.WarnTip("服务器无响应，请稍后再试");
                    sbText = "服务器无响应";
                }
                else
                {
                    JObject robotJson = (JObject)JsonConvert.DeserializeObject(url);
                    if (!Convert.ToBoolean(robotJson["Return"].ToString()))
                    {
                        Messages.WarnTip("获取失败：" + robotJson["Message"].ToString());
                        if (robotJson["Message"].ToString() == "该功能已到期！")
                        {
                            sbText = "该功能已到期，请联系管理员续费";
                        }
                        else
                        {
                            sbText = "获取关键词失败";
                        }
                    }
                    else
                    {
                        // Only Data and Sid are taken from a successful reply.
                        registerArray = (JArray)JsonConvert.DeserializeObject(robotJson["Data"].ToString());
                        sid = robotJson["Sid"].ToString();
                        bStatus = true;
                    }
                }
                robj.Add("Return", bStatus);
                robj.Add("Message", sbText);
                robj.Add("Data", registerArray);
                robj.Add("Sid", sid);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("lsv_Log").ExecuteJavascript("getPubkeywordCallback(" + robj?.ToString() + ")");
            }
            catch (Exception ex)
            {
                #region 异常数据操作
                // Errors are handled as in AsynGetKeyword: logged, then shown through showError.
                LogHelper.WriteLog(ex);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("lsv_Log").ExecuteJavascript("showError(" + JsonConvert.SerializeObject("发生意外异常") + ")");
                #endregion
            }
        }
    }
}
