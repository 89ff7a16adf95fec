// The CRM's SQLite data layer, written from its callers: a context holding one table model per record type,
// whose Add/Remove/Update are written by SaveChanges, and the base of the background database sync.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CRM.Models;
using Newtonsoft.Json;

namespace CRM.SQLiteDataHelper
{
    public partial class SQLiteDbContext : IDisposable
    {
        internal readonly SQLiteConnection Connection;
        internal readonly List<SQLiteCommand> Pending = new List<SQLiteCommand>();

        public SQLiteDbContext(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            Connection = new SQLiteConnection("Data Source=" + file);
            Connection.Open();
        }

        /// <summary>Writes every pending Add/Remove/Update in one transaction; returns the rows affected.</summary>
        public int SaveChanges()
        {
            int count = 0;
            using (var tran = Connection.BeginTransaction())
            {
                foreach (var cmd in Pending) { cmd.Transaction = tran; count += cmd.ExecuteNonQuery(); cmd.Dispose(); }
                tran.Commit();
            }
            Pending.Clear();
            return count;
        }

        public void Dispose() => Connection.Dispose();
    }

    /// <summary>One table: its columns are T's public read/write properties that JSON carries.</summary>
    public partial class DbSetModel<T> where T : CRMEntityBase, new()
    {
        private static readonly PropertyInfo[] Columns = typeof(T).GetProperties()
            .Where(p => p.CanWrite && !p.IsDefined(typeof(JsonIgnoreAttribute), true)).ToArray();
        public readonly SQLiteDbContext Context;
        /// <summary>The class name, or the name its Description attribute gives.</summary>
        public readonly string TableName = ((System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(typeof(T),
            typeof(System.ComponentModel.DescriptionAttribute)))?.Description ?? typeof(T).Name;

        public DbSetModel(SQLiteDbContext context)
        {
            Context = context;
            var cols = Columns.Select(p => "[" + p.Name + "]" + (p.Name == "ID" ? " TEXT PRIMARY KEY" : ""));
            using (var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS [" + TableName + "] (" + string.Join(",", cols) + ")", context.Connection))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// All rows; for the device code (MSSQLHelper's "DeviceCode"), the rows this device changed and the sync has not
        /// yet sent (TokenTime 0 or less); else the text is SQL: a clause starting with WHERE, or a whole statement.
        /// </summary>
        public List<T> Get(string text = null)
        {
            if (text == null) return Query("SELECT * FROM [" + TableName + "]");
            if (text == MSSQLHelper.GetConfigValue("DeviceCode")) return Query("SELECT * FROM [" + TableName + "] WHERE TokenTime <= 0");
            string t = text.Trim();
            return Query(t.StartsWith("where", StringComparison.OrdinalIgnoreCase) ? "SELECT * FROM [" + TableName + "] " + t : t);
        }

        /// <summary>Runs the SQL and returns the rows it reads.</summary>
        public List<T> SqlQuery(string sql) => Query(sql);

        public T GetByID(string id) => Query("SELECT * FROM [" + TableName + "] WHERE ID = @p", id).FirstOrDefault();

        public int Count(string where = null)
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM [" + TableName + "]" + (where == null ? "" : " WHERE " + where), Context.Connection))
                return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>Runs the SQL and returns the first column of its first row.</summary>
        public TResult QuerySingle<TResult>(string sql)
        {
            using (var cmd = new SQLiteCommand(sql, Context.Connection))
                return (TResult)Convert.ChangeType(cmd.ExecuteScalar(), typeof(TResult));
        }

        public void Add(T item) => Update(item);

        public void Update(T item)
        {
            var cmd = new SQLiteCommand("INSERT OR REPLACE INTO [" + TableName + "] (" + string.Join(",", Columns.Select(p => "[" + p.Name + "]"))
                + ") VALUES (" + string.Join(",", Columns.Select((p, i) => "@c" + i)) + ")", Context.Connection);
            for (int i = 0; i < Columns.Length; i++) cmd.Parameters.AddWithValue("@c" + i, ToDb(Columns[i].GetValue(item)));
            Context.Pending.Add(cmd);
        }

        public void Remove(T item)
        {
            var cmd = new SQLiteCommand("DELETE FROM [" + TableName + "] WHERE ID = @p", Context.Connection);
            cmd.Parameters.AddWithValue("@p", item.ID);
            Context.Pending.Add(cmd);
        }

        private static object ToDb(object v) => v == null ? DBNull.Value : v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : v.GetType().IsEnum ? Convert.ToInt32(v) : v;

        private List<T> Query(string sql, string id = null)
        {
            var list = new List<T>();
            using (var cmd = new SQLiteCommand(sql, Context.Connection))
            {
                if (id != null) cmd.Parameters.AddWithValue("@p", id);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var item = new T();
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            var p = Columns.FirstOrDefault(c => string.Equals(c.Name, r.GetName(i), StringComparison.OrdinalIgnoreCase));
                            if (p == null || r.IsDBNull(i)) continue;
                            var type = p.PropertyType.IsEnum ? typeof(int) : p.PropertyType;
                            var value = Convert.ChangeType(r.GetValue(i), type);
                            p.SetValue(item, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, value) : value);
                        }
                        list.Add(item);
                    }
            }
            return list;
        }
    }

    /// <summary>The version (last token time) of one synced table.</summary>
    public class Sys_TableVersions : CRMEntityBase
    {
        public string TableName { get; set; }
    }

    /// <summary>A context that also holds the table versions; a new database gets a version row per table.</summary>
    public class SQLiteDataBase : SQLiteDbContext
    {
        public readonly DbSetModel<Sys_TableVersions> Sys_TableVersionsModels;

        public SQLiteDataBase(string file) : base(file)
        {
            Sys_TableVersionsModels = new DbSetModel<Sys_TableVersions>(this);
            if (Sys_TableVersionsModels.Count() > 0) return;
            foreach (var name in Enum.GetNames(typeof(DataTableType)))
                Sys_TableVersionsModels.Add(new Sys_TableVersions { ID = name, TableName = name + Global.TableNamePluralValue, TokenTime = 0 });
            SaveChanges();
        }
    }

    /// <summary>One table's part of a sync request or reply.</summary>
    public class SyncDataBaseParam
    {
        public string DataBaseCode { get; set; }
        public DataTableType TableType { get; set; }
        public long TokenTime { get; set; }
        public string Content { get; set; }
    }

    /// <summary>Base of a background database sync: its state flags and the thread that runs one pass.</summary>
    public abstract class ISyncDataBase
    {
        public bool SyncStatus;
        public string CurrentSyncTableName = string.Empty;
        public bool PollingSyncON = true;
        public int DefaultPollingSyncDataBaseTime = 60;
        public int PollingSyncDataBaseTime = 60;
        public bool SyncAllDataBase;
        public bool SyncDownloadDataOff;

        /// <summary>One sync pass, run on the background thread.</summary>
        protected abstract void RunSyncPass();

        public void SyncDataBaseAsyn() => new Thread(RunSyncPass) { IsBackground = true }.Start();

        /// <summary>Local data changed: the waiting pass starts at once.</summary>
        public void DataBaseChange() => SyncAllDataBase = true;
    }
}
