/*
 * Finishes a background login attempt and handles the login form's mode switching, closing and
 * title-bar events. When the login worker completes, the handler resets progress and buttons, then
 * turns the worker's string result into an integer code through a lazily built static table and
 * switches on it. On success it persists the cached dataset and user settings. Other codes show
 * messages, open follow-up dialogs, or retry by clicking btnLogin again. verifyCode and wxAuthCode
 * are cleared on every completion and refilled only by the verification and authorization dialogs
 * just before such a retry.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR;
    using SolteTro.LR.Common;
    using SolteTro.LR.Configs;
    using SolteTro.LR.UserControls;
    using SolteTro.Public;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmLogin : Form
    {
        /// <summary>
        /// Maps each recognised worker result string to a case number 0 to 23 for the switch in the
        /// completion handler. It stays null until the first non-null result arrives, is built
        /// once, and is then shared by every instance of the form.
        /// </summary>
        private static Dictionary<string, int> resultCodes;

        /// <summary>
        /// Runs when the login worker ends. It clears per-attempt state first, then picks one
        /// outcome from the result, so every path starts from re-enabled buttons and empty one-shot
        /// codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void loginWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run, for example one stopped by btnClose_Click, leaves every control as
            // it was and is not dispatched.
            if (IsCancelled(e))
            {
                return;
            }
            try
            {
                // The bar is forced to 100 and the progressValue accumulator is reset to 0, so the
                // next attempt starts its progress from empty.
                SetProgressValue(this.progressLogin, 100);
                this.progressValue = 0.0;
                SetStatusText(this.lblStatus, GetStatusText());
                SetTimerEnabled(this.waitTimer, false);
                SetEnabled(this.btnSecondary, true);
                SetEnabled(this.btnLogin, true);
                SetEnabled(this.btnCodeLogin, true);
                // These one-shot codes are cleared before dispatch, so a retry carries a code only
                // when a dialog below sets it again: cases 17 and 18 set verifyCode, and cases 20
                // and 21 set wxAuthCode.
                this.verifyCode = "";
                this.wxAuthCode = "";
                if (IsCancelled(e))
                {
                    return;
                }
                // The error is checked before the result is read, because a failed run carries no
                // usable result. This early return, like the others before the switch, skips the
                // hiding of the progress bar and status label at the end.
                if (GetError(e) != null)
                {
                    ShowError(GetExceptionMessage(GetError(e)));
                    return;
                }
                if (GetResult(e) == null)
                {
                    ShowMessage(this, GetNoResultText());
                    return;
                }
                // A result starting with the decrypted prefix carries a payload, taken from index
                // 6 onward, which goes to frmIPSN. If that dialog returns OK, the whole login is
                // re-run through btnLogin; otherwise nothing further happens.
                if (StartsWith(GetResult(e).ToString(), DecryptString(195406)))
                {
                    string text = Substring(GetResult(e).ToString(), 6);
                    frmIPSN frmIPSN = new frmIPSN();
                    frmIPSN.IPSN = text;
                    if (ShowDialog(frmIPSN, this) == DialogResult.OK)
                    {
                        PerformClick(this.btnLogin);
                    }
                    return;
                }
                string result = GetResult(e).ToString();
                // The result != null guard means a null result never triggers the build. The
                // capacity of 24 matches the 24 entries added below.
                if (result != null && frmLogin.resultCodes == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(24);
                    dictionary.Add(DecryptString(12220), 0);
                    dictionary.Add(DecryptString(114454), 1);
                    dictionary.Add(DecryptString(26016), 2);
                    dictionary.Add(DecryptString(195418), 3);
                    dictionary.Add(DecryptString(195434), 4);
                    dictionary.Add(DecryptString(195452), 5);
                    dictionary.Add(DecryptString(195470), 6);
                    dictionary.Add(DecryptString(195500), 7);
                    dictionary.Add(DecryptString(126068), 8);
                    dictionary.Add(DecryptString(195540), 9);
                    dictionary.Add(DecryptString(195564), 10);
                    dictionary.Add(DecryptString(195584), 11);
                    dictionary.Add(DecryptString(195602), 12);
                    dictionary.Add(DecryptString(195622), 13);
                    dictionary.Add(DecryptString(195662), 14);
                    dictionary.Add(DecryptString(195678), 15);
                    dictionary.Add(DecryptString(195712), 16);
                    dictionary.Add(DecryptString(23490), 17);
                    dictionary.Add(DecryptString(195280), 18);
                    dictionary.Add(DecryptString(195296), 19);
                    dictionary.Add(DecryptString(195740), 20);
                    dictionary.Add(DecryptString(195756), 21);
                    dictionary.Add(DecryptString(195338), 22);
                    dictionary.Add(DecryptString(195772), 23);
                    frmLogin.resultCodes = dictionary;
                }
                int code;
                // A null or unrecognised result becomes -1, which falls to the default case and
                // shows the raw result text as an error.
                if (result == null || !frmLogin.resultCodes.TryGetValue(result, out code))
                {
                    code = -1;
                }
                switch (code)
                {
                    // Success path: refresh or restore the cached dataset, store the user's
                    // settings and credentials, then handle upgrade, password-strength and reset
                    // prompts before reporting OK.
                    case 0:
                        // If the login produced a dataset, it is written to cacheFilePath and the
                        // file time is set from cacheTimeTicks. A failure setting the time is
                        // swallowed so it cannot abort a successful login.
                        if (GetPublicData().CannDS != null)
                        {
                            SaveDataSet(GetPublicData().CannDS, this.cacheFilePath);
                            try
                            {
                                SetFileTime(this.cacheFilePath, new DateTime(this.cacheTimeTicks));
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // With no dataset from the server, an empty one is installed first and
                            // then replaced by the cached file if it exists.
                            GetPublicData().CannDS = new LR_CannDS();
                            if (FileExists(this.cacheFilePath))
                            {
                                GetPublicData().CannDS = (LR_CannDS)LoadDataSet(this.cacheFilePath);
                            }
                        }
                        SetRememberPassword(GetCurrentUser(), ToBoolean(this.rememberPasswordValue));
                        // Auto-login is stored only when txtExtraInfo is empty or whitespace; any
                        // extra info forces it to false.
                        SetAutoLogin(GetCurrentUser(), IsNullOrEmpty(Trim(GetText(this.txtExtraInfo))) ? ToBoolean(this.autoLoginValue) : false);
                        // siteid is the first three characters of userId (for example "ABC123"
                        // gives "ABC"). It must be set here, before EncryptPassword uses it as an
                        // argument below.
                        PublicData.siteid = Substring(this.userId, 0, 3);
                        // After a third-party token login the stored password is blanked and the
                        // token is kept instead; otherwise the typed password is stored encrypted
                        // with siteid.
                        if (!IsNullOrEmpty(this.thirdPartyToken))
                        {
                            SetPassword(GetCurrentUser(), "");
                        }
                        else
                        {
                            SetPassword(GetCurrentUser(), EncryptPassword(GetText(this.txtPassword), PublicData.siteid));
                        }
                        SetToken(GetCurrentUser(), this.thirdPartyToken);
                        SetUserId(GetCurrentUser(), this.userId);
                        SetState(GetCurrentUser(), this.strState);
                        GetPublicData().syncrm = false;
                        GetPublicData().lastsyncrm = GetNow();
                        InitUserData(GetUserCode(GetCurrentUser()));
                        // When an upgrade URL exists, answering Yes opens it and exits the
                        // application without ever setting DialogResult; answering No continues
                        // the login.
                        if (this.upgradeUrl != null)
                        {
                            DialogResult dialogResult = ShowMessageBox(this, GetUpgradePromptText(), GetPromptCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            if (dialogResult == DialogResult.Yes)
                            {
                                OpenUrl(this.upgradeUrl);
                                ExitApplication();
                                return;
                            }
                        }
                        // Only the two matching user types are checked. A weak password shows
                        // frmPwdStrength modally, but its outcome does not stop the login.
                        if (StringEquals(GetUserType(GetCurrentUser()), DecryptString(63752)) || StringEquals(GetUserType(GetCurrentUser()), DecryptString(65802)))
                        {
                            if (!IsStrongPassword(GetText(this.txtPassword)))
                            {
                                frmPwdStrength frmPwdStrength = new frmPwdStrength();
                                ShowDialog(frmPwdStrength, this);
                            }
                        }
                        if (!IsNullOrEmpty(GetPublicData().UpdateMsg))
                        {
                            ShowUpdateMessage(GetPublicData().UpdateMsg);
                        }
                        // A forced reset hides this form and passes the trimmed typed password to
                        // frmReSetPassword as OldPwd. DialogResult is still set to OK afterwards,
                        // whatever that dialog returns.
                        if (this.mustResetPassword)
                        {
                            HideForm(this);
                            frmReSetPassword frmReSetPassword = new frmReSetPassword();
                            frmReSetPassword.OldPwd = Trim(GetText(this.txtPassword));
                            ShowDialog(frmReSetPassword, this);
                        }
                        // Case 0 is the only case that reports success through DialogResult.
                        SetDialogResult(this, DialogResult.OK);
                        break;
                    case 1:
                        ShowMessage(this, GetResultText1());
                        break;
                    // After the message, the application opens either upgradeUrl or a URL built
                    // from serverurl, two decrypted pieces and the user type, and then exits in
                    // both cases.
                    case 2:
                        ShowMessage(this, GetResultText2());
                        if (IsNullOrEmpty(this.upgradeUrl))
                        {
                            OpenUrl(Concat(GetPublicData().serverurl, DecryptString(195804), GetUserType(GetCurrentUser()), DecryptString(119958)));
                        }
                        else
                        {
                            OpenUrl(this.upgradeUrl);
                        }
                        ExitApplication();
                        return;
                    case 3:
                        ShowMessage(this, GetResultText3());
                        break;
                    case 4:
                        ShowMessage(this, GetResultText4());
                        break;
                    case 5:
                        ShowMessage(this, GetResultText5());
                        break;
                    case 6:
                        ShowMessage(this, GetResultText6());
                        break;
                    case 7:
                        ShowMessage(this, GetResultText7());
                        break;
                    case 8:
                        ShowMessage(this, GetResultText8());
                        break;
                    // Reuses the message text of case 6 but moves focus to the user id input.
                    case 9:
                        ShowMessage(this, GetResultText6());
                        FocusControl(GetUserIdInput(this.txtUserId));
                        break;
                    case 10:
                        ShowMessage(this, GetResultText10());
                        FocusControl(GetInputControl(this.txtUserName));
                        break;
                    // Cases 11 and 12 both clear the password; case 11 focuses the inner input
                    // control, while case 12 focuses txtPassword itself.
                    case 11:
                        ShowMessage(this, GetResultText11());
                        SetText(this.txtPassword, "");
                        FocusControl(GetInputControl(this.txtPassword));
                        break;
                    case 12:
                        ShowMessage(this, GetResultText12());
                        SetText(this.txtPassword, "");
                        FocusControl(this.txtPassword);
                        break;
                    case 13:
                        ShowMessage(this, GetResultText13());
                        break;
                    case 14:
                        ShowMessage(this, GetResultText14());
                        break;
                    case 15:
                        ShowMessage(this, GetResultText15());
                        break;
                    case 16:
                        ShowMessage(this, GetResultText16());
                        break;
                    // Verification dialog seeded with the userId and userName stored for this
                    // attempt. On OK the code is kept and the same login route is repeated
                    // according to loginType; any other login type just drops the code.
                    case 17:
                        frmCheckLogin frmCheckLogin = new frmCheckLogin();
                        frmCheckLogin.id = this.userId;
                        frmCheckLogin.name = this.userName;
                        if (ShowDialog(frmCheckLogin, this) == DialogResult.OK)
                        {
                            if (this.loginType == LoginType.PasswordLogin)
                            {
                                this.verifyCode = frmCheckLogin.vcode;
                                PerformClick(this.btnLogin);
                            }
                            else if (this.loginType == LoginType.QRCodeLogin)
                            {
                                this.verifyCode = frmCheckLogin.vcode;
                                GoToLogin(this.loginToken, this.userName, this.userId, this.loginExtra);
                            }
                            else if (this.loginType == LoginType.IdentifyCodeLogin)
                            {
                                this.verifyCode = frmCheckLogin.vcode;
                                LoginWithIdentifyCode(this.userName, this.loginToken, this.userId);
                            }
                        }
                        break;
                    // Unlike case 17, the dialog is seeded from the text boxes and flagged with
                    // vcodeerr, and the retry always goes through btnLogin whatever loginType is.
                    case 18:
                        frmCheckLogin frmCheckLogin2 = new frmCheckLogin();
                        frmCheckLogin2.id = Trim(GetUserIdText(this.txtUserId));
                        frmCheckLogin2.name = Trim(GetText(this.txtUserName));
                        frmCheckLogin2.vcodeerr = true;
                        if (ShowDialog(frmCheckLogin2, this) == DialogResult.OK)
                        {
                            this.verifyCode = frmCheckLogin2.vcode;
                            PerformClick(this.btnLogin);
                        }
                        break;
                    case 19:
                        ShowMessage(this, GetResultText19());
                        break;
                    // The login form is hidden while the authorization dialog is open and shown
                    // again on either outcome. On OK the auth code and state are captured and the
                    // login is retried.
                    case 20:
                    case 21:
                        frmWXLoginAuth frmWXLoginAuth = new frmWXLoginAuth();
                        SetAuthUserCode(frmWXLoginAuth, GetUserCode(GetCurrentUser()));
                        SetAuthUserName(frmWXLoginAuth, Trim(GetText(this.txtUserName)));
                        HideForm(this);
                        if (ShowDialog(frmWXLoginAuth, this) == DialogResult.OK)
                        {
                            ShowForm(this);
                            this.wxAuthCode = GetAuthCode(frmWXLoginAuth);
                            this.wxAuthState = GetAuthState(frmWXLoginAuth);
                            PerformClick(this.btnLogin);
                        }
                        ShowForm(this);
                        break;
                    case 22:
                        // Same flow as cases 20 and 21, but the dialog is built with a decrypted
                        // argument and nothing is captured from it before the retry.
                        frmWXLoginAuth frmWXLoginAuth2 = new frmWXLoginAuth(DecryptString(16558));
                        SetAuthUserCode(frmWXLoginAuth2, GetUserCode(GetCurrentUser()));
                        SetAuthUserName(frmWXLoginAuth2, Trim(GetText(this.txtUserName)));
                        HideForm(this);
                        if (ShowDialog(frmWXLoginAuth2, this) == DialogResult.OK)
                        {
                            ShowForm(this);
                            PerformClick(this.btnLogin);
                        }
                        ShowForm(this);
                        break;
                    case 23:
                        ShowError(GetResultText23());
                        break;
                    default:
                        ShowError(GetResult(e).ToString());
                        break;
                }
                // Reached only by cases that break; the paths that return earlier leave the
                // progress bar and status label visible.
                SetControlVisible(this.progressLogin, false);
                SetControlVisible(this.lblStatus, false);
            }
            catch (Exception ex)
            {
                // Any exception during dispatch is only written to the log with a decrypted
                // prefix; the user sees no message for it.
                WriteLog(Concat(DecryptString(126178), ex.ToString()));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnReloadClick(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Modes 1, 2 and 3 show the password, QR code and identify-code panels; any other value
        /// changes nothing. Mode 2 leaves the previous accept button in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SwitchLoginMode(int mode)
        {
            switch (mode)
            {
                case 1:
                    ShowLoginPanel(this.pnlPassword);
                    HidePopup(GetPopupForm());
                    SetAcceptButton(this, this.btnLogin);
                    FocusControl(this.btnLogin);
                    break;
                case 2:
                    ShowLoginPanel(this.pnlQrCode);
                    HidePopup(GetPopupForm());
                    break;
                case 3:
                    ShowLoginPanel(this.pnlIdentifyCode);
                    // The popup sits 10 pixels right of the form's right edge and top-aligned with
                    // it; a form at X=200, Y=50 with width 400 puts it at (610, 50).
                    ShowPopupAt(GetPopupForm(), new Point(GetLocation(this).X + GetWidth(this) + 10, GetLocation(this).Y));
                    SetAcceptButton(this, this.btnCodeLogin);
                    FocusControl(this.btnCodeLogin);
                    break;
            }
        }

        /// <summary>
        /// Cancellation is only requested; the loop then pumps messages until the worker stops, so
        /// the form closes only after the worker has ended. A worker that never checks for
        /// cancellation keeps this loop running until its work finishes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (IsBusy(this.loginWorker))
            {
                CancelAsync(this.loginWorker);
            }
            while (IsBusy(this.loginWorker))
            {
                DoEvents();
            }
            CloseForm(this);
        }

        /// <summary>
        /// The three title buttons follow the same pattern: entering swaps in the hover image and
        /// shows that button's tip, and leaving restores the normal image and hides the tip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton1_MouseEnter(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton1, GetTitleButton1HoverImage());
            SetToolTip(this.toolTip, this.picTitleButton1, GetTitleButton1TipText());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton1_MouseLeave(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton1, GetTitleButton1Image());
            HideToolTip(this.toolTip, this.picTitleButton1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMinimizeClick(object sender, EventArgs e)
        {
            SetWindowState(this, FormWindowState.Minimized);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton2_MouseEnter(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton2, GetTitleButton2HoverImage());
            SetToolTip(this.toolTip, this.picTitleButton2, GetTitleButton2TipText());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton2_MouseLeave(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton2, GetTitleButton2Image());
            HideToolTip(this.toolTip, this.picTitleButton2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton3_MouseEnter(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton3, GetTitleButton3HoverImage());
            SetToolTip(this.toolTip, this.picTitleButton3, GetTitleButton3TipText());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picTitleButton3_MouseLeave(object sender, EventArgs e)
        {
            SetImage(this.picTitleButton3, GetTitleButton3Image());
            HideToolTip(this.toolTip, this.picTitleButton3);
        }

        /// <summary>
        /// The tip follows the cursor, placed 5 pixels below the pointer in coordinates relative to
        /// the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void picHelp_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(this.helpToolTip, (PictureBox)sender, new Point(GetMouseX(e), GetMouseY(e) + 5));
        }

        /// <summary>
        /// If the owner already has an MDI child with the decrypted form name, that child is
        /// brought forward and this form stays visible. Otherwise this form is hidden and a new
        /// UserSetting opens on its third tab (index 2) as a child of the owner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSettingsClick(object sender, EventArgs e)
        {
            MainForm2 mainForm = GetOwnerForm(this) as MainForm2;
            for (int index = 0; index < GetMdiChildren(mainForm).Length; index++)
            {
                if (StringEquals(GetFormName(GetMdiChildren(mainForm)[index]), DecryptString(122352)))
                {
                    BringFormToFront(GetMdiChildren(mainForm)[index]);
                    FocusControl(GetMdiChildren(mainForm)[index]);
                    ActivateForm(GetMdiChildren(mainForm)[index]);
                    return;
                }
            }
            SetFormVisible(this, false);
            UserSetting userSetting = new UserSetting();
            SetSelectedIndex(userSetting.tabControl1, 2);
            ShowChildForm(userSetting, mainForm);
        }

        /// <summary>
        /// The sender must be a NoBorderButton, otherwise the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void noBorderButton_MouseLeave(object sender, EventArgs e)
        {
            NoBorderButton noBorderButton = (NoBorderButton)sender;
            SetButtonImage(noBorderButton, GetButtonNormalImage());
        }
    }
}
