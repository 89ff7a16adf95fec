/*
 * Handles commands picked from the form's right-click menus: the numeric command id is cast to
 * EnumContextMenuType and a switch runs the matching action. Data about the clicked item is read
 * from the shared AsApplication.Menu_SystemDataInfo JSON text, parsed once into jsonInfo. Keys
 * such as ChatId, SwtLoginResult and SwtTaskGuid in that object are used to find the chat in
 * AsApplication.ChatList and the task in AsApplication.SwtTaskList. Most branches then fill a
 * script template from SourcesManageForm with those values or with compact JSON and run it through
 * ExecuteJavascript, often passing one of the _Ns_F, _Ns_M or _Ns_Q values as a second argument.
 * Other branches copy to the clipboard, toggle and save a setting, or queue an image download, and
 * any exception thrown inside the switch is logged instead of leaving the handler.
 */
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using Chromium.Event;
using System.Net;
using EllaTec.Codes;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Common;
using EllaTec.Codes.Pool;
using EllaTec.Codes.Model.Mod;

namespace EllaTec
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Runs on the calling thread for every branch except SaveAsImage, whose download is queued
        /// to the thread pool. Some branches use `return` instead of `break` when a lookup finds
        /// nothing. Both end the handler the same way because no code follows the switch, so either
        /// can be used when adding a case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void On_ChatMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            // menuType is declared and assigned before the try block so the catch block can put
            // the command name into the error log title.
            JObject jsonInfo = null; EnumContextMenuType menuType;
            // 将Json转换为Jobject
            jsonInfo = LrExtend.ToJObject(AsApplication.Menu_SystemDataInfo, true);
            // The cast only works if the menu's command ids were created from EnumContextMenuType
            // values. An id that matches no case passes through the switch and does nothing.
            menuType = (EnumContextMenuType)e.CommandId;

            try
            {
                string chatId;

                switch (menuType)
                {
                    // 会话管理的右键菜单
                    case EnumContextMenuType.ShiShiGongJi:
                        // The chat id is placed inside single quotes, so the page function
                        // SetActiveChatId receives it as a JavaScript string literal.
                        chatId = jsonInfo["ChatId"].SafeToString();
                        ExecuteJavascript($"SetActiveChatId('{chatId}')");
                        break;

                    // 调用 JS 进行搜索访客
                    case EnumContextMenuType.SearchVisitor:
                        // Needs no item context: it only opens the visitor search in the page.
                        ExecuteJavascript("_OpenClientSearch();");
                        break;
                    case EnumContextMenuType.DebugForm:
                        ShowDebugForm();
                        break;

                    case EnumContextMenuType.CopyText:
                        // GetSelectionRange is called twice, once for the test and once for the
                        // copy. HasControlData blocks an empty selection, so in that case the
                        // clipboard keeps its current contents.
                        if (CommonTools.HasControlData(GetSelectionRange(e)))
                            ClipboardHelper.SetText(GetSelectionRange(e));
                        break;
                    case EnumContextMenuType.CopyLink:
                        // Copies the link under the cursor, with the same guard against empty data
                        // as the text copy above.
                        if (CommonTools.HasControlData(GetLinkUrl(e)))
                            ClipboardHelper.SetText(GetLinkUrl(e));
                        break;
                    case EnumContextMenuType.CopySourceLink:
                        // Copies the element's source URL, also guarded so that an empty value
                        // leaves the clipboard unchanged.
                        if (CommonTools.HasControlData(GetSrcUrl(e)))
                            ClipboardHelper.SetText(GetSrcUrl(e));
                        break;

                    case EnumContextMenuType.FriendChatTree_OpenAll:
                        // These four branches run fixed scripts and use no item data. The two
                        // friend chat tree commands pass _Ns_F and the two quick reply tree
                        // commands pass _Ns_Q.
                        ExecuteJavascript(SourcesManageForm._FriendChatTree_OpenAll, SourcesManageForm._Ns_F);
                        break;
                    case EnumContextMenuType.FriendChatTree_CloseAll:
                        ExecuteJavascript(SourcesManageForm._FriendChatTree_CloseAll, SourcesManageForm._Ns_F);
                        break;
                    case EnumContextMenuType.QuickReplay_OpenAll:
                        ExecuteJavascript(SourcesManageForm._FriendChatQuickReplayTree_OpenAll, SourcesManageForm._Ns_Q);
                        break;
                    case EnumContextMenuType.QuickReplay_CloseAll:
                        ExecuteJavascript(SourcesManageForm._FriendChatQuickReplayTree_CloseAll, SourcesManageForm._Ns_Q);
                        break;

                    // 在线状态
                    case EnumContextMenuType.OnLine:
                        // The status cases OnLine, Busy, Leave, Logout and RequestInternalChat
                        // have no body here, so choosing them in this menu has no effect.
                        break;
                    // 忙碌
                    case EnumContextMenuType.Busy:
                        break;
                    // 离开
                    case EnumContextMenuType.Leave:
                        break;
                    // 下线状态
                    case EnumContextMenuType.Logout:
                        break;
                    // 请求信使聊天
                    case EnumContextMenuType.RequestInternalChat:
                        break;
                    // 查看客户端分配的柜员列表
                    case EnumContextMenuType.ViewFriends:
                        if (jsonInfo != null)
                        {
                            // The task is found by the pair SwtTaskGuid and SwtLoginResult. If no
                            // task matches, nothing is sent to the page.
                            var swtTaskItem = AsApplication.SwtTaskList.FirstOrDefault(jsonInfo["SwtTaskGuid"].SafeToString(), jsonInfo["SwtLoginResult"].SafeToString());
                            if (swtTaskItem != null)
                            {
                                var array = new JArray();
                                // Each operator in the task's list is converted to JSON by
                                // FriendChatResult.For_SWT_User. If GetList returns null, the
                                // template still receives an empty array "[]".
                                var swtOperatorList = swtTaskItem.SwtOperatorList.GetList();
                                if (swtOperatorList != null)
                                    foreach (var line in swtOperatorList)
                                    {
                                        array.Add(FriendChatResult.For_SWT_User(line));
                                    }
                                ExecuteJavascript(string.Format(SourcesManageForm._FriendChat_View, array.ToString(Formatting.None)), SourcesManageForm._Ns_F);
                            }
                        }
                        break;

                    // FilterVisitor has no body and does nothing.
                    case EnumContextMenuType.FilterVisitor:
                        // 过滤访客
                        break;
                    // The order is toggle, save, refresh. The inverted HideNoWordChat flag is
                    // saved with AsHelper.SaveSystemSetting before the page refreshes all chats
                    // and updates the filter check mark, so the saved value and the page view
                    // match.
                    case EnumContextMenuType.HideNoWordVisitor:
                        // 隐藏不说话的会话
                        AsApplication.SystemSettingInfo.HideNoWordChat = !AsApplication.SystemSettingInfo.HideNoWordChat;
                        // 这里把操作保存下来
                        AsHelper.SaveSystemSetting();
                        // 需要刷新一下所有会话
                        ExecuteJavascript(SourcesManageForm._ChatRefreshEndHoldedResult);
                        // Updates the visitor-filter check mark in the menu, in the _Ns_F context,
                        // after the chat list has been refreshed.
                        ExecuteJavascript(SourcesManageForm._ShowCheckMenu_VisitorFilter, SourcesManageForm._Ns_F);
                        break;
                    case EnumContextMenuType.CustomInviteChat:
                        var guid = jsonInfo["SwtLoginResult"].SafeToString();
                        var chat_id = jsonInfo["ChatId"].SafeToString();
                        // The chat is looked up by ChatId. The task is then looked up by the
                        // chat's own GroupID together with the login guid, not by SwtTaskGuid as
                        // in other branches.
                        var ci_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(chat_id);
                        if (ci_chat == null) return;
                        var ci_taskItem = (ModSwtPoolSyncItem)AsApplication.SwtTaskList.FirstOrDefault(ci_chat.GroupID, guid);
                        if (ci_taskItem == null) return;
                        var ci_isSilenceLevel = ci_taskItem.SilenceLevel;
                        // An empty SilenceLevel opens the custom staff picker for this chat. Any
                        // other value is passed to _SET_LastNotify and the picker is not shown, so
                        // a non-empty SilenceLevel blocks the invite.
                        if (string.IsNullOrEmpty(ci_isSilenceLevel))
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._ShowCustomSelectStaff, chat_id), SourcesManageForm._Ns_F);
                        }
                        else
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._SET_LastNotify, ci_isSilenceLevel), SourcesManageForm._Ns_F);
                        }
                        break;
                    // Uses the same lookups and the same SilenceLevel gate as CustomInviteChat.
                    // The only difference is that the staff picker template receives both the chat
                    // id and the login guid.
                    case EnumContextMenuType.QuickInvite:
                        var iq_guid = jsonInfo["SwtLoginResult"].SafeToString();
                        var iq_chat_id = jsonInfo["ChatId"].SafeToString();
                        var iq_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(iq_chat_id);
                        if (iq_chat == null) return;
                        var iq_taskItem = (ModSwtPoolSyncItem)AsApplication.SwtTaskList.FirstOrDefault(iq_chat.GroupID, iq_guid);
                        if (iq_taskItem == null) return;
                        var iq_isSilenceLevel = iq_taskItem.SilenceLevel;
                        if (string.IsNullOrEmpty(iq_isSilenceLevel))
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._ShowQuickSelectStaff, iq_chat_id, iq_guid), SourcesManageForm._Ns_F);
                        }
                        else
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._SET_LastNotify, iq_isSilenceLevel), SourcesManageForm._Ns_F);
                        }
                        break;
                    case EnumContextMenuType.ChangeChatKind:
                        if (jsonInfo != null)
                        {
                            // The task is found from SwtTaskGuid and SwtLoginResult. Its
                            // ChatKindList supplies the choices shown to the user, even though the
                            // variable is named after the operator list.
                            var swtTaskItem = AsApplication.SwtTaskList.FirstOrDefault(jsonInfo["SwtTaskGuid"].SafeToString(), jsonInfo["SwtLoginResult"].SafeToString());
                            if (swtTaskItem != null)
                            {
                                var array = new JArray();
                                var swtOperatorList = swtTaskItem.ChatKindList.GetList();
                                if (swtOperatorList != null)
                                    foreach (var line in swtOperatorList)
                                    {
                                        var item = JObject.FromObject(line);
                                        // Marks an entry as selected when "separator + entry +
                                        // separator" appears in "separator + chat_kind". With S
                                        // standing for _Split and chat_kind equal to 3S7S, the
                                        // test string is S3S7S. Entry 7 matches S7S and is marked
                                        // 1, while entry 37 needs S37S, which is absent, so it is
                                        // marked 0. An entry counts only when chat_kind has the
                                        // separator right after it.
                                        item["selected"] = (SourcesManageForm._Split + jsonInfo["chat_kind"].SafeToString())
                                            .Contains(SourcesManageForm._Split + line.entry.ToString() + SourcesManageForm._Split) ? 1 : 0;
                                        // effective is sent as a string together with every
                                        // original field of the entry, so the page gets the full
                                        // entry plus the two extra keys.
                                        item["effective"] = line.effective.SafeToString();
                                        array.Add(item);
                                    }
                                // The template receives the task Guid, the chat id and the compact
                                // JSON array, in that order.
                                ExecuteJavascript(string.Format(SourcesManageForm._ShowSelectChatKind, swtTaskItem.Guid, jsonInfo["ChatId"].SafeToString(),
                                    array.ToString(Formatting.None)), SourcesManageForm._Ns_F);
                            }
                        }
                        break;

                    // 查看访客
                    case EnumContextMenuType.FindVisitor:
                        // Opens the visitor search modal in the _Ns_F context without using any
                        // item data.
                        ExecuteJavascript(SourcesManageForm._ShowClientSearchModal, SourcesManageForm._Ns_F);
                        break;
                    // 查看访客资料
                    case EnumContextMenuType.ViewVisitorInfo:
                        if (jsonInfo != null)
                        {
                            // Looks up the chat by ChatId. If no chat is found, no modal is
                            // opened.
                            var g_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                            if (g_chat != null)
                            {
                                // page_title and page_url come from the chat's GroupItem title and
                                // external_link. They are sent with the chat id to the client info
                                // modal.
                                var _ = new JObject()
                                {
                                    ["page_title"] = g_chat.GroupItem.title.SafeToString(),
                                    ["page_url"] = g_chat.GroupItem.external_link.SafeToString()
                                };
                                ExecuteJavascript(string.Format(SourcesManageForm._ShowClientInfoModal, jsonInfo["ChatId"].SafeToString(),
                                    _.ToString(Formatting.None)), SourcesManageForm._Ns_F);
                            }
                        }
                        break;

                    // 对客户分类
                    case EnumContextMenuType.ClassifyVisitor:
                        if (jsonInfo != null)
                        {
                            var g_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                            if (g_chat != null)
                            {
                                // The payload holds the chat's GroupID, its Guid and the login
                                // guid. GroupItem.id is passed as a separate first template
                                // argument.
                                var _ = new JObject()
                                {
                                    ["group_id"] = g_chat.GroupID.SafeToString(),
                                    ["chat_id"] = g_chat.Guid.SafeToString(),
                                    ["SwtLoginResult"] = jsonInfo["SwtLoginResult"].SafeToString()
                                };
                                // Unlike most branches, this call passes no namespace argument to
                                // ExecuteJavascript.
                                ExecuteJavascript(string.Format(SourcesManageForm._ShowClientCategoryModal, g_chat.GroupItem.id, _.ToString(Formatting.None)));
                            }
                        }
                        break;

                    // 客户管理
                    // 删除
                    case EnumContextMenuType.RemoveChat:
                        // RemoveChat, HideVisitor and EndChat all run _Menu_RemoveClient with the
                        // chat id and login guid. They differ only in the third argument: "0" for
                        // remove, "1" for hide and "-1" for end.
                        if (jsonInfo != null)
                        {
                            chatId = jsonInfo["ChatId"].SafeToString();
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_RemoveClient, chatId, jsonInfo["SwtLoginResult"].SafeToString(), "0"), SourcesManageForm._Ns_M);
                        }
                        break;
                    case EnumContextMenuType.HideVisitor:
                        if (jsonInfo != null)
                        {
                            chatId = jsonInfo["ChatId"].SafeToString();
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_RemoveClient, chatId, jsonInfo["SwtLoginResult"].SafeToString(), "1"), SourcesManageForm._Ns_M);
                        }
                        break;

                    // 攻击
                    case EnumContextMenuType.Attack:
                        break;

                    // 拉黑
                    case EnumContextMenuType.BlackList:
                        if (jsonInfo != null)
                        {
                            // Looks up the chat by ChatId. The blacklist modal opens only if the
                            // chat is found.
                            var b_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                            if (b_chat != null)
                            {
                                var b_obj = new JObject()
                                {
                                    ["group_id"] = b_chat.GroupItem.title.SafeToString()
                                };

                                var g_item = "";
                                if (CommonTools.HasControlData(b_chat.GroupItem.UserNameEx))
                                {
                                    // client_name is the first space-separated token of
                                    // UserNameEx. For "abc 12" it is "abc". Split always returns
                                    // at least one element, so an unsplittable value becomes
                                    // client_name as a whole. When UserNameEx has no data,
                                    // client_name stays an empty string.
                                    string[] jk = b_chat.GroupItem.UserNameEx.Split(' ');
                                    if (jk.Length > 0) g_item = jk[0];
                                }

                                b_obj["client_name"] = g_item.SafeToString();
                                ExecuteJavascript(string.Format(SourcesManageForm._ShowClientBlackListModal, jsonInfo["ChatId"].SafeToString(),
                                    b_obj.ToString(Formatting.None)), SourcesManageForm._Ns_F);
                            }
                        }
                        break;

                    // SendHtml, SendInvite and SendFile have no body and do nothing.
                    case EnumContextMenuType.SendHtml:
                        break;
                    case EnumContextMenuType.SendInvite:
                        break;
                    case EnumContextMenuType.SendFile:
                        break;

                    case EnumContextMenuType.TransferChat:
                        if (jsonInfo != null)
                        {
                            // 查询下当前正在进行哪个任务
                            var swtTaskItem = AsApplication.SwtTaskList.FirstOrDefault(jsonInfo["SwtTaskGuid"].SafeToString(), jsonInfo["SwtLoginResult"].SafeToString());
                            if (swtTaskItem != null)
                            {
                                var jarray = new JArray();
                                var swtOperatorList = swtTaskItem.SwtOperatorList.GetList();
                                if (swtOperatorList != null)
                                    foreach (var line in swtOperatorList)
                                    {
                                        // Three filters run in order: operators rejected by
                                        // IsOperatorValid, operators whose state is not OnLine,
                                        // Busy or Leave, and the operator who currently holds the
                                        // chat are left out. The owner check ignores case.
                                        if (!CommonTools.IsOperatorValid(line.critical, swtTaskItem))
                                            continue;
                                        if (line.state != EnumSwtState.OnLine && line.state != EnumSwtState.Busy && line.state != EnumSwtState.Leave)
                                            continue;
                                        if (line.critical.ToLower() == jsonInfo["OperatorAccount"].SafeToString().ToLower())
                                            continue;
                                        // The task's own login account is moved to the front of
                                        // the list and the others keep list order. For example, A
                                        // online, B offline, C busy and current owner, and D the
                                        // online login account gives [D, A].
                                        if (line.critical.ToLower() == swtTaskItem.LoginAccount.ToLower())
                                            jarray.Insert(0, line.critical);
                                        else
                                            jarray.Add(line.critical);
                                    }

                                // The chat is looked up after the list is built. If no chat is
                                // found, nothing is sent even though the list was prepared.
                                var swtChatItem = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                                if (swtChatItem != null)
                                {
                                    ExecuteJavascript(string.Format(SourcesManageForm._Menu_TransferChat,
                                        jsonInfo["ChatId"].SafeToString(),
                                        jarray.ToString(Formatting.None),
                                        (swtChatItem.AppEntype == EnumAppType.SWT && swtChatItem.AppStatus == 0) ? 1 : 0,
                                        swtTaskItem.LoginAccount == swtChatItem.OperatorAccount ? 1 : 0),
                                        SourcesManageForm._Ns_F
                                        );
                                }
                            }
                        }
                        break;

                    case EnumContextMenuType.TransfeRobotChat:
                        if (jsonInfo != null)
                        {
                            // The task and chat lookups only decide whether anything is sent. The
                            // request to the robot transfer script carries just the chat Guid.
                            var swtTaskItem = AsApplication.SwtTaskList.FirstOrDefault(jsonInfo["SwtTaskGuid"].SafeToString(), jsonInfo["SwtLoginResult"].SafeToString());
                            if (swtTaskItem != null)
                            {
                                var swtChatItem = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                                if (swtChatItem != null)
                                {
                                    var jsonRequest = new JObject()
                                    {
                                        ["ChatId"] = swtChatItem.Guid.SafeToString()
                                    };
                                    ExecuteJavascript(string.Format(SourcesManageForm._Menu_TransferRobot, jsonRequest.ToString(Formatting.None)), SourcesManageForm._Ns_M);
                                }
                            }
                        }
                        break;

                    case EnumContextMenuType.TuoGuanChat:
                        if (jsonInfo != null)
                        {
                            var swtTaskItem = AsApplication.SwtTaskList.FirstOrDefault(jsonInfo["SwtTaskGuid"].SafeToString(), jsonInfo["SwtLoginResult"].SafeToString());
                            if (swtTaskItem != null)
                            {
                                var swtChatItem = (ModChatItem)AsApplication.ChatList.FirstOrDefault(jsonInfo["ChatId"].SafeToString());
                                if (swtChatItem != null)
                                {
                                    // Sends the chat's current IsTuoGuan state as 1 or 0 together
                                    // with its Guid and the login guid. The flag itself is not
                                    // changed here.
                                    ExecuteJavascript(string.Format(SourcesManageForm._Menu_SendTuoguan, swtChatItem.Guid, jsonInfo["SwtLoginResult"].SafeToString(),
                                        swtChatItem.IsTuoGuan ? 1 : 0), SourcesManageForm._Ns_M);
                                }
                            }
                        }
                        break;

                    case EnumContextMenuType.EndChat:
                        if (jsonInfo != null)
                        {
                            chatId = jsonInfo["ChatId"].SafeToString();
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_RemoveClient, chatId, jsonInfo["SwtLoginResult"].SafeToString(), "-1"), SourcesManageForm._Ns_M);
                        }
                        break;

                    case EnumContextMenuType.DirectChat:
                        // Uses the same chat-then-task lookup as the invite branches, keyed by the
                        // chat's GroupID. If either lookup fails, the handler ends.
                        var dchat_guid = jsonInfo["SwtLoginResult"].SafeToString();
                        var dchat_chat_id = jsonInfo["ChatId"].SafeToString();
                        var dchat_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(dchat_chat_id);
                        if (dchat_chat == null) return;
                        var dchatTaskItem = (ModSwtPoolSyncItem)AsApplication.SwtTaskList.FirstOrDefault(dchat_chat.GroupID, dchat_guid);
                        if (dchatTaskItem == null) return;
                        // The elapsed time is worked out from the current tick count and the
                        // chat's LastMsgDate, cast to long ticks.
                        var dchat_diff = TimeHelper.GetTimeSpanFromTicks(TimeHelper.GetTicks(), (long)dchat_chat.LastMsgDate);
                        // Reception groups, where GroupItem.IsSwt is true, use
                        // ReceptionMaxMinutes. All other groups use MaxMinutes.
                        var MaxMinutes = dchat_chat.GroupItem.IsSwt ? dchatTaskItem.SwtLoginResult.ReceptionMaxMinutes : dchatTaskItem.SwtLoginResult.MaxMinutes;
                        // A limit of zero or less always allows the direct chat. Otherwise, if the
                        // elapsed TotalSeconds is below the limit value, the timeout notice is
                        // shown instead. With a limit of 120, a last message 30 seconds ago shows
                        // the notice, while one 200 seconds ago goes on to _Menu_DirectToStaff.
                        if (MaxMinutes > 0 && dchat_diff.TotalSeconds < MaxMinutes)
                        {
                            ExecuteJavascript(SourcesManageForm._Menu_InChatTimeout, SourcesManageForm._Ns_F);
                        }
                        else
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_DirectToStaff, dchat_chat_id, dchat_guid), SourcesManageForm._Ns_F);
                        }
                        break;
                    // Uses the same lookups and time gate as DirectChat. When the gate passes, it
                    // runs _Menu_EnforceToOkChat with the chat id and login guid.
                    case EnumContextMenuType.EnforceChat:
                        var ec_guid = jsonInfo["SwtLoginResult"].SafeToString();
                        var ec_chat_id = jsonInfo["ChatId"].SafeToString();
                        var ec_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(ec_chat_id);
                        if (ec_chat == null) return;
                        var ec_taskItem = (ModSwtPoolSyncItem)AsApplication.SwtTaskList.FirstOrDefault(ec_chat.GroupID, ec_guid);
                        if (ec_taskItem == null) return;
                        var ec_diff = TimeHelper.GetTimeSpanFromTicks(TimeHelper.GetTicks(), (long)ec_chat.LastMsgDate);
                        var ec_MaxMinutes = ec_chat.GroupItem.IsSwt ? ec_taskItem.SwtLoginResult.ReceptionMaxMinutes : ec_taskItem.SwtLoginResult.MaxMinutes;
                        if (ec_MaxMinutes > 0 && ec_diff.TotalSeconds < ec_MaxMinutes)
                        {
                            ExecuteJavascript(SourcesManageForm._Menu_InChatTimeout, SourcesManageForm._Ns_F);
                        }
                        else
                        {
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_EnforceToOkChat, ec_chat_id, ec_guid), SourcesManageForm._Ns_F);
                        }
                        break;
                    case EnumContextMenuType.AcceptChat:
                        if (jsonInfo != null)
                        {
                            // Accepting passes both the chat id and the login guid. Refusing,
                            // further down, passes only the chat id.
                            chatId = jsonInfo["ChatId"].SafeToString();
                            var loginGuid = jsonInfo["SwtLoginResult"].SafeToString();
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_ChatToAccept, chatId, loginGuid), SourcesManageForm._Ns_F);
                        }
                        break;

                    // AcceptTransferChat has no body and does nothing.
                    case EnumContextMenuType.AcceptTransferChat:
                        break;

                    // Refuses the chat in the _Ns_F context, using only the chat id.
                    case EnumContextMenuType.RefuseChat:
                        if (jsonInfo != null)
                        {
                            chatId = jsonInfo["ChatId"].SafeToString();
                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_ChatToRefuse, chatId), SourcesManageForm._Ns_F);
                        }
                        break;

                    case EnumContextMenuType.Quick_SendMsg:
                        if (jsonInfo != null)
                        {
                            // Builds one quick reply item with an empty id, and with title and
                            // content both set to the Info text from the menu data.
                            var s_json = new JObject();
                            s_json[Quick_ModelItem.id] = "";
                            s_json[Quick_ModelItem.title] = jsonInfo["Info"].SafeToString();
                            s_json[Quick_ModelItem.content] = jsonInfo["Info"].SafeToString();

                            // The item is wrapped in a one-element quicks array next to ChatId and
                            // SwtLoginResult. This matches the shape the quick send script takes
                            // for several items.
                            var ss = new JObject();
                            ss["ChatId"] = jsonInfo["ChatId"].SafeToString();
                            ss["SwtLoginResult"] = jsonInfo["SwtLoginResult"].SafeToString();

                            var ss_array = new JArray();
                            ss_array.Add(s_json);

                            ss["quicks"] = ss_array;

                            ExecuteJavascript(string.Format(SourcesManageForm._Menu_SendQuick, ss.ToString(Formatting.None)), SourcesManageForm._Ns_M);
                        }
                        break;

                    case EnumContextMenuType.SetSessionTop:
                        if (jsonInfo != null)
                        {
                            var swt_guid = jsonInfo["ChatId"].SafeToString();
                            // Chats that are missing or have an empty Guid are skipped, so no flag
                            // is changed and no refresh runs.
                            var s_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(swt_guid);
                            if (s_chat != null)
                            {
                                if (!string.IsNullOrEmpty(s_chat.Guid))
                                {
                                    // Flips the top flag on the chat item. It then writes the new
                                    // value into AsApplication.ChatList with SetTop so that the
                                    // global pool agrees, and only after that refreshes the page's
                                    // session order.
                                    ModChatItem.SetTop(s_chat, !ModChatItem.GetTop(s_chat));
                                    // 需要同步全局会话池
                                    AsApplication.ChatList.SetTop(swt_guid, ModChatItem.GetTop(s_chat));
                                    ExecuteJavascript(SourcesManageForm._Menu_SetSessionTop, SourcesManageForm._Ns_F);
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.SetMsgNotice:
                        if (jsonInfo != null)
                        {
                            var swt_guid = jsonInfo["ChatId"].SafeToString();
                            var s_chat = (ModChatItem)AsApplication.ChatList.FirstOrDefault(swt_guid);
                            if (s_chat != null)
                            {
                                if (!string.IsNullOrEmpty(s_chat.Guid))
                                {
                                    // LastNotify is not changed here. The page receives its
                                    // opposite, 0 when it is currently true and 1 otherwise, as
                                    // the value to apply.
                                    ExecuteJavascript(string.Format(SourcesManageForm._Menu_SetSessionLastNotify, swt_guid, s_chat.LastNotify ? 0 : 1), SourcesManageForm._Ns_M);
                                }
                            }
                        }
                        break;

                    // HuanXingSession has no body and does nothing.
                    case EnumContextMenuType.HuanXingSession:
                        break;

                    case EnumContextMenuType.SaveAsImage:
                        // lb keeps a reference to the form so that the thread-pool delegate can
                        // call HandleOnProcess on it.
                        var lb = this;
                        var sourceUrl = GetSrcUrl(e);
                        var fileName = "";
                        // For URLs on the new file server host, the file name is taken from the
                        // query segment that starts with "filename=". It is URL-decoded, and if
                        // several segments match, the last one wins.
                        if (sourceUrl.Contains(SystemPara.SWT_NEWFILESERVER_HOST))
                        {
                            var rs = GetSrcUrl(e).Split('&');
                            foreach (var url in rs)
                            {
                                if (url.Contains("filename="))
                                {
                                    fileName = HttpUtility.UrlDecode(url.ToSafeReplace("filename=", ""));
                                }
                            }

                            if (sourceUrl.Contains("open_video_url"))
                            {
                                // When the URL contains open_video_url, that key with an equals
                                // sign is appended to the end of the URL before the download.
                                sourceUrl = sourceUrl + "open_video_url=";
                            }
                        }
                        else
                        {
                            // For other hosts, fileName becomes the URL text up to and including
                            // its last '?'. If there is no '?', LastIndexOf gives -1, so
                            // Substring(0, 0) returns an empty name.
                            fileName = sourceUrl.Substring(0, sourceUrl.LastIndexOf('?') + 1);
                        }
                        // SelectFileForSave is called with mode 2 and the suggested name, and its
                        // result replaces fileName as the target path.
                        fileName = this.SelectFileForSave(2, fileName);

                        // The download runs on a thread-pool thread so the menu handler does not
                        // wait for it. Errors inside HandleOnProcess are not caught by this
                        // method's catch block.
                        ThreadPool.QueueUserWorkItem(delegate
                        {
                            lb.HandleOnProcess(sourceUrl, fileName);
                        });
                        break;

                    case EnumContextMenuType.CopyImage:
                        var src = GetSrcUrl(e);
                        // A source starting with "http" in any letter case, which also covers
                        // "https", is downloaded with WebClient on the handler's thread before the
                        // image is copied.
                        if (src.ToLower().StartsWith("http"))
                        {
                            var client = new WebClient();
                            using (var stream = client.OpenRead(src))
                            {
                                ClipboardImage.Copy(Image.FromStream(stream));
                            }
                        }
                        else
                        {
                            // Any other source string is decoded as base64 by
                            // CommonTools.ReadBase64ImageFromString and the resulting image is
                            // copied.
                            ClipboardImage.Copy(CommonTools.ReadBase64ImageFromString(src));
                        }
                        break;

                } //End of switch statement
            }
            catch (Exception ex)
            {
                // The log title is ChatMenuErrorTitle followed by the enum name. Failures can
                // therefore be traced to the menu command that caused them, and the exception goes
                // no further.
                ErrorLog.AddErrorLog(ex, ChatMenuErrorTitle + menuType.ToString());
            }
        }
    }
}
