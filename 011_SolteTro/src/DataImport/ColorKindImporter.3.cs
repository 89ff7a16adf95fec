/*
 * Both methods write one timestamped record through SQLite, and they differ only in the resource
 * keys they use for parameter names, statements and log text. Each method opens its own connection
 * under a history lock. It binds a time and two values, then runs a first statement. If that
 * statement changes no rows, it runs a second statement with the same parameters. The result
 * string says whether exactly one row changed.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadFirstValue(DateTime time, object values)
        {
            // A null string here means no database is set up, so the method returns null before it
            // takes the lock or opens anything.
            string conn = (string)BoxBool(true);
            if (conn == null) return null;
            try
            {
                // Everything after this point, including failures, ends in the finally block,
                // which releases the lock on every path out of the try.
                LockHistoryEnter();
                using (var sqc = new SQLiteConnection((string)BuildConnectionString(conn)))
                {
                    OpenConnection(sqc);
                    using (var sqcmd = new SQLiteCommand(sqc))
                    {
                        // The parameters are added once and reused by both statements, so the
                        // second statement sees the same time and values as the first.
                        var pd0 = new SQLiteParameter((string)GetResourceString(61804), DbType.DateTime);
                        var pd1 = new SQLiteParameter((string)GetResourceString(62722), DbType.Int32);
                        var pd2 = new SQLiteParameter((string)GetResourceString(62740), DbType.Int64);
                        AddParameter(GetParameters(sqcmd), pd0);
                        AddParameter(GetParameters(sqcmd), pd1);
                        AddParameter(GetParameters(sqcmd), pd2);
                        SetParameterValue(pd0, time);
                        // values must be an object array with at least two elements. A bad cast or
                        // a short array throws inside the try, so it is logged and the failure
                        // string is returned.
                        SetParameterValue(pd1, ((object[])values)[0]);
                        SetParameterValue(pd2, ((object[])values)[1]);
                        SetCommandText(sqcmd, GetResourceString(62758));
                        // The first statement's affected-row count decides the next step. A count
                        // of 0 goes on to the second statement; any other count skips it.
                        int rec = ExecuteNonQuery2(sqcmd);
                        if (rec == 0)
                        {
                            SetCommandText(sqcmd, GetResourceString(62990));
                            rec = ExecuteNonQuery2(sqcmd);
                        }
                        // Success only when exactly one row changed. For example, 0 rows after
                        // both statements, or 2 rows after the first, both fall through to the
                        // failure string.
                        if (rec == 1) { return (string)GetResourceString(9148); }
                    }
                }
            }
            catch (Exception ee) { LogDebug(ConcatTwo(GetResourceString(63176), ee.ToString())); }
            finally { LockHistoryExit(); }
            // Reached after a logged exception or any row count other than 1.
            return (string)GetResourceString(14732);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadLatestValue(DateTime time, object values)
        {
            string conn = (string)BoxBool(true);
            if (conn == null) return null;
            try
            {
                LockHistoryEnter();
                using (var sqc = new SQLiteConnection((string)BuildConnectionString(conn)))
                {
                    OpenConnection(sqc);
                    using (var sqcmd = new SQLiteCommand(sqc))
                    {
                        var pd0 = new SQLiteParameter((string)GetResourceString(61804), DbType.DateTime);
                        var pd1 = new SQLiteParameter((string)GetResourceString(978494), DbType.Int32);
                        var pd2 = new SQLiteParameter((string)GetResourceString(978512), DbType.Int64);
                        AddParameter(GetParameters(sqcmd), pd0);
                        AddParameter(GetParameters(sqcmd), pd1);
                        AddParameter(GetParameters(sqcmd), pd2);
                        SetParameterValue(pd0, time);
                        SetParameterValue(pd1, ((object[])values)[0]);
                        SetParameterValue(pd2, ((object[])values)[1]);
                        SetCommandText(sqcmd, GetResourceString(978530));
                        int rec = ExecuteNonQuery2(sqcmd);
                        // Same two-step fallback as in ReadFirstValue, with its own statement
                        // keys.
                        if (rec == 0)
                        {
                            SetCommandText(sqcmd, GetResourceString(978762));
                            rec = ExecuteNonQuery2(sqcmd);
                        }
                        if (rec == 1) { return (string)GetResourceString(9148); }
                    }
                }
            }
            catch (Exception ee) { LogDebug(ConcatTwo(GetResourceString(978948), ee.ToString())); }
            finally { LockHistoryExit(); }
            // Same failure result as in ReadFirstValue, after an exception or an unexpected row
            // count.
            return (string)GetResourceString(14732);
        }
    }
}
