/*
 * Drives a multi-page permission dialog and the option controls on its pages. Each change of
 * wHqMUjYI8Z1's page sets which of three controls are enabled and the text of two others, then
 * calls RSmMdRlVGcO. Toggling v8rMUFra0jU turns the operation controls on or off. When they are
 * turned on, bOgMUVDPsgv is preselected with the entry whose text matches the authorization value
 * stored for the first checked item of ydvMUhJl1kZ. The select-all and clear-all buttons and
 * clicks on the list keep two buttons' enabled state in step with how many items are checked.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmPermission
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TabOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each page index 0 to 5 has its own branch; any other index changes no control here.
			switch (wHqMUjYI8Z1.SelectedIndex)
			{
				case 0:
					cEYMUJk3QZs.Enabled = false;
					DMTMUXU4yn9.Enabled = true;
					em6MUeIK1oB.Enabled = false;
					cb7MU4L9d6c.Text = YkAh1gDPwY5oW6yUV8sa();
					jbZMUHCilZE.Text = vekXf8DPhGGhkL5woEjW();
					break;
				case 1:
					cEYMUJk3QZs.Enabled = true;
					DMTMUXU4yn9.Enabled = true;
					em6MUeIK1oB.Enabled = false;
					cb7MU4L9d6c.Text = t2XROMDFkHssUla4TArD();
					jbZMUHCilZE.Text = EeqcqADFghV7YnwPSZiK();
					break;
				case 2:
				{
					// Page 2 counts as the last page only when both flags are false, so
					// DMTMUXU4yn9 is disabled and em6MUeIK1oB enabled; if either flag is true, the
					// opposite holds.
					bool blnLastPage = !W1OMUchHxIj && !WayMUMnyONf;
					cEYMUJk3QZs.Enabled = true;
					DMTMUXU4yn9.Enabled = !blnLastPage;
					em6MUeIK1oB.Enabled = blnLastPage;
					cb7MU4L9d6c.Text = qkx9RvDF2YuyuknvN4Hk();
					jbZMUHCilZE.Text = F2WKSoDFZQoo9aYsom4j();
					break;
				}
				case 3:
					cEYMUJk3QZs.Enabled = true;
					DMTMUXU4yn9.Enabled = true;
					em6MUeIK1oB.Enabled = false;
					cb7MU4L9d6c.Text = vw7TSFDFvGSMsFeRii3M();
					jbZMUHCilZE.Text = bViGaQDFlvJunVagJdrW();
					break;
				case 4:
					cb7MU4L9d6c.Text = GrUNJSDFRAkO9iv5NKZi();
					jbZMUHCilZE.Text = gOiUBDDF9gFVXy7rSh8R();
					aiGQhqDF0nFj4fS9JqQN(SQLMUo0uh4G);
					aiGQhqDF0nFj4fS9JqQN(VZrMK6KbRBn);
					cEYMUJk3QZs.Enabled = true;
					// On page 4 exactly one of the two controls is enabled, chosen by W1OMUchHxIj.
					DMTMUXU4yn9.Enabled = W1OMUchHxIj;
					em6MUeIK1oB.Enabled = !W1OMUchHxIj;
					break;
				case 5:
					cb7MU4L9d6c.Text = tdhbNCDFSuFLvLPcbcB9();
					jbZMUHCilZE.Text = SaoISJDF302q4VrLZguG();
					aiGQhqDF0nFj4fS9JqQN(tESMKqQ5bgV);
					aiGQhqDF0nFj4fS9JqQN(nftMKM65Npf);
					cEYMUJk3QZs.Enabled = true;
					DMTMUXU4yn9.Enabled = false;
					em6MUeIK1oB.Enabled = true;
					break;
			}
			// Runs after every branch, including an unmatched index.
			RSmMdRlVGcO();
		}

		// 根据操作性质的选择改变控件状态
		private void SetOperationEnabled(bool blnEnabled)
		{
			eU2MULX1Fyv.Enabled = blnEnabled;
			bOgMUVDPsgv.Enabled = blnEnabled;
			// When enabling, the two dependent controls stay disabled until bOgMUVDPsgv has a
			// selected item; when disabling, all four are disabled.
			if (blnEnabled && bOgMUVDPsgv.SelectedItem == null)
			{
				JfgMU1mdD0a.Enabled = false;
				YXlMUQ2SyCY.Enabled = false;
			}
			else
			{
				JfgMU1mdD0a.Enabled = blnEnabled;
				YXlMUQ2SyCY.Enabled = blnEnabled;
			}
		}

		#region 选择操作界面事件

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UseUserSettings_CheckedChanged(object sender, System.EventArgs e)
		{
			// The operation controls are usable only while v8rMUFra0jU is unchecked.
			SetOperationEnabled(!v8rMUFra0jU.Checked);

			if (v8rMUFra0jU.Checked)
			{
				QpyqGuDFesvBHRg6rP2J(bOgMUVDPsgv);
				return;
			}

			// An empty list has nothing to preselect.
			if (bOgMUVDPsgv.Items.Count <= 0)
				return;

			bOgMUVDPsgv.SelectedIndex = GetAuthorizedIndex();
		}

		#endregion

		// 获取权限设置属性字符串中的授权数值所对应的选项位置
		private int GetAuthorizedIndex()
		{
			int displayIndex = 0;
			// The stored value is read only for the first checked entry of ydvMUhJl1kZ.
			string operatorNumber = ydvMUhJl1kZ.CheckedItems[0].ToString();
			System.Data.DataRow dr = (System.Data.DataRow)VHFlQ6DFJvSgGls47EmG(IyHc92DPe2OI83B9IGpW(xQqMdzqucUd.operatorsDS1), operatorNumber);
			// A missing row gives index 0, the same result as a value that matches no entry.
			if (dr == null)
				return 0;

			long purviewValue = Convert.ToInt64(dr[jnmVFSDPJKMRb7wS3rPY(185310)]);
			string purviewText = GetPurviewText(purviewValue);
			// Takes the first item whose text equals purviewText under a case-sensitive,
			// culture-aware compare.
			for (int i = 0; i < bOgMUVDPsgv.Items.Count; i++)
			{
				if (string.Compare(bOgMUVDPsgv.Items[i].ToString(), purviewText) == 0)
				{
					displayIndex = i;
					break;
				}
			}

			return displayIndex;
		}

		/// <summary>
		///     在权限集中查找与授权数值匹配的字符
		/// </summary>
		/// <param name="purviewValue">授权数值</param>
		/// <returns>
		///     如果存在的话，则返回与授权数值匹配的字符，否则返回空字符串
		/// </returns>
		private string GetPurviewText(long purviewValue)
		{
			string textString = "";
			string purviewKey = jnmVFSDPJKMRb7wS3rPY(551148) + VvJVLsDPx2LlMwSFrUVa(cT5TPODPuaG11fXdr5Le());

			// With no entry for the key, the result is the empty string.
			if (!PurviewList.ContainsKey(purviewKey))
				return textString;

			// The entry is a '|'-separated list of "text,number" pairs, such as "A,4|B,8"; a piece
			// without exactly one comma is skipped.
			string[] Authorities = PurviewList[purviewKey].ToString().Split('|');
			long authority = 0;
			for (int i = 0; i < Authorities.Length; i++)
			{
				string[] item = Authorities[i].Split(',');
				if (item.Length != 2)
					continue;

				authority = Convert.ToInt64(item[1]);
				// LGUMd2hDj6P receives the parsed number by reference and may change it before it
				// is compared; the first pair that matches wins.
				LGUMd2hDj6P(ref authority);
				if (purviewValue == authority)
				{
					textString = item[0];
					break;
				}
			}

			return textString;
		}

		private void ItemList_Click(object sender, System.EventArgs e)
		{
			UpdateSelectButtons();
		}

		private void SelectAll_Click(object sender, System.EventArgs e)
		{
			SetAllItemsChecked(ydvMUhJl1kZ, true);
			// Sets both buttons directly, as UpdateSelectButtons would when every item is checked.
			s7ZMUIwbIiO.Enabled = true;
			HvfMUt9WCMD.Enabled = false;
		}

		private void ClearAll_Click(object sender, System.EventArgs e)
		{
			SetAllItemsChecked(ydvMUhJl1kZ, false);
			HvfMUt9WCMD.Enabled = true;
			s7ZMUIwbIiO.Enabled = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			bool parantResult;
			// Returning true marks Ctrl+Tab as handled, so the base class and child controls never
			// process it.
			if (keyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Tab))
			{
				parantResult = true;
			}
			else
			{
				parantResult = base.ProcessCmdKey(ref msg, keyData);
			}

			return parantResult;
		}

		private void SetAllItemsChecked(System.Windows.Forms.CheckedListBox chkListBoxCtrl, bool blnChecked)
		{
			int i = 0;
			while (i < chkListBoxCtrl.Items.Count)
			{
				chkListBoxCtrl.SetItemChecked(i, blnChecked);
				i++;
			}
		}

		private void Options_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void UpdateSelectButtons()
		{
			bool blnChkSelAll;
			// An empty list leaves both buttons as they were.
			if (ydvMUhJl1kZ.Items.Count <= 0)
				return;
			blnChkSelAll = ydvMUhJl1kZ.CheckedItems.Count == ydvMUhJl1kZ.Items.Count;
			// s7ZMUIwbIiO is enabled while at least one item is checked, and HvfMUt9WCMD while not
			// all are; with 2 of 3 checked, both are enabled.
			s7ZMUIwbIiO.Enabled = !(ydvMUhJl1kZ.CheckedItems.Count <= 0);
			HvfMUt9WCMD.Enabled = !(blnChkSelAll);
		}

		private void ItemList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UpdateSelectButtons();
		}
    }
}
