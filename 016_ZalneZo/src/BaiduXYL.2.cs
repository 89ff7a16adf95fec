/*
 * Relays settings edited in the embedded Chromium page to a back-end service whose base address is
 * SystemPara.BdToZoos_URL. Each handler gets a CfrV8HandlerExecuteEventArgs from a JavaScript
 * call, reads its first argument as text and posts it with HttpHandler to an endpoint named after
 * the action: SetCustomerSwitch, SetCategoriesAdd, SetCategoriesDel, SetCategoriesSpeed,
 * SetCategoriesSpeedDel or XYLCategoriesMain. The payload travels URL-encoded in a header beside
 * the customer UID, the token and a timestamp, all read from the shared
 * SystemPara.SetBaiDuCustomer. Failures are logged rather than thrown. The configuration handler
 * also shows an error notice in the page through the form held in pForm.
 */
using Chromium;
using Chromium.WebBrowser;
using System;
using System.Linq;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Data;
using Chromium.Remote.Event;
using System.Web;

namespace ZalneZo
{
    /// <summary>
    /// 百度万象智慧数据
    /// </summary>
    partial class BaiduXYL : JSObject
    {
        /// <summary>
        /// Cast to IPlatformForm when an exception occurs, so its WebBrowser can show an error
        /// notice to the page; it must hold an IPlatformForm by then or the cast itself throws.
        /// </summary>
        private object pForm;

        /// <summary>
        /// Posts the page's switch settings to SetCustomerSwitch, using the same header scheme as
        /// the handlers below.
        /// </summary>
        private void SetZhiHuiBaoSwitchData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str = string.Empty;
            string result = "";

