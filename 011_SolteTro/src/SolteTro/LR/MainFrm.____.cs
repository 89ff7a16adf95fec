using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        #region 同步自动回复给百度
        /// <summary>
        /// Sends the auto-reply through SendMessageByKind, then may queue a second request built
        /// from row fields. Each guard before the send returns early, so nothing is sent if any one
        /// fails.
        /// </summary>
        private void SendAutoReplyForRecord(DataRow dr, string content, int autoanswer)
        {
            DateTime inputtime;
            bool isAutoAnswerOn, isQrcodeOn;
            StringBuilder sb;
            string extra1, extra2, decoded;
            string[] array;
            HttpRequestPM hr;
            try
            {
                if (!IsXstVisitor2(dr)) { return; }
                if (IsXstVisitorOld(dr)) { return; }
                if (IsEmptyText(content)) { return; }
                // Goes on only when the login name from the default settings equals the string in
                // this row column.
                if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr, LookupById(16166))))) { return; }
                if (autoanswer <= -1) { return; }

                inputtime = ToDateTime(GetRowValue(dr, LookupById(16334)));
                // autoanswer must be greater than the count stored in the row. With a stored 2, an
                // autoanswer of 2 returns here and 3 goes on.
                if (autoanswer <= ConvertToInt(GetRowValue(dr, LookupById(17312)))) { return; }
                // Records whose input time is earlier than PublicData.OnlineTime get no reply.
                if (!IsDateAfterOrEqual(inputtime, PublicData.OnlineTime)) { return; }

                // The reply is already sent at this point. The checks below only decide whether
                // the extra queued request is added.
                SendMessageByKind(dr, content, BaiduCommonEnum.BaiduMsgKindEnum.SystemAutoAnswerMsg);

                if (!XstManager.isSendQuickAppQrcodeMsgToBaidu) { return; }
                if (!IsXstVisitorRow2(dr)) { return; }
                // Both cached settings must be true for the extra request; if either is false,
                // nothing is queued.
                isAutoAnswerOn = CheckBoolValue(GetCachedParameter(PublicData.LRSettings_cache, 10008));
                isQrcodeOn = CheckBoolValue(GetCachedParameter(PublicData.LRSettings_cache, 10012));
                if (!isAutoAnswerOn || !isQrcodeOn) { return; }

                sb = new StringBuilder();
                extra1 = string.Empty;
                extra2 = string.Empty;
                decoded = (string)UrlDecodeText(CheckStringValue(GetRowValue(dr, LookupById(17290))));
                if (!IsEmptyText(decoded))
                {
                    array = (string[])SplitByChars(decoded, new char[] { '\u001A' });
                    if (array != null)
                    {
                        if (array.Length > 16) { extra1 = array[16]; }
                        if (array.Length > 17) { extra2 = array[17]; }
                    }
                }

                AppendFormatted(sb, LookupById(1102790), CheckStringValue(GetRowValue(dr, LookupById(16372))));
                AppendFormatted(sb, LookupById(1102816), CheckStringValue(GetRowValue(dr, LookupById(16096))));
                // This appends the raw column value as stored, not the decoded string used above.
                AppendFormatted(sb, LookupById(1102844), CheckStringValue(GetRowValue(dr, LookupById(17290))));
                AppendFormatted(sb, LookupById(1102876), extra1);
                AppendFormatted(sb, LookupById(1102900), extra2);

                hr = new HttpRequestPM();
                hr.otherdata = sb.ToString();
                hr.cmd = (string)LookupById(1081036);
                hr.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                if (ArrayListContains(TaskList, hr)) { return; }
                AddToArrayList(TaskList, hr);
            }
            catch
            {
            }
        }
        #endregion

        #region 发送邀请消息
        /// <summary>
        /// Queues an invitation only when the decoded column has a non-empty invite code at index
        /// 14 and index 15 equals the LookupById(10860) string. For example, a value that splits
        /// into 15 parts has no index 15, so isMatched stays false and the method returns.
        /// </summary>
        private void SendInviteMessage(DataRow dr, string content, BaiduCommonEnum.BaiduInviteKindEnum kind)
        {
            string inviteCode, decoded, field, visitorKey;
            bool isMatched;
            string[] array;
            HttpRequestPM hr;
            try
            {
                if (!IsXstVisitorRow2(dr)) { return; }

                inviteCode = string.Empty;
                isMatched = false;
                decoded = (string)UrlDecodeText(CheckStringValue(GetRowValue(dr, LookupById(17290))));
                if (IsEmptyText(decoded)) { return; }

                array = (string[])SplitByChars(decoded, new char[] { '\u001A' });
                if (array.Length > 14 && !IsEmptyText(array[14]))
                {
                    inviteCode = array[14];
                }
                if (array.Length > 15 && StringEquals(array[15], LookupById(10860)))
                {
                    isMatched = true;
                }
                if (!isMatched) { return; }
                if (IsEmptyText(inviteCode)) { return; }

                hr = new HttpRequestPM();
                hr.otherdata = content;
                hr.cmd = (string)LookupById(1078586);
                field = (string)CheckStringValue(GetRowValue(dr, LookupById(16556)));
                visitorKey = (string)CheckStringValue(GetRowValue(dr, LookupById(17280)));
                if (IndexOfChar(visitorKey, '\u001A') <= -1)
                {
                    hr.sid = (string)ConcatObjects(new object[]
                    {
                        visitorKey, '\u001A',
                        CheckStringValue(GetRowValue(dr, LookupById(16096))), '\u001A',
                        CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A',
                        field, '\u001A',
                        CheckStringValue((int)kind), '\u001A',
                        inviteCode
                    });
                }
                else
                {
                    hr.sid = (string)ConcatObjects(new object[]
                    {
                        ((object[])SplitByChars(visitorKey, new char[] { '\u001A' }))[1], '\u001A',
                        CheckStringValue(GetRowValue(dr, LookupById(16096))), '\u001A',
                        CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A',
                        field, '\u001A',
                        CheckStringValue((int)kind), '\u001A',
                        inviteCode
                    });
                }

                if (ArrayListContains(TaskList, hr)) { return; }
                AddToArrayList(TaskList, hr);
            }
            catch (Exception ex)
            {
                // Failures, including a visitorKey without a second part, end up here and only get
                // logged.
                LogDebug(ConcatStrings(LookupById(1102924), GetExceptionMessage(ex)));
            }
        }
        #endregion

        #region 发送标记消息
        /// <summary>
        /// The gate here is IsXstVisitor2, not IsXstVisitorRow2. content goes into otherdata. The
        /// sid packs two row columns, the mark name, kind's integer value and another row column,
        /// and it ends with an empty sixth field. The joined string therefore ends with a trailing
        /// separator.
        /// </summary>
        private void SendMarkMessage(DataRow dr, string markName, string content, BaiduCommonEnum.BaiduMarkKindEnum kind)
        {
            HttpRequestPM hr;
            try
            {
                if (!IsXstVisitor2(dr)) { return; }

                hr = new HttpRequestPM();
                hr.otherdata = content;
                hr.cmd = (string)LookupById(103356);
                hr.sid = (string)ConcatObjects(new object[]
                {
                    CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(16096))), '\u001A',
                    CheckStringValue(markName), '\u001A',
                    CheckStringValue((int)kind), '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(20290))), '\u001A',
                    string.Empty
                });

                if (ArrayListContains(TaskList, hr)) { return; }
                AddToArrayList(TaskList, hr);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1103002), GetExceptionMessage(ex)));
            }
        }
        #endregion

        #region 同步输入状态
        /// <summary>
        /// Queues the typing state only when it is non-empty, the row exists and passes
        /// IsXstVisitorRow2, and XstManager.IsOpenSyncInputStateToBaidu is on.
        /// </summary>
        private void SendInputState(DataRow dr, string inputState)
        {
            string lastState;
            HttpRequestPM hr;
            try
            {
                if (IsEmptyText(inputState)) { return; }
                if (dr == null) { return; }
                if (!IsXstVisitorRow2(dr)) { return; }
                if (!XstManager.IsOpenSyncInputStateToBaidu) { return; }

                lastState = (string)CheckStringValue(GetRowValue(dr, LookupById(18244)));
                // Goes on only when inputState differs from the state stored in the row, so
                // repeating the same state queues nothing.
                if (!StringNotEquals(lastState, inputState)) { return; }

                hr = new HttpRequestPM();
                hr.cmd = (string)LookupById(1078726);
                hr.otherdata = inputState;
                // The sid packs four row columns in a fixed order.
                hr.sid = (string)ConcatObjects(new object[]
                {
                    CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(16096))), '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(18080))), '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(20290)))
                });

                if (ArrayListContains(TaskList, hr)) { return; }
                AddToArrayList(TaskList, hr);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1103076), GetExceptionMessage(ex)));
            }
        }
        #endregion

        #region 发送访客状态消息
        /// <summary>
        /// Returns true only when this call added a new request. It returns false when the row
        /// fails the check, when an equal request is already queued, or when an exception is
        /// caught.
        /// </summary>
        private bool SendVisitorStateMessage(DataRow dr, string visitorsid, string uniqueId, string state)
        {
            bool isAdded = false;
            HttpRequestPM hr;
            try
            {
                if (!IsXstVisitorRow2(dr)) { return isAdded; }

                hr = new HttpRequestPM();
                hr.cmd = (string)LookupById(1078760);
                // Unlike the other methods, sid here is a single row column, and the packed fields
                // go into otherdata. The order is uniqueId, visitorsid, state and a row column.
                hr.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                hr.otherdata = (string)ConcatObjects(new object[]
                {
                    uniqueId, '\u001A',
                    visitorsid, '\u001A',
                    state, '\u001A',
                    CheckStringValue(GetRowValue(dr, LookupById(16372)))
                });

                if (!ArrayListContains(TaskList, hr))
                {
                    AddToArrayList(TaskList, hr);
                    isAdded = true;
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1103166), GetExceptionMessage(ex)));
            }
            return isAdded;
        }
        #endregion

        #region 发送基础消息
        /// <summary>
        /// Queues a request whose sid and otherdata are each one row column, with no separator
        /// packing.
        /// </summary>
        private void SendBasicMessage(DataRow dr)
        {
            HttpRequestPM hr;
            try
            {
                if (!IsXstVisitorRow2(dr)) { return; }

                hr = new HttpRequestPM();
                hr.cmd = (string)LookupById(1078650);
                hr.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                hr.otherdata = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));

                // The same duplicate check as the other methods keeps repeated calls for one row
                // from adding a second entry that ArrayListContains already reports as present.
                if (ArrayListContains(TaskList, hr)) { return; }
                AddToArrayList(TaskList, hr);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1103262), GetExceptionMessage(ex)));
            }
        }
        #endregion
    }
}
