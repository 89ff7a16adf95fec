/*
 * Syncs source-visitor data one day at a time over a date range on a BackgroundWorker, and turns a
 * referrer string into a bare domain. StartSyncSourceVisitorsData gets the days from getDateRange
 * and passes each day, with the worker, to SyncSourceVisitorsData.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LRAnalysis.Code.Login;
using LRAnalysis.DBUtility;
using LRAnalysis.Code.DimInfo;
using System.Windows.Forms;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {



        public void StartSyncSourceVisitorsData(DateTime dtStart, DateTime dtEnd, System.ComponentModel.BackgroundWorker worker)
        {
            List<DateTime> days = getDateRange(dtStart, dtEnd);
            bool blSTOP = false;
            foreach (DateTime dt in days)
            {
                // Cancellation is checked only before each day starts, so a day already being
                // synced runs to the end before the loop stops.
                blSTOP = worker.CancellationPending;
                if (blSTOP)
                {
                    break;
                }
                SyncSourceVisitorsData(dt, worker);
            }
        }

        static string GetDomainURL(object strRefer)
        {
            int iStart;
            bool done1;
            string strURL = "";
            if (strRefer != null)
            {
                if (strRefer.ToString().IndexOf("www") > -1)
                {
                    strRefer = strRefer.ToString().Replace("http://", "").Replace("www.", "");
                    done1 = false;
                    // Both branches break, so this loop runs only once.
                    while (done1 == false)
                    {
                        iStart = strRefer.ToString().IndexOf("/");
                        // With no slash left, the whole remaining string is the domain.
                        if (iStart == -1)
                        {
                            strURL = strRefer.ToString();
                            break;
                        }
                        else
                        {
                            strURL = strRefer.ToString().Substring(0, iStart);
                            break;
                        }
                    }
                }
                else
                {
                    strURL = "";
                }
            }
            else
            {
                strURL = "";
            }
            return strURL;
        }


    }
}
