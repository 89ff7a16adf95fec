/*
 * Reads a comma-separated keyword file into the keyword table of a KeyWordsCompareDS, then counts
 * matching log records from a SQLite database for the given time range. The first line of the file
 * is a header that names the columns, and every later line is looked up by keyword: a known
 * keyword adds its two numeric fields to the existing row, and a new keyword gets a new row. In
 * the second stage each qualifying log record raises its keyword's count and recomputes that row's
 * ratio. The file stage always runs before the database stage, because log records only update
 * rows that the file created.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class KeywordCompareBuilder
    {
        /// <summary>
        /// 读取关键词文件中的数据，并按日志统计询价量及所占比例
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="keywordFile"></param>
        /// <returns></returns>
        public static SolteTro.LR.DS.KeyWordsCompareDS BuildKeywordComparison(DateTime beginTime, DateTime endTime, object keywordFile)
        {
            // Both bounds are normalized here because they are later bound as the begin and end
            // SQL parameters.
            beginTime = NormalizeDateTime(beginTime);
            endTime = NormalizeDateTime(endTime);

            SolteTro.LR.DS.KeyWordsCompareDS dsAccountKeyWords = new SolteTro.LR.DS.KeyWordsCompareDS();
            // A missing file returns an empty dataset, so the database stage is never reached;
            // keywordFile is cast to string, so another type would throw InvalidCastException.
            if (!File.Exists((string)keywordFile))
                return dsAccountKeyWords;

            string logPath = string.Empty;
            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                fs = new FileStream((string)keywordFile, FileMode.Open);
                sr = new StreamReader(fs, Encoding.Default);
            }
            catch
            {
                // An open failure is only reported as a message; the method does not return here.
                ShowMessage(GetLocalizedText(35884));
            }

            string[] keywordArrs;//保存关键词数组
            ArrayList arr;
            string column, keyword;
            string[] parts;
            try
            {
                try
                {
                    // The header line fixes the column order, and later lookups use arr.IndexOf on
                    // these trimmed names to find each field's position in a data line.
                    keywordArrs = sr.ReadLine().Split(',');
                    arr = new ArrayList();
                    for (int index = 0; index < keywordArrs.Length; index++)
                    {
                        column = keywordArrs[index];
                        if (column != "")
                            arr.Add(column.Trim());
                    }

                    keyword = string.Empty;
                    // Peek returns -1 at end of stream, so the loop runs while another character
                    // remains.
                    while (sr.Peek() > 0)
                    {
                        parts = sr.ReadLine().Split(',');
                        // Lines with fewer than seven fields are skipped without any message.
                        if (parts.Length < 7)
                            continue;

                        // This catch silently drops one line whose lookup or conversion fails, for
                        // example a header without the keyword column (IndexOf returns -1, so
                        // indexing throws), and reading goes on with the next line.
                        try
                        {
                            keyword = parts[arr.IndexOf(GetLocalizedText(35964))];
                            // Duplicate keywords are merged: two lines for one keyword with values
                            // 1.5 and 2.5 leave 4.0 in the double column, and their integer fields
                            // are added in the same way.
                            DataRow row = (DataRow)Find360MultipleByKeyword(Get360MultipleKeywords(dsAccountKeyWords), keyword);
                            if (row != null)
                            {
                                row[(string)GetLocalizedText(613640)] = Convert.ToDouble(row[(string)GetLocalizedText(613640)]) + Convert.ToDouble(CheckDataDouble(parts[arr.IndexOf(GetLocalizedText(608202))]));
                                row[(string)GetLocalizedText(613616)] = Convert.ToInt32(row[(string)GetLocalizedText(613616)]) + Convert.ToInt32(ReadInt(parts[arr.IndexOf(GetLocalizedText(608190))]));
                            }
                            else
                            {
                                // A new row copies each field only when its header column exists,
                                // so absent columns keep the table's defaults.
                                row = (DataRow)Create360MultipleKeywordRow(Get360MultipleKeywords(dsAccountKeyWords));
                                if (arr.IndexOf(GetLocalizedText(35964)) > -1)
                                    row[(string)GetLocalizedText(388184)] = parts[arr.IndexOf(GetLocalizedText(35964))];
                                if (arr.IndexOf(GetLocalizedText(614098)) > -1)
                                    row[(string)GetLocalizedText(613592)] = parts[arr.IndexOf(GetLocalizedText(614098))];
                                if (arr.IndexOf(GetLocalizedText(608190)) > -1)
                                    row[(string)GetLocalizedText(613616)] = parts[arr.IndexOf(GetLocalizedText(608190))];
                                if (arr.IndexOf(GetLocalizedText(36008)) > -1)
                                    row[(string)GetLocalizedText(613570)] = parts[arr.IndexOf(GetLocalizedText(36008))];
                                if (arr.IndexOf(GetLocalizedText(608202)) > -1)
                                    row[(string)GetLocalizedText(613640)] = parts[arr.IndexOf(GetLocalizedText(608202))];
                                ((DataTable)Get360MultipleKeywords(dsAccountKeyWords)).Rows.Add(row);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Accepting changes puts every loaded row in the Unchanged state before the
                    // log counts are applied.
                    if (dsAccountKeyWords.HasChanges())
                        dsAccountKeyWords.AcceptChanges();
                    sr.Close();
                    fs.Close();
                }
                catch
                {
                    ShowMessageBoxWithTitle(GetLocalizedText(36018), GetLocalizedText(36048));
                }
            }
            finally
            {
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }

            // The returned value is used as the database path, and a null or empty path ends the
            // method with only the file data.
            logPath = (string)WrapBoolean(true);
            if (string.IsNullOrEmpty(logPath))
                return dsAccountKeyWords;

            try
            {
                // The lock taken here is released in the finally block, so it is freed even when
                // opening or reading the database throws.
                EnterHistoryLock();
                using (SQLiteConnection sqliteConn = new SQLiteConnection((string)BuildConnectionString(logPath)))
                {
                    sqliteConn.Open();
                    using (SQLiteTransaction transaction = sqliteConn.BeginTransaction())
                    {
                        string sql = (string)GetLocalizedText(613684);
                        using (SQLiteCommand sqliteCmd = new SQLiteCommand(sqliteConn))
                        {
                            SQLiteParameter parameterbeginTime = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter parameterEndTime = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            sqliteCmd.Parameters.Add(parameterbeginTime);
                            sqliteCmd.Parameters.Add(parameterEndTime);
                            parameterbeginTime.Value = beginTime;
                            parameterEndTime.Value = endTime;
                            sqliteCmd.CommandText = sql;
                            using (SQLiteDataReader idr = sqliteCmd.ExecuteReader())//获取本地客户端的日志记录
                            {
                                while (idr.Read())
                                {
                                    // Only records whose domain contains one of the two localized
                                    // texts are counted.
                                    string domain = (string)GetDomain(idr[(string)GetLocalizedText(46582)].ToString());
                                    if (!domain.Contains((string)GetLocalizedText(614110)) && !domain.Contains((string)GetLocalizedText(614126)))
                                        continue;

                                    string logKeyword = (string)DecodeJap(idr[(string)GetLocalizedText(16464)].ToString());
                                    // Log keywords that never appeared in the file are ignored,
                                    // because rows are only updated and never added here.
                                    DataRow dr = (DataRow)Find360MultipleByKeyword(Get360MultipleKeywords(dsAccountKeyWords), logKeyword);//查找在缓存中是否已存在该关键词的数据
                                    if (dr == null)
                                        continue;

                                    string countColumn = (string)GetLocalizedText(612224);
                                    // An empty count is treated as 0 before adding one, and the
                                    // result is stored as a string.
                                    dr[countColumn] = ((dr[countColumn].ToString() == "" ? 0 : Convert.ToInt32(dr[countColumn])) + 1).ToString();//询价量增加
                                    // Example: a count of 3 and a total of 12 give 3 / 12 × 100 =
                                    // 25, which is formatted and has the localized suffix
                                    // appended.
                                    double ratio = double.Parse(dr[countColumn].ToString()) / double.Parse(dr[(string)GetLocalizedText(613616)].ToString()) * 100d;
                                    dr[(string)GetLocalizedText(612244)] = ratio.ToString((string)GetLocalizedText(612184)) + GetLocalizedText(379812);
                                    dr.AcceptChanges();
                                }
                            }
                        }

                        // The transaction is committed only after the reader has gone through
                        // every record.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and stops the loop, but counts already applied to rows
                // are kept.
                LogDebugMessage(ex.ToString());
            }
            finally
            {
                ExitHistoryLock();
                // Accepting changes in finally leaves the returned dataset with no pending
                // changes, even after a failure.
                dsAccountKeyWords.AcceptChanges();
            }

            return dsAccountKeyWords;
        }
    }
}
