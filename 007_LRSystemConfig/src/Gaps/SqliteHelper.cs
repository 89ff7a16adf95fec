// Helpers for the part's local SQLite log files, absent from the part (written from their callers in Log.cs,
// NewLog.cs, Address.cs).
using System;
using System.Data;
using System.Data.SQLite;
using System.Threading;

namespace LRSystemConfig
{
    public class SqliteHelper
    {
        public static string GetSQLiteConnectionString(string filepath) => "Data Source=" + filepath + ";Version=3;";

        public static object GetCommand(string sql, CommandType type, params SQLiteParameter[] paras)
        {
            var cmd = new SQLiteCommand(sql) { CommandType = type };
            cmd.Parameters.AddRange(paras);
            return cmd;
        }

        public static bool ExecuteTrans(string filepath, SQLiteCommand[] commands)
        {
            using (var conn = new SQLiteConnection(GetSQLiteConnectionString(filepath)))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    foreach (var cmd in commands) { cmd.Connection = conn; cmd.Transaction = tran; cmd.ExecuteNonQuery(); }
                    tran.Commit();
                }
            }
            return true;
        }

        public static object ExecuteScalar(string filepath, string sql, CommandType type, params SQLiteParameter[] paras)
        {
            using (var conn = new SQLiteConnection(GetSQLiteConnectionString(filepath)))
            using (var cmd = (SQLiteCommand)GetCommand(sql, type, paras))
            {
                conn.Open();
                cmd.Connection = conn;
                return cmd.ExecuteScalar();
            }
        }

        public static object GetDataTable(string filepath, string sql, CommandType type, params SQLiteParameter[] paras)
        {
            using (var conn = new SQLiteConnection(GetSQLiteConnectionString(filepath)))
            using (var cmd = (SQLiteCommand)GetCommand(sql, type, paras))
            {
                cmd.Connection = conn;
                var dt = new DataTable();
                new SQLiteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }

    /// <summary>One writer at a time on the log databases.</summary>
    public class LockLogClass
    {
        private static readonly object flag = new object();
        public static void LockFlagEnter() => Monitor.Enter(flag);
        public static void LockFlagExit() { if (Monitor.IsEntered(flag)) Monitor.Exit(flag); }
    }
}
