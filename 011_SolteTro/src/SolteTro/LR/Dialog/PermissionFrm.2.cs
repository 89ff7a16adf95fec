/*
 * Drives a tabbed wizard for assigning permissions to operators from a shared operators dataset
 * and role list. HandleSaveClick validates and acts on the current tab, then moves forward, and
 * NavigateTabs moves back. Both skip tabs in matching ways depending on IsReadOnly, so a step
 * forward and a step back stay paired. UpdateButtonStates runs the list loaders before it sets
 * which buttons are enabled, and LoadPermissionFields fills the text boxes from the row of the
 * single checked operator.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm : Form
    {
        /// <summary>
        /// The loaders run first because the enablement below reads OperatorList.Items.Count after
        /// they finish.
        /// </summary>
        private void UpdateButtonStates()
        {
            LoadOperatorList();
            LoadPurviewList();
            LoadRoleList();
            RefreshTypeItems();

            // With no operators, all five buttons are disabled and the method returns early.
            if (OperatorList.Items.Count == 0)
            {
                ClearButton.Enabled = false;
                SaveButton.Enabled = false;
                closeButton.Enabled = false;
                CancelButton.Enabled = false;
                NewButton.Enabled = false;
                return;
            }

            NewButton.Enabled = true;
            // On the non-empty path, Clear and close are always disabled, and Cancel needs at
            // least one checked operator.
            CancelButton.Enabled = OperatorList.CheckedItems.Count > 0;
            ClearButton.Enabled = false;
            closeButton.Enabled = false;
            SaveButton.Enabled = true;
        }

        private void RefreshTypeItems()
        {
            // The limit defaults to 10, and a configured value below 10 is raised to 10. For
            // example, a setting of "4" gives 10 and "25" gives 25.
            int limit = 10;
            if (!string.IsNullOrEmpty(OperatorLimitSetting()))
            {
                limit = Convert.ToInt32(OperatorLimitSetting());
                if (limit < 10)
                {
                    limit = 10;
                }
            }

            // The combo is emptied first so repeated calls don't append duplicate entries.
            if (OperatorCombo.Items.Count > 0)
            {
                OperatorCombo.Items.Clear();
            }

            // Adds the labels "1" through the limit as strings. A limit of 10 yields "1" to "10".
            for (int i = 0; i < limit; i++)
            {
                OperatorCombo.Items.Add((i + 1).ToString());
            }
        }

        private void NavigateTabs(object sender, EventArgs e)
        {
            // Tab 0 is the first step, so going back does nothing there.
            if (MainTabs.SelectedIndex <= 0)
            {
                return;
            }

            // This reverses the forward jumps in HandleSaveClick. Tab 2 moves forward to 5 when
            // not read-only and to 4 when read-only, so going back from 4 returns to 2, and from 5
            // returns to 2 only when not read-only.
            if (MainTabs.SelectedIndex == 4)
            {
                MainTabs.SelectedIndex = MainTabs.SelectedIndex - 2;
            }
            else if (MainTabs.SelectedIndex == 5 && !IsReadOnly)
            {
                MainTabs.SelectedIndex = MainTabs.SelectedIndex - 3;
            }
            else
            {
                MainTabs.SelectedIndex = MainTabs.SelectedIndex - 1;
            }
        }

        private void LoadPermissionFields()
        {
            // Fields are filled only when exactly one operator is checked. Zero or several checked
            // operators leave the text boxes untouched.
            if (OperatorList.CheckedItems.Count != 1)
            {
                return;
            }

            // The row is found by primary key, using the checked item's text.
            DataRow row = operatorForm.operatorsDS1.Operators.Rows.Find(OperatorList.CheckedItems[0].ToString());
            if (row == null)
            {
                return;
            }

            // Each text box is overwritten only when its column has a non-empty value, so
            // otherwise the earlier text stays.
            if (row["sqlSelect"] != null && !string.IsNullOrEmpty(row["sqlSelect"].ToString()))
            {
                NameTextBox.Text = row["sqlSelect"].ToString();
            }
            if (row["sqlInsert"] != null && !string.IsNullOrEmpty(row["sqlInsert"].ToString()))
            {
                DescriptionTextBox.Text = row["sqlInsert"].ToString();
            }
            // Checked only when both boxes hold non-blank text after trimming.
            NameEnabledCheckBox.Checked = NameTextBox.Text.Trim() != "" && DescriptionTextBox.Text.Trim() != "";

            if (row["sqlUpdate"] != null && !string.IsNullOrEmpty(row["sqlUpdate"].ToString()))
            {
                CodeTextBox.Text = row["sqlUpdate"].ToString();
            }
            if (row["sqlDelete"] != null && !string.IsNullOrEmpty(row["sqlDelete"].ToString()))
            {
                ValueTextBox.Text = row["sqlDelete"].ToString();
            }
            CodeEnabledCheckBox.Checked = CodeTextBox.Text.Trim() != "" && ValueTextBox.Text.Trim() != "";
        }

        private void HandleSaveClick(object sender, EventArgs e)
        {
            // The tab blocks test SelectedIndex, which changes only at the end, so at most one
            // block runs per click.
            if (MainTabs.SelectedIndex == 0)
            {
                if (OperatorList.CheckedItems.Count == 0)
                {
                    MessageBox.Show(SelectOperatorMessage());
                    return;
                }

                // ActiveCheckBox can be used only with a single operator. With several operators
                // it is forced off and locked.
                if (OperatorList.CheckedItems.Count == 1)
                {
                    ActiveCheckBox.Checked = true;
                    ActiveCheckBox.Enabled = true;
                }
                else
                {
                    ActiveCheckBox.Checked = false;
                    ActiveCheckBox.Enabled = false;
                }
                LoadPermissionFields();
            }

            if (MainTabs.SelectedIndex == 1)
            {
                if (!ActiveCheckBox.Checked)
                {
                    LoadOperatorState();
                }
                else
                {
                    if (RoleList.SelectedItems.Count == 0)
                    {
                        MessageBox.Show(SelectRoleMessage());
                        return;
                    }
                    RefreshPermissionChecks();
                }
            }

            if (MainTabs.SelectedIndex == 2)
            {
                if (!HasOperatorChanges())
                {
                    MessageBox.Show(NoChangesMessage());
                    return;
                }

                // When the operator's mask differs from the selected role's stored value, the user
                // is offered a chance to save it as a new role. Declining sets ActiveCheckBox back
                // on.
                if (!ActiveCheckBox.Checked)
                {
                    long currentValue = GetPurviewValue(RoleList.SelectedItem.ToString());
                    long newValue = BuildOperatorMask();
                    if (currentValue != newValue)
                    {
                        DialogResult answer = MessageBox.Show(this, SaveAsRoleQuestion(), ConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        if (answer != DialogResult.Yes)
                        {
                            ActiveCheckBox.Checked = true;
                        }
                        else
                        {
                            // Keeps asking for a name until the save succeeds or the name dialog
                            // is closed without OK.
                            while (true)
                            {
                                RoleRenameFrm renameForm = new RoleRenameFrm();
                                renameForm.Text = RoleNameTitle();
                                if (renameForm.ShowDialog(this) != DialogResult.OK)
                                {
                                    break;
                                }

                                string roleName = renameForm.tbName.Text.Trim();
                                // The mask is stored as its decimal string.
                                if (TrySavePurview(roleName, newValue.ToString()))
                                {
                                    LoadRoleList();
                                    ListContains(roleName);
                                    break;
                                }
                                MessageBox.Show(SaveRoleFailedMessage());
                            }
                        }
                    }
                }
            }

            // On the last tab, the wizard does not move forward.
            if (MainTabs.SelectedIndex >= MainTabs.TabPages.Count - 1)
            {
                return;
            }

            // From tab 2, the wizard skips ahead to tab 5, or to tab 4 when read-only.
            if (MainTabs.SelectedIndex == 2)
            {
                if (!IsReadOnly)
                {
                    MainTabs.SelectedIndex = MainTabs.SelectedIndex + 3;
                }
                else
                {
                    MainTabs.SelectedIndex = MainTabs.SelectedIndex + 2;
                }
            }
            else
            {
                MainTabs.SelectedIndex = MainTabs.SelectedIndex + 1;
            }
        }
    }
}
