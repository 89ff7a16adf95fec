using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SolteTro
{
    public partial class CheckData
    {
        /// <summary>
        /// Every helper here takes and returns object and casts to the concrete type inside. A
        /// value of the wrong type throws InvalidCastException at the cast. A null passes the cast
        /// but throws NullReferenceException at the first member call on it. With the static Regex
        /// methods, null input or pattern throws ArgumentNullException instead.
        /// </summary>
        internal static object RegexReplace(object input, object pattern, object replacement, RegexOptions options)
        {
            // The static Regex.Replace keeps a small cache of compiled patterns, so calling it
            // repeatedly with the same pattern avoids parsing the pattern each time.
            return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        internal static void LogDebug(object message)
        {
            LR.DebugLogger.debug((string)message);
        }

        internal static DateTime ToDateTime(object value)
        {
            return SolteTro.CheckData.Check_DateTime(value);
        }

        internal static object FormatDateTime(DateTime t, object format)
        {
            return SolteTro.CheckData.DateTime_ToString(t, (string)format);
        }

        internal static object FormatDateTimeByEnum(DateTime t, Enum kind)
        {
            return SolteTro.CheckData.DateTime_ToString(t, kind);
        }

        /// <summary>
        /// Equals is ordinal and case-sensitive, and is called on text itself. A null text throws
        /// here, while a null other just returns false.
        /// </summary>
        internal static bool StringEquals(object text, object other) => ((string)text).Equals((string)other);

        internal static object GetCurrentDateFormat()
        {
            // CurrentInfo follows the culture of the calling thread, so results can differ between
            // threads that have different cultures set.
            return DateTimeFormatInfo.CurrentInfo;
        }

        internal static object GetCurrentTimeZone()
        {
            return TimeZone.CurrentTimeZone;
        }

        /// <summary>
        /// TimeZone.ToLocalTime returns a DateTime whose Kind is already Local unchanged. Only Utc
        /// and Unspecified values are shifted by the zone offset.
        /// </summary>
        internal static DateTime ToLocalTime2(object zone, DateTime time) => ((TimeZone)zone).ToLocalTime(time);

        internal static double ToDouble(object value)
        {
            return SolteTro.CheckData.Check_Double(value);
        }

        /// <summary>
        /// This is local wall-clock time, so it can jump at daylight-saving changes. Differences
        /// taken between two GetNow calls are therefore not always true elapsed time.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// This overload of EndsWith compares with the current culture, not ordinally. An ordinal
        /// or invariant check needs StartsWith-style control over the comparison, as in the next
        /// helper.
        /// </summary>
        internal static bool StringEndsWith(object text, object value) => ((string)text).EndsWith((string)value);

        internal static bool StringStartsWith(object text, object value, StringComparison comparison) => ((string)text).StartsWith((string)value, comparison);

        /// <summary>
        /// Remove throws ArgumentOutOfRangeException when startIndex plus count runs past the end
        /// of the text. For example, Remove(3, 5) on a 6-character string throws.
        /// </summary>
        internal static object StringRemove(object text, int startIndex, int count) => ((string)text).Remove(startIndex, count);

        /// <summary>
        /// With RemoveEmptyEntries, adjacent separators give no empty entries. For example, "a,,b"
        /// split on ',' gives ["a","b"] rather than ["a","","b"].
        /// </summary>
        internal static object SplitByChars(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);

        internal static object AppendLine2(object builder, object value) => ((StringBuilder)builder).AppendLine((string)value);

        internal static object ConvertToList(object text)
        {
            return SolteTro.CheckData.ConvertToLi((string)text);
        }

        internal static object GetDataItem01()
        {
            return ApiFacade.SessionProvider.GetDataItem01();
        }

        internal static object GetDataItem02()
        {
            return ApiFacade.SessionProvider.GetDataItem02();
        }

        internal static object GetDataItem03()
        {
            return ApiFacade.SessionProvider.GetDataItem03();
        }

        internal static object GetDataItem04()
        {
            return ApiFacade.SessionProvider.GetDataItem04();
        }

        internal static object GetDataItem05()
        {
            return ApiFacade.SessionProvider.GetDataItem05();
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key is already present. Use the indexer
        /// setter where overwriting is intended.
        /// </summary>
        internal static void AddToTable(object table, object key, object value) => ((Hashtable)table).Add(key, value);

        internal static object GetDataItem06()
        {
            return ApiFacade.SessionProvider.GetDataItem06();
        }

        internal static object GetDataItem07()
        {
            return ApiFacade.SessionProvider.GetDataItem07();
        }

        internal static object GetDataItem08()
        {
            return ApiFacade.SessionProvider.GetDataItem08();
        }

        internal static object GetDataItem09()
        {
            return ApiFacade.SessionProvider.GetDataItem09();
        }

        internal static object GetDataItem10()
        {
            return ApiFacade.SessionProvider.GetDataItem10();
        }

        internal static object GetDataItem11()
        {
            return ApiFacade.SessionProvider.GetDataItem11();
        }

        internal static object GetDataItem12()
        {
            return ApiFacade.SessionProvider.GetDataItem12();
        }

        internal static object GetDataItem13()
        {
            return ApiFacade.SessionProvider.GetDataItem13();
        }

        internal static object GetDataItem14()
        {
            return ApiFacade.SessionProvider.GetDataItem14();
        }

        internal static object GetDataItem15()
        {
            return ApiFacade.SessionProvider.GetDataItem15();
        }

        internal static object GetDataItem16()
        {
            return ApiFacade.SessionProvider.GetDataItem16();
        }

        internal static object GetDataItem17()
        {
            return ApiFacade.SessionProvider.GetDataItem17();
        }

        internal static object GetDataItem18()
        {
            return ApiFacade.SessionProvider.GetDataItem18();
        }

        internal static object GetDataItem19()
        {
            return ApiFacade.SessionProvider.GetDataItem19();
        }

        internal static object GetDataItem20()
        {
            return ApiFacade.SessionProvider.GetDataItem20();
        }

        internal static object GetDataItem21()
        {
            return ApiFacade.SessionProvider.GetDataItem21();
        }

        internal static object GetDataItem22()
        {
            return ApiFacade.SessionProvider.GetDataItem22();
        }

        internal static object GetDataItem23()
        {
            return ApiFacade.SessionProvider.GetDataItem23();
        }

        internal static object GetDataItem24()
        {
            return ApiFacade.SessionProvider.GetDataItem24();
        }

        internal static object GetDataItem25()
        {
            return ApiFacade.SessionProvider.GetDataItem25();
        }

        internal static object GetDataItem26()
        {
            return ApiFacade.SessionProvider.GetDataItem26();
        }

        internal static object GetDataItem27()
        {
            return ApiFacade.SessionProvider.GetDataItem27();
        }

        internal static object GetDataItem28()
        {
            return ApiFacade.SessionProvider.GetDataItem28();
        }

        internal static object GetDataItem29()
        {
            return ApiFacade.SessionProvider.GetDataItem29();
        }

        internal static object GetDataItem30()
        {
            return ApiFacade.SessionProvider.GetDataItem30();
        }

        internal static object GetDataItem31()
        {
            return ApiFacade.SessionProvider.GetDataItem31();
        }

        internal static object GetDataItem32()
        {
            return ApiFacade.SessionProvider.GetDataItem32();
        }

        internal static object GetDataItem33()
        {
            return ApiFacade.SessionProvider.GetDataItem33();
        }

        internal static object GetDataItem34()
        {
            return ApiFacade.SessionProvider.GetDataItem34();
        }

        internal static object GetDataItem35()
        {
            return ApiFacade.SessionProvider.GetDataItem35();
        }

        /// <summary>
        /// A null key throws ArgumentNullException here rather than returning false.
        /// </summary>
        internal static bool HashtableContainsKey(object table, object key) => ((Hashtable)table).ContainsKey(key);

        /// <summary>
        /// The Hashtable indexer returns null for a missing key, so null cannot tell "absent" apart
        /// from "stored null". Check HashtableContainsKey first when that matters.
        /// </summary>
        internal static object GetTableValue(object table, object key) => ((Hashtable)table)[key];

        /// <summary>
        /// Separators are tried in array order at each position. When one separator is a prefix of
        /// another, put the longer one first.
        /// </summary>
        internal static object SplitByStrings(object text, object separators, StringSplitOptions options) => ((string)text).Split((string[])separators, options);

        /// <summary>
        /// Regex.Match never returns null. A failed match comes back with Success false and empty
        /// Groups, so check Success before reading groups.
        /// </summary>
        internal static object RegexMatch(object input, object pattern, RegexOptions options)
        {
            return System.Text.RegularExpressions.Regex.Match((string)input, (string)pattern, options);
        }

        /// <summary>
        /// Group 0 is the whole match and numbered groups start at 1. An index past the last group
        /// returns a group with Success false instead of throwing.
        /// </summary>
        internal static object GetGroupByIndex(object groups, int index) => ((GroupCollection)groups)[index];

        internal static object GetActionUrl(object url)
        {
            return SolteTro.CheckData.Acturl((string)url);
        }

        /// <summary>
        /// This overload of IndexOf is culture-sensitive. A startIndex greater than the text length
        /// throws. A startIndex equal to the length returns -1, except that an empty value returns
        /// startIndex.
        /// </summary>
        internal static int StringIndexOf(object text, object value, int startIndex) => ((string)text).IndexOf((string)value, startIndex);

        /// <summary>
        /// Trim with no arguments strips all Unicode white space, not just spaces.
        /// </summary>
        internal static object StringTrim(object text) => ((string)text).Trim();

        internal static object GetSettingsDefault()
        {
            return LR.Properties.Settings.Default;
        }

        internal static object GetChartStyle(object settings) => ((LR.Properties.Settings)settings).Chart_Style;

        internal static object BuildTrackHtml(object items, DateTime thetime, DateTime thetime0, object text)
        {
            return SolteTro.CheckData.MakeTrackHtml((string[])items, thetime, thetime0, (string)text);
        }

        internal static object BuildPopStyleTrackHtml(object items, DateTime thetime, DateTime thetime0, object text)
        {
            return SolteTro.CheckData.MakePopStyleTrackHtml((string[])items, thetime, thetime0, (string)text);
        }

        /// <summary>
        /// A format item such as {2}, which is beyond the two arguments supplied, throws
        /// FormatException at run time. Null arguments are written as empty text.
        /// </summary>
        internal static object FormatString3(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// The result is negative when second is later than first. The subtraction ignores
        /// DateTime.Kind, so both values must be in the same clock.
        /// </summary>
        internal static TimeSpan GetTimeDifference(DateTime first, DateTime second)
        {
            return first - second;
        }

        /// <summary>
        /// Floor rounds toward negative infinity. For example, 2.7 gives 2 but -2.3 gives -3, so
        /// negative differences lose up to one more whole unit than truncation would.
        /// </summary>
        internal static double FloorValue(double value)
        {
            return System.Math.Floor(value);
        }

        internal static object GetDataItem36()
        {
            return ApiFacade.SessionProvider.GetDataItem36();
        }

        internal static object GetDataItem37()
        {
            return ApiFacade.SessionProvider.GetDataItem37();
        }

        internal static object GetPublicDataInstance()
        {
            return LR.PublicData.Instance;
        }

        internal static long CheckOperatorPurview(LR.Dialog.SetOperatorFrm.operatorkind kind)
        {
            return LR.PublicData.CheckPurview(kind);
        }

        internal static bool CheckKindAllowed(Access.BrowserStartupHelper.PageFlags flag)
        {
            return Access.BrowserStartupHelper.HasSiteFlag(flag);
        }

        internal static object GetSearchEngine2(object url)
        {
            return SolteTro.CheckData.GetSearchEngine((string)url);
        }

        internal static object GetDataItem38()
        {
            return ApiFacade.SessionProvider.GetDataItem38();
        }

        internal static object GetDataItem39()
        {
            return ApiFacade.SessionProvider.GetDataItem39();
        }

        internal static object FormatString2(object format, object arg0)
        {
            return string.Format((string)format, arg0);
        }

        /// <summary>
        /// The == and != operators on string handle null on both sides, unlike StringEquals. Two
        /// nulls count as equal, so this returns false for them.
        /// </summary>
        internal static bool StringNotEquals(object text, object other)
        {
            return (string)text != (string)other;
        }

        internal static object GetSearchKey2(object url)
        {
            return SolteTro.CheckData.GetSearchKey((string)url);
        }

        internal static object GetDataItem40()
        {
            return ApiFacade.SessionProvider.GetDataItem40();
        }

        internal static object GetLastUrl2(object text)
        {
            return SolteTro.CheckData.GetLastUrl((string)text);
        }

        internal static object GetDataItem41()
        {
            return ApiFacade.SessionProvider.GetDataItem41();
        }

        internal static bool IsBaiduAppMsgCenterUrl(object url)
        {
            return LR.XstManager.CheckIsBaiduAppMsgCenterUrl((string)url);
        }

        internal static object BuildInfoHtml(object items, object first, object second, object third)
        {
            return SolteTro.CheckData.MakeInfoHtml((string[])items, (string)first, (string)second, (string)third);
        }

        internal static object GetDataItem42()
        {
            return ApiFacade.SessionProvider.GetDataItem42();
        }

        internal static object GetFirstUrl2(object text)
        {
            return SolteTro.CheckData.GetFirstUrl((string)text);
        }

        internal static bool IsSiteIdValid()
        {
            return LR.CustomMade.CustomMadeMethod.JudgeSiteId_RENTEVAN();
        }

        internal static object GetDataItem43()
        {
            return ApiFacade.SessionProvider.GetDataItem43();
        }

        internal static object GetDataItem44()
        {
            return ApiFacade.SessionProvider.GetDataItem44();
        }

        internal static object GetDataItem45()
        {
            return ApiFacade.SessionProvider.GetDataItem45();
        }

        internal static object GetDataItem46()
        {
            return ApiFacade.SessionProvider.GetDataItem46();
        }

        internal static object GetDataItem47()
        {
            return ApiFacade.SessionProvider.GetDataItem47();
        }

        internal static object GetDataItem48()
        {
            return ApiFacade.SessionProvider.GetDataItem48();
        }

        internal static object BuildNotice2(object text)
        {
            return SolteTro.CheckData.BuildNotice((string)text);
        }

        /// <summary>
        /// These getters read fields straight from the visitor info object. The result is whatever
        /// the field holds, including null, with no defaulting applied.
        /// </summary>
        internal static object GetDevMac(object info) => ((LR.QuickAppUserInfo)info).devmac;

        /// <summary>
        /// AppendFormat returns the same builder it appends to, so calls can be chained on the
        /// returned object.
        /// </summary>
        internal static object AppendFormat2(object builder, object format, object arg0) => ((StringBuilder)builder).AppendFormat((string)format, arg0);

        internal static object GetDevBrand(object info) => ((LR.QuickAppUserInfo)info).devbrand;

        internal static object GetDevFactor(object info) => ((LR.QuickAppUserInfo)info).devfactor;

        internal static object GetDevVersion(object info) => ((LR.QuickAppUserInfo)info).devver;

        internal static object GetDevCode(object info) => ((LR.QuickAppUserInfo)info).devcode;

        internal static object GetSysName(object info) => ((LR.QuickAppUserInfo)info).sysname;

        internal static object GetSysVersion(object info) => ((LR.QuickAppUserInfo)info).sysver;

        internal static object GetRpName(object info) => ((LR.QuickAppUserInfo)info).rpname;

        internal static object GetRpVersion(object info) => ((LR.QuickAppUserInfo)info).rpver;

        internal static object GetSysLanguage(object info) => ((LR.QuickAppUserInfo)info).syslng;

        internal static object GetSysArea(object info) => ((LR.QuickAppUserInfo)info).sysarea;
    }
}
