/*
 * Lets a user assign users to recovery groups through three trees and sends a recovery request to
 * a remote address. userGroupTree holds the groups, each node keyed by its name. tvOList holds the
 * users not yet chosen, and tvOListchosen holds the users chosen for the selected group.
 * RecoveryUsers records each assignment as a RecoveryUserInfo. Groups taken out of the tree are
 * kept in PdFcenOFmpI until the add-group dialog puts them back. Every handler catches and
 * discards any exception.
 */
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace CRM.Manage
{
	public partial class AdvancedSetting : CRMFormBase
	{
		private void SendRecoveryRequest()
		{
			try
			{
				// The result is written back to the field, so each call applies the replacement
				// again to the value already stored.
				this.recoveryStartValue = (string)ReplaceText(this.recoveryStartValue, GetStringById(37784), GetStringById(144176));
				StringBuilder builder = new StringBuilder();
				AppendText(builder, GetStringById(647208));
				AppendText(builder, ConcatThreeStrings(GetStringById(647308), this.recoveryStartValue, GetStringById(64904)));
				AppendText(builder, ConcatThreeStrings(GetStringById(647350), this.currentUserName, GetStringById(114096)));
				string[] array = new string[5];
				array[0] = (string)GetStringById(647540);
				array[1] = this.currentUserName;
				array[2] = (string)GetStringById(647734);
				array[3] = this.recoveryStartValue;
				array[4] = (string)GetStringById(199720);
				// The five parts join the current user name and the start value. Unlike the other
				// three format arguments, this joined string is passed without EncodeEntity2.
				string data = (string)ConcatStringArray(array);
				AppendText(builder, GetStringById(647778));
				string text = Global.RecoveryUrl;
				// Fills Global.RecoveryUrl with four values: the encoded cached token, the encoded
				// site code, the encoded builder text and the unencoded joined string.
				text = (string)FormatText(text, new object[] { EncodeEntity2(GetCachedCrmToken()), EncodeEntity2(GetSiteCode()), EncodeEntity2(builder.ToString()), data });
				// The body is empty, so all request data travels in the URL itself.
				string text2 = (string)HttpPostText(text, "", SolteTro.LR.PublicData.IsUseGlobalProxyValue);
				// Any response that differs from the expected text is only logged and is not
				// reported to the user.
				bool flag = IsSameText(text2, GetStringById(9148));
				if (!flag)
				{
					LogDebug(GetStringById(647814));
				}
			}
			catch
			{
			}
		}

		private void RefreshChosenUsers(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Rebuilds the chosen list from scratch. Users are matched on the selected group's
				// node text (the group name), not on its key.
				ClearTreeNodes(this.tvOListchosen.Nodes);
				foreach (RecoveryUserInfo current in this.RecoveryUsers)
				{
					bool flag = AreStringsEqual(GetGroupName(current), GetNodeText(this.userGroupTree.SelectedNode));
					if (flag)
					{
						AddNodeWithText(this.tvOListchosen.Nodes, GetUserId(current), GetUserId(current));
					}
				}
				// Adding users needs a selected group, which later supplies the group name and key
				// for each new RecoveryUserInfo.
				this.addGroupButton.Enabled = (this.userGroupTree.SelectedNode != null);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clears the highlight from the node that is losing the selection. OnOListChanged then
		/// highlights the new node, so only one node stays highlighted.
		/// </summary>
		private void OnOListBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				bool flag = this.tvOList.SelectedNode == null;
				if (!flag)
				{
					this.tvOList.SelectedNode.BackColor = System.Drawing.Color.Empty;
					this.tvOList.SelectedNode.ForeColor = GetBlackColor();
				}
			}
			catch
			{
			}
		}

		private void OnOListChanged(object sender, EventArgs e)
		{
			try
			{
				bool flag = this.tvOList.SelectedNode == null;
				if (!flag)
				{
					this.tvOList.SelectedNode.BackColor = GetHighlightColor();
					this.tvOList.SelectedNode.ForeColor = GetWhiteColor();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Works the same way as OnOListBeforeSelect, but for the group tree, paired with
		/// OnGroupChanged.
		/// </summary>
		private void OnGroupBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				bool flag = this.userGroupTree.SelectedNode == null;
				if (!flag)
				{
					this.userGroupTree.SelectedNode.BackColor = System.Drawing.Color.Empty;
					this.userGroupTree.SelectedNode.ForeColor = GetBlackColor();
				}
			}
			catch
			{
			}
		}

		private void OnGroupChanged(object sender, EventArgs e)
		{
			try
			{
				bool flag = this.userGroupTree.SelectedNode == null;
				if (!flag)
				{
					this.userGroupTree.SelectedNode.BackColor = GetHighlightColor();
					this.userGroupTree.SelectedNode.ForeColor = GetWhiteColor();
				}
			}
			catch
			{
			}
		}

		private void OnRemoveSelectedClick(object sender, EventArgs e)
		{
			try
			{
				this.statusLabel.Text = "";
				this.statusLabel.Visible = false;
				bool flag = this.tvOListchosen.SelectedNode == null || this.tvOListchosen.Nodes.Count <= 0 || this.userGroupTree.Nodes == null || this.userGroupTree.SelectedNode == null;
				if (flag)
				{
					this.statusLabel.Text = (string)GetStringById(647838);
					this.statusLabel.Visible = true;
				}
				else
				{
					string key = (string)GetNodeName(this.tvOListchosen.SelectedNode);
					string text = (string)GetNodeText(this.tvOListchosen.SelectedNode);
					AddNodeWithText(this.tvOList.Nodes, key, text);
					// The node is found again by key in the chosen tree so that exactly that entry
					// is removed.
					RemoveTreeNode(this.tvOListchosen.Nodes, GetNodeByKey(this.tvOListchosen.Nodes, key));
					// The assignment is matched by user id alone. The loop stops right after
					// removing it, so iteration never continues over the changed collection.
					foreach (RecoveryUserInfo current in this.RecoveryUsers)
					{
						bool flag2 = !AreStringsEqual(GetUserId(current), key);
						if (!flag2)
						{
							this.RecoveryUsers.Remove(current);
							break;
						}
					}
				}
			}
			catch
			{
			}
		}

		private void OnAddSelectedClick(object sender, EventArgs e)
		{
			try
			{
				this.statusLabel.Text = "";
				this.statusLabel.Visible = false;
				bool flag = this.tvOList.SelectedNode == null || this.tvOList.Nodes.Count <= 0 || this.userGroupTree.Nodes == null || this.userGroupTree.SelectedNode == null;
				if (flag)
				{
					this.statusLabel.Text = (string)GetStringById(647838);
					this.statusLabel.Visible = true;
				}
				else
				{
					string text = (string)GetNodeName(this.tvOList.SelectedNode);
					string data = (string)GetNodeText(this.tvOList.SelectedNode);
					AddNodeWithText(this.tvOListchosen.Nodes, text, data);
					RemoveTreeNode(this.tvOList.Nodes, GetNodeByKey(this.tvOList.Nodes, text));
					RecoveryUserInfo recoveryUserInfo = new RecoveryUserInfo();
					SetGroupName(recoveryUserInfo, GetNodeText(this.userGroupTree.SelectedNode));
					// The group node's key is stored here, and OnSyncGroupsClick later matches on
					// it. RefreshChosenUsers matches on the group name instead.
					SetRecoveryUserId(recoveryUserInfo, GetNodeName(this.userGroupTree.SelectedNode));
					SetUserId(recoveryUserInfo, text);
					this.RecoveryUsers.Add(recoveryUserInfo);
				}
			}
			catch
			{
			}
		}

		private void OnSyncGroupsClick(object sender, EventArgs e)
		{
			try
			{
				this.statusLabel.Text = "";
				this.statusLabel.Visible = false;
				bool flag = this.userGroupTree.Nodes == null || this.userGroupTree.SelectedNode == null;
				if (flag)
				{
					this.statusLabel.Text = (string)GetStringById(647838);
					this.statusLabel.Visible = true;
				}
				else
				{
					ClearTreeNodes(this.tvOListchosen.Nodes);
					string text = (string)GetNodeName(this.userGroupTree.SelectedNode);
					// Keeps the removed group's key so that OnAddGroupClick can offer it again
					// through the AddGroup dialog.
					this.PdFcenOFmpI.Add(text, text);
					RemoveFromParent(GetNodeByKey(this.userGroupTree.Nodes, text));
					int count = RecoveryUserCount(this.RecoveryUsers);
					int index = 0;
					// Runs count times but moves index forward only when there is no match,
					// because each removal shifts later items down. For example, with [A(g1),
					// B(g2), C(g1)] and key g1: A is removed, then B makes index 1, then C is
					// removed, leaving [B].
					for (int i = 0; i < count; i++)
					{
						bool flag2 = !AreStringsEqual(GetRecoveryUserId(this.RecoveryUsers[index]), text);
						if (flag2)
						{
							index++;
						}
						else
						{
							AddNodeWithText(this.tvOList.Nodes, GetUserId(this.RecoveryUsers[index]), GetUserId(this.RecoveryUsers[index]));
							this.RecoveryUsers.Remove(this.RecoveryUsers[index]);
						}
					}
				}
			}
			catch
			{
			}
		}

		private void OnAddGroupClick(object sender, EventArgs e)
		{
			try
			{
				AddGroup addGroup = new AddGroup(this.PdFcenOFmpI);
				bool flag = ShowModalDialog(addGroup) != DialogResult.OK;
				if (!flag)
				{
					// An empty key adds no node, but the Remove and selection steps below still
					// run.
					bool flag2 = IsEmptyText(addGroup.RecoveryManage);
					if (!flag2)
					{
						AddNodeWithText(this.userGroupTree.Nodes, addGroup.RecoveryManage, addGroup.GroupName);
					}
					this.PdFcenOFmpI.Remove(addGroup.RecoveryManage);
					// Selecting the node directly needs the highlight colors set by hand, matching
					// those set in OnGroupChanged.
					SetSelectedNode(this.userGroupTree, GetNodeByKey(this.userGroupTree.Nodes, addGroup.RecoveryManage));
					flag2 = this.userGroupTree.SelectedNode == null;
					if (!flag2)
					{
						this.userGroupTree.SelectedNode.ForeColor = GetWhiteColor();
						this.userGroupTree.SelectedNode.BackColor = GetHighlightColor();
					}
				}
			}
			catch
			{
			}
		}
	}
}
