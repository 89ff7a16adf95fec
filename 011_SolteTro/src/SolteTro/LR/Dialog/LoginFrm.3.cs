/*
 * Event handlers for a login form. One handler switches part of the layout between two sizes, and
 * others open help or a settings form, tidy user input, or store the chosen server in Config. The
 * login button first checks that a folder exists and asks for Yes/No confirmation, then disables
 * the form's controls and passes the base folder and server text to LoginWorker.
 * OnLoginWorkerDoWork deletes that server's folder on the worker thread and reports a two-element
 * outcome in e.Result. pendingMessage is set just before RunWorkerAsync and must still match the
 * expected key when the worker runs, or the worker returns without a result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm : Form
    {
        /// <summary>
        /// ExitButton.Tag holds one of two decrypted keys. The current key picks the branch that
        /// sets the layout, and the last line flips the Tag so the next call takes the other
        /// branch.
        /// </summary>
        void RefreshLoginLayout(object sender, EventArgs e)
        {
            string state = ExitButton.Tag.ToString();
            int gap;
            if (string.Compare(state, DecryptString(6962)) == 0)
            {
                AddressBox.Visible = RegisterLink.Visible = true;
                if (Config.Mode == DecryptString(70686))
                {
                    RegisterLink.Visible = false;
                }
                LoginGroup.Height = 150;
                // gap is the free space between the group's bottom edge and LoginButton, minus a
                // 10-pixel margin. For example, a button at Y 200 and a group at Y 20 with height
                // 150 gives 20, so the form keeps its height; a negative gap makes the form taller
                // by its absolute value.
                gap = LoginButton.Location.Y - (LoginGroup.Location.Y + LoginGroup.Height) - 10;
                if (gap < 0)
                {
                    Height = Height + Math.Abs(gap);
                }
                ExitButton.Image = ExpandedImage;
            }
            else if (string.Compare(state, DecryptString(10860)) == 0)
            {
                AddressBox.Visible = RegisterLink.Visible = false;
                LoginGroup.Height = 128;
                gap = LoginButton.Location.Y - (LoginGroup.Location.Y + LoginGroup.Height) - 10;
                // Only a positive gap shrinks the form, so the button stays at least 10 pixels
                // below the shorter group.
                if (gap > 0)
                {
                    Height = Height - gap;
                }
                ExitButton.Image = CollapsedImage;
            }
            // Any Tag other than the first key becomes the first key, including a value neither
            // branch recognised.
            ExitButton.Tag = string.Compare(state, DecryptString(6962)) == 0 ? DecryptString(10860) : DecryptString(6962);
        }
        void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(HelpUrl);
        }
        void OpenUserSettings(object sender, EventArgs e)
        {
            // An already open owned form with the matching name is shown and activated instead of
            // creating a second one.
            MainFrm mainForm = Owner as MainFrm;
            for (int i = 0; i < mainForm.OwnedForms.Length; i++)
            {
                if (mainForm.OwnedForms[i].Name == DecryptString(454594))
                {
                    mainForm.OwnedForms[i].Show();
                    mainForm.OwnedForms[i].BringToFront();
                    mainForm.OwnedForms[i].Activate();
                    return;
                }
            }
            // The login form hides before the new settings form opens on its third tab, owned by
            // the main form.
            Visible = false;
            UserSettingFrm settingForm = new UserSettingFrm();
            settingForm.tabControl1.SelectedIndex = 2;
            settingForm.Show(mainForm);
        }
        void EmptyHandlerA(object sender, EventArgs e)
        {
        }
        void EmptyHandlerB(object sender, EventArgs e)
        {
        }
        void EmptyHandlerC(object sender, EventArgs e)
        {
        }
        void ValidateNameBox(object sender, CancelEventArgs e)
        {
            TextBox box = (TextBox)sender;
            // The trimmed text is written back before the comparison, so leading or trailing
            // whitespace alone never counts as a change.
            box.Text = box.Text.Trim();
            // NameTextBox is cleared only when the box has a non-empty Tag that differs from the
            // trimmed text.
            if (box.Tag == null || string.IsNullOrEmpty(box.Tag.ToString()) || string.Compare(box.Tag.ToString(), box.Text) == 0)
            {
                return;
            }
            NameTextBox.Text = "";
        }
        void OnServerComboKeyPress(object sender, KeyPressEventArgs e)
        {
            // A letter replaces the combo text with its uppercase form and the key is marked
            // handled; any other key passes through unchanged.
            if (!char.IsLetter(e.KeyChar))
            {
                return;
            }
            ServerComboBox.Text = char.ToUpper(e.KeyChar).ToString();
            e.Handled = true;
        }
        void OnServerSelectionChanged(object sender, EventArgs e)
        {
            if (ServerComboBox.SelectedValue == null)
            {
                return;
            }
            // The selection is saved to settings at once, and Config.State is reset to a fixed key
            // before the image and strState are chosen.
            string server = ServerComboBox.SelectedValue.ToString();
            Config.Server = server;
            Config.State = DecryptString(49934);
            Config.Settings.Save();
            if (Config.State == DecryptString(49934))
            {
                StateButton.Image = NormalImage;
                strState = DecryptString(49934);
            }
            else if (Config.State == DecryptString(10860))
            {
                StateButton.Image = ActiveImage;
                strState = DecryptString(10860);
            }
            else if (Config.State == DecryptString(49816))
            {
                StateButton.Image = DisabledImage;
                strState = DecryptString(49816);
            }
            UpdateStateDisplay();
        }
        void OnLoginButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (ServerComboBox.Text == "")
                {
                    return;
                }
                // baseFolder lies under the user's Documents folder. The trimmed server text names
                // a subfolder, and nothing happens unless that subfolder exists.
                string baseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), DecryptString(37790), DataFolderName, DecryptString(61692));
                if (!Directory.Exists(Path.Combine(baseFolder, ServerComboBox.Text.Trim())))
                {
                    return;
                }
                string caption = ConfirmCaption;
                string text = ConfirmText;
                DialogResult result = MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (result != DialogResult.Yes)
                {
                    return;
                }
                // If a run is already in progress, the click does nothing, even after the user
                // confirms.
                if (LoginWorker.IsBusy)
                {
                    return;
                }
                // The worker compares pendingMessage with this key, so it must be set before
                // RunWorkerAsync.
                pendingMessage = DecryptString(454620);
                ProgressTimer.Enabled = true;
                ProgressBar.Value = 0;
                ProgressBar.Visible = true;
                LoginGroup.Enabled = false;
                LoginButton.Enabled = false;
                ForgotPasswordLink.Enabled = false;
                StatusLabel.Text = ProgressText;
                hotFreafimX.Enabled = false;
                // The untrimmed combo text is passed here, unlike the trimmed text used for the
                // existence check above.
                LoginWorker.RunWorkerAsync(new string[] { baseFolder, ServerComboBox.Text });
            }
            catch (Exception ex)
            {
                MessageBox.Show(DecryptString(454644) + ex.ToString());
            }
        }
        void OnLoginWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // Cancellation is checked only once, before any deletion begins.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (pendingMessage != DecryptString(454620))
                {
                    return;
                }
                string[] arguments = (string[])e.Argument;
                // The folder is rebuilt from the two arguments; Delete(true) removes it
                // recursively with all its contents.
                string folder = Path.Combine(arguments[0], arguments[1]);
                if (Directory.Exists(folder))
                {
                    DirectoryInfo directory = new DirectoryInfo(folder);
                    directory.Delete(true);
                }
                // e.Result is a two-element array holding a status key plus either the server text
                // or, on failure, the exception message.
                e.Result = new object[] { DecryptString(454688), arguments[1] };
            }
            catch (Exception ex)
            {
                e.Result = new object[] { DecryptString(14732), ex.Message };
            }
        }
    }
}
