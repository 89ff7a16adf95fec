/*
 * Wraps outgoing requests for visitor marks, awake and revisit messages, and the NM product,
 * coupon and diary-book catalogue, plus text filters used when showing visitor details. Each
 * request follows one pattern: a fresh wwHttp in PostMode 2, a common set of post keys (site id,
 * login name, application version), at most two attempts, and then either a signed URL (GetSign
 * over a 0x15-joined field list) or a URL built on xstAuthDomain. Site id and login name come from
 * PublicData.Instance.HistoryInitData, so that data must be loaded before these calls. The
 * internal methods check and reshape input, then hand off to private static helpers that do the
 * HTTP work and parse the nested JSON replies. Every key name, template, compared value and
 * message is read through GetText by number.
 */
using HistoryRecord.Common.Http;
using HistoryRecord.Model.BaiduNM;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 自媒体管理类
    /// </summary>
    public class XstManager
    {
        #region 变量信息
        public const string xstResourceDomain = "http://resource.chatvendor.example/";
        public const string xstKFMsgDomain = "http://kfmsg.chatvendor.example/";
        /// <summary>
        /// Base address for the NM config, catalogue and item-list requests; it is read once
        /// through GetText when the type is initialised, and every unsigned request formats its URL
        /// with it.
        /// </summary>
        private static string xstAuthDomain = GetText(41150);
        public static int XstRevisitInterval = 30;
        public static bool IsAllowAwakeOperatorCloseChat = true;
        public static string baiduAutoMsgName = GetText(41212);
        /// <summary>
        /// Written as a boolean into the JSON parameter of both NM data requests under key 36418,
        /// so changing it changes the flag sent with every catalogue and item-list call.
        /// </summary>
        private static bool isTestNMAMInterface = false;
        #endregion


        #region 自媒体公共方法

        /// <summary>
        /// 读取资源文本
        /// </summary>
        /// <param name="id">资源编号</param>
        /// <returns></returns>
        private static string GetText(int id)
        {
            // Fetches a resource text by numeric id and casts it to string. All post keys, JSON
            // keys, URL templates, compared codes and messages in this class come from here, and
            // several ids are shared: 2790 is the code both NM parsers require before they read
            // data, and 5390, 10160 and 10096 serve both as data type values and as error codes.
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        /// <summary>
        /// 发送标记消息
        /// </summary>
        /// <param name="siteid">账号</param>
        /// <param name="visitorid">客户ID</param>
        /// <param name="sessionid">回话ID</param>
        /// <param name="loginname">操作员登录名</param>
        /// <param name="markid">标记ID</param>
        /// <param name="markname">标记内容，多个时以逗号分隔</param>
        /// <param name="markkind">标记类型：0=禁言，1=认定面诊，2=认定重点,3认定三诊</param>
        /// <param name="state">状态ID</param>
        /// <param name="chatkind">回话分类ID</param>
        /// <returns>SUCCESS=成功;EMPTY:=缺失参数;ERROR:错误信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string SendMarkMessage(object siteid, object visitorid, object sessionid, object loginname, object markid, object markname, int markkind, object state, object chatkind)
        {
            // Builds the mark name list, posts it with a signed URL and returns the prefix text
            // 2764 plus the URL-encoded reply on success. It returns 35146 when site or visitor id
            // is empty, 35296 after two failed attempts and 35308 on any exception. Each argument
            // is cast to string, so an argument that is not a string throws into the catch. The
            // one-argument overload further down is the caller that parses JSON into these values.
            try
            {
                if (string.IsNullOrEmpty((string)siteid) || string.IsNullOrEmpty((string)visitorid))
                {
                    return GetText(35146);
                }
                string jsonStr = string.Empty; //序列化ID对应的名称
                List<string> markNames = new List<string>();
                // Kind 2 turns markid, a '|'-separated list of chat category ids, into display
                // names. Every other kind sends markname as the single entry.
                if (markkind == 2)
                {
                    //认定重点

                    try
                    {
                        // The lookup has its own try. Any failure is swallowed, and the request
                        // still goes out with the names collected before the failure.
                        HistoryRecordInitData initData = PublicData.Instance.HistoryInitData;
                        // Names are looked up only when markid is set and the cached category list
                        // has entries. Otherwise markNames stays empty and serialises as an empty
                        // JSON array.
                        if (!string.IsNullOrEmpty((string)markid) && initData.chatCategoryList != null && initData.chatCategoryList.Count > 0)
                        {
                            // RemoveEmptyEntries drops blanks, so "3|7||" gives the two ids 3 and
                            // 7. An id whose lookup returns empty text is left out rather than
                            // sent as a blank name.
                            string[] ids = ((string)markid).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < ids.Length; i++)
                            {
                                string chatKindName = PublicClass.FindChatKind(CheckData.Check_Int(ids[i]));
                                if (!string.IsNullOrEmpty(chatKindName))
                                {
                                    markNames.Add(chatKindName);
                                }
                            }
                        }
                    }
                    catch { }
                }
                else if (markkind == 1)
                {
                    markNames.Add(CheckData.Check_String(markname));
                }
                else
                {
                    markNames.Add(CheckData.Check_String(markname));
                }

                // The names become a JSON array. It is URL-encoded both as the posted value and
                // inside the signed text, so those two uses must stay encoded the same way.
                jsonStr = JsonConvert.SerializeObject(markNames);


                // result records that one attempt has already failed. The first network error sets
                // it and loops again, and the second error breaks out, so there are exactly two
                // tries.
                bool result = false;
                // Each attempt builds a new request and recomputes the ticks and the signature, so
                // a retry is signed with a fresh timestamp.
                while (true)
                {
                    wwHttp http = new wwHttp();
                    http.KeepAlive = true;
                    http.PostMode = 2;
                    // The first key is posted with an empty value. The rest carry the call's
                    // identifiers, which are also the values the signed text covers.
                    http.AddPostKey(GetText(35158), "");
                    http.AddPostKey(GetText(608), (string)siteid);
                    http.AddPostKey(GetText(35172), (string)loginname);
                    http.AddPostKey(GetText(6804), (string)visitorid);
                    http.AddPostKey(GetText(6814), (string)sessionid);
                    http.AddPostKey(GetText(33710), (string)markid);
                    http.AddPostKey(GetText(33726), HttpUtility.UrlEncode(jsonStr));
                    http.AddPostKey(GetText(33746), CheckData.Check_String(markkind));
                    http.AddPostKey(GetText(33766), (string)state);
                    http.AddPostKey(GetText(6860), (string)chatkind);
                    http.AddPostKey(GetText(35186), PublicClass.GetApplicationVersionNum());
                    // The URL carries these ticks unchanged, while the signed text starts with
                    // ticks + 10, so the two uses must be changed together.
                    long ticks = DateTime.Now.Ticks;
                    // U+0015 follows every signed field, the last one included. The signature
                    // depends on both this character and the field order below.
                    char sp = '\x0015';
                    StringBuilder signStr = new StringBuilder();
                    signStr.Append(ticks + 10L).Append(sp)
                        .Append((string)siteid).Append(sp)
                        .Append((string)loginname).Append(sp)
                        .Append((string)visitorid).Append(sp)
                        .Append((string)sessionid).Append(sp)
                        .Append((string)markid).Append(sp)
                        .Append(markkind).Append(sp)
                        .Append((string)state).Append(sp)
                        .Append((string)chatkind).Append(sp)
                        .Append(HttpUtility.UrlEncode(jsonStr)).Append(sp)
                        .Append(PublicClass.GetApplicationVersionNum()).Append(sp);

                    // The template from id 35208 takes the base text from id 35750, the raw ticks
                    // and the lowercase hex signature. GetSign returns empty text on failure, and
                    // that still gives a URL that is sent.
                    string url = string.Format(GetText(35208), GetText(35750), ticks, GetSign(signStr.ToString()).ToLower());
                    string resultContent = http.GetUrl(url);
                    // http.Error alone decides success: any reply body, even an error page, is
                    // returned under the success prefix.
                    if (!http.Error)
                    {
                        // The reply is URL-encoded after the prefix so it travels as one text. The
                        // one-argument caller drops this result.
                        return GetText(2764) + HttpUtility.UrlEncode(resultContent);
                    }
                    if (result)
                    {
                        break;
                    }
                    result = true;
                }
                // Reached only after the second network error.
                return GetText(35296);
            }
            catch (Exception ex)
            {
                // Exceptions, including invalid casts of the arguments, are logged under text
                // 33780 and reported as 35308.
                Logger.debug(GetText(33780), ex);

                return GetText(35308);

            }


        }

        /// <summary>
        /// 发送客服播报消息文本
        /// </summary>
        /// <param name="xst">来自哪个系统: 1=百度，2=搜狗</param>
        /// <param name="state"></param>
        /// <param name="kfname"></param>
        /// <param name="msgkind">客服播报消息类型:1=回访消息，2=飞系统消息</param>
        /// <returns>SUCCESS=成功;EMPTY:=缺失参数;ERROR:错误信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string SendKfAwakeMsg(object baiduuid, object content, object siteid, object oname, object visitorid, object sessionid, object xst, object state, object kfname, object msgkind)
        {
            // Cleans the message text, checks the ids and posts the awake message with a signed
            // URL, retrying once after a network error. The result is prefix 2764 plus the
            // URL-encoded reply, 35818 when the cleaned content is empty, 35844 when site, visitor
            // or session id is missing, 36004 after two failures and 36064 on an exception.
            // Revisit is the caller shown, and it passes a fixed message kind.
            string result = string.Empty;
            try
            {
                //清除login上传来的不支持备注解析
                var fixedContent = (string)content;
                // Cleaning runs before the empty check, so content made only of removed markup is
                // rejected in the same way as empty input.
                fixedContent = CleanMsgWithoutNoteAndStyleAndAcript(fixedContent);

                if (string.IsNullOrEmpty(fixedContent))
                {
                    result = GetText(35818);
                }
                else if (string.IsNullOrEmpty((string)siteid) || string.IsNullOrEmpty((string)visitorid) || string.IsNullOrEmpty((string)sessionid))
                {
                    // Site, visitor and session id are all required here, while the mark message
                    // needs only the first two.
                    result = GetText(35844);
                }
                else
                {
                    // retried allows two attempts at most, and each attempt builds a new request
                    // with new ticks.
                    bool retried = false;
                    while (true)
                    {
                        wwHttp http = new wwHttp();
                        http.KeepAlive = true;
                        http.PostMode = 2;
                        http.AddPostKey(GetText(35158), "");
                        http.AddPostKey(GetText(608), (string)siteid);
                        http.AddPostKey(GetText(35172), (string)oname);
                        http.AddPostKey(GetText(6804), (string)visitorid);
                        http.AddPostKey(GetText(6814), (string)sessionid);
                        http.AddPostKey(GetText(35866), (string)baiduuid);
                        http.AddPostKey(GetText(35886), (string)kfname);
                        http.AddPostKey(GetText(35902), (string)msgkind);
                        // The content is URL-encoded once for the post and again, in the same
                        // form, inside the signed text.
                        http.AddPostKey(GetText(35590), HttpUtility.UrlEncode(fixedContent));
                        http.AddPostKey(GetText(35186), PublicClass.GetApplicationVersionNum());
                        long ticks = DateTime.Now.Ticks;
                        char sp = '\x0015';
                        StringBuilder signStr = new StringBuilder();
                        // The posted site id and operator name come from the siteid and oname
                        // arguments. The signed text instead takes site id and login name from
                        // PublicData, so the signature follows the session values.
                        signStr.Append(ticks + 10L).Append(sp)
                            .Append(PublicData.Instance.HistoryInitData.websiteid).Append(sp)
                            .Append(PublicData.Instance.HistoryInitData.loginname).Append(sp)
                            .Append((string)visitorid).Append(sp)
                            .Append((string)sessionid).Append(sp)
                            .Append((string)baiduuid).Append(sp)
                            .Append((string)kfname).Append(sp)
                            .Append((string)msgkind).Append(sp)
                            .Append(HttpUtility.UrlEncode(fixedContent)).Append(sp)
                            .Append(PublicClass.GetApplicationVersionNum()).Append(sp);

                        // Same URL form as the mark message: template 35920, base text 35750, raw
                        // ticks and lowercase signature.
                        string url = string.Format(GetText(35920), GetText(35750), ticks, GetSign(signStr.ToString()).ToLower());
                        string resultContent = http.GetUrl(url);
                        if (!http.Error)
                        {
                            result = GetText(2764) + HttpUtility.UrlEncode(resultContent);
                            break;
                        }
                        // The second network error stops the loop with message 36004.
                        if (retried)
                        {
                            result = GetText(36004);
                            break;
                        }
                        retried = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug(GetText(36024), ex);
                result = GetText(36064);
            }
            return result;
        }

        /// <summary>
        /// 获取百度导流的配置
        /// </summary>
        /// <param name="paramData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string BaiduNMCommonConfigData(object paramData)
        {
            // Posts the caller's JSON text unchanged under key 36092, together with the session's
            // site id, login name and version, to the URL from template 36114 on xstAuthDomain,
            // and returns the raw reply. No signature is added. Empty input, two failed attempts
            // or an exception all give empty text, which BaiduNMCommonConfig reports as status 3
            // or handles before calling.
            string result = string.Empty;
            try
            {
                if (string.IsNullOrEmpty((string)paramData))
                {
                    result = string.Empty;
                }
                else
                {
                    // retryGet gives two attempts. A successful attempt keeps the reply body even
                    // if it is empty.
                    bool retryGet = false;
                    while (true)
                    {
                        wwHttp http = new wwHttp();
                        http.KeepAlive = true;
                        http.PostMode = 2;
                        http.AddPostKey(GetText(35158), "");
                        http.AddPostKey(GetText(608), PublicData.Instance.HistoryInitData.websiteid);
                        http.AddPostKey(GetText(35172), PublicData.Instance.HistoryInitData.loginname);
                        http.AddPostKey(GetText(35186), PublicClass.GetApplicationVersionNum());
                        http.AddPostKey(GetText(36092), (string)paramData);
                        string url = string.Format(GetText(36114), xstAuthDomain);
                        result = http.GetUrl(url);
                        if (!http.Error)
                        {
                            break;
                        }
                        if (retryGet)
                        {
                            // A failed second attempt clears the body, so error text from the
                            // transport is never returned.
                            result = string.Empty;
                            break;
                        }
                        retryGet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under text 36188 and the caller only sees empty text.
                result = string.Empty;
                Logger.debug(GetText(36188), ex);
            }
            return result;
        }

        /// <summary>
        /// Fetches one catalogue type page by page and fills the list that matches datatype,
        /// leaving the other two lists empty. The three ref lists and errMsg are replaced first, so
        /// callers always receive new lists. Each page's parameter holds the query type, data type,
        /// auth key, page number, an optional item type and the test flag. The reply nests a code,
        /// an info text parsed again, a status inside it and a data text parsed a third time.
        /// Returns true once a page's list of the requested type has been read; otherwise errMsg
        /// gives the reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool GetBaiduNMData(object queryType, object datatype, object authkey, object itemTypeID, ref List<BaiduNM_ProductData> listProduct, ref List<BaiduNM_CouponData> listCoupon, ref List<BaiduNM_DiaryBookData> listDiaryBook, ref string errMsg)
        {
            bool result = false;
            try
            {
                listProduct = new List<BaiduNM_ProductData>();
                listCoupon = new List<BaiduNM_CouponData>();
                listDiaryBook = new List<BaiduNM_DiaryBookData>();
                // These id lists exist only for duplicate checks and span every page of the one
                // call.
                List<string> listCacheProductData = new List<string>();
                List<string> listCacheCouponData = new List<string>();
                List<string> listCacheDiaryBookData = new List<string>();
                errMsg = string.Empty;
                // An empty or unknown queryType falls back to the value of id 5390 instead of
                // failing. datatype gets no fallback and must match id 5390, 10160 or 10096.
                if (string.IsNullOrEmpty((string)queryType) || (string)queryType != GetText(5390) && (string)queryType != GetText(10160)) queryType = GetText(5390);
                if (string.IsNullOrEmpty((string)datatype) || (string)datatype != GetText(5390) && (string)datatype != GetText(10160) && (string)datatype != GetText(10096))
                {
                    // An invalid datatype or empty auth key skips the request entirely; result
                    // stays false with this message.
                    errMsg = GetText(36246);
                }
                else if (string.IsNullOrEmpty((string)authkey))
                {
                    errMsg = GetText(36280);
                }
                else
                {
                    // pageIndex starts at 1 and grows only through the continue statements further
                    // down. Every other path reaches the break at the end of the loop body.
                    int pageIndex = 1;
                    while (true)
                    {
                        // The retry flag is reset for each page, so every page gets its own two
                        // attempts.
                        bool retryGet = false;
                        JObject paramData = new JObject();
                        paramData.Add(GetText(36318), (string)queryType);
                        paramData.Add(GetText(36340), (string)datatype);
                        paramData.Add(GetText(36360), (string)authkey);
                        paramData.Add(GetText(36378), pageIndex);
                        // The item type id is sent for every data type except the one matching id
                        // 10160.
                        if ((string)datatype != GetText(10160)) paramData.Add(GetText(36394), (string)itemTypeID);
                        paramData.Add(GetText(36418), isTestNMAMInterface);
                        // The parameter is compact JSON with no converters, posted as text under
                        // key 36092.
                        string paramDataJson = paramData.ToString(Formatting.None, new JsonConverter[0]);
                        string resultContent = string.Empty;
                        while (true)
                        {
                            wwHttp http = new wwHttp();
                            http.KeepAlive = true;
                            http.PostMode = 2;
                            http.AddPostKey(GetText(35158), "");
                            http.AddPostKey(GetText(608), PublicData.Instance.HistoryInitData.websiteid);
                            http.AddPostKey(GetText(35172), PublicData.Instance.HistoryInitData.loginname);
                            http.AddPostKey(GetText(35186), PublicClass.GetApplicationVersionNum());
                            http.AddPostKey(GetText(36092), paramDataJson);
                            string url = string.Format(GetText(36452), xstAuthDomain);
                            resultContent = http.GetUrl(url);
                            if (!http.Error)
                            {
                                break;
                            }
                            if (retryGet)
                            {
                                resultContent = string.Empty;
                                break;
                            }
                            retryGet = true;
                        }

                        // After two failed attempts resultContent is empty, and the page goes
                        // straight to the break. Paging stops, and the lists and result from
                        // earlier pages are kept.
                        if (!string.IsNullOrEmpty(resultContent))
                        {
                            // JObject.Parse throws on text that is not a JSON object. That sends
                            // control to the outer catch, which sets errMsg to 37652.
                            JObject resultJson = JObject.Parse(resultContent);
                            if (resultJson != null && resultJson.ContainsKey(GetText(36524)))
                            {
                                string resultCode = CheckData.Check_String(resultJson[GetText(36524)]);
                                // Only the code equal to text 2790 leads to data. Each other known
                                // code maps to its own message further down.
                                if (resultCode == GetText(2790))
                                {
                                    //获取数据
                                    if (resultJson.ContainsKey(GetText(2896)))
                                    {
                                        // The info and data values are read as text and parsed
                                        // again, so the reply holds JSON documents nested inside
                                        // strings.
                                        string info = CheckData.Check_String(resultJson[GetText(2896)]);
                                        if (!string.IsNullOrEmpty(info))
                                        {
                                            JObject infoJson = JObject.Parse(info);
                                            //data模块
                                            if (infoJson != null && infoJson.ContainsKey(GetText(36542)) && CheckData.Check_String(infoJson[GetText(36542)]) == GetText(2790))
                                            {
                                                string data = CheckData.Check_String(infoJson[GetText(36554)]);
                                                if (!string.IsNullOrEmpty(data))
                                                {
                                                    JObject dataJson = JObject.Parse(data);
                                                    if (dataJson != null)
                                                    {
                                                        // A missing paging field stays 0. For example, a
                                                        // missing page size makes currentPage * pageSize
                                                        // zero, which asks for the next page whenever the
                                                        // total is positive and stops when the total is 0.
                                                        int currentPage = 0;
                                                        int pageSize = 0;
                                                        int totalCount = 0;
                                                        if (dataJson.ContainsKey(GetText(36566)))
                                                        {
                                                            currentPage = CheckData.Check_Int(dataJson[GetText(36566)]);
                                                        }
                                                        if (dataJson.ContainsKey(GetText(36582)))
                                                        {
                                                            pageSize = CheckData.Check_Int(dataJson[GetText(36582)]);
                                                        }
                                                        if (dataJson.ContainsKey(GetText(36602)))
                                                        {
                                                            totalCount = CheckData.Check_Int(dataJson[GetText(36602)]);
                                                        }

                                                        // Each data type reads its own list key (36616,
                                                        // 36754 or 37186) from the same data object, and
                                                        // each applies the paging test on its own.
                                                        if ((string)datatype == GetText(5390))
                                                        {
                                                            //产品
                                                            if (dataJson.ContainsKey(GetText(36616)))
                                                            {
                                                                string cfg = CheckData.Check_String(dataJson[GetText(36616)]);
                                                                if (!string.IsNullOrEmpty(cfg))
                                                                {
                                                                    JArray jarrCfg = JArray.Parse(cfg);
                                                                    if (jarrCfg != null && jarrCfg.Count > 0)
                                                                    {
                                                                        // foreach casts each element to JObject. An element
                                                                        // that is not an object throws into the outer catch,
                                                                        // and the items added before it stay in the list.
                                                                        foreach (JObject ji in jarrCfg)
                                                                        {
                                                                            BaiduNM_ProductData item = new BaiduNM_ProductData();
                                                                            item.goodsId = CheckData.Check_String(ji[GetText(36646)]);
                                                                            item.goodsName = CheckData.Check_String(ji[GetText(36664)]);
                                                                            item.goodsCover = CheckData.Check_String(ji[GetText(36686)]);
                                                                            // This is integer division: a price of 12999 becomes
                                                                            // 129, and the remainder is dropped.
                                                                            item.goodsPrice = CheckData.Check_Int(ji[GetText(36710)]) / 100;
                                                                            item.goodsUrl = CheckData.Check_String(ji[GetText(36734)]);
                                                                            // The id cache spans all pages, so an item repeated
                                                                            // on a later page is kept once, and the first copy
                                                                            // wins.
                                                                            if (!listCacheProductData.Contains(item.goodsId))
                                                                            {
                                                                                listCacheProductData.Add(item.goodsId);
                                                                                listProduct.Add(item);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // Set whenever the product key exists, even when its
                                                                // text is empty or the array has no items, so an
                                                                // empty product catalogue still counts as success.
                                                                result = true;
                                                            }
                                                            // Worked case: page 1 of size 20 with 45 in total
                                                            // gives 20 < 45, so page 2 is fetched. Page 2 gives
                                                            // 40 < 45, so page 3 is fetched. Page 3 gives 60,
                                                            // which stops.
                                                            if (currentPage * pageSize < totalCount)
                                                            {
                                                                pageIndex++;
                                                                continue;
                                                            }
                                                        }
                                                        else if ((string)datatype == GetText(10160))
                                                        {
                                                            //优惠券
                                                            if (dataJson.ContainsKey(GetText(36754)))
                                                            {
                                                                string cfg = CheckData.Check_String(dataJson[GetText(36754)]);
                                                                if (!string.IsNullOrEmpty(cfg))
                                                                {
                                                                    JArray jarrCfg = JArray.Parse(cfg);
                                                                    if (jarrCfg != null && jarrCfg.Count > 0)
                                                                    {
                                                                        foreach (JObject ji in jarrCfg)
                                                                        {
                                                                            BaiduNM_CouponData item = new BaiduNM_CouponData();
                                                                            item.hospitalName = CheckData.Check_String(ji[GetText(36778)]);
                                                                            item.couponId = CheckData.Check_String(ji[GetText(36806)]);
                                                                            item.couponName = CheckData.Check_String(ji[GetText(36826)]);
                                                                            item.preferentialAmount = CheckData.Check_Int(ji[GetText(36850)]);
                                                                            item.threshold = CheckData.Check_Int(ji[GetText(36890)]);
                                                                            // The coupon's item sub-list is another JSON text
                                                                            // parsed on its own. itemList and itemNames are set
                                                                            // only when that array has entries.
                                                                            string itemListStr = CheckData.Check_String(ji[GetText(36912)]);
                                                                            if (!string.IsNullOrEmpty(itemListStr))
                                                                            {
                                                                                JArray jarrItemList = JArray.Parse(itemListStr);
                                                                                if (jarrItemList != null && jarrItemList.Count > 0)
                                                                                {
                                                                                    item.itemList = new List<BaiduNM_CouponItemData>();
                                                                                    StringBuilder itemNameStr = new StringBuilder();
                                                                                    foreach (JObject jitem in jarrItemList)
                                                                                    {
                                                                                        BaiduNM_CouponItemData itemdata = new BaiduNM_CouponItemData();
                                                                                        itemdata.itemId = CheckData.Check_String(jitem[GetText(36932)]);
                                                                                        itemdata.itemName = CheckData.Check_String(jitem[GetText(36948)]);
                                                                                        item.itemList.Add(itemdata);
                                                                                        if (!string.IsNullOrEmpty(itemdata.itemName))
                                                                                        {
                                                                                            // Each non-empty name goes through the format text
                                                                                            // 36968. TrimEnd then strips any trailing commas
                                                                                            // from the joined string, and names that are empty
                                                                                            // are skipped in the text but still kept in
                                                                                            // itemList.
                                                                                            itemNameStr.AppendFormat(GetText(36968), itemdata.itemName);
                                                                                        }
                                                                                    }
                                                                                    item.itemNames = itemNameStr.ToString().TrimEnd(new char[] { ',' });
                                                                                }
                                                                            }
                                                                            // Begin and end times are stored twice: as the raw
                                                                            // long, and as text formatted with pattern 16652
                                                                            // after converting from Unix time.
                                                                            item.beginDate = CheckData.Check_Long(ji[GetText(36980)]);
                                                                            item.beginDateTime = CheckData.DateTime_ToString(CheckData.UnixTicksToWindowTime(item.beginDate, false), GetText(16652));
                                                                            item.endDate = CheckData.Check_Long(ji[GetText(37002)]);
                                                                            item.endDateTime = CheckData.DateTime_ToString(CheckData.UnixTicksToWindowTime(item.endDate, false), GetText(16652));
                                                                            item.receivedNum = CheckData.Check_Int(ji[GetText(37020)]);
                                                                            item.restNum = CheckData.Check_Int(ji[GetText(37046)]);
                                                                            item.couponUrl = CheckData.Check_String(ji[GetText(37064)]);
                                                                            item.receiveWay = CheckData.Check_Int(ji[GetText(37086)]);
                                                                            // Receive way 1 and 2 get their own instruction
                                                                            // texts. Any other value uses text 37134, which is
                                                                            // also the fallback for an unknown coupon status.
                                                                            if (item.receiveWay == 1)
                                                                            {
                                                                                item.receiveWayInstruction = GetText(37110);
                                                                            }
                                                                            else if (item.receiveWay == 2)
                                                                            {
                                                                                item.receiveWayInstruction = GetText(37122);
                                                                            }
                                                                            else
                                                                            {
                                                                                item.receiveWayInstruction = GetText(37134);
                                                                            }
                                                                            // Status 1 and 2 have their own texts, and every
                                                                            // other status uses 37134.
                                                                            item.couponStatus = CheckData.Check_Int(ji[GetText(37142)]);
                                                                            if (item.couponStatus == 1)
                                                                            {
                                                                                item.couponStatusInstruction = GetText(37170);
                                                                            }
                                                                            else if (item.couponStatus == 2)
                                                                            {
                                                                                item.couponStatusInstruction = GetText(37178);
                                                                            }
                                                                            else
                                                                            {
                                                                                item.couponStatusInstruction = GetText(37134);
                                                                            }
                                                                            // Coupons are deduplicated by couponId across pages.
                                                                            // An empty id is stored once, like any other id.
                                                                            if (!listCacheCouponData.Contains(item.couponId))
                                                                            {
                                                                                listCacheCouponData.Add(item.couponId);
                                                                                listCoupon.Add(item);
                                                                            }
                                                                        }
                                                                    }
                                                                    // Unlike products, coupons set result only when the
                                                                    // list text is non-empty.
                                                                    result = true;
                                                                }
                                                            }
                                                            if (currentPage * pageSize < totalCount)
                                                            {
                                                                pageIndex++;
                                                                continue;
                                                            }
                                                        }
                                                        else if ((string)datatype == GetText(10096))
                                                        {
                                                            //笔记
                                                            if (dataJson.ContainsKey(GetText(37186)))
                                                            {
                                                                string cfg = CheckData.Check_String(dataJson[GetText(37186)]);
                                                                if (!string.IsNullOrEmpty(cfg))
                                                                {
                                                                    JArray jarrCfg = JArray.Parse(cfg);
                                                                    if (jarrCfg != null && jarrCfg.Count > 0)
                                                                    {
                                                                        foreach (JObject ji in jarrCfg)
                                                                        {
                                                                            // Diary books read two optional sub-arrays, the
                                                                            // diaries and the items. Each sub-array is filled
                                                                            // only when it has entries.
                                                                            BaiduNM_DiaryBookData item = new BaiduNM_DiaryBookData();
                                                                            item.diaryBookId = CheckData.Check_String(ji[GetText(37210)]);
                                                                            item.imgBefore = CheckData.Check_String(ji[GetText(37236)]);
                                                                            item.diaryBookUrl = CheckData.Check_String(ji[GetText(37258)]);
                                                                            string diaryDataListStr = CheckData.Check_String(ji[GetText(37286)]);
                                                                            if (!string.IsNullOrEmpty(diaryDataListStr))
                                                                            {
                                                                                JArray jarrDiaryDataList = JArray.Parse(diaryDataListStr);
                                                                                if (jarrDiaryDataList != null && jarrDiaryDataList.Count > 0)
                                                                                {
                                                                                    item.diaryList = new List<BaiduNM_DiaryData>();
                                                                                    foreach (JObject jitem in jarrDiaryDataList)
                                                                                    {
                                                                                        BaiduNM_DiaryData itemdata = new BaiduNM_DiaryData();
                                                                                        itemdata.diaryId = CheckData.Check_String(jitem[GetText(37308)]);
                                                                                        itemdata.discription = CheckData.Check_String(jitem[GetText(37326)]);
                                                                                        itemdata.img = CheckData.Check_String(jitem[GetText(37352)]);
                                                                                        itemdata.diaryUrl = CheckData.Check_String(jitem[GetText(37362)]);
                                                                                        item.diaryList.Add(itemdata);
                                                                                    }
                                                                                    // diaryCount is set only when the diary sub-array
                                                                                    // has entries.
                                                                                    item.diaryCount = item.diaryList.Count;
                                                                                }
                                                                            }
                                                                            string itemListStr = CheckData.Check_String(ji[GetText(37382)]);
                                                                            if (!string.IsNullOrEmpty(itemListStr))
                                                                            {
                                                                                JArray jarrItemList = JArray.Parse(itemListStr);
                                                                                if (jarrItemList != null && jarrItemList.Count > 0)
                                                                                {
                                                                                    item.items = new List<BaiduNM_DiaryItemData>();
                                                                                    StringBuilder itemNameStr = new StringBuilder();
                                                                                    foreach (JObject jitem in jarrItemList)
                                                                                    {
                                                                                        BaiduNM_DiaryItemData itemdata = new BaiduNM_DiaryItemData();
                                                                                        // Item ids and names use the same keys (36932,
                                                                                        // 36948) as the coupon items and the item-list
                                                                                        // fetch.
                                                                                        itemdata.itemId = CheckData.Check_String(jitem[GetText(36932)]);
                                                                                        itemdata.itemName = CheckData.Check_String(jitem[GetText(36948)]);
                                                                                        item.items.Add(itemdata);
                                                                                        if (!string.IsNullOrEmpty(itemdata.itemName))
                                                                                        {
                                                                                            itemNameStr.AppendFormat(GetText(36968), itemdata.itemName);
                                                                                        }
                                                                                    }
                                                                                    item.itemNames = itemNameStr.ToString().TrimEnd(new char[] { ',' });
                                                                                }
                                                                            }
                                                                            // Diary books are deduplicated by diaryBookId across
                                                                            // pages, and result again needs a non-empty list
                                                                            // text.
                                                                            if (!listCacheDiaryBookData.Contains(item.diaryBookId))
                                                                            {
                                                                                listCacheDiaryBookData.Add(item.diaryBookId);
                                                                                listDiaryBook.Add(item);
                                                                            }
                                                                        }
                                                                    }
                                                                    result = true;
                                                                }
                                                            }
                                                            if (currentPage * pageSize < totalCount)
                                                            {
                                                                pageIndex++;
                                                                continue;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The success code arrived without an info key.
                                        errMsg = GetText(37396);
                                    }
                                }
                                else if (resultCode == GetText(5390))
                                {
                                    // Codes equal to ids 5390, 10160, 10096, 9984, 9888 and 9794
                                    // each select their own message, and any other code gets the
                                    // generic text 37632.
                                    errMsg = GetText(37426);
                                }
                                else if (resultCode == GetText(10160))
                                {
                                    errMsg = GetText(37460);
                                }
                                else if (resultCode == GetText(10096))
                                {
                                    errMsg = GetText(37488);
                                }
                                else if (resultCode == GetText(9984))
                                {
                                    errMsg = GetText(37518);
                                }
                                else if (resultCode == GetText(9888))
                                {
                                    errMsg = GetText(37550);
                                }
                                else if (resultCode == GetText(9794))
                                {
                                    errMsg = GetText(37590);
                                }
                                else
                                {
                                    errMsg = GetText(37632);
                                }
                            }
                        }
                        // Reached after every page that does not ask for another one, and it ends
                        // paging.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception replaces any earlier message with 37652. The lists keep what was
                // added before the failure.
                errMsg = GetText(37652);
                Logger.debug(GetText(37672), ex);
            }
            // A false result never leaves without a message: when nothing else set one, the
            // generic text 37632 is used.
            if (!result && string.IsNullOrEmpty(errMsg))
            {
                errMsg = GetText(37632);
            }
            return result;
        }

        /// <summary>
        /// Single-request variant that fetches the item type list for datatype 5390 or 10160; 10096
        /// is rejected here. It uses template 37800 and the same nested reply layout as the
        /// catalogue fetch. The parameter has no page number and no item type, and there is no
        /// paging. Items are deduplicated by itemId within the one reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool GetBaiduNMItemListTypeDataFunc(object datatype, object authkey, ref List<BaiduNM_ItemInfoData> listItemTypeInfo, ref string errMsg)
        {
            bool result = false;
            try
            {
                listItemTypeInfo = new List<BaiduNM_ItemInfoData>();
                List<string> listCacheItemTypeInfo = new List<string>(); //记录itemtypeid，用于缓存
                errMsg = string.Empty;
                // Both invalid-parameter cases produce their own message without any request being
                // sent.
                if (string.IsNullOrEmpty((string)datatype) || (string)datatype != GetText(5390) && (string)datatype != GetText(10160))
                {
                    //参数错误
                    errMsg = GetText(37712);
                }
                else if (string.IsNullOrEmpty((string)authkey))
                {
                    //参数错误
                    errMsg = GetText(37754);
                }
                else
                {
                    // Two attempts at most. After two network errors the reply is treated as
                    // empty, and errMsg falls back to 38068 at the end.
                    bool retryGet = false;
                    JObject paramData = new JObject();
                    paramData.Add(GetText(36340), (string)datatype);
                    paramData.Add(GetText(36360), (string)authkey);
                    paramData.Add(GetText(36418), isTestNMAMInterface);
                    string paramDataJson = paramData.ToString(Formatting.None, new JsonConverter[0]);
                    string resultContent = string.Empty;
                    while (true)
                    {
                        wwHttp http = new wwHttp();
                        http.KeepAlive = true;
                        http.PostMode = 2;
                        http.AddPostKey(GetText(35158), "");
                        http.AddPostKey(GetText(608), PublicData.Instance.HistoryInitData.websiteid);
                        http.AddPostKey(GetText(35172), PublicData.Instance.HistoryInitData.loginname);
                        http.AddPostKey(GetText(35186), PublicClass.GetApplicationVersionNum());
                        http.AddPostKey(GetText(36092), paramDataJson);
                        string url = string.Format(GetText(37800), xstAuthDomain);
                        resultContent = http.GetUrl(url);
                        if (!http.Error)
                        {
                            break;
                        }
                        if (retryGet)
                        {
                            resultContent = string.Empty;
                            break;
                        }
                        retryGet = true;
                    }

                    if (!string.IsNullOrEmpty(resultContent))
                    {
                        // Text that is not a JSON object throws here and is reported through the
                        // catch as 38096.
                        JObject resultJson = JObject.Parse(resultContent);
                        if (resultJson != null && resultJson.ContainsKey(GetText(36524)))
                        {
                            string resultCode = CheckData.Check_String(resultJson[GetText(36524)]);
                            if (resultCode == GetText(2790))
                            {
                                //获取数据
                                if (resultJson.ContainsKey(GetText(2896)))
                                {
                                    string info = CheckData.Check_String(resultJson[GetText(2896)]);
                                    if (!string.IsNullOrEmpty(info))
                                    {
                                        JObject infoJson = JObject.Parse(info);
                                        //data模块
                                        if (infoJson != null && infoJson.ContainsKey(GetText(36542)) && CheckData.Check_String(infoJson[GetText(36542)]) == GetText(2790))
                                        {
                                            string data = CheckData.Check_String(infoJson[GetText(36554)]);
                                            if (!string.IsNullOrEmpty(data))
                                            {
                                                JObject dataJson = JObject.Parse(data);
                                                if (dataJson != null)
                                                {
                                                    //查询分类
                                                    if ((string)datatype == GetText(5390) || (string)datatype == GetText(10160))
                                                    {
                                                        // The item list is read from the data object
                                                        // directly under key 37382, the same key the diary
                                                        // books use for their items.
                                                        if (dataJson.ContainsKey(GetText(37382)))
                                                        {
                                                            string itemListStr = CheckData.Check_String(dataJson[GetText(37382)]);
                                                            if (!string.IsNullOrEmpty(itemListStr))
                                                            {
                                                                JArray jarrItemList = JArray.Parse(itemListStr);
                                                                if (jarrItemList != null && jarrItemList.Count > 0)
                                                                {
                                                                    // As in the catalogue fetch, a non-object element
                                                                    // throws into the catch after earlier items were
                                                                    // added.
                                                                    foreach (JObject ji in jarrItemList)
                                                                    {
                                                                        BaiduNM_ItemInfoData item = new BaiduNM_ItemInfoData();
                                                                        item.itemId = CheckData.Check_String(ji[GetText(36932)]);
                                                                        item.itemName = CheckData.Check_String(ji[GetText(36948)]);
                                                                        if (!listCacheItemTypeInfo.Contains(item.itemId))
                                                                        {
                                                                            listCacheItemTypeInfo.Add(item.itemId);
                                                                            listItemTypeInfo.Add(item);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // result becomes true whenever the item list key
                                                            // exists, even when the list is empty.
                                                            result = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    errMsg = GetText(37874);
                                }
                            }
                            else if (resultCode == GetText(5390))
                            {
                                // Codes matching ids 5390, 10160, 10096 and 9984 each map to their
                                // own message. Every other code, including 9888 and 9794, gets
                                // 38068.
                                errMsg = GetText(37912);
                            }
                            else if (resultCode == GetText(10160))
                            {
                                errMsg = GetText(37954);
                            }
                            else if (resultCode == GetText(10096))
                            {
                                errMsg = GetText(37990);
                            }
                            else if (resultCode == GetText(9984))
                            {
                                errMsg = GetText(38028);
                            }
                            else
                            {
                                errMsg = GetText(38068);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = GetText(38096);
                Logger.debug(GetText(38124), ex);
            }
            // As in the catalogue fetch, a false result is always paired with a message.
            if (!result && string.IsNullOrEmpty(errMsg))
            {
                errMsg = GetText(38068);
            }
            return result;
        }

        /// <summary>
        /// 生成授权SIGN
        /// </summary>
        /// <param name="sInput"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetSign(object sInput)
        {
            // Hashes the UTF-8 bytes of the text with the algorithm CryptoConfig resolves from the
            // name in id 35494, then returns lowercase hex with the text of id 17520 removed. An
            // unknown name makes CreateFromName return null, and that case, like a non-string
            // input, ends in the catch and yields empty text. The callers still place that empty
            // text in their URLs.
            try
            {
                byte[] hashValue, buffer = Encoding.UTF8.GetBytes((string)sInput);
                hashValue = ((HashAlgorithm)CryptoConfig.CreateFromName(GetText(35494))).ComputeHash(buffer);
                // BitConverter.ToString writes two uppercase hex digits per byte, so the output
                // length is twice the hash size before the removal.
                return BitConverter.ToString(hashValue).Replace(GetText(17520), "").ToLower();
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion


        #region 处理方法

        /// <summary>
        /// 发送标记消息
        /// </summary>
        /// <param name="para"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendMarkMessage(object para)
        {
            try
            {
                // Entry point that takes a JSON string. It reads the fields, skips the call when
                // site or visitor id is empty, and passes everything to the nine-argument
                // overload, whose status text is discarded. Both overloads take object, so the
                // argument count alone picks which one runs. Parse failures and other exceptions
                // are only logged under text 33780.
                JObject jsonpara = JObject.Parse(CheckData.Check_String(para));
                string siteid = string.Empty, visitorid = string.Empty, markid = string.Empty, loginname = string.Empty, sessionid = string.Empty, state = string.Empty, markname = string.Empty, chatkind = string.Empty;
                int markkind = 0;
                if (jsonpara != null)
                {
                    siteid = CheckData.Check_String(jsonpara[GetText(608)]);
                    // The JSON keys for visitor, session and login name (33644, 33666, 33688)
                    // differ from the post keys the request uses (6804, 6814, 35172), so keep the
                    // two sets apart when editing.
                    visitorid = CheckData.Check_String(jsonpara[GetText(33644)]);
                    sessionid = CheckData.Check_String(jsonpara[GetText(33666)]);
                    loginname = CheckData.Check_String(jsonpara[GetText(33688)]);
                    markid = CheckData.Check_String(jsonpara[GetText(33710)]);
                    markname = CheckData.Check_String(jsonpara[GetText(33726)]);
                    // The mark kind is read as a number, so a missing or text value ends up as
                    // whatever Check_Int returns, which then picks the markname branch unless it
                    // is 2.
                    markkind = CheckData.Check_Int(jsonpara[GetText(33746)]);
                    state = CheckData.Check_String(jsonpara[GetText(33766)]);
                    chatkind = CheckData.Check_String(jsonpara[GetText(6860)]);
                    // This repeats the private method's own check, so an incomplete mark returns
                    // silently instead of producing message 35146.
                    if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(visitorid)) return;
                    SendMarkMessage(siteid, visitorid, sessionid, loginname, markid, markname, markkind, state, chatkind);
                }
            }
            catch (Exception ex)
            {
                Logger.debug(GetText(33780), ex);
            }
        }

        /// <summary>
        /// 回访访客
        /// </summary>
        /// <param name="item"></param>
        /// <param name="revisitcontent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Revisit(object item, object revisitcontent)
        {
            // Sends a revisit message to one visitor. The visitor ids, message-system id and name
            // come from the visitor JToken, site id and login name come from the session, the
            // message kind is fixed to text 5390, and the state is empty. The returned text is
            // URL-decoded, which turns the encoded reply back into plain text. An exception is
            // logged under 38210 and returns empty text.
            string result = string.Empty;
            try
            {
                // item must be a JToken, or the cast throws into the catch.
                JToken visitor = (JToken)item;
                string content = (string)revisitcontent;
                string siteid = PublicData.Instance.HistoryInitData.websiteid;
                string loginname = PublicData.Instance.HistoryInitData.loginname;
                string visitorid = CheckData.Check_String(visitor[GetText(6804)]);
                string sessionid = CheckData.Check_String(visitor[GetText(6814)]);
                string xst = CheckData.Check_String(visitor[GetText(7518)]);
                string baiduuid = CheckData.Check_String(visitor[GetText(7632)]);
                string state = string.Empty;
                string kfname = CheckData.Check_String(visitor[GetText(7128)]);
                string msgkind = GetText(5390);
                result = SendKfAwakeMsg(baiduuid, content, siteid, loginname, visitorid, sessionid, xst, state, kfname, msgkind);
                // The whole result is decoded, prefix included; the status messages that carry no
                // encoded reply pass through as they are.
                result = HttpUtility.UrlDecode(result);
            }
            catch (Exception ex)
            {
                Logger.debug(GetText(38210), ex);
            }
            return result;
        }

        /// <summary>
        /// Returns a status object whose numeric field (key 36542) gives the outcome: 0 is success
        /// with the server's data copied in, 1 an unexpected exception, 2 missing or unusable
        /// parameters, 3 no reply or an unreadable reply, 4 any other server code, and 5 server
        /// code 2. The two parameters under keys 38228 and 36340 are echoed back once they are
        /// read, and the original JSON text is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static JObject BaiduNMCommonConfig(object para)
        {
            // Every key is added up front, so the caller sees the same shape on every path, and
            // the data field starts as null.
            JObject result = new JObject();
            result.Add(GetText(36542), 0);
            result.Add(GetText(38228), string.Empty);
            result.Add(GetText(36340), string.Empty);
            result.Add(GetText(2804), string.Empty);
            result.Add(GetText(2896), null);
            try
            {
                string paraData = CheckData.Check_String(para);
                if (string.IsNullOrEmpty(paraData))
                {
                    result[GetText(36542)] = 2;
                    result[GetText(2804)] = GetText(38246);
                    return result;
                }

                // Malformed JSON throws here instead of returning null, so it ends up as status 1
                // in the outer catch, not status 2.
                JObject paraDataObj = JObject.Parse(paraData);
                if (paraDataObj == null)
                {
                    result[GetText(36542)] = 2;
                    result[GetText(2804)] = GetText(38246);
                    return result;
                }
                string logo = CheckData.Check_String(paraDataObj[GetText(38228)]);
                string promoCode = CheckData.Check_String(paraDataObj[GetText(36340)]);
                // Both values must be non-empty. Whatever was read is still echoed back, so the
                // caller can see which one was missing.
                if (string.IsNullOrEmpty(logo) || string.IsNullOrEmpty(promoCode))
                {
                    result[GetText(36542)] = 2;
                    result[GetText(38228)] = logo;
                    result[GetText(36340)] = promoCode;
                    result[GetText(2804)] = GetText(38246);
                    return result;
                }
                result[GetText(38228)] = logo;
                result[GetText(36340)] = promoCode;
                // The whole parameter text is forwarded, not only the two checked values.
                string getResult = BaiduNMCommonConfigData(paraData);
                if (string.IsNullOrEmpty(getResult))
                {
                    result[GetText(36542)] = 3;
                    result[GetText(2804)] = GetText(38258);
                    return result;
                }
                // The inner try separates a bad reply (status 3) from other failures (status 1).
                JObject getResultObj = new JObject();
                try
                {
                    getResultObj = JObject.Parse(getResult);
                    if (getResultObj == null || !getResultObj.ContainsKey(GetText(36524)))
                    {
                        result[GetText(36542)] = 3;
                        result[GetText(2804)] = GetText(38258);
                        return result;
                    }
                    // The code is read as a number here, while the catalogue parsers compare it as
                    // text.
                    int retCode = CheckData.Check_Int(getResultObj[GetText(36524)]);
                    if (retCode == 0)
                    {
                        result[GetText(36542)] = 0;
                        result[GetText(2804)] = GetText(2796);
                        // Only this branch fills the data field, with the reply's token under key
                        // 2896 as it is.
                        result[GetText(2896)] = getResultObj[GetText(2896)];
                    }
                    else if (retCode == 2)
                    {
                        result[GetText(36542)] = 5;
                        result[GetText(2804)] = GetText(38280);
                    }
                    else
                    {
                        result[GetText(36542)] = 4;
                        result[GetText(2804)] = GetText(38290);
                    }
                }
                catch
                {
                    result[GetText(36542)] = 3;
                    result[GetText(2804)] = GetText(38258);
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the reply parsing are reported as status 1 with message
                // 38308.
                result[GetText(36542)] = 1;
                result[GetText(2804)] = GetText(38308);
                Logger.debug(GetText(38320), ex);
            }
            return result;
        }

        /// <summary>
        /// Public entry for the catalogue fetch. It creates new lists, checks for empty arguments
        /// with message 38246, then calls the eight-argument overload with the query type fixed to
        /// 5390. Seven arguments select this overload and eight select the private one. The allowed
        /// datatype values are checked only in the private overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetBaiduNMData(object datatype, object authkey, object itemTypeID, ref List<BaiduNM_ProductData> listProduct, ref List<BaiduNM_CouponData> listCoupon, ref List<BaiduNM_DiaryBookData> listDiaryBook, ref string errMsg)
        {
            bool result = false;
            try
            {
                listProduct = new List<BaiduNM_ProductData>();
                listCoupon = new List<BaiduNM_CouponData>();
                listDiaryBook = new List<BaiduNM_DiaryBookData>();
                errMsg = string.Empty;
                if (string.IsNullOrEmpty((string)datatype) || string.IsNullOrEmpty((string)authkey))
                {
                    errMsg = GetText(38246);
                    return result;
                }
                string queryType = GetText(5390);
                result = GetBaiduNMData(queryType, datatype, authkey, itemTypeID, ref listProduct, ref listCoupon, ref listDiaryBook, ref errMsg);
            }
            catch (Exception ex)
            {
                errMsg = GetText(38308);
                Logger.debug(GetText(38362), ex);
            }
            return result;
        }

        /// <summary>
        /// Wrapper with the same empty-argument check and message as the catalogue entry. It hands
        /// off to the item-list fetch, and an exception gives message 38308.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetBaiduNMItemListTypeData(object datatype, object authkey, ref List<BaiduNM_ItemInfoData> listItemTypeInfo, ref string errMsg)
        {
            bool result = false;
            try
            {
                listItemTypeInfo = new List<BaiduNM_ItemInfoData>();
                errMsg = string.Empty;
                if (string.IsNullOrEmpty((string)datatype) || string.IsNullOrEmpty((string)authkey))
                {
                    errMsg = GetText(38246);
                    return result;
                }
                result = GetBaiduNMItemListTypeDataFunc(datatype, authkey, ref listItemTypeInfo, ref errMsg);
            }
            catch (Exception ex)
            {
                errMsg = GetText(38308);
                Logger.debug(GetText(38416), ex);
            }
            return result;
        }



        /// <summary>
        /// Returns true only when xstid is a non-empty string. Null and empty give false, and an
        /// object that is not a string throws an InvalidCastException, which the catch turns into
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXSTVisitor(object xstid)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty((string)xstid))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Masks parts of the explanation text according to the session's permissions. When both
        /// canShowArea and canViewSearchKeyWord are set, the text comes back unchanged. Otherwise
        /// the text is split on '&gt;', the first segment for each of three markers (ids 5682,
        /// 33924, 33936) that ends with the end mark is found, and that segment is replaced
        /// throughout the text by the marker followed by text 5710. canShowArea controls the area
        /// marker, and canViewSearchKeyWord controls the other two. Null input throws into the
        /// catch and comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string HideShuoMingInfoByPurview(object explain)
        {
            string result;
            try
            {
                HistoryRecordInitData initData = PublicData.Instance.HistoryInitData;
                if (initData.canShowArea && initData.canViewSearchKeyWord)
                {
                    result = (string)explain;
                }
                else
                {
                    // Splitting on '>' drops that character from every segment, so segments are
                    // matched and later replaced without it.
                    string[] arrHideSource = ((string)explain).Split(new char[] { '>' });
                    if (arrHideSource.Length == 0) result = (string)explain;
                    else
                    {
                        string areaStart = GetText(5682), pStart = GetText(33924), pStart2 = GetText(33936);
                        string areaHidetmp = string.Empty, hidetmp = string.Empty, hidetmp2 = string.Empty;
                        string endMark = GetText(5696);
                        for (int a = 0; a < arrHideSource.Length; a++)
                        {
                            string item = arrHideSource[a];
                            // The branches are tried in order, so a segment holding the area
                            // marker is never tested for the other two markers.
                            if (item.Contains(areaStart) && item.EndsWith(endMark))
                            {
                                if (string.IsNullOrEmpty(areaHidetmp))
                                {
                                    // Replace removes every occurrence of the end mark in the
                                    // segment, not only the trailing one.
                                    areaHidetmp = item.Replace(endMark, "");
                                }
                            }
                            else if (item.Contains(pStart) && item.EndsWith(endMark))
                            {
                                if (string.IsNullOrEmpty(hidetmp))
                                {
                                    hidetmp = item.Replace(endMark, "");
                                }
                            }
                            else if (item.Contains(pStart2) && item.EndsWith(endMark))
                            {
                                if (string.IsNullOrEmpty(hidetmp2))
                                {
                                    hidetmp2 = item.Replace(endMark, "");
                                }
                            }
                        }
                        string content = (string)explain;
                        if (!initData.canShowArea && !string.IsNullOrEmpty(areaHidetmp))
                        {
                            // The stored segment includes any text before the marker inside it.
                            // For a segment T + marker + value + end mark, the result keeps marker
                            // + mask text and drops T and the value. String.Replace also changes
                            // every identical occurrence in the text.
                            content = content.Replace(areaHidetmp, areaStart + GetText(5710));
                        }
                        // The two keyword markers are masked independently, so either one alone is
                        // hidden when only it was found.
                        if (!initData.canViewSearchKeyWord)
                        {
                            if (!string.IsNullOrEmpty(hidetmp))
                            {
                                content = content.Replace(hidetmp, pStart + GetText(5710));
                            }
                            if (!string.IsNullOrEmpty(hidetmp2))
                            {
                                content = content.Replace(hidetmp2, pStart2 + GetText(5710));
                            }
                        }
                        result = content;
                    }
                }
            }
            catch
            {
                result = (string)explain;
            }

            return result;
        }

        /// <summary>
        /// Removes every case-insensitive match of pattern 5716. A null input makes Regex.Replace
        /// throw, and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CleanInstructionHidePLabel(object instructionData)
        {
            try
            {
                instructionData = Regex.Replace((string)instructionData, GetText(5716), "", RegexOptions.IgnoreCase);
            }
            catch
            {
                return (string)instructionData;
            }
            return (string)instructionData;
        }

        /// <summary>
        /// 生成百度导流数据的聊天界面内容
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string MakeBaiduNMDataChatHtml(object dataType, object dataItem)
        {
            // Builds chat markup by placing item fields between fixed fragments. dataType picks
            // the type, and the item must be of that type with a non-empty id; otherwise the
            // result is empty. Products and diary books share the first three fragments (38494,
            // 38734, 38848) and differ only in the closing one. Any exception gives empty text.
            string result = string.Empty;
            try
            {
                bool isProduct = (string)dataType == GetText(5390);
                if (isProduct)
                {
                    BaiduNM_ProductData item = dataItem as BaiduNM_ProductData;
                    if (item != null && !string.IsNullOrEmpty(item.goodsId))
                    {
                        // The price is the whole-number value from the catalogue fetch, turned
                        // into text.
                        result = string.Concat(new string[] { result, GetText(38494), CheckData.Check_String(item.goodsUrl), GetText(38734), CheckData.Check_String(item.goodsCover), GetText(38848), CheckData.Check_String(item.goodsName), GetText(38976), CheckData.Check_String(item.goodsPrice), GetText(39002) });
                    }
                }
                else
                {
                    bool isCoupon = (string)dataType == GetText(10160);
                    if (isCoupon)
                    {
                        BaiduNM_CouponData item = dataItem as BaiduNM_CouponData;
                        if (item != null && !string.IsNullOrEmpty(item.couponId))
                        {
                            // The coupon's already formatted begin and end texts are formatted
                            // again with pattern 16706 before use.
                            string beginTime = CheckData.DateTime_ToString(item.beginDateTime, GetText(16706));
                            string endTime = CheckData.DateTime_ToString(item.endDateTime, GetText(16706));
                            // Amount and threshold are the integers read from the reply, written
                            // as text without any scaling.
                            result = string.Concat(new string[] { result, GetText(39056), CheckData.Check_String(item.couponUrl), GetText(39598), CheckData.Check_String(item.couponName), GetText(39688), CheckData.Check_String(item.preferentialAmount), GetText(39900), CheckData.Check_String(item.threshold), GetText(40058), beginTime, GetText(40258), endTime, GetText(40340) });
                        }
                    }
                    else
                    {
                        bool isDiary = (string)dataType == GetText(10096);
                        if (isDiary)
                        {
                            BaiduNM_DiaryBookData item = dataItem as BaiduNM_DiaryBookData;
                            if (item != null && !string.IsNullOrEmpty(item.diaryBookId))
                            {
                                // The diary card shows the joined item names in the slot where a
                                // product shows its name.
                                result = string.Concat(new string[] { result, GetText(38494), CheckData.Check_String(item.diaryBookUrl), GetText(38734), CheckData.Check_String(item.imgBefore), GetText(38848), CheckData.Check_String(item.itemNames), GetText(40418) });
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 验证百度导流消息中心链接
        /// </summary>
        /// <param name="urlData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckIsBaiduAppMsgCenterUrl(string urlData)
        {
            // Ordinal, case-sensitive substring test for text 40500. Null or empty input gives
            // false.
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(urlData))
                {
                    result = urlData.Contains(GetText(40500));
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 清除不支持的标签,从login来的消息传入
        /// </summary>
        /// <param name="itemContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CleanMsgWithoutNoteAndStyleAndAcript(object itemContent)
        {
            // Strips unsupported markup from a message. Null or empty input gives empty text, and
            // any regex failure returns the input unchanged.
            string strContent = string.Empty;
            try
            {
                if (string.IsNullOrEmpty((string)itemContent))
                {
                    return strContent;
                }
                strContent = (string)itemContent;
                // This first pattern is matched case-sensitively, and every later one ignores
                // case.
                strContent = Regex.Replace(strContent, GetText(40604), "");
                // Four patterns are first swapped for intermediate texts (40724, 40802, 40914,
                // 40996). The two removal patterns then run while those texts stand in their
                // place, and the last two lines delete the intermediate texts, so the net effect
                // of all four patterns is also removal.
                strContent = Regex.Replace(strContent, GetText(40636), GetText(40724), RegexOptions.IgnoreCase);
                strContent = Regex.Replace(strContent, GetText(40742), GetText(40802), RegexOptions.IgnoreCase);
                strContent = Regex.Replace(strContent, GetText(40822), GetText(40914), RegexOptions.IgnoreCase);
                strContent = Regex.Replace(strContent, GetText(40934), GetText(40996), RegexOptions.IgnoreCase);
                strContent = Regex.Replace(strContent, GetText(41018), "", RegexOptions.IgnoreCase);
                strContent = Regex.Replace(strContent, GetText(41082), "", RegexOptions.IgnoreCase);
                // This is a plain case-sensitive Replace, so only the exact intermediate texts go,
                // including any that were already in the input.
                strContent = strContent.Replace(GetText(40724), "").Replace(GetText(40802), "");
                strContent = strContent.Replace(GetText(40914), "").Replace(GetText(40996), "");
            }
            catch
            {
                strContent = (string)itemContent;
            }
            return strContent;
        }
        #endregion
    }
}
