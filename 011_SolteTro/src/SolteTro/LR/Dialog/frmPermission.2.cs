/*
 * Runs a tabbed wizard on wHqMUjYI8Z1, where Next checks the current page before moving on and
 * Back moves in reverse. Both skip pages depending on WayMUMnyONf. HideTabHeaders clips the tab
 * control to the bounds of VCIMUkhuw1s. UpdateUserGroupButtons refreshes the lists and then
 * enables buttons based on what ydvMUhJl1kZ holds. LoadOperatorDetails copies the single checked
 * operator's row into the credential text boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
	public partial class frmPermission : System.Windows.Forms.Form
	{
		void HideTabHeaders(object sender, System.EventArgs e)
		{
			int x;
			x = VCIMUkhuw1s.Location.X;
			int y = VCIMUkhuw1s.Location.Y;
			int width = VCIMUkhuw1s.Width;
			int height = VCIMUkhuw1s.Height;
			// The Region limits both painting and mouse hits to this rectangle, so any part of the
			// tab control outside it, such as the tab strip, is hidden.
			wHqMUjYI8Z1.Region = new Region(new RectangleF(x, y, width, height));
		}

		void UpdateUserGroupButtons()
		{
			vS1MmRPq89Y();
			C3IMmiwydFk();
			diEMmfycain();
			FillNumberCombo();
			// An empty list disables all five buttons and returns before any button can be
			// re-enabled.
			if(ydvMUhJl1kZ.Items.Count == 0)
			{
				HvfMUt9WCMD.Enabled = s7ZMUIwbIiO.Enabled = cEYMUJk3QZs.Enabled = DMTMUXU4yn9.Enabled = em6MUeIK1oB.Enabled = false;
				return;
			}
			HvfMUt9WCMD.Enabled = true;
			if(ydvMUhJl1kZ.CheckedItems.Count > 0)
			{
				s7ZMUIwbIiO.Enabled = true;
			}
			else
			{
				s7ZMUIwbIiO.Enabled = false;
			}
			// Whenever the list has items, these two buttons end up disabled and DMTMUXU4yn9
			// enabled.
			cEYMUJk3QZs.Enabled = em6MUeIK1oB.Enabled = false;
			DMTMUXU4yn9.Enabled = true;
		}

		void FillNumberCombo()
		{
			int count;
			int i;
			count = 10;
			// The count defaults to 10 and a parsed value below 10 is raised to 10. For example,
			// "4" gives items "1" to "10" and "15" gives "1" to "15". Non-numeric text makes
			// Convert.ToInt32 throw.
			if(!string.IsNullOrEmpty(RytdLZDP0tx51YbLeruy()))
			{
				count = Convert.ToInt32(RytdLZDP0tx51YbLeruy());
				if(count < 10)
				{
					count = 10;
				}
			}
			if(XRQMKKbEqAj.Items.Count > 0)
			{
				XRQMKKbEqAj.Items.Clear();
			}
			for(i = 0; i < count; i++)
			{
				XRQMKKbEqAj.Items.Add((i+1).ToString());
			}
		}

		void btnBack_Click(object sender, System.EventArgs e)
		{
			if(wHqMUjYI8Z1.SelectedIndex <= 0)
			{
				return;
			}
			// This reverses btnNext's jumps from page 2: index 4 goes to 2, and index 5 goes to 2
			// when WayMUMnyONf is false, otherwise to 4. Every other page steps back one.
			if(wHqMUjYI8Z1.SelectedIndex == 4)
			{
				wHqMUjYI8Z1.SelectedIndex -= 2;
			}
			else
				if(wHqMUjYI8Z1.SelectedIndex != 5)
			{
				wHqMUjYI8Z1.SelectedIndex -= 1;
			}
			else
				if(!WayMUMnyONf)
			{
				wHqMUjYI8Z1.SelectedIndex -= 3;
			}
			else
			{
				wHqMUjYI8Z1.SelectedIndex -= 1;
			}
		}

		void LoadOperatorDetails()
		{
			System.Data.DataRow row;
			// Details are loaded only when exactly one item is checked.
			if(ydvMUhJl1kZ.CheckedItems.Count != 1)
			{
				return;
			}
			row = (DataRow)xQqMdzqucUd.operatorsDS1.Tables[0].Rows.Find(ydvMUhJl1kZ.CheckedItems[0].ToString());
			if(row == null)
			{
				return;
			}
			// Empty fields leave the box's current text unchanged, so text from an earlier load
			// can remain.
			if(row["Pwd"] != null && !string.IsNullOrEmpty(row["Pwd"].ToString()))
			{
				SQLMUo0uh4G.Text = row["Pwd"].ToString();
			}
			if(row["NameOperator"] != null && !string.IsNullOrEmpty(row["NameOperator"].ToString()))
			{
				VZrMK6KbRBn.Text = row["NameOperator"].ToString();
			}
			// The checkbox is ticked only when both boxes hold non-blank text after trimming.
			udpMUzGVh3o.Checked = SQLMUo0uh4G.Text.Trim() != "" && VZrMK6KbRBn.Text.Trim() != "";
			if(row["Username"] != null && !string.IsNullOrEmpty(row["Username"].ToString()))
			{
				tESMKqQ5bgV.Text = row["Username"].ToString();
			}
			if(row["Pwd"] != null && !string.IsNullOrEmpty(row["Pwd"].ToString()))
			{
				nftMKM65Npf.Text = row["Pwd"].ToString();
			}
			ckJMKSJGHWh.Checked = tESMKqQ5bgV.Text.Trim() != "" && nftMKM65Npf.Text.Trim() != "";
		}

		void btnNext_Click(object sender, System.EventArgs e)
		{
			// None of these page blocks change SelectedIndex, so at most one of them runs. Each
			// one either returns early or falls through to the navigation below.
			if(wHqMUjYI8Z1.SelectedIndex == 0)
			{
				if(ydvMUhJl1kZ.CheckedItems.Count == 0)
				{
					MessageBox.Show(qJmxKSDFCYm61byb4QYO());
					return;
				}
				// v8rMUFra0jU is only available when exactly one item is checked.
				if(ydvMUhJl1kZ.CheckedItems.Count == 1)
				{
					v8rMUFra0jU.Checked = true;
					v8rMUFra0jU.Enabled = true;
				}
				else
				{
					v8rMUFra0jU.Checked = false;
					v8rMUFra0jU.Enabled = false;
				}
				LoadOperatorDetails();
			}
			if(wHqMUjYI8Z1.SelectedIndex == 1)
			{
				if(v8rMUFra0jU.Checked)
				{
					eP2MdjbMyK7();
				}
				else
					if(bOgMUVDPsgv.SelectedItems.Count == 0)
				{
					MessageBox.Show(HSFGg2DFiiQKolwUlaIX());
					return;
				}
				else
				{
					JFIMdTiTpXK();
				}
			}
			if(wHqMUjYI8Z1.SelectedIndex == 2)
			{
				if(!no4MdGnGtR8())
				{
					MessageBox.Show(NPeWjTDF7uldLv6ptgYA());
					return;
				}
				if(!v8rMUFra0jU.Checked)
				{
					// When the two ids differ, answering No re-checks v8rMUFra0jU. Answering Yes
					// repeats the rename dialog until DhIMdesahfx accepts the name or the dialog
					// is cancelled.
					long selectedId = xk8Mdmd82fA(bOgMUVDPsgv.SelectedValue.ToString());
					long currentId = M5EMdBPmyr9();
					if(selectedId != currentId)
					{
						string text = VXde6vDFN280LTDwm01Z();
						string caption = cvyb4BDFcVqaNqmvWv5y();
						var answer = MessageBox.Show(this, text, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
						if(answer != System.Windows.Forms.DialogResult.Yes)
						{
							v8rMUFra0jU.Checked = true;
						}
						else
						{
							while(true)
							{
								frmRoleRename renameDialog = new frmRoleRename();
								renameDialog.Text = trcBl1DF4KRtFNLOTBH1();
								if(renameDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
								{
									break;
								}
								string roleName = renameDialog.tbName.Text.Trim();
								if(DhIMdesahfx(roleName, currentId.ToString()))
								{
									diEMmfycain();
									fFlMdJlK9pq(roleName);
									break;
								}
								MessageBox.Show(HoTsxCDFYS67prKfBjx3());
							}
						}
					}
				}
			}
			// On the last page Next does nothing.
			if(wHqMUjYI8Z1.SelectedIndex >= wHqMUjYI8Z1.TabPages.Count - 1)
			{
				return;
			}
			if(wHqMUjYI8Z1.SelectedIndex == 2)
			{
				if(WayMUMnyONf)
				{
					wHqMUjYI8Z1.SelectedIndex += 2;
				}
				else
				{
					wHqMUjYI8Z1.SelectedIndex += 3;
				}
			}
			else
			{
				wHqMUjYI8Z1.SelectedIndex += 1;
			}
		}
	}
}
