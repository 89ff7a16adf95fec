/*
 * Handles completion of the background login job: unless it was cancelled, it resets the progress
 * and status UI and re-enables the controls, then shows an error, shows the current data when
 * there is no result, or, when both string checks match, clears the stored credentials for the
 * account named in the result, saves the settings and shows the stored accounts.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class LoginFrm_Ext : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoginCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (IsCancelled(e))
				{
					return;
				}
				SetProgressValue(this.progressBar, 100);
				// Resetting the progress counter lets the next login attempt start from zero.
				this.progressValue = 0d;
				SetControlText(this.statusLabel, GetStatusText());
				SetTimerEnabled(this.loginTimer, false);
				SetControlEnabled(this.forgotPasswordLink, true);
				SetControlEnabled(this.loginButton2, true);
				FocusControl(this.loginButton2);
				SetControlVisible(this.progressBar, false);
				// The UI reset happens before these branches, so the controls are usable again on
				// every outcome except cancellation.
				if (GetAsyncError(e) != null)
				{
					ShowMessage(GetErrorMessage(GetAsyncError(e)));
					return;
				}
				string reVal;
				if (GetWorkerResult(e) == null)
				{
					reVal = (string)GetCurrentData();
					ShowMessage(reVal);
					return;
				}
				if (!StringEquals(this.errorMessage, GetString(454620)))
				{
					return;
				}
				// The result is cast to an object array and read at indexes 0 and 1, so it needs
				// at least two elements.
				object[] array = (object[])GetWorkerResult(e);
				if (!StringEquals(array[0].ToString(), GetString(454688)))
				{
					return;
				}
				string text;
				// The chained assignment passes the same empty string to both password controls.
				SetTextBoxText(this.passwordTextBox, text = "");
				SetTextBoxText(this.passwordBox, text);
				SetTextBoxValue(this.passwordBox, "");
				bool isChecked;
				SetChecked(this.autoLoginBox, isChecked = false);
				SetChecked(this.rememberPasswordBox, isChecked);
				if (ComboItemExists(GetComboItems(GetComboBox(this.accountSelector)), array[1]))
				{
					RemoveComboItem(GetComboItems(GetComboBox(this.accountSelector)), array[1]);
				}
				SetComboText(this.accountSelector, "");
				// Saved settings are cleared only when the saved login name is the removed
				// account.
				if (CompareStrings(GetSettingsLoginName(GetSettings()), array[1].ToString(), true) == 0)
				{
					SetSettingsPassword(GetSettings(), "");
					SetSettingsLoginName(GetSettings(), "");
					SetSavePassword(GetSettings(), false);
					SetAutoLogin(GetSettings(), false);
					SaveSettings(GetSettings());
				}
				reVal = (string)GetStoredAccounts();
				ShowMessage(reVal);
			}
			catch (Exception ex)
			{
				// Any exception is logged with its full text and not rethrown.
				WriteLog(string.Concat(GetString(454704), ex.ToString()));
			}
		}
	}
}
