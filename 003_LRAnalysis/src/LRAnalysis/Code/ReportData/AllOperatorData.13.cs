/*
 * Declares private data holders nested in AllOperatorData, visible only within that class; each
 * has only auto-properties with no logic, checks or defaults, so reference properties start null.
 */
using System;
using System.Collections.Generic;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using LRAnalysis.Code.BusinessService;
using LRAnalysis.Code.BusinessPlugin;
using LRAnalysis.Code.Base;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// Pairs one sdate, fcities, channelid and oname with a list of strResult values;
        /// Resultings stays null until a caller assigns it.
        /// </summary>
        private class OperatorInDay
        {
            public DateTime sdate { get; set; }
            public string fcities { get; set; }
            public string channelid { get; set; }
            
            public string oname
            {
                get;
                set;
            }

            public List<strResult> Resultings { get; set; }
        }
        private class OperatorContrast
        {
            public string operatorname { get; set; }

            public string value { get; set; }

            /// <summary>
            /// type is a plain int with no declared range; unset, it is 0.
            /// </summary>
            public int type { get; set; }
        }
        private class OperatorIn
        {
            /// <summary>
            /// sartyear is stored as text, so nothing here parses or checks it as a year.
            /// </summary>
            public string sartyear { get; set; }
            /// <summary>
            /// 运营商名称
            /// </summary>
            public string oname
            {
                get;
                set;
            }

            public string arrOperatorName
            {
                get;
                set;
            }
        }
    }
}
