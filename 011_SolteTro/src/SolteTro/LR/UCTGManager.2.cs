/*
 * Builds and sends signed POST requests to the server address in Method.ServerUrl, returning a
 * status string. Each of the three senders checks that a and b are non-empty, then fills an
 * HttpHandler with form fields drawn from its arguments and from the settings. It joins the same
 * values, led by a tick stamp, into one string with a control character after each value, and
 * passes that string through ForwardToHelper to build the request header. A request that ends in
 * an HTTP error is sent once more. After a second error the sender returns Response_Data_Error,
 * and on success it returns OK, a colon and the URL-encoded reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zoos_Http;

namespace SolteTro.LR
{
    public partial class UCTGManager
    {
        /// <summary>
        /// Sends a request whose key field is a JSON list built from h or from g, depending on the
        /// mode e.
        /// </summary>
        private static String SendSignedRequest(Object a, Object b, Object c, Object d, int e, Object g, Object h, Object i, Object k)
        {
            try
            {
                // Only modes 1 and 2 are accepted; any other e returns before a request is built.
                if (e != 1 && e != 2)
                {
                    return LVD_Status.MD5_Not_Found;
                }
                if (String.IsNullOrEmpty((string)a) || String.IsNullOrEmpty((string)b))
                {
                    return LVD_Status.MD5_Not_Found;
                }
                // curr ends up as the JSON form of arr. It is sent in the key field and is also
                // part of the signed text, URL-encoded in both places.
                String curr = String.Empty;
                List<String> arr = new List<string>();
                if (e == 2)
                {
                    try
                    {
                        String[] splits = null;
                        // The split only runs when g is non-empty and a chat-kind table can be
                        // found. Otherwise splits stays null, arr stays empty, and an empty list
                        // is serialized.
                        if (!String.IsNullOrEmpty((string)g) && GetChatKind(GetPublicData()) != null && GetChatKindTable(GetChatKind(GetPublicData())) != null)
                        {
                            // With g = "x||y", RemoveEmptyEntries yields ["x","y"]. Each entry is
                            // then looked up, and a lookup that gives null or empty text is
                            // dropped.
                            splits = (String[])SplitWithOptions(g, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        if (splits != null && splits.Length > 0)
                        {
                            foreach (String each in splits)
                            {
                                String arg = (string)LookupChatKindText(GetPublicData(), each);
                                if (arg != null && !String.IsNullOrEmpty(arg))
                                {
                                    arr.Add(arg);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if (e == 1)
                {
                    // In mode 1 the list holds just h, so key carries a one-element JSON array.
                    arr.Add((string)h);
                }
                else
                {
                    arr.Add((string)h);
                }
                curr = (string)SerializeToJson(arr);
                bool hasErr = false;
                // This loop runs at most twice. hasErr records that the first attempt failed, and
                // the second failure ends the loop.
                while (true)
                {
                    // A new handler is built on each pass, so the retry sends a freshly assembled
                    // set of fields.
                    HttpHandler request = new HttpHandler();
                    SetKeepAlive(request, true);
                    SetPostMode(request, 2);
                    SetUseGlobalWebProxy(request, PublicData.IsUseGlobalProxyValue);
                    AddPostField(request, CodeProduct, "");
                    AddPostField(request, websiteKey, GetWebsiteId(GetSettings()));
                    AddPostField(request, urlName, a);
                    AddPostField(request, mvId, b);
                    AddPostField(request, paSrc, c);
                    AddPostField(request, paToken, d);
                    AddPostField(request, paType, e.ToString());
                    AddPostField(request, id, g);
                    AddPostField(request, key, UrlEncodeText(curr));
                    AddPostField(request, provider, i);
                    AddPostField(request, mt, k);
                    AddPostField(request, spUID, GetLoginName(GetSettings()));
                    AddPostField(request, spDomain, ToLowerText(GetProductVersion()));
                    // ticks is read again on each attempt, so the retry is signed with a later
                    // time.
                    long ticks = GetCurrentTime().Ticks;
                    char muneCh = '\u0015';
                    StringBuilder allSB = new StringBuilder();
                    // The signed text starts with ticks + 10, then follows the post fields in
                    // order: website id, a, b, c, d, e, g, encoded curr, i, k, login name and
                    // lowercased version. A separator follows every value, including the last one.
                    // A value added here without its matching post field, or out of this order,
                    // would produce a different header.
                    AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendInt(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendLong(allSB, ticks + 10L), muneCh), GetWebsiteId(GetSettings())), muneCh), a), muneCh), b), muneCh), c), muneCh), d), muneCh), e), muneCh), g), muneCh), UrlEncodeText(curr)), muneCh), i), muneCh), k), muneCh), GetLoginName(GetSettings())), muneCh), ToLowerText(GetProductVersion())), muneCh);
                    // The header carries the unadjusted ticks, not ticks + 10, together with the
                    // lowercased output of ForwardToHelper for the joined text.
                    String header = (string)FormatFour("U_A_S", Method.ServerUrl, ticks, ToLowerText(ForwardToHelper(allSB.ToString())));
                    String data = (string)FetchUrl(request, header);

                    // Only the handler's error flag is checked. Whatever content data holds, it is
                    // URL-encoded after the colon.
                    if (!HasHttpError(request))
                    {
                        return LVD_Status.OK + ":" + UrlEncodeText(data);
                    }
                    if (hasErr)
                    {
                        return LVD_Status.Response_Data_Error;
                    }
                    hasErr = true;
                }
            }
            catch (Exception e_)
            {
                // An exception anywhere in the method, including in the casts of the Object
                // arguments, is logged and turned into the Except status.
                WriteLog(Err + GetExceptionDetail(e_).ToString());
                return LVD_Status.Except;
            }
        }

        /// <summary>
        /// Sends one request whose PType field is the result of InvokeOneArg applied to e,
        /// alongside a, b, c, d and provider g.
        /// </summary>
        private static String SendRequest(Object a, Object b, Object c, Object d, Object e, Object g)
        {
            String result;
            bool hasErr;
            HttpHandler request;
            long ticks;
            char muneCh;
            StringBuilder allSB;
            String header, data;


            try
            {
                // e is transformed only after a and b pass the non-empty check. The transformed
                // value is URL-encoded both as a post field and inside the signed text.
                if (string.IsNullOrEmpty((string)a) == false && string.IsNullOrEmpty((string)b) == false)
                {
                    result = (string)e;
                    result = (string)InvokeOneArg(result);
                }
                else
                {
                    return LVD_Status.MD5_Not_Found;
                }

                hasErr = false;

                // Same two-attempt loop as SendSignedRequest, except that break and a single
                // return at the end are used in place of returns inside the loop.
                while (true)
                {
                    request = new HttpHandler();
                    SetKeepAlive(request, true);
                    SetPostMode(request, 2);
                    SetUseGlobalWebProxy(request, PublicData.IsUseGlobalProxyValue);
                    AddPostField(request, CodeProduct, "");
                    AddPostField(request, websiteKey, GetWebsiteId(GetSettings()));
                    AddPostField(request, urlName, a);
                    AddPostField(request, mvId, b);
                    AddPostField(request, paSrc, c);
                    AddPostField(request, paToken, d);
                    AddPostField(request, PType, UrlEncodeText(result));
                    AddPostField(request, provider, g);
                    AddPostField(request, spUID, GetLoginName(GetSettings()));
                    AddPostField(request, spDomain, ToLowerText(GetProductVersion()));

                    ticks = GetCurrentTime().Ticks;
                    muneCh = '\u0015';
                    allSB = new StringBuilder();
                    // The signed order is ticks + 10, website id, a, b, c, d, encoded result, g,
                    // login name and version, each followed by the separator. It matches the order
                    // of the post fields above.
                    AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendLong(allSB, ticks + 10L), muneCh), GetWebsiteId(GetSettings())), muneCh), a), muneCh), b), muneCh), c), muneCh), d), muneCh), UrlEncodeText(result)), muneCh), g), muneCh), GetLoginName(GetSettings())), muneCh), ToLowerText(GetProductVersion())), muneCh);

                    // The U_FA_S format key sets this request apart from the U_A_S and U_TA_S
                    // requests, which are otherwise built the same way.
                    header = (string)FormatFour("U_FA_S", Method.ServerUrl, ticks, ToLowerText(ForwardToHelper(allSB.ToString())));
                    data = (string)FetchUrl(request, header);

                    if (!HasHttpError(request))
                    {
                        result = LVD_Status.OK + ":" + UrlEncodeText(data);
                        break;
                    }
                    if (hasErr)
                    {
                        result = LVD_Status.Response_Data_Error;
                        break;
                    }
                    hasErr = true;
                }
            }
            catch (Exception e_)
            {
                WriteLog(Err + GetExceptionDetail(e_).ToString());
                // result is overwritten here, so an exception thrown after the PType value was
                // built still returns Except.
                result = LVD_Status.Except;
            }

            return result;
        }
        /// <summary>
        /// Sends the smallest request, carrying only a, b, c, d and the website, login and version
        /// values, with the U_TA_S header format.
        /// </summary>
        private static String SendSimpleRequest(Object a, Object b, Object c, Object d)
        {
            bool hasErr;
            HttpHandler request;
            long ticks;
            char muneCh;
            StringBuilder allSB;
            String header, data, result;

            try
            {
                if (String.IsNullOrEmpty((string)a) == true || String.IsNullOrEmpty((string)b) == true)
                {
                    return LVD_Status.MD5_Not_Found;
                }

                hasErr = false;
                while (true)
                {
                    request = new HttpHandler();
                    SetKeepAlive(request, true);
                    SetPostMode(request, 2);
                    SetUseGlobalWebProxy(request, PublicData.IsUseGlobalProxyValue);
                    AddPostField(request, CodeProduct, "");
                    AddPostField(request, websiteKey, GetWebsiteId(GetSettings()));
                    AddPostField(request, urlName, a);
                    AddPostField(request, mvId, b);
                    AddPostField(request, paSrc, c);
                    AddPostField(request, paToken, d);
                    AddPostField(request, spUID, GetLoginName(GetSettings()));
                    AddPostField(request, spDomain, ToLowerText(GetProductVersion()));
                    ticks = GetCurrentTime().Ticks;
                    muneCh = '\u0015';
                    allSB = new StringBuilder();
                    // The signed text is ticks + 10, website id, a, b, c, d, login name and
                    // lowercased version, each followed by the separator, so it holds eight
                    // values.
                    AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendText(AppendChar(AppendLong(allSB, ticks + 10L), muneCh), GetWebsiteId(GetSettings())), muneCh), a), muneCh), b), muneCh), c), muneCh), d), muneCh), GetLoginName(GetSettings())), muneCh), ToLowerText(GetProductVersion())), muneCh);

                    header = (string)FormatFour("U_TA_S", Method.ServerUrl, ticks, ToLowerText(ForwardToHelper(allSB.ToString())));
                    data = (string)FetchUrl(request, header);

                    // A first HTTP error leads to one more attempt with a new handler and a new
                    // time stamp. A second error returns Response_Data_Error.
                    if (!HasHttpError(request))
                    {
                        result = LVD_Status.OK + ":" + UrlEncodeText(data);
                        break;
                    }
                    if (hasErr)
                    {
                        result = LVD_Status.Response_Data_Error;
                        break;
                    }
                    hasErr = true;
                }
                // result is always set before the loop exits, because the loop can only end
                // through one of the two breaks.
                return result;
            }
            catch (Exception e_)
            {
                WriteLog(Err + GetExceptionDetail(e_).ToString());
                return LVD_Status.Except;
            }
        }
    }
}
