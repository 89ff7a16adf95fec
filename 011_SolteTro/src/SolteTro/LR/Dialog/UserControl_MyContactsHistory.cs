// The history records' contact-history panel (RecordsSqliteFrm's and RENTEVAN_RecordsSqlite's contactsHistory: created
// by their designers, cleared by RENTEVAN), which no file holds. Its content stands nowhere in the repo; written from
// its callers with only what they use, like UserControl_MyContacts.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class UserControl_MyContactsHistory : UserControl
    {
        /// <summary>Drops what the panel shows.</summary>
        public void ClearControl() => Controls.Clear();
    }
}
