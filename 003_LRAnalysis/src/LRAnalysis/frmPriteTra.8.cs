/*
 * Answers a V8 handler call from the page by running a script whose text depends on the
 * PublicClass.LRDownLoadExcelPurview flag.
 */
using System.Runtime.CompilerServices;
using Chromium.Remote.Event;
using Net.HtmlUI;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
         [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDownExcelPurview(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The flag picks one of two decoded middle pieces, and the three joined pieces run as
            // script on this form's page.
            RunPageScript(this, JoinText(DecodeText(6556), LRAnalysis.Code.PublicClass.LRDownLoadExcelPurview ? DecodeText(6632) : DecodeText(6626), DecodeText(5716)));
        }
    }
}
