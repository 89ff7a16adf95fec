/*
 * Event handlers on this form keep the operator row for the selected tree node in
 * operatorsDS1.Operators in step with the dialog's controls. Each handler finds that row by the
 * node's text through FindOperatorByName, then reads or writes its SCOPES, CHANGEPASSWORD or
 * CONFIRMPASSWORD column or hands it to ApplyRowFilter. SCOPES holds OPS_ID values separated by
 * "|" with a leading and trailing "|". LoadOperatorScopes builds that list from overlapping
 * permissions and SaveCheckedOperators rebuilds it from the checked list. Every handler catches
 * and discards any exception, so a failure leaves controls and row as far as they had got.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{

	public partial class SetOperatorFrm : Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadOperatorScopes(object sender, EventArgs e)
		{
			try
			{
				// Both lists are enabled before the checks below, so they stay enabled even when
				// there is no selection or no matching row.
				checkedListBox3.Enabled = operatorCheckedList.Enabled = true;
				if (tvOList.SelectedNode == null)
				{
					return;
				}
				DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
				if (row == null)
				{
					return;
				}
				// Starting with "|" and appending id plus "|" wraps every id, e.g. ids 4 and 7
				// give "|4|7|". The test with "|" + id + "|" further down then matches 7 without
				// also matching 17.
				string scopes = "|";
				string[] ownPermissions = row["SCOPES_PERM"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				// Related rows are those whose OPVT_ID equals this row's OPS_ID, and CurrentRows
				// leaves out deleted rows.
				DataRow[] related = operatorsDS1.Operators.Select("OPVT_ID = " + row["OPS_ID"], "", DataViewRowState.CurrentRows);
				if (related != null && related.Length > 0)
				{
					foreach (DataRow other in related)
					{
						string[] otherPermissions = other["SCOPES_PERM"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
						// A related row joins the scope list once any non-"*" permission of this
						// row matches any non-"*" permission of it, and the search stops at that
						// first match. A "*" entry on either side never causes a match.
						bool shared = false;
						foreach (string own in ownPermissions)
						{
							if (shared)
							{
								break;
							}
							if (own != "*")
							{
								foreach (string permission in otherPermissions)
								{
									if (permission != "*" && PermissionsMatch(permission, own))
									{
										shared = true;
										break;
									}
								}
							}
						}
						if (shared)
						{
							scopes = scopes + other["OPS_ID"] + "|";
						}
					}
				}
				// The column is written only when the rebuilt list differs from the stored one.
				if (row["SCOPES"].ToString() != scopes)
				{
					row["SCOPES"] = scopes;
				}
				operatorCheckedList.Items.Clear();
				// The same related rows are queried again to fill the checked list.
				DataRow[] listed = operatorsDS1.Operators.Select("OPVT_ID = " + row["OPS_ID"], "", DataViewRowState.CurrentRows);
				if (listed != null && listed.Length > 0)
				{
					foreach (DataRow other in listed)
					{
						string id = other["OPS_ID"].ToString();
						// Ids in the scope list are added checked. Others are added unchecked only
						// when IsNauSiteIdValid returns false, otherwise they are left out.
						if (scopes.IndexOf("|" + id + "|") != -1)
						{
							operatorCheckedList.Items.Add(id, true);
						}
						else if (!IsNauSiteIdValid())
						{
							operatorCheckedList.Items.Add(id, false);
						}
					}
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateOperatorListEnabled(object sender, EventArgs e)
		{
			try
			{
				// The operator list can be edited only while allValuesRadioButton is checked.
				operatorCheckedList.Enabled = allValuesRadioButton.Checked;
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveCheckedOperators(object sender, EventArgs e)
		{
			try
			{
				if (tvOList.SelectedNode == null)
				{
					return;
				}
				DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
				if (row == null)
				{
					return;
				}
				// The format matches LoadOperatorScopes, and with nothing checked the result is
				// just "|".
				string scopes = "|";
				foreach (object item in operatorCheckedList.CheckedItems)
				{
					scopes = scopes + item.ToString() + "|";
				}
				if (row["SCOPES"].ToString() != scopes)
				{
					row["SCOPES"] = scopes;
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateFilterState(object sender, EventArgs e)
		{
			try
			{
				// Nothing happens unless the custom value mode is selected.
				if (!customValueRadioButton.Checked)
				{
					return;
				}
				NameBox.Enabled = NameRadio.Checked;
				bool valueEnabled;
				ValueBox.Enabled = valueEnabled = ValueRadio.Checked;
				ApplyValueState(valueEnabled);
				if (tvOList.SelectedNode == null)
				{
					return;
				}
				DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
				// The row may be null here. Each box is cleared before the null check, so the text
				// still empties when no row matches.
				if (!NameBox.Enabled)
				{
					NameBox.Text = "";
					if (row == null)
					{
						// When NameBox is disabled and there is no row, this return also skips
						// clearing ValueBox below.
						return;
					}
					if (row["CHANGEPASSWORD"] != null && !IsTextEmpty(row["CHANGEPASSWORD"].ToString()))
					{
						row["CHANGEPASSWORD"] = "";
					}
				}
				if (!ValueBox.Enabled)
				{
					ValueBox.Text = "";
					if (row == null)
					{
						return;
					}
					if (row["CONFIRMPASSWORD"] != null && !IsTextEmpty(row["CONFIRMPASSWORD"].ToString()))
					{
						row["CONFIRMPASSWORD"] = "";
					}
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshControlStates(object sender, EventArgs e)
		{
			try
			{
				bool enabled;
				// One radio button drives the value box, both labels and the name box together.
				ValueBox.Enabled = enabled = enabledRadio.Checked;
				ApplyValueState(enabled);
				descriptionLabel.Enabled = enabled;
				descriptionLabel2.Enabled = enabled;
				NameBox.Enabled = enabled;
				if (!enabledRadio.Checked)
				{
					string empty;
					// Turning the option off blanks both boxes and then any stored CHANGEPASSWORD
					// and CONFIRMPASSWORD values.
					ValueBox.Text = empty = "";
					NameBox.Text = empty;
					if (tvOList.SelectedNode == null)
					{
						return;
					}
					DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
					if (row == null)
					{
						return;
					}
					if (row["CHANGEPASSWORD"] != null && !IsTextEmpty(row["CHANGEPASSWORD"].ToString()))
					{
						row["CHANGEPASSWORD"] = "";
					}
					if (row["CONFIRMPASSWORD"] != null && !IsTextEmpty(row["CONFIRMPASSWORD"].ToString()))
					{
						row["CONFIRMPASSWORD"] = "";
					}
				}
				// The warning appears only while the option is on, the SearchTab page is showing
				// and at least one box is blank after trimming.
				if (!enabledRadio.Checked || mainTabControl.SelectedTab != SearchTab)
				{
					return;
				}
				if (IsTextEmpty(NameBox.Text.Trim()) || IsTextEmpty(ValueBox.Text.Trim()))
				{
					MessageBox.Show(GetSettingsSource(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearSelectedValue(object sender, EventArgs e)
		{
			try
			{
				if (tvOList.SelectedNode == null)
				{
					return;
				}
				DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
				if (row != null)
				{
					ApplyRowFilter(row);
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ValidateValueList(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				TextBox box = sender as TextBox;
				// A blank box passes validation.
				if (IsTextEmpty(box.Text.Trim()))
				{
					return;
				}
				string[] values = box.Text.Trim().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
				for (int index = 0; index < values.Length; index++)
				{
					if (!IsIpv4Address(values[index]))
					{
						ShowMessage(GetNetworkSource());
						// Setting Cancel stops validation from completing, which keeps focus in
						// the box, and the first bad entry ends the loop.
						e.Cancel = true;
						return;
					}
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RemoveSelectedOperator(object sender, EventArgs e)
		{
			try
			{
				if (tvOList.SelectedNode == null)
				{
					return;
				}
				DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operators, GetTreeNodeText(tvOList.SelectedNode));
				if (row != null)
				{
					ApplyRowFilter(row);
				}
			}
			catch
			{}
		}
	}
}
