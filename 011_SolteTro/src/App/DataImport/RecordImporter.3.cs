/*
 * Each member here takes loosely typed object arguments, casts them to one concrete type and makes
 * exactly one call or property access, returning the result as object or a primitive. The members
 * share no state and need no call order, so any of them can be called on its own. Every member is
 * marked NoInlining, so each call stays a separate stack frame. A wrong runtime type in any
 * argument surfaces as an InvalidCastException from the cast, before the inner call runs.
 */
#pragma warning disable CS0109

namespace App.DataImport
{
	internal partial class RecordImporter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentUser()
		{
			return a47F1wy75iklKDw1uc.ServiceLocator.CQyJBqDV6O();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentSite()
		{
			return a47F1wy75iklKDw1uc.ServiceLocator.WsrJea2TWv();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime ParseDateTime(object text)
		{
			return System.DateTime.Parse((string)text);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UrlEncodeValue(object text)
		{
			return System.Web.HttpUtility.UrlEncode((string)text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSettingValue(object cache, int key) => ((SolteTro.LR.LRSettingsCache)cache).GetPara(key);

		/// <summary>
		/// The options decide whether empty pieces survive: "a,,b" split on {","} gives three items
		/// with None and two ("a","b") with RemoveEmptyEntries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators, System.StringSplitOptions options) => ((string)text).Split((string[])separators, options);


		/// <summary>
		/// The cast accepts null, but reading Length on it then throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text) => ((string)text).Length;

		/// <summary>
		/// startIndex plus length must not exceed the text length: ("abcdef", 2, 3) gives "cde",
		/// while ("abcdef", 4, 3) throws ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSubstring(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);




		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConvertValue(object value)
		{
			return Configuration.ConnectionStringDecoder.NqugLjJdqUL(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedValue()
		{
			return iuB2TelEpKM6RofwWtF.ListProvider.T7sg7uhHxwL();
		}

		/// <summary>
		/// The format must use only placeholders {0} and {1}: "{0}-{1}" with 1 and 2 gives "1-2",
		/// and a {2} placeholder throws FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatString(object format, object arg0, object arg1)
		{
			return string.Format((string)format, arg0, arg1);
		}

		/// <summary>
		/// The returned MatchCollection is filled lazily; GetMatchCount below forces the scan of
		/// the whole input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object MatchRegex(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Matches((string)input);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetMatchCount(object matches) => ((System.Text.RegularExpressions.MatchCollection)matches).Count;
		/// <summary>
		/// Valid indexes run from zero to GetMatchCount minus one; anything outside throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMatchAt(object matches, int index) => ((System.Text.RegularExpressions.MatchCollection)matches)[index];
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCaptureValue(object capture) => ((System.Text.RegularExpressions.Capture)capture).Value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicFace()
		{
			return SolteTro.LR.PublicData.XSTFace;
		}

		/// <summary>
		/// Use this before GetHashtableValue when a stored null must be told apart from a missing
		/// key, since the indexer returns null in both cases; a null key throws
		/// ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HashtableContainsKey(object table, object key) => ((System.Collections.Hashtable)table).Contains(key);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object table, object key) => ((System.Collections.Hashtable)table)[key];
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool RegexIsMatch(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).IsMatch((string)input);




		/// <summary>
		/// StringBuilder.Append returns the same builder, so the result can be passed straight into
		/// the next append.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AppendText(object builder, object text) => ((System.Text.StringBuilder)builder).Append((string)text);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object MakeChatHtml(int kind, object arg1, object arg2, object arg3, object arg4)
		{
			return SolteTro.CheckData.MakeChatHtml(kind, arg1, arg2, arg3, arg4);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSubstringFrom(object text, int startIndex) => ((string)text).Substring(startIndex);
		/// <summary>
		/// The comparison is ordinal and case-sensitive, so "Abc" and "abc" differ; a null first
		/// argument throws NullReferenceException, while a null second argument just gives false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object text, object other) => ((string)text).Equals((string)other);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDomain(object url)
		{
			return SolteTro.CheckData.Getdomain((string)url);
		}
		/// <summary>
		/// The value is appended through its ToString text, and a null value appends nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AppendObject(object builder, object value) => ((System.Text.StringBuilder)builder).Append(value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsMolSiteIdValid()
		{
			return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_MOL();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		internal static int GetIsOpen(object item) => ((SolteTro.LR.LRAuthItem)item).Isopen;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGroupInfo(object item) => ((SolteTro.LR.LRAuthItem)item).GroupInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDomainGroupCount(object groups) => ((System.Collections.Generic.List<SolteTro.LR.DomainGroup>)groups).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsGroupDomain(object cache) => ((SolteTro.LR.FunctionGroupDomainCache)cache).isGroupDomain;



		/// <summary>
		/// The comparison is strict, so equal times give false; only ticks are compared, and
		/// DateTimeKind is ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAfter(System.DateTime first, System.DateTime second)
		{
			return first > second;
		}
		/// <summary>
		/// The result is negative when end is earlier than start, for example one hour back gives
		/// minus one hour.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.TimeSpan GetTimeDifference(System.DateTime end, System.DateTime start)
		{
			return end - start;
		}
		/// <summary>
		/// Convert rounds to the nearest integer with halves going to the even neighbour, so 2.5
		/// gives 2 and 3.5 gives 4; values outside the int range throw OverflowException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ToInt32(double value)
		{
			return System.Convert.ToInt32(value);
		}

		/// <summary>
		/// A null return marks the end of the input, so loops over lines should stop on null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadLine2(object reader) => ((System.IO.TextReader)reader).ReadLine();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CommitTransaction(object transaction) => ((System.Data.Common.DbTransaction)transaction).Commit();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsRentevanSiteIdValid()
		{
			return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_RENTEVAN();
		}
		/// <summary>
		/// The cast expects the settings object itself, not a collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMaliceVisitRules(object settings) => ((SolteTro.LR.Properties.Settings)settings).MaliceVisitRules;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringCollectionCount(object collection) => ((System.Collections.Specialized.StringCollection)collection).Count;
		/// <summary>
		/// This replaces the whole rules collection rather than merging into the existing one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetMaliceVisitRules(object settings, object rules) => ((SolteTro.LR.Properties.Settings)settings).MaliceVisitRules = (System.Collections.Specialized.StringCollection)rules;
		/// <summary>
		/// The collection accepts duplicates, and the returned number is the index at which the
		/// text was stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddString(object collection, object text) => ((System.Collections.Specialized.StringCollection)collection).Add((string)text);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SaveSiteIdUserSets(object siteId)
		{
			SolteTro.LR.PublicData.SaveSiteidUserSets((string)siteId);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunInitialization()
		{
			Diagnostics2.Logger.CoJrSVJzfC1au();
		}

		/// <summary>
		/// This writes the same flag that GetIsGroupDomain reads, so the two are paired on one
		/// cache instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGroupDomain(object cache, bool value) => ((SolteTro.LR.FunctionGroupDomainCache)cache).isGroupDomain = value;
	}
}
