/*
 * Handles the right-click menu commands raised by the embedded Chromium view of the main HTML
 * form. The clicked item's id is cast to EnumContextMenuType, and the JSON text in
 * Pool.AsApplication.Menu_SystemDataInfo supplies the chat id, task, site and other values that
 * the command needs. A few commands act locally: they copy to the clipboard, flip and save a
 * setting, or download an image on a pool thread. Most look up a ModChatItem in ChatList and a
 * ModSwtPoolSyncItem in SwtTaskList, then call a page function through ExecuteJavascript with
 * arguments built by JsonHelper.DealCallbackResult. Exceptions thrown inside the switch are logged
 * under the command name instead of reaching the browser event.
 */
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EllaTec.Codes;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using Microsoft.VisualBasic;
using EllaTec.Codes.Model.Common;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Mod;
using EllaTec.DBServices.DbInfoServices;
using EllaTec.Codes.Model.Db;
using EllaTec.HtmlHelper;
using EllaTec.Codes.UI;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using EllaTec.Codes.Model.Act;
using Newtonsoft.Json;
using EllaTec.Codes.Model.Json;
using Chromium.Event;
using Chromium;

namespace EllaTec
{
    public partial class frmMain : HtmlUIForm
    {
        #region 系统菜单事件
        /// <summary>
        /// 右键菜单 菜单功能事件处理
        /// </summary>
        private void HandleContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            // Pras holds the parameters shared by every command below; the switch reads them by
            // Constant key names such as chatid, task and sourcesite.
            JObject Pras = null;
            // Any parse failure, such as null or malformed text, is swallowed and leaves Pras
            // null, which is why most branches test Pras before indexing it.
            try { Pras = JObject.Parse(Pool.AsApplication.Menu_SystemDataInfo); } catch { }
            // The command id is cast straight to the enum, so an id with no matching case passes
            // through the switch and does nothing. The variable is declared outside the try block
            // so the catch handler can still name the command in the log.
            EnumContextMenuType ContextMenuType = (EnumContextMenuType)(e.CommandId);
            // A return inside this block leaves the handler silently; only thrown exceptions reach
            // the catch, which logs them with the enum name appended, for example
            // "ContextMenu_ProcessActionBlackList".
            try
            {
                // The context is only filled in and used by SaveAsImage, where it carries the URL
                // and target file name to the download running on a worker thread.
                CommandContext context = new CommandContext();
                context.Owner = this;
                switch (ContextMenuType)
                {
                    #region 系统菜单
                    case EnumContextMenuType.SearchVisitor:
                        // Re-runs the visitor search UI with the refresh key, the same call
                        // HideNoWordVisitor makes after changing its setting.
                        DealSearchVisitorDataUI(this, "SearchVisitorWinIsRefresh");
                        break;
                    case EnumContextMenuType.DebugForm:
                        this.SetIsDebugForm(this);
                        break;
                    case EnumContextMenuType.CopyText:
                        // The empty check matters because Clipboard.SetText throws on a null or
                        // empty string; clicking away from any selection simply does nothing.
                        if (!e.Params.SelectionText.IsEmpty())
                            Clipboard.SetText(e.Params.SelectionText);
                        break;
                    case EnumContextMenuType.CopyLink:
                        // Same guard for the link under the cursor, so the command is a no-op when
                        // the menu was opened outside a link.
                        if (!e.Params.LinkUrl.IsEmpty())
                            Clipboard.SetText(e.Params.LinkUrl);
                        break;
                    case EnumContextMenuType.CopySourceLink:
                        // Same guard for the source URL of the element under the cursor, such as
                        // an image.
                        if (!e.Params.SourceUrl.IsEmpty())
                            Clipboard.SetText(e.Params.SourceUrl);
                        break;

                    #endregion

                    #region 好友会话菜单
                    case EnumContextMenuType.FriendChatTree_OpenAll:
                        // Expands every node of the friend chat tree in the page; the paired
                        // command below collapses them.
                        this.ExecuteJavascript("fmFriend.gridNodeFolder();", "");
                        break;
                    case EnumContextMenuType.FriendChatTree_CloseAll:
                        this.ExecuteJavascript("fmFriend.gridNodeNoFolder();", "");
                        break;
                    #endregion

                    #region 快捷回复菜单
                    case EnumContextMenuType.QuickReplay_OpenAll:
                        // The first script sets the reply tree to expanded. The second script
                        // reloads the tree store after 100 ms, inside try/catch, so a missing page
                        // object does not raise a script error.
                        this.ExecuteJavascript("pageLogin.fmRoot.modReply.uiTreeFolder(true,'fmReply.fmRoot.gridReply');"
                            , "try{setTimeout(function (){fmReply.fmRoot.gridReply.treePanel.store.reload();},100)}catch(e){}");
                        break;
                    case EnumContextMenuType.QuickReplay_CloseAll:
                        // Same as the expand command with false, followed by the same delayed
                        // reload of the reply tree store.
                        this.ExecuteJavascript("pageLogin.fmRoot.modReply.uiTreeFolder(false,'fmReply.fmRoot.gridReply');"
                            , "try{setTimeout(function (){fmReply.fmRoot.gridReply.treePanel.store.reload();},100)}catch(e){}");
                        break;

                    #endregion

                    #region 访客列表菜单
                    //公共状态
                    case EnumContextMenuType.OnLine:
                        break;
                    case EnumContextMenuType.Busy:
                        break;
                    case EnumContextMenuType.Leave:
                        break;
                    case EnumContextMenuType.Logout:
                        break;
                    //转接会话给客服
                    case EnumContextMenuType.RequestInternalChat:
                        break;

                    //访客界面设置
                    case EnumContextMenuType.ViewFriends:

                        // The task is found by the site and task keys from Pras; if either lookup
                        // fails, no script is sent.
                        if (Pras != null)
                        {
                            ModSwtPoolSyncItem TaskInfoItem = Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem((string)Pras[Constant.sourcesite], (string)Pras[Constant.task]);
                            if (TaskInfoItem != null)
                            {
                                // Every operator of the task is converted by GetOperatorInfo with
                                // no filtering, unlike TransferChat. A null list still sends an
                                // empty array "[]" to uiOperatorList.
                                JArray fsplist = new JArray();
                                List<ModSwtOperatorStatesItem> list = TaskInfoItem.SwtOperatorList.GetList();
                                if (list != null)
                                {
                                    foreach (ModSwtOperatorStatesItem itm in list)
                                    {
                                        fsplist.Add(GetOperatorInfo(itm));
                                    }
                                }
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiOperatorList", fsplist.ToString(Formatting.None)), "");
                            }
                        }
                        break;
                    case EnumContextMenuType.FilterVisitor:
                        break;
                    case EnumContextMenuType.HideNoWordVisitor:
                        // The flag is flipped, saved, and then the visitor list is refreshed and
                        // re-sorted. Saving first means the new value is stored even if the UI
                        // refresh throws.
                        Pool.AsApplication.SystemSettingInfo.SHOWNOWORDVISITOR = !Pool.AsApplication.SystemSettingInfo.SHOWNOWORDVISITOR;
                        AsDownUpDb.SaveSystemSetting();
                        this.DealSearchVisitorDataUI(this, "SearchVisitorWinIsRefresh");
                        this.ExecuteJavascript("uiSortList(true);", "");
                        break;
                    //客服会话状态
                    case EnumContextMenuType.CustomInviteChat:
                        //邀请
                        {
                            // The braces give this case its own scope, so QuickInvite can reuse
                            // the same local names. The task is found from the chat's own TaskId
                            // plus the task value from Pras, not from the source site.
                            string userCode = (string)Pras[Constant.task];
                            string Chatid = (string)Pras[Constant.chatid];
                            ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList(Chatid);
                            if (chat == null) return;
                            ModSwtPoolSyncItem itemtask = (ModSwtPoolSyncItem)Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem(chat.TaskId, userCode);
                            if (itemtask == null) return;
                            string fspidname = (string)itemtask.FirstMsgName;
                            // With no FirstMsgName the page opens the custom invite for this chat
                            // id; otherwise the stored name goes to the quick invite function.
                            if (fspidname.IsEmpty())
                            {
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiCustomInviteChat", Chatid), "");
                            }
                            else
                            {
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiQuickInviteChat", fspidname), "");
                            }
                        }
                        break;
                    case EnumContextMenuType.QuickInvite:
                        //邀请
                        {
                            #region 邀请
                            string userCode = (string)Pras[Constant.task];
                            string Chatid = (string)Pras[Constant.chatid];
                            ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList(Chatid);
                            if (chat == null) return;
                            // Same lookups as CustomInviteChat. The difference is that an empty
                            // FirstMsgName calls uiQuickInviteChat with both the chat id and the
                            // task value.
                            ModSwtPoolSyncItem itemtask = (ModSwtPoolSyncItem)Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem(chat.TaskId, userCode);
                            if (itemtask == null) return;
                            string fspidname = (string)itemtask.FirstMsgName;
                            if (fspidname.IsEmpty())
                            {
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiQuickInviteChat", Chatid, userCode), "");
                            }
                            else
                            {
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiQuickInviteChat", fspidname), "");
                            }
                            #endregion
                        }
                        break;
                    //切换会话
                    case EnumContextMenuType.ChangeChatKind:
                        if (Pras != null)
                        {
                            // Lists the chat kinds of the task and marks which of them the current
                            // chat already has, so the page can show the switch choices.
                            ModSwtPoolSyncItem TaskInfoItem = Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem((string)Pras[Constant.sourcesite], (string)Pras[Constant.task]);
                            if (TaskInfoItem != null)
                            {
                                JArray chatKindList = new JArray();
                                List<ModSwtChatKindItem> listKind = TaskInfoItem.ChatKindList.GetList();
                                if (listKind != null)
                                {
                                    foreach (ModSwtChatKindItem itm in listKind)
                                    {
                                        JObject itemkind = (JObject)itm.ToJObject();
                                        // Membership test on a comma list: with chattype "1,3,"
                                        // the text becomes ",1,3," and kind 3 matches ",3," while
                                        // kind 2 does not. Every kind is wrapped in commas, so
                                        // kind 1 cannot match inside "11".
                                        bool isactive = ("," + (string)Pras[Constant.chattype]).IsContains("," + itm.Kind + ",");
                                        if (isactive)
                                        {
                                            // isactive is sent as 1 or 0 rather than a bool, and
                                            // each entry also carries its DisabledText for the
                                            // page.
                                            itemkind.Add(Constant.isactive, 1);
                                        }
                                        else
                                        {
                                            itemkind.Add(Constant.isactive, 0);
                                        }
                                        itemkind.Add(Constant.disabledtext, itm.DisabledText);
                                        chatKindList.Add(itemkind);
                                    }
                                }
                                // The page gets the whole task object, the chat id and the kind
                                // array as a compact JSON string.
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uichatKindList", TaskInfoItem.ToJObject(), (string)Pras[Constant.chatid], chatKindList.ToString(Formatting.None)), "");
                            }
                        }
                        break;
                    //访客操作
                    case EnumContextMenuType.FindVisitor:
                        // Only opens the find dialog in the page; it needs no parameters from
                        // Pras.
                        this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiFindVisitor"), "");
                        break;
                    case EnumContextMenuType.ViewVisitorInfo:
                        if (Pras != null)
                        {
                            ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList((string)Pras[Constant.chatid]);
                            if (chat != null)
                            {
                                // Only the extra image list and extra info of the visitor are
                                // passed, packed into a compact JSON object keyed by Constant
                                // names.
                                JObject objItem = new JObject();
                                objItem.Add(Constant.eximglist, chat.SwtVisitorInfo.Eximglist);
                                objItem.Add(Constant.exinfo, chat.SwtVisitorInfo.Exinfo);
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiViewVisitorInfo", (string)Pras[Constant.chatid], objItem.ToString(Formatting.None)), "");
                            }
                        }
                        break;
                    case EnumContextMenuType.ClassifyVisitor:
                        if (Pras != null)
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiClassifyVisitor", (string)Pras[Constant.chatid], (string)Pras[Constant.task]), "");
                        break;
                    case EnumContextMenuType.RemoveChat:
                        if (Pras != null)
                        {
                            string chatid = (string)Pras[Constant.chatid];
                            // RemoveChat and HideVisitor call the same page function and differ
                            // only in the mode argument, "2" here and "1" for hide. Both pass the
                            // contact message call as the second script.
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiRemoveChat", chatid, (string)Pras[Constant.task], "2"), "swtPool.sendContactMessage(null);");
                        }
                        break;
                    case EnumContextMenuType.HideVisitor:
                        if (Pras != null)
                        {
                            string chatid = (string)Pras[Constant.chatid];
                            // Hide mode "1" of the same uiRemoveChat call used by RemoveChat.
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiRemoveChat", chatid, (string)Pras[Constant.task], "1"), "swtPool.sendContactMessage(null);");
                        }
                        break;
                    case EnumContextMenuType.Attack:
                        break;
                    case EnumContextMenuType.BlackList:
                        if (Pras != null)
                        {
                            ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList((string)Pras[Constant.chatid]);
                            if (chat != null)
                            {
                                JObject objItem = new JObject();
                                objItem.Add(Constant.eximglist, chat.SwtVisitorInfo.Eximglist);
                                // ip stays empty when the visitor has no recorded address, and the
                                // page still receives the knownip key.
                                string ip = "";
                                if (!chat.SwtVisitorInfo.Visitip.IsEmpty())
                                {
                                    string[] ips = chat.SwtVisitorInfo.Visitip.Split(new char[] { ' ' });
                                    if (ips.Length > 0) ip = ips[0];
                                }
                                objItem.Add(Constant.knownip, ip);
                                // The third argument is the HTML text the page shows once the
                                // blacklist entry succeeds.
                                this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiBlackList", (string)Pras[Constant.chatid], objItem.ToString(Formatting.None), "<h2>添加黑名单成功！</h2>"), "");
                            }
                        }
                        break;
                    #endregion

                    #region 会话信息菜单
                    case EnumContextMenuType.SendHtml:
                        break;
                    case EnumContextMenuType.SendInvite:
                        break;
                    case EnumContextMenuType.SendFile:
                        break;
                    case EnumContextMenuType.TransferChat:
                        if (Pras != null)
                        {
                            // Builds the list of operators this chat may be handed to, then asks
                            // the page to show the transfer choice.
                            ModSwtPoolSyncItem TaskInfoItem = Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem((string)Pras[Constant.sourcesite], (string)Pras[Constant.task]);
                            if (TaskInfoItem != null)
                            {
                                JArray fsplist = new JArray();
                                List<ModSwtOperatorStatesItem> list = TaskInfoItem.SwtOperatorList.GetList();
                                if (list != null)
                                {
                                    foreach (ModSwtOperatorStatesItem itm in list)
                                    {
                                        // An operator is skipped if IsAllowTransfer rejects it for
                                        // this task or its Kind is not 2, 3 or 4. The operator
                                        // named by fsperidname in Pras is also skipped, compared
                                        // without case.
                                        if (!IsAllowTransfer(itm.FspIdName, TaskInfoItem)) continue;
                                        if (itm.Kind != 2 && itm.Kind != 3 && itm.Kind != 4) continue;
                                        if (itm.FspIdName.ToLower() == ((string)Pras[Constant.fsperidname]).ToLower()) continue;
                                        // The task's own operator is put first in the list and all
                                        // others are appended in list order. For example, with
                                        // task operator "b" and allowed operators a, b, c, the
                                        // list is ["b","a","c"].
                                        if (itm.FspIdName.ToLower() == TaskInfoItem.FspIdName.ToLower())
                                        {
                                            fsplist.Insert(0, itm.FspIdName);
                                        }
                                        else
                                        {
                                            fsplist.Add(itm.FspIdName);
                                        }
                                    }
                                }
                                ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList((string)Pras[Constant.chatid]);
                                if (chat != null)
                                {
                                    // The first flag is 1 only for an SWT chat whose Is_KeHuan is
                                    // 0. The second is 1 when the task operator equals the chat's
                                    // operator, compared with case here, unlike the filter above.
                                    this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiTransferChat", (string)Pras[Constant.chatid], fsplist.ToString(Formatting.None), (chat.AppType == EnumAppType.SWT && chat.Is_KeHuan == 0) ? 1 : 0, TaskInfoItem.FspIdName == chat.FspIdName ? 1 : 0), "");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.TransfeRobotChat:
                        if (Pras != null)
                        {
                            ModSwtPoolSyncItem TaskInfoItem = Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem((string)Pras[Constant.sourcesite], (string)Pras[Constant.task]);
                            if (TaskInfoItem != null)
                            {

                                // Both the task and the chat must exist, but only the chat's
                                // UserCode is sent, under the chatid key, to uiTransfeRobotChat.
                                ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList((string)Pras[Constant.chatid]);
                                if (chat != null)
                                {
                                    JObject objItem = new JObject();
                                    objItem.Add(Constant.chatid, chat.UserCode());
                                    this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiTransfeRobotChat", objItem.ToString(Formatting.None)), "swtPool.sendContactMessage(null);");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.TuoGuanChat:
                        if (Pras != null)
                        {
                            ModSwtPoolSyncItem TaskInfoItem = Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem((string)Pras[Constant.sourcesite], (string)Pras[Constant.task]);
                            if (TaskInfoItem != null)
                            {

                                ModChatItem chat = (ModChatItem)Pool.AsApplication.ChatList.GetIList((string)Pras[Constant.chatid]);
                                if (chat != null)
                                {
                                    JObject objItem = new JObject();
                                    objItem.Add(Constant.chatid, chat.UserCode());
                                    // Reuses uiRemoveChat, passing 1 when the chat is already in
                                    // hosted mode and 0 otherwise, plus the success HTML. The
                                    // objItem built above is not passed.
                                    this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiRemoveChat", chat.UserCode(), (string)Pras[Constant.task], (chat.IsTuoguaning() ? 1 : 0), "<h2>设置托管成功！</h2>"), "swtPool.sendContactMessage(null);");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.EndChat:
                        if (Pras != null)
                        {
                            string chatid = (string)Pras[Constant.chatid];
                            // Ending a chat reuses uiRemoveChat with a success HTML message as the
                            // third argument instead of a mode code.
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiRemoveChat", chatid, (string)Pras[Constant.task], "<h2>结束会话成功！</h2>"), "swtPool.sendContactMessage(null);");
                        }
                        break;

                    case EnumContextMenuType.DirectChat:
                        // Cases without braces share the switch's one declaration space, which is
                        // why EnforceChat below declares its locals with a "2" suffix.
                        string fspIdName = (string)Pras[Constant.task];
                        string chatId = (string)Pras[Constant.chatid];
                        ModChatItem chatItm = (ModChatItem)Pool.AsApplication.ChatList.GetIList(chatId);
                        if (chatItm == null)
                        {
                            return;
                        }
                        ModSwtPoolSyncItem taskInfo = (ModSwtPoolSyncItem)Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem(chatItm.TaskId, fspIdName);
                        if (taskInfo == null)
                        {
                            return;
                        }
                        // Age of the chat measured against the system clock from PubConstant,
                        // compared in seconds below.
                        TimeSpan DiffTime = PubConstant.GetSysDateTime().Subtract(chatItm.CreateTime);
                        //客服需要回复的总时间
                        int WaitSencodCount = chatItm.SwtVisitorInfo.IsCurrentVist() ? taskInfo.SwtLoginResult.DIRECTORZHUANJIETIMEOUT : taskInfo.SwtLoginResult.CUSTOMChatTimeOut;
                        // The action is refused while the chat is younger than the wait time. With
                        // a 60 second limit, a chat created 45 seconds ago is refused and one
                        // created 75 seconds ago goes ahead. A limit of zero or less never
                        // refuses.
                        if (WaitSencodCount > 0 && DiffTime.TotalSeconds < WaitSencodCount)
                        {
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uirefuseChatJson", "不允许执行此操作！"), "");
                            return;
                        }
                        this.ExecuteJavascript(JsonHelper.DealCallbackResult("uidirectChatJson", chatId, fspIdName), "");
                        break;
                    case EnumContextMenuType.EnforceChat:
                        // Same age check as DirectChat, ending in uienforceChatJson instead of
                        // uidirectChatJson.
                        string fspIdName2 = (string)Pras[Constant.task];
                        string chatId2 = (string)Pras[Constant.chatid];
                        ModChatItem chatItm2 = (ModChatItem)Pool.AsApplication.ChatList.GetIList(chatId2);
                        if (chatItm2 == null)
                        {
                            return;
                        }
                        ModSwtPoolSyncItem taskInfo2 = (ModSwtPoolSyncItem)Pool.AsApplication.SwtTaskList.GetModSwtPoolSyncItem(chatItm2.TaskId, fspIdName2);
                        if (taskInfo2 == null)
                        {
                            return;
                        }
                        TimeSpan DiffTime2 = PubConstant.GetSysDateTime().Subtract(chatItm2.CreateTime);
                        //客服需要回复的总时间
                        int WaitSencodCount2 = chatItm2.SwtVisitorInfo.IsCurrentVist() ? taskInfo2.SwtLoginResult.DIRECTORZHUANJIETIMEOUT : taskInfo2.SwtLoginResult.CUSTOMChatTimeOut;
                        // Same rule as DirectChat: refused only when the limit is positive and the
                        // chat is younger than it.
                        if (WaitSencodCount2 > 0 && DiffTime2.TotalSeconds < WaitSencodCount2)
                        {
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uirefuseChatJson", "不允许执行此操作！"), "");
                            return;
                        }
                        this.ExecuteJavascript(JsonHelper.DealCallbackResult("uienforceChatJson", chatId2, fspIdName2), "");
                        break;

                    case EnumContextMenuType.AcceptChat:
                        if (Pras != null)
                        {
                            // chatids is passed through as the page gave it; this handler does not
                            // split it.
                            string chatids = (string)Pras[Constant.chatid];
                            string fspIdNames = (string)Pras[Constant.task];
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiAcceptChat", chatids, fspIdNames), "");
                        }
                        break;

                    case EnumContextMenuType.AcceptTransferChat:
                        break;

                    case EnumContextMenuType.RefuseChat:
                        if (Pras != null)
                        {
                            string chatids = (string)Pras[Constant.chatid];
                            // Called with only the chat value; DirectChat and EnforceChat call the
                            // same function with a message string instead.
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uirefuseChatJson", chatids), "");
                        }
                        break;
                    #endregion

                    #region 快捷消息简易窗口菜单
                    case EnumContextMenuType.Quick_SendMsg:
                        if (Pras != null)
                        {
                            // Builds one message request: chatid and task, plus a one-entry
                            // recipient list whose label and tooltip both come from
                            // quickarrivename and whose fspidname is empty.
                            JObject objItem = new JObject();
                            objItem.Add(Constant.chatid, (string)Pras[Constant.chatid]);
                            objItem.Add(Constant.task, (string)Pras[Constant.task]);
                            JArray list = new JArray();
                            JObject item = new JObject();
                            item.Add("fspidname", "");
                            item.Add("label", (string)Pras[Constant.quickarrivename]);
                            item.Add("tooltip", (string)Pras[Constant.quickarrivename]);
                            list.Add(item);
                            objItem.Add("tofsperidnamelist", list);
                            // The third argument is a script the page can run to hide the quick
                            // message window after sending.
                            this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiSendQuickArriveMsg", objItem.ToString(Formatting.None), "pageLogin.fmRoot.cntEdit.winMsgNews.hide()"), "swtPool.sendContactMessage(null);");
                        }
                        break;

                    #endregion
                    #region 会话菜单菜单
                    case EnumContextMenuType.SetSessionTop:
                        if (Pras != null)
                        {
                            string chatid = (string)Pras[Constant.chatid];
                            ModChatItem chatItem = (ModChatItem)Pool.AsApplication.ChatList.GetIList(chatid);
                            if (chatItem != null)
                            {
                                // Pinning is applied only to chats with a non-empty UserCode. The
                                // flag is flipped on the item and also pushed to
                                // ChatList.SetChatTop, and then the list is re-sorted so pinned
                                // chats move.
                                if (!chatItem.UserCode().IsEmpty())
                                {
                                    chatItem.Chattop = !chatItem.Chattop;
                                    Pool.AsApplication.ChatList.SetChatTop(chatid, chatItem.Chattop);
                                    this.ExecuteJavascript("uiSortList(true);", "");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.SetMsgNotice:
                        if (Pras != null)
                        {
                            string chatid = (string)Pras[Constant.chatid];
                            ModChatItem chatItem = (ModChatItem)Pool.AsApplication.ChatList.GetIList(chatid);
                            if (chatItem != null)
                            {
                                if (!chatItem.UserCode().IsEmpty())
                                {
                                    // The flag is not changed here; the page receives the target
                                    // value, 0 when notices are currently on and 1 when they are
                                    // off.
                                    this.ExecuteJavascript(JsonHelper.DealCallbackResult("uiSetMsgNotice", chatid, chatItem.MsgNotfs ? 0 : 1), "swtPool.sendContactMessage(null);");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.HuanXingSession:
                        break;
                    #endregion

                    #region 图片右键菜单
                    case EnumContextMenuType.SaveAsImage:
                        // All fields of context must be set before the work item is queued,
                        // because the download reads them on a pool thread.
                        context.sourceUrl = (string)e.Params.SourceUrl;
                        context.fileName = "";
                        // URLs from the new file server carry the real name in a query parameter.
                        if (context.sourceUrl.IsContains(Pool.SystemPara.SWT_NEWFILESERVER_HOST))
                        {
                            string[] querystr = e.Params.SourceUrl.Split(new char[] { '&' });
                            foreach (string queryitem in querystr)
                            {
                                // Each '&'-separated segment containing "name=" is stripped of
                                // that text and URL-decoded, and the last match wins. A segment
                                // "name=a%20b.jpg" gives "a b.jpg".
                                if (queryitem.IsContains("name="))
                                {
                                    context.fileName = (string)HttpUtility.UrlDecode(queryitem.Replace("name=", ""));
                                }
                            }
                            // A leading tab on the URL is removed in this branch only.
                            if (context.sourceUrl.IsStartsWith("\t"))
                            {
                                context.sourceUrl = context.sourceUrl.Substring(1);
                            }
                        }
                        else
                        {
                            // Keeps the text up to and including the first '.'. For "img.png" that
                            // is "img.", and with no '.' IndexOf gives -1, so the name is empty.
                            context.fileName = context.sourceUrl.Substring(0, context.sourceUrl.IndexOf(".") + 1);//截取文件名
                        }
                        // The suggested name goes to the save dialog helper with mode 2, and its
                        // result replaces the name the download uses.
                        context.fileName = SelectFileForSave(2, context.fileName);
                        // The download runs on the thread pool so the browser event returns at
                        // once; the state argument is null because the method reads its data from
                        // context.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(context.ThreadPoolDownLoadFile), null);
                        break;

                    #endregion

                }
            }
            catch (Exception ex)
            {
                //记录异常错误日志
                ErrorLog.AddErrorLog(ex, "ContextMenu_ProcessAction" + ContextMenuType.ToString());
            }
        }

        #endregion
    }
}
