/*
 * Keeps a text field on the row for the node selected in tvOList in step with the checked list
 * Itp6K4N27Er, and adds new rows and tree nodes through the OperatorEdit dialog. Every handler
 * first looks up that row in operatorsDS1 by the selected node's tag and stops if there is no
 * selected node or no matching row. The field holds ids, each followed by the separator text
 * GetText(26760), after a leading separator. The refresh handlers rebuild that field from filtered
 * rows and then refill the list. The save handler writes the list's checked items back to the
 * field.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1
		: System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the separator-wrapped text from the list's checked items and stores it on the
		/// selected row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveCheckedItems(Object sender, EventArgs args)
		{
			if (GetSelectedNode(tvOList) == null)
			{
				return;
			}
			DataRow row = (DataRow) FindRow(GetOperatorsTable(operatorsDS1), GetNodeTag(GetSelectedNode(tvOList)));
			if (row == null)
			{
				return;
			}
			// Checked items A and B give separator, A, separator, B, separator; with nothing
			// checked the field becomes just the separator.
			string members = (string) GetText(26760);
			IEnumerator enumerator = (IEnumerator) GetEnumeratorOf(GetCheckedItems(Itp6K4N27Er));
			try
			{
				while (MoveNextItem(enumerator))
				{
					object item = GetCurrentItem(enumerator);
					members = (string) ConcatText(members, item.ToString(), GetText(26760));
				}
			}
			finally
			{
				// Disposes the enumerator when it supports IDisposable, as a foreach loop would,
				// even if reading an item throws.
				IDisposable disposable = (object) enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeObject(disposable);
				}
			}
			// The field is assigned only when its text differs, so an unchanged value is not
			// written again.
			if (TextDiffers(GetField(row, GetText(100034)).ToString(), members))
			{
				SetField(row, GetText(100034), members);
			}
		}

		/// <summary>
		/// Shows Itp6K4N27Er only while checkedListBox3 is hidden, then rebuilds the member text
		/// from rows matched against the selected row's id and its flags field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshItemsByFlags(Object sender, EventArgs args)
		{
			SetVisible(Itp6K4N27Er, !GetVisible(checkedListBox3));
			if (GetSelectedNode(tvOList) == null)
			{
				return;
			}
			DataRow row = (DataRow) FindRow(GetOperatorsTable(operatorsDS1), GetNodeTag(GetSelectedNode(tvOList)));
			if (row == null)
			{
				return;
			}
			string members = (string) GetText(26760);
			// The filter is plain concatenation of the selected row's values, and only current
			// rows are searched.
			DataRow[] rows = (DataRow[]) SelectRows(GetOperatorsTable(operatorsDS1), ConcatAll(new object[] { GetText(185328), GetField(row, GetText(20844)), GetText(185554), GetField(row, GetText(185310)).ToString() }), "", DataViewRowState.CurrentRows);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow memberRow = rows[i];
				members = (string) ConcatObjects(members, GetField(memberRow, GetText(20844)), GetText(26760));
			}
			if (TextDiffers(GetField(row, GetText(100034)).ToString(), members))
			{
				SetField(row, GetText(100034), members);
			}
			// Refills the list from a second query, in that query's row order.
			ClearItems(GetItems(Itp6K4N27Er));
			rows = (DataRow[]) SelectRows(GetOperatorsTable(operatorsDS1), ConcatObjects(GetText(185328), GetField(row, GetText(20844)), GetText(4040)), "", DataViewRowState.CurrentRows);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow itemRow = rows[i];
				string id = GetField(itemRow, GetText(20844)).ToString();
				// Searches for separator+id+separator so that id 12 is not matched inside 123.
				if (IndexOfText(members, ConcatText(GetText(26760), id, GetText(26760))) == -1)
				{
					AddItem(GetItems(Itp6K4N27Er), id, false);
				}
				else
				{
					AddItem(GetItems(Itp6K4N27Er), id, true);
				}
			}
		}

		/// <summary>
		/// Same steps as RefreshItemsByFlags, except the first filter uses the selected row's group
		/// field rather than its flags field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshItemsByGroup(Object sender, EventArgs args)
		{
			SetVisible(Itp6K4N27Er, !GetVisible(checkedListBox3));
			if (GetSelectedNode(tvOList) == null)
			{
				return;
			}
			DataRow row = (DataRow) FindRow(GetOperatorsTable(operatorsDS1), GetNodeTag(GetSelectedNode(tvOList)));
			if (row == null)
			{
				return;
			}
			string members = (string) GetText(26760);
			DataRow[] rows = (DataRow[]) SelectRows(GetOperatorsTable(operatorsDS1), ConcatAll(new object[] { GetText(185328), GetField(row, GetText(20844)), GetText(185586), GetField(row, GetText(71218)).ToString(), GetText(4040) }), "", DataViewRowState.CurrentRows);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow memberRow = rows[i];
				members = (string) ConcatObjects(members, GetField(memberRow, GetText(20844)), GetText(26760));
			}
			if (TextDiffers(GetField(row, GetText(100034)).ToString(), members))
			{
				SetField(row, GetText(100034), members);
			}
			ClearItems(GetItems(Itp6K4N27Er));
			rows = (DataRow[]) SelectRows(GetOperatorsTable(operatorsDS1), ConcatObjects(GetText(185328), GetField(row, GetText(20844)), GetText(4040)), "", DataViewRowState.CurrentRows);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow itemRow = rows[i];
				string id = GetField(itemRow, GetText(20844)).ToString();
				if (IndexOfText(members, ConcatText(GetText(26760), id, GetText(26760))) == -1)
				{
					AddItem(GetItems(Itp6K4N27Er), id, false);
				}
				else
				{
					AddItem(GetItems(Itp6K4N27Er), id, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddOperator(Object sender, EventArgs args)
		{
			OperatorEdit dialog;
			// Each pass opens a new dialog; Cancel leaves without changes, and a computed count
			// above zero for the typed name shows the duplicate message and asks again.
			while (true)
			{
				dialog = new OperatorEdit();
				if (!IsEmptyText(GetDefaultText()))
				{
					SetDialogText(dialog, GetDefaultText());
				}
				if (!(ShowDialogOwned(dialog, this) == System.Windows.Forms.DialogResult.OK))
				{
					return;
				}
				if (ToInteger(ComputeValue(GetOperatorsTable(operatorsDS1), GetText(185626), ConcatText(GetText(127448), GetControlText(dialog.textBox1), GetText(4040)))) <= 0)
				{
					break;
				}
				ShowMessage(this, GetDuplicateMessage());
			}
			DataRow row = (DataRow) NewRow(GetOperatorsTable(operatorsDS1));
			// The name is trimmed; the second field takes textBox2 or PublicData.siteid, as
			// ChooseText decides.
			SetField(row, GetText(20844), TrimText(GetControlText(dialog.textBox1)));
			SetField(row, GetText(185652), ChooseText(GetControlText(dialog.textBox2), PublicData.siteid));
			SetField(row, GetText(185310), (object) 705);
			SetField(row, GetText(185672), (object) 20);
			SetField(row, GetText(71218), GetText(178098));
			AddRow(GetRows(GetOperatorsTable(operatorsDS1)), row);
			TreeNode node = new TreeNode();
			SetNodeText(node, TrimText(GetControlText(dialog.textBox1)));
			SetNodeName(node, TrimText(GetControlText(dialog.textBox1)));
			SetNodeTag(node, TrimText(GetControlText(dialog.textBox1)));
			// The new row's flags value is 705, binary 1011000001, whose bit 2 is clear, so the
			// node gets image 1 and an empty tooltip.
			bool flagged = !((ToLong(GetField(row, GetText(185310))) & 2L) == 0L);
			SetNodeImageIndex(node, flagged ? 0 : 1);
			SetNodeSelectedImageIndex(node, flagged ? 0 : 1);
			SetNodeToolTip(node, flagged ? GetFlaggedHint() : "");
			// The node goes to the top of the tree and is selected; highlight colours apply only
			// if the selection holds.
			InsertNode(GetNodes(tvOList), 0, node);
			SetSelectedNode(tvOList, node);
			if (GetSelectedNode(tvOList) == null)
			{
				return;
			}
			SetNodeBackColor(GetSelectedNode(tvOList), GetHighlightBackColor());
			SetNodeForeColor(GetSelectedNode(tvOList), GetHighlightForeColor());
		}
	}
}
