/*
 * Exposes functions that script in the embedded Chromium page can call, each bridging one request
 * to an HTTP service and reporting back to the page. Four of the handlers take a JSON string as
 * their first argument and queue the real work on the thread pool. The worker posts that JSON to
 * an endpoint, adding siteid for three of them, parses the JSON reply and calls a fixed JavaScript
 * function in the "main-iframe" frame with a compact object that always holds success and error.
 * The account-info worker rebuilds the shared AsApplication.DouYinAccountList, the unbind worker
 * removes an entry from it, and CheckCompanyWhetherOpening answers at once with
 * AsApplication.state.
 */
using System;
using System.Collections.Generic;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Threading;
using MivoLia.Codes.Pool;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Net.HtmlUI;
using Chromium;
using MivoLia.Codes.Common;

namespace MivoLia.Codes.Bal
{
    public partial class CefAsyncHome : JSObject
    {
        /// <summary>
        /// The form is kept so that the thread-pool workers can reach its browser and run the page
        /// callbacks; each AddFunction name is the name page script uses to call its handler.
        /// </summary>
        public CefAsyncHome(frmMain parentForm)
        {
            m_ParentForm = parentForm;

            this.AddFunction("DyIdAuthInfoback").Execute += new CfrV8HandlerExecuteEventHandler(DyIdAuthInfoback);


            this.AddFunction("ConfirmUnbundlingback").Execute += new CfrV8HandlerExecuteEventHandler(ConfirmUnbundlingback);

            this.AddFunction("CheckCompanyWhetherOpening").Execute += new CfrV8HandlerExecuteEventHandler(CheckCompanyWhetherOpening);

            this.AddFunction("GetReAuthInfo").Execute += new CfrV8HandlerExecuteEventHandler(GetReAuthInfo);

            this.AddFunction("SetReAuthInfo").Execute+=new CfrV8HandlerExecuteEventHandler(SetReAuthInfo);
        }

        private void DyIdAuthInfoback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A call with no arguments, or whose first argument has a null StringValue, is
            // ignored, and the page then gets no callback at all.
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {

                string para = e.Arguments[0].StringValue.ToString();
                // The HTTP round trip runs off the calling thread, so the page learns the outcome
                // only through AsyncDyIdAuthInfobackFuncCallBack, never through a return value.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDyIdAuthInfobackFunc), para);
            }
        }
        private void AsyncDyIdAuthInfobackFunc(object para)
        {
            bool success = false;
            string error = "";
            JObject obj = new JObject();
            JObject result = new JObject();
            string resultstr;
            try
            {
                // The argument must parse to a JSON object, or the cast throws. JObject.Add throws
                // if the input already has a siteid property, and either failure comes back to the
                // page as the error text.
                JObject parent = (JObject)JObject.Parse(para.ToString());
                parent.Add("siteid", AsApplication.Siteid);

                string url = "http://douyin.authservice.example/api/UserAuth.ashx?action=getauthdata";
                string res = HttpUtil.SendHttpPost(url, parent.ToString());
                // An empty response is treated as a timeout and thrown, so it goes through the
                // same catch and error path as any other failure.
                if (res.Length == 0)
                {
                    throw new Exception("获取账号信息超时");
                }
                result = (JObject)JObject.Parse(res);

                // A reply without a success field makes this line throw, and that is reported as
                // an error rather than as a refusal from the server.
                bool issuess = Convert.ToBoolean(result["success"].ToString());
                if (issuess)
                {
                    // The shared list is cleared only after the server reports success, so a
                    // failed call leaves the earlier accounts in place.
                    AsApplication.DouYinAccountList.Clear();
                    JArray arr = JArray.Parse(ConvertTo.ToObjectString(result["data"]));
                    int i = 0;
                    // This is a plain index loop: for a data array of 3 items, i takes 0, 1 and 2
                    // and the loop then stops, while an empty array adds nothing and leaves the
                    // list empty.
                    bool isused = i < arr.Count;
                    while (isused)
                    {
                        PoolDouYinAccountItem Entity = new PoolDouYinAccountItem();
                        Entity.Openid = ConvertTo.ToObjectString(arr[i]["openid"]);
                        Entity.NickName = ConvertTo.ToObjectString(arr[i]["nickname"]);
                        Entity.Avatar = ConvertTo.ToObjectString(arr[i]["avatar"]);
                        AsApplication.DouYinAccountList.Add( Entity);

                        i++;
                        isused = i < arr.Count;
                    }
                    success = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }

            }
            catch (Exception ex)
            {
                error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }

            // The reply is built on every path, including after an exception. In that case result
            // is still the empty JObject, so total and list carry nothing from the server.
            obj.Add("success", success);
            obj.Add("error", error);
            // MaxCount and the new Count are sent together so the page can compare the bound
            // accounts against the limit.
            obj.Add("MaxCount", AsApplication.MaxCount);
            obj.Add("Count", AsApplication.DouYinAccountList.Count);
            obj.Add("total", result["total"]);
            obj.Add("list", result["data"]);
            resultstr = obj.ToString(Formatting.None);
            // resultstr is spliced in as a JavaScript object literal, so the page must define this
            // function in a frame named main-iframe; the call is made from the worker thread.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDyIdAuthInfobackFuncCallBack(" + resultstr + ")");
        }

