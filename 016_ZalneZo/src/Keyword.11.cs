/*
 * Handles calls from the embedded Chromium page for score settings and score speech. Each handler
 * reads a JSON string from the first V8 argument, posts a JSON body carrying the logged-in user's
 * auth info to a WTBot server endpoint with a 30 second timeout, and answers by running a callback
 * in the page's "main" frame. UpdatePubCategories does all of this on the calling thread and
 * answers through commuResult. AddPubCategoriesSpeech and DeletePubSiteCategoriesSpeech only check
 * the argument and hand the raw string to a thread-pool worker. AsynAddPubCategoriesSpeech answers
 * through addSpeechResult with success, message and data fields.
 */
using System;
using System.Threading;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI.ChromiumCore;

namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        /// <summary>
        /// 分值设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdatePubCategories(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // stringResult stays empty on success, so the page receives success true with an empty
            // message.
            string stringResult = "";
            bool restult = false;
            JObject returnPara = new JObject();
            try
            {
                // A missing or empty first argument returns without any callback to the page.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string jsonStr = e.Arguments[0].ToString();
                    JObject joPara = (JObject)JsonConvert.DeserializeObject(jsonStr);
                    // The page must echo the local auth value in click_brand_pass, or the request
                    // is rejected before any network call. A missing key makes the indexer return
                    // null, so ToString throws and the catch below logs it.
                    Boolean jsLocalPass = joPara["click_brand_pass"].ToString() == AppConstants.USER_AUTH_LOCAL;

                    if (!jsLocalPass)
                    {
                        returnPara.Add("success", false);
                        returnPara.Add("message", "请刷新页面重试");
                        CommonFromClass.GetWebBrowser(pForm).GetBrowser().GetFrame("main").ExecuteJavaScriptAsync("commuResult(" + returnPara.ToString() + ")");
                        return;
                    }

                    string JsonResult = "";
                    JObject allPara = new JObject();
                    // Only the auth info, the echoed pass and the three info strings from the page
                    // are sent to setPubCategory.reptile.
                    allPara.Add("authInfo", SystemPara.LoginUser.AuthInfo.ToString());
                    allPara.Add("click_brand_pass", joPara["click_brand_pass"].ToString());
                    allPara.Add("siteInfo", joPara["siteInfo"].ToString());
                    allPara.Add("categoryInfo", joPara["categoryInfo"].ToString());
                    allPara.Add("scoreInfo", joPara["scoreInfo"].ToString());
                    JsonResult = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "setPubCategory.reptile", allPara.ToString(Formatting.None), 30);

                    // An empty response string is treated as a connection failure rather than
                    // parsed.
                    if (JsonResult.Length == 0)
                    {
                        WriteLog.write_log("服务器返回结果为空");
                        stringResult = "连接服务器失败，请稍后重试";
                    }
                    else
                    {
                        JObject outClass = (JObject)JsonConvert.DeserializeObject(JsonResult);
                        // success is read as text and parsed by Convert.ToBoolean, which accepts
                        // values such as "True" or "false" and throws FormatException otherwise.
                        bool isErrorInfo = !Convert.ToBoolean(outClass["success"].ToString());

                        if (isErrorInfo)
                        {
                            WriteLog.write_log("服务器返回错误:" + outClass["message"].ToString());
                            // The server message "exist" maps to the duplicate-task text. Any
                            // other error becomes the generic save-failure text, and the raw
                            // message goes only to the log.
                            if (outClass["message"].ToString() == "exist")
                            {
                                stringResult = "已经存在此任务";
                            }
                            else
                            {
                                stringResult = "保存失败";
                            }
                        }
                        else
                        {
                            restult = true;
                            // The modify operation log entry is written only after the server
                            // reports success.
                            LogUtil.OperationLog(OperationType.XIUGAI, OperationContent.FENZHISHEZHI, "");
                        }
                    }
                    returnPara.Add("success", restult);
                    returnPara.Add("message", stringResult);
                    // This uses the same commuResult callback as the auth rejection above, so the
                    // page handles both outcomes in one function.
                    CommonFromClass.GetWebBrowser(pForm).GetBrowser().GetFrame("main").ExecuteJavaScriptAsync("commuResult(" + returnPara.ToString() + ")");
                }
            }
            catch (Exception er)
            {
                // After an exception the page receives no commuResult call. The error is only
                // written to the log.
                WriteLog.write_log("【分值设置】异常:" + er.ToString());
            }
        }

        /// <summary>
        /// 添加分值话术
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddPubCategoriesSpeech(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string stringPara = string.Empty;
            // The V8 string value must be non-null and non-empty before anything is queued.
            bool jsLocalPass = e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString());
            if (!jsLocalPass) { return; }
            stringPara = e.Arguments[0].StringValue;
            // The server call runs on a pool thread so the handler returns at once. The page
            // learns the outcome later through addSpeechResult.
            ThreadPool.QueueUserWorkItem(AsynAddPubCategoriesSpeech, stringPara);
        }

        /// <summary>
        /// 异步执行Add分值
        /// </summary>
        /// <param name="param"></param>
        private void AsynAddPubCategoriesSpeech(object param)
        {
            JObject returnPara = new JObject();
            // dataArray starts empty, so every failure path still sends an empty data array.
            JArray dataArray = new JArray();
            string stringResult = "";
            bool returnFlag = false;
            JObject returnParvaTask = new JObject();
            // The incoming JSON and its five keys are read before the try block.
            JObject joPara = (JObject)JsonConvert.DeserializeObject(param.ToString());
            string MCN = joPara["MCN"].ToString();
            string clickBrandPass = joPara["click_brand_pass"].ToString();
            string author = joPara["Author"].ToString();
            string spiderAccot = joPara["SpiderAccont"].ToString();
            string authorGroup = joPara["AccontGroupName"].ToString();

            // These six fields form the body for addNormalTask.reptile. authInfo comes from the
            // logged-in user, and the rest are copied from the page.
            returnParvaTask.Add("authInfo", SystemPara.LoginUser.AuthInfo.ToString());
            returnParvaTask.Add("MCN", MCN);
            returnParvaTask.Add("click_brand_pass", clickBrandPass);
            returnParvaTask.Add("Author", author);
            returnParvaTask.Add("SpiderAccont", spiderAccot);
            returnParvaTask.Add("AccontGroupName", authorGroup);
            string taskPara = returnParvaTask.ToString(Formatting.None);

            try
            {
                string JsonResult = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "addNormalTask.reptile", taskPara, 30);
                if (JsonResult.Length == 0)
                {
                    WriteLog.write_log("服务器返回结果为空");
                    stringResult = "连接服务器失败，请稍后重试";
                }
                else
                {
                    JObject outClass = (JObject)JsonConvert.DeserializeObject(JsonResult);
                    bool isErrorInfo = !Convert.ToBoolean(outClass["success"].ToString());
                    if (isErrorInfo)
                    {
                        WriteLog.write_log("服务器返回错误:" + outClass["message"].ToString());
                        if (outClass["message"].ToString() == "exist")
                        {
                            stringResult = "已经存在此任务";
                        }
                        else
                        {
                            stringResult = "添加失败";
                        }
                    }
                    else
                    {
                        // The data field is re-parsed as an array. If it is not one, JArray.Parse
                        // throws, and the catch reports failure with dataArray still empty.
                        dataArray = JArray.Parse(outClass["data"].ToString());
                        returnFlag = true;
                    }
                }
            }
            catch (Exception e)
            {
                // stringResult is not set here, so an exception reaches the page as success false
                // with an empty message.
                returnFlag = false;
                WriteLog.write_log("【添加分值话术】异常:" + e.ToString());
            }
            returnPara.Add("success", returnFlag);
            returnPara.Add("message", stringResult);
            returnPara.Add("data", dataArray);
            LogUtil.OperationLog(OperationType.TIANJIE, OperationContent.FENZHIHUASHU, "");
            // The callback is issued from the pool thread through ExecuteJavaScriptAsync. The
            // payload holds success, message and data.
            CommonFromClass.GetWebBrowser(pForm).GetBrowser().GetFrame("main").ExecuteJavaScriptAsync("addSpeechResult(" + returnPara.ToString() + ")");
        }

        /// <summary>
        /// 编辑分值话术
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditPubCategoriesGeneralSpeech(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            JObject joPara = (JObject)JsonConvert.DeserializeObject(e.Arguments[0].StringValue);

            InvokeUtil.Invoke(pForm, delegate
            {

            });
        }

        /// <summary>
        /// 删除分站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeletePubSiteCategoriesSpeech(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string stringPara = string.Empty;
            bool jsLocalPass = e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString());
            if (!jsLocalPass) { return; }
            stringPara = e.Arguments[0].StringValue;
            // As in AddPubCategoriesSpeech, only the checked raw string is passed to the
            // pool-thread worker, so the server round trip stays off the handler thread.
            ThreadPool.QueueUserWorkItem(AsynDeletePubSiteCategoriesSpeech, stringPara);
        }
    }
}
