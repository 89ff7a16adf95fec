using System.Data.SQLite;
using System.Windows.Forms;


namespace  SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
    }
}
