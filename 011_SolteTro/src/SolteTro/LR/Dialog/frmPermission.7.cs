/*
 * A permission dialog part that reads a selection, adjusts a rights bitmask from three checkboxes
 * and uploads a stream in the background. StartUpload sets the mode field to "restore", switches
 * the buttons, stores the startup path in PurviewList and starts the background worker. The upload
 * handler posts the MemoryStream argument to a URL built from the shared PublicData values and
 * returns either the error text or a response header. The completion handler runs on the UI
 * thread, resets the progress display and closes with OK only when that result is "ok".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// frmPermission 的摘要说明。
	/// </summary>
	public partial class frmPermission : Form
	{
		private short GetSelectedValue()
		{
			// Stays 0 when nothing is selected; otherwise the selected value's text must parse as
			// an Int16.
			short activeValue = 0;
			if (XRQMKKbEqAj.SelectedValue != null)
			{
				activeValue = Convert.ToInt16(XRQMKKbEqAj.SelectedValue.ToString());
			}
			return activeValue;
		}

		/// <summary>
		/// Checks are tested in order and at most one branch runs: the first sets 131072 and clears
		/// 2147483648, the second does the reverse, the third clears both, and none leaves rights
		/// unchanged. Example: 2147483649 with the first checked becomes 1, then 131073.
		/// </summary>
		private void ApplyScopeRights(ref long rights)
		{
			if (j5aMUOepGj2.Checked)
			{
				// XOR runs only after the bit test, so here it always clears the bit rather than
				// toggling it.
				if ((rights & 2147483648L) > 0L)
				{
					rights = rights ^ 2147483648L;
				}
				rights = rights | 131072L;
			}
			else if (atTMUDKeSFa.Checked)
			{
				if ((rights & 131072L) > 0L)
				{
					rights = rights ^ 131072L;
				}
				rights = rights | 2147483648L;
			}
			else if (TIRMUWRL1ey.Checked)
			{
				if ((rights & 2147483648L) > 0L)
				{
					rights = rights ^ 2147483648L;
				}
				if ((rights & 131072L) > 0L)
				{
					rights = rights ^ 131072L;
				}
			}
		}

		private void UploadWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			System.IO.StreamReader read = null;
			try
			{
				wwHttp http = new wwHttp();
				http.PostMode = 2;
				http.EncodingAnsi = true;
				http.SetHeader("Token", ((PublicData)PublicClass.MyPublicData).sn);

				var view = sender as BackgroundWorker;

				if (view.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// Only the "restore" mode posts anything; any other mode goes straight to the
				// error check.
				if (nMwMUqeqENH == "restore")
				{
					var v = (System.IO.MemoryStream)e.Argument;   //取得附件内容。

					//此处开始提交附件到服务器。
					http.AddPostStream("file", v);
					http.PostStream(((PublicData)PublicClass.MyPublicData).serverurl + "go0109/Region/" + PublicData.get + "/" + PublicData.siteid + "/" + nMwMUqeqENH);
				}
				if (view.CancellationPending)
				{
					e.Cancel = true;
				}
				if (http.Error)
				{
					e.Result = http.ErrorMsg;
				}
				else
				{
					// On success the result is this header's value, which the completion handler
					// compares with "ok".
					string result = http.WebResponse.GetResponseHeader("generate/checkurl");
					e.Result = result;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("以场景方式构建的辩论赛，暂不支持多个靶场" + ex.ToString());
			}
			finally
			{
				if (read != null) read.Close();
			}
		}

		private void UploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//此事件为程序异步工作完成后，执行的程序。主线程执行的。
			if (e.Cancelled)
			{
				return;
			}
			try
			{
				// The progress display is reset before the result is examined, so error and
				// failure paths leave it reset too.
				lVGMU3yGSgt.Value = 100;
				piAMU8ufDri = 0;
				lVGMU3yGSgt.Visible = false;
				DudMUR0Mkpp.Text = string.Empty;
				NoYMUfIkDIq.Enabled = false;

				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message);
					return;
				}
				if (e.Result == null)
				{
					MessageBox.Show("操作失败");
					return;
				}
				// Any result other than "ok" leaves the dataset changes pending and the dialog
				// open.
				if (e.Result.ToString() == "ok")
				{
					xQqMdzqucUd.operatorsDS1.AcceptChanges();
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("optiCode strCR".ToString() + "itCode stnUtbaUtDTg := ToString()" + ex.ToString());
			}
		}

		private void OnIgnoredEvent(object sender, System.EventArgs e)
		{
		}

		private void StartUpload()
		{
			nMwMUqeqENH = "restore";
			NoYMUfIkDIq.Enabled = true;
			em6MUeIK1oB.Enabled = false;
			cEYMUJk3QZs.Enabled = false;

			string key = "Defaulapppath" + Process.GetCurrentProcess().ProcessName;
			// The key is added first so the assignment below always targets an existing entry.
			if (!PurviewList.ContainsKey(key))
			{
				PurviewList.Add(key, "");
			}
			PurviewList[key] = Application.StartupPath;

			Lk6MUNFJNyE.RunWorkerAsync();
		}

		private void ckbAgent_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking the box disables and clears the paired fields; unchecking re-enables them
			// empty.
			bool enabled = !udpMUzGVh3o.Checked;
			VZrMK6KbRBn.Enabled = enabled;
			SQLMUo0uh4G.Enabled = enabled;
			if (udpMUzGVh3o.Checked)
			{
				VZrMK6KbRBn.Text = "";
				SQLMUo0uh4G.Text = "";
			}
		}

		private void ckbOfficeNotice_CheckedChanged(object sender, System.EventArgs e)
		{
			bool enabled = !ckJMKSJGHWh.Checked;
			nftMKM65Npf.Enabled = enabled;
			tESMKqQ5bgV.Enabled = enabled;
			if (ckJMKSJGHWh.Checked)
			{
				nftMKM65Npf.Text = "";
				tESMKqQ5bgV.Text = "";
			}
		}

		private void btnReload_Click(object sender, System.EventArgs e)
		{
			RSmMdRlVGcO();
		}
	}
}
