/*
 * Handles a call from the browser page that exports one visitor record to an .xls file. It reads
 * the record's JSON from the first script argument and asks the user for a save path. It then
 * checks the export permission, loads the matching row from the history database and writes it
 * through NPOIHelper. After saving it logs the export, pushes a notice and opens the file.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote.Event;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.WechatMP;
using HistoryRecord.Model;
using HistoryRecord.Model.Enum;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.Dtos;
using Net.HtmlUI.ChromiumCore;

using Newtonsoft.Json;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// 将指定的被统计者记录导出为Excel文件
        /// </summary>
        public async void Export_Html(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Nothing happens unless the first argument is present and its text is non-empty; a
            // missing argument raises no error.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                //需要进行导出的被统计者记录
                string visitorsStr= "";
                visitorsStr= e.Arguments[0].ToString();
                // The JSON supplies cid, used for the file name and log text, and id, used for the
                // database lookup.
                var visitor = JsonConvert.DeserializeObject<V_visitorsOutputDto>(visitorsStr);
                string excelFullPath = string.Empty;
                
                var Model = GetExportInitData(e);

                // The default name is the table name, cid and a trailing underscore, e.g. cid 42
                // gives the table name followed by _42_.
                var defaultNameWithoutSuffix = ConstTableName.Sqlite_V_visitors + "_" + visitor.cid + "_";

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = $@"EXCEL 97-2003文档（*.xls)|*.xls";
                sfd.FileName = defaultNameWithoutSuffix;
                // Cancelling returns before the try block, so the finally script does not run.
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    PublicClass.ExecuteJS("SWTmoduleExportFrm_ExportClick", pForm);

                    // When export is not allowed, the second script runs and the method returns,
                    // but the finally block still runs its script.
                    if (!PublicData.Instance.HistoryInitData.canExport)
                    {
                        PublicClass.ExecuteJS("SWTmoduleExportFrm_ExportClick1", pForm);
                        return;
                    }

                    excelFullPath = sfd.FileName;
                    var npoiHelper = new NPOIHelper();
                    npoiHelper.SaveFile = excelFullPath;

                    var sql = ConstTableName.Sqlite_V_visitors + " where id=" + visitor.id;
                    var data = await _iDal.GetList<V_visitors>(global::HistoryRecord.Common.CommonEnum.SWTDBType.历史记录, sql, new DynamicParameters());
                    await BuildExcelCol(npoiHelper, data, "", "", true, 0);

                    // The file is written only after BuildExcelCol has filled the sheet, and
                    // Process.Start then opens the saved file.
                    npoiHelper.SaveAsFile();
                    string extraData = "(" + visitor.cid + ")";
                    OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisExportHtml, extraData, extraData);

                    PushWechatMP.Push(WeChatMPPushType.ExportHis, "被统计者记录导出为Excel文件：" + defaultNameWithoutSuffix);

                    Process.Start(excelFullPath);
                }
                catch (Exception ex)
                {
                    // Failures are only logged and the user gets no message. A failure before
                    // Process.Start means the file is not opened.
                    Logger.debug("被统计者记录导出为Excel文件失败", ex);
                }
                finally
                {
                    PublicClass.ExecuteJS("SetTableRowClickStyle", pForm);
                }
            }
        }

    }
}
