/*
 * Updates the consignee name, the admin note or both on one goodslist row, matched by ID in the
 * history-record database, and returns the affected row count. The inputs decide which SQL
 * statement is built. The statement runs on a task-pool thread between
 * LockHistoryClass.LockFlagEnter and LockFlagExit. Database errors are logged and reported as 0
 * instead of being thrown.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using Dapper;
using HistoryRecord.Services.ServicesInterfaces;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        /// <summary>
        /// 上传检查人名称
        /// </summary>
        /// <param name="cname"></param>
        /// <param name="cid"></param>
        /// <param name="adminnote"></param>
        /// <returns></returns>
        public async Task<int> UpdateConsigneeName(string cname, string cid, string adminnote)
        {
            string connStr = GetDBConnStr(HistoryRecord.Common.CommonEnum.SWTDBType.历史记录);
            using (IDbConnection conn = sqlHelper.GetConn(connStr))
            {
                string sql;
                DynamicParameters param;
                sql = string.Empty;
                param = new DynamicParameters();
                param.Add("@cid", cid);
                // A non-empty name with an empty note updates only ConsigneeName, so an existing
                // AdminNote stays as it is.
                if (!string.IsNullOrEmpty(cname) && string.IsNullOrEmpty(adminnote))
                {
                    sql = @"update goodslist set ConsigneeName=@cname where ID=@cid";
                    param.Add("@cname", cname);
                }
                else if (string.IsNullOrEmpty(cname) && !string.IsNullOrEmpty(adminnote))
                {
                    sql = @"update goodslist set AdminNote=@adminnote where ID=@cid";
                    param.Add("@adminnote", adminnote);
                }
                else
                {
                    // This branch also covers both values being empty, so cname "" and adminnote
                    // "" overwrite both columns with "".
                    sql = @"update goodslist set ConsigneeName=@cname,AdminNote=@adminnote where ID=@cid";
                    param.Add("@cname", cname);
                    param.Add("@adminnote", adminnote);
                }

                // The delegate is awaited inside the using block, so the connection is disposed
                // only after Execute has finished.
                int cc = await Task.Factory.StartNew(() =>
                {
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        return conn.Execute(sql, param);
                    }
                    catch (Exception e)
                    {
                        Logger.debug("数据库操作错误!", e);
                        // A failure returns 0, which callers cannot tell apart from an ID that
                        // matched no row.
                        return 0;
                    }
                    finally
                    {
                        // The exit call sits in finally so the lock flag is released even when
                        // Execute throws.
                        LockHistoryClass.LockFlagExit();
                    }
                });

                return cc;
            }
        }
    }
}
