// SendEmailFrm's members that its designer and pieces use and no piece declares: the designer's fields (taken from
// its InitializeComponent), the constructor, and the handlers the designer wires under names no piece holds. The
// other version of this dialog (SendEmail, out) holds the same jobs over its own controls; they are taken from it:
// the sender accounts kept in Settings.fromemail ("address;name;host;user;password;port;ssl"), the CC and BCC
// lists kept in Settings.CarbonCopy/BlindCarbonCopy, the attachment list, and the send over SMTP. The key a
// remembered password is kept under is hidden in that version: a marker here, so a remembered password does not
// come back.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class SendEmailFrm
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.TextBox PlainTextBox;
        internal HtmlEdit2 htmlEdit21;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.LinkLabel RemoveItemLink;
        private System.Windows.Forms.LinkLabel ComboLink;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.LinkLabel SaveListLink;
        private System.Windows.Forms.LinkLabel RecipientLink;
        private System.Windows.Forms.ComboBox RecipientCombo;
        private System.Windows.Forms.Panel ContainerPanel;
        private System.Windows.Forms.LinkLabel SaveAddressesLink;
        private System.Windows.Forms.ComboBox senderCombo;
        private System.Windows.Forms.LinkLabel ValidateLink;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox OptionsGroup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox OptionCheck1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.ComboBox cmbSendMail;
        private System.Windows.Forms.LinkLabel OptionLink1;
        private System.Windows.Forms.LinkLabel OptionLink2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox OptionCheck2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button CancelSendButton;
        private System.Windows.Forms.ComboBox AddressCombo;
        private System.Windows.Forms.LinkLabel RecipientListLink;
        private System.Windows.Forms.LinkLabel LoadAddressesLink;
        private System.Windows.Forms.RadioButton TextModeRadio;
        private System.Windows.Forms.RadioButton HtmlModeRadio;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.OpenFileDialog AttachmentDialog;
        private System.Windows.Forms.Timer RefreshTimer;

        private const string PasswordKey = "[key:fromemail]";
        private static readonly Regex emailRegex = new Regex(@"^[^@\s;]+@[^@\s;]+\.[^@\s;]+$");
        /// <summary>An address list's format check (ContactsFrm's mail wrappers).</summary>
        internal static bool ValidateEmailsFormat(string emails) => emailRegex.IsMatch(emails);
        /// <summary>The mail's body as HTML (ContactsFrm sets it before showing the dialog).</summary>
        internal string BodyContent { get => htmlEdit21.HtmlText; set => htmlEdit21.HtmlText = value; }
        private readonly Hashtable savedEmails = new Hashtable();
        private SmtpClient smtpClient;
        private double Offset;

        public SendEmailFrm()
        {
            InitializeComponent();
            Font = FontHelper.GetDefaultFont();
            foreach (string entry in Settings.Default.fromemail ?? new StringCollection())
            {
                string[] fields = entry.Split(';');
                if (fields.Length < 7 || fields[0] == "" || savedEmails.Contains(fields[0])) continue;
                savedEmails[fields[0]] = entry;
                cmbSendMail.Items.Add(fields[0]);
            }
            if (cmbSendMail.Items.Count > 0) cmbSendMail.SelectedIndex = 0;
            foreach (string address in Settings.Default.CarbonCopy ?? new StringCollection()) RecipientCombo.Items.Add(address);
            foreach (string address in Settings.Default.BlindCarbonCopy ?? new StringCollection()) senderCombo.Items.Add(address);
        }

        private static string GetOuterText(HtmlEdit2 editor) => CheckData.RemoveHtml(editor.HtmlText);
        private static string ConvertRemoteValue(string text) => text.Trim();
        private static string GetSecondaryConfig() => Properties.Resources.InvalidEmailFormat;
        private static Settings GetSettingsValue(Settings settings) => settings;
        private static void ApplySettings(Settings settings) => settings.Save();

        private void OnHtmlModeChanged(object sender, EventArgs e) => OnHtmlModeSelected(sender, e);
        private void OnRecipientValidating(object sender, CancelEventArgs e) => OnComboValidating(sender, e);
        private void OnSenderValidating(object sender, CancelEventArgs e) => OnComboValidating(sender, e);
        private void OnSendMailValidating(object sender, CancelEventArgs e) => OnComboValidating(sender, e);
        private void OnComboBox2Validating(object sender, CancelEventArgs e) => OnComboValidating(sender, e);

        private static void AddTyped(ComboBox combo)
        {
            if (!combo.Items.Contains(combo.Text) && combo.Text != "") combo.Items.Insert(0, combo.Text);
            if (combo.Items.Count > 0) combo.Text = "";
        }

        private static void RemoveTyped(ComboBox combo)
        {
            if (combo.Items.Contains(combo.Text)) combo.Items.Remove(combo.Text);
            if (combo.Items.Count > 0) combo.SelectedIndex = 0;
            else combo.Text = "";
        }

        /// <summary>The recipients (To) list: the typed address is removed / added.</summary>
        private void RemoveComboItemClicked(object sender, LinkLabelLinkClickedEventArgs e) => RemoveTyped(comboBox2);
        private void ComboLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => AddTyped(comboBox2);

        /// <summary>The CC list: removing an address saves the list (as the BCC list's OnSaveAddressesClicked).</summary>
        private void SaveAddressesClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RemoveTyped(RecipientCombo);
            OnLoadRecentClicked(sender, e);
        }

        private void RecipientLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => AddTyped(RecipientCombo);

        /// <summary>Adds the file the user picks to the attachments.</summary>
        private void LoadAddressesClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (AttachmentDialog.ShowDialog(this) != DialogResult.OK || AddressCombo.Items.Contains(AttachmentDialog.FileName)) return;
            AddressCombo.Items.Add(AttachmentDialog.FileName);
            AddressCombo.SelectedIndex = AddressCombo.Items.Count - 1;
        }

        /// <summary>Keeps the sender account shown (address, name, host, user, password when remembered, port, ssl).</summary>
        private void OnOptionLink1Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (cmbSendMail.Text == "") return;
            if (!cmbSendMail.Items.Contains(cmbSendMail.Text)) cmbSendMail.Items.Insert(0, cmbSendMail.Text);
            savedEmails[cmbSendMail.Text] = string.Join(";", cmbSendMail.Text, textBox6.Text, textBox1.Text, textBox2.Text,
                OptionCheck2.Checked ? CommonClass.LREncrypt.Encrypt(textBox4.Text, PasswordKey) : "", textBox7.Text, OptionCheck1.Checked.ToString());
            SaveFromEmail();
        }

        /// <summary>Forgets the sender account shown.</summary>
        private void OnOptionLink2Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            savedEmails.Remove(cmbSendMail.Text);
            RemoveTyped(cmbSendMail);
            SaveFromEmail();
        }

        private void SaveFromEmail()
        {
            Settings.Default.fromemail = new StringCollection();
            foreach (DictionaryEntry entry in savedEmails) Settings.Default.fromemail.Add((string)entry.Value);
        }

        /// <summary>Fills the account fields from the sender account chosen.</summary>
        private void OnSendMailTextChanged(object sender, EventArgs e)
        {
            if (!savedEmails.Contains(cmbSendMail.Text)) return;
            string[] fields = ((string)savedEmails[cmbSendMail.Text]).Split(';');
            textBox6.Text = fields[1];
            textBox1.Text = fields[2];
            textBox2.Text = fields[3];
            textBox4.Text = fields[4] == "" ? "" : CommonClass.LREncrypt.Decrypt(fields[4], PasswordKey);
            OptionCheck2.Checked = textBox4.Text != "";
            textBox7.Text = fields[5];
            OptionCheck1.Checked = CheckData.Check_Bool(fields[6]);
        }

        private static void AddAll(MailAddressCollection to, string text)
        {
            foreach (string address in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) to.Add(address.Trim());
        }

        /// <summary>Sends the mail (From: the sender account; To: the recipients box; CC/BCC: their boxes) over SMTP.</summary>
        private void OnSendClicked(object sender, EventArgs e)
        {
            try
            {
                // A missing sender, SMTP host or recipient: the box waiting for it takes the focus.
                Control missing = cmbSendMail.Text.Trim() == "" ? cmbSendMail : textBox1.Text.Trim() == "" ? textBox1
                    : comboBox2.Text.Trim() == "" && comboBox2.Items.Count == 0 ? comboBox2 : null;
                if (missing != null)
                {
                    missing.Focus();
                    return;
                }
                var message = new MailMessage { From = new MailAddress(cmbSendMail.Text.Trim(), textBox6.Text.Trim()), Subject = textBox3.Text.Trim(), IsBodyHtml = HtmlModeRadio.Checked };
                AddAll(message.To, comboBox2.Text != "" ? comboBox2.Text : string.Join(";", comboBox2.Items.Cast<object>()));
                AddAll(message.CC, RecipientCombo.Text);
                AddAll(message.Bcc, senderCombo.Text);
                message.Body = HtmlModeRadio.Checked ? htmlEdit21.HtmlText : PlainTextBox.Text;
                foreach (object file in AddressCombo.Items) message.Attachments.Add(new Attachment(file.ToString()));
                smtpClient = new SmtpClient(textBox1.Text.Trim()) { Credentials = new NetworkCredential(textBox2.Text.Trim(), textBox4.Text), EnableSsl = OptionCheck1.Checked };
                if (textBox7.Text.Trim() != "") smtpClient.Port = Convert.ToInt32(textBox7.Text.Trim());
                smtpClient.SendCompleted += OnSendCompleted;
                SendButton.Enabled = false;
                ProgressBar.Visible = true;
                ProgressBar.Value = 0;
                Offset = 0;
                RefreshTimer.Enabled = true;
                smtpClient.SendAsync(message, message);
            }
            catch (Exception ex)
            {
                StatusLabel.Text = ex.Message;
            }
        }

        private void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            RefreshTimer.Enabled = false;
            ProgressBar.Visible = false;
            SendButton.Enabled = true;
            ((MailMessage)e.UserState).Dispose();
            StatusLabel.Text = e.Cancelled ? "" : e.Error != null ? e.Error.Message : "OK";
            if (!e.Cancelled && e.Error == null) DialogResult = DialogResult.OK;
        }
    }
}
