/*
 * Static forwarding helpers for the import code. Most methods take their reference inputs as
 * object, cast them to a concrete type (Capture, Match, string, a record class, a list or the
 * settings object), and then either read or write one member or forward to a single framework or
 * application call. These methods keep no state of their own, so they can be called in any order.
 * The only ordering comes from chaining one result into the next, as in FindRegexMatches, then
 * GetMatchGroups and GetGroupAt, then the Capture readers. Passing the wrong type throws
 * InvalidCastException, and passing null where a member is then read throws
 * NullReferenceException. Each method is marked NoInlining, so the JIT keeps it as its own call
 * frame instead of merging it into the caller.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.Data.SQLite;
using SolteTro;
using Newtonsoft.Json;
using SolteTro.LR;
using SolteTro.LR.Properties;
using BrowserLaunch;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        /// <summary>
        /// Reads the zero-based start of a match, group or capture in the input string; Match and
        /// Group both derive from Capture, so any of them can be passed. For pattern "b+" on
        /// "aabbb", the match Index is 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatchIndex(object a)
        {
            return ((Capture)a).Index;
        }

        /// <summary>
        /// Length in characters of the captured text; with "b+" on "aabbb" it is 3, so Index plus
        /// Length (5) is the position just past the match. An unsuccessful group reports 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCaptureLength(object a)
        {
            return ((Capture)a).Length;
        }

        /// <summary>
        /// Runs Regex.Matches with the given options and returns the MatchCollection as object; the
        /// collection is evaluated lazily, so matching happens as it is enumerated. A malformed
        /// pattern throws ArgumentException at once, and a null input or pattern throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindRegexMatches(object a, object b, RegexOptions c)
        {
            return Regex.Matches((string)a, (string)b, c);
        }

        /// <summary>
        /// Forwards the string unchanged to CheckData.CleanMsgHtmlOnlyLeftContent and returns its
        /// result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanMsgHtml(object a)
        {
            return SolteTro.CheckData.CleanMsgHtmlOnlyLeftContent((string)a);
        }

        /// <summary>
        /// Returns the groups of a Match for indexing with GetGroupAt; index 0 holds the whole
        /// match and 1 onward the parenthesized groups in pattern order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchGroups(object a)
        {
            return ((Match)a).Groups;
        }

        /// <summary>
        /// GroupCollection's integer indexer does not throw for a number outside the pattern's
        /// groups; it returns a group whose Success is false and whose Value is empty, so a
        /// following GetCaptureValue yields an empty string rather than an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupAt(object a, int b)
        {
            return ((GroupCollection)a)[b];
        }

        /// <summary>
        /// Returns the captured text; for a whole Match this equals the substring starting at Index
        /// and running Length characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object a)
        {
            return ((Capture)a).Value;
        }

        /// <summary>
        /// Passes the value and flag through to AppHelper.ApplyReplacementRules unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertWithFlag(object a, bool b)
        {
            return AppHelper.ApplyReplacementRules(a, b);
        }

        /// <summary>
        /// Serializes with Json.NET's default settings; a null argument yields the text "null".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeToJson(object a)
        {
            return JsonConvert.SerializeObject(a);
        }

        /// <summary>
        /// The argument must be a List of ChatWordsRecord, not just any list, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatWordsCount(object a)
        {
            return ((List<ChatWordsRecord>)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorMsgCiteMsgId(object a)
        {
            return ((ChatWordsRecord)a).VisitorMsgCiteMsgID;
        }

        /// <summary>
        /// Setter counterpart of GetVisitorMsgCiteMsgId; b must be a string or null, since the cast
        /// to string throws for any other type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisitorMsgCiteMsgId(object a, object b)
        {
            ((ChatWordsRecord)a).VisitorMsgCiteMsgID = (string)b;
        }

        /// <summary>
        /// The three SWT readers return separate identifiers of one
        /// QuDaoInfoWhenReceiveVisitorMsgModel; each casts afresh, so the same model object is
        /// passed to each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoSwtId(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).SWTID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoSwtCid(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).SWTCID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoSwtSid(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).SWTSID;
        }

        /// <summary>
        /// EndsWith with only a string argument compares culture-sensitively under the current
        /// culture; a null suffix throws ArgumentNullException and an empty suffix returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object a, object b)
        {
            return ((string)a).EndsWith((string)b);
        }

        /// <summary>
        /// Replaces every match of the pattern, not just the first, and the replacement may use
        /// substitutions: pattern "(\d+)" with "[$1]" turns "a12b" into "a[12]b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceByRegex(object a, object b, object c)
        {
            return Regex.Replace((string)a, (string)b, (string)c);
        }

        /// <summary>
        /// Forwards any object to CheckData.Check_Bool and returns its answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckBool(object a)
        {
            return SolteTro.CheckData.Check_Bool(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatWordsKind(object a)
        {
            return ((ChatWordsRecord)a).pm4_kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetChatWordsAmendTime(object a)
        {
            return ((ChatWordsRecord)a).pm4_amendtime;
        }

        /// <summary>
        /// Forwards all ten arguments in the same order to CheckData.MakeChatHtml; since most are
        /// typed object, reordering parameters here would silently swap values there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeChatHtml(int kind, object a, object b, object c, object d, bool isHistory, object e, object g, object h, object k)
        {
            return SolteTro.CheckData.MakeChatHtml(kind, a, b, c, d, isHistory, e, g, h, k);
        }

        /// <summary>
        /// Forwards the three flag-and-count pairs in the same order to
        /// XstManager.CreateBaiduNMDataForDB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateBaiduNmData(bool isContainNMProduct, int nmProductCount, bool isContainNMCoupon, int nmCouponCount, bool isContainNMAnLi, int nmAnLiCount)
        {
            return SolteTro.LR.XstManager.CreateBaiduNMDataForDB(isContainNMProduct, nmProductCount, isContainNMCoupon, nmCouponCount, isContainNMAnLi, nmAnLiCount);
        }

        /// <summary>
        /// Forwards any object to CheckData.Check_Decimal and returns its decimal answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal CheckDecimal(object a)
        {
            return SolteTro.CheckData.Check_Decimal(a);
        }

        /// <summary>
        /// The YKTRecord setters each write one property on the record passed in, changing it in
        /// place for every holder of that reference; the string setters throw InvalidCastException
        /// for a non-string value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktPid(object a, long value)
        {
            ((YKTRecord)a).pm6_pid = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktM0(object a, decimal value)
        {
            ((YKTRecord)a).Measure0 = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktM1(object a, decimal value)
        {
            ((YKTRecord)a).Measure1 = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktSiteId(object a, object b)
        {
            ((YKTRecord)a).pm6_siteid = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktP1(object a, object b)
        {
            ((YKTRecord)a).Param1 = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktR1(object a, object b)
        {
            ((YKTRecord)a).Result1 = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktSkey(object a, object b)
        {
            ((YKTRecord)a).pm6_skey = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetYktDc(object a, object b)
        {
            ((YKTRecord)a).Descriptor = (string)b;
        }

        /// <summary>
        /// DateTime comparison and subtraction use Ticks only and ignore Kind, so a UTC time and a
        /// local time with the same clock reading compare equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateTimeNotEqual(DateTime a, DateTime b)
        {
            return a != b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateTimeGreater(DateTime a, DateTime b)
        {
            return a > b;
        }

        /// <summary>
        /// Subtracts b from a, so the TimeSpan is negative when a is earlier; 10:05 minus 10:00
        /// gives 5 minutes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan DateTimeDifference(DateTime a, DateTime b)
        {
            return a - b;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with halves going to the even neighbour,
        /// so 2.5 gives 2 and 3.5 gives 4; NaN or values outside the Int32 range throw
        /// OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DoubleToInt(double a)
        {
            return Convert.ToInt32(a);
        }

        /// <summary>
        /// Fills placeholders {0} to {2} from b, c and d; a {3} or higher in the format throws
        /// FormatException, and a null argument prints as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object a, object b, object c, object d)
        {
            return string.Format((string)a, b, c, d);
        }

        /// <summary>
        /// The argument must be the SolteTro.LR.Properties.Settings instance; this returns its
        /// loginname value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).loginname;
        }

        /// <summary>
        /// Returns -1 when b does not occur and 0 when b is empty; c decides how case and culture
        /// are handled, and a null b throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object a, object b, StringComparison c)
        {
            return ((string)a).IndexOf((string)b, c);
        }

        /// <summary>
        /// These Judge helpers take no arguments, so their answer rests entirely on
        /// CustomMadeMethod; the two History variants pass one string through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdMrr()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_MRR();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteMrg()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteMRG();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeMrrHistory(object a)
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeMrrHistoryRight((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdOnlyMol()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_Only_MOL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdNcgNadNcuNauLut()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_NCG_NAD_NCU_NAU_LUT();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeMolHistory(object a)
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeMolHistoryRight((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsOperator(object a)
        {
            return ((ChatWordsRecord)a).pm4_operator;
        }

        /// <summary>
        /// Unlike DateTimeGreater, this is also true when the two times are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateTimeGreaterOrEqual(DateTime a, DateTime b)
        {
            return a >= b;
        }

        /// <summary>
        /// Reads a boolean setting from the same Settings instance that GetLoginName takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIgnoreVisitorMsgFlag(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).IgnoreVisitorMsgWhenRobotResponseForAverageResponseTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsText(object a)
        {
            return ((ChatWordsRecord)a).pm4_text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoubleListCount(object a)
        {
            return ((List<double>)a).Count;
        }

        /// <summary>
        /// Math.Round with a digit count rounds halves to even: 0.125 to 2 digits gives 0.12, and
        /// 0.375 gives 0.38. b must be 0 to 15, or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundDouble(double a, int b)
        {
            return Math.Round(a, b);
        }

        /// <summary>
        /// Empties the caller's list in place; every holder of that list sees it empty, and
        /// GetDoubleListCount then returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDoubleList(object a)
        {
            ((List<double>)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTrackRecordCount(object a)
        {
            return ((List<TrackRecord>)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackUrl(object a)
        {
            return ((TrackRecord)a).pm3_url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackRefer(object a)
        {
            return ((TrackRecord)a).pm3_refer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackSearchKey(object a)
        {
            return ((TrackRecord)a).pm3_searchkey;
        }

        /// <summary>
        /// string.Compare with an ignore-case flag is culture-sensitive and returns negative, zero
        /// or positive; null sorts before any string, and two nulls compare as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareText(object a, object b, bool c)
        {
            return string.Compare((string)a, (string)b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQuDaoRecordCount(object a)
        {
            return ((List<QuDaoInfoWhenReceiveVisitorMsgModel>)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoSid(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).QuDaoSID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoChannelName(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).ChannelName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoQueryWord(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).QueryWord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoBuyWord(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).BuyWord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoAduserId(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).AduserID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuDaoKeyWordId(object a)
        {
            return ((QuDaoInfoWhenReceiveVisitorMsgModel)a).KeyWordID;
        }

        /// <summary>
        /// Passes the value through to AppHelper.HasSkippableValue and returns its answer
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateWithBridge(object a)
        {
            return AppHelper.HasSkippableValue(a);
        }

        /// <summary>
        /// Clears the dictionary in place, so any other reference to it sees the entries removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringDictionary(object a)
        {
            ((Dictionary<string, string>)a).Clear();
        }

        /// <summary>
        /// Takes no arguments and returns, as object, whatever
        /// ServiceBridge.BridgeFactory.djHJGX86r43 produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBridgeObject()
        {
            return ServiceBridge.BridgeFactory.djHJGX86r43();
        }

        /// <summary>
        /// Removes leading characters found in b; if b is null or an empty array, leading white
        /// space is removed instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimStartChars(object a, object b)
        {
            return ((string)a).TrimStart((char[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetChatWordsPid(object a)
        {
            return ((ChatWordsRecord)a).pm4_pid;
        }

        /// <summary>
        /// The ten extend-field readers map by number, so GetChatWordsExtendField1 reads
        /// pm4_extendfield1 and so on up to 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField1(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField2(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField3(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField4(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField5(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField6(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField7(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField8(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField9(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatWordsExtendField10(object a)
        {
            return ((ChatWordsRecord)a).pm4_extendfield10;
        }

        /// <summary>
        /// Elements of b fill the placeholders by position, with element 0 going to {0}; a
        /// placeholder past the array's last index throws FormatException, and a null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatWithArray(object a, object b)
        {
            return string.Format((string)a, (object[])b);
        }

        /// <summary>
        /// The TrackRecord readers each return one field of a single record; the record must be
        /// cast-compatible with TrackRecord or the call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTrackPid(object a)
        {
            return ((TrackRecord)a).pm3_pid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetTrackVisitTime(object a)
        {
            return ((TrackRecord)a).pm3_vtime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackPageTitle(object a)
        {
            return ((TrackRecord)a).pm3_ptitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackReferTitle(object a)
        {
            return ((TrackRecord)a).pm3_rtitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackCid(object a)
        {
            return ((TrackRecord)a).ClientId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackReferDomain(object a)
        {
            return ((TrackRecord)a).pm3_rdomain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackIp(object a)
        {
            return ((TrackRecord)a).IpAddress;
        }

        /// <summary>
        /// Track extend fields follow the same numbering as the chat ones, pm3_extendfield1 through
        /// pm3_extendfield10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField1(object a)
        {
            return ((TrackRecord)a).pm3_extendfield1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField2(object a)
        {
            return ((TrackRecord)a).pm3_extendfield2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField3(object a)
        {
            return ((TrackRecord)a).pm3_extendfield3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField4(object a)
        {
            return ((TrackRecord)a).pm3_extendfield4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField5(object a)
        {
            return ((TrackRecord)a).pm3_extendfield5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField6(object a)
        {
            return ((TrackRecord)a).pm3_extendfield6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField7(object a)
        {
            return ((TrackRecord)a).pm3_extendfield7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField8(object a)
        {
            return ((TrackRecord)a).pm3_extendfield8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField9(object a)
        {
            return ((TrackRecord)a).pm3_extendfield9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrackExtendField10(object a)
        {
            return ((TrackRecord)a).pm3_extendfield10;
        }

        /// <summary>
        /// Counts a List of RobotTipRecord; the readers after it take one record from such a list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRobotTipCount(object a)
        {
            return ((List<RobotTipRecord>)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetRobotTipPid(object a)
        {
            return ((RobotTipRecord)a).pm5_pid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetRobotTipVisitTime(object a)
        {
            return ((RobotTipRecord)a).pm5_vtime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotTip(object a)
        {
            return ((RobotTipRecord)a).Tip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotTipQuestion(object a)
        {
            return ((RobotTipRecord)a).pm5_question;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotTipAnswer(object a)
        {
            return ((RobotTipRecord)a).pm5_answer;
        }

        /// <summary>
        /// Counts a List of YKTRecord; the getters below mirror the setters above property by
        /// property, so a value written with SetYktM0 is read back with GetYktM0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetYktRecordCount(object a)
        {
            return ((List<YKTRecord>)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetYktPid(object a)
        {
            return ((YKTRecord)a).pm6_pid;
        }

        /// <summary>
        /// Measure0 and Measure1 are decimal on both the set and get paths, so a value passes
        /// through without any conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetYktM0(object a)
        {
            return ((YKTRecord)a).Measure0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetYktM1(object a)
        {
            return ((YKTRecord)a).Measure1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktSiteId(object a)
        {
            return ((YKTRecord)a).pm6_siteid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktP1(object a)
        {
            return ((YKTRecord)a).Param1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktR1(object a)
        {
            return ((YKTRecord)a).Result1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktSkey(object a)
        {
            return ((YKTRecord)a).pm6_skey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktDc(object a)
        {
            return ((YKTRecord)a).Descriptor;
        }
    }
}
