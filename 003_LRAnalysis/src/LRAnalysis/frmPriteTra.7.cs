/*
 * Turns a delimited text report into the bytes of a one-sheet .xlsx workbook built with NPOI.
 * GetExcelByte splits the input into rows and cells using the separators at indexes 0 and 2 of
 * strStringSplit. It gets the sheet name from split_name's result, split on index 1. A switch on
 * the report type then picks the layout: each named case writes a merged title row and a bold
 * header row of fixed labels, and collects data rows into a shared list. Shared code after the
 * switch writes those rows, sizes the used columns and serializes the workbook; the detailed Baidu
 * quality type is handed whole to GetBaiduQualityDetailExcelByte.
 */
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Returns null when strData is null, empty or only whitespace. For BaiduQualityDetail it
        /// returns whatever GetBaiduQualityDetailExcelByte returns, and otherwise the bytes of a
        /// new .xlsx file. The sheet has the title on row 0, the header labels on row 1 and the
        /// data from row 2 down. NoInlining stops the JIT from inlining this method, so it keeps
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetExcelByte(ReportModel.ReportType type, string strData, string strTime)
        {
            // Trim makes a whitespace-only string count as empty, so no workbook is built and the
            // caller gets null rather than an empty file.
            if (strData == null || strData.Trim().Length == 0)
            {
                return null;
            }

            // Stays null until one of the two exits fills it, so the final return gives the
            // serialized bytes.
            byte[] bRet = null;
            // Top-level split into row pieces. RemoveEmptyEntries drops empty pieces, so
            // separators in a row or at the end add no blank rows. The start indexes used below (1
            // or 2) count only the non-empty pieces that remain.
            string[] strData_home = strData.Split(strStringSplit[0], StringSplitOptions.RemoveEmptyEntries);
            // Starts empty and is passed into split_name, whose return value replaces it before
            // any use.
            string strName = "";
            string[] strName_All;
            // One list of cell strings per data row, filled by whichever case runs and written by
            // the shared code after the switch. It stays empty in the default case, which is why
            // that path produces a sheet with no rows.
            List<List<string>> strData_list_all = new List<List<string>>();
            IWorkbook workbook;
            ISheet sheet1;
            int isum;
            ICellStyle titleStyle, blueStyle, borderStyle;
            IFont titleFont;
            MemoryStream ms;
            IRow row;
            ICell cell;

            // The body runs once: the BaiduQualityDetail branch returns and the main path ends
            // with a break after the bytes are written. The loop works only as a block that can be
            // left early.
            while (true)
            {
                // This check comes before any workbook or style is created, so none of the set-up
                // below is built for this type; its whole layout comes from
                // GetBaiduQualityDetailExcelByte, given the same strData and strTime.
                if (type == ReportModel.ReportType.BaiduQualityDetail)
                {
                    bRet = GetBaiduQualityDetailExcelByte(strData, strTime);
                    return bRet;
                }

                // split_name gets the current empty strName, the report type and the full raw
                // strData. Its return value becomes strName, and only that returned string is used
                // from here on.
                strName = split_name(strName, type, strData);

                // Every case, default included, names its sheet with strName_All[0], so this split
                // must leave at least one non-empty piece. An empty result makes the index throw
                // IndexOutOfRangeException before any sheet exists.
                strName_All = strName.Split(strStringSplit[1], StringSplitOptions.RemoveEmptyEntries);

                #region 创建Excel文件的对象

                // XSSFWorkbook writes the Office Open XML (.xlsx) format, so the returned bytes
                // form an .xlsx package, not the older binary .xls format of the HSSF types.
                workbook = new XSSFWorkbook();

                #endregion

                #region 导出的excel所需要的表头样式
                //定义titleStyle
                titleStyle = (ICellStyle)workbook.CreateCellStyle();
                // The title font is a separate workbook font object. Because the style holds that
                // same object, the size and weight set on it after SetFont still apply to the
                // title style.
                titleFont = (IFont)workbook.CreateFont();

                // Centring both ways matters because this style goes on the first cell of a merged
                // range; Excel centres the text across the whole merged area.
                titleStyle.Alignment = HorizontalAlignment.Center;
                titleStyle.SetFont(titleFont);
                titleStyle.VerticalAlignment = VerticalAlignment.Center;
                // Point size 16 for the title; Boldweight 700 is NPOI's bold weight, where 400 is
                // normal.
                titleFont.FontHeightInPoints = 16;
                titleFont.Boldweight = 700;
                // NoFill leaves the title cell with no background pattern, so it shows on the
                // sheet's default background.
                titleStyle.FillPattern = FillPattern.NoFill;

                //定义blueStyle
                blueStyle = (ICellStyle)workbook.CreateCellStyle();
                // The header cells get their own font object instead of reusing titleFont.
                // Changing titleFont here would also resize the title, which shares it. This one
                // is 10 point and bold.
                IFont titleFont_ = (IFont)workbook.CreateFont();
                titleFont_.FontHeightInPoints = 10;
                titleFont_.Boldweight = 700;
                blueStyle.SetFont(titleFont_);
                // The header style has a thin border on all four sides and is centred both ways.
                // No fill colour is set, so header cells stand apart from data cells only by their
                // bold font.
                blueStyle.BorderLeft = BorderStyle.Thin;
                blueStyle.BorderTop = BorderStyle.Thin;
                blueStyle.BorderBottom = BorderStyle.Thin;
                blueStyle.BorderRight = BorderStyle.Thin;
                blueStyle.Alignment = HorizontalAlignment.Center;
                blueStyle.VerticalAlignment = VerticalAlignment.Center;

                //定义borderStyle
                borderStyle = (ICellStyle)workbook.CreateCellStyle();
                // The data cell style has the same thin borders and centring as the header but no
                // font of its own, so data text uses the workbook's default font. One style object
                // is shared by every data cell, so the workbook holds just three custom styles
                // however many rows are written.
                borderStyle.BorderBottom = BorderStyle.Thin;
                borderStyle.BorderLeft = BorderStyle.Thin;
                borderStyle.BorderRight = BorderStyle.Thin;
                borderStyle.BorderTop = BorderStyle.Thin;
                borderStyle.Alignment = HorizontalAlignment.Center;
                borderStyle.VerticalAlignment = VerticalAlignment.Center;
                #endregion
                // Each named case builds the same layout: title row 0 merged across columns 0–19
                // (0–29 for VoiceDomain), header row 1 from a fixed label array, then data pieces
                // from strData_home collected into strData_list_all. The cases differ mainly in
                // the labels and in whether data starts at piece 1 or piece 2.
                switch (type)
                {
                    // ChatTime: 8 labels, starting with the date column. Data starts at piece 2,
                    // so if strData_home holds five pieces, pieces 2, 3 and 4 become sheet rows 2,
                    // 3 and 4.
                    case ReportModel.ReportType.ChatTime:
                        #region 聊天工作量 时间维度
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项
                        strName = strName_All[0];
                        // The cast to XSSFSheet succeeds because the workbook is an XSSFWorkbook;
                        // the result is still kept in the ISheet variable, so no XSSF-only members
                        // are used.
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        row = (XSSFRow)sheet1.CreateRow(0);
                        //合并单元格，导出excel单元格标题合并
                        NPOI.SS.Util.CellRangeAddress region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        // CellRangeAddress takes first row, last row, first column and last
                        // column, so this merges row 0 from column A through column T (20
                        // columns). Only the top-left cell of a merged area is shown, which is why
                        // only cell 0 is created and given the title style.
                        sheet1.AddMergedRegion(region);
                        // Row height is set in twips (1/20 of a point), so 25 * 20 gives a
                        // 25-point title row. Header rows use 30 * 20 (30 points) and data rows 18
                        // * 20 (18 points).
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        // GetCell(0) returns the cell that CreateCell(0) just added on this new
                        // row, so cell is never null here.
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        // The title is the sheet name, then the report-type label from
                        // ReportModel.GetReportType, a fixed caption, then strTime exactly as
                        // passed. No date formatting is applied to strTime here.
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name = { "日期", "新对话量", "接待率(%)", "聊天量", "平均应答时长(秒)", "平均对话时长(秒)", "首次应答时长(秒)", "平均响应间隔(秒)" };
                        // Header cells are created only for as many columns as there are labels. A
                        // data row with more cells extends past the labelled columns with no
                        // header above them.
                        int strLength = strData_name.Length;
                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        // Header row height is 30 points, taller than the 18-point data rows so
                        // the bold labels stand out.
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name[j]);
                        }

                        isum = 0;
                        // Pieces 0 and 1 are skipped. Each later piece is split on the cell
                        // separator, and RemoveEmptyEntries drops empty fields, so a blank field
                        // shifts the following values one column left of their headers.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // OperatorFirstNew: 8 labels — date, people received, first-response time,
                    // then five count columns for response-time thresholds. Data starts at piece
                    // 2. Apart from the labels the layout matches ChatTime, so any change to the
                    // title or header styling must be repeated in every case.
                    case ReportModel.ReportType.OperatorFirstNew:
                        #region 操作员首次响应时长统计表 时间维度
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项
                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        // region was declared in the ChatTime case. All sections of a C# switch
                        // share one scope, so later cases reuse the variable without declaring it
                        // again. Each case assigns a new CellRangeAddress, so no range object is
                        // shared between merges.
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name1 = { "日期", "接待人数", "首次应答时长", "超过0s数量", "超过10s数量", "超过30s数量", "超过60s数量", "超过90s数量" };
                        int strLength1 = strData_name1.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength1; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name1[j]);
                        }

                        isum = 0;
                        // Data pieces from index 2 onward; a piece that splits into no cells still
                        // adds an empty list, which later produces a data row with no cells.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // IntegratedTime: 13 labels — date, then line-in, response and new-dialogue
                    // counts, reception rate and eight timing or length averages. Data starts at
                    // piece 2.
                    case ReportModel.ReportType.IntegratedTime:
                        #region 综合客服工作量按日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项
                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        // Like the other cases that set strName from strName_All[0] just above,
                        // the title here begins with the first name piece, the same text that
                        // names the sheet.
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name2 = { "日期", "进线量", "响应量", "新对话量", "接待率(%)", "首次响应时长", "平均对话时长", "平均客服回复时长", "平均客服回复间隔", "平均文本长度(字)", "平均客户发言时长", "平均客户回复间隔", "平均会话时长" };
                        int strLength2 = strData_name2.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength2; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name2[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // VoiceDay: 14 labels, covering connected and missed calls, transfer counts,
                    // hang-up counts and agent working and reception time. Unlike most cases, data
                    // here starts at piece 1.
                    case ReportModel.ReportType.VoiceDay:
                        #region 在线客服(语音)工作量按日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项
                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);


                        string[] strData_name3 = { "日期", "系统接通数", "未接通数", "未接通率", "接待次数", "转接客服组次数", "被其他客服接听会话数", "客户提前挂机会话数", "非客户提前挂机会话数", "客户输入 '0' 留言结束数", "60秒无应答挂机数", "客服工作时长", "客服接待时长", "平均接待时长" };
                        int strLength3 = strData_name3.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength3; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name3[j]);
                        }

                        isum = 0;
                        // Only piece 0 is skipped here. With pieces [p0, p1, p2], p1 goes to sheet
                        // row 2 and p2 to row 3.
                        for (int t = 1; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // FluxTime: 11 labels — date, line-in count, malicious line-in, then
                    // name/count pairs for keyword type, domain, province and city. Data starts at
                    // piece 2.
                    case ReportModel.ReportType.FluxTime:
                        #region 流量统计表 时间维度
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        // strName here still holds split_name's full return value, so the title
                        // can differ from the sheet name whenever that value contains the index-1
                        // separator.
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name4 = { "日期", "进线数", "恶意进线", "关键词类型", "关键词数量", "域", "域名数量", "省份", "省份数量", "市区", "市区数量 " };
                        int strLength4 = strData_name4.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        // Same 30-point header row as the other cases; only the label set below
                        // differs.
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength4; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name4[j]);
                        }

                        isum = 0;
                        // Data starts at piece 2, as in most cases.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);                            
                        }

                        break;
                    #endregion
                    #endregion
                    // IntegratedSource: 5 labels — first-level platform, second-level platform,
                    // browser, new-dialogue count and response count. Data starts at piece 1, so
                    // only piece 0 is skipped.
                    case ReportModel.ReportType.IntegratedSource:
                        #region 综合新对话按访客平台统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name5 = { "一级平台", "二级平台", "浏览器", "新对话量", "响应量" };
                        int strLength5 = strData_name5.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength5; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name5[j]);
                        }
                        isum = 0;
                        // Starting at 1 means a piece that other types would skip becomes the
                        // first data row here.
                        for (int t = 1; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // FluxDay: 5 labels — date, line-in count, valid sessions and two
                    // invalid-session counts (agent hang-up and agent input of 0). Data starts at
                    // piece 2.
                    case ReportModel.ReportType.FluxDay:
                        #region 流量来源按日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name6 = { "日期", "进线量", "有效会话数", "无效会话_客服挂机数", "无效会话_客服输入0数" };
                        int strLength6 = strData_name6.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength6; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name6[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // VoiceTime: the same 14 columns as VoiceDay, except that the first label is a
                    // month instead of a date. Data starts at piece 1, also like VoiceDay, so the
                    // two share one layout apart from that label.
                    case ReportModel.ReportType.VoiceTime:
                        #region 在线客服(语音)工作量按月统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name7 = { "月份", "系统接通数", "未接通数", "未接通率", "接待次数", "转接客服组次数", "被其他客服接听会话数", "客户提前挂机会话数", "非客户提前挂机会话数", "客户输入 '0' 留言结束数", "60秒无应答挂机数", "客服工作时长", "客服接待时长", "平均接待时长" };
                        int strLength7 = strData_name7.Length;
                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength7; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name7[j]);
                        }

                        isum = 0;
                        // Only piece 0 is skipped, matching VoiceDay.
                        for (int t = 1; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // KeywordAnalysis: 6 labels — date, keyword count, line-in count, hit rate,
                    // then keyword count and line-in count again. Data starts at piece 2.
                    case ReportModel.ReportType.KeywordAnalysis:
                        #region 关键词分析
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        // The keyword and line-in labels appear twice. Header cells are matched to
                        // data only by position, so the two pairs can be told apart only by their
                        // column.
                        string[] strData_name8 = { "日期", "关键词数量", "进线数量", "命中率", "关键词数量", "进线数量" };
                        int strLength8 = strData_name8.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;
                        for (int j = 0; j < strLength8; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name8[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // FluxArea: 3 labels — province, line-in count and session count. This is the
                    // narrowest header, yet the title still merges 20 columns, so the title spans
                    // well past the table. Data starts at piece 2.
                    case ReportModel.ReportType.FluxArea:
                        #region 流量地域统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name9 = { "省份", "进线数量", "会话数量" };
                        int strLength9 = strData_name9.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength9; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name9[j]);
                        }

                        isum = 0;
                        // Data starts at piece 2; each province row is expected to split into
                        // three cells to line up with the header.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // IntegratedArea: 4 labels — province, line-in count, new-dialogue count and
                    // response count. Data starts at piece 2.
                    case ReportModel.ReportType.IntegratedArea:
                        #region 综合客服工作量地域统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name10 = { "省份", "进线数量", "新对话量", "响应量" };
                        int strLength10 = strData_name10.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength10; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name10[j]);
                        }

                        isum = 0;
                        // Data starts at piece 2, and empty fields are dropped as in every case.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // FluxSource: 7 labels — two platform levels and browser, then line-in count,
                    // valid sessions and the two invalid-session counts also used by FluxDay. Data
                    // starts at piece 2.
                    case ReportModel.ReportType.FluxSource:
                        #region 流量来源统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name11 = { "一级平台", "二级平台", "浏览器", "进线量", "有效会话数", "无效会话_客服挂机数", "无效会话_客服输入0数" };
                        int strLength11 = strData_name11.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength11; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name11[j]);
                        }

                        isum = 0;
                        // Data starts at piece 2.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }


                        break;
                    #endregion
                    #endregion
                    // VoiceSource: 5 labels — two platform levels, browser, new-dialogue count and
                    // no-answer count. Data starts at piece 1.
                    case ReportModel.ReportType.VoiceSource:
                        #region 在线客服(语音)新对话按访客平台统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name12 = { "一级平台", "二级平台", "浏览器", "新对话量", "无应答量" };
                        int strLength12 = strData_name12.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength12; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name12[j]);
                        }

                        isum = 0;
                        // Starts at piece 1, like the other voice reports and IntegratedSource.
                        for (int t = 1; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }


                        break;
                    #endregion
                    #endregion

                    // OperatorInNew: 4 labels — two platform levels, browser and line-in count.
                    // Data starts at piece 1.
                    case ReportModel.ReportType.OperatorInNew:
                        #region 操作员新对话统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name13 = { "一级平台", "二级平台", "浏览器", "进线量" };
                        int strLength13 = strData_name13.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength13; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name13[j]);
                        }

                        isum = 0;
                        // Only piece 0 is skipped here.
                        for (int t = 1; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();


                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // OperatorTalkEvaluate: 6 labels — operator, two platform levels, browser,
                    // invitations to rate and successful ratings. Data starts at piece 2.
                    case ReportModel.ReportType.OperatorTalkEvaluate:
                        #region 操作员会话评价统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name14 = { "操作员", "一级平台", "二级平台", "浏览器", "邀评量", "成功评价量" };
                        int strLength14 = strData_name14.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength14; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name14[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // OperatorQuality: 5 labels — operator, dialogue time, line-in time and the
                    // agent's and customer's message counts over the dialogue. Data starts at
                    // piece 2.
                    case ReportModel.ReportType.OperatorQuality:
                        #region 操作员质检信息统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name15 = { "操作员", "对话时间", "进线时间", "对话周期客服发言量", "对话周期客户发言量" };
                        int strLength15 = strData_name15.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength15; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name15[j]);
                        }

                        // This case does not reset isum before collecting rows. The shared code
                        // sets isum to 0 before reading it, so the result is unchanged.
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // OperatorTalkMark: 5 labels — operator, two platform levels, browser and mark
                    // count. Data starts at piece 2.
                    case ReportModel.ReportType.OperatorTalkMark:
                        #region 操作员会话标注统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name16 = { "操作员", "一级平台", "二级平台", "浏览器", "标注数量" };
                        int strLength16 = strData_name16.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength16; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name16[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();

                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // IntegratedDomain: 13 labels, built like IntegratedTime but keyed by domain
                    // name and with average response time in place of first-response time. Data
                    // starts at piece 2.
                    case ReportModel.ReportType.IntegratedDomain:
                        #region 综合客服工作量按域统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name17 = { "域名", "进线数量", "新对话量", "响应量", "接待率(%)", "平均响应时长", "平均对话时长", "平均客服回复时长", "平均客服回复间隔", "平均文本长度(字)", "平均客户发言时长", "平均客户回复间隔", "平均会话时长" };
                        int strLength17 = strData_name17.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength17; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name17[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // IntegratedDepartment: 10 labels keyed by agent group. Data starts at piece
                    // 2.
                    case ReportModel.ReportType.IntegratedDepartment:
                        #region 综合客服工作量按客服组统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        // The average-session-duration label appears twice, at the fourth and last
                        // positions. Data is matched to headers only by position.
                        string[] strData_name18 = { "客服组", "响应量", "首次响应时长", "平均会话时长", "平均客服回复时长", "新对话量", "平均文本长度(字)", "平均客户发言时长", "平均客户回复间隔", "平均会话时长" };
                        int strLength18 = strData_name18.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength18; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name18[j]);
                        }

                        isum = 0;

                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // VoiceDomain: 31 labels, the widest voice layout, adding queue, hang-up,
                    // satisfaction and one-to-five-star counts to the per-domain call figures.
                    // Data starts at piece 2.
                    case ReportModel.ReportType.VoiceDomain:
                        #region 在线客服(语音）工作量按域统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        // This is the only case whose title merges 30 columns (A through AD)
                        // instead of 20. The 31 labels below still run one column past the merged
                        // title.
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 29);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name19 = { "域名", "进线数量", "未接通数量", "未接通率(%)", "接待数量", "会话转出数量", "被其他客服接听数量", "客户提前挂机数量", "非客户提前挂机数量", "客户输入0结束数量", "60秒无应答挂机数量", "客服工作时间(小时)", "客服组名称", "排队最大人数", "系统接通量", "用户挂机量(无人工)", "用户挂机量(有人工)", "客户放弃量", "客户转人工量", "无满意度评价", "非常满意", "满意", "一般", "不满意", "非常不满意", "满意度总数", "一星评价", "二星评价", "三星评价", "四星评价", "五星评价" };
                        int strLength19 = strData_name19.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength19; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name19[j]);
                        }

                        isum = 0;
                       
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion

                    // Stacked case labels: both report types get the same sheet, with 23 labels
                    // and data from piece 2. Only the title differs, since GetReportType receives
                    // the actual type value.
                    case ReportModel.ReportType.BaiduQualityAllOperator:
                    case ReportModel.ReportType.BaiduQualityAccount:
                        #region 百度客户端操作员(账号)日统计表 & 百度客户端操作员所有可操作账号日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        // 23 labels against a 20-column title merge, so the header runs three
                        // columns past the merged title.
                        string[] strData_name21 = { "日期", "操作员姓名", "服务器名称", "账号序列号", "在线总时长", "挂牌工作时长", "进线量", "首次响应时长(s)", "平均响应时长(s)", "拉黑量", "超时未响应量 ", "有效响应量", "平均对话时长(s)", "平均访客消息条数(条/每会话)", "平均专员消息条数(条/每会话)", "静止时间", "SE警告量", "无有效质检专员消息条数会话量", "推广新对话量", "域名（含延伸域名)", "接待率(%)", "有效会话追问量", "会话追问率(%)" };
                        int strLength21 = strData_name21.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength21; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name21[j]);
                        }

                        isum = 0;

                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }


                        break;
                    #endregion
                    #endregion
                    // BaiduQualityOperatorFirst: 22 labels. It is the previous layout without the
                    // account serial column, and with server name before operator name, so column
                    // positions differ from the combined case above. Data starts at piece 2.
                    case ReportModel.ReportType.BaiduQualityOperatorFirst:
                        #region 百度客户端操作员日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name22 = { "日期", "服务器名称", "操作员姓名", "在线总时长", "挂牌工作时长", "进线量", "首次响应时长(s)", "平均响应时长(s)", "拉黑量", "超时未响应量 ", "有效响应量", "平均对话时长(s)", "平均访客消息条数(条/每会话)", "平均专员消息条数(条/每会话)", "静止时间", "SE警告量", "无有效质检专员消息条数会话量", "推广新对话量", "域名（含延伸域名)", "接待率(%)", "有效会话追问量", "会话追问率(%)" };
                        int strLength22 = strData_name22.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength22; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name22[j]);
                        }
                        isum = 0;

                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // BaiduQualityDay: 22 labels, matching BaiduQualityOperatorFirst except that a
                    // business-line column replaces the operator-name column. Data starts at piece
                    // 2.
                    case ReportModel.ReportType.BaiduQualityDay:
                        #region 百度客户端业务线日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name23 = { "日期", "服务器名称", "业务线", "在线总时长", "挂牌工作时长", "进线量", "首次响应时长(s)", "平均响应时长(s)", "拉黑量", "超时未响应量 ", "有效响应量", "平均对话时长(s)", "平均访客消息条数(条/每会话)", "平均专员消息条数(条/每会话)", "静止时间", "SE警告量", "无有效质检专员消息条数会话量", "推广新对话量", "域名（含延伸域名)", "接待率(%)", "有效会话追问量", "会话追问率(%)" };
                        int strLength23 = strData_name23.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength23; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name23[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // BaiduQualityArea: 8 labels — date, domain, domain tag, server name, line-in
                    // count, first and average response times, and promoted new-dialogue count.
                    // Data starts at piece 2.
                    case ReportModel.ReportType.BaiduQualityArea:
                        #region 百度客户端域名日统计表
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name24 = { "日期", "域名", "域名标签", "服务器名称", "进线量", "首次响应时长(s)", "平均响应时长(s)", "推广新对话量" };
                        int strLength24 = strData_name24.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength24; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name24[j]);
                        }
                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // ChatDay: 27 labels covering seats, working hours, answer and response counts
                    // and times, session lengths, satisfaction submissions and work-order counts.
                    // Data starts at piece 2.
                    case ReportModel.ReportType.ChatDay:
                        #region 聊天总体信息统计表-按天
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        // The average-session-duration label appears twice. With 27 labels the
                        // header runs seven columns past the 20-column title merge.
                        string[] strData_name25 = { "日期", "坐席数", "工作时间(小时)", "进线量", "新对话", "应答量", "无应答量", "平均应答时长", "响应总次数", "响应总时长", "平均1次响应时长", "平均分钟响应次数", "平均坐席响应量", "会话时长", "单会话最长时长", "平均会话时长", "满意度评价成功量", "满意度提交成功量", "满意提交量", "基本满意提交量", "不满意提交量", "满意提交率", "记录工单量", "单会话最多记录工单", "平均会话时长", "平均每坐席会话量", "非工作时段进线量" };
                        int strLength25 = strData_name25.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength25; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name25[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // ChatSource: 14 labels — business type, platform name, platform page and
                    // terminal device, then line-in, dialogue, answer and service counts, queue
                    // figures and working time. Data starts at piece 2.
                    case ReportModel.ReportType.ChatSource:
                        #region 聊天总体信息统计表-按访客平台
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);
                        string[] strData_name26 = { "商业类型", "平台名称", "平台页面", "终端设备", "进线量", "新对话量", "应答量", "服务人次", "平均应答时长", "会话时长", "排队提示量", "排队服务量", "排队服务率", "工作时间" };
                        int strLength26 = strData_name26.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength26; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name26[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // ChatArea: 12 labels — business type, promoted domain, then the ten figures
                    // ChatSource shows after its four source columns. Data starts at piece 2.
                    case ReportModel.ReportType.ChatArea:
                        #region 聊天总体信息统计表-按推广域名
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name27 = { "商业类型", "推广域名", "进线量", "新对话量", "应答量", "服务人次", "平均应答时长", "会话时长", "排队提示量", "排队服务量", "排队服务率", "工作时间" };
                        int strLength27 = strData_name27.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength27; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name27[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }

                        break;
                    #endregion
                    #endregion
                    // ChatDepartment: 12 labels, the ChatArea layout with an agent-group name in
                    // place of the promoted domain. Data starts at piece 2.
                    case ReportModel.ReportType.ChatDepartment:
                        #region 聊天总体信息统计表-按客服组
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        string[] strData_name28 = { "商业类型", "客服组名称", "进线量", "新对话量", "应答量", "服务人次", "平均应答时长", "会话时长", "排队提示量", "排队服务量", "排队服务率", "工作时间" };
                        int strLength28 = strData_name28.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength28; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name28[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // ChatTalkPage: 12 labels, the ChatArea layout with a dialogue-page column in
                    // place of the promoted domain. Data starts at piece 2.
                    case ReportModel.ReportType.ChatTalkPage:
                        #region 聊天总体信息统计表-按对话页
                        #region 表格title与日期合并并Excel样式
                        // 标题 数据统计于  2014-10-11 11:08 
                        // 表格头 日期
                        // 表格体 统计项

                        strName = strName_All[0];
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);

                        // 表格头
                        row = (XSSFRow)sheet1.CreateRow(0);
                        region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 19);
                        sheet1.AddMergedRegion(region);
                        row.Height = 25 * 20;
                        row.CreateCell(0);
                        cell = row.GetCell(0);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(strName + ReportModel.GetReportType(type) + "   数据统计于  " + strTime);

                        // The trailing comma in the initializer is allowed in C# and adds no
                        // element, so this array still has 12 labels.
                        string[] strData_name29 = { "商业类型", "对话页", "进线量", "新对话量", "应答量", "服务人次", "平均应答时长", "会话时长", "排队提示量", "排队服务量", "排队服务率", "工作时间", };
                        int strLength29 = strData_name29.Length;

                        // 日期行
                        row = (XSSFRow)sheet1.CreateRow(1);
                        row.Height = 30 * 20;

                        for (int j = 0; j < strLength29; j++)
                        {
                            cell = row.CreateCell(j);
                            cell.CellStyle = blueStyle;
                            cell.SetCellValue(strData_name29[j]);
                        }

                        isum = 0;
                        for (int t = 2; t < strData_home.Length; t++)
                        {
                            List<string> strData_list = strData_home[t].Split(strStringSplit[2], StringSplitOptions.RemoveEmptyEntries).ToList();
                            strData_list_all.Add(strData_list);
                        }
                        break;
                    #endregion
                    #endregion
                    // Any other type gets a sheet named by strName_All[0] with no title and no
                    // header. strData_list_all stays empty, so the shared code adds no rows and
                    // widens only column 0, and a valid but blank workbook is still returned.
                    default:
                        sheet1 = (XSSFSheet)workbook.CreateSheet(strName_All[0]);
                        break;
                }

                #region 统一代码
                // Reset here so that nothing left over from the cases matters. After the loop,
                // isum holds the highest zero-based cell index in any data row.
                isum = 0;
                // The i-th collected list goes to sheet row i + 2, just below the title (row 0)
                // and header (row 1), so list order is kept on the sheet.
                for (int i = 0; i < strData_list_all.Count; i++)
                {
                    //填充后续数据
                    row = (XSSFRow)sheet1.CreateRow(i + 2);
                    // Data rows are 18 points high (18 * 20 twips).
                    row.Height = 18 * 20;

                    // Each row gets exactly as many cells as its list holds, so rows can have
                    // different widths; nothing pads a short row up to the header's width.
                    for (int j = 0; j < strData_list_all[i].Count; j++)
                    {
                        cell = row.CreateCell(j);
                        cell.CellStyle = borderStyle;

                        // Every value goes through the string overload, so numeric-looking values
                        // and percentages are stored as text cells, not numbers.
                        cell.SetCellValue(strData_list_all[i][j]);
                        // Tracks the largest index. With rows of 8 and 5 cells, isum reaches 7 in
                        // the first row and stays 7 in the second, whose top index 4 is smaller.
                        if (j >= isum) isum = j;
                    }
                }

                // Columns 0 through isum inclusive are widened, so rows of 8 and 5 cells widen
                // columns 0–7. Header columns past the widest data row keep the default width.
                // With no data rows isum stays 0 and only column 0 is widened.
                for (int j = 0; j <= isum; j++)
                {
                    // Column width is in units of 1/256 of a character, so 4000 is about 15.6
                    // characters, the same for every column however long its text.
                    sheet1.SetColumnWidth(j, 4000);
                }

                #region workbook写入内存文件、导出Excel
                ms = new MemoryStream();
                // The whole workbook is serialized into memory; no file is written, and the caller
                // decides where the bytes go.
                workbook.Write(ms);
                // ToArray copies exactly the written length into a new array, unlike GetBuffer,
                // which can include unused capacity at the end.
                byte[] buff = (byte[])ms.ToArray();
                bRet = buff;
                #endregion
                // Leaves the single-pass loop with bRet holding the workbook bytes.
                break;
                #endregion
            }
            // Reached only from the main path; the other exits return earlier.
            return bRet;
        }
    }
}
