using System.Windows.Forms;

namespace SolteTro.LR.Dialog {
  public partial class MakeCode : Form {
  }
}
