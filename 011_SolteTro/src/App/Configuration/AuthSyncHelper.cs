using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Zoos_Http;
using SolteTro.LR;

namespace App.Configuration
{
    internal partial class AuthSyncHelper
    {
        /// <summary>
        /// Sends value1 to value5 with login name, timestamp and website id as one encoded form
        /// field to url. Returns the data field on a success status, a fixed status value on the
        /// other known status, an error marker on an unparsable reply, and the starting default
        /// otherwise or on any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExecuteRequest(object value1, object value2, object value3, object value4, object value5, object url)
        {
            string text = (string)LookupString(385736);
            HttpHandler httpHandler = new HttpHandler();
            try
            {
                JObject jObject = new JObject();
                AddJsonProperty(jObject, LookupString(369938), ToJsonValue(value1));
                AddJsonProperty(jObject, LookupString(369960), ToJsonValue(value2));
                AddJsonProperty(jObject, LookupString(299998), ToJsonValue(value3));
                AddJsonProperty(jObject, LookupString(242800), ToJsonValue(value4));
                AddJsonProperty(jObject, LookupString(242850), ToJsonValue(value5));
                AddJsonProperty(jObject, LookupString(419208), ToJsonValue(GetLoginName(GetSettings())));
                AddJsonProperty(jObject, LookupString(419232), ToJsonValue(GetLoginName(GetSettings())));
                DateTime now = GetNow();
                AddJsonProperty(jObject, LookupString(419260), ToJsonValue(now.ToString((string)LookupString(46094))));
                AddJsonProperty(jObject, LookupString(419280), ToJsonValue(GetWebsiteId(GetSettings())));
                // Two substrings are stripped from the serialized JSON before it is encoded and
                // URL-escaped, so the body sent is not the JSON text as it stands.
                string requestData = (string)UrlEncodeText(EncodeRequestData(ReplaceText(ReplaceText(jObject.ToString(), LookupString(419292), ""), LookupString(244270), "")));
                SetPostMode(httpHandler, 0);
                SetKeepAlive(httpHandler, true);
                SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                AddPostKey4(httpHandler, LookupString(27092), "");
                AddPostValue(httpHandler, LookupString(419298), JoinText(GetPostPrefix(), requestData));
                // Any network, read or decode failure throws here and ends in the catch block, so
                // the caller gets the default value rather than an exception.
                string responseText = (string)DecodeResponse(ReadResponse(SendRequest(httpHandler, url)));
                // A reply that parses to an array or a scalar gives null here and is treated the
                // same as text that is not a JObject.
                JObject jObject2 = ParseJson(responseText) as JObject;
                if (jObject2 == null)
                {
                    text = (string)LookupString(385668);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(21562)))
                {
                    text = (string)LookupString(21562);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(240118)))
                {
                    // The data field is returned as raw token text. An object or array comes back
                    // as serialized JSON, not as a plain value.
                    text = GetJsonToken(jObject2, LookupString(242094)).ToString();
                }
            }
            catch (Exception ex)
            {
                // This resets text to the default so that a failure after text was already
                // assigned cannot return that partial result.
                text = (string)LookupString(385736);
                // Each method logs with its own prefix, which keeps failures from the three
                // variants apart in the debug log.
                LogDebug(ConcatTwo(LookupString(419318), ex.ToString()));
            }
            return text;
        }

        /// <summary>
        /// Same flow as ExecuteRequest, but value4 and value5 are sent under different keys and
        /// failures get a different log prefix. Keep the shared steps in line with the other two
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExecuteRequestAlt(object value1, object value2, object value3, object value4, object value5, object url)
        {
            string text = (string)LookupString(385736);
            HttpHandler httpHandler = new HttpHandler();
            try
            {
                JObject jObject = new JObject();
                AddJsonProperty(jObject, LookupString(369938), ToJsonValue(value1));
                AddJsonProperty(jObject, LookupString(369960), ToJsonValue(value2));
                AddJsonProperty(jObject, LookupString(299998), ToJsonValue(value3));
                AddJsonProperty(jObject, LookupString(242670), ToJsonValue(value4));
                AddJsonProperty(jObject, LookupString(242724), ToJsonValue(value5));
                AddJsonProperty(jObject, LookupString(419208), ToJsonValue(GetLoginName(GetSettings())));
                AddJsonProperty(jObject, LookupString(419232), ToJsonValue(GetLoginName(GetSettings())));
                DateTime now = GetNow();
                AddJsonProperty(jObject, LookupString(419260), ToJsonValue(now.ToString((string)LookupString(46094))));
                AddJsonProperty(jObject, LookupString(419280), ToJsonValue(GetWebsiteId(GetSettings())));
                string requestData = (string)UrlEncodeText(EncodeRequestData(ReplaceText(ReplaceText(jObject.ToString(), LookupString(419292), ""), LookupString(244270), "")));
                SetPostMode(httpHandler, 0);
                SetKeepAlive(httpHandler, true);
                SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                AddPostKey4(httpHandler, LookupString(27092), "");
                AddPostValue(httpHandler, LookupString(419298), JoinText(GetPostPrefix(), requestData));
                string responseText = (string)DecodeResponse(ReadResponse(SendRequest(httpHandler, url)));
                JObject jObject2 = ParseJson(responseText) as JObject;
                if (jObject2 == null)
                {
                    text = (string)LookupString(385668);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(21562)))
                {
                    text = (string)LookupString(21562);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(240118)))
                {
                    text = GetJsonToken(jObject2, LookupString(242094)).ToString();
                }
            }
            catch (Exception ex)
            {
                text = (string)LookupString(385736);
                LogDebug(ConcatTwo(LookupString(419388), ex.ToString()));
            }
            return text;
        }

        /// <summary>
        /// Same flow with four caller values. value4 uses its own key and nothing fills a fifth
        /// slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExecuteBasicRequest(object value1, object value2, object value3, object value4, object url)
        {
            string text = (string)LookupString(385736);
            HttpHandler httpHandler = new HttpHandler();
            try
            {
                JObject jObject = new JObject();
                AddJsonProperty(jObject, LookupString(369938), ToJsonValue(value1));
                AddJsonProperty(jObject, LookupString(369960), ToJsonValue(value2));
                AddJsonProperty(jObject, LookupString(299998), ToJsonValue(value3));
                AddJsonProperty(jObject, LookupString(242878), ToJsonValue(value4));
                AddJsonProperty(jObject, LookupString(419208), ToJsonValue(GetLoginName(GetSettings())));
                AddJsonProperty(jObject, LookupString(419232), ToJsonValue(GetLoginName(GetSettings())));
                DateTime now = GetNow();
                AddJsonProperty(jObject, LookupString(419260), ToJsonValue(now.ToString((string)LookupString(46094))));
                AddJsonProperty(jObject, LookupString(419280), ToJsonValue(GetWebsiteId(GetSettings())));
                string requestData = (string)UrlEncodeText(EncodeRequestData(ReplaceText(ReplaceText(jObject.ToString(), LookupString(419292), ""), LookupString(244270), "")));
                SetPostMode(httpHandler, 0);
                SetKeepAlive(httpHandler, true);
                SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
                AddPostKey4(httpHandler, LookupString(27092), "");
                AddPostValue(httpHandler, LookupString(419298), JoinText(GetPostPrefix(), requestData));
                string responseText = (string)DecodeResponse(ReadResponse(SendRequest(httpHandler, url)));
                JObject jObject2 = ParseJson(responseText) as JObject;
                if (jObject2 == null)
                {
                    text = (string)LookupString(385668);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(21562)))
                {
                    text = (string)LookupString(21562);
                }
                else if (StringEquals(GetJsonToken(jObject2, LookupString(242570)).ToString(), LookupString(240118)))
                {
                    text = GetJsonToken(jObject2, LookupString(242094)).ToString();
                }
            }
            catch (Exception ex)
            {
                text = (string)LookupString(385736);
                LogDebug(ConcatTwo(LookupString(419458), ex.ToString()));
            }
            return text;
        }
    }
}
