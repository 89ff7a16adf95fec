/*
 * Handles the operator settings form's events: opening an online-number dialog, opening department
 * or user domain-list dialogs, saving an admin flag, and keeping the current department and button
 * states in step with checkedListBox3. Handlers that act on an operator find the row in
 * operatorsDS1 whose name matches the text of the node selected in tvOList. They rewrite one field
 * of that row, then work on site-specific models held in static fields on CustomMadeMethod, which
 * these handlers read and replace. Which branch runs depends on IsMogSite, IsMolSite and
 * IsMrrSiteIdValid, checked independently, so more than one branch can run in one call.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using SolteTro.LR.CustomMade;
    using SolteTro.LR.DS;

    public partial class SetOperatorFrm : Form
    {
        /// <summary>
        /// Shows OnlineNumberFrm modally with this form as owner, then disposes it once the dialog
        /// returns; any exception is caught and nothing is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddOnlineNumberClick(object sender, EventArgs e)
        {
            try
            {
                OnlineNumberFrm onlineNumberFrm = new OnlineNumberFrm();
                ShowFormDialog(onlineNumberFrm, this);
                DisposeComponent(onlineNumberFrm);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the department domain-list dialog for the selected operator: the MOG dialog when
        /// IsMogSite holds, then the MOL dialog when IsMolSite holds. A missing operator row
        /// returns at once, so when the MOG branch finds no row the MOL branch is never reached
        /// either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveDepartmentSettings(object sender, EventArgs e)
        {
            DataRow row;
            MOGDepartmentDomainList list;
            MOLDepartmentDomainList list2;

            try
            {
                if (IsMogSite())
                {
                    row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetSelectedTreeNode(this.tvOList)));
                    if (row == null)
                        return;
                    // The operator's field is written twice: first with a looked-up text appended,
                    // then with that text replaced by an empty string, so the second write takes
                    // the appended text back out of the stored value.
                    SetRowField(row, EncodingString.GetString(0x281C0), JoinTexts(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA)));
                    SetRowField(row, EncodingString.GetString(0x281C0), ReplaceText(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA), ""));
                    list = new MOGDepartmentDomainList(this);
                    ShowFormDialog(list, this);
                }

                if (IsMolSite())
                {
                    row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetSelectedTreeNode(this.tvOList)));
                    if (row == null)
                        return;
                    SetRowField(row, EncodingString.GetString(0x281C0), JoinTexts(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA)));
                    SetRowField(row, EncodingString.GetString(0x281C0), ReplaceText(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA), ""));
                    list2 = new MOLDepartmentDomainList(this);
                    ShowFormDialog(list2, this);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other operator handlers, this one shows a message and stops when no tree node
        /// is selected, before any row lookup. With a selection and a matching row, it opens the
        /// MRR user domain list modally for that operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveUserSettings(object sender, EventArgs e)
        {
            DataRow row;
            MRRUserDomainList list;

            try
            {
                if (GetSelectedTreeNode(this.tvOList) == null)
                {
                    ShowMessage(EncodingString.GetString(0x2C0F8));
                    return;
                }

                row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetSelectedTreeNode(this.tvOList)));
                if (row == null)
                    return;
                SetRowField(row, EncodingString.GetString(0x281C0), JoinTexts(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA)));
                SetRowField(row, EncodingString.GetString(0x281C0), ReplaceText(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA), ""));
                list = new MRRUserDomainList(this);
                ShowFormDialog(list, this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the enable check box as the department-admin flag on the current MRR model and on
        /// the current MOL user domain list. It then copies each edited model back into its shared
        /// list, so the lists hold the new flag. With no tree node selected it returns without
        /// doing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings(object sender, EventArgs e)
        {
            try
            {
                DataRow row;
                int index;
                bool isChecked;
                if (GetSelectedTreeNode(this.tvOList) == null)
                    return;

                if (IsMrrSiteIdValid())
                {
                    isChecked = IsCheckBoxChecked(this.enableCheckBox);
                    row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetSelectedTreeNode(this.tvOList)));
                    if (row == null)
                        return;
                    SetRowField(row, EncodingString.GetString(0x281C0), JoinTexts(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA)));
                    SetRowField(row, EncodingString.GetString(0x281C0), ReplaceText(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA), ""));
                    // The check box value is read before the row lookup, and the flag is set
                    // before the null check below. The model is passed to SetMrrDepartmentAdmin
                    // whether or not one is current.
                    SetMrrDepartmentAdmin(CustomMadeMethod.mrrCurrentModel, isChecked);

                    if (CustomMadeMethod.mrrCurrentModel != null)
                    {
                        // index counts positions by hand because foreach exposes none; e.g. when
                        // the match is the third entry, index is 2 at the write. Only the first
                        // entry whose user name equals the current model's is replaced, and
                        // nothing changes when none matches.
                        index = 0;
                        foreach (CustomMadeMethod.MrrSettingsModel user in CustomMadeMethod.mrrList)
                        {
                            if (!object.Equals(GetMrrUserName(user), GetMrrUserName(CustomMadeMethod.mrrCurrentModel)))
                            {
                                index++;
                                continue;
                            }
                            // The break right after the write stops the enumeration from going on
                            // over the list it has just changed.
                            CustomMadeMethod.mrrList[index] = CustomMadeMethod.mrrCurrentModel;
                            break;
                        }
                    }
                }

                if (IsMolSite())
                {
                    isChecked = IsCheckBoxChecked(this.enableCheckBox);
                    row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetSelectedTreeNode(this.tvOList)));
                    if (row == null)
                        return;
                    SetRowField(row, EncodingString.GetString(0x281C0), JoinTexts(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA)));
                    SetRowField(row, EncodingString.GetString(0x281C0), ReplaceText(ReadRowField(row, EncodingString.GetString(0x281C0)).ToString(), EncodingString.GetString(0x2C0EA), ""));
                    SetMolUserDepartmentAdmin(CustomMadeMethod.molCurrentSelectDomainListOfUser, isChecked);

                    if (CustomMadeMethod.molCurrentSelectDomainListOfUser != null)
                    {
                        // Same search and replace as the MRR branch, over
                        // molSettingModel.molAllUserDomainList, matched by MOL user name.
                        index = 0;
                        foreach (CustomMadeMethod.MolDomainListOfUser user2 in CustomMadeMethod.molSettingModel.molAllUserDomainList)
                        {
                            if (!object.Equals(GetMolUserName(user2), GetMolUserName(CustomMadeMethod.molCurrentSelectDomainListOfUser)))
                            {
                                index++;
                                continue;
                            }
                            CustomMadeMethod.molSettingModel.molAllUserDomainList[index] = CustomMadeMethod.molCurrentSelectDomainListOfUser;
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors from either branch are logged together with the exception text.
                LogDebugText(JoinTexts(EncodingString.GetString(0x2C116), exception.ToString()));
            }
        }

        /// <summary>
        /// Keeps the current MOG or MOL department in step with the item selected in
        /// checkedListBox3. It also enables the select, add and remove buttons only for a selection
        /// past the first item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            try
            {
                string departmentName;
                string departmentId;
                object caption;
                int dotIndex;
                // The select button is enabled only when the selected index is above 0, so
                // choosing the first item never enables it.
                SetControlEnabled(this.selectButton, GetSelectedIndex(this.checkedListBox3) > 0);

                // Each site branch has its own try, so a failure while parsing for MOG is logged
                // and the MOL branch and the add and remove updates still run.
                try
                {
                    if (IsMogSite())
                    {
                        caption = GetControlCaption(this.checkedListBox3);
                        if (!IsTextEmpty(caption))
                        {
                            // The caption is split at the '.' that FindCharIndex finds: e.g. for
                            // "12.Sales", dotIndex is 2 and departmentId is "12". departmentName
                            // is the text from the dot onward with a looked-up text removed.
                            dotIndex = FindCharIndex(caption, '.');
                            departmentName = (string)ReplaceText(SubstringFrom(caption, dotIndex), EncodingString.GetString(0x93A4), "");
                            departmentId = (string)SubstringText(caption, 0, dotIndex);
                            // A fresh model holding the parsed name and id becomes current first,
                            // so it stays current when no listed department matches. The first
                            // entry whose department name equals the parsed one replaces it.
                            CustomMadeMethod.mogCurrentDepartmentDomainModel = new CustomMadeMethod.MogDomainOfDepartment();
                            SetMogDomainDepartment(CustomMadeMethod.mogCurrentDepartmentDomainModel, new CustomMadeMethod.MogDepartment());
                            SetMogDepartmentName(GetMogDomainDepartment(CustomMadeMethod.mogCurrentDepartmentDomainModel), departmentName);
                            SetMogDepartmentId(GetMogDomainDepartment(CustomMadeMethod.mogCurrentDepartmentDomainModel), departmentId);
                            foreach (CustomMadeMethod.MogDomainOfDepartment department in CustomMadeMethod.mogDomainOfDepartmentList)
                            {
                                if (object.Equals(GetMogDepartmentName(GetMogDomainDepartment(department)), departmentName))
                                {
                                    CustomMadeMethod.mogCurrentDepartmentDomainModel = department;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    LogDebugText(JoinTexts(EncodingString.GetString(0x2BD90), exception.ToString()));
                }

                try
                {
                    if (IsMolSite())
                    {
                        caption = GetControlCaption(this.checkedListBox3);
                        if (!IsTextEmpty(caption))
                        {
                            dotIndex = FindCharIndex(caption, '.');
                            departmentName = (string)ReplaceText(SubstringFrom(caption, dotIndex), EncodingString.GetString(0x93A4), "");
                            departmentId = (string)SubstringText(caption, 0, dotIndex);
                            // Same parsing and lookup as the MOG branch, against
                            // molDomainOfDepartmentList, setting molCurrentDepartmentDomainModel.
                            CustomMadeMethod.molCurrentDepartmentDomainModel = new CustomMadeMethod.MolDomainOfDepartment();
                            SetMolDomainDepartment(CustomMadeMethod.molCurrentDepartmentDomainModel, new CustomMadeMethod.MolDepartment());
                            SetMolDepartmentName(GetMolDomainDepartment(CustomMadeMethod.molCurrentDepartmentDomainModel), departmentName);
                            SetMolDepartmentId(GetMolDomainDepartment(CustomMadeMethod.molCurrentDepartmentDomainModel), departmentId);
                            foreach (CustomMadeMethod.MolDomainOfDepartment department2 in CustomMadeMethod.molDomainOfDepartmentList)
                            {
                                if (object.Equals(GetMolDepartmentName(GetMolDomainDepartment(department2)), departmentName))
                                {
                                    CustomMadeMethod.molCurrentDepartmentDomainModel = department2;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    LogDebugText(JoinTexts(EncodingString.GetString(0x2C162), exception.ToString()));
                }

                Button button = this.addButton;
                Button button2 = this.removeButton;
                // Add and remove share one condition: an item must be selected and its index must
                // be above 0.
                bool enabled = (GetSelectedListItem(this.checkedListBox3) != null) && (GetSelectedIndex(this.checkedListBox3) > 0);
                SetControlEnabled(button2, enabled);
                SetControlEnabled(button, enabled);
            }
            catch
            {
            }
        }
    }
}
