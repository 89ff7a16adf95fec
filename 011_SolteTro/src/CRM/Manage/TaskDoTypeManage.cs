/*
 * Runs a tree-based editor for task handling types. Selecting a node loads its TaskDoTypeInFo into
 * the form fields. Removing a node deletes the record, or deactivates it when task configurations
 * still refer to it. The move methods step the selection up or down. CurrentNodeIndex,
 * selectedNode and CurrentTaskDoType are shared state, and ShowNode reads CurrentNodeIndex to
 * decide which buttons are available.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
namespace CRM.Manage
{
	public partial class TaskDoTypeManage : CRMFormBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNode(System.Windows.Forms.TreeNode node)
		{
			// Every button starts disabled and is re-enabled from the node's position: with 3
			// nodes, index 0 enables move-down and save, and index 2 enables move-up and edit.
			SetControlEnabled(editButton, false);
			SetControlEnabled(saveButton, false);
			SetToolStripItemEnabled(moveUpButton, false);
			SetToolStripItemEnabled(moveDownButton, false);
			if (CurrentNodeIndex < GetTreeNodeCount(GetTreeNodes(taskTree)) - 1)
			{
				SetToolStripItemEnabled(moveDownButton, true);
				SetControlEnabled(saveButton, true);
			}
			if (CurrentNodeIndex > 0)
			{
				SetToolStripItemEnabled(moveUpButton, true);
				SetControlEnabled(editButton, true);
			}
			try
			{
				// A node without a TaskDoTypeInFo tag leaves the fields untouched, though the
				// button states above still apply.
				if (node == null || GetNodeTag(node) == null || !(GetNodeTag(node) is CRM.Models.TaskDoTypeInFo))
					return;

				// When a different node is chosen, each field is compared with the record loaded
				// last time (trimmed texts, both check boxes and the combo index), and any
				// difference calls ClN3MZ8ArMU.
				if (selectedNode != null && CurrentTaskDoType != null && node != selectedNode)
				{
					bool changed = false;
					if (!TextEquals(TrimText(GetControlText(DescriptionTextBox)), GetTaskTypeName(CurrentTaskDoType)))
						changed = true;
					if (!TextEquals(TrimText(GetControlText(CodeTextBox)), GetTaskTypeComment(CurrentTaskDoType)))
						changed = true;
					if (IsChecked(HOT3tDeSM9g) != GetIsVoucher(CurrentTaskDoType))
						changed = true;
					if (GetSelectedIndex(KindComboBox) != (int)GetTaskTypeVoucherType(CurrentTaskDoType))
						changed = true;
					if (IsChecked(DefaultCheckBox) != GetTaskTypeStatus(CurrentTaskDoType))
						changed = true;
					if (changed)
						ClN3MZ8ArMU();
				}

				if (GetSelectedNode(taskTree) != (object)node)
					SetSelectedNode(taskTree, node);
				selectedNode = node;

				SetToolStripItemEnabled(deleteButton, false);
				SetControlText(DescriptionTextBox, "");
				SetControlText(CodeTextBox, "");
				SetSelectedIndex(KindComboBox, 0);
				SetChecked(HOT3tDeSM9g, false);
				SetChecked(DefaultCheckBox, false);
				SetControlText(t2c3tgalimu, GetCurrentUserName());
				SetControlText(codeLabel, GetCurrentTime().ToString());
				SetChecked(DefaultCheckBox, true);
				SetControlEnabled(KindComboBox, false);

				// CurrentTaskDoType is replaced only after the change check above, which needs the
				// previous record.
				CurrentTaskDoType = GetNodeTag(selectedNode) as CRM.Models.TaskDoTypeInFo;
				SetControlText(DescriptionTextBox, GetTaskTypeName(CurrentTaskDoType));
				SetControlText(CodeTextBox, GetTaskTypeComment(CurrentTaskDoType));
				SetSelectedIndex(KindComboBox, ConvertToInt(GetTaskTypeVoucherType(CurrentTaskDoType)));
				SetChecked(HOT3tDeSM9g, GetIsVoucher(CurrentTaskDoType));
				SetChecked(DefaultCheckBox, GetTaskTypeStatus(CurrentTaskDoType));
				SetControlText(t2c3tgalimu, GetCreateUserName(CurrentTaskDoType));
				SetControlText(codeLabel, GetCreateTime(CurrentTaskDoType).ToString());
				SetToolStripItemEnabled(deleteButton, true);

				// Only nodes with image index 3 allow the kind combo to be changed.
				if (GetNodeImageIndex(selectedNode) == 3)
					SetControlEnabled(KindComboBox, true);
				FocusControl(DescriptionTextBox);
			}
			catch (System.Exception e)
			{
				// Exceptions are logged and swallowed, so the form can be left partly filled.
				LogException(e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveTaskDoType()
		{
			if (selectedNode == null || GetNodeTag(selectedNode) == null || !(GetNodeTag(selectedNode) is CRM.Models.TaskDoTypeInFo))
				return;

			// Nodes with image index 3 or above 5 skip the database work and are only removed from
			// the tree.
			if (GetNodeImageIndex(selectedNode) != 3 && GetNodeImageIndex(selectedNode) <= 5)
			{
				CRM.Models.TaskDoTypeInFo model = GetNodeTag(selectedNode) as CRM.Models.TaskDoTypeInFo;
				// The filter uses CurrentTaskDoType's id while model comes from selectedNode, so
				// both must point at the same record.
				string condition = (string)ConcatThreeStrings(qDrrkewE05pOcvkanuko(833276), GetTaskTypeId(CurrentTaskDoType), qDrrkewE05pOcvkanuko(64904));
				// The context is disposed in finally once the count is read, even if counting
				// throws.
				SQLiteCRMDbContext sql = (SQLiteCRMDbContext)GetCachedDbContext();
				int configCount;
				try
				{
					configCount = GetTaskConfigCount(sql.TaskConfigModel, condition);
				}
				finally
				{
					if (sql != null)
						DisposeObject(sql);
				}

				// With no configuration referring to it, the record is deleted outright.
				if (configCount <= 0)
				{
					CacheDataMange.TaskDoTypeInFoManageModel.Save(model, DataOperationType.Delete);
					RemoveTreeNode(GetTreeNodes(taskTree), selectedNode);
					return;
				}

				// A referenced record is kept; OK sets its status to false and saves it as an
				// update, and Cancel changes nothing.
				DialogResult result = ShowMessage(qDrrkewE05pOcvkanuko(833310), qDrrkewE05pOcvkanuko(269164), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result != DialogResult.OK)
					return;

				SetTaskTypeStatus(model, false);
				CacheDataMange.TaskDoTypeInFoManageModel.Save(model, DataOperationType.Update);
				RemoveTreeNode(GetTreeNodes(taskTree), selectedNode);
				return;
			}

			// Clears the selection state, then selects the first remaining node if there is one.
			RemoveTreeNode(GetTreeNodes(taskTree), selectedNode);
			CurrentTaskDoType = null;
			selectedNode = null;
			if (GetTreeNodeCount(GetTreeNodes(taskTree)) <= 0)
				return;
			SetSelectedNode(taskTree, GetNodeByIndex(GetTreeNodes(taskTree), 0));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveDown()
		{
			// Example: with 4 nodes at index 3, 3 + 1 >= 4, so nothing moves.
			if (CurrentNodeIndex + 1 >= GetTreeNodeCount(GetTreeNodes(taskTree)))
				return;
			CurrentNodeIndex++;
			SetSelectedNode(taskTree, GetNodeByIndex(GetTreeNodes(taskTree), CurrentNodeIndex));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveUp()
		{
			// At index 0 nothing moves; otherwise the index drops before selecting, so the
			// selected node matches it.
			if (CurrentNodeIndex - 1 < 0)
				return;
			CurrentNodeIndex--;
			SetSelectedNode(taskTree, GetNodeByIndex(GetTreeNodes(taskTree), CurrentNodeIndex));
		}
	}
}
