/*
 * Builds a per-operator statistics dataset for a date range by reading rows from a SQLite database
 * inside a transaction while a history lock is held. Each row is matched to an operator by name.
 * The first time a name appears, a row with zeroed counters is created for it, and its counters
 * are then incremented according to the row's chat type, sender type and message kind. Exceptions
 * are logged and not rethrown. The outer finally releases the lock and accepts dataset changes
 * whether or not reading succeeded.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using orlt7vXVYIO8asLrOst;
using SolteTro;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// Статистика обработки чата (переписка+операторы) за период дат
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.OperatorChatDS BuildOperatorChatReport(DateTime startDt, DateTime endDt, object applications)
        {
            String dbPath;

            // Both bounds pass through NormalizeDateTime before they are bound as the @sdate and
            // @edate parameters.
            startDt = NormalizeDateTime(startDt);
            endDt = NormalizeDateTime(endDt);

            SolteTro.LR.DS.OperatorChatDS chatDs = new SolteTro.LR.DS.OperatorChatDS();

            // The path is the string result of WrapBoolean(true); if it is null or empty, an empty
            // dataset is returned before the lock is taken.
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return chatDs;
            }

            try
            {

                // The lock is acquired inside the try, so the outer finally calls ExitHistoryLock
                // even if acquiring the lock, opening the connection or reading throws.
                EnterHistoryLock();

                SQLiteConnection sqcon = new SQLiteConnection((string)BuildConnectionString(dbPath));
                try
                {
                    OpenConnection(sqcon);

                    SQLiteTransaction tr = (SQLiteTransaction)BeginConnectionTransaction(sqcon);
                    try
                    {
                        // The query is a base text, extended with a second fragment followed by
                        // applications only when applications is neither null nor empty.
                        string sql = (string)ConcatStrings(GetLocalizedText(608288), IsNullOrEmptyString(applications) ? "" : ConcatStrings(GetLocalizedText(193876), applications));
                        SQLiteCommand cmd = new SQLiteCommand(sqcon);
                        try
                        {
                            // The dates go into the command as typed DateTime parameters, not as
                            // part of the query text.
                            SQLiteParameter par1 = new SQLiteParameter("@sdate", DbType.DateTime);
                            SQLiteParameter par2 = new SQLiteParameter("@edate", DbType.DateTime);
                            AddParameter(GetCommandParameters(cmd), par1);
                            AddParameter(GetCommandParameters(cmd), par2);

                            SetParameterValue(par1, startDt);
                            SetParameterValue(par2, endDt);

                            SetCommandText(cmd, sql);
                            SQLiteDataReader rd = (SQLiteDataReader)ExecuteCommandReader(cmd);
                            try
                            {
                                int chatType;
                                int senderType;
                                int messageKind;
                                string operatorName;
                                DataRow id_row;
                                int firstCode;
                                int secondCode;
                                int chatKind;
                                // Each result row updates exactly one operator row, so several
                                // rows with the same operator name add to the same counters.
                                while (ReadNextRow(rd))
                                {
                                    chatType = ReadInt(GetReaderValue(rd, GetLocalizedText(45478)));
                                    senderType = ReadInt(GetReaderValue(rd, GetLocalizedText(45500)));
                                    messageKind = ReadInt(GetReaderValue(rd, GetLocalizedText(45458)));
                                    operatorName = GetReaderValue(rd, GetLocalizedText(16166)).ToString();

                                    id_row = (DataRow)FindOperatorByName(GetOperatorTable(chatDs), operatorName);
                                    if (id_row == null)
                                    {
                                        // A new operator row starts with the name and eight zero
                                        // counters, so each later (int) cast and increment has an
                                        // int to read.
                                        id_row = (DataRow)AddRow(GetRows(GetOperatorTable(chatDs)), new object[] { operatorName, 0, 0, 0, 0, 0, 0, 0, 0 });
                                    }

                                    // The chatType 2 counter is incremented for every row,
                                    // whatever its message kind.
                                    if (chatType == 2)
                                        SetRowValue(id_row, GetLocalizedText(608624), (object)((int)GetRowValue(id_row, GetLocalizedText(608624)) + 1));

                                    // Rows with messageKind 1 or lower affect only the chatType 2
                                    // counter above. For example, chatType 1, senderType 2 and
                                    // messageKind 3 increment three counters: the one at 570460,
                                    // the senderType 2 counter and the chatType 1 counter.
                                    if (messageKind > 1)
                                    {
                                        SetRowValue(id_row, GetLocalizedText(570460), (object)((int)GetRowValue(id_row, GetLocalizedText(570460)) + 1));

                                        // Every sender type other than 2 falls into the else
                                        // counter.
                                        if (senderType == 2)
                                            SetRowValue(id_row, GetLocalizedText(608656), (object)((int)GetRowValue(id_row, GetLocalizedText(608656)) + 1));
                                        else
                                            SetRowValue(id_row, GetLocalizedText(34590), (object)((int)GetRowValue(id_row, GetLocalizedText(34590)) + 1));

                                        if (chatType == 1)
                                            SetRowValue(id_row, GetLocalizedText(34630), (object)((int)GetRowValue(id_row, GetLocalizedText(34630)) + 1));

                                        // Only message kinds 5 through 7 read the two extra code
                                        // columns. GetChatKind combines them with messageKind, and
                                        // results other than 5, 6 or 7 add nothing.
                                        if (messageKind >= 5 && messageKind <= 7)
                                        {
                                            firstCode = ReadInt(GetReaderValue(rd, GetLocalizedText(46792)));
                                            secondCode = ReadInt(GetReaderValue(rd, GetLocalizedText(46816)));

                                            chatKind = GetChatKind(messageKind, firstCode, secondCode);
                                            if (chatKind == 5)
                                                SetRowValue(id_row, GetLocalizedText(1746), (object)((int)GetRowValue(id_row, GetLocalizedText(1746)) + 1));
                                            else
                                                if (chatKind == 6)
                                                SetRowValue(id_row, GetLocalizedText(34744), (object)((int)GetRowValue(id_row, GetLocalizedText(34744)) + 1));
                                            else
                                                    if (chatKind == 7)
                                                SetRowValue(id_row, GetLocalizedText(34756), (object)((int)GetRowValue(id_row, GetLocalizedText(34756)) + 1));
                                        }
                                    }

                                    // Changes are accepted on the operator row after each result
                                    // row, leaving it in the unchanged state.
                                    AcceptRowChanges(id_row);
                                }
                            }
                            finally
                            {

                                if (rd != null) DisposeResource(rd);
                            }
                        }
                        finally
                        {

                            if (cmd != null) DisposeResource(cmd);
                        }
                        // The commit runs only after the reader and command are disposed. An
                        // exception before this point skips the commit, and the transaction is
                        // disposed without it.
                        CommitTransaction(tr);
                    }
                    finally
                    {

                        if (tr != null) DisposeResource(tr);
                    }
                }
                finally
                {
                    if (sqcon != null)
                    {
                        DisposeResource(sqcon);
                    }
                }
            }
            catch (Exception est)
            {

                // Because the exception is only logged, a failure returns the partly filled
                // dataset in the same way as a normal read.
                LogDebugMessage(est.ToString());

            }
            finally
            {

                ExitHistoryLock();
                // Dataset changes are accepted even after an error, so any rows gathered so far
                // are returned in the unchanged state.
                AcceptDataSetChanges(chatDs);


            }

            return chatDs;
        }
    }
}
