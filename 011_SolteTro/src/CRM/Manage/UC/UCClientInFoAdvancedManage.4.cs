/*
 * Resets the filter controls to their defaults, reopens the source and category managers and
 * reloads their lists, and toggles how the per-row panels and the toolbar buttons are shown. The
 * toggle methods read a button's trimmed text, compare it with resource strings to find the
 * current state, apply that state to every panel in f2NF8WARowr, and then switch the button's text
 * and image. The button text is therefore also the stored state, and panels are always updated
 * before the text changes.
 */
using System;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {
        private void ResetFilters()
        {
            EmailBox.Text="";
            // Setting SelectedIndex to 0 throws if the combo has no items.
            SourceCombo2.SelectedIndex = 0;
            StatusCombo.SelectedIndex = 0;
            LoadFriendUserCombos();
            LoadSourceCombo();
            LbfFlk2LOAW.Text = "";
            AddressBox.Text="";
            NameBox.Text="";
            PhoneBox.Text = "";
            CodeBox.Text="";
            KeywordBox.Text = "";
            ExpiredCheck.Checked=false;
            ArchivedCheck.Checked=false;
            ActiveOnlyCheck.Checked=false;
            OverdueCheck.Checked=false;
            DefaultRadio.Checked=true;
            MineRadio.Checked=true;
            SelectAllCheck.Checked=true;
            DateTime aVal = DateTime.Now;
            // The default range covers today from 00:00:01 to 23:59:59. For example, at 14:30 the
            // start is 00:00:01 and the end is 23:59:59 of that day.
            StartDatePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,0,0,1);
            EndDatePicker.Value = new DateTime(aVal.Year, aVal.Month, aVal.Day, 23, 59, 59);
        }

        private void LoadSources()
        {
            SourceManage sourcemanage = new SourceManage();
            ShowModalDialog(sourcemanage);
            // Runs after ShowModalDialog returns, so changes made in the dialog show up in the
            // combo.
            LoadSourceCombo();
        }
        private void LoadCategories()
        {
            CategoryManage typemanage = new CategoryManage();
            ShowModalDialog(typemanage);
            BuildCategoryButtons();
            // The buttons are rebuilt first, so ConfirmButton is selected afterwards.
            SelectButton(ConfirmButton);
        }
        private void RefreshPanelVisibility()
        {
            foreach (var panel in f2NF8WARowr)
            {
                // Each panel follows the button's text from before the toggle. When it equals
                // 533548, the client-info part is also updated.
                if (ExportButton.Text.Trim() == GetResourceString(533548))
                {
                    panel.picHideClientInFo.Tag = GetResourceString(533560);
                    HideClientInFo2(panel);
                }
                panel.tsButHideTask.Text = ExportButton.Text.Trim();
                HideTaskPanel2(panel);
            }
            // After the loop the button flips. Any text other than 533548 becomes 533548.
            // Otherwise both buttons go back to image 1.
            bool hideButton = ExportButton.Text.Trim() != GetResourceString(533548);
            if (hideButton)
            {
                ExportButton.Image = IconList.Images[2];
                ExportButton.Text = GetResourceString(533548);
                return;
            }
            ListViewButton.Image = IconList.Images[1];
            ListViewButton.Text = GetResourceString(533184);
            ExportButton.Image = IconList.Images[1];
            ExportButton.Text = GetResourceString(533272);
        }
        private void ApplyHideState()
        {
            foreach (var panel in f2NF8WARowr)
            {
                if (ListViewButton.Text.Trim() == GetResourceString(533184))
                {
                    panel.tsButHideTask.Text = GetResourceString(533272);
                    HideTaskPanel2(panel);
                }
                panel.picHideClientInFo.Tag = ListViewButton.Text.Trim();
                HideClientInFo2(panel);
            }
            // Same flip as above. If the text is not 533560, both buttons switch to image 2.
            bool hideButton = ListViewButton.Text.Trim() != GetResourceString(533560);
            if (hideButton)
            {
                ExportButton.Image = IconList.Images[2];
                ExportButton.Text = GetResourceString(533548);
                ListViewButton.Image = IconList.Images[2];
                ListViewButton.Text = GetResourceString(533560);
            }
            else
            {
                ListViewButton.Image = IconList.Images[1];
                ListViewButton.Text = GetResourceString(533184);
            }
        }
        private void UpdateToolbarState()
        {
            // Toggles between text 533664, which collapses OrderPanel to 0, and text 533360, which
            // sets its height to 30.
            if (PrintButton.Text.Trim() != GetResourceString(533664))
            {
                PrintButton.Image = IconList.Images[2];
                PrintButton.Text = GetResourceString(533664);
                this.OrderPanel.Height = 0;
            }
            else
            {
                PrintButton.Image = IconList.Images[1];
                PrintButton.Text = GetResourceString(533360);
                this.OrderPanel.Height = 30;
            }
        }
    }
}
