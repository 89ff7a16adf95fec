/*
 * Event handlers for a form that edits rows of the "tblVite" table in operatorsData, keyed by the
 * value selected in ItemList. ApplyRowState finds the selected row by primary key and copies its
 * fields into text boxes and check boxes, working out check states from substrings of the row's
 * smsSetting text. The Sync handlers go the other way, each writing one control's text back into
 * one column of the same row. ApplyRowState and the Sync handlers return early when nothing is
 * selected or no row matches, and ValidateQuantity can cancel leaving the quantity box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm : System.Windows.Forms.Form
    {
		private void ApplyRowState(object sender, System.EventArgs e)
		{
			DataRow rowTemp;
			string smsTypeSetting;
			string rowIndex;
			bool isLockAll;

			// With nothing selected, the controls are reset through LoadControlState and no row is
			// read.
			if ((ItemList.SelectedIndex < 0))
			{
				LoadControlState();
				return;
			}

			// Only on the third tab is PrimaryCheck hidden, when the selected value followed by a
			// comma occurs in the customer's recvDomains text, e.g. value "12" in "5,12,".
			if (MainTabs.SelectedIndex == 2)
			{
				try
				{
					JObject domainInfo = PublicData.customerRecvDomainInfo;
					string domainList = domainInfo["recvDomains"].ToString();
					PrimaryCheck.Visible = !domainList.Contains(ItemList.SelectedValue.ToString() + ",");
				}
				catch (Exception)
				{
					PrimaryCheck.Visible = true;
				}
			}

			rowIndex = ItemList.SelectedValue.ToString();

			// Rows.Find looks up by the table's primary key, so the list's value must be that key.
			rowTemp = operatorsData.Tables["tblVite"].Rows.Find(rowIndex);

			if (rowTemp == null)
			{
				LoadControlState();
				return;
			}

			HeaderLabel.Text = Application.ProductName + rowIndex;

			Nincg9AiEjU.Text = rowTemp["limitMsgLength"].ToString();

			// A sendCount of zero or less checks ActiveCheck, which later disables all eight
			// option boxes.
			ActiveCheck.Checked = Convert.ToInt32(rowTemp["sendCount"]) <= 0;

			if (IsAllSelected)
			{
				DescriptionLabel.Text = HeaderLabel.Text;
				TitleLabel.Text = HeaderLabel.Text;

				DistributeTab.Enabled = true;
				BasicTab.Enabled = true;
				AdvancedTab.Enabled = true;

				CodeBox.Text = rowTemp["viteSpeciesName"].ToString();
				DescriptionBox.Text = rowTemp["viteName"].ToString();
				AddressTextBox.Text = rowTemp["ProvinceVite_ID"].ToString();
				ContactTextBox.Text = rowTemp["sendConfirmResult"].ToString();

				// Each box is checked only when both of its two columns are empty.
				ActiveCheckBox.Checked = string.IsNullOrEmpty(rowTemp["viteSpeciesName"].ToString()) && string.IsNullOrEmpty(rowTemp["ProvinceVite_ID"].ToString());
				PrimaryCheck.Checked = string.IsNullOrEmpty(rowTemp["viteName"].ToString()) && string.IsNullOrEmpty(rowTemp["sendConfirmResult"].ToString());
			}

			// In all-selected mode this flag never locks the options; otherwise they lock whenever
			// editing is off.
			isLockAll = IsAllSelected ? false : !IsEditing;

			if (isLockAll || ActiveCheck.Checked)
			{
				AllCheckBox.Enabled = false;
				ApprovedCheck.Enabled = false;
				DeleteCheckBox.Enabled = false;
				ListCheckBox.Enabled = false;
				HeaderCheck.Enabled = false;
				FooterCheck.Enabled = false;
				BorderCheck.Enabled = false;
				AdminCheckBox.Enabled = false;
			}
			else
			{
				AllCheckBox.Enabled = IsAllSelected;
				ApprovedCheck.Enabled = IsAllSelected;
				HeaderCheck.Enabled = IsAllSelected;
				FooterCheck.Enabled = IsAllSelected;
				BorderCheck.Enabled = IsAllSelected;
				AdminCheckBox.Enabled = IsAllSelected;
				ListCheckBox.Enabled = IsEditing;

				// An empty smsSetting means every option is on: all eight boxes checked and all
				// seven flags set.
				if (string.IsNullOrEmpty(rowTemp["smsSetting"].ToString()))
				{
					AllCheckBox.Checked = true;
					ApprovedCheck.Checked = true;
					DeleteCheckBox.Checked = true;
					ListCheckBox.Checked = true;
					HeaderCheck.Checked = true;
					FooterCheck.Checked = true;
					BorderCheck.Checked = true;
					AdminCheckBox.Checked = true;

					HasSymbols = true;
					HasDecimal = true;
					HasLetters = true;
					HasSpaces = true;
					sJwcS14KYCE = true;
					HasDigits = true;
					HasPrefix = true;
				}
				else
				{
					// Each flag or box is true when its keyword occurs anywhere in smsSetting.
					// HeaderCheck and DeleteCheckBox share one keyword, and ListCheckBox needs
					// two, so "startingMaster,enableSend" checks BorderCheck and AdminCheckBox but
					// leaves ListCheckBox unchecked.
					smsTypeSetting = rowTemp["smsSetting"].ToString();

					HasPrefix = smsTypeSetting.IndexOf("hasPrefix") > -1;
					HasDigits = smsTypeSetting.IndexOf("hasDigits") > -1;
					sJwcS14KYCE = smsTypeSetting.IndexOf("saleLogSendReceiveOK") > -1;
					HasSpaces = smsTypeSetting.IndexOf("hasSpaces") > -1;
					HasLetters = smsTypeSetting.IndexOf("hasLetters") > -1;
					HasDecimal = smsTypeSetting.IndexOf("hasDecimal") > -1;
					HasSymbols = smsTypeSetting.IndexOf("hasSymbols") > -1;

					BorderCheck.Checked = (smsTypeSetting.IndexOf("startingMaster") > -1);
					FooterCheck.Checked = (smsTypeSetting.IndexOf("zeroNoPaidBackground") > -1);
					HeaderCheck.Checked = (smsTypeSetting.IndexOf("isBackgroundEmptyProduct") > -1);
					ListCheckBox.Checked = smsTypeSetting.IndexOf("startingMaster") > -1 && smsTypeSetting.IndexOf("zeroNoPaidBackground") > -1;
					DeleteCheckBox.Checked = (smsTypeSetting.IndexOf("isBackgroundEmptyProduct") > -1);
					ApprovedCheck.Checked = (smsTypeSetting.IndexOf("msgTypeManual") > -1);
					AdminCheckBox.Checked = (smsTypeSetting.IndexOf("enableSend") > -1);
					AllCheckBox.Checked = (smsTypeSetting.IndexOf("isMasterModeSending") > -1);
				}
			}

			// The report fields below are filled only in read-only mode.
			if (!IsReadOnly)
			{
				return;
			}

			FooterLabel.Text = HeaderLabel.Text;

			ReportTab.Enabled = true;

			// An empty remark is shown as "(none)".
			NoteTextBox.Text = string.IsNullOrEmpty(rowTemp["remark"].ToString()) ? "(none)" : rowTemp["remark"].ToString();
        }
		private void ValidateQuantity(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int d;

			// The trimmed text is written back, so the box shows it trimmed before it is checked.
			Nincg9AiEjU.Text = Nincg9AiEjU.Text.Trim();

			if (string.IsNullOrEmpty(Nincg9AiEjU.Text))
			{
				Nincg9AiEjU.Text = "0(#-#####-#######)";
			}

			// Setting e.Cancel keeps focus in the box until its text parses as an int, e.g. "42"
			// passes but "4.2" does not.
			if (!int.TryParse(Nincg9AiEjU.Text, out d))
			{
				e.Cancel = true;
			}
        }
		private void SyncQuantityToRow(object sender, System.EventArgs e)
		{
			string rowIndex;
			DataRow rowTemp;
			bool isEmptyRow;

			if ((ItemList.SelectedValue == null))
			{
				
				return;
			}

			// Concatenating with "" gives the string form of the selected value for the key
			// lookup.
			rowIndex = ""+ItemList.SelectedValue;

			
			rowTemp = operatorsData.Tables["tblVite"].Rows.Find(rowIndex);

			isEmptyRow = (rowTemp == null);

			if (isEmptyRow)
			{
				
				return;
			}


			// Writes the box's text into the same column ApplyRowState reads it from.
			rowTemp["limitMsgLength"] = Nincg9AiEjU.Text;
        }
		private void SyncDescriptionToRow(object sender, System.EventArgs e)
		{
			string rowIndex;
			DataRow rowTemp;
			bool isEmptyRow;

			if ((ItemList.SelectedValue == null))
			{
				
				return;
			}

			rowIndex = "" + ItemList.SelectedValue;

			
			rowTemp = operatorsData.Tables["tblVite"].Rows.Find(rowIndex);

			isEmptyRow = (rowTemp == null);

			if (isEmptyRow)
			{
				
				return;
			}


			// CodeBox maps to viteSpeciesName, the same pairing ApplyRowState uses when loading.
			rowTemp["viteSpeciesName"] = CodeBox.Text;
        }
		private void SyncAddressToRow(object sender, System.EventArgs e)
		{
			string rowIndex;
			DataRow rowTemp;
			bool isEmptyRow;

			if ((ItemList.SelectedValue == null))
			{
				
				return;
			}


			rowIndex = "" + ItemList.SelectedValue;

			
			rowTemp = operatorsData.Tables["tblVite"].Rows.Find(rowIndex);

			isEmptyRow = (rowTemp == null);

			if (isEmptyRow)
			{
				
				return;
			}


			// AddressTextBox maps to ProvinceVite_ID, as in ApplyRowState.
			rowTemp["ProvinceVite_ID"] = AddressTextBox.Text;


        }
		private void SyncNameToRow(object sender, System.EventArgs e)
		{
			string rowIndex;
			DataRow rowTemp;
			bool isEmptyRow;

			if ((ItemList.SelectedValue == null))
			{
				
				return;
			}


			rowIndex = "" + ItemList.SelectedValue;

			rowTemp = operatorsData.Tables["tblVite"].Rows.Find(rowIndex);

			isEmptyRow = ((rowTemp == null));

			if (isEmptyRow)
			{
				
				return;
			}


			// DescriptionBox maps to viteName, as in ApplyRowState.
			rowTemp["viteName"] = DescriptionBox.Text;
		}
	}
}
