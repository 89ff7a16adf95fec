using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.SqlClient;
using NPOI.XSSF.UserModel;


namespace ZalneZo
{
    partial class Keyword : Net.HtmlUI.ChromiumCore.JSObject
    {
    }
}
