/*
 * Builds a keyword comparison data set in two passes: first from a CSV export, then by adding hit
 * counts from a SQLite history database for a time range. The CSV header row sets which column of
 * each data line feeds which field of a new row in the Keywords1 table. The database pass then
 * reads records between the two normalized times. It keeps only records whose extracted domain
 * contains a given text and whose decoded keyword matches an existing row, and raises that row's
 * counter and rate. The history lock is held only around the database pass, and a missing file
 * returns an empty data set before any database work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SQLite;
using SolteTro.LR.DS;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// 关键字统计报告
        /// </summary>
        /// <param name="def_StartTime">开始时间</param>
        /// <param name="def_EndTime">结束时间</param>
        /// <param name="path">CSV文件路径</param>
        public static KeyWordsCompareDS BuildKeyWordsCompareReport(DateTime def_StartTime, DateTime def_EndTime, object path, SolteTro.LR.PriteTra.ReportType def_ReportType)
        {
            // Both bounds are normalized here, and they are used only later as query parameters in
            // the database pass.
            def_StartTime = NormalizeDateTime(def_StartTime);
            def_EndTime = NormalizeDateTime(def_EndTime);
            KeyWordsCompareDS dsKeyWordsCompare = new KeyWordsCompareDS();

            if (!File.Exists((string)path))
            {
                return dsKeyWordsCompare;
            }

            FileStream fStream = null;
            StreamReader sReader = null;
            try
            {
                // If opening fails, a localized message box is shown and execution goes on into
                // the reading block.
                fStream = new FileStream((string)path, FileMode.Open);
                sReader = new StreamReader(fStream, System.Text.Encoding.Default);
            }
            catch
            {
                MessageBox.Show((string)GetLocalizedText(35884));
            }

            try
            {
                try
                {
                    #region 先读一遍，获取关键字
                    // The first seven lines are always skipped, and the eighth is treated as the
                    // header. Doubled quotes are removed first, then single quotes, and the line
                    // is split at every comma.
                    sReader.ReadLine();
                    sReader.ReadLine();
                    sReader.ReadLine();
                    sReader.ReadLine();
                    sReader.ReadLine();
                    sReader.ReadLine();
                    sReader.ReadLine();
                    string[] dd = sReader.ReadLine().Replace("\"\"", "").Replace("\"", "").Split(',');

                    // Only non-empty header names are kept, trimmed, and a name's position in this
                    // list is later used as the index into each data line's fields.
                    List<string> wordlist = new List<string>();
                    foreach (string word in dd)
                    {
                        if (word != "")
                            wordlist.Add(word.Trim());
                    }
                    // If the eighth line yields no names, the ninth line is tried once as the
                    // header.
                    if (wordlist.Count == 0)
                    {
                        dd = sReader.ReadLine().Replace("\"\"", "").Replace("\"", "").Split(',');
                        foreach (string word in dd)
                        {
                            if (word != "")
                                wordlist.Add(word.Trim());
                        }
                    }
                    #endregion

                    #region 填充表格数据
                    // Peek returns -1 at end of stream, which ends the loop.
                    while (sReader.Peek() > 0)
                    {
                        string[] datas = sReader.ReadLine().Replace("\"\"", "").Replace("\"", "").Split(',');
                        // Lines with fewer than seven fields are skipped. Any exception while
                        // building a row, such as an index past the end of datas or a failed
                        // conversion, drops only that line through the catch below.
                        if (datas.Length >= 7)
                        {
                            try
                            {
                                DataRow tempDr = (DataRow)CreateKeywords1Row(GetKeywords1(dsKeyWordsCompare));
                                // A target column is filled only when its header name was found;
                                // this first column falls back to a second header name.
                                if (wordlist.IndexOf((string)GetLocalizedText(612128)) > -1)
                                    tempDr[(string)GetLocalizedText(612142)] = datas[wordlist.IndexOf((string)GetLocalizedText(612128))];
                                else if (wordlist.IndexOf((string)GetLocalizedText(35952)) > -1)
                                    tempDr[(string)GetLocalizedText(612142)] = datas[wordlist.IndexOf((string)GetLocalizedText(35952))];
                                if (wordlist.IndexOf((string)GetLocalizedText(612674)) > -1)
                                    tempDr[(string)GetLocalizedText(612686)] = datas[wordlist.IndexOf((string)GetLocalizedText(612674))];
                                if (wordlist.IndexOf((string)GetLocalizedText(35964)) > -1)
                                    tempDr[(string)GetLocalizedText(388184)] = datas[wordlist.IndexOf((string)GetLocalizedText(35964))];
                                if (wordlist.IndexOf((string)GetLocalizedText(35984)) > -1)
                                    tempDr[(string)GetLocalizedText(29338)] = CheckDataDouble(datas[wordlist.IndexOf((string)GetLocalizedText(35984))]);
                                if (wordlist.IndexOf((string)GetLocalizedText(35992)) > -1)
                                {
                                    // The number is stored as a string formatted with a localized
                                    // format text, not as a double.
                                    double value = CheckDataDouble(datas[wordlist.IndexOf((string)GetLocalizedText(35992))]);
                                    tempDr[(string)GetLocalizedText(612700)] = value.ToString((string)GetLocalizedText(612184));
                                }
                                if (wordlist.IndexOf((string)GetLocalizedText(36008)) > -1)
                                    tempDr[(string)GetLocalizedText(612168)] = datas[wordlist.IndexOf((string)GetLocalizedText(36008))];
                                if (wordlist.IndexOf((string)GetLocalizedText(387350)) > -1)
                                    tempDr[(string)GetLocalizedText(612198)] = ReadInt(datas[wordlist.IndexOf((string)GetLocalizedText(387350))]);
                                // The counter starts at 0 and the rate at 0d; the database pass
                                // later increments the counter and overwrites the rate.
                                tempDr[(string)GetLocalizedText(612224)] = 0;
                                tempDr[(string)GetLocalizedText(612244)] = 0d;
                                if (wordlist.IndexOf((string)GetLocalizedText(387358)) > -1)
                                    tempDr[(string)GetLocalizedText(612716)] = ReadInt(datas[wordlist.IndexOf((string)GetLocalizedText(387358))]);
                                if (wordlist.IndexOf((string)GetLocalizedText(612726)) > -1)
                                    tempDr[(string)GetLocalizedText(612742)] = CheckDataDouble(datas[wordlist.IndexOf((string)GetLocalizedText(612726))]);
                                AddDataRow(GetRows(GetKeywords1(dsKeyWordsCompare)), tempDr);
                            }
                            catch { continue; }
                        }
                    }
                    // AcceptChanges marks every added row as unchanged.
                    dsKeyWordsCompare.AcceptChanges();
                    sReader.Close();
                    fStream.Close();
                    #endregion
                }
                catch
                {
                    // A failure outside the per-line catch, such as ReadLine returning null before
                    // a header is found, shows this message. The database pass still runs on
                    // whatever rows were added.
                    MessageBox.Show((string)GetLocalizedText(36018), (string)GetLocalizedText(36048));
                }
            }
            finally
            {
                // The reader and stream are closed here on every path out of the reading block.
                if (sReader != null)
                    sReader.Close();
                if (fStream != null)
                    fStream.Close();
            }

            // An empty or null connection string skips the database pass, so the CSV-only data set
            // is returned.
            string connString = (string)WrapBoolean(true);
            if (!string.IsNullOrEmpty(connString))
            {
                try
                {
                    // ExitHistoryLock runs in the finally block, so the lock is released even when
                    // opening, querying or updating throws.
                    EnterHistoryLock();
                    using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(connString)))
                    {
                        conn.Open();
                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            string sql = (string)GetLocalizedText(612756);
                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                SQLiteParameter pStartTime = new SQLiteParameter((string)GetLocalizedText(43370), DbType.String);
                                SQLiteParameter pEndTime = new SQLiteParameter((string)GetLocalizedText(43394), DbType.String);
                                cmd.Parameters.Add(pStartTime);
                                cmd.Parameters.Add(pEndTime);
                                // Both bounds use the same format text and are bound as string
                                // parameters.
                                pStartTime.Value = def_StartTime.ToString((string)GetLocalizedText(44612));
                                pEndTime.Value = def_EndTime.ToString((string)GetLocalizedText(44612));
                                cmd.CommandText = sql;
                                using (SQLiteDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Records whose extracted domain does not contain the
                                        // localized text are ignored.
                                        string domain = (string)GetDomain(reader[(string)GetLocalizedText(46582)].ToString());
                                        if (!domain.Contains((string)GetLocalizedText(609632)))
                                            continue;

                                        // The decoded keyword must match a row built from the CSV;
                                        // keywords found only in the database add no rows.
                                        string keyword = (string)DecodeJap(reader[(string)GetLocalizedText(16464)].ToString());
                                        DataRow keywordRow = (DataRow)FindKeywords1ByKeyword(GetKeywords1(dsKeyWordsCompare), keyword);
                                        if (keywordRow == null)
                                            continue;

                                        // The rate is counter divided by the integer column read
                                        // from the CSV, times 100. For example, a third hit
                                        // against a value of 12 gives 3 / 12 * 100 = 25, formatted
                                        // and followed by a localized suffix.
                                        keywordRow[(string)GetLocalizedText(612224)] = (int)keywordRow[(string)GetLocalizedText(612224)] + 1;
                                        double rate = ParseDouble(keywordRow[(string)GetLocalizedText(612224)].ToString()) / ParseDouble(keywordRow[(string)GetLocalizedText(612198)].ToString()) * 100d;
                                        keywordRow[(string)GetLocalizedText(612244)] = rate.ToString((string)GetLocalizedText(612184)) + GetLocalizedText(379812);
                                        // Each updated row is accepted at once, so it is not left
                                        // marked as modified.
                                        keywordRow.AcceptChanges();
                                    }
                                }
                            }
                            // The transaction is committed only after the reader has been fully
                            // consumed.
                            tran.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any database exception is only logged, and the data set keeps the counts
                    // applied before the failure.
                    LogDebugMessage(ex.ToString());
                }
                finally
                {
                    ExitHistoryLock();
                    // Runs after the lock is released, whether or not the database pass succeeded.
                    dsKeyWordsCompare.AcceptChanges();
                }
            }

            // Holds the CSV rows, plus counters and rates from the database pass when it ran.
            return dsKeyWordsCompare;
        }
    }
}
