/*
 * Static one-line forwarders: each method casts its object arguments to the concrete types it
 * needs and makes a single call, property access, field write or operator on them. Object
 * parameters accept any argument, so a wrong runtime type fails only at the cast, with an
 * InvalidCastException. NoInlining keeps each forwarder as its own call frame. The methods share
 * no state and need no call order.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        /// <summary>
        /// Takes no argument and returns the custom-made site check's result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdNcgNadNcuNauLut() { return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_NCG_NAD_NCU_NAU_LUT(); }
        /// <summary>
        /// A null argument passes the string cast as null; what happens next depends on the called
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckMolHistoryRight(object a) { return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeMolHistoryRight((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckFaceUrlValue(object a) { return SolteTro.CheckData.CheckFaceUrl((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryXstManager(object a) { return SolteTro.LR.XstManager.zVky7vj4bQi(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ProcessByteDanceTg(object a) { return SolteTro.LR.ByteDanceTGManage.eV9c9Zf1ebK(a); }
        /// <summary>
        /// Substring(b) returns the tail from index b, so "abcdef" with 2 gives "cdef". A b equal
        /// to the length gives an empty string. A negative b, or one past the length, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object a, int b) { return ((string)a).Substring(b); }
        /// <summary>
        /// DateTime equality compares ticks only, so a local and a UTC value with the same ticks
        /// count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreDatesEqual(DateTime a, DateTime b) { return a == b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRegexMatch(object a, object b) { return ((System.Text.RegularExpressions.Regex)a).IsMatch((string)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckBoolValue(object a) { return SolteTro.CheckData.Check_Bool(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildChatHtml(int kind, object a, object b, object c, object d) { return SolteTro.CheckData.MakeChatHtml(kind, a, b, c, d); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildBaiduNmDbData(bool isContainNMProduct, int nmProductCount, bool isContainNMCoupon, int nmCouponCount, bool isContainNMAnLi, int nmAnLiCount) { return SolteTro.LR.XstManager.CreateBaiduNMDataForDB(isContainNMProduct, nmProductCount, isContainNMCoupon, nmCouponCount, isContainNMAnLi, nmAnLiCount); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreDatesNotEqual(DateTime a, DateTime b) { return a != b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFirstDateLater(DateTime a, DateTime b) { return a > b; }
        /// <summary>
        /// The result is negative when b is later than a, so callers comparing against a limit must
        /// allow for sign.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan GetDateDifference(DateTime a, DateTime b) { return a - b; }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest even on ties: 2.5 gives 2 and 3.5 gives 4. Values
        /// outside the int range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertDoubleToInt(double a) { return System.Convert.ToInt32(a); }
        /// <summary>
        /// ReadLine returns null once the reader is at its end, which callers use to stop a read
        /// loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadLineFromReader(object a) { return ((System.IO.TextReader)a).ReadLine(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a) { ((System.Data.Common.DbTransaction)a).Commit(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSiteIdRentevan() { return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_RENTEVAN(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSiteIdPdt() { return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_PDT(); }
        /// <summary>
        /// Reads the rule list from the settings instance that is passed in, not from a default
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaliceVisitRules(object a) { return ((SolteTro.LR.Properties.Settings)a).MaliceVisitRules; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCollectionCount(object a) { return ((System.Collections.Specialized.StringCollection)a).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaliceVisitRules(object a, object b) { ((SolteTro.LR.Properties.Settings)a).MaliceVisitRules = (System.Collections.Specialized.StringCollection)b; }
        /// <summary>
        /// StringCollection.Add returns the index of the new item and accepts duplicates, so one
        /// rule can appear twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddStringItem(object a, object b) { return ((System.Collections.Specialized.StringCollection)a).Add((string)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSiteIdUserSets(object a) { SolteTro.LR.PublicData.SaveSiteidUserSets((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunSiteDataInit() { RuntimeSupport.Bootstrap.Preload(); }
        /// <summary>
        /// Writes the field directly on the given cache object, so the change affects every holder
        /// of that instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupDomainFlag(object a, bool value) { ((SolteTro.LR.FunctionGroupDomainCache)a).isGroupDomain = value; }
    }
}
