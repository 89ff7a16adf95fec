using System.Windows.Forms;
using System.Data.OleDb;
using Newtonsoft.Json;

using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 客户信息管理
    /// </summary>
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {

    }
}
