/*
 * Drives the permission dialog's lists and buttons. It checks or clears whole checked lists, and
 * it enables add, remove, edit and delete from the current check counts and role selection. It
 * also copies a bit mask onto operatorList's checkboxes. A role's mask is parsed from the
 * PurviewList entry for PurviewKey() into originalValues. A single checked operator's mask comes
 * from its row in operatorSet's first table. The filterPattern item is left out of mask matching
 * and is set only by SetAllPurviewChecked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_frmPermission : Form
	{
		/// <summary>
		/// Reads the PurviewList entry as '|'-separated "name,value" pairs and returns the name of
		/// the first pair whose value, after ApplyPurviewFlags, equals l_mask. For example,
		/// "A,3|B,5" with l_mask 5 gives "B" if ApplyPurviewFlags leaves 5 as it is. It returns an
		/// empty string when the key is absent or nothing matches.
		/// </summary>
		string FormatPurviewLabel(long l_mask)
		{
			string s_txt = "";
			if ( !PurviewList.ContainsKey(PurviewKey()) ) return s_txt;
			string ss				= PurviewList[PurviewKey()].ToString();
			string[] s_arr			= ss.Split('|');
			string s_Name;
			string[] s_arr2;
			long l_value=0;
			for ( int i=0; i<s_arr.Length; i++ )
			{
				s_Name				= s_arr[i];
				s_arr2				= s_Name.Split(',');
				// Pairs that do not split into exactly two parts are skipped.
				if ( s_arr2.Length != 2 )	continue;
				// A non-numeric value makes Convert.ToInt64 throw instead of skipping the pair.
				l_value				= Convert.ToInt64(s_arr2[1]);
				ApplyPurviewFlags(ref l_value);
				if ( l_mask != l_value ) continue;
				s_txt				= s_arr2[0];
				break;
			}
			return s_txt;
		}

		void UpdateAddRemoveState( object sender, EventArgs e )
		{
			SetAllItemsChecked(permissionList,true);
			addButton.Enabled		= true;
			removeButton2.Enabled	= false;
		}

		void SetAllItemsChecked( CheckedListBox clstName, bool bFlag )
		{
			int i;
			for ( i=0; i<clstName.Items.Count; i++ )
				clstName.SetItemChecked( i, bFlag );
		}

		void SetButtonsForSelection( object sender, EventArgs e )
		{
			SetAllItemsChecked(permissionList,false);
			removeButton2.Enabled	= true;
			addButton.Enabled		= false;
		}
		
		/// <summary>
		/// Add is enabled when at least one item is checked, and remove is enabled unless every
		/// item is checked; an empty list leaves both buttons as they were.
		/// </summary>
		void f_ChangeState()
		{
			if( permissionList.Items.Count <= 0 )
				return ;

			if( permissionList.CheckedItems.Count <= 0 )
				addButton.Enabled	= false;
			else
				addButton.Enabled	= true;

			if( permissionList.CheckedItems.Count != permissionList.Items.Count )
				removeButton2.Enabled	= true;
			else
				removeButton2.Enabled	= false;
		}

		private void OnFormClosing(object __sender, CancelEventArgs __e){
		} //OnFormClosing

		void OnListChanged( object sender, EventArgs e )
		{
			f_ChangeState();	
		}

		private void OnListMouseUp(object __sender, MouseEventArgs __e){
			f_ChangeState();
		} //OnListMouseUp

		void RefreshRoleButtons( object sender, EventArgs e )
		{
			if( roleListBox.SelectedItem != null )
			{
				deleteButton.Enabled	= true;
				editButton.Enabled		= true;
			}
			else
			{
				deleteButton.Enabled	= false;
				editButton.Enabled		= false;
			}
		}

		void LoadPurviewItems()
		{
			// A role must be selected, since ToString is called on SelectedItem; an unknown role
			// gives mask 0, so every mask item ends up unchecked.
			SetOperatorFrm.operatorkind mask = (SetOperatorFrm.operatorkind)GetPurviewMask(roleListBox.SelectedItem.ToString());
			SetAllItemsChecked(operatorList, false);
			for ( int i=0; i<operatorList.Items.Count; i++ )
			{
				if ( operatorList.Items[i].ToString() == filterPattern ) continue;
				// An item is checked when its entryTable value shares any bit with the mask, so
				// each item other than filterPattern needs an entryTable entry.
				operatorList.SetItemChecked(i, (mask & (SetOperatorFrm.operatorkind)entryTable[operatorList.Items[i]]) != 0 );
			}
			statusLabel.Visible		= true;
			operatorCombo.Visible	= true;
			SetAllPurviewChecked(true);
			RemoveLastOperator();
		}

		void PopulateOperatorData()
		{
			// With several operators checked there is no single mask to show, so the operator view
			// is cleared and hidden.
			if( permissionList.CheckedItems.Count > 1 )
			{
				SetAllItemsChecked(operatorList, false);
				statusLabel.Visible		= false;
				operatorCombo.Visible	= false;
				return;
			}
			if( permissionList.CheckedItems.Count != 1 ) return;

			SetAllItemsChecked(operatorList, false);
			// Rows.Find looks up the checked operator by the table's primary key.
			DataRow dr = operatorSet.operatorsDS1.Tables[0].Rows.Find(permissionList.CheckedItems[0].ToString());
			if( dr == null ) return;

			SetOperatorFrm.operatorkind mask = (SetOperatorFrm.operatorkind)Convert.ToInt64(dr[K_MaskInDataSet]);
			for ( int i=0; i<operatorList.Items.Count; i++ )
			{
				if ( operatorList.Items[i].ToString() == filterPattern ) continue;
				operatorList.SetItemChecked(i, (mask & (SetOperatorFrm.operatorkind)entryTable[operatorList.Items[i]]) != 0 );
			}

			// Only a non-empty code other than K_Evadmin shows the combo and checks the
			// filterPattern item; otherwise both are hidden or cleared and the last combo entry is
			// selected.
			if( !string.IsNullOrEmpty(dr[K_operatorcode].ToString()) && !dr[K_operatorcode].ToString().Equals(K_Evadmin) )
			{
				statusLabel.Visible		= true;
				operatorCombo.Visible	= true;
				if( f_CountChkList(dr[K_operatorcode].ToString()) > CountChkList() )
					RemoveLastOperator();
				else
					operatorCombo.Text	= dr[K_operatorcode].ToString();
				SetAllPurviewChecked(true);
			}
			else
			{
				statusLabel.Visible		= false;
				operatorCombo.Visible	= false;
				SetAllPurviewChecked(false);
				RemoveLastOperator();
			}
		}

		void SetAllPurviewChecked( bool bFlag )
		{
			for ( int i=0; i<operatorList.Items.Count; i++ )
			{
				if ( operatorList.Items[i].ToString() != filterPattern ) continue;
				operatorList.SetItemChecked( i, bFlag );
			}
		}

		void RemoveLastOperator()
		{
			// With an empty combo the current selection is kept.
			if( operatorCombo.Items.Count < 1 ) return;
			operatorCombo.SelectedIndex = operatorCombo.Items.Count - 1;
		}

		long GetPurviewMask( string name )
		{
			BuildPurviewCache();
			if( !originalValues.ContainsKey(name) ) return 0;
			return Convert.ToInt64(originalValues[name]);
		}

		/// <summary>
		/// Creates originalValues on first use and reloads it from the PurviewList entry on every
		/// GetPurviewMask call, so the masks follow the current PurviewKey().
		/// </summary>
		void BuildPurviewCache()
		{
			if( originalValues == null )
				originalValues = new Hashtable();
			if( !PurviewList.ContainsKey(PurviewKey()) ) return;
			string ss = PurviewList[PurviewKey()].ToString();
			LoadPurviews(ref originalValues, ss);
		}
	}
}
