/*
 * Event handlers for a contact dialog that filter an operator list as text is typed, manage a
 * placeholder in the input box, upload a chosen file and react to combo selection changes. The
 * text handler reads rows from BX66HqwZisH.Operators into WwW6Jfq89I5, and the enter and leave
 * handlers swap the placeholder text in and out around it. Each of the three link handlers picks a
 * file of at most 524288000 bytes, builds a destination string, asks for confirmation if its slot
 * already shows text, and hands both strings to the Kn36H62O4HV background worker. The combo
 * handler sets RWI6HAPaaSB, which every later upload uses in its destination string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace SolteTro.LR.Dialog
{
    public partial class SetContact : Form
    {
        private void OperatorIdTextBox_TextChanged(object a, EventArgs b)
        {
            DataRow[] dataRows;
            // Empty or placeholder text leaves the list as it is, so entering and leaving the box
            // never triggers a search.
            if (this.VjX6J3Ish04.Text == "" || this.TextMatches(this.VjX6J3Ish04.Text, this.GetPlaceholderText()))
            {
                return;
            }
            // With no operator rows the method returns before clearing, so the list keeps whatever
            // items it already had.
            if (this.BX66HqwZisH.Operators.Rows.Count <= 0)
            {
                return;
            }
            this.WwW6Jfq89I5.Items.Clear();
            // Listing-all input selects every current row in the sort order, while other input
            // becomes a filter expression with the typed text escaped first.
            if (this.IsListAllInput(this.VjX6J3Ish04.Text))
            {
                dataRows = this.BX66HqwZisH.Operators.Select("", DecodeString(193166), DataViewRowState.CurrentRows);
            }
            else
            {
                dataRows = this.BX66HqwZisH.Operators.Select(string.Concat(DecodeString(185762), this.EscapeFilterValue(this.VjX6J3Ish04.Text), DecodeString(15336)), DecodeString(193166));
            }
            // A blank first entry is always added, so the list holds one more item than the
            // matching rows.
            this.WwW6Jfq89I5.Items.Add("");
            foreach (DataRow dataRow in dataRows)
            {
                this.WwW6Jfq89I5.Items.Add(string.Concat(DecodeString(193214), dataRow[DecodeString(20844)]));
            }
        }

        private void OperatorIdTextBox_Enter(object a, EventArgs b)
        {
            // An exact match with the placeholder clears it, and ResetList then runs with 0 on
            // every entry.
            if (this.VjX6J3Ish04.Text == this.GetPlaceholderText())
            {
                this.VjX6J3Ish04.Text = "";
            }
            this.ResetList(this.WwW6Jfq89I5, 0);
        }

        private void OperatorIdTextBox_Leave(object a, EventArgs b)
        {
            if (this.VjX6J3Ish04.Text == "")
            {
                // Restores the placeholder that the text handler skips over, so the box never
                // stays visibly empty.
                this.VjX6J3Ish04.Text = this.GetPlaceholderText();
            }
        }

        private void FirstFileLink_LinkClicked(object a, LinkLabelLinkClickedEventArgs b)
        {
            OpenFileDialog openFileDialog;
            FileInfo fileInfo;
            string str;
            openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = DecodeString(172194);
            // Loops until the user cancels, which returns, or picks a file no larger than
            // 524288000 bytes (500 × 1024 × 1024), which breaks out.
            while (true)
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                fileInfo = new FileInfo(openFileDialog.FileName);
                if (fileInfo.Length <= 524288000L)
                {
                    break;
                }
                MessageBox.Show(string.Format(this.GetFileTooLargeMessage(), DecodeString(30510)));
            }
            // WUg6HspvNY4 chooses between two destination forms; only the false branch includes
            // lDV6Hbn7cAt, and both end with RWI6HAPaaSB.
            if (!this.WUg6HspvNY4)
            {
                str = string.Concat(DecodeString(193346), this.lDV6Hbn7cAt, this.RWI6HAPaaSB);
            }
            else
            {
                str = string.Concat(DecodeString(193226), this.RWI6HAPaaSB);
            }
            // Remove(0, LastIndexOf(separator)) keeps the path from its last separator onward. If
            // the separator sits at index 7, characters 0 to 6 are dropped and the remainder is
            // appended. The separator must occur in the path, because an index of -1 makes Remove
            // throw.
            str = string.Concat(str, openFileDialog.FileName.Remove(0, openFileDialog.FileName.LastIndexOf(DecodeString(22340))));
            // Confirmation is asked only when this slot's text is non-empty, and Button2 as the
            // default means pressing Enter declines and cancels the upload.
            if (this.Owq6HkQ2Kew.Text.Length > 0 && MessageBox.Show(this.GetConfirmMessage(), this.GetConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // The status, progress bar, state string and enabled control are set before the worker
            // starts, so its progress updates begin from zero.
            this.INT6Jz4748D.Text = this.GetUploadingText();
            this.ACU6H9ZZnvV.Visible = true;
            this.ACU6H9ZZnvV.Value = 0;
            this.lwo6HFBiQPY = DecodeString(30040);
            this.HFx6JC5pAOX.Enabled = true;
            // The worker receives the local file name first and the built destination second.
            this.Kn36H62O4HV.RunWorkerAsync(new string[] { openFileDialog.FileName, str });
        }

        private void SecondFileLink_LinkClicked(object a, LinkLabelLinkClickedEventArgs b)
        {
            OpenFileDialog openFileDialog;
            FileInfo fileInfo;
            string str;
            openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = DecodeString(172194);
            while (true)
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                fileInfo = new FileInfo(openFileDialog.FileName);
                if (fileInfo.Length <= 524288000L)
                {
                    break;
                }
                MessageBox.Show(string.Format(this.GetFileTooLargeMessage(), DecodeString(30510)));
            }
            // Same flow as the first link, with its own destination prefixes, and VMa6H0JTIuI as
            // the slot whose text triggers confirmation.
            if (!this.WUg6HspvNY4)
            {
                str = string.Concat(DecodeString(193362), this.lDV6Hbn7cAt, this.RWI6HAPaaSB);
            }
            else
            {
                str = string.Concat(DecodeString(193240), this.RWI6HAPaaSB);
            }
            str = string.Concat(str, openFileDialog.FileName.Remove(0, openFileDialog.FileName.LastIndexOf(DecodeString(22340))));
            if (this.VMa6H0JTIuI.Text.Length > 0 && MessageBox.Show(this.GetConfirmMessage(), this.GetConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            this.INT6Jz4748D.Text = this.GetUploadingText();
            this.ACU6H9ZZnvV.Visible = true;
            this.ACU6H9ZZnvV.Value = 0;
            this.lwo6HFBiQPY = DecodeString(30040);
            this.HFx6JC5pAOX.Enabled = true;
            this.Kn36H62O4HV.RunWorkerAsync(new string[] { openFileDialog.FileName, str });
        }

        private void ThirdFileLink_LinkClicked(object a, LinkLabelLinkClickedEventArgs b)
        {
            OpenFileDialog openFileDialog;
            FileInfo fileInfo;
            string str;
            openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = DecodeString(172194);
            while (true)
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                fileInfo = new FileInfo(openFileDialog.FileName);
                if (fileInfo.Length <= 524288000L)
                {
                    break;
                }
                MessageBox.Show(string.Format(this.GetFileTooLargeMessage(), DecodeString(30510)));
            }
            // Same flow again, with a third pair of prefixes, and eLZ6H5uilA1 as the slot checked
            // before confirming.
            if (!this.WUg6HspvNY4)
            {
                str = string.Concat(DecodeString(193400), this.lDV6Hbn7cAt, this.RWI6HAPaaSB);
            }
            else
            {
                str = string.Concat(DecodeString(193380), this.RWI6HAPaaSB);
            }
            str = string.Concat(str, openFileDialog.FileName.Remove(0, openFileDialog.FileName.LastIndexOf(DecodeString(22340))));
            if (this.eLZ6H5uilA1.Text.Length > 0 && MessageBox.Show(this.GetConfirmMessage(), this.GetConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            this.INT6Jz4748D.Text = this.GetUploadingText();
            this.ACU6H9ZZnvV.Visible = true;
            this.ACU6H9ZZnvV.Value = 0;
            this.lwo6HFBiQPY = DecodeString(30040);
            this.HFx6JC5pAOX.Enabled = true;
            this.Kn36H62O4HV.RunWorkerAsync(new string[] { openFileDialog.FileName, str });
        }

        private void OpenFolderLink_LinkClicked(object a, LinkLabelLinkClickedEventArgs b)
        {
            string str = DecodeString(193420);
            try
            {
                string str2 = DecodeString(193484);
                // Two programs are tried in order, and the first one available opens the target.
                if (this.IsProgramAvailable(str2))
                {
                    Process.Start(DecodeString(193500), str);
                    return;
                }
                str2 = DecodeString(193524);
                if (this.IsProgramAvailable(str2))
                {
                    // If neither is available, control falls through to the direct start after the
                    // try block.
                    Process.Start(DecodeString(193542), str);
                    return;
                }
            }
            catch
            {
                // Any exception while checking or starting a program falls back to starting the
                // target itself.
                Process.Start(str);
                return;
            }
            Process.Start(str);
        }

        private void ContactComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            // A negative index means nothing is selected, so the handler does nothing.
            if (this.amk6HQJcTkC.SelectedIndex < 0)
            {
                return;
            }
            // Only indexes above 0 clear Ogx6HveFqrV. Selecting index 0 leaves it unchanged.
            if (this.amk6HQJcTkC.SelectedIndex > 0)
            {
                this.Ogx6HveFqrV = false;
            }
            // The index is appended to a fixed prefix, so index 2 gives the prefix followed by
            // "2". The view is then refreshed with the new value.
            this.RWI6HAPaaSB = string.Concat(DecodeString(62680), this.amk6HQJcTkC.SelectedIndex);
            this.RefreshContactView();
        }
    }
}
