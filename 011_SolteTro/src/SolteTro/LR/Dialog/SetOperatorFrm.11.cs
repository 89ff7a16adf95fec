/*
 * Fetches operator data over HTTP on a background worker and reports the outcome on the form.
 * DoWork builds a GET request, but sets its headers and URL only when statusMessage starts with
 * "LW", and puts either the response stream or the X-Error header text into e.Result.
 * RunWorkerCompleted resets the progress bar, status label and timer, then picks a message from
 * cancellation, error, null or "{}" results. Timer ticks animate progress meanwhile.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using System.Data.SQLite;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperatorFrm : Form
	{
		/// <summary>
		/// Cancellation is checked before and after building the request, so a cancel during setup
		/// stops before the network call.
		/// </summary>
		private void backgroundWorker1_DoWork ( object sender, DoWorkEventArgs e )
		{
			StreamReader reader = null;
			try
			{
				HttpHandler http = new HttpHandler();
				http.TimeoutValue = 2;
				http.TimeOut = true;

				BackgroundWorker worker = sender as BackgroundWorker;
				//是否已经取消了操作
				if (worker.CancellationPending == true)
				{
					e.Cancel = true;
					return;
				}

				if (StartsWithText(this.statusMessage, "LW"))
				{
					string language = GetLoginName(Properties.Settings.Default) as string;
					string sid = e.Argument.ToString();

					string shopifySite = "15";

					http.AddHeadInfo("sid", sid);
					http.AddHeadInfo("siteid", PublicData.siteid);
					http.AddHeadInfo("lng", language);
					http.AddHeadInfo("shopifysite", shopifySite);
					http.AddHeadInfo("shopid", ((PublicData)PublicData.staPubData).currentShopID);
					http.FullURL = ((PublicData)PublicData.staPubData).serverurl + "/api.aspx?Command=GetOperatorPaging" + GetUrlSuffix();
				}

				//是否已经取消了操作
				if (worker.CancellationPending == true)
				{
					e.Cancel = true;
					return;
				}

				if (http.HttpGet())
				{
					// On success the result is the stream; on failure it is header text, so the
					// completed handler gets either type as object.
					e.Result = http.Stream;
				}
				else
				{
					string error = http.GetResultByHead("X-Error");
					e.Result = error;
				}
			}
			catch ( Exception ex )
			{
				// Exceptions are logged and swallowed, leaving e.Error and e.Result null, so the
				// completed handler shows the no-result message.
				LogDebugText("代码：F28A31|" + ex.ToString());

				return;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}

		private void backgroundWorker1_RunWorkerCompleted ( object sender, RunWorkerCompletedEventArgs e )
		{
			try
			{
				this.progressBar.Value = 100;
				this.progressValue = 0;
				this.progressBar.Visible = false;

				this.statusLabel.Text = GetDefaultStatusText();

				this.refreshTimer.Enabled = false;

				//取消
				if (e.Cancelled == true)
				{
					return;
				}
				//异常
				else if (e.Error != null)
				{
					ShowMessage(e.Error.ToString());

					return;
				}
				else if (e.Result == null)
				{
					ShowMessage(GetNoResultText());

					return;
				}

				// Only a result whose text is exactly "{}" re-enables the tab control and buttons.
				if (e.Result.ToString().Equals("{}"))
				{
					ShowMessage("未能获取操作员信息");

					this.mainTabControl.Enabled = this.buttonPanel.Enabled = this.closeButton.Enabled = this.saveButton.Enabled = true;
				}
				else
				{
					LogDebugText(e.Result.ToString());
					ShowMessage(GetNoResultText());
				}
			}
			catch ( Exception ex )
			{
				LogDebugText("操作异常" + ex.ToString());

				return;
			}
			finally
			{
                // Repeats the UI reset so it also runs when the try block throws early; its own
                // errors are ignored.
                try
                {
                    progressBar.Value = 100;

                    progressValue = 0;

                    this.progressBar.Visible = false;

                    this.statusLabel.Text = GetDefaultStatusText();

                    refreshTimer.Enabled = false;
                }
                catch { }
			}
		}

		private void refreshTimer_Tick ( object sender, EventArgs e )
		{
			// Errors from one tick are ignored so they do not escape the timer event.
			try
			{
				AnimateProgress();
			}
			catch { }
		}
	}
}
