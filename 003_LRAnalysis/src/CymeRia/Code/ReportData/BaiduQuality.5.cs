/*
 * Thin static adapters that take loosely typed object arguments, cast them to a concrete .NET,
 * SQLite or report-model type, and forward a single call or field access. They cover string
 * building, ADO.NET commands, parameters, readers, data sets and transactions, date comparisons,
 * threads and wait handles, flag locking, and reading or writing the score fields of
 * BaiduQualityDay and BaiduQualityAccount items. The helpers keep no state of their own, so call
 * order matters only as the wrapped APIs require it: open a connection before starting a
 * transaction, call Read before reading reader fields, and pair every lock acquire with its
 * release. Passing an argument of the wrong runtime type throws InvalidCastException, and a null
 * target throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;

using System.ComponentModel;
using CymeRia.Code.ReportModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;



namespace CymeRia.Code.ReportData
{    
    public partial class BaiduQuality
    {
        

#pragma warning disable 169, 414, 649
        /// <summary>
        /// Returns the constant false, with no side effects.
        /// </summary>
        internal static bool AlwaysFalse(){ return false;}

        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException unless the calling thread currently
        /// holds the lock on this same object, so it must follow a matching Monitor.Enter on that
        /// thread.
        /// </summary>
        internal static void ExitLock(Object lockObject) { System.Threading.Monitor.Exit(lockObject); }

        /// <summary>
        /// Forwards the index unchanged and returns whatever object the lookup yields, with no
        /// caching or range check here.
        /// </summary>
        internal static object LoadByIndex(int index) { return StringResources.StringLookup.ol99ukmDA(index); }

        /// <summary>
        /// StringBuilder.Append returns the same builder instance, so the result can be used to
        /// chain further appends; a null text appends nothing.
        /// </summary>
        internal static object AppendText(object builder, object text) { return ((System.Text.StringBuilder)builder).Append((string)text); }

        /// <summary>
        /// A null argument throws NullReferenceException here rather than yielding zero.
        /// </summary>
        internal static int GetStringLength(object text) { return ((string)text).Length; }

        /// <summary>
        /// string.Concat treats null arguments as empty strings, so concatenating "a", null and "b"
        /// gives "ab".
        /// </summary>
        internal static object ConcatThree(object first, object second, object third) { return (object)string.Concat((string)first, (string)second, (string)third); }

        /// <summary>
        /// Assigning C# null is not the same as DBNull.Value; how a null Value is bound is decided
        /// by the provider.
        /// </summary>
        internal static void SetParameterValue(object parameter, object value) { ((System.Data.Common.DbParameter)parameter).Value = value; }

        /// <summary>
        /// Two-argument overload of the connection-string builder; BuildDefaultConnectionString
        /// further down uses the one-argument overload.
        /// </summary>
        internal static object BuildConnectionString(object first, object second) { return PublicClass.GetSQLiteConnectionString((string)first, (string)second); }

        internal static void OpenConnection(object connection) { ((System.Data.Common.DbConnection)connection).Open(); }

        internal static void SetCommandText(object command, object text) { ((System.Data.Common.DbCommand)command).CommandText = (string)text; }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, null when the query returns no
        /// rows, and DBNull.Value when that cell is SQL NULL, so callers must handle both.
        /// </summary>
        internal static object ExecuteScalarQuery(object command) { return ((System.Data.Common.DbCommand)command).ExecuteScalar(); }

        internal static void SetCommandType(object command, CommandType type) { ((System.Data.Common.DbCommand)command).CommandType = type; }

        /// <summary>
        /// Only a SQLiteCommand works here, because the result is cast to SQLiteParameterCollection
        /// by AddParameter and AddParameterWithValue.
        /// </summary>
        internal static object GetCommandParameters(object command) { return ((System.Data.SQLite.SQLiteCommand)command).Parameters; }

        /// <summary>
        /// Returns the index at which the parameter was inserted in the collection.
        /// </summary>
        internal static int AddParameter(object parameters, object parameter) { return ((System.Data.SQLite.SQLiteParameterCollection)parameters).Add((System.Data.SQLite.SQLiteParameter)parameter); }

        /// <summary>
        /// Returns the number of rows added to the named table; DbDataAdapter opens a closed
        /// connection for the fill and closes it again afterwards.
        /// </summary>
        internal static int FillDataSet(object adapter, object dataSet, object tableName) { return ((System.Data.Common.DbDataAdapter)adapter).Fill((DataSet)dataSet, (string)tableName); }

        /// <summary>
        /// Clearing lets one command be reused with a fresh parameter set; without it, added
        /// parameters would pile up across executions.
        /// </summary>
        internal static void ClearParameters(object parameters) { ((System.Data.Common.DbParameterCollection)parameters).Clear(); }

        internal static void DisposeObject(object disposable) { ((System.IDisposable)disposable).Dispose(); }

        internal static void CloseConnection(object connection) { ((System.Data.Common.DbConnection)connection).Close(); }

        internal static object ConcatTwo(object first, object second) { return (object)string.Concat((string)first, (string)second); }

        internal static void WriteDebug(object message) { MyDeBug.debug((string)message); }

        internal static object GetTables(object dataSet) { return ((System.Data.DataSet)dataSet).Tables; }

        internal static object GetTableAt(object tables, int index) { return ((System.Data.DataTableCollection)tables)[index]; }

        internal static object GetRows(object table) { return ((System.Data.DataTable)table).Rows; }

        /// <summary>
        /// InternalDataCollectionBase is the base of both DataTableCollection and
        /// DataRowCollection, so this one helper counts tables as well as rows.
        /// </summary>
        internal static int GetCollectionCount(object collection) { return ((System.Data.InternalDataCollectionBase)collection).Count; }

        internal static object GetRowAt(object rows, int index) { return ((System.Data.DataRowCollection)rows)[index]; }

        /// <summary>
        /// Looks the column up by name; an unknown name throws ArgumentException, and a NULL cell
        /// comes back as DBNull.Value.
        /// </summary>
        internal static object GetRowField(object row, object column) { return ((System.Data.DataRow)row)[(string)column]; }

        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind, so a local and a UTC value with
        /// the same ticks count as equal.
        /// </summary>
        internal static bool IsSameDate(DateTime left, DateTime right) { return (bool)(left == right); }

        /// <summary>
        /// The argument must really be a string array; null elements are treated as empty strings.
        /// </summary>
        internal static object ConcatStrings(object parts) { return (object)string.Concat((string[])parts); }

        internal static int GetBuilderLength(object builder) { return ((System.Text.StringBuilder)builder).Length; }

        /// <summary>
        /// Remove throws ArgumentOutOfRangeException when startIndex plus length exceeds the
        /// length; for example, on "a,b," (length 4), Remove(3, 1) leaves "a,b".
        /// </summary>
        internal static object RemoveFromBuilder(object builder, int startIndex, int length) { return ((System.Text.StringBuilder)builder).Remove((int)startIndex, (int)length); }

        /// <summary>
        /// Becomes true only after CancelAsync has been called on the worker; the worker has to
        /// poll this itself, since nothing stops it automatically.
        /// </summary>
        internal static bool IsCancellationPending(object worker) { return ((System.ComponentModel.BackgroundWorker)worker).CancellationPending; }

        internal static object GetMonthFlag(DateTime month, CymeRia.Code.ReportModel.ReportType rt, CymeRia.Code.ReportModel.TimeType tt) { return FlagData.GetFlag(month, rt, tt); }

        internal static bool IsDifferentDate(DateTime left, DateTime right) { return (bool)(left != right); }

        /// <summary>
        /// While the returned reader is open, its connection cannot run other commands, so
        /// CloseReader should follow the read loop.
        /// </summary>
        internal static object ExecuteSqliteReader(object command) { return ((System.Data.SQLite.SQLiteCommand)command).ExecuteReader(); }

        /// <summary>
        /// Must be called once before the first field access; it returns false once the rows are
        /// exhausted.
        /// </summary>
        internal static bool ReadNextRow(object reader) { return ((System.Data.Common.DbDataReader)reader).Read(); }

        internal static object GetReaderField(object reader, object column) { return ((System.Data.Common.DbDataReader)reader)[(string)column]; }

        /// <summary>
        /// Parsing uses the current culture, so the same text can give different dates on
        /// differently configured machines; bad text throws FormatException.
        /// </summary>
        internal static DateTime ParseDate(object text) { return System.DateTime.Parse((string)text); }

        internal static void CloseReader(object reader) { ((System.Data.Common.DbDataReader)reader).Close(); }

        internal static bool IsAfterDate(DateTime left, DateTime right) { return (bool)(left > right); }

        /// <summary>
        /// Thread.Start(object) needs a thread built with a ParameterizedThreadStart and throws
        /// ThreadStateException if the thread was already started.
        /// </summary>
        internal static void StartThread(object thread, object parameter) { ((System.Threading.Thread)thread).Start(parameter); }

        internal static bool IsBeforeDate(DateTime left, DateTime right) { return (bool)(left < right); }

        /// <summary>
        /// The array built is an EventWaitHandle[], which array covariance lets WaitForAllHandles
        /// cast to WaitHandle[] without copying.
        /// </summary>
        internal static object ToWaitHandleArray(object handles) { return ((System.Collections.Generic.List<System.Threading.EventWaitHandle>)handles).ToArray(); }

        /// <summary>
        /// WaitAll accepts at most 64 handles, throws DuplicateWaitObjectException on repeated
        /// handles, and throws NotSupportedException when called with several handles on an STA
        /// thread such as a Windows Forms UI thread.
        /// </summary>
        internal static bool WaitForAllHandles(object handles) { return System.Threading.WaitHandle.WaitAll((WaitHandle[])handles); }

        /// <summary>
        /// Must be paired with ReleaseFlagLock on every path, including exceptions, or later
        /// callers of the same lock can block.
        /// </summary>
        internal static void AcquireFlagLock() { PublicClass.LockFlagEnter(); }

        internal static object FetchCacheFile() { return (object)PublicClass.GetCacheFile(); }

        internal static object BuildDefaultConnectionString(object path) { return PublicClass.GetSQLiteConnectionString((string)path); }

        /// <summary>
        /// The connection must already be open; the returned transaction then has to be attached to
        /// each command through SetCommandTransaction.
        /// </summary>
        internal static object BeginSqliteTransaction(object connection) { return ((System.Data.SQLite.SQLiteConnection)connection).BeginTransaction(); }

        internal static void RollbackTransaction(object transaction) { ((System.Data.Common.DbTransaction)transaction).Rollback(); }

        /// <summary>
        /// Getters for BaiduQualityDay fields; each casts the item, so passing a
        /// BaiduQualityAccount here throws InvalidCastException even though the field names match.
        /// </summary>
        internal static DateTime GetDayDate(object item) { return ((BaiduQualityDay)item).sdate; }

        internal static void SetCommandTransaction(object command, object transaction) { ((System.Data.SQLite.SQLiteCommand)command).Transaction = (System.Data.SQLite.SQLiteTransaction)transaction; }

        internal static object AddParameterWithValue(object parameters, object name, object value) { return ((System.Data.SQLite.SQLiteParameterCollection)parameters).AddWithValue((string)name, value); }

        internal static decimal GetDayServiceScore(object item) { return ((BaiduQualityDay)item).service_score; }

        internal static decimal GetDayQualityScore(object item) { return ((BaiduQualityDay)item).quality_score; }

        internal static decimal GetDayAverTimeScore(object item) { return ((BaiduQualityDay)item).aver_time_score; }

        internal static decimal GetDayFirstTimeScore(object item) { return ((BaiduQualityDay)item).first_time_score; }

        internal static decimal GetDayMaxTimeScore(object item) { return ((BaiduQualityDay)item).max_time_score; }

        internal static decimal GetDayLoseNumScore(object item) { return ((BaiduQualityDay)item).lose_num_score; }

        internal static decimal GetDayServiceBadScore(object item) { return ((BaiduQualityDay)item).service_bad_score; }

        internal static decimal GetDayServiceNegativeScore(object item) { return ((BaiduQualityDay)item).service_negative_score; }

        internal static decimal GetDayServiceSatisfiedScore(object item) { return ((BaiduQualityDay)item).service_satisfied_score; }

        internal static decimal GetDayReplyDuplicateScore(object item) { return ((BaiduQualityDay)item).reply_duplicate_score; }

        internal static decimal GetDayReplyMoreContactScore(object item) { return ((BaiduQualityDay)item).reply_more_contact_score; }

        internal static decimal GetDayReplyInvalidScore(object item) { return ((BaiduQualityDay)item).reply_invalid_score; }

        internal static decimal GetDayReplySatisfiedScore(object item) { return ((BaiduQualityDay)item).reply_satisfied_score; }

        internal static int GetDayTotalNum(object item) { return ((BaiduQualityDay)item).totalnum; }

        /// <summary>
        /// Returns the number of rows affected by the statement.
        /// </summary>
        internal static int ExecuteNonQueryCommand(object command) { return ((System.Data.Common.DbCommand)command).ExecuteNonQuery(); }

        /// <summary>
        /// Decimal addition throws OverflowException when the sum leaves the decimal range instead
        /// of wrapping.
        /// </summary>
        internal static decimal AddDecimals(decimal left, decimal right) { return (decimal)(left + right); }

        /// <summary>
        /// Setters for BaiduQualityDay score and count fields; each writes one field on the item in
        /// place.
        /// </summary>
        internal static void SetDayServiceScore(object item, decimal value) { ((BaiduQualityDay)item).service_score = value; }

        internal static void SetDayQualityScore(object item, decimal value) { ((BaiduQualityDay)item).quality_score = value; }

        internal static void SetDayAverTimeScore(object item, decimal value) { ((BaiduQualityDay)item).aver_time_score = value; }

        internal static void SetDayFirstTimeScore(object item, decimal value) { ((BaiduQualityDay)item).first_time_score = value; }

        internal static void SetDayMaxTimeScore(object item, decimal value) { ((BaiduQualityDay)item).max_time_score = value; }

        internal static void SetDayLoseNumScore(object item, decimal value) { ((BaiduQualityDay)item).lose_num_score = value; }

        internal static void SetDayServiceBadScore(object item, decimal value) { ((BaiduQualityDay)item).service_bad_score = value; }

        internal static void SetDayServiceNegativeScore(object item, decimal value) { ((BaiduQualityDay)item).service_negative_score = value; }

        internal static void SetDayServiceSatisfiedScore(object item, decimal value) { ((BaiduQualityDay)item).service_satisfied_score = value; }

        internal static void SetDayReplyDuplicateScore(object item, decimal value) { ((BaiduQualityDay)item).reply_duplicate_score = value; }

        internal static void SetDayReplyMoreContactScore(object item, decimal value) { ((BaiduQualityDay)item).reply_more_contact_score = value; }

        internal static void SetDayReplyInvalidScore(object item, decimal value) { ((BaiduQualityDay)item).reply_invalid_score = value; }

        internal static void SetDayReplySatisfiedScore(object item, decimal value) { ((BaiduQualityDay)item).reply_satisfied_score = value; }

        internal static void SetDayTotalNum(object item, int value) { ((BaiduQualityDay)item).totalnum = value; }

        /// <summary>
        /// Once committed, the transaction can no longer be rolled back.
        /// </summary>
        internal static void CommitTransaction(object transaction) { ((System.Data.Common.DbTransaction)transaction).Commit(); }

        internal static void ReleaseFlagLock() { PublicClass.LockFlagExit(); }

        /// <summary>
        /// Passes the month, flag name and timestamp straight to FlagData.UpdateFlags and returns
        /// its boolean result unchanged.
        /// </summary>
        internal static bool UpdateFlagRecord(DateTime datamonth, object flagName, DateTime lasttime) { return FlagData.UpdateFlags(datamonth, (string)flagName, lasttime); }

        /// <summary>
        /// Set releases threads waiting on the handle, including a WaitForAllHandles call waiting
        /// on it; it returns true on success.
        /// </summary>
        internal static bool SignalEvent(object handle) { return ((System.Threading.EventWaitHandle)handle).Set(); }

        internal static void SetDayDate(object item, DateTime value) { ((BaiduQualityDay)item).sdate = value; }

        /// <summary>
        /// Forces a full, blocking collection of all generations, which can pause the application
        /// noticeably.
        /// </summary>
        internal static void CollectGarbage() { System.GC.Collect(); }

        /// <summary>
        /// Calls the unqualified LockFlagEnter, which is a different method from
        /// PublicClass.LockFlagEnter used by AcquireFlagLock; pair it with ReleaseFlagLockLocal,
        /// not with ReleaseFlagLock.
        /// </summary>
        internal static void AcquireFlagLockLocal() { LockFlagEnter(); }

        internal static void ReleaseFlagLockLocal() { LockFlagExit(); }

        /// <summary>
        /// Inclusive bound check: true when left equals right as well as when it is earlier.
        /// </summary>
        internal static bool IsNotAfterDate(DateTime left, DateTime right) { 
            return (bool)(left <= right); }

        /// <summary>
        /// Getters for BaiduQualityAccount fields, mirroring the day getters; the item must be a
        /// BaiduQualityAccount.
        /// </summary>
        internal static DateTime GetAccountDate(object item) { return ((BaiduQualityAccount)item).sdate; }

        internal static decimal GetAccountServiceScore(object item) { return ((BaiduQualityAccount)item).service_score; }

        internal static decimal GetAccountQualityScore(object item) { return ((BaiduQualityAccount)item).quality_score; }

        internal static decimal GetAccountAverTimeScore(object item) { return ((BaiduQualityAccount)item).aver_time_score; }

        internal static decimal GetAccountFirstTimeScore(object item) { return ((BaiduQualityAccount)item).first_time_score; }

        internal static decimal GetAccountMaxTimeScore(object item) { return ((BaiduQualityAccount)item).max_time_score; }

        internal static decimal GetAccountLoseNumScore(object item) { return ((BaiduQualityAccount)item).lose_num_score; }

        internal static decimal GetAccountServiceBadScore(object item) { return ((BaiduQualityAccount)item).service_bad_score; }

        internal static decimal GetAccountServiceNegativeScore(object item) { return ((BaiduQualityAccount)item).service_negative_score; }

        internal static decimal GetAccountServiceSatisfiedScore(object item) { return ((BaiduQualityAccount)item).service_satisfied_score; }

        internal static decimal GetAccountReplyDuplicateScore(object item) { return ((BaiduQualityAccount)item).reply_duplicate_score; }

        internal static decimal GetAccountReplyMoreContactScore(object item) { return ((BaiduQualityAccount)item).reply_more_contact_score; }

        internal static decimal GetAccountReplyInvalidScore(object item) { return ((BaiduQualityAccount)item).reply_invalid_score; }

        internal static decimal GetAccountReplySatisfiedScore(object item) { return ((BaiduQualityAccount)item).reply_satisfied_score; }

        internal static int GetAccountTotalNum(object item) { return ((BaiduQualityAccount)item).totalnum; }

        /// <summary>
        /// Returns the account identifier as object, so callers cast it to whatever type they need.
        /// </summary>
        internal static object GetBaiduAccountId(object item) { return ((BaiduQualityAccount)item).Baidu_AccountID; }

        /// <summary>
        /// Setters for BaiduQualityAccount score fields; each writes one field on the item in
        /// place.
        /// </summary>
        internal static void SetAccountServiceScore(object item, decimal value) { ((BaiduQualityAccount)item).service_score = value; }

        internal static void SetAccountQualityScore(object item, decimal value) { ((BaiduQualityAccount)item).quality_score = value; }

        internal static void SetAccountAverTimeScore(object item, decimal value) { ((BaiduQualityAccount)item).aver_time_score = value; }

        internal static void SetAccountFirstTimeScore(object item, decimal value) { ((BaiduQualityAccount)item).first_time_score = value; }

        internal static void SetAccountMaxTimeScore(object item, decimal value) { ((BaiduQualityAccount)item).max_time_score = value; }

        internal static void SetAccountLoseNumScore(object item, decimal value) { ((BaiduQualityAccount)item).lose_num_score = value; }

        internal static void SetAccountServiceBadScore(object item, decimal value) { ((BaiduQualityAccount)item).service_bad_score = value; }

        internal static void SetAccountServiceNegativeScore(object item, decimal value) { ((BaiduQualityAccount)item).service_negative_score = value; }

        internal static void SetAccountServiceSatisfiedScore(object item, decimal value) { ((BaiduQualityAccount)item).service_satisfied_score = value; }

        internal static void SetAccountReplyDuplicateScore(object item, decimal value) { ((BaiduQualityAccount)item).reply_duplicate_score = value; }
    }
}
