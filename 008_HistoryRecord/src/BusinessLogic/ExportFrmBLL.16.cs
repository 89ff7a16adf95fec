/*
 * Exports a list of visitor sessions into one worksheet through NPOIHelper, optionally followed by
 * each session's chat history, and reports success as a bool rather than throwing. The visitors
 * are first mapped to output DTOs. Then a title row, a time-range row and a header row of visible
 * columns are written, followed by one data row per visitor, with each cell value read by
 * reflection from the property named in the column's field. When chat export is on, the session's
 * ChatWords are fetched, and exChatType chooses between one row per message below the visitor and
 * a single joined text cell at the end of the visitor's row.
 */
using AutoMapper;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Extensions;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI.ChromiumCore;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// 导出
    /// </summary>
    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// 工作簿
        /// </summary>
        public async Task<bool> WorkbookWW(NPOIHelper poiHelper, List<V_visitors> vList, string sTime, string eTime, int exChatType, bool isExportChat)
        {
            try
            {
                // The mapped DTO list is what gets written and modified below, so the caller's
                // vList is never touched by the clean-up steps.
                var voList = Mapper.Map<List<V_visitors>, List<V_visitorsOutputDto>>(vList);
                var columns = GetDisplayNameByReportType(PublicData.Instance.DefaultReportName);

                // k picks the sheet by being appended to sheetName and stays 1 here. row counts
                // data rows, and the sheet row used is always row + 3, below the title, time-range
                // and header rows.
                int k = 0, row = 0;
                //行0 
                k++;
                poiHelper.WriteToCell(sheetName + k.ToString(), 0, 0, "聊天记录聚合 ");
                // The time-range line is written only when both bounds are given, otherwise row 1
                // is written empty.
                if (!string.IsNullOrEmpty(sTime) && !string.IsNullOrEmpty(eTime)) poiHelper.WriteToCell(sheetName + k.ToString(), 1, 0, $"时间范围:{ sTime } - { eTime }");
                else poiHelper.WriteToCell(sheetName + k.ToString(), 1, 0, "");
                //行2
                foreach (var item in voList)
                {
                    // Fields flagged by IsEmpty are set to "" so that the reflection step below
                    // sees a non-null value and writes a cell for them.
                    item.AssistantId = item.AssistantId.IsEmpty() ? "" : item.AssistantId;
                    item.UserId = item.UserId.IsEmpty() ? "" : item.UserId;
                    item.AssistantName = item.AssistantName.IsEmpty() ? "" : item.AssistantName;
                    item.UserName = item.UserName.IsEmpty() ? "" : item.UserName;
                    // The header is written before the first visitor, when row is 0, and again
                    // when row reaches 59999, after which row restarts at 0.
                    if (row == 59999 || row == 0)
                    {
                        row = 0;
                        int columnIndex = 0;
                        // The header uses the same hide/visible filter as the data loop, so the
                        // titles line up with the value columns in the same order.
                        var columnsOrder = columns.Where(l => !l.hide && l.visible);
                        foreach (var l in columnsOrder)
                        {
                            try
                            {
                                if (l != null)
                                {
                                    poiHelper.WriteToCell(sheetName + k.ToString(), 2, columnIndex, l.title);
                                }
                                columnIndex++;
                            }
                            catch (Exception ex)
                            {
                                // A failure on one header cell is only logged, so the export
                                // carries on.
                                logger.Error("设置表头错误", ex);
                            }
                        }
                        poiHelper.SetDefaultColumnWidth(sheetName + k.ToString(), 15);
                    }
                    //明细
                    int columnCount = 0;
                    string columnText = "";
                    var columnsForEach = columns.Where(l => !l.hide && l.visible);
                    foreach (var l in columnsForEach)
                    {
                        // GetProperty returns null when no property matches l.field, and the
                        // GetValue call then throws into the outer catch, which aborts the whole
                        // export with false.
                        var columnValue = item.GetType().GetProperty(l.field).GetValue(item, null);
                        // A null value leaves its cell unwritten, but columnCount still advances,
                        // so later columns keep their positions.
                        if (columnValue != null)
                        {
                            columnText = columnValue.ToString();
                            poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, columnCount, columnText);
                        }
                        columnCount++;
                    }
                    //存在聊天记录
                    if (isExportChat)
                    {
                        var data2 = new DynamicParameters();
                        string sql = "select * from ChatWords Where sessionId = @sessionId;";
                        data2.Add("sessionId", item.SessionId);
                        // Messages are loaded one session at a time, so there is one query for
                        // each exported visitor.
                        var chatWordsList = await _iDal.GetList<ChatWords>(CommonEnum.SWTDBType.历史记录, sql, data2);

                        if (exChatType == 0)
                        {
                            // In per-message mode the messages start on the row below the visitor.
                            // For example, a visitor at row 0 (sheet row 3) with two messages puts
                            // them on sheet rows 4 and 5, and after the final increment the next
                            // visitor lands on sheet row 7, leaving one blank row.
                            row++;
                            // DistinctBy keeps the first message for each distinct talkContent
                            // before sorting by time, so repeated identical texts appear only
                            // once.
                            var maxChatWords = chatWordsList.DistinctBy(l => l.talkContent).OrderBy(l => l.talkTime).ToList();
                            foreach (var chat in maxChatWords)
                            {
                                if (item.WechatType == "Tencent")
                                {
                                    int talkContentType = chat.talkContentType;
                                    string content = chat.talkContent;
                                    // The converted type and content are written back onto the
                                    // chat object, so the type checks below see the unified
                                    // values.
                                    TencentTGManage.ConvertContentToSWT(ref talkContentType, ref content);//将数据统一处理
                                    chat.talkContentType = talkContentType;
                                    chat.talkContent = content;
                                }
                                string msgDirection = "";
                                // Only types 3 and 2 are exported. Any other type is skipped
                                // without advancing row, so it leaves no gap.
                                if (chat.talkContentType == 3) //发送者为客服
                                {
                                    msgDirection = "客服";
                                    if (!string.IsNullOrEmpty(chat.msgDirection))
                                    {
                                        msgDirection = msgDirection + "(" + chat.msgDirection + ")";
                                    }
                                }
                                else if (chat.talkContentType == 2)
                                {
                                    msgDirection = "用户";
                                }
                                else
                                {
                                    continue;
                                }
                                // Each message uses the first three columns (time, sender and
                                // content) whatever the visitor columns are.
                                poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, 0, chat.talkTime.ToString("yyyy-MM-dd HH:mm:ss"));
                                poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, 1, msgDirection);

                                string talkContent = chat.talkContent;
                                poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, 2, string.IsNullOrEmpty(talkContent) ? "无数据" : talkContent);
                                row++;
                            }
                        }
                        else
                        {
                            // In joined mode every message becomes sender, send time, a newline,
                            // then the content, with blank lines between messages.
                            string chatStr = string.Empty;
                            var maxChatWords = chatWordsList.DistinctBy(l => l.talkContent).OrderBy(l => l.talkTime).ToList();
                            foreach (var chat in maxChatWords)
                            {
                                if (item.WechatType == "Tencent")
                                {
                                    int talkContentType = chat.talkContentType;
                                    string content = chat.talkContent;
                                    TencentTGManage.ConvertContentToSWT(ref talkContentType, ref content);//将数据统一处理
                                    chat.talkContentType = talkContentType;
                                    chat.talkContent = content;
                                }
                                string msgDirection = string.Empty;
                                if (chat.talkContentType == 3) //发送者为客服
                                {
                                    msgDirection = "客服";
                                    if (!string.IsNullOrEmpty(chat.msgDirection))
                                    {
                                        msgDirection = msgDirection + "(" + chat.msgDirection + ")";
                                    }
                                }
                                else if (chat.talkContentType == 2)
                                {
                                    msgDirection = "用户";
                                }
                                else
                                {
                                    continue;
                                }
                                if (!string.IsNullOrEmpty(msgDirection))
                                {
                                    msgDirection = msgDirection + "----发送时间:" + chat.talkTime.ToString("yyyy-MM-dd HH:mm:ss") + "\n";
                                }
                                chatStr += msgDirection;
                                string talkContent = chat.talkContent;
                                chatStr += string.IsNullOrEmpty(talkContent) ? "无数据" : talkContent;
                                chatStr += " \n \n";
                            }
                            try
                            {
                                // The joined text goes in the column just after the last visible
                                // column of the visitor's own row, so row is not advanced here.
                                poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, columnCount, chatStr);
                            }
                            catch (Exception ex)
                            {
                                // If writing the long text throws, the cell is written as empty
                                // instead, and the export continues.
                                poiHelper.WriteToCell(sheetName + k.ToString(), row + 3, columnCount, "");
                            }
                        }
                    }
                    // Advances past the visitor's row, or in per-message mode past its last
                    // message, which creates the blank separator row.
                    row++;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any unhandled failure is logged and returns false, and cells already written for
                // earlier visitors stay in the workbook.
                logger.Error("导出excel错误", ex);
                return false;
            }
        }
    }
}
