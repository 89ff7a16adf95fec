/*
 * Recognises visitors who arrive through one advertising channel, and extracts, masks and reports
 * the promotion data attached to their chats. A group of internal parsers each take a JSON object
 * string and read a fixed set of fields by string-table key. When the first two fields are
 * non-empty, a parser passes the fields to a private sender. The sender builds a JSON payload,
 * POSTs it to a URL made from ReportServiceUrl and the saved site settings, and reports whether
 * the server answered with a zero result. Row classifiers decide from DataRow columns whether a
 * visitor belongs to the channel, and the chat helpers write, mask and later re-parse tagged
 * segments in chat text. Every other member besides the empty constructor is static, and almost
 * all text comes from LookupStringById, including JSON keys, URL templates, regex patterns and tag
 * markers, so the segment formats depend on the string table.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using C1.C1Zip;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;

namespace SolteTro.LR
{
    /// <summary>
    /// B站推广管理器
    /// </summary>
    public class BiliBiliTGManager
    {
        public const string BiliBiliTGVisitorIdentityPrefix = "BILI_";//B站推广渠道访客辨识前缀
        public const string BiliBiliTGZNZXInfoSplit = "|||||";//B站推广智能在线信息分割字符

        /// <summary>
        /// Base address used as the first argument of every report URL template below; as a static
        /// initializer it is read once when the type is first used.
        /// </summary>
        private static string ReportServiceUrl = LookupStringById(535030);
        public static bool IsOpenSyncInputStateToQuDao = false;
        public static string AlreadyDealKeyWordInfo = string.Format(LookupStringById(525752), '\u001A', LookupStringById(535090));

        /// <summary>
        /// 是否发送时候ＢＩＬＬＩＢＩＬＬＩ智能在线客户端语音识别文字到ＢＩＬＬＩＢＩＬＬＩ预览渠道
        /// </summary>
        public static bool isSupportToBiliBiliTGZNZXVoice = false;

        /// <summary>
        /// 当前使用的bilibili智能在线推广信息分割符
        /// </summary>
        public static char CurrentBiliBiliTGInfoSplit = '\u001A';//bilibili智能在线客服系统推广来源信息分割符

        /// <summary>
        /// 是否开启重置ZNZX关键词为电脑端记录的关键词
        /// </summary>
        public static bool isOpenReplaceZNZXKeyWord = true;

        public static bool isOpenReplaceSWTZXKeyWord = true;
        public static string BiliBiliRobotAutoMsgName = LookupStringById(535114);
        public static bool IsOpenUpdateLocationUseBiliBiliDataFlag_BiliBili = true;
        public static string UpdateLocationUseBiliBiliDataInstruction = LookupStringById(535132);
        public static int moreVisitDealBiliBiliTGInfoType = 1;
        public static string ReceiveBaiduAIRobotResponseDataUrl = LookupStringById(535154);

        /// <summary>
        /// JSON keys, URL templates, regex patterns, tag markers and log prefixes in the class are
        /// all fetched here by number, so the ids are the only place their text is defined. The
        /// value from Resources2.StringTable.GetString is cast to string, so a non-string entry
        /// throws InvalidCastException in the calling method.
        /// </summary>
        internal static string LookupStringById(int id)
        {
            return (string)Resources2.StringTable.GetString(id);
        }

        /// <summary>
        /// Parses a visitor record and reports it, returning true only when CheckVisitorOnServer
        /// got a zero result from the server. It returns false for null, empty, unparseable or
        /// non-object input, for an empty object, and for a record lacking either of the first two
        /// fields. Any exception is written to the debug log with the 530568 prefix instead of
        /// propagating.
        /// </summary>
        internal static bool ValidateVisitorJson(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    // The cast requires a JSON object at the top level; for an array or a scalar
                    // JsonConvert returns another token type, the cast throws, and the catch below
                    // logs it.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        // The seven keys read here are the same keys used by ImportVisitorRecord
                        // and ImportVisitorRecordLegacy, so all three read a record the same way.
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string logotype = (string)CheckData.Check_String(jo[LookupStringById(251704)]);
                        string instruction = (string)CheckData.Check_String(jo[LookupStringById(520842)]);
                        string content = (string)CheckData.Check_String(jo[LookupStringById(251686)]);

                        // Only the first two fields are mandatory; the other five may be empty and
                        // are still forwarded, though CheckVisitorOnServer additionally rejects
                        // content that is empty after tag stripping.
                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = CheckVisitorOnServer(userid, wapskinid, pcskinid, smartdevskinid, logotype, instruction, content);
                            return result;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is not kept.
                MyDeBug.debug(LookupStringById(530568) + ex.Message.ToString());

            }
            return result;
        }

        /// <summary>
        /// Same parsing and sender as ValidateVisitorJson, but the server outcome is discarded, so
        /// callers cannot tell whether the report went through; failures show only in the debug log
        /// under the 530682 prefix.
        /// </summary>
        internal static void ImportVisitorRecord(object oResultData)
        {
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string logotype = (string)CheckData.Check_String(jo[LookupStringById(251704)]);
                        string instruction = (string)CheckData.Check_String(jo[LookupStringById(520842)]);
                        string content = (string)CheckData.Check_String(jo[LookupStringById(251686)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            CheckVisitorOnServer(userid, wapskinid, pcskinid, smartdevskinid, logotype, instruction, content);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(530682) + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the same seven keys and calls the same sender as ImportVisitorRecord; the only
        /// difference is the log prefix 530812 used when an exception is caught.
        /// </summary>
        internal static void ImportVisitorRecordLegacy(object oResultData)
        {
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string logotype = (string)CheckData.Check_String(jo[LookupStringById(251704)]);
                        string instruction = (string)CheckData.Check_String(jo[LookupStringById(520842)]);
                        string content = (string)CheckData.Check_String(jo[LookupStringById(251686)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            CheckVisitorOnServer(userid, wapskinid, pcskinid, smartdevskinid, logotype, instruction, content);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(530812) + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the first four fields under the same keys that the other parsers use for userid,
        /// wapskinid, pcskinid and smartdevskinid, holding them here in error_code, error_msg,
        /// log_id and timestamp, plus a fifth key 520672, and forwards them to
        /// InvokeBasicVisitorQuery. True means both of the first two values were non-empty and the
        /// server answered with a zero result.
        /// </summary>
        internal static bool CheckBasicVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string error_code = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string error_msg = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string log_id = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string timestamp = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string cached = (string)CheckData.Check_String(jo[LookupStringById(520672)]);

                        if (!string.IsNullOrEmpty(error_code) && !string.IsNullOrEmpty(error_msg))
                        {
                            result = InvokeBasicVisitorQuery(error_code, error_msg, log_id, timestamp, cached);
                            return result;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(530948) + ex.Message.ToString());

            }
            return result;
        }

        /// <summary>
        /// Reads only the four identifier fields; InvokeTypedVisitorQuery fills the remaining
        /// payload slots with fixed values, so anything else in the record is ignored.
        /// </summary>
        internal static bool CheckTypedVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = InvokeTypedVisitorQuery(userid, wapskinid, pcskinid, smartdevskinid);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531054) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Adds the content field, read under the same key as in ValidateVisitorJson, and a field
        /// under key 16100. InvokeGradeVisitorQuery strips tags from the content but still sends
        /// the report when the stripped content is empty.
        /// </summary>
        internal static bool CheckGradeVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string content = (string)CheckData.Check_String(jo[LookupStringById(251686)]);
                        string extraInfo = (string)CheckData.Check_String(jo[LookupStringById(16100)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = InvokeGradeVisitorQuery(userid, wapskinid, pcskinid, smartdevskinid, content, extraInfo);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531196) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads the four identifier fields and returns the server outcome of sending them alone
        /// through InvokeMinimalVisitorQuery.
        /// </summary>
        internal static bool CheckMinimalVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = InvokeMinimalVisitorQuery(userid, wapskinid, pcskinid, smartdevskinid);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531320) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads two extra fields under keys 521598 and 521618; InvokeTagVisitorQuery writes them
        /// into the payload under different keys, so the request field names do not mirror the
        /// record.
        /// </summary>
        internal static bool CheckTagVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string extraInfo = (string)CheckData.Check_String(jo[LookupStringById(521598)]);
                        string extraContent = (string)CheckData.Check_String(jo[LookupStringById(521618)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = InvokeTagVisitorQuery(userid, wapskinid, pcskinid, smartdevskinid, extraInfo, extraContent);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531450) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads one extra field under key 521742, which InvokeSourceVisitorQuery sends back under
        /// the same key.
        /// </summary>
        internal static bool CheckSourceVisitorRecord(object oResultData)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(CheckData.Check_String(oResultData)))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(CheckData.Check_String(oResultData));
                    if (jo != null && jo.Count > 0)
                    {
                        string userid = (string)CheckData.Check_String(jo[LookupStringById(63546)]);
                        string wapskinid = (string)CheckData.Check_String(jo[LookupStringById(60192)]);
                        string pcskinid = (string)CheckData.Check_String(jo[LookupStringById(530516)]);
                        string smartdevskinid = (string)CheckData.Check_String(jo[LookupStringById(530542)]);
                        string extraInfo = (string)CheckData.Check_String(jo[LookupStringById(521742)]);

                        if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(wapskinid))
                        {
                            result = InvokeSourceVisitorQuery(userid, wapskinid, pcskinid, smartdevskinid, extraInfo);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531574) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Sends the full seven-field visitor report. The payload starts with the saved website id
        /// and carries the constant 3 under key 531706. The method returns true as soon as one
        /// attempt gets a zero result; an exception while building or sending is logged with prefix
        /// 531998 and gives false.
        /// </summary>
        private static bool CheckVisitorOnServer(string userid, string wapskinid, string pcskinid, string smartdevskinid, string logotype, string instruction, string content)
        {
            bool result = false;
            try
            {
                // Stripping comes before the emptiness test, so content made only of markup is
                // never reported; StripHtmlTags returns an empty string for null input, so null
                // content also ends here.
                content = StripHtmlTags(content);
                if (string.IsNullOrEmpty(content))
                {
                    return result;
                }
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                jo.Add(LookupStringById(251704), logotype);
                jo.Add(LookupStringById(522432), instruction);
                jo.Add(LookupStringById(531706), 3);
                jo.Add(LookupStringById(251686), content);
                string resultData = string.Empty;
                // At most two POSTs: the loop stops after the first attempt that sets result, so a
                // second request is sent only when the first returned nothing, unparseable text or
                // a non-zero result.
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    // The URL is rebuilt on every attempt from template 531724 with
                    // ReportServiceUrl, website id, login name, lower-cased product version and
                    // the serial info from PublicData.Instance.GetSNInfo().
                    string strUrl = string.Format(LookupStringById(531724), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        // A body that is not a JSON object leaves result_Data null, which counts
                        // as a failed attempt rather than an exception, so the retry still runs.
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    // Success needs a non-empty object that has key 24068 and whose value converts
                    // through CheckData.Check_Int to 0; a missing key counts as failure whatever
                    // else the body holds.
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    // Only the body from the last attempt is logged, and it may be empty if the
                    // POST returned nothing.
                    MyDeBug.debug(string.Format(LookupStringById(531882), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(531998) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Follows the same request pattern as CheckVisitorOnServer, with up to two POSTs and
        /// success on a zero result under key 24068, but uses URL template 532120 and has no
        /// content check. error_code and error_msg go out under keys 32452 and 32462, the slots
        /// other senders fill with userid and wapskinid, and cached goes under 520672.
        /// </summary>
        private static bool InvokeBasicVisitorQuery(string error_code, string error_msg, string log_id, string timestamp, string cached)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(error_code) || string.IsNullOrEmpty(error_msg))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), error_code);
                jo.Add(LookupStringById(32462), error_msg);
                jo.Add(LookupStringById(530516), log_id);
                jo.Add(LookupStringById(530542), timestamp);
                jo.Add(LookupStringById(520672), cached);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(532120), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    // On failure the last response body is logged through template 532270;
                    // exceptions use the 532378 prefix.
                    MyDeBug.debug(string.Format(LookupStringById(532270), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(532378) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reports a visitor from identifiers alone and pads the payload with fixed values. It
        /// sends 9 under key 251704, empty strings under 522432 and 251686, and 4 under 531706. In
        /// those slots CheckVisitorOnServer sends the caller's logotype, instruction, the constant
        /// 3 and content. The URL template is 532492; the retry and success rules match the other
        /// senders.
        /// </summary>
        private static bool InvokeTypedVisitorQuery(string userid, string wapskinid, string pcskinid, string smartdevskinid)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                jo.Add(LookupStringById(251704), 9);
                jo.Add(LookupStringById(522432), string.Empty);
                jo.Add(LookupStringById(531706), 4);
                jo.Add(LookupStringById(251686), string.Empty);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(532492), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    MyDeBug.debug(string.Format(LookupStringById(532678), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(532822) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// The identifier check runs before content stripping, so a missing userid or wapskinid
        /// returns false without touching the content. extraInfo is sent under 16100, the key it
        /// was read from, the payload has no 531706 constant, and the URL template is 532972.
        /// </summary>
        private static bool InvokeGradeVisitorQuery(string userid, string wapskinid, string pcskinid, string smartdevskinid, string content, string extraInfo)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                // Stripped content may be empty here and is sent as it is; there is no early
                // return like the one in CheckVisitorOnServer.
                content = StripHtmlTags(content);
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                jo.Add(LookupStringById(16100), extraInfo);
                jo.Add(LookupStringById(251686), content);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(532972), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    MyDeBug.debug(string.Format(LookupStringById(533138), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(533264) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Smallest payload: the website id and the four identifiers, posted to template 533396
        /// under the same two-attempt rule.
        /// </summary>
        private static bool InvokeMinimalVisitorQuery(string userid, string wapskinid, string pcskinid, string smartdevskinid)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(533396), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    MyDeBug.debug(string.Format(LookupStringById(533576), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(533708) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Strips extraContent before validating the identifiers, the reverse of
        /// InvokeGradeVisitorQuery's order; either way a missing identifier returns false and no
        /// request is made. Like CheckVisitorOnServer it sends the constant 3 under 531706, but it
        /// sends no logotype or instruction, and it posts to template 533846.
        /// </summary>
        private static bool InvokeTagVisitorQuery(string userid, string wapskinid, string pcskinid, string smartdevskinid, string extraInfo, string extraContent)
        {
            bool result = false;
            try
            {
                extraContent = StripHtmlTags(extraContent);
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                // extraInfo and extraContent leave under keys 353458 and 119158, not the 521598
                // and 521618 keys CheckTagVisitorRecord read them from.
                jo.Add(LookupStringById(353458), extraInfo);
                jo.Add(LookupStringById(531706), 3);
                jo.Add(LookupStringById(119158), extraContent);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(533846), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    MyDeBug.debug(string.Format(LookupStringById(534026), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(534152) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Sends the website id, the four identifiers and extraInfo under key 521742 to template
        /// 534284; failures are logged with 534452 for a bad response and 534586 for an exception.
        /// </summary>
        private static bool InvokeSourceVisitorQuery(string userid, string wapskinid, string pcskinid, string smartdevskinid, string extraInfo)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(wapskinid))
                {
                    return result;
                }
                JObject jo = new JObject();
                jo.Add(LookupStringById(14682), Properties.Settings.Default.websiteid);
                jo.Add(LookupStringById(32452), userid);
                jo.Add(LookupStringById(32462), wapskinid);
                jo.Add(LookupStringById(530516), pcskinid);
                jo.Add(LookupStringById(530542), smartdevskinid);
                jo.Add(LookupStringById(521742), extraInfo);
                string resultData = string.Empty;
                for (int attempt = 0; attempt < 2 && !result; attempt++)
                {
                    string strUrl = string.Format(LookupStringById(534284), ReportServiceUrl, Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, System.Windows.Forms.Application.ProductVersion.ToLower(), PublicData.Instance.GetSNInfo());
                    resultData = HttpUtil.SendHttpPost(strUrl, jo.ToString(Newtonsoft.Json.Formatting.None), false, true);
                    JObject result_Data = null;
                    if (!string.IsNullOrEmpty(resultData))
                    {
                        try
                        {
                            result_Data = (JObject)JsonConvert.DeserializeObject(resultData);
                        }
                        catch
                        {

                        }
                    }
                    if (result_Data != null && result_Data.Count > 0 && result_Data.Property(LookupStringById(24068)) != null && CheckData.Check_Int(result_Data[LookupStringById(24068)]) == 0)
                    {
                        result = true;

                    }
                }
                if (!result)
                {
                    MyDeBug.debug(string.Format(LookupStringById(534452), resultData));

                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(LookupStringById(534586) + ex.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// True when either classifier accepts the row. IsBiliBiliAdvertVisitor_ZNZX accepts column
        /// 523852 equal to 20 with column 523882 equal to 2, and IsBiliBiliAdvertVisitor_SWTChat
        /// accepts 20 with any other non-null value. So a row with 523852 = 20 and 523882 = 5
        /// passes the second test, and one with 523882 = 2 passes the first. Both classifiers
        /// swallow their own exceptions, so a null row, or one lacking all of these columns, gives
        /// false.
        /// </summary>
        public static bool IsBiliBiliAdvertVisitor(DataRow drData)
        {
            bool result = false;
            try
            {
                if (IsBiliBiliAdvertVisitor_ZNZX(drData) || IsBiliBiliAdvertVisitor_SWTChat(drData))
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Accepts the row when either of two text columns starts with the prefix tested by
        /// CompareVisitorValues. Failing that, it accepts the row when column 523852 converts to 20
        /// and column 523882 converts to 2. The second text column uses the same string id (60192)
        /// as the wapskinid JSON key. A DataRow throws ArgumentException for an unknown column, so
        /// a row lacking column 244924 or 60192 lands in the empty catch and returns false even
        /// when the numeric test would pass.
        /// </summary>
        public static bool IsBiliBiliAdvertVisitor_ZNZX(DataRow drData)
        {
            bool result = false;
            try
            {
                if (drData != null)
                {
                    string firstValue = string.Empty;
                    string secondValue = string.Empty;
                    // DBNull values stay as empty strings, which CompareVisitorValues treats as no
                    // match.
                    if (drData[LookupStringById(244924)] != null && drData[LookupStringById(244924)] != DBNull.Value)
                    {
                        firstValue = (string)CheckData.Check_String(drData[LookupStringById(244924)]);
                    }
                    if (drData[LookupStringById(60192)] != null && drData[LookupStringById(60192)] != DBNull.Value)
                    {
                        secondValue = (string)CheckData.Check_String(drData[LookupStringById(60192)]);
                    }
                    result = CompareVisitorValues(firstValue, secondValue);
                    if (!result)
                    {
                        // This is the half of the 523852/523882 split where the second column
                        // equals 2; IsBiliBiliAdvertVisitor_SWTChat takes 20 with any value other
                        // than 2.
                        if (drData[LookupStringById(523852)] != null && drData[LookupStringById(523852)] != DBNull.Value
                            && CheckData.Check_Int(drData[LookupStringById(523852)]) == 20
                            && drData[LookupStringById(523882)] != null && drData[LookupStringById(523882)] != DBNull.Value
                            && CheckData.Check_Int(drData[LookupStringById(523882)]) == 2)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Returns true when either value, upper-cased, starts with string 88194; value1 is tried
        /// first, but both branches give the same result. The prefix itself is not upper-cased, so
        /// only its upper-case form can match, and both ToUpper and StartsWith follow the current
        /// culture. Null or empty values are skipped.
        /// </summary>
        internal static bool CompareVisitorValues(string value1, string value2)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(value1) && value1.ToUpper().StartsWith(LookupStringById(88194)))
                {
                    result = true;
                }
                else if (!string.IsNullOrEmpty(value2) && value2.ToUpper().StartsWith(LookupStringById(88194)))
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Accepts a row only when column 523852 converts to 20 and column 523882 is present,
        /// non-null and converts to anything other than 2; the prefix columns are not consulted.
        /// Short-circuit order means a DBNull in either column gives false before
        /// CheckData.Check_Int is called on it.
        /// </summary>
        public static bool IsBiliBiliAdvertVisitor_SWTChat(DataRow drData)
        {
            bool result = false;
            try
            {
                if (drData != null
                    && drData[LookupStringById(523852)] != null && drData[LookupStringById(523852)] != DBNull.Value
                    && CheckData.Check_Int(drData[LookupStringById(523852)]) == 20
                    && drData[LookupStringById(523882)] != null && drData[LookupStringById(523882)] != DBNull.Value
                    && CheckData.Check_Int(drData[LookupStringById(523882)]) != 2)
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        #region B站推广数据的获取等

        /// <summary>
        /// 清除标签提取值
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string StripMatchedText(object text)
        {
            try
            {
                // Deletes every case-insensitive match of pattern 524422. A null input makes
                // Regex.Replace throw ArgumentNullException, and the catch then returns null;
                // other input comes back with the matches removed.
                text = Regex.Replace((string)text, LookupStringById(524422), "", RegexOptions.IgnoreCase);
            }
            catch
            {
                return (string)text;
            }
            return (string)text;
        }

        /// <summary>
        /// 清空标签
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string StripHtmlTags(object text)
        {
            // Null or empty input returns an empty string, not null. On any exception the original
            // text is returned unchanged, so callers get either the fully cleaned string or the
            // input, never a half-processed one.
            string result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty((string)text))
                {
                    result = (string)text;
                    // Pattern 267022 is removed case-sensitively; every later pattern uses
                    // IgnoreCase.
                    result = Regex.Replace(result, LookupStringById(267022), "");
                    // The next four replacements turn matches into the marker strings 267142,
                    // 267220, 267332 and 267414 instead of deleting them, and those markers are
                    // still present when patterns 267436 and 267500 run.
                    result = Regex.Replace(result, LookupStringById(267054), LookupStringById(267142), RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, LookupStringById(267160), LookupStringById(267220), RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, LookupStringById(267240), LookupStringById(267332), RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, LookupStringById(267352), LookupStringById(267414), RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, LookupStringById(267436), "", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, LookupStringById(267500), "", RegexOptions.IgnoreCase);
                    // This final pass removes the four marker strings literally, along with any
                    // identical text that was in the input, so the net effect of the four earlier
                    // replacements is deletion.
                    result = result.Replace(LookupStringById(267142), "").Replace(LookupStringById(267220), "");
                    result = result.Replace(LookupStringById(267332), "").Replace(LookupStringById(267414), "");
                }
            }
            catch
            {
                result = (string)text;
            }
            return result;
        }

        /// <summary>
        /// Masks tagged values in chat text according to the operator's rights. Admins, and
        /// operators for whom both checks return 0, get the text unchanged. Otherwise the text is
        /// split at '&gt;', and for each of four tags the first piece that contains the tag and
        /// ends with tagEnd is kept with tagEnd removed. Every occurrence of that kept piece in the
        /// whole text is then replaced by the tag plus the separator string. An exception returns
        /// the text as replaced so far.
        /// </summary>
        internal static string RebuildTagText(object text)
        {
            string result = (string)text;
            try
            {
                if (!PublicData.Instance.IsAdmin)
                {
                    // A check result of 0 means the right is absent; k29 governs tag1, and k50
                    // governs tag2, tag3 and tag4.
                    bool lacksPurviewK29 = PublicData.CheckOperatorPurviewForCommon(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k29) == 0L;
                    bool lacksPurviewK50 = PublicData.CheckOperatorPurviewForCommon(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k50) == 0L;

                    // Masking needs at least one right to be present, consistent with
                    // GetBilibiliTGSWTChatExplanInfo, which writes keywords in full only when the
                    // k50 check returns 0.
                    if (!lacksPurviewK50 || !lacksPurviewK29)
                    {
                        // Splitting on '>' drops that character from each piece, so tagEnd is
                        // matched against what comes right before it.
                        string[] items = result.Split(new char[] { '>' });
                        if (items.Length != 0)
                        {
                            string tagEnd = LookupStringById(524408);
                            string separator = LookupStringById(80982);
                            string tag1 = LookupStringById(524376);
                            string item1 = string.Empty;
                            string tag2 = LookupStringById(524306);
                            string item2 = string.Empty;
                            string tag3 = LookupStringById(524334);
                            string item3 = string.Empty;
                            string tag4 = LookupStringById(524346);
                            string item4 = string.Empty;

                            foreach (string item in items)
                            {
                                // Example: a piece equal to tag1 + "abc" + tagEnd gives item1 =
                                // tag1 + "abc", and the later Replace turns it into tag1 +
                                // separator, hiding "abc". Replace(tagEnd, "") removes every
                                // tagEnd in the piece, not only the trailing one, and any text
                                // before the tag in that piece becomes part of item1 too. A piece
                                // containing two tags counts only for the first one tested.
                                if (item.Contains(tag1) && item.EndsWith(tagEnd))
                                {
                                    // Only the first matching piece per tag is kept, so a later
                                    // piece with the same tag but a different value is not masked.
                                    if (string.IsNullOrEmpty(item1))
                                    {
                                        item1 = item.Replace(tagEnd, "");
                                    }
                                }
                                else if (item.Contains(tag2) && item.EndsWith(tagEnd))
                                {
                                    if (string.IsNullOrEmpty(item2))
                                    {
                                        item2 = item.Replace(tagEnd, "");
                                    }
                                }
                                else if (item.Contains(tag3) && item.EndsWith(tagEnd))
                                {
                                    if (string.IsNullOrEmpty(item3))
                                    {
                                        item3 = item.Replace(tagEnd, "");
                                    }
                                }
                                else if (item.Contains(tag4) && item.EndsWith(tagEnd))
                                {
                                    if (string.IsNullOrEmpty(item4))
                                    {
                                        item4 = item.Replace(tagEnd, "");
                                    }
                                }
                            }

                            // tag1 is masked only with the k29 right; the three tags below only
                            // with the k50 right.
                            if (!lacksPurviewK29 && !string.IsNullOrEmpty(item1))
                            {
                                result = result.Replace(item1, tag1 + separator);
                            }
                            if (!lacksPurviewK50)
                            {
                                if (!string.IsNullOrEmpty(item2))
                                {
                                    result = result.Replace(item2, tag2 + separator);
                                }
                                if (!string.IsNullOrEmpty(item3))
                                {
                                    result = result.Replace(item3, tag3 + separator);
                                }
                                if (!string.IsNullOrEmpty(item4))
                                {
                                    result = result.Replace(item4, tag4 + separator);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region B站推广智能在线功能

        /// <summary>
        /// 获取B站推广智能在线客户体验信息数据校验
        /// </summary>
        /// <param name="textAll">所有文本</param>
        /// <param name="pID">当前在线用户公用id</param> 
        /// <param name="aduserid">输出：广告代码</param>
        /// <param name="queryKey">输出：搜索词语</param>
        /// <param name="buyKey">输出：购买词语</param>
        /// <returns></returns>
        public static string GetBilibiliTGZNZXFirstDataCheckGuid(string textAll, string pID, ref string aduserid, ref string queryKey,ref string buyKey)
        {
            // Finds the first piece of the chat text that carries the id marker built from pID and
            // returns the text between that marker and the next 525726 delimiter. From that same
            // piece it also extracts the ad, query and buy values. Each is taken from its tag
            // (524390, 524306, 524334) up to the next 524318, the segment format that
            // GetBilibiliTGSWTChatExplanInfo writes. All outputs start empty and stay empty for
            // empty textAll or pID, a missing marker, or no delimiter after it.
            string result = string.Empty;
            aduserid = string.Empty;
            queryKey = string.Empty;
            buyKey = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(textAll)&&!string.IsNullOrEmpty(pID))
                {
                    // The marker comes from template 525654 with pID; the Contains check skips the
                    // split for texts that cannot match.
                    string sID = string.Format(LookupStringById(525654), pID);

                    if (textAll.Contains(sID))
                    {
                        // Empty pieces are dropped by the split, so consecutive separators add no
                        // iterations.
                        string[] textSplits = textAll.Split(new string[] { LookupStringById(32536) }, StringSplitOptions.RemoveEmptyEntries);

                        if (textSplits != null && textSplits.Length > 0)
                        {
                            foreach (string currentvalue in textSplits)
                            {

                                int index = currentvalue.IndexOf(sID);

                                if (index > -1)
                                {
                                    // Example: a piece containing sID + "A7" + delimiter gives aid
                                    // = "A7". A piece with no delimiter after sID is skipped and
                                    // the search goes on with the next piece, and so is one where
                                    // the delimiter follows sID directly and aid is empty.
                                    string tailstr = currentvalue.Substring(index + sID.Length);
                                    int dhindex = tailstr.IndexOf(LookupStringById(525726));

                                    if (dhindex > -1)
                                    {
                                        string aid = tailstr.Substring(0, dhindex);

                                        if (!string.IsNullOrEmpty(aid))
                                        {
                                            result = aid;

                                            #region 解析AD代码

                                            // Each of the three extractions has its own try, so a
                                            // failure in one leaves the others and the returned id
                                            // intact; a tag with no 524318 after it leaves its
                                            // output empty.
                                            try
                                            {
                                                string bi = LookupStringById(524390);
                                                int biIndex = currentvalue.IndexOf(bi);
                                                if (biIndex > -1)
                                                {
                                                    string endBiStr = currentvalue.Substring(biIndex + bi.Length);
                                                    int biLenIndex = endBiStr.IndexOf(LookupStringById(524318));
                                                    if (biLenIndex > -1)
                                                    {
                                                        string adStr = endBiStr.Substring(0, biLenIndex);
                                                        aduserid = adStr;

                                                    }
                                                }

                                            }
                                            catch
                                            {

                                            }
                                            #endregion

                                            #region 查询词语
                                            try
                                            {
                                                string biQuery = LookupStringById(524306);
                                                int biQueryIndex = currentvalue.IndexOf(biQuery);
                                                if (biQueryIndex > -1)
                                                {
                                                    string endBiStr = currentvalue.Substring(biQueryIndex + biQuery.Length);
                                                    int biLenIndex = endBiStr.IndexOf(LookupStringById(524318));
                                                    if (biLenIndex > -1)
                                                    {
                                                        string adStr = endBiStr.Substring(0, biLenIndex);
                                                        queryKey = adStr;

                                                    }
                                                }

                                            }
                                            catch
                                            {

                                            }

                                            #endregion

                                            #region 购买词语
                                            try
                                            {
                                                // buyKey comes from the 524334 segment, which
                                                // GetBilibiliTGSWTChatExplanInfo fills with its
                                                // keyWord value.
                                                string biBuyQuery = LookupStringById(524334);
                                                int biBuyQueryIndex = currentvalue.IndexOf(biBuyQuery);
                                                if (biBuyQueryIndex > -1)
                                                {
                                                    string endBiBuyStr = currentvalue.Substring(biBuyQueryIndex + biBuyQuery.Length);
                                                    int biBuyLenIndex = endBiBuyStr.IndexOf(LookupStringById(524318));
                                                    if (biBuyLenIndex > -1)
                                                    {
                                                        buyKey = endBiBuyStr.Substring(0, biBuyLenIndex);
                                                    }
                                                }
                                            }
                                            catch
                                            {

                                            }

                                            #endregion


                                            // Stops at the first piece that yields a non-empty id,
                                            // so later pieces never override the outputs.
                                            break;
                                        }



                                    }
                                }
                            }
                        }

                    }
                    
                }
            }
            catch
            {
                // The ref outputs keep whatever was assigned before the exception; only the return
                // value is reset.
                result = string.Empty;
            }

            return result;
        }
        
        /// <summary>
        /// 获取B站推广智能在线客户体验信息
        /// </summary>
        /// <param name="textAll">聊天记录</param>        
        /// <param name="firstDataCheckGuid">首数据校验guid</param>
        /// <returns></returns>
        public static bool GetBilibiliTGInfo_ZNZXChatData(string textAll, string firstDataCheckGuid, string aduserid, string queryKey,string buyKey,
            ref string firstData, ref string lastData, ref string lastRegion)
        {
            // Cuts the chat text down to the part ending at a known segment, then reports its
            // first and last 525738-separated pieces and a region value. If firstDataCheckGuid
            // occurs in the text, the cut ends after the last occurrence of the guid and its text
            // up to the next 525738, recombined through template 234724. If the guid is given but
            // absent, the pieces are scanned from the end for the last one carrying the marker
            // strings for aduserid, queryKey and buyKey, and the text is cut right after it. With
            // no guid, or no match, the whole text is used.
            bool result = false;
            try
            {
                firstData = string.Empty;
                lastData = string.Empty;
                lastRegion = string.Empty;

                if (!string.IsNullOrEmpty(textAll))
                {
                    string textAll2 = string.Empty;

                    if (!string.IsNullOrEmpty(firstDataCheckGuid))
                    {
                        int index = textAll.LastIndexOf(firstDataCheckGuid);

                        if (index > -1)
                        {
                            // endStr is everything before the guid and sidStr runs from the guid
                            // up to, but excluding, the next 525738; if no 525738 follows,
                            // textAll2 stays empty and the whole text is used below.
                            string endStr = textAll.Substring(0, index);
                            string tailstr = textAll.Substring(index);
                            int dhindex = tailstr.IndexOf(LookupStringById(525738));

                            if (dhindex > -1)
                            {
                                string sidStr = tailstr.Substring(0, dhindex);
                                textAll2 = string.Format(LookupStringById(234724), endStr, sidStr);
                            }
                        }
                        else
                        {
                            try
                            {
                                // This fallback splits on 525738 too, so its pieces line up with
                                // the ones split out after the cut.
                                string[] sArr = textAll.Split(new string[] { LookupStringById(525738) }, StringSplitOptions.RemoveEmptyEntries);

                                if (sArr != null && sArr.Length > 0)
                                {
                                    int iNum = sArr.Length - 1;
                                    string searchvalue = string.Empty;

                                    // Walking from the last piece backwards picks the latest
                                    // segment in the chat that has all three markers.
                                    while (iNum >= 0)
                                    {
                                        searchvalue = sArr[iNum];

                                        if (!string.IsNullOrEmpty(searchvalue))
                                        {
                                            // The markers use CurrentBiliBiliTGInfoSplit, while
                                            // the region split below always uses character 26, so
                                            // changing that field affects this matching only.
                                            string csAderid = string.Format(LookupStringById(525752), CurrentBiliBiliTGInfoSplit, aduserid);
                                            string csQueryWord = string.Format(LookupStringById(525752), CurrentBiliBiliTGInfoSplit, queryKey);
                                            string csBuyQueryWord = string.Format(LookupStringById(525752), CurrentBiliBiliTGInfoSplit, buyKey);

                                            if (searchvalue.Contains(csAderid) && searchvalue.Contains(csQueryWord) && searchvalue.Contains(csBuyQueryWord))
                                            {
                                                // The cut keeps the text up to and including the end
                                                // of the last occurrence of the matched piece.
                                                int lastIndex = textAll.LastIndexOf(searchvalue);
                                                textAll2 = textAll.Substring(0, lastIndex + searchvalue.Length);
                                                break;
                                            }
                                        }

                                        iNum--;
                                    }
                                }

                            }
                            catch
                            {

                            }
                        }
                    }

                    // Fallback for when no guid was given or neither cutting rule matched.
                    if (string.IsNullOrEmpty(textAll2))
                    {
                        textAll2 = textAll;

                    }
                    // lastData takes the first piece and firstData the last, so with pieces P1,
                    // P2, P3 lastData = P1 and firstData = P3, and a text without separators gives
                    // the same piece for both. A text made only of separators yields no pieces,
                    // leaves result false and goes to the fallback in finally.
                    string[] tempItems = textAll2.Split(new string[] { LookupStringById(525738) }, StringSplitOptions.RemoveEmptyEntries);
                    if (tempItems != null && tempItems.Length > 0)
                    {
                        lastData = tempItems[0];
                        firstData = tempItems[tempItems.Length - 1];

                        if (string.IsNullOrEmpty(lastData))
                        {
                            lastData = textAll2;
                        }
                        if (string.IsNullOrEmpty(firstData))
                        {
                            firstData = textAll2;
                        }
                        foreach (string currentvalue in tempItems)
                        {
                            string decodecurrentvalue = HttpUtility.UrlDecode(currentvalue);
                            if (!string.IsNullOrEmpty(decodecurrentvalue))
                            {
                                string[] items = decodecurrentvalue.Split((char)(26));

                                if (items != null && items.Length > 0)
                                {
                                    if (items.Length > 4)
                                    {
                                        if (!string.IsNullOrEmpty(items[4]))
                                        {
                                            lastRegion = items[4];
                                        }

                                    }
                                    if (!string.IsNullOrEmpty(lastRegion))
                                    {
                                        break;
                                    }


                                }
                            }
                        }

                        // True whenever the cut text split into at least one piece, even if no
                        // region was found.
                        result = true;

                    }
                }



            }
            catch
            {
                result = false;
            }
            finally
            {
                // On failure (empty text, no pieces or an exception) the two data outputs fall
                // back to the whole input text and the region is cleared. So for a non-empty
                // textAll, firstData and lastData are never empty on return.
                if (!result)
                {

                    if (string.IsNullOrEmpty(firstData))
                    {
                        firstData = textAll;

                    }
                    if (string.IsNullOrEmpty(lastData))
                    {
                        lastData = textAll;

                    }
                    lastRegion = string.Empty;
                }
            }

            return result;
        }
        /// <summary>
        /// 获取B站推广智能在线客户说（或输入）的话数据
        /// </summary>
        /// <param name="isHistory">是历史数据</param>
        /// <param name="pageUrl">页面URL</param>
        /// <param name="queryKey">搜索词语</param>
        /// <param name="refQueryWord">输出：解析后来的在下次操作时用到的搜索词</param>
        /// <param name="refKeyWord">被解析到的关键词语</param>
        /// <param name="refChannelName">输出：当前来访者来访渠道名称</param>
        /// <param name="refKeyWordID">输出：解析被搜索到的关键词区域关键词id</param>
        /// <param name="refAduserID">输出：解析B站推广数据过来的广告升级信息</param>
        /// <returns></returns>
        public static string GetBilibiliTGSWTChatExplanInfo(bool isHistory,string pageUrl, string queryKey,bool isLandingPage, ref string refQueryWord, ref string refKeyWord,ref string refChannelName,ref string refKeyWordID,ref string refAduserID)
        {
            // Builds the tagged description line for a visitor whose page URL carries one of two
            // channel markers, and returns the parsed values through the ref parameters. A URL
            // with neither marker, or with a marker but an empty channel parameter, returns an
            // empty string with every output empty. The line holds header text chosen by
            // isLandingPage, the snapshot or landing-page name and fixed text. Then come tag +
            // value + 524318 segments for whichever of channel name, query word, keyword, keyword
            // id and ad id are present, and a closing 33030 string.
            string result = string.Empty;
            refQueryWord = string.Empty;
            refKeyWord = string.Empty;
            refChannelName = string.Empty;
            refKeyWordID = string.Empty;
            refAduserID = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(pageUrl))
                {
                    // Placeholder query keys (34906, the default query key and 34930) are treated
                    // as absent; CheckIsNeedDealKeyWordByBiliBiliInfo tests the same three values.
                    if (!string.IsNullOrEmpty(queryKey) && (queryKey == LookupStringById(34906) || queryKey == (string)AppLabels.ClientInfoProvider.GetDefaultQueryKey() || queryKey == LookupStringById(34930)))
                    {
                        queryKey = string.Empty;
                    }

                    // The URL is decoded once here, and each parameter read from it is decoded
                    // again, so every extracted value is decoded twice in total.
                    pageUrl = HttpUtility.UrlDecode(pageUrl);

                    string channelType = string.Empty;
                    if (pageUrl.Contains(LookupStringById(534726)) || pageUrl.Contains(LookupStringById(534744)))
                    {
                        string channelTypeStr = string.Empty;
                        string channelTypeStr2 = string.Empty;

                        if (pageUrl.Contains(LookupStringById(534726)))
                        {
                            channelTypeStr = CheckData.GetUrlParam(pageUrl, LookupStringById(534764));
                        }
                        if (pageUrl.Contains(LookupStringById(534744)))
                        {
                            channelTypeStr2 = CheckData.GetUrlParam(pageUrl, LookupStringById(534780));
                        }

                        // If both markers are present with non-empty parameters, the first wins
                        // and channelType is string 10860; 38702 is used only when the first
                        // parameter is empty or missing.
                        if (!string.IsNullOrEmpty(channelTypeStr))
                        {
                            channelType = LookupStringById(10860);
                        }
                        else if (!string.IsNullOrEmpty(channelTypeStr2))
                        {
                            channelType = LookupStringById(38702);
                        }
                    }

                    if (!string.IsNullOrEmpty(channelType))
                    {
                        string queryWord = string.Empty;
                        string keyWord = string.Empty;
                        string keyWordIDStr = string.Empty;
                        string aduserid = string.Empty;

                        if (pageUrl.Contains(LookupStringById(534798)))
                        {
                            queryWord = CheckData.GetUrlParam(pageUrl, LookupStringById(534814));
                            queryWord = HttpUtility.UrlDecode(queryWord);
                        }
                        // queryKey is the fallback only when the URL gives no query word, and it
                        // is also decoded twice.
                        if (string.IsNullOrEmpty(queryWord) && !string.IsNullOrEmpty(queryKey))
                        {
                            queryWord = HttpUtility.UrlDecode(queryKey);
                            queryWord = HttpUtility.UrlDecode(queryWord);
                        }
                        if (pageUrl.Contains(LookupStringById(534828)))
                        {
                            keyWord = CheckData.GetUrlParam(pageUrl, LookupStringById(534848));
                            keyWord = HttpUtility.UrlDecode(keyWord);
                        }
                        if (pageUrl.Contains(LookupStringById(534866)))
                        {
                            keyWordIDStr = CheckData.GetUrlParam(pageUrl, LookupStringById(534892));
                            keyWordIDStr = HttpUtility.UrlDecode(keyWordIDStr);
                        }
                        if (pageUrl.Contains(LookupStringById(534916)))
                        {
                            aduserid = CheckData.GetUrlParam(pageUrl, LookupStringById(534942));
                            aduserid = HttpUtility.UrlDecode(aduserid);
                        }

                        // The outputs are set before the line is built, so a later exception
                        // leaves them filled while the returned string becomes empty.
                        refQueryWord = queryWord;
                        refKeyWord = keyWord;
                        refChannelName = GetChannelNameByChannelType(channelType);
                        refKeyWordID = keyWordIDStr;
                        refAduserID = aduserid;

                        // Keyword values are written in full for history data, for admins, or when
                        // the k50 check returns 0. Otherwise each present value is replaced by
                        // string 80982, the separator RebuildTagText uses to mask the same tags.
                        // Only presence is revealed then: a segment appears exactly when its value
                        // is non-empty.
                        bool isShowKeyWord = isHistory || PublicData.Instance.IsAdmin || PublicData.CheckOperatorPurviewForCommon(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k50) == 0L;

                        StringBuilder sb = new StringBuilder();
                        if (!isLandingPage)
                        {
                            sb.Append(LookupStringById(524040));
                        }
                        else
                        {
                            sb.Append(LookupStringById(523906));
                        }
                        sb.Append(LookupStringById(534966));
                        if (!isLandingPage)
                        {
                            sb.Append(BrowserLaunch.AppHelper.Snapshot);
                        }
                        else
                        {
                            sb.Append(LandPageManage.LandPageName);
                        }
                        sb.Append(LookupStringById(524178));
                        sb.Append(LookupStringById(524214));

                        // The channel name is never masked.
                        if (!string.IsNullOrEmpty(refChannelName))
                            sb.Append(LookupStringById(524362)).Append(refChannelName).Append(LookupStringById(524318));

                        if (isShowKeyWord)
                        {
                            if (!string.IsNullOrEmpty(queryWord))
                                sb.Append(LookupStringById(524306)).Append(queryWord).Append(LookupStringById(524318));
                            if (!string.IsNullOrEmpty(keyWord))
                                sb.Append(LookupStringById(524334)).Append(keyWord).Append(LookupStringById(524318));
                            if (!string.IsNullOrEmpty(keyWordIDStr))
                                sb.Append(LookupStringById(524346)).Append(keyWordIDStr).Append(LookupStringById(524318));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(queryWord))
                                sb.Append(LookupStringById(524306)).Append(LookupStringById(80982)).Append(LookupStringById(524318));
                            if (!string.IsNullOrEmpty(keyWord))
                                sb.Append(LookupStringById(524334)).Append(LookupStringById(80982)).Append(LookupStringById(524318));
                            if (!string.IsNullOrEmpty(keyWordIDStr))
                                sb.Append(LookupStringById(524346)).Append(LookupStringById(80982)).Append(LookupStringById(524318));
                        }

                        // The ad id is written unmasked whatever the rights, in the 524390 segment
                        // that GetBilibiliTGZNZXFirstDataCheckGuid reads back into aduserid.
                        if (!string.IsNullOrEmpty(aduserid))
                        {
                            sb.Append(LookupStringById(524390)).Append(aduserid).Append(LookupStringById(524318));
                        }

                        sb.Append(LookupStringById(33030));
                        result = sb.ToString();
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// 根据渠道类型获取渠道名称
        /// </summary>
        /// <param name="chennelType"></param>
        /// <returns></returns>
        public static string GetChannelNameByChannelType(string chennelType)
        {

            // Maps a channel type to a display name after lower-casing it. 10860 gives 535004,
            // 38702 gives 535018, any other non-empty value gives 398188, and null, empty or an
            // exception gives 534996. Because of the lower-casing, the two comparison strings
            // match only in their lower-case form; GetBilibiliTGSWTChatExplanInfo passes them in
            // unchanged.
            string result = string.Empty;
            try
            {
                result = LookupStringById(534996);

                if (!string.IsNullOrEmpty(chennelType))
                {
                    string caseT = chennelType.ToLower();

                    if (caseT == LookupStringById(10860))
                    {
                        result = LookupStringById(535004);
                    }
                    else if (caseT == LookupStringById(38702))
                    {
                        result = LookupStringById(535018);
                    }
                    else
                    {
                        result = LookupStringById(398188);

                    }

                }

            }
            catch
            {
                result = LookupStringById(534996);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 检测当前关键词是否需要被处理
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static bool CheckIsNeedDealKeyWordByBiliBiliInfo(string keyword)
        {
            // True for a null or empty keyword or one of the three placeholder values that
            // GetBilibiliTGSWTChatExplanInfo discards; comparisons are exact and case-sensitive,
            // and an exception yields false.
            bool result = false;

            try
            {
                if (string.IsNullOrEmpty(keyword) || (keyword == LookupStringById(34906)) || (keyword == (string)AppLabels.ClientInfoProvider.GetDefaultQueryKey()) || (keyword == LookupStringById(34930)))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 获取B站推广访客来访的来源名称
        /// </summary>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static string GetTGVisitorSourceName(string sourceType,bool isLandingPage)
        {

            // Compares sourceType exactly, without the lower-casing done in
            // GetChannelNameByChannelType. 10860 yields the snapshot name, or
            // LandPageManage.LandPageName for landing pages, and 38702 yields string 535814.
            // Anything else, including null, yields an empty string.
            string result = string.Empty;
            try
            {
                if (sourceType == LookupStringById(10860))
                {
                    if (!isLandingPage)
                    {
                        result = (string)BrowserLaunch.AppHelper.Snapshot;
                    }
                    else
                    {
                        result = LandPageManage.LandPageName;
                    }
                }
                else if (sourceType == LookupStringById(38702))
                {
                    result = LookupStringById(525814);
                }
                else
                {
                    result = string.Empty;
                }

            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Public parameterless constructor; an instance carries no state because every other
        /// member is static.
        /// </summary>
        public BiliBiliTGManager()
        {
        }
    }
}
