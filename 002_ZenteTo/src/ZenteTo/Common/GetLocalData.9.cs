/*
 * Thin static forwarders that take loosely typed object arguments, cast each to its concrete type
 * (string, StringBuilder, DataTable, DataView, DataRow, Stopwatch, JToken, JObject,
 * DataAccessSqlite) and make one call on it, returning the result unchanged. Every method is
 * marked NoInlining, so each call stays a separate frame rather than being merged into its caller.
 * No state is kept here, so callers must pass the right runtime type, or the cast throws
 * InvalidCastException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        /// <summary>
        /// bool.Parse accepts "True" or "false" in any case with surrounding whitespace, throws
        /// FormatException on other text and ArgumentNullException on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object value) => bool.Parse((string)value);

        /// <summary>
        /// A null operand concatenates as empty, so ConcatTwo(null, "x") yields "x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second) => ((string)first) + ((string)second);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormat(object builder, object format, object args)
        {
            // args must be an object[]; a format item indexing past its length throws
            // FormatException.
            return ((StringBuilder)builder).AppendFormat((string)format, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object builder)
        {
            return ((StringBuilder)builder).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Substring(object text, int startIndex, int length)
        {
            // Both bounds are checked: Substring("abcdef", 2, 3) gives "cde", while start 4 with
            // length 3 throws ArgumentOutOfRangeException.
            return ((string)text).Substring(startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTwo(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExecuteSql(object access, object sql)
        {
            return ((DataAccessSqlite)access).ExecuteSql((string)sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPager(object access, object sql, int pageindex, int pagesize)
        {
            return ((DataAccessSqlite)access).GetPager((string)sql, pageindex, pagesize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyTable(object table)
        {
            // Copy duplicates both schema and rows, so later edits to the result leave the source
            // table untouched.
            return ((DataTable)table).Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object table)
        {
            // DefaultView is one view shared by the table, so a sort set through SetSort is seen
            // by every other user of that view.
            return ((DataTable)table).DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSort(object view, object sort)
        {
            ((DataView)view).Sort = (string)sort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            // ToTable builds a new DataTable holding the view's rows in its current sort order;
            // this is how a sorted copy is obtained after SetSort.
            return ((DataView)view).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Replace(object text, object oldValue, object newValue)
        {
            // An empty oldValue throws ArgumentException and a null one ArgumentNullException; a
            // null newValue removes the matches.
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartWatch(object watch)
        {
            ((System.Diagnostics.Stopwatch)watch).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteGetDataSql(object access, object sql)
        {
            return ((DataAccessSqlite)access).ExecuteGetDataSql((string)sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow(object rows, int index)
        {
            // Index is zero-based and out-of-range values throw IndexOutOfRangeException.
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopWatch(object watch)
        {
            ((System.Diagnostics.Stopwatch)watch).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan GetElapsed(object watch)
        {
            // Elapsed can be read while the watch is running; it totals every Start/Stop interval
            // since the last Reset.
            return ((System.Diagnostics.Stopwatch)watch).Elapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetWatch(object watch)
        {
            ((System.Diagnostics.Stopwatch)watch).Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            // Local time, not UTC, so values compared with IsEarlier or IsLater should come from
            // the same clock.
            return System.DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetField(object row, object columnName)
        {
            // A missing column throws ArgumentException; a database null comes back as
            // DBNull.Value, not null.
            return ((DataRow)row)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEarlier(DateTime first, DateTime second)
        {
            // DateTime comparison uses ticks only and ignores Kind, so a local and a UTC value are
            // compared as raw numbers.
            return first < second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLater(DateTime first, DateTime second) => first > second;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            // Nulls again count as empty, so ("a", null, "c") yields "ac".
            return ((string)first) + ((string)second) + ((string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableName(object table, object name)
        {
            ((DataTable)table).TableName = (string)name;
        }

        /// <summary>
        /// Adding a table whose name already exists in the collection throws
        /// DuplicateNameException, which is why a name is set with SetTableName before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTable(object tables, object table)
        {
            ((DataTableCollection)tables).Add((DataTable)table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToken(object token, object key)
        {
            // Returns null when the key is absent from an object token.
            return ((JToken)token)[key];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyName(object property)
        {
            return ((JProperty)property).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ComputeHash(object text)
        {
            return ax.ComputeStringHash((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValue(object property)
        {
            return ((JProperty)property).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second, object third)
        {
            // This overload calls ToString on each argument and treats nulls as empty, unlike
            // ConcatThree, which needs strings.
            return string.Concat(first, second, third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Exists(object access, object sql)
        {
            return ((DataAccessSqlite)access).Exists((string)sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid NewGuid()
        {
            return System.Guid.NewGuid();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatThree(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseObject(object json)
        {
            // Throws JsonReaderException when the text is not a single JSON object.
            return Newtonsoft.Json.Linq.JObject.Parse((string)json);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProperty(object jsonObject, object name)
        {
            // Returns null when no property has that name; the match is case-sensitive.
            return ((JObject)jsonObject).Property((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
        }
    }
}
