/*
 * Exposes functions that the page's JavaScript can call. Each handler either returns a formatted
 * date string straight back through its event argument, or builds a ModThreadBack task and adds it
 * to the shared PublicData.Instance.InitData.ProcessingTasks collection without returning a
 * result. GetCusInfor instead pushes data into the page by running script in the "main-iframe"
 * frame. Failures are logged through MyDebug and shown in that same frame by calling its
 * showMessage function.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using TalleRel.Model;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TalleRel.Common;

namespace TalleRel.BusinessLogic
{
    class AnalysisDataBLL : JSObject
    {
        /// <summary>
        /// Held as object, so each use casts it back to frmMain; the constructor only accepts a
        /// frmMain, so that cast matches the stored value.
        /// </summary>
        private object pForm;
        internal AnalysisDataBLL(frmMain parentForm)
            : base()
        {
            pForm = parentForm;

            // Each AddFunction string is the name the page script calls, and the handler attached
            // to Execute runs on that call.
            AddFunction("GetQrImgData").Execute += GetQrImgData;

            AddFunction("GetData").Execute += GetData;

            AddFunction("GetAysData").Execute += GetAysData;

            AddFunction("GetCusInfor").Execute += GetCusInfor;

            AddFunction("SynchroData").Execute += SynchroData;

            #region 前端调用后台JS的方法

            AddFunction("GetNowDate").Execute += GetNowDate;

            AddFunction("GetWeekDate").Execute += GetWeekDate;

            AddFunction("GetNowMonthDate").Execute += GetNowMonthDate;

            AddFunction("GetLastMonthDate").Execute += GetLastMonthDate;
            #endregion
        }

        /// <summary>
        /// Queues a task with no request parameters and returns nothing to the caller, so any
        /// result has to reach the page by another route.
        /// </summary>
        public void GetData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack task = new ModThreadBack();

            task.TaskName = "GetData";

            task.RequestPara = null;

            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }

        #region 前端调用方法
        /// <summary>
        /// 获取当天 yyyy-MM-dd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetNowDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue((CfrV8Value)DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 上周时间 yyyy-MM-dd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetWeekDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Goes back seven days from the current moment, crossing month and year boundaries as
            // needed, and keeps only the date part.
            dt = dt.AddDays(-7);

            e.SetReturnValue((CfrV8Value)dt.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 获取当天月份 yyyy-MM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetNowMonthDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue((CfrV8Value)DateTime.Now.ToString("yyyy-MM"));
        }

        /// <summary>
        /// 获取上个月份 yyyy-MM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetLastMonthDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            DateTime dt = DateTime.Now;
            // AddMonths clamps the day to the target month's length, so the 31st can become the
            // 30th; only year and month are output, so the clamped day does not matter. From
            // January this yields December of the previous year.
            dt = dt.AddMonths(-1);

            e.SetReturnValue((CfrV8Value)dt.ToString("yyyy-MM"));
        }
        #endregion

        public void GetCusInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("GetCustomerSyn(" + Newtonsoft.Json.JsonConvert.SerializeObject(PublicData.Instance.InitData.cususername) + ")");
            }
            catch (Exception ex)
            {

                MyDebug.debug("获取客服集合异常", ex);

                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage('获取客服信息失败！'" + ")");
            }

        }

        /// <summary>
        /// 获取客服二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetQrImgData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack task = null;
            try
            {
                JObject jsonObj = new JObject();

                // The request carries the configured site id and an empty customer name.
                jsonObj.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                jsonObj.Add("cusname", "");

                task = new ModThreadBack();

                task.TaskName = "GetQrImgData";

                task.RequestPara = jsonObj.ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);

            }
            catch (Exception ex)
            {
                MyDebug.debug("添加获取二维码信息任务异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage('获取失败')");
            }
        }

        /// <summary>
        /// 获取数据任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetAysData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string endtime = string.Empty, starttime = string.Empty, kfnames = string.Empty, qrimgs = string.Empty;

            try
            {
                // Only the first argument is tested. When it is present and non-empty, arguments
                // are read by position as start date, end date, user list and QR image list.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    starttime = e.Arguments[0].ToString();

                    // Appends a time so the end of the range reaches that day's final minute, for
                    // example "X" becomes "X 23:59:00".
                    endtime = (string)(e.Arguments[1].ToString() + " 23:59:00");

                    kfnames = e.Arguments[2].ToString();

                    qrimgs = e.Arguments[3].ToString();
                }
                else
                {
                    // With no start date given, the range defaults to today, with the user and QR
                    // image lists left as empty strings.
                    DateTime now = System.DateTime.Now;

                    starttime = now.ToString("yyyy-MM-dd");

                    endtime = (string)(now.ToString("yyyy-MM-dd") + " 23:59:00");
                }

                // The JSON keys are the names the queued task's request is built from, so renaming
                // them changes the request contents.
                JObject jsonObj = new JObject();

                jsonObj.Add("starttime", starttime);

                jsonObj.Add("endtime", endtime);

                jsonObj.Add("userlist", kfnames);

                jsonObj.Add("qrimglist", qrimgs);


                ModThreadBack task = new ModThreadBack();

                task.TaskName = "GetAysData";

                task.RequestPara = jsonObj.ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);


            }
            catch (Exception)
            {
                MyDebug.debug("获取数据分析数据异常");

                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage('获取数据失败')");

            }
        }

        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack task = new ModThreadBack();

            task.TaskName = "SynchroData";

            // Unlike GetData, this sets the parameter to an empty string rather than null.
            task.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);

        }
    }
}
