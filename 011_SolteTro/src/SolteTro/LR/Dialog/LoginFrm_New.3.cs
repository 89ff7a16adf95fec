/*
 * Handles the end of a background login on the login dialog, plus a few of its other events.
 * OnLoginCompleted restores the form's controls and then turns the worker's result into an action.
 * A result string is looked up in a shared table that is built on first use, and it selects one of
 * 25 branches: save settings and close with OK, show a message, or open a check, verification or
 * binding form and click Login again. The fields pendingArgument, weChatAccount and
 * weChatSessionKey carry what those follow-up forms return into the next login attempt, so the
 * first two are cleared before any branch runs. ShowUpdateNotes parses a multi-line update
 * message, OpenUserSettings reuses or opens the settings window under the main form, and
 * ResetTextBox clears the password when a trimmed text box no longer matches its Tag.
 */
namespace SolteTro.LR.Dialog
{
    using CCWin;
    using SolteTro.LR;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class LoginFrm_New : CCSkinMain
    {
        /// <summary>
        /// Completion handler for the login worker. After resetting the UI it checks, in this
        /// order, for an error, a null result, the confirmation prefix, a known result string and
        /// finally plain message text. Exceptions from any step, including the follow-up dialogs
        /// opened here, are written to the error log rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoginCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns at once and leaves the progress bar, timer and buttons as
            // they are.
            if (IsCancelled(e))
            {
                return;
            }
            try
            {
                // The bar is filled, the stored percent goes back to zero, the refresh timer stops
                // and both buttons become usable again. The two fields are cleared so values from
                // a previous attempt are not reused; branches below may set them again before
                // clicking Login.
                SetProgressValue(this.LoadProgressBar, 100);
                this.progressPercent = 0.0;
                SetTimerEnabled(this.RefreshTimer, false);
                SetControlEnabled(this.RegisterButton, true);
                SetControlEnabled(this.LoginButton, true);
                this.pendingArgument = "";
                this.weChatAccount = "";
                ShowLoginLayout();
                if (IsCancelled(e))
                {
                    return;
                }
                // A worker exception is shown by its message and ends handling, so no branch below
                // runs.
                if (GetAsyncError(e) != null)
                {
                    ShowMessageBox(GetExceptionMessage(GetAsyncError(e)));
                    return;
                }
                // A null result shows the text from GetClientVersion instead of a login outcome.
                if (GetWorkerResult(e) == null)
                {
                    ShowOwnedMessage(this, GetClientVersion());
                    return;
                }
                // A result with this prefix carries an IPSN value from index 6 onward. For
                // example, a ten-character result yields its last four characters. If the user
                // confirms it in IpsnConfirmForm, Login is clicked again.
                if (StringStartsWith(GetWorkerResult(e).ToString(), DecodeString(454080)))
                {
                    string ipsn = (string) SubstringFrom(GetWorkerResult(e).ToString(), 6);
                    IpsnConfirmForm ipsnForm = new IpsnConfirmForm();
                    ipsnForm.IPSN = ipsn;
                    if (ShowDialogWithOwner(ipsnForm, this) == DialogResult.OK)
                    {
                        ClickButton(this.LoginButton);
                    }
                    return;
                }
                // This is the same string that maps to index 0 below, so a successful result drops
                // the bar back to 0 right after it was set to 100.
                if (MatchesText(GetWorkerResult(e).ToString(), DecodeString(9148)))
                {
                    SetProgressValue(this.LoadProgressBar, 0);
                }
                string result = GetWorkerResult(e).ToString();
                if (result != null)
                {
                    // The table is built once and kept in the static LookupTables field, so later
                    // completions reuse it. A duplicate key would make Add throw inside this
                    // block; the outer catch would log it and the field would stay null, so the
                    // next completion builds the table again.
                    if (LookupTables.NameIdTable065 == null)
                    {
                        // The capacity of 25 matches the 25 entries, and each value is a case of
                        // the switch below.
                        Dictionary<string, int> table = new Dictionary<string, int>(25);
                        table.Add((string) DecodeString(9148), 0);
                        table.Add((string) DecodeString(180764), 1);
                        table.Add((string) DecodeString(258230), 2);
                        table.Add((string) DecodeString(454092), 3);
                        table.Add((string) DecodeString(454108), 4);
                        table.Add((string) DecodeString(454126), 5);
                        table.Add((string) DecodeString(454144), 6);
                        table.Add((string) DecodeString(454174), 7);
                        table.Add((string) DecodeString(102522), 8);
                        table.Add((string) DecodeString(454214), 9);
                        table.Add((string) DecodeString(454238), 10);
                        table.Add((string) DecodeString(454258), 11);
                        table.Add((string) DecodeString(454276), 12);
                        table.Add((string) DecodeString(454296), 13);
                        table.Add((string) DecodeString(454336), 14);
                        table.Add((string) DecodeString(454352), 15);
                        table.Add((string) DecodeString(454386), 16);
                        table.Add((string) DecodeString(453878), 17);
                        table.Add((string) DecodeString(453892), 18);
                        table.Add((string) DecodeString(453908), 19);
                        table.Add((string) DecodeString(454414), 20);
                        table.Add((string) DecodeString(454430), 21);
                        table.Add((string) DecodeString(453950), 22);
                        table.Add((string) DecodeString(454446), 23);
                        table.Add((string) DecodeString(454478), 24);
                        LookupTables.NameIdTable065 = table;
                    }
                    int index;
                    // A result that is not in the table skips the switch and is shown as-is at the
                    // end.
                    if (LookupTables.NameIdTable065.TryGetValue(result, out index))
                    {
                        switch (index)
                        {
                            // Success path: persist the login choices, update the shared session
                            // data, run the optional prompts, then finish with DialogResult.OK.
                            case 0:
                                try
                                {
                                    // A failure to record the account and name is logged and does
                                    // not stop the login.
                                    SetFileMark(NormalizeText(GetText(this.AccountComboBox)), NormalizeText(GetText(this.NameTextBox)), true);
                                }
                                catch (Exception ex)
                                {
                                    WriteErrorLog(ConcatStrings(DecodeString(668946), ex.ToString()));
                                }
                                SetSavePassword(GetLoginSettings(), GetChecked(this.RememberPasswordCheckBox));
                                // Auto-login is saved as checked only while the code box is blank
                                // after trimming; any text there saves false.
                                SetAutoLogin(GetLoginSettings(), IsEmptyText(TrimText(GetText(this.CodeTextBox))) ? GetChecked(this.AutoLoginCheckBox) : false);
                                // siteid is the first three characters of the account text, so
                                // "ABC123" gives "ABC". It must be set here because the next lines
                                // use it as the key for encrypting the password.
                                PublicData.siteid = (string) SubstringRange(GetText(this.AccountComboBox), 0, 3);
                                // With no login token the encrypted password is stored. With a
                                // token the stored password is blanked, and the token is saved as
                                // the login code on the next line.
                                if (IsEmptyText(this.loginToken))
                                {
                                    SetPassword(GetLoginSettings(), EncryptText(GetText(this.passwordTextBox), PublicData.siteid));
                                }
                                else
                                {
                                    SetPassword(GetLoginSettings(), "");
                                }
                                SetLoginCode(GetLoginSettings(), this.loginToken);
                                SetSiteText(GetLoginSettings(), GetText(this.AccountComboBox));
                                SetLoginState(GetLoginSettings(), strState);
                                ((PublicData) GetPublicData()).syncrm = false;
                                ((PublicData) GetPublicData()).lastsyncrm = GetNow();
                                // The sync flag is reset and both the last sync time and the
                                // online time are set to the current time.
                                PublicData.OnlineTime = GetNow();
                                SaveSiteId(GetSiteId(GetLoginSettings()));
                                // When errorMessage holds text, the user gets a yes/no prompt. Yes
                                // starts a process with that text and exits the application, so
                                // nothing below runs.
                                if (this.errorMessage != null)
                                {
                                    DialogResult answer = ShowMessage(this, GetSessionData(), GetSessionState(), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    if (answer == DialogResult.Yes)
                                    {
                                        StartProcess(this.errorMessage);
                                        ExitApplication();
                                        return;
                                    }
                                }
                                // The typed password is checked only for these two login names;
                                // when it fails the check, PasswordStrengthFrm opens.
                                if (TextEquals(GetLoginName(GetLoginSettings()), DecodeString(0)) || TextEquals(GetLoginName(GetLoginSettings()), DecodeString(179062)))
                                {
                                    if (!IsPasswordStrong(GetText(this.passwordTextBox)))
                                    {
                                        ShowDialogWithOwner(new PasswordStrengthFrm(), this);
                                    }
                                }
                                if (!IsEmptyText(((PublicData) GetPublicData()).UpdateMsg))
                                {
                                    this.ShowUpdateNotes(((PublicData) GetPublicData()).UpdateMsg);
                                }
                                // When this flag is set, the login form hides and ResetPasswordFrm
                                // opens with the trimmed current password as OldPwd, all before
                                // the OK result is set.
                                if (this.suppressPasswordReset)
                                {
                                    HideControl(this);
                                    ShowDialogWithOwner(new ResetPasswordFrm { OldPwd = (string) TrimText(GetText(this.passwordTextBox)) }, this);
                                }
                                // Set last, after every prompt has closed, so the caller sees OK
                                // only once all success steps are done.
                                SetDialogResult(this, DialogResult.OK);
                                return;

                            // Cases 1, 3 to 8, 13 to 16 and 19 only show a message owned by this
                            // form and leave it open for another try.
                            case 1:
                                ShowOwnedMessage(this, GetLoginList());
                                return;

                            // Shows the message, starts a process and exits the application. The
                            // process gets errorMessage when it has text; otherwise it gets a
                            // string joined from the server URL, a decoded part, the login name
                            // and another decoded part.
                            case 2:
                                ShowOwnedMessage(this, GetLoginHistory());
                                if (IsEmptyText(this.errorMessage))
                                {
                                    StartProcess(ConcatStrings(((PublicData) GetPublicData()).serverurl, DecodeString(454510), GetLoginName(GetLoginSettings()), DecodeString(381544)));
                                }
                                else
                                {
                                    StartProcess(this.errorMessage);
                                }
                                ExitApplication();
                                return;

                            case 3:
                                ShowOwnedMessage(this, GetUserRoles());
                                return;

                            case 4:
                                ShowOwnedMessage(this, GetSiteList());
                                return;

                            case 5:
                                ShowOwnedMessage(this, GetOrderList());
                                return;

                            case 6:
                                ShowOwnedMessage(this, GetProductList());
                                return;

                            case 7:
                                ShowOwnedMessage(this, GetVersionInfo());
                                return;

                            case 8:
                                ShowOwnedMessage(this, GetRecentItems());
                                return;

                            // Cases 9 to 12 also move focus to a field after the message; cases 11
                            // and 12 clear the password first, so it must be typed again.
                            case 9:
                                ShowOwnedMessage(this, GetProductList());
                                FocusControl(this.AccountComboBox);
                                return;

                            case 10:
                                ShowOwnedMessage(this, GetLanguageList());
                                FocusControl(this.NameTextBox);
                                return;

                            case 11:
                                ShowOwnedMessage(this, GetMenuItems());
                                SetText(this.passwordTextBox, "");
                                FocusControl(this.passwordTextBox);
                                return;

                            case 12:
                                ShowOwnedMessage(this, GetPriceList());
                                SetText(this.passwordTextBox, "");
                                FocusControl(this.passwordTextBox);
                                return;

                            case 13:
                                ShowOwnedMessage(this, GetRegionList());
                                return;

                            case 14:
                                ShowOwnedMessage(this, GetTemplateList());
                                return;

                            case 15:
                                ShowOwnedMessage(this, GetStatusList());
                                return;

                            case 16:
                                ShowOwnedMessage(this, GetTypeList());
                                return;

                            // Cases 17 and 18 open CheckLoginFrm with the trimmed account and
                            // name, and case 18 also sets vcodeerr. On OK the returned vcode goes
                            // into pendingArgument and Login is clicked again.
                            case 17:
                            {
                                CheckLoginFrm checkForm = new CheckLoginFrm();
                                checkForm.id = (string) TrimText(GetText(this.AccountComboBox));
                                checkForm.name = (string) TrimText(GetText(this.NameTextBox));
                                if (ShowDialogWithOwner(checkForm, this) == DialogResult.OK)
                                {
                                    this.pendingArgument = checkForm.vcode;
                                    ClickButton(this.LoginButton);
                                }
                                return;
                            }

                            case 18:
                            {
                                CheckLoginFrm checkForm = new CheckLoginFrm();
                                checkForm.id = (string) TrimText(GetText(this.AccountComboBox));
                                checkForm.name = (string) TrimText(GetText(this.NameTextBox));
                                checkForm.vcodeerr = true;
                                if (ShowDialogWithOwner(checkForm, this) == DialogResult.OK)
                                {
                                    this.pendingArgument = checkForm.vcode;
                                    ClickButton(this.LoginButton);
                                }
                                return;
                            }

                            case 19:
                                ShowOwnedMessage(this, GetCategoryList());
                                return;

                            // Both results open WeChatVerifyFrm for the saved site id and the
                            // typed name, with this form hidden. On OK the user either proceeds
                            // straight from the verify form or chooses SMS. Each success path
                            // stores an OAuth token and a nick name, then clicks Login again.
                            case 20:
                            case 21:
                            {
                                WeChatVerifyFrm verifyForm = new WeChatVerifyFrm();
                                SetVerifySiteId(verifyForm, GetSiteId(GetLoginSettings()));
                                SetVerifyOName(verifyForm, GetText(this.NameTextBox));
                                HideControl(this);
                                if (ShowDialogWithOwner(verifyForm, this) == DialogResult.OK)
                                {
                                    if (verifyForm.TrySms)
                                    {
                                        // Without an admin mobile number the SMS form is not
                                        // opened, and only a message is shown.
                                        if (IsEmptyText(((PublicData) GetPublicData()).admin_mobile))
                                        {
                                            ShowOwnedMessage(this, GetWeChatConfig());
                                        }
                                        else
                                        {
                                            WeChatSMSFrm smsForm = new WeChatSMSFrm();
                                            SetSmsSiteId(smsForm, GetSiteId(GetLoginSettings()));
                                            SetSmsOName(smsForm, GetText(this.NameTextBox));
                                            if (ShowDialogWithOwner(smsForm, this) == DialogResult.OK)
                                            {
                                                ShowControl(this);
                                                // The SMS form's token and nick name go into the two
                                                // fields that the next login attempt starts with.
                                                this.weChatAccount = (string) GetSmsOAuthToken(smsForm);
                                                this.weChatSessionKey = (string) GetSmsNickName(smsForm);
                                                ClickButton(this.LoginButton);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ShowControl(this);
                                        this.weChatAccount = (string) GetVerifyOAuthToken(verifyForm);
                                        this.weChatSessionKey = (string) GetVerifyNickName(verifyForm);
                                        ClickButton(this.LoginButton);
                                    }
                                }
                                // The form is shown again after cancel as well as after success.
                                ShowControl(this);
                                return;
                            }

                            // Opens WeChatBindFrm in forced mode for the trimmed name, with this
                            // form hidden. On OK Login is clicked again, and the form is shown
                            // again either way.
                            case 22:
                            {
                                WeChatBindFrm bindForm = new WeChatBindFrm();
                                bindForm.ForceBind = true;
                                bindForm.ForceBindName = (string) TrimText(GetText(this.NameTextBox));
                                HideControl(this);
                                if (ShowDialogWithOwner(bindForm, this) == DialogResult.OK)
                                {
                                    ShowControl(this);
                                    ClickButton(this.LoginButton);
                                }
                                ShowControl(this);
                                return;
                            }

                            // Cases 23 and 24 use the unowned message box rather than the owned
                            // one.
                            case 23:
                                ShowMessageBox(GetOnlineUsers());
                                return;

                            case 24:
                                ShowMessageBox(GetOfflineUsers());
                                return;
                        }
                    }
                }
                // Reached for results not in the table; the raw result text is shown.
                ShowMessageBox(result);
            }
            catch (Exception exception)
            {
                // The failure is logged with a decoded prefix, and the form stays in whatever
                // state it reached before the exception.
                WriteErrorLog(ConcatStrings(DecodeString(59008), exception.ToString()));
            }
        }

        /// <summary>
        /// Splits the update message on a decoded separator, drops empty entries, and reads four
        /// fields by case-insensitive line prefix. Each value is the text after the first
        /// occurrence of a decoded delimiter. When a prefix appears on several lines the last one
        /// wins, and a field with no line stays empty. Any exception is swallowed, so it does not
        /// interrupt the success path that calls this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdateNotes(string notes)
        {
            try
            {
                string[] lines = (string[]) SplitByStrings(notes, new string[] { (string) DecodeString(40770) }, StringSplitOptions.RemoveEmptyEntries);
                // An empty message, or one made only of separators, writes no log entry.
                if (lines.Length == 0)
                {
                    return;
                }
                string version = string.Empty;
                string updateLink = string.Empty;
                string updateInfo = string.Empty;
                string other = string.Empty;
                foreach (string line in lines)
                {
                    if (StartsWithText(line, DecodeString(454538), StringComparison.OrdinalIgnoreCase))
                    {
                        // The value starts one past the delimiter: with the delimiter at index 7,
                        // the text from index 8 onward is kept.
                        version = (string) SubstringFrom(line, IndexOfText(line, DecodeString(40784)) + 1);
                    }
                    else if (StartsWithText(line, DecodeString(454558), StringComparison.OrdinalIgnoreCase))
                    {
                        updateLink = (string) SubstringFrom(line, IndexOfText(line, DecodeString(40784)) + 1);
                    }
                    else if (StartsWithText(line, DecodeString(454570), StringComparison.OrdinalIgnoreCase))
                    {
                        updateInfo = (string) SubstringFrom(line, IndexOfText(line, DecodeString(40784)) + 1);
                    }
                    else if (StartsWithText(line, DecodeString(454582), StringComparison.OrdinalIgnoreCase))
                    {
                        other = (string) SubstringFrom(line, IndexOfText(line, DecodeString(40784)) + 1);
                    }
                }
                // All four values are logged together, including any left empty.
                WriteLog(version, updateLink, updateInfo, other);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a process with the address returned by GetDefaultSite; a failure is logged
        /// instead of thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                StartProcess(GetDefaultSite());
            }
            catch (Exception exception)
            {
                WriteErrorLog(ConcatStrings(DecodeString(668972), exception.ToString()));
            }
        }

        /// <summary>
        /// Raises an open settings window if the main form owns one with the matching name: it is
        /// brought to front, focused and activated. Otherwise a new UserSettingFrm opens on its
        /// third tab (index 2), owned by the main form. Errors are logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenUserSettings(object sender, EventArgs e)
        {
            try
            {
                MainFrm mainForm = GetOwnerForm(this) as MainFrm;
                // The owned forms are read from the main form on each access, and the first match
                // returns, so only one existing window is raised.
                for (int i = 0; i < ((Array) GetOwnedForms(mainForm)).Length; i++)
                {
                    if (TextEquals(GetControlName(((object[]) GetOwnedForms(mainForm))[i]), DecodeString(454594)))
                    {
                        BringControlToFront(((object[]) GetOwnedForms(mainForm))[i]);
                        FocusControl(((object[]) GetOwnedForms(mainForm))[i]);
                        ActivateControl(((object[]) GetOwnedForms(mainForm))[i]);
                        return;
                    }
                }
                // This dialog's top-most flag is cleared before the settings window is opened.
                SetTopMost(this, false);
                UserSettingFrm form = new UserSettingFrm();
                SetTabSelectedIndex(form.tabControl1, 2);
                ShowFormOwned(form, mainForm);
            }
            catch (Exception exception)
            {
                WriteErrorLog(ConcatStrings(DecodeString(669048), exception.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormShownNoOp(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormHiddenNoOp(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormResizedNoOp(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Trims the sender text box's text in place, then compares it with the box's Tag. A
        /// missing or empty Tag counts as unchanged; otherwise any difference, shown by
        /// CompareStrings returning non-zero, clears the password box. The sender must be a
        /// TextBox, and any exception, including a failed cast, is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetTextBox(object sender, CancelEventArgs e)
        {
            try
            {
                TextBox textBox = (TextBox) sender;
                SetText(textBox, TrimText(GetText(textBox)));
                bool unchanged;
                if (GetControlTag(textBox) == null || IsEmptyText(GetControlTag(textBox).ToString()))
                {
                    unchanged = true;
                }
                else
                {
                    // With Tag "abc", text " abc " is trimmed to "abc" and the password is kept,
                    // while text "xyz" clears it.
                    unchanged = CompareStrings(GetControlTag(textBox).ToString(), GetText(textBox)) == 0;
                }
                if (!unchanged)
                {
                    SetText(this.passwordTextBox, "");
                }
            }
            catch
            {
            }
        }
    }
}
