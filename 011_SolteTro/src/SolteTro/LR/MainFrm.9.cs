/*
 * Rebuilds the flexGrid tree of group rows and named entries from the current permission bits,
 * settings and static PublicData flags, and maps a node kind to its label text.
 * RefreshPermissionGrid truncates the grid, appends level-0 and level-1 node rows in a fixed order
 * with several rows gated on permissions or feature flags, then hands the names listed in a
 * '|'-separated setting and an optional robot entry to SetNodeValue. GetRobotStatusText uses the
 * same lookup ids as several of those group rows. Grid redraw is switched off for the whole
 * rebuild and restored in a finally block.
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
		private static string GetRobotStatusText(object name, int nodeKind, bool checkRobot)
		{
			// Kinds with no case (4, 9, negatives, above 17) and any exception inside the switch
			// leave this empty string as the result.
			string result = "";
			try
			{
				switch (nodeKind)
				{
				case 0:
					result = (string)MainFrm.LookupById(1018522);
					break;
				case 1:
					// For the kinds that carry a name, the name comes first and the looked-up text
					// is appended after it.
					result = (string)MainFrm.ConcatStrings(name, MainFrm.LookupById(1018536));
					break;
				case 2:
				case 3:
					result = (string)MainFrm.LookupById(1018546);
					break;
				case 5:
				case 8:
					// The 1018560 text is chosen only when checkRobot is true and the robot
					// manager reports a node; with checkRobot false, kinds 5 and 8 always get the
					// 1018572 text.
					if (!checkRobot || !PublicData.tuoGuanRobotManage.IsHasTuoGuanRobotNode)
					{
						result = (string)MainFrm.ConcatStrings(name, MainFrm.LookupById(1018572));
					}
					else
					{
						result = (string)MainFrm.ConcatStrings(name, MainFrm.LookupById(1018560));
					}
					break;
				case 6:
					result = (string)MainFrm.ConcatStrings(name, MainFrm.LookupById(1018582));
					break;
				case 7:
					result = (string)MainFrm.ConcatStrings(name, MainFrm.LookupById(1018592));
					break;
				case 10:
				case 11:
					result = (string)MainFrm.LookupById(1018602);
					break;
				case 12:
				case 13:
					result = (string)MainFrm.LookupById(1018616);
					break;
				case 14:
				case 15:
					result = (string)MainFrm.LookupById(1018632);
					break;
				case 16:
				case 17:
					result = (string)MainFrm.LookupById(1018648);
					break;
				}
			}
			catch
			{
			}
			// The labels for kinds 2/3 and 10 through 17 share ids with the group rows
			// RefreshPermissionGrid adds, so both methods show the same text for a group.
			return result;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshPermissionGrid()
		{
			// With no grid there is nothing to rebuild, so the method returns without touching any
			// PublicData flags.
			if (this.flexGrid == null)
			{
				return;
			}
			try
			{
				// Redraw is off so the many row appends don't repaint one by one; the finally
				// block turns it back on even after a failure.
				MainFrm.SetGridRedraw(this.flexGrid, false);
				// canManagePush is true when the 地推号管理 bit is present in the stored permission
				// value.
				SetOperatorFrm.operatorkind operatorKinds = (SetOperatorFrm.operatorkind)((PublicData)MainFrm.GetPublicData()).quanxianint;
				bool canManagePush = (operatorKinds & SetOperatorFrm.operatorkind.地推号管理) != 0;
				// Cutting back to the first row drops every earlier node row, so repeated calls
				// rebuild the tree instead of appending duplicates.
				MainFrm.SetRowCount(MainFrm.GetGridRows(this.flexGrid), 1);
				Node node = null;
				// Each group row follows one pattern: append, mark as node, text in column 0, set
				// tree level, value in column 1, then Subtotal0 styling for level 0 or Subtotal1
				// for level 1.
				Row row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
				MainFrm.SetRowIsNode(row, true);
				node = (Node)MainFrm.GetRowNode(row);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018664));
				MainFrm.SetNodeLevel(node, 0);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, GetActiveProvider());
				MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal0));
				row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
				MainFrm.SetRowIsNode(row, true);
				node = (Node)MainFrm.GetRowNode(row);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018546));
				MainFrm.SetNodeLevel(node, 1);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetPrimaryProvider());
				MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
				MainFrm.SetRowIsNode(row, true);
				node = (Node)MainFrm.GetRowNode(row);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.GetLoginName(MainFrm.GetSettingsDefault()));
				MainFrm.SetNodeLevel(node, 0);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.ConcatFourStrings(MainFrm.GetLoginName(MainFrm.GetSettingsDefault()), MainFrm.LookupById(1018672), MainFrm.GetSecondaryProvider(), MainFrm.LookupById(11560)));
				MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal0));
				// Runs right after the login-name row is added and before the next group row is
				// appended.
				RefreshOperatorRow((string)MainFrm.GetLoginName(MainFrm.GetSettingsDefault()), false);
				row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
				MainFrm.SetRowIsNode(row, true);
				node = (Node)MainFrm.GetRowNode(row);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018680));
				MainFrm.SetNodeLevel(node, 0);
				// The third part is filled only when any of the three filter settings is nonzero
				// and canManagePush is false; for example filter 0, minute 5, guest kind 0 without
				// that bit appends the extended text, otherwise an empty string is used.
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.ConcatThreeStrings(MainFrm.GetChatlistStatus(), MainFrm.LookupById(62676), ((MainFrm.GetChatlistFilter(MainFrm.GetSettingsDefault()) != 0L || MainFrm.GetChatlistFilterMinute(MainFrm.GetSettingsDefault()) != 0L || MainFrm.GetGuestFilterKind(MainFrm.GetSettingsDefault()) != 0L) && !canManagePush) ? MainFrm.GetExtendedProvider() : ""));
				MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal0));
				bool hasChatPurview = !(MainFrm.CheckOperatorPurview2(SetOperatorFrm.operatorkind.聊天) == 0L);
				// alertsEnabled becomes false only when the chat purview check returns 0 and bit
				// 524288 of quanxianint is set; either condition failing keeps it true.
				this.alertsEnabled = (hasChatPurview || ((((PublicData)MainFrm.GetPublicData()).quanxianint & 524288L) == 0L));
				// This level-1 row appears only when the helper flag check passes and
				// alertsEnabled is true.
				if (MainFrm.IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.ChatFeature) && this.alertsEnabled)
				{
					row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
					MainFrm.SetRowIsNode(row, true);
					node = (Node)MainFrm.GetRowNode(row);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018522));
					MainFrm.SetNodeLevel(node, 1);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetCacheProvider());
					MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				}
				row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
				MainFrm.SetRowIsNode(row, true);
				node = (Node)MainFrm.GetRowNode(row);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018602));
				MainFrm.SetNodeLevel(node, 1);
				MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetLogProvider());
				MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				// The flag is set only after the fixed rows above succeed; an exception earlier
				// leaves it unchanged.
				PublicData.IsHasBuildNodeState = true;
				// The next three level-1 rows each depend on their own static PublicData flag, so
				// any subset of them can appear, always in this order.
				if (PublicData.XSTOpenState)
				{
					row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
					MainFrm.SetRowIsNode(row, true);
					node = (Node)MainFrm.GetRowNode(row);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018616));
					MainFrm.SetNodeLevel(node, 1);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetConfigProvider());
					MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				}
				if (PublicData.WeiboPower)
				{
					row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
					MainFrm.SetRowIsNode(row, true);
					node = (Node)MainFrm.GetRowNode(row);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018632));
					MainFrm.SetNodeLevel(node, 1);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetNetworkProvider());
					MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				}
				if (PublicData.ByteDanceOpenState)
				{
					row = (Row)MainFrm.AddGridRow(MainFrm.GetGridRows(this.flexGrid));
					MainFrm.SetRowIsNode(row, true);
					node = (Node)MainFrm.GetRowNode(row);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 0, MainFrm.LookupById(1018648));
					MainFrm.SetNodeLevel(node, 1);
					MainFrm.SetGridCellValue(this.flexGrid, MainFrm.GetRowColIndex(row), 1, MainFrm.GetStorageProvider());
					MainFrm.SetRowColStyle(MainFrm.GetGridRow(MainFrm.GetGridRows(this.flexGrid), MainFrm.GetRowColIndex(row)), MainFrm.GetCellStyleByKind(MainFrm.GetGridStyles(this.flexGrid), CellStyleEnum.Subtotal1));
				}
				// Empty pieces are dropped, so a setting like "a||b|" yields just "a" and "b".
				string[] nodeNames = (string[])MainFrm.SplitStringByChars(MainFrm.GetChatlistNodeShow(MainFrm.GetSettingsDefault()), new char[]
				{
					'|'
				}, StringSplitOptions.RemoveEmptyEntries);
				int i = 0;
				while (i < nodeNames.Length)
				{
					string text = nodeNames[i];
					// A name is skipped when empty, equal to the login name (which already has its
					// own row), or not found in the friends text when wrapped on both sides by the
					// 40784 text.
					if (!MainFrm.IsNullOrEmptyText(text) && MainFrm.StringNotEquals(text, (string)MainFrm.GetLoginName(MainFrm.GetSettingsDefault())) && MainFrm.FindTextIndex(((PublicData)MainFrm.GetPublicData()).friends, MainFrm.ConcatThreeStrings(MainFrm.LookupById(40784), text, MainFrm.LookupById(40784))) > -1)
					{
						// The same name is passed for both arguments, with false as the third
						// flag, unlike the robot entry below.
						this.SetNodeValue(text, text, false);
					}
					i++;
				}
				if (PublicData.AuthUseData.IsHasAuthFlag_Robot)
				{
					// The robot entry uses the same provider value for both arguments and passes
					// true; IsHasNewRobotNode is set only on this path.
					this.SetNodeValue((string)MainFrm.GetProviderValue7(), (string)MainFrm.GetProviderValue7(), true);
					PublicData.IsHasNewRobotNode = true;
				}
			}
			catch (Exception ex)
			{
				// Rows appended before the failure stay in the grid; the error is only logged with
				// a prefix text.
				MainFrm.LogDebug(MainFrm.ConcatStrings(MainFrm.LookupById(1018688), ex.ToString()));
			}
			finally
			{
				// Errors from restoring redraw are swallowed so the finally block cannot throw
				// over the original outcome.
				try
				{
					MainFrm.SetGridRedraw(this.flexGrid, true);
				}
				catch
				{
				}
			}
		}
	}
}
