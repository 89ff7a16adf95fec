/*
 * Event handlers for a dialog that edits operator rows held in operatorsDS1. Saving checks for
 * pending changes, requires at least one row carrying the k2 kind flag, locks the UI, copies the
 * logged-in user's row into the shared PublicData, then sends a compressed DiffGram of the DataSet
 * to loadWorker. The other handlers enable controls by admin status, check or uncheck every group
 * entry while editing the row's space-delimited 组优先 string, and blank the name or value fields of
 * a row. Each row edit finds its row by the text of the selected tvOList node.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_SetOperator : Form
    {
        #region 事件处理

        private void LoadOperatorData(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRow[] rows;
                System.Data.DataRow operatorRow;
                SetOperatorFrm.operatorkind k;
                bool hasKindRow;
                bool changed;
                long quanxian;

                // Both flags are checked because the form can hold edits that the DataSet does not
                // record.
                if (!(operatorsDS1.HasChanges() || hasChanges))
                {
                    ShowMessage(GetNoChangesMessage());
                    return;
                }

                // When only the form has changes, they are applied directly and nothing goes to
                // the background worker.
                if (!operatorsDS1.HasChanges())
                {
                    ApplyFormChanges();
                    return;
                }

                hasKindRow = false;
                // CurrentRows leaves out deleted rows, so a deleted k2 operator does not count
                // toward the check below.
                rows = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "", System.Data.DataViewRowState.CurrentRows);
                if (rows != null && rows.Length > 0)
                {
                    foreach (System.Data.DataRow r in rows)
                    {
                        // The code is read through ulong so it can be cast to the flags enum, and
                        // any row with the k2 bit set satisfies the check.
                        k = (SetOperatorFrm.operatorkind)(ulong)ToCheckedLong(r["运算类别码"]);
                        if ((k & SetOperatorFrm.operatorkind.k2) != 0)
                        {
                            hasKindRow = true;
                            break;
                        }
                    }
                }

                if (!hasKindRow)
                {
                    ShowMessage(GetNoOperatorMessage());
                    return;
                }

                // The controls are disabled before the worker starts. pendingAction is set before
                // refreshTimer is enabled, so the first tick already sees "save".
                applyButton2.Enabled = false;
                cancelButton.Enabled = false;
                buttonPanel.Enabled = false;
                vu9cRNKSIGO.Enabled = false;
                statusLabel.Text = GetSavingStatusText();
                progressBar.Visible = true;
                progressBar.Value = 0;
                pendingAction = "save";
                refreshTimer.Enabled = true;

                // Only the logged-in user's own row is pushed into PublicData, so edits to other
                // operators do not change the current session.
                operatorRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), GetLoginName(GetCurrentUser()));
                if (operatorRow != null)
                {
                    changed = false;
                    //授权
                    quanxian = ToCheckedLong(operatorRow["运算类别码"]);
                    MainFrm mf = (MainFrm)this.Owner;   //主窗口
                    // Each value is written only when it differs, and the main form is refreshed
                    // at most once, even when both the permission code and the group values
                    // changed.
                    if (((PublicData)GetPublicData()).quanxianint != quanxian)
                    {
                        ((PublicData)GetPublicData()).quanxianint = quanxian;
                        UpdateMainFormPermissions(mf);
                        changed = true;
                    }

                    if (((PublicData)GetPublicData()).friends != operatorRow["secure.friends"].ToString()
                        || ((PublicData)GetPublicData()).serverkinds != operatorRow["组优先"].ToString())
                    {
                        ((PublicData)GetPublicData()).friends = operatorRow["secure.friends"].ToString();
                        ((PublicData)GetPublicData()).serverkinds = operatorRow["组优先"].ToString();
                        changed = true;
                    }

                    if (changed)
                    {
                        RefreshMainForm(mf);
                    }

                    // Convert.ToInt32 throws on text that is not numeric. The catch below then
                    // logs the error and the save never starts.
                    if (!IsTextEmpty(operatorRow["设置值"].ToString()))
                    {
                        ((PublicData)GetPublicData()).uploadfilemaxsize = System.Convert.ToInt32(operatorRow["设置值"].ToString());
                    }
                }

                // DiffGram mode keeps the row states and original values with the current ones, so
                // the packed stream carries the edits rather than just a snapshot.
                System.IO.MemoryStream stm = new System.IO.MemoryStream();
                operatorsDS1.WriteXml(stm, System.Data.XmlWriteMode.DiffGram);
                System.IO.MemoryStream packed = new System.IO.MemoryStream();
                CompressStream(stm, packed);
                loadWorker.RunWorkerAsync(packed);
            }
            catch (System.Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Every listed editing control follows the single admin flag read from PublicData, so
        /// non-admins get a read-only view after InitializeControls runs.
        /// </summary>
        private void ApplyPermissions(object sender, EventArgs e)
        {
            bool isAdmin;

            InitializeControls();
            vu9cRNKSIGO.SelectedIndex = 1;

            isAdmin = ReadIsAdmin(GetPublicData());
            editButton.Enabled = isAdmin;
            viewButton.Enabled = isAdmin;
            addButton.Enabled = isAdmin;
            moveDownButton.Enabled = isAdmin;
            removeButton.Enabled = isAdmin;
            selectAllButton.Enabled = isAdmin;
            clearButton.Enabled = isAdmin;
            allOperatorsRadio.Enabled = isAdmin;
            unionRadio.Enabled = isAdmin;
            intersectRadio.Enabled = isAdmin;
        }

        /// <summary>
        /// Checks every group item from index 1 upward and adds each one to 组优先. The key is the
        /// item text before "(", so each item must contain "(". An empty value becomes " " so that
        /// each key is enclosed in spaces. Example: the value " A " and the item "B(2)" give the
        /// key "B"; " B " is absent, so the value becomes " A B ".
        /// </summary>
        private void SaveCheckedItems(object sender, EventArgs e)
        {
            DataRow r;
            string groups;
            string k;
            int i;

            if (tvOList.SelectedNode == null)
            {
                return;
            }
            r = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
            if (r == null)
            {
                return;
            }

            groups = r["组优先"].ToString();
            if (IsTextEmpty(groups))
            {
                groups = " ";
            }

            //'以此增补组优先内容
            for (i = 1; i < checkedListBox3.Items.Count; i++)
            {
                checkedListBox3.SetItemChecked(i, true);
                k = checkedListBox3.Items[i].ToString();
                k = k.Substring(0, k.IndexOf("("));
                // The match includes the surrounding spaces so that the key "A" does not match
                // inside "AB".
                if (groups.IndexOf(" " + k + " ") == -1)
                {
                    groups = groups + k + " ";
                }
            }
            r["组优先"] = groups;
        }

        /// <summary>
        /// The reverse of SaveCheckedItems: unchecks the items and replaces each " key " with a
        /// single space. Example: removing "B" from " A B " leaves " A ". The leading space is kept
        /// for later matches.
        /// </summary>
        private void RestoreCheckedItems(object sender, EventArgs e)
        {
            DataRow r;
            string groups;
            string k;
            int i;

            if (tvOList.SelectedNode == null)
            {
                return;
            }
            r = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
            if (r == null)
            {
                return;
            }

            groups = r["组优先"].ToString();
            if (IsTextEmpty(groups))
            {
                groups = " ";
            }

            //'清除组优先关系
            for (i = 1; i < checkedListBox3.Items.Count; i++)
            {
                checkedListBox3.SetItemChecked(i, false);
                k = checkedListBox3.Items[i].ToString();
                k = k.Substring(0, k.IndexOf("("));
                if (groups.IndexOf(" " + k + " ") != -1)
                {
                    groups = groups.Replace(" " + k + " ", " ");
                }
            }
            r["组优先"] = groups;
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs only while nameRadio2 is checked. idRadio enables the name box, nameRadio enables
        /// the value box, and the apply button follows the value box.
        /// </summary>
        private void RefreshOperatorDetails(object sender, EventArgs e)
        {
            DataRow r;
            bool enabled;

            if (!nameRadio2.Checked)
            {
                return;
            }

            nameTextBox.Enabled = idRadio.Checked;
            valueTextBox.Enabled = enabled = nameRadio.Checked;
            SetApplyEnabled(enabled);

            if (tvOList.SelectedNode == null)
            {
                return;
            }
            r = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);

            // A disabled field is cleared both on screen and in the row. If no row matches, the
            // method returns here and skips the value section.
            if (!nameTextBox.Enabled)
            {
                nameTextBox.Text = "";
                if (r == null)
                {
                    return;
                }
                if (r["名称"] != null && !IsTextEmpty(r["名称"].ToString()))
                {
                    r["名称"] = "";
                }
            }

            if (!valueTextBox.Enabled)
            {
                valueTextBox.Text = "";
                if (r == null)
                {
                    return;
                }
                if (r["值"] != null && !IsTextEmpty(r["值"].ToString()))
                {
                    r["值"] = "";
                }
            }
        }

        #endregion
    }
}
