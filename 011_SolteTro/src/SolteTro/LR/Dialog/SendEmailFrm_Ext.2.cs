using Access;
using SELSALIO;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
namespace SolteTro.LR.Dialog
{
	public partial class SendEmailFrm_Ext : Form
	{
		/// <summary>
		/// Removes the address shown in the box from the list, shows the next remaining one, then
		/// rewrites the saved history from the list.
		/// </summary>
		private void OnAddressLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (cmbToAddress.Items.Contains(cmbToAddress.Text))
			{
				cmbToAddress.Items.Remove(cmbToAddress.Text);
			}
			if (cmbToAddress.Items.Count > 0)
			{
				cmbToAddress.SelectedIndex = 0;
			}
			else
			{
				cmbToAddress.Text = "";
			}
			// The history is rebuilt from the list each time, not appended to, which avoids
			// duplicate entries.
			if (Properties.Settings.Default.EmailToHistory != null)
			{
				Properties.Settings.Default.EmailToHistory.Clear();
			}
			else
			{
				Properties.Settings.Default.EmailToHistory = new StringCollection();
			}
			// The current text goes to the top of the list, so the history is always saved most
			// recent first. An empty box adds an empty entry.
			if (!cmbToAddress.Items.Contains(cmbToAddress.Text))
			{
				cmbToAddress.Items.Insert(0, cmbToAddress.Text);
			}
			if (cmbToAddress.Items.Count == 0)
			{
				return;
			}
			foreach (string address in cmbToAddress.Items)
			{
				Properties.Settings.Default.EmailToHistory.Add(address);
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			if (Properties.Settings.Default.RecipientHistory != null)
			{
				Properties.Settings.Default.RecipientHistory.Clear();
			}
			else
			{
				Properties.Settings.Default.RecipientHistory = new StringCollection();
			}
			if (!cmbRecipients.Items.Contains(cmbRecipients.Text))
			{
				cmbRecipients.Items.Insert(0, cmbRecipients.Text);
			}
			if (cmbRecipients.Items.Count == 0)
			{
				return;
			}
			foreach (string recipient in cmbRecipients.Items)
			{
				Properties.Settings.Default.RecipientHistory.Add(recipient);
			}
		}

		private void OnAddressBookLoad(object sender, EventArgs e)
		{
			if (Properties.Settings.Default.EmailToHistory != null)
			{
				Properties.Settings.Default.EmailToHistory.Clear();
			}
			else
			{
				Properties.Settings.Default.EmailToHistory = new StringCollection();
			}
			if (!cmbToAddress.Items.Contains(cmbToAddress.Text))
			{
				cmbToAddress.Items.Insert(0, cmbToAddress.Text);
			}
			if (cmbToAddress.Items.Count == 0)
			{
				return;
			}
			foreach (string address in cmbToAddress.Items)
			{
				Properties.Settings.Default.EmailToHistory.Add(address);
			}
		}

		private void OnFormShownNoOp(object sender, EventArgs e)
		{
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Persists the address histories so they come back in the next session.
			Properties.Settings.Default.Save();
		}

		private void OnRecipientKeyUp(object sender, KeyEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			// Trimming resets the text, so the caret is moved back to the end to keep typing in
			// place.
			comboBox.Text = comboBox.Text.Trim();
			comboBox.Select(comboBox.Text.Length, 0);
		}

		private void OnRecipientKeyDown(object sender, KeyEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			comboBox.Text = comboBox.Text.Trim();
			comboBox.Select(comboBox.Text.Length, 0);
		}

		private void OnRecipientValidating(object sender, CancelEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			comboBox.Text = comboBox.Text.Trim();
			// An empty box passes, so these fields are optional; only non-empty text must match
			// the address pattern.
			if (emailRegex.IsMatch(comboBox.Text) || comboBox.Text == "")
			{
				return;
			}
			MessageBox.Show(Properties.Resources.InvalidEmailFormat);
			comboBox.Focus();
		}

		private void OnToAddressValidating(object sender, CancelEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			comboBox.Text = comboBox.Text.Trim();
			if (emailRegex.IsMatch(comboBox.Text) || comboBox.Text == "")
			{
				return;
			}
			MessageBox.Show(Properties.Resources.InvalidEmailFormat);
			comboBox.Focus();
		}

		private void OnCcAddressValidating(object sender, CancelEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			comboBox.Text = comboBox.Text.Trim();
			if (emailRegex.IsMatch(comboBox.Text) || comboBox.Text == "")
			{
				return;
			}
			MessageBox.Show(Properties.Resources.InvalidEmailFormat);
			comboBox.Focus();
		}

		private void OnSendLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				if (!this.cmbSendMail.Items.Contains(this.cmbSendMail.Text) && !(cmbSendMail.Text == ""))
				{
					this.cmbSendMail.Items.Insert(0, this.cmbSendMail.Text);
					// An existing record for this sender is kept, so re-adding an address does not
					// overwrite its stored details.
					if (!savedEmails.Contains(this.cmbSendMail.Text))
					{
						// Each sender is stored as one record of five semicolon-separated fields:
						// address, the three account text boxes in order, then the password
						// encrypted with the agent name, or an empty field when encryption is off.
						savedEmails[this.cmbSendMail.Text] = this.cmbSendMail.Text + ";" + this.textBox6.Text + ";" + this.textBox1.Text + ";" + this.textBox2.Text + ";" + (this.chkEncrypt.Checked ? Common.Encrypt(this.textBox4.Text, BrowserStartupHelper.AgentName) : "");
					}
				}
				if (cmbSendMail.Items.Count > 0)
				{
					// The box is cleared once the list holds entries, ready for the next sender.
					cmbSendMail.Text = "";
				}
				SaveFromEmail();
			}
			catch (Exception ex)
			{
				Common.ShowErrorMessage(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void OnLoadEmailDetails(object sender, EventArgs e)
		{
			try
			{
				string key = (sender as ComboBox).Text;
				if (!savedEmails.Contains(key))
				{
					return;
				}
				string text = savedEmails[key].ToString();
				// The fields are read back by position in the order they were written, so both
				// places must change together.
				string[] array = text.Split(';');
				if (array == null)
				{
					return;
				}
				if (string.IsNullOrEmpty(array[0]))
				{
					return;
				}
				this.textBox6.Text = array[1];
				this.textBox1.Text = array[2];
				this.textBox2.Text = array[3];
				this.textBox4.Text = Common.Decrypt(array[4], BrowserStartupHelper.AgentName);
				// The encrypt box is ticked again only when a password was stored, since an
				// unencrypted save leaves the fifth field empty.
				this.chkEncrypt.Checked = this.textBox4.Text != string.Empty;
			}
			catch (Exception ex)
			{
				Common.ShowErrorMessage(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void OnSubjectValidating(object sender, CancelEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			comboBox.Text = comboBox.Text.Trim();
			if (emailRegex.IsMatch(comboBox.Text) || comboBox.Text == "")
			{
				return;
			}
			MessageBox.Show(Properties.Resources.InvalidEmailFormat);
			comboBox.Focus();
		}
	}
}
