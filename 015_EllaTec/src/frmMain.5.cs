/*
 * Handles commands picked from the embedded Chromium browser's context menu on the main form. The
 * handler reads a JSON snapshot of the right-clicked item from AsApplication.Menu_SystemDataInfo
 * and turns the numeric command id into an EnumContextMenuType. It then dispatches on that value.
 * Most branches look up the visitor's chat in AsApplication.ChatList and the matching service pool
 * entry in AsApplication.SwtTaskList, then hand the results to a page-side JavaScript function
 * through ExecuteJavascript. A few branches act locally on the clipboard, a setting or a saved
 * image file. Exceptions raised on this thread while a branch runs are logged under the command's
 * name.
 */
using Dapper;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using EllaTec.Codes;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;
using EllaTec.Codes.PublicMethods;
using static EllaTec.Codes.PublicMethods.modMain;

namespace EllaTec
{
    public partial class frmMain : HtmlUIForm
    {

        /// <summary>
        /// Keeps the JIT from inlining this handler, so it always runs in its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnContextMenuCommand(object sender, Chromium.Event.CfxOnContextMenuCommandEventArgs e)
        {
            // Stays null when the menu data cannot be parsed. Most branches that read visitor or
            // service keys test for null before using it.
            JObject rawData = null;
            EnumContextMenuType contextMenuType;

            try
            {
                // The menu data is a JSON object for the clicked item. The branches below read its
                // swtGroupCode, swtServiceCode, visitorNo, swtChatKinds, agentID and serviceKey
                // fields.
                rawData = JObject.Parse(AsApplication.Menu_SystemDataInfo);
                // Enum.ToObject does not check that the id is a defined member. An id with no
                // matching member reaches the default branch and does nothing.
                contextMenuType = (EnumContextMenuType)Enum.ToObject(typeof(EnumContextMenuType), (int)e.CommandId);
            }
            catch
            {
                rawData = null;
                // JObject.Parse runs before the enum conversion, so when parsing throws,
                // contextMenuType was never assigned. It is set again here so commands that need
                // no item data, such as copy or tree expand, still run.
                contextMenuType = (EnumContextMenuType)Enum.ToObject(typeof(EnumContextMenuType), (int)e.CommandId);
            }

            try
            {
                // Each case maps one menu command to a local action or a page script call. A
                // lookup that finds nothing ends the command quietly, either by skipping the call
                // or by returning.
                switch (contextMenuType)
                {
                    case EnumContextMenuType.SearchVisitor:
                        // Runs the visitor search again with the current filters.
                        PerformSearchVisitor();
                        break;
                    case EnumContextMenuType.DebugForm:
                        // Opens the debug window.
                        DisplayDebugForm();
                        break;
                    case EnumContextMenuType.CopyText:
                        // The copy commands write only non-empty values, because Clipboard.SetText
                        // throws on a null or empty string.
                        if (!string.IsNullOrEmpty(e.Params.SelectionText))
                        {
                            Clipboard.SetText(e.Params.SelectionText);
                        }
                        break;
                    case EnumContextMenuType.CopyLink:
                        if (!string.IsNullOrEmpty(e.Params.LinkUrl))
                        {
                            Clipboard.SetText(e.Params.LinkUrl);
                        }
                        break;
                    case EnumContextMenuType.CopySourceLink:
                        if (!string.IsNullOrEmpty(e.Params.SourceUrl))
                        {
                            Clipboard.SetText(e.Params.SourceUrl);
                        }
                        break;
                    case EnumContextMenuType.FriendChatTree_OpenAll:
                        // Passes every li under the #tvfriendchat tree to the page's
                        // TreeItemExpanded with true to expand them. The CloseAll case below
                        // passes false.
                        ExecuteJavascript("$(function (event) { TreeItemExpanded($('#tvfriendchat').find('li'), true); });");
                        break;
                    case EnumContextMenuType.FriendChatTree_CloseAll:
                        ExecuteJavascript("$(function (event) { TreeItemExpanded($('#tvfriendchat').find('li'), false); });");
                        break;
                    case EnumContextMenuType.QuickReplay_OpenAll:
                        // Only the top-level quick-reply groups are toggled: li.cn_tree3 elements
                        // that are direct children of .ul-level-0. Deeper levels keep their
                        // current state.
                        ExecuteJavascript("$(function (event) { TreeItemExpanded($('#tvQuickReplay').find('.ul-level-0').children('li.cn_tree3'), true); });");
                        break;
                    case EnumContextMenuType.QuickReplay_CloseAll:
                        ExecuteJavascript("$(function (event) { TreeItemExpanded($('#tvQuickReplay').find('.ul-level-0').children('li.cn_tree3'), false); });");
                        break;
                    // These commands take no action in this handler.
                    case EnumContextMenuType.OnLine:
                        break;
                    case EnumContextMenuType.Busy:
                        break;
                    case EnumContextMenuType.Leave:
                        break;
                    case EnumContextMenuType.Logout:
                        break;
                    case EnumContextMenuType.RequestInternalChat:
                        break;
                    case EnumContextMenuType.ViewFriends:
                        if (rawData != null)
                        {
                            // A pool entry is keyed by both group code and service code. Both come
                            // from the clicked item.
                            ModSwtPoolSyncItem modSwtPoolSyncItem = AsApplication.SwtTaskList.GetItem(Convert.ToString(rawData["swtGroupCode"]), Convert.ToString(rawData["swtServiceCode"]));
                            if (modSwtPoolSyncItem != null)
                            {
                                // Each operator state is serialized with JObject.FromObject. A
                                // null list still produces an empty array, so ShowFriend always
                                // gets an array.
                                JArray jarray = new JArray();
                                List<ModSwtOperatorStatesItem> operatorCollection = modSwtPoolSyncItem.SwtOperatorList.GetList();
                                if (operatorCollection != null)
                                {
                                    foreach (ModSwtOperatorStatesItem item in operatorCollection)
                                    {
                                        jarray.Add(JObject.FromObject(item));
                                    }
                                }

                                // The compact JSON is inserted as a literal argument, so the page
                                // receives a real array rather than a string.
                                ExecuteJavascript("javascript:ShowFriend(" + jarray.ToString(Newtonsoft.Json.Formatting.None) + ");");
                            }
                        }
                        break;
                    case EnumContextMenuType.FilterVisitor:
                        break;
                    case EnumContextMenuType.HideNoWordVisitor:
                        // Flips the hide-no-word-visitors setting. The panel is rebuilt first,
                        // then the search runs again, then the tree is re-sorted, so the sort
                        // works on the newly filtered items.
                        AsApplication.SystemSettingInfo.HideNoWordVisitor = !AsApplication.SystemSettingInfo.HideNoWordVisitor;
                        ReSetPanelItem();
                        PerformSearchVisitor();
                        ExecuteJavascript("javascript:ReSortTree();");
                        break;
                    case EnumContextMenuType.CustomInviteChat:
                        // Unlike most branches, this one reads rawData without a null test.
                        string invited_swtServiceCode = Convert.ToString(rawData["swtServiceCode"]);
                        string invited_VisitorNO = Convert.ToString(rawData["visitorNo"]);
                        // The chat item must exist, because it supplies the group code for the
                        // pool lookup.
                        ModChatItem modChatItem_invited = AsApplication.ChatList.GetItem(invited_VisitorNO);
                        if (modChatItem_invited == null)
                        {
                            return;
                        }

                        // The group code comes from the chat item, not from the menu data, so a
                        // chat whose group differs from the menu's still finds its own pool.
                        ModSwtPoolSyncItem modSwtPoolSyncItem_invited = AsApplication.SwtTaskList.GetItem(modChatItem_invited.SwtGroupCode, invited_swtServiceCode);
                        if (modSwtPoolSyncItem_invited == null)
                        {
                            return;
                        }

                        string operatorID_invited = modSwtPoolSyncItem_invited.InviteOperatorID;
                        // With no InviteOperatorID on the pool, the mini invite form opens for the
                        // visitor. Otherwise an internal chat is requested with that operator.
                        if (string.IsNullOrEmpty(operatorID_invited))
                        {
                            ExecuteJavascript("javascript:ShowMiniInviteForm('" + invited_VisitorNO + "');");
                        }
                        else
                        {
                            ExecuteJavascript("javascript:Request_InternalChat('" + operatorID_invited + "');");
                        }
                        break;
                    case EnumContextMenuType.QuickInvite:
                        // Uses the same lookup chain as CustomInviteChat. Only the script called
                        // when no invite operator is set differs.
                        string Quickinvited_swtServiceCode = Convert.ToString(rawData["swtServiceCode"]);
                        string Quickinvited_VisitorNO = Convert.ToString(rawData["visitorNo"]);
                        ModChatItem Quickmodchatitem_invited = AsApplication.ChatList.GetItem(Quickinvited_VisitorNO);
                        if (Quickmodchatitem_invited == null)
                        {
                            return;
                        }

                        ModSwtPoolSyncItem Quickmodswtpoolsync_invited = AsApplication.SwtTaskList.GetItem(Quickmodchatitem_invited.SwtGroupCode, Quickinvited_swtServiceCode);
                        if (Quickmodswtpoolsync_invited == null)
                        {
                            return;
                        }

                        string Quickoperator_invited = Quickmodswtpoolsync_invited.InviteOperatorID;
                        if (string.IsNullOrEmpty(Quickoperator_invited))
                        {
                            // Passes both the visitor number and the service code so the page can
                            // build a quick-reply invite for that service.
                            ExecuteJavascript("javascript:Request_QuickReplayInvite('" + Quickinvited_VisitorNO + "','" + Quickinvited_swtServiceCode + "');");
                        }
                        else
                        {
                            ExecuteJavascript("javascript:Request_InternalChat('" + Quickoperator_invited + "');");
                        }
                        break;
                    case EnumContextMenuType.ChangeChatKind:
                        if (rawData != null)
                        {
                            // Builds the list of chat kinds the pool offers and marks which ones
                            // the visitor already has.
                            ModSwtPoolSyncItem modSwtPoolSyncItem = AsApplication.SwtTaskList.GetItem(Convert.ToString(rawData["swtGroupCode"]), Convert.ToString(rawData["swtServiceCode"]));
                            if (modSwtPoolSyncItem != null)
                            {
                                JArray jarray = new JArray();
                                List<ModSwtChatKindItem> chatKindList = modSwtPoolSyncItem.ChatKindList.GetList();
                                if (chatKindList != null)
                                {
                                    foreach (ModSwtChatKindItem item in chatKindList)
                                    {
                                        JObject jobject = JObject.FromObject(item);
                                        // A comma is prepended so an id matches only as a whole
                                        // entry. For example, swtChatKinds "3,12," becomes
                                        // ",3,12,", so id 12 matches ",12," but id 2 does not,
                                        // because ",2," is absent.
                                        bool state = ("," + Convert.ToString(rawData["swtChatKinds"])).Contains("," + item.Id + ",");
                                        if (state)
                                        {
                                            // The page receives checked as the number 1 or 0, not
                                            // as a boolean.
                                            jobject.Add("checked", 1);
                                        }
                                        else
                                        {
                                            jobject.Add("checked", 0);
                                        }

                                        // Adds the kind's Name again under the key value, next to
                                        // the fields FromObject already copied.
                                        jobject.Add("value", Convert.ToString(item.Name));
                                        jarray.Add(jobject);
                                    }
                                }

                                // Arguments: the pool's service code, the visitor number, then the
                                // kind array as a JSON literal.
                                ExecuteJavascript("javascript:Show_ChangeChatKind('" + modSwtPoolSyncItem.SwtServiceCode + "','" + Convert.ToString(rawData["visitorNo"]) + "'," + jarray.ToString(Newtonsoft.Json.Formatting.None) + ");");
                            }
                        }
                        break;
                    case EnumContextMenuType.FindVisitor:
                        ExecuteJavascript("javascript:Show_VisitorFind();");
                        break;
                    case EnumContextMenuType.ViewVisitorInfo:
                        if (rawData != null)
                        {
                            // Only the invested and hidden flags from the visitor info go to the
                            // chat menu. Nothing is shown if the chat is no longer in ChatList.
                            ModChatItem modChatItem = AsApplication.ChatList.GetItem(Convert.ToString(rawData["visitorNo"]));
                            if (modChatItem != null)
                            {
                                JObject jobject = new JObject();
                                jobject.Add("invested", modChatItem.SwtVisitorInfo.Invested);
                                jobject.Add("hidden", modChatItem.SwtVisitorInfo.Hidden);
                                ExecuteJavascript("javascript:Show_ChatMenu('" + Convert.ToString(rawData["visitorNo"]) + "'," + jobject.ToString(Newtonsoft.Json.Formatting.None) + ");");
                            }
                        }
                        break;
                    case EnumContextMenuType.ClassifyVisitor:
                        if (rawData != null)
                        {
                            // Hands the visitor number and service code to the page's classify
                            // routine.
                            ExecuteJavascript("javascript:ClassifyAtivity('" + Convert.ToString(rawData["visitorNo"]) + "','" + Convert.ToString(rawData["swtServiceCode"]) + "');");
                        }
                        break;
                    case EnumContextMenuType.RemoveChat:
                        if (rawData != null)
                        {
                            string removed_VisitorNo = Convert.ToString(rawData["visitorNo"]);
                            // Calls the same ChatHide as HideVisitor but with a third argument of
                            // 1. That extra argument is the only difference between removing and
                            // hiding.
                            ExecuteJavascript("javascript:ChatHide('" + removed_VisitorNo + "','" + Convert.ToString(rawData["swtServiceCode"]) + "',1);");
                        }
                        break;
                    case EnumContextMenuType.HideVisitor:
                        if (rawData != null)
                        {
                            string hide_VisitorNo = Convert.ToString(rawData["visitorNo"]);
                            ExecuteJavascript("javascript:ChatHide('" + hide_VisitorNo + "','" + Convert.ToString(rawData["swtServiceCode"]) + "');");
                        }
                        break;
                    case EnumContextMenuType.Attack:
                        break;
                    case EnumContextMenuType.BlackList:
                        if (rawData != null)
                        {
                            // Shows the blacklist form with the visitor's invested flag and the
                            // first word of its DirFrom.
                            ModChatItem modChatItem = AsApplication.ChatList.GetItem(Convert.ToString(rawData["visitorNo"]));
                            if (modChatItem != null)
                            {
                                JObject jobject = new JObject();
                                jobject.Add("invested", modChatItem.SwtVisitorInfo.Invested);
                                string _dirfrom = "";
                                if (!string.IsNullOrEmpty(modChatItem.SwtVisitorInfo.DirFrom))
                                {
                                    // Split keeps only the text before the first space. For
                                    // example, "abc def" gives "abc". A non-empty string always
                                    // splits into at least one element, so index 0 exists. An
                                    // empty DirFrom leaves dirfrom as "".
                                    string[] dirfrom_source = modChatItem.SwtVisitorInfo.DirFrom.Split(new char[] { ' ' });
                                    if (dirfrom_source.Length > 0)
                                    {
                                        _dirfrom = dirfrom_source[0];
                                    }
                                }

                                jobject.Add("dirfrom", _dirfrom);
                                ExecuteJavascript("javascript:Show_BlackForm('" + Convert.ToString(rawData["visitorNo"]) + "'," + jobject.ToString(Newtonsoft.Json.Formatting.None) + ");");
                            }
                        }
                        break;
                    case EnumContextMenuType.SendHtml:
                        break;
                    case EnumContextMenuType.SendInvite:
                        break;
                    case EnumContextMenuType.SendFile:
                        break;
                    case EnumContextMenuType.TransferChat:
                        if (rawData != null)
                        {
                            // Builds the list of operators the chat can be transferred to.
                            ModSwtPoolSyncItem modswotpnol = AsApplication.SwtTaskList.GetItem(Convert.ToString(rawData["swtGroupCode"]), Convert.ToString(rawData["swtServiceCode"]));
                            if (modswotpnol != null)
                            {
                                JArray jarray = new JArray();
                                List<ModSwtOperatorStatesItem> stateItemArray = modswotpnol.SwtOperatorList.GetList();
                                if (stateItemArray != null)
                                {
                                    foreach (ModSwtOperatorStatesItem state in stateItemArray)
                                    {
                                        // Skips operators that IsOperatorInService reports are not
                                        // serving this pool.
                                        bool isOtherBusiness = !IsOperatorInService(state.OperatorID, modswotpnol);
                                        if (isOtherBusiness)
                                        {
                                            continue;
                                        }

                                        // Keeps only operators in the BUSY, LEAVE or ONLINE state.
                                        // Every other state is left out.
                                        if (state.State != EnumSwtOperatorState.BUSY && state.State != EnumSwtOperatorState.LEAVE && state.State != EnumSwtOperatorState.ONLINE)
                                        {
                                            continue;
                                        }

                                        // Leaves out the operator named by agentID in the menu
                                        // data. Ids are compared as strings.
                                        if (Convert.ToString(state.OperatorID) == Convert.ToString(rawData["agentID"]))
                                        {
                                            continue;
                                        }

                                        // The pool's own AgentID is moved to the front of the list
                                        // and everyone else is appended. For example, A online,
                                        // then the pool's agent B, then C offline gives [B, A].
                                        bool state_IdIsCurrentServiceState = Convert.ToString(state.OperatorID) == Convert.ToString(modswotpnol.AgentID);
                                        if (!state_IdIsCurrentServiceState)
                                        {
                                            jarray.Add(state.OperatorID);
                                        }
                                        else
                                        {
                                            jarray.Insert(0, state.OperatorID);
                                        }
                                    }
                                }

                                // The chat item supplies two flags, so the form is not shown when
                                // the visitor has no chat entry.
                                ModChatItem modChatItem = AsApplication.ChatList.GetItem(Convert.ToString(rawData["visitorNo"]));

                                if (modChatItem != null)
                                {
                                    // Arguments: visitor number, the operator array as a quoted
                                    // JSON string, then 1 if the chat is an SWT app chat with
                                    // ChatState 0, then 1 if the pool's AgentID owns the chat,
                                    // then a fixed 1.
                                    ExecuteJavascript("javascript:Show_TransferForm('" + Convert.ToString(rawData["visitorNo"]) + "','" + jarray.ToString(Newtonsoft.Json.Formatting.None) + "',"
                                        + (modChatItem.AppType == EnumAppType.SWT && modChatItem.ChatState == 0 ? 1 : 0) + ","
                                        + (Convert.ToString(modswotpnol.AgentID) == Convert.ToString(modChatItem.AgentID) ? 1 : 0) + ",1);");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.TransfeRobotChat:
                        if (rawData != null)
                        {
                            ModSwtPoolSyncItem modswotpnol = AsApplication.SwtTaskList.GetItem(Convert.ToString(rawData["swtGroupCode"]), Convert.ToString(rawData["swtServiceCode"]));
                            if (modswotpnol != null)
                            {
                                // Asks the page to transfer this visitor's chat to the robot. The
                                // pool must exist even though it is not used further.
                                ModChatItem _chatItem = AsApplication.ChatList.GetItem(Convert.ToString(rawData["visitorNo"]));
                                if (_chatItem != null)
                                {
                                    JObject postData = new JObject();
                                    postData.Add("visitorNo", _chatItem.VisitorNo);
                                    // The visitor number is sent as a one-field JSON object, not
                                    // as a string argument.
                                    ExecuteJavascript("javascript:Request_TransfeRobotChat(" + postData.ToString(Newtonsoft.Json.Formatting.None) + ");");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.TuoGuanChat:
                        if (rawData != null)
                        {
                            ModSwtPoolSyncItem modswotpnol = AsApplication.SwtTaskList.GetItem(Convert.ToString(rawData["swtGroupCode"]), Convert.ToString(rawData["swtServiceCode"]));
                            if (modswotpnol != null)
                            {
                                ModChatItem _chatItem = AsApplication.ChatList.GetItem(Convert.ToString(rawData["visitorNo"]));
                                if (_chatItem != null)
                                {
                                    JObject postData = new JObject();
                                    postData.Add("visitorNo", _chatItem.VisitorNo);
                                    // Sends the visitor's current IsTuoGuan state as 1 or 0,
                                    // together with the service code and a fixed final 1.
                                    ExecuteJavascript("javascript:Request_TuoGuanChat('" + _chatItem.VisitorNo + "','" + Convert.ToString(rawData["swtServiceCode"]) + "'," + (_chatItem.IsTuoGuan ? 1 : 0) + ",1);");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.EndChat:
                        if (rawData != null)
                        {
                            string _stopvisitor = Convert.ToString(rawData["visitorNo"]);
                            // Stops the chat for this visitor and service, with 1 as a third
                            // argument.
                            ExecuteJavascript("javascript:StopChat('" + _stopvisitor + "','" + Convert.ToString(rawData["swtServiceCode"]) + "',1);");
                        }
                        break;
                    case EnumContextMenuType.DirectChat:
                        // Like the invite branches, this reads rawData without a null test, then
                        // resolves the chat and its pool.
                        string direct_swtServiceCode = Convert.ToString(rawData["swtServiceCode"]);
                        string direct_VisitorNO = Convert.ToString(rawData["visitorNo"]);
                        ModChatItem modChatItem_direct = AsApplication.ChatList.GetItem(direct_VisitorNO);
                        if (modChatItem_direct == null)
                        {
                            return;
                        }

                        ModSwtPoolSyncItem modSwtPoolSyncItem_direct = AsApplication.SwtTaskList.GetItem(modChatItem_direct.SwtGroupCode, direct_swtServiceCode);
                        if (modSwtPoolSyncItem_direct == null)
                        {
                            return;
                        }

                        // Time since the last invite to this visitor. It is compared in seconds
                        // with the pool's login-result interval.
                        TimeSpan codespan = DateTime.Now - modChatItem_direct.LastInviteTime;
                        int _count;
                        // Mobile visitors use MobileInviteInterval, all others use InviteInterval.
                        if (modChatItem_direct.SwtVisitorInfo.IsMobile)
                        {
                            _count = modSwtPoolSyncItem_direct.SwtLoginResult.MobileInviteInterval;
                        }
                        else
                        {
                            _count = modSwtPoolSyncItem_direct.SwtLoginResult.InviteInterval;
                        }

                        // An interval of zero or below turns the wait check off. With an interval
                        // of 30 and a last invite 10 seconds ago, 10 < 30, so the tip is shown and
                        // nothing is sent. At 31 seconds the request goes through.
                        if (_count > 0)
                        {
                            if (codespan.TotalSeconds < _count)
                            {
                                // Tells the user a previous invite is still pending and to try
                                // again later.
                                ExecuteJavascript("javascript:TipMessage('有上一次未结束的邀请请稍后再试');");
                                return;
                            }
                        }

                        ExecuteJavascript("javascript:Request_DirectChat('" + direct_VisitorNO + "','" + direct_swtServiceCode + "');");
                        break;
                    case EnumContextMenuType.EnforceChat:
                        // Uses the same lookup and invite-interval check as DirectChat, but
                        // requests an enforced chat instead.
                        string Enforce_swtServiceCode = Convert.ToString(rawData["swtServiceCode"]);
                        string Enforce_VisitorNO = Convert.ToString(rawData["visitorNo"]);
                        ModChatItem modChatItem_Enforce = AsApplication.ChatList.GetItem(Enforce_VisitorNO);
                        if (modChatItem_Enforce == null)
                        {
                            return;
                        }

                        ModSwtPoolSyncItem modSwtPoolSyncItem_Enforce = AsApplication.SwtTaskList.GetItem(modChatItem_Enforce.SwtGroupCode, Enforce_swtServiceCode);
                        if (modSwtPoolSyncItem_Enforce == null)
                        {
                            return;
                        }

                        TimeSpan Enforcespan = DateTime.Now - modChatItem_Enforce.LastInviteTime;
                        int _EnforceCount;
                        if (modChatItem_Enforce.SwtVisitorInfo.IsMobile)
                        {
                            _EnforceCount = modSwtPoolSyncItem_Enforce.SwtLoginResult.MobileInviteInterval;
                        }
                        else
                        {
                            _EnforceCount = modSwtPoolSyncItem_Enforce.SwtLoginResult.InviteInterval;
                        }

                        if (_EnforceCount > 0)
                        {
                            if (Enforcespan.TotalSeconds < _EnforceCount)
                            {
                                ExecuteJavascript("javascript:TipMessage('有上一次未结束的邀请请稍后再试');");
                                return;
                            }
                        }

                        ExecuteJavascript("javascript:Request_EnforceChat('" + Enforce_VisitorNO + "','" + Enforce_swtServiceCode + "');");
                        break;
                    case EnumContextMenuType.AcceptChat:
                        if (rawData != null)
                        {
                            string acceptedVisitorNo = Convert.ToString(rawData["visitorNo"]);
                            string serviceCodeAccepted = Convert.ToString(rawData["swtServiceCode"]);
                            // Instead of accepting at once, this shows a confirmation tip warning
                            // that accepting starts a conversation with the customer. Join_Request
                            // is named as the action the tip runs on confirm.
                            ExecuteJavascript("javascript:VerifyTip('" + acceptedVisitorNo + "','" + serviceCodeAccepted + "','接受邀请后您将会与客户进行对话', 'Join_Request');");
                        }
                        break;
                    case EnumContextMenuType.AcceptTransferChat:
                        break;
                    case EnumContextMenuType.RefuseChat:
                        if (rawData != null)
                        {
                            string refuseVisitorNo = Convert.ToString(rawData["visitorNo"]);
                            // Hands the visitor to the page's refuse routine, with Refuse_Request
                            // named as the action.
                            ExecuteJavascript("javascript:Refuse_Request('" + refuseVisitorNo + "','Refuse_Request');");
                        }
                        break;
                    case EnumContextMenuType.Quick_SendMsg:
                        if (rawData != null)
                        {
                            // The payload holds the clicked visitor and service, plus a visitors
                            // array with a single entry.
                            JObject pathData = new JObject();
                            pathData.Add("visitorNo", Convert.ToString(rawData["visitorNo"]));
                            pathData.Add("swtServiceCode", Convert.ToString(rawData["swtServiceCode"]));

                            JArray swtServiceCodeItem = new JArray();
                            JObject postItem = new JObject();
                            postItem.Add("visitorNo", "");
                            // That entry has an empty visitorNo and uses serviceKey for both its
                            // service code and its group code.
                            postItem.Add("swtServiceCode", Convert.ToString(rawData["serviceKey"]));
                            postItem.Add("swtGroupCode", Convert.ToString(rawData["serviceKey"]));
                            swtServiceCodeItem.Add(postItem);

                            pathData.Add("visitors", swtServiceCodeItem);

                            // QUICKINVITE is passed as the mode for the quick send form.
                            ExecuteJavascript("javascript:Show_Quick_SendMsg(" + pathData.ToString(Newtonsoft.Json.Formatting.None) + ",'QUICKINVITE');");
                        }
                        break;
                    case EnumContextMenuType.SetSessionTop:
                        if (rawData != null)
                        {
                            string setSessionTopVisitorNo = Convert.ToString(rawData["visitorNo"]);
                            // Flips the chat's pinned state, saves it in ChatList through SetTop,
                            // then re-sorts the session list so the pinned chat moves.
                            ModChatItem modItem = AsApplication.ChatList.GetItem(setSessionTopVisitorNo);
                            if (modItem != null)
                            {
                                // Chat items with an empty VisitorNo are ignored.
                                if (!string.IsNullOrEmpty(modItem.VisitorNo))
                                {
                                    modItem.IsTop = !modItem.IsTop;
                                    AsApplication.ChatList.SetTop(setSessionTopVisitorNo, modItem.IsTop);
                                    ExecuteJavascript("javascript:ReSortSession();");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.SetMsgNotice:
                        if (rawData != null)
                        {
                            string setMsgNoticeVisitorNo = Convert.ToString(rawData["visitorNo"]);
                            ModChatItem modItem = AsApplication.ChatList.GetItem(setMsgNoticeVisitorNo);
                            if (modItem != null)
                            {
                                if (!string.IsNullOrEmpty(modItem.VisitorNo))
                                {
                                    // Asks for the opposite of the current MsgNotice: 0 when it is
                                    // on, 1 when it is off. The local item is not changed here.
                                    ExecuteJavascript("javascript:SendVisitorNotice('" + setMsgNoticeVisitorNo + "'," + (modItem.MsgNotice ? 0 : 1) + ",1)");
                                }
                            }
                        }
                        break;
                    case EnumContextMenuType.HuanXingSession:
                        break;
                    case EnumContextMenuType.SaveAsImage:
                        // Works out a default file name from the image URL, asks the user where to
                        // save, then downloads in the background.
                        string sourceUrl = e.Params.SourceUrl;
                        string fileName = string.Empty;
                        if (sourceUrl.Contains(SystemPara.SWT_NEWFILESERVER_HOST))
                        {
                            // For the file server host, the name comes from the fileName= part of
                            // the query. For example, "...&fileName=a%20b.png" gives "a b.png". If
                            // several parts match, the last one wins.
                            string[] _do_params = e.Params.SourceUrl.Split(new char[] { '&' });
                            foreach (string item in _do_params)
                            {
                                if (item.Contains("fileName="))
                                {
                                    fileName = HttpUtility.UrlDecode(item.Replace("fileName=", ""));
                                }
                            }

                            // Adds original=1 only when the URL already carries a type parameter,
                            // for example "...&type=s" becomes "...&type=s&original=1".
                            if (sourceUrl.ToLower().IndexOf("&type=") > -1)
                            {
                                sourceUrl = sourceUrl + "&original=1";
                            }
                        }
                        else
                        {
                            fileName = sourceUrl.Remove(0, sourceUrl.LastIndexOf("/") + 1);
                        }

                        // The default name is replaced by the path chosen in the save dialog,
                        // limited to picture types.
                        fileName = SelectFileForSave((int)EnumFilterType.allpicture, fileName);

                        // The download runs on a thread-pool thread so the form stays responsive.
                        // The sourceUrl and fileName values set above are captured by the
                        // delegate.
                        ThreadPool.QueueUserWorkItem(delegate (object state)
                        {
                            CookieContainer cookie = new CookieContainer();
                            JObject post_data = new JObject();
                            post_data.Add("category", r_cs.offilecs.Image_ConstEnum);
                            post_data.Add("sourceUrl", sourceUrl);
                            post_data.Add("fileName", fileName);
                            // Posts the category, source URL and target file name to the download
                            // API. The response JSON holds a status flag and the file data.
                            JObject res_data = FileHelper.PostProcessJsonnopageerr(3, r_cs.offilecs.downFileApiUrl, post_data, "", Newtonsoft.Json.Formatting.None, cookie, "", new JsonConverter[0]);
                            // When picture compression is enabled and the download succeeded, the
                            // compressing writer is used. Otherwise the data is written unchanged.
                            if (GetBoolSetting(system_key_value.Label_CompressPicture) && (bool)res_data["status"])
                            {
                                FileHelper.WriteBytesToFileToOrFullImageTo40(Convert.ToString(res_data["data"]), fileName);
                            }
                            else
                            {
                                FileHelper.WriteBytesToFile(Convert.ToString(res_data["data"]), fileName);
                            }
                        }
                        );
                        break;
                    case EnumContextMenuType.CopyImage:
                        string _copyfilename = e.Params.SourceUrl;
                        // Loads the image behind the source URL and puts it on the clipboard as an
                        // image, not as text.
                        Clipboard.SetImage(GetImageFromUrl(_copyfilename));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log entry names the menu area plus the command, for example the chat-menu
                // label followed by "TransferChat".
                ErrorLog.AddErrorLog(ex, system_combination.Label_ChatWindowMenu + contextMenuType.ToString());
            }
        }
    }
}
