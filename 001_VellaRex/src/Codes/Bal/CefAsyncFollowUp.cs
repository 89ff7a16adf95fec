/*
 * Lets page script in the embedded Chromium browser list fans and create, load or cancel
 * follow-ups. Each call passes one JSON text argument. GetFansList answers at once with a JSON
 * array string. The other three queue the work on the thread pool and reply later by calling a
 * named JavaScript function in the "main-iframe" frame. The async workers add the site id (and, on
 * create, the user id) before handing the JSON to DaoFollowUp. They reach the browser through the
 * stored parent form.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;

using Newtonsoft.Json.Linq;

using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;

using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;

using VellaRex.Codes.Dal;
using VellaRex.Codes.Common;


namespace VellaRex.Codes.Bal
{
    class CefAsyncFollowUp : JSObject
    {
        /// <summary>
        /// Typed as object and cast to HtmlUIForm only when a worker needs the browser to deliver
        /// its callback.
        /// </summary>
        object m_ParentForm;

        #region Constractors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CefAsyncFollowUp(frmMain parentForm)
        {

            m_ParentForm = parentForm;
            // The string passed to AddFunction is the name page script calls; each one is wired to
            // the handler of the same name.
            this.AddFunction("GetFollowUp").Execute += new CfrV8HandlerExecuteEventHandler(GetFollowUp);
            this.AddFunction("CancelFollowUp").Execute += new CfrV8HandlerExecuteEventHandler(CancelFollowUp);
            this.AddFunction("GetFansList").Execute += new CfrV8HandlerExecuteEventHandler(GetFansList);
            this.AddFunction("CreFollowUp").Execute += new CfrV8HandlerExecuteEventHandler(CreFollowUp);

        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFansList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            #region Validation
            string strjson;
            // With no arguments the handler returns without calling SetReturnValue.
            if (e == null || e.Arguments == null  || e.Arguments.Length == 0)
            {
                return;
            }
            else
            {
                strjson = e.Arguments[0].ToString();
            }

            // Starts empty, so a parse or lookup failure still returns "[]" to the page instead of
            // nothing.
            JArray jarray = new JArray();
            try
            {
                JObject jason = ConvertTo.ToJObject(strjson, true);

                // A missing key makes GetValue return null, and ToString then throws; the catch
                // below logs it and the empty array is returned.
                string id = jason.GetValue("xiaohsid").ToString();
                string name = jason.GetValue("oname").ToString();
                string localid = "";
                string sex = jason.GetValue("sex").ToString();
                string visitype = jason.GetValue("visitype").ToString();

                jarray = DaoFans.GetLocalfansforFollow(id,name, localid, sex, visitype);

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetOperatorsInfo");
            }

            // The array goes back as text, so the page must parse it itself.
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateString(jarray.ToString()));
            return;
            #endregion
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreFollowUp(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            #region Validation
            string strjson;
            if (e == null || e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            else
            {
                strjson = e.Arguments[0].ToString();
            }


            // The handler returns at once with no value; the outcome arrives later through
            // AsyncCreFollowUpCallBack.
            ThreadPool.QueueUserWorkItem(
                new WaitCallback(AsyncCreFollowUp),
                strjson);

            return;

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AsyncCreFollowUp(object obj)
        {
            #region Validation

            // Stays empty if anything below throws, so the callback still fires, then with "".
            // SerializeObject wraps the result as a quoted, escaped JavaScript string literal:
            // {"ok":1} is passed as "{\"ok\":1}", so the callback gets a string, not an object.
            string strbackjson = string.Empty;
            try
            {
                // obj is the string queued by CreFollowUp.
                JObject jason = (JObject)JObject.Parse(obj.ToString());
                // JObject.Add throws if the key already exists, so input that already carries
                // siteid or cuser fails and the callback receives "".
                jason.Add("siteid", AsApplication.Siteid);
                jason.Add("cuser", AsApplication.Userid);
                // Only creation adds cuser; the get and cancel paths send siteid alone.
                strbackjson = (string)DaoFollowUp.AddFollowUp(jason.ToString());

            }
            catch (Exception ex)
            {
                // Execution continues after logging, so the page is always answered.
                ErrorLog.AddErrorLog(ex, "CefAsyncFollowUp.AsyncCreFollowUp");
            }

            ((ChromiumBrowser)(((HtmlUIForm)m_ParentForm).Chromium)).Browser.GetFrame("main-iframe").
                ExecuteJavaScript("AsyncCreFollowUpCallBack(" + Newtonsoft.Json.JsonConvert.SerializeObject(strbackjson) + ")");

            return;

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFollowUp(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            #region Validation
            string strjson;
            if (e == null || e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            else
            {
                strjson = e.Arguments[0].ToString();
            }

            // Same pattern as CreFollowUp; the reply comes through AsyncGetFollowUpCallBack.
            ThreadPool.QueueUserWorkItem(
                new WaitCallback(AsyncGetFollowUp),
                strjson);

            return;

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AsyncGetFollowUp(object obj)
        {
            #region Validation

            string strbackjson = string.Empty;
            try
            {
                JObject jason = (JObject)JObject.Parse(obj.ToString());
                // Throws on a duplicate siteid key, which leads to an empty reply.
                jason.Add("siteid", AsApplication.Siteid);
                strbackjson = (string)DaoFollowUp.GetFollowUp(jason.ToString());

            }
            catch (Exception ex)
            {
                // Execution continues after logging, so the page still gets
                // AsyncGetFollowUpCallBack, with "".
                ErrorLog.AddErrorLog(ex, "CefAsyncFollowUp.AsyncGetFollowUp");
            }

            ((ChromiumBrowser)(((HtmlUIForm)m_ParentForm).Chromium)).Browser.GetFrame("main-iframe").
                ExecuteJavaScript("AsyncGetFollowUpCallBack(" + Newtonsoft.Json.JsonConvert.SerializeObject(strbackjson) + ")");

            return;

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelFollowUp(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            #region Validation
            string strjson;
            if (e == null || e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            else
            {
                strjson = e.Arguments[0].ToString();
            }

            // The reply comes later through AsyncCancelFollowUpCallBack; the handler itself
            // returns nothing.
            ThreadPool.QueueUserWorkItem(
                new WaitCallback(AsyncCancelFollowUp),
                strjson);

            return;

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AsyncCancelFollowUp(object obj)
        {
            #region Validation

            string strbackjson = string.Empty;
            try
            {
                JObject jason = (JObject)JObject.Parse(obj.ToString());
                // As in the other workers, a siteid already present in the input makes Add throw
                // and the reply is "".
                jason.Add("siteid", AsApplication.Siteid);
                strbackjson = (string)DaoFollowUp.CancelFollowUp(jason.ToString());

            }
            catch (Exception ex)
            {
                // Execution continues after logging, so AsyncCancelFollowUpCallBack still runs,
                // with "".
                ErrorLog.AddErrorLog(ex, "CefAsyncFollowUp.AsyncCancelFollowUp");
            }

            ((ChromiumBrowser)(((HtmlUIForm)m_ParentForm).Chromium)).Browser.GetFrame("main-iframe").
                ExecuteJavaScript("AsyncCancelFollowUpCallBack(" + Newtonsoft.Json.JsonConvert.SerializeObject(strbackjson) + ")");

            return;

            #endregion
        }
    }
}
