/*
 * Exposes functions that page JavaScript in the Chromium-hosted UI can call by name, all tied to
 * the parent form passed in at construction. Most handlers build a ModThreadBack with a task name
 * and a JSON or empty request payload. They queue it on
 * PublicData.Instance.InitData.ProcessingTasks and return without giving the script a value. Two
 * handlers instead answer at once with values read from SystemPara. When building or queuing a
 * task fails, the error is logged and a message is shown in the "main-iframe" frame of the parent
 * form's browser.
 */
using System;
using System.Web;
using Chromium;
using Newtonsoft.Json.Linq;
using TalleRel.Model;
using TalleRel.Common;
using Chromium.Remote.Event;
using Chromium.Remote;

namespace TalleRel.BusinessLogic
{
    class HomeDataBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Kept as object and cast to Net.HtmlUI.HtmlUIForm only in the catch blocks, to reach the
        /// browser frame for the error message.
        /// </summary>
        private object pForm;
        internal HomeDataBLL(frmMain parentForm)
        {
            // Each AddFunction string is the name page script calls, and the attached handler runs
            // on that function's Execute event.
            this.AddFunction("GetHomeData").Execute += new CfrV8HandlerExecuteEventHandler(this.GetHomeData);
            this.AddFunction("SynchroData").Execute += new CfrV8HandlerExecuteEventHandler(this.SynchroData);
            this.AddFunction("CheckCompanyWhetherOpeningHistory").Execute += new CfrV8HandlerExecuteEventHandler(this.CheckCompanyWhetherOpeningHistory);
            //红点
            AddFunction("LevelMessageIfShowRedFDot").Execute += new CfrV8HandlerExecuteEventHandler(LevelMessageIfShowRedFDot);
            AddFunction("IfShowRedFDot").Execute += new CfrV8HandlerExecuteEventHandler(IfShowRedFDot);
            AddFunction("CheckCompanyWhetherOpening").Execute += new CfrV8HandlerExecuteEventHandler(CheckCompanyWhetherOpening);
            AddFunction("DownLoadSDK").Execute += new CfrV8HandlerExecuteEventHandler(DownLoadSDK);
            this.pForm = parentForm;
        }


        /// <summary>
        /// 获取首页数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetHomeData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string bt = string.Empty; string lt = string.Empty;
                ModThreadBack thread = new ModThreadBack();
                JObject obj = new JObject();
                DateTime endtime = DateTime.Now;
                // With no usable first argument the range is today only. If today formats as D,
                // the payload becomes starttime "D" and endtime "D 23:59:00".
                if (e.Arguments == null || e.Arguments.Length == 0 || String.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    bt = endtime.ToString("yyyy-MM-dd");
                    lt = endtime.ToString("yyyy-MM-dd") + " 23:59:00";
                }
                else
                {
                    bt = e.Arguments[0].ToString();
                    // This branch reads a second argument, so a call with only a non-empty first
                    // argument throws here and ends in the catch block's message.
                    lt = e.Arguments[1].ToString()+" 23:59:00";
                }
                obj.Add("starttime", bt);
                obj.Add("endtime", lt);
                thread.TaskName = "GetHomeData";
                thread.RequestPara = obj.ToString();
                // The handler only queues the request and sets no return value for the script.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thread);
             }
            catch (Exception ex)
            {
                MyDebug.debug("添加获取首页数据任务异常", ex);
                ((Net.HtmlUI.HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage('页面初始化失败')");
            }
        }
        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack thread = new ModThreadBack();
            JObject obj = new JObject();
            try
            {
                string dt = string.Empty;
                string st = string.Empty;
                // Unlike GetHomeData there is no default range, and both arguments are passed on
                // as given, with no " 23:59:00" suffix added.
                dt = e.Arguments[0].ToString();
                st = e.Arguments[1].ToString();
                obj.Add("starttime", dt);
                obj.Add("endtime", st);
                thread.RequestPara = obj.ToString();
                thread.TaskName = "SynchroData";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thread);
            }
            catch (Exception ex)
            {
                // Any failure here, such as fewer than two arguments, is logged and then reported
                // to the page, and no task is queued.
                MyDebug.debug("同步数据异常", ex);
                ((Net.HtmlUI.HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage('para reeor')");
            }
        }

        /**
       *红点数量
       **/
        public void IfShowRedFDot(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = "IfShowRedFDot";
            // The payload is an empty string, while DownLoadSDK sets it to null.
            thread.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(thread);
        }
        /**
         *我的留言红点
         **/
        public void LevelMessageIfShowRedFDot(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = "LevelMessageIfShowRedFDot";
            thread.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(thread);
        }

        /// <summary>
        /// 判断企业是否关停
        /// </summary>
        /// <returns></returns>
        private void CheckCompanyWhetherOpening(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers synchronously, with no task queued, by wrapping the string in
            // SystemPara.Error as a V8 string.
            e.SetReturnValue(CfrV8Value.CreateString(SystemPara.Error));
        }

        /// <summary>
        /// 历史企业查询权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckCompanyWhetherOpeningHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Passes SystemPara.strLookHisAuth straight to SetReturnValue, without the
            // CreateString wrapping used in CheckCompanyWhetherOpening.
            e.SetReturnValue(SystemPara.strLookHisAuth);
        }

        /// <summary>
        /// 下载SDK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DownLoadSDK(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack cad = new ModThreadBack();
            cad.TaskName = "DownLoadSDK";
            // The request payload is null rather than an empty string or JSON, so whatever
            // processes this task receives no parameters.
            cad.RequestPara = null;
            PublicData.Instance.InitData.ProcessingTasks.AddTask(cad);
        }
    }
}
