/*
 * Stores and queries customer rows in a SQLite table named tbcustomer, kept in a separate database
 * file for each site under the configured database directory. The constructor works out the file
 * path, can create the file and the table, and builds a SQLiteDBHelper that every other method
 * goes through. When the file is absent the helper stays null, and each method then returns false,
 * null or 0 without touching the database. Inserts bind one named parameter per column from a
 * tbcustomerModel, while the update, delete and query methods insert caller-supplied SQL condition
 * text directly into the statement. Every method catches its own exceptions and logs them, and any
 * error text the helper reports, to ErrorLog instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using ObdaRa.Code.Common;

namespace ObdaRa.Code
{
/// <summary>
/// One instance owns one helper bound to one database file and keeps no row data, so after
/// construction it can serve any number of calls.
/// </summary>
public class DP_tbcustomer
{
    /// <summary>
    /// Null until the constructor finds the database file on disk; every public method checks it,
    /// together with the connection string, before building any SQL.
    /// </summary>
    public SQLiteDBHelper _DataProvide = null;
    /// <summary>
    /// Stays empty when the database file does not exist, and is the second condition each method
    /// tests before it runs.
    /// </summary>
    string sqlitedb_connection_str = string.Empty;
    /// <summary>
    /// The table definition, the column list and the parameter list must name the same columns in
    /// the same order as the parameter arrays in AddList and AddData and the SELECT lists in the
    /// query methods, so adding a column means editing all of them together.
    /// </summary>
    private string createTableSqlText;
    /// <summary>
    /// Joined into the INSERT column list; the Nth name here pairs with the Nth placeholder in
    /// addFiledsValue.
    /// </summary>
    private string addFileds;
    /// <summary>
    /// Each placeholder must match by name a SQLiteParameter created in AddList or AddData, or that
    /// column gets no value from the model.
    /// </summary>
    private string addFiledsValue;

    /// <summary>
    /// 数据层实例
    /// </summary>
    public static DP_tbcustomer Instance()
    {
        // Passes true and false, so a missing database file is created, but the constructor does
        // not check for the table or create it.
        try
        {
            //第一步先试着连入数据库
            DP_tbcustomer dp = new DP_tbcustomer(true, false);
            return dp;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// 模型类实例化，初始化数据引擎
    /// </summary>
    public DP_tbcustomer() : this(true, true) { }

    /// <summary>
    /// The first flag lets the constructor create a missing database file; the second makes it look
    /// for tbcustomer in sqlite_master and create it when absent. The parameterless constructor
    /// sets both flags, while Instance sets only the first.
    /// </summary>
    public DP_tbcustomer(bool isDealDbFileWhenFileNotExist, bool isDealTableWhenTableNotExist)
    {
        try
        {
            // id is the TEXT primary key, so a second row with the same id is rejected; every
            // other column allows NULL, which is why the SELECT methods wrap most of them in
            // IFNULL.
            createTableSqlText = "CREATE TABLE [tbcustomer] ([id] TEXT NOT NULL,[externaluserid] TEXT,[appid] INTEGER,[nickname] TEXT,[avatar] TEXT,[gender] INTEGER,[remarkname] TEXT,[lastcalltime] DATETIME,[visitcount] INTEGER,[sendmsgcount] INTEGER,[landingpageurl] TEXT,[sourcekfid] INTEGER,[sourcekfurlid] INTEGER,[wxcode] TEXT,[phonenumber] TEXT,[guishu] TEXT,[visitortype] TEXT,[remark] TEXT,[address] TEXT,[qq] TEXT,[email] TEXT,[tags] TEXT,[ticks] INTEGER,[crtime] DATETIME,[param1] TEXT,[param2] TEXT,[param3] TEXT,[param4] TEXT,[param5] TEXT,[param6] TEXT,[param7] TEXT,[param8] TEXT,[param9] TEXT,[param10] TEXT,[param11] TEXT,[param12] TEXT,[param13] TEXT,[param14] TEXT,[param15] TEXT, PRIMARY KEY (id))";
            addFileds = "id,externaluserid,appid,nickname,avatar,gender,remarkname,lastcalltime,visitcount,sendmsgcount,landingpageurl,sourcekfid,sourcekfurlid,wxcode,phonenumber,guishu,visitortype,remark,address,qq,email,tags,ticks,crtime,param1,param2,param3,param4,param5,param6,param7,param8,param9,param10,param11,param12,param13,param14,param15";
            addFiledsValue = "@id,@externaluserid,@appid,@nickname,@avatar,@gender,@remarkname,@lastcalltime,@visitcount,@sendmsgcount,@landingpageurl,@sourcekfid,@sourcekfurlid,@wxcode,@phonenumber,@guishu,@visitortype,@remark,@address,@qq,@email,@tags,@ticks,@crtime,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8,@param9,@param10,@param11,@param12,@param13,@param14,@param15";
            _DataProvide = null;
            sqlitedb_connection_str = string.Empty;
            // Builds DBFilePath/SiteID/db/clientsDbFileName, so each site ID reads and writes its
            // own database file in its own subfolder.
            string dbpath = Path.Combine(Config.DBFilePath, AsApplication.Config.SiteID.ToString(), "db", PublicClass.clientsDbFileName);
            if (!string.IsNullOrEmpty(dbpath))
            {
                if (isDealDbFileWhenFileNotExist)
                {
                    bool isNotExistsThisDbFile = !DiskFileManage.FileExists(dbpath);
                    if (isNotExistsThisDbFile)
                    {
                        DiskFileManage.CreateDBFile(dbpath);
                        CreateTable();
                    }
                }
                // Checked again after the optional creation, so the helper is only built for a
                // file that is actually on disk; with the first flag false and no file,
                // _DataProvide stays null and every method returns early.
                bool existsThisDbFile = DiskFileManage.FileExists(dbpath);
                if (existsThisDbFile)
                {
                    // Synchronous=Off means SQLite does not wait for data to reach the disk before
                    // a write returns, and FailIfMissing=false lets opening the connection create
                    // a missing file instead of failing.
                    sqlitedb_connection_str = string.Format("Data Source={0};Pooling=true;FailIfMissing=false;Synchronous=Off;PRAGMA journal_mode=Off;Cache Size=999;", dbpath);
                    _DataProvide = new SQLiteDBHelper(sqlitedb_connection_str);
                }
                // Runs only once the helper exists, because CheckExistTable and CreateTable both
                // return false at once while _DataProvide is null.
                if (isDealTableWhenTableNotExist && _DataProvide != null)
                {
                    bool existsThisDataBase = CheckExistTable();
                    if (existsThisDataBase == false)
                    {
                        CreateTable();
                    }
                }
            }
        }
        catch(Exception ex)
        {
            // Any setup failure is logged and swallowed, leaving the object in whatever state it
            // had reached; later calls then see a null helper or an empty connection string and
            // return their default value.
            ErrorLog.AddErrorLog(ex, "初始化 DP_tbcustomer异常:");
        }
    }

    #region 插入数据
    /// <summary>
    /// 批量添加数据记录
    /// 这个要保证数据都确保合理性，每条新添加的数据和数据中的id如果重复会整体导致整条数据的添加失败
    /// 插入数据使用事务提交
    /// </summary>
    /// <param name="itemList">要添加的数据列表</param>
    /// <returns>true添加成功，false失败</returns>
    public bool AddList(List<tbcustomerModel> itemList)
    {
        bool ret = false;
        try
        {
            // A null or empty list, or a missing database, returns false without writing anything
            // to the log.
            if (itemList == null || itemList.Count == 0 || string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            string sError = string.Empty;
            // One INSERT text is shared by every row, and only the parameter arrays differ from
            // row to row.
            string sqlText = string.Format(@"INSERT INTO tbcustomer({0}) VALUES({1})",
    addFileds, addFiledsValue);
            List<SQLiteParameter[]> cmdparmsList = new List<SQLiteParameter[]>();
            foreach (tbcustomerModel item in itemList)
            {
                // Rows without an id are dropped silently instead of failing the batch, so fewer
                // rows than itemList.Count can be sent; for example, 10 items with 2 blank ids
                // produce 8 parameter arrays.
                if (string.IsNullOrEmpty(item.id))
                {
                    continue;
                }
                // Names and order follow addFiledsValue; model properties are passed as they are,
                // with no conversion or defaulting.
                SQLiteParameter[] cmdparms = new SQLiteParameter[]
                  {
                           new SQLiteParameter("@id",item.id),
new SQLiteParameter("@externaluserid",item.externaluserid),
new SQLiteParameter("@appid",item.appid),
new SQLiteParameter("@nickname",item.nickname),
new SQLiteParameter("@avatar",item.avatar),
new SQLiteParameter("@gender",item.gender),
new SQLiteParameter("@remarkname",item.remarkname),
new SQLiteParameter("@lastcalltime",item.lastcalltime),
new SQLiteParameter("@visitcount",item.visitcount),
new SQLiteParameter("@sendmsgcount",item.sendmsgcount),
new SQLiteParameter("@landingpageurl",item.landingpageurl),
new SQLiteParameter("@sourcekfid",item.sourcekfid),
new SQLiteParameter("@sourcekfurlid",item.sourcekfurlid),
new SQLiteParameter("@wxcode",item.wxcode),
new SQLiteParameter("@phonenumber",item.phonenumber),
new SQLiteParameter("@guishu",item.guishu),
new SQLiteParameter("@visitortype",item.visitortype),
new SQLiteParameter("@remark",item.remark),
new SQLiteParameter("@address",item.address),
new SQLiteParameter("@qq",item.qq),
new SQLiteParameter("@email",item.email),
new SQLiteParameter("@tags",item.tags),
new SQLiteParameter("@ticks",item.ticks),
new SQLiteParameter("@crtime",item.crtime),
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
new SQLiteParameter("@param15",item.param15),
                  };
                cmdparmsList.Add(cmdparms);
            }
            // All rows go to the helper in one call with a fixed 300-second timeout that ignores
            // any caller setting, and a long result above zero counts as success.
            long tret = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime3(sqlText, cmdparmsList, 300, ref sError, true);
            // Error text from the helper is logged on both branches, so a call that returns true
            // can still leave a log entry.
            if (tret <= 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("批量添加数据记录完成，但没有真正更新入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("批量添加数据记录成功，错误行数:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions, for example from reading a model, are logged and turned into false, so
            // callers only ever see a boolean.
            ErrorLog.AddErrorLog(ex, "批量添加数据记录异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// 添加数据记录
    /// 这个要保证数据都确保合理性，每条新添加的数据和数据中的id如果重复会导致的添加失败
    /// 该方法最好不要在并发的繁重循环情况下添加数据，应该采用AddList方法，只有在简单数据添加的时候才使用此方法
    /// </summary>
    /// <param name="item">要添加的数据对象</param>
    /// <param name="timeout">超时时间(单位秒，默认15秒)</param>
    /// <returns>true新增成功可以成功插入记录表，false失败</returns>
    public bool AddData(tbcustomerModel item, int timeout = 15)
    {
        bool ret = false;
        try
        {
            // A null item or a missing database returns false before the id is examined.
            if (item == null || string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            if (string.IsNullOrEmpty(item.id))//为主键,为空的话也无法更新
            {
                return ret;
            }
            // A timeout of zero or less falls back to 15 seconds, the same value as the
            // parameter's default.
            if (timeout <= 0) { timeout = 15; }
            string sError = string.Empty;
            string sqlText = string.Format(@"INSERT INTO tbcustomer({0}) VALUES({1})",
    addFileds, addFiledsValue);


            SQLiteParameter[] cmdparms = new SQLiteParameter[]
              {
                           new SQLiteParameter("@id",item.id),
new SQLiteParameter("@externaluserid",item.externaluserid),
new SQLiteParameter("@appid",item.appid),
new SQLiteParameter("@nickname",item.nickname),
new SQLiteParameter("@avatar",item.avatar),
new SQLiteParameter("@gender",item.gender),
new SQLiteParameter("@remarkname",item.remarkname),
new SQLiteParameter("@lastcalltime",item.lastcalltime),
new SQLiteParameter("@visitcount",item.visitcount),
new SQLiteParameter("@sendmsgcount",item.sendmsgcount),
new SQLiteParameter("@landingpageurl",item.landingpageurl),
new SQLiteParameter("@sourcekfid",item.sourcekfid),
new SQLiteParameter("@sourcekfurlid",item.sourcekfurlid),
new SQLiteParameter("@wxcode",item.wxcode),
new SQLiteParameter("@phonenumber",item.phonenumber),
new SQLiteParameter("@guishu",item.guishu),
new SQLiteParameter("@visitortype",item.visitortype),
new SQLiteParameter("@remark",item.remark),
new SQLiteParameter("@address",item.address),
new SQLiteParameter("@qq",item.qq),
new SQLiteParameter("@email",item.email),
new SQLiteParameter("@tags",item.tags),
new SQLiteParameter("@ticks",item.ticks),
new SQLiteParameter("@crtime",item.crtime),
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
new SQLiteParameter("@param15",item.param15),
                  };
            // The single-row path uses the helper's overload for one parameter array and the
            // caller's timeout; a result of zero or less is reported as false.
            int retsult = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sqlText, cmdparms, timeout, ref sError, true);

            if (retsult <= 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("插入数据记录完成，但没有真正更新入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("插入数据记录成功，错误:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "添加数据记录异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    #endregion

    #region 更新数据

    /// <summary>
    /// 根据条件更新数据
    /// </summary>
    /// <param name="objModify">需要修改的字段段和数值</param>
    /// <param name="sWhere">过滤的条件比如(id=12 and otherfiled like '%sb%'这里要注意的是where(如果为空就会把表单中的数据全部修改掉)</param>
    /// <param name="timeout">超时时间(单位秒，默认15秒)</param>
    /// <returns>修改后返回的状态true：修改成功，false：修改失败</returns>
    public bool UpdateData(Dictionary<string, object> objModify, string sWhere, int timeout = 15)
    {
        bool ret = false;
        try
        {
            if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            // An empty change set returns false instead of sending an UPDATE with no columns.
            if (objModify == null || objModify.Count < 1)
            {
                return ret;
            }
            // Zero or negative timeouts become 15 seconds, as in the other write methods.
            if (timeout <= 0) { timeout = 15; }
            int i = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update  tbcustomer set ");
            // The array is sized to the dictionary, so index i fills each slot exactly once as the
            // loop walks the entries.
            SQLiteParameter[] cmdparms = new SQLiteParameter[objModify.Count];
            // Each key is used both as the bracketed column name and as the parameter name, so
            // keys must be real column names. For example, {nickname:"Ann", visitcount:3} with
            // sWhere "id='a1'" builds update  tbcustomer set
            // [nickname]=@nickname,[visitcount]=@visitcount where id='a1'.
            foreach (KeyValuePair<string, object> kv in objModify)
            {
                cmdparms[i] = new SQLiteParameter(string.Format("@{0}", kv.Key), kv.Value);
                // A comma goes before every assignment but the first.
                if (i > 0)
                {
                    strSql.Append(",");
                }
                strSql.Append("[").Append(kv.Key).Append("]=@").Append(kv.Key);
                i++;
            }
            // The condition text is appended unchanged and is not parameterized, so any literal
            // values in it must already be quoted SQL.
            if (!string.IsNullOrEmpty(sWhere))
            {
                strSql.Append(" where ").Append(sWhere);
            }
            string sError = string.Empty;
            // Only the SET values are bound as parameters; values inside sWhere travel as plain
            // text.
            int ret1 = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(strSql.ToString(), cmdparms, timeout, ref sError, true);

            if (ret1 <= 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("修改数据记录完成，但没有真正修改入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("修改数据记录成功，错误:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "修改数据记录异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    #endregion


    #region 删除

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="sWhere">条件，为空时不删除</param>
    /// <param name="timeout">超时时间(单位秒，默认15秒)</param>
    /// <returns>true删除成功 false删除失败</returns>
    public bool DeleteData(string sWhere, int timeout = 15)
    {
        bool ret = false;
        try
        {
            if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            if (timeout <= 0) { timeout = 15; }
            // Unlike UpdateData, an empty condition refuses the operation instead of affecting
            // every row.
            if (string.IsNullOrEmpty(sWhere))
            {
                return ret;
            }
            // The condition follows WHERE unchanged; for example, sWhere "id='a1'" gives DELETE
            // FROM tbcustomer WHERE id='a1'.
            string sql = string.Format("DELETE FROM tbcustomer WHERE {0}", sWhere);
            string sError = string.Empty;
            // No parameters are passed, so every value must be written into sWhere itself.
            int ret1 = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sql, null, timeout, ref sError, true);

            if (ret1 <= 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("删除数据记录完成，但没有真正修改入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("删除数据记录成功，错误:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "删除数据记录异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    #endregion

    #region 数据表结构

    /// <summary>
    /// 检查表是否存在
    /// </summary>
    /// <returns>true 存在,false就不存在</returns>
    public bool CheckExistTable(int timeout = 15)
    {
        bool ret = false;
        try
        {
            // With no database connected the table counts as missing.
            if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            if (timeout <= 0) { timeout = 15; }
            // sqlite_master lists every table in the database file, so a count of 1 means
            // tbcustomer exists and 0 means it does not.
            string sql = string.Format(@"SELECT COUNT(*) FROM sqlite_master where type='table' and name ='{0}'", "tbcustomer");
            string sError = string.Empty;
            object obj = _DataProvide.GetExecuteScalarDataWithParamWithTime(sql, null, timeout, ref sError);
            int cmdresult = 0;
            if (obj != null)
            {
                // A null scalar leaves the count at 0, so the table is then reported as missing.
                cmdresult = LrExtend.ToInt(obj);
            }
            if (cmdresult <= 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("检查表是否存在完成，但没有真正修改入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("检查表是否存在成功，错误:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "检查表是否存在异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// 自动创建好数据表，下次指向数据的时候就可以直接使用了
    /// </summary>
    /// <returns>true创建成功,false创建失败</returns>
    public bool CreateTable(int timeout = 15)
    {
        bool ret = false;
        try
        {
            if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            if (timeout <= 0) { timeout = 15; }
            string sql = createTableSqlText;
            string sError = string.Empty;
            int creatRet = 0;
            creatRet = _DataProvide.ExecuteSqlWithTransactionWithParamWithTime1(sql, null, timeout, ref sError, true);

            // Only a negative result counts as failure; zero is accepted here because a CREATE
            // TABLE statement changes no rows, unlike the insert, update and delete paths, which
            // require a positive result.
            if (creatRet < 0)
            {
                ret = false;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("创建表完成，没有真正修改入库成功，请详查，错误为-{0}", sError));
                }
            }
            else
            {
                ret = true;
                if (!string.IsNullOrEmpty(sError))
                {
                    ErrorLog.AddLog(string.Format("创建表成功，错误:{0}", sError));
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "创建表异常");
            ret = false;
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// 获取数据库表的表结构语句
    /// </summary>
    /// <returns>返回表结构的DBTABLE结构的来绑定设计和结构</returns>
    public DataTable GetDBTableStructure()
    {
        DataTable ret = null;
        try
        {
            if (string.IsNullOrEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            string sql = @"PRAGMA table_info(tbcustomer)";
            string sError = string.Empty;
            ret = _DataProvide.GetDataTableWithParamWithTime(sql, null, 30, ref sError);
            // The table is still returned alongside any logged error text; only an exception or a
            // missing database gives null.
            if (!string.IsNullOrEmpty(sError))
            {
                ErrorLog.AddLog(string.Format("获取数据库表的表结构语句完成，错误为-{0}", sError));
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "获取数据库表的表结构语句异常");
        }
        return ret;
    }
    /// <summary>
    /// 获取数据库tbcustomer表的最大ticks
    /// </summary>
    /// <returns>返回的最大ticks的值</returns>
    public long GetDBTableMaxTicks()
    {
        long ret = 0;
        try
        {
            if (LrExtend.IsEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            // Sorting in descending order and taking one row gives the largest ticks; SQLite sorts
            // NULL lowest, so it sorts last in descending order and a non-null value wins whenever
            // one exists.
            string sql = @"SELECT ticks FROM tbcustomer ORDER BY ticks DESC limit 1";
            string sError = string.Empty;
            DataTable dt = _DataProvide.GetDataTableWithParamWithTime(sql, null, 120, ref sError);
            if (sError.IsNotEmpty())
            {
                ErrorLog.AddLog("查询数据错误:" + sError);
            }
            // An empty table leaves the result at 0.
            if (dt != null && dt.Rows.Count > 0)
            {
                ret = dt.Rows[0][0].ToLong();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "查询数据异常");
        }
        finally
        {
            // The clamp in finally keeps the result at 0 or above, also after an exception; a
            // stored -5, for example, comes back as 0.
            if (ret < 0) { ret = 0; }
        }
        return ret;
    }

    #endregion

    #region 查询方法

    /// <summary>
    /// 根据分页查询数据返回数据集
    /// DataTable: 代表查询出来的数据结果集
    /// int:表示查询到的总记录数
    /// </summary>
    /// <param name="pIndex">页索引</param>
    /// <param name="pSize">页大小</param>
    /// <param name="where">必须要符合sql规范，但不能where开头，如为空的话返回全部</param>
    /// <param name="order">必须要符合sql规范，但不能order by开头</param>
    /// <param name="totalCount">返回符合条件的总行数</param>
    /// <returns>DataTable: 代表查询出来的数据结果集或者null</returns>
    public DataTable GetDBPageList(int pIndex, int pSize, string where, string order, out int totalCount)
    {
        DataTable ret = null;
        totalCount = 0;
        try
        {
            if (LrExtend.IsEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            // where and order get their keywords only when non-empty, so callers pass bare text
            // such as appid=3 and crtime desc.
            bool existsWhere = where.IsNotEmpty();
            if (existsWhere)
            {
                where = " where " + where;
            }
            bool existsOrder = order.IsNotEmpty();
            if (existsOrder)
            {
                order = " ORDER BY " + order;
            }

            //SQLite数据库， 下面这个OFFSET参数表示数据库跳过查找的数量截取传过来的pSize的数量
            string sql = string.Format("SELECT id,IFNULL(externaluserid,'') AS externaluserid,IFNULL(appid,0) AS appid,IFNULL(nickname,'') AS nickname,IFNULL(avatar,'') AS avatar,IFNULL(gender,0) AS gender,IFNULL(remarkname,'') AS remarkname,lastcalltime,IFNULL(visitcount,0) AS visitcount,IFNULL(sendmsgcount,0) AS sendmsgcount,IFNULL(landingpageurl,'') AS landingpageurl,IFNULL(sourcekfid,0) AS sourcekfid,IFNULL(sourcekfurlid,0) AS sourcekfurlid,IFNULL(wxcode,'') AS wxcode,IFNULL(phonenumber,'') AS phonenumber,IFNULL(guishu,'') AS guishu,IFNULL(visitortype,'') AS visitortype,IFNULL(remark,'') AS remark,IFNULL(address,'') AS address,IFNULL(qq,'') AS qq,IFNULL(email,'') AS email,IFNULL(tags,'') AS tags,IFNULL(ticks,0) AS ticks,crtime,IFNULL(param1,'') AS param1,IFNULL(param2,'') AS param2,IFNULL(param3,'') AS param3,IFNULL(param4,'') AS param4,IFNULL(param5,'') AS param5,IFNULL(param6,'') AS param6,IFNULL(param7,'') AS param7,IFNULL(param8,'') AS param8,IFNULL(param9,'') AS param9,IFNULL(param10,'') AS param10,IFNULL(param11,'') AS param11,IFNULL(param12,'') AS param12,IFNULL(param13,'') AS param13,IFNULL(param14,'') AS param14,IFNULL(param15,'') AS param15 FROM tbcustomer {0} {1} limit {2} offset {3};SELECT COUNT(*) FROM tbcustomer {4}",
            where, order, pSize, (pIndex - 1) * pSize, where);
            // The statement holds two queries: one page that skips (pIndex - 1) * pSize rows, and
            // a COUNT(*) using the same where. For example, pIndex 3 with pSize 20 gives limit 20
            // offset 40, that is rows 41 to 60, so pIndex is 1-based. Nullable text columns come
            // back as '' and numeric ones as 0, while id, lastcalltime and crtime are returned
            // raw.
            string errpos = string.Empty;
            DataSet ds = _DataProvide.GetDataSetWithParamWithTime(sql, null, 120, ref errpos);
            if (errpos.IsNotEmpty())
            {
                ErrorLog.AddLog("查询数据错误:" + errpos);
            }
            // Both result sets must come back, the page first and the count second; otherwise the
            // result is null and totalCount stays 0.
            if (ds != null && ds.Tables.Count == 2)
            {
                ret = ds.Tables[0];
                // The count ignores limit and offset, so it is the total number of matching rows
                // across all pages, from which callers can work out the page count.
                totalCount = ds.Tables[1].Rows[0][0].ToIntZero();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "查询数据异常");
        }
        return ret;
    }

    /// <summary>
    /// 根据条件获取数据集
    /// </summary>
    /// <param name="where">查询的条件，可以为空默认全部</param>
    /// <returns>DataTable: 代表查询出来的数据结果集或者null</returns>
    /// <summary>Rows matching the conditions " and …".</summary>
    public DataTable GetDBList(string andWhere) => GetDBByWhere("1=1" + andWhere);

    /// <summary>
    /// GetDBList calls this method with "1=1" prepended, so its argument must start with an AND: "
    /// and appid=3" becomes where 1=1 and appid=3, and an empty argument selects every row. A
    /// condition passed here directly must leave out the WHERE keyword.
    /// </summary>
    public DataTable GetDBByWhere(string where)
    {
        DataTable ret = null;
        try
        {
            if (LrExtend.IsEmpty(sqlitedb_connection_str) || _DataProvide == null)
            {
                return ret;
            }
            bool existsWhere = where.IsNotEmpty();
            if (existsWhere)
            {
                where = " where " + where;
            }
            // Uses the same column list and IFNULL defaults as GetDBPageList but has no limit, so
            // every matching row is loaded at once, with a 120-second timeout.
            string sql = string.Format("SELECT id,IFNULL(externaluserid,'') AS externaluserid,IFNULL(appid,0) AS appid,IFNULL(nickname,'') AS nickname,IFNULL(avatar,'') AS avatar,IFNULL(gender,0) AS gender,IFNULL(remarkname,'') AS remarkname,lastcalltime,IFNULL(visitcount,0) AS visitcount,IFNULL(sendmsgcount,0) AS sendmsgcount,IFNULL(landingpageurl,'') AS landingpageurl,IFNULL(sourcekfid,0) AS sourcekfid,IFNULL(sourcekfurlid,0) AS sourcekfurlid,IFNULL(wxcode,'') AS wxcode,IFNULL(phonenumber,'') AS phonenumber,IFNULL(guishu,'') AS guishu,IFNULL(visitortype,'') AS visitortype,IFNULL(remark,'') AS remark,IFNULL(address,'') AS address,IFNULL(qq,'') AS qq,IFNULL(email,'') AS email,IFNULL(tags,'') AS tags,IFNULL(ticks,0) AS ticks,crtime,IFNULL(param1,'') AS param1,IFNULL(param2,'') AS param2,IFNULL(param3,'') AS param3,IFNULL(param4,'') AS param4,IFNULL(param5,'') AS param5,IFNULL(param6,'') AS param6,IFNULL(param7,'') AS param7,IFNULL(param8,'') AS param8,IFNULL(param9,'') AS param9,IFNULL(param10,'') AS param10,IFNULL(param11,'') AS param11,IFNULL(param12,'') AS param12,IFNULL(param13,'') AS param13,IFNULL(param14,'') AS param14,IFNULL(param15,'') AS param15 FROM tbcustomer  {0} ", where);
            string errpos = string.Empty;
            DataTable ds = _DataProvide.GetDataTableWithParamWithTime(sql, null, 120, ref errpos);
            if (errpos.IsNotEmpty())
            {
                ErrorLog.AddLog("根据条件获取数据集错误:" + errpos);
            }
            // A query that matches no rows returns null, not an empty table, so callers must test
            // for null before reading Rows.
            if (ds != null && ds.Rows.Count > 0)
            {
                ret = ds;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "GetDBByWhere");
        }
        return ret;
    }
    #endregion
}
}
