/*
 * Posts one visitor location setting to a remote endpoint, and supplies a long run of static
 * one-line helpers that cast loosely typed object arguments to concrete types and forward to
 * framework or project calls. The posting method wraps its argument in a one-property JSON object
 * and sends it over HttpHandler with site, user and version keys, trying at most twice. The
 * helpers share no state. Each one does a single cast and a single call, so a wrong argument type
 * fails with InvalidCastException at the cast, before the real work starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Timers;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LRSystemConfig
{
using ProcessMessageSender = SendProcessMessage;

public partial class SettingsManage
{

		/// <summary>
		/// Its single object parameter matches the WaitCallback signature, so it can be queued
		/// through QueueThreadPoolWorkItem. The parameter goes through Check_String, is wrapped as
		/// {"visitor_location_share": value} and is serialized without indentation. Any exception
		/// is logged and swallowed, so callers get no result. For example, the argument "1" is sent
		/// as paramdata {"visitor_location_share":"1"}.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
private void SetTXIPLocationConfigThreadFunc(Object objParam)
{
// Locals are declared before the try block with default values.
HttpHandler httpHandler=default(HttpHandler);
string srcdata=default(string);
bool flag1=default(bool);
bool ret=default(bool);
string url=default(string);

try
{
string param=(string)CheckStringData(objParam);
JObject obj=new JObject();
obj.Add("visitor_location_share",(JToken)param);
srcdata=(string)obj.ToString(Formatting.None,new JsonConverter[]{});

// When serialization gives nothing, the method returns without making a request.
ret=String.IsNullOrEmpty(srcdata);
if(ret)
{
return;
}

// 请求失败时重试一次
flag1=false;
// Loop trace: the first pass has flag1 false. Success ends the loop. On an error, flag1 becomes
// true and the second pass breaks whatever its outcome, so there are never more than two requests.
while(true)
{
// A new handler is built on each pass and every key is added again, so the second attempt sends
// the same fields as the first.
httpHandler=new HttpHandler();
httpHandler.KeepAlive=false;
httpHandler.PostMode=2;
SetHandlerTimeout(httpHandler,15);

// 发送请求
httpHandler.AddPostKey("RESET","");
httpHandler.AddPostKey("swtid",PeldaRio.SITEID);
httpHandler.AddPostKey("oname",PeldaRio.USERID);
// The version is taken from GetCurrentVersion and converted with VersionToString, so it is read
// again on each attempt.
httpHandler.AddPostKey("kfversion",(string)VersionToString(GetCurrentVersion()));
httpHandler.AddPostKey("paramdata",((string)(srcdata)));
url="http://txiplocationservice.example/api/SetTXLocationConfigApi.ashx";
// The response text is not inspected. Only the handler's Error flag decides whether to retry.
string txt=(string)(httpHandler.GetUrl((string)(url)));

if(!httpHandler.Error||flag1)
{
break;
}
flag1=true;
}
}
catch(System.Exception ex)
{
// The log line carries the method name as a prefix, followed by the full exception text.
MyDeBug.debug("SettingsManage.SetTXIPLocationConfigThreadFunc:"+ex.ToString());
}
}


/// <summary>
/// The parameterless constructor does no initialization.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SettingsManage()
{
}
        /// <summary>
        /// Each helper from here on casts its object arguments to the named type. A null handler,
        /// token or string reaches the member access and throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SetPostMode(object a,int value)=>((HttpHandler)a).PostMode=value;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SetKeepAlive(object a,bool value)=>((HttpHandler)a).KeepAlive=value;
        /// <summary>
        /// Argument order is handler, key, value. Key and value must both be strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void AddPostParameter(object a,object b,object e)=>((HttpHandler)a).AddPostKey((string)b,(string)e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJPropertyName(object a)=>((JProperty)a).Name;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean JudgeNoLimitLength(object a)
{
return CheckData.JudgeNoLimitLengthSetting(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJPropertyValue(object a)=>((JProperty)a).Value;
        /// <summary>
        /// A null argument throws here rather than returning zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int GetStringLength(object a)=>((string)a).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object UrlDecodeValue(object a)
{
return HttpUtility.UrlDecode((string)a);
}
        /// <summary>
        /// The separator argument must be a char array. A single char or a string fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SplitString(object a,object b)=>((string)a).Split((Char[])b);
        /// <summary>
        /// String == compares by ordinal value, and two nulls count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean StringEquals(object a,object b)
{
return (string)a==(string)b;
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean MoveNextEnumerator(object a)=>((System.Collections.IEnumerator)a).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void DisposeObject(object a)=>((System.IDisposable)a).Dispose();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void LogDebug(object a)
{
MyDeBug.debug((string)a);
}
        /// <summary>
        /// The implicit conversion wraps the integer as an integer JValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object IntToJToken(int a)
{
return (JToken)(int)a;
}
        /// <summary>
        /// JObject.Add throws when the property name already exists. SetJObjectValue replaces the
        /// value instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void AddJObjectProperty(object a,object b,object e)=>((JObject)a).Add((string)b,(JToken)e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object QueryCdnData2()
{
return CommonClass.CdnQuery2();
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ConcatThreeStrings(object a,object b,object e)
{
return string.Concat((string)a,(string)b,(string)e);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean StringNotEquals(object a,object b)
{
return (string)a!=(string)b;
}
        /// <summary>
        /// Remove(start, count): for example, "abcdef" with 1 and 2 gives "adef". A range past the
        /// end throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object RemoveSubstring(object a,int b,int e)=>((string)a).Remove(b,e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object FormatString(object a,object b)
{
return string.Format((string)a,b);
}
        /// <summary>
        /// FetchUrl performs the request. GetHandlerError and GetHandlerErrorMsg then read that
        /// handler's outcome, so they belong after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object FetchUrl(object a,object b)=>((HttpHandler)a).GetUrl((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean GetHandlerError(object a)=>((HttpHandler)a).Error;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetHandlerErrorMsg(object a)=>((HttpHandler)a).ErrorMsg;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ConcatTwoStrings(object a, object b)
{
return string.Concat((string)a,(string)b);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetHandlerHeaders(object a)=>((HttpHandler)a).Headers;
        /// <summary>
        /// The NameValueCollection indexer returns null for a missing name and joins repeated
        /// values with commas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetNameValue(object a,object b)=>((System.Collections.Specialized.NameValueCollection)a)[(string)b];
        /// <summary>
        /// string.Compare is culture-sensitive. It returns a negative, zero or positive value, and
        /// null sorts before any string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int CompareStrings(object a, object b)
{
return string.Compare((string)a,(string)b);
}
        /// <summary>
        /// The first argument must be a WaitCallback and the second is passed to it as state. The
        /// return value tells whether the item was queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean QueueThreadPoolWorkItem(object a,object b)
{
return System.Threading.ThreadPool.QueueUserWorkItem((WaitCallback)a,b);
}
        /// <summary>
        /// On a JObject this counts properties. On a JArray it counts items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int GetContainerCount(object a)=>((JContainer)a).Count;
        /// <summary>
        /// DeepClone gives a detached copy, so later edits to the copy leave the source token
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object DeepCloneToken(object a)=>((JToken)a).DeepClone();
        /// <summary>
        /// Returns false, without throwing, when the property is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean RemoveJObjectProperty(object a,object b)=>((JObject)a).Remove((string)b);
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static DateTime GetNow()
{
return System.DateTime.Now;
}
        /// <summary>
        /// Without a target type, a JSON object comes back as JObject and an array as JArray, so
        /// callers must cast the result accordingly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object DeserializeJson(object a)
{
return Newtonsoft.Json.JsonConvert.DeserializeObject((string)a);
}
        /// <summary>
        /// The indexer yields null for a missing key rather than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJObjectValue(object a,object b)=>((JObject)a)[(string)b];
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean CheckBool(object a)
{
return CheckData.Check_Bool(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean IsNullOrEmptyString(object a)
{
return String.IsNullOrEmpty((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object StringToJToken(object a)
{
return (JToken)(string)a;
}
        /// <summary>
        /// Convert.ToInt32 turns a null string into 0, whereas ParseInt32 throws on null. Both
        /// throw FormatException on text such as "12a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int ConvertToInt32(object a)
{
return Convert.ToInt32((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetPCFromCache(int authkey)
{
return LRAuthCache.GetPC(authkey);
}
        /// <summary>
        /// Convert.ToBoolean gives false for null and accepts "true" or "False" in any case. Other
        /// text throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean ToBoolean(object a)
{
return Convert.ToBoolean(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ParseJArray(object a)
{
return Newtonsoft.Json.Linq.JArray.Parse((string)a);
}
        /// <summary>
        /// An index outside the array throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJArrayItem(object a,int b)=>((JArray)a)[b];
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ParseJObject(object a)
{
return Newtonsoft.Json.Linq.JObject.Parse((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SerializeJsonFormatted(object a,Formatting b)
{
return Newtonsoft.Json.JsonConvert.SerializeObject(a,(Formatting)b);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object CheckStringData(object a)
{
return CheckData.Check_String(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ToUpperString(object a)=>((string)a).ToUpper();
        /// <summary>
        /// The last argument must be a JsonConverter array. The posting method above passes an
        /// empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object TokenToFormattedString(object a,Formatting b,object e)=>((JToken)a).ToString((Formatting)b,(JsonConverter[])e);
        /// <summary>
        /// The proxy flag is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SendHttpPost(object a,object b,Boolean isUseGlobalDefaultWebProxy)
{
return HttpUtil.SendHttpPost((string)a,(string)b,isUseGlobalDefaultWebProxy);
}
        /// <summary>
        /// Unlike ToBoolean, Boolean.Parse throws ArgumentNullException on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean ParseBool(object a)
{
return Boolean.Parse((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object FormatString3(object a, object b, object e)
{
return string.Format((string)a,b,e);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object FormatString4(object a, object b, object e, object j)
{
return string.Format((string)a,b,e,j);
}
        /// <summary>
        /// The indexer setter adds a missing property or overwrites an existing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SetJObjectValue(object a,object b,object e)=>((JObject)a)[(string)b]=(JToken)e;
        /// <summary>
        /// The key is passed as an object: a string selects a JObject property and an int selects a
        /// JArray position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJTokenByKey(object a,object b)=>((JToken)a)[b];
        /// <summary>
        /// Convert.ToDateTime turns a null string into DateTime.MinValue. Text is parsed with the
        /// current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static DateTime ParseDateTime(object a)
{
return Convert.ToDateTime((string)a);
}
        /// <summary>
        /// The comparison is strict, so equal times give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean IsDateGreater(DateTime a,DateTime b)
{
return a>b;
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ToJArray(object a)
{
return Newtonsoft.Json.Linq.JArray.FromObject(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ConcatFourStrings(object a, object b, object e, object j)
{
return string.Concat((string)a,(string)b,(string)e,(string)j);
}
        /// <summary>
        /// GetUrlStream2 fetches the stream. DecompressStream then takes a StreamReader and the noz
        /// flag and hands them to jieya_Stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetUrlStream2(object a,object b)=>((HttpHandler)a).GetUrlStream((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object DecompressStream(object a,object b,Boolean noz)=>((HttpHandler)a).jieya_Stream((StreamReader)b,noz);
        /// <summary>
        /// Returns the XmlReadMode that ReadXml chose for the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static XmlReadMode ReadDataSetXml(object a,object b)=>((System.Data.DataSet)a).ReadXml((System.IO.Stream)b);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void CloseStream(object a)=>((System.IO.Stream)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void AcceptDataSetChanges(object a)=>((System.Data.DataSet)a).AcceptChanges();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object QueryCdnData()
{
return CommonClass.CdnQuery();
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object BoolToJToken(Boolean a)
{
return (JToken)(bool)a;
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void AddJArrayItem(object a,object b)=>((JArray)a).Add((JToken)b);
        /// <summary>
        /// ReadLine returns null once the reader is exhausted, which ends a read loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ReadLineText(object a)=>((TextReader)a).ReadLine();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void CloseTextReader(object a)=>((TextReader)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object UrlEncodeValue(object a)
{
return HttpUtility.UrlEncode((string)a);
}
        /// <summary>
        /// Returns the same builder, so appends can be chained.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object AppendString(object a,object b)=>((System.Text.StringBuilder)a).Append((string)b);
        /// <summary>
        /// The format string takes exactly two arguments, {0} and {1}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object AppendFormatString(object a,object b,object e,object j)=>((System.Text.StringBuilder)a).AppendFormat((string)b,e,j);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void WriteLineText(object a,object b)=>((TextWriter)a).WriteLine((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void FlushWriter(object a)=>((TextWriter)a).Flush();
        /// <summary>
        /// Arguments are passed in order to ZipClass.CompressStream, and its bool result is
        /// returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean CompressStreams(object a,object b)
{
return ZipClass.CompressStream((System.IO.Stream)a,(System.IO.Stream)b);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean AddPostZipFile3(object a,object b,object e)=>((HttpHandler)a).AddPostZipFile((string)b,(System.IO.Stream)e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Guid NewGuid()
{
return System.Guid.NewGuid();
}
        /// <summary>
        /// The NPOIHelper helpers take the helper object first. WriteToCell2 passes a string, a
        /// row, a column and a value string through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SetSaveFile(object a,object b)=>((NPOIHelper)a).SaveFile=(string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int ParseInt32(object a)
{
return int.Parse((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void WriteToCell2(object a,object b, int row, int col,object e)=>((NPOIHelper)a).WriteToCell((string)b,row,col,(string)e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SaveAsFile2(object a)=>((NPOIHelper)a).SaveAsFile();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void LogException(object a)
{
MyDeBug.debug((Exception)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean FileExists(object a)
{
return File.Exists((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean AddPostFile2(object a,object b,object e)=>((HttpHandler)a).AddPostFile((string)b,(string)e);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static Boolean StringContains(object a,object b)=>((string)a).Contains((string)b);
        /// <summary>
        /// Returns -1 when the character does not occur.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static int IndexOfChar(object a,Char b)=>((string)a).IndexOf(b);
        /// <summary>
        /// Substring(start, length): for example, "abcdef" with 2 and 3 gives "cde".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SubstringAt(object a, int b, int e)=>((string)a).Substring(b,e);
        /// <summary>
        /// string.Concat treats null array elements as empty strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ConcatStringArray(object a)
{
return string.Concat((string[])a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void CloseTextWriter(object a)=>((TextWriter)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetMd5Hash(object a)
{
return TorvoNo.GetMD5((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SerializeJson(object a)
{
return Newtonsoft.Json.JsonConvert.SerializeObject(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetCurrentProcess()
{
return System.Diagnostics.Process.GetCurrentProcess();
}
        /// <summary>
        /// MainWindowHandle is IntPtr.Zero when the process has no main window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static IntPtr GetMainWindowHandle(object a)=>((Process)a).MainWindowHandle;
        /// <summary>
        /// This method shares its name with the SendProcessMessage type, so the body reaches that
        /// type through the ProcessMessageSender alias declared at the top of the namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static void SendProcessMessage(object a)
{
ProcessMessageSender.Send((ProcessMessage)a);
}
        /// <summary>
        /// The XstManager helpers forward their string arguments unchanged and return the results
        /// as objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetBaiduSecurityData()
{
return XstManager.BaiduXYLSecurityData_Get();
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetJObjectProperty(object a,object b)=>((JObject)a).Property((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object SetBaiduSecurityData(object a)
{
return XstManager.BaiduXYLSecurityData_Set((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object ToStringValue(object a)
{
return Convert.ToString(a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetBaiduCommonConfig(object a)
{
return XstManager.Para_BaiduXYLCommonConfigData((string)a);
}
        [MethodImpl(MethodImplOptions.NoInlining)]internal static object GetOffLineDomainData(object a)
{
return XstManager.Para_OffLineDomainDZData((string)a);
}
}
}
