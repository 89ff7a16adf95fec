/*
 * Lets page script call ten functions through a JSObject and sends each answer back later by
 * calling a script function. Nine handlers read the first script argument as a string, put a
 * worker on the thread pool and return at once with no value; GetCustomer takes no argument. Each
 * worker calls a DaoClient method, or for GetCustomer reads AsApplication values, and logs DAO
 * exceptions through ErrorLog. It then runs a named callback in the "main-iframe" frame of the
 * parent form's Chromium browser. ToScriptArgument turns the result into a JSON literal, a quoted
 * string or nothing before it is placed in the script text.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Chromium;
using MivoLia.Codes.Common;
using MivoLia.Dal;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Chromium.Remote;
using Chromium.Remote.Event;

namespace MivoLia.Codes.Bal
{
    public partial class CefAsyncClient : JSObject
    {
        /// <summary>
        /// Keeps the form whose browser receives every callback, then registers the names page
        /// script calls. The callback names used by the workers are separate and must be defined by
        /// the page loaded in "main-iframe".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CefAsyncClient(frmMain parentForm)
        {
            m_ParentForm = parentForm;

            AddFunction("GetClientData").Execute += new CfrV8HandlerExecuteEventHandler(GetClientData);
            AddFunction("GetClientDataNew").Execute += new CfrV8HandlerExecuteEventHandler(GetClientDataNew);
            AddFunction("GetClientByOpenid").Execute += new CfrV8HandlerExecuteEventHandler(GetClientByOpenid);
            AddFunction("GetClientByOpenidNew").Execute += new CfrV8HandlerExecuteEventHandler(GetClientByOpenidNew);
            AddFunction("SetInFoByCid").Execute += new CfrV8HandlerExecuteEventHandler(SetInFoByCid);
            AddFunction("GetCustomer").Execute += new CfrV8HandlerExecuteEventHandler(GetCustomer);
            AddFunction("GetClientHistoryByOpenid").Execute += new CfrV8HandlerExecuteEventHandler(GetClientHistoryByOpenid);
            AddFunction("GetClientEnterpriseByOpenid").Execute += new CfrV8HandlerExecuteEventHandler(GetClientEnterpriseByOpenid);
            AddFunction("GetTalkListId").Execute += new CfrV8HandlerExecuteEventHandler(GetTalkListId);
            AddFunction("GetFansListAll").Execute += new CfrV8HandlerExecuteEventHandler(GetFansListAll);
        }

        /// <summary>
        /// Builds the text placed between the parentheses of a callback call. Input that parses as
        /// JSON with no constructor token anywhere is re-emitted in compact form, so script gets a
        /// real object, array or value. All other input becomes a JSON string literal.
        /// </summary>
        private static string ToScriptArgument(string json)
        {
            // A null or empty result produces "Callback()", so the script function runs with its
            // argument undefined. This is what the page sees when a DAO call threw and msg kept
            // its initial "".
            if (string.IsNullOrEmpty(json))
            {
                return "";
            }
            try
            {
                JToken token = JToken.Parse(json);
                JContainer container = token as JContainer;
                // Json.NET can parse constructor syntax such as new Date(1). Any such token, at
                // the top or nested, sends the input to the quoted-string path, so only plain JSON
                // values are inserted as literals.
                if (token.Type != JTokenType.Constructor
                    && (container == null || !container.Descendants().Any(t => t.Type == JTokenType.Constructor)))
                {
                    return token.ToString(Formatting.None);
                }
            }
            catch (JsonException)
            {
            }
            // Reached for text that is not JSON or that holds a constructor. For example, the text
            // abc "x" becomes "abc \"x\"", quoted and escaped so it arrives as one script string.
            return JsonConvert.SerializeObject(json);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A call with no argument, or with a non-string first argument, queues nothing, so the
            // page's callback never runs for that call.
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                // The string goes to the worker as the thread-pool state object, and the worker
                // turns it back with ToString.
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientDataFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientDataFunc(object para)
        {
            string msg = "";
            try
            {
                // If this throws, msg stays "" and the callback below still runs, with no
                // argument.
                msg = DaoClient.GetClientData(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取粉丝档案：" + ex.Message);
            }

            // The frame is looked up by name on each call. The callback runs even after a failure,
            // so the page always gets an answer once a worker has been queued.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientDataFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientDataNew(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientDataNewFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientDataNewFunc(object para)
        {
            string msg = "";
            try
            {
                // Same flow as AsyncGetClientDataFunc, but the answer goes to a different callback
                // name.
                msg = DaoClient.GetClientNewData(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取粉丝档案：" + ex.Message);
            }

            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientDataNewFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientByOpenid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {

                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientByOpenidFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientByOpenidFunc(object para)
        {
            string msg = "";
            try
            {
                // The argument is handed to the DAO unchanged; the parameter is not checked or
                // parsed here.
                msg = DaoClient.GetInForByOpenid(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据openid获取档案：" + ex.Message);
            }

            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientByOpenidFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientByOpenidNew(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {

                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientByOpenidNewFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientByOpenidNewFunc(object para)
        {
            string msg = "";
            try
            {
                msg = DaoClient.GetInForByOpenidNews(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据openid获取档案新：" + ex.Message);
            }

            // The page tells this answer apart from the older GetClientByOpenid answer only by the
            // callback name.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientByOpenidNewFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInFoByCid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncSetInFoByCidFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetInFoByCidFunc(object para)
        {
            string msg = "";
            try
            {
                // The argument is passed to the save method as given. Script learns the outcome
                // only from the string returned here, through the callback below.
                msg = DaoClient.SaveFansClient(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("保存档案：" + ex.Message);
            }

            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetInFoByCidFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCustomer(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Script arguments are ignored; the lambda drops the thread-pool state and calls the
            // worker with no parameter.
            ThreadPool.QueueUserWorkItem(state => AsyncGetCustomerFunc());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetCustomerFunc()
        {

            // success is always true and error always "" here, because this path makes no DAO call
            // and catches nothing.
            bool success = true;
            string msg = "";
            JObject result = new JObject();

            result.Add("success", success);
            result.Add("error", msg);
            // The operator data and user id come from AsApplication as they are at the time the
            // worker runs.
            result.Add("data", AsApplication.Operators);
            result.Add("oname", AsApplication.Userid);
            // The indented JSON from ToString is inserted as is, without ToScriptArgument. Line
            // breaks inside a call argument are valid script, so the page gets one object such as
            // {"success": true, "error": "", "data": ..., "oname": ...}.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetCustomerFuncCallBack(" + result.ToString() + ")");
        }
        #region

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientHistoryByOpenid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientHistoryByOpenidFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientHistoryByOpenidFunc(object para)
        {

            // The answer is wrapped in an object under "talklist" instead of being passed through
            // as raw text.
            JObject msg = new JObject();
            JObject talkList = null;
            try
            {
                string str = DaoClient.GetClientHistoryByOpenid(para.ToString());
                // The cast throws when the DAO text parses to something other than an object, such
                // as an array. That lands in the catch below, so "talklist" is never added.
                talkList = (JObject)JsonConvert.DeserializeObject(str);

                msg.Add("talklist", talkList);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据openid获取档案历史记录：" + ex.Message);
                
            }

            // On failure msg is still an empty object, so the callback gets {} rather than no
            // argument, unlike the other workers. On success it gets {"talklist": {...}}.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientHistoryByOpenidFuncCallBack(" + ToScriptArgument(msg?.ToString()) + ")");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetClientEnterpriseByOpenid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetClientEnterpriseByOpenidFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetClientEnterpriseByOpenidFunc(object para)
        {
            string str = "";
            try
            {
                // The DAO string goes back as it is, without the wrapping done for the history
                // call.
                str = DaoClient.GetClientEnterpriseByOpenid(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据openid获取粉丝互动记录：" + ex.Message);
            }

            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetClientEnterpriseByOpenidFuncCallBack(" + ToScriptArgument(str) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetTalkListId(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetTalkListIdDataFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetTalkListIdDataFunc(object para)
        {
            string msg = "";
            try
            {
                // The parameter is handed to GetTalkIdByOpenid unchanged, so its meaning is
                // whatever that method expects.
                msg = DaoClient.GetTalkIdByOpenid(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据粉丝信息获取talkid   ：" + ex.Message);
            }

            // The page must define AsyncTalkListIdFuncCallBack, a name that does not follow this
            // method's own name as the other callback names do.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncTalkListIdFuncCallBack(" + ToScriptArgument(msg) + ")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFansListAll(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if ((e.Arguments.Length > 0 && e.Arguments[0].StringValue != null))
            {
                string para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(this.AsyncGetFansListAllDataFunc, para);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetFansListAllDataFunc(object para)
        {
            string msg = "";
            try
            {
                // As in the other workers, a thrown exception leaves msg as "" and the callback
                // gets no argument.
                msg = DaoClient.FansListAll(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("根据粉丝信息获取talkid   ：" + ex.Message);
            }

            // Registered as GetFansListAll, and answered through this separately named callback.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetFansListAllDataFuncCallBack(" + ToScriptArgument(msg) + ")");
        }
        #endregion
    }
}
