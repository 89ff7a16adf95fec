using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolteTro.LR.Reserve
{
    public partial class frmReserve : Form
    {

    }
}
