/*
 * Handles two actions on the selected contact: editing it through a modal ContactsEditFrm and
 * deleting it after a confirmation prompt. Each action reads the current item of
 * contactsBindingSource and returns early if the user cancels, nothing is selected or loadWorker
 * is already busy. It then resets the progress bar, starts refreshTimer, sets the status text and
 * currentStatus, and starts loadWorker. The edit action passes a string array of the row's fields,
 * while the delete action passes only the contact code string.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Services;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Resources;
using System.Drawing.Printing;

using System.Net.NetworkInformation;

using System.Data.Common;
using System.Data.SqlClient;

using System.Security.Cryptography;

using SolteTro.LR.DS;
namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 联络人
    /// </summary>
    public partial class ContactsFrm : Form
    {
        private void LoadContacts(object sender, EventArgs e)
        {
            DataRowView row;
            object select = contactsBindingSource.Current;
            if (select == null) { return; }
            row = (DataRowView)select;
            // Resolves the grid's view row to the underlying row in contactsData.Contacts by its
            // code, which must be an int in that column for the cast to succeed.
            DataRow r = contactsData.Contacts.FindByContactsCode((int)row[(string)GetResourceString(14698)]);
            ContactsEditFrm frm = new ContactsEditFrm();
            frm.Init(r);
            // Any result other than OK stops here, so nothing is sent to the worker when the
            // dialog is cancelled.
            bool boFlag = frm.ShowDialog() != DialogResult.OK;
            if (boFlag) { return; }
            // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker, so a
            // second start is skipped instead.
            if (loadWorker.IsBusy) { return; }

            // Fields are read from r only after the dialog closes with OK, so they reflect the
            // row's state at that moment.
            string contactsCode = r[(string)GetResourceString(14698)].ToString();
            string managerCode = r[(string)GetResourceString(16222)].ToString();
            string managerName = r[(string)GetResourceString(238172)].ToString();
            string depCode = r[(string)GetResourceString(238320)].ToString();
            string depName = r[(string)GetResourceString(34556)].ToString();
            string depTel = r[(string)GetResourceString(238740)].ToString();
            string cusEmail = r[(string)GetResourceString(238818)].ToString();
            string log = r[(string)GetResourceString(238888)].ToString();
            string name = r[(string)GetResourceString(29076)].ToString();
            string sortCode = r[(string)GetResourceString(217148)].ToString();
            string sortName = r[(string)GetResourceString(29058)].ToString();
            string job = r[(string)GetResourceString(238584)].ToString();
            string remark = r[(string)GetResourceString(16166)].ToString();
            // The user name comes from the application settings, not from the row.
            string userName = GetUserName(GetAppSettings());
            string tel = r[(string)GetResourceString(239566)].ToString();
            string ext = r[(string)GetResourceString(16516)].ToString();
            string telB = r[(string)GetResourceString(239710)].ToString();
            string mobile = r[(string)GetResourceString(15234)].ToString();
            string emali = r[(string)GetResourceString(145182)].ToString();
            // Both DateTime columns are sent as tick counts. One tick is 100 ns, so a value one
            // second after DateTime.MinValue becomes "10000000". The unboxing cast throws if the
            // cell holds DBNull.
            DateTime cultureTime = (DateTime)r[(string)GetResourceString(239410)];
            long ticks = cultureTime.Ticks;
            string day = ticks.ToString();
            DateTime updateTime = (DateTime)r[(string)GetResourceString(239488)];
            string t = updateTime.Ticks.ToString();
            string createCode = r[(string)GetResourceString(239032)].ToString();
            string createName = r[(string)GetResourceString(15248)].ToString();
            string fax = r[(string)GetResourceString(238670)].ToString();
            // post is always sent as an empty string.
            string post = "";
            string resv1 = r[(string)GetResourceString(239930)].ToString();
            string userCode = r[(string)GetResourceString(240000)].ToString();

            // Prepares the progress display before the worker starts; refreshTimer stays enabled
            // while it runs.
            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            countTextBox.Enabled = false;
            ToolStripLinkLabel[] linkLs = new ToolStripLinkLabel[] { llbAdd, llbEdit, llbDel, llbRef, llbExpert };
            for (int i = 0; i < linkLs.Length; i++) { linkLs[i].Enabled = true; }
            toolStrip.Enabled = true;
            contactsGrid.Enabled = true;
            statusLabel.Text = GetEditWaitText();
            currentStatus = (string)GetResourceString(242356);
            this.Enabled = true;
            // The array is positional: its 27 entries are in this fixed order, with contactsCode
            // 25th, so the worker side must index them the same way.
            loadWorker.RunWorkerAsync(new string[]
            {
                managerCode, managerName, depCode, depName, cusEmail, log, name, sortCode, sortName, job, remark, userName,
            tel, ext, telB, mobile, depTel, emali, day, t, createCode, createName, fax, post, contactsCode, resv1, userCode
            });
        }
        private void ConfirmAndRefresh(object sender, EventArgs e)
        {
            // Any answer other than OK leaves the contact untouched.
            if (DialogResult.OK != MessageBox.Show(GetDeleteConfirmText(), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            if (loadWorker.IsBusy)
            {
                return;
            }
            try
            {
                object select = contactsBindingSource.Current;
                if (select == null)
                {
                    MessageBox.Show(GetNoSelectionText());
                    return;
                }
                DataRowView row = (DataRowView)select;
                // The code is read before row.Delete(), because a deleted row's current values can
                // no longer be read.
                string contactsCode = row.Row[(string)GetResourceString(14698)].ToString();
                progressBar.Value = 0;
                progressBar.Visible = true;
                refreshTimer.Enabled = true;
                countTextBox.Enabled = false;
                contactsGrid.Enabled = true;
                toolStrip.Enabled = true;
                llbExpert.Enabled = true;
                llbRef.Enabled = true;
                llbDel.Enabled = true;
                llbEdit.Enabled = true;
                llbAdd.Enabled = true;
                statusLabel.Text = GetDeleteWaitText();
                currentStatus = (string)GetResourceString(242382);
                this.Enabled = true;
                // The worker receives only the code string, so deleting the local row afterwards
                // does not change its argument.
                loadWorker.RunWorkerAsync(contactsCode);
                // Marks the row as Deleted in the DataTable and removes it from the bound view.
                row.Delete();
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace.
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
