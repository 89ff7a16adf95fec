/*
 * Builds a broadcast command from a command type and a string dictionary, then either sends it to
 * the server or handles it in this process. Both methods run the same steps in order. First the
 * IsOpenBroadcastCommandFunc switch is checked, then the trimmed command type, then the
 * dictionary. Next BuildBroadcastPayload turns them into a JObject, which is serialized as
 * single-line JSON. Any check that fails returns false at once. Logging is controlled by separate
 * error, success and exception switches. Exceptions raised inside the try blocks are caught and
 * logged, and the caller just gets false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class DealBroadcastCommand
    {
        /// <summary>
        /// Returns true only when SendMsgToSwtServer.SendBroadcastCommandMsg reports success. A
        /// failed check or a caught exception gives false. For example, a commandType of "  Reload
        /// " is sent as "Reload", while "   " becomes empty after trimming and is rejected.
        /// </summary>
        public static bool DealSendBroadcastCommandMsg(string commandType, Dictionary<string, string> waitBroadcastCommandData)
        {
            //是否发送广播命令
            bool isSendBroadcastCommand = false;
            // Declared outside the try so the catch block can log it. It stays empty until
            // serialization succeeds, so failure logs written before that point show an empty
            // command.
            string broadcastCommandContent = string.Empty;

            try
            {
                //是否开启广播命令功能     
                if (!IsOpenBroadcastCommandFunc)
                { return isSendBroadcastCommand; }

                // Trim only when there is text; a null type stays null and is rejected by the next
                // check.
                if (!string.IsNullOrEmpty(commandType))
                {
                    commandType = commandType.Trim();
                }
                // This runs after trimming, so a type made only of whitespace counts as empty
                // here.
                if (string.IsNullOrEmpty(commandType))
                {
                    //命令类型不能为空时，直接返回
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令类型不能为空"));

                    }
                    return isSendBroadcastCommand;
                }
                
                //命令参数字典为空则直接返回
                if (waitBroadcastCommandData == null || waitBroadcastCommandData.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令参数字典不存在"));
                    }

                    return isSendBroadcastCommand;
                }

                //拼接 BroadcastCommand

                JObject joBroadcastCommand = null;

                // The command type and every dictionary entry go to BuildBroadcastPayload; its
                // result alone decides what gets sent.
                joBroadcastCommand = BuildBroadcastPayload(commandType, waitBroadcastCommandData);

                // A null result and an object with no properties are both treated as a failed
                // conversion.
                if (joBroadcastCommand == null || joBroadcastCommand.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令参数字典转换为Josn失败"));
                    }
                    return isSendBroadcastCommand;
                }
                else
                {
                    //json转字符串
                    broadcastCommandContent = joBroadcastCommand.ToString(Newtonsoft.Json.Formatting.None);

                }

                // Formatting.None gives compact one-line JSON, which is the exact string passed to
                // the sender and written to the logs.
                if (string.IsNullOrEmpty(broadcastCommandContent))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "广播命令为空"));

                    }
                    return isSendBroadcastCommand;
                }

                //广播命令
                isSendBroadcastCommand = SendMsgToSwtServer.SendBroadcastCommandMsg(broadcastCommandContent);

                // The send result is already stored as the return value; this branch only picks
                // which log line to write.
                if (isSendBroadcastCommand)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Success)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)【成功】！命令类型为 {0}，广播命令为 {1}，结果为 {2}", commandType, broadcastCommandContent, isSendBroadcastCommand));
                    }
                }
                else
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)【失败】！命令类型为 {0}，广播命令为 {1}，结果为 {2}", commandType, broadcastCommandContent, isSendBroadcastCommand));
                    }
                }

            }
            catch (Exception ex)
            {
                // The fallback below runs only when exception logging is on. Otherwise the
                // exception is dropped silently and false is returned.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    try
                    {
                        // Without a serialized payload, the raw dictionary is serialized for the
                        // log. If the dictionary is null or empty, Constant.MysqlNullOrEmptyValue
                        // is used instead.
                        if (string.IsNullOrEmpty(broadcastCommandContent))
                        {
                            // The empty catch around this line keeps a serialization error in the
                            // logging code from leaving the handler.
                            broadcastCommandContent = (waitBroadcastCommandData != null && waitBroadcastCommandData.Count > 0) ? JsonConvert.SerializeObject(waitBroadcastCommandData) : Constant.MysqlNullOrEmptyValue;
                        }
                    }
                    catch
                    {

                    }


                    MyDeBug.debug(string.Format("发送广播命令(BroadcastCommand)【异常】！命令类型为 {0}，广播命令为 {1}，原因为 {2}", commandType, broadcastCommandContent, ex.Message));

                }
            }

            // Still false unless the send call returned true.
            return isSendBroadcastCommand;
        }


        /// <summary>
        /// Runs the same checks and payload build as DealSendBroadcastCommandMsg. Instead of
        /// sending to the server, it passes the command straight to DealReceiveBroadcastCommandMsg
        /// in this process and returns that result.
        /// </summary>
        public static bool DealSendBroadcastCommandMsg_OnlyDealLocalData(string commandType, Dictionary<string, string> waitBroadcastCommandData)
        {
            //处理结果，默认处理失败
            bool isDealSuccess = false;

            string broadcastCommandContent = string.Empty;


            try
            {
                //是否开启本地广播命令功能
                if (!IsOpenBroadcastCommandFunc)
                { return isDealSuccess; }


                if (!string.IsNullOrEmpty(commandType))
                {
                    commandType = commandType.Trim();
                }


                // As in the sending method, a null or whitespace-only type ends here. Note these
                // log lines are prefixed for local handling rather than sending.
                if (string.IsNullOrEmpty(commandType))
                {
                    //命令类型不能为空时，直接返回
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令类型不能为空"));

                    }
                    return isDealSuccess;
                }

                //命令参数字典为空则直接返回
                if (waitBroadcastCommandData == null || waitBroadcastCommandData.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令参数字典不存在"));
                    }

                    return isDealSuccess;
                }

                //拼接 BroadcastCommand

                JObject joBroadcastCommand = null;

                // The same builder is used as for sending, so a command built here has the same
                // shape as one sent to the server.
                joBroadcastCommand = BuildBroadcastPayload(commandType, waitBroadcastCommandData);

                if (joBroadcastCommand == null || joBroadcastCommand.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "命令参数字典转换为Josn失败"));
                    }
                    return isDealSuccess;
                }
                else
                {
                    //json转字符串
                    broadcastCommandContent = joBroadcastCommand.ToString(Newtonsoft.Json.Formatting.None);

                }

                // Only a non-empty JSON string reaches the encoding and local handling below.
                if (string.IsNullOrEmpty(broadcastCommandContent))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)不成功！命令类型为 {0}，广播命令为 {1}，原因为：{2}", commandType, broadcastCommandContent, "广播命令为空"));

                    }
                    return isDealSuccess;
                }

                //BroadcastCommand进行编码
                string newStr = HttpUtility.UrlEncode(broadcastCommandContent);



                //广播命令
                isDealSuccess = DealReceiveBroadcastCommandMsg(false, newStr);

                // DealReceiveBroadcastCommandMsg received the URL-encoded JSON with a first
                // argument of false, but these log lines record the unencoded JSON so they read
                // the same as the sending method's logs.
                if (isDealSuccess)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Success)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)【成功】！命令类型为 {0}，广播命令为 {1}，结果为 {2}", commandType, broadcastCommandContent, isDealSuccess));
                    }
                }
                else
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)【失败】！命令类型为 {0}，广播命令为 {1}，结果为 {2}", commandType, broadcastCommandContent, isDealSuccess));
                    }
                }

            }
            catch (Exception ex)
            {
                // When exception logging is off, the exception is not recorded anywhere.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    try
                    {
                        // The same fallback as in the sending method: the dictionary is
                        // serialized, or Constant.MysqlNullOrEmptyValue is used, when no payload
                        // string exists yet.
                        if (string.IsNullOrEmpty(broadcastCommandContent))
                        {
                            broadcastCommandContent = (waitBroadcastCommandData != null && waitBroadcastCommandData.Count > 0) ? JsonConvert.SerializeObject(waitBroadcastCommandData) : Constant.MysqlNullOrEmptyValue;
                        }
                    }
                    catch
                    {

                    }


                    MyDeBug.debug(string.Format("本地处理广播命令(BroadcastCommand)【异常】！命令类型为 {0}，广播命令为 {1}，原因为 {2}", commandType, broadcastCommandContent, ex.Message));

                }
            }

            // True only when the local receive handler reported success.
            return isDealSuccess;
        }
    }
}
