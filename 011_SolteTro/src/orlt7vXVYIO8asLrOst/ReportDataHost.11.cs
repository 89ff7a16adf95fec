/*
 * Builds score reports for the half-open time window from b1t up to b2t out of the 行政积分记录表 table
 * in the SQLite database. BuildScoreTable first collects the distinct ColName values, then runs a
 * second query that turns each name into its own summed column, giving one result row per ScoreID.
 * LoadScoreDataSet groups records by TransTo into a ScoreDS table, counting records, summing a
 * score column and tallying kinds 5 to 7. It then writes each row's average into ColName and
 * returns the total of those averages through ErrMsg. Both methods normalize the dates, return an
 * empty result when no database path is found, and read inside a transaction that they commit;
 * only LoadScoreDataSet holds the history lock and catches exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolteTro.LR;
using SolteTro.LR.DS;
using System.Data.SQLite;
using System.Data;
using SolteTro.Cent;
namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// Returns a DataSet holding one pivot table only when the window yields at least one
        /// ColName; otherwise the DataSet has no tables. ErrMsg is never assigned here.
        /// </summary>
        public static DataSet BuildScoreTable(DateTime b1t, DateTime b2t, ref string ErrMsg, object ExtCnd)
        {
            DataSet ds = new DataSet();
            List<string> CNsSc = new List<string>();
            // Both bounds pass through NormalizeDateTime so the ScoreTm comparisons use normalized
            // values.
            b1t = NormalizeDateTime(b1t);
            b2t = NormalizeDateTime(b2t);
            string str = DBLRSp_SQLite.GetDBPath(true);
            // A null or empty path skips all database work and the caller gets an empty DataSet.
            if (!string.IsNullOrEmpty(str))
            {
                using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(str)))
                {
                    conn.Open();
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // The text of ExtCnd is appended verbatim after "and"; null, or a
                            // value whose text is empty, adds no condition.
                            string ecnd = (ExtCnd == null || string.IsNullOrEmpty(ExtCnd.ToString())) ? "" : "and " + ExtCnd;
                            string sql = " select distinct ColName from 行政积分记录表 where ScoreTm>=@B1T and ScoreTm< @B2T " + ecnd;
                            cmd.CommandText = sql;
                            using (SQLiteDataReader sdr = cmd.ExecuteReader())
                            {
                                while (sdr.Read())
                                {
                                    string cn = sdr["ColName"].ToString();
                                    CNsSc.Add(cn);
                                }
                            }
                        }
                        // With no names there are no columns to pivot, so no table is added.
                        if (CNsSc.Count > 0)
                        {
                            DataTable dt = new DataTable();
                            foreach (string cn in CNsSc)
                            {
                                // Columns are typed object because each value is copied straight
                                // from the reader as SQLite returns it.
                                dt.Columns.Add(cn, typeof(object));
                            }
                            string selsql = "select ScoreID";
                            foreach (string cn in CNsSc)
                            {
                                // Each name becomes a conditional sum, with quotes doubled inside
                                // the literal and closing brackets doubled inside the alias; for
                                // example, a name O'Neil is written as 'O''Neil'. The text from
                                // GetLocalizedText(40778) follows each alias.
                                selsql = selsql + @",sum(case when ColName='" + cn.Replace("'", "''") + "' then Math.Abs(Score) else '' end) as " + "[" + cn.Replace("]", "]]") + "]" + GetLocalizedText(40778);
                            }
                            selsql = selsql.TrimEnd(',');
                            selsql = selsql + " from 行政积分记录表 where ScoreTm>=@B1T and ScoreTm< @B2T ";
                            // Grouping by ScoreID yields one result row per ScoreID, but only the
                            // named columns are copied into dt.
                            selsql = selsql + " group by ScoreID";
                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                SQLiteParameter prmB1t = new SQLiteParameter("@B1T", DbType.DateTime);
                                SQLiteParameter prmB2t = new SQLiteParameter("@B2T", DbType.DateTime);
                                cmd.Parameters.Add(prmB1t);
                                cmd.Parameters.Add(prmB2t);
                                prmB1t.Value = b1t;
                                prmB2t.Value = b2t;
                                cmd.CommandText = selsql;
                                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                                {
                                    while (sdr.Read())
                                    {
                                        DataRow nr = dt.NewRow();
                                        foreach (string cn in CNsSc)
                                        {
                                            // Reader columns are looked up by the same names, so
                                            // each alias must match cn exactly.
                                            nr[cn] = sdr[cn];
                                        }
                                        dt.Rows.Add(nr);
                                    }
                                }
                            }

                            ds.Tables.Add(dt);
                        }

                        tran.Commit();
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// Aggregates records per TransTo into a new ScoreDS and returns it, even when an exception
        /// was logged part way through. ErrMsg receives the formatted total of the averages, not an
        /// error text.
        /// </summary>
        public static ScoreDS LoadScoreDataSet(DateTime b1t, DateTime b2t, ref string ErrMsg, object ExtCnd)
        {
            b1t = NormalizeDateTime(b1t);
            b2t = NormalizeDateTime(b2t);
            ScoreDS nds = new ScoreDS();
            string DBPath = DBLRSp_SQLite.GetDBPath(true);
            if (!string.IsNullOrEmpty(DBPath))
            {
                try
                {
                    try
                    {
                        // The lock is taken inside the inner try, and the outer finally releases
                        // it on every path through this branch, including when the catch handles
                        // an exception.
                        EnterHistoryLock();
                        using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(DBPath)))
                        {
                            conn.Open();
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {

                                    SQLiteParameter prmB1t = new SQLiteParameter("@B1T", DbType.DateTime);
                                    SQLiteParameter prmB2t = new SQLiteParameter("@B2T", DbType.DateTime);
                                    cmd.Parameters.Add(prmB1t);
                                    cmd.Parameters.Add(prmB2t);
                                    prmB1t.Value = b1t;
                                    prmB2t.Value = b2t;

                                    string sql = " select  t.TransTo, t.ColName, t.Score from ";
                                    sql += "[行政积分记录表] as t   where t.ScoreTm>=@B1T and  t.ScoreTm< @B2T  ";
                                    sql += ((ExtCnd == null || string.IsNullOrEmpty(ExtCnd.ToString())) ? "" : "and " + ExtCnd);
                                    cmd.CommandText = sql;
                                    using (SQLiteDataReader rd = cmd.ExecuteReader())
                                    {
                                        while (rd.Read())
                                        {
                                            int sc = Convert.ToInt32(rd["Score"]);
                                            string ln = rd["TransTo"].ToString();
                                            // A null result means this is the first record seen
                                            // for that TransTo.
                                            DataRow nr = (DataRow)FindScoreByOname(GetScoreTable(nds), ln);
                                            if (nr == null)
                                            {
                                                // A first record starts the row with all three
                                                // tallies at 0, COUNTSC at 1 and ScoreIt at this
                                                // record's value, so its own kind is not tallied.
                                                DataRow dr = ((DataTable)GetScoreTable(nds)).NewRow();
                                                dr["TransTo"] = ln;
                                                dr[(string)GetLocalizedText(1746)] = 0;
                                                dr[(string)GetLocalizedText(34744)] = 0;
                                                dr[(string)GetLocalizedText(34756)] = 0;
                                                dr["COUNTSC"] = 1;
                                                dr["ScoreIt"] = Convert.ToInt32(rd[(string)GetLocalizedText(67692)]);
                                                dr["ColName"] = GetLocalizedText(6962);
                                                ((DataTable)GetScoreTable(nds)).Rows.Add(dr);
                                            }
                                            else
                                            {
                                                // Only scores 5 to 7 are classified; GetChatKind
                                                // combines the score with two flag columns, and a
                                                // kind other than 5, 6 or 7 leaves all three tallies
                                                // unchanged.
                                                if (sc >= 5 && sc <= 7)
                                                {
                                                    int NotInVotingGroup = Convert.ToInt32(rd[(string)GetLocalizedText(46792)]);
                                                    int chatFlag = Convert.ToInt32(rd[(string)GetLocalizedText(46816)]);
                                                    int kind = GetChatKind(sc, NotInVotingGroup, chatFlag);
                                                    if (kind == 5)
                                                    {
                                                        nr[(string)GetLocalizedText(1746)] = Convert.ToInt32(nr[(string)GetLocalizedText(1746)]) + 1;
                                                    }
                                                    else if (kind == 6)
                                                    {
                                                        nr[(string)GetLocalizedText(34744)] = Convert.ToInt32(nr[(string)GetLocalizedText(34744)]) + 1;
                                                    }
                                                    else if (kind == 7)
                                                    {
                                                        nr[(string)GetLocalizedText(34756)] = Convert.ToInt32(nr[(string)GetLocalizedText(34756)]) + 1;
                                                    }
                                                }
                                                // Every later record raises the count and adds to
                                                // ScoreIt, so COUNTSC ends equal to the number of
                                                // records for that TransTo.
                                                nr["COUNTSC"] = Convert.ToInt32(nr["COUNTSC"]) + 1;
                                                nr["ScoreIt"] = Convert.ToInt32(nr["ScoreIt"]) + Convert.ToInt32(rd[(string)GetLocalizedText(67692)]);
                                                nr["ColName"] = GetLocalizedText(6962);
                                            }
                                        }
                                        // Accepting here marks the loaded rows as unchanged, so
                                        // the later HasChanges check sees only the edits made by
                                        // the averaging pass.
                                        nds.AcceptChanges();
                                    }
                                }

                                tran.Commit();
                            }
                        }

                        // tRt sums the per-row averages, not the raw scores.
                        double tRt = 0;
                        foreach (DataRow dr in ((DataTable)GetScoreTable(nds)).Rows)
                        {
                            int yvd = Convert.ToInt32(dr["ScoreIt"]);
                            int pvd = Convert.ToInt32(dr["COUNTSC"]);
                            if (pvd != 0)
                            {
                                // Example: ScoreIt 12 with COUNTSC 4 gives rt 3.0, which is
                                // written into ColName using the format from
                                // GetLocalizedText(612184) and added to tRt.
                                double rt = Convert.ToDouble(yvd) / Convert.ToDouble(pvd);
                                dr["ColName"] = rt.ToString((string)GetLocalizedText(612184));
                                tRt = tRt + rt;
                            }
                            else
                            {
                                // A zero count writes the placeholder text instead of dividing.
                                dr["ColName"] = GetLocalizedText(6962);
                            }
                        }
                        if (nds.HasChanges())
                        {
                            nds.AcceptChanges();
                        }
                        // The total uses the same format as the per-row averages; when an
                        // exception occurs before this line, ErrMsg keeps the caller's value.
                        ErrMsg = tRt.ToString((string)GetLocalizedText(612184));
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so the caller receives
                        // whatever rows nds holds at that point.
                        LogDebugMessage(ex.ToString());
                    }
                }
                finally
                {
                    ExitHistoryLock();
                }
            }
            // When no database path is found, the returned ScoreDS is the freshly created one with
            // no rows added.
            return nds;
        }
    }
}
