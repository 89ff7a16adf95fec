/*
 * Builds and maintains a tree in the C1FlexGrid zi06iilCEiN that lists stations, the current user,
 * the friends group, optional provider and reporter rows, and each friend. ShowFriend clears the
 * grid and rebuilds it, calling AddFriendItems for the current user and AddFriend for each
 * accepted friend name. AddFriend, RemoveFriend and SetFriendInfo then find rows by the key text
 * in column 0 and change them in place, while column 1 holds the displayed text. AddFriend needs
 * the "我的好友" row that ShowFriend creates, so it does nothing until ShowFriend has run.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void ShowFriend()
        {
            Node node1;
            Row gridrow1;
            bool g1;
            string[] st_friend;

            // Nothing is built while the grid does not exist yet.
            if (zi06iilCEiN == null)
            {
                return;
            }

            // Redraw stays off while rows are added and is turned back on at the end of the
            // method; setting Count to 1 drops every row except the first.
            zi06iilCEiN.Redraw = false;
            zi06iilCEiN.Rows.Count = 1;

            gridrow1 = zi06iilCEiN.Rows.Add();
            gridrow1.IsNode = true;
            node1 = gridrow1.Node;
            zi06iilCEiN.SetData(gridrow1.Index, 0, "全部局台");
            node1.Level = 0;
            zi06iilCEiN.SetData(gridrow1.Index, 1, AllStationInfo());
            zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal0];

            gridrow1 = zi06iilCEiN.Rows.Add();
            gridrow1.IsNode = true;
            node1 = gridrow1.Node;
            zi06iilCEiN.SetData(gridrow1.Index, 0, "添加");
            node1.Level = 1;
            zi06iilCEiN.SetData(gridrow1.Index, 1, AddStationInfo());
            zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            gridrow1 = zi06iilCEiN.Rows.Add();
            gridrow1.IsNode = true;
            node1 = gridrow1.Node;
            // The user name in column 0 is the key that AddFriendItems looks up in the very next
            // step, so this row must exist before that call.
            zi06iilCEiN.SetData(gridrow1.Index, 0, CommonRep.CurrentUser.UserName);
            node1.Level = 0;
            zi06iilCEiN.SetData(gridrow1.Index, 1,
                    CommonRep.CurrentUser.UserName + "(" + OnlineStateStr() + ")");
            zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal0];
            AddFriendItems(CommonRep.CurrentUser.UserName);

            gridrow1 = zi06iilCEiN.Rows.Add();
            gridrow1.IsNode = true;
            node1 = gridrow1.Node;
            zi06iilCEiN.SetData(gridrow1.Index, 0, "我的好友");
            node1.Level = 0;
            // The citation text is appended, after a non-breaking space, only when at least one of
            // CheckId, Cid or RadioId is nonzero.
            zi06iilCEiN.SetData(gridrow1.Index, 1,
                    FriendCountStr() + "\u00A0"
                    + ((CommonRep.CurrentUser.CheckId != 0
                        || CommonRep.CurrentUser.Cid != 0
                        || CommonRep.CurrentUser.RadioId != 0) ? CitationStr() : ""));
            zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal0];

            g1 = GetOperatorRight(SetOperatorFrm.operatorkind.k2) != 0L;
            // The result is kept in km26rJXWMhF. It is true when the operator right is nonzero, or
            // when bit 524288 of quanxianint is clear, and together with the Provider function it
            // decides whether the provider row is added.
            km26rJXWMhF = g1 || (((PublicData)CommonRep.Current).quanxianint & 524288L) == 0L;

            if (HasFunction(LiveInfo.FunctionKind.Provider) && km26rJXWMhF)
            {
                gridrow1 = zi06iilCEiN.Rows.Add();
                gridrow1.IsNode = true;
                node1 = gridrow1.Node;
                zi06iilCEiN.SetData(gridrow1.Index, 0, "提供者");
                node1.Level = 1;
                zi06iilCEiN.SetData(gridrow1.Index, 1, ProviderInfo());
                zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];
            }

            gridrow1 = zi06iilCEiN.Rows.Add();
            gridrow1.IsNode = true;
            node1 = gridrow1.Node;
            zi06iilCEiN.SetData(gridrow1.Index, 0, "新闻记者");
            node1.Level = 1;
            zi06iilCEiN.SetData(gridrow1.Index, 1, ReporterInfo());
            zi06iilCEiN.Rows[gridrow1.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            // RemoveEmptyEntries drops the blanks from leading, trailing or doubled separators, so
            // "|a||b|" yields "a" and "b".
            st_friend = CommonRep.CurrentUser.FriendsName.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in st_friend)
            {
                // A name is skipped if it is the current user or is not listed in friends. The
                // name is wrapped in separators for the lookup, so "ab" does not match inside
                // "|abc|".
                if (string.IsNullOrEmpty(str)
                    || str == CommonRep.CurrentUser.UserName
                    || ((PublicData)CommonRep.Current).friends.IndexOf("|" + str + "|") <= -1)
                {
                    continue;
                }
                AddFriend(str, str);
            }

            zi06iilCEiN.Redraw = true;
        }
        private void AddFriendItems(string t)
        {
            Node node, node1;
            bool expand;
            int n;
            string str;

            node = null;
            node1 = null;
            // Only the current user's own node is left expanded; friend nodes get their children
            // collapsed.
            expand = t == CommonRep.CurrentUser.UserName;

            n = zi06iilCEiN.FindRow(t, 0, 0, true);
            if (n <= -1)
            {
                return;
            }

            node = zi06iilCEiN.Rows[n].Node;

            if (CommonRep.CurrentUser.Cliset == 1)
            {
                str = NameLabel() + "\u00A0" + CitationStr();
            }
            else
            {
                str = NameLabel();
            }

            // The child keys are the owner's name plus a suffix, so friend "bob" gets the keys
            // "bobName", "bobImage", "bobLength" and "bobOSD名称".
            node1 = node.AddNode(NodeTypeEnum.LastChild, str);
            node1.Level = 1;
            zi06iilCEiN.SetData(node1.Row.Index, 0, t + "Name");
            zi06iilCEiN.Rows[node1.Row.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            node1 = node.AddNode(NodeTypeEnum.LastChild, ImageLabel());
            node1.Level = 1;
            zi06iilCEiN.SetData(node1.Row.Index, 0, t + "Image");
            zi06iilCEiN.Rows[node1.Row.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            node1 = node.AddNode(NodeTypeEnum.LastChild, LengthLabel());
            node1.Level = 1;
            zi06iilCEiN.SetData(node1.Row.Index, 0, t + "Length");
            zi06iilCEiN.Rows[node1.Row.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            node1 = node.AddNode(NodeTypeEnum.LastChild, OsdLabel());
            node1.Level = 1;
            zi06iilCEiN.SetData(node1.Row.Index, 0, t + "OSD名称");
            zi06iilCEiN.Rows[node1.Row.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal1];

            node.Expanded = expand;
        }
        private void AddFriend(string t, string s)
        {
            Node node, node1;
            int n;

            node1 = null;

            // FindRow here searches case-insensitively, matches the whole cell and wraps around,
            // so a friend already in the tree is not added twice.
            n = zi06iilCEiN.FindRow(t, 0, 0, false, true, true);
            if (n > -1)
            {
                return;
            }

            n = zi06iilCEiN.FindRow("我的好友", 0, 0, false, true, true);
            if (n <= -1)
            {
                return;
            }

            node = zi06iilCEiN.Rows[n].Node;
            // Each new friend is inserted as the next sibling of the group row, so the friend
            // added most recently appears first in the list.
            node1 = node.AddNode(NodeTypeEnum.NextSibling, s);
            zi06iilCEiN.SetData(node1.Row.Index, 0, t);
            zi06iilCEiN.Rows[node1.Row.Index].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal0];
            node1.Level = 0;

            // The new row is not the current user's, so its children are added collapsed.
            AddFriendItems(t);
        }
        private void RemoveFriend(string t)
        {
            Node node;
            int n;

            node = null;
            n = zi06iilCEiN.FindRow(t, 0, 0, false, true, true);
            if (n <= -1)
            {
                return;
            }

            node = zi06iilCEiN.Rows[n].Node;
            // RemoveNode also removes the friend's child rows.
            node.RemoveNode();
        }
        private void SetFriendInfo(string t, string s)
        {
            int n;

            n = zi06iilCEiN.FindRow(t, 0, 0, false, true, true);
            if (n <= -1)
            {
                return;
            }

            // Column 1 is written only when its text actually changes. A null cell converts to an
            // empty string for the comparison.
            if (Convert.ToString(zi06iilCEiN[n, 1]) != s)
            {
                zi06iilCEiN.SetData(n, 1, s);
            }
        }

    }
}
