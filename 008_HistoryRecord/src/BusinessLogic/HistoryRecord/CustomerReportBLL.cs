/*
 * Exposes a JavaScript object to the history form's Chromium page, on which Delete and
 * SetToDefault can be called; each call raises a V8 execute event that the private method of the
 * same name handles.
 */
using Chromium.Remote.Event;
using static HistoryRecord.Common.CommonEnum;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    class CustomerReportBLL : JSObject
    {
        HistoryFrm pForm;
        private readonly IDal _iHistoryRecordService;
        internal CustomerReportBLL(HistoryFrm parentForm, IDal iHistoryRecordService)
        {
            this._iHistoryRecordService = iHistoryRecordService;
            this.pForm = parentForm;

            // The strings are the names the page's script calls; each Execute subscription routes
            // that call to its handler, so renaming a string here breaks the page's call.
            AddFunction("Delete").Execute += new CfrV8HandlerExecuteEventHandler(Delete);
            AddFunction("SetToDefault").Execute += new CfrV8HandlerExecuteEventHandler(SetToDefault);

        }
        #region "删除自定义报表"
        private void Delete(Object sender, CfrV8HandlerExecuteEventArgs e)
        {


        }
        #endregion
        /// <summary>
        /// 设置为默认状态
        /// </summary>
        private void SetToDefault(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
        }
    }
}
