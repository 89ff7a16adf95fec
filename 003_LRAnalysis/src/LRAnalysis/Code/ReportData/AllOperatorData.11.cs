/*
 * Holds per-operator counter records nested in AllOperatorData for report building.
 * OperatorTalkMark exposes short lowercase properties that read and write its own fields, plus a
 * map of int keys to int counts that is created empty at construction. OperatorFirstDay and
 * OperatorInDay carry the same counters as OperatorFirst and OperatorIn but add a DateTime, so
 * each instance holds one operator's figures for one date. These are plain state holders that
 * callers fill by setting properties.
 */
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        private partial class OperatorTalkMark
        {
            /// <summary>
            /// Each property only forwards to a field, so setting the property and setting the
            /// field change the same storage. Renaming a property changes the name Newtonsoft.Json
            /// writes by default, not the stored data.
            /// </summary>
            public string oname { get { return operatorName; } set { operatorName = value; } }
            public int visitorcount { get { return talkMarkVisitorTotal; } set { talkMarkVisitorTotal = value; } }
            public int talkcount { get { return talkCount; } set { talkCount = value; } }
            public int pcount { get { return proposalCount; } set { proposalCount = value; } }
            public int hcount { get { return holdCount; } set { holdCount = value; } }
            public int jcount { get { return joinCount; } set { joinCount = value; } }
            public int fknocount { get { return firstKnockCount; } set { firstKnockCount = value; } }
            public int kfnocount { get { return followUpKnockCount; } set { followUpKnockCount = value; } }
            public int kfnotaccepted { get { return followUpAcceptedCount; } set { followUpAcceptedCount = value; } }
            public Dictionary<int, int> turneffect { get { return talkMarkTurnEffectMap; } set { talkMarkTurnEffectMap = value; } }
            public OperatorTalkMark()
            {
                // Creating the map here lets callers add entries without a null check. Assigning
                // null later through the setter would undo that.
                this.turneffect = new Dictionary<int, int>();
            }
        }
        private class OperatorFirstDay
        {
            /// <summary>
            /// Until it is set, sdate is DateTime.MinValue, every count is 0 and oname is null. The
            /// same defaults hold for the other record classes.
            /// </summary>
            public DateTime sdate { get; set; }
            public string oname { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int invitecount { get; set; }
            public int acceptcount { get; set; }
            public int refusecount { get; set; }
            public int requestcount { get; set; }

            public OperatorFirstDay()
            {

            }
        }
        private class OperatorFirst
        {
            public string oname { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int invitecount { get; set; }
            public int acceptcount { get; set; }
            public int refusecount { get; set; }
            public int requestcount { get; set; }

            public OperatorFirst()
            {

            }
        }
        private class OperatorInDay
        {
            public DateTime sdate { get; set; }
            public string oname { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
            public int invitecount { get; set; }
            public int acceptcount { get; set; }
            public int refusecount { get; set; }
            public int requestcount { get; set; }
            public OperatorInDay()
            {

            }
        }
        private partial class OperatorIn
        {
            /// <summary>
            /// These private fields have no properties, so Newtonsoft.Json skips them by default
            /// and they do not appear in serialized output.
            /// </summary>
            private int inviteCount;
            private int acceptCount;
            private int refuseCount;
            private int requestCount;
            public string oname { get; set; }
            public int talkcount { get; set; }
            public int pcount { get; set; }
            public int hcount { get; set; }
            public int jcount { get; set; }
        }
    }
}
