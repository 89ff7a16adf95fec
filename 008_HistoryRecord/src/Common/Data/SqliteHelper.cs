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

    }
}
