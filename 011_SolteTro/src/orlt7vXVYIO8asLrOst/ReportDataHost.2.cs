/*
 * Builds a per-keyword report for a date range from an SQLite database, reading rows while a
 * history lock is held. Rows whose URL fails a test on its part before '?' are skipped, and the
 * rest are folded into one row per keyword in the keyword table, with hit, landing, visit and
 * three chat-kind counts. Visits are counted only when the visit id changes from one reader row to
 * the next. After the lock is released, the table is re-sorted in place and the default keyword's
 * totals are moved into its first row before changes are accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Security.Policy;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Windows.Forms;
namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
       
        public static SolteTro.LR.DS.EffectDS QueryEffectsByDateRange(DateTime startTime, DateTime endTime, object filter)
        {
            // Both bounds get the same normalization before they are bound to the two DateTime
            // parameters, so the range the query sees may differ from what the caller passed.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            SolteTro.LR.DS.EffectDS effects = new SolteTro.LR.DS.EffectDS();
            // The value returned for true is cast to a string and used as the key for the
            // connection string. If that key is null or empty, nothing below runs and the caller
            // gets a data set whose keyword table has no rows.
            string connectionKey = (string)WrapBoolean(true);
            if (!IsNullOrEmptyString(connectionKey))
            {
                try
                {
                    try
                    {
                        // The lock is released in the outer finally, so it is freed whether the
                        // query succeeds or the catch below logs a failure.
                        EnterHistoryLock();
                        using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(connectionKey)))
                        {
                            OpenConnection(connection);
                            using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                            {
                                // The SQL is built in up to three pieces: a fixed start, then a
                                // prefix plus the caller's filter text only when the filter is
                                // non-empty, then a fixed end. The filter is spliced in as raw
                                // text, and only the two dates are passed as parameters.
                                string sql = (string)ConcatStrings(GetLocalizedText(609418), IsNullOrEmptyString(filter) ? "" : ConcatStrings(GetLocalizedText(193876), filter));
                                sql = (string)ConcatStrings(sql, GetLocalizedText(609570));
                                using (SQLiteCommand command = new SQLiteCommand(connection))
                                {
                                    SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                    SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                    AddParameter(GetCommandParameters(command), startParameter);
                                    AddParameter(GetCommandParameters(command), endParameter);
                                    SetParameterValue(startParameter, startTime);
                                    SetParameterValue(endParameter, endTime);
                                    SetCommandText(command, sql);
                                    // Holds the visit id of the previous reader row. It starts at
                                    // 0, so a first row whose visit id is 0 adds no visit.
                                    int lastVisitId = 0;
                                    // This row is added before any data, so it sits at index 0
                                    // until the sort in the finally block. Its hit column starts
                                    // at 9999999 and the other counts at 0. The code after the
                                    // sort overwrites the keyword and hit columns of whatever row
                                    // is then first.
                                    AddRow(GetRows(GetEffectKeyword(effects)), new object[] { GetLocalizedText(609602), 9999999, 0, 0, 0, 0, 0 });
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
                                    {
                                        while (ReadNextRow(reader))
                                        {
                                            string keyword;
                                            // A null or empty keyword column maps to the shared
                                            // default keyword, so all keyword-less rows are
                                            // totalled under one row.
                                            if (GetReaderValue(reader, GetLocalizedText(16464)).Equals(DBNull.Value)
                                                || IsNullOrEmptyString(GetReaderValue(reader, GetLocalizedText(16464)).ToString()))
                                            {
                                                keyword = (string)GetLocalizedText(609614);
                                            }
                                            else
                                            {
                                                keyword = GetReaderValue(reader, GetLocalizedText(16464)).ToString();
                                            }
                                            string url = GetReaderValue(reader, GetLocalizedText(46582)).ToString();
                                            // Only the part of the URL before the first '?' is
                                            // tested, so a match that appears only in the query
                                            // string does not keep the row.
                                            bool matches = SplitString(url, new char[] { '?' }) != null
                                                && StringContains(((object[])SplitString(url, new char[] { '?' }))[0], GetLocalizedText(609632));
                                            if (!matches)
                                            {
                                                continue;
                                            }
                                            // The regex result is used only to test whether
                                            // anything meaningful remains. The kept keyword is the
                                            // original text, or the default keyword when the
                                            // cleaned text is blank.
                                            string cleaned = (string)RegexReplace(keyword, GetLocalizedText(609654), "");
                                            if (IsNullOrEmptyString(StringTrim(cleaned)))
                                            {
                                                keyword = (string)GetLocalizedText(609614);
                                            }
                                            // The counters are reset for every reader row, so each
                                            // one ends up as 0 or 1 and is then added to the
                                            // keyword's row.
                                            int hitCount = 0;
                                            int landingCount = 0;
                                            int visitCount = 0;
                                            int kindFiveCount = 0;
                                            int kindSixCount = 0;
                                            int kindSevenCount = 0;
                                            // The keyword is cut to at most 200 characters before
                                            // lookup. Two 250-character keywords that share their
                                            // first 200 characters therefore land in the same row.
                                            keyword = (string)SubstringRange(keyword, 0, StringLength(keyword) > 200 ? 200 : StringLength(keyword));
                                            DataRow row = (DataRow)FindKeywordbyselfByKeyword(GetEffectKeyword(effects), keyword);
                                            hitCount++;
                                            // A row counts as a landing if its URL contains the
                                            // first marker. Failing that, it counts only when the
                                            // keyword is the default one and the URL contains
                                            // either of two other markers.
                                            if (StringContains(url, GetLocalizedText(609666)))
                                            {
                                                landingCount++;
                                            }
                                            else if (StringEquals(keyword, GetLocalizedText(609614))
                                                && (StringContains(url, GetLocalizedText(609688)) || StringContains(url, GetLocalizedText(609710))))
                                            {
                                                landingCount++;
                                            }
                                            // Visits are de-duplicated only against the previous
                                            // reader row. For three consecutive rows with visit id
                                            // 42 and keyword "shoes", the "shoes" row gains 3 hits
                                            // but 1 visit. The same id seen again after another id
                                            // is counted again.
                                            if (lastVisitId != ReadInt(GetReaderValue(reader, GetLocalizedText(170602))))
                                            {
                                                int chatState = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                                // Chat kinds are derived only for states 5 to 7. A
                                                // kind returned outside 5, 6 and 7 changes no
                                                // counter, but the visit is still counted.
                                                if (chatState >= 5 && chatState <= 7)
                                                {
                                                    int firstCount = ReadInt(GetReaderValue(reader, GetLocalizedText(46792)));
                                                    int secondCount = ReadInt(GetReaderValue(reader, GetLocalizedText(46816)));
                                                    int chatKind = GetChatKind(chatState, firstCount, secondCount);
                                                    if (chatKind == 5)
                                                    {
                                                        kindFiveCount++;
                                                    }
                                                    else if (chatKind == 6)
                                                    {
                                                        kindSixCount++;
                                                    }
                                                    else if (chatKind == 7)
                                                    {
                                                        kindSevenCount++;
                                                    }
                                                }
                                                visitCount++;
                                                lastVisitId = ReadInt(GetReaderValue(reader, GetLocalizedText(170602)));
                                            }
                                            // For a new keyword, the single-row counts become its
                                            // starting values. For a known keyword, each count is
                                            // added to the stored column value.
                                            if (row == null)
                                            {
                                                AddRow(GetRows(GetEffectKeyword(effects)), new object[] { keyword, hitCount, landingCount, visitCount, kindFiveCount, kindSixCount, kindSevenCount });
                                            }
                                            else
                                            {
                                                SetRowValue(row, GetLocalizedText(609732), ReadInt(GetRowValue(row, GetLocalizedText(609732))) + hitCount);
                                                SetRowValue(row, GetLocalizedText(609756), ReadInt(GetRowValue(row, GetLocalizedText(609756))) + landingCount);
                                                SetRowValue(row, GetLocalizedText(609776), ReadInt(GetRowValue(row, GetLocalizedText(609776))) + visitCount);
                                                SetRowValue(row, GetLocalizedText(219916), ReadInt(GetRowValue(row, GetLocalizedText(219916))) + kindFiveCount);
                                                SetRowValue(row, GetLocalizedText(219932), ReadInt(GetRowValue(row, GetLocalizedText(219932))) + kindSixCount);
                                                SetRowValue(row, GetLocalizedText(219944), ReadInt(GetRowValue(row, GetLocalizedText(219944))) + kindSevenCount);
                                            }
                                        }
                                    }
                                }
                                // The transaction is committed only when every row has been read.
                                // If an exception is thrown, rows already merged stay in the table
                                // and are still post-processed in the finally block.
                                CommitTransaction(transaction);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failures are logged and swallowed, so the caller cannot tell a failed
                        // query from an empty range.
                        LogDebugMessage(exception.ToString());
                    }
                }
                finally
                {
                    ExitHistoryLock();
                    // Sorting is skipped when the table holds at most one row. The sort expression
                    // is applied through the default view and copied with ToTable. The original
                    // table is then cleared and refilled in the sorted order, so the typed table
                    // itself ends up ordered.
                    if (DataCollectionCount(GetRows(GetEffectKeyword(effects))) > 1)
                    {
                        DataView view = (DataView)GetDataTableDefaultView(GetEffectKeyword(effects));
                        SetDataViewSort(view, GetLocalizedText(609792));
                        DataTable sorted = (DataTable)DataViewToTable(view);
                        ClearDataTable(GetEffectKeyword(effects));
                        IEnumerator enumerator = (IEnumerator)GetDataCollectionEnumerator(GetRows(sorted));
                        try
                        {
                            while (EnumeratorMoveNext(enumerator))
                            {
                                DataRow sortedRow = (DataRow)GetEnumeratorCurrent(enumerator);
                                AddRow(GetRows(GetEffectKeyword(effects)), new object[]
                                {
                                    GetRowValue(sortedRow, GetLocalizedText(388184)),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(609732))),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(609826))),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(609776))),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(219916))),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(219932))),
                                    ReadInt(GetRowValue(sortedRow, GetLocalizedText(219944)))
                                });
                            }
                        }
                        finally
                        {
                            // The enumerator is disposed only if it implements IDisposable,
                            // matching what a foreach loop would do.
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                            {
                                DisposeResource(disposable);
                            }
                        }
                    }
                    // The default keyword's merged row is looked up after sorting, so its position
                    // no longer matters.
                    SolteTro.LR.DS.EffectDS.keywordbyselfRow defaultRow = (SolteTro.LR.DS.EffectDS.keywordbyselfRow)FindKeywordbyselfByKeyword(GetEffectKeyword(effects), GetLocalizedText(609614));
                    if (defaultRow == null)
                    {
                        // With no default-keyword row, the first row gets a fixed label and a hit
                        // count of 0. If it is the only row, the table is cleared so an empty
                        // range returns no rows.
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(388184), GetLocalizedText(414462));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(609732), 0);
                        if (DataCollectionCount(GetRows(GetEffectKeyword(effects))) == 1)
                        {
                            ClearDataTable(GetEffectKeyword(effects));
                        }
                    }
                    else
                    {
                        // Otherwise the default row's counts are copied into the first row under
                        // the fixed label, and the default row is removed so its totals appear
                        // once.
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(388184), GetLocalizedText(414462));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(609732), ReadInt(GetRowValue(defaultRow, GetLocalizedText(609732))));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(609826), ReadInt(GetRowValue(defaultRow, GetLocalizedText(609826))));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(609776), ReadInt(GetRowValue(defaultRow, GetLocalizedText(609776))));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(219916), ReadInt(GetRowValue(defaultRow, GetLocalizedText(219916))));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(219932), ReadInt(GetRowValue(defaultRow, GetLocalizedText(219932))));
                        SetRowValue(GetDataRowAt(GetRows(GetEffectKeyword(effects)), 0), GetLocalizedText(219944), ReadInt(GetRowValue(defaultRow, GetLocalizedText(219944))));
                        RemoveKeywordbyselfRow(GetEffectKeyword(effects), defaultRow);
                    }
                    // Accepting changes leaves every remaining row in the Unchanged state, so the
                    // caller sees the result as loaded data rather than pending edits.
                    AcceptDataSetChanges(effects);
                }
            }
            // The data set is returned in every case. When the connection key is empty, it comes
            // back without the row added at the start.
            return effects;
        }
    }
}
