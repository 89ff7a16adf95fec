/*
 * Finishes a background login attempt and turns its outcome into settings, messages or follow-up
 * dialogs. When the worker was not cancelled, LoginWorker_RunWorkerCompleted resets the form's
 * controls and then reads e.Error, a null result, an "IPSN:" prefix or a status string, in that
 * order. On "Login_OK" it copies form values into P_Function.G_Setting and the shared PublicData
 * object and closes the dialog with DialogResult.OK. Most verification branches retry by calling
 * RJxqEcWjwpE.PerformClick after their dialog succeeds; Login_Shown uses the same click to start
 * an automatic login. SaveSettings parses the update message, and IsWebUrl decides whether
 * YJYqE1BG5Je may be opened.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class Login : Form
    {
        /// <summary>
        /// A cancelled run does nothing at all, so the controls stay in whatever state the worker
        /// left them. Every other path resets the controls first and then picks exactly one branch
        /// based on the outcome.
        /// </summary>
        private void LoginWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {       
            if (e.Cancelled == false)
            {
                try
                {
                    // These resets run before any branch, so error and retry paths all start from
                    // the same control state.
                    vuwqEPTqoKw.Value = 100;
                    ubUqEQ6xp8Y = 0;
                    ogFqExTmrTE.Text = DateTime.Now.ToString();
                    zQuqENdU8eS.Enabled = false;
                    yeHqEk0dfxR.Enabled = true;
                    ex4qSpmquru.Enabled = true;
                    RJxqEcWjwpE.Enabled = true;
                    // Clearing both codes stops a value entered for one attempt from being sent
                    // again. Only the 414/414B and 416/417 branches set them again, and they do so
                    // just before triggering a new attempt.
                    this.LuMqEJqoKhh = "";
                    this.DeEqEHBOQxM = "";

                    // Error must be tested first because RunWorkerCompletedEventArgs.Result throws
                    // when the worker ended with an exception.
                    if (e.Error != null)
                    {
                        MessageBox.Show(e.Error.ToString());
                    }
                    else if (e.Result == null)
                    {
                        // A null result means the worker returned nothing, and it is reported as a
                        // server connection failure.
                        MessageBox.Show(this, "Wystąpił błąd połączenia na serwer");
                    }
                    else if (e.Result.ToString().StartsWith("IPSN:"))
                    {
                        // Substring(6) drops the first six characters, one more than the "IPSN:"
                        // prefix, so "IPSN: X1" yields "X1".
                        string ss = e.Result.ToString().Substring(6);
                        var frm = new frmIPSN();
                        frm.IPSN = ss;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            // Confirming the IPSN dialog starts a fresh login attempt through the
                            // same button click.
                            RJxqEcWjwpE.PerformClick();
                        }
                    }
                    else
                    {
                        // Any result string that matches no case falls through to default and is
                        // shown verbatim.
                        switch (e.Result.ToString())
                        {
                            case "Login_OK":
                                {
                                    // An existing CannDS is saved, and its calendar timestamp is
                                    // updated from UT0qE5VEbGV, which is used as a tick count.
                                    // Without one, a new LR_CannDS is created and then replaced by
                                    // the stored value if a file exists for C6iqEV4WJ70.
                                    if (((PublicData)P_Function.G_Pub).CannDS != null)
                                    {
                                        ((PublicData)P_Function.G_Pub).CannDS.SaveCannDSValue(C6iqEV4WJ70);

                                        try
                                        {
                                            // Any exception here is discarded, so a calendar
                                            // update failure never blocks the login.
                                            P_Function.LASTUPDATE_CalendarTable(C6iqEV4WJ70, new DateTime(this.UT0qE5VEbGV));
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else
                                    {
                                        ((PublicData)P_Function.G_Pub).CannDS = new LR_CannDS();

                                        if (LR_CannDS.IsFile(C6iqEV4WJ70))
                                        {
                                            ((PublicData)P_Function.G_Pub).CannDS 
                                                = LR_CannDS.GetCannDSValue(C6iqEV4WJ70);
                                        }
                                    }

                                    // ChangePassword ends up true only when gaKqEmi1MH6 is empty
                                    // and XSMqEMxfC8t is checked. Any text in gaKqEmi1MH6 forces
                                    // it to false.
                                    P_Function.G_Setting.RememberLogin = YqbqEEIsQF2.Checked;
                                    P_Function.G_Setting.ChangePassword = 
                                        String.IsNullOrEmpty(Convert.ToString(gaKqEmi1MH6.Text)) ? XSMqEMxfC8t.Checked : false;

                                    // siteid must be set before the password line below, because
                                    // RandomPassword.Generate takes it as input. Text shorter than
                                    // three characters throws here and ends in the outer catch,
                                    // after CannDS has already been handled.
                                    PublicData.siteid = JpaqEj9m15K.Text.Substring(0, 3);
                                    // A non-empty SHDqEIDZCNu stores a blank password. Otherwise
                                    // the stored password is generated from DSHqE9Q941v.Text and
                                    // the site id.
                                    if (String.IsNullOrEmpty(SHDqEIDZCNu) == false)
                                        P_Function.G_Setting.Password = "";
                                    else
                                        P_Function.G_Setting.Password = com.RandomPassword.Generate(DSHqE9Q941v.Text, PublicData.siteid);

                                    P_Function.G_Setting.SmsCode = SHDqEIDZCNu;
                                    P_Function.G_Setting.SiteCode = JpaqEj9m15K.Text;
                                    P_Function.G_Setting.State = strState;

                                    ((PublicData)P_Function.G_Pub).syncrm = false;
                                    ((PublicData)P_Function.G_Pub).lastsyncrm = DateTime.Now.Ticks;

                                    P_Function.SaveSetting_Key(P_Function.G_Setting.WxMainRegister);

                                    // The message prompt appears only when YJYqE1BG5Je is an
                                    // absolute http or https address. Answering Yes opens it and
                                    // quits the application, so DialogResult is never set and no
                                    // later step runs.
                                    if (IsWebUrl(this.YJYqE1BG5Je))
                                    {
                                        DialogResult _dr = MessageBox.Show(this, "Dodatkowe informacje po zalogowaniu.\n\nCzy chcesz wczytać wiadomość?", "Informacja", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                        if (_dr == DialogResult.Yes)
                                        {
                                            Process.Start(this.YJYqE1BG5Je);
                                            Application.Exit();
                                            return;
                                        }
                                    }

                                    // The password strength window opens only in the "doinfo" and
                                    // "doinfo_viewmsg" update modes, and only when the typed
                                    // password fails IsStrongPassword.
                                    if (P_Function.G_Setting.UpdateMode == "doinfo" || P_Function.G_Setting.UpdateMode == "doinfo_viewmsg")
                                    {
                                        if (P_Function.IsStrongPassword(DSHqE9Q941v.Text) == false)
                                        {
                                            frmPwdStrength _strength = new frmPwdStrength();
                                            _strength.ShowDialog(this);
                                        }
                                    }

                                    // SaveSettings receives the update message only when it has
                                    // content, which also keeps a null string out of its Split
                                    // call.
                                    if (String.IsNullOrEmpty(((PublicData)P_Function.G_Pub).UpdateMsg) == false)
                                    {
                                        SaveSettings(((PublicData)P_Function.G_Pub).UpdateMsg);
                                    }

                                    // When IH2qEnboIlK is set, a wait indicator is shown, then the
                                    // reset-password dialog opens with the typed password as
                                    // OldPwd. This runs before the form closes.
                                    if (IH2qEnboIlK)
                                    {
                                        P_Function.Show_Wait(this);

                                        frmReSetPassword _pwd = new frmReSetPassword();
                                        _pwd.OldPwd = Convert.ToString(DSHqE9Q941v.Text);
                                        _pwd.ShowDialog(this);
                                    }

                                    // Setting DialogResult on a form shown with ShowDialog closes
                                    // it and returns OK to the caller. This is the only success
                                    // exit in this handler.
                                    DialogResult = DialogResult.OK;

                                    break;
                                }

                            case "401":
                                {
                                    MessageBox.Show(this, "Przekroczono dopuszczalny dzienny czas pracy.");
                                    break;
                                }

                            case "402":
                                {
                                    MessageBox.Show(this, "Nieprawidłowa ilość dopuszczalnych aktywnych terminali.");

                                    // When YJYqE1BG5Je is not a web address, the opened address is
                                    // serverurl followed by "/update/", the update mode and "/".
                                    // For example, mode "doinfo" gives serverurl +
                                    // "/update/doinfo/".
                                    if (!IsWebUrl(YJYqE1BG5Je))
                                        Process.Start(String.Concat(((PublicData)P_Function.G_Pub).serverurl, "/update/", P_Function.G_Setting.UpdateMode, "/"));
                                    else
                                        Process.Start(YJYqE1BG5Je);

                                    // The application exits right after, and the return skips the
                                    // form's remaining logic.
                                    Application.Exit();
                                    return;
                                }

                            case "403":
                                {
                                    MessageBox.Show(this, "Brak aktywnej subskrypcji.");
                                    break;
                                }

                            case "404":
                                {
                                    MessageBox.Show(this, "Brak nazwy użytkownika.");
                                    break;
                                }

                            case "405":
                                {
                                    MessageBox.Show(this, "Brak wymaganego parametru: Kod sprzedawcy.");
                                    break;
                                }

                            case "406":
                                {
                                    MessageBox.Show(this, "Brak wymaganego parametru: Hasło.");
                                    break;
                                }

                            case "407":
                                {
                                    MessageBox.Show(this, "Nieprawidłowy sprzedawca.");
                                    break;
                                }

                            case "408":
                                {
                                    MessageBox.Show(this, "Konto wygasło.");
                                    break;
                                }

                            case "409":
                                {
                                    MessageBox.Show(this, "Brak wymaganego parametru: Hasło.");
                                    // After this message, focus moves to JpaqEj9m15K so the value
                                    // can be corrected.
                                    JpaqEj9m15K.Focus();
                                    break;
                                }

                            case "406A":
                                {
                                    MessageBox.Show(this, "Wymagana aktywacja.");
                                    // Focus moves to r4UqEqkdWvU, the same field that is passed as
                                    // the name to the PIN and WeChat dialogs.
                                    r4UqEqkdWvU.Focus();
                                    break;
                                }

                            case "411":
                                {
                                    MessageBox.Show(this, "Podano nieprawidłowy kod aktywacji - sprawdź po raz kolejny poprawność wprowadzanego kodu.");

                                    // The rejected entry in DSHqE9Q941v is cleared and focused so
                                    // the user retypes it instead of editing the old value. Case
                                    // 412 does the same.
                                    this.DSHqE9Q941v.Text = "";
                                    this.DSHqE9Q941v.Focus();
                                    break;
                                }

                            case "412":
                                {
                                    MessageBox.Show(this, "Użytkownik posiada więcej niż 1 licencję - podaj kod aktywacji.");

                                    this.DSHqE9Q941v.Text = "";
                                    this.DSHqE9Q941v.Focus();
                                    break;
                                }

                            case "413":
                                {
                                    MessageBox.Show(this, "Przekroczona została maksymalna dopuszczalną ilość zmian identyfikatora sprzedawcy.");
                                    break;
                                }

                            case "ERR_14":
                                {
                                    MessageBox.Show(this, "Błąd logowania (14).");
                                    break;
                                }

                            case "ERR_15":
                                {
                                    MessageBox.Show(this, "Błąd logowania (15).");
                                    break;
                                }

                            case "ERR_16":
                                {
                                    MessageBox.Show(this, "Błąd logowania (16).");
                                    break;
                                }

                            case "414":
                                {
                                    //sprawdz kod pin 
                                    var frm = new frmCheckLogin();
                                    // The PIN dialog gets JpaqEj9m15K as id and r4UqEqkdWvU as
                                    // name. On OK, its vcode goes into LuMqEJqoKhh and login runs
                                    // again; Cancel leaves the code cleared.
                                    frm.id = Convert.ToString(JpaqEj9m15K.Text);
                                    frm.name = Convert.ToString(r4UqEqkdWvU.Text);

                                    if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                        this.LuMqEJqoKhh = frm.vcode;
                                        RJxqEcWjwpE.PerformClick();
                                    }
                                    break;
                                }

                            case "414B":
                                {
                                    //sprawdz kod pin ponownie jeżeli był błąd 
                                    var frm = new frmCheckLogin();
                                    frm.id = Convert.ToString(JpaqEj9m15K.Text);
                                    frm.name = Convert.ToString(r4UqEqkdWvU.Text);

                                    // This matches case 414 except for vcodeerr, which is set for
                                    // the repeat attempt after a rejected PIN.
                                    frm.vcodeerr = true;

                                    if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                        this.LuMqEJqoKhh = frm.vcode;
                                        RJxqEcWjwpE.PerformClick();
                                    }

                                    break;
                                }

                            case "415":
                                {
                                    MessageBox.Show(this, "Błędny numer telefonu przypisany do użytkownika.");
                                    break;
                                }

                            case "416":
                            // Both codes share one verification flow. Each successful path stores
                            // VerifyCode and IPSN, then clicks RJxqEcWjwpE to retry.
                            case "417":
                                {
                                    var frm = new WeChatVerifyFrm();

                                    frm.SetMchId(P_Function.G_Setting.WxMainRegister);
                                    frm.SetPhone(r4UqEqkdWvU.Text);

                                    // The wait indicator is shown before the modal verification
                                    // dialog opens.
                                    P_Function.Show_Wait(this);

                                    if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                        // TrySms false means the code was entered in WeChatVerifyFrm
                                        // itself. True falls through to the SMS form, and only
                                        // when an admin mobile number is known.
                                        if (frm.TrySms == false)
                                        {
                                            // Activate brings the login form back to the front
                                            // before the retry, because the verification dialog
                                            // had focus.
                                            this.Activate();

                                            this.DeEqEHBOQxM = frm.VerifyCode;
                                            this.uXGqE4Jr9xm = frm.IPSN;
                                            RJxqEcWjwpE.PerformClick();
                                        }
                                        else
                                        {
                                            // The SMS form opens only when admin_mobile is known;
                                            // otherwise a message is shown and no retry happens.
                                            if (String.IsNullOrEmpty(((PublicData)P_Function.G_Pub).admin_mobile))
                                            {
                                                MessageBox.Show(this, ". Sms nie wysłany. Brak numeru telefonu ");
                                            }
                                            else
                                            {
                                                var frm2 = new WeChatSMSFrm();

                                                frm2.SetMchId(P_Function.G_Setting.WxMainRegister);
                                                frm2.SetPhone(r4UqEqkdWvU.Text);

                                                if (frm2.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    this.Activate();

                                                    this.DeEqEHBOQxM = frm2.VerifyCode;
                                                    this.uXGqE4Jr9xm = frm2.IPSN;
                                                    RJxqEcWjwpE.PerformClick();
                                                }

                                            }
                                        }
                                    }

                                    // This Activate runs whatever the dialog returned, so focus
                                    // comes back to the login form even after a cancel.
                                    this.Activate();
                                    break;
                                }

                            case "418":
                                {
                                    // The bind dialog opens in forced mode for the name in
                                    // r4UqEqkdWvU. Confirming it retries the login but does not
                                    // pass any code.
                                    var frm = new WeChatBindFrm();
                                    frm.ForceBind = true;
                                    frm.ForceBindName = Convert.ToString(r4UqEqkdWvU.Text);

                                    P_Function.Show_Wait(this);

                                    if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                        this.Activate();
                                        RJxqEcWjwpE.PerformClick();
                                    }

                                    this.Activate();
                                    break;
                                }

                            case "ERR_23":
                                {
                                    // This message is shown without an owner, unlike the other
                                    // cases.
                                    MessageBox.Show("Błąd logowania (23).");
                                    break;
                                }

                            default:
                                {
                                    // An unknown server response is shown as raw text so it can
                                    // still be read.
                                    MessageBox.Show(e.Result.ToString());
                                    break;
                                }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while handling the result, including from dialogs or settings
                    // calls, is reported here with its full text. Changes made before the failure
                    // stay in place.
                    P_Function.ShowError("Błąd podczas logowania:\n" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// The input is split on "#" with empty pieces dropped, so an input made only of "#"
        /// returns early and ClientSetup_Replace is never called.
        /// </summary>
        private void SaveSettings(string a)
        {
            try
            {
                // Rows are not trimmed, so a key only matches when it starts its row exactly.
                // Separators like "#\n" would stop every row after the first from matching.
                var bar = a.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                if (bar.Length == 0)
                    return;

                // Keys that never appear stay as empty strings and are still passed on.
                string POSNumber = "";
                string ServerCreated = "";
                string SerialNumber = "";
                string LicenseType = "";
                foreach (var row in bar)
                {
                    var red = row;
                    // Keys match without regard to case and must include the colon and space. The
                    // value starts right after the first colon, so "POSNumber: 12" gives " 12"
                    // with its leading space kept. Unknown rows are skipped, and a repeated key
                    // overwrites the earlier value.
                    if (red.StartsWith("POSNumber: ", StringComparison.OrdinalIgnoreCase))
                        POSNumber = red.Substring(red.IndexOf(":") + 1);

                    else if (red.StartsWith("ServerCreated: ", StringComparison.OrdinalIgnoreCase))
                        ServerCreated = red.Substring(red.IndexOf(":") + 1);

                    else if (red.StartsWith("SerialNumber: ", StringComparison.OrdinalIgnoreCase))
                        SerialNumber = red.Substring(red.IndexOf(":") + 1);

                    else if (red.StartsWith("LicenseType: ", StringComparison.OrdinalIgnoreCase))
                        LicenseType = red.Substring(red.IndexOf(":") + 1);
                }

                // All four values go to ClientSetup_Replace at once, after every row has been
                // read.
                P_Function.ClientSetup_Replace(POSNumber, ServerCreated, SerialNumber, LicenseType);
            }
            catch (Exception ex)
            {
                // A failure is only reported, so the login that called this still goes on.
                P_Function.ShowMessage("(Informacja) ERROR SaveSettings\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only for a non-empty absolute URI whose scheme is http or https. Relative
        /// paths and other schemes such as ftp or file return false.
        /// </summary>
        private static bool IsWebUrl(string value)
        {
            Uri uri;
            return !String.IsNullOrEmpty(value)
                && Uri.TryCreate(value, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            // Both controls are hidden before the layout gap is measured.
            gaKqEmi1MH6.Visible = pTTqEUk4mLn.Visible = false;

            // The form height is reduced by the space between the bottom of ex4qSpmquru and
            // RJxqEcWjwpE, minus a 10-pixel margin. For example, button Y 300, ex4qSpmquru Y 100
            // and height 128 give 300 - 228 - 10 = 62, so the form shrinks by 62. A zero or
            // negative gap leaves the height alone.
            ex4qSpmquru.Height = 128;

            Point p = RJxqEcWjwpE.Location;
            int _py = p.Y - (ex4qSpmquru.Location.Y + ex4qSpmquru.Height) - 10;

            if (_py > 0)
            {
                this.Height = this.Height - _py;
            }

            ta9qEdEIlsw.Text = "Informacje";

            // Auto-login starts only after the layout has been adjusted, by clicking the same
            // button that manual login and the retry paths use.
            if (P_Function.G_Setting.AutoLogin == false)
                return;

            RJxqEcWjwpE.PerformClick();
        }
    }
}
