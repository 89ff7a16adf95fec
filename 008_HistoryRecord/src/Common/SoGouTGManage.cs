/*
 * Turns a visitor-marking request, given as a JSON string, into a signed HTTP request to a remote
 * mark service, and also holds helpers that classify visitors by source, mask area and keyword
 * text by the viewer's permissions, and match URLs against a fixed list of host fragments. The two
 * internal entry points parse the JSON, require siteid and visitorid, and hand the fields to a
 * private overload of the same name. That overload checks markkind, builds a JSON array of mark
 * names, posts the fields, and signs them through GetSign, trying the request at most twice. The
 * permission and chat-category reads all go through the shared PublicData.Instance.HistoryInitData
 * cast to HistoryRecordInitData. The request and check methods catch exceptions from their bodies
 * and return a log entry, a status string, false or the input text instead of throwing.
 */
using HistoryRecord.Common.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace HistoryRecord.Common
{
    /// <summary>
    /// Stateless static helpers; the only class-level values are the visitor-id prefix constant and
    /// the base address that the mark requests append addmarklist.php to.
    /// </summary>
    public class SoGouTGManage
    {
        /// <summary>
        /// Prefix that IsSoGouTGVisitorZNZX looks for at the start of either id it is given.
        /// </summary>
        public const String SoGouTGZNZXVisitorIdentityPrefix = "sogouznzx_";

        // 小蜜接口url
        private static string SoGouTGKFMsgServerUrl = "http://xiaomi.tg.haosou.com/mark/";

        #region 通用业务逻辑
        internal static void SendMarkMessage(object para)
        {
            try
            {
                // A parse failure on a non-JSON or non-object payload throws, and the exception is
                // logged by the catch below rather than passed on.
                var param = CheckData.Check_String(para);
                JObject jObject = JObject.Parse((string)param);
                // An empty object such as {} has Count 0 and is dropped before any field is read.
                if (jObject == null || jObject.Count == 0)
                {
                    return;
                }
                String siteid = (string)CheckData.Check_String(jObject["siteid"]);
                String visitorid = (string)CheckData.Check_String(jObject["visitorid"]);
                String sessionid = (string)CheckData.Check_String(jObject["sessionid"]);
                String loginname = (string)CheckData.Check_String(jObject["loginname"]);
                String markid = (string)CheckData.Check_String(jObject["markid"]);
                String markname = (string)CheckData.Check_String(jObject["markname"]);
                // markkind is read as an int so the private overload can test it for 1 or 2; the
                // other fields stay strings and may be empty.
                int markkind = CheckData.Check_Int(jObject["markkind"]);
                String state = (string)CheckData.Check_String(jObject["state"]);
                String chatkind = (string)CheckData.Check_String(jObject["chatkind"]);

                // siteid and visitorid are checked here as well as in the private overload, so an
                // incomplete payload stops before any HTTP object is built.
                if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(visitorid))
                {
                    return;
                }

                // The status string is kept only in a local and never returned or logged, so
                // callers learn nothing about success or failure from this method.
                var returnResult = SendMarkMessage(siteid, visitorid, sessionid, loginname, markid, markname, markkind, state, chatkind);
            }
            catch (Exception ex)
            {
                Logger.debug("soGouInterfaceError", ex);
            }
        }


        /// <summary>
        /// Same flow as SendMarkMessage(object), but it also reads sguid and sgsid and logs under
        /// its own key, so failures from the two paths can be told apart.
        /// </summary>
        internal static void SendMarkMessageForSoGouZNZX(object para)
        {
            try
            {
                var param = CheckData.Check_String(para);
                JObject jObject = JObject.Parse((string)param);
                if (jObject == null || jObject.Count == 0)
                {
                    return;
                }
                String siteid = (string)CheckData.Check_String(jObject["siteid"]);
                String visitorid = (string)CheckData.Check_String(jObject["visitorid"]);
                String sessionid = (string)CheckData.Check_String(jObject["sessionid"]);
                String loginname = (string)CheckData.Check_String(jObject["loginname"]);
                String markid = (string)CheckData.Check_String(jObject["markid"]);
                String markname = (string)CheckData.Check_String(jObject["markname"]);
                int markkind = CheckData.Check_Int(jObject["markkind"]);
                String state = (string)CheckData.Check_String(jObject["state"]);
                String chatkind = (string)CheckData.Check_String(jObject["chatkind"]);
                String sguid = (string)CheckData.Check_String(jObject["sguid"]);
                String sgsid = (string)CheckData.Check_String(jObject["sgsid"]);

                if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(visitorid))
                {
                    return;
                }

                // The private overload takes its arguments in a different order from the one the
                // fields were read in (markkind before markid and markname, loginname last), so
                // any new argument must be placed by name, not position.
                var returnResult = SendMarkMessageForSoGouZNZX(siteid, visitorid, sessionid, sguid, sgsid, markkind, markid, markname, state, chatkind, loginname);
            }
            catch (Exception ex)
            {
                Logger.debug("soGouInterfaceErrorZNZX", ex);
            }
        }



        /// <summary>
        /// Only an exact, case-sensitive match with the literal gives true; null, empty, any other
        /// text, or a non-string object all give false, the last because the failed cast is
        /// swallowed by the empty catch.
        /// </summary>
        internal static bool IsSoGouTGVisitor(object sourceType)
        {
            bool onlySoGou = false;
            try
            {
                if (!string.IsNullOrEmpty((string)sourceType))
                {
                    onlySoGou = ((string)sourceType == "sogou_tuiguang");
                }
            }
            catch { }
            return onlySoGou;
        }

        /// <summary>
        /// cid is tested first; if it is empty or lacks the prefix, sid is tested on its own, so
        /// either id carrying the prefix is enough to return true.
        /// </summary>
        internal static bool IsSoGouTGVisitorZNZX(object cid, object sid)
        {
            bool onlySoGou = false;
            try
            {
                // StartsWith(string) here uses the current culture's comparison, not an ordinal
                // one; a non-string cid makes the cast throw and the method returns false without
                // looking at sid.
                if (!string.IsNullOrEmpty((string)cid) && cid.ToString().StartsWith(SoGouTGManage.SoGouTGZNZXVisitorIdentityPrefix))
                {
                    onlySoGou = true;
                }
                else if (!string.IsNullOrEmpty((string)sid))
                {
                    onlySoGou = (sid.ToString().StartsWith(SoGouTGManage.SoGouTGZNZXVisitorIdentityPrefix));
                }
            }
            catch { }
            return onlySoGou;
        }


        /// <summary>
        /// 通过权限隐藏说明信息
        /// </summary>
        /// <param name="explain"></param>
        /// <returns></returns>
        internal static string HideShuoMingInfoByPurview(object explain)
        {
            String returnValue;
            try
            {
                // When the viewer may see both the area and the search keywords, the text is
                // returned untouched and none of the parsing below runs.
                if (((HistoryRecordInitData)PublicData.Instance.HistoryInitData).canShowArea
                    && ((HistoryRecordInitData)PublicData.Instance.HistoryInitData).canViewSearchKeyWord)
                {
                    return (string)explain;
                }
                //将字符串按>截取
                String[] terms = ((string)explain).Split(new char[] { '>' });
                if (terms.Length == 0)
                {
                    return (string)explain;
                }
                String areaLabel = "地区";
                String areaTerm = String.Empty;
                String searchKeyWordLabel = "搜索关键词";
                String searchKeyWordTerm = String.Empty;
                String keyWordLabel = "关键词";
                String keyWordTerm = String.Empty;
                // For each label only the first matching segment is kept, because later matches
                // are skipped once the term is non-empty. The search-keyword label is tested
                // before the plain keyword label, which it contains, so a search-keyword segment
                // never fills keyWordTerm.
                for (int i = 0; i < terms.Length; i++)
                {
                    String term = terms[i];
                    if (term.Contains(areaLabel) && term.EndsWith("î"))
                    {
                        if (String.IsNullOrEmpty(areaTerm))
                        {
                            // Replace removes every î in the segment, not only the trailing one,
                            // so the stored term is the label plus its value without markers.
                            areaTerm = term.Replace("î", "");
                        }
                    }
                    else if (term.Contains(searchKeyWordLabel) && term.EndsWith("î"))
                    {
                        if (String.IsNullOrEmpty(searchKeyWordTerm))
                        {
                            searchKeyWordTerm = term.Replace("î", "");
                        }
                    }
                    else if (term.Contains(keyWordLabel) && term.EndsWith("î"))
                    {
                        if (String.IsNullOrEmpty(keyWordTerm))
                        {
                            keyWordTerm = term.Replace("î", "");
                        }
                    }
                }
                // Example: for "a>地区Xî>b" with area hidden, areaTerm is "地区X" and every occurrence
                // of it in the full text becomes "地区P", giving "a>地区Pî>b"; the trailing marker
                // remains.
                if (!((HistoryRecordInitData)PublicData.Instance.HistoryInitData).canShowArea)
                {
                    if (!String.IsNullOrEmpty(areaTerm))
                    {
                        // The replacement covers the whole input text, so the same label-and-value
                        // text elsewhere in the string is masked too.
                        explain = ((string)explain).Replace(areaTerm, areaLabel + "P");
                    }
                }
                // One permission flag controls both keyword kinds; the plain keyword is replaced
                // after the search keyword, working on the already changed text.
                if (!((HistoryRecordInitData)PublicData.Instance.HistoryInitData).canViewSearchKeyWord)
                {
                    if (!String.IsNullOrEmpty(searchKeyWordTerm))
                    {
                        explain = ((string)explain).Replace(searchKeyWordTerm, searchKeyWordLabel + "P");
                    }
                    if (!String.IsNullOrEmpty(keyWordTerm))
                    {
                        explain = ((string)explain).Replace(keyWordTerm, keyWordLabel + "P");
                    }
                }
                returnValue = (string)explain;
            }
            catch
            {
                // A null explain makes Split throw and lands here, so the method returns null; a
                // non-string explain makes this cast throw again, and that exception reaches the
                // caller.
                returnValue = (string)explain;
            }
            return returnValue;
        }

        /// <summary>
        /// Removes each occurrence of a fixed pattern, ignoring case, and returns the rest of the
        /// text.
        /// </summary>
        internal static string CleanInstructionHidePLabel(Object instructionData)
        {
            try
            {
                // The pattern is passed to Regex.Replace as a regular expression, so any
                // metacharacter added to it later would change what is matched.
                instructionData = Regex.Replace((string)(instructionData), "P晐î", "", RegexOptions.IgnoreCase);
            }
            catch
            {
                // On failure, such as a null input, the value is returned as it was passed in.
                return (string)instructionData;
            }

            return (string)instructionData;
        }

        /// <summary>
        /// 根据URL地址判断是否向小蜜发送标记信息站点类型
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool CheckIsHasSoGouJianZhanDomain(string url)
        {
            // Decides by plain substring search, not by parsing the host: any URL in which one of
            // the fragments appears, even inside a longer host name, a path or the query string,
            // gives true.
            bool result;
            try
            {
                // Null or empty URLs are rejected before any search, so IndexOf is never called on
                // null.
                bool bUrlSogou = string.IsNullOrEmpty(url);
                if (bUrlSogou)
                {
                    result = false;
                    return result;
                }
                // The checks run in a fixed order and the first hit returns true; the order
                // changes only how soon the method returns, not its result.
                bool flag = (url.IndexOf("xm.cn", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag)
                {
                    result = true;
                    return result;
                }
                bool flag2 = (url.IndexOf("xiaomi.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag2)
                {
                    result = true;
                    return result;
                }
                bool flag3 = (url.IndexOf("so.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag3)
                {
                    result = true;
                    return result;
                }
                bool flag4 = (url.IndexOf("360.cn", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag4)
                {
                    result = true;
                    return result;
                }
                bool flag5 = (url.IndexOf("site-a.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag5)
                {
                    result = true;
                    return result;
                }
                bool flag6 = (url.IndexOf("site-b.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag6)
                {
                    result = true;
                    return result;
                }
                bool flag7 = (url.IndexOf("site-c.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag7)
                {
                    result = true;
                    return result;
                }
                bool flag8 = (url.IndexOf("p.baidu.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag8)
                {
                    result = true;
                    return result;
                }
                bool flag9 = (url.IndexOf("site-d.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag9)
                {
                    result = true;
                    return result;
                }
                bool flag10 = (url.IndexOf("x1.mediav", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag10)
                {
                    result = true;
                    return result;
                }
                bool flag11 = (url.IndexOf("x1.1us.mediav", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag11)
                {
                    result = true;
                    return result;
                }
                bool flag12 = (url.IndexOf("n3.mediav", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag12)
                {
                    result = true;
                    return result;
                }
                bool flag13 = (url.IndexOf("cpro.baidu.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag13)
                {
                    result = true;
                    return result;
                }
                bool flag14 = (url.IndexOf("site-e.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag14)
                {
                    result = true;
                    return result;
                }
                bool flag15 = (url.IndexOf("site-f.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag15)
                {
                    result = true;
                    return result;
                }
                bool flag16 = (url.IndexOf("203.0.113.18", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag16)
                {
                    result = true;
                    return result;
                }
                bool flag17 = (url.IndexOf("dsp.du.sohu.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag17)
                {
                    result = true;
                    return result;
                }
                bool flag18 = (url.IndexOf("dsp.sogoucr.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag18)
                {
                    result = true;
                    return result;
                }
                bool flag19 = (url.IndexOf("dsp.sohu.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag19)
                {
                    result = true;
                    return result;
                }
                bool flag20 = (url.IndexOf("site-g.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag20)
                {
                    result = true;
                    return result;
                }
                bool flag21 = (url.IndexOf("site-h.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag21)
                {
                    result = true;
                    return result;
                }
                bool flag22 = (url.IndexOf("dsp.sogo.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag22)
                {
                    result = true;
                    return result;
                }
                bool flag23 = (url.IndexOf("site-i.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag23)
                {
                    result = true;
                    return result;
                }
                bool flag24 = (url.IndexOf("site-j.example", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag24)
                {
                    result = true;
                    return result;
                }
                bool flag25 = (url.IndexOf("baike.sogou.com", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag25)
                {
                    result = true;
                    return result;
                }
                bool flag26 = (url.IndexOf("sm.cn", System.StringComparison.OrdinalIgnoreCase) > -1);
                if (flag26)
                {
                    result = true;
                    return result;
                }
                // No fragment matched, so the URL is not treated as one of the listed sites.
                result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }



        /// <summary>
        /// 发送小蜜中的接口信息内部逻辑
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="visitorid"></param>
        /// <param name="sessionid"></param>
        /// <param name="loginname"></param>
        /// <param name="markid"></param>
        /// <param name="markname"></param>
        /// <param name="markkind"></param>
        /// <param name="state"></param>
        /// <param name="chatkind"></param>
        /// <returns></returns>
        private static string SendMarkMessage(object siteid, object visitorid, object sessionid, object loginname, object markid, object markname, int markkind, object state, object chatkind)
        {
            try
            {
                // Only mark kinds 1 and 2 are accepted; any other value, including the 0 that a
                // missing field may turn into, gives the parameter-error string.
                if ((markkind != 1 && !(markkind == 2)))
                {
                    return "参数错误";
                }

                if (string.IsNullOrEmpty((string)siteid) || string.IsNullOrEmpty((string)visitorid))
                {
                    return "参数错误";
                }
                // Kind 2 also needs a session id, while kind 1 may be sent with an empty one.
                if ((markkind == 2 && string.IsNullOrEmpty((string)sessionid)))
                {
                    return "参数错误";
                }
                string mark = string.Empty;
                List<string> markList = new List<string>();
                // For kind 2 the names come from markid: the ids are split on '|' with empty parts
                // dropped and each is looked up as a chat kind. Example: "3||7" gives ids 3 and 7;
                // if 3 maps to a name and 7 to an empty string, markList is just that one name.
                if (markkind == 2)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty((string)markid))
                        {
                            string[] arrMarkId = ((string)markid).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                            // The lookup is skipped when no chat categories are loaded, and the
                            // empty list is then still serialized and sent as [].
                            if (((HistoryRecordInitData)PublicData.Instance.HistoryInitData).chatCategoryList != null &&  ((HistoryRecordInitData)PublicData.Instance.HistoryInitData).chatCategoryList.Count > 0)
                            {
                                for (int i = 0; i < arrMarkId.Length; i++)
                                {
                                    var kind = arrMarkId[i];
                                    string kindName = (string)PublicClass.FindChatKind(CheckData.Check_Int(kind));
                                    if (!string.IsNullOrEmpty(kindName))
                                    {
                                        markList.Add(kindName);
                                    }
                                }
                            }

                        }
                    }
                    catch { }


                }
                else if (markkind == 1)
                {
                    // Kind 1 sends the caller's markname as the only list entry.
                    markList.Add((string)CheckData.Check_String(markname));
                }
                else
                {
                    markList.Add((string)CheckData.Check_String(markname));
                }
                // The list is always sent as a JSON array string, for example ["A"], and that text
                // is URL-encoded both in the markname field and in the signed string.
                mark = JsonConvert.SerializeObject(markList);
                int nTime = 0;
                // Each pass builds a new wwHttp and a fresh timestamp and signature, so a retried
                // request does not reuse the first attempt's time value.
                while (true)
                {
                    wwHttp http = new HistoryRecord.Common.Http.wwHttp();
                    http.KeepAlive = true;

                    http.PostMode = 2;
                    http.AddPostKey("___auto", "");
                    http.AddPostKey("siteid", (string)siteid);
                    http.AddPostKey("visitorid", (string)visitorid);
                    http.AddPostKey("sessionid", (string)sessionid);
                    // markkind goes out as text, while markid is passed through raw and not
                    // replaced by the looked-up names.
                    http.AddPostKey("markkind", (string)CheckData.Check_String(markkind));
                    http.AddPostKey("markid", (string)(markid));
                    http.AddPostKey("markname", HttpUtility.UrlEncode(mark));
                    http.AddPostKey("state", (string)state);
                    http.AddPostKey("chatkind", (string)(chatkind));
                    http.AddPostKey("loginname", (string)loginname);
                    http.AddPostKey("___softver", Application.ProductVersion.ToLower());
                    // Ticks counts 100-nanosecond intervals of local time, so ___time changes on
                    // every attempt.
                    long tempTime = DateTime.Now.Ticks;
                    // Character code 21 is a control character, used so it is unlikely to clash
                    // with any field value in the signed string.
                    char separator = (char)(21);
                    StringBuilder sb = new StringBuilder();
                    // The signed string starts with the tick count plus 10, while ___time in the
                    // URL carries the plain count; the fields then follow in this fixed order,
                    // each ending with the separator, including the last.
                    sb.Append(tempTime + 10L).Append(separator).Append(siteid).Append(separator).Append(loginname).Append(separator).Append(visitorid).Append(separator).Append(sessionid).Append(separator).Append(markkind).Append(separator).Append(markid).Append(separator).Append(state).Append(separator).Append(chatkind).Append(separator).Append(HttpUtility.UrlEncode(mark)).Append(separator).Append(Application.ProductVersion.ToLower()).Append(separator);
                    // The time goes into the URL as a plain decimal number ({1:D}); if GetSign
                    // fails, ___sign is sent empty.
                    string sMarkUrl = (string)string.Format("{0}addmarklist.php?___time={1:D}&___sign={2}", SoGouTGKFMsgServerUrl, tempTime, (GetSign(sb.ToString())).ToLower());


                    //由于greatwall.admin.haosou.com这台服务器不好，采用发送2遍的方式，当第一遍不成功的时候，采用第2遍
                    String responseStr = http.GetUrl(sMarkUrl);
                    // nTime counts retries: on a first error it becomes 1 and the loop runs once
                    // more; a second error returns the error string, so at most two requests are
                    // made.
                    if ((bool)(http.Error))
                    {
                        if (nTime <= 0)
                        {
                            nTime = nTime + 1;
                            continue;
                        }
                        return "请求httpWindows错误";
                    }
                    // Any non-error reply counts as success whatever its body; the body is
                    // URL-encoded into the returned status text.
                    return "object add success" + HttpUtility.UrlEncode(responseStr);
                }
            }
            catch (Exception ex)
            {
                // Reached when a field is not a string and its cast fails, or when the HTTP code
                // throws; the exception is logged and a fixed status is returned.
                Logger.debug("soGouInterfaceError", ex);
                return "exception";
            }
        }

        /// <summary>
        /// 发送小蜜中的接口信息内部逻辑 (搜狗公关专用 - 10.20)
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="visitorid"></param>
        /// <param name="sessionid"></param>
        /// <param name="sguid"></param>
        /// <param name="sgsid"></param>
        /// <param name="markname"></param>
        /// <param name="markkind"></param>
        /// <param name="state"></param>
        /// <param name="chatkind"></param>
        /// <returns></returns>
        private static string SendMarkMessageForSoGouZNZX(object siteid, object visitorid, object sessionid, object sguid, object sgsid, int markkind, object markid, object markname, object state, object chatkind, object loginname)
        {
            // Checks and builds the mark list exactly as the SendMarkMessage overload does; only
            // the extra sguid and sgsid fields and the order of the signed string differ.
            try
            {
                if ((markkind != 1 && !(markkind == 2)))
                {
                    return "参数错误";
                }

                if (string.IsNullOrEmpty((string)siteid) || string.IsNullOrEmpty((string)visitorid))
                {
                    return "参数错误";
                }
                if ((markkind == 2 && string.IsNullOrEmpty((string)sessionid)))
                {
                    return "参数错误";
                }
                string mark = string.Empty;
                List<string> markList = new List<string>();
                // As in SendMarkMessage, kind 2 turns '|'-separated ids into chat-kind names,
                // skipping any that resolve to an empty name.
                if (markkind == 2)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty((string)markid))
                        {
                            string[] arrMarkId = ((string)markid).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                            if (((HistoryRecordInitData)PublicData.Instance.HistoryInitData).chatCategoryList != null && ((HistoryRecordInitData)PublicData.Instance.HistoryInitData).chatCategoryList.Count > 0)
                            {
                                for (int i = 0; i < arrMarkId.Length; i++)
                                {
                                    var kind = arrMarkId[i];
                                    string kindName = (string)PublicClass.FindChatKind(CheckData.Check_Int(kind));
                                    if (!string.IsNullOrEmpty(kindName))
                                    {
                                        markList.Add((string)(kindName));
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                else if (markkind == 1)
                {
                    markList.Add((string)CheckData.Check_String(markname));
                }
                else
                {
                    markList.Add((string)CheckData.Check_String(markname));
                }
                // The names are serialized to a JSON array and URL-encoded before both sending and
                // signing.
                mark = JsonConvert.SerializeObject(markList);
                int nTime = 0;
                while (true)
                {
                    wwHttp http = new HistoryRecord.Common.Http.wwHttp();
                    http.KeepAlive = true;

                    http.PostMode = 2;
                    http.AddPostKey("___auto", "");
                    http.AddPostKey("siteid", (string)siteid);
                    http.AddPostKey("visitorid", (string)visitorid);
                    http.AddPostKey("sessionid", (string)sessionid);
                    // The two extra ids are posted next to the common fields and also take part in
                    // the signature below.
                    http.AddPostKey("sguid", (string)sguid);
                    http.AddPostKey("sgsid", (string)sgsid);
                    http.AddPostKey("markkind", (string)CheckData.Check_String(markkind));
                    http.AddPostKey("markid", (string)(markid));
                    http.AddPostKey("markname", HttpUtility.UrlEncode(mark));
                    http.AddPostKey("state", (string)state);
                    http.AddPostKey("chatkind", (string)(chatkind));
                    http.AddPostKey("loginname", (string)loginname);
                    http.AddPostKey("___softver", Application.ProductVersion.ToLower());
                    long tempTime = DateTime.Now.Ticks;
                    char separator = (char)(21);
                    StringBuilder sb = new StringBuilder();
                    // In this signed string markname comes right after markid and before state,
                    // loginname comes last before the version, and sguid and sgsid follow
                    // sessionid; it does not match the order used in SendMarkMessage, so the two
                    // builders cannot be merged by position alone.
                    sb.Append(tempTime + 10L).Append(separator).Append(siteid).Append(separator).Append(visitorid).Append(separator).Append(sessionid).Append(separator).Append(sguid).Append(separator).Append(sgsid).Append(separator).Append(markkind).Append(separator).Append(markid).Append(separator).Append(HttpUtility.UrlEncode(mark)).Append(separator).Append(state).Append(separator).Append(chatkind).Append(separator).Append(loginname).Append(separator).Append(Application.ProductVersion.ToLower()).Append(separator);
                    string sMarkUrl = (string)string.Format("{0}addmarklist.php?___time={1:D}&___sign={2}", SoGouTGKFMsgServerUrl, tempTime, (GetSign(sb.ToString())).ToLower());


                    //由于greatwall.admin.haosou.com这台服务器不好，采用发送2遍的方式，当第一遍不成功的时候，采用第2遍
                    String responseStr = http.GetUrl(sMarkUrl);
                    // Same two-attempt rule as SendMarkMessage: one retry after a first error,
                    // then the error string.
                    if ((bool)(http.Error))
                    {
                        if (nTime <= 0)
                        {
                            nTime = nTime + 1;
                            continue;
                        }

                        return "请求httpWindows错误";
                    }
                    return "object add success" + HttpUtility.UrlEncode(responseStr);
                }
            }
            catch (Exception ex)
            {
                // Logged under the ZNZX key so these failures can be told apart from the common
                // path.
                Logger.debug("soGouInterfaceErrorZNZX", ex);
                return "exception";
            }
        }
        /// <summary>
        /// 对special参数进行签名
        /// </summary>
        /// <param name="sInput"></param>
        /// <returns></returns>
        private static string GetSign(Object sInput)
        {
            try
            {
                // The string is hashed as UTF-8 bytes, so Chinese names in markname affect the
                // digest through their UTF-8 form after URL encoding.
                byte[] inputBytes = (byte[])(Encoding.UTF8.GetBytes((string)sInput));
                // The MD5 algorithm is created by name through CryptoConfig and produces a 16-byte
                // digest.
                byte[] hash = (byte[])(((HashAlgorithm)CryptoConfig.CreateFromName("MD5")).ComputeHash(inputBytes));

                // BitConverter writes the bytes as dash-separated hex pairs; removing the dashes
                // and lowering the case gives a 32-character lowercase hex string.
                return (string)BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
            catch
            {
                // Any failure, for example a null input, yields an empty signature instead of an
                // exception.
                return string.Empty;
            }
        }
        #endregion
    }
}
