/*
 * Private, mutable holders nested in ColligateData that pair a key with the same integer tallies
 * and an int-to-int dictionary. They differ only in their key: a date plus an area string, an area
 * alone, a DateTime, or an int. The last two also carry a list of strings.
 */
using LRAnalysis.Code.Model;
using System;
using System.Collections.Generic;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        private partial class IntegratedAreaDay
        {
            /// <summary>
            /// Alongside area, this date is one of the two key fields in this class.
            /// </summary>
            public DateTime sdate { get; set; }
            public string area { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int cpv { get; set; }
            public int requestcount { get; set; }
            public int invitecount { get; set; }
            public int successcount { get; set; }
            /// <summary>
            /// Not initialized here, so it stays null until a caller assigns a dictionary.
            /// </summary>
            public Dictionary<int, int> turneffect { get; set; }
        }
        /// <summary>
        /// Same tallies as IntegratedAreaDay but without a date field.
        /// </summary>
        private class IntegratedArea
        {
            public string area { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int cpv { get; set; }
            public int requestcount { get; set; }
            public int invitecount { get; set; }
            public int successcount { get; set; }
            public Dictionary<int, int> turneffect { get; set; }
        }
        private class IntegratedDayTime
        {
            public DateTime sdate { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int cpv { get; set; }
            public int requestcount { get; set; }
            public int invitecount { get; set; }
            public int successcount { get; set; }
            /// <summary>
            /// Starts as null, so a caller must create the list before adding to it.
            /// </summary>
            public List<string> listCid { get; set; }
            public Dictionary<int, int> turneffect { get; set; }
        }
        private class IntegratedTime
        {
            /// <summary>
            /// Unlike IntegratedDayTime, this key is an int rather than a DateTime.
            /// </summary>
            public int sdate { get; set; }
            public int visitorcount { get; set; }
            public int talkcount { get; set; }
            public int cpv { get; set; }
            public int requestcount { get; set; }
            public int invitecount { get; set; }
            public int successcount { get; set; }
            public List<string> listCid { get; set; }
            public Dictionary<int, int> turneffect { get; set; }
        }
    }
}
