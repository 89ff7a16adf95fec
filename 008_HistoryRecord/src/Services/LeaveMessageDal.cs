/*
 * Manages a per-website SQLite store of visitor messages in the `liuyan` table. Connection strings
 * are built from the current website id, the database file name and a password.
 * `InitLeaveMessageDB` prepares the file by first probing its schema, then copying a bundled
 * template when the file is missing or empty. Messages arrive as a line-based stream of
 * space-separated, URL-encoded fields; they are parsed, reclassified and bulk-inserted. Queries
 * page and filter them. Most write and query paths wrap database work in
 * `LockHistoryClass.LockFlagEnter`/`LockFlagExit`, so those calls must always be paired, with the
 * exit in a `finally` block.
 */
using AutoMapper;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Data;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons.LeaveMsg;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Data;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Services
{
    /// <summary>
    /// Data-access class for the visitor-message database. Every method resolves its own connection
    /// from `GetDBConnStr`, so the current website id in `PublicData` decides which file is touched
    /// at call time.
    /// </summary>
    public class LeaveMessageDal
    {
        /// <summary>
        /// Shared helper used to open connections; `Test2` creates its own instance instead.
        /// </summary>
        public SqliteHelper sqH;
        /// <summary>
        /// Relative file name used both under the website's data folder and under the application
        /// startup folder, where the template copy lives.
        /// </summary>
        string leaveMessageDBName;
        /// <summary>
        /// Password handed to the connection-string builder for the encrypted SQLite file.
        /// </summary>
        string SQLitePwd;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LeaveMessageDal()
        {
            leaveMessageDBName = null;
            SQLitePwd = null;
            this.sqH = new SqliteHelper();
            // These two assignments replace the nulls set above; nothing reads the fields between.
            leaveMessageDBName = "Database/commoncode1.dll";
            SQLitePwd = "<sqlite-password>";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDBConnStr()
        {
            // The data path depends on `websiteid`, so switching websites redirects all later
            // calls to a different database file.
            string DataDbPath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, leaveMessageDBName);
            // Combines the path with `SQLitePwd` into the connection string consumed by
            // `sqH.GetConn`.
            return DBConn.GetSQLiteConnectionString(DataDbPath, SQLitePwd);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckingLeaveMessageDBStructure()
        {
            // The connection string is built before the existence check, but it is only used when
            // the file exists.
            string conn = GetDBConnStr();
            bool isErr = false;
            string DataDbPath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, leaveMessageDBName);
            if (File.Exists(DataDbPath))
            {
                using (var db = sqH.GetConn(conn))
                {
                    // A probe query: it succeeds only if the `liuyan` table has a `readip` column.
                    // The result is ignored and only whether it throws matters.
                    string sql = @"SELECT readip FROM liuyan";
                    int executeResult = -1;
                    // Takes the shared history lock; the paired exit sits in `finally` so a failed
                    // probe still releases it.
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        Logger.AddLogOneDay("check DB Structure");
                        executeResult = db.Execute(sql);
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("留言数据库数据库结构检查发生错误", ex);
                        isErr = true;
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }
                }

                // Deletion happens after the `using` block has closed the connection, so the file
                // is no longer held open when it is removed.
                if (isErr)
                {
                    Logger.AddLogOneDay("留言数据库文件结构需要更新，更新数据库结构");
                    // Removing an outdated file here lets `InitLeaveMessageDB` see it as missing
                    // and copy a fresh template.
                    File.Delete(DataDbPath);
                }

            }

        }


        /// <summary>
        /// 初始化留言数据库（复制为空文件）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string InitLeaveMessageDB()
        {
            try
            {
                // Must run before the existence check below, so that a file with the wrong schema
                // is deleted first and then replaced in the same call.
                CheckingLeaveMessageDBStructure();

                Logger.AddLogOneDay("检查留言数据库是文件是否存在，如不存在则生成数据库文件");

                string DataDbPath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, leaveMessageDBName);

                // Three outcomes: a missing file is copied from the template, an empty file is
                // replaced by the template, and a non-empty file is kept with its attributes
                // reset. Each branch returns the data path; any exception returns null.
                if (!File.Exists(DataDbPath))
                {
                    Logger.AddLogOneDay("留言数据库文件未找到");
                    // The template sits next to the executable under the same relative name;
                    // overwrite is enabled in case the file appears between the check and the
                    // copy.
                    File.Copy(Application.StartupPath + "\\" + leaveMessageDBName, DataDbPath, true);
                    return DataDbPath;
                }
                else
                {
                    if (File.Exists(DataDbPath))
                    {
                        FileInfo fileInfo = new FileInfo(DataDbPath);
                        // A zero-length file is not a usable SQLite database, so it is treated
                        // like a missing one.
                        if (fileInfo.Length == 0)
                        {
                            Logger.AddLogOneDay("留言数据库文件是空文件");
                            File.Delete(DataDbPath);
                            File.Copy(Application.StartupPath + "\\" + leaveMessageDBName, DataDbPath, true);
                            return DataDbPath;
                        }
                        else
                        {
                            // Any attribute combination other than plain `Normal` (read-only,
                            // hidden, even archive) is reset so later writes can open the file.
                            if (File.GetAttributes(DataDbPath) != FileAttributes.Normal)
                                File.SetAttributes(DataDbPath, FileAttributes.Normal);
                            return DataDbPath;
                        }

                    }
                    // Reached only if the file disappears between the outer check and this inner
                    // one.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.debug("生成留言数据库文件异常:", ex);
                return null;
            }
        }


        /// <summary>
        /// 删除留言数据库文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDBFile()
        {
            try
            {
                // Called from the corrupted-file handling in `GetLeaveMsgs`. Failures are only
                // logged, so callers never see an exception from here.
                string DataDbPath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, leaveMessageDBName);

                if (File.Exists(DataDbPath))
                {
                    Logger.AddLogOneDay("检查留言数据库结构，发现问题，删除数据库文件");
                    File.Delete(DataDbPath);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("检查数据库结构出错", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetDBEmpty()
        {
            // Empties the table but keeps the file and schema. It returns the number of deleted
            // rows, or -1 when the delete throws.
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                // Deletes every row with no WHERE clause.
                string sql = @"delete from liuyan";
                int executeResult = -1;
                LockHistoryClass.LockFlagEnter();
                try
                {
                    Logger.AddLogOneDay("清空留言记录ok");
                    executeResult = db.Execute(sql);
                }
                catch (Exception ex)
                {
                    Logger.debug("清空留言记录出现异常:", ex);
                    Logger.debug($"清空留言记录出现异常:", ex);
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }

                // Still -1 if the statement threw, since the catch block does not assign a value.
                return executeResult;
            }
        }

        /// <summary>
        /// 读取留言流数据，然后批量插入数据库
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<LeaveMsgs> AddLeaveMsgsFromStream(Stream stream)
        {
            try
            {
                // Number of rows Dapper reports as inserted; it is only logged, while the method
                // returns the parsed list.
                int result = 0;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                StreamReader sw = new StreamReader(stream);
                string[] strs;
                char seg = ' ';
                // Consumes the first line so the loop starts at the second; that first line is
                // never parsed.
                string line = sw.ReadLine();
                List<LeaveMsgs> msgList = new List<LeaveMsgs>();
                // Each line becomes one message. Parsing stops at the first line with fewer than
                // 15 space-separated fields, and any later lines are ignored.
                while ((line = sw.ReadLine()) != null)
                {
                    Logger.AddLogOneDay("读取留言流数据：" + HttpUtility.UrlDecode(line));
                    strs = line.Split(seg);
                    if (strs.Length < 15)
                        break;
                    // Field positions are fixed. The ip value is built out of order as fields
                    // 6|7|5, so for fields 5="A", 6="B", 7="C" it stores "B|C|A". Fields 8–11 are
                    // URL-decoded two or three times, and the placeholder token is stripped from
                    // them. The note is HTML-encoded after decoding. Field 13 is read as a tick
                    // count for `DateTime`, and the server kind defaults to "0".
                    LeaveMsgs msg = new LeaveMsgs
                    {
                        actnote = HttpUtility.UrlDecode(strs[0]),
                        cid = HttpUtility.UrlDecode(strs[1]),
                        email = HttpUtility.UrlDecode(strs[2]),
                        frompage = HttpUtility.UrlDecode(strs[3]),
                        id = strs[4],
                        ip = HttpUtility.UrlDecode(strs[6]) + "|" + HttpUtility.UrlDecode(strs[7]) + "|" + HttpUtility.UrlDecode(strs[5]),
                        lianxi = HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[8])),
                        name = HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[9])).Replace("<*localreturn*>", ""),
                        note = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[10])).Replace("<*localreturn*>", "")),
                        shuoming = HttpUtility.UrlDecode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[11]))).Replace("<*localreturn*>", ""),
                        state = strs[12],
                        time = CheckData.CN_DateTime(new DateTime(CheckData.Check_Long(strs[13]))),
                        kind = strs[14],
                        oname = CheckData.Check_Int(strs[15]),
                        serverkind = "0"
                    };
                    // Optional department field, present only when the line has at least 17
                    // fields.
                    if (strs.Length > 16)
                    {
                        msg.bm = HttpUtility.UrlDecode(strs[16]);
                    }
                    // Field 20 is the website marker: "0" overwrites `bm` with a fixed label, any
                    // other non-empty value becomes the message's `serverkind`, and an empty value
                    // leaves both alone.
                    if (strs.Length > 20)
                    {
                        //网站标识
                        if (!String.IsNullOrEmpty(strs[20]))
                        {
                            if (strs[20] == "0")
                            {
                                msg.bm = "非会话留言";
                            }
                            else
                            {
                                msg.serverkind = strs[20];
                            }
                        }
                    }

                    //修正留言类型，让调查留言显示出来
                    if (msg.kind == "0")
                    {
                        // Only kind "0" is reclassified. It is matched against the start of the
                        // already HTML-encoded note and becomes one of three labels, with the
                        // visitor label as the fallback.
                        if (msg.note.StartsWith("对本次客服工作进行满意度调查"))
                        {
                            msg.kind = "调查结果";
                        }
                        else if (msg.note.StartsWith("<img src=\"../images/axd.gif\"/>答谢函，客户对本次客服工作甚为满意"))
                        {
                            msg.kind = "答谢函结果";
                        }
                        else
                        {
                            msg.kind = "访客结果";
                        }
                    }
                    msgList.Add(msg);
                }

                // The database is opened only after the whole stream is parsed, so parsing errors
                // never leave a connection open.
                string conn = GetDBConnStr();
                using (var db = sqH.GetConn(conn))
                {
                    string sql = @"INSERT INTO liuyan(id,actnote,bm,cid,createtime,email,frompage,ip,kind,lianxi,name,note,oname,shuoming,state,time,serverkind)
	VALUES (@id, @actnote, @bm, @cid, @createtime, @email, @frompage, @ip, @kind, @lianxi, @name, @note, @oname, @shuoming, @state, @time, @serverkind)";
                    // Deferred projection: `Convert.ToInt32` on each id runs only when `Execute`
                    // enumerates it, so a non-numeric id throws inside the try below and is logged
                    // there. The column names must match the parameter names in the INSERT.
                    var dataArr = msgList.Select(x => new
                    {
                        id = Convert.ToInt32(x.id),
                        actnote = x.actnote,
                        bm = x.bm,
                        cid = x.cid,
                        createtime = x.createtime,
                        email = x.email,
                        frompage = x.frompage,
                        ip = x.ip,
                        kind = x.kind,
                        lianxi = x.lianxi,
                        name = x.name,
                        note = x.note,
                        oname = x.oname,
                        shuoming = x.shuoming,
                        state = x.state,
                        time = x.time,
                        serverkind = x.serverkind
                    });
                    // Bulk insert under the history lock; the exit is in `finally` so a failed
                    // insert still releases it.
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        // Given a sequence, Dapper runs the INSERT once per element and returns
                        // the summed row count. No transaction is opened, so rows inserted before
                        // a failure remain.
                        result = db.Execute(sql, dataArr);
                        Logger.debug("留言添加完成 " + result.ToString());
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("留言批量添加:", ex);
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }
                }

                stopWatch.Stop();
                Logger.AddLogOneDay("读取留言数据流花费时间 " + stopWatch.Elapsed.TotalSeconds.ToString());
                // The parsed list is returned even when the insert failed, because that exception
                // is caught above and not rethrown.
                return msgList;
            }
            catch (Exception ex)
            {
                Logger.debug("留言批量添加失败：", ex);
            }
            // Reached only when parsing or setup throws, for example on a stream read error.
            return null;
        }

        /// <summary>
        /// 获取留言记录列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<Tuple<List<LeaveMsgs>, int>> GetLeaveMsgs(LeaveMsgFiltersModel model)
        {
            // `totalCount`, `list` and `errMsg` are captured by the background lambda and written
            // there before the result tuple is built.
            int totalCount = 0;
            string errMsg = string.Empty;
            string listSql = @"select * from liuyan ";
            string countSql = @"select count(*) from liuyan ";
            List<LeaveMsgs> list = new List<LeaveMsgs>();
            DynamicParameters parameters = new DynamicParameters();

            // Page offset is `(pageIndex - 1) * pageSize`. For example, pageIndex 3 and pageSize
            // 20 produce " limit 40,20", which skips 40 rows and returns 20.
            string limit = @" limit " + ((model.pageIndex - 1) * model.pageSize).ToString() + @"," + model.pageSize.ToString();
            string orderBy = @" order by id desc ";
            // "1=1" lets every later filter start with " and " regardless of which filters apply.
            StringBuilder where = new StringBuilder(" where 1=1 ");
            if (!String.IsNullOrEmpty(model.shuoming))
            {
                where.Append(@" and shuoming=@shuoming ");
                parameters.Add("shuoming", model.shuoming);
            }

            // Kind "0" means no kind filter.
            if (model.kind != "0")
            {
                where.Append(@" and kind=@kind ");
                parameters.Add("kind", model.kind);
            }

            // Any state label other than "全部" adds both a review filter and a display filter. For
            // example, "已审核" yields state=1 and oname=0.
            if (model.state != "全部")
            {
                if (model.state.Contains("已审核"))
                {
                    where.AppendFormat(@" and state=1 ");
                }
                else
                {
                    where.AppendFormat(@" and state=0 ");
                }

                // The display filter is applied to the `oname` column, so it tests the same value
                // the parser filled from field 15.
                if (model.state.Contains("显示"))
                {
                    where.AppendFormat(@" and oname=1 ");
                }
                else
                {
                    where.AppendFormat(@" and oname=0 ");
                }
            }

            if (!String.IsNullOrEmpty(model.ip))
            {
                where.Append(@" and ip=@ip ");
                parameters.Add("ip", model.ip);
            }

            if (!String.IsNullOrEmpty(model.frompage))
            {
                where.Append(@" and frompage=@frompage ");
                parameters.Add("frompage", model.frompage);
            }
            if (!String.IsNullOrEmpty(model.actnote))
            {
                where.Append(@" and actnote=@actnote ");
                parameters.Add("actnote", model.actnote);
            }

            // Users who may not see other departments are restricted to the `|`-separated server
            // kinds assigned to them. Empty segments are dropped, so "1||3|" becomes ["1","3"].
            // Dapper expands the array into an IN list.
            if (!PublicData.Instance.HistoryInitData.canViewOtherDepartmentLeaveMsg)
            {
                if (!String.IsNullOrEmpty(PublicData.Instance.HistoryInitData.ServerKinds))
                {
                    var tempArr = PublicData.Instance.HistoryInitData.ServerKinds.Split('|').Where(x => { return !String.IsNullOrEmpty(x); }).ToArray();
                    where.Append(@" and serverkind in @serverKinds ");
                    parameters.Add("serverKinds", tempArr);
                    tempArr = null;
                }
            }
            // The list query gets ordering and paging; the count query shares the same WHERE
            // clause so the total matches the unpaged filter.
            listSql += where.ToString() + orderBy + limit;
            countSql += where.ToString() + orderBy;
            Logger.AddLogOneDay("listsql == " + listSql);
            Logger.AddLogOneDay("countsql == " + countSql);
            // The query runs on a thread-pool task, and the caller awaits its tuple of page rows
            // and total count.
            var tempCollection = 
                await Task<Tuple<List<LeaveMsgs>, int>>.Factory.StartNew(() =>
            {
                try
                {
                    // The lock is taken inside the try, and the matching exit in `finally` runs
                    // even if building the connection string throws.
                    LockHistoryClass.LockFlagEnter();
                    string conn = GetDBConnStr();
                    using (var db = sqH.GetConn(conn))
                    {
                        // Both statements go in one batch. The reads below must stay in the same
                        // order: the count first, then the rows.
                        var tempThis = db.QueryMultiple(countSql + ";" + listSql, parameters);
                        // `FirstOrDefault` yields 0 if the count query returns nothing.
                        totalCount = tempThis.Read<int>().ToList().FirstOrDefault();
                        list = tempThis.Read<LeaveMsgs>().ToList();
                    }

                }
                catch (Exception ex)
                {
                    // The error text is kept so the `finally` block can look for signs of a
                    // corrupted database.
                    errMsg = ex.Message;
                    Logger.debug("查询留言出现问题", ex);
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                    try
                    {
                        //如果是损坏问题，需要删除数据库文件
                        if (errMsg.Contains("database disk image is malformed") || errMsg.Contains("(N) symbol(s) remaining in the statement after codd"))
                        {
                            Logger.debug("查询余留消息数据库时有问题, 登录类型：" + PublicData.Instance.AppTypeName + ", 网站id：" + PublicData.Instance.HistoryInitData.websiteid + ", 客服工号：" + PublicData.Instance.HistoryInitData.loginname + ", 数据库路径：" + leaveMessageDBName);
                            // Deleting the file on these errors means a later `InitLeaveMessageDB`
                            // finds it missing and copies the template again. The current call
                            // still returns an empty list and 0.
                            this.DeleteDBFile();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("删除损坏的留言数据库文件出现问题", ex);
                    }
                }
                // On failure `list` is still the empty list created at the start, so callers get
                // an empty page rather than null.
                return new Tuple<List<LeaveMsgs>, int>(list, totalCount);
            });
            return tempCollection;
        }

        /// <summary>
        /// 获取留言记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<LeaveMsgs> GetLeaveMsgById(string id)
        {
            string errMsg = string.Empty;
            // `limit 1` caps the result even if ids repeat.
            string sql = @" select * from liuyan where id=@id limit 1";
            var model = 
                await Task<LeaveMsgs>.Factory.StartNew(() =>
                {
                    try
                    {
                        string conn = GetDBConnStr();
                        using (var db = sqH.GetConn(conn))
                        {
                            // Returns null when no row matches the id.
                            var tempThis = db.QueryFirstOrDefault<LeaveMsgs>(sql, new { id = id });
                            return tempThis;
                        }
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.Message;
                        Logger.debug("查询留言出现问题", ex);
                    }
                    // Null is returned both when the query throws and as the fallback after the
                    // catch.
                    return null;

                });
            return model;
           
        }
        /// <summary>
        /// 更新留言记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateLeaveMsg(LeaveMsgs model)
        {
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                // Dapper binds each `@name` from the model's property of the same name.
                // `serverkind` is not in the SET list, so it keeps the value it had when inserted.
                string sql = @" update liuyan set actnote=@actnote,bm=@bm,cid=@cid, createtime=@createtime, email=@email,frompage=@frompage,ip=@ip,kind=@kind,lianxi=@lianxi,name=@name,note=@note,oname=@oname,shuoming=@shuoming,state=@state,time=@time where id=@id ";
                try
                {
                    // Returns the number of rows changed: 0 when no row has this id.
                    var executeResult = db.Execute(sql,model);
                    Logger.AddLogOneDay("UpdateLeaveMsg result = " + executeResult.ToString() + " modeljson=" + JsonConvert.SerializeObject(model));
                    return executeResult;
                }
                catch (Exception ex)
                {
                    Logger.debug("更新留言出现问题", ex);
                    // Failure is reported as 0 as well, so callers cannot tell a missing id from
                    // an exception.
                    return 0;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// 删除留言记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int DeleteLeaveMsgById(string id)
        {
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                // Deletes by id; the return value counts the removed rows.
                string sql = @" delete from liuyan where id=@id ";
                try
                {
                    var executeResult = db.Execute(sql, new { id = id });
                    Logger.AddLogOneDay("DeleteLeaveMsgById result = " + executeResult.ToString() + " id=" + id );
                    return executeResult;
                }
                catch (Exception ex)
                {
                    Logger.debug("更新留言出现问题", ex);
                    // As with updates, an exception and a missing id both produce 0.
                    return 0;
                }
                finally
                {
                }
            }
        }

        #region 测试
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Test1()
        {
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                string sql = @"INSERT INTO liuyan(id,actnote,bm,cid,createtime,email,frompage,ip,kind,lianxi,name,note,oname,shuoming,state,time)
	VALUES (@id, @actnote, @bm, @cid, @createtime, @email, @frompage, @ip, @kind, @lianxi, @name, @note, @oname, @shuoming, @state, @time)";
                // Single sample row. Its id is the current second (0–59), so two runs within the
                // same second, or a matching existing id, collide.
                var obj = new
                {
                    id = DateTime.Now.Second,
                    actnote = "调查结果",
                    bm = "有人在线",
                    cid = "no",
                    createtime = DateTime.Now,
                    email = "visitor@mail.example",
                    frompage = "100",
                    ip = "127.0.0.1",
                    kind = "0",
                    lianxi = "你大爷",
                    name = "你大爷",
                    note = "你大爷",
                    oname = "0",
                    shuoming = "张",
                    state = "0",
                    time = DateTime.Now
                };
                // Uses the same paired lock pattern as the production insert path.
                LockHistoryClass.LockFlagEnter();
                try
                {
                    int effects = db.Execute(sql, obj);
                    Logger.AddLogOneDay("Test  " + effects.ToString());
                }
                catch (Exception ex)
                {
                    Logger.debug("清空留言记录出现异常:", ex);
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Test2()
        {
            // This local helper shadows the `sqH` field for the rest of the method.
            SqliteHelper sqH = new SqliteHelper();
            int result = 0;
            string sql = @"SELECT * FROM liuyan";
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                LockHistoryClass.LockFlagEnter();
                try
                {
                    // Reads every row as dynamic objects and logs them serialized as JSON.
                    var t = db.Query<dynamic>(sql);
                    Logger.debug("READ=" + JsonConvert.SerializeObject(t));
                }
                catch (Exception ex)
                {
                    Logger.debug("查询留言出现问题", ex);
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Test3()
        {
            // Reads a fixed relative file path, resolved against the process working directory.
            StreamReader sw = new StreamReader("Database\\202106215728.txt");
            string[] strs;
            char seg = ' ';
            // Consumes the first line, so parsing starts at the second as in
            // `AddLeaveMsgsFromStream`.
            string line = sw.ReadLine();
            List<LeaveMsgs> msgList = new List<LeaveMsgs>();

            // All inserts share one transaction: either every parsed line is committed together,
            // or none is.
            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            using (IDbTransaction transaction = db.BeginTransaction())
            {
                try
                {
                    string sql = @"INSERT INTO liuyan(id,actnote,bm,cid,createtime,email,frompage,ip,kind,lianxi,name,note,oname,shuoming,state,time)
	VALUES (@id, @actnote, @bm, @cid, @createtime, @email, @frompage, @ip, @kind, @lianxi, @name, @note, @oname, @shuoming, @state, @time)";

                    // One prepared command is reused for every line; its parameters are rebuilt on
                    // each pass.
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, db as SQLiteConnection))
                    {
                        // Stops at the first line with fewer than 15 fields, like the production
                        // parser.
                        while ((line = sw.ReadLine()) != null)
                        {
                            strs = line.Split(seg);
                            if (strs.Length < 15)
                                break;
                            cmd.Parameters.Add(new SQLiteParameter("@id", HttpUtility.UrlDecode(strs[0])));
                            cmd.Parameters.Add(new SQLiteParameter("@actnote", HttpUtility.UrlDecode(strs[1])));
                            cmd.Parameters.Add(new SQLiteParameter("@bm", HttpUtility.UrlDecode(strs[2])));
                            cmd.Parameters.Add(new SQLiteParameter("@cid", HttpUtility.UrlDecode(strs[3])));
                            cmd.Parameters.Add(new SQLiteParameter("@createtime", HttpUtility.UrlDecode(strs[4])));
                            cmd.Parameters.Add(new SQLiteParameter("@email", HttpUtility.UrlDecode(strs[6]) + "|" + HttpUtility.UrlDecode(strs[7]) + "|" + HttpUtility.UrlDecode(strs[5])));
                            cmd.Parameters.Add(new SQLiteParameter("@frompage", HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[8]))));
                            cmd.Parameters.Add(new SQLiteParameter("@ip", HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[9])).Replace("<*localreturn*>", "")));
                            cmd.Parameters.Add(new SQLiteParameter("@kind", HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[10])).Replace("<*localreturn*>", "")));
                            cmd.Parameters.Add(new SQLiteParameter("@lianxi", HttpUtility.UrlDecode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[11]))).Replace("<*localreturn*>", "")));
                            cmd.Parameters.Add(new SQLiteParameter("@name", strs[12]));
                            cmd.Parameters.Add(new SQLiteParameter("@note", CheckData.CN_DateTime(new DateTime(CheckData.Check_Long(strs[13])))));
                            cmd.Parameters.Add(new SQLiteParameter("@oname", strs[14]));
                            cmd.Parameters.Add(new SQLiteParameter("@shuoming", CheckData.Check_Int(strs[15])));
                            if (strs.Length > 16)
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@state", HttpUtility.UrlDecode(strs[16])));
                            }
                            cmd.ExecuteNonQuery();
                            // Clearing the parameters is required because they are added again for
                            // the next line; without it the collection would hold duplicates.
                            cmd.Parameters.Clear();
                        }
                    }
                    // Commit runs only after the loop finishes without an exception.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.debug("ADO测试出现问题", ex);
                    // Rollback undoes every insert from this run, and the exception is rethrown to
                    // the caller.
                    transaction.Rollback();
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Test4()
        {
            // Times file parsing and the bulk insert together, and logs the total at the end.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            StreamReader sw = new StreamReader("Database\\202106215728.txt");
            string[] strs;
            char seg = ' ';
            // The first line is skipped here as well.
            string line = sw.ReadLine();
            List<LeaveMsgs> msgList = new List<LeaveMsgs>();

            string sqlInsert = @"INSERT INTO liuyan(id,actnote,bm,cid,createtime,email,frompage,ip,kind,lianxi,name,note,oname,shuoming,state,time)
	VALUES (@id, @actnote, @bm, @cid, @createtime, @email, @frompage, @ip, @kind, @lianxi, @name, @note, @oname, @shuoming, @state, @time)";
            while ((line = sw.ReadLine()) != null)
            {
                strs = line.Split(seg);
                if (strs.Length < 15)
                    break;
                // Same field mapping as `AddLeaveMsgsFromStream`, except that the note is not
                // HTML-encoded and `serverkind` is never set.
                LeaveMsgs msg = new LeaveMsgs
                {
                    actnote = HttpUtility.UrlDecode(strs[0]),
                    cid = HttpUtility.UrlDecode(strs[1]),
                    email = HttpUtility.UrlDecode(strs[2]),
                    frompage = HttpUtility.UrlDecode(strs[3]),
                    id = strs[4],
                    ip = HttpUtility.UrlDecode(strs[6]) + "|" + HttpUtility.UrlDecode(strs[7]) + "|" + HttpUtility.UrlDecode(strs[5]),
                    lianxi = HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[8])),
                    name = HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[9])).Replace("<*localreturn*>", ""),
                    note = HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[10])).Replace("<*localreturn*>", ""),
                    shuoming = HttpUtility.UrlDecode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(strs[11]))).Replace("<*localreturn*>", ""),
                    state = strs[12],
                    time = CheckData.CN_DateTime(new DateTime(CheckData.Check_Long(strs[13]))),
                    kind = strs[14],
                    oname = CheckData.Check_Int(strs[15])
                };
                if (strs.Length > 16)
                {
                    msg.bm = HttpUtility.UrlDecode(strs[16]);
                }
                if (strs.Length > 20)
                {
                    if (!String.IsNullOrEmpty(strs[20]))
                    {
                        if (strs[20] == "0")
                        {
                            msg.bm = "非会话留言";
                        }
                        else
                        {
                            // Here a non-"0" website marker is prefixed to the department instead
                            // of stored separately. For example, marker "3" with bm "sales" gives
                            // "3|sales".
                            msg.bm = strs[20] + "|" + msg.bm;
                        }
                    }
                }

                //修正留言类型，让调查留言显示出来
                if (msg.kind == "0")
                {
                    if (msg.note.StartsWith("对本次客服工作进行满意度调查"))
                    {
                        msg.kind = "调查结果";
                    }
                    else if (msg.note.StartsWith("<img src=\"../images/axd.gif\"/>答谢函，客户对本次客服工作甚为满意"))
                    {
                        msg.kind = "答谢函结果";
                    }
                    else
                    {
                        msg.kind = "访客结果";
                    }
                }
                msgList.Add(msg);
            }

            string conn = GetDBConnStr();
            using (var db = sqH.GetConn(conn))
            {
                // The projection omits `serverkind`, matching this INSERT's column list.
                var dataArr = msgList.Select(x => new
                {
                    id = Convert.ToInt32(x.id),
                    actnote = x.actnote,
                    bm = x.bm,
                    cid = x.cid,
                    createtime = x.createtime,
                    email = x.email,
                    frompage = x.frompage,
                    ip = x.ip,
                    kind = x.kind,
                    lianxi = x.lianxi,
                    name = x.name,
                    note = x.note,
                    oname = x.oname,
                    shuoming = x.shuoming,
                    state = x.state,
                    time = x.time
                });
                LockHistoryClass.LockFlagEnter();
                try
                {
                    // The variable named `id` holds Dapper's summed affected-row count, not a row
                    // id.
                    int id = db.Execute(sqlInsert, dataArr);
                    Logger.AddLogOneDay("ADO测试添加Ok！" + id.ToString());
                }
                catch (Exception ex)
                {
                    Logger.debug("清空留言记录出现异常:", ex);
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            }
            stopWatch.Stop();
            // Logged after the connection is closed, so the time covers parsing plus insertion.
            Logger.AddLogOneDay($"ADO测试读取文件时间：" +stopWatch.Elapsed.TotalSeconds.ToString());
        }
        #endregion
    }
}
