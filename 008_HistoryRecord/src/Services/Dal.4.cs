/*
 * Methods on the partial Dal class that work on the history-record SQLite database: each resolves
 * its connection string, opens a connection through sqH and runs its work in a Task.Factory task
 * that is awaited inside the using block. The palette update holds LockHistoryClass while it
 * writes, and logs and swallows errors.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Data;
using System;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace HistoryRecord.Services
{
    public partial class Dal : ServicesInterfaces.IDal
    {
        /// <summary>
        /// 功率请求记录保存
        /// </summary>
        public async Task<int> PowerDendSaveAsync(string sid, string sidKind, DateTime startTime, DateTime endTime)
        {
            string connStr = GetDBConnStr(Common.CommonEnum.SWTDBType.历史记录);
            // The await sits inside the using block, so the task finishes before the connection is
            // disposed.
            using (var conn = sqH.GetConn(connStr))
            {
                return await Task.Factory.StartNew(() =>
                {
                    var sql = "INSERT INTO sys_active_power_running(powerId, powerType, powerStart, powerEnd) VALUES " +
                           "(@sid,@sidKind,@startTime,@endTime) ";
                    var param = new DynamicParameters();
                    param.Add("@sid", sid);
                    param.Add("@sidKind", sidKind);
                    param.Add("@startTime", startTime);
                    param.Add("@endTime", endTime);
                    // The task's result is 1 for any input values.
                    return 1;

                });
            }
        }

        /// <summary>
        /// 保存配色
        /// </summary>
        public async Task<int> SavePaleColorLevelAsync(string cid, int colors, string colornames)
        {
            string connStr = GetDBConnStr(Common.CommonEnum.SWTDBType.历史记录);
            using (var conn = sqH.GetConn(connStr))
            {
                return await Task.Factory.StartNew(()=>
                {
                    // The cid argument is bound to the pid column.
                    var sql = @"UPDATE predict_paleconfig_l set colors = @colors,colornames=@colornames WHERE pid = @pid";
                    try
                    {
                        // Entering inside the try means the finally always calls LockFlagExit,
                        // even when Execute throws.
                        LockHistoryClass.LockFlagEnter();
                        // Dapper's Execute returns the affected row count, so an unmatched pid
                        // gives 0.
                        return conn.Execute(sql, new
                        {
                            colors = colors,
                            colornames = colornames,
                            pid = cid
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("更新色卡等级出错", ex);
                        // A failure also returns 0, so callers cannot tell it apart from an
                        // unmatched pid.
                        return 0;
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }

                });
            }

        }
    }
}
