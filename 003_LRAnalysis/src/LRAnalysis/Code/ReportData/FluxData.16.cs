/*
 * Wraps single operations behind internal static methods that mostly take `object` and cast it to
 * the concrete type before acting: date parsing and comparison, thread start and wait-handle
 * coordination, SQLite transactions and commands, string building, and field get/set on the
 * visitor record types. Each wrapper does one cast and one call, so a wrong runtime type surfaces
 * as an InvalidCastException at the cast rather than inside the underlying call. The wait-handle
 * helpers chain together: a List<EventWaitHandle> is turned into an array, worker threads are
 * started with a parameter and each signals its handle, and WaitAllHandles blocks until every
 * handle is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// A null argument passes the string cast and then makes DateTime.Parse throw
        /// ArgumentNullException; any non-string throws InvalidCastException. Parsing follows the
        /// current culture.
        /// </summary>
        internal static DateTime ParseDateTime(object text)
        {
    		return DateTime.Parse((string)(text));
        }

        /// <summary>
        /// DateTime equality and ordering compare Ticks only and ignore Kind, so a UTC value and a
        /// local value with the same ticks count as equal.
        /// </summary>
        internal static bool DateTimesEqual(DateTime left, DateTime right)
        {
    		return left == right;
        }

        internal static bool DateTimeIsAfter(DateTime left, DateTime right)
        {
    		return left > right;
        }

        /// <summary>
        /// Thread.Start(object) throws InvalidOperationException if the thread was built with a
        /// parameterless ThreadStart, and ThreadStateException if it was already started.
        /// </summary>
        internal static void StartThread(object thread, object parameter) => ((Thread)thread).Start(parameter);

        internal static bool DateTimeIsBefore(DateTime left, DateTime right)
        {
    		return left < right;
        }

        /// <summary>
        /// Returns an EventWaitHandle[]. WaitAllHandles can still cast this to WaitHandle[] because
        /// reference arrays are covariant in .NET.
        /// </summary>
        internal static object ToWaitHandleArray(object handles) => ((List<EventWaitHandle>)handles).ToArray();

        /// <summary>
        /// Has no timeout, so it either returns true once every handle is signalled or throws.
        /// WaitAll rejects an empty array with ArgumentException and duplicate handles with
        /// DuplicateWaitObjectException, and is limited to 64 handles.
        /// </summary>
        internal static bool WaitAllHandles(object handles)
        {
    		return WaitHandle.WaitAll((WaitHandle[])(handles));
        }

        /// <summary>
        /// Uses the PublicClass lock flag. EnterLock below calls an unqualified LockFlagEnter,
        /// which is a different member, so the two pairs are not interchangeable.
        /// </summary>
        internal static void EnterLockFlag()
        {
    		PublicClass.LockFlagEnter();
        }

        internal static object FetchCacheFile()
        {
    		return PublicClass.GetCacheFile();
        }

        /// <summary>
        /// StringBuilder.Append returns the same builder instance, so the result can be chained or
        /// discarded.
        /// </summary>
        internal static object AppendToBuilder(object builder, object text) => ((StringBuilder)builder).Append((string)text);

        internal static object BuildSqliteConnectionString(object path)
        {
    		return PublicClass.GetSQLiteConnectionString((string)(path));
        }

        /// <summary>
        /// The connection must already be open, or BeginTransaction throws.
        /// </summary>
        internal static object BeginSqliteTransaction(object connection) => ((SQLiteConnection)connection).BeginTransaction();

        /// <summary>
        /// Rolling back discards every command executed under this transaction since it began.
        /// </summary>
        internal static void RollbackTransaction(object transaction) => ((SQLiteTransaction)transaction).Rollback();

        internal static DateTime GetSourceDayDate(object item) => ((SourceVisitorsDay)item).sdate;

        internal static object GetSourceDaySource(object item) => ((SourceVisitorsDay)item).source;

        internal static int GetSourceDayVisitorCount(object item) => ((SourceVisitorsDay)item).visitorcount;

        internal static int GetSourceDayStayTime(object item) => ((SourceVisitorsDay)item).staytime;

        internal static object ToStringArray(object list) => ((List<string>)list).ToArray();

        /// <summary>
        /// string.Join treats null elements as empty. For example, separator "," with { "a", null,
        /// "b" } gives "a,,b".
        /// </summary>
        internal static object JoinStrings(object separator, object values)
        {
    		return string.Join((string)(separator), (string[])(values));
        }

        internal static int GetSourceDayCpvCount(object item) => ((SourceVisitorsDay)item).cpvCount;

        internal static int GetSourceDayCpvJump(object item) => ((SourceVisitorsDay)item).cpvJump;

        /// <summary>
        /// The transaction must come from the same connection as the command;
        /// ExecuteCommandNonQuery then runs inside it until CommitTransaction or
        /// RollbackTransaction.
        /// </summary>
        internal static void AssignCommandTransaction(object command, object transaction) => ((SQLiteCommand)command).Transaction = (SQLiteTransaction)transaction;

        /// <summary>
        /// Returns the number of rows the statement changed.
        /// </summary>
        internal static int ExecuteCommandNonQuery(object command) => ((SQLiteCommand)command).ExecuteNonQuery();

        /// <summary>
        /// Typed as IDataParameterCollection so it accepts a SQLiteCommand's parameter collection.
        /// Clearing lets one command object be re-executed with a fresh set of parameters.
        /// </summary>
        internal static void ClearCommandParameters(object parameters) => ((IDataParameterCollection)parameters).Clear();

        /// <summary>
        /// The options value decides whether empty pieces stay in the result. For example, "a,,b"
        /// split on ',' gives three pieces with None and two with RemoveEmptyEntries.
        /// </summary>
        internal static object SplitString(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);

        internal static void SetSourceDayVisitorCount(object item, int value) => ((SourceVisitorsDay)item).visitorcount = value;

        internal static void SetSourceDayCpvCount(object item, int value) => ((SourceVisitorsDay)item).cpvCount = value;

        internal static void SetSourceDayCpvJump(object item, int value) => ((SourceVisitorsDay)item).cpvJump = value;

        internal static void SetSourceDayStayTime(object item, int value) => ((SourceVisitorsDay)item).staytime = value;

        /// <summary>
        /// Commit makes every command run under this transaction permanent. After commit or
        /// rollback the transaction cannot be used again.
        /// </summary>
        internal static void CommitTransaction(object transaction) => ((SQLiteTransaction)transaction).Commit();

        internal static void ExitLockFlag()
        {
    		PublicClass.LockFlagExit();
        }

        /// <summary>
        /// Passes the result of FlagData.UpdateFlags straight through. The flag name goes through a
        /// string cast, so a null flag name reaches UpdateFlags as null.
        /// </summary>
        internal static bool UpdateFlagData(DateTime datamonth, object flagName, DateTime lasttime)
        {
    		return FlagData.UpdateFlags(datamonth, (string)(flagName), lasttime);
        }

        /// <summary>
        /// Set returns true on success. Once every handle in the array given to WaitAllHandles has
        /// been set, that wait returns.
        /// </summary>
        internal static bool SignalWaitHandle(object handle) => ((EventWaitHandle)handle).Set();

        internal static object GetSourceUrlValue(object source)
        {
    		return GetSourceURL(source);
        }

        internal static void SetSourceDayDate(object item, DateTime value) => ((SourceVisitorsDay)item).sdate = value;

        internal static void SetSourceDaySource(object item, object source) => ((SourceVisitorsDay)item).source = (string)source;

        /// <summary>
        /// GC.Collect with no arguments forces a blocking collection of all generations on the
        /// calling thread.
        /// </summary>
        internal static void CollectGarbage()
        {
    		GC.Collect();
        }

        /// <summary>
        /// Calls the LockFlagEnter reached from FluxData's own scope, not
        /// PublicClass.LockFlagEnter. ExitLock releases the same member.
        /// </summary>
        internal static void EnterLock()
        {
    		LockFlagEnter();
        }

        internal static void ExitLock()
        {
    		LockFlagExit();
        }

        internal static int GetSourceVisitorCount(object item) => ((SourceVisitors)item).visitorcount;

        internal static void SetSourceVisitorCount(object item, int value) => ((SourceVisitors)item).visitorcount = value;

        internal static int GetSourceCpvCount(object item) => ((SourceVisitors)item).cpvCount;

        internal static void SetSourceCpvCount(object item, int value) => ((SourceVisitors)item).cpvCount = value;

        internal static int GetSourceCpvJump(object item) => ((SourceVisitors)item).cpvJump;

        internal static void SetSourceCpvJump(object item, int value) => ((SourceVisitors)item).cpvJump = value;

        internal static int GetSourceStayTime(object item) => ((SourceVisitors)item).staytime;

        internal static void SetSourceStayTime(object item, int value) => ((SourceVisitors)item).staytime = value;

        internal static void SetSourceVisitorSource(object item, object source) => ((SourceVisitors)item).source = (string)source;

        internal static int CountSourceVisitors(object list) => ((List<SourceVisitors>)list).Count;

        /// <summary>
        /// string.Concat treats null arguments as empty. For example, ("a", null, "c") gives "ac".
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
    		return string.Concat((string)(first), (string)(second), (string)(third));
        }

        internal static object GetSourceVisitorSource(object item) => ((SourceVisitors)item).source;

        /// <summary>
        /// Delegates URL encoding to PublicClass.UrlEncode. The cast passes a null through to it
        /// unchanged.
        /// </summary>
        internal static object EncodeUrl(object text)
        {
    		return PublicClass.UrlEncode((string)(text));
        }

        /// <summary>
        /// Concatenates the elements with no separator, and null elements add nothing. For example,
        /// { "x", "y" } gives "xy".
        /// </summary>
        internal static object ConcatStringArray(object values)
        {
    		return string.Concat((string[])(values));
        }

    	internal static int GetBuilderLength(object builder) => ((StringBuilder)builder).Length;

        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex + length exceeds the builder length.
        /// For example, on "a,b," (length 4) the call Remove(3, 1) leaves "a,b", but on an empty
        /// builder Remove(-1, 1) throws.
        /// </summary>
        internal static object RemoveFromBuilder(object builder, int startIndex, int length) => ((StringBuilder)builder).Remove(startIndex, length);

        internal static DateTime GetDomainDayDate(object item) => ((DomainVisitorsDay)item).sdate;

        internal static object GetDomainDayDomain(object item) => ((DomainVisitorsDay)item).domain;

        internal static int GetDomainDayVisitorCount(object item) => ((DomainVisitorsDay)item).visitorcount;

        internal static int GetDomainDayStayTime(object item) => ((DomainVisitorsDay)item).staytime;

        internal static int GetDomainDayCpvCount(object item) => ((DomainVisitorsDay)item).cpvCount;

        internal static int GetDomainDayCpvJump(object item) => ((DomainVisitorsDay)item).cpvJump;

        internal static void SetDomainDayVisitorCount(object item, int value) => ((DomainVisitorsDay)item).visitorcount = value;

        internal static void SetDomainDayCpvCount(object item, int value) => ((DomainVisitorsDay)item).cpvCount = value;

        internal static void SetDomainDayCpvJump(object item, int value) => ((DomainVisitorsDay)item).cpvJump = value;

        internal static void SetDomainDayStayTime(object item, int value) => ((DomainVisitorsDay)item).staytime = value;

        /// <summary>
        /// Delegates to GetDomainURL without any cast, so the domain object reaches it as given.
        /// </summary>
        internal static object GetDomainUrlValue(object domain)
        {
    	return GetDomainURL(domain);
        }

        internal static void SetDomainDayDate(object item, DateTime value) => ((DomainVisitorsDay)item).sdate = value;

        internal static void SetDomainDayDomain(object item, object domain) => ((DomainVisitorsDay)item).domain = (string)domain;

        internal static int GetDomainVisitorCount(object item) => ((DomainVisitors)item).visitorcount;

        internal static void SetDomainVisitorCount(object item, int value) => ((DomainVisitors)item).visitorcount = value;

        internal static int GetDomainCpvCount(object item) => ((DomainVisitors)item).cpvCount;

        internal static void SetDomainCpvCount(object item, int value) => ((DomainVisitors)item).cpvCount = value;

        internal static int GetDomainCpvJump(object item) => ((DomainVisitors)item).cpvJump;

        internal static void SetDomainCpvJump(object item, int value) => ((DomainVisitors)item).cpvJump = value;

        internal static int GetDomainStayTime(object item) => ((DomainVisitors)item).staytime;

        internal static void SetDomainStayTime(object item, int value) => ((DomainVisitors)item).staytime = value;

        internal static void SetDomainDomain(object item, object domain) => ((DomainVisitors)item).domain = (string)domain;

        internal static int CountDomainVisitors(object list) => ((List<DomainVisitors>)list).Count;

        internal static object GetDomainVisitorDomain(object item) => ((DomainVisitors)item).domain;

        internal static DateTime GetAreaDayDate(object item) => ((AreaVisitorsDay)item).sdate;

        internal static object GetAreaDayArea(object item) => ((AreaVisitorsDay)item).area;

        internal static int GetAreaDayVisitorCount(object item) => ((AreaVisitorsDay)item).visitorcount;

        internal static int GetAreaDayStayTime(object item) => ((AreaVisitorsDay)item).staytime;

        internal static int GetAreaDayCpvCount(object item) => ((AreaVisitorsDay)item).cpvCount;

        internal static int GetAreaDayCpvJump(object item) => ((AreaVisitorsDay)item).cpvJump;

        internal static void SetAreaDayVisitorCount(object item, int value) => ((AreaVisitorsDay)item).visitorcount = value;

        internal static void SetAreaDayCpvCount(object item, int value) => ((AreaVisitorsDay)item).cpvCount = value;

        internal static void SetAreaDayCpvJump(object item, int value) => ((AreaVisitorsDay)item).cpvJump = value;

        internal static void SetAreaDayStayTime(object item, int value) => ((AreaVisitorsDay)item).staytime = value;

        /// <summary>
        /// Delegates to CheckAreaName without any cast and returns its result unchanged.
        /// </summary>
        internal static object GetAreaNameChecked(object area)
        {
    		return CheckAreaName(area);
        }

        internal static void SetAreaDayDate(object item, DateTime value) => ((AreaVisitorsDay)item).sdate = value;

        internal static void SetAreaDayArea(object item, object area) => ((AreaVisitorsDay)item).area = (string)area;

        internal static int GetAreaVisitorCount(object item) => ((AreaVisitors)item).visitorcount;

        internal static void SetAreaVisitorCount(object item, int value) => ((AreaVisitors)item).visitorcount = value;

        internal static int GetAreaCpvCount(object item) => ((AreaVisitors)item).cpvCount;

        internal static void SetAreaCpvCount(object item, int value) => ((AreaVisitors)item).cpvCount = value;

        internal static int GetAreaCpvJump(object item) => ((AreaVisitors)item).cpvJump;

        internal static void SetAreaCpvJump(object item, int value) => ((AreaVisitors)item).cpvJump = value;

        internal static int GetAreaStayTime(object item) => ((AreaVisitors)item).staytime;

        internal static void SetAreaStayTime(object item, int value) => ((AreaVisitors)item).staytime = value;

        internal static void SetAreaVisitorArea(object item, object area) => ((AreaVisitors)item).area = (string)area;

        internal static int CountAreaVisitors(object list) => ((List<AreaVisitors>)list).Count;

        internal static object GetAreaVisitorArea(object item) => ((AreaVisitors)item).area;

        /// <summary>
        /// FluxDayTime stores its date as a DateTime, unlike FluxTime below.
        /// </summary>
        internal static DateTime GetFluxDayDate(object item) => ((FluxDayTime)item).sdate;

        internal static int GetFluxDayVisitorCount(object item) => ((FluxDayTime)item).visitorcount;

        internal static int GetFluxDayStayTime(object item) => ((FluxDayTime)item).staytime;

        internal static int GetFluxDayCpvCount(object item) => ((FluxDayTime)item).cpvCount;

        internal static int GetFluxDayCpvJump(object item) => ((FluxDayTime)item).cpvJump;

        internal static void SetFluxDayVisitorCount(object item, int value) => ((FluxDayTime)item).visitorcount = value;

        internal static void SetFluxDayCpvCount(object item, int value) => ((FluxDayTime)item).cpvCount = value;

        internal static void SetFluxDayCpvJump(object item, int value) => ((FluxDayTime)item).cpvJump = value;

        internal static void SetFluxDayStayTime(object item, int value) => ((FluxDayTime)item).staytime = value;

        internal static void SetFluxDayDate(object item, DateTime value) => ((FluxDayTime)item).sdate = value;

        /// <summary>
        /// FluxTime's sdate field takes an int, not a DateTime as on the other visitor record
        /// types, so values must already be in whatever integer form FluxTime uses.
        /// </summary>
        internal static void SetFluxTimeDate(object item, int value) => ((FluxTime)item).sdate = value;

        internal static void SetFluxTimeVisitorCount(object item, int value) => ((FluxTime)item).visitorcount = value;

        internal static void SetFluxTimeCpvCount(object item, int value) => ((FluxTime)item).cpvCount = value;

        internal static void SetFluxTimeCpvJump(object item, int value) => ((FluxTime)item).cpvJump = value;

        internal static void SetFluxTimeStayTime(object item, int value) => ((FluxTime)item).staytime = value;

        /// <summary>
        /// Reads the count back from a FluxTime record, which lets callers accumulate it together
        /// with SetFluxTimeVisitorCount.
        /// </summary>
        internal static int GetFluxTimeVisitorCount(object item) => ((FluxTime)item).visitorcount;

        internal static int GetFluxTimeCpvCount(object item) => ((FluxTime)item).cpvCount;

        internal static int GetFluxTimeCpvJump(object item) => ((FluxTime)item).cpvJump;

    }
}
