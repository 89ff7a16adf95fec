/*
 * Keeps per-keyword chat statistics in two private nested types of KeywordData. KeywordAnalysisDay
 * is one row of counts for a date, keyword, source and area, plus a map from conversion level to
 * session count. KeywordAnalysis holds the same kind of counters for a keyword and source only.
 */
using System;
using System.Collections.Generic;

namespace CymeRia.Code.ReportData
{
    #region 关键词分析
    public partial class KeywordData
    {
        #region 内部类
        /// <summary>
        /// Each instance is identified by the combination of sdate, keyword, source and area, and
        /// the other properties count events for that combination.
        /// </summary>
        private class KeywordAnalysisDay//关键词分析（按天）
        {
            public DateTime sdate { get; set; }
            public string keyword { get; set; }
            public string source { get; set; }
            public string area { get; set; }
            public int visitorcount { get; set; }//访客量
            public int talkcount { get; set; }//会话量
            public int cpv { get; set; }//关联浏览
            public int requestcount { get; set; }//发起对话
            public int invitecount { get; set; }//被邀请
            public int successcount { get; set; }//成功邀请
            public int pcount { get; set; }//咨询人数
            public int hcount { get; set; }//有效咨询人数
            public int jcount { get; set; }//截流人数
            public int fknocount { get; set; }//访客未发起咨询
            public int kfnocount { get; set; }//客服未新接待
            public int kfnotaccepted { get; set; }//邀请后未接待
            public Dictionary<int,int> turneffect { get; set; }//转化效果(会话信息转化级别，会话数)
            /// <summary>
            /// Starts every counter at zero and gives turneffect an empty dictionary, so entries
            /// can be added to the map of a new row without a null check.
            /// </summary>
            public KeywordAnalysisDay()//构造方法
            {
                visitorcount = 0;
                talkcount = 0;
                cpv = 0;
                requestcount = 0;
                invitecount = 0;
                successcount = 0;
                pcount = 0;
                hcount = 0;
                jcount = 0;
                fknocount = 0;
                kfnocount = 0;
                kfnotaccepted = 0;
                turneffect = new Dictionary<int, int>();
            }
        }
        private partial class KeywordAnalysis ///关键词会话分析
        {
            /// <summary>
            /// Unlike KeywordAnalysisDay, there is no date or area field here, only keyword and
            /// source.
            /// </summary>
            private string analysisKeyword;
            private string analysisSource;
            private int visitorCount;
            private int talkCount;
            private int cpv2;
            private int requestCount;
            private int inviteCount;
            private int successCount;
            private int pCount;
            private int hCount;
            private int jCount;
            private int fknoCount;
            private int kfnoCount;
            private int kfnotAccepted;
            /// <summary>
            /// Has no initializer, so it stays null until assigned, unlike turneffect in
            /// KeywordAnalysisDay.
            /// </summary>
            private Dictionary<int, int> turnEffectByTurn;
        }
        #endregion
    }
    #endregion
}
