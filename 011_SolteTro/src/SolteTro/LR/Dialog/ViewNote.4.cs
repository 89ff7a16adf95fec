/*
 * Copies each progress percentage reported by a background worker into the dialog's mYQqCwlBRr6
 * control.
 */
using SolteTro.UIALI;
using SolteTro.VNCM;
using SolteTro.PJCL;
using SolteTro.COSE;
using SolteTro.APELI;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog {
    public partial class ViewNote : System.Windows.Forms.Form {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Any exception from setting Value is swallowed, so a rejected percentage leaves the
            // control unchanged rather than failing the event.
            try { mYQqCwlBRr6.Value = e.ProgressPercentage; } catch { }
        }
    }
}
