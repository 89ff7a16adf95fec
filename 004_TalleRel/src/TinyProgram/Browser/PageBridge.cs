/*
 * Exposes four functions that JavaScript in the hosted Chromium page can call. Three of them turn
 * the call into a ModThreadBack task and add it to the shared ProcessingTasks collection on
 * PublicData.Instance.InitData. The fourth writes the customer user name back into a page frame as
 * a script. Every function name, JSON key, frame name and script text comes from LookupString by
 * numeric id.
 */
using System;
using Chromium;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using TalleRel.Common;
using TalleRel.Model;
using App.Hashing;

namespace TinyProgram.Browser
{
    class PageBridge : JSObject
    {
        /// <summary>
        /// Used only to reach the browser's frame for script calls.
        /// </summary>
        private TalleRel.frmMain mainForm;

        internal PageBridge(TalleRel.frmMain form)
        {
            this.mainForm = form;
            // Submit, callback and reset register under the same id they later use as TaskName, so
            // each queued task carries its JavaScript function's name.
            this.AddFunction(LookupString(0)).Execute += new CfrV8HandlerExecuteEventHandler(this.SubmitTaskRequest);
            this.AddFunction(LookupString(28)).Execute += new CfrV8HandlerExecuteEventHandler(this.HandleTaskCallback);
            this.AddFunction(LookupString(52)).Execute += new CfrV8HandlerExecuteEventHandler(this.InvokePageInit);
            this.AddFunction(LookupString(78)).Execute += new CfrV8HandlerExecuteEventHandler(this.ResetTaskState);
        }

        public void InvokePageInit(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // SerializeObject turns the user name into a quoted, escaped JSON literal, so
                // quotes in it cannot break the script; a null name becomes null.
                this.mainForm.Chromium.Browser.GetFrame(LookupString(104)).ExecuteJavaScript(LookupString(130) + JsonConvert.SerializeObject(PublicData.Instance.InitData.cususername) + LookupString(164));
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(170), ex);
                this.mainForm.Chromium.Browser.GetFrame(LookupString(104)).ExecuteJavaScript(LookupString(190));
            }
        }

        public void SubmitTaskRequest(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                JObject para = new JObject();
                // Sends the site id and an empty second value; nothing from the page's arguments
                // is used.
                para.Add(LookupString(238), (JToken)SystemPara.Siteid);
                para.Add(LookupString(254), (JToken)"");
                ModThreadBack task = new ModThreadBack();
                task.TaskName = LookupString(0);
                task.RequestPara = para.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(272), ex);
                this.mainForm.Chromium.Browser.GetFrame(LookupString(104)).ExecuteJavaScript(LookupString(302));
            }
        }

        public void HandleTaskCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string timeText = string.Empty;
                string serialText = string.Empty;
                string thirdText = string.Empty;
                string fourthText = string.Empty;

                var args = e.Arguments;
                // Only the first argument is tested. A non-empty first argument with fewer than
                // four arguments throws on indexing and ends in the catch block.
                bool noArguments = args == null || args.Length <= 0 || string.IsNullOrEmpty(args[0].ToString());
                if (noArguments)
                {
                    DateTime now = DateTime.Now;
                    // Without arguments, both values come from the current time in the same
                    // format, and the serial also gets the suffix for id 340.
                    timeText = now.ToString(LookupString(362));
                    now = DateTime.Now;
                    serialText = now.ToString(LookupString(362)) + LookupString(340);
                }
                else
                {
                    timeText = args[0].ToString();
                    serialText = args[1].ToString() + LookupString(340);
                    thirdText = args[2].ToString();
                    fourthText = args[3].ToString();
                }

                JObject para = new JObject();
                para.Add(LookupString(386), (JToken)timeText);
                para.Add(LookupString(408), (JToken)serialText);
                para.Add(LookupString(426), (JToken)thirdText);
                para.Add(LookupString(446), (JToken)fourthText);

                ModThreadBack task = new ModThreadBack();
                task.TaskName = LookupString(28);
                task.RequestPara = para.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
            }
            catch (Exception)
            {
                // This catch logs without the exception object, unlike the other handlers.
                MyDebug.debug(LookupString(468));
                this.mainForm.Chromium.Browser.GetFrame(LookupString(104)).ExecuteJavaScript(LookupString(492));
            }
        }

        public void ResetTaskState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // No try block here, so a failure in AddTask reaches the caller with no fallback
            // script.
            ModThreadBack task = new ModThreadBack();
            task.TaskName = LookupString(78);
            task.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }

        /// <summary>
        /// Casts the result of CryptoHelper.DecryptString for the given id to a string.
        /// </summary>
        internal static string LookupString(int id)
        {
            return (string)CryptoHelper.DecryptString(id);
        }
    }
}
