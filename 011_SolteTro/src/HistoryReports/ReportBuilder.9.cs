/*
 * Thin static forwarding helpers for the ReportBuilder class, covering SQLite and ADO.NET commands
 * and readers, DataTable rows, strings, collections, threads and application helpers. Each takes
 * its arguments typed as object, casts them to the concrete type, makes one call or property
 * access, and returns the result as object or a primitive, so a wrong runtime type throws
 * InvalidCastException. NoInlining keeps every wrapper as a separate call frame. The database
 * wrappers only work in the order the library requires: assign a connection, add parameters,
 * execute, then call ReadReader before reading any values. The helpers hold no state of their own;
 * shared state lives in the singletons they return, such as PublicData.Instance and
 * Settings.Default.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using SolteTro;
using SolteTro.LR.DS;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data;
using SolteTro.LR;
using System.Threading;
using SolteTro.LR.HistoryData;
using SolteTro.LR.Dialog;
using SolteTro.LR.CustomMade;
using SolteTro.LR.Properties;

namespace HistoryReports
{
    partial class ReportBuilder
    {
        /// <summary>
        /// Casts to DbCommand, so any provider's command works; returns the first column of the
        /// first row, or null when the query yields no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteScalarCommand(object a) => ((System.Data.Common.DbCommand)a).ExecuteScalar();

        /// <summary>
        /// Works for any IDisposable, such as commands, readers, transactions or connections; a
        /// null argument throws NullReferenceException at the Dispose call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        /// <summary>
        /// The connection must already be open; the returned transaction is later passed to
        /// CommitTransaction, and disposing it without a commit rolls it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginSqliteTransaction(object a) => ((SQLiteConnection)a).BeginTransaction();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertToInt(object a)
        {
            // Delegates the whole conversion to CheckData.Check_Int; nothing is checked here
            // before or after.
            return CheckData.Check_Int(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a)
        {
            // The argument must be an object array; each element is rendered with ToString and
            // null elements count as empty, e.g. {"a", 5, null} gives "a5".
            return string.Concat(((object[])(a)));
        }

        /// <summary>
        /// Returns the command's parameter collection, which is the first argument
        /// AddSqliteParameter expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqliteParameters(object a) => ((SQLiteCommand)a).Parameters;

        /// <summary>
        /// Returns the index at which the parameter was added; the second argument must be an
        /// SQLiteParameter, not just any DbParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddSqliteParameter(object a, object b) => ((SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);

        /// <summary>
        /// The value is stored as given; conversion to the column's database type happens only when
        /// the command runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValue(object a, object b) => ((System.Data.Common.DbParameter)a).Value = b;

        /// <summary>
        /// Returns an SQLiteDataReader as object; it is consumed through ReadReader and the other
        /// DbDataReader wrappers and should be disposed when done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteSqliteReader(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();

        /// <summary>
        /// Reads Chat_ALL from an RENTEVAN_ViewDSSqlite instance; GetViewSqliteChatAll does the
        /// same for ViewSqliteDS, so the caller must pass the matching type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatAllView(object a) => ((SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite)a).Chat_ALL;

        /// <summary>
        /// The new row has the table's columns and defaults but is not part of Rows until it is
        /// passed to AddDataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewDataRow(object a) => ((System.Data.DataTable)a).NewRow();

        /// <summary>
        /// The ordinal b must lie between 0 and FieldCount - 1; together with GetReaderValue this
        /// lets a reader row be copied column by column into a DataRow by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderFieldName(object a, int b) => ((System.Data.Common.DbDataReader)a).GetName(b);

        /// <summary>
        /// Throws ArgumentException when the row's table has no column with that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValueByName(object a, object b) => ((System.Data.DataRow)a)[(string)(b)];

        /// <summary>
        /// Indexes by ordinal; a database NULL comes back as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object a, int b) => ((System.Data.Common.DbDataReader)a)[b];

        /// <summary>
        /// Throws when the column is missing or when the value cannot be converted to the column's
        /// DataType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValueByName(object a, object b, object c) => ((System.Data.DataRow)a)[(string)(b)] = c;

        /// <summary>
        /// Gives the column count of the current result set, the bound for the ordinals used by
        /// GetReaderFieldName and GetReaderValue; e.g. 3 columns means ordinals 0, 1 and 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetReaderFieldCount(object a) => ((System.Data.Common.DbDataReader)a).FieldCount;

        /// <summary>
        /// Returns the table's row collection, the first argument AddDataRow expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object a) => ((System.Data.DataTable)a).Rows;

        /// <summary>
        /// The row must come from the same table, for example from NewDataRow; a row already added
        /// or belonging to another table throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object a, object b) => ((System.Data.DataRowCollection)a).Add((System.Data.DataRow)b);

        /// <summary>
        /// Advances to the next row and returns false once rows run out; a first call is needed
        /// before any value can be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadReader(object a) => ((System.Data.Common.DbDataReader)a).Read();

        /// <summary>
        /// Ordinal replacement of every occurrence; an empty old value throws ArgumentException,
        /// and a null new value removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

        /// <summary>
        /// Commits the transaction started by BeginSqliteTransaction; the transaction cannot be
        /// reused afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a) => ((System.Data.Common.DbTransaction)a).Commit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteDebugLog(object a)
        {
            // A non-string argument throws InvalidCastException before anything reaches
            // DebugLogger.debug.
            DebugLogger.debug(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseHistoryLockOnExit()
        {
            // Forwards straight to LockHistoryClass.LockFlagExit with no arguments or checks.
            LockHistoryClass.LockFlagExit();
        }

        /// <summary>
        /// Accepts pending changes in every table of the DataSet: Added and Modified rows become
        /// Unchanged and Deleted rows are removed, so row states no longer show what changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptDataSetChanges(object a) => ((DataSet)a).AcceptChanges();

        /// <summary>
        /// Returns a constant true; because of NoInlining the value is produced by a real call
        /// rather than folded in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;

        /// <summary>
        /// Counterpart of AlwaysTrue, returning a constant false through a real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewSqliteChatAll(object a) => ((SolteTro.LR.DS.ViewSqliteDS)a).Chat_ALL;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicData()
        {
            // Returns the shared PublicData.Instance, the object IsPublicDataAdmin takes as its
            // argument.
            return PublicData.Instance;
        }

        /// <summary>
        /// Reads IsAdmin from the PublicData object passed in, normally the one GetPublicData
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPublicDataAdmin(object a) => ((SolteTro.LR.PublicData)a).IsAdmin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a, object b)
        {
            // Null strings count as empty, so (null, "x") gives "x".
            return string.Concat(((string)(a)), ((string)(b)));
        }

        /// <summary>
        /// Looks up the column by name in the current reader row; ReadReader must have returned
        /// true first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValueByName(object a, object b) => ((System.Data.Common.DbDataReader)a)[(string)(b)];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckString(object a)
        {
            // Delegates entirely to CheckData.Check_String and returns its result unchanged.
            return CheckData.Check_String(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object a)
        {
            // True for both null and the empty string; a non-null argument that is not a string
            // throws InvalidCastException.
            return string.IsNullOrEmpty(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayListCount(object a) => ((System.Collections.ArrayList)a).Count;

        /// <summary>
        /// Compares with Object.Equals, so a boxed int 5 does not match the string "5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ArrayListContains(object a, object b) => ((System.Collections.ArrayList)a).Contains(b);

        /// <summary>
        /// Uses the current culture's rules; StartsWithComparison takes an explicit
        /// StringComparison instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object a, object b) => ((string)a).StartsWith((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAbove65520(object a)
        {
            // Passes the string to CheckData.above65520 and returns its verdict unchanged.
            return CheckData.above65520(((string)(a)));
        }

        /// <summary>
        /// Returns the index of the new element, which is the count before adding; duplicates are
        /// allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToArrayList(object a, object b) => ((System.Collections.ArrayList)a).Add(b);

        /// <summary>
        /// Culture-sensitive search returning -1 when not found; an empty search string gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object a, object b) => ((string)a).IndexOf((string)b);

        /// <summary>
        /// Searches from index c for the first of the given characters and returns -1 if none
        /// occurs; c greater than the length throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfAnyChar(object a, object b, int c) => ((string)a).IndexOfAny((char[])b, c);

        /// <summary>
        /// Takes c characters starting at b; b + c beyond the length throws
        /// ArgumentOutOfRangeException, e.g. ("abcde", 3, 3).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object a, int b, int c) => ((string)a).Substring(b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object a, object b)
        {
            // Ordinal, case-sensitive value comparison; two nulls count as equal, so the result is
            // false for them.
            return ((string)(a)) != ((string)(b));
        }

        /// <summary>
        /// Sorts in place using each element's IComparable; elements of mixed types such as strings
        /// and ints throw InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortArrayList(object a) => ((System.Collections.ArrayList)a).Sort();

        /// <summary>
        /// Returns the number of rows affected, as reported by the provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExecuteNonQueryCommand(object a) => ((System.Data.Common.DbCommand)a).ExecuteNonQuery();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object a)
        {
            // Convert.ToInt32 turns null into 0, throws FormatException for non-numeric text, and
            // throws OverflowException beyond the Int32 range, e.g. "2147483648".
            return Convert.ToInt32(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime CheckDateTime(object a)
        {
            // Delegates entirely to CheckData.Check_DateTime.
            return CheckData.Check_DateTime(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckLong(object a)
        {
            // Delegates entirely to CheckData.Check_Long.
            return CheckData.Check_Long(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeObjects(object a, object b, object c)
        {
            // Takes objects rather than strings, so numbers and dates are rendered with ToString
            // and null parts become empty.
            return string.Concat(a, b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            // Casts each part to string first, so a non-string argument throws
            // InvalidCastException, unlike ConcatThreeObjects.
            return string.Concat(((string)(a)), ((string)(b)), ((string)(c)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            // Returns the calling thread, the object SetCurrentUICulture expects as its first
            // argument.
            return Thread.CurrentThread;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            // Returns the Settings.Default singleton, the object GetSettingsLng reads from.
            return Settings.Default;
        }

        /// <summary>
        /// Reads the lng setting from the Settings object passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsLng(object a) => ((SolteTro.LR.Properties.Settings)a).lng;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PassThroughObject(object a)
        {
            // The argument is passed to Access.BrowserStartupHelper.GetDefaultSettingValue, and
            // that method's result is what comes back.
            return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
        }

        /// <summary>
        /// Changes only the given thread's UI culture, which drives resource lookups but not number
        /// or date formatting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentUICulture(object a, object b) => ((Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceValue()
        {
            return DataHelpers.LocalizedStrings.LocalizedString424868();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetOperatorPurview(SetOperatorFrm.operatorkind k)
        {
            // Forwards the operator kind to PublicData.CheckPurview and returns its long result
            // unchanged.
            return PublicData.CheckPurview(k);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckPurviewFlag(Access.BrowserStartupHelper.PageFlags a)
        {
            // Forwards the page flag to Access.BrowserStartupHelper.HasSiteFlag.
            return Access.BrowserStartupHelper.HasSiteFlag(a);
        }

        /// <summary>
        /// The second argument must be an SQLiteConnection; assign it before the command is
        /// executed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandConnection(object a, object b) => ((SQLiteCommand)a).Connection = (System.Data.SQLite.SQLiteConnection)b;

        /// <summary>
        /// Returns the index of the added string; StringCollection accepts duplicates and null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddStringToCollection(object a, object b) => ((System.Collections.Specialized.StringCollection)a).Add((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCollectionCount(object a) => ((System.Collections.Specialized.StringCollection)a).Count;

        /// <summary>
        /// Used with MoveNextStringEnumerator and GetStringEnumeratorCurrent: call MoveNext first
        /// and read Current only while it returned true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringCollectionEnumerator(object a) => ((System.Collections.Specialized.StringCollection)a).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEnumeratorCurrent(object a) => ((System.Collections.Specialized.StringEnumerator)a).Current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCultureDisplayName(object a) => ((System.Globalization.CultureInfo)a).DisplayName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstManagerValue(object a)
        {
            return XstManager.GetManagerValue(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            // String == compares values, so two distinct instances with the same text are equal;
            // null equals only null.
            return ((string)(a)) == ((string)(b));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouValue(object a)
        {
            // Like the three wrappers after it, forwards the argument to a manager class's
            // GetValue and returns the result unchanged.
            return SoGouTGManage.GetValue(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUctgValue(object a)
        {
            return UCTGManager.GetValue(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTxAdvertValue(object a)
        {
            return TXAdvertTGManager.GetValue(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceValue(object a)
        {
            return ByteDanceTGManage.GetValue(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ClearEndLibr(object a)
        {
            return CheckData.ClearEndLIBR(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecode(object a)
        {
            // Decodes %XX sequences as UTF-8 and turns + into a space, e.g. "a+b%20c" gives "a b
            // c"; null stays null.
            return System.Web.HttpUtility.UrlDecode(((string)(a)));
        }

        /// <summary>
        /// Ordinal, case-sensitive containment check; an empty search string always matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object a, object b) => ((string)a).Contains((string)b);

        /// <summary>
        /// Lets the caller choose the comparison, e.g. StringComparison.OrdinalIgnoreCase, unlike
        /// IndexOfString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfWithComparison(object a, object b, StringComparison c) => ((string)a).IndexOf((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithComparison(object a, object b, StringComparison c) => ((string)a).StartsWith((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueA()
        {
            return ApiFacade.SessionProvider.GetValueA();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object a)
        {
            // Requires a real string[]; an object[] holding strings fails the cast.
            return string.Concat(((string[])(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeSessionInfoHtml(object a, bool timepm, object b, object c, object d)
        {
            // Casts the first argument to string[] and the next three to string, then passes them
            // with timepm unchanged to CheckData.MakeSessionInfoHtml.
            return CheckData.MakeSessionInfoHtml(((string[])a), timepm, ((string)(b)), ((string)(c)), ((string)(d)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstValue(object a, bool b)
        {
            return XstManager.GetValue(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueB()
        {
            return ApiFacade.SessionProvider.GetValueB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueC()
        {
            return ApiFacade.SessionProvider.GetValueC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueD()
        {
            // Returns a DataHelpers.LocalizedStrings value, not an ApiFacade.SessionProvider
            // value; GetProviderValueE through GetProviderValueH do the same.
            return DataHelpers.LocalizedStrings.LocalizedString424208();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ChatKindToString(object a)
        {
            // ChatKindToString, StartKindToString and EndKindToString pass the raw kind value to
            // the matching RecordsSqliteFrm formatter.
            return RecordsSqliteFrm.Chatkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueE()
        {
            return DataHelpers.LocalizedStrings.LocalizedString424228();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartKindToString(object a)
        {
            return RecordsSqliteFrm.Startkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueF()
        {
            return DataHelpers.LocalizedStrings.LocalizedString424248();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EndKindToString(object a)
        {
            return RecordsSqliteFrm.Endkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueG()
        {
            return DataHelpers.LocalizedStrings.LocalizedString421648();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueH()
        {
            return DataHelpers.LocalizedStrings.LocalizedString423788();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueI()
        {
            return ApiFacade.SessionProvider.GetValueI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueJ()
        {
            return ApiFacade.SessionProvider.GetValueJ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckUserData(object a)
        {
            return CheckData.CheckUserData(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueK()
        {
            // GetProviderValueK and GetProviderValueL read from AgentHost.AgentSession rather than
            // ApiFacade.SessionProvider.
            return AgentHost.AgentSession.GetValueK();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToList(object a)
        {
            return CheckData.ConvertToLi(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueL()
        {
            return AgentHost.AgentSession.GetValueL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateTime(System.DateTime t, object a)
        {
            return CheckData.DateTime_ToString(t, ((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object a, object b, object c)
        {
            // Supplies exactly two arguments, {0} and {1}, so a {2} placeholder throws
            // FormatException; e.g. ("{0}-{1}", 1, 2) gives "1-2".
            return string.Format(((string)(a)), b, c);
        }

        /// <summary>
        /// Appends the text plus Environment.NewLine and returns the same builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLineToBuilder(object a, object b) => ((System.Text.StringBuilder)a).AppendLine((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextStringEnumerator(object a) => ((System.Collections.Specialized.StringEnumerator)a).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueM()
        {
            return ApiFacade.SessionProvider.GetValueM();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JapDecode(object a)
        {
            return JAP.JAPDecode(((string)(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeTrackHtml(object a, System.DateTime thetime, System.DateTime thetime0, object b)
        {
            // Casts the first argument to string[] and the last to string; both times go through
            // to CheckData.MakeTrackHtml unchanged.
            return CheckData.MakeTrackHtml(((string[])a), thetime, thetime0, ((string)(b)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValueN()
        {
            return ApiFacade.SessionProvider.GetValueN();
        }

        /// <summary>
        /// Inserts at character index b, which must lie between 0 and the builder's Length; returns
        /// the same builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InsertIntoBuilder(object a, int b, object c) => ((System.Text.StringBuilder)a).Insert(b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateTimeEquals(System.DateTime a, System.DateTime b)
        {
            // DateTime equality compares ticks only, so a UTC and a local value with the same
            // ticks are equal despite different Kind.
            return a == b;
        }

        /// <summary>
        /// Splits on any of the given characters and keeps empty entries, e.g. "a,,b" on ',' gives
        /// three parts; a null or empty array splits on whitespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object a, object b) => ((string)a).Split((char[])b);

        /// <summary>
        /// Ordinal comparison like StringEquals, but a null first argument throws
        /// NullReferenceException instead of comparing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualsString(object a, object b) => ((string)a).Equals((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ToLocalDateTime(System.DateTime t)
        {
            return CheckData.local_DateTime(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeServiceAudioHtml(object a, object b, System.DateTime time, CommonEnum.AudioType audioType, bool isPopStyle)
        {
            // Casts the two strings and forwards time, audioType and isPopStyle unchanged to
            // CheckData.MakeServiceAudioHtml.
            return CheckData.MakeServiceAudioHtml(((string)(a)), ((string)(b)), time, audioType, isPopStyle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeVisitorAudioHtml(object a, object b, object c, CommonEnum.AudioType audioType, System.DateTime time, object d, bool isPopStyle, object e)
        {
            // Here audioType comes before time, the reverse of MakeServiceAudioHtml, so arguments
            // must be placed by this signature.
            return CheckData.MakeVisitorAudioHtml(((string)(a)), ((string)(b)), ((string)(c)), audioType, time, ((string)(d)), isPopStyle, ((string)(e)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object a, object b, object c)
        {
            // Treats b as a regular expression pattern, not literal text, so characters such as .
            // or ( must be escaped; null arguments throw ArgumentNullException.
            return System.Text.RegularExpressions.Regex.Replace(((string)(a)), ((string)(b)), ((string)(c)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeChatHtml(int kind, object a, object b, object c, object d)
        {
            // Unlike the other HTML builders, passes its four content arguments through as object
            // without casting, leaving type handling to CheckData.MakeChatHtml.
            return CheckData.MakeChatHtml(kind, a, b, c, d);
        }
    }
}
