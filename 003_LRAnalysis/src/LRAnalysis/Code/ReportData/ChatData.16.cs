/*
 * Declares three plain nested data types inside ChatData that hold chat counters grouped by source
 * and day, by source alone, or by talk page and day. All three carry the same integer counters and
 * a turneffect map, and none holds logic of its own.
 */
using System;
using System.Collections.Generic;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// Holds the same counters as SourceChat plus sdate, so each instance covers one source on
        /// one date.
        /// </summary>
        class SourceChatDay
        {
            public DateTime sdate { get; set; }
            public String source { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
            /// <summary>
            /// There is no initializer, so this stays null until a dictionary is assigned, and
            /// adding entries first would throw.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }

        /// <summary>
        /// Has no date field, so an instance is not tied to a single day.
        /// </summary>
        class SourceChat
        {
            public String source { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
            /// <summary>
            /// Like the daily version, this starts as null and must be assigned before use.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }

        partial class TalkPageChatDay
        {
            public DateTime sdate { get; set; }
            public String talkpage { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int fknocount { get; set; }
            public int kfnocount { get; set; }
            public int kfnotaccepted { get; set; }
            public Dictionary<int, int> turneffect { get; set; }
        }
    }
}
