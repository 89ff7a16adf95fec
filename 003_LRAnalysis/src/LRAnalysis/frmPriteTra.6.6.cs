/*
 * Reports the Excel download permission to the hosted page so its script can show or hide the
 * download button.
 */
using System.Runtime.CompilerServices;
using Net.HtmlUI;
using LRAnalysis.Code;
using Chromium.Remote.Event;
namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDownExcelPurview(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Writes the flag into the script call as a literal true or false.
            base.__ExecuteJS("vo.js.expainLR_DownButtonVisible(" + (PublicClass.LRDownLoadExcelPurview ? "true" : "false") + ");");
        }
    }
}
