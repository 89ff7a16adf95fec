/*
 * Declares two private nested data types inside VoiceData that hold daily voice-activity counters
 * as plain auto-properties with no logic of their own. VoiceSourceDay keys its counters by a date
 * and a source string. VoiceDayTime carries the same counters by date alone and adds an int-to-int
 * turneffect map.
 */
using Newtonsoft.Json.Linq;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Web;

namespace LRAnalysis.Code.ReportData
{
    public partial class VoiceData
    {
        private partial class VoiceSourceDay
        {
            private Dictionary<int, int> turnEffectValues;

            public DateTime sdate { get; set; }

            /// <summary>
            /// Source label that separates one day's counters from another's; VoiceDayTime has no
            /// such field.
            /// </summary>
            public string source { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int supportcount { get; set; }

            public int voicetalkcount { get; set; }

            public int voicecount { get; set; }

            public int playcount { get; set; }

            public int callphonecount { get; set; }

            public int pcount { get; set; }

            public int hcount { get; set; }

            public int jcount { get; set; }
        }
        private class VoiceDayTime
        {
            public DateTime sdate { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int supportcount { get; set; }

            public int voicetalkcount { get; set; }

            public int voicecount { get; set; }

            public int playcount { get; set; }

            public int callphonecount { get; set; }

            public int pcount { get; set; }

            public int hcount { get; set; }

            public int jcount { get; set; }

            /// <summary>
            /// Null until a caller assigns it, since the property has no initializer.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }
    }
}
