using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 录音数据
    /// </summary>
    public partial class VoiceData
    {
        /// <summary>
        /// 录音天报表统计数据
        /// </summary>
        private partial class VoiceSourceDay
        {
            /// <summary>
            /// 咨询转化效果
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                // 读取器返回的是该行实际持有的字典实例，调用方对它增删条目会直接改变这一行的转化效果数据。
                get { return turnEffectValues; }
                // 设置器直接替换整个字典，不做复制：把同一个字典赋给两行后，它们共用同一份转化计数，赋 null 也会原样保存。
                set { turnEffectValues = value; }
            }

            /// <summary>
            /// 构造时即赋入转化效果字典，新建的天报表行在开始累加前就已有这份数据，累加代码无需先判空。
            /// </summary>
            public VoiceSourceDay()
            {
                //初始化转化效果数组
                turneffect = AnalysisHelper.GetEmptyTurnEffectArray();
            }
        }

        /// <summary>
        /// 录音来源报表统计数据
        /// </summary>
        private class VoiceSource
        {
            /// <summary>
            /// 来源
            /// </summary>
            public string source { get; set; }
            /// <summary>
            /// 访问人数
            /// </summary>
            public int visitorcount { get; set; }
            /// <summary>
            /// 咨询人数
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 对话人数
            /// </summary>
            public int supportcount { get; set; }
            /// <summary>
            /// 咨询数量
            /// </summary>
            public int voicetalkcount { get; set; }
            /// <summary>
            /// 录音数量
            /// </summary>
            public int voicecount { get; set; }
            /// <summary>
            /// 播放数量
            /// </summary>
            public int playcount { get; set; }
            /// <summary>
            /// 电话呼叫量
            /// </summary>
            public int callphonecount { get; set; }
            /// <summary>
            /// 留电人数
            /// </summary>
            public int pcount { get; set; }
            /// <summary>
            /// 总聊时长
            /// </summary>
            public int hcount { get; set; }
            /// <summary>
            /// 总输入量
            /// </summary>
            public int jcount { get; set; }
            /// <summary>
            /// 咨询转化效果
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }

            /// <summary>
            /// 来源行同样在构造时赋入转化效果字典；公开的自动属性仍可在之后被替换或被设为 null。
            /// </summary>
            public VoiceSource()
            {
                //初始化转化效果数组
                turneffect = AnalysisHelper.GetEmptyTurnEffectArray();
            }
        }

        /// <summary>
        /// 录音域名天报表统计数据
        /// </summary>
        private class VoiceDomainDay
        {
            /// <summary>
            /// 日期
            /// </summary>
            public DateTime sdate { get; set; }
            /// <summary>
            /// 域名
            /// </summary>
            public string domain { get; set; }
            /// <summary>
            /// 访问人数
            /// </summary>
            public int visitorcount { get; set; }
            /// <summary>
            /// 咨询人数
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 对话人数
            /// </summary>
            public int supportcount { get; set; }
            /// <summary>
            /// 咨询数量
            /// </summary>
            public int voicetalkcount { get; set; }
            /// <summary>
            /// 录音数量
            /// </summary>
            public int voicecount { get; set; }
            /// <summary>
            /// 播放数量
            /// </summary>
            public int playcount { get; set; }
            /// <summary>
            /// 电话呼叫量
            /// </summary>
            public int callphonecount { get; set; }
            /// <summary>
            /// 留电人数
            /// </summary>
            public int pcount { get; set; }
            /// <summary>
            /// 总聊时长
            /// </summary>
            public int hcount { get; set; }
            /// <summary>
            /// 总输入量
            /// </summary>
            public int jcount { get; set; }
            /// <summary>
            /// 咨询转化效果
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }

            /// <summary>
            /// 域名天报表行在构造时赋入转化效果字典，与来源行相同；sdate 和 domain 不在此处赋值，保持类型默认值，直到被显式设置。
            /// </summary>
            public VoiceDomainDay()
            {
                //初始化转化效果数组
                turneffect = AnalysisHelper.GetEmptyTurnEffectArray();
            }
        }

        /// <summary>
        /// 录音域名报表统计数据
        /// </summary>
        private class VoiceDomain
        {
            /// <summary>
            /// 域名
            /// </summary>
            public string domain { get; set; }
            /// <summary>
            /// 访问人数
            /// </summary>
            public int visitorcount { get; set; }
            /// <summary>
            /// 咨询人数
            /// </summary>
            public int talkcount { get; set; }
            /// <summary>
            /// 对话人数
            /// </summary>
            public int supportcount { get; set; }
            /// <summary>
            /// 咨询数量
            /// </summary>
            public int voicetalkcount { get; set; }
            /// <summary>
            /// 录音数量
            /// </summary>
            public int voicecount { get; set; }
            /// <summary>
            /// 播放数量
            /// </summary>
            public int playcount { get; set; }
            /// <summary>
            /// 电话呼叫量
            /// </summary>
            public int callphonecount { get; set; }
            /// <summary>
            /// 留电人数
            /// </summary>
            public int pcount { get; set; }
            /// <summary>
            /// 总聊时长
            /// </summary>
            public int hcount { get; set; }
            /// <summary>
            /// 总输入量
            /// </summary>
            public int jcount { get; set; }
            /// <summary>
            /// 咨询转化效果
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }

            /// <summary>
            /// 域名汇总行在构造时赋入转化效果字典，构造方式与域名天报表行一致，两者的转化效果数据起点相同。
            /// </summary>
            public VoiceDomain()
            {
                //初始化转化效果数组
                turneffect = AnalysisHelper.GetEmptyTurnEffectArray();
            }
        }

        /// <summary>
        /// 录音时段报表统计数据
        /// </summary>
        private partial class VoiceTime
        {
            /// <summary>
            /// 统计日期在此以 int 保存，而域名天报表的 sdate 是 DateTime，两类行按日期对比或合并时必须先转换。
            /// </summary>
            private int statDate;
            /// <summary>
            /// 访问人数
            /// </summary>
            private int visitorCount;
            /// <summary>
            /// 咨询人数
            /// </summary>
            private int talkCount;
            /// <summary>
            /// 对话人数
            /// </summary>
            private int supportCount;
            /// <summary>
            /// 咨询数量
            /// </summary>
            private int voiceTalkCount;
            /// <summary>
            /// 录音数量
            /// </summary>
            private int voiceCount;
            /// <summary>
            /// 播放数量
            /// </summary>
            private int playCount;
            /// <summary>
            /// 电话呼叫量
            /// </summary>
            private int callPhoneCount;
            /// <summary>
            /// 留电人数
            /// </summary>
            private int pCount;
            /// <summary>
            /// 总聊时长
            /// </summary>
            private int hCount;
            /// <summary>
            /// 总输入量
            /// </summary>
            private int jCount;
            /// <summary>
            /// 咨询转化效果
            /// </summary>
            private Dictionary<int, int> turnEffect;
        }
    }
}
