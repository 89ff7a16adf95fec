/*
 * Wraps single framework and library calls (BackgroundWorker control, string formatting and
 * concatenation, tasks and sleeping, Stopwatch timing, SQLite work through DataAccessSqlite,
 * DataSet navigation, Json.NET reads and writes, and HttpClass request setup) as static methods
 * that take and return object. Each object argument is cast to the type the call needs, so passing
 * the wrong runtime type throws InvalidCastException at the call instead of failing at compile
 * time. Every method is marked NoInlining, so each stays a distinct call. The nested SyncWorker
 * carries a data-access object and a record list and runs five owner methods in a fixed order, and
 * SelectorCache is a single shared instance whose methods read one field of a JObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WeiBoManage.Bridge
{
    internal partial class InteropBridge
    {
        /// <summary>
        /// m must be a RunWorkerCompletedEventHandler; adding the same delegate twice makes it run
        /// twice, and the handler fires whether the worker finished normally, was cancelled or
        /// threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerCompletedHandler(object e, object m) => ((BackgroundWorker)e).RunWorkerCompleted += (RunWorkerCompletedEventHandler)m;
        /// <summary>
        /// Return constant values; with NoInlining each still executes as a real method call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysTrue() => true;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysFalse() => false;
        /// <summary>
        /// CancelAsync only sets CancellationPending for the work code to poll, and it throws
        /// InvalidOperationException when the worker does not support cancellation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CancelWorker(object e) => ((BackgroundWorker)e).CancelAsync();
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException on a worker that is still busy, so
        /// IsWorkerBusy is the check to make before StartWorker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsWorkerBusy(object e) => ((BackgroundWorker)e).IsBusy;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void StartWorker(object e) => ((BackgroundWorker)e).RunWorkerAsync();
        /// <summary>
        /// Placeholders {0} and {1} take m and o, so ("{0}-{1}", 3, "a") gives "3-a"; a placeholder
        /// index past the supplied arguments throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatText3(object e, object m, object o) => String.Format((string)e, m, o);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatText2(object e, object m) => String.Format((string)e, m);
        /// <summary>
        /// Returns whatever bool ExecuteJavascript reports for the script text m run in the given
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool RunHtmlScript(object e, object m) => ((HtmlUIForm)e).ExecuteJavascript((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Guid NewGuid() { return Guid.NewGuid(); }
        /// <summary>
        /// The casts are to exact generic types, so a list with a different element type fails here
        /// instead of being counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetStringListCount(object e) => ((List<string>)e).Count;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetRecordCount(object e) => ((List<JObject>)e).Count;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTaskFactory() { return Task.Factory; }
        /// <summary>
        /// StartNew queues the Action on the default scheduler and returns the Task, which
        /// WaitForTask can block on; a failure inside the action reaches the waiter wrapped in
        /// AggregateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object StartTaskFactoryTask(object e, object m) => ((TaskFactory)e).StartNew((Action)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void WaitForTask(object e) => ((Task)e).Wait();
        /// <summary>
        /// Blocks the calling thread for e milliseconds; 0 only gives up the rest of the time
        /// slice, and negative values other than -1 throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SleepThread(int e) { Thread.Sleep(e); }
        /// <summary>
        /// Start, Stop, Elapsed and Reset act on the same Stopwatch: Start resumes accumulating,
        /// Stop pauses, Elapsed is the running total, and Reset zeroes it and stops it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void StartTimer(object e) => ((Stopwatch)e).Start();
        /// <summary>
        /// Each of these forwards to one table-creation method of the given DataAccessSqlite with
        /// no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateCountTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateCountTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateStatisticsEventTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateStatisticsEventTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateStatisticsFensiTypeTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateStatisticsFensiTypeTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateCustomerTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateCustomerTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateUpdateTempDataTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateUpdateTempDataTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateConcatDataTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateConcatDataTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void CallCreateStatisticsQueryDataTempDataTable(object e) => ((ZenteTo.Common.DataAccessSqlite)e).CreateStatisticsQueryDataTempDataTable();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void InvokeDataAccessMethodA(object e) => ((ZenteTo.Common.DataAccessSqlite)e).puIdbjUkOA();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void InvokeDataAccessMethodB(object e) => ((ZenteTo.Common.DataAccessSqlite)e).gyXdJqjCK7();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void StopTimer(object e) => ((Stopwatch)e).Stop();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static TimeSpan GetTimerElapsed(object e) => ((Stopwatch)e).Elapsed;
        /// <summary>
        /// Takes objects, so values are turned into text and a null counts as empty: (5, null)
        /// gives "5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatObjects2(object e, object m) { return string.Concat(e, m); }
        /// <summary>
        /// The result comes back as object; GetDataSetTables, GetTableAt, GetTableRows, GetRowAt
        /// and GetRowValue then walk a DataSet down to one named column of one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ExecuteGetDataSql2(object e, object m) => ((ZenteTo.Common.DataAccessSqlite)e).ExecuteGetDataSql((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataSetTables(object e) => ((DataSet)e).Tables;
        /// <summary>
        /// InternalDataCollectionBase is the base of both DataTableCollection and
        /// DataRowCollection, so this one method counts tables as well as rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetCollectionCount(object e) => ((InternalDataCollectionBase)e).Count;
        /// <summary>
        /// An index outside 0 to Count-1 throws instead of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTableAt(object e, int m) => ((DataTableCollection)e)[m];
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTableRows(object e) => ((DataTable)e).Rows;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRowAt(object e, int m) => ((DataRowCollection)e)[m];
        /// <summary>
        /// A column name that is not in the table throws ArgumentException, and a database null
        /// comes back as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRowValue(object e, object m) => ((DataRow)e)[(string)m];
        /// <summary>
        /// True for both null and "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsEmptyString(object e) { return string.IsNullOrEmpty((string)e); }
        /// <summary>
        /// Throws FormatException on non-numeric text, OverflowException outside the Int64 range
        /// and ArgumentNullException on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static long ParseLong(object e) { return long.Parse((string)e); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ClearRecordMap(object e) => ((Dictionary<string, JObject>)e).Clear();
        /// <summary>
        /// Json.NET turns the content m into a token before adding it to the container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddToContainer(object e, object m) => ((JContainer)e).Add(m);
        /// <summary>
        /// Yields null when the property is absent, so callers must check before using the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetJObjectValue(object e, object m) => ((JObject)e)[(string)m];
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ClearRecordList(object e) => ((List<JObject>)e).Clear();
        /// <summary>
        /// Unlike ConcatObjects2, both arguments are cast to string, so a non-string value throws
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatStrings(object e, object m) { return string.Concat((string)e, (string)m); }
        /// <summary>
        /// ToArray copies the elements, so later changes to the list, such as ClearRecordList, do
        /// not affect the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToRecordArray(object e) => ((List<JObject>)e).ToArray();
        /// <summary>
        /// MoveNextItem and DisposeObject together let a caller step through an enumerator by hand
        /// and release it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool MoveNextItem(object e) => ((IEnumerator)e).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void DisposeObject(object e) => ((IDisposable)e).Dispose();
        /// <summary>
        /// Returns the int that ExecuteSql gives back for the SQL text m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int ExecuteSqlCount(object e, object m) => ((ZenteTo.Common.DataAccessSqlite)e).ExecuteSql((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object SerializeValue(object e) { return vWxtSMxViOJ0osNbJ6.ValueHelper.SfkdEoBAOI(e); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object DeserializeValue(object e) { return vWxtSMxViOJ0osNbJ6.ValueHelper.YPHdz4LHHb(e); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConvertWithValueHelper(object e) { return vWxtSMxViOJ0osNbJ6.ValueHelper.GVZdrCs8IF(e); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ResetTimer(object e) => ((Stopwatch)e).Reset();
        /// <summary>
        /// Parses with the current culture's date rules and throws FormatException on text it
        /// cannot read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime ParseDateTime(object e) { return DateTime.Parse((string)e); }
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime GetCurrentTime() { return DateTime.Now; }
        /// <summary>
        /// m must be an object[], whose elements fill the placeholders in order: ("{0}/{1}", new
        /// object[] { 1, 2 }) gives "1/2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatWithArray(object e, object m) { return string.Format((string)e, (object[])m); }
        /// <summary>
        /// Append returns the same StringBuilder, so its result can be passed straight back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object AppendText(object e, object m) => ((StringBuilder)e).Append((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatText4(object e, object m, object o, object q) { return string.Format((string)e, m, o, q); }
        /// <summary>
        /// Frame 0 is the most recent call, and an index past the last frame gives null, not an
        /// exception; GetFrameMethod and GetMemberName then lead from a frame to its method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetStackFrame(object e, int m) => ((StackTrace)e).GetFrame(m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFrameMethod(object e) => ((StackFrame)e).GetMethod();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetMemberName(object e) => ((MemberInfo)e).Name;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatObjects3(object e, object m, object o) { return string.Concat(e, m, o); }
        /// <summary>
        /// Fills the format m from the single argument o and returns the same StringBuilder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object AppendFormatText(object e, object m, object o) => ((StringBuilder)e).AppendFormat((string)m, o);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConvertToObjectText(object e) { return ZenteTo.Common.ConvertTo.ToObjectString(e); }
        /// <summary>
        /// EndsWith with a string argument compares using the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool EndsWithText(object e, object m) => ((string)e).EndsWith((string)m);
        /// <summary>
        /// Removes every trailing character found in the set m: "a,," trimmed with ',' gives "a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object TrimEndChars(object e, object m) => ((string)e).TrimEnd((char[])m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetStateValue(object e) => ((P4EUcYgwAnIxwUPUaH.StateHandle)e).o7jdAjgx4t();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetStateFlag(object e) => ((P4EUcYgwAnIxwUPUaH.StateHandle)e).e4OdX4ULnk();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetStateFlag(object e, bool m) => ((P4EUcYgwAnIxwUPUaH.StateHandle)e).E4MdyiftSt(m);
        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold
        /// the lock on e.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ExitMonitor(object e) { Monitor.Exit(e); }
        /// <summary>
        /// The explicit conversion wraps the text in a string JValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object StringToJToken(object e) { return (JToken)(string)e; }
        /// <summary>
        /// The indexer adds the property or replaces an existing value, unlike AddJObjectProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetJObjectValue(object e, object m, object o) => ((JObject)e)[(string)m] = (JToken)o;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetPostMode(object e, int value) => ((ZenteTo.HttpClass)e).PostMode = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetKeepAlive(object e, bool value) => ((ZenteTo.HttpClass)e).KeepAlive = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetTimeout(object e, int value) => ((ZenteTo.HttpClass)e).Timeout = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddPostKeyText(object e, object m, object o) => ((ZenteTo.HttpClass)e).AddPostKey((string)m, (string)o);
        /// <summary>
        /// GetBytes on Encoding.UTF8 returns only the encoded text, with no byte-order mark in
        /// front.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetUtf8Encoding() { return Encoding.UTF8; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConvertViaByteHelper(object e) { return iMsKgZfuEX0XYgBhBG.ByteHelper.lcLHmSCbgm(e); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object EncodeText(object e, object m) => ((Encoding)e).GetBytes((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddPostKeyBytes(object e, object m, object o) => ((ZenteTo.HttpClass)e).AddPostKey((string)m, (byte[])o);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRequestUrl(object e, object m) => ((ZenteTo.HttpClass)e).GetUrl((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object DecodeValue(object e) { return iMsKgZfuEX0XYgBhBG.ByteHelper.dtKH5Wy85w(e); }
        /// <summary>
        /// Without a target type Json.NET builds a token tree, such as a JObject for an object or a
        /// JArray for an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object DeserializeJson(object e) => JsonConvert.DeserializeObject((string)e);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ForwardToHelper(object e, object m, object o) { fMrXRnsCw9(e, m, o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetStateText(object e) => ((P4EUcYgwAnIxwUPUaH.StateHandle)e).sTTdHXtqSf();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExceptionMessage(object e) => ((Exception)e).Message;
        /// <summary>
        /// Counts direct children only: the properties of an object or the items of an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetContainerCount(object e) => ((JContainer)e).Count;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetPropertyName(object e) => ((JProperty)e).Name;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatThreeStrings(object e, object m, object o) { return string.Concat((string)e, (string)m, (string)o); }
        /// <summary>
        /// Calls Equals on e, so a null e throws NullReferenceException, while AreStringsEqual uses
        /// == and accepts null on either side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool EqualsText(object e, object m) => ((string)e).Equals((string)m);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AreStringsEqual(object e, object m) { return (string)e == (string)m; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetPropertyValue(object e) => ((JProperty)e).Value;
        /// <summary>
        /// Replaces every occurrence; an empty m throws ArgumentException, and a null o removes the
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ReplaceText(object e, object m, object o) => ((string)e).Replace((string)m, (string)o);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime ConvertToDateTime(object e) { return ZenteTo.Common.ConvertTo.ToDateTime(e); }
        /// <summary>
        /// Contains with a string argument is an ordinal, case-sensitive match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool ContainsText(object e, object m) => ((string)e).Contains((string)m);
        /// <summary>
        /// Add throws ArgumentException when the property name already exists; SetJObjectValue
        /// overwrites instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddJObjectProperty(object e, object m, object o) => ((JObject)e).Add((string)m, (JToken)o);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFensiTypeInfo() { return ZenteTo.CommonClass.GetFensiTypeInfoFromServer(); }
        /// <summary>
        /// Throws JsonReaderException when the text is not a JSON array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ParseJArray(object e) { return JArray.Parse((string)e); }
        /// <summary>
        /// The key must suit the token: an int index for a JArray, a string name for a JObject;
        /// tokens that do not support indexing throw InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTokenItem(object e, object m) => ((JToken)e)[m];

        /// <summary>
        /// Holds the values that Run needs as public fields, which must be set before Run; a null
        /// Owner makes the first call throw NullReferenceException.
        /// </summary>
        private sealed class SyncWorker
        {
            public ZenteTo.Common.DataAccessSqlite DataAccess;
            public List<JObject> checkData;
            public InteropBridge Owner;

            /// <summary>
            /// Runs five owner methods one after another on the calling thread, in this order: the
            /// first gets both the data access and the record list, the next three get only the
            /// data access, and the last takes no arguments.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Run()
            {
                Owner.fEuleLnZte(DataAccess, checkData);
                Owner.mbMlEWcL7y(DataAccess);
                Owner.d67lTXDX2T(DataAccess);
                Owner.fFglZmJf26(DataAccess);
                Owner.jsKlmeEeVu();
            }
        }

        [Serializable]
        private sealed partial class SelectorCache
        {
            /// <summary>
            /// Created once by the static constructor before any member of the class is first used.
            /// </summary>
            public static readonly SelectorCache Instance;
            /// <summary>
            /// Static delegates from a JObject to text, shared by every user of the class.
            /// </summary>
            public static Func<JObject, string> PageKeySelector;
            public static Func<JObject, string> PageNameSelector;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static SelectorCache()
            {
                Instance = new SelectorCache();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string ReadIdField(JObject x) { return VblTfF1ky56r5b0Pu2Q(x, M4V3ET1qADZa4hOnufr(3720)).ToString(); }

            /// <summary>
            /// Uses the same helper call and the same key as ReadIdField, so both methods return
            /// the same text for a given object.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string ReadNameField(JObject x) { return VblTfF1ky56r5b0Pu2Q(x, M4V3ET1qADZa4hOnufr(3720)).ToString(); }
        }
    }
}
