/*
 * Exposes five functions to JavaScript running in an embedded Chromium page and answers each one
 * by running a callback script in the page's "newsContentDeal" frame, so the page receives results
 * asynchronously rather than as return values. The query handlers take a JSON text argument from
 * the page, await the injected IDal, reshape its reply into an object with result, dataType,
 * message and data, and pass it back. The other handlers read operator and admin data from the
 * shared PublicData init object. Except for GetIsAdmin, each handler shows the page overlay before
 * its work and hides it in a finally block. Exceptions inside these blocks are logged with
 * Logger.debug.
 */
using Chromium;
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Model.BaiduNM;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace HistoryRecord.BLL.BaiduNM
{
    /// <summary>
    /// JavaScript bridge object; each name registered through AddFunction becomes callable from the
    /// page, and results come back only through ExecuteJavaScript calls on the form's browser.
    /// </summary>
    public class BaiduNMBLL : JSObject
    {
        /// <summary>
        /// Owning form; its Chromium browser is used to reach the "newsContentDeal" frame for every
        /// callback.
        /// </summary>
        private HistoryFrm pForm;

        /// <summary>
        /// Data access layer that performs the remote queries; it is supplied by the caller and
        /// only read here.
        /// </summary>
        private readonly IDal _iDal;

        /// <summary>
        /// Wires each JavaScript function name to its handler. The page must call these names
        /// exactly, and must define the matching callbacks such as getBaiduNMDataResult, or results
        /// are lost.
        /// </summary>
        internal BaiduNMBLL(HistoryFrm parentForm, IDal iDal) {

            pForm = parentForm;
            _iDal = iDal;

            AddFunction("BaiduNMCommonConfig").Execute += new CfrV8HandlerExecuteEventHandler(BaiduNMCommonConfig);

            AddFunction("getAllUser").Execute += new CfrV8HandlerExecuteEventHandler(GetAllUser);

            AddFunction("getBaiduNMData").Execute += new CfrV8HandlerExecuteEventHandler(GetBaiduNMData);

            AddFunction("getBaiduNMItemListTypeData").Execute += new CfrV8HandlerExecuteEventHandler(GetBaiduNMItemListTypeData);
            // getIsAdmin is registered under the same name as the page callback it invokes, so the
            // page function answers the call of the same name.
            AddFunction("getIsAdmin").Execute += new CfrV8HandlerExecuteEventHandler(GetIsAdmin);
        }

        /// <summary>
        /// Wraps text as a single-quoted JavaScript string literal with HTML-sensitive characters
        /// escaped, so serialized JSON can be embedded in a script call. The page then receives a
        /// string it must parse itself, not an object.
        /// </summary>
        private static string ToJsStringLiteral(string value)
        {
            return JsonConvert.ToString(value, '\'', StringEscapeHandling.EscapeHtml);
        }

        /// <summary>
        /// Sends the isAdmin flag from the shared init data to the page as a bare true or false
        /// literal; it takes no arguments and shows no overlay.
        /// </summary>
        private void GetIsAdmin(object sender, CfrV8HandlerExecuteEventArgs e) {

            try
            {

                // The cast assumes PublicData holds a HistoryRecordInitData; any other type throws
                // and is only logged, so the page gets no callback.
                pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"getIsAdmin({(((HistoryRecordInitData)PublicData.Instance.HistoryInitData).isAdmin?"true":"false")})");

            }
            catch (Exception ex)
            {
                Logger.debug("HistoryRecord.BLL-BaiduNMCommonConfig-失败：", ex);
            }
        }

        /// <summary>
        /// async void, so the JavaScript call returns at once and the result arrives later through
        /// baiduNMCommonConfigationResult. An empty or missing first argument means nothing runs,
        /// not even the overlay.
        /// </summary>
        async private void BaiduNMCommonConfig(object sender, CfrV8HandlerExecuteEventArgs e) {
            string config = string.Empty;

            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(CheckData.Check_String(e.Arguments[0]))) {
                try
                {
                    // The overlay is shown before the await so it covers the whole remote call;
                    // the finally block below removes it on success and on failure.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("showOverlay();");

                    config = CheckData.Check_String(e.Arguments[0]);

                    // The argument text is passed to the data layer unchanged; this class does not
                    // parse it.
                    JObject jo = await _iDal.BaiduNMCommonConfig(config);

                    // Unlike the other handlers, the JSON here is inserted as a raw object literal
                    // rather than as a quoted string, so the page callback receives an object.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"baiduNMCommonConfigationResult({JsonConvert.SerializeObject(jo)});");

                    jo = null;
                }
                catch (Exception ex)
                {
                    Logger.debug("HistoryRecord.BLL-BaiduNMCommonConfig-失败：", ex);
                }
                finally {
                    // Runs even when the data layer throws, so the page is never left with the
                    // overlay showing after this call.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("hideOverlay();");
                }
            }
       
        }

        /// <summary>
        /// Returns the operator list from the shared init data; no argument is read and no remote
        /// call is made.
        /// </summary>
        private void GetAllUser(object sender, CfrV8HandlerExecuteEventArgs e) {
            try
            {

                pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"showOverlay();");
                // The list is serialized to JSON and then quoted, so getAllUserResult receives a
                // JSON string to parse.
                pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"getAllUserResult( {ToJsStringLiteral(JsonConvert.SerializeObject(((HistoryRecordInitData)PublicData.Instance.HistoryInitData).operatorList))});");
            }
            catch (Exception ex)
            {
                Logger.debug("HistoryRecord.BLL-GetAllUser-头条设置数据获取失败：", ex);
            }
            finally {
                // Because the show call is inside the try, this hide also runs when the show or
                // the serialization fails.
                pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"hideOverlay();");
            }
        }

        /// <summary>
        /// Loads one of three kinds of data chosen by the dataType field of the page's JSON
        /// argument. It can narrow the rows with a filter expression and always ends with
        /// getBaiduNMDataResult when the outer try completes. Expected input shape:
        /// {"dataType":..., "id":..., "rootUrl":..., "sdataType":...}.
        /// </summary>
        async private void GetBaiduNMData(object sender, CfrV8HandlerExecuteEventArgs e) {

            string inputstr = string.Empty;

            // An empty or missing argument skips everything, including the overlay and the
            // callback.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(CheckData.Check_String(e.Arguments[0])))
            {
                try
                {

                    // Set to true once the data layer returns an object with a "result" key. While
                    // it stays false, the generic failure reply below is sent.
                    bool isContinueSearch = false;
                    JObject jo = new JObject();

                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("showOverlay();");

                    inputstr = CheckData.Check_String(e.Arguments[0]);

                    string dataType = string.Empty;
                    string detailInfoId = string.Empty;
                    string rootUrl = string.Empty;
                    string sdataType = string.Empty;

                    if (!string.IsNullOrEmpty(inputstr)) {

                        JObject jind = null;

                        try
                        {
                            // Invalid JSON throws here and is swallowed by the empty catch further
                            // down; isContinueSearch is still false, so the page receives the
                            // failure reply instead of nothing.
                            jind = (JObject)JObject.Parse(inputstr);
                            if (jind != null) {

                                dataType = (string)CheckData.Check_String(jind["dataType"]);

                                detailInfoId = (string)CheckData.Check_String(jind["id"]);
                      
                                rootUrl = (string)CheckData.Check_String(jind["rootUrl"]);

                                sdataType = (string)CheckData.Check_String(jind["sdataType"]);

                                // The literal text "undefined" is treated the same as no value, so
                                // it is never sent on to the data layer.
                                if (sdataType == "undefined") {
                                    sdataType = string.Empty;
                                }

                                // The three dataType branches share one pattern and differ only in
                                // model type. Any other dataType leaves isContinueSearch false and
                                // yields the failure reply with that dataType echoed.
                                if (dataType == "ItemInfo_madex")
                                {

                                    // The reply is expected to carry "result", "message" and a
                                    // "data" field whose value is read as a string of JSON.
                                    JObject josp = await _iDal.GetBaiduNMData(dataType, detailInfoId, sdataType);

                                    if (josp != null && josp.ContainsKey("result"))
                                    {
                                        // Marks the reply as usable even when result is not
                                        // "success". From here on, the reply object is built from
                                        // the data layer's own result and message.
                                        isContinueSearch = true;

                                        string result = (string)CheckData.Check_String(josp["result"]);

                                        string message = (string)CheckData.Check_String(josp["message"]);

                                        string jsonstr = (string)CheckData.Check_String(josp["data"]);

                                        // Only the exact text "success" counts as success; any
                                        // other value is passed through as the result with data
                                        // set to null.
                                        if (result == "success")
                                        {

                                            List<BaiduNM_ProductData> dlist = null;
                                            List<BaiduNM_ProductData> slist = null;

                                            try
                                            {
                                                // A malformed data string does not fail the request;
                                                // it falls back to an empty list, so the page sees
                                                // success with no rows.
                                                slist = JsonConvert.DeserializeObject<List<BaiduNM_ProductData>>(jsonstr);
                                            }
                                            catch
                                            {
                                                slist = new List<BaiduNM_ProductData>();
                                            }

                                            // rootUrl is used as a DataTable.Select filter
                                            // expression, not as a URL. Filtering happens only
                                            // when there are rows and the expression is non-empty;
                                            // otherwise the list passes through unfiltered.
                                            if (slist != null && slist.Count > 0 && !string.IsNullOrEmpty(rootUrl))
                                            {
                                                DataTable dt = CheckData.ToDataTable(slist);

                                                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                                                {
                                                    // The list is turned into a DataTable so Select can
                                                    // evaluate the expression against its columns. The
                                                    // matching rows are then converted back to model
                                                    // objects. An invalid expression throws and is
                                                    // swallowed by the inner catch.
                                                    DataRow[] drs = (DataRow[])dt.Select(rootUrl);
                                                    if (drs != null) {
                                                        dlist = CheckData.RowsToList<BaiduNM_ProductData>(drs);  
                                                    }

                                                    drs = null;
                                                }

                                                // A filter that matches no rows gives an empty list
                                                // rather than falling back to the unfiltered list.
                                                // For example, three items with a filter that
                                                // matches none are sent as [].
                                                if (dlist == null)
                                                {
                                                    dlist = new List<BaiduNM_ProductData>();
                                                }


                                                dt = null;
                                            }
                                            else
                                            {
                                                // Without a filter, the deserialized list is sent as
                                                // is.
                                                dlist = slist;
                                            }

                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", CheckData.Check_String("成功"));

                                            // The list is serialized and then read back as a
                                            // JArray so that "data" is embedded as a JSON array
                                            // rather than as a string.
                                            jo.Add("data", CheckData.StringToJArray(JsonConvert.SerializeObject(dlist)));

                                            dlist = null;
                                            slist = null;

                                        }
                                        else
                                        {
                                            // Non-success path: the data layer's own result and
                                            // message are forwarded, and data is null.
                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", (JToken)CheckData.Check_String(message));

                                            jo.Add("data", null);
                                        }

                                    } 
                                }
                                else if (dataType == "CouponInfo_madex")
                                {

                                    // Coupon queries always ignore the sdataType value sent by the
                                    // page and pass an empty one to the data layer.
                                    sdataType = string.Empty;

                                    JObject josp = await _iDal.GetBaiduNMData(dataType, detailInfoId, sdataType);

                                    if (josp != null && josp.ContainsKey("result"))
                                    {
                                        isContinueSearch = true;

                                        string result = (string)CheckData.Check_String(josp["result"]);

                                        string message = (string)CheckData.Check_String(josp["message"]);

                                        string jsonstr = (string)CheckData.Check_String(josp["data"]);

                                        if (result == "success")
                                        {

                                            List<BaiduNM_CouponData> dlist = null;
                                            List<BaiduNM_CouponData> slist = null;

                                            try
                                            {
                                                slist = JsonConvert.DeserializeObject<List<BaiduNM_CouponData>>(jsonstr);
                                            }
                                            catch
                                            {
                                                slist = new List<BaiduNM_CouponData>();
                                            }

                                            if (slist != null && slist.Count > 0 && !string.IsNullOrEmpty(rootUrl))
                                            {
                                                DataTable dt = CheckData.ToDataTable(slist);

                                                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                                                {
                                                    DataRow[] drs = (DataRow[])dt.Select(rootUrl);
                                                    if (drs != null)
                                                    {
                                                        dlist = CheckData.RowsToList<BaiduNM_CouponData>(drs);
                                                    }

                                                    drs = null;
                                                }

                                                if (dlist == null)
                                                {
                                                    dlist = new List<BaiduNM_CouponData>();
                                                }

                                                dt = null;

                                            }
                                            else
                                            {
                                                dlist = slist;
                                            }

                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", CheckData.Check_String("成功"));

                                            jo.Add("data", CheckData.StringToJArray(JsonConvert.SerializeObject(dlist)));

                                            dlist = null;
                                            slist = null;

                                        }
                                        else
                                        {
                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", (JToken)CheckData.Check_String(message));

                                            jo.Add("data", null);
                                        }

                                    }
                                }
                                else if (dataType == "DiaryBookInfo_madex")
                                {

                                    // Diary book queries, unlike coupon queries, keep the page's
                                    // sdataType.
                                    JObject josp = await _iDal.GetBaiduNMData(dataType, detailInfoId, sdataType);

                                    if (josp != null && josp.ContainsKey("result"))
                                    {
                                        isContinueSearch = true;

                                        string result = (string)CheckData.Check_String(josp["result"]);

                                        string message = (string)CheckData.Check_String(josp["message"]);

                                        string jsonstr = (string)CheckData.Check_String(josp["data"]);

                                        if (result == "success")
                                        {

                                            List<BaiduNM_DiaryBookData> dlist = null;
                                            List<BaiduNM_DiaryBookData> slist = null;

                                            try
                                            {
                                                slist = JsonConvert.DeserializeObject<List<BaiduNM_DiaryBookData>>(jsonstr);
                                            }
                                            catch
                                            {
                                                slist = new List<BaiduNM_DiaryBookData>();
                                            }

                                            if (slist != null && slist.Count > 0 && !string.IsNullOrEmpty(rootUrl))
                                            {
                                                DataTable dt = CheckData.ToDataTable(slist);

                                                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                                                {
                                                    DataRow[] drs = (DataRow[])dt.Select(rootUrl);
                                                    if (drs != null)
                                                    {
                                                        dlist = CheckData.RowsToList<BaiduNM_DiaryBookData>(drs);
                                                    }

                                                    drs = null;
                                                }

                                                if (dlist == null)
                                                {
                                                    dlist = new List<BaiduNM_DiaryBookData>();
                                                }

                                                dt = null;

                                            }
                                            else
                                            {
                                                dlist = slist;
                                            }

                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", CheckData.Check_String("成功"));

                                            jo.Add("data", CheckData.StringToJArray(JsonConvert.SerializeObject(dlist)));

                                            dlist = null;
                                            slist = null;

                                        }
                                        else
                                        {
                                            jo.Add("result", (JToken)CheckData.Check_String(result));

                                            jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                                            jo.Add("message", (JToken)CheckData.Check_String(message));

                                            jo.Add("data", null);
                                        }

                                    }
                                }
                               

                            }
                        }
                        catch 
                        {

                        }

                        jind = null;
                    }

                    // Reached when the argument failed to parse, the dataType was unknown, or the
                    // data layer gave no usable reply.
                    if (!isContinueSearch) {

                        // The failure result is the number 1, while other replies carry the data
                        // layer's result text. Page code comparing against "success" treats both
                        // alike, but a type-sensitive check would not.
                        jo.Add("result", (JToken)1);

                        jo.Add("dataType", (JToken)CheckData.Check_String(dataType));

                        jo.Add("message", CheckData.Check_String("数据获取失败"));

                        jo.Add("data", null);
                    }

                    // The whole reply object is serialized and then quoted, so
                    // getBaiduNMDataResult receives a JSON string.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"getBaiduNMDataResult({ToJsStringLiteral(JsonConvert.SerializeObject(jo))});");

                    jo = null;

                    dataType = null;
                    detailInfoId = null;
                    rootUrl = null;
                    sdataType = null;
                }
                catch(Exception ex)
                {
                    // Exceptions outside the inner parse block, such as a browser frame failure,
                    // end here. In that case no result callback is sent, only the log entry.
                    Logger.debug("HistoryRecord.BLL-GetBaiduNMData-头条设置数据获取失败：", ex);
                }
                finally {
                    // Always hides the overlay shown at the start, whichever path was taken.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("hideOverlay();");
                }
            }
        }

        /// <summary>
        /// Fetches an item list for a dataType and categoryType pair and replies through
        /// getBaiduNMItemListTypeDataResult. It follows the GetBaiduNMData pattern without dataType
        /// branching and without row filtering.
        /// </summary>
        async private void GetBaiduNMItemListTypeData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string inputstr = string.Empty;

            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(CheckData.Check_String(e.Arguments[0])))
            {
                try
                {

                    bool isContinueSearch = false;
                    JObject jo = new JObject();

                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("showOverlay();");

                    inputstr = CheckData.Check_String(e.Arguments[0]);

                    string datatype = string.Empty;
                    string categoryType = string.Empty;

                    if (!string.IsNullOrEmpty(inputstr))
                    {

                        JObject jind = null;

                        try
                        {
                            // A parse failure is swallowed by the empty catch below and leads to
                            // the failure reply, because isContinueSearch stays false.
                            jind = (JObject)JObject.Parse(inputstr);
                            if (jind != null)
                            {

                                datatype = (string)CheckData.Check_String(jind["dataType"]);
                                categoryType = (string)CheckData.Check_String(jind["categoryType"]);

                                // Both fields are forwarded unchecked, and empty values are passed
                                // on as empty strings.
                                JObject josp = await _iDal.GetBaiduNMItemListTypeData(datatype,categoryType);

                                if (josp != null && josp.ContainsKey("result"))
                                {
                                    isContinueSearch = true;

                                    string result = (string)CheckData.Check_String(josp["result"]);

                                    string message = (string)CheckData.Check_String(josp["message"]);

                                    string jsonstr = (string)CheckData.Check_String(josp["data"]);

                                    if (result == "success")
                                    {

                                        List<BaiduNM_ItemInfoData> dlist = null;

                                        try
                                        {
                                            // Malformed list JSON becomes an empty list, so the
                                            // page still sees success with no items.
                                            dlist = JsonConvert.DeserializeObject<List<BaiduNM_ItemInfoData>>(jsonstr);
                                        }
                                        catch
                                        {
                                            dlist = new List<BaiduNM_ItemInfoData>();
                                        }

                                        // Unlike GetBaiduNMData, the result and dataType values
                                        // are added here without passing through Check_String.
                                        jo.Add("result", (JToken)result);

                                        jo.Add("dataType", (JToken)datatype);

                                        jo.Add("message", CheckData.Check_String("成功"));

                                        jo.Add("data", CheckData.StringToJArray(JsonConvert.SerializeObject(dlist)));

                                        dlist = null;

                                    }
                                    else
                                    {
                                        jo.Add("result", (JToken)result);

                                        jo.Add("dataType", (JToken)datatype);

                                        jo.Add("message", (JToken)message);

                                        jo.Add("data", null);
                                    }
                                }


                            }
                        }
                        catch
                        {

                        }

                        jind = null;
                    }

                    // Same failure shape as GetBaiduNMData: result 1, the requested dataType, a
                    // fixed message and null data.
                    if (!isContinueSearch)
                    {

                        jo.Add("result", (JToken)1);

                        jo.Add("dataType", (JToken)datatype);

                        jo.Add("message", CheckData.Check_String("数据获取失败"));

                        jo.Add("data", null);
                    }

                    // The reply is passed as a quoted JSON string, which the page callback must
                    // parse.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript($"getBaiduNMItemListTypeDataResult({ToJsStringLiteral(JsonConvert.SerializeObject(jo))});");

                    jo = null;

                    datatype = null;
                    categoryType = null;
                }
                catch (Exception ex)
                {
                    Logger.debug("HistoryRecord.BLL-GetBaiduNMItemListTypeData-头条设置数据获取失败：", ex);
                }
                finally
                {
                    // Runs after every handled outcome, so the overlay never stays up after this
                    // call.
                    pForm.Chromium.Browser.GetFrame("newsContentDeal").ExecuteJavaScript("hideOverlay();");
                }
            }
        }
    }
}
