/*
 * Runs the keyword-analysis sync for each date that KeywordFormatter.Instance.GetMonthsBetween
 * yields for the given range, in order, and stops early if the background worker asks to cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LRAnalysis.Code;
using LRAnalysis.Code.Control;
using LRAnalysis.Code.Model;
using System.Data.SQLite;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.ComponentModel;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class KeywordData
    {
        public void StartSyncKeywordAnalysisData(DateTime dtStart, DateTime dtEnd,BackgroundWorker worker)
        {
            foreach (DateTime datakeywordmonth in KeywordFormatter.Instance.GetMonthsBetween(dtStart, dtEnd))
            {
                // Cancellation is checked only before each call, not while SyncKeywordAnalysisData
                // is running.
                if (worker.CancellationPending == true)
                {
                    return;
                }
                SyncKeywordAnalysisData(datakeywordmonth,worker);
            }
        }
        /// <summary>
        /// Runs once, before first use of the class, so these static fields are shared by every
        /// instance.
        /// </summary>
        static KeywordData()
        {
            o_SourceVisitors = new object();
            m_listKeywordAnalysisDay = new List<KeywordAnalysisDay>();
        }

    }
}
