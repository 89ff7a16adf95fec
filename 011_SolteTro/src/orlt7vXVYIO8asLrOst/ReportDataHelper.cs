/*
 * Wraps single operations on typed DataSet tables (traffic, effect, score, operator chat and
 * appraise data) and on DataView, DataColumnCollection, DbDataReader, Stopwatch, String and
 * Exception members behind internal static methods that take and return object. Each method casts
 * its object arguments to the one concrete type it expects and forwards to a single member, so an
 * argument of the wrong type fails with InvalidCastException at the cast rather than being
 * converted. For most traffic and effect tables there is a trio: a Get method pulls the table out
 * of its DataSet, a Find method looks a row up by key, and an Add method appends a row from
 * positional column values. NoInlining keeps every wrapper a separate call frame.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace orlt7vXVYIO8asLrOst
{
    partial class ReportDataHelper
    {
        /// <summary>
        /// The day key is matched by DateTime equality, so a value carrying a time of day other
        /// than the one stored will not find a date-only row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindDayByDay(object a,System.DateTime day) { return ((SolteTro.LR.DS.TrafficDS.DayTbDataTable)a).FindByday(day); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDaily(object a) { return ((SolteTro.LR.DS.TrafficDS)a).daily; }
        /// <summary>
        /// Values are passed positionally in the order day, uv, pi, pv, text, av, so swapping two
        /// int arguments compiles but writes the counts into the wrong columns; the new row comes
        /// back typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDailyRow(object a,System.DateTime day,int uv,int pi,int pv,object b,int av) { return ((SolteTro.LR.DS.TrafficDS.dailyDataTable)a).AdddailyRow(day, uv, pi, pv, (String)b, av); }
        /// <summary>
        /// Turns an int token into a RuntimeTypeHandle; ToSystemType below converts such a handle
        /// into a Type, which is the kind of value AddColumn takes as a column type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToSystemType(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
        /// <summary>
        /// DataColumnCollection.Add creates the column, attaches it and returns it; a name already
        /// used in the same table makes it throw DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object a, object b, System.Type c) { return ((System.Data.DataColumnCollection)a).Add((String)b, c); }
        /// <summary>
        /// Reads a column by zero-based ordinal; an index outside the column count throws instead
        /// of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object a,int b) { return ((System.Data.DataColumnCollection)a)[b]; }
        /// <summary>
        /// The array must hold columns of this same table; once the key is set its columns reject
        /// duplicate and null values, so setting it on a table that already holds duplicates
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrimaryKey(object a,object b) { ((System.Data.DataTable)a).PrimaryKey = (System.Data.DataColumn[])b; }
        /// <summary>
        /// Takes the raw object, such as a value read through GetReaderValue, and hands it to
        /// Check_DateTime for conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime CheckDateTimeValue(object a) { return SolteTro.CheckData.Check_DateTime(a); }
        /// <summary>
        /// The reader must already be positioned on a row by Read; a database NULL comes back as
        /// DBNull.Value, not as a null reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object a,int b) { return ((System.Data.Common.DbDataReader)a)[b]; }
        /// <summary>
        /// Setting RowFilter re-evaluates the view at once, so GetRowCount and GetRowEnumerator
        /// called afterwards see only matching rows; an expression that does not parse throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object a,object b) { ((System.Data.DataView)a).RowFilter = (String)b; }
        /// <summary>
        /// Returns the number of rows visible through the view after its current filter, for
        /// example 3 when a filter leaves three of ten rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object a) { return ((System.Data.DataView)a).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDailyNew(object a) { return ((SolteTro.LR.DS.TrafficDS)a).daily_New; }
        /// <summary>
        /// Unlike AddDailyRow, this table carries a long d_ip column placed between pi and pv, so
        /// the argument order differs from the older daily table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDailyNewRow(object a,System.DateTime day,int uv,int pi,long d_ip,int pv,object b,int av) { return ((SolteTro.LR.DS.TrafficDS.daily_NewDataTable)a).Adddaily_NewRow(day, uv, pi, d_ip, pv, (String)b, av); }
        /// <summary>
        /// Start resumes accumulating time without clearing earlier elapsed time, so repeated
        /// StartTimer and StopTimer pairs add up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimer(object a) { ((System.Diagnostics.Stopwatch)a).Start(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object a) { ((System.Diagnostics.Stopwatch)a).Stop(); }
        /// <summary>
        /// Returns a minus b, negative when a is earlier; for example the 10th minus the 7th of the
        /// same month at the same hour gives 3 days. DateTime subtraction ignores Kind, so local
        /// and UTC values are compared as raw ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.TimeSpan GetDateDifference(System.DateTime a,System.DateTime b) { return a-b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSharedState() { return CatalogHost.CatalogSource.fi03OZJYEnG(); }
        /// <summary>
        /// Pads on the left to a total length of b with c, for example "7" with 2 and '0' gives
        /// "07"; a string already b characters or longer is returned unchanged and a negative b
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadLeftWith(object a,int b,char c) { return ((String)a).PadLeft(b, c); }
        /// <summary>
        /// Only two arguments are supplied, so the format may use {0} and {1}; a format item such
        /// as {2} throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object a,object b,object c) { return String.Format((String)a, b, c); }
        /// <summary>
        /// Compares the two values by ticks without regard to Kind, returning false when they are
        /// equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEarlierThan(System.DateTime a,System.DateTime b) { return a<b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTimeInterval(object a) { return ((SolteTro.LR.DS.TrafficDS)a).TimeInterval; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindTimeIntervalByName(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.TimeIntervalDataTable)a).FindByinterval((String)b); }
        /// <summary>
        /// The rating counts go in the fixed order useless, normal, good, excellent and then total,
        /// after the interval name, uv and pv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTimeIntervalEntry(object a,object b,int uv,int pv,int useless,int normal,int good,int excellent,int total) { return ((SolteTro.LR.DS.TrafficDS.TimeIntervalDataTable)a).AddTimeIntervalRow((String)b, uv, pv, useless, normal, good, excellent, total); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInterval(object a) { return ((SolteTro.LR.DS.TrafficDS)a).interval; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindIntervalByName(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.intervalDataTable)a).FindByinterval((String)b); }
        /// <summary>
        /// Same column layout as AddDailyRow except that the key is an interval name string instead
        /// of a day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddIntervalRow(object a,object b,int uv,int pi,int pv,object c,int av) { return ((SolteTro.LR.DS.TrafficDS.intervalDataTable)a).AddintervalRow((String)b, uv, pi, pv, (String)c, av); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUvPi(object a) { return ((SolteTro.LR.DS.TrafficDS)a).UVPI; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckLongValue(object a) { return SolteTro.CheckData.Check_Long(a); }
        /// <summary>
        /// The id is a long, and a raw value can be converted for it through CheckLongValue before
        /// the row is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddUvPiRow(object a,long id,System.DateTime vtime,object b) { return ((SolteTro.LR.DS.TrafficDS.UVPIDataTable)a).AddUVPIRow(id, vtime, (String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPv(object a) { return ((SolteTro.LR.DS.TrafficDS)a).PV; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddPvRow(object a,long id,System.DateTime vtime) { return ((SolteTro.LR.DS.TrafficDS.PVDataTable)a).AddPVRow(id, vtime); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareValues(object a,object b) { return se0cardRsxq(a,b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUvPiNew(object a) { return ((SolteTro.LR.DS.TrafficDS)a).UVPI_New; }
        /// <summary>
        /// Differs from AddUvPiRow by a second string column after vtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddUvPiNewRow(object a,long id,System.DateTime vtime,object b,object c) { return ((SolteTro.LR.DS.TrafficDS.UVPI_NewDataTable)a).AddUVPI_NewRow(id, vtime, (String)b, (String)c); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIntervalNew(object a) { return ((SolteTro.LR.DS.TrafficDS)a).interval_New; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindIntervalNewByName(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.interval_NewDataTable)a).FindByinterval((String)b); }
        /// <summary>
        /// Mirrors AddDailyNewRow with an interval name as key; d_ip again sits between pi and pv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddIntervalNewRow(object a,object b,int uv,int pi,long d_ip,int pv,object c,int av) { return ((SolteTro.LR.DS.TrafficDS.interval_NewDataTable)a).Addinterval_NewRow((String)b, uv, pi, d_ip, pv, (String)c, av); }
        /// <summary>
        /// Yields DataRowView items in the view's current sort and filter order; GetRowValue2 reads
        /// a named column from each item, and an unknown column name throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowEnumerator(object a) { return ((System.Data.DataView)a).GetEnumerator(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue2(object a,object b) { return ((System.Data.DataRowView)a)[(String)b]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchLinkTable(object a) { return ((SolteTro.LR.DS.TrafficDS)a).SearchLinkTB; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchLinkByUrl(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.SearchLinkTBDataTable)a).FindByurl((String)b); }
        /// <summary>
        /// Each of the search link, search key, friend link, top web page and top area tables
        /// stores a single key string with a pv count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddSearchLinkRow(object a,object b,int pv) { return ((SolteTro.LR.DS.TrafficDS.SearchLinkTBDataTable)a).AddSearchLinkTBRow((String)b, pv); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchKeyTable(object a) { return ((SolteTro.LR.DS.TrafficDS)a).SearchKeyTB; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchKeyByKey(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.SearchKeyTBDataTable)a).FindBykey((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddSearchKeyRow(object a,object b,int pv) { return ((SolteTro.LR.DS.TrafficDS.SearchKeyTBDataTable)a).AddSearchKeyTBRow((String)b, pv); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFriendLinkTable(object a) { return ((SolteTro.LR.DS.TrafficDS)a).FriendLinkTB; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindFriendLinkByUrl(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.FriendLinkTBDataTable)a).FindByurl((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddFriendLinkRow(object a,object b,int pv) { return ((SolteTro.LR.DS.TrafficDS.FriendLinkTBDataTable)a).AddFriendLinkTBRow((String)b, pv); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTopWebPageTable(object a) { return ((SolteTro.LR.DS.TrafficDS)a).TopWebPageTB; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTopWebPageRow(object a,object b,int pv) { return ((SolteTro.LR.DS.TrafficDS.TopWebPageTBDataTable)a).AddTopWebPageTBRow((String)b, pv); }
        /// <summary>
        /// Message is set whether or not the exception was thrown, while StackTrace below is null
        /// for an exception that was created but never thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a) { return ((System.Exception)a).Message; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionStackTrace(object a) { return ((System.Exception)a).StackTrace; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTopAreaTable(object a) { return ((SolteTro.LR.DS.TrafficDS)a).TopAreaTB; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindTopAreaByArea(object a,object b) { return ((SolteTro.LR.DS.TrafficDS.TopAreaTBDataTable)a).FindByarea((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTopAreaRow(object a,object b,int pv) { return ((SolteTro.LR.DS.TrafficDS.TopAreaTBDataTable)a).AddTopAreaTBRow((String)b, pv); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorAppraiseTable2(object a) { return ((SolteTro.LR.DS.OperatorAppraiseDS)a).OperatorAppraiseTB2; }
        /// <summary>
        /// The cast is to List&lt;String&gt; specifically, so any other list type or a list of
        /// another element type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object a) { return ((System.Collections.Generic.List<String>)a).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetScoreTable(object a) { return ((SolteTro.LR.DS.ScoreDS)a).ScoreTable; }
        /// <summary>
        /// The key is an oname string matched by equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindScoreByOname(object a,object b) { return ((SolteTro.LR.DS.ScoreDS.ScoreTableDataTable)a).FindByoname((String)b); }
        /// <summary>
        /// Widening an int to double is exact; dividing after converting keeps fractions, for
        /// example 3 / 4.0 gives 0.75 where integer division of 3 by 4 gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToDoubleValue(int a) { return Convert.ToDouble(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDateEffect(object a) { return ((SolteTro.LR.DS.EffectDS)a).dateeffect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindDateEffectByDay(object a,System.DateTime day) { return ((SolteTro.LR.DS.EffectDS.dateeffectDataTable)a).FindByday(day); }
        /// <summary>
        /// Every effect table Add here takes the same shape: a key, then five ints sumuv, sumpv,
        /// request, invite and success, then five strings; only the key column and its type change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDateEffectRow(object a,System.DateTime day,int sumuv,int sumpv,int request,int invite,int success,object b,object c,object d,object e,object g) { return ((SolteTro.LR.DS.EffectDS.dateeffectDataTable)a).AdddateeffectRow(day, sumuv, sumpv, request, invite, success, (String)b, (String)c, (String)d, (String)e, (String)g); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDateEffectTimeInterval(object a) { return ((SolteTro.LR.DS.EffectDS)a).dateeffecttimeinterval; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindDateEffectTimeIntervalByName(object a,object b) { return ((SolteTro.LR.DS.EffectDS.dateeffecttimeintervalDataTable)a).FindBytimeinterval((String)b); }
        /// <summary>
        /// Keyed by a time interval name instead of a day; the counts and trailing strings keep the
        /// dateeffect order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDateEffectTimeIntervalRow(object a,object b,int sumuv,int sumpv,int request,int invite,int success,object c,object d,object e,object g,object h) { return ((SolteTro.LR.DS.EffectDS.dateeffecttimeintervalDataTable)a).AdddateeffecttimeintervalRow((String)b, sumuv, sumpv, request, invite, success, (String)c, (String)d, (String)e, (String)g, (String)h); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegionEffect(object a) { return ((SolteTro.LR.DS.EffectDS)a).regioneffect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindRegionEffectByRegion(object a,object b) { return ((SolteTro.LR.DS.EffectDS.regioneffectDataTable)a).FindByregion((String)b); }
        /// <summary>
        /// Keyed by region name with the same five counts and five strings as the other effect
        /// tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddRegionEffectRow(object a,object b,int sumuv,int sumpv,int request,int invite,int success,object c,object d,object e,object g,object h) { return ((SolteTro.LR.DS.EffectDS.regioneffectDataTable)a).AddregioneffectRow((String)b, sumuv, sumpv, request, invite, success, (String)c, (String)d, (String)e, (String)g, (String)h); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSeEffect(object a) { return ((SolteTro.LR.DS.EffectDS)a).seeffect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSeEffectBySe(object a,object b) { return ((SolteTro.LR.DS.EffectDS.seeffectDataTable)a).FindByse((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddSeEffectRow(object a,object b,int sumuv,int sumpv,int request,int invite,int success,object c,object d,object e,object g,object h) { return ((SolteTro.LR.DS.EffectDS.seeffectDataTable)a).AddseeffectRow((String)b, sumuv, sumpv, request, invite, success, (String)c, (String)d, (String)e, (String)g, (String)h); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeywordEffect(object a) { return ((SolteTro.LR.DS.EffectDS)a).keywordeffect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindKeywordEffectByKeyword(object a,object b) { return ((SolteTro.LR.DS.EffectDS.keywordeffectDataTable)a).FindBykeyword((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddKeywordEffectRow(object a,object b,int sumuv,int sumpv,int request,int invite,int success,object c,object d,object e,object g,object h) { return ((SolteTro.LR.DS.EffectDS.keywordeffectDataTable)a).AddkeywordeffectRow((String)b, sumuv, sumpv, request, invite, success, (String)c, (String)d, (String)e, (String)g, (String)h); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinksEffect(object a) { return ((SolteTro.LR.DS.EffectDS)a).linkseffect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindLinksEffectByLinks(object a,object b) { return ((SolteTro.LR.DS.EffectDS.linkseffectDataTable)a).FindBylinks((String)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddLinksEffectRow(object a,object b,int sumuv,int sumpv,int request,int invite,int success,object c,object d,object e,object g,object h) { return ((SolteTro.LR.DS.EffectDS.linkseffectDataTable)a).AddlinkseffectRow((String)b, sumuv, sumpv, request, invite, success, (String)c, (String)d, (String)e, (String)g, (String)h); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCountMonth(object a) { return ((SolteTro.LR.DS.OperatorChatDS)a).countmonth; }
        /// <summary>
        /// The key is a DateTime compared by equality, so the time component must match the stored
        /// month value exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCountMonthByTime(object a,System.DateTime Time) { return ((SolteTro.LR.DS.OperatorChatDS.countmonthDataTable)a).FindByTime(Time); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCountTimeInterval(object a) { return ((SolteTro.LR.DS.OperatorChatDS)a).counttimeinterval; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCountTimeIntervalByInterval(object a,object b) { return ((SolteTro.LR.DS.OperatorChatDS.counttimeintervalDataTable)a).FindByInterval((String)b); }
        /// <summary>
        /// Eight positional counts follow the interval name: TotalChat, SendInvitation, Accepted,
        /// Rejected, VisitorRequest, Normal, Good and Excellent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddCountTimeIntervalRow(object a,object b,int TotalChat,int SendInvitation,int Accepted,int Rejected,int VisitorRequest,int Normal,int Good,int Excellent) { return ((SolteTro.LR.DS.OperatorChatDS.counttimeintervalDataTable)a).AddcounttimeintervalRow((String)b, TotalChat, SendInvitation, Accepted, Rejected, VisitorRequest, Normal, Good, Excellent); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadChatState() { return CatalogHost.CatalogSource.e3H3O9ppuuH(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSharedReset() { RuntimeSupport.Bootstrap.Preload(); }
    }
}
