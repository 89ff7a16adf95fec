/*
 * Decides whether the agent in the application pool may see this chat session. IsShowChat runs the
 * session through a long chain of checks: it resolves the agent, checks channel and ownership
 * permissions, applies several customer-specific rules, then the search keyword, then per-channel
 * function rights, and finally the configurable session filters from the system settings. Any
 * failing check writes a reason into the ref logMsg and returns false. The checks share
 * application-wide state: the agent pool, the system settings, the shield list and the current
 * search key. Because the method returns at the first rejection, the order of the checks decides
 * which reason is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Model.Mod
{
    public partial class ModChatItem
    {
        /// <summary>
        /// 验证会话记录是否有权限查看
        /// </summary>
        public bool IsShowChat(ModSwtPoolSyncItem swtItem, ref string logMsg, bool isCheckVisitor = true, bool isSearchBoxQuery = false)
        {
            // The outer try turns any exception thrown before the inner filter block into a
            // rejection, with the exception text placed in logMsg. On success, logMsg keeps
            // whatever value the caller passed in.
            try
            {
                if (swtItem == null)
                {
                    // A null swtItem means the caller wants the agent looked up from the pool by
                    // this session's AppID and AppUserId. Every later check uses this resolved
                    // entry.
                    swtItem = AsApplication.SwtTaskList.Get(AppID, AppUserId);
                    if (swtItem == null)
                    {
                        logMsg = "客服信息为空";
                        return false;
                    }
                }

                // Only these channels need visitor info with a CName. Other app types, such as
                // QQAdvert or JQR, skip this check even when isCheckVisitor is true.
                if (AppType == Enum.EnumAppType.SWT
                    || AppType == Enum.EnumAppType.WeChat
                    || AppType == Enum.EnumAppType.LKB
                    || AppType == Enum.EnumAppType.WKB
                    || AppType == Enum.EnumAppType.BDMA
                    || AppType == Enum.EnumAppType.WB
                    || AppType == Enum.EnumAppType.BDTG
                    || AppType == Enum.EnumAppType.ByteDanceTG
                    || AppType == Enum.EnumAppType.SouGouTG
                    || AppType == Enum.EnumAppType.ALiOcpcTG
                    || AppType == Enum.EnumAppType.TG360)
                {
                    if (isCheckVisitor)
                    {
                        if (SwtVisitorInfo.IsEmpty() || SwtVisitorInfo.CName.IsEmpty())
                        {
                            logMsg = "SwtVisitorInfo为空";
                            return false;
                        }
                    }
                }

                //非弹窗客服 没有用这个
                if (swtItem.SwtLoginResult.ServerKinds.IndexOf("DwEWNo") == -1 && swtItem.SwtLoginResult.ServerKinds.IndexOf("," + ServerKind + ",") == -1 && Status == Enum.EnumChatState.WaitResponse)
                {
                    // Applies only to sessions still waiting for a response. The agent passes if
                    // its ServerKinds contains the literal token tested first, or contains this
                    // session's ServerKind wrapped in commas. For example, with ServerKinds
                    // ",3,7," and ServerKind 7, the search for ",7," matches, while a ServerKind
                    // of 1 would not match ",13,".
                    logMsg = "ServerKinds没有权限";
                    return false;
                }

                // 离开(离线)的不能查看(除管理员)
                if ((Status == Enum.EnumChatState.Terminated || Status == Enum.EnumChatState.ReVisit)
                    && RENRELIXBusinessUtil.IsNotAdminShowLiKai(swtItem.SiteId) && !(swtItem.IsAdmin))
                {
                    // Terminated and ReVisit sessions are hidden from non-admin agents only when
                    // the site-level helper says so for swtItem.SiteId. An agent with IsAdmin set
                    // always passes this step.
                    logMsg = "离开也不能看";
                    return false;
                }

                #region 会话权限判断

                // Every pool entry on the agent's site. This one list is reused by the live-chat
                // ownership check, the only-my-chat filter and the domain check below.
                var list = AsApplication.SwtTaskList.GetListByWhere(o => o.SiteId == swtItem.SiteId);
                // 只有正在聊天才验证
                if (Status == Enum.EnumChatState.Chating || Status == Enum.EnumChatState.Transfered || Status == Enum.EnumChatState.Transfering || Status == Enum.EnumChatState.Inviting)
                {
                    // Only live states (chatting, transferring, transferred, inviting) are
                    // checked. The allowed operators are the user IDs of every agent on the site
                    // plus each agent's ChatlistNode_Show entries. A session whose Operator is
                    // "System" is always allowed here.
                    List<string> listUserid = list.Select(o => o.UserID).ToList();
                    foreach (ModSwtPoolSyncItem item in list)
                    {
                        listUserid.AddRange(item.ChatlistNode_Show);
                    }
                    // 对话列表没有 且对话不是我的
                    if (this.Operator != "System" && !listUserid.Contains(this.Operator))
                    {
                        logMsg = "line:10325 对话列表没有，权限不足";
                        return false;
                    }
                }

                // The only-my-chat filter. When no state list is configured it applies to every
                // state; otherwise it applies only when this session's state code appears in
                // SessionFilter_OnlyShowMyChatType.
                if (AsApplication.SystemSettingInfo.SessionFilter_OnlyShowMyChat)
                {
                    bool isOnlyShowMyChat = false;
                    if (AsApplication.SystemSettingInfo.SessionFilter_OnlyShowMyChatType.IsEmpty())
                    {
                        isOnlyShowMyChat = true;
                    }
                    else
                    {
                        // Maps the session to a state code. Visiting gives 3, Inviting 2,
                        // Terminated 4, ReVisit 6 and RobotReception 5. A live chat gives 5 when
                        // the operator is "System" and 1 when the operator is not in the pool. Any
                        // other case stays at -1, so it matches only if -1 itself is listed.
                        var nodenType = -1;
                        switch (Status)
                        {
                            case Codes.Model.Enum.EnumChatState.Visiting:
                                nodenType = 3;
                                break;
                            case Codes.Model.Enum.EnumChatState.Inviting:
                                nodenType = 2;
                                break;
                            case Codes.Model.Enum.EnumChatState.Chating:
                            case Codes.Model.Enum.EnumChatState.Transfering:
                            case Codes.Model.Enum.EnumChatState.Transfered:
                                if (this.Operator.IsNotEmpty())
                                {
                                    if (this.Operator == "System")
                                    {
                                        nodenType = 5;
                                    }
                                    else
                                    {
                                        var o = AsApplication.SwtTaskList.Get(AppID, this.Operator);
                                        if (o == null)
                                        {
                                            nodenType = 1;
                                        }
                                    }
                                }
                                break;
                            case Codes.Model.Enum.EnumChatState.Terminated:
                                nodenType = 4;
                                break;
                            case Codes.Model.Enum.EnumChatState.ReVisit:
                                nodenType = 6;
                                break;
                            case Codes.Model.Enum.EnumChatState.RobotReception:
                                nodenType = 5;
                                break;
                            default:
                                break;
                        }
                        // Both sides are wrapped in commas so codes match whole entries. For
                        // example, setting "1,4" with code 4 tests ",1,4," for ",4," and matches,
                        // but code 1 would not match a setting of "14".
                        isOnlyShowMyChat =
                            ("," + AsApplication.SystemSettingInfo.SessionFilter_OnlyShowMyChatType + ",")
                                .Contains("," + nodenType + ",");
                    }
                    var userids = list.Select(o => o.UserID).ToList();
                    bool isAdminOrFriendly = false;
                    // The session counts as friendly if any comma-separated entry of Operators is
                    // a user on the agent's site.
                    var opSplit = this.Operators.Split(',');
                    foreach (var op in opSplit)
                    {
                        if (userids.Contains(op))
                        {
                            isAdminOrFriendly = true;
                            break;
                        }
                    }
                    // Messages flagged IsMy count as the agent's own involvement, even when
                    // neither Operator nor Operators points to the agent's site.
                    int myMsgCount = this.MsgList.GetNewInstanceList().Count(o => o.IsMy);
                    // With the filter active, a session that has no Operator or no Operators is
                    // rejected outright.
                    if (isOnlyShowMyChat &&
                        (string.IsNullOrEmpty(this.Operator) || string.IsNullOrEmpty(this.Operators)))
                    {
                        logMsg = "开启只看我的会话，会话没有客服ID，私聊客服账户无权查看";
                        return false;
                    }

                    // Rejected only when all three tests fail: the operator is not a site user, no
                    // listed operator is a site user, and there is no IsMy message.
                    if (isOnlyShowMyChat &&
                        !userids.Contains(this.Operator) && !isAdminOrFriendly && myMsgCount == 0)
                    {
                        logMsg = "开启只看我的会话，打开的会话不是我处理的";
                        return false;
                    }
                }

                //DZ需求定制：只能看自己和公司的会话
                if (!DingZhiBusinessUtil.IsOnlyShowMyAndFriendlyChat(swtItem, this))
                {
                    // This helper and the two after it each take the agent and this session. The
                    // first false result ends the check with that helper's own message.
                    logMsg = "开启定制：只能看我或公司的会话";
                    return false;
                }

                //DZ需求定制：只能看同部门的会话
                if (!RENRELIXBusinessUtil.IsOnlyShowChatMyDepert(swtItem, this))
                {
                    logMsg = "开启定制：只能看同部门会话";
                    return false;
                }
                if (!RENVOVIABusinessUtil.CheckPermissions(swtItem, this))
                {
                    logMsg = "短时间频繁切换状态，权限修改中";
                    return false;
                }

                // The domain check covers only the advertising and SWT channels listed here.
                // Domains are collected from the OwnerDomains of every agent on the site, not only
                // the current one.
                if (AppType == Enum.EnumAppType.SWT
                    || AppType == Enum.EnumAppType.ByteDanceTG
                    || AppType == Enum.EnumAppType.SouGouTG
                    || AppType == Enum.EnumAppType.ALiOcpcTG
                    || AppType == Enum.EnumAppType.TG360
                    || AppType == Enum.EnumAppType.BDTG
                    || AppType == Enum.EnumAppType.QQAdvert
                    )
                {
                    //--百度推广会话判断--//
                    //域名判断
                    var listDomains = new List<string>();
                    foreach (var item in list)
                    {
                        if (item.SwtLoginResult.OwnerDomains != null && item.SwtLoginResult.OwnerDomains.Count > 0)
                        {
                            listDomains.AddRange(item.SwtLoginResult.OwnerDomains);
                        }
                    }
                    //域名不为空 则判断
                    if (listDomains.Count > 0)
                    {
                        // Tracks are present, so at least one configured domain must occur
                        // somewhere in the track data.
                        if (SwtTrackInfos != null && SwtTrackInfos.Count > 0)
                        {
                            //判断域名是否符合
                            var isShow = false;
                            foreach (var strDomain in listDomains)
                            {
                                // The whole track list is serialized to JSON and both sides are
                                // lower-cased, so the match ignores case and can hit any field.
                                // For example, domain "Shop.Example.com" matches a track whose URL
                                // contains "shop.example.com/a".
                                if (Newtonsoft.Json.JsonConvert.SerializeObject(this.SwtTrackInfos)
                                    .ToLower()
                                    .Contains(strDomain.ToLower()))
                                {
                                    isShow = true;
                                    break;
                                }
                            }
                            //不符合则再判断是否 百度行业通知
                            if (!isShow)
                            {
                                var isshow1 = false;
                                // No domain matched. The session is still shown when its Baidu
                                // promotion notice URL passes CheckIsBaiduAppMsgCenterUrl. An
                                // exception inside this test is swallowed and treated as "no
                                // match".
                                try
                                {

                                    if (BaiduTuiGuangInfo != null && !string.IsNullOrEmpty(BaiduTuiGuangInfo.XstNotice) && XstManager.CheckIsBaiduAppMsgCenterUrl(BaiduTuiGuangInfo.XstNotice))
                                    {
                                        isshow1 = true;
                                    }
                                }
                                catch
                                {
                                }
                                if (!isshow1)
                                {
                                    logMsg = "客户访客轨迹域名和管理员配置域名都不符合";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            //管理员配置域名不为空，并且访客轨迹为空的情况
                            //轨迹域名为空 并且为虚拟会话 则正常展示 
                            if (!(AppType == Enum.EnumAppType.BDTG && BaiduTuiGuangInfo.SourceType == Enum.EnumBdtgSourceType.BaiduBox))
                            {
                                // Domains are configured but the session has no tracks. Only a
                                // BDTG session whose source type is BaiduBox passes.
                                logMsg = "客户访客轨迹域名为空，并且客户会话非虚拟会话";
                                return false;
                            }
                        }
                    }
                }

                //屏蔽会话列表
                if (AsApplication.ShieldChatList.ContainsKey(SwtVisitorInfo.AsKey()))
                {
                    // Sessions whose visitor key is in the application-wide shield dictionary are
                    // always hidden, whatever their state.
                    logMsg = "访客被加入到屏蔽会话列表,VisitorID=" + SwtVisitorInfo.VisitorID;
                    return false;
                }

                //搜索关键字
                if (AsApplication.TalkPageSearchSessionKey.IsNotEmpty())
                {

                    //基础数据
                    if (!this.GetCName().Contains(AsApplication.TalkPageSearchSessionKey) &&
                        !SwtVisitorInfo.AdminNote.Contains(AsApplication.TalkPageSearchSessionKey) &&
                        !MsgList.IsContainsSearchKey(AsApplication.TalkPageSearchSessionKey) &&
                        !AsApplication.HttpPort.GetVisitorAttrData(SwtVisitorInfo.VisitorID, AsApplication.TalkPageSearchSessionKey))
                    {
                        //本地压根没有此会话并且 订阅也没有则过滤
                        if (!(isSearchBoxQuery && AsApplication.XstVisitorRealTrackSync.ContainsKey(SwtVisitorInfo.VisitorID)))
                        {
                            // The search key passed the first test if it occurs in the display
                            // name, the admin note, the messages or the remote visitor attributes.
                            // The && chain short-circuits, so GetVisitorAttrData runs only after
                            // the three local tests fail. A search-box query still keeps the
                            // session when the visitor is in the real-time track subscription.
                            logMsg = "搜索关键字过滤了";
                            return false;
                        }
                    }

                    #region 踢出非 百度搜索spachs/href/kw 内容的轨迹
                    // A second keyword test over the visit tracks. It applies to SWT, SouGou,
                    // ALiOcpc and TG360, and to BDTG when the promotion info is null or its source
                    // is not BaiduBox. It runs only when tracks exist.
                    if ((AppType == Enum.EnumAppType.SWT ||
                        (AppType == Enum.EnumAppType.BDTG && (BaiduTuiGuangInfo == null || (BaiduTuiGuangInfo != null && BaiduTuiGuangInfo.SourceType != Enum.EnumBdtgSourceType.BaiduBox))) ||
                        AppType == Enum.EnumAppType.SouGouTG || AppType == Enum.EnumAppType.ALiOcpcTG || AppType == Enum.EnumAppType.TG360) && SwtTrackInfos != null && SwtTrackInfos.Count > 0)
                    {
                        bool isEqual = false;
                        // For each track, a null track counts as a match. If Explain is set, only
                        // Explain is tested; otherwise, if PageReferrer is set, only PageReferrer
                        // is tested. Otherwise PageTitle, SearchKey, SearchUrl and ReferTitle are
                        // tried in turn.
                        foreach (var item in this.SwtTrackInfos)
                        {
                            if (item == null)
                            {
                                isEqual = true;
                                break;
                            }
                            if (item.Explain != null)
                            {
                                // The key is compared in URL-encoded form, because track fields
                                // hold URL text. For example, the key "a b" is searched as "a+b".
                                if (item.Explain.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                                {
                                    isEqual = true;
                                    break;
                                }
                            }
                            else if (item.PageReferrer != null)
                            {
                                if (item.PageReferrer.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                                {
                                    isEqual = true;
                                    break;
                                }
                            }
                            else if (item.PageTitle != null && item.PageTitle.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                            {
                                isEqual = true;
                                break;
                            }
                            else if (item.SearchKey != null && item.SearchKey.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                            {
                                isEqual = true;
                                break;
                            }
                            else if (item.SearchUrl != null && item.SearchUrl.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                            {
                                isEqual = true;
                                break;
                            }
                            else if (item.ReferTitle != null && item.ReferTitle.Contains(HttpUtility.UrlEncode(AsApplication.TalkPageSearchSessionKey)))
                            {
                                isEqual = true;
                                break;
                            }
                        }
                        if (!isEqual)
                        {
                            //客户档案信息里面 也找一下
                            var sv = AsApplication.VisitorArchivesList.Get(SwtVisitorInfo.VisitorID);
                            // As a fallback, the raw, unencoded key is searched in the visitor
                            // archive's Remark. A missing archive or an empty remark rejects the
                            // session.
                            if (!(sv != null && !sv.Remark.IsEmpty() && sv.Remark.Contains(AsApplication.TalkPageSearchSessionKey)))
                            {
                                logMsg = "访客轨迹关键字过滤了";
                                return false;
                            }
                        }
                    }
                    #endregion
                }

                //只展示 对话中，已接待，对方输入中，有留言通知的会话。
                if (EllaTec.Codes.Common.AppConfigClass.GetBooleanItemPropertyValue(AsApplication.UserInfo.AccountUserID, "SessionFilter_OnlyNeedReply", EllaTec.Codes.Model.Enum.EnumAppConfigNodeType.SessionFilter))
                {
                    //现场或者留言的消息个数
                    if (MsgList.GetCount(o => (o.MsgSource == EnumMsgSource.Visitor || o.MsgSource == EnumMsgSource.LeaveMsg || o.MsgSource == EnumMsgSource.LeaveTelephone)) == 0)
                    {
                        // This per-account switch hides any session with no message from a
                        // visitor, a left message or a left telephone number.
                        logMsg = "开启定制：只展示 对话中，已接待，对方输入中，有留言通知的会话。";
                        return false;
                    }
                }

                // Channel-specific function rights. Weibo, quick app, mini-program, robot and
                // TouTiao/DouYin sessions each need their matching entry in the agent's
                // SwtFunctionAuthList. Every other app type passes.
                switch (AppType)
                {
                    case Enum.EnumAppType.SWT:
                        break;
                    case Enum.EnumAppType.WB:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.WeiBo))
                        {
                            logMsg = "客服无权限接入微博";
                            return false;
                        }
                        break;
                    //百度推广
                    case Enum.EnumAppType.BDTG:
                        break;
                    case Enum.EnumAppType.LKB:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.QuickApp))
                        {
                            logMsg = "客服无权限接入轻应用";
                            return false;
                        }
                        break;
                    case Enum.EnumAppType.WKB:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.WeiXinXiaoChengXu))
                        {
                            logMsg = "客服无权限接入微小店";
                            return false;
                        }
                        break;
                    case Enum.EnumAppType.BDMA:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.BaiDuXiaoChengXu))
                        {
                            logMsg = "客服无权限接入百度小程序";
                            return false;
                        }
                        break;
                    case Enum.EnumAppType.WeChat:
                        break;
                    case Enum.EnumAppType.JQR:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.Robot))
                        {
                            logMsg = "客服无权限接入机器人";
                            return false;
                        }
                        break;
                    case Enum.EnumAppType.TouTiao:
                    case Enum.EnumAppType.DouYin:
                        if (swtItem == null)
                        {
                            logMsg = "客服信息为空";
                            return false;
                        }
                        if (!swtItem.SwtFunctionAuthList.IsAuth(Enum.EnumSwtFunctionAuth.TouTiaoDouYinXiaoChengXu))
                        {
                            logMsg = "客服无权限接入头条抖音小程序";
                            return false;
                        }
                        break;
                    case Enum.EnumAppType.ByteDanceTG:
                        break;
                    case Enum.EnumAppType.SouGouTG:
                        break;
                    case Enum.EnumAppType.ALiOcpcTG:
                        break;
                    case Enum.EnumAppType.TG360:
                        break;
                }


                // Exceptions in this block are logged and swallowed. Execution then reaches return
                // true, so a filter that fails with an exception shows the session instead of
                // hiding it. Checks that already passed stay passed.
                try
                {
                    //通信系统的来源类型，作为过滤条件(前端切换系统，前端也要处理)
                    if (!("," + AsApplication.SystemSettingInfo.SessionFilter_AppType + ",").Contains("," + (int)this.AppType + ",") && AsApplication.SystemSettingInfo.SessionFilter_AppType.Length > 0)
                    {
                        // The app-type filter applies only when the setting is non-empty. For
                        // example, a setting of "1,5" keeps sessions whose AppType has the integer
                        // value 1 or 5.
                        logMsg = "开启定制：系统的来源类型不符合";
                        return false;
                    }

                    //通信系统的绑定系统(前端切换系统，前端也要处理)
                    if (!("," + AsApplication.SystemSettingInfo.SessionFilter_AppID + ",").Contains("," + this.AppID.ToString() + ","))
                    {
                        // Unlike the app-type filter, this one has no emptiness guard. The
                        // session's AppID must appear in the comma-separated SessionFilter_AppID
                        // for it to pass.
                        logMsg = "开启定制：通信系统的绑定系统不符合";
                        return false;
                    }

                    //忽略微信类型的数据
                    if (this.AppType == Enum.EnumAppType.WeChat && AsApplication.SystemSettingInfo.SessionFilter_IgnoreWechatTtpe.IsNotEmpty())
                    {
                        // filterStr holds the five WeChat message types this filter understands.
                        // listFilter is filled from the setting with the types to ignore.
                        var filter = new
                        {
                            filterStr = new List<string>() {
                       Enum.EnumWechatMsgtype.text.ToString(),
                        Enum.EnumWechatMsgtype.image.ToString(),
                         Enum.EnumWechatMsgtype.voice.ToString(),
                          Enum.EnumWechatMsgtype.video.ToString(),
                          Enum.EnumWechatMsgtype.location.ToString()
                        },
                            listFilter = new List<string>()
                        };
                        var filterSplit = AsApplication.SystemSettingInfo.SessionFilter_IgnoreWechatTtpe.Split(',');
                        foreach (var r in filterSplit)
                        {
                            // Setting codes 0 to 4 map to text, image, voice, video and location.
                            // Other codes are skipped, and if none are valid, listFilter stays
                            // empty and nothing is filtered.
                            switch (r)
                            {
                                case "0":
                                    filter.listFilter.Add(Enum.EnumWechatMsgtype.text.ToString());
                                    break;
                                case "1":
                                    filter.listFilter.Add(Enum.EnumWechatMsgtype.image.ToString());
                                    break;
                                case "2":
                                    filter.listFilter.Add(Enum.EnumWechatMsgtype.voice.ToString());
                                    break;
                                case "3":
                                    filter.listFilter.Add(Enum.EnumWechatMsgtype.video.ToString());
                                    break;
                                case "4":
                                    filter.listFilter.Add(Enum.EnumWechatMsgtype.location.ToString());
                                    break;
                            }
                        }

                        // mCount holds the visitor messages whose JSON msgtype is one of the five
                        // known types. If there are none, the session is hidden.
                        if (filter.listFilter.Count > 0)
                        {
                            //获取用户Id列表的消息
                            var mCount = this.MsgList.GetListByWhere(o =>
                                                            (o.MsgSource == Enum.EnumMsgSource.Visitor ? 1 : 0) == 1 &&
                                                            filter.filterStr.Contains(o.MsgContent.IsEmpty() ? string.Empty : JObject.Parse(o.MsgContent.ToObjectString())["msgtype"].ToObjectString())
                                                            );
                            if (mCount.Count > 0)
                            {
                                int count = mCount.Count(o => filter.listFilter.Contains(o.MsgContent.IsEmpty() ? string.Empty : JObject.Parse(o.MsgContent.ToObjectString())["msgtype"].ToObjectString()));
                                // The session is hidden when every known-type visitor message is
                                // of an ignored type. For example, with setting "1,2" and visitor
                                // messages of image and voice, the count is 2 of 2 and the session
                                // is hidden. Adding one text message makes it 2 of 3, and the
                                // session is kept.
                                if (mCount.Count == count)
                                {
                                    logMsg = "开启定制：当前第三方账号，全部消息都是微信类型忽略掉";
                                    return false;
                                }
                            }
                            else
                            {
                                logMsg = "开启定制：当前第三方账号，全部消息都是微信类型忽略掉";
                                return false;
                            }
                        }
                    }

                    //忽略抖音消息来源仅限抖音IM消息
                    if (this.AppType == Enum.EnumAppType.DouYinKF && AsApplication.SystemSettingInfo.SessionFilter_IgnoreDouyinTtpe.IsNotEmpty())
                    {
                        // The same scheme for DouYinKF sessions, reading the message_type field.
                        // The only code, 0, ignores dy_message.
                        var filter = new
                        {
                            filterStr = new List<string>() {
                              Enum.EnumDouyinChatMessageType.dy_message.ToString()
                            },
                            listFilter = new List<string>()
                        };
                        var filterSplit = AsApplication.SystemSettingInfo.SessionFilter_IgnoreDouyinTtpe.Split(',');
                        foreach (var r in filterSplit)
                        {
                            switch (r)
                            {
                                case "0":
                                    filter.listFilter.Add(Enum.EnumDouyinChatMessageType.dy_message.ToString());
                                    break;

                            }
                        }

                        if (filter.listFilter.Count > 0)
                        {
                            //获取用户Id列表的消息
                            var mCount = this.MsgList.GetListByWhere(o =>
                                                            (o.MsgSource == Enum.EnumMsgSource.Visitor ? 1 : 0) == 1 &&
                                                            filter.filterStr.Contains(o.MsgContent.IsEmpty() ? string.Empty : JObject.Parse(o.MsgContent.ToObjectString())["message_type"].ToObjectString())
                                                            );
                            if (mCount.Count > 0)
                            {
                                int count = mCount.Count(o => filter.listFilter.Contains(o.MsgContent.IsEmpty() ? string.Empty : JObject.Parse(o.MsgContent.ToObjectString())["message_type"].ToObjectString()));
                                if (mCount.Count == count)
                                {
                                    logMsg = "开启定制：当前第三方账号，全部消息都是抖音类型忽略掉";
                                    return false;
                                }
                            }
                            else
                            {
                                logMsg = "开启定制：当前第三方账号，全部消息都是抖音类型忽略掉";
                                return false;
                            }
                        }
                    }


                    //忽略快手消息来源仅限快手IM消息
                    if (this.AppType == Enum.EnumAppType.KUAISHOU && AsApplication.SystemSettingInfo.SessionFilter_IgnoreKuaishouTtpe.IsNotEmpty())
                    {
                        // The same scheme for Kuaishou, except that the whole MsgContent string is
                        // compared with the Text type name instead of a parsed JSON field.
                        var filter = new
                        {
                            filterStr = new List<string>() {
                              Enum.EnumKuaishouChatMessageType.Text.ToString()
                            },
                            listFilter = new List<string>()
                        };
                        var filterSplit = AsApplication.SystemSettingInfo.SessionFilter_IgnoreKuaishouTtpe.Split(',');
                        foreach (var r in filterSplit)
                        {
                            switch (r)
                            {
                                case "0":
                                    filter.listFilter.Add(Enum.EnumKuaishouChatMessageType.Text.ToString());
                                    break;

                            }
                        }

                        if (filter.listFilter.Count > 0)
                        {
                            //获取用户Id列表的消息
                            var mCount = this.MsgList.GetListByWhere(o =>
                                                            (o.MsgSource == Enum.EnumMsgSource.Visitor ? 1 : 0) == 1 &&
                                                            filter.filterStr.Contains(o.MsgContent.IsEmpty() ? string.Empty : LrExtend.ToObjectString(o.MsgContent))
                                                            );
                            if (mCount.Count > 0)
                            {
                                int count = mCount.Count(o => filter.listFilter.Contains(o.MsgContent.IsEmpty() ? string.Empty : LrExtend.ToObjectString(o.MsgContent)));
                                if (mCount.Count == count)
                                {
                                    logMsg = "开启定制：当前第三方账号，全部消息都是快手类型忽略掉";
                                    return false;
                                }
                            }
                            else
                            {
                                logMsg = "开启定制：当前第三方账号，全部消息都是快手类型忽略掉";
                                return false;
                            }
                        }
                    }

                    //只显示有字的会话（即 有必填信息/新会话打开后访客发送/路由分派访客发送/有关联访客发送/现有绿色客服发送/白色状态客服发送/非INVITE 非VISITING 非REINVITE 非USERCHANGE 非SKILLSCHANGE 非GROUPCHANGE 会话类型的会话）
                    if (AsApplication.SystemSettingInfo.SessionFilter_OnlyShowMessageSession)
                    {
                        // The "only sessions with text" filter. An empty
                        // SessionFilter_IgnoreNoWordType applies it to every state; otherwise it
                        // applies only to listed state codes.
                        bool onlyShowMessageSession = false;
                        if (AsApplication.SystemSettingInfo.SessionFilter_IgnoreNoWordType.IsEmpty())
                        {
                            onlyShowMessageSession = true;
                        }
                        else
                        {
                            // This mapping differs from the only-my-chat one. Visiting gives 3
                            // only when Operator is blank, and a live chat whose operator is in
                            // the pool gives 0 instead of staying at -1.
                            var nodenType = -1;
                            switch (Status)
                            {
                                case Codes.Model.Enum.EnumChatState.Visiting:
                                    if (string.IsNullOrWhiteSpace(this.Operator))
                                    {
                                        //新会话打开后访客发送
                                        nodenType = 3;
                                    }
                                    break;
                                case Codes.Model.Enum.EnumChatState.Inviting:
                                    //访客没发言
                                    nodenType = 2;
                                    break;
                                case Codes.Model.Enum.EnumChatState.Chating:
                                case Codes.Model.Enum.EnumChatState.Transfering:
                                case Codes.Model.Enum.EnumChatState.Transfered:
                                    if (this.Operator.IsNotEmpty())
                                    {
                                        if (this.Operator == "System")
                                        {
                                            //路由分派访客发送
                                            nodenType = 5;
                                        }
                                        else
                                        {
                                            var o = AsApplication.SwtTaskList.Get(AppID, this.Operator);
                                            if (o != null)
                                            {
                                                //现有绿色客服发送
                                                nodenType = 0;
                                            }
                                            else
                                            {
                                                //白色状态客服发送
                                                nodenType = 1;
                                            }
                                        }
                                    }
                                    break;
                                case Codes.Model.Enum.EnumChatState.Terminated:
                                    nodenType = 4;
                                    break;
                                case Codes.Model.Enum.EnumChatState.ReVisit:
                                    //访客重连
                                    nodenType = 6;
                                    break;
                                case Codes.Model.Enum.EnumChatState.RobotReception:
                                    nodenType = 5;
                                    break;
                                default:
                                    break;
                            }
                            onlyShowMessageSession =
                                ("," + AsApplication.SystemSettingInfo.SessionFilter_IgnoreNoWordType + ",")
                                    .Contains("," + nodenType + ",");
                        }

                        // Same message-source test as the per-account reply filter above. A
                        // session with no visitor, left-message or left-telephone message is
                        // hidden.
                        if (onlyShowMessageSession && MsgList.GetCount(o => (o.MsgSource == EnumMsgSource.Visitor || o.MsgSource == EnumMsgSource.LeaveMsg || o.MsgSource == EnumMsgSource.LeaveTelephone)) == 0)
                        {
                            logMsg = "开启定制：只显示有字的会话";
                            return false;
                        }
                    }

                    //开启仅展现现有会话列表中会话来源的会话
                    if (AsApplication.SystemSettingInfo.SessionFilter_IsReferrerExist && Status == Enum.EnumChatState.Visiting)
                    {
                        // With SessionFilter_IsReferrerExist on, every session in the Visiting
                        // state is hidden.
                        logMsg = "访客会话不显示";
                        return false;
                    }


                    //只显示访客对话时间大于X秒的会话（访客状态忽略该配置）
                    if (Status != Codes.Model.Enum.EnumChatState.Visiting && AsApplication.SystemSettingInfo.SessionFilter_VisitingTime != 0)
                    {
                        // Hides non-visiting sessions whose state changed less than X seconds ago.
                        // For example, with X = 10 and a change 4 seconds ago, 4 + 10 is later
                        // than now, so the session is hidden.
                        if (this.StateChangeTime.AddSeconds(AsApplication.SystemSettingInfo.SessionFilter_VisitingTime) > DateTime.Now)
                        {
                            logMsg = string.Format("开启定制：只显示访客对话时间大于{0}秒的会话", AsApplication.SystemSettingInfo.SessionFilter_VisitingTime);
                            return false;
                        }
                    }

                    //只显示客户离开时间小于X秒的会话（访客状态忽略该配置）
                    if (Status == Codes.Model.Enum.EnumChatState.Terminated && AsApplication.SystemSettingInfo.SessionFilter_TerminatedTime != 0)
                    {
                        // Hides terminated sessions whose state changed more than X seconds ago.
                        // This rejection leaves logMsg unchanged.
                        if (this.StateChangeTime.AddSeconds(AsApplication.SystemSettingInfo.SessionFilter_TerminatedTime) < DateTime.Now)
                        {
                            return false;
                        }
                    }

                    if (AsApplication.SystemSettingInfo.SessionFilter_VisitMinTime > 0)
                    {
                        // Seconds since FirstTime, truncated to an int. For example, a first visit
                        // 30.9 seconds ago gives 30, which a minimum of 60 rejects.
                        var num = (int)(DateTime.Now - this.FirstTime).TotalSeconds;
                        if (num < AsApplication.SystemSettingInfo.SessionFilter_VisitMinTime)
                        {
                            logMsg = string.Format("开启定制：访问停留时间最小值={0}，访客IP访问时间={1}", AsApplication.SystemSettingInfo.SessionFilter_VisitMinTime, num);
                            return false;
                        }
                    }

                    if (AsApplication.SystemSettingInfo.SessionFilter_VisitMaxTime > 0)
                    {
                        // The same elapsed time, checked against the maximum stay. For example,
                        // 700 seconds with a maximum of 600 rejects the session.
                        var num = (int)(DateTime.Now - this.FirstTime).TotalSeconds;
                        if (num > AsApplication.SystemSettingInfo.SessionFilter_VisitMaxTime)
                        {
                            logMsg = string.Format("开启定制：访问停留时间最大值={0}，访客IP访问时间={1}", AsApplication.SystemSettingInfo.SessionFilter_VisitMaxTime, num);
                            return false;
                        }
                    }

                    if (AsApplication.SystemSettingInfo.SessionFilter_IPs.IsNotEmpty())
                    {
                        var ip = GetIP();
                        // A plain substring test against the whole setting string, not against a
                        // split list of entries.
                        if (ip.IsNotEmpty() && AsApplication.SystemSettingInfo.SessionFilter_IPs.Contains(ip))
                        {
                            logMsg = "开启定制：访问IP在屏蔽段之内，IP段=" + AsApplication.SystemSettingInfo.SessionFilter_IPs;
                            return false;
                        }
                    }

                    //过滤条件，将配置中的表达式，拿去与访客左侧栏信息做包含关系验证，如果包含则屏蔽该会话
                    if (AsApplication.SystemSettingInfo.SessionFilter_AdvancedFilter.IsNotEmpty())
                    {
                        // The advanced filter is a JSON object. It has enabled, a left rule with
                        // value, val and disabled, and a right rule with value and val. Each value
                        // is a comma-separated list of keywords.
                        JObject jobj = AsApplication.SystemSettingInfo.SessionFilter_AdvancedFilter.ToJObject(true);
                        if (jobj["enabled"].ToInt() == 1)
                        {
                            var leftTitle = jobj["left"]["value"].ToObjectString();
                            // The left rule is skipped only when it is marked disabled and the
                            // session is chatting.
                            if (!jobj["left"]["disabled"].ToBool() || this.Status != EnumChatState.Chating)
                            {
                                if (leftTitle.IsNotEmpty())
                                {
                                    // A val of 0 means "must contain": at least one keyword must
                                    // appear or the session is hidden. Any other val means "must
                                    // not contain": any keyword found hides it.
                                    var isNot = jobj["left"]["val"].ToInt() == 0;
                                    // The visitor's side-panel fields are joined with no
                                    // separators. A keyword can therefore match across two
                                    // adjacent fields, for example a CName ending in "ab" followed
                                    // by a note starting with "c" matches "bc".
                                    var value = this.OpenTime.ToString("yyyy-MM-dd HH:mm:ss") + this.SwtVisitorInfo.AsKey() + this.AppID + this.Operator + this.SwtVisitorInfo.CName + this.SwtVisitorInfo.AdminNote + this.SwtVisitorInfo.GetAdminNoteWithCName()
                                    + this.SwtVisitorInfo.Info0 + this.SwtVisitorInfo.FromLink + this.SwtVisitorInfo.SearchKey;
                                    value = value.RemoveHtml();
                                    var arrTitle = leftTitle.Split(',');
                                    var isOK = false;
                                    foreach (var title in arrTitle)
                                    {
                                        if (isNot)
                                        {
                                            if (value.Contains(title))
                                            {
                                                isOK = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            //存在时，屏蔽掉
                                            if (value.Contains(title))
                                            {
                                                logMsg = "开启定制：访客左侧内容存在关键字" + title + "，会话屏蔽掉";
                                                return false;
                                            }
                                        }
                                    }
                                    // In "must contain" mode, the rejection message lists the
                                    // whole keyword setting because none of the keywords matched.
                                    if (isNot && !isOK)
                                    {
                                        logMsg = "开启定制：访客左侧内容不存在关键字" + leftTitle + "，会话屏蔽掉";
                                        return false;
                                    }
                                }
                            }
                            // The right rule is skipped only for chatting sessions whose operator
                            // is "System" or blank.
                            if (this.Status != EnumChatState.Chating || (this.Status == EnumChatState.Chating && !(this.Operator == "System" || string.IsNullOrWhiteSpace(this.Operator))))
                            {

                                var rightTitle = jobj["right"]["value"].ToObjectString();
                                if (rightTitle.IsNotEmpty())
                                {
                                    // val has the same meaning as on the left: 0 requires some
                                    // keyword in the tracks, and any other value hides the session
                                    // on the first keyword found.
                                    var isNot = jobj["right"]["val"].ToInt() == 0;
                                    var value = new StringBuilder();
                                    // The TrackText of all tracks is concatenated in order and
                                    // searched as a single string.
                                    foreach (var track in this.SwtTrackInfos)
                                    {
                                        value.Append(track.TrackText);
                                    }

                                    var arrTitle = rightTitle.Split(',');
                                    var isOK = false;
                                    foreach (var title in arrTitle)
                                    {
                                        if (isNot)
                                        {
                                            if (value.ToString().Contains(title))
                                            {
                                                isOK = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            //存在时，屏蔽掉
                                            if (value.ToString().Contains(title))
                                            {
                                                logMsg = "开启定制：访客轨迹存在关键字" + title + "，会话屏蔽掉";
                                                return false;
                                            }
                                        }
                                    }
                                    if (isNot && !isOK)
                                    {
                                        logMsg = "开启定制：访客轨迹不存在关键字" + rightTitle + "，会话屏蔽掉";
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only logs. logMsg is not set, and control continues to the final return
                    // true.
                    ErrorLog.AddErrorLog(ex, "过滤会话出错 " + ex.Message);
                }
                #endregion

                // Reached when every active check passed, or when the filter block above ended in
                // its catch.
                return true;
            }
            catch (Exception ex)
            {

                EllaTec.Codes.Common.ErrorLog.AddErrorLog(ex, "验证会话记录是否有权限查看出错");
                // The full exception text, including the stack, goes into logMsg so the caller can
                // log why the session was hidden.
                logMsg = "验证会话记录是否有权限查看出错" + ex.ToString();
                return false;
            }
        }
    }
}
