/*
 * Fills three tables of a TrafficDS (search keys, friend links and top web pages) from a SQLite
 * database whose path comes from WrapBoolean(true). Every method follows the same sequence. It
 * normalizes both times and returns silently if the path is empty. Then it takes the history lock,
 * opens a connection and transaction, binds the two times as DateTime parameters, reads rows and
 * commits. In finally it releases the lock and accepts the data set's changes. The first two
 * methods tally occurrences into rows keyed by a value read from each result row, while the third
 * appends up to maxRows ready-made page counts.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// Counts result rows per search key. The key column value passes through DecodeJap before
        /// lookup, so raw values that decode to the same string share one row. Errors inside the
        /// try are logged and swallowed, so the caller may get a partly filled table with no signal
        /// of failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadTrafficRows(DateTime startTime, DateTime endTime, ref SolteTro.LR.DS.TrafficDS trafficData, object filter)
        {
            string databasePath, searchKey;
            System.Data.DataRow row;

            // These calls sit outside the try, so an exception here reaches the caller, and an
            // early return skips both the lock and AcceptDataSetChanges.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            databasePath = (string)WrapBoolean(true);

            if (IsNullOrEmptyString(databasePath))
            {
                return;
            }

            try
            {
                EnterHistoryLock();

                using (System.Data.SQLite.SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath)))
                {
                    OpenConnection(connection);

                    using (System.Data.SQLite.SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        // When the filter is empty the base query text runs unchanged; otherwise
                        // the text from GetLocalizedText(193876) and then the filter are appended
                        // to it.
                        string sql = (string)ConcatStrings(GetLocalizedText(620120), IsNullOrEmptyString(filter) ? "" : ConcatStrings(GetLocalizedText(193876), filter));
                        using (System.Data.SQLite.SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // All three methods take both parameter names from the same text
                            // entries, so every query text must use exactly those two names.
                            System.Data.SQLite.SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            System.Data.SQLite.SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            AddParameter(GetCommandParameters(command), startParameter);
                            AddParameter(GetCommandParameters(command), endParameter);
                            SetParameterValue(startParameter, (object)startTime);
                            SetParameterValue(endParameter, (object)endTime);
                            SetCommandText(command, sql);
                            using (System.Data.SQLite.SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
                            {
                                while (ReadNextRow(reader))
                                {
                                    searchKey = (string)DecodeJap(GetReaderValue(reader, GetLocalizedText(16464)).ToString());

                                    // A key already in the table has its count column raised by
                                    // one, and a new key is added with count 1. For reader keys A,
                                    // B, A this gives A = 2 and B = 1. The int cast unboxes the
                                    // stored value, so that column must hold an int.
                                    row = (DataRow)FindSearchKeyByKey(GetSearchKeyTable(trafficData), searchKey);
                                    if (row != null)
                                    {
                                        SetRowValue(row, GetLocalizedText(219818), (object)((int)GetRowValue(row, GetLocalizedText(219818)) + 1));
                                    }
                                    else
                                    {
                                        row = (DataRow)AddSearchKeyRow(GetSearchKeyTable(trafficData), searchKey, 1);
                                    }
                                }
                            }
                        }

                        // The commit runs only after the reader and command are disposed, and only
                        // if no exception occurred.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex) { LogDebugMessage(ex.ToString()); }
            finally
            {
                // This runs even after a mid-loop failure, so rows added before the error stay in
                // the data set and are marked unchanged by the accept.
                ExitHistoryLock();
                AcceptDataSetChanges(trafficData);
            }
        }

        /// <summary>
        /// Works like LoadTrafficRows, but tallies by a shortened URL into the friend-link table
        /// instead of by search key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadTrafficRowsByPath(DateTime startTime, DateTime endTime, ref SolteTro.LR.DS.TrafficDS trafficData, object filter)
        {
            string databasePath, url;
            int index;
            System.Data.DataRow row;

            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            databasePath = (string)WrapBoolean(true);

            if (IsNullOrEmptyString(databasePath))
            {
                return;
            }

            try
            {
                EnterHistoryLock();

                using (System.Data.SQLite.SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath)))
                {
                    OpenConnection(connection);

                    using (System.Data.SQLite.SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        string sql = (string)ConcatStrings(GetLocalizedText(620346), IsNullOrEmptyString(filter) ? "" : ConcatStrings(GetLocalizedText(193876), filter));
                        using (System.Data.SQLite.SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            System.Data.SQLite.SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            AddParameter(GetCommandParameters(command), startParameter);
                            AddParameter(GetCommandParameters(command), endParameter);
                            SetParameterValue(startParameter, (object)startTime);
                            SetParameterValue(endParameter, (object)endTime);
                            SetCommandText(command, sql);
                            using (System.Data.SQLite.SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
                            {
                                while (ReadNextRow(reader))
                                {
                                    url = GetReaderValue(reader, GetLocalizedText(46582)).ToString();

                                    // If the marker text is found at index i, the first i + 3
                                    // characters are removed. For example, a hit at 4 strips seven
                                    // characters.
                                    index = StringIndexOf(url, GetLocalizedText(611126));
                                    if (index > -1)
                                    {
                                        url = (string)StringRemove(url, 0, index + 3);
                                    }

                                    // Strings of four characters or fewer are kept whole. Longer
                                    // ones are cut at the first '/' or '?' found from position 4
                                    // onward. For example, "abcde/f?g" finds '/' at 5 and becomes
                                    // "abcde". A separator inside the first four characters is
                                    // ignored.
                                    if (StringLength(url) > 4)
                                    {
                                        index = StringIndexOfAny(url, new char[] { '/', '?' }, 4);
                                        // Because the search starts at position 4, any hit is at
                                        // least 4, so a result above zero simply means a separator
                                        // was found.
                                        if (index > 0)
                                        {
                                            url = (string)SubstringRange(url, 0, index);
                                        }
                                    }

                                    // The shortened URL is the lookup key, so different paths on
                                    // one host collapse into a single row whose count grows by one
                                    // per result row.
                                    row = (DataRow)FindFriendLinkByUrl(GetFriendLinkTable(trafficData), url);
                                    if (row != null)
                                    {
                                        SetRowValue(row, GetLocalizedText(219818), (object)((int)GetRowValue(row, GetLocalizedText(219818)) + 1));
                                    }
                                    else
                                    {
                                        row = (DataRow)AddFriendLinkRow(GetFriendLinkTable(trafficData), url, 1);
                                    }
                                }
                            }
                        }

                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex) { LogDebugMessage(ex.ToString()); }
            finally
            {
                ExitHistoryLock();
                AcceptDataSetChanges(trafficData);
            }
        }

        /// <summary>
        /// Copies page and count pairs from the result into the top-web-page table without merging.
        /// Duplicate page values therefore become separate rows, and counts are read from the
        /// result rather than tallied here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateTrafficCounts(DateTime startTime, DateTime endTime, ref SolteTro.LR.DS.TrafficDS trafficData, int maxRows, object filter)
        {
            string page;
            int count;
            // This outer handler catches failures outside the inner try, such as in
            // NormalizeDateTime or WrapBoolean. It logs the message and the stack trace joined by
            // the text from GetLocalizedText(40770), while inner failures are logged through
            // ex.ToString.
            try
            {
                startTime = NormalizeDateTime(startTime);
                endTime = NormalizeDateTime(endTime);
                string databasePath = (string)WrapBoolean(true);

                if (IsNullOrEmptyString(databasePath)) return;

                try
                {
                    EnterHistoryLock();
                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(databasePath)))
                    {
                        OpenConnection(connection);
                        using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginConnectionTransaction(connection))
                        {
                            // A non-empty filter is wrapped between two texts. The closing text
                            // from GetLocalizedText(620834) is appended in both cases, so it
                            // follows the filter whenever one is present.
                            string sql = (string)ConcatThreeStrings(GetLocalizedText(620612), IsNullOrEmptyString(filter) ? "" : ConcatThreeStrings(GetLocalizedText(620796), filter, GetLocalizedText(111492)), GetLocalizedText(620834));
                            using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                            {
                                System.Data.SQLite.SQLiteParameter startParameter = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43370), System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter endParameter = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43394), System.Data.DbType.DateTime);
                                AddParameter(GetCommandParameters(command), startParameter);
                                AddParameter(GetCommandParameters(command), endParameter);
                                SetParameterValue(startParameter, (object)startTime);
                                SetParameterValue(endParameter, (object)endTime);
                                SetCommandText(command, sql);
                                using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteCommandReader(command))
                                {
                                    int rowIndex = 0;
                                    // ReadNextRow is evaluated before the limit check, so when
                                    // rowIndex reaches maxRows one extra row is read and
                                    // discarded. A maxRows of zero or less adds nothing.
                                    while (ReadNextRow(reader) && rowIndex < maxRows)
                                    {
                                        page = GetReaderValue(reader, GetLocalizedText(34556)).ToString();
                                        // The count comes from the result's own count column,
                                        // converted by ReadInt.
                                        count = ReadInt(GetReaderValue(reader, GetLocalizedText(219818)));
                                        // Rows with an empty page are skipped, but rowIndex still
                                        // increases for them, so they use up the maxRows budget.
                                        // With maxRows 3 and one empty page among the first three
                                        // rows, only two pages are added.
                                        if (!IsNullOrEmptyString(page))
                                        {
                                            AddTopWebPageRow(GetTopWebPageTable(trafficData), page, count);
                                        }
                                        rowIndex++;
                                    }
                                }
                            }
                            CommitTransaction(transaction);
                        }
                    }
                }
                catch (System.Exception ex) { LogDebugMessage(ex.ToString()); }
                finally
                    { ExitHistoryLock(); AcceptDataSetChanges(trafficData); }
            }
            catch (System.Exception ex)
            { LogDebugMessage(ConcatThreeStrings(GetExceptionMessage(ex), GetLocalizedText(40770), GetExceptionStackTrace(ex))); }
        }
    }
}
