/*
 * Lets the page inside the embedded Chromium browser create and list mass messages without
 * blocking the UI. The constructor registers two JavaScript-callable functions. Each one hands its
 * first argument, a JSON string, to a thread-pool worker. The worker sends the parsed JSON to
 * ServiceHelper.LrclientAPI under an action name. It then passes the resulting SetParaResultModel
 * back to the page as JSON through a named callback in the "main-iframe" frame.
 */
using Chromium.Remote.Event;
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Windows.Forms;

namespace ObviNo.Codes.Bal
{
    /// <summary>
    /// 群发消息管理
    /// </summary>
    public partial class HighMassBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        internal HighMassBLL(frmMain parentForm)
        {
            // The form is kept so that pool threads can later reach its Chromium browser and run
            // callbacks in it.
            pForm = parentForm;
            AddFunction("crhighmassmsg").Execute += new CfrV8HandlerExecuteEventHandler(CrHighMassMsg);
            AddFunction("gethighmassmsg").Execute += new CfrV8HandlerExecuteEventHandler(GetHighMassMsg);
        }
        private void CrHighMassMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsonCode = "";

            // A call with no arguments queues nothing, so the page never gets a callback; any
            // arguments after the first are ignored.
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                jsonCode = e.Arguments[0].ToString();
                // The handler returns at once, so the page gets its answer only through
                // AsyncCrHighMassMsgCallBack.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncCrHighMassMsg), jsonCode);
            }
        }

        private void GetHighMassMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsonCode = "";

            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                jsonCode = e.Arguments[0].ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetHighMassMsg), jsonCode);
            }
        }


        public void AsyncCrHighMassMsg(Object obj)
        {
            // The model is created before the call so that the catch path still has an object to
            // carry errmsg back to the page.
            SetParaResultModel pSetResult = new SetParaResultModel();

            try
            {
                // Malformed JSON makes JObject.Parse throw inside this try, so the page still
                // receives a callback holding the error message.
                pSetResult = (SetParaResultModel)ServiceHelper.LrclientAPI("CrHighMassMsg", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "HighMass.CrHighMassMsg");
                pSetResult.errmsg = ex.Message;
            }

            // This runs on the pool thread; if GetJson returns null, the concatenation gives
            // "AsyncCrHighMassMsgCallBack()" with no argument.
            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncCrHighMassMsgCallBack(" + pSetResult.GetJson()?.ToString() + ")");
        }
        public void AsyncGetHighMassMsg(Object obj)
        {
            SetParaResultModel pSetResult = new SetParaResultModel();

            try
            {
                // Same flow as the create path, with the list action name and its own callback
                // below.
                pSetResult = (SetParaResultModel)ServiceHelper.LrclientAPI("GetHighMassMsgList", JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "HighMass.CrHighMassMsg");
                pSetResult.errmsg = ex.Message;
            }

            pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetHighMassMsgCallBack(" + pSetResult.GetJson()?.ToString() + ")");
        }
    }
}
