// MainFrm's "my contacts" tab (MainFrm.Controls: created, docked, given the editor font; MainFrm.58 clears it at
// log-out), which no file holds. Its content stands nowhere in the repo (the contacts window is Frm_MyContacts);
// written from its callers with only what they use.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class UserControl_MyContacts : UserControl
    {
        /// <summary>Drops what the tab shows.</summary>
        public void ClearControl() => Controls.Clear();
    }
}