            try
            {
                // A missing, empty or blank first argument ends the call quietly, before any
                // HttpHandler is created, so no request reaches the server.
                if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                str = e.Arguments[0].ToString();
                HttpHandler h = new HttpHandler();
                h.PostType = PostDataType.Json;
                h.HASTIMEOUT = true;
                // The server reads every value from headers: msg_id carries the customer UID and
                // result_msg carries the token, both taken from SystemPara.SetBaiDuCustomer at
                // call time.
                h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                // The JSON text goes into a header, so it is URL-encoded to keep quotes, spaces
                // and non-ASCII characters valid there; for example {"a":1} is sent as
                // %7b%22a%22%3a1%7d.
                h.AddHeader("result_info", HttpUtility.UrlEncode(str.ToString()));
                h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                // The current local time is converted by CustomTimeUtility, giving a fresh
                // timestamp for each request.
                h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                string url = string.Format("{0}/SetCustomerSwitch", SystemPara.BdToZoos_URL);
                result = h.HttpPost(url);
                // An HTTP failure is reported through IsError and ErrorMsg rather than by an
                // exception, so it is checked separately from the catch below.
                if (h.IsError)
                {
                    BaseHelper.OutPutLog("设置大师话术失败：" + h.ErrorMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the JavaScript call that raised this
                // handler never sees a failure.
                BaseHelper.OutPutLog(ex);
            }

        }


        #region 大师话术
        /// <summary>
        /// Posts a master-script entry to SetCategoriesAdd; only the endpoint and log text differ
        /// from the other handlers in this region.
        /// </summary>
        private void SetCategoriesData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str = string.Empty;
            string result = "";

            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                str = e.Arguments[0].ToString();
                HttpHandler h = new HttpHandler();
                h.PostType = PostDataType.Json;
                h.HASTIMEOUT = true;
                h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                h.AddHeader("result_info", HttpUtility.UrlEncode(str.ToString()));
                h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                string url = string.Format("{0}/SetCategoriesAdd", SystemPara.BdToZoos_URL);
                result = h.HttpPost(url);
                if (h.IsError)
                {
                    BaseHelper.OutPutLog("设置大师话术失败：" + h.ErrorMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                BaseHelper.OutPutLog(ex);
            }

        }

        //删除大师话术
        private void DelCategoriesData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Posts the entry to remove to SetCategoriesDel.
            string str = string.Empty;
            string result = "";

            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                str = e.Arguments[0].ToString();
                HttpHandler h = new HttpHandler();
                h.PostType = PostDataType.Json;
                h.HASTIMEOUT = true;
                h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                h.AddHeader("result_info", HttpUtility.UrlEncode(str.ToString()));
                h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                string url = string.Format("{0}/SetCategoriesDel", SystemPara.BdToZoos_URL);
                result = h.HttpPost(url);
                if (h.IsError)
                {
                    BaseHelper.OutPutLog("删除大师话术失败：" + h.ErrorMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                BaseHelper.OutPutLog(ex);
            }

        }

        //大师话术语速
        private void SetCategoriesSpeech(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Posts the speech-speed setting for master scripts to SetCategoriesSpeed.
            string str = string.Empty;
            string result = "";

            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                str = e.Arguments[0].ToString();
                HttpHandler h = new HttpHandler();
                h.PostType = PostDataType.Json;
                h.HASTIMEOUT = true;
                h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                h.AddHeader("result_info", HttpUtility.UrlEncode(str.ToString()));
                h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                string url = string.Format("{0}/SetCategoriesSpeed", SystemPara.BdToZoos_URL);
                result = h.HttpPost(url);
                if (h.IsError)
                {
                    BaseHelper.OutPutLog("设置大师话术语速失败：" + h.ErrorMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                BaseHelper.OutPutLog(ex);
            }

        }

        //删除大师话术语速
        private void DelCategoriesSpeech(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Posts the speech-speed entry to remove to SetCategoriesSpeedDel.
            string str = string.Empty;
            string result = "";

            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                str = e.Arguments[0].ToString();
                HttpHandler h = new HttpHandler();
                h.PostType = PostDataType.Json;
                h.HASTIMEOUT = true;
                h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                h.AddHeader("result_info", HttpUtility.UrlEncode(str.ToString()));
                h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                string url = string.Format("{0}/SetCategoriesSpeedDel", SystemPara.BdToZoos_URL);
                result = h.HttpPost(url);
                if (h.IsError)
                {
                    BaseHelper.OutPutLog("删除大师话术语速失败：" + h.ErrorMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                BaseHelper.OutPutLog(ex);
            }

        }
        #endregion


        /// <summary>
        /// Sends the master-script configuration to XYLCategoriesMain and builds a JObject from the
        /// reply, or from the error details when the request fails.
        /// </summary>
        private void BaiduRobotDomainHuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject json = new JObject();
            string str = string.Empty;
            // This guard sits outside the try, so an argument whose ToString throws is not caught
            // here.
            if (e.Arguments == null || e.Arguments.Length == 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                return;
            }
            try
            {
                try
                {
                    // Parsing first makes malformed JSON throw before any request is sent, which
                    // leads to the page notice in the catch.
                    var param = JObject.Parse(e.Arguments[0].ToString());
                    HttpHandler h = new HttpHandler();
                    h.PostType = PostDataType.Json;
                    h.HASTIMEOUT = true;
                    h.AddHeader("msg_id", Convert.ToString(SystemPara.SetBaiDuCustomer.UID));
                    h.AddHeader("result_info", HttpUtility.UrlEncode(e.Arguments[0].ToString()));
                    h.AddHeader("result_msg", Convert.ToString(SystemPara.SetBaiDuCustomer.Token));
                    h.AddHeader("timestamp", CustomTimeUtility.TimeToTimestampBylang(DateTime.Now.ToLocalTime()).ToString());
                    string url = string.Format("{0}/XYLCategoriesMain", SystemPara.BdToZoos_URL);
                    str = h.HttpPost(url);
                    // On an HTTP error, json gets code_confirm false and result_info set to the
                    // error message, the keys a reply is expected to use.
                    if (h.IsError)
                    {
                        json.Add("code_confirm", false);
                        json.Add("result_info", h.ErrorMsg);
                    }
                    else
                    {
                        // The reply is normalised by JsonHelper.ParseFormatString before parsing;
                        // a reply that still is not valid JSON throws and leads to the notice
                        // below.
                        json = JObject.Parse(JsonHelper.ParseFormatString(str));
                    }
                }
                catch (Exception ex)
                {

                    BaseHelper.OutPutLog(ex);
                    // pForm is cast only in this catch, so a handler call that succeeds never
                    // reads it.
                    IWebBrowser wb = ((IPlatformForm)pForm).WebBrowser;
                    // Calls the page's global notify function with a JSON string of the form
                    // {"msg":"…","type":"error"}; the message text passes through
                    // LanguageHelper.GetText before it is put between the quotes.
                    wb.GlobalObject.GetValue("notify").ExecuteFunction(string.Concat("{\"msg\":\"", LanguageHelper.GetText("大师话术异常："), "\",\"type\":\"error\"}"));
                }
            }
            finally
            {

            }
        }

    }
}
