/*
 * Exposes named functions to the embedded Chromium page for managing bound accounts, and the
 * constructor ties each JavaScript name to a handler. The count-limit and authorization-URL
 * handlers return a value straight to the caller. The unbind, list and assign handlers queue work
 * on the thread pool and call ServiceHelper.LrclientAPI. Each then reports back by running a named
 * JavaScript callback in the parent form's "main-iframe" frame. After a successful unbind or
 * assignment, a template-message request is also pushed through PublicData.SendAppid, and account
 * names come from the list cached in AsApplication.WeChatList.
 */
#region 程序集引用

using System;
using System.Threading;
using System.Web;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using ObviNo.Codes.Pool;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion
namespace ObviNo.Codes.Bal
{
    internal class WXBindInfoBLL : JSObject
    {
        /// <summary>
        /// Held as object, but every callback casts it to HtmlUIForm, so the form passed in must be
        /// one.
        /// </summary>
        private object pForm;

        internal WXBindInfoBLL(frmMain parentForm)
        {
            pForm = parentForm;
            // Each string is the function name the page calls, and a call raises the attached
            // handler on the page's thread.
            AddFunction("GetCanBindCount").Execute += GetCanBindCount;
            AddFunction("getbindwxlist").Execute += GetBindWXList;
            AddFunction("unbindwx").Execute += UnBindWX;
            AddFunction("addbindwx").Execute += AddBindWX;
            AddFunction("FenpeiKefu").Execute += FenpeiKefu;
            AddFunction("bindSuccessSendTempNotice").Execute += BindSuccessSendTempNotice;
        }

        private void UnBindWX(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument the handler returns without queuing anything, so the page's
            // unBindWXBack callback never fires.
            if (e == null || e.Arguments == null || e.Arguments.Length == 0) return;
             var appid = e.Arguments[0].ToString();
            // The argument is read into a string here, and only that string is handed to the
            // worker thread.
            ThreadPool.QueueUserWorkItem(h => UnBindWXByServer(appid));
        }


