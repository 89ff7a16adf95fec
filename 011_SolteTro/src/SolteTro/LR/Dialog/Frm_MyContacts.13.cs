/*
 * Each action (add, edit or delete a service type, export, send a note) resets the same group of
 * status controls and then starts the shared background worker kFdEw9mbWmP with an argument shaped
 * for that action. Just before starting it, each action stores its own tag string ("CREATE",
 * "EDIT", "DELETE", "EXPORT", "SEND") in ffhElnNCP4v. The actions therefore share one worker and
 * cannot overlap.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Control;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : Form
    {
        private void ServiceType_Click(object sender, EventArgs e)
        {
            var dialog = new Frm_MyContactsServiceType();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Any ServiceTypeAct value other than these three tags, even after OK, does
                // nothing.
                if (dialog.ServiceTypeAct == "CREATE")
                {
                    AddServiceType(dialog.CategoryName);
                }
                else if (dialog.ServiceTypeAct == "EDIT")
                {
                    EditServiceType(dialog.CategoryID, dialog.CategoryName);
                }
                else if (dialog.ServiceTypeAct == "DELETE")
                {
                    DeleteServiceType(dialog.CategoryID);
                }
            }
        }

        public void AddServiceType(string name)
        {
            // The worker argument is a two-element array, name first and then user id. The edit
            // path puts the id first, so the two array layouts differ.
            string userId = TK.Data.Connection.GetUserID();
            // These resets are the same in the add, edit and delete paths; only the tag and the
            // worker argument change.
            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            slxEOryKw02.Visible = false;
            T0rElGwNhgy.Enabled =
            ROGEl5PFSkZ.Enabled =
            vfSElagB0PS.Enabled =
            CFrElBCMV4H.Enabled =
            NdGElFoyBCU.Enabled =
            p8dEOsXku2e.Enabled =
            aUxEOO7mlLi.Enabled = true;
            BSPEOFmxT2O.Text = TKT.Syncer.Properties.Resources.Status_Processing;
            ffhElnNCP4v = "CREATE";
            this.Enabled = true;
            // RunWorkerAsync raises InvalidOperationException if the worker is already running,
            // and this method does not check IsBusy first.
            kFdEw9mbWmP.RunWorkerAsync(new string[]{name, userId});
        }

        public void EditServiceType(string id, string name)
        {
            string userId = TK.Data.Connection.GetUserID();
            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            slxEOryKw02.Visible = false;
            T0rElGwNhgy.Enabled =
            ROGEl5PFSkZ.Enabled =
            vfSElagB0PS.Enabled =
            CFrElBCMV4H.Enabled =
            NdGElFoyBCU.Enabled =
            p8dEOsXku2e.Enabled =
            aUxEOO7mlLi.Enabled = true;
            BSPEOFmxT2O.Text = TKT.Syncer.Properties.Resources.Status_Processing;
            ffhElnNCP4v = "EDIT";
            this.Enabled = true;
            // Array layout is id, name, user id, so index 0 means something different here than in
            // the add path.
            kFdEw9mbWmP.RunWorkerAsync(new string[]{id, name, userId});
        }

        public void DeleteServiceType(string id)
        {
            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            slxEOryKw02.Visible = false;
            T0rElGwNhgy.Enabled =
            ROGEl5PFSkZ.Enabled =
            vfSElagB0PS.Enabled =
            CFrElBCMV4H.Enabled =
            NdGElFoyBCU.Enabled =
            p8dEOsXku2e.Enabled =
            aUxEOO7mlLi.Enabled = true;
            BSPEOFmxT2O.Text = TKT.Syncer.Properties.Resources.Status_Processing;
            ffhElnNCP4v = "DELETE";
            this.Enabled = true;
            // Delete passes the bare id string rather than an array, and sends no user id.
            kFdEw9mbWmP.RunWorkerAsync(id);
        }

        private void Export_Click(object sender, EventArgs e)
        {
            // The dialog only appears when the worker is idle; while it runs, clicking export does
            // nothing.
            if (!kFdEw9mbWmP.IsBusy)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                // The default name is an eight-digit year-month-day prefix followed by
                // ExportContacts.txt, using local time.
                saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMdd") + "ExportContacts.txt";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    Q8AEwMsyadh.Visible = false;
                    tk2EOLMZKjP.Value = 0;
                    tk2EOLMZKjP.Visible = true;
                    B5AEw65QhC7.Enabled = true;
                    BSPEOFmxT2O.Text = TKT.Syncer.Properties.Resources.Status_Processing;
                    // Unlike the other actions, export turns these two controls off and leaves the
                    // others as they are.
                    p8dEOsXku2e.Enabled = aUxEOO7mlLi.Enabled = false;
                    ffhElnNCP4v = "EXPORT";
                    this.Enabled = true;
                    // The worker gets an object array holding boNEl1JjB56 first and the chosen
                    // path second.
                    kFdEw9mbWmP.RunWorkerAsync(new object[]{ boNEl1JjB56, fileName});
                }
            }
        }

        private void NoOp_Click(object sender, EventArgs e)
        { }

        private void SendNote_Click(object sender, EventArgs e)
        {
            int checkedCount = 0;
            // The first pass only counts checked rows. The count decides whether the note dialog
            // opens at all, and later sets the per-line flag.
            for (int rowIndex = 0; rowIndex < aUxEOO7mlLi.RowCount; rowIndex++)
            {
                DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)aUxEOO7mlLi[0, rowIndex];
                // The cast requires each row's column-0 cell to hold a boxed bool; a null value
                // would throw here.
                if ((bool)checkCell.Value)
                {
                    checkedCount++;
                }
            }
            if (checkedCount != 0)
            {
                Frm_Note note = new Frm_Note();
                if (note.ShowDialog() == DialogResult.OK)
                {
                    string bodyText = note.htmlEdit1.BodyText;
                    // The note text is read before this check, so if the worker is busy the note
                    // is dropped without sending.
                    if (!kFdEw9mbWmP.IsBusy)
                    {
                        tk2EOLMZKjP.Value = 0;
                        tk2EOLMZKjP.Visible = true;
                        B5AEw65QhC7.Enabled = true;
                        slxEOryKw02.Visible = false;
                        T0rElGwNhgy.Enabled =
                        ROGEl5PFSkZ.Enabled =
                        vfSElagB0PS.Enabled =
                        CFrElBCMV4H.Enabled =
                        NdGElFoyBCU.Enabled =
                        p8dEOsXku2e.Enabled =
                        aUxEOO7mlLi.Enabled = true;
                        BSPEOFmxT2O.Text = TKT.Syncer.Properties.Resources.Status_Processing;
                        ffhElnNCP4v = "SEND";
                        this.Enabled = true;

                        // Lines are built in memory first, then copied into a second stream, and
                        // that copy goes to the worker.
                        MemoryStream buffer = new MemoryStream();
                        StreamWriter writer = new StreamWriter(buffer);
                        // Fields are joined by one space with no quoting, so each line reads
                        // mobile, telephone, country, body, flag. A body that contains spaces
                        // therefore spreads over several space-separated tokens.
                        char separator = ' ';
                        // SendALL equal to 0 means only checked rows are written; any other value
                        // writes every row in Contacts, checked or not.
                        if (note.SendALL == 0)
                        {
                            for (int rowIndex = 0; rowIndex < aUxEOO7mlLi.RowCount; rowIndex++)
                            {
                                DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)aUxEOO7mlLi[0, rowIndex];
                                object isChecked = checkCell.Value;
                                // Column 1 holds an int index into faDEwZHPSQe.Contacts, and the
                                // row is looked up even when it is unchecked.
                                int contactIndex = (int)aUxEOO7mlLi[1, rowIndex].Value;
                                DataRow contact = faDEwZHPSQe.Contacts[contactIndex];
                                if ((bool)isChecked)
                                {
                                    string line = contact["Frame_Mobile"].ToString();
                                    line = line + separator + contact["Frame_Telephone"].ToString();
                                    line = line + separator + contact["Frame_Country"].ToString();
                                    line = line + separator + bodyText;
                                    // The flag is "1" when more than one row is checked and "0"
                                    // for exactly one. For example, with three checked rows every
                                    // line ends in "1".
                                    line = line + separator + (checkedCount > 1 ? "1" : "0");
                                    writer.WriteLine(line);
                                }
                            }
                        }
                        else
                        {
                            foreach (DataRow contact in faDEwZHPSQe.Contacts.Rows)
                            {
                                string line = contact["Frame_Mobile"].ToString();
                                line = line + separator + contact["Frame_Telephone"].ToString();
                                line = line + separator + contact["Frame_Country"].ToString();
                                line = line + separator + bodyText;
                                // In send-all mode the flag is always "1", whatever the checked
                                // count was.
                                line = line + separator + "1";
                                writer.WriteLine(line);
                            }
                        }

                        // Flush pushes the writer's buffered text into buffer before it is copied;
                        // without it, content could be missing the last lines.
                        writer.Flush();
                        MemoryStream content = new MemoryStream();
                        buffer.WriteTo(content);
                        kFdEw9mbWmP.RunWorkerAsync(content);
                    }
                }
            }
            else
            {
                // With no row checked, a numbered system message is shown and neither the note
                // dialog nor the worker starts.
                _web.Messages.Common.SystemMessageBase.Show("10746");
            }
        }
    }
}
