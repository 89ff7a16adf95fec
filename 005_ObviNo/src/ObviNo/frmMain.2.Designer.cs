#pragma warning disable IDE1006
using System.Security.Policy;
using Net.HtmlUI;
using Chromium;
using Chromium.Event;
using ObviNo.Codes.Common;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace ObviNo
{
    public partial class frmMain
    {
    }
}
