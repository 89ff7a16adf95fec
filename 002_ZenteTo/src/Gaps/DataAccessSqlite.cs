// The part's SQLite data layer (named by its callers, defined in no file): one database file per LR account,
// LrDataPath\<LrID>\<DBName>, reached through SqliteProvide.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace ZenteTo.Common
{
    public partial class DataAccessSqlite
    {
        public string ConnectionString { get; }

        public DataAccessSqlite()
        {
            string dir = Path.Combine(PublicData.LrDataPath ?? "", PublicData.LrID ?? "");
            Directory.CreateDirectory(dir);
            ConnectionString = "Data Source=" + Path.Combine(dir, string.IsNullOrEmpty(PublicData.DBName) ? "weibo.db" : PublicData.DBName) + ";Pooling=true;";
        }

        public int ExecuteSql(string sql) => SqliteProvide.ExecuteSql(ConnectionString, sql);
        public int ExecuteNonQuery(string sql) => ExecuteSql(sql);
        public int ExecuteNonQueryTable(string sql) => ExecuteSql(sql);
        public int UpdateSql(string sql) => ExecuteSql(sql);
        public int PullData(string sql) => ExecuteSql(sql);
        public bool Exists(string sql) => SqliteProvide.Exists(ConnectionString, sql);
        public DataSet Query(string sql) => SqliteProvide.Query(ConnectionString, sql);
        public DataSet Query(string sql, params SQLiteParameter[] parms) => parms == null ? Query(sql) : SqliteProvide.Query(ConnectionString, sql, parms);
        public DataSet GetDataSet(string sql) => Query(sql);
        public DataSet ExecuteDataset(string sql) => Query(sql);
        public DataSet ExecuteDataSetTable(string sql) => Query(sql);
        public DataTable ExecuteGetDataSql(string sql) => Query(sql).Tables[0];
        public bool ExecuteSqlTran(List<string> sqls) => SqliteProvide.ExecuteSqlTran(ConnectionString, sqls);
        public DataSet GetDBStructure() => Query("SELECT name, sql FROM sqlite_master WHERE type = 'table'");

        /// <summary>Page <paramref name="pageIndex"/> (from 1) of a query.</summary>
        public DataTable GetPager(string sql, int pageIndex, int pageSize)
        {
            var p = new[] { new SQLiteParameter("@size", pageSize), new SQLiteParameter("@skip", Math.Max(pageIndex - 1, 0) * pageSize) };
            return SqliteProvide.Query(ConnectionString, "SELECT * FROM (" + sql + ") LIMIT @size OFFSET @skip", p).Tables[0];
        }
        public DataTable GetPageData(string sql, int pageIndex, int pageSize) => GetPager(sql, pageIndex, pageSize);
        public DataTable GetPager(string sql, string countSql, int pageIndex, int pageSize, out int count)
        {
            count = Convert.ToInt32(SqliteProvide.GetSingle(ConnectionString, "SELECT COUNT(1) FROM (" + countSql + ")"));
            return GetPager(sql, pageIndex, pageSize);
        }
        public DataTable GetPager(string sql, string fields, int pageIndex, int pageSize, out int count, string table, string order)
        {
            count = Convert.ToInt32(SqliteProvide.GetSingle(ConnectionString, "SELECT COUNT(1) FROM " + table + (sql == "" ? "" : " WHERE " + sql)));
            return GetPager("SELECT " + fields + " FROM " + table + (sql == "" ? "" : " WHERE " + sql) + " ORDER BY " + order, pageIndex, pageSize);
        }

        /// <summary>The sync's own tables: the ticks per table and account, and the sync state per station.</summary>
        public void CreateTable() => ExecuteSql("CREATE TABLE IF NOT EXISTS " + PublicData.MaxTicksTableName + " (KeyName TEXT, Value TEXT, TableName TEXT, WeiBoId TEXT, ListIndex TEXT, SetDate TEXT, IsOnline TEXT);" +
            "CREATE TABLE IF NOT EXISTS Sync_Config (Serial INTEGER PRIMARY KEY, StationID TEXT, Station TEXT, UID TEXT, InsertTicks INTEGER, UpdateTicks INTEGER, State INTEGER DEFAULT 0, UpdateData TEXT)");

        /// <summary>The newest insert and update ticks of a base table's rows for one account.</summary>
        public void GetMaxTicks(string table, string uid, out long insertTicks, out long updateTicks)
        {
            var row = SqliteProvide.Query(ConnectionString, "SELECT IFNULL(MAX(InsertTicks), 0), IFNULL(MAX(UpdateTicks), 0) FROM \"" + table + "\" WHERE UID = @u",
                new SQLiteParameter("@u", uid)).Tables[0].Rows[0];
            insertTicks = Convert.ToInt64(row[0]);
            updateTicks = Convert.ToInt64(row[1]);
        }
    }
}
