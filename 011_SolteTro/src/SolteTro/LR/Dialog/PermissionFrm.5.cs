/*
 * Validates and applies the rights edited in this permission dialog. Saving first checks that an
 * administrator-flagged operator will remain. Unless ActiveCheckBox is checked, it then compares
 * the selected role's template flags with the mask built from SelectionList and may store that
 * mask as a new template. Next it writes the mask and the edited text fields into the tboperators
 * rows of each checked operator in operatorForm's dataset, and sets RolesChanged by comparing
 * accessTable with freshly parsed entries. BuildOperatorMask is recomputed at each step, so every
 * result follows the current SelectionList checks.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the mask has k2 set, or when any operator left unchecked in
        /// OperatorList has a row whose status includes bit value 2; a false result blocks saving.
        /// Names missing from the table are skipped.
        /// </summary>
        private bool HasOperatorChanges()
        {
            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)this.BuildOperatorMask();
            if ((kind & SetOperatorFrm.operatorkind.k2) != 0)
                return true;

            ArrayList roles = this.GetCheckedRoles();
            foreach (string operatorName in roles)
            {
                System.Data.DataRow row = operatorForm.operatorsDS1.Tables[DbConst.tboperators].Rows.Find(operatorName);
                if (row == null || (Convert.ToInt64(row[DbConst.tboperators.ctstatus]) & 2L) == 0L)
                    continue;
                return true;
            }


            return false;
        }

        /// <summary>
        /// Despite its name, this collects the items that are not checked, in list order; with
        /// every item checked, or an empty list, it returns an empty list.
        /// </summary>
        private ArrayList GetCheckedRoles()
        {
            ArrayList roles = new ArrayList();
            for (int index = 0; index < OperatorList.Items.Count; index++)
            {
                if (OperatorList.GetItemChecked(index))
                    continue;

                roles.Add(OperatorList.Items[index]);
            }

            return roles;
        }

        /// <summary>
        /// ORs the operatorMap values of the checked SelectionList items, starting from k0 and
        /// skipping the item whose text equals CurrentFilter. For example, checked items mapped to
        /// 1 and 4 give 5.
        /// </summary>
        private long BuildOperatorMask()
        {
            SetOperatorFrm.operatorkind kind;
            kind = SetOperatorFrm.operatorkind.k0;
            for (int index = 0; index < SelectionList.Items.Count; index++)
            {
                if (!SelectionList.GetItemChecked(index))
                    continue;
                if (this.SelectionList.Items[index].ToString() == CurrentFilter)
                    continue;
                kind |= (SetOperatorFrm.operatorkind)operatorMap[SelectionList.Items[index]];
            }

            return (long)kind;
        }

        private void OnSaveClicked(object sender, System.EventArgs e)
        {
            if (!this.HasOperatorChanges())
            {
                MessageBox.Show(NVLanguage.getMessage(this, "At least one operator must keep the administrator right."));
                return;
            }

            // With ActiveCheckBox unchecked, the selected role's stored value, after
            // BuildPermissionFlags adjusts it, must equal the new mask, or the user is offered to
            // store the mask as a template.
            if (!ActiveCheckBox.Checked)
            {
                long templateFlags = GetPurviewValue(RoleList.SelectedItem.ToString());
                BuildPermissionFlags(ref templateFlags);
                long newFlags = this.BuildOperatorMask();
                if (templateFlags != newFlags)
                {
                    string message = NVLanguage.getMessage(this, "Please assign a functional group for this role.");
                    string caption = NVLanguage.getMessage(this, "System Notification");
                    // No is the default button. Answering No checks ActiveCheckBox, and saving
                    // continues either way.
                    DialogResult answer = MessageBox.Show(
                        this, message, caption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);
                    if (answer == DialogResult.Yes)
                    {
                        // Repeats the name prompt until a save succeeds or the prompt is closed
                        // without OK; the mask is stored as its decimal string.
                        while (true)
                        {
                            RoleRenameFrm renameFrm = new RoleRenameFrm();
                            renameFrm.Text = NVLanguage.getMessage(this, "Save as Template");
                            if (renameFrm.ShowDialog(this) != DialogResult.OK)
                                break;

                            string templateName = renameFrm.tbName.Text.Trim();
                            if (TrySavePurview(templateName, newFlags.ToString()))
                            {
                                // Reloads the roles so the new template is listed, then passes its
                                // name to ListContains.
                                LoadRoleList();
                                ListContains(templateName);
                                break;
                            }

                            MessageBox.Show(NVLanguage.getMessage(this, "The template could not be saved."));
                        }
                    }
                    else
                    {
                        ActiveCheckBox.Checked = true;
                    }
                }
            }

            long newStatus = this.BuildOperatorMask();
            short operatorValue = ReadOperatorValue();
            // Only checked operators are updated, and names with no row in the dataset are
            // skipped.
            if (OperatorList.CheckedItems.Count > 0)
            {
                for (int index = 0; index < OperatorList.Items.Count; index++)
                {
                    if (!OperatorList.GetItemChecked(index))
                        continue;

                    string operatorName = OperatorList.Items[index].ToString();
                    System.Data.DataRow row = operatorForm.operatorsDS1.Tables[DbConst.tboperators].Rows.Find(operatorName);
                    if (row == null)
                        continue;

                    bool isCurrentOperator = DAOTools.isCurrentOperator(operatorName);
                    // Taking bit value 2 away from the signed-in operator stops the save; rows
                    // changed earlier in this loop keep their new values.
                    if (isCurrentOperator && (newStatus & 2L) == 0L)
                    {
                        MessageBox.Show(string.Concat(GetResourceString(179756), operatorName));
                        return;
                    }

                    // Here and below, a column is assigned only when its value differs.
                    if (Convert.ToInt64(row[DbConst.tboperators.ctstatus]) != newStatus)
                        row[DbConst.tboperators.ctstatus] = newStatus;

                    // The CurrentFilter item is kept out of the mask. Its check instead decides
                    // whether the column named by GetResourceString(179864) is cleared to 0 or set
                    // to ReadOperatorValue's result.
                    if (SelectionList.Items.Contains(CurrentFilter))
                    {
                        if (!SelectionList.GetItemChecked(SelectionList.Items.IndexOf(CurrentFilter)))
                            row[GetResourceString(179864)] = 0;
                        else if (Convert.ToInt16(row[GetResourceString(179864)]) != operatorValue)
                            row[GetResourceString(179864)] = operatorValue;
                    }

                    // isTemplateLocked copies the code and value boxes into room and contact;
                    // IsReadOnly copies the name and description boxes into ctTemplate and
                    // department.
                    if (isTemplateLocked)
                    {
                        if (row[DbConst.tboperators.room].ToString() != this.CodeTextBox.Text)
                            row[DbConst.tboperators.room] = this.CodeTextBox.Text;
                        if (row[DbConst.tboperators.contact].ToString() != this.ValueTextBox.Text)
                            row[DbConst.tboperators.contact] = this.ValueTextBox.Text;
                    }

                    if (IsReadOnly)
                    {
                        if (row[DbConst.tboperators.ctTemplate].ToString() != this.NameTextBox.Text)
                            row[DbConst.tboperators.ctTemplate] = this.NameTextBox.Text;
                        if (row[DbConst.tboperators.department].ToString() != this.DescriptionTextBox.Text)
                            row[DbConst.tboperators.department] = this.DescriptionTextBox.Text;
                    }
                }
            }

            // RolesChanged is true whenever TemplateChanged is set; otherwise it is the inverse of
            // IsAccessUnchanged.
            if (TemplateChanged)
                RolesChanged = true;
            else if (this.IsAccessUnchanged())
                RolesChanged = false;
            else
                RolesChanged = true;

            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)this.BuildOperatorMask();
            // A mask with k2 must also hold k1. Otherwise this returns before DialogResult is set,
            // so the dialog stays open even though the rows above are already written.
            if ((kind & SetOperatorFrm.operatorkind.k2) != 0)
            {
                if ((kind & SetOperatorFrm.operatorkind.k1) == 0)
                {
                    MessageBox.Show(NVLanguage.getMessage(this, "An administrator must also be given the operator right."));
                    return;
                }

                MessageBox.Show(NVLanguage.getMessage(this, "The new rights take effect after the operator logs in again."));
            }
            // Setting DialogResult to OK closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Compares accessTable with entries that ParsePurviewEntries builds under keyColumn after
        /// EnsurePurviewCache runs. It returns true only for equal counts, every key present, and
        /// matching values by ToString text, so two empty tables count as unchanged.
        /// </summary>
        private bool IsAccessUnchanged()
        {
            EnsurePurviewCache();
            Hashtable currentEntries = new Hashtable();
            ParsePurviewEntries(ref currentEntries, keyColumn);

            bool differs = false;
            if (accessTable.Count != currentEntries.Count)
                return false;
            foreach (System.Collections.DictionaryEntry entry in accessTable)
            {
                if (currentEntries.ContainsKey(entry.Key) == false)
                    return false;
                differs = entry.Value.ToString()
                    != currentEntries[entry.Key].ToString();

                if (differs)
                    return false;
            }

            return true;
        }
    }
}
