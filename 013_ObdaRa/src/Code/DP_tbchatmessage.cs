/*
 * Provides SQLite access to the tbchatmessage table. The constructor finds the chat and message
 * database file under the site's data folder, can create that file and the table, and prepares the
 * connection helper that every other method uses. Inserts use fixed column and parameter lists set
 * up in the constructor, while updates, deletes and reads build SQL text from caller-supplied
 * column names or where clauses. Each method first checks that the connection string and helper
 * are set and otherwise returns false, null or zero; each also catches and logs its own exceptions
 * and returns that same value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Text;
using ObdaRa.Code.Common;

namespace ObdaRa.Code
{
    /// <summary>
    /// 数据访问类:tbchatmessage
    /// 时间:2022/10/12 23:09:24
    /// 说明：本代码由工具自动生成，有任何问题请修正数据库和工具后重新生成，切记不可直接在此文件增加代码。
    /// 特别注意：本类中有用到数据库游标循环模式或分页，故而类名同时不可以DR，DS，DA，PE等前缀和后缀。
    /// </summary>
    public class DP_tbchatmessage
    {
        #region 构造方法

        /// <summary>
        /// Set only by the constructor, and only when the database file exists after the creation
        /// step. While it stays null, every method returns its failure value without touching the
        /// database.
        /// </summary>
        public SQLiteDBHelper _DataProvide = null;
        /// <summary>
        /// Stays empty unless the database file was found or created. Every method checks it
        /// together with _DataProvide before running SQL.
        /// </summary>
        private string sqlitedb_connection_str = string.Empty;
        /// <summary>
        /// Holds the CREATE TABLE statement that CreateTable runs. Its 24 columns must match the
        /// names in addFileds.
        /// </summary>
        private string createTableSqlText = string.Empty;
        private string addFileds;     //添加字段
        private string addFiledsValue; //添加字段对应的值

        /// <summary>
        /// 返回初始化后的实例
        /// </summary>
        /// <returns></returns>
        public static DP_tbchatmessage Instance()
        {
            try
            {
                // Creates the database file if it is missing, but skips the table-existence check
                // because the second flag is false. Returns null instead of an exception if
                // construction throws.
                return new DP_tbchatmessage(true, false);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="isDealDbFileWhenFileNotExist">数据库文件不存在时是否创建</param>
        /// <param name="isDealTableWhenTableNotExist">数据表不存在时是否创建</param>
        public DP_tbchatmessage() : this(true, true) { }

        /// <summary>
        /// The first flag controls creating a missing database file. The second controls checking
        /// for the table and creating it when absent. The default constructor turns both on.
        /// </summary>
        public DP_tbchatmessage(bool isDealDbFileWhenFileNotExist, bool isDealTableWhenTableNotExist)
        {
            try
            {
                // The 15 passed below to CreateTable and CheckExistTable is their timeout
                // argument, not a count.
                createTableSqlText = "CREATE TABLE tbchatmessage ( id TEXT, chatid TEXT, datamonth datetime, msgtype INTEGER, sendtime datetime, content TEXT, name TEXT, msgsource INTEGER, ticks INTEGER, param1 TEXT, param2 TEXT, param3 TEXT, param4 TEXT, param5 TEXT, param6 TEXT, param7 TEXT, param8 TEXT, param9 TEXT, param10 TEXT, param11 TEXT, param12 TEXT, param13 TEXT, param14 TEXT, param15 TEXT );";
                addFileds = "id,chatid,datamonth,msgtype,sendtime,content,name,msgsource,ticks,param1,param2,param3,param4,param5,param6,param7,param8,param9,param10,param11,param12,param13,param14,param15";
                addFiledsValue = "@id,@chatid,@datamonth,@msgtype,@sendtime,@content,@name,@msgsource,@ticks,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8,@param9,@param10,@param11,@param12,@param13,@param14,@param15";

                // Builds the full path of the database file from the configured database root, the
                // site ID, a fixed "data" folder and the shared chat and message file name.
                string databaseDirPath = System.IO.Path.Combine(Config.DBFilePath, AsApplication.Config.SiteID, "data", PublicClass.chatAndMsgDbFileName);
                if (!string.IsNullOrEmpty(databaseDirPath))
                {
                    // The file is created only when the caller allows it and the file does not
                    // exist yet. An existing file is left untouched.
                    if (isDealDbFileWhenFileNotExist && !DiskFileManage.FileExists(databaseDirPath))
                    {
                        DiskFileManage.CreateDBFile(databaseDirPath);
                        CreateTable(15);
                    }
                    // Checks the file again rather than trusting the creation step. If the file
                    // still does not exist, the connection string stays empty and the helper stays
                    // null.
                    if (DiskFileManage.FileExists(databaseDirPath))
                    {
                        sqlitedb_connection_str = string.Format("Data Source={0}", databaseDirPath);
                        _DataProvide = new SQLiteDBHelper(sqlitedb_connection_str);
                    }
                    // Needs the helper, so the table check runs only when the file exists and the
                    // caller asked for it.
                    if (isDealTableWhenTableNotExist && null != _DataProvide)
                    {
                        if (!CheckExistTable(15))
                        {
                            CreateTable(15);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage Construct");
            }
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// 新增数据列表,仅支持不带自动增长ID的表
        /// </summary>
        /// <param name="itemList">需要增加的数据列表</param>
        /// <returns></returns>
        public bool AddList(List<tbchatmessageModel> itemList)
        {
            bool rValue = false;

            try
            {
                // A null or empty list, or a missing connection, returns false before any SQL is
                // built.
                if (itemList == null || itemList.Count == 0 || string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                string sErrorInfo = string.Empty;
                // One statement text is shared by every row. Only the parameter values change from
                // item to item.
                string sqlText = string.Format("insert into tbchatmessage({0}) values({1})", addFileds, addFiledsValue);
                List<System.Data.SQLite.SQLiteParameter[]> parameterList = new List<System.Data.SQLite.SQLiteParameter[]>();
                foreach (tbchatmessageModel tmpModel in itemList)
                {
                    // Items with a null or empty id are left out silently. The other items are
                    // still inserted.
                    if (string.IsNullOrEmpty(tmpModel.id))
                    {
                        continue;
                    }
                    // The order of the parameters does not matter because they are bound by name.
                    // Every name must still appear in addFiledsValue.
                    System.Data.SQLite.SQLiteParameter[] parameters = new System.Data.SQLite.SQLiteParameter[] {
				new System.Data.SQLite.SQLiteParameter("@id", tmpModel.id),
				new System.Data.SQLite.SQLiteParameter("@chatid", tmpModel.chatid),
				new System.Data.SQLite.SQLiteParameter("@datamonth", tmpModel.datamonth),
				new System.Data.SQLite.SQLiteParameter("@msgtype", tmpModel.msgtype),
				new System.Data.SQLite.SQLiteParameter("@sendtime", tmpModel.sendtime),
				new System.Data.SQLite.SQLiteParameter("@content", tmpModel.content),
				new System.Data.SQLite.SQLiteParameter("@name", tmpModel.name),
				new System.Data.SQLite.SQLiteParameter("@msgsource", tmpModel.msgsource),
				new System.Data.SQLite.SQLiteParameter("@ticks", tmpModel.ticks),
				new System.Data.SQLite.SQLiteParameter("@param1", tmpModel.param1),
				new System.Data.SQLite.SQLiteParameter("@param2", tmpModel.param2),
				new System.Data.SQLite.SQLiteParameter("@param3", tmpModel.param3),
				new System.Data.SQLite.SQLiteParameter("@param4", tmpModel.param4),
				new System.Data.SQLite.SQLiteParameter("@param5", tmpModel.param5),
				new System.Data.SQLite.SQLiteParameter("@param6", tmpModel.param6),
				new System.Data.SQLite.SQLiteParameter("@param7", tmpModel.param7),
				new System.Data.SQLite.SQLiteParameter("@param8", tmpModel.param8),
				new System.Data.SQLite.SQLiteParameter("@param9", tmpModel.param9),
				new System.Data.SQLite.SQLiteParameter("@param10", tmpModel.param10),
				new System.Data.SQLite.SQLiteParameter("@param11", tmpModel.param11),
				new System.Data.SQLite.SQLiteParameter("@param12", tmpModel.param12),
				new System.Data.SQLite.SQLiteParameter("@param13", tmpModel.param13),
				new System.Data.SQLite.SQLiteParameter("@param14", tmpModel.param14),
				new System.Data.SQLite.SQLiteParameter("@param15", tmpModel.param15)};
                    parameterList.Add(parameters);
                }
                // Sends every row's parameter set to the helper in one call, with a fixed
                // 300-second timeout. A positive return counts as success.
                rValue = (_DataProvide.ExecuteSqlWithTransactionWithParamWithTime3(sqlText, parameterList, 300, ref sErrorInfo, true) > 0);
                // Error text from the helper is logged in both branches, with "error" or "ok"
                // showing which way the insert went.
                if (!rValue)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage AddList error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage AddList ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage AddList");
                rValue = false;
            }
            return rValue;
        }

        #endregion

        #region  基础数据以及与数据库交互方法

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="item">实体类</param>	
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public bool AddData(tbchatmessageModel item, int timeout = 15)
        {
            bool rValue = false;
            string sErrorInfo = string.Empty;
            try
            {
                // A missing item or an empty id returns false before any parameters are built.
                if (null == item || string.IsNullOrEmpty(item.id))
                {
                    return rValue;
                }
                System.Data.SQLite.SQLiteParameter[] dataParamter = new System.Data.SQLite.SQLiteParameter[]{
                    new System.Data.SQLite.SQLiteParameter("@id",item.id),
                    new System.Data.SQLite.SQLiteParameter("@chatid",item.chatid),
                    new System.Data.SQLite.SQLiteParameter("@datamonth",item.datamonth),
                    new System.Data.SQLite.SQLiteParameter("@msgtype",item.msgtype),
                    new System.Data.SQLite.SQLiteParameter("@sendtime",item.sendtime),
                    new System.Data.SQLite.SQLiteParameter("@content",item.content),
                    new System.Data.SQLite.SQLiteParameter("@name",item.name),
                    new System.Data.SQLite.SQLiteParameter("@msgsource",item.msgsource),
                    new System.Data.SQLite.SQLiteParameter("@ticks",item.ticks),
                    new System.Data.SQLite.SQLiteParameter("@param1",item.param1),
                    new System.Data.SQLite.SQLiteParameter("@param2",item.param2),
                    new System.Data.SQLite.SQLiteParameter("@param3",item.param3),
                    new System.Data.SQLite.SQLiteParameter("@param4",item.param4),
                    new System.Data.SQLite.SQLiteParameter("@param5",item.param5),
                    new System.Data.SQLite.SQLiteParameter("@param6",item.param6),
                    new System.Data.SQLite.SQLiteParameter("@param7",item.param7),
                    new System.Data.SQLite.SQLiteParameter("@param8",item.param8),
                    new System.Data.SQLite.SQLiteParameter("@param9",item.param9),
                    new System.Data.SQLite.SQLiteParameter("@param10",item.param10),
                    new System.Data.SQLite.SQLiteParameter("@param11",item.param11),
                    new System.Data.SQLite.SQLiteParameter("@param12",item.param12),
                    new System.Data.SQLite.SQLiteParameter("@param13",item.param13),
                    new System.Data.SQLite.SQLiteParameter("@param14",item.param14),
                    new System.Data.SQLite.SQLiteParameter("@param15",item.param15)
                };
                // The connection is checked after the parameters are built. When no database is
                // open, that work is thrown away and the method returns false.
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                // Zero or negative timeouts fall back to 15. The same rule is used in UpdateData,
                // DeleteData, CheckExistTable and CreateTable.
                if (timeout <= 0)
                {
                    timeout = 15;
                }
                sErrorInfo = string.Empty;
                string sqlText = string.Format("insert into tbchatmessage({0}) values({1})", addFileds, addFiledsValue);
                int returnValue = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, dataParamter, timeout, ref sErrorInfo, true);
                // A return of zero counts as failure here, the same as a negative value.
                if (returnValue <= 0)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage AddData error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage AddData ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage AddData");
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// 按照条件修改数据
        /// </summary>
        /// <param name="objModify">需要修改字段以及对应的值</param>
        /// <param name="sWhere">修改数据的Where子句</param>
        /// <param name="timeout">SQL执行的超时时间</param>
        /// <returns></returns>
        public bool UpdateData(Dictionary<string, object> objModify, string sWhere, int timeout = 15)
        {
            bool rValue = false;
            try
            {
                // Without a connection, the method returns false before the dictionary is checked.
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                if (null == objModify || objModify.Count < 1)
                {
                    return rValue;
                }
                if (timeout <= 0)
                {
                    timeout = 15;
                }
                // indexValue is the next free slot in the parameter array. A comma is placed
                // before every assignment except the first.
                int indexValue = 0;
                StringBuilder objSB = new StringBuilder();
                objSB.Append("update tbchatmessage set ");
                // The array is sized to the dictionary count, so each key fills exactly one slot.
                System.Data.SQLite.SQLiteParameter[] objParamter = new System.Data.SQLite.SQLiteParameter[objModify.Count];
                foreach (KeyValuePair<string, object> keyValue in objModify)
                {
                    // Each key becomes both a column name in the SQL text and a parameter name.
                    // Keys must therefore be real column names written without "@".
                    objParamter[indexValue] = new System.Data.SQLite.SQLiteParameter(string.Format("@{0}", keyValue.Key), keyValue.Value);
                    if (indexValue > 0)
                    {
                        objSB.Append(",");
                    }
                    // Only the values are parameterised. For example, {"content": "x", "ticks": 5}
                    // with sWhere "id='a'" produces "update tbchatmessage set
                    // content=@content,ticks=@ticks where id='a'".
                    objSB.Append(keyValue.Key + "=@" + keyValue.Key);
                    indexValue++;
                }
                // This method adds the "where" keyword itself, so sWhere must hold only the
                // condition. An empty sWhere leaves no where clause, and the update applies to
                // every row.
                if (!string.IsNullOrEmpty(sWhere))
                {
                    objSB.Append(" where " + sWhere);
                }
                string sErrorInfo = string.Empty;
                // A result of zero, for example when the where clause matches no rows, returns
                // false.
                int returnValue = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(objSB.ToString(), objParamter, timeout, ref sErrorInfo, true);
                if (returnValue <= 0)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage UpdateData error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage UpdateData ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage UpdateData");
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="sWhere">删除的条件</param>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public bool DeleteData(string sWhere, int timeout = 15)
        {
            bool rValue = false;
            string sErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                if (timeout <= 0)
                {
                    timeout = 15;
                }
                // An empty condition returns false without deleting anything. So this method never
                // runs a delete with no condition.
                bool isWhereCondition = (!string.IsNullOrEmpty(sWhere));
                if (!isWhereCondition)
                {
                    return rValue;
                }
                // Unlike UpdateData, this method does not add "where": sWhere is placed directly
                // after the table name. For example, "where chatid='c1'" produces "delete from
                // tbchatmessage where chatid='c1'". A bare condition such as "chatid='c1'" would
                // not form a valid statement.
                string sqlText = string.Format("delete from tbchatmessage {0}", sWhere);
                int returnValue = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, null, timeout, ref sErrorInfo, true);
                if (returnValue <= 0)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage DeleteData error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage DeleteData ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage DeleteData");
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// 检查数据表是否OK
        /// </summary>
        /// <param name="timeout">超时时间</param>        
        /// <returns></returns>
        public bool CheckExistTable(int timeout = 15)
        {
            bool rValue = false;
            string sErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                if (timeout <= 0)
                {
                    timeout = 15;
                }
                // Counts entries of type table with this name in SQLite's schema table. The result
                // is 1 if the table exists and 0 if not.
                string sqlText = @"select count(1) from sqlite_master where type='table' and name='tbchatmessage'";
                sErrorInfo = string.Empty;
                object tmpResult = _DataProvide.GetExecuteScalarDataWithParamWithTime(sqlText, null, timeout, ref sErrorInfo);
                int returnValue = 0;
                // A null scalar result, for example after an error, is treated as 0, so the method
                // reports that the table does not exist.
                if (tmpResult != null)
                {
                    returnValue = BelnoRix.ToInt(tmpResult);
                }
                if (returnValue <= 0)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage CheckExistTable error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage CheckExistTable ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage CheckExistTable");
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public bool CreateTable(int timeout = 15)
        {
            bool rValue = false;
            string sErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return rValue;
                }
                if (timeout <= 0)
                {
                    timeout = 15;
                }
                string sqlText = createTableSqlText;
                sErrorInfo = string.Empty;
                int returnValue = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, null, timeout, ref sErrorInfo, true);
                // Only a negative result means failure. A zero result counts as success, since a
                // CREATE TABLE statement changes no rows.
                if (returnValue < 0)
                {
                    rValue = false;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage CreateTable error:{0}", sErrorInfo));
                    }
                }
                else
                {
                    rValue = true;
                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage CreateTable ok:{0}", sErrorInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage CreateTable");
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// 获取数据表的结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBTableStructure()
        {
            DataTable rReturnValue = null;
            try
            {
                if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    rReturnValue = null;
                    return rReturnValue;
                }

                // The condition 1=0 matches no rows. The query returns an empty DataTable whose
                // columns show the table's layout.
                string sqlText = "select * from tbchatmessage where 1=0";
                string sErrorInfo = string.Empty;
                // Uses a fixed 30-second timeout. The result is returned as it is, even when error
                // text was logged, so it may be null.
                DataTable tmpReturn = _DataProvide.GetDataTableWithParamWithTime(sqlText, null, 30, ref sErrorInfo);
                bool isShowErrorInfo = (!string.IsNullOrEmpty(sErrorInfo));
                if (isShowErrorInfo)
                {
                    ErrorLog.AddLog(string.Format("DP_tbchatmessage GetDBTableStructure error:{0}", sErrorInfo));
                }
                rReturnValue = tmpReturn;
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP1_tbchatmessage GetDBTableStructure");
            }
            return rReturnValue;
        }

        /// <summary>
        /// 获取数据库中具有最大ticks数值的记录
        /// </summary>
        /// <returns></returns>
        public long GetDBTableMaxTicks()
        {
            long tmpMaxTicks = 0;
            try
            {
                if (BelnoRix.IsEmpty(sqlitedb_connection_str) || _DataProvide == null)
                {
                    return tmpMaxTicks;
                }
                // The inner query keeps the 100 rows with the highest ticks. The outer query then
                // reads every column of the row whose id is the smallest id among those rows.
                string sqlText = "select * from tbchatmessage where id = (select min(id) from(select id, ticks FROM tbchatmessage order by ticks desc limit 0, 100)) ";
                string sErrorInfo = string.Empty;
                DataTable returnValue = _DataProvide.GetDataTableWithParamWithTime(sqlText, null, 120, ref sErrorInfo);

                if (!string.IsNullOrEmpty(sErrorInfo))
                {
                    ErrorLog.AddLog(string.Format("DP_tbchatmessage GetDBTableMaxTicks error:{0}", sErrorInfo));
                }
                // An empty table or a failed query leaves the result at 0.
                if (returnValue != null && returnValue.Rows.Count > 0)
                {
                    // Converts the value in the first column of the first returned row to a long.
                    tmpMaxTicks = (returnValue.Rows[0][0]).ToLong();
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage GetDBTableMaxTicks");
            }
            finally
            {
                // Runs after the try and catch. It raises any negative value to 0, so the method
                // never returns less than 0.
                if (tmpMaxTicks < 0)
                {
                    tmpMaxTicks = 0;
                }
            }
            return tmpMaxTicks;
        }

        /// <summary>
        /// 根据chatids获取20条历史聊天数据
        /// </summary>
        /// <param name="chatIds"></param>
        /// <returns></returns>
        public DataTable GetChatMessageByChatIds(List<string> chatIds)
        {
            DataTable result = null;
            try
            {
                // An empty chatIds list returns null without querying. A null list throws inside
                // the try, and the catch logs it and also returns null.
                if (!BelnoRix.IsEmpty(sqlitedb_connection_str) && _DataProvide != null && chatIds.Count > 0)
                {
                    List<System.Data.SQLite.SQLiteParameter> parameterList = new List<System.Data.SQLite.SQLiteParameter>();
                    List<string> parameterNames = new List<string>();
                    // Gives each chat id its own numbered parameter, so the values never enter the
                    // SQL text.
                    for (int i = 0; i < chatIds.Count; i++)
                    {
                        string parameterName = string.Format("@chatid{0}", i);
                        parameterNames.Add(parameterName);
                        parameterList.Add(new System.Data.SQLite.SQLiteParameter(parameterName, chatIds[i]));
                    }
                    // For two ids, this produces "WHERE chatid IN (@chatid0,@chatid1)". The limit
                    // of 20 covers all the given chats together, newest sendtime first, not 20
                    // rows for each chat.
                    string sqlText = "SELECT * FROM tbchatmessage WHERE chatid IN (" + string.Join(",", parameterNames) + ") ORDER BY sendtime DESC LIMIT 20";
                    string sErrorInfo = string.Empty;
                    // Uses a fixed 120-second timeout. The table may hold fewer than 20 rows, or
                    // be null if the helper fails.
                    result = _DataProvide.GetDataTableWithParamWithTime(sqlText, parameterList.ToArray(), 120, ref sErrorInfo);

                    if (!string.IsNullOrEmpty(sErrorInfo))
                    {
                        ErrorLog.AddLog(string.Format("DP_tbchatmessage GetDBTableMaxTicks error:{0}", sErrorInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DP_tbchatmessage GetChatMessageByChatIds");
            }
            return result;
        }
        #endregion
    }
}
