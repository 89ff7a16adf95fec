/*
 * Handles the buttons and option changes of an operator-editing form backed by the operatorsDS1
 * data set. Saving first checks for pending changes and requires at least one current operator row
 * carrying the k2 flag. It then disables the editing controls, copies the chosen row's rights,
 * friends and server kinds into the shared PublicData, writes the data set as a DiffGram, passes
 * it through a stream-to-stream step and hands the result to a background worker. The kind buttons
 * and access options edit the row found for the selected tree node, where serverkind1 holds a
 * comma-delimited list of codes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1 : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveButton_Click(object sender, System.EventArgs args)
		{
			try
			{
				// With no pending changes and BMT6UoWB7Q0 false there is nothing to save, so only
				// a message is shown.
				if (!operatorsDS1.HasChanges() && !BMT6UoWB7Q0)
				{
					dH80IPbhRo4dL2jTNvK9(uLs2crbL1t5saiOpsDVm());
					return;
				}
				// No data set changes but the flag set takes a separate path that skips the rights
				// check and the upload.
				if (!operatorsDS1.HasChanges())
				{
					h4h6UaO0pSD();
					return;
				}

				bool hasAdministrator = false;
				// An empty filter and sort with CurrentRows returns every row not deleted, so a
				// deleted k2 operator does not count.
				DataRow[] rows = operatorsDS1.operator1.Select("", "", DataViewRowState.CurrentRows);
				for (int index = 0; index < rows.Length; index++)
				{
					operatorkind kind = (operatorkind)Convert.ToInt64(rows[index]["quanxianint1"]);
					// This is a bitwise test, so a rights value combining several flags still
					// matches as long as the k2 bit is set.
					if ((kind & operatorkind.k2) != 0)
					{
						hasAdministrator = true;
						break;
					}
				}
				if (!hasAdministrator)
				{
					dH80IPbhRo4dL2jTNvK9(Rt7Ra7bLmv64bJifFGSX());
					return;
				}

				// The editing controls are disabled and the progress bar is shown at zero before
				// the background work starts.
				Kvu6Kc1Coqc.Enabled = false;
				qDu6K8Dbh98.Enabled = false;
				cCd6KNXFMrb.Enabled = false;
				SLy6K6nv3hn.Enabled = false;
				kWV6KPdaIsY.Text = yUVpV1bLWfNDdWPVuyBO();
				UQV6KTGYj7T.Visible = true;
				UQV6KTGYj7T.Value = 0;
				this.MsQ6Ufu5TP4 = "ENCRYPTION_KEY_PLACEHOLDER";
				vnf6KjouweJ.Enabled = true;

				DataRow currentRow = (DataRow)W1P28Gbse7vuJHSpCHLY(operatorsDS1.operator1, evDlfCbh7mHiOYYRRss5(h4qNS2bsL3f45nWHoPrc()));
				if (currentRow != null)
				{
					PublicData publicData = (PublicData)QCetFqbsuQXrB9hH82WO();
					bool changed = false;
					long rights = Convert.ToInt64(currentRow["quanxianint1"]);
					MainForm2 mainForm = (MainForm2)elWCsNbLUhR6c5w0dAD9(this);
					// Only a changed rights value is copied into PublicData and passed on through
					// Nj5BrpbLzrRmt8HB1jjq. Any change, to rights, friends or server kinds,
					// triggers t454WSbbw59VisT5bA0g once afterwards.
					if (publicData.quanxianint != rights)
					{
						publicData.quanxianint = rights;
						Nj5BrpbLzrRmt8HB1jjq(mainForm);
						changed = true;
					}
					if (publicData.friends != currentRow["friends"].ToString() || publicData.serverkinds != currentRow["serverkind1"].ToString())
					{
						publicData.friends = currentRow["friends"].ToString();
						publicData.serverkinds = currentRow["serverkind1"].ToString();
						changed = true;
					}
					if (changed)
					{
						t454WSbbw59VisT5bA0g(mainForm);
					}
					// An empty size keeps the previous value. A non-numeric one makes int.Parse
					// throw, which the catch below handles.
					if (!string.IsNullOrEmpty(currentRow["uploadfilemaxsize"].ToString()))
					{
						publicData.uploadfilemaxsize = int.Parse(currentRow["uploadfilemaxsize"].ToString());
					}
				}

				MemoryStream memoryStream = new MemoryStream();
				// DiffGram mode writes both original and current values with each row's state, so
				// the edits can be applied elsewhere.
				operatorsDS1.WriteXml(memoryStream, XmlWriteMode.DiffGram);
				MemoryStream memoryStream2 = new MemoryStream();
				uU6qCUbbLupr6fIxsFmt(memoryStream, memoryStream2);
				// The worker receives the second stream as its argument.
				qrt6KZqkyDE.RunWorkerAsync(memoryStream2);
			}
			catch (Exception ex)
			{
				// Any exception raised during the checks or setup goes to QqAwwdbsENqylBouHMLU.
				QqAwwdbsENqylBouHMLU(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetailButton_Click(object sender, System.EventArgs args)
		{
			aRE6doP4odi();
			SLy6K6nv3hn.SelectedIndex = 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectAllKinds_Click(object sender, System.EventArgs args)
		{
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			DataRow dataRow = (DataRow)W1P28Gbse7vuJHSpCHLY(operatorsDS1.operator1, s1E54gbs0iKYaxs5rKNW(tvOList.SelectedNode));
			if (dataRow == null)
			{
				return;
			}
			// Codes are stored wrapped in commas, such as ",A,B,", so an empty value starts as a
			// lone comma to append to.
			string value = dataRow["serverkind1"].ToString();
			if (string.IsNullOrEmpty(value))
			{
				value = ",";
			}
			// Item 0 is never touched. Each item's code is its text before the first comma. For
			// example, with items "A,x" and "B,y", the value "," becomes ",A,B,", and a code
			// already present is not added twice.
			for (int index = 1; index < checkedListBox3.Items.Count; index++)
			{
				checkedListBox3.SetItemChecked(index, true);
				string code = checkedListBox3.Items[index].ToString();
				code = code.Substring(0, code.IndexOf(","));
				if (value.IndexOf("," + code + ",") == -1)
				{
					value = value + code + ",";
				}
			}
			dataRow["serverkind1"] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearAllKinds_Click(object sender, System.EventArgs args)
		{
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			DataRow dataRow = (DataRow)W1P28Gbse7vuJHSpCHLY(operatorsDS1.operator1, s1E54gbs0iKYaxs5rKNW(tvOList.SelectedNode));
			if (dataRow == null)
			{
				return;
			}
			string text = dataRow["serverkind1"].ToString();
			if (string.IsNullOrEmpty(text))
			{
				text = ",";
			}
			for (int index = 1; index < checkedListBox3.Items.Count; index++)
			{
				checkedListBox3.SetItemChecked(index, false);
				string code = checkedListBox3.Items[index].ToString();
				code = code.Substring(0, code.IndexOf(","));
				// Replacing ",B," with "," turns ",A,B,C," into ",A,C,", so the delimiters around
				// the remaining codes stay intact.
				if (text.IndexOf("," + code + ",") != -1)
				{
					text = text.Replace("," + code + ",", ",");
				}
			}
			dataRow["serverkind1"] = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Control_Validating(object sender, System.ComponentModel.CancelEventArgs args)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AccessOption_CheckedChanged(object sender, System.EventArgs args)
		{
			// Nothing happens unless kyk6KLu45Aw is checked.
			if (!kyk6KLu45Aw.Checked)
			{
				return;
			}
			Gqg6KbX5qap.Enabled = gSu6KsjTMBa.Checked;
			bool passwordEnabled = w656KC6bI0I.Checked;
			Bku6KAfEj9s.Enabled = passwordEnabled;
			p8L6URgaDpo(passwordEnabled);
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			DataRow dataRow = (DataRow)W1P28Gbse7vuJHSpCHLY(operatorsDS1.operator1, s1E54gbs0iKYaxs5rKNW(tvOList.SelectedNode));
			// A disabled field is cleared on screen and its operatorid2 column emptied. A null row
			// returns early, which also skips the operatorid1 handling below.
			if (!Gqg6KbX5qap.Enabled)
			{
				Gqg6KbX5qap.Text = "";
				if (dataRow == null)
				{
					return;
				}
				if (dataRow["operatorid2"] != null && !string.IsNullOrEmpty(dataRow["operatorid2"].ToString()))
				{
					dataRow["operatorid2"] = "";
				}
			}
			if (!Bku6KAfEj9s.Enabled)
			{
				Bku6KAfEj9s.Text = "";
				if (dataRow == null)
				{
					return;
				}
				if (dataRow["operatorid1"] != null && !string.IsNullOrEmpty(dataRow["operatorid1"].ToString()))
				{
					dataRow["operatorid1"] = "";
				}
			}
		}
	}
}
