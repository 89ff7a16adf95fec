/*
 * Builds HTTP request parameter objects from visitor conversation rows and adds them to the shared
 * TaskList queue. Each Queue/Send method first checks that the row is a supported visitor kind,
 * then sets cmd from a lookup and sid from the row, and fills a JObject with row texts plus one or
 * two method-specific values. AddRequestIfMissing is the single point of entry to the queue, so a
 * request already present is not added again. Errors are caught inside each method and written to
 * the debug log with a method-specific prefix, so callers never receive exceptions;
 * SendSystemAutoReply filters rows and then delegates to SendTypedReply.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR
{
    /// <summary>
    /// 接待主窗口
    /// </summary>
    public partial class MainFrm : Form
    {
        #region 执行JS过程

        /// <summary>
        /// 取会话行中指定列的文本
        /// </summary>
        private object RowText(DataRow rw, int columnId)
        {
            // Resolves the column key through LookupById, reads the cell, and normalises it with
            // CheckStringValue; the result is typed object, so callers cast it to string.
            return CheckStringValue(GetRowValue(rw, LookupById(columnId)));
        }

        /// <summary>
        /// 把会话行中指定列的文本加入请求参数
        /// </summary>
        private void AddRowField(JObject jsonObject, int keyId, DataRow rw, int columnId)
        {
            // The property name comes from keyId and the value from columnId; several callers pass
            // the same id for both, such as 16096 and 20290.
            AddJsonProperty(jsonObject, LookupById(keyId), ParseJsonToken(RowText(rw, columnId)));
        }

        /// <summary>
        /// 请求参数不在队列中时加入队列
        /// </summary>
        private void AddRequestIfMissing(HttpRequestPM requestParM)
        {
            // Duplicates are judged by ArrayListContains, so calling a queue method twice for the
            // same row before the queue drains leaves one entry when the two requests compare
            // equal.
            if (!ArrayListContains(TaskList, requestParM))
            {
                AddToArrayList(TaskList, requestParM);
            }
        }

        /// <summary>
        /// 同步客户输入状态
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="inputText">客户当前输入的内容</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueRowRequest(DataRow rw, string inputText)
        {
            try
            {
                // Nothing is queued for empty input, a null row, the SoGouTGManage sync switch
                // turned off, or a row that IsSoGouTgVisitorRow rejects.
                if (IsNullOrEmptyText(inputText) || rw == null || !SoGouTGManage.IsOpenSyncInputStateToSoGou ||
                    !IsSoGouTgVisitorRow(rw))
                {
                    return;
                }

                // Sends only when the input differs from the text held in column 18244; for
                // example, a stored "hi" and an input of "hi" return here without queuing.
                string lastText = (string)RowText(rw, 18244);
                if (!StringNotEquals(lastText, inputText))
                {
                    return;
                }

                HttpRequestPM requestParM = new HttpRequestPM();
                requestParM.cmd = (string)LookupById(1079480);
                requestParM.sid = (string)RowText(rw, 16096);
                JObject jsonObject = new JObject();
                // These three fields also head every other SoGou request in this file, which keeps
                // the payloads consistent.
                AddRowField(jsonObject, 103624, rw, 16372);
                AddRowField(jsonObject, 16096, rw, 16096);
                AddRowField(jsonObject, 103946, rw, 18536);
                // This value comes from the caller's input text rather than from the row.
                AddJsonProperty(jsonObject, LookupById(278978), ParseJsonToken(inputText));
                AddRowField(jsonObject, 20290, rw, 20290);
                requestParM.otherdata = jsonObject;
                AddRequestIfMissing(requestParM);
            }
            catch (Exception er)
            {
                // Any failure while building or queuing is logged and not rethrown, so the caller
                // carries on.
                LogDebug(ConcatStrings(LookupById(1104028), GetExceptionMessage(er)));
            }
        }

        /// <summary>
        /// 拆分推广信息后发送
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueSplitRequest(DataRow rw, string msg)
        {
            try
            {
                if (!IsSoGouTgVisitorRow(rw))
                {
                    return;
                }

                // Empty until the promotion info yields a usable element, so the fallback below
                // can take over.
                string splitValue = string.Empty;
                string tgInfo = (string)UrlDecodeText(RowText(rw, 17684));
                if (!IsNullOrEmptyText(tgInfo))
                {
                    // The URL-decoded info is split on SoGouTGManage.CurrentSoGouTGInfoSplit, and
                    // index 10 is used only when there are at least 11 parts; with 10 parts
                    // splitValue stays empty.
                    string[] parts = (string[])SplitByChars(tgInfo,
                        new char[] { SoGouTGManage.CurrentSoGouTGInfoSplit });
                    if (parts != null && parts.Length > 10)
                    {
                        splitValue = parts[10];
                    }
                }

                // Column 17178 is the fallback when the info is missing, too short, or has an
                // empty eleventh part.
                if (IsNullOrEmptyText(splitValue))
                {
                    splitValue = (string)RowText(rw, 17178);
                }

                HttpRequestPM requestParM = new HttpRequestPM();
                requestParM.cmd = (string)LookupById(1079542);
                requestParM.sid = (string)RowText(rw, 16096);
                JObject jsonObject = new JObject();
                AddRowField(jsonObject, 103624, rw, 16372);
                AddRowField(jsonObject, 16096, rw, 16096);
                AddRowField(jsonObject, 103946, rw, 18536);
                AddJsonProperty(jsonObject, LookupById(541074), ParseJsonToken(splitValue));
                AddJsonProperty(jsonObject, LookupById(541094), ParseJsonToken(msg));
                requestParM.otherdata = jsonObject;
                AddRequestIfMissing(requestParM);
            }
            catch (Exception er)
            {
                LogDebug(ConcatStrings(LookupById(1104126), GetExceptionMessage(er)));
            }
        }

        /// <summary>
        /// 发送会话基础请求
        /// </summary>
        /// <param name="rw"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueBasicRequest(DataRow rw)
        {
            try
            {
                if (!IsSoGouTgVisitorRow(rw))
                {
                    return;
                }

                // Carries only the three shared fields, with no message or extra value.
                HttpRequestPM requestParM = new HttpRequestPM();
                requestParM.cmd = (string)LookupById(1079618);
                requestParM.sid = (string)RowText(rw, 16096);
                JObject jsonObject = new JObject();
                AddRowField(jsonObject, 103624, rw, 16372);
                AddRowField(jsonObject, 16096, rw, 16096);
                AddRowField(jsonObject, 103946, rw, 18536);
                requestParM.otherdata = jsonObject;
                AddRequestIfMissing(requestParM);
            }
            catch (Exception er)
            {
                LogDebug(ConcatStrings(LookupById(1104230), GetExceptionMessage(er)));
            }
        }

        /// <summary>
        /// 当前登录客服的会话发送请求
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="msg">为空时用默认内容</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueLoginUserRequest(DataRow rw, string msg)
        {
            try
            {
                // Requires a SoGou visitor row, the row's column 16166 to equal the logged-in name
                // from the default settings, and column 17804 to equal the value looked up by
                // 6962.
                if (!IsSoGouTgVisitorRow(rw) ||
                    !StringEquals(GetLoginName(GetSettingsDefault()), RowText(rw, 16166)) ||
                    !StringEquals(RowText(rw, 17804), LookupById(6962)))
                {
                    return;
                }

                // An empty or null msg is replaced by the text looked up by 10860, so this request
                // always carries some content.
                if (IsNullOrEmptyText(msg))
                {
                    msg = (string)LookupById(10860);
                }

                HttpRequestPM requestParM = new HttpRequestPM();
                requestParM.cmd = (string)LookupById(1079700);
                requestParM.sid = (string)RowText(rw, 16096);
                JObject jsonObject = new JObject();
                AddRowField(jsonObject, 103624, rw, 16372);
                AddRowField(jsonObject, 16096, rw, 16096);
                AddRowField(jsonObject, 103946, rw, 18536);
                AddJsonProperty(jsonObject, LookupById(541218), ParseJsonToken(msg));
                requestParM.otherdata = jsonObject;
                AddRequestIfMissing(requestParM);
            }
            catch (Exception er)
            {
                LogDebug(ConcatStrings(LookupById(1104344), GetExceptionMessage(er)));
            }
        }

        /// <summary>
        /// 按消息类型发送回复
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="msg"></param>
        /// <param name="msgKind"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendTypedReply(DataRow rw, string msg, UCTGCommonEnum.UCTGMsgKindForZNZX msgKind)
        {
            try
            {
                // Uses IsUctgVisitorRow instead of the SoGou check and refuses empty messages, so
                // a blank reply is never queued.
                if (!IsUctgVisitorRow(rw) || IsNullOrEmptyText(msg))
                {
                    return;
                }

                HttpRequestPM requestParM = new HttpRequestPM();
                requestParM.cmd = (string)LookupById(1079764);
                requestParM.sid = (string)RowText(rw, 16096);
                JObject jsonObject = new JObject();
                AddRowField(jsonObject, 103624, rw, 16372);
                AddRowField(jsonObject, 16096, rw, 16096);
                // Columns 18556 and 18536 go under keys 104212 and 104228 here, a different key
                // set from the SoGou requests.
                AddRowField(jsonObject, 104212, rw, 18556);
                AddRowField(jsonObject, 104228, rw, 18536);
                // Fixed integer 1, the numeric msgKind, an empty-string field and the message text
                // complete the payload.
                AddJsonProperty(jsonObject, LookupById(278444), WrapAsJToken(1));
                AddJsonProperty(jsonObject, LookupById(278996), WrapAsJToken((int)msgKind));
                AddJsonProperty(jsonObject, LookupById(540318), ParseJsonToken(string.Empty));
                AddJsonProperty(jsonObject, LookupById(278978), ParseJsonToken(msg));
                requestParM.otherdata = jsonObject;
                AddRequestIfMissing(requestParM);
            }
            catch (Exception er)
            {
                LogDebug(ConcatStrings(LookupById(1104428), GetExceptionMessage(er)));
            }
        }

        /// <summary>
        /// 系统自动回复
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="msg"></param>
        /// <param name="msgIndex"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendSystemAutoReply(DataRow rw, string msg, int msgIndex)
        {
            try
            {
                // A negative msgIndex, an empty message, or a row not owned by the logged-in name
                // stops the reply before any row values are read.
                if (!IsUctgVisitorRow(rw) || IsNullOrEmptyText(msg) ||
                    !StringEquals(GetLoginName(GetSettingsDefault()), RowText(rw, 16166)) ||
                    msgIndex <= -1)
                {
                    return;
                }

                // Sends only when msgIndex is greater than the value in column 17312 and the row
                // time is not before PublicData.OnlineTime; for example, a stored 3 skips msgIndex
                // 3 and lets msgIndex 4 through.
                DateTime rowTime = ToDateTime(GetRowValue(rw, LookupById(16334)));
                if (msgIndex <= ConvertToInt(GetRowValue(rw, LookupById(17312))) ||
                    !IsDateAfterOrEqual(rowTime, PublicData.OnlineTime))
                {
                    return;
                }

                // SendTypedReply checks the row and message again and logs its own failures;
                // exceptions raised in this method are discarded by the empty catch without
                // logging.
                SendTypedReply(rw, msg, UCTGCommonEnum.UCTGMsgKindForZNZX.SystemAutoReplyMsg);
            }
            catch
            {
            }
        }

        #endregion
    }
}
