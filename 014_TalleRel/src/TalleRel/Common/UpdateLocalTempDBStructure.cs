/*
 * Brings local SQLite database files up to an expected table layout. Each public method asks
 * SQLiteDataHelper for the structure of named tables. If fewer tables come back than were asked
 * for, it logs a debug message and returns false. Otherwise it gathers statement text in a
 * StringBuilder and runs that text only when something was gathered. Every table name, column
 * name, statement fragment, connection prefix and log message comes from a numeric id passed to
 * LookupString, and the small static wrappers below do the casts from object for each step.
 */
namespace TalleRel.Common
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class UpdateLocalTempDBStructure
    {
        /// <summary>
        /// Runs InitializeDependencies first, then InitializeInstance with the new object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateLocalTempDBStructure()
        {
            InitializeDependencies();
            InitializeInstance(this);
        }

        /// <summary>
        /// Returns true when both requested tables come back and no statement text was gathered.
        /// Otherwise the result is whether running the gathered text returned a count above zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateFastAppDB(string dbpath)
        {
            bool result;
            try
            {
                StringBuilder builder = new StringBuilder();
                string[] tableNames = new string[2];
                tableNames[0] = (string)LookupString(13630);
                tableNames[1] = (string)LookupString(13452);
                // The connection string is the looked-up prefix joined directly with dbpath, so
                // dbpath is appended as given with no separator added.
                DataSet structure = (DataSet)GetDbStructure(ConcatStrings(LookupString(740), dbpath), tableNames);
                // A null DataSet, or one holding fewer tables than requested, counts as missing
                // and stops before any SQL runs. For example, one table back for the two names
                // asked gives 1 >= 2, which is false.
                bool tablesFound = structure != null && GetCount(GetTables(structure)) >= tableNames.Length;
                if (!tablesFound)
                {
                    LogDebug(ConcatStrings(LookupString(20404), dbpath));
                    result = false;
                    return result;
                }

                for (int i = 0; i < tableNames.Length; i++)
                {
                    DataColumnCollection columns = (DataColumnCollection)GetColumns(GetTableAt(GetTables(structure), i));
                    string tableName = (string)GetTableName(GetTableAt(GetTables(structure), i));
                }

                // An empty builder means nothing needs changing, which counts as success without
                // calling ExecuteSqlNonQuery.
                if (GetLength(builder) <= 0)
                {
                    result = true;
                }
                else
                {
                    result = ExecuteSqlNonQuery(ConcatStrings(LookupString(740), dbpath), builder.ToString()) > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an invalid cast inside a wrapper, is logged together
                // with the exception object and turned into false rather than rethrown.
                LogException(LookupString(20490), ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Checks a single table and, when one column is absent from it, queues two looked-up
        /// statement fragments that are then run together as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateClientDB(string dbpath)
        {
            bool result;
            try
            {
                StringBuilder builder = new StringBuilder();
                string[] tableNames = new string[1];
                tableNames[0] = (string)LookupString(13540);
                DataSet structure = (DataSet)GetDbStructure(ConcatStrings(LookupString(740), dbpath), tableNames);
                bool tablesFound = structure != null && GetCount(GetTables(structure)) >= tableNames.Length;
                if (!tablesFound)
                {
                    LogDebug(ConcatStrings(LookupString(20530), dbpath));
                    result = false;
                    return result;
                }

                // Only index 0 is read because exactly one name was requested.
                DataColumnCollection columns = (DataColumnCollection)GetColumns(GetTableAt(GetTables(structure), 0));
                string tableName = (string)GetTableName(GetTableAt(GetTables(structure), 0));
                // If the first table's name differs from the requested one, the column check is
                // skipped, the builder stays empty, and the method returns true.
                if (tableName != null && IsStringEqual(tableName, LookupString(13540)))
                {
                    if (!ContainsColumn(columns, LookupString(20614)))
                    {
                        // The two fragments are appended back to back with no separator, so any
                        // spacing or statement terminator has to be inside the looked-up text
                        // itself.
                        AppendText(builder, LookupString(20628));
                        AppendText(builder, LookupString(20722));
                    }
                }

                if (GetLength(builder) <= 0)
                {
                    result = true;
                }
                else
                {
                    // A returned count of zero is treated as failure even though no exception
                    // occurred.
                    result = ExecuteSqlNonQuery(ConcatStrings(LookupString(740), dbpath), builder.ToString()) > 0;
                }
            }
            catch (Exception ex)
            {
                LogException(LookupString(20788), ex);
                result = false;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupString(int id)
        {
            return ResourceStrings.StringTable.L8tSUGJeEM(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            // string.Concat treats a null argument as empty, so a null dbpath yields just the
            // prefix.
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDbStructure(object connection, object tableNames)
        {
            return SQLiteDataHelper.GetDBStructure((string)connection, (string[])tableNames);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// Casting to InternalDataCollectionBase lets the same wrapper count a DataTableCollection
        /// or any other ADO.NET collection built on that base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebug(object message)
        {
            MyDebug.debug((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object tables, int index)
        {
            // An index past the end throws IndexOutOfRangeException, so callers check the table
            // count before indexing.
            return ((DataTableCollection)tables)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableName(object table)
        {
            return ((DataTable)table).TableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object builder)
        {
            return ((StringBuilder)builder).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExecuteSqlNonQuery(object connection, object sql)
        {
            // The returned integer is what the callers compare against zero to decide success.
            return SQLiteDataHelper.ExecuteSql((string)connection, (string)sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object message, object exception)
        {
            MyDebug.debug((string)message, (Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEqual(object first, object second)
        {
            // Uses ordinal, case-sensitive equality, and two nulls compare equal.
            return (string)first == (string)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsColumn(object columns, object name)
        {
            return ((DataColumnCollection)columns).Contains((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendText(object builder, object text)
        {
            // Returns the same builder, so the callers ignore the return value and rely on the
            // append having changed the builder in place.
            return ((StringBuilder)builder).Append((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            AppStartup.AppStartup.ysBpFmnzFCwnY();
        }
    }
}
