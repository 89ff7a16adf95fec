/*
 * Applies the role flags chosen in one checked list to the operators checked in another when the
 * dialog's event fires, after making sure some operator keeps the Administrator flag. The flags
 * are built by ORing the hashtable value of each checked role item, leaving out the EGBMU68LSig
 * item, which drives each operator's neverinactive column instead. When v8rMUFra0jU is unchecked,
 * the flags are compared with the selected template's value, and the user may save them as a new
 * template. Edits go straight into rows of xQqMdzqucUd.operatorsDS1, and RolesChanged is set from
 * the template and association state. DialogResult becomes OK unless Administrator is chosen
 * without Access.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Odbc;
using SolteTro.LR;
using SolteTro.LR.DataSet;

namespace SolteTro.LR.Dialog 
{
	public partial class frmPermission : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns true when the chosen role flags include Administrator, or when an operator left
        /// unchecked already has bit value 2 in its stored rights. Checked operators are not tested
        /// because OnDemoEvent overwrites their rights with the chosen flags.
        /// </summary>
        private bool HasAdministrator()
        {
            bool found = false;
            SetOperatorFrm.operatorkind roleKind = (SetOperatorFrm.operatorkind)GetRoleCheckState();
            if ((roleKind & SetOperatorFrm.operatorkind.Administrator) != 0)
            {
                found = true;
                return found;
            }

            ArrayList uncheckedOperators = GetUncheckedOperators();
            // With Administrator not chosen and every operator checked, every operator would lose
            // it, so the check fails.
            if (uncheckedOperators.Count == 0)
            {
                return false;
            }

            foreach (string operatorName in uncheckedOperators)
            {
                // Rows.Find looks up by the table's primary key; names missing from the table are
                // skipped.
                DataRow operatorRow = xQqMdzqucUd.operatorsDS1.Rows.Find(operatorName);
                if (operatorRow == null)
                {
                    continue;
                }
                // Only bit value 2 of the stored rights is tested; for example, rights 6 passes
                // and rights 5 does not.
                if ((Convert.ToInt64(operatorRow["rights"]) & 2L) == 0L)
                {
                    continue;
                }
                found = true;
                break;
            }
            return found;
        }

        /// <summary>
        /// Collects, in display order, the items whose box is unchecked; the list is empty when all
        /// are checked.
        /// </summary>
        private ArrayList GetUncheckedOperators()
        {
            ArrayList uncheckedItems = new ArrayList();
            for (int i = 0; i < this.ydvMUhJl1kZ.Items.Count; i++)
            {
                if (!this.ydvMUhJl1kZ.GetItemChecked(i))
                {
                    uncheckedItems.Add(this.ydvMUhJl1kZ.Items[i]);
                }
            }
            return uncheckedItems;
        }

        /// <summary>
        /// ORs the flag stored in CVyMU9fVXg7 for each checked role item, so two checked items
        /// mapped to 1 and 4 give 5, and no checked item gives None. EGBMU68LSig is skipped because
        /// it is saved to neverinactive, not to rights.
        /// </summary>
        private long GetRoleCheckState()
        {
            SetOperatorFrm.operatorkind operatorkind = SetOperatorFrm.operatorkind.None;
            for (int i = 0; i < this.a5PMUbeoKsq.Items.Count; i++)
            {
                if (!this.a5PMUbeoKsq.GetItemChecked(i) || this.a5PMUbeoKsq.Items[i].ToString() == EGBMU68LSig)
                {
                    continue;
                }
                operatorkind |= (SetOperatorFrm.operatorkind)CVyMU9fVXg7[this.a5PMUbeoKsq.Items[i]];
            }
            return ((long)operatorkind);
        }

        private void OnDemoEvent(object sender, EventArgs e)
		{
			long nCount, lPrevCount;
			MessageBoxButtons msgButton;
			DialogResult msgResult;
			string msg, caption;
			frmRoleRename frmRolesTemplates;
			string templateString;
			bool StatusOK;
			long roleStatus;
			short neverInActive;
		    int lngLoop;
		    string sOperator;
		    DataRow operatorRow;
		    SetOperatorFrm.operatorkind roleKind;

		    if (!HasAdministrator())
		    {
		        MessageBox.Show("At least one operator must keep administrator rights.");
		        return;
		    }

		    // The template comparison runs only while v8rMUFra0jU is unchecked; xk8Mdmd82fA gives
		    // the selected template's value, and LGUMd2hDj6P may adjust it before it is compared
		    // with the current flags.
		    if (!v8rMUFra0jU.Checked)
		    {
		        nCount = xk8Mdmd82fA(bOgMUVDPsgv.SelectedItem.ToString());
		        LGUMd2hDj6P(ref nCount);
		        lPrevCount = GetRoleCheckState();
		        if (nCount != lPrevCount)
		        {
		            msgButton = MessageBoxButtons.YesNo;
		            caption = "Permissions";
		            msg = "The selected rights no longer match the template. Save them as a new template?";
		            msgResult = MessageBox.Show(this, msg, caption, msgButton, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
		            if (msgResult != DialogResult.Yes)
		            {
		                // Declining checks v8rMUFra0jU, so the comparison is skipped on later
		                // runs.
		                v8rMUFra0jU.Checked = true;
		            }
		            else
		            {
		                // Prompts for a name until DhIMdesahfx accepts it together with the
		                // current flags as text; Cancel on the name dialog leaves the loop without
		                // saving.
		                while (true)
		                {
		                    frmRolesTemplates = new frmRoleRename();
		                    frmRolesTemplates.Text = "Template name";
		                    if (frmRolesTemplates.ShowDialog(this) != DialogResult.OK)
		                    {
		                        break;
		                    }
		                    templateString = frmRolesTemplates.tbName.Text.Trim();
		                    StatusOK = DhIMdesahfx(templateString, lPrevCount.ToString());
		                    if (StatusOK)
		                    {
		                        // After a successful save, diEMmfycain runs and then fFlMdJlK9pq
		                        // receives the new name.
		                        diEMmfycain();
		                        fFlMdJlK9pq(templateString);
		                        break;
		                    }
		                    MessageBox.Show("The template name could not be used.");
		                }
		            }
		        }
		    }

			roleStatus   = GetRoleCheckState();
			neverInActive = AEUMdsl3c3H();

            // Each checked operator found in the table gets the chosen rights; each column is
            // written only when its value differs.
            if (ydvMUhJl1kZ.CheckedItems.Count > 0)
            {
                for (lngLoop = 0; lngLoop < ydvMUhJl1kZ.Items.Count; lngLoop++)
                {
                    if (!ydvMUhJl1kZ.GetItemChecked(lngLoop))
                    {
                        continue;
                    }
                    sOperator = ydvMUhJl1kZ.Items[lngLoop].ToString();

                    operatorRow = xQqMdzqucUd.operatorsDS1.Rows.Find(sOperator);
                    if (operatorRow == null)
                    {
                        continue;
                    }

                    if (Convert.ToInt64(operatorRow["rights"]) != roleStatus)
                    {
                        operatorRow["rights"] = roleStatus;
                    }

                    // When EGBMU68LSig is listed, unchecking it clears neverinactive to 0, and
                    // checking it stores the value from AEUMdsl3c3H.
                    if (a5PMUbeoKsq.Items.Contains(EGBMU68LSig))
                    {
                        if (!a5PMUbeoKsq.GetItemChecked(a5PMUbeoKsq.Items.IndexOf(EGBMU68LSig)))
                        {
                            operatorRow["neverinactive"] = 0;
                        }
                        else if (Convert.ToInt16(operatorRow["neverinactive"]) != neverInActive)
                        {
                            operatorRow["neverinactive"] = neverInActive;
                        }
                    }

                    // The weekly and mileage fields are copied as raw text, and only when their
                    // flag is set.
                    if (W1OMUchHxIj == true)
                    {
                        if (operatorRow["weeklymileage"].ToString() != tESMKqQ5bgV.Text)
                        {
                            operatorRow["weeklymileage"] = tESMKqQ5bgV.Text;
                        }
                        if (operatorRow["weeklyoperator"].ToString() != nftMKM65Npf.Text)
                        {
                            operatorRow["weeklyoperator"] = nftMKM65Npf.Text;
                        }
                    }

                    if (WayMUMnyONf == true)
                    {
                        if (operatorRow["allocatemileage"].ToString() != SQLMUo0uh4G.Text)
                        {
                            operatorRow["allocatemileage"] = SQLMUo0uh4G.Text;
                        }
                        if (operatorRow["dailymileage"].ToString() != VZrMK6KbRBn.Text)
                        {
                            operatorRow["dailymileage"] = VZrMK6KbRBn.Text;
                        }
                    }
                }
            }

			// RolesChanged is true after a template change; otherwise it is the inverse of
			// IsAssociationUnchanged.
			if(TemplateChanged == true)
			{
				RolesChanged = true;
			}
			else if (IsAssociationUnchanged())
			{
				RolesChanged = false;
			}
			else
			{
				RolesChanged = true;
			}

			roleKind = (SetOperatorFrm.operatorkind)GetRoleCheckState();
			if ((roleKind & SetOperatorFrm.operatorkind.Administrator) != 0)
			{
				// Returning here leaves DialogResult unset, so the dialog stays open, but the row
				// values above have already been written.
				if ((roleKind & SetOperatorFrm.operatorkind.Access) == 0)
				{
					MessageBox.Show("Administrator rights require access rights as well.");
					return;
				}
				MessageBox.Show("The selected operators now have administrator rights.");
			}
            // Setting DialogResult on a modal form closes it with OK.
            this.DialogResult = DialogResult.OK;
		}		// OnButtonEvent

        /// <summary>
        /// Refreshes state through a12MddDoqUa, rebuilds the association from qGgMUEefMC7 through
        /// JKWMdUq6Qtm, and compares the result with rNQMUS00LAA. Equal counts plus every stored
        /// key found with the same string value means the two tables match; for example, {A:1}
        /// against {A:1, B:2} fails on count.
        /// </summary>
        private bool IsAssociationUnchanged()
        {
            a12MddDoqUa();
            Hashtable currentAssociation = new Hashtable();
            JKWMdUq6Qtm(ref currentAssociation, qGgMUEefMC7);
            if (rNQMUS00LAA.Count != currentAssociation.Count)
            {
                return false;
            }
            foreach (DictionaryEntry entry in rNQMUS00LAA)
            {
                if (!currentAssociation.ContainsKey(entry.Key))
                {
                    return false;
                }
                if (entry.Value.ToString() != currentAssociation[entry.Key].ToString())
                {
                    return false;
                }
            }
            return true;
        }
	} // class
} // namespace
