/*
 * Event handlers that copy edits from the form's controls into the DataRow of
 * operatorsData.V_DistObject that Global.GetDataRow returns for the text of the item selected in
 * ItemList. Each handler that needs a row returns early when nothing is selected or no row comes
 * back. RefreshCheckStates stores the active flag in DetainGoAway, sets which checkboxes are
 * enabled from IsAllSelected and IsEditing, and then checks boxes from substrings of the row's
 * DetainReceiveMsg. MoveItemUp swaps two list entries and renumbers DetainGoAway, the same column
 * RefreshCheckStates writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Global = SolteTro.ReceptionCM.Global;
namespace SolteTro.LR.Dialog
{
	public partial class SetDistributeFrm : Form
	{
		private void ApplyNameChange(object sender, EventArgs e)
		{
			if (this.ItemList.SelectedItem == null)
			{
				return;
			}
			string text = this.ItemList.SelectedItem.ToString();
			DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, text);
			if (dataRow == null)
			{
				return;
			}
			// Writes PoliceNote as well, so this column is set both from here and from
			// ApplyDescriptionChange.
			dataRow["PoliceNote"] = this.ContactTextBox.Text;
		}
		private void RefreshCheckStates(object sender, EventArgs e)
		{
			if (this.ItemList.SelectedItem == null)
			{
				return;
			}
			string text = this.ItemList.SelectedItem.ToString();
			DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, text);
			// With no matching row, every dependent checkbox is disabled before returning.
			if (dataRow == null)
			{
				this.AllCheckBox.Enabled = false;
				this.ApprovedCheck.Enabled = false;
				this.DeleteCheckBox.Enabled = false;
				this.ListCheckBox.Enabled = false;
				this.FooterCheck.Enabled = false;
				this.HeaderCheck.Enabled = false;
				this.BorderCheck.Enabled = false;
				this.AdminCheckBox.Enabled = false;
				return;
			}
			// A checked ActiveCheck stores 0 and an unchecked one stores 1. A row holding 0 takes
			// part in MoveItemUp's renumbering, and a row holding 1 is skipped there.
			dataRow["DetainGoAway"] = this.ActiveCheck.Checked ? 0 : 1;
			// The first six boxes are usable only in IsAllSelected mode, and DeleteCheckBox and
			// ListCheckBox only in IsEditing mode, and none of them while ActiveCheck is checked.
			bool flag = this.IsAllSelected && !this.ActiveCheck.Checked;
			this.AllCheckBox.Enabled = flag;
			this.ApprovedCheck.Enabled = flag;
			this.FooterCheck.Enabled = flag;
			this.HeaderCheck.Enabled = flag;
			this.BorderCheck.Enabled = flag;
			this.AdminCheckBox.Enabled = flag;
			bool flag2 = this.IsEditing && !this.ActiveCheck.Checked;
			this.DeleteCheckBox.Enabled = flag2;
			this.ListCheckBox.Enabled = flag2;
			// Outside both modes only the enabled states change, and DetainReceiveMsg and the
			// check states are left as they are.
			if (!this.IsAllSelected && !this.IsEditing)
			{
				return;
			}
			if (this.ActiveCheck.Checked)
			{
				// Turning ActiveCheck on clears the stored text, so a later unchecked refresh goes
				// to the empty branch below.
				dataRow["DetainReceiveMsg"] = "";
				return;
			}
			if (string.IsNullOrEmpty(dataRow["DetainReceiveMsg"].ToString()))
			{
				// An empty DetainReceiveMsg sets every box and Has flag to IsAllSelected, so in
				// all-selected mode everything starts checked.
				this.AllCheckBox.Checked = this.IsAllSelected;
				this.ApprovedCheck.Checked = this.IsAllSelected;
				this.HeaderCheck.Checked = this.IsAllSelected;
				this.FooterCheck.Checked = this.IsAllSelected;
				this.BorderCheck.Checked = this.IsAllSelected;
				this.AdminCheckBox.Checked = this.IsAllSelected;
				this.HasSymbols = this.IsAllSelected;
				this.HasDecimal = this.IsAllSelected;
				this.HasLetters = this.IsAllSelected;
				this.HasSpaces = this.IsAllSelected;
				this.sJwcS14KYCE = this.IsAllSelected;
				this.HasDigits = this.IsAllSelected;
				this.HasPrefix = this.IsAllSelected;
				this.DeleteCheckBox.Enabled = this.IsEditing;
				this.ListCheckBox.Enabled = this.IsEditing;
				return;
			}
			string value = dataRow["DetainReceiveMsg"].ToString();
			// Each flag is a plain substring test. "1" matches any 1 anywhere in the text, so the
			// text "DetainTelCount1" checks BorderCheck, FooterCheck and ListCheckBox.
			this.HasPrefix = value.IndexOf("DetainExplosionSubstance") > -1;
			this.HasDigits = value.IndexOf("DetainEruiptToolState") > -1;
			this.sJwcS14KYCE = value.IndexOf("DetainVehicleInterror") > -1;
			this.HasSpaces = value.IndexOf("DetainStayhome") > -1;
			this.HasLetters = value.IndexOf("DetainVehicleCheck") > -1;
			this.HasDecimal = value.IndexOf("DetainVehicleSearch") > -1;
			this.HasSymbols = value.IndexOf("2") > -1;
			this.BorderCheck.Checked = value.IndexOf("DetainTelCount") > -1;
			this.FooterCheck.Checked = value.IndexOf("1") > -1;
			this.HeaderCheck.Checked = value.IndexOf("w") > -1;
			// ListCheckBox needs both substrings, while BorderCheck and FooterCheck each need only
			// one.
			this.ListCheckBox.Checked = value.IndexOf("DetainTelCount") > -1 && value.IndexOf("1") > -1;
			this.DeleteCheckBox.Checked = value.IndexOf("w") > -1;
			this.ApprovedCheck.Checked = value.IndexOf("DetainGoInter") > -1;
			this.AdminCheckBox.Checked = value.IndexOf("DetainGoAway") > -1;
			this.AllCheckBox.Checked = value.IndexOf("DetainWatchPlace") > -1;
		}
		private void ApplyDescriptionChange(object sender, EventArgs e)
		{
			if (this.ItemList.SelectedItem == null)
			{
				return;
			}
			// The enabled states are set before the row lookup, so the text boxes follow
			// PrimaryCheck even when no row is found.
			bool flag = !this.PrimaryCheck.Checked;
			this.ContactTextBox.Enabled = flag;
			this.DescriptionBox.Enabled = flag;
			string text = this.ItemList.SelectedItem.ToString();
			DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, text);
			if (dataRow == null)
			{
				return;
			}
			if (!this.PrimaryCheck.Checked)
			{
				dataRow["DetainTelCount"] = this.DescriptionBox.Text;
				dataRow["PoliceNote"] = this.ContactTextBox.Text;
			}
			else
			{
				// A checked PrimaryCheck clears both columns to DBNull instead of empty strings.
				dataRow["DetainTelCount"] = DBNull.Value;
				dataRow["PoliceNote"] = DBNull.Value;
			}
		}
		private void ApplyValueChange(object sender, EventArgs e)
		{
			if (this.ItemList.SelectedItem == null)
			{
				return;
			}
			// Follows the same pattern as ApplyDescriptionChange, with ActiveCheckBox deciding
			// between the text values and DBNull.
			bool flag = !this.ActiveCheckBox.Checked;
			this.AddressTextBox.Enabled = flag;
			this.CodeBox.Enabled = flag;
			string text = this.ItemList.SelectedItem.ToString();
			DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, text);
			if (dataRow == null)
			{
				return;
			}
			if (!this.ActiveCheckBox.Checked)
			{
				dataRow["DetainPoliceNote"] = this.CodeBox.Text;
				dataRow["DetainVehicleCheck"] = this.AddressTextBox.Text;
			}
			else
			{
				dataRow["DetainPoliceNote"] = DBNull.Value;
				dataRow["DetainVehicleCheck"] = DBNull.Value;
			}
		}
		private void OnItemChanged(object sender, EventArgs e)
		{
			if (this.ItemList.SelectedItem == null)
			{
				return;
			}
			string text = this.ItemList.SelectedItem.ToString();
			DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, text);
			// The note is copied into DateInfo only while IsReadOnly is true.
			if (dataRow == null || !this.IsReadOnly)
			{
				return;
			}
			dataRow["DateInfo"] = this.NoteTextBox.Text;
		}
		private void OnValidatingQuantity(object sender, CancelEventArgs e)
		{
			// The text is trimmed first: "  " becomes "", which is then replaced by "0", and "00"
			// or "-0" parse to zero and also become "0".
			this.NoteTextBox.Text = this.NoteTextBox.Text.Trim();
			int number;
			if (string.IsNullOrEmpty(this.NoteTextBox.Text) || (int.TryParse(this.NoteTextBox.Text.Trim(), out number) && number == 0))
			{
				this.NoteTextBox.Text = "0";
			}
			int value;
			// Text that is not a whole number, such as "abc" or "1.5", cancels validation so focus
			// stays in the box. "007" passes unchanged.
			if (!int.TryParse(this.NoteTextBox.Text, out value))
			{
				e.Cancel = true;
			}
		}
		private void MoveItemUp(object sender, EventArgs e)
		{
			int selectedIndex = this.ItemList.SelectedIndex;
			// The first item (index 0) or no selection (index -1) cannot move up.
			if (selectedIndex <= 0)
			{
				return;
			}
			object item = this.ItemList.Items[selectedIndex];
			object previous = this.ItemList.Items[selectedIndex - 1];
			this.ItemList.Items[selectedIndex - 1] = item;
			this.ItemList.Items[selectedIndex] = previous;
			this.ItemList.SelectedIndex = selectedIndex - 1;
			// After the swap, rows are walked in the new list order. Each row whose DetainGoAway
			// is zero or below gets -1, -2, and so on, and positive values are skipped. For
			// example, values 0, 1, 0 become -1, 1, -2.
			int order = -1;
			for (int i = 0; i < this.ItemList.Items.Count; i++)
			{
				DataRow dataRow = (DataRow)Global.GetDataRow(this.operatorsData.V_DistObject, this.ItemList.Items[i].ToString());
				if (dataRow == null)
				{
					continue;
				}
				if (Convert.ToInt32(dataRow["DetainGoAway"]) > 0)
				{
					continue;
				}
				dataRow["DetainGoAway"] = order;
				order--;
			}
		}
	}
}
