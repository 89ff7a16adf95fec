/*
 * Two handlers on the main form keep the tree nodes of a grid in step with chat state, both
 * working through the shared flexGrid field. UpdateNodeCell picks a cell style for column 1 of a
 * node's row according to the prefix of a key. For chat keys, that choice is driven by the chat
 * table row whose session id sits in column 0. UpdateNodeSummary rewrites a target node's data
 * text as a label built from the key, a provider or state label and a child count. Exceptions in
 * either method end it without reporting anything.
 */
namespace SolteTro.LR
{   
    public partial class MainFrm : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Tree grid whose row column 0 holds a key or session id and whose column 1 carries the
        /// row's status style.
        /// </summary>
        private global::C1.Win.C1FlexGrid.C1FlexGrid flexGrid;
        /// <summary>
        /// Column 0 value that marks a row as empty; when a restyled row holds it, a session load
        /// is started.
        /// </summary>
        private string blankText;
        /// <summary>
        /// Either removes the node outright or restyles column 1 of its row. The key's prefix picks
        /// the rule, and styleName is the style used when no fixed style applies. The helper is
        /// opened with one lookup value before styling and closed with the same value after it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateNodeCell(global::C1.Win.C1FlexGrid.Node node, global::C1.Win.C1FlexGrid.Node groupNode, string key, bool focus, string styleName)
        {
            try
            {
                // When the site check passes and the group node's data text contains the lookup
                // value, the node is deleted and no styling follows.
                if (CheckSiteAuthorized() && TextContains(CheckStringValue(GetNodeData(groupNode)), LookupById(1018894)))
                {
                    RemoveGridNode(node);
                    return;
                }
                ClearNodeHelper(LookupById(1018904));
                // Styling needs the group node's parent, which is made visible later; without a
                // parent nothing is styled.
                global::C1.Win.C1FlexGrid.Node parentNode = (global::C1.Win.C1FlexGrid.Node)GetNodeByType(groupNode, global::C1.Win.C1FlexGrid.NodeTypeEnum.Parent);
                if (parentNode == null)
                {
                    return;
                }
                // Three of the four prefixes are the settings login name joined to a suffix; the
                // fourth is a plain prefix.
                if (StartsWithText(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018572)))
                    || StartsWithText(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018560)))
                    || StartsWithText(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018592)))
                    || StartsWithText(key, LookupById(1018926)))
                {
                    EnsureNodeVisible(node);
                    // The node is selected when the form is hidden or minimized, or when the key
                    // matches one login-based key exactly and focus was requested.
                    if (!IsControlVisible(this)
                        || GetWindowState(this) == global::System.Windows.Forms.FormWindowState.Minimized
                        || (StringEquals(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018582))) && focus))
                    {
                        SelectNode(node);
                    }
                    if (StartsWithText(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018572)))
                        || StartsWithText(key, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018560))))
                    {
                        // Column 0 of the node's row is read as the session id used to find the
                        // chat table row.
                        string sessionId = (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(node)), 0));
                        global::System.Data.DataRow chatRow = (global::System.Data.DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), sessionId);
                        // Both stored fields matching, the second being the current login name,
                        // chooses the simpler rule below.
                        if (StringEquals(CheckStringValue(GetRowValue(chatRow, LookupById(17776))), LookupById(10860))
                            && StringEquals(CheckStringValue(GetRowValue(chatRow, LookupById(16166))), GetLoginName(GetSettingsDefault())))
                        {
                            // Here any found row gets the fixed style, and a missing row gets
                            // styleName.
                            SetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1, chatRow != null ? GetCellStyleByName(GetGridStyles(flexGrid), LookupById(1010080)) : GetCellStyleByName(GetGridStyles(flexGrid), styleName));
                        }
                        else
                        {
                            // The fixed style applies when no row is found or its count field is
                            // at most a threshold. The threshold is 1 if the hide-no-message
                            // setting is 1 and 0 otherwise. With the setting at 1, a count of 1
                            // gets the fixed style and a count of 2 gets styleName. With the
                            // setting at 0, a count of 0 gets the fixed style and a count of 1
                            // gets styleName.
                            SetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1,
                                (chatRow == null || CheckInt(GetRowValue(chatRow, LookupById(16316))) <= (GetChatlistFilterHideNoMsg(GetSettingsDefault()) == 1 ? 1 : 0))
                                    ? GetCellStyleByName(GetGridStyles(flexGrid), LookupById(1010080))
                                    : GetCellStyleByName(GetGridStyles(flexGrid), styleName));
                        }
                    }
                    else
                    {
                        // The other two matched prefixes always receive the fixed style.
                        SetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1, GetCellStyleByName(GetGridStyles(flexGrid), LookupById(1010080)));
                    }
                    EnsureNodeVisible(parentNode);
                }
                else if (StartsWithText(key, LookupById(1018936)))
                {
                    global::C1.Win.C1FlexGrid.CellStyle style = (global::C1.Win.C1FlexGrid.CellStyle)GetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1);
                    // styleName is applied only if it is non-empty and the cell does not already
                    // carry the fixed style, so that style is never overwritten here.
                    if (!IsEmptyText(styleName) && (style == null || StringNotEquals(GetCellStyleName(style), LookupById(1010080))))
                    {
                        SetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1, GetCellStyleByName(GetGridStyles(flexGrid), styleName));
                    }
                }
                else
                {
                    // Any other key clears column 1's style, and only when one is set.
                    if (GetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1) != null)
                    {
                        SetGridCellStyle(flexGrid, GetRowColIndex(GetNodeRow(node)), 1, null);
                    }
                }
                if (StringEquals(CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(node)), 0)), blankText))
                {
                    StartSessionLoad(true);
                }
                RemoveNodeHelper(LookupById(1018904));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rewrites targetNode's data as key, separator, a label, separator, a count and a trailing
        /// provider value. It acts only when sourceNode's data starts with the chat or user
        /// provider prefix. When increment is set, the count written is one higher.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateNodeSummary(global::C1.Win.C1FlexGrid.Node sourceNode, global::C1.Win.C1FlexGrid.Node targetNode, bool increment)
        {
            try
            {
                if (!StartsWithText(CheckStringValue(GetNodeData(sourceNode)), GetChatProvider())
                    && !StartsWithText(CheckStringValue(GetNodeData(sourceNode)), GetUserProvider()))
                {
                    return;
                }
                string key = (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(targetNode)), 0));
                int chatCount = 0;
                int userCount = 0;
                // For this key, the count is sourceNode's child count and the label is the chat
                // provider. Without increment, a zero count writes nothing.
                if (AreStringsEqual(key, GetProviderValue7()))
                {
                    if (GetChildCount(sourceNode) > 0)
                    {
                        chatCount = GetChildCount(sourceNode);
                    }
                    if (chatCount < 0)
                    {
                        return;
                    }
                    if (increment)
                    {
                        SetNodeData(targetNode, ConcatObjects(new object[] { key, LookupById(1018672), GetChatProvider(), LookupById(11560), chatCount + 1, GetProviderValueSix() }));
                    }
                    else if (chatCount > 0)
                    {
                        SetNodeData(targetNode, ConcatObjects(new object[] { key, LookupById(1018672), GetChatProvider(), LookupById(11560), chatCount, GetProviderValueSix() }));
                    }
                    return;
                }
                // With a robot node present, the children of the target row's node are scanned for
                // the chat and user group nodes. The scan stops once both are found.
                if (PublicData.tuoGuanRobotManage.IsHasTuoGuanRobotNode)
                {
                    bool hasChat = false;
                    bool hasUser = false;
                    int operatorState = GetOperatorState2(GetPublicData(), key);
                    // The node is fetched through the grid row at the target's row index, and the
                    // scan starts at its first child.
                    global::C1.Win.C1FlexGrid.Node child = (global::C1.Win.C1FlexGrid.Node)GetNodeByType(GetRowNode(GetGridRow(GetGridRows(flexGrid), GetRowColIndex(GetNodeRow(targetNode)))), global::C1.Win.C1FlexGrid.NodeTypeEnum.FirstChild);
                    while (child != null)
                    {
                        if (StartsWithText(CheckStringValue(GetNodeData(child)), GetChatProvider()))
                        {
                            hasChat = true;
                        }
                        else if (StartsWithText(CheckStringValue(GetNodeData(child)), GetUserProvider()))
                        {
                            hasUser = true;
                        }
                        // Child counts are taken only when the operator state for the key is
                        // positive; otherwise both counts stay 0.
                        if (operatorState > 0)
                        {
                            if (StartsWithText(CheckStringValue(GetNodeData(child)), GetChatProvider()) && GetChildCount(child) > 0)
                            {
                                chatCount = GetChildCount(child);
                            }
                            else if (StartsWithText(CheckStringValue(GetNodeData(child)), GetUserProvider()) && GetChildCount(child) > 0)
                            {
                                userCount = GetChildCount(child);
                            }
                        }
                        if (hasChat && hasUser)
                        {
                            child = null;
                        }
                        else
                        {
                            child = (global::C1.Win.C1FlexGrid.Node)GetNodeByType(child, global::C1.Win.C1FlexGrid.NodeTypeEnum.NextSibling);
                        }
                    }
                }
                else
                {
                    // Without a robot node, only sourceNode's child count is used and userCount
                    // stays 0.
                    if (GetChildCount(sourceNode) > 0)
                    {
                        chatCount = GetChildCount(sourceNode);
                    }
                }
                if (chatCount + userCount < 0)
                {
                    return;
                }
                // The label comes from the operator state for the key. With 3 chats and 2 users,
                // an increment writes 6 and a non-increment writes 5. With no children and no
                // increment, nothing is written.
                if (increment)
                {
                    SetNodeData(targetNode, ConcatObjects(new object[] { key, LookupById(1018672), GetHelperItemByIndex(GetOperatorState2(GetPublicData(), key)), LookupById(11560), chatCount + userCount + 1, GetProviderValueSix() }));
                }
                else if (chatCount + userCount > 0)
                {
                    SetNodeData(targetNode, ConcatObjects(new object[] { key, LookupById(1018672), GetHelperItemByIndex(GetOperatorState2(GetPublicData(), key)), LookupById(11560), chatCount + userCount, GetProviderValueSix() }));
                }
            }
            catch
            {
            }
        }
    }
}
