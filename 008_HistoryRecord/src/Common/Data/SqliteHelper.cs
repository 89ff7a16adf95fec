using System.Data;
using System.Data.SQLite;

namespace HistoryRecord.Common.Data
{
    /// <summary>
    /// SQLite 访问帮助类
    /// </summary>
    public class SqliteHelper
    {
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public IDbConnection GetConn(string connStr)
        {
            // The returned connection is already open, and the caller owns it and must close or
            // dispose it.
            IDbConnection connection = null;
            connection = new SQLiteConnection(connStr);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// First column of the first row as an int; defaultVal when there is no row or the value is null or empty.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetFirstRowNullStrZeroVal(string connStr, string sqlText, int defaultVal)
        {
            return await System.Threading.Tasks.Task.Run(() =>
            {
                using (IDbConnection conn = GetConn(connStr))
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sqlText;
                    object val = cmd.ExecuteScalar();
                    return val == null || val is System.DBNull || val.ToString() == string.Empty ? defaultVal : System.Convert.ToInt32(val);
                }
            });
        }

    }
}
