/*
 * Builds lists and counts from the shared chat DataTable for three jobs of the main form.
 * SaveHistoryItems selects rows for the logged-in name, turns each into a TmpHistoryItem and hands
 * the list to a background thread that saves it. PollInviteTasks is a two-stage timer that works
 * through the shared fields lastCheckTime, inviteWaiting and shutdownRequested. RefreshMenuCounts
 * writes aggregate counts into menu captions. Every method logs its exceptions and swallows them.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Data.SQLite;
using System.Data.Common;
using SolteTro.LR.HistoryData;
using Newtonsoft.Json;
using SolteTro.LR;
namespace SolteTro.LR
{
    public partial class MainFrm : System.Windows.Forms.Form
    {
        #region 定时扫描 历史记录
        void SaveHistoryItems()
        {
            try
            {
                PublicData publicData = (PublicData)GetPublicData();
                DataTable chattb = (DataTable)GetChattbTable(publicData.ods);
                // The filter is built by putting the login name between two looked-up fragments.
                // Sorting is off, and only current rows are read, so deleted rows are skipped.
                DataRow[] dataRows = chattb.Select(String.Concat(LookupById(1081742), GetLoginName(GetSettingsDefault()), LookupById(1081896)), String.Empty, DataViewRowState.CurrentRows);
                // If no rows match, the method returns before any thread is made.
                if (dataRows.Length <= 0)
                {
                    return;
                }

                List<TmpHistoryItem> list = new List<TmpHistoryItem>();

                //查询最新数据
                for (int i = 0; i < dataRows.Length; i++)
                {
                    DataRow dRow = dataRows[i];

                    TmpHistoryItem tmp = new TmpHistoryItem();
                    tmp.cid = (string)CheckStringValue(dRow[(string)LookupById(16372)]); // 聊天编号
                    tmp.sid = (string)CheckStringValue(dRow[(string)LookupById(16096)]);//当前聊天的sid
                    tmp.words = (string)CheckStringValue(dRow[(string)LookupById(16260)]); //缓存信息
                    tmp.vtime = CheckDateTime(dRow[(string)LookupById(15272)]); //当前信息产生的时间
                    tmp.addtime = DateTime.Now; //缓存的时间
                    // The session id is the sid followed by the formatted vtime. When vtime is
                    // DateTime.MinValue, only the sid is used, so sid "a" gives "a".
                    tmp.sessionid = tmp.sid + (tmp.vtime == DateTime.MinValue ? "" : tmp.vtime.ToString((string)LookupById(988256)));
                    tmp.operatorname = (string)CheckStringValue(dRow[(string)LookupById(16556)]); //坐席名称
                    tmp.visitorname = (string)CheckStringValue(dRow[(string)LookupById(16186)]); //访客名称

                    list.Add(tmp); //添加到集合
                }

                //保存为历史记录
                System.Threading.Thread threadSaveTmpWords = new Thread(new ParameterizedThreadStart(HistoryData.TmpHistory.SaveTmpWords));
                // Being a background thread, it will not keep the process alive on exit.
                threadSaveTmpWords.IsBackground = true;
                // The list goes to SaveTmpWords as its object parameter, and this method does not
                // touch it again.
                threadSaveTmpWords.Start(list);
            }
            catch (Exception ex)
            {

                LogDebug(String.Concat(LookupById(1081906), ex.ToString()));
            }

        }
        #endregion

        #region 定时等待 任务执行
        void PollInviteTasks()
        {
            try
            {
                DateTime nowTime = DateTime.Now;
                // The elapsed time is measured from lastCheckTime. Both branches compare it
                // against a number of minutes.
                TimeSpan timeSpen = nowTime.Subtract(lastCheckTime);

                // This is the first stage. For example, with a leave time of 5, an elapsed time of
                // 6 minutes and inviteWaiting false, a task is queued.
                if (GetCheckLeave(GetSettingsDefault()) && timeSpen.TotalMinutes >= GetLeaveTime(GetSettingsDefault()) && !inviteWaiting)
                {
                    HttpRequestPM hrpm = new HttpRequestPM();
                    hrpm.cmd = (string)LookupById(916550);
                    // An equal task, as judged by HttpRequestPM's equality, is not added a second
                    // time.
                    if (TaskList.Contains(hrpm) == false)
                    {
                        TaskList.Add(hrpm);
                    }

                    inviteWaiting = true;
                    // Resetting the clock means the second stage counts its minutes from when the
                    // task was queued.
                    lastCheckTime = DateTime.Now;
                }
                else if (GetCheckGoPubPool(GetSettingsDefault()) && timeSpen.TotalMinutes >= GetGoPubPoolTime(GetSettingsDefault()) && !shutdownRequested && inviteWaiting)
                {
                    // This is the second stage. It runs only while inviteWaiting is set, after the
                    // pool-time minutes have passed.
                    RebackWaitInvite();
                    // While this flag stays set, later polls skip this branch.
                    shutdownRequested = true;
                }
            }
            catch (Exception ex)
            {
                LogDebug(GetExceptionStackTrace(ex));
            }
        }
        #endregion

        #region  菜单项目设计
    private void RefreshMenuCounts(object sender, EventArgs e)
    {
        try
        {
            PublicData publicData = (PublicData)GetPublicData();
            DataTable chattb = (DataTable)GetChattbTable(publicData.ods);
            // Each caption is a slot prefix followed by the result of Compute, using a looked-up
            // expression and filter.
            this.oorwIPle1bJ.Text = String.Concat(GetSlotAE(), chattb.Compute((string)LookupById(1078412), (string)LookupById(1081966)));
            this.menuPendingRecords.Text = String.Concat(GetSlotAF(), chattb.Compute((string)LookupById(1078412), (string)LookupById(1082006)));
            this.menuValidRecords.Text = String.Concat(GetSlotAG(), chattb.Compute((string)LookupById(1078412), String.Concat(LookupById(1082024), GetLoginName(GetSettingsDefault()), LookupById(64904))));
            // The table's aggregate is converted with CheckInt, then deleted_tcount from the
            // public data is added.
            this.menuDeletedTotal.Text = String.Concat(GetSlotAH(), CheckInt(chattb.Compute((string)LookupById(1082098), "")) + publicData.deleted_tcount);
            DataRow[] deletedRows = chattb.Select((string)LookupById(1082126), "", DataViewRowState.CurrentRows);
            // The count of matching rows is added to deleted_count from the public data.
            this.menuDeletedRecords.Text = String.Concat(GetSlotAI(), deletedRows.Length + publicData.deleted_count);
            DataRow[] tempRows = chattb.Select((string)LookupById(1082176), "", DataViewRowState.CurrentRows);
            this.menuTempItems.Text = String.Concat(GetSlotAJ(), tempRows.Length);
        }
        catch (Exception ex)
        {
            LogDebug(String.Concat(LookupById(1082252), ex.ToString()));
        }
    }
    
        #endregion
    }
}
