/*
 * Provides static helpers that take loosely typed object arguments, cast each one to the concrete
 * type it needs, and hand it to a single framework, library or UCTGManager call, returning that
 * call's result unchanged. An argument of the wrong runtime type raises InvalidCastException at
 * the cast. A null reference passes the cast and then fails with NullReferenceException wherever a
 * member is called on it. The helpers keep no state of their own, so they can be called in any
 * order. They can be chained, for example UTF-8 encoding, then hashing, then hex text, or
 * configuring an HttpHandler before FetchUrl and then reading HasHttpError.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Zoos_Http;
using SolteTro.LR.Dialog;
using SolteTro.LR.DS;

namespace SolteTro.LR
{
    public partial class UCTGManager
    {
        internal static int CheckInt(object value)
        {
            return CheckData.Check_Int(value);
        }

        /// <summary>
        /// Passes all nine arguments to SendSignedRequest in the same order; only e is typed as
        /// int, so the others are not checked here.
        /// </summary>
        internal static object InvokeNineArgs(object a, object b, object c, object d, int e, object g, object h, object i, object k)
        {
            return SendSignedRequest(a, b, c, d, e, g, h, i, k);
        }

        internal static object InvokeSixArgs(object a, object b, object c, object d, object e, object g)
        {
            return SendRequest(a, b, c, d, e, g);
        }

        internal static object InvokeFourArgs(object a, object b, object c, object d)
        {
            return SendSimpleRequest(a, b, c, d);
        }

        internal static object InvokeSixArgsAlt(object a, object b, object c, object d, object e, object g)
        {
            return SendAlternateRequest(a, b, c, d, e, g);
        }

        internal static object InvokeFiveArgs(object a, object b, object c, object d, object e)
        {
            return SendFiveFieldRequest(a, b, c, d, e);
        }

        internal static object InvokeOneArg(object a)
        {
            return ProcessSingleValue(a);
        }

        /// <summary>
        /// Each handler setter below mutates the HttpHandler passed in, so the change is seen by
        /// every later caller that shares that instance.
        /// </summary>
        internal static void SetKeepAlive(object handler, bool value)
        {
            ((HttpHandler)handler).KeepAlive = value;
        }

        internal static void SetPostMode(object handler, int value)
        {
            ((HttpHandler)handler).PostMode = value;
        }

        internal static void SetUseGlobalWebProxy(object handler, bool value)
        {
            ((HttpHandler)handler).IsUseGlobalDefaultWebProxy = value;
        }

        /// <summary>
        /// Both key and value must be strings or null; a boxed number fails the cast instead of
        /// being converted to text.
        /// </summary>
        internal static void AddPostField(object handler, object key, object value)
        {
            ((HttpHandler)handler).AddPostKey((string)key, (string)value);
        }

        /// <summary>
        /// Returns the shared Properties.Settings.Default instance that GetWebsiteId and
        /// GetLoginName expect as their settings argument.
        /// </summary>
        internal static object GetSettings()
        {
            return Properties.Settings.Default;
        }

        internal static object GetWebsiteId(object settings)
        {
            return ((Properties.Settings)settings).websiteid;
        }

        internal static object UrlEncodeText(object text)
        {
            return HttpUtility.UrlEncode((string)text);
        }

        internal static object GetLoginName(object settings)
        {
            return ((Properties.Settings)settings).loginname;
        }

        internal static object GetProductVersion()
        {
            return Application.ProductVersion;
        }

        /// <summary>
        /// ToLower uses the current culture, so the result for a given input can differ between
        /// machine locales.
        /// </summary>
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }

        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Each Append helper returns the same StringBuilder it was given, so a caller can chain
        /// appends on the returned builder.
        /// </summary>
        internal static object AppendLong(object builder, long value)
        {
            return ((StringBuilder)builder).Append(value);
        }

        internal static object AppendChar(object builder, char value)
        {
            return ((StringBuilder)builder).Append(value);
        }

        internal static object AppendText(object builder, object value)
        {
            return ((StringBuilder)builder).Append((string)value);
        }

        internal static object ForwardToHelper(object a)
        {
            return ForwardedHelper(a);
        }

        internal static object FormatFour(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }

        internal static object FetchUrl(object handler, object url)
        {
            return ((HttpHandler)handler).GetUrl((string)url);
        }

        /// <summary>
        /// Reads the handler's Error property; it only means something after a request such as
        /// FetchUrl has run on that handler.
        /// </summary>
        internal static bool HasHttpError(object handler)
        {
            return ((HttpHandler)handler).Error;
        }

        internal static bool ContainsText(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        internal static object GetChatKind(object publicData)
        {
            return ((PublicData)publicData).DSChatKind;
        }

        internal static object GetChatKindTable(object chatKind)
        {
            return ((ChatKindDS)chatKind).chatkindtb;
        }

        /// <summary>
        /// With StringSplitOptions.RemoveEmptyEntries, splitting "a,,b" on ',' gives ["a","b"];
        /// SplitByChars below keeps the empty piece and gives ["a","","b"].
        /// </summary>
        internal static object SplitWithOptions(object text, object separators, StringSplitOptions options)
        {
            return ((string)text).Split((char[])separators, options);
        }

        internal static object LookupChatKindText(object publicData, object kind)
        {
            return ((PublicData)publicData).GetChatKindText((string)kind);
        }

        internal static object SerializeToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        internal static object AppendInt(object builder, int value)
        {
            return ((StringBuilder)builder).Append(value);
        }

        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }

        internal static object EncodeToBytes(object encoding, object text)
        {
            return ((Encoding)encoding).GetBytes((string)text);
        }

        /// <summary>
        /// CryptoConfig.CreateFromName returns null for a name it does not recognise;
        /// ComputeHashBytes then fails with NullReferenceException rather than at this step.
        /// </summary>
        internal static object CreateCryptoAlgorithm(object name)
        {
            return CryptoConfig.CreateFromName((string)name);
        }

        /// <summary>
        /// The algorithm object must derive from HashAlgorithm; the result's length depends on the
        /// algorithm chosen by name.
        /// </summary>
        internal static object ComputeHashBytes(object algorithm, object data)
        {
            return ((HashAlgorithm)algorithm).ComputeHash((byte[])data);
        }

        /// <summary>
        /// BitConverter.ToString writes uppercase hex pairs separated by hyphens, for example bytes
        /// 0x0A and 0xFF become "0A-FF".
        /// </summary>
        internal static object BytesToHexString(object data)
        {
            return BitConverter.ToString((byte[])data);
        }

        /// <summary>
        /// string.Replace substitutes every occurrence, for example replacing "-" with "" turns
        /// "0A-FF" into "0AFF".
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static object FormatTwo(object format, object arg0)
        {
            return string.Format((string)format, arg0);
        }

        internal static bool IsVisitorSwtChatRow(object row)
        {
            return IsUCTGVisitorSwtChat((DataRow)row);
        }

        internal static bool IsVisitorRow(object row)
        {
            return IsUCTGVisitorZNZX((DataRow)row);
        }

        /// <summary>
        /// Looks up the column by name; a column name the row's table lacks throws
        /// ArgumentException from DataRow.
        /// </summary>
        internal static object GetRowField(object row, object column)
        {
            return ((DataRow)row)[(string)column];
        }

        /// <summary>
        /// StartsWith and EndsWith with a single string argument compare using the current culture,
        /// not ordinally.
        /// </summary>
        internal static bool StartsWithText(object text, object value)
        {
            return ((string)text).StartsWith((string)value);
        }

        internal static bool IsAdminUser(object publicData)
        {
            return ((PublicData)publicData).IsAdmin;
        }

        internal static long CheckPurview(SetOperatorFrm.operatorkind kind)
        {
            return PublicData.CheckPurview(kind);
        }

        internal static object SplitByChars(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        internal static bool EndsWithText(object text, object value)
        {
            return ((string)text).EndsWith((string)value);
        }

        internal static object ReplaceRegexWithOptions(object input, object pattern, object replacement, RegexOptions options)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        internal static object SplitByStrings(object text, object separators, StringSplitOptions options)
        {
            return ((string)text).Split((string[])separators, options);
        }

        /// <summary>
        /// Returns -1 when value is absent; passing that -1 on to SubstringFrom or SubstringRange
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        internal static int IndexOfText(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        internal static int GetLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// For "ab=cd", IndexOfText(text, "=") is 2, so SubstringFrom(text, 3) yields "cd".
        /// </summary>
        internal static object SubstringFrom(object text, int startIndex)
        {
            return ((string)text).Substring(startIndex);
        }

        /// <summary>
        /// startIndex plus length must not exceed the string's length, or Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object SubstringRange(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        internal static int LastIndexOfText(object text, object value)
        {
            return ((string)text).LastIndexOf((string)value);
        }

        internal static object FormatThree(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        internal static object UrlDecodeText(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// The string == operator compares contents ordinally, and two nulls compare equal.
        /// </summary>
        internal static bool TextEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static int IndexOfTextWithComparison(object text, object value, StringComparison comparison)
        {
            return ((string)text).IndexOf((string)value, comparison);
        }

        /// <summary>
        /// Runs without a timeout or options; the pattern must be valid .NET regex syntax or
        /// Regex.Replace throws ArgumentException.
        /// </summary>
        internal static object ReplaceRegexText(object input, object pattern, object replacement)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement);
        }
    }
}
