// The WeChat history store WeiXinHistoryMessageView reads, written from its callers: a SQLite context (the CRM's
// SQLiteDbContext) holding the stored messages, that runs the view's queries with their parameters.
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using CRM.SQLiteDataHelper;
using WeiXin.Models;

namespace WeiXin.Manager
{
    public class WeiXinDBContext : SQLiteDbContext
    {
        public readonly DbSetModel<Message> MessageModel;

        public WeiXinDBContext(string file) : base(file) { MessageModel = new DbSetModel<Message>(this); }

        /// <summary>Runs the query and returns its rows as a table of the given name.</summary>
        public DataTable ExecuteReader(string sql, string tableName, params SQLiteParameter[] parameters)
        {
            using (var cmd = new SQLiteCommand(sql, Connection))
            {
                cmd.Parameters.AddRange(parameters);
                var table = new DataTable(tableName);
                using (var reader = cmd.ExecuteReader()) table.Load(reader);
                return table;
            }
        }
    }

    public static class DataEntitysManage
    {
        /// <summary>The WeChat history cache file (in the user's documents unless set otherwise).</summary>
        public static string WeiXinDataBaseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SolteTro", "WeiXin", "WeiXin.db");

        /// <summary>A new context on the cache; its callers dispose it.</summary>
        public static WeiXinDBContext CacheWeiXinDbContext => new WeiXinDBContext(WeiXinDataBaseFile);

    }
}
