/*
 * Exposes six named JavaScript functions to the embedded Chromium page and turns each call into a
 * ModThreadBack task on the shared PublicData.Instance.InitData.ProcessingTasks queue. Each task's
 * TaskName is the same string the page used to call it, and its RequestPara carries the arguments
 * as a JSON string, an empty string or null. Calls only enqueue work; the page learns about
 * failures through a script run in a named frame or by asking for SystemPara.Error, which is the
 * only function that returns a value.
 */
using System;
using System.Web;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;

using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System.Net.Sockets;

using TalleRel.Common;
using TalleRel.BusinessLogic;
using Newtonsoft.Json.Linq;
using TalleRel.Model;
using App.Hashing;



namespace WebBridge
{
    /// <summary>
    /// Each AddFunction entry becomes callable from the page's JavaScript, and its Execute event
    /// runs the matching handler below.
    /// </summary>
    internal class MainJsBridge : JSObject
    {
        /// <summary>
        /// Stored as object and cast to HtmlUIForm only inside the catch blocks, so the form passed
        /// in must derive from HtmlUIForm for error reporting to work.
        /// </summary>
        object mainForm; 
        internal MainJsBridge(TalleRel.frmMain e)
        {

            //获取地图
            this.AddFunction("dW2AyxvJx5OG3xP5FtI").Execute += new CfrV8HandlerExecuteEventHandler(HandleSubmitTask);        
                        
            this.AddFunction("g5olnRKBYNOXwvvua2G").Execute += new CfrV8HandlerExecuteEventHandler(HandleQueryTask);

            this.AddFunction("rYL20XGGhufWCgxyHsm").Execute += new CfrV8HandlerExecuteEventHandler(HandleStartTask);

            this.AddFunction("yHlgwwb0g91w8jKIPR2").Execute += new CfrV8HandlerExecuteEventHandler(HandleStopTask);

            this.AddFunction("f8XppzmvU57lroqnaml").Execute += new CfrV8HandlerExecuteEventHandler(HandleGetError);

            this.AddFunction("tNHtnSYODIo42CwZ8jH").Execute += new CfrV8HandlerExecuteEventHandler(HandleCancelTask);

            this.mainForm = e;
        }
        public void HandleSubmitTask(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                string sDate = string.Empty;
                string _arg = string.Empty;

                // With no arguments, or an empty first argument, both fields are built from the
                // current local time; otherwise both come from the page.
                if (m.Arguments == null || m.Arguments.Length <= 0 || string.IsNullOrEmpty(m.Arguments[0].ToString()))
                {
                    sDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                    _arg = DateTime.Now.ToString("yyyyMMddHHmmss") + "#";
                }
                else
                {
                    sDate = m.Arguments[0].ToString();
                    // A call with only one argument throws here, and the catch below reports it to
                    // the page instead. For arguments "A1" and "x", MsgNo is "A1" and Map is "x#".
                    _arg = (string)m.Arguments[1].ToString() + "#";
                }

                JObject jsonObject = new JObject();
                jsonObject.Add("MsgNo", (JToken)sDate);
                jsonObject.Add("Map", (JToken)_arg);

                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = "dW2AyxvJx5OG3xP5FtI";
                modThreadBack.RequestPara = jsonObject.ToString();
                // Only queues the request; its outcome reaches the page later, not through a
                // return value here.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                // Logs the exception, then runs the script text returned by
                // GetResourceString(5420) in the named frame.
                MyDebug.debug(@"htmlui:getMap:Exception", ex);
                ((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame("fe8hWbdVAfk".ToString())
                    .ExecuteJavaScript((string)GetResourceString(5420));
            }
        }

        public void HandleQueryTask(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            JObject jsonObject = new JObject();
            string returnResult = null;
            try
            {
                String strConnect = string.Empty;
                returnResult = string.Empty;

                // No argument check here, unlike the submit handler, so a call with fewer than two
                // arguments goes straight to the catch block.
                strConnect = m.Arguments[0].ToString();
                returnResult = m.Arguments[1].ToString();

                jsonObject.Add("MsgNo", (JToken)strConnect);
                // Map is stored without the trailing "#" that the submit handler appends.
                jsonObject.Add("Map", (JToken)returnResult);

                modThreadBack.TaskName = "g5olnRKBYNOXwvvua2G";
                modThreadBack.RequestPara = jsonObject.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);  
             
            }
            catch (Exception ex)
            {
                MyDebug.debug(@"htmlui:连接嘀嘀", ex);
                ((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame("fe8hWbdVAfk")
                    .ExecuteJavaScript((string)GetResourceString(5480));
            }
        }
        public void HandleStartTask(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = "rYL20XGGhufWCgxyHsm";
            // Start and stop requests carry an empty RequestPara, while cancel uses null, so the
            // task consumer must accept both.
            modThreadBack.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }
        public void HandleStopTask(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = "yHlgwwb0g91w8jKIPR2";
            modThreadBack.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }
        private void HandleGetError(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Returns synchronously to the JavaScript caller, which lets the page read
            // SystemPara.Error after a queued task has run.
            m.SetReturnValue(CfrV8Value.CreateString(TalleRel.Common.SystemPara.Error));
        }

        public void HandleCancelTask(Object e, CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = "tNHtnSYODIo42CwZ8jH";
            modThreadBack.RequestPara =null;

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        internal static object GetResourceString(int id)
        {
            // The integer id goes straight to CryptoHelper.DecryptString, and callers cast the
            // returned object to string before running it as script.
            return CryptoHelper.DecryptString(id);
        }
    }
}
