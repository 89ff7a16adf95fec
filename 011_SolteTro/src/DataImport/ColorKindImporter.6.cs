/*
 * Wraps single framework and project calls in static methods that take loosely typed object
 * arguments, cast each one to the type the target member expects, and hand back its result.
 * Reference results are returned as object, while bool, int, decimal, DateTime and enum results
 * come back unboxed. No method keeps state or calls another, so they can be used in any order.
 * Each carries NoInlining, so the JIT keeps it as its own call frame. A wrong runtime type fails
 * at the cast with InvalidCastException before the target runs, while null passes the cast
 * unchanged.
 */
using System;
using System.Data;

namespace DataImport;

internal partial class ColorKindImporter
{
	/// <summary>
	/// Casts to SQLiteConnection and starts a transaction on it. The SQLiteTransaction comes back
	/// typed as object, so the caller must cast it back to commit, roll back or dispose it, and it
	/// owns that transaction from here on.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object BeginSqliteTransaction(object a)
	{
		return ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
	}

	/// <summary>
	/// Returns the shared Encoding.UTF8 instance as object. This instance reports a byte order mark
	/// through GetPreamble, which matters if a caller builds a file writer from it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetUtf8Encoding()
	{
		return System.Text.Encoding.UTF8;
	}

	/// <summary>
	/// Splits on any of the given characters and keeps empty entries, so "a,,b" split on ',' yields
	/// three elements: "a", "" and "b". A null or empty char array makes String.Split split on
	/// white space instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object SplitByChars(object a, object b)
	{
		return ((string)a).Split((char[])b);
	}

	/// <summary>
	/// Decodes percent escapes as UTF-8 and turns '+' into a space, so "a%20b+c" becomes "a b c". A
	/// null input gives null rather than an exception.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object UrlDecodeText(object a)
	{
		return System.Web.HttpUtility.UrlDecode((string)a);
	}

	/// <summary>
	/// True for both null and "", but false for "  ", since white space is not checked here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsEmptyString(object a)
	{
		return string.IsNullOrEmpty((string)a);
	}

	/// <summary>
	/// Lowercases with the current culture's rules, so results can differ between machines; under
	/// Turkish culture, for example, 'I' does not become 'i'. A null argument throws
	/// NullReferenceException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ToLowerText(object a)
	{
		return ((string)a).ToLower();
	}

	/// <summary>
	/// The single-argument StartsWith compares case-sensitively under the current culture and
	/// returns true when b is "". A null b throws ArgumentNullException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool StartsWithText(object a, object b)
	{
		return ((string)a).StartsWith((string)b);
	}

	/// <summary>
	/// Culture-sensitive counterpart of ToLowerText, with the same NullReferenceException on null.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ToUpperText(object a)
	{
		return ((string)a).ToUpper();
	}

	/// <summary>
	/// The argument is passed on without any cast, so any object type reaches Check_Int and is
	/// handled, or rejected, there.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int ToCheckedInt(object a)
	{
		return SolteTro.CheckData.Check_Int(a);
	}

	/// <summary>
	/// Takes no argument, as do IsSiteMrr, IsSiteMrg and IsSiteMolOnly further down, so each answer
	/// depends only on what the called CustomMadeMethod member reads when it runs.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSiteNotSavingVisitHistory()
	{
		return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_NotSaveOnlyVisitHistoryData();
	}

	/// <summary>
	/// Like SplitByChars, but the caller picks the options: with RemoveEmptyEntries, "a,,b" split
	/// on ',' yields only "a" and "b".
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object SplitByCharsWithOptions(object a, object b, System.StringSplitOptions c)
	{
		return ((string)a).Split((char[])b, c);
	}

	/// <summary>
	/// Both sides are cast to string first, so the string != operator compares text ordinally and
	/// case-sensitively rather than by reference. Two nulls count as equal, and null differs from
	/// "".
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsNotEqualText(object a, object b)
	{
		return (string)a != (string)b;
	}

