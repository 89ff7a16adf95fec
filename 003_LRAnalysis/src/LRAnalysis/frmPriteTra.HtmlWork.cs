/*
 * Lets the form call functions in its hosted page: fh passes a function text to
 * webui.ExecuteFunction, but only when webui reports the main frame, and otherwise does nothing.
 */
using System.Dynamic;
using System.Web;

using System.Windows.Forms;

using Net.HtmlUI;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.Event;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void fh(string strErrorMsg)
        {
            if (this.webui.IsMainFrame() == true)
            this.webui.ExecuteFunction(strErrorMsg);
        }
    }
}
