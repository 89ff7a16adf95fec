/*
 * Saves the permission dialog's settings. If the selected role's mask differs from the flags built
 * from the controls, the user can save them as a new role or check allowAllCheck. The flags,
 * operator code and text fields are then written into every checked row of the OperatorsRights
 * table. RolesChanged is set, and the flag bits are checked before the dialog closes with OK.
 * HasUnsavedChanges compares a reloaded table with originalValues, and ToggleAccessBits adjusts
 * two mask bits from the radio buttons.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_frmPermission : System.Windows.Forms.Form
	{
		private void OnSaveClicked(object sender, System.EventArgs e)
		{
			if(!ValidateSelection())
			{
				MessageBox.Show("Please select a valid item.");
				return;
			}
			if(!allowAllCheck.Checked)
			{
				// The role's stored mask plus ApplyPurviewFlags is compared with the flags
				// currently built from the controls.
				long purview=GetPurviewMask(roleListBox.SelectedItem.ToString());
				ApplyPurviewFlags(ref purview);
				long current=BuildOperatorFlags();
				if(purview!=current)
				{
					DialogResult result=MessageBox.Show(this,"The settings differ from the selected role. Save them as a new role?","Permission",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
					if(result==DialogResult.Yes)
					{
						// Asks for a name again after each failed add, and stops only on success
						// or when the name dialog is cancelled.
						while(true)
						{
							RoleRenameFrm frmRole=new RoleRenameFrm();
							frmRole.Text="New role";
							if(frmRole.ShowDialog(this)!=DialogResult.OK)
								break;
							string strRoleName=frmRole.tbName.Text.Trim();
							if(TryAddPurview(strRoleName,current.ToString()))
							{
								LoadPermissions();
								ContainsItem(strRoleName);
								break;
							}
							MessageBox.Show("The role could not be added.");
						}
					}
					else
					{
						allowAllCheck.Checked=true;
					}
				}
			}

			// Flags are rebuilt here so the rows get the same value whichever branch ran above.
			long flags=BuildOperatorFlags();
			short code=GetOperatorCode();
			if(permissionList.CheckedItems.Count>0)
			{
				for(int i=0;i<permissionList.Items.Count;i++)
				{
					if(!permissionList.GetItemChecked(i))
						continue;
					string strName=permissionList.Items[i].ToString();
					// Find looks up by primary key, and checked names with no matching row are
					// skipped.
					DataRow dr=operatorSet.operatorsDS1.Tables["OperatorsRights"].Rows.Find(strName);
					if(dr==null)
						continue;
					if(Convert.ToInt64(dr["Rights"])!=flags)
						dr["Rights"]=flags;
					// When the filterPattern item exists but is unchecked, OperatorCode is reset
					// to 0 instead of the combo's code.
					if(operatorList.Items.Contains(filterPattern))
					{
						if(!operatorList.GetItemChecked(operatorList.Items.IndexOf(filterPattern)))
							dr["OperatorCode"]=0;
						else if(Convert.ToInt16(dr["OperatorCode"])!=code)
							dr["OperatorCode"]=code;
					}
					if(isLoaded)
					{
						if(dr["Code"].ToString()!=codeTextBox.Text)
							dr["Code"]=codeTextBox.Text;
						if(dr["ShortCode"].ToString()!=codeBox.Text)
							dr["ShortCode"]=codeBox.Text;
					}
					if(isReadOnly)
					{
						if(dr["Name"].ToString()!=nameTextBox.Text)
							dr["Name"]=nameTextBox.Text;
						if(dr["Description"].ToString()!=descriptionBox.Text)
							dr["Description"]=descriptionBox.Text;
					}
				}
			}

			// HasUnsavedChanges returns true when the values match, so RolesChanged is false only
			// when the template is unchanged and the values are identical.
			if(TemplateChanged)
				RolesChanged=true;
			else if(HasUnsavedChanges())
				RolesChanged=false;
			else
				RolesChanged=true;

			SetOperatorFrm.operatorkind user_right=(SetOperatorFrm.operatorkind)BuildOperatorFlags();
			if((user_right&SetOperatorFrm.operatorkind.k2)!=0)
			{
				// Returning here leaves DialogResult unset, so the form stays open.
				if((user_right&SetOperatorFrm.operatorkind.k1)==0)
				{
					MessageBox.Show("These permissions cannot be saved.");
					return;
				}
				MessageBox.Show("The permissions have been saved.");
			}
			this.DialogResult=System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Returns true only when the reloaded table has the same count, keys and string values as
		/// originalValues.
		/// </summary>
		private bool HasUnsavedChanges()
		{
			BuildPurviewCache();
			Hashtable htCurrent=new Hashtable();
			LoadPurviews(ref htCurrent,hashKey);
			if(originalValues.Count!=htCurrent.Count)
				return false;
			foreach(DictionaryEntry ht in originalValues)
			{
				if(!htCurrent.ContainsKey(ht.Key))
					return false;
				if(ht.Value.ToString()!=htCurrent[ht.Key].ToString())
					return false;
			}
			return true;
		}

		private short GetOperatorCode()
		{
			short code=0;
			// A null selection gives 0, and a non-numeric value makes short.Parse throw.
			if(operatorCombo.SelectedValue!=null)
				code=short.Parse(operatorCombo.SelectedValue.ToString());
			return code;
		}

		/// <summary>
		/// For example, full access turns 0x80000001 into 0x20001. With no radio button checked,
		/// iMenu is left unchanged.
		/// </summary>
		private void ToggleAccessBits(ref long iMenu)
		{
			if(radioFullAccess.Checked)
			{
				if((iMenu&0x80000000L)>0)
					iMenu^=0x80000000L;
				iMenu|=0x20000L;
			}
			else if(radioReadOnly.Checked)
			{
				if((iMenu&0x20000L)>0)
					iMenu^=0x20000L;
				iMenu|=0x80000000L;
			}
			else if(radioEditable.Checked)
			{
				if((iMenu&0x80000000L)>0)
					iMenu^=0x80000000L;
				if((iMenu&0x20000L)>0)
					iMenu^=0x20000L;
			}
		}
	}
}
