/*
 * Carries the state of one visitor's switch between stages of the assigned reply-script data: the
 * target department or agent IDs, the visitor's data row, the script currently in use, the switch
 * mode and kind, and flags and counters for progress. The class holds data only, and its
 * constructor gives every property a defined starting value.
 */
using System;
using System.Data;
namespace SolteTro.LR
{

    /// <summary>
    /// 切换话术数据类型
    /// 
    /// </summary>
    public class ModChangeHuaShuDataByHuanJie_Single
    {
        /// <summary>
        /// 要切换到部门ID,如果是普通客服，则表示CID
        /// </summary>
        public string VisitorCID { get; set; }
        /// <summary>
        /// 要切换到的客服ID
        /// </summary>
        public string VisitorSID { get; set; }

        /// <summary>
        /// 物理访客消息行数据
        /// </summary>
        public DataRow DataRowVisitorInfo { get; set; }

        /// <summary>
        /// 当前访客所分配的话术数据
        /// </summary>
        public ModTuoGuanRobotCurrentUseHuaShuInfo CurrentUseHuaShuInfo { get; set; }

        /// <summary>
        /// 切换环节模式。|1手动点击上级工具栏环节切换|2选择客服转移环节
        /// </summary>
        public int ChangeHuanJieMode { get; set; }
        /// <summary>
        /// 切换环节类型。|2转出其他客服环节|4转到机器人环节
        /// </summary>
        public int ChangeHuanJieKind { get; set; }

        /// <summary>
        /// 当前访客下是否有消息
        /// </summary>
        public bool IsCurrentHasVisitorMsg { get; set; }

        /// <summary>
        /// 当前处理中，是否已经回复过访客消息
        /// </summary>
        public bool IsCurrentDealHasResponsedMsgData { get; set; }
        /// <summary>
        /// 是否已经，正常进行重置环节号处理
        /// </summary>
        public bool IsHasDealResetHuaShuStepIndex { get; set; }

        /// <summary>
        /// 正在处理切换的话术数据ID
        /// </summary>
        public string CurrentUseHuaShuDataID { get; set; }

        /// <summary>
        /// 当前话术数据下的消息数
        /// </summary>
        public int CurrentVisitorMsgCount { get; set; }

        /// <summary>
        /// 最后的访客提问时间
        /// </summary>
        public DateTime LastVisitorMsgTime { get; set; }

        /// <summary>
        /// 是否需要强制释放该访客的话术挂起状态
        /// </summary>
        public bool IsNeedForceReleaseVisitorHuaShuHangUpState { get; set; }

        /// <summary>
        /// 是否需要强制将该话术，不再进行轮循动作了
        /// |true表示强制跳出该话术的消息地方了
        /// </summary>
        public bool IsJumpCurrentHuaShuMsgState { get; set; }

        /// <summary>
        /// Sets every property to a known "not yet set" value, so a caller can tell which values
        /// were filled in.
        /// </summary>
        public ModChangeHuaShuDataByHuanJie_Single()
        {
            // The ID strings start as empty rather than null, so string comparisons on them need
            // no null check.
            VisitorCID = string.Empty;
            VisitorSID = string.Empty;
            // The row and the script info stay null until assigned, so readers must check for null
            // before using them.
            DataRowVisitorInfo = null;
            CurrentUseHuaShuInfo = null;

            // -1 lies outside both documented value sets (mode 1 or 2, kind 2 or 4), so it marks a
            // mode or kind that has not been chosen.
            ChangeHuanJieMode = -1;
            ChangeHuanJieKind = -1;

            IsCurrentHasVisitorMsg = false;
            IsCurrentDealHasResponsedMsgData = false;
            IsHasDealResetHuaShuStepIndex = false;
            CurrentUseHuaShuDataID = string.Empty;

            // With a count of 0 and a time of DateTime.MinValue, no visitor message has been
            // recorded yet; any real message time is later than this value.
            CurrentVisitorMsgCount = 0;
            LastVisitorMsgTime = DateTime.MinValue;
            IsNeedForceReleaseVisitorHuaShuHangUpState = false; ;

            // All processing flags start false, so no release, jump or reset step counts as done
            // until code sets it.
            IsJumpCurrentHuaShuMsgState = false;
        }
    }
}
