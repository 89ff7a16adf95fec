using Chromium;
using Chromium.Event;
using HistoryRecord.Common;
using HistoryRecord.Common.CustomAttributes;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using HistoryRecord.Model.SqliteModel.Chart;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HistoryRecord.Model.Dtos;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
#if EXPORT_OTHER_VERSION // called by nothing; another version's revisit column (ICTools language resources, EqualsEx)
        /// <summary>
        /// Fills one revisit column cell from the visitor's lasttime value; any failure is logged
        /// and the cell is left unwritten.
        /// </summary>
        private static void ProcessRevisitColumn(dynamic poiHelper, int sheetCount, int i, dynamic visitor, int cj, object svalue, dynamic col)
        {
            try
            {
                if (!string.IsNullOrEmpty(visitor.lasttime))
                {
                    string colName = col.Name;
                    if (colName.EqualsEx("firstvisittimesNext") || colName.EqualsEx("firstvisittimes") || colName.EqualsEx("firstvisittimesPre"))
                    {
                        object lastValue = visitor.GetType().GetProperty("lasttime").GetValue(visitor, null);
                        string text2 = Convert.ToString(lastValue);
                        if (!string.IsNullOrEmpty(text2) && text2.Split(new char[]
                        {
                            '\u001a'
                        }).Length >= 2)
                        {
                            int index = 0;
                            if (colName.EqualsEx("firstvisittimesPre"))
                                index = 1;
                            if (colName.EqualsEx("firstvisittimesNext"))
                                index = 2;
                            // Pre takes the second part, Next the third, plain firstvisittimes the
                            // first. Only two parts are guaranteed by the check above, so the Next
                            // column can index past the end; that lands in the catch and the cell
                            // stays empty.
                            svalue = text2.Split(new char[] { '\u001a' })[index];
                            // The row is offset by 3 from the record index, and the sheet is found
                            // by the localized search-result name plus the sheet number, so it
                            // must match the name used when the sheet was created.
                            poiHelper.SetCellVlue(poiHelper.workbook.GetSheet(ICTools.GetLangResource("Layout_2_SearchResult", LangKey.History_SearchResults) + sheetCount.ToString()), i + 3, cj, svalue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug("处理回访列失败", ex);
            }

        }
#endif
        /// <summary>
        /// 根据拟生成的表格/报表类型
        /// 返回具体的报表的表头
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns></returns>
        List<HistoryMainTableColumn> GetDisplayNameByReportType(string reportName)
        {
            List<HistoryMainTableColumn> columns = new List<HistoryMainTableColumn>();
            try
            {
                //查找报表类型
                List<ReportXMLModel> allReport = ComReportConfig.GetAllReport();
                // If no report matches reportName, isExist is null and the loop below throws; the
                // catch then returns an empty list.
                ReportXMLModel isExist = allReport.Where(a => a.name == reportName).FirstOrDefault();

                PropertyInfo[] infoArray = typeof(V_visitors).GetProperties();
                foreach (Colunm item in isExist.ColumnList)
                {
                    foreach (var info in infoArray)
                    {
                        // Columns without a LocalizedDisplayName attribute fall back to the
                        // property name as title.
                        var obj = info.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault() as LocalizedDisplayName;
                        // Only visible config columns that match a V_visitors property by exact,
                        // case-sensitive name are kept, in configuration order.
                        if (info.Name.Equals(item.name) && item.visible)
                        {
                            columns.Add(new HistoryMainTableColumn
                            {
                                field = info.Name,
                                title = obj != null ? obj.ZhcnName : info.Name,
                                order = item != null && !string.IsNullOrEmpty(item.name) ? item.order : 0,
                                visible = item != null && item.visible ? true : false,
                            });

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug("获取具体报表表头失败", ex);
            }
            return columns;
        }

        /// <summary>
        /// 获取文件地址和文件名称
        /// // {excelSavePathText,fileName}
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        ExportHtmlOrExcelInitCondition_input GetExportInitData(Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // With no usable argument json stays empty; deserializing it yields null, so a default
            // input is returned.
            string json = string.Empty;
            ExportHtmlOrExcelInitCondition_input input = new ExportHtmlOrExcelInitCondition_input();
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                json = e.Arguments[0].ToString();
            }
            try
            {
                input = JsonConvert.DeserializeObject<ExportHtmlOrExcelInitCondition_input>(json);
                if (input == null)
                    input = new ExportHtmlOrExcelInitCondition_input();

            }
            catch (Exception ex)
            {
                // On malformed json the default input created above is returned.
                Logger.debug("json序列化失败", ex);
            }
            return input;
        }
    }
}
