/*
 * Builds the file path of a per-site database and the SQLite connection string used to open it;
 * the path uses the configured data folder, or the user's Personal folder when no folder is
 * configured.
 */
using System;
using System.Web;

namespace HistoryRecord.Common
{
    public static class UtilityHelper
    {
        public static string GetLRDataPath(string webSiteId, string dbFileFullName)
        {
            if (string.IsNullOrEmpty(PublicData.Instance.HistoryInitData.dataPath))
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format("\\LR_Data\\{0}\\{1}", webSiteId, dbFileFullName);
            }
            else
            {
                // Example: dataPath D:\data, site s1 and file h.db give D:\data\s1\h.db; with no
                // dataPath the same call gives the Personal folder followed by \LR_Data\s1\h.db.
                return PublicData.Instance.HistoryInitData.dataPath + string.Format("\\{0}\\{1}", webSiteId, dbFileFullName);
            }
        }

        public static string GetSQLiteConnectionString(string sqlitePath, string pwd)
        {
            string connectionString = "data source=" + sqlitePath + ";password={0};polling=true;";
            connectionString = string.Format(connectionString, pwd);
            return connectionString;
        }
    }
}
