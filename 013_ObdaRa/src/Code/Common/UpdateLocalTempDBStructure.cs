/*
 * Updates the column layout of three local tables: chat, chat message and customer. The public
 * entry point, CheckAndDealLocalDB, calls one private updater per table. Each updater builds its
 * table's data provider and reads the table structure. Only when that structure has columns does
 * it build a list of SQL statements and run them in a single transaction call. Exceptions are
 * logged through ErrorLog and turned into a false result instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace ObdaRa.Code.Common
{
    /// <summary>
    /// 更新本地数据库结构类
    /// </summary>
    public class UpdateLocalTempDBStructure
    {
        /// <summary>
        /// 检查并处理本地数据库
        /// </summary>
        /// <returns></returns>
        public static bool CheckAndDealLocalDB()
        {
            bool res = false;
            try
            {
                // The chat and chat message updates share one try block, so an exception in the
                // first skips the second. The customer update has its own block and still runs.
                try
                {
                    //1.更新聊天数据库chat表字段
                    UpdateChatDBChatTableFields();
                    //2.更新聊天数据库chat message表字段
                    UpdateChatDBChatMessageTableFields();
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.CheckAndDealLocalDB.ChatDB");
                }
                try
                {
                    //3.更新客户数据库的customer表字段
                    UpdateClientDBCustomerTableFields();
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.CheckAndDealLocalDB.ClientDB");
                }
                // This is reached even when an updater logged an error and returned false, because
                // their bool results are not checked. The method returns false only when the outer
                // catch runs.
                res = true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.CheckAndDealLocalDB");
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 更新客户数据库中的customer表的字段
        /// </summary>
        /// <returns></returns>
        private static bool UpdateClientDBCustomerTableFields()
        {
            // res stays true on every normal path, including the early exit. It becomes false only
            // in the catch block.
            bool res = false;
            DataTable dtTableStructure = null;
            List<String> sList = null;
            bool bListResLength = false;
            string strError = string.Empty;
            // The value 60 is passed to ExecuteSqlWithTransactionWithParamWithTime2 as its
            // execution time limit.
            int iExecuteTimeOut = 60; //数据库执行时间
            try
            {
                // _DataProvide is checked before the structure is read. If it is null,
                // dtTableStructure stays null and the early exit below is taken.
                DP_tbcustomer dP_Tbcustomer = new DP_tbcustomer(true,true); //初始化
                if (dP_Tbcustomer != null && dP_Tbcustomer._DataProvide != null)
                {
                    //获取表结构
                    dtTableStructure = dP_Tbcustomer.GetDBTableStructure();
                }
                // A null structure, or one with zero columns, means there is nothing to compare
                // against. The method then returns true without touching the database.
                if (dtTableStructure != null && dtTableStructure.Columns != null && dtTableStructure.Columns.Count > 0)
                {
                    //获取Sql语句
                    sList = new List<string>();
                }
                else
                {
                    return true; //增加成功
                }
                if (sList != null)
                {
                    // This flag makes sure execution runs only when at least one statement was
                    // added, so an empty batch is never sent.
                    bListResLength = sList.Count > 0;
                }
                //执行sql
                if (bListResLength)
                {
                    // The statement list is sent in one transactional call with null parameters.
                    // The error text written to strError is not read afterwards, so only a thrown
                    // exception turns the result into false.
                    dP_Tbcustomer._DataProvide.ExecuteSqlWithTransactionWithParamWithTime2(sList, null, iExecuteTimeOut, ref strError, true);
                }
                res = true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.UpdateClientDBCustomerTableFields");
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 更新聊天数据库中的chat表的字段
        /// </summary>
        /// <returns></returns>
        private static bool UpdateChatDBChatTableFields()
        {
            bool res = false;
            DataTable dtTableStructure = null;
            List<String> sList = null;
            bool bListResLength = false;
            string strError = string.Empty;
            int iExecuteTimeOut = 60; //数据库执行时间
            try
            {
                // Follows the same steps as the customer updater, but for the chat table through
                // DP_tbchat.
                DP_tbchat dP_Tbchat = new DP_tbchat(true, true); //初始化
                if (dP_Tbchat != null && dP_Tbchat._DataProvide != null)
                {
                    //获取表结构
                    dtTableStructure = dP_Tbchat.GetDBTableStructure();
                }
                // A null or column-less chat table structure returns true and leaves the chat
                // database unchanged.
                if (dtTableStructure != null && dtTableStructure.Columns != null && dtTableStructure.Columns.Count > 0)
                {
                    //获取Sql语句
                    sList = new List<string>();
                }
                else
                {
                    return true; //增加成功
                }
                if (sList != null)
                {
                    bListResLength = sList.Count > 0;
                }
                //执行sql
                if (bListResLength)
                {
                    // The chat statements run in one transaction with the same 60 limit and null
                    // parameters.
                    dP_Tbchat._DataProvide.ExecuteSqlWithTransactionWithParamWithTime2(sList, null, iExecuteTimeOut, ref strError, true);
                }
                res = true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.UpdateChatDBChatTableFields");
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 更新聊天数据库中的chat message表的字段
        /// </summary>
        /// <returns></returns>
        private static bool UpdateChatDBChatMessageTableFields()
        {
            bool res = false;
            DataTable dtTableStructure = null;
            List<String> sList = null;
            bool bListResLength = false;
            string strError = string.Empty;
            int iExecuteTimeOut = 60; //数据库执行时间
            try
            {
                // Follows the same steps for the chat message table. It runs right after the chat
                // table update inside the shared try block.
                DP_tbchatmessage dP_Tbchatmessage = new DP_tbchatmessage(true,true); //初始化
                if (dP_Tbchatmessage != null && dP_Tbchatmessage._DataProvide != null)
                {
                    //获取表结构
                    dtTableStructure = dP_Tbchatmessage.GetDBTableStructure();
                }
                if (dtTableStructure != null && dtTableStructure.Columns != null && dtTableStructure.Columns.Count > 0)
                {
                    //获取Sql语句
                    sList = new List<string>();
                }
                else
                {
                    return true; //增加成功
                }
                if (sList != null)
                {
                    bListResLength = sList.Count > 0;
                }
                //执行sql
                if (bListResLength)
                {
                    // The chat message statements are executed in one transactional call, just as
                    // for the other two tables.
                    dP_Tbchatmessage._DataProvide.ExecuteSqlWithTransactionWithParamWithTime2(sList, null, iExecuteTimeOut, ref strError, true);
                }
                res = true;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name, so each table's failures can
                // be told apart in the log.
                ErrorLog.AddErrorLog(ex, "UpdateLocalTempDBStructure.UpdateChatDBChatMessageTableFields");
                res = false;
            }
            return res;
        }
    }
}
