/*
 * Event handlers for a form built around the second flex grid, whose rows are keyed by an integer
 * id in column 0. The row-reading handlers first check that the grid's current row is a real data
 * row. They then look that id up in a table reached through the shared PublicData object and write
 * one field of the matching row into the HTML editor. The reply-tip handler puts a formatted tip
 * in front of that text when the current session matches a looked-up prefix and its chat record
 * has a value in one field. The other handlers enable or show context-menu items from the current
 * row and editor state, or expand and collapse tree nodes in the grid, and they log errors through
 * LogDebug or swallow them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void LoadReplyTips(object sender, EventArgs e)
        {
            try
            {
                // Stops when the grid holds only one row or the cursor is on a fixed header row or
                // past the end, since column 0 of such a row holds no usable id.
                if (c1FlexGrid2.Rows.Count == 1
                    || c1FlexGrid2.Row < c1FlexGrid2.Rows.Fixed
                    || c1FlexGrid2.Row >= c1FlexGrid2.Rows.Count)
                {
                    return;
                }
                int id = CheckInt(c1FlexGrid2[c1FlexGrid2.Row, 0]);
                PublicData data = (PublicData)GetPublicData();
                object row = FindCannRowById(GetCann(data.CannDS), id);
                // A null session id, or one that does not start with the looked-up prefix, gets
                // the plain row text with no tip.
                if (data.currentsessionid == null || !StartsWithText(data.currentsessionid, LookupById(40708)))
                {
                    SetHtmlContent(htmlEditor, CheckStringValue(GetRowValue(row, LookupById(1238))));
                }
                else
                {
                    object chat = FindChattbBySessionId(GetChattbTable(data.ods), data.currentsessionid);
                    string first = (string)CheckStringValue(GetRowValue(chat, LookupById(17414)));
                    // An empty value in this chat field also falls back to the plain row text.
                    if (string.IsNullOrEmpty(first))
                    {
                        SetHtmlContent(htmlEditor, CheckStringValue(GetRowValue(row, LookupById(1238))));
                    }
                    else
                    {
                        string uuid = string.Empty;
                        // Only the part before the first '|' goes into the tip. For "a|b" that is
                        // "a", a value with no '|' is used whole, and an empty value leaves uuid
                        // empty.
                        string str = (string)CheckStringValue(GetRowValue(chat, LookupById(17106)));
                        if (!string.IsNullOrEmpty(str))
                        {
                            string[] strs = str.Split('|');
                            bool bl2 = strs == null || (strs.Length <= 0);
                            if (!bl2) { uuid = strs[0]; }
                        }
                        // The formatted tip comes first and the row text is appended after it.
                        SetHtmlContent(htmlEditor, ConcatStrings(FormatString(WeiboManage.ReplyCommentTip, uuid), CheckStringValue(GetRowValue(row, LookupById(1238)))));
                    }
                }
                // Focus moves to the editor only if every step above succeeded, because an
                // exception jumps to the log call.
                FocusBrowser(htmlEditor);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090852), GetExceptionMessage(ex)));
            }
        }

        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                HitTestInfo ht = c1FlexGrid2.HitTest(e.X, e.Y);
                // Selecting the clicked cell on mouse down means a right-click changes the current
                // row before the context menu reads it.
                c1FlexGrid2.Select(ht.Row, ht.Column);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090904), GetExceptionMessage(ex)));
            }
        }

        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // Both items start disabled, so an exception in the checks below leaves them off.
                viewMenuItem.Enabled = showAllMenuItem.Enabled = false;
                // The items end up enabled only if all three checks pass: a valid data row, a
                // non-empty id cell, and GetCanSend returning true for the editor.
                bool enabled = true;
                bool bl = c1FlexGrid2.Rows.Count != 1
                    && c1FlexGrid2.Row >= c1FlexGrid2.Rows.Fixed
                    && c1FlexGrid2.Row < c1FlexGrid2.Rows.Count;
                if (!bl)
                {
                    enabled = false;
                }
                object cell = c1FlexGrid2[c1FlexGrid2.Row, 0];
                bool bl2 = cell != null && !string.IsNullOrEmpty((string)CheckStringValue(cell));
                if (!bl2)
                {
                    enabled = false;
                }
                if (!GetCanSend(htmlEditor))
                {
                    enabled = false;
                }
                viewMenuItem.Enabled = showAllMenuItem.Enabled = enabled;

                // Delete and export are shown for rows with no tree node or with child nodes, and
                // hidden for leaf nodes.
                Node node = c1FlexGrid2.Rows[c1FlexGrid2.Row].Node;
                bool visible = node == null || node.Children > 0;
                deleteMenuItem.Visible = visible;
                exportMenuItem.Visible = visible;
            }
            catch { }
        }

        private void ShowSelectedRowText(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.Rows.Count == 1
                    || c1FlexGrid2.Row < c1FlexGrid2.Rows.Fixed
                    || c1FlexGrid2.Row >= c1FlexGrid2.Rows.Count)
                {
                    return;
                }
                int id = CheckInt(c1FlexGrid2[c1FlexGrid2.Row, 0]);
                object row = FindCannRowById(GetCann(((PublicData)GetPublicData()).CannDS), id);
                SetHtmlContent(htmlEditor, CheckStringValue(GetRowValue(row, LookupById(1238))));
                // Unlike UpdateDetailView, this sends the editor contents right after loading them
                // instead of focusing the editor.
                SendHtmlEdit(htmlEditor);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090952), GetExceptionMessage(ex)));
            }
        }

        private void UpdateDetailView(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.Rows.Count == 1
                    || c1FlexGrid2.Row < c1FlexGrid2.Rows.Fixed
                    || c1FlexGrid2.Row >= c1FlexGrid2.Rows.Count)
                {
                    return;
                }
                int id = CheckInt(c1FlexGrid2[c1FlexGrid2.Row, 0]);
                object row = FindCannRowById(GetCann(((PublicData)GetPublicData()).CannDS), id);
                SetHtmlContent(htmlEditor, CheckStringValue(GetRowValue(row, LookupById(1238))));
                FocusBrowser(htmlEditor);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1091012), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// 递归  
        /// </summary>
        /// <param name="node"></param>
        /// <param name="expanded"></param>
        private void SetChildrenChecked(Node node, bool expanded)
        {
            try
            {
                // Walks the sibling chain from node. Each sibling with children gets Expanded set
                // and its first child is handled recursively, so every subtree below the starting
                // level is covered, and the recursion depth equals the tree depth.
                while (node != null)
                {
                    if (node.Children > 0)
                    {
                        node.Expanded = expanded;
                        Node child = node.GetNode(NodeTypeEnum.FirstChild);
                        if (child != null)
                        {
                            SetChildrenChecked(child, expanded);
                        }
                    }
                    node = node.GetNode(NodeTypeEnum.NextSibling);
                }
            }
            catch { }
        }

        private void ClearNodeChecks(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.Rows == null || c1FlexGrid2.Rows.Count <= 0)
                {
                    return;
                }
                // Collapses every row node that has children, while leaf rows and rows without a
                // node are skipped.
                for (int i = 0; i < c1FlexGrid2.Rows.Count; i++)
                {
                    Node node = c1FlexGrid2.Rows[i].Node;
                    bool bl = node == null || node.Children <= 0;
                    if (!bl)
                    {
                        node.Expanded = false;
                    }
                }
            }
            catch { }
        }

        private void CheckAllNodes(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.Rows == null || c1FlexGrid2.Rows.Count <= 0)
                {
                    return;
                }
                // Same loop as ClearNodeChecks, but it expands the nodes instead of collapsing
                // them.
                for (int i = 0; i < c1FlexGrid2.Rows.Count; i++)
                {
                    Node node = c1FlexGrid2.Rows[i].Node;
                    bool bl = node == null || node.Children <= 0;
                    if (!bl)
                    {
                        node.Expanded = true;
                    }
                }
            }
            catch { }
        }
    }
}
