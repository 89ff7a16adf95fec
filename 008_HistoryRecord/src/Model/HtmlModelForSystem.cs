using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using System.Collections.Generic;

namespace HistoryRecord.Model
{
    /// <summary>
    /// 导出html页面相关数据
    /// </summary>
    public class HtmlModelForSystem
    {
        /// <summary>
        /// 友情链接
        /// </summary>
        public string FriendLink { get; set; }

        /// <summary>
        /// 来源信息 列表
        /// </summary>
        public List<TrackInfo> AccessInfoList = new List<TrackInfo>();

        /// <summary>
        /// This has no initializer, so it stays null until it is assigned, unlike AccessInfoList
        /// above, which starts as an empty list. Code that reads both lists must handle null here.
        /// AccessInfoList is a public field rather than a property, so tools that only look at
        /// properties will skip it. Every int figure in this class starts at zero and every Explain
        /// string starts as null. An exported report therefore cannot tell a figure that was never
        /// filled in from a real count of zero.
        /// </summary>
        public List<string> AccessSourceList { get; set; }

        /// <summary>
        /// 来源分析
        /// </summary>
        public int Source_Url { get; set; }
        /// <summary>
        /// 来源分析
        /// </summary>
        public int Source_SearchEngines { get; set; }
        /// <summary>
        /// 来源分析
        /// </summary>
        public int Source_ExternalLinksEnter { get; set; }
        /// <summary>
        /// 来源分析
        /// </summary>
        public string Source_Explain { get; set; }


        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public int ChatEffect_NoChat { get; set; }//  未聊天
        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public int ChatEffect_Invalid { get; set; }//   无效聊天
        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public int ChatEffect_Normal { get; set; }//     一般
        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public int ChatEffect_Good { get; set; }//      显好
        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public int ChatEffect_VeryGood { get; set; }//  非常好
        /// <summary>
        /// 聊天效果统计表
        /// </summary>
        public string ChatEffect_Explain { get; set; }

        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_ActiveDialogue { get; set; }//       主动对话
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_GuestSendInformation { get; set; }//  访客发送信息
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_EveryConversation { get; set; }//     平均每段对话
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_SingleDialogue { get; set; }//        单次对话
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_SmallDialogue { get; set; }//         小段对话
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public int ChatStatistics_SentInformation { get; set; }//       发送信息
        /// <summary>
        /// 聊天统计表
        /// </summary>
        public string ChatStatistics_Explain { get; set; }//             说明

        /// <summary>
        /// 对话邀请统计表
        /// </summary>
        public int Invitation_AcceptInvitation { get; set; }//   接受邀请
        /// <summary>
        /// 对话邀请统计表
        /// </summary>
        public int Invitation_RefusingInvitation { get; set; }//  拒绝邀请
        /// <summary>
        /// 对话邀请统计表
        /// </summary>
        public string Invitation_Explain { get; set; }


        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public int Visit_AccumulativeTime { get; set; }//   累计时间
        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public int Visit_AccumulativePageTime { get; set; }//  累计页面时间
        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public int Visit_AverageEachTimePageTime { get; set; }//  平均每次页面时间
        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public int Visit_LargePages { get; set; }//  大页数
        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public int Visit_SmallPages { get; set; }//  小页数
        /// <summary>
        /// 访问数据统计表
        /// </summary>
        public string Visit_Explain { get; set; }//  说明
    }
}
