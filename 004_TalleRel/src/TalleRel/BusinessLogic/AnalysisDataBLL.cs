/*
 * Bridges the embedded Chromium page to the application: the constructor registers named functions
 * that page script can call, and each handler either returns a value at once, pushes data back
 * into the "main-iframe" frame, or queues work for later. Queued work is a ModThreadBack whose
 * TaskName matches the called function and whose RequestPara holds the request, if any, as JSON
 * text; it is added to PublicData.Instance.InitData.ProcessingTasks. The date helpers answer
 * synchronously through SetReturnValue. Error paths report to the page by running showMessage in
 * the same frame.
 */
using System;
using System.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Chromium;
using TalleRel.Common;
using TalleRel.Model;
using Chromium.Remote;
using Chromium.Remote.Event;

namespace TalleRel.BusinessLogic
{
    partial class AnalysisDataBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Holds the main form as object; handlers cast it back to frmMain to reach the browser
        /// frame they answer into.
        /// </summary>
        object pForm;
        #region 构造
        /// <summary>
        /// 实例化事件处理器。
        /// </summary>
        /// <param name="parentForm"></param>
        internal AnalysisDataBLL(frmMain parentForm)
        {
            // Init runs before any AddFunction call, and the form reference is stored before any
            // handler can use it.
            Init();
            pForm = parentForm;

            // Each registered name is the identifier page script calls; the handlers below are
            // attached to the Execute event of that function.
            this.AddFunction("GetQrImgData").Execute += new CfrV8HandlerExecuteEventHandler(GetQrImgData);//获取 外部客服群状态
            this.AddFunction("GetData").Execute += new CfrV8HandlerExecuteEventHandler(GetData);
            this.AddFunction("GetAysData").Execute += new CfrV8HandlerExecuteEventHandler(GetAysData);//获取数据分析数据
            this.AddFunction("GetCusInfor").Execute += new CfrV8HandlerExecuteEventHandler(GetCusInfor);//获取 客服集合
            this.AddFunction("SynchroData").Execute += new CfrV8HandlerExecuteEventHandler(SynchroData);//同步数据

            // These four only format the current local date and return it, with no task queued.
            this.AddFunction("GetNowDate").Execute += new CfrV8HandlerExecuteEventHandler(GetNowDate);
            this.AddFunction("GetWeekDate").Execute += new CfrV8HandlerExecuteEventHandler(GetWeekDate);
            this.AddFunction("GetNowMonthDate").Execute += new CfrV8HandlerExecuteEventHandler(GetNowMonthDate);
            this.AddFunction("GetLastMonthDate").Execute += new CfrV8HandlerExecuteEventHandler(GetLastMonthDate);

        }
        #endregion
        #region 获取客服集合
        /// <summary>
        /// 获取客服集合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetCusInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Serializes the customer-service user names from shared init data to JSON and passes
            // them as the argument of the page's GetCustomerSyn call, so the result reaches the
            // page by script rather than by return value.
            try
            {

                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(string.Format("GetCustomerSyn({0})", JsonConvert.SerializeObject(PublicData.Instance.InitData.cususername)));


            }
            catch (Exception ex)
            {
                // A serialization or frame failure is logged with its exception, then the page is
                // told through showMessage.
                MyDebug.debug("获取客服集合异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(获取客服信息失败！)");
            }
        }
        #endregion
        #region  获取 二维码 任务
        /// <summary>
        /// 获取 二维码 任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetQrImgData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            TalleRel.Model.ModThreadBack quTask;

            try
            {
                //压入 任务
                quTask = new TalleRel.Model.ModThreadBack();
                // The task name is what identifies the queued job; the request carries the site id
                // and an empty nickname.
                quTask.TaskName = "GetQrImgData";//任务名称

                JObject resuest = new JObject();
                resuest.Add("siteid", TalleRel.Common.SystemPara.Siteid);//集团id
                resuest.Add("cusname", "");//客服昵称

                quTask.RequestPara = resuest.ToString();//被请求的数据

                // Only queues the request; nothing is returned to the calling script here.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(quTask);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加获取二维码信息任务异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(获取失败)");
            }
        }
        #endregion
        #region 获取数据分析数据任务
        public void GetAysData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string endtime, userlist, starttime;
            JObject resuest;
            TalleRel.Model.ModThreadBack aysTask;
            DateTime dateTime;
            try
            {
                string disGroupId = string.Empty;//开始日期

                // Defaults stay empty strings when the page passes no arguments.
                endtime = ""; userlist = ""; starttime = "";

                // With a non-empty first argument, arguments 1 to 3 are also read; otherwise the
                // range falls back to today. An argument "D" yields start "D 00:00:00", and an end
                // argument "E" yields "E 23:59:00".
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    //开始日期
                    disGroupId = e.Arguments[0].ToString() + " 00:00:00";
                    endtime = e.Arguments[1].ToString() + " 23:59:00";
                    userlist = e.Arguments[2].ToString();//客服昵称
                    starttime = e.Arguments[3].ToString();
                }
                else
                {
                    dateTime = DateTime.Now;
                    // Default range covers today only, from "yyyy-MM-dd 00:00:00" to "yyyy-MM-dd
                    // 23:59:00" in local time.
                    disGroupId = dateTime.ToString("yyyy-MM-dd") + " 00:00:00";
                    endtime = dateTime.ToString("yyyy-MM-dd") + " 23:59:00";

                }

                resuest = new JObject();
                // The JSON "starttime" key gets disGroupId, while the "qrimglist" key below takes
                // the fourth argument held in starttime.
                resuest.Add("starttime", disGroupId);
                resuest.Add("endtime", endtime);
                resuest.Add("userlist", userlist);
                resuest.Add("qrimglist", starttime);




                //压入 任务
                aysTask = new TalleRel.Model.ModThreadBack();
                aysTask.TaskName = "GetAysData";//任务名称
                aysTask.RequestPara = resuest.ToString();//被请求的数据


                // Queued like the other requests; results are not returned from this call.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(aysTask);


            }
            catch (Exception)
            {
                // Failure is logged and reported to the page by showMessage.
                MyDebug.debug("获取数据分析数据异常");
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(获取数据失败)");
            }
        }
        #endregion

        #region 获取数据

        /// <summary>
        /// 获取其他数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // RequestPara is null for this task, unlike SynchroData, which sends an empty string.
            TalleRel.Model.ModThreadBack getDataTask=new TalleRel.Model.ModThreadBack();
            //压入 任务
            getDataTask.RequestPara = null;//被请求的数据
            getDataTask.TaskName = "GetData";//任务名称
            
            PublicData.Instance.InitData.ProcessingTasks.AddTask(getDataTask);
        }
        #endregion

        #region 获取开始时间
        /// <summary>
        /// 获取开始时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetNowDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            DateTime dateTime;
            dateTime = DateTime.Now;
            // The cast turns the formatted string into a V8 value handed back to the calling
            // script.
            e.SetReturnValue((CfrV8Value)dateTime.ToString("yyyy-MM-dd"));
        }
        #endregion

        #region 获取一周前时间
        /// <summary>
        /// 获取一周日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetWeekDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the local date seven calendar days before today, in the same yyyy-MM-dd form
            // as GetNowDate.
            e.SetReturnValue((CfrV8Value)DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd"));
        }
        #endregion

        #region 获取当前月的月份
        /// <summary>
        /// 获取当前月初始日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetNowMonthDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            DateTime dateTime;
            dateTime = DateTime.Now;
            // Only year and month are returned, with no day part.
            e.SetReturnValue((CfrV8Value)dateTime.ToString("yyyy-MM"));
        }
        #endregion

        #region 获取前一个月的月份
        /// <summary>
        /// 获取前一个月的月份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetLastMonthDate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // AddMonths(-1) clamps the day when needed, and in January it gives December of the
            // previous year; since only yyyy-MM is formatted, the day never shows.
            DateTime dateTime=DateTime.Now.AddMonths((-1));
            e.SetReturnValue((CfrV8Value)dateTime.ToString("yyyy-MM"));
        }
        #endregion
        #region 同步数据任务
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack rsShowTask = new ModThreadBack();
            // Sends an empty request string; the task name alone tells the queue which job to run.
            rsShowTask.RequestPara = "";//被请求的数据
            rsShowTask.TaskName = "SynchroData";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(rsShowTask);
        }
        #endregion
    }
}
