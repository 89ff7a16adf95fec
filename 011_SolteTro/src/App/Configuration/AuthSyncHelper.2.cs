using System;
using System.Windows.Forms;
namespace App.Configuration
{
internal partial class AuthSyncHelper
{
/// <summary>
/// Uses no inlining, like the other helpers here, so each method stays a separate frame.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static string RewriteKeyValuePair(object value)
{
string result;
try
{
// A value without this separator is returned unchanged. Otherwise the separator is removed
// everywhere and the text is split once, at the first match of a second marker.
String separator = (String)LookupString(419798);
bool hasSeparator = IndexOfText(value, separator) >= 0;
String output = "";
if (!hasSeparator)
{
output = (String)value;
}
else
{
String text = (String)ReplaceText(value, separator, "");
int position = IndexOfText(text, LookupString(14330));
String key = (String)SubstringRange(text, 0, position);
// Skips exactly one character after the split position. Example: with the split at index 3 in
// "abc=def", key is "abc" and rest is "def".
String rest = (String)SubstringRange(text, position + 1, GetLength(text) - position - 1);
String[] parts = new String[5];
parts[0] = (String)LookupString(429130);
parts[1] = key;
parts[2] = (String)LookupString(429226);
parts[3] = rest;
parts[4] = (String)LookupString(52724);
output = (String)ConcatArray(parts);
}
result = output;
}
catch (Exception ex)
{
LogDebug(ConcatTwo(LookupString(429258), ex.ToString()));
result = (String)value;
}
return result;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string BuildJsonRequestBody(int requestType, object payload, object extra, DateTime time)
{
// Request types other than 1004 to 1007 fall through and return this empty string.
string body = string.Empty;
try
{
// The payload goes into the body twice. An exception from any branch is swallowed below, and
// whatever body holds at that point is returned.
if (requestType == 1004)
{
String prefix = body;
String[] parts = new String[10];
parts[0] = prefix;
parts[1] = (String)LookupString(423246);
parts[2] = (String)FormatDate(time, LookupString(300222));
parts[3] = (String)LookupString(423510);
parts[4] = (String)extra;
parts[5] = (String)LookupString(429324);
parts[6] = (String)payload;
parts[7] = (String)LookupString(420662);
parts[8] = (String)payload;
parts[9] = (String)LookupString(420840);
body = (String)ConcatArray(parts);
}
else if (requestType == 1005)
{
// The payload must parse as a JSON object, or the cast fails and the empty body is returned.
Newtonsoft.Json.Linq.JObject source = (Newtonsoft.Json.Linq.JObject)ParseJson(payload);
object prefix = body;
object[] items = new object[14];
items[0] = prefix;
items[1] = LookupString(423246);
items[2] = FormatDate(time, LookupString(300222));
items[3] = LookupString(423510);
items[4] = extra;
items[5] = LookupString(423678);
items[6] = GetToken(source, LookupString(421314));
items[7] = LookupString(421344);
items[8] = GetToken(source, LookupString(80896));
items[9] = LookupString(421502);
items[10] = GetToken(source, LookupString(429478));
items[11] = LookupString(421618);
items[12] = GetToken(source, LookupString(421780));
items[13] = LookupString(421798);
body = (String)ConcatObjectArray(items);
}
else if (requestType == 1006)
{
Newtonsoft.Json.Linq.JObject outer = (Newtonsoft.Json.Linq.JObject)ParseJson(payload);
String nested = GetToken(outer, LookupString(254988)).ToString();
String valueA = GetToken(outer, LookupString(370054)).ToString();
String valueB = GetToken(outer, LookupString(420088)).ToString();
String valueC = GetToken(outer, LookupString(299352)).ToString();
String valueD = GetToken(outer, LookupString(299338)).ToString();
String valueE = GetToken(outer, LookupString(429498)).ToString();
// The nested field is itself a JSON string and is parsed a second time here.
Newtonsoft.Json.Linq.JObject inner = (Newtonsoft.Json.Linq.JObject)ParseJson(nested);
String childValue = GetChildToken(GetToken(inner, LookupString(156006)), LookupString(370306)).ToString();
String nestedValue = GetToken(inner, LookupString(152338)).ToString();
String combined = (String)MergeValues(GetToken(outer, LookupString(302312)).ToString(), valueB);
String prefix = body;
String[] parts = new String[24];
parts[0] = prefix;
parts[1] = (String)LookupString(424014);
parts[2] = (String)FormatDate(time, LookupString(300222));
parts[3] = (String)LookupString(429514);
// A new id is fetched separately for each of the two sections of this body.
parts[4] = (String)NewId();
parts[5] = (String)LookupString(422218);
parts[6] = valueD;
parts[7] = (String)LookupString(422362);
parts[8] = valueA;
parts[9] = (String)LookupString(424174);
parts[10] = valueE;
parts[11] = (String)LookupString(429696);
parts[12] = (String)NewId();
parts[13] = (String)LookupString(422218);
parts[14] = valueC;
parts[15] = (String)LookupString(422362);
parts[16] = valueB;
parts[17] = (String)LookupString(423032);
parts[18] = combined;
parts[19] = (String)LookupString(429860);
parts[20] = valueB;
parts[21] = (String)LookupString(423180);
parts[22] = childValue;
parts[23] = (String)LookupString(423208);
// If TransformText throws, the untransformed concatenation is returned, because body has already
// been assigned.
body = (String)ConcatArray(parts);
body = (String)TransformText(body);
}
else if (requestType == 1007)
{
Newtonsoft.Json.Linq.JObject outer = (Newtonsoft.Json.Linq.JObject)ParseJson(payload);
String nested = GetToken(outer, LookupString(254988)).ToString();
String valueA = GetToken(outer, LookupString(370054)).ToString();
String valueB = GetToken(outer, LookupString(370022)).ToString();
String valueC = GetToken(outer, LookupString(299352)).ToString();
String valueD = GetToken(outer, LookupString(299338)).ToString();
String valueE = GetToken(outer, LookupString(429498)).ToString();
Newtonsoft.Json.Linq.JObject inner = (Newtonsoft.Json.Linq.JObject)ParseJson(nested);
String nestedValue = GetToken(inner, LookupString(152338)).ToString();
String combined = GetToken(outer, LookupString(302312)).ToString();
// A value without the separator gets a prefix built from valueB. This is the same rule as
// ComposeSeparatedValues, with a different lookup.
if (!StringContains(combined, LookupString(419798)))
{
combined = (String)ConcatTwo(JoinPair(LookupString(419808), valueB), combined);
}
String prefix = body;
String[] parts = new String[18];
parts[0] = prefix;
parts[1] = (String)LookupString(424014);
parts[2] = (String)FormatDate(time, LookupString(300222));
parts[3] = (String)LookupString(429514);
parts[4] = (String)NewId();
parts[5] = (String)LookupString(422218);
parts[6] = valueD;
parts[7] = (String)LookupString(422362);
parts[8] = valueA;
parts[9] = (String)LookupString(424174);
parts[10] = valueE;
parts[11] = (String)LookupString(424254);
parts[12] = combined;
parts[13] = (String)LookupString(429956);
parts[14] = valueA;
parts[15] = (String)LookupString(422762);
parts[16] = GetToken(inner, LookupString(152338)).ToString();
parts[17] = (String)LookupString(420446);
body = (String)ConcatArray(parts);
body = (String)TransformText(body);
}
}
catch
{
}
return body;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static string ComposeSeparatedValues(object value, object prefix)
{
String text = (String)value;
// Text that already has the separator passes through untouched.
if (!StringContains(text, LookupString(419798)))
{
text = (String)ConcatTwo(JoinPair(LookupString(430046), prefix), text);
}
return text;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string ExtractDelimitedValue(object text, object name, object value)
{
string result = (String)text;
try
{
// The text is returned unchanged when the named marker is absent. It is also returned unchanged
// when the value marker does not fall after index 0 and before the end delimiter.
int start = IndexOfText(text, JoinPair(LookupString(430136), name));
if (start < 0)
{
return result;
}
// The search for the end delimiter starts at the name marker, so the first delimiter after it
// bounds the section.
int end = IndexOfFrom(text, LookupString(430158), start);
String head = (String)SubstringRange(text, 0, start);
String tail = (String)SubstringFrom(text, end);
String marker = (String)ToText(value);
marker = (String)TransformText(marker);
int valueStart = IndexOfFrom(text, JoinPair(LookupString(430220), marker), start);
if (valueStart <= 0 || valueStart >= end)
{
return result;
}
// Keeps the text from the name marker up to the value marker. Everything from the value marker to
// the end delimiter is dropped in favour of the inserted value.
String middle = (String)SubstringRange(text, start, valueStart - start);
String raw = (String)ToText(value);
String replacement = (String)TransformText(raw);
String inserted = (String)ConcatThree(LookupString(430236), replacement, LookupString(11134));
result = (String)ConcatFour(head, middle, inserted, tail);
}
catch
{
}
return result;
}
}
}
