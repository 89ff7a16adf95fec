// frmFilterKeywords' helper that its upload calls and no piece holds (written from its caller): the query start with
// a cache-busting value that the stop-word URL expects before its "&siteid=" part.
using System;

namespace SolteTro.LR.Dialog
{
    public partial class frmFilterKeywords
    {
        private static string PublicDataR() => "?r=" + DateTime.Now.Ticks;
    }
}
