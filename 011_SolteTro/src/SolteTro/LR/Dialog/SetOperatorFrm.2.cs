/*
 * Loads operator data in the background and edits an operator's bindings in a dialog.
 * InitializeOperators and ResetView lock the form, show a progress bar, enable refreshTimer and
 * start loadWorker, while AnimateProgress moves the shared progressValue field forward in
 * shrinking steps. RefreshOperatorList rebuilds checkedListBox3 for the node selected in tvOList,
 * checks each entry whose key appears in that operator's bind-name text, sizes the column and then
 * calls UpdateOkButtonState. ApplyRowFilter copies the two text boxes into a row or clears those
 * columns, depending on enabledRadio.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : System.Windows.Forms.Form
    {
        private void InitializeOperators() {
            try {
                // RunWorkerAsync throws if the worker is still running, so a second call returns
                // early and keeps the current dataset and UI state.
                if (this.loadWorker.IsBusy) {
                    return;
                }
                // A fresh dataset is created before the worker starts, so a reload never mixes
                // with rows from an earlier load.
                this.operatorsDS1 = new OperatorsDS_Ext();
                // The chained assignment sets all four Enabled flags to false, which blocks user
                // input while loadWorker runs.
                this.mainTabControl.Enabled = (this.buttonPanel.Enabled = (this.closeButton.Enabled = (this.saveButton.Enabled = false)));
                this.statusLabel.Text = (string)GetOperatorSource();
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                this.statusMessage = jsQX4QJMBqaX8DumI9hJ(36770);
                this.refreshTimer.Enabled = true;
                this.loadWorker.RunWorkerAsync();
            }
            catch {}
        }

        private void AnimateProgress() {
            try {
                // Each band is chosen from the rounded bar value, not from progressValue. From 0,
                // twelve steps of 5.2 give 62.4 (bar 62), and the thirteenth gives 67.6 (bar 68),
                // which moves into the 1.6 band. The steps keep shrinking, so the bar slows and
                // never passes 100 by itself.
                if (this.progressBar.Value < 65) {
                    this.progressValue += 5.2;
                }
                else if (this.progressBar.Value < 85) {
                    this.progressValue += 1.6;
                }
                else if (this.progressBar.Value < 95) {
                    this.progressValue += 0.2;
                }
                else if (this.progressBar.Value < 100) {
                    this.progressValue += 0.04;
                }
                else {
                    return;
                }
                // This check keeps the bar from being set above 100. Convert.ToInt32 rounds to the
                // nearest whole number.
                if (this.progressValue <= 100) {
                    this.progressBar.Value = Convert.ToInt32(this.progressValue);
                }
            }
            catch {}
        }

        private void RefreshOperatorList() {
            try {
                // With no selected node the list is left as it is.
                if (this.tvOList.SelectedNode == null) {
                    return;
                }
                this.addButton.Enabled = (this.removeButton.Enabled = false);
                // The operator row is found by the node's text. If no row matches, the method
                // returns before the list is cleared, so the old entries stay.
                DataRow operatorRow = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), this.tvOList.SelectedNode.Text);
                if (operatorRow == null) {
                    return;
                }
                this.checkedListBox3.Items.Clear();
                string bindNames = operatorRow[jsQX4QJMBqaX8DumI9hJ(164288)].ToString();
                string item = jsQX4QJMBqaX8DumI9hJ(179532) + GetOperatorSettings();
                this.checkedListBox3.Items.Add(item, bindNames.IndexOf(jsQX4QJMBqaX8DumI9hJ(179540)) != -1);

                // Fifty is the minimum column width. Each measured item can only raise it.
                int width = 50;
                Graphics graphics = this.CreateGraphics();
                try {
                    SizeF sizeF = graphics.MeasureString(item, this.checkedListBox3.Font);
                    width = Math.Max(Convert.ToInt32(sizeF.Width), width);
                    // DataViewRowState.CurrentRows leaves out deleted rows, so removed entries
                    // never show in the list.
                    DataRow[] rows = ((DataTable)GetServerKind(this.operatorsDS1)).Select(jsQX4QJMBqaX8DumI9hJ(164274) + this.filterComboBox.SelectedValue + jsQX4QJMBqaX8DumI9hJ(64904), "", DataViewRowState.CurrentRows);
                    if (rows != null && rows.Length > 0) {
                        foreach (DataRow row in rows) {
                            item = row[jsQX4QJMBqaX8DumI9hJ(14698)] + jsQX4QJMBqaX8DumI9hJ(37796) + row[jsQX4QJMBqaX8DumI9hJ(29158)];
                            sizeF = graphics.MeasureString(item, this.checkedListBox3.Font);
                            width = Math.Max(Convert.ToInt32(sizeF.Width), width);
                            // The key is wrapped in the same string on both sides, so the match
                            // covers the whole entry and not part of a longer key.
                            bool bound = bindNames.IndexOf(jsQX4QJMBqaX8DumI9hJ(40784) + row[jsQX4QJMBqaX8DumI9hJ(14698)].ToString() + jsQX4QJMBqaX8DumI9hJ(40784)) != -1;
                            this.checkedListBox3.Items.Add(item, bound);
                        }
                    }
                }
                finally {
                    if (graphics != null) graphics.Dispose();
                }
                // Fifteen pixels are added to the widest text to make room for the check box.
                this.checkedListBox3.ColumnWidth = width + 15;
                UpdateOkButtonState();
            }
            catch {}
        }

        private void ResetView() {
            try {
                this.mainTabControl.Enabled = (this.buttonPanel.Enabled = (this.closeButton.Enabled = (this.saveButton.Enabled = false)));
                this.statusLabel.Text = (string)GetOperatorFilter();
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                this.statusMessage = jsQX4QJMBqaX8DumI9hJ(179550);
                this.refreshTimer.Enabled = true;
                this.loadWorker.RunWorkerAsync();
            }
            catch {}
        }

        /// <summary>
        /// The object parameter lets this run as a thread-start callback. A null or empty list
        /// returns without creating a SettingsManage instance, and a thread abort ends it quietly.
        /// </summary>
        private void DeleteBindNamesInBackground(object obj) {
            try {
                List<string> bindKeyList = obj as List<string>;
                if (bindKeyList == null || bindKeyList.Count == 0) return;
                new SettingsManage().DeleteBindNames(bindKeyList);
            }
            catch (ThreadAbortException) { }
            catch (Exception ex) { LogDebugText("MenuWordQuery_WorkerThreadFunc error:" + ex.ToString()); }
        }

        private void UpdateOkButtonState() {
            try {
                int count = this.checkedListBox3.Items.Count;
                // OK is disabled for an empty list and enabled for two or more items. With exactly
                // one item, it is enabled only if that item lacks the GetOperatorSettings text, so
                // the settings entry on its own, which RefreshOperatorList adds first, leaves OK
                // disabled.
                if (count <= 0) {
                    this.okButton.Enabled = false;
                }
                else if (count != 1) {
                    this.okButton.Enabled = true;
                }
                else {
                    string settings = (string)GetOperatorSettings();
                    this.okButton.Enabled = this.checkedListBox3.Items[0].ToString().IndexOf(settings) <= -1;
                }
            }
            catch (Exception ex) {
                LogException(ex);
            }
        }

        private void ApplyRowFilter(DataRow drow) {
            try {
                // When enabledRadio is checked, each column is written only if its text differs,
                // so unchanged values are not assigned again.
                if (this.enabledRadio.Checked) {
                    if (string.Compare(drow[jsQX4QJMBqaX8DumI9hJ(61070)].ToString(), this.NameBox.Text) != 0) {
                        drow[jsQX4QJMBqaX8DumI9hJ(61070)] = this.NameBox.Text;
                    }
                    if (string.Compare(drow[jsQX4QJMBqaX8DumI9hJ(61052)].ToString(), this.ValueBox.Text) != 0) {
                        drow[jsQX4QJMBqaX8DumI9hJ(61052)] = this.ValueBox.Text;
                    }
                }
                else {
                    // When enabledRadio is not checked, only columns that hold a non-empty value
                    // are cleared.
                    if (drow[jsQX4QJMBqaX8DumI9hJ(61070)] != null && !string.IsNullOrEmpty(drow[jsQX4QJMBqaX8DumI9hJ(61070)].ToString())) {
                        drow[jsQX4QJMBqaX8DumI9hJ(61070)] = "";
                    }
                    if (drow[jsQX4QJMBqaX8DumI9hJ(61052)] != null && !string.IsNullOrEmpty(drow[jsQX4QJMBqaX8DumI9hJ(61052)].ToString())) {
                        drow[jsQX4QJMBqaX8DumI9hJ(61052)] = "";
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Both lists are measured with one Graphics object, which the finally block disposes.
        /// </summary>
        private void AdjustListWidths() {
            try {
                Graphics graphics = this.CreateGraphics();
                try {
                    int width = 50;
                    foreach (object obj_operator in this.operatorCheckedList.Items)
                    {
                        SizeF sizeF = graphics.MeasureString(obj_operator.ToString(), this.operatorCheckedList.Font);
                        width = Math.Max(Convert.ToInt32(sizeF.Width), width);
                    }
                    this.operatorCheckedList.ColumnWidth = width + 15;
                    width = 50;
                    foreach (object obj_Bindedmenu in this.checkedListBox3.Items)
                    {
                        SizeF sizeF = graphics.MeasureString(obj_Bindedmenu.ToString(), this.operatorCheckedList.Font);
                        width = Math.Max(Convert.ToInt32(sizeF.Width), width);
                    }
                    this.checkedListBox3.ColumnWidth = width + 15;
                }
                finally {
                    if (graphics != null) graphics.Dispose();
                }
            }
            catch {}
        }

    }
}
