/*
 * Keeps process-wide sync state and moves synced data between server lists and the local database
 * tables. A flag, changed only under a lock, lets one caller at a time claim the running sync, and
 * status texts plus a separate backup set describe its progress. Customer, chat and chat-message
 * lists are written to their local tables through the providers' shared instances. The newest
 * stored ticks and chat month are read back from the same tables, with the chat and chat-message
 * reads running in parallel and their results returned together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace ObdaRa.Code.Common
{
    /// <summary>
    /// All members are static, so the flag and every text below form one state shared by the whole
    /// process rather than per object.
    /// </summary>
    public class SyncDataTask
    {
        #region 静态成员
        /// <summary>
        /// 是否正在执行同步数据操作
        /// </summary>
        public static bool IsSyncDataState { get; private set; }

        /// <summary>
        /// One lock guards the sync flag and all status texts; every setter takes it, while the
        /// public getters read without it.
        /// </summary>
        private static readonly object syncDataStateChangeLock = new object();

        /// <summary>
        /// 获取 同步数据状态 的错误信息
        /// </summary>
        public static string syncDataTextErrMsg { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的基础提示信息
        /// </summary>
        public static string syncDataTextInstruction { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的第1个进度提示信息
        /// </summary>
        public static string syncDataTextInstructionProgress1 { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的第2个进度提示信息
        /// </summary>
        public static string syncDataTextInstructionProgress2 { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的    提示信息      备份
        /// </summary>
        public static string syncDataTextInstructionLast { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的第1个进度提示信息    备份
        /// </summary>
        public static string syncDataTextInstructionProgress1Last { get; private set; }

        /// <summary>
        /// 获取 同步数据状态 的第2个进度提示信息    备份
        /// </summary>
        public static string syncDataTextInstructionProgress2Last { get; private set; }


        static SyncDataTask()
        {
            // Starts with no sync running and every text set to string.Empty, so readers get an
            // empty string rather than null until a setter stores another value.
            IsSyncDataState = false;
            syncDataTextErrMsg = string.Empty;
            syncDataTextInstruction = string.Empty;
            syncDataTextInstructionProgress1 = string.Empty;
            syncDataTextInstructionProgress2 = string.Empty;
            syncDataTextInstructionLast = string.Empty;
            syncDataTextInstructionProgress1Last = string.Empty;
            syncDataTextInstructionProgress2Last = string.Empty;
        }


        /// <summary>
        /// 设置开始同步状态信息
        /// </summary>
        public static bool SetSyncDataStateInfoStart()
        {
            // Stays false unless this call is the one that actually moves the flag from idle to
            // running.
            bool IsSetState = false;

            try
            {
                lock (syncDataStateChangeLock)
                {
                    // The check and the set happen inside one lock, so only one caller can claim
                    // the sync; e.g. two threads calling while idle get true and false, and
                    // further calls return false until SetSyncDataStateInfoStop clears the flag.
                    if (!IsSyncDataState)
                    {
                        IsSetState = true;
                        IsSyncDataState = true;
                    }
                }
            }
            catch
            {

            }

            // False covers two cases: a sync was already running, or the empty catch swallowed an
            // exception.
            return IsSetState;
        }


        /// <summary>
        /// 设置停止同步状态信息
        /// </summary>
        public static bool SetSyncDataStateInfoStop()
        {
            bool IsSetState = false;

            try
            {
                lock (syncDataStateChangeLock)
                {
                    // Mirror of the start method: true only for the caller that clears a running
                    // flag; a second stop, or a stop with nothing running, returns false.
                    if (IsSyncDataState)
                    {
                        IsSetState = true;
                        IsSyncDataState = false;
                    }
                }
            }
            catch
            {

            }

            return IsSetState;
        }


        /// <summary>
        /// 设置 同步数据状态 的错误信息
        /// </summary>
        public static bool SetSyncDataStateErrMsgInfo(string syncDataErrMsg)
        {
            bool isSetInfo = false;

            try
            {
                lock (syncDataStateChangeLock)
                {
                    // Stored exactly as passed, so a null argument replaces the empty default; the
                    // shared lock orders this write with the flag and text updates.
                    syncDataTextErrMsg = syncDataErrMsg;
                    isSetInfo = true;
                }
            }
            catch
            {

            }

            // Returns true after the store; false only if an exception was swallowed.
            return isSetInfo;
        }


        /// <summary>
        /// 设置 同步数据状态 的提示信息
        /// </summary>
        public static bool SetSyncDataTextInstructionInfo(string textInfo, string progressInfo1, string progressInfo2)
        {
            bool isSetInfo = false;

            try
            {
                lock (syncDataStateChangeLock)
                {
                    // The three texts are written in one locked block, so two concurrent callers
                    // cannot leave a mix of their values.
                    syncDataTextInstruction = textInfo;
                    syncDataTextInstructionProgress1 = progressInfo1;
                    syncDataTextInstructionProgress2 = progressInfo2;
                    isSetInfo = true;
                }
            }
            catch
            {

            }

            return isSetInfo;
        }


        /// <summary>
        /// 设置 同步数据状态 的提示信息    备份
        /// </summary>
        public static bool SetSyncDataTextInstructionInfoLast(string textInfo, string progressInfo1, string progressInfo2)
        {
            bool isSetInfo = false;

            try
            {
                lock (syncDataStateChangeLock)
                {
                    // Writes only the backup fields; the current texts stay as they are, and
                    // neither setter copies one set into the other.
                    syncDataTextInstructionLast = textInfo;
                    syncDataTextInstructionProgress1Last = progressInfo1;
                    syncDataTextInstructionProgress2Last = progressInfo2;
                    isSetInfo = true;
                }
            }
            catch
            {

            }

            return isSetInfo;
        }


        /// <summary>
        /// 处理服务器响应的客户资料列表
        /// </summary>
        /// <returns></returns>
        public static bool DealDBData_CustomerData(List<tbcustomerModel> listData)
        {
            bool isSuccess = false;

            try
            {
                if (Config.IsOpenSyncDataLog)
                {
                    // Logged before the null check, so a null list is reported with count 0.
                    ErrorLog.AddLog(string.Format("DealDBData_CustomerData [Enter] (count = {0})", listData == null ? 0 : listData.Count));
                }

                // A null or empty list returns false without touching the database, so the result
                // alone does not tell an empty list from a failed write.
                if (listData == null || listData.Count == 0)
                {
                    return isSuccess;
                }

                // Uses the shared Instance() provider, while the max-ticks readers below construct
                // their own.
                DA.DP_tbcustomer dp_tbcustomer = DA.DP_tbcustomer.Instance();

                // If the provider or its _DataProvide is null, nothing is written and the method
                // returns false.
                if (dp_tbcustomer != null && dp_tbcustomer._DataProvide != null)
                {
                    isSuccess = dp_tbcustomer.AddList(listData);
                }

                if (Config.IsOpenSyncDataLog)
                {
                    // Skipped on the early return and when an exception is thrown; the catch
                    // reports through AddErrorLog instead.
                    ErrorLog.AddLog(string.Format("DealDBData_CustomerData [Exit] (count = {0}, isSuccess = {1})", listData == null ? 0 : listData.Count, isSuccess));
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> DealDBData_CustomerData");
            }

            return isSuccess;
        }


        /// <summary>
        /// 处理服务器响应的 聊天会话记录 列表
        /// </summary>
        /// <returns></returns>
        public static bool DealDBData_ChatData(List<tbchatModel> listData)
        {
            bool isSuccess = false;

            try
            {
                if (Config.IsOpenSyncDataLog)
                {
                    ErrorLog.AddLog(string.Format("DealDBData_ChatData [Enter] (count = {0})", listData == null ? 0 : listData.Count));
                }

                if (listData == null || listData.Count == 0)
                {
                    // Same flow as the customer handler: a null or empty list returns false before
                    // any provider is fetched.
                    return isSuccess;
                }

                DA.DP_tbchat dp_tbchat = DA.DP_tbchat.Instance();

                if (dp_tbchat != null && dp_tbchat._DataProvide != null)
                {
                    // The result of AddList becomes the return value; a null provider leaves it
                    // false.
                    isSuccess = dp_tbchat.AddList(listData);
                }

                if (Config.IsOpenSyncDataLog)
                {
                    ErrorLog.AddLog(string.Format("DealDBData_ChatData [Exit] (count = {0}, isSuccess = {1})", listData == null ? 0 : listData.Count, isSuccess));
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> DealDBData_ChatData");

            }

            return isSuccess;

        }


        /// <summary>
        /// 处理服务器响应的 聊天会话记录明细 列表
        /// </summary>
        /// <returns></returns>
        public static bool DealDBData_ChatMessageData(List<tbchatmessageModel> listData)
        {
            bool isSuccess = false;

            try
            {
                if (Config.IsOpenSyncDataLog)
                {
                    ErrorLog.AddLog(string.Format("DealDBData_ChatMessageData [Enter] (count = {0})", listData == null ? 0 : listData.Count));
                }

                if (listData == null || listData.Count == 0)
                {
                    // Same flow again for chat messages: an empty input is reported as false.
                    return isSuccess;
                }

                DA.DP_tbchatmessage dp_tbchatmessage = DA.DP_tbchatmessage.Instance();

                if (dp_tbchatmessage != null && dp_tbchatmessage._DataProvide != null)
                {
                    // Writes through the shared chat-message provider; success depends only on
                    // AddList.
                    isSuccess = dp_tbchatmessage.AddList(listData);
                }

                if (Config.IsOpenSyncDataLog)
                {
                    ErrorLog.AddLog(string.Format("DealDBData_ChatMessageData [Exit] (count = {0}, isSuccess = {1})", listData == null ? 0 : listData.Count, isSuccess));
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> DealDBData_ChatMessageData");

            }

            return isSuccess;

        }


        /// <summary>
        /// 获取客户端本地数据库中，与 同步数据 相关的数据表的当前记录MaxTicks
        /// </summary>
        public static bool GetCurrentSyncChatDBMaxTicks(ref DateTime lastChatRecordMonth, ref long chatTBMaxTicks, ref long chatMessageTBMaxTicks)
        {
            bool isSuccess = false;

            #region lastChatRecordMonth
            // All outputs are reset before any work, so on failure the caller receives MinValue
            // and 0 instead of the values it passed in.
            lastChatRecordMonth = DateTime.MinValue;
            #endregion

            #region chatTBMaxTicks
            chatTBMaxTicks = 0;
            #endregion

            #region chatMessageTBMaxTicks
            chatMessageTBMaxTicks = 0;
            #endregion

            try
            {
                bool getMaxTicksState = true;

                // Temporaries are needed because C# does not allow ref parameters inside a lambda;
                // the tasks fill these locals and the results are copied out after both finish.
                DateTime lastChatRecordMonthTemp = DateTime.MinValue;
                long chatTBMaxTicksTemp = 0;
                long chatMessageTBMaxTicksTemp = 0;

                // The two table reads run concurrently; getMaxTicksState is only ever set to false
                // by either task, so a failure in either one reaches the check below.
                var DBGetMaxTicks = Task.Factory.StartNew(() =>
                {
                    bool isSuccess_ChatTB = GetCurrentSyncChatDBMaxTicks_ChatTB(ref lastChatRecordMonthTemp, ref chatTBMaxTicksTemp);

                    if (!isSuccess_ChatTB)
                    {
                        getMaxTicksState = false;
                    }
                });

                var DBGetMaxTicks_ChatMessageTB = Task.Factory.StartNew(() =>
                {
                    bool isSuccess_ChatMessageTB2 = GetCurrentSyncChatDBMaxTicks_ChatMessageTB(ref chatMessageTBMaxTicksTemp);

                    if (!isSuccess_ChatMessageTB2)
                    {
                        getMaxTicksState = false;
                    }
                });

                // Blocks until both reads are done; if a task faults, WaitAll throws
                // AggregateException, which the catch logs while the outputs stay reset.
                Task.WaitAll(DBGetMaxTicks, DBGetMaxTicks_ChatMessageTB);

                // All-or-nothing: e.g. if the chat read returns ticks 500 but the message read
                // fails, the method returns false and chatTBMaxTicks stays 0.
                if (getMaxTicksState)
                {
                    isSuccess = true;
                    lastChatRecordMonth = lastChatRecordMonthTemp;
                    chatTBMaxTicks = chatTBMaxTicksTemp;
                    chatMessageTBMaxTicks = chatMessageTBMaxTicksTemp;
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                // Logged under the tag GetCurrentSyncChatDBMaxTicks_AllTB.
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> GetCurrentSyncChatDBMaxTicks_AllTB");
            }

            return isSuccess;
        }


        /// <summary>
        /// 获取客户端本地数据库中，与 同步数据 相关的数据表的当前记录MaxTicks (表：chat)
        /// </summary>
        private static bool GetCurrentSyncChatDBMaxTicks_ChatTB(ref DateTime lastChatRecordMonth, ref long chatTBMaxTicks)
        {
            bool isSuccess = false;

            #region lastChatRecordMonth
            // Reset first so a failed or empty read leaves MinValue and 0.
            lastChatRecordMonth = DateTime.MinValue;
            #endregion

            #region chatTBMaxTicks
            chatTBMaxTicks = 0;
            #endregion

            try
            {
                DA.DP_tbchat dp_tbchat = null;

                DataTable dt = null;

                if (dp_tbchat == null)
                {
                    // Builds a new provider with arguments (true, true) on every call rather than
                    // using the shared Instance().
                    dp_tbchat = new DA.DP_tbchat(true, true);
                }

                if (dp_tbchat != null && dp_tbchat._DataProvide != null)
                {
                    dt = dp_tbchat.GetDBTableMaxLastRecord();
                }

                // Success only requires a returned table; a table with no rows yields true with
                // MinValue and 0.
                isSuccess = dt != null;

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Both values come from the first row, columns create_time and datetime_ticks,
                    // converted through LrExtend.
                    lastChatRecordMonth = LrExtend.ToDateTime(dt.Rows[0]["create_time"]);
                    chatTBMaxTicks = LrExtend.ToLong(dt.Rows[0]["datetime_ticks"]);
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> GetCurrentSyncChatDBMaxTicks_ChatTB");
            }

            return isSuccess;
        }


        /// <summary>
        /// 获取客户端本地数据库中，与 同步数据 相关的数据表的当前记录MaxTicks (表：chatmessage)
        /// </summary>
        private static bool GetCurrentSyncChatDBMaxTicks_ChatMessageTB(ref long chatMessageTBMaxTicks)
        {
            bool isSuccess = false;

            #region chatMessageTBMaxTicks
            // Reset first, so a null provider or an exception leaves 0.
            chatMessageTBMaxTicks = 0;
            #endregion

            try
            {
                DA.DP_tbchatmessage dp_tbchatmessage = null;

                if (dp_tbchatmessage == null)
                {
                    // Also a fresh provider per call, built with (true, true).
                    dp_tbchatmessage = new DA.DP_tbchatmessage(true, true);
                }

                if (dp_tbchatmessage != null && dp_tbchatmessage._DataProvide != null)
                {
                    // Success is set only after GetDBTableMaxTicks returns; if _DataProvide is
                    // null the method returns false with 0.
                    chatMessageTBMaxTicks = dp_tbchatmessage.GetDBTableMaxTicks();
                    isSuccess = true;
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> GetCurrentSyncChatDBMaxTicks_ChatMessageTB");
            }

            return isSuccess;
        }


        /// <summary>
        /// 获取客户端本地数据库中，与 同步数据 相关的数据表的当前记录MaxTicks (表：customer)
        /// </summary>
        public static bool GetCurrentSyncCustomerDBMaxTicks_CustomerTB(ref long customerTBMaxTicks)
        {
            bool isSuccess = false;

            #region customerTBMaxTicks
            customerTBMaxTicks = 0;
            #endregion

            try
            {
                DA.DP_tbcustomer dp_tbchatmessage = null;

                if (dp_tbchatmessage == null)
                {
                    // Same pattern for the customer table: a new provider per call, built with
                    // (true, true).
                    dp_tbchatmessage = new DA.DP_tbcustomer(true, true);
                }

                if (dp_tbchatmessage != null && dp_tbchatmessage._DataProvide != null)
                {
                    // The max ticks are read directly; success is set only after the read returns
                    // without throwing.
                    customerTBMaxTicks = dp_tbchatmessage.GetDBTableMaxTicks();
                    isSuccess = true;
                }
            }
            catch (Exception ex2)
            {
                isSuccess = false;
                ErrorLog.AddErrorLog(ex2, "SyncDataTask -> GetCurrentSyncCustomerDBMaxTicks_CustomerTB");
            }

            return isSuccess;
        }
        #endregion
    }
}
