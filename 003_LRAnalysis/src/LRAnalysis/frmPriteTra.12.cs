/*
 * Part of the frmPriteTra form. It decides which dynamic report columns are shown and handles the
 * export button. A click calls PublicClass.UpdateParameter with dicPara, then queues ExportReport
 * on the form's message loop with the result. ExportReport tells the page whether the export
 * worked. On success it also builds a query string from PublicClass.SourceParameter and
 * PublicClass.LandPageParameter and hands it to a script in the frame named "fMain". SetColumn
 * stands apart from this flow and sets one DynamicCol per call.
 */
using System;
using LRAnalysis.Code.ReportModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LRAnalysis.Code;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using Net.HtmlUI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Sets o.IsDisplay to true only when the column key, as a string, is one of the fixed keys
        /// below, and false otherwise. Each call sets the flag both ways, so a column hidden or
        /// shown earlier is overwritten.
        /// </summary>
        private void SetColumn(DynamicCol o)
        {
            // The allowed keys are 18 named keys plus "recruitdirecteffect1" through
            // "recruitdirecteffect252". The array is rebuilt on each call, and Contains scans it
            // linearly. To show a new column, its key must be added here.
            var cols = new string[] { "pkid", "uid", "mgrid", "curentGID", "groupid", "siteid", "mid", "leave", "isgroupfirst", "gift", "wishleave", "wishgift", "oldgift", "oldleave", "selleffect", "recruiteffectencourage", "recruiteffect", "recruitdirecteffect", "recruitdirecteffect1", "recruitdirecteffect2", "recruitdirecteffect3", "recruitdirecteffect4", "recruitdirecteffect5", "recruitdirecteffect6", "recruitdirecteffect7", "recruitdirecteffect8", "recruitdirecteffect9", "recruitdirecteffect10", "recruitdirecteffect11", "recruitdirecteffect12", "recruitdirecteffect13", "recruitdirecteffect14", "recruitdirecteffect15", "recruitdirecteffect16", "recruitdirecteffect17", "recruitdirecteffect18", "recruitdirecteffect19", "recruitdirecteffect20", "recruitdirecteffect21", "recruitdirecteffect22", "recruitdirecteffect23", "recruitdirecteffect24", "recruitdirecteffect25", "recruitdirecteffect26", "recruitdirecteffect27", "recruitdirecteffect28", "recruitdirecteffect29", "recruitdirecteffect30", "recruitdirecteffect31", "recruitdirecteffect32", "recruitdirecteffect33", "recruitdirecteffect34", "recruitdirecteffect35", "recruitdirecteffect36", "recruitdirecteffect37", "recruitdirecteffect38", "recruitdirecteffect39", "recruitdirecteffect40", "recruitdirecteffect41", "recruitdirecteffect42", "recruitdirecteffect43", "recruitdirecteffect44", "recruitdirecteffect45", "recruitdirecteffect46", "recruitdirecteffect47", "recruitdirecteffect48", "recruitdirecteffect49", "recruitdirecteffect50", "recruitdirecteffect51", "recruitdirecteffect52", "recruitdirecteffect53", "recruitdirecteffect54", "recruitdirecteffect55", "recruitdirecteffect56", "recruitdirecteffect57", "recruitdirecteffect58", "recruitdirecteffect59", "recruitdirecteffect60", "recruitdirecteffect61", "recruitdirecteffect62", "recruitdirecteffect63", "recruitdirecteffect64", "recruitdirecteffect65", "recruitdirecteffect66", "recruitdirecteffect67", "recruitdirecteffect68", "recruitdirecteffect69", "recruitdirecteffect70", "recruitdirecteffect71", "recruitdirecteffect72", "recruitdirecteffect73", "recruitdirecteffect74", "recruitdirecteffect75", "recruitdirecteffect76", "recruitdirecteffect77", "recruitdirecteffect78", "recruitdirecteffect79", "recruitdirecteffect80", "recruitdirecteffect81", "recruitdirecteffect82", "recruitdirecteffect83", "recruitdirecteffect84", "recruitdirecteffect85", "recruitdirecteffect86", "recruitdirecteffect87", "recruitdirecteffect88", "recruitdirecteffect89", "recruitdirecteffect90", "recruitdirecteffect91", "recruitdirecteffect92", "recruitdirecteffect93", "recruitdirecteffect94", "recruitdirecteffect95", "recruitdirecteffect96", "recruitdirecteffect97", "recruitdirecteffect98", "recruitdirecteffect99", "recruitdirecteffect100", "recruitdirecteffect101", "recruitdirecteffect102", "recruitdirecteffect103", "recruitdirecteffect104", "recruitdirecteffect105", "recruitdirecteffect106", "recruitdirecteffect107", "recruitdirecteffect108", "recruitdirecteffect109", "recruitdirecteffect110", "recruitdirecteffect111", "recruitdirecteffect112", "recruitdirecteffect113", "recruitdirecteffect114", "recruitdirecteffect115", "recruitdirecteffect116", "recruitdirecteffect117", "recruitdirecteffect118", "recruitdirecteffect119", "recruitdirecteffect120", "recruitdirecteffect121", "recruitdirecteffect122", "recruitdirecteffect123", "recruitdirecteffect124", "recruitdirecteffect125", "recruitdirecteffect126", "recruitdirecteffect127", "recruitdirecteffect128", "recruitdirecteffect129", "recruitdirecteffect130", "recruitdirecteffect131", "recruitdirecteffect132", "recruitdirecteffect133", "recruitdirecteffect134", "recruitdirecteffect135", "recruitdirecteffect136", "recruitdirecteffect137", "recruitdirecteffect138", "recruitdirecteffect139", "recruitdirecteffect140", "recruitdirecteffect141", "recruitdirecteffect142", "recruitdirecteffect143", "recruitdirecteffect144", "recruitdirecteffect145", "recruitdirecteffect146", "recruitdirecteffect147", "recruitdirecteffect148", "recruitdirecteffect149", "recruitdirecteffect150", "recruitdirecteffect151", "recruitdirecteffect152", "recruitdirecteffect153", "recruitdirecteffect154", "recruitdirecteffect155", "recruitdirecteffect156", "recruitdirecteffect157", "recruitdirecteffect158", "recruitdirecteffect159", "recruitdirecteffect160", "recruitdirecteffect161", "recruitdirecteffect162", "recruitdirecteffect163", "recruitdirecteffect164", "recruitdirecteffect165", "recruitdirecteffect166", "recruitdirecteffect167", "recruitdirecteffect168", "recruitdirecteffect169", "recruitdirecteffect170", "recruitdirecteffect171", "recruitdirecteffect172", "recruitdirecteffect173", "recruitdirecteffect174", "recruitdirecteffect175", "recruitdirecteffect176", "recruitdirecteffect177", "recruitdirecteffect178", "recruitdirecteffect179", "recruitdirecteffect180", "recruitdirecteffect181", "recruitdirecteffect182", "recruitdirecteffect183", "recruitdirecteffect184", "recruitdirecteffect185", "recruitdirecteffect186", "recruitdirecteffect187", "recruitdirecteffect188", "recruitdirecteffect189", "recruitdirecteffect190", "recruitdirecteffect191", "recruitdirecteffect192", "recruitdirecteffect193", "recruitdirecteffect194", "recruitdirecteffect195", "recruitdirecteffect196", "recruitdirecteffect197", "recruitdirecteffect198", "recruitdirecteffect199", "recruitdirecteffect200", "recruitdirecteffect201", "recruitdirecteffect202", "recruitdirecteffect203", "recruitdirecteffect204", "recruitdirecteffect205", "recruitdirecteffect206", "recruitdirecteffect207", "recruitdirecteffect208", "recruitdirecteffect209", "recruitdirecteffect210", "recruitdirecteffect211", "recruitdirecteffect212", "recruitdirecteffect213", "recruitdirecteffect214", "recruitdirecteffect215", "recruitdirecteffect216", "recruitdirecteffect217", "recruitdirecteffect218", "recruitdirecteffect219", "recruitdirecteffect220", "recruitdirecteffect221", "recruitdirecteffect222", "recruitdirecteffect223", "recruitdirecteffect224", "recruitdirecteffect225", "recruitdirecteffect226", "recruitdirecteffect227", "recruitdirecteffect228", "recruitdirecteffect229", "recruitdirecteffect230", "recruitdirecteffect231", "recruitdirecteffect232", "recruitdirecteffect233", "recruitdirecteffect234", "recruitdirecteffect235", "recruitdirecteffect236", "recruitdirecteffect237", "recruitdirecteffect238", "recruitdirecteffect239", "recruitdirecteffect240", "recruitdirecteffect241", "recruitdirecteffect242", "recruitdirecteffect243", "recruitdirecteffect244", "recruitdirecteffect245", "recruitdirecteffect246", "recruitdirecteffect247", "recruitdirecteffect248", "recruitdirecteffect249", "recruitdirecteffect250", "recruitdirecteffect251", "recruitdirecteffect252" };
            // The match uses default string equality, so it is exact and case-sensitive. For
            // example, "recruitdirecteffect7" is shown, "recruitdirecteffect253" is hidden, and
            // "curentgid" is hidden because the list spells it "curentGID".
            if (cols.Contains(o.ColumnKey.ToString()))
            {
                o.IsDisplay = true;
            }
            else
            {
                o.IsDisplay = false;
            }
        }
        /// <summary>
        /// Export handler. It first updates the parameters, then defers notifying the page until
        /// the handler has returned.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The bool result decides which page callback ExportReport runs. It is computed
                // here on the event thread, before anything is queued.
                bool bIsSuccess = PublicClass.UpdateParameter(dicPara);
                // BeginInvoke posts the call to the form's message queue and returns at once.
                // ExportReport therefore runs after this click handler finishes. The lambda
                // captures bIsSuccess, so the queued call sees the value computed above.
                this.BeginInvoke(new Action(() =>
                {
                    ExportReport(bIsSuccess);
                }));
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// 导出报表后通知页面
        /// </summary>
        /// <param name="bIsSuccess"></param>
        private void ExportReport(bool bIsSuccess)
        {
            // On success the page is told first, and the navigation data is sent afterwards. On
            // failure only exportFailed() is called and no parameters are built.
            if (bIsSuccess)
            {
                // Calls the page's exportSucceeded() function before the query string is built, so
                // it runs even if no "fMain" frame exists.
                ExecuteJavascript(@"exportSucceeded();");

                // Each key and value is URL-encoded separately, so characters such as '&' or '='
                // inside them cannot split the pair, and spaces become '+'. Every pair gets a
                // trailing '&', and String.Join then puts another '&' between the pairs.
                string strSource2 = String.Join("&", LRAnalysis.Code.PublicClass.SourceParameter.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + "&"));
                // Built the same way as the source string, from the landing-page parameters.
                string strBody2 = String.Join("&", LRAnalysis.Code.PublicClass.LandPageParameter.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + "&"));
                // The final string is "act=", then the source pairs, then '&', then the
                // landing-page pairs. An empty dictionary yields an empty part, but the "act="
                // prefix and the middle '&' are always present.
                string strExtraPara = "act=" + strSource2 + "&" + strBody2;

                // GetFrame returns null when the browser has no frame named "fMain". Checking
                // first avoids calling ExecuteJavaScript on a missing frame.
                bool bFlag = Chromium.Browser.GetFrame("fMain") != null;
                if (bFlag)
                {
                    // The string is placed inside single quotes as the argument of iframenav1,
                    // which is defined in the "fMain" frame rather than in the top page. The frame
                    // is looked up again here instead of reusing the frame from the check.
                    Chromium.Browser.GetFrame("fMain").ExecuteJavaScript(@"iframenav1('" + strExtraPara + "');");
                }
            }
            else
            {
                // The failure path only notifies the page. The "fMain" frame is not contacted and
                // no parameter string is built.
                ExecuteJavascript(@"exportFailed();");
            }
        }
    }
}
