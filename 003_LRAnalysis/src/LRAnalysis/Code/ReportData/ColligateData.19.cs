/*
 * Holds aggregate counters for ColligateData as plain mutable holder types, grouped by source, by
 * domain or department with and without a day, and by area and day. The int counters start at
 * zero. The string, DateTime and dictionary members keep their defaults (null, DateTime.MinValue,
 * null) until assigned. No member here computes, checks or totals anything; every value is only
 * what was last stored.
 */
using System;
using System.Collections.Generic;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        private partial class IntegratedSource
        {
            /// <summary>
            /// CostPerView reads and writes the field costPerVisitValue, so both names refer to one
            /// stored value.
            /// </summary>
            public int CostPerView { get { return costPerVisitValue; } set { costPerVisitValue = value; } }

            public int requestcount { get { return requestCountValue; } set { requestCountValue = value; } }

            public int invitecount { get { return inviteCountValue; } set { inviteCountValue = value; } }

            public int successcount { get { return successCountValue; } set { successCountValue = value; } }

            /// <summary>
            /// The setter keeps the passed dictionary reference itself rather than a copy, so later
            /// changes made through either reference show in both.
            /// </summary>
            public Dictionary<int, int> turneffect { get { return turnEffectMap; } set { turnEffectMap = value; } }
        }

        /// <summary>
        /// Same counters as IntegratedDomain, plus sdate so one domain can hold a separate row per
        /// day.
        /// </summary>
        private class IntegratedDomainDay
        {
            public DateTime sdate { get; set; }

            public string domain { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int CostPerView { get; set; }

            public int requestcount { get; set; }

            public int invitecount { get; set; }

            public int successcount { get; set; }

            /// <summary>
            /// Stays null until assigned, so reading or adding entries first throws
            /// NullReferenceException.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }

        private class IntegratedDomain
        {
            public string domain { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int CostPerView { get; set; }

            public int requestcount { get; set; }

            public int invitecount { get; set; }

            public int successcount { get; set; }

            public Dictionary<int, int> turneffect { get; set; }
        }

        /// <summary>
        /// department is an int here, unlike the string domain key in the domain types.
        /// </summary>
        private class IntegratedDepartmentDay
        {
            public DateTime sdate { get; set; }

            public int department { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int CostPerView { get; set; }

            public int requestcount { get; set; }

            public int invitecount { get; set; }

            public int successcount { get; set; }

            public Dictionary<int, int> turneffect { get; set; }
        }

        private class IntegratedDepartment
        {
            public int department { get; set; }

            public int visitorcount { get; set; }

            public int talkcount { get; set; }

            public int CostPerView { get; set; }

            public int requestcount { get; set; }

            public int invitecount { get; set; }

            public int successcount { get; set; }

            public Dictionary<int, int> turneffect { get; set; }
        }

        private partial class IntegratedAreaDay
        {
            /// <summary>
            /// These fields have no accessors in this part of IntegratedAreaDay, so only its own
            /// members can read or set them.
            /// </summary>
            private DateTime sdateValue;

            private string areaName;

            private int visitorTotal;

            private int talkTotal;

            private int cpvTotal;

            private int requestTotal;

            private int inviteTotal;

            private int successTotal;

            /// <summary>
            /// Null until assigned, like turneffect in the other types.
            /// </summary>
            private Dictionary<int, int> turnEffectMap;
        }
    }
}
