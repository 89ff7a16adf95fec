using CRM.Models;
using System.Windows.Forms;
using CRM.Busines;
using CRM.Database;
using QuaneTec;
using CRM.Log;
using CRM.Msgbox;
namespace CRM.Manage.UC
{
    public partial class UCRecoveryClientInFoManage : UCEditBase
    {
    }
}
