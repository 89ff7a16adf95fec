/*
 * Exposes template-message operations to page script. The constructor registers five named
 * functions on this JavaScript object, and each handler reads its first argument as a JSON string.
 * Four handlers pass that string to the thread pool. A worker there parses it and sends it to
 * ServiceHelper.LrclientAPI under a fixed operation name. It then passes the result, or the caught
 * exception's message, to a named callback in the browser's main-iframe frame. The paged
 * send-record handler makes no server call: it slices a list the page supplies and answers through
 * the same callback as the unpaged record query.
 */
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace ObviNo.Codes.Bal
{
    public partial class TemplataBLL : JSObject
    {
        /// <summary>
        /// 公众号模板业务类
        /// </summary>
        /// <param name="parentForm">主窗体</param>
        internal TemplataBLL(frmMain parentForm)
        {
            // The form is kept so the worker methods can later reach its browser and run callbacks
            // in the main-iframe frame. Each registered name is the identifier page script calls.
            pForm = parentForm;
            //发送模板消息
            this.AddFunction("sendtemplate").Execute += new CfrV8HandlerExecuteEventHandler(SendTemplate);
            //获取模板列表
            this.AddFunction("gettemplata").Execute += new CfrV8HandlerExecuteEventHandler(GetTemplata);
            //获取模板发送记录
            this.AddFunction("gettemplatesendlist").Execute += new CfrV8HandlerExecuteEventHandler(GetTemplateSendList);
            //获取模板发送记录(分页)
            this.AddFunction("gettemplatesendlistpager").Execute += new CfrV8HandlerExecuteEventHandler(GetTemplateSendListPager);
            //同步模板列表
            this.AddFunction("synchronizetemplatelist").Execute += new CfrV8HandlerExecuteEventHandler(SynchronizeTemplatelist);
        }

        #region 发送模板消息
        /// <summary>
        /// 发送模板消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendTemplate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no arguments the handler returns without queuing work, so the page's callback
            // is never invoked for that call.
            if (null == e.Arguments || 0 == e.Arguments.Length)
            {
                return;
            }
            // Only the first argument is used, and it is converted to text here, so the queued
            // worker receives only this string.
            string Json = e.Arguments[0].ToString();
            //异步发送
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSendTemplate), Json);
        }
        /// <summary>
        /// 异步发送模板消息
        /// </summary>
        /// <param name="obj"></param>
        public void AsyncSendTemplate(object obj)
        {
            // This model is created before the call so that, if LrclientAPI or the cast throws, an
            // object still exists to carry the exception message back to the page.
            SetParaResultModel result = new SetParaResultModel();
            try
            {
                //调用云平台获取数据
                result = (SetParaResultModel)ServiceHelper.LrclientAPI("SendTemplateMsg", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "TemplataBLL.AsyncGetMenu");
                // Only errmsg is set on failure; every other field keeps the default of a new
                // SetParaResultModel.
                result.errmsg = ex.Message;
            }

            // The JSON text is spliced straight into the script, so the callback receives it as an
            // object literal. If LrclientAPI returned null, result?.GetJson() yields null and the
            // callback is invoked with no argument.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(@"AsyncSendTemplateMsgCallBack(" + result?.GetJson() + ")");
        }
        #endregion

        #region 获取模板列表
        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetTemplata(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (null == e.Arguments || 0 == e.Arguments.Length)
            {
                return;
            }
            string Json = e.Arguments[0].ToString();
            //异步发送
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetTemplata), Json);
        }
        /// <summary>
        /// 异步获取模板列表
        /// </summary>
        /// <param name="obj"></param>
        public void AsyncGetTemplata(object obj)
        {
            // On failure this fresh model carries the exception message, the same way as in the
            // send path.
            SetParaResultModel result = new SetParaResultModel();
            try
            {
                //调用云平台获取数据
                result = (SetParaResultModel)ServiceHelper.LrclientAPI("GetTemplateList", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "TemplataBLL.AsyncGetTemplata");
                result.errmsg = ex.Message;
            }

            // The page must define AsyncGetTemplataCallBack inside main-iframe for this result to
            // be delivered.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(@"AsyncGetTemplataCallBack(" + result?.GetJson() + ")");
        }
        #endregion

        #region 获取模板发送记录
        /// <summary>
        /// 获取模板发送记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetTemplateSendList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (null == e.Arguments || 0 == e.Arguments.Length)
            {
                return;
            }
            string Json = e.Arguments[0].ToString();
            //异步发送
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetTemplateSendList), Json);
        }
        /// <summary>
        /// 异步获取模板发送记录
        /// </summary>
        /// <param name="obj"></param>
        public void AsyncGetTemplateSendList(object obj)
        {
            SetParaResultModel result = new SetParaResultModel();
            try
            {
                //调用云平台获取数据
                result = (SetParaResultModel)ServiceHelper.LrclientAPI("GetTemplateSendListPage", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "TemplataBLL.AsyncGetTemplateSendList");
                result.errmsg = ex.Message;
            }

            // The unpaged query calls the server's GetTemplateSendListPage operation and shares
            // this callback with the paged handler below, so one page function receives both kinds
            // of reply.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(@"AsyncGetTemplateSendListCallBack(" + result?.GetJson() + ")");
        }
        #endregion

        #region 获取模板发送记录(分页)
        /// <summary>
        /// 获取模板发送记录(分页)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetTemplateSendListPager(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (null == e.Arguments || 0 == e.Arguments.Length)
            {
                return;
            }
            string Json = e.Arguments[0].ToString();
            // JObject.Parse throws if the text is not a JSON object. The object is expected to
            // carry latepindex, latepsize and list.
            JObject obj = (JObject)JObject.Parse(Json);
            JArray jArray = new JArray();
            // The page's latepindex value is read as the page number, and latepsize as the page
            // size.
            int pageindex = (obj["latepindex"]).ToInt();
            int latepsize = (obj["latepsize"]).ToInt();
            int latepindex = 1;

            // A page number above 1 gives a multiplier one less than the page, and a number of 1
            // or below leaves it at 1. For example, pageindex 3 gives latepindex 2.
            bool islistpage = pageindex > 1;
            if (islistpage)
            {
                latepindex = pageindex - 1;
            }

            // This slices the list the page itself supplied. Continuing the example with latepsize
            // 10, Skip(20) and Take(10) return items 21 to 30, or fewer near the end. A missing
            // list makes the cast null, and Skip then throws.
            List<JToken> templatelist = ((IEnumerable<JToken>)obj["list"]).Skip(latepindex * latepsize).Take(latepsize).ToList();

            foreach (JToken item in templatelist)
            {
                jArray.Add(item);
            }

            // The reply envelope is built by hand: code 0, an empty errmsg, and the slice under
            // data.templatesendList.
            JObject objc = new JObject();
            objc.Add("templatesendList", jArray);

            JObject jsonObj = new JObject();
            jsonObj.Add("code", 0);
            jsonObj.Add("errmsg", "");
            jsonObj.Add("data", objc);
            // This runs on the handler's own thread with no server call and no try/catch around
            // it.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(@"AsyncGetTemplateSendListCallBack(" + jsonObj?.ToString() + ")");
        }
        #endregion

        #region 同步模板列表
        /// <summary>
        /// 同步模板列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SynchronizeTemplatelist(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (null == e.Arguments || 0 == e.Arguments.Length)
            {
                return;
            }

            // As in the other handlers, only the first argument is forwarded, and it goes to the
            // thread pool as text.
            string Json = e.Arguments[0].ToString();
            //异步发送
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSynchronizeTemplatelist), Json);
        }
        /// <summary>
        /// 异步同步模板列表
        /// </summary>
        /// <param name="obj"></param>
        public void AsyncSynchronizeTemplatelist(object obj)
        {
            SetParaResultModel result = new SetParaResultModel();
            try
            {
                //调用云平台获取数据
                result = (SetParaResultModel)ServiceHelper.LrclientAPI("SynTemplateList", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "TemplataBLL.AsyncSynchronizeTemplatelist");
                result.errmsg = ex.Message;
            }

            // The server operation here is SynTemplateList, and the reply goes to
            // AsyncSynTemplateCallBack, whose name differs from this method's.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(@"AsyncSynTemplateCallBack(" + result?.GetJson() + ")");
        }
        #endregion

    }
}
