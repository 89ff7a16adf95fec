/*
 * Builds a keyword comparison data set in three passes over one shared KeyWordsCompareDS. The
 * first pass reads the source table and merges its rows into one search-word row per keyword,
 * summing two counters. The second pass reads rows from a SQLite database for the given time
 * range, under the history lock, and raises two more counters on keywords that already exist. The
 * third pass turns those counters into two formatted rates. Failures in either of the first two
 * passes are logged, and the data set built so far is still returned.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// The result is created before any check, so every early return hands back an empty but
        /// valid data set rather than null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.KeyWordsCompareDS BuildKeyWordsCompare(DateTime startTime, DateTime endTime, object source)
        {
            SolteTro.LR.DS.KeyWordsCompareDS compareDS = new SolteTro.LR.DS.KeyWordsCompareDS();
            // When the FileExists check on source fails, nothing is read and the empty data set is
            // returned.
            if (!FileExists(source))
            {
                return compareDS;
            }

            try
            {
                DataTable sourceTable = (DataTable)PassThroughObject(source);
                // The first row of the source table is removed before enumeration, so it never
                // adds to any counter.
                RemoveDataRowAt(GetRows(sourceTable), 0);
                IEnumerator sourceRows = (IEnumerator)GetDataCollectionEnumerator(GetRows(sourceTable));
                try
                {
                    while (EnumeratorMoveNext(sourceRows))
                    {
                        DataRow sourceRow = (DataRow)GetEnumeratorCurrent(sourceRows);
                        // Two substrings are stripped from both text fields, so variants that
                        // differ only by them map to the same search word.
                        string searchWord = (string)StringReplace(StringReplace(GetRowValue(sourceRow, GetLocalizedText(387340)).ToString(), GetLocalizedText(294228), ""), GetLocalizedText(37784), "");
                        string secondText = (string)StringReplace(StringReplace(GetRowValue(sourceRow, GetLocalizedText(35964)).ToString(), GetLocalizedText(294228), ""), GetLocalizedText(37784), "");
                        string firstValue = GetRowValue(sourceRow, GetLocalizedText(387350)).ToString();
                        string secondValue = GetRowValue(sourceRow, GetLocalizedText(387358)).ToString();

                        // Rows with the same search word merge into one row, so a keyword that
                        // appears twice in the source has both values added.
                        DataRow wordRow = (DataRow)FindSearchWordsBySearchWord(GetSearchWords(compareDS), searchWord);
                        if (wordRow == null)
                        {
                            // A new row starts its counters at zero and its text columns empty, so
                            // the additions below always begin from zero.
                            wordRow = (DataRow)AddRow(GetRows(GetSearchWords(compareDS)), new object[] { searchWord, secondText, 0, 0, "", 0, "" });
                        }

                        SetRowValue(wordRow, GetLocalizedText(613146), ReadInt(GetRowValue(wordRow, GetLocalizedText(613146))) + ReadInt(firstValue));
                        SetRowValue(wordRow, GetLocalizedText(613162), ReadInt(GetRowValue(wordRow, GetLocalizedText(613162))) + ReadInt(secondValue));
                    }
                }
                finally
                {
                    IDisposable disposable = sourceRows as IDisposable;
                    if (disposable != null)
                        DisposeResource(disposable);
                }
                AcceptDataSetChanges(compareDS);
            }
            catch (Exception ex)
            {
                // On any failure the user sees a message and the trace is logged. Rows merged
                // before the failure stay in the data set, and the database pass still runs.
                ShowMessageBoxWithTitle(GetLocalizedText(613186), GetLocalizedText(36048));
                LogDebugMessage(ex.ToString());
            }

            // The database path comes from WrapBoolean(true). An empty path skips the database
            // pass and the rate pass, so no rates are filled.
            string databasePath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(databasePath))
            {
                return compareDS;
            }

            try
            {
                // The lock is taken before the connection opens, and the finally block below
                // releases it on both success and failure.
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath)))
                {
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        string commandText = (string)GetLocalizedText(613240);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // The time range is bound as two DateTime parameters, not pasted into
                            // the command text.
                            SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            AddParameter(GetCommandParameters(command), startParameter);
                            AddParameter(GetCommandParameters(command), endParameter);
                            SetParameterValue(startParameter, startTime);
                            SetParameterValue(endParameter, endTime);
                            SetCommandText(command, commandText);

                            using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
                            {
                                while (ReadNextRow(reader))
                                {
                                    string domain = (string)GetDomain(GetReaderValue(reader, GetLocalizedText(46582)).ToString());
                                    // Reader rows whose domain does not contain the configured
                                    // text are skipped.
                                    if (!StringContains(domain, GetLocalizedText(609632)))
                                    {
                                        continue;
                                    }

                                    string keyWord = (string)DecodeJap(GetReaderValue(reader, GetLocalizedText(16464)).ToString());
                                    int rank = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)).ToString());
                                    // Database rows never create keywords. A keyword that is not
                                    // already in the table is ignored.
                                    DataRow wordRow = (DataRow)FindSearchWordsBySearchWord(GetSearchWords(compareDS), keyWord);
                                    if (wordRow == null)
                                    {
                                        continue;
                                    }

                                    // Only ranks 2 through 7 count as hits. Every matching row,
                                    // whatever its rank, raises the second counter by one.
                                    if (rank > 1 && rank < 8)
                                    {
                                        SetRowValue(wordRow, GetLocalizedText(613552), ReadInt(GetRowValue(wordRow, GetLocalizedText(613552))) + 1);
                                    }
                                    SetRowValue(wordRow, GetLocalizedText(151444), ReadInt(GetRowValue(wordRow, GetLocalizedText(151444))) + 1);
                                    AcceptRowChanges(wordRow);
                                }
                            }
                        }
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors are only logged. Counters raised before the error stay, and the
                // transaction is never committed.
                LogDebugMessage(ex.ToString());
            }
            finally
            {
                ExitHistoryLock();
                // Changes are accepted here even when the database pass failed, which also covers
                // a failure in the source pass.
                AcceptDataSetChanges(compareDS);
            }

            // An empty table skips the rate pass.
            if (DataCollectionCount(GetRows(GetSearchWords(compareDS))) <= 0)
            {
                return compareDS;
            }

            IEnumerator wordRows = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetSearchWords(compareDS)));
            try
            {
                while (EnumeratorMoveNext(wordRows))
                {
                    DataRow wordRow = (DataRow)GetEnumeratorCurrent(wordRows);
                    int firstTotal = ReadInt(GetRowValue(wordRow, GetLocalizedText(613146)));
                    int hitCount = ReadInt(GetRowValue(wordRow, GetLocalizedText(613552)));
                    double rate;

                    if (firstTotal != 0)
                    {
                        // For example, 3 hits against a first total of 12 gives 25. It is
                        // formatted with the configured format string, and a suffix is appended. A
                        // zero total leaves the column empty instead of dividing by zero.
                        rate = (double)(CheckDataDouble(hitCount) / CheckDataDouble(firstTotal)) * 100d;
                        SetRowValue(wordRow, GetLocalizedText(386198), ConcatStrings(rate.ToString((string)GetLocalizedText(612184)), GetLocalizedText(379812)));
                    }
                    else
                    {
                        SetRowValue(wordRow, GetLocalizedText(386198), "");
                    }

                    int secondTotal = ReadInt(GetRowValue(wordRow, GetLocalizedText(613162)));
                    if (secondTotal != 0)
                    {
                        // This rate compares the two source totals. A first total of 30 against a
                        // second total of 120 gives 25, and a zero second total leaves the column
                        // empty.
                        rate = (double)(CheckDataDouble(firstTotal) / CheckDataDouble(secondTotal)) * 100d;
                        SetRowValue(wordRow, GetLocalizedText(613570), ConcatStrings(rate.ToString((string)GetLocalizedText(612184)), GetLocalizedText(379812)));
                    }
                    else
                    {
                        SetRowValue(wordRow, GetLocalizedText(613570), "");
                    }
                }
            }
            finally
            {
                IDisposable disposable = wordRows as IDisposable;
                if (disposable != null)
                    DisposeResource(disposable);
            }
            AcceptDataTableChanges(GetSearchWords(compareDS));

            return compareDS;
        }
    }
}
