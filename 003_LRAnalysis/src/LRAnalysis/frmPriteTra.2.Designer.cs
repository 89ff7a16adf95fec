using Net.HtmlUI;
using Chromium.Remote.Event;
namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetDownloadPurview(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.RunScript(string.Concat("dvbCXiwYQFAdjwCXchl8(VTYyUoklHzRkGUUit0V('", LRAnalysis.Code.PublicClass.LRDownLoadExcelPurview ? "true" : "false", "'));"));
        }
    }
}
