/*
 * Constructs the dialog form and builds its controls on creation.
 */
using System.Windows.Forms;
using System.Resources;

namespace SolteTro.LR.Dialog
{
    public partial class frmPermission : Form
    {
        public frmPermission()
        {
            // Control fields stay null until this runs, so it must come first.
            InitializeComponent();
        }
    }
}
