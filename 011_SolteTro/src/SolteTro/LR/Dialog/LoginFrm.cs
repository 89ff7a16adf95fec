using System.Web;
using System.Windows.Forms;

using SolteTro.Security;
using SolteTro.DAO;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm : Form
    {
    }
}
