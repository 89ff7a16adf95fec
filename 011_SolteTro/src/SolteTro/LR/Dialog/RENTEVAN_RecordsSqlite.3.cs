/*
 * Shows each progress report on the form's progress bar and status label.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnProgressChanged(object a, ProgressChangedEventArgs b) {
            {
                try {
                    (progressBar).Value = (b.ProgressPercentage > 100 ? 100 : b.ProgressPercentage);
                    // The label keeps its text unless the report carries a state object.
                    if (b.UserState != null) {
                        (statusLabel).Text = b.UserState.ToString();
                    }
                } catch {
                }
            }
        }
    }
}
