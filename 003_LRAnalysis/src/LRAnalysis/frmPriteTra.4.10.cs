/*
 * Turns a delimited report string into an .xlsx workbook with NPOI and returns the file as bytes.
 * Rows in the content are split on one control character and cells on another, and the first row
 * holds the header. ExportExcel first picks a sheet name for the report type, and some types must
 * pass CheckHeads before they get one. It then writes a merged title row through CreateTitleRow,
 * one or two header rows laid out for that type, and the data rows below them. Column widths start
 * from the GbkLength of each header and grow through FitWidths to fit the data, and CreateStyle
 * and SetCell style every cell written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace LRAnalysis {
    public class frmPriteTra : HtmlUIForm {
        /// <summary>
        /// Font name set on every font that CreateStyle builds, so all cells in the workbook share
        /// it.
        /// </summary>
        private const string ExcelFontName = "FONT_NAME";

        /// <summary>
        /// 导出Excel报表
        /// </summary>
        /// <param name="ReportType">报表类型</param>
        /// <param name="Content">报表数据</param>
        /// <param name="Title">标题前缀</param>
        /// <returns></returns>
        private byte[] ExportExcel(Code.ReportModel.ReportType ReportType, string Content, string Title) {
            byte[] Returns = null;
            // Null or whitespace-only content gives null rather than an empty workbook, as do an
            // unknown type or a failed header check at the sheet-name step.
            if (Content == null || Content.Trim().Length == 0) { return null; }
            // Cells are separated by ASCII 8 (backspace) and rows by ASCII 27 (escape), so commas
            // and ordinary text can appear inside cells.
            char[] CellSplit = Encoding.ASCII.GetString(new byte[] { 8 }).ToCharArray();
            char[] RowSplit = Encoding.ASCII.GetString(new byte[] { 27 }).ToCharArray();
            // RemoveEmptyEntries drops empty rows, such as one after a trailing row separator,
            // while cells are later split without it so that empty cells keep their column
            // position.
            string[] PList = Content.Split(RowSplit, StringSplitOptions.RemoveEmptyEntries);
            if (PList.Length == 0) { return null; }
            // An empty name marks a type this method cannot export or a header that failed
            // CheckHeads, and the check after the switch then returns null.
            string SheetName = "";
            List<List<string>> HList = new List<List<string>>();
            switch (ReportType) {
                case ReportType.IntegratedDomain:
                    SheetName = "IntegratedDomain";
                    break;
                case ReportType.ChatSource:
                    // Two-row header types are checked first: the header must split into two comma
                    // lists of at least the given sizes, six and six here.
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatSource"; }
                    break;
                case ReportType.OperatorInNew:
                    // Operator ranking and mark types need only four names in the first header
                    // list but still six in the second.
                    if (CheckHeads(PList[0], CellSplit, 4, 6)) { SheetName = "OperatorInNew"; }
                    break;
                case ReportType.FluxTime:
                    SheetName = "FluxTime";
                    break;
                case ReportType.IntegratedDepartment:
                    SheetName = "IntegratedDepartment";
                    break;
                case ReportType.IntegratedTime:
                    SheetName = "IntegratedTime";
                    break;
                case ReportType.ChatTime:
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatTime"; }
                    break;
                case ReportType.FluxSource:
                    SheetName = "FluxSource";
                    break;
                case ReportType.ChatDepartment:
                    // ChatDepartment, ChatTalkPage and ChatArea all use the sheet name ChatReport,
                    // so their titles end with the same suffix.
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatReport"; }
                    break;
                case ReportType.IntegratedSource:
                    SheetName = "IntegratedSource";
                    break;
                case ReportType.OperatorFirstNew:
                    if (CheckHeads(PList[0], CellSplit, 4, 6)) { SheetName = "OperatorFirstNew"; }
                    break;
                case ReportType.IntegratedArea:
                    SheetName = "IntegratedArea";
                    break;
                case ReportType.OperatorTalkMark:
                    if (CheckHeads(PList[0], CellSplit, 4, 6)) { SheetName = "OperatorTalkMark"; }
                    break;
                case ReportType.FluxArea:
                    SheetName = "FluxArea";
                    break;
                case ReportType.IntegratedDay:
                    SheetName = "IntegratedDay";
                    break;
                case ReportType.ChatTalkPage:
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatReport"; }
                    break;
                case ReportType.FluxDomain:
                    SheetName = "FluxDomain";
                    break;
                case ReportType.OperatorTalkEvaluate:
                    SheetName = "OperatorTalkEvaluate";
                    break;
                case ReportType.OperatorQuality:
                    SheetName = "OperatorQuality";
                    break;
                case ReportType.KeywordAnalysis:
                    SheetName = "KeywordAnalysis";
                    break;
                case ReportType.FluxDay:
                    SheetName = "FluxDay";
                    break;
                case ReportType.ChatDay:
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatDay"; }
                    break;
                case ReportType.ChatArea:
                    if (CheckHeads(PList[0], CellSplit, 6, 6)) { SheetName = "ChatReport"; }
                    break;
            }
            if (SheetName.Trim().Length == 0) { return null; }
            IWorkbook NewBook = new XSSFWorkbook();
            ISheet HeadSheet = NewBook.CreateSheet(SheetName);
            // GetSheet returns the sheet just created, so HeadSheet and NewSheet are the same
            // sheet under two names.
            ISheet NewSheet = NewBook.GetSheet(SheetName);
            //表头占两行时数据从第4行开始
            bool bSummary = false;
            // Set only by the keyword branch, and used later to accept data rows that have exactly
            // one more cell than the header.
            int iHeadCount = 0;
            if (ReportType == ReportType.FluxSource ||
                ReportType == ReportType.FluxDomain ||
                ReportType == ReportType.FluxArea ||
                ReportType == ReportType.OperatorQuality ||
                ReportType == ReportType.OperatorTalkEvaluate ||
                ReportType == ReportType.IntegratedSource ||
                ReportType == ReportType.IntegratedDomain ||
                ReportType == ReportType.IntegratedDepartment ||
                ReportType == ReportType.IntegratedArea ||
                ReportType == ReportType.FluxDay ||
                ReportType == ReportType.FluxTime ||
                ReportType == ReportType.IntegratedDay ||
                ReportType == ReportType.IntegratedTime) {
                #region 单行表头
                // Header names arrive URL-encoded and are decoded only when written, so the widths
                // below are measured on the encoded text.
                List<string> Heads = PList[0].Split(CellSplit).ToList();
                int[] Widths = new int[Heads.Count];
                for (int i = 0; i < Heads.Count; i++) { Widths[i] = GbkLength(Heads[i]); }
                for (int r = 1; r < PList.Length; r++) {
                    List<string> Cells = PList[r].Split(CellSplit).ToList();
                    // Rows whose cell count differs from the header are dropped without notice,
                    // which also keeps FitWidths inside the Widths array.
                    if (Cells.Count != Heads.Count) { continue; }
                    FitWidths(Widths, Cells);
                    HList.Add(Cells);
                }
                CreateTitleRow(NewBook, NewSheet, Title + SheetName, Widths.Length - 1);
                IRow HeadRow = HeadSheet.CreateRow(1);
                ICellStyle StyleHead = CreateStyle(NewBook, 10, true, true, false);
                for (int c = 0; c < Heads.Count; c++) {
                    SetCell(HeadRow, c, HttpUtility.UrlDecode(Heads[c]), StyleHead);
                    // Width is in 1/256 of a character with one character of padding, so a column
                    // whose longest text is 8 bytes gets (8+1)*256 = 2304.
                    NewSheet.SetColumnWidth(c, (Widths[c] + 1) * 256);
                }
                #endregion
            } else if (ReportType == ReportType.ChatSource ||
                       ReportType == ReportType.ChatTalkPage ||
                       ReportType == ReportType.ChatArea ||
                       ReportType == ReportType.ChatDepartment ||
                       ReportType == ReportType.ChatDay ||
                       ReportType == ReportType.ChatTime) {
                #region 会话分析两行表头
                bSummary = true;
                // The header row holds two comma lists separated by the cell separator: group
                // headings first, then sub-headings.
                string[] HeadRows = PList[0].Split(CellSplit);
                string[] Heads1 = HeadRows[0].Split(',');
                string[] Heads2 = HeadRows[1].Split(',');
                // Four fixed leading columns take their names from Heads1 and are followed by one
                // column per Heads2 entry, so six sub-headings give ten columns, 0 to 9.
                int[] Widths = new int[Heads2.Length + 4];
                for (int i = 0; i < Widths.Length; i++) { Widths[i] = GbkLength(i < 4 ? Heads1[i] : Heads2[i - 4]); }
                for (int r = 1; r < PList.Length; r++) {
                    // No count check here: a data row must have no more cells than Widths, because
                    // FitWidths indexes Widths by cell position.
                    List<string> Cells = PList[r].Split(CellSplit).ToList();
                    FitWidths(Widths, Cells);
                    HList.Add(Cells);
                }
                CreateTitleRow(NewBook, NewSheet, Title + SheetName, Widths.Length - 1);
                // Columns 0 to 3 span both header rows, and the next two merges let Heads1[4]
                // cover columns 4 to 6 and Heads1[5] cover 7 to 9 on row 1.
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                if (Heads1.Length > 6) {
                    // The optional seventh group runs from column 10 to the last sub-heading
                    // column; with nine sub-headings that is 10 to 12.
                    NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (Heads2.Length - 7)));
                }
                IRow HeadRow = HeadSheet.CreateRow(1);
                ICellStyle StyleHead = CreateStyle(NewBook, 10, true, true, true);
                for (int c = 0; c < 4; c++) {
                    SetCell(HeadRow, c, Heads1[c], StyleHead);
                    NewSheet.SetColumnWidth(c, (Widths[c] + 1) * 256);
                }
                SetCell(HeadRow, 4, Heads1[4], StyleHead);
                // Blank styled cells fill the rest of each merged range so the thin borders are
                // drawn across the whole merged area.
                SetCell(HeadRow, 5, null, StyleHead);
                SetCell(HeadRow, 6, null, StyleHead);
                SetCell(HeadRow, 7, Heads1[5], StyleHead);
                SetCell(HeadRow, 8, null, StyleHead);
                SetCell(HeadRow, 9, null, StyleHead);
                if (Heads1.Length > 6) {
                    SetCell(HeadRow, 10, Heads1[6], StyleHead);
                    for (int j = 0; j < Heads2.Length - 7; j++) { SetCell(HeadRow, 11 + j, null, StyleHead); }
                }
                IRow SubRow = HeadSheet.CreateRow(2);
                // Columns 0 to 3 of the sub-heading row stay blank under the vertical merges but
                // keep the header style and borders.
                for (int c = 0; c < 4; c++) { SetCell(SubRow, c, null, StyleHead); }
                for (int j = 0; j < Heads2.Length; j++) {
                    SetCell(SubRow, j + 4, Heads2[j], StyleHead);
                    NewSheet.SetColumnWidth(j + 4, (Widths[j + 4] + 1) * 256);
                }
                #endregion
            } else if (ReportType == ReportType.OperatorTalkMark) {
                #region 客服会话评价分布
                // Same two-row scheme, but with two fixed leading columns, so Heads1[2] and
                // Heads1[3] head columns 2 to 4 and 5 to 7.
                bSummary = true;
                string[] HeadRows = PList[0].Split(CellSplit);
                string[] Heads1 = HeadRows[0].Split(',');
                string[] Heads2 = HeadRows[1].Split(',');
                int[] Widths = new int[Heads2.Length + 2];
                for (int i = 0; i < Widths.Length; i++) { Widths[i] = GbkLength(i < 2 ? Heads1[i] : Heads2[i - 2]); }
                for (int r = 1; r < PList.Length; r++) {
                    List<string> Cells = PList[r].Split(CellSplit).ToList();
                    FitWidths(Widths, Cells);
                    HList.Add(Cells);
                }
                CreateTitleRow(NewBook, NewSheet, Title + SheetName, Widths.Length - 1);
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                if (Heads1.Length > 4) {
                    // The optional group starts at column 8; with nine sub-headings it covers 8 to
                    // 10.
                    NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (Heads2.Length - 7)));
                }
                IRow HeadRow = HeadSheet.CreateRow(1);
                ICellStyle StyleHead = CreateStyle(NewBook, 10, true, true, true);
                SetCell(HeadRow, 0, Heads1[0], StyleHead);
                NewSheet.SetColumnWidth(0, (Widths[0] + 1) * 256);
                SetCell(HeadRow, 1, Heads1[1], StyleHead);
                NewSheet.SetColumnWidth(1, (Widths[1] + 1) * 256);
                SetCell(HeadRow, 2, Heads1[2], StyleHead);
                SetCell(HeadRow, 3, null, StyleHead);
                SetCell(HeadRow, 4, null, StyleHead);
                SetCell(HeadRow, 5, Heads1[3], StyleHead);
                SetCell(HeadRow, 6, null, StyleHead);
                SetCell(HeadRow, 7, null, StyleHead);
                if (Heads1.Length > 4) {
                    SetCell(HeadRow, 8, Heads1[4], StyleHead);
                    for (int j = 0; j < Heads2.Length - 7; j++) { SetCell(HeadRow, 9 + j, null, StyleHead); }
                }
                IRow SubRow = HeadSheet.CreateRow(2);
                // Columns 2 and 3 are written blank here and then created again by the next loop
                // with the first two sub-headings.
                for (int c = 0; c < 4; c++) { SetCell(SubRow, c, null, StyleHead); }
                for (int j = 0; j < Heads2.Length; j++) {
                    SetCell(SubRow, j + 2, Heads2[j], StyleHead);
                    NewSheet.SetColumnWidth(j + 2, (Widths[j + 2] + 1) * 256);
                }
                #endregion
            } else if (ReportType == ReportType.OperatorFirstNew || ReportType == ReportType.OperatorInNew) {
                #region 客服排行
                // Operator ranking layout: two fixed columns, a three-column group at 2 to 4, a
                // single group at 5 and a four-column group at 6 to 9 under Heads1[2], Heads1[3]
                // and Heads1[4].
                bSummary = true;
                string[] HeadRows = PList[0].Split(CellSplit);
                string[] Heads1 = HeadRows[0].Split(',');
                string[] Heads2 = HeadRows[1].Split(',');
                int[] Widths = new int[Heads2.Length + 2];
                for (int i = 0; i < Widths.Length; i++) { Widths[i] = GbkLength(i < 2 ? Heads1[i] : Heads2[i - 2]); }
                for (int r = 1; r < PList.Length; r++) {
                    List<string> Cells = PList[r].Split(CellSplit).ToList();
                    FitWidths(Widths, Cells);
                    HList.Add(Cells);
                }
                CreateTitleRow(NewBook, NewSheet, Title + SheetName, Widths.Length - 1);
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                NewSheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));
                IRow HeadRow = HeadSheet.CreateRow(1);
                ICellStyle StyleHead = CreateStyle(NewBook, 10, true, true, true);
                SetCell(HeadRow, 0, Heads1[0], StyleHead);
                NewSheet.SetColumnWidth(0, (Widths[0] + 1) * 256);
                SetCell(HeadRow, 1, Heads1[1], StyleHead);
                NewSheet.SetColumnWidth(1, (Widths[1] + 1) * 256);
                SetCell(HeadRow, 2, Heads1[2], StyleHead);
                SetCell(HeadRow, 3, null, StyleHead);
                SetCell(HeadRow, 4, null, StyleHead);
                SetCell(HeadRow, 5, Heads1[3], StyleHead);
                SetCell(HeadRow, 6, Heads1[4], StyleHead);
                SetCell(HeadRow, 7, null, StyleHead);
                SetCell(HeadRow, 8, null, StyleHead);
                SetCell(HeadRow, 9, null, StyleHead);
                IRow SubRow = HeadSheet.CreateRow(2);
                for (int c = 0; c < 4; c++) { SetCell(SubRow, c, null, StyleHead); }
                for (int j = 0; j < Heads2.Length; j++) {
                    SetCell(SubRow, j + 2, Heads2[j], StyleHead);
                    NewSheet.SetColumnWidth(j + 2, (Widths[j + 2] + 1) * 256);
                }
                #endregion
            } else if (ReportType == ReportType.KeywordAnalysis) {
                #region 关键词分析
                List<string> Heads = PList[0].Split(CellSplit).ToList();
                int[] Widths = new int[Heads.Count];
                for (int i = 0; i < Heads.Count; i++) { Widths[i] = GbkLength(Heads[i]); }
                // Keeps the header count so that the data loop further down can recognise keyword
                // rows by their length.
                iHeadCount = Heads.Count;
                ICellStyle StyleTitle = CreateTitleRow(NewBook, NewSheet, Title + SheetName, Widths.Length - 1);
                IRow TitleRow = NewSheet.GetRow(0);
                // Title-styled blank cells are placed inside the merged title range so its borders
                // show.
                for (int c = 1; c < Widths.Length - 1; c++) { SetCell(TitleRow, c, null, StyleTitle); }
                IRow HeadRow = HeadSheet.CreateRow(1);
                ICellStyle StyleHead = CreateStyle(NewBook, 10, true, true, false);
                for (int c = 0; c < Heads.Count; c++) {
                    SetCell(HeadRow, c, HttpUtility.UrlDecode(Heads[c]), StyleHead);
                    NewSheet.SetColumnWidth(c, (Widths[c] + 1) * 256);
                }
                #endregion
            }
            // One content style is shared by all data cells, because CreateStyle adds a new style
            // and font to the workbook on every call.
            ICellStyle StyleContent = CreateStyle(NewBook, 10, false, false, false);
            if (ReportType == ReportType.KeywordAnalysis) {
                int iRow = 0;
                for (int r = 1; r < PList.Length; r++) {
                    List<string> Cells = PList[r].Split(CellSplit).ToList();
                    // Keyword data rows carry one extra leading cell beyond the header; rows of
                    // any other length are skipped, and the loop from c = 1 drops that first cell.
                    // Widths are not fitted to this data.
                    if (Cells.Count != iHeadCount + 1) { continue; }
                    // iRow counts only accepted rows, so skipped rows leave no gaps; bSummary is
                    // false for this type, so data starts at row 2.
                    IRow DataRow = NewSheet.CreateRow(iRow + (bSummary ? 3 : 2));
                    for (int c = 1; c < Cells.Count; c++) {
                        SetCell(DataRow, c - 1, Cells[c], StyleContent);
                    }
                    iRow++;
                }
            } else {
                for (int r = 0; r < HList.Count; r++) {
                    // Rows collected during the header step start at row 3 below a two-row header
                    // and at row 2 below a one-row header.
                    IRow DataRow = NewSheet.CreateRow(r + (bSummary ? 3 : 2));
                    for (int c = 0; c < HList[r].Count; c++) {
                        SetCell(DataRow, c, HList[r][c], StyleContent);
                    }
                }
            }
            using (MemoryStream ms = new MemoryStream()) {
                // The whole workbook is serialized into memory and copied out as the returned byte
                // array.
                NewBook.Write(ms);
                Returns = ms.ToArray();
            }
            return Returns;
        }

        /// <summary>
        /// Splits the header on the cell separator and compares both comma lists with the minimum
        /// counts; the header needs at least one cell separator, since HeadRows[1] is read.
        /// </summary>
        private static bool CheckHeads(string HeadRow, char[] CellSplit, int FirstCount, int SecondCount) {
            string[] HeadRows = HeadRow.Split(CellSplit);
            string[] Heads1 = HeadRows[0].Split(',');
            string[] Heads2 = HeadRows[1].Split(',');
            return Heads1.Length >= FirstCount && Heads2.Length >= SecondCount;
        }

        private static int GbkLength(string Text) {
            // Byte length in code page 936 (GBK) serves as display width, since CJK characters
            // take two bytes and ASCII one, so "ab中" measures 4.
            return Encoding.GetEncoding(936).GetBytes(Text).Length;
        }

        /// <summary>
        /// Raises each column width to the longest cell seen so far; widths only ever grow.
        /// </summary>
        private static void FitWidths(int[] Widths, List<string> Cells) {
            for (int c = 0; c < Cells.Count; c++) {
                int Len = GbkLength(Cells[c]);
                if (Len > Widths[c]) { Widths[c] = Len; }
            }
        }

        /// <summary>
        /// Row 0 gets a 25-point height and a 16-point bold centred title merged across columns 0
        /// to LastColumn; the style is returned so that callers can apply it to other cells in the
        /// merge.
        /// </summary>
        private static ICellStyle CreateTitleRow(IWorkbook Book, ISheet Sheet, string Text, int LastColumn) {
            IRow TitleRow = Sheet.CreateRow(0);
            TitleRow.HeightInPoints = 25f;
            TitleRow.CreateCell(0).SetCellValue(Text);
            ICellStyle StyleTitle = CreateStyle(Book, 16, true, true, true);
            TitleRow.GetCell(0).CellStyle = StyleTitle;
            Sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, LastColumn));
            return StyleTitle;
        }

        /// <summary>
        /// A null value leaves the cell empty but still styled, which is how filler cells in merged
        /// header ranges keep their borders.
        /// </summary>
        private static void SetCell(IRow Row, int Column, string Value, ICellStyle Style) {
            ICell Cell = Row.CreateCell(Column);
            if (Value != null) { Cell.SetCellValue(Value); }
            Cell.CellStyle = Style;
        }

        /// <summary>
        /// Builds a new style and font on each call, with thin borders on all four sides; a
        /// Boldweight of 700 is the bold weight, and Center and Middle set horizontal and vertical
        /// centring.
        /// </summary>
        private static ICellStyle CreateStyle(IWorkbook Book, short FontSize, bool Bold, bool Center, bool Middle) {
            ICellStyle Style = Book.CreateCellStyle();
            if (Center) { Style.Alignment = HorizontalAlignment.Center; }
            if (Middle) { Style.VerticalAlignment = VerticalAlignment.Center; }
            Style.BorderBottom = BorderStyle.Thin;
            Style.BorderLeft = BorderStyle.Thin;
            Style.BorderRight = BorderStyle.Thin;
            Style.BorderTop = BorderStyle.Thin;
            IFont CellFont = Book.CreateFont();
            CellFont.FontHeightInPoints = FontSize;
            if (Bold) { CellFont.Boldweight = 700; }
            CellFont.FontName = ExcelFontName;
            Style.SetFont(CellFont);
            return Style;
        }
    }
}
