using System;
using System.Collections.Generic;
using System.Text;
using Zoos_Http;

namespace SolteTro.LR
{
    /// <summary>
    /// 搜狗推广管理
    /// </summary>
    public partial class SoGouTGManage
    {
        #region 私有方法

        /// <summary>
        /// 提交数据，失败时重试一次
        /// </summary>
        private static string PostContent(object field1, object field2, object field3, object field4, object field5, object field6, object content)
        {
            // Any exception below, including a failed cast of content or a failed lookup, is
            // logged and turned into the GetText(541644) result instead of reaching the caller.
            try
            {
                string strContent = (string)ForwardOneArg((string)content);
                // Empty content returns the same GetText(279348) prefix that a successful request
                // returns at the end, but with nothing appended after it.
                if (IsNullOrEmptyText(strContent))
                    return (string)GetText(279348);

                // Only field1 and field2 are required here; field3 to field6 may be empty and are
                // posted as given.
                if (IsNullOrEmptyText(field1) || IsNullOrEmptyText(field2))
                    return (string)GetText(541366);

                // The loop makes at most two passes: the first failure sets this flag, and a
                // second failure returns.
                bool blnRetried = false;
                while (true)
                {
                    // A new handler is built on every pass, so no state from a failed attempt
                    // carries into the retry.
                    HttpHandler httpHandler = new HttpHandler();
                    SetHttpKeepAlive(httpHandler, true);
                    SetHttpPostMode(httpHandler, 2);
                    SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                    AddHttpPostKey(httpHandler, GetText(14614), "");
                    AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(16222), field1);
                    AddHttpPostKey(httpHandler, GetText(66418), field2);
                    AddHttpPostKey(httpHandler, GetText(103946), field3);
                    AddHttpPostKey(httpHandler, GetText(278444), field4);
                    AddHttpPostKey(httpHandler, GetText(278996), field5);
                    AddHttpPostKey(httpHandler, GetText(541930), field6);
                    AddHttpPostKey(httpHandler, GetText(278978), UrlEncodeText(strContent));
                    AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetMachineCode()));

                    // Ticks are read again on every pass, so a retry sends a new tick count and a
                    // new derived value in its URL.
                    long lngTicks = GetCurrentTime().Ticks;
                    char chrSeparator = '\u0015';
                    StringBuilder sb = new StringBuilder();
                    AppendChar(AppendLong(sb, lngTicks + 10L), chrSeparator);
                    // This append order matches the order of the post keys above. Reordering,
                    // adding or dropping a value on one side only makes the derived value differ
                    // from the posted fields.
                    AppendChar(AppendString(sb, GetWebsiteId(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, field1), chrSeparator);
                    AppendChar(AppendString(sb, field2), chrSeparator);
                    AppendChar(AppendString(sb, field3), chrSeparator);
                    AppendChar(AppendString(sb, field4), chrSeparator);
                    AppendChar(AppendString(sb, field5), chrSeparator);
                    AppendChar(AppendString(sb, field6), chrSeparator);
                    AppendChar(AppendString(sb, UrlEncodeText(strContent)), chrSeparator);
                    AppendChar(AppendString(sb, GetLoginName(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, ToLowerText(GetMachineCode())), chrSeparator);

                    // The URL comes from the GetText(541944) template, filled with
                    // GetText(541492), the raw ticks and the lowercased ResolveKeyText result.
                    string sRequestUrl = (string)FormatFourArgs(GetText(541944), GetText(541492), lngTicks, ToLowerText(ResolveKeyText(sb.ToString())));
                    string strhtml = (string)GetHttpUrl(httpHandler, sRequestUrl);
                    // Success only means the handler reports no HTTP error; the response body is
                    // not checked before it is URL-encoded and appended to the GetText(279348)
                    // prefix.
                    if (!GetHttpError(httpHandler))
                        return (string)ConcatText(GetText(279348), UrlEncodeText(strhtml));

                    // Both attempts failed, so the fixed GetText(541556) text is returned instead
                    // of a response.
                    if (blnRetried)
                        return (string)GetText(541556);
                    blnRetried = true;
                }
            }
            catch (Exception ex)
            {
                // The exception text is logged after the GetText(542040) prefix, and the caller
                // gets the GetText(541644) text back.
                WriteLogText(ConcatText(GetText(542040), GetExceptionText(ex).ToString()));
                return (string)GetText(541644);
            }
        }

