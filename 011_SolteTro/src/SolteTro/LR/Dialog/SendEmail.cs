/*
 * Lets the user compose an e-mail in a Windows Forms dialog and send it over SMTP. The constructor
 * fills the sender, CC and BCC lists and the account fields from Config.XmlIo, where each staff
 * entry is one semicolon-separated string. btnOK_Click trims the inputs and checks the required
 * fields in a fixed order. It then calls SaveFromEmail, builds a MailMessage from the form
 * (recipients, subject, BodyContent, attachments) and hands it to an SmtpClient kept in a field.
 * Sending is asynchronous: the click only locks the form and shows progress, and
 * mailSender_SendCompleted receives the outcome.
 */
using System;
using System.Collections.Specialized;
using System.Net.Mail;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// SendEmail Form
    /// </summary>
    public partial class SendEmail : Form
    {
        /// <summary>
        /// メール本文
        /// </summary>
        public string BodyContent
        {
            // Reads the body from one of two editors. When U4aEUjK1ZQ3 is checked it returns the
            // content of htmlEdit21 cast to string, otherwise the text of pLmEUIu8VnP.
            get
            {
                string ret;
                if (this.U4aEUjK1ZQ3.Checked)
                {
                    ret = (string)this.htmlEdit21.getContent();
                }
                else
                    ret = this.pLmEUIu8VnP.Text;
                return ret;
            }
            // Always writes pLmEUIu8VnP, and writes htmlEdit21 too only when U4aEUjK1ZQ3 is
            // checked, so the plain copy stays current in both modes.
            set
            {
                bool flag = this.U4aEUjK1ZQ3.Checked;
                if (flag)
                {
                    this.htmlEdit21.setContent(value);
                }
                this.pLmEUIu8VnP.Text = value;
            }
        }

        /// <summary>
        /// Constructors
        /// </summary>
        public SendEmail()
        {
            // デザイナ?ーサ?ポ?ト: Don't remove the following row.
            this.InitializeComponent();
            // Any exception in the setup below ends it at that point and shows the full exception
            // text. The dialog still opens, but any lists not yet filled stay empty.
            try
            {
                this.Font = this.TxXEUMXHGkN.Font = Config.XmlIo.Font;
                InitTextBox(this.textBox6);
                InitTextBox(this.textBox3);
                InitTextBox(this.pLmEUIu8VnP);
                this.notid = -1;
                // Field 0 of each staff entry is the sender address. It is the key into
                // uQmEUbF8BmO, which keeps the whole raw entry, and it is also added as an item of
                // cmbSendMail.
                if (Config.XmlIo.staff != null && Config.XmlIo.staff.Count > 0)
                {
                    StringEnumerator enumerator = Config.XmlIo.staff.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object str = enumerator.Current;
                            string[] strary;
                            // A failure while handling one entry is shown in a message box and the
                            // loop goes on with the next entry, so one bad entry does not stop the
                            // rest.
                            try
                            {
                                strary = str.ToString().Split(';');
                                // Entries with five or fewer fields, or with an empty field 0, are
                                // skipped without any message.
                                if (strary != null && strary.Length > 4)
                                {
                                    if (!string.IsNullOrEmpty(strary[0]))
                                    {
                                        this.uQmEUbF8BmO.Add(strary[0], str.ToString());
                                        this.cmbSendMail.Items.Add(strary[0]);
                                        // Fields 1 to 6 go into the sender name, SMTP host, user
                                        // name, password, port and SSL controls, as btnOK_Click
                                        // later reads them. Each accepted entry overwrites these
                                        // boxes, so after the loop they hold the values of the
                                        // last accepted entry.
                                        this.textBox6.Text = strary[1];
                                        this.textBox1.Text = strary[2];
                                        this.textBox2.Text = strary[3];
                                        // The stored password is passed through DsoDecode before
                                        // it is shown. mVbEUHU0IJB is checked exactly when the
                                        // decoded text is not empty.
                                        this.textBox4.Text = strary[4].DsoDecode();
                                        this.mVbEUHU0IJB.Checked = this.textBox4.Text != String.Empty;
                                        this.textBox7.Text = strary[5];
                                        this.QUYEUFudUdi.Checked = strary[6].Text2Bool();
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                                MessageBox.Show(ex2.Message + Environment.NewLine + ex2.Source);
                            }
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed only if it implements IDisposable; the CC and
                        // BCC loops use the same guard.
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    this.cmbSendMail.SelectedIndex = 0;
                }
                // CC and BCC candidates are added as plain items from their own lists. The first
                // one is preselected only when its list has entries, so an empty list leaves that
                // box blank.
                bool flag = Config.XmlIo.mailcc != null && Config.XmlIo.mailcc.Count > 0;
                if (flag)
                {
                    StringEnumerator enumerator = Config.XmlIo.mailcc.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object item = enumerator.Current;
                            this.JfLEU72ln0l.Items.Add(item);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    this.JfLEU72ln0l.SelectedIndex = 0;
                }
                bool flag2 = Config.XmlIo.mailbcc != null && Config.XmlIo.mailbcc.Count > 0;
                if (flag2)
                {
                    StringEnumerator enumerator = Config.XmlIo.mailbcc.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object item = enumerator.Current;
                            this.D6sEU1uxa6H.Items.Add(item);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    this.D6sEU1uxa6H.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// OK button processing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Fields are trimmed in place first, so the checks below, the values sent and what the
            // user sees all use the trimmed text.
            try
            {
                textBox1.Text = textBox1.Text.Trim();
                textBox2.Text = textBox2.Text.Trim();
                textBox3.Text = textBox3.Text.Trim();
                textBox4.Text = textBox4.Text.Trim();
                textBox6.Text = textBox6.Text.Trim();
                textBox7.Text = textBox7.Text.Trim();
                comboBox2.Text = comboBox2.Text.Trim();
                JfLEU72ln0l.Text = JfLEU72ln0l.Text.Trim();
                // Required fields are checked in this order: sender address, sender name, user
                // name, password, SMTP host, subject, recipients. The first empty one gets a
                // balloon message and the focus, and nothing is sent.
                if (this.cmbSendMail.Text == String.Empty)
                {
                    MsgUtil.ShowBalloon(MsgUtil.NoFromAddress);
                    this.cmbSendMail.Focus();
                }
                else
                {
                    if (this.textBox6.Text == String.Empty)
                    {
                        MsgUtil.ShowBalloon(MsgUtil.NoSenderName);
                        this.textBox6.Focus();
                    }
                    else
                    {
                        if (this.textBox2.Text == String.Empty)
                        {
                            MsgUtil.ShowBalloon(MsgUtil.NoUserName);
                            this.textBox2.Focus();
                        }
                        else
                        {
                            if (this.textBox4.Text == String.Empty)
                            {
                                MsgUtil.ShowBalloon(MsgUtil.NoPassword);
                                this.textBox4.Focus();
                            }
                            else
                            {
                                if (this.textBox1.Text == String.Empty)
                                {
                                    MsgUtil.ShowBalloon(MsgUtil.NoSmtpHost);
                                    this.textBox1.Focus();
                                }
                                else
                                {
                                    if (this.textBox3.Text == String.Empty)
                                    {
                                        MsgUtil.ShowBalloon(MsgUtil.NoSubject);
                                        this.textBox3.Focus();
                                    }
                                    else
                                    {
                                        // Recipients count as missing only when comboBox2 has
                                        // neither text nor items. The To list below is built from
                                        // the text alone.
                                        if (this.comboBox2.Text == String.Empty && this.comboBox2.Items.Count == 0)
                                        {
                                            MsgUtil.ShowBalloon(MsgUtil.NoToAddress);
                                            this.comboBox2.Focus();
                                        }
                                        else
                                        {
                                            // Reaching this point means every check passed.
                                            // SaveFromEmail runs and the tmpfolder directory call
                                            // is made before any part of the message is built.
                                            this.SaveFromEmail();
                                            Config.Iniobj.CreateDirectory(Config.XmlIo.tmpfolder);
                                            MailMessage mailMessage = new MailMessage();
                                            mailMessage.From = new MailAddress(this.cmbSendMail.Text, this.textBox6.Text);
                                            //To
                                            if (this.comboBox2.Text != String.Empty)
                                            {
                                                string[] array = this.comboBox2.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                                string[] array2 = array;
                                                int i = 0;
                                                while (i < array2.Length)
                                                {
                                                    string text = array2[i];
                                                    if (text != "")
                                                    {
                                                        // A malformed address makes Add throw, which ends
                                                        // the click in the outer catch before anything is
                                                        // sent.
                                                        mailMessage.To.Add(text);
                                                    }
                                                    i++;
                                                }
                                            }
                                            //cc
                                            if (this.JfLEU72ln0l.Text != "")
                                            {
                                                string[] array = this.JfLEU72ln0l.Text.Split(new char[]
                                                {
                                                    ';'
                                                });
                                                string[] array2 = array;
                                                int i = 0;
                                                while (i < array2.Length)
                                                {
                                                    string text = array2[i];
                                                    if (text != "")
                                                    {
                                                        mailMessage.CC.Add(text);
                                                    }
                                                    i++;
                                                }
                                            }
                                            //bcc
                                            if (this.D6sEU1uxa6H.Text != "")
                                            {
                                                string[] array = this.D6sEU1uxa6H.Text.Split(new char[]
                                                {
                                                    ';'
                                                });
                                                string[] array2 = array;
                                                int i = 0;
                                                while (i < array2.Length)
                                                {
                                                    string text = array2[i];
                                                    if (text != "")
                                                    {
                                                        mailMessage.Bcc.Add(text);
                                                    }
                                                    i++;
                                                }
                                            }
                                            mailMessage.Subject = this.textBox3.Text;
                                            // IsBodyHtml follows the same check that BodyContent
                                            // uses to choose its source, so the format always
                                            // matches the editor the body came from.
                                            mailMessage.IsBodyHtml = this.U4aEUjK1ZQ3.Checked;
                                            mailMessage.Body = this.BodyContent;
                                            // Each item of cW6EUUacVn2 is used as a file path. The
                                            // Attachment constructor opens the file, so a missing
                                            // or unreadable file throws here and the outer catch
                                            // handles it.
                                            foreach (object obj2 in this.cW6EUUacVn2.Items)
                                            {
                                                //path
                                                string fileName = obj2.ToString();
                                                Attachment item = new Attachment(fileName);
                                                mailMessage.Attachments.Add(item);
                                            }
                                            // A new client is created on every send and kept in
                                            // T0FEUss78Md, so it stays alive after this method
                                            // returns while the asynchronous send runs.
                                            this.T0FEUss78Md = new SmtpClient();
                                            this.T0FEUss78Md.Host = this.textBox1.Text;
                                            this.T0FEUss78Md.Credentials = new System.Net.NetworkCredential(this.textBox2.Text, this.textBox4.Text);
                                            // The port is set only inside this branch: 25 when
                                            // textBox7 is blank, otherwise its number. Non-numeric
                                            // text makes Convert.ToInt32 throw into the outer
                                            // catch. Outside the branch the client's own default
                                            // port is kept.
                                            if (this.textBox1.Text.Substring(this.textBox1.Text.IndexOf('.'), 3) == "net")
                                            {
                                                if (this.textBox7.Text.Trim() == "")
                                                {
                                                    this.T0FEUss78Md.Port = 25;
                                                }
                                                else
                                                {
                                                    this.T0FEUss78Md.Port = Convert.ToInt32(this.textBox7.Text.Trim());
                                                }
                                            }
                                            // SSL follows the QUYEUFudUdi checkbox, which the
                                            // constructor set from field 6 of the staff entry
                                            // through Text2Bool.
                                            this.T0FEUss78Md.EnableSsl = this.QUYEUFudUdi.Checked;
                                            // The completion handler is attached before SendAsync
                                            // starts, so the result of the send reaches
                                            // mailSender_SendCompleted.
                                            this.T0FEUss78Md.SendCompleted += new SendCompletedEventHandler(this.mailSender_SendCompleted);
                                            // Disables every control in DfsEUZiH45K that has a
                                            // non-empty Name. Only controls with an empty Name
                                            // stay enabled while the send runs.
                                            foreach (Control control in this.DfsEUZiH45K.Controls)
                                            {
                                                control.Enabled = control.Name == "";
                                            }
                                            // For the duration of the send, AfEEUEmIhUo is
                                            // disabled and L2IEUnPfxAy enabled. MdqEUPtine3 is
                                            // shown starting from zero, and the status text reads
                                            // Sending.
                                            this.AfEEUEmIhUo.Enabled = false;
                                            this.MdqEUPtine3.Visible = true;
                                            this.MdqEUPtine3.Value = 0;
                                            this.L2IEUnPfxAy.Enabled = true;
                                            this.etvEUxuUCIV.Text = MsgUtil.Sending;
                                            // SendAsync returns at once and passes a null user
                                            // token. Errors raised during delivery are not caught
                                            // here; they arrive in the completion event instead.
                                            this.T0FEUss78Md.SendAsync(mailMessage, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or starting the send is shown twice: the full
                // details in a message box, then the short message as a balloon.
                MessageBox.Show(ex.ToString());
                MsgUtil.ShowBalloon(ex.Message);
            }
        }
    }
}
