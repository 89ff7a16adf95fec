/*
 * Turns visitor data rows into HTTP request tasks and appends them to the shared TaskList. Each
 * method first checks the row with a visitor-row test and reads fields from the row, and in three
 * methods also from a JSON column deserialized into a TG info model. It puts those fields into a
 * JObject, wraps that in an HttpRequestPM with a looked-up command and the row's session column as
 * sid, and queues it unless ArrayListContains already reports it. CheckAutoAnswer applies login,
 * timestamp and time gates, then delegates to SendAdvertMessage. Every method catches and logs its
 * own exceptions, so a failure drops that task instead of propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Queues a request naming who received the visitor. It uses the receiver stored in the
        /// row's JSON when that receiver is marked real, and otherwise the current login identity;
        /// the caller supplies the room id.
        /// </summary>
        private void ProcessVisitorRecord(DataRow rowItem_01, String st_RoomID_01)
        {
            try
            {
                if (IsByteDanceTgVisitorRow(rowItem_01) == false)
                {
                    return;
                }

                // The JSON text lives in one row column; an empty value means there is nothing to
                // report, so the method returns quietly.
                string st_cache_01 = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(17684)));
                if (string.IsNullOrEmpty(st_cache_01))
                {
                    return;
                }
                // Malformed JSON makes DeserializeObject throw, which lands in the catch below; a
                // literal JSON null yields null and is rejected on the next line along with a
                // missing cid.
                ModByteDanceTGInfo mbdti_cache_01 = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(st_cache_01);
                if (mbdti_cache_01 == null || string.IsNullOrEmpty((string)GetByteDanceCid(mbdti_cache_01)))
                {
                    return;
                }

                string st_cache_02 = (string)GetVisitorRecvCsId(mbdti_cache_01);
                string st_cache_03 = (string)GetVisitorRecvCsNickName(mbdti_cache_01);
                string st_cache_04 = (string)GetVisitorRecvCsAvatarUrl(mbdti_cache_01);
                // The stored receiver counts only when the flag is true and its id is non-empty.
                // For example, a flag of true with an empty id still falls through to the
                // defaults, discarding the stored nickname and avatar as well.
                bool bl_IsReal = false;
                if (mbdti_cache_01.CurrentVisitorRecvIsReal == true && string.IsNullOrEmpty(st_cache_02) == false)
                {
                    bl_IsReal = true;
                }

                if (bl_IsReal == false)
                {
                    // Default identity: the id is the login name, the nickname is cached parameter
                    // 10015 or else the login name, and the avatar is parameter 10014 or else
                    // 10013.
                    st_cache_02 = (string)GetLoginName(GetSettingsDefault());
                    st_cache_03 = (string)GetCachedParameter(PublicData.LRSettings_cache, 10015);
                    st_cache_04 = (string)GetCachedParameter(PublicData.LRSettings_cache, 10014);
                    if (string.IsNullOrEmpty(st_cache_04))
                    {
                        st_cache_04 = (string)GetCachedParameter(PublicData.LRSettings_cache, 10013);
                    }
                    if (string.IsNullOrEmpty(st_cache_03))
                    {
                        st_cache_03 = (string)GetLoginName(GetSettingsDefault());
                    }
                }

                string st_cache_05 = string.Empty;
                st_cache_05 = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(17178)));

                // The first four fields (two row columns, cid, sid) match the other two processing
                // methods. This one adds the receiver triple, another row column, a fixed integer
                // 10, the column read above and the room id.
                JObject jo_1 = new JObject();
                SetJsonTokenByKey(jo_1, LookupById(768700), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16372)))));
                SetJsonTokenByKey(jo_1, LookupById(768728), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)))));
                SetJsonTokenByKey(jo_1, LookupById(768756), ParseJsonToken(GetByteDanceCid(mbdti_cache_01)));
                SetJsonTokenByKey(jo_1, LookupById(768796), ParseJsonToken(GetByteDanceSid(mbdti_cache_01)));
                SetJsonTokenByKey(jo_1, LookupById(768836), ParseJsonToken(st_cache_02));
                SetJsonTokenByKey(jo_1, LookupById(768860), ParseJsonToken(st_cache_03));
                SetJsonTokenByKey(jo_1, LookupById(768896), ParseJsonToken(st_cache_04));
                SetJsonTokenByKey(jo_1, LookupById(768934), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(20290)))));
                SetJsonTokenByKey(jo_1, LookupById(278996), WrapAsJToken(10));
                SetJsonTokenByKey(jo_1, LookupById(67330), ParseJsonToken(st_cache_05));
                SetJsonTokenByKey(jo_1, LookupById(170920), ParseJsonToken(st_RoomID_01));

                // sid repeats the same row column used as the second payload field, so the request
                // and its payload carry the same session value.
                HttpRequestPM hrpm = new HttpRequestPM();
                hrpm.cmd = (string)LookupById(1080328);
                hrpm.sid = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)));
                hrpm.otherdata = jo_1;
                // A fresh HttpRequestPM is built on each call, so duplicate suppression depends
                // entirely on how ArrayListContains compares entries in TaskList.
                if (ArrayListContains(TaskList, hrpm))
                {
                    return;
                }
                AddToArrayList(TaskList, hrpm);
            }
            catch (Exception ex)
            {
                // The log entry is a fixed looked-up prefix plus the exception message; the row is
                // not retried.
                LogDebug(ConcatStrings(LookupById(1105638), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Same validation path as ProcessVisitorRecord, but it sends only the four base fields
        /// under a different command and needs no room id.
        /// </summary>
        private void ProcessIncomingRecord(DataRow rowItem_01)
        {
            try
            {
                if (IsByteDanceTgVisitorRow(rowItem_01) == false)
                {
                    return;
                }

                string st_cache_01 = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(17684)));
                if (string.IsNullOrEmpty(st_cache_01))
                {
                    return;
                }
                ModByteDanceTGInfo mbdti_cache = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(st_cache_01);
                if (mbdti_cache == null || string.IsNullOrEmpty((string)GetByteDanceCid(mbdti_cache)))
                {
                    return;
                }

                JObject jo_1 = new JObject();
                SetJsonTokenByKey(jo_1, LookupById(768700), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16372)))));
                SetJsonTokenByKey(jo_1, LookupById(768728), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)))));
                SetJsonTokenByKey(jo_1, LookupById(768756), ParseJsonToken(GetByteDanceCid(mbdti_cache)));
                SetJsonTokenByKey(jo_1, LookupById(768796), ParseJsonToken(GetByteDanceSid(mbdti_cache)));

                HttpRequestPM hrpm = new HttpRequestPM();
                hrpm.cmd = (string)LookupById(1080398);
                hrpm.sid = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)));
                hrpm.otherdata = jo_1;
                if (ArrayListContains(TaskList, hrpm))
                {
                    return;
                }
                AddToArrayList(TaskList, hrpm);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1105720), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Like ProcessIncomingRecord, with two extra gates: the row's owner column must equal the
        /// current login name, and a status column must equal a fixed looked-up value. Either
        /// mismatch returns before any JSON is parsed.
        /// </summary>
        private void ProcessAnswerRecord(DataRow rowItem_01)
        {
            try
            {
                if (IsByteDanceTgVisitorRow(rowItem_01) == false)
                {
                    return;
                }
                if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(rowItem_01, LookupById(16166)))) == false)
                {
                    return;
                }
                if (StringEquals(CheckStringValue(GetRowValue(rowItem_01, LookupById(17804))), LookupById(6962)) == false)
                {
                    return;
                }

                string st_cache_01 = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(17684)));
                if (string.IsNullOrEmpty(st_cache_01))
                {
                    return;
                }
                ModByteDanceTGInfo mbdti_cache = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(st_cache_01);
                if (mbdti_cache == null || string.IsNullOrEmpty((string)GetByteDanceCid(mbdti_cache)))
                {
                    return;
                }

                JObject jo_1 = new JObject();
                SetJsonTokenByKey(jo_1, LookupById(768700), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16372)))));
                SetJsonTokenByKey(jo_1, LookupById(768728), ParseJsonToken(CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)))));
                SetJsonTokenByKey(jo_1, LookupById(768756), ParseJsonToken(GetByteDanceCid(mbdti_cache)));
                SetJsonTokenByKey(jo_1, LookupById(768796), ParseJsonToken(GetByteDanceSid(mbdti_cache)));

                HttpRequestPM hrpm = new HttpRequestPM();
                hrpm.cmd = (string)LookupById(1080474);
                hrpm.sid = (string)CheckStringValue(GetRowValue(rowItem_01, LookupById(16096)));
                hrpm.otherdata = jo_1;
                if (ArrayListContains(TaskList, hrpm))
                {
                    return;
                }
                AddToArrayList(TaskList, hrpm);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1105812), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Builds a message request for rows that pass a different visitor-row test. This path
        /// reads no JSON column; all fields come from the row, the message id and the kind enum,
        /// which is sent as its integer value.
        /// </summary>
        private void SendAdvertMessage(DataRow rowItem, String st_msgid_01, TXAdvertTGCommonEnum.TXAdvertTGMsgKindEnum mmki)
        {
            try
            {
                if (IsTxAdvertVisitorRow(rowItem) == false)
                {
                    return;
                }
                // A null or empty message id ends the call, so no request is ever queued without
                // one.
                if (string.IsNullOrEmpty(st_msgid_01))
                {
                    return;
                }

                // The request is created before the payload, and otherdata is attached only after
                // every field has been added.
                HttpRequestPM hrpm = new HttpRequestPM();
                hrpm.cmd = (string)LookupById(1080532);
                hrpm.sid = (string)CheckStringValue(GetRowValue(rowItem, LookupById(16096)));

                JObject jo_1 = new JObject();
                AddJsonProperty(jo_1, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(rowItem, LookupById(16372)))));
                AddJsonProperty(jo_1, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(rowItem, LookupById(16096)))));
                AddJsonProperty(jo_1, LookupById(720462), ParseJsonToken(CheckStringValue(GetRowValue(rowItem, LookupById(18556)))));
                AddJsonProperty(jo_1, LookupById(720484), ParseJsonToken(CheckStringValue(GetRowValue(rowItem, LookupById(18536)))));
                AddJsonProperty(jo_1, LookupById(278996), WrapAsJToken((int)mmki));
                // This field is always sent as the token parsed from an empty string, whatever the
                // row holds.
                AddJsonProperty(jo_1, LookupById(540318), ParseJsonToken(string.Empty));
                AddJsonProperty(jo_1, LookupById(278978), ParseJsonToken(st_msgid_01));

                hrpm.otherdata = jo_1;
                if (ArrayListContains(TaskList, hrpm))
                {
                    return;
                }
                AddToArrayList(TaskList, hrpm);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1105874), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Decides whether an incoming message should trigger a system auto-answer, then hands off
        /// to SendAdvertMessage. The gates are source, message id, owner, timestamp and the row's
        /// time.
        /// </summary>
        private void CheckAutoAnswer(DataRow rowItem, String st_msgid_01, int MsgTimestampTG)
        {
            try
            {
                if (IsTxAdvertVisitorRow(rowItem) == false)
                {
                    return;
                }
                if (string.IsNullOrEmpty(st_msgid_01))
                {
                    return;
                }
                if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(rowItem, LookupById(16166)))) == false)
                {
                    return;
                }
                // A timestamp of -1 or lower is rejected outright, before any row column is
                // converted.
                if (MsgTimestampTG <= -1)
                {
                    return;
                }

                // The row time is converted before the timestamp comparison; a conversion failure
                // is caught and logged like any other error.
                DateTime dt_1 = ToDateTime(GetRowValue(rowItem, LookupById(16334)));
                // Only strictly newer messages pass: with a stored value of 500, a timestamp of
                // 500 returns and 501 continues.
                if (MsgTimestampTG <= ConvertToInt(GetRowValue(rowItem, LookupById(17312))))
                {
                    return;
                }
                // Rows whose time IsDateAfterOrEqual does not report as on or after
                // PublicData.OnlineTime are skipped.
                if (IsDateAfterOrEqual(dt_1, PublicData.OnlineTime) == false)
                {
                    return;
                }

                // SendAdvertMessage repeats the row and message-id checks, and then queues the
                // request with the auto-answer kind.
                SendAdvertMessage(rowItem, st_msgid_01, TXAdvertTGCommonEnum.TXAdvertTGMsgKindEnum.SystemAutoAnswerMsg);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1105944), GetExceptionMessage(ex)));
            }
        }
    }
}
