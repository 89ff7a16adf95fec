/*
 * Handles the end of a background login run by restoring the form's controls and then branching on
 * the worker's result string. A result with a fixed prefix opens IpsnConfirmForm. A result found
 * in a cached name-to-index table selects one of 25 cases. Any other result is shown as a message.
 * Case 0 saves the data set and settings and sets DialogResult to OK; several cases open a
 * verification or binding dialog and, on OK, click LoginButton again after setting LastSessionKey,
 * FirstToken or SecondToken. ParseUpdateInfo splits an update message into four values, and
 * RefreshLayout shrinks the form and may click LoginButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLoginCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns before anything is reset, so ProgressTimer, LoginGroup and
            // the buttons stay in whatever state they were in when the run was cancelled.
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                // The progress display is reset and the controls re-enabled before the result is
                // read, so every outcome below, including errors and retries, starts from an
                // enabled form.
                ProgressBar.Value = 100;
                this.Progress = 0;
                SetToolStripItemText(this.StatusLabel, GetSessionState());

                this.ProgressTimer.Enabled = false;
                SetControlEnabled(this.ForgotPasswordLink, true);
                SetControlEnabled(this.LoginGroup, true);
                SetControlEnabled(this.LoginButton, true);
                // These values are cleared before branching. The retry cases below set them again
                // just before PerformClick, so the next attempt carries only what the triggering
                // dialog supplied.
                this.LastSessionKey = "";
                this.FirstToken = "";

                if (e.Cancelled)
                {
                    return;
                }
                // On an error, the exception's message is shown and the result is never read.
                if (GetAsyncError(e) != null)
                {
                    ShowMessage(GetExceptionMessage(GetAsyncError(e)));
                    return;
                }

                // A null result shows GetPendingTask's text and stops here; calling ToString on it
                // below would otherwise throw NullReferenceException.
                if (GetWorkerResult(e) == null)
                {
                    ShowMessageBox(this, GetPendingTask());
                    return;
                }

                string ips;
                IpsnConfirmForm ipform;
                // Substring(6) keeps everything after the first six characters; for example, a
                // 10-character result leaves its last four as IPSN. The method returns whether or
                // not the dialog ends with OK, and only OK submits the login again.
                if (GetWorkerResult(e).ToString().StartsWith(DecodeString(454080)))
                {
                    ips = GetWorkerResult(e).ToString().Substring(6);
                    ipform = new IpsnConfirmForm();
                    ipform.IPSN = ips;
                    if (ipform.ShowDialog(this) == DialogResult.OK)
                    {
                        this.LoginButton.PerformClick();
                    }
                    return;
                }

                DialogResult tmpdialog;
                PasswordStrengthFrm psf;
                ResetPasswordFrm rpf;
                CheckLoginFrm clf;
                CheckLoginFrm erclf;
                WeChatVerifyFrm wcvf;
                WeChatSMSFrm wcsf;
                WeChatBindFrm wcbf;
                string retstate = GetWorkerResult(e).ToString();
                if (retstate != null)
                {
                    // The table is built on first use and kept in the static
                    // LookupTables.NameIdTable040 for later completions. Add throws on a repeated
                    // key, so the 25 strings must all differ.
                    if (LookupTables.NameIdTable040 == null)
                    {
                        Dictionary<string, int> keys = new Dictionary<string, int>(25);
                        keys.Add(DecodeString(9148), 0);
                        keys.Add(DecodeString(180764), 1);
                        keys.Add(DecodeString(258230), 2);
                        keys.Add(DecodeString(454092), 3);
                        keys.Add(DecodeString(454108), 4);
                        keys.Add(DecodeString(454126), 5);
                        keys.Add(DecodeString(454144), 6);
                        keys.Add(DecodeString(454174), 7);
                        keys.Add(DecodeString(102522), 8);
                        keys.Add(DecodeString(454214), 9);
                        keys.Add(DecodeString(454238), 10);
                        keys.Add(DecodeString(454258), 11);
                        keys.Add(DecodeString(454276), 12);
                        keys.Add(DecodeString(454296), 13);
                        keys.Add(DecodeString(454336), 14);
                        keys.Add(DecodeString(454352), 15);
                        keys.Add(DecodeString(454386), 16);
                        keys.Add(DecodeString(453878), 17);
                        keys.Add(DecodeString(453892), 18);
                        keys.Add(DecodeString(453908), 19);
                        keys.Add(DecodeString(454414), 20);
                        keys.Add(DecodeString(454430), 21);
                        keys.Add(DecodeString(453950), 22);
                        keys.Add(DecodeString(454446), 23);
                        keys.Add(DecodeString(454478), 24);
                        LookupTables.NameIdTable040 = keys;
                    }
                    int index;
                    // Lookup uses the dictionary's default, case-sensitive comparer. After the
                    // switch the method returns, so only strings that are not in the table reach
                    // the generic message at the end.
                    if (LookupTables.NameIdTable040.TryGetValue(retstate, out index))
                    {
                        switch (index)
                        {
                            // Success case. A loaded CannDS is written to CannFilePath and its
                            // file time set. With no CannDS, a new one is created and then
                            // replaced by the file's contents when the file exists.
                            case 0:
                                if (GetPublicData().CannDS != null)
                                {
                                    SaveDataSet(GetPublicData().CannDS, this.CannFilePath);
                                    try
                                    {
                                        // LastSyncTicks is read as 100-nanosecond ticks. An
                                        // out-of-range value makes the DateTime constructor throw,
                                        // and the empty catch ignores that along with any
                                        // SetFileTime failure.
                                        SetFileTime(CannFilePath, new DateTime(LastSyncTicks));
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    GetPublicData().CannDS = new SolteTro.LR.DS.CannDS();
                                    if (File.Exists(this.CannFilePath))
                                    {
                                        GetPublicData().CannDS = (SolteTro.LR.DS.CannDS)LoadDataSet(this.CannFilePath);
                                    }
                                }
                                // Auto-login is stored as the checkbox state only when AddressBox
                                // is blank after trimming; any text there stores false.
                                SetSavePassword(GetSettings(), this.RememberCheck.Checked);
                                SetAutoLogin(GetSettings(), string.IsNullOrEmpty(this.AddressBox.Text.Trim()) ? this.AutoLoginCheck.Checked : false);
                                // Substring(0, 3) needs at least three characters of server text.
                                // Shorter text throws, the outer catch only logs, and DialogResult
                                // is left unset.
                                PublicData.siteid = this.ServerComboBox.Text.Substring(0, 3);
                                // When a token is present the saved password is emptied; otherwise
                                // EncryptPassword's result for NameTextBox's text and siteid is
                                // saved. The token itself is stored on the next line in both
                                // cases.
                                if (!string.IsNullOrEmpty(this.Token))
                                    SetSavedPassword(GetSettings(), "");
                                else
                                    SetSavedPassword(GetSettings(), EncryptPassword(this.NameTextBox.Text, PublicData.siteid));
                                SetSavedToken(GetSettings(), this.Token);
                                SetServerName(GetSettings(), this.ServerComboBox.Text);
                                SetLoginState(GetSettings(), strState);
                                GetPublicData().syncrm = false;
                                GetPublicData().lastsyncrm = GetCurrentTime();
                                PublicData.OnlineTime = GetCurrentTime();

                                ApplyLoginId(GetLoginId(GetSettings()));
                                // When ErrorMessage is set and the user answers Yes, it is opened
                                // and the application exits before DialogResult is set, so the
                                // remaining success steps are skipped.
                                if (ErrorMessage != null)
                                {
                                    tmpdialog = ShowMessageBox(this, GetAlertText(), GetAlertCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (tmpdialog == DialogResult.Yes)
                                    {
                                        OpenUrl(this.ErrorMessage);
                                        ExitApplication();
                                        return;
                                    }
                                }

                                // Only for these two account names is NameTextBox's text checked
                                // by IsStrongPassword. PasswordStrengthFrm is then shown modally,
                                // but its result does not change the flow.
                                if (GetAccountName(GetSettings()) == DecodeString(0) || GetAccountName(GetSettings()) == DecodeString(179062))
                                {
                                    if (!IsStrongPassword(this.NameTextBox.Text))
                                    {
                                        psf = new PasswordStrengthFrm();
                                        psf.ShowDialog(this);
                                    }
                                }
                                if (!string.IsNullOrEmpty(GetPublicData().UpdateMsg))
                                {
                                    ParseUpdateInfo(GetPublicData().UpdateMsg);
                                }

                                // The form is hidden while ResetPasswordFrm runs with the trimmed
                                // NameTextBox text as OldPwd. Login completes afterwards whatever
                                // that dialog returns.
                                if (this.NeedResetPassword)
                                {
                                    Hide();
                                    rpf = new ResetPasswordFrm();
                                    rpf.OldPwd = this.NameTextBox.Text.Trim();
                                    rpf.ShowDialog(this);
                                }

                                // Setting DialogResult on a form opened with ShowDialog closes it
                                // and returns OK to the caller.
                                DialogResult = DialogResult.OK;
                                break;
                            // This case and cases 3 to 16, 19, 23 and 24 only report a message.
                            // Some of them also clear NameTextBox or move focus so the user can
                            // correct that field.
                            case 1:
                                ShowMessageBox(this, LoginMessage01());
                                break;
                            // This case always exits the application. It first opens ErrorMessage
                            // if that is set, or else an address built from serverurl, a fixed
                            // part, the account name and a fixed suffix.
                            case 2:
                                ShowMessageBox(this, LoginMessage02());

                                if (string.IsNullOrEmpty(this.ErrorMessage))
                                    OpenUrl(GetPublicData().serverurl + DecodeString(454510) + GetAccountName(GetSettings()) + DecodeString(381544));
                                else
                                    OpenUrl(this.ErrorMessage);
                                ExitApplication();
                                return;
                            case 3:
                                ShowMessageBox(this, LoginMessage03());
                                break;
                            case 4:
                                ShowMessageBox(this, LoginMessage04());
                                break;
                            case 5:
                                ShowMessageBox(this, LoginMessage05());
                                break;
                            case 6:
                                ShowMessageBox(this, LoginMessage06());
                                break;
                            case 7:
                                ShowMessageBox(this, LoginMessage07());
                                break;
                            case 8:
                                ShowMessageBox(this, LoginMessage08());
                                break;
                            case 9:
                                ShowMessageBox(this, LoginMessage06());
                                this.ServerComboBox.Focus();
                                break;
                            case 10:
                                ShowMessageBox(this, LoginMessage10());
                                this.NameBox.Focus();
                                break;
                            case 11:
                                ShowMessageBox(this, LoginMessage11());
                                this.NameTextBox.Text = "";
                                this.NameTextBox.Focus();
                                break;
                            case 12:
                                ShowMessageBox(this, LoginMessage12());
                                this.NameTextBox.Text = "";
                                this.NameTextBox.Focus();
                                break;
                            case 13:
                                ShowMessageBox(this, LoginMessage13());
                                break;
                            case 14:
                                ShowMessageBox(this, LoginMessage14());
                                break;
                            case 15:
                                ShowMessageBox(this, LoginMessage15());
                                break;
                            case 16:
                                ShowMessageBox(this, LoginMessage16());
                                break;
                            // Cases 17 and 18 differ only in vcodeerr. On OK the entered vcode
                            // becomes LastSessionKey and the login is clicked again; on cancel,
                            // LastSessionKey stays empty from the reset above.
                            case 17:
                                clf = new CheckLoginFrm();
                                clf.id = this.ServerComboBox.Text.Trim();
                                clf.name = this.NameBox.Text.Trim();
                                if (clf.ShowDialog(this) == DialogResult.OK)
                                {
                                    this.LastSessionKey = clf.vcode;
                                    this.LoginButton.PerformClick();
                                }
                                break;
                            case 18:
                                erclf = new CheckLoginFrm();
                                erclf.id = this.ServerComboBox.Text.Trim();
                                erclf.name = this.NameBox.Text.Trim();
                                erclf.vcodeerr = true;
                                if (erclf.ShowDialog(this) == DialogResult.OK)
                                {
                                    this.LastSessionKey = erclf.vcode;
                                    this.LoginButton.PerformClick();
                                }
                                break;
                            case 19:
                                ShowMessageBox(this, LoginMessage19());
                                break;
                            // Cases 20 and 21 share this handling. If the user picks TrySms,
                            // WeChatSMSFrm opens only when admin_mobile is set. The tokens from
                            // whichever dialog ended with OK are copied into FirstToken and
                            // SecondToken before the retry click.
                            case 20:
                            case 21:
                                wcvf = new WeChatVerifyFrm();
                                SetLoginId(wcvf, GetLoginId(GetSettings()));
                                SetLoginName(wcvf, this.NameBox.Text);
                                Hide();
                                if (wcvf.ShowDialog(this) == DialogResult.OK)
                                {
                                    if (wcvf.TrySms)
                                    {
                                        if (string.IsNullOrEmpty(GetPublicData().admin_mobile))
                                        {
                                            ShowMessageBox(this, LoginMessage20());
                                        }
                                        else
                                        {
                                            wcsf = new WeChatSMSFrm();
                                            SetLoginId(wcsf, GetLoginId(GetSettings()));
                                            SetLoginName(wcsf, this.NameBox.Text);
                                            if (wcsf.ShowDialog(this) == DialogResult.OK)
                                            {
                                                Show();
                                                this.FirstToken = GetFirstToken(wcsf);
                                                this.SecondToken = GetSecondToken(wcsf);
                                                this.LoginButton.PerformClick();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Show();
                                        this.FirstToken = GetFirstToken(wcvf);
                                        this.SecondToken = GetSecondToken(wcvf);
                                        this.LoginButton.PerformClick();
                                    }
                                }
                                // Called on every path out of the dialogs, so the hidden form
                                // reappears even after a cancel or the missing-mobile message.
                                Show();
                                break;
                            case 22:
                                // Forces a bind for the trimmed name with the form hidden. On OK
                                // the login is clicked again with no tokens set, and the form is
                                // shown again either way.
                                wcbf = new WeChatBindFrm();
                                wcbf.ForceBind = true;
                                wcbf.ForceBindName = this.NameBox.Text.Trim();
                                Hide();
                                if (wcbf.ShowDialog(this) == DialogResult.OK)
                                {
                                    Show();
                                    this.LoginButton.PerformClick();
                                }
                                Show();
                                break;
                            case 23:
                                ShowMessage(LoginMessage23());
                                break;
                            case 24:
                                ShowMessage(LoginMessage24());
                                break;
                        }
                        return;
                    }
                }
                // The fallback for strings not in the table shows the raw result text.
                ShowMessage(GetWorkerResult(e).ToString());
            }
            catch (Exception ERR)
            {
                // Any exception here is logged with a fixed prefix and not rethrown. The form
                // stays open, and DialogResult stays unset unless it was assigned before the
                // failure.
                WriteLog(DecodeString(59008) + ERR.ToString());
            }
        }

        /// <summary>
        /// Splits updateMsg on a separator and drops empty pieces. Each piece that starts, ignoring
        /// case, with one of four prefixes supplies one value. A later piece with the same prefix
        /// overwrites an earlier one, and values not found stay empty. Any exception, including one
        /// from ApplyUpdateInfo, is swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParseUpdateInfo(string updateMsg)
        {
            string id = string.Empty, userid = string.Empty, openid = string.Empty, unionid = string.Empty;
            try
            {
                string[] array = (string[])SplitByStrings(updateMsg, new string[]
                {
                    DecodeString(40770)
                }, StringSplitOptions.RemoveEmptyEntries);
                // With no pieces, ApplyUpdateInfo is not called. With pieces but no matching
                // prefix, it is still called with four empty strings.
                if (array.Length == 0)
                {
                    return;
                }
                foreach (string text in array)
                {
                    if (text.StartsWith(DecodeString(454538), StringComparison.OrdinalIgnoreCase))
                    {
                        // The value is the text after the first marker. IndexOf gives -1 when the
                        // marker is missing, so +1 yields 0 and the whole piece is kept. With the
                        // marker at index 3 of a 10-character piece, the last 6 characters are
                        // kept.
                        id = text.Substring(text.IndexOf(DecodeString(40784)) + 1);
                    }
                    else if (text.StartsWith(DecodeString(454558), StringComparison.OrdinalIgnoreCase))
                    {
                        userid = text.Substring(text.IndexOf(DecodeString(40784)) + 1);
                    }
                    else if (text.StartsWith(DecodeString(454570), StringComparison.OrdinalIgnoreCase))
                    {
                        openid = text.Substring(text.IndexOf(DecodeString(40784)) + 1);
                    }
                    else if (text.StartsWith(DecodeString(454582), StringComparison.OrdinalIgnoreCase))
                    {
                        unionid = text.Substring(text.IndexOf(DecodeString(40784)) + 1);
                    }
                }
                ApplyUpdateInfo(id, userid, openid, unionid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the registration link and address box, fixes LoginGroup at 128 pixels, and
        /// shortens the form by the spare space below the group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshLayout(object sender, EventArgs e)
        {
            this.RegisterLink.Visible = (this.AddressBox.Visible = false);
            this.LoginGroup.Height = 128;
            // The gap is the space between the group's bottom and LoginButton, less a 10-pixel
            // margin. With the button at Y 200 and the group at Y 40, the gap is 200 − (40 + 128)
            // − 10 = 22, so the form loses 22 pixels. A gap of zero or less leaves the height as
            // it is.
            int gap = this.LoginButton.Location.Y - (this.LoginGroup.Location.Y + this.LoginGroup.Height) - 10;
            if (gap > 0)
            {
                this.Height = this.Height - gap;
            }
            this.ExitButton.Text = DecodeString(6962);
            // With auto-login saved, LoginButton's click handler runs at once as if the user had
            // pressed it.
            if (GetAutoLogin(GetSettings()))
            {
                this.LoginButton.PerformClick();
            }
        }
    }
}
