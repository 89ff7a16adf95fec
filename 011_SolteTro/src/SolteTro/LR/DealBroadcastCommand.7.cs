/*
 * Sets the starting values of the class's static switches for broadcast command handling: which
 * checks, sends and receives are enabled, which log categories are written, and the paired state
 * flags and lock objects.
 */
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
    /// <summary>
    /// 广播指令处理
    /// </summary>
    public partial class DealBroadcastCommand
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so every
        /// switch below has a known value from first use.
        /// </summary>
        static DealBroadcastCommand()
        {
            #region [*******处理广播指令开关相关*******]
            DealBroadcastCommand.IsOpenBroadcastCommandFunc = true;
            DealBroadcastCommand.IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc = true;
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Check_SwtSetting = true;
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Check_RobotSetting = true;
            // Sending with the Swt setting starts disabled, while its check and receive switches
            // start enabled.
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Send_SwtSetting = false;
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Send_RobotSetting = true;
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Receive_SwtSetting = true;
            DealBroadcastCommand.IsOpenBroadcastCommandFunc_Receive_RobotSetting = true;
            #endregion

            #region [*******处理广播指令日志相关*******]
            DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Success = true;
            DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Error = true;
            DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Exception = true;
            // Of the four log categories, only the not-supported one starts off.
            DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_NotSupport = false;
            #endregion

            // Each of these state flags starts false and is paired with its own lock object rather
            // than one shared lock.
            DealBroadcastCommand.broadcastSwitchLoaded = false;
            DealBroadcastCommand.broadcastSwitchLock = new object();
            DealBroadcastCommand.dataChangedSwitchLoaded = false;
            DealBroadcastCommand.dataChangedSwitchLock = new object();
            DealBroadcastCommand.isRunningRobotChatTask = false;
            DealBroadcastCommand.robotChatTaskLock = new object();
            DealBroadcastCommand.compareSwitchLoaded = false;
            DealBroadcastCommand.compareSwitchLock = new object();

            #region [*******处理广播指令数据对比日志相关*******]
            // Both data-comparison switches start off.
            DealBroadcastCommand.IsOpenSettingCompareDataSwitch = false;
            DealBroadcastCommand.IsOpenSettingCompareDataLog = false;
            #endregion
        }

        /// <summary>
        /// Public parameterless constructor; it sets no instance state.
        /// </summary>
        public DealBroadcastCommand()
        {
        }
    }

}
