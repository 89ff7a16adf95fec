/*
 * Turns a delimited report result string into an .xlsx workbook and returns its bytes, or null
 * when there is nothing to export. The text is split into rows by one control character and into
 * fields by another, and the first row is the header while the rest are data. GenerateReportExcel
 * picks a sheet title for each report type, then builds one of several header layouts: either a
 * single header row, or two header rows where the first groups the second through merged cells.
 * CollectRows gathers data rows and widens column widths measured by GetTextWidth.
 * CreateHeaderStyle supplies the bordered bold styles for the title and header cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Net.HtmlUI;
using LRAnalysis.Code.ReportModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 生成结果信息
        /// </summary>
        /// <param name="reportType">指标编号</param>
        /// <param name="data">结果集</param>
        /// <param name="productName">产品名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GenerateReportExcel(ReportType reportType, string data, string productName)
        {
            // Null, empty or whitespace-only input produces no workbook, so the caller gets null
            // rather than an empty file.
            if (data == null || data.Trim().Length == 0)
            {
                return null;
            }

            // Both separators are single control characters, built by ASCII-decoding one byte
            // each: code 8 between fields and code 27 between rows. The one-byte buffer is reused
            // for the second separator.
            byte[] buffer = new byte[1];
            buffer[0] = 8;
            string fieldSeparator = Encoding.ASCII.GetString(buffer);
            buffer[0] = 27;
            string rowSeparator = Encoding.ASCII.GetString(buffer);

            // RemoveEmptyEntries drops blank rows, such as the one after a trailing row separator,
            // so once the length check passes rows[0] is the first non-empty row and is treated as
            // the header.
            string[] rows = data.Split(rowSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Reached when the data holds nothing but row separators.
            if (rows.Length == 0)
            {
                return null;
            }

            char[] fieldChars = fieldSeparator.ToCharArray();
            string title = "";
            // Filled by CollectRows for every layout except the keyword report, which reads the
            // raw rows directly when it writes data.
            List<List<string>> dataRows = new List<List<string>>();

            // Each report type maps to a title text fetched by resource id. For the chat types and
            // some operator types, the title is set only when IsValidHeader accepts the header
            // row. An empty title aborts the export further down, so this switch also serves as
            // the header check. Types without a case keep the empty title.
            switch (reportType)
            {
                case ReportType.ChatSource:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(2718);
                    break;
                case ReportType.FluxArea:
                    title = GetResourceText(2694);
                    break;
                case ReportType.VoiceSource:
                    title = GetResourceText(3252);
                    break;
                case ReportType.IntegratedArea:
                    title = GetResourceText(3022);
                    break;
                case ReportType.ChatDepartment:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(2742);
                    break;
                case ReportType.ChatArea:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(2742);
                    break;
                case ReportType.ChatTalkPage:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(2742);
                    break;
                case ReportType.FluxSource:
                    title = GetResourceText(2646);
                    break;
                case ReportType.FluxTime:
                    title = GetResourceText(3084);
                    break;
                case ReportType.FluxDomain:
                    title = GetResourceText(2670);
                    break;
                case ReportType.IntegratedTime:
                    title = GetResourceText(3180);
                    break;
                case ReportType.IntegratedSource:
                    title = GetResourceText(2950);
                    break;
                case ReportType.OperatorInNew:
                    if (IsValidHeader(rows[0], fieldChars, 4))
                        title = GetResourceText(2924);
                    break;
                case ReportType.ChatTime:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(3132);
                    break;
                case ReportType.VoiceTime:
                    title = GetResourceText(3228);
                    break;
                case ReportType.OperatorQuality:
                    title = GetResourceText(2816);
                    break;
                case ReportType.OperatorTalkEvaluate:
                    title = GetResourceText(2842);
                    break;
                case ReportType.OperatorFirstNew:
                    if (IsValidHeader(rows[0], fieldChars, 4))
                        title = GetResourceText(2898);
                    break;
                case ReportType.OperatorTalkMark:
                    if (IsValidHeader(rows[0], fieldChars, 4))
                        title = GetResourceText(2868);
                    break;
                case ReportType.VoiceDomain:
                    title = GetResourceText(3276);
                    break;
                case ReportType.IntegratedDepartment:
                    title = GetResourceText(2998);
                    break;
                case ReportType.IntegratedDomain:
                    title = GetResourceText(2974);
                    break;
                case ReportType.VoiceDay:
                    title = GetResourceText(3204);
                    break;
                case ReportType.KeywordAnalysis:
                    title = GetResourceText(3046);
                    break;
                case ReportType.IntegratedDay:
                    title = GetResourceText(3156);
                    break;
                case ReportType.FluxDay:
                    title = GetResourceText(3060);
                    break;
                case ReportType.ChatDay:
                    if (IsValidHeader(rows[0], fieldChars, 6))
                        title = GetResourceText(3108);
                    break;
                default:
                    break;
            }

            // The whole workbook is built in memory and serialized once at the end.
            IWorkbook workbook = new XSSFWorkbook();
            ISheet createdSheet = workbook.CreateSheet(title);
            // GetSheet looks the new sheet up by its name, so sheet and createdSheet refer to the
            // same sheet, and rows below are created through either one.
            ISheet sheet = workbook.GetSheet(title);
            // An empty title means either the report type has no case above or its header check
            // failed. Nothing built so far is returned.
            if (title.Trim().Length == 0)
            {
                return null;
            }

            // hasTwoHeaderRows moves the first data row from sheet row 2 down to row 3.
            // columnCount is read only by the keyword report, to filter its data rows.
            bool hasTwoHeaderRows = false;
            int columnCount = 0;

            // Single-header layout: row 0 is the merged title, row 1 holds one header cell per
            // field, and data starts at row 2.
            if (reportType == ReportType.FluxSource || reportType == ReportType.FluxDomain || reportType == ReportType.FluxArea
                || reportType == ReportType.OperatorQuality || reportType == ReportType.OperatorTalkEvaluate
                || reportType == ReportType.IntegratedSource || reportType == ReportType.IntegratedDomain
                || reportType == ReportType.IntegratedDepartment || reportType == ReportType.IntegratedArea
                || reportType == ReportType.FluxDay || reportType == ReportType.FluxTime
                || reportType == ReportType.IntegratedDay || reportType == ReportType.IntegratedTime
                || reportType == ReportType.VoiceDay || reportType == ReportType.VoiceTime
                || reportType == ReportType.VoiceDomain || reportType == ReportType.VoiceSource)
            {
                List<string> headers = rows[0].Split(fieldChars).ToList();
                int[] widths = new int[headers.Count];
                for (int c = 0; c < headers.Count; c++)
                {
                    widths[c] = GetTextWidth(headers[c]);
                }
                // Passing true drops rows whose field count differs from the header count, so
                // every written row lines up with the headers. Kept rows can only widen the
                // widths.
                CollectRows(rows, fieldChars, widths, dataRows, true);

                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                // The title cell shows the product name directly followed by the report title, in
                // a 25-point-high row.
                titleRow.CreateCell(0).SetCellValue(productName + title);
                titleRow.GetCell(0).CellStyle = CreateHeaderStyle(workbook, 16, true);
                // The title is merged across every column: with 5 headers, that is columns 0 to 4
                // of row 0.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, widths.Length - 1));

                IRow headerRow = createdSheet.CreateRow(1);
                ICellStyle headerStyle = CreateHeaderStyle(workbook, 10, false);
                for (int c = 0; c < headers.Count; c++)
                {
                    headerRow.CreateCell(c).SetCellValue(FormatHeaderText(headers[c]));
                    headerRow.GetCell(c).CellStyle = headerStyle;
                    // SetColumnWidth takes units of 1/256 of a character width. A widest text of 8
                    // width units gives (8 + 1) * 256 = 2304, which leaves one character of
                    // padding.
                    sheet.SetColumnWidth(c, (widths[c] + 1) * 256);
                }
            }
            else if (reportType == ReportType.ChatSource || reportType == ReportType.ChatTalkPage
                || reportType == ReportType.ChatArea || reportType == ReportType.ChatDepartment
                || reportType == ReportType.ChatDay || reportType == ReportType.ChatTime)
            {
                // Chat layout: the header row holds two comma lists joined by the field separator.
                // The first four top headers span rows 1 and 2 over columns 0 to 3. Top headers 4,
                // 5 and 6 each head a group of sub headers in row 2, starting at column 4.
                hasTwoHeaderRows = true;
                string[] headerParts = rows[0].Split(fieldChars);
                string[] topHeaders = headerParts[0].Split(',');
                string[] subHeaders = headerParts[1].Split(',');
                // One width per final column: four come from the top headers, then one per sub
                // header. With 9 sub headers, the sheet spans columns 0 to 12.
                int[] widths = new int[subHeaders.Length + 4];
                for (int c = 0; c < widths.Length; c++)
                {
                    widths[c] = GetTextWidth(c < 4 ? topHeaders[c] : subHeaders[c - 4]);
                }
                // Passing false keeps every data row whatever its field count. Since widths is
                // indexed by field position, each row is expected to have no more fields than
                // widths has entries.
                CollectRows(rows, fieldChars, widths, dataRows, false);

                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                titleRow.CreateCell(0).SetCellValue(productName + title);
                titleRow.GetCell(0).CellStyle = CreateHeaderStyle(workbook, 16, true);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, widths.Length - 1));
                // Columns 0 to 3 are merged vertically across both header rows. Columns 4 to 6 and
                // 7 to 9 are merged horizontally in row 1 to hold the fifth and sixth top headers.
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                if (topHeaders.Length > 6)
                {
                    // The third group runs from column 10 to the last column. With 9 sub headers
                    // that is 10 + (9 - 7) = 12, which matches widths.Length - 1.
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (subHeaders.Length - 7)));
                }

                IRow headerRow = createdSheet.CreateRow(1);
                ICellStyle headerStyle = CreateHeaderStyle(workbook, 10, true);
                for (int c = 0; c < 4; c++)
                {
                    headerRow.CreateCell(c).SetCellValue(topHeaders[c]);
                    headerRow.GetCell(c).CellStyle = headerStyle;
                    sheet.SetColumnWidth(c, (widths[c] + 1) * 256);
                }
                // Only the first cell of each merged group receives text. The others are created
                // blank with the same style, so borders are drawn on every cell the merge covers.
                headerRow.CreateCell(4).SetCellValue(topHeaders[4]);
                headerRow.GetCell(4).CellStyle = headerStyle;
                headerRow.CreateCell(5);
                headerRow.GetCell(5).CellStyle = headerStyle;
                headerRow.CreateCell(6);
                headerRow.GetCell(6).CellStyle = headerStyle;
                headerRow.CreateCell(7).SetCellValue(topHeaders[5]);
                headerRow.GetCell(7).CellStyle = headerStyle;
                headerRow.CreateCell(8);
                headerRow.GetCell(8).CellStyle = headerStyle;
                headerRow.CreateCell(9);
                headerRow.GetCell(9).CellStyle = headerStyle;
                if (topHeaders.Length > 6)
                {
                    headerRow.CreateCell(10).SetCellValue(topHeaders[6]);
                    headerRow.GetCell(10).CellStyle = headerStyle;
                    // Creates the styled blank cells from column 11 onward inside the third group.
                    // With 9 sub headers the loop runs c = 0 and 1, covering columns 11 and 12.
                    if (subHeaders.Length > 7)
                    {
                        for (int c = 0; c < subHeaders.Length - 7; c++)
                        {
                            headerRow.CreateCell(11 + c);
                            headerRow.GetCell(11 + c).CellStyle = headerStyle;
                        }
                    }
                }

                // Row 2 gets blank styled cells under the vertically merged columns 0 to 3, then
                // the sub header texts from column 4 onward, whose column widths are set here.
                IRow subHeaderRow = createdSheet.CreateRow(2);
                for (int c = 0; c < 4; c++)
                {
                    subHeaderRow.CreateCell(c);
                    subHeaderRow.GetCell(c).CellStyle = headerStyle;
                }
                for (int c = 0; c < subHeaders.Length; c++)
                {
                    int column = c + 4;
                    subHeaderRow.CreateCell(column).SetCellValue(subHeaders[c]);
                    subHeaderRow.GetCell(column).CellStyle = headerStyle;
                    sheet.SetColumnWidth(column, (widths[column] + 1) * 256);
                }
            }
            else if (reportType == ReportType.OperatorTalkMark)
            {
                // Talk mark layout: like the chat layout but with two leading columns. Sub headers
                // therefore start at column 2, and the groups sit at columns 2 to 4, 5 to 7, and 8
                // onward.
                hasTwoHeaderRows = true;
                string[] headerParts = rows[0].Split(fieldChars);
                string[] topHeaders = headerParts[0].Split(',');
                string[] subHeaders = headerParts[1].Split(',');
                int[] widths = new int[subHeaders.Length + 2];
                for (int c = 0; c < widths.Length; c++)
                {
                    widths[c] = GetTextWidth(c < 2 ? topHeaders[c] : subHeaders[c - 2]);
                }
                CollectRows(rows, fieldChars, widths, dataRows, false);

                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                titleRow.CreateCell(0).SetCellValue(productName + title);
                titleRow.GetCell(0).CellStyle = CreateHeaderStyle(workbook, 16, true);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, widths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                if (topHeaders.Length > 4)
                {
                    // With 9 sub headers the columns run 0 to 10, and the third group spans 8 to 8
                    // + (9 - 7) = 10.
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (subHeaders.Length - 7)));
                }

                IRow headerRow = createdSheet.CreateRow(1);
                ICellStyle headerStyle = CreateHeaderStyle(workbook, 10, true);
                headerRow.CreateCell(0).SetCellValue(topHeaders[0]);
                headerRow.GetCell(0).CellStyle = headerStyle;
                sheet.SetColumnWidth(0, (widths[0] + 1) * 256);
                headerRow.CreateCell(1).SetCellValue(topHeaders[1]);
                headerRow.GetCell(1).CellStyle = headerStyle;
                sheet.SetColumnWidth(1, (widths[1] + 1) * 256);
                headerRow.CreateCell(2).SetCellValue(topHeaders[2]);
                headerRow.GetCell(2).CellStyle = headerStyle;
                headerRow.CreateCell(3);
                headerRow.GetCell(3).CellStyle = headerStyle;
                headerRow.CreateCell(4);
                headerRow.GetCell(4).CellStyle = headerStyle;
                headerRow.CreateCell(5).SetCellValue(topHeaders[3]);
                headerRow.GetCell(5).CellStyle = headerStyle;
                headerRow.CreateCell(6);
                headerRow.GetCell(6).CellStyle = headerStyle;
                headerRow.CreateCell(7);
                headerRow.GetCell(7).CellStyle = headerStyle;
                if (topHeaders.Length > 4)
                {
                    headerRow.CreateCell(8).SetCellValue(topHeaders[4]);
                    headerRow.GetCell(8).CellStyle = headerStyle;
                    if (subHeaders.Length > 7)
                    {
                        for (int c = 0; c < subHeaders.Length - 7; c++)
                        {
                            headerRow.CreateCell(9 + c);
                            headerRow.GetCell(9 + c).CellStyle = headerStyle;
                        }
                    }
                }

                IRow subHeaderRow = createdSheet.CreateRow(2);
                // Styles columns 0 to 3 as blanks. The next loop then creates columns 2 and 3
                // again with sub header text, because sub headers start at column 2 in this
                // layout.
                for (int c = 0; c < 4; c++)
                {
                    subHeaderRow.CreateCell(c);
                    subHeaderRow.GetCell(c).CellStyle = headerStyle;
                }
                for (int c = 0; c < subHeaders.Length; c++)
                {
                    int column = c + 2;
                    subHeaderRow.CreateCell(column).SetCellValue(subHeaders[c]);
                    subHeaderRow.GetCell(column).CellStyle = headerStyle;
                    sheet.SetColumnWidth(column, (widths[column] + 1) * 256);
                }
            }
            else if (reportType == ReportType.OperatorFirstNew || reportType == ReportType.OperatorInNew)
            {
                // New-operator layout: two leading columns span both header rows. Row 1 then
                // groups columns 2 to 4 under the third top header, column 5 under the fourth, and
                // columns 6 to 9 under the fifth. These merges are fixed and end at column 9
                // whatever the sub header count.
                hasTwoHeaderRows = true;
                string[] headerParts = rows[0].Split(fieldChars);
                string[] topHeaders = headerParts[0].Split(',');
                string[] subHeaders = headerParts[1].Split(',');
                int[] widths = new int[subHeaders.Length + 2];
                for (int c = 0; c < widths.Length; c++)
                {
                    widths[c] = GetTextWidth(c < 2 ? topHeaders[c] : subHeaders[c - 2]);
                }
                CollectRows(rows, fieldChars, widths, dataRows, false);

                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                titleRow.CreateCell(0).SetCellValue(productName + title);
                titleRow.GetCell(0).CellStyle = CreateHeaderStyle(workbook, 16, true);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, widths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                IRow headerRow = createdSheet.CreateRow(1);
                ICellStyle headerStyle = CreateHeaderStyle(workbook, 10, true);
                headerRow.CreateCell(0).SetCellValue(topHeaders[0]);
                headerRow.GetCell(0).CellStyle = headerStyle;
                sheet.SetColumnWidth(0, (widths[0] + 1) * 256);
                headerRow.CreateCell(1).SetCellValue(topHeaders[1]);
                headerRow.GetCell(1).CellStyle = headerStyle;
                sheet.SetColumnWidth(1, (widths[1] + 1) * 256);
                headerRow.CreateCell(2).SetCellValue(topHeaders[2]);
                headerRow.GetCell(2).CellStyle = headerStyle;
                headerRow.CreateCell(3);
                headerRow.GetCell(3).CellStyle = headerStyle;
                headerRow.CreateCell(4);
                headerRow.GetCell(4).CellStyle = headerStyle;
                headerRow.CreateCell(5).SetCellValue(topHeaders[3]);
                headerRow.GetCell(5).CellStyle = headerStyle;
                headerRow.CreateCell(6).SetCellValue(topHeaders[4]);
                headerRow.GetCell(6).CellStyle = headerStyle;
                headerRow.CreateCell(7);
                headerRow.GetCell(7).CellStyle = headerStyle;
                headerRow.CreateCell(8);
                headerRow.GetCell(8).CellStyle = headerStyle;
                headerRow.CreateCell(9);
                headerRow.GetCell(9).CellStyle = headerStyle;

                // As in the talk mark layout, blank cells 2 and 3 are created again by the
                // following loop, which writes sub headers from column 2.
                IRow subHeaderRow = createdSheet.CreateRow(2);
                for (int c = 0; c < 4; c++)
                {
                    subHeaderRow.CreateCell(c);
                    subHeaderRow.GetCell(c).CellStyle = headerStyle;
                }
                for (int c = 0; c < subHeaders.Length; c++)
                {
                    int column = c + 2;
                    subHeaderRow.CreateCell(column).SetCellValue(subHeaders[c]);
                    subHeaderRow.GetCell(column).CellStyle = headerStyle;
                    sheet.SetColumnWidth(column, (widths[column] + 1) * 256);
                }
            }
            else if (reportType == ReportType.KeywordAnalysis)
            {
                // Keyword layout: a single header row like the first layout. Data rows are not
                // collected here, so column widths come from the header text alone.
                List<string> headers = rows[0].Split(fieldChars).ToList();
                int[] widths = new int[headers.Count];
                for (int c = 0; c < headers.Count; c++)
                {
                    widths[c] = GetTextWidth(headers[c]);
                }
                // Kept so the data loop below accepts only rows that have exactly one more field
                // than the header.
                columnCount = headers.Count;

                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                titleRow.CreateCell(0).SetCellValue(productName + title);
                ICellStyle titleStyle = CreateHeaderStyle(workbook, 16, true);
                titleRow.GetCell(0).CellStyle = titleStyle;
                // Styled blank cells fill the title row from column 1 up to, but not including,
                // the last column, before the row is merged.
                for (int c = 1; c < widths.Length - 1; c++)
                {
                    titleRow.CreateCell(c);
                    titleRow.GetCell(c).CellStyle = titleStyle;
                }
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, widths.Length - 1));

                IRow headerRow = createdSheet.CreateRow(1);
                ICellStyle headerStyle = CreateHeaderStyle(workbook, 10, false);
                for (int c = 0; c < headers.Count; c++)
                {
                    headerRow.CreateCell(c).SetCellValue(FormatHeaderText(headers[c]));
                    headerRow.GetCell(c).CellStyle = headerStyle;
                    sheet.SetColumnWidth(c, (widths[c] + 1) * 256);
                }
            }

            // Every data cell shares one thin-bordered style with a 10-point font. Unlike the
            // header styles it is neither bold nor centered, and it uses the same resource font
            // name.
            ICellStyle dataStyle = workbook.CreateCellStyle();
            dataStyle.BorderBottom = BorderStyle.Thin;
            dataStyle.BorderLeft = BorderStyle.Thin;
            dataStyle.BorderRight = BorderStyle.Thin;
            dataStyle.BorderTop = BorderStyle.Thin;
            IFont dataFont = workbook.CreateFont();
            dataFont.FontHeightInPoints = 10;
            dataFont.FontName = GetResourceText(5718);
            dataStyle.SetFont(dataFont);

            if (reportType == ReportType.KeywordAnalysis)
            {
                if (rows.Length > 1)
                {
                    int rowIndex = 0;
                    for (int r = 1; r < rows.Length; r++)
                    {
                        List<string> cells = rows[r].Split(fieldChars).ToList();
                        // Each accepted row carries a leading extra field that is not written.
                        // With a 5-column header, a 6-field row puts fields 1 to 5 into columns 0
                        // to 4. Rows of any other length are skipped.
                        if (cells.Count != columnCount + 1)
                        {
                            continue;
                        }
                        // rowIndex counts only written rows, so skipped rows leave no gaps.
                        // hasTwoHeaderRows stays false for this report, so writing starts at row
                        // 2.
                        IRow row = sheet.CreateRow(rowIndex + (hasTwoHeaderRows ? 3 : 2));
                        for (int c = 1; c < cells.Count; c++)
                        {
                            row.CreateCell(c - 1).SetCellValue(cells[c]);
                            row.GetCell(c - 1).CellStyle = dataStyle;
                        }
                        rowIndex++;
                    }
                }
            }
            else
            {
                for (int r = 0; r < dataRows.Count; r++)
                {
                    // Data starts just below the header rows: row 2 for single-header layouts and
                    // row 3 for two-header layouts. Each row writes as many text cells as it has
                    // fields.
                    IRow row = sheet.CreateRow(r + (hasTwoHeaderRows ? 3 : 2));
                    for (int c = 0; c < dataRows[r].Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(dataRows[r][c]);
                        row.GetCell(c).CellStyle = dataStyle;
                    }
                }
            }

            // The workbook is serialized into memory and its bytes are returned. The stream is
            // disposed when the method returns.
            using (MemoryStream stream = new MemoryStream())
            {
                workbook.Write(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The header row must contain a field separator: part 0 is the comma list of top headers,
        /// and part 1 is the comma list of sub headers. It is valid when there are at least
        /// minTopCount top headers and at least 6 sub headers. For example, six comma-separated
        /// names, the field separator, then six more pass with minTopCount 6.
        /// </summary>
        private static bool IsValidHeader(string headerRow, char[] separator, int minTopCount)
        {
            string[] parts = headerRow.Split(separator);
            string[] topHeaders = parts[0].Split(',');
            string[] subHeaders = parts[1].Split(',');
            return topHeaders.Length >= minTopCount && subHeaders.Length >= 6;
        }

        /// <summary>
        /// Walks every row after the header, splits it into fields and appends it to dataRows. For
        /// each field c it raises widths[c] when the field is wider, so widths ends as the
        /// per-column maximum of the header and data widths. With skipMismatched, rows whose field
        /// count differs from widths.Length are left out entirely.
        /// </summary>
        private static void CollectRows(string[] rows, char[] separator, int[] widths, List<List<string>> dataRows, bool skipMismatched)
        {
            for (int r = 1; r < rows.Length; r++)
            {
                List<string> cells = rows[r].Split(separator).ToList();
                if (skipMismatched && cells.Count != widths.Length)
                {
                    continue;
                }
                for (int c = 0; c < cells.Count; c++)
                {
                    int width = GetTextWidth(cells[c]);
                    if (width > widths[c])
                    {
                        widths[c] = width;
                    }
                }
                dataRows.Add(cells);
            }
        }

        /// <summary>
        /// Width is the byte count of the text in code page 936, so a character encoded in two
        /// bytes counts as two units. The result feeds SetColumnWidth through (width + 1) * 256.
        /// </summary>
        private static int GetTextWidth(string text)
        {
            return Encoding.GetEncoding(936).GetBytes(text).Length;
        }

        /// <summary>
        /// Each call adds a new style and a new font to the workbook. The style is centered
        /// horizontally, centered vertically only when asked, thin-bordered on all four sides and
        /// bold, at the given point size. The font name comes from the same resource text as the
        /// data cells. Callers build one style for the title and one per header layout, then reuse
        /// it across cells.
        /// </summary>
        private ICellStyle CreateHeaderStyle(IWorkbook workbook, short fontSize, bool verticalCenter)
        {
            ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = HorizontalAlignment.Center;
            if (verticalCenter)
            {
                style.VerticalAlignment = VerticalAlignment.Center;
            }
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = fontSize;
            font.Boldweight = (short)FontBoldWeight.Bold;
            font.FontName = GetResourceText(5718);
            style.SetFont(font);
            return style;
        }
    }
}
