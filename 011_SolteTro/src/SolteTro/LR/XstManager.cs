/*
 * Provides a flat set of static one-expression helpers on the partial XstManager class. Each
 * helper casts its object-typed arguments to a concrete type, makes one framework, library or
 * sibling call, and returns the result as object, bool, int, long or DateTime. Callers hold values
 * as plain object and route string building, HTTP handler access, JSON work, hashing, regular
 * expressions, DataRow reads and record field writes through these helpers. No helper keeps state
 * or checks arguments, so a wrong runtime type surfaces as InvalidCastException at the cast and a
 * null target as NullReferenceException at the member access. Every helper is marked NoInlining,
 * so the JIT keeps each as a separate call rather than folding its body into the caller.
 */
using System;
using System.Text;
using System.Web;       //HttpUtility.UrlEncode
using Excel = NPOI.SS.UserModel;
using SolteTro.LR;
using Zoos_Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Newtonsoft.Json.Converters;

using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using System.Data;
using SolteTro.LR.DS;
using System.Runtime.CompilerServices;

using System.Text.RegularExpressions;

namespace SolteTro.LR
{
    public partial class XstManager
    {
#pragma warning disable RCS1163 // Unused parameter.
#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Returns the Windows Forms product version string boxed as object, so it can be passed
        /// straight into the other string helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductVersion() => Application.ProductVersion;

        /// <summary>
        /// Uses the current culture's lowercasing, so results can differ by locale (the Turkish
        /// dotted I, for example), and a null argument throws at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object a) => ((string)a).ToLower();

        /// <summary>
        /// Local wall-clock time, not UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime() => DateTime.Now;

        /// <summary>
        /// Returns the same StringBuilder it appended to, so the result can be fed into the next
        /// Append helper; 42L appends the text "42".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLong(object a, long b) => ((StringBuilder)a).Append(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendChar(object a, char b) => ((StringBuilder)a).Append(b);

        /// <summary>
        /// A null b casts to a null string, which StringBuilder.Append treats as appending nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendString(object a, object b) => ((StringBuilder)a).Append((string)b);

        /// <summary>
        /// Forwards the value unchanged to ComputeHashString, so the input and output types are
        /// whatever that method defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Relay(object a) => ComputeHashString(a);

        /// <summary>
        /// Exactly three format arguments are supplied, so the pattern may use {0} to {2}, and a
        /// {3} placeholder throws FormatException; ("{0}-{1}-{2}", 1, "a", true) gives "1-a-True".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object a, object b, object c, object d) => string.Format((string)a, b, c, d);

        //URL调用
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpUrl(object a, object b) => ((HttpHandler)a).GetUrl((string)b);

        /// <summary>
        /// Reads the handler's Error flag as it stands; no request is made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object a) => ((HttpHandler)a).Error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object a) => ((HttpHandler)a).ErrorMsg;

        /// <summary>
        /// Serializes with Newtonsoft's default settings; a null argument yields the text "null".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeToJson(object a) => JsonConvert.SerializeObject(a);

