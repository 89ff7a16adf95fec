/*
 * Runs the login dialog: raising the settings window when it is shown, hover effects, and the
 * login itself. A click validates the two text boxes, disables the login button and hands both
 * values to a background worker. The worker makes the HTTP calls off the UI thread, so every
 * control change it makes goes through the Invoke helpers at the end. On failure the button is
 * re-enabled; on success SetMainForm runs on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SolteTro.LR.UserControls;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_Ext : Form
    {
        private void LoginFrmExt_Shown(object sender, EventArgs e)
        {
            // The form must be shown with a MainFrm owner, since the loop reads its OwnedForms
            // without a null check.
            MainFrm activeForm = this.Owner as MainFrm;
            for (int i = 0; i < activeForm.OwnedForms.Length; i++)
            {
                Form ownedForm = activeForm.OwnedForms[i];
                // Matching is by the Name property only; the first owned form named SettingForm is
                // raised and focused, and the method returns without hiding this dialog.
                if (ownedForm.Name != "SettingForm")
                {
                    continue;
                }

                ownedForm.BringToFront();
                ownedForm.Show();
                ownedForm.Activate();
                return;
            }

            // Reached only when no owned form matched: this dialog hides itself and a new settings
            // form opens on its third tab (index 2), owned by the main form.
            this.Visible = false;
            UserSettingFrm instance = new UserSettingFrm();
            instance.tabControl1.SelectedIndex = 2;
            instance.Show(activeForm);
        }

        /// <summary>
        /// This handler and the MouseLeave one swap the button background between two resource
        /// images; the sender must be a NoBorderButton or the cast throws.
        /// </summary>
        private void btn__MouseEnter(object sender, EventArgs e)
        {
            NoBorderButton btn = (NoBorderButton)sender;
            btn.BackgroundImage = GetResourceItemG();
        }

        private void btn__MouseLeave(object sender, EventArgs e)
        {
            NoBorderButton btn = (NoBorderButton)sender;
            btn.BackgroundImage = GetResourceItemH();
        }

        private void iconPictureBox_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip text is fetched again on every hover.
            this.hintTips.SetToolTip(this.iconPictureBox, GetSessionValueE());
        }

        private void iconPictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.hintTips.Hide(this.iconPictureBox);
        }

        private void LoginFrmExt_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userNameText = this.userNameBox.Text;
            string passwordText = this.passwordBox2.Text;

            // Checks run in the order password, user name, length, and only the first failure is
            // shown in red; e.g. "12345" passes the first two and fails the length check, while
            // "123456" passes all.
            if (string.IsNullOrEmpty(passwordText))
            {
                this.statusLabel3.ForeColor = GetRedColor();
                this.statusLabel3.Text = GetSessionValueF();
                return;
            }

            if (string.IsNullOrEmpty(userNameText))
            {
                this.statusLabel3.ForeColor = GetRedColor();
                this.statusLabel3.Text = GetSessionValueG();
                return;
            }

            if (userNameText.Length != 6)
            {
                this.statusLabel3.ForeColor = GetRedColor();
                this.statusLabel3.Text = GetSessionValueH();
                return;
            }

            // The button stays disabled until the worker either fails and re-enables it or hands
            // off to SetMainForm.
            this.loginButton.Enabled = false;
            FadeOutIdentifyCodeTip(GetIdentifyCodeTipInstance());

            // bkLogin_DoWork reads this array by position: element 0 is the user name box text,
            // element 1 the password box text.
            string[] loginArguments = new string[2];
            loginArguments[0] = userNameText;
            loginArguments[1] = passwordText;

            this.loginWorker2.RunWorkerAsync(loginArguments);
        }

        private void bkLogin_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string[] args = (string[])e.Argument;
            string uniqueName = args[0];
            string userID = args[1];

            HttpHandler http = new HttpHandler();
            bool getSiteIDList = false;
            string newPassword = string.Empty;

            // GetToken runs only after GetSiteIDList succeeds; each failure path re-enables the
            // login button and ends without a result.
            getSiteIDList = this.GetSiteIDList(http, "0000", uniqueName, userID);
            if (!getSiteIDList)
            {
                this.EnabledButton(this.loginButton, true);
                return;
            }

            string token = this.GetToken(http, "0000", this.password, this.userName, uniqueName, out newPassword);
            if (token == null)
            {
                this.EnabledButton(this.loginButton, true);
                return;
            }

            this.userName = userID;
            this.loginToken = token;
            // Both fields take the same out value from GetToken.
            this.accessToken = newPassword;
            this.sessionKey = newPassword;

            this.SetLabelColor(this.statusLabel3, GetGreenColor());
            this.SetLabelText(this.statusLabel3, (string)GetSessionValueI());

            string[] msgregister = new string[3];

            msgregister[0] = this.userName;
            msgregister[1] = this.loginToken;
            msgregister[2] = this.password;

            // Invoke is synchronous, so the worker waits until SetMainForm has run on the UI
            // thread with the user name, token and password.
            this.Invoke(new Action<object>(this.SetMainForm), new object[] { msgregister });
        }

        /// <summary>
        /// Each helper writes directly when already on the UI thread, and otherwise marshals the
        /// same assignment through a synchronous Invoke.
        /// </summary>
        private void EnabledButton(Button btn, bool enabled)
        {
            if (!this.InvokeRequired)
            {
                btn.Enabled = enabled;
                return;
            }

            this.Invoke((Action<bool>)delegate(bool value) { btn.Enabled = value; }, enabled);
        }

        private void ShowControl(Control lbl)
        {
            if (!this.InvokeRequired)
            {
                lbl.Show();
                return;
            }

            // Setting Visible to true here has the same effect as the Show call on the direct
            // path.
            this.Invoke((Action<bool>)delegate(bool visible) { lbl.Visible = visible; }, true);
        }

        private void SetLabelText(Label lbl, string text)
        {
            if (!this.InvokeRequired)
            {
                lbl.Text = text;
                return;
            }

            this.Invoke((Action<string>)delegate(string value) { lbl.Text = value; }, text);
        }

        private void SetLabelColor(Label lbl, Color color)
        {
            if (!this.InvokeRequired)
            {
                lbl.ForeColor = color;
                return;
            }

            this.Invoke((Action<Color>)delegate(Color value) { lbl.ForeColor = value; }, color);
        }

        private void SetControlEnabled(Control lbl, bool enabled)
        {
            // Unlike the other helpers, this one skips the write while the form or the control is
            // being disposed.
            if (this.Disposing || lbl.Disposing)
            {
                return;
            }

            if (!this.InvokeRequired)
            {
                lbl.Enabled = enabled;
                return;
            }

            this.Invoke((Action<bool>)delegate(bool value) { lbl.Enabled = value; }, enabled);
        }
    }
}
