// Base of the CRM's dialogs, written from what they and their openers call.
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class CRMFormBase : Form
    {
        /// <summary>Prepares the dialog before it is shown (the dialogs fill their lists here).</summary>
        public virtual void Initializer() { }
    }
}
