/*
 * Converts a report delivered as one delimited string into an xlsx workbook using NPOI, and
 * returns the workbook's bytes. CreateReportWorkbook splits the text into rows and cells and
 * treats the first row as the header. From the report type it picks a sheet name and one of
 * several header layouts: a single header row, a two-row grouped header for chat reports, two
 * variants for operator reports, or a keyword layout that drops each data row's leading cell.
 * Column widths start from the header text, CollectDataRows widens them while scanning data, and
 * GetTextWidth measures them in bytes. Each laid-out sheet gets a merged title in row 0, headers
 * in row 1 (and 2), then data rows, all styled through the shared style helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using LRAnalysis.Code.ReportModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace LRAnalysis
{
    public class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// Turns one report's text into an xlsx file and returns its bytes. It returns null when
        /// the text is blank, yields no rows, or the chosen sheet name is blank. reportType selects
        /// both the sheet name and the layout, and dt is prefixed to the sheet name to form the
        /// title written in row 0. The first non-empty text row is the header and every later row
        /// is data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] CreateReportWorkbook(ReportType reportType, string reportData, string dt)
        {
            // Whitespace-only input counts as empty, so callers receive null rather than an empty
            // workbook.
            if (reportData == null || reportData.Trim().Length == 0)
            {
                return null;
            }

            // Cells are separated by the control character with code 8 and rows by the one with
            // code 27. ASCII decoding turns each single byte into one char, so each separator is a
            // one-character string.
            byte[] separatorBytes = new byte[1];
            separatorBytes[0] = 8;
            string cellSeparator = Encoding.ASCII.GetString(separatorBytes);
            separatorBytes[0] = 27;
            string rowSeparator = Encoding.ASCII.GetString(separatorBytes);
            // RemoveEmptyEntries drops blank rows, including the one left by a trailing row
            // separator, so rows[0] is the first non-empty row.
            string[] rows = reportData.Split(rowSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0)
            {
                return null;
            }

            string sheetName = "";
            List<List<string>> dataRows = new List<List<string>>();
            // Chooses the sheet name per report type. For the chat types and the operator mark/new
            // types, the name is set only when the header passes HasHeaderColumns: six top and six
            // sub headers for chat, four top and six sub for operator. Otherwise sheetName keeps
            // its initial value.
            switch (reportType)
            {
                case ReportType.VoiceSource:
                    sheetName = "";
                    break;
                case ReportType.ChatTalkPage:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.ChatTime:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.FluxDay:
                    sheetName = "";
                    break;
                case ReportType.OperatorTalkEvaluate:
                    sheetName = "";
                    break;
                case ReportType.VoiceDomain:
                    sheetName = "";
                    break;
                case ReportType.IntegratedSource:
                    sheetName = "";
                    break;
                case ReportType.IntegratedDepartment:
                    sheetName = "";
                    break;
                case ReportType.ChatDepartment:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.OperatorTalkMark:
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.ChatArea:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.FluxTime:
                    sheetName = "";
                    break;
                case ReportType.OperatorInNew:
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.IntegratedArea:
                    sheetName = "";
                    break;
                case ReportType.FluxDomain:
                    sheetName = "";
                    break;
                case ReportType.VoiceDay:
                    sheetName = "";
                    break;
                case ReportType.IntegratedTime:
                    sheetName = "";
                    break;
                case ReportType.KeywordAnalysis:
                    sheetName = "";
                    break;
                case ReportType.VoiceTime:
                    sheetName = "";
                    break;
                case ReportType.IntegratedDay:
                    sheetName = "";
                    break;
                case ReportType.FluxSource:
                    sheetName = "";
                    break;
                case ReportType.OperatorQuality:
                    sheetName = "";
                    break;
                case ReportType.OperatorFirstNew:
                    if (HasHeaderColumns(rows[0], cellSeparator, 4, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.FluxArea:
                    sheetName = "";
                    break;
                case ReportType.IntegratedDomain:
                    sheetName = "";
                    break;
                case ReportType.ChatSource:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
                case ReportType.ChatDay:
                    if (HasHeaderColumns(rows[0], cellSeparator, 6, 6))
                    {
                        sheetName = "";
                    }
                    break;
            }

            // The sheet is created before the name check, so rejecting the name only discards an
            // in-memory workbook; nothing has been written anywhere yet.
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(sheetName);
            // A blank sheet name ends the export with null.
            if (sheetName.Trim().Length == 0)
            {
                return null;
            }

            // hasTwoHeaderRows moves the first data row from sheet row 2 to row 3. rowLength is
            // read only by the keyword layout, where it validates data rows.
            bool hasTwoHeaderRows = false;
            int rowLength = 0;
            // Single-header layout: each cell of the text header maps to one column. Data rows
            // whose cell count differs are dropped, so they cannot index past columnWidths.
            if (IsSingleHeaderReport(reportType))
            {
                // Widths start at the header widths; CollectDataRows then raises each one to the
                // widest data value in its column.
                List<string> headerCells = rows[0].Split(cellSeparator.ToCharArray()).ToList();
                int[] columnWidths = new int[headerCells.Count];
                for (int i = 0; i < headerCells.Count; i++)
                {
                    columnWidths[i] = GetTextWidth(headerCells[i]);
                }
                CollectDataRows(rows, cellSeparator, columnWidths, dataRows, true);

                CreateTitleRow(workbook, sheet, dt + sheetName);
                // The title in row 0 is merged across every column, so the header must fix the
                // column count before the merge.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));

                IRow headerRow = sheet.CreateRow(1);
                ICellStyle headerStyle = CreateBorderedStyle(workbook, true, false, 10, true);
                for (int i = 0; i < headerCells.Count; i++)
                {
                    CreateStyledCell(headerRow, i, headerStyle).SetCellValue(headerCells[i].Trim());
                    // NPOI column widths are in 1/256 of a character, and one character of padding
                    // is added. A 4-byte header with no wider data gives (4+1)*256 = 1280.
                    sheet.SetColumnWidth(i, (columnWidths[i] + 1) * 256);
                }
            }
            else if (IsChatReport(reportType))
            {
                // Chat layout: the header text holds two comma-separated lists divided by the cell
                // separator. Top headers 0–3 each span rows 1–2 in columns 0–3. Top headers 4 and
                // 5 span columns 4–6 and 7–9, and an optional top header 6 spans from column 10 to
                // the last column. Sub headers fill row 2 starting at column 4.
                hasTwoHeaderRows = true;
                string[] headerLines = rows[0].Split(cellSeparator.ToCharArray());
                string[] topHeaders = headerLines[0].Split(',');
                string[] subHeaders = headerLines[1].Split(',');
                // The column count is four fixed columns plus one per sub header; for example, 9
                // sub headers give 13 columns (0–12).
                int[] columnWidths = new int[subHeaders.Length + 4];
                for (int i = 0; i < subHeaders.Length + 4; i++)
                {
                    columnWidths[i] = GetTextWidth(i < 4 ? topHeaders[i] : subHeaders[i - 4]);
                }
                // skipMismatchedRows is false here, so every data row is kept. Because j indexes
                // columnWidths, a data row must not have more cells than there are columns.
                CollectDataRows(rows, cellSeparator, columnWidths, dataRows, false);

                CreateTitleRow(workbook, sheet, dt + sheetName);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                // With 9 sub headers, the optional group spans columns 10 to 10+(9-7)=12, which is
                // the last column.
                if (topHeaders.Length > 6)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (subHeaders.Length - 7)));
                }

                IRow headerRow = sheet.CreateRow(1);
                ICellStyle headerStyle = CreateBorderedStyle(workbook, true, true, 10, true);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(headerRow, i, headerStyle).SetCellValue(topHeaders[i]);
                    sheet.SetColumnWidth(i, (columnWidths[i] + 1) * 256);
                }
                // Cells inside a merged range are still created with the header style so borders
                // show across the whole merged area; only the first cell of each range receives
                // text.
                CreateStyledCell(headerRow, 4, headerStyle).SetCellValue(topHeaders[4]);
                CreateStyledCell(headerRow, 5, headerStyle);
                CreateStyledCell(headerRow, 6, headerStyle);
                CreateStyledCell(headerRow, 7, headerStyle).SetCellValue(topHeaders[5]);
                CreateStyledCell(headerRow, 8, headerStyle);
                CreateStyledCell(headerRow, 9, headerStyle);
                if (topHeaders.Length > 6)
                {
                    CreateStyledCell(headerRow, 10, headerStyle).SetCellValue(topHeaders[6]);
                    if (subHeaders.Length > 7)
                    {
                        // Sub headers beyond the seventh get extra styled blanks from column 11
                        // onward, so the optional merged group is bordered to its end.
                        for (int i = 0; i < subHeaders.Length - 7; i++)
                        {
                            CreateStyledCell(headerRow, 11 + i, headerStyle);
                        }
                    }
                }

                IRow subHeaderRow = sheet.CreateRow(2);
                // Columns 0–3 in row 2 are the lower halves of the vertically merged fixed
                // headers, so they receive only a style.
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(subHeaderRow, i, headerStyle);
                }
                for (int i = 0; i < subHeaders.Length; i++)
                {
                    CreateStyledCell(subHeaderRow, i + 4, headerStyle).SetCellValue(subHeaders[i]);
                    sheet.SetColumnWidth(i + 4, (columnWidths[i + 4] + 1) * 256);
                }
            }
            else if (reportType == ReportType.OperatorTalkMark)
            {
                // Operator mark layout: two fixed columns (0 and 1) span rows 1–2. Top headers 2
                // and 3 span columns 2–4 and 5–7, and an optional top header 4 spans from column 8
                // onward. Sub headers fill row 2 starting at column 2.
                hasTwoHeaderRows = true;
                string[] headerLines = rows[0].Split(cellSeparator.ToCharArray());
                string[] topHeaders = headerLines[0].Split(',');
                string[] subHeaders = headerLines[1].Split(',');
                int[] columnWidths = new int[subHeaders.Length + 2];
                for (int i = 0; i < subHeaders.Length + 2; i++)
                {
                    columnWidths[i] = GetTextWidth(i < 2 ? topHeaders[i] : subHeaders[i - 2]);
                }
                CollectDataRows(rows, cellSeparator, columnWidths, dataRows, false);

                CreateTitleRow(workbook, sheet, dt + sheetName);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                if (topHeaders.Length > 4)
                {
                    // With 8 sub headers there are 10 columns (0–9), and the optional group spans
                    // 8 to 8+(8-7)=9.
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (subHeaders.Length - 7)));
                }

                IRow headerRow = sheet.CreateRow(1);
                ICellStyle headerStyle = CreateBorderedStyle(workbook, true, true, 10, true);
                CreateStyledCell(headerRow, 0, headerStyle).SetCellValue(topHeaders[0]);
                sheet.SetColumnWidth(0, (columnWidths[0] + 1) * 256);
                CreateStyledCell(headerRow, 1, headerStyle).SetCellValue(topHeaders[1]);
                sheet.SetColumnWidth(1, (columnWidths[1] + 1) * 256);
                CreateStyledCell(headerRow, 2, headerStyle).SetCellValue(topHeaders[2]);
                CreateStyledCell(headerRow, 3, headerStyle);
                CreateStyledCell(headerRow, 4, headerStyle);
                CreateStyledCell(headerRow, 5, headerStyle).SetCellValue(topHeaders[3]);
                CreateStyledCell(headerRow, 6, headerStyle);
                CreateStyledCell(headerRow, 7, headerStyle);
                if (topHeaders.Length > 4)
                {
                    CreateStyledCell(headerRow, 8, headerStyle).SetCellValue(topHeaders[4]);
                    if (subHeaders.Length > 7)
                    {
                        for (int i = 0; i < subHeaders.Length - 7; i++)
                        {
                            CreateStyledCell(headerRow, 9 + i, headerStyle);
                        }
                    }
                }

                IRow subHeaderRow = sheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(subHeaderRow, i, headerStyle);
                }
                for (int i = 0; i < subHeaders.Length; i++)
                {
                    CreateStyledCell(subHeaderRow, i + 2, headerStyle).SetCellValue(subHeaders[i]);
                    sheet.SetColumnWidth(i + 2, (columnWidths[i + 2] + 1) * 256);
                }
            }
            else if (reportType == ReportType.OperatorFirstNew || reportType == ReportType.OperatorInNew)
            {
                // Operator first/in layout: the same two fixed columns, followed by groups at
                // columns 2–4, column 5 alone, and columns 6–9, holding top headers 2, 3 and 4.
                // This layout has no optional group depending on the header count.
                hasTwoHeaderRows = true;
                string[] headerLines = rows[0].Split(cellSeparator.ToCharArray());
                string[] topHeaders = headerLines[0].Split(',');
                string[] subHeaders = headerLines[1].Split(',');
                int[] columnWidths = new int[subHeaders.Length + 2];
                for (int i = 0; i < subHeaders.Length + 2; i++)
                {
                    columnWidths[i] = GetTextWidth(i < 2 ? topHeaders[i] : subHeaders[i - 2]);
                }
                CollectDataRows(rows, cellSeparator, columnWidths, dataRows, false);

                CreateTitleRow(workbook, sheet, dt + sheetName);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                IRow headerRow = sheet.CreateRow(1);
                ICellStyle headerStyle = CreateBorderedStyle(workbook, true, true, 10, true);
                CreateStyledCell(headerRow, 0, headerStyle).SetCellValue(topHeaders[0]);
                sheet.SetColumnWidth(0, (columnWidths[0] + 1) * 256);
                CreateStyledCell(headerRow, 1, headerStyle).SetCellValue(topHeaders[1]);
                sheet.SetColumnWidth(1, (columnWidths[1] + 1) * 256);
                CreateStyledCell(headerRow, 2, headerStyle).SetCellValue(topHeaders[2]);
                CreateStyledCell(headerRow, 3, headerStyle);
                CreateStyledCell(headerRow, 4, headerStyle);
                CreateStyledCell(headerRow, 5, headerStyle).SetCellValue(topHeaders[3]);
                CreateStyledCell(headerRow, 6, headerStyle).SetCellValue(topHeaders[4]);
                CreateStyledCell(headerRow, 7, headerStyle);
                CreateStyledCell(headerRow, 8, headerStyle);
                CreateStyledCell(headerRow, 9, headerStyle);

                IRow subHeaderRow = sheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(subHeaderRow, i, headerStyle);
                }
                for (int i = 0; i < subHeaders.Length; i++)
                {
                    // Sub headers start at column 2, after the two fixed columns, and also set
                    // those columns' widths.
                    CreateStyledCell(subHeaderRow, i + 2, headerStyle).SetCellValue(subHeaders[i]);
                    sheet.SetColumnWidth(i + 2, (columnWidths[i + 2] + 1) * 256);
                }
            }
            else if (reportType == ReportType.KeywordAnalysis)
            {
                // Keyword layout: a single header row as in the single-header layout, but widths
                // come from the header alone because data rows are not collected here.
                List<string> headerCells = rows[0].Split(cellSeparator.ToCharArray()).ToList();
                int[] columnWidths = new int[headerCells.Count];
                for (int i = 0; i < headerCells.Count; i++)
                {
                    columnWidths[i] = GetTextWidth(headerCells[i]);
                }
                // rowLength records the header cell count; a data row is accepted only when it has
                // exactly one more cell than this.
                rowLength = headerCells.Count;

                // The title cell's style is copied onto title-row cells from column 1 up to the
                // second-to-last before merging, so the merged title area carries the same
                // borders.
                IRow titleRow = CreateTitleRow(workbook, sheet, dt + sheetName);
                ICellStyle titleStyle = titleRow.GetCell(0).CellStyle;
                for (int i = 1; i < columnWidths.Length - 1; i++)
                {
                    CreateStyledCell(titleRow, i, titleStyle);
                }
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));

                IRow headerRow = sheet.CreateRow(1);
                ICellStyle headerStyle = CreateBorderedStyle(workbook, true, false, 10, true);
                for (int i = 0; i < headerCells.Count; i++)
                {
                    CreateStyledCell(headerRow, i, headerStyle).SetCellValue(headerCells[i].Trim());
                    sheet.SetColumnWidth(i, (columnWidths[i] + 1) * 256);
                }
            }

            // One plain, non-bold bordered style is created once and shared by every data cell.
            ICellStyle dataStyle = CreateBorderedStyle(workbook, false, false, 10, false);
            if (reportType == ReportType.KeywordAnalysis)
            {
                // rowIndex counts only accepted rows, so skipped text rows leave no gaps in the
                // sheet. With a three-column header, a four-cell row is written to columns 0–2
                // from its cells 1–3, while a three-cell row is skipped.
                int rowIndex = 0;
                for (int i = 1; i < rows.Length; i++)
                {
                    List<string> cells = rows[i].Split(cellSeparator.ToCharArray()).ToList();
                    if (cells.Count != rowLength + 1)
                    {
                        continue;
                    }
                    IRow dataRow = sheet.CreateRow(rowIndex + (hasTwoHeaderRows ? 3 : 2));
                    for (int j = 1; j < cells.Count; j++)
                    {
                        CreateStyledCell(dataRow, j - 1, dataStyle).SetCellValue(cells[j]);
                    }
                    rowIndex++;
                }
            }
            else
            {
                // Other layouts write the rows gathered by CollectDataRows in text order, starting
                // under the last header row.
                for (int i = 0; i < dataRows.Count; i++)
                {
                    IRow dataRow = sheet.CreateRow(i + (hasTwoHeaderRows ? 3 : 2));
                    for (int j = 0; j < dataRows[i].Count; j++)
                    {
                        CreateStyledCell(dataRow, j, dataStyle).SetCellValue(dataRows[i][j]);
                    }
                }
            }

            // The workbook is serialized as xlsx into memory, and the stream's bytes are returned.
            MemoryStream stream = new MemoryStream();
            workbook.Write(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// Lists the report types laid out with one header row and one column per header cell.
        /// </summary>
        private static bool IsSingleHeaderReport(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.FluxSource:
                case ReportType.FluxDomain:
                case ReportType.FluxArea:
                case ReportType.OperatorQuality:
                case ReportType.OperatorTalkEvaluate:
                case ReportType.IntegratedSource:
                case ReportType.IntegratedDomain:
                case ReportType.IntegratedDepartment:
                case ReportType.IntegratedArea:
                case ReportType.FluxDay:
                case ReportType.FluxTime:
                case ReportType.IntegratedDay:
                case ReportType.IntegratedTime:
                case ReportType.VoiceDay:
                case ReportType.VoiceTime:
                case ReportType.VoiceDomain:
                case ReportType.VoiceSource:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lists the chat report types, which are laid out with four fixed columns and a two-row
        /// grouped header.
        /// </summary>
        private static bool IsChatReport(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.ChatSource:
                case ReportType.ChatTalkPage:
                case ReportType.ChatArea:
                case ReportType.ChatDepartment:
                case ReportType.ChatDay:
                case ReportType.ChatTime:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks that the header row holds enough comma-separated top and sub headers. The row
        /// must contain the cell separator at least once, because headerLines[1] is read
        /// unconditionally. A header whose two parts have 4 and 6 items passes (4, 6) but fails (6,
        /// 6).
        /// </summary>
        private static bool HasHeaderColumns(string firstRow, string cellSeparator, int topMinimum, int subMinimum)
        {
            string[] headerLines = firstRow.Split(cellSeparator.ToCharArray());
            string[] topHeaders = headerLines[0].Split(',');
            string[] subHeaders = headerLines[1].Split(',');
            return topHeaders.Length >= topMinimum && subHeaders.Length >= subMinimum;
        }

        /// <summary>
        /// Measures text width as its byte count in code page 936, where ASCII characters take one
        /// byte and Chinese characters take two, so wide characters count double. For example, "ab"
        /// followed by two Chinese characters measures 6.
        /// </summary>
        private static int GetTextWidth(string text)
        {
            return Encoding.GetEncoding(936).GetBytes(text).Length;
        }

        /// <summary>
        /// Skips the header at index 0, widens columnWidths in place to the widest cell seen in
        /// each column, and appends each kept row's cells to dataRows. When skipMismatchedRows is
        /// true, a row whose cell count differs from the column count is neither measured nor kept.
        /// </summary>
        private static void CollectDataRows(string[] rows, string cellSeparator, int[] columnWidths, List<List<string>> dataRows, bool skipMismatchedRows)
        {
            for (int i = 1; i < rows.Length; i++)
            {
                List<string> cells = rows[i].Split(cellSeparator.ToCharArray()).ToList();
                if (skipMismatchedRows && cells.Count != columnWidths.Length)
                {
                    continue;
                }
                for (int j = 0; j < cells.Count; j++)
                {
                    int width = GetTextWidth(cells[j]);
                    if (width > columnWidths[j])
                    {
                        columnWidths[j] = width;
                    }
                }
                dataRows.Add(cells);
            }
        }

        /// <summary>
        /// Creates row 0 at 25 points high, with the title in cell 0 in a bold, centred, 16-point
        /// bordered style. Callers merge this row across the columns afterwards.
        /// </summary>
        private static IRow CreateTitleRow(IWorkbook workbook, ISheet sheet, string title)
        {
            IRow titleRow = sheet.CreateRow(0);
            titleRow.HeightInPoints = 25f;
            titleRow.CreateCell(0).SetCellValue(title);
            titleRow.GetCell(0).CellStyle = CreateBorderedStyle(workbook, true, true, 16, true);
            return titleRow;
        }

        /// <summary>
        /// Creates a cell at the given column and assigns the style. It returns the cell so callers
        /// can chain SetCellValue, or ignore it when they only need a styled blank.
        /// </summary>
        private static ICell CreateStyledCell(IRow row, int column, ICellStyle style)
        {
            ICell cell = row.CreateCell(column);
            cell.CellStyle = style;
            return cell;
        }

        /// <summary>
        /// Each call adds a new style and a new font to the workbook, so callers build one per role
        /// (title, header, data) and reuse it. Thin borders are set on all four sides; centered,
        /// verticallyCentered and bold control alignment and weight, and fontHeight is given in
        /// points.
        /// </summary>
        private static ICellStyle CreateBorderedStyle(IWorkbook workbook, bool centered, bool verticallyCentered, short fontHeight, bool bold)
        {
            ICellStyle style = workbook.CreateCellStyle();
            if (centered)
            {
                style.Alignment = HorizontalAlignment.Center;
            }
            if (verticallyCentered)
            {
                style.VerticalAlignment = VerticalAlignment.Center;
            }
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = fontHeight;
            if (bold)
            {
                // 700 is the bold weight in the Excel font model, where 400 is normal.
                font.Boldweight = 700;
            }
            font.FontName = "";
            style.SetFont(font);
            return style;
        }
    }
}
