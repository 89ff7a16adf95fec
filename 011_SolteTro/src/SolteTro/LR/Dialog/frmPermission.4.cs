/*
 * Shows and edits permission flags for roles and operators in a checked list. Role flags come from
 * a "name,value|name,value" string stored in PurviewList under the current four-digit year; that
 * string is re-read and re-parsed on every lookup or removal. Operator flags come from the "dept"
 * column of the row whose key is the single checked operator. Each flag item is ticked when its
 * mapped bit is set in the stored value, and the item equal to EGBMU68LSig is handled apart from
 * the bits.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.MemberSys;
using SolteTro.Public;
using SolteTro.ToolControl;

namespace SolteTro.LR.Dialog
{
	public partial class frmPermission : Form
	{
		/// <summary>
		/// Enables the two controls only while bOgMUVDPsgv has a selection.
		/// </summary>
		private void OnRoleSelectedIndexChanged(object sender, EventArgs e)
		{
			bool flag = this.bOgMUVDPsgv.SelectedItem != null;
			if (flag)
			{
				this.JfgMU1mdD0a.Enabled = true;
				this.YXlMUQ2SyCY.Enabled = true;
			}
			else
			{
				this.JfgMU1mdD0a.Enabled = false;
				this.YXlMUQ2SyCY.Enabled = false;
			}
		}

		/// <summary>
		/// Needs a selected role, since ToString is called on SelectedItem. An unknown role reads
		/// as 0, which leaves every flag item unchecked.
		/// </summary>
		private void ShowRolePermissions()
		{
			SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)this.GetRolePurview(this.bOgMUVDPsgv.SelectedItem.ToString());
			this.yEoMd87ItE6(this.a5PMUbeoKsq, false);
			for (int i = 0; i < this.a5PMUbeoKsq.Items.Count; i++)
			{
				if (this.a5PMUbeoKsq.Items[i].ToString() != this.EGBMU68LSig)
				{
					// Bitwise test: with a value of 5 (binary 101), an item mapped to 4 is checked
					// and one mapped to 2 is not.
					this.a5PMUbeoKsq.SetItemChecked(i, ((long)operatorkind & (long)(SetOperatorFrm.operatorkind)this.CVyMU9fVXg7[this.a5PMUbeoKsq.Items[i]]) > 0L);
				}
			}
			this.GXiMKTX9LmY.Enabled = true;
			this.XRQMKKbEqAj.Enabled = true;
			this.SetFixedItemChecked(true);
			this.SelectLastLimitItem();
		}

		private void ShowOperatorPermissions()
		{
			// With several operators checked, the list is cleared and both controls are disabled.
			// With none checked, nothing changes at all.
			if (this.ydvMUhJl1kZ.CheckedItems.Count > 1)
			{
				this.yEoMd87ItE6(this.a5PMUbeoKsq, false);
				this.GXiMKTX9LmY.Enabled = false;
				this.XRQMKKbEqAj.Enabled = false;
				return;
			}
			if (this.ydvMUhJl1kZ.CheckedItems.Count != 1)
			{
				return;
			}
			this.yEoMd87ItE6(this.a5PMUbeoKsq, false);
			// Rows.Find needs a primary key on the table, and a missing operator leaves the list
			// cleared.
			DataRow dataRow = this.xQqMdzqucUd.operatorsDS1.Tables[0].Rows.Find(this.ydvMUhJl1kZ.CheckedItems[0].ToString());
			if (dataRow == null)
			{
				return;
			}
			SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)Convert.ToInt64(dataRow["dept"]);
			for (int j = 0; j < this.a5PMUbeoKsq.Items.Count; j++)
			{
				if (this.a5PMUbeoKsq.Items[j].ToString() != this.EGBMU68LSig)
				{
					this.a5PMUbeoKsq.SetItemChecked(j, ((long)operatorkind & (long)(SetOperatorFrm.operatorkind)this.CVyMU9fVXg7[this.a5PMUbeoKsq.Items[j]]) > 0L);
				}
			}
			string limit = dataRow[""].ToString();
			bool hasLimit = !string.IsNullOrEmpty(limit) && limit != "";
			if (hasLimit)
			{
				this.GXiMKTX9LmY.Enabled = true;
				this.XRQMKKbEqAj.Enabled = true;
				// Convert.ToDateTime throws on text it cannot parse. A date after today selects
				// the last entry, and any other date is shown as text.
				if (Convert.ToDateTime(limit) > DateTime.Now.Date)
				{
					this.SelectLastLimitItem();
				}
				else
				{
					this.XRQMKKbEqAj.Text = limit;
				}
				this.SetFixedItemChecked(true);
			}
			else
			{
				this.GXiMKTX9LmY.Enabled = false;
				this.XRQMKKbEqAj.Enabled = false;
				this.SetFixedItemChecked(false);
				this.SelectLastLimitItem();
			}
		}

		private void SetFixedItemChecked(bool isChecked)
		{
			for (int i = 0; i < this.a5PMUbeoKsq.Items.Count; i++)
			{
				if (this.a5PMUbeoKsq.Items[i].ToString() == this.EGBMU68LSig)
				{
					this.a5PMUbeoKsq.SetItemChecked(i, isChecked);
				}
			}
		}

		/// <summary>
		/// An empty list is left untouched.
		/// </summary>
		private void SelectLastLimitItem()
		{
			if (this.XRQMKKbEqAj.Items.Count < 1)
			{
				return;
			}
			this.XRQMKKbEqAj.SelectedIndex = this.XRQMKKbEqAj.Items.Count - 1;
		}

		/// <summary>
		/// Reloads the table first, so changes to PurviewList show up. A stored value that is not
		/// numeric makes Convert.ToInt64 throw.
		/// </summary>
		private long GetRolePurview(string roleName)
		{
			this.LoadRolePurview();
			long result;
			if (this.rNQMUS00LAA.Contains(roleName))
			{
				result = Convert.ToInt64(this.rNQMUS00LAA[roleName]);
			}
			else
			{
				result = 0L;
			}
			return result;
		}

		private void LoadRolePurview()
		{
			if (this.rNQMUS00LAA == null)
			{
				this.rNQMUS00LAA = new Hashtable();
			}
			// With no entry for the current year, the table stays as it was.
			if (!PurviewList.Contains($"{DateTime.Now:yyyy}"))
			{
				return;
			}
			string purview = PurviewList[$"{DateTime.Now:yyyy}"].ToString();
			this.ParsePurview(ref this.rNQMUS00LAA, purview);
		}

		private void ParsePurview(ref Hashtable table, string text)
		{
			// Rebuilds from scratch. Entries without exactly one comma, or with an empty name, are
			// skipped, and for a repeated name the last value wins. For example, "a,3|b,1|a,7"
			// gives a→"7", b→"1".
			table.Clear();
			string[] array = text.Split(new char[]
			{
				'|'
			});
			foreach (string entry in array)
			{
				string[] array2 = entry.Split(new char[]
				{
					','
				});
				if (array2 != null && (array2.Length == 2) && !string.IsNullOrEmpty(array2[0]))
				{
					table[array2[0]] = array2[1];
				}
			}
		}

		private void RenameRole_Click(object sender, EventArgs e)
		{
			if (this.bOgMUVDPsgv.SelectedItem == null)
			{
				return;
			}
			frmRoleRename frmRoleRename = new frmRoleRename();
			frmRoleRename.Text = "";
			frmRoleRename.tbName.Text = this.bOgMUVDPsgv.SelectedItem.ToString();
			if (frmRoleRename.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string text = frmRoleRename.tbName.Text.Trim();
			bool renamed = this.wluMdXfRl9X(this.bOgMUVDPsgv.SelectedItem.ToString(), text);
			if (renamed)
			{
				this.diEMmfycain();
				this.fFlMdJlK9pq(text);
				return;
			}
			MessageBox.Show("");
		}

		private void DeleteRole_Click(object sender, EventArgs e)
		{
			if (this.bOgMUVDPsgv.SelectedItem == null)
			{
				return;
			}
			// Refuses to delete the last remaining role.
			if (this.bOgMUVDPsgv.Items.Count == 1)
			{
				MessageBox.Show("");
				return;
			}
			string caption = "提示";
			string text = "角色正在被使用，确实要删除吗？";
			// The second button (No) is the default, so pressing Enter does not delete.
			DialogResult result = MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
			if (result != DialogResult.Yes)
			{
				return;
			}
			// The stored flags are removed first, while the selected name can still be read.
			this.RemoveRolePurview(this.bOgMUVDPsgv.SelectedItem.ToString());
			this.bOgMUVDPsgv.Items.Remove(this.bOgMUVDPsgv.SelectedItem.ToString());
			if (this.bOgMUVDPsgv.Items.Count <= 0)
			{
				this.bOgMUVDPsgv.SelectedIndex = -1;
			}
			else
			{
				this.bOgMUVDPsgv.SelectedIndex = 0;
			}
		}

		private void RemoveRolePurview(string roleName)
		{
			this.LoadRolePurview();
			if (!this.rNQMUS00LAA.Contains(roleName))
			{
				return;
			}
			this.rNQMUS00LAA.Remove(roleName);
			// Writes the reduced table back under the current year's key, and only when a role was
			// actually removed.
			PurviewList[$"{DateTime.Now:yyyy}"] = this.JhIMdHVxIh0(this.rNQMUS00LAA);
		}
	}
}
