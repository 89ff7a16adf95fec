/*
 * Reads and writes a history store in SQLite through static methods that share one pattern: call
 * EnterHistoryLock, open a new connection from the string returned by WrapBool(true) and passed
 * through DecodeConnectionString, and begin a transaction. Each method then runs a parameterized
 * command and commits. Parameter names and SQL text all come from GetResourceText by numeric id.
 * Any exception is written to the console and becomes false or null instead of propagating.
 * GC.Collect runs in every finally block, whichever way the method exits.
 */
using System;
using System.Data.SQLite;

partial class HistoryReportBuilder
{
    /// <summary>
    /// Writes one record under the given id, flag and time range, and returns true only when
    /// ExecuteNonQuery reports at least one affected row. If dataStr is null or empty, a different
    /// command text runs without the data parameter. A non-string dataStr makes the cast throw, and
    /// the catch turns that into false.
    /// </summary>
    public static bool SaveHistoryRecord(DateTime startTime, DateTime endTime, object iInfoId, object dataStr, object dateFlag)
    {
        string connectionString = (string)WrapBool(true);

        try
        {
            // The lock is entered inside the try, so an exception from it is caught and reported
            // like any other failure.
            EnterHistoryLock();
            using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
            {
                int num = 0;
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        // These four parameters are bound on both branches below, so whichever
                        // command text is chosen can use them.
                        SQLiteParameter iInfoIdParam = new SQLiteParameter((string)GetResourceText(213364), System.Data.DbType.String);
                        iInfoIdParam.Value = iInfoId;
                        cmd.Parameters.Add(iInfoIdParam);
                        SQLiteParameter flagPar = new SQLiteParameter((string)GetResourceText(214446), System.Data.DbType.String);
                        flagPar.Value = dateFlag;
                        cmd.Parameters.Add(flagPar);
                        SQLiteParameter udatePar = new SQLiteParameter((string)GetResourceText(153774), System.Data.DbType.DateTime);
                        udatePar.Value = startTime;
                        cmd.Parameters.Add(udatePar);
                        SQLiteParameter endTimePar = new SQLiteParameter((string)GetResourceText(153820), System.Data.DbType.DateTime);
                        endTimePar.Value = endTime;
                        cmd.Parameters.Add(endTimePar);

                        // A null dataStr also takes the else branch, because IsNullOrEmpty treats
                        // null and "" the same way.
                        bool hasData = !string.IsNullOrEmpty((string)dataStr);
                        if (hasData)
                        {
                            // Only this branch adds the fifth, data-bearing parameter. The
                            // alternative text runs with just the four bound above.
                            cmd.CommandText = (string)GetResourceText(214686);
                            SQLiteParameter strPar = new SQLiteParameter((string)GetResourceText(214940), System.Data.DbType.String);
                            strPar.Value = dataStr;
                            cmd.Parameters.Add(strPar);
                        }
                        else
                            cmd.CommandText = (string)GetResourceText(214470);

                        num = cmd.ExecuteNonQuery();
                    }
                    // Commit runs before num is checked, so a statement that affects zero rows is
                    // still committed and the method returns false.
                    transaction.Commit();
                    if (num > 0)
                        return true;
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            // Failures in opening, executing or committing all end here, so callers see only
            // false, never an exception.
            Console.WriteLine(ex.ToString());
            return false;
        }
        finally
        {
            // The finally also runs when the method returns from inside the using blocks.
            GC.Collect();
        }
    }

