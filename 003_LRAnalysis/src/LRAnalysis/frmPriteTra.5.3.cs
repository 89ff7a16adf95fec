/*
 * Sets a page-side JavaScript flag to the current Excel download permission when the page invokes
 * this handler.
 */
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void CheckDownExcelPurview(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Builds a self-invoking script that assigns LRDownloadExcelFlag 1 when downloads are
            // permitted, otherwise 0.
            string evalCode =
                "(function(){" +
                "    LRDownloadExcelFlag=" +
                (PublicClass.LRDownLoadExcelPurview ? "1" : "0") +
                ";})();";

            SyncExecuteJavaScript(this, evalCode);
        }
    }
}
