/*
 * Gives the ChatData class a static constructor that creates a shared lock object and five empty
 * per-day lists, plus a long run of static one-line helpers. Each helper takes its operands as
 * object, casts them to one fixed type such as DbCommand, SQLiteCommand, DbDataReader, string,
 * SourceChatDay or SourceChat, and forwards to a single member. A wrong runtime type therefore
 * fails with InvalidCastException at the cast, not at compile time. The helpers cover a SQLite
 * round trip (connection string, open, command text, parameters, reader, transaction, close),
 * string building, DateTime comparisons, thread and wait-handle coordination, and field access on
 * the per-day record types; apart from the constructor, none of them writes a static field.
 */
using LRAnalysis.Code.API;
using LRAnalysis.Code.ReportModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// Runs once, before the first use of any static member of ChatData. The lists start empty
        /// rather than null so callers can add to them at once, and o_SourceVisitors is a plain
        /// object that can serve as the target for EnterMonitor and ExitMonitor.
        /// </summary>
        static ChatData()
        {
            o_SourceVisitors = new object();
            m_listSourceChatDay = new List<SourceChatDay>();
            m_listTalkPageChatDay = new List<TalkPageChatDay>();
            m_listAreaChatDay = new List<AreaChatDay>();
            m_listDepartmentChatDay = new List<DepartmentChatDay>();
            m_listChatDayTimeDay = new List<ChatDayTime>();
        }

        internal static object BuildSqliteConnectionString(object e, object f)
        {
            // Both arguments are cast to string; a null passes the cast and is handed on as null,
            // while any non-string throws.
            return PublicClass.GetSQLiteConnectionString((string)e, (string)f);
        }

        internal static void OpenDbConnection(object e)
        {
            ((DbConnection)e).Open();
        }

        internal static object GetCommandParameters(object e)
        {
            // The collection comes back as object and is meant to be passed straight to
            // AddSqliteParameter, which casts it back to SQLiteParameterCollection.
            return ((SQLiteCommand)e).Parameters;
        }

        internal static int AddSqliteParameter(object e, object f)
        {
            // Add returns the index the parameter got in the collection.
            return ((SQLiteParameterCollection)e).Add((SQLiteParameter)f);
        }

        internal static object FormatDateTimeString(DateTime dt)
        {
            return PublicClass.ToDateTime_Str(dt);
        }

        internal static void SetParameterValue(object e, object f)
        {
            ((DbParameter)e).Value = f;
        }

        internal static void SetCommandText(object e, object f)
        {
            ((DbCommand)e).CommandText = (string)f;
        }

        internal static object ExecuteSqliteReader(object e)
        {
            // The command's connection must already be open via OpenDbConnection; the reader stays
            // tied to it until CloseDataReader is called.
            return ((SQLiteCommand)e).ExecuteReader();
        }

        internal static bool IsCancellationPending(object e)
        {
            // CancellationPending only turns true after CancelAsync on a worker with
            // WorkerSupportsCancellation set, so long loops poll this to stop early.
            return ((BackgroundWorker)e).CancellationPending;
        }

        internal static void CloseDataReader(object e)
        {
            ((DbDataReader)e).Close();
        }

        internal static void CloseDbConnection(object e)
        {
            ((DbConnection)e).Close();
        }

        internal static object GetReaderValue(object e, object f)
        {
            // Looks a column up by name; a SQL NULL comes back as DBNull.Value and is passed
            // unchanged to ConvertToDateTime or ConvertToInt.
            return ((DbDataReader)e)[(string)f];
        }

        internal static DateTime ConvertToDateTime(object e)
        {
            return PublicClass.ToDateTime(e);
        }

        internal static void SetChatMaxTime(object e, DateTime value)
        {
            ((Chat)e).max = value;
        }

        internal static bool ReadNextRow(object e)
        {
            // Returns false once the rows are used up, which is what ends a read loop.
            return ((DbDataReader)e).Read();
        }

        internal static void DisposeResource(object e)
        {
            ((IDisposable)e).Dispose();
        }

        internal static int GetChatDateCount(object e)
        {
            // The cast must match the exact list type: a List<ChatHour> passed here throws, and
            // GetChatHourCount2 is its counterpart.
            return ((List<ChatDate>)e).Count;
        }

        internal static DateTime GetChatMaxTime(object e)
        {
            return ((Chat)e).max;
        }

        internal static object ConcatStrings(object e, object f)
        {
            // string.Concat treats null as empty, so ("a", null) gives "a" rather than throwing.
            return string.Concat((string)e, (string)f);
        }

        internal static void WriteDebugMessage(object e)
        {
            MyDeBug.debug((string)e);
        }

        internal static int GetChatHourCount2(object e)
        {
            return ((List<ChatHour>)e).Count;
        }

        internal static bool IsNullOrEmptyString(object e)
        {
            // True for null and for "", but false for whitespace such as " ".
            return string.IsNullOrEmpty((string)e);
        }

        internal static object ConcatFourStrings(object e, object f, object g, object i)
        {
            return string.Concat((string)e, (string)f, (string)g, (string)i);
        }

        internal static int ConvertToInt(object e)
        {
            return PublicClass.ToInt(e);
        }

        internal static void EnterMonitor(object e)
        {
            // Enter is re-entrant on the same thread; every call must be matched by ExitMonitor on
            // the same reference and thread.
            Monitor.Enter(e);
        }

        internal static void ExitMonitor(object e)
        {
            // Exiting a lock the current thread does not hold throws SynchronizationLockException.
            Monitor.Exit(e);
        }

        internal static object ToLowerString(object e)
        {
            // ToLower without arguments uses the current culture.
            return ((string)e).ToLower();
        }

        internal static object TrimString(object e)
        {
            return ((string)e).Trim();
        }

        internal static bool StartsWithText(object e, object f)
        {
            // StartsWith with a single string argument is a culture-sensitive comparison.
            return ((string)e).StartsWith((string)f);
        }

        internal static object ReplaceText(object e, object f, object g)
        {
            return ((string)e).Replace((string)f, (string)g);
        }

        internal static int IndexOfText(object e, object f, int g)
        {
            // Searches from index g onward and returns -1 when not found; for example ("abcabc",
            // "c", 3) gives 5. A g outside 0..Length throws ArgumentOutOfRangeException.
            return ((string)e).IndexOf((string)f, g);
        }

        internal static object SubstringText(object e, int f, int g)
        {
            // The third argument is a length, not an end index: ("source", 1, 3) gives "our".
            return ((string)e).Substring(f, g);
        }

        internal static object GetFlagForMonth(DateTime month, ReportType rt, TimeType tt)
        {
            return FlagData.GetFlag(month, rt, tt);
        }

        internal static bool IsDateNotEqual(DateTime e, DateTime f)
        {
            // DateTime equality and ordering compare ticks only, so two values that differ only in
            // Kind count as equal.
            return e != f;
        }

        internal static object ExecuteScalarCommand(object e)
        {
            // Returns the first column of the first row, or null when the query yields no rows.
            return ((DbCommand)e).ExecuteScalar();
        }

        internal static void SetCommandType(object e, CommandType f)
        {
            ((DbCommand)e).CommandType = f;
        }

        internal static int GetStringLength(object e)
        {
            return ((string)e).Length;
        }

        internal static DateTime ParseDateTime(object e)
        {
            // Parses with the current culture; an unparseable string throws FormatException and
            // null throws ArgumentNullException.
            return DateTime.Parse((string)e);
        }

        internal static bool IsDateEqual(DateTime e, DateTime f)
        {
            return e == f;
        }

        internal static bool IsDateGreater(DateTime e, DateTime f)
        {
            return e > f;
        }

        /// <summary>
        /// Passing a start argument needs a thread built with a ParameterizedThreadStart; otherwise
        /// Start throws InvalidOperationException.
        /// </summary>
        internal static void StartThread(object e, object f)
        {
            ((Thread)e).Start(f);
        }

        internal static bool IsDateLess(DateTime e, DateTime f)
        {
            return e < f;
        }

        internal static object ToWaitHandleArray(object e)
        {
            // The array is a copy, so handles added to the list later are not waited on.
            return ((List<EventWaitHandle>)e).ToArray();
        }

        internal static bool WaitAllHandles(object e)
        {
            // Blocks until every handle is signalled and, having no timeout, returns true; WaitAll
            // rejects more than 64 handles.
            return WaitHandle.WaitAll((WaitHandle[])e);
        }

        /// <summary>
        /// Pairs with ExitFlagLock, both routed through PublicClass; EnterFlagLockInternal is a
        /// separate pair calling ChatData's own LockFlagEnter.
        /// </summary>
        internal static void EnterFlagLock()
        {
            PublicClass.LockFlagEnter();
        }

        internal static object GetCacheFilePath()
        {
            return PublicClass.GetCacheFile();
        }

        internal static object AppendToBuilder(object e, object f)
        {
            // Append returns the same builder, so the result can be chained or ignored.
            return ((StringBuilder)e).Append((string)f);
        }

        internal static object BuildSqliteConnectionStringDefault(object e)
        {
            return PublicClass.GetSQLiteConnectionString((string)e);
        }

        internal static object BeginSqliteTransaction(object e)
        {
            // The transaction only covers commands linked to it through SetCommandTransaction, and
            // it ends with CommitTransaction or RollbackTransaction.
            return ((SQLiteConnection)e).BeginTransaction();
        }

        internal static void RollbackTransaction(object e)
        {
            ((DbTransaction)e).Rollback();
        }

        internal static DateTime GetSourceDate(object e)
        {
            return ((SourceChatDay)e).sdate;
        }

        internal static object GetSourceName(object e)
        {
            return ((SourceChatDay)e).source;
        }

        internal static int GetSourceVisitorCount(object e)
        {
            return ((SourceChatDay)e).visitorcount;
        }

        internal static int GetSourceTalkCount(object e)
        {
            return ((SourceChatDay)e).talkcount;
        }

        internal static int GetSourcePageCount(object e)
        {
            return ((SourceChatDay)e).pcount;
        }

        internal static int GetSourceHourCount(object e)
        {
            return ((SourceChatDay)e).hcount;
        }

        internal static int GetSourceJumpCount(object e)
        {
            return ((SourceChatDay)e).jcount;
        }

        internal static int GetSourceFnoCount(object e)
        {
            return ((SourceChatDay)e).fknocount;
        }

        internal static int GetSourceKfnoCount(object e)
        {
            return ((SourceChatDay)e).kfnocount;
        }

        internal static int GetSourceKfnoNotAccepted(object e)
        {
            return ((SourceChatDay)e).kfnotaccepted;
        }

        internal static void SetCommandTransaction(object e, object f)
        {
            ((SQLiteCommand)e).Transaction = (SQLiteTransaction)f;
        }

        internal static int ExecuteNonQueryCommand(object e)
        {
            // Returns the number of rows affected by the statement.
            return ((DbCommand)e).ExecuteNonQuery();
        }

        internal static void ClearParameters(object e)
        {
            ((DbParameterCollection)e).Clear();
        }

        internal static int GetDictionaryCount(object e)
        {
            // Only a Dictionary<int, int> passes this cast.
            return ((Dictionary<int, int>)e).Count;
        }

        /// <summary>
        /// The setters overwrite the field; to add to a count a caller reads it with the matching
        /// getter, sums, then sets the total.
        /// </summary>
        internal static void SetSourceVisitorCount(object e, int value)
        {
            ((SourceChatDay)e).visitorcount = value;
        }

        internal static void SetSourceTalkCount(object e, int value)
        {
            ((SourceChatDay)e).talkcount = value;
        }

        internal static void SetSourcePageCount(object e, int value)
        {
            ((SourceChatDay)e).pcount = value;
        }

        internal static void SetSourceHourCount(object e, int value)
        {
            ((SourceChatDay)e).hcount = value;
        }

        internal static void SetSourceJumpCount(object e, int value)
        {
            ((SourceChatDay)e).jcount = value;
        }

        internal static void SetSourceFnoCount(object e, int value)
        {
            ((SourceChatDay)e).fknocount = value;
        }

        internal static void SetSourceKfnoCount(object e, int value)
        {
            ((SourceChatDay)e).kfnocount = value;
        }

        internal static void SetSourceKfnoNotAccepted(object e, int value)
        {
            ((SourceChatDay)e).kfnotaccepted = value;
        }

        internal static void CommitTransaction(object e)
        {
            ((DbTransaction)e).Commit();
        }

        internal static void ExitFlagLock()
        {
            PublicClass.LockFlagExit();
        }

        internal static bool UpdateFlagsForMonth(DateTime datamonth, object e, DateTime lasttime)
        {
            // Forwards the month, the string and the last time to FlagData.UpdateFlags and passes
            // its result back unchanged.
            return FlagData.UpdateFlags(datamonth, (string)e, lasttime);
        }

        internal static bool SignalEventHandle(object e)
        {
            // Set releases threads blocked on this handle, including a WaitAllHandles call waiting
            // on it; it returns true on success.
            return ((EventWaitHandle)e).Set();
        }

        internal static object GetSourceUrl(object e)
        {
            // Casts to string and forwards to GetSourceURL.
            return GetSourceURL((string)e);
        }

        internal static void SetSourceDate(object e, DateTime value)
        {
            ((SourceChatDay)e).sdate = value;
        }

        internal static void SetSourceName(object e, object f)
        {
            ((SourceChatDay)e).source = (string)f;
        }

        internal static int ResolveTalkCountType(int nWordCount, int nOWordCount)
        {
            // Both counts go unchanged to PublicClass.GetTalkCountType.
            return PublicClass.GetTalkCountType(nWordCount, nOWordCount);
        }

        internal static void CollectGarbage()
        {
            // Forces a blocking collection of all generations.
            GC.Collect();
        }

        internal static void EnterFlagLockInternal()
        {
            LockFlagEnter();
        }

        internal static void ExitFlagLockInternal()
        {
            LockFlagExit();
        }

        /// <summary>
        /// SourceChat accessors mirror the SourceChatDay ones field for field, but the casts
        /// differ, so passing one type to the other's helper throws.
        /// </summary>
        internal static int GetChatVisitorCount(object e)
        {
            return ((SourceChat)e).visitorcount;
        }

        internal static void SetChatVisitorCount(object e, int value)
        {
            ((SourceChat)e).visitorcount = value;
        }

        internal static int GetChatTalkCount(object e)
        {
            return ((SourceChat)e).talkcount;
        }

        internal static void SetChatTalkCount(object e, int value)
        {
            ((SourceChat)e).talkcount = value;
        }

        internal static int GetChatPageCount(object e)
        {
            return ((SourceChat)e).pcount;
        }

        internal static void SetChatPageCount(object e, int value)
        {
            ((SourceChat)e).pcount = value;
        }

        internal static int GetChatHourCount(object e)
        {
            return ((SourceChat)e).hcount;
        }

        internal static void SetChatHourCount(object e, int value)
        {
            ((SourceChat)e).hcount = value;
        }

        internal static int GetChatJumpCount(object e)
        {
            return ((SourceChat)e).jcount;
        }

        internal static void SetChatJumpCount(object e, int value)
        {
            ((SourceChat)e).jcount = value;
        }

        internal static int GetChatFnoCount(object e)
        {
            return ((SourceChat)e).fknocount;
        }

        internal static void SetChatFnoCount(object e, int value)
        {
            ((SourceChat)e).fknocount = value;
        }

        internal static int GetChatKfnoCount(object e)
        {
            return ((SourceChat)e).kfnocount;
        }

        internal static void SetChatKfnoCount(object e, int value)
        {
            ((SourceChat)e).kfnocount = value;
        }

        internal static int GetChatKfnoNotAccepted(object e)
        {
            return ((SourceChat)e).kfnotaccepted;
        }

        internal static void SetChatKfnoNotAccepted(object e, int value)
        {
            ((SourceChat)e).kfnotaccepted = value;
        }

        internal static void SetChatSourceName(object e, object f)
        {
            ((SourceChat)e).source = (string)f;
        }

        internal static int GetSourceChatCount(object e)
        {
            return ((List<SourceChat>)e).Count;
        }

        internal static object ConcatThreeStrings(object e, object f, object g)
        {
            return string.Concat((string)e, (string)f, (string)g);
        }

        internal static object GetChatSourceName(object e)
        {
            return ((SourceChat)e).source;
        }

        internal static object EncodeUrl(object e)
        {
            // Casts to string and forwards to PublicClass.UrlEncode.
            return PublicClass.UrlEncode((string)e);
        }

        internal static object ConcatStringArray(object e)
        {
            // Null elements in the array count as empty strings, while a null array throws
            // ArgumentNullException.
            return string.Concat((string[])e);
        }

        internal static int GetBuilderLength(object e)
        {
            return ((StringBuilder)e).Length;
        }

        /// <summary>
        /// Removes g characters from index f; for example Remove(Length - 1, 1) on "a,b," leaves
        /// "a,b", with Length read through GetBuilderLength.
        /// </summary>
        internal static object RemoveFromBuilder(object e, int f, int g)
        {
            return ((StringBuilder)e).Remove(f, g);
        }

        /// <summary>
        /// These accessors read a TalkPageChatDay, whose name field is talkpage rather than source.
        /// </summary>
        internal static DateTime GetTalkPageDate(object e)
        {
            return ((TalkPageChatDay)e).sdate;
        }

        internal static object GetTalkPageName(object e)
        {
            return ((TalkPageChatDay)e).talkpage;
        }

        internal static int GetTalkPageVisitorCount(object e)
        {
            return ((TalkPageChatDay)e).visitorcount;
        }

        internal static int GetTalkPageTalkCount(object e)
        {
            return ((TalkPageChatDay)e).talkcount;
        }
    }
}
