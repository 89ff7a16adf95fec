/*
 * Declares three private row types nested in ChatData, usable only inside that class. Each holds
 * the same eight integer counters, which start at zero, and they differ only in their key: a
 * department number, an integer sdate, or a DateTime sdate.
 */
using System;
using System.Collections.Generic;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        #region  部门统计

        private class DepartmentChat
        {
            public int department { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
            /// <summary>
            /// Starts as null, unlike the counters, and must be assigned before any lookup. It is
            /// the only map among the three row types.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }
        #endregion end

        private class ChatTime
        {
            /// <summary>
            /// Integer key, unlike the DateTime sdate in ChatDayTime, so rows of these two types
            /// cannot be matched without converting one key.
            /// </summary>
            public int sdate { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
        }

        private class ChatDayTime
        {
            /// <summary>
            /// Equality on DateTime includes the time of day, so rows grouped by this key only fall
            /// together per day if the time part is zero.
            /// </summary>
            public DateTime sdate { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
        }
    }
}
