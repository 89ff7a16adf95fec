/*
 * Part of an editing user control that fills and resets a set of client filter inputs.
 * GetClientGroup builds a checkable tree of client labels from the cached label configuration, and
 * LoadTaskDoTypes rebinds the task-type checked list from its cache. ResetForm returns every input
 * to its default state: it clears the text, reselects the first combo entries, reloads the task
 * types and sets each date range to today. UpdateToolbarState flips the layout between the detail
 * panel and the main lower panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Models;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC
{
    public partial class UCRecoveryClientInFoManage : UCEditBase
    {
        private void GetClientGroup()
        {
            // Tree nodes are checkable so that several labels can be chosen, and ResetForm clears
            // those checks later.
            LabelTreeView.CheckBoxes = true;
            LabelTreeView.Nodes.Clear();
            ClientLabelConfig[] o_ItemList = CacheDataMange.ClientLabelConfigManageModel.GetClientLabelConfigs();
            // With no label configuration the tree is left empty, because the nodes were already
            // cleared above.
            if (o_ItemList == null)
            {
                return;
            }
            foreach (ClientLabelConfig item in o_ItemList)
            {
                TreeNode node = new TreeNode();
                node.Tag = item.Id;
                node.Text = item.Title;
                node.ToolTipText = item.Comment;
                // Labels whose Status is true get image 1 and the others get image 2.
                if (item.Status)
                {
                    node.ImageIndex = 1;
                }
                else
                {
                    node.ImageIndex = 2;
                }

                // A label with no colour keeps black text on white. Otherwise
                // ColorTranslator.FromHtml parses the HTML colour for the background, so "#FF0000"
                // gives a red node with white text.
                if (string.IsNullOrEmpty(item.ColorValue))
                {
                    node.BackColor = Color.White;
                    node.ForeColor = Color.Black;
                }
                else
                {
                    node.BackColor = ColorTranslator.FromHtml(item.ColorValue);
                    node.ForeColor = Color.White;
                }
                LabelTreeView.Nodes.Add(node);
            }
        }

        private void LoadTaskDoTypes()
        {
            // The data source is cleared first so that assigning the new array below makes the
            // list bind again.
            this.TaskTypeCheckedList.DataSource = null;
            TaskDoTypeInFo[] list = CacheDataMange.TaskDoTypeInFoManageModel.GetTaskDoTypeList();
            // The checked list is bound to a separate array holding the same elements as the
            // cached list, and an empty cache gives an empty list.
            var newList = new TaskDoTypeInFo[list.Length];
            if (list.Length > 0)
            {
                list.CopyTo(newList, 0);
            }
            this.TaskTypeCheckedList.DataSource = newList;
            this.TaskTypeCheckedList.ValueMember = "";
            this.TaskTypeCheckedList.DisplayMember = "";
        }

        private void UpdateToolbarState()
        {
            // Each branch leaves the detail top panel and the main lower panel in opposite states
            // and swaps both button images. When the detail panel is showing, it is hidden, the
            // main lower panel is shown and image 16 is used. Otherwise the reverse happens and
            // image 15 is used.
            if (!DetailSplitContainer.Panel1Collapsed)
            {
                AddButton.Text = "";
                AddButton.Image = IconImageList.Images[16];
                DetailSplitContainer.Panel1Collapsed = true;
                RemoveButton.Image = IconImageList.Images[16];
                RemoveButton.Text = "";
                MainSplitContainer.Panel2Collapsed = false;
            }
            else
            {
                AddButton.Text = "";
                AddButton.Image = IconImageList.Images[15];
                DetailSplitContainer.Panel1Collapsed = false;
                RemoveButton.Image = IconImageList.Images[15];
                RemoveButton.Text = "";
                MainSplitContainer.Panel2Collapsed = true;
            }
        }

        private void ResetForm()
        {
            NameTextBox.Text = "";

            // Selecting index 0 requires each of these combo boxes to already hold at least one
            // item.
            StatusComboBox.SelectedIndex = 0;
            TypeComboBox.SelectedIndex = 0;
            LevelComboBox.SelectedIndex = 0;
            t3aibxpkFl();
            GMRiMtXErM();
            // Rebinding the task types also drops any checks made in that list.
            LoadTaskDoTypes();

            PhoneTextBox.Text = "";
            CodeTextBox.Text = "";
            FaxTextBox.Text = "";
            EmailTextBox.Text = "";
            SearchTextBox.Text = string.Empty;
            AddressTextBox.Text = "";
            RecoveryNoteTextBox.Text = "";
            ContactTextBox.Text = "";

            HasAccountCheckBox.Checked = false;
            IsActiveCheckBox.Checked = false;
            IsBlockedCheckBox.Checked = false;
            IsVipCheckBox.Checked = false;
            IsOverdueCheckBox.Checked = false;
            IsEnabledCheckBox.Checked = false;
            IsPriorityCheckBox.Checked = false;
            F2kvM2Lqur.Checked = false;
            IsCompletedCheckBox.Checked = false;
            IsTemporaryCheckBox.Checked = false;

            DateTime now = DateTime.Now;
            // Each range runs from 00:00:01 to 23:59:59 of the current day, so a reset at 15:30
            // covers that whole calendar day.
            CreateStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            ReturnEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            ExpireStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            ExpireEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            ReturnStartPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            CreateEndPicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            StartDatePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
            EndDatePicker.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);

            // Only top-level nodes are unchecked, and GetClientGroup adds labels only at that
            // level.
            foreach (TreeNode node in LabelTreeView.Nodes)
            {
                node.Checked = false;
            }
        }
    }
}