        /// <summary>
        /// 提交数据，失败时重试一次
        /// </summary>
        private static void SendErrorReport(object field1, object field2, object field3, object field4)
        {
            // Returns nothing, so callers cannot see whether the report arrived; an exception is
            // only logged.
            try
            {
                // Without field1 or field2 the method returns silently and sends no request.
                if (IsNullOrEmptyText(field1) || IsNullOrEmptyText(field2))
                    return;

                bool blnRetried = false;
                while (true)
                {
                    HttpHandler httpHandler = new HttpHandler();
                    SetHttpKeepAlive(httpHandler, true);
                    SetHttpPostMode(httpHandler, 2);
                    SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                    AddHttpPostKey(httpHandler, GetText(14614), "");
                    AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(16222), field1);
                    AddHttpPostKey(httpHandler, GetText(66418), field2);
                    AddHttpPostKey(httpHandler, GetText(103946), field3);
                    // field4 goes under the GetText(540148) key, a key that neither of the other
                    // two helpers posts.
                    AddHttpPostKey(httpHandler, GetText(540148), field4);
                    AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetMachineCode()));

                    long lngTicks = GetCurrentTime().Ticks;
                    char chrSeparator = '\u0015';
                    StringBuilder sb = new StringBuilder();
                    // As in PostContent, the joined text starts with ticks plus 10 while the URL
                    // below carries the raw ticks.
                    AppendChar(AppendLong(sb, lngTicks + 10L), chrSeparator);
                    AppendChar(AppendString(sb, GetWebsiteId(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, field1), chrSeparator);
                    AppendChar(AppendString(sb, field2), chrSeparator);
                    AppendChar(AppendString(sb, field3), chrSeparator);
                    AppendChar(AppendString(sb, field4), chrSeparator);
                    AppendChar(AppendString(sb, GetLoginName(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, ToLowerText(GetMachineCode())), chrSeparator);

                    string sRequestUrl = (string)FormatFourArgs(GetText(542132), GetText(541492), lngTicks, ToLowerText(ResolveKeyText(sb.ToString())));
                    string strhtml = (string)GetHttpUrl(httpHandler, sRequestUrl);
                    // Unlike the other two helpers, success also needs the response to contain the
                    // GetText(541754) text. A reply without it counts as a failure and triggers
                    // the single retry.
                    if (!GetHttpError(httpHandler) && StringContains(strhtml, GetText(541754)))
                        return;

                    // After two failed attempts the method gives up without logging.
                    if (blnRetried)
                        return;
                    blnRetried = true;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions reach the log, under the GetText(542226) prefix.
                WriteLogText(ConcatText(GetText(542226), GetExceptionText(ex).ToString()));
            }
        }

