/*
 * Reads chat messages and chat sessions from the site's SQLite chat database; each method builds
 * its connection string as "Data Source=" plus a path made from the site ID and the
 * chat-and-message file name. Each method joins its SQL text, runs it through SQLiteDataHelper and
 * returns the first result table. It returns null when the query throws or yields no tables.
 * Exceptions are logged with the declaring type and method name and then swallowed. Numeric ids
 * pass through ToSqlNumber and text values through ToSqlText before they are joined into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Reflection;

namespace ObviNo.Codes.Dal
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class DaoChat
    {
        /// <summary>
        /// 获取最近的100条记录页列表
        /// </summary>
        public static Tuple<DataTable, string, string> GetMsgInfoBySessionId(string sessionid)
        {
            DataTable dt = null;
            string head = string.Empty;
            string followstage = string.Empty;
            try
            {
                // Two statements run in one command. The first returns the 100 messages with the
                // highest copy_msg_id (limit 0,100 means offset 0, count 100). The second returns
                // the session's two visitidentity columns. They arrive as Tables[0] and Tables[1]
                // of the DataSet.
                string sqlcmd = "SELECT t.* from ChatMessage t where t.SessionId = " + ToSqlNumber(sessionid) + " order by copy_msg_id desc limit 0,100;SELECT visitidentity_head,visitidentity_followstage from ChatSession where sessionid = " + ToSqlNumber(sessionid);
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sqlcmd);
                if (ds != null && ds.Tables.Count >= 1)
                {
                    dt = ds.Tables[0];
                    head = ObviNo.Codes.Common.LrExtend.ToObjectString(ds.Tables[1].Rows[0]["visitidentity_followstage"]);
                    followstage = ObviNo.Codes.Common.LrExtend.ToObjectString(ds.Tables[1].Rows[0]["visitidentity_head"]);
                }
            }
            catch (Exception ex)
            {
                // The current method is resolved at run time, so the log entry reads like
                // "ObviNo.Codes.Dal.DaoChat》》GetMsgInfoBySessionId". ToSqlNumber's FormatException
                // for a non-numeric id also lands here.
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
            // On failure the tuple is still returned, holding null for the table and whichever
            // strings were set before the exception.
            return new Tuple<DataTable, string, string>(dt, head, followstage);
        }

        /// <summary>
        /// 获取用户最新会话信息，此处用replymsgid(客户的手机版本号)
        /// </summary>
        public static DataTable GetSessionInfoByOpenid(string openid)
        {
            DataTable dt = null;
            try
            {
                // Selects every session row for this openid whose replyMsgId equals the largest
                // replyMsgId for that openid. Ties return several rows, and an unknown openid
                // gives an empty table rather than null. The openid is escaped separately for each
                // of its two uses.
                string sqlcmd = "select * from ChatSession where openid='" + ToSqlText(openid) + "' and replyMsgId in (select max(replyMsgId) from ChatSession where openid='" + ToSqlText(openid) + "')";
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sqlcmd);
                if (ds != null && ds.Tables.Count >= 1)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
            return dt;
        }

        /// <summary>
        /// 获取消息记录
        /// </summary>
        public static DataTable GetMsgInfoBySessionid(string sessionid)
        {
            DataTable dt = null;
            try
            {
                // Runs the same message query as the first statement of GetMsgInfoBySessionId,
                // without the session lookup.
                string sqlcmd = "select * from ChatMessage where SessionId=" + ToSqlNumber(sessionid) + " order by copy_msg_id desc limit 0,100";
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sqlcmd);
                if (ds != null && ds.Tables.Count >= 1)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
            return dt;
        }

        /// <summary>
        /// 获取第一条消息记录
        /// </summary>
        public static DataTable GetMsgInfoBySessionids(List<string> sessionids)
        {
            DataTable dt = null;
            try
            {
                // The inner query orders the messages of all listed sessions by CreateTime
                // converted to local time and keeps a single copy_msg_id. The result therefore
                // holds the newest message across the whole list, not one message per session.
                string sqlcmd = "SELECT copy_msg_id,send_status,service_type,service_status,CreateTime,Message,SourceFlag from ChatMessage where copy_msg_id in( SELECT copy_msg_id FROM ChatMessage where SessionId in (" + ObviNo.Codes.Common.LrExtend.ToListString(sessionids) + ") order by datetime(CreateTime,'localtime') desc limit 0,1)";
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sqlcmd);
                if (ds != null && ds.Tables.Count >= 1)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
            return dt;
        }

        /// <summary>
        /// 获取最新的sessionid
        /// </summary>
        public static DataTable GetSessionid(string sessionid)
        {
            DataTable dt = null;
            try
            {
                // Returns a one-column table holding the row whose sessionid equals the input, or
                // an empty table if no such session exists.
                string sqlcmd = "select sessionid from ChatSession where sessionid= " + ToSqlNumber(sessionid) + " order by sessionid desc limit 0,1";
                DataSet ds = ObviNo.Codes.Common.SQLiteDataHelper.Query("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sqlcmd);
                if (ds != null && ds.Tables.Count >= 1)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
            return dt;
        }

        /// <summary>
        /// 增加字段
        /// </summary>
        public static void AddColoums(string sql)
        {
            try
            {
                // Runs the caller's SQL text exactly as given, with no parameters. Failures are
                // logged and not rethrown, so callers cannot tell whether the statement took
                // effect.
                ObviNo.Codes.Common.SQLiteDataHelper.ExecuteSql("Data Source=" + ObviNo.Codes.Common.PublicClass.GetTordeLioDataPath(Common.PublicData.SiteID + "/DataBase", ObviNo.Codes.Common.PublicClass.ChatAndMsgDbFileName), sql, null);
            }
            catch (Exception ex)
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ex, m.DeclaringType.FullName + "》》" + m.Name);
            }
        }

        private static string ToSqlNumber(string value)
        {
            // Parsing to long and back turns the value into plain digits before it reaches SQL.
            // For example, " 042" becomes "42", while "1;x" throws FormatException, which the
            // calling method catches and logs.
            return long.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private static string ToSqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example, a'b becomes a''b. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
