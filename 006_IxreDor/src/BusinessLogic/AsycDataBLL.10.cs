/*
 * Runs team data synchronization in the background. SynTeam loops forever, waking every ten
 * minutes to clear the shared message, chat and archive lists, fetch archive data and store the
 * outcome in the asycState field. SynTeam2 is a single pass that syncs message records month by
 * month, starting from today. Only SynTeam checks and sets PublicClass.isSync, so only its passes
 * avoid overlapping other syncs. Both methods are async void, so failures surface only through
 * ErrorLog.
 */
using IxreDor.Common;
using IxreDor.Model;
using IxreDor.Model.Jsons;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using Chromium;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Data.SQLite;
using C1.C1Zip;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// 同步数据，群组架构+群消息+群成员消息+对应的联系人。10分钟同步一次
        /// </summary>
        public async void SynTeam()
        {
            while (true)
            {
                // 600000 ms is ten minutes. The wait comes before every pass, and no await has
                // been reached yet, so the calling thread is blocked for the first ten minutes.
                Thread.Sleep(600000);
                //数据库正在操作中 退出
                if (PublicClass.isSync)
                {
                    // This skip happens before the try, so the flag set by the other operation is
                    // left alone.
                    continue;
                }
                try
                {
                    allMsgList.Clear();
                    allChatList.Clear();
                    allArchiveList.Clear();
                    // The flag is raised before the first await so other code can see a sync is
                    // running. The finally lowers it even if GetArchiveData throws.
                    PublicClass.isSync = true;
                    asycState = await GetArchiveData(0f);
                    DateTime dt1 = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                    DateTime dt2 = Convert.ToDateTime(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00");
                    List<DateTime> mlist = new List<DateTime>();
                    // dt1 is today at midnight and dt2 is tomorrow at midnight. If GetMonth
                    // returns n > 0, the list holds dt1 plus n monthly steps; otherwise it holds
                    // only dt1.
                    int monthMinus = GetMonth(dt1, dt2);
                    if (monthMinus > 0)
                    {
                        for (int i = 0; i <= monthMinus; i++)
                        {
                            mlist.Add(dt1.AddMonths(i));
                        }
                    }
                    else
                    {
                        mlist.Add(dt1);
                    }
                    int paMonth = DateTime.Now.Month;
                    foreach (var item in mlist)
                    {
                        if (item.Month > paMonth)
                        {
                            continue;
                        }
                    }
                    if (!asycState)
                    {
                        ErrorLog.AddDebug("本次同步群数据出现异常");
                    }
                    mlist = null;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("10分钟执行失败", ex);
                }
                finally
                {
                    PublicClass.isSync = false;
                }
            }
        }
        public async void SynTeam2()
        {
            try
            {
                DateTime dt1 = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                DateTime dt2 = Convert.ToDateTime(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00");
                List<DateTime> mlist = new List<DateTime>();
                int monthMinus = GetMonth(dt1, dt2);
                if (monthMinus > 0)
                {
                    for (int i = 0; i <= monthMinus; i++)
                    {
                        mlist.Add(dt1.AddMonths(i));
                    }
                }
                else
                {
                    mlist.Add(dt1);
                }
                int paMonth = DateTime.Now.Month;
                foreach (var item in mlist)
                {
                    // For example, on 10 March with n = 1 the list is 10 March and 10 April. April
                    // (4) is later than March (3), so it is skipped.
                    if (item.Month > paMonth)
                    {
                        continue;
                    }
                    var ret = await SynMessageRecordData(item);
                    // asycState carries over from earlier syncs, so one failed month, or an
                    // earlier false, keeps it false.
                    asycState = ret && asycState;
                }
                if (!asycState)
                {
                    ErrorLog.AddDebug("当天群架构信息数据同步出现异常");
                }
                mlist = null;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("当天群架构信息数据同步失败", ex);
            }
        }
    }
}
