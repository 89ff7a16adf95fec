/*
 * Exposes named functions to JavaScript running in the main form's embedded Chromium page. The
 * constructor registers each function name with a handler, and every handler shares the form
 * reference kept in pForm. The window handlers change the form's state or close it. The data
 * handlers build a JSON object from SystemPara values and deliver it by executing a script call in
 * the page, or they return a value directly to the caller. Exceptions in the data handlers are
 * reported by calling showMessage in the page.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using System.Windows.Forms;
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using Chromium.Remote;

namespace TalleRel.BusinessLogic
{
    internal class JsFrmMainObject : JSObject
    {
        /// <summary>
        /// The hosting form, stored untyped and cast to Form or frmMain inside each handler.
        /// </summary>
        Object pForm;
        /// <summary>
        /// Each AddFunction name is the identifier page script calls, and the attached Execute
        /// handler runs on that call.
        /// </summary>
        internal JsFrmMainObject(frmMain parentForm)
        {
            AddFunction("minWindow").Execute += new CfrV8HandlerExecuteEventHandler(minWindow);
            AddFunction("closeWindow").Execute += new CfrV8HandlerExecuteEventHandler(closeWindow);
            AddFunction("getSiteMessage").Execute += new CfrV8HandlerExecuteEventHandler(getSiteMessage);
            AddFunction("GetConmmpanyBisOpen").Execute += new CfrV8HandlerExecuteEventHandler(GetConmmpanyBisOpen);
            pForm = parentForm;
            AddFunction("showDevTools").Execute += new CfrV8HandlerExecuteEventHandler(ShowDevTools);
            AddFunction("maxWindow").Execute += new CfrV8HandlerExecuteEventHandler(maxWindow);
            AddFunction("GetBottomInfoSyn").Execute += new CfrV8HandlerExecuteEventHandler(GetBottomInfoSyn);
            

              AddFunction("SendOpenFunction").Execute += new CfrV8HandlerExecuteEventHandler(SendOpenFunction);


        }

        private void minWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm != null)
            {
                ((Form)pForm).WindowState = FormWindowState.Minimized;

            }
        }
        private void maxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm != null)
            {
                // A maximized window returns to Normal, and any other state, Minimized included,
                // becomes Maximized.
                if (((Form)pForm).WindowState == FormWindowState.Maximized)
                {
                    ((Form)pForm).WindowState = FormWindowState.Normal;
                }
                else
                {
                    ((Form)pForm).WindowState = FormWindowState.Maximized;
                }

            }
        }
        private void closeWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm != null)
            {
                // Processing tasks are told to exit before the form closes.
                PublicData.Instance.InitData.ProcessingTasks.Exit();
                ((Form)pForm).Close();
            }
        }

        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm != null)
            {
                ((frmMain)pForm).ShowDevTools();
            }
        }
         private void getSiteMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The result is not returned to the caller but passed to SynGetSiteMessage in the
                // frame named "main-iframe". The JSON text works there as a JavaScript object
                // literal.
                JObject o = new JObject();
                o.Add("siteid", SystemPara.Siteid);
              

                o.Add("endtime",SystemPara.CompanyMsxTime);

                o.Add("version", SystemPara.Version);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("SynGetSiteMessage(" + o.ToString() + ")");
            }
            catch (System.Exception ex)
            {
                ((frmMain)pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\" + " + Newtonsoft.Json.JsonConvert.ToString(ex.Message) + ")");
            }

        }
         private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The flag is handed back synchronously as the JavaScript call's return value.
                e.SetReturnValue((CfrV8Value)SystemPara.BisSuccessOpenFunction);
            }
            catch (System.Exception ex)
            {
                ((frmMain)pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\" + " + Newtonsoft.Json.JsonConvert.ToString(ex.Message) + ")");
            }

        }
         private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
         {
             try
             {
                 // Exactly two arguments are required, contact name then phone. With any other
                 // count the caller receives a fixed message string and nothing is sent.
                 if (e.Arguments == null ||(e.Arguments.Length!=2))
                 {

                     e.SetReturnValue((CfrV8Value)"参数不全！");
                 }
                 else
                 {
                     JObject o = new JObject();

                     o.Add("siteid", SystemPara.Siteid);
                     o.Add("userid", SystemPara.UserName);
                     // A fixed app type value, sent as text.
                     o.Add("apptype", "10013");
                     o.Add("linkman", e.Arguments[0].StringValue);
                     o.Add("linkmanphone", e.Arguments[1].StringValue);
                     // The payload is serialized without indentation and sent to SendappId
                     // together with a message name and a callback name.
                     AppSendParaUtil.SendToLRAppPara(SystemPara.SendappId, "sendopenfunctionmsg", o.ToString(Newtonsoft.Json.Formatting.None), "sendopenfunctionmsg_callback");

                     // An empty string tells the caller the request was handed off. The validation
                     // failure path instead returns the non-empty message.
                     e.SetReturnValue((CfrV8Value)"");

                 }
             }
             catch (System.Exception ex)
             {
                 ((frmMain)pForm).Chromium.ExecuteJavascript("showMessage(\"申请试用失败！\" + " + Newtonsoft.Json.JsonConvert.ToString(ex.Message) + ")");
             }
         }
         private void GetBottomInfoSyn(object sender, CfrV8HandlerExecuteEventArgs e)
         {
             try
             {
                 JObject o = new JObject();
                 o.Add("siteid", SystemPara.Siteid);


                 o.Add("endtime", SystemPara.CompanyMsxTime);
                 
                 o.Add("version", SystemPara.Version);
                 
                 ((frmMain)pForm).Chromium.ExecuteJavascript("GetBottomInfoSyn(" + o.ToString() + ")");
             }
             catch (System.Exception ex)
             {
                 ((frmMain)pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\" + " + Newtonsoft.Json.JsonConvert.ToString(ex.Message) + ")");
             }
         }
         

         
         

    }
}
