/*
 * Two static methods work against a SQLite database whose connection string is built by passing
 * WrapBool(true) through DecodeConnectionString. Each opens a fresh connection and transaction
 * between EnterHistoryLock and ExitHistoryLock, and the finally block releases the lock on every
 * exit path. TrySaveRecord binds three values to a resource-named statement and reports whether
 * any row was affected. BuildTicksSummary reads the rows for a key and joins the tick counts of
 * the first row found in each new year-month. Any exception is shown in a MessageBox instead of
 * being rethrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections;
using System.Windows.Forms;

internal partial class HistoryReportBuilder
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool TrySaveRecord(object firstText, int number, object secondText)
    {
        string LA_DBPath = (string)WrapBool(true);
        try
        {
            // The lock is held across the whole connection and transaction, and the finally block
            // releases it even when the method returns from inside the using blocks.
            EnterHistoryLock();
            using (System.Data.SQLite.SQLiteConnection cnn = new System.Data.SQLite.SQLiteConnection((string)DecodeConnectionString(LA_DBPath)))
            {
                int nAffectedRows = 0;
                cnn.Open();
                using (System.Data.SQLite.SQLiteTransaction tr = 
                       (System.Data.SQLite.SQLiteTransaction)cnn.BeginTransaction())
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(cnn))
                    {
                        // Parameter names are read from resource text and must match the
                        // placeholders in the command text set below.
                        System.Data.SQLite.SQLiteParameter firstParameter =
                                new System.Data.SQLite.SQLiteParameter((string)GetResourceText(163820), System.Data.DbType.String);
                        cmd.Parameters.Add(firstParameter);

                        System.Data.SQLite.SQLiteParameter numberParameter =
                                new System.Data.SQLite.SQLiteParameter((string)GetResourceText(215446), System.Data.DbType.Int32);
                        cmd.Parameters.Add(numberParameter);

                        System.Data.SQLite.SQLiteParameter secondParameter =
                                new System.Data.SQLite.SQLiteParameter((string)GetResourceText(215464), System.Data.DbType.String);
                        cmd.Parameters.Add(secondParameter);

                        using (System.Data.SQLite.SQLiteCommand subcmd = new System.Data.SQLite.SQLiteCommand(cnn))
                        {
                            // The arguments are bound as they are given; the DbType set on each
                            // parameter decides how SQLite receives them.
                            firstParameter.Value = firstText;
                            numberParameter.Value = number;
                            secondParameter.Value = secondText;

                            cmd.CommandText = (string)GetResourceText(215490);
                            // ExecuteNonQuery returns the number of rows the statement changed,
                            // and that count decides the result.
                            nAffectedRows = cmd.ExecuteNonQuery();
                        }   // End using subcmd 
                    } // End using cmd

                    // The commit comes before the return, so a caller that gets true sees the
                    // change already persisted.
                    tr.Commit();
                    // A count of 1 gives true and a count of 0 gives false, which means the
                    // statement ran but matched or changed nothing.
                    if (nAffectedRows > 0)
                    {
                        return true;
                    }
                    return false;
                } // End using tr
            }
        }
        catch (Exception ex)
        {
            // Errors become false, so callers cannot tell a failure from a statement that affected
            // no rows.
            MessageBox.Show(ex.ToString());
            return false;
        }
        finally
        {
            ExitHistoryLock();
        }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

    public static string BuildTicksSummary(object key, object referenceTicks)
    {
        string ticksList = "";
        ArrayList lstDate = new ArrayList();
        // The cast to long runs outside the try, so an argument that is not a boxed long throws to
        // the caller and the lock is never taken.
        System.DateTime referenceDate = new DateTime((long)referenceTicks);
        // Seeding the list with the reference year-month keeps rows from that month out of the
        // result.
        lstDate.Add(referenceDate.Year + (string)GetResourceText(59984) + referenceDate.Month);
        string LA_DBPath = (string)WrapBool(true);
        try
        {
            EnterHistoryLock();
            using (System.Data.SQLite.SQLiteConnection cnn = new System.Data.SQLite.SQLiteConnection((string)DecodeConnectionString(LA_DBPath)))
            {
                cnn.Open();
                using (System.Data.SQLite.SQLiteTransaction tr =
                    (System.Data.SQLite.SQLiteTransaction)cnn.BeginTransaction())
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(cnn))
                    {
                        System.Data.SQLite.SQLiteParameter keyParameter =
                               new System.Data.SQLite.SQLiteParameter((string)GetResourceText(41346), System.Data.DbType.String);
                        cmd.Parameters.Add(keyParameter);

                        using (System.Data.SQLite.SQLiteCommand reader_cmd = new System.Data.SQLite.SQLiteCommand(cnn))
                        {
                            keyParameter.Value = key;
                            cmd.CommandText = (string)GetResourceText(215658);

                            using (System.Data.SQLite.SQLiteDataReader reader = 
                                   (System.Data.SQLite.SQLiteDataReader)cmd.ExecuteReader())
                            {
                                System.DateTime dtParts = DateTime.MinValue;
                                while (reader.Read())
                                {
                                    // The column, read by a resource-supplied name, must hold a
                                    // value that casts to DateTime, or the catch below ends the
                                    // read.
                                    dtParts = (DateTime)reader[(string)GetResourceText(33852)];
                                    string monthKey = dtParts.Year + (string)GetResourceText(59984) + dtParts.Month;
                                    // ArrayList.Contains compares strings by value, so only the
                                    // first row read for each year-month adds its ticks, in the
                                    // order the query returns rows.
                                    if (!lstDate.Contains(monthKey))
                                    {
                                        // A separator follows each tick value, so a non-empty
                                        // result ends with one, and the result is empty when no
                                        // new month appears.
                                        ticksList = 
                                                    ticksList + dtParts.Ticks.ToString() + (string)GetResourceText(49412);
                                        lstDate.Add(monthKey);
                                    }
                                }
                            }
                        }
                    } // End using cmd

                    tr.Commit();
                } // End using tr
            }
        }
        catch (Exception ex)
        {
            // After an error the method still returns the ticks it gathered before the exception.
            MessageBox.Show(ex.ToString());
        }
        finally
        {
            ExitHistoryLock();
        }

        string ret = ticksList;

        return ret;
    }
}
