/*
 * Counts chat records per operator between two dates and returns them as an OperatorChatDS. The
 * method reads rows from an SQLite database inside a held history lock and a transaction. Each row
 * is mapped to an operator name, either from the server-kind table of source or from
 * GetSharedSource. AddRowData then increments integer counters on that operator's row according to
 * the row's type, login, accept and chat-kind values. Failures are logged, and the data set is
 * always accepted before it is returned.
 */
using System;

using System.Data;

using System.Runtime.CompilerServices;



namespace orlt7vXVYIO8asLrOst
{
    internal partial class P716HEXLFL71u3EJHXB
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.OperatorChatDS LoadOperatorChats(DateTime startDate, DateTime endDate, object source, object filter)
        {
            // Both bounds are normalized before they are bound to the query parameters, so the
            // filter uses the adjusted values and not the caller's raw ones.
            startDate = NormalizeDateTime(startDate);

            endDate = NormalizeDateTime(endDate);


            SolteTro.LR.DS.OperatorChatDS result = new SolteTro.LR.DS.OperatorChatDS();


            // When the connection path is null or empty, or source is null, an empty data set is
            // returned without taking the lock or touching the database.
            string connectPath = (string)WrapBoolean(true);


            if (IsNullOrEmptyString(connectPath) || source == null)
            {
                return result;
            }


            // A source whose server-kind table has no entries also yields the empty result, before
            // any lock is taken.
            if (GetServerKindCount(GetServerKind(source)) == 0)
            {
                return result;
            }


            System.Data.SQLite.SQLiteConnection sqlConnection;

            System.Data.SQLite.SQLiteTransaction sqlTransaction;


            try
            {
                try
                {
                    // The lock covers all database work and is released only in the outermost
                    // finally, whether the work succeeds or throws.
                    EnterHistoryLock();

                    sqlConnection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(connectPath));

                    try
                    {
                        OpenConnection(sqlConnection);

                        // The transaction is committed only after the reader and command are
                        // disposed. Any exception skips the commit, and the transaction is
                        // disposed either way.
                        sqlTransaction = (System.Data.SQLite.SQLiteTransaction)BeginConnectionTransaction(sqlConnection);
                        try
                        {
                            // The query is the base text, plus a joining text and the raw filter
                            // when the filter is non-empty.
                            var selectQuery = (string)ConcatStrings(GetLocalizedText(608676), IsNullOrEmptyString(filter) ? "" : ConcatStrings(GetLocalizedText(193876), filter));

                            var sqlCommand = new System.Data.SQLite.SQLiteCommand(sqlConnection);


                            try
                            {
                                // The two DateTime parameters are added to the command first and
                                // given the normalized dates afterwards.
                                var startDateParameter = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43370), System.Data.DbType.DateTime);

                                var endDateParameter = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43394), System.Data.DbType.DateTime);


                                AddParameter(GetCommandParameters(sqlCommand), startDateParameter);

                                AddParameter(GetCommandParameters(sqlCommand), endDateParameter);


                                SetParameterValue(startDateParameter, startDate);

                                SetParameterValue(endDateParameter, endDate);


                                SetCommandText(sqlCommand, selectQuery);


                                var sqlDataReader = (System.Data.SQLite.SQLiteDataReader)ExecuteCommandReader(sqlCommand);

                                try
                                {
                                    DataRow[] rows;

                                    DataRow row;

                                    int loginFlag;


                                    while (ReadNextRow(sqlDataReader))
                                    {
                                        // Every record supplies three integer flags and an
                                        // operator code, read by column names looked up through
                                        // GetLocalizedText.
                                        var rowType = ReadInt(GetReaderValue(sqlDataReader, GetLocalizedText(45478)));

                                        var acceptFlag = ReadInt(GetReaderValue(sqlDataReader, GetLocalizedText(45500)));

                                        loginFlag = ReadInt(GetReaderValue(sqlDataReader, GetLocalizedText(45458)));

                                        var operatorCode = GetReaderValue(sqlDataReader, GetLocalizedText(16142)).ToString();


                                        string enumName = "";

                                        // A non-zero operator code is resolved to a name through
                                        // the server-kind table, filtered by that code and the
                                        // default settings' language. A code of zero uses the name
                                        // from GetSharedSource.
                                        if (ReadInt(operatorCode) != 0)
                                        {
                                            rows = (DataRow[])SelectRows(GetServerKind(source), ConcatStringArray(new string[]{
                                                                    (string)GetLocalizedText(609030),
                                                                    operatorCode,
                                                                    (string)GetLocalizedText(609040),
                                                                    (string)GetLanguage(GetSettingsDefault()),
                                                                    (string)GetLocalizedText(64904)}));

                                            // A code with no matching row skips the whole record,
                                            // so none of its counters change.
                                            if (rows.Length == 0)
                                            {
                                                continue;
                                            }

                                            enumName = GetRowValue(rows[0], GetLocalizedText(29158)).ToString();
                                        }
                                        else
                                        {
                                            enumName = (string)GetSharedSource();
                                        }


                                        // Records are aggregated per name: a later record with the
                                        // same name increments the existing row instead of adding
                                        // a second one.
                                        row = (DataRow)FindOperatorByName(GetOperatorTable(result), enumName);

                                        if (row == null)
                                        {
                                            // A new operator row holds the name followed by eight
                                            // zero counters, which AddRowData then increments.
                                            row = (DataRow)AddRow(GetRows(GetOperatorTable(result)), new object[] { enumName, 0, 0, 0, 0, 0, 0, 0, 0 });
                                        }


                                        if (rowType == 2)
                                        {
                                            AddRowData(row, 608624);
                                        }

                                        // Login values of 1 or less add nothing beyond the rowType
                                        // 2 count. For example, rowType 1, loginFlag 3 and
                                        // acceptFlag 1 bump the counters for text ids 570460,
                                        // 34590 and 34630, but not 608624.
                                        if (loginFlag > 1)
                                        {
                                            AddRowData(row, 570460);

                                            if (acceptFlag == 2)
                                            {
                                                AddRowData(row, 608656);
                                            }
                                            else
                                            {
                                                AddRowData(row, 34590);
                                            }

                                            if (rowType == 1)
                                            {
                                                AddRowData(row, 34630);
                                            }

                                            // Two more columns are read only for login values 5
                                            // through 7. They are combined with loginFlag by
                                            // GetChatKind.
                                            if (loginFlag >= 5 && loginFlag <= 7)
                                            {
                                                var detailFlag = ReadInt(GetReaderValue(sqlDataReader, GetLocalizedText(46792)));

                                                var showFlag = ReadInt(GetReaderValue(sqlDataReader, GetLocalizedText(46816)));

                                                var chatKind = GetChatKind(loginFlag, detailFlag, showFlag);


                                                // Only chat kinds 5, 6 and 7 map to a counter; any
                                                // other result leaves the row unchanged.
                                                switch (chatKind)
                                                {
                                                    case 5:
                                                        AddRowData(row, 1746); break;
                                                    case 6:
                                                        AddRowData(row, 34744); break;
                                                    case 7:
                                                        AddRowData(row, 34756); break;
                                                }
                                            }
                                        }


                                        // Changes are accepted row by row, so each incremented row
                                        // ends the loop in the unchanged state.
                                        AcceptRowChanges(row);
                                    }
                                }
                                finally
                                {
                                    if (sqlDataReader != null)
                                    {
                                        DisposeResource(sqlDataReader);
                                    }
                                }
                            }
                            finally
                            {
                                if (sqlCommand != null)
                                {
                                    DisposeResource(sqlCommand);
                                }
                            }


                            CommitTransaction(sqlTransaction);
                        }
                        finally
                        {
                            if (sqlTransaction != null)
                            {
                                DisposeResource(sqlTransaction);
                            }
                        }
                    }
                    finally
                    {
                        if (sqlConnection != null)
                        {
                            DisposeResource(sqlConnection);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The exception is only logged, so the caller gets the counts gathered before
                    // the failure rather than an error.
                    LogDebugMessage(exception.ToString());
                }
            }
            finally
            {
                // The lock is released and the whole data set accepted even after an exception.
                ExitHistoryLock();

                AcceptDataSetChanges(result);
            }


            return result;
        }

        /// <summary>
        /// Increments by one the integer column whose name GetLocalizedText returns for the given
        /// id. It assumes the column already holds an int, which the zero-filled new rows provide.
        /// </summary>
        static void AddRowData(DataRow row, int columnTextId)
        {
            var columnName = GetLocalizedText(columnTextId);

            SetRowValue(row, columnName, (int)GetRowValue(row, columnName) + 1);
        }
    }
}
