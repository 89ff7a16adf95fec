/*
 * Turns chat records into HTML fragments for a right-hand panel. MakeChatHtml walks a list of
 * records and picks a visitor-side ("to-msg") bubble, a service-side ("from-msg") bubble or a
 * notice block by Type. Within a bubble, MsgType picks the body: plain text, a link built from a
 * JSON MsgContent field, or an emoji image named by a JSON FaceName field. Plain text first passes
 * through RemoveEmoji, which strips numeric character references below 17. MakeHistoryChathtml
 * renders a single history event by its kind code and shares no state with the other methods.
 */
using TalleRel.BusinessLogic;
using TalleRel.Common;
using TalleRel.Model.Jsons.AsycArchiveData;
using TalleRel.Model.Jsons.MakeRightHtml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace TalleRel.BusinessLogic
{
    //生成右侧html的方法。
    public class MakeRightHtml
    {
        /// <summary>
        /// 生成聊天信息右侧html。
        /// </summary>
        /// <param name="chatDataList">聊天数据列表</param>
        /// <returns>生成的右侧html</returns>
        public static string MakeChatHtml(List<MakeChatHtmlModel> chatDataList)
        {
            // If anything fails, the error is logged rather than thrown, and whatever was appended
            // before the failure is still returned, so callers may receive a partial fragment.
            StringBuilder sbOrigin = new StringBuilder();

            try
            {
                // Every result starts with this SVG filter defs block, even for an empty or null
                // list; the closing markup after the loop is added only if no record throws.
                sbOrigin.Append("<defs>    <feGaussianBlur id=\"svg_2\" in=\"SourceAlpha\" stdDeviation=\"5\"/>   <feOffset dx=\"0\" dy=\"0\" result=\"offsetblur\" id=\"svg_3\"/>   <feMerge>    <feMergeNode in=\"offsetblur\" id=\"svg_4\"/>    <feMergeNode in=\"SourceGraphic\" id=\"svg_5\"/>   </feMerge>  </defs>");

                foreach (MakeChatHtmlModel data in chatDataList)
                {
                    // Type 0 draws visitor bubbles labelled with VisitorName, type 1 draws service
                    // bubbles labelled with ServiceName, and type 2 draws a notice block; any
                    // other Type adds nothing for that record.
                    switch (data.Type)
                    {
                        case 0:
                            // The three MsgType checks are separate ifs, so a MsgType outside 0 to
                            // 2 adds nothing for this record.
                            if (data.MsgType == 0)
                            {
                                string message = RemoveEmoji(data.Message);

                                // The header label is HTML-encoded and falls back to 匿名@Time when
                                // VisitorName is null, empty or whitespace; for example, a blank
                                // name with Time "10:05" gives 匿名@10:05.
                                sbOrigin.AppendFormat(@"<div class=""to-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.VisitorName)?"匿名@"+data.Time:data.VisitorName + "@" + data.Time));
                                sbOrigin.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt to"">{0}</div></div></div>", message);
                            }
                            if (data.MsgType == 1)
                            {
                                // MsgType 1 and 2 expect Message to be a JSON object; a parse
                                // failure or a missing MsgContent key throws, which ends the whole
                                // loop through the catch below.
                                JObject jObject = JObject.Parse(data.Message);
                                string content = jObject["MsgContent"].ToString();

                                sbOrigin.AppendFormat(@"<div class=""to-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.VisitorName) ? "匿名@" + data.Time : data.VisitorName + "@" + data.Time));
                                sbOrigin.AppendFormat(@"<div class=""msg-content""><div class=""msg-btn"">{0}</div></div></div>",
                                    @"<a href=""javascript:void(0)"" class=""msg-img"" >" + content + @"</a>");
                            }
                            if (data.MsgType == 2)
                            {
                                JObject jObject = JObject.Parse(data.Message);
                                string content = jObject["MsgContent"].ToString();
                                string faceName = jObject["FaceName"].ToString();

                                sbOrigin.AppendFormat(@"<div class=""to-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.VisitorName) ? "匿名@" + data.Time : data.VisitorName + "@" + data.Time));
                                // The src attribute is left open here and completed by argument
                                // {0}, which supplies the encoded face name plus ".gif" and the
                                // closing quote; FaceName "12" yields
                                // src="/Content/WebImage/Emoji/Emoji12.gif". Argument {1} closes
                                // the msg-txt div, and MsgContent goes URL-encoded into the title.
                                sbOrigin.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt to""><img class=""emoji"" title=""" + HttpUtility.UrlEncode(content) + @""" src=""/Content/WebImage/Emoji/Emoji{0}   width=""22""  height=""22"" alt=""""  style=""""/>{1}</div></div>",
                                    HttpUtility.HtmlAttributeEncode(faceName) + @".gif""",
                                    "</div>"
                                );
                            }
                            break;
                        case 1:
                            if (data.MsgType == 0)
                            {
                                string message = RemoveEmoji(data.Message);
                                // Service labels are built the same way but fall back to 客服@Time
                                // when ServiceName is blank.
                                sbOrigin.AppendFormat(@"<div class=""from-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.ServiceName) ? "客服@" + data.Time : data.ServiceName + "@" + data.Time));
                                sbOrigin.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt"">{0}</div></div></div>", message);
                            }
                            if (data.MsgType == 1)
                            {
                                JObject jObject = JObject.Parse(data.Message);
                                string content = jObject["MsgContent"].ToString();

                                sbOrigin.AppendFormat(@"<div class=""from-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.ServiceName) ? "客服@" + data.Time : data.ServiceName + "@" + data.Time));
                                sbOrigin.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt"">{0}</div></div></div>",
                                    @"<a href=""javascript:void(0)"" class=""msg-img"" >" + content + @"</a>");
                            }
                            if (data.MsgType == 2)
                            {
                                JObject jObject = JObject.Parse(data.Message);
                                string content = jObject["MsgContent"].ToString();
                                string faceName = jObject["FaceName"].ToString();

                                sbOrigin.AppendFormat(@"<div class=""from-msg""><div class=""uname"">{0}
<i></i>
</div>",
                                    HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(data.ServiceName) ? "客服@" + data.Time : data.ServiceName + "@" + data.Time));
                                // Here the msg-txt opening div arrives through {0} and the image
                                // name through {1}, which prefixes Emoji to the encoded face name;
                                // the path comes out the same as in the visitor branch, e.g.
                                // /Content/WebImage/Emoji/Emoji12.gif.
                                sbOrigin.AppendFormat(@"<div class=""msg-content"">{0}<img class=""emoji"" title=""" + HttpUtility.UrlEncode(content) + @""" src=""/Content/WebImage/Emoji/{1}.gif""  width=""22""  height=""22"" alt="""" style=""""/></div></div></div>",
                                    @"<div class=""msg-txt from"">",
                                    "Emoji" + HttpUtility.HtmlAttributeEncode(faceName)
                                );
                            }
                            break;
                        case 2:
                            // Notice blocks show the encoded Time as a description line and
                            // Message as a second paragraph.
                            sbOrigin.AppendFormat(@"<div class=""grade-multi plastic-multInfo"" id=""js-inspectInfo-plastic""><p class=""grade-multi-desc"">{0}</p>", HttpUtility.HtmlEncode(data.Time));
                            sbOrigin.AppendFormat(@"<p>{0}</p></div>", data.Message);
                            break;
                        default:
                            break;
                    }
                }
                sbOrigin.Append(@"</div><div style=""clear:both;height:10px;"">&nbsp;</div>");

            }
            catch (Exception ex)
            {
                // The exception goes to MyDebug.debug and is not rethrown.
                MyDebug.debug(ex);
            }
            return sbOrigin.ToString();
        }
        /// <summary>
        /// 去除编码小于17的数字字符引用
        /// </summary>
        private static string RemoveEmoji(Object data)
        {
            String orginMsg = "";
            String result = "";
            MatchCollection results;
            orginMsg = (String)data;
            try
            {
                // Finds every &#...; sequence with a lazy match, parses the text between &# and ;
                // as an Int32, and deletes the sequence when the value is below 17. For example,
                // "&#5;" is removed, "&#65;" stays, and "&#x1F;" stays because it does not parse
                // as a decimal integer.
                Regex regex = new Regex(@"&#(.+?);");
                if (regex.IsMatch(orginMsg))
                {
                    results = regex.Matches(orginMsg);
                    if (results.Count > 0)
                    {
                        int i = 0;
                        Boolean keep;
                        while (i < results.Count)
                        {
                            // A failed parse leaves origincode at 0, so for non-numeric matches
                            // the keep decision rests on isnumericOrigin alone.
                            Boolean isnumericOrigin = Int32.TryParse(results[i].ToString().Replace("&#", "").Replace(";", ""), out int origincode);
                            if (origincode >= 17)
                                keep = true;
                            else
                                keep = !isnumericOrigin;
                            if (keep == false)
                            {
                                // Replace drops every occurrence of this text in the message, so
                                // later duplicate matches find nothing left to remove.
                                orginMsg = orginMsg.Replace(results[i].ToString(), "");
                            }
                            i = i + 1;
                        }
                    }
                }
                result = orginMsg;
            }
            catch (Exception)
            {
                // If processing throws, the unmodified input is returned.
                result = (String)data;
            }
            return result;
        }

        /// <summary>
        /// Renders one history event. Kind 35 gives an assignment notice, 0 a visitor bubble, 1 a
        /// session-creation tip line and 2 a service-assignment tip line; any other kind yields an
        /// empty string.
        /// </summary>
        public static string MakeHistoryChathtml(int kind, string createtime, string text, Object Operator, Object guestname)
        {
            StringBuilder sb = new StringBuilder();
            string html;

            guestname = "";
            Operator = "";
           
            try
            {
               
                
                switch (kind) {
                    case 35:
                        // The guest label falls back to 访客 when guestname is null or empty.
                        if (guestname == null || string.IsNullOrEmpty(guestname.ToString()))
                        {
                            guestname = @"访客";
                        }
                        sb.Append(@"<div class=""tips-line""><span>" + guestname + "于" + createtime + "被分配仓库，备注:" + text + "</span></div>");
                        break;
                    case 0:
                     if(guestname ==null || string.IsNullOrEmpty(guestname.ToString())){
                            guestname = @"访客";
                        }
                  
                        sb.AppendFormat(@"<div class=""to-msg"" ><div class=""uname"">{0}@{1}<i></i></div> ",guestname,createtime);
                        sb.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt to"">{0}</div></div></div>",text);
                        break;
                    case 1:
                        sb.AppendFormat(@"<div class=""tips-line"">{0}&nbsp;&nbsp;于&nbsp;{1}&nbsp;创建会话</div>",Operator,createtime);
                        sb.AppendFormat(@"<div class=""msg-content""><div class=""msg-txt to"">{0}</div></div></div>",text);
                        break;
                    case 2:
                        // The text argument supplies the name shown after 客服@.
                        sb.AppendFormat(@"<div class=""tips-line""><span>于&nbsp;{0}&nbsp;分配客服@{1}</span></div>", createtime, text);
                       
                        break;
                    
                    default:
                        break;
                }

            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged, unlike in MakeChatHtml, which logs and
                // swallows them.
                throw;
            }

            html=sb.ToString();

            return html;

        }

        /// <summary>
        /// 生成存档右侧html。
        /// </summary>
        /// <param name="archiveList">存档数据列表</param>
        /// <returns>生成的右侧html</returns>
        public string MakeArchiveHtml(List<ArchiveModel> archiveList)
        {
            string str = "";

            return str;
        }

    }
}
