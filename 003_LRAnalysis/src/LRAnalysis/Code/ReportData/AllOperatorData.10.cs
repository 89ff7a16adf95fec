using System;
using System.Collections.Generic;
using LRAnalysis.Code.ReportData;//数据结构引用
using System.Data.SQLite;//SQLite引用
using System.Data;//引入DataTable 
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 所有客服相关统计数据
    /// </summary>
    public partial class AllOperatorData
    {
        /// <summary>
        /// 客服聊天日常数据（按天统计）：主要用于刷新速度
        /// </summary>
        private class OperatorChatDay
        {
            /// <summary>
            /// 服务开始时间
            /// </summary>
            public DateTime sdate { get; set; }
            /// <summary>
            /// 客服名称
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 访客数
            /// </summary>
            public int visitorcount { get; set; }
            /// <summary>
            /// 会话量
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 会话时长（秒）
            /// </summary>
            public int talktime { get; set; }
            /// <summary>
            /// 消息总数
            /// </summary>
            public int msgcount { get; set; }
            /// <summary>
            /// 续接会话数
            /// </summary>
            public int pcount { get; set; }
            /// <summary>
            /// 便捷短语数
            /// </summary>
            public int hcount { get; set; }
            /// <summary>
            /// 转接会话数
            /// </summary>
            public int jcount { get; set; }
            /// <summary>
            /// 访客未回复
            /// </summary>
            public int fknocount { get; set; }
            /// <summary>
            /// 客服未回复
            /// </summary>
            public int kfnocount { get; set; }
            /// <summary>
            /// 客服未接受
            /// </summary>
            public int kfnotaccepted { get; set; }
            /// <summary>
            /// 转接量
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
            /// <summary>
            /// 评价类型,0非常不满意，1 不满意，2 一般，3 满意，4非常满意，5 未评价
            /// </summary>
            public Dictionary<string, int> evaluation { get; set; }
        }


        /// <summary>
        /// 客服服务质量统计：主要用于统计客服的被访问天数的时间长短
        /// </summary>
        private class OperatorQuality
        {
            /// <summary>
            /// 客服名称
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 会话量
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 会话时长（秒）
            /// </summary>
            public int talktime { get; set; }
            /// <summary>
            /// 消息总数
            /// </summary>
            public int msgcount { get; set; }
            /// <summary>
            /// 在线时长
            /// </summary>
            public double onlinecount { get; set; }
            /// <summary>
            /// 忙碌数
            /// </summary>
            public double busycount { get; set; }
            /// <summary>
            /// 离开时长
            /// </summary>
            public double awaycount { get; set; }

        }

        /// <summary>
        /// 客服评价结果日统计表
        /// </summary>
        private class OperatorEvaliateDay
        {
            /// <summary>
            /// 服务开始时间
            /// </summary>
            public DateTime sdate { get; set; }
            /// <summary>
            /// 客服名称
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 评价类型,0非常不满意，1 不满意，2 一般，3 满意，4非常满意，5 未评价
            /// </summary>
            public Dictionary<string, int> evaluation { get; set; }
        }

        /// <summary>
        /// 客服评价结果统计表
        /// </summary>
        private class OperatorEvaliate
        {

            /// <summary>
            /// 客服名称
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 评价类型,0非常不满意，1 不满意，2 一般，3 满意，4非常满意，5 未评价
            /// </summary>
            public Dictionary<string, int> evaluation { get; set; }
        }


        /// <summary>
        /// 客服会话标注日统计表
        /// </summary>
        private class OperatorTalkMarkDay
        {
            /// <summary>
            /// 服务开始时间
            /// </summary>
            public DateTime sdate { get; set; }
            /// <summary>
            /// 客服名称
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 访客数
            /// </summary>
            public int visitorcount { get; set; }
            /// <summary>
            /// 会话量
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 续接会话数
            /// </summary>
            public int pcount { get; set; }
            /// <summary>
            /// 便捷短语数
            /// </summary>
            public int hcount { get; set; }
            /// <summary>
            /// 转接会话数
            /// </summary>
            public int jcount { get; set; }
            /// <summary>
            /// 访客未回复
            /// </summary>
            public int fknocount { get; set; }
            /// <summary>
            /// 客服未回复
            /// </summary>
            public int kfnocount { get; set; }
            /// <summary>
            /// 客服未接受
            /// </summary>
            public int kfnotaccepted { get; set; }
            /// <summary>
            /// 转接量
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }

        /// <summary>
        /// 客服会标注统计表
        /// </summary>
        private partial class OperatorTalkMark
        {
            /// <summary>
            /// 访客数
            /// </summary>
            private int talkMarkVisitorTotal;
            /// <summary>
            /// 会话量
            /// </summary>
            private int talkCount;
            /// <summary>
            /// 续接会话数
            /// </summary>
            private int proposalCount;
            /// <summary>
            /// 便捷短语数
            /// </summary>
            private int holdCount;
            /// <summary>
            /// 转接会话数
            /// </summary>
            private int joinCount;
            /// <summary>
            /// 访客未回复
            /// </summary>
            private int firstKnockCount;
            /// <summary>
            /// 客服未回复
            /// </summary>
            private int followUpKnockCount;
            /// <summary>
            /// 客服未接受
            /// </summary>
            private int followUpAcceptedCount;
            /// <summary>
            /// 转接量
            /// </summary>
            private Dictionary<int, int> talkMarkTurnEffectMap;
            /// <summary>
            /// 客服名称
            /// </summary>
            private string operatorName;
        }
    }
}
