/*
 * Builds HTML fragments for a visitor-history detail view: a system analysis summary, visitor
 * information cards, per-session chat transcripts and a page-visit trail. Each public method walks
 * model objects and appends markup to a local StringBuilder, then returns its text. Most failures
 * are caught and logged, and the method returns whatever was built so far. Chat rendering runs
 * MakeChatHtml → MakeHistoryChatHtml → AppendOperatorWord / MakeChatWordsHtml. MakeHistoryChatHtml
 * normalizes stored text and picks a layout from the message kind, and MakeChatWordsHtml turns
 * pipe-delimited payloads into markup. Nothing is kept between calls; the const templates are the
 * only shared pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HistoryRecord.Model;
using System.Web;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json;
using HistoryRecord.Model.BaiduNM;
using System.Text.RegularExpressions;

namespace HistoryRecord.Common
{
    /// <summary>
    /// Stateless static helpers. Callers can use any method independently, and the same inputs
    /// always give the same markup apart from what the external helpers contribute.
    /// </summary>
    public class MakeRightDetailsHtml
    {
        /// <summary>
        /// Centered line for system events. {0} is the preformatted time and {1} is the message;
        /// MakeHistoryChatHtml's kind branches reuse it for ticks, notices, transfers, invites and
        /// robot cards.
        /// </summary>
        private const string CenterFormat = @"<ul class=""msgs""><li class=""center""><span class=""sendtime cleafix"">[{0}]</span><span class=""speaker"">{1}</span></li></ul>";
        /// <summary>
        /// Guest header puts the name before the time. The operator header below puts a colon after
        /// the name, so the two sides differ even when the same fields are passed.
        /// </summary>
        private const string GuestTitleFormat = @"<ul class=""msgs""><li class=""right""><span class=""speaker"">{0}</span><span class=""sendtime"">[{1}]</span></li></ul>";
        private const string GuestBodyFormat = @"<ul class=""msgs""><li class=""right"">{0}</li></ul>";
        private const string OperatorTitleFormat = @"<ul class=""msgs""><li class=""left""><span class=""speaker"">{0}:</span><span class=""sendtime"">[{1}]</span></li></ul>";
        private const string OperatorBodyFormat = @"<ul class=""msgs""><li class=""left"">{0}</li></ul>";
        /// <summary>
        /// Filled with string.Replace, not String.Format, so {From} and {To} are literal tokens.
        /// For example, From=A and To=B gives "对话已由A转接给B".
        /// </summary>
        private const string TransferTemplate = "对话已由{From}转接给{To}";

        /// <summary>
        /// NoInlining stops the JIT from inlining the method, so it keeps its own stack frame;
        /// every method here carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeSystemHtml(HtmlModelForSystem sysModel)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // A null model yields an empty string rather than an exception.
                if (sysModel != null)
                {
                    sb.AppendFormat(@"<div class=""system"">");
                    sb.AppendFormat(@"    <ul class=""msgs"">");
                    sb.AppendFormat(@"        <li><label>来源</label>来源网站：<span>{0}</span></li>", sysModel.Source_Url);
                    sb.AppendFormat(@"        <li><label>来源</label>搜索引擎：<span>{0}</span></li>", sysModel.Source_SearchEngines);
                    sb.AppendFormat(@"        <li><label>来源</label>外部链接：<span>{0}</span></li>", sysModel.Source_ExternalLinksEnter);
                    sb.AppendFormat(@"        <li><label>来源</label>无效对话：<span>{0}</span></li>", sysModel.ChatEffect_Invalid);
                    sb.AppendFormat(@"        <li><label>来源</label>无聊天：<span>{0}</span></li>", sysModel.ChatEffect_NoChat);
                    // AccessInfoList must be non-null here; a null list throws, and the catch
                    // below resets the output to empty. The friend-link row is shown only when at
                    // least one access record exists.
                    if (sysModel.AccessInfoList.Count > 0)
                    {
                        // The sorted list is assigned back to the model, so the caller's object
                        // keeps the vtime ordering after this call.
                        sysModel.AccessInfoList = sysModel.AccessInfoList.OrderBy(l => l.vtime).ToList();
                        foreach (TrackInfo item in sysModel.AccessInfoList)
                        {
                            // Each record becomes one row. The time is shown as HH:mm:ss, refer
                            // serves as href, title, data-content and link text, and '+' in
                            // searchkey becomes a space. The url span shows the domain that
                            // CheckData.Getdomain extracts from the JAP-decoded refer. A null
                            // searchkey or refer throws and empties the whole result through the
                            // catch.
                            sb.AppendFormat(@"        <li><span class=""time"">{0}</li>", String.Concat(
                                CheckData.DateTime_ToString(CheckData.Check_DateTime(item.vtime), "HH:mm:ss"),
                                @"</span><a href=""", item.refer,
                                @""" title=""", item.refer,
                                @""" data-content=""", item.refer,
                                @""" target=""_blank"">", item.refer,
                                @"</a><span class=""kword"">搜索词:", (String.IsNullOrWhiteSpace(item.searchkey.Replace("+", " ")) ? "" : item.searchkey.Replace("+", " ")),
                                @"</span><span class=""url"">到达:", CheckData.Getdomain(JAP.JAPDecode(item.refer)),
                                @"</span>"));
                        }
                        // Uses IsNullOrWhiteSpace, while the explanation rows below use
                        // IsNullOrEmpty, so a whitespace-only explanation still gets a row.
                        if (!String.IsNullOrWhiteSpace(sysModel.FriendLink)) sb.AppendFormat(@"        <li>友情链接：{0}</li>", sysModel.FriendLink);
                    }
                    if (!String.IsNullOrEmpty(sysModel.Source_Explain)) sb.AppendFormat(@"        <li>相关说明：{0}</li>", sysModel.Source_Explain);
                    sb.AppendFormat(@"</div>");

                    // Second panel: the chat-effect counters. No-chat and invalid counts are shown
                    // again here after appearing in the source panel above.
                    sb.AppendFormat(@"<div class=""system"">");
                    sb.AppendFormat(@"    <ul class=""msgs2"">");
                    sb.AppendFormat(@"    <li><label>聊天效果</label>无聊天：<span>{0}</span></li>", sysModel.ChatEffect_NoChat);
                    sb.AppendFormat(@"    <li><label>聊天效果</label>无效对话：<span>{0}</span></li>", sysModel.ChatEffect_Invalid);
                    sb.AppendFormat(@"    <li><label>聊天效果</label>一般：<span>{0}</span></li>", sysModel.ChatEffect_Normal);
                    sb.AppendFormat(@"    <li><label>聊天效果</label>好：<span>{0}</span></li>", sysModel.ChatEffect_Good);
                    sb.AppendFormat(@"    <li><label>聊天效果</label>非常好：<span>{0}</span></li>", sysModel.ChatEffect_VeryGood);
                    if (!String.IsNullOrEmpty(sysModel.ChatEffect_Explain)) sb.AppendFormat(@"        <li>相关说明：{0}</li>", sysModel.ChatEffect_Explain);
                    sb.AppendFormat(@"</div>");

                    sb.AppendFormat(@"<div class=""system"">");
                    sb.AppendFormat(@"    <ul class=""msgs3"">");
                    // The value is printed unchanged followed by a literal %, so no scaling
                    // happens here; a value of 35 renders as "35%".
                    sb.AppendFormat(@"    <li><label>聊天统计</label>活跃度：<span>{0}%</span></li>", sysModel.ChatStatistics_ActiveDialogue);
                    sb.AppendFormat(@"    <li><label>聊天统计</label>客户发送信息量：<span>{0}</span></li>", sysModel.ChatStatistics_GuestSendInformation);
                    sb.AppendFormat(@"    <li><label>聊天统计</label>每次对话数：<span>{0}</span></li>", sysModel.ChatStatistics_EveryConversation);
                    sb.AppendFormat(@"    <li><label>聊天统计</label>单次对话数：<span>{0}</span></li>", sysModel.ChatStatistics_SingleDialogue);
                    sb.AppendFormat(@"    <li><label>聊天统计</label>小对话数：<span>{0}</span></li>", sysModel.ChatStatistics_SmallDialogue);
                    sb.AppendFormat(@"    <li><label>聊天统计</label>客服发送信息量：<span>{0}</span></li>", sysModel.ChatStatistics_SentInformation);
                    sb.AppendFormat(@"    </ul>");
                    sb.AppendFormat(@"</div>");

                    // Invitation panel with accepted and refused counts only.
                    sb.AppendFormat(@"<div class=""system"">");
                    sb.AppendFormat(@"    <ul class=""msgs4"">");
                    sb.AppendFormat(@"    <li><label>发起邀请</label>有效接受邀请数：<span>{0}</span></li>", sysModel.Invitation_AcceptInvitation);
                    sb.AppendFormat(@"    <li><label>发起邀请</label>无效拒绝邀请数：<span>{0}</span></li>", sysModel.Invitation_RefusingInvitation);
                    sb.AppendFormat(@"    </ul>");
                    sb.AppendFormat(@"</div>");

                    // Page-visit panel. Values are printed as they come from the model; nothing
                    // here computes averages.
                    sb.AppendFormat(@"<div class=""system"">");
                    sb.AppendFormat(@"    <ul class=""msgs"">");
                    sb.AppendFormat(@"    <li><label>页面访问</label>累计秒数：<span>{0}</span></li>", sysModel.Visit_AccumulativeTime);
                    sb.AppendFormat(@"    <li><label>页面访问</label>累计页面数：<span>{0}</span></li>", sysModel.Visit_AccumulativePageTime);
                    sb.AppendFormat(@"    <li><label>页面访问</label>每次页面秒平均数：<span>{0}</span></li>", sysModel.Visit_AverageEachTimePageTime);
                    sb.AppendFormat(@"    <li><label>页面访问</label>大页面数：<span>{0}</span></li>", sysModel.Visit_LargePages);
                    sb.AppendFormat(@"    <li><label>页面访问</label>小页面数：<span>{0}</span></li>", sysModel.Visit_SmallPages);
                    if (!String.IsNullOrEmpty(sysModel.Visit_Explain)) sb.AppendFormat(@"        <li>相关说明：{0}</li>", sysModel.Visit_Explain);
                    sb.AppendFormat(@"</div>");
                }
            }
            catch (Exception e)
            {
                // The builder is replaced rather than returned partly filled, so a failure
                // anywhere yields an empty string instead of half-open HTML.
                Logger.debug("指示说明页面HTMLMake异常", e);
                sb = new StringBuilder();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Renders one collapsible card per visitor record. A null list gives an empty string, and
        /// each record is wrapped in its own try, so one bad record does not stop the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeInforHtml(List<VisitorInfo> inforList)
        {
            StringBuilder sb = new StringBuilder();
            if (inforList != null)
            {
                // Suffix shared by a card's title list and body div. It advances only after a
                // record renders fully, so a failing record leaves its partial markup but does not
                // use up a number.
                int index = 0;
                foreach (VisitorInfo item in inforList)
                {
                    try
                    {
                        sb.AppendFormat(@"<div class=""infor"">");
                        // The msgs{index} class pairs this title with the body div opened below;
                        // for example, the first card uses msgs0 for both.
                        sb.AppendFormat(@"    <ul class=""inforTitle msgs{0}""><li class=""date"">", index);
                        // item.time becomes part of the format string itself, and the {0} slot
                        // receives the non-breaking space entity.
                        sb.AppendFormat(item.time + "{0}</li>", "&nbsp;");
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <div class=""msgs{0}"">", index);
                        sb.AppendFormat(@"    <div class=""infor-body"">");
                        sb.AppendFormat(@"    <ul class=""msgs"" data-toggle=""collapse"" aria-expanded=""true"">");
                        sb.AppendFormat(@"        <li>{0}</li>", "基本访客信息");
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <ul class=""infor-list"">");
                        // The full cid goes in the title attribute while the visible text is cut
                        // to 32 characters; a 40-character cid shows only its first 32. A null cid
                        // throws and abandons this card.
                        sb.AppendFormat(@"        <li><label>{0}</label><span title=""{1}"" class=""{2}"">{3}</span></li>", "访客类型", item.cid, "cid", item.cid.Length > 32 ? item.cid.Substring(0, 32) : item.cid);
                        if (!String.IsNullOrWhiteSpace(item.chatkind)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "对话来源", item.chatkind);
                        if (!String.IsNullOrWhiteSpace(item.startkind)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "会话来源", item.startkind);
                        if (!String.IsNullOrWhiteSpace(item.endkind)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "对话终止", item.endkind);
                        if (!String.IsNullOrWhiteSpace(item.cname)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "姓名", item.cname);
                        if (!String.IsNullOrWhiteSpace(item.explain))
                        {
                            try
                            {
                                // The explanation is split on '|', and every piece containing
                                // "url" is dropped. The remaining pieces are joined with no
                                // separator, so "a|url=x|b" shows "ab".
                                string[] ar = item.explain.Split(new string[] { "|" }, StringSplitOptions.None);
                                string expl = "";
                                foreach (string st in ar)
                                    if (!st.Contains("url"))
                                        expl += st;
                                sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "相关说明", expl);
                            }
                            catch (Exception)
                            {
                                // Only the explanation row is lost here; the rest of the card
                                // continues.
                                Logger.debug("获取相关说明异常" + item.explain);
                            }
                        }
                        // The row appears only when the text parses to something other than
                        // DateTime.MinValue. Unparsable text makes DateTime.Parse throw, which
                        // ends this card in the outer catch.
                        if (!String.IsNullOrWhiteSpace(item.firstvisit))
                            if (DateTime.Parse(item.firstvisit) != DateTime.MinValue)
                                sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话首次时间", item.firstvisit);
                        if (!String.IsNullOrWhiteSpace(item.lastvisit))
                            if (DateTime.Parse(item.lastvisit) != DateTime.MinValue)
                                sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话末次时间", item.lastvisit);
                        if (!String.IsNullOrWhiteSpace(item.visitcount)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话次数", item.visitcount);
                        if (!String.IsNullOrWhiteSpace(item.pvcount)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP访问页面次数", item.pvcount);
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <ul class=""msgs"" data-toggle=""collapse"" aria-expanded=""true"">");
                        sb.AppendFormat(@"        <li>{0}</li>", "访问详情");
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <ul class=""infor-list"">");
                        // The visit-details section repeats the first-visit, last-visit and
                        // visit-count rows from the basic section, with the same parse checks.
                        if (!String.IsNullOrWhiteSpace(item.firstvisit))
                            if (DateTime.Parse(item.firstvisit) != DateTime.MinValue)
                                sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话首次时间", item.firstvisit);
                        if (!String.IsNullOrWhiteSpace(item.lastvisit))
                            if (DateTime.Parse(item.lastvisit) != DateTime.MinValue)
                                sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话末次时间", item.lastvisit);
                        if (!String.IsNullOrWhiteSpace(item.visitcount)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP对话次数", item.visitcount);
                        if (!String.IsNullOrWhiteSpace(item.lastvisit)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "此IP访问页面次数", item.lastvisit);
                        if (!String.IsNullOrWhiteSpace(item.ip)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "IP地址", item.ip);
                        if (!String.IsNullOrWhiteSpace(item.ipv6)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "IPv6地址", item.ipv6);
                        if (!String.IsNullOrWhiteSpace(item.ipfrom))
                        {
                            // Every occurrence of "nation" in the location text is replaced with a
                            // space before display, and the item itself is changed.
                            if (item.ipfrom.Contains("nation")) item.ipfrom = item.ipfrom.Replace("nation", " ");
                            sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "IP所在地", item.ipfrom);
                        }
                        if (!String.IsNullOrWhiteSpace(item.ipfrom1)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "IP等级", item.ipfrom1);
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <ul class=""msgs"" data-toggle=""collapse"" aria-expanded=""true"">");
                        sb.AppendFormat(@"        <li>{0}</li>", "访客设备");
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    <ul class=""infor-list"">");
                        // Device section. Each row is emitted only for non-blank values, so a
                        // visitor with no device data gets an empty list under the heading.
                        if (!String.IsNullOrWhiteSpace(item.resolution)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "分辨率", item.resolution);
                        if (!String.IsNullOrWhiteSpace(item.monitorDescribe)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "色彩深度", item.monitorDescribe);
                        if (!String.IsNullOrWhiteSpace(item.lngdispalyname)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "系统语言", item.lngdispalyname);
                        if (!String.IsNullOrWhiteSpace(item.timezone)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "系统时区", item.timezone);
                        if (!String.IsNullOrWhiteSpace(item.os)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "操作系统", item.os);
                        if (!String.IsNullOrWhiteSpace(item.browser)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "浏览器类型", item.browser);
                        if (!String.IsNullOrWhiteSpace(item.useragent)) sb.AppendFormat(@"        <li><label>{0}</label>{1}</li>", "UserAgent", item.useragent);
                        sb.AppendFormat(@"    </ul>");
                        sb.AppendFormat(@"    </div>");
                        sb.AppendFormat(@"    </div>");
                        sb.AppendFormat(@"    </div>");
                        // Reached only when the whole card was built, keeping msgs{index}
                        // numbering consecutive across successful cards.
                        index++;
                    }
                    catch (Exception e)
                    {
                        Logger.debug("整/单条访客详细信息转HTML异常", e);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Renders each chat session as a collapsible block: a header, a session-number line, a
        /// type notice, and then the messages through MakeHistoryChatHtml. A null list or any
        /// failure ends the loop; sessions already rendered stay in the output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeChatHtml(List<ChatRecordForHtml> chartList, string cid)
        {
            StringBuilder sb = new StringBuilder();
            int index = 0;
            try
            {
                foreach (ChatRecordForHtml item in chartList)
                {
                    sb.AppendFormat(@"<div class=""chat"">");
                    // The header's data-target="#chat{index}" matches the id of the list opened
                    // below, so toggling the header collapses that session.
                    sb.AppendFormat(@"    <ul class=""msgs{0}""><li data-toggle=""collapse"" data-target=""#chat{0}"" aria-expanded=""true"">", index);
                    // ChatDate is part of the format string. The {1} slot receives the session
                    // index, so the header shows the date, a space and the index, and the first
                    // argument goes unused.
                    sb.AppendFormat(item.ChatDate + "&nbsp;{1}</li>", "&nbsp;", index);
                    sb.AppendFormat(@"    </ul>");
                    sb.AppendFormat(@"    <ul id=""chat{0}"" class=""msgs{0} chat-list"" aria-expanded=""false"">", index);
                    sb.AppendFormat(@"    <li class=""display-content"">会话编号：{0}</li>", item.Sessionid);
                    sb.AppendFormat(@"    </ul>");
                    // VisitorType chooses a single notice line: 1 shows a quick-chat line with the
                    // session id, 2 shows a short-video notice, and any other value shows the IM
                    // notice.
                    if (item.VisitorType==1)
                        sb.AppendFormat(@"    <ul class=""msgs""><li>{0}</li></ul>","该会话is_quick_chat: "+ item.Sessionid);
                    else if (item.VisitorType==2)
                        sb.AppendFormat(@"    <ul class=""msgs""><li>{0}</li></ul>","小视频：该时段该员工忙/离线状态不存在聊天记录");
                    else
                        sb.AppendFormat(@"    <ul class=""msgs""><li>会话是IM会话</li></ul>");
                    sb.AppendFormat(@"    </ul>");

                    // Type 2 sessions render no messages at all, only the notice above.
                    if (item.VisitorType != 2)
                    {
                        // A session with an empty record list gets a fixed placeholder entry
                        // instead of messages.
                        if (item!=null&& item.ChatRecordList.Count==0)
                        {
                            string expl = @"<ul class=""msgs"">";
                            expl += @"<li class=""right"">";
                            expl += @"<a target=""_blank"" href=""http://chat.example/visitors?key=YOUR_KEY&amp;behavior_id=YOUR_BEHAVIOR_ID&amp;left_tab=1&amp;session_id=""><u>客服在该时段该员工小忙/离线状态未上/下线, 转人工</u>:</a>";
                            expl += @"<span class=""sendtime"">[ 2017-03-09 09:30:01.620 ]</span>";
                            expl += @"</li>";
                            expl += @"</ul>";
                            sb.Append(expl);
                        }
                        else
                        {
                            // Every record in the session uses the cid passed to this method,
                            // which decides the SWT conversion inside MakeHistoryChatHtml.
                            foreach (ChatRecordContent chat in item.ChatRecordList)
                                sb.Append(MakeHistoryChatHtml(cid, chat.Kind, chat.Amendtime, chat.Text, chat.Operator, chat.Guestname, chat.OfflineMsg));
                        }
                    }
                    // Three closing divs are written after each session regardless of which branch
                    // ran above.
                    sb.Append(@"    </div>");
                    sb.Append(@"    </div>");
                    sb.Append(@"    </div>");
                    // Incremented per session, so headers and collapse ids run 0, 1, 2 and so on.
                    index++;
                }
            }
            catch (Exception e)
            {
                Logger.debug("整个单个聊天记录转HTML异常", e);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Renders the visitor's page trail as a list. Each entry shows a time and source link plus
        /// the arrival page, and an empty separator row marks each change of calendar day.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeTrailHtml(List<TrackData>trailList)
        {
            StringBuilder sb = new StringBuilder();
            // Keeps only entries with a residence time or a source link. This filter runs outside
            // the try, so trailList and every entry's from must be non-null or the exception
            // reaches the caller.
            trailList = trailList.Where(l => !(String.IsNullOrWhiteSpace(l.residenceTime) && String.IsNullOrWhiteSpace(l.from.linkUrl))).ToList();
            // Spacer row inserted between consecutive entries that fall on different dates.
            string emptyUl = @"<li class=""empty""><span class=""time"">&nbsp;</span></li>";
            // Nothing survived the filter, so the method returns an empty string with no list
            // wrapper.
            if (trailList.Count == 0)
            {
                sb.Append(@"");
            }
            else
            {
                sb.AppendFormat(@"<ul class=""metro metro-display"">");
                // Date of the last rendered entry. MinValue means nothing has been rendered yet,
                // which suppresses a spacer before the first row.
                DateTime vdate = DateTime.MinValue;
                foreach (TrackData track in trailList)
                {
                    try
                    {
                        if (track.enter != null)
                        {
                            // The _amp_ and _question_ placeholder tokens are removed from every
                            // text field of the arrival page; a null field throws and skips this
                            // entry.
                            track.enter.fristName = track.enter.fristName.Replace("_amp_", "").Replace("_question_", "");
                            track.enter.linkUrl = track.enter.linkUrl.Replace("_amp_", "").Replace("_question_", "");
                            track.enter.titile = track.enter.titile.Replace("_amp_", "").Replace("_question_", "");
                            track.enter.value = track.enter.value.Replace("_amp_", "").Replace("_question_", "");
                        }
                        if (track.from != null)
                        {
                            track.from.fristName = track.from.fristName.Replace("_amp_", "").Replace("_question_", "");
                            track.from.linkUrl = track.from.linkUrl.Replace("_amp_", "").Replace("_question_", "");
                            track.from.titile = track.from.titile.Replace("_amp_", "").Replace("_question_", "");
                            track.from.value = track.from.value.Replace("_amp_", "").Replace("_question_", "");
                        }
                        // The links are URL-encoded after the tokens are stripped, so hrefs carry
                        // the encoded form; "a/b?x=1" becomes "a%2fb%3fx%3d1". Encoding an empty
                        // string gives an empty string, so the blank checks below still work.
                        track.from.linkUrl = HttpUtility.UrlEncode(track.from.linkUrl);
                        track.enter.linkUrl = HttpUtility.UrlEncode(track.enter.linkUrl);

                        // There are three layouts. With no residence time the entry time is frist.
                        // With a residence time and a source link, both links are shown. With a
                        // residence time but no source, only the arrival is shown and the row is
                        // marked as ended. Entries missing both were removed by the filter above.
                        if (String.IsNullOrWhiteSpace(track.residenceTime) && !String.IsNullOrWhiteSpace(track.from.linkUrl))//老格式有进入时间，没停留时间
                        {
                            // Days are compared as yyyy-MM-dd strings, so an entry at 23:59
                            // followed by one at 00:01 the next day gets a spacer row between
                            // them. An unparsable frist throws and skips the entry.
                            if (!DateTime.Parse(track.frist).ToString("yyyy-MM-dd").Equals(vdate.ToString("yyyy-MM-dd")) && vdate != DateTime.MinValue)
                                sb.AppendFormat(emptyUl);
                            // {0} is the time followed by the source name, or "(终止)" when the name
                            // is blank. {1} and {2} are the source title and popover text, and {3}
                            // is the "到达" link text. {4} serves both as the arrival title and as
                            // its link text.
                            sb.AppendFormat(@"    <li>"
                                                + @"    <span class=""time"">{0}</span>"
                                                + @"    <a class=""desk"" href=""" + track.from.linkUrl + @""" data-url=""" + track.from.linkUrl + @""" title=""{1}"" data-toggle=""popover"" data-placement=""right"" data-content=""{2}"" target=""_blank"" data-link=""" + track.from.linkUrl + @""">{3}</a>"
                                                + @"    <a class=""info"" href=""" + track.enter.linkUrl + @""" data-url=""" + track.enter.linkUrl + @""" title=""{4}"" data-toggle=""popover"" data-placement=""right"" data-content=""{5}"" target=""_blank"" data-link=""" + track.enter.linkUrl + @""">{4}</a>"
                                                + @"</li>", track.frist + (String.IsNullOrWhiteSpace(track.from.fristName) ? "(终止)" : track.from.fristName), track.from.titile, track.from.value, "到达", track.enter.titile, track.enter.value);
                            // Records this entry's date for the next comparison; only rows that
                            // render update it.
                            vdate = DateTime.Parse(track.frist);
                        }
                        else if (!String.IsNullOrWhiteSpace(track.residenceTime) && !String.IsNullOrWhiteSpace(track.from.linkUrl))
                        {
                            // Same day check as the old format, but keyed on residenceTime.
                            if (!DateTime.Parse(track.residenceTime).ToString("yyyy-MM-dd").Equals(vdate.ToString("yyyy-MM-dd")) && vdate != DateTime.MinValue)
                                sb.AppendFormat(emptyUl);
                            sb.AppendFormat(@"    <li>"
                                                + @"    <span class=""time"">{0}</span>"
                                                + @"    <a class=""desk"" href=""" + track.from.linkUrl + @""" data-url=""" + track.from.linkUrl + @""" title=""{1}"" data-toggle=""popover"" data-placement=""right"" data-content=""{2}"" target=""_blank"" data-link=""" + track.from.linkUrl + @""">{3}</a>"
                                                + @"    <a class=""info"" href=""" + track.enter.linkUrl + @""" data-url=""" + track.enter.linkUrl + @""" title=""{4}"" data-toggle=""popover"" data-placement=""right"" data-content=""{5}"" target=""_blank"" data-link=""" + track.enter.linkUrl + @""">{4}</a>"
                                                + @"</li>", track.residenceTime + (String.IsNullOrWhiteSpace(track.from.fristName) ? "(终止)" : track.from.fristName), track.from.titile, track.from.value, "到达", track.enter.titile, track.enter.value);
                            // Uses residenceTime, matching the check above.
                            vdate = DateTime.Parse(track.residenceTime);
                        }
                        else if (!String.IsNullOrWhiteSpace(track.residenceTime) && String.IsNullOrWhiteSpace(track.from.linkUrl))
                        {
                            // Here from.linkUrl is blank, so only the arrival link is drawn. Its
                            // data-from attribute receives that blank value.
                            if (!DateTime.Parse(track.residenceTime).ToString("yyyy-MM-dd").Equals(vdate.ToString("yyyy-MM-dd")) && vdate != DateTime.MinValue)
                                sb.AppendFormat(emptyUl);
                            // {0} is the residence time, always followed by "(终止)". {1} is the
                            // "到达" link text, and {2} and {3} are the arrival title and popover
                            // text.
                            sb.AppendFormat(@"    <li><span class=""time"">{0}(终止)</span>"
                                                + @"    <a class=""info"" href=""" + track.enter.linkUrl + @""" data-from=""" + track.from.linkUrl + @""" data-url=""" + track.enter.linkUrl + @""" title=""{2}"" data-toggle=""popover"" data-placement=""right"" data-content=""{3}"" target=""_blank"">{1}</a></li>", track.residenceTime, "到达", track.enter.titile, track.enter.value);
                            vdate = DateTime.Parse(track.residenceTime);
                        }
                    }
                    catch (Exception e)
                    {
                        // A parse or null failure skips only this entry, though a spacer appended
                        // before the failure stays in the output.
                        Logger.debug("到达与进入时间异常", e);
                    }
                }
                // Closes the list opened before the loop. It is reached for every non-empty trail,
                // even when every entry failed.
                sb.AppendFormat(@"</ul>");
            }
            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string MakeChatWordsHtml(object text, DateTime time, object cid)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                string atext = (string)text;
                // Fields for the audio branch. Split is done once up front whether or not that
                // branch applies.
                string[] awd = atext.Split('|');
                string fromw = "";
                string entw="";
                string titlew="";
                string entvalw="";
                string toentvalw="";

                // Expected layout is AudioAcceptFlag|kind|#path|extra, the same shape
                // MakeHistoryChatHtml builds for bdvoice messages.
                if (atext.StartsWith(@"AudioAcceptFlag|"))
                {
                    if (awd.Length > 2) {
                        fromw = awd[2].ToString();
                        // Takes the text after the last '#' and cuts it at the last '/' to form
                        // .mp3 and .wav names; "#dir/sub/file" gives "dir/sub.mp3" and
                        // "dir/sub.wav". A path with no '/' makes Substring throw, which the outer
                        // catch turns into an empty result.
                        entw = fromw.Substring(fromw.LastIndexOf("#") + 1, fromw.Length - fromw.LastIndexOf("#") - 1);
                        titlew = entw.Substring(0, entw.LastIndexOf("/"));
                        entvalw = titlew + ".mp3";
                        toentvalw = titlew + ".wav";
                    }
                    if (awd.Length > 0)
                    {
                        // For Msg with four or more fields, a non-empty fourth field is embedded
                        // inside a list. An empty fourth field gives the phone-style text, and
                        // with only three fields the link uses an sq parameter instead of url.
                        if (awd[1].Equals(@"Msg"))
                        {
                            string sw = string.Empty;
                            if (awd.Length > 3)
                            {
                                sw = awd[3];
                                if (!String.IsNullOrEmpty(sw))
                                    sb.AppendFormat(@"客户在您：<a href=""/Track/MediaPanel?vid=" + HttpUtility.UrlEncode(fromw) + @"&url=" + entvalw + @"&isGuest=true"" target=""_blank"" title=""{0}"">{0}</a>板块著留言<a href=""/Track/MediaPanel?url=" + toentvalw + @""" target=""_blank"">[语音著留言]</a>,如下：</br></br><ul title=""" + toentvalw + @""">" + sw + @"    </ul>", "板块：" + entvalw + "(语音)");
                                else
                                    sb.AppendFormat(@"客户在您：<a href=""/Track/MediaPanel?vid=" + HttpUtility.UrlEncode(fromw) + @"&url=" + entvalw + @"&isGuest=true"" target=""_blank"" title=""{0}"">{0}</a>板块著留言<a href=""/Track/MediaPanel?url=" + toentvalw + @"&vid=" + HttpUtility.UrlEncode(fromw) + @"&r=" + toentvalw + @""" target=""_blank"">[语音著留言]</a>在线沟通发语音留言，客户电话：", "板块：" + entvalw + "(电话)");
                            }
                            else
                                sb.AppendFormat(@"客户在您：<a href=""/Track/MediaPanel?vid=" + HttpUtility.UrlEncode(fromw) + @"&url=" + entvalw + @"&isGuest=true"" target=""_blank"" title=""{0}"">{0}</a>板块著留言<a href=""/Track/MediaPanel?sq=" + toentvalw + @"&vid=" + HttpUtility.UrlEncode(fromw) + @"&r=" + toentvalw + @""" target=""_blank"">[语音著留言]</a>在线沟通发语音留言，客户电话：", "留言板块：" + entvalw + "(电话)");
                        }
                        else if (awd[1].Equals(@"Tel"))
                            sb.AppendFormat(@"客户在您：<a href=""/Track/MediaPanel?vid=" + HttpUtility.UrlEncode(fromw) + @"&url=" + entvalw + @"&isGuest=true"" target=""_blank"" title=""{0}"">{0}</a>板块著留言[电话著留言]，客户电话：", "板块：" + entvalw + "(电话)");
                        else if (awd[1].Equals("TelOrderFail"))
                            sb.AppendFormat(@"客户在您：<a href=""/Track/MediaPanel?vid=" + HttpUtility.UrlEncode(fromw) + @"&url=" + entvalw + @"&isGuest=true"" target=""_blank"" title=""{0}"">{0}</a>板块著留言[电话著留言]，客户电话：", "板块：" + entvalw + "(语音)");
                    }
                }
                else if (atext.StartsWith(@"baiduProduct"))
                {
                    // Layout is baiduProduct|type|payload. Fewer than three fields renders
                    // nothing.
                    string[] obj1 = atext.Split(new char[] { '|' });
                    if (obj1 != null && obj1.Length > 2)
                    {
                        string typeW = obj1[1];
                        if (typeW == @"Msg")
                        {
                            // The payload is URL-decoded twice, so a doubly encoded brace "%257B"
                            // becomes "%7B" and then "{" before JSON parsing.
                            string jsonStr = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(obj1[2]));
                            if (!String.IsNullOrEmpty(jsonStr))
                            {
                                BaiduNM_ProductData productData = null;
                                try
                                {
                                    // Malformed JSON is swallowed and leaves productData null, so
                                    // no card is appended.
                                    productData =Newtonsoft.Json.JsonConvert.DeserializeObject<BaiduNM_ProductData>(jsonStr);
                                }
                                catch
                                {
                                }
                                // A product card is produced only when goodsId is present; coupons
                                // and diary books below apply the same rule with their own id
                                // field.
                                if (productData != null && !String.IsNullOrEmpty(productData.goodsId))
                                    sb.AppendLine(XstManager.MakeBaiduNMDataChatHtml(typeW, productData));
                            }
                        }
                        else if (typeW == @"Tel")
                        {
                            // Tel payloads are read as coupon data, not phone data.
                            string jsonStr = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(obj1[2]));
                            if (!String.IsNullOrEmpty(jsonStr))
                            {
                                BaiduNM_CouponData productData = null;
                                try
                                {
                                    productData =Newtonsoft.Json.JsonConvert.DeserializeObject<BaiduNM_CouponData>(jsonStr);
                                }
                                catch
                                {
                                }
                                if (productData != null && !String.IsNullOrEmpty(productData.couponId)) sb.AppendLine(XstManager.MakeBaiduNMDataChatHtml(typeW, productData));
                            }
                        }
                        else if (typeW == @"MsgOrderFail")
                        {
                            // MsgOrderFail payloads are read as diary-book data.
                            string jsonStr = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(obj1[2]));
                            if (!String.IsNullOrEmpty(jsonStr))
                            {
                                BaiduNM_DiaryBookData productData = null;
                                try
                                {
                                    productData = Newtonsoft.Json.JsonConvert.DeserializeObject<BaiduNM_DiaryBookData>(jsonStr);
                                }
                                catch
                                {
                                }
                                if (productData != null && !String.IsNullOrEmpty(productData.diaryBookId)) sb.AppendLine(XstManager.MakeBaiduNMDataChatHtml(typeW, productData));
                            }
                        }
                    }
                }
                else if (atext.Contains("amp"))
                {
                    // Needs at least two pipe-separated pieces. Each piece holds an image source
                    // and a caption joined by a separator character, rendered as an image followed
                    // by its caption.
                    string[] oa = atext.Split('|');
                    if (oa.Length > 1)
                    {
                        sb.AppendFormat(@"<ul class=""msgs"">");
                        sb.AppendFormat(@"    <li class=""desk right"">");
                        sb.AppendFormat(@"         <span class=""speaker"">对话表情/分析表情:</span>");
                        foreach (string oi in oa)
                        {
                            // The separator is the character produced by UTF-8 decoding this
                            // one-byte array. It is rebuilt for every piece, and pieces without it
                            // are skipped.
                            byte[] bytes2 = new byte[] { 27 };
                            String hex2 = System.Text.Encoding.UTF8.GetString(bytes2);
                            string[] ob = oi.Split(hex2.ToCharArray());
                            if (ob.Length > 1)
                            {
                                sb.AppendFormat(@" ");
                                sb.AppendFormat(@"<img src=""" + ob[0] + @""" style="""">");
                                sb.AppendFormat(@"<span class=""explain"">" + ob[1] + @"</span>");
                                sb.AppendFormat(@"<br/>");
                                sb.AppendFormat(@" ");
                            }
                        }
                        sb.AppendFormat(@"    </li>");
                        sb.AppendFormat(@"</ul>");
                    }
                }
                else
                    sb.Append(atext);

            }
            catch (Exception ex)
            {
                // Whatever markup was appended before the failure is still returned.
                Logger.debug("聊天主内容界面主内容进入（C#）处理异常！", ex);
            }

            return sb.ToString();

        }

        /// <summary>
        /// Renders one stored chat record. The text is first normalized (SWT conversion, file
        /// decoding, phone masking, window ids, token stripping, robot links). A switch on kind
        /// then picks the layout. Normalization and rendering each have their own try, so a
        /// normalization failure still renders the partly processed text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeHistoryChatHtml(string cid, int kind, DateTime amendtime, string text, string toperator, string guestname, bool offlinemsg)
        {
            StringBuilder content = new StringBuilder();
            // Null becomes empty so the prefix checks below never see null.
            if (String.IsNullOrEmpty(text))
                text = "";
            // The formatted time is shared by every layout below; several of them format it again
            // through a string overload.
            string time = CheckData.DateTime_ToString(amendtime, "yyyy-MM-dd HH:mm:ss");
            try
            {
                // A cid starting with SWT in any letter case lets TencentTGManage rewrite both
                // kind and text, so the switch may take a different branch than the stored kind. A
                // null cid throws and skips all normalization.
                if (cid.ToUpper().StartsWith("SWT")) TencentTGManage.ConvertContentToSWT(ref kind, ref text);
                // Only a record with exactly three pipe fields is replaced by its URL-decoded
                // third field; other shapes keep the raw text.
                if (text.StartsWith("FileAcceptFlag|"))
                {
                    try
                    {
                        bool f = text.Split('|').Length==3;
                        if (f)
                        {
                            text = HttpUtility.UrlDecode(text.Split('|')[2]);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                //隐藏聊天内容中的电话号码
                text = PublicClass.HidePhoneNumberForChatContent(text, amendtime, cid);

                //旧的窗口聊天-处理
                if (text.StartsWith("chatWindowId|"))
                {
                    // Needs at least five fields; the text becomes "窗口ID:" plus the decoded fifth
                    // field. Shorter records keep the raw text.
                    string[] window = text.Split('|');
                    if (window.Length >= 5) text = "窗口ID:" + HttpUtility.UrlDecode(window[4]);
                }

                // Placeholder tokens are removed and "&amp;" turned back into "&", so "a_amp_b"
                // becomes "ab". baiduProduct text is skipped because its encoded JSON is decoded
                // later in MakeChatWordsHtml.
                if (!CheckData.Check_String(text).StartsWith("baiduProduct"))
                    text = text.Replace("_amp_", "").Replace("_question_", "").Replace("&amp;", "&").Replace("_quote_", "");

                // Removes the hideRobot flags, then captures the URL after questionUrl= up to the
                // next '&'. In the text, that URL becomes _questionUrl_ and the robotconvert|
                // prefix becomes a link to /Track/Question carrying the URL-encoded address.
                if (text.Contains("robotconvert|") && text.Contains("questionUrl=http"))
                {
                    text = text.Replace("hideRobot=yes", "").Replace("hideRobot=no", "");

                    string reg = @"questionUrl=(?<url>http[^&]*)";
                    Match m = Regex.Match(text, reg, RegexOptions.IgnoreCase);
                    string url = m.Groups["url"].Value;
                    if (!(String.IsNullOrEmpty(url)))
                    {
                        text = text.Replace(url, "_questionUrl_");
                        string nurl = string.Format("<a target='_blank' href='/Track/Question?url={0}'>查看问题</a>", HttpUtility.UrlEncode(url));
                        text = text.Replace("robotconvert|", nurl);
                    }
                }

                // Matched case-insensitively. Because the prefix contains a pipe, Split always
                // yields at least two fields, so sub[1] exists.
                if (text.ToLower().StartsWith("chatrobot|submentid"))
                {
                    string[] sub = text.Split(new char[] { '|' });
                    if (sub != null && sub.Length != 0)
                    {
                        // The whole second field doubles as the id and as an '&'-separated
                        // parameter list. For "chatrobot|submentid=7&explain=robot", explain is
                        // "robot" and the text becomes the id-change message with
                        // "submentid=7&explain=robot" as the id.
                        string[] parasub = sub[1].Split(new char[] { '&' });
                        string submentid = sub[1];
                        string explain = "";
                        string ask = "";
                        foreach (string p in parasub)
                        {
                            if (p.Contains("explain=")) explain = p.Replace("explain=", "");
                            if (p.Contains("ask=")) ask = p.Replace("ask=", "");
                        }
                        // Any other explain value renders a search link built from the whole
                        // field, with the ask parameter as its text.
                        if (explain == "robot") text = string.Format("变更问题编号为{0}", submentid);
                        else
                        {
                            StringBuilder mb = new StringBuilder();
                            mb.Append(@"<div class='mb-weixin'>');");
                            mb.AppendFormat(@"<a target='_blank' href='https://www.baidu.com/s?wd={0}'>", HttpUtility.UrlEncode(submentid));
                            mb.AppendFormat(@"{0}</a></div>", ask);
                            text = mb.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only normalization stops here; the switch below still runs with the current
                // text.
                Logger.debug("聊天主内容界面内容（C#）处理异常！", ex);
            }
            try
            {
                // A blank guest name is shown as "访客" in every guest-side layout.
                if (String.IsNullOrEmpty(guestname))
                    guestname = "访客";
                // Kinds with no case produce an empty string, so the record disappears from the
                // transcript.
                switch ((ChatWordKind)kind)
                {
                    // Shows the second pipe field centered; "x|hello" shows "hello", and text
                    // without a pipe shows nothing.
                    case ChatWordKind.ServerKindTick:
                        {
                            if (!String.IsNullOrEmpty(text))
                            {
                                string[] tick = text.Split('|');
                                if (tick.Length > 1)
                                    content.AppendFormat(CenterFormat, time, tick[1]);
                            }
                            break;
                        }
                    // Visitor message. The header is written before the body so the name and time
                    // sit above the bubble.
                    case ChatWordKind.VisitorWord://访客问题
                        {
                            text = PublicClass.FormatMargin(text);
                            content.AppendFormat(GuestTitleFormat, guestname, time);
                            // A bdvoice message is rewritten into the
                            // AudioAcceptFlag|Msg|#url|length shape that MakeChatWordsHtml parses.
                            // The '#' makes the whole url the part after the last '#', and a
                            // non-empty length puts it into the four-field branch.
                            if (text.StartsWith("bdvoice:"))
                            {
                                string[] voice = text.Split('|');
                                string voiceUrl = string.Empty;
                                string voiceLength = string.Empty;
                                // Split always returns at least one element, so the voice URL is
                                // always looked up.
                                if (voice.Length != 0)
                                    voiceUrl = AudioPlayer.GetBaiDuVoiceUrl(voice[0]);
                                if (voice.Length > 1)
                                    voiceLength = voice[1];
                                text = "AudioAcceptFlag|Msg|#" + voiceUrl + "|" + voiceLength;
                            }
                            content.AppendFormat(GuestBodyFormat, MakeChatWordsHtml(text, amendtime, cid));
                            break;
                        }
                    case ChatWordKind.OperatorWord: //客服回应
                        {
                            // The operator message goes through the shared helper so transfer and
                            // recall handling match robot replies.
                            AppendOperatorWord(content, text, toperator, time, amendtime, cid);
                            break;
                        }
                    case ChatWordKind.SysWordForGuest: //访客收到的系统消息
                        {
                            // The text is shown centered exactly as stored after normalization.
                            content.AppendFormat(CenterFormat, time, text);
                            break;
                        }
                    case ChatWordKind.FileUpload:
                        {
                            text = PublicClass.FormatMargin(text);
                            // A {Guest} token in the upload text becomes the guest's display name.
                            text = text.Replace("{Guest}", guestname);
                            content.AppendFormat(GuestTitleFormat, guestname, time);
                            content.AppendFormat(GuestBodyFormat, MakeChatWordsHtml(text, amendtime, cid));
                            break;
                        }
                    case ChatWordKind.GuestTel: //留电
                        {
                            string[] tel = text.Split('|');
                            // Requires exactly name|tel, both URL-decoded; "A%20B|123" shows tel
                            // 123 with name "A B". Any other field count renders nothing.
                            if (tel.Length == 2)
                            {
                                content.Append(String.Concat(@"<ul class=""msgs""><li class=""right""><span class=""sendtime cleafix"">[", time, @"]</span>",
                                    "{Guest}留下了电话：{Tel}（{Name}）".Replace("{Guest}", @"<span class=""speaker"">" + guestname + "</span>")
                                                                    .Replace("{Tel}", HttpUtility.UrlDecode(tel[1]))
                                                                    .Replace("{Name}", HttpUtility.UrlDecode(tel[0])),
                                    "</li></ul>"));
                            }
                            break;
                        }
                    case ChatWordKind.SysWordForOperator: //客户收到的系统消息
                        {
                            // Operator-side system events are chosen by exact text or prefix, in
                            // this order; unmatched text renders nothing.
                            if (text == "GuestCloseChat" || text == "GuestLeave")
                                content.AppendFormat(CenterFormat, time, string.Format("{0}已离开对话", guestname));
                            else if (text.StartsWith("PageTitle|"))
                                content.AppendFormat(CenterFormat, time, string.Format("访客正在浏览：{0}", HttpUtility.UrlDecode(text.Replace("PageTitle|", ""))));
                            else if (text.StartsWith("TransferChat|"))
                            {
                                string[] transfer = text.Split('|');
                                // Needs from and to fields, as in TransferChat|A|B; shorter
                                // records render nothing.
                                if (transfer.Length >= 3)
                                    content.AppendFormat(CenterFormat, time, TransferTemplate.Replace("{From}", transfer[1]).Replace("{To}", transfer[2]));
                            }
                            else if (text.StartsWith("Invite|"))
                            {
                                // The first of "accept" or "refuse" found anywhere picks the
                                // wording and is deleted from the text. What remains after
                                // "Invite|" is appended, so "Invite|accept" yields the accept
                                // sentence with an empty suffix.
                                string inviteFormat = "";
                                if (text.Contains("accept"))
                                {
                                    inviteFormat = "{0}接受对话邀请{1}";
                                    text = text.Replace("accept", "");
                                }
                                else if (text.Contains("refuse"))
                                {
                                    inviteFormat = "{0}拒绝我的主动对话邀请{1}";
                                    text = text.Replace("refuse", "");
                                }
                                else
                                    inviteFormat = "系统邀请{0}对话{1}";
                                content.AppendFormat(CenterFormat, time, string.Format(inviteFormat, guestname, text.Replace("Invite|", "")));
                            }
                            else if (text.StartsWith("SysMsg|"))
                                content.AppendFormat(CenterFormat, time, string.Format("系统提示：{0}", text.Replace("SysMsg|", "")));
                            else if (text.StartsWith("Rate|"))
                                content.AppendFormat(CenterFormat, time, string.Format("评价咨询服务:{0}", text.Replace("Rate|", "")));
                            else if (text.StartsWith("Order|"))
                            {
                                // Layout is Order|kind|content, and content may hold further
                                // pipes. "Order|Pay|100|x" shows "Pay：100|x"; without a second
                                // pipe Substring throws and the record renders nothing.
                                int first = text.IndexOf("|");
                                int second = text.IndexOf("|", first + 1);
                                string orderKind = text.Substring(first + 1, second - first - 1);
                                string orderContent = text.Remove(0, second + 1);
                                content.AppendFormat(CenterFormat, time, string.Format("{0}：{1}", orderKind, orderContent));
                            }
                            else if (text.StartsWith("Notice|"))
                                content.AppendFormat(CenterFormat, time, string.Format("通知：{0}", text.Replace("Notice|", "")));
                            else if (text.StartsWith("robot|"))
                            {
                                // robot|answer speaks as PublicData's RobotName, robot|reply keeps
                                // the given operator, and robot|auto speaks as
                                // XstManager.baiduAutoMsgName after "autoMsg=" is removed.
                                if (text.StartsWith("robot|answer|"))
                                {
                                    text = text.Replace("robot|answer|", "");
                                    toperator = PublicData.Instance.RobotName;
                                    AppendOperatorWord(content, text, toperator, time, amendtime, cid);
                                }
                                else if (text.StartsWith("robot|reply|"))
                                {
                                    text = text.Replace("robot|reply|", "");
                                    AppendOperatorWord(content, text, toperator, time, amendtime, cid);
                                }
                                else if (text.StartsWith("robot|auto|"))
                                {
                                    text = text.Replace("robot|auto|", "").Replace("autoMsg=", "");
                                    toperator = XstManager.baiduAutoMsgName;
                                    AppendOperatorWord(content, text, toperator, time, amendtime, cid);
                                }
                                else if (!text.StartsWith("robot|hide"))
                                {
                                    // Cards show the URL-decoded fourth field after the prefix;
                                    // fewer than four fields, or an empty value, renders nothing.
                                    if (text.StartsWith("robot|card|"))
                                    {
                                        string card = string.Empty;
                                        string cardText = text.Replace("robot|card|", "");
                                        if (!String.IsNullOrEmpty(cardText))
                                        {
                                            string[] cardArr = cardText.Split('|');
                                            if (cardArr.Length > 3)
                                                card = HttpUtility.UrlDecode(cardArr[3]);
                                        }
                                        if (!String.IsNullOrEmpty(card))
                                            content.AppendFormat(CenterFormat, time, card);
                                    }
                                    else if (text.StartsWith("robot|link|"))
                                    {
                                        // Links show the URL-decoded second field after the
                                        // prefix.
                                        string link = string.Empty;
                                        string linkText = text.Replace("robot|link|", "");
                                        if (!String.IsNullOrEmpty(linkText))
                                        {
                                            string[] linkArr = linkText.Split('|');
                                            if (linkArr.Length > 1)
                                                link = HttpUtility.UrlDecode(linkArr[1]);
                                        }
                                        if (!String.IsNullOrEmpty(link))
                                            content.AppendFormat(CenterFormat, time, link);
                                    }
                                    else if (!text.StartsWith("robot|empty"))
                                        content.AppendFormat(CenterFormat, time, text.Replace("robot|", ""));
                                }
                            }
                            else if (text.Equals("RobotWelcome"))
                                content.AppendFormat(CenterFormat, time, string.Format("{0}欢迎您的咨询", PublicData.Instance.RobotName));
                            else if (text.StartsWith("RobotLeaveMsg|"))
                            {
                                // A blank decoded message falls back to the "暂无回复" wording under
                                // the robot's name.
                                string leaveMsg = HttpUtility.UrlDecode(text.Replace("RobotLeaveMsg|", ""));
                                if (!String.IsNullOrEmpty(leaveMsg))
                                    content.AppendFormat(CenterFormat, time, string.Format("{0}：{1}", PublicData.Instance.RobotName, leaveMsg));
                                else
                                    content.AppendFormat(CenterFormat, time, string.Format("{0}：暂无回复", PublicData.Instance.RobotName));
                            }
                            break;
                        }
                    case ChatWordKind.RobotQuestion://访客问题
                        {
                            // Guest-side layout with the name before the time, and the text
                            // inserted raw.
                            content.Append(String.Concat(@"<ul class=""msgs""><li class=""right"">", guestname, @" <span class=""sendtime cleafix"">[", CheckData.DateTime_ToString(time, "yyyy-MM-dd HH:mm:ss"), @"]</span>", text, @"    </ul>"));
                            break;
                        }
                    case ChatWordKind.RobotQuestionAnswer:  //robot回应
                        {
                            // A blank operator falls back to HistoryInitData.robotName, a
                            // different source from the RobotName used by the system-event branch.
                            if (String.IsNullOrEmpty(toperator))
                                toperator = PublicData.Instance.HistoryInitData.robotName;
                            content.Append(String.Concat(@"<ul class=""msgs""><li class=""left"">", toperator, @" <span class=""sendtime cleafix"">[", CheckData.DateTime_ToString(time, "yyyy-MM-dd HH:mm:ss"), @"]</span>", text, @"    </ul>"));
                            break;
                        }
                    case ChatWordKind.LiuYan: //留言
                        {
                            // Split is case-insensitive. The first part is kept, later parts
                            // holding "[撤回]" join with a line break, and others rejoin with a
                            // lowercase "_question_". So "a_question_[撤回]b" gives "a<br/>[撤回]b",
                            // while "a_question_b" stays unchanged.
                            string[] parts = Regex.Split(text, "_question_", RegexOptions.IgnoreCase);
                            string message = "";
                            int count = 0;
                            foreach (string part in parts)
                            {
                                if (count == 0)
                                    message = message + part;
                                else if (part.Contains("[撤回]"))
                                    message = message + "<br/>" + part;
                                else
                                    message = message + "_question_" + part;
                                count++;
                            }
                            content.Append(String.Concat(@"<ul class=""msgs""><li class=""right"">", guestname, @" <span class=""sendtime cleafix"">[", CheckData.DateTime_ToString(time, "yyyy-MM-dd HH:mm:ss"), @"]</span>", message, @"    </ul>"));
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Markup appended before the failure is still returned.
                Logger.debug("聊天主内容界面内容进入（C#）处理异常！", e);
            }
            text = content.ToString();
            return text;
        }

        /// <summary>
        /// Shared operator rendering. Text containing TransferChat first adds a transfer notice
        /// from the operator (or "客服" when blank) to "我", and rendering still continues. Text
        /// starting with [撤回] then becomes a one-line recall notice; anything else gets a header
        /// and a body from MakeChatWordsHtml.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AppendOperatorWord(StringBuilder content, string text, string toperator, string time, DateTime amendtime, string cid)
        {
            if (text.Contains("TransferChat"))
            {
                string transferOperator = string.Empty;
                if (String.IsNullOrEmpty(CheckData.Check_String(toperator)))
                    transferOperator = "客服";
                else
                    transferOperator = toperator.ToString();
                content.AppendFormat(CenterFormat, time, TransferTemplate.Replace("{From}", transferOperator).Replace("{To}", "我"));
            }
            if (text.StartsWith("[撤回]"))
                content.AppendFormat(CenterFormat, time, toperator + "撤回了一条消息");
            else
            {
                // Header and body are separate lists, so the name and time line sits above the
                // message bubble.
                content.AppendFormat(OperatorTitleFormat, toperator, time);
                content.AppendFormat(OperatorBodyFormat, MakeChatWordsHtml(text, amendtime, cid));
            }
        }
    }
}
