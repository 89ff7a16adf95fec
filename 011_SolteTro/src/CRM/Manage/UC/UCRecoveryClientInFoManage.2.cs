using CRM.Models;
using System.Windows.Forms;
namespace CRM.Manage.UC
{
    public partial class UCRecoveryClientInFoManage : UCEditBase
    {
    }
}
