/*
 * Builds a keyword comparison dataset from a comma-separated text file, then updates it from a
 * SQLite database for a date range. The file's first line is a header whose non-empty names give
 * the position of each field in later lines. Each later line with at least seven fields becomes a
 * row in the single-keyword table, with selected fields copied by header position. Then, under a
 * history lock, a date-bounded query is read, and each result whose domain matches a given text
 * increments a counter on the file row with the same keyword and recomputes a percentage from it.
 * When the file does not exist, an empty dataset is returned and the database step is skipped.
 */
using System;
using System.Collections;
using System.IO;

namespace orlt7vXVYIO8asLrOst
{

    internal partial class ReportDataHost
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.KeyWordsCompareDS BuildKeyWordsCompare(DateTime startDate, DateTime endDate, object fileName, SolteTro.LR.PriteTra.ReportType_SouGou reportType)
        {

            SolteTro.LR.DS.KeyWordsCompareDS functionReturnValue = default(SolteTro.LR.DS.KeyWordsCompareDS);
            FileStream fs = null;
            StreamReader sr = null;

            // Both dates are normalized here because they are later bound unchanged as the query's
            // start and end parameters.
            startDate = (System.DateTime)NormalizeDateTime(startDate);
            endDate = (System.DateTime)NormalizeDateTime(endDate);

            functionReturnValue = new SolteTro.LR.DS.KeyWordsCompareDS();

            // The whole body, the database pass included, runs only for an existing file;
            // otherwise the new empty dataset is returned.
            if (FileExists(fileName))
            {
                try
                {
                    fs = new FileStream((string)fileName, System.IO.FileMode.Open);
                    sr = new StreamReader(fs, (System.Text.Encoding)GetDefaultEncoding());
                }
                catch
                {
                    // A failed open only shows a message; execution still goes on to the reading
                    // block with the reader left null.
                    ShowMessage(GetLocalizedText(35884));
                }

                try
                {

                    // The header line builds the lookup list of column names; empty names are
                    // skipped and the rest are trimmed, so a name's index counts only non-empty
                    // names.
                    string[] KeyWordsA = (string[])SplitString(ReadTextLine(sr), new char[] { ',' });
                    ArrayList KeyList = new ArrayList();
                    foreach (var item in KeyWordsA)
                    {
                        if (StringOperatorNotEquals(item, "")) AddToArrayList(KeyList, StringTrim(item));
                    }


                    // Lines are read one at a time while the peeked value is greater than zero.
                    while (PeekTextChar(sr) > 0)
                    {
                        string[] array = (string[])SplitString(ReadTextLine(sr), new char[] { ',' });
                        // Lines with fewer than seven fields are ignored without notice.
                        if (array.Length >= 7)
                        {
                            // A line whose first field equals this text is skipped and adds no
                            // row.
                            if (StringOperatorEquals(array[0].ToString(), GetLocalizedText(219246)))
                            {
                                continue;
                            }
                            // Any exception while filling a row, such as a header position past
                            // the end of a short line, drops only that line and moves to the next.
                            try
                            {

                                System.Data.DataRow dr = (System.Data.DataRow)CreateSougouSingleKeywordRow(GetSougouSingleKeywords(functionReturnValue));

                                // Each target column is filled only if its header name was found;
                                // the value comes from the line at that header's index, so if the
                                // name is third in the list, array[2] is copied.
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(35964)) > -1)
                                {
                                    SetRowValue(dr, GetLocalizedText(388184), array[ArrayListIndexOf(KeyList, GetLocalizedText(35964))]);
                                }
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(219216)) > -1)
                                {
                                    SetRowValue(dr, GetLocalizedText(613592), array[ArrayListIndexOf(KeyList, GetLocalizedText(219216))]);
                                }
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(219206)) > -1)
                                {
                                    SetRowValue(dr, GetLocalizedText(613616), array[ArrayListIndexOf(KeyList, GetLocalizedText(219206))]);
                                }
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(36008)) > -1)
                                {
                                    SetRowValue(dr, GetLocalizedText(613570), array[ArrayListIndexOf(KeyList, GetLocalizedText(36008))]);
                                }
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(219238)) > -1)
                                {
                                    SetRowValue(dr, GetLocalizedText(613640), array[ArrayListIndexOf(KeyList, GetLocalizedText(219238))]);
                                }
                                if (ArrayListIndexOf(KeyList, GetLocalizedText(219226)) > -1)
                                {
                                    // Unlike the other fields, this one passes through
                                    // CheckDataDouble before it is stored.
                                    SetRowValue(dr, GetLocalizedText(613658), (object)CheckDataDouble(array[ArrayListIndexOf(KeyList, GetLocalizedText(219226))]));
                                }

                                AddDataRow(GetRows(GetSougouSingleKeywords(functionReturnValue)), dr);

                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }

                    // Accepting changes marks every parsed row as unchanged before the database
                    // pass edits them.
                    AcceptDataSetChanges(functionReturnValue);

                    if (((object)sr != null))
                    {
                        CloseTextReader(sr);
                    }
                    if (((object)fs != null))
                    {
                        CloseStream(fs);
                    }

                }
                catch
                {
                    // Any error outside the per-line handler shows a titled message box; rows
                    // added before the error stay in the dataset.
                    ShowMessageBoxWithTitle(GetLocalizedText(36018), GetLocalizedText(36048));
                }
                finally
                {
                    // The reader and stream are closed here whether or not the reading succeeded.
                    if (((object)sr != null))
                    {
                        CloseTextReader(sr);
                    }
                    if (((object)fs != null))
                    {
                        CloseStream(fs);
                    }
                }



                string connstr = (string)WrapBoolean(true);

                // The database pass runs only when this value is a non-empty string.
                if (!IsNullOrEmptyString(connstr))
                {
                    try
                    {
                        // The lock is released in the finally block, so a failing query cannot
                        // leave it held.
                        EnterHistoryLock();
                        using (System.Data.SQLite.SQLiteConnection sqliteCon = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(connstr)))
                        {
                            OpenConnection(sqliteCon);

                            // The commit comes only after every result row has been processed; an
                            // exception skips it, and disposing the uncommitted transaction rolls
                            // it back.
                            using (System.Data.SQLite.SQLiteTransaction tran = (System.Data.SQLite.SQLiteTransaction)BeginConnectionTransaction(sqliteCon))
                            {
                                string print_query = (string)GetLocalizedText(613684);

                                using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sqliteCon))
                                {
                                    // Both parameters are DateTime-typed and are given the
                                    // normalized start and end dates before the query text is set.
                                    System.Data.SQLite.SQLiteParameter startDateParam = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43370), System.Data.DbType.DateTime);
                                    System.Data.SQLite.SQLiteParameter endDateParam = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43394), System.Data.DbType.DateTime);

                                    AddParameter(GetCommandParameters(cmd), startDateParam);
                                    AddParameter(GetCommandParameters(cmd), endDateParam);
                                    SetParameterValue(startDateParam, (object)startDate);
                                    SetParameterValue(endDateParam, (object)endDate);

                                    SetCommandText(cmd, print_query);

                                    using (System.Data.SQLite.SQLiteDataReader dr = (System.Data.SQLite.SQLiteDataReader)ExecuteCommandReader(cmd))
                                    {

                                        System.Data.DataRow drr = null;
                                        string condition = null;
                                        string keyword = null;
                                        double a_c_rate = 0;

                                        while (ReadNextRow(dr))
                                        {
                                            condition = (string)GetDomain(GetReaderValue(dr, GetLocalizedText(46582)).ToString());
                                            // Only results whose domain contains this text affect
                                            // the dataset; all others are passed over.
                                            if (StringContains(condition, GetLocalizedText(614076)))
                                            {
                                                keyword = (string)DecodeJap(GetReaderValue(dr, GetLocalizedText(16464)).ToString());
                                                // Keywords are decoded before lookup, and results
                                                // with no matching row from the file are skipped.
                                                drr = (System.Data.DataRow)FindSougouSingleByKeyword(GetSougouSingleKeywords(functionReturnValue), keyword);
                                                if ((object)drr == null)
                                                {
                                                    continue;
                                                }

                                                // The counter column is read as zero when empty and
                                                // then incremented, so "" becomes "1" and "4"
                                                // becomes "5".
                                                SetRowValue(drr, GetLocalizedText(612224)
                                                                     , ConvertIntToString(ConvertIntToInt32(StringOperatorEquals(GetRowValue(drr, GetLocalizedText(612224)).ToString(), "") ? 0 : ConvertToInt32(GetRowValue(drr, GetLocalizedText(612224)))) + 1));

                                                // The rate is the new counter divided by the value
                                                // in another column, times 100; a counter of 3
                                                // against 12 gives 25, which is formatted and joined
                                                // with a suffix text.
                                                a_c_rate = ((double)ParseDouble(GetRowValue(drr, GetLocalizedText(612224)).ToString()) / (double)ParseDouble(GetRowValue(drr, GetLocalizedText(613616)).ToString())) * 100;
                                                SetRowValue(drr, GetLocalizedText(612244)
                                                                     , ConcatStrings(a_c_rate.ToString((string)GetLocalizedText(612184)), GetLocalizedText(379812)));

                                                // Changes are accepted row by row, so each update is
                                                // committed to the row as soon as it is made.
                                                AcceptRowChanges(drr);
                                            }

                                        }
                                    }
                                }
                                CommitTransaction(tran);
                            }
                        }
                    }
                    catch (System.Exception exce)
                    {
                        // Database errors are only logged; the dataset is still returned with
                        // whatever counts were applied before the failure.
                        LogDebugMessage(exce.ToString());
                    }
                    finally
                    {
                        ExitHistoryLock();
                        // Accepting changes again here clears any edits still pending after a
                        // partial database pass.
                        if (((object)functionReturnValue != null)) AcceptDataSetChanges(functionReturnValue);
                    }
                }
            }

            return functionReturnValue;
        }
    }
}
