/*
 * Answers a page callback by passing the shared Excel-download permission flag back to page
 * script.
 */
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;

namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {
        private void CheckDownExcelPurview(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The flag is written as a JavaScript true or false literal inside the call text.
            ExecuteJs("TO_BE_CONTINUED(" + (PublicClass.LRDownLoadExcelPurview ? "true" : "false") + ")");
        }
    }
}
