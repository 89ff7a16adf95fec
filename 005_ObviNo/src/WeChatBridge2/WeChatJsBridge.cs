/*
 * Exposes a set of named functions to the page hosted in the form's Chromium browser. Two handlers
 * return a value at once: a refresh interval and a page URL built from the current site, user and
 * serial number. Three handlers queue work on the thread pool: each calls a backend route through
 * ServiceHelper.LrclientAPI, and then reports the result by running a script in the frame
 * "__core_manager__including__". Two of those, after a successful call, and SendNotify directly,
 * forward a "Notify" message to PublicData.SendAppid through WeChatMessenger. All handlers share
 * PublicData's SiteID and UserID and the stored form.
 */
using ObviNo;
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Web;
using WeChatBridge;

namespace WeChatBridge2
{
    internal partial class WeChatJsBridge : JSObject
    {
        //窗口
        private frmMain _HtmlUIForm;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="HtmlUIForm">窗体Object</param>
        internal WeChatJsBridge(frmMain HtmlUIForm)
        {
            InitializeJsObject(this);

            // Kept so thread-pool callbacks, which have no event args to reply through, can reach
            // the browser and push their results back as script.
            _HtmlUIForm = HtmlUIForm;

            //挂载全局事件
            this.AddFunction("OsPostNotify").Execute += RestNotify;
            // Two of the six exposed names come from the string table rather than literals; each
            // Execute handler receives the page's call as CfrV8HandlerExecuteEventArgs.
            this.AddFunction(GetResourceString(35298)).Execute += GetPageUrl;
            this.AddFunction("GetIcon").Execute += GetIcon;
            this.AddFunction("GetWeChatData").Execute += GetWeChatData;
            this.AddFunction("GetWeChatTest").Execute += GetWeChatTest;
            this.AddFunction(GetResourceString(35408)).Execute += SendNotify;
        }

        /// <summary>
        /// 获取任务刷新时间传给前端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetWeChatTest(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            // Falls back to 3 when JoAuthInfo is null, the key is absent, or the conversion throws
            // (the exception is logged and Time keeps 3).
            int Time = 3;

            try
            {
                if (PublicData.JoAuthInfo?.ContainsKey("TaskRefreshTime") == true)
                {
                    Time = PublicData.JoAuthInfo["TaskRefreshTime"].ToInt();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetWeChatTest");
            }
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateInt(Time));
        }


