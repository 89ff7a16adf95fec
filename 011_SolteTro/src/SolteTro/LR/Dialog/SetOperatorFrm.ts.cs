/*
 * Drives a form that edits the operators held in the operatorsDS1.Operator table.
 * RebuildOperatorTree fills tvOList with one node per matching row and selects the first node.
 * OnOperatorSelected, a tree selection handler, runs LoadOperatorSettings, which loads the
 * selected operator's row into the tabs and the check list. CustomMade.CustomMadeMethod holds
 * shared static models (mrrCurrentModel, molCurrentSelectDomainListOfUser) that each selection
 * replaces. The filter box uses the GetCurrentSession value as placeholder text, and while that
 * value is shown the tree is not rebuilt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperatorFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Uses the selected node's text as the operator key. With no selection the form is cleared
		/// and its tabs disabled; otherwise the matching row fills the controls. The outer catch
		/// passes any failure to LogException, so a fault partway through leaves the controls
		/// partly updated.
		/// </summary>
		void LoadOperatorSettings()
		{
			try
			{
				// This inner block has its own catch, so a failure here is only passed to
				// LogDebugText and the rest of the loading still runs.
				try
				{
					// Cleared first, so it ends up checked only when a matching admin model is
					// found below.
					enableCheckBox.Checked = false;
					if (IsMrrAndOperatorSite())
					{
						if (tvOList.SelectedNode != null)
						{
							// A fresh model carrying only the operator ID stays current when no
							// entry in mrrList matches; a match replaces it.
							CustomMade.CustomMadeMethod.mrrCurrentModel = new CustomMade.CustomMadeMethod.MrrSettingsModel();
							((CustomMade.CustomMadeMethod.MrrSettingsModel)CustomMade.CustomMadeMethod.mrrCurrentModel).MrrOperID = tvOList.SelectedNode.Text;
							foreach (CustomMade.CustomMadeMethod.MrrSettingsModel mrrCurrentModel in CustomMade.CustomMadeMethod.mrrList)
							{
								if (mrrCurrentModel.MrrOperID == tvOList.SelectedNode.Text)
								{
									CustomMade.CustomMadeMethod.mrrCurrentModel = mrrCurrentModel;
									if (IsMrrDepartmentAdmin(CustomMade.CustomMadeMethod.mrrCurrentModel))
									{
										enableCheckBox.Checked = true;
									}

									break;
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogDebugText(ex.ToString());
				}

				if (IsMolSite())
				{
					// If both site checks pass, this reset discards the earlier result, so only
					// the Mol admin check counts.
					enableCheckBox.Checked = false;
					if (tvOList.SelectedNode != null)
					{
						CustomMade.CustomMadeMethod.molCurrentSelectDomainListOfUser = new CustomMade.CustomMadeMethod.MolDomainListOfUser();
						((CustomMade.CustomMadeMethod.MolDomainListOfUser)CustomMade.CustomMadeMethod.molCurrentSelectDomainListOfUser).molOperID = tvOList.SelectedNode.Text;
						foreach (CustomMade.CustomMadeMethod.MolDomainListOfUser molDomainListOfUser in CustomMade.CustomMadeMethod.molSettingModel.molAllUserDomainList)
						{
							if (molDomainListOfUser.molOperID == tvOList.SelectedNode.Text)
							{
								CustomMade.CustomMadeMethod.molCurrentSelectDomainListOfUser = molDomainListOfUser;
								if (IsMolDepartmentAdmin(CustomMade.CustomMadeMethod.molCurrentSelectDomainListOfUser))
								{
									enableCheckBox.Checked = true;
								}

								break;
							}
						}
					}
				}

				if (tvOList.SelectedNode == null)
				{
					titleLabel.Text = captionLabel.Text = statusLabel2.Text = (string)GetDataSourceInfo();
					generalTabPage.Enabled = optionsTabPage.Enabled = domainTabPage.Enabled = false;
					allValuesRadioButton.Checked = true;
					// The checked indices are first copied to an array, so unchecking items does
					// not change the collection being walked.
					int[] checkedIndices = new int[operatorCheckedList.CheckedIndices.Count];
					operatorCheckedList.CheckedIndices.CopyTo(checkedIndices, 0);
					foreach (int index in checkedIndices)
						operatorCheckedList.SetItemChecked(index, false);
					if (filterComboBox.SelectedIndex < 0)
					{
						filterComboBox.SelectedIndex = 0;
					}
					else
					{
						RefreshOperatorList();
					}

					customValueRadioButton.Checked = true;
					NameBox.Text = "";
				}
				else
				{
					titleLabel.Text = captionLabel.Text = statusLabel2.Text =
						(string)FormatText(GetLoginInfo(), tvOList.SelectedNode.Text);
					DataRow row = (DataRow)FindOperatorByName(operatorsDS1.Operator, tvOList.SelectedNode.Text);
					if (row != null)
					{
						generalTabPage.Enabled = optionsTabPage.Enabled = domainTabPage.Enabled = true;
						allValuesRadioButton.Checked = true;
						operatorCheckedList.Items.Clear();
						// Lists the rows whose CBID equals this operator's COPER. Each one is
						// checked when its COPER occurs anywhere in this row's CCPR text; for
						// example, CCPR "A1,B2" checks A1 and B2. Matching is by substring.
						string temp2 = row["CCPR"].ToString();
						DataRow[] dr = operatorsDS1.Operator.Select("CBID=" + row["COPER"], "", DataViewRowState.CurrentRows);
						if ((dr != null) && (dr.Length > 0))
						{
							foreach (DataRow drow in dr)
							{
								string temp3 = drow["COPER"].ToString();
								if (temp2.IndexOf(temp3) != -1)
									operatorCheckedList.Items.Add(temp3, true);
								else
									operatorCheckedList.Items.Add(temp3, false);
							}
						}

						if (filterComboBox.SelectedIndex < 0)
						{
							filterComboBox.SelectedIndex = 0;
						}
						else
						{
							RefreshOperatorList();
						}

						NameBox.Text = row["CZYMM"].ToString();
						ValueBox.Text = row["CZHM"].ToString();
						// Both handlers are detached while the radio buttons are set in code, so
						// UpdateFilterState and RefreshControlStates do not fire on these changes;
						// they are reattached afterwards.
						customValueRadioButton.CheckedChanged -= new EventHandler(UpdateFilterState);
						enabledRadio.CheckedChanged -= new EventHandler(RefreshControlStates);
						// The enabled option is chosen when either NameBox or ValueBox holds text.
						// That choice then sets the enabled state of both boxes, the edit button
						// and both description labels.
						enabledRadio.Checked = !IsTextEmpty(NameBox.Text) || !IsTextEmpty(ValueBox.Text);
						customValueRadioButton.Checked = !enabledRadio.Checked;
						bool temp4 = enabledRadio.Checked;
						NameBox.Enabled = temp4;
						ValueBox.Enabled = temp4;
						SetEditButtonEnabled(temp4);
						descriptionLabel2.Enabled = temp4;
						descriptionLabel.Enabled = temp4;
						customValueRadioButton.CheckedChanged += new EventHandler(UpdateFilterState);
						enabledRadio.CheckedChanged += new EventHandler(RefreshControlStates);
					}
				}
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// Reloads the operators and shows the second tab; any exception is discarded.
		/// </summary>
		void ResetTabSelection(object sender, System.EventArgs e)
		{
			try
			{
				InitializeOperators();
				mainTabControl.SelectedIndex = 1;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Pending data set changes or hasUnsavedChanges trigger a Yes/No prompt. A Yes answer
		/// clicks closeButton and cancels this close.
		/// </summary>
		void ConfirmClose(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				System.Data.DataSet operatorDataset = operatorsDS1.GetChanges();
				if (operatorDataset != null || hasUnsavedChanges)
				{
					if (ShowMessageDialog(this, GetDepartmentList(), GetSiteList(), MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						closeButton.PerformClick();
						e.Cancel = true;
					}
				}
			}
			catch
			{
			}
		}

		void OnFilterTextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// When the box holds the placeholder value, it is emptied so the user starts
				// typing from blank.
				if (filterTextBox.Text == (string)GetCurrentSession())
				{
					filterTextBox.Text = "";
				}
			}
			catch
			{
			}
		}

		void OnFilterValidated(object sender, System.EventArgs e)
		{
			try
			{
				// An empty box gets the placeholder value back, which pairs with
				// OnFilterTextChanged.
				if (filterTextBox.Text == "")
				{
					filterTextBox.Text = (string)GetCurrentSession();
				}
			}
			catch
			{
			}
		}

		void RebuildOperatorTree(object sender, System.EventArgs e)
		{
			try
			{
				// Skips rebuilding while the placeholder is shown, so the placeholder never acts
				// as a filter.
				if (TextEquals(filterTextBox.Text, GetCurrentSession()))
				{
					return;
				}

				if (operatorsDS1.Operator.Rows.Count <= 0)
				{
					return;
				}

				tvOList.Nodes.Clear();
				// Nodes are added between BeginUpdate and EndUpdate, so the tree repaints once.
				tvOList.BeginUpdate();
				DataRow[] rows;
				// With no filter text all current rows are taken; otherwise only rows whose
				// COPERTYPE equals the ToLikeSqlText form of the text are taken.
				if (IsTextEmpty(filterTextBox.Text))
				{
					rows = operatorsDS1.Operator.Select("", "OKIND<> 0 OR OKIND IS NULL", DataViewRowState.CurrentRows);
				}
				else
				{
					rows = operatorsDS1.Operator.Select(" (COPERTYPE=" + ToLikeSqlText(filterTextBox.Text) + ")",
						"OKIND<> 0 OR OKIND IS NULL");
				}

				foreach (DataRow row in rows)
				{
					TreeNode node = new TreeNode();
					node.Name = row["COPER"].ToString();
					// The 2 bit of OKIND marks a group. For example, OKIND 3 has it set and gets
					// image 0 and the GetCurrentSession2 tooltip, while OKIND 1 gets image 1 and
					// no tooltip.
					bool isGroup = (ParseLongValue(row["OKIND"]) & 2L) != 0L;
					node.ImageIndex = isGroup ? 0 : 1;
					node.SelectedImageIndex = isGroup ? 0 : 1;
					node.ToolTipText = isGroup ? (string)GetCurrentSession2() : "";
					node.Tag = row["COPER"].ToString();
					node.Text = row["COPER"].ToString();
					tvOList.Nodes.Add(node);
				}

				tvOList.EndUpdate();
				if (tvOList.Nodes.Count <= 0)
				{
					return;
				}

				// After the first node is selected, the highlight colours are applied to it
				// directly.
				tvOList.SelectedNode = tvOList.Nodes[0];
				if (tvOList.SelectedNode == null)
				{
					return;
				}

				tvOList.SelectedNode.ForeColor = GetHighlightTextColor();
				tvOList.SelectedNode.BackColor = GetHighlightColor();
			}
			catch
			{
			}
		}

		void OnOperatorSelected(object sender, TreeViewEventArgs e)
		{
			try
			{
				LoadOperatorSettings();
			}
			catch
			{
			}
		}

		void OnOperatorSelecting(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				// Before the selection moves, the old node's colours are reset to the default back
				// colour and GetBlackColor text.
				if (tvOList.SelectedNode != null)
				{
					tvOList.SelectedNode.BackColor = Color.Empty;
					tvOList.SelectedNode.ForeColor = GetBlackColor();
				}
			}
			catch
			{
			}
		}

		void OnOperatorNodeExpanding(object sender, EventArgs e)
		{
			try
			{
				// Reapplies the highlight colours to the selected node.
				if (tvOList.SelectedNode != null)
				{
					tvOList.SelectedNode.BackColor = GetHighlightColor();
					tvOList.SelectedNode.ForeColor = GetHighlightTextColor();
				}
			}
			catch
			{
			}
		}
	}
}
