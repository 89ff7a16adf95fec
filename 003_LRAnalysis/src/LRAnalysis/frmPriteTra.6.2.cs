/*
 * Builds an Excel workbook (.xlsx) in memory from a delimited text export of one report and
 * returns its bytes. GetExcelByte splits the text into rows and cells, picks a sheet and title
 * name from the ReportType, and lays out either a single heading row or a two-row grouped heading,
 * depending on the type. It then writes the data rows below the headings. WriteTitle,
 * CreateBorderStyle, SetCell and HasHeaderColumns are the helpers it calls to build the title row,
 * cell styles and individual cells, and to validate the header shape. Column widths come from the
 * GBK byte length of the widest value in each column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace LRAnalysis
{
    /// <summary>
    /// 客服系统分析
    /// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 导出Excel 通用方法
        /// <param name="type">报表类型</param>
        /// <param name="strData">数据</param>
        /// <param name="strTime">时间段</param>
        private byte[] GetExcelByte(ReportType type, string strData, string strTime)
        {
            // Null, empty or whitespace-only input yields null rather than an empty workbook, so
            // callers must handle a null result.
            if (strData == null || strData.Trim().Length == 0)
                return null;

            // Builds the one-character cell and row separators from the byte values 8 and 27; the
            // same buffer is reused, so the cell separator must be read into a string before the
            // byte is overwritten.
            byte[] separator = new byte[1];
            separator[0] = 8;
            string cellSeparator = Encoding.ASCII.GetString(separator);
            separator[0] = 27;
            string rowSeparator = Encoding.ASCII.GetString(separator);

            // Empty segments are dropped, so consecutive or trailing row separators do not produce
            // blank rows; rows[0] is always the header and the rest are data.
            string[] rows = strData.Split(rowSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0)
                return null;

            // filename stays empty for unlisted types and for grouped-header types whose header
            // fails the column check, which makes the method return null further down.
            string filename = "";
            List<List<string>> data = new List<List<string>>();
            switch (type)
            {
                //接入分析
                case ReportType.FluxSource:
                    filename = "接入分析";
                    break;
                //访客来源网站
                case ReportType.FluxDomain:
                    filename = "访客来源网站";
                    break;
                //访客分布
                case ReportType.FluxArea:
                    filename = "访客分布";
                    break;
                //聊天数量统计--聊天来源
                case ReportType.ChatSource:
                    // The chat reports need at least six top-level and six child headings, because
                    // the grouped-heading branch below reads heading[0] through heading[5].
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天数量统计-聊天来源";
                    break;
                //聊天页面
                case ReportType.ChatTalkPage:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天数量统计-聊天页面";
                    break;
                //聊天地区
                case ReportType.ChatArea:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天数量统计-聊天页面";
                    break;
                //聊天部门
                case ReportType.ChatDepartment:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天数量统计-聊天页面";
                    break;
                //服务质量-总体评价
                case ReportType.OperatorQuality:
                    filename = "服务质量-总体评价";
                    break;
                //服务质量-评价考核
                case ReportType.OperatorTalkEvaluate:
                    filename = "服务质量-评价考核";
                    break;
                //服务质量-标记考核
                case ReportType.OperatorTalkMark:
                    // These types require at least four top-level and six child headings before a
                    // file name is set; if the check fails, the export is abandoned.
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                        filename = "服务质量-标记考核";
                    break;
                //服务能力-首问新问
                case ReportType.OperatorFirstNew:
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                        filename = "服务能力-首问新问";
                    break;
                //服务能力-日均接入量
                case ReportType.OperatorInNew:
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                        filename = "服务能力-日均接入量";
                    break;
                //接入渠道统计-按来源统计
                case ReportType.IntegratedSource:
                    filename = "接入渠道统计-按来源统计";
                    break;
                //接入渠道统计-按域名统计
                case ReportType.IntegratedDomain:
                    filename = "接入渠道统计-按域名统计";
                    break;
                //接入渠道统计-按部门统计
                case ReportType.IntegratedDepartment:
                    filename = "接入渠道统计-按来访部门统计";
                    break;
                //接入渠道统计-按区域统计
                case ReportType.IntegratedArea:
                    filename = "接入渠道统计-按来访地区统计";
                    break;
                //关键字
                case ReportType.KeywordAnalysis:
                    filename = "关键词统计";
                    break;
                //访客接待压力
                case ReportType.FluxDay:
                    filename = "访客接待压力";
                    break;
                //访客接待时间
                case ReportType.FluxTime:
                    filename = "访客接待时间";
                    break;
                //聊天时间
                case ReportType.ChatDay:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天时间";
                    break;
                //聊天时段
                case ReportType.ChatTime:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                        filename = "聊天时段";
                    break;
                //聊天接入统计-日期统计
                case ReportType.IntegratedDay:
                    filename = "聊天接入统计-日期";
                    break;
                //聊天接入时间统计
                case ReportType.IntegratedTime:
                    filename = "聊天接入统计-时间";
                    break;
                //语音聊天时间
                case ReportType.VoiceTime:
                    filename = "语音聊天时间";
                    break;
                //语音聊天日均
                case ReportType.VoiceDay:
                    filename = "语音聊天日均";
                    break;
                //语音聊天来源
                case ReportType.VoiceSource:
                    filename = "语音聊天来源";
                    break;
                //语音聊天域名
                case ReportType.VoiceDomain:
                    filename = "语音聊天域名";
                    break;
                default:
                    break;
            }

            // The workbook and sheet are created before the empty-name check, so the sheet is
            // named after the report title.
            IWorkbook wk = new XSSFWorkbook();
            ISheet sheet = wk.CreateSheet(filename);

            // Unknown types and failed header checks end here with null.
            if (filename.Trim().Length == 0)
                return null;

            // Code page 936 (GBK) counts a Chinese character as 2 bytes and ASCII as 1, which
            // approximates display width better than the character count.
            Encoding gbk = Encoding.GetEncoding(936);
            // Records whether the heading spans two sheet rows, which moves the first data row
            // from 2 to 3.
            bool twoHeadingRows = false;
            // Only set for keyword reports; it holds the header cell count that each keyword data
            // row is checked against.
            int keywordCount = 0;

            // Report types with a flat heading use the cells of rows[0] directly as column titles.
            if (type == ReportType.FluxSource || type == ReportType.FluxDomain || type == ReportType.FluxArea
                || type == ReportType.OperatorQuality || type == ReportType.OperatorTalkEvaluate
                || type == ReportType.IntegratedSource || type == ReportType.IntegratedDomain
                || type == ReportType.IntegratedDepartment || type == ReportType.IntegratedArea
                || type == ReportType.FluxDay || type == ReportType.FluxTime
                || type == ReportType.IntegratedDay || type == ReportType.IntegratedTime
                || type == ReportType.VoiceDay || type == ReportType.VoiceTime
                || type == ReportType.VoiceDomain || type == ReportType.VoiceSource)
            {
                //单行表头
                List<string> heading = rows[0].Split(cellSeparator.ToCharArray()).ToList();
                // Each column's width starts at the byte length of its heading and grows to the
                // widest data value in that column.
                int[] headingWidth = new int[heading.Count];
                for (int i = 0; i < heading.Count; i++)
                {
                    headingWidth[i] = gbk.GetBytes(heading[i]).Length;
                }
                // Data rows are split and collected here, and are written to the sheet after the
                // heading.
                for (int j = 1; j < rows.Length; j++)
                {
                    List<string> row = rows[j].Split(cellSeparator.ToCharArray()).ToList();
                    // Rows whose cell count differs from the heading are skipped entirely, both
                    // for width sizing and for output, which also keeps headingWidth[i] in range.
                    if (row.Count != heading.Count)
                        continue;
                    for (int i = 0; i < row.Count; i++)
                    {
                        int width = gbk.GetBytes(row[i]).Length;
                        if (width > headingWidth[i])
                            headingWidth[i] = width;
                    }
                    data.Add(row);
                }

                // The sheet title is the time range followed by the report name, written into row
                // 0.
                WriteTitle(wk, sheet, strTime + filename);
                // Merges the title across every heading column, so it is centered over the whole
                // table.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headingWidth.Length - 1));

                // The heading goes in row 1, directly under the title.
                IRow headingRow = sheet.CreateRow(1);
                ICellStyle headingStyle = CreateBorderStyle(wk, 10, true, true, false);
                for (int i = 0; i < heading.Count; i++)
                {
                    SetCell(headingRow, i, heading[i], headingStyle);
                    // Column width is set in 1/256ths of a character; for example, a 4-byte
                    // heading such as two Chinese characters gives (4+1)*256 = 1280, which is five
                    // characters wide with one character of padding.
                    sheet.SetColumnWidth(i, (headingWidth[i] + 1) * 256);
                }
            }
            else if (type == ReportType.ChatSource || type == ReportType.ChatTalkPage || type == ReportType.ChatArea
                || type == ReportType.ChatDepartment || type == ReportType.ChatDay || type == ReportType.ChatTime)
            {
                //两行表头：前四列合并两行，其余分组
                twoHeadingRows = true;
                // The header row has two cells: the first is a comma list of top-level headings
                // and the second is a comma list of child headings.
                string[] headingParts = rows[0].Split(cellSeparator.ToCharArray());
                string[] heading = headingParts[0].Split(',');
                string[] childHeading = headingParts[1].Split(',');
                // There are four leading columns titled by heading[0..3], followed by one column
                // per child heading; for example, 9 child headings give 13 columns.
                int[] headingWidth = new int[childHeading.Length + 4];
                for (int i = 0; i < childHeading.Length + 4; i++)
                {
                    if (i < 4)
                        headingWidth[i] = gbk.GetBytes(heading[i]).Length;
                    else
                        headingWidth[i] = gbk.GetBytes(childHeading[i - 4]).Length;
                }
                // Unlike the flat branch, rows are not length-checked here, so every data row must
                // have at most childHeading.Length + 4 cells or headingWidth[i] would be out of
                // range.
                for (int j = 1; j < rows.Length; j++)
                {
                    List<string> row = rows[j].Split(cellSeparator.ToCharArray()).ToList();
                    for (int i = 0; i < row.Count; i++)
                    {
                        int width = gbk.GetBytes(row[i]).Length;
                        if (width > headingWidth[i])
                            headingWidth[i] = width;
                    }
                    data.Add(row);
                }

                WriteTitle(wk, sheet, strTime + filename);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headingWidth.Length - 1));
                // The first four headings each span rows 1 and 2, because they have no child
                // headings under them.
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                // heading[4] groups columns 4 to 6 and heading[5] groups columns 7 to 9, three
                // child columns each.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                // An optional seventh group starts at column 10 and runs to the last child column;
                // for example, 9 child headings give columns 10 to 12.
                if (heading.Length > 6)
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (childHeading.Length - 7)));

                // The grouped headings are written into row 1 at the same positions as the merges
                // above.
                IRow headingRow = sheet.CreateRow(1);
                ICellStyle headingStyle = CreateBorderStyle(wk, 10, true, true, true);
                for (int i = 0; i < 4; i++)
                {
                    SetCell(headingRow, i, heading[i], headingStyle);
                    sheet.SetColumnWidth(i, (headingWidth[i] + 1) * 256);
                }
                SetCell(headingRow, 4, heading[4], headingStyle);
                // Blank cells inside each merged range still get the border style, so borders are
                // drawn across the whole merged area.
                SetCell(headingRow, 5, null, headingStyle);
                SetCell(headingRow, 6, null, headingStyle);
                SetCell(headingRow, 7, heading[5], headingStyle);
                SetCell(headingRow, 8, null, headingStyle);
                SetCell(headingRow, 9, null, headingStyle);
                // Covers the rest of the optional third group with styled blank cells, matching
                // the 10-to-(childHeading.Length+3) merge.
                if (heading.Length > 6)
                {
                    SetCell(headingRow, 10, heading[6], headingStyle);
                    if (childHeading.Length > 7)
                    {
                        for (int i = 0; i < childHeading.Length - 7; i++)
                        {
                            SetCell(headingRow, 11 + i, null, headingStyle);
                        }
                    }
                }

                // Row 2 holds the child headings; the first four cells are styled blanks under the
                // vertically merged top headings.
                IRow childRow = sheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    SetCell(childRow, i, null, headingStyle);
                }
                // Child heading i goes in column i + 4, and this is where the width of every
                // column from 4 onward is applied.
                for (int i = 0; i < childHeading.Length; i++)
                {
                    SetCell(childRow, i + 4, childHeading[i], headingStyle);
                    sheet.SetColumnWidth(i + 4, (headingWidth[i + 4] + 1) * 256);
                }
            }
            else if (type == ReportType.OperatorTalkMark)
            {
                //服务质量-标记考核：两行表头
                twoHeadingRows = true;
                string[] headingParts = rows[0].Split(cellSeparator.ToCharArray());
                string[] heading = headingParts[0].Split(',');
                string[] childHeading = headingParts[1].Split(',');
                // This layout has two leading columns (heading[0] and heading[1]) followed by the
                // child columns, so with 9 child headings the table is 11 columns wide.
                int[] headingWidth = new int[childHeading.Length + 2];
                for (int i = 0; i < childHeading.Length + 2; i++)
                {
                    if (i < 2)
                        headingWidth[i] = gbk.GetBytes(heading[i]).Length;
                    else
                        headingWidth[i] = gbk.GetBytes(childHeading[i - 2]).Length;
                }
                // Data rows are sized and collected without a length check, so each row must fit
                // within childHeading.Length + 2 cells.
                for (int j = 1; j < rows.Length; j++)
                {
                    List<string> row = rows[j].Split(cellSeparator.ToCharArray()).ToList();
                    for (int i = 0; i < row.Count; i++)
                    {
                        int width = gbk.GetBytes(row[i]).Length;
                        if (width > headingWidth[i])
                            headingWidth[i] = width;
                    }
                    data.Add(row);
                }

                WriteTitle(wk, sheet, strTime + filename);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headingWidth.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                // heading[2] groups columns 2 to 4 and heading[3] groups columns 5 to 7.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                // An optional fifth heading spans from column 8 to 8 + (childHeading.Length - 7);
                // with 9 child headings that is columns 8 to 10.
                if (heading.Length > 4)
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (childHeading.Length - 7)));

                IRow headingRow = sheet.CreateRow(1);
                ICellStyle headingStyle = CreateBorderStyle(wk, 10, true, true, true);
                SetCell(headingRow, 0, heading[0], headingStyle);
                sheet.SetColumnWidth(0, (headingWidth[0] + 1) * 256);
                SetCell(headingRow, 1, heading[1], headingStyle);
                sheet.SetColumnWidth(1, (headingWidth[1] + 1) * 256);
                SetCell(headingRow, 2, heading[2], headingStyle);
                SetCell(headingRow, 3, null, headingStyle);
                SetCell(headingRow, 4, null, headingStyle);
                SetCell(headingRow, 5, heading[3], headingStyle);
                SetCell(headingRow, 6, null, headingStyle);
                SetCell(headingRow, 7, null, headingStyle);
                if (heading.Length > 4)
                {
                    SetCell(headingRow, 8, heading[4], headingStyle);
                    if (childHeading.Length > 7)
                    {
                        for (int i = 0; i < childHeading.Length - 7; i++)
                        {
                            SetCell(headingRow, 9 + i, null, headingStyle);
                        }
                    }
                }

                // Cells 0 to 3 of the child row are first created as styled blanks, and child
                // heading i is then written at column i + 2.
                IRow childRow = sheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    SetCell(childRow, i, null, headingStyle);
                }
                // Child columns start at index 2 here because only two leading columns span both
                // heading rows.
                for (int i = 0; i < childHeading.Length; i++)
                {
                    SetCell(childRow, i + 2, childHeading[i], headingStyle);
                    sheet.SetColumnWidth(i + 2, (headingWidth[i + 2] + 1) * 256);
                }
            }
            else if (type == ReportType.OperatorFirstNew || type == ReportType.OperatorInNew)
            {
                //服务能力：两行表头
                twoHeadingRows = true;
                string[] headingParts = rows[0].Split(cellSeparator.ToCharArray());
                string[] heading = headingParts[0].Split(',');
                string[] childHeading = headingParts[1].Split(',');
                // Same two-leading-column layout as the mark report, but with fixed groups, so the
                // sheet expects child columns up to index 9.
                int[] headingWidth = new int[childHeading.Length + 2];
                for (int i = 0; i < childHeading.Length + 2; i++)
                {
                    if (i < 2)
                        headingWidth[i] = gbk.GetBytes(heading[i]).Length;
                    else
                        headingWidth[i] = gbk.GetBytes(childHeading[i - 2]).Length;
                }
                for (int j = 1; j < rows.Length; j++)
                {
                    List<string> row = rows[j].Split(cellSeparator.ToCharArray()).ToList();
                    for (int i = 0; i < row.Count; i++)
                    {
                        int width = gbk.GetBytes(row[i]).Length;
                        if (width > headingWidth[i])
                            headingWidth[i] = width;
                    }
                    data.Add(row);
                }

                WriteTitle(wk, sheet, strTime + filename);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headingWidth.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                // heading[2] spans columns 2 to 4, heading[3] sits alone over column 5, and
                // heading[4] spans columns 6 to 9.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                // These merges are fixed and do not depend on childHeading.Length, unlike the
                // other grouped layouts.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                IRow headingRow = sheet.CreateRow(1);
                ICellStyle headingStyle = CreateBorderStyle(wk, 10, true, true, true);
                SetCell(headingRow, 0, heading[0], headingStyle);
                sheet.SetColumnWidth(0, (headingWidth[0] + 1) * 256);
                SetCell(headingRow, 1, heading[1], headingStyle);
                sheet.SetColumnWidth(1, (headingWidth[1] + 1) * 256);
                SetCell(headingRow, 2, heading[2], headingStyle);
                SetCell(headingRow, 3, null, headingStyle);
                SetCell(headingRow, 4, null, headingStyle);
                SetCell(headingRow, 5, heading[3], headingStyle);
                SetCell(headingRow, 6, heading[4], headingStyle);
                SetCell(headingRow, 7, null, headingStyle);
                SetCell(headingRow, 8, null, headingStyle);
                SetCell(headingRow, 9, null, headingStyle);

                // The child row again starts with styled blanks before the child headings are
                // placed from column 2.
                IRow childRow = sheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    SetCell(childRow, i, null, headingStyle);
                }
                for (int i = 0; i < childHeading.Length; i++)
                {
                    SetCell(childRow, i + 2, childHeading[i], headingStyle);
                    sheet.SetColumnWidth(i + 2, (headingWidth[i + 2] + 1) * 256);
                }
            }
            else if (type == ReportType.KeywordAnalysis)
            {
                //关键词：单行表头
                List<string> heading = rows[0].Split(cellSeparator.ToCharArray()).ToList();
                // Keyword reports use a flat heading, but their data rows are filtered later
                // against the heading count instead of being collected here.
                int[] headingWidth = new int[heading.Count];
                for (int i = 0; i < heading.Count; i++)
                {
                    headingWidth[i] = gbk.GetBytes(heading[i]).Length;
                }
                // Data rows must have exactly one more cell than the heading; that extra leading
                // cell is dropped when writing.
                keywordCount = heading.Count;

                ICellStyle titleStyle = WriteTitle(wk, sheet, strTime + filename);
                IRow titleRow = sheet.GetRow(0);
                // Fills title-row cells 1 through Length-2 with the title style before merging, so
                // those cells carry borders within the merged title.
                for (int i = 1; i < headingWidth.Length - 1; i++)
                {
                    SetCell(titleRow, i, null, titleStyle);
                }
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headingWidth.Length - 1));

                IRow headingRow = sheet.CreateRow(1);
                // Passing false for the last argument keeps the keyword heading horizontally
                // centered but not vertically centered, unlike the 5-argument overload.
                ICellStyle headingStyle = CreateBorderStyle(wk, 10, true, true, false, false);
                for (int i = 0; i < heading.Count; i++)
                {
                    SetCell(headingRow, i, heading[i], headingStyle);
                    sheet.SetColumnWidth(i, (headingWidth[i] + 1) * 256);
                }
            }

            //设置其他的行的数据
            ICellStyle style = CreateBorderStyle(wk, 10, false, false, false, false);
            // Data starts under the title row and either one or two heading rows.
            int firstDataRow = twoHeadingRows ? 3 : 2;
            if (type == ReportType.KeywordAnalysis)
            {
                int rowIndex = 0;
                for (int j = 1; j < rows.Length; j++)
                {
                    List<string> row = rows[j].Split(cellSeparator.ToCharArray()).ToList();
                    // Keyword rows are validated here, because they were never added to data;
                    // mismatched rows are skipped without leaving a gap, since rowIndex only
                    // advances for written rows.
                    if (row.Count != keywordCount + 1)
                        continue;
                    IRow sRow = sheet.CreateRow(rowIndex + firstDataRow);
                    // Starts at cell 1 and writes it to column 0, so the first field of each
                    // keyword row is not output.
                    for (int i = 1; i < row.Count; i++)
                    {
                        SetCell(sRow, i - 1, row[i], style);
                    }
                    rowIndex++;
                }
            }
            else
            {
                // All other report types write the rows collected while sizing columns, in their
                // original order.
                for (int j = 0; j < data.Count; j++)
                {
                    IRow sRow = sheet.CreateRow(j + firstDataRow);
                    for (int i = 0; i < data[j].Count; i++)
                    {
                        SetCell(sRow, i, data[j][i], style);
                    }
                }
            }

            // The workbook is serialized in memory, and ToArray copies the whole buffer regardless
            // of the stream position.
            MemoryStream ms = new MemoryStream();

            wk.Write(ms);

            var by = ms.ToArray();

            return by;
        }

        /// <summary>
        /// Checks the two comma lists in a grouped header; the header must contain the cell
        /// separator, otherwise parts[1] is out of range. For example, "a,b,c,d,e,f" and
        /// "g,h,i,j,k,l" give 6 and 6, which passes a (6, 6) check.
        /// </summary>
        private static bool HasHeaderColumns(string header, string cellSeparator, int firstCount, int secondCount)
        {
            string[] parts = header.Split(cellSeparator.ToCharArray());
            string[] first = parts[0].Split(',');
            string[] second = parts[1].Split(',');
            return first.Length >= firstCount && second.Length >= secondCount;
        }

        /// <summary>
        /// Creates row 0 with a 25-point height, writes the title in cell 0 with a bold, centered
        /// 16-point style, and returns that style so callers can apply it to the other cells being
        /// merged.
        /// </summary>
        private static ICellStyle WriteTitle(IWorkbook wk, ISheet sheet, string title)
        {
            IRow titleRow = sheet.CreateRow(0);
            titleRow.HeightInPoints = 25;
            titleRow.CreateCell(0).SetCellValue(title);
            ICellStyle titleStyle = CreateBorderStyle(wk, 16, true, true, true);
            titleRow.GetCell(0).CellStyle = titleStyle;
            return titleStyle;
        }

        /// <summary>
        /// The 5-argument overload passes horizontalCenter as alignedHeading, so a bold,
        /// horizontally centered 10-point style is also vertically centered even when
        /// verticalCenter is false.
        /// </summary>
        private static ICellStyle CreateBorderStyle(IWorkbook wk, short fontHeight, bool bold, bool horizontalCenter, bool verticalCenter)
        {
            return CreateBorderStyle(wk, fontHeight, bold, horizontalCenter, verticalCenter, horizontalCenter);
        }

        /// <summary>
        /// Each call creates a new style and font in the workbook, with thin borders on all sides
        /// and the Times New Roman face.
        /// </summary>
        private static ICellStyle CreateBorderStyle(IWorkbook wk, short fontHeight, bool bold, bool horizontalCenter, bool verticalCenter, bool alignedHeading)
        {
            ICellStyle sCellStyle = wk.CreateCellStyle();

            if (horizontalCenter)
                sCellStyle.Alignment = HorizontalAlignment.Center;

            // Vertical centering applies if it is requested directly, or if the style is a bold,
            // centered 10-point heading with alignedHeading set.
            if (verticalCenter || (alignedHeading && horizontalCenter && bold && fontHeight == 10))
                sCellStyle.VerticalAlignment = VerticalAlignment.Center;

            sCellStyle.BorderBottom = BorderStyle.Thin;
            sCellStyle.BorderLeft = BorderStyle.Thin;
            sCellStyle.BorderRight = BorderStyle.Thin;
            sCellStyle.BorderTop = BorderStyle.Thin;

            // 设置字体
            IFont font1 = wk.CreateFont();
            // fontHeight is in points, for example 10 for headings and data and 16 for the title.
            font1.FontHeightInPoints = fontHeight;
            // 设置粗体
            if (bold)
                font1.Boldweight = 700;
            font1.FontName = "Times New Roman";
            sCellStyle.SetFont(font1);

            return sCellStyle;
        }

        /// <summary>
        /// Creates the cell at the given column and always applies the style; a null value leaves
        /// the cell blank but still styled, which the heading layouts use to draw borders over
        /// merged ranges.
        /// </summary>
        private static void SetCell(IRow row, int column, string value, ICellStyle style)
        {
            ICell cell = row.CreateCell(column);
            // A null value skips SetCellValue, so the cell keeps no content.
            if (value != null)
                cell.SetCellValue(value);
            cell.CellStyle = style;
        }
        #endregion
    }
}
