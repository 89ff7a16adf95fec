using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
	public partial class MainFrm : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateMenuState() {
			// Any exception is swallowed, so a failure partway leaves the menus only partly
			// updated.
			try {
				this.inviteWaiting = false;

				// The rights value is read as operatorkind bit flags; k40 and k42 are tested
				// below.
				var type = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;

				SetToolStripItemText(statusInfoLabel, GetSecondaryProvider());
				SetTrayIcon(notifyIcon1, GetOnlineStatus());

				string str = (string)FormatText(GetCachedAccount(), new object[] {
					GetSessionToken(),
					GetWebsiteId(GetSettingsDefault()),
					GetLoginName(GetSettingsDefault()),
					GetSecondaryProvider()
				});

				// NotifyIcon.Text rejects text longer than 63 characters, so at 63 or more the
				// tooltip falls back to a shorter form without the login name.
				if (GetStringLength(str) >= 63) {
					SetTrayText(notifyIcon1, ConcatStringArray(new string[] {
						(string)GetSessionToken(),
						(string)LookupById(40770),
						(string)GetWebsiteId(GetSettingsDefault()),
						(string)LookupById(70694),
						(string)GetSecondaryProvider()
					}));
				} else {
					SetTrayText(notifyIcon1, str);
				}

				SetToolStripItemEnabled(clearCacheMenuItem, true);
				SetToolStripItemEnabled(menuSearch, true);
				SetToolStripItemEnabled(menuFile, true);

				// These six items are the inverse of their settings in ApplyRoleMenus, so the two
				// methods must be kept in step.
				SetToolStripItemEnabled(menuDisconnect, false);
				SetToolStripItemEnabled(adminMenuItem, false);
				SetToolStripItemEnabled(connectMenuItem, false);

				SetToolStripItemEnabled(logoutMenuItem, true);
				SetToolStripItemEnabled(exportMenuItem2, true);
				SetToolStripItemEnabled(disconnectMenuItem, true);

				SetToolStripItemEnabled(aboutMenuItem, true);
				SetToolStripItemEnabled(menuPrint, true);
				SetToolStripItemEnabled(menuView, true);

				// Send is allowed for admins or operators holding the k40 flag.
				SetToolStripItemEnabled(btnSend,
					IsAdminUser(GetPublicData()) || (type & SetOperatorFrm.operatorkind.k40) != 0);

				SetToolStripItemEnabled(btnRefresh, true);
				SetToolStripItemEnabled(btnEdit, true);
				SetToolStripItemEnabled(btnPrevious, true);
				SetToolStripItemEnabled(btnNext, true);
				SetToolStripItemEnabled(btnDelete, true);

				// Runs after the individual buttons are set, so it sees their final enabled state.
				UpdateOperatorToolbarState();

				// btnConnect is changed only when both checks pass; otherwise it keeps whatever
				// state it had before.
				if (!IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.AllowConnect)) return;
				if (!StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0))) return;

				SetToolStripItemEnabled(btnConnect,
					IsAdminUser(GetPublicData()) || (type & SetOperatorFrm.operatorkind.k42) != 0);
			} catch {
				// ignored
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyRoleMenus()
		{
			try
			{
				// Unlike UpdateMenuState, this uses the prompt snapshot for the status text and
				// the busy tray icon.
				SetToolStripItemText(statusInfoLabel, ReadPromptSnapshot());
				SetTrayIcon(notifyIcon1, GetBusyStatus());

				string str = (string)FormatText(GetCachedAccount(), new object[] {
					GetSessionToken(),
					GetWebsiteId(GetSettingsDefault()),
					GetLoginName(GetSettingsDefault()),
					ReadPromptSnapshot()
				});

				// Same 63-character tooltip limit as in UpdateMenuState; the short form drops the
				// login name.
				if (GetStringLength(str) >= 63)
					SetTrayText(notifyIcon1, ConcatStringArray(new string[] {
						(string)GetSessionToken(),
						(string)LookupById(40770),
						(string)GetWebsiteId(GetSettingsDefault()),
						(string)LookupById(70694),
						(string)ReadPromptSnapshot()
					}));
				else
					SetTrayText(notifyIcon1, str);

				SetToolStripItemEnabled(clearCacheMenuItem, true);
				SetToolStripItemEnabled(menuSearch, true);
				SetToolStripItemEnabled(menuFile, true);

				// Opposite of UpdateMenuState: these three are enabled and the next three
				// disabled.
				SetToolStripItemEnabled(menuDisconnect, true);
				SetToolStripItemEnabled(adminMenuItem, true);
				SetToolStripItemEnabled(connectMenuItem, true);

				SetToolStripItemEnabled(logoutMenuItem, false);
				SetToolStripItemEnabled(exportMenuItem2, false);
				SetToolStripItemEnabled(disconnectMenuItem, false);

				SetToolStripItemEnabled(aboutMenuItem, true);
				SetToolStripItemEnabled(menuPrint, true);
				SetToolStripItemEnabled(menuView, true);
			}catch {
				// ignored
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshGridNodes() {
			try {
				string name = (string)GetLoginName(GetSettingsDefault());
				// A state above zero is treated as online and selects the Subtotal0/Subtotal1
				// styles; zero or less selects Subtotal3/Subtotal4.
				int state = GetOperatorState2(GetPublicData(), name);

				if (flexGrid == null) return;

				int nodeIndex = FindGridRowByText(flexGrid, name, 0, 0, false, true, true);
				if (nodeIndex <= -1) return;

				string text = (string)ConcatFourStrings(name, LookupById(1018672), GetHelperItemByIndex(state), LookupById(11560));
				// Writes only when the text differs, which avoids needless cell updates.
				if (StringNotEquals(CheckStringValue(GetGridCellValue(flexGrid, nodeIndex, 1)), text))
					SetGridCellValue(flexGrid, nodeIndex, 1, text);

				SetRowColStyle(GetGridRow(GetGridRows(flexGrid), nodeIndex),
					GetCellStyleByKind(GetGridStyles(flexGrid), state > 0 ? CellStyleEnum.Subtotal0 : CellStyleEnum.Subtotal3));

				var node = (Node)GetNodeByType(GetRowNode(GetGridRow(GetGridRows(flexGrid), nodeIndex)), NodeTypeEnum.FirstChild);
				int chatCount = 0;
				int userCount = 0;
				while (node != null) {
					// Counts are taken only when online. If several children match, the last one
					// read wins.
					if (state > 0 && StartsWithText(CheckStringValue(GetNodeData(node)), GetChatProvider()) && GetChildCount(node) > 0) {
						chatCount = GetChildCount(node);
					} else if (state > 0 && StartsWithText(CheckStringValue(GetNodeData(node)), GetUserProvider()) && GetChildCount(node) > 0) {
						userCount = GetChildCount(node);
					}

					// Every direct child row gets the child style, whether or not it was counted.
					SetRowColStyle(GetGridRow(GetGridRows(flexGrid), GetRowColIndex(GetNodeRow(node))),
						GetCellStyleByKind(GetGridStyles(flexGrid), state > 0 ? CellStyleEnum.Subtotal1 : CellStyleEnum.Subtotal4));

					node = (Node)GetNodeByType(node, NodeTypeEnum.NextSibling);
				}

				// The total is appended only when positive, so cell 1 may be written twice in one
				// pass.
				if (chatCount + userCount > 0) {
					SetGridCellValue(flexGrid, nodeIndex, 1, ConcatText(text, chatCount + userCount, GetProviderValueSix()));
				}
			} catch {
				// ignored
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HighlightFriends(string id, int state)
		{
			try
			{
				if (flexGrid == null) return;

				int nodeIndex;
				string text;
				Node nextNode;

				// With an id given, only that row is refreshed and the friends list is not
				// touched.
				if (id != null)
				{
					nodeIndex = FindGridRowByText(flexGrid, id, 0, 0, false, true, true);
					if (nodeIndex > -1)
					{
						text = (string)ConcatFourStrings(id, LookupById(1018672), GetHelperItemByIndex(state), LookupById(11560));
						if (StringNotEquals(CheckStringValue(GetGridCellValue(flexGrid, nodeIndex, 1)), text))
							SetGridCellValue(flexGrid, nodeIndex, 1, text);

						SetRowColStyle(GetGridRow(GetGridRows(flexGrid), nodeIndex),
							GetCellStyleByKind(GetGridStyles(flexGrid), state > 0 ? CellStyleEnum.Subtotal0 : CellStyleEnum.Subtotal3));

						nextNode = (Node)GetNodeByType(GetRowNode(GetGridRow(GetGridRows(flexGrid), nodeIndex)), NodeTypeEnum.FirstChild);

						int chatCount = 0;
						int userCount = 0;
						while (nextNode != null)
						{
							if (state > 0 && StartsWithText(CheckStringValue(GetNodeData(nextNode)), GetChatProvider()) && GetChildCount(nextNode) > 0)
							{
								chatCount = GetChildCount(nextNode);
							}
							else if (state > 0 && StartsWithText(CheckStringValue(GetNodeData(nextNode)), GetUserProvider()) && GetChildCount(nextNode) > 0)
							{
								userCount = GetChildCount(nextNode);
							}

							SetRowColStyle(GetGridRow(GetGridRows(flexGrid), GetRowColIndex(GetNodeRow(nextNode))),
								GetCellStyleByKind(GetGridStyles(flexGrid), state > 0 ? CellStyleEnum.Subtotal1 : CellStyleEnum.Subtotal4));

							nextNode = (Node)GetNodeByType(nextNode, NodeTypeEnum.NextSibling);
						}

						if (chatCount + userCount > 0)
						{
							SetGridCellValue(flexGrid, nodeIndex, 1, ConcatText(text, chatCount + userCount, GetProviderValueSix()));
						}
					}
					// Returns whether or not the row was found.
					return;
				}

				// The friends field is a '|'-separated list of ids.
				string[] uid = (string[])SplitByChars(((PublicData)GetPublicData()).friends, new char[] { '|' });

				if (uid != null && uid.Length > 0)
				{
					try
					{
						// Redraw is suspended for the batch so the grid repaints once at the end.
						SetGridRedraw(flexGrid, false);

						foreach (string s in uid)
						{
							// Skips empty entries, such as those from a trailing or doubled '|'.
							if (!StringNotEquals(s, "")) continue;

							int friendState = GetOperatorState2(GetPublicData(), s);
							nodeIndex = FindGridRowByText(flexGrid, s, 0, 0, false, true, true);
							if (nodeIndex <= -1) continue;

							text = (string)ConcatFourStrings(s, LookupById(1018672), GetHelperItemByIndex(friendState), LookupById(11560));
							if (StringNotEquals(CheckStringValue(GetGridCellValue(flexGrid, nodeIndex, 1)), text))
								SetGridCellValue(flexGrid, nodeIndex, 1, text);

							SetRowColStyle(GetGridRow(GetGridRows(flexGrid), nodeIndex),
								GetCellStyleByKind(GetGridStyles(flexGrid), friendState > 0 ? CellStyleEnum.Subtotal0 : CellStyleEnum.Subtotal3));

							nextNode = (Node)GetNodeByType(GetRowNode(GetGridRow(GetGridRows(flexGrid), nodeIndex)), NodeTypeEnum.FirstChild);

							// Friend children are only restyled. No chat or user counts are added
							// for friends.
							while (nextNode != null)
							{
								SetRowColStyle(GetGridRow(GetGridRows(flexGrid), GetRowColIndex(GetNodeRow(nextNode))),
									GetCellStyleByKind(GetGridStyles(flexGrid), friendState > 0 ? CellStyleEnum.Subtotal1 : CellStyleEnum.Subtotal4));

								nextNode = (Node)GetNodeByType(nextNode, NodeTypeEnum.NextSibling);
							}
						}
					}
					catch
					{
						// ignored
					}
					finally
					{
						try
						{
							// Restores redraw even when the loop throws. Its own try keeps a
							// failure here from escaping.
							SetGridRedraw(flexGrid, true);
						}
						catch
						{
							// ignored
						}
					}
				}
			}
			catch
			{
				// ignored
			}
		}
	}
}
