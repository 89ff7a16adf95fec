/*
 * Reads visit history from a SQLite database for a date range and returns it in two forms:
 * BuildRecordsFilters gathers capped, de-duplicated and sorted lists of distinct values, and
 * QueryViewDataSet copies matching rows into a typed dataset. Both follow the same sequence:
 * normalize the two dates, take the history lock, open a connection from the decoded connection
 * string, run one parameterized query inside a transaction, commit, then release the lock in a
 * finally block. Any exception is written to debug output only, so the caller still receives
 * whatever object was built so far, which may be empty or partial.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;
using Newtonsoft.Json;
using SolteTro.LR.Dialog;
using SolteTro.LR.CustomMade;
using CSkin;
using SolteTro.LR;

internal partial class HistoryReportBuilder
{
    /// <summary>
    /// Builds six string lists from one pass over the query results, each with its own cap,
    /// de-duplication and exclusion checks, and sorts them all before returning; all six lists
    /// exist even when the query fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static RecordsFilters BuildRecordsFilters(DateTime beginTime, DateTime endTime)
    {
        beginTime = NormalizeDate(beginTime);
        endTime = NormalizeDate(endTime);

        RecordsFilters d = new RecordsFilters();
        d.pageurl = new ArrayList();
        d.searchkey = new ArrayList();
        d.searchlink = new ArrayList();
        d.friendlink = new ArrayList();
        d.pingjias = new ArrayList();
        d.ipfrom = new ArrayList();

        // The result of WrapBool(true) is cast to string and only used as input to
        // DecodeConnectionString; QueryViewDataSet obtains its connection the same way.
        string strSqlitefn = (string)WrapBool(true);

        try
        {
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection objConn = new SQLiteConnection((string)DecodeConnectionString(strSqlitefn)))
                {
                    objConn.Open();

                    using (SQLiteTransaction trans = (SQLiteTransaction)BeginTransaction2(objConn))
                    {
                        string strSql = (string)GetResourceText(212672);
                        int nAccountKind = SolteTro.LR.PublicData.GetInstance().quanxianint;
                        // The extra SQL fragment is appended only when the user name is not locked
                        // and the account kind lacks the k33 bit; otherwise the query runs without
                        // it.
                        bool blnLockuser = SolteTro.LR.PublicData.GetInstance().IsLockedUserName() || ((nAccountKind & (int)SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0);
                        if (!blnLockuser)
                        {
                            strSql += (string)GetResourceText(48616);
                        }
                        strSql += (string)GetResourceText(212966);

                        using (SQLiteCommand cmd = new SQLiteCommand(objConn))
                        {
                            // The parameter names come from resource text and must match the
                            // placeholders inside the assembled SQL, or the dates are not bound.
                            SQLiteParameter par1 = new SQLiteParameter((string)GetResourceText(47592), System.Data.DbType.DateTime);

                            SQLiteParameter par2 = new SQLiteParameter((string)GetResourceText(47616), System.Data.DbType.DateTime);

                            cmd.Parameters.Add(par1);
                            cmd.Parameters.Add(par2);
                            par1.Value = beginTime;
                            par2.Value = endTime;
                            cmd.CommandText = strSql;

                            using (SQLiteDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    string linkstr;
                                    string reflink;
                                    int pos;
                                    int retpos;

                                    linkstr = r[(string)GetResourceText(50420)].ToString();
                                    reflink = r[(string)GetResourceText(50442)].ToString();

                                    // Each row feeds exactly one of friendlink or
                                    // searchkey/searchlink, depending on whether the keyword
                                    // column is empty.
                                    if (IsEmptyText(linkstr))
                                    {
                                        // No search keyword: the referrer is a friend link
                                        if (!IsEmptyText(reflink) && d.friendlink.Count < 300)
                                        {
                                            pos = reflink.IndexOf((string)GetResourceText(213008));
                                            // Skips two characters past where the marker starts,
                                            // or starts at 0 when it is absent; e.g. marker at
                                            // index 5 gives pos 7, and a '/' at index 20 then cuts
                                            // reflink to Substring(7, 13).
                                            pos = pos != -1 ? pos + 2 : 0;
                                            retpos = reflink.IndexOfAny(new char[] { '/', '?' }, pos);
                                            // When no '/' or '?' follows, retpos is -1 and reflink
                                            // is kept whole, including anything before pos; a
                                            // separator at index 0 also leaves it whole.
                                            if (retpos > 0)
                                            {
                                                reflink = reflink.Substring(pos, retpos - pos);
                                            }
                                            // De-duplication runs on the trimmed text, so
                                            // different full referrers with the same trimmed part
                                            // collapse into one entry; the cap of 300 is checked
                                            // before trimming.
                                            if (!d.friendlink.Contains(reflink) && !IsExcludedText(reflink))
                                            {
                                                d.friendlink.Add(reflink);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Keywords are capped at 500, skipped if already present,
                                        // if they match the resource pattern, or if IsExcludedText
                                        // rejects them.
                                        if (d.searchkey.Count < 500 && !d.searchkey.Contains(linkstr) && !MatchesText(linkstr, GetResourceText(212994)) && !IsExcludedText(linkstr))
                                        {
                                            d.searchkey.Add(linkstr);
                                        }

                                        // Same trimming as the friend-link branch, but into
                                        // searchlink with its own cap of 300.
                                        if (!IsEmptyText(reflink) && d.searchlink.Count < 300)
                                        {
                                            pos = reflink.IndexOf((string)GetResourceText(213008));
                                            pos = pos != -1 ? pos + 2 : 0;
                                            retpos = reflink.IndexOfAny(new char[] { '/', '?' }, pos);
                                            if (retpos > 0)
                                            {
                                                reflink = reflink.Substring(pos, retpos - pos);
                                            }
                                            if (!d.searchlink.Contains(reflink) && !IsExcludedText(reflink))
                                            {
                                                d.searchlink.Add(reflink);
                                            }
                                        }
                                    }

                                    linkstr = r[(string)GetResourceText(33836)].ToString();
                                    // Values containing the resource marker 213016 are skipped
                                    // entirely; the list is capped at 500.
                                    if (!IsEmptyText(linkstr) && d.ipfrom.Count < 500 && linkstr.IndexOf((string)GetResourceText(213016)) == -1)
                                    {
                                        retpos = linkstr.IndexOf((string)GetResourceText(213024));
                                        // The second marker is tried only when the first is
                                        // missing or sits at index 0.
                                        if (retpos <= 0)
                                        {
                                            retpos = linkstr.IndexOf((string)GetResourceText(213030));
                                        }
                                        if (retpos > 0)
                                        {
                                            // Keeps the text up to and including the first
                                            // character of the found marker; e.g. a marker at
                                            // index 7 keeps the first 8 characters.
                                            linkstr = linkstr.Substring(0, retpos + 1);
                                        }
                                        if (!d.ipfrom.Contains(linkstr) && !IsExcludedText(linkstr))
                                        {
                                            d.ipfrom.Add(linkstr);
                                        }
                                    }

                                    linkstr = r[(string)GetResourceText(66612)].ToString();
                                    // Page addresses are kept untrimmed, capped at 100, with
                                    // exclusion checked before the linear Contains lookup.
                                    if (!IsEmptyText(linkstr) && d.pageurl.Count < 100 && !IsExcludedText(linkstr) && !d.pageurl.Contains(linkstr))
                                    {
                                        d.pageurl.Add(linkstr);
                                    }

                                    linkstr = r[(string)GetResourceText(49560)].ToString();
                                    // Unlike the other lists, this value is compared directly with
                                    // "" and is not passed through IsEmptyText or IsExcludedText;
                                    // capped at 100.
                                    if (linkstr != "" && d.pingjias.Count < 100 && !d.pingjias.Contains(linkstr))
                                    {
                                        d.pingjias.Add(linkstr);
                                    }
                                }

                                // Sorting happens once after all rows are read, using ArrayList's
                                // default comparer; it is skipped if reading throws.
                                d.friendlink.Sort();
                                d.searchkey.Sort();
                                d.searchlink.Sort();
                                d.ipfrom.Sort();
                                d.pageurl.Sort();
                                d.pingjias.Sort();
                            }
                        }
                        // The transaction wraps only reads; committing ends it before the
                        // connection is disposed.
                        trans.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed here, so the method returns normally with lists
                // holding whatever was added before the failure.
                Debug.WriteLine(ex.ToString());
            }
        }
        finally
        {
            // Runs after the try whatever happened inside it, so the history lock is released on
            // every exit path.
            ExitHistoryLock();
        }

        return d;
    }

    /// <summary>
    /// Fills the typed dataset with every row the query returns for the date range and the ord
    /// value, then calls FinishViewDataSet on it even when the query fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite QueryViewDataSet(DateTime beginTime, DateTime endTime, object ord)
    {
        beginTime = NormalizeDate(beginTime);

        endTime = NormalizeDate(endTime);

        SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite q = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();

        string strSqlitefn = (string)WrapBool(true);
        try
        {
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection objConn = new SQLiteConnection((string)DecodeConnectionString(strSqlitefn)))
                {
                    objConn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)BeginTransaction2(objConn))
                    {
                        string strSql = (string)GetResourceText(213036);
                        using (SQLiteCommand cmd = new SQLiteCommand(objConn))
                        {
                            SQLiteParameter par1 = new SQLiteParameter((string)GetResourceText(47592), System.Data.DbType.DateTime);

                            SQLiteParameter par2 = new SQLiteParameter((string)GetResourceText(47616), System.Data.DbType.DateTime);

                            SQLiteParameter par3 = new SQLiteParameter((string)GetResourceText(41346), System.Data.DbType.String);

                            cmd.Parameters.Add(par1);
                            cmd.Parameters.Add(par2);
                            cmd.Parameters.Add(par3);
                            par1.Value = beginTime;
                            par2.Value = endTime;
                            // ord is passed through as an object but the parameter is declared
                            // with DbType.String.
                            par3.Value = ord;
                            cmd.CommandText = strSql;

                            using (SQLiteDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    // The target table is fetched from the dataset again on every
                                    // row rather than once before the loop.
                                    var tbl = (System.Data.DataTable)GetChatAll(q);
                                    System.Data.DataRow newTblRow = tbl.NewRow();
                                    for (int i = 0; i < r.FieldCount; i++)
                                    {
                                        try
                                        {
                                            // Each reader column is copied into the same-named
                                            // table column; if the table lacks that column the
                                            // indexer throws and the empty catch skips just that
                                            // column.
                                            if (newTblRow[r.GetName(i)] != null && r[i] != null)
                                            {
                                                newTblRow[r.GetName(i)] = r[i];
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // The row is added even when some of its columns could not be
                                    // copied, leaving those at their defaults.
                                    tbl.Rows.Add(newTblRow);
                                }
                            }
                        }
                        trans.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }
        finally
        {
            ExitHistoryLock();
            // Runs after the lock is released and regardless of errors, so the dataset is finished
            // even when it holds no rows.
            FinishViewDataSet(q);
        }

        return q;
    }
}
