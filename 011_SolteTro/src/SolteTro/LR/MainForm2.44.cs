/*
 * Main-form handlers: one queues an import request on a background worker, two open other windows,
 * and the static constructor sets two static fields to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void backgroundWorkerHttp_DoWork(object sender, System.EventArgs e)
        {
            HttpRequestPM s1 = new HttpRequestPM();
            s1.cmd = "import";
            s1.otherdata = true;
            // A pending cancellation skips queuing the request.
            if ((this.mrD6ifDLm9v.CancellationPending == true))
            {
                return;
            }
            this.mrD6ifDLm9v.RunWorkerAsync(((object)(s1)));
        }

        private void BtnWeb_Click(object sender, EventArgs e)
        {
            TabWebsiteFrm myNewForm = new TabWebsiteFrm();
            // Show is modeless, so the main form stays usable.
            myNewForm.Show();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Passing this as owner blocks the main form until the intro closes.
            new frmNewIntro().ShowDialog(this);
        }

        private void 切换分类(ToolStripButton sender, Color color)
        {

        }

        static MainForm2()
        {
            QYm6rKnutiB = null;
            M6P6rYWoeiN = null;
        }
    }
}
