/*
 * Reads rows from a SQLite database for a date range and returns them either as sorted lists of
 * distinct filter values or as rows copied into a typed data set. Both methods follow the same
 * path: normalize the two dates, enter the history lock, open a connection, begin a transaction,
 * bind parameters to query text taken from GetResourceString, read every row, commit, then dispose
 * reader, command, transaction and connection in reverse order. Exceptions raised inside the
 * locked section are written to the debug log and swallowed, so the caller gets the partly or
 * fully built result instead of an exception. The lock release sits in the outer finally of each
 * method.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.RecordsFilters LoadRecordsFilters(DateTime a, DateTime b)
        {
            // Both bounds pass through NormalizeDate before they are bound, so the query sees the
            // normalized values rather than the caller's raw ones.
            a = NormalizeDate(a);
            b = NormalizeDate(b);

            // Every list is created before any database work, so an early failure still returns a
            // struct whose six lists are empty but not null.
            SolteTro.LR.RecordsFilters ipCondition = default(SolteTro.LR.RecordsFilters);
            ipCondition.friendlink = new ArrayList();
            ipCondition.searchlink = new ArrayList();
            ipCondition.searchkey = new ArrayList();
            ipCondition.ipfrom = new ArrayList();
            ipCondition.pageurl = new ArrayList();
            ipCondition.pingjias = new ArrayList();

            string dfile = (string)GetDatabasePath(true);

            try
            {
                // EnterHistoryLock is called inside this try, and the matching
                // ReleaseHistoryLockOnExit is in the outer finally. The release therefore runs
                // even when entering the lock, opening the connection or reading throws.
                try
                {
                    EnterHistoryLock();

                    System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(dfile));

                    try
                    {
                        OpenConnection(con);

                        // The reader, command and commit all run inside this transaction. If
                        // anything throws before CommitTransaction, the finally below disposes the
                        // transaction without committing it.
                        System.Data.SQLite.SQLiteTransaction trans = (System.Data.SQLite.SQLiteTransaction)BeginSqliteTransaction(con);

                        try
                        {
                            string strSelect = (string)GetResourceString(431174);
                            SolteTro.LR.Dialog.SetOperatorFrm.operatorkind quanxianInt = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
                            // The extra fragment is left out only when IsPublicDataAdmin is true
                            // or the k33 bit is set in quanxianInt. Every other operator gets that
                            // fragment inserted between the base text and the closing text.
                            bool isSales = IsPublicDataAdmin(GetPublicData()) || 0 != (quanxianInt & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33);

                            if (!isSales)
                                strSelect = (string)ConcatStrings(strSelect, GetResourceString(115424));

                            strSelect = (string)ConcatStrings(strSelect, GetResourceString(431468));

                            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(con);

                            try
                            {
                                // The parameter names come from resources and must match the
                                // placeholders in the assembled query text. The first is bound to
                                // a and the second to b.
                                System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter param2 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);

                                AddSqliteParameter(GetSqliteParameters(cmd), param1);
                                AddSqliteParameter(GetSqliteParameters(cmd), param2);

                                // The values are set after the parameters are added to the
                                // command. This works because the collection holds these same
                                // parameter objects.
                                SetParameterValue(param1, a);
                                SetParameterValue(param2, b);

                                SetCommandText(cmd, strSelect);

                                global::System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteSqliteReader(cmd);

                                try
                                {
                                    // Each row can add at most one entry to each list, and every
                                    // cap is checked before the add, so no list grows past its
                                    // limit.
                                    while (ReadReader(reader))
                                    {
                                        // Key and link are read together because the link goes to
                                        // searchlink when the key is present and to friendlink
                                        // when it is absent.
                                        string keyTemp = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16464)));
                                        string linkTemp = (string)CheckString(GetReaderValueByName(reader, GetResourceString(46582)));

                                        if (!IsNullOrEmptyString(keyTemp))
                                        {
                                            // A key is added only while searchkey holds fewer than
                                            // 500 entries, when it is not already listed, does not
                                            // start with the resource prefix and is not excluded.
                                            // The link below is still handled when this test
                                            // fails.
                                            if (GetArrayListCount(ipCondition.searchkey) < 500
                                                && !ArrayListContains(ipCondition.searchkey, keyTemp)
                                                && !StringStartsWith(keyTemp, GetResourceString(431496))
                                                && !IsExcludedEntry(keyTemp))
                                            {
                                                AddArrayListItem(ipCondition.searchkey, keyTemp);
                                            }

                                            if (!IsNullOrEmptyString(linkTemp) && GetArrayListCount(ipCondition.searchlink) < 300)
                                            {
                                                // The start of the kept segment is two characters
                                                // past where the resource marker begins, or 0 if the
                                                // marker is absent. For example, with the marker at
                                                // index 4, posIn becomes 6.
                                                int posIn = IndexOfString(linkTemp, GetResourceString(431510));

                                                if (posIn != -1)
                                                    posIn += 2;
                                                else
                                                    posIn = 0;

                                                // The search starts at posIn. If the first '/' or
                                                // '?' at or after that point is at 15, the Substring
                                                // call keeps characters 6 through 14. If none is
                                                // found, endPos is -1 and the link is kept whole,
                                                // including any text before the marker.
                                                int endPos = IndexOfAnyChar(linkTemp, new char[] { '/', '?' }, posIn == 0 ? 0 : posIn);

                                                // An endPos of 0 means the link begins with '/' or
                                                // '?', and in that case the link is also left
                                                // untrimmed.
                                                if (endPos > 0)
                                                    linkTemp = (string)SubstringOf(linkTemp, posIn, endPos - posIn);

                                                // Duplicates and excluded entries are tested after
                                                // trimming. Two links that differ only in their
                                                // tails therefore collapse into one entry.
                                                if (!ArrayListContains(ipCondition.searchlink, linkTemp) && !IsExcludedEntry(linkTemp))
                                                    AddArrayListItem(ipCondition.searchlink, linkTemp);
                                            }
                                        }
                                        else if (!IsNullOrEmptyString(linkTemp) && GetArrayListCount(ipCondition.friendlink) < 300)
                                        {
                                            // This trimming is the same as in the searchlink
                                            // branch, but the result goes to friendlink, capped at
                                            // 300.
                                            int posIn = IndexOfString(linkTemp, GetResourceString(431510));

                                            if (posIn != -1)
                                                posIn += 2;
                                            else
                                                posIn = 0;

                                            int endPos = IndexOfAnyChar(linkTemp, new char[] { '/', '?' }, posIn == 0 ? 0 : posIn);

                                            if (endPos > 0)
                                                linkTemp = (string)SubstringOf(linkTemp, posIn, endPos - posIn);

                                            if (!ArrayListContains(ipCondition.friendlink, linkTemp) && !IsExcludedEntry(linkTemp))
                                                AddArrayListItem(ipCondition.friendlink, linkTemp);
                                        }

                                        // The ipfrom field is read for every row, whatever
                                        // happened with the key and link.
                                        string ipTemp = (string)CheckString(GetReaderValueByName(reader, GetResourceString(15256)));

                                        // Values that contain the first resource marker are
                                        // skipped entirely, and collection stops once ipfrom
                                        // reaches 500.
                                        if (!IsNullOrEmptyString(ipTemp)
                                            && GetArrayListCount(ipCondition.ipfrom) < 500
                                            && IndexOfString(ipTemp, GetResourceString(431518)) == -1)
                                        {
                                            // When the second marker is found at a position
                                            // greater than 0, the value is cut to everything up to
                                            // and including the marker's first character. With
                                            // ipPos 7, the substring keeps 8 characters.
                                            int ipPos = IndexOfString(ipTemp, GetResourceString(431526));

                                            if (ipPos > 0)
                                            {
                                                ipTemp = (string)SubstringOf(ipTemp, 0, ipPos + 1);
                                            }
                                            else
                                            {
                                                // The third marker is tried only when the second is
                                                // absent or sits at index 0. If neither yields a
                                                // positive position, the value is kept whole.
                                                ipPos = IndexOfString(ipTemp, GetResourceString(202926));

                                                if (ipPos > 0)
                                                    ipTemp = (string)SubstringOf(ipTemp, 0, ipPos + 1);
                                            }

                                            // The duplicate and exclusion checks run on the
                                            // shortened value, so many full values can reduce to
                                            // one entry.
                                            if (!ArrayListContains(ipCondition.ipfrom, ipTemp) && !IsExcludedEntry(ipTemp))
                                                AddArrayListItem(ipCondition.ipfrom, ipTemp);
                                        }

                                        string pageTemp = (string)CheckString(GetReaderValueByName(reader, GetResourceString(67330)));

                                        // Page values are not trimmed. They are kept as read, at
                                        // most 100 distinct ones that are not excluded.
                                        if (!IsNullOrEmptyString(pageTemp)
                                            && GetArrayListCount(ipCondition.pageurl) < 100
                                            && !IsExcludedEntry(pageTemp)
                                            && !ArrayListContains(ipCondition.pageurl, pageTemp))
                                        {
                                            AddArrayListItem(ipCondition.pageurl, pageTemp);
                                        }

                                        string strPingJia = (string)CheckString(GetReaderValueByName(reader, GetResourceString(45670)));

                                        // The pingjias list holds up to 100 distinct non-empty
                                        // values, with no exclusion check.
                                        if (StringNotEquals(strPingJia, "")
                                            && GetArrayListCount(ipCondition.pingjias) < 100
                                            && !ArrayListContains(ipCondition.pingjias, strPingJia))
                                        {
                                            AddArrayListItem(ipCondition.pingjias, strPingJia);
                                        }
                                    }

                                    // Sorting happens only after the last row is read. If reading
                                    // throws partway, the lists come back filled up to that row
                                    // and unsorted.
                                    SortArrayList(ipCondition.friendlink);
                                    SortArrayList(ipCondition.searchkey);
                                    SortArrayList(ipCondition.searchlink);
                                    SortArrayList(ipCondition.ipfrom);
                                    SortArrayList(ipCondition.pageurl);
                                    SortArrayList(ipCondition.pingjias);
                                }
                                finally
                                {
                                    if (reader != null) ((IDisposable)(reader)).Dispose();
                                }
                            }
                            finally
                            {
                                if (cmd != null) ((IDisposable)(cmd)).Dispose();
                            }

                            // The commit runs after the reader and command are disposed, and only
                            // if the read loop completed without throwing.
                            CommitTransaction(trans);
                        }
                        finally
                        {
                            if (trans != null) ((IDisposable)(trans)).Dispose();
                        }
                    }
                    finally
                    {
                        if (con != null) ((IDisposable)(con)).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged. The method falls through to return whatever
                    // ipCondition holds at that point.
                    WriteDebugLog(ex.ToString());
                }
            }
            finally
            {
                // This runs on success and on any failure inside the outer try.
                ReleaseHistoryLockOnExit();
            }

            return ipCondition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite LoadViewDataSet(DateTime start, DateTime end, object setqx)
        {
            start = NormalizeDate(start);
            end = NormalizeDate(end);

            // The data set is created before the locked section, so a failure still returns an
            // instance rather than null.
            SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite allDS = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();

            string dfile = (string)GetDatabasePath(true);

            try
            {
                try
                {
                    EnterHistoryLock();

                    System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(dfile));

                    try
                    {
                        OpenConnection(con);

                        System.Data.SQLite.SQLiteTransaction trans = (System.Data.SQLite.SQLiteTransaction)BeginSqliteTransaction(con);

                        try
                        {
                            // Unlike LoadRecordsFilters, the query text here is a single resource
                            // string with no per-operator fragment.
                            string strSelect = (string)GetResourceString(431532);

                            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(con);

                            try
                            {
                                System.Data.SQLite.SQLiteParameter param1 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter param2 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);
                                // The third parameter is typed as String, but it receives setqx as
                                // an object without conversion.
                                System.Data.SQLite.SQLiteParameter param3 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43358), System.Data.DbType.String);

                                AddSqliteParameter(GetSqliteParameters(cmd), param1);
                                AddSqliteParameter(GetSqliteParameters(cmd), param2);
                                AddSqliteParameter(GetSqliteParameters(cmd), param3);

                                SetParameterValue(param1, start);
                                SetParameterValue(param2, end);
                                SetParameterValue(param3, setqx);

                                SetCommandText(cmd, strSelect);

                                global::System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteSqliteReader(cmd);

                                try
                                {
                                    while (ReadReader(reader))
                                    {
                                        // Each reader row becomes a new row built from the table
                                        // returned by GetChatAllView. The row is added to that
                                        // table only after all its fields are copied.
                                        System.Data.DataRow newRow = (System.Data.DataRow)NewDataRow(GetChatAllView(allDS));

                                        int n = 0;

                                        // The loop walks the reader columns by index and matches
                                        // them to row columns by name, so the reader's column
                                        // order does not need to match the table's.
                                        while (n < GetReaderFieldCount(reader))
                                        {
                                            try
                                            {
                                                string fieldName = (string)GetReaderFieldName(reader, n);

                                                // A field is copied only when both the row lookup
                                                // and the reader value are non-null. Any exception
                                                // from the lookup or the assignment is swallowed by
                                                // the empty catch, which leaves that field unset and
                                                // moves on to the next column.
                                                if (GetRowValueByName(newRow, fieldName) != null && GetReaderValue(reader, n) != null)
                                                    SetRowValueByName(newRow, fieldName, GetReaderValue(reader, n));
                                            }
                                            catch
                                            {
                                            }
                                            n++;
                                        }

                                        // A row is added even if none of its fields could be
                                        // copied.
                                        AddDataRow(GetTableRows(GetChatAllView(allDS)), newRow);
                                    }
                                }
                                finally
                                {
                                    if (reader != null) ((IDisposable)(reader)).Dispose();
                                }
                            }
                            finally
                            {
                                if (cmd != null) ((IDisposable)(cmd)).Dispose();
                            }

                            // As in LoadRecordsFilters, the commit is reached only after a
                            // complete read.
                            CommitTransaction(trans);
                        }
                        finally
                        {
                            if (trans != null) ((IDisposable)(trans)).Dispose();
                        }
                    }
                    finally
                    {
                        if (con != null) ((IDisposable)(con)).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, and allDS is returned with the rows
                    // added before the failure.
                    WriteDebugLog(ex.ToString());
                }
            }
            finally
            {
                // The lock is released before changes are accepted, so AcceptDataSetChanges runs
                // outside the history lock.
                ReleaseHistoryLockOnExit();
                // Because this is in the finally, changes are accepted both after a full load and
                // after a partial one.
                AcceptDataSetChanges(allDS);
            }

            return allDS;
        }
    }
}
