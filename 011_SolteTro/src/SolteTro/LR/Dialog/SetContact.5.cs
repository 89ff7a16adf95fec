/*
 * Input handling for a contact dialog form. PreOpen checks that both lists have a selection and
 * disables the form. It then either calls UpdateButtons, which needs two stored strings, or picks
 * a status text and starts a background run. UpdateButtons switches between two sets of visible
 * controls and also starts that run. The Validating handlers trim their box, ignore it when empty,
 * and otherwise show an error and keep focus when the text fails a check. Display strings come
 * from numeric ids through GetString.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolteTro.LR.Dialog
{
    public partial class SetContact : Form
    {
        private void PreOpen()
        {
            // Both lists need a selection; SelectedIndex is -1 when nothing is chosen, so either
            // being unselected exits before the form is disabled.
            if (!(WwW6Jfq89I5.SelectedIndex >= 0 && amk6HQJcTkC.SelectedIndex >= 0))
            {
                return;
            }

            Enabled = false;

            if (Ogx6HveFqrV)
            {
                // Both strings must be non-null and non-empty before the controls can be set up
                // from them.
                if (RWI6HAPaaSB == null || RWI6HAPaaSB.Length <= 0 || lDV6Hbn7cAt == null || lDV6Hbn7cAt.Length <= 0)
                {
                    return;
                }

                UpdateButtons();
            }
            else
            {
                // The flag only chooses which status text is stored before the run starts.
                if (!WUg6HspvNY4)
                {
                    lwo6HFBiQPY = GetString(192620);
                }
                else
                {
                    lwo6HFBiQPY = GetString(192594);
                }

                Kn36H62O4HV.RunWorkerAsync();
            }
        }

        private void UpdateButtons()
        {
            // An exact, case-sensitive string match shows the first two controls and hides the
            // other three. Any other value, null included, gives the reverse layout.
            if (lDV6Hbn7cAt == GetString(193338))
            {
                yeG6HuXQH1U.Visible = true;
                xu16Hhmgl3x.Visible = true;
                FXW6Ha1HXfm.Visible = false;
                eLZ6H5uilA1.Visible = false;
                dti6HG7umPl.Visible = false;

                lwo6HFBiQPY = GetString(192544);
            }
            else
            {
                yeG6HuXQH1U.Visible = false;
                xu16Hhmgl3x.Visible = false;
                FXW6Ha1HXfm.Visible = true;
                eLZ6H5uilA1.Visible = true;
                dti6HG7umPl.Visible = true;

                lwo6HFBiQPY = GetString(192570);
            }

            // Each branch stores its own status text in lwo6HFBiQPY before this call, so the run
            // always starts after that field is set.
            Kn36H62O4HV.RunWorkerAsync();
        }

        #region Textbox events

        private void txt_Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 8 is backspace. Backspace and digits get through, and every other key
            // is swallowed by setting Handled.
            if (e.KeyChar == 8 || char.IsDigit(e.KeyChar))
            {
                return;
            }

            e.Handled = true;
        }

        private void cbo_url_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8 || char.IsDigit(e.KeyChar))
            {
                return;
            }

            e.Handled = true;
        }

        private void txt_Email_Validating(object sender, CancelEventArgs e)
        {
            // The trimmed text is written back, so the box keeps the trimmed value even when
            // validation passes.
            unS6HM8sdsS.Text = unS6HM8sdsS.Text.Trim();

            if (unS6HM8sdsS.Text.Trim().Length <= 0)
            {
                return;
            }

            // Only the presence of the looked-up substring is checked, not the rest of the
            // address.
            if (!unS6HM8sdsS.Text.Contains(GetString(193568)))
            {
                MessageBox.Show(GetString(193690), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // Setting Cancel keeps focus in the box until the text passes or is emptied.
                e.Cancel = true;
            }
        }

        private void txt_Contact_Validating(object sender, CancelEventArgs e)
        {
            Owq6HkQ2Kew.Text = Owq6HkQ2Kew.Text.Trim();

            if (Owq6HkQ2Kew.Text.Length <= 0)
            {
                return;
            }

            // The same parse test is used for this box and for the user, URL and server boxes.
            if (!lanDispo(Owq6HkQ2Kew.Text))
            {
                MessageBox.Show(GetString(193710), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                e.Cancel = true;
            }
        }

        private void txt_Pass_Validating(object sender, CancelEventArgs e)
        {
            fcN6H8tvJxb.Text = fcN6H8tvJxb.Text.Trim();

            if (fcN6H8tvJxb.Text.Length <= 0)
            {
                return;
            }

            // The range is inclusive on the trimmed text. For example, 4 characters are rejected,
            // while 5 and 12 are accepted.
            if (!(fcN6H8tvJxb.Text.Length >= 5 && fcN6H8tvJxb.Text.Length <= 12))
            {
                MessageBox.Show(GetString(193738), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                e.Cancel = true;
            }
        }

        private void txt_User_Validating(object sender, CancelEventArgs e)
        {
            VMa6H0JTIuI.Text = VMa6H0JTIuI.Text.Trim();

            if (VMa6H0JTIuI.Text.Length <= 0)
            {
                return;
            }

            if (!lanDispo(VMa6H0JTIuI.Text))
            {
                MessageBox.Show(GetString(193760), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                e.Cancel = true;
            }
        }

        private void txt_Url_Validating(object sender, CancelEventArgs e)
        {
            AE46HtiCSXO.Text = AE46HtiCSXO.Text.Trim();

            if (AE46HtiCSXO.Text.Length <= 0)
            {
                return;
            }

            if (!lanDispo(AE46HtiCSXO.Text))
            {
                MessageBox.Show(GetString(193786), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                e.Cancel = true;
            }
        }

        private void txt_Server_Validating(object sender, CancelEventArgs e)
        {
            eLZ6H5uilA1.Text = eLZ6H5uilA1.Text.Trim();

            if (eLZ6H5uilA1.Text.Length <= 0)
            {
                return;
            }

            if (!lanDispo(eLZ6H5uilA1.Text))
            {
                MessageBox.Show(GetString(193812), GetString(37694), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                e.Cancel = true;
            }
        }
        #endregion

        #region Fields Html Control
        /// <summary>
        /// Returns true when building a UriBuilder from the text throws nothing, and false on any
        /// exception.
        /// </summary>
        bool lanDispo(string url)
        {
            try
            {
                new UriBuilder(url);

                return true;
            }
            catch { return false; }
        }

        bool WRegistryRemote(string keyRemote)
        {
            try
            {
                // Opens the subkey read-only under HKEY_LOCAL_MACHINE, with the path made of two
                // looked-up strings around keyRemote.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GetString(193834) + keyRemote.ToString() + GetString(119958), false))
                {
                    if (key == null)
                    {
                        return
                            false;
                    }

                    // An empty value name refers to the key's default value.
                    string rk = string.Empty;

                    // True only when the default value is stored as a plain string. A missing
                    // default value makes GetValueKind throw, which the catch turns into false.
                    return key.GetValueKind(rk) == RegistryValueKind.String;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion

        internal static string GetString(int id)
        {
            // The lookup result is cast to string, so a non-string result throws
            // InvalidCastException here.
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }
    }
}
