/*
 * Turns a delimited report text into an .xlsx workbook and returns its bytes, or null when there
 * is nothing to export. CreateExcel splits the text into rows and fields and picks a sheet name
 * from the report type. For some types, the name is only given if the header holds enough titles.
 * It then follows one of several layouts: row 0 holds a merged title, row 1 (or rows 1 and 2) hold
 * the header, and data rows follow. Column widths come from the longest text in each column,
 * measured in code page 936 bytes. The static helpers build the title row, the bordered cells and
 * the cell styles that every layout shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

using Net.HtmlUI;

using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

using ReportType = LRAnalysis.Code.ReportModel.ReportType;

namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Used as the face of every font CreateReportStyle builds, so title, header and content
        /// cells all share one typeface.
        /// </summary>
        private const string ReportFontName = "Arial";

        #region export/save file

        /// <summary>
        /// Returns the workbook bytes, or null when the data is blank, holds no rows, or yields no
        /// sheet name. The title argument is put in front of the sheet name in the merged title
        /// row.
        /// </summary>
        private byte[] CreateExcel(ReportType rptType, string data, string title)
        {
            if (data == null || data.Trim().Length == 0)
            {
                return null;
            }

            // Fields within a row are split on character code 8 and rows on character code 27. In
            // the layouts with two header rows, the first two fields of the header also hold
            // comma-separated lists of main titles and sub titles.
            char[] fieldSeparator = new char[] { (char)8 };
            char[] rowSeparator = new char[] { (char)27 };
            // Widths are counted in code page 936 bytes rather than characters, so a character
            // that encodes to two bytes widens its column twice as much as an ASCII one.
            Encoding gbk = Encoding.GetEncoding(936);

            // RemoveEmptyEntries drops empty rows, such as one left by a trailing separator. Text
            // made only of separators passes the Trim check but gives zero rows here.
            string[] rows = data.Split(rowSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0)
            {
                return null;
            }

            // Stays empty for a report type with no case below, or when a header fails its
            // column-count check; the empty name then makes the method return null.
            string sheetName = "";
            List<List<string>> datasource = new List<List<string>>();

            //sheet name from report type
            switch (rptType)
            {
                case ReportType.ChatTalkPage:
                case ReportType.ChatDepartment:
                case ReportType.ChatArea:
                    // Chat headers need at least six main titles and six sub titles. For example,
                    // a header with five main titles leaves the name empty and the export returns
                    // null.
                    if (HasHeadColumns(rows[0], fieldSeparator, 6, 6))
                    {
                        sheetName = "Chat report";
                    }
                    break;
                case ReportType.ChatSource:
                    if (HasHeadColumns(rows[0], fieldSeparator, 6, 6))
                    {
                        sheetName = "Chat source";
                    }
                    break;
                case ReportType.ChatDay:
                    if (HasHeadColumns(rows[0], fieldSeparator, 6, 6))
                    {
                        sheetName = "Chat day";
                    }
                    break;
                case ReportType.ChatTime:
                    if (HasHeadColumns(rows[0], fieldSeparator, 6, 6))
                    {
                        sheetName = "Chat time";
                    }
                    break;
                case ReportType.OperatorTalkMark:
                    // Operator headers with sub titles need at least four main titles and six sub
                    // titles before they get a name.
                    if (HasHeadColumns(rows[0], fieldSeparator, 4, 6))
                    {
                        sheetName = "Operator talk mark";
                    }
                    break;
                case ReportType.OperatorFirstNew:
                    if (HasHeadColumns(rows[0], fieldSeparator, 4, 6))
                    {
                        sheetName = "Operator first new";
                    }
                    break;
                case ReportType.OperatorInNew:
                    if (HasHeadColumns(rows[0], fieldSeparator, 4, 6))
                    {
                        sheetName = "Operator in new";
                    }
                    break;
                // The remaining types get their name without any header check.
                case ReportType.OperatorQuality:
                    sheetName = "Operator quality";
                    break;
                case ReportType.OperatorTalkEvaluate:
                    sheetName = "Operator talk evaluation";
                    break;
                case ReportType.KeywordAnalysis:
                    sheetName = "Keyword analysis";
                    break;
                case ReportType.IntegratedDay:
                    sheetName = "Integrated day";
                    break;
                case ReportType.IntegratedSource:
                    sheetName = "Integrated source";
                    break;
                case ReportType.IntegratedDomain:
                    sheetName = "Integrated domain";
                    break;
                case ReportType.IntegratedDepartment:
                    sheetName = "Integrated department";
                    break;
                case ReportType.IntegratedArea:
                    sheetName = "Integrated area";
                    break;
                case ReportType.IntegratedTime:
                    sheetName = "Integrated time";
                    break;
                case ReportType.FluxTime:
                    sheetName = "Flux time";
                    break;
                case ReportType.FluxDay:
                    sheetName = "Flux day";
                    break;
                case ReportType.FluxSource:
                    sheetName = "Flux source";
                    break;
                case ReportType.FluxDomain:
                    sheetName = "Flux domain";
                    break;
                case ReportType.FluxArea:
                    sheetName = "Flux area";
                    break;
            }

            //Create excel file
            IWorkbook workbook = new XSSFWorkbook();
            // GetSheet looks the sheet up by the name just used, so headSheet and sheetExport are
            // the same sheet, and header and data rows land together.
            ISheet headSheet = workbook.CreateSheet(sheetName);
            ISheet sheetExport = workbook.GetSheet(sheetName);

            // Reached with an empty name only when the switch gave none, so no layout below runs
            // with an unnamed sheet.
            if (sheetName.Trim().Length == 0)
            {
                return null;
            }

            // Set by the layouts that use two header rows, which moves the first data row from 2
            // to 3.
            bool hasSubHead = false;
            // Holds the keyword header's field count, which the keyword data loop uses to filter
            // rows.
            int keywordColumns = 0;

            // Flat reports have one header row with one column per field. Every named type belongs
            // to exactly one of the layout branches below.
            bool isFlatReport = rptType == ReportType.FluxSource || rptType == ReportType.FluxDomain || rptType == ReportType.FluxArea
                || rptType == ReportType.OperatorQuality || rptType == ReportType.OperatorTalkEvaluate
                || rptType == ReportType.IntegratedSource || rptType == ReportType.IntegratedDomain || rptType == ReportType.IntegratedDepartment
                || rptType == ReportType.IntegratedArea || rptType == ReportType.FluxDay || rptType == ReportType.FluxTime
                || rptType == ReportType.IntegratedDay || rptType == ReportType.IntegratedTime;

            // Chat reports pack comma lists of main and sub titles into the first two header
            // fields.
            bool isChatReport = rptType == ReportType.ChatSource || rptType == ReportType.ChatTalkPage || rptType == ReportType.ChatArea
                || rptType == ReportType.ChatDepartment || rptType == ReportType.ChatDay || rptType == ReportType.ChatTime;

            if (isFlatReport)
            {
                // Each column width starts at the byte length of its header text, before HTML
                // decoding.
                List<string> titles = rows[0].Split(fieldSeparator).ToList();
                int[] colWidth = new int[titles.Count];
                for (int i = 0; i < titles.Count; i++)
                {
                    colWidth[i] = gbk.GetBytes(titles[i]).Length;
                }

                //rows with the head's column count only
                for (int r = 1; r < rows.Length; r++)
                {
                    List<string> items = rows[r].Split(fieldSeparator).ToList();
                    // A row whose field count differs from the header's is dropped entirely: it is
                    // not written and does not widen any column.
                    if (items.Count != titles.Count)
                    {
                        continue;
                    }

                    for (int i = 0; i < items.Count; i++)
                    {
                        int width = gbk.GetBytes(items[i]).Length;
                        if (width > colWidth[i])
                        {
                            colWidth[i] = width;
                        }
                    }

                    datasource.Add(items);
                }

                // The title is merged across as many columns as the header has fields.
                CreateTitleRow(workbook, sheetExport, title + sheetName, colWidth.Length);

                //head format
                IRow headRow = headSheet.CreateRow(1);
                ICellStyle headStyle = CreateReportStyle(workbook, true, false, 10, true);
                for (int i = 0; i < titles.Count; i++)
                {
                    CreateStyledCell(headRow, i, headStyle).SetCellValue(HttpUtility.HtmlDecode(titles[i]));
                    // Excel column width is in 1/256 of a character width; the +1 adds one unit of
                    // padding. For example, a longest text of 10 bytes gives (10 + 1) * 256 =
                    // 2816.
                    sheetExport.SetColumnWidth(i, (colWidth[i] + 1) * 256);
                }
            }
            else if (isChatReport)
            {
                hasSubHead = true;

                string[] head = rows[0].Split(fieldSeparator);
                // Main titles come from the first header field and sub titles from the second; any
                // further header fields are ignored.
                string[] mainTitles = head[0].Split(',');
                string[] subTitles = head[1].Split(',');

                // The first four columns take their width from the main titles, which span both
                // header rows. Each later column matches one sub title, so six sub titles give ten
                // columns.
                int[] colWidth = new int[subTitles.Length + 4];
                for (int i = 0; i < colWidth.Length; i++)
                {
                    colWidth[i] = gbk.GetBytes(i < 4 ? mainTitles[i] : subTitles[i - 4]).Length;
                }

                for (int r = 1; r < rows.Length; r++)
                {
                    // Unlike the flat layout, chat rows are not filtered by field count. Each
                    // field widens the column at its own position.
                    List<string> items = rows[r].Split(fieldSeparator).ToList();
                    for (int i = 0; i < items.Count; i++)
                    {
                        int width = gbk.GetBytes(items[i]).Length;
                        if (width > colWidth[i])
                        {
                            colWidth[i] = width;
                        }
                    }

                    datasource.Add(items);
                }

                CreateTitleRow(workbook, sheetExport, title + sheetName, colWidth.Length);

                //merge head
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                if (mainTitles.Length > 6)
                {
                    // The seventh main title spans the sub titles beyond the first six. With nine
                    // sub titles, the range runs from column 10 to 10 + (9 - 7) = 12, which
                    // matches where sub titles seven to nine are placed.
                    sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (subTitles.Length - 7)));
                }

                IRow rowHead1 = headSheet.CreateRow(1);
                ICellStyle headStyle = CreateReportStyle(workbook, true, true, 10, true);

                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(rowHead1, i, headStyle).SetCellValue(mainTitles[i]);
                    sheetExport.SetColumnWidth(i, (colWidth[i] + 1) * 256);
                }

                CreateStyledCell(rowHead1, 4, headStyle).SetCellValue(mainTitles[4]);
                // Blank bordered cells are created inside each merged range so the thin border is
                // drawn across the whole range, not just its first cell.
                CreateStyledCell(rowHead1, 5, headStyle);
                CreateStyledCell(rowHead1, 6, headStyle);
                CreateStyledCell(rowHead1, 7, headStyle).SetCellValue(mainTitles[5]);
                CreateStyledCell(rowHead1, 8, headStyle);
                CreateStyledCell(rowHead1, 9, headStyle);

                if (mainTitles.Length > 6)
                {
                    CreateStyledCell(rowHead1, 10, headStyle).SetCellValue(mainTitles[6]);
                    if (subTitles.Length > 7)
                    {
                        // Fills columns 11 through 10 + (n - 7), the tail of the merge made above.
                        // For nine sub titles that is columns 11 and 12.
                        for (int j = 0; j < subTitles.Length - 7; j++)
                        {
                            CreateStyledCell(rowHead1, 11 + j, headStyle);
                        }
                    }
                }

                // Row 2 gets blank bordered cells for the lower halves of the vertical merges
                // before the sub titles are written.
                IRow rowHead2 = headSheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(rowHead2, i, headStyle);
                }

                for (int j = 0; j < subTitles.Length; j++)
                {
                    // Sub title j goes in column j + 4, directly below the group it belongs to.
                    CreateStyledCell(rowHead2, j + 4, headStyle).SetCellValue(subTitles[j]);
                    sheetExport.SetColumnWidth(j + 4, (colWidth[j + 4] + 1) * 256);
                }
            }
            else if (rptType == ReportType.OperatorTalkMark)
            {
                hasSubHead = true;

                string[] head = rows[0].Split(fieldSeparator);
                string[] mainTitles = head[0].Split(',');
                string[] subTitles = head[1].Split(',');

                // Two leading columns get their width from the first two main titles, followed by
                // one column per sub title.
                int[] colWidth = new int[subTitles.Length + 2];
                for (int i = 0; i < colWidth.Length; i++)
                {
                    colWidth[i] = gbk.GetBytes(i < 2 ? mainTitles[i] : subTitles[i - 2]).Length;
                }

                for (int r = 1; r < rows.Length; r++)
                {
                    List<string> items = rows[r].Split(fieldSeparator).ToList();
                    for (int i = 0; i < items.Count; i++)
                    {
                        int width = gbk.GetBytes(items[i]).Length;
                        if (width > colWidth[i])
                        {
                            colWidth[i] = width;
                        }
                    }

                    datasource.Add(items);
                }

                CreateTitleRow(workbook, sheetExport, title + sheetName, colWidth.Length);

                //merge head
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                // The third and fourth main titles each head three sub titles, in columns 2 to 4
                // and 5 to 7.
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                if (mainTitles.Length > 4)
                {
                    // The fifth main title spans the sub titles after the first six. With eight
                    // sub titles, 8 + (8 - 7) = 9, so it covers columns 8 and 9, where sub titles
                    // seven and eight land.
                    sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (subTitles.Length - 7)));
                }

                IRow rowHead1 = headSheet.CreateRow(1);
                ICellStyle headStyle = CreateReportStyle(workbook, true, true, 10, true);

                CreateStyledCell(rowHead1, 0, headStyle).SetCellValue(mainTitles[0]);
                sheetExport.SetColumnWidth(0, (colWidth[0] + 1) * 256);
                CreateStyledCell(rowHead1, 1, headStyle).SetCellValue(mainTitles[1]);
                sheetExport.SetColumnWidth(1, (colWidth[1] + 1) * 256);
                CreateStyledCell(rowHead1, 2, headStyle).SetCellValue(mainTitles[2]);
                CreateStyledCell(rowHead1, 3, headStyle);
                CreateStyledCell(rowHead1, 4, headStyle);
                CreateStyledCell(rowHead1, 5, headStyle).SetCellValue(mainTitles[3]);
                CreateStyledCell(rowHead1, 6, headStyle);
                CreateStyledCell(rowHead1, 7, headStyle);

                if (mainTitles.Length > 4)
                {
                    CreateStyledCell(rowHead1, 8, headStyle).SetCellValue(mainTitles[4]);
                    if (subTitles.Length > 7)
                    {
                        for (int j = 0; j < subTitles.Length - 7; j++)
                        {
                            CreateStyledCell(rowHead1, 9 + j, headStyle);
                        }
                    }
                }

                IRow rowHead2 = headSheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(rowHead2, i, headStyle);
                }

                for (int j = 0; j < subTitles.Length; j++)
                {
                    // Sub title j goes in column j + 2, under the group that starts at column 2.
                    CreateStyledCell(rowHead2, j + 2, headStyle).SetCellValue(subTitles[j]);
                    sheetExport.SetColumnWidth(j + 2, (colWidth[j + 2] + 1) * 256);
                }
            }
            else if (rptType == ReportType.OperatorFirstNew || rptType == ReportType.OperatorInNew)
            {
                hasSubHead = true;

                string[] head = rows[0].Split(fieldSeparator);
                string[] mainTitles = head[0].Split(',');
                string[] subTitles = head[1].Split(',');

                int[] colWidth = new int[subTitles.Length + 2];
                for (int i = 0; i < colWidth.Length; i++)
                {
                    colWidth[i] = gbk.GetBytes(i < 2 ? mainTitles[i] : subTitles[i - 2]).Length;
                }

                for (int r = 1; r < rows.Length; r++)
                {
                    List<string> items = rows[r].Split(fieldSeparator).ToList();
                    for (int i = 0; i < items.Count; i++)
                    {
                        int width = gbk.GetBytes(items[i]).Length;
                        if (width > colWidth[i])
                        {
                            colWidth[i] = width;
                        }
                    }

                    datasource.Add(items);
                }

                CreateTitleRow(workbook, sheetExport, title + sheetName, colWidth.Length);

                //merge head
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                sheetExport.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                IRow rowHead1 = headSheet.CreateRow(1);
                ICellStyle headStyle = CreateReportStyle(workbook, true, true, 10, true);

                CreateStyledCell(rowHead1, 0, headStyle).SetCellValue(mainTitles[0]);
                sheetExport.SetColumnWidth(0, (colWidth[0] + 1) * 256);
                CreateStyledCell(rowHead1, 1, headStyle).SetCellValue(mainTitles[1]);
                sheetExport.SetColumnWidth(1, (colWidth[1] + 1) * 256);
                CreateStyledCell(rowHead1, 2, headStyle).SetCellValue(mainTitles[2]);
                CreateStyledCell(rowHead1, 3, headStyle);
                CreateStyledCell(rowHead1, 4, headStyle);
                CreateStyledCell(rowHead1, 5, headStyle).SetCellValue(mainTitles[3]);
                CreateStyledCell(rowHead1, 6, headStyle).SetCellValue(mainTitles[4]);
                CreateStyledCell(rowHead1, 7, headStyle);
                CreateStyledCell(rowHead1, 8, headStyle);
                CreateStyledCell(rowHead1, 9, headStyle);

                IRow rowHead2 = headSheet.CreateRow(2);
                for (int i = 0; i < 4; i++)
                {
                    CreateStyledCell(rowHead2, i, headStyle);
                }

                for (int j = 0; j < subTitles.Length; j++)
                {
                    CreateStyledCell(rowHead2, j + 2, headStyle).SetCellValue(subTitles[j]);
                    sheetExport.SetColumnWidth(j + 2, (colWidth[j + 2] + 1) * 256);
                }
            }
            else if (rptType == ReportType.KeywordAnalysis)
            {
                // Keyword widths come from the header only; the data rows written later do not
                // widen any column.
                List<string> titles = rows[0].Split(fieldSeparator).ToList();
                int[] colWidth = new int[titles.Count];
                for (int i = 0; i < titles.Count; i++)
                {
                    colWidth[i] = gbk.GetBytes(titles[i]).Length;
                }

                keywordColumns = titles.Count;

                IRow titleRow = CreateTitleRow(workbook, sheetExport, title + sheetName, colWidth.Length);
                // Gives the title-row cells after the first, up to but not including the last
                // column, the title's style so its border is drawn over them inside the merge.
                for (int i = 1; i < colWidth.Length - 1; i++)
                {
                    titleRow.CreateCell(i);
                    titleRow.GetCell(i).CellStyle = titleRow.GetCell(0).CellStyle;
                }

                //head format
                IRow headRow = headSheet.CreateRow(1);
                ICellStyle headStyle = CreateReportStyle(workbook, true, false, 10, true);
                for (int i = 0; i < titles.Count; i++)
                {
                    CreateStyledCell(headRow, i, headStyle).SetCellValue(HttpUtility.HtmlDecode(titles[i]));
                    sheetExport.SetColumnWidth(i, (colWidth[i] + 1) * 256);
                }
            }

            //file content
            ICellStyle contentStyle = CreateReportStyle(workbook, false, false, 10, false);
            // Row 0 holds the title and rows 1 (and 2) hold the header, so data starts right after
            // them.
            int firstDataRow = hasSubHead ? 3 : 2;

            // The keyword layout reads its rows straight from the split text; datasource was never
            // filled for it.
            if (rptType == ReportType.KeywordAnalysis)
            {
                //first column of a keyword row is its index
                int rowIndex = 0;
                for (int r = 1; r < rows.Length; r++)
                {
                    List<string> items = rows[r].Split(fieldSeparator).ToList();
                    // A keyword row must have exactly one field more than the header. For example,
                    // with three titles, a row with fields 1, foo, 5, 2 is kept and written as
                    // foo, 5, 2, dropping the leading index.
                    if (items.Count != keywordColumns + 1)
                    {
                        continue;
                    }

                    IRow row = sheetExport.CreateRow(rowIndex + firstDataRow);
                    for (int j = 1; j < items.Count; j++)
                    {
                        row.CreateCell(j - 1).SetCellValue(items[j]);
                        row.GetCell(j - 1).CellStyle = contentStyle;
                    }

                    // Counts only the rows actually written, so skipped rows leave no blank line
                    // in the sheet.
                    rowIndex++;
                }
            }
            else
            {
                // Writes the rows that the layout branch collected, already filtered by field
                // count in the flat layout.
                for (int i = 0; i < datasource.Count; i++)
                {
                    IRow row = sheetExport.CreateRow(i + firstDataRow);
                    for (int j = 0; j < datasource[i].Count; j++)
                    {
                        row.CreateCell(j).SetCellValue(datasource[i][j]);
                        // One content style object is shared by every data cell rather than a new
                        // style for each cell.
                        row.GetCell(j).CellStyle = contentStyle;
                    }
                }
            }

            // The workbook is written to memory, and the stream's bytes are the return value.
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Splits the header on the field separator and counts the comma-separated main titles in
        /// the first field and sub titles in the second. For example, "A,B,C,D,E,F" then
        /// "u,v,w,x,y,z" passes a 6 and 6 check.
        /// </summary>
        private static bool HasHeadColumns(string head, char[] separator, int mainCount, int subCount)
        {
            string[] parts = head.Split(separator);
            string[] mainTitles = parts[0].Split(',');
            string[] subTitles = parts[1].Split(',');
            return mainTitles.Length >= mainCount && subTitles.Length >= subCount;
        }

        /// <summary>
        /// Fills row 0 with the text in cell 0, a 25-point row height, and a bold 16-point centred
        /// style, merged across columnCount columns. It returns the row so the keyword layout can
        /// add styled cells to it.
        /// </summary>
        private static IRow CreateTitleRow(IWorkbook workbook, ISheet sheet, string text, int columnCount)
        {
            IRow titleRow = sheet.CreateRow(0);
            titleRow.HeightInPoints = 25;
            titleRow.CreateCell(0).SetCellValue(text);
            titleRow.GetCell(0).CellStyle = CreateReportStyle(workbook, true, true, 16, true);
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnCount - 1));
            return titleRow;
        }

        /// <summary>
        /// Creates the cell and attaches the shared style in one step, so header cells never miss
        /// their border.
        /// </summary>
        private static ICell CreateStyledCell(IRow row, int column, ICellStyle style)
        {
            ICell cell = row.CreateCell(column);
            cell.CellStyle = style;
            return cell;
        }

        /// <summary>
        /// Each call adds a new style and a new font to the workbook, which is why each layout
        /// builds its header style once and reuses it for all its cells. Every style gets a thin
        /// border on all four sides.
        /// </summary>
        private static ICellStyle CreateReportStyle(IWorkbook workbook, bool center, bool verticalCenter, short fontHeight, bool bold)
        {
            ICellStyle style = workbook.CreateCellStyle();
            if (center)
            {
                style.Alignment = HorizontalAlignment.Center;
            }
            if (verticalCenter)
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
                // 700 is the bold weight; without it the font keeps its normal weight.
                font.Boldweight = 700;
            }
            font.FontName = ReportFontName;
            style.SetFont(font);

            return style;
        }
        #endregion
    }
}
