/*
 * Builds a keyword comparison dataset in two phases: rows loaded from a comma-separated file, then
 * hit counts gathered from a SQLite query over a date range. The file's header line maps column
 * names to positions, so up to five fields per data line are copied by name rather than by fixed
 * order. The query phase runs under a history lock and a transaction. Each result whose domain
 * matches either of two markers has its decoded keyword looked up among the loaded rows, and that
 * row's count and percentage are updated. The dataset is returned even when either phase fails,
 * holding whatever rows and counts were applied.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// The parameters a and b bound the query's date range, and c is used as the path of the
        /// file to load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.KeyWordsCompareDS CompareKeyWords(DateTime a, DateTime b, object c, SolteTro.LR.PriteTra.ReportType2 d)
        {
            SolteTro.LR.DS.KeyWordsCompareDS functionReturnValue;
            SolteTro.LR.DS.KeyWordsCompareDS ds;

            // These locals are assigned before the try blocks so the finally can close them
            // whether or not opening succeeded.
            FileStream f = default(FileStream);
            StreamReader f_uploadReader = default(StreamReader);

            // Both bounds are normalized before they are bound as query parameters further down.
            a = NormalizeDateTime(a);
            b = NormalizeDateTime(b);
            ds = new SolteTro.LR.DS.KeyWordsCompareDS();

            bool fileExists;
            // A missing file returns an empty dataset, and the database phase is skipped entirely.
            fileExists = FileExists(c);
            if (!fileExists)
            {
                functionReturnValue = ds;
                return functionReturnValue;
            }

            f = null;
            f_uploadReader = null;
            // If opening fails, a message is shown but the reader stays null, so the first read
            // below throws into the inner catch's message box.
            try
            {
                f = new FileStream((string)c, FileMode.Open);
                f_uploadReader = new StreamReader(f, (Encoding)GetDefaultEncoding());
            }
            catch
            {
                ShowMessage(GetLocalizedText(35884));
            }

            try
            {
                try
                {
                    string[] sourceArray;

                    // 取出表頭欄位名稱
                    sourceArray = (string[])SplitString(ReadTextLine(f_uploadReader), new char[] { ',' });
                    // Only header names that are not empty are kept, trimmed, and their positions
                    // in this list are what the data lines are indexed by.
                    var specificColumns = new ArrayList();
                    foreach (var check_value in sourceArray)
                    {
                        bool innerstatus;
                        innerstatus = !StringOperatorNotEquals(check_value, "");
                        if (!innerstatus)
                            AddToArrayList(specificColumns, StringTrim(check_value));
                    }

                    int iErroredIndex;
                    iErroredIndex = ArrayListIndexOf(specificColumns, GetLocalizedText(219198));

                    // 從reader中讀取資料寫到table
                    while (PeekTextChar(f_uploadReader) > 0)
                    {
                        string[] rowData;
                        rowData = (string[])SplitString(ReadTextLine(f_uploadReader), new char[] { ',' });
                        bool innerstatus;
                        // Lines with fewer than seven comma-separated fields are skipped without
                        // creating a row.
                        innerstatus = rowData.Length < 7;
                        if (!innerstatus)
                        {
                            // Any failure while building one row, such as a header index beyond
                            // that line's fields, drops only that row and reading continues.
                            try
                            {
                                DataRow row = (DataRow)Create360SingleKeywordRow(Get360SingleKeywords(ds));

                                bool innerstatus_1;
                                // Each of the five columns is copied only when its header name was
                                // found, taken from the field at the header's position; if it is
                                // the third name, rowData[2] is used.
                                innerstatus_1 = ArrayListIndexOf(specificColumns, GetLocalizedText(35964)) <= -1;
                                if (!innerstatus_1)
                                    SetRowValue(row, GetLocalizedText(388184), rowData[ArrayListIndexOf(specificColumns, GetLocalizedText(35964))]);

                                bool innerstatus_2;
                                innerstatus_2 = ArrayListIndexOf(specificColumns, GetLocalizedText(614098)) <= -1;
                                if (!innerstatus_2)
                                    SetRowValue(row, GetLocalizedText(613592), rowData[ArrayListIndexOf(specificColumns, GetLocalizedText(614098))]);

                                bool innerstatus_3;
                                innerstatus_3 = ArrayListIndexOf(specificColumns, GetLocalizedText(608190)) <= -1;
                                if (!innerstatus_3)
                                    SetRowValue(row, GetLocalizedText(613616), rowData[ArrayListIndexOf(specificColumns, GetLocalizedText(608190))]);

                                bool innerstatus_4;
                                innerstatus_4 = ArrayListIndexOf(specificColumns, GetLocalizedText(36008)) <= -1;
                                if (!innerstatus_4)
                                    SetRowValue(row, GetLocalizedText(613570), rowData[ArrayListIndexOf(specificColumns, GetLocalizedText(36008))]);

                                bool innerstatus_5;
                                innerstatus_5 = ArrayListIndexOf(specificColumns, GetLocalizedText(608202)) <= -1;
                                if (!innerstatus_5)
                                    SetRowValue(row, GetLocalizedText(613640), rowData[ArrayListIndexOf(specificColumns, GetLocalizedText(608202))]);

                                // 加入table中
                                AddDataRow(GetRows(Get360SingleKeywords(ds)), row);
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Accepting changes puts the loaded rows in the unchanged state before the
                    // count updates below; the closes here are repeated in the finally.
                    AcceptDataSetChanges(ds);
                    CloseTextReader(f_uploadReader);
                    CloseStream(f);
                }
                catch
                {
                    // A failure reading the header or the loop shows a message box, and rows added
                    // before the failure stay in the dataset.
                    ShowMessageBoxWithTitle(GetLocalizedText(36018), GetLocalizedText(36048));
                }
            }
            finally
            {
                CloseTextReader(f_uploadReader);
                CloseStream(f);
            }

            string datasource;
            datasource = (string)WrapBoolean(true);

            bool hasDataSource;
            // The database phase runs only when the data source string is not empty.
            hasDataSource = !IsNullOrEmptyString(datasource);
            if (hasDataSource)
            {
                try
                {
                    try
                    {
                        // The lock is held for the whole connection and query, and it is released
                        // in the outer finally.
                        EnterHistoryLock();
                        using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(datasource)))
                        {
                            OpenConnection(cn);

                            // 開交易
                            using (System.Data.SQLite.SQLiteTransaction tr = (System.Data.SQLite.SQLiteTransaction)BeginConnectionTransaction(cn))
                            {
                                string innerCommand;
                                innerCommand = (string)GetLocalizedText(613684);

                                using (var withBlock = new System.Data.SQLite.SQLiteCommand(cn))
                                {
                                    // Two DateTime parameters carry the normalized bounds a and b
                                    // into the query text set below.
                                    var param1 = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                    var param2 = new System.Data.SQLite.SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);

                                    // 加入參數集合之中
                                    AddParameter(GetCommandParameters(withBlock), param1);
                                    AddParameter(GetCommandParameters(withBlock), param2);

                                    // 設定參數值
                                    SetParameterValue(param1, a);
                                    SetParameterValue(param2, b);

                                    // 指定要執行的SQL命令內容
                                    SetCommandText(withBlock, innerCommand);

                                    // 取回要執行的SQL命令的查詢結果
                                    using (var dataReader = (System.Data.SQLite.SQLiteDataReader)ExecuteCommandReader(withBlock))
                                    {
                                        while (ReadNextRow(dataReader))
                                        {
                                            string domain;
                                            domain = (string)GetDomain(GetReaderValue(dataReader, GetLocalizedText(46582)).ToString());

                                            bool isSearchEngine;
                                            // A result counts only when its domain contains either
                                            // of the two marker strings.
                                            isSearchEngine = StringContains(domain, GetLocalizedText(614110)) || StringContains(domain, GetLocalizedText(614126));
                                            if (isSearchEngine)
                                            {
                                                string keyword;
                                                keyword = (string)DecodeJap(GetReaderValue(dataReader, GetLocalizedText(16464)).ToString());

                                                // Only keywords already loaded from the file are
                                                // tallied; a keyword with no matching row is
                                                // ignored.
                                                DataRow this_data_row = (DataRow)FindKeywordRow(Get360SingleKeywords(ds), keyword);
                                                // The count column is read with an empty value
                                                // treated as 0 and then incremented, so "" becomes
                                                // "1" and "4" becomes "5".
                                                if (this_data_row != null)
                                                {
                                                    // 計算次數
                                                    SetRowValue(this_data_row, GetLocalizedText(612224), ConvertIntToString(ConvertIntToInt32(StringOperatorEquals(GetRowValue(this_data_row, GetLocalizedText(612224)).ToString(), "") ? 0 : ConvertToInt32(GetRowValue(this_data_row, GetLocalizedText(612224)))) + 1));

                                                    // 計算百分比
                                                    double percentage;
                                                    // The percentage is the new count divided by another
                                                    // column of the same row, times 100; a count of 3
                                                    // against 12 gives 25, formatted and given a suffix.
                                                    percentage = (double)(ParseDouble(GetRowValue(this_data_row, GetLocalizedText(612224)).ToString()) / ParseDouble(GetRowValue(this_data_row, GetLocalizedText(613616)).ToString())) * 100d;
                                                    SetRowValue(this_data_row, GetLocalizedText(612244), ConcatStrings(percentage.ToString((string)GetLocalizedText(612184)), GetLocalizedText(379812)));

                                                    // Each updated row is accepted at once, so it stays
                                                    // in the unchanged state between hits.
                                                    AcceptRowChanges(this_data_row);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The transaction is committed only after every result row has
                                // been read.
                                CommitTransaction(tr);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure in connecting, querying or updating is logged, and the
                        // counts applied before it are kept.
                        LogDebugMessage(ex.ToString());
                    }
                }
                finally
                {
                    // The lock is released and dataset changes are accepted whether or not the
                    // query succeeded.
                    ExitHistoryLock();
                    AcceptDataSetChanges(ds);
                }
            }

            // The same dataset is returned on every path after the file exists, with or without
            // database counts.
            functionReturnValue = ds;
            return functionReturnValue;
        }
    }
}
