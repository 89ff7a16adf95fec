/*
 * Makes sure a SQLite database file has a view named Tb_SyncPushLiuziTicks that joins chat rows
 * with fan rows. UpdateFastAppDB opens the file with a connection string that carries no password
 * and looks the view up in sqlite_master. It creates the view only when it is absent, reports
 * success as a bool and writes progress to ErrorLog.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;

namespace VellaRex.Codes.Common
{
    public class UpdateLocalTempDBStructure
    {
        /// <summary>
        /// 检查并创建数据库视图
        /// </summary>
        /// <param name="dbpath"></param> 
        /// <returns></returns>
        public static bool UpdateFastAppDB(string dbpath)
        {
            // Stays false unless the view is found or created; any exception leaves it false after
            // logging.
            bool res = false;
            ErrorLog.AddLog("小红书模块：开始创建本地模板数据库文件！");
            try
            {
                // Unlike the string GetDBPath builds, this connection string has no password part.
                string sqlConStr = "data source=" + dbpath;
                using (var sqlCon = new SQLiteConnection(sqlConStr))
                {
                    sqlCon.Open();
                    ErrorLog.AddLog("小红书模块：开始创建本地模板数据库文件，数据库打开正常！");
                    string viewName = "Tb_SyncPushLiuziTicks";
                    // The view gives tb_chat's generic mark1 to mark10 columns meaningful names
                    // and takes tb_fans.mark2 as fanstype. The LEFT JOIN on cid = open_id keeps
                    // chats with no matching fan, whose fan columns come back null. Unqualified
                    // columns such as sid or open_id must each exist in only one of the two
                    // tables, or SQLite rejects the statement as ambiguous.
                    string sql = $@"CREATE VIEW {viewName} AS SELECT sid,
	bisid,
	cid,
	dyid,
	ots,
	starttime,
	endtime,
	tick,
	customername,
	trails,
	cmsgcount,
	vmsgcount,
	rmsgcount,
	smsgcount,
	ismobile,
	C.mark1 AS state,
	C.mark2 AS operators,
	C.mark3 AS msgid,
	C.mark4 AS conversationid,
	C.mark5 AS scene,
	C.mark6 AS adinfo,
	C.mark7 AS Leavemobile,
	C.mark8 AS cmark8,
	C.mark9 AS cmark9,
	C.mark10 AS cmark10,
	open_id,
	nickname,
	s_wechat,
	s_mobile,
	s_remark,
	s_remarkname,
	s_customer,
	F.mark2 AS fanstype FROM
	tb_chat AS C
LEFT JOIN tb_fans AS F ON C.cid = F.open_id;";

                    // Filtering on type='view' means a table with the same name does not count as
                    // found, and the CREATE would then fail and land in the catch.
                    string checkViewSql = @"SELECT name " +
                                             "FROM sqlite_master " +
                                             "WHERE type='view' AND name=@viewName;";
                    //检测视图是否存在
                    using (var checkCommand = new SQLiteCommand(checkViewSql, sqlCon))
                    {
                        checkCommand.Parameters.AddWithValue("@viewName", viewName);
                        using (SQLiteDataReader checkReader = (SQLiteDataReader)checkCommand.ExecuteReader())
                        {
                            // A match means the view exists, so it is never created twice. The
                            // definition of an existing view is not compared, so edits to the SQL
                            // above reach only files that lack the view.
                            if (!checkReader.HasRows)
                            {
                                ErrorLog.AddLog("小红书模块：开始创建视图表");
                                //创建视图sql
                                using (var command = new SQLiteCommand(sql, sqlCon))
                                {
                                    command.ExecuteNonQuery();
                                    Console.WriteLine("View created successfully.");
                                    res = true;
                                }
                            }
                            else
                            {
                                ErrorLog.AddLog("小红书模块：视图表存在");
                                res = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller sees only false.
                ErrorLog.AddErrorLog(ex, "抖音模块：开始创建本地模板数据库文件异常");
            }
            return res;
        }
    }
}
