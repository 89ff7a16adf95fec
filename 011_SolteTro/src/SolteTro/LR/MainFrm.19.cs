/*
 * Recomputes which toolbar buttons, menu items and chat-editor features are shown or enabled for
 * the row selected in flexGrid. The rules combine the operator's permission flags, the text of the
 * selected node's parent row, and the session's row in the chat table. The method first resets
 * everything to a default, mostly disabled state. It returns early when no valid row is selected.
 * Otherwise a group-label branch grants features, per-visitor-source branches then take some away,
 * and the final checks narrow them further, so a later step always wins over an earlier one. Local
 * functions at the end share the locals c, d and pd.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class MainFrm : Form
    {
        /// <summary>
        /// 改变顶部菜单状态
        /// </summary>
        private void UpdateOperatorToolbarState()
        {
            // Any exception is logged by the catch below, and the controls keep whatever state the
            // steps so far had set.
            try
            {
                // a holds the operator's permission bits, where a set k-flag generally withholds a
                // feature. b is true when CheckOperatorPurview2(k2) is nonzero and overrides those
                // restrictions, so the common test "b || (a & kX) == 0" grants a feature unless b
                // is false and flag X is set.
                PublicData pd = (PublicData)GetPublicData();
                SetOperatorFrm.operatorkind a = (SetOperatorFrm.operatorkind)pd.quanxianint;
                bool b = CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) != 0;
                // c will hold the chat-table row for the current session, d the label of the
                // selected node's parent row, and e whether that label matches the special group
                // tested near the end of the group branches.
                DataRow c = null;
                string d = string.Empty;
                bool e = false;

                // fileMenuItem's visibility acts as the record of the last state applied, so this
                // block only runs when the row-count condition has flipped. For example, a count
                // of 1 hides the items and a count of 2 shows them.
                if ((GetRowColCount(GetGridRows(flexGrid)) > 1) != IsToolItemVisible(fileMenuItem))
                {
                    bool visible = GetRowColCount(GetGridRows(flexGrid)) > 1;
                    SetToolStripItemEnabled(pauseButton, visible);
                    SetToolStripItemEnabled(refreshButton, visible);
                    SetToolStripItemEnabled(closeButton, visible);
                    SetToolStripItemVisible(menuSeparator, visible);
                    SetToolStripItemVisible(toolsMenuItem, visible);
                    SetToolStripItemVisible(helpMenuItem, visible);
                    SetToolStripItemVisible(viewButton, visible);
                    SetToolStripItemVisible(openButton, visible);
                    SetToolStripItemVisible(printMenuItem, visible);
                    SetToolStripItemVisible(saveMenuItem, visible);
                    SetToolStripItemVisible(newButton, visible);
                    SetToolStripItemVisible(editMenuItem, visible);
                    SetToolStripItemVisible(fileMenuItem, visible);
                    // The lock button is re-enabled only while isLocked is set; otherwise its
                    // enabled state is left untouched.
                    if (isLocked) SetToolStripItemEnabled(lockButton, GetRowColCount(GetGridRows(flexGrid)) > 1);
                    if (GetRowColCount(GetGridRows(flexGrid)) > 1)
                    {
                        // Once rows exist, save and print are re-decided individually. Save is
                        // hidden when the current operator equals LookupById(10860). Print is
                        // hidden when b is false and k19 is set.
                        SetToolStripItemVisible(saveMenuItem, StringNotEquals(GetCurrentOperator(), LookupById(10860)));
                        SetToolStripItemVisible(printMenuItem, b || (a & SetOperatorFrm.operatorkind.k19) == 0);
                    }
                }

                // Quick reply is enabled only when the expression computed over the operator table
                // is positive. Its filter is built by wrapping the login name between two lookup
                // strings.
                SetToolStripItemEnabled(quickReplyMenuItem, CheckInt(ComputeDataTableExpression(GetOperatorTable(pd.ods), LookupById(1068282), ConcatThreeStrings(LookupById(1068316), GetLoginName(GetSettingsDefault()), LookupById(1068342)))) > 0);

                // Reset to defaults. Every later branch only switches on what it needs, so a
                // feature stays off unless some rule below grants it.
                SetToolStripItemVisible(unhostButton, false);
                SetToolStripItemEnabled(unhostButton, false);
                SetToolStripItemVisible(hostButton, false);
                SetToolStripItemEnabled(hostButton, false);
                SetToolStripItemEnabled(voiceModeButton, false);
                SetToolStripItemEnabled(autoReplyMenuItem, false);
                SetToolStripItemEnabled(autoReplyOptionMenuItem, false);
                SetToolStripItemEnabled(robotButton, false);
                SetToolStripItemEnabled(visitorInfoButton, false);
                SetToolStripItemEnabled(noteButton, false);
                SetToolStripItemEnabled(inviteButton, false);
                SetToolStripItemEnabled(transferButton, false);
                SetToolStripItemEnabled(StopButton, false);
                SetToolStripItemEnabled(ActionButton, false);
                SetToolStripItemEnabled(StartButton, false);
                SetToolStripItemVisible(exportSeparator, false);
                SetToolStripItemVisible(PrintButton, false);
                SetToolStripItemVisible(ExportButton, false);
                SetToolStripItemVisible(RefreshButton, false);
                SetToolStripItemVisible(queryButton, false);
                SetToolStripItemVisible(historyButton, false);
                SetToolStripItemVisible(replyButton, false);
                SetToolStripItemVisible(DeleteButton, false);
                SetToolStripItemEnabled(robotReplyButton, false);
                SetToolStripItemVisible(EditButton, false);

                // This must follow the line that disables ActionButton, because the invitation
                // item copies ActionButton's enabled state, which is false at this point.
                SetInvitationMenuItemEnabled(htmlEditor, GetToolStripItemEnabled(ActionButton));
                SetToolStripItemEnabled(pasteButton, false);
                SetShowZdy(htmlEditor, true);
                SetCanSend(htmlEditor, false);
                SetCanInsertPicture(htmlEditor, false);
                SetCanCapture(htmlEditor, false);
                SetCanPushFileImage(htmlEditor, false);
                SetBaiduDataButtonVisible(htmlEditor, false);
                SetCanRecordSound(htmlEditor, true);
                SetCanRunVisitorFastApp(htmlEditor, true);
                SetWxPictureVisible(htmlEditor, false);

                // Returns when the cursor row is a fixed row or lies past the last row. For
                // example, Row = -1 with no selection leaves the defaults set above in force.
                if (GetGridRowIndex(flexGrid) < GetFixedRowCount(GetGridRows(flexGrid)) || GetGridRowIndex(flexGrid) >= GetRowColCount(GetGridRows(flexGrid)))
                    return;

                c = null;
                if (!IsEmptyText(pd.currentsessionid))
                    c = (DataRow)FindChattbBySessionId(GetChattbTable(pd.ods), pd.currentsessionid);
                d = string.Empty;
                e = false;

                // Only a level-2 node with a parent counts. Its parent row's column-0 text becomes
                // the group label d, and every other selection leaves d empty.
                Node g = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                Node i = null;
                bool hasParentNode = false;
                if (g != null)
                {
                    i = (Node)GetNodeByType(g, NodeTypeEnum.Parent);
                    hasParentNode = GetNodeLevel(g) == 2 && i != null;
                }

                if (hasParentNode)
                {
                    // A null cell gives an empty label, so none of the label branches below match.
                    d = GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(i)), 0) == null
                        ? ""
                        : (string)CheckStringValue(GetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(i)), 0));

                    // This is an else-if chain over d, so order matters. LoginKey(x) is the login
                    // name followed by LookupById(x), so it also ends with LookupById(x). The
                    // exact own-group tests must therefore come before the EndsWith branches, or
                    // the operator's own groups would fall into the branch for other operators'
                    // groups.
                    if (StringEquals(d, LookupById(1018522)))
                    {
                        // The export button is hidden only when c exists, its user agent tests as
                        // mobile, and BrowserStartupHelper.VersionNumber is below 7.2. Each other
                        // case shows it, and sending is then allowed unless b is false and k49 is
                        // set.
                        if (c == null || !IsMobileAgent(GetUserAgentString(CheckStringValue(GetRowValue(c, LookupById(16246))))) || !(Access.BrowserStartupHelper.VersionNumber < 7.2))
                        {
                            SetToolStripItemVisible(ExportButton, true);
                            if (b || (a & SetOperatorFrm.operatorkind.k49) == 0) SetCanSend(htmlEditor, true);
                        }
                        else
                        {
                            SetToolStripItemVisible(ExportButton, false);
                        }

                        // With k13 absent (or b true) both buttons are shown outright. Otherwise
                        // they appear only when the operator's own login is found in the row's
                        // field 16556.
                        if (b || (a & SetOperatorFrm.operatorkind.k13) == 0)
                        {
                            SetToolStripItemVisible(RefreshButton, true);
                            SetToolStripItemVisible(queryButton, true);
                        }
                        else
                        {
                            // Wrapping the field and the login name in LookupById(40784) on both
                            // sides makes only a whole delimited entry match. For instance, if
                            // that text were ",", then "ann,bob" becomes ",ann,bob," which
                            // contains ",bob," but not ",bo,".
                            string k = (string)ConcatThreeStrings(LookupById(40784), c == null ? (object)"" : CheckStringValue(GetRowValue(c, LookupById(16556))), LookupById(40784));
                            bool isOwnSession = FindTextIndex(k, ConcatThreeStrings(LookupById(40784), GetLoginName(GetSettingsDefault()), LookupById(40784))) > -1;
                            SetToolStripItemEnabled(RefreshButton, isOwnSession);
                            SetToolStripItemEnabled(queryButton, isOwnSession);
                            SetToolStripItemVisible(RefreshButton, isOwnSession);
                            SetToolStripItemVisible(queryButton, isOwnSession);
                        }

                        SetToolStripItemVisible(exportSeparator, true);
                        SetToolStripItemVisible(PrintButton, true);
                        SetCanSendFile(htmlEditor, false);
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(stopMenuItem, false);

                        // Within this exact-match group, certain visitor sources override the
                        // buttons just set. Each of them hides the export group and blocks
                        // sending, and they differ only in whether RefreshButton and queryButton
                        // stay visible.
                        if (IsXstVisitorRow2(c))
                        {
                            SetToolStripItemVisible(RefreshButton, XstManager.isOpenBaiduTGInvite);
                            SetToolStripItemVisible(queryButton, XstManager.isOpenBaiduTGInvite);
                            HideExportGroup();
                            SetToolStripItemEnabled(StartButton, false);
                            SetCanSend(htmlEditor, false);
                            SetWxPictureVisible(htmlEditor, false);
                        }
                        else if (IsByteDanceTgVisitorRow(c))
                        {
                            SetToolStripItemVisible(RefreshButton, false);
                            SetToolStripItemVisible(queryButton, false);
                            HideExportGroup();
                            SetToolStripItemEnabled(StartButton, false);
                            SetCanSend(htmlEditor, false);
                            SetWxPictureVisible(htmlEditor, false);
                        }
                        else if (IsSoGouTgVisitorRow(c) || IsUctgVisitorRow(c) || IsTxAdvertVisitorRow(c) || Is360TgVisitorRow(c))
                        {
                            SetToolStripItemVisible(RefreshButton, true);
                            SetToolStripItemVisible(queryButton, true);
                            HideExportGroup();
                            SetToolStripItemEnabled(StartButton, false);
                            SetCanSend(htmlEditor, false);
                            SetWxPictureVisible(htmlEditor, false);
                        }
                    }
                    else if (StartsWithText(d, LookupById(1018926)))
                    {
                        SetToolStripItemVisible(EditButton, true);
                        SetCanSend(htmlEditor, true);
                        SetCanSendFile(htmlEditor, false);
                    }
                    else if (StringEquals(d, LoginKey(1018572)) || StringEquals(d, LoginKey(1018560)))
                    {
                        SetToolStripItemEnabled(stopMenuItem, true);
                        SetCanSend(htmlEditor, true);
                        SetToolStripItemEnabled(StopButton, true);
                        SetToolStripItemEnabled(ActionButton, true);
                        SetToolStripItemEnabled(StartButton, true);
                        SetToolStripItemVisible(replyButton, true);
                        SetToolStripItemEnabled(robotReplyButton, true);

                        // Hosting requires all three conditions on the shared robot manager. The
                        // host button appears only in the 1018572 own group. The 1018560 own group
                        // always shows the unhost button, whether or not hosting is supported.
                        bool hostingSupported = CheckTuoGuanTaskExecution(PublicData.tuoGuanRobotManage, false)
                            && HasTuoGuanRobot(PublicData.tuoGuanRobotManage)
                            && IsTuoGuanRobotSupported(PublicData.tuoGuanRobotManage, c);
                        if (hostingSupported && StringEquals(d, LoginKey(1018572)))
                        {
                            SetToolStripItemVisible(hostButton, true);
                            SetToolStripItemEnabled(hostButton, true);
                            SetToolStripItemVisible(unhostButton, false);
                            SetToolStripItemEnabled(unhostButton, false);
                        }
                        else if (StringEquals(d, LoginKey(1018560)))
                        {
                            SetToolStripItemVisible(hostButton, false);
                            SetToolStripItemEnabled(hostButton, false);
                            SetToolStripItemVisible(unhostButton, true);
                            SetToolStripItemEnabled(unhostButton, true);
                        }

                        // Unlike most checks, the robot button here requires k41 to be set (or b),
                        // not absent.
                        SetToolStripItemEnabled(robotButton, b || (a & SetOperatorFrm.operatorkind.k41) != 0);
                        SetInvitationMenuItemEnabled(htmlEditor, GetToolStripItemEnabled(ActionButton));
                        SetCanInsertPicture(htmlEditor, true);
                        SetCanCapture(htmlEditor, true);
                        SetCanPushFileImage(htmlEditor, true);

                        // A zero upload size limit disables file sending and also the StopButton
                        // and stopMenuItem that were enabled a few lines earlier.
                        bool canUpload = pd.uploadfilemaxsize != 0;
                        SetCanSendFile(htmlEditor, canUpload);
                        SetToolStripItemEnabled(StopButton, canUpload);
                        SetToolStripItemEnabled(stopMenuItem, canUpload);

                        // A blocked robot overrides the enable above; see IsRobotBlocked for the
                        // conditions.
                        if (!IsEmptyText(pd.currentsessionid) && IsRobotBlocked())
                            SetToolStripItemEnabled(robotButton, false);
                    }
                    else if (StringEquals(d, LoginKey(1018592)))
                    {
                        SetToolStripItemVisible(DeleteButton, true);
                    }
                    else if (StringEquals(d, LoginKey(1018536)))
                    {
                        SetToolStripItemVisible(exportSeparator, true);
                        SetToolStripItemVisible(PrintButton, true);
                    }
                    else if (StringEquals(d, LoginKey(1018582)))
                    {
                        SetCanSend(htmlEditor, true);
                        SetToolStripItemEnabled(StopButton, true);
                        SetToolStripItemEnabled(StartButton, true);
                        SetToolStripItemEnabled(replyButton, true);
                        SetCanInsertPicture(htmlEditor, true);
                        SetCanCapture(htmlEditor, true);
                        SetCanPushFileImage(htmlEditor, true);
                    }
                    else if (EndsWithText(d, LookupById(1018572)) || EndsWithText(d, LookupById(1018560)) || EndsWithText(d, LookupById(1018592)))
                    {
                        bool canSend = b || (a & SetOperatorFrm.operatorkind.k24) == 0;
                        SetCanSend(htmlEditor, canSend);
                        SetToolStripItemEnabled(StopButton, canSend);
                        SetToolStripItemEnabled(ActionButton, canSend);
                        SetToolStripItemEnabled(StartButton, canSend);
                        SetCanInsertPicture(htmlEditor, true);
                        SetCanCapture(htmlEditor, true);
                        SetCanPushFileImage(htmlEditor, true);
                        SetInvitationMenuItemEnabled(htmlEditor, GetToolStripItemEnabled(ActionButton));
                    }
                    else if (EndsWithText(d, LookupById(1018582)))
                    {
                        SetCanSend(htmlEditor, false);
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(StartButton, false);
                    }
                    else if (EndsWithText(d, LookupById(1020048)))
                    {
                        // In a session that IsWeiXinSessionId accepts, sending is allowed only
                        // when field 16918 of the row is non-empty. When c is null, CanSend keeps
                        // its default of false.
                        if (IsWeiXinSessionId(pd.currentsessionid) && c != null)
                            SetCanSend(htmlEditor, !IsEmptyText(CheckStringValue(GetRowValue(c, LookupById(16918)))));
                    }
                    else if (EndsWithText(d, LookupById(1020070)))
                    {
                        if (IsWeiboVisitor(c))
                        {
                            SetCanSend(htmlEditor, true);
                            SetToolStripItemEnabled(StartButton, true);
                        }
                    }

                    // ownOrOther is false only for another operator's group ending in 1018572 or
                    // 1018560. In that case both robot buttons are re-decided by k41, overriding
                    // any earlier branch.
                    bool ownOrOther = StringEquals(d, LoginKey(1018572))
                        || StringEquals(d, LoginKey(1018560))
                        || (!EndsWithText(d, LookupById(1018572)) && !EndsWithText(d, LookupById(1018560)));
                    if (!ownOrOther)
                    {
                        bool robotAllowed = b || (a & SetOperatorFrm.operatorkind.k41) != 0;
                        SetToolStripItemEnabled(robotReplyButton, robotAllowed);
                        SetToolStripItemEnabled(robotButton, robotAllowed);
                        if (!IsEmptyText(pd.currentsessionid) && IsRobotBlocked())
                            SetToolStripItemEnabled(robotButton, false);
                    }

                    // Paste is off for IsWeiboVisitor rows. In groups ending with the two
                    // own-group suffixes, it is on only when the group is the operator's own.
                    // Every other label turns it on.
                    if (IsWeiboVisitor(c))
                        SetToolStripItemEnabled(pasteButton, false);
                    else if (EndsWithText(d, LookupById(1018572)) || EndsWithText(d, LookupById(1018560)))
                        SetToolStripItemEnabled(pasteButton, StringEquals(d, LoginKey(1018572)) || StringEquals(d, LoginKey(1018560)));
                    else
                        SetToolStripItemEnabled(pasteButton, true);

                    SetToolStripItemEnabled(voiceModeButton, true);
                    SetToolStripItemEnabled(transferButton, true);
                    // The transfer and reply permission checks apply only when the configured
                    // language equals LookupById(0). Otherwise transfer stays enabled as set just
                    // above.
                    if (StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0)))
                    {
                        SetToolStripItemEnabled(transferButton, b || (a & SetOperatorFrm.operatorkind.k36) == 0);
                        SetToolStripItemEnabled(replyButton, b || (a & SetOperatorFrm.operatorkind.k38) == 0);
                    }
                    SetToolStripItemEnabled(inviteButton, b || (a & SetOperatorFrm.operatorkind.k17) == 0);
                    SetToolStripItemEnabled(noteButton, true);
                    SetToolStripItemEnabled(visitorInfoButton, (b || (a & SetOperatorFrm.operatorkind.k15) == 0) && !IsWeiXinSessionId(pd.currentsessionid));

                    // A label equal to GetProviderValue7() plus LookupById(1018572) sets e. That
                    // later triggers the lockdown block, and the robot buttons are disabled right
                    // away.
                    if (StringEquals(d, ConcatStrings(GetProviderValue7(), LookupById(1018572))))
                    {
                        e = true;
                        SetToolStripItemEnabled(robotReplyButton, false);
                        SetToolStripItemEnabled(robotButton, false);
                        SetToolStripItemVisible(historyButton, true);
                    }
                }

                // n selects the editor tool mode passed to SetToolMode2. It is 2 for an
                // IsWeiboVisitor row with field 16918 set, 1 when a server is configured and that
                // field is set, and 0 otherwise. It is only computed while a session exists,
                // sending is enabled and c is found.
                int n = 0;
                if (!IsEmptyText(pd.currentsessionid) && GetCanSend(htmlEditor) && c != null)
                {
                    if (IsWeiboVisitor(c))
                        n = !IsEmptyText(CheckStringValue(GetRowValue(c, LookupById(16918)))) ? 2 : 0;
                    else if (!IsEmptyText(GetWeixinServer(pd)))
                        n = !IsEmptyText(CheckStringValue(GetRowValue(c, LookupById(16918)))) ? 1 : 0;
                }

                // Mode 1 disables the stop, action and start controls. Mode 2 also disables
                // endMenuItem, file and image push, and translation.
                if (n == 1)
                {
                    SetToolStripItemEnabled(StopButton, false);
                    SetToolStripItemEnabled(stopMenuItem, false);
                    SetToolStripItemEnabled(ActionButton, false);
                    SetToolStripItemEnabled(StartButton, false);
                    SetInvitationMenuItemEnabled(htmlEditor, GetToolStripItemEnabled(ActionButton));
                }
                else if (n == 2)
                {
                    SetToolStripItemEnabled(StopButton, false);
                    SetToolStripItemEnabled(stopMenuItem, false);
                    SetToolStripItemEnabled(ActionButton, false);
                    SetToolStripItemEnabled(endMenuItem, false);
                    SetToolStripItemEnabled(StartButton, false);
                    SetCanPushFileImage(htmlEditor, false);
                    SetCanSendFile(htmlEditor, false);
                    SetCanTranslate(htmlEditor, false);
                    SetInvitationMenuItemEnabled(htmlEditor, GetToolStripItemEnabled(ActionButton));
                }
                SetToolMode2(htmlEditor, n);

                // Auto reply is enabled when the expression over the chat table is positive, and
                // its options item mirrors it.
                SetToolStripItemEnabled(autoReplyMenuItem, CheckInt(ComputeDataTableExpression(GetChattbTable(pd.ods), LookupById(1078412), "")) > 0);
                SetToolStripItemEnabled(autoReplyOptionMenuItem, GetToolStripItemEnabled(autoReplyMenuItem));
                // With no session the voice button is off. Otherwise it follows voiceModeButton's
                // visibility and, when enabled, takes its text from GetSlotG().
                if ((object)pd.currentsessionid == null)
                {
                    SetToolStripItemEnabled(voiceButton, false);
                }
                else
                {
                    SetToolStripItemEnabled(voiceButton, IsToolItemVisible(voiceModeButton));
                    if (GetToolStripItemEnabled(voiceButton))
                        SetToolStripItemText(voiceButton, GetSlotG());
                }

                // The visitor-source branches run after the general rules, so they can only
                // override them. They are mutually exclusive because of the else-if chain.
                if (IsXstVisitor2(c))
                {
                    if (IsXstVisitorRow(c))
                    {
                        SetToolStripItemEnabled(ActionButton, false);
                        SetCanRunVisitorFastApp(htmlEditor, false);
                        HideExportGroup();
                        SetInvitationMenuItemEnabled(htmlEditor, false);
                        if (IsXstVisitorRow2(c))
                        {
                            SetCanInsertPicture(htmlEditor, false);
                            SetWxPictureVisible(htmlEditor, IsPictureNode());
                            RefreshRobotButton();
                            if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || EndsWithText(d, LookupById(1020058)) || StringEquals(d, LoginKey(1018536)))
                                SetToolStripItemEnabled(robotButton, false);
                        }
                        SetCanRecordSound(htmlEditor, XstManager.isBaiduSupportToBaiduVoice);
                    }

                    if (EndsWithText(d, LookupById(1020048)) || EndsWithText(d, LookupById(1020058)))
                    {
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(stopMenuItem, false);
                        SetCanInsertPicture(htmlEditor, false);
                        SetShowZdy(htmlEditor, false);
                        if (CheckInt(GetRowValue(c, LookupById(17752))) == 2)
                            SetCanRunVisitorFastApp(htmlEditor, false);

                        // Three outcomes: an unset mark field disables sending. A field 17490
                        // equal to LookupById(10860), without the allow flag, locks the editor
                        // fully. In every other case the elapsed time decides.
                        if (IsMarkFieldUnset())
                        {
                            DisableSendTools();
                        }
                        else if (!StringNotEquals(CheckStringValue(GetRowValue(c, LookupById(17490))), LookupById(10860)) && !XstManager.isAllowAwakeOperatorCloseChat)
                        {
                            SetCanPushFileImage(htmlEditor, false);
                            SetCanSend(htmlEditor, false);
                            SetToolStripItemEnabled(StartButton, false);
                            SetToolStripItemEnabled(StopButton, false);
                            SetToolStripItemEnabled(stopMenuItem, false);
                            SetCanInsertPicture(htmlEditor, false);
                            SetCanCapture(htmlEditor, false);
                            SetCanSendFacePicture(htmlEditor, false);
                            SetCanSendFile(htmlEditor, false);
                            SetWxPictureVisible(htmlEditor, false);
                            SetCanRecordSound(htmlEditor, false);
                        }
                        else
                        {
                            // Elapsed minutes are floored and compared with
                            // XstReVisitIntervalTime. For example, with an interval of 30, 12.7
                            // minutes floors to 12 and allows text only, while 45 minutes disables
                            // the send tools.
                            DateTime at = GetCurrentTime();
                            TimeSpan o = at.Subtract(CheckDateTime(GetRowValue(c, LookupById(17590))));
                            if (CheckInt((object)FloorValue(o.TotalMinutes)) < XstManager.XstReVisitIntervalTime)
                                AllowTextSendOnly();
                            else
                                DisableSendTools();
                        }
                    }

                    // The data button appears only when sending is still enabled after the steps
                    // above, the label has neither suffix, and the shared state flag is on.
                    if (IsXstVisitorRow2(c) && GetCanSend(htmlEditor)
                        && !EndsWithText(d, LookupById(1020048)) && !EndsWithText(d, LookupById(1020058))
                        && PublicData.BaiduNMDataState)
                    {
                        SetBaiduDataButtonVisible(htmlEditor, true);
                    }
                }
                else if (IsByteDanceTgVisitorRow(c))
                {
                    SetToolStripItemEnabled(ActionButton, false);
                    HideExportGroup();
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, IsPictureNode());
                    RefreshRobotButton();
                    if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || EndsWithText(d, LookupById(1020082)) || StringEquals(d, LoginKey(1018536)))
                        SetToolStripItemEnabled(robotButton, false);
                    SetCanRecordSound(htmlEditor, ByteDanceTGManage.isSupportToByteDanceVoice);

                    if (EndsWithText(d, LookupById(1020048)) || EndsWithText(d, LookupById(1020082)))
                    {
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(stopMenuItem, false);
                        SetCanInsertPicture(htmlEditor, false);
                        SetCanRunVisitorFastApp(htmlEditor, false);
                        SetShowZdy(htmlEditor, false);

                        // p turns true only when the mark field is set, field 17684 holds JSON
                        // that deserializes to an object with a non-empty cid, and the awake flag
                        // is 0. JSON that cannot be parsed raises an exception, which goes to the
                        // catch and skips every remaining update.
                        bool p = false;
                        if (!IsMarkFieldUnset())
                        {
                            string r = (string)CheckStringValue(GetRowValue(c, LookupById(17684)));
                            if (!IsEmptyText(r))
                            {
                                ModByteDanceTGInfo s = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(r);
                                if (s != null && !IsEmptyText(GetByteDanceCid(s)) && GetAwakeMsgSentFlag(s) == 0)
                                    p = true;
                            }
                        }

                        if (p)
                            AllowTextSendOnly();
                        else
                            DisableSendTools();
                    }
                }
                else if (IsSoGouTgVisitorRow(c))
                {
                    // This and the next three branches follow one pattern. They strip the action,
                    // fast-app, export, invitation and picture features, and narrow the robot
                    // button. They disable the robot for the listed labels, take voice recording
                    // from that source's manager flag, and lock the editor entirely when the label
                    // ends with 1020048.
                    SetToolStripItemEnabled(ActionButton, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    HideExportGroup();
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, IsPictureNode());
                    RefreshRobotButton();
                    if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || StringEquals(d, LoginKey(1018536)))
                        SetToolStripItemEnabled(robotButton, false);
                    SetCanRecordSound(htmlEditor, SoGouTGManage.isSupportToSoGouTGZNZXVoice);
                    if (EndsWithText(d, LookupById(1020048))) DisableAllTools();
                }
                else if (IsUctgVisitorRow(c))
                {
                    SetToolStripItemEnabled(ActionButton, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    HideExportGroup();
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, IsPictureNode());
                    RefreshRobotButton();
                    if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || StringEquals(d, LoginKey(1018536)))
                        SetToolStripItemEnabled(robotButton, false);
                    SetCanRecordSound(htmlEditor, UCTGManager.isSupportToUCTGZNZXVoice);
                    if (EndsWithText(d, LookupById(1020048))) DisableAllTools();
                }
                else if (IsTxAdvertVisitorRow(c))
                {
                    SetToolStripItemEnabled(ActionButton, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    HideExportGroup();
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, IsPictureNode());
                    RefreshRobotButton();
                    if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || StringEquals(d, LoginKey(1018536)))
                        SetToolStripItemEnabled(robotButton, false);
                    SetCanRecordSound(htmlEditor, TXAdvertTGManager.isSupportToTXAdvertTGZNZXVoice);
                    if (EndsWithText(d, LookupById(1020048))) DisableAllTools();
                }
                else if (Is360TgVisitorRow(c))
                {
                    SetToolStripItemEnabled(ActionButton, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    HideExportGroup();
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    // Unlike the other branches, this one uses IsPictureNode for insert-picture
                    // rather than for the picture button, and it does not touch the picture-button
                    // visibility.
                    SetCanInsertPicture(htmlEditor, IsPictureNode());
                    RefreshRobotButton();
                    if (StringEquals(d, LookupById(1018522)) || e || EndsWithText(d, LookupById(1020048)) || StringEquals(d, LoginKey(1018536)))
                        SetToolStripItemEnabled(robotButton, false);
                    SetCanRecordSound(htmlEditor, TG360Manager.is360TGZNZXSupportTo360Voice);
                    if (EndsWithText(d, LookupById(1020048))) DisableAllTools();
                }

                // A row for which IsLandPageVisitor returns true disables the action button,
                // whatever source branch ran.
                if (c != null && IsLandPageVisitor(c))
                    SetToolStripItemEnabled(ActionButton, false);

                if (IsWeiboVisitor(c))
                {
                    SetControlVisible(StatusLabel2, false);
                    SetControlVisible(SearchBox, false);
                    SetCanRecordSound(htmlEditor, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                }

                // t is true only when field 17998 exists, is not DBNull and holds non-empty text.
                // Each check guards the next, so CheckStringValue never sees DBNull.
                bool t = c != null
                    && GetRowValue(c, LookupById(17998)) != null
                    && !GetRowValue(c, LookupById(17998)).Equals(DBNull.Value)
                    && !IsEmptyText(CheckStringValue(GetRowValue(c, LookupById(17998))));

                // Immediate-send mode applies when a session exists and either t is true or the
                // session id starts with one of the two prefixes. A label ending with 1020048
                // keeps normal mode but loses picture insertion.
                bool noImmediateSend = (object)pd.currentsessionid == null
                    || (!t && !StartsWithText(pd.currentsessionid, LookupById(704174)) && !StartsWithText(pd.currentsessionid, LookupById(704160)));
                if (noImmediateSend)
                {
                    SetImmediateSend(htmlEditor, false);
                }
                else if (!EndsWithText(d, LookupById(1020048)))
                {
                    // Immediate-send mode narrows the editor to text, pictures and face pictures.
                    // It also hides the status label and search box and disables every session
                    // control button.
                    SetImmediateSend(htmlEditor, true);
                    SetControlVisible(StatusLabel2, false);
                    SetControlVisible(SearchBox, false);
                    SetCanSendFile(htmlEditor, false);
                    SetCanCapture(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, true);
                    SetCanSendFacePicture(htmlEditor, true);
                    SetCanPushFileImage(htmlEditor, false);
                    SetToolStripItemEnabled(ActionButton, false);
                    SetToolStripItemEnabled(StopButton, false);
                    SetToolStripItemEnabled(stopMenuItem, false);
                    SetToolStripItemEnabled(endMenuItem, false);
                    SetToolStripItemEnabled(StartButton, false);
                }
                else
                {
                    SetCanInsertPicture(htmlEditor, false);
                }

                // The lockdown for the special group runs near the end so nothing earlier can
                // re-enable these tools. Both branches disable the same set, but the else branch
                // (b false and k58 set) also disables plain sending, face pictures and the visitor
                // fast app.
                if (e)
                {
                    if (b || (a & SetOperatorFrm.operatorkind.k58) == 0)
                    {
                        SetInvitationMenuItemEnabled(htmlEditor, false);
                        SetToolStripItemEnabled(ActionButton, false);
                        SetToolStripItemEnabled(StartButton, false);
                        SetToolStripItemEnabled(endMenuItem, false);
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(stopMenuItem, false);
                        SetImmediateSend(htmlEditor, false);
                        SetCanPushFileImage(htmlEditor, false);
                        SetCanInsertPicture(htmlEditor, false);
                        SetCanCapture(htmlEditor, false);
                        SetCanSendFile(htmlEditor, false);
                        SetWxPictureVisible(htmlEditor, false);
                        SetCanRecordSound(htmlEditor, false);
                        SetToolStripItemEnabled(robotReplyButton, false);
                        SetToolStripItemEnabled(robotButton, false);
                    }
                    else
                    {
                        SetInvitationMenuItemEnabled(htmlEditor, false);
                        SetToolStripItemEnabled(ActionButton, false);
                        SetToolStripItemEnabled(StartButton, false);
                        SetToolStripItemEnabled(endMenuItem, false);
                        SetToolStripItemEnabled(StopButton, false);
                        SetToolStripItemEnabled(stopMenuItem, false);
                        SetImmediateSend(htmlEditor, false);
                        SetCanSend(htmlEditor, false);
                        SetCanPushFileImage(htmlEditor, false);
                        SetCanInsertPicture(htmlEditor, false);
                        SetCanCapture(htmlEditor, false);
                        SetCanSendFacePicture(htmlEditor, false);
                        SetCanSendFile(htmlEditor, false);
                        SetWxPictureVisible(htmlEditor, false);
                        SetCanRecordSound(htmlEditor, false);
                        SetToolStripItemEnabled(robotReplyButton, false);
                        SetToolStripItemEnabled(robotButton, false);
                        SetCanRunVisitorFastApp(htmlEditor, false);
                    }
                }

                // With no session row there is nothing more to check. The final rule disables
                // invitation and action when field 17776 equals LookupById(10860).
                if (c == null) return;
                if (StringEquals(CheckStringValue(GetRowValue(c, LookupById(17776))), LookupById(10860)))
                {
                    SetInvitationMenuItemEnabled(htmlEditor, false);
                    SetToolStripItemEnabled(ActionButton, false);
                }

                // Builds the key for the operator's own groups by appending the looked-up text to
                // the login name. The d branches compare against it for exact matches.
                object LoginKey(int id)
                {
                    return ConcatStrings(GetLoginName(GetSettingsDefault()), LookupById(id));
                }

                // Returns true unless the label d ends with one of three suffixes. It reads d as
                // it stands when called, which is after the label branches have run.
                bool IsPictureNode()
                {
                    return !EndsWithText(d, LookupById(1018592))
                        && !EndsWithText(d, LookupById(1018536))
                        && !EndsWithText(d, LookupById(1078448));
                }

                // Blocked requires a session row whose field 16624 is not 1, a session that
                // IsWeiXinSessionId rejects, and a row that is a third-party mini app or passes
                // IsWeiboVisitor. A null c is never blocked.
                bool IsRobotBlocked()
                {
                    return !(c == null || CheckInt(GetRowValue(c, LookupById(16624))) == 1 || IsWeiXinSessionId(pd.currentsessionid))
                        && (IsThirdMiniApp(c) || IsWeiboVisitor(c));
                }

                // Returns true unless field 17538 equals LookupById(10860). Null, DBNull, empty
                // and any other text all count as unset.
                bool IsMarkFieldUnset()
                {
                    return GetRowValue(c, LookupById(17538)) == null
                        || GetRowValue(c, LookupById(17538)) == (object)DBNull.Value
                        || IsEmptyText(CheckStringValue(GetRowValue(c, LookupById(17538))))
                        || !StringEquals(CheckStringValue(GetRowValue(c, LookupById(17538))), LookupById(10860));
                }

                void HideExportGroup()
                {
                    SetToolStripItemVisible(exportSeparator, false);
                    SetToolStripItemVisible(PrintButton, false);
                    SetToolStripItemVisible(ExportButton, false);
                }

                // Can only narrow the button. An enabled robot button stays enabled only when the
                // robot auth flag is set, and a disabled one is left disabled.
                void RefreshRobotButton()
                {
                    if (GetToolStripItemEnabled(robotButton))
                        SetToolStripItemEnabled(robotButton, PublicData.AuthUseData.IsHasAuthFlag_Robot);
                }

                // Turns off every send path but leaves StopButton, the fast app and the Zdy
                // display as they were. DisableAllTools turns those off as well.
                void DisableSendTools()
                {
                    SetCanPushFileImage(htmlEditor, false);
                    SetCanSend(htmlEditor, false);
                    SetToolStripItemEnabled(StartButton, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetCanCapture(htmlEditor, false);
                    SetCanSendFacePicture(htmlEditor, false);
                    SetCanSendFile(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, false);
                    SetCanRecordSound(htmlEditor, false);
                }

                // Enables plain text, the start button and face pictures, and switches every file,
                // image, capture and voice path off.
                void AllowTextSendOnly()
                {
                    SetCanSend(htmlEditor, true);
                    SetToolStripItemEnabled(StartButton, true);
                    SetCanPushFileImage(htmlEditor, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetCanCapture(htmlEditor, false);
                    SetCanSendFacePicture(htmlEditor, true);
                    SetCanSendFile(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, false);
                    SetCanRecordSound(htmlEditor, false);
                }

                void DisableAllTools()
                {
                    SetCanPushFileImage(htmlEditor, false);
                    SetCanSend(htmlEditor, false);
                    SetToolStripItemEnabled(StartButton, false);
                    SetToolStripItemEnabled(StopButton, false);
                    SetToolStripItemEnabled(stopMenuItem, false);
                    SetCanInsertPicture(htmlEditor, false);
                    SetCanRunVisitorFastApp(htmlEditor, false);
                    SetShowZdy(htmlEditor, false);
                    SetCanCapture(htmlEditor, false);
                    SetCanSendFacePicture(htmlEditor, false);
                    SetCanSendFile(htmlEditor, false);
                    SetWxPictureVisible(htmlEditor, false);
                    SetCanRecordSound(htmlEditor, false);
                }
            }
            catch (Exception x)
            {
                // Logs the exception text after a looked-up prefix. The exception is not rethrown,
                // so the caller never sees the failure.
                LogDebug(ConcatStrings(LookupById(1078458), x.ToString()));
            }
        }
    }
}
