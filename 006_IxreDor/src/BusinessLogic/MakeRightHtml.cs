/*
 * Turns stored chat records into HTML fragments for a chat panel. MakeChatHtml walks a list of
 * records, picks a block layout from each record's Type (who sent it) and MsgType (text, image URL
 * or image JSON), and appends every block to one StringBuilder that becomes the returned string.
 * Text content first goes through GetEmoticonsContent, which swaps emoticon anchor tags for image
 * tags, and then through EmojiHelper.GetEmojiString. MakeHistoryChathtml builds the fragment for a
 * single history entry chosen by a numeric kind, and MakeArchiveHtml returns an empty string. The
 * class keeps no state between calls.
 */
using IxreDor.Common;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.MakeRightHtml;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace IxreDor.BusinessLogic
{
   /// <summary>
   /// Has no fields, so each method works only on its arguments and locals and calls do not affect
   /// one another.
   /// </summary>
   public class MakeRightHtml
    {
        /// <summary>
        /// 生成聊天html(即时会话，最近对话)
        /// </summary>
        /// <param name="chatDataList"></param>
        /// <returns></returns>
        public static string MakeChatHtml(List<MakeChatHtmlModel> chatDataList)
        {
            // Collects every block in list order and becomes the return value. An empty list gives
            // an empty string.
            StringBuilder sb = new StringBuilder();

            StringBuilder strContent = new StringBuilder();
            
            MakeChatHtmlModel f = new MakeChatHtmlModel();
            // Any exception, such as a null list or bad JSON in one record, stops the loop. It is
            // logged and the HTML built so far is still returned, so later records are silently
            // dropped.
            try
            {
                foreach (var item in chatDataList)
                {
                    // Type 0 is a guest message, 1 a system message, 2 an auto-reply, 3 an
                    // unanswered guest question and 4 a robot hint. Any other Type adds nothing,
                    // and so does a MsgType value that the chosen case does not test.
                    switch (item.Type)
                    {
                        case 0:
                            #region 客户消息
                            // Falls back to a fixed placeholder name when the guest name is null
                            // or empty. Otherwise the name is HTML-encoded because it is written
                            // into element text.
                            string guestName = string.IsNullOrEmpty(item.SWTUserName) ? "无名氏" : HttpUtility.HtmlEncode(item.SWTUserName);
                            if (item.MsgType == 0)
                            {
                                string content = "";
                                // Emoticon tags are replaced before emoji conversion. The message
                                // itself is not HTML-encoded, so markup in it, including the img
                                // tags made by GetEmoticonsContent, reaches the output as markup.
                                content = IxreDor.Common.EmojiHelper.GetEmojiString(GetEmoticonsContent(item.Message));
                                // These format strings have no placeholder, so the extra empty
                                // argument is ignored and the text is appended as is. A literal
                                // brace added to such a string would make AppendFormat throw.
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");//客户消息容器开始
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", guestName);
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                sb.AppendFormat("         <div class='cue-text'>{0}</div>", content);
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");//客户消息容器结束
                            }
                            if (item.MsgType == 1)
                            {
                                // For MsgType 1 the guest message is the image URL itself. It is
                                // attribute-encoded because it goes inside a quoted src value.
                                string msg = HttpUtility.HtmlAttributeEncode(item.Message);
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");//客户消息容器开始
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", guestName);
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                sb.AppendFormat("         <div class='cue-text'>{0}</div>", "<img  class='chartimage' src = '" + msg + "'/>");
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");//客户消息容器结束
                            }
                            if (item.MsgType == 2)
                            {  
                                // For MsgType 2 the message must be a JSON object with picUrl and
                                // picName. A missing key makes ToString run on null and throw,
                                // which ends the loop through the outer catch.
                                JObject o = JObject.Parse(item.Message);
                                string url = o["picUrl"].ToString();
                                string name = o["picName"].ToString();
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");//客户消息容器开始
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", guestName);
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                // UrlEncode turns { and } into %7B and %7D, so the URL spliced
                                // into the format string adds no placeholders. Only {0} is used,
                                // so the picture name and a line break come before the image and
                                // the trailing empty argument is ignored.
                                sb.AppendFormat("         <div class='cue-text'>{0}<img  class='chartimage' src = '" + HttpUtility.UrlEncode(url) + "' /></div>", HttpUtility.HtmlEncode(name) + "<br />", "");
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");//客户消息容器结束
                            }
                            break;
                            #endregion
                        case 1:
                            #region 系统自动消息
                            if (item.MsgType == 0)
                            {
                                // 系统消息容器开始
                                string content = "";
                                content = IxreDor.Common.EmojiHelper.GetEmojiString(GetEmoticonsContent(item.Message));
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                // A blank service name shows the generic system label. Otherwise
                                // the name gets a "(系统)" suffix, for example "Alice" becomes
                                // "Alice(系统)".
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", string.IsNullOrWhiteSpace(item.ServiceName) ? "系统消息" : item.ServiceName + "(系统)");
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                sb.AppendFormat("         <div class='cue-text'>{0}</div>", content);
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");
                            }
                            if (item.MsgType == 1)
                            { 
                                // Unlike the guest branch, a system MsgType 1 message is JSON, and
                                // only its picUrl is used, attribute-encoded for the src value.
                                JObject o = JObject.Parse(item.Message);
                                string picurl = HttpUtility.HtmlAttributeEncode(o["picUrl"].ToString());
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", string.IsNullOrWhiteSpace(item.ServiceName) ? "系统消息" : item.ServiceName + "(系统)");
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                sb.AppendFormat("         <div class='cue-text'>{0}</div>", "<img  class='chartimage' src = '" + picurl + "'/>");
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");
                            }
                            if (item.MsgType == 2)
                            {
                                JObject o = JObject.Parse(item.Message);
                                string url = o["picUrl"].ToString();
                                string name = o["picName"].ToString();
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", string.IsNullOrWhiteSpace(item.ServiceName) ? "系统消息" : item.ServiceName + "(系统)");
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                // {0} receives an empty string and {1} a line break plus the
                                // encoded name, so the caption sits under the image here, whereas
                                // guest images carry it above.
                                sb.AppendFormat("         <div class='cue-text'>{0}<img  class='chartimage' src = '" + HttpUtility.UrlEncode(url) + "' />{1}</div>", "", "<br />" + HttpUtility.HtmlEncode(name));
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");
                            }
                            break;
                            #endregion
                        case 2:
                            #region 接待员自动回复
                            // Auto-replies use the right-aligned container and a fixed time
                            // prefix. The message passes through EmojiHelper only, with no
                            // emoticon tag replacement.
                            sb.AppendFormat("<div class='context-box right consult-item'>", item.Time);//客服消息容器开始
                            sb.AppendFormat("        <div class='context-text'>10:25:36 自动回复：{0}</div>", IxreDor.Common.EmojiHelper.GetEmojiString(item.Message));
                            break;
                            #endregion
                        case 3:
                            #region 客人提问时系统无法回答
                            // Only a text question shows its content. Every other MsgType shows
                            // the fixed picture label instead of the message.
                            if (item.MsgType == 0)
                            {
                                sb.AppendFormat("<div class='context-box right consult-item'>", item.Time);//客服消息容器开始
                                sb.AppendFormat("        <div class='context-text'>10:25:36 客户提问：{0}</div>", IxreDor.Common.EmojiHelper.GetEmojiString(item.Message));
                            }
                            else
                            {
                                sb.AppendFormat("<div class='context-box right consult-item'>", item.Time);//客服消息容器开始
                                sb.AppendFormat("        <div class='context-text'>10:25:36 客户提问：{0}</div>", "【图片】");
                            }
                            break;
                            #endregion
                        case 4:
                            #region 接待回复时机器人自动发提示语
                            // Robot hints are written only for MsgType 0. The message goes in
                            // unchanged, with no emoticon or emoji step, and the header omits the
                            // "(系统)" suffix used for Type 1.
                            if (item.MsgType == 0)
                            {
                                // 系统消息容器开始
                                sb.AppendFormat("<div class='context-box left consult-item'>", "");
                                sb.AppendFormat("    <div class='context-text'>", "");
                                sb.AppendFormat("        <div>", "");
                                sb.AppendFormat("        <h1>", "");
                                sb.AppendFormat("               <span class='grey'>{0}&nbsp;&nbsp;</span>", string.IsNullOrWhiteSpace(item.ServiceName) ? "系统消息" : item.ServiceName);
                                sb.AppendFormat("               <span class='grey'>{0}</span>", item.Time);
                                sb.AppendFormat("         </h1>", "");
                                sb.AppendFormat("         <img class='dialog_arrow' src = '' >", "");
                                sb.AppendFormat("         <div class='cue-text'>{0}</div>", item.Message);
                                sb.AppendFormat("        </div>", "");
                                sb.AppendFormat("    </div>", "");
                                sb.AppendFormat("</div>", "");
                            }
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers always get a string back.
                ErrorLog.debug(ex);
            }
            string result = sb.ToString();
            return result;
        }

        /// <summary>
        /// 转换表情为html图片
        /// </summary>
        /// <param name="contentOld"></param>
        /// <returns></returns>
        private static string GetEmoticonsContent(object contentOld)
        {
            // Treats a null input as empty text, so the regex below always gets a string.
            string content;
            if (contentOld == null)
                content = "";
            else
                content = contentOld.ToString();
            string htmlstrnew;
            try
            {
                // Case-insensitive and lazy, so each match runs from the emoticon anchor opening
                // only to its first > (or />), not to the last one in the text.
                var regex = new Regex("<a class=\"sendEmotico\".*?(?:>|\\/>)", RegexOptions.IgnoreCase);//<a class="sendEmotico".*?(?:>|\/>)
                bool mat = regex.IsMatch(content);
                MatchCollection rm = regex.Matches(content);
                bool m2 = rm.Count > 0;
                // Matches are taken from the unchanged original text. Replacing inside content
                // does not change which matches are visited.
                for (int i = 0; i < rm.Count; i++)
                {
                    // Removes the two fixed attribute fragments. What remains has to be exactly
                    // the emoticon number for the match to be converted.
                    string shortStr = rm[i].ToString().Replace("<a class=\"sendEmotico\" data=\"", "").Replace("\" data2=\"", "");
                    int n;
                    bool isNum = int.TryParse(shortStr, out n);
                    // TryParse leaves n at 0 on failure, so isNum is needed to tell a real 0 from
                    // unparsable text. Only integers below 18 are converted. For example, a
                    // remainder of "7" passes, while "20" or "7x" leaves the anchor untouched.
                    bool s = n < 18 && isNum;
                    if (s)
                    {
                        string value = "<img class='sendEmotico' alt='" + shortStr + "' src='http://web.chunyuyisheng.com/dist/images/em/Expression_" + n.ToString() + "@2x.png' style='width: 32px;height: 32px;'>";
                        // String.Replace swaps every occurrence, so repeated identical tags are
                        // all converted on the first hit and later identical matches find nothing
                        // left to replace.
                        content = content.Replace(rm[i].ToString(), value);
                    }
                }
                htmlstrnew = content;
            }
            catch (Exception ex)
            {
                // On failure the input text is returned unconverted after the error is logged.
                ErrorLog.AddDebug("MakeRightHtml--表情处理异常:",ex);
                htmlstrnew = contentOld.ToString();
            }
            return htmlstrnew;
        }

        /// <summary>
        /// 消息记录
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="createtime"></param>
        /// <param name="text"></param>
        /// <param name="Operator"></param>
        /// <param name="guestname"></param>
        /// <returns></returns>
        public static string MakeHistoryChathtml(int kind, string createtime, string text, object Operator, object guestname)
        {
            guestname = "无昵称";
            StringBuilder sb = new StringBuilder();
            Operator = "无名氏";
            string time = createtime;
            try
            {
                int k = kind;

                // Kind 0 is a left-aligned guest line, 1 a right-aligned operator line, 2 a single
                // right-aligned line, and 35 a boxed guest block. Any other kind returns an empty
                // string.
                switch (k)
                {
                    case 0://客户消息
                        if (string.IsNullOrEmpty(guestname?.ToString()))
                            guestname = "";
                        // The name and time go into the header and the text into a separate cue
                        // block. The text is inserted without encoding, so the caller's markup is
                        // kept.
                        sb.AppendFormat("<div class='context-box left consult-item'><div class='context-text'>{0}:<span>{1}</span></div>", guestname, time);
                        sb.AppendFormat("<div class='cue-text'>{0}</div>", text);
                        break;
                    case 1:
                        sb.AppendFormat("<div class='context-box right consult-item'><div class='context-text'>{0}:<span>{1}</span></div>", Operator, time);
                        sb.AppendFormat("<div class='cue-text'>{0}</div>", text);
                        break;
                    case 2:
                        // Here the time fills the label before the colon and the message text
                        // fills the span.
                        sb.AppendFormat("<div class='context-box right consult-item'><div class='context-text'>{0}:<span>{1}</span></div>", time, text);
                        break;
                    case 35:
                        if (string.IsNullOrEmpty(guestname?.ToString()))
                            guestname = "";
                        // Built by concatenation rather than AppendFormat, so braces in the name,
                        // time or text cannot cause a format error. The whitespace inside the
                        // verbatim string is copied into the output.
                        sb.Append(@"<div class='out-box left'>
                                       <div class='context-box left '>
                                       <div class='context-text'>
                               <h1><span class='grey'>&nbsp;&nbsp;" + guestname + " &nbsp;&nbsp;</span><span class='grey'> " + time + @"</span>
                      </h1>
                                                    <div class='cue-text'>
                                                        &nbsp;&nbsp;
                                                        " + text + @"
                                                    </div>
                                                </div>
                                            </div>
                                        </div>");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike MakeChatHtml, the error is logged and then rethrown, so callers must
                // handle failures themselves.
                ErrorLog.AddDebug("出现错误信息：", ex);
                throw;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Instance method that ignores the archive list and always returns an empty string.
        /// </summary>
        public string MakeArchiveHtml(List<ArchiveModel> archiveList)
        {
            return "";
        }
    }
}
