/*
 * Builds per-region statistics in the region-effect table of an EffectDS from SQLite rows that
 * fall between two times. A query command streams rows. For each row the region text is cut at
 * marker substrings and then matched to an existing table row, or added as a new one. Counters are
 * then raised according to two integer columns, and a second scalar command, run once per row with
 * a key taken from that row, adds to an accumulated total. After reading, a second pass over the
 * table sets five derived columns from pairs of the final counters. All database work runs under a
 * history lock inside one transaction, and exceptions are logged rather than passed to the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using SolteTro.LR.DS;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// Rows are accumulated onto whatever the region-effect table already holds. Existing rows
        /// are found and incremented rather than replaced, so a second call without clearing the
        /// table adds the counts again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalculateRegionEffect(DateTime startTime, DateTime endTime, ref EffectDS effectData, object condition, object keyword)
        {
            string dbName;
            string region;
            int position;
            int level;
            int such;
            DataRow nouns;
            int totalCount;
            int totalValue;
            int firstCount;
            int secondCount;
            int middleCount;
            // When the resulting name is empty the method returns before taking the lock, so
            // effectData is left exactly as it was and no changes are accepted.
            dbName = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbName)) return;
            // Both bounds are normalized the same way before they are bound as parameters at 61
            // and 62.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            try
            {
                // The matching release is in the finally block at 177, so the lock is freed even
                // when a later step throws.
                EnterHistoryLock();
                SQLiteConnection connection;
                using (connection = new SQLiteConnection((string)BuildConnectionString(dbName)))
                {
                    OpenConnection(connection);
                    SQLiteTransaction transaction;
                    using (transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        // The condition text is appended after a fixed prefix only when it is
                        // non-empty; otherwise the base query runs on its own.
                        string querySql = (string)ConcatStrings(GetLocalizedText(623398), IsNullOrEmptyString(condition) ? "" : ConcatStrings(GetLocalizedText(193876), condition));
                        // Single quotes in the keyword are doubled before it is placed between two
                        // fixed text pieces, so a'b becomes a''b.
                        string scalarSql = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(keyword) ? "" : ConcatThreeStrings(GetLocalizedText(616846), Convert.ToString(keyword).Replace("'", "''"), GetLocalizedText(111492)));
                        SQLiteCommand queryCommand;
                        using (queryCommand = new SQLiteCommand(connection))
                        {
                            // The same parameter objects are added to both commands, so the values
                            // set once at 61 and 62 serve both queries. keyParam belongs only to
                            // the scalar command and is reset for every row at 117.
                            SQLiteParameter startParam = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter endParam = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            SQLiteParameter keyParam = new SQLiteParameter((string)GetLocalizedText(383388), DbType.String);
                            AddParameter(GetCommandParameters(queryCommand), startParam);
                            AddParameter(GetCommandParameters(queryCommand), endParam);
                            SQLiteCommand scalarCommand;
                            using (scalarCommand = new SQLiteCommand(connection))
                            {
                                AddParameter(GetCommandParameters(queryCommand), startParam);
                                AddParameter(GetCommandParameters(queryCommand), endParam);
                                AddParameter(GetCommandParameters(scalarCommand), startParam);
                                AddParameter(GetCommandParameters(scalarCommand), endParam);
                                AddParameter(GetCommandParameters(scalarCommand), keyParam);
                                SetCommandText(queryCommand, querySql);
                                SetCommandText(scalarCommand, scalarSql);
                                SetParameterValue(startParam, (object)startTime);
                                SetParameterValue(endParam, (object)endTime);
                                SQLiteDataReader reader;
                                // The reader stays open while the scalar command runs on the same
                                // connection for each row.
                                using (reader = (SQLiteDataReader)ExecuteCommandReader(queryCommand))
                                {
                                    while (ReadNextRow(reader))
                                    {
                                        region = GetReaderValue(reader, GetLocalizedText(15256)).ToString();
                                        // Rows whose region contains this marker are skipped
                                        // entirely and add nothing to any counter.
                                        if (StringIndexOf(region, GetLocalizedText(431518)) != -1) continue;

                                        // The region is cut at the first occurrence of each of
                                        // three markers in turn. Because the test is position > 0,
                                        // a marker at index 0 leaves the string whole, while a
                                        // marker found at index 4 keeps only the first four
                                        // characters.
                                        position = StringIndexOf(region, GetLocalizedText(62676));
                                        if (position > 0)
                                        {
                                            region = (string)SubstringRange(region, 0, position);
                                        }
                                        position = StringIndexOf(region, GetLocalizedText(431526));
                                        if (position > 0)
                                        {
                                            region = (string)SubstringRange(region, 0, position);
                                        }
                                        position = StringIndexOf(region, GetLocalizedText(202926));
                                        if (position > 0)
                                        {
                                            region = (string)SubstringRange(region, 0, position);
                                        }
                                        // Trimming is used only for this emptiness test. The
                                        // untrimmed text is the lookup key, so values that differ
                                        // only by surrounding spaces get separate rows.
                                        if (IsNullOrEmptyString(StringTrim(region))) continue;

                                        level = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                        such = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
                                        // A new row starts with its five counters at zero and the
                                        // same text in each of its five remaining fields.
                                        nouns = (DataRow)FindRegionEffectByRegion(GetRegionEffect(effectData), region);
                                        if (nouns == null)
                                        {
                                            nouns = (DataRow)AddRegionEffectRow(GetRegionEffect(effectData), region, 0, 0, 0, 0, 0, GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350));
                                        }
                                        // Values 1 and 2 each raise their own counter. Any other
                                        // value raises neither, but the row still counts toward
                                        // the total at 113.
                                        if (such == 1)
                                        {
                                            SetRowValue(nouns,
                                            GetLocalizedText(623234),
                                            (object)(ReadInt(GetRowValue(nouns, GetLocalizedText(623234))) + 1));
                                        }
                                        if (such == 2)
                                        {
                                            SetRowValue(nouns,
                                            GetLocalizedText(623252),
                                            (object)(ReadInt(GetRowValue(nouns, GetLocalizedText(623252))) + 1));
                                        }
                                        // The range is inclusive, so levels 5, 6 and 7 are counted
                                        // and levels 4 and 8 are not.
                                        if (level >= 5 && level <= 7)
                                        {
                                            SetRowValue(nouns,
                                            GetLocalizedText(272072),
                                            (object)(ReadInt(GetRowValue(nouns, GetLocalizedText(272072))) + 1));
                                        }
                                        SetRowValue(nouns,
                                        GetLocalizedText(623268),
                                        (object)(ReadInt(GetRowValue(nouns, GetLocalizedText(623268))) + 1));

                                        // The key comes from this reader row through
                                        // CheckLongValue. The scalar result is then added to the
                                        // accumulated column, which means one extra query per row
                                        // read.
                                        SetParameterValue(keyParam, (object)CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698)).ToString()));
                                        SetRowValue(nouns,
                                        GetLocalizedText(623282),
                                        (object)(ReadInt(GetRowValue(nouns, GetLocalizedText(623282))) + ReadInt(ExecuteDbScalar(scalarCommand))));
                                    }
                                }
                            }
                            // This pass runs after the reader is closed, so each pair uses final
                            // totals. It covers every row in the table, including rows that
                            // existed before the call.
                            IEnumerator rows = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetRegionEffect(effectData)));
                            try
                            {
                                while (EnumeratorMoveNext(rows))
                                {
                                    nouns = (DataRow)GetEnumeratorCurrent(rows);
                                    totalCount = ReadInt(GetRowValue(nouns, GetLocalizedText(623268)));
                                    totalValue = ReadInt(GetRowValue(nouns,
                                    GetLocalizedText(623282)
                                    ));
                                    firstCount = ReadInt(GetRowValue(nouns,
                                    GetLocalizedText(623234)
                                    ));
                                    middleCount = ReadInt(GetRowValue(nouns,
                                    GetLocalizedText(272072)));
                                    secondCount = ReadInt(GetRowValue(nouns,
                                    GetLocalizedText(623252)
                                    ));

                                    // Each derived column gets a different pair of counters, in
                                    // this order: first with accumulated value, middle with first,
                                    // second with total, first with total, and middle with total.
                                    SetRowValue(nouns,
                                    GetLocalizedText(613570),
                                    PassThroughDoublePair(firstCount, totalValue));

                                    SetRowValue(nouns,
                                    GetLocalizedText(623296),
                                    PassThroughDoublePair(middleCount, firstCount));

                                    SetRowValue(nouns, GetLocalizedText(623322), PassThroughDoublePair(secondCount, totalCount));

                                    SetRowValue(nouns, GetLocalizedText(623346), PassThroughDoublePair(firstCount, totalCount));

                                    SetRowValue(nouns,
                                    GetLocalizedText(623372),
                                    PassThroughDoublePair(middleCount, totalCount));
                                }
                            }
                            finally
                            {
                                // This disposal matches what a foreach loop would do with the
                                // enumerator.
                                IDisposable disposable = rows as IDisposable;
                                if (disposable != null) DisposeResource(disposable);
                            }
                            // Changes are accepted here only if any are present; the finally block
                            // at 178 accepts them again unconditionally.
                            if (DataSetHasChanges(effectData)) AcceptDataSetChanges(effectData);
                        }
                        // The commit is reached only when no exception occurred; otherwise the
                        // transaction is disposed without being committed.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ernst)
            {
                // The exception is logged but not rethrown, so the caller cannot detect the
                // failure, and effectData may hold partial counts.
                LogDebugMessage(ernst.ToString());
            }
            finally
            {
                ExitHistoryLock();
                // This runs even after a logged failure, so any partial increments become the
                // table's unchanged state.
                AcceptDataSetChanges(effectData);
            }
        }
    }
}
