/*
 * Builds a KeyWordsCompareDS in two passes. First it reads a comma-separated text file whose path
 * arrives as OpenDB. Each data line becomes a keyword row, or its two numeric columns are added
 * into an existing row with the same keyword. Then it opens an SQLite database reached through
 * WrapBoolean(true). For each record in the date range that passes a GetDomain filter, it
 * increments a counter on the matching keyword row and recomputes a percentage from it. The file
 * pass must come first, because the database pass only updates rows the file pass created.
 */
using System;
using SolteTro.LR;
using SolteTro.LR.DS;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class P716HEXLFL71u3EJHXB
    {
        /// <summary>
        /// Returns the dataset even when the file is missing or the database step fails, so callers
        /// get whatever rows were built up to that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyWordsCompareDS BuildKeyWordsCompare(DateTime dateTimePicker1_Value, DateTime dateTimePicker2_Value, object OpenDB, PriteTra.ReportType_ShenMa reportType_ShenMa)
        {
            KeyWordsCompareDS keyWordsCompareDS;
            FileStream fileStream;
            StreamReader streamReader;
            DataRow dataRow;
            DataRow dataRow2;
            string mdbFilePath;
            string text;
            string text2;
            string text3;
            DataRow dataRow3;
            double num;
            // dataRow, dataRow2 and dataRow3 hold, in turn, the row found for a file line, the row
            // created for a new keyword and the row updated by the database pass.
            keyWordsCompareDS = null;
            fileStream = null;
            streamReader = null;
            dataRow = null;
            dataRow2 = null;
            mdbFilePath = null;
            text = null;
            text2 = null;
            text3 = null;
            dataRow3 = null;
            num = 0.0;
            // The query parameters further down are bound to these normalized values, not to the
            // values passed in.
            dateTimePicker1_Value = NormalizeDateTime(dateTimePicker1_Value);
            dateTimePicker2_Value = NormalizeDateTime(dateTimePicker2_Value);
            keyWordsCompareDS = new KeyWordsCompareDS();
            // A null OpenDB casts to null, and File.Exists(null) is false, so that case returns
            // the empty dataset; a non-string value throws InvalidCastException here.
            mdbFilePath = (string)OpenDB;
            if (!File.Exists(mdbFilePath))
            {
                // Without the file there are no keyword rows, and the database pass could match
                // nothing, so it is skipped.
                return keyWordsCompareDS;
            }
            try
            {
                fileStream = new FileStream(mdbFilePath, FileMode.Open);
                streamReader = new StreamReader(fileStream, (Encoding)GetDefaultEncoding());
            }
            catch
            {
                // An open failure is only reported here; the reader stays null, so the first
                // ReadLine below throws into the outer catch, which shows the second message.
                ShowMessage(GetLocalizedText(35884));
            }
            try
            {
                try
                {
                    // The header line supplies the column names; each non-empty name is trimmed
                    // and kept so fields can be found by exact, case-sensitive name through
                    // IndexOf.
                    string[] headers = streamReader.ReadLine().Split(',');
                    ArrayList columns = new ArrayList();
                    foreach (string header in headers)
                    {
                        if (header != "")
                        {
                            columns.Add(header.Trim());
                        }
                    }
                    string keyword = string.Empty;
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (streamReader.Peek() > 0)
                    {
                        // Two localized substrings are stripped from each line before it is split
                        // on commas.
                        string[] fields = streamReader.ReadLine().Replace((string)GetLocalizedText(294228), "").Replace((string)GetLocalizedText(37784), "").Split(',');
                        // Lines with fewer than seven fields are skipped without any message.
                        if (fields.Length >= 7)
                        {
                            // Any exception for one line lands in the empty catch and drops just
                            // that line. Examples are an absent header, where IndexOf gives -1 and
                            // the index is out of range, or a value that cannot be converted.
                            try
                            {
                                keyword = fields[columns.IndexOf(GetLocalizedText(35964))];
                                dataRow = (DataRow)FindShenMaSingleByKeyword(GetShenMaSingleKeywords(keyWordsCompareDS), keyword);
                                if (dataRow != null)
                                {
                                    // A repeated keyword merges into its existing row by summing
                                    // both numeric columns; for example, a stored count of 3 plus
                                    // a field that ReadInt reads as 2 gives 5.
                                    dataRow[(string)GetLocalizedText(613640)] = Convert.ToDouble(dataRow[(string)GetLocalizedText(613640)]) + CheckDataDouble(fields[columns.IndexOf(GetLocalizedText(35984))]);
                                    dataRow[(string)GetLocalizedText(613616)] = Convert.ToInt32(dataRow[(string)GetLocalizedText(613616)]) + ReadInt(fields[columns.IndexOf(GetLocalizedText(35974))]);
                                }
                                else
                                {
                                    // A new keyword gets a fresh row, and each column receives the
                                    // raw field text only when its header exists.
                                    dataRow2 = (DataRow)CreateShenMaSingleKeywordRow(GetShenMaSingleKeywords(keyWordsCompareDS));
                                    if (columns.IndexOf(GetLocalizedText(35964)) > -1)
                                    {
                                        dataRow2[(string)GetLocalizedText(388184)] = fields[columns.IndexOf(GetLocalizedText(35964))];
                                    }
                                    if (columns.IndexOf(GetLocalizedText(614150)) > -1)
                                    {
                                        dataRow2[(string)GetLocalizedText(613592)] = fields[columns.IndexOf(GetLocalizedText(614150))];
                                    }
                                    if (columns.IndexOf(GetLocalizedText(35974)) > -1)
                                    {
                                        dataRow2[(string)GetLocalizedText(613616)] = fields[columns.IndexOf(GetLocalizedText(35974))];
                                    }
                                    if (columns.IndexOf(GetLocalizedText(36008)) > -1)
                                    {
                                        dataRow2[(string)GetLocalizedText(613570)] = fields[columns.IndexOf(GetLocalizedText(36008))];
                                    }
                                    if (columns.IndexOf(GetLocalizedText(35984)) > -1)
                                    {
                                        dataRow2[(string)GetLocalizedText(613640)] = fields[columns.IndexOf(GetLocalizedText(35984))];
                                    }
                                    ((DataTable)GetShenMaSingleKeywords(keyWordsCompareDS)).Rows.Add(dataRow2);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Marks every added or modified row as unchanged before the reader is closed.
                    keyWordsCompareDS.AcceptChanges();
                    streamReader.Close();
                    fileStream.Close();
                }
                catch
                {
                    ShowMessageBoxWithTitle(GetLocalizedText(36018), GetLocalizedText(36048));
                }
            }
            finally
            {
                // Runs on every path, including when reading the header or a line threw.
                if (streamReader != null)
                    streamReader.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
            // When this text is null or empty, the method ends with only the rows from the file.
            text = (string)WrapBoolean(true);
            if (string.IsNullOrEmpty(text))
            {
                return keyWordsCompareDS;
            }
            try
            {
                try
                {
                    // The lock is taken before the connection opens and released in the outer
                    // finally, so it is freed even when opening or querying throws.
                    EnterHistoryLock();
                    SQLiteConnection sQLiteConnection = new SQLiteConnection((string)BuildConnectionString(text));
                    try
                    {
                        sQLiteConnection.Open();
                        SQLiteTransaction sQLiteTransaction = sQLiteConnection.BeginTransaction();
                        try
                        {
                            // The query text and both parameter names come from GetLocalizedText;
                            // the two normalized dates fill the parameters.
                            string text4 = (string)GetLocalizedText(613684);
                            SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection);
                            try
                            {
                                SQLiteParameter sQLiteParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter sQLiteParameter2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                sQLiteCommand.Parameters.Add(sQLiteParameter);
                                sQLiteCommand.Parameters.Add(sQLiteParameter2);
                                sQLiteParameter.Value = dateTimePicker1_Value;
                                sQLiteParameter2.Value = dateTimePicker2_Value;
                                sQLiteCommand.CommandText = text4;
                                SQLiteDataReader sQLiteDataReader = (SQLiteDataReader)sQLiteCommand.ExecuteReader();
                                try
                                {
                                    while (sQLiteDataReader.Read())
                                    {
                                        // A record is passed over when its GetDomain result does
                                        // not contain a fixed localized string.
                                        text2 = (string)GetDomain(sQLiteDataReader[(string)GetLocalizedText(46582)].ToString());
                                        if (!text2.Contains((string)GetLocalizedText(614160)))
                                        {
                                            continue;
                                        }
                                        // The keyword passes through DecodeJap before lookup, and
                                        // it must then equal a keyword from the file to match.
                                        text3 = (string)DecodeJap(sQLiteDataReader[(string)GetLocalizedText(16464)].ToString());
                                        dataRow3 = (DataRow)FindShenMaSingleByKeyword(GetShenMaSingleKeywords(keyWordsCompareDS), text3);
                                        // Keywords that have no row from the file pass are
                                        // ignored, so this pass never adds rows.
                                        if (dataRow3 == null)
                                        {
                                            continue;
                                        }
                                        // The counter column is empty on rows that have not
                                        // matched before, so it is read as 0. Each matching record
                                        // adds one and stores the result back as text.
                                        dataRow3[(string)GetLocalizedText(612224)] = Convert.ToString(((dataRow3[(string)GetLocalizedText(612224)].ToString() == "") ? 0 : Convert.ToInt32(dataRow3[(string)GetLocalizedText(612224)])) + 1);
                                        // The percentage is the counter divided by the integer
                                        // column summed in the file pass, times 100. For example,
                                        // a counter of 1 against 4 gives 25, which is then
                                        // formatted and suffixed with localized strings.
                                        num = ParseDouble(dataRow3[(string)GetLocalizedText(612224)].ToString()) / ParseDouble(dataRow3[(string)GetLocalizedText(613616)].ToString()) * 100.0;
                                        dataRow3[(string)GetLocalizedText(612244)] = num.ToString((string)GetLocalizedText(612184)) + (string)GetLocalizedText(379812);
                                        dataRow3.AcceptChanges();
                                    }
                                }
                                finally
                                {
                                    if (sQLiteDataReader != null)
                                        ((IDisposable)sQLiteDataReader).Dispose();
                                }
                            }
                            finally
                            {
                                if (sQLiteCommand != null)
                                    ((IDisposable)sQLiteCommand).Dispose();
                            }
                            // Commit runs only after the reader loop completes; an exception skips
                            // it.
                            sQLiteTransaction.Commit();
                        }
                        finally
                        {
                            if (sQLiteTransaction != null)
                                ((IDisposable)sQLiteTransaction).Dispose();
                        }
                    }
                    finally
                    {
                        if (sQLiteConnection != null)
                            ((IDisposable)sQLiteConnection).Dispose();
                    }
                }
                catch (Exception exception)
                {
                    // Database failures are logged only, so the caller still gets the file rows
                    // plus any counts made before the failure.
                    LogDebugMessage(exception.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // A final AcceptChanges runs whether the database pass succeeded or not.
                keyWordsCompareDS.AcceptChanges();
            }
            return keyWordsCompareDS;
        }
    }
}
