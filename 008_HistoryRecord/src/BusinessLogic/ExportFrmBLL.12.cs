/*
 * Exports visitor history rows for a chosen time window as a set of paged files, starting from a
 * browser-side call. ExportHistoryToHtml shows a progress indicator, checks export permission, the
 * requested row count and the page size, then asks for a save path and counts matching V_visitors
 * rows with one where clause. For each page it fetches sorted rows, maps them to output DTOs and
 * writes a header, a summary and navigation block, column headers, the rows from MakeHtmlbody and
 * the block again. HtmlText encodes every field value that goes into a cell. After the last page
 * it opens the first file, logs the operation and sends a WeChat MP notice, and it always hides
 * the progress indicator at the end.
 */
using AutoMapper;
using C1.C1Zip;
using HistoryRecord.Common;
using static HistoryRecord.Common.OnLineOptLog;
using HistoryRecord.Common.WechatMP;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Enum;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using HistoryRecord.Model.SqliteModel.Chart;
using Microsoft;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
        #region 方法
        /// <summary>
        /// 获取导出csv的初始数据
        /// </summary>
        /// <param name="e"></param>
        private async void ExportHistoryToHtml(Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The indicator is shown before any check so that the finally block, which closes it,
            // pairs with it on every path, including early returns and exceptions.
            PublicClass.ExecuteJS("historyRecord.frame.showProcess();", pForm);
            string filePath = string.Empty;
            ExportHtmlOrExcelInitCondition_input input = GetExportInitData(e);
            int pageCount = 1, count = 0;
            // exportInfo is both the default file name in the save dialog and the text appended to
            // the WeChat push message.
            string exportInfo = "StartTime:" + input.StartTime.ToString("yyyy-MM-dd HH:mm:ss") 
                + ",EndTime:" + input.EndTime.ToString("yyyy-MM-dd HH:mm:ss") + ".csv";
            try
            {
                // Without the export permission, nothing is queried or written; only the prompt in
                // the else branch is shown.
                if (PublicData.Instance.HistoryInitData.canExport)
                {
                    count = input.RowsCount;
                    int size = input.PageSize;
                    Message_output errOutput = new Message_output();
                    // RowsCount comes from the page request, not from the database, and must lie
                    // in 1..50000; the real row total is counted later from whereSql.
                    if (count < 1 || count > 50000)
                    {
                        errOutput.Type = "extractorL1QaReportFrmErrorPrompt";
                        errOutput.Message = "导出csv的数据太少或太多，不应该走到这里";
                        PublicClass.ExecuteJS("historyRecord.errorPrompt.singleErrorPrompt('" + errOutput + "');", pForm);
                        return;
                    }
                    else if (CheckData.Check_Int(size) > 1000)
                    {
                        // Reached when the page size is over 1000; the export stops before the
                        // save dialog opens.
                        errOutput.Type = "extractorL1QaReportFrmErrorPrompt";
                        errOutput.Message = "页面大小不差超过1000，request方式支持最大request为65535字节";
                        PublicClass.ExecuteJS("historyRecord.errorPrompt.singleErrorPrompt('" + errOutput + "');", pForm);
                        return;
                    }
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.FileName = exportInfo;
                    dialog.Filter = "*.json会话记录文件|*.csv";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string savePath = dialog.FileName;
                        // The name is cut at its last ".csv" and the extension is added back. If
                        // the chosen name has no ".csv", LastIndexOf returns -1 and Remove throws,
                        // which the catch below logs.
                        savePath = savePath.Remove(savePath.LastIndexOf(".csv"));
                        savePath += ".csv";
                        // This column list drives both the header row from MakeHtmlHeaderColName
                        // and the cells MakeHtmlbody writes, so the two stay aligned.
                        List<HistoryMainTableColumn> displayNameList = this.GetDisplayNameByReportType(PublicData.Instance.DefaultReportName);
                        string cols = MakeHtmlHeaderColName(displayNameList);
                        Tuple<int, int> condi = PublicClass.GetSearchConditionByReportName(PublicData.Instance.DefaultReportName);
                        //构建countWhereSql，不是无条件查询
                        string whereSql = PublicClass.InitHisWhereSql(input.StartTime, input.EndTime, condi.Item2, condi.Item1);
                        int total = await _iDal.GetListCount(CommonEnum.SWTDBType.历史记录, "V_visitors", whereSql);
                        // Ceiling division, e.g. total 2500 and PageSize 1000 give 2, the
                        // remainder 500 adds one, so 3 pages. A total of 0 gives 0 pages, so the
                        // loop and the final open step are skipped. A PageSize of 0 throws and is
                        // logged.
                        pageCount = total / input.PageSize;
                        if ((total % input.PageSize) != 0) pageCount++;
                        for (int i = 1; i <= pageCount; i++)
                        {
                            if (i == 1)
                            {
                                // filePath is set only on page 1 and is the path opened after the
                                // loop.
                                filePath = savePath.Replace(".csv", "1.csv");
                            }
                            // Pages are 1-based and use the sort property and direction held in
                            // PublicData. res.Item2 is used below as the total shown in the
                            // summary.
                            var res = await _iDal.GetListWithPageAndSort<V_visitors>(CommonEnum.SWTDBType.历史记录, "V_visitors", whereSql, i, input.PageSize, PublicData.Instance.SortProperty, PublicData.Instance.SortDirection);
                            List<V_visitors> list = res.Item1.ToList();
                            List<V_visitorsOutputDto> resultList = Mapper.Map<List<V_visitors>, List<V_visitorsOutputDto>>(list);
                            // Each page gets its own file, named by replacing ".csv" in savePath
                            // with the page number, e.g. "D:\a.csv" on page 2 gives "D:\a2".
                            StreamWriter file = File.CreateText(savePath.Replace(".csv", i.ToString()));
                            //导出记录头
                            file.Write(MakeHtmlHeader(input.StartTime.ToString(), input.EndTime.ToString(), count, "", 0));
                            file.WriteLine("");
                            //创建最基本的HTML页面代码块
                            StringBuilder all = new StringBuilder();
                            // Adds one column for the id cell that MakeHtmlbody always writes
                            // first, so the summary cell spans the whole table.
                            int colNum = 1;
                            if (displayNameList.Count > 0) colNum += displayNameList.Count;
                            // The {0} and {1} placeholders are filled by plain Replace calls with
                            // the row total and the page count, and the current page number is
                            // placed the same way.
                            all.AppendLine("<tr height='35px' width='100px'  class='tdFirstRow'><td colspan='" + colNum + "'><table width='100%'><tr><td class='FirstTitle'>"
                                + "共有：{0}条&nbsp;&nbsp;&nbsp;&nbsp;共有{1}页".Replace("{0}", res.Item2.ToString()).Replace("{1}", pageCount.ToString())
                                + "&nbsp;&nbsp;&nbsp;" + "第 .csv 页".Replace(".csv", i.ToString()) + "</td></tr></table></td></tr>");
                            // Navigation appears only with several pages. The current page is
                            // plain text, and every other page links to a file name built the same
                            // way as the file created above.
                            if (pageCount > 1)
                            {
                                all.Append("<tr height='30px'><td colspan='100'><table width='100%'><tr><td align='center'>");
                                for (int j = 1; j <= pageCount; j++)
                                {
                                    if (j != i)
                                        all.Append("<a href='" + savePath.Replace(".csv", j.ToString()) + "'>" + j + "</a>&nbsp;");
                                    else
                                        all.Append("&nbsp;" + j);
                                }
                                all.Append("</td></tr></table></td></tr>");
                            }
                            all.Append("<tr height='10px'><td></td></tr>");
                            // The same block is written again after the rows, so the summary and
                            // navigation appear above and below the table.
                            file.Write(all.ToString());
                            file.Write(cols);
                            //添加具体history data到HTML页面代码块里
                            string html = await MakeHtmlbody(resultList, input.StartTime, input.EndTime, displayNameList);
                            file.Write(html);
                            file.Write(all.ToString());
                            file.WriteLine("</table>\"");
                            file.WriteLine("");
                            // Close flushes the writer before the next page opens a new file.
                            file.Close();
                            res = null;
                            list = null;
                            resultList = null;
                            file = null;
                            all = null;
                        }
                        // pageCount is positive only when at least one row matched, so the open,
                        // log and push steps run only when files were written.
                        if (pageCount > 0)
                        {
                            // Opens the file with the program associated with it in the shell.
                            Process.Start(filePath);
                            string content = "StartTime:" + input.StartTime.ToString("yyyy-MM-dd HH:mm:ss") + ",EndTime:" + input.EndTime.ToString("yyyy-MM-dd HH:mm:ss") + ";";
                            OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisExportHtml, content, content);
                            PushWechatMP.Push(WeChatMPPushType.ExportHis, "，" + exportInfo);
                            content = null;
                        }
                        savePath = null;
                        displayNameList = null;
                        cols = null;
                        condi = null;
                        whereSql = null;
                    }
                    errOutput = null;
                    dialog = null;
                }
                else
                {
                    PublicClass.ExecuteJS("historyRecord.errorPrompt.singleErrorPrompt('没有导出权限');", pForm);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("ExportHistoryToHtml", ex);
            }
            finally
            {
                PublicClass.ExecuteJS("historyRecord.frame.closeProcess();", pForm);
            }
        }

        /// <summary>
        /// 把数据保存为HTML文件格式
        /// </summary>
        /// <param name="totalList"></param>
        /// <returns></returns>
        private async Task<string> MakeHtmlbody(List<V_visitorsOutputDto> totalList, DateTime time0, DateTime time1,List<HistoryMainTableColumn> cols)
        {
            // Builds one row per DTO, numbering the rownum attribute from 1. Each row opens with
            // an id cell and then has one cell per entry of cols, in cols order, chosen by
            // dataIndex. Row tags are wrapped in literal double quotes. An empty list yields only
            // the callback text appended at the end.
            StringBuilder b = new StringBuilder();
            int i = 1;
            foreach (V_visitorsOutputDto item in totalList)
            {
                b.Append("\"<tr height='30px' width='100px' rownum='" + i + "' class='row-original' selected='false' add='false'>\"");
                i++;
                b.Append("<td height='30px' width='100px' class='row-cell' align='center'>" + HtmlText(item.id) + "</td>");
                // With no columns selected, each row holds only the id cell.
                if (cols.Count > 0)
                {
                    foreach (HistoryMainTableColumn col in cols)
                    {
                        switch (col.dataIndex)
                        {
                            case "ipFrom": b.Append("<td  height='30px' width='100px' class='row-cell' align='center' title='辖区IP来源：" + HtmlText(item.Ip) + "'>" + HtmlText(item.IpFrom) + "</td>"); break;
                            case "visitTime": b.Append("<td height='30px' width='200px' class='row-cell' align='center'>" + HtmlText(item.VisitTime) + "</td>"); break;
                            case "clickType": b.Append("<td height='30px' width='100px' class='row-cell' align='center'>" + HtmlText(item.ClickType) + "</td>"); break;
                            case "title": b.Append("<td height='30px' width='100px' class='row-cell' align='center' title='标题:" + HtmlText(item.Title) + "'>" + HtmlText(item.Title) + "</td>"); break;
                            case "windowType": b.Append("<td height='30px' width='100px' class='row-cell' align='center'>" + HtmlText(item.WindowType) + "</td>"); break;
                            case "resolution": b.Append("<td height='30px' width='100px' class='row-cell' align='center' title='分辨率:" + HtmlText(item.SrcRes) + "'>" + HtmlText(item.SrcRes) + "</td>"); break;
                            case "department": b.Append("<td height='30px' width='200px' class='row-cell' align='center' title='部门:" + HtmlText(item.Dep1) + "'>" + HtmlText(item.Dep1) + "</td>"); break;
                            case "stayTime": b.Append("<td height='30px' width='100px' class='row-cell' align='center'>" + HtmlText(item.StayTime) + "</td>"); break;
                            case "url": b.Append("<td height='30px' width='100px' class='row-cell' align='center' title='网址信息:" + HtmlText(item.Url) + "'>" + HtmlText(item.Url) + "</td>"); break;
                            case "domain": b.Append("<td height='30px' width='200px' height='30pxclass='row-cell'  class='row-cell' align='center' title='域名信息:" + HtmlText(item.Domain) + "'>" + HtmlText(item.Domain) + "</td>"); break;
                            case "ipTo": b.Append("<td height='30px' width='100px' class='row-cell' align='center' title='目标IP" + HtmlText(item.DestIp) + "'>" + HtmlText(item.DestIp) + "</td>"); break;
                            case "refUrl": b.Append("<td  height='30px' width='400px' class='row-cell' align='center' title='来源Url:" + HtmlText(item.SrcUrl) + "'>" + HtmlText(item.SrcUrl) + "</td>"); break;
                            case "refreshRefUrl": b.Append("<td  height='30px' width='400px' class='row-cell' align='center'>" + HtmlText(item.RefreshRefUrl) + "</td>"); break;
                            case "refreshUrl": b.Append("<td height='30px' width='400px' class='row-cell' align='center'>" + HtmlText(item.RefreshUrl) + "</td>"); break;
                            // Any dataIndex not listed above falls back to a URL cell, so every
                            // column still produces exactly one cell and the row width matches the
                            // header.
                            default:
                                b.Append("<td height='30px' width='400px' class='row-cell' align='center' title='" + HtmlText(item.Url) + "'>" + HtmlText(item.Url) + "</td>");
                                break;
                        }
                    }
                    
                }
                b.Append("\"</tr>\"");
                b.AppendLine();
            }
            // The callback text is built from the same rows, time window and columns as the table
            // and is appended after the last row inside double quotes.
            string sql = await GetCallBackJs(totalList, time0, time1, cols);
            b.Append("\"" + sql + "\"");
            b.AppendLine();
            return b.ToString();
        }

        /// <summary>
        /// 将记录字段转为HTML文本
        /// </summary>
        private static string HtmlText(object value)
        {
            // A null field becomes an empty cell. Any other value is converted with ToString and
            // HTML-encoded, so characters such as <, & and quotes in the data do not alter the
            // surrounding markup or attributes.
            if (value == null) return string.Empty;
            return WebUtility.HtmlEncode(value.ToString());
        }
        #endregion
    }
}