        #region 解除绑定账号
        private void ConfirmUnbundlingback(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {

                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncConfirmUnbundlingbackFunc), para);
            }
        }
        /// <summary>
        /// Unlike the other workers, this one posts the page's JSON unchanged, with no siteid
        /// added.
        /// </summary>
        private void AsyncConfirmUnbundlingbackFunc(object para)
        {
            bool success = false;
            string error = "";
            JObject obj = new JObject();
            JObject result = new JObject();
            string resultstr;
            try
            {
                string url = "http://douyin.authservice.example/api/UserAuth.ashx?action=unbind";
                string res = HttpUtil.SendHttpPost(url, para.ToString());
                if (res.Length == 0)
                {
                    throw new Exception("解绑账号超时");
                }
                result = (JObject)JObject.Parse(res);
                bool issuess = Convert.ToBoolean(result["success"].ToString());
                if (issuess)
                {
                    // Errors while reading the openid or removing it locally are swallowed, so a
                    // successful unbind on the server is still reported as success.
                    try
                    {
                        JObject obj1 = (JObject)JObject.Parse(para.ToString());
                        // The openid is read from the request the page sent, not from the server
                        // reply.
                        String openid = ConvertTo.ToObjectString(obj1["openid"]);
                        //解除本地绑定关联
                        AsApplication.DouYinAccountList.Remove(openid);

                    }
                    catch { }
                    success = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ErrorLog.AddLog("解绑账号信息异常：" + ex.Message);
            }

            obj.Add("success", success);
            obj.Add("error", error);
            resultstr = obj.ToString(Formatting.None);
            // Only success and error go back, so the page has to refresh its own account display.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncConfirmUnbundlingbackFuncCallBack(" + resultstr + ")");
        }
        #endregion
        #region 重新授权
        private void GetReAuthInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {

                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetReAuthInfobackFunc), para);
            }
        }
        /// <summary>
        /// This worker queries the re-authorization data; its reply is read from the server's
        /// "list" field, not from "data" as in the account-info worker.
        /// </summary>
        private void AsyncGetReAuthInfobackFunc(object para)
        {
            bool success = false;
            string error = "";
            JObject obj = new JObject();
            JObject result = new JObject();
            string resultstr;
            try
            {
                JObject parent = (JObject)JObject.Parse(para.ToString());
                parent.Add("siteid", AsApplication.Siteid);

                string url = "http://douyin.authservice.example/api/UserAuth.ashx?action=getreauth";
                string res = HttpUtil.SendHttpPost(url, parent.ToString());
                if (res.Length == 0)
                {
                    // The timeout text is the same one the account-info worker uses.
                    throw new Exception("获取账号信息超时");
                }
                result = (JObject)JObject.Parse(res);

                bool issuess = Convert.ToBoolean(result["success"].ToString());
                if (issuess)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }

            }
            catch (Exception ex)
            {
                error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }
            obj.Add("success", success);
            obj.Add("error", error);
            // When the server call fails, result["list"] is null, so the page receives an empty
            // list.
            obj.Add("list", result["list"]);
            resultstr = obj.ToString(Formatting.None);
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetReAuthInfobackFuncCallBack(" + resultstr + ")");
        }

        private void SetReAuthInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {

                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetReAuthInfoFunc), para);
            }
        }
        /// <summary>
        /// This worker submits a re-authorization request and reports only whether it succeeded.
        /// </summary>
        private void AsyncSetReAuthInfoFunc(object para)
        {
            bool success = false;
            string error = "";
            JObject obj = new JObject();
            JObject result = new JObject();
            string resultstr;
            try
            {
                JObject parent = (JObject)JObject.Parse(para.ToString());
                parent.Add("siteid", AsApplication.Siteid);

                string url = "http://douyin.authservice.example/api/UserAuth.ashx?action=reauth";
                string res = HttpUtil.SendHttpPost(url, parent.ToString());
                if (res.Length == 0)
                {
                    throw new Exception("重新授权设置超时");
                }
                result = (JObject)JObject.Parse(res);

                bool issuess = Convert.ToBoolean(result["success"].ToString());
                if (issuess)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }

            }
            catch (Exception ex)
            {
                error = ex.Message;
                ErrorLog.AddLog("重新授权设置异常：" + ex.Message);
            }

            obj.Add("success", success);
            obj.Add("error", error);
            resultstr = obj.ToString(Formatting.None);
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetReAuthInfoFuncCallBack(" + resultstr + ")");
        }
        #endregion
        /// <summary>
        /// 是否打开
        /// </summary>
        private void CheckCompanyWhetherOpening(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // This handler alone answers synchronously, returning AsApplication.state as a string
            // directly to the calling script with no thread-pool step.
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.state));
        }
    }
}
