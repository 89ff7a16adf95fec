// The table and context members the task screens call and the data layer lacked: the record count of a condition
// (IDbSet), a page of a query, a record found by its key, and a query read into a table.
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using CRM.Models;

namespace CRM.SQLiteDataHelper
{
    /// <summary>A table as the screens count it.</summary>
    public interface IDbSet<T>
    {
        /// <summary>The number of rows the condition (with or without WHERE) selects.</summary>
        int GetCount(string where);
    }

    public partial class DbSetModel<T> : IDbSet<T>
    {
        public int GetCount(string where)
        {
            string t = (where ?? string.Empty).Trim();
            if (t.StartsWith("where", StringComparison.OrdinalIgnoreCase)) t = t.Substring(5);
            return Count(t.Length == 0 ? null : t);
        }

        /// <summary>Page pageIndex (from 0) of pageSize rows of a query, a clause (WHERE, ORDER BY) or a bare condition.</summary>
        public System.Collections.Generic.List<T> Get(string text, int pageIndex, int pageSize)
        {
            string t = (text ?? string.Empty).Trim();
            string sql = t.StartsWith("select", StringComparison.OrdinalIgnoreCase) ? t : "SELECT * FROM [" + TableName + "] "
                + (t.Length == 0 || t.StartsWith("where", StringComparison.OrdinalIgnoreCase) || t.StartsWith("order", StringComparison.OrdinalIgnoreCase) ? t : "WHERE " + t);
            return SqlQuery(sql + " LIMIT " + pageSize + " OFFSET " + Math.Max(0, pageIndex) * pageSize);
        }

        /// <summary>The stored record with the item's key, or null.</summary>
        public T Find(T item) => GetByID(item.ID);
    }

    public partial class SQLiteDbContext
    {
        /// <summary>Runs the query (values bound to @p0, @p1…) and returns its rows as a table of the given name.</summary>
        public DataTable ExecuteReader(string sql, string tableName, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, Connection))
            {
                for (int i = 0; values != null && i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                var table = new DataTable(tableName);
                using (var reader = cmd.ExecuteReader()) table.Load(reader);
                return table;
            }
        }

        public int SaveChange() => SaveChanges();
    }
}
