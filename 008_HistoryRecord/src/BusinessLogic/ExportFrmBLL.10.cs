/*
 * Exports visitor history rows from the history database to an .xls workbook when the embedded
 * Chromium page raises an export event. Both handlers follow the same path: read the time range
 * from the event arguments, let the user choose a save path, check the export permission, query
 * rows using the default report's search condition and the current sort, fill the sheet through
 * BuildExcelCol, and save through NPOIHelper. Once the dialog is confirmed, ExecuteJS first tells
 * the page on pForm that the export has started, and a finally block sends ExportExcelEnd on every
 * path. A successful export is logged, pushed through PushWechatMP, and then opened.
 */
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Common.WechatMP;
using HistoryRecord.Model.Enum;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI.ChromiumCore;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// 导出窗体的类
    /// </summary>
    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// 导出历史记录到 excel
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private async void ExportHistoryExcel(CfrV8HandlerExecuteEventArgs e)
        {
            string path = string.Empty;
            // Each outcome stores its alert script here instead of running it at once, so the
            // finally block sends exactly one alert, after ExportExcelStart and before
            // ExportExcelEnd.
            string message = "";
            ExportHtmlOrExcelInitCondition_input exportInput = GetExportInitData(e);
            // The default file name is "历史记录" followed by the start and end times in
            // yyyy_MM_dd_HH_mm form, joined by "~", with an .xls extension.
            string formatStr = "历史记录" + exportInput.StartTime.ToString("yyyy_MM_dd_HH_mm") + "~"
                             + exportInput.EndTime.ToString("yyyy_MM_dd_HH_mm") + ".xls";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "工作簿|*.xls";
            saveFileDialog.FileName = formatStr;

            // If the dialog is cancelled, the method runs no JavaScript and ends without doing
            // anything.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    PublicClass.ExecuteJS("ExportExcelStart();", pForm);

                    //无导出权限
                    if (!PublicData.Instance.HistoryInitData.canExport)
                    {
                        message = "alert('无导出权限！');";
                        // Returning inside the try still runs the finally block, so the page gets
                        // this alert and then ExportExcelEnd.
                        return;
                    }

                    path = saveFileDialog.FileName;
                    NPOIHelper npoiHelper = new NPOIHelper();
                    npoiHelper.SaveFile = path;

                    //默认是用网站
                    var info = PublicClass.GetSearchConditionByReportName(PublicData.Instance.DefaultReportName);
                    // The WHERE clause combines the time range with the search condition of the
                    // default report. Item2 is passed before Item1.
                    string sql = PublicClass.InitHisWhereSql(exportInput.StartTime, exportInput.EndTime, info.Item2, info.Item1);
                    var result = await _iDal.GetListWithPageAndSort<V_visitors>(CommonEnum.SWTDBType.历史记录, "*", sql,
                                                                               0, 0,
                                                                               PublicData.Instance.SortProperty,
                                                                               PublicData.Instance.SortDirection);
                    List<V_visitors> list = result.Item1.ToList();
                    // Only row counts from 1 to 50000 are exported. A count of exactly 50000 goes
                    // ahead, while 50001 is rejected with the "range too large" alert.
                    if (list.Count == 0)
                    {
                        message = "alert('当前时间段无访问记录');";
                        return;
                    }
                    else if (list.Count > 50000)
                    {
                        message = "alert('导出的记录过多，请缩小时间范围');";
                        return;
                    }

                    // The start and end times are passed as default ToString text. This handler
                    // passes false and 0, whereas At passes true and 1 for the same two
                    // parameters.
                    await BuildExcelCol(npoiHelper, list, exportInput.StartTime.ToString(), exportInput.EndTime.ToString(), false, 0);
                    npoiHelper.SaveAsFile();

                    // 日志 + 微信推送
                    string content = "导出" + exportInput.StartTime.ToString("yyyy_MM_dd_HH_mm") + "~"
                                     + exportInput.EndTime.ToString("yyyy_MM_dd_HH_mm") + "的历史记录";
                    // The log entry and the push are sent only after SaveAsFile returns, so a
                    // failed save produces neither.
                    OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisExportHtml, content, content);
                    message = "alert('导出成功！');";
                    PushWechatMP.Push(WeChatMPPushType.ExportHis, "导出文件：" + formatStr);

                    // Process.Start opens the saved workbook with its associated program. This
                    // call comes after the success message is set, so an exception here still lets
                    // the catch block replace that message.
                    Process.Start(path);
                }
                catch (Exception ex)
                {
                    // Any exception replaces whatever message was set earlier with this alert. The
                    // exception itself is only written to the debug log.
                    message = "alert('导出的记录过多，请缩小时间范围');";
                    Logger.debug("导出历史记录报错", ex);
                }
                finally
                {
                    PublicClass.ExecuteJS(message, pForm);
                    PublicClass.ExecuteJS("ExportExcelEnd();", pForm);
                }
            }
        }

        /// <summary>
        /// 当js 触发 导出的事件的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private async void At(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // This handler follows the same flow as ExportHistoryExcel, with three differences: it
            // uses the "访问记录" file prefix, passes different BuildExcelCol arguments, and runs each
            // alert immediately. On success it shows no alert.
            string path = string.Empty;
            ExportHtmlOrExcelInitCondition_input exportInput = GetExportInitData(e);
            string formatStr = "访问记录" + exportInput.StartTime.ToString("yyyy_MM_dd_HH_mm") + "~"
                             + exportInput.EndTime.ToString("yyyy_MM_dd_HH_mm") + ".xls";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "工作簿|*.xls";
            saveFileDialog.FileName = formatStr;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    PublicClass.ExecuteJS("ExportExcelStart();", pForm);

                    //无导出权限
                    if (!PublicData.Instance.HistoryInitData.canExport)
                    {
                        // The alert runs straight away, and returning here still reaches the
                        // finally block that sends ExportExcelEnd.
                        PublicClass.ExecuteJS("alert('无导出权限！');", pForm);
                        return;
                    }

                    path = saveFileDialog.FileName;
                    NPOIHelper npoiHelper = new NPOIHelper();
                    npoiHelper.SaveFile = path;

                    //默认是用网站
                    var info = PublicClass.GetSearchConditionByReportName(PublicData.Instance.DefaultReportName);
                    string sql = PublicClass.InitHisWhereSql(exportInput.StartTime, exportInput.EndTime, info.Item2, info.Item1);
                    var result = await _iDal.GetListWithPageAndSort<V_visitors>(CommonEnum.SWTDBType.历史记录, "*", sql,
                                                                               0, 0,
                                                                               PublicData.Instance.SortProperty,
                                                                               PublicData.Instance.SortDirection);
                    List<V_visitors> list = result.Item1.ToList();
                    // The limits match ExportHistoryExcel: an empty result or more than 50000 rows
                    // stops the export before any file is written.
                    if (list.Count == 0)
                    {
                        PublicClass.ExecuteJS("alert('当前时间段无访问记录');", pForm);
                        return;
                    }
                    else if (list.Count > 50000)
                    {
                        PublicClass.ExecuteJS("alert('导出的记录过多，请缩小时间范围');", pForm);
                        return;
                    }

                    await BuildExcelCol(npoiHelper, list, exportInput.StartTime.ToString(), exportInput.EndTime.ToString(), true, 1);
                    npoiHelper.SaveAsFile();

                    // 日志 + 微信推送
                    string content = "导出" + exportInput.StartTime.ToString("yyyy_MM_dd_HH_mm") + "~"
                                     + exportInput.EndTime.ToString("yyyy_MM_dd_HH_mm") + "的访问记录";
                    OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisExportHtml, content, content);
                    PushWechatMP.Push(WeChatMPPushType.ExportHis, "导出文件：" + formatStr);

                    // The saved workbook is opened only after the log entry and the push have been
                    // sent.
                    Process.Start(path);
                }
                catch (Exception ex)
                {
                    // Failures here are only logged, so in that case the page receives just
                    // ExportExcelEnd and no alert.
                    Logger.debug("导出访问记录报错", ex);
                }
                finally
                {
                    PublicClass.ExecuteJS("ExportExcelEnd();", pForm);
                }
            }
        }
    }
}
