/*
 * Handlers for a form that manages visitor blocks: delete, add and export each check or collect
 * their input, lock the form's controls, record an operation value in dl5ScuVCVHU and start the
 * shared worker NCYSccpugSs with a string array whose length and order differ per operation. Close
 * cancels that worker and waits for it before closing. Three buttons open separate block dialogs,
 * and the browser handler applies a pending value once per page load.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
	public partial class frmMaliciousVisitors : Form
	{
		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Only one operation can run at a time, so a click while the worker is busy does
			// nothing.
			if (NCYSccpugSs.IsBusy)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)caqSc84gO59.Current;
			if (dataRowView == null)
			{
				return;
			}
			string text = dataRowView["BlockType"].ToString();
			string text2;
			// Index 0 of qhwScy7GXyX selects the city column, and any other index reads a
			// different column of the same row.
			if (qhwScy7GXyX.SelectedIndex == 0)
			{
				text2 = dataRowView["city"].ToString();
			}
			else
			{
				text2 = dataRowView[(string)A7TxCFf7XbI0yLUMxVHW(33760)].ToString();
			}
			string text3 = (string)kdEYkLf46Iv8j8U0tufm();
			string text4 = (string)vCS81If45ulBDiO8fC3u();
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// Button2 is the default, so pressing Enter declines the deletion.
			DialogResult dialogResult = MessageBox.Show(this, text4, text3, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
			if (dialogResult != DialogResult.Yes)
			{
				return;
			}
			// These lines set up the busy state and repeat in add and export: MSfSMvqm8Mb is reset
			// to 0 and shown, four controls are disabled and gvPScgleAUx is enabled.
			MSfSMvqm8Mb.Value = 0;
			MSfSMvqm8Mb.Visible = true;
			edWSckLrFJq.Enabled = false;
			bxJSc0S6lcW.Enabled = false;
			CgsScmYuMCq.Enabled = false;
			mP5ScYbn5ul.Enabled = false;
			gvPScgleAUx.Enabled = true;
			UpFSMfy6wVY.Text = (string)aCOLolf4mwAeqAiOWAJw();
			HClSMpVIBWI.Enabled = false;
			// The value stored here differs per button and is set just before RunWorkerAsync.
			dl5ScuVCVHU = (string)A7TxCFf7XbI0yLUMxVHW(114662);
			vTsKAgfNo6Pt9AmlJfvB(this, true);
			string text5 = (qhwScy7GXyX.SelectedIndex == 0) ? (string)A7TxCFf7XbI0yLUMxVHW(9930) : (string)A7TxCFf7XbI0yLUMxVHW(16558);
			// The array order is block type, the chosen column value, then the value picked from
			// the selected index.
			NCYSccpugSs.RunWorkerAsync(new string[3]
			{
				text,
				text2,
				text5
			});
			HClSMpVIBWI.Enabled = true;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			if (NCYSccpugSs.IsBusy)
			{
				NCYSccpugSs.CancelAsync();
				// Application.DoEvents keeps processing window messages while waiting, so the form
				// stays responsive until the cancelled worker stops.
				while (NCYSccpugSs.IsBusy)
				{
					Application.DoEvents();
				}
			}
			Close();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			frmNew frmNew = new frmNew();
			if (qhwScy7GXyX.SelectedIndex == 1)
			{
				AqWTvWf4UoIZ8ygddIQI(frmNew, true);
			}
			if (frmNew.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string siteId = PublicData.siteid;
			string userKey = (string)SYVjLBfcrSmtqunpd68p(TUZ1PBfcLkdSg6fWRstD());
			string userName = (string)QlEQQjfcFhpJyOOsFE7r(TUZ1PBfcLkdSg6fWRstD());
			string text = "";
			string text2 = "";
			// Only one of text and text2 gets the dialog's value; the other stays empty.
			if (YgW0ijf4zaOCfHHytgS1(frmNew))
			{
				text = (string)KAEwtVfEwNCLUdoBfL2n(frmNew);
			}
			else
			{
				text2 = (string)KAEwtVfEwNCLUdoBfL2n(frmNew);
			}
			MSfSMvqm8Mb.Value = 0;
			MSfSMvqm8Mb.Visible = true;
			edWSckLrFJq.Enabled = false;
			bxJSc0S6lcW.Enabled = false;
			CgsScmYuMCq.Enabled = false;
			mP5ScYbn5ul.Enabled = false;
			gvPScgleAUx.Enabled = true;
			UpFSMfy6wVY.Text = (string)aCOLolf4mwAeqAiOWAJw();
			HClSMpVIBWI.Enabled = false;
			dl5ScuVCVHU = (string)A7TxCFf7XbI0yLUMxVHW(360678);
			vTsKAgfNo6Pt9AmlJfvB(this, true);
			// Eight strings in a fixed order: site id, user name, the two values above, three
			// values from the dialog, then the user key last.
			NCYSccpugSs.RunWorkerAsync(new string[8]
			{
				siteId,
				userName,
				text,
				text2,
				(string)caDBW9fEs2YxMft9wjMm(frmNew),
				(string)gF2k8NfEhy0rst5X0Hpk(frmNew),
				(string)snlMkifELqww7hAHRQGX(frmNew),
				userKey
			});
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			// If the count taken from HClSMpVIBWI is zero, a message is shown and nothing is
			// exported.
			if (bOB7IGfNClBV5W30adam(zaLgRsfNOkNIagrvX5e9(HClSMpVIBWI)) == 0)
			{
				MNl1WPfN2Xg4QqDjnXO9(O4AZm3fEb6fOQo83KeEn());
				return;
			}
			if (NCYSccpugSs.IsBusy)
			{
				return;
			}
			SaveFileDialog dialog = new SaveFileDialog();
			BwAVfvfEJJ38e2khcTkH(dialog, HuhfVEfETOhpG0opRt8K());
			// The default file name is joined from six parts, with both date fields formatted
			// using the same pattern.
			string[] array = new string[6];
			array[0] = (string)MTIY2UfEupPGHxOGOMTr();
			array[1] = (string)A7TxCFf7XbI0yLUMxVHW(0);
			DateTime dateTime = XQKNhjfcK2B1CQaRi7YC(h83ScG47Zns);
			array[2] = dateTime.ToString((string)iRy7tTfExGh6BZldsjgo());
			array[3] = (string)A7TxCFf7XbI0yLUMxVHW(163452);
			dateTime = XQKNhjfcK2B1CQaRi7YC(m4dScaEL70o);
			array[4] = dateTime.ToString((string)iRy7tTfExGh6BZldsjgo());
			array[5] = (string)A7TxCFf7XbI0yLUMxVHW(139400);
			dialog.FileName = string.Concat(array);
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			MSfSMvqm8Mb.Value = 0;
			MSfSMvqm8Mb.Visible = true;
			edWSckLrFJq.Enabled = false;
			bxJSc0S6lcW.Enabled = false;
			CgsScmYuMCq.Enabled = false;
			mP5ScYbn5ul.Enabled = false;
			gvPScgleAUx.Enabled = true;
			UpFSMfy6wVY.Text = (string)wFyrITfECXxanf4XP9f5();
			HClSMpVIBWI.Enabled = false;
			dl5ScuVCVHU = (string)A7TxCFf7XbI0yLUMxVHW(360706);
			vTsKAgfNo6Pt9AmlJfvB(this, true);
			NCYSccpugSs.RunWorkerAsync(new string[1]
			{
				dialog.FileName
			});
			HClSMpVIBWI.Enabled = true;
		}

		private void btnIPBlock_Click(object sender, EventArgs e)
		{
			frmIPBlock frmIPBlock = new frmIPBlock();
			frmIPBlock.ShowDialog(this);
		}

		private void btnOnlylinkBlock_Click(object sender, EventArgs e)
		{
			frmOnlylinkBlock frmOnlylinkBlock = new frmOnlylinkBlock();
			frmOnlylinkBlock.ShowDialog(this);
		}

		private void btnDistrictBlock_Click(object sender, EventArgs e)
		{
			frmDistrictBlock frmDistrictBlock = new frmDistrictBlock();
			frmDistrictBlock.ShowDialog(this);
		}

		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// The pending value is written into the loaded document and then set to null, so it is
			// applied only once.
			if (wgqEXWfEMKesGehJiNqu(OrbSc6SPoLs) != null)
			{
				ylRVK1fc9shfYMdvwSM9(YJTxlrfcgqkHJ1SteZeA(i1nAQ7fckXyLev1DnU5M(OrbSc6SPoLs)), wgqEXWfEMKesGehJiNqu(OrbSc6SPoLs).ToString());
				LahXxnfc0y1vZK9ZBUMe(OrbSc6SPoLs, null);
			}
			// The handler is attached again after each completed load.
			k8NWupfEDDFZp1LGspxu(YJTxlrfcgqkHJ1SteZeA(i1nAQ7fckXyLev1DnU5M(OrbSc6SPoLs)), new HtmlElementEventHandler(hYoSMRmA131));
		}
	}
}
