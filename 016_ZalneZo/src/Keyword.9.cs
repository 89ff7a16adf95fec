/*
 * Exposes keyword operations to page script running in a Chromium browser. Each handler takes a V8
 * call and posts a JSON body with the logged-in user's token to a keyword endpoint under
 * SystemPara.WTBotUrl, with a 30-second timeout. It then answers by running a named callback in
 * the page instead of returning a value. The browser is read by reflection from pForm's "browser"
 * property for each reply. Replies are JSON objects with success and msg fields, encoded to sit
 * inside a single-quoted script string.
 */
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Web;

namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        /// <summary>
        /// Fetches the keyword count for the current user and passes the server's data field, as
        /// text, to reverseKeywordCount in the page.
        /// </summary>
        private void GetreKeywordCount(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject retObj = new JObject();
            bool result = false;
            string msg = "";
            string data = "";
            try
            {
                JObject paramObj = new JObject();
                paramObj.Add("token", SystemPara.LoginUser.Token.ToString());
                string param = paramObj.ToString(Formatting.None);
                string res = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "api/GetkeywordCount", param, 30);

                // An empty response is treated as a network failure, so success stays false and
                // data stays empty.
                if (res.Length == 0)
                {
                    COMHelper.AddLog("关键词接口返回为空");
                    msg = "网络请求失败";
                }
                else
                {
                    JObject jObject = JObject.Parse(res);
                    if (Convert.ToBoolean(jObject["success"].ToString()))
                    {
                        data = jObject["data"].ToString();
                        result = true;
                    }
                    else
                    {
                        COMHelper.AddLog("关键词接口返回错误：" + jObject["msg"].ToString());
                        // A server message that mentions login becomes a session-expired prompt,
                        // and any other message becomes a generic failure text, so the page never
                        // sees the server's own text.
                        if (jObject["msg"].ToString().Contains("登录"))
                        {
                            msg = "登录已失效，请重新登录";
                        }
                        else
                        {
                            msg = "操作失败";
                        }
                    }
                }

                retObj.Add("success", result);
                retObj.Add("data", data);
                retObj.Add("msg", msg);

                // JavaScriptStringEncode escapes quotes and backslashes in the JSON so it stays
                // one valid literal inside the single-quoted argument.
                PauseForm.SendToHtml(pForm.GetType().GetProperty("browser").GetValue(pForm, null), $"reverseKeywordCount('{HttpUtility.JavaScriptStringEncode(retObj.ToString())}')");
            }
            catch (Exception ex)
            {
                // When an exception occurs, no callback runs and the page receives no reply.
                COMHelper.AddLog(ex);
            }
        }

        /// <summary>
        /// Submits one keyword search. The first script argument must be a JSON object with a
        /// keyword field, such as {"keyword":"abc"}, and the keyword is echoed back as kw so the
        /// page can match the reply.
        /// </summary>
        private void SearchKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject retObj = new JObject();
            bool result = false;
            string msg = "";
            string data = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].ToString();
                }

                // With no argument, data stays empty and parsing throws, so the catch block alerts
                // the page instead of calling reverseKeywordSearch. A missing keyword field throws
                // the same way.
                JObject dataObj = JObject.Parse(data);
                string kw = dataObj["keyword"].ToString();

                JObject paramObj = new JObject();
                paramObj.Add("token", SystemPara.LoginUser.Token.ToString());
                paramObj.Add("keyword", kw);
                string param = paramObj.ToString(Formatting.None);
                string res = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "api/SearchKeyWord", param, 30);

                if (res.Length == 0)
                {
                    COMHelper.AddLog("关键词接口返回为空");
                    msg = "网络请求失败";
                }
                else
                {
                    JObject jObject = JObject.Parse(res);
                    // Only the success flag is read, and any data in the response is not passed
                    // on.
                    if (Convert.ToBoolean(jObject["success"].ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        COMHelper.AddLog("关键词接口返回错误：" + jObject["msg"].ToString());
                        if (jObject["msg"].ToString().Contains("登录"))
                        {
                            msg = "登录已失效，请重新登录";
                        }
                        else
                        {
                            msg = "操作失败";
                        }
                    }
                }

                retObj.Add("success", result);
                retObj.Add("msg", msg);
                retObj.Add("kw", kw);

                PauseForm.SendToHtml(pForm.GetType().GetProperty("browser").GetValue(pForm, null), $"reverseKeywordSearch('{HttpUtility.JavaScriptStringEncode(retObj.ToString())}')");
            }
            catch (Exception ex)
            {
                COMHelper.AddLog(ex);
                // Unlike the other handlers, this one still gives the page feedback when it fails.
                PauseForm.SendToHtml(pForm.GetType().GetProperty("browser").GetValue(pForm, null), $"alert('{HttpUtility.JavaScriptStringEncode("搜索失败")}')");
            }
        }

        /// <summary>
        /// Sends a batch of keywords for insertion, and the first script argument must be a JSON
        /// array.
        /// </summary>
        private void BatchKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject retObj = new JObject();
            bool result = false;
            string msg = "";
            string data = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].ToString();
                }

                JArray keywords = JArray.Parse(data);

                JObject paramObj = new JObject();
                paramObj.Add("token", SystemPara.LoginUser.Token.ToString());
                // The array is serialized again as compact text, so the keywords field holds a
                // string such as "[\"a\",\"b\"]" rather than a nested array.
                paramObj.Add("keywords", keywords.ToString(Formatting.None));
                string param = paramObj.ToString(Formatting.None);
                string res = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "api/InsertKeywords", param, 30);

                if (res.Length == 0)
                {
                    COMHelper.AddLog("关键词接口返回为空");
                    msg = "网络请求失败";
                }
                else
                {
                    // Any non-empty response counts as success, and its body is not parsed or
                    // checked.
                    result = true;
                }

                retObj.Add("success", result);
                retObj.Add("msg", msg);

                // The operation log entry is written whether or not the request returned content,
                // but it is skipped if an exception occurred earlier.
                COMHelper.AddOperationLog(OperationType.TIANJIE, OperationContent.SIYOUZHISHIKU, "");

                PauseForm.SendToHtml(pForm.GetType().GetProperty("browser").GetValue(pForm, null), $"reverseKeywordMutSearch('{HttpUtility.JavaScriptStringEncode(retObj.ToString())}')");
            }
            catch (Exception ex)
            {
                COMHelper.AddLog("批量搜索失败" + ex.ToString());
            }
        }
    }
}
