/*
 * Static forwarding wrappers that take loosely typed object arguments, cast each to the concrete
 * type its target expects, and make a single call, comparison or field access. They fall into four
 * groups: per-channel TG manager lookups (source names, channel names, keyword-handling checks,
 * value resolution), read accessors over one TG info model, field setters for three record types
 * (TrackRecord, ChatWordsRecord, RobotTipRecord), and small string, regex, collection and settings
 * helpers. No method keeps state, so calls are independent except where a caller passes the same
 * object (info model, record, builder, match collection) through several of them. Because every
 * parameter is object, a wrong argument type is only caught at run time, as an
 * InvalidCastException at the cast.
 */
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace App.Import;

internal partial class DataAccessHelper
{
    /// <summary>
    /// NoInlining stops the JIT from folding this wrapper into its caller, so each helper in the
    /// class stays a separate frame in stack traces. The cast to string lets null through
    /// unchanged, so what happens with null is decided by the manager's check, not here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool NeedsBaiduKeywordHandling(object value)
    {
        return XstManager.CheckIsNeedDealKeyWordByBaiduInfo((string)value);
    }
    /// <summary>
    /// Returns DateTime rather than object, so the value reaches the caller unboxed; any conversion
    /// or fallback for input that is not a date happens inside CheckData.Check_DateTime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static DateTime CheckDateTime(object value)
    {
        return CheckData.Check_DateTime(value);
    }
    /// <summary>
    /// The argument goes through as object with no cast, so this wrapper cannot throw
    /// InvalidCastException; any type checking is left to BuildSummaryText.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ForwardObject(object value)
    {
        return BrowserLaunch.AppHelper.BuildSummaryText(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FetchCurrentState()
    {
        // Takes no input; each call goes to the bridge factory afresh, and this class keeps no
        // copy of the result.
        return ServiceBridge.BridgeFactory.GetCurrentState();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object UrlEncodeValue(object value)
    {
        // HttpUtility.UrlEncode turns spaces into '+' and percent-encodes reserved characters from
        // their UTF-8 bytes, so "a b&c" becomes "a+b%26c"; a null string yields null rather than
        // an exception.
        return HttpUtility.UrlEncode((string)value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object values)
    {
        // The boxed value must really be a string[]; string.Concat treats null elements as empty,
        // so {"ab", null, "c"} gives "abc", while a null array throws ArgumentNullException.
        return string.Concat((string[])values);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceSourceName(object value, bool isLandingPage)
    {
        // The isLandingPage flag passes straight through; the same string-plus-flag shape repeats
        // for every channel's GetTGVisitorSourceName wrapper below, with only the manager class
        // changing.
        return SolteTro.LR.ByteDanceTGManage.GetTGVisitorSourceName((string)value, isLandingPage);
    }

    /// <summary>
    /// Unlike the name lookups, the Resolve wrappers pass value without a cast, so the manager's
    /// method decides which input types it accepts.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveByteDanceVisitor(object value)
    {
        return SolteTro.LR.ByteDanceTGManage.ResolveVisitor(value);
    }
    /// <summary>
    /// Changes the info object in place and returns nothing. The getters below read the same
    /// instance, so they only see what this parse stores if they run after it on that object. Both
    /// casts must succeed: info as the TG info model, value as a string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ParseByteDanceKeShiData(object info, object value)
    {
        ((SolteTro.LR.ModByteDanceTGInfo)info).ParseDataToModelFromKeShiParam((string)value);
    }
    /// <summary>
    /// Returns the enum typed rather than as object like the sibling getters, so callers can switch
    /// on it without unboxing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static SolteTro.LR.ByteDanceCommonEnum.EnumByteDanceSourceType GetByteDanceSourceType(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).SourceType;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveByteDanceTarget(object value)
    {
        return SolteTro.LR.ByteDanceTGManage.ResolveTarget(value);
    }
    /// <summary>
    /// Each getter from here through GetByteDanceUserRegion reads one property of the info model
    /// and returns it as object. A null info passes the cast and then throws NullReferenceException
    /// at the property read; a non-null object of another type throws InvalidCastException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceReferPageTitle(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceUserReferPageTitle;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceCid(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceCID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceSid(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceSID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceUserName(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceUserName;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceDeviceInfo(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceDeviceInfo;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceUserGenderName(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceUserGenderName;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceUserAvatarUrl(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceUserAvatarUrl;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceConsultId(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceConsultID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceAdvertiserId(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceAdvertiserID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceCreativeId(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceCreativeID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDancePlanId(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDancePlanID;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetByteDanceUserRegion(object info)
    {
        return ((SolteTro.LR.ModByteDanceTGInfo)info).ByteDanceUserRegion;
    }
    /// <summary>
    /// The seven string arguments are cast in order and passed by position, so two values swapped
    /// at a call site still compile and run; encodeType and isLandingPage go through as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object BuildSoGouVisitorHistoryInfo(bool encodeType, object value1, object value2, object value3, object value4, object value5, object value6, object value7, bool isLandingPage)
    {
        return SolteTro.LR.SoGouTGManage.SoGouVisitorExplanInfoForHistory(encodeType, (string)value1, (string)value2, (string)value3, (string)value4, (string)value5, (string)value6, (string)value7, isLandingPage);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetSoGouSourceName(object value, bool isLandingPage)
    {
        return SolteTro.LR.SoGouTGManage.GetTGVisitorSourceName((string)value, isLandingPage);
    }
    /// <summary>
    /// Maps a channel type given as a string to a display name; the next manager's
    /// GetChannelNameByChannelType wrapper has the same shape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetSoGouChannelName(object value)
    {
        return SolteTro.LR.SoGouTGManage.GetChannelNameByChannelType((string)value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetUcSourceName(object value, bool isLandingPage)
    {
        return SolteTro.LR.UCTGManager.GetTGVisitorSourceName((string)value, isLandingPage);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetUcChannelName(object value)
    {
        return SolteTro.LR.UCTGManager.GetChannelNameByChannelType((string)value);
    }
    /// <summary>
    /// Each Needs…KeywordHandling wrapper in this class returns the bool from one manager's check
    /// on a string value; only the manager being asked differs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool NeedsUcKeywordHandling(object value)
    {
        return SolteTro.LR.UCTGManager.CheckIsNeedDealKeyWordByUCInfo((string)value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object Get360SourceName(object value, bool isLandingPage)
    {
        return SolteTro.LR.TG360Manager.GetTGVisitorSourceName((string)value, isLandingPage);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool Needs360KeywordHandling(object value)
    {
        return SolteTro.LR.TG360Manager.CheckIsNeedDealKeyWordByQuDaoInfo((string)value);
    }
    /// <summary>
    /// Reads qudaorobottype from a robot info item; the item must be that model type, and the field
    /// comes back as object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetRobotType(object item)
    {
        return ((SolteTro.LR.Model.ModelQuDaoRobotInfoItem)item).qudaorobottype;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetTencentAdvertSourceName(object value, bool isLandingPage)
    {
        return SolteTro.LR.TXAdvertTGManager.GetTGVisitorSourceName((string)value, isLandingPage);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool NeedsTencentKeywordHandling(object value)
    {
        return SolteTro.LR.TXAdvertTGManager.CheckIsNeedDealKeyWordByTencentInfo((string)value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetBiliBiliSourceName(object value, bool isLandingPage)
    {
        return SolteTro.LR.BiliBiliTGManager.GetTGVisitorSourceName((string)value, isLandingPage);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool NeedsBiliBiliKeywordHandling(object value)
    {
        return SolteTro.LR.BiliBiliTGManager.CheckIsNeedDealKeyWordByBiliBiliInfo((string)value);
    }
    /// <summary>
    /// ResolveSoGouValue, ResolveUcValue and ResolveTencentAdvertValue each pass value uncast to
    /// their own manager's ResolveValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveSoGouValue(object value)
    {
        return SolteTro.LR.SoGouTGManage.ResolveValue(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveUcValue(object value)
    {
        return SolteTro.LR.UCTGManager.ResolveValue(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveTencentAdvertValue(object value)
    {
        return SolteTro.LR.TXAdvertTGManager.ResolveValue(value);
    }
    /// <summary>
    /// Unlike the Resolve wrappers around it, this one casts to string first, so a non-string
    /// argument fails here rather than inside the manager.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object CleanTg360Instruction(object value)
    {
        return SolteTro.LR.TG360Manager.CleanInstructionHidePLabel((string)value);
    }
    /// <summary>
    /// Named like the other Resolve wrappers but calls StripMatchedText on its manager, again with
    /// value uncast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveBiliBiliValue(object value)
    {
        return SolteTro.LR.BiliBiliTGManager.StripMatchedText(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool NeedsSoGouKeywordHandling(object value)
    {
        return SolteTro.LR.SoGouTGManage.CheckIsNeedDealKeyWordBySoGouInfo((string)value);
    }
    /// <summary>
    /// Substring throws ArgumentOutOfRangeException when startIndex or length is negative or
    /// startIndex + length passes the end; for "abcdef", 2, 3 the result is "cde", and a length of
    /// 0 gives an empty string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SubstringRange(object text, int startIndex, int length)
    {
        return ((string)text).Substring(startIndex, length);
    }
    /// <summary>
    /// A null list passes the cast and then throws NullReferenceException on Count; an empty list
    /// returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CountMobileItems(object items)
    {
        return ((List<MobileItem>)items).Count;
    }
    /// <summary>
    /// The settings object must be the LRSettingsCache instance; the price is looked up by a string
    /// key and returned as object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetMobilePrice2(object settings, object value)
    {
        return ((LRSettingsCache)settings).GetMobilePrice((string)value);
    }
    /// <summary>
    /// This and FetchRemoteStatus are separate no-argument calls on the client info provider;
    /// nothing here orders them or caches either result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FetchRemoteConfig()
    {
        return AppLabels.ClientInfoProvider.GetRemoteConfig();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FetchRemoteStatus()
    {
        return AppLabels.ClientInfoProvider.GetRemoteStatus();
    }
    /// <summary>
    /// Asks PublicData on every call rather than holding the flag, so the answer reflects that
    /// check at the moment of the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsKeywordAutoReplyEnabled()
    {
        return PublicData.CheckIsUseKeyWordAutoReply();
    }
    /// <summary>
    /// The int key goes straight to GetPara; no range check happens in this wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetSettingParam(object settings, int key)
    {
        return ((LRSettingsCache)settings).GetPara(key);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetDomain(object value)
    {
        return CheckData.Getdomain((string)value);
    }
    /// <summary>
    /// string.Equals is ordinal and case-sensitive, so "Abc" and "abc" differ; a null left throws
    /// NullReferenceException, while a null right just gives false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool StringEquals(object left, object right)
    {
        return ((string)left).Equals((string)right);
    }
    /// <summary>
    /// Calls XstManager.GetMd5Value; the similarly named wrapper further down reaches a different
    /// class's GetMd5Value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetMd5Hash(object value)
    {
        return XstManager.GetMd5Value((string)value);
    }
    /// <summary>
    /// Expects exactly Dictionary&lt;string, string&gt;; a dictionary with other type arguments
    /// fails the cast even if its contents are strings.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CountDictionaryEntries(object dictionary)
    {
        return ((Dictionary<string, string>)dictionary).Count;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool HasSoGouJianZhanDomain(object value)
    {
        return SolteTro.LR.SoGouTGManage.CheckIsHasSoGouJianZhanDomain((string)value);
    }
    /// <summary>
    /// Calls the channel manager's own GetMd5Value, not XstManager's, though both take a string and
    /// return the result as object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetSoGouMd5Value(object value)
    {
        return SolteTro.LR.SoGouTGManage.GetMd5Value((string)value);
    }
    /// <summary>
    /// ToLower uses the current culture, so results can differ between machines; under a Turkish
    /// culture "I" becomes a dotless "ı" rather than "i".
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ToLowerText(object text)
    {
        return ((string)text).ToLower();
    }
    /// <summary>
    /// The setters from here through SetPm3ExtendField10 cast the record to TrackRecord and assign
    /// one member each. Most write pm3_-prefixed fields, but SetPm3Cid writes ClientId and SetPm3Ip
    /// writes IpAddress.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

    internal static void SetPm3Pid(object record, long value)
    {
        ((TrackRecord)record).pm3_pid = value;
    }
    /// <summary>
    /// Strings are assigned as given, so a null clears the field and no trimming or length check
    /// happens on the way in.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3Url(object record, object value)
    {
        ((TrackRecord)record).pm3_url = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3Refer(object record, object value)
    {
        ((TrackRecord)record).pm3_refer = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3SearchKey(object record, object value)
    {
        ((TrackRecord)record).pm3_searchkey = (string)value;
    }
    /// <summary>
    /// DateTime is a value type, so the record stores its own copy of the time passed in.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3VTime(object record, DateTime value)
    {
        ((TrackRecord)record).pm3_vtime = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3PTitle(object record, object value)
    {
        ((TrackRecord)record).pm3_ptitle = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3RTitle(object record, object value)
    {
        ((TrackRecord)record).pm3_rtitle = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3Cid(object record, object value)
    {
        ((TrackRecord)record).ClientId = (string)value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3RDomain(object record, object value)
    {
        ((TrackRecord)record).pm3_rdomain = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3Ip(object record, object value)
    {
        ((TrackRecord)record).IpAddress = (string)value;
    }
    /// <summary>
    /// The ten extend-field setters differ only in the target field; matching each field number to
    /// the right value is left to the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField1(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield1 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField2(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield2 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField3(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield3 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField4(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield4 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField5(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield5 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField6(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield6 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField7(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield7 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField8(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield8 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField9(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield9 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPm3ExtendField10(object record, object value)
    {
        ((TrackRecord)record).pm3_extendfield10 = (string)value;
    }
    /// <summary>
    /// Because value is typed object, the Append(object) overload runs, which appends
    /// value.ToString() and nothing for null; the same builder is returned so further appends can
    /// be chained.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object AppendToBuilder(object builder, object value)
    {
        return ((System.Text.StringBuilder)builder).Append(value);
    }
    /// <summary>
    /// The cast to string happens before the call, so a non-string value throws here; the checked
    /// URL comes back as object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object CheckFaceUrlValue(object value)
    {
        return CheckData.CheckFaceUrl((string)value);
    }
    /// <summary>
    /// The setters from here through SetChatExtendField10 write pm4_-prefixed fields of a
    /// ChatWordsRecord; pid takes a long, kind an int, amend time a DateTime, and the rest strings.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatPid(object record, long value)
    {
        ((ChatWordsRecord)record).pm4_pid = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatKind(object record, int value)
    {
        ((ChatWordsRecord)record).pm4_kind = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatAmendTime(object record, DateTime value)
    {
        ((ChatWordsRecord)record).pm4_amendtime = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatText(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_text = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatOperator(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_operator = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField1(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield1 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField2(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield2 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField3(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield3 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField4(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield4 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField5(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield5 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField6(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield6 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField7(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield7 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField8(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield8 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField9(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield9 = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetChatExtendField10(object record, object value)
    {
        ((ChatWordsRecord)record).pm4_extendfield10 = (string)value;
    }
    /// <summary>
    /// DateTime equality compares ticks only and ignores Kind, so 10:00 marked Utc equals 10:00
    /// marked Local even though they are different instants.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool AreDateTimesEqual(DateTime left, DateTime right)
    {
        return (left == right);
    }
    /// <summary>
    /// The robot tip setters write pm5_pid, pm5_vtime, pm5_question and pm5_answer, but
    /// SetRobotTipTip writes the Tip member instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRobotTipPid(object record, long value)
    {
        ((RobotTipRecord)record).pm5_pid = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRobotTipVTime(object record, DateTime value)
    {
        ((RobotTipRecord)record).pm5_vtime = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRobotTipTip(object record, object value)
    {
        ((RobotTipRecord)record).Tip = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRobotTipQuestion(object record, object value)
    {
        ((RobotTipRecord)record).pm5_question = (string)value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRobotTipAnswer(object record, object value)
    {
        ((RobotTipRecord)record).pm5_answer = (string)value;
    }
    /// <summary>
    /// The value goes uncast to XstManager.ResolveValue; the next wrapper does the same on another
    /// manager's ResolveValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveXstValue(object value)
    {
        return SolteTro.LR.XstManager.ResolveValue(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveByteDanceValue(object value)
    {
        return SolteTro.LR.ByteDanceTGManage.ResolveValue(value);
    }
    /// <summary>
    /// Substring(startIndex) keeps the tail: "abcdef" from 4 gives "ef", a startIndex equal to the
    /// length gives an empty string, and a negative or larger index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SubstringFrom(object text, int startIndex)
    {
        return ((string)text).Substring(startIndex);
    }
    /// <summary>
    /// Value and flag pass through unchanged to ApplyReplacementRules; what the flag switches is
    /// decided there.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ResolveWithFlag(object value, bool flag)
    {
        return BrowserLaunch.AppHelper.ApplyReplacementRules(value, flag);
    }
    /// <summary>
    /// Static Regex.Matches builds or reuses a cached Regex for the pattern and returns a
    /// MatchCollection that is filled lazily; an invalid pattern throws ArgumentException here, and
    /// a null input or pattern throws ArgumentNullException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object MatchRegexCollection(object input, object pattern)
    {
        return Regex.Matches((string)input, (string)pattern);
    }
    /// <summary>
    /// Reading Count makes the collection run every match over the input, so the cost of the search
    /// lands here rather than in MatchRegexCollection.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CountRegexMatches(object matches)
    {
        return ((MatchCollection)matches).Count;
    }
    /// <summary>
    /// Use an index from 0 to one less than CountRegexMatches on the same collection; anything
    /// outside that throws ArgumentOutOfRangeException. The Match is returned as object, so callers
    /// cast it back before reading groups or values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetRegexMatchAt(object matches, int index)
    {
        return ((MatchCollection)matches)[index];
    }
}
