/*
 * Runs the login dialog's input checks, hover feedback and a background login. The click handler
 * validates two text boxes, hides the button RQN6nTXSmZC and passes both strings to the
 * BackgroundWorker HJ86nhw19Hi. LoginWorker_DoWork then calls GetSiteIDList and GetToken off the
 * UI thread, sharing one wwHttp instance between them. The worker changes controls only through
 * the helper methods below, which use Invoke whenever InvokeRequired is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.Global;
using SolteTro.Helper.Miscellaneous;
using SolteTro.Helper.Misc;
using SolteTro.LR.Alerts;
using SolteTro.LR.Descriptions;
using SolteTro.LR.Dialog.AccountCreation;
using SolteTro.LR.Helper;
using SolteTro.LR.UserControls;
using Microsoft.VisualBasic.CompilerServices;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class frmLogin : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoginButton_MouseLeave(object sender, EventArgs e)
		{
			NoBorderButton noBorderButton = (NoBorderButton)sender;
			// The sender is cast without a check, so this handler must only be attached to
			// NoBorderButton controls.
			noBorderButton.Image = Image_LiveLogin.LoginBtn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPasswordIcon_MouseEnter(object sender, EventArgs e)
		{
			this.z546n4gexn0.SetToolTip(this.g8b6nHiWtbp, "Show password");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPasswordIcon_MouseLeave(object sender, EventArgs e)
		{
			this.z546n4gexn0.Hide(this.g8b6nHiWtbp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoginButton_Click(object sender, EventArgs e)
		{
			string text = Conversions.ToString(AFV6nIcrXAf.Text);
			string text2 = Conversions.ToString(FLA6ntdao8F.Text);
			// Checks stop at the first failure: an empty FLA6ntdao8F value is reported before an
			// empty AFV6nIcrXAf value, and both get the same message.
			if (Operators.CompareString(text2, "", false) == 0)
			{
				this.ycW6nJEEmHB.ForeColor = Color.Red;
				this.ycW6nJEEmHB.Text = frmMsg.Oops.GetDescription();
				return;
			}
			if (Operators.CompareString(text, "", false) == 0)
			{
				this.ycW6nJEEmHB.ForeColor = Color.Red;
				this.ycW6nJEEmHB.Text = frmMsg.Oops.GetDescription();
				return;
			}
			// For example, a value of "12345" has length 5, so it gets the InvalidRetailIDPassword
			// message and no request is sent.
			bool flag = text.Length == 6;
			if (!flag)
			{
				this.ycW6nJEEmHB.ForeColor = Color.Red;
				this.ycW6nJEEmHB.Text = frmMsg.InvalidRetailIDPassword.GetDescription();
				return;
			}
			// Hiding the button blocks a second RunWorkerAsync while the worker is busy. The
			// worker makes the button visible again on each failure path.
			this.RQN6nTXSmZC.Visible = false;
			Cursor.Current = Cursors.WaitCursor;
			string[] arg = new string[]
			{
				text,
				text2
			};
			this.HJ86nhw19Hi.RunWorkerAsync(arg);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoginWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Index 0 is the AFV6nIcrXAf text and index 1 is the FLA6ntdao8F text, matching the
			// order of the click handler's array.
			string[] array = (string[])e.Argument;
			string text = array[0];
			string text2 = array[1];
			wwHttp oHttp = new wwHttp();
			string text3 = string.Empty;
			bool flag = !this.GetSiteIDList(oHttp, "http://api.service.example:8200/v2/public/Account/mtdPOSV2.asmx?wsdl", text, text2);
			if (flag)
			{
				this.SetButtonVisible(this.RQN6nTXSmZC, true);
			}
			else
			{
				string text4 = this.GetToken(oHttp, "http://api.service.example:8200/v2/public/Account/mtdPOSV2.asmx?wsdl", this.DsZ6hCDfF4E, this.P7d6h2H5cna, text, out text3);
				// A null token counts as failure, and the button is shown again so the user can
				// retry.
				bool flag2 = text4 == null;
				if (flag2)
				{
					this.SetButtonVisible(this.RQN6nTXSmZC, true);
				}
				else
				{
					// GetToken above received the earlier value of P7d6h2H5cna; the field is
					// replaced with text2 only after a token is returned.
					this.P7d6h2H5cna = text2;
					this.Lhi6hbgqG9g = text4;
					this.GAd6hAvOXde = text3;
					this.pNb6hVqIhbY = text3;
					this.SetLabelForeColor(this.ycW6nJEEmHB, Color.Black);
					this.SetLabelText(this.ycW6nJEEmHB, frmMsg.RetrievingLicenseKey.GetDescription());
					string[] result = new string[]
					{
						this.P7d6h2H5cna,
						this.Lhi6hbgqG9g,
						this.DsZ6hCDfF4E
					};
					// Invoke blocks the worker until Tfc6hKKXTHJ has run on the UI thread.
					this.Invoke(new Action<object>(this.Tfc6hKKXTHJ), new object[]
					{
						result
					});
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetButtonVisible(Button button, bool visible)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<bool>(x => button.Visible = x), new object[]
				{
					visible
				});
			}
			else
			{
				button.Visible = visible;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowControl(Control control)
		{
			if (base.InvokeRequired)
			{
				// Setting Visible to true here has the same effect as Show in the direct branch.
				base.Invoke(new Action<bool>(x => control.Visible = x), new object[]
				{
					true
				});
			}
			else
			{
				control.Show();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLabelText(Label label, string text)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<string>(x => label.Text = x), new object[]
				{
					text
				});
			}
			else
			{
				label.Text = text;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLabelForeColor(Label label, Color color)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<Color>(x => label.ForeColor = x), new object[]
				{
					color
				});
			}
			else
			{
				label.ForeColor = color;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetControlEnabled(Control control, bool enabled)
		{
			// A late call after the form or control is disposed returns at once instead of
			// invoking.
			if (base.IsDisposed || control.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<bool>(x => control.Enabled = x), new object[]
				{
					enabled
				});
			}
			else
			{
				control.Enabled = enabled;
			}
		}
	}
}
