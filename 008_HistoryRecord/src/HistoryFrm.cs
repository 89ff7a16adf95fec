using AutoMapper;
using C1.C1Zip;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.SqliteModel;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace HistoryRecord
{
    public partial class HistoryFrm : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CfrV8Context GetCEFRenderProcess()
        {
            return _renderProcess;
        }


        #region --Load 事件
#if REVISIT_OTHER_VERSION // revisit and sync of another version: reads UIGlobal, SWTGlobal, Global, NetTool, ClientRevisit, tb_revisit_recordBLL and HistoryFrm.2 SyncLRData, which do not compile here

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HistoryFrm_Load(object sender, EventArgs e)
        {
            string viewName = HistoryRecord.Common.Global.ViewName;
            Text = viewName + " - " + UIGlobal.userInfo.Id + " - " + UIGlobal.userInfo.StaffId;

            WindowLoadCompleted();
            // The main form is brought to the front after the load notifications have been sent.
            ImportFromDLL.SetForegroundWindow((IntPtr)(SWTGlobal.mainFormHandle));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 传入窗口加载完成
        /// </summary>
        private void WindowLoadCompleted()
        {
            // Without a pipe name there is no companion process to notify, so nothing is sent.
            if (string.IsNullOrEmpty(UIGlobal.userInfo.PipeName))
            {
                return;
            }
            OtherAppType visitorRole = UIGlobal.currentVisitorRole;
            string currentVisitorRole = visitorRole.ToString();

            //for桌面提示监听
            JObject jobj = new JObject();
            jobj.Add("visitor_id", UIGlobal.userInfo.Id);
            jobj.Add("staffId", UIGlobal.userInfo.StaffId);
            jobj.Add("currentVisitorRole", currentVisitorRole);
            // The handle is sent as a 32-bit int. ToInt32 throws on a 64-bit process if the value
            // does not fit in 32 bits.
            jobj.Add("mainFormHandle", ((IntPtr)(SWTGlobal.mainFormHandle)).ToInt32());
            ShowMsgBoxAndClose(UIGlobal.userInfo.PipeName, "RevisitPrompt", jobj.ToString(Formatting.None), string.Empty);

            JObject jObject = new JObject();
            jObject.Add("visitor_id", UIGlobal.userInfo.Id);
            jObject.Add("staffId", UIGlobal.userInfo.StaffId);
            ShowMsgBoxAndClose(UIGlobal.userInfo.PipeName, "RevisitRecord", jObject.ToString(Formatting.None), "RevisitRecordFrm");
            // The same visitor/staff payload is sent twice, once for each form that listens for
            // it.
            ShowMsgBoxAndClose(UIGlobal.userInfo.PipeName, "HistoryRecord", jObject.ToString(Formatting.None), "HistoryRecordFrm");
        }
#endif
        #endregion

        #region --方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 弹出风格统一的提示框
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="type">1 info; 2 warning; 3 success; 4 error</param>
        public void ShowMsgBox(string msg, int type)
        {
            // msg is placed inside a single-quoted script literal, so a quote in the text changes
            // the script.
            PublicClass.ExecuteJS(string.Format("ShowResultMsgBox('{0}',{1},this)", msg, type), this);
        }

        #endregion
        #region --Resize 
        /// <summary>
        /// 窗口大小改变时重新调整图表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HistoryFrm_Resize(object sender, EventArgs e)
        {
            // Both maximizing and restoring to normal recalculate the chart width. Minimizing does
            // nothing.
            if (WindowState == FormWindowState.Maximized)
            {
                //调整屏幕大小后。重新调整图表的宽度
                PublicClass.ExecuteJS("AutoResizePanelView()", this);
                return;
            }
            bool isNormal = WindowState == FormWindowState.Normal;
            if (!isNormal) return;
            //最大化-->还原
            PublicClass.ExecuteJS("AutoResizePanelView()", this);
        }
        #endregion

        #region --停止回访功能
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 停止回访功能
        /// </summary>
        private void StopRevisit(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (_cancelTokenSource != null)
                {
                    _cancelTokenSource.Cancel();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("StopRevisit", ex);
            }
        }
        #endregion
        #region --导出客户提示
#if REVISIT_OTHER_VERSION // revisit and sync of another version: reads UIGlobal, SWTGlobal, Global, NetTool, ClientRevisit, tb_revisit_recordBLL and HistoryFrm.2 SyncLRData, which do not compile here
        /// <summary>
        ///  导出客户提示
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tuple<string, string> GetRevisitResultStatusAndMsg(string result)
        {
            try
            {
                string return_type = string.Empty;
                string return_msg = string.Empty;
                if (string.IsNullOrEmpty(result))
                {
                    return new Tuple<string, string>(HistoryRecord.Common.Global.ResultMsgDefault, HistoryRecord.Common.Global.ResultMsg0);
                }
                else if (result.StartsWith(Global.action))
                {
                    return new Tuple<string, string>(HistoryRecord.Common.Global.ResultMsgDefault, result);
                }
                else if (result.StartsWith(Global.iecshowAction))
                {
                    // The first three characters are the action prefix. What remains is
                    // URL-encoded JSON carrying the server result and message keys.
                    result = HttpUtility.UrlDecode(result.Substring(3));
                    JObject resultObj = JObject.Parse(result);
                    // Item1 is the success message only when the server result equals
                    // ServerResult1. Otherwise Item1 is the default message, and Item2 holds the
                    // server's own message.
                    string resultMsg = (resultObj[Global.ServerResultKey]).ToString().Equals(Global.ServerResult1) ? HistoryRecord.Common.Global.ResultMsg1 : Global.ResultMsgDefault;
                    string resultStatus = (resultObj[Global.ServerResultKey]).ToString().Equals(Global.ServerResult1) ? Global.ResultMsg2 : (resultObj[Global.ServerMsgKey]).ToString();
                    return new Tuple<string, string>(resultMsg, resultStatus);
                }
                else
                {
                    return new Tuple<string, string>(HistoryRecord.Common.Global.ResultMsgDefault, HistoryRecord.Common.Global.ResultMsg3);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("GetRevisitResultStatusAndMsg", ex);
                // A parse failure is returned as a default-status result with the exception text.
                // It is not rethrown, so the bulk loop treats it as an unsuccessful contact.
                return new Tuple<string, string>(HistoryRecord.Common.Global.ResultMsgDefault, ex.Message);
            }
        }
#endif
        #endregion
        #region --批量导出
#if REVISIT_OTHER_VERSION // revisit and sync of another version: reads UIGlobal, SWTGlobal, Global, NetTool, ClientRevisit, tb_revisit_recordBLL and HistoryFrm.2 SyncLRData, which do not compile here
        /// <summary>
        ///批量导出
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkRevisit(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    if ((e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString())))
                    {
                        string data = e.Arguments[0].ToString();
                        // The run is started on a pool thread so the UI stays responsive.
                        // _revisitTask is what HistoryFrmLoadData checks to block new queries
                        // while a run is active.
                        _revisitTask = Task.Factory.StartNew(() => BulkRevisitAsync(data));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("BulkRevisit", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BulkRevisitAsync(string data)
        {
            JObject resultObj = new JObject();
            try
            {
                // A new token source is made for every run, and StopRevisit cancels whichever
                // source is current. Because it is created on the worker thread, a stop that comes
                // in before this line cancels the previous run's source, or nothing at all.
                _cancelTokenSource = new CancellationTokenSource();
                JObject clientObj = (JObject)NetTool.JsonToObject(data);

                int count = clientObj["list"].Count();
                string revisitContent = clientObj["revisit_content"].ToString();
                int bulkType = (int)clientObj["bulk_type"];
                bool isPageBullk = bulkType == 2;
                // bulk_type 2 means the whole result set is used. The list sent from the page is
                // then replaced by every visitor updated since LastUpdateTimeStamp. The count read
                // above still reflects the list from the page, not the replaced one.
                if (isPageBullk)
                {
                    // GetAllRevisitData returns null if its query fails. In that case the Count
                    // below throws, and the outer catch reports the failure for the whole run.
                    clientObj["list"] = GetAllRevisitData();
                }
                resultObj["SuccessList"] = new JObject();
                resultObj["FailedList"] = new JObject();
                int iFailedCount = 0;
                int iCurrent = 0;
                int iTotalCount = clientObj["list"].Count();
                StringBuilder sqls = new StringBuilder();
                // Runs at most two clients at a time. The loop body runs on worker threads, so
                // anything it touches, such as the shared result objects and the record store, is
                // reached from two threads at once.
                Parallel.ForEach(clientObj["list"], new ParallelOptions { MaxDegreeOfParallelism = 2 }, (item, state) =>
             {
                 try
                 {
                     if (!_cancelTokenSource.IsCancellationRequested)
                     {
                         var sid = item["sid"].ToString();
                         var brand = item["brand"].ToString();

                         // The item id must parse as a Guid. A bad id throws, and only this item
                         // is skipped, because the per-item catch handles it.
                         var bulkEntity = GetRevisitExchangeById(new Guid(item["id"].ToString()), isPageBullk);
                         // The status message starts out as failed. It stays that way unless the
                         // contact result turns out to be a success.
                         bulkEntity.RevisitResultStatusMsg = Global.ResultMsgFail;
                         if (!string.IsNullOrEmpty(revisitContent))
                         {
                             bulkEntity.RevisitContent = revisitContent;
                         }
                         else
                         {
                             // When no content is given, a message is built from the entity's
                             // system, brand, a random phrase from each of two tables, and the
                             // client name. The result is URI-escaped because it is passed on as
                             // data.
                             bulkEntity.RevisitContent = Uri.EscapeDataString(bulkEntity.System + bulkEntity.Brand + Globals.stringCSC[SWTGlobal.GetRandomCSCString()] + bulkEntity.ClientName + Globals.stringW[SWTGlobal.GetRandomWString()]);
                         }
                         //开始回访
                         string result = ClientRevisit(bulkEntity, isPageBullk, false);
                         Tuple<string, string> resultTuple = GetRevisitResultStatusAndMsg(result);
                         // A record is written only for a successful contact. Failed contacts
                         // leave no row.
                         if (resultTuple.Item1 == Global.ResultMsgSuccess)
                         {
                             tb_revisit_recordBLL.AddOrUpdate(new List<tb_revisit_recordEntity>() {
                                     new tb_revisit_recordEntity()
                                     {
                                         id=bulkEntity.Id,
                                         visitor_id = UIGlobal.userInfo.Id,
                                         exchange_id = bulkEntity.Id,
                                         state = ((int)(EumRevisitState.导出成功)).ToString(),
                                         revisit_type = ((int)(HistoryRecord.Common.Global.RevisitType)).ToString(),
                                         call_revisit_time = DateTime.ParseExact(bulkEntity.AutoCallTime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture),
                                         revisit_time = DateTime.Now,
                                         remark = "",
                                         schedule_call_id = "",
                                         client_account = bulkEntity.ClientAccount,
                                         brandid = brand
                                     }
                                  });
                         }
                     }
                 }
                 catch (Exception ex)
                 {
                     ShowErrorMsg("BulkRevisitAsync-Parallel", ex);
                 }
                 // The cancel check runs after every item, including failed ones, so a cancel
                 // stops new items from starting. An item already in progress still finishes its
                 // contact and its record write.
                 if (_cancelTokenSource.IsCancellationRequested)
                 {
                     // Stop() only prevents further iterations from being scheduled. The method
                     // then goes on to run the update SQL as if the run had finished normally.
                     state.Stop();
                 }
             });
                // The sqls builder is never appended to in this method, so what is executed here
                // is an empty statement string.
                _iDal.ExecuteUpdateSql(CommonEnum.SWTDBType.历史记录, sqls.ToString(), new DynamicParameters());
            }
            catch (Exception ex)
            {
                ShowErrorMsg("BulkRevisitAsync", ex);
            }

        }
#endif
        #endregion

        #region --LoadData-历史记录
#if REVISIT_OTHER_VERSION // revisit and sync of another version: reads UIGlobal, SWTGlobal, Global, NetTool, ClientRevisit, tb_revisit_recordBLL and HistoryFrm.2 SyncLRData, which do not compile here
        /// <summary>
        /// 获取历史记录中的访客数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private JArray GetAllRevisitData()
        {
            JArray jReturnArr = null;
            string sql = string.Empty;
            try
            {
                string beginTimeStamp = HistoryRecord.Common.Global.LastUpdateTimeStamp;

                // Each visitor is grouped to one row after the left joins, so there is one row per
                // visitor id. Only visitors with updated_at later than the stored timestamp are
                // included.
                sql = @"select * from( select visitors.id V_id,visitors.visited_at V_visited_at,visitors.ip V_ip,visitors.visitor_trace_code V_visitor_trace_code from visitors where visitors.updated_at>@beginTimeStamp order by visitors.updated_at desc )A 
                            left join maintracks on maintracks.visitor_id=A.V_id 
	                        left join handovers on handovers.visitor_id=A.V_id 
	                        left join messages on messages.visitor_id=A.V_id 
	                        left join follows on follows.visitor_id=A.V_id
                            group by A.V_id";

                DynamicParameters parameters = new DynamicParameters();
                // LastUpdateTimeStamp must be a numeric string. A non-numeric value throws, and
                // the method then returns null.
                parameters.Add("@beginTimeStamp", long.Parse(beginTimeStamp));
                var list = _iDal.GetList<V_visitors>(CommonEnum.SWTDBType.历史记录, sql, parameters).Result;
                var list1 = Mapper.Map<List<V_visitors>, List<V_visitorsOutputDto>>(list);

                var jsonArr = NetTool.ObjectToJson(list1);
                jReturnArr = (JArray)NetTool.JsonToObject(jsonArr);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("GetAllRevisitData", ex);
            }
            return jReturnArr;
        }

        /// <summary>
        /// 加载历史记录数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HistoryFrmLoadData(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            string[] arrDates;
            try
            {
                // Queries are refused while a bulk run is still active, and the page's loading
                // state and query button are reset. This keeps a reload from happening during the
                // run.
                if (_revisitTask != null && !_revisitTask.IsCompleted)
                {
                    PublicClass.ExecuteJS("HideLoading()", this);
                    PublicClass.ExecuteJS("ResetQueryButton()", this);
                    PublicClass.ExecuteJS("ShowResultMsgBox('批量回访进行中。',2,this)", this);
                    return;
                }
                if (e.Arguments != null)
                {
                    if ((e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString())))
                    {
                        // The argument is expected in the form "start,end". If the second date is
                        // missing, an index exception is thrown and reported through ShowErrorMsg.
                        arrDates = e.Arguments[0].ToString().Split(',');

                        DateTime sDate = Convert.ToDateTime(arrDates[0]);
                        DateTime eDate = Convert.ToDateTime(arrDates[1]);
                        PublicClass.ExecuteJS("ShowLoading()", this);
                        SyncLRData(sDate, eDate);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("HistoryFrmLoadData", ex);
            }
        }
#endif
        #endregion
    }
}
