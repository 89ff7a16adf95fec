/*
 * Tears down the main window's signed-in session and returns the interface to its disconnected
 * state. InitializeSession runs every step in one fixed order: it clears session data, stops
 * helpers, workers and timers, closes forms, resets the status bar, tray and menus, and finally
 * drops the shared data instances. SendCopyData is one of those steps: it sends a WM_COPYDATA
 * message to a separate helper window when one is running. UpdateTrayState sets the tray, status
 * text and menus for a session that is active and marked away.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using SolteTro.LR.HistoryData;
using SolteTro.LR.IPManager;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        #region 会话重置
        /// <summary>
        /// 重置会话状态：停止后台任务和定时器，关闭窗体，清空界面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeSession()
        {
            // Everything runs inside one try with an empty catch, so an exception at any step
            // skips every later step without notice.
            try
            {
                currentPage = "";
                UpdateTabState();
                ResetSessionData();
                TaskList.Clear();
                PublicData.LRSettings_cache = new LRSettingsCache();

                // The site check decides whether pending requests are refreshed or the session is
                // closed with the server info; exactly one of the two runs.
                if (IsSiteIdRentevanValid())
                    RefreshState(GetPendingRequests());
                else
                    CloseSession(GetServerInfo());

                StopChatSyncWorker(chatConnection);
                SetTuoGuanRobotState(PublicData.tuoGuanRobotManage, false);
                SetAnswerTimeOutTaskState(PublicData.csAnswerTimeOutTask, false);

                // 停止后台任务
                if (PrimaryWorker.IsBusy)
                    PrimaryWorker.CancelAsync();
                // Each worker is asked to cancel only if it is busy, so idle workers are left
                // untouched.
                if (SecondaryWorker.IsBusy)
                    SecondaryWorker.CancelAsync();
                if (TertiaryWorker.IsBusy)
                    TertiaryWorker.CancelAsync();
                if (QuaternaryWorker.IsBusy)
                    QuaternaryWorker.CancelAsync();
                if (QuinaryWorker.IsBusy)
                    QuinaryWorker.CancelAsync();
                if (SenaryWorker.IsBusy)
                    SenaryWorker.CancelAsync();
                if (SeptenaryWorker.IsBusy)
                    SeptenaryWorker.CancelAsync();

                // 停止定时器
                heartbeatTimer.Enabled = false;
                // Disabling the timers stops their ticks from firing into a session that is being
                // torn down.
                pollTimer.Enabled = false;
                refreshTimer.Enabled = false;
                statusTimer.Enabled = false;

                // 关闭所属窗体
                if (this.OwnedForms != null && this.OwnedForms.Length > 0)
                {
                    // Closing a form can remove it from the owner's collection, so the loop walks
                    // from the last index down to keep the remaining indices valid.
                    for (int i = this.OwnedForms.Length - 1; i >= 0; i--)
                    {
                        if (this.OwnedForms[i].Name == (string)LookupById(660028))
                        {
                            SetPageTitleFrm pageTitleFrm = this.OwnedForms[i] as SetPageTitleFrm;
                            // The form's own closing handler is unhooked first, so closing it here
                            // does not run that handler's logic.
                            pageTitleFrm.FormClosing -= new FormClosingEventHandler(pageTitleFrm.SetPageTitle_FormClosing);
                        }
                        else if (this.OwnedForms[i].Name == (string)LookupById(859908))
                        {
                            SetCannFrm cannFrm = this.OwnedForms[i] as SetCannFrm;
                            cannFrm.FormClosing -= new FormClosingEventHandler(cannFrm.SetCann_FormClosing);
                        }
                        this.OwnedForms[i].Close();
                    }
                }

                // 关闭其它打开的窗体
                if (Application.OpenForms != null && Application.OpenForms.Count > 0)
                {
                    // Walking backwards over Application.OpenForms matters because each Close
                    // removes an entry from that live collection; the one form whose name matches
                    // the looked-up value is kept open.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        if (Application.OpenForms[i].Name != (string)LookupById(151772))
                            Application.OpenForms[i].Close();
                    }
                }

                SendCopyData();
                CloseModule();
                HideNoticeMessage(GetSystemMessage());

                // 清空下拉框
                comboBox1.Text = "";
                comboBox1.Items.Clear();
                // The handlers are detached before Items.Clear, so clearing the lists does not
                // fire OnSubmitClick through a selection change.
                comboBox2.SelectedIndexChanged -= new EventHandler(OnSubmitClick);
                comboBox3.SelectedIndexChanged -= new EventHandler(OnSubmitClick);
                comboBox2.Items.Clear();
                InitComBoBox("");

                // 状态栏
                StatusLabel.Text = (string)GetPendingMessages();
                statusInfoLabel.Text = (string)ReadBridgeStatus();
                SIwwIdtiGmi.Text = (string)ReadBridgeCounter();
                if (StatusProgress.ProgressBar != null)
                    StatusProgress.Value = 0;

                // The window title is the remote service text, a separator and the website id
                // joined together.
                this.Text = string.Concat(GetRemoteServiceData(), LookupById(70694), GetWebsiteId(GetSettingsDefault()));

                // 右下角的图标设置
                if (notifyIcon1.Icon != null)
                    notifyIcon1.Icon = (Icon)GetPresenceStatusOne();

                string toolText = string.Format((string)GetCachedAccount(), new object[] { GetSessionToken(), GetWebsiteId(GetSettingsDefault()), GetLoginName(GetSettingsDefault()), ReadSessionFlag() });
                // NotifyIcon text is limited to 63 characters, so a formatted text of, say, 70
                // characters falls back to the shorter form, which leaves out the login name.
                if (toolText.Length < 63)
                    notifyIcon1.Text = toolText;
                else
                    notifyIcon1.Text = string.Concat(new string[] { (string)GetSessionToken(), (string)LookupById(40770), (string)GetWebsiteId(GetSettingsDefault()), (string)LookupById(70694), (string)ReadSessionFlag() });

                // 按钮禁用和隐藏
                btnRefresh.Enabled = false;
                btnEdit.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                btnDelete.Enabled = false;
                checkMenuItem.Visible = false;
                zoomButton.Visible = false;
                languageMenuItem.Visible = false;
                updateMenuItem.Visible = false;
                pauseButton.Enabled = false;
                refreshButton.Enabled = false;
                closeButton.Enabled = false;
                menuSeparator.Visible = false;
                toolsMenuItem.Visible = false;
                helpMenuItem.Visible = false;
                stopButton.Visible = false;
                rrXw1PltyT1.Visible = false;
                openButton.Visible = false;
                printMenuItem.Visible = false;
                saveMenuItem.Visible = false;
                newButton.Visible = false;
                editMenuItem.Visible = false;
                fileMenuItem.Visible = false;
                btnSend.Enabled = false;
                btnSend.ToolTipText = btnSend.Text;

                if (isLocked)
                {
                    lockButton.Enabled = false;
                    // A locked session also has its lock button greyed out and restyled with a
                    // fixed light background colour.
                    StyleToolButton(lockButton, Color.FromArgb(234, 241, 247));
                }

                // The connect button is disabled only when the startup helper flags include
                // Connect.
                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.Connect))
                    btnConnect.Enabled = false;

                undoButton.Visible = false;
                redoButton.Visible = false;
                cutButton.Visible = false;
                pasteButton.Visible = false;
                copyButton.Visible = false;

                clearCacheMenuItem.Enabled = false;
                menuSearch.Enabled = false;
                menuFile.Enabled = false;
                menuDisconnect.Enabled = true;
                adminMenuItem.Enabled = true;
                connectMenuItem.Enabled = true;
                logoutMenuItem.Enabled = false;
                exportMenuItem2.Enabled = false;
                disconnectMenuItem.Enabled = false;
                aboutMenuItem.Enabled = false;
                menuPrint.Enabled = false;
                menuView.Enabled = false;

                c1FlexGrid2.Rows.Count = 1;
                sessionStatusLabel.Visible = false;
                StopCrmApi();

                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.WeiXin))
                {
                    // WeChat shutdown depends on the mode: mode 0 stops the WeChat sync, and any
                    // other mode disposes the manager instead.
                    if (GetWxMode(GetPublicData()) == 0)
                        StopWeiXinSync();
                    else
                        DisposeKyjManager();
                }

                // The history save time is stamped only when the website id matches the looked-up
                // value; CompareStrings returns 0 on a match.
                if (CompareStrings(GetWebsiteId(GetSettingsDefault()), LookupById(50030)) == 0)
                    HistoryData.TmpHistory.LastSaveTime = GetCurrentTime();

                // This must come after every earlier GetPublicData call, because that data is not
                // available once it is cleared.
                SetPublicDataInstance(null);
                ((IPManageData)GetIpManageDataInstance()).CancelSyn = true;
                // CancelSyn is set on the IP manager instance while the reference is still held,
                // and only then is the reference cleared.
                SetIpManageDataInstance(null);

                flexGrid.Rows.Count = 1;
                blankText = null;
                UpdateOperatorToolbarState();

                // 移除数据服务选项卡
                if (MainTabs != null && MainTabs.TabPages != null && MainTabs.TabPages.Count > 0)
                {
                    foreach (TabPage page in MainTabs.TabPages)
                    {
                        // A tab is removed when its text equals either data-service caption.
                        if (CompareStrings(page.Text, GetDataServiceRecord()) == 0 || CompareStrings(page.Text, GetDataServiceItem()) == 0)
                            MainTabs.TabPages.Remove(page);
                    }
                }

                historyMenuItem.Visible = false;
                ResetClientCache();
                pageMap = null;
                // Session resources are released last, after pageMap and the client cache have
                // been cleared.
                ReleaseSessionResources();
            }
            catch { }
        }
        #endregion

        #region 窗口消息
        /// <summary>
        /// 通过 WM_COPYDATA 通知辅助窗口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendCopyData()
        {
            try
            {
                // The message is sent only when a specific file exists under the startup path;
                // otherwise the method returns at once.
                string path = (string)CombinePaths(GetStartupPath(), LookupById(1067942));
                if (!File.Exists(path))
                    return;

                // The target window is found by its exact title, built from the chat state
                // snapshot, the website id and the login name with separators between them; a
                // result of 0 means no such window, so nothing is sent.
                int hWnd = FindWindow(null, string.Concat(new string[] { (string)ReadChatStateSnapshot(), (string)LookupById(62676), (string)GetWebsiteId(GetSettingsDefault()), (string)LookupById(62676), (string)GetLoginName(GetSettingsDefault()) }));
                if (hWnd == 0)
                    return;

                byte[] data = Encoding.Default.GetBytes((string)LookupById(1067974));
                int length = data.Length;

                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.dwData = new IntPtr(100);
                cds.lpData = (string)LookupById(1067974);
                // The size is the byte length of the text in the default encoding plus one, so
                // text that encodes to 10 bytes gives a cbData of 11.
                cds.cbData = length + 1;
                SendMessage(hWnd, WM_COPYDATA, 0, ref cds);
            }
            catch (Exception ex)
            {
                // Any failure is logged with the exception text instead of being thrown, so the
                // reset that calls this keeps going.
                LogDebug(string.Concat(LookupById(1067988), ex.ToString()));
            }
        }
        #endregion

        #region 托盘状态
        /// <summary>
        /// 更新托盘图标、提示文字和菜单状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTrayState()
        {
            try
            {
                statusInfoLabel.Text = (string)ReadRobotSettingsSnapshot();
                // The tray icon switches to the away image, and the status label shows the robot
                // settings snapshot.
                notifyIcon1.Icon = (Icon)GetAwayStatus();

                // The tooltip follows the same 63-character rule as in InitializeSession, using
                // the robot settings snapshot as its last part.
                string toolText = string.Format((string)GetCachedAccount(), new object[] { GetSessionToken(), GetWebsiteId(GetSettingsDefault()), GetLoginName(GetSettingsDefault()), ReadRobotSettingsSnapshot() });
                if (toolText.Length < 63)
                    notifyIcon1.Text = toolText;
                else
                    notifyIcon1.Text = string.Concat(new string[] { (string)GetSessionToken(), (string)LookupById(40770), (string)GetWebsiteId(GetSettingsDefault()), (string)LookupById(70694), (string)ReadRobotSettingsSnapshot() });

                // These three items stay disabled as in the reset, while the remaining session
                // menus are enabled again, including logout, export and print, which the reset
                // disables.
                clearCacheMenuItem.Enabled = false;
                menuSearch.Enabled = false;
                menuFile.Enabled = false;
                menuDisconnect.Enabled = true;
                adminMenuItem.Enabled = true;
                connectMenuItem.Enabled = true;
                logoutMenuItem.Enabled = true;
                exportMenuItem2.Enabled = true;
                disconnectMenuItem.Enabled = true;
                aboutMenuItem.Enabled = true;
                menuPrint.Enabled = true;
                menuView.Enabled = true;
            }
            catch { }
        }
        #endregion
    }
}