        /// <summary>
        /// 提交数据，失败时重试一次
        /// </summary>
        /// <param name="mode">1 或 2</param>
        /// <param name="kindKeys">以 | 分隔的分类</param>
        private static string FetchWithRetry(object field1, object field2, object field3, object field4, int mode, object kindKeys, object singleItem, object extra1, object extra2)
        {
            try
            {
                // Any mode other than 1 or 2, a missing field1, or a missing field2 in mode 2
                // returns the GetText(541366) text before any request is made.
                if (mode != 1 && mode != 2)
                    return (string)GetText(541366);
                if (IsNullOrEmptyText(field1))
                    return (string)GetText(541366);
                if (mode == 2 && IsNullOrEmptyText(field2))
                    return (string)GetText(541366);

                List<string> lstItems = new List<string>();
                if (mode == 2)
                {
                    // Errors while resolving labels are swallowed, so the request still goes out
                    // with whatever labels were collected, possibly none.
                    try
                    {
                        // Labels are looked up only when kindKeys is non-empty and both the chat
                        // kind object and its table exist; otherwise the list stays empty.
                        if (!IsNullOrEmptyText(kindKeys)
                            && GetChatKind(GetPublicDataInstance()) != null
                            && GetChatKindTable(GetChatKind(GetPublicDataInstance())) != null)
                        {
                            // Empty entries are dropped: "a||b" splits to ["a","b"]. A key whose
                            // label comes back empty is skipped, so the list can be shorter than
                            // the key count.
                            string[] arrKeys = (string[])SplitByCharsWithOptions(kindKeys, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string strKey in arrKeys)
                            {
                                string strLabel = (string)GetChatKindLabel(GetPublicDataInstance(), strKey);
                                if (!IsNullOrEmptyText(strLabel))
                                    lstItems.Add(strLabel);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Mode 1 sends exactly one item, singleItem, which is added without any empty
                    // check.
                    lstItems.Add((string)singleItem);
                }

                // The list is serialized to JSON once, before the loop, so both attempts post the
                // same item text.
                string strItems = (string)SerializeToJson(lstItems);
                bool blnRetried = false;
                while (true)
                {
                    HttpHandler httpHandler = new HttpHandler();
                    SetHttpKeepAlive(httpHandler, true);
                    SetHttpPostMode(httpHandler, 2);
                    SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                    AddHttpPostKey(httpHandler, GetText(14614), "");
                    AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(16222), field1);
                    AddHttpPostKey(httpHandler, GetText(66418), field2);
                    AddHttpPostKey(httpHandler, GetText(103932), field3);
                    AddHttpPostKey(httpHandler, GetText(103946), field4);
                    // mode is posted as text and appended to the joined text as an int at 209;
                    // both use the same value.
                    AddHttpPostKey(httpHandler, GetText(103682), IntToText(mode));
                    // kindKeys is posted and joined as passed, while the JSON items are
                    // URL-encoded in both places.
                    AddHttpPostKey(httpHandler, GetText(103646), kindKeys);
                    AddHttpPostKey(httpHandler, GetText(103662), UrlEncodeText(strItems));
                    AddHttpPostKey(httpHandler, GetText(20290), extra1);
                    AddHttpPostKey(httpHandler, GetText(45458), extra2);
                    AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
                    AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetMachineCode()));

                    long lngTicks = GetCurrentTime().Ticks;
                    char chrSeparator = '\u0015';
                    StringBuilder sb = new StringBuilder();
                    AppendChar(AppendLong(sb, lngTicks + 10L), chrSeparator);
                    AppendChar(AppendString(sb, GetWebsiteId(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, field1), chrSeparator);
                    AppendChar(AppendString(sb, field2), chrSeparator);
                    AppendChar(AppendString(sb, field3), chrSeparator);
                    AppendChar(AppendString(sb, field4), chrSeparator);
                    AppendChar(AppendInt(sb, mode), chrSeparator);
                    AppendChar(AppendString(sb, kindKeys), chrSeparator);
                    AppendChar(AppendString(sb, UrlEncodeText(strItems)), chrSeparator);
                    AppendChar(AppendString(sb, extra1), chrSeparator);
                    AppendChar(AppendString(sb, extra2), chrSeparator);
                    AppendChar(AppendString(sb, GetLoginName(GetSettingsDefault())), chrSeparator);
                    AppendChar(AppendString(sb, ToLowerText(GetMachineCode())), chrSeparator);

                    string sRequestUrl = (string)FormatFourArgs(GetText(542316), GetText(541492), lngTicks, ToLowerText(ResolveKeyText(sb.ToString())));
                    string strhtml = (string)GetHttpUrl(httpHandler, sRequestUrl);
                    if (!GetHttpError(httpHandler))
                        return (string)ConcatText(GetText(279348), UrlEncodeText(strhtml));

                    // A second failure leaves the loop and falls through to the GetText(541556)
                    // result.
                    if (blnRetried)
                        break;
                    blnRetried = true;
                }
                return (string)GetText(541556);
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the label lookup are logged under the GetText(540752)
                // prefix and return the GetText(541644) text.
                WriteLogText(ConcatText(GetText(540752), GetExceptionText(ex).ToString()));
                return (string)GetText(541644);
            }
        }

        #endregion
    }
}
