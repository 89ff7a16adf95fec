#region
using System.Windows.Forms;
#endregion

namespace SolteTro.LR.Dialog
{
    public partial class UserControl_LoginLog : UserControl
    {
    }
}
