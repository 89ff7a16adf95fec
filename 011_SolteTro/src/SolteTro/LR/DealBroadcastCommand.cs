/*
 * Holds process-wide boolean switches that the doc comments describe as controlling concentrator
 * broadcast handling: an overall switch, acting only on data changes, checking, sending and
 * receiving two setting tables, and four kinds of log output. Every public switch is a static
 * field that starts false, so each stays off until a caller sets it. Eight static events carry
 * refresh notifications. Each event has explicit add and remove accessors that rebuild a private
 * multicast delegate while holding the type-wide lock that MethodImplOptions.Synchronized takes on
 * static methods.
 */
using System;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
    /// <summary>
    /// 处理集中器命令
    /// </summary>
    /// <remarks></remarks>
    public partial class DealBroadcastCommand
    {
        //20200213,为了方便代码编写与查看方便，改为公共变量,允许隐藏改变
        /// <summary>
        /// 集中器广播命令是否允许启用(总体开关),内部没有联动数据变化就通知samtransdb.exe
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenBroadcastCommandFunc = false;
        /// <summary>
        /// 为true时才允许刷新,为false时不允许调整samtransdb.exe,以防过渡刷新.
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc = false;
        /// <summary>
        /// 是否允许检查经销商余额设置表变化
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenBroadcastCommandFunc_Check_SwtSetting = false;
        /// <summary>
        /// 是否允许检查机器人设置表变化
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenBroadcastCommandFunc_Check_RobotSetting = false;
        /// <summary>
        /// 主控端允许发送经销商余额给集中器
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenBroadcastCommandFunc_Send_SwtSetting = false;
        /// <summary>
        /// 允许主控端发送机器人设置表给集中器
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenBroadcastCommandFunc_Send_RobotSetting = false;
        /// <summary>
        /// 是否允许集中器接受经销商余额设置表命令
        /// </summary>
        public static bool IsOpenBroadcastCommandFunc_Receive_SwtSetting = false;
        /// <summary>
        /// 是否允许集中器接受机器人命令
        /// </summary>
        public static bool IsOpenBroadcastCommandFunc_Receive_RobotSetting = false;

        /// <summary>
        /// 是否允许打印成功日志
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenDealBroadcastCommandMsgLog_Success = false;
        /// <summary>
        /// 是否允许打印错误日志
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenDealBroadcastCommandMsgLog_Error = false;
        /// <summary>
        /// 是否允许打印异常日志
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenDealBroadcastCommandMsgLog_Exception = false;
        /// <summary>
        /// 是否允许打印不支持的日志
        /// </summary>
        /// <remarks></remarks>
        public static bool IsOpenDealBroadcastCommandMsgLog_NotSupport = false;

        /// <summary>
        /// Each loaded flag is declared next to a lock object of its own; as static fields without
        /// initializers they start as false and null.
        /// </summary>
        private static bool broadcastSwitchLoaded;
        private static object broadcastSwitchLock;
        private static bool dataChangedSwitchLoaded;
        private static object dataChangedSwitchLock;
        private static bool isRunningRobotChatTask;
        private static object robotChatTaskLock;
        private static bool compareSwitchLoaded;
        private static object compareSwitchLock;

        /// <summary>
        /// Unlike the switches above, these two have no initializer, but as static bools they still
        /// start false.
        /// </summary>
        public static bool IsOpenSettingCompareDataSwitch;
        public static bool IsOpenSettingCompareDataLog;

        /// <summary>
        /// Private backing delegates, one per event below. A field stays null while nothing is
        /// subscribed, so code raising an event has to copy the field and null-check it first.
        /// </summary>
        private static EventHandler onRefreshChatEndCountDownData;
        private static EventHandler inviteCountHandler;
        private static EventHandler onRefreshCSManualReceiveRobotChatCountData;
        private static EventHandler onRefreshOperatorDataOperatorQuanXianChanged;
        private static EventHandler onRefreshOperatorDataRebuildChatNode;
        private static EventHandler onRefreshOperatorDataRebuildQuickReplyData;
        private static EventHandler onRefreshOperatorDataRefreshQuickReplyDataPublic;
        private static EventHandler onRefreshOperatorDataRefreshQuickReplyDataPrivate;

        /// <summary>
        /// 刷新对话倒计时时间,不分管理员客户端还是台长端
        /// </summary>
        public static event EventHandler OnRefreshChatEndCountDownData
        {
            // On a static accessor, Synchronized locks the DealBroadcastCommand Type object, so
            // every add and remove accessor in this class runs one at a time. Without it, two
            // threads subscribing together could both read the same old delegate, and one handler
            // would be lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshChatEndCountDownData = (EventHandler)Delegate.Combine(onRefreshChatEndCountDownData, value); }
            // Delegate.Remove drops the last matching entry. For example, after adding A then B,
            // removing A leaves B, and removing B then sets the field back to null.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshChatEndCountDownData = (EventHandler)Delegate.Remove(onRefreshChatEndCountDownData, value); }
        }

        /// <summary>
        /// 刷新邀请成功通知,不分管理员客户端还是台长端
        /// </summary>
        public static event EventHandler OnRefreshCSInviteCountData //刷新邀请数
        {
            // Backed by inviteCountHandler, whose name does not follow the onRefresh pattern of
            // the other backing fields.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { inviteCountHandler = (EventHandler)Delegate.Combine(inviteCountHandler, value); }
            // Shares the one type-wide lock with the other accessors, so a removal here cannot
            // interleave with an add on any of the other events.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { inviteCountHandler = (EventHandler)Delegate.Remove(inviteCountHandler, value); }
        }

        /// <summary>
        /// 刷新手机接听计数,不分管理员客户端还是台长端
        /// </summary>
        public static event EventHandler OnRefreshCSManualReceiveRobotChatCountData
        {
            // Delegate.Combine appends, so handlers are invoked in subscription order, and adding
            // the same handler twice makes it run twice per raise.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshCSManualReceiveRobotChatCountData = (EventHandler)Delegate.Combine(onRefreshCSManualReceiveRobotChatCountData, value); }
            // Each Remove takes out only one copy, so a handler added twice has to be removed
            // twice before it stops running.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshCSManualReceiveRobotChatCountData = (EventHandler)Delegate.Remove(onRefreshCSManualReceiveRobotChatCountData, value); }
        }

        /// <summary>
        /// 操作员数据权限改变通知(权限树X权限树),来自管理员客户端
        /// </summary>
        public static event EventHandler OnRefreshOperatorData_OperatorQuanXianChanged
        {
            // Combine builds a new delegate instead of changing the old one, so a raiser that
            // already copied the field keeps invoking the previous handler set.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshOperatorDataOperatorQuanXianChanged = (EventHandler)Delegate.Combine(onRefreshOperatorDataOperatorQuanXianChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshOperatorDataOperatorQuanXianChanged = (EventHandler)Delegate.Remove(onRefreshOperatorDataOperatorQuanXianChanged, value); }
        }

        /// <summary>
        /// 操作员数据变化:当管理员修改或者增加系统账号时发生,来自管理员客户端
        /// </summary>
        public static event EventHandler OnRefreshOperatorData_RebuildChatNode
        {
            // Combining a null handler leaves the field as it was, so subscribing null is
            // harmless.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshOperatorDataRebuildChatNode = (EventHandler)Delegate.Combine(onRefreshOperatorDataRebuildChatNode, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshOperatorDataRebuildChatNode = (EventHandler)Delegate.Remove(onRefreshOperatorDataRebuildChatNode, value); }
        }

        /// <summary>
        /// 操作员数据变化:管理员修改了快捷回复的话术数据,主要是公共快捷回复被改诶,此时,需要广播,各个操作员的快捷回复区域也会发生变化
        /// </summary>
        public static event EventHandler OnRefreshOperatorData_RebuildQuickReplyData
        {
            // Any number of subscribers can attach; the field grows into one multicast delegate
            // that calls them all in order.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshOperatorDataRebuildQuickReplyData = (EventHandler)Delegate.Combine(onRefreshOperatorDataRebuildQuickReplyData, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshOperatorDataRebuildQuickReplyData = (EventHandler)Delegate.Remove(onRefreshOperatorDataRebuildQuickReplyData, value); }
        }

        /// <summary>
        /// 操作员数据变化:管理员端修改了快捷回复的分组数据
        /// </summary>
        public static event EventHandler OnRefreshOperatorData_RefreshQuickReplyData_Public
        {
            // Public and private quick-reply refreshes have separate backing fields, so
            // subscribing to one never triggers the other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshOperatorDataRefreshQuickReplyDataPublic = (EventHandler)Delegate.Combine(onRefreshOperatorDataRefreshQuickReplyDataPublic, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshOperatorDataRefreshQuickReplyDataPublic = (EventHandler)Delegate.Remove(onRefreshOperatorDataRefreshQuickReplyDataPublic, value); }
        }

        /// <summary>
        /// 操作员数据变化:不管是管理端还是职员端修改了快捷回复的分组数据,主要是为了解除textbox的绑定
        /// </summary>
        public static event EventHandler OnRefreshOperatorData_RefreshQuickReplyData_Private
        {
            // Static events keep strong references to their handlers, so a subscriber's target
            // object stays reachable until its handler is removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRefreshOperatorDataRefreshQuickReplyDataPrivate = (EventHandler)Delegate.Combine(onRefreshOperatorDataRefreshQuickReplyDataPrivate, value); }
            // Removing a handler that was never subscribed leaves the field unchanged and throws
            // nothing.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRefreshOperatorDataRefreshQuickReplyDataPrivate = (EventHandler)Delegate.Remove(onRefreshOperatorDataRefreshQuickReplyDataPrivate, value); }
        }

    }		//DealBroadcastCommand
}		//SolteTro.LR
