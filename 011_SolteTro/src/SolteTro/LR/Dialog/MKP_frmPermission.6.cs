/*
 * Clears bits from a long permission mask, loads permission data on a background worker and
 * applies the outcome, and keeps the dialog's inputs and tab clipping in step with the user's
 * choices. RefreshPurviewState sets currentUser to "ShowPermission", stores the current purview in
 * PurviewList and starts loadWorker. DownloadPermissions posts to the server only under that
 * currentUser value and returns either the "data" payload or an error message. OnLoadCompleted
 * then hides the progress display and, on one particular result, accepts the operator dataset's
 * changes and closes the dialog with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Access;
using Zoos_Http;

namespace SolteTro.LR.Dialog;

public partial class MKP_frmPermission : Form
{
	/// <summary>
	/// Clears permission bits in value8 in place, going by the login user, the login group and
	/// feature checks. The if/else-if chain means at most one branch clears bits on each pass. Each
	/// XOR runs only when its bit is set, so it can only clear that bit. For example, with the
	/// first login name, 0x121 becomes 0x1. A null or empty entryTable leaves value8 unchanged.
	/// </summary>
	private void ApplyPurviewFlags(ref long value8)
	{
		if (entryTable != null)
		{
			IDictionaryEnumerator dictionaryEnumerator = (IDictionaryEnumerator)entryTable.GetEnumerator();
			try
			{
				while (dictionaryEnumerator.MoveNext())
				{
					DictionaryEntry dictionaryEntry = (DictionaryEntry)dictionaryEnumerator.Current;
					// None of these checks reads the current entry, so every pass applies the same
					// branch, and repeated passes change nothing after the first.
					if (PublicData.loginuser == "PLACEHOLDER_A")
					{
						if ((value8 & 0x20) > 0)
						{
							value8 ^= 0x20L;
						}
						if ((value8 & 0x100) > 0)
						{
							value8 ^= 0x100L;
						}
						if ((value8 & 0x40000) > 0)
						{
							value8 ^= 0x40000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module17))
					{
						if ((value8 & 0x200000) > 0)
						{
							value8 ^= 0x200000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module16))
					{
						if ((value8 & 0x2000000) > 0)
						{
							value8 ^= 0x2000000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module14))
					{
						if ((value8 & 0x4000000) > 0)
						{
							value8 ^= 0x4000000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module24))
					{
						if ((value8 & 0x8000000) > 0)
						{
							value8 ^= 0x8000000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module21))
					{
						if ((value8 & 0x40000000) > 0)
						{
							value8 ^= 0x40000000L;
						}
					}
					else if (!BrowserStartupHelper.HasFeature(BrowserStartupHelper.PageFlags.Module18))
					{
						if ((value8 & 0x20000000000L) > 0)
						{
							value8 ^= 0x20000000000L;
						}
					}
					else if (PublicData.logingroup == "PLACEHOLDER_B")
					{
						if ((value8 & 0x400000) > 0)
						{
							value8 ^= 0x400000L;
						}
					}
				}
			}
			finally
			{
				if (dictionaryEnumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Runs on the worker thread. It sets e2.Result to the server's "data" string when GetResult
	/// succeeds, and to ErrorMsg when it fails.
	/// </summary>
	private void DownloadPermissions(object sender, DoWorkEventArgs e2)
	{
		StreamReader streamReader = null;
		try
		{
			HttpHandler httpHandler = new HttpHandler();
			httpHandler.cType = 2;
			httpHandler.useStream = true;
			httpHandler.useClientCer(Common.DownloadURLName, Common.GetCardPath());
			BackgroundWorker webServerRun = sender as BackgroundWorker;
			// Cancellation is checked before the request, so a cancelled run never contacts the
			// server.
			if (webServerRun.CancellationPending)
			{
				e2.Cancel = true;
				return;
			}
			// The post and request are made only when RefreshPurviewState has set this marker.
			if (currentUser == "ShowPermission")
			{
				MemoryStream oMemoryStream = (MemoryStream)e2.Argument;
				httpHandler.AddHttpPost("oMemoryStream", oMemoryStream);
				httpHandler.Begin_Request(string.Concat(PublicData.Instance.serverurl, "/services/w_mk_siteprg_services.cfc?method=getSiteFunction", Common.GetLoginQuery(), "&siteid=", PublicData.siteid, "&actionname=", currentUser));
			}
			if (webServerRun.CancellationPending)
			{
				e2.Cancel = true;
			}
			e2.Result = (httpHandler.GetResult() ? ((string)httpHandler.getXmlStream("data")) : ((object)httpHandler.ErrorMsg));
		}
		catch (Exception ex)
		{
			// An exception leaves e2.Result unset, so OnLoadCompleted reports a null result.
			Message.Show("傳回值有問題{0}" + ex);
		}
		finally
		{
			if (streamReader != null)
			{
				streamReader.Close();
			}
		}
	}

	/// <summary>
	/// A cancelled run skips everything here, so the progress bar and timer are left as they were.
	/// </summary>
	private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e2)
	{
		if (!e2.Cancelled)
		{
			try
			{
				progressBar.Value = 100;
				progressValue = 0.0;
				progressBar.Visible = false;
				statusLabel2.Text = "查詢作業已完成，共    +";
				refreshTimer.Enabled = false;
				// Error is tested before Result, because reading BackgroundWorker.Result throws
				// once Error is set.
				if (e2.Error != null)
				{
					MessageBox.Show(e2.Error.Message);
					return;
				}
				if (e2.Result == null)
				{
					MessageBox.Show("傳回值有問題{0}");
					return;
				}
				// Only this result commits the dataset edits and closes the form; any other string
				// leaves the dialog open.
				if (e2.Result.ToString() == "PLACEHOLDER_C")
				{
					operatorSet.operatorsDS1.AcceptChanges();
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				Message.Show("傳回值有問題{0}" + ex);
			}
		}
	}

	private void OnNoOpEvent(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Prepares the state that DownloadPermissions depends on, then starts it. RunWorkerAsync
	/// throws if loadWorker is still busy.
	/// </summary>
	private void RefreshPurviewState()
	{
		currentUser = "ShowPermission";
		refreshTimer.Enabled = true;
		applyButton.Enabled = (XOoFpouCX8h.Enabled = false);
		// The key is added first so that the indexer assignment below always updates an existing
		// entry.
		if (!PurviewList.Contains("PURVIEW_KEY_PREFIX" + PublicData.logingroup))
		{
			PurviewList.Add("PURVIEW_KEY_PREFIX" + PublicData.logingroup, "");
		}
		PurviewList["PURVIEW_KEY_PREFIX" + PublicData.logingroup] = PublicData.purview;
		loadWorker.RunWorkerAsync();
	}

	private void OnPrimaryCheckChanged(object sender, EventArgs e)
	{
		// Ticking the box clears the name and description fields and disables them; unticking
		// enables them again with empty text.
		nameTextBox.Enabled = (descriptionBox.Enabled = !allowCheck.Checked);
		if (allowCheck.Checked)
		{
			nameTextBox.Text = (descriptionBox.Text = "");
		}
	}

	private void OnTertiaryCheckChanged(object sender, EventArgs e)
	{
		// Same pattern for the two code fields, driven by activeCheck.
		codeTextBox.Enabled = (codeBox.Enabled = !activeCheck.Checked);
		if (activeCheck.Checked)
		{
			codeTextBox.Text = (codeBox.Text = "");
		}
	}

	private void OnResizeHandler(object sender, EventArgs e)
	{
		UpdateTabRegions();
	}

	/// <summary>
	/// Clips the tab control to the bounds of the selected page, for indices 0 to 5. Any other
	/// index leaves the current Region in place.
	/// </summary>
	private void UpdateTabRegions()
	{
		if (permissionTabs.SelectedIndex != 0)
		{
			if (permissionTabs.SelectedIndex != 1)
			{
				if (permissionTabs.SelectedIndex != 2)
				{
					if (permissionTabs.SelectedIndex != 3)
					{
						if (permissionTabs.SelectedIndex != 4)
						{
							if (permissionTabs.SelectedIndex != 5)
							{
								return;
							}
							permissionTabs.Region = new Region(new RectangleF(tabAdvanced.Left, tabAdvanced.Top, tabAdvanced.Width, tabAdvanced.Height));
						}
						else
						{
							permissionTabs.Region = new Region(new RectangleF(tabReports.Left, tabReports.Top, tabReports.Width, tabReports.Height));
						}
					}
					else
					{
						permissionTabs.Region = new Region(new RectangleF(tabGroups.Left, tabGroups.Top, tabGroups.Width, tabGroups.Height));
					}
				}
				else
				{
					permissionTabs.Region = new Region(new RectangleF(tabUsers.Left, tabUsers.Top, tabUsers.Width, tabUsers.Height));
				}
			}
			else
			{
				permissionTabs.Region = new Region(new RectangleF(tabRoles.Left, tabRoles.Top, tabRoles.Width, tabRoles.Height));
			}
		}
		else
		{
			permissionTabs.Region = new Region(new RectangleF(accessTab.Left, accessTab.Top, accessTab.Width, accessTab.Height));
		}
	}

	private void OnHelpRequested(object sender, EventArgs e)
	{
		iYBFpRPNj5Q();
	}
}
