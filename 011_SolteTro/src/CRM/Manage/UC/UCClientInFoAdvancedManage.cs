using System.Windows.Forms;
using System.Data.OleDb;
using Newtonsoft.Json;

using C1.Win.C1FlexGrid;
using CSkin;
using CRM.Utils;
using CRM.BSERVICE;
using CRM.Utils.BigEntity;
using CRM.Utils.Constant;
using CRM.Utils.Enums;
using CRM.Manage.UC.Excel;
using CRM.Utils.Controls;
using CRM.BSERVICE.BigEntity;
using CRM.Utils.Tools;
using CRM.TaskService;
using Microsoft.VisualBasic;
using CRM.Utils.UCControls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ControlDefineName.ControlDefine;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 客户信息管理
    /// </summary>
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {

    }
}
