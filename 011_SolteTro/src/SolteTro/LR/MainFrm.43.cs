/*
 * Queues outgoing HTTP tasks for chat rows that IsByteDanceTgVisitorRow accepts. Both methods
 * parse a JSON column of the row into ModByteDanceTGInfo and pick the receiving agent's id,
 * nickname and avatar, falling back to the login name and cached settings. They then build a
 * JObject from row columns plus that identity, wrap it in an HttpRequestPM and add it to TaskList
 * unless Contains finds an equal one. BuildTaskRequest forwards any non-empty message with type 7,
 * while handleMsgData forwards only four specific messages with type 11. Each logs and swallows
 * its exceptions.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    #region  frm
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Queues nothing when the row is rejected, moeMsg is null or empty, the JSON column is
        /// empty, or the parsed info has no cid; the message text itself is not filtered further.
        /// </summary>
        void BuildTaskRequest(System.Data.DataRow dr, string moeMsg)
        {
            try
            {
                if (!IsByteDanceTgVisitorRow(dr) || string.IsNullOrEmpty(moeMsg))
                    return;
                // The JSON text is read through CheckStringValue, so an empty value ends
                // processing before deserialization is attempted.
                string objStr = (string)CheckStringValue(dr[(string)LookupById(17684)]);
                if (string.IsNullOrEmpty(objStr))
                    return;
                //解析objStr这个json数据
                ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(objStr);
                // A null result, as JsonConvert returns for the text "null", or a missing cid
                // stops here; malformed JSON throws instead and lands in the catch block.
                if (tgInfo == null || string.IsNullOrEmpty((string)GetByteDanceCid(tgInfo)))
                    return;
                string UserUID = (string)GetVisitorRecvCsId(tgInfo);
                string nickname = (string)GetVisitorRecvCsNickName(tgInfo);
                string headUrl = (string)GetVisitorRecvCsAvatarUrl(tgInfo);

                // When the receiver is not a real agent or has no id, all three identity values
                // are replaced together, so a real agent's nickname or avatar is not paired with
                // the fallback id.
                if (!tgInfo.CurrentVisitorRecvIsReal || string.IsNullOrEmpty(UserUID))
                {
                    UserUID = (string)GetLoginName(GetSettingsDefault());
                    nickname = (string)GetCachedParameter(PublicData.LRSettings_cache, 10015);
                    // The avatar falls back from cached parameter 10014 to 10013, and the nickname
                    // falls back to the login name.
                    headUrl = (string)GetCachedParameter(PublicData.LRSettings_cache, 10014);
                    if (string.IsNullOrEmpty(headUrl))
                        headUrl = (string)GetCachedParameter(PublicData.LRSettings_cache, 10013);
                    if (string.IsNullOrEmpty(nickname))
                        nickname = (string)GetLoginName(GetSettingsDefault());
                }

                JObject jsobj = new JObject();
                jsobj[(string)LookupById(768700)] = (string)CheckStringValue(dr[(string)LookupById(16372)]);
                jsobj[(string)LookupById(768728)] = (string)CheckStringValue(dr[(string)LookupById(16096)]);
                jsobj[(string)LookupById(768756)] = (string)GetByteDanceCid(tgInfo);
                jsobj[(string)LookupById(768796)] = (string)GetByteDanceSid(tgInfo);
                jsobj[(string)LookupById(768836)] = UserUID;
                jsobj[(string)LookupById(768860)] = nickname;
                jsobj[(string)LookupById(768896)] = headUrl;
                jsobj[(string)LookupById(768934)] = (string)CheckStringValue(dr[(string)LookupById(20290)]);
                jsobj[(string)LookupById(768956)] = (string)CheckStringValue(dr[(string)LookupById(16556)]);
                // This type value 7 distinguishes this payload from the one handleMsgData builds,
                // which uses 11.
                jsobj[(string)LookupById(278996)] = 7;
                jsobj[(string)LookupById(769068)] = moeMsg;

                HttpRequestPM pm = new HttpRequestPM();
                pm.cmd = (string)LookupById(1080240);
                // The same row column copied into the payload above also becomes the task's sid.
                pm.sid = (string)CheckStringValue(dr[(string)LookupById(16096)]);
                pm.otherdata = jsobj;
                // Contains compares with HttpRequestPM's Equals, so whether a repeated request is
                // skipped depends on how that type defines equality.
                if (!TaskList.Contains(pm))
                    TaskList.Add(pm);
            }
            catch (Exception ex)
            {
                // Any failure, including a JSON parse error or a missing column, is logged with a
                // prefix and swallowed, so the caller gets no signal that no task was queued.
                LogDebug((string)LookupById(1105526) + GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// Unlike BuildTaskRequest, this only forwards messages equal to one of four looked-up
        /// values; any other message, or a null one, returns before the JSON is read.
        /// </summary>
        void handleMsgData(System.Data.DataRow dr, string moeMsg)
        {
            bool chat = false;
            try
            {
                if (!IsByteDanceTgVisitorRow(dr))
                    return;

                chat = false;
                // These are ordinal string comparisons, and any single match sets chat.
                if (moeMsg == (string)LookupById(1081134))
                    chat = true;
                else if (moeMsg == (string)LookupById(1081176))
                    chat = true;
                else if (moeMsg == (string)LookupById(1091278))
                    chat = true;
                else if (moeMsg == (string)LookupById(1097126))
                    chat = true;

                if (!chat)
                    return;

                string objStr = (string)CheckStringValue(dr[(string)LookupById(17684)]);
                if (string.IsNullOrEmpty(objStr))
                    return;
                //解析objStr这个json数据
                ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(objStr);
                if (tgInfo == null || string.IsNullOrEmpty((string)GetByteDanceCid(tgInfo)))
                    return;
                string UserUID = (string)GetVisitorRecvCsId(tgInfo);
                string nickname = (string)GetVisitorRecvCsNickName(tgInfo);
                string headUrl = (string)GetVisitorRecvCsAvatarUrl(tgInfo);

                if (!tgInfo.CurrentVisitorRecvIsReal || string.IsNullOrEmpty(UserUID))
                {
                    UserUID = (string)GetLoginName(GetSettingsDefault());
                    nickname = (string)GetCachedParameter(PublicData.LRSettings_cache, 10015);
                    headUrl = (string)GetCachedParameter(PublicData.LRSettings_cache, 10014);
                    if (string.IsNullOrEmpty(headUrl))
                        headUrl = (string)GetCachedParameter(PublicData.LRSettings_cache, 10013);
                    if (string.IsNullOrEmpty(nickname))
                        nickname = (string)GetLoginName(GetSettingsDefault());
                }

                JObject jsobj = new JObject();
                jsobj[(string)LookupById(768700)] = (string)CheckStringValue(dr[(string)LookupById(16372)]);
                jsobj[(string)LookupById(768728)] = (string)CheckStringValue(dr[(string)LookupById(16096)]);
                jsobj[(string)LookupById(768756)] = (string)GetByteDanceCid(tgInfo);
                jsobj[(string)LookupById(768796)] = (string)GetByteDanceSid(tgInfo);
                jsobj[(string)LookupById(768836)] = UserUID;
                jsobj[(string)LookupById(768860)] = nickname;
                jsobj[(string)LookupById(768896)] = headUrl;
                jsobj[(string)LookupById(768934)] = (string)CheckStringValue(dr[(string)LookupById(20290)]);
                jsobj[(string)LookupById(768956)] = (string)CheckStringValue(dr[(string)LookupById(16556)]);
                // Type 11, a different key for the message and a different cmd below are the only
                // differences from BuildTaskRequest's payload.
                jsobj[(string)LookupById(278996)] = 11;
                jsobj[(string)LookupById(540148)] = moeMsg;

                HttpRequestPM pm = new HttpRequestPM();
                pm.cmd = (string)LookupById(1080284);
                pm.sid = (string)CheckStringValue(dr[(string)LookupById(16096)]);
                pm.otherdata = jsobj;

                if (!TaskList.Contains(pm))
                    TaskList.Add(pm);
            }
            catch (Exception ex)
            {
                // This prefix differs from the one in BuildTaskRequest, so failures in the two
                // methods can be told apart in the log.
                LogDebug((string)LookupById(1105590) + GetExceptionMessage(ex));
            }
        }
    }
    #endregion
}
