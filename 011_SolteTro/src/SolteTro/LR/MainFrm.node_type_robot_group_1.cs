/*
 * Builds and edits operator rows in a C1FlexGrid tree. SetNodeValue inserts a level-0 operator row
 * above an anchor row, then calls RefreshOperatorRow to append level-1 child rows under it. Each
 * child's column 0 gets the operator name joined with a looked-up suffix, and that text is the key
 * ClearRowByKey, UpdateRowText and RunRowAction search for to remove a row, change its column 1 or
 * set its user data. Every method catches its own exceptions; two log them and the rest drop them.
 */
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshOperatorRow(string operatorName, bool collapsed)
		{
			try
			{
				Node parentNode = null;
				// Compared with the login name from default settings; at the end only this
				// operator's node is left expanded.
				bool isCurrentUser = StringEquals(operatorName, GetLoginName(GetSettingsDefault()));
				int rowIndex = FindGridRow(flexGrid, operatorName, 0, 0, true);
				// With no row for the operator there is no parent, so no children are added.
				if (rowIndex <= -1)
				{
					return;
				}
				parentNode = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
				SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
				// True when the k35 bit is set in the permission flags held in quanxianint.
				bool hasExtended = (kind & SetOperatorFrm.operatorkind.k35) != 0;

				// The three-part label is used only when the hide setting equals 1 and the k35 bit
				// is clear; the robot label on the next branch follows the same rule.
				string chatText = (GetChatlistFilterHideNoMsg(GetSettingsDefault()) == 1 && !hasExtended)
					? (string)ConcatThreeStrings(GetChatProvider(), LookupById(62676), GetExtendedProvider())
					: (string)GetChatProvider();
				AddOperatorChildNode(parentNode, chatText, operatorName, 1018572);

				// A collapsed operator gets only the chat child; otherwise up to four more follow.
				if (!collapsed)
				{
					// The robot child needs both the function switch and the robot auth flag, and
					// IsHasTuoGuanRobotNode is set only when that child is added.
					bool robotHidden = !PublicData.tuoGuanRobotManage.IsOpenTuoGuanRobotFunction
						|| !PublicData.AuthUseData.IsHasAuthFlag_Robot;
					if (!robotHidden)
					{
						string robotText = (GetChatlistFilterHideNoMsg(GetSettingsDefault()) == 1 && !hasExtended)
							? (string)ConcatThreeStrings(GetUserProvider(), LookupById(62676), GetExtendedProvider())
							: (string)GetUserProvider();
						AddOperatorChildNode(parentNode, robotText, operatorName, 1018560);
						PublicData.tuoGuanRobotManage.IsHasTuoGuanRobotNode = true;
					}
					AddOperatorChildNode(parentNode, GetMessageProvider(), operatorName, 1018592);
					AddOperatorChildNode(parentNode, GetContactProvider(), operatorName, 1018536);
					AddOperatorChildNode(parentNode, GetGroupProvider(), operatorName, 1018582);
				}
				SetNodeExpanded(parentNode, isCurrentUser);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1018740), ex.ToString()));
			}
		}

		/// <summary>
		/// Appends the node as the last child at level 1, writes the key text into column 0 and
		/// applies the Subtotal1 style.
		/// </summary>
		private Node AddOperatorChildNode(Node parentNode, object nodeText, string operatorName, int suffixId)
		{
			Node node = (Node)AddGridNode(parentNode, NodeTypeEnum.LastChild, nodeText);
			SetNodeLevel(node, 1);
			int row = GetRowColIndex(GetNodeRow(node));
			SetGridCellValue(flexGrid, row, 0, ConcatStrings(operatorName, LookupById(suffixId)));
			SetRowColStyle(GetGridRow(GetGridRows(flexGrid), row), GetCellStyleByKind(GetGridStyles(flexGrid), CellStyleEnum.Subtotal1));
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetNodeValue(string operatorName, string nodeText, bool collapsed)
		{
			try
			{
				// A row already matching the operator name ends the call, so the same operator is
				// not inserted twice.
				int rowIndex = FindGridRowByText(flexGrid, operatorName, 0, 0, false, true, true);
				if (rowIndex > -1)
				{
					return;
				}
				// Without the anchor row there is no place to insert, so nothing is added.
				rowIndex = FindGridRowByText(flexGrid, LookupById(1018680), 0, 0, false, true, true);
				if (rowIndex <= -1)
				{
					return;
				}
				Node anchorNode = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
				// PreviousSibling puts the new operator row directly above the anchor.
				Node node = (Node)AddGridNode(anchorNode, NodeTypeEnum.PreviousSibling, nodeText);
				int row = GetRowColIndex(GetNodeRow(node));
				SetGridCellValue(flexGrid, row, 0, operatorName);
				SetRowColStyle(GetGridRow(GetGridRows(flexGrid), row), GetCellStyleByKind(GetGridStyles(flexGrid), CellStyleEnum.Subtotal0));
				SetNodeLevel(node, 0);
				if (collapsed)
				{
					SetGridCellValue(flexGrid, row, 1, ConcatFourStrings(GetProviderValue7(), LookupById(1018672), GetSecondaryProvider(), LookupById(11560)));
				}
				// Runs after column 0 holds the name, because RefreshOperatorRow finds the parent
				// row by that text.
				RefreshOperatorRow(operatorName, collapsed);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1018802), ex.ToString()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearRowByKey(string key)
		{
			try
			{
				int rowIndex = FindGridRowByText(flexGrid, key, 0, 0, false, true, true);
				if (rowIndex <= -1)
				{
					return;
				}
				Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
				RemoveGridNode(node);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateRowText(string key, string text)
		{
			try
			{
				int rowIndex = FindGridRowByText(flexGrid, key, 0, 0, false, true, true);
				if (rowIndex <= -1)
				{
					return;
				}
				// The cell is written only when its current text differs from the new text.
				if (!StringNotEquals(CheckStringValue(GetGridCellValue(flexGrid, rowIndex, 1)), text))
				{
					return;
				}
				SetGridCellValue(flexGrid, rowIndex, 1, text);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunRowAction(string key, object[] userData)
		{
			try
			{
				int rowIndex = FindGridRowByText(flexGrid, key, 0, 0, false, true, true);
				if (rowIndex <= -1)
				{
					return;
				}
				// Replaces the row's existing user data with the given array.
				SetRowColUserData(GetGridRow(GetGridRows(flexGrid), rowIndex), userData);
			}
			catch
			{
			}
		}
	}
}
