// The recovery-group dialog the advanced settings open (written from its callers): a new group takes one of the free
// operators as its key and gets a name; an existing group may change both.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class AddGroup : Form
    {
        private readonly ComboBox keyCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 90, Top = 15, Width = 180 };
        private readonly TextBox nameBox = new TextBox { Left = 90, Top = 50, Width = 180 };
        private readonly Button okButton = new Button { Text = "OK", Left = 110, Top = 90, Width = 75 };
        private readonly Button cancelButton = new Button { Text = "Cancel", Left = 195, Top = 90, Width = 75, DialogResult = DialogResult.Cancel };

        /// <summary>The key (operator) of the group as chosen.</summary>
        public string RecoveryManage { get; private set; }
        /// <summary>The group's name as typed.</summary>
        public string GroupName { get; private set; }

        /// <summary>A new group: the free operators' keys are offered.</summary>
        public AddGroup(Dictionary<string, string> freeKeys) : this(freeKeys, null, null) { }

        /// <summary>An existing group: its key is offered beside the free ones and selected, its name shown.</summary>
        public AddGroup(Dictionary<string, string> freeKeys, string recoveryManage, string groupName)
        {
            Text = "Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(290, 130);
            Controls.Add(new Label { Text = "Manager", Left = 10, Top = 18, Width = 75 });
            Controls.Add(new Label { Text = "Name", Left = 10, Top = 53, Width = 75 });
            Controls.AddRange(new Control[] { keyCombo, nameBox, okButton, cancelButton });
            if (!string.IsNullOrEmpty(recoveryManage)) keyCombo.Items.Add(recoveryManage);
            if (freeKeys != null)
                foreach (string key in freeKeys.Keys)
                    if (key != recoveryManage) keyCombo.Items.Add(key);
            if (keyCombo.Items.Count > 0) keyCombo.SelectedIndex = 0;
            nameBox.Text = groupName ?? string.Empty;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += OnOkClick;
        }

        /// <summary>Takes the chosen key and the name (the key when no name is typed) and closes with OK.</summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            RecoveryManage = keyCombo.SelectedItem as string;
            if (string.IsNullOrEmpty(RecoveryManage)) return;
            GroupName = string.IsNullOrWhiteSpace(nameBox.Text) ? RecoveryManage : nameBox.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
