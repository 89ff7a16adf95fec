/*
 * Runs a month-by-month message record sync between two dates sent from page script, then reports
 * the combined result back to the page. Each month's date is synced in turn, and its outcome is
 * folded into the shared asycState field, which picks the message passed to FNC_callBack.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        //双向同步，按月同步开始时间至结束时间的数据
        public async void SynDataEveryMonthBothWay(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            pForm.Chromium.ExecuteJavascript("setSysnTime();");
            string strLog = string.Empty;
            DateTime dtbegintime = new DateTime(), dtendtime = new DateTime();
            // Without usable arguments, both dates keep DateTime's default value, 0001-01-01.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()) && !string.IsNullOrEmpty(e.Arguments[1].ToString()))
            {
                dtbegintime = Convert.ToDateTime(e.Arguments[0].ToString());
                dtendtime = Convert.ToDateTime(e.Arguments[1].ToString());
            }

            List<DateTime> listDate = new List<DateTime>();
            int months = GetMonth(dtbegintime, dtendtime);
            if (months > 0)
            {
                // The bound is inclusive: if GetMonth returns 2, the list holds the begin date
                // plus 0, 1 and 2 months, which is three entries.
                for (int i = 0; i <= months; i++)//循环输出两个日期之间的所有月份
                {
                    listDate.Add(dtbegintime.AddMonths(i));
                }
            }
            else
            {
                listDate.Add(dtbegintime);
            }

            foreach (var model in listDate)
            {
                bool IsToday = model <= DateTime.Now;
                if (IsToday)
                {
                    // The sync is awaited before the && is evaluated, so every month still runs
                    // after an earlier failure, and any one false keeps asycState false.
                    this.asycState = await SynMessageRecordData(model) && this.asycState;
                }
            }

            if (this.asycState)
            {
                strLog = "数据同步成功";
            }
            else
            {
                strLog = "数据同步失败，请重试";
            }
            pForm.Chromium.ExecuteJavascript("hidShowBtn();");
            pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("FNC_callBack(" + JsonConvert.SerializeObject(strLog) + @");");
            pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("isProSM = false;");
        }
    }
}
