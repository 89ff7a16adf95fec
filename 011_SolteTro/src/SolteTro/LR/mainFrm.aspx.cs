/*
 * Event handlers that act on the node under c1FlexGrid2's current row. RefreshNodeState and
 * ToggleCurrentNode follow one path: get the row's node, stop unless it has children, set its
 * expanded state, then pass its first child to SetChildrenChecked with the same flag (true or
 * false). InitNodesOnClick only calls InitCannNode. Each handler catches and discards any
 * exception.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
		private void RefreshNodeState(object a, EventArgs b)
		{
			try
			{
				// The current row index selects a row from the grid's rows, and that row's node is
				// cast to Node; a null node ends the handler at the next check.
				Node node = (Node)GetRowNode(GetGridRow(GetGridRows(this.c1FlexGrid2), GetGridRowIndex(this.c1FlexGrid2)));
				if (node == null || GetChildCount(node) <= 0)
				{
					return;
				}
				SetNodeExpanded(node, true);
				if (GetChildCount(node) <= 0)
				{
					return;
				}
				Node NewNode = (Node)GetNodeByType(node, NodeTypeEnum.FirstChild);
				if (NewNode == null)
				{
					return;
				}
				SetChildrenChecked(NewNode, true);
			}
			catch (Exception ex)
			{
			}
		}

		private void InitNodesOnClick(object a, EventArgs b)
		{
			try
			{
				InitCannNode();
			}
			catch (Exception ex)
			{
			}
		}

		private void ToggleCurrentNode(object a, EventArgs b)
		{
			try
			{
				Node node = (Node)GetRowNode(GetGridRow(GetGridRows(this.c1FlexGrid2), GetGridRowIndex(this.c1FlexGrid2)));
				if (node == null || GetChildCount(node) <= 0)
				{
					return;
				}
				// The child count is read again after the state change and before the first child
				// is fetched.
				SetNodeExpanded(node, false);
				if (GetChildCount(node) <= 0)
				{
					return;
				}
				Node NewNode = (Node)GetNodeByType(node, NodeTypeEnum.FirstChild);
				if (NewNode == null)
				{
					return;
				}
				SetChildrenChecked(NewNode, false);
			}
			catch (Exception ex)
			{
			}
		}
	}
}
