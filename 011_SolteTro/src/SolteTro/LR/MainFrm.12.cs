/*
 * Rebuilds a parent tree node's caption in the flex grid after a child node whose text starts with
 * the chat or user prefix changes. The caption starts from the text in column 0 of the parent's
 * grid row. It is then joined with looked-up fragments and a state-dependent item. When more than
 * one entry is counted, the count minus one is added, followed by the sixth provider value. Any
 * exception is swallowed, so a failed rebuild leaves the caption as it was.
 */
using System.Windows.Forms;
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;

using System.Web.Services;
using C1.Win.C1FlexGrid;
using SolteTro;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {

        #region 设置协助

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshNodeCaption(Node node, Node parentNode)
        {
            try
            {
                // Nodes without either prefix return here without touching the parent.
                if (!StartsWithText(CheckStringValue(GetNodeData(node)), GetChatProvider())
                    && !StartsWithText(CheckStringValue(GetNodeData(node)), GetUserProvider()))
                    return;
                // Only a parent whose text currently ends with the sixth provider value is
                // rewritten.
                if (!EndsWithText(CheckStringValue(GetNodeData(parentNode)), GetProviderValueSix()))
                    return;
                string caption = (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(parentNode)), 0));
                int chatCount = 0;
                int userCount = 0;
                // When the caption equals the seventh provider value, the operator-state lookup is
                // skipped and only this node's own child count is used.
                if (!AreStringsEqual(caption, GetProviderValue7()))
                {
                    int state = GetOperatorState2(GetPublicData(), caption);
                    // With the flag set, counts come from scanning the parent row's children. The
                    // chat-prefixed and user-prefixed children supply chatCount and userCount from
                    // their child counts. The scan stops after both kinds have been seen, and a
                    // later match of the same kind overwrites the earlier count.
                    if (PublicData.tuoGuanRobotManage.IsHasTuoGuanRobotNode)
                    {
                        bool hasChat = false;
                        bool hasUser = false;
                        for (Node child = (Node)GetNodeByType(GetRowNode(GetGridRow(GetGridRows(flexGrid), GetRowColIndex(GetNodeRow(parentNode)))), NodeTypeEnum.FirstChild);
                            child != null;
                            child = (Node)GetNodeByType(child, NodeTypeEnum.NextSibling))
                        {
                            if (StartsWithText(CheckStringValue(GetNodeData(child)), GetChatProvider()))
                                hasChat = true;
                            else if (StartsWithText(CheckStringValue(GetNodeData(child)), GetUserProvider()))
                                hasUser = true;

                            if (StartsWithText(CheckStringValue(GetNodeData(child)), GetChatProvider()) && GetChildCount(child) > 0)
                                chatCount = GetChildCount(child);
                            else if (StartsWithText(CheckStringValue(GetNodeData(child)), GetUserProvider()) && GetChildCount(child) > 0)
                                userCount = GetChildCount(child);

                            if (hasChat && hasUser)
                                break;
                        }
                    }
                    else if (GetChildCount(node) > 0)
                    {
                        chatCount = GetChildCount(node);
                    }

                    // Example: chatCount 3 and userCount 2 give 5, so 4 is appended before the
                    // suffix.
                    if (chatCount + userCount > 1)
                    {
                        object[] parts = new object[6];
                        parts[0] = GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(parentNode)), 0);
                        parts[1] = LookupById(1018672);
                        // The state is fetched again here instead of reusing the value in state.
                        parts[2] = GetHelperItemByIndex(GetOperatorState2(GetPublicData(), caption));
                        parts[3] = LookupById(11560);
                        parts[4] = chatCount + userCount - 1;
                        parts[5] = GetProviderValueSix();
                        SetNodeData(parentNode, ConcatObjects(parts));
                    }
                    else if (state != 4)
                    {
                        SetNodeData(parentNode, ConcatFourStrings(caption, LookupById(1018672), GetHelperItemByIndex(state), LookupById(11560)));
                    }
                    else
                    {
                        SetNodeData(parentNode, ConcatFourStrings(caption, LookupById(1018672), GetSecondaryProvider(), LookupById(11560)));
                    }
                }
                else
                {
                    if (GetChildCount(node) > 0)
                        chatCount = GetChildCount(node);
                    // Example: two children give chatCount 2, so 1 is appended.
                    if (chatCount > 1)
                    {
                        object[] parts = new object[6];
                        parts[0] = caption;
                        parts[1] = LookupById(1018672);
                        parts[2] = GetChatProvider();
                        parts[3] = LookupById(11560);
                        parts[4] = chatCount - 1;
                        parts[5] = GetProviderValueSix();
                        SetNodeData(parentNode, ConcatObjects(parts));
                    }
                    else
                    {
                        // With one or no children, no count or suffix is added.
                        SetNodeData(parentNode, ConcatFourStrings(caption, LookupById(1018672), GetSecondaryProvider(), LookupById(11560)));
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
