/*
 * Builds a keyword comparison dataset in two passes. The first pass parses a comma-separated
 * keyword file into the Keywords1 table, keyed by one column, and merges duplicate keys by summing
 * two numeric columns. The second pass reads SQLite records in a date range and, for each record
 * whose decoded keyword already has a row, raises a counter and recomputes a percentage against
 * one of the summed columns. The file pass must come first, because the database pass only updates
 * rows it created. The database pass holds a history lock from entry to exit.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using SolteTro.LR.DS;
using System.Data.SQLite;
using System.IO;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// 读取关键词文件，并统计访问记录中各关键词的出现次数
        /// </summary>
        /// <param name="QsDate_Start">开始时间</param>
        /// <param name="QsDate_End">结束时间</param>
        /// <param name="KWStr">关键词文件地址</param>
        /// <returns>关键词统计数据</returns>
        public static KeyWordsCompareDS LoadKeywordComparison(DateTime QsDate_Start, DateTime QsDate_End, object KWStr)
        {
            // Both bounds are cut to midnight, so the end bound later becomes the "00:00:00"
            // moment at the start of the end day.
            QsDate_Start = QsDate_Start.Date;
            QsDate_End = QsDate_End.Date;
            KeyWordsCompareDS myDS = new KeyWordsCompareDS();
            string sWorkPath = ""; //变量设置

            // A missing file returns an empty dataset, and the database pass is skipped as well.
            if (!File.Exists((string)KWStr))
            {
                return myDS;
            }

            FileStream TheFolder = null;
            StreamReader SReader = null;
            try
            {
                TheFolder = new FileStream((string)KWStr, FileMode.Open);
                SReader = new StreamReader(TheFolder, Encoding.Default);
            }
            catch
            {
                ShowMessage("没找到文件");
            }

            try
            {
                try
                {
                    // Seven leading lines are discarded unread, so the header is expected on the
                    // eighth line.
                    SReader.ReadLine();
                    SReader.ReadLine();
                    SReader.ReadLine();
                    SReader.ReadLine();
                    SReader.ReadLine();
                    SReader.ReadLine();
                    SReader.ReadLine();
                    // The "A,B,C,D," or "A,B,C," prefix is removed before splitting so that header
                    // positions line up with the data fields, which are stripped the same way.
                    string[] sRowContent = (SReader.ReadLine().Replace("A,B,C,D,", "").Replace("A,B,C,", "")).Split(',');
                    ArrayList KWRowIndexs = new ArrayList();
                    foreach (string HeadValue in sRowContent)
                    {
                        if (HeadValue != "") KWRowIndexs.Add(HeadValue.Trim());
                    }
                    // If the eighth line holds no non-empty names, the ninth line is used as the
                    // header instead.
                    if (KWRowIndexs.Count == 0)
                    {
                        sRowContent = (SReader.ReadLine().Replace("A,B,C,D,", "").Replace("A,B,C,", "")).Split(',');
                        foreach (string HeadValue in sRowContent)
                        {
                            if (HeadValue != "") KWRowIndexs.Add(HeadValue.Trim());
                        }
                    }

                    string str = String.Empty;
                    // Peek returns -1 at end of stream, which ends the loop.
                    while (SReader.Peek() > 0)
                    {
                        string[] rsRowContent = (SReader.ReadLine().Replace("A,B,C,D,", "").Replace("A,B,C,", "")).Split(',');
                        // Lines with fewer than seven fields are skipped.
                        if (rsRowContent.Length >= 7)
                        {
                            try
                            {
                                // If the key column is not in the header, IndexOf gives -1 and the
                                // indexer throws. The empty catch below then skips the line, so
                                // every line is dropped in that case.
                                str = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35964))];
                                // Find looks the key up through the table's primary key, which is
                                // how duplicate keys in the file collapse onto one row.
                                DataRow row = myDS.Keywords1.Rows.Find(str);
                                if (row == null)
                                {
                                    row = myDS.Keywords1.NewRow();
                                    // The first of these two source columns that is present fills
                                    // the target column; the second is only a fallback.
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(612128)) > -1)
                                        row[(string)GetLocalizedText(612142)] = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(612128))];
                                    else if (KWRowIndexs.IndexOf(GetLocalizedText(35952)) > -1)
                                        row[(string)GetLocalizedText(612142)] = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35952))];
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(612674)) > -1)
                                        row[(string)GetLocalizedText(612686)] = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(612674))];
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(35964)) > -1)
                                        row[(string)GetLocalizedText(388184)] = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35964))];
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(35984)) > -1)
                                        row[(string)GetLocalizedText(29338)] = CheckDataDouble(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35984))]);
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(35992)) > -1)
                                    {
                                        double rate = CheckDataDouble(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35992))]);
                                        row[(string)GetLocalizedText(612700)] = rate.ToString((string)GetLocalizedText(612184));
                                    }
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(36008)) > -1)
                                        row[(string)GetLocalizedText(612168)] = rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(36008))];
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(387350)) > -1)
                                        row[(string)GetLocalizedText(612198)] = ReadInt(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(387350))]);
                                    // The hit counter and percentage columns start at zero here
                                    // and are filled only by the database pass below.
                                    row[(string)GetLocalizedText(612224)] = 0;
                                    row[(string)GetLocalizedText(612244)] = 0d;
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(387358)) > -1)
                                        row[(string)GetLocalizedText(612716)] = ReadInt(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(387358))]);
                                    if (KWRowIndexs.IndexOf(GetLocalizedText(612726)) > -1)
                                        row[(string)GetLocalizedText(612742)] = CheckDataDouble(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(612726))]);
                                    // Optional columns missing from the header stay unset on the
                                    // new row.
                                    myDS.Keywords1.Rows.Add(row);
                                }
                                else
                                {
                                    // For a repeated key, only these two columns are accumulated.
                                    // For example, values 4 and 6 on two lines give 10. If either
                                    // source column is absent from the header, the -1 index throws
                                    // and the line is skipped.
                                    row[(string)GetLocalizedText(29338)] = Convert.ToDouble(row[(string)GetLocalizedText(29338)]) + Convert.ToDouble(CheckDataDouble(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(35984))]));
                                    row[(string)GetLocalizedText(612198)] = Convert.ToInt32(row[(string)GetLocalizedText(612198)]) + Convert.ToInt32(ReadInt(rsRowContent[KWRowIndexs.IndexOf(GetLocalizedText(387350))]));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Accepting changes leaves every loaded row Unchanged before the database pass
                    // edits them.
                    if (myDS.HasChanges())
                        myDS.AcceptChanges();
                    SReader.Close();
                    TheFolder.Close();
                }
                catch
                {
                    ShowMessageBoxWithTitle(GetLocalizedText(36018), GetLocalizedText(36048));
                }
            }
            finally
            {
                if (SReader != null) SReader.Close();
                if (TheFolder != null) TheFolder.Close();
            }

            // An empty path skips the database pass, and the file-only dataset is returned.
            sWorkPath = (string)WrapBoolean(true);
            if (!string.IsNullOrEmpty(sWorkPath))
            {
                try
                {
                    // The lock is released in the finally block, whether the query succeeds or
                    // throws.
                    EnterHistoryLock();
                    using (SQLiteConnection sqliteUpdateConn = new SQLiteConnection((string)BuildConnectionString(sWorkPath)))
                    {
                        sqliteUpdateConn.Open();
                        using (SQLiteTransaction mvarTransUpdate = sqliteUpdateConn.BeginTransaction())
                        {
                            // CreateTime is compared with the parameter strings, so it must use
                            // the same "yyyy-MM-dd HH:mm:ss" shape for the range to match.
                            string sqlQuery = "select * FROM ASKKWEX WHERE CreateTime >= @begin AND CreateTime <= @end AND 题型=100;";
                            using (SQLiteCommand sqliteUpdateCmd = new SQLiteCommand(sqliteUpdateConn))
                            {
                                SQLiteParameter sqliteUpdateParaBegin = new SQLiteParameter("@begin", DbType.String);
                                SQLiteParameter sqliteUpdateParaEnd = new SQLiteParameter("@end", DbType.String);
                                sqliteUpdateCmd.Parameters.Add(sqliteUpdateParaBegin);
                                sqliteUpdateCmd.Parameters.Add(sqliteUpdateParaEnd);
                                sqliteUpdateParaBegin.Value = QsDate_Start.ToString("yyyy-MM-dd HH:mm:ss");
                                sqliteUpdateParaEnd.Value = QsDate_End.ToString("yyyy-MM-dd HH:mm:ss");
                                sqliteUpdateCmd.CommandText = sqlQuery;
                                using (SQLiteDataReader sqliteUpdateCmdReader = (SQLiteDataReader)sqliteUpdateCmd.ExecuteReader())
                                {
                                    while (sqliteUpdateCmdReader.Read())
                                    {
                                        // Only records whose extracted domain contains this text
                                        // count toward the statistics.
                                        string domain = (string)GetDomain(sqliteUpdateCmdReader[(string)GetLocalizedText(46582)].ToString());
                                        if (domain.Contains((string)GetLocalizedText(609632)))
                                        {
                                            // The decoded value is used as the primary key, so it
                                            // must match the key column text from the file
                                            // exactly.
                                            string cell = (string)DecodeJap(sqliteUpdateCmdReader[(string)GetLocalizedText(16464)].ToString());
                                            DataRow row = myDS.Keywords1.Rows.Find(cell);
                                            if ((object)row != null)
                                            {
                                                // Records whose keyword has no row from the file are
                                                // ignored rather than added.
                                                row[(string)GetLocalizedText(612224)] = (int)row[(string)GetLocalizedText(612224)] + 1;
                                                // The percentage is the hit count over the summed
                                                // column times 100. For example, 3 hits against 12
                                                // gives 25, which is then formatted and given a
                                                // suffix.
                                                double rightper = ParseDouble(row[(string)GetLocalizedText(612224)].ToString()) / ParseDouble(row[(string)GetLocalizedText(612198)].ToString()) * 100;
                                                row[(string)GetLocalizedText(612244)] = rightper.ToString((string)GetLocalizedText(612184)) + GetLocalizedText(379812);
                                                // Each row is accepted at once, so the dataset
                                                // carries no pending changes when it is returned.
                                                row.AcceptChanges();
                                            }
                                        }
                                    }
                                }
                            }
                            // The transaction only wraps a read, so committing it writes nothing
                            // to the database.
                            mvarTransUpdate.Commit();
                        }
                    }
                }
                catch (Exception Err) //写日志
                {
                    // A database failure is logged, not rethrown, and the rows from the file are
                    // still returned, with counters partly updated or still zero.
                    LogDebugMessage(Err.ToString());
                }
                finally
                {
                    ExitHistoryLock();
                    // Any edits made before a failure are also marked accepted.
                    myDS.AcceptChanges();
                }
            }
            return myDS;
        }
    }
}
