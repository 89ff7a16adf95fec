using System;
using System.Data;
using System.Reflection;

namespace ObviNo.Codes.Dal
{
    /// <summary>
    /// 同步最大时间戳
    /// </summary>
    public class DaoMaxTicks
    {
        private static string ConnectionString()
        {
            return "Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName);
        }

        /// <summary>
        /// 获取表结构（不取行）
        /// </summary>
        public static DataTable GetColumns()
        {
            try
            {
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query(ConnectionString(), "select * from MaxTicks limit 0");
                return ds.Tables.Count >= 1 ? ds.Tables[0] : null;
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
                return null;
            }
        }

        /// <summary>
        /// 增加字段
        /// </summary>
        public static void AddColoums(string sql)
        {
            try
            {
                ObviNo.Codes.Common.SQLiteDataHelper.ExecuteSql(ConnectionString(), sql, null);
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
        }
    }
}
