/*
 * Handlers here are invoked from script in the embedded Chromium page through V8 execute events,
 * read their inputs from e.Arguments, and work against the shared application pool in
 * AsApplication, which holds the chat list, the SWT task list, the system settings and the current
 * chat info. Simple getters hand a setting back at once through e.SetReturnValue. Others change
 * shared state and then call back into the page with FrmMain.ExecuteJavascript. Handlers with
 * slower work, such as the cross-site handlers, the string task, InitChatPop's server send and
 * ShakeChatPop, queue it on the ThreadPool so the script call returns without waiting for it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using Chromium.Remote.Event;
using EllaTec.Codes;
using EllaTec.Codes.Pool;
using EllaTec.Codes.Common;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Model.Enum;
namespace EllaTec.Bal
{
    /// <summary>
    /// 谷歌访问器
    /// </summary>
    public partial class CefAsyncTalkTree : JSObject
    {
        /// <summary>
        /// Main form used to run script in the page and to marshal window work onto its UI thread;
        /// being readonly, it can only be assigned during construction.
        /// </summary>
        private readonly frmMain FrmMain;

        /// <summary>
        /// 移除访客列表中已下线的会话（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddChatRemark(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Nothing happens unless the first argument is a string, which is expected to hold
                // the page's visitor list as a JSON array.
                if ((e.Arguments.Length > 0) && e.Arguments[0].StringValue != null)
                {
                    string ChatListString = e.Arguments[0].StringValue.ToString();

                    if (!ChatListString.IsEmpty())
                    {
                        List<string> RemoveObjectList = new List<string>();
                        // JArray.Parse throws on text that is not a JSON array; the outer catch
                        // logs it and nothing is removed from the page.
                        JArray ChatList = JArray.Parse(ChatListString);

                        // The session IDs of the chats currently in the pool are snapshotted once;
                        // any page entry whose sessionid is not among them counts as an offline
                        // session.
                        var MySessionIDList = EllaTec.Codes.Pool.AsApplication.ChatList.GetList().ToArray().Select(n => n.SessionID).ToArray();//获取访客ID
                        foreach (var item in ChatList)
                        {
                            var SessionID = item.Value<string>("sessionid");
                            if (!SessionID.IsEmpty() && !MySessionIDList.Contains(SessionID))
                            {
                                try
                                {
                                    // start_time is rewritten from a Unix timestamp into a date
                                    // string only so the log line below is readable. If the value
                                    // is not numeric, Convert.ToInt64 throws and the empty catch
                                    // keeps the raw value, so the session is still removed.
                                    var ts = item.Value<string>("start_time");
                                    item["start_time"] = TimestampHelper.GetUnixDateTime(Convert.ToInt64(ts)).ToString();
                                }
                                catch { }

                                ErrorLog.AddLog("下线的会话:" + item.ToString(Formatting.None));
                                RemoveObjectList.Add(SessionID);
                            }
                        }

                        if (RemoveObjectList.Count() > 0)
                        {
                            ErrorLog.AddLog("访客列表中移除的会话:" + JsonConvert.SerializeObject(RemoveObjectList));

                            // All offline IDs are removed in a single script call, passed joined
                            // by commas inside an array literal, so two offline sessions produce
                            // one RemoveUserFormListByArray call rather than two.
                            FrmMain.ExecuteJavascript(String.Format(" RemoveUserFormListByArray([{0}]); ", EllaTec.Codes.LrExtend.ToListString(RemoveObjectList, ",")), "string");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "访客列表添加备注（方法用于C#调Js）");
            }
        }

        /// <summary>
        /// 访客列表提示字体大小（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetChatListTip(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Default returned to the page when reading the setting throws.
            int fontsize = 1;
            try
            {
                fontsize = EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.Others_IsShowChatListToolTip;

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "方法用于C#调Js-访客列表提示字体大小");
            }
            // A return value is set on every path, including after a logged failure.
            e.SetReturnValue(CfrV8Value.CreateInt(fontsize));
        }

        /// <summary>
        /// 重新加载访客列表树（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void WillStartTreeInit(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Every SWT pool item still flagged as in its first chat-list initialisation is
                // switched to the login-initialised state before the page is told to rebuild the
                // whole tree.
                List<ModSwtPoolSyncItem> SwtList = EllaTec.Codes.Pool.AsApplication.SwtTaskList.GetList();

                foreach (ModSwtPoolSyncItem item in SwtList)
                {
                    if (item.M_IsFirstInitChatListIng)
                    {
                        item.M_IsFirstInitChatListIng = false;
                        item.M_IsLoginInitChat = true;
                    }
                }

                ErrorLog.AddLog(string.Format("开始（重）加载访客列表树中的所有节点,时间：{0}", DateTime.Now));
                ErrorLog.AddLog("重新初始化访客列表");

                // Asks the page to rebuild every node of the visitor tree after the flags above
                // are updated.
                FrmMain.ExecuteJavascript("InitTreeArray();");
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "WillStartTreeInit");
            }
        }

        /// <summary>
        /// 获取系统访客数量最大值方法（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetSys_VisitorMaxCIn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The page receives Convert.ToBoolean of the setting rather than the count itself.
            // There is no try/catch here, so a conversion failure propagates to the caller.
            e.SetReturnValue((CfrV8Value)Convert.ToBoolean(EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingMaxCount));
        }

        /// <summary>
        /// 获取聊天记录最大值（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetSysChatRecNum(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Like the getters below, this reads the setting directly with no error handling and
            // returns it to the page as an integer.
            e.SetReturnValue(CfrV8Value.CreateInt(EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedMaxCount));
        }
       
        /// <summary>
        /// 获取提醒提示框颜色（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetSys_ReminderCol(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateInt(EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Reminder_Color));
        }

        /// <summary>
        /// 获取SWT中已登录的客服工号（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetLoginPersonName(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // An empty string is returned when there is no argument, no SWT item with that ID, or
            // the lookup throws.
            string UserID = "";
            try
            {
                if ((e.Arguments.Length > 0) && !string.IsNullOrEmpty(e.Arguments[0].StringValue))
                {
                    string id = e.Arguments[0].StringValue;
                    // Finds the SWT pool item whose ID equals the argument.
                    ModSwtPoolSyncItem SwtItem = EllaTec.Codes.Pool.AsApplication.SwtTaskList.GetItem(c => c.ID == id);
                    if (SwtItem != null)
                    {
                        UserID = SwtItem.UserID;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "方法用于C#调Js");
            }
            e.SetReturnValue(CfrV8Value.CreateString(UserID));
        }

        /// <summary>
        /// 关闭聊天窗口时清空当前会话信息（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CloseChatPop(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The site, the session and the status of -1 are reset together, so the shared current
            // chat info no longer points at the closed window.
            EllaTec.Codes.Pool.AsApplication.CurrentChatInfo.SiteID = "";
            EllaTec.Codes.Pool.AsApplication.CurrentChatInfo.SessionID = "";
            EllaTec.Codes.Pool.AsApplication.CurrentChatInfo.Status = -1;
        }  

        /// <summary>
        /// 获取访客名称
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetSys_NickName(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the integer setting Others_Friend_Rules to the page.
            e.SetReturnValue(CfrV8Value.CreateInt(EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.Others_Friend_Rules));
        }

        /// <summary>
        /// 时间转换（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetMov_Time(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are required; otherwise the handler returns without setting
            // any return value.
            if (e.Arguments.Length != 2)
            {
                return;
            }

            if (EllaTec.Codes.LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }

            string OldTime = e.Arguments[0].StringValue;
            // The second argument is a number of seconds to add to the first.
            int SecondDiff = e.Arguments[1].IntValue;

            //40:10 + 5s
            //55:20 + 35s

            try
            {
                // OldTime is expected as two colon-separated fields. Without a colon,
                // OldTimeSplit[1] throws, the catch logs it, and no return value is set.
                string[] OldTimeSplit = OldTime.Split(':');

                int OldMinute = EllaTec.Codes.LrExtend.ToInt(OldTimeSplit[0]);

                int Minute;

                // Minute holds the field after the colon, the one the seconds are added to.
                Minute = EllaTec.Codes.LrExtend.ToInt(OldTimeSplit[1]);

                // The carry adds exactly one to the first field. "59:50" plus 15 gives 50+15=65,
                // so the result is "60:05". The second field stays below 60 only while it plus
                // SecondDiff is below 120.
                if (Minute + SecondDiff >= 60)
                {
                    OldMinute++;
                    Minute = Minute + SecondDiff - 60;
                }
                else
                {
                    Minute = Minute + SecondDiff;
                }

                // When the first field reaches 99 or more, the page shows "-" instead of a time.
                // For example, "98:58" plus 5 carries to 99 and returns "-".
                if (OldMinute >= 99)
                {
                    e.SetReturnValue(CfrV8Value.CreateString("-"));
                }
                else
                {
                    // Each field is zero-padded to two digits, so a first field of 7 and a second
                    // of 3 become "07:03".
                    e.SetReturnValue(CfrV8Value.CreateString(((OldMinute.ToString().Length == 1) ? "0" : "") + OldMinute.ToString() + ":" + ((Minute.ToString().Length == 1) ? "0" : "") + Minute.ToString()));
                }
            }
            catch (Exception ex2)
            {
                ErrorLog.AddErrorLog(ex2, "客户端时间转换执行计算出错，OldTime=" + OldTime + ",updateTime=" + SecondDiff.ToString());
            }
        }

        /// <summary>
        /// 摇摆窗口动画（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShakeChatPop(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The handler returns at once. The pool thread then uses Invoke, which blocks that
            // worker until ShakeForm has run on the form's UI thread with the window handle.
            ThreadPool.QueueUserWorkItem(p =>
            {

                FrmMain.Invoke(new Action(() => ShakeForm(FrmMain.Handle)));

            });
        }

        /// <summary>
        /// 添加跨站点（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddCrossSite(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A non-null first argument is required. The string is handed to AddCrossSiteWork on a
            // pool thread, and the page gets no return value from this call.
            if ((e.Arguments.Length == 0) || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string CrossSite = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(AddCrossSiteWork, CrossSite);
        }

        /// <summary>
        /// 删除跨站点（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteCrossSite(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same pattern as AddCrossSite: the string goes to DeleteCrossSiteWork on a pool
            // thread.
            if ((e.Arguments.Length == 0) || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string CrossSite = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(DeleteCrossSiteWork, CrossSite);
        }

        /// <summary>
        /// 获取跨站点（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetCrossSite(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same pattern again: GetCrossSiteWork receives the string on a pool thread, so any
            // result cannot be returned through e.
            if ((e.Arguments.Length == 0) || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string CrossSite = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(GetCrossSiteWork, CrossSite);
        }

        /// <summary>
        /// 将传入的字符串交给后台线程处理（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void QueueStringTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The string is passed unchanged to StringTaskWork on a pool thread.
            if ((e.Arguments.Length == 0) || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string Value = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(StringTaskWork, Value);
        }

        /// <summary>
        /// 显示访客首页和最近来访页面（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetVisitPage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // With no argument, or with -1, the current page show type is left unchanged.
                if (e.Arguments.Length == 0 || e.Arguments[0].IntValue == -1)
                {
                    return;
                }
                // The enum cast does not check that the integer is a defined EnumPageShowChatType
                // member, so any other integer is stored as it is.
                EllaTec.Codes.Pool.AsApplication.TalkPageSearchShowType = (EnumPageShowChatType)e.Arguments[0].IntValue;
            }
            catch
            {
                // On any exception the show type falls back to Home.
                EllaTec.Codes.Pool.AsApplication.TalkPageSearchShowType = EnumPageShowChatType.Home;
            }

        }

        /// <summary>
        /// 初始化聊天窗口打开时的信息（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitChatPop(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if ((e.Arguments.Length > 0) && e.Arguments[0].StringValue != null)
                {
                    string sessionid = e.Arguments[0].StringValue;
                    ModChatItem item;
                    ModSwtPoolSyncItem TempSWTItem;

                    // Fills the chat item and the SWT item for the session. If TempSWTItem comes
                    // back null, the property access below throws and the outer catch logs it.
                    LrCommonHelper.VerifyChatAndSite(sessionid, out item, out TempSWTItem);

                    // The action sent equals the double-click setting, but only for a non-admin
                    // operator holding the matching purview: 0 needs k13, 1 needs k49 and 2 needs
                    // k46. For setting 1 with k49 the value 1 is sent. An admin, a missing purview
                    // or any other setting value returns without sending.
                    int MouseDoubleClickAction = 0;
                    if (EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Double_Click_Action == 0 && TempSWTItem.IsAdmin == false && EllaTec.Codes.Common.SwtPurviewUtil.CheckOperatorPurview(TempSWTItem, EnumOperatorPurview.k13))
                    {
                        MouseDoubleClickAction = 0;                        
                    }
                    else if (EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Double_Click_Action == 1 && TempSWTItem.IsAdmin == false && EllaTec.Codes.Common.SwtPurviewUtil.CheckOperatorPurview(TempSWTItem, EnumOperatorPurview.k49))
                    {
                        MouseDoubleClickAction = 1;
                    }
                    else if (EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Double_Click_Action == 2 && TempSWTItem.IsAdmin == false && EllaTec.Codes.Common.SwtPurviewUtil.CheckOperatorPurview(TempSWTItem, EnumOperatorPurview.k46))
                    {
                        MouseDoubleClickAction = 2;                      
                   }

                    else
                    {
                        return;
                    }
                    // Payload for the server: the session ID and the chosen double-click action.
                    JObject jsonMess = new JObject
                        {
                            {"sessionid", sessionid},
                            {"mouseDoubleClickAction", MouseDoubleClickAction}
                        };

                    // The send runs on a pool thread so the script call is not blocked. Exceptions
                    // raised there are not caught by the surrounding try, since it has already
                    // exited.
                    ThreadPool.QueueUserWorkItem(t =>
                    {
                        EllaTec.Codes.Pool.AsApplication.AgentSock.SendToServer(SendHelper.SendTalkInitInfo(jsonMess.ToString()).GetWebSocketData());
                    });
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "方法用于C#调Js");
            }
        }

        /// <summary>
        /// 判断是否显示自动邀请消息提示（该方法用于C#调用JS）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetSys_AutoInviteReply(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the boolean setting SystemParaSetting_Auto_Chat_ShowTip directly to the
            // page.
            e.SetReturnValue(CfrV8Value.CreateBool(EllaTec.Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Auto_Chat_ShowTip));
        }
    }
}
