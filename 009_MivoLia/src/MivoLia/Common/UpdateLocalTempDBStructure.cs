/*
 * Checks that the SQLite cache database at the given path has the tables tb_chat, tb_msg and
 * tb_fans, and returns a boolean. It asks SQLiteDataHelper for the structure of those tables. When
 * too few come back, it logs the path and returns false. Any exception is logged and also reported
 * as false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace MivoLia.Common
{
    /// <summary>
    /// 更新临时缓存数据库
    /// </summary>
    public class UpdateLocalTempDBStructure
    {
        /// <summary>
        /// 检查数据库结构，结构不完整时返回false
        /// </summary>
        /// <param name="dbpath"></param>
        /// <returns></returns>
        public static bool UpdateFastAppDB(string dbpath)
        {
            bool result;
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                string[] text = new string[]
                {
                    "tb_chat",
                    "tb_msg",
                    "tb_fans"
                };
                DataSet ds = SQLiteDataHelper.GetDBStructure("data source=" + dbpath, text);
                // The check compares counts only. For example, if only tb_chat and tb_msg come
                // back, 2 < 3 and the result is false.
                if (ds == null || ds.Tables.Count < text.Length)
                {
                    Codes.Common.ErrorLog.AddLog("UpdateFastAppDB_StructureUpgrading(NoDS)：" + dbpath);
                    result = false;
                }
                else if (stringBuilder.Length > 0)
                {
                    result = ((SQLiteDataHelper.ExecuteSql("data source=" + dbpath, stringBuilder.ToString()) > 0));
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddErrorLog(ex, "UpdateFastAppDB异常");
                result = false;
            }

            return result;
        }
    }
}
