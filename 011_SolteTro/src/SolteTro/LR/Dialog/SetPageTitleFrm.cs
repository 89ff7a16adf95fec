// The page-title window MainFrm.28 opens from its menu (caption = the menu item's text, shown owned by MainFrm).
// No file of the repo holds its content (its settings calls, GetPageTitle/SavePageTitle, stand in SettingsManage's
// worker, whose page is not in the repo either); written from its callers with only what they use: MainFrm.16
// unhooks its closing handler before closing it at log-out.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class SetPageTitleFrm : Form
    {
        public SetPageTitleFrm()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += SetPageTitle_FormClosing;
        }

        /// <summary>Holds nothing unsaved here: closing goes on.</summary>
        public void SetPageTitle_FormClosing(object sender, FormClosingEventArgs e) { }
    }
}
