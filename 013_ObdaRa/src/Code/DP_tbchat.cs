/*
 * Stores and reads chat session rows in one SQLite table, inside a per-site database file. The
 * constructor resolves the file path and may create the file. It wraps an SQLiteDBHelper around
 * the file and may create the table, and every other method reads or writes through that helper.
 * The connection string and the helper are only set together, and only when the file exists. Every
 * public method checks them first, so an instance without a usable file returns false, null or an
 * empty list from each call. Exceptions are caught, logged through ErrorLog and reported only
 * through return values.
 */
using ObdaRa.Code.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace ObdaRa.Code
{
    /// <summary>
    /// Holds no row data itself: each instance carries a connection string, a helper, and the SQL
    /// text fragments built once in the constructor and reused by every insert.
    /// </summary>
    public class DP_tbchat
    {
        /// <summary>
        /// Stays null when the database file is missing or construction throws; every public method
        /// tests it before use, so a null here makes the method return its empty result.
        /// </summary>
        public SQLiteDBHelper _DataProvide;

        /// <summary>
        /// Set from the empty string to "Data Source=&lt;path&gt;" in the same step that creates
        /// _DataProvide, so the two are empty or set together.
        /// </summary>
        private String sqlitedb_connection_str;
        /// <summary>
        /// The full CREATE TABLE statement, run only by CreateTable; it defines 26 columns, the
        /// same set and order as addFileds.
        /// </summary>
        private String createTableSqlText;
        /// <summary>
        /// Comma-separated column list for inserts; its order must match addFiledsValue placeholder
        /// for placeholder, or values land in the wrong columns.
        /// </summary>
        private String addFileds;
        /// <summary>
        /// Placeholder list paired with addFileds; every name here must also appear as a parameter
        /// in AddData and AddList.
        /// </summary>
        private String addFiledsValue;

        #region 静态方法

        /// <summary>
        /// 返回类实例
        /// </summary>
        /// <returns></returns>
        public static DP_tbchat Instance()
        {
            // Uses the constructor that creates a missing database file but skips the table check,
            // so callers get an instance that assumes the table already exists.
            try
            {
                return new DP_tbchat(true,false);
            }
            catch 
            {
                // The constructor logs its own exceptions, so this null is reached only by an
                // exception that escapes that handling.
                return null;
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// 0:当数据库文件不存在时，是否处理数据库文件
        /// 1:当数据库表不存在时，是否处理数据表
        /// </summary>
        public DP_tbchat() : this(true, true) { }

        /// <summary>
        /// The first flag creates the database file when it is absent; the second checks for the
        /// table and creates it when missing. The default constructor sets both flags, while
        /// Instance sets only the first.
        /// </summary>
        public DP_tbchat(bool isDealDbFileWhenFileNotExist, bool isDealTableWhenTableNotExist)
        {
            String connectionStr = null;

            // Starts every instance in the unusable state; only a successful file check below
            // moves it out of that state.
            _DataProvide = null;
            this.sqlitedb_connection_str = string.Empty;

            #region 数据库表结构

            // Kept as a field so that CreateTable can run it later without the constructor's
            // flags.
            this.createTableSqlText = "CREATE TABLE tbchat("
              + "id TEXT,"
              + "appid TEXT,"
              + "customerid TEXT,"
              + "datamonth DATETIME,"
              + "starttime DATETIME,"
              + "endtime DATETIME,"
              + "visitcount INTEGER,"
              + "landingpageurl TEXT,"
              + "ticks INTEGER,"
              + "visitlastcalltime DATETIME,"
              + "userlastcalltime DATETIME,"
              + "param1 TEXT,"
              + "param2 TEXT,"
              + "param3 TEXT,"
              + "param4 TEXT,"
              + "param5 TEXT,"
              + "param6 TEXT,"
              + "param7 TEXT,"
              + "param8 TEXT,"
              + "param9 TEXT,"
              + "param10 TEXT,"
              + "param11 TEXT,"
              + "param12 TEXT,"
              + "param13 TEXT,"
              + "param14 TEXT,"
              + "param15 TEXT);";


            #endregion

            // Lists 11 named columns plus param1 to param15, 26 in all, matching the CREATE TABLE
            // text above.
            addFileds = "id,appid,customerid,datamonth,starttime,endtime,visitcount,landingpageurl,ticks,visitlastcalltime,userlastcalltime,param1,param2,param3,param4,param5,param6,param7,param8,param9,param10,param11,param12,param13,param14,param15";
            addFiledsValue = "@id,@appid,@customerid,@datamonth,@starttime,@endtime,@visitcount,@landingpageurl,@ticks,@visitlastcalltime,@userlastcalltime,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8,@param9,@param10,@param11,@param12,@param13,@param14,@param15";

            #region 处理数据库文件

            //处理数据库文件
            try
            {

                // The path is built from the configured database folder, the site id, a fixed
                // folder name and a shared file name, so every instance for the same site points
                // at the same file.
                string fpath = Path.Combine(Config.DBFilePath, AsApplication.Config.SiteID, "客服聊天记录", PublicClass.chatAndMsgDbFileName);

                // Guards against an empty path; returning here leaves _DataProvide null and the
                // connection string empty.
                if (string.IsNullOrEmpty(fpath))
                    return;

                #region 处理数据库文件

                // Creates the file only when asked; otherwise a missing file leaves the instance
                // unusable rather than creating anything on disk.
                if (isDealDbFileWhenFileNotExist)
                {

                    if (!DiskFileManage.FileExists(fpath))
                    {

                        DiskFileManage.CreateDBFile(fpath);
               
                    }

                }

                #endregion

                #region 实例化

                // Checked again, not assumed from the branch above, because file creation may not
                // have produced a file and the flag may have skipped it.
                if (DiskFileManage.FileExists(fpath))
                {

                    connectionStr = string.Format("Data Source={0}", fpath);

                    this.sqlitedb_connection_str = connectionStr;

                    _DataProvide = new SQLiteDBHelper(connectionStr);
                }

                #endregion

                #region 处理数据表

                // The table check needs the helper, so it runs only after a successful connection;
                // CheckExistTable and CreateTable read the fields set just above.
                if (isDealTableWhenTableNotExist && _DataProvide != null)
                {
                    if (!CheckExistTable())
                        CreateTable();
                }

                #endregion

               
            }
            catch (Exception ex)
            {
                // Any failure in path building, file creation or table creation ends up here. The
                // fields keep whatever state they had reached, so a helper may exist even when
                // table creation threw.
                ErrorLog.AddErrorLog(ex, "DP_tbchat.DP_tbchat");
            }

            #endregion
        }

        #endregion

        #region 基本方法

        #region 添加(Model)数据
        /// <summary>
        /// 添加(Model)数据列表 - 跳过id为空的数据
        /// </summary>
        /// <param name="itemList">(Model)数据列表</param>
        /// <returns></returns>
        public bool AddList(List<tbchatModel> itemList)
        {
            // Defaults to false, so every early return and the catch block report failure.
            Boolean isSucceed = false;
            try
            {

                // Empty input or an unusable instance returns false without touching the database.
                if (itemList == null || itemList.Count == 0 || string.IsNullOrEmpty(this.sqlitedb_connection_str)
                    || this._DataProvide == null)
                    return isSucceed;
                
                //构建SQL语句
                String errorinfo = String.Empty;
                // One statement text serves every row; only the parameter arrays differ from row
                // to row.
                String sqlText = String.Format("insert into tbchat({0}) values ({1});", addFileds, addFiledsValue);

                List<SQLiteParameter[]> paralist = new List<SQLiteParameter[]>();

                foreach (tbchatModel item in itemList)
                {
                    // Rows without an id are skipped silently, so the count committed can be lower
                    // than itemList.Count.
                    if (string.IsNullOrEmpty(item.id))
                        continue;

                    // Builds one parameter array per row, named to match addFiledsValue.
                    SQLiteParameter[] parameter = new SQLiteParameter[] 
                { 
                   new SQLiteParameter("@id",item.id),
                   new SQLiteParameter("@appid",item.appid),
                   new SQLiteParameter("@customerid",item.customerid),
                   new SQLiteParameter("@datamonth",item.datamonth),
                   new SQLiteParameter("@starttime",item.starttime),
                   new SQLiteParameter("@endtime",item.endtime),
                   new SQLiteParameter("@visitcount",item.visitcount),
                   new SQLiteParameter("@landingpageurl",item.landingpageurl),
                   new SQLiteParameter("@ticks",item.ticks),
                   new SQLiteParameter("@visitlastcalltime",item.visitlastcalltime),
                   new SQLiteParameter("@userlastcalltime",item.userlastcalltime),
                   new SQLiteParameter("@sourcekfid",item.sourcekfid),
                   new SQLiteParameter("@sourcekfurlid",item.sourcekfurlid),
                   new SQLiteParameter("@param1",item.param1),
                   new SQLiteParameter("@param2",item.param2),
                   new SQLiteParameter("@param3",item.param3),
                   new SQLiteParameter("@param4",item.param4),
                   new SQLiteParameter("@param5",item.param5),
                   new SQLiteParameter("@param6",item.param6),
                   new SQLiteParameter("@param7",item.param7),
                   new SQLiteParameter("@param8",item.param8),
                   new SQLiteParameter("@param9",item.param9),
                   new SQLiteParameter("@param10",item.param10),
                   new SQLiteParameter("@param11",item.param11),
                   new SQLiteParameter("@param12",item.param12),
                   new SQLiteParameter("@param13",item.param13),
                   new SQLiteParameter("@param14",item.param14),
                   new SQLiteParameter("@param15",item.param15)
                };

                    // Collects all rows so that they go to the helper in one call, with a fixed
                    // 300-second timeout instead of a caller-supplied one.
                    paralist.Add(parameter);
                }//foreach

                //提交
                long rowNumber = this._DataProvide.ExecuteSqlWithTransactionWithParamWithTime3(sqlText, paralist, 300, ref errorinfo, true);
                // Only a positive count counts as success; errorinfo is logged on both paths, with
                // a note on the success path that the rows were still added.
                if (rowNumber <= 0)
                {
                    isSucceed = false;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.AddList:{0}", errorinfo));

                }
                else
                {
                    isSucceed = true;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.AddList:{0},但成功添加数据", errorinfo));

                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.AddList");
                isSucceed = false;
                return isSucceed;
            }

            return isSucceed;


        }
        #endregion

        #region 添加(Model)数据
        /// <summary>
        /// 添加(Model)数据 - id为空时不添加
        /// </summary>
        /// <param name="item">(Model)数据</param>
        /// <param name="timeout">执行超时时间(秒)，小于等于0时采用15秒</param>
        /// <returns></returns>
        public bool AddData(tbchatModel item, int timeout = 15)
        {
            // Stays false for a null item, an empty id or an unusable instance, and none of these
            // touches the database.
            Boolean isSucceed = false;
            try
            {
                // An empty id rejects the row, the same rule AddList uses to skip rows.
                if (item == null || string.IsNullOrEmpty(item.id))
                    return isSucceed;
                
                //构建SQL语句
                String errorinfo = string.Empty;
                String sqlText = String.Format("insert into tbchat({0}) values ({1});", addFileds, addFiledsValue);

                // Unlike the other methods, this returns false from outside the check, so an
                // unusable instance still builds the SQL text first.
                if (!string.IsNullOrEmpty(this.sqlitedb_connection_str) && this._DataProvide != null)
                {
                    //构建参数
                    SQLiteParameter[] parameter = new SQLiteParameter[] 
                { 
                   new SQLiteParameter("@id",item.id),
                   new SQLiteParameter("@appid",item.appid),
                   new SQLiteParameter("@customerid",item.customerid),
                   new SQLiteParameter("@datamonth",item.datamonth),
                   new SQLiteParameter("@starttime",item.starttime),
                   new SQLiteParameter("@endtime",item.endtime),
                   new SQLiteParameter("@visitcount",item.visitcount),
                   new SQLiteParameter("@landingpageurl",item.landingpageurl),
                   new SQLiteParameter("@ticks",item.ticks),
                   new SQLiteParameter("@visitlastcalltime",item.visitlastcalltime),
                   new SQLiteParameter("@userlastcalltime",item.userlastcalltime),
                   new SQLiteParameter("@param1",item.param1),
                   new SQLiteParameter("@param2",item.param2),
                   new SQLiteParameter("@param3",item.param3),
                   new SQLiteParameter("@param4",item.param4),
                   new SQLiteParameter("@param5",item.param5),
                   new SQLiteParameter("@param6",item.param6),
                   new SQLiteParameter("@param7",item.param7),
                   new SQLiteParameter("@param8",item.param8),
                   new SQLiteParameter("@param9",item.param9),
                   new SQLiteParameter("@param10",item.param10),
                   new SQLiteParameter("@param11",item.param11),
                   new SQLiteParameter("@param12",item.param12),
                   new SQLiteParameter("@param13",item.param13),
                   new SQLiteParameter("@param14",item.param14),
                   new SQLiteParameter("@param15",item.param15)
                };

                    //超时时间未设置时，采用默认15秒
                    if (timeout <= 0)
                        timeout = 15;

                    //提交
                    int rowNumber = this._DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, parameter, timeout, ref errorinfo, true);
                    // Success needs a positive affected-row count; a timeout of zero or less was
                    // replaced with 15 seconds before this call.
                    if (rowNumber <= 0)
                    {
                        isSucceed = false;

                        if (!string.IsNullOrEmpty(errorinfo))
                            ErrorLog.AddLog(string.Format("DP_tbchat.AddData:{0}", errorinfo));

                    }
                    else
                    {
                        isSucceed = true;

                        if (!string.IsNullOrEmpty(errorinfo))
                            ErrorLog.AddLog(string.Format("DP_tbchat.AddData:{0},但成功添加数据", errorinfo));

                    }
                }//if (this._DataProvide != null)

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.AddData");
                isSucceed = false;
                return isSucceed;
            }

            return isSucceed;


        }
        #endregion

        #region 修改数据
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="objModify">修改字段值</param>
        /// <param name="sWhere">条件</param>
        /// <param name="timeout">执行超时时间(秒)，小于等于0时采用15秒</param>
        /// <returns></returns>
        public bool UpdateData(Dictionary<String, Object> objModify, String sWhere, int timeout = 15)
        {
            // Returns false when there is nothing to set or no helper.
            Boolean isSucceed = false;
            try
            {

                if (String.IsNullOrEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return isSucceed;

                // An empty dictionary would give "update tbchat set" with no assignments, so it is
                // rejected before any SQL is built.
                if (objModify == null || objModify.Count < 1)
                    return isSucceed;

                if (timeout <= 0)
                    timeout = 15;

                //构造SQL语句
                int p = 0;
                // Builds the SET clause from the dictionary keys. For example, {visitcount: 5,
                // endtime: t} with sWhere "id='a'" gives "update tbchat set
                // visitcount=@visitcount, endtime=@endtime where id='a'".
                StringBuilder SQLText = new StringBuilder();
                SQLText.Append("update tbchat set ");
                // Sized to the dictionary count; p indexes it and also decides whether a comma
                // goes before each assignment.
                SQLiteParameter[] parameter = new SQLiteParameter[objModify.Count];

                foreach (KeyValuePair<String, Object> item in objModify)
                {
                    // Each key is used both as the column name and in the parameter name, so a key
                    // must be a valid column name of tbchat.
                    parameter[p] = new SQLiteParameter(String.Format("@{0}", item.Key), item.Value);

                    if (p > 0) SQLText.Append(",");

                    SQLText.Append(" ").Append(item.Key).Append("=").Append("@").Append(item.Key);

                    p++;
                }

                // With no condition the statement updates every row in the table; sWhere is
                // appended as raw SQL text.
                if (!String.IsNullOrEmpty(sWhere))
                {
                    SQLText.Append(" where ").Append(sWhere);
                }

                //执行修改
                String errorinfo = string.Empty;
                int rowNumber = this._DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(SQLText.ToString(), parameter, timeout, ref errorinfo, true);
                // A positive row count means at least one row matched; zero means no row matched
                // the condition, which is also reported as false.
                if (rowNumber <= 0)
                {
                    isSucceed = false;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.UpdateData:{0}", errorinfo));

                }
                else
                {
                    isSucceed = true;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.UpdateData:{0},但成功修改数据", errorinfo));

                }



            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.UpdateData");
                isSucceed = false;
                return isSucceed;
            }

            return isSucceed;

        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据 - 条件为空时不删除
        /// </summary>
        /// <param name="sWhere">条件</param>
        /// <param name="timeout">执行超时时间(秒)，小于等于0时采用15秒</param>
        /// <returns></returns>
        public bool DeleteData(string sWhere, int timeout = 15)
        {
            // Returns false when there is no helper, no condition, or no deleted row.
            Boolean isSucceed = false;
            try
            {

                if (String.IsNullOrEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return isSucceed;

                if (timeout <= 0)
                    timeout = 15;

                // An empty condition returns false before any SQL is built, so this method cannot
                // delete every row at once.
                if (string.IsNullOrEmpty(sWhere))
                    return isSucceed;

                //构建并执行Sql语句
                string errorinfo = string.Empty;
                // The condition is inserted verbatim after WHERE; no parameters are passed to the
                // helper.
                string sqlText = string.Format("delete from tbchat WHERE {0}", sWhere);

                // Zero deleted rows returns false, so deleting rows that do not exist reports
                // failure.
                int rowNumber = this._DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, null, timeout, ref errorinfo, true);
                if (rowNumber <= 0)
                {
                    isSucceed = false;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.DeleteData:{0}", errorinfo));

                }
                else
                {
                    isSucceed = true;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.DeleteData:{0},但成功删除数据", errorinfo));

                }




            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.DeleteData");
                isSucceed = false;
                return isSucceed;
            }

            return isSucceed;
        }
        #endregion

        #region 检查当前表是否存在
        /// <summary>
        /// 检查当前表是否存在
        /// </summary>
        /// <param name="timeout">执行超时时间(秒)，小于等于0时采用15秒</param>
        /// <returns></returns>
        public bool CheckExistTable(int timeout=15)
        {
            // Returns true only when sqlite_master lists a table named tbchat; any error or an
            // unusable instance yields false, which makes the constructor try CreateTable.
            Boolean isSucceed = false;
            try
            {

                if (String.IsNullOrEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return isSucceed;

                if (timeout <= 0)
                    timeout = 15;

               
                //字符连接
                string errorinfo = string.Empty;
                // The table name is fixed text formatted into the query, not a parameter.
                string sqlText =String.Format("select count(*) from sqlite_master where  type = 'table' and name='{0}';", "tbchat");

                // A null scalar result leaves the count at 0, which is read as "table absent".
                object _Value = this._DataProvide.GetExecuteScalarDataWithParamWithTime(sqlText, null, timeout, ref errorinfo);

                int _cnt = 0;

                if(_Value!=null)
                {
                    _cnt = LrExtend.ToInt(_Value);
                }
                 
                // A count above zero means the table exists; errorinfo is still logged, with a
                // note that the table already exists.
                if (_cnt > 0)
                {
                    isSucceed = true;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.CheckExistTable:{0},但表已存在", errorinfo));
                }
                else
                {
                    isSucceed = false;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.CheckExistTable:{0}", errorinfo));
                }


            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.CheckExistTable");
                isSucceed = false;
            }

            return isSucceed;
        }
        #endregion

        #region 创建当前表
        /// <summary>
        /// 创建当前表
        /// </summary>
        /// <param name="timeout">执行超时时间(秒)，小于等于0时采用15秒</param>
        /// <returns></returns>
        public bool CreateTable(int timeout=15)
        {
            // Runs createTableSqlText in a transaction; it does not check first, so callers are
            // expected to call CheckExistTable beforehand, as the constructor does.
            Boolean isSucceed = false;
            try
            {

                if (String.IsNullOrEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return isSucceed;

                if (timeout <= 0)
                    timeout = 15;
 
                //字符连接
                string errorinfo = string.Empty;
                string sqlText = createTableSqlText;

                int rowNumber = this._DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, null, timeout, ref errorinfo, true);
                // Only a negative count means failure here. A CREATE TABLE statement changes no
                // rows, so zero must still count as success.
                if (rowNumber < 0)
                {
                    isSucceed = false;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.CreateTable:{0}", errorinfo));

                } 
                else
                {
                    isSucceed = true;

                    if (!string.IsNullOrEmpty(errorinfo))
                        ErrorLog.AddLog(string.Format("DP_tbchat.CreateTable:{0},但成功处理数据", errorinfo));

                }
 

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.CreateTable");
                isSucceed = false;
                return isSucceed;
            }

            return isSucceed;
        }
        #endregion 

        #region 获取当前数据表结构
        /// <summary>
        /// 获取当前数据表结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBTableStructure()
        {
            DataTable retDt = null;
            try
            {

                if (String.IsNullOrEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return retDt;

                string errorinfo = string.Empty;

                String baseSql = "PRAGMA table_info(tbchat)";

                // Uses a fixed 30-second timeout; errorinfo is logged but does not change what is
                // returned.
                retDt = this._DataProvide.GetDataTableWithParamWithTime(baseSql, null,30,ref errorinfo);
                    
                if(!string.IsNullOrEmpty(errorinfo))
                     ErrorLog.AddLog(string.Format("DP_tbchat.GetDBTableStructure:{0}",errorinfo));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.GetDBTableStructure");
            }

            return retDt;
        }
        #endregion 

        #region 获取最大的ID记录
        /// <summary>
        /// 获取最大的ID记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBTableMaxLastRecord()
        {
            // Fetches the whole row with the largest ticks value. An empty table yields whatever
            // empty result the helper returns, and an unusable instance yields null.
            DataTable retDt = null;
            try
            {

                if (LrExtend.IsEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return retDt;

                string errorinfo = string.Empty;

                // LIMIT 1 keeps only the newest row by ticks, so ties on ticks return one of them.
                String baseSql = "select * from tbchat ORDER BY ticks DESC LIMIT 1";

                retDt = this._DataProvide.GetDataTableWithParamWithTime(baseSql,null,120, ref errorinfo);

                if (!string.IsNullOrEmpty(errorinfo))
                    ErrorLog.AddLog(string.Format("DP_tbchat.GetDBTableMaxLastRecord:{0}", errorinfo));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.GetDBTableMaxLastRecord");
            }

            return retDt;
        }
        #endregion

        #region 获取指定落地页最大记录
        /// <summary>
        /// 获取指定落地页最大记录
        /// </summary>
        /// <param name="appid">应用标记</param> 
        /// <param name="customerid">客户标记</param>
        /// <returns></returns>
        public DataTable GetDBTableMaxLastRecordByLand(string appid, string customerid)
        {
            // Needs both appid and customerid; if either is empty it returns null without
            // querying.
            DataTable retDt = null;
            try
            {

                if (LrExtend.IsEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return retDt;

                if (LrExtend.IsEmpty(appid))
                    return retDt;

                if (LrExtend.IsEmpty(customerid))
                    return retDt; 

                string errorinfo = string.Empty;

                // Returns only the id column of the newest row, by ticks, for this appid and
                // customerid pair; both values are passed as parameters.
                String baseSql = "select id from tbchat where customerid=@customerid and appid=@appid ORDER BY ticks DESC LIMIT 1";

                SQLiteParameter[] parameter = new SQLiteParameter[]
                {
                   new SQLiteParameter("@customerid",customerid),
                   new SQLiteParameter("@appid",appid)
                };

                retDt = this._DataProvide.GetDataTableWithParamWithTime(baseSql,parameter,120, ref errorinfo);

                if (!string.IsNullOrEmpty(errorinfo))
                    ErrorLog.AddLog(string.Format("DP_tbchat.GetDBTableMaxLastRecordByLand:{0}", errorinfo));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.GetDBTableMaxLastRecordByLand");
            }

            return retDt;
        }
        #endregion

        #region 通过客户标识获取与他聊天过的客服ID列表
        /// <summary>
        /// 通过客户标识获取与他聊天过的客服ID列表
        /// </summary>
        /// <param name="cusId">客户标识</param>
        /// <returns></returns>
        public List<string> GetChatIdsByCustomerId(string cusId)
        {
            // Starts as an empty list, so callers get an empty list rather than null on every
            // failure path.
            List<string> retList = new List<string>();
            try
            {

                // Also returns early for an empty customer id, so no query runs without a filter.
                if (LrExtend.IsEmpty(this.sqlitedb_connection_str) 
                    || _DataProvide == null 
                    || LrExtend.IsEmpty(cusId))  return retList;

                // GROUP BY id gives one row per distinct id for this customer, and the rows are
                // then ordered by starttime, newest first.
                String baseSql ="select id from tbchat where customerid=@customerid GROUP BY id ORDER BY starttime DESC";  

                SQLiteParameter[] parameter = new SQLiteParameter[]
                {
                   new SQLiteParameter("@customerid",cusId)
                };

                string errorinfo = string.Empty;
                   
                DataTable retDt = this._DataProvide.GetDataTableWithParamWithTime(baseSql,parameter,120, ref errorinfo);

                if (!string.IsNullOrEmpty(errorinfo))
                    ErrorLog.AddLog(string.Format("DP_tbchat.GetChatIdsByCustomerId:{0}", errorinfo));

                // A null or empty table leaves the empty list in place.
                if(retDt!=null && retDt.Rows.Count>0)
                {
                    // Reads the id column as strings in the order the query returned.
                    retList = retDt.AsEnumerable().Select(o => o.Field<string>("id")).ToList();
                }

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.GetChatIdsByCustomerId");
            }

            return retList;
        }
        #endregion  

        #region 分页获取记录
        /// <summary>
        /// 分页获取记录
        /// </summary>
        /// <param name="pIndex">当前第几页</param>
        /// <param name="pSize">每页显示大小</param>
        /// <param name="where">过滤条件(不含where关键字)</param>
        /// <param name="order">排序条件</param>
        /// <param name="totalCount">总记录数</param> 
        /// <returns></returns>
        public DataTable GetDBPageList(int pIndex, int pSize, string where, string order, out int totalCount)
        {
            // Returns one page of rows and, through totalCount, the number of rows that match the
            // filter across all pages.
            DataTable retDt = null;

            // Set before the try block so that every early return and the catch path leave it at
            // 0.
            totalCount = 0;

            try
            {

                if (LrExtend.IsEmpty(this.sqlitedb_connection_str) || _DataProvide == null)
                    return retDt;


                // Two statements in one batch: the page query and a count over the same filter, so
                // the count ignores limit and offset.
                string totalsql = "select * from tbchat {0} {1} limit {2} offset {3};select count(*) from tbchat {4};";

                // Callers pass the condition without the WHERE keyword; an empty condition stays
                // empty, so both statements run unfiltered.
                if (LrExtend.IsNotEmpty(where)) where = " where " + where;

                // The order text is used as given after a leading space, so it must include ORDER
                // BY itself.
                if (LrExtend.IsNotEmpty(order)) order = " " + order;

                // The offset is (pIndex - 1) * pSize. For example, pIndex 3 and pSize 20 give
                // "limit 20 offset 40", and pIndex 1 gives offset 0.
                totalsql = string.Format(totalsql, where, order, pSize, (pIndex - 1) * pSize, where);

                string errorinfo = string.Empty;

                // The batch yields a DataSet with one table per statement.
                DataSet ds = this._DataProvide.GetDataSetWithParamWithTime(totalsql, null,120, ref errorinfo);

                if (LrExtend.IsNotEmpty(errorinfo))
                    ErrorLog.AddLog("LrChatData.GetDBTableMaxLastRecordByLand:" + errorinfo);

                // The page and the count are used only when exactly two tables came back;
                // otherwise the result stays null and totalCount stays 0.
                if (ds != null && ds.Tables.Count == 2)
                {

                    retDt = ds.Tables[0];

                    // Reads the single count(*) cell from the second table, converted to an int
                    // through LrExtend.ToIntZero.
                    totalCount = LrExtend.ToIntZero(ds.Tables[1].Rows[0][0]);
                }


            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchat.GetDBPageList");
            }

            return retDt;
        }
        #endregion


        #endregion



    }
}
