/*
 * Event handlers for the main window's menus and buttons. Most handlers either open a dialog or
 * put an HttpRequestPM onto the shared TaskList, which gets a new entry only when
 * ArrayListContains finds no match. CheckDatabaseUpdate hands its request to PrimaryWorker
 * instead, and only when that worker is idle. Several handlers read shared state from PublicData,
 * the default settings and flexGrid. Each handler catches every exception and logs it with its own
 * looked-up prefix, so a failure is logged and never reaches the caller.
 */
namespace SolteTro.LR
{
    public partial class MainFrm : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Exits at once when the grid count is 0 or 1. For a larger count it first asks the user
        /// to confirm. On Yes it stops the background services and then queues a request; it does
        /// not call ExitApplication on that path.
        /// </summary>
        private void HandleExitRequest(object a, global::System.EventArgs b)
        {
            try
            {
                // The check is negated, so a count of 1 gives !(1 > 1) = true and takes the fast
                // exit, while a count of 2 goes on to the prompt.
                if (!(GetRowColCount(GetGridRows(flexGrid)) > 1))
                {
                    // Both flags are set before ExitApplication(0) runs, so they are already in
                    // place while the exit proceeds.
                    systemShutdown = true;
                    ((PublicData)GetPublicData()).IsExitApp = true;
                    ExitApplication(0);
                    return;
                }

                string caption = (string)GetExitCaption();
                string text = (string)FormatString(GetExitPromptFormat(), GetRemoteServiceData());
                global::System.Windows.Forms.MessageBoxButtons buttons = global::System.Windows.Forms.MessageBoxButtons.YesNo;
                // With Button2 as the default, pressing Enter answers No, so a stray keypress does
                // not confirm the exit.
                global::System.Windows.Forms.DialogResult result = ShowOwnedMessage(this, text, caption, buttons, global::System.Windows.Forms.MessageBoxIcon.Exclamation, global::System.Windows.Forms.MessageBoxDefaultButton.Button2);
                // Any answer other than Yes, including closing the box, returns with every service
                // still running.
                if (result != global::System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                // The chat sync worker, the TuoGuan robot, the answer-timeout task and the CRM API
                // are all stopped before the request below is queued.
                StopChatSyncWorker(chatConnection);
                SetTuoGuanRobotState(PublicData.tuoGuanRobotManage, false);
                SetAnswerTimeOutTaskState(PublicData.csAnswerTimeOutTask, false);
                StopCrmApi();
                // The WeChat-side shutdown happens only when the helper accepts this flag. Then
                // the wx mode picks the step: a nonzero mode disposes the Kyj manager, and zero
                // stops the WeiXin sync.
                if (IsHelperArgValid(unchecked((global::Access.BrowserStartupHelper.PageFlags)0x80000000)))
                {
                    if (GetWxMode(GetPublicData()) != 0)
                    {
                        DisposeKyjManager();
                    }
                    else
                    {
                        StopWeiXinSync();
                    }
                }

                // Copies tempChatStyle back into the default settings' chart style.
                SetSettingsChartStyle(GetSettingsDefault(), ((PublicData)GetPublicData()).tempChatStyle);
                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(724980);
                request.otherdata = LookupById(213566);
                // If a matching request is already waiting, another is not added, so a second
                // confirmed exit does not queue the command twice.
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1086876), ex.ToString()));
            }
        }

        /// <summary>
        /// Chooses the MKP operator form when IsMkpSite is true and the standard form otherwise.
        /// Both paths are the same apart from the form type.
        /// </summary>
        private void OpenSetOperatorDialog(object a, global::System.EventArgs b)
        {
            try
            {
                global::System.Windows.Forms.ToolStripMenuItem menuItem = a as global::System.Windows.Forms.ToolStripMenuItem;
                if (IsMkpSite())
                {
                    SolteTro.LR.Dialog.MKP_SetOperator mkpForm = new SolteTro.LR.Dialog.MKP_SetOperator();
                    // When IsHelperReady reports true, the new form is dropped without being
                    // shown.
                    if (IsHelperReady(mkpForm))
                    {
                        return;
                    }
                    // The dialog's title is copied from the text of the clicked menu item, which
                    // is the sender.
                    SetControlText(mkpForm, GetToolStripItemText(menuItem));
                    ShowWithOwner(mkpForm, this);
                }
                else
                {
                    SolteTro.LR.Dialog.SetOperatorFrm operatorForm = new SolteTro.LR.Dialog.SetOperatorFrm();
                    if (IsHelperReady(operatorForm))
                    {
                        return;
                    }
                    SetControlText(operatorForm, GetToolStripItemText(menuItem));
                    ShowWithOwner(operatorForm, this);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1086932), ex.ToString()));
            }
        }

        /// <summary>
        /// Same body as RestoreMainWindow; both call SwitchVisible(true).
        /// </summary>
        private void ShowMainWindow(object a, global::System.EventArgs b)
        {
            try
            {
                SwitchVisible(true);
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1086998), ex.ToString()));
            }
        }

        /// <summary>
        /// Builds the target from the first task URL, a looked-up separator piece and the site's
        /// website id. It passes the result to IsHelperFlagSet and ignores the return value. The
        /// second and third dispatchers differ only in which URL getter they use.
        /// </summary>
        private void DispatchFirstTaskCommand(object a, global::System.EventArgs b)
        {
            try
            {
                IsHelperFlagSet(ConcatThreeStrings(GetFirstTaskUrl(), LookupById(237432), GetWebsiteId(GetSettingsDefault())));
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087050), ex.ToString()));
            }
        }

        private void DispatchSecondTaskCommand(object a, global::System.EventArgs b)
        {
            try
            {
                IsHelperFlagSet(ConcatThreeStrings(GetSecondTaskUrl(), LookupById(237432), GetWebsiteId(GetSettingsDefault())));
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087106), ex.ToString()));
            }
        }

        private void DispatchThirdTaskCommand(object a, global::System.EventArgs b)
        {
            try
            {
                IsHelperFlagSet(ConcatThreeStrings(GetThirdTaskUrl(), LookupById(237432), GetWebsiteId(GetSettingsDefault())));
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087166), ex.ToString()));
            }
        }

        /// <summary>
        /// The counterpart of ShowMainWindow; it passes false to SwitchVisible.
        /// </summary>
        private void HideMainWindow(object a, global::System.EventArgs b)
        {
            try
            {
                SwitchVisible(false);
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087230), ex.ToString()));
            }
        }

        private void OpenViewNoteDialog(object a, global::System.EventArgs b)
        {
            try
            {
                // Access is granted if either the k2 purview check returns nonzero or the stored
                // quanxianint has the k10 bit set.
                bool hasPurview = CheckOperatorPurview2(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0;
                SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                // For example, a purview result of 0 together with a quanxianint that lacks k10
                // makes denied true. Any nonzero purview result skips the bit test entirely.
                bool denied = hasPurview ? false : (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k10) == 0;
                if (denied)
                {
                    // On denial, the system notice is hidden only if one exists, and then the
                    // method returns without opening the note form.
                    if (GetSystemMessage() != null)
                    {
                        HideNoticeMessage(GetSystemMessage());
                    }
                    return;
                }

                SolteTro.LR.Dialog.ViewNoteFrm noteForm = new SolteTro.LR.Dialog.ViewNoteFrm();
                if (!IsHelperReady(noteForm))
                {
                    ShowControlInstance(noteForm);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087292), ex.ToString()));
            }
        }

        /// <summary>
        /// Joins five pieces in order: the checked server URL for the website id, a looked-up
        /// piece, the website id again, another looked-up piece, and the resolved language value.
        /// The joined string goes to IsHelperFlagSet.
        /// </summary>
        private void BuildAndSendStatus(object a, global::System.EventArgs b)
        {
            try
            {
                string[] parts = new string[5];
                parts[0] = (string)CheckServerUrl(GetWebsiteId(GetSettingsDefault()));
                parts[1] = (string)LookupById(1087350);
                parts[2] = (string)GetWebsiteId(GetSettingsDefault());
                parts[3] = (string)LookupById(391508);
                parts[4] = (string)ResolveEditorValue(GetLanguage(GetSettingsDefault()));
                IsHelperFlagSet(ConcatStringArray(parts));
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087400), ex.ToString()));
            }
        }

        private void RestoreMainWindow(object a, global::System.EventArgs b)
        {
            try
            {
                SwitchVisible(true);
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087460), ex.ToString()));
            }
        }

        /// <summary>
        /// Queues a request that has only a cmd and no otherdata, using the same duplicate check as
        /// the other handlers.
        /// </summary>
        private void QueueHttpRequest(object a, global::System.EventArgs b)
        {
            try
            {
                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1081364);
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087524), ex.ToString()));
            }
        }

        /// <summary>
        /// Queues its request only after the user answers Yes; as in the exit prompt, No is the
        /// default button.
        /// </summary>
        private void ProcessPendingRequest(object a, global::System.EventArgs b)
        {
            try
            {
                string caption = (string)GetPendingCaption();
                string text = (string)GetPendingPrompt();
                global::System.Windows.Forms.MessageBoxButtons buttons = global::System.Windows.Forms.MessageBoxButtons.YesNo;
                global::System.Windows.Forms.DialogResult result = ShowOwnedMessage(this, text, caption, buttons, global::System.Windows.Forms.MessageBoxIcon.Exclamation, global::System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (result != global::System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1087594);
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087620), ex.ToString()));
            }
        }

        private void CheckDatabaseUpdate(object a, global::System.EventArgs b)
        {
            try
            {
                // tempValue stays 0 unless GetTempDBFilePath runs and fills it through its ref
                // parameter.
                long tempValue = 0L;
                string dbPath = (string)GetCurrentDbFilePath();
                bool needUpdate = true;
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<SolteTro.LR.HistoryData.TableCorrect>> differences = SolteTro.LR.HistoryData.DBFileUpdate.Compare(dbPath);
                // A null result and an empty key set both count as having no differences.
                bool hasDifferences = differences != null && GetTableCorrectKeyCount(differences.Keys) != 0;
                if (!hasDifferences)
                {
                    needUpdate = false;
                }

                // Because of short-circuiting, the temp file path is looked up only when an update
                // is needed. A message is shown and the method stops only when an update is needed
                // and the temp file already exists; that message includes tempValue.
                bool noTempFile = !needUpdate || !FileExists(SolteTro.LR.HistoryData.DBFileUpdate.GetTempDBFilePath(ref tempValue));
                if (!noTempFile)
                {
                    ShowSimpleMessage(ConcatText(LookupById(1087692), tempValue, LookupById(1087732)));
                    return;
                }

                // When no update is pending, the flow also reaches this point. If the site check
                // fails, the standard records form opens and nothing is sent.
                if (!IsSiteIdRentevanValid())
                {
                    ShowRecordsDialog(null);
                    return;
                }

                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1087774);
                // If PrimaryWorker is busy, the request is dropped rather than queued. The user
                // has to trigger the check again.
                if (!IsWorkerBusy(PrimaryWorker))
                {
                    RunBackgroundWorker(PrimaryWorker, request);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087842), ex.ToString()));
            }
        }

        private void ShowRecordsDialog(global::System.Collections.Generic.List<SolteTro.LR.Dialog.ChatType> a)
        {
            try
            {
                // Verification runs only when history_must_wx is set and
                // BrowserStartupHelper.IsEnabled is still false. A successful verification sets
                // IsEnabled, so later calls skip the dialog.
                if (PublicData.Instance.history_must_wx && !global::Access.BrowserStartupHelper.IsEnabled)
                {
                    SolteTro.LR.Dialog.WeChatVerifyFrm verifyForm = new SolteTro.LR.Dialog.WeChatVerifyFrm();
                    verifyForm.SiteID = SolteTro.LR.Properties.Settings.Default.websiteid;
                    verifyForm.OName = SolteTro.LR.Properties.Settings.Default.loginname;
                    verifyForm.Otype = ResourceHost.ResourceLookup.GetString(917690);
                    // Any result other than OK ends the method without opening a records form.
                    if (verifyForm.ShowDialog(this) != global::System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    global::Access.BrowserStartupHelper.IsEnabled = true;
                }

                // A non-null list selects the RENTEVAN records form. Null selects the standard form,
                // which also gets a back-reference to this window.
                if (a != null)
                {
                    SolteTro.LR.Dialog.RENTEVAN_RecordsSqlite recordsForm = new SolteTro.LR.Dialog.RENTEVAN_RecordsSqlite(a);
                    // If MinimizeMatchingForms returns true, the newly built form is not shown.
                    if (!global::Access.BrowserStartupHelper.MinimizeMatchingForms(recordsForm))
                    {
                        recordsForm.Show();
                    }
                }
                else
                {
                    SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = new SolteTro.LR.Dialog.RecordsSqliteFrm();
                    // Only the standard form gets this back-reference to the main window.
                    recordsForm.mainFrm = this;
                    if (!global::Access.BrowserStartupHelper.MinimizeMatchingForms(recordsForm))
                    {
                        recordsForm.Show();
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // Logs through DebugLogger directly instead of the LogDebug and ConcatStrings pair
                // the other handlers use.
                DebugLogger.debug(ResourceHost.ResourceLookup.GetString(1087900) + ex.ToString());
            }
        }

        private void SendDataRequest(object a, global::System.EventArgs b)
        {
            try
            {
                // Takes column 0 of the grid's current row and passes it through CheckStringValue.
                // The result becomes the request's otherdata.
                string cellValue = (string)CheckStringValue(GetGridCellValue(flexGrid, GetGridRowIndex(flexGrid), 0));
                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1081348);
                request.otherdata = cellValue;
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (global::System.Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1087940), ex.ToString()));
            }
        }
    }
}
