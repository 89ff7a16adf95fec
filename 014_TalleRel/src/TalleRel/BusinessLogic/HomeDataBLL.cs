/*
 * Exposes home-page functions that script in the embedded Chromium page can call by name: the
 * constructor registers six handlers on this JSObject under those names. Five of them compute
 * nothing themselves. Each builds a ModThreadBack with a task name and a request payload and
 * passes it to PublicData.Instance.InitData.ProcessingTasks.AddTask, so any result must come back
 * by another path. CheckCompanyWhetherOpening alone answers directly, with SystemPara.Error. The
 * two date-range handlers catch exceptions, log them, and run a showMessage script in the
 * "main-iframe" frame of the parent form's browser.
 */
using System;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using TalleRel.Common;
using TalleRel.Model;

namespace TalleRel.BusinessLogic
{
    class HomeDataBLL : JSObject
    {
        /// <summary>
        /// Stored as object and cast to HtmlUIForm only in the catch blocks, so the frmMain passed
        /// to the constructor must be an HtmlUIForm or the error path itself throws.
        /// </summary>
        object pForm;
        internal HomeDataBLL(frmMain parentForm)
        {
            pForm = parentForm;

            //获取是否绑定公司
            AddFunction("IfShowRedFDot").Execute += IfShowRedFDot;
            //判断公司是否登录中控台了
            AddFunction("CheckCompanyWhetherOpening").Execute += CheckCompanyWhetherOpening;
            //获取首页信息
            AddFunction("GetHomeData").Execute += GetHomeData;
            //下载SDK
            AddFunction("DownLoadSDK").Execute += DownLoadSDK;
            //同步数据
            AddFunction("SynchroData").Execute += SynchroData;
            //获取等级信息是否显示红点
            AddFunction("LevelMessageIfShowRedFDot").Execute += LevelMessageIfShowRedFDot;
        }
        /// <summary>
        /// 获取首页数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetHomeData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no arguments, or an empty first argument, the range is today: start is the bare
            // yyyy-MM-dd date and end is that same date plus " 23:59:00".
            try
            {
                //获取当前时间
                DateTime now = DateTime.Now;
                //默认当前时间
                string start = now.ToString("yyyy-MM-dd");
                //截止时间
                string end = now.ToString("yyyy-MM-dd") + " 23:59:00";
                //开始时间
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    // Once the first argument is non-empty, the second is read as well. A call
                    // with a single argument throws here, and the catch block handles it, so no
                    // task is queued.
                    start = e.Arguments[0].ToString();
                    // Only the end date gets a time appended, so the range covers the end day up
                    // to 23:59:00. The start keeps whatever text the caller sent.
                    end = e.Arguments[1].ToString() + " 23:59:00";
                }
                ModThreadBack tbaek = new ModThreadBack();
                JObject obj = new JObject();
                obj.Add("starttime", start);
                obj.Add("endtime", end);
                
                tbaek.TaskName = "GetHomeData";
                // The payload is the JSON text of the object, with keys starttime and endtime.
                tbaek.RequestPara = obj.ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(tbaek);
            }
            catch (Exception ex)
            {
                // The JavaScript is built as a literal string, and its message text is passed to
                // showMessage without quotes.
                MyDebug.debug("添加获取首页数据任务异常", ex);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(页面初始化失败)");
            }
        }
        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tbaek = new ModThreadBack();

            #region 设置默认时间段  
            JObject obj = new JObject();
            #endregion

            try
            {
                //开始时间
                string timeStart = string.Empty;
                //结束时间
                string timeEnd = string.Empty;
                // Unlike GetHomeData, this handler has no default range, and both arguments are
                // required. A missing argument throws and is handled by the catch block. The
                // values go into the payload exactly as given, with no time suffix added.
                timeStart = e.Arguments[0].ToString();
                timeEnd = e.Arguments[1].ToString();
                //赋值开始时间
                obj.Add("starttime", timeStart);
                //赋值结束时间
                obj.Add("endtime", timeEnd);
                tbaek.RequestPara = (obj).ToString();
                tbaek.TaskName = "SynchroData";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tbaek);
            }
            catch (Exception ex)
            {
                MyDebug.debug("同步数据异常", ex);
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(para reeor)");
            }
        }
        /// <summary>
        /// 获取是否显示红点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void IfShowRedFDot(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //添加任务
            ModThreadBack tbaek = new ModThreadBack();

            tbaek.TaskName = "IfShowRedFDot";
            // The payload is an empty string, while DownLoadSDK sends null. Whatever handles
            // ProcessingTasks receives these two cases as different values.
            tbaek.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(tbaek);
        }
        /// <summary>
        /// 获取等级信息是否显示红点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LevelMessageIfShowRedFDot(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //添加任务
            ModThreadBack tbaek = new ModThreadBack();

            tbaek.TaskName = "LevelMessageIfShowRedFDot";
            tbaek.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(tbaek);
        }
        /// <summary>
        /// 判断公司是否登录开启中控台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckCompanyWhetherOpening(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns SystemPara.Error synchronously to the calling script on every call. It
            // queues no task and ignores its arguments.
            e.SetReturnValue(SystemPara.Error);
        }

        /// <summary>
        /// 下载SDK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DownLoadSDK(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tbaek = new ModThreadBack();
            //添加任务
            tbaek.TaskName = "DownLoadSDK";

            // This handler's payload is null, not an empty string or JSON.
            tbaek.RequestPara = null;

            PublicData.Instance.InitData.ProcessingTasks.AddTask(tbaek);
        }
    }
}
