/*
 * Runs the permission dialog's background load and save, showing a progress bar that slows as it
 * fills. InitializeControls and ExportAndClose each reset the bar, enable refreshTimer and start a
 * worker; ExportAndClose hands the operator dataset's pending changes to saveWorker as a DiffGram
 * stream. Both timer handlers feed AdvanceProgress, so either timer moves the same bar.
 * ValidateSelection combines the flags built from the checked operators with the role types of the
 * operator rows found for the unchecked permission items.
 */
namespace SolteTro.LR.Dialog 
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public partial class MKP_frmPermission : Form
    {
        private void ExportAndClose()
        {
            MemoryStream stream;
            MemoryStream stream2;
            bool hasData;
            // With nothing changed, the method only sets DialogResult to OK and starts no save.
            hasData = this.operatorSet.operatorsDS1.HasChanges();
            if (!hasData)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.statusLabel2.Text = string.Empty;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.currentUser = "";
            this.refreshTimer.Enabled = true;
            stream = new MemoryStream();
            // A DiffGram keeps both the original and current row values, so the receiver can tell
            // inserts, updates and deletes apart.
            this.operatorSet.operatorsDS1.WriteXml(stream, XmlWriteMode.DiffGram);
            stream2 = new MemoryStream();
            // WriteTo copies the whole buffer no matter where Position is, so stream2 receives the
            // complete DiffGram.
            stream.WriteTo(stream2);
            this.saveWorker.RunWorkerAsync(stream2);
        }

        private void InitializeControls()
        {
            this.statusLabel2.Text = string.Empty;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.currentUser = "";
            this.refreshTimer.Enabled = true;
            // Both buttons stay disabled while loadWorker runs.
            this.applyButton.Enabled = this.XOoFpouCX8h.Enabled = false;
            this.loadWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The branch is picked from the bar's integer Value, while the step is added to the double
        /// progressValue. Starting from 0, twelve 5.2 steps give 62.4 (bar 62) and the thirteenth
        /// gives 67.6 (bar 68), after which steps drop to 1.6, then 0.2, then 0.04. The bar is not
        /// updated once progressValue goes past 100.
        /// </summary>
        private void AdvanceProgress()
        {
            if (this.progressBar.Value < 65)
            {
                this.progressValue += 5.2;
                if (this.progressValue <= 100.0)
                {
                    this.progressBar.Value = Convert.ToInt32(this.progressValue);
                }
            }
            else if (this.progressBar.Value < 85)
            {
                this.progressValue += 1.6;
                if (this.progressValue <= 100.0)
                {
                    this.progressBar.Value = Convert.ToInt32(this.progressValue);
                }
            }
            else if (this.progressBar.Value < 95)
            {
                this.progressValue += 0.2;
                if (this.progressValue <= 100.0)
                {
                    this.progressBar.Value = Convert.ToInt32(this.progressValue);
                }
            }
            else if (this.progressBar.Value < 100)
            {
                this.progressValue += 0.04;
                if (this.progressValue <= 100.0)
                {
                    this.progressBar.Value = Convert.ToInt32(this.progressValue);
                }
            }
        }

        private void OnProgressTick(object sender, EventArgs e)
        {
            AdvanceProgress();
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            AdvanceProgress();
        }

        private void OnLoadDone(object sender, EventArgs e)
        {
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
        }

        private void OnFormClosing2(object sender, CancelEventArgs e)
        {
        }

        private bool ValidateSelection()
        {
            SetOperatorFrm.operatorkind value;
            ArrayList list;
            DataRow row;
            // If any checked operator contributes the k2 flag, the selection passes without
            // looking at permissions.
            value = (SetOperatorFrm.operatorkind)this.BuildOperatorFlags();
            if ((value & SetOperatorFrm.operatorkind.k2) != 0)
            {
                return true;
            }
            // This list holds the unchecked permission items, and an empty list fails validation.
            list = this.GetCheckedPermissions();
            if (list.Count == 0)
            {
                return false;
            }
            foreach (string operatorcode in list)
            {
                row = MKP_SetOperator.GetOperatorRow(this.operatorSet.operatorsDS1, operatorcode);
                if (row == null)
                {
                    continue;
                }
                // Bit 2 of an operator row's role type also makes the selection pass; items with
                // no matching row are skipped.
                if ((Convert.ToInt64(row[MKP_SetOperator.FielName.Operator_RoleType]) & 2L) != 0L)
                {
                    return true;
                }
            }
            return false;
        }

        private ArrayList GetCheckedPermissions()
        {
            int i;
            ArrayList list2 = new ArrayList();
            for (i = 0; i < this.permissionList.Items.Count; i++)
            {
                // Only items that are not checked are collected.
                if (!this.permissionList.GetItemChecked(i))
                {
                    list2.Add(this.permissionList.Items[i]);
                }
            }
            return list2;
        }

        private long BuildOperatorFlags()
        {
            SetOperatorFrm.operatorkind kind;
            int i;
            kind = SetOperatorFrm.operatorkind.k0;
            for (i = 0; i < this.operatorList.Items.Count; i++)
            {
                // The item whose text equals filterPattern is left out even when it is checked.
                if (this.operatorList.GetItemChecked(i) && this.operatorList.Items[i].ToString() != this.filterPattern)
                {
                    // Each remaining checked item's entryTable value is ORed in, so checking two
                    // items with the same flag adds nothing new.
                    kind = kind | ((SetOperatorFrm.operatorkind)this.entryTable[this.operatorList.Items[i]]);
                }
            }
            return (long)kind;
        }
    }
}
