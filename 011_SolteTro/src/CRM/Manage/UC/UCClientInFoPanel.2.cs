using System.Windows.Forms;
using CRM.Models;
using System.Data.SqlClient;
using System.Data.SQLite;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoPanel : UCEditBase
    {
    }
}
