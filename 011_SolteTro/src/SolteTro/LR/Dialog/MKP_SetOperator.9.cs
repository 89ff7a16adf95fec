/*
 * A Windows Forms operator dialog that starts a background load, asks before closing, checks
 * space-separated words typed into text boxes and rebuilds a tree of operator rows from
 * operatorsDS1. The tree shows rows filtered by the text in codeBox. Rows whose "power" value has
 * bit 2 set get image 0 and a tooltip. The same bit decides CanEditOperator for the selected node.
 * Selection colours are painted by hand: OnOperatorBeforeSelect clears the node losing selection,
 * and RefreshOperatorNodes and PopulateOperatorTree paint the selected node.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_SetOperator : Form
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartLoading()
		{
			// The chained assignment sets all four controls to false in one statement, so nothing
			// can be clicked while the worker runs.
			this.vu9cRNKSIGO.Enabled = this.buttonPanel.Enabled = this.cancelButton.Enabled = this.applyButton2.Enabled = false;

			statusLabel.Text = (string)iR1kARmkIc9SFcQaXQpc();
			progressBar.Visible = true;
			progressBar.Value = 0;

			pendingAction = "";
			// The progress UI is reset to zero and the timer turned on before the worker starts,
			// so the first tick sees a fresh state.
			this.refreshTimer.Enabled = true;
			loadWorker.RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ConfirmClose(object sender, FormClosingEventArgs e)
		{
			DataSet ds = (DataSet)C74ciemkS6XCgdGeoNKA(operatorsDS1);
			// With no data set and no unsaved changes, the form closes without asking.
			if (ds == null && !hasChanges)
			{
				return;
			}
			// Any answer other than Yes returns with e.Cancel still false, so the form closes. On
			// Yes, the cancel button is handed to a helper and the close is stopped.
			if (scwA3Wmf8boYFWncbisM(this, OmaZpUmkZRsk3PFJfmBt(), HX7OaHmktRSWSZOl1wEZ(), MessageBoxButtons.YesNo,
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				return;
			}
			oabdCXmkge4nHRqIhELO(cancelButton);
			e.Cancel = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenOnlineNumberForm(object sender, EventArgs e)
		{
			OnlineNumberFrm dlg = new OnlineNumberFrm();
			dlg.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			dlg.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CanEditOperator()
		{
			DataRow dr = null;
			bool ret;
			if (tvOList.SelectedNode != null)
			{
				dr = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
			}
			if (dr != null)
			{
				// Only bit 2 counts: a power of 3 gives 3 & 2 = 2 and the operator is editable,
				// while 5 gives 0 and it is not. No selected node, or no matching row, also gives
				// false.
				if ((ToCheckedLong(GetRowValue(dr, "power")) & 2) == 0)
				{
					ret = false;
				}
				else
				{
					ret = true;
				}
			}
			else
			{
				ret = false;
			}
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOperatorSelected(object sender, TreeViewEventArgs e)
		{
			zP5cEGRE9qp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOperatorBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			// The old node goes back to its normal colours so that only one node looks
			// highlighted.
			tvOList.SelectedNode.BackColor = Color.Empty;
			tvOList.SelectedNode.ForeColor = nIkhs1mkGRLAqdjYXT5q();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshOperatorNodes(object sender, EventArgs e)
		{
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			tvOList.SelectedNode.BackColor = GetHighlightColor();
			tvOList.SelectedNode.ForeColor = GetWhiteColor();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateCodeEntries(object sender, CancelEventArgs e)
		{
			string[] sValues;
			string strCurWord;

			TextBox tb = sender as TextBox;
			// Empty text passes. Otherwise the words are split on spaces with empty entries
			// dropped, so "a  b" yields "a" and "b".
			if (IsTextEmpty(FHYL6cmfhuuioZSKE0c2(tb.Text)))
			{
				return;
			}
			sValues = ((string)FHYL6cmfhuuioZSKE0c2(tb.Text)).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < sValues.Length; i++)
			{
				strCurWord = sValues[i];

				if (!ALaLbhmkHFMHqBJC9LFh(strCurWord))
				{
					ShowMessage(c1n4cqmknASISbkghVfI());
					// The first bad word shows one message and cancels validation; later words are
					// not checked.
					e.Cancel = true;
					return;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseCodeEntries(object sender, CancelEventArgs e)
		{
			string[] sValues;
			string strCurWord;

			TextBox tb = sender as TextBox;
			if (IsTextEmpty(FHYL6cmfhuuioZSKE0c2(tb.Text)))
			{
				return;
			}
			sValues = ((string)FHYL6cmfhuuioZSKE0c2(tb.Text)).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < sValues.Length; i++)
			{
				strCurWord = sValues[i];

				// Same pattern as ValidateCodeEntries, but with a different per-word check and
				// message.
				if (!ntPTSxmkiMgi6aLL9tA8(strCurWord))
				{
					ShowMessage(R4EMKnmk6tfi6bG4Z73t());
					e.Cancel = true;
					return;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetApplyEnabled(bool value)
		{
			// The button is enabled only when value is true and the helper's string equals one of
			// three constant strings.
			this.applyButton.Enabled = value && ((string)hMGYWGme1rsrT5TFcnhi(WntC4YmevXhvH0CtudJZ()) == (string)AlsBMPmQmkB0aWjXBWsu(0) ||
				(string)hMGYWGme1rsrT5TFcnhi(WntC4YmevXhvH0CtudJZ()) == (string)AlsBMPmQmkB0aWjXBWsu(179062) ||
				(string)hMGYWGme1rsrT5TFcnhi(WntC4YmevXhvH0CtudJZ()) == (string)AlsBMPmQmkB0aWjXBWsu(179074));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSearchTextChanged(object sender, EventArgs e)
		{
			string strCode;
			string[] sValues;

			strCode = (string)HpUnDTmkKCFEj0ZccZn8();
			// This drops one character at the front, drops one at the end, then turns the
			// remaining marker strings into spaces.
			if (TextStartsWith(strCode, AlsBMPmQmkB0aWjXBWsu(40778)))
			{
				strCode = strCode.Substring(1, strCode.Length - 1);
			}
			if (CjlWQamkuvlcHnpnNKWG(strCode, AlsBMPmQmkB0aWjXBWsu(40778)))
			{
				strCode = strCode.Substring(0, strCode.Length - 1);
			}
			strCode = (string)wZdQMSmfH7vrRyQ1aGkf(strCode, AlsBMPmQmkB0aWjXBWsu(40778), " ");
			if (IsTextEmpty(strCode))
			{
				return;
			}

			sValues = (string[])GeUAg8mkWGIQZog9V5jg(valueTextBox);
			// A blank box takes the code as its whole text. Otherwise the code is appended after a
			// space, unless it is already one of the words: "A B" plus "C" gives "A B C", and "A
			// B" plus "B" stays "A B".
			if (sValues == null || sValues.Length <= 0)
			{
				NNngvfmelmBXxK18c5rT(valueTextBox, strCode);
			}
			else if (Array.IndexOf(sValues, strCode) == -1)
			{
				NNngvfmelmBXxK18c5rT(valueTextBox, ConcatThreeStrings(valueTextBox.Text, " ", strCode));
			}
			XbLh7mmkAXI62awCRyAn(valueTextBox);
			Fow6lKmk5WTTNP0qCiM8(valueTextBox, 0);
			bebAntmk2Gf8CCsk4aMx(valueTextBox, int.MaxValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateOperatorTree(object sender, EventArgs e)
		{
			DataRow[] drList;
			bool isPowered;

			if (EhFZAWmka2ovANYZlAFF(codeBox.Text, mLskEjmeIAj6j1RC36iT()))
			{
				return;
			}
			// With no rows, the method returns before Clear, so the existing tree stays as it was.
			if (GetCollectionCount(GetDataRows(GetOperatorsTable(operatorsDS1))) <= 0)
			{
				return;
			}

			tvOList.Nodes.Clear();
			tvOList.BeginUpdate();
			// Empty code text lists all current rows ordered by Operator_no. Otherwise a filter
			// expression is built from the processed code text between two constant strings.
			if (IsTextEmpty(codeBox.Text))
			{
				drList = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "Operator_no", DataViewRowState.CurrentRows);
			}
			else
			{
				drList = (DataRow[])EO0ZwgmkhyxEm0KBps6s(GetOperatorsTable(operatorsDS1), ConcatThreeStrings(AlsBMPmQmkB0aWjXBWsu(179708), zt7JhimkCVUZtehWqego(codeBox.Text), AlsBMPmQmkB0aWjXBWsu(11612)), "Operator_no");
			}

			for (int i = 0; i < drList.Length; i++)
			{
				DataRow dr = drList[i];
				TreeNode node = new TreeNode();
				node.Name = GetRowValue(dr, AlsBMPmQmkB0aWjXBWsu(29158)).ToString();
				isPowered = (ToCheckedLong(GetRowValue(dr, "power")) & 2) != 0;
				// Powered rows use image 0 in both states, and the others use image 1.
				node.ImageIndex = isPowered ? 0 : 1;
				node.SelectedImageIndex = isPowered ? 0 : 1;
				node.ToolTipText = isPowered ? (string)GetSelectedOperators() : "";
				node.Tag = GetRowValue(dr, AlsBMPmQmkB0aWjXBWsu(29158)).ToString();
				node.Text = GetRowValue(dr, AlsBMPmQmkB0aWjXBWsu(29158)).ToString();
				tvOList.Nodes.Add(node);
			}
			tvOList.EndUpdate();

			if (tvOList.Nodes.Count <= 0)
			{
				return;
			}
			// The first node is selected and painted in the same highlight colours that
			// RefreshOperatorNodes uses.
			tvOList.SelectedNode = tvOList.Nodes[0];
			if (tvOList.SelectedNode == null)
			{
				return;
			}
			tvOList.SelectedNode.ForeColor = GetWhiteColor();
			tvOList.SelectedNode.BackColor = GetHighlightColor();
		}
    }
}
