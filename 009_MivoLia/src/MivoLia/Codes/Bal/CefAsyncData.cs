/*
 * Lets page script ask for account authorization data without blocking the browser. The page calls
 * the registered `DyIdAuthInfoDataback` function with a JSON string, and the handler passes it to
 * a thread-pool worker. The worker adds the site ID, posts the JSON to the service, and merges the
 * reply with local history and the cached account list. It then returns the result by calling
 * `AsyncDyIdAuthInfoDatabackFunc` inside the `main-iframe` frame.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using MivoLia.Codes.Pool;
using MivoLia.Dal;

using MivoLia.Codes.Common;

namespace MivoLia.Codes.Bal
{
    class CefAsyncData : JSObject
    {
        private Object m_ParentForm;

        public CefAsyncData(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;

            // Exposes this handler to page script under the given name.
            JSFunction js = this.AddFunction("DyIdAuthInfoDataback");
            js.Execute += this.DyIdAuthInfoDataback;
        }

        private void DyIdAuthInfoDataback(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string paraStr;

            // With no argument or a null string, nothing is queued, so the page never receives a
            // callback.
            if ((e.Arguments.Length == 0) || (e.Arguments[0].StringValue == null))
            {
                return;
            }
            else
            {
                paraStr = e.Arguments[0].StringValue.ToString();
            }

            // Moving the work to the pool lets the V8 handler return at once; the result reaches
            // the page later through script.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDyIdAuthInfoDatabackFunc), paraStr);
        }

        private void AsyncDyIdAuthInfoDatabackFunc(Object para)
        {
            bool success = false;
            string error = "";
            JObject data = new JObject();
            JObject ret = new JObject();
            JArray list = new JArray();
            string jsonStr;

            try
            {
                JObject paraObj = (JObject)JObject.Parse(para.ToString());
                //登录站点ID
                paraObj.Add("siteid", AsApplication.Siteid);

                string url = "http://service.example/api/UserAuth.ashx?action=analysisdata";
                string rspStr = HttpUtil.SendHttpPost(url, paraObj.ToString());

                // An empty reply is reported as a timeout.
                if (rspStr.Length == 0)
                {
                    throw new System.Exception("获取账号信息超时");
                }

                ret = (JObject)JObject.Parse(rspStr);

                if (Convert.ToBoolean(ret["success"].ToString()))
                {
                    success = true;
                }
                else
                { 
                    error = Convert.ToString(ret["error"]);
                }

                //获取账号信息
                List<PoolDouYinAccountItem> retList = ((PoolDouYinAccountList)AsApplication.DouYinAccountList).GetList();
                // The account list is still gathered when the service reports failure.
                foreach (PoolDouYinAccountItem item in retList)
                {
                    list.Add(item.GetJson());
                }
            }
            catch (System.Exception ex)
            {
                error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }
  
            data.Add("success",success);
            data.Add("error", error);
            // `ret` starts empty, so if the request fails these fields carry no service data.
            data.Add("list", ret["data"]);
            data.Add("talkcount", ret["talkcount"]);
            data.Add("videocount", ret["videocount"]);
            data.Add("hisdataanalysis", DalHistory.GetHisDataAnalysis());
            data.Add("douyin", list);

            jsonStr = (string)(data.ToString(Formatting.None, new JsonConverter[] { }));

            //执行JavaScript
            ((frmMain)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDyIdAuthInfoDatabackFunc(" + jsonStr + ")");
        }
    }
}
