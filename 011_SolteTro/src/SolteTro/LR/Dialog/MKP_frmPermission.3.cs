/*
 * Manages the role list of the permission dialog, where role names and their values live in a
 * Hashtable that is stored as "name,value|" text under a language-specific key of PurviewList.
 * Rename, add and remove each call BuildPurviewCache first, change originalValues, then write the
 * serialized text back. SyncPurviews runs as background work: it posts every PurviewList entry
 * with the token and copies matching server values back into PurviewList. OnSyncCompleted then
 * hides the progress UI and acts on the result string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_frmPermission : System.Windows.Forms.Form
	{
		/// <summary>
		/// Clears purviews, then splits on '|' and ','; an entry without exactly one comma or with
		/// an empty name is skipped, so "a,1|b|c,2,3|,4" yields only a→1, and a repeated name makes
		/// Add throw.
		/// </summary>
		private void LoadPurviews(ref Hashtable purviews, string data)
		{
			purviews.Clear();
			string[] entries = data.Split(new char[]{'|'});
			foreach (string entry in entries)
			{
				string[] pair = entry.Split(new char[]{','});
				if (pair == null || pair.Length != 2)
				{
					continue;
				}
				if (!string.IsNullOrEmpty(pair[0]))
				{
					purviews.Add(pair[0], pair[1]);
				}
			}
		}
		private void OnRenameClick(object sender, EventArgs e)
		{
			if (roleListBox.SelectedItem == null)
			{
				return;
			}
			RoleRenameFrm roleRenameFrm = new RoleRenameFrm();
			roleRenameFrm.Text = Properties.Resources.RenameRoleTitle;
			roleRenameFrm.tbName.Text = roleListBox.SelectedItem.ToString();
			if (roleRenameFrm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string newName = roleRenameFrm.tbName.Text.Trim();
			// UpdatePurview returns false when newName is already a role, so confirming an
			// unchanged name also shows RoleNameExists.
			bool renamed = UpdatePurview(roleListBox.SelectedItem.ToString(), newName);
			if (renamed)
			{
				// The list is reloaded, then ContainsItem reselects the renamed role by its text.
				LoadPermissions();
				ContainsItem(newName);
			}
			else
			{
				MessageBox.Show(Properties.Resources.RoleNameExists);
			}
		}
		private void removeRToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (roleListBox.SelectedItem == null)
			{
				return;
			}
			// The only remaining role cannot be deleted.
			if (roleListBox.Items.Count == 1)
			{
				MessageBox.Show(Properties.Resources.CannotDeleteLastRole);
				return;
			}
			string caption = Properties.Resources.ConfirmCaption;
			string text = Properties.Resources.ConfirmDeleteRole;
			MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
			DialogResult dialogResult = MessageBox.Show(this, text, caption, messageBoxButtons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			if (dialogResult != DialogResult.Yes)
			{
				return;
			}
			// Storage is updated before the list item is removed, and selection then moves to the
			// first remaining role.
			RemovePurview(roleListBox.SelectedItem.ToString());
			roleListBox.Items.Remove(roleListBox.SelectedItem.ToString());
			if (roleListBox.Items.Count <= 0)
			{
				roleListBox.SelectedIndex = -1;
			}
			else
			{
				roleListBox.SelectedIndex = 0;
			}
		}
		private void RemovePurview(string name)
		{
			BuildPurviewCache();
			if (!originalValues.ContainsKey(name))
			{
				return;
			}
			originalValues.Remove(name);
			PurviewList["RoleNames" + Properties.Settings.Default.Language] = SerializePurviews(originalValues);
		}
		private bool TryAddPurview(string name, string value)
		{
			BuildPurviewCache();
			if (originalValues.ContainsKey(name))
			{
				return false;
			}
			originalValues.Add(name, value);
			PurviewList["RoleNames" + Properties.Settings.Default.Language] = SerializePurviews(originalValues);
			return true;
		}
		private bool UpdatePurview(string oldName, string newName)
		{
			BuildPurviewCache();
			if (originalValues.ContainsKey(newName))
			{
				return false;
			}
			// The old role's value is moved to the new name.
			string value = originalValues[oldName].ToString();
			originalValues.Remove(oldName);
			originalValues.Add(newName, value);
			PurviewList["RoleNames" + Properties.Settings.Default.Language] = SerializePurviews(originalValues);
			return true;
		}
		private bool ContainsItem(string name)
		{
			for (int index = 0; index < roleListBox.Items.Count; index++)
			{
				if (roleListBox.Items[index].ToString() == name)
				{
					roleListBox.SelectedIndex = index;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Each entry becomes "key,value|", so the text keeps a trailing bar, an empty table gives
		/// "", and the order follows Hashtable enumeration, not insertion.
		/// </summary>
		private string SerializePurviews(Hashtable purviews)
		{
			string text = "";
			foreach (DictionaryEntry dictionaryEntry in purviews)
			{
				text = text + dictionaryEntry.Key.ToString() + "," + dictionaryEntry.Value.ToString() + "|";
			}
			return text;
		}
		private void SyncPurviews(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Culture-dependent work on this worker thread follows the configured language.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(Help.GetCultureName(Properties.Settings.Default.Language));
			try
			{
				HttpHandler httpHandler = new HttpHandler();
				httpHandler.Method = HttpMethod.Post;
				httpHandler.KeepAlive = true;
				httpHandler.AddParameter("token", PublicData.Instance.token);
				foreach (DictionaryEntry entry in PurviewList)
				{
					// Values are URL-encoded here before being added as parameters.
					string encoded = HttpUtility.UrlEncode(entry.Value.ToString());
					httpHandler.AddParameter(entry.Key.ToString(), encoded);
				}
				httpHandler.Request(string.Concat(new string[]{ PublicData.Instance.serverurl, "/role.ashx?lang=", Help.GetLanguage(), "&siteid=", PublicData.siteid, "&user=", currentUser }));
				if (httpHandler.IsError)
				{
					e.Result = httpHandler.ErrorMessage;
					return;
				}
				string result = (string)httpHandler.ResultJson["result"];
				if (result == "ok")
				{
					string[] keys = Help.GetJsonKeys(httpHandler.ResultJson);
					foreach (string key in keys)
					{
						if (PurviewList.ContainsKey(key))
						{
							string purview = Convert.ToString(Convert.ToString(httpHandler.ResultJson[key]));
							// An empty server value is replaced by Help.GetDefaultPurview().
							if (purview == "")
							{
								PurviewList[key] = Help.GetDefaultPurview();
							}
							else
							{
								PurviewList[key] = purview;
							}
							// hashKey takes the raw server value, so it ends with the last
							// matching key's value, which can be empty.
							hashKey = purview;
						}
					}
				}
				// e.Result holds the server's result string, the HTTP error message or the
				// exception message, and OnSyncCompleted compares it.
				e.Result = result;
			}
			catch (Exception ex)
			{
				e.Result = ex.Message;
				SystemLog.Insert("Role" + ex.ToString());
			}
		}
		private void OnSyncCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				statusLabel2.Text = Properties.Resources.SyncFinished;
				// The timer is stopped and the progress state reset before any outcome is handled,
				// even on cancel.
				refreshTimer.Enabled = false;
				progressBar.Value = 100;
				progressValue = 0.0;
				progressBar.Visible = false;
				if (e.Cancelled)
				{
					return;
				}
				// On a worker exception, applyButton and XOoFpouCX8h are enabled and removeButton
				// is disabled.
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message);
					applyButton.Enabled = true;
					removeButton.Enabled = false;
					XOoFpouCX8h.Enabled = true;
					return;
				}
				// "ok" refreshes the buttons and "close" calls ExportAndClose; error text is not
				// shown here.
				if (e.Result.ToString() == "ok")
				{
					UpdateButtonStates();
				}
				else if (e.Result.ToString() == "close")
				{
					ExportAndClose();
				}
			}
			catch (Exception ex)
			{
				SystemLog.Insert("Role" + ex.ToString());
			}
		}
	}
}
