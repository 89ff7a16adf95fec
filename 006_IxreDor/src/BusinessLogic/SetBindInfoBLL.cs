/*
 * Exposes four JavaScript-callable functions to the embedded Chromium page for managing bound
 * service accounts: saving a binding, loading the binding list, deleting a binding and producing a
 * new GUID. The constructor registers each handler by name, so page script calls arrive as V8
 * Execute events on this object. Each handler builds a URL from the server address and WebSiteID
 * in PublicData.Instance.InitData, calls it with HttpUtil, and reads the JSON reply. It then
 * reports back by running a script call in the FastPub frame that JSExecuteUtil.Org_ExecuteMethod
 * builds.
 */
using IxreDor.Common;
using TalleRel.Model.Jsons.SetBindInfo;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 设置云服务号绑定信息BLL
    /// </summary>
    internal class SetBindInfoBLL : JSObject
    {
        /// <summary>
        /// The owning form, kept only to reach its Chromium browser so every handler can run script
        /// in the FastPub frame.
        /// </summary>
        private frmMain pForm;

        /// <summary>
        /// Must run before page script calls these functions, since a name only reaches its handler
        /// once it has been added here.
        /// </summary>
        internal SetBindInfoBLL(frmMain parentForm)
        {
            this.pForm = parentForm;

            this.AddFunction(JSFunctionName.Function_SetBindInfo).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(SetBindInfo);
            this.AddFunction(JSFunctionName.Function_InitBindInfoFrm).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(InitBindInfoFrm);
            this.AddFunction(JSFunctionName.Function_DeleteBindInfo).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(DeleteBindInfo);
            this.AddFunction(JSFunctionName.Function_GetGuid).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetGuid);
        }

        #region 设置云服务号绑定信息
        /// <summary>
        /// 设置云服务号绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetBindInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The post body stays empty when the page passes no usable first argument.
            string returnVal = string.Empty;
            string resultJson;
            // Echoed back to the page on success unless the page supplies a second argument, so a
            // call with one argument gets "true" back.
            string agentCode = "true";
            JObject resultObj;
            bool IsSuccess;

            try
            {
                // A first argument whose text is empty counts as absent, so a second argument is
                // read only when the first one is present.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    returnVal = e.Arguments[0].ToString();
                    if (e.Arguments.Length > 1)
                        agentCode = e.Arguments[1].ToString();
                }

                // The page's first argument is posted unchanged as the body, and webSiteID goes in
                // the query string.
                resultJson = HttpUtil.SendHttpPost(PublicData.Instance.InitData.QuickApp_TuiSong_Server_URL + "User/SetBindInfo?webSiteID=" + PublicData.Instance.InitData.WebSiteID, returnVal);
                resultObj = (JObject)JsonConvert.DeserializeObject(resultJson);
                // Success needs the reply's Success token to read exactly "true" as text. A reply
                // without that field makes ToString throw, and the catch below reports failure.
                IsSuccess = resultObj["Success"].ToString() == "true";
                if (IsSuccess)
                {
                    // On success the agent code goes to the page's success callback, and the
                    // "设置成功" message is then passed through the fail callback in that order.
                    this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultSuccess, JsonConvert.SerializeObject(agentCode)));
                    this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, JsonConvert.SerializeObject("设置成功")));
                }
                else
                {
                    this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, JsonConvert.SerializeObject("设置失败")));
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the request, the parsing or the cast to JObject, gives the
                // page the same failure message as a rejected reply, and the error is logged.
                this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, JsonConvert.SerializeObject("设置失败")));
                ErrorLog.AddDebug(JSFunctionName.Function_SetBindInfo + " Error:", ex);
            }
        }
        #endregion

        #region 初始化云服务号绑定信息
        /// <summary>
        /// 初始化云服务号绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitBindInfoFrm(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Passed as the extra third argument to Org_ExecuteMethod on success, defaulting to
            // "true" when the page gives nothing.
            string callApp = "true";
            string callbackJson;
            string resultJson;
            bool IsSuccess;

            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    callApp = e.Arguments[0].ToString();
                }

                // The query carries both the site ID and PublicClass.editionid, so the list is
                // scoped to this site and edition.
                callbackJson = PublicData.Instance.InitData.QuickApp_TuiSong_Server_URL + "User/GetOpenIDListStat?webSiteID=" + PublicData.Instance.InitData.WebSiteID + "&editionid=" + PublicClass.editionid;
                resultJson = HttpUtil.SendHttpGet(callbackJson);

                // An empty or whitespace reply ends the call silently, with neither callback
                // invoked in the page.
                if (string.IsNullOrWhiteSpace(resultJson))
                {
                    return;
                }
                BindInfoRequestResultModel by = JsonConvert.DeserializeObject<BindInfoRequestResultModel>(resultJson);
                // Only errcode 0 sends the data on. Any other code also leaves the page without a
                // callback.
                IsSuccess = by.errcode == 0;
                if (IsSuccess)
                    this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultSuccess, JsonConvert.SerializeObject(by.data), callApp));
            }
            catch (Exception ex)
            {
                // Unlike the success path, the failure text here is passed raw, not
                // JSON-serialized, with an empty third argument.
                this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, "程序异常", ""));
                ErrorLog.AddDebug(JSFunctionName.Function_InitBindInfoFrm, ex);
            }
        }
        #endregion

        #region 删除微星号绑定
        /// <summary>
        /// 删除微星号绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteBindInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string returnVal = string.Empty;
            string resultJson;
            bool IsSuccess;
            JObject resultObj;

            // The first argument is taken as the openID of the binding to remove, defaulting to
            // empty.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                returnVal = e.Arguments[0].ToString();
            }
            // The openID travels in the query string, and the POST body is empty.
            resultJson = HttpUtil.SendHttpPost(PublicData.Instance.InitData.QuickApp_TuiSong_Server_URL + "User/DelEditionOpenIDRelation?webSiteID=" + PublicData.Instance.InitData.WebSiteID + "&openID=" + returnVal, "");
            resultObj = (JObject)JsonConvert.DeserializeObject(resultJson);
            IsSuccess = resultObj["Success"].ToString() == "true";
            if (IsSuccess)
            {
                this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, JsonConvert.SerializeObject("删除成功")));
                // After a successful delete the frame reloads, so the page shows the list as it
                // now stands.
                this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript("location.reload();");
            }
            else
            {
                this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultFail, JsonConvert.SerializeObject("删除失败")));
            }
        }
        #endregion

        private void GetGuid(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Each call creates a fresh GUID and hands its JSON-serialized text to the success
            // callback, without any server request.
            this.pForm.Chromium.Browser.GetFrame(WXAPIAccessRequest.ENUM.JSName.FrameName_FastPub).ExecuteJavaScript(JSExecuteUtil.Org_ExecuteMethod(JSFunctionName.Function_ResultSuccess, JsonConvert.SerializeObject(Guid.NewGuid().ToString(""))));
        }
    }
}
