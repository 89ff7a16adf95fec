/*
 * Answers a browser-side script request by running a script in this form, built from three
 * looked-up strings whose middle part depends on the download-permission flag.
 */
using Chromium.WebBrowser;
using Net.HtmlUI;
using Net.HtmlUI.Model;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadPurviewRequested(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs f)
        {
            // The flag is read on every call, so a change to it shows on the next request.
            ExecuteScript(this, ConcatStrings(GetString(5858), LRAnalysis.Code.PublicClass.LRDownLoadExcelPurview ? GetString(5934) : GetString(5928), GetString(5018)));
        }
    }
}
