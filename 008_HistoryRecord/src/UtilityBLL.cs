/*
 * Exposes native functions to the page hosted in the history window's embedded Chromium browser.
 * The constructor registers each JavaScript-visible name against a private handler, so page script
 * calling that name runs the matching handler in C#. Handlers either change the hosting form's
 * window state, hand a value back through the event arguments, push data into the page by
 * executing script, or send a JSON message to the process whose id is held in shared app data.
 */
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Model;
using HistoryRecord.Common;
using HistoryRecord.BLL;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Jsons;
using Chromium.Remote;
using Chromium;
using Chromium.Remote.Event;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord
{
    /// <summary>
    /// 工具方法BLL
    /// </summary>
    class UtilityBLL : JSObject
    {
        /// <summary>
        /// Hosting form, stored as object and cast to Form or HtmlUIForm inside each handler; every
        /// handler that uses it returns early when it is null.
        /// </summary>
        private object pForm;
        private readonly object _iDal;

        /// <summary>
        /// The page can only call these names once they are registered here; the string passed to
        /// AddFunction is what page script uses, so renaming one breaks the page's calls.
        /// </summary>
        internal UtilityBLL(HistoryFrm parentForm, IDal iDal)
        {
            this.pForm = parentForm;
            this._iDal = iDal;
			// Despite its JavaScript name, this entry minimizes the window.
			this.AddFunction("JsFrmMainObject_SetTransformControlBoxStatus").Execute +=
				new CfrV8HandlerExecuteEventHandler(MinWindow);
			this.AddFunction("JsFrmMainObject_BtnTransformControlBoxStatusClose_Click").Execute +=
				new CfrV8HandlerExecuteEventHandler(CloseWindow);
			this.AddFunction("JsFrmMainObject_ApplyTestUse").Execute +=
				new CfrV8HandlerExecuteEventHandler(ApplyTestUse);
			this.AddFunction("JsFrmMainObject_BtnTestLogin_Click").Execute +=
				new CfrV8HandlerExecuteEventHandler(GetSiteInfo);
            this.AddFunction("JsFrmMainObject_ExecuteGetCSharpTime").Execute +=
                new CfrV8HandlerExecuteEventHandler(JsFrmMainObject_ExecuteGetCSharpTime); 
			
            this.AddFunction("TransformControlBoxStatusMax").Execute +=
                new CfrV8HandlerExecuteEventHandler(MaxWindow);
            this.AddFunction("JsFrmMainObject_ShowDevTools").Execute +=
                 new CfrV8HandlerExecuteEventHandler(ShowDevTools);
        }

        private void JsFrmMainObject_ExecuteGetCSharpTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The string comes from the ToMinuteStr extension and is handed back synchronously as
            // the JavaScript call's return value.
            var str = DateTime.Now.ToMinuteStr();
            e.SetReturnValue(CfrV8Value.CreateString(str));
        }

        private void ApplyTestUse(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are expected, file name first and type second; any other
            // count, or none, returns an error message string instead of throwing.
            if (e.Arguments == null || e.Arguments.Length != 2)
            {
                e.SetReturnValue(CfrV8Value.CreateString("传入的数据不能为空!"));
            }
            else
            {
                // Only the TouTiaoTT app type forwards the request; every other type gets a fixed
                // message back and nothing is sent.
                bool isTTAccount = PublicData.Instance.AppType == OtherAppType.TouTiaoTT ? true : false;
                if (isTTAccount == false)
                {
                    e.SetReturnValue(CfrV8Value.CreateString("申请试用成功，请待技术人员短信通知安装!"));
                }
                else
                {
                    // For arguments "a.zip" and "full", the message carries websiteid and account
                    // from the init data, onlistLogout "1", fileName "a.zip" and type "full".
                    JObject json = new JObject();
                    json.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
                    json.Add("account", PublicData.Instance.HistoryInitData.loginname);
                    json.Add("onlistLogout", "1");
                    json.Add("fileName", e.Arguments[0].StringValue);
                    json.Add("type", e.Arguments[1].StringValue);
                    AppSendParaUtil.SendToLRAppPara(PublicData.Instance.HistoryInitData.swtMainProcessId, "BasketBt_Logout_ToLrApp", json.ToString(Formatting.None), "");
                    // The forwarded path returns an empty string, unlike the two message paths
                    // above.
                    e.SetReturnValue(CfrV8Value.CreateString(""));
                }
            }
        }


        private void GetSiteInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null)
            {
                return;
            }

            // The result is not returned to the caller; it is pushed into the page by calling its
            // global SetSiteInfo function with the serialized object, so the page must define that
            // function.
            JObject json = HistoryRecord.Common.PublicClass.GetSiteInfo();
            (pForm as HtmlUIForm).Chromium.ExecuteJavascript("SetSiteInfo(" + JsonConvert.SerializeObject(json) + ");");
        }

        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null)
            {
                return;
            }
            (pForm as HtmlUIForm).ShowDevTools();
        }

        private void MaxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null)
            {
                return;
            }
            // Toggles between maximized and normal; a minimized window is switched to maximized.
            if ((pForm as Form).WindowState == FormWindowState.Maximized)
            {
                (pForm as Form).WindowState = FormWindowState.Normal;
            }
            else
            {
                (pForm as Form).WindowState = FormWindowState.Maximized;
            }
        }

        private void CloseWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null)
            {
                return;
            }
            OtherAppType appType = PublicData.Instance.AppType;
            // The enum member name, such as TouTiaoTT, becomes the msg field of the notification.
            string accountStatus = appType.ToString();

            JObject json = new JObject();
            json.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
            json.Add("account", PublicData.Instance.HistoryInitData.loginname);
            json.Add("msg", accountStatus);
            // The notification is sent before Close, while the form still exists.
            AppSendParaUtil.SendToLRAppPara(PublicData.Instance.HistoryInitData.swtMainProcessId, "BasketBt_Logout_DownLoad_Result",
                json.ToString(Formatting.None), string.Empty);

            (pForm as Form).Close();
        }

        private void MinWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null)
            {
                return;
            }
            (pForm as Form).WindowState = FormWindowState.Minimized;
        }
    }
}
