/*
 * Shows and edits bit-flag permissions for roles and operators on a form with a checked list. Each
 * role's numeric mask comes from a per-user text entry in PurviewList, which EnsurePurviewCache
 * parses into accessTable before every lookup and which the save helpers rewrite through
 * SerializeEntry. Each SelectionList item maps to one bit through operatorMap and is checked when
 * that bit is set in the mask. The items whose text equals CurrentFilter carry no bit and are
 * checked or cleared as a group by SetAllPermissions. OperatorCombo shows an operator level and
 * falls back to its last entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
namespace SolteTro.LR.Dialog
{
    public partial class PermissionFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks the bit items against the selected role's mask, then shows the level controls,
        /// checks the fixed items and resets the combo to its last entry.
        /// </summary>
        private void RefreshPermissionChecks()
        {
            SetOperatorFrm.operatorkind btnPermission = SetOperatorFrm.operatorkind.k0;

            // A role missing from the cache gives a mask of 0, so every bit item ends unchecked.
            btnPermission = (SetOperatorFrm.operatorkind)GetPurviewValue(RoleList.SelectedItem.ToString());

            SetListEnabled(SelectionList, false);

            for (int i = 0; i < SelectionList.Items.Count; i++)
            {
                // The fixed level item carries no bit and is set apart by SetAllPermissions.
                if (!SelectionList.Items[i].ToString().StartsWith(CurrentFilter))
                {
                    // For example, a mask of 5 checks an item mapped to 4 (5 & 4 = 4) and unchecks
                    // one mapped to 2 (5 & 2 = 0).
                    SelectionList.SetItemChecked(i, ((btnPermission & (SetOperatorFrm.operatorkind)operatorMap[SelectionList.Items[i]]) > 0));
                }
            }

            StatusLabel.Visible = true;
            OperatorCombo.Visible = true;
            SetAllPermissions(true);
            ClearOperators();
        }

        /// <summary>
        /// Loads the single checked operator's row and mirrors its permission mask and level into
        /// the form.
        /// </summary>
        private void LoadOperatorState()
        {
            DataRow dr;
            SetOperatorFrm.operatorkind btnPermission;

            // With several operators checked there is no single mask to show, so the level
            // controls are hidden.
            if (OperatorList.CheckedItems.Count > 1)
            {
                SetListEnabled(SelectionList, false);
                StatusLabel.Visible = false;
                OperatorCombo.Visible = false;
                return;
            }

            // With no operator checked, the form is left as it is.
            if (OperatorList.CheckedItems.Count != 1)
            {
                return;
            }

            SetListEnabled(SelectionList, false);

            // Rows.Find looks the operator up by the table's primary key; with no match the method
            // stops and the checks stay as they were.
            dr = operatorForm.operatorsDS1.Tables[0].Rows.Find(OperatorList.CheckedItems[0].ToString());

            if (dr == null)
            {
                return;
            }

            btnPermission = (SetOperatorFrm.operatorkind)Convert.ToInt64(dr[GetResourceString(179654)]);

            for (int i = 0; i < SelectionList.Items.Count; i++)
            {
                if (!SelectionList.Items[i].ToString().StartsWith(CurrentFilter))
                {
                    SelectionList.SetItemChecked(i, ((btnPermission & (SetOperatorFrm.operatorkind)operatorMap[SelectionList.Items[i]]) > 0));
                }
            }

            // A level that is empty or equal to that resource string counts as having no level,
            // which hides the controls and unchecks the fixed items.
            if (!string.IsNullOrEmpty(dr[GetResourceString(179864)].ToString()) && !dr[GetResourceString(179864)].ToString().Equals(GetResourceString(6962)))
            {
                StatusLabel.Visible = true;
                OperatorCombo.Visible = true;

                // A stored level above the current operator's level is not shown. For example, a
                // stored 3 with operatorLevel 2 moves the combo to its last entry.
                if (Convert.ToInt32(dr[GetResourceString(179864)].ToString()) > Convert.ToInt32(globals.operatorLevel))
                {
                    ClearOperators();
                }
                else
                {
                    OperatorCombo.Text = dr[GetResourceString(179864)].ToString();
                }

                SetAllPermissions(true);
            }
            else
            {
                StatusLabel.Visible = false;
                OperatorCombo.Visible = false;
                SetAllPermissions(false);
                ClearOperators();
            }
        }

        /// <summary>
        /// Matches on exact equality, while the bit loops skip every item that only starts with
        /// CurrentFilter.
        /// </summary>
        private void SetAllPermissions(bool ischecked)
        {
            for (int i = 0; i < SelectionList.Items.Count; i++)
            {
                if (SelectionList.Items[i].ToString() == CurrentFilter)
                {
                    SelectionList.SetItemChecked(i, ischecked);
                }
            }
        }

        /// <summary>
        /// Moves the combo to its last entry, and does nothing when the combo is empty.
        /// </summary>
        private void ClearOperators()
        {
            if (OperatorCombo.Items.Count < 1)
            {
                return;
            }

            OperatorCombo.SelectedIndex = (OperatorCombo.Items.Count - 1);
        }

        /// <summary>
        /// Returns the role's mask from the cache, or 0 when the role is absent; a non-numeric
        /// stored value makes Convert.ToInt64 throw.
        /// </summary>
        private long GetPurviewValue(string permissions)
        {
            long ch;
            bool ischeked;

            EnsurePurviewCache();

            ischeked = accessTable.ContainsKey(permissions);

            if (!ischeked)
                ch = 0;

            else
                ch = Convert.ToInt64(accessTable[permissions]);

            return ch;
        }

        /// <summary>
        /// Rebuilds accessTable from the current user's PurviewList entry on every call; when that
        /// entry is missing, the table keeps whatever it held before.
        /// </summary>
        private void EnsurePurviewCache()
        {
            string values;

            if (accessTable == null)
            {
                accessTable = new Hashtable();
            }

            if (!PurviewList.ContainsKey(GetResourceString(272314) + PublicData.CurrentUser.UserCode))
            {
                return;
            }

            values = PurviewList[GetResourceString(272314) + PublicData.CurrentUser.UserCode].ToString();

            ParsePurviewEntries(ref accessTable, values);
        }

        /// <summary>
        /// Parses "role,mask" pairs separated by '|'. For example, "admin,7|guest,1" yields
        /// admin→"7" and guest→"1", while a piece with no comma, or with more than one, is skipped.
        /// </summary>
        private void ParsePurviewEntries(ref Hashtable list, string text)
        {
            string[] item;

            list.Clear();

            string[] values = text.Split('|');

            foreach (string tempStr in values)
            {
                item = tempStr.Split(',');

                if (item == null || item.Length != 2)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(item[0]))
                {
                    // Hashtable.Add throws ArgumentException if the same role appears twice in the
                    // text.
                    list.Add(item[0], item[1]);
                }
            }
        }

        private void OnRenameRoleClick(object sender, System.EventArgs e)
        {
            RoleRenameFrm roleRenameFrm; string def; bool ch;

            if (RoleList.SelectedItem == null)
            {
                return;
            }

            roleRenameFrm = new RoleRenameFrm();
            roleRenameFrm.Text = Resources.renameTitle;
            roleRenameFrm.tbName.Text = RoleList.SelectedItem.ToString();

            if (roleRenameFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            def = roleRenameFrm.tbName.Text.Trim();

            // The list is reloaded only when the rename reports success.
            ch = SavePermission(RoleList.SelectedItem.ToString(), def);

            if (ch)
            {
                LoadRoleList();
                ListContains(def);
            }
            else
            {
                MessageBox.Show(Resources.renameError);
            }
        }

        private void OnRemoveRoleClick(object sender, System.EventArgs e)
        {
            DialogResult dialogResult;
            string msg; string caption;
            MessageBoxButtons _MessageBoxButton;

            if (RoleList.SelectedItem == null)
            {
                return;
            }

            // The last remaining role cannot be removed.
            if (RoleList.Items.Count == 1)
            {
                MessageBox.Show(Resources.delError1);
                return;
            }

            caption = Resources.delCaption;
            msg = Resources.delConfirm;
            _MessageBoxButton = MessageBoxButtons.YesNo;

            dialogResult = MessageBox.Show(this, msg, caption, _MessageBoxButton, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            // Drops the role from the stored entry before removing it from the list, while it is
            // still the selected item.
            SavePurview(RoleList.SelectedItem.ToString());

            RoleList.Items.Remove(RoleList.SelectedItem.ToString());

            if (RoleList.Items.Count <= 0)
            {
                RoleList.SelectedIndex = -1;
            }
            else
            {
                RoleList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Removes the role from the cache and writes the reserialized table back; a role not in
        /// the cache leaves the stored entry untouched.
        /// </summary>
        private void SavePurview(string role)
        {
            EnsurePurviewCache();

            if (!accessTable.ContainsKey(role))
            {
                return;
            }

            accessTable.Remove(role);

            PurviewList[GetResourceString(272314) + PublicData.CurrentUser.UserCode] = SerializeEntry(accessTable);
        }

        /// <summary>
        /// Adds a role only when its name is not already cached and returns false for a duplicate,
        /// writing the entry back only on success.
        /// </summary>
        private bool TrySavePurview(string role, string value)
        {
            bool ch;

            EnsurePurviewCache();

            if (accessTable.ContainsKey(role))
            {
                ch = false;
            }
            else
            {
                accessTable.Add(role, value);

                PurviewList[GetResourceString(272314) + PublicData.CurrentUser.UserCode] = SerializeEntry(accessTable);

                ch = true;
            }

            return ch;
        }
    }
}
