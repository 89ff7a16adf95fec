/*
 * Static shims that take loosely typed object arguments, cast them to a concrete type and make one
 * call on the HTTP handler, settings, shared data, string, StringBuilder, regex, hashing or
 * encoding APIs, or pass them on to other SoGouTGManage methods. Nothing here holds state: each
 * shim reads or changes only what its arguments expose. Callers must pass objects of exactly the
 * cast type, because a mismatch throws InvalidCastException, and a null receiver fails when its
 * member is called. To walk regex matches, get an enumerator, call MoveNextItem until it returns
 * false, and read GetCurrentItem only after it returns true.
 */
using SolteTro.LR.Dialog;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR
{
    public partial class SoGouTGManage
    {
        /// <summary>
        /// Passes its three arguments unchanged, in the same order, to BuildSignedPayload and
        /// returns that result as it is.
        /// </summary>
        internal static object ForwardThreeArgs(object a, object b, object c)
        {
            return BuildSignedPayload(a, b, c);
        }

        /// <summary>
        /// Passes all five arguments, in the same order, to BuildSignedUrl and performs no casts
        /// itself.
        /// </summary>
        internal static object ForwardFiveArgs(object a, object b, object c, object d, object e)
        {
            return BuildSignedUrl(a, b, c, d, e);
        }

        /// <summary>
        /// Passes its four arguments in order to BuildSignedQuery and returns that result without
        /// change.
        /// </summary>
        internal static object ForwardFourArgs(object a, object b, object c, object d)
        {
            return BuildSignedQuery(a, b, c, d);
        }

        internal static object ForwardOneArg(object a)
        {
            return DecodeText(a);
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the argument is an HttpHandler; the flag is
        /// written straight to the handler's KeepAlive property.
        /// </summary>
        internal static void SetHttpKeepAlive(object a, bool value)
        {
            ((HttpHandler)a).KeepAlive = value;
        }

        internal static void SetHttpPostMode(object a, int value)
        {
            ((HttpHandler)a).PostMode = value;
        }

        internal static void SetUseGlobalProxy(object a, bool value)
        {
            ((HttpHandler)a).IsUseGlobalDefaultWebProxy = value;
        }

        /// <summary>
        /// Both the key and the value are cast to string before AddPostKey, so any other non-null
        /// type throws before the handler is touched.
        /// </summary>
        internal static void AddHttpPostKey(object a, object b, object c)
        {
            ((HttpHandler)a).AddPostKey((string)b, (string)c);
        }

        internal static object GetSettingsDefault()
        {
            return Settings.Default;
        }

        internal static object GetWebsiteId(object a)
        {
            return ((Settings)a).websiteid;
        }

        /// <summary>
        /// HttpUtility.UrlEncode turns spaces into '+' and other reserved characters into %XX
        /// escapes, so "a b&amp;c" becomes "a+b%26c".
        /// </summary>
        internal static object UrlEncodeText(object a)
        {
            return HttpUtility.UrlEncode((string)a);
        }

        internal static object GetLoginName(object a)
        {
            return ((Settings)a).loginname;
        }

        internal static object GetProductVersion()
        {
            return Application.ProductVersion;
        }

        /// <summary>
        /// ToLower uses the current culture, so the result can vary with the machine's locale for
        /// some letters.
        /// </summary>
        internal static object ToLowerText(object a)
        {
            return ((string)a).ToLower();
        }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Each Append shim returns the same StringBuilder it was given, so calls can be chained on
        /// the result.
        /// </summary>
        internal static object AppendLong(object a, long b)
        {
            return ((StringBuilder)a).Append(b);
        }

        internal static object AppendChar(object a, char b)
        {
            return ((StringBuilder)a).Append(b);
        }

        internal static object AppendString(object a, object b)
        {
            return ((StringBuilder)a).Append((string)b);
        }

        internal static object ResolveKeyText(object a)
        {
            return LookupKeyText(a);
        }

        /// <summary>
        /// The format string's placeholders {0} to {2} take the three values; an index of 3 or
        /// higher throws FormatException.
        /// </summary>
        internal static object FormatFourArgs(object a, object b, object c, object d)
        {
            return string.Format((string)a, b, c, d);
        }

        internal static object GetHttpUrl(object a, object b)
        {
            return ((HttpHandler)a).GetUrl((string)b);
        }

        internal static bool GetHttpError(object a)
        {
            return ((HttpHandler)a).Error;
        }

        /// <summary>
        /// Contains(string) compares ordinally and throws ArgumentNullException if the searched-for
        /// text is null.
        /// </summary>
        internal static bool StringContains(object a, object b)
        {
            return ((string)a).Contains((string)b);
        }

        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        internal static object GetChatKind(object a)
        {
            return ((PublicData)a).DSChatKind;
        }

        internal static object GetChatKindTable(object a)
        {
            return ((ChatKindDS)a).chatkindtb;
        }

        /// <summary>
        /// With StringSplitOptions.RemoveEmptyEntries, "a,,b" split on ',' gives two items; with
        /// None it gives three, including an empty one.
        /// </summary>
        internal static object SplitByCharsWithOptions(object a, object b, StringSplitOptions c)
        {
            return ((string)a).Split((char[])b, c);
        }

        internal static object GetChatKindLabel(object a, object b)
        {
            return ((PublicData)a).GetChatKindText((string)b);
        }

        internal static object SerializeToJson(object a)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(a);
        }

        internal static object AppendInt(object a, int b)
        {
            return ((StringBuilder)a).Append(b);
        }

        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }

        internal static object EncodeToBytes(object a, object b)
        {
            return ((Encoding)a).GetBytes((string)b);
        }

        /// <summary>
        /// CryptoConfig.CreateFromName returns null for an unknown algorithm name, and that null
        /// then fails inside ComputeHashBytes.
        /// </summary>
        internal static object CreateCryptoAlgorithm(object a)
        {
            return System.Security.Cryptography.CryptoConfig.CreateFromName((string)a);
        }

        internal static object ComputeHashBytes(object a, object b)
        {
            return ((System.Security.Cryptography.HashAlgorithm)a).ComputeHash((byte[])b);
        }

        /// <summary>
        /// BitConverter.ToString writes uppercase hex pairs joined by hyphens, so the bytes 0x0A,
        /// 0xFF become "0A-FF".
        /// </summary>
        internal static object BytesToHexString(object a)
        {
            return System.BitConverter.ToString((byte[])a);
        }

        /// <summary>
        /// Replaces every occurrence, not only the first; an empty search string throws
        /// ArgumentException.
        /// </summary>
        internal static object ReplaceText(object a, object b, object c)
        {
            return ((string)a).Replace((string)b, (string)c);
        }

        internal static object FormatTwoArgs(object a, object b)
        {
            return string.Format((string)a, b);
        }

        internal static bool IsSwtChatVisitor(object a)
        {
            return IsSoGouTGVisitorSwtChat((DataRow)a);
        }

        internal static bool IsSoGouZnzxVisitor(object a)
        {
            return IsSoGouTGVisitorSoGouZNZX((DataRow)a);
        }

        /// <summary>
        /// Indexing a DataRow by column name throws ArgumentException if the table has no such
        /// column; a database null comes back as DBNull.Value, not null.
        /// </summary>
        internal static object GetDataRowValue(object a, object b)
        {
            return ((DataRow)a)[(string)b];
        }

        /// <summary>
        /// StartsWith(string) uses culture-sensitive comparison, unlike Contains above.
        /// </summary>
        internal static bool StartsWithText(object a, object b)
        {
            return ((string)a).StartsWith((string)b);
        }

        internal static bool IsAdminUser(object a)
        {
            return ((PublicData)a).IsAdmin;
        }

        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind k)
        {
            return PublicData.CheckPurview(k);
        }

        /// <summary>
        /// Returns -1 when the text is absent; passing that -1 straight to SubstringFrom or
        /// SubstringRange would throw ArgumentOutOfRangeException.
        /// </summary>
        internal static int LastIndexOfText(object a, object b)
        {
            return ((string)a).LastIndexOf((string)b);
        }

        /// <summary>
        /// The second int is a length, not an end index: "abcdef" with 2 and 3 gives "cde".
        /// </summary>
        internal static object SubstringRange(object a, int b, int c)
        {
            return ((string)a).Substring(b, c);
        }

        internal static object SubstringFrom(object a, int b)
        {
            return ((string)a).Substring(b);
        }

        /// <summary>
        /// The char overload of IndexOf is ordinal and returns -1 when the character is not found.
        /// </summary>
        internal static int IndexOfChar(object a, char b)
        {
            return ((string)a).IndexOf(b);
        }

        internal static object FormatThreeArgs(object a, object b, object c)
        {
            return string.Format((string)a, b, c);
        }

        /// <summary>
        /// UrlDecode reverses UrlEncode, turning "a+b%26c" back into "a b&amp;c".
        /// </summary>
        internal static object UrlDecodeText(object a)
        {
            return HttpUtility.UrlDecode((string)a);
        }

        /// <summary>
        /// Without options, empty pieces are kept, so "a,,b" gives three items.
        /// </summary>
        internal static object SplitByChars(object a, object b)
        {
            return ((string)a).Split((char[])b);
        }

        /// <summary>
        /// The == operator accepts null on either side, while StringEquals below throws if its
        /// first argument is null.
        /// </summary>
        internal static bool AreStringsEqual(object a, object b)
        {
            return (string)a == (string)b;
        }

        internal static object GetChatBootstrap()
        {
            return ApiFacade.SessionProvider.GetInstance();
        }

        internal static bool EndsWithText(object a, object b)
        {
            return ((string)a).EndsWith((string)b);
        }

        /// <summary>
        /// The pattern is compiled and applied on each call; the RegexOptions, such as IgnoreCase,
        /// control how it matches.
        /// </summary>
        internal static object ReplaceRegexWithOptions(object a, object b, object c, RegexOptions d)
        {
            return Regex.Replace((string)a, (string)b, (string)c, d);
        }

        internal static object MatchRegexCollection(object a, object b)
        {
            return ((Regex)a).Matches((string)b);
        }

        /// <summary>
        /// The enumerator starts before the first match, so MoveNextItem must return true before
        /// GetCurrentItem is read.
        /// </summary>
        internal static object GetMatchEnumerator(object a)
        {
            return ((MatchCollection)a).GetEnumerator();
        }

        internal static object GetCurrentItem(object a)
        {
            return ((IEnumerator)a).Current;
        }

        internal static object GetMatchGroups(object a)
        {
            return ((Match)a).Groups;
        }

        /// <summary>
        /// A group name that the pattern does not define yields a group whose Success is false
        /// instead of an exception.
        /// </summary>
        internal static object GetGroupByName(object a, object b)
        {
            return ((GroupCollection)a)[(string)b];
        }

        internal static object GetCaptureValue(object a)
        {
            return ((Capture)a).Value;
        }

        internal static bool MoveNextItem(object a)
        {
            return ((IEnumerator)a).MoveNext();
        }

        /// <summary>
        /// Throws InvalidCastException if the object does not implement IDisposable.
        /// </summary>
        internal static void DisposeResource(object a)
        {
            ((IDisposable)a).Dispose();
        }

        internal static object GetSettingsParameter(object a, int key)
        {
            return ((LRSettingsCache)a).GetPara(key);
        }

        internal static object GetChartStyle(object a)
        {
            return ((Settings)a).Chart_Style;
        }

        /// <summary>
        /// Uses ordinal, case-sensitive comparison; a null second argument returns false.
        /// </summary>
        internal static bool StringEquals(object a, object b)
        {
            return ((string)a).Equals((string)b);
        }

        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return string.Concat((string)a, (string)b, (string)c);
        }

        /// <summary>
        /// Reading Count forces the regex to find every match in the input up front.
        /// </summary>
        internal static int GetMatchCount(object a)
        {
            return ((MatchCollection)a).Count;
        }

        /// <summary>
        /// Index 0 is the whole match and explicit groups start at 1; an index past the last group
        /// yields an unsuccessful group.
        /// </summary>
        internal static object GetGroupByIndex(object a, int b)
        {
            return ((GroupCollection)a)[b];
        }

        internal static object SplitByStringsWithOptions(object a, object b, StringSplitOptions c)
        {
            return ((string)a).Split((string[])b, c);
        }

        internal static int IndexOfText(object a, object b)
        {
            return ((string)a).IndexOf((string)b);
        }

        internal static int GetStringLength(object a)
        {
            return ((string)a).Length;
        }

        /// <summary>
        /// The StringComparison argument controls case and culture, so OrdinalIgnoreCase finds
        /// "ABC" in "xabc" at index 1.
        /// </summary>
        internal static int IndexOfTextWithComparison(object a, object b, StringComparison c)
        {
            return ((string)a).IndexOf((string)b, c);
        }

        /// <summary>
        /// Uses the static Regex.Replace with default options, so matching is case-sensitive.
        /// </summary>
        internal static object ReplaceRegexText(object a, object b, object c)
        {
            return Regex.Replace((string)a, (string)b, (string)c);
        }

        internal static void InvokeLegacyStartup()
        {
            RuntimeSupport.Bootstrap.Preload();
        }
    }
}
