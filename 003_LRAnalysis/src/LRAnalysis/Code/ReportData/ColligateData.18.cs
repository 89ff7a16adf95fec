using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SQLite;
using LRAnalysis.Code.ReportData;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// Figures for one source on one day, with sdate and source together identifying the row.
        /// The per-source totals class carries only visitor and talk counts. CostPerVisit is an
        /// int, so an average such as 7 over 2 cannot keep its fraction. turneffect has no
        /// initializer and stays null until assigned.
        /// </summary>
        private class IntegratedSourceDay
        {
            /// <summary>
            /// 天数
            /// </summary>
            public DateTime sdate { get; set; }

            /// <summary>
            /// 来源
            /// </summary>
            public string source { get; set; }

            /// <summary>
            /// 到访量
            /// </summary>
            public int visitorcount { get; set; }

            /// <summary>
            /// 开展量
            /// </summary>
            public int talkcount { get; set; }

            /// <summary>
            /// 每场平均
            /// </summary>
            public int CostPerVisit { get; set; }

            /// <summary>
            /// 领取量
            /// </summary>
            public int requestcount { get; set; }

            /// <summary>
            /// 邀约量
            /// </summary>
            public int invitecount { get; set; }

            /// <summary>
            /// 成单量
            /// </summary>
            public int successcount { get; set; }

            /// <summary>
            /// 渲染转化
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }

        private partial class IntegratedSource
        {
            /// <summary>
            /// 来源
            /// </summary>
            public string source { get; set; }

            /// <summary>
            /// 到访量
            /// </summary>
            public int visitorcount { get; set; }

            /// <summary>
            /// 开展量
            /// </summary>
            public int talkcount { get; set; }
        }
    }
}
