/*
 * Loads one page of rows from a SQLite database into a typed DataSet and can also count rows to
 * derive page totals. Each of the four methods works in the same order: it normalizes the two
 * dates, resolves the database path, calls BeginDatabaseAccess, opens a connection, runs the paged
 * select inside a transaction, copies each result column into a matching DataRow by name, and then
 * runs the count query if asked. Results reach the caller through the returned DataSet and the ref
 * integers. The first two methods also VACUUM the file first and run a rewritten count query into
 * topCount, while the ByPage pair skip both steps. Once the try is entered, exceptions are logged
 * rather than thrown, and EndDatabaseAccess and FinishDataSet run whether or not the work failed.
 */
namespace App.Storage {
    using SolteTro;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using Microsoft.VisualBasic;
    internal partial class ReportBuilder {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite QueryCustomMadeView(System.DateTime startTime, System.DateTime endTime, object selectSql, object countSql, bool calculatePages, int pageIndex, int pageSize, ref int pageCount, ref int recordCount, ref int topCount)
        {
            // Both dates pass through NormalizeDate before binding, so the SQL sees the normalized
            // values and not the caller's raw arguments.
            startTime = NormalizeDate(startTime);
            endTime = NormalizeDate(endTime);
            SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite result = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
            // This call and the NormalizeDate calls sit before the try blocks, so an exception
            // from any of them reaches the caller directly, and neither EndDatabaseAccess nor
            // FinishDataSet is called.
            string databasePath = GetDatabasePath(true);
            try {
                try {
                    // BeginDatabaseAccess is inside the inner try, so if it throws, the exception
                    // is logged and the finally still calls EndDatabaseAccess.
                    BeginDatabaseAccess();
                    int remainder;
                    using (SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath))) {
                        connection.Open();
                        // VACUUM runs on its own command before BeginTransaction because SQLite
                        // refuses VACUUM inside an open transaction. Its scalar result is
                        // discarded.
                        using (SQLiteCommand vacuumCommand = new SQLiteCommand(connection)) {
                            vacuumCommand.CommandText = "VACUUM;";
                            vacuumCommand.ExecuteScalar();
                        }
                        // The transaction wraps only reads. If anything throws before Commit,
                        // disposing the transaction rolls it back, and the exception goes to the
                        // logging catch.
                        using (SQLiteTransaction transaction = connection.BeginTransaction()) {
                            // The page text is plain concatenation of selectSql, the keywords and
                            // the numbers, with no separators added, so selectSql supplies
                            // everything before LIMIT. The offset is (pageIndex - 1) * pageSize:
                            // pageIndex 3 with pageSize 20 gives a limit of 20 rows at offset 40,
                            // and pageIndex 1 gives offset 0.
                            string pageSql = string.Concat(new object[] {
                                selectSql,
                                "LIMIT",
                                pageSize,
                                "OFFSET",
                                (pageIndex - 1) * pageSize});
                            using (SQLiteCommand command = new SQLiteCommand(connection)) {
                                // Both parameters are added to the one command that later also
                                // runs countSql, so the select text and the count text can each
                                // refer to @receiveAddress and @path for the date range.
                                SQLiteParameter startParameter = new SQLiteParameter("@receiveAddress", DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter("@path", DbType.DateTime);
                                command.Parameters.Add(startParameter);
                                command.Parameters.Add(endParameter);
                                startParameter.Value = startTime;
                                endParameter.Value = endTime;
                                command.CommandText = pageSql;
                                // Each reader row becomes one new DataRow in the table returned by
                                // GetCustomMadeTable, appended in the order the query returns
                                // them.
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        DataRow row = GetCustomMadeTable(result).NewRow();
                                        int index = 0;
                                        // Columns are matched by name, not by position. A reader
                                        // column with no same-named DataTable column makes the row
                                        // indexer throw, the empty catch swallows that, and the
                                        // column is skipped. A value the column type rejects is
                                        // skipped the same way and leaves the row's default. Table
                                        // columns that the query does not return keep their NewRow
                                        // defaults.
                                        while (index < reader.FieldCount) {
                                            try {
                                                string columnName = reader.GetName(index);
                                                if (row[columnName] != null && reader.GetValue(index) != null) {
                                                    row[columnName] = reader.GetValue(index);
                                                }
                                            } catch {
                                            }
                                            index = index + 1;
                                        }
                                        // The row is added even if every column was skipped, so
                                        // the table holds exactly as many rows as the page query
                                        // returned.
                                        GetCustomMadeTable(result).Rows.Add(row);
                                    }
                                }
                                // Counting is optional. When calculatePages is false, recordCount
                                // and pageCount stay as the caller passed them.
                                if (calculatePages) {
                                    command.CommandText = Convert.ToString(countSql);
                                    // Convert.ToInt32 turns a null scalar into 0, and pageCount
                                    // then becomes 0.
                                    recordCount = Convert.ToInt32(command.ExecuteScalar());
                                    // DivRem plus the remainder check rounds up. For example, 45
                                    // records at pageSize 20 gives 2 with remainder 5, so
                                    // pageCount is 3, while 40 records gives exactly 2. A pageSize
                                    // of 0 throws DivideByZeroException here, which is logged and
                                    // leaves pageCount unchanged.
                                    pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
                                    if (remainder != 0) {
                                        pageCount = pageCount + 1;
                                    }
                                }
                                // Strings.Replace substitutes every occurrence of the exact text
                                // SELECT in countSql with SELECT TOP( before the query runs. The
                                // reassignment changes only the local parameter, not the caller's
                                // object. This step runs regardless of calculatePages.
                                countSql = Strings.Replace(Convert.ToString(countSql), "SELECT", "SELECT TOP(");
                                command.CommandText = Convert.ToString(countSql);
                                // topCount takes the scalar of the rewritten query, converted the
                                // same way as recordCount.
                                topCount = Convert.ToInt32(command.ExecuteScalar());
                            }
                            // Commit is reached only when the select, the optional count and the
                            // rewritten count all succeed.
                            transaction.Commit();
                        }
                    }
                } catch (System.Exception ex) {
                    // The full exception text goes to WriteLog and is not rethrown, so the caller
                    // sees a normal return. Only the ref values and the DataSet contents show what
                    // was completed.
                    WriteLog(ex.ToString());
                }
            } finally {
                // EndDatabaseAccess runs after the connection has been disposed. FinishDataSet
                // runs on the result whether it was filled, partly filled or left empty.
                EndDatabaseAccess();
                FinishDataSet(result);
            }
            // The same DataSet instance created at the start is returned on every path that gets
            // past the try.
            return result;
        }
        /// <summary>
        /// Same flow as QueryCustomMadeView, but rows go into a ViewSqliteDS through GetViewTable.
        /// The VACUUM, the parameter binding, the name-based column copy, the rounded-up page
        /// count, the SELECT TOP( count into topCount, the logging catch and the finally all behave
        /// identically.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.ViewSqliteDS QueryViewDataSet(System.DateTime startTime, System.DateTime endTime, object selectSql, object countSql, bool calculatePages, int pageIndex, int pageSize, ref int pageCount, ref int recordCount, ref int topCount)
        {
            startTime = NormalizeDate(startTime);
            endTime = NormalizeDate(endTime);
            SolteTro.LR.DS.ViewSqliteDS result = new SolteTro.LR.DS.ViewSqliteDS();
            string databasePath = GetDatabasePath(true);
            try {
                try {
                    BeginDatabaseAccess();
                    int remainder;
                    using (SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath))) {
                        connection.Open();
                        using (SQLiteCommand vacuumCommand = new SQLiteCommand(connection)) {
                            vacuumCommand.CommandText = "VACUUM;";
                            vacuumCommand.ExecuteScalar();
                        }
                        using (SQLiteTransaction transaction = connection.BeginTransaction()) {
                            string pageSql = string.Concat(new object[] {
                                selectSql,
                                "LIMIT",
                                pageSize,
                                "OFFSET",
                                (pageIndex - 1) * pageSize});
                            using (SQLiteCommand command = new SQLiteCommand(connection)) {
                                SQLiteParameter startParameter = new SQLiteParameter("@receiveAddress", DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter("@path", DbType.DateTime);
                                command.Parameters.Add(startParameter);
                                command.Parameters.Add(endParameter);
                                startParameter.Value = startTime;
                                endParameter.Value = endTime;
                                command.CommandText = pageSql;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        // Rows are taken from GetViewTable here. Column names,
                                        // defaults and skipped columns follow the same rules as
                                        // for the custom-made table.
                                        DataRow row = GetViewTable(result).NewRow();
                                        int index = 0;
                                        while (index < reader.FieldCount) {
                                            try {
                                                string columnName = reader.GetName(index);
                                                if (row[columnName] != null && reader.GetValue(index) != null) {
                                                    row[columnName] = reader.GetValue(index);
                                                }
                                            } catch {
                                            }
                                            index = index + 1;
                                        }
                                        GetViewTable(result).Rows.Add(row);
                                    }
                                }
                                if (calculatePages) {
                                    command.CommandText = Convert.ToString(countSql);
                                    recordCount = Convert.ToInt32(command.ExecuteScalar());
                                    pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
                                    if (remainder != 0) {
                                        pageCount = pageCount + 1;
                                    }
                                }
                                // As above, the rewrite applies to every SELECT occurrence and
                                // runs whether or not calculatePages is set.
                                countSql = Strings.Replace(Convert.ToString(countSql), "SELECT", "SELECT TOP(");
                                command.CommandText = Convert.ToString(countSql);
                                topCount = Convert.ToInt32(command.ExecuteScalar());
                            }
                            transaction.Commit();
                        }
                    }
                } catch (System.Exception ex) {
                    WriteLog(ex.ToString());
                }
            } finally {
                EndDatabaseAccess();
                FinishDataSet(result);
            }
            return result;
        }
        /// <summary>
        /// Paged fill of a RENTEVAN_ViewDSSqlite without the VACUUM step and without topCount.
        /// Selection, column copy, page arithmetic, logging and the finally match
        /// QueryCustomMadeView. After the optional count, the transaction commits directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite QueryCustomMadeViewByPage(System.DateTime startTime, System.DateTime endTime, object selectSql, object countSql, bool calculatePages, int pageIndex, int pageSize, ref int pageCount, ref int recordCount)
        {
            startTime = NormalizeDate(startTime);
            endTime = NormalizeDate(endTime);
            SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite result = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
            string databasePath = GetDatabasePath(true);
            try {
                try {
                    BeginDatabaseAccess();
                    int remainder;
                    using (SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath))) {
                        connection.Open();
                        // With no VACUUM beforehand, the transaction begins right after the
                        // connection opens.
                        using (SQLiteTransaction transaction = connection.BeginTransaction()) {
                            string pageSql = string.Concat(new object[] {
                                selectSql,
                                "LIMIT",
                                pageSize,
                                "OFFSET",
                                (pageIndex - 1) * pageSize});
                            using (SQLiteCommand command = new SQLiteCommand(connection)) {
                                SQLiteParameter startParameter = new SQLiteParameter("@receiveAddress", DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter("@path", DbType.DateTime);
                                command.Parameters.Add(startParameter);
                                command.Parameters.Add(endParameter);
                                startParameter.Value = startTime;
                                endParameter.Value = endTime;
                                command.CommandText = pageSql;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        DataRow row = GetCustomMadeTable(result).NewRow();
                                        int index = 0;
                                        while (index < reader.FieldCount) {
                                            try {
                                                string columnName = reader.GetName(index);
                                                if (row[columnName] != null && reader.GetValue(index) != null) {
                                                    row[columnName] = reader.GetValue(index);
                                                }
                                            } catch {
                                            }
                                            index = index + 1;
                                        }
                                        GetCustomMadeTable(result).Rows.Add(row);
                                    }
                                }
                                if (calculatePages) {
                                    command.CommandText = Convert.ToString(countSql);
                                    recordCount = Convert.ToInt32(command.ExecuteScalar());
                                    // pageCount rounds up as before. For example, 41 records at
                                    // pageSize 10 gives 4 with remainder 1, so 5 pages.
                                    pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
                                    if (remainder != 0) {
                                        pageCount = pageCount + 1;
                                    }
                                }
                            }
                            // Here Commit needs only the page select and, if requested, the count
                            // to succeed.
                            transaction.Commit();
                        }
                    }
                } catch (System.Exception ex) {
                    WriteLog(ex.ToString());
                }
            } finally {
                EndDatabaseAccess();
                FinishDataSet(result);
            }
            return result;
        }
        /// <summary>
        /// Paged fill of a ViewSqliteDS through GetViewTable, again without VACUUM or topCount. It
        /// matches QueryCustomMadeViewByPage except for the DataSet type and the table accessor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.ViewSqliteDS QueryViewDataSetByPage(System.DateTime startTime, System.DateTime endTime, object selectSql, object countSql, bool calculatePages, int pageIndex, int pageSize, ref int pageCount, ref int recordCount)
        {
            startTime = NormalizeDate(startTime);
            endTime = NormalizeDate(endTime);
            SolteTro.LR.DS.ViewSqliteDS result = new SolteTro.LR.DS.ViewSqliteDS();
            string databasePath = GetDatabasePath(true);
            try {
                try {
                    BeginDatabaseAccess();
                    int remainder;
                    using (SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath))) {
                        connection.Open();
                        using (SQLiteTransaction transaction = connection.BeginTransaction()) {
                            string pageSql = string.Concat(new object[] {
                                selectSql,
                                "LIMIT",
                                pageSize,
                                "OFFSET",
                                (pageIndex - 1) * pageSize});
                            using (SQLiteCommand command = new SQLiteCommand(connection)) {
                                SQLiteParameter startParameter = new SQLiteParameter("@receiveAddress", DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter("@path", DbType.DateTime);
                                command.Parameters.Add(startParameter);
                                command.Parameters.Add(endParameter);
                                startParameter.Value = startTime;
                                endParameter.Value = endTime;
                                command.CommandText = pageSql;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        DataRow row = GetViewTable(result).NewRow();
                                        int index = 0;
                                        while (index < reader.FieldCount) {
                                            try {
                                                string columnName = reader.GetName(index);
                                                if (row[columnName] != null && reader.GetValue(index) != null) {
                                                    row[columnName] = reader.GetValue(index);
                                                }
                                            } catch {
                                            }
                                            index = index + 1;
                                        }
                                        // Each page row lands in the view table in reader order,
                                        // including rows whose columns were all skipped.
                                        GetViewTable(result).Rows.Add(row);
                                    }
                                }
                                if (calculatePages) {
                                    command.CommandText = Convert.ToString(countSql);
                                    recordCount = Convert.ToInt32(command.ExecuteScalar());
                                    pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
                                    if (remainder != 0) {
                                        pageCount = pageCount + 1;
                                    }
                                }
                            }
                            // If pageSize is 0 and calculatePages is true, DivRem throws before
                            // this Commit, so the transaction is rolled back on dispose and the
                            // error is logged.
                            transaction.Commit();
                        }
                    }
                } catch (System.Exception ex) {
                    WriteLog(ex.ToString());
                }
            } finally {
                EndDatabaseAccess();
                // FinishDataSet is the last step before the return, both on success and after a
                // logged failure.
                FinishDataSet(result);
            }
            return result;
        }
    }
}
