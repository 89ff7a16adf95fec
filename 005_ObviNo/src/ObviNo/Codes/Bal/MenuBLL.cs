/*
 * Connects two JavaScript functions on the page, getMenu and createMenu, to menu service calls.
 * Each handler takes the first argument from the page as a JSON string and hands it to a
 * thread-pool worker. The worker posts that JSON to its service endpoint and gets back a result
 * model. It then calls a JavaScript function of the same name in the "calllbackFrame" frame,
 * passing the result as JSON.
 */
using ObviNo.Codes.Bal;
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using Net.HtmlUI;
using System.Threading;


namespace ObviNo.Codes.Bal
{
    public class MenuBLL : JSObject
    {
        /// <summary>
        /// The form whose Chromium browser runs the callback script after each worker finishes.
        /// </summary>
        private frmMain parentForm;

        internal MenuBLL(frmMain parentForm)
        {
            this.parentForm = parentForm;
            //解决JS 跨域请求访问问题 
            //getMenu
            JSFunction fn = this.AddFunction("getMenu");
            fn.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(addMenuPara_Execute);
            //createMenu
            JSFunction createMemu = this.AddFunction("createMenu");
            createMemu.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(createMenuPara_Execute);
        }

        private void addMenuPara_Execute(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string sPara = "";
            // With no arguments nothing is queued, so the page never gets a callback.
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                sPara = e.Arguments[0].ToString();

                //开启线程处理
                ThreadPool.QueueUserWorkItem(this.AsyncGetMenu, sPara);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, not the browser's callback thread.
        /// </summary>
        public void AsyncGetMenu(object obj)
        {
            SetParaResultModel spm = new SetParaResultModel();
            try
            {

                // A malformed JSON argument makes JObject.Parse throw, which is handled by the
                // same catch as service failures.
                spm = ServiceHelper.LrclientAPI("LRAppInterfaceBizService/GetMenu.json", JObject.Parse(obj.ToString()));
            
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "创建自定义菜单（CS部分）");
                spm.errmsg = ex.Message;
            }
            // The reply is sent on success and after an exception. If GetJson returns null, the
            // script becomes "getMenu();".
            parentForm.Chromium.Browser.GetFrame("calllbackFrame").ExecuteJavaScript("getMenu(" + spm.GetJson()?.ToString() + ");");
        }

        private void createMenuPara_Execute(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string sPara = "";
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                sPara = e.Arguments[0].ToString();

                //开启线程处理
                ThreadPool.QueueUserWorkItem(this.AsyncCreateMenu, sPara);
            }
        }
        /// <summary>
        /// Mirrors AsyncGetMenu but calls the CreateMenu endpoint and the createMenu callback.
        /// </summary>
        public void AsyncCreateMenu(object obj)
        {
            SetParaResultModel spm = new SetParaResultModel();
            try
            {

                spm = ServiceHelper.LrclientAPI("LRAppInterfaceBizService/CreateMenu.json", JObject.Parse(obj.ToString()));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "创建自定义菜单（CS部分）");
                spm.errmsg = ex.Message;
            }
            parentForm.Chromium.Browser.GetFrame("calllbackFrame").ExecuteJavaScript("createMenu(" + spm.GetJson()?.ToString() + ");");
        }
    }
}
