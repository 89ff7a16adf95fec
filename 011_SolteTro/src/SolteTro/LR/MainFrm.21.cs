/*
 * Keeps the main window's chat views current and runs the periodic housekeeping for the chat
 * session list. RefreshChatNode rebuilds the text of each child node under a user's grid row and,
 * when conditions in the shared PublicData settings hold, decides from the chat table whether to
 * show a notice popup and play a sound. OnChatTimerTick shows the current session's remaining time
 * in the chat tab caption, falling back to the plain caption through UpdateTabState.
 * OnSyncTimerTick pushes a grid refresh to the UI thread, commits dataset changes, queues
 * background requests into TaskList on their own intervals and then runs the pending timer and
 * invite tasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Cache;
using System.Timers;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void RefreshChatNode(string userId, int status)
        {
            try
            {
                char separator = ' ';
                // Searches column 0 from row 0 for a full, case-insensitive match of userId,
                // wrapping around; a result of -1 means the user has no row and nothing is
                // refreshed.
                int index = flexGrid.FindRow(userId, 0, 0, false, true, true);
                if (-1 < index)
                {
                    // Walks every direct child of the user's row through FirstChild and then
                    // NextSibling until the sibling chain returns null.
                    Node _CurrentNode = flexGrid.Rows[index].Node.GetNode(NodeTypeEnum.FirstChild);
                    while (null != _CurrentNode)
                    {
                        string nodeTitleString = Convert.ToString(_CurrentNode.Data);
                        // Keeps only the text before the first space as the node title; for
                        // example "Alice (waiting)" becomes "Alice", and a title without a space
                        // is kept whole.
                        int pos = nodeTitleString.IndexOf(separator);
                        if (-1 < pos)
                        {
                            nodeTitleString = nodeTitleString.Substring(0, pos);
                        }
                        else
                        {
                        }
                        // from is the login name only when userId begins with the login name plus
                        // a looked-up suffix, otherwise empty; an empty value later turns off the
                        // whole notice check.
                        string from = userId.StartsWith(string.Concat(GetLoginName(GetSettingsDefault()), LookupById(40784)))
                            ? (string)GetLoginName(GetSettingsDefault())
                            : "";
                        string key = Convert.ToString(flexGrid[_CurrentNode.Row.Index, 0]);
                        // The node's Key must hold an object array, because it is cast to one and
                        // passed with the new status to rebuild the node's display data.
                        _CurrentNode.Data = BuildRequestMessage((object[])_CurrentNode.Key, status, nodeTitleString, from, key, key);
                        _CurrentNode = _CurrentNode.GetNode(NodeTypeEnum.NextSibling);
                        // The node pointer has already moved to the next sibling here, so the
                        // notice check below runs once per child node while the loop is still
                        // going.
                        if (0 == CompareStrings(GetLanguage(GetSettingsDefault()), LookupById(0)) && !string.IsNullOrEmpty(from) && ((PublicData)GetPublicData()).NoticeVisitorTimeout > 0)
                        {
                            // Sets the cutoff to now minus the visitor-timeout setting; with a
                            // timeout of 60 seconds at 10:05:00 the cutoff is 10:04:00, which is
                            // formatted into the row filter.
                            DateTime sendTime = DateTime.Now.AddSeconds(-((PublicData)GetPublicData()).NoticeVisitorTimeout);
                            string query = string.Format((string)LookupById(1081468), GetLoginName(GetSettingsDefault()), sendTime.ToString((string)LookupById(44612)));
                            DataRow[] _Rows1 = (DataRow[])SelectDataRows(GetChattbTable(((PublicData)GetPublicData()).ods), query);
                            bool exist = false;
                            if (null != _Rows1 && 0 < _Rows1.Length)
                            {
                                try
                                {
                                    foreach (DataRow item in _Rows1)
                                    {
                                        // Each row has its own try/catch, so a row whose fields
                                        // cannot be converted is skipped and the scan goes on to
                                        // the next row.
                                        try
                                        {
                                            DateTime rowTime = Convert.ToDateTime(item[(string)LookupById(17198)]);
                                            DateTime compareTime = Convert.ToDateTime(item[(string)LookupById(17130)]);
                                            bool matched = Convert.ToString(item[(string)LookupById(17776)]) == (string)LookupById(10860);
                                            if (matched)
                                            {
                                                bool flag = Convert.ToInt32(item[(string)LookupById(17900)]) == 1;
                                                if (flag)
                                                {
                                                    int count = Convert.ToInt32(item[(string)LookupById(17960)]);
                                                    if (count <= 1)
                                                    {
                                                        DateTime beginTime = Convert.ToDateTime(item[(string)LookupById(17930)]);
                                                        DateTime endTime = Convert.ToDateTime(item[(string)LookupById(17620)]);
                                                        // A MinValue end time is treated as missing, and
                                                        // then no one-second margin is added.
                                                        if (DateTime.MinValue != endTime)
                                                        {
                                                            TimeSpan ts = beginTime.Subtract(endTime);
                                                            // When begin and end times lie within one second of
                                                            // each other, compareTime is moved one second later;
                                                            // for example begin 10:00:00.400 and end
                                                            // 10:00:00.000 differ by 400 ms and qualify.
                                                            if (Math.Abs(ts.TotalMilliseconds) <= 1000)
                                                            {
                                                                compareTime = compareTime.AddMilliseconds(1000);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The first row for which IsEarlierThan holds sets
                                            // exist and stops the scan, so one such row is enough
                                            // to raise the notice.
                                            if (IsEarlierThan(rowTime, compareTime))
                                            {
                                                exist = true;
                                                break;
                                            }
                                            else
                                            {
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                            }
                            if (exist)
                            {
                                if (FormWindowState.Minimized == WindowState)
                                {
                                    // The popup appears only while the window is minimized and
                                    // receives the number of rows the filter selected; the window
                                    // is restored only if the popup call returns true and
                                    // NoticePopmain is 1.
                                    if (ShowNoticeMessage(GetSystemMessage(), Dialog.NoticeType.Chat, _Rows1.Length))
                                    {
                                        if (((PublicData)GetPublicData()).NoticePopmain == 1)
                                        {
                                            SwitchVisible(true);
                                        }
                                    }
                                    // The handler is removed before it is added so that repeated
                                    // notices leave at most one subscription; a new delegate for
                                    // the same method and target counts as equal when a handler is
                                    // removed.
                                    RemoveMsgConfirmHandler(GetSystemMessage(), new EventHandler(OnNoticeShown));
                                    AddMsgConfirmHandler(GetSystemMessage(), new EventHandler(OnNoticeShown));
                                }
                                // The sound is independent of the window state, so it also plays
                                // when the window is not minimized.
                                if (((PublicData)GetPublicData()).NoticeSound == 1)
                                {
                                    PlaySoundFile(GetTimeoutSound(GetSettingsDefault()));
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                                // With no row matching, any open notice is hidden and its confirm
                                // handler is removed.
                                HideNoticeMessage(GetSystemMessage());
                                RemoveMsgConfirmHandler(GetSystemMessage(), new EventHandler(OnNoticeShown));
                            }
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                }
            }
            catch (Exception er)
            {
                LogDebug(string.Concat("ChatNodeStateChanged ", er.ToString()));
            }
        }
        /// <summary>
        /// Restores the main window when the notice is confirmed; any exception is discarded so the
        /// notice's event handling is not interrupted.
        /// </summary>
        private void OnNoticeShown(object sender, EventArgs e)
        {
            try
            {
                SwitchVisible(true);
            }
            catch
            { }
        }
        private void UpdateTabState()
        {
            try
            {
                // The caption is written only when it differs, so ticks that change nothing leave
                // the tab alone.
                if (chatTabPage.Text != (string)GetSlotAC())
                {
                    chatTabPage.Text = (string)GetSlotAC();
                }
            }
            catch
            {
            }
        }
        private void OnChatTimerTick(object sender, EventArgs e)
        {
            try
            {
                // With no current session the tab shows the plain caption instead of a countdown.
                if ((string)null == ((PublicData)GetPublicData()).currentsessionid)
                {
                    UpdateTabState();
                    return;
                }
                else
                {
                }
                DataRow _Row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
                // A missing row or a null CreateDate also falls back to the plain caption; without
                // this check the DateTime cast below would throw.
                if ((null == _Row) || _Row["CreateDate"].Equals(System.DBNull.Value))
                {
                    UpdateTabState();
                    return;
                }
                else
                {
                }
                int status = Convert.ToInt32(_Row["Status"]);
                // The countdown is shown only for status values 5, 7 and 8; any other status falls
                // back to the plain caption.
                if (5 != status && 7 != status && 8 != status)
                {
                    UpdateTabState();
                    return;
                }
                TimeSpan ts = DateTime.Now.Subtract((DateTime)_Row["CreateDate"]);
                // Elapsed seconds are rounded to an int and clamped to the range from 0 to
                // chatendtime; with chatendtime 300, elapsed 120 shows 180 left, elapsed 400 shows
                // 0, and a CreateDate in the future shows 300.
                int _Timeout = Convert.ToInt32(ts.TotalSeconds);
                if (0 < _Timeout)
                {
                    if (_Timeout > ((PublicData)GetPublicData()).chatendtime)
                    {
                        _Timeout = ((PublicData)GetPublicData()).chatendtime;
                    }
                }
                else
                {
                    _Timeout = 0;
                }
                // The format receives the total time and the remaining seconds, in that order.
                chatTabPage.Text = string.Format((string)GetSlotAD(), ((PublicData)GetPublicData()).chatendtime, ((PublicData)GetPublicData()).chatendtime - _Timeout);
            }
            catch (Exception er)
            {
                LogDebug(string.Concat("MainpageChatTimer_OnTimedEvent ", er.ToString()));
            }
        }
        private void OnSyncTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (CheckSiteAuthorized())
                {
                    SetAutoDelEndedChat(GetSettingsDefault(), 1);
                }
                // BeginInvoke queues the grid update on the thread that owns the grid and returns
                // without waiting, so the refresh is not run inside this handler.
                flexGrid.BeginInvoke(new Action<int>(UpdateGridView), new object[] { 0 });
                // Accepting changes marks every pending edit in the shared dataset as committed on
                // each tick.
                if (DataSetHasChanges(((PublicData)GetPublicData()).ods))
                {
                    AcceptDataSetChanges(((PublicData)GetPublicData()).ods);
                }
                HttpRequestPM requestPm;
                // The refresh request is queued only when IsEarlierThan reports that the last
                // refresh time plus the configured interval in minutes lies before now, and only
                // while the state flag is true.
                if (IsEarlierThan(XstManager.baiduNMDataLastRefreshTime.AddMinutes(XstManager.baiduNMDataRefreshTime), DateTime.Now))
                {
                    if (PublicData.BaiduNMDataState == true)
                    {
                        requestPm = new HttpRequestPM();
                        requestPm.cmd = "checkbaidunm";
                        // IndexOf depends on how HttpRequestPM defines equality; under reference
                        // equality a newly created request is never found in the list.
                        if (TaskList.IndexOf(requestPm) < 0)
                        {
                            TaskList.Add(requestPm);
                        }
                        else
                        {
                        }
                        // The refresh time is reset whether the request was added or was already
                        // queued, so the next check waits a full interval.
                        XstManager.baiduNMDataLastRefreshTime = DateTime.Now;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
                // The sync request needs the syncrm flag and at least 90 seconds since lastsyncrm;
                // once queued, the flag is cleared and the time reset, so another request waits
                // for the flag to be set again.
                if (((PublicData)GetPublicData()).syncrm && IsEarlierThan(((PublicData)GetPublicData()).lastsyncrm.AddMinutes(1).AddSeconds(30), DateTime.Now))
                {
                    HttpRequestPM req = new HttpRequestPM();
                    req.cmd = "syncrm";
                    if (TaskList.IndexOf(req) < 0)
                    {
                        TaskList.Add(req);
                    }
                    else
                    {
                    }
                    ((PublicData)GetPublicData()).syncrm = false;
                    ((PublicData)GetPublicData()).lastsyncrm = DateTime.Now;
                }
                else
                {
                }
                // The check runs at most once every two minutes; the timestamp is updated before
                // the site list is read, so an empty list also waits for the next interval.
                if (IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.MultiSite) && IsEarlierThan(SolteTro.LR.MultiSite.SiteMangeData.LastCheckChildTime.AddMinutes(2), DateTime.Now))
                {
                    SolteTro.LR.MultiSite.SiteMangeData.LastCheckChildTime = DateTime.Now;
                    List<string> serverIdList = SolteTro.LR.MultiSite.SiteMangeData.GetActiveSiteIDs();
                    if (serverIdList.Count > 0)
                    {
                        requestPm = new HttpRequestPM();
                        requestPm.cmd = (string)LookupById(1081706);
                        requestPm.otherdata = serverIdList;
                    }
                }
                // The save time is moved forward only for the website id that matches the lookup,
                // at intervals of five minutes.
                if (0 == CompareStrings(GetWebsiteId(GetSettingsDefault()), LookupById(50030)) && IsEarlierThan(LR.HistoryData.TmpHistory.LastSaveTime.AddMinutes(5), DateTime.Now))
                {
                    LR.HistoryData.TmpHistory.LastSaveTime = DateTime.Now;
                }
                else
                {
                }
                // RebuildChatNode runs only while isRefresh is false; setting the flag afterwards
                // makes later ticks skip it.
                if (!((PublicData)GetPublicData()).isRefresh)
                {
                    RebuildChatNode();
                    ((PublicData)GetPublicData()).isRefresh = true;
                }
                // Pending timer tasks run after this tick's requests are queued, so anything added
                // to TaskList above is already in the list when they run.
                ProcessTimerTasks(null, EventArgs.Empty);
                PollInviteTasks();
            }
            catch (Exception er)
            {
                LogDebug(er.ToString());
            }
        }
    }
}