        /// <summary>
        /// 获取微信列表传给前端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetIcon(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Sets no return value; the page gets its answer later, when getIcon runs the callback
            // script. The "" state is ignored by getIcon.
            ThreadPool.QueueUserWorkItem(getIcon, "");
        }
        private void getIcon(object pa)
        {
            var CodeModel = new SetParaResultModel();
            try
            {
                // If this call throws, CodeModel is still the fresh model from above, so the catch
                // writes errmsg into it and the callback still reports something.
                CodeModel = ServiceHelper.LrclientAPI("App/WApp/SendSocByType", new JObject());

                if (CodeModel.data != null)
                {
                    string data = CodeModel.data.ToString();
                    // Only data starting with the string-table prefix is parsed as a JArray and
                    // added to WeChatList; any other payload is skipped without error.
                    if (data.StartsWith(GetResourceString(10624)))
                    {
                        var jArray = JArray.Parse(data);
                        ObviNo.Codes.AsApplication.WeChatList.AddList(jArray);
                    }
                }
            }
            catch (Exception ex)
            {
                CodeModel.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "/App/Task/notifyTask");
            }

            // Runs on success and failure alike. JavaScriptStringEncode escapes the JSON so quotes
            // and backslashes cannot end the single-quoted argument early.
            _HtmlUIForm.Chromium.Browser.GetFrame("__core_manager__including__").ExecuteJavaScript($"PostNotify('{HttpUtility.JavaScriptStringEncode(CodeModel.GetJson()?.ToString())}','Event','global',__bfunciont__)");
        }


        private void GetWeChatData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument nothing is queued, so the page gets no callback at all.
            if (e.Arguments == null || e.Arguments.Length == 0) return;
            string pa = e.Arguments[0].ToString();
            ThreadPool.QueueUserWorkItem(getWeChatData, pa);
        }
        private void getWeChatData(object m)
        {
            var CodeModel = new SetParaResultModel();
            try
            {
                JObject InpData = LrExtend.ToJObject(m.ToString(), true);

                CodeModel = ServiceHelper.LrclientAPI("App/WApp/GetWeChatRefreshList", InpData);

                // A non-zero code skips the notification; the page still gets the API result
                // through the callback script.
                if (CodeModel.code == 0)
                {
                    string weChatName = ObviNo.Codes.AsApplication.WeChatList.GetWeChatName(InpData[GetResourceString(10758)].ToObjectString());
                    string content = InpData[GetResourceString(35844)].ToObjectString();
                    // Example: 45 characters of content become the first 30 plus the string-table
                    // suffix; 30 or fewer pass unchanged.
                    if (content.Length > 30)
                    {
                        content = content.Substring(0, 30) + GetResourceString(35860);
                    }

                    var JoTable = new JObject();
                    JoTable.Add("SiteID", PublicData.SiteID);
                    JoTable.Add("UserID", PublicData.UserID);
                    JoTable.Add("Type", GetResourceString(35870));

                    var JoNotify = new JObject();
                    JoNotify.Add(GetResourceString(35938), GetResourceString(35950));
                    JoNotify.Add(GetResourceString(35968), content);
                    // The name is wrapped between two string-table pieces only when non-empty,
                    // otherwise the field is an empty string.
                    JoNotify.Add(GetResourceString(15002), LrExtend.IsEmpty(weChatName) ? "" : GetResourceString(35540) + weChatName + GetResourceString(35556));
                    JoTable.Add("NotifyJson", JoNotify);

                    // Here NotifyJson is a nested object, while OsPostNotify and SendNotify put a
                    // string under the same key.
                    WeChatMessenger.SendWindowMessage(PublicData.SendAppid, "Notify", JoTable.ToString(Formatting.None));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing input key or a bad argument, lands here, and
                // the callback script after this block still runs.
                ErrorLog.AddErrorLog(ex, GetResourceString(35984));
                CodeModel.errmsg = ex.Message;
            }

            //设置全局alter
            _HtmlUIForm.Chromium.Browser.GetFrame("__core_manager__including__").ExecuteJavaScript(GetResourceString(36046) + HttpUtility.JavaScriptStringEncode(CodeModel.GetJson()?.ToString()) + "','Event','global',__bfunciont__)");
        }


        /// <summary>
        /// 拼接当前门店和员工的链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetPageUrl(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string encoded = HttpUtility.UrlEncode(GetResourceString(36098));
            // Segments alternate between string-table text and SiteID, UserID and SN; only the
            // final string-table value is URL-encoded, the IDs are inserted as they are. The URL
            // is returned to the page synchronously.
            string url = string.Concat(new string[] { GetResourceString(36180), PublicData.SiteID, GetResourceString(20876), PublicData.UserID, GetResourceString(20894), PublicData.SN, GetResourceString(36340), encoded });
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateString(url));
        }


        private void RestNotify(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // As with GetWeChatData, a call without an argument does nothing and produces no
            // callback.
            if (e.Arguments == null || e.Arguments.Length == 0) return;
            string url = e.Arguments[0].ToString();
            ThreadPool.QueueUserWorkItem(OsPostNotify, url);

        }
        private void OsPostNotify(object pa)
        {
            var CodeModel = new SetParaResultModel();
            try
            {
                // JObject.Parse throws on text that is not a JSON object; the catch logs it and
                // the page still receives the error model.
                JObject jsonToken = JObject.Parse(pa.ToString());

                var JoTable = new JObject();
                // Both keys are copied from the page's object under the same names; the second is
                // also the key whose value is looked up in WeChatList below.
                JoTable.Add(GetResourceString(35596), jsonToken[GetResourceString(35596)].ToObjectString());
                JoTable.Add(GetResourceString(10758), jsonToken[GetResourceString(10758)].ToObjectString());

                CodeModel = ServiceHelper.LrclientAPI(GetResourceString(35608), JoTable);

                if (CodeModel.code == 0)
                {
                    string weChatName = ObviNo.Codes.AsApplication.WeChatList.GetWeChatName(jsonToken[GetResourceString(10758)].ToObjectString());

                    JObject JoOrder = new JObject();
                    JoOrder.Add("SiteID", ObviNo.Codes.Common.PublicData.SiteID);
                    JoOrder.Add("UserID", ObviNo.Codes.Common.PublicData.UserID);
                    JoOrder.Add("Type", "global");//指定通知处理模式
                    // NotifyJson is sent as a plain string here, empty when no name is found.
                    JoOrder.Add("NotifyJson", LrExtend.IsEmpty(weChatName) ? "" : GetResourceString(35540) + weChatName + GetResourceString(35556));

                    WeChatMessenger.SendWindowMessage(PublicData.SendAppid, "Notify", JoOrder.ToString(Formatting.None));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, GetResourceString(35698));
                CodeModel.errmsg = ex.Message;
            }

            _HtmlUIForm.Chromium.Browser.GetFrame("__core_manager__including__").ExecuteJavaScript(GetResourceString(35762) + HttpUtility.JavaScriptStringEncode(CodeModel.GetJson()?.ToString()) + "','Event','global',__bfunciont__)");
        }


        /// <summary>
        /// 发送通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendNotify(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // A missing argument leaves notifyJson empty, yet the message below is still sent,
            // with an empty NotifyJson.
            string notifyJson = "";
            if (e.Arguments != null && e.Arguments.Length != 0)
            {
                notifyJson = e.Arguments[0].StringValue;
            }

            JObject JoOrder = new JObject();
            JoOrder.Add("SiteID", PublicData.SiteID);
            JoOrder.Add("UserID", PublicData.UserID);
            JoOrder.Add("Type", GetResourceString(35472));
            // The argument is URL-decoded before wrapping, so the page is expected to pass it
            // URL-encoded.
            JoOrder.Add("NotifyJson", LrExtend.IsEmpty(notifyJson) ? "" : GetResourceString(35540) + HttpUtility.UrlDecode(notifyJson) + GetResourceString(35556));

            // Runs on the calling thread with no try/catch and sets no return value, so a failure
            // here propagates to the caller of the handler.
            WeChatMessenger.SendWindowMessage(PublicData.SendAppid, "Notify", JoOrder.ToString(Formatting.None));
        }


        internal static string GetResourceString(int index)
        {
            // Every name, key and text fragment above that is not a literal is fetched from this
            // table by index.
            return (string)ResourceStrings.StringTable.GetString(index);
        }
    }
}
