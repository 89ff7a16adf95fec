/*
 * Fills one row per day of a month in the effect data set with counts read from a SQLite database,
 * then writes five derived values into each row. For each day, a reader command lists the records
 * between that day's start and the next day's start. For each record, a second command returns a
 * scalar that is added to the row's linked count. That second command shares the same from and to
 * parameters and adds a key parameter. The work runs under a history lock and a single
 * transaction, and the finally block releases the lock and accepts the data set's changes even
 * when an exception was only logged.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class DataAccessHelper
    {

        /// <summary>
        /// Rows are found by day before they are counted into, so two calls for the same month add
        /// to the counts already in effectDs rather than replacing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillDailyEffects(DateTime monthStart, DateTime monthEnd, ref SolteTro.LR.DS.EffectDS effectDs, object termName, object extraFilter)
        {
            // If this value is null or empty, the method returns before the try block, so neither
            // ExitHistoryLock nor the final AcceptDataSetChanges runs.
            string sqliteDbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(sqliteDbPath))
                return;

            try
            {
                try
                {
                    // Entered inside the try, so the finally block releases the lock on every path
                    // from here on.
                    EnterHistoryLock();

                    using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(sqliteDbPath)))
                    {
                        OpenConnection(conn);

                        using (SQLiteTransaction trans = (SQLiteTransaction)BeginConnectionTransaction(conn))
                        {
                            string query = "";
                            // When extraFilter is not null or empty, it is joined as raw text
                            // between two fixed fragments and appended to the base text; it is not
                            // bound as a parameter.
                            string countClause = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(extraFilter) ? "" : ConcatThreeStrings(GetLocalizedText(616846), extraFilter, GetLocalizedText(111492)));

                            // cmdIn lists the day's records, cmdOut returns a linked count for each of them
                            using (SQLiteCommand cmdOut = new SQLiteCommand(conn))
                            using (SQLiteCommand cmdIn = new SQLiteCommand(conn))
                            {
                                // The three parameters are created once and reused for every day
                                // and record; only their Value changes.
                                SQLiteParameter parFrom = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter parTo = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                SQLiteParameter parKey = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);

                                cmdIn.Parameters.Add(parFrom);
                                cmdIn.Parameters.Add(parTo);
                                // Adding the same from and to objects to both commands means one
                                // assignment per day sets the window for the reader and for every
                                // scalar query.
                                cmdOut.Parameters.Add(parFrom);
                                cmdOut.Parameters.Add(parTo);
                                cmdOut.Parameters.Add(parKey);

                                // termName is appended to the base query in the same way, only
                                // when it is not null or empty.
                                query = (string)ConcatStrings(GetLocalizedText(622954), IsNullOrEmptyString(termName) ? "" : ConcatStrings(GetLocalizedText(193876), termName));
                                cmdIn.CommandText = query;
                                cmdOut.CommandText = countClause;

                                // The loop runs monthEnd.Day times from monthStart; for example, a
                                // monthEnd on the 30th covers monthStart through monthStart plus
                                // 29 days.
                                for (int i = 0; i < monthEnd.Day; i++)
                                {
                                    DateTime fromTime = monthStart.AddDays(i);

                                    DateTime toTime = fromTime.AddDays(1);

                                    parFrom.Value = NormalizeDateTime(fromTime);
                                    parTo.Value = NormalizeDateTime(toTime);

                                    using (SQLiteDataReader reader = cmdIn.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            int kind = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                            int direction = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));

                                            // Find the specific day (row), or add it
                                            DateTime day = new DateTime(monthEnd.Year, monthEnd.Month, fromTime.Day);
                                            // The first record of a day creates the row with five
                                            // zero counters and five equal text values; later
                                            // records reuse that row, and days with no records get
                                            // no row.
                                            DataRow row = (DataRow)FindDateEffectByDay(GetDateEffect(effectDs), day);
                                            if (row == null)
                                            {
                                                row = (DataRow)AddDateEffectRow(GetDateEffect(effectDs), day, 0, 0, 0, 0, 0,
                                                    GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350),
                                                    GetLocalizedText(202350), GetLocalizedText(202350));
                                            }

                                            // Directions 1 and 2 each have their own counter; any
                                            // other direction is counted only in the total.
                                            if (direction == 1)
                                            {
                                                SetRowValue(row, GetLocalizedText(623234), ReadInt(GetRowValue(row, GetLocalizedText(623234))) + 1);
                                            }

                                            if (direction == 2)
                                            {
                                                SetRowValue(row, GetLocalizedText(623252), ReadInt(GetRowValue(row, GetLocalizedText(623252))) + 1);
                                            }

                                            // The range is inclusive, so a kind of 5, 6 or 7
                                            // counts and a kind of 8 does not.
                                            if (kind >= 5 && kind <= 7)
                                            {
                                                SetRowValue(row, GetLocalizedText(272072), ReadInt(GetRowValue(row, GetLocalizedText(272072))) + 1);
                                            }

                                            SetRowValue(row, GetLocalizedText(623268), ReadInt(GetRowValue(row, GetLocalizedText(623268))) + 1);

                                            // The key comes from the current record, so cmdOut
                                            // runs once per record while the reader is still open
                                            // on the same connection.
                                            parKey.Value = CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698)));
                                            SetRowValue(row, GetLocalizedText(623282), ReadInt(GetRowValue(row, GetLocalizedText(623282))) + ReadInt(ExecuteDbScalar(cmdOut)));
                                        }

                                        if (DataSetHasChanges(effectDs))
                                            AcceptDataSetChanges(effectDs);
                                    }
                                }

                                // Ratios between the day's counts
                                foreach (DataRow row in (System.Collections.IEnumerable)GetRows(GetDateEffect(effectDs)))
                                {
                                    // This pass covers every row in the table, including rows that
                                    // were already in effectDs before this call.
                                    int totalCount = ReadInt(GetRowValue(row, GetLocalizedText(623268)));
                                    int linkedCount = ReadInt(GetRowValue(row, GetLocalizedText(623282)));
                                    int directionOneCount = ReadInt(GetRowValue(row, GetLocalizedText(623234)));
                                    int kindCount = ReadInt(GetRowValue(row, GetLocalizedText(272072)));
                                    int directionTwoCount = ReadInt(GetRowValue(row, GetLocalizedText(623252)));

                                    SetRowValue(row, GetLocalizedText(613570), PassThroughDoublePair(directionOneCount, linkedCount));
                                    SetRowValue(row, GetLocalizedText(623296), PassThroughDoublePair(kindCount, directionOneCount));
                                    SetRowValue(row, GetLocalizedText(623322), PassThroughDoublePair(directionTwoCount, totalCount));
                                    SetRowValue(row, GetLocalizedText(623346), PassThroughDoublePair(directionOneCount, totalCount));
                                    SetRowValue(row, GetLocalizedText(623372), PassThroughDoublePair(kindCount, totalCount));
                                }

                                if (DataSetHasChanges(effectDs))
                                    AcceptDataSetChanges(effectDs);
                            }

                            // Commit is reached only after both passes succeed; on an exception
                            // the using block disposes the transaction uncommitted.
                            trans.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is swallowed, so the caller gets no signal and effectDs keeps
                    // the rows filled before the failure.
                    LogDebugMessage(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Runs after both successful and failed attempts, so rows from a partial fill are
                // also marked as unchanged.
                AcceptDataSetChanges(effectDs);
            }
        }
    }
}
