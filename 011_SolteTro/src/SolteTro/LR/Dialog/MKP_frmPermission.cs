/*
 * A partial Windows Forms dialog that lists roles and operators and sets its buttons to match.
 * LoadPermissions looks up a computed key in PurviewList and splits the stored text into role
 * names for roleListBox. UpdateButtonStates first calls two helpers, then LoadPermissions and
 * FillCategoryItems, then enables buttons from permissionList. HandleTabChanged moves the tab
 * selection back from whatever tab was picked. DisplayOperatorDetails fills the detail fields from
 * the Operators row matching the one checked item.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MKP_frmPermission : Form
    {
        private void LoadPermissions()
        {
            this.roleListBox.Items.Clear();
            string key = "" + uUr6Ajj4KKOF3fDYb8ua(ow9fWbj4FdK6Y5CjgcHT());
            if (this.PurviewList.ContainsKey(key))
            {
                // The stored value is pairs separated by '|', each pair split on ','. For example,
                // "admin,1|guest,2|bad" adds admin and guest. An entry without exactly one comma,
                // such as "a,b,c", is skipped, as is a pair with an empty first part.
                string[] entries = this.PurviewList[key].ToString().Split('|');
                for (int i = 0; i < entries.Length; i++)
                {
                    string[] parts = entries[i].Split(',');
                    if (parts == null || parts.Length != 2)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(parts[0]))
                    {
                        this.roleListBox.Items.Add(parts[0]);
                    }
                }
            }
            // Edit and delete follow the list: with no roles both are disabled, otherwise the
            // first role is selected so they have a target.
            if (this.roleListBox.Items.Count <= 0)
            {
                this.deleteButton.Enabled = false;
                this.editButton.Enabled = false;
            }
            else
            {
                this.roleListBox.SelectedIndex = 0;
                this.deleteButton.Enabled = true;
                this.editButton.Enabled = true;
            }
        }

        private void ApplyTabRegion(object sender, EventArgs e)
        {
            // Clips the tab control to accessTab's bounds, so only that page area stays visible.
            this.permissionTabs.Region = new Region(new RectangleF((float)this.accessTab.Left, (float)this.accessTab.Top, (float)this.accessTab.Width, (float)this.accessTab.Height));
        }

        private void UpdateButtonStates()
        {
            B4QFRGg5KN4();
            bUVFRRpOyCs();
            this.LoadPermissions();
            this.FillCategoryItems();
            // With no operators listed, all five buttons are disabled and the rest is skipped.
            if (this.permissionList.Items.Count == 0)
            {
                this.XOoFpouCX8h.Enabled = false;
                this.removeButton.Enabled = false;
                this.applyButton.Enabled = false;
                this.addButton.Enabled = false;
                this.removeButton2.Enabled = false;
                return;
            }
            this.removeButton2.Enabled = true;
            // Add is enabled only while at least one item is checked. XOoFpouCX8h and applyButton
            // are always turned off here.
            this.addButton.Enabled = this.permissionList.CheckedItems.Count > 0;
            this.XOoFpouCX8h.Enabled = false;
            this.applyButton.Enabled = false;
            this.removeButton.Enabled = true;
        }

        private void FillCategoryItems()
        {
            // The combo offers at least 10 entries. A value of "25" gives 1 to 25, and "3" is
            // raised to 10. Non-numeric text makes Convert.ToInt32 throw.
            int count = 10;
            if (!string.IsNullOrEmpty(KT3xsijBeojvbJoAAMEM()))
            {
                count = Convert.ToInt32(KT3xsijBeojvbJoAAMEM());
                if (count < 10)
                {
                    count = 10;
                }
            }
            if (this.operatorCombo.Items.Count > 0)
            {
                this.operatorCombo.Items.Clear();
            }
            for (int i = 0; i < count; i++)
            {
                this.operatorCombo.Items.Add((i + 1).ToString());
            }
        }

        private void HandleTabChanged(object sender, EventArgs e)
        {
            // Index 0 and -1 (nothing selected) are left alone. Tab 4 goes to 2. Tab 5 goes to 2
            // when editable, or to 4 when read-only. Any other tab steps back one.
            if (this.permissionTabs.SelectedIndex <= 0)
            {
                return;
            }
            if (this.permissionTabs.SelectedIndex == 4)
            {
                this.permissionTabs.SelectedIndex = this.permissionTabs.SelectedIndex - 2;
            }
            else if (this.permissionTabs.SelectedIndex == 5)
            {
                if (!this.isReadOnly)
                {
                    this.permissionTabs.SelectedIndex = this.permissionTabs.SelectedIndex - 3;
                }
                else
                {
                    this.permissionTabs.SelectedIndex = this.permissionTabs.SelectedIndex - 1;
                }
            }
            else
            {
                this.permissionTabs.SelectedIndex = this.permissionTabs.SelectedIndex - 1;
            }
        }

        private void DisplayOperatorDetails()
        {
            // Details are shown only when exactly one operator is checked.
            if (this.permissionList.CheckedItems.Count != 1)
            {
                return;
            }
            // Rows.Find matches the checked item's text against the Operators table's primary key
            // and throws if the table has none.
            DataRow row = this.operatorSet.operatorsDS1.Operators.Rows.Find(this.permissionList.CheckedItems[0].ToString());
            if (row == null)
            {
                return;
            }
            // Each field is overwritten only when the row value is non-empty, so earlier text
            // otherwise stays.
            if (row[""] != null && !string.IsNullOrEmpty(row[""].ToString()))
            {
                this.nameTextBox.Text = row[""].ToString();
            }
            if (row[""] != null && !string.IsNullOrEmpty(row[""].ToString()))
            {
                this.descriptionBox.Text = row[""].ToString();
            }
            // allowCheck is ticked only when both boxes hold non-blank text after trimming.
            // activeCheck below follows the same rule for its pair.
            this.allowCheck.Checked = this.nameTextBox.Text.Trim() != "" && this.descriptionBox.Text.Trim() != "";
            if (row[""] != null && !string.IsNullOrEmpty(row[""].ToString()))
            {
                this.codeTextBox.Text = row[""].ToString();
            }
            if (row[""] != null && !string.IsNullOrEmpty(row[""].ToString()))
            {
                this.codeBox.Text = row[""].ToString();
            }
            this.activeCheck.Checked = this.codeTextBox.Text.Trim() != "" && this.codeBox.Text.Trim() != "";
        }
    }
}
