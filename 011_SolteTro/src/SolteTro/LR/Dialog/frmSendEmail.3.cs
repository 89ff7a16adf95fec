/*
 * Keeps two email combo boxes on a send-mail form in step with stored lists. Leaving the recipient
 * box XI16XH3Mxn0 copies all of its items into LR_Default.m_RecipientMemory. Each sender address
 * in cmbSendMail is a key in qDk6evxtIUI. Its value is a semicolon-joined record: the address,
 * textBox6, textBox1, textBox2, and textBox4 encrypted when Hpc6XUIUq61 is checked, or an empty
 * field otherwise. Adding, selecting and clearing senders edit the items and that dictionary, and
 * SaveFromEmail then rebuilds LR_Default.m_UserMailMemory from them. Key-up and validating
 * handlers trim the typed text and beep on text that fails PV06erSLCFf.
 */
namespace SolteTro.LR.Dialog {
    using System;
    using System.Windows.Forms;
    using System.Collections;
    using System.Collections.Specialized;
    
    
    public partial class frmSendEmail : System.Windows.Forms.Form {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbRecepie_Leave(object sender, System.EventArgs e) {
            // The collection is created on first use and emptied on later calls, so it holds only
            // the box's current items rather than growing on every focus change.
            if (LR_Default.m_RecipientMemory == null) {
                LR_Default.m_RecipientMemory = new StringCollection();
            }
            else {
                LR_Default.m_RecipientMemory.Clear();
            }
            // Typed text not already in the list is placed at the top, so the newest address comes
            // first. Contains compares with Equals, so for strings "a@b" and "A@B" count as
            // different items.
            if (!XI16XH3Mxn0.Items.Contains(XI16XH3Mxn0.Text)) {
                XI16XH3Mxn0.Items.Insert(0, XI16XH3Mxn0.Text);
            }
            if (XI16XH3Mxn0.Items.Count == 0) {
                return;
            }
            // Copies the items in their display order.
            foreach (string item in XI16XH3Mxn0.Items) {
                LR_Default.m_RecipientMemory.Add(item);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, System.EventArgs e) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmSendEmail_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // Saves the settings each time the form starts closing.
            LR_Default.Settings.Save();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbSendMail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            ComboBox combo = sender as ComboBox;
            // Trailing and leading spaces are removed on every key release, not only when focus
            // leaves.
            combo.Text = combo.Text.Trim();
            // Puts the caret after the last character, so typing carries on at the end after Text
            // was reassigned.
            combo.Select(combo.Text.Length, 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbRecepie_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            ComboBox combo = sender as ComboBox;
            combo.Text = combo.Text.Trim();
            combo.Select(combo.Text.Length, 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbRecepie_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ComboBox combo = sender as ComboBox;
            combo.Text = combo.Text.Trim();
            // An empty box is accepted along with any text matching PV06erSLCFf. Other text gets a
            // beep and stays fully selected so it can be retyped.
            if (PV06erSLCFf.IsMatch(combo.Text) || combo.Text == "") {
                return;
            }
            System.Media.SystemSounds.Beep.Play();
            combo.SelectAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbSendMail_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ComboBox combo = sender as ComboBox;
            combo.Text = combo.Text.Trim();
            if (PV06erSLCFf.IsMatch(combo.Text) || combo.Text == "") {
                return;
            }
            System.Media.SystemSounds.Beep.Play();
            combo.SelectAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbRecepie_Validating1(object sender, System.ComponentModel.CancelEventArgs e) {
            // Same trim-and-check as cmbRecepie_Validating, for a second wiring of the event.
            ComboBox combo = sender as ComboBox;
            combo.Text = combo.Text.Trim();
            if (PV06erSLCFf.IsMatch(combo.Text) || combo.Text == "") {
                return;
            }
            System.Media.SystemSounds.Beep.Play();
            combo.SelectAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbSendMail_Validating1(object sender, System.ComponentModel.CancelEventArgs e) {
            // Same trim-and-check as cmbSendMail_Validating.
            ComboBox combo = sender as ComboBox;
            combo.Text = combo.Text.Trim();
            if (PV06erSLCFf.IsMatch(combo.Text) || combo.Text == "") {
                return;
            }
            System.Media.SystemSounds.Beep.Play();
            combo.SelectAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkAdd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            try {
                // Only a non-empty address that is not already listed is added.
                if (!cmbSendMail.Items.Contains(cmbSendMail.Text) && cmbSendMail.Text != "") {
                    cmbSendMail.Items.Insert(0, cmbSendMail.Text);
                    // The address is the key, so an existing key keeps its earlier record. For
                    // example, with Hpc6XUIUq61 unchecked, a new record reads "address;t6;t1;t2;"
                    // with an empty last field.
                    if (!qDk6evxtIUI.ContainsKey(cmbSendMail.Text)) {
                        qDk6evxtIUI.Add(cmbSendMail.Text, cmbSendMail.Text + ";" + textBox6.Text + ";" + textBox1.Text + ";" + textBox2.Text + ";" + ( ( Hpc6XUIUq61.Checked ) ? CryptoHelper.Encrypt(textBox4.Text, CryptoKeys.Mail.PasswordKey) : "" ));
                    }
                }
                if (cmbSendMail.Items.Count > 0) {
                    // Empties the box so another address can be entered.
                    cmbSendMail.Text = "";
                }
                SaveFromEmail();
            }
            catch (System.Exception _ex) {
                // Any failure is shown in a message box built from the exception's source, the
                // text of the number, and the message.
                MessageBox.Show(_ex.Source + Convert.ToString(26488) + _ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbSendMail_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                // The combo's text after the selection change is the key looked up in qDk6evxtIUI.
                System.String Item = ( sender as ComboBox ).Text;
                System.String LOGObject;
                System.String[] SplitObject;
                if (qDk6evxtIUI.ContainsKey(Item) == false) {
                    return;
                }
                LOGObject = qDk6evxtIUI[Item].ToString();
                // Splitting "a@b;x;y;z;" gives five fields. Index 0 is the address and index 4 is
                // the encrypted password or empty.
                SplitObject = LOGObject.ToString().Split(new char[] { ';' });
                if (SplitObject == null) {
                    return;
                }
                // A record with an empty address field leaves the form's fields unchanged.
                if (System.String.IsNullOrEmpty(SplitObject[0])) {
                    return;
                }
                textBox6.Text = SplitObject[1];
                textBox1.Text = SplitObject[2];
                textBox2.Text = SplitObject[3];
                textBox4.Text = CryptoHelper.Decrypt(SplitObject[4], CryptoKeys.Mail.PasswordKey);
                // The checkbox follows whether a password came back, matching how the record was
                // written.
                Hpc6XUIUq61.Checked = textBox4.Text != string.Empty;
            }
            catch (System.Exception _ex) {
                MessageBox.Show(_ex.Source + Convert.ToString(26488) + _ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveFromEmail() {
            try {
                // A new collection replaces the old one on every call, so the memory reflects only
                // the current state.
                LR_Default.m_UserMailMemory = new StringCollection();
                // The first entry is built from the live fields in the same five-field format as
                // the stored records.
                LR_Default.m_UserMailMemory.Add(cmbSendMail.Text + ";" + textBox6.Text + ";" + textBox1.Text + ";" + textBox2.Text + ";" + ( ( Hpc6XUIUq61.Checked ) ? CryptoHelper.Encrypt(textBox4.Text, CryptoKeys.Mail.PasswordKey) : "" ));
                foreach (System.Collections.DictionaryEntry de in qDk6evxtIUI) {
                    // Skips the stored record for the current address so it is not written twice.
                    // With keys a and b and current address a, the result is [live a, stored b].
                    if (de.Key.ToString() == cmbSendMail.Text) {
                        continue;
                    }
                    LR_Default.m_UserMailMemory.Add(de.Value.ToString());
                }
            }
            catch (System.Exception _ex) {
                MessageBox.Show(_ex.Source + Convert.ToString(26488) + _ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkClear_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Removes the current address from both the dictionary and the item list.
            if (qDk6evxtIUI.ContainsKey(cmbSendMail.Text)) {
                qDk6evxtIUI.Remove(cmbSendMail.Text);
            }
            if (cmbSendMail.Items.Contains(cmbSendMail.Text)) {
                cmbSendMail.Items.Remove(cmbSendMail.Text);
            }
            if (cmbSendMail.Items.Count > 0) {
                // The first remaining address becomes selected. When no items are left, the text
                // is blanked instead.
                cmbSendMail.SelectedIndex = 0;
            }
            else {
                cmbSendMail.Text = "";
            }
            // Rewrites the memory so the removed address is no longer stored.
            SaveFromEmail();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // pfb6ez9KpPD is disposed only on an explicit Dispose call (disposing true). The base
            // class still runs its own cleanup in both cases.
            if (( ( disposing == true ) 
                        && ( pfb6ez9KpPD != null ) )) {
                pfb6ez9KpPD.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