        private void BindSuccessSendTempNotice(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string appsendname = "";
            if (e != null && e.Arguments != null && e.Arguments.Length > 0)
            {
                // Without an argument the name stays empty, and the notice is sent with an empty
                // data field.
                appsendname = (string)e.Arguments[0].StringValue;
            }
            try
            {
                var paraObj = new JObject();
                paraObj["siteid"] = PublicData.SiteID;
                paraObj["userid"] = PublicData.UserID;
                paraObj["nid"] = "42b27a42a09544a6a8057ac0d77ef4c7";
                // The name arrives URL-encoded and is decoded before it is wrapped in the
                // bracketed label.
                paraObj["data"] = appsendname.IsEmpty() ? "" : "公众号名称【" + HttpUtility.UrlDecode(appsendname) + "】";
                PublicData.SendAppid.SendToLRAppPara("sendtemplatemsg", paraObj.ToString(Formatting.None));
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void UnBindWXByServer(object obj)
        {
            var m = new SetParaResultModel();
            try
            {
                // The argument must be a JSON object carrying wxid and appid, and both are
                // forwarded as the server parameters.
                var res = JObject.Parse(obj.ToString());
                var para = new JObject();
                para.Add("wxid", res["wxid"].ToObjectString());
                para.Add("appid", res["appid"].ToObjectString());
                m = ServiceHelper.LrclientAPI("unauthbiz", para);
                // A code of 0 counts as success, and only then is the unbind notice sent.
                if (m.code == 0)
                {
                    var appsendname = AsApplication.WeChatList.GetWeChatName(res["appid"].ToObjectString());
                    var pushinfo = new JObject();
                    pushinfo["siteid"] = PublicData.SiteID;
                    pushinfo["userid"] = PublicData.UserID;
                    pushinfo["nid"] = "42bb34da3b4f4a7f9bb2615d5cf11f46";
                    pushinfo["data"] = appsendname.IsEmpty() ? "" : "公众号名称【" + appsendname + "】";
                    PublicData.SendAppid.SendToLRAppPara("sendtemplatemsg", pushinfo.ToString(Formatting.None));
                }
            }
            catch (Exception ex)
            {
                // If the server call itself threw, m is still the fresh model. Either way the
                // error text reaches the page through unBindWXBack below.
                ex.AddErrorLog("WXBindInfoBLL_UnBindWXByServer");
                m.errmsg = ex.Message;
            }
            ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("unBindWXBack(" + m.GetJson() + ")");
        }

        private void GetCanBindCount(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Falls back to 3 when no auth info or no authcount key exists. If authcount is 5, the
            // page receives 5.
            var count = 3;
            try
            {
                if (PublicData.JoAuthInfo != null)
                {
                    if (PublicData.JoAuthInfo.ContainsKey("authcount"))
                    {
                        count=PublicData.JoAuthInfo["authcount"].ToInt();
                    }
                }
                // Debug builds always report 10, overriding the stored limit.
                if(AsApplication.IsDebug)count=10;
            }
            catch (Exception ex)
            {
                // If conversion throws, count keeps its earlier value, so the page still gets a
                // number.
                ex.AddErrorLog("GetCanBindCount");
            }
            e.SetReturnValue(CfrV8Value.CreateInt(count));
        }
        private void FenpeiKefu(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e == null || e.Arguments == null || e.Arguments.Length == 0) return;
            var para = e.Arguments[0].ToString();
            ThreadPool.QueueUserWorkItem(h => AsyncFenpeiKefu(para));
        }

        private void AsyncFenpeiKefu(object obj)
        {
            var m = new SetParaResultModel();
            try
            {
                // The page passes a JSON string that is sent unchanged as the setwechatuser
                // parameters, and its appid and onames are read again for the notice.
                var para = obj.ToString().ToJObject(true);
                m = ServiceHelper.LrclientAPI("setwechatuser", para);
                if (m.code == 0)
                {
                    string appsendname = AsApplication.WeChatList.GetWeChatName(para["appid"].ToObjectString());
                    string onames = para["onames"].ToObjectString();
                    // Keeps the notice short: a 45-character list becomes its first 30 characters
                    // plus "...", 33 in all.
                    if (onames.Length > 30)
                    {
                        onames = onames.Substring(0, 30) + "...";
                    }
                    var pushinfo = new JObject();
                    pushinfo["siteid"] = PublicData.SiteID;
                    pushinfo["userid"] = PublicData.UserID;
                    pushinfo["nid"] = "d622c084553c41e6a5675d0e2396663e";
                    // Unlike the bind and unbind notices, data here is a nested object with type,
                    // result and remark fields.
                    pushinfo["data"] = new JObject()
                    {                    
                        { "type", "公众号接待客服" },
                        { "result", onames},
                        { "remark", appsendname.IsEmpty() ? "" : "公众号名称【" + appsendname + "】"},
                    };
                    PublicData.SendAppid.SendToLRAppPara("sendtemplatemsg", pushinfo.ToString(Formatting.None));
                }
            }
            catch (Exception ex)
            {
                ex.AddErrorLog("WXBindInfoBLL_AsyncFenpeiKefu");
                // The page learns of the failure through errmsg in the AsyncFenpeiKefuCallBack
                // payload.
                m.errmsg = ex.Message;
            }
            ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncFenpeiKefuCallBack(" + m.GetJson() + ")");
        }

        private void AddBindWX(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Encoded so its colon and slashes stay inside the single redirecturl query value.
            var redirecturl = HttpUtility.UrlEncode("embedded://Page/subpage/wxbindback.html");
            var url = CfrV8Value.CreateString("https://bindserver.example/api/WXBizBinding.ashx?act=redirectauth"+"&siteid=" + PublicData.SiteID + "&oname=" + PublicData.UserID + "&sn=" + PublicData.SN + "&redirecturl=" + redirecturl);
            // Built and returned at once, with no server call, from the site, user and SN values
            // in PublicData.
            e.SetReturnValue(url);
        }

        private void GetBindWXList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The empty string is only the required state argument, and GetBindWXListByServer
            // ignores it.
            ThreadPool.QueueUserWorkItem(GetBindWXListByServer, "");
        }

        private void GetBindWXListByServer(object jsonpara)
        {
            var m = new SetParaResultModel();
            try
            {
                m = ServiceHelper.LrclientAPI("getwechatlist", new JObject());
                string queryResult = null;
                if (m.data != null)
                    queryResult = m.data.ToString();

                // The cache is refreshed only when data is a JSON array. An object, null or empty
                // result leaves the cached list as it was, but the result is still sent to the
                // page.
                if (!String.IsNullOrEmpty(queryResult) && queryResult.StartsWith("["))
                {
                    JArray jarr = JArray.Parse(queryResult);
                    AsApplication.WeChatList.AddList(jarr);
                }
            }
            catch (Exception ex)
            {
                m.errmsg = ex.Message;
                ex.AddErrorLog("GetBindWXListByServer");
            }
            ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetWehchatData(" + m.GetJson() + ")");
        }
    }
}
