/*
 * Answers a page's export-permission request by calling back the script function it names with
 * "export" or an empty string.
 */
namespace LRAnalysis
{
    public class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        private void OnExportPurviewRequested(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument names the callback, so "f" runs f('export') when
            // LRDownLoadExcelPurview is true and f('') otherwise.
            this.ExecuteScript(e.Arguments[0] + "('"+ (Code.PublicClass.LRDownLoadExcelPurview ? "export" : "") + "')");
        }
    }
}
