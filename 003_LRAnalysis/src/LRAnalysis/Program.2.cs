using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using LRAnalysis.Code;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.SS.Formula.PTG;
using LRAnalysis.Properties;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using Net.HtmlUI;

namespace LRAnalysis
{
    /// <summary>
    /// Report window form; derives from HtmlUIForm, so its layout and events come from the
    /// Net.HtmlUI base.
    /// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
    }
}
