/*
 * Event handlers for the main form. They open helper dialogs, edit the contact details of the
 * current chat session, and search or step through the guest rows in flexGrid. The grid and the
 * chat table are linked by the session id, which is stored in grid column 0 and used to find the
 * matching DataRow. Edits are not applied here: they are queued as a "taskupdate" request in
 * TaskList.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting.Contexts;
using System.Web.Security;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		private void OnMakeCodeClick(object a, EventArgs b)
		{
			try
			{
				SolteTro.LR.Dialog.MakeCodeFrm makeCodeFrm = new SolteTro.LR.Dialog.MakeCodeFrm();
				// The dialog is shown modelessly, and only when IsHelperReady returns false.
				if (!IsHelperReady(makeCodeFrm))
				{
					makeCodeFrm.Show(this);
				}
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-2466]" + ex.ToString());
			}
		}

		private void OnCrmUrlClick(object a, EventArgs b)
		{
			try
			{
				// Works on the row of the current session and does nothing if that session has no
				// row.
				System.Data.DataRow dr = (System.Data.DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
				if (dr == null)
				{
					return;
				}

				string contactText = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));
				string name = (string)CheckStringValue(GetRowValue(dr, "INBOUND_NAME"));
				string dataString = (string)CheckStringValue(GetRowValue(dr, LookupById(16200)));

				SolteTro.LR.Dialog.CrmUrlFrm crmUrlFrm = new SolteTro.LR.Dialog.CrmUrlFrm();
				crmUrlFrm.textBox2.Text = contactText;
				crmUrlFrm.textBox4.Text = name;
				crmUrlFrm.textBox7.Text = dataString;
				// Only an OK result can queue an update.
				if (crmUrlFrm.ShowDialog(this) == DialogResult.OK)
				{
					name = crmUrlFrm.textBox4.Text.Trim();
					// The name is trimmed before it is compared but the textBox7 value is not. A
					// change to either field, including whitespace in textBox7, queues a task.
					if (name == (string)CheckStringValue(GetRowValue(dr, "INBOUND_NAME")) && crmUrlFrm.textBox7.Text == dataString)
					{
						return;
					}

					HttpRequestPM pm = new HttpRequestPM();
					pm.cmd = "taskupdate";
					pm.sid = ((PublicData)GetPublicData()).currentsessionid;
					// The request carries six values for a Weibo visitor and three otherwise. The
					// first three values are the same in both cases.
					if (IsWeiboVisitor(dr))
					{
						string[] lstr = {name,
										crmUrlFrm.textBox7.Text,
										(string)CheckStringValue(GetRowValue(dr, LookupById(16372))),
										(string)CheckStringValue(GetRowValue(dr, LookupById(16918))),
										(string)CheckStringValue(GetRowValue(dr, LookupById(17228))),
										(string)LookupById(10860)};
						pm.otherdata = lstr;
					}
					else
					{
						string[] lstr = {name,
										crmUrlFrm.textBox7.Text,
										(string)CheckStringValue(GetRowValue(dr, LookupById(16372)))};
						pm.otherdata = lstr;
					}

					// Duplicate detection relies on how HttpRequestPM defines equality in
					// Contains.
					if (!TaskList.Contains(pm))
					{
						TaskList.Add(pm);
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-3948]" + ex.ToString());
			}
		}

		private void OnFindGuestClick(object a, EventArgs b)
		{
			try
			{
				if (GetCollectionCount(GetDataRows(GetChattbTable(((PublicData)GetPublicData()).ods))) == 0)
				{
					ShowSimpleMessage(GetSystemInterruptedMessage());
					return;
				}

				SolteTro.LR.Dialog.FindGuestFrm findGuestFrm2 = new SolteTro.LR.Dialog.FindGuestFrm();
				// The dialog is pre-filled with the last search, and the settings are saved back
				// on OK so the next search starts from them.
				findGuestFrm2.textBox1.Text = this.SearchText;
				findGuestFrm2.checkBox1.Checked = this.IsFirstOptionChecked;
				findGuestFrm2.checkBox2.Checked = this.IsSecondOptionChecked;
				findGuestFrm2.checkBox3.Checked = this.IsThirdOptionChecked;
				// The search starts on the row after the current session's row. With no current
				// session, num stays at -1 and the search starts at row 0.
				int num = -1;
				if (((PublicData)GetPublicData()).currentsessionid != null)
				{
					num = FindGridRowByText(flexGrid, ((PublicData)GetPublicData()).currentsessionid, 0, 0, false, true, true);
				}
				num++;

				if (findGuestFrm2.ShowDialog(this) == DialogResult.OK)
				{
					this.SearchText = findGuestFrm2.textBox1.Text.Trim();
					this.IsFirstOptionChecked = findGuestFrm2.checkBox1.Checked;
					this.IsSecondOptionChecked = findGuestFrm2.checkBox2.Checked;
					this.IsThirdOptionChecked = findGuestFrm2.checkBox3.Checked;

					int rowCount = this.flexGrid.Rows.Count;
					for (int k = 0; k < rowCount; k++)
					{
						// The index wraps so that every row is visited once, ending with the
						// current row. For example, with 5 rows and the current session on row 3,
						// num is 4 and the visit order is 4, 0, 1, 2, 3.
						int j = (num + k) % rowCount;
						C1.Win.C1FlexGrid.Node node = this.flexGrid.Rows[j].Node;
						// Only level-2 nodes are treated as guest rows.
						if (node == null || node.Level != 2)
						{
							continue;
						}

						System.Data.DataRow dr = (System.Data.DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), CheckStringValue(this.flexGrid[j, 0]));
						if (dr == null)
						{
							continue;
						}

						// The checked options are combined with OR, so a match in any enabled
						// field selects the row.
						bool flag = false;
						if (this.IsFirstOptionChecked && FindTextIndex(BuildGuestName(CheckStringValue(GetRowValue(dr, "INBOUND_NAME")), CheckStringValue(GetRowValue(dr, "ORDER_NUMBER")), CheckStringValue(GetRowValue(dr, "EQUIPMENT_NO"))), this.SearchText) > -1)
						{
							flag = true;
						}
						if (this.IsSecondOptionChecked && FindTextIndex(CheckStringValue(GetRowValue(dr, LookupById(16260))), this.SearchText) > -1)
						{
							flag = true;
						}
						// This field is URL-decoded before it is matched.
						if (this.IsThirdOptionChecked && FindTextIndex(UrlDecodeText(CheckStringValue(GetRowValue(dr, LookupById(16246)))), this.SearchText) > -1)
						{
							flag = true;
						}

						if (flag)
						{
							EnsureNodeVisible(node);
							// Column 1 is selected because column 0 holds the session id.
							SelectGridCells(this.flexGrid, j, 1, true);
							return;
						}
					}

					// Reached only when no guest row matched anywhere in the grid.
					ShowSimpleMessage(GetNoGuestFoundMessage());
				}
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-4375]" + ex.ToString());
			}
		}

		private void OnNextGuestClick(object a, EventArgs b)
		{
			try
			{
				if (GetCollectionCount(GetDataRows(GetChattbTable(((PublicData)GetPublicData()).ods))) == 0)
				{
					return;
				}

				int num = -1;
				if (((PublicData)GetPublicData()).currentsessionid != null)
				{
					num = FindGridRowByText(flexGrid, ((PublicData)GetPublicData()).currentsessionid, 0, 0, false, true, true);
					// Moving past the last row restarts from row 0. For example, with 10 rows and
					// the current session on row 9, num becomes -1 and then 0.
					if (num == this.flexGrid.Rows.Count - 1)
					{
						num = -1;
					}
				}
				num++;

				// Unlike the find handler, this loop does not wrap. If no level-2 row follows the
				// current one, nothing is selected.
				for (int i = num; i < this.flexGrid.Rows.Count; i++)
				{
					C1.Win.C1FlexGrid.Node node = this.flexGrid.Rows[i].Node;
					if (node != null && node.Level == 2)
					{
						EnsureNodeVisible(node);
						SelectGridCells(this.flexGrid, i, 1, true);
						return;
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-5098]" + ex.ToString());
			}
		}

		private void OnMenuOpening(object a, CancelEventArgs b)
		{
			try
			{
				// The menu item shows the hide text while the form is visible and the show text
				// otherwise.
				SetToolStripItemText(ContextMenuItem, (IsControlVisible(this) ? GetHideWindowText() : GetShowWindowText()));
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-5736]" + ex.ToString());
			}
		}

		private void OnCustomerClassificationClick(object a, EventArgs b)
		{
			try
			{
				SolteTro.LR.Dialog.CustomerClassificationFrm_Ext customerClassificationFrm_Ext2 = new SolteTro.LR.Dialog.CustomerClassificationFrm_Ext();
				if (!IsHelperReady(customerClassificationFrm_Ext2))
				{
					customerClassificationFrm_Ext2.Show(this);
				}
			}
			catch (Exception ex)
			{
				LogDebug("[LiveReception.LR/MainFrm.cs-7080]" + ex.ToString());
			}
		}
	}
}
