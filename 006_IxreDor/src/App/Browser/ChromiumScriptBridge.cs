/*
 * Exposes two functions that page scripts in the embedded Chromium browser can call, plus static
 * helpers that save and load the single "ElecScaleWight" site parameter through ServiceHelper. The
 * script handlers do no work themselves. Each one packs a task name and a string into a
 * ModThreadBack and queues it on the shared background thread in PublicData, so the script call
 * returns before the task runs.
 */
using System;
using System.Collections.Generic;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using IxreDor;
using IxreDor.Common;
using IxreDor.Model.Jsons.SetCompanyInfo;
using IxreDor.Model.Jsons.SetParameter;
using Newtonsoft.Json;

namespace App.Browser
{
    /// <summary>
    /// 后台JS处理。
    /// </summary>
    class ChromiumScriptBridge : JSObject
    {
        frmMain Frm;

        internal ChromiumScriptBridge(frmMain frm)
        {
            Frm = frm;
            // The string given to AddFunction is the name a page script calls. The attached
            // Execute handler runs on each such call.
            this.AddFunction("OpenDevLink").Execute+=new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnOpenDevLink);
            this.AddFunction("SetElecScaleWight").Execute+=new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnSetElecScaleWight);
        }

        private void OnOpenDevLink(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Only the first script argument is read, so the script must pass at least one. It
            // goes to the task unchanged, as text.
            string key = e.Arguments[0].ToString();

            ModThreadBack threadback = new ModThreadBack();
            threadback.TaskName = "OpenDevLink";


            threadback.Para = key;

            PublicData.Instance._SystemBackgroundThread.AddTask(threadback);
        }

        public static SetParaResultModel SaveCompanySetting(string urlobj)
        {
            try
            {
                List<SetParameterInfoTypeAndValue> Parameters = new List<SetParameterInfoTypeAndValue>();

                // The given string becomes the value of one setting keyed "ElecScaleWight", and no
                // other settings are sent with it.
                Parameters.Add(new SetParameterInfoTypeAndValue() { key = "ElecScaleWight", value = urlobj });

                SetParameterRquestModel model = new SetParameterRquestModel()
                {
                    siteid = IxreDor.Common.PublicData.Instance.InitData.WebSiteID, 
                    settings = Parameters
                };


                return ServiceHelper.SetParameter(model);


            }
            catch (Exception ex)
            {
                // Any exception while building or sending the request is logged and turned into a
                // null result, so callers must check for null.
                ErrorLog.AddDebug("OpenDevLink", ex);
                return null;
            }
        }

        private void OnSetElecScaleWight(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string key = "";

            ModThreadBack threadback = new ModThreadBack();
            threadback.TaskName = "SetCarToWetBridge";


            // The queued parameter is the empty string in every case, because this handler reads
            // no script arguments.
            threadback.Para = key;

            PublicData.Instance._SystemBackgroundThread.AddTask(threadback);
        }

        public static string LoadCompanySetting()
        {
            try
            {
                return ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID, new string[] { "ElecScaleWight" });
            }
            catch (Exception ex)
            {
                // On failure the caller gets an empty string rather than an exception.
                ErrorLog.AddDebug("SetElecScaleWight", ex);
                return "";
            }
        }
    }
}
