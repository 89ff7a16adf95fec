using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
    }
}
