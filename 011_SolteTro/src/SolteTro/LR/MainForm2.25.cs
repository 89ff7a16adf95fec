/*
 * Builds the context menu for the FlexTex tree grid each time it is about to open. The menu is
 * cancelled unless a data row is selected, every optional item is hidden, and items are then
 * switched back on by the selected node's level (0, 1 or 2). The tests compare the node's or its
 * parent's column-0 text with the current user's id and loaded strings, and also check the
 * operator's permission bits, server feature flags and whether a current session id is set. Last,
 * one of three display-mode items is checked from the user's display mode, and any exception is
 * caught and reported through ShowError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Windows.Forms.VisualStyles;


using Microsoft.Win32;

using AxWMPLib;
using WMPLib;
using C1.Win.C1FlexGrid;
using C1.C1Zip;

using SolteTro.LR.Service;

using SolteTro.LR.Management;
using SolteTro.LR.Dialog;

using mshtml;



namespace SolteTro.LR
{
	/// <summary>
	/// Summary description for MainForm2.
	/// </summary>
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void contextMenu1_Popup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The operator's permission bits, cast from the integer in the shared public data
				// so they can be tested with bitwise AND below.
				SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
				// Every permission test below is an OR with isK2Operator, so a k2 operator passes
				// each of them whatever bits kind holds.
				bool isK2Operator = CheckOperatorKind(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0L;

				headerMenuItem.Size = new Size(197, 20);

				// no valid data row under the cursor: the menu is not shown
				if (FlexTex.Rows.Count == 1 || FlexTex.Row < FlexTex.Rows.Fixed || !(FlexTex.Row < FlexTex.Rows.Count))
				{
					// A Rows.Count of 1 leaves only the fixed header row. A current Row below
					// Rows.Fixed, such as -1 or header row 0 with one fixed row, also cancels the
					// menu.
					e.Cancel = true;
					return;
				}

				// All optional items are hidden first, so nothing stays visible from the previous
				// popup, and the branches below decide what reappears.
				addMemberMenuItem.Visible = false;
				friendMenuItem.Visible = false;
				latestMenuItem.Visible = false;
				inviteMenuItem.Visible = false;
				joinMenuItem.Visible = false;
				joinSeparator.Visible = false;
				upgradeMenuItem.Visible = false;
				groupInfoMenuItem.Visible = false;
				chatMenuItem.Visible = false;
				chatRecordMenuItem.Visible = false;
				groupAdminMenuItem.Visible = false;
				reservedMenuItem.Visible = false;
				sessionMenuItem.Visible = false;
				commonMenuItem1.Visible = false;
				memberSeparator.Visible = false;
				commonMenuItem3.Visible = false;
				commonSeparator.Visible = false;
				commonMenuItem2.Visible = false;
				publicMenuItem2.Visible = false;
				publicMenuItem1.Visible = false;
				manageMenuItem.Visible = false;
				removeMenuItem.Visible = false;
				leaveMenuItem.Visible = false;
				sendMenuItem.Visible = false;
				sendSeparator.Visible = false;
				departmentMenuItem.Visible = false;
				ownGroupMenuItem1.Visible = false;
				ownGroupSeparator.Visible = false;
				ownGroupMenuItem2.Visible = false;
				ownGroupMenuItem3.Visible = false;
				ownGroupMenuItem4.Visible = false;
				regionMenuItem.Visible = false;

				// A row without a node skips all item logic and goes straight to the display-mode
				// checks.
				Node node = FlexTex.Rows[FlexTex.Row].Node;
				if (node != null)
				{
					string userId = GetUserId(GetCurrentUser());
					string nodeText = FlexTex[node.Row.Index, 0].ToString();

					if (node.Level == 0)
					{
						// A level 0 node whose text starts with the user's id gets the own-group
						// items. Items 2 and 3 also need the option text to contain a loaded
						// string.
						if (TextStartsWith(nodeText, userId))
						{
							ownGroupMenuItem1.Visible = true;
							ownGroupSeparator.Visible = true;
							ownGroupMenuItem4.Visible = true;
							bool optionVisible = TextContains(GetOptionText(), LoadString(16558));
							ownGroupMenuItem2.Visible = optionVisible;
							ownGroupMenuItem3.Visible = optionVisible;
						}
						else if (TextContains(nodeText, LoadString(241732)) && TextContains(nodeText, LoadString(241748)) && CountGroupMembers(GetPublicData(), nodeText) > 1)
						{
							// With these arguments, FindRow searches column 0 from row 0,
							// case-insensitive, full match, wrapping. A result of -1 leaves
							// addMemberMenuItem hidden.
							int groupRow = FlexTex.FindRow(userId + LoadString(241698), 0, 0, false, true, true);
							if (groupRow > -1)
							{
								// Each child, reached through NextSibling, is searched for
								// nodeText wrapped on both sides in LoadString(26760), the same
								// wrapping used by the friends and member-list tests.
								Node child = FlexTex.Rows[groupRow].Node.GetNode(NodeTypeEnum.FirstChild);
								bool listed = false;
								while (child != null)
								{
									if (TextIndexOf(FlexTex[child.Row.Index, 0].ToString(), LoadString(26760) + nodeText + LoadString(26760)) > -1)
									{
										listed = true;
										break;
									}
									child = child.GetNode(NodeTypeEnum.NextSibling);
								}
								if (!listed)
									addMemberMenuItem.Visible = true;
							}
						}

						// The current user's id is tested here, not the node text.
						if (TextContains(((PublicData)GetPublicData()).friends, LoadString(26760) + userId + LoadString(26760)))
							friendMenuItem.Visible = true;
					}

					// Only a level 1 node whose key equals the special key gets latestMenuItem. A
					// latest mode of 1 gives the on text; any other value gives the off text.
					if (node.Level == 1 && TextEquals(GetNodeKey(node).ToString(), GetSpecialKey()))
					{
						latestMenuItem.Visible = true;
						latestMenuItem.Text = GetLatestMode(GetCurrentUser()) == 1 ? GetLatestOnText() : GetLatestOffText();
					}

					Node parent = node.GetNode(NodeTypeEnum.Parent);
					// The else-if chain on the parent text below applies only the first branch
					// that matches, in this order.
					if (node.Level == 2)
					{
						if (parent != null)
						{
							string parentText = FlexTex[parent.Row.Index, 0].ToString();

							if (TextStartsWith(parentText, LoadString(241650)))
							{
								groupInfoMenuItem.Visible = true;
								DataRow chatRow = (DataRow)FindChatRow(GetChatTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
								// Shown when there is no chat row, the field does not parse true,
								// or the server version is 7.2 or higher. For example, version 7.1
								// with the field true hides it.
								upgradeMenuItem.Visible = chatRow == null
									|| !IsTrue(ParseValue(chatRow[LoadString(74918)].ToString()))
									|| !(ServerInfo.Settings.Version < 7.2);

								// When neither k2 nor a clear k13 bit grants access, join and
								// invite follow whether the user id appears in the chat row's
								// wrapped member list.
								if (isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k13) == 0L)
								{
									joinMenuItem.Visible = true;
									joinSeparator.Visible = true;
									inviteMenuItem.Visible = true;
								}
								else
								{
									string members = LoadString(26760) + chatRow[LoadString(40854)].ToString() + LoadString(26760);
									bool isMember = TextIndexOf(members, LoadString(26760) + userId + LoadString(26760)) > -1;
									joinMenuItem.Enabled = isMember;
									inviteMenuItem.Enabled = isMember;
									joinMenuItem.Visible = isMember;
									joinSeparator.Visible = isMember;
									inviteMenuItem.Visible = isMember;
								}

								// The chat item needs feature flag 21, the k31 permission (or k2)
								// and a non-empty current session id.
								if (IsFeatureEnabled(ServerInfo.Settings.Features.Flag21)
									&& (isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
									&& !IsEmptyText(((PublicData)GetPublicData()).currentsessionid))
									chatMenuItem.Visible = true;
							}
							else if (TextEquals(parentText, LoadString(241790)))
							{
								publicMenuItem1.Visible = true;
								publicMenuItem2.Visible = true;
							}
							else if (TextStartsWith(parentText, userId + LoadString(241688)))
							{
								removeMenuItem.Visible = true;
								manageMenuItem.Visible = true;
								bool hasSession = !IsEmptyText(((PublicData)GetPublicData()).currentsessionid);
								sendMenuItem.Visible = hasSession;
								sendSeparator.Visible = hasSession;
								leaveMenuItem.Visible = hasSession;

								// Group admin needs flag 27, a clear k48 bit (or k2) and a user
								// group starting with a loaded string; its visibility then follows
								// the session id.
								if (IsFeatureEnabled(ServerInfo.Settings.Features.Flag27)
									&& (isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k48) == 0)
									&& TextStartsWith(GetUserGroup(GetCurrentUser()), LoadString(63752)))
									groupAdminMenuItem.Visible = !IsEmptyText(((PublicData)GetPublicData()).currentsessionid);

								if (IsFeatureEnabled(ServerInfo.Settings.Features.Flag21)
									&& (isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
									&& !IsEmptyText(((PublicData)GetPublicData()).currentsessionid))
									chatMenuItem.Visible = true;
							}
							else if (TextStartsWith(parentText, userId + LoadString(241708)))
							{
								departmentMenuItem.Visible = true;
							}
							else if (TextStartsWith(parentText, userId + LoadString(241664)))
							{
								groupInfoMenuItem.Visible = true;
							}
							else if (TextStartsWith(parentText, userId + LoadString(241698)))
							{
								sendSeparator.Visible = true;
								removeMenuItem.Visible = true;
								bool hasSession = !IsEmptyText(((PublicData)GetPublicData()).currentsessionid);
								sendMenuItem.Visible = hasSession;
								leaveMenuItem.Visible = hasSession;
							}

							if (TextEquals(parentText, LoadString(241790))
								|| (TextEquals(parentText, userId + LoadString(26760)) && TextContains(parentText, userId + LoadString(241664))))
								memberSeparator.Visible = true;

							// This overrides the true set for manageMenuItem in the branch above:
							// when the parent text also ends with the same loaded string, the k41
							// permission decides.
							if (TextContains(parentText, userId + LoadString(241688)) && TextEndsWith(parentText, LoadString(241688)))
								manageMenuItem.Visible = isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k41) != 0;

							// Substring(0, 3) throws for a user code shorter than three
							// characters, and that exception ends in the catch below.
							string regionCode = NormalizeText(GetUserCode(GetCurrentUser()).Substring(0, 3));
							regionMenuItem.Visible = TextStartsWith(regionCode, LoadString(248630)) || TextStartsWith(regionCode, LoadString(248640));
						}

						// The common items and their separator appear for every level 2 node,
						// whatever its parent.
						commonMenuItem1.Visible = true;
						commonMenuItem2.Visible = true;
						commonMenuItem3.Visible = true;
						commonSeparator.Visible = true;
						sessionMenuItem.Visible = !IsEmptyText(((PublicData)GetPublicData()).currentsessionid);

						if (IsFeatureEnabled(ServerInfo.Settings.Features.Flag21)
							&& (isK2Operator || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
							&& !IsEmptyText(((PublicData)GetPublicData()).currentsessionid))
						{
							chatMenuItem.Visible = true;
							chatRecordMenuItem.Visible = true;
							// The chat item stays enabled unless a chat row exists whose state is
							// 1.
							ODS.ChattbRow chattbRow = (ODS.ChattbRow)FindChatRow(GetChatTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
							chatMenuItem.Enabled = chattbRow == null || GetChatState(chattbRow) != 1;
						}
					}
				}

				// Runs for every valid row, even one without a node. Exactly one item is checked
				// for modes 0, 1 and 2, and none for any other value.
				modeMenuItem0.Checked = GetDisplayMode(GetCurrentUser()) == 0;
				modeMenuItem1.Checked = GetDisplayMode(GetCurrentUser()) == 1;
				modeMenuItem2.Checked = GetDisplayMode(GetCurrentUser()) == 2;
			}
			catch (Exception ex)
			{
				// The message is a loaded prefix plus the full exception text. e.Cancel is
				// untouched here, so the menu opens with whatever visibility was reached before
				// the error.
				ShowError(LoadString(248650) + ex.ToString());
			}
		}
	}
}
