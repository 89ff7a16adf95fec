/*
 * Collects sender, account, recipient, subject, body and attachment input on a Windows Forms
 * dialog, checks it, and sends it as one mail message over SMTP without blocking the UI.
 * buttonSend_Click trims and validates the fields in a fixed order, splits the semicolon-separated
 * To, CC and Bcc lists, checks each address with ValidateEmailsFormat, then builds a MailMessage
 * and starts SmtpClient.SendAsync. While the send runs the input controls are locked;
 * SendCompletedCallback unlocks them, reports cancellation or failure, and on success raises
 * OnSendAfter or shows a message, then closes the dialog. Subscribers to OnSendAfter are therefore
 * called only when the send completed without error or cancellation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LiveReception;
using C1.Win.C1FlexGrid;
using System.Data.Common;
using System.Net;
using System.Net.Security;
using System.Net.Mail;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace SolteTro.LR.Dialog
{
    public partial class frmSendEmail : Form
    {
        /// <summary>
        /// Subscriptions are stored in the delegate field Y7T6eoeXSpd, which SendCompletedCallback
        /// invokes after a successful send.
        /// </summary>
        public event OnSendAfterHandler OnSendAfter
        {
            add
            {
                Y7T6eoeXSpd += value;
            }

            remove
            {
                Y7T6eoeXSpd -= value;
            }
        }


        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {

                // Trimmed values are written back to the controls, so the checks below treat
                // whitespace-only input as empty and the user sees the values that will be used.
                textBox1.Text = textBox1.Text.Trim();
                textBox2.Text = textBox2.Text.Trim();
                tbTitle.Text = tbTitle.Text.Trim();
                textBox4.Text = textBox4.Text.Trim();
                textBox6.Text = textBox6.Text.Trim();
                comboBox2.Text = comboBox2.Text.Trim();
                dbQ6XErx3Gq.Text = dbQ6XErx3Gq.Text.Trim();

                // Checks run in a fixed order and stop at the first failure, moving focus to the
                // offending control so only one message is shown per click.
                if (cmbSendMail.Text == string.Empty)
                {
                    MessageBox.Show(Resources.SelectDefaultEmailAccount);
                    cmbSendMail.Focus();
                    return;
                }

                if (textBox6.Text == string.Empty)
                {
                    MessageBox.Show(Resources.SenderNameShoudNotBeEmpty);
                    textBox6.Focus();
                    return;
                }

                if (textBox2.Text == string.Empty)
                {
                    MessageBox.Show(Resources.PleaseEnterEmailAddress);
                    textBox2.Focus();
                    return;
                }

                if (textBox4.Text == string.Empty)
                {
                    MessageBox.Show(Resources.PasswordCannotBeEmpty);
                    textBox4.Focus();
                    return;
                }

                if (textBox1.Text == string.Empty)
                {
                    MessageBox.Show(Resources.ServerAddressCannotBeEmpty);
                    textBox1.Focus();
                    return;
                }
                else
                    if (tbTitle.Text == string.Empty)
                    {
                        MessageBox.Show(Resources.PleaseEnterTheSubject);
                        tbTitle.Focus();
                        return;
                    }
                    else
                        if (KdA6XBMAOBf.Text == string.Empty)
                        {
                            MessageBox.Show(Resources.EmailSendToCannotBeEmpty);
                            KdA6XBMAOBf.Focus();
                            return;
                        }

                string wError = "";
                string[] ArrayMailTo = KdA6XBMAOBf.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                // Every entry is checked before returning, so the message lists all invalid
                // addresses at once rather than only the first.
                if (!ValidateEmailsFormat(ArrayMailTo, ref wError))
                {
                    MessageBox.Show(Resources.EmailAddressValidationFailed + Environment.NewLine + Environment.NewLine + wError);
                    KdA6XBMAOBf.Focus();
                    return;
                }


                string[] ArrayMailToCC = null;

                // CC and Bcc are optional; their arrays stay null when the box is empty, which the
                // null checks when building the message rely on.
                if (NPq6XLIrgMD.Text != string.Empty)
                {
                    ArrayMailToCC = NPq6XLIrgMD.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (!ValidateEmailsFormat(ArrayMailToCC, ref wError))
                    {
                        MessageBox.Show(Resources.EmailAddressValidationFailed + Environment.NewLine + Environment.NewLine + wError);
                        NPq6XLIrgMD.Focus();
                        return;
                    }

                }

                string[] ArrayMailToBcc = null;

                if (saB6XFI4Sqn.Text != string.Empty)
                {
                    ArrayMailToBcc = saB6XFI4Sqn.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (!ValidateEmailsFormat(ArrayMailToBcc, ref wError))
                    {
                        MessageBox.Show(Resources.EmailAddressValidationFailed + Environment.NewLine + Environment.NewLine + wError);
                        saB6XFI4Sqn.Focus();
                        return;
                    }

                }


                // Runs only after all validation has passed, so nothing is saved for input that
                // was rejected.
                SaveFromEmail();

                MailAccount.MailSettingsBegin(Resources.SendMail);

                MailMessage message = new MailMessage();
                message.From = new MailAddress(cmbSendMail.Text, textBox6.Text);

                if (ArrayMailTo != null)
                {
                    if (ArrayMailTo.Length > 0)
                    {
                        foreach (string p in ArrayMailTo)
                        {
                            message.To.Add(p);
                        }
                    }
                }

                if (ArrayMailToCC != null)
                {
                    if (ArrayMailToCC.Length > 0)
                    {
                        foreach (string p in ArrayMailToCC)
                        {
                            message.CC.Add(p);
                        }
                    }
                }

                if (ArrayMailToBcc != null)
                {
                    if (ArrayMailToBcc.Length > 0)
                    {
                        foreach (string p in ArrayMailToBcc)
                        {
                            message.Bcc.Add(p);
                        }
                    }
                }

                message.Subject = tbTitle.Text;
                message.IsBodyHtml = nNv6XNQLqYJ.Checked;
                message.Body = BodyContent;

                // Each attachment list item's string form is passed to Attachment as a file name;
                // any exception here is caught below, logged and shown, and the controls are still
                // enabled because locking happens later.
                foreach (var item in i606XPHK2a9.Items)
                {                    
                    Attachment data = new Attachment(item.ToString());
                    message.Attachments.Add(data);
                }


                // The client is kept in a field rather than a local, so it is still referenced
                // when SendAsync finishes and SendCompletedCallback runs.
                tXf6ef3gJBA = new SmtpClient(textBox1.Text);
                tXf6ef3gJBA.Credentials = new NetworkCredential(textBox2.Text, textBox4.Text);

                // Specify the email sending event handler.
                tXf6ef3gJBA.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);


                // Every child of tTX6XMFWniJ is disabled except the one named panelSendStatus, so
                // fields can't change during the send while the status panel stays usable;
                // SendCompletedCallback applies the inverse.
                foreach (Control p in tTX6XMFWniJ.Controls)
                {
                    p.Enabled = p.Name == "panelSendStatus";
                }

                BGB6X9C5ltj.Enabled = false;

                QWm6X8ipk1c.Visible = true;
                QWm6X8ipk1c.Value = 0;

                Xa66XyidUcn.Enabled = true;

                E1F6Xc7ch1b.Text = Resources.SendingEmailToServer;

                // Returns at once; the outcome arrives through SendCompleted, which on a UI thread
                // with a synchronization context is raised back on that thread, letting the
                // callback touch controls directly.
                tXf6ef3gJBA.SendAsync(message, null);


            }

            catch (Exception mex)
            {
                errlog.LogError(mex.ToString());
                MessageBox.Show(mex.ToString());
            }
        }

        /// <summary>
        /// Tests the whole string against the PV06erSLCFf pattern as one value, unlike the overload
        /// below, which tests each split entry separately.
        /// </summary>
        public static bool ValidateEmailsFormat(string emails)
        {
            return PV06erSLCFf.IsMatch(emails);
        }

        private bool ValidateEmailsFormat(string[] email, ref string wError)
        {
            bool wFormatIsOk = true;

            foreach (string p in email)
            {
                if (!PV06erSLCFf.IsMatch(p))
                {
                    wError = wError + p + Resources.IsNotValidEmailAddress + Environment.NewLine;
                    wFormatIsOk = false;
                }
            }

            return wFormatIsOk;
        }

        /// <summary>
        /// Handles completion of SendAsync whether it succeeded, failed or was cancelled, so the UI
        /// is restored before any outcome is examined.
        /// </summary>
        private void SendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                foreach (Control p in tTX6XMFWniJ.Controls)
                {
                    // Reverses the lock set before sending: every control except panelSendStatus
                    // becomes enabled again.
                    p.Enabled = !(p.Name == "panelSendStatus");
                }

                BGB6X9C5ltj.Enabled = true;

                Xa66XyidUcn.Enabled = false;
                QWm6X8ipk1c.Visible = false;
                iFq6epsZP1h = 0;

                E1F6Xc7ch1b.Text = Resources.UpdateCOntactDetails;

                // Cancelled and failed sends return early, leaving the dialog open so the user can
                // correct the settings and try again.
                if (e.Cancelled)
                {
                    MessageBox.Show(Resources.SendingEmailCancelled);
                    return;
                }

                if (e.Error != null)
                {
                    errlog.LogError(Resources.SendingEmailFailInLogin + e.Error.ToString());
                    MessageBox.Show(Resources.SendingEmailFailInLogin + e.Error.ToString());
                    return;
                }

                QWm6X8ipk1c.Value = 100;

                E1F6Xc7ch1b.Text =  Resources.SendEmailComplete;

                QWm6X8ipk1c.Visible = false;

                // With a subscriber, the body is passed as text from the HTML editor when the HTML
                // option is checked, otherwise from the plain text box; without one, a completion
                // message is shown instead.
                if (Y7T6eoeXSpd != null)
                    Y7T6eoeXSpd(notid, nNv6XNQLqYJ.Checked ? htmlEdit21.GetBodyText() : bXq6XeHPNaL.Text);
                else
                    MessageBox.Show(Resources.SendEmailComplete);

                // Close is queued rather than called directly, so the form closes only after this
                // handler has returned.
                this.BeginInvoke(new MethodInvoker(this.Close));

            }
            catch (Exception ex1)
            {
                // Errors while updating the UI are logged, and the send error, if any, is logged
                // with them.
                errlog.LogError("Send email have error" + Environment.NewLine + ex1.ToString());

                if (e.Error != null)
                    errlog.LogError(Resources.SendingEmailFailInLogin + e.Error.ToString());
            }
        }

        private void linkLabelClearTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// Removes the current text from the list when it is an item, then selects the first
        /// remaining item or clears the text. For example, items {A, B} with text A leave {B} with
        /// B selected.
        /// </summary>
        private void linkLabelClearCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (comboBox2.Items.Contains(comboBox2.Text))
            {
                comboBox2.Items.Remove(comboBox2.Text);
            }

            if (comboBox2.Items.Count<=0)
            {
                comboBox2.Text = "";
                return;
            }
            comboBox2.SelectedIndex = 0;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }
    }
}
