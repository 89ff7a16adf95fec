using System;
using System.Data;
using System.Data.SQLite;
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

        /// <summary>
        /// 获取公众号某月的同步时间戳（会话|消息），无记录返回空
        /// </summary>
        public static string GetMaxTick(string appid, string date)
        {
            DataRow row = GetRow(appid + date);
            return row == null ? "" : row["MaxSessionTcks"] + "|" + row["MaxMessageTcks"];
        }

        /// <summary>
        /// 获取公众号已同步的最大联系人时间戳
        /// </summary>
        public static long GetMaxTick(string appid)
        {
            try
            {
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query(ConnectionString(), "select max(cast(Ticks as integer)) from MaxTicks where substr(Appid, 1, length(@Appid)) = @Appid", new SQLiteParameter("@Appid", appid));
                return ObviNo.Codes.Common.ConvertTo.ToLong(ds.Tables[0].Rows[0][0], 0);
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
                return 0;
            }
        }

        /// <summary>
        /// 获取某联系人的会话、消息同步时间戳（无记录时不变）
        /// </summary>
        public static void GetMaxChatTick(string appid, string chatted, ref long chatTicks, ref long msgTicks)
        {
            DataRow row = GetRow(appid + chatted);
            if (row != null)
            {
                chatTicks = ObviNo.Codes.Common.ConvertTo.ToLong(row["MaxSessionTcks"], 0);
                msgTicks = ObviNo.Codes.Common.ConvertTo.ToLong(row["MaxMessageTcks"], 0);
            }
        }

        /// <summary>
        /// 保存某联系人的同步时间戳
        /// </summary>
        public static void Add(string appid, string chatted, long chatTicks, long msgTicks, long newTicks)
        {
            try
            {
                ObviNo.Codes.Common.SQLiteDataHelper.ExecuteSql(ConnectionString(), "insert or replace into MaxTicks (Appid, MaxMessageTcks, MaxSessionTcks, Ticks) values (@Appid, @MaxMessageTcks, @MaxSessionTcks, @Ticks)", new[] {
                    new SQLiteParameter("@Appid", appid + chatted), new SQLiteParameter("@MaxMessageTcks", msgTicks.ToString()),
                    new SQLiteParameter("@MaxSessionTcks", chatTicks.ToString()), new SQLiteParameter("@Ticks", newTicks.ToString()) });
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
        }

        private static DataRow GetRow(string key)
        {
            try
            {
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query(ConnectionString(), "select * from MaxTicks where Appid = @Appid", new SQLiteParameter("@Appid", key));
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
                return null;
            }
        }
    }
}