	/// <summary>
	/// Culture-sensitive and case-sensitive ordering: negative when a sorts before b, zero when
	/// equal, positive after. Null sorts before any string and two nulls compare as zero, so null
	/// never throws here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int CompareText(object a, object b)
	{
		return string.Compare((string)a, (string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSearchKeyText(object a)
	{
		return SolteTro.CheckData.GetSearchKey((string)a);
	}

	/// <summary>
	/// Alpha, Gamma, Delta, Epsilon and Zeta come from ApiFacade.SessionProvider, while Beta and
	/// Eta come from AgentHost.HostBridge. Each result is returned as object, so callers cast it to
	/// the type they expect.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderAlpha()
	{
		return ApiFacade.SessionProvider.GetProviderAlpha();
	}

	/// <summary>
	/// Counts UTF-16 code units, so a character outside the Basic Multilingual Plane, such as an
	/// emoji, counts as 2. A null argument throws NullReferenceException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int GetTextLength(object a)
	{
		return ((string)a).Length;
	}

	/// <summary>
	/// Goes through CheckData.DecodeURL2, not the HttpUtility.UrlDecode call used by UrlDecodeText,
	/// so the two are separate decoding paths for the same kind of input.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object DecodeUrlValue(object a)
	{
		return SolteTro.CheckData.DecodeURL2((string)a);
	}

	/// <summary>
	/// Same ordinal operator as IsNotEqualText with the opposite result, so for any pair of strings
	/// exactly one of the two methods returns true.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsEqualText(object a, object b)
	{
		return (string)a == (string)b;
	}

	/// <summary>
	/// The cast is to the common DbParameter base, so a parameter of any provider is accepted. Its
	/// Value comes back as object and may be DBNull.Value for a database NULL.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetDbParameterValue(object a)
	{
		return ((System.Data.Common.DbParameter)a).Value;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetAuthGroupInfo(object a)
	{
		return ((SolteTro.LR.LRAuthItem)a).GroupInfo;
	}

	/// <summary>
	/// The cast is to the exact List&lt;DomainGroup&gt; type, so another collection of DomainGroup
	/// items, such as an array, fails with InvalidCastException. CountStringList, CountMobileItems
	/// and CountStringDictionary follow the same rule for their types.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int CountDomainGroups(object a)
	{
		return ((System.Collections.Generic.List<SolteTro.LR.DomainGroup>)a).Count;
	}

	/// <summary>
	/// Returns the same StringBuilder it appended to, so callers can keep chaining calls. A null b
	/// appends nothing.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object AppendText(object a, object b)
	{
		return ((System.Text.StringBuilder)a).Append((string)b);
	}

	/// <summary>
	/// Reads the isGroupDomain field straight from the passed cache object. A null object throws
	/// NullReferenceException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsGroupDomainCached(object a)
	{
		return ((SolteTro.LR.FunctionGroupDomainCache)a).isGroupDomain;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsIntegerText(object a)
	{
		return SolteTro.CheckData.IsInteger((string)a);
	}

	/// <summary>
	/// Removes leading and trailing characters that char.IsWhiteSpace accepts, including tabs and
	/// newlines, so " 12\t" becomes "12".
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object TrimText(object a)
	{
		return ((string)a).Trim();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderBeta()
	{
		return AgentHost.HostBridge.GetProviderBeta();
	}

	/// <summary>
	/// string.Equals(string, string) is ordinal and case-sensitive, so it gives the same answers as
	/// IsEqualText, including true for two nulls.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSameText(object a, object b)
	{
		return string.Equals((string)a, (string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static System.DateTime ToLocalDateTime(object a)
	{
		return SolteTro.CheckData.Date_ToLocalTime((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsMobileNumber(object a)
	{
		return SolteTro.CheckData.IsMobile((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderGamma()
	{
		return ApiFacade.SessionProvider.GetProviderGamma();
	}

	/// <summary>
	/// Replaces every ordinal match, so "a-b-c" with "-" replaced by "+" gives "a+b+c". A null c
	/// removes the matches, a null b throws ArgumentNullException, and an empty b throws
	/// ArgumentException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ReplaceText(object a, object b, object c)
	{
		return ((string)a).Replace((string)b, (string)c);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderDelta()
	{
		return ApiFacade.SessionProvider.GetProviderDelta();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object CheckUserId(object a)
	{
		return SolteTro.CheckData.CheckUserID((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool ContainsText(object a, object b)
	{
		return ((string)a).Contains((string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetUrlParameter(object a, object b)
	{
		return SolteTro.CheckData.GetUrlParam((string)a, (string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveXstVisitorSource(object a, bool isLandingPage)
	{
		return SolteTro.LR.XstManager.GetXstVisitorSourceName((string)a, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveXstVisitorChannel(object a)
	{
		return SolteTro.LR.XstManager.GetXstVisitorChannel((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsBaiduAppMsgCenterUrl(object a)
	{
		return SolteTro.LR.XstManager.CheckIsBaiduAppMsgCenterUrl((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveBaiduProductKindName(object a, object b)
	{
		return SolteTro.LR.XstManager.GetBaiduTGProductKindName((string)a, (string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveBaiduSourceKindName(object a)
	{
		return SolteTro.LR.XstManager.GetBaiduTGSourceKindName((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveXstVisitorAwakeInfo(object a)
	{
		return SolteTro.LR.XstManager.GetXstVisitorAwakeInfo((string)a);
	}

	/// <summary>
	/// Forwards the nine strings, in the order a, b, c, d, e, g, h, i, k, between the two bool
	/// flags. Callers must supply them in the positions XstVisitorExplan_SWTZX_After expects, and
	/// each is cast to string first.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ExplainXstVisitorAfter(bool encodeType, object a, object b, object c, object d, object e, object g, object h, object i, object k, bool isLandingPage)
	{
		return SolteTro.LR.XstManager.XstVisitorExplan_SWTZX_After(encodeType, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, isLandingPage);
	}

	/// <summary>
	/// Splits on whole separator strings rather than single characters. With the separator "--",
	/// "a--b" yields "a" and "b", whereas splitting on the char '-' would also leave an empty
	/// middle element.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object SplitByStringsWithOptions(object a, object b, System.StringSplitOptions c)
	{
		return ((string)a).Split((string[])b, c);
	}

	/// <summary>
	/// Because b is typed object, the single-argument Format overload is chosen even when b holds
	/// an object array, so the array fills {0} as one value. A format that refers to {1} or higher
	/// throws FormatException, and a null format throws ArgumentNullException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object FormatText(object a, object b)
	{
		return string.Format((string)a, b);
	}

	/// <summary>
	/// Null arguments count as empty, and other values use their ToString, so ("id", 5) gives
	/// "id5".
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ConcatObjects(object a, object b)
	{
		return string.Concat(a, b);
	}

	/// <summary>
	/// The argument is handed over uncast, so its type is checked only inside ResolveValue.
	/// ResolveByteDanceTg and ResolveByteDanceTgQuery pass their arguments the same way.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveXstValue(object a)
	{
		return SolteTro.LR.XstManager.ResolveValue(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int CountStringList(object a)
	{
		return ((System.Collections.Generic.List<string>)a).Count;
	}

	/// <summary>
	/// Same one-argument rule as FormatText: c fills {0} only. Returns the same builder for
	/// chaining.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object AppendFormattedText(object a, object b, object c)
	{
		return ((System.Text.StringBuilder)a).AppendFormat((string)b, c);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsBaiduKeywordProcessingNeeded(object a)
	{
		return SolteTro.LR.XstManager.CheckIsNeedDealKeyWordByBaiduInfo((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveByteDanceTg(object a)
	{
		return SolteTro.LR.ByteDanceTGManage.ResolveTg(a);
	}

	/// <summary>
	/// Returns nothing, so any effect lands on the passed ModByteDanceTGInfo instance, the same
	/// type the getters below read from.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void ParseKeShiParamToModel(object a, object b)
	{
		((SolteTro.LR.ModByteDanceTGInfo)a).ParseDataToModelFromKeShiParam((string)b);
	}

	/// <summary>
	/// Returns the enum value itself rather than a boxed object, so callers can switch on it
	/// without casting.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static SolteTro.LR.ByteDanceCommonEnum.EnumByteDanceSourceType GetByteDanceSourceType(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).SourceType;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveByteDanceTgQuery(object a)
	{
		return SolteTro.LR.ByteDanceTGManage.ResolveTgQuery(a);
	}

	/// <summary>
	/// Each getter from here through GetByteDanceUserRegion reads one property of a
	/// ModByteDanceTGInfo and returns it as object. A null instance throws NullReferenceException,
	/// and any other type throws InvalidCastException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceReferPageTitle(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceUserReferPageTitle;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceCid(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceCID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceSid(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceSID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceUserName(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceUserName;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceDeviceInfo(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceDeviceInfo;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceUserGenderName(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceUserGenderName;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceUserAvatarUrl(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceUserAvatarUrl;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceConsultId(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceConsultID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceAdvertiserId(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceAdvertiserID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceCreativeId(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceCreativeID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDancePlanId(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDancePlanID;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetByteDanceUserRegion(object a)
	{
		return ((SolteTro.LR.ModByteDanceTGInfo)a).ByteDanceUserRegion;
	}

	/// <summary>
	/// The seven strings, a, b, c, d, e, g and h, go between the two flags in that order, each cast
	/// to string first.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ExplainSoGouVisitor(bool encodeType, object a, object b, object c, object d, object e, object g, object h, bool isLandingPage)
	{
		return SolteTro.LR.SoGouTGManage.SoGouVisitorExplanInfo(encodeType, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveSoGouVisitorSource(object a, bool isLandingPage)
	{
		return SolteTro.LR.SoGouTGManage.GetTGVisitorSourceName((string)a, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveSoGouChannelName(object a)
	{
		return SolteTro.LR.SoGouTGManage.GetChannelNameByChannelType((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveUcVisitorSource(object a, bool isLandingPage)
	{
		return SolteTro.LR.UCTGManager.GetTGVisitorSourceName((string)a, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveUcChannelName(object a)
	{
		return SolteTro.LR.UCTGManager.GetChannelNameByChannelType((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsUcKeywordProcessingNeeded(object a)
	{
		return SolteTro.LR.UCTGManager.CheckIsNeedDealKeyWordByUCInfo((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object Resolve360VisitorSource(object a, bool isLandingPage)
	{
		return SolteTro.LR.TG360Manager.GetTGVisitorSourceName((string)a, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveTencentVisitorSource(object a, bool isLandingPage)
	{
		return SolteTro.LR.TXAdvertTGManager.GetTGVisitorSourceName((string)a, isLandingPage);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsTencentKeywordProcessingNeeded(object a)
	{
		return SolteTro.LR.TXAdvertTGManager.CheckIsNeedDealKeyWordByTencentInfo((string)a);
	}

	/// <summary>
	/// Unlike most methods here, both arguments go through uncast, so only IsMatch checks their
	/// types. The UC and Tencent match and value methods below follow the same pattern.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSoGouMatch(object a, object b)
	{
		return SolteTro.LR.SoGouTGManage.IsMatch(a, b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSoGouTgValue(object a)
	{
		return SolteTro.LR.SoGouTGManage.GetTgValue(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsUcMatch(object a, object b)
	{
		return SolteTro.LR.UCTGManager.IsMatch(a, b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetUcValue(object a)
	{
		return SolteTro.LR.UCTGManager.GetValue(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsTencentMatch(object a, object b)
	{
		return SolteTro.LR.TXAdvertTGManager.IsMatch(a, b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetTencentValue(object a)
	{
		return SolteTro.LR.TXAdvertTGManager.GetValue(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSoGouKeywordProcessingNeeded(object a)
	{
		return SolteTro.LR.SoGouTGManage.CheckIsNeedDealKeyWordBySoGouInfo((string)a);
	}

	/// <summary>
	/// b is the start index and c is the length, not an end index, so ("abcdef", 2, 3) gives "cde".
	/// Throws ArgumentOutOfRangeException when either is negative or b + c exceeds the length.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object SubstringText(object a, int b, int c)
	{
		return ((string)a).Substring(b, c);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static decimal ToCheckedDecimal(object a)
	{
		return SolteTro.CheckData.Check_Decimal(a);
	}

	/// <summary>
	/// Strips any run of the listed characters from the end only, so "1.500" trimmed of '0' and '.'
	/// gives "1.5", because trimming stops at the '5'. A null or empty array trims white space
	/// instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object TrimEndText(object a, object b)
	{
		return ((string)a).TrimEnd((char[])b);
	}

	/// <summary>
	/// A checked narrowing: values from -2147483648 to 2147483647 convert exactly, while 2147483648
	/// throws OverflowException instead of wrapping to a negative number as an unchecked cast
	/// would.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int ToInt32Value(long a)
	{
		return System.Convert.ToInt32(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static System.DateTime ToCheckedDateTime(object a)
	{
		return SolteTro.CheckData.Check_DateTime(a);
	}

	/// <summary>
	/// Reads loginname from whichever Settings instance the caller passes, so the value depends
	/// entirely on that object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetLoginName(object a)
	{
		return ((SolteTro.LR.Properties.Settings)a).loginname;
	}

	/// <summary>
	/// The caller chooses the comparison: with OrdinalIgnoreCase, ("Hello", "LL") gives 2, while
	/// with Ordinal it gives -1. An empty b returns 0.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int IndexOfText(object a, object b, System.StringComparison c)
	{
		return ((string)a).IndexOf((string)b, c);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSiteMrr()
	{
		return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_MRR();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSiteMrg()
	{
		return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteMRG();
	}

	/// <summary>
	/// The string is cast and handed to JudgeMrrHistoryRight, unlike the site checks around it,
	/// which take no argument.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool HasMrrHistoryRight(object a)
	{
		return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeMrrHistoryRight((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int CountMobileItems(object a)
	{
		return ((System.Collections.Generic.List<SolteTro.LR.MobileItem>)a).Count;
	}

	/// <summary>
	/// Calls GetMobilePrice on the LRSettingsCache instance the caller supplies, keyed by the
	/// string b. The price comes back as object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveMobilePrice(object a, object b)
	{
		return ((SolteTro.LR.LRSettingsCache)a).GetMobilePrice((string)b);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderEpsilon()
	{
		return ApiFacade.SessionProvider.GetProviderEpsilon();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderZeta()
	{
		return ApiFacade.SessionProvider.GetProviderZeta();
	}

	/// <summary>
	/// Parses with the current culture, so the order of numeric day and month depends on the
	/// machine and the same text can parse to different days. Text that does not parse throws
	/// FormatException, and null throws ArgumentNullException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static System.DateTime ParseDateTimeText(object a)
	{
		return System.DateTime.Parse((string)a);
	}

	/// <summary>
	/// Encodes as UTF-8 and turns a space into '+' rather than %20, so "a b&amp;c" becomes
	/// "a+b%26c", which UrlDecodeText turns back into the original.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object UrlEncodeText(object a)
	{
		return System.Web.HttpUtility.UrlEncode((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsKeywordAutoReplyEnabled()
	{
		return SolteTro.LR.PublicData.CheckIsUseKeyWordAutoReply();
	}

	/// <summary>
	/// key is passed as an int straight to GetPara on the supplied cache instance, with no range
	/// check here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSettingsParameter(object a, int key)
	{
		return ((SolteTro.LR.LRSettingsCache)a).GetPara(key);
	}

	/// <summary>
	/// The value goes to JoinValues uncast, so any object type reaches it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object ResolveSharedHelper(object a)
	{
		return Access.BrowserStartupHelper.JoinValues(a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSharedProviderEta()
	{
		return AgentHost.HostBridge.GetProviderEta();
	}

	/// <summary>
	/// b fills {0} and c fills {1}, so ("{0}-{1}", 7, "x") gives "7-x". Any {2} or higher throws
	/// FormatException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object FormatTextWithArgs(object a, object b, object c)
	{
		return string.Format((string)a, b, c);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetDomainName(object a)
	{
		return SolteTro.CheckData.Getdomain((string)a);
	}

	/// <summary>
	/// Forwards to XstManager.GetMd5Value. GetSoGouMd5Value below forwards to SoGouTGManage
	/// instead, and nothing here links the two.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetXstMd5Value(object a)
	{
		return SolteTro.LR.XstManager.GetMd5Value((string)a);
	}

	/// <summary>
	/// Counts key/value pairs. The cast is to the exact Dictionary&lt;string, string&gt; type, so a
	/// dictionary with other type arguments fails.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static int CountStringDictionary(object a)
	{
		return ((System.Collections.Generic.Dictionary<string, string>)a).Count;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool HasSoGouJianZhanDomain(object a)
	{
		return SolteTro.LR.SoGouTGManage.CheckIsHasSoGouJianZhanDomain((string)a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetSoGouMd5Value(object a)
	{
		return SolteTro.LR.SoGouTGManage.GetMd5Value((string)a);
	}

	/// <summary>
	/// Unlike AppendText, b is not cast, so any object or boxed value is appended as its ToString
	/// text, or as nothing when null. The same builder comes back for chaining.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object AppendObject(object a, object b)
	{
		return ((System.Text.StringBuilder)a).Append(b);
	}

	/// <summary>
	/// Like IsSiteMrr and IsSiteMrg, this has no input and forwards a single yes-or-no check to
	/// CustomMadeMethod.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsSiteMolOnly()
	{
		return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_Only_MOL();
	}
}
