/*
 * Handles the IP manager form's events: an export runs only when the worker UwxEES5Fehx is idle
 * and the user confirms a file, then it locks the controls, sets act to "ExportBulkCSV" and passes
 * the chosen file name to the worker. The search box swaps its hint text in and out as focus
 * enters and leaves. Loading and tab changes set up the storage path, the IP list, a one-time data
 * load and a rights-based link state.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace SolteTro.LR.IPManager
{
    public partial class frmIPManager : System.Windows.Forms.Form
    {
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            // Ignoring the click while the worker is busy keeps a second run from starting on top
            // of the first.
            if (UwxEES5Fehx.IsBusy)
            {
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = Properties.Resources.ExportFilter;
            saveDialog.FileName = Properties.Resources.ExportFilePrefix + "IPManager";
            if (saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            ABiESfAPdV2.Text = Properties.Resources.ExportingStatus;
            LockControls();
            act = "ExportBulkCSV";
            UwxEES5Fehx.RunWorkerAsync(saveDialog.FileName);
        }

        private void txtSearch_Enter(object sender, System.EventArgs e)
        {
            // Only the hint is cleared, so text the user typed stays when the box gets focus
            // again.
            if (F07EE0Tl1KS.Text != Properties.Resources.SearchHint)
            {
                return;
            }

            F07EE0Tl1KS.Text = "";
        }

        private void txtSearch_Leave(object sender, System.EventArgs e)
        {
            // The hint comes back only when the box is empty; any typed text is kept.
            if (F07EE0Tl1KS.Text != "")
            {
                return;
            }

            F07EE0Tl1KS.Text = Properties.Resources.SearchHint;
        }

        private void frmIPManager_Load(object sender, System.EventArgs e)
        {
            KOBESDgrUQG = GetStoragePath();
            LoadIPList();
        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (TP4EENFyCBt.SelectedTab == TGYEEZM0y2p)
            {
                // Once LoadComplete is true, picking the tab again neither locks the controls nor
                // reloads the data.
                if (zijEExuwWMh.LoadComplete)
                {
                    return;
                }

                ABiESfAPdV2.Text = Properties.Resources.LoadingStatus;
                LockControls();
                zijEExuwWMh.LoadData();
            }
            else if (TP4EENFyCBt.SelectedTab == XbQEE7sfpoT)
            {
                // The link's enabled state is checked against user rights each time its tab is
                // chosen.
                eZOEEU7rN9a.Enabled = !UserRights.IsDenied(UserRights.Access.Right.IPManagerLink);
            }
        }

        private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string url = "https://ipmanager.example/" + Convert.ToString(Global.AccountId);
            Process.Start(url);
        }

        protected override void Dispose(bool disposing)
        {
            // wt5ES3bPTq5 is disposed only on an explicit Dispose call and is skipped when it is
            // null.
            if (disposing && wt5ES3bPTq5 != null)
            {
                wt5ES3bPTq5.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
