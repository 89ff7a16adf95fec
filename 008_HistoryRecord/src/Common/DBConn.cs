using HistoryRecord.Model.Jsons;
using System;
using System.Windows.Forms;

namespace HistoryRecord.Common
{
    public static class DBConn
    {
        
        /// <summary>
        /// 获取浏览器数据库的地址
        /// </summary>
        /// <param name="webSiteId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetLRDataPath(string webSiteId, string fileName)
        {
            string dataPath = PublicData.Instance.HistoryInitData.dataPath;
            if (string.IsNullOrEmpty(dataPath)) {
                // Without a configured path, files sit under the user's Documents folder, e.g.
                // "...\Documents\HY_Browser\42\Data\x.db".
                dataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                    string.Format(@"\HY_Browser\{0}\Data\{1}", webSiteId, fileName);
            }
            else {
                // No separator is inserted, so a configured dataPath must already end with a
                // backslash, e.g. "D:\B\" gives "D:\B\42\Data\x.db".
                dataPath += string.Format(@"{0}\Data\{1}", webSiteId, fileName);
            }


            return dataPath;
        }
        /// <summary>
        /// 获取sqlite连接字符串
        /// </summary>
        /// <param name="sqlitePath"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static string GetSQLiteConnectionString(string sqlitePath, string pwd)
        {
            // The path is concatenated rather than formatted, so braces in it cannot break
            // string.Format; a semicolon in the path or password would split the connection
            // string.
            // An empty password opens the file unencrypted; the Password key is left out then,
            // since SQLite builds without encryption (Mono/Linux) fail on any key.
            if (string.IsNullOrEmpty(pwd)) return "data source=" + sqlitePath;
            string conn = "data source=" + sqlitePath + ";Password={0}";
            return string.Format(conn, pwd);
        }

    }
}
