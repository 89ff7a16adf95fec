/*
 * Declares a serializable struct that groups eleven untyped ArrayList fields, plus two enums: one
 * for when a service-center notice is sent and one for the kind of usage check. The struct holds
 * no logic, and nothing in the shown code connects it to the enums.
 */
using System;
using SolteTro.LR;
using System.Collections;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    #region 1.0 RecordsFilters：

    /// <summary>
    /// Because this is a struct, its default value leaves every list null, so each list must be
    /// allocated before use. Copying the struct copies only the references, so the copies share the
    /// same lists.
    /// </summary>
    [Serializable]
    public struct RecordsFilters {
        public System.Collections.ArrayList friendlink;
        public System.Collections.ArrayList searchlink;
        public System.Collections.ArrayList searchkey;
        public System.Collections.ArrayList ipfrom;
        public System.Collections.ArrayList pageurl;
        public System.Collections.ArrayList pingjias;
        public System.Collections.ArrayList resolution;
        /// <summary>
        /// These four prefixed lists mirror friendlink, searchlink, searchkey and pageurl only;
        /// ipfrom, pingjias and resolution have no such counterpart.
        /// </summary>
        public System.Collections.ArrayList visitorfirstmsg_friendlink;
        public System.Collections.ArrayList visitorfirstmsg_searchlink;
        public System.Collections.ArrayList visitorfirstmsg_searchkey;
        public System.Collections.ArrayList visitorfirstmsg_pageurl;
    }

    #endregion

    #region 直播相关的实体类

    /// <summary>
    /// 发送服务中心公告：枚举类型
    /// </summary>
    public enum SendServiceCenterNoticeTypeEnum {
        /// <summary>
        /// Zero is the enum's default, so an unset value means immediate sending.
        /// </summary>
        SendImmediately = 0,//立即发送
        SendBySetTimePeriod = 1,//按设置的时间段发送
    }

    /// <summary>
    /// 使用时间限制：枚举类型
    /// </summary>
    public enum UseCheckParamKindEnum {
        /// <summary>
        /// 获取参数数据检查次数
        /// </summary>
        GetParamDataCheck = 1,
        /// <summary>
        /// 发送广播检查次数
        /// </summary>
        SendBroadcastCommandCheck = 2,
        /// <summary>
        /// 接收广播检查
        /// </summary>
        ReceiveBroadcastCommandCheck = 3,
    }

    #endregion
}
