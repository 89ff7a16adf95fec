/*
 * Exposes named functions to the page hosted in the embedded Chromium browser and routes each call
 * to one of the handler methods. Most handlers build a ModThreadBack, give it a task name equal to
 * the function name the page called, and add it to the shared
 * PublicData.Instance.InitData.ProcessingTasks queue. The payload is a JSON string, an empty
 * string or null. The date handlers instead return a formatted date straight to the caller through
 * SetReturnValue. SendUserInfoToPage pushes data back by running script in the frame named "page".
 * Failures are logged with MyDebug and shown to the user as an alert in that same frame.
 */
using System;
using System.Data.SQLite;
using TalleRel.Common;
using TalleRel.BusinessLogic;
using TalleRel.Model;
using TalleRel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System.Windows.Forms;

namespace WebBridge
{
    partial class TaskScheduleBridge : JSObject
    {
        /// <summary>
        /// The main form, whose Chromium browser every handler uses to reach the "page" frame for
        /// callbacks and error alerts.
        /// </summary>
        private frmMain _ma;
        #region 接口JS中的接口一一对应
        /// <summary>
        /// Each AddFunction call registers one function name on this object, and its Execute event
        /// runs the matching handler when the page calls that name. The names line up with the task
        /// names queued later, so a page call to "setEnv" ends up as a queued task also named
        /// "setEnv".
        /// </summary>
        internal TaskScheduleBridge(frmMain e)
        {
            ySeFt99crkAZlwsNuK(this);
            _ma = e;

            var sendMessageJSObject = this.AddFunction("setEnv");
            sendMessageJSObject.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.QueueSiteRequest);
            var sendMessageJSObject2 = this.AddFunction((string)LookupString(28));
            sendMessageJSObject2.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.QueueDefaultTask);
            var sendMessageJSObject3 = this.AddFunction("selwxdatabyspan2");
            sendMessageJSObject3.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.ProcessArgumentsTask);
            var sendMessageJSObject7 = this.AddFunction("getListModel");
            sendMessageJSObject7.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.SendUserInfoToPage);
            var sendMessageJSObject4 = this.AddFunction("selwxdata");
            sendMessageJSObject4.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.QueueEmptyTask);
            var sendMessageJSObject5 = this.AddFunction((string)LookupString(122));
            sendMessageJSObject5.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetCurrentTime);
            var sendMessageJSObject6 = this.AddFunction((string)LookupString(146));
            sendMessageJSObject6.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetLastWeekDate);
            var sendMessageJSObject8 = this.AddFunction((string)LookupString(172));
            sendMessageJSObject8.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetNowTimestamp);
            var sendMessageJSObject9 = this.AddFunction((string)LookupString(206));
            sendMessageJSObject9.Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetLastMonthDate);
        }
        
        /// <summary>
        /// The task name comes from the same string-table index (28) used to register the function,
        /// so the queued name matches the called name. RequestPara is null here, while
        /// QueueEmptyTask passes an empty string.
        /// </summary>
        public void QueueDefaultTask(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = (string)LookupString(28);
            modThreadBack.RequestPara = null;
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }


        public void GetCurrentTime(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // The value is returned to the page call synchronously. The format comes from
            // string-table index 242, which GetLastWeekDate and the default branch of
            // ProcessArgumentsTask also use.
            m.SetReturnValue((Chromium.Remote.CfrV8Value)(DateTime.Now.ToString((string)LookupString(242))));
        }

        public void GetLastWeekDate(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Gives the moment exactly seven days before now, in the index-242 format.
            m.SetReturnValue((Chromium.Remote.CfrV8Value)DateTime.Now.AddDays(-7.0).ToString((string)LookupString(242)));
        }

        public void GetNowTimestamp(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Uses the format at index 266, which GetLastMonthDate shares.
            m.SetReturnValue((Chromium.Remote.CfrV8Value)(DateTime.Now.ToString((string)LookupString(266))));
        }

        public void GetLastMonthDate(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // AddMonths clamps the day when it is past the end of the target month, so 31 March
            // gives 28 or 29 February.
            m.SetReturnValue((Chromium.Remote.CfrV8Value)DateTime.Now.AddMonths(-1).ToString((string)LookupString(266)));
        }
        /// <summary>
        /// Returns nothing to the caller. Instead it serializes InitData.cususername to JSON and
        /// passes it to the page's setDataList function.
        /// </summary>
        public void SendUserInfoToPage(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                _ma.Chromium.Browser.GetFrame("page").ExecuteJavaScript("setDataList(" + JsonConvert.SerializeObject(PublicData.Instance.InitData.cususername) + ")");
            }
            catch (Exception ex)
            {
                MyDebug.debug("加载数据失败", ex);
                _ma.Chromium.Browser.GetFrame("page").ExecuteJavaScript("alert('加载数据失败！')");
            }
        }
        public void QueueSiteRequest(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = "setEnv";

                JObject requestdata = new JObject();
                
                // The payload carries the site id from SystemPara and an empty url.
                requestdata.Add("siteid", SystemPara.Siteid);
            
                
                requestdata.Add("url", "");

                modThreadBack.RequestPara = requestdata.ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

            }
            catch (Exception ex)
            {
                MyDebug.debug("页面获取配置失败", ex);
                _ma.Chromium.Browser.GetFrame("page").ExecuteJavaScript("alert('参数获取失败！')");
            }
        }
        /// <summary>
        /// Builds a four-field JSON request and queues it as "selwxdatabyspan2". When no arguments
        /// are given, only time and sqlline get values. For example, a call without arguments sets
        /// time to now in the index-242 format, sets sqlline to that same text plus the suffix at
        /// index 520, and leaves sqldesc and the extra field empty.
        /// </summary>
        public void ProcessArgumentsTask(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m) {
            var time = "";
            var sqlline = "";
            var sqldesc = "";
            var sqlextra = "";
            try
            {
                var arginfos = m.Arguments;
                // A non-empty first argument selects the branch that takes all four values from
                // the page. Otherwise the defaults below are used.
                if (arginfos != null && arginfos.Length > 0 && !string.IsNullOrEmpty(arginfos[0].ToString()))
                {
                    time = m.Arguments[0].ToString();
                    // Caller-supplied sqlline gets the same index-520 suffix that the default
                    // branch appends.
                    sqlline = m.Arguments[1].ToString() + (string)LookupString(520);
                    sqldesc = m.Arguments[2].ToString();
                    sqlextra = m.Arguments[3].ToString();
                }
                else
                {
                    time = DateTime.Now.ToString((string)LookupString(242));
                    sqlline = DateTime.Now.ToString((string)LookupString(242)) + (string)LookupString(520);
                }
                var reqinfo = new JObject();
                reqinfo.Add("time", time);
                reqinfo.Add("sqlline", sqlline);
                reqinfo.Add("sqldesc", sqldesc);
                reqinfo.Add((string)LookupString(602), sqlextra);


                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = "selwxdatabyspan2";
                modThreadBack.RequestPara = reqinfo.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception)
            {
                // The exception is discarded; only a looked-up message is logged before the alert.
                MyDebug.debug((string)LookupString(624));
                _ma.Chromium.Browser.GetFrame("page").ExecuteJavaScript("alert('系统错误，保存记录失败！')");
            }
        }

        /// <summary>
        /// Queues "selwxdata" with an empty-string payload.
        /// </summary>
        public void QueueEmptyTask(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = "selwxdata";
            modThreadBack.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }
        #endregion

        /// <summary>
        /// Returns object, so every caller casts the result to string before using it as a name,
        /// format or message.
        /// </summary>
        internal static object LookupString(int e)
        {
            return ResourceStrings.StringTable.L8tSUGJeEM(e);
        }
    }
}
