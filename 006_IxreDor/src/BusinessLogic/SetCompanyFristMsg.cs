/*
 * Exposes two JavaScript functions to a Chromium page and backs each with a static method that
 * calls the parameter service for the current site. The page calls "colDataClient" to save a
 * settings string and "getfristMsg" to read it, and both handlers only queue a named task on the
 * shared background thread and return at once. SetFristMessageServer and InitFrmServer do the
 * service work on the "setting" key and log failures instead of throwing.
 */
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using IxreDor.Common;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.SetParameter;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
    internal class SetCompanyFristMsg : JSObject
    {
        object pForm = null;
        internal SetCompanyFristMsg(frmMain parentForm)
        {

            // The names registered here are the names the page calls, and they are also the task
            // names queued below.
            var function = AddFunction("colDataClient");
            function.Execute += new CfrV8HandlerExecuteEventHandler(SetFristMessage);

            var InitFrmFunction = AddFunction("getfristMsg");
            InitFrmFunction.Execute += new CfrV8HandlerExecuteEventHandler(InitFrm);
            pForm = parentForm;
        }

        private void SetFristMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Only the first argument is used, turned to a string, and any further arguments are
            // ignored.
            var para = e.Arguments[0].ToString();
            ModThreadBack taskModel = new ModThreadBack();
            taskModel.TaskName = "colDataClient";
            taskModel.Para = para;

            //把任务添加到后帖线程，立刻返回
            PublicData.Instance._SystemBackgroundThread.AddTask(taskModel);
        }


        /// <summary>
        /// 设置公司相关信息
        /// </summary>
        /// <param name="param"></param>
        public static SetParaResultModel SetFristMessageServer(object param)
        {
            try
            {
                List<SetParameterInfoTypeAndValue> paramList = new List<SetParameterInfoTypeAndValue>();
                // The whole input is stored under one "setting" key; a non-string param throws in
                // the cast, is caught below, and yields null.
                paramList.Add(new SetParameterInfoTypeAndValue { key = "setting", value = (string)param });

                SetParameterRquestModel request = new SetParameterRquestModel();
                request.siteid = PublicData.Instance.InitData.WebSiteID;
                request.settings = paramList;
                return ServiceHelper.SetParameter(request);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("colDataClient", ex);
                return null;
            }
        }

        private void InitFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack taskModel = new ModThreadBack();
            taskModel.TaskName = "getfristMsg";
            // Reading needs no input, so the task carries an empty parameter.
            string para = "";
            taskModel.Para = para;

            //把任务添加到后帖线程，立刻返回
            PublicData.Instance._SystemBackgroundThread.AddTask(taskModel);
        }


        /// <summary>
        /// 获取公司相关信息
        /// </summary>
        public static string InitFrmServer()
        {
            try
            {
                // Asks for the same "setting" key that SetFristMessageServer writes.
                string[] param = new string[]{"setting"};
                return ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID,param);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("getfristMsg", ex);
                // A failure gives an empty string rather than null.
                return "";
            }
        }
    }
}
