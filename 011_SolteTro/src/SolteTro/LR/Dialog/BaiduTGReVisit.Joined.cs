// BaiduTGReVisit's members that its callers use and no piece declares (its designer is not in the repo): the
// source kind MainFrm.33 sets before showing it (the cell handler branches on it), and the split container whose
// detail panel the chat editor (HtmlEdit2.ToggleSplitContainer) folds and unfolds.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class BaiduTGReVisit : Form
    {
        public int sourceType;
        public SplitContainer splitContainer5;
    }
}