        /// <summary>
        /// b must be an object[] whose elements fill {0}, {1} and so on in order; a placeholder
        /// past the array length throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatWithArray(object a, object b) => string.Format((string)a, (object[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteDebugLog(object a) => DebugLogger.debug((string)a);

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("ab", null) gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a, object b) => string.Concat((string)a, (string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckJObject(object a) => CheckData.Check_JObject((string)a);

        /// <summary>
        /// For a JObject the count is the number of properties, for a JArray the number of
        /// elements; {"a":1,"b":2} gives 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetContainerCount(object a) => ((JContainer)a).Count;

        /// <summary>
        /// Returns the JProperty wrapper (name plus value) rather than the value itself, and null
        /// when the name is absent; name matching is case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJProperty(object a, object b) => ((JObject)a).Property((string)b);

        /// <summary>
        /// Returns the property's value token, or null when the name is absent, so a missing key
        /// can be told apart from a JSON null, which comes back as a JValue of type Null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJObjectValue(object a, object b) => ((JObject)a)[(string)b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SendKfMessage(HttpRequestPM pm) => SendKfMsg(pm);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckInt(object a) => CheckData.Check_Int(a);

        /// <summary>
        /// Reads the shared PublicData.Instance; GetChatKindDS and GetChatKindTable then walk from
        /// that instance to its chat-kind dataset and then to its table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance() => PublicData.Instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindDS(object a) => ((PublicData)a).DSChatKind;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindTable(object a) => ((ChatKindDS)a).chatkindtb;

        /// <summary>
        /// b must be a char[] of separators; with StringSplitOptions.RemoveEmptyEntries, "a,,b"
        /// split on ',' yields ["a","b"], while None yields ["a","","b"].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object a, object b, StringSplitOptions c) => ((string)a).Split((char[])b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindLabel(object a, object b) => ((PublicData)a).GetChatKindText((string)b);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect lands in PublicData's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetMacAddressParam() => PublicData.SetCurrentMachineMacAddressToParam();

        /// <summary>
        /// value goes straight into the handler's Timeout with no range check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpTimeout(object a, int value) => ((HttpHandler)a).Timeout = value;

        /// <summary>
        /// Ordinal, case-sensitive search; an empty b always returns true and a null b throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsText(object a, object b) => ((string)a).Contains((string)b);

        /// <summary>
        /// b is a regular-expression pattern and c a replacement in which $1 and similar refer to
        /// groups; ("a1b22", "\\d+", "#") gives "a#b#".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object a, object b, object c) => Regex.Replace((string)a, (string)b, (string)c);

        /// <summary>
        /// Plain text replacement of every occurrence with no pattern syntax; an empty b throws
        /// ArgumentException, while a null c removes each occurrence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

        /// <summary>
        /// b lists the characters to strip from the start until one outside the set appears, and a
        /// null or empty array strips whitespace instead; "xxaxb" with ['x'] gives "axb".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimStartChars(object a, object b) => ((string)a).TrimStart((char[])b);

        /// <summary>
        /// Same rule applied at the end; "0.500" with ['0'] gives "0.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object a, object b) => ((string)a).TrimEnd((char[])b);

        /// <summary>
        /// 判断一个字符串，是否匹配或包含正则表达式匹配的字符。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RegexIsMatch(object a, object b) => Regex.IsMatch((string)a, (string)b);

#pragma warning disable RCS1229 // Use async/await when necessary.
        /// <summary>
        /// key is passed straight to GetPara; nothing here validates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingParam(object a, int key) => ((LRSettingsCache)a).GetPara(key);

        /// <summary>
        /// The cast uses Newtonsoft's string-to-JToken conversion, which wraps the text as a JSON
        /// string value without parsing it, so "{\"a\":1}" becomes a string token, not an object;
        /// ParseJObject and ParseJArray do the parsing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJToken(object a) => (JToken)(string)a;

        /// <summary>
        /// The indexer setter replaces an existing property or adds a new one, so unlike
        /// AddJProperty it does not fail on a name that is already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJObjectValue(object a, object b, object c) => ((JObject)a)[(string)b] = (JToken)c;

        /// <summary>
        /// Encoding.UTF8.GetBytes emits no byte-order mark, and "é" encodes as the two bytes C3 A9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding() => Encoding.UTF8;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringBytes(object a, object b) => ((Encoding)a).GetBytes((string)b);

        /// <summary>
        /// Looks an algorithm up by its configured name, such as "MD5" or "SHA256"; an unknown name
        /// returns null, and ComputeHashBytes would then throw on that null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateCryptoAlgorithm(object a) => CryptoConfig.CreateFromName((string)a);

        /// <summary>
        /// Hashes the whole array in one call; the output length depends on the algorithm, for
        /// example 16 bytes for MD5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ComputeHashBytes(object a, object b) => ((HashAlgorithm)a).ComputeHash((byte[])b);

        /// <summary>
        /// Produces uppercase hex pairs joined by hyphens, so {0x0A, 0xFF} gives "0A-FF"; callers
        /// needing plain hex must strip the hyphens themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BytesToHexString(object a) => BitConverter.ToString((byte[])a);

        /// <summary>
        /// The value is handed over as raw bytes, not as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHttpPostKey(object a, object b, object c) => ((HttpHandler)a).AddPostKey((string)b, (byte[])c);

        /// <summary>
        /// With no target type the result is a JToken tree (JObject, JArray or JValue) boxed as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeJson(object a) => JsonConvert.DeserializeObject((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckBool(object a) => CheckData.Check_Bool(a);

        /// <summary>
        /// Ordinal comparison through the string == operator; two nulls compare equal, and
        /// AreStringsDifferent is its exact negation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;

        /// <summary>
        /// Indexes the row by column name; an unknown name throws ArgumentException, and a database
        /// null comes back as DBNull.Value rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object a, object b) => ((DataRow)a)[(string)b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXstVisitorNew(object a) => IsXSTVisitor_ZNZX_New((DataRow)a);

        /// <summary>
        /// Decodes percent escapes as UTF-8 and turns '+' into a space, so "a%20b+c" gives "a b c".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a) => HttpUtility.UrlDecode((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object a, object b) => (string)a != (string)b;

        /// <summary>
        /// JObject.Add throws ArgumentException if the name already exists; SetJObjectValue
        /// overwrites instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddJProperty(object a, object b, object c) => ((JObject)a).Add((string)b, (JToken)c);

        /// <summary>
        /// Both this and BoolToJToken wrap the primitive in a JValue through Newtonsoft's implicit
        /// conversions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntToJToken(int a) => (JToken)a;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BoolToJToken(bool a) => (JToken)a;

        /// <summary>
        /// b selects indented or single-line output, and c is the converter array applied while
        /// writing, which may be empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToJsonString(object a, Newtonsoft.Json.Formatting b, object c) => ((JToken)a).ToString(b, (JsonConverter[])c);

        /// <summary>
        /// The text must hold a JSON object; array text, malformed text or null throws, so array
        /// text needs ParseJArray.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJObject(object a) => JObject.Parse((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJArray(object a) => JArray.Parse((string)a);

        /// <summary>
        /// From here most helpers write or read one field on product, coupon, diary, diary-book or
        /// item records; the record is not created here, so a null target throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductGoodsId(object a, object b) => ((BaiduNM_ProductData)a).goodsId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductGoodsName(object a, object b) => ((BaiduNM_ProductData)a).goodsName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductGoodsCover(object a, object b) => ((BaiduNM_ProductData)a).goodsCover = (string)b;

        /// <summary>
        /// Stores the int exactly as given; no unit or currency conversion happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductGoodsPrice(object a, int value) => ((BaiduNM_ProductData)a).goodsPrice = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductGoodsUrl(object a, object b) => ((BaiduNM_ProductData)a).goodsUrl = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductGoodsId(object a) => ((BaiduNM_ProductData)a).goodsId;

        /// <summary>
        /// Returns false once the enumerator has moved past its last element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AdvanceEnumerator(object a) => ((IEnumerator)a).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object a) => ((IDisposable)a).Dispose();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponHospitalName(object a, object b) => ((BaiduNM_CouponData)a).hospitalName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponId(object a, object b) => ((BaiduNM_CouponData)a).couponId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponName(object a, object b) => ((BaiduNM_CouponData)a).couponName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponPreferentialAmount(object a, int value) => ((BaiduNM_CouponData)a).preferentialAmount = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponThreshold(object a, int value) => ((BaiduNM_CouponData)a).threshold = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponItemId(object a, object b) => ((BaiduNM_CouponItemData)a).itemId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponItemName(object a, object b) => ((BaiduNM_CouponItemData)a).itemName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCouponItemName(object a) => ((BaiduNM_CouponItemData)a).itemName;

        /// <summary>
        /// Only one argument fills the pattern, so only {0} is valid; ("{0},", "x") appends "x,".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatText(object a, object b, object c) => ((StringBuilder)a).AppendFormat((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponItemNames(object a, object b) => ((BaiduNM_CouponData)a).itemNames = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckLong(object a) => CheckData.Check_Long(a);

        /// <summary>
        /// The coupon keeps the raw long here and a separate text field set by
        /// SetCouponBeginDateTime; nothing here keeps the two in step, and the end date follows the
        /// same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponBeginDate(object a, long value) => ((BaiduNM_CouponData)a).beginDate = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetCouponBeginDate(object a) => ((BaiduNM_CouponData)a).beginDate;

        /// <summary>
        /// The usecurtime flag is passed through unchanged; its effect is decided inside CheckData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime UnixTicksToDateTime(object a, bool usecurtime) => CheckData.UnixTicksToWindowTime(a, usecurtime);

        /// <summary>
        /// kind may be any enum value and is forwarded unchanged to DateTime_ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateTime(DateTime t, Enum kind) => CheckData.DateTime_ToString(t, kind);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponBeginDateTime(object a, object b) => ((BaiduNM_CouponData)a).beginDateTime = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponEndDate(object a, long value) => ((BaiduNM_CouponData)a).endDate = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetCouponEndDate(object a) => ((BaiduNM_CouponData)a).endDate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponEndDateTime(object a, object b) => ((BaiduNM_CouponData)a).endDateTime = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponReceivedNum(object a, int value) => ((BaiduNM_CouponData)a).receivedNum = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponRestNum(object a, int value) => ((BaiduNM_CouponData)a).restNum = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponUrl(object a, object b) => ((BaiduNM_CouponData)a).couponUrl = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponReceiveWay(object a, int value) => ((BaiduNM_CouponData)a).receiveWay = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCouponReceiveWay(object a) => ((BaiduNM_CouponData)a).receiveWay;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponReceiveWayInstruction(object a, object b) => ((BaiduNM_CouponData)a).receiveWayInstruction = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponStatus(object a, int value) => ((BaiduNM_CouponData)a).couponStatus = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCouponStatus(object a) => ((BaiduNM_CouponData)a).couponStatus;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCouponStatusInstruction(object a, object b) => ((BaiduNM_CouponData)a).couponStatusInstruction = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCouponId(object a) => ((BaiduNM_CouponData)a).couponId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryBookId(object a, object b) => ((BaiduNM_DiaryBookData)a).diaryBookId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryBookImgBefore(object a, object b) => ((BaiduNM_DiaryBookData)a).imgBefore = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryBookUrl(object a, object b) => ((BaiduNM_DiaryBookData)a).diaryBookUrl = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryId(object a, object b) => ((BaiduNM_DiaryData)a).diaryId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryDescription(object a, object b) => ((BaiduNM_DiaryData)a).discription = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryImg(object a, object b) => ((BaiduNM_DiaryData)a).img = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryUrl(object a, object b) => ((BaiduNM_DiaryData)a).diaryUrl = (string)b;

        /// <summary>
        /// The cast needs the exact List&lt;BaiduNM_DiaryData&gt; type; a list with a different
        /// element type throws InvalidCastException even if it holds the same objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDiaryListCount(object a) => ((List<BaiduNM_DiaryData>)a).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryBookDiaryCount(object a, int value) => ((BaiduNM_DiaryBookData)a).diaryCount = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryItemId(object a, object b) => ((BaiduNM_DiaryItemData)a).itemId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryItemName(object a, object b) => ((BaiduNM_DiaryItemData)a).itemName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDiaryItemName(object a) => ((BaiduNM_DiaryItemData)a).itemName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDiaryBookItemNames(object a, object b) => ((BaiduNM_DiaryBookData)a).itemNames = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDiaryBookId(object a) => ((BaiduNM_DiaryBookData)a).diaryBookId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoId(object a, object b) => ((BaiduNM_ItemInfoData)a).itemId = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemInfoName(object a, object b) => ((BaiduNM_ItemInfoData)a).itemName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemInfoId(object a) => ((BaiduNM_ItemInfoData)a).itemId;

        /// <summary>
        /// This, IsXstVisitorZnzx and IsXstVisitorNew each forward the same DataRow to a different
        /// IsXSTVisitor variant, so their results can differ for one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXstVisitor(object a) => IsXSTVisitor((DataRow)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXstVisitorZnzx(object a) => IsXSTVisitor_ZNZX((DataRow)a);

        /// <summary>
        /// a must be a Regex built by the caller, so the pattern and options come from there;
        /// Matches scans b lazily.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegexMatches(object a, object b) => ((Regex)a).Matches((string)b);

        /// <summary>
        /// Reading Count forces the scan over the whole input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatchCount(object a) => ((MatchCollection)a).Count;

        /// <summary>
        /// b is zero-based and must be below GetMatchCount, or ArgumentOutOfRangeException is
        /// thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchAt(object a, int b) => ((MatchCollection)a)[b];

        /// <summary>
        /// Accepts any Capture, including Match and Group, and returns the matched text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object a) => ((Capture)a).Value;

        /// <summary>
        /// Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
        /// counts as 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) => ((string)a).Length;

#pragma warning restore IDE0060 // Remove unused parameter
#pragma warning restore RCS1163 // Unused parameter.
#pragma warning restore RCS1229 // Use async/await when necessary.
    }
}
