/*
 * Shows a BackgroundWorker progress report on the form's progress bar and status label, capping
 * the percentage at 100 and swallowing any exception from the update.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        private void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;
                if (e.UserState != null)
                {
                    // Concatenating with an empty string turns any state object into its text
                    // form.
                    statusLabel.Text = ("" + e.UserState);
                }
            }
            catch { }
        }
    }
}
