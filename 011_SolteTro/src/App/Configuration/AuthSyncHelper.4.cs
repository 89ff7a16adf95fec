using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using SolteTro.LR.DS;
using System.Data;
using System.IO;
using System.Diagnostics;
using Zoos_Http;

namespace App.Configuration {
  internal partial class AuthSyncHelper {
    /// <summary>
    /// Every wrapper takes object and casts inside, so a wrong argument type fails only at run time
    /// with InvalidCastException. NoInlining keeps each wrapper a separate call, so it shows as its
    /// own frame in stack traces.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetOperators(object a) => ((OperatorsDS_Ext)a).Operators;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetRows(object a) => ((DataTable)a).Rows;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetCollectionCount(object a) => ((InternalDataCollectionBase)a).Count;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SelectRows(object a, object b, object c) => ((DataTable)a).Select((string)b, (string)c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetRowValue(object a, object b) => ((DataRow)a)[(string)b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ParseJsonToken(object a) {
      // The cast wraps the text as a JSON string value and does not parse it, so "{}" becomes a
      // string token, not an object. Use ParseJsonObject or ParseJsonArray to parse.
      return (JToken)(string)a;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void AddJsonToken(object a, object b) => ((JArray)a).Add((JToken)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsStringNotEqual(object a, object b) {
      return (string)a != (string)b;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool CloseProcessWindow(object a) => ((Process)a).CloseMainWindow();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetJsonProperty(object a, object b, object c) => ((JObject)a)[(string)b] = (JToken)c;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static DateTime GetCurrentTime() {
      return DateTime.Now;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConvertValue(object a) {
      return PayloadCodec.ConvertPayload(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetUseGlobalProxy(object a, bool value) => ((HttpHandler)a).IsUseGlobalDefaultWebProxy = value;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetUtf8Encoding() {
      return System.Text.Encoding.UTF8;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object EncodeToBytes(object a, object b) => ((System.Text.Encoding)a).GetBytes((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void AddPostData(object a, object b, object c) => ((HttpHandler)a).AddPostKey((string)b, (byte[])c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetUrlContent(object a, object b) => ((HttpHandler)a).GetUrl((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object UrlDecodeText(object a) {
      // Turns "+" into a space as well as decoding %XX escapes.
      return System.Web.HttpUtility.UrlDecode((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object TransformValue(object a) {
      return PayloadCodec.TransformPayload(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object DeserializeJson(object a) {
      // With no target type the result is a JObject, JArray or JValue depending on the text, so
      // casting it to JObject fails when the text is an array.
      return JsonConvert.DeserializeObject((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetJsonProperty(object a, object b) => ((JObject)a)[(string)b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsStringEqual(object a, object b) {
      return (string)a == (string)b;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetExceptionMessage(object a) => ((Exception)a).Message;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetTimeout(object a, int value) => ((HttpHandler)a).Timeout = value;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ParseJsonObject(object a) {
      // Throws JsonReaderException when the text is not a JSON object, including when it is a
      // valid array.
      return JObject.Parse((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetJsonToken(object a, object b, object c) => ((JToken)a)[b] = (JToken)c;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatText(object a, object b) {
      // b binds to the single-object overload, so an object[] passed here fills {0} as one value
      // and is not spread; a format containing {1} then throws FormatException.
      return string.Format((string)a, b);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int ValidateInt(object a) {
      return SolteTro.CheckData.Check_Int(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveValue(object a) {
      return ResolveValueCore(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool MoveNextItem(object a) => ((IEnumerator)a).MoveNext();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static DateTime ValidateDateTime(object a) {
      return SolteTro.CheckData.Check_DateTime(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatDateTime(DateTime t, object a) {
      return SolteTro.CheckData.DateTime_ToString(t, (string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ForwardValue(object a) {
      return ReplaceQuotedValue(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatObjects(object a) {
      // Null elements become empty text; a null array throws ArgumentNullException.
      return string.Concat((object[])a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetJsonToken(object a, object b) => ((JToken)a)[b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ValidateString(object a) {
      return SolteTro.CheckData.Check_String(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetDefaultValue() {
      return SessionHelpers.GetDefaultValue();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object UnwrapValue(object a) {
      return RewriteKeyValuePair(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReplacePattern(object a, object b, object c) {
      // The replacement string uses regex substitutions, so "$1" inserts group 1 and a literal
      // dollar sign must be written "$$".
      return System.Text.RegularExpressions.Regex.Replace((string)a, (string)b, (string)c);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetAmbientValue() {
      return SessionHelpers.GetAmbientValue();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int FindIndex(object a, object b) => ((string)a).IndexOf((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SubstringRange(object a, int b, int c) => ((string)a).Substring(b, c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetStringLength(object a) => ((string)a).Length;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object CombineValues(object a, object b) {
      return ComposeSeparatedValues(a, b);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int FindIndexFrom(object a, object b, int c) => ((string)a).IndexOf((string)b, c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SubstringFrom(object a, int b) => ((string)a).Substring(b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object HtmlEncodeText(object a) {
      return System.Web.HttpUtility.HtmlEncode((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object JoinThreeStrings(object a, object b, object c) {
      return string.Concat((string)a, (string)b, (string)c);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object AppendText(object a, object b) => ((System.Text.StringBuilder)a).Append((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReplacePatternWithOptions(object a, object b, object c, RegexOptions d) {
      return System.Text.RegularExpressions.Regex.Replace((string)a, (string)b, (string)c, d);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object MatchPatternWithOptions(object a, object b, RegexOptions c) {
      // When nothing matches, the result is a Match with Success false, never null.
      return System.Text.RegularExpressions.Regex.Match((string)a, (string)b, c);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetMatchGroups(object a) => ((System.Text.RegularExpressions.Match)a).Groups;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetGroupByIndex(object a, int b) => ((System.Text.RegularExpressions.GroupCollection)a)[b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetCaptureValue(object a) => ((System.Text.RegularExpressions.Capture)a).Value;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool ArrayListContains(object a, object b) => ((ArrayList)a).Contains(b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int AddToArrayList(object a, object b) => ((ArrayList)a).Add(b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetNextMatch(object a) => ((System.Text.RegularExpressions.Match)a).NextMatch();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsGroupSuccess(object a) => ((System.Text.RegularExpressions.Group)a).Success;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetArrayListCount(object a) => ((ArrayList)a).Count;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetRegexMatches(object a, object b) => ((System.Text.RegularExpressions.Regex)a).Matches((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetMatchCount(object a) => ((System.Text.RegularExpressions.MatchCollection)a).Count;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetMatchAt(object a, int b) => ((System.Text.RegularExpressions.MatchCollection)a)[b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object HtmlDecodeText(object a) {
      return System.Web.HttpUtility.HtmlDecode((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetLocalValue() {
      return BuildSettingsTable();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool HashtableContainsKey(object a, object b) => ((Hashtable)a).Contains(b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetHashtableValue(object a, object b) => ((Hashtable)a)[b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object MatchPattern(object a, object b) => ((System.Text.RegularExpressions.Regex)a).Match((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetGroupByName(object a, object b) => ((System.Text.RegularExpressions.GroupCollection)a)[(string)b];
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void AddToHashtable(object a, object b, object c) => ((Hashtable)a).Add(b, c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool ParseBool(object a) {
      // Accepts "true" or "false" in any case with surrounding spaces; "1" or "yes" throws
      // FormatException.
      return bool.Parse((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object IntToJsonToken(int a) {
      return (JToken)a;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ForwardConversion(object a) {
      return ExtractQuotedValue(a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ParseJsonArray(object a) {
      return JArray.Parse((string)a);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetJsonContainerCount(object a) => ((JContainer)a).Count;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsNotAfter(DateTime a, DateTime b) {
      // DateTime comparison looks only at ticks and ignores Kind, so comparing DateTime.Now with a
      // UTC value is off by the local offset.
      return a <= b;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsAfter(DateTime a, DateTime b) {
      return a > b;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatDateValue(object a, object b) {
      return SolteTro.CheckData.DateTime_ToString(a, (string)b);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetDefaultEncoding() {
      // On .NET Framework this is the system ANSI code page, not UTF-8, so byte counts differ for
      // non-ASCII text: "é" is 1 byte here but 2 in UTF-8.
      return System.Text.Encoding.Default;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CountEncodedBytes(object a, object b) => ((System.Text.Encoding)a).GetByteCount((string)b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetListCount(object a) => ((List<string>)a).Count;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatThreeArgs(object a, object b, object c) {
      return string.Format((string)a, b, c);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool HasError(object a) => ((HttpHandler)a).Error;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CompareStrings(object a, object b) {
      // Culture-sensitive; null sorts before any string, and only the sign of the result matters.
      return string.Compare((string)a, (string)b);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SplitByChars(object a, object b) => ((string)a).Split((char[])b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void AddJsonProperty(object a, object b, object c) => ((JObject)a).Add((string)b, (JToken)c);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadLine3(object a) => ((TextReader)a).ReadLine();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int FindLastIndexOfChar(object a, char b) => ((string)a).LastIndexOf(b);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void RunCleanup() {
      ApplicationBootstrap.Bootstrapper.Cleanup();
    }
  }
}
