/*
 * Loads one page of rows between two timestamps from a SQLite database into a new view data set,
 * and can also count the matching rows. Both methods normalize the two times, take the history
 * lock, open a connection and a transaction, and build the page query by appending the page size
 * and a computed row offset between two resource-string fragments. They bind the times as DateTime
 * parameters and copy each reader row into the table that GetChatAllTable returns. When
 * computePages is set, they run the count query on the same command and round the page count up.
 * LoadPagedViewWithCount also runs a preparatory statement first and always runs a second,
 * text-substituted count into alternateCount. Errors are logged instead of thrown, the lock is
 * released and AcceptDataSetChanges runs in every case, and the view is returned even if only
 * partly filled.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// Returns the page as a new view and reports the counts through the ref parameters.
        /// pageCount and totalCount change only when computePages is true, while alternateCount is
        /// set whenever the load gets that far. If an exception occurs, the ref values keep
        /// whatever they held at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.ViewDSSqlite LoadPagedViewWithCount(DateTime startTime, DateTime endTime, object pageQuery, object countQuery, bool computePages, int pageIndex, int pageSize, ref int pageCount, ref int totalCount, ref int alternateCount)
        {
            // Both bounds are normalized before binding, so the query compares against the
            // normalized form rather than the caller's raw values.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            SolteTro.LR.DS.ViewDSSqlite view = new SolteTro.LR.DS.ViewDSSqlite();
            // The resolved source selects the connection string used below.
            string source = (string)ResolveFlag(true);
            try
            {
                try
                {
                    // The lock is taken inside the try blocks, so the outer finally releases it
                    // after success, failure or logging.
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(source));
                    try
                    {
                        OpenConnection(connection);
                        SQLiteCommand prepareCommand = new SQLiteCommand(connection);
                        try
                        {
                            // Runs a fixed statement on its own command before the transaction
                            // starts and discards the result. That command is disposed before the
                            // transactional work begins.
                            SetCommandText(prepareCommand, GetResourceString(439774));
                            ExecuteScalarValue(prepareCommand);
                        }
                        finally
                        {
                            if ((object)prepareCommand != null) DisposeObject(prepareCommand);
                        }
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection);
                        try
                        {
                            // The offset is (pageIndex - 1) * pageSize. For example, pageIndex 3
                            // and pageSize 20 give the parts pageQuery, fragment, 20, fragment,
                            // 40, so the page starts at row 40. A pageIndex of 1 gives offset 0.
                            string pagedSql = (string)ConcatStrings(new object[] { pageQuery, GetResourceString(200548), (object)pageSize, GetResourceString(200568), (object)((ToInt((object)pageIndex) - 1) * ToInt((object)pageSize)) });
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                // The parameter names come from resource strings, so pageQuery
                                // must use those same names. The parameters stay attached to the
                                // command, so the count queries run later on it can reference them
                                // too.
                                SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(30882), DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(30906), DbType.DateTime);
                                AddParameter(GetParameters(command), startParameter);
                                AddParameter(GetParameters(command), endParameter);
                                SetParameterValue(startParameter, (object)startTime);
                                SetParameterValue(endParameter, (object)endTime);
                                SetCommandText(command, pagedSql);
                                SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                try
                                {
                                    while (ReadNext(reader))
                                    {
                                        // A fresh row is created from the view's table for every
                                        // reader row and added to the table after the column loop,
                                        // even if no column was copied.
                                        DataRow row = (DataRow)NewDataRow(GetChatAllTable(view));
                                        int column = 0;
                                        // Columns are matched by the reader's column name, not by
                                        // position, so the query's column order does not have to
                                        // follow the table.
                                        while (column < GetFieldCount(reader))
                                        {
                                            try
                                            {
                                                string columnName = (string)GetColumnName(reader, column);
                                                // A value is copied only when the row's current
                                                // value for that name and the reader value are both
                                                // non-null. Otherwise the row keeps its existing
                                                // value.
                                                if (GetRowValue(row, columnName) != null && GetReaderValue(reader, column) != null)
                                                {
                                                    SetRowValue(row, columnName, GetReaderValue(reader, column));
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            column++;
                                        }
                                        AddRow(GetRows(GetChatAllTable(view)), row);
                                    }
                                }
                                finally
                                {
                                    // The reader is closed in its own finally before the same
                                    // command gets new text for the count queries.
                                    if ((object)reader != null) DisposeObject(reader);
                                }
                                if (computePages)
                                {
                                    SetCommandText(command, countQuery);
                                    totalCount = ToInt(ExecuteScalarValue(command));
                                    int remainder;
                                    // Rounds up to whole pages. For example, totalCount 45 with
                                    // pageSize 20 gives 2 remainder 5, so pageCount is 3. A
                                    // totalCount of 0 gives 0 pages. A pageSize of 0 makes
                                    // Math.DivRem throw, and the outer catch then logs the error.
                                    pageCount = Math.DivRem(totalCount, pageSize, out remainder);
                                    if (remainder != 0) pageCount = pageCount + 1;
                                }
                                // The count text is rewritten by replacing one resource string
                                // with another and then executed again, whether or not
                                // computePages is set. The reassignment changes only the local
                                // copy of countQuery.
                                countQuery = ReplaceText(countQuery, GetResourceString(439824), GetResourceString(439848));
                                SetCommandText(command, countQuery);
                                alternateCount = ToInt(ExecuteScalarValue(command));
                            }
                            finally
                            {
                                if ((object)command != null) DisposeObject(command);
                            }
                            // The commit is reached only if every step above succeeded. On an
                            // exception the transaction is disposed without being committed.
                            CommitTransaction(transaction);
                        }
                        finally
                        {
                            if ((object)transaction != null) DisposeObject(transaction);
                        }
                    }
                    finally
                    {
                        if ((object)connection != null) DisposeObject(connection);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged as text and not rethrown, so callers get the view,
                    // holding any rows read before the failure, and cannot tell that it failed.
                    LogError(((object)ex).ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Runs after the lock is released, whether or not loading succeeded, so even a
                // partial view has this applied before it is returned.
                AcceptDataSetChanges(view);
            }
            return view;
        }

        /// <summary>
        /// Works like LoadPagedViewWithCount but runs no preparatory statement and no alternate
        /// count. It only fills the page and, when computePages is true, totalCount and pageCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.ViewDSSqlite LoadPagedView(DateTime startTime, DateTime endTime, object pageQuery, object countQuery, bool computePages, int pageIndex, int pageSize, ref int pageCount, ref int totalCount)
        {
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            SolteTro.LR.DS.ViewDSSqlite view = new SolteTro.LR.DS.ViewDSSqlite();
            string source = (string)ResolveFlag(true);
            try
            {
                try
                {
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(source));
                    try
                    {
                        OpenConnection(connection);
                        // Here the transaction starts right after the connection opens, with no
                        // statement run before it.
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection);
                        try
                        {
                            // Uses the same offset rule, (pageIndex - 1) * pageSize. For example,
                            // pageIndex 2 and pageSize 50 give offset 50.
                            string pagedSql = (string)ConcatStrings(new object[] { pageQuery, GetResourceString(200548), (object)pageSize, GetResourceString(200568), (object)((ToInt((object)pageIndex) - 1) * ToInt((object)pageSize)) });
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(30882), DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(30906), DbType.DateTime);
                                AddParameter(GetParameters(command), startParameter);
                                AddParameter(GetParameters(command), endParameter);
                                SetParameterValue(startParameter, (object)startTime);
                                SetParameterValue(endParameter, (object)endTime);
                                SetCommandText(command, pagedSql);
                                SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                try
                                {
                                    while (ReadNext(reader))
                                    {
                                        DataRow row = (DataRow)NewDataRow(GetChatAllTable(view));
                                        int column = 0;
                                        while (column < GetFieldCount(reader))
                                        {
                                            try
                                            {
                                                string columnName = (string)GetColumnName(reader, column);
                                                // Uses the same copy rule as above: a value is
                                                // written only when the existing row value and the
                                                // reader value are both non-null.
                                                if (GetRowValue(row, columnName) != null && GetReaderValue(reader, column) != null)
                                                {
                                                    SetRowValue(row, columnName, GetReaderValue(reader, column));
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            column++;
                                        }
                                        AddRow(GetRows(GetChatAllTable(view)), row);
                                    }
                                }
                                finally
                                {
                                    if ((object)reader != null) DisposeObject(reader);
                                }
                                if (computePages)
                                {
                                    SetCommandText(command, countQuery);
                                    totalCount = ToInt(ExecuteScalarValue(command));
                                    int remainder;
                                    // For example, totalCount 100 with pageSize 25 divides evenly,
                                    // so pageCount stays at 4 with no extra page.
                                    pageCount = Math.DivRem(totalCount, pageSize, out remainder);
                                    if (remainder != 0) pageCount = pageCount + 1;
                                }
                            }
                            finally
                            {
                                if ((object)command != null) DisposeObject(command);
                            }
                            // As above, the commit is skipped on any exception, which then goes to
                            // the logging catch.
                            CommitTransaction(transaction);
                        }
                        finally
                        {
                            if ((object)transaction != null) DisposeObject(transaction);
                        }
                    }
                    finally
                    {
                        if ((object)connection != null) DisposeObject(connection);
                    }
                }
                catch (Exception ex)
                {
                    LogError(((object)ex).ToString());
                }
            }
            finally
            {
                // The lock is released and the view's changes are accepted on every exit path
                // before the view is returned.
                ExitHistoryLock();
                AcceptDataSetChanges(view);
            }
            return view;
        }
    }
}
