/*
 * Builds the lists of distinct values that a record filter can offer, by reading the rows a query
 * returns between two times and collecting, per column, a capped and deduplicated list that is
 * sorted at the end. LoadRecordsFilters takes the history lock and opens a SQLite connection and
 * transaction. It then runs one parameterised query, whose text depends on the current operator's
 * access, and reads the rows once, feeding each row into eleven lists on the returned filters.
 * Link columns are cut down to a shorter segment and go into either a search-link or a friend-link
 * list, depending on whether the row has a search key. Any exception is logged and swallowed, so
 * callers get whatever was gathered before the failure.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// Returns filter lists built from rows between startTime and endTime; it never throws to
        /// the caller, because errors are logged and the filters built so far are returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.RecordsFilters LoadRecordsFilters(System.DateTime startTime, System.DateTime endTime)
        {
            // The work variables are reused for every column of every row, so each one holds only
            // the current column's text or indices.
            SolteTro.LR.RecordsFilters filters;
            string dbName, value, link;
            int start, end;

            // Both bounds are normalised before they are bound to the query parameters, so the
            // range used is the normalised one, not the caller's raw values.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            filters = default(SolteTro.LR.RecordsFilters);
            // Every list is created before the try block, so the returned filters carry empty
            // lists rather than unset ones when the lock, connection or query fails.
            filters.friendlink = new ArrayList();
            filters.searchlink = new ArrayList();
            filters.searchkey = new ArrayList();
            filters.ipfrom = new ArrayList();
            filters.pageurl = new ArrayList();
            filters.pingjias = new ArrayList();
            filters.resolution = new ArrayList();
            filters.visitorfirstmsg_friendlink = new ArrayList();
            filters.visitorfirstmsg_searchlink = new ArrayList();
            filters.visitorfirstmsg_searchkey = new ArrayList();
            filters.visitorfirstmsg_pageurl = new ArrayList();
            // The database name is resolved once, outside the lock, and only used to build the
            // connection string.
            dbName = (string)ResolveFlag(true);
            try
            {
                // The lock is released only in the outer finally, so it is held across connection,
                // transaction, query and reading, and is freed on both the success path and the
                // error path.
                EnterHistoryLock();
                SQLiteConnection conn = new SQLiteConnection((string)ResolveConnectionString(dbName));
                try
                {
                    OpenConnection(conn);
                    SQLiteTransaction dbTrans = (SQLiteTransaction)BeginTransactionOn(conn);
                    try
                    {
                        // The query text is built from three resource pieces; the middle piece is
                        // added only for operators without full access.
                        string logstr = (string)GetResourceString(439890);
                        // Full access is granted to admin users or to operators whose k33 purview
                        // value is non-zero; anyone else gets the extra query piece.
                        bool fullAccess = IsAdminUser(GetPublicData()) || GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0L;
                        if (!fullAccess)
                        {
                            logstr = (string)ConcatText(logstr, GetResourceString(31996));
                        }
                        logstr = (string)ConcatText(logstr, GetResourceString(440290));
                        SQLiteCommand command = new SQLiteCommand(conn);
                        try
                        {
                            // The two parameter names come from resources and must match the
                            // placeholders in the query text, with the start time bound to the
                            // first and the end time to the second.
                            SQLiteParameter indate = new SQLiteParameter((string)GetResourceString(30882), DbType.DateTime);
                            SQLiteParameter outdate = new SQLiteParameter((string)GetResourceString(30906), DbType.DateTime);
                            AddParameter(GetParameters(command), indate);
                            AddParameter(GetParameters(command), outdate);
                            SetParameterValue(indate, startTime);
                            SetParameterValue(outdate, endTime);
                            SetCommandText(command, logstr);
                            SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command);
                            try
                            {
                                // A single pass over the reader fills all lists, so every cap
                                // below counts distinct values in the order the query returns
                                // rows, not in sorted order.
                                while (ReadNext(reader))
                                {
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(33176)));
                                    link = (string)ToText(GetReaderField(reader, GetResourceString(34880)));
                                    // A row with a search key counts its link as a search link; a
                                    // row without one counts its link as a friend link.
                                    if (!IsNullOrEmptyText(value))
                                    {
                                        // A key is added only while fewer than 500 are held, if it
                                        // is new, contains neither of the two resource substrings,
                                        // and is not rejected by IsExcludedText; once the cap is
                                        // reached, later keys are dropped.
                                        if (!(ListCount(filters.searchkey) >= 500
                                            || ListContains(filters.searchkey, value)
                                            || TextContains(value, GetResourceString(440318))
                                            || TextContains(value, GetResourceString(440332))
                                            || IsExcludedText(value)))
                                        {
                                            ListAdd(filters.searchkey, value);
                                        }
                                        // The link is still processed when the key itself was
                                        // rejected, because this check depends only on the link
                                        // and the search-link cap of 300.
                                        if (!IsNullOrEmptyText(link) && ListCount(filters.searchlink) < 300)
                                        {
                                            // When the marker is found, the start moves two
                                            // characters past where the match begins; otherwise
                                            // the cut starts at index 0.
                                            start = TextIndexOf(link, GetResourceString(440348));
                                            if (start != -1)
                                            {
                                                start += 2;
                                            }
                                            else
                                            {
                                                start = 0;
                                            }
                                            // The segment ends at the first '/' or '?' at or after
                                            // start; for example, a marker at index 5 gives start
                                            // 7, and a '/' at 12 keeps the five characters 7 to
                                            // 11.
                                            end = TextIndexOfAny(link, new char[] { '/', '?' }, start);
                                            // When no '/' or '?' follows, or one sits at index 0,
                                            // the link is kept whole, including any text before
                                            // the marker.
                                            if (end > 0)
                                            {
                                                link = (string)TextSubstring(link, start, end - start);
                                            }
                                            // Deduplication and IsExcludedText are applied to the
                                            // shortened segment, so different full links with the
                                            // same segment collapse into one entry.
                                            if (!ListContains(filters.searchlink, link) && !IsExcludedText(link))
                                            {
                                                ListAdd(filters.searchlink, link);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Friend links go through the same shortening, dedup and
                                        // exclusion steps as search links, with their own cap of
                                        // 300.
                                        if (!IsNullOrEmptyText(link) && ListCount(filters.friendlink) < 300)
                                        {
                                            start = TextIndexOf(link, GetResourceString(440348));
                                            if (start != -1)
                                            {
                                                start += 2;
                                            }
                                            else
                                            {
                                                start = 0;
                                            }
                                            end = TextIndexOfAny(link, new char[] { '/', '?' }, start);
                                            if (end > 0)
                                            {
                                                link = (string)TextSubstring(link, start, end - start);
                                            }
                                            if (!ListContains(filters.friendlink, link) && !IsExcludedText(link))
                                            {
                                                ListAdd(filters.friendlink, link);
                                            }
                                        }
                                    }

                                    // Values containing the resource substring checked here are
                                    // skipped entirely, and at most 500 are kept.
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(15256)));
                                    if (!IsNullOrEmptyText(value) && ListCount(filters.ipfrom) < 500 && TextIndexOf(value, GetResourceString(440356)) == -1)
                                    {
                                        // The cut point is the first marker found; the fallback
                                        // marker is tried when the first is missing or sits at
                                        // index 0.
                                        end = TextIndexOf(value, GetResourceString(440364));
                                        if (end <= 0)
                                        {
                                            end = TextIndexOf(value, GetResourceString(154146));
                                        }
                                        if (end > 0)
                                        {
                                            // The kept prefix includes the marker character
                                            // itself; a marker at index 4 keeps the first five
                                            // characters.
                                            value = (string)TextSubstring(value, 0, end + 1);
                                        }
                                        if (!ListContains(filters.ipfrom, value) && !IsExcludedText(value))
                                        {
                                            ListAdd(filters.ipfrom, value);
                                        }
                                    }

                                    // Page values are stored unshortened; they must be non-empty,
                                    // not rejected by IsExcludedText and new, with a cap of 100.
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(54962)));
                                    if (!IsNullOrEmptyText(value) && ListCount(filters.pageurl) < 100 && !IsExcludedText(value) && !ListContains(filters.pageurl, value))
                                    {
                                        ListAdd(filters.pageurl, value);
                                    }

                                    // This column and the next one skip IsExcludedText; they are
                                    // filtered only by the empty check, dedup and a cap of 100.
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(33874)));
                                    if (TextNotEquals(value, "") && ListCount(filters.pingjias) < 100 && !ListContains(filters.pingjias, value))
                                    {
                                        ListAdd(filters.pingjias, value);
                                    }

                                    value = (string)ToText(GetReaderField(reader, GetResourceString(32216)));
                                    if (TextNotEquals(value, "") && ListCount(filters.resolution) < 100 && !ListContains(filters.resolution, value))
                                    {
                                        ListAdd(filters.resolution, value);
                                    }

                                    // The two first-message columns repeat the key and link
                                    // routing used above, but they fill their own lists, so caps
                                    // and dedup are counted apart from the main lists.
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(55854)));
                                    link = (string)ToText(GetReaderField(reader, GetResourceString(55794)));
                                    if (!IsNullOrEmptyText(value))
                                    {
                                        // This uses the same rejection rules and the same cap of
                                        // 500 as the main search-key list.
                                        if (!(ListCount(filters.visitorfirstmsg_searchkey) >= 500
                                            || ListContains(filters.visitorfirstmsg_searchkey, value)
                                            || TextContains(value, GetResourceString(440318))
                                            || TextContains(value, GetResourceString(440332))
                                            || IsExcludedText(value)))
                                        {
                                            ListAdd(filters.visitorfirstmsg_searchkey, value);
                                        }
                                        // The same two-characters-past-marker rule and '/' or '?'
                                        // cut apply, with their own cap of 300.
                                        if (!IsNullOrEmptyText(link) && ListCount(filters.visitorfirstmsg_searchlink) < 300)
                                        {
                                            start = TextIndexOf(link, GetResourceString(440348));
                                            if (start != -1)
                                            {
                                                start += 2;
                                            }
                                            else
                                            {
                                                start = 0;
                                            }
                                            end = TextIndexOfAny(link, new char[] { '/', '?' }, start);
                                            if (end > 0)
                                            {
                                                link = (string)TextSubstring(link, start, end - start);
                                            }
                                            if (!ListContains(filters.visitorfirstmsg_searchlink, link) && !IsExcludedText(link))
                                            {
                                                ListAdd(filters.visitorfirstmsg_searchlink, link);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // First-message rows without a key send their link into
                                        // the first-message friend-link list, with its own cap of
                                        // 300.
                                        if (!IsNullOrEmptyText(link) && ListCount(filters.visitorfirstmsg_friendlink) < 300)
                                        {
                                            start = TextIndexOf(link, GetResourceString(440348));
                                            if (start != -1)
                                            {
                                                start += 2;
                                            }
                                            else
                                            {
                                                start = 0;
                                            }
                                            end = TextIndexOfAny(link, new char[] { '/', '?' }, start);
                                            if (end > 0)
                                            {
                                                link = (string)TextSubstring(link, start, end - start);
                                            }
                                            if (!ListContains(filters.visitorfirstmsg_friendlink, link) && !IsExcludedText(link))
                                            {
                                                ListAdd(filters.visitorfirstmsg_friendlink, link);
                                            }
                                        }
                                    }

                                    // The first-message page value is stored whole, under the same
                                    // rules and the same cap of 100 as the main page list.
                                    value = (string)ToText(GetReaderField(reader, GetResourceString(55824)));
                                    if (!IsNullOrEmptyText(value) && ListCount(filters.visitorfirstmsg_pageurl) < 100 && !IsExcludedText(value) && !ListContains(filters.visitorfirstmsg_pageurl, value))
                                    {
                                        ListAdd(filters.visitorfirstmsg_pageurl, value);
                                    }
                                }
                                // Sorting happens only after every row has been read, so the caps
                                // decide which values survive before alphabetical order is
                                // applied.
                                SortList(filters.friendlink);
                                SortList(filters.searchkey);
                                SortList(filters.searchlink);
                                SortList(filters.ipfrom);
                                SortList(filters.pageurl);
                                SortList(filters.pingjias);
                                SortList(filters.resolution);
                                SortList(filters.visitorfirstmsg_friendlink);
                                SortList(filters.visitorfirstmsg_searchlink);
                                SortList(filters.visitorfirstmsg_searchkey);
                                SortList(filters.visitorfirstmsg_pageurl);
                            }
                            finally
                            {
                                // The reader is disposed before the command that created it, and
                                // both are disposed before the commit.
                                if ((object)reader != null)
                                    DisposeObject(reader);
                            }
                        }
                        finally
                        {
                            if ((object)command != null)
                                DisposeObject(command);
                        }
                        // The commit is reached only when reading finished without an exception;
                        // on failure, the transaction is disposed without a commit.
                        CommitTransaction(dbTrans);
                    }
                    finally
                    {
                        if ((object)dbTrans != null)
                            DisposeObject(dbTrans);
                    }
                }
                finally
                {
                    if ((object)conn != null)
                        DisposeObject(conn);
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the method still returns the
                // filters, which hold the values collected before the failure.
                LogError(((object)ex).ToString());
            }
            finally
            {
                // The history lock is released here on every path, after the connection has
                // already been disposed.
                ExitHistoryLock();
            }
            return filters;
        }
    }
}
