/*
 * Runs a background load for a contact dialog and applies its result to the form. RefreshFormState
 * disables the form, shows progress, starts PollTimer and then LoadWorker. OnWorkerCompleted
 * resets that progress state and branches on the result's value or type: it reloads fields, fills
 * OperatorList from XML in a MemoryStream, or builds text for one of three boxes. If PollTimer
 * ticks before completion disables it, the form cancels the worker, waits and closes. LoadFields
 * and SaveFields copy the same stored properties to and from the text boxes, and OperatorList
 * selections update DisplayName.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetContactFrm : Form
    {
        /// <summary>
        /// A cancelled run returns before anything is reset, so the form stays disabled and the
        /// progress bar and PollTimer stay as RefreshFormState left them.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            try
            {
                // The reset happens before the result is inspected, so the progress bar is hidden
                // and PollTimer stopped on error and empty results too; stopping the timer keeps
                // OnPollTimerTick from closing the form.
                this.IdTextBox.Text = GetIdText();
                this.ProgressBar.Value = 100;
                this.Weight = 0d;
                this.ProgressBar.Visible = false;
                this.StatusLabel.Text = GetCompletedStatusText();
                this.PollTimer.Enabled = false;

                if (e.Cancelled)
                    return;

                // Error is checked before Result because reading Result on a run that threw raises
                // an exception instead of returning a value.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }

                if (e.Result == null)
                {
                    MessageBox.Show(GetEmptyResultMessage());
                    return;
                }

                // A result equal to this resource string re-enables the form and copies the stored
                // properties back into the boxes.
                if (e.Result.ToString() == GetResourceString(58774))
                {
                    this.Enabled = true;
                    this.LoadFields();
                    return;
                }

                if (e.Result.ToString() == GetResourceString(181530))
                {
                    if (e.Result.ToString() != GetResourceString(663124))
                    {
                        this.UpdateControlStates();
                    }
                    else
                    {
                        this.Enabled = true;
                        MessageBox.Show(GetResultMessage());
                    }
                    return;
                }

                // The type test is exact, so only a plain MemoryStream takes this path. Clearing
                // first stops the new XML from merging with rows from an earlier load, and
                // AcceptChanges marks the loaded rows as unchanged.
                if (e.Result.GetType() == typeof(MemoryStream))
                {
                    this.OperatorsData.Clear();
                    MemoryStream stream = (MemoryStream)e.Result;
                    this.OperatorsData.ReadXml(stream);
                    stream.Close();
                    this.OperatorsData.AcceptChanges();

                    // An empty filter selects every row; the second argument only sets their sort
                    // order.
                    DataRow[] rows = GetOperatorsTable(this.OperatorsData).Select("", GetResourceString(660960));
                    this.OperatorList.Items.Clear();
                    // The fixed first entry is the one LoadFields and OnOperatorSelected handle
                    // separately. Every row entry after it carries a prefix that
                    // OnOperatorSelected strips off again.
                    this.OperatorList.Items.Add(GetResourceString(663212));

                    foreach (DataRow row in rows)
                    {
                        this.OperatorList.Items.Add(GetResourceString(663232) + row[GetResourceString(29158)]);
                    }

                    if (this.OperatorList.Items.Count > 0)
                    {
                        this.OperatorList.SelectedIndex = 0;
                    }

                    this.Enabled = true;
                    this.UpdateSaveButton();
                    return;
                }

                // reply needs at least two elements. Its second element is both the tail of the
                // built text (OperatorCode, separator, siteid, separator, reply[1]) and the key
                // that picks the target box.
                if (e.Result.GetType() == typeof(string[]))
                {
                    string[] reply = (string[])e.Result;
                    string[] parts = new string[5];
                    parts[0] = this.OperatorCode;
                    parts[1] = GetResourceString(58880);
                    parts[2] = PublicData.siteid;
                    parts[3] = GetResourceString(37784);
                    parts[4] = reply[1];
                    string text = string.Concat(parts);

                    // At most one box is written, and none if reply[1] matches no key.
                    if (reply[1] == GetResourceString(663244))
                    {
                        this.TCacvUS0pkL.Text = text;
                    }
                    else if (reply[1] == GetResourceString(663258))
                    {
                        this.EmailBox2.Text = text;
                    }
                    else if (reply[1] == GetResourceString(663274))
                    {
                        this.EmailBox.Text = text;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(GetResourceString(663292) + ex.ToString());
            }
        }

        /// <summary>
        /// Without the k2 right, the button is disabled when the k18 bit is set or the k32 bit is
        /// clear. For example, k32 alone enables it, and k2 always enables it.
        /// </summary>
        private void UpdateSaveButton()
        {
            bool canSetup = CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0;
            SetOperatorFrm.operatorkind quanxianint = (SetOperatorFrm.operatorkind)PublicData.getInstance().quanxianint;

            if (!canSetup && (quanxianint & SetOperatorFrm.operatorkind.k18) != 0)
            {
                this.SaveButton.Enabled = false;
                return;
            }

            if (!canSetup && (quanxianint & SetOperatorFrm.operatorkind.k32) == 0)
            {
                this.SaveButton.Enabled = false;
                return;
            }

            this.SaveButton.Enabled = true;
        }

        /// <summary>
        /// Mirrors SaveFields, except EmailBox: it is cleared for the fixed entry and shows
        /// NotesText for any other selection.
        /// </summary>
        private void LoadFields()
        {
            this.EmailAddressBox.Text = this.EmailAddress;
            this.TCacvUS0pkL.Text = this.zNOcv1STJRE;
            this.CodeBox.Text = this.FaxNumber;
            this.CompanyBox.Text = this.AddressLine;
            this.EmailBox2.Text = this.CompanyName;
            this.RateBox.Text = this.TitleText;
            this.OriginalName = this.DisplayName;
            this.CurrentValue = this.NameText;

            // With nothing selected, IsEditing and EmailBox keep their previous values.
            if (this.OperatorList.SelectedIndex < 0)
                return;

            string selected = this.OperatorList.SelectedItem.ToString();
            if (selected == GetResourceString(663212))
            {
                this.IsEditing = true;
                this.EmailBox.Text = "";
            }
            else
            {
                this.IsEditing = false;
                this.EmailBox.Text = this.NotesText;
            }
        }

        private void SaveFields()
        {
            this.EmailAddress = this.EmailAddressBox.Text;
            this.zNOcv1STJRE = this.TCacvUS0pkL.Text;
            this.FaxNumber = this.CodeBox.Text;
            this.AddressLine = this.CompanyBox.Text;
            this.CompanyName = this.EmailBox2.Text;
            this.TitleText = this.RateBox.Text;
            this.NotesText = this.EmailBox.Text;
        }

        private void OnOperatorSelected(object sender, EventArgs e)
        {
            if (this.OperatorList.SelectedIndex < 0)
                return;

            // Index 0 is the fixed entry, so IsNew is left as it was when that entry is chosen.
            if (this.OperatorList.SelectedIndex > 0)
            {
                this.IsNew = false;
            }

            string name = this.OperatorList.SelectedItem.ToString();
            if (name == GetResourceString(663212))
            {
                this.DisplayName = GetResourceString(663356);
            }
            else
            {
                // Removing the prefix added when the list was filled recovers the column value
                // used for the lookup. If no row matches, the method returns without updating
                // DisplayName or validating.
                name = name.Replace(GetResourceString(663232), "");
                DataRow row = (DataRow)FindOperatorByName(GetOperatorsTable(this.OperatorsData), name);
                if (row == null)
                    return;
                this.DisplayName = row[GetResourceString(29158)].ToString();
            }

            this.ValidateForm();
        }

        private void OnPollTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (this.LoadWorker.IsBusy)
                {
                    this.LoadWorker.CancelAsync();
                }

                // The loop pumps messages so the worker's completion, which runs on the UI thread,
                // can be processed and IsBusy can turn false. Any exception here is discarded.
                while (this.LoadWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                this.Close();
            }
            catch
            {
            }
        }

        private void RefreshFormState(object sender, EventArgs e)
        {
            // The form stays disabled until OnWorkerCompleted re-enables it on one of its result
            // paths.
            this.Enabled = false;
            this.StatusLabel.Text = (string)FetchSharedObject();
            this.ProgressBar.Visible = true;
            this.ProgressBar.Value = 0;

            if (!this.IsEditing)
            {
                this.StatusMessage = GetResourceString(662816);
            }
            else
            {
                this.StatusMessage = GetResourceString(662776);
            }

            // The timer starts before the worker, so the form closes if it ticks before a
            // completed run disables it.
            this.PollTimer.Enabled = true;
            this.LoadWorker.RunWorkerAsync();
        }
    }
}
