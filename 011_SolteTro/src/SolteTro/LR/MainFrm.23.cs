/*
 * Builds the right-click menu for the selected row of the session tree grid. The event's cancel
 * flag is set when no data row is selected. Otherwise every item is hidden first, and then a set
 * of items is shown for the tree level of the node under the selected row (0, 1 or 2). At level 2,
 * the parent node's text decides the set. The operator's permission bits, the current chat
 * session's row and several feature flags on PublicData then adjust it. Filter check marks and the
 * expand/collapse-style items 31 and 32 are set last for every valid row. Any exception is logged
 * and swallowed, so the menu can open half configured.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Called with a CancelEventArgs. Setting its cancel flag is the only way this method stops
        /// the menu (or whatever the event guards) from going ahead. All menu state is rebuilt from
        /// scratch on each call, so nothing carries over between openings.
        /// </summary>
        private void HandleFormClosing(object 父对象, CancelEventArgs 参数)
        {
            // One try block covers the whole method, so a failure in any lookup stops the
            // configuration at that point. The cancel flag is then left untouched.
            try
            {
                // The operator's stored permission integer is cast to the operatorkind enum and
                // later tested bit by bit. For example, (操作类型 & k13) == 0 means the k13 bit is
                // clear.
                SolteTro.LR.Dialog.SetOperatorFrm.operatorkind 操作类型 = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                // This check is combined with OR into most of the permission tests below. When it
                // passes, the individual operatorkind bits no longer matter for those items.
                bool 有分组权限 = CheckOperatorPurview2(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0L;
                // The header box is resized and repositioned before the row check, so this happens
                // even when the method cancels.
                SetControlSize(headerBox, new Size(197, 20));
                ToClientPoint(headerBox, new Point(0, 0));

                // Cancels when the grid has only one row, when the selection sits in the fixed
                // rows, or when the index is past the last row. With one fixed row and five rows
                // in total, index 0 and index 5 cancel, and indexes 1 to 4 go on.
                if (GetRowColCount(GetGridRows(flexGrid)) == 1
                    || GetGridRowIndex(flexGrid) < GetFixedRowCount(GetGridRows(flexGrid))
                    || GetGridRowIndex(flexGrid) >= GetRowColCount(GetGridRows(flexGrid)))
                {
                    SetCancelFlag(参数, true);
                    return;
                }

                // Every item starts hidden so that only the branches below decide what shows.
                // Removing a line here would leave that item visible from an earlier opening.
                SetToolStripItemVisible(menuItem1, false);
                SetToolStripItemVisible(menuItem2, false);
                SetToolStripItemVisible(hideNoMsgMenuItem, false);
                SetToolStripItemVisible(menuItem4, false);
                SetToolStripItemVisible(menuItem5, false);
                SetToolStripItemVisible(separator1, false);
                SetToolStripItemVisible(menuItem6, false);
                SetToolStripItemVisible(menuItem7, false);
                SetToolStripItemVisible(menuItem8, false);
                SetToolStripItemVisible(menuItem9, false);
                SetToolStripItemVisible(menuItem10, false);
                SetToolStripItemVisible(menuItem11, false);
                SetToolStripItemVisible(menuItem12, false);
                SetToolStripItemVisible(menuItem13, false);
                SetToolStripItemVisible(menuItem14, false);
                SetToolStripItemVisible(separator2, false);
                SetToolStripItemVisible(menuItem15, false);
                SetToolStripItemVisible(separator3, false);
                SetToolStripItemVisible(menuItem16, false);
                SetToolStripItemVisible(menuItem17, false);
                SetToolStripItemVisible(menuItem18, false);
                SetToolStripItemVisible(menuItem19, false);
                SetToolStripItemVisible(menuItem20, false);
                SetToolStripItemVisible(menuItem21, false);
                SetToolStripItemVisible(menuItem22, false);
                SetToolStripItemVisible(menuItem23, false);
                SetToolStripItemVisible(separator4, false);
                SetToolStripItemVisible(menuItem24, false);
                SetToolStripItemVisible(menuPrint, false);
                SetToolStripItemVisible(separator5, false);
                SetToolStripItemVisible(clearCacheMenuItem, false);
                SetToolStripItemVisible(exportMenuItem2, false);
                SetToolStripItemVisible(menuDisconnect, false);
                SetToolStripItemVisible(menuItem25, false);
                SetToolStripItemVisible(menuItem26, false);
                SetToolStripItemVisible(menuItem27, false);
                SetToolStripItemVisible(separator6, false);
                SetToolStripItemVisible(menuItem28, false);
                // Items 28 and 29 are also disabled, not just hidden. The robot branch later turns
                // exactly one of them back on.
                SetToolStripItemEnabled(menuItem28, false);
                SetToolStripItemVisible(menuItem29, false);
                SetToolStripItemEnabled(menuItem29, false);
                // Item 30 follows the IsOpenYiHuiTong flag alone, whatever row is selected.
                SetToolStripItemVisible(menuItem30, PublicData.IsOpenYiHuiTong);

                // The node behind the selected row may be null. In that case every level-specific
                // branch is skipped, and only the filter marks and items 31 and 32 are set.
                C1.Win.C1FlexGrid.Node 当前节点 = (C1.Win.C1FlexGrid.Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                if (当前节点 != null)
                {
                    // The node's label is read from column 0 of its row. The level checks below
                    // compare this text against looked-up strings and the login name.
                    string 节点文本 = (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(当前节点)), 0));
                    if (GetNodeLevel(当前节点) == 0)
                    {
                        // A top-level node whose text is the logged-in user's own name gets print,
                        // disconnect and a separator. The cache and export items show only when
                        // the presence status differs from looked-up string 10860.
                        if (StringEquals(节点文本, GetLoginName(GetSettingsDefault())))
                        {
                            SetToolStripItemVisible(menuPrint, true);
                            SetToolStripItemVisible(separator5, true);
                            SetToolStripItemVisible(menuDisconnect, true);
                            bool 可见 = StringNotEquals(GetPresenceStatusTwo(), LookupById(10860));
                            SetToolStripItemVisible(clearCacheMenuItem, 可见);
                            SetToolStripItemVisible(exportMenuItem2, 可见);
                        }
                        else if (StringNotEquals(节点文本, LookupById(1018664))
                            && StringNotEquals(节点文本, LookupById(1018680))
                            && GetOperatorState2(GetPublicData(), 节点文本) > 1)
                        {
                            // Finds the row labelled with the login name plus suffix 1018582. A
                            // result of -1 means no such row, and item 1 then stays hidden.
                            int 行号 = FindGridRowByText(flexGrid, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018582)), 0, 0, false, true, true);
                            if (行号 > -1)
                            {
                                C1.Win.C1FlexGrid.Node 子节点 = (C1.Win.C1FlexGrid.Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), 行号));
                                // Walks the children of that row through FirstChild and then
                                // NextSibling until the list ends at null.
                                子节点 = (C1.Win.C1FlexGrid.Node)GetNodeByType(子节点, NodeTypeEnum.FirstChild);
                                bool 已找到 = false;
                                while (子节点 != null)
                                {
                                    // The node text is wrapped in delimiter 40784 on both sides,
                                    // so it only matches a whole entry. With delimiter D, the
                                    // child text "DannaDbobD" contains "DbobD" but not "DboD". The
                                    // first hit ends the walk.
                                    if (FindTextIndex(CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(子节点)), 0)), ConcatThreeStrings(LookupById(40784), 节点文本, LookupById(40784))) > -1)
                                    {
                                        已找到 = true;
                                        break;
                                    }
                                    子节点 = (C1.Win.C1FlexGrid.Node)GetNodeByType(子节点, NodeTypeEnum.NextSibling);
                                }
                                // Item 1 is shown only when the row was found and none of its
                                // children lists this node's name.
                                if (!已找到)
                                {
                                    SetToolStripItemVisible(menuItem1, true);
                                }
                            }
                        }

                        // This runs for every top-level node, including the user's own. Item 2
                        // shows unless the friends string is exactly the delimited login name.
                        if (StringNotEquals(((PublicData)GetPublicData()).friends, ConcatThreeStrings(LookupById(40784), GetLoginName(GetSettingsDefault()), LookupById(40784))))
                        {
                            SetToolStripItemVisible(menuItem2, true);
                        }
                    }

                    if (GetNodeLevel(当前节点) == 1)
                    {
                        // For a level-1 node whose data starts with the chat provider prefix, the
                        // hide-no-message item shows. Its caption is GetSlotAL when the filter
                        // setting is 1 and GetSlotAK for any other value.
                        if (StartsWithText(CheckStringValue(GetNodeData(当前节点)), GetChatProvider()))
                        {
                            SetToolStripItemVisible(hideNoMsgMenuItem, true);
                            SetToolStripItemText(hideNoMsgMenuItem, GetChatlistFilterHideNoMsg(GetSettingsDefault()) == 1 ? GetSlotAL() : GetSlotAK());
                        }
                        else if (PublicData.XSTOpenState
                            && StringEquals(节点文本, LookupById(1018616))
                            && StartsWithText(CheckStringValue(GetNodeData(当前节点)), GetConfigProvider()))
                        {
                            bool 可见 = XstManager.isOpenRevisitAll;
                            SetToolStripItemVisible(menuItem27, 可见);
                            SetToolStripItemVisible(separator6, 可见);
                        }
                    }

                    DataRow 会话行 = null;
                    // The session row is looked up only for a non-empty current session id. It
                    // stays null otherwise, and the visitor-type checks below receive that null.
                    if (!IsSessionIdEmpty(((PublicData)GetPublicData()).currentsessionid))
                    {
                        会话行 = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
                    }
                    // The parent is fetched for every node, but it is used only at level 2. It is
                    // null for top-level nodes.
                    C1.Win.C1FlexGrid.Node 父节点 = (C1.Win.C1FlexGrid.Node)GetNodeByType(当前节点, NodeTypeEnum.Parent);

                    if (GetNodeLevel(当前节点) == 2)
                    {
                        if (父节点 != null)
                        {
                            string 父节点文本 = (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(父节点)), 0));
                            // This if / else-if chain picks at most one group by parent text, and
                            // the first match wins. The checks after the chain, from the
                            // separator2 test onward, run for every level-2 node that has a
                            // parent.
                            if (StringEquals(父节点文本, LookupById(1018522)))
                            {
                                SetToolStripItemVisible(menuItem7, true);
                                // Item 6 is hidden only when a session row exists, its user agent
                                // reads as mobile and BrowserVersion is below 7.2. For example,
                                // version 7.1 on a mobile agent hides it, while 7.2 or a desktop
                                // agent shows it.
                                if (会话行 != null
                                    && IsMobileAgent(GetUserAgentString(CheckStringValue(GetRowValue(会话行, LookupById(16246)))))
                                    && Access.BrowserStartupHelper.BrowserVersion < 7.2)
                                {
                                    SetToolStripItemVisible(menuItem6, false);
                                }
                                else
                                {
                                    SetToolStripItemVisible(menuItem6, true);
                                }

                                // Items 5 and 4 and their separator show outright when the purview
                                // check passes or the k13 bit is clear.
                                if (有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k13) == 0)
                                {
                                    SetToolStripItemVisible(menuItem5, true);
                                    SetToolStripItemVisible(separator1, true);
                                    SetToolStripItemVisible(menuItem4, true);
                                }
                                else
                                {
                                    // Otherwise the session row's column 16556 is wrapped in
                                    // delimiters and searched for the delimited login name. Items
                                    // 5 and 4 are enabled and shown only if the operator appears
                                    // as a whole entry.
                                    string 访客列表 = (string)ConcatThreeStrings(LookupById(40784), CheckStringValue(GetRowValue(会话行, LookupById(16556))), LookupById(40784));
                                    bool 可用 = FindTextIndex(访客列表, ConcatThreeStrings(LookupById(40784), GetLoginName(GetSettingsDefault()), LookupById(40784))) > -1;
                                    SetToolStripItemEnabled(menuItem5, 可用);
                                    SetToolStripItemEnabled(menuItem4, 可用);
                                    SetToolStripItemVisible(menuItem5, 可用);
                                    SetToolStripItemVisible(separator1, 可用);
                                    SetToolStripItemVisible(menuItem4, 可用);
                                }

                                // Item 8 needs page flag Bit21, either the purview or the k31 bit,
                                // and a session id that IsWeiXinSessionId rejects. The same test
                                // recurs below for other groups.
                                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.Bit21)
                                    && (有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
                                    && !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid))
                                {
                                    SetToolStripItemVisible(menuItem8, true);
                                }

                                // These visitor-type checks run after the item settings above and
                                // override them. The branches are exclusive, and IsXstVisitorRow2
                                // is tested first. For the IsXstVisitorRow2 case, items 5 and 4
                                // follow isOpenBaiduTGInvite instead of the permission result.
                                if (IsXstVisitorRow2(会话行))
                                {
                                    SetToolStripItemVisible(menuItem7, false);
                                    SetToolStripItemVisible(menuItem6, false);
                                    bool 可见 = XstManager.isOpenBaiduTGInvite;
                                    SetToolStripItemVisible(menuItem5, 可见);
                                    SetToolStripItemVisible(separator1, 可见);
                                    SetToolStripItemVisible(menuItem4, 可见);
                                }
                                else if (IsByteDanceTgVisitorRow(会话行))
                                {
                                    SetToolStripItemVisible(menuItem7, false);
                                    SetToolStripItemVisible(menuItem6, false);
                                    SetToolStripItemVisible(menuItem5, false);
                                    SetToolStripItemVisible(separator1, false);
                                    SetToolStripItemVisible(menuItem4, false);
                                }
                                else if (IsSoGouTgVisitorRow(会话行) || IsUctgVisitorRow(会话行) || IsTxAdvertVisitorRow(会话行) || Is360TgVisitorRow(会话行))
                                {
                                    SetToolStripItemVisible(menuItem7, false);
                                    SetToolStripItemVisible(menuItem6, false);
                                    SetToolStripItemVisible(menuItem5, true);
                                    SetToolStripItemVisible(separator1, true);
                                    SetToolStripItemVisible(menuItem4, true);
                                }
                            }
                            else if (StartsWithText(父节点文本, LookupById(1018926)))
                            {
                                SetToolStripItemVisible(menuItem18, true);
                                SetToolStripItemVisible(menuItem17, true);
                            }
                            else if (StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018572)))
                                || StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018560))))
                            {
                                SetToolStripItemVisible(menuItem20, true);
                                SetToolStripItemVisible(menuItem19, true);
                                bool 非微信 = !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid);
                                SetToolStripItemVisible(menuItem23, 非微信);
                                SetToolStripItemVisible(separator4, 非微信);
                                SetToolStripItemVisible(menuItem22, 非微信);

                                // The && chain stops at the first check that fails, so the later
                                // checks only run once the earlier ones pass. The last check
                                // receives the session row, which may be null.
                                bool 托管机器人 = CheckTuoGuanTaskExecution(PublicData.tuoGuanRobotManage, false)
                                    && IsTuoGuanRobotEnabled(PublicData.tuoGuanRobotManage)
                                    && IsTuoGuanRobotSupported(PublicData.tuoGuanRobotManage, 会话行);
                                // With the robot active under suffix 1018572, item 29 replaces 28.
                                // Under suffix 1018560, item 28 shows instead. If the robot is
                                // inactive under 1018572, both stay hidden and disabled from the
                                // reset.
                                if (托管机器人 && StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018572))))
                                {
                                    SetToolStripItemVisible(menuItem29, true);
                                    SetToolStripItemEnabled(menuItem29, true);
                                    SetToolStripItemVisible(menuItem28, false);
                                    SetToolStripItemEnabled(menuItem28, false);
                                }
                                else if (StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018560))))
                                {
                                    SetToolStripItemVisible(menuItem29, false);
                                    SetToolStripItemEnabled(menuItem29, false);
                                    SetToolStripItemVisible(menuItem28, true);
                                    SetToolStripItemEnabled(menuItem28, true);
                                }

                                // Item 11 needs page flag Bit27, either the purview or a clear k48
                                // bit, and a language setting equal to looked-up string 0. This
                                // branch tests IsXstVisitorRow, while the other visitor lists use
                                // IsXstVisitorRow2.
                                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.Bit27)
                                    && (有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k48) == 0)
                                    && StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0)))
                                {
                                    if (IsXstVisitorRow(会话行) || IsByteDanceTgVisitorRow(会话行) || IsSoGouTgVisitorRow(会话行)
                                        || IsUctgVisitorRow(会话行) || IsTxAdvertVisitorRow(会话行) || Is360TgVisitorRow(会话行))
                                    {
                                        SetToolStripItemVisible(menuItem11, false);
                                    }
                                    else
                                    {
                                        SetToolStripItemVisible(menuItem11, !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid));
                                    }
                                }

                                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.Bit21)
                                    && (有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
                                    && !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid))
                                {
                                    SetToolStripItemVisible(menuItem8, true);
                                }
                            }
                            else if (StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018592))))
                            {
                                SetToolStripItemVisible(menuItem24, true);
                            }
                            else if (StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018536))))
                            {
                                SetToolStripItemVisible(menuItem7, true);
                                if (IsXstVisitorRow2(会话行) || IsByteDanceTgVisitorRow(会话行) || IsSoGouTgVisitorRow(会话行)
                                    || IsUctgVisitorRow(会话行) || IsTxAdvertVisitorRow(会话行) || Is360TgVisitorRow(会话行))
                                {
                                    SetToolStripItemVisible(menuItem7, false);
                                    SetToolStripItemVisible(menuItem6, false);
                                }
                            }
                            else if (StringEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018582))))
                            {
                                SetToolStripItemVisible(separator4, true);
                                SetToolStripItemVisible(menuItem20, true);
                                bool 非微信 = !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid);
                                SetToolStripItemVisible(menuItem23, 非微信);
                                SetToolStripItemVisible(menuItem22, 非微信);
                            }

                            // Separator2 shows for 1018926-prefixed parents, or for any parent
                            // starting with the login name and delimiter except the 1018536 group.
                            if (StartsWithText(父节点文本, LookupById(1018926))
                                || (StartsWithText(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(40784)))
                                    && StringNotEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018536)))))
                            {
                                SetToolStripItemVisible(separator2, true);
                            }

                            // This matches groups ending in 1018572 or 1018560 that are not the
                            // user's own. For those, item 19 follows the purview or k41 bit and
                            // can override the value set in the chain above.
                            if (StringNotEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018572)))
                                && StringNotEquals(父节点文本, ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(1018560)))
                                && (EndsWithText(父节点文本, LookupById(1018572)) || EndsWithText(父节点文本, LookupById(1018560))))
                            {
                                SetToolStripItemVisible(menuItem19, 有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k41) != 0);
                            }

                            // Items 25 and 26 follow IsSiteIdRentevanValid alone, for every
                            // level-2 node with a parent.
                            if (IsSiteIdRentevanValid())
                            {
                                SetToolStripItemVisible(menuItem25, true);
                                SetToolStripItemVisible(menuItem26, true);
                            }
                            else
                            {
                                SetToolStripItemVisible(menuItem25, false);
                                SetToolStripItemVisible(menuItem26, false);
                            }

                            // This runs after the permission test for item 19, so for this
                            // provider's 1018572 group it always hides 19 and shows 18.
                            if (StringEquals(父节点文本, ConcatStrings(GetProviderValue7(), LookupById(1018572))))
                            {
                                SetToolStripItemVisible(menuItem19, false);
                                SetToolStripItemVisible(menuItem18, true);
                            }

                            if (IsTxAdvertVisitorRow(会话行))
                            {
                                SetToolStripItemVisible(menuItem21, true);
                            }
                        }

                        // These items show for every level-2 node, even one with no parent. Item
                        // 13 additionally needs the session not to pass IsWeiXinSessionId.
                        SetToolStripItemVisible(menuItem14, true);
                        SetToolStripItemVisible(menuItem16, true);
                        SetToolStripItemVisible(menuItem15, true);
                        SetToolStripItemVisible(separator3, true);
                        SetToolStripItemVisible(menuItem13, !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid));

                        if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.Bit21)
                            && (有分组权限 || (操作类型 & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k31) != 0)
                            && !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid))
                        {
                            SetToolStripItemVisible(menuItem8, true);
                            SetToolStripItemVisible(menuItem9, true);
                            SetToolStripItemVisible(menuItem10, true);
                            // Item 8 is enabled when there is no session row or when its column
                            // 16736 is anything but 1. Only a value of exactly 1 disables it.
                            SetToolStripItemEnabled(menuItem8, 会话行 == null || CheckInt(GetRowValue(会话行, LookupById(16736))) != 1);
                        }
                    }
                }

                // Exactly one filter item is checked for setting values 0, 1 or 2. Any other value
                // leaves all three unchecked.
                SetMenuItemChecked(filterMenuItem0, GetChatlistFilter(GetSettingsDefault()) == 0);
                SetMenuItemChecked(filterMenuItem1, GetChatlistFilter(GetSettingsDefault()) == 1);
                SetMenuItemChecked(filterMenuItem2, GetChatlistFilter(GetSettingsDefault()) == 2);

                // Items 31 and 32 show when there is no node or the node has children. A leaf node
                // hides them.
                if (当前节点 == null || GetChildCount(当前节点) > 0)
                {
                    SetToolStripItemVisible(menuItem31, true);
                    SetToolStripItemVisible(menuItem32, true);
                }
                else
                {
                    SetToolStripItemVisible(menuItem31, false);
                    SetToolStripItemVisible(menuItem32, false);
                }
            }
            catch (Exception 异常)
            {
                // The exception text is logged with a looked-up prefix and not rethrown. Items
                // already shown stay shown, and the menu is not cancelled.
                LogDebug(ConcatStrings(LookupById(1082356), 异常.ToString()));
            }
        }
    }
}
