/*
 * Finishes a background load for the distribution settings dialog and applies its result to the
 * form. OnWorkerCompleted resets the progress controls and then branches on the worker's result. A
 * MemoryStream is read as XML into operatorsData, which then fills the item list and, in
 * all-selected mode, the color checklist and option controls from resourceTable. Certain result
 * strings show messages, and any other string is logged as an error. UpdateApplyButton derives the
 * apply button's state from the permission flags in P, and LoadControlState prepares labels, tabs
 * and fields for the all-selected, editing and read-only modes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SolteTro.LR.DS;
using System.Data;
using System.IO;
using System.Data.SQLite;


namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm : Form
    {
        /// <summary>
        /// A cancelled run returns before any control is touched, so the progress display stays as
        /// it was.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                FolderTextBox.Text = Y2QDGBfIpsMUffQ5vC2l();
                // The progress reset runs before the error and result checks, so it happens on
                // failures too.
                ProgressBar.Value = 100;
                progressValue = 0;
                ProgressBar.Visible = false;
                StatusLabel.Text = wTTXCrfTVkIclQK260WF();
                RefreshTimer.Enabled = false;
                if (e.Cancelled)
                {
                    return;
                }
                // An exception thrown inside the worker arrives here through e.Error, and only its
                // message is shown.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                if (e.Result == null)
                {
                    MessageBox.Show(iQE4D3fTPh8TgqZlpk8N());
                    return;
                }
                // The exact type is compared, so only a MemoryStream result takes the data-loading
                // branch.
                if (e.Result.GetType() == typeof(MemoryStream))
                {
                    // Clearing first keeps rows from an earlier load from merging with the new
                    // XML, and AcceptChanges marks the loaded rows as unchanged.
                    operatorsData.Clear();
                    MemoryStream memoryStream1 = (MemoryStream)e.Result;
                    operatorsData.ReadXml(memoryStream1);
                    memoryStream1.Close();
                    operatorsData.AcceptChanges();

                    // An empty filter selects every row, so only the sort expression shapes the
                    // result.
                    DataRow[] rows = sfE2AFfTDIGYduoWF9au(operatorsData).Select("", (string)vWIpntfwOZgsfYmlUiAl(660960));
                    ItemList.Items.Clear();
                    for (int r = 0; r < rows.Length; r++)
                    {
                        DataRow dr = rows[r];
                        // One column value is added per row, so the list follows the sort order.
                        ItemList.Items.Add(dr[(string)vWIpntfwOZgsfYmlUiAl(29158)]);
                    }
                    // Setting SelectedIndex to 0 on an empty list would throw, so it is set only
                    // when items exist.
                    if (ItemList.Items.Count > 0)
                    {
                        ItemList.SelectedIndex = 0;
                    }
                    if (!IsReadOnly)
                    {
                        MainTabs.TabPages.Remove(ReportTab);
                    }
                    if (IsAllSelected)
                    {
                        ColorCheckList.Items.Clear();
                        if (((PublicData)P).colorkinds0 != null && ((PublicData)P).colorkinds0.Length > 0)
                        {
                            string selectedCodes = resourceTable[vWIpntfwOZgsfYmlUiAl(660706)].ToString();
                            // An empty stored selection is replaced by the same value used on both
                            // sides of each code below.
                            if (string.IsNullOrEmpty(selectedCodes))
                            {
                                selectedCodes = (string)vWIpntfwOZgsfYmlUiAl(40784);
                            }
                            // Splitting on '|' gives a name list that is indexed by the numeric
                            // color code.
                            string[] colorkindstr = Y6VAIcfT70e0R2EKcW0F().Split(new char[] { '|' });
                            for (int i = 0; i < ((PublicData)P).colorkinds0.Length; i++)
                            {
                                if (string.IsNullOrEmpty(((PublicData)P).colorkinds0[i]))
                                {
                                    continue;
                                }
                                // A non-numeric code makes int.Parse throw, and the outer catch
                                // logs it.
                                int ckColor = int.Parse(((PublicData)P).colorkinds0[i]);
                                // A code is used only if a name exists at its index, so code 5
                                // needs at least six names.
                                if (colorkindstr.Length > ckColor)
                                {
                                    // colorkinds1 is read with the same index as colorkinds0. The
                                    // item is checked when the code, with that value before and
                                    // after it, occurs in selectedCodes.
                                    ColorCheckList.Items.Add(string.IsNullOrEmpty(((PublicData)P).colorkinds1[i]) ? colorkindstr[ckColor] : HjMu88fTLBgIa3xQWKhg(((PublicData)P).colorkinds1[i]), !(selectedCodes.IndexOf(string.Concat(vWIpntfwOZgsfYmlUiAl(40784), ((PublicData)P).colorkinds0[i], vWIpntfwOZgsfYmlUiAl(40784))) == -1));
                                }
                            }
                        }
                        // Both radios are compared against the same entry with opposite results,
                        // so exactly one of them is checked.
                        FirstModeRadio.Checked = resourceTable[vWIpntfwOZgsfYmlUiAl(660650)].ToString() == (string)vWIpntfwOZgsfYmlUiAl(10860);
                        SecondModeRadio.Checked = resourceTable[vWIpntfwOZgsfYmlUiAl(660650)].ToString() != (string)vWIpntfwOZgsfYmlUiAl(10860);
                        FirstOptionCheck.Checked = SecondOptionCheck.Checked = resourceTable[vWIpntfwOZgsfYmlUiAl(660768)].ToString() == (string)vWIpntfwOZgsfYmlUiAl(10860);
                        ThirdOptionCheck.Checked = resourceTable[vWIpntfwOZgsfYmlUiAl(660826)].ToString() == (string)vWIpntfwOZgsfYmlUiAl(10860);
                    }
                    FirstOptionCheck.Checked = SecondOptionCheck.Checked = resourceTable[vWIpntfwOZgsfYmlUiAl(660768)].ToString() == (string)vWIpntfwOZgsfYmlUiAl(10860);
                    ContentPanel.Enabled = MainTabs.Enabled = ConfirmButton.Enabled = true;
                    // This runs after the controls are enabled because it may disable the apply
                    // button again.
                    UpdateApplyButton();
                }
                else if (e.Result.ToString() == (string)vWIpntfwOZgsfYmlUiAl(180764))
                {
                    MessageBox.Show(NnVYNRfTFDcY3wRTJguD());
                }
                else if (e.Result.ToString() == (string)vWIpntfwOZgsfYmlUiAl(181530))
                {
                    // This result re-enables the form, unlike the previous one, which only shows a
                    // message.
                    ContentPanel.Enabled = MainTabs.Enabled = ConfirmButton.Enabled = true;
                    UpdateApplyButton();
                    MessageBox.Show(t6r4mlfTK9LhHd2HqtGk());
                }
                else
                {
                    // For any other result, the full form is re-enabled only when currentName
                    // matches; otherwise only the confirm button is.
                    if (currentName == (string)vWIpntfwOZgsfYmlUiAl(179852))
                    {
                        ContentPanel.Enabled = MainTabs.Enabled = ConfirmButton.Enabled = true;
                        UpdateApplyButton();
                    }
                    else
                    {
                        ConfirmButton.Enabled = true;
                    }
                    egIZlOfTmm0chnW49Nvb(e.Result.ToString());
                    MessageBox.Show(iQE4D3fTPh8TgqZlpk8N());
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions raised while applying the result are only logged with a prefix, and
                // no message is shown.
                egIZlOfTmm0chnW49Nvb(vWIpntfwOZgsfYmlUiAl(660988) + ex.ToString());
            }
        }
        /// <summary>
        /// 对权限进行设置
        /// </summary>
        private void UpdateApplyButton()
        {
            // k2 always enables the button. Without k2, k18 disables it and otherwise k32 is
            // needed. For example, k18|k32 without k2 gives a disabled button because k18 is
            // checked first.
            SetOperatorFrm.operatorkind h = (SetOperatorFrm.operatorkind)((PublicData)P).quanxianint;
            bool hasFullRight = (h & SetOperatorFrm.operatorkind.k2) != 0;
            if (!hasFullRight && (h & SetOperatorFrm.operatorkind.k18) != 0)
            {
                ApplyButton.Enabled = false;
                return;
            }
            if (!hasFullRight && (h & SetOperatorFrm.operatorkind.k32) == 0)
            {
                ApplyButton.Enabled = false;
            }
            else
            {
                ApplyButton.Enabled = true;
            }
        }
        private void OnSettingsChanged(object a, System.EventArgs b)
        {
            oxRc6nyG6Fi();
        }
        private void LoadControlState()
        {
            HeaderLabel.Text = EF2C4tfTuCn2xLOpcWVO();
            Nincg9AiEjU.Text = "";
            if (IsAllSelected)
            {
                // In all-selected mode, three tabs are disabled, the text fields are cleared and
                // the fourth tab page is selected.
                TitleLabel.Text = DescriptionLabel.Text = EF2C4tfTuCn2xLOpcWVO();
                AdvancedTab.Enabled = BasicTab.Enabled = DistributeTab.Enabled = false;
                CodeBox.Text = DescriptionBox.Text = AddressTextBox.Text = ContactTextBox.Text = "";
                MainTabs.SelectedIndex = 3;
            }
            // These checkboxes are shown only in all-selected or editing mode.
            AdminCheckBox.Visible = BorderCheck.Visible = FooterCheck.Visible = HeaderCheck.Visible = ApprovedCheck.Visible = AllCheckBox.Visible = IsAllSelected || IsEditing;
            if (IsReadOnly)
            {
                // In read-only mode, the footer label copies the header text that was just set,
                // and the report tab is disabled.
                FooterLabel.Text = HeaderLabel.Text;
                ReportTab.Enabled = false;
                NoteTextBox.Text = "";
            }
            ActiveCheck.Checked = false;
        }
    }
}
