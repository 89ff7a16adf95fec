using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using SolteTro.LR.Help;
using SolteTro.LR.HistoryData;
using SolteTro.LR.JsonObj;
using SolteTro.LR.MultiSite;
using mshtml;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void RefreshGroupNodes(string groupKey, int listType)
        {
            char separator = ' ';
            // A missing group row returns -1, and the method then does nothing.
            int num = this.zi06iilCEiN.FindRow(groupKey, 0, 0, false, true, true);
            if (num <= -1)
            {
                return;
            }
            Node node = this.zi06iilCEiN.Rows[num].Node.GetNode(NodeTypeEnum.FirstChild);
            while (node != null)
            {
                string text = node.Data.ToString();
                // Node text is cut at the first space before it is passed on; text without a space
                // is used whole.
                int index = text.IndexOf(separator);
                if (index > -1)
                {
                    text = text.Substring(0, index);
                }
                string userid = (groupKey == unixPriEx.userid + ".34Root..") ? unixPriEx.userid : "";
                string useridorneedid = this.zi06iilCEiN[node.Row.Index, 0].ToString();
                node.Key = this.taJ6wxybFRd((object[])node.Key, listType, text, userid, useridorneedid);
                // The next sibling is taken before any continue, so the loop always advances.
                node = node.GetNode(NodeTypeEnum.NextSibling);
                // Notices are raised only for the ".34Root.." group, only in notice mode "1", and
                // only with a positive timeout. Other groups just get their node keys refreshed.
                if (string.Compare(unixPriEx.NoticeMode, "1") != 0 || string.IsNullOrEmpty(userid) || UnixPriData.NoticeVisitorTimeout <= 0)
                {
                    continue;
                }
                // Only visitors newer than NoticeVisitorTimeout seconds count. Example: timeout
                // 120 at 10:05:00 selects rows after 10:03:00. The format uses a 12-hour "hh", so
                // the comparison string drops AM/PM.
                DateTime value = DateTime.Now.AddSeconds((double)(-UnixPriData.NoticeVisitorTimeout));
                DataRow[] array = UnixPriData.ods.Tables[0].Select(string.Concat(new string[]
                {
                    " issend<>1 and userid ='",
                    unixPriEx.userid,
                    "' and time>'",
                    value.ToString("yyyy-MM-dd hh:mm:ss"),
                    "' and serviceid <>'协同'"
                }));
                // With no unsent visitor in the window, the pop-up is hidden and the click handler
                // detached.
                if (array.Length <= 0)
                {
                    StatusNotice.HideNotice();
                    StatusNotice.NoticeClick -= new EventHandler(this.Notice_Click);
                    continue;
                }
                // The sound and the main-window raise happen only when ShowNotice returns true.
                if (StatusNotice.ShowNotice(NoticeType.Chat, array.Length))
                {
                    if (UnixPriData.NoticeSound == 1)
                    {
                        SoundHelper.Play(unixPriEx.NoticeSoundFile);
                    }
                    if (UnixPriData.NoticePopmain == 1)
                    {
                        this.SwitchVisible(true);
                    }
                }
                // Removing before adding keeps exactly one Notice_Click subscription, however many
                // ticks reach this point.
                StatusNotice.NoticeClick -= new EventHandler(this.Notice_Click);
                StatusNotice.NoticeClick += new EventHandler(this.Notice_Click);
            }
        }
        private void Notice_Click(object sender, EventArgs e)
        {
            this.SwitchVisible(true);
        }
        private void ResetChatTabText()
        {
            // The caption is assigned only when it differs, so a tick with no change leaves the
            // control alone.
            bool flag = !string.Equals(this.lTj6iBwNRFL.Text, LanguageText.ChatTab);
            if (!flag)
            {
                return;
            }
            this.lTj6iBwNRFL.Text = LanguageText.ChatTab;
        }
        private void ChatTimer_Tick(object sender, EventArgs e)
        {
            if (UnixPriData.currentsessionid == null)
            {
                this.ResetChatTabText();
                return;
            }
            DataRow dataRow = UnixPriData.ods.Tables[0].Rows.Find(UnixPriData.currentsessionid);
            if (dataRow == null || dataRow[57].Equals(DBNull.Value))
            {
                this.ResetChatTabText();
                return;
            }
            int status = Convert.ToInt32(dataRow[21]);
            // Only statuses 5, 7 and 8 show a countdown. Any other status, a missing row or a null
            // start time puts the plain tab caption back.
            if (status != 5 && status != 7 && status != 8)
            {
                this.ResetChatTabText();
                return;
            }
            // Column 57 holds the start of the countdown. The elapsed seconds are clamped to
            // 0..chatendtime, so the tab never shows a negative remainder or one above the limit.
            // Example: chatendtime 60, started 75 s ago, shows 0 left; started 20 s ago, shows 40
            // left.
            TimeSpan timeSpan = DateTime.Now - (DateTime)dataRow[57];
            int num = Convert.ToInt32(timeSpan.TotalSeconds);
            if (num <= 0)
            {
                num = 0;
            }
            else if (num > UnixPriData.chatendtime)
            {
                num = UnixPriData.chatendtime;
            }
            this.lTj6iBwNRFL.Text = string.Format(LanguageText.ChatTabCountdown, UnixPriData.chatendtime, UnixPriData.chatendtime - num);
        }
        private void CheckNewComming(object sender, EventArgs e)
        {
            HttpRequestPM httpRequestPM;
            try
            {
                this.RefreshGroupNodes("正在进行数据更新……", 3);
                this.RefreshGroupNodes(unixPriEx.userid + ".29Root..", 5);
                this.RefreshGroupNodes(unixPriEx.userid + ".27Root..", 7);
                this.RefreshGroupNodes(unixPriEx.userid + ".34Root..", 1);
                this.RefreshGroupNodes(unixPriEx.userid + ".27Root....", 6);
                this.FilterByMinute(false);
                // Above 5000 sessions, a timeout that is unset or over 30 minutes is forced to 30
                // so the table stays bounded.
                if ((unixPriEx.ClientTimeOut <= 0 || unixPriEx.ClientTimeOut > 30) && UnixPriData.ods.Tables[0].Rows.Count > 5000)
                {
                    unixPriEx.ClientTimeOut = 30;
                }
                // The stale sweep runs at most once per ClientTimeOut minutes, measured from
                // ogT6rxSbqsY.
                if (unixPriEx.ClientTimeOut > 0 && this.ogT6rxSbqsY.AddMinutes((double)unixPriEx.ClientTimeOut) < DateTime.Now)
                {
                    this.ogT6rxSbqsY = DateTime.Now;
                    DataRow[] array = UnixPriData.ods.Tables[0].Select("isownmessage=0");
                    // Redraw stays off during the removal, so the grid repaints once afterwards.
                    this.zi06iilCEiN.Redraw = false;
                    foreach (DataRow dataRow in array)
                    {
                        DateTime lastTime = Convert.ToDateTime(dataRow[21]);
                        if (lastTime.AddMinutes((double)unixPriEx.ClientTimeOut) >= DateTime.Now)
                        {
                            continue;
                        }
                        int num = this.zi06iilCEiN.FindRow(dataRow[6].ToString(), 0, 0, false, true, true);
                        if (num > -1)
                        {
                            this.zi06iilCEiN.Rows[num].Node.RemoveNode();
                        }
                        // Removed sessions are still counted in the deleted totals before their
                        // rows leave the table.
                        UnixPriData.deleted_tcount += Convert.ToInt32(dataRow[48]);
                        UnixPriData.deleted_count++;
                        UnixPriData.ods.Tables[0].Rows.Remove(dataRow);
                    }
                    this.zi06iilCEiN.Redraw = true;
                }
                // Accepting changes makes the removed rows final, so HasChanges does not keep
                // reporting them.
                if (UnixPriData.ods.HasChanges())
                {
                    UnixPriData.ods.AcceptChanges();
                }
                // The sync request is queued at most once per 90 seconds and only when syncrm is
                // set. The flag is cleared even if an equal request was already queued.
                if (UnixPriData.syncrm && UnixPriData.lastsyncrm.AddMinutes(1.0).AddSeconds(30.0) < DateTime.Now)
                {
                    httpRequestPM = new HttpRequestPM();
                    httpRequestPM.cmd = "cmd_sessionmessage";
                    if (!this.TaskList.Contains(httpRequestPM))
                    {
                        this.TaskList.Add(httpRequestPM);
                    }
                    UnixPriData.syncrm = false;
                    UnixPriData.lastsyncrm = DateTime.Now;
                }
                // Branch-site polling needs this server function bit and runs at most every 2
                // minutes. The time is stamped even when there are no active sites.
                bool flag = ((long)unixPriEx.AppUpdateInfo.ServerFunction & 274877906944L) == 274877906944L;
                if (flag && SiteMangeData.LastCheckChildTime.AddMinutes(2.0) < DateTime.Now)
                {
                    SiteMangeData.LastCheckChildTime = DateTime.Now;
                    List<string> activeSiteIDs = SiteMangeData.GetActiveSiteIDs();
                    if (activeSiteIDs.Count > 0)
                    {
                        httpRequestPM = new HttpRequestPM();
                        httpRequestPM.cmd = "7016_GetChildSiteInfo";
                        httpRequestPM.otherdata = activeSiteIDs;
                        if (!this.TaskList.Contains(httpRequestPM))
                        {
                            this.TaskList.Add(httpRequestPM);
                        }
                    }
                }
                // In history mode "1" only the save timestamp is refreshed. SaveHistoryData runs
                // on every tick.
                if (string.Compare(unixPriEx.HistoryMode, "1") == 0 && TmpHistory.LastSaveTime.AddMinutes(5.0) < DateTime.Now)
                {
                    TmpHistory.LastSaveTime = DateTime.Now;
                }
                TmpHistory.SaveHistoryData();
                this.aN76wRSPlST();
            }
            catch (Exception ex)
            {
                // Any failure stops the rest of this tick and goes to HandleException.
                HandleException(ex.ToString());
            }
        }
    }
}
