// Gap members of the home object (Codes/Bal/Cef.AsyncHome.cs): its registration constructor, the page it answers
// and the figures its counts read.
using System.Threading;

namespace EllaTec.Codes.Bal
{
    public partial class CefAsyncHome
    {
        /// <summary>The page variable the answer of AsyncMT is assigned to.</summary>
        private const string state_chk_home = "state_chk_home=";
        private readonly frmMain browser;

        /// <summary>The page calls AsyncMT('{"result":n}'); the answer is counted on the thread pool and assigned to state_chk_home.</summary>
        public CefAsyncHome(frmMain form)
        {
            browser = form;
            AddFunction("AsyncMT").Execute += (s, e) => ThreadPool.QueueUserWorkItem(AsyncMT, e.Arguments[0].StringValue);
        }
    }
}
