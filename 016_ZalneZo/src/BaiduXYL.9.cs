/*
 * Static helpers on BaiduXYL that each take loosely typed object arguments, cast them to a
 * concrete type, and forward to a single call. The targets are the HTTP handler, Newtonsoft.Json,
 * the Chromium browser objects, WebRequest and its streams, the thread pool, the debug and
 * operation logs, and a few model setters. The NoInlining attribute keeps every helper a real call
 * that the JIT does not fold into its caller. Most arguments use direct casts, so an argument of
 * the wrong runtime type throws InvalidCastException inside the helper rather than in the target.
 * The helpers share no state, and callers chain them: for a POST, create the request, set its
 * method, content type, length, timeout and proxy, write the body to the request stream, close it,
 * then get the response and read it.
 */
using System;
using System.Text;
using Chromium;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;

namespace ZalneZo
{
    partial class BaiduXYL : JSObject
    {
        /// <summary>
        /// Returns the result of GetUrl typed as object, so the caller must cast it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HandlerGetUrl(object handler, object url) => ((HttpHandler)handler).GetUrl((string)url);

        /// <summary>
        /// Reads the handler's Error flag directly, with no call made on the handler first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HandlerHasError(object handler) => ((HttpHandler)handler).Error;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HandlerErrorMessage(object handler) => ((HttpHandler)handler).ErrorMsg;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            // A null operand is concatenated as an empty string, so ConcatTwo("a", null) returns
            // "a"; both operands must be strings or null, or the cast throws.
            return (string)first + (string)second;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DebugMessage(object message) { MyDebug.debug((string)message); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DebugException(object exception) { MyDebug.debug((Exception)exception); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseJObject(object json)
        {
            // JObject.Parse accepts only a JSON object; text such as "[1]" or malformed JSON
            // throws instead of returning null.
            return JObject.Parse((string)json);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BoolToToken(bool value)
        {
            // Uses Json.NET's implicit bool-to-JToken conversion, which yields a boolean JValue.
            return (JToken)value;
        }

        /// <summary>
        /// JObject.Add throws ArgumentException if the object already has a property with that
        /// name, so adding the same key twice fails rather than overwriting it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddJObjectProperty(object target, object name, object value) => ((JObject)target).Add((string)name, (JToken)value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringToToken(object value)
        {
            return (JToken)(string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeUrl(object value)
        {
            // Decodes "+" to a space and %XX escapes as UTF-8, so "a%20b+c" becomes "a b c".
            return System.Web.HttpUtility.UrlDecode((string)value);
        }

        /// <summary>
        /// Starts the chain form, then Chromium, then Browser, then GetFrame, which yields the
        /// frame that FrameExecuteJavaScript runs script in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormChromium(object form) => ((HtmlUIForm)form).Chromium;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChromiumBrowser(object chromium) => ((ChromiumBrowser)chromium).Browser;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BrowserGetFrame(object browser, object frameName) => ((CfxBrowser)browser).GetFrame((string)frameName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SerializeToJson(object value)
        {
            // Serializes with default settings and no indentation; a null value gives the text
            // "null".
            return JsonConvert.SerializeObject(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return (string)first + (string)second + (string)third;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FrameExecuteJavaScript(object frame, object script) => ((CfxFrame)frame).ExecuteJavaScript((string)script);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool QueueWorkItem(object callback, object state)
        {
            // Returns true when the callback was queued; the state object is passed to the
            // callback as is, without a cast.
            return ThreadPool.QueueUserWorkItem((WaitCallback)callback, state);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetV8StringValue(object value) => ((CfrV8Value)value).StringValue;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteOperationLog(OperationType type, OperationContent content, object message)
        {
            // Forwards the log type and content enums unchanged; only the message is cast to
            // string.
            OperationLog.AddOperationLog(type, content, (string)message);
        }

        /// <summary>
        /// A null string throws NullReferenceException here, unlike the concat helpers, which
        /// tolerate null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object value) => ((string)value).Length;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DebugMessageException(object message, object exception) { MyDebug.debug((string)message, (Exception)exception); }

        /// <summary>
        /// Assigns the caller's array by reference, so later changes to that array are visible
        /// through the parameter's keys field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParameterKeys(object parameter, object keys) => ((ModParameter)parameter).keys = (string[])keys;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParameterSiteId(object parameter, object siteId) => ((ModParameter)parameter).siteid = (string)siteId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompanyInfoKey(object info, object key) => ((ModSetCompanyInfoType)info).key = (string)key;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompanyInfoValue(object info, object value) => ((ModSetCompanyInfoType)info).value = (string)value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompanyInfoRequestSiteId(object request, object siteId) => ((ModSetCompanyInfoRquest)request).siteid = (string)siteId;

        /// <summary>
        /// ToUpper uses the current culture, so results can differ by locale; under a Turkish
        /// culture "i" becomes a dotted capital I.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToUpperCase(object value) => ((string)value).ToUpper();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt32(object value) {
            // Convert.ToInt32 returns 0 for a null string, throws FormatException for non-numeric
            // text, and throws OverflowException for values such as "2147483648".
            return Convert.ToInt32((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TokenToString(object token, Newtonsoft.Json.Formatting formatting, object converters) => ((JToken)token).ToString(formatting, (JsonConverter[])converters);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateWebRequest(object url)
        {
            // WebRequest.Create chooses the request type from the URI scheme; an unsupported
            // scheme throws NotSupportedException.
            return WebRequest.Create((string)url);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRequestMethod(object request, object method) => ((WebRequest)request).Method = (string)method;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRequestContentType(object request, object contentType) => ((WebRequest)request).ContentType = (string)contentType;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            // GetBytes with this encoding emits no byte-order mark, so the byte count equals the
            // body length the server receives.
            return Encoding.UTF8;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncodingGetBytes(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);

        /// <summary>
        /// The length must be the byte count, not the string length; "é" is one character but two
        /// UTF-8 bytes, so pass the array length from EncodingGetBytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRequestContentLength(object request, long length) => ((WebRequest)request).ContentLength = length;

        /// <summary>
        /// The timeout is in milliseconds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRequestTimeout(object request, int timeout) => ((WebRequest)request).Timeout = timeout;

        /// <summary>
        /// For HTTP requests, a null proxy sends the request directly instead of through the
        /// default system proxy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRequestProxy(object request, object proxy) => ((WebRequest)request).Proxy = (IWebProxy)proxy;

        /// <summary>
        /// Method, content type, length and timeout must be set before this call, because headers
        /// cannot be changed once the request stream is open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RequestGetRequestStream(object request) => ((WebRequest)request).GetRequestStream();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StreamWrite(object stream, object buffer, int offset, int count) => ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);

        /// <summary>
        /// The request stream must be closed before RequestGetResponse so the body is complete when
        /// the response is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StreamClose(object stream) => ((System.IO.Stream)stream).Close();

        /// <summary>
        /// For HTTP requests, GetResponse throws WebException on error status codes and timeouts
        /// instead of returning a response.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RequestGetResponse(object request) => ((WebRequest)request).GetResponse();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResponseGetResponseStream(object response) => ((WebResponse)response).GetResponseStream();

        /// <summary>
        /// Accepts any TextReader, so callers wrap the response stream in a reader before calling
        /// this and close it afterwards with ReaderClose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReaderReadToEnd(object reader) => ((System.IO.TextReader)reader).ReadToEnd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReaderClose(object reader) => ((System.IO.TextReader)reader).Close();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RequestAbort(object request) => ((WebRequest)request).Abort();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResponseClose(object response) => ((WebResponse)response).Close();

        /// <summary>
        /// The JObject indexer returns null for a missing property rather than throwing, so callers
        /// must check for null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetJObjectItem(object target, object name) => ((JObject)target)[(string)name];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object value)
        {
            // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace;
            // "1" or null throws.
            return bool.Parse((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ConvertToBoolean(object value)
        {
            // Unlike ParseBool, this takes any object: null gives false and the integer 1 gives
            // true, but the string "1" still throws FormatException.
            return Convert.ToBoolean(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseJArray(object json)
        {
            return JArray.Parse((string)json);
        }

        /// <summary>
        /// For a JObject this counts properties, and for a JArray it counts elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetContainerCount(object container) => ((JContainer)container).Count;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            // Null entries in the array count as empty strings, but a null array throws
            // ArgumentNullException.
            return string.Concat((string[])values);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SendHttpGet(object url)
        {
            return HttpUtil.SendHttpGet((string)url);
        }
    }
}