    /// <summary>
    /// Inserts one record from three values and reports success the same way as SaveHistoryRecord,
    /// as true when at least one row is affected. Updatetime is bound as DbType.String rather than
    /// DateTime, so whatever object is passed is sent under that type.
    /// </summary>
    public static bool InsertRecord(object iInfoId, object dataStr, object Updatetime)
    {
        string connectionString = (string)WrapBool(true);

        try
        {
            EnterHistoryLock();
            using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
            {
                int num = 0;
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        // The parameters are added before they have values. The values are
                        // assigned just before execution, and they are read when the command runs.
                        SQLiteParameter iInfoIdParam = new SQLiteParameter((string)GetResourceText(163820), System.Data.DbType.String);
                        cmd.Parameters.Add(iInfoIdParam);
                        SQLiteParameter dataStrpar = new SQLiteParameter((string)GetResourceText(214962), System.Data.DbType.String);
                        cmd.Parameters.Add(dataStrpar);
                        SQLiteParameter updetTimepar = new SQLiteParameter((string)GetResourceText(214978), System.Data.DbType.String);
                        cmd.Parameters.Add(updetTimepar);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            iInfoIdParam.Value = iInfoId;
                            dataStrpar.Value = dataStr;
                            updetTimepar.Value = Updatetime;
                            cmd.CommandText = (string)GetResourceText(214992);
                            num = cmd.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                    if (num > 0)
                        return true;
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
            return false;
        }
        finally
        {
            GC.Collect();
        }
    }

    /// <summary>
    /// Looks up a single value for the id and returns it as DateTime ticks in decimal text. A value
    /// one second after DateTime.MinValue, for example, comes back as "10000000". If no row
    /// matches, the result is null.
    /// </summary>
    public static string FindTimestampText(int id)
    {
        string result = null;
        string connectionString = (string)WrapBool(true);

        try
        {
            EnterHistoryLock();
            using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        SQLiteParameter interfaceIdPar = new SQLiteParameter((string)GetResourceText(41326), System.Data.DbType.Int32);
                        cmd.Parameters.Add(interfaceIdPar);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            interfaceIdPar.Value = id;
                            cmd.CommandText = (string)GetResourceText(215142);
                            var dbValue = cmd.ExecuteScalar();
                            // ExecuteScalar returns null when the query yields no row. Returning
                            // here leaves the using blocks, so the transaction is disposed without
                            // Commit.
                            if (dbValue == null)
                                return result;

                            // Convert.ToDateTime accepts a DateTime or parsable text. Values it
                            // cannot convert throw, and the catch below leaves result null.
                            DateTime time = Convert.ToDateTime(dbValue);
                            result = time.Ticks.ToString();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
        finally
        {
            GC.Collect();
        }
        // The result is assigned before Commit, so a failing Commit still returns the ticks that
        // were already computed.
        return result;
    }

    /// <summary>
    /// Returns four strings for the id: three column values taken with ToString, and a time column
    /// rendered as Ticks text. If several rows match, each overwrites listStr, so the last row read
    /// is returned. With no rows, or with a failure before the first row, the result is null.
    /// </summary>
    public static string[] ReadRecordFields(int id)
    {
        string[] listStr = null;
        string connectionString = (string)WrapBool(true);

        try
        {
            EnterHistoryLock();
            using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        SQLiteParameter interfaceIdPar = new SQLiteParameter((string)GetResourceText(41326), System.Data.DbType.Int32);
                        cmd.Parameters.Add(interfaceIdPar);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            interfaceIdPar.Value = id;
                            cmd.CommandText = (string)GetResourceText(215232);
                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    var netId = reader[(string)GetResourceText(40686)].ToString();
                                    var url = reader[(string)GetResourceText(49458)].ToString();
                                    var extra = reader[(string)GetResourceText(49928)].ToString();
                                    // The direct cast needs the provider to return a DateTime. A
                                    // NULL or differently typed value throws, and the catch then
                                    // leaves listStr holding the previous row, or null.
                                    var time = (DateTime)reader[(string)GetResourceText(33852)];
                                    string[] str = new string[4];
                                    str[0] = netId;
                                    str[1] = url;
                                    str[2] = extra;
                                    str[3] = time.Ticks.ToString();
                                    listStr = str;
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
        finally
        {
            GC.Collect();
        }

        return listStr;
    }

    /// <summary>
    /// Works like ReadRecordFields, but first runs a scalar query for the id and continues only
    /// when that returns a non-empty string. Without that string the method returns null and does
    /// not read any rows.
    /// </summary>
    public static string[] FindRecordFields(int id)
    {
        string[] listStr = null;
        string connectionString = (string)WrapBool(true);

        try
        {
            EnterHistoryLock();
            using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        SQLiteParameter interfaceIdPar = new SQLiteParameter((string)GetResourceText(41326), System.Data.DbType.Int32);
                        cmd.Parameters.Add(interfaceIdPar);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            interfaceIdPar.Value = id;
                            cmd.CommandText = (string)GetResourceText(215364);
                            // The as-cast turns a non-string scalar, such as a number, into null,
                            // so that case also returns null.
                            var dbValue = cmd.ExecuteScalar() as string;
                            var isNull = string.IsNullOrEmpty(dbValue);

                            if (isNull)
                                return listStr;

                            // Reusing cmd keeps its parameter collection, so the id bound above
                            // also applies to this second query. The text is the same one
                            // ReadRecordFields runs.
                            cmd.CommandText = (string)GetResourceText(215232);
                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    var netId = reader[(string)GetResourceText(40686)].ToString();
                                    var url = reader[(string)GetResourceText(49458)].ToString();
                                    var extra = reader[(string)GetResourceText(49928)].ToString();
                                    var time = (DateTime)reader[(string)GetResourceText(33852)];
                                    String[] seStr = new String[4];
                                    seStr[0] = netId;
                                    seStr[1] = url;
                                    seStr[2] = extra;
                                    seStr[3] = time.Ticks.ToString();
                                    // As in ReadRecordFields, each row replaces the previous
                                    // array, and the last row wins.
                                    listStr = seStr;
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
        finally
        {
            GC.Collect();
        }
        return listStr;
    }
}
